namespace ESTOQUE
{
    partial class FrmNfSaidaManifestoDocumentoDetalhe
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmNfSaidaManifestoDocumentoDetalhe));
            this.ctl_nf_saida_manifesto_documento_id = new System.Windows.Forms.TextBox();
            this.lbl_nf_saida_manifesto_documento_id = new System.Windows.Forms.Label();
            this.lbl_serie = new System.Windows.Forms.Label();
            this.ctl_serie = new System.Windows.Forms.TextBox();
            this.ctl_modelo = new System.Windows.Forms.TextBox();
            this.button5 = new System.Windows.Forms.Button();
            this.lbl_nome_modelo = new System.Windows.Forms.Label();
            this.lbl_modelo = new System.Windows.Forms.Label();
            this.ctl_tpEmit = new System.Windows.Forms.ComboBox();
            this.lbl_tpEmit = new System.Windows.Forms.Label();
            this.lbl_dhEmi = new System.Windows.Forms.Label();
            this.ctl_dhEmi = new System.Windows.Forms.MaskedTextBox();
            this.lbl_vCarga = new System.Windows.Forms.Label();
            this.ctl_vCarga = new MaskedNumber.MaskedNumber();
            this.button6 = new System.Windows.Forms.Button();
            this.lbl_contratante_id = new System.Windows.Forms.Label();
            this.ctl_nome_contratante = new System.Windows.Forms.TextBox();
            this.ctl_contratante_id = new System.Windows.Forms.TextBox();
            this.ctl_UFIni = new System.Windows.Forms.ComboBox();
            this.lbl_UFIni = new System.Windows.Forms.Label();
            this.ctl_UFFim = new System.Windows.Forms.ComboBox();
            this.lbl_UFFim = new System.Windows.Forms.Label();
            this.ctl_cUnid = new System.Windows.Forms.ComboBox();
            this.lbl_cUnid = new System.Windows.Forms.Label();
            this.lbl_qCTe = new System.Windows.Forms.Label();
            this.ctl_qCTe = new System.Windows.Forms.TextBox();
            this.ctl_nMDF = new System.Windows.Forms.TextBox();
            this.lbl_nMDF = new System.Windows.Forms.Label();
            this.pgDados = new System.Windows.Forms.TabControl();
            this.tabPageContratante = new System.Windows.Forms.TabPage();
            this.button3 = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.ctl_nf_saida_manifesto_documento_contratante_id = new System.Windows.Forms.TextBox();
            this.gridManifestacaoContratantes = new System.Windows.Forms.DataGridView();
            this.tabCte = new System.Windows.Forms.TabPage();
            this.btnLocalizarCte = new System.Windows.Forms.Button();
            this.btnExcluirNotas = new System.Windows.Forms.Button();
            this.lbl_chCTe = new System.Windows.Forms.Label();
            this.ctl_chCTe = new System.Windows.Forms.TextBox();
            this.gridManifestacaoCte = new System.Windows.Forms.DataGridView();
            this.ctl_nf_saida_manifesto_documento_cte_id = new System.Windows.Forms.TextBox();
            this.lbl_nf_saida_manifesto_documento_cte_id = new System.Windows.Forms.Label();
            this.tabPercurso = new System.Windows.Forms.TabPage();
            this.clt_UFPer = new System.Windows.Forms.ComboBox();
            this.lbl_UFPer = new System.Windows.Forms.Label();
            this.btnExcluirPercurso = new System.Windows.Forms.Button();
            this.ctl_nf_saida_manifesto_documento_percurso_id = new System.Windows.Forms.TextBox();
            this.lbl_nf_saida_manifesto_documento_percurso_id = new System.Windows.Forms.Label();
            this.gridManifestacaoPercurso = new System.Windows.Forms.DataGridView();
            this.tabCarregamento = new System.Windows.Forms.TabPage();
            this.ctl_cep_carregamento = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.lbl_dhIniViagem = new System.Windows.Forms.Label();
            this.ctl_dhIniViagem = new System.Windows.Forms.MaskedTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.ctl_municipio = new System.Windows.Forms.TextBox();
            this.ctl_cMunCarrega = new System.Windows.Forms.TextBox();
            this.lbl_cMunCarrega = new System.Windows.Forms.Label();
            this.btnExcluirCarregamento = new System.Windows.Forms.Button();
            this.ctl_nf_saida_manifesto_documento_carregamento_id = new System.Windows.Forms.TextBox();
            this.lbl_nf_saida_manifesto_documento_carregamento_id = new System.Windows.Forms.Label();
            this.gridManifestacaoCarregamento = new System.Windows.Forms.DataGridView();
            this.tabDescarregamento = new System.Windows.Forms.TabPage();
            this.ctl_cep_descarregamento = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.lbl_nome_municipio_desgarrega = new System.Windows.Forms.Label();
            this.button2 = new System.Windows.Forms.Button();
            this.ctl_nome_municipio_desgarrega = new System.Windows.Forms.TextBox();
            this.ctl_cMunDescarga = new System.Windows.Forms.TextBox();
            this.lbl_cMunDescarga = new System.Windows.Forms.Label();
            this.btnExcluirDescarregamento = new System.Windows.Forms.Button();
            this.ctl_nf_saida_manifesto_documento_descarregamento_id = new System.Windows.Forms.TextBox();
            this.lbl_nf_saida_manifesto_documento_descarregamento_id = new System.Windows.Forms.Label();
            this.gridManifestacaoDescarregamento = new System.Windows.Forms.DataGridView();
            this.tabVeiculo = new System.Windows.Forms.TabPage();
            this.button8 = new System.Windows.Forms.Button();
            this.lbl_veiculo = new System.Windows.Forms.Label();
            this.ctl_nome_veiculo = new System.Windows.Forms.TextBox();
            this.ctl_veiculo_id = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ctl_tracao = new System.Windows.Forms.RadioButton();
            this.ctl_reboque = new System.Windows.Forms.RadioButton();
            this.btnExcluirVeiculo = new System.Windows.Forms.Button();
            this.ctl_nf_saida_manifesto_documento_veiculo_id = new System.Windows.Forms.TextBox();
            this.lbl_nf_saida_manifesto_documento_veiculo_id = new System.Windows.Forms.Label();
            this.gridManifestacaoVeiculo = new System.Windows.Forms.DataGridView();
            this.tabMotorista = new System.Windows.Forms.TabPage();
            this.button9 = new System.Windows.Forms.Button();
            this.lbl_motorista_id = new System.Windows.Forms.Label();
            this.ctl_nome_motorista = new System.Windows.Forms.TextBox();
            this.ctl_motorista_id = new System.Windows.Forms.TextBox();
            this.btnExcluirMotorista = new System.Windows.Forms.Button();
            this.ctl_nf_saida_manifesto_documento_motorista_id = new System.Windows.Forms.TextBox();
            this.lbl_nf_saida_manifesto_documento_motorista_id = new System.Windows.Forms.Label();
            this.gridManifestacaoMotorista = new System.Windows.Forms.DataGridView();
            this.tabProdPredominante = new System.Windows.Forms.TabPage();
            this.ctl_tipo_carga = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.ctl_ncm = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.ctl_nome_produto = new System.Windows.Forms.Label();
            this.button4 = new System.Windows.Forms.Button();
            this.ctl_produto_id = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tabDadosCte = new System.Windows.Forms.TabPage();
            this.label4 = new System.Windows.Forms.Label();
            this.lbl_protocolo_cancelamento = new System.Windows.Forms.Label();
            this.lbl_recibo_sefaz = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lbl_protocolo_sefaz = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lbl_chave_mdfe = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.ctl_qCarga = new MaskedNumber.MaskedNumber();
            this.lbl_qCarga = new System.Windows.Forms.Label();
            this.lbl_status_sefaz = new System.Windows.Forms.Label();
            this.label60 = new System.Windows.Forms.Label();
            this.btnMdfe = new System.Windows.Forms.Button();
            this.lbl_qNFe = new System.Windows.Forms.Label();
            this.ctl_qNFe = new System.Windows.Forms.TextBox();
            this.panel1.SuspendLayout();
            this.pgDados.SuspendLayout();
            this.tabPageContratante.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridManifestacaoContratantes)).BeginInit();
            this.tabCte.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridManifestacaoCte)).BeginInit();
            this.tabPercurso.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridManifestacaoPercurso)).BeginInit();
            this.tabCarregamento.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridManifestacaoCarregamento)).BeginInit();
            this.tabDescarregamento.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridManifestacaoDescarregamento)).BeginInit();
            this.tabVeiculo.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridManifestacaoVeiculo)).BeginInit();
            this.tabMotorista.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridManifestacaoMotorista)).BeginInit();
            this.tabProdPredominante.SuspendLayout();
            this.tabDadosCte.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnNovo
            // 
            this.btnNovo.Click += new System.EventHandler(this.btnNovo_Click);
            // 
            // btnSalvar
            // 
            this.btnSalvar.Click += new System.EventHandler(this.btnSalvar_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnMdfe);
            this.panel1.Location = new System.Drawing.Point(1, 551);
            this.panel1.Size = new System.Drawing.Size(996, 53);
            this.panel1.Controls.SetChildIndex(this.btnSalvar, 0);
            this.panel1.Controls.SetChildIndex(this.btnNovo, 0);
            this.panel1.Controls.SetChildIndex(this.btnPesquisar, 0);
            this.panel1.Controls.SetChildIndex(this.btnSair, 0);
            this.panel1.Controls.SetChildIndex(this.btnExcluir, 0);
            this.panel1.Controls.SetChildIndex(this.btnAuditoria, 0);
            this.panel1.Controls.SetChildIndex(this.btnMdfe, 0);
            // 
            // btnSair
            // 
            this.btnSair.Location = new System.Drawing.Point(903, 4);
            // 
            // btnExcluir
            // 
            this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
            // 
            // ctl_nf_saida_manifesto_documento_id
            // 
            this.ctl_nf_saida_manifesto_documento_id.Enabled = false;
            this.ctl_nf_saida_manifesto_documento_id.Location = new System.Drawing.Point(6, 32);
            this.ctl_nf_saida_manifesto_documento_id.Name = "ctl_nf_saida_manifesto_documento_id";
            this.ctl_nf_saida_manifesto_documento_id.Size = new System.Drawing.Size(56, 20);
            this.ctl_nf_saida_manifesto_documento_id.TabIndex = 1622;
            this.ctl_nf_saida_manifesto_documento_id.TabStop = false;
            this.ctl_nf_saida_manifesto_documento_id.TextChanged += new System.EventHandler(this.ctl_nf_saida_manifesto_documento_id_TextChanged);
            // 
            // lbl_nf_saida_manifesto_documento_id
            // 
            this.lbl_nf_saida_manifesto_documento_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_nf_saida_manifesto_documento_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_nf_saida_manifesto_documento_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_nf_saida_manifesto_documento_id.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_nf_saida_manifesto_documento_id.Location = new System.Drawing.Point(6, 9);
            this.lbl_nf_saida_manifesto_documento_id.Name = "lbl_nf_saida_manifesto_documento_id";
            this.lbl_nf_saida_manifesto_documento_id.Size = new System.Drawing.Size(56, 20);
            this.lbl_nf_saida_manifesto_documento_id.TabIndex = 1623;
            this.lbl_nf_saida_manifesto_documento_id.Text = "Id.Nota";
            this.lbl_nf_saida_manifesto_documento_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_serie
            // 
            this.lbl_serie.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_serie.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_serie.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_serie.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_serie.ForeColor = System.Drawing.Color.Black;
            this.lbl_serie.Location = new System.Drawing.Point(450, 9);
            this.lbl_serie.Name = "lbl_serie";
            this.lbl_serie.Size = new System.Drawing.Size(33, 20);
            this.lbl_serie.TabIndex = 1633;
            this.lbl_serie.Text = "Série";
            this.lbl_serie.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_serie
            // 
            this.ctl_serie.Enabled = false;
            this.ctl_serie.Location = new System.Drawing.Point(449, 32);
            this.ctl_serie.Name = "ctl_serie";
            this.ctl_serie.Size = new System.Drawing.Size(34, 20);
            this.ctl_serie.TabIndex = 2;
            // 
            // ctl_modelo
            // 
            this.ctl_modelo.Location = new System.Drawing.Point(68, 32);
            this.ctl_modelo.MaxLength = 4;
            this.ctl_modelo.Name = "ctl_modelo";
            this.ctl_modelo.Size = new System.Drawing.Size(34, 20);
            this.ctl_modelo.TabIndex = 0;
            this.ctl_modelo.TextChanged += new System.EventHandler(this.ctl_modelo_TextChanged);
            this.ctl_modelo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_modelo_KeyDown);
            this.ctl_modelo.Leave += new System.EventHandler(this.ctl_modelo_Leave);
            // 
            // button5
            // 
            this.button5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.button5.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button5.Image = global::ESTOQUE.Properties.Resources._10_Search_16x16;
            this.button5.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.button5.Location = new System.Drawing.Point(340, 8);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(41, 21);
            this.button5.TabIndex = 1632;
            this.button5.TabStop = false;
            this.button5.Text = "F2 ";
            this.button5.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.button5.UseVisualStyleBackColor = true;
            // 
            // lbl_nome_modelo
            // 
            this.lbl_nome_modelo.AutoSize = true;
            this.lbl_nome_modelo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_nome_modelo.Location = new System.Drawing.Point(106, 34);
            this.lbl_nome_modelo.Name = "lbl_nome_modelo";
            this.lbl_nome_modelo.Size = new System.Drawing.Size(10, 13);
            this.lbl_nome_modelo.TabIndex = 1631;
            this.lbl_nome_modelo.Text = ".";
            // 
            // lbl_modelo
            // 
            this.lbl_modelo.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_modelo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_modelo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_modelo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_modelo.ForeColor = System.Drawing.Color.Black;
            this.lbl_modelo.Location = new System.Drawing.Point(68, 9);
            this.lbl_modelo.Name = "lbl_modelo";
            this.lbl_modelo.Size = new System.Drawing.Size(273, 20);
            this.lbl_modelo.TabIndex = 1630;
            this.lbl_modelo.Text = "Modelo";
            this.lbl_modelo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ctl_tpEmit
            // 
            this.ctl_tpEmit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctl_tpEmit.FormattingEnabled = true;
            this.ctl_tpEmit.Items.AddRange(new object[] {
            "",
            "1 - Prestador de serviço de transporte",
            "2 - Transportador de Carga Própria"});
            this.ctl_tpEmit.Location = new System.Drawing.Point(690, 32);
            this.ctl_tpEmit.Name = "ctl_tpEmit";
            this.ctl_tpEmit.Size = new System.Drawing.Size(294, 21);
            this.ctl_tpEmit.TabIndex = 8;
            this.ctl_tpEmit.SelectedIndexChanged += new System.EventHandler(this.ctl_tpEmit_SelectedIndexChanged);
            // 
            // lbl_tpEmit
            // 
            this.lbl_tpEmit.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_tpEmit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_tpEmit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_tpEmit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_tpEmit.ForeColor = System.Drawing.Color.Black;
            this.lbl_tpEmit.Location = new System.Drawing.Point(690, 9);
            this.lbl_tpEmit.Name = "lbl_tpEmit";
            this.lbl_tpEmit.Size = new System.Drawing.Size(165, 20);
            this.lbl_tpEmit.TabIndex = 1635;
            this.lbl_tpEmit.Text = "Tipo do Emitente";
            this.lbl_tpEmit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl_dhEmi
            // 
            this.lbl_dhEmi.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_dhEmi.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_dhEmi.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_dhEmi.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_dhEmi.ForeColor = System.Drawing.Color.Black;
            this.lbl_dhEmi.Location = new System.Drawing.Point(489, 9);
            this.lbl_dhEmi.Name = "lbl_dhEmi";
            this.lbl_dhEmi.Size = new System.Drawing.Size(69, 20);
            this.lbl_dhEmi.TabIndex = 1637;
            this.lbl_dhEmi.Text = "Emissão";
            this.lbl_dhEmi.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ctl_dhEmi
            // 
            this.ctl_dhEmi.Location = new System.Drawing.Point(489, 32);
            this.ctl_dhEmi.Mask = "00/00/0000";
            this.ctl_dhEmi.Name = "ctl_dhEmi";
            this.ctl_dhEmi.Size = new System.Drawing.Size(69, 20);
            this.ctl_dhEmi.TabIndex = 3;
            this.ctl_dhEmi.ValidatingType = typeof(System.DateTime);
            // 
            // lbl_vCarga
            // 
            this.lbl_vCarga.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_vCarga.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_vCarga.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_vCarga.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_vCarga.ForeColor = System.Drawing.Color.Black;
            this.lbl_vCarga.Location = new System.Drawing.Point(433, 67);
            this.lbl_vCarga.Name = "lbl_vCarga";
            this.lbl_vCarga.Size = new System.Drawing.Size(79, 19);
            this.lbl_vCarga.TabIndex = 1646;
            this.lbl_vCarga.Text = "Valor Carga";
            this.lbl_vCarga.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_vCarga
            // 
            this.ctl_vCarga.CustomFormat = "0:0";
            this.ctl_vCarga.Format = MaskedNumber.MaskedNumberFormat.Quantidade;
            this.ctl_vCarga.Location = new System.Drawing.Point(433, 90);
            this.ctl_vCarga.Name = "ctl_vCarga";
            this.ctl_vCarga.Size = new System.Drawing.Size(79, 20);
            this.ctl_vCarga.TabIndex = 13;
            this.ctl_vCarga.Text = "0,0000";
            this.ctl_vCarga.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // button6
            // 
            this.button6.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.button6.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button6.Image = global::ESTOQUE.Properties.Resources._10_Search_16x16;
            this.button6.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.button6.Location = new System.Drawing.Point(425, 2);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(41, 21);
            this.button6.TabIndex = 1650;
            this.button6.TabStop = false;
            this.button6.Text = "F2 ";
            this.button6.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.button6.UseVisualStyleBackColor = true;
            // 
            // lbl_contratante_id
            // 
            this.lbl_contratante_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_contratante_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_contratante_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_contratante_id.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_contratante_id.ForeColor = System.Drawing.Color.Black;
            this.lbl_contratante_id.Location = new System.Drawing.Point(3, 3);
            this.lbl_contratante_id.Name = "lbl_contratante_id";
            this.lbl_contratante_id.Size = new System.Drawing.Size(420, 20);
            this.lbl_contratante_id.TabIndex = 1649;
            this.lbl_contratante_id.Text = "Contratante";
            this.lbl_contratante_id.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ctl_nome_contratante
            // 
            this.ctl_nome_contratante.ForeColor = System.Drawing.Color.Black;
            this.ctl_nome_contratante.Location = new System.Drawing.Point(73, 25);
            this.ctl_nome_contratante.Name = "ctl_nome_contratante";
            this.ctl_nome_contratante.Size = new System.Drawing.Size(357, 20);
            this.ctl_nome_contratante.TabIndex = 5;
            this.ctl_nome_contratante.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_nome_contratante_KeyDown);
            // 
            // ctl_contratante_id
            // 
            this.ctl_contratante_id.Location = new System.Drawing.Point(3, 25);
            this.ctl_contratante_id.Name = "ctl_contratante_id";
            this.ctl_contratante_id.Size = new System.Drawing.Size(64, 20);
            this.ctl_contratante_id.TabIndex = 4;
            this.ctl_contratante_id.TextChanged += new System.EventHandler(this.ctl_contratante_id_TextChanged);
            this.ctl_contratante_id.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_contratante_id_KeyPress);
            this.ctl_contratante_id.Leave += new System.EventHandler(this.ctl_contratante_id_Leave);
            // 
            // ctl_UFIni
            // 
            this.ctl_UFIni.FormattingEnabled = true;
            this.ctl_UFIni.Location = new System.Drawing.Point(563, 32);
            this.ctl_UFIni.Name = "ctl_UFIni";
            this.ctl_UFIni.Size = new System.Drawing.Size(56, 21);
            this.ctl_UFIni.TabIndex = 6;
            // 
            // lbl_UFIni
            // 
            this.lbl_UFIni.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_UFIni.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_UFIni.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_UFIni.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_UFIni.ForeColor = System.Drawing.Color.Black;
            this.lbl_UFIni.Location = new System.Drawing.Point(563, 9);
            this.lbl_UFIni.Name = "lbl_UFIni";
            this.lbl_UFIni.Size = new System.Drawing.Size(56, 20);
            this.lbl_UFIni.TabIndex = 1651;
            this.lbl_UFIni.Text = "UF Carr.";
            this.lbl_UFIni.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_UFFim
            // 
            this.ctl_UFFim.FormattingEnabled = true;
            this.ctl_UFFim.Location = new System.Drawing.Point(625, 32);
            this.ctl_UFFim.Name = "ctl_UFFim";
            this.ctl_UFFim.Size = new System.Drawing.Size(59, 21);
            this.ctl_UFFim.TabIndex = 7;
            // 
            // lbl_UFFim
            // 
            this.lbl_UFFim.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_UFFim.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_UFFim.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_UFFim.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_UFFim.ForeColor = System.Drawing.Color.Black;
            this.lbl_UFFim.Location = new System.Drawing.Point(625, 9);
            this.lbl_UFFim.Name = "lbl_UFFim";
            this.lbl_UFFim.Size = new System.Drawing.Size(59, 20);
            this.lbl_UFFim.TabIndex = 1655;
            this.lbl_UFFim.Text = "UF Desc.";
            this.lbl_UFFim.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_cUnid
            // 
            this.ctl_cUnid.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctl_cUnid.FormattingEnabled = true;
            this.ctl_cUnid.Items.AddRange(new object[] {
            "",
            "01 – KG",
            "02 - TON"});
            this.ctl_cUnid.Location = new System.Drawing.Point(4, 90);
            this.ctl_cUnid.Name = "ctl_cUnid";
            this.ctl_cUnid.Size = new System.Drawing.Size(165, 21);
            this.ctl_cUnid.TabIndex = 9;
            // 
            // lbl_cUnid
            // 
            this.lbl_cUnid.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_cUnid.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_cUnid.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_cUnid.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_cUnid.ForeColor = System.Drawing.Color.Black;
            this.lbl_cUnid.Location = new System.Drawing.Point(4, 67);
            this.lbl_cUnid.Name = "lbl_cUnid";
            this.lbl_cUnid.Size = new System.Drawing.Size(165, 20);
            this.lbl_cUnid.TabIndex = 1677;
            this.lbl_cUnid.Text = "Código UN. Medida";
            this.lbl_cUnid.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl_qCTe
            // 
            this.lbl_qCTe.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_qCTe.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_qCTe.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_qCTe.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_qCTe.ForeColor = System.Drawing.Color.Black;
            this.lbl_qCTe.Location = new System.Drawing.Point(176, 67);
            this.lbl_qCTe.Name = "lbl_qCTe";
            this.lbl_qCTe.Size = new System.Drawing.Size(79, 20);
            this.lbl_qCTe.TabIndex = 1679;
            this.lbl_qCTe.Text = "Qtde CTe";
            this.lbl_qCTe.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_qCTe
            // 
            this.ctl_qCTe.Location = new System.Drawing.Point(175, 90);
            this.ctl_qCTe.Name = "ctl_qCTe";
            this.ctl_qCTe.Size = new System.Drawing.Size(80, 20);
            this.ctl_qCTe.TabIndex = 10;
            this.ctl_qCTe.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_qCTe_KeyPress);
            // 
            // ctl_nMDF
            // 
            this.ctl_nMDF.Enabled = false;
            this.ctl_nMDF.Location = new System.Drawing.Point(387, 32);
            this.ctl_nMDF.Name = "ctl_nMDF";
            this.ctl_nMDF.Size = new System.Drawing.Size(56, 20);
            this.ctl_nMDF.TabIndex = 1;
            this.ctl_nMDF.TabStop = false;
            // 
            // lbl_nMDF
            // 
            this.lbl_nMDF.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_nMDF.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_nMDF.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_nMDF.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_nMDF.Location = new System.Drawing.Point(387, 9);
            this.lbl_nMDF.Name = "lbl_nMDF";
            this.lbl_nMDF.Size = new System.Drawing.Size(56, 21);
            this.lbl_nMDF.TabIndex = 1681;
            this.lbl_nMDF.Text = "Nº Nota";
            this.lbl_nMDF.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pgDados
            // 
            this.pgDados.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pgDados.Controls.Add(this.tabPageContratante);
            this.pgDados.Controls.Add(this.tabCte);
            this.pgDados.Controls.Add(this.tabPercurso);
            this.pgDados.Controls.Add(this.tabCarregamento);
            this.pgDados.Controls.Add(this.tabDescarregamento);
            this.pgDados.Controls.Add(this.tabVeiculo);
            this.pgDados.Controls.Add(this.tabMotorista);
            this.pgDados.Controls.Add(this.tabProdPredominante);
            this.pgDados.Controls.Add(this.tabDadosCte);
            this.pgDados.Location = new System.Drawing.Point(4, 138);
            this.pgDados.Name = "pgDados";
            this.pgDados.SelectedIndex = 0;
            this.pgDados.Size = new System.Drawing.Size(993, 407);
            this.pgDados.TabIndex = 1682;
            // 
            // tabPageContratante
            // 
            this.tabPageContratante.Controls.Add(this.button3);
            this.tabPageContratante.Controls.Add(this.label2);
            this.tabPageContratante.Controls.Add(this.ctl_nf_saida_manifesto_documento_contratante_id);
            this.tabPageContratante.Controls.Add(this.gridManifestacaoContratantes);
            this.tabPageContratante.Controls.Add(this.lbl_contratante_id);
            this.tabPageContratante.Controls.Add(this.ctl_contratante_id);
            this.tabPageContratante.Controls.Add(this.ctl_nome_contratante);
            this.tabPageContratante.Controls.Add(this.button6);
            this.tabPageContratante.Location = new System.Drawing.Point(4, 22);
            this.tabPageContratante.Name = "tabPageContratante";
            this.tabPageContratante.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageContratante.Size = new System.Drawing.Size(985, 381);
            this.tabPageContratante.TabIndex = 7;
            this.tabPageContratante.Text = "Contrantes";
            this.tabPageContratante.UseVisualStyleBackColor = true;
            // 
            // button3
            // 
            this.button3.Image = global::ESTOQUE.Properties.Resources.Delete1;
            this.button3.Location = new System.Drawing.Point(948, 22);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(26, 23);
            this.button3.TabIndex = 1682;
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click_1);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label2.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.label2.Location = new System.Drawing.Point(839, 3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(64, 20);
            this.label2.TabIndex = 1652;
            this.label2.Text = "Id";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label2.Visible = false;
            // 
            // ctl_nf_saida_manifesto_documento_contratante_id
            // 
            this.ctl_nf_saida_manifesto_documento_contratante_id.Location = new System.Drawing.Point(839, 25);
            this.ctl_nf_saida_manifesto_documento_contratante_id.Name = "ctl_nf_saida_manifesto_documento_contratante_id";
            this.ctl_nf_saida_manifesto_documento_contratante_id.Size = new System.Drawing.Size(64, 20);
            this.ctl_nf_saida_manifesto_documento_contratante_id.TabIndex = 1651;
            // 
            // gridManifestacaoContratantes
            // 
            this.gridManifestacaoContratantes.AllowUserToAddRows = false;
            this.gridManifestacaoContratantes.Anchor = (System.Windows.Forms.AnchorStyles)(((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridManifestacaoContratantes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridManifestacaoContratantes.Location = new System.Drawing.Point(3, 51);
            this.gridManifestacaoContratantes.Name = "gridManifestacaoContratantes";
            this.gridManifestacaoContratantes.Size = new System.Drawing.Size(971, 319);
            this.gridManifestacaoContratantes.TabIndex = 1650;
            this.gridManifestacaoContratantes.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridManifestacaoContratantes_CellDoubleClick);
            // 
            // tabCte
            // 
            this.tabCte.Controls.Add(this.btnLocalizarCte);
            this.tabCte.Controls.Add(this.btnExcluirNotas);
            this.tabCte.Controls.Add(this.lbl_chCTe);
            this.tabCte.Controls.Add(this.ctl_chCTe);
            this.tabCte.Controls.Add(this.gridManifestacaoCte);
            this.tabCte.Controls.Add(this.ctl_nf_saida_manifesto_documento_cte_id);
            this.tabCte.Controls.Add(this.lbl_nf_saida_manifesto_documento_cte_id);
            this.tabCte.Location = new System.Drawing.Point(4, 22);
            this.tabCte.Name = "tabCte";
            this.tabCte.Padding = new System.Windows.Forms.Padding(3);
            this.tabCte.Size = new System.Drawing.Size(985, 381);
            this.tabCte.TabIndex = 0;
            this.tabCte.Text = "CTe";
            this.tabCte.UseVisualStyleBackColor = true;
            // 
            // btnLocalizarCte
            // 
            this.btnLocalizarCte.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnLocalizarCte.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnLocalizarCte.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLocalizarCte.Image = ((System.Drawing.Image)(resources.GetObject("btnLocalizarCte.Image")));
            this.btnLocalizarCte.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.btnLocalizarCte.Location = new System.Drawing.Point(312, 17);
            this.btnLocalizarCte.Name = "btnLocalizarCte";
            this.btnLocalizarCte.Size = new System.Drawing.Size(29, 30);
            this.btnLocalizarCte.TabIndex = 1665;
            this.btnLocalizarCte.TabStop = false;
            this.btnLocalizarCte.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btnLocalizarCte.UseVisualStyleBackColor = true;
            this.btnLocalizarCte.Click += new System.EventHandler(this.btnLocalizarCte_Click);
            // 
            // btnExcluirNotas
            // 
            this.btnExcluirNotas.Image = global::ESTOQUE.Properties.Resources.Delete1;
            this.btnExcluirNotas.Location = new System.Drawing.Point(937, 25);
            this.btnExcluirNotas.Name = "btnExcluirNotas";
            this.btnExcluirNotas.Size = new System.Drawing.Size(26, 23);
            this.btnExcluirNotas.TabIndex = 1664;
            this.btnExcluirNotas.UseVisualStyleBackColor = true;
            this.btnExcluirNotas.Click += new System.EventHandler(this.btnExcluirNotas_Click);
            // 
            // lbl_chCTe
            // 
            this.lbl_chCTe.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_chCTe.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_chCTe.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_chCTe.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_chCTe.ForeColor = System.Drawing.Color.Black;
            this.lbl_chCTe.Location = new System.Drawing.Point(6, 7);
            this.lbl_chCTe.Name = "lbl_chCTe";
            this.lbl_chCTe.Size = new System.Drawing.Size(300, 20);
            this.lbl_chCTe.TabIndex = 1663;
            this.lbl_chCTe.Text = "Chave";
            this.lbl_chCTe.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ctl_chCTe
            // 
            this.ctl_chCTe.ForeColor = System.Drawing.Color.Black;
            this.ctl_chCTe.Location = new System.Drawing.Point(6, 30);
            this.ctl_chCTe.Name = "ctl_chCTe";
            this.ctl_chCTe.Size = new System.Drawing.Size(300, 20);
            this.ctl_chCTe.TabIndex = 18;
            this.ctl_chCTe.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_chCTe_KeyDown);
            // 
            // gridManifestacaoCte
            // 
            this.gridManifestacaoCte.AllowUserToAddRows = false;
            this.gridManifestacaoCte.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridManifestacaoCte.Location = new System.Drawing.Point(3, 56);
            this.gridManifestacaoCte.Name = "gridManifestacaoCte";
            this.gridManifestacaoCte.Size = new System.Drawing.Size(960, 319);
            this.gridManifestacaoCte.TabIndex = 254;
            this.gridManifestacaoCte.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridManifestacaoCte_CellDoubleClick);
            // 
            // ctl_nf_saida_manifesto_documento_cte_id
            // 
            this.ctl_nf_saida_manifesto_documento_cte_id.Enabled = false;
            this.ctl_nf_saida_manifesto_documento_cte_id.Location = new System.Drawing.Point(494, 27);
            this.ctl_nf_saida_manifesto_documento_cte_id.Name = "ctl_nf_saida_manifesto_documento_cte_id";
            this.ctl_nf_saida_manifesto_documento_cte_id.Size = new System.Drawing.Size(56, 20);
            this.ctl_nf_saida_manifesto_documento_cte_id.TabIndex = 1622;
            this.ctl_nf_saida_manifesto_documento_cte_id.TabStop = false;
            this.ctl_nf_saida_manifesto_documento_cte_id.Visible = false;
            this.ctl_nf_saida_manifesto_documento_cte_id.TextChanged += new System.EventHandler(this.ctl_nf_saida_manifesto_documento_cte_id_TextChanged);
            // 
            // lbl_nf_saida_manifesto_documento_cte_id
            // 
            this.lbl_nf_saida_manifesto_documento_cte_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_nf_saida_manifesto_documento_cte_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_nf_saida_manifesto_documento_cte_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_nf_saida_manifesto_documento_cte_id.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_nf_saida_manifesto_documento_cte_id.Location = new System.Drawing.Point(494, 4);
            this.lbl_nf_saida_manifesto_documento_cte_id.Name = "lbl_nf_saida_manifesto_documento_cte_id";
            this.lbl_nf_saida_manifesto_documento_cte_id.Size = new System.Drawing.Size(56, 20);
            this.lbl_nf_saida_manifesto_documento_cte_id.TabIndex = 1623;
            this.lbl_nf_saida_manifesto_documento_cte_id.Text = "Id";
            this.lbl_nf_saida_manifesto_documento_cte_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbl_nf_saida_manifesto_documento_cte_id.Visible = false;
            // 
            // tabPercurso
            // 
            this.tabPercurso.Controls.Add(this.clt_UFPer);
            this.tabPercurso.Controls.Add(this.lbl_UFPer);
            this.tabPercurso.Controls.Add(this.btnExcluirPercurso);
            this.tabPercurso.Controls.Add(this.ctl_nf_saida_manifesto_documento_percurso_id);
            this.tabPercurso.Controls.Add(this.lbl_nf_saida_manifesto_documento_percurso_id);
            this.tabPercurso.Controls.Add(this.gridManifestacaoPercurso);
            this.tabPercurso.Location = new System.Drawing.Point(4, 22);
            this.tabPercurso.Name = "tabPercurso";
            this.tabPercurso.Padding = new System.Windows.Forms.Padding(3);
            this.tabPercurso.Size = new System.Drawing.Size(985, 381);
            this.tabPercurso.TabIndex = 1;
            this.tabPercurso.Text = "Percurso";
            this.tabPercurso.UseVisualStyleBackColor = true;
            // 
            // clt_UFPer
            // 
            this.clt_UFPer.FormattingEnabled = true;
            this.clt_UFPer.Location = new System.Drawing.Point(6, 31);
            this.clt_UFPer.Name = "clt_UFPer";
            this.clt_UFPer.Size = new System.Drawing.Size(56, 21);
            this.clt_UFPer.TabIndex = 1683;
            this.clt_UFPer.KeyDown += new System.Windows.Forms.KeyEventHandler(this.clt_UFPer_KeyDown);
            // 
            // lbl_UFPer
            // 
            this.lbl_UFPer.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_UFPer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_UFPer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_UFPer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_UFPer.ForeColor = System.Drawing.Color.Black;
            this.lbl_UFPer.Location = new System.Drawing.Point(6, 8);
            this.lbl_UFPer.Name = "lbl_UFPer";
            this.lbl_UFPer.Size = new System.Drawing.Size(56, 20);
            this.lbl_UFPer.TabIndex = 1682;
            this.lbl_UFPer.Text = "UF Carr.";
            this.lbl_UFPer.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnExcluirPercurso
            // 
            this.btnExcluirPercurso.Image = global::ESTOQUE.Properties.Resources.Delete1;
            this.btnExcluirPercurso.Location = new System.Drawing.Point(937, 34);
            this.btnExcluirPercurso.Name = "btnExcluirPercurso";
            this.btnExcluirPercurso.Size = new System.Drawing.Size(26, 23);
            this.btnExcluirPercurso.TabIndex = 1681;
            this.btnExcluirPercurso.UseVisualStyleBackColor = true;
            this.btnExcluirPercurso.Click += new System.EventHandler(this.btnExcluirPercurso_Click);
            // 
            // ctl_nf_saida_manifesto_documento_percurso_id
            // 
            this.ctl_nf_saida_manifesto_documento_percurso_id.Enabled = false;
            this.ctl_nf_saida_manifesto_documento_percurso_id.Location = new System.Drawing.Point(68, 31);
            this.ctl_nf_saida_manifesto_documento_percurso_id.Name = "ctl_nf_saida_manifesto_documento_percurso_id";
            this.ctl_nf_saida_manifesto_documento_percurso_id.Size = new System.Drawing.Size(56, 20);
            this.ctl_nf_saida_manifesto_documento_percurso_id.TabIndex = 1679;
            this.ctl_nf_saida_manifesto_documento_percurso_id.TabStop = false;
            this.ctl_nf_saida_manifesto_documento_percurso_id.Visible = false;
            this.ctl_nf_saida_manifesto_documento_percurso_id.TextChanged += new System.EventHandler(this.ctl_nf_saida_manifesto_documento_percurso_id_TextChanged);
            // 
            // lbl_nf_saida_manifesto_documento_percurso_id
            // 
            this.lbl_nf_saida_manifesto_documento_percurso_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_nf_saida_manifesto_documento_percurso_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_nf_saida_manifesto_documento_percurso_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_nf_saida_manifesto_documento_percurso_id.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_nf_saida_manifesto_documento_percurso_id.Location = new System.Drawing.Point(68, 8);
            this.lbl_nf_saida_manifesto_documento_percurso_id.Name = "lbl_nf_saida_manifesto_documento_percurso_id";
            this.lbl_nf_saida_manifesto_documento_percurso_id.Size = new System.Drawing.Size(56, 20);
            this.lbl_nf_saida_manifesto_documento_percurso_id.TabIndex = 1680;
            this.lbl_nf_saida_manifesto_documento_percurso_id.Text = "Id.Nota";
            this.lbl_nf_saida_manifesto_documento_percurso_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbl_nf_saida_manifesto_documento_percurso_id.Visible = false;
            // 
            // gridManifestacaoPercurso
            // 
            this.gridManifestacaoPercurso.AllowUserToAddRows = false;
            this.gridManifestacaoPercurso.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridManifestacaoPercurso.Location = new System.Drawing.Point(3, 58);
            this.gridManifestacaoPercurso.Name = "gridManifestacaoPercurso";
            this.gridManifestacaoPercurso.Size = new System.Drawing.Size(960, 317);
            this.gridManifestacaoPercurso.TabIndex = 1678;
            this.gridManifestacaoPercurso.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridManifestacaoPercurso_CellDoubleClick);
            // 
            // tabCarregamento
            // 
            this.tabCarregamento.Controls.Add(this.ctl_cep_carregamento);
            this.tabCarregamento.Controls.Add(this.label10);
            this.tabCarregamento.Controls.Add(this.lbl_dhIniViagem);
            this.tabCarregamento.Controls.Add(this.ctl_dhIniViagem);
            this.tabCarregamento.Controls.Add(this.label1);
            this.tabCarregamento.Controls.Add(this.button1);
            this.tabCarregamento.Controls.Add(this.ctl_municipio);
            this.tabCarregamento.Controls.Add(this.ctl_cMunCarrega);
            this.tabCarregamento.Controls.Add(this.lbl_cMunCarrega);
            this.tabCarregamento.Controls.Add(this.btnExcluirCarregamento);
            this.tabCarregamento.Controls.Add(this.ctl_nf_saida_manifesto_documento_carregamento_id);
            this.tabCarregamento.Controls.Add(this.lbl_nf_saida_manifesto_documento_carregamento_id);
            this.tabCarregamento.Controls.Add(this.gridManifestacaoCarregamento);
            this.tabCarregamento.Location = new System.Drawing.Point(4, 22);
            this.tabCarregamento.Name = "tabCarregamento";
            this.tabCarregamento.Padding = new System.Windows.Forms.Padding(3);
            this.tabCarregamento.Size = new System.Drawing.Size(985, 381);
            this.tabCarregamento.TabIndex = 2;
            this.tabCarregamento.Text = "Carregamento";
            this.tabCarregamento.UseVisualStyleBackColor = true;
            // 
            // ctl_cep_carregamento
            // 
            this.ctl_cep_carregamento.Location = new System.Drawing.Point(535, 29);
            this.ctl_cep_carregamento.MaxLength = 8;
            this.ctl_cep_carregamento.Name = "ctl_cep_carregamento";
            this.ctl_cep_carregamento.Size = new System.Drawing.Size(72, 20);
            this.ctl_cep_carregamento.TabIndex = 1688;
            // 
            // label10
            // 
            this.label10.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label10.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label10.ForeColor = System.Drawing.Color.Red;
            this.label10.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.label10.Location = new System.Drawing.Point(535, 8);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(72, 20);
            this.label10.TabIndex = 1693;
            this.label10.Text = "CEP";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl_dhIniViagem
            // 
            this.lbl_dhIniViagem.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_dhIniViagem.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_dhIniViagem.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_dhIniViagem.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_dhIniViagem.ForeColor = System.Drawing.Color.Black;
            this.lbl_dhIniViagem.Location = new System.Drawing.Point(613, 7);
            this.lbl_dhIniViagem.Name = "lbl_dhIniViagem";
            this.lbl_dhIniViagem.Size = new System.Drawing.Size(72, 20);
            this.lbl_dhIniViagem.TabIndex = 1691;
            this.lbl_dhIniViagem.Text = "Data";
            this.lbl_dhIniViagem.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ctl_dhIniViagem
            // 
            this.ctl_dhIniViagem.Location = new System.Drawing.Point(613, 29);
            this.ctl_dhIniViagem.Mask = "00/00/0000";
            this.ctl_dhIniViagem.Name = "ctl_dhIniViagem";
            this.ctl_dhIniViagem.Size = new System.Drawing.Size(72, 20);
            this.ctl_dhIniViagem.TabIndex = 1689;
            this.ctl_dhIniViagem.ValidatingType = typeof(System.DateTime);
            this.ctl_dhIniViagem.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_dhIniViagem_KeyDown);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(84, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(398, 20);
            this.label1.TabIndex = 1689;
            this.label1.Text = "Município";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // button1
            // 
            this.button1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button1.Image = global::ESTOQUE.Properties.Resources._10_Search_16x16;
            this.button1.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.button1.Location = new System.Drawing.Point(488, 7);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(41, 21);
            this.button1.TabIndex = 1688;
            this.button1.TabStop = false;
            this.button1.Text = "F2 ";
            this.button1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.button1.UseVisualStyleBackColor = true;
            // 
            // ctl_municipio
            // 
            this.ctl_municipio.BackColor = System.Drawing.Color.White;
            this.ctl_municipio.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_municipio.Location = new System.Drawing.Point(84, 29);
            this.ctl_municipio.MaxLength = 60;
            this.ctl_municipio.Name = "ctl_municipio";
            this.ctl_municipio.Size = new System.Drawing.Size(398, 20);
            this.ctl_municipio.TabIndex = 1687;
            this.ctl_municipio.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_municipio_KeyDown);
            // 
            // ctl_cMunCarrega
            // 
            this.ctl_cMunCarrega.Location = new System.Drawing.Point(6, 28);
            this.ctl_cMunCarrega.MaxLength = 7;
            this.ctl_cMunCarrega.Name = "ctl_cMunCarrega";
            this.ctl_cMunCarrega.Size = new System.Drawing.Size(72, 20);
            this.ctl_cMunCarrega.TabIndex = 1685;
            this.ctl_cMunCarrega.TextChanged += new System.EventHandler(this.ctl_cMunCarrega_TextChanged);
            this.ctl_cMunCarrega.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_cMunCarrega_KeyPress);
            this.ctl_cMunCarrega.Leave += new System.EventHandler(this.ctl_cMunCarrega_Leave);
            // 
            // lbl_cMunCarrega
            // 
            this.lbl_cMunCarrega.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_cMunCarrega.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_cMunCarrega.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_cMunCarrega.ForeColor = System.Drawing.Color.Black;
            this.lbl_cMunCarrega.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_cMunCarrega.Location = new System.Drawing.Point(6, 7);
            this.lbl_cMunCarrega.Name = "lbl_cMunCarrega";
            this.lbl_cMunCarrega.Size = new System.Drawing.Size(72, 20);
            this.lbl_cMunCarrega.TabIndex = 1686;
            this.lbl_cMunCarrega.Text = "Código IBGE";
            this.lbl_cMunCarrega.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnExcluirCarregamento
            // 
            this.btnExcluirCarregamento.Image = global::ESTOQUE.Properties.Resources.Delete1;
            this.btnExcluirCarregamento.Location = new System.Drawing.Point(937, 25);
            this.btnExcluirCarregamento.Name = "btnExcluirCarregamento";
            this.btnExcluirCarregamento.Size = new System.Drawing.Size(26, 23);
            this.btnExcluirCarregamento.TabIndex = 1684;
            this.btnExcluirCarregamento.UseVisualStyleBackColor = true;
            this.btnExcluirCarregamento.Click += new System.EventHandler(this.btnExcluirComplemento_Click);
            // 
            // ctl_nf_saida_manifesto_documento_carregamento_id
            // 
            this.ctl_nf_saida_manifesto_documento_carregamento_id.Enabled = false;
            this.ctl_nf_saida_manifesto_documento_carregamento_id.Location = new System.Drawing.Point(766, 28);
            this.ctl_nf_saida_manifesto_documento_carregamento_id.Name = "ctl_nf_saida_manifesto_documento_carregamento_id";
            this.ctl_nf_saida_manifesto_documento_carregamento_id.Size = new System.Drawing.Size(56, 20);
            this.ctl_nf_saida_manifesto_documento_carregamento_id.TabIndex = 1682;
            this.ctl_nf_saida_manifesto_documento_carregamento_id.TabStop = false;
            this.ctl_nf_saida_manifesto_documento_carregamento_id.Visible = false;
            this.ctl_nf_saida_manifesto_documento_carregamento_id.TextChanged += new System.EventHandler(this.ctl_nf_saida_manifesto_documento_carregamento_id_TextChanged);
            // 
            // lbl_nf_saida_manifesto_documento_carregamento_id
            // 
            this.lbl_nf_saida_manifesto_documento_carregamento_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_nf_saida_manifesto_documento_carregamento_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_nf_saida_manifesto_documento_carregamento_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_nf_saida_manifesto_documento_carregamento_id.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_nf_saida_manifesto_documento_carregamento_id.Location = new System.Drawing.Point(766, 5);
            this.lbl_nf_saida_manifesto_documento_carregamento_id.Name = "lbl_nf_saida_manifesto_documento_carregamento_id";
            this.lbl_nf_saida_manifesto_documento_carregamento_id.Size = new System.Drawing.Size(56, 20);
            this.lbl_nf_saida_manifesto_documento_carregamento_id.TabIndex = 1683;
            this.lbl_nf_saida_manifesto_documento_carregamento_id.Text = "Id";
            this.lbl_nf_saida_manifesto_documento_carregamento_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbl_nf_saida_manifesto_documento_carregamento_id.Visible = false;
            // 
            // gridManifestacaoCarregamento
            // 
            this.gridManifestacaoCarregamento.AllowUserToAddRows = false;
            this.gridManifestacaoCarregamento.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridManifestacaoCarregamento.Location = new System.Drawing.Point(3, 56);
            this.gridManifestacaoCarregamento.Name = "gridManifestacaoCarregamento";
            this.gridManifestacaoCarregamento.Size = new System.Drawing.Size(960, 319);
            this.gridManifestacaoCarregamento.TabIndex = 255;
            this.gridManifestacaoCarregamento.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridManifestacaoCarregamento_CellDoubleClick);
            // 
            // tabDescarregamento
            // 
            this.tabDescarregamento.Controls.Add(this.ctl_cep_descarregamento);
            this.tabDescarregamento.Controls.Add(this.label11);
            this.tabDescarregamento.Controls.Add(this.lbl_nome_municipio_desgarrega);
            this.tabDescarregamento.Controls.Add(this.button2);
            this.tabDescarregamento.Controls.Add(this.ctl_nome_municipio_desgarrega);
            this.tabDescarregamento.Controls.Add(this.ctl_cMunDescarga);
            this.tabDescarregamento.Controls.Add(this.lbl_cMunDescarga);
            this.tabDescarregamento.Controls.Add(this.btnExcluirDescarregamento);
            this.tabDescarregamento.Controls.Add(this.ctl_nf_saida_manifesto_documento_descarregamento_id);
            this.tabDescarregamento.Controls.Add(this.lbl_nf_saida_manifesto_documento_descarregamento_id);
            this.tabDescarregamento.Controls.Add(this.gridManifestacaoDescarregamento);
            this.tabDescarregamento.Location = new System.Drawing.Point(4, 22);
            this.tabDescarregamento.Name = "tabDescarregamento";
            this.tabDescarregamento.Padding = new System.Windows.Forms.Padding(3);
            this.tabDescarregamento.Size = new System.Drawing.Size(985, 381);
            this.tabDescarregamento.TabIndex = 4;
            this.tabDescarregamento.Text = "Descarregamento";
            this.tabDescarregamento.UseVisualStyleBackColor = true;
            // 
            // ctl_cep_descarregamento
            // 
            this.ctl_cep_descarregamento.Location = new System.Drawing.Point(538, 28);
            this.ctl_cep_descarregamento.MaxLength = 8;
            this.ctl_cep_descarregamento.Name = "ctl_cep_descarregamento";
            this.ctl_cep_descarregamento.Size = new System.Drawing.Size(72, 20);
            this.ctl_cep_descarregamento.TabIndex = 1697;
            this.ctl_cep_descarregamento.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_cep_descarregamento_KeyDown);
            // 
            // label11
            // 
            this.label11.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label11.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label11.ForeColor = System.Drawing.Color.Red;
            this.label11.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.label11.Location = new System.Drawing.Point(538, 7);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(72, 20);
            this.label11.TabIndex = 1700;
            this.label11.Text = "CEP";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl_nome_municipio_desgarrega
            // 
            this.lbl_nome_municipio_desgarrega.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_nome_municipio_desgarrega.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_nome_municipio_desgarrega.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_nome_municipio_desgarrega.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_nome_municipio_desgarrega.ForeColor = System.Drawing.Color.Black;
            this.lbl_nome_municipio_desgarrega.Location = new System.Drawing.Point(87, 7);
            this.lbl_nome_municipio_desgarrega.Name = "lbl_nome_municipio_desgarrega";
            this.lbl_nome_municipio_desgarrega.Size = new System.Drawing.Size(398, 20);
            this.lbl_nome_municipio_desgarrega.TabIndex = 1698;
            this.lbl_nome_municipio_desgarrega.Text = "Município";
            this.lbl_nome_municipio_desgarrega.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // button2
            // 
            this.button2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.button2.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button2.Image = global::ESTOQUE.Properties.Resources._10_Search_16x16;
            this.button2.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.button2.Location = new System.Drawing.Point(491, 7);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(41, 21);
            this.button2.TabIndex = 1697;
            this.button2.TabStop = false;
            this.button2.Text = "F2 ";
            this.button2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.button2.UseVisualStyleBackColor = true;
            // 
            // ctl_nome_municipio_desgarrega
            // 
            this.ctl_nome_municipio_desgarrega.BackColor = System.Drawing.Color.White;
            this.ctl_nome_municipio_desgarrega.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_nome_municipio_desgarrega.Location = new System.Drawing.Point(87, 28);
            this.ctl_nome_municipio_desgarrega.MaxLength = 60;
            this.ctl_nome_municipio_desgarrega.Name = "ctl_nome_municipio_desgarrega";
            this.ctl_nome_municipio_desgarrega.Size = new System.Drawing.Size(398, 20);
            this.ctl_nome_municipio_desgarrega.TabIndex = 1696;
            this.ctl_nome_municipio_desgarrega.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_nome_municipio_desgarrega_KeyDown);
            // 
            // ctl_cMunDescarga
            // 
            this.ctl_cMunDescarga.Location = new System.Drawing.Point(9, 30);
            this.ctl_cMunDescarga.MaxLength = 7;
            this.ctl_cMunDescarga.Name = "ctl_cMunDescarga";
            this.ctl_cMunDescarga.Size = new System.Drawing.Size(72, 20);
            this.ctl_cMunDescarga.TabIndex = 1694;
            this.ctl_cMunDescarga.TextChanged += new System.EventHandler(this.ctl_cMunDescarga_TextChanged);
            this.ctl_cMunDescarga.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_cMunDescarga_KeyPress);
            this.ctl_cMunDescarga.Leave += new System.EventHandler(this.ctl_cMunDescarga_Leave);
            // 
            // lbl_cMunDescarga
            // 
            this.lbl_cMunDescarga.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_cMunDescarga.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_cMunDescarga.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_cMunDescarga.ForeColor = System.Drawing.Color.Black;
            this.lbl_cMunDescarga.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_cMunDescarga.Location = new System.Drawing.Point(9, 7);
            this.lbl_cMunDescarga.Name = "lbl_cMunDescarga";
            this.lbl_cMunDescarga.Size = new System.Drawing.Size(72, 20);
            this.lbl_cMunDescarga.TabIndex = 1695;
            this.lbl_cMunDescarga.Text = "Código IBGE";
            this.lbl_cMunDescarga.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnExcluirDescarregamento
            // 
            this.btnExcluirDescarregamento.Image = global::ESTOQUE.Properties.Resources.Delete1;
            this.btnExcluirDescarregamento.Location = new System.Drawing.Point(940, 30);
            this.btnExcluirDescarregamento.Name = "btnExcluirDescarregamento";
            this.btnExcluirDescarregamento.Size = new System.Drawing.Size(26, 23);
            this.btnExcluirDescarregamento.TabIndex = 1693;
            this.btnExcluirDescarregamento.UseVisualStyleBackColor = true;
            this.btnExcluirDescarregamento.Click += new System.EventHandler(this.button3_Click);
            // 
            // ctl_nf_saida_manifesto_documento_descarregamento_id
            // 
            this.ctl_nf_saida_manifesto_documento_descarregamento_id.Enabled = false;
            this.ctl_nf_saida_manifesto_documento_descarregamento_id.Location = new System.Drawing.Point(769, 28);
            this.ctl_nf_saida_manifesto_documento_descarregamento_id.Name = "ctl_nf_saida_manifesto_documento_descarregamento_id";
            this.ctl_nf_saida_manifesto_documento_descarregamento_id.Size = new System.Drawing.Size(56, 20);
            this.ctl_nf_saida_manifesto_documento_descarregamento_id.TabIndex = 1691;
            this.ctl_nf_saida_manifesto_documento_descarregamento_id.TabStop = false;
            this.ctl_nf_saida_manifesto_documento_descarregamento_id.Visible = false;
            this.ctl_nf_saida_manifesto_documento_descarregamento_id.TextChanged += new System.EventHandler(this.ctl_nf_saida_manifesto_documento_descarregamento_id_TextChanged);
            // 
            // lbl_nf_saida_manifesto_documento_descarregamento_id
            // 
            this.lbl_nf_saida_manifesto_documento_descarregamento_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_nf_saida_manifesto_documento_descarregamento_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_nf_saida_manifesto_documento_descarregamento_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_nf_saida_manifesto_documento_descarregamento_id.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_nf_saida_manifesto_documento_descarregamento_id.Location = new System.Drawing.Point(769, 5);
            this.lbl_nf_saida_manifesto_documento_descarregamento_id.Name = "lbl_nf_saida_manifesto_documento_descarregamento_id";
            this.lbl_nf_saida_manifesto_documento_descarregamento_id.Size = new System.Drawing.Size(56, 20);
            this.lbl_nf_saida_manifesto_documento_descarregamento_id.TabIndex = 1692;
            this.lbl_nf_saida_manifesto_documento_descarregamento_id.Text = "Id";
            this.lbl_nf_saida_manifesto_documento_descarregamento_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbl_nf_saida_manifesto_documento_descarregamento_id.Visible = false;
            // 
            // gridManifestacaoDescarregamento
            // 
            this.gridManifestacaoDescarregamento.AllowUserToAddRows = false;
            this.gridManifestacaoDescarregamento.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridManifestacaoDescarregamento.Location = new System.Drawing.Point(6, 56);
            this.gridManifestacaoDescarregamento.Name = "gridManifestacaoDescarregamento";
            this.gridManifestacaoDescarregamento.Size = new System.Drawing.Size(960, 319);
            this.gridManifestacaoDescarregamento.TabIndex = 1690;
            this.gridManifestacaoDescarregamento.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridManifestacaoDescarregamento_CellDoubleClick);
            // 
            // tabVeiculo
            // 
            this.tabVeiculo.Controls.Add(this.button8);
            this.tabVeiculo.Controls.Add(this.lbl_veiculo);
            this.tabVeiculo.Controls.Add(this.ctl_nome_veiculo);
            this.tabVeiculo.Controls.Add(this.ctl_veiculo_id);
            this.tabVeiculo.Controls.Add(this.groupBox1);
            this.tabVeiculo.Controls.Add(this.btnExcluirVeiculo);
            this.tabVeiculo.Controls.Add(this.ctl_nf_saida_manifesto_documento_veiculo_id);
            this.tabVeiculo.Controls.Add(this.lbl_nf_saida_manifesto_documento_veiculo_id);
            this.tabVeiculo.Controls.Add(this.gridManifestacaoVeiculo);
            this.tabVeiculo.Location = new System.Drawing.Point(4, 22);
            this.tabVeiculo.Name = "tabVeiculo";
            this.tabVeiculo.Padding = new System.Windows.Forms.Padding(3);
            this.tabVeiculo.Size = new System.Drawing.Size(985, 381);
            this.tabVeiculo.TabIndex = 5;
            this.tabVeiculo.Text = "Veículo";
            this.tabVeiculo.UseVisualStyleBackColor = true;
            // 
            // button8
            // 
            this.button8.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.button8.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button8.Image = global::ESTOQUE.Properties.Resources._10_Search_16x16;
            this.button8.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.button8.Location = new System.Drawing.Point(552, 9);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(41, 21);
            this.button8.TabIndex = 1702;
            this.button8.TabStop = false;
            this.button8.Text = "F2 ";
            this.button8.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.button8.UseVisualStyleBackColor = true;
            // 
            // lbl_veiculo
            // 
            this.lbl_veiculo.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_veiculo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_veiculo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_veiculo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_veiculo.ForeColor = System.Drawing.Color.Black;
            this.lbl_veiculo.Location = new System.Drawing.Point(173, 9);
            this.lbl_veiculo.Name = "lbl_veiculo";
            this.lbl_veiculo.Size = new System.Drawing.Size(375, 20);
            this.lbl_veiculo.TabIndex = 1701;
            this.lbl_veiculo.Text = "Veículo";
            this.lbl_veiculo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ctl_nome_veiculo
            // 
            this.ctl_nome_veiculo.ForeColor = System.Drawing.Color.Black;
            this.ctl_nome_veiculo.Location = new System.Drawing.Point(235, 31);
            this.ctl_nome_veiculo.Name = "ctl_nome_veiculo";
            this.ctl_nome_veiculo.Size = new System.Drawing.Size(357, 20);
            this.ctl_nome_veiculo.TabIndex = 1700;
            this.ctl_nome_veiculo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_nome_veiculo_KeyDown);
            // 
            // ctl_veiculo_id
            // 
            this.ctl_veiculo_id.Location = new System.Drawing.Point(172, 31);
            this.ctl_veiculo_id.Name = "ctl_veiculo_id";
            this.ctl_veiculo_id.Size = new System.Drawing.Size(64, 20);
            this.ctl_veiculo_id.TabIndex = 1699;
            this.ctl_veiculo_id.TextChanged += new System.EventHandler(this.ctl_veiculo_id_TextChanged);
            this.ctl_veiculo_id.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_veiculo_id_KeyPress);
            this.ctl_veiculo_id.Leave += new System.EventHandler(this.ctl_veiculo_id_Leave);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ctl_tracao);
            this.groupBox1.Controls.Add(this.ctl_reboque);
            this.groupBox1.Location = new System.Drawing.Point(6, 10);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(162, 41);
            this.groupBox1.TabIndex = 1698;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Tipo";
            // 
            // ctl_tracao
            // 
            this.ctl_tracao.AutoSize = true;
            this.ctl_tracao.Checked = true;
            this.ctl_tracao.Location = new System.Drawing.Point(95, 18);
            this.ctl_tracao.Name = "ctl_tracao";
            this.ctl_tracao.Size = new System.Drawing.Size(59, 17);
            this.ctl_tracao.TabIndex = 1700;
            this.ctl_tracao.TabStop = true;
            this.ctl_tracao.Text = "Tração";
            this.ctl_tracao.UseVisualStyleBackColor = true;
            // 
            // ctl_reboque
            // 
            this.ctl_reboque.AutoSize = true;
            this.ctl_reboque.Location = new System.Drawing.Point(6, 18);
            this.ctl_reboque.Name = "ctl_reboque";
            this.ctl_reboque.Size = new System.Drawing.Size(69, 17);
            this.ctl_reboque.TabIndex = 1699;
            this.ctl_reboque.Text = "Reboque";
            this.ctl_reboque.UseVisualStyleBackColor = true;
            // 
            // btnExcluirVeiculo
            // 
            this.btnExcluirVeiculo.Image = global::ESTOQUE.Properties.Resources.Delete1;
            this.btnExcluirVeiculo.Location = new System.Drawing.Point(940, 29);
            this.btnExcluirVeiculo.Name = "btnExcluirVeiculo";
            this.btnExcluirVeiculo.Size = new System.Drawing.Size(26, 23);
            this.btnExcluirVeiculo.TabIndex = 1697;
            this.btnExcluirVeiculo.UseVisualStyleBackColor = true;
            this.btnExcluirVeiculo.Click += new System.EventHandler(this.btnExcluirVeiculo_Click);
            // 
            // ctl_nf_saida_manifesto_documento_veiculo_id
            // 
            this.ctl_nf_saida_manifesto_documento_veiculo_id.Enabled = false;
            this.ctl_nf_saida_manifesto_documento_veiculo_id.Location = new System.Drawing.Point(769, 28);
            this.ctl_nf_saida_manifesto_documento_veiculo_id.Name = "ctl_nf_saida_manifesto_documento_veiculo_id";
            this.ctl_nf_saida_manifesto_documento_veiculo_id.Size = new System.Drawing.Size(56, 20);
            this.ctl_nf_saida_manifesto_documento_veiculo_id.TabIndex = 1695;
            this.ctl_nf_saida_manifesto_documento_veiculo_id.TabStop = false;
            this.ctl_nf_saida_manifesto_documento_veiculo_id.Visible = false;
            this.ctl_nf_saida_manifesto_documento_veiculo_id.TextChanged += new System.EventHandler(this.ctl_nf_saida_manifesto_documento_veiculo_id_TextChanged);
            // 
            // lbl_nf_saida_manifesto_documento_veiculo_id
            // 
            this.lbl_nf_saida_manifesto_documento_veiculo_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_nf_saida_manifesto_documento_veiculo_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_nf_saida_manifesto_documento_veiculo_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_nf_saida_manifesto_documento_veiculo_id.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_nf_saida_manifesto_documento_veiculo_id.Location = new System.Drawing.Point(769, 5);
            this.lbl_nf_saida_manifesto_documento_veiculo_id.Name = "lbl_nf_saida_manifesto_documento_veiculo_id";
            this.lbl_nf_saida_manifesto_documento_veiculo_id.Size = new System.Drawing.Size(56, 20);
            this.lbl_nf_saida_manifesto_documento_veiculo_id.TabIndex = 1696;
            this.lbl_nf_saida_manifesto_documento_veiculo_id.Text = "Id";
            this.lbl_nf_saida_manifesto_documento_veiculo_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbl_nf_saida_manifesto_documento_veiculo_id.Visible = false;
            // 
            // gridManifestacaoVeiculo
            // 
            this.gridManifestacaoVeiculo.AllowUserToAddRows = false;
            this.gridManifestacaoVeiculo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridManifestacaoVeiculo.Location = new System.Drawing.Point(6, 56);
            this.gridManifestacaoVeiculo.Name = "gridManifestacaoVeiculo";
            this.gridManifestacaoVeiculo.Size = new System.Drawing.Size(960, 319);
            this.gridManifestacaoVeiculo.TabIndex = 1694;
            this.gridManifestacaoVeiculo.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridManifestacaoVeiculo_CellDoubleClick);
            // 
            // tabMotorista
            // 
            this.tabMotorista.Controls.Add(this.button9);
            this.tabMotorista.Controls.Add(this.lbl_motorista_id);
            this.tabMotorista.Controls.Add(this.ctl_nome_motorista);
            this.tabMotorista.Controls.Add(this.ctl_motorista_id);
            this.tabMotorista.Controls.Add(this.btnExcluirMotorista);
            this.tabMotorista.Controls.Add(this.ctl_nf_saida_manifesto_documento_motorista_id);
            this.tabMotorista.Controls.Add(this.lbl_nf_saida_manifesto_documento_motorista_id);
            this.tabMotorista.Controls.Add(this.gridManifestacaoMotorista);
            this.tabMotorista.Location = new System.Drawing.Point(4, 22);
            this.tabMotorista.Name = "tabMotorista";
            this.tabMotorista.Padding = new System.Windows.Forms.Padding(3);
            this.tabMotorista.Size = new System.Drawing.Size(985, 381);
            this.tabMotorista.TabIndex = 6;
            this.tabMotorista.Text = "Motorista";
            this.tabMotorista.UseVisualStyleBackColor = true;
            // 
            // button9
            // 
            this.button9.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.button9.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button9.Image = global::ESTOQUE.Properties.Resources._10_Search_16x16;
            this.button9.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.button9.Location = new System.Drawing.Point(386, 8);
            this.button9.Name = "button9";
            this.button9.Size = new System.Drawing.Size(41, 21);
            this.button9.TabIndex = 1706;
            this.button9.TabStop = false;
            this.button9.Text = "F2 ";
            this.button9.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.button9.UseVisualStyleBackColor = true;
            // 
            // lbl_motorista_id
            // 
            this.lbl_motorista_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_motorista_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_motorista_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_motorista_id.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_motorista_id.ForeColor = System.Drawing.Color.Black;
            this.lbl_motorista_id.Location = new System.Drawing.Point(7, 8);
            this.lbl_motorista_id.Name = "lbl_motorista_id";
            this.lbl_motorista_id.Size = new System.Drawing.Size(375, 20);
            this.lbl_motorista_id.TabIndex = 1705;
            this.lbl_motorista_id.Text = "Motorista";
            this.lbl_motorista_id.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ctl_nome_motorista
            // 
            this.ctl_nome_motorista.ForeColor = System.Drawing.Color.Black;
            this.ctl_nome_motorista.Location = new System.Drawing.Point(69, 30);
            this.ctl_nome_motorista.Name = "ctl_nome_motorista";
            this.ctl_nome_motorista.Size = new System.Drawing.Size(357, 20);
            this.ctl_nome_motorista.TabIndex = 1704;
            this.ctl_nome_motorista.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_nome_motorista_KeyDown);
            // 
            // ctl_motorista_id
            // 
            this.ctl_motorista_id.Location = new System.Drawing.Point(6, 30);
            this.ctl_motorista_id.Name = "ctl_motorista_id";
            this.ctl_motorista_id.Size = new System.Drawing.Size(64, 20);
            this.ctl_motorista_id.TabIndex = 1703;
            this.ctl_motorista_id.TextChanged += new System.EventHandler(this.ctl_motorista_id_TextChanged);
            this.ctl_motorista_id.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_motorista_id_KeyPress);
            this.ctl_motorista_id.Leave += new System.EventHandler(this.ctl_motorista_id_Leave);
            // 
            // btnExcluirMotorista
            // 
            this.btnExcluirMotorista.Image = global::ESTOQUE.Properties.Resources.Delete1;
            this.btnExcluirMotorista.Location = new System.Drawing.Point(940, 28);
            this.btnExcluirMotorista.Name = "btnExcluirMotorista";
            this.btnExcluirMotorista.Size = new System.Drawing.Size(26, 23);
            this.btnExcluirMotorista.TabIndex = 1697;
            this.btnExcluirMotorista.UseVisualStyleBackColor = true;
            this.btnExcluirMotorista.Click += new System.EventHandler(this.btnExcluirMotorista_Click);
            // 
            // ctl_nf_saida_manifesto_documento_motorista_id
            // 
            this.ctl_nf_saida_manifesto_documento_motorista_id.Enabled = false;
            this.ctl_nf_saida_manifesto_documento_motorista_id.Location = new System.Drawing.Point(769, 28);
            this.ctl_nf_saida_manifesto_documento_motorista_id.Name = "ctl_nf_saida_manifesto_documento_motorista_id";
            this.ctl_nf_saida_manifesto_documento_motorista_id.Size = new System.Drawing.Size(56, 20);
            this.ctl_nf_saida_manifesto_documento_motorista_id.TabIndex = 1695;
            this.ctl_nf_saida_manifesto_documento_motorista_id.TabStop = false;
            this.ctl_nf_saida_manifesto_documento_motorista_id.Visible = false;
            this.ctl_nf_saida_manifesto_documento_motorista_id.TextChanged += new System.EventHandler(this.ctl_nf_saida_manifesto_documento_motorista_id_TextChanged);
            // 
            // lbl_nf_saida_manifesto_documento_motorista_id
            // 
            this.lbl_nf_saida_manifesto_documento_motorista_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_nf_saida_manifesto_documento_motorista_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_nf_saida_manifesto_documento_motorista_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_nf_saida_manifesto_documento_motorista_id.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_nf_saida_manifesto_documento_motorista_id.Location = new System.Drawing.Point(769, 5);
            this.lbl_nf_saida_manifesto_documento_motorista_id.Name = "lbl_nf_saida_manifesto_documento_motorista_id";
            this.lbl_nf_saida_manifesto_documento_motorista_id.Size = new System.Drawing.Size(56, 20);
            this.lbl_nf_saida_manifesto_documento_motorista_id.TabIndex = 1696;
            this.lbl_nf_saida_manifesto_documento_motorista_id.Text = "Id";
            this.lbl_nf_saida_manifesto_documento_motorista_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbl_nf_saida_manifesto_documento_motorista_id.Visible = false;
            // 
            // gridManifestacaoMotorista
            // 
            this.gridManifestacaoMotorista.AllowUserToAddRows = false;
            this.gridManifestacaoMotorista.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridManifestacaoMotorista.Location = new System.Drawing.Point(6, 56);
            this.gridManifestacaoMotorista.Name = "gridManifestacaoMotorista";
            this.gridManifestacaoMotorista.Size = new System.Drawing.Size(960, 319);
            this.gridManifestacaoMotorista.TabIndex = 1694;
            this.gridManifestacaoMotorista.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridManifestacaoMotorista_CellDoubleClick);
            // 
            // tabProdPredominante
            // 
            this.tabProdPredominante.Controls.Add(this.ctl_tipo_carga);
            this.tabProdPredominante.Controls.Add(this.label9);
            this.tabProdPredominante.Controls.Add(this.ctl_ncm);
            this.tabProdPredominante.Controls.Add(this.label8);
            this.tabProdPredominante.Controls.Add(this.ctl_nome_produto);
            this.tabProdPredominante.Controls.Add(this.button4);
            this.tabProdPredominante.Controls.Add(this.ctl_produto_id);
            this.tabProdPredominante.Controls.Add(this.label3);
            this.tabProdPredominante.Location = new System.Drawing.Point(4, 22);
            this.tabProdPredominante.Name = "tabProdPredominante";
            this.tabProdPredominante.Padding = new System.Windows.Forms.Padding(3);
            this.tabProdPredominante.Size = new System.Drawing.Size(985, 381);
            this.tabProdPredominante.TabIndex = 8;
            this.tabProdPredominante.Text = "Produto Predominante";
            this.tabProdPredominante.UseVisualStyleBackColor = true;
            // 
            // ctl_tipo_carga
            // 
            this.ctl_tipo_carga.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctl_tipo_carga.FormattingEnabled = true;
            this.ctl_tipo_carga.Items.AddRange(new object[] {
            "",
            "01-Granel sólido",
            "02-Granel líquido",
            "03-Frigorificada",
            "04-Conteinerizada",
            "05-Carga Geral",
            "06-Neogranel",
            "07-Perigosa (granel sólido)",
            "08-Perigosa (granel líquido)",
            "09-Perigosa (carga frigorificada)",
            "10-Perigosa (conteinerizada)",
            "11-Perigosa (carga geral)"});
            this.ctl_tipo_carga.Location = new System.Drawing.Point(556, 49);
            this.ctl_tipo_carga.Name = "ctl_tipo_carga";
            this.ctl_tipo_carga.Size = new System.Drawing.Size(165, 21);
            this.ctl_tipo_carga.TabIndex = 1678;
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label9.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.ForeColor = System.Drawing.Color.Black;
            this.label9.Location = new System.Drawing.Point(556, 26);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(165, 20);
            this.label9.TabIndex = 1679;
            this.label9.Text = "Tipo de Carga";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ctl_ncm
            // 
            this.ctl_ncm.BackColor = System.Drawing.Color.White;
            this.ctl_ncm.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ctl_ncm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ctl_ncm.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_ncm.ForeColor = System.Drawing.Color.Black;
            this.ctl_ncm.Location = new System.Drawing.Point(473, 50);
            this.ctl_ncm.Name = "ctl_ncm";
            this.ctl_ncm.Size = new System.Drawing.Size(77, 20);
            this.ctl_ncm.TabIndex = 1654;
            this.ctl_ncm.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.ForeColor = System.Drawing.Color.Black;
            this.label8.Location = new System.Drawing.Point(473, 26);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(77, 20);
            this.label8.TabIndex = 1653;
            this.label8.Text = "NCM";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ctl_nome_produto
            // 
            this.ctl_nome_produto.BackColor = System.Drawing.Color.White;
            this.ctl_nome_produto.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ctl_nome_produto.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ctl_nome_produto.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_nome_produto.ForeColor = System.Drawing.Color.Black;
            this.ctl_nome_produto.Location = new System.Drawing.Point(124, 50);
            this.ctl_nome_produto.Name = "ctl_nome_produto";
            this.ctl_nome_produto.Size = new System.Drawing.Size(342, 20);
            this.ctl_nome_produto.TabIndex = 1652;
            this.ctl_nome_produto.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // button4
            // 
            this.button4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.button4.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button4.Image = global::ESTOQUE.Properties.Resources._10_Search_16x16;
            this.button4.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.button4.Location = new System.Drawing.Point(77, 49);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(41, 21);
            this.button4.TabIndex = 1651;
            this.button4.TabStop = false;
            this.button4.Text = "F2 ";
            this.button4.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.button4.UseVisualStyleBackColor = true;
            // 
            // ctl_produto_id
            // 
            this.ctl_produto_id.Location = new System.Drawing.Point(19, 49);
            this.ctl_produto_id.MaxLength = 4;
            this.ctl_produto_id.Name = "ctl_produto_id";
            this.ctl_produto_id.Size = new System.Drawing.Size(52, 20);
            this.ctl_produto_id.TabIndex = 1631;
            this.ctl_produto_id.TextChanged += new System.EventHandler(this.ctl_produto_id_TextChanged);
            this.ctl_produto_id.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_produto_id_KeyDown);
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(19, 26);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(447, 20);
            this.label3.TabIndex = 1632;
            this.label3.Text = "Produto";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabDadosCte
            // 
            this.tabDadosCte.Controls.Add(this.label4);
            this.tabDadosCte.Controls.Add(this.lbl_protocolo_cancelamento);
            this.tabDadosCte.Controls.Add(this.lbl_recibo_sefaz);
            this.tabDadosCte.Controls.Add(this.label5);
            this.tabDadosCte.Controls.Add(this.lbl_protocolo_sefaz);
            this.tabDadosCte.Controls.Add(this.label6);
            this.tabDadosCte.Controls.Add(this.lbl_chave_mdfe);
            this.tabDadosCte.Controls.Add(this.label7);
            this.tabDadosCte.Location = new System.Drawing.Point(4, 22);
            this.tabDadosCte.Name = "tabDadosCte";
            this.tabDadosCte.Padding = new System.Windows.Forms.Padding(3);
            this.tabDadosCte.Size = new System.Drawing.Size(985, 381);
            this.tabDadosCte.TabIndex = 3;
            this.tabDadosCte.Text = "Dados CTe";
            this.tabDadosCte.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 94);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(129, 13);
            this.label4.TabIndex = 1667;
            this.label4.Text = "Protocolo Cancelamento :";
            // 
            // lbl_protocolo_cancelamento
            // 
            this.lbl_protocolo_cancelamento.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_protocolo_cancelamento.AutoSize = true;
            this.lbl_protocolo_cancelamento.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_protocolo_cancelamento.ForeColor = System.Drawing.Color.Red;
            this.lbl_protocolo_cancelamento.Location = new System.Drawing.Point(145, 94);
            this.lbl_protocolo_cancelamento.Name = "lbl_protocolo_cancelamento";
            this.lbl_protocolo_cancelamento.Size = new System.Drawing.Size(11, 13);
            this.lbl_protocolo_cancelamento.TabIndex = 1666;
            this.lbl_protocolo_cancelamento.Text = "-";
            // 
            // lbl_recibo_sefaz
            // 
            this.lbl_recibo_sefaz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_recibo_sefaz.AutoSize = true;
            this.lbl_recibo_sefaz.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_recibo_sefaz.ForeColor = System.Drawing.Color.Red;
            this.lbl_recibo_sefaz.Location = new System.Drawing.Point(57, 43);
            this.lbl_recibo_sefaz.Name = "lbl_recibo_sefaz";
            this.lbl_recibo_sefaz.Size = new System.Drawing.Size(11, 13);
            this.lbl_recibo_sefaz.TabIndex = 1665;
            this.lbl_recibo_sefaz.Text = "-";
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(7, 68);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(58, 13);
            this.label5.TabIndex = 1664;
            this.label5.Text = "Protocolo :";
            // 
            // lbl_protocolo_sefaz
            // 
            this.lbl_protocolo_sefaz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_protocolo_sefaz.AutoSize = true;
            this.lbl_protocolo_sefaz.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_protocolo_sefaz.ForeColor = System.Drawing.Color.Red;
            this.lbl_protocolo_sefaz.Location = new System.Drawing.Point(68, 68);
            this.lbl_protocolo_sefaz.Name = "lbl_protocolo_sefaz";
            this.lbl_protocolo_sefaz.Size = new System.Drawing.Size(11, 13);
            this.lbl_protocolo_sefaz.TabIndex = 1663;
            this.lbl_protocolo_sefaz.Text = "-";
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(7, 43);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(47, 13);
            this.label6.TabIndex = 1662;
            this.label6.Text = "Recibo :";
            // 
            // lbl_chave_mdfe
            // 
            this.lbl_chave_mdfe.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_chave_mdfe.AutoSize = true;
            this.lbl_chave_mdfe.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_chave_mdfe.ForeColor = System.Drawing.Color.Red;
            this.lbl_chave_mdfe.Location = new System.Drawing.Point(56, 21);
            this.lbl_chave_mdfe.Name = "lbl_chave_mdfe";
            this.lbl_chave_mdfe.Size = new System.Drawing.Size(11, 13);
            this.lbl_chave_mdfe.TabIndex = 1661;
            this.lbl_chave_mdfe.Text = "-";
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(7, 21);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(44, 13);
            this.label7.TabIndex = 1660;
            this.label7.Text = "Chave :";
            // 
            // ctl_qCarga
            // 
            this.ctl_qCarga.CustomFormat = "0:0";
            this.ctl_qCarga.Format = MaskedNumber.MaskedNumberFormat.Inteiro;
            this.ctl_qCarga.Location = new System.Drawing.Point(348, 90);
            this.ctl_qCarga.Name = "ctl_qCarga";
            this.ctl_qCarga.Size = new System.Drawing.Size(79, 20);
            this.ctl_qCarga.TabIndex = 12;
            this.ctl_qCarga.Text = "0,00";
            this.ctl_qCarga.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lbl_qCarga
            // 
            this.lbl_qCarga.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_qCarga.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_qCarga.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_qCarga.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_qCarga.ForeColor = System.Drawing.Color.Black;
            this.lbl_qCarga.Location = new System.Drawing.Point(350, 67);
            this.lbl_qCarga.Name = "lbl_qCarga";
            this.lbl_qCarga.Size = new System.Drawing.Size(79, 19);
            this.lbl_qCarga.TabIndex = 1677;
            this.lbl_qCarga.Text = "Qtde Carga";
            this.lbl_qCarga.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_status_sefaz
            // 
            this.lbl_status_sefaz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_status_sefaz.AutoSize = true;
            this.lbl_status_sefaz.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_status_sefaz.ForeColor = System.Drawing.Color.Green;
            this.lbl_status_sefaz.Location = new System.Drawing.Point(751, 122);
            this.lbl_status_sefaz.Name = "lbl_status_sefaz";
            this.lbl_status_sefaz.Size = new System.Drawing.Size(82, 13);
            this.lbl_status_sefaz.TabIndex = 1684;
            this.lbl_status_sefaz.Text = "Em Digitação";
            // 
            // label60
            // 
            this.label60.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label60.AutoSize = true;
            this.label60.Location = new System.Drawing.Point(751, 109);
            this.label60.Name = "label60";
            this.label60.Size = new System.Drawing.Size(46, 13);
            this.label60.TabIndex = 1683;
            this.label60.Text = "Status : ";
            // 
            // btnMdfe
            // 
            this.btnMdfe.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnMdfe.Enabled = false;
            this.btnMdfe.Image = ((System.Drawing.Image)(resources.GetObject("btnMdfe.Image")));
            this.btnMdfe.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnMdfe.Location = new System.Drawing.Point(499, 3);
            this.btnMdfe.Name = "btnMdfe";
            this.btnMdfe.Size = new System.Drawing.Size(85, 40);
            this.btnMdfe.TabIndex = 313;
            this.btnMdfe.Text = "Gerar MDFe";
            this.btnMdfe.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.btnMdfe.UseVisualStyleBackColor = true;
            this.btnMdfe.Click += new System.EventHandler(this.btnMdfe_Click);
            // 
            // lbl_qNFe
            // 
            this.lbl_qNFe.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_qNFe.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_qNFe.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_qNFe.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_qNFe.ForeColor = System.Drawing.Color.Black;
            this.lbl_qNFe.Location = new System.Drawing.Point(261, 67);
            this.lbl_qNFe.Name = "lbl_qNFe";
            this.lbl_qNFe.Size = new System.Drawing.Size(79, 20);
            this.lbl_qNFe.TabIndex = 1686;
            this.lbl_qNFe.Text = "Qtde NFe";
            this.lbl_qNFe.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_qNFe
            // 
            this.ctl_qNFe.Location = new System.Drawing.Point(261, 90);
            this.ctl_qNFe.Name = "ctl_qNFe";
            this.ctl_qNFe.Size = new System.Drawing.Size(80, 20);
            this.ctl_qNFe.TabIndex = 11;
            // 
            // FrmNfSaidaManifestoDocumentoDetalhe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(996, 601);
            this.Controls.Add(this.lbl_qNFe);
            this.Controls.Add(this.ctl_qNFe);
            this.Controls.Add(this.lbl_status_sefaz);
            this.Controls.Add(this.label60);
            this.Controls.Add(this.pgDados);
            this.Controls.Add(this.ctl_nMDF);
            this.Controls.Add(this.lbl_nMDF);
            this.Controls.Add(this.lbl_qCTe);
            this.Controls.Add(this.lbl_qCarga);
            this.Controls.Add(this.ctl_qCarga);
            this.Controls.Add(this.ctl_qCTe);
            this.Controls.Add(this.ctl_cUnid);
            this.Controls.Add(this.lbl_cUnid);
            this.Controls.Add(this.lbl_UFFim);
            this.Controls.Add(this.ctl_UFFim);
            this.Controls.Add(this.ctl_UFIni);
            this.Controls.Add(this.lbl_UFIni);
            this.Controls.Add(this.lbl_vCarga);
            this.Controls.Add(this.ctl_vCarga);
            this.Controls.Add(this.lbl_dhEmi);
            this.Controls.Add(this.ctl_dhEmi);
            this.Controls.Add(this.ctl_tpEmit);
            this.Controls.Add(this.lbl_tpEmit);
            this.Controls.Add(this.lbl_serie);
            this.Controls.Add(this.ctl_serie);
            this.Controls.Add(this.ctl_modelo);
            this.Controls.Add(this.button5);
            this.Controls.Add(this.lbl_nome_modelo);
            this.Controls.Add(this.lbl_modelo);
            this.Controls.Add(this.ctl_nf_saida_manifesto_documento_id);
            this.Controls.Add(this.lbl_nf_saida_manifesto_documento_id);
            this.Name = "FrmNfSaidaManifestoDocumentoDetalhe";
            this.Text = "Manifesto Eletrônico de Documentos";
            this.Load += new System.EventHandler(this.FrmNfSaidaManifestoDocumentoDetalhe_Load);
            this.Shown += new System.EventHandler(this.FrmNfSaidaManifestoDocumentoDetalhe_Shown);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.lbl_nf_saida_manifesto_documento_id, 0);
            this.Controls.SetChildIndex(this.ctl_nf_saida_manifesto_documento_id, 0);
            this.Controls.SetChildIndex(this.lbl_modelo, 0);
            this.Controls.SetChildIndex(this.lbl_nome_modelo, 0);
            this.Controls.SetChildIndex(this.button5, 0);
            this.Controls.SetChildIndex(this.ctl_modelo, 0);
            this.Controls.SetChildIndex(this.ctl_serie, 0);
            this.Controls.SetChildIndex(this.lbl_serie, 0);
            this.Controls.SetChildIndex(this.lbl_tpEmit, 0);
            this.Controls.SetChildIndex(this.ctl_tpEmit, 0);
            this.Controls.SetChildIndex(this.ctl_dhEmi, 0);
            this.Controls.SetChildIndex(this.lbl_dhEmi, 0);
            this.Controls.SetChildIndex(this.ctl_vCarga, 0);
            this.Controls.SetChildIndex(this.lbl_vCarga, 0);
            this.Controls.SetChildIndex(this.lbl_UFIni, 0);
            this.Controls.SetChildIndex(this.ctl_UFIni, 0);
            this.Controls.SetChildIndex(this.ctl_UFFim, 0);
            this.Controls.SetChildIndex(this.lbl_UFFim, 0);
            this.Controls.SetChildIndex(this.lbl_cUnid, 0);
            this.Controls.SetChildIndex(this.ctl_cUnid, 0);
            this.Controls.SetChildIndex(this.ctl_qCTe, 0);
            this.Controls.SetChildIndex(this.ctl_qCarga, 0);
            this.Controls.SetChildIndex(this.lbl_qCarga, 0);
            this.Controls.SetChildIndex(this.lbl_qCTe, 0);
            this.Controls.SetChildIndex(this.lbl_nMDF, 0);
            this.Controls.SetChildIndex(this.ctl_nMDF, 0);
            this.Controls.SetChildIndex(this.pgDados, 0);
            this.Controls.SetChildIndex(this.label60, 0);
            this.Controls.SetChildIndex(this.lbl_status_sefaz, 0);
            this.Controls.SetChildIndex(this.ctl_qNFe, 0);
            this.Controls.SetChildIndex(this.lbl_qNFe, 0);
            this.panel1.ResumeLayout(false);
            this.pgDados.ResumeLayout(false);
            this.tabPageContratante.ResumeLayout(false);
            this.tabPageContratante.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridManifestacaoContratantes)).EndInit();
            this.tabCte.ResumeLayout(false);
            this.tabCte.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridManifestacaoCte)).EndInit();
            this.tabPercurso.ResumeLayout(false);
            this.tabPercurso.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridManifestacaoPercurso)).EndInit();
            this.tabCarregamento.ResumeLayout(false);
            this.tabCarregamento.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridManifestacaoCarregamento)).EndInit();
            this.tabDescarregamento.ResumeLayout(false);
            this.tabDescarregamento.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridManifestacaoDescarregamento)).EndInit();
            this.tabVeiculo.ResumeLayout(false);
            this.tabVeiculo.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridManifestacaoVeiculo)).EndInit();
            this.tabMotorista.ResumeLayout(false);
            this.tabMotorista.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridManifestacaoMotorista)).EndInit();
            this.tabProdPredominante.ResumeLayout(false);
            this.tabProdPredominante.PerformLayout();
            this.tabDadosCte.ResumeLayout(false);
            this.tabDadosCte.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
