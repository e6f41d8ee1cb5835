namespace ESTOQUE
{
    partial class FrmProdutoSincronizacaoPelteZo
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmProdutoSincronizacaoPelteZo));
            this.lbl_ean = new System.Windows.Forms.Label();
            this.lbl_descricao = new System.Windows.Forms.Label();
            this.ctl_produto_id = new System.Windows.Forms.TextBox();
            this.lbl_produto_id = new System.Windows.Forms.Label();
            this.lbl_nome_produto = new System.Windows.Forms.Label();
            this.lbl_ean_principal = new System.Windows.Forms.Label();
            this.gridDivergencias = new System.Windows.Forms.DataGridView();
            this.btnSair = new System.Windows.Forms.Button();
            this.btnSalvar = new System.Windows.Forms.Button();
            this.btnRelatorio = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblReducaoAliqCBS_atual = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.lblAliqCBS_atual = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.lblCClassTrib_atual = new System.Windows.Forms.Label();
            this.lblCstCBS_Atual = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.ctl_natureza_receita_atual = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.ctl_aliquota_icms_desoneracao_atual = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.ctl_cod_ajuste_cbenef_atual = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.ctl_motivo_desoneracao_atual = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.ctl_cbenef_atual = new System.Windows.Forms.Label();
            this.ctl_fcp_atual = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.ctl_reducao_base_calculo_atual = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.ctl_cst_atual = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.ctl_piscofins_atual = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.ctl_icms_atual = new System.Windows.Forms.Label();
            this.ctl_cest_atual = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.ctl_ncm_atual = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lblReducaoAliqCBS_fenretec = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.lblAliqCBS_fenretec = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.lblCClassTrib_fenretec = new System.Windows.Forms.Label();
            this.lblCstCBS_fenretec = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.ctl_natureza_receita_fenretec = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.ctl_aliquota_icms_desoneracao_fenretec = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.ctl_cod_ajuste_cbenef_fenretec = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.ctl_motivo_desoneracao_fenretec = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.ctl_fcp_fenretec = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.ctl_reducao_base_calculo_fenretec = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.ctl_cst_fenretec = new System.Windows.Forms.Label();
            this.ctl_cbenef_fenretec = new System.Windows.Forms.Label();
            this.ctl_piscofins_fenretec = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.ctl_icms_fenretec = new System.Windows.Forms.Label();
            this.ctl_cest_fenretec = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.ctl_ncm_fenretec = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.ctl_cst_pis_cofins_entrada = new System.Windows.Forms.Label();
            this.ctl_cst_pis_cofins_saida = new System.Windows.Forms.Label();
            this.ctl_cfop_saida = new System.Windows.Forms.Label();
            this.lblAliqIBS_atual = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.lblAliqIBS_fenretec = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.gridDivergencias)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbl_ean
            // 
            this.lbl_ean.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_ean.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_ean.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_ean.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_ean.ForeColor = System.Drawing.Color.Black;
            this.lbl_ean.Location = new System.Drawing.Point(236, 8);
            this.lbl_ean.Name = "lbl_ean";
            this.lbl_ean.Size = new System.Drawing.Size(129, 20);
            this.lbl_ean.TabIndex = 90;
            this.lbl_ean.Text = "GTIN/EAN";
            this.lbl_ean.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_descricao
            // 
            this.lbl_descricao.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_descricao.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_descricao.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_descricao.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_descricao.ForeColor = System.Drawing.Color.Black;
            this.lbl_descricao.Location = new System.Drawing.Point(12, 35);
            this.lbl_descricao.Name = "lbl_descricao";
            this.lbl_descricao.Size = new System.Drawing.Size(129, 20);
            this.lbl_descricao.TabIndex = 89;
            this.lbl_descricao.Text = "Descrição";
            this.lbl_descricao.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_produto_id
            // 
            this.ctl_produto_id.Enabled = false;
            this.ctl_produto_id.Location = new System.Drawing.Point(147, 9);
            this.ctl_produto_id.Name = "ctl_produto_id";
            this.ctl_produto_id.Size = new System.Drawing.Size(52, 20);
            this.ctl_produto_id.TabIndex = 87;
            // 
            // lbl_produto_id
            // 
            this.lbl_produto_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_produto_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_produto_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_produto_id.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_produto_id.Location = new System.Drawing.Point(12, 9);
            this.lbl_produto_id.Name = "lbl_produto_id";
            this.lbl_produto_id.Size = new System.Drawing.Size(129, 20);
            this.lbl_produto_id.TabIndex = 88;
            this.lbl_produto_id.Text = "Código";
            this.lbl_produto_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_nome_produto
            // 
            this.lbl_nome_produto.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_nome_produto.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_nome_produto.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_nome_produto.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_nome_produto.ForeColor = System.Drawing.Color.Black;
            this.lbl_nome_produto.Location = new System.Drawing.Point(147, 35);
            this.lbl_nome_produto.Name = "lbl_nome_produto";
            this.lbl_nome_produto.Size = new System.Drawing.Size(649, 20);
            this.lbl_nome_produto.TabIndex = 91;
            this.lbl_nome_produto.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_ean_principal
            // 
            this.lbl_ean_principal.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_ean_principal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_ean_principal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_ean_principal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_ean_principal.ForeColor = System.Drawing.Color.Black;
            this.lbl_ean_principal.Location = new System.Drawing.Point(371, 8);
            this.lbl_ean_principal.Name = "lbl_ean_principal";
            this.lbl_ean_principal.Size = new System.Drawing.Size(191, 20);
            this.lbl_ean_principal.TabIndex = 92;
            this.lbl_ean_principal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // gridDivergencias
            // 
            this.gridDivergencias.AllowUserToAddRows = false;
            this.gridDivergencias.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridDivergencias.Location = new System.Drawing.Point(9, 19);
            this.gridDivergencias.Name = "gridDivergencias";
            this.gridDivergencias.Size = new System.Drawing.Size(775, 182);
            this.gridDivergencias.TabIndex = 1633;
            // 
            // btnSair
            // 
            this.btnSair.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnSair.Image = ((System.Drawing.Image)(resources.GetObject("btnSair.Image")));
            this.btnSair.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSair.Location = new System.Drawing.Point(710, 574);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new System.Drawing.Size(103, 39);
            this.btnSair.TabIndex = 1635;
            this.btnSair.TabStop = false;
            this.btnSair.Text = "Sai&r";
            this.btnSair.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSair.UseVisualStyleBackColor = true;
            this.btnSair.Click += new System.EventHandler(this.btnSair_Click);
            // 
            // btnSalvar
            // 
            this.btnSalvar.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnSalvar.Image = ((System.Drawing.Image)(resources.GetObject("btnSalvar.Image")));
            this.btnSalvar.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btnSalvar.Location = new System.Drawing.Point(14, 577);
            this.btnSalvar.Name = "btnSalvar";
            this.btnSalvar.Size = new System.Drawing.Size(103, 39);
            this.btnSalvar.TabIndex = 1634;
            this.btnSalvar.TabStop = false;
            this.btnSalvar.Text = "&Sincronizar";
            this.btnSalvar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSalvar.UseVisualStyleBackColor = true;
            this.btnSalvar.Click += new System.EventHandler(this.btnSalvar_Click);
            // 
            // btnRelatorio
            // 
            this.btnRelatorio.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnRelatorio.Image = ((System.Drawing.Image)(resources.GetObject("btnRelatorio.Image")));
            this.btnRelatorio.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btnRelatorio.Location = new System.Drawing.Point(123, 577);
            this.btnRelatorio.Name = "btnRelatorio";
            this.btnRelatorio.Size = new System.Drawing.Size(93, 39);
            this.btnRelatorio.TabIndex = 1641;
            this.btnRelatorio.Text = "&Relatório";
            this.btnRelatorio.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnRelatorio.UseVisualStyleBackColor = true;
            this.btnRelatorio.Click += new System.EventHandler(this.btnRelatorio_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblAliqIBS_atual);
            this.groupBox1.Controls.Add(this.label32);
            this.groupBox1.Controls.Add(this.lblReducaoAliqCBS_atual);
            this.groupBox1.Controls.Add(this.label30);
            this.groupBox1.Controls.Add(this.lblAliqCBS_atual);
            this.groupBox1.Controls.Add(this.label28);
            this.groupBox1.Controls.Add(this.lblCClassTrib_atual);
            this.groupBox1.Controls.Add(this.lblCstCBS_Atual);
            this.groupBox1.Controls.Add(this.label27);
            this.groupBox1.Controls.Add(this.label26);
            this.groupBox1.Controls.Add(this.ctl_natureza_receita_atual);
            this.groupBox1.Controls.Add(this.label19);
            this.groupBox1.Controls.Add(this.ctl_aliquota_icms_desoneracao_atual);
            this.groupBox1.Controls.Add(this.label20);
            this.groupBox1.Controls.Add(this.ctl_cod_ajuste_cbenef_atual);
            this.groupBox1.Controls.Add(this.label22);
            this.groupBox1.Controls.Add(this.ctl_motivo_desoneracao_atual);
            this.groupBox1.Controls.Add(this.label24);
            this.groupBox1.Controls.Add(this.label25);
            this.groupBox1.Controls.Add(this.ctl_cbenef_atual);
            this.groupBox1.Controls.Add(this.ctl_fcp_atual);
            this.groupBox1.Controls.Add(this.label15);
            this.groupBox1.Controls.Add(this.ctl_reducao_base_calculo_atual);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.ctl_cst_atual);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.ctl_piscofins_atual);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.ctl_icms_atual);
            this.groupBox1.Controls.Add(this.ctl_cest_atual);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.ctl_ncm_atual);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.ForeColor = System.Drawing.Color.Blue;
            this.groupBox1.Location = new System.Drawing.Point(14, 58);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(385, 324);
            this.groupBox1.TabIndex = 1642;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Dados do Cadastro";
            // 
            // lblReducaoAliqCBS_atual
            // 
            this.lblReducaoAliqCBS_atual.AutoSize = true;
            this.lblReducaoAliqCBS_atual.Location = new System.Drawing.Point(286, 274);
            this.lblReducaoAliqCBS_atual.Name = "lblReducaoAliqCBS_atual";
            this.lblReducaoAliqCBS_atual.Size = new System.Drawing.Size(14, 13);
            this.lblReducaoAliqCBS_atual.TabIndex = 39;
            this.lblReducaoAliqCBS_atual.Text = "0";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(189, 274);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(91, 13);
            this.label30.TabIndex = 38;
            this.label30.Text = "Red. Aliq. CBS";
            // 
            // lblAliqCBS_atual
            // 
            this.lblAliqCBS_atual.AutoSize = true;
            this.lblAliqCBS_atual.Location = new System.Drawing.Point(113, 274);
            this.lblAliqCBS_atual.Name = "lblAliqCBS_atual";
            this.lblAliqCBS_atual.Size = new System.Drawing.Size(14, 13);
            this.lblAliqCBS_atual.TabIndex = 37;
            this.lblAliqCBS_atual.Text = "0";
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(46, 274);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(60, 13);
            this.label28.TabIndex = 36;
            this.label28.Text = "Aliq. CBS";
            // 
            // lblCClassTrib_atual
            // 
            this.lblCClassTrib_atual.AutoSize = true;
            this.lblCClassTrib_atual.Location = new System.Drawing.Point(285, 252);
            this.lblCClassTrib_atual.Name = "lblCClassTrib_atual";
            this.lblCClassTrib_atual.Size = new System.Drawing.Size(14, 13);
            this.lblCClassTrib_atual.TabIndex = 35;
            this.lblCClassTrib_atual.Text = "0";
            // 
            // lblCstCBS_Atual
            // 
            this.lblCstCBS_Atual.AutoSize = true;
            this.lblCstCBS_Atual.Location = new System.Drawing.Point(112, 252);
            this.lblCstCBS_Atual.Name = "lblCstCBS_Atual";
            this.lblCstCBS_Atual.Size = new System.Drawing.Size(14, 13);
            this.lblCstCBS_Atual.TabIndex = 34;
            this.lblCstCBS_Atual.Text = "0";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(212, 252);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(67, 13);
            this.label27.TabIndex = 33;
            this.label27.Text = "CClassTrib";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(57, 252);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(49, 13);
            this.label26.TabIndex = 32;
            this.label26.Text = "CstCBS";
            // 
            // ctl_natureza_receita_atual
            // 
            this.ctl_natureza_receita_atual.AutoSize = true;
            this.ctl_natureza_receita_atual.Location = new System.Drawing.Point(105, 129);
            this.ctl_natureza_receita_atual.Name = "ctl_natureza_receita_atual";
            this.ctl_natureza_receita_atual.Size = new System.Drawing.Size(11, 13);
            this.ctl_natureza_receita_atual.TabIndex = 31;
            this.ctl_natureza_receita_atual.Text = ".";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(16, 129);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(66, 13);
            this.label19.TabIndex = 30;
            this.label19.Text = "Nat. Rec.:";
            // 
            // ctl_aliquota_icms_desoneracao_atual
            // 
            this.ctl_aliquota_icms_desoneracao_atual.AutoSize = true;
            this.ctl_aliquota_icms_desoneracao_atual.Location = new System.Drawing.Point(126, 226);
            this.ctl_aliquota_icms_desoneracao_atual.Name = "ctl_aliquota_icms_desoneracao_atual";
            this.ctl_aliquota_icms_desoneracao_atual.Size = new System.Drawing.Size(14, 13);
            this.ctl_aliquota_icms_desoneracao_atual.TabIndex = 29;
            this.ctl_aliquota_icms_desoneracao_atual.Text = "0";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(10, 226);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(110, 13);
            this.label20.TabIndex = 28;
            this.label20.Text = "Aliq. ICMS Deson.";
            // 
            // ctl_cod_ajuste_cbenef_atual
            // 
            this.ctl_cod_ajuste_cbenef_atual.AutoSize = true;
            this.ctl_cod_ajuste_cbenef_atual.Location = new System.Drawing.Point(279, 202);
            this.ctl_cod_ajuste_cbenef_atual.Name = "ctl_cod_ajuste_cbenef_atual";
            this.ctl_cod_ajuste_cbenef_atual.Size = new System.Drawing.Size(0, 13);
            this.ctl_cod_ajuste_cbenef_atual.TabIndex = 27;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(149, 202);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(124, 13);
            this.label22.TabIndex = 26;
            this.label22.Text = "Cod. Ajuste (cBenef)";
            // 
            // ctl_motivo_desoneracao_atual
            // 
            this.ctl_motivo_desoneracao_atual.AutoSize = true;
            this.ctl_motivo_desoneracao_atual.Location = new System.Drawing.Point(105, 202);
            this.ctl_motivo_desoneracao_atual.Name = "ctl_motivo_desoneracao_atual";
            this.ctl_motivo_desoneracao_atual.Size = new System.Drawing.Size(11, 13);
            this.ctl_motivo_desoneracao_atual.TabIndex = 25;
            this.ctl_motivo_desoneracao_atual.Text = ".";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(10, 202);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(89, 13);
            this.label24.TabIndex = 24;
            this.label24.Text = "Motivo Deson.";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(49, 177);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(51, 13);
            this.label25.TabIndex = 23;
            this.label25.Text = "cBenef:";
            // 
            // ctl_cbenef_atual
            // 
            this.ctl_cbenef_atual.AutoSize = true;
            this.ctl_cbenef_atual.Location = new System.Drawing.Point(106, 177);
            this.ctl_cbenef_atual.Name = "ctl_cbenef_atual";
            this.ctl_cbenef_atual.Size = new System.Drawing.Size(11, 13);
            this.ctl_cbenef_atual.TabIndex = 22;
            this.ctl_cbenef_atual.Text = ".";
            // 
            // ctl_fcp_atual
            // 
            this.ctl_fcp_atual.AutoSize = true;
            this.ctl_fcp_atual.Location = new System.Drawing.Point(108, 153);
            this.ctl_fcp_atual.Name = "ctl_fcp_atual";
            this.ctl_fcp_atual.Size = new System.Drawing.Size(14, 13);
            this.ctl_fcp_atual.TabIndex = 15;
            this.ctl_fcp_atual.Text = "0";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(50, 153);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(34, 13);
            this.label15.TabIndex = 14;
            this.label15.Text = "FCP:";
            // 
            // ctl_reducao_base_calculo_atual
            // 
            this.ctl_reducao_base_calculo_atual.AutoSize = true;
            this.ctl_reducao_base_calculo_atual.Location = new System.Drawing.Point(319, 79);
            this.ctl_reducao_base_calculo_atual.Name = "ctl_reducao_base_calculo_atual";
            this.ctl_reducao_base_calculo_atual.Size = new System.Drawing.Size(14, 13);
            this.ctl_reducao_base_calculo_atual.TabIndex = 13;
            this.ctl_reducao_base_calculo_atual.Text = "0";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(247, 79);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(66, 13);
            this.label13.TabIndex = 12;
            this.label13.Text = "Red.Base:";
            // 
            // ctl_cst_atual
            // 
            this.ctl_cst_atual.AutoSize = true;
            this.ctl_cst_atual.Location = new System.Drawing.Point(207, 79);
            this.ctl_cst_atual.Name = "ctl_cst_atual";
            this.ctl_cst_atual.Size = new System.Drawing.Size(14, 13);
            this.ctl_cst_atual.TabIndex = 9;
            this.ctl_cst_atual.Text = "0";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(172, 79);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(35, 13);
            this.label5.TabIndex = 8;
            this.label5.Text = "CST:";
            // 
            // ctl_piscofins_atual
            // 
            this.ctl_piscofins_atual.AutoSize = true;
            this.ctl_piscofins_atual.Location = new System.Drawing.Point(106, 102);
            this.ctl_piscofins_atual.Name = "ctl_piscofins_atual";
            this.ctl_piscofins_atual.Size = new System.Drawing.Size(11, 13);
            this.ctl_piscofins_atual.TabIndex = 7;
            this.ctl_piscofins_atual.Text = ".";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 102);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(82, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "PIS/COFINS:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(41, 79);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "ICMS:";
            // 
            // ctl_icms_atual
            // 
            this.ctl_icms_atual.AutoSize = true;
            this.ctl_icms_atual.Location = new System.Drawing.Point(106, 79);
            this.ctl_icms_atual.Name = "ctl_icms_atual";
            this.ctl_icms_atual.Size = new System.Drawing.Size(14, 13);
            this.ctl_icms_atual.TabIndex = 4;
            this.ctl_icms_atual.Text = "0";
            // 
            // ctl_cest_atual
            // 
            this.ctl_cest_atual.AutoSize = true;
            this.ctl_cest_atual.Location = new System.Drawing.Point(106, 57);
            this.ctl_cest_atual.Name = "ctl_cest_atual";
            this.ctl_cest_atual.Size = new System.Drawing.Size(0, 13);
            this.ctl_cest_atual.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(44, 57);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(43, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "CEST:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(43, 33);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "NCM:";
            // 
            // ctl_ncm_atual
            // 
            this.ctl_ncm_atual.AutoSize = true;
            this.ctl_ncm_atual.Location = new System.Drawing.Point(106, 33);
            this.ctl_ncm_atual.Name = "ctl_ncm_atual";
            this.ctl_ncm_atual.Size = new System.Drawing.Size(0, 13);
            this.ctl_ncm_atual.TabIndex = 0;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lblAliqIBS_fenretec);
            this.groupBox2.Controls.Add(this.label34);
            this.groupBox2.Controls.Add(this.lblReducaoAliqCBS_fenretec);
            this.groupBox2.Controls.Add(this.label31);
            this.groupBox2.Controls.Add(this.lblAliqCBS_fenretec);
            this.groupBox2.Controls.Add(this.label33);
            this.groupBox2.Controls.Add(this.lblCClassTrib_fenretec);
            this.groupBox2.Controls.Add(this.lblCstCBS_fenretec);
            this.groupBox2.Controls.Add(this.label36);
            this.groupBox2.Controls.Add(this.label37);
            this.groupBox2.Controls.Add(this.label23);
            this.groupBox2.Controls.Add(this.ctl_natureza_receita_fenretec);
            this.groupBox2.Controls.Add(this.label21);
            this.groupBox2.Controls.Add(this.ctl_aliquota_icms_desoneracao_fenretec);
            this.groupBox2.Controls.Add(this.label18);
            this.groupBox2.Controls.Add(this.ctl_cod_ajuste_cbenef_fenretec);
            this.groupBox2.Controls.Add(this.label17);
            this.groupBox2.Controls.Add(this.ctl_motivo_desoneracao_fenretec);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.label16);
            this.groupBox2.Controls.Add(this.label14);
            this.groupBox2.Controls.Add(this.ctl_fcp_fenretec);
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Controls.Add(this.ctl_reducao_base_calculo_fenretec);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.ctl_cst_fenretec);
            this.groupBox2.Controls.Add(this.ctl_cbenef_fenretec);
            this.groupBox2.Controls.Add(this.ctl_piscofins_fenretec);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.ctl_icms_fenretec);
            this.groupBox2.Controls.Add(this.ctl_cest_fenretec);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Controls.Add(this.ctl_ncm_fenretec);
            this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.ForeColor = System.Drawing.Color.Red;
            this.groupBox2.Location = new System.Drawing.Point(413, 58);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(385, 324);
            this.groupBox2.TabIndex = 1643;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Dados CTributária";
            // 
            // lblReducaoAliqCBS_fenretec
            // 
            this.lblReducaoAliqCBS_fenretec.AutoSize = true;
            this.lblReducaoAliqCBS_fenretec.Location = new System.Drawing.Point(256, 274);
            this.lblReducaoAliqCBS_fenretec.Name = "lblReducaoAliqCBS_fenretec";
            this.lblReducaoAliqCBS_fenretec.Size = new System.Drawing.Size(14, 13);
            this.lblReducaoAliqCBS_fenretec.TabIndex = 47;
            this.lblReducaoAliqCBS_fenretec.Text = "0";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(159, 274);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(91, 13);
            this.label31.TabIndex = 46;
            this.label31.Text = "Red. Aliq. CBS";
            // 
            // lblAliqCBS_fenretec
            // 
            this.lblAliqCBS_fenretec.AutoSize = true;
            this.lblAliqCBS_fenretec.Location = new System.Drawing.Point(83, 274);
            this.lblAliqCBS_fenretec.Name = "lblAliqCBS_fenretec";
            this.lblAliqCBS_fenretec.Size = new System.Drawing.Size(14, 13);
            this.lblAliqCBS_fenretec.TabIndex = 45;
            this.lblAliqCBS_fenretec.Text = "0";
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(16, 274);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(60, 13);
            this.label33.TabIndex = 44;
            this.label33.Text = "Aliq. CBS";
            // 
            // lblCClassTrib_fenretec
            // 
            this.lblCClassTrib_fenretec.AutoSize = true;
            this.lblCClassTrib_fenretec.Location = new System.Drawing.Point(255, 252);
            this.lblCClassTrib_fenretec.Name = "lblCClassTrib_fenretec";
            this.lblCClassTrib_fenretec.Size = new System.Drawing.Size(14, 13);
            this.lblCClassTrib_fenretec.TabIndex = 43;
            this.lblCClassTrib_fenretec.Text = "0";
            // 
            // lblCstCBS_fenretec
            // 
            this.lblCstCBS_fenretec.AutoSize = true;
            this.lblCstCBS_fenretec.Location = new System.Drawing.Point(82, 252);
            this.lblCstCBS_fenretec.Name = "lblCstCBS_fenretec";
            this.lblCstCBS_fenretec.Size = new System.Drawing.Size(14, 13);
            this.lblCstCBS_fenretec.TabIndex = 42;
            this.lblCstCBS_fenretec.Text = "0";
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(182, 252);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(67, 13);
            this.label36.TabIndex = 41;
            this.label36.Text = "CClassTrib";
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(27, 252);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(49, 13);
            this.label37.TabIndex = 40;
            this.label37.Text = "CstCBS";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(172, 79);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(35, 13);
            this.label23.TabIndex = 24;
            this.label23.Text = "CST:";
            // 
            // ctl_natureza_receita_fenretec
            // 
            this.ctl_natureza_receita_fenretec.AutoSize = true;
            this.ctl_natureza_receita_fenretec.Location = new System.Drawing.Point(106, 129);
            this.ctl_natureza_receita_fenretec.Name = "ctl_natureza_receita_fenretec";
            this.ctl_natureza_receita_fenretec.Size = new System.Drawing.Size(11, 13);
            this.ctl_natureza_receita_fenretec.TabIndex = 23;
            this.ctl_natureza_receita_fenretec.Text = ".";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(16, 129);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(66, 13);
            this.label21.TabIndex = 22;
            this.label21.Text = "Nat. Rec.:";
            // 
            // ctl_aliquota_icms_desoneracao_fenretec
            // 
            this.ctl_aliquota_icms_desoneracao_fenretec.AutoSize = true;
            this.ctl_aliquota_icms_desoneracao_fenretec.Location = new System.Drawing.Point(121, 226);
            this.ctl_aliquota_icms_desoneracao_fenretec.Name = "ctl_aliquota_icms_desoneracao_fenretec";
            this.ctl_aliquota_icms_desoneracao_fenretec.Size = new System.Drawing.Size(14, 13);
            this.ctl_aliquota_icms_desoneracao_fenretec.TabIndex = 21;
            this.ctl_aliquota_icms_desoneracao_fenretec.Text = "0";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(5, 226);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(110, 13);
            this.label18.TabIndex = 20;
            this.label18.Text = "Aliq. ICMS Deson.";
            // 
            // ctl_cod_ajuste_cbenef_fenretec
            // 
            this.ctl_cod_ajuste_cbenef_fenretec.AutoSize = true;
            this.ctl_cod_ajuste_cbenef_fenretec.Location = new System.Drawing.Point(274, 202);
            this.ctl_cod_ajuste_cbenef_fenretec.Name = "ctl_cod_ajuste_cbenef_fenretec";
            this.ctl_cod_ajuste_cbenef_fenretec.Size = new System.Drawing.Size(0, 13);
            this.ctl_cod_ajuste_cbenef_fenretec.TabIndex = 19;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(144, 202);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(124, 13);
            this.label17.TabIndex = 18;
            this.label17.Text = "Cod. Ajuste (cBenef)";
            // 
            // ctl_motivo_desoneracao_fenretec
            // 
            this.ctl_motivo_desoneracao_fenretec.AutoSize = true;
            this.ctl_motivo_desoneracao_fenretec.Location = new System.Drawing.Point(100, 202);
            this.ctl_motivo_desoneracao_fenretec.Name = "ctl_motivo_desoneracao_fenretec";
            this.ctl_motivo_desoneracao_fenretec.Size = new System.Drawing.Size(11, 13);
            this.ctl_motivo_desoneracao_fenretec.TabIndex = 17;
            this.ctl_motivo_desoneracao_fenretec.Text = ".";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(5, 202);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(89, 13);
            this.label8.TabIndex = 16;
            this.label8.Text = "Motivo Deson.";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(83, 202);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(11, 13);
            this.label16.TabIndex = 15;
            this.label16.Text = ".";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(44, 177);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(51, 13);
            this.label14.TabIndex = 14;
            this.label14.Text = "cBenef:";
            // 
            // ctl_fcp_fenretec
            // 
            this.ctl_fcp_fenretec.AutoSize = true;
            this.ctl_fcp_fenretec.Location = new System.Drawing.Point(102, 153);
            this.ctl_fcp_fenretec.Name = "ctl_fcp_fenretec";
            this.ctl_fcp_fenretec.Size = new System.Drawing.Size(14, 13);
            this.ctl_fcp_fenretec.TabIndex = 13;
            this.ctl_fcp_fenretec.Text = "0";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(44, 153);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(34, 13);
            this.label12.TabIndex = 12;
            this.label12.Text = "FCP:";
            // 
            // ctl_reducao_base_calculo_fenretec
            // 
            this.ctl_reducao_base_calculo_fenretec.AutoSize = true;
            this.ctl_reducao_base_calculo_fenretec.Location = new System.Drawing.Point(334, 79);
            this.ctl_reducao_base_calculo_fenretec.Name = "ctl_reducao_base_calculo_fenretec";
            this.ctl_reducao_base_calculo_fenretec.Size = new System.Drawing.Size(14, 13);
            this.ctl_reducao_base_calculo_fenretec.TabIndex = 11;
            this.ctl_reducao_base_calculo_fenretec.Text = "0";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(262, 79);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(66, 13);
            this.label9.TabIndex = 10;
            this.label9.Text = "Red.Base:";
            // 
            // ctl_cst_fenretec
            // 
            this.ctl_cst_fenretec.AutoSize = true;
            this.ctl_cst_fenretec.Location = new System.Drawing.Point(213, 79);
            this.ctl_cst_fenretec.Name = "ctl_cst_fenretec";
            this.ctl_cst_fenretec.Size = new System.Drawing.Size(14, 13);
            this.ctl_cst_fenretec.TabIndex = 9;
            this.ctl_cst_fenretec.Text = "0";
            // 
            // ctl_cbenef_fenretec
            // 
            this.ctl_cbenef_fenretec.AutoSize = true;
            this.ctl_cbenef_fenretec.Location = new System.Drawing.Point(101, 177);
            this.ctl_cbenef_fenretec.Name = "ctl_cbenef_fenretec";
            this.ctl_cbenef_fenretec.Size = new System.Drawing.Size(11, 13);
            this.ctl_cbenef_fenretec.TabIndex = 8;
            this.ctl_cbenef_fenretec.Text = ".";
            // 
            // ctl_piscofins_fenretec
            // 
            this.ctl_piscofins_fenretec.AutoSize = true;
            this.ctl_piscofins_fenretec.Location = new System.Drawing.Point(106, 102);
            this.ctl_piscofins_fenretec.Name = "ctl_piscofins_fenretec";
            this.ctl_piscofins_fenretec.Size = new System.Drawing.Size(11, 13);
            this.ctl_piscofins_fenretec.TabIndex = 7;
            this.ctl_piscofins_fenretec.Text = ".";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 102);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(82, 13);
            this.label6.TabIndex = 6;
            this.label6.Text = "PIS/COFINS:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(41, 79);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(41, 13);
            this.label7.TabIndex = 5;
            this.label7.Text = "ICMS:";
            // 
            // ctl_icms_fenretec
            // 
            this.ctl_icms_fenretec.AutoSize = true;
            this.ctl_icms_fenretec.Location = new System.Drawing.Point(106, 79);
            this.ctl_icms_fenretec.Name = "ctl_icms_fenretec";
            this.ctl_icms_fenretec.Size = new System.Drawing.Size(14, 13);
            this.ctl_icms_fenretec.TabIndex = 4;
            this.ctl_icms_fenretec.Text = "0";
            // 
            // ctl_cest_fenretec
            // 
            this.ctl_cest_fenretec.AutoSize = true;
            this.ctl_cest_fenretec.Location = new System.Drawing.Point(106, 57);
            this.ctl_cest_fenretec.Name = "ctl_cest_fenretec";
            this.ctl_cest_fenretec.Size = new System.Drawing.Size(0, 13);
            this.ctl_cest_fenretec.TabIndex = 3;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(44, 57);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(43, 13);
            this.label10.TabIndex = 2;
            this.label10.Text = "CEST:";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(43, 33);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(38, 13);
            this.label11.TabIndex = 1;
            this.label11.Text = "NCM:";
            // 
            // ctl_ncm_fenretec
            // 
            this.ctl_ncm_fenretec.AutoSize = true;
            this.ctl_ncm_fenretec.Location = new System.Drawing.Point(106, 33);
            this.ctl_ncm_fenretec.Name = "ctl_ncm_fenretec";
            this.ctl_ncm_fenretec.Size = new System.Drawing.Size(0, 13);
            this.ctl_ncm_fenretec.TabIndex = 0;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.gridDivergencias);
            this.groupBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox3.Location = new System.Drawing.Point(14, 388);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(800, 183);
            this.groupBox3.TabIndex = 1644;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Dados Divergentes";
            // 
            // ctl_cst_pis_cofins_entrada
            // 
            this.ctl_cst_pis_cofins_entrada.AutoSize = true;
            this.ctl_cst_pis_cofins_entrada.Location = new System.Drawing.Point(571, 590);
            this.ctl_cst_pis_cofins_entrada.Name = "ctl_cst_pis_cofins_entrada";
            this.ctl_cst_pis_cofins_entrada.Size = new System.Drawing.Size(133, 13);
            this.ctl_cst_pis_cofins_entrada.TabIndex = 1646;
            this.ctl_cst_pis_cofins_entrada.Text = "ctl_cst_pis_cofins_entrada";
            this.ctl_cst_pis_cofins_entrada.Visible = false;
            // 
            // ctl_cst_pis_cofins_saida
            // 
            this.ctl_cst_pis_cofins_saida.AutoSize = true;
            this.ctl_cst_pis_cofins_saida.Location = new System.Drawing.Point(571, 606);
            this.ctl_cst_pis_cofins_saida.Name = "ctl_cst_pis_cofins_saida";
            this.ctl_cst_pis_cofins_saida.Size = new System.Drawing.Size(122, 13);
            this.ctl_cst_pis_cofins_saida.TabIndex = 1647;
            this.ctl_cst_pis_cofins_saida.Text = "ctl_cst_pis_cofins_saida";
            this.ctl_cst_pis_cofins_saida.Visible = false;
            // 
            // ctl_cfop_saida
            // 
            this.ctl_cfop_saida.AutoSize = true;
            this.ctl_cfop_saida.Location = new System.Drawing.Point(571, 574);
            this.ctl_cfop_saida.Name = "ctl_cfop_saida";
            this.ctl_cfop_saida.Size = new System.Drawing.Size(76, 13);
            this.ctl_cfop_saida.TabIndex = 1648;
            this.ctl_cfop_saida.Text = "ctl_cfop_saida";
            this.ctl_cfop_saida.Visible = false;
            // 
            // lblAliqIBS_atual
            // 
            this.lblAliqIBS_atual.AutoSize = true;
            this.lblAliqIBS_atual.Location = new System.Drawing.Point(113, 296);
            this.lblAliqIBS_atual.Name = "lblAliqIBS_atual";
            this.lblAliqIBS_atual.Size = new System.Drawing.Size(14, 13);
            this.lblAliqIBS_atual.TabIndex = 41;
            this.lblAliqIBS_atual.Text = "0";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(46, 296);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(56, 13);
            this.label32.TabIndex = 40;
            this.label32.Text = "Aliq. IBS";
            // 
            // lblAliqIBS_fenretec
            // 
            this.lblAliqIBS_fenretec.AutoSize = true;
            this.lblAliqIBS_fenretec.Location = new System.Drawing.Point(83, 296);
            this.lblAliqIBS_fenretec.Name = "lblAliqIBS_fenretec";
            this.lblAliqIBS_fenretec.Size = new System.Drawing.Size(14, 13);
            this.lblAliqIBS_fenretec.TabIndex = 49;
            this.lblAliqIBS_fenretec.Text = "0";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(16, 296);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(56, 13);
            this.label34.TabIndex = 48;
            this.label34.Text = "Aliq. IBS";
            // 
            // FrmProdutoSincronizacaoPelteZo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(824, 628);
            this.Controls.Add(this.ctl_cfop_saida);
            this.Controls.Add(this.ctl_cst_pis_cofins_saida);
            this.Controls.Add(this.ctl_cst_pis_cofins_entrada);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnRelatorio);
            this.Controls.Add(this.btnSair);
            this.Controls.Add(this.btnSalvar);
            this.Controls.Add(this.lbl_ean_principal);
            this.Controls.Add(this.lbl_nome_produto);
            this.Controls.Add(this.lbl_ean);
            this.Controls.Add(this.lbl_descricao);
            this.Controls.Add(this.ctl_produto_id);
            this.Controls.Add(this.lbl_produto_id);
            this.KeyPreview = true;
            this.Name = "FrmProdutoSincronizacaoPelteZo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Sincronização de Produto - CTributária";
            this.Load += new System.EventHandler(this.FrmProdutoSincronizacaoPelteZo_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridDivergencias)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        private System.Windows.Forms.Label lbl_ean;
        private System.Windows.Forms.Label lbl_descricao;
        private System.Windows.Forms.TextBox ctl_produto_id;
        private System.Windows.Forms.Label lbl_produto_id;
        private System.Windows.Forms.Label lbl_nome_produto;
        private System.Windows.Forms.Label lbl_ean_principal;
        private System.Windows.Forms.DataGridView gridDivergencias;
        public System.Windows.Forms.Button btnSair;
        public System.Windows.Forms.Button btnSalvar;
        public System.Windows.Forms.Button btnRelatorio;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label ctl_piscofins_atual;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label ctl_icms_atual;
        private System.Windows.Forms.Label ctl_cest_atual;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label ctl_ncm_atual;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label ctl_piscofins_fenretec;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label ctl_icms_fenretec;
        private System.Windows.Forms.Label ctl_cest_fenretec;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label ctl_ncm_fenretec;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label ctl_cst_atual;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label ctl_cst_fenretec;
        private System.Windows.Forms.Label ctl_cbenef_fenretec;
        private System.Windows.Forms.Label ctl_reducao_base_calculo_atual;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label ctl_reducao_base_calculo_fenretec;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label ctl_fcp_atual;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label ctl_fcp_fenretec;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label ctl_aliquota_icms_desoneracao_atual;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label ctl_cod_ajuste_cbenef_atual;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label ctl_motivo_desoneracao_atual;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label ctl_cbenef_atual;
        private System.Windows.Forms.Label ctl_aliquota_icms_desoneracao_fenretec;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label ctl_cod_ajuste_cbenef_fenretec;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label ctl_motivo_desoneracao_fenretec;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label ctl_natureza_receita_atual;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label ctl_natureza_receita_fenretec;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label ctl_cst_pis_cofins_entrada;
        private System.Windows.Forms.Label ctl_cst_pis_cofins_saida;
        private System.Windows.Forms.Label ctl_cfop_saida;
        private System.Windows.Forms.Label lblReducaoAliqCBS_atual;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label lblAliqCBS_atual;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label lblCClassTrib_atual;
        private System.Windows.Forms.Label lblCstCBS_Atual;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label lblReducaoAliqCBS_fenretec;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label lblAliqCBS_fenretec;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label lblCClassTrib_fenretec;
        private System.Windows.Forms.Label lblCstCBS_fenretec;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label lblAliqIBS_atual;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label lblAliqIBS_fenretec;
        private System.Windows.Forms.Label label34;
    }
}
