namespace PDV
{
    partial class FrmPreVendaPesquisa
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
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.btnExportarTxt = new System.Windows.Forms.Button();
            this.gridFormaPagamento = new System.Windows.Forms.DataGridView();
            this.btnImprimir = new System.Windows.Forms.Button();
            this.btnImprimirDuplicata = new System.Windows.Forms.Button();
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
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.White;
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(19, 563);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(149, 19);
            this.label1.TabIndex = 113;
            this.label1.Text = "Nota Fiscal Emitida";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.White;
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.Blue;
            this.label2.Location = new System.Drawing.Point(174, 563);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(229, 19);
            this.label2.TabIndex = 114;
            this.label2.Text = "Pendente de Emissão de Nota";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.White;
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.Red;
            this.label3.Location = new System.Drawing.Point(409, 563);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(167, 19);
            this.label3.TabIndex = 115;
            this.label3.Text = "Pré-Venda Em Aberto";
            // 
            // btnExportarTxt
            // 
            this.btnExportarTxt.Location = new System.Drawing.Point(609, 563);
            this.btnExportarTxt.Name = "btnExportarTxt";
            this.btnExportarTxt.Size = new System.Drawing.Size(103, 19);
            this.btnExportarTxt.TabIndex = 116;
            this.btnExportarTxt.Text = "Exportar Arquivo TXT";
            this.btnExportarTxt.UseVisualStyleBackColor = true;
            this.btnExportarTxt.Click += new System.EventHandler(this.btnExportarTxt_Click);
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
            this.btnImprimir.Location = new System.Drawing.Point(718, 563);
            this.btnImprimir.Name = "btnImprimir";
            this.btnImprimir.Size = new System.Drawing.Size(106, 19);
            this.btnImprimir.TabIndex = 118;
            this.btnImprimir.Text = "Imprimir";
            this.btnImprimir.UseVisualStyleBackColor = true;
            this.btnImprimir.Click += new System.EventHandler(this.btnImprimir_Click);
            // 
            // btnImprimirDuplicata
            // 
            this.btnImprimirDuplicata.Location = new System.Drawing.Point(830, 563);
            this.btnImprimirDuplicata.Name = "btnImprimirDuplicata";
            this.btnImprimirDuplicata.Size = new System.Drawing.Size(145, 19);
            this.btnImprimirDuplicata.TabIndex = 119;
            this.btnImprimirDuplicata.Text = "Imprimir Duplicata";
            this.btnImprimirDuplicata.UseVisualStyleBackColor = true;
            this.btnImprimirDuplicata.Click += new System.EventHandler(this.btnImprimirDuplicata_Click);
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
            // FrmPreVendaPesquisa
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(994, 585);
            this.Controls.Add(this.lblCampoTabela);
            this.Controls.Add(this.btnImprimirDuplicata);
            this.Controls.Add(this.btnImprimir);
            this.Controls.Add(this.gridFormaPagamento);
            this.Controls.Add(this.btnExportarTxt);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.gridItensNF);
            this.Controls.Add(this.gridPreVenda);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox15);
            this.Controls.Add(this.groupBox1);
            this.KeyPreview = true;
            this.Name = "FrmPreVendaPesquisa";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Pesquisa de Pré Vendas";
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
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnExportarTxt;
        private System.Windows.Forms.DataGridView gridFormaPagamento;
        private System.Windows.Forms.Button btnImprimir;
        private System.Windows.Forms.Button btnImprimirDuplicata;
        private System.Windows.Forms.Label lblCampoPesquisa;
        private System.Windows.Forms.Label lblCampoTabela;

    }
}
