namespace ESTOQUE
{
    partial class FrmGerenciadorCte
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
            this.pgDados = new System.Windows.Forms.TabControl();
            this.tabCte = new System.Windows.Forms.TabPage();
            this.btn_recuperar_xml = new System.Windows.Forms.Button();
            this.btnDesmarcar = new System.Windows.Forms.Button();
            this.btnMarcarTodos = new System.Windows.Forms.Button();
            this.lblTotalNf = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnExportarXml = new System.Windows.Forms.Button();
            this.btnEnviarEmail = new System.Windows.Forms.Button();
            this.btnExportarPdf = new System.Windows.Forms.Button();
            this.btnStatusSefaz = new System.Windows.Forms.Button();
            this.btnImprimirDanfe = new System.Windows.Forms.Button();
            this.btnCancelarNfe = new System.Windows.Forms.Button();
            this.btnTransmitirNfe = new System.Windows.Forms.Button();
            this.btnConsultarNfe = new System.Windows.Forms.Button();
            this.lblQuatidade = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.ctl_chavenfe = new System.Windows.Forms.TextBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.ctl_idNota = new System.Windows.Forms.TextBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.ctl_hora_final = new System.Windows.Forms.MaskedTextBox();
            this.ctl_hora_inicial = new System.Windows.Forms.MaskedTextBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.txtNumNota = new System.Windows.Forms.TextBox();
            this.cbCertificado = new System.Windows.Forms.ComboBox();
            this.gridCte = new System.Windows.Forms.DataGridView();
            this.selecionar = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.ctl_notas_sem_xml = new System.Windows.Forms.RadioButton();
            this.txtOutras = new System.Windows.Forms.RadioButton();
            this.txtCanceladas = new System.Windows.Forms.RadioButton();
            this.txtAutorizadas = new System.Windows.Forms.RadioButton();
            this.txtDigitacao = new System.Windows.Forms.RadioButton();
            this.groupBox15 = new System.Windows.Forms.GroupBox();
            this.label113 = new System.Windows.Forms.Label();
            this.label112 = new System.Windows.Forms.Label();
            this.txtDataFinal = new System.Windows.Forms.MaskedTextBox();
            this.txtDataInicial = new System.Windows.Forms.MaskedTextBox();
            this.tabCancelamento = new System.Windows.Forms.TabPage();
            this.gbIdPagar = new System.Windows.Forms.GroupBox();
            this.txtCodigo = new System.Windows.Forms.TextBox();
            this.btnCancelar = new System.Windows.Forms.Button();
            this.label19 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.txtMotivo = new System.Windows.Forms.TextBox();
            this.txtChaveCancelamento = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tabInutilizacao = new System.Windows.Forms.TabPage();
            this.btnInutilizarCte = new System.Windows.Forms.Button();
            this.txtFinal = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtInicial = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.txtMotivoInutilizacao = new System.Windows.Forms.TextBox();
            this.txtSerie = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtAno = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.pgDados.SuspendLayout();
            this.tabCte.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridCte)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.groupBox15.SuspendLayout();
            this.tabCancelamento.SuspendLayout();
            this.gbIdPagar.SuspendLayout();
            this.tabInutilizacao.SuspendLayout();
            this.SuspendLayout();
            // 
            // pgDados
            // 
            this.pgDados.Controls.Add(this.tabCte);
            this.pgDados.Controls.Add(this.tabCancelamento);
            this.pgDados.Controls.Add(this.tabInutilizacao);
            this.pgDados.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pgDados.Location = new System.Drawing.Point(0, 0);
            this.pgDados.Name = "pgDados";
            this.pgDados.SelectedIndex = 0;
            this.pgDados.Size = new System.Drawing.Size(994, 585);
            this.pgDados.TabIndex = 2;
            // 
            // tabCte
            // 
            this.tabCte.Controls.Add(this.btn_recuperar_xml);
            this.tabCte.Controls.Add(this.btnDesmarcar);
            this.tabCte.Controls.Add(this.btnMarcarTodos);
            this.tabCte.Controls.Add(this.lblTotalNf);
            this.tabCte.Controls.Add(this.label2);
            this.tabCte.Controls.Add(this.btnExportarXml);
            this.tabCte.Controls.Add(this.btnEnviarEmail);
            this.tabCte.Controls.Add(this.btnExportarPdf);
            this.tabCte.Controls.Add(this.btnStatusSefaz);
            this.tabCte.Controls.Add(this.btnImprimirDanfe);
            this.tabCte.Controls.Add(this.btnCancelarNfe);
            this.tabCte.Controls.Add(this.btnTransmitirNfe);
            this.tabCte.Controls.Add(this.btnConsultarNfe);
            this.tabCte.Controls.Add(this.lblQuatidade);
            this.tabCte.Controls.Add(this.label1);
            this.tabCte.Controls.Add(this.groupBox1);
            this.tabCte.Location = new System.Drawing.Point(4, 22);
            this.tabCte.Name = "tabCte";
            this.tabCte.Padding = new System.Windows.Forms.Padding(3);
            this.tabCte.Size = new System.Drawing.Size(986, 559);
            this.tabCte.TabIndex = 0;
            this.tabCte.Text = "CTe";
            this.tabCte.UseVisualStyleBackColor = true;
            // 
            // btn_recuperar_xml
            // 
            this.btn_recuperar_xml.Location = new System.Drawing.Point(546, 489);
            this.btn_recuperar_xml.Name = "btn_recuperar_xml";
            this.btn_recuperar_xml.Size = new System.Drawing.Size(122, 25);
            this.btn_recuperar_xml.TabIndex = 61;
            this.btn_recuperar_xml.Text = "Recuperar XML";
            this.btn_recuperar_xml.UseVisualStyleBackColor = true;
            this.btn_recuperar_xml.Click += new System.EventHandler(this.btn_recuperar_xml_Click);
            // 
            // btnDesmarcar
            // 
            this.btnDesmarcar.Location = new System.Drawing.Point(874, 520);
            this.btnDesmarcar.Name = "btnDesmarcar";
            this.btnDesmarcar.Size = new System.Drawing.Size(81, 25);
            this.btnDesmarcar.TabIndex = 60;
            this.btnDesmarcar.Text = "Desmarcar";
            this.btnDesmarcar.UseVisualStyleBackColor = true;
            this.btnDesmarcar.Click += new System.EventHandler(this.btnDesmarcar_Click);
            // 
            // btnMarcarTodos
            // 
            this.btnMarcarTodos.Location = new System.Drawing.Point(874, 491);
            this.btnMarcarTodos.Name = "btnMarcarTodos";
            this.btnMarcarTodos.Size = new System.Drawing.Size(81, 25);
            this.btnMarcarTodos.TabIndex = 59;
            this.btnMarcarTodos.Text = "Marca Todos";
            this.btnMarcarTodos.UseVisualStyleBackColor = true;
            this.btnMarcarTodos.Click += new System.EventHandler(this.btnMarcarTodos_Click);
            // 
            // lblTotalNf
            // 
            this.lblTotalNf.AutoSize = true;
            this.lblTotalNf.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalNf.Location = new System.Drawing.Point(851, 468);
            this.lblTotalNf.Name = "lblTotalNf";
            this.lblTotalNf.Size = new System.Drawing.Size(44, 20);
            this.lblTotalNf.TabIndex = 58;
            this.lblTotalNf.Text = "0,00";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(791, 468);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(54, 20);
            this.label2.TabIndex = 57;
            this.label2.Text = "Total:";
            // 
            // btnExportarXml
            // 
            this.btnExportarXml.Location = new System.Drawing.Point(392, 489);
            this.btnExportarXml.Name = "btnExportarXml";
            this.btnExportarXml.Size = new System.Drawing.Size(145, 25);
            this.btnExportarXml.TabIndex = 53;
            this.btnExportarXml.Text = "Exportar XML";
            this.btnExportarXml.UseVisualStyleBackColor = true;
            this.btnExportarXml.Click += new System.EventHandler(this.btnExportarXml_Click);
            // 
            // btnEnviarEmail
            // 
            this.btnEnviarEmail.Location = new System.Drawing.Point(392, 520);
            this.btnEnviarEmail.Name = "btnEnviarEmail";
            this.btnEnviarEmail.Size = new System.Drawing.Size(145, 25);
            this.btnEnviarEmail.TabIndex = 52;
            this.btnEnviarEmail.Text = "Enviar Email";
            this.btnEnviarEmail.UseVisualStyleBackColor = true;
            this.btnEnviarEmail.Click += new System.EventHandler(this.btnEnviarEmail_Click);
            // 
            // btnExportarPdf
            // 
            this.btnExportarPdf.Location = new System.Drawing.Point(264, 489);
            this.btnExportarPdf.Name = "btnExportarPdf";
            this.btnExportarPdf.Size = new System.Drawing.Size(122, 25);
            this.btnExportarPdf.TabIndex = 49;
            this.btnExportarPdf.Text = "Exportar PDF";
            this.btnExportarPdf.UseVisualStyleBackColor = true;
            this.btnExportarPdf.Click += new System.EventHandler(this.btnExportarPdf_Click);
            // 
            // btnStatusSefaz
            // 
            this.btnStatusSefaz.Location = new System.Drawing.Point(264, 520);
            this.btnStatusSefaz.Name = "btnStatusSefaz";
            this.btnStatusSefaz.Size = new System.Drawing.Size(122, 25);
            this.btnStatusSefaz.TabIndex = 48;
            this.btnStatusSefaz.Text = "Status Sefaz";
            this.btnStatusSefaz.UseVisualStyleBackColor = true;
            this.btnStatusSefaz.Click += new System.EventHandler(this.btnStatusSefaz_Click);
            // 
            // btnImprimirDanfe
            // 
            this.btnImprimirDanfe.Location = new System.Drawing.Point(136, 489);
            this.btnImprimirDanfe.Name = "btnImprimirDanfe";
            this.btnImprimirDanfe.Size = new System.Drawing.Size(122, 25);
            this.btnImprimirDanfe.TabIndex = 47;
            this.btnImprimirDanfe.Text = "Imprimir DACTe";
            this.btnImprimirDanfe.UseVisualStyleBackColor = true;
            this.btnImprimirDanfe.Click += new System.EventHandler(this.btnImprimirDanfe_Click);
            // 
            // btnCancelarNfe
            // 
            this.btnCancelarNfe.Location = new System.Drawing.Point(136, 520);
            this.btnCancelarNfe.Name = "btnCancelarNfe";
            this.btnCancelarNfe.Size = new System.Drawing.Size(122, 25);
            this.btnCancelarNfe.TabIndex = 44;
            this.btnCancelarNfe.Text = "Cancelar CTe";
            this.btnCancelarNfe.UseVisualStyleBackColor = true;
            this.btnCancelarNfe.Click += new System.EventHandler(this.btnCancelarNfe_Click);
            // 
            // btnTransmitirNfe
            // 
            this.btnTransmitirNfe.Location = new System.Drawing.Point(8, 489);
            this.btnTransmitirNfe.Name = "btnTransmitirNfe";
            this.btnTransmitirNfe.Size = new System.Drawing.Size(122, 25);
            this.btnTransmitirNfe.TabIndex = 43;
            this.btnTransmitirNfe.Text = "Transmitir CTe";
            this.btnTransmitirNfe.UseVisualStyleBackColor = true;
            this.btnTransmitirNfe.Click += new System.EventHandler(this.btnTransmitirNfe_Click);
            // 
            // btnConsultarNfe
            // 
            this.btnConsultarNfe.Location = new System.Drawing.Point(8, 520);
            this.btnConsultarNfe.Name = "btnConsultarNfe";
            this.btnConsultarNfe.Size = new System.Drawing.Size(122, 25);
            this.btnConsultarNfe.TabIndex = 42;
            this.btnConsultarNfe.Text = "Consultar CTe";
            this.btnConsultarNfe.UseVisualStyleBackColor = true;
            this.btnConsultarNfe.Click += new System.EventHandler(this.btnConsultarNfe_Click);
            // 
            // lblQuatidade
            // 
            this.lblQuatidade.AutoSize = true;
            this.lblQuatidade.Location = new System.Drawing.Point(231, 468);
            this.lblQuatidade.Name = "lblQuatidade";
            this.lblQuatidade.Size = new System.Drawing.Size(13, 13);
            this.lblQuatidade.TabIndex = 2;
            this.lblQuatidade.Text = "0";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 468);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(216, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Total de CT-es selecionadas em Digitação : ";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.groupBox6);
            this.groupBox1.Controls.Add(this.groupBox5);
            this.groupBox1.Controls.Add(this.groupBox4);
            this.groupBox1.Controls.Add(this.groupBox3);
            this.groupBox1.Controls.Add(this.cbCertificado);
            this.groupBox1.Controls.Add(this.gridCte);
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Controls.Add(this.groupBox15);
            this.groupBox1.Location = new System.Drawing.Point(8, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(972, 458);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "NFE-cs";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.ctl_chavenfe);
            this.groupBox6.Location = new System.Drawing.Point(9, 72);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(421, 40);
            this.groupBox6.TabIndex = 108;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Chave";
            // 
            // ctl_chavenfe
            // 
            this.ctl_chavenfe.Location = new System.Drawing.Point(6, 14);
            this.ctl_chavenfe.Name = "ctl_chavenfe";
            this.ctl_chavenfe.Size = new System.Drawing.Size(410, 20);
            this.ctl_chavenfe.TabIndex = 4;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.ctl_idNota);
            this.groupBox5.Location = new System.Drawing.Point(365, 17);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(65, 59);
            this.groupBox5.TabIndex = 107;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Id Nota";
            // 
            // ctl_idNota
            // 
            this.ctl_idNota.Location = new System.Drawing.Point(6, 33);
            this.ctl_idNota.Name = "ctl_idNota";
            this.ctl_idNota.Size = new System.Drawing.Size(54, 20);
            this.ctl_idNota.TabIndex = 4;
            this.ctl_idNota.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_idNota_KeyDown);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label3);
            this.groupBox4.Controls.Add(this.label5);
            this.groupBox4.Controls.Add(this.ctl_hora_final);
            this.groupBox4.Controls.Add(this.ctl_hora_inicial);
            this.groupBox4.Location = new System.Drawing.Point(179, 16);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(112, 59);
            this.groupBox4.TabIndex = 106;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Horário";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(61, 18);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 13);
            this.label3.TabIndex = 102;
            this.label3.Text = "Final";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(9, 20);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(34, 13);
            this.label5.TabIndex = 101;
            this.label5.Text = "Inicial";
            // 
            // ctl_hora_final
            // 
            this.ctl_hora_final.Location = new System.Drawing.Point(64, 34);
            this.ctl_hora_final.Mask = "00:00";
            this.ctl_hora_final.Name = "ctl_hora_final";
            this.ctl_hora_final.Size = new System.Drawing.Size(45, 20);
            this.ctl_hora_final.TabIndex = 100;
            this.ctl_hora_final.ValidatingType = typeof(System.DateTime);
            this.ctl_hora_final.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_hora_final_KeyDown);
            // 
            // ctl_hora_inicial
            // 
            this.ctl_hora_inicial.Location = new System.Drawing.Point(12, 35);
            this.ctl_hora_inicial.Mask = "00:00";
            this.ctl_hora_inicial.Name = "ctl_hora_inicial";
            this.ctl_hora_inicial.Size = new System.Drawing.Size(45, 20);
            this.ctl_hora_inicial.TabIndex = 99;
            this.ctl_hora_inicial.ValidatingType = typeof(System.DateTime);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.txtNumNota);
            this.groupBox3.Location = new System.Drawing.Point(294, 16);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(65, 59);
            this.groupBox3.TabIndex = 105;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Nº Nota";
            // 
            // txtNumNota
            // 
            this.txtNumNota.Location = new System.Drawing.Point(6, 33);
            this.txtNumNota.Name = "txtNumNota";
            this.txtNumNota.Size = new System.Drawing.Size(54, 20);
            this.txtNumNota.TabIndex = 4;
            this.txtNumNota.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtNumNota_KeyDown);
            // 
            // cbCertificado
            // 
            this.cbCertificado.FormattingEnabled = true;
            this.cbCertificado.Location = new System.Drawing.Point(9, 431);
            this.cbCertificado.Name = "cbCertificado";
            this.cbCertificado.Size = new System.Drawing.Size(949, 21);
            this.cbCertificado.TabIndex = 104;
            this.cbCertificado.Visible = false;
            // 
            // gridCte
            // 
            this.gridCte.AllowUserToAddRows = false;
            this.gridCte.AllowUserToDeleteRows = false;
            this.gridCte.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridCte.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridCte.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.selecionar});
            this.gridCte.Location = new System.Drawing.Point(6, 118);
            this.gridCte.Name = "gridCte";
            this.gridCte.Size = new System.Drawing.Size(960, 334);
            this.gridCte.TabIndex = 103;
            this.gridCte.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridCte_CellDoubleClick);
            // 
            // selecionar
            // 
            this.selecionar.HeaderText = "x";
            this.selecionar.Name = "selecionar";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.ctl_notas_sem_xml);
            this.groupBox2.Controls.Add(this.txtOutras);
            this.groupBox2.Controls.Add(this.txtCanceladas);
            this.groupBox2.Controls.Add(this.txtAutorizadas);
            this.groupBox2.Controls.Add(this.txtDigitacao);
            this.groupBox2.Location = new System.Drawing.Point(436, 14);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(522, 98);
            this.groupBox2.TabIndex = 102;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Filtro";
            // 
            // ctl_notas_sem_xml
            // 
            this.ctl_notas_sem_xml.AutoSize = true;
            this.ctl_notas_sem_xml.Location = new System.Drawing.Point(337, 26);
            this.ctl_notas_sem_xml.Name = "ctl_notas_sem_xml";
            this.ctl_notas_sem_xml.Size = new System.Drawing.Size(135, 17);
            this.ctl_notas_sem_xml.TabIndex = 6;
            this.ctl_notas_sem_xml.Text = "Autorizadas (Sem XML)";
            this.ctl_notas_sem_xml.UseVisualStyleBackColor = true;
            this.ctl_notas_sem_xml.CheckedChanged += new System.EventHandler(this.ctl_notas_sem_xml_CheckedChanged);
            // 
            // txtOutras
            // 
            this.txtOutras.AutoSize = true;
            this.txtOutras.Location = new System.Drawing.Point(275, 26);
            this.txtOutras.Name = "txtOutras";
            this.txtOutras.Size = new System.Drawing.Size(56, 17);
            this.txtOutras.TabIndex = 5;
            this.txtOutras.Text = "Outras";
            this.txtOutras.UseVisualStyleBackColor = true;
            this.txtOutras.CheckedChanged += new System.EventHandler(this.txtOutras_CheckedChanged);
            // 
            // txtCanceladas
            // 
            this.txtCanceladas.AutoSize = true;
            this.txtCanceladas.Location = new System.Drawing.Point(188, 26);
            this.txtCanceladas.Name = "txtCanceladas";
            this.txtCanceladas.Size = new System.Drawing.Size(81, 17);
            this.txtCanceladas.TabIndex = 3;
            this.txtCanceladas.Text = "Canceladas";
            this.txtCanceladas.UseVisualStyleBackColor = true;
            this.txtCanceladas.CheckedChanged += new System.EventHandler(this.txtCanceladas_CheckedChanged);
            // 
            // txtAutorizadas
            // 
            this.txtAutorizadas.AutoSize = true;
            this.txtAutorizadas.Location = new System.Drawing.Point(102, 26);
            this.txtAutorizadas.Name = "txtAutorizadas";
            this.txtAutorizadas.Size = new System.Drawing.Size(80, 17);
            this.txtAutorizadas.TabIndex = 1;
            this.txtAutorizadas.Text = "Autorizadas";
            this.txtAutorizadas.UseVisualStyleBackColor = true;
            this.txtAutorizadas.CheckedChanged += new System.EventHandler(this.txtAutorizadas_CheckedChanged);
            // 
            // txtDigitacao
            // 
            this.txtDigitacao.AutoSize = true;
            this.txtDigitacao.Checked = true;
            this.txtDigitacao.Location = new System.Drawing.Point(8, 26);
            this.txtDigitacao.Name = "txtDigitacao";
            this.txtDigitacao.Size = new System.Drawing.Size(88, 17);
            this.txtDigitacao.TabIndex = 0;
            this.txtDigitacao.TabStop = true;
            this.txtDigitacao.Text = "Em Digitação";
            this.txtDigitacao.UseVisualStyleBackColor = true;
            this.txtDigitacao.CheckedChanged += new System.EventHandler(this.txtDigitacao_CheckedChanged);
            // 
            // groupBox15
            // 
            this.groupBox15.Controls.Add(this.label113);
            this.groupBox15.Controls.Add(this.label112);
            this.groupBox15.Controls.Add(this.txtDataFinal);
            this.groupBox15.Controls.Add(this.txtDataInicial);
            this.groupBox15.Location = new System.Drawing.Point(9, 14);
            this.groupBox15.Name = "groupBox15";
            this.groupBox15.Size = new System.Drawing.Size(164, 59);
            this.groupBox15.TabIndex = 101;
            this.groupBox15.TabStop = false;
            this.groupBox15.Text = "Período";
            // 
            // label113
            // 
            this.label113.AutoSize = true;
            this.label113.Location = new System.Drawing.Point(84, 19);
            this.label113.Name = "label113";
            this.label113.Size = new System.Drawing.Size(29, 13);
            this.label113.TabIndex = 102;
            this.label113.Text = "Final";
            // 
            // label112
            // 
            this.label112.AutoSize = true;
            this.label112.Location = new System.Drawing.Point(9, 20);
            this.label112.Name = "label112";
            this.label112.Size = new System.Drawing.Size(34, 13);
            this.label112.TabIndex = 101;
            this.label112.Text = "Inicial";
            // 
            // txtDataFinal
            // 
            this.txtDataFinal.Location = new System.Drawing.Point(87, 35);
            this.txtDataFinal.Mask = "00/00/0000";
            this.txtDataFinal.Name = "txtDataFinal";
            this.txtDataFinal.Size = new System.Drawing.Size(69, 20);
            this.txtDataFinal.TabIndex = 100;
            this.txtDataFinal.ValidatingType = typeof(System.DateTime);
            this.txtDataFinal.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDataFinal_KeyDown);
            // 
            // txtDataInicial
            // 
            this.txtDataInicial.Location = new System.Drawing.Point(12, 35);
            this.txtDataInicial.Mask = "00/00/0000";
            this.txtDataInicial.Name = "txtDataInicial";
            this.txtDataInicial.Size = new System.Drawing.Size(69, 20);
            this.txtDataInicial.TabIndex = 99;
            this.txtDataInicial.ValidatingType = typeof(System.DateTime);
            // 
            // tabCancelamento
            // 
            this.tabCancelamento.Controls.Add(this.gbIdPagar);
            this.tabCancelamento.Controls.Add(this.btnCancelar);
            this.tabCancelamento.Controls.Add(this.label19);
            this.tabCancelamento.Controls.Add(this.label22);
            this.tabCancelamento.Controls.Add(this.txtMotivo);
            this.tabCancelamento.Controls.Add(this.txtChaveCancelamento);
            this.tabCancelamento.Controls.Add(this.label4);
            this.tabCancelamento.Location = new System.Drawing.Point(4, 22);
            this.tabCancelamento.Name = "tabCancelamento";
            this.tabCancelamento.Padding = new System.Windows.Forms.Padding(3);
            this.tabCancelamento.Size = new System.Drawing.Size(986, 559);
            this.tabCancelamento.TabIndex = 1;
            this.tabCancelamento.Text = "Cancelamento CTe";
            this.tabCancelamento.UseVisualStyleBackColor = true;
            // 
            // gbIdPagar
            // 
            this.gbIdPagar.Controls.Add(this.txtCodigo);
            this.gbIdPagar.Location = new System.Drawing.Point(874, 6);
            this.gbIdPagar.Name = "gbIdPagar";
            this.gbIdPagar.Size = new System.Drawing.Size(90, 44);
            this.gbIdPagar.TabIndex = 176;
            this.gbIdPagar.TabStop = false;
            this.gbIdPagar.Text = "Id. Nf.";
            // 
            // txtCodigo
            // 
            this.txtCodigo.Enabled = false;
            this.txtCodigo.Location = new System.Drawing.Point(6, 19);
            this.txtCodigo.Name = "txtCodigo";
            this.txtCodigo.Size = new System.Drawing.Size(58, 20);
            this.txtCodigo.TabIndex = 34;
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new System.Drawing.Point(21, 138);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(124, 26);
            this.btnCancelar.TabIndex = 42;
            this.btnCancelar.Text = "Cancelar CTe";
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(18, 86);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(148, 13);
            this.label19.TabIndex = 40;
            this.label19.Text = "Justificativa de Cancelamento";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(18, 32);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(61, 13);
            this.label22.TabIndex = 37;
            this.label22.Text = "Chave NFe";
            // 
            // txtMotivo
            // 
            this.txtMotivo.Location = new System.Drawing.Point(21, 102);
            this.txtMotivo.Name = "txtMotivo";
            this.txtMotivo.Size = new System.Drawing.Size(399, 20);
            this.txtMotivo.TabIndex = 34;
            // 
            // txtChaveCancelamento
            // 
            this.txtChaveCancelamento.Enabled = false;
            this.txtChaveCancelamento.Location = new System.Drawing.Point(19, 48);
            this.txtChaveCancelamento.Name = "txtChaveCancelamento";
            this.txtChaveCancelamento.Size = new System.Drawing.Size(401, 20);
            this.txtChaveCancelamento.TabIndex = 31;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(14, 12);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(107, 16);
            this.label4.TabIndex = 30;
            this.label4.Text = "Cancelar NFe ";
            // 
            // tabInutilizacao
            // 
            this.tabInutilizacao.Controls.Add(this.btnInutilizarCte);
            this.tabInutilizacao.Controls.Add(this.txtFinal);
            this.tabInutilizacao.Controls.Add(this.label6);
            this.tabInutilizacao.Controls.Add(this.txtInicial);
            this.tabInutilizacao.Controls.Add(this.label7);
            this.tabInutilizacao.Controls.Add(this.label8);
            this.tabInutilizacao.Controls.Add(this.txtMotivoInutilizacao);
            this.tabInutilizacao.Controls.Add(this.txtSerie);
            this.tabInutilizacao.Controls.Add(this.label9);
            this.tabInutilizacao.Controls.Add(this.txtAno);
            this.tabInutilizacao.Controls.Add(this.label10);
            this.tabInutilizacao.Location = new System.Drawing.Point(4, 22);
            this.tabInutilizacao.Name = "tabInutilizacao";
            this.tabInutilizacao.Padding = new System.Windows.Forms.Padding(3);
            this.tabInutilizacao.Size = new System.Drawing.Size(986, 559);
            this.tabInutilizacao.TabIndex = 2;
            this.tabInutilizacao.Text = "Inutilizar";
            this.tabInutilizacao.UseVisualStyleBackColor = true;
            // 
            // btnInutilizarCte
            // 
            this.btnInutilizarCte.Location = new System.Drawing.Point(22, 109);
            this.btnInutilizarCte.Name = "btnInutilizarCte";
            this.btnInutilizarCte.Size = new System.Drawing.Size(124, 26);
            this.btnInutilizarCte.TabIndex = 199;
            this.btnInutilizarCte.Text = "Inutilizar CTe";
            this.btnInutilizarCte.UseVisualStyleBackColor = true;
            this.btnInutilizarCte.Click += new System.EventHandler(this.btnInutilizarCte_Click);
            // 
            // txtFinal
            // 
            this.txtFinal.Location = new System.Drawing.Point(279, 21);
            this.txtFinal.Name = "txtFinal";
            this.txtFinal.Size = new System.Drawing.Size(52, 20);
            this.txtFinal.TabIndex = 193;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(260, 24);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(13, 13);
            this.label6.TabIndex = 198;
            this.label6.Text = "a";
            // 
            // txtInicial
            // 
            this.txtInicial.Location = new System.Drawing.Point(202, 21);
            this.txtInicial.Name = "txtInicial";
            this.txtInicial.Size = new System.Drawing.Size(52, 20);
            this.txtInicial.TabIndex = 191;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(170, 24);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(21, 13);
            this.label7.TabIndex = 197;
            this.label7.Text = "De";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(19, 67);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(133, 13);
            this.label8.TabIndex = 196;
            this.label8.Text = "Justificativa de Inutilização";
            // 
            // txtMotivoInutilizacao
            // 
            this.txtMotivoInutilizacao.Location = new System.Drawing.Point(22, 83);
            this.txtMotivoInutilizacao.Name = "txtMotivoInutilizacao";
            this.txtMotivoInutilizacao.Size = new System.Drawing.Size(580, 20);
            this.txtMotivoInutilizacao.TabIndex = 194;
            // 
            // txtSerie
            // 
            this.txtSerie.Location = new System.Drawing.Point(115, 21);
            this.txtSerie.Name = "txtSerie";
            this.txtSerie.Size = new System.Drawing.Size(52, 20);
            this.txtSerie.TabIndex = 190;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(83, 24);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(31, 13);
            this.label9.TabIndex = 195;
            this.label9.Text = "Série";
            // 
            // txtAno
            // 
            this.txtAno.Location = new System.Drawing.Point(51, 21);
            this.txtAno.MaxLength = 2;
            this.txtAno.Name = "txtAno";
            this.txtAno.Size = new System.Drawing.Size(28, 20);
            this.txtAno.TabIndex = 189;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(19, 24);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(26, 13);
            this.label10.TabIndex = 192;
            this.label10.Text = "Ano";
            // 
            // FrmGerenciadorCte
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(994, 585);
            this.Controls.Add(this.pgDados);
            this.KeyPreview = true;
            this.Name = "FrmGerenciadorCte";
            this.Text = "Gerenciador Cte";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmGerenciadorCte_FormClosing);
            this.Load += new System.EventHandler(this.FrmGerenciadorCte_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmGerenciadorCte_KeyDown);
            this.pgDados.ResumeLayout(false);
            this.tabCte.ResumeLayout(false);
            this.tabCte.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridCte)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox15.ResumeLayout(false);
            this.groupBox15.PerformLayout();
            this.tabCancelamento.ResumeLayout(false);
            this.tabCancelamento.PerformLayout();
            this.gbIdPagar.ResumeLayout(false);
            this.gbIdPagar.PerformLayout();
            this.tabInutilizacao.ResumeLayout(false);
            this.tabInutilizacao.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TabControl pgDados;
        private System.Windows.Forms.TabPage tabCte;
        private System.Windows.Forms.Button btnDesmarcar;
        private System.Windows.Forms.Button btnMarcarTodos;
        private System.Windows.Forms.Label lblTotalNf;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnExportarXml;
        private System.Windows.Forms.Button btnEnviarEmail;
        private System.Windows.Forms.Button btnExportarPdf;
        private System.Windows.Forms.Button btnStatusSefaz;
        private System.Windows.Forms.Button btnImprimirDanfe;
        private System.Windows.Forms.Button btnCancelarNfe;
        private System.Windows.Forms.Button btnTransmitirNfe;
        private System.Windows.Forms.Button btnConsultarNfe;
        private System.Windows.Forms.Label lblQuatidade;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.TextBox ctl_chavenfe;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.TextBox ctl_idNota;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.MaskedTextBox ctl_hora_final;
        private System.Windows.Forms.MaskedTextBox ctl_hora_inicial;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.TextBox txtNumNota;
        private System.Windows.Forms.ComboBox cbCertificado;
        private System.Windows.Forms.DataGridView gridCte;
        private System.Windows.Forms.DataGridViewCheckBoxColumn selecionar;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton txtOutras;
        private System.Windows.Forms.RadioButton txtCanceladas;
        private System.Windows.Forms.RadioButton txtAutorizadas;
        private System.Windows.Forms.RadioButton txtDigitacao;
        private System.Windows.Forms.GroupBox groupBox15;
        private System.Windows.Forms.Label label113;
        private System.Windows.Forms.Label label112;
        private System.Windows.Forms.MaskedTextBox txtDataFinal;
        private System.Windows.Forms.MaskedTextBox txtDataInicial;
        private System.Windows.Forms.TabPage tabCancelamento;
        private System.Windows.Forms.GroupBox gbIdPagar;
        private System.Windows.Forms.TextBox txtCodigo;
        private System.Windows.Forms.Button btnCancelar;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox txtMotivo;
        private System.Windows.Forms.TextBox txtChaveCancelamento;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TabPage tabInutilizacao;
        private System.Windows.Forms.Button btnInutilizarCte;
        private System.Windows.Forms.TextBox txtFinal;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtInicial;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtMotivoInutilizacao;
        private System.Windows.Forms.TextBox txtSerie;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtAno;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.RadioButton ctl_notas_sem_xml;
        private System.Windows.Forms.Button btn_recuperar_xml;
    }
}
