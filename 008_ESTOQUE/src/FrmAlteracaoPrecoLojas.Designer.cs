namespace ESTOQUE
{
    partial class FrmAlteracaoPrecoLojas
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.GroupBox groupBoxProduto;
        private System.Windows.Forms.Label lblCodigo;
        private System.Windows.Forms.Label lblCodigoValor;
        private System.Windows.Forms.Label lblEan;
        private System.Windows.Forms.Label lblEanValor;
        private System.Windows.Forms.Label lblDescricao;
        private System.Windows.Forms.Label lblDescricaoValor;
        private System.Windows.Forms.Label lblPrecoAplicar;
        private MaskedNumber.MaskedNumber ctl_valor;
        private System.Windows.Forms.Button btnAplicarTodas;

        private System.Windows.Forms.GroupBox groupBoxGrade;
        private System.Windows.Forms.DataGridView gridLojas;

        private System.Windows.Forms.Button btnSalvar;
        private System.Windows.Forms.Button btnFechar;
        private System.Windows.Forms.Label lblStatus;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.groupBoxProduto = new System.Windows.Forms.GroupBox();
            this.lblCodigoValor = new System.Windows.Forms.Label();
            this.lblEanValor = new System.Windows.Forms.Label();
            this.lblDescricaoValor = new System.Windows.Forms.Label();
            this.lblCodigo = new System.Windows.Forms.Label();
            this.lblEan = new System.Windows.Forms.Label();
            this.lblDescricao = new System.Windows.Forms.Label();
            this.lblPrecoAplicar = new System.Windows.Forms.Label();
            this.ctl_valor = new MaskedNumber.MaskedNumber();
            this.btnAplicarTodas = new System.Windows.Forms.Button();
            this.groupBoxGrade = new System.Windows.Forms.GroupBox();
            this.gridLojas = new System.Windows.Forms.DataGridView();
            this.btnSalvar = new System.Windows.Forms.Button();
            this.btnFechar = new System.Windows.Forms.Button();
            this.lblStatus = new System.Windows.Forms.Label();
            this.groupBoxProduto.SuspendLayout();
            this.groupBoxGrade.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridLojas)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxProduto
            // 
            this.groupBoxProduto.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxProduto.Controls.Add(this.btnAplicarTodas);
            this.groupBoxProduto.Controls.Add(this.ctl_valor);
            this.groupBoxProduto.Controls.Add(this.lblPrecoAplicar);
            this.groupBoxProduto.Controls.Add(this.lblDescricaoValor);
            this.groupBoxProduto.Controls.Add(this.lblDescricao);
            this.groupBoxProduto.Controls.Add(this.lblEanValor);
            this.groupBoxProduto.Controls.Add(this.lblEan);
            this.groupBoxProduto.Controls.Add(this.lblCodigoValor);
            this.groupBoxProduto.Controls.Add(this.lblCodigo);
            this.groupBoxProduto.Location = new System.Drawing.Point(12, 12);
            this.groupBoxProduto.Name = "groupBoxProduto";
            this.groupBoxProduto.Size = new System.Drawing.Size(760, 90);
            this.groupBoxProduto.TabIndex = 0;
            this.groupBoxProduto.TabStop = false;
            this.groupBoxProduto.Text = "Produto";
            // 
            // lblCodigo
            // 
            this.lblCodigo.AutoSize = true;
            this.lblCodigo.Location = new System.Drawing.Point(10, 25);
            this.lblCodigo.Name = "lblCodigo";
            this.lblCodigo.Size = new System.Drawing.Size(43, 13);
            this.lblCodigo.TabIndex = 0;
            this.lblCodigo.Text = "Código:";
            // 
            // lblCodigoValor
            // 
            this.lblCodigoValor.AutoSize = true;
            this.lblCodigoValor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCodigoValor.Location = new System.Drawing.Point(60, 25);
            this.lblCodigoValor.Name = "lblCodigoValor";
            this.lblCodigoValor.Size = new System.Drawing.Size(13, 13);
            this.lblCodigoValor.TabIndex = 1;
            this.lblCodigoValor.Text = "0";
            // 
            // lblEan
            // 
            this.lblEan.AutoSize = true;
            this.lblEan.Location = new System.Drawing.Point(150, 25);
            this.lblEan.Name = "lblEan";
            this.lblEan.Size = new System.Drawing.Size(31, 13);
            this.lblEan.TabIndex = 2;
            this.lblEan.Text = "EAN:";
            // 
            // lblEanValor
            // 
            this.lblEanValor.AutoSize = true;
            this.lblEanValor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEanValor.Location = new System.Drawing.Point(190, 25);
            this.lblEanValor.Name = "lblEanValor";
            this.lblEanValor.Size = new System.Drawing.Size(0, 13);
            this.lblEanValor.TabIndex = 3;
            // 
            // lblDescricao
            // 
            this.lblDescricao.AutoSize = true;
            this.lblDescricao.Location = new System.Drawing.Point(10, 50);
            this.lblDescricao.Name = "lblDescricao";
            this.lblDescricao.Size = new System.Drawing.Size(58, 13);
            this.lblDescricao.TabIndex = 4;
            this.lblDescricao.Text = "Descrição:";
            // 
            // lblDescricaoValor
            // 
            this.lblDescricaoValor.AutoSize = true;
            this.lblDescricaoValor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDescricaoValor.Location = new System.Drawing.Point(74, 50);
            this.lblDescricaoValor.Name = "lblDescricaoValor";
            this.lblDescricaoValor.Size = new System.Drawing.Size(0, 13);
            this.lblDescricaoValor.TabIndex = 5;
            // 
            // lblPrecoAplicar
            // 
            this.lblPrecoAplicar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPrecoAplicar.AutoSize = true;
            this.lblPrecoAplicar.Location = new System.Drawing.Point(455, 25);
            this.lblPrecoAplicar.Name = "lblPrecoAplicar";
            this.lblPrecoAplicar.Size = new System.Drawing.Size(83, 13);
            this.lblPrecoAplicar.TabIndex = 6;
            this.lblPrecoAplicar.Text = "Preço a aplicar:";
            // 
            // ctl_valor
            // 
            this.ctl_valor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ctl_valor.CustomFormat = "0:0";
            this.ctl_valor.Format = MaskedNumber.MaskedNumberFormat.Decimal;
            this.ctl_valor.Location = new System.Drawing.Point(545, 22);
            this.ctl_valor.Name = "ctl_valor";
            this.ctl_valor.Size = new System.Drawing.Size(100, 20);
            this.ctl_valor.TabIndex = 7;
            this.ctl_valor.Text = "0,00";
            this.ctl_valor.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // btnAplicarTodas
            // 
            this.btnAplicarTodas.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAplicarTodas.Location = new System.Drawing.Point(545, 50);
            this.btnAplicarTodas.Name = "btnAplicarTodas";
            this.btnAplicarTodas.Size = new System.Drawing.Size(180, 26);
            this.btnAplicarTodas.TabIndex = 8;
            this.btnAplicarTodas.Text = "Aplicar preço a todas as lojas";
            this.btnAplicarTodas.UseVisualStyleBackColor = true;
            this.btnAplicarTodas.Click += new System.EventHandler(this.btnAplicarTodas_Click);
            // 
            // groupBoxGrade
            // 
            this.groupBoxGrade.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxGrade.Controls.Add(this.gridLojas);
            this.groupBoxGrade.Location = new System.Drawing.Point(12, 108);
            this.groupBoxGrade.Name = "groupBoxGrade";
            this.groupBoxGrade.Size = new System.Drawing.Size(760, 342);
            this.groupBoxGrade.TabIndex = 1;
            this.groupBoxGrade.TabStop = false;
            this.groupBoxGrade.Text = "Preço de Venda por Loja";
            // 
            // gridLojas
            // 
            this.gridLojas.AllowUserToAddRows = false;
            this.gridLojas.AllowUserToDeleteRows = false;
            this.gridLojas.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridLojas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridLojas.Location = new System.Drawing.Point(3, 16);
            this.gridLojas.Name = "gridLojas";
            this.gridLojas.RowHeadersVisible = false;
            this.gridLojas.Size = new System.Drawing.Size(754, 323);
            this.gridLojas.TabIndex = 0;
            // 
            // btnSalvar
            // 
            this.btnSalvar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSalvar.Location = new System.Drawing.Point(12, 456);
            this.btnSalvar.Name = "btnSalvar";
            this.btnSalvar.Size = new System.Drawing.Size(140, 38);
            this.btnSalvar.TabIndex = 2;
            this.btnSalvar.Text = "Salvar Preços";
            this.btnSalvar.UseVisualStyleBackColor = true;
            this.btnSalvar.Click += new System.EventHandler(this.btnSalvar_Click);
            // 
            // btnFechar
            // 
            this.btnFechar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFechar.Location = new System.Drawing.Point(632, 456);
            this.btnFechar.Name = "btnFechar";
            this.btnFechar.Size = new System.Drawing.Size(140, 38);
            this.btnFechar.TabIndex = 3;
            this.btnFechar.Text = "Fechar";
            this.btnFechar.UseVisualStyleBackColor = true;
            this.btnFechar.Click += new System.EventHandler(this.btnFechar_Click);
            // 
            // lblStatus
            // 
            this.lblStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblStatus.AutoEllipsis = true;
            this.lblStatus.AutoSize = false;
            this.lblStatus.Location = new System.Drawing.Point(168, 456);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(452, 38);
            this.lblStatus.TabIndex = 4;
            this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FrmAlteracaoPrecoLojas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 506);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.btnFechar);
            this.Controls.Add(this.btnSalvar);
            this.Controls.Add(this.groupBoxGrade);
            this.Controls.Add(this.groupBoxProduto);
            this.Name = "FrmAlteracaoPrecoLojas";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Alteração de Preço - Outras Lojas";
            this.Load += new System.EventHandler(this.FrmAlteracaoPrecoLojas_Load);
            this.groupBoxProduto.ResumeLayout(false);
            this.groupBoxProduto.PerformLayout();
            this.groupBoxGrade.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridLojas)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
