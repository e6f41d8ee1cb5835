namespace RESTAURANTE
{
    partial class FrmPesquisarContas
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.gridPreVenda = new System.Windows.Forms.DataGridView();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.txtAbertos = new System.Windows.Forms.RadioButton();
            this.txtFechados = new System.Windows.Forms.RadioButton();
            this.txtTodos = new System.Windows.Forms.RadioButton();
            this.groupBox15 = new System.Windows.Forms.GroupBox();
            this.txtDataFinal = new System.Windows.Forms.MaskedTextBox();
            this.txtDataInicial = new System.Windows.Forms.MaskedTextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblCampoPesquisa = new System.Windows.Forms.Label();
            this.txtConsulta = new System.Windows.Forms.TextBox();
            this.gridItensNF = new System.Windows.Forms.DataGridView();
            this.gridFormaPagamento = new System.Windows.Forms.DataGridView();
            this.btnImprimir = new System.Windows.Forms.Button();
            this.lblCampoTabela = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.gridPreVenda)).BeginInit();
            this.groupBox5.SuspendLayout();
            this.groupBox15.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridItensNF)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridFormaPagamento)).BeginInit();
            this.SuspendLayout();
            // 
            // gridPreVenda
            // 
            this.gridPreVenda.AllowUserToAddRows = false;
            this.gridPreVenda.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridPreVenda.Location = new System.Drawing.Point(19, 64);
            this.gridPreVenda.Name = "gridPreVenda";
            this.gridPreVenda.Size = new System.Drawing.Size(956, 268);
            this.gridPreVenda.TabIndex = 111;
            this.gridPreVenda.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridPreVenda_CellClick);
            this.gridPreVenda.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridPreVenda_CellDoubleClick);
            this.gridPreVenda.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.gridPreVenda_ColumnHeaderMouseClick);
            this.gridPreVenda.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.gridPreVenda_RowPrePaint);
            this.gridPreVenda.SelectionChanged += new System.EventHandler(this.gridPreVenda_SelectionChanged);
            this.gridPreVenda.DoubleClick += new System.EventHandler(this.gridPreVenda_DoubleClick);
            this.gridPreVenda.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridPreVenda_KeyDown);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.txtAbertos);
            this.groupBox5.Controls.Add(this.txtFechados);
            this.groupBox5.Controls.Add(this.txtTodos);
            this.groupBox5.Location = new System.Drawing.Point(754, 9);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(221, 49);
            this.groupBox5.TabIndex = 110;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Status";
            // 
            // txtAbertos
            // 
            this.txtAbertos.AutoSize = true;
            this.txtAbertos.Location = new System.Drawing.Point(154, 24);
            this.txtAbertos.Name = "txtAbertos";
            this.txtAbertos.Size = new System.Drawing.Size(61, 17);
            this.txtAbertos.TabIndex = 2;
            this.txtAbertos.Text = "Abertos";
            this.txtAbertos.UseVisualStyleBackColor = true;
            this.txtAbertos.Click += new System.EventHandler(this.txtAbertos_Click);
            // 
            // txtFechados
            // 
            this.txtFechados.AutoSize = true;
            this.txtFechados.Location = new System.Drawing.Point(76, 24);
            this.txtFechados.Name = "txtFechados";
            this.txtFechados.Size = new System.Drawing.Size(72, 17);
            this.txtFechados.TabIndex = 1;
            this.txtFechados.Text = "Fechados";
            this.txtFechados.UseVisualStyleBackColor = true;
            this.txtFechados.Click += new System.EventHandler(this.txtFechados_Click);
            // 
            // txtTodos
            // 
            this.txtTodos.AutoSize = true;
            this.txtTodos.Checked = true;
            this.txtTodos.Location = new System.Drawing.Point(15, 24);
            this.txtTodos.Name = "txtTodos";
            this.txtTodos.Size = new System.Drawing.Size(55, 17);
            this.txtTodos.TabIndex = 0;
            this.txtTodos.TabStop = true;
            this.txtTodos.Text = "Todos";
            this.txtTodos.UseVisualStyleBackColor = true;
            this.txtTodos.Click += new System.EventHandler(this.txtTodos_Click);
            // 
            // groupBox15
            // 
            this.groupBox15.Controls.Add(this.txtDataFinal);
            this.groupBox15.Controls.Add(this.txtDataInicial);
            this.groupBox15.Location = new System.Drawing.Point(584, 9);
            this.groupBox15.Name = "groupBox15";
            this.groupBox15.Size = new System.Drawing.Size(164, 49);
            this.groupBox15.TabIndex = 109;
            this.groupBox15.TabStop = false;
            this.groupBox15.Text = "Período";
            // 
            // txtDataFinal
            // 
            this.txtDataFinal.Location = new System.Drawing.Point(89, 22);
            this.txtDataFinal.Mask = "00/00/0000";
            this.txtDataFinal.Name = "txtDataFinal";
            this.txtDataFinal.Size = new System.Drawing.Size(69, 20);
            this.txtDataFinal.TabIndex = 100;
            this.txtDataFinal.ValidatingType = typeof(System.DateTime);
            this.txtDataFinal.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDataFinal_KeyDown);
            // 
            // txtDataInicial
            // 
            this.txtDataInicial.Location = new System.Drawing.Point(14, 22);
            this.txtDataInicial.Mask = "00/00/0000";
            this.txtDataInicial.Name = "txtDataInicial";
            this.txtDataInicial.Size = new System.Drawing.Size(69, 20);
            this.txtDataInicial.TabIndex = 99;
            this.txtDataInicial.ValidatingType = typeof(System.DateTime);
            this.txtDataInicial.Leave += new System.EventHandler(this.txtDataInicial_Leave);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblCampoPesquisa);
            this.groupBox1.Controls.Add(this.txtConsulta);
            this.groupBox1.Location = new System.Drawing.Point(19, 7);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(559, 51);
            this.groupBox1.TabIndex = 108;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Procurar por";
            // 
            // lblCampoPesquisa
            // 
            this.lblCampoPesquisa.AutoSize = true;
            this.lblCampoPesquisa.Location = new System.Drawing.Point(17, 26);
            this.lblCampoPesquisa.Name = "lblCampoPesquisa";
            this.lblCampoPesquisa.Size = new System.Drawing.Size(35, 13);
            this.lblCampoPesquisa.TabIndex = 6;
            this.lblCampoPesquisa.Text = "Nome";
            // 
            // txtConsulta
            // 
            this.txtConsulta.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtConsulta.Location = new System.Drawing.Point(152, 23);
            this.txtConsulta.Name = "txtConsulta";
            this.txtConsulta.Size = new System.Drawing.Size(390, 20);
            this.txtConsulta.TabIndex = 1;
            this.txtConsulta.TextChanged += new System.EventHandler(this.txtConsulta_TextChanged);
            this.txtConsulta.Leave += new System.EventHandler(this.txtConsulta_Leave);
            // 
            // gridItensNF
            // 
            this.gridItensNF.AllowUserToAddRows = false;
            this.gridItensNF.AllowUserToDeleteRows = false;
            this.gridItensNF.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridItensNF.Location = new System.Drawing.Point(19, 338);
            this.gridItensNF.Name = "gridItensNF";
            this.gridItensNF.Size = new System.Drawing.Size(648, 217);
            this.gridItensNF.TabIndex = 112;
            // 
            // gridFormaPagamento
            // 
            this.gridFormaPagamento.AllowUserToAddRows = false;
            this.gridFormaPagamento.AllowUserToDeleteRows = false;
            this.gridFormaPagamento.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridFormaPagamento.Location = new System.Drawing.Point(673, 338);
            this.gridFormaPagamento.Name = "gridFormaPagamento";
            this.gridFormaPagamento.Size = new System.Drawing.Size(302, 217);
            this.gridFormaPagamento.TabIndex = 117;
            // 
            // btnImprimir
            // 
            this.btnImprimir.Location = new System.Drawing.Point(19, 561);
            this.btnImprimir.Name = "btnImprimir";
            this.btnImprimir.Size = new System.Drawing.Size(106, 19);
            this.btnImprimir.TabIndex = 118;
            this.btnImprimir.Text = "Imprimir";
            this.btnImprimir.UseVisualStyleBackColor = true;
            this.btnImprimir.Click += new System.EventHandler(this.btnImprimir_Click);
            // 
            // lblCampoTabela
            // 
            this.lblCampoTabela.AutoSize = true;
            this.lblCampoTabela.Location = new System.Drawing.Point(130, 142);
            this.lblCampoTabela.Name = "lblCampoTabela";
            this.lblCampoTabela.Size = new System.Drawing.Size(0, 13);
            this.lblCampoTabela.TabIndex = 7;
            this.lblCampoTabela.Visible = false;
            // 
            // FrmPesquisarContas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(994, 585);
            this.Controls.Add(this.lblCampoTabela);
            this.Controls.Add(this.btnImprimir);
            this.Controls.Add(this.gridFormaPagamento);
            this.Controls.Add(this.gridItensNF);
            this.Controls.Add(this.gridPreVenda);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox15);
            this.Controls.Add(this.groupBox1);
            this.KeyPreview = true;
            this.Name = "FrmPesquisarContas";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Pesquisa de Contas";
            this.Load += new System.EventHandler(this.FrmPreVendaPesquisa_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmPreVendaPesquisa_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.gridPreVenda)).EndInit();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox15.ResumeLayout(false);
            this.groupBox15.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridItensNF)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridFormaPagamento)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataGridView gridPreVenda;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.RadioButton txtAbertos;
        private System.Windows.Forms.RadioButton txtFechados;
        private System.Windows.Forms.RadioButton txtTodos;
        private System.Windows.Forms.GroupBox groupBox15;
        private System.Windows.Forms.MaskedTextBox txtDataFinal;
        private System.Windows.Forms.MaskedTextBox txtDataInicial;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox txtConsulta;
        private System.Windows.Forms.DataGridView gridItensNF;
        private System.Windows.Forms.DataGridView gridFormaPagamento;
        private System.Windows.Forms.Button btnImprimir;
        private System.Windows.Forms.Label lblCampoPesquisa;
        private System.Windows.Forms.Label lblCampoTabela;
    }
}
