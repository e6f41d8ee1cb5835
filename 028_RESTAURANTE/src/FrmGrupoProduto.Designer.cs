namespace RESTAURANTE
{
    partial class FrmGrupoProduto
    {
        private System.ComponentModel.IContainer components = null;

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
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ctl_acompanhamentos = new System.Windows.Forms.TextBox();
            this.edtQuantidade = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.FrmTeclado = new System.Windows.Forms.Button();
            this.button19 = new System.Windows.Forms.Button();
            this.gbAcompanhamentos = new System.Windows.Forms.GroupBox();
            this.lbAcompanhamentos = new System.Windows.Forms.ListBox();
            this.gbGrupo = new System.Windows.Forms.GroupBox();
            this.pnlGrupo = new System.Windows.Forms.Panel();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.gbProdutos = new System.Windows.Forms.GroupBox();
            this.pnlProduto = new System.Windows.Forms.Panel();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.gridCardapioImpressora = new System.Windows.Forms.DataGridView();
            this.gridContaMesaItens = new System.Windows.Forms.DataGridView();
            this.panel2 = new System.Windows.Forms.Panel();
            this.button18 = new System.Windows.Forms.Button();
            this.button17 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.gbAcompanhamentos.SuspendLayout();
            this.gbGrupo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.gbProdutos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).BeginInit();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridCardapioImpressora)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridContaMesaItens)).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.groupBox1);
            this.splitContainer1.Panel1.Controls.Add(this.edtQuantidade);
            this.splitContainer1.Panel1.Controls.Add(this.label1);
            this.splitContainer1.Panel1.Controls.Add(this.FrmTeclado);
            this.splitContainer1.Panel1.Controls.Add(this.button19);
            this.splitContainer1.Panel1.Controls.Add(this.gbAcompanhamentos);
            this.splitContainer1.Panel1.Controls.Add(this.gbGrupo);
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(1397, 881);
            this.splitContainer1.SplitterDistance = 303;
            this.splitContainer1.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.ctl_acompanhamentos);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(1166, 41);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(219, 163);
            this.groupBox1.TabIndex = 1641;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Acompanhamentos";
            // 
            // ctl_acompanhamentos
            // 
            this.ctl_acompanhamentos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctl_acompanhamentos.Location = new System.Drawing.Point(3, 19);
            this.ctl_acompanhamentos.Multiline = true;
            this.ctl_acompanhamentos.Name = "ctl_acompanhamentos";
            this.ctl_acompanhamentos.Size = new System.Drawing.Size(213, 141);
            this.ctl_acompanhamentos.TabIndex = 0;
            // 
            // edtQuantidade
            // 
            this.edtQuantidade.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.edtQuantidade.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.edtQuantidade.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.edtQuantidade.ForeColor = System.Drawing.Color.White;
            this.edtQuantidade.Location = new System.Drawing.Point(1293, 12);
            this.edtQuantidade.Name = "edtQuantidade";
            this.edtQuantidade.Size = new System.Drawing.Size(89, 29);
            this.edtQuantidade.TabIndex = 29;
            this.edtQuantidade.Text = "1";
            this.edtQuantidade.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.edtQuantidade.TextChanged += new System.EventHandler(this.edtQuantidade_TextChanged);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(1191, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(96, 20);
            this.label1.TabIndex = 32;
            this.label1.Text = "Quantidade:";
            // 
            // FrmTeclado
            // 
            this.FrmTeclado.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.FrmTeclado.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.FrmTeclado.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FrmTeclado.Location = new System.Drawing.Point(1166, 207);
            this.FrmTeclado.Name = "FrmTeclado";
            this.FrmTeclado.Size = new System.Drawing.Size(213, 43);
            this.FrmTeclado.TabIndex = 33;
            this.FrmTeclado.Text = "Teclado";
            this.FrmTeclado.UseVisualStyleBackColor = false;
            this.FrmTeclado.Click += new System.EventHandler(this.FrmTeclado_Click);
            // 
            // button19
            // 
            this.button19.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button19.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.button19.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button19.Location = new System.Drawing.Point(1166, 256);
            this.button19.Name = "button19";
            this.button19.Size = new System.Drawing.Size(213, 41);
            this.button19.TabIndex = 31;
            this.button19.Text = "Limpar";
            this.button19.UseVisualStyleBackColor = false;
            this.button19.Click += new System.EventHandler(this.button19_Click);
            // 
            // gbAcompanhamentos
            // 
            this.gbAcompanhamentos.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.gbAcompanhamentos.Controls.Add(this.lbAcompanhamentos);
            this.gbAcompanhamentos.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbAcompanhamentos.Location = new System.Drawing.Point(941, 3);
            this.gbAcompanhamentos.Name = "gbAcompanhamentos";
            this.gbAcompanhamentos.Size = new System.Drawing.Size(222, 297);
            this.gbAcompanhamentos.TabIndex = 1640;
            this.gbAcompanhamentos.TabStop = false;
            this.gbAcompanhamentos.Text = "Selecionar Acompanhamentos";
            // 
            // lbAcompanhamentos
            // 
            this.lbAcompanhamentos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbAcompanhamentos.FormattingEnabled = true;
            this.lbAcompanhamentos.ItemHeight = 16;
            this.lbAcompanhamentos.Location = new System.Drawing.Point(3, 19);
            this.lbAcompanhamentos.Name = "lbAcompanhamentos";
            this.lbAcompanhamentos.Size = new System.Drawing.Size(216, 275);
            this.lbAcompanhamentos.TabIndex = 1640;
            this.lbAcompanhamentos.Click += new System.EventHandler(this.lbAcompanhamentos_Click);
            this.lbAcompanhamentos.SelectedIndexChanged += new System.EventHandler(this.lbAcompanhamentos_SelectedIndexChanged);
            // 
            // gbGrupo
            // 
            this.gbGrupo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbGrupo.Controls.Add(this.pnlGrupo);
            this.gbGrupo.Location = new System.Drawing.Point(0, 3);
            this.gbGrupo.Name = "gbGrupo";
            this.gbGrupo.Size = new System.Drawing.Size(932, 297);
            this.gbGrupo.TabIndex = 2;
            this.gbGrupo.TabStop = false;
            this.gbGrupo.Text = "Grupo";
            this.gbGrupo.Enter += new System.EventHandler(this.gbGrupo_Enter);
            // 
            // pnlGrupo
            // 
            this.pnlGrupo.AutoScroll = true;
            this.pnlGrupo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGrupo.Location = new System.Drawing.Point(3, 16);
            this.pnlGrupo.Name = "pnlGrupo";
            this.pnlGrupo.Size = new System.Drawing.Size(926, 278);
            this.pnlGrupo.TabIndex = 1;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Panel1.Controls.Add(this.gbProdutos);
            this.splitContainer2.Panel2.Controls.Add(this.splitContainer3);
            this.splitContainer2.Size = new System.Drawing.Size(1397, 574);
            this.splitContainer2.SplitterDistance = 932;
            this.splitContainer2.TabIndex = 0;
            // 
            // gbProdutos
            // 
            this.gbProdutos.Controls.Add(this.pnlProduto);
            this.gbProdutos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbProdutos.Location = new System.Drawing.Point(0, 0);
            this.gbProdutos.Name = "gbProdutos";
            this.gbProdutos.Size = new System.Drawing.Size(932, 574);
            this.gbProdutos.TabIndex = 1;
            this.gbProdutos.TabStop = false;
            this.gbProdutos.Text = "Produtos";
            // 
            // pnlProduto
            // 
            this.pnlProduto.AutoScroll = true;
            this.pnlProduto.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlProduto.Location = new System.Drawing.Point(3, 16);
            this.pnlProduto.Name = "pnlProduto";
            this.pnlProduto.Size = new System.Drawing.Size(926, 555);
            this.pnlProduto.TabIndex = 2;
            // 
            // splitContainer3
            // 
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.Location = new System.Drawing.Point(0, 0);
            this.splitContainer3.Name = "splitContainer3";
            this.splitContainer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer3.Panel1.Controls.Add(this.gridCardapioImpressora);
            this.splitContainer3.Panel1.Controls.Add(this.gridContaMesaItens);
            this.splitContainer3.Panel2.Controls.Add(this.panel2);
            this.splitContainer3.Size = new System.Drawing.Size(461, 574);
            this.splitContainer3.SplitterDistance = 481;
            this.splitContainer3.TabIndex = 0;
            // 
            // gridCardapioImpressora
            // 
            this.gridCardapioImpressora.AllowUserToAddRows = false;
            this.gridCardapioImpressora.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridCardapioImpressora.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridCardapioImpressora.Location = new System.Drawing.Point(0, 0);
            this.gridCardapioImpressora.Name = "gridCardapioImpressora";
            this.gridCardapioImpressora.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridCardapioImpressora.Size = new System.Drawing.Size(461, 481);
            this.gridCardapioImpressora.TabIndex = 4;
            this.gridCardapioImpressora.Visible = false;
            // 
            // gridContaMesaItens
            // 
            this.gridContaMesaItens.AllowUserToAddRows = false;
            this.gridContaMesaItens.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridContaMesaItens.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridContaMesaItens.Location = new System.Drawing.Point(0, 0);
            this.gridContaMesaItens.Name = "gridContaMesaItens";
            this.gridContaMesaItens.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridContaMesaItens.Size = new System.Drawing.Size(461, 481);
            this.gridContaMesaItens.TabIndex = 2;
            this.gridContaMesaItens.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridContaMesaItens_CellClick);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.panel2.Controls.Add(this.button18);
            this.panel2.Controls.Add(this.button17);
            this.panel2.Controls.Add(this.button3);
            this.panel2.Controls.Add(this.button4);
            this.panel2.Location = new System.Drawing.Point(5, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(453, 101);
            this.panel2.TabIndex = 3;
            // 
            // button18
            // 
            this.button18.Location = new System.Drawing.Point(381, 32);
            this.button18.Name = "button18";
            this.button18.Size = new System.Drawing.Size(75, 23);
            this.button18.TabIndex = 3;
            this.button18.Text = "button18";
            this.button18.UseVisualStyleBackColor = true;
            this.button18.Visible = false;
            this.button18.Click += new System.EventHandler(this.button18_Click);
            // 
            // button17
            // 
            this.button17.Location = new System.Drawing.Point(366, 3);
            this.button17.Name = "button17";
            this.button17.Size = new System.Drawing.Size(75, 23);
            this.button17.TabIndex = 2;
            this.button17.Text = "button17";
            this.button17.UseVisualStyleBackColor = true;
            this.button17.Visible = false;
            this.button17.Click += new System.EventHandler(this.button17_Click);
            // 
            // button3
            // 
            this.button3.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button3.Location = new System.Drawing.Point(284, 17);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(157, 74);
            this.button3.TabIndex = 1;
            this.button3.Text = "Sair";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // button4
            // 
            this.button4.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button4.Location = new System.Drawing.Point(12, 16);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(234, 76);
            this.button4.TabIndex = 0;
            this.button4.Text = "Confirma";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // FrmGrupoProduto
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1397, 881);
            this.Controls.Add(this.splitContainer1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.Name = "FrmGrupoProduto";
            this.Text = "Grupo";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FrmGrupoProduto_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmGrupoProduto_KeyDown);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gbAcompanhamentos.ResumeLayout(false);
            this.gbGrupo.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.gbProdutos.ResumeLayout(false);
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).EndInit();
            this.splitContainer3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridCardapioImpressora)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridContaMesaItens)).EndInit();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.SplitContainer splitContainer3;
        private System.Windows.Forms.GroupBox gbProdutos;
        private System.Windows.Forms.Panel pnlProduto;
        public System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.DataGridView gridContaMesaItens;
        private System.Windows.Forms.GroupBox gbGrupo;
        private System.Windows.Forms.Panel pnlGrupo;
        private System.Windows.Forms.TextBox edtQuantidade;
        private System.Windows.Forms.GroupBox gbAcompanhamentos;
        private System.Windows.Forms.ListBox lbAcompanhamentos;
        private System.Windows.Forms.Button button17;
        private System.Windows.Forms.Button button18;
        private System.Windows.Forms.DataGridView gridCardapioImpressora;
        private System.Windows.Forms.Button button19;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button FrmTeclado;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox ctl_acompanhamentos;
    }
}
