namespace FORMSNFCE
{
    partial class FrmCancelamentoNfec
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
            this.gridNfEC = new System.Windows.Forms.DataGridView();
            this.txtNumNota = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.txtProtocolo = new System.Windows.Forms.TextBox();
            this.txtChaveCancelamento = new System.Windows.Forms.TextBox();
            this.gbIdPagar = new System.Windows.Forms.GroupBox();
            this.txtCodigo = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.txtDataHoraCancelamento = new System.Windows.Forms.TextBox();
            this.txtFusoCancelamento = new System.Windows.Forms.ComboBox();
            this.txtMotivo = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.txtDataFinal = new System.Windows.Forms.MaskedTextBox();
            this.txtDataInicial = new System.Windows.Forms.MaskedTextBox();
            this.botaoCancela = new System.Windows.Forms.Button();
            this.botaoConfirma = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.gbPeriodo = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtNumeroNFCe = new System.Windows.Forms.Label();
            this.txtValorNFCe = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.txtSerie = new System.Windows.Forms.Label();
            this.txtStatusSefaz = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.gridNfEC)).BeginInit();
            this.gbIdPagar.SuspendLayout();
            this.gbPeriodo.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridNfEC
            // 
            this.gridNfEC.AllowUserToAddRows = false;
            this.gridNfEC.AllowUserToDeleteRows = false;
            this.gridNfEC.BackgroundColor = System.Drawing.Color.LightYellow;
            this.gridNfEC.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridNfEC.Location = new System.Drawing.Point(12, 56);
            this.gridNfEC.Name = "gridNfEC";
            this.gridNfEC.Size = new System.Drawing.Size(651, 303);
            this.gridNfEC.TabIndex = 0;
            this.gridNfEC.TabStop = false;
            this.gridNfEC.DoubleClick += new System.EventHandler(this.gridNfEC_DoubleClick);
            this.gridNfEC.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridNfEC_KeyDown);
            // 
            // txtNumNota
            // 
            this.txtNumNota.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtNumNota.Location = new System.Drawing.Point(25, 22);
            this.txtNumNota.Name = "txtNumNota";
            this.txtNumNota.ReadOnly = true;
            this.txtNumNota.Size = new System.Drawing.Size(100, 13);
            this.txtNumNota.TabIndex = 0;
            this.txtNumNota.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtNumNota_KeyDown);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.BackColor = System.Drawing.Color.Transparent;
            this.label21.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label21.ForeColor = System.Drawing.Color.Black;
            this.label21.Location = new System.Drawing.Point(288, 16);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(150, 13);
            this.label21.TabIndex = 42;
            this.label21.Text = "Protocolo de Autorização";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.BackColor = System.Drawing.Color.Transparent;
            this.label22.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label22.ForeColor = System.Drawing.Color.Black;
            this.label22.Location = new System.Drawing.Point(12, 16);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(70, 13);
            this.label22.TabIndex = 41;
            this.label22.Text = "Chave NFe";
            // 
            // txtProtocolo
            // 
            this.txtProtocolo.Enabled = false;
            this.txtProtocolo.Location = new System.Drawing.Point(289, 31);
            this.txtProtocolo.Name = "txtProtocolo";
            this.txtProtocolo.Size = new System.Drawing.Size(145, 20);
            this.txtProtocolo.TabIndex = 40;
            this.txtProtocolo.TabStop = false;
            // 
            // txtChaveCancelamento
            // 
            this.txtChaveCancelamento.Enabled = false;
            this.txtChaveCancelamento.Location = new System.Drawing.Point(11, 31);
            this.txtChaveCancelamento.Name = "txtChaveCancelamento";
            this.txtChaveCancelamento.Size = new System.Drawing.Size(272, 20);
            this.txtChaveCancelamento.TabIndex = 39;
            this.txtChaveCancelamento.TabStop = false;
            // 
            // gbIdPagar
            // 
            this.gbIdPagar.Controls.Add(this.txtCodigo);
            this.gbIdPagar.Location = new System.Drawing.Point(573, 12);
            this.gbIdPagar.Name = "gbIdPagar";
            this.gbIdPagar.Size = new System.Drawing.Size(90, 44);
            this.gbIdPagar.TabIndex = 177;
            this.gbIdPagar.TabStop = false;
            this.gbIdPagar.Text = "Id. Nf.";
            this.gbIdPagar.Visible = false;
            // 
            // txtCodigo
            // 
            this.txtCodigo.Enabled = false;
            this.txtCodigo.Location = new System.Drawing.Point(23, 18);
            this.txtCodigo.Name = "txtCodigo";
            this.txtCodigo.Size = new System.Drawing.Size(58, 20);
            this.txtCodigo.TabIndex = 34;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.BackColor = System.Drawing.Color.Transparent;
            this.label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label18.ForeColor = System.Drawing.Color.Black;
            this.label18.Location = new System.Drawing.Point(437, 16);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(76, 13);
            this.label18.TabIndex = 181;
            this.label18.Text = "Data e Hora";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.BackColor = System.Drawing.Color.Transparent;
            this.label20.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label20.ForeColor = System.Drawing.Color.Black;
            this.label20.Location = new System.Drawing.Point(554, 16);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(79, 13);
            this.label20.TabIndex = 180;
            this.label20.Text = "Fuso Horário";
            // 
            // txtDataHoraCancelamento
            // 
            this.txtDataHoraCancelamento.Enabled = false;
            this.txtDataHoraCancelamento.Location = new System.Drawing.Point(435, 31);
            this.txtDataHoraCancelamento.Name = "txtDataHoraCancelamento";
            this.txtDataHoraCancelamento.Size = new System.Drawing.Size(111, 20);
            this.txtDataHoraCancelamento.TabIndex = 179;
            this.txtDataHoraCancelamento.TabStop = false;
            // 
            // txtFusoCancelamento
            // 
            this.txtFusoCancelamento.Enabled = false;
            this.txtFusoCancelamento.FormattingEnabled = true;
            this.txtFusoCancelamento.Items.AddRange(new object[] {
            "-02:00",
            "-03:00",
            "-04:00"});
            this.txtFusoCancelamento.Location = new System.Drawing.Point(552, 31);
            this.txtFusoCancelamento.Name = "txtFusoCancelamento";
            this.txtFusoCancelamento.Size = new System.Drawing.Size(81, 21);
            this.txtFusoCancelamento.TabIndex = 178;
            this.txtFusoCancelamento.TabStop = false;
            this.txtFusoCancelamento.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmCancelamentoNfec_KeyDown);
            // 
            // txtMotivo
            // 
            this.txtMotivo.Location = new System.Drawing.Point(11, 70);
            this.txtMotivo.Name = "txtMotivo";
            this.txtMotivo.Size = new System.Drawing.Size(622, 20);
            this.txtMotivo.TabIndex = 182;
            this.txtMotivo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtMotivo_KeyDown);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.BackColor = System.Drawing.Color.Transparent;
            this.label19.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label19.ForeColor = System.Drawing.Color.Black;
            this.label19.Location = new System.Drawing.Point(8, 54);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(177, 13);
            this.label19.TabIndex = 183;
            this.label19.Text = "Justificativa de Cancelamento";
            // 
            // txtDataFinal
            // 
            this.txtDataFinal.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtDataFinal.Location = new System.Drawing.Point(120, 22);
            this.txtDataFinal.Mask = "00/00/0000";
            this.txtDataFinal.Name = "txtDataFinal";
            this.txtDataFinal.Size = new System.Drawing.Size(69, 13);
            this.txtDataFinal.TabIndex = 185;
            this.txtDataFinal.ValidatingType = typeof(System.DateTime);
            this.txtDataFinal.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDataFinal_KeyDown);
            // 
            // txtDataInicial
            // 
            this.txtDataInicial.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtDataInicial.Location = new System.Drawing.Point(23, 22);
            this.txtDataInicial.Mask = "00/00/0000";
            this.txtDataInicial.Name = "txtDataInicial";
            this.txtDataInicial.Size = new System.Drawing.Size(69, 13);
            this.txtDataInicial.TabIndex = 184;
            this.txtDataInicial.ValidatingType = typeof(System.DateTime);
            // 
            // botaoCancela
            // 
            this.botaoCancela.Font = new System.Drawing.Font("Tahoma", 8F);
            this.botaoCancela.ForeColor = System.Drawing.Color.Black;
            this.botaoCancela.Location = new System.Drawing.Point(138, 475);
            this.botaoCancela.Name = "botaoCancela";
            this.botaoCancela.Size = new System.Drawing.Size(120, 25);
            this.botaoCancela.TabIndex = 187;
            this.botaoCancela.Text = "Ca&ncela (ESC)";
            this.botaoCancela.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.botaoCancela.Click += new System.EventHandler(this.botaoCancela_Click);
            // 
            // botaoConfirma
            // 
            this.botaoConfirma.Font = new System.Drawing.Font("Tahoma", 8F);
            this.botaoConfirma.ForeColor = System.Drawing.Color.Black;
            this.botaoConfirma.Location = new System.Drawing.Point(12, 475);
            this.botaoConfirma.Name = "botaoConfirma";
            this.botaoConfirma.Size = new System.Drawing.Size(120, 25);
            this.botaoConfirma.TabIndex = 186;
            this.botaoConfirma.Text = "&Confirma (F12)";
            this.botaoConfirma.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.botaoConfirma.Click += new System.EventHandler(this.botaoConfirma_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(232, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(203, 24);
            this.label2.TabIndex = 188;
            this.label2.Text = "Cancelamento de Nota";
            // 
            // gbPeriodo
            // 
            this.gbPeriodo.Controls.Add(this.label1);
            this.gbPeriodo.Controls.Add(this.txtDataFinal);
            this.gbPeriodo.Controls.Add(this.txtDataInicial);
            this.gbPeriodo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbPeriodo.Location = new System.Drawing.Point(171, 58);
            this.gbPeriodo.Name = "gbPeriodo";
            this.gbPeriodo.Size = new System.Drawing.Size(195, 44);
            this.gbPeriodo.TabIndex = 189;
            this.gbPeriodo.TabStop = false;
            this.gbPeriodo.Text = "Período";
            this.gbPeriodo.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(98, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(14, 13);
            this.label1.TabIndex = 191;
            this.label1.Text = "a";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtNumNota);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(12, 58);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(148, 44);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Nº Nota";
            this.groupBox1.Visible = false;
            // 
            // txtNumeroNFCe
            // 
            this.txtNumeroNFCe.AutoSize = true;
            this.txtNumeroNFCe.BackColor = System.Drawing.Color.Transparent;
            this.txtNumeroNFCe.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNumeroNFCe.ForeColor = System.Drawing.Color.Black;
            this.txtNumeroNFCe.Location = new System.Drawing.Point(443, 116);
            this.txtNumeroNFCe.Name = "txtNumeroNFCe";
            this.txtNumeroNFCe.Size = new System.Drawing.Size(70, 13);
            this.txtNumeroNFCe.TabIndex = 191;
            this.txtNumeroNFCe.Text = "Chave NFe";
            this.txtNumeroNFCe.Visible = false;
            // 
            // txtValorNFCe
            // 
            this.txtValorNFCe.AutoSize = true;
            this.txtValorNFCe.BackColor = System.Drawing.Color.Transparent;
            this.txtValorNFCe.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtValorNFCe.ForeColor = System.Drawing.Color.Black;
            this.txtValorNFCe.Location = new System.Drawing.Point(366, 481);
            this.txtValorNFCe.Name = "txtValorNFCe";
            this.txtValorNFCe.Size = new System.Drawing.Size(0, 13);
            this.txtValorNFCe.TabIndex = 192;
            this.txtValorNFCe.Visible = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.txtNumeroNFCe);
            this.groupBox2.Controls.Add(this.label18);
            this.groupBox2.Controls.Add(this.txtDataHoraCancelamento);
            this.groupBox2.Controls.Add(this.label21);
            this.groupBox2.Controls.Add(this.txtProtocolo);
            this.groupBox2.Controls.Add(this.label22);
            this.groupBox2.Controls.Add(this.txtChaveCancelamento);
            this.groupBox2.Controls.Add(this.txtMotivo);
            this.groupBox2.Controls.Add(this.label19);
            this.groupBox2.Controls.Add(this.label20);
            this.groupBox2.Controls.Add(this.txtFusoCancelamento);
            this.groupBox2.Location = new System.Drawing.Point(12, 365);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(648, 104);
            this.groupBox2.TabIndex = 193;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Dados do Cancelamento";
            // 
            // txtSerie
            // 
            this.txtSerie.AutoSize = true;
            this.txtSerie.BackColor = System.Drawing.Color.Transparent;
            this.txtSerie.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSerie.ForeColor = System.Drawing.Color.Black;
            this.txtSerie.Location = new System.Drawing.Point(515, 481);
            this.txtSerie.Name = "txtSerie";
            this.txtSerie.Size = new System.Drawing.Size(0, 13);
            this.txtSerie.TabIndex = 195;
            this.txtSerie.Visible = false;
            // 
            // txtStatusSefaz
            // 
            this.txtStatusSefaz.AutoSize = true;
            this.txtStatusSefaz.Location = new System.Drawing.Point(556, 11);
            this.txtStatusSefaz.Name = "txtStatusSefaz";
            this.txtStatusSefaz.Size = new System.Drawing.Size(0, 13);
            this.txtStatusSefaz.TabIndex = 196;
            this.txtStatusSefaz.Visible = false;
            // 
            // FrmCancelamentoNfec
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.ClientSize = new System.Drawing.Size(678, 516);
            this.ControlBox = false;
            this.Controls.Add(this.txtStatusSefaz);
            this.Controls.Add(this.txtSerie);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.botaoCancela);
            this.Controls.Add(this.txtValorNFCe);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.gbPeriodo);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.botaoConfirma);
            this.Controls.Add(this.gbIdPagar);
            this.Controls.Add(this.gridNfEC);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.KeyPreview = true;
            this.Name = "FrmCancelamentoNfec";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.FrmCancelamentoNfec_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmCancelamentoNfec_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.gridNfEC)).EndInit();
            this.gbIdPagar.ResumeLayout(false);
            this.gbIdPagar.PerformLayout();
            this.gbPeriodo.ResumeLayout(false);
            this.gbPeriodo.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.DataGridView gridNfEC;
        private System.Windows.Forms.TextBox txtNumNota;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox txtProtocolo;
        private System.Windows.Forms.TextBox txtChaveCancelamento;
        private System.Windows.Forms.GroupBox gbIdPagar;
        private System.Windows.Forms.TextBox txtCodigo;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox txtDataHoraCancelamento;
        private System.Windows.Forms.ComboBox txtFusoCancelamento;
        private System.Windows.Forms.TextBox txtMotivo;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.MaskedTextBox txtDataFinal;
        private System.Windows.Forms.MaskedTextBox txtDataInicial;
        private System.Windows.Forms.Button botaoCancela;
        private System.Windows.Forms.Button botaoConfirma;
        internal System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox gbPeriodo;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label txtNumeroNFCe;
        private System.Windows.Forms.Label txtValorNFCe;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label txtSerie;
        private System.Windows.Forms.Label txtStatusSefaz;
    }
}
