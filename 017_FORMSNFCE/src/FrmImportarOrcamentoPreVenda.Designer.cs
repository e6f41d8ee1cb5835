namespace FORMSNFCE
{
    partial class FrmImportarOrcamentoPreVenda
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.gridResultado = new System.Windows.Forms.DataGridView();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtConsulta = new System.Windows.Forms.TextBox();
            this.txtNomeColuna = new System.Windows.Forms.ComboBox();
            this.groupBox15 = new System.Windows.Forms.GroupBox();
            this.label113 = new System.Windows.Forms.Label();
            this.label112 = new System.Windows.Forms.Label();
            this.txtDataFinal = new System.Windows.Forms.MaskedTextBox();
            this.txtDataInicial = new System.Windows.Forms.MaskedTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.gridFormaPagamento = new System.Windows.Forms.DataGridView();
            this.gridItensNF = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.gridResultado)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox15.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridFormaPagamento)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridItensNF)).BeginInit();
            this.SuspendLayout();
            // 
            // gridResultado
            // 
            this.gridResultado.AllowUserToAddRows = false;
            this.gridResultado.AllowUserToDeleteRows = false;
            this.gridResultado.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridResultado.Location = new System.Drawing.Point(1, 111);
            this.gridResultado.Name = "gridResultado";
            this.gridResultado.Size = new System.Drawing.Size(945, 304);
            this.gridResultado.TabIndex = 1;
            this.gridResultado.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridResultado_CellClick);
            this.gridResultado.SelectionChanged += new System.EventHandler(this.gridResultado_SelectionChanged);
            this.gridResultado.DoubleClick += new System.EventHandler(this.gridResultado_DoubleClick);
            this.gridResultado.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridResultado_KeyDown);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtConsulta);
            this.groupBox1.Controls.Add(this.txtNomeColuna);
            this.groupBox1.Location = new System.Drawing.Point(1, 40);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(625, 65);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Procurar por";
            // 
            // txtConsulta
            // 
            this.txtConsulta.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtConsulta.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtConsulta.Location = new System.Drawing.Point(264, 23);
            this.txtConsulta.Name = "txtConsulta";
            this.txtConsulta.Size = new System.Drawing.Size(343, 32);
            this.txtConsulta.TabIndex = 0;
            this.txtConsulta.TextChanged += new System.EventHandler(this.txtConsulta_TextChanged);
            this.txtConsulta.Enter += new System.EventHandler(this.txtConsulta_Enter);
            this.txtConsulta.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtConsulta_KeyDown);
            this.txtConsulta.Leave += new System.EventHandler(this.txtConsulta_Leave);
            // 
            // txtNomeColuna
            // 
            this.txtNomeColuna.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.txtNomeColuna.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNomeColuna.FormattingEnabled = true;
            this.txtNomeColuna.Items.AddRange(new object[] {
            "Cliente",
            "IdPreVenda",
            "Vendedor",
            "Status",
            "Cód Rápido"});
            this.txtNomeColuna.Location = new System.Drawing.Point(12, 23);
            this.txtNomeColuna.Name = "txtNomeColuna";
            this.txtNomeColuna.Size = new System.Drawing.Size(246, 32);
            this.txtNomeColuna.TabIndex = 0;
            this.txtNomeColuna.TabStop = false;
            // 
            // groupBox15
            // 
            this.groupBox15.Controls.Add(this.label113);
            this.groupBox15.Controls.Add(this.label112);
            this.groupBox15.Controls.Add(this.txtDataFinal);
            this.groupBox15.Controls.Add(this.txtDataInicial);
            this.groupBox15.Location = new System.Drawing.Point(632, 40);
            this.groupBox15.Name = "groupBox15";
            this.groupBox15.Size = new System.Drawing.Size(164, 67);
            this.groupBox15.TabIndex = 120;
            this.groupBox15.TabStop = false;
            this.groupBox15.Text = "Período";
            // 
            // label113
            // 
            this.label113.AutoSize = true;
            this.label113.Location = new System.Drawing.Point(84, 15);
            this.label113.Name = "label113";
            this.label113.Size = new System.Drawing.Size(29, 13);
            this.label113.TabIndex = 102;
            this.label113.Text = "Final";
            // 
            // label112
            // 
            this.label112.AutoSize = true;
            this.label112.Location = new System.Drawing.Point(9, 16);
            this.label112.Name = "label112";
            this.label112.Size = new System.Drawing.Size(34, 13);
            this.label112.TabIndex = 101;
            this.label112.Text = "Inicial";
            // 
            // txtDataFinal
            // 
            this.txtDataFinal.Location = new System.Drawing.Point(87, 31);
            this.txtDataFinal.Mask = "00/00/0000";
            this.txtDataFinal.Name = "txtDataFinal";
            this.txtDataFinal.Size = new System.Drawing.Size(69, 20);
            this.txtDataFinal.TabIndex = 1;
            this.txtDataFinal.ValidatingType = typeof(System.DateTime);
            this.txtDataFinal.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDataFinal_KeyDown);
            // 
            // txtDataInicial
            // 
            this.txtDataInicial.Location = new System.Drawing.Point(12, 31);
            this.txtDataInicial.Mask = "00/00/0000";
            this.txtDataInicial.Name = "txtDataInicial";
            this.txtDataInicial.Size = new System.Drawing.Size(69, 20);
            this.txtDataInicial.TabIndex = 0;
            this.txtDataInicial.ValidatingType = typeof(System.DateTime);
            this.txtDataInicial.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDataInicial_KeyDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(265, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(283, 28);
            this.label1.TabIndex = 199;
            this.label1.Text = "IMPORTAR PRÉ-VENDA";
            // 
            // gridFormaPagamento
            // 
            this.gridFormaPagamento.AllowUserToAddRows = false;
            this.gridFormaPagamento.AllowUserToDeleteRows = false;
            this.gridFormaPagamento.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridFormaPagamento.Location = new System.Drawing.Point(644, 434);
            this.gridFormaPagamento.Name = "gridFormaPagamento";
            this.gridFormaPagamento.Size = new System.Drawing.Size(302, 217);
            this.gridFormaPagamento.TabIndex = 201;
            // 
            // gridItensNF
            // 
            this.gridItensNF.AllowUserToAddRows = false;
            this.gridItensNF.AllowUserToDeleteRows = false;
            this.gridItensNF.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridItensNF.Location = new System.Drawing.Point(-10, 434);
            this.gridItensNF.Name = "gridItensNF";
            this.gridItensNF.Size = new System.Drawing.Size(648, 217);
            this.gridItensNF.TabIndex = 200;
            // 
            // FrmImportarOrcamentoPreVenda
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(953, 663);
            this.ControlBox = false;
            this.Controls.Add(this.gridFormaPagamento);
            this.Controls.Add(this.gridItensNF);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBox15);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.gridResultado);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.KeyPreview = true;
            this.Name = "FrmImportarOrcamentoPreVenda";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.FrmImportarOrcamentoPreVenda_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmImportarOrcamentoPreVenda_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.gridResultado)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox15.ResumeLayout(false);
            this.groupBox15.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridFormaPagamento)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridItensNF)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataGridView gridResultado;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox txtConsulta;
        private System.Windows.Forms.ComboBox txtNomeColuna;
        private System.Windows.Forms.GroupBox groupBox15;
        private System.Windows.Forms.Label label113;
        private System.Windows.Forms.Label label112;
        private System.Windows.Forms.MaskedTextBox txtDataFinal;
        private System.Windows.Forms.MaskedTextBox txtDataInicial;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridView gridFormaPagamento;
        private System.Windows.Forms.DataGridView gridItensNF;
    }
}
