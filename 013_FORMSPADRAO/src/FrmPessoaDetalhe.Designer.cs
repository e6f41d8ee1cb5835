namespace FORMSPADRAO
{
    public partial class FrmPessoaDetalhe : FrmCadPadraoDetalhes
    {
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponentPart2()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPessoaDetalhe));
            this.lbl_pis.Size = new System.Drawing.Size(129, 20);
            this.lbl_pis.TabIndex = 55;
            this.lbl_pis.Text = "Pis";
            this.lbl_pis.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_rg
            // 
            this.ctl_rg.BackColor = System.Drawing.Color.White;
            this.ctl_rg.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_rg.Location = new System.Drawing.Point(174, 50);
            this.ctl_rg.MaxLength = 60;
            this.ctl_rg.Name = "ctl_rg";
            this.ctl_rg.Size = new System.Drawing.Size(126, 20);
            this.ctl_rg.TabIndex = 14;
            // 
            // lbl_rg
            // 
            this.lbl_rg.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_rg.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_rg.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_rg.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_rg.ForeColor = System.Drawing.Color.Black;
            this.lbl_rg.Location = new System.Drawing.Point(39, 50);
            this.lbl_rg.Name = "lbl_rg";
            this.lbl_rg.Size = new System.Drawing.Size(129, 19);
            this.lbl_rg.TabIndex = 53;
            this.lbl_rg.Text = "RG";
            this.lbl_rg.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_orgao_emissor_rg
            // 
            this.ctl_orgao_emissor_rg.BackColor = System.Drawing.Color.White;
            this.ctl_orgao_emissor_rg.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_orgao_emissor_rg.Location = new System.Drawing.Point(447, 49);
            this.ctl_orgao_emissor_rg.MaxLength = 60;
            this.ctl_orgao_emissor_rg.Name = "ctl_orgao_emissor_rg";
            this.ctl_orgao_emissor_rg.Size = new System.Drawing.Size(92, 20);
            this.ctl_orgao_emissor_rg.TabIndex = 15;
            // 
            // lbl_orgao_emissor_rg
            // 
            this.lbl_orgao_emissor_rg.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_orgao_emissor_rg.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_orgao_emissor_rg.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_orgao_emissor_rg.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_orgao_emissor_rg.ForeColor = System.Drawing.Color.Black;
            this.lbl_orgao_emissor_rg.Location = new System.Drawing.Point(308, 48);
            this.lbl_orgao_emissor_rg.Name = "lbl_orgao_emissor_rg";
            this.lbl_orgao_emissor_rg.Size = new System.Drawing.Size(129, 20);
            this.lbl_orgao_emissor_rg.TabIndex = 51;
            this.lbl_orgao_emissor_rg.Text = "Orgão Emissor";
            this.lbl_orgao_emissor_rg.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_im
            // 
            this.ctl_im.Location = new System.Drawing.Point(448, 18);
            this.ctl_im.Name = "ctl_im";
            this.ctl_im.Size = new System.Drawing.Size(126, 20);
            this.ctl_im.TabIndex = 13;
            // 
            // lbl_im
            // 
            this.lbl_im.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_im.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_im.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_im.ForeColor = System.Drawing.Color.Black;
            this.lbl_im.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_im.Location = new System.Drawing.Point(308, 18);
            this.lbl_im.Name = "lbl_im";
            this.lbl_im.Size = new System.Drawing.Size(129, 20);
            this.lbl_im.TabIndex = 49;
            this.lbl_im.Text = "Inscrição Municipal";
            this.lbl_im.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_ie
            // 
            this.ctl_ie.BackColor = System.Drawing.Color.White;
            this.ctl_ie.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_ie.Location = new System.Drawing.Point(174, 18);
            this.ctl_ie.MaxLength = 60;
            this.ctl_ie.Name = "ctl_ie";
            this.ctl_ie.Size = new System.Drawing.Size(126, 20);
            this.ctl_ie.TabIndex = 12;
            this.ctl_ie.Leave += new System.EventHandler(this.txtIe_Leave);
            // 
            // lbl_ie
            // 
            this.lbl_ie.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_ie.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_ie.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_ie.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_ie.ForeColor = System.Drawing.Color.Black;
            this.lbl_ie.Location = new System.Drawing.Point(39, 18);
            this.lbl_ie.Name = "lbl_ie";
            this.lbl_ie.Size = new System.Drawing.Size(129, 20);
            this.lbl_ie.TabIndex = 47;
            this.lbl_ie.Text = "Inscrição Estadual";
            this.lbl_ie.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tabContato
            // 
            this.tabContato.Controls.Add(this.ctl_skype);
            this.tabContato.Controls.Add(this.lbl_skype);
            this.tabContato.Controls.Add(this.ctl_linkedin);
            this.tabContato.Controls.Add(this.lbl_linkedin);
            this.tabContato.Controls.Add(this.ctl_site);
            this.tabContato.Controls.Add(this.lbl_site);
            this.tabContato.Controls.Add(this.ctl_email);
            this.tabContato.Controls.Add(this.lbl_email);
            this.tabContato.Controls.Add(this.ctl_whatsapp);
            this.tabContato.Controls.Add(this.lbl_whatsapp);
            this.tabContato.Controls.Add(this.ctl_facebook);
            this.tabContato.Controls.Add(this.lbl_facebook);
            this.tabContato.Controls.Add(this.ctl_telefone_comercial);
            this.tabContato.Controls.Add(this.lbl_telefone_comercial);
            this.tabContato.Controls.Add(this.ctl_telefone_residencial);
            this.tabContato.Controls.Add(this.lbl_telefone_residencial);
            this.tabContato.Controls.Add(this.ctl_telefone_celular);
            this.tabContato.Controls.Add(this.lbl_telefone_celular);
            this.tabContato.Controls.Add(this.ctl_nome_contato);
            this.tabContato.Controls.Add(this.lbl_nome_contato);
            this.tabContato.Location = new System.Drawing.Point(4, 22);
            this.tabContato.Name = "tabContato";
            this.tabContato.Padding = new System.Windows.Forms.Padding(3);
            this.tabContato.Size = new System.Drawing.Size(941, 375);
            this.tabContato.TabIndex = 2;
            this.tabContato.Text = "Contato";
            this.tabContato.UseVisualStyleBackColor = true;
            // 
            // ctl_skype
            // 
            this.ctl_skype.BackColor = System.Drawing.Color.White;
            this.ctl_skype.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_skype.Location = new System.Drawing.Point(110, 259);
            this.ctl_skype.MaxLength = 60;
            this.ctl_skype.Name = "ctl_skype";
            this.ctl_skype.Size = new System.Drawing.Size(204, 20);
            this.ctl_skype.TabIndex = 32;
            // 
            // lbl_skype
            // 
            this.lbl_skype.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_skype.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_skype.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_skype.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_skype.ForeColor = System.Drawing.Color.Black;
            this.lbl_skype.Location = new System.Drawing.Point(39, 258);
            this.lbl_skype.Name = "lbl_skype";
            this.lbl_skype.Size = new System.Drawing.Size(65, 20);
            this.lbl_skype.TabIndex = 53;
            this.lbl_skype.Text = "Skype";
            this.lbl_skype.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_linkedin
            // 
            this.ctl_linkedin.BackColor = System.Drawing.Color.White;
            this.ctl_linkedin.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_linkedin.Location = new System.Drawing.Point(110, 233);
            this.ctl_linkedin.MaxLength = 60;
            this.ctl_linkedin.Name = "ctl_linkedin";
            this.ctl_linkedin.Size = new System.Drawing.Size(204, 20);
            this.ctl_linkedin.TabIndex = 31;
            // 
            // lbl_linkedin
            // 
            this.lbl_linkedin.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_linkedin.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_linkedin.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_linkedin.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_linkedin.ForeColor = System.Drawing.Color.Black;
            this.lbl_linkedin.Location = new System.Drawing.Point(39, 232);
            this.lbl_linkedin.Name = "lbl_linkedin";
            this.lbl_linkedin.Size = new System.Drawing.Size(65, 20);
            this.lbl_linkedin.TabIndex = 51;
            this.lbl_linkedin.Text = "Linkedin";
            this.lbl_linkedin.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_site
            // 
            this.ctl_site.BackColor = System.Drawing.Color.White;
            this.ctl_site.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_site.Location = new System.Drawing.Point(110, 207);
            this.ctl_site.MaxLength = 60;
            this.ctl_site.Name = "ctl_site";
            this.ctl_site.Size = new System.Drawing.Size(204, 20);
            this.ctl_site.TabIndex = 30;
            // 
            // lbl_site
            // 
            this.lbl_site.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_site.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_site.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_site.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_site.ForeColor = System.Drawing.Color.Black;
            this.lbl_site.Location = new System.Drawing.Point(39, 206);
            this.lbl_site.Name = "lbl_site";
            this.lbl_site.Size = new System.Drawing.Size(65, 20);
            this.lbl_site.TabIndex = 49;
            this.lbl_site.Text = "Site";
            this.lbl_site.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_email
            // 
            this.ctl_email.BackColor = System.Drawing.Color.White;
            this.ctl_email.Location = new System.Drawing.Point(110, 181);
            this.ctl_email.MaxLength = 60;
            this.ctl_email.Name = "ctl_email";
            this.ctl_email.Size = new System.Drawing.Size(204, 20);
            this.ctl_email.TabIndex = 29;
            // 
            // lbl_email
            // 
            this.lbl_email.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_email.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_email.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_email.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_email.ForeColor = System.Drawing.Color.Black;
            this.lbl_email.Location = new System.Drawing.Point(39, 180);
            this.lbl_email.Name = "lbl_email";
            this.lbl_email.Size = new System.Drawing.Size(65, 20);
            this.lbl_email.TabIndex = 47;
            this.lbl_email.Text = "Email";
            this.lbl_email.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_whatsapp
            // 
            this.ctl_whatsapp.BackColor = System.Drawing.Color.White;
            this.ctl_whatsapp.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_whatsapp.Location = new System.Drawing.Point(110, 155);
            this.ctl_whatsapp.MaxLength = 60;
            this.ctl_whatsapp.Name = "ctl_whatsapp";
            this.ctl_whatsapp.Size = new System.Drawing.Size(122, 20);
            this.ctl_whatsapp.TabIndex = 28;
            // 
            // lbl_whatsapp
            // 
            this.lbl_whatsapp.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_whatsapp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_whatsapp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_whatsapp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_whatsapp.ForeColor = System.Drawing.Color.Black;
            this.lbl_whatsapp.Location = new System.Drawing.Point(39, 154);
            this.lbl_whatsapp.Name = "lbl_whatsapp";
            this.lbl_whatsapp.Size = new System.Drawing.Size(65, 20);
            this.lbl_whatsapp.TabIndex = 45;
            this.lbl_whatsapp.Text = "Whatsapp";
            this.lbl_whatsapp.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_facebook
            // 
            this.ctl_facebook.BackColor = System.Drawing.Color.White;
            this.ctl_facebook.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_facebook.Location = new System.Drawing.Point(110, 129);
            this.ctl_facebook.MaxLength = 60;
            this.ctl_facebook.Name = "ctl_facebook";
            this.ctl_facebook.Size = new System.Drawing.Size(204, 20);
            this.ctl_facebook.TabIndex = 27;
            // 
            // lbl_facebook
            // 
            this.lbl_facebook.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_facebook.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_facebook.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_facebook.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_facebook.ForeColor = System.Drawing.Color.Black;
            this.lbl_facebook.Location = new System.Drawing.Point(39, 128);
            this.lbl_facebook.Name = "lbl_facebook";
            this.lbl_facebook.Size = new System.Drawing.Size(65, 20);
            this.lbl_facebook.TabIndex = 43;
            this.lbl_facebook.Text = "Facebook";
            this.lbl_facebook.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_telefone_comercial
            // 
            this.ctl_telefone_comercial.BackColor = System.Drawing.Color.White;
            this.ctl_telefone_comercial.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_telefone_comercial.Location = new System.Drawing.Point(110, 103);
            this.ctl_telefone_comercial.MaxLength = 60;
            this.ctl_telefone_comercial.Name = "ctl_telefone_comercial";
            this.ctl_telefone_comercial.Size = new System.Drawing.Size(122, 20);
            this.ctl_telefone_comercial.TabIndex = 26;
            // 
            // lbl_telefone_comercial
            // 
            this.lbl_telefone_comercial.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_telefone_comercial.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_telefone_comercial.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_telefone_comercial.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_telefone_comercial.ForeColor = System.Drawing.Color.Black;
            this.lbl_telefone_comercial.Location = new System.Drawing.Point(39, 102);
            this.lbl_telefone_comercial.Name = "lbl_telefone_comercial";
            this.lbl_telefone_comercial.Size = new System.Drawing.Size(65, 20);
            this.lbl_telefone_comercial.TabIndex = 41;
            this.lbl_telefone_comercial.Text = "Comercial";
            this.lbl_telefone_comercial.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_telefone_residencial
            // 
            this.ctl_telefone_residencial.BackColor = System.Drawing.Color.White;
            this.ctl_telefone_residencial.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_telefone_residencial.Location = new System.Drawing.Point(110, 77);
            this.ctl_telefone_residencial.MaxLength = 60;
            this.ctl_telefone_residencial.Name = "ctl_telefone_residencial";
            this.ctl_telefone_residencial.Size = new System.Drawing.Size(122, 20);
            this.ctl_telefone_residencial.TabIndex = 25;
            // 
            // lbl_telefone_residencial
            // 
            this.lbl_telefone_residencial.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_telefone_residencial.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_telefone_residencial.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_telefone_residencial.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_telefone_residencial.ForeColor = System.Drawing.Color.Black;
            this.lbl_telefone_residencial.Location = new System.Drawing.Point(39, 76);
            this.lbl_telefone_residencial.Name = "lbl_telefone_residencial";
            this.lbl_telefone_residencial.Size = new System.Drawing.Size(65, 20);
            this.lbl_telefone_residencial.TabIndex = 39;
            this.lbl_telefone_residencial.Text = "Residencial";
            this.lbl_telefone_residencial.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_telefone_celular
            // 
            this.ctl_telefone_celular.BackColor = System.Drawing.Color.White;
            this.ctl_telefone_celular.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_telefone_celular.Location = new System.Drawing.Point(110, 51);
            this.ctl_telefone_celular.MaxLength = 60;
            this.ctl_telefone_celular.Name = "ctl_telefone_celular";
            this.ctl_telefone_celular.Size = new System.Drawing.Size(122, 20);
            this.ctl_telefone_celular.TabIndex = 24;
            // 
            // lbl_telefone_celular
            // 
            this.lbl_telefone_celular.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_telefone_celular.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_telefone_celular.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_telefone_celular.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_telefone_celular.ForeColor = System.Drawing.Color.Black;
            this.lbl_telefone_celular.Location = new System.Drawing.Point(39, 50);
            this.lbl_telefone_celular.Name = "lbl_telefone_celular";
            this.lbl_telefone_celular.Size = new System.Drawing.Size(65, 20);
            this.lbl_telefone_celular.TabIndex = 37;
            this.lbl_telefone_celular.Text = "Celular";
            this.lbl_telefone_celular.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_nome_contato
            // 
            this.ctl_nome_contato.BackColor = System.Drawing.Color.White;
            this.ctl_nome_contato.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_nome_contato.Location = new System.Drawing.Point(110, 25);
            this.ctl_nome_contato.MaxLength = 60;
            this.ctl_nome_contato.Name = "ctl_nome_contato";
            this.ctl_nome_contato.Size = new System.Drawing.Size(365, 20);
            this.ctl_nome_contato.TabIndex = 23;
            // 
            // lbl_nome_contato
            // 
            this.lbl_nome_contato.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_nome_contato.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_nome_contato.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_nome_contato.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_nome_contato.ForeColor = System.Drawing.Color.Black;
            this.lbl_nome_contato.Location = new System.Drawing.Point(39, 24);
            this.lbl_nome_contato.Name = "lbl_nome_contato";
            this.lbl_nome_contato.Size = new System.Drawing.Size(65, 20);
            this.lbl_nome_contato.TabIndex = 35;
            this.lbl_nome_contato.Text = "Nome";
            this.lbl_nome_contato.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tabInformacao
            // 
            this.tabInformacao.Controls.Add(this.gbVendedor);
            this.tabInformacao.Controls.Add(this.button15);
            this.tabInformacao.Controls.Add(this.button14);
            this.tabInformacao.Controls.Add(this.ctl_data_demissao);
            this.tabInformacao.Controls.Add(this.btnLimpaDepartamento);
            this.tabInformacao.Controls.Add(this.ctl_data_admissao);
            this.tabInformacao.Controls.Add(this.ctl_data_nascimento);
            this.tabInformacao.Controls.Add(this.ctl_ramo_atividade_id);
            this.tabInformacao.Controls.Add(this.lbl_ramo_atividade_id);
            this.tabInformacao.Controls.Add(this.ctl_departamento_id);
            this.tabInformacao.Controls.Add(this.lbl_departamento_id);
            this.tabInformacao.Controls.Add(this.ctl_escolaridade);
            this.tabInformacao.Controls.Add(this.lbl_escolaridade);
            this.tabInformacao.Controls.Add(this.lbl_observacao);
            this.tabInformacao.Controls.Add(this.ctl_observacao);
            this.tabInformacao.Controls.Add(this.ctl_quantidade_filhos);
            this.tabInformacao.Controls.Add(this.lbl_quantidade_filhos);
            this.tabInformacao.Controls.Add(this.ctl_nome_conjuge);
            this.tabInformacao.Controls.Add(this.lbl_nome_conjuge);
            this.tabInformacao.Controls.Add(this.ctl_tipo_sanguineo);
            this.tabInformacao.Controls.Add(this.lbl_tipo_sanguineo);
            this.tabInformacao.Controls.Add(this.ctl_naturalidade);
            this.tabInformacao.Controls.Add(this.lbl_naturalidade);
            this.tabInformacao.Controls.Add(this.lbl_data_demissao);
            this.tabInformacao.Controls.Add(this.lbl_data_admissao);
            this.tabInformacao.Controls.Add(this.ctl_cargo_id);
            this.tabInformacao.Controls.Add(this.lbl_cargo_id);
            this.tabInformacao.Controls.Add(this.lbl_renda_mensal);
            this.tabInformacao.Controls.Add(this.ctl_local_trabalho);
            this.tabInformacao.Controls.Add(this.lbl_local_trabalho);
            this.tabInformacao.Controls.Add(this.ctl_nome_mae);
            this.tabInformacao.Controls.Add(this.lbl_nome_mae);
            this.tabInformacao.Controls.Add(this.ctl_nome_pai);
            this.tabInformacao.Controls.Add(this.lbl_nome_pai);
            this.tabInformacao.Controls.Add(this.lbl_data_nascimento);
            this.tabInformacao.Controls.Add(this.lbl_data_ultimacompra);
            this.tabInformacao.Controls.Add(this.ctl_data_ultimacompra);
            this.tabInformacao.Controls.Add(this.lbl_data_ultimavenda);
            this.tabInformacao.Controls.Add(this.ctl_data_ultimavenda);
            this.tabInformacao.Controls.Add(this.ctl_renda_mensal);
            this.tabInformacao.Location = new System.Drawing.Point(4, 22);
            this.tabInformacao.Name = "tabInformacao";
            this.tabInformacao.Padding = new System.Windows.Forms.Padding(3);
            this.tabInformacao.Size = new System.Drawing.Size(941, 375);
            this.tabInformacao.TabIndex = 3;
            this.tabInformacao.Text = "Informação";
            this.tabInformacao.UseVisualStyleBackColor = true;
            // 
            // gbVendedor
            // 
            this.gbVendedor.Controls.Add(this.ctl_comissao_venda);
            this.gbVendedor.Controls.Add(this.ctl_senha_farmacia_popular);
            this.gbVendedor.Controls.Add(this.lbl_senha_farmacia_popular);
            this.gbVendedor.Controls.Add(this.lbl_comissao_venda);
            this.gbVendedor.Controls.Add(this.lbl_login_palm);
            this.gbVendedor.Controls.Add(this.ctl_login_palm);
            this.gbVendedor.Controls.Add(this.lbl_senha_palm);
            this.gbVendedor.Controls.Add(this.ctl_senha_palm);
            this.gbVendedor.Location = new System.Drawing.Point(458, 273);
            this.gbVendedor.Name = "gbVendedor";
            this.gbVendedor.Size = new System.Drawing.Size(476, 88);
            this.gbVendedor.TabIndex = 1568;
            this.gbVendedor.TabStop = false;
            this.gbVendedor.Text = "Dados Vendedor";
            this.gbVendedor.Visible = false;
            // 
            // ctl_comissao_venda
            // 
            this.ctl_comissao_venda.CustomFormat = "0:0";
            this.ctl_comissao_venda.Format = MaskedNumber.MaskedNumberFormat.Currency;
            this.ctl_comissao_venda.Location = new System.Drawing.Point(109, 18);
            this.ctl_comissao_venda.Name = "ctl_comissao_venda";
            this.ctl_comissao_venda.Size = new System.Drawing.Size(69, 20);
            this.ctl_comissao_venda.TabIndex = 89;
            this.ctl_comissao_venda.Text = "0,00";
            this.ctl_comissao_venda.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ctl_senha_farmacia_popular
            // 
            this.ctl_senha_farmacia_popular.Location = new System.Drawing.Point(131, 65);
            this.ctl_senha_farmacia_popular.MaxLength = 20;
            this.ctl_senha_farmacia_popular.Name = "ctl_senha_farmacia_popular";
            this.ctl_senha_farmacia_popular.PasswordChar = '#';
            this.ctl_senha_farmacia_popular.Size = new System.Drawing.Size(105, 20);
            this.ctl_senha_farmacia_popular.TabIndex = 1576;
            // 
            // lbl_senha_farmacia_popular
            // 
            this.lbl_senha_farmacia_popular.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_senha_farmacia_popular.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_senha_farmacia_popular.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_senha_farmacia_popular.ForeColor = System.Drawing.Color.Black;
            this.lbl_senha_farmacia_popular.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_senha_farmacia_popular.Location = new System.Drawing.Point(8, 65);
            this.lbl_senha_farmacia_popular.Name = "lbl_senha_farmacia_popular";
            this.lbl_senha_farmacia_popular.Size = new System.Drawing.Size(117, 20);
            this.lbl_senha_farmacia_popular.TabIndex = 1577;
            this.lbl_senha_farmacia_popular.Text = "Senha Farmácia Pop.";
            this.lbl_senha_farmacia_popular.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_comissao_venda
            // 
            this.lbl_comissao_venda.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_comissao_venda.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_comissao_venda.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_comissao_venda.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_comissao_venda.ForeColor = System.Drawing.Color.Black;
            this.lbl_comissao_venda.Location = new System.Drawing.Point(8, 18);
            this.lbl_comissao_venda.Name = "lbl_comissao_venda";
            this.lbl_comissao_venda.Size = new System.Drawing.Size(96, 20);
            this.lbl_comissao_venda.TabIndex = 88;
            this.lbl_comissao_venda.Text = "Comissão";
            this.lbl_comissao_venda.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_login_palm
            // 
            this.lbl_login_palm.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_login_palm.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_login_palm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_login_palm.ForeColor = System.Drawing.Color.Black;
            this.lbl_login_palm.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_login_palm.Location = new System.Drawing.Point(8, 41);
            this.lbl_login_palm.Name = "lbl_login_palm";
            this.lbl_login_palm.Size = new System.Drawing.Size(96, 20);
            this.lbl_login_palm.TabIndex = 93;
            this.lbl_login_palm.Text = "Login SmartPhone";
            this.lbl_login_palm.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_login_palm
            // 
            this.ctl_login_palm.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_login_palm.Location = new System.Drawing.Point(108, 41);
            this.ctl_login_palm.MaxLength = 20;
            this.ctl_login_palm.Name = "ctl_login_palm";
            this.ctl_login_palm.Size = new System.Drawing.Size(131, 20);
            this.ctl_login_palm.TabIndex = 92;
            // 
            // lbl_senha_palm
            // 
            this.lbl_senha_palm.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_senha_palm.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_senha_palm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_senha_palm.ForeColor = System.Drawing.Color.Black;
            this.lbl_senha_palm.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_senha_palm.Location = new System.Drawing.Point(244, 39);
            this.lbl_senha_palm.Name = "lbl_senha_palm";
            this.lbl_senha_palm.Size = new System.Drawing.Size(129, 20);
            this.lbl_senha_palm.TabIndex = 95;
            this.lbl_senha_palm.Text = "Senha SmartPhone/PDV";
            this.lbl_senha_palm.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_senha_palm
            // 
            this.ctl_senha_palm.Location = new System.Drawing.Point(380, 40);
            this.ctl_senha_palm.MaxLength = 20;
            this.ctl_senha_palm.Name = "ctl_senha_palm";
            this.ctl_senha_palm.PasswordChar = '#';
            this.ctl_senha_palm.Size = new System.Drawing.Size(91, 20);
            this.ctl_senha_palm.TabIndex = 94;
            // 
            // button15
            // 
            this.button15.Image = ((System.Drawing.Image)(resources.GetObject("button15.Image")));
            this.button15.Location = new System.Drawing.Point(414, 215);
            this.button15.Margin = new System.Windows.Forms.Padding(2);
            this.button15.Name = "button15";
            this.button15.Size = new System.Drawing.Size(27, 20);
            this.button15.TabIndex = 1566;
            this.button15.UseVisualStyleBackColor = true;
            this.button15.Click += new System.EventHandler(this.button15_Click);
            // 
            // button14
            // 
            this.button14.Image = ((System.Drawing.Image)(resources.GetObject("button14.Image")));
            this.button14.Location = new System.Drawing.Point(413, 342);
            this.button14.Margin = new System.Windows.Forms.Padding(2);
            this.button14.Name = "button14";
            this.button14.Size = new System.Drawing.Size(27, 20);
            this.button14.TabIndex = 1565;
            this.button14.UseVisualStyleBackColor = true;
            this.button14.Click += new System.EventHandler(this.button14_Click);
            // 
            // ctl_data_demissao
            // 
            this.ctl_data_demissao.Location = new System.Drawing.Point(568, 193);
            this.ctl_data_demissao.Mask = "00/00/0000";
            this.ctl_data_demissao.Name = "ctl_data_demissao";
            this.ctl_data_demissao.Size = new System.Drawing.Size(69, 20);
            this.ctl_data_demissao.TabIndex = 8;
            this.ctl_data_demissao.ValidatingType = typeof(System.DateTime);
            // 
            // btnLimpaDepartamento
            // 
            this.btnLimpaDepartamento.Image = ((System.Drawing.Image)(resources.GetObject("btnLimpaDepartamento.Image")));
            this.btnLimpaDepartamento.Location = new System.Drawing.Point(413, 104);
            this.btnLimpaDepartamento.Margin = new System.Windows.Forms.Padding(2);
            this.btnLimpaDepartamento.Name = "btnLimpaDepartamento";
            this.btnLimpaDepartamento.Size = new System.Drawing.Size(27, 20);
            this.btnLimpaDepartamento.TabIndex = 1567;
            this.btnLimpaDepartamento.UseVisualStyleBackColor = true;
            this.btnLimpaDepartamento.Visible = false;
            this.btnLimpaDepartamento.Click += new System.EventHandler(this.button9_Click);
            // 
            // ctl_data_admissao
            // 
            this.ctl_data_admissao.Location = new System.Drawing.Point(144, 248);
            this.ctl_data_admissao.Mask = "00/00/0000";
            this.ctl_data_admissao.Name = "ctl_data_admissao";
            this.ctl_data_admissao.Size = new System.Drawing.Size(69, 20);
            this.ctl_data_admissao.TabIndex = 7;
            this.ctl_data_admissao.ValidatingType = typeof(System.DateTime);
            // 
            // ctl_data_nascimento
            // 
            this.ctl_data_nascimento.Location = new System.Drawing.Point(567, 106);
            this.ctl_data_nascimento.Mask = "00/00/0000";
            this.ctl_data_nascimento.Name = "ctl_data_nascimento";
            this.ctl_data_nascimento.Size = new System.Drawing.Size(69, 20);
            this.ctl_data_nascimento.TabIndex = 1;
            this.ctl_data_nascimento.ValidatingType = typeof(System.DateTime);
            // 
            // ctl_ramo_atividade_id
            // 
            this.ctl_ramo_atividade_id.FormattingEnabled = true;
            this.ctl_ramo_atividade_id.Location = new System.Drawing.Point(144, 343);
            this.ctl_ramo_atividade_id.Name = "ctl_ramo_atividade_id";
            this.ctl_ramo_atividade_id.Size = new System.Drawing.Size(264, 21);
            this.ctl_ramo_atividade_id.TabIndex = 14;
            // 
            // lbl_ramo_atividade_id
            // 
            this.lbl_ramo_atividade_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_ramo_atividade_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_ramo_atividade_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_ramo_atividade_id.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_ramo_atividade_id.ForeColor = System.Drawing.Color.Black;
            this.lbl_ramo_atividade_id.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbl_ramo_atividade_id.Location = new System.Drawing.Point(9, 345);
            this.lbl_ramo_atividade_id.Name = "lbl_ramo_atividade_id";
            this.lbl_ramo_atividade_id.Size = new System.Drawing.Size(129, 20);
            this.lbl_ramo_atividade_id.TabIndex = 178;
            this.lbl_ramo_atividade_id.Text = "Ramo de Atividade";
            this.lbl_ramo_atividade_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_departamento_id
            // 
            this.ctl_departamento_id.FormattingEnabled = true;
            this.ctl_departamento_id.Location = new System.Drawing.Point(144, 105);
            this.ctl_departamento_id.Name = "ctl_departamento_id";
            this.ctl_departamento_id.Size = new System.Drawing.Size(264, 21);
            this.ctl_departamento_id.TabIndex = 53;
            this.ctl_departamento_id.Visible = false;
            // 
            // lbl_departamento_id
            // 
            this.lbl_departamento_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_departamento_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_departamento_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_departamento_id.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_departamento_id.ForeColor = System.Drawing.Color.Black;
            this.lbl_departamento_id.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbl_departamento_id.Location = new System.Drawing.Point(9, 106);
            this.lbl_departamento_id.Name = "lbl_departamento_id";
            this.lbl_departamento_id.Size = new System.Drawing.Size(129, 20);
            this.lbl_departamento_id.TabIndex = 45;
            this.lbl_departamento_id.Text = "Departamento";
            this.lbl_departamento_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbl_departamento_id.Visible = false;
            // 
            // ctl_escolaridade
            // 
            this.ctl_escolaridade.BackColor = System.Drawing.Color.White;
            this.ctl_escolaridade.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_escolaridade.Location = new System.Drawing.Point(825, 220);
            this.ctl_escolaridade.MaxLength = 60;
            this.ctl_escolaridade.Name = "ctl_escolaridade";
            this.ctl_escolaridade.Size = new System.Drawing.Size(110, 20);
            this.ctl_escolaridade.TabIndex = 11;
            // 
            // lbl_escolaridade
            // 
            this.lbl_escolaridade.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_escolaridade.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_escolaridade.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_escolaridade.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_escolaridade.ForeColor = System.Drawing.Color.Black;
            this.lbl_escolaridade.Location = new System.Drawing.Point(713, 220);
            this.lbl_escolaridade.Name = "lbl_escolaridade";
            this.lbl_escolaridade.Size = new System.Drawing.Size(106, 20);
            this.lbl_escolaridade.TabIndex = 64;
            this.lbl_escolaridade.Text = "Escolaridade";
            this.lbl_escolaridade.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_observacao
            // 
            this.lbl_observacao.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_observacao.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_observacao.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_observacao.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_observacao.ForeColor = System.Drawing.Color.Black;
            this.lbl_observacao.Location = new System.Drawing.Point(9, 7);
            this.lbl_observacao.Name = "lbl_observacao";
            this.lbl_observacao.Size = new System.Drawing.Size(129, 20);
            this.lbl_observacao.TabIndex = 62;
            this.lbl_observacao.Text = "Observação";
            this.lbl_observacao.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_observacao
            // 
            this.ctl_observacao.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right);
            this.ctl_observacao.Location = new System.Drawing.Point(144, 7);
            this.ctl_observacao.Name = "ctl_observacao";
            this.ctl_observacao.Size = new System.Drawing.Size(790, 81);
            this.ctl_observacao.TabIndex = 0;
            this.ctl_observacao.Text = "";
            // 
            // ctl_quantidade_filhos
            // 
            this.ctl_quantidade_filhos.BackColor = System.Drawing.Color.White;
            this.ctl_quantidade_filhos.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_quantidade_filhos.Location = new System.Drawing.Point(568, 247);
            this.ctl_quantidade_filhos.MaxLength = 60;
            this.ctl_quantidade_filhos.Name = "ctl_quantidade_filhos";
            this.ctl_quantidade_filhos.Size = new System.Drawing.Size(43, 20);
            this.ctl_quantidade_filhos.TabIndex = 13;
            // 
            // lbl_quantidade_filhos
            // 
            this.lbl_quantidade_filhos.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_quantidade_filhos.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_quantidade_filhos.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_quantidade_filhos.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_quantidade_filhos.ForeColor = System.Drawing.Color.Black;
            this.lbl_quantidade_filhos.Location = new System.Drawing.Point(459, 246);
            this.lbl_quantidade_filhos.Name = "lbl_quantidade_filhos";
            this.lbl_quantidade_filhos.Size = new System.Drawing.Size(103, 20);
            this.lbl_quantidade_filhos.TabIndex = 60;
            this.lbl_quantidade_filhos.Text = "Quantidade Filhos";
            this.lbl_quantidade_filhos.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_nome_conjuge
            // 
            this.ctl_nome_conjuge.BackColor = System.Drawing.Color.White;
            this.ctl_nome_conjuge.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_nome_conjuge.Location = new System.Drawing.Point(144, 303);
            this.ctl_nome_conjuge.MaxLength = 60;
            this.ctl_nome_conjuge.Name = "ctl_nome_conjuge";
            this.ctl_nome_conjuge.Size = new System.Drawing.Size(264, 20);
            this.ctl_nome_conjuge.TabIndex = 12;
            // 
            // lbl_nome_conjuge
            // 
            this.lbl_nome_conjuge.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_nome_conjuge.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_nome_conjuge.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_nome_conjuge.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_nome_conjuge.ForeColor = System.Drawing.Color.Black;
            this.lbl_nome_conjuge.Location = new System.Drawing.Point(9, 304);
            this.lbl_nome_conjuge.Name = "lbl_nome_conjuge";
            this.lbl_nome_conjuge.Size = new System.Drawing.Size(129, 20);
            this.lbl_nome_conjuge.TabIndex = 58;
            this.lbl_nome_conjuge.Text = "Cônjuge";
            this.lbl_nome_conjuge.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_tipo_sanguineo
            // 
            this.ctl_tipo_sanguineo.BackColor = System.Drawing.Color.White;
            this.ctl_tipo_sanguineo.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_tipo_sanguineo.Location = new System.Drawing.Point(568, 220);
            this.ctl_tipo_sanguineo.MaxLength = 60;
            this.ctl_tipo_sanguineo.Name = "ctl_tipo_sanguineo";
            this.ctl_tipo_sanguineo.Size = new System.Drawing.Size(129, 20);
            this.ctl_tipo_sanguineo.TabIndex = 10;
            // 
            // lbl_tipo_sanguineo
            // 
            this.lbl_tipo_sanguineo.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_tipo_sanguineo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_tipo_sanguineo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_tipo_sanguineo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_tipo_sanguineo.ForeColor = System.Drawing.Color.Black;
            this.lbl_tipo_sanguineo.Location = new System.Drawing.Point(459, 218);
            this.lbl_tipo_sanguineo.Name = "lbl_tipo_sanguineo";
            this.lbl_tipo_sanguineo.Size = new System.Drawing.Size(103, 20);
            this.lbl_tipo_sanguineo.TabIndex = 56;
            this.lbl_tipo_sanguineo.Text = "Tipo sanguíneo";
            this.lbl_tipo_sanguineo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_naturalidade
            // 
            this.ctl_naturalidade.BackColor = System.Drawing.Color.White;
            this.ctl_naturalidade.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_naturalidade.Location = new System.Drawing.Point(144, 276);
            this.ctl_naturalidade.MaxLength = 60;
            this.ctl_naturalidade.Name = "ctl_naturalidade";
            this.ctl_naturalidade.Size = new System.Drawing.Size(264, 20);
            this.ctl_naturalidade.TabIndex = 9;
            // 
            // lbl_naturalidade
            // 
            this.lbl_naturalidade.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_naturalidade.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_naturalidade.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_naturalidade.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_naturalidade.ForeColor = System.Drawing.Color.Black;
            this.lbl_naturalidade.Location = new System.Drawing.Point(9, 278);
            this.lbl_naturalidade.Name = "lbl_naturalidade";
            this.lbl_naturalidade.Size = new System.Drawing.Size(129, 20);
            this.lbl_naturalidade.TabIndex = 54;
            this.lbl_naturalidade.Text = "Naturalidade";
            this.lbl_naturalidade.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_data_demissao
            // 
            this.lbl_data_demissao.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_data_demissao.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_data_demissao.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_data_demissao.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_data_demissao.ForeColor = System.Drawing.Color.Black;
            this.lbl_data_demissao.Location = new System.Drawing.Point(459, 191);
            this.lbl_data_demissao.Name = "lbl_data_demissao";
            this.lbl_data_demissao.Size = new System.Drawing.Size(103, 20);
            this.lbl_data_demissao.TabIndex = 52;
            this.lbl_data_demissao.Text = "Demissão";
            this.lbl_data_demissao.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_data_admissao
            // 
            this.lbl_data_admissao.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_data_admissao.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_data_admissao.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_data_admissao.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_data_admissao.ForeColor = System.Drawing.Color.Black;
            this.lbl_data_admissao.Location = new System.Drawing.Point(9, 248);
            this.lbl_data_admissao.Name = "lbl_data_admissao";
            this.lbl_data_admissao.Size = new System.Drawing.Size(129, 20);
            this.lbl_data_admissao.TabIndex = 50;
            this.lbl_data_admissao.Text = "Admissão";
            this.lbl_data_admissao.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_cargo_id
            // 
            this.ctl_cargo_id.FormattingEnabled = true;
            this.ctl_cargo_id.Location = new System.Drawing.Point(144, 213);
            this.ctl_cargo_id.Name = "ctl_cargo_id";
            this.ctl_cargo_id.Size = new System.Drawing.Size(264, 21);
            this.ctl_cargo_id.TabIndex = 5;
            // 
            // lbl_cargo_id
            // 
            this.lbl_cargo_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_cargo_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_cargo_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_cargo_id.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_cargo_id.ForeColor = System.Drawing.Color.Black;
            this.lbl_cargo_id.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbl_cargo_id.Location = new System.Drawing.Point(9, 215);
            this.lbl_cargo_id.Name = "lbl_cargo_id";
            this.lbl_cargo_id.Size = new System.Drawing.Size(129, 20);
            this.lbl_cargo_id.TabIndex = 48;
            this.lbl_cargo_id.Text = "Cargo";
            this.lbl_cargo_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_renda_mensal
            // 
            this.lbl_renda_mensal.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_renda_mensal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_renda_mensal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_renda_mensal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_renda_mensal.ForeColor = System.Drawing.Color.Black;
            this.lbl_renda_mensal.Location = new System.Drawing.Point(459, 158);
            this.lbl_renda_mensal.Name = "lbl_renda_mensal";
            this.lbl_renda_mensal.Size = new System.Drawing.Size(103, 20);
            this.lbl_renda_mensal.TabIndex = 46;
            this.lbl_renda_mensal.Text = "Renda";
            this.lbl_renda_mensal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_local_trabalho
            // 
            this.ctl_local_trabalho.BackColor = System.Drawing.Color.White;
            this.ctl_local_trabalho.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_local_trabalho.Location = new System.Drawing.Point(144, 183);
            this.ctl_local_trabalho.MaxLength = 60;
            this.ctl_local_trabalho.Name = "ctl_local_trabalho";
            this.ctl_local_trabalho.Size = new System.Drawing.Size(264, 20);
            this.ctl_local_trabalho.TabIndex = 4;
            // 
            // lbl_local_trabalho
            // 
            this.lbl_local_trabalho.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_local_trabalho.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_local_trabalho.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_local_trabalho.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_local_trabalho.ForeColor = System.Drawing.Color.Black;
            this.lbl_local_trabalho.Location = new System.Drawing.Point(9, 183);
            this.lbl_local_trabalho.Name = "lbl_local_trabalho";
            this.lbl_local_trabalho.Size = new System.Drawing.Size(129, 20);
            this.lbl_local_trabalho.TabIndex = 44;
            this.lbl_local_trabalho.Text = "Local Trabalho";
            this.lbl_local_trabalho.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_nome_mae
            // 
            this.ctl_nome_mae.BackColor = System.Drawing.Color.White;
            this.ctl_nome_mae.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_nome_mae.Location = new System.Drawing.Point(144, 157);
            this.ctl_nome_mae.MaxLength = 60;
            this.ctl_nome_mae.Name = "ctl_nome_mae";
            this.ctl_nome_mae.Size = new System.Drawing.Size(264, 20);
            this.ctl_nome_mae.TabIndex = 3;
            // 
            // lbl_nome_mae
            // 
            this.lbl_nome_mae.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_nome_mae.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_nome_mae.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_nome_mae.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_nome_mae.ForeColor = System.Drawing.Color.Black;
            this.lbl_nome_mae.Location = new System.Drawing.Point(9, 157);
            this.lbl_nome_mae.Name = "lbl_nome_mae";
            this.lbl_nome_mae.Size = new System.Drawing.Size(129, 20);
            this.lbl_nome_mae.TabIndex = 42;
            this.lbl_nome_mae.Text = "Mãe";
            this.lbl_nome_mae.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_nome_pai
            // 
            this.ctl_nome_pai.BackColor = System.Drawing.Color.White;
            this.ctl_nome_pai.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_nome_pai.Location = new System.Drawing.Point(144, 132);
            this.ctl_nome_pai.MaxLength = 60;
            this.ctl_nome_pai.Name = "ctl_nome_pai";
            this.ctl_nome_pai.Size = new System.Drawing.Size(264, 20);
            this.ctl_nome_pai.TabIndex = 2;
            // 
            // lbl_nome_pai
            // 
            this.lbl_nome_pai.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_nome_pai.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_nome_pai.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_nome_pai.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_nome_pai.ForeColor = System.Drawing.Color.Black;
            this.lbl_nome_pai.Location = new System.Drawing.Point(9, 131);
            this.lbl_nome_pai.Name = "lbl_nome_pai";
            this.lbl_nome_pai.Size = new System.Drawing.Size(129, 20);
            this.lbl_nome_pai.TabIndex = 40;
            this.lbl_nome_pai.Text = "Pai";
            this.lbl_nome_pai.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_data_nascimento
            // 
            this.lbl_data_nascimento.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_data_nascimento.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_data_nascimento.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_data_nascimento.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_data_nascimento.ForeColor = System.Drawing.Color.Black;
            this.lbl_data_nascimento.Location = new System.Drawing.Point(458, 106);
            this.lbl_data_nascimento.Name = "lbl_data_nascimento";
            this.lbl_data_nascimento.Size = new System.Drawing.Size(103, 20);
            this.lbl_data_nascimento.TabIndex = 38;
            this.lbl_data_nascimento.Text = "Nascimento";
            this.lbl_data_nascimento.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_data_ultimacompra
            // 
            this.lbl_data_ultimacompra.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_data_ultimacompra.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_data_ultimacompra.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_data_ultimacompra.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_data_ultimacompra.ForeColor = System.Drawing.Color.Black;
            this.lbl_data_ultimacompra.Location = new System.Drawing.Point(458, 129);
            this.lbl_data_ultimacompra.Name = "lbl_data_ultimacompra";
            this.lbl_data_ultimacompra.Size = new System.Drawing.Size(103, 20);
            this.lbl_data_ultimacompra.TabIndex = 36;
            this.lbl_data_ultimacompra.Text = "Última Compra";
            this.lbl_data_ultimacompra.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_data_ultimacompra
            // 
            this.ctl_data_ultimacompra.CustomFormat = "  ";
            this.ctl_data_ultimacompra.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ctl_data_ultimacompra.Location = new System.Drawing.Point(566, 129);
            this.ctl_data_ultimacompra.Name = "ctl_data_ultimacompra";
            this.ctl_data_ultimacompra.Size = new System.Drawing.Size(92, 20);
            this.ctl_data_ultimacompra.TabIndex = 34;
            this.ctl_data_ultimacompra.Value = new System.DateTime(2016, 4, 11, 0, 0, 0, 0);
            this.ctl_data_ultimacompra.ValueChanged += new System.EventHandler(this.txtUltimaCompra_ValueChanged);
            // 
            // lbl_data_ultimavenda
            // 
            this.lbl_data_ultimavenda.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_data_ultimavenda.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_data_ultimavenda.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_data_ultimavenda.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_data_ultimavenda.ForeColor = System.Drawing.Color.Black;
            this.lbl_data_ultimavenda.Location = new System.Drawing.Point(712, 129);
            this.lbl_data_ultimavenda.Name = "lbl_data_ultimavenda";
            this.lbl_data_ultimavenda.Size = new System.Drawing.Size(106, 20);
            this.lbl_data_ultimavenda.TabIndex = 34;
            this.lbl_data_ultimavenda.Text = "Última Venda";
            this.lbl_data_ultimavenda.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_data_ultimavenda
            // 
            this.ctl_data_ultimavenda.CustomFormat = "  ";
            this.ctl_data_ultimavenda.Enabled = false;
            this.ctl_data_ultimavenda.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ctl_data_ultimavenda.Location = new System.Drawing.Point(824, 129);
            this.ctl_data_ultimavenda.Name = "ctl_data_ultimavenda";
            this.ctl_data_ultimavenda.Size = new System.Drawing.Size(92, 20);
            this.ctl_data_ultimavenda.TabIndex = 33;
            this.ctl_data_ultimavenda.Value = new System.DateTime(2016, 4, 18, 0, 0, 0, 0);
            this.ctl_data_ultimavenda.ValueChanged += new System.EventHandler(this.txtUltimaVenda_ValueChanged);
            // 
            // ctl_renda_mensal
            // 
            this.ctl_renda_mensal.CustomFormat = "0:0";
            this.ctl_renda_mensal.Format = MaskedNumber.MaskedNumberFormat.Currency;
            this.ctl_renda_mensal.Location = new System.Drawing.Point(567, 158);
            this.ctl_renda_mensal.Name = "ctl_renda_mensal";
            this.ctl_renda_mensal.Size = new System.Drawing.Size(82, 20);
            this.ctl_renda_mensal.TabIndex = 6;
            this.ctl_renda_mensal.Text = "0,00";
            this.ctl_renda_mensal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tabValeCredito
            // 
            this.tabValeCredito.Controls.Add(this.label7);
            this.tabValeCredito.Controls.Add(this.ctl_observacao_vale_credito);
            this.tabValeCredito.Controls.Add(this.ctl_saldo_vale_credito);
            this.tabValeCredito.Controls.Add(this.label9);
            this.tabValeCredito.Controls.Add(this.groupBox10);
            this.tabValeCredito.Controls.Add(this.btnImprimirValeCredito);
            this.tabValeCredito.Controls.Add(this.ctl_data_vale_credito);
            this.tabValeCredito.Controls.Add(this.label3);
            this.tabValeCredito.Controls.Add(this.button18);
            this.tabValeCredito.Controls.Add(this.button19);
            this.tabValeCredito.Controls.Add(this.label5);
            this.tabValeCredito.Controls.Add(this.gridValeCredito);
            this.tabValeCredito.Controls.Add(this.ctl_valor_valor_credito);
            this.tabValeCredito.Location = new System.Drawing.Point(4, 22);
            this.tabValeCredito.Name = "tabValeCredito";
            this.tabValeCredito.Size = new System.Drawing.Size(941, 375);
            this.tabValeCredito.TabIndex = 15;
            this.tabValeCredito.Text = "Vale Crédito";
            this.tabValeCredito.UseVisualStyleBackColor = true;
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(13, 44);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(132, 20);
            this.label7.TabIndex = 334;
            this.label7.Text = "Observação";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_observacao_vale_credito
            // 
            this.ctl_observacao_vale_credito.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.ctl_observacao_vale_credito.Location = new System.Drawing.Point(148, 44);
            this.ctl_observacao_vale_credito.Name = "ctl_observacao_vale_credito";
            this.ctl_observacao_vale_credito.Size = new System.Drawing.Size(495, 39);
            this.ctl_observacao_vale_credito.TabIndex = 254;
            this.ctl_observacao_vale_credito.Text = "";
            // 
            // ctl_saldo_vale_credito
            // 
            this.ctl_saldo_vale_credito.AutoSize = true;
            this.ctl_saldo_vale_credito.BackColor = System.Drawing.Color.White;
            this.ctl_saldo_vale_credito.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_saldo_vale_credito.ForeColor = System.Drawing.Color.Blue;
            this.ctl_saldo_vale_credito.Location = new System.Drawing.Point(823, 343);
            this.ctl_saldo_vale_credito.Name = "ctl_saldo_vale_credito";
            this.ctl_saldo_vale_credito.Size = new System.Drawing.Size(49, 24);
            this.ctl_saldo_vale_credito.TabIndex = 332;
            this.ctl_saldo_vale_credito.Text = "0,00";
            // 
            // label9
            // 
            this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.ForeColor = System.Drawing.Color.Blue;
            this.label9.Location = new System.Drawing.Point(573, 343);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(171, 24);
            this.label9.TabIndex = 331;
            this.label9.Text = "Saldo Vale Crédito:";
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.ctl_filtro_data_vale_credito_final);
            this.groupBox10.Controls.Add(this.ctl_filtro_data_vale_credito_inicial);
            this.groupBox10.Location = new System.Drawing.Point(669, 3);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(164, 44);
            this.groupBox10.TabIndex = 255;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "Período";
            // 
            // ctl_filtro_data_vale_credito_final
            // 
            this.ctl_filtro_data_vale_credito_final.Location = new System.Drawing.Point(81, 19);
            this.ctl_filtro_data_vale_credito_final.Mask = "00/00/0000";
            this.ctl_filtro_data_vale_credito_final.Name = "ctl_filtro_data_vale_credito_final";
            this.ctl_filtro_data_vale_credito_final.Size = new System.Drawing.Size(69, 20);
            this.ctl_filtro_data_vale_credito_final.TabIndex = 1;
            this.ctl_filtro_data_vale_credito_final.ValidatingType = typeof(System.DateTime);
            this.ctl_filtro_data_vale_credito_final.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_filtro_data_vale_credito_final_KeyDown);
            // 
            // ctl_filtro_data_vale_credito_inicial
            // 
            this.ctl_filtro_data_vale_credito_inicial.Location = new System.Drawing.Point(6, 19);
            this.ctl_filtro_data_vale_credito_inicial.Mask = "00/00/0000";
            this.ctl_filtro_data_vale_credito_inicial.Name = "ctl_filtro_data_vale_credito_inicial";
            this.ctl_filtro_data_vale_credito_inicial.Size = new System.Drawing.Size(69, 20);
            this.ctl_filtro_data_vale_credito_inicial.TabIndex = 0;
            this.ctl_filtro_data_vale_credito_inicial.ValidatingType = typeof(System.DateTime);
            // 
            // btnImprimirValeCredito
            // 
            this.btnImprimirValeCredito.Location = new System.Drawing.Point(839, 27);
            this.btnImprimirValeCredito.Name = "btnImprimirValeCredito";
            this.btnImprimirValeCredito.Size = new System.Drawing.Size(87, 20);
            this.btnImprimirValeCredito.TabIndex = 254;
            this.btnImprimirValeCredito.Text = "Imprimir";
            this.btnImprimirValeCredito.UseVisualStyleBackColor = true;
            this.btnImprimirValeCredito.Click += new System.EventHandler(this.btnImprimirValeCredito_Click);
            // 
            // ctl_data_vale_credito
            // 
            this.ctl_data_vale_credito.Location = new System.Drawing.Point(151, 18);
        }
    }
}
