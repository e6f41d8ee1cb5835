namespace PDV
{
    partial class FrmOrcamentoPesquisa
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
            this.gridOrcamentos = new System.Windows.Forms.DataGridView();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.txtAbertos = new System.Windows.Forms.RadioButton();
            this.txtFechados = new System.Windows.Forms.RadioButton();
            this.txtTodos = new System.Windows.Forms.RadioButton();
            this.groupBox15 = new System.Windows.Forms.GroupBox();
            this.txtDataFinal = new System.Windows.Forms.MaskedTextBox();
            this.txtDataInicial = new System.Windows.Forms.MaskedTextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblCampoTabela = new System.Windows.Forms.Label();
            this.lblCampoPesquisa = new System.Windows.Forms.Label();
            this.txtConsulta = new System.Windows.Forms.TextBox();
            this.gridItensNF = new System.Windows.Forms.DataGridView();
            this.btnImprimir = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.gridOrcamentos)).BeginInit();
            this.groupBox5.SuspendLayout();
            this.groupBox15.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridItensNF)).BeginInit();
            this.SuspendLayout();
            // 
            // gridOrcamentos
            // 
            this.gridOrcamentos.AllowUserToAddRows = false;
            this.gridOrcamentos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridOrcamentos.Location = new System.Drawing.Point(12, 60);
            this.gridOrcamentos.Name = "gridOrcamentos";
            this.gridOrcamentos.Size = new System.Drawing.Size(956, 258);
            this.gridOrcamentos.TabIndex = 107;
            this.gridOrcamentos.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridOrcamentos_CellClick);
            this.gridOrcamentos.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridOrcamentos_CellDoubleClick);
            this.gridOrcamentos.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.gridOrcamentos_ColumnHeaderMouseClick);
            this.gridOrcamentos.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.gridOrcamentos_RowPrePaint);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.txtAbertos);
            this.groupBox5.Controls.Add(this.txtFechados);
            this.groupBox5.Controls.Add(this.txtTodos);
            this.groupBox5.Location = new System.Drawing.Point(747, 5);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(221, 49);
            this.groupBox5.TabIndex = 106;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Status";
            // 
            // txtAbertos
            // 
            this.txtAbertos.AutoSize = true;
            this.txtAbertos.Location = new System.Drawing.Point(154, 22);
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
            this.txtFechados.Location = new System.Drawing.Point(76, 22);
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
            this.txtTodos.Location = new System.Drawing.Point(15, 22);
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
            this.groupBox15.Location = new System.Drawing.Point(577, 5);
            this.groupBox15.Name = "groupBox15";
            this.groupBox15.Size = new System.Drawing.Size(164, 49);
            this.groupBox15.TabIndex = 105;
            this.groupBox15.TabStop = false;
            this.groupBox15.Text = "Período";
            // 
            // txtDataFinal
            // 
            this.txtDataFinal.Location = new System.Drawing.Point(87, 21);
            this.txtDataFinal.Mask = "00/00/0000";
            this.txtDataFinal.Name = "txtDataFinal";
            this.txtDataFinal.Size = new System.Drawing.Size(69, 20);
            this.txtDataFinal.TabIndex = 100;
            this.txtDataFinal.ValidatingType = typeof(System.DateTime);
            this.txtDataFinal.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDataFinal_KeyDown);
            // 
            // txtDataInicial
            // 
            this.txtDataInicial.Location = new System.Drawing.Point(12, 21);
            this.txtDataInicial.Mask = "00/00/0000";
            this.txtDataInicial.Name = "txtDataInicial";
            this.txtDataInicial.Size = new System.Drawing.Size(69, 20);
            this.txtDataInicial.TabIndex = 99;
            this.txtDataInicial.ValidatingType = typeof(System.DateTime);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblCampoTabela);
            this.groupBox1.Controls.Add(this.lblCampoPesquisa);
            this.groupBox1.Controls.Add(this.txtConsulta);
            this.groupBox1.Location = new System.Drawing.Point(12, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(559, 51);
            this.groupBox1.TabIndex = 104;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Procurar por";
            // 
            // lblCampoTabela
            // 
            this.lblCampoTabela.AutoSize = true;
            this.lblCampoTabela.Location = new System.Drawing.Point(279, 19);
            this.lblCampoTabela.Name = "lblCampoTabela";
            this.lblCampoTabela.Size = new System.Drawing.Size(0, 13);
            this.lblCampoTabela.TabIndex = 8;
            this.lblCampoTabela.Visible = false;
            // 
            // lblCampoPesquisa
            // 
            this.lblCampoPesquisa.AutoSize = true;
            this.lblCampoPesquisa.Location = new System.Drawing.Point(6, 26);
            this.lblCampoPesquisa.Name = "lblCampoPesquisa";
            this.lblCampoPesquisa.Size = new System.Drawing.Size(35, 13);
            this.lblCampoPesquisa.TabIndex = 7;
            this.lblCampoPesquisa.Text = "Nome";
            // 
            // txtConsulta
            // 
            this.txtConsulta.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtConsulta.Location = new System.Drawing.Point(146, 26);
            this.txtConsulta.Name = "txtConsulta";
            this.txtConsulta.Size = new System.Drawing.Size(390, 20);
            this.txtConsulta.TabIndex = 1;
            this.txtConsulta.TextChanged += new System.EventHandler(this.txtConsulta_TextChanged);
            // 
            // gridItensNF
            // 
            this.gridItensNF.AllowUserToAddRows = false;
            this.gridItensNF.AllowUserToDeleteRows = false;
            this.gridItensNF.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridItensNF.Location = new System.Drawing.Point(12, 324);
            this.gridItensNF.Name = "gridItensNF";
            this.gridItensNF.Size = new System.Drawing.Size(956, 231);
            this.gridItensNF.TabIndex = 113;
            // 
            // btnImprimir
            // 
            this.btnImprimir.Location = new System.Drawing.Point(862, 561);
            this.btnImprimir.Name = "btnImprimir";
            this.btnImprimir.Size = new System.Drawing.Size(106, 19);
            this.btnImprimir.TabIndex = 119;
            this.btnImprimir.Text = "Imprimir";
            this.btnImprimir.UseVisualStyleBackColor = true;
            this.btnImprimir.Click += new System.EventHandler(this.btnImprimir_Click);
            // 
            // FrmOrcamentoPesquisa
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(994, 585);
            this.Controls.Add(this.btnImprimir);
            this.Controls.Add(this.gridItensNF);
            this.Controls.Add(this.gridOrcamentos);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox15);
            this.Controls.Add(this.groupBox1);
            this.KeyPreview = true;
            this.Name = "FrmOrcamentoPesquisa";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Pesquisa de Orçamentos";
            this.Load += new System.EventHandler(this.FrmOrcamentoPesquisa_Load);
            this.Click += new System.EventHandler(this.FrmOrcamentoPesquisa_Click);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmOrcamentoPesquisa_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.gridOrcamentos)).EndInit();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox15.ResumeLayout(false);
            this.groupBox15.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridItensNF)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView gridOrcamentos;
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
        private System.Windows.Forms.Label lblCampoPesquisa;
        private System.Windows.Forms.Label lblCampoTabela;
        private System.Windows.Forms.Button btnImprimir;
    }
}
