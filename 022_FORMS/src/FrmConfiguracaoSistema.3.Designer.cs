namespace FORMS
{
    partial class FrmConfiguracaoSistema
    {
        #region Windows Form Designer generated code
                void InitializeComponentPart4()
        {
                        //
                        // txtGeraLogVenda
                        //
                        this.txtGeraLogVenda.Location = new System.Drawing.Point(501, 6);
                        this.txtGeraLogVenda.Name = "txtGeraLogVenda";
                        this.txtGeraLogVenda.Size = new System.Drawing.Size(119, 17);
                        this.txtGeraLogVenda.TabIndex = 241;
                        this.txtGeraLogVenda.Text = "Gera Log da Venda";
                        this.txtGeraLogVenda.UseVisualStyleBackColor = true;
                        // 
                        // groupBox14
                        // 
                        this.groupBox14.Controls.Add(this.txtInutilizacao);
                        this.groupBox14.Location = new System.Drawing.Point(6, 62);
                        this.groupBox14.Name = "groupBox14";
                        this.groupBox14.Size = new System.Drawing.Size(470, 52);
                        this.groupBox14.TabIndex = 238;
                        this.groupBox14.TabStop = false;
                        this.groupBox14.Text = "MotivoInutilizacao";
                        // 
                        // txtInutilizacao
                        // 
                        this.txtInutilizacao.Location = new System.Drawing.Point(6, 19);
                        this.txtInutilizacao.Name = "txtInutilizacao";
                        this.txtInutilizacao.Size = new System.Drawing.Size(445, 20);
                        this.txtInutilizacao.TabIndex = 184;
                        // 
                        // groupBox13
                        // 
                        this.groupBox13.Controls.Add(this.txtMotivo);
                        this.groupBox13.Location = new System.Drawing.Point(6, 4);
                        this.groupBox13.Name = "groupBox13";
                        this.groupBox13.Size = new System.Drawing.Size(468, 52);
                        this.groupBox13.TabIndex = 237;
                        this.groupBox13.TabStop = false;
                        this.groupBox13.Text = "Motivo Cancelamento";
                        // 
                        // txtMotivo
                        // 
                        this.txtMotivo.Location = new System.Drawing.Point(6, 19);
                        this.txtMotivo.Name = "txtMotivo";
                        this.txtMotivo.Size = new System.Drawing.Size(445, 20);
                        this.txtMotivo.TabIndex = 183;
                        
                        // 
                        // txtExibeValoresFechamentoTurno
                        // 
                        this.txtExibeValoresFechamentoTurno.AutoSize = true;
                        this.txtExibeValoresFechamentoTurno.Location = new System.Drawing.Point(501, 29);
                        this.txtExibeValoresFechamentoTurno.Name = "txtExibeValoresFechamentoTurno";
                        this.txtExibeValoresFechamentoTurno.Size = new System.Drawing.Size(212, 17);
                        this.txtExibeValoresFechamentoTurno.TabIndex = 236;
                        this.txtExibeValoresFechamentoTurno.Text = "Exibir Valores no Fechamento do Turno";
                        this.txtExibeValoresFechamentoTurno.UseVisualStyleBackColor = true;
                        // 
                        // txtExibeValoresFechamentoCaixa
                        // 
                        this.txtExibeValoresFechamentoCaixa.AutoSize = true;
                        this.txtExibeValoresFechamentoCaixa.Location = new System.Drawing.Point(755, 426);
                        this.txtExibeValoresFechamentoCaixa.Name = "txtExibeValoresFechamentoCaixa";
                        this.txtExibeValoresFechamentoCaixa.Size = new System.Drawing.Size(210, 17);
                        this.txtExibeValoresFechamentoCaixa.TabIndex = 235;
                        this.txtExibeValoresFechamentoCaixa.Text = "Exibir Valores no Fechamento do Caixa";
                        this.txtExibeValoresFechamentoCaixa.UseVisualStyleBackColor = true;
                        this.txtExibeValoresFechamentoCaixa.Visible = false;
                        
                        // 
                        // ctl_quantidade_maxima_item
                        // 
                        this.ctl_quantidade_maxima_item.CustomFormat = "0:0";
                        this.ctl_quantidade_maxima_item.Format = global::MaskedNumber.MaskedNumberFormat.Real;
                        this.ctl_quantidade_maxima_item.Location = new System.Drawing.Point(198, 446);
                        this.ctl_quantidade_maxima_item.Name = "ctl_quantidade_maxima_item";
                        this.ctl_quantidade_maxima_item.Size = new System.Drawing.Size(75, 20);
                        this.ctl_quantidade_maxima_item.TabIndex = 292;
                        this.ctl_quantidade_maxima_item.Text = "0,00";
                        this.ctl_quantidade_maxima_item.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
                        // 
                        // ctl_aviso_sangria
                        // 
                        this.ctl_aviso_sangria.CustomFormat = "0:0";
                        this.ctl_aviso_sangria.Format = global::MaskedNumber.MaskedNumberFormat.Real;
                        this.ctl_aviso_sangria.Location = new System.Drawing.Point(198, 423);
                        this.ctl_aviso_sangria.Name = "ctl_aviso_sangria";
                        this.ctl_aviso_sangria.Size = new System.Drawing.Size(75, 20);
                        this.ctl_aviso_sangria.TabIndex = 289;
                        this.ctl_aviso_sangria.Text = "0,00";
                        this.ctl_aviso_sangria.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
                        // 
                        // ctl_valor_venda_sem_cpf
                        // 
                        this.ctl_valor_venda_sem_cpf.CustomFormat = "0:0";
                        this.ctl_valor_venda_sem_cpf.Format = global::MaskedNumber.MaskedNumberFormat.Real;
                        this.ctl_valor_venda_sem_cpf.Location = new System.Drawing.Point(198, 400);
                        this.ctl_valor_venda_sem_cpf.Name = "ctl_valor_venda_sem_cpf";
                        this.ctl_valor_venda_sem_cpf.Size = new System.Drawing.Size(75, 20);
                        this.ctl_valor_venda_sem_cpf.TabIndex = 249;
                        this.ctl_valor_venda_sem_cpf.Text = "0,00";
                        this.ctl_valor_venda_sem_cpf.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
                        // 
                        // ctl_valor_maximo_venda_nfce
                        // 
                        this.ctl_valor_maximo_venda_nfce.CustomFormat = "0:0";
                        this.ctl_valor_maximo_venda_nfce.Format = global::MaskedNumber.MaskedNumberFormat.Real;
                        this.ctl_valor_maximo_venda_nfce.Location = new System.Drawing.Point(198, 376);
                        this.ctl_valor_maximo_venda_nfce.Name = "ctl_valor_maximo_venda_nfce";
                        this.ctl_valor_maximo_venda_nfce.Size = new System.Drawing.Size(75, 20);
                        this.ctl_valor_maximo_venda_nfce.TabIndex = 247;
                        this.ctl_valor_maximo_venda_nfce.Text = "0,00";
                        this.ctl_valor_maximo_venda_nfce.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
                        // 
                        // tabCte
                        // 
                        this.tabCte.Controls.Add(this.ctl_cte_cst);
                        this.tabCte.Controls.Add(this.ctl_rntrc);
                        this.tabCte.Controls.Add(this.ctl_versao_cte);
                        this.tabCte.Controls.Add(this.label102);
                        this.tabCte.Controls.Add(this.label101);
                        this.tabCte.Controls.Add(this.label96);
                        this.tabCte.Controls.Add(this.label95);
                        this.tabCte.Controls.Add(this.ctl_cte_aliquota_icms);
                        this.tabCte.Location = new System.Drawing.Point(4, 22);
                        this.tabCte.Name = "tabCte";
                        this.tabCte.Padding = new System.Windows.Forms.Padding(3);
                        this.tabCte.Size = new System.Drawing.Size(972, 485);
                        this.tabCte.TabIndex = 3;
                        this.tabCte.Text = "CTe";
                        this.tabCte.UseVisualStyleBackColor = true;
                        // 
                        // ctl_cte_cst
                        // 
                        this.ctl_cte_cst.Location = new System.Drawing.Point(85, 69);
                        this.ctl_cte_cst.Name = "ctl_cte_cst";
                        this.ctl_cte_cst.Size = new System.Drawing.Size(29, 20);
                        this.ctl_cte_cst.TabIndex = 251;
                        // 
                        // ctl_rntrc
                        // 
                        this.ctl_rntrc.Location = new System.Drawing.Point(85, 43);
                        this.ctl_rntrc.Name = "ctl_rntrc";
                        this.ctl_rntrc.Size = new System.Drawing.Size(107, 20);
                        this.ctl_rntrc.TabIndex = 84;
                        // 
                        // ctl_versao_cte
                        // 
                        this.ctl_versao_cte.Location = new System.Drawing.Point(85, 20);
                        this.ctl_versao_cte.Name = "ctl_versao_cte";
                        this.ctl_versao_cte.Size = new System.Drawing.Size(50, 20);
                        this.ctl_versao_cte.TabIndex = 82;
                        // 
                        // label102
                        // 
                        this.label102.AutoSize = true;
                        this.label102.Location = new System.Drawing.Point(53, 76);
                        this.label102.Name = "label102";
                        this.label102.Size = new System.Drawing.Size(28, 13);
                        this.label102.TabIndex = 250;
                        this.label102.Text = "CST";
                        // 
                        // label101
                        // 
                        this.label101.AutoSize = true;
                        this.label101.Location = new System.Drawing.Point(6, 108);
                        this.label101.Name = "label101";
                        this.label101.Size = new System.Drawing.Size(76, 13);
                        this.label101.TabIndex = 248;
                        this.label101.Text = "Alíquota ICMS";
                        // 
                        // label96
                        // 
                        this.label96.AutoSize = true;
                        this.label96.Location = new System.Drawing.Point(37, 50);
                        this.label96.Name = "label96";
                        this.label96.Size = new System.Drawing.Size(45, 13);
                        this.label96.TabIndex = 83;
                        this.label96.Text = "RNTRC";
                        // 
                        // label95
                        // 
                        this.label95.AutoSize = true;
                        this.label95.Location = new System.Drawing.Point(42, 20);
                        this.label95.Name = "label95";
                        this.label95.Size = new System.Drawing.Size(40, 13);
                        this.label95.TabIndex = 81;
                        this.label95.Text = "Versão";
                        // 
                        // ctl_cte_aliquota_icms
                        // 
                        this.ctl_cte_aliquota_icms.CustomFormat = "0:0";
                        this.ctl_cte_aliquota_icms.Format = global::MaskedNumber.MaskedNumberFormat.Real;
                        this.ctl_cte_aliquota_icms.Location = new System.Drawing.Point(85, 101);
                        this.ctl_cte_aliquota_icms.Name = "ctl_cte_aliquota_icms";
                        this.ctl_cte_aliquota_icms.Size = new System.Drawing.Size(45, 20);
                        this.ctl_cte_aliquota_icms.TabIndex = 249;
                        this.ctl_cte_aliquota_icms.Text = "0,00";
                        this.ctl_cte_aliquota_icms.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
                        // 
                        // tabAcbr
                        // 
                        this.tabAcbr.Controls.Add(this.tabControl4);
                        this.tabAcbr.Location = new System.Drawing.Point(4, 22);
                        this.tabAcbr.Name = "tabAcbr";
                        this.tabAcbr.Padding = new System.Windows.Forms.Padding(3);
                        this.tabAcbr.Size = new System.Drawing.Size(972, 485);
                        this.tabAcbr.TabIndex = 4;
                        this.tabAcbr.Text = "ACBR";
                        this.tabAcbr.UseVisualStyleBackColor = true;
                        // 
                        // tabControl4
                        // 
                        this.tabControl4.Controls.Add(this.tabPage3);
                        this.tabControl4.Controls.Add(this.tabPage5);
                        this.tabControl4.Controls.Add(this.tbpNFeWebservice);
                        this.tabControl4.Dock = System.Windows.Forms.DockStyle.Fill;
                        this.tabControl4.Location = new System.Drawing.Point(3, 3);
                        this.tabControl4.Name = "tabControl4";
                        this.tabControl4.SelectedIndex = 0;
                        this.tabControl4.Size = new System.Drawing.Size(966, 479);
                        this.tabControl4.TabIndex = 278;
                        // 
                        // tabPage3
                        // 
                        this.tabPage3.Controls.Add(this.ctl_envia_nfe_componente_acbr);
                        this.tabPage3.Controls.Add(this.ctl_envia_nfce_componente_acbr);
                        this.tabPage3.Controls.Add(this.ctl_manifestacao_nota_acbr);
                        this.tabPage3.Location = new System.Drawing.Point(4, 22);
                        this.tabPage3.Name = "tabPage3";
                        this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
                        this.tabPage3.Size = new System.Drawing.Size(958, 453);
                        this.tabPage3.TabIndex = 0;
                        this.tabPage3.Text = "Geral";
                        this.tabPage3.UseVisualStyleBackColor = true;
                        // 
                        // ctl_envia_nfe_componente_acbr
                        // 
                        this.ctl_envia_nfe_componente_acbr.AutoSize = true;
                        this.ctl_envia_nfe_componente_acbr.Location = new System.Drawing.Point(6, 15);
                        this.ctl_envia_nfe_componente_acbr.Name = "ctl_envia_nfe_componente_acbr";
                        this.ctl_envia_nfe_componente_acbr.Size = new System.Drawing.Size(117, 17);
                        this.ctl_envia_nfe_componente_acbr.TabIndex = 275;
                        this.ctl_envia_nfe_componente_acbr.Text = "Habilitar Envio NFe";
                        this.ctl_envia_nfe_componente_acbr.UseVisualStyleBackColor = true;
                        // 
                        // ctl_envia_nfce_componente_acbr
                        // 
                        this.ctl_envia_nfce_componente_acbr.AutoSize = true;
                        this.ctl_envia_nfce_componente_acbr.Location = new System.Drawing.Point(6, 38);
                        this.ctl_envia_nfce_componente_acbr.Name = "ctl_envia_nfce_componente_acbr";
                        this.ctl_envia_nfce_componente_acbr.Size = new System.Drawing.Size(124, 17);
                        this.ctl_envia_nfce_componente_acbr.TabIndex = 276;
                        this.ctl_envia_nfce_componente_acbr.Text = "Habilitar Envio NFCe";
                        this.ctl_envia_nfce_componente_acbr.UseVisualStyleBackColor = true;
                        // 
                        // ctl_manifestacao_nota_acbr
                        // 
                        this.ctl_manifestacao_nota_acbr.AutoSize = true;
                        this.ctl_manifestacao_nota_acbr.Location = new System.Drawing.Point(6, 61);
                        this.ctl_manifestacao_nota_acbr.Name = "ctl_manifestacao_nota_acbr";
                        this.ctl_manifestacao_nota_acbr.Size = new System.Drawing.Size(206, 17);
                        this.ctl_manifestacao_nota_acbr.TabIndex = 277;
                        this.ctl_manifestacao_nota_acbr.Text = "Habilitar Manifestação de Notas (DFe)";
                        this.ctl_manifestacao_nota_acbr.UseVisualStyleBackColor = true;
                        // 
                        // tabPage5
                        // 
                        this.tabPage5.Controls.Add(this.label146);
                        this.tabPage5.Controls.Add(this.label147);
                        this.tabPage5.Controls.Add(this.label148);
                        this.tabPage5.Controls.Add(this.gridCertificados);
                        this.tabPage5.Controls.Add(this.groupBox57);
                        this.tabPage5.Controls.Add(this.cmbXmlSign);
                        this.tabPage5.Controls.Add(this.label143);
                        this.tabPage5.Controls.Add(this.cmbHttp);
                        this.tabPage5.Controls.Add(this.label144);
                        this.tabPage5.Controls.Add(this.cmbCrypt);
                        this.tabPage5.Controls.Add(this.label145);
                        this.tabPage5.Location = new System.Drawing.Point(4, 22);
                        this.tabPage5.Name = "tabPage5";
                        this.tabPage5.Padding = new System.Windows.Forms.Padding(3);
                        this.tabPage5.Size = new System.Drawing.Size(958, 453);
                        this.tabPage5.TabIndex = 1;
                        this.tabPage5.Text = "Certificado";
                        this.tabPage5.UseVisualStyleBackColor = true;
                        // 
                        // label146
                        // 
                        this.label146.AutoSize = true;
                        this.label146.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                        this.label146.Location = new System.Drawing.Point(21, 106);
                        this.label146.Name = "label146";
                        this.label146.Size = new System.Drawing.Size(69, 13);
                        this.label146.TabIndex = 192;
                        this.label146.Text = "XmlSignLib";
                        // 
                        // label147
                        // 
                        this.label147.AutoSize = true;
                        this.label147.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                        this.label147.Location = new System.Drawing.Point(21, 66);
                        this.label147.Name = "label147";
                        this.label147.Size = new System.Drawing.Size(48, 13);
                        this.label147.TabIndex = 191;
                        this.label147.Text = "HttpLib";
                        // 
                        // label148
                        // 
                        this.label148.AutoSize = true;
                        this.label148.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                        this.label148.Location = new System.Drawing.Point(21, 26);
                        this.label148.Name = "label148";
                        this.label148.Size = new System.Drawing.Size(53, 13);
                        this.label148.TabIndex = 190;
                        this.label148.Text = "CryptLib";
                        // 
                        // gridCertificados
                        // 
                        this.gridCertificados.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
                        this.gridCertificados.Location = new System.Drawing.Point(21, 196);
                        this.gridCertificados.Name = "gridCertificados";
                        this.gridCertificados.Size = new System.Drawing.Size(819, 235);
                        this.gridCertificados.TabIndex = 189;
                        this.gridCertificados.Visible = false;
                        this.gridCertificados.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridCertificados_CellDoubleClick);
                        // 
                        // groupBox57
                        // 
                        this.groupBox57.Controls.Add(this.label103);
                        this.groupBox57.Controls.Add(this.btnObterCertificados);
                        this.groupBox57.Controls.Add(this.txtDadosPFX);
                        this.groupBox57.Controls.Add(this.button10);
                        this.groupBox57.Controls.Add(this.txtCertNumero);
                        this.groupBox57.Controls.Add(this.label107);
                        this.groupBox57.Controls.Add(this.label108);
                        this.groupBox57.Controls.Add(this.txtCertPassword);
                        this.groupBox57.Controls.Add(this.label140);
                        this.groupBox57.Controls.Add(this.txtCertPath);
                        this.groupBox57.Controls.Add(this.button11);
                        this.groupBox57.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                        this.groupBox57.Location = new System.Drawing.Point(308, 10);
                        this.groupBox57.Name = "groupBox57";
                        this.groupBox57.Size = new System.Drawing.Size(532, 180);
                        this.groupBox57.TabIndex = 188;
                        this.groupBox57.TabStop = false;
                        this.groupBox57.Text = "Certificados";
                        // 
                        // label103
                        // 
                        this.label103.AutoSize = true;
                        this.label103.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                        this.label103.Location = new System.Drawing.Point(3, 55);
                        this.label103.Name = "label103";
                        this.label103.Size = new System.Drawing.Size(70, 13);
                        this.label103.TabIndex = 15;
                        this.label103.Text = "Dados PFX";
                        // 
                        // btnObterCertificados
                        // 
                        this.btnObterCertificados.Location = new System.Drawing.Point(312, 133);
                        this.btnObterCertificados.Name = "btnObterCertificados";
                        this.btnObterCertificados.Size = new System.Drawing.Size(118, 23);
                        this.btnObterCertificados.TabIndex = 21;
                        this.btnObterCertificados.Text = "Obter Certificados";
                        this.btnObterCertificados.UseVisualStyleBackColor = true;
                        this.btnObterCertificados.Click += new System.EventHandler(this.btnObterCertificados_Click);
                        // 
                        // txtDadosPFX
                        // 
                        this.txtDadosPFX.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                        this.txtDadosPFX.Location = new System.Drawing.Point(6, 71);
                        this.txtDadosPFX.MaxLength = 99999;
                        this.txtDadosPFX.Name = "txtDadosPFX";
                        this.txtDadosPFX.Size = new System.Drawing.Size(475, 20);
                        this.txtDadosPFX.TabIndex = 14;
                        // 
                        // button10
                        // 
                        this.button10.Location = new System.Drawing.Point(487, 69);
                        this.button10.Name = "button10";
                        this.button10.Size = new System.Drawing.Size(27, 22);
                        this.button10.TabIndex = 16;
                        this.button10.Text = "...";
                        this.button10.UseVisualStyleBackColor = true;
                        this.button10.Visible = false;
                        this.button10.Click += new System.EventHandler(this.button10_Click);
                        // 
                        // txtCertNumero
                        // 
                        this.txtCertNumero.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                        this.txtCertNumero.Location = new System.Drawing.Point(6, 149);
                        this.txtCertNumero.Name = "txtCertNumero";
                        this.txtCertNumero.Size = new System.Drawing.Size(253, 20);
                        this.txtCertNumero.TabIndex = 13;
                        // 
                        // label107
                        // 
                        this.label107.AutoSize = true;
                        this.label107.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                        this.label107.Location = new System.Drawing.Point(3, 133);
                        this.label107.Name = "label107";
                        this.label107.Size = new System.Drawing.Size(101, 13);
                        this.label107.TabIndex = 12;
                        this.label107.Text = "Número de Série";
                        // 
                        // label108
                        // 
                        this.label108.AutoSize = true;
                        this.label108.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                        this.label108.Location = new System.Drawing.Point(3, 94);
                        this.label108.Name = "label108";
                        this.label108.Size = new System.Drawing.Size(43, 13);
                        this.label108.TabIndex = 11;
                        this.label108.Text = "Senha";
                        // 
                        // txtCertPassword
                        // 
                        this.txtCertPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                        this.txtCertPassword.Location = new System.Drawing.Point(6, 110);
                        this.txtCertPassword.Name = "txtCertPassword";
                        this.txtCertPassword.PasswordChar = '*';
                        this.txtCertPassword.Size = new System.Drawing.Size(253, 20);
                        this.txtCertPassword.TabIndex = 10;
                        // 
                        // label140
                        // 
                        this.label140.AutoSize = true;
                        this.label140.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                        this.label140.Location = new System.Drawing.Point(3, 16);
                        this.label140.Name = "label140";
                        this.label140.Size = new System.Drawing.Size(55, 13);
                        this.label140.TabIndex = 8;
                        this.label140.Text = "Caminho";
                        // 
                        // txtCertPath
                        // 
                        this.txtCertPath.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                        this.txtCertPath.Location = new System.Drawing.Point(6, 32);
                        this.txtCertPath.Name = "txtCertPath";
                        this.txtCertPath.Size = new System.Drawing.Size(475, 20);
                        this.txtCertPath.TabIndex = 6;
                        // 
                        // button11
                        // 
                        this.button11.Location = new System.Drawing.Point(487, 30);
                        this.button11.Name = "button11";
                        this.button11.Size = new System.Drawing.Size(27, 22);
                        this.button11.TabIndex = 9;
                        this.button11.Text = "...";
                        this.button11.UseVisualStyleBackColor = true;
                        this.button11.Click += new System.EventHandler(this.button11_Click);
                        // 
                        // cmbXmlSign
                        // 
                        this.cmbXmlSign.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                        this.cmbXmlSign.FormattingEnabled = true;
                        this.cmbXmlSign.Location = new System.Drawing.Point(21, 122);
                        this.cmbXmlSign.Name = "cmbXmlSign";
                        this.cmbXmlSign.Size = new System.Drawing.Size(242, 21);
                        this.cmbXmlSign.TabIndex = 187;
                        // 
                        // label143
                        // 
                        this.label143.AutoSize = true;
                        this.label143.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                        this.label143.Location = new System.Drawing.Point(-117, 65);
                        this.label143.Name = "label143";
                        this.label143.Size = new System.Drawing.Size(69, 13);
                        this.label143.TabIndex = 186;
                        this.label143.Text = "XmlSignLib";
                        // 
                        // cmbHttp
                        // 
                        this.cmbHttp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                        this.cmbHttp.FormattingEnabled = true;
                        this.cmbHttp.Location = new System.Drawing.Point(21, 82);
                        this.cmbHttp.Name = "cmbHttp";
                        this.cmbHttp.Size = new System.Drawing.Size(242, 21);
                        this.cmbHttp.TabIndex = 185;
                        // 
                        // label144
                        // 
                        this.label144.AutoSize = true;
                        this.label144.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                        this.label144.Location = new System.Drawing.Point(-117, 25);
                        this.label144.Name = "label144";
                        this.label144.Size = new System.Drawing.Size(48, 13);
                        this.label144.TabIndex = 184;
                        this.label144.Text = "HttpLib";
                        // 
                        // cmbCrypt
                        // 
                        this.cmbCrypt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                        this.cmbCrypt.FormattingEnabled = true;
                        this.cmbCrypt.Location = new System.Drawing.Point(21, 42);
                        this.cmbCrypt.Name = "cmbCrypt";
                        this.cmbCrypt.Size = new System.Drawing.Size(242, 21);
                        this.cmbCrypt.TabIndex = 183;
                        // 
                        // label145
                        // 
                        this.label145.AutoSize = true;
                        this.label145.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                        this.label145.Location = new System.Drawing.Point(-117, -15);
                        this.label145.Name = "label145";
                        this.label145.Size = new System.Drawing.Size(53, 13);
                        this.label145.TabIndex = 182;
                        this.label145.Text = "CryptLib";
                        // 
                        // tbpNFeWebservice
                        // 
                        this.tbpNFeWebservice.Controls.Add(this.groupBox59);
                        this.tbpNFeWebservice.Controls.Add(this.label152);
                        this.tbpNFeWebservice.Controls.Add(this.nudTimeOut_NFe);
                        this.tbpNFeWebservice.Location = new System.Drawing.Point(4, 22);
                        this.tbpNFeWebservice.Name = "tbpNFeWebservice";
                        this.tbpNFeWebservice.Padding = new System.Windows.Forms.Padding(3);
                        this.tbpNFeWebservice.Size = new System.Drawing.Size(958, 453);
                        this.tbpNFeWebservice.TabIndex = 2;
                        this.tbpNFeWebservice.Text = "Webservices";
                        this.tbpNFeWebservice.UseVisualStyleBackColor = true;
                        // 
                        // groupBox59
                        // 
                        this.groupBox59.Controls.Add(this.nudIntervalos_NFe);
                        this.groupBox59.Controls.Add(this.label149);
                        this.groupBox59.Controls.Add(this.nudTentativas_NFe);
                        this.groupBox59.Controls.Add(this.label150);
                        this.groupBox59.Controls.Add(this.nudAguardar_NFe);
                        this.groupBox59.Controls.Add(this.label151);
                        this.groupBox59.Controls.Add(this.ckbAjustarAut_NFe);
                        this.groupBox59.Location = new System.Drawing.Point(16, 38);
                        this.groupBox59.Name = "groupBox59";
                        this.groupBox59.Size = new System.Drawing.Size(274, 82);
                        this.groupBox59.TabIndex = 15;
                        this.groupBox59.TabStop = false;
                        this.groupBox59.Text = "Retorno de Envio";
                        // 
                        // nudIntervalos_NFe
                        // 
                        this.nudIntervalos_NFe.Location = new System.Drawing.Point(181, 56);
                        this.nudIntervalos_NFe.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
                        this.nudIntervalos_NFe.Name = "nudIntervalos_NFe";
                        this.nudIntervalos_NFe.Size = new System.Drawing.Size(80, 20);
                        this.nudIntervalos_NFe.TabIndex = 13;
                        // 
                        // label149
                        // 
                        this.label149.AutoSize = true;
                        this.label149.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                        this.label149.Location = new System.Drawing.Point(178, 39);
                        this.label149.Name = "label149";
                        this.label149.Size = new System.Drawing.Size(57, 13);
                        this.label149.TabIndex = 12;
                        this.label149.Text = "Intervalo";
                        // 
                        // nudTentativas_NFe
                        // 
                        this.nudTentativas_NFe.Location = new System.Drawing.Point(92, 55);
                        this.nudTentativas_NFe.Name = "nudTentativas_NFe";
                        this.nudTentativas_NFe.Size = new System.Drawing.Size(83, 20);
                        this.nudTentativas_NFe.TabIndex = 11;
                        // 
                        // label150
                        // 
                        this.label150.AutoSize = true;
                        this.label150.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                        this.label150.Location = new System.Drawing.Point(89, 39);
                        this.label150.Name = "label150";
                        this.label150.Size = new System.Drawing.Size(67, 13);
                        this.label150.TabIndex = 10;
                        this.label150.Text = "Tentativas";
                        // 
                        // nudAguardar_NFe
                        // 
                        this.nudAguardar_NFe.Location = new System.Drawing.Point(6, 56);
                        this.nudAguardar_NFe.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
                        this.nudAguardar_NFe.Name = "nudAguardar_NFe";
                        this.nudAguardar_NFe.Size = new System.Drawing.Size(80, 20);
                        this.nudAguardar_NFe.TabIndex = 9;
                        // 
                        // label151
                        // 
                        this.label151.AutoSize = true;
                        this.label151.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                        this.label151.Location = new System.Drawing.Point(3, 39);
                        this.label151.Name = "label151";
                        this.label151.Size = new System.Drawing.Size(58, 13);
                        this.label151.TabIndex = 8;
                        this.label151.Text = "Aguardar";
                        // 
                        // ckbAjustarAut_NFe
                        // 
                        this.ckbAjustarAut_NFe.AutoSize = true;
                        this.ckbAjustarAut_NFe.Location = new System.Drawing.Point(6, 19);
                        this.ckbAjustarAut_NFe.Name = "ckbAjustarAut_NFe";
                        this.ckbAjustarAut_NFe.Size = new System.Drawing.Size(226, 17);
                        this.ckbAjustarAut_NFe.TabIndex = 0;
                        this.ckbAjustarAut_NFe.Text = "Ajustar Automaticamente prop. \"Aguardar\"";
                        this.ckbAjustarAut_NFe.UseVisualStyleBackColor = true;
                        // 
                        // label152
                        // 
                        this.label152.AutoSize = true;
                        this.label152.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                        this.label152.Location = new System.Drawing.Point(144, 16);
                        this.label152.Name = "label152";
                        this.label152.Size = new System.Drawing.Size(54, 13);
                        this.label152.TabIndex = 14;
                        this.label152.Text = "TimeOut";
                        // 
                        // nudTimeOut_NFe
                        // 
                        this.nudTimeOut_NFe.Location = new System.Drawing.Point(217, 14);
                        this.nudTimeOut_NFe.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
                        this.nudTimeOut_NFe.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
                        this.nudTimeOut_NFe.Name = "nudTimeOut_NFe";
                        this.nudTimeOut_NFe.Size = new System.Drawing.Size(73, 20);
                        this.nudTimeOut_NFe.TabIndex = 12;
                        this.nudTimeOut_NFe.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
                        this.nudTimeOut_NFe.Value = new decimal(new int[] {
            5000,
            0,
            0,
            0});
                        // 
                        // tabNotaEntrada
                        // 
                        this.tabNotaEntrada.Controls.Add(this.groupBox76);
                        this.tabNotaEntrada.Controls.Add(this.ctl_bloquear_cst_cfop_nf_entrada);
                        this.tabNotaEntrada.Controls.Add(this.ctl_fixar_margem_padrao);
                        this.tabNotaEntrada.Controls.Add(this.ctl_partes_boi_calculo_pv);
                        this.tabNotaEntrada.Controls.Add(this.ctl_alterar_fornecedor_produto);
                        this.tabNotaEntrada.Controls.Add(this.groupBox42);
                        this.tabNotaEntrada.Controls.Add(this.ctl_tempo_download_manifestacao);
                        this.tabNotaEntrada.Controls.Add(this.label82);
                        this.tabNotaEntrada.Controls.Add(this.ctl_nf_entrada_permitir_margem_difente);
                        this.tabNotaEntrada.Controls.Add(this.ctl_nf_entrada_alterar_preco_venda);
                        this.tabNotaEntrada.Controls.Add(this.ctl_nf_entrada_exibir_pis_cofins);
                        this.tabNotaEntrada.Controls.Add(this.ctl_nf_entrada_exibir_custos);
                        this.tabNotaEntrada.Controls.Add(this.ctl_nf_entrada_exibir_margens);
                        this.tabNotaEntrada.Location = new System.Drawing.Point(4, 22);
                        this.tabNotaEntrada.Name = "tabNotaEntrada";
                        this.tabNotaEntrada.Padding = new System.Windows.Forms.Padding(3);
                        this.tabNotaEntrada.Size = new System.Drawing.Size(986, 517);
                        this.tabNotaEntrada.TabIndex = 11;
                        this.tabNotaEntrada.Text = "Nota Fiscal de Entrada";
                        this.tabNotaEntrada.UseVisualStyleBackColor = true;
                        // 
                        // ctl_bloquear_cst_cfop_nf_entrada
                        // 
                        this.ctl_bloquear_cst_cfop_nf_entrada.AutoSize = true;
                        this.ctl_bloquear_cst_cfop_nf_entrada.Location = new System.Drawing.Point(19, 200);
                        this.ctl_bloquear_cst_cfop_nf_entrada.Name = "ctl_bloquear_cst_cfop_nf_entrada";
                        this.ctl_bloquear_cst_cfop_nf_entrada.Size = new System.Drawing.Size(152, 17);
                        this.ctl_bloquear_cst_cfop_nf_entrada.TabIndex = 247;
                        this.ctl_bloquear_cst_cfop_nf_entrada.Text = "Bloquear edição (cst/cfop)";
                        this.ctl_bloquear_cst_cfop_nf_entrada.UseVisualStyleBackColor = true;
                        // 
                        // ctl_fixar_margem_padrao
                        // 
                        this.ctl_fixar_margem_padrao.AutoSize = true;
                        this.ctl_fixar_margem_padrao.Location = new System.Drawing.Point(19, 177);
                        this.ctl_fixar_margem_padrao.Name = "ctl_fixar_margem_padrao";
                        this.ctl_fixar_margem_padrao.Size = new System.Drawing.Size(124, 17);
                        this.ctl_fixar_margem_padrao.TabIndex = 246;
                        this.ctl_fixar_margem_padrao.Text = "Fixar margem padrão";
                        this.ctl_fixar_margem_padrao.UseVisualStyleBackColor = true;
                        // 
                        // ctl_partes_boi_calculo_pv
                        // 
                        this.ctl_partes_boi_calculo_pv.AutoSize = true;
                        this.ctl_partes_boi_calculo_pv.Location = new System.Drawing.Point(19, 154);
                        this.ctl_partes_boi_calculo_pv.Name = "ctl_partes_boi_calculo_pv";
                        this.ctl_partes_boi_calculo_pv.Size = new System.Drawing.Size(306, 17);
                        this.ctl_partes_boi_calculo_pv.TabIndex = 245;
                        this.ctl_partes_boi_calculo_pv.Text = "Partes do Boi (Calcular Preço de Custo p/ Preço de Venda)";
                        this.ctl_partes_boi_calculo_pv.UseVisualStyleBackColor = true;
                        // 
                        // ctl_alterar_fornecedor_produto
                        // 
                        this.ctl_alterar_fornecedor_produto.AutoSize = true;
                        this.ctl_alterar_fornecedor_produto.Checked = true;
                        this.ctl_alterar_fornecedor_produto.CheckState = System.Windows.Forms.CheckState.Checked;
                        this.ctl_alterar_fornecedor_produto.Location = new System.Drawing.Point(19, 131);
                        this.ctl_alterar_fornecedor_produto.Name = "ctl_alterar_fornecedor_produto";
                        this.ctl_alterar_fornecedor_produto.Size = new System.Drawing.Size(303, 17);
                        this.ctl_alterar_fornecedor_produto.TabIndex = 244;
                        this.ctl_alterar_fornecedor_produto.Text = "Alterar fornecedor no cadastro de produtos após lançar NF";
                        this.ctl_alterar_fornecedor_produto.UseVisualStyleBackColor = true;
                        // 
                        // groupBox42
                        // 
                        this.groupBox42.Controls.Add(this.label97);
                        this.groupBox42.Controls.Add(this.ctl_antecipacao_parcial_varejo);
                        this.groupBox42.Controls.Add(this.label98);
                        this.groupBox42.Controls.Add(this.ctl_antecipacao_parcial_industria);
                        this.groupBox42.Location = new System.Drawing.Point(13, 282);
                        this.groupBox42.Name = "groupBox42";
                        this.groupBox42.Size = new System.Drawing.Size(267, 81);
                        this.groupBox42.TabIndex = 243;
                        this.groupBox42.TabStop = false;
                        this.groupBox42.Text = "Fundo de Combate a Pobreza";
                        // 
                        // label97
                        // 
                        this.label97.AutoSize = true;
                        this.label97.Location = new System.Drawing.Point(64, 53);
                        this.label97.Name = "label97";
                        this.label97.Size = new System.Drawing.Size(113, 13);
                        this.label97.TabIndex = 20;
                        this.label97.Text = "Percentual Distribuidor";
                        // 
                        // ctl_antecipacao_parcial_varejo
                        // 
                        this.ctl_antecipacao_parcial_varejo.CustomFormat = "0:0";
                        this.ctl_antecipacao_parcial_varejo.Format = global::MaskedNumber.MaskedNumberFormat.Real;
                        this.ctl_antecipacao_parcial_varejo.Location = new System.Drawing.Point(183, 50);
                        this.ctl_antecipacao_parcial_varejo.Name = "ctl_antecipacao_parcial_varejo";
                        this.ctl_antecipacao_parcial_varejo.Size = new System.Drawing.Size(55, 20);
                        this.ctl_antecipacao_parcial_varejo.TabIndex = 19;
                        this.ctl_antecipacao_parcial_varejo.Text = "0,00";
                        this.ctl_antecipacao_parcial_varejo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
                        // 
                        // label98
                        // 
                        this.label98.AutoSize = true;
                        this.label98.Location = new System.Drawing.Point(76, 30);
                        this.label98.Name = "label98";
                        this.label98.Size = new System.Drawing.Size(101, 13);
                        this.label98.TabIndex = 18;
                        this.label98.Text = "Percentual Indústria";
                        // 
                        // ctl_antecipacao_parcial_industria
                        // 
                        this.ctl_antecipacao_parcial_industria.CustomFormat = "0:0";
                        this.ctl_antecipacao_parcial_industria.Format = global::MaskedNumber.MaskedNumberFormat.Real;
                        this.ctl_antecipacao_parcial_industria.Location = new System.Drawing.Point(183, 27);
                        this.ctl_antecipacao_parcial_industria.Name = "ctl_antecipacao_parcial_industria";
                        this.ctl_antecipacao_parcial_industria.Size = new System.Drawing.Size(55, 20);
                        this.ctl_antecipacao_parcial_industria.TabIndex = 17;
                        this.ctl_antecipacao_parcial_industria.Text = "0,00";
                        this.ctl_antecipacao_parcial_industria.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
                        // 
                        // ctl_tempo_download_manifestacao
                        // 
                        this.ctl_tempo_download_manifestacao.Location = new System.Drawing.Point(748, 31);
                        this.ctl_tempo_download_manifestacao.Name = "ctl_tempo_download_manifestacao";
                        this.ctl_tempo_download_manifestacao.Size = new System.Drawing.Size(42, 20);
                        this.ctl_tempo_download_manifestacao.TabIndex = 242;
                        // 
                        // label82
                        // 
                        this.label82.AutoSize = true;
                        this.label82.Location = new System.Drawing.Point(459, 38);
                        this.label82.Name = "label82";
                        this.label82.Size = new System.Drawing.Size(283, 13);
                        this.label82.TabIndex = 241;
                        this.label82.Text = "Tempo Máximo p/ Download XML (Manifestação da Nota)";
                        // 
                        // ctl_nf_entrada_permitir_margem_difente
                        // 
                        this.ctl_nf_entrada_permitir_margem_difente.AutoSize = true;
                        this.ctl_nf_entrada_permitir_margem_difente.Location = new System.Drawing.Point(19, 108);
                        this.ctl_nf_entrada_permitir_margem_difente.Name = "ctl_nf_entrada_permitir_margem_difente";
                        this.ctl_nf_entrada_permitir_margem_difente.Size = new System.Drawing.Size(358, 17);
                        this.ctl_nf_entrada_permitir_margem_difente.TabIndex = 15;
                        this.ctl_nf_entrada_permitir_margem_difente.Text = "Permitir Margem de Lucro menor que a Mínima ou maior que a Máxima";
                        this.ctl_nf_entrada_permitir_margem_difente.UseVisualStyleBackColor = true;
                        // 
                        // ctl_nf_entrada_alterar_preco_venda
                        // 
                        this.ctl_nf_entrada_alterar_preco_venda.AutoSize = true;
                        this.ctl_nf_entrada_alterar_preco_venda.Location = new System.Drawing.Point(19, 85);
                        this.ctl_nf_entrada_alterar_preco_venda.Name = "ctl_nf_entrada_alterar_preco_venda";
                        this.ctl_nf_entrada_alterar_preco_venda.Size = new System.Drawing.Size(203, 17);
                        this.ctl_nf_entrada_alterar_preco_venda.TabIndex = 14;
                        this.ctl_nf_entrada_alterar_preco_venda.Text = "Permitir Alteração do Preço de Venda";
                        this.ctl_nf_entrada_alterar_preco_venda.UseVisualStyleBackColor = true;
                        // 
                        // ctl_nf_entrada_exibir_pis_cofins
                        // 
                        this.ctl_nf_entrada_exibir_pis_cofins.AutoSize = true;
                        this.ctl_nf_entrada_exibir_pis_cofins.Location = new System.Drawing.Point(19, 39);
                        this.ctl_nf_entrada_exibir_pis_cofins.Name = "ctl_nf_entrada_exibir_pis_cofins";
                        this.ctl_nf_entrada_exibir_pis_cofins.Size = new System.Drawing.Size(112, 17);
                        this.ctl_nf_entrada_exibir_pis_cofins.TabIndex = 13;
                        this.ctl_nf_entrada_exibir_pis_cofins.Text = "Exibir PIS|COFINS";
                        this.ctl_nf_entrada_exibir_pis_cofins.UseVisualStyleBackColor = true;
                        // 
                        // ctl_nf_entrada_exibir_custos
                        // 
                        this.ctl_nf_entrada_exibir_custos.AutoSize = true;
                        this.ctl_nf_entrada_exibir_custos.Location = new System.Drawing.Point(19, 16);
                        this.ctl_nf_entrada_exibir_custos.Name = "ctl_nf_entrada_exibir_custos";
                        this.ctl_nf_entrada_exibir_custos.Size = new System.Drawing.Size(86, 17);
                        this.ctl_nf_entrada_exibir_custos.TabIndex = 12;
                        this.ctl_nf_entrada_exibir_custos.Text = "Exibir Custos";
                        this.ctl_nf_entrada_exibir_custos.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
                        this.ctl_nf_entrada_exibir_custos.UseVisualStyleBackColor = true;
                        // 
                        // ctl_nf_entrada_exibir_margens
                        // 
                        this.ctl_nf_entrada_exibir_margens.AutoSize = true;
                        this.ctl_nf_entrada_exibir_margens.Location = new System.Drawing.Point(19, 62);
                        this.ctl_nf_entrada_exibir_margens.Name = "ctl_nf_entrada_exibir_margens";
                        this.ctl_nf_entrada_exibir_margens.Size = new System.Drawing.Size(195, 17);
                        this.ctl_nf_entrada_exibir_margens.TabIndex = 11;
                        this.ctl_nf_entrada_exibir_margens.Text = "Exibir Margens de Lucro do Produto";
                        this.ctl_nf_entrada_exibir_margens.UseVisualStyleBackColor = true;
                        // 
                        // tabVendas
                        // 
                        this.tabVendas.Controls.Add(this.tabPDV);
                        this.tabVendas.Location = new System.Drawing.Point(4, 22);
                        this.tabVendas.Name = "tabVendas";
                        this.tabVendas.Padding = new System.Windows.Forms.Padding(3);
                        this.tabVendas.Size = new System.Drawing.Size(986, 517);
                        this.tabVendas.TabIndex = 4;
                        this.tabVendas.Text = "Pre-Venda/Orçamento";
                        this.tabVendas.UseVisualStyleBackColor = true;
                        // 
                        // tabPDV
                        // 
                        this.tabPDV.Controls.Add(this.TabPDVGeral);
                        this.tabPDV.Controls.Add(this.TabPDVConfig);
                        this.tabPDV.Controls.Add(this.tabPage4);
                        this.tabPDV.Controls.Add(this.tabPage2);
                        this.tabPDV.Dock = System.Windows.Forms.DockStyle.Fill;
                        this.tabPDV.Location = new System.Drawing.Point(3, 3);
                        this.tabPDV.Name = "tabPDV";
                        this.tabPDV.SelectedIndex = 0;
                        this.tabPDV.Size = new System.Drawing.Size(980, 511);
                        this.tabPDV.TabIndex = 277;
                        // 
                        // TabPDVGeral
                        // 
                        this.TabPDVGeral.Controls.Add(this.groupBox34);
                        this.TabPDVGeral.Controls.Add(this.groupBox8);
                        this.TabPDVGeral.Controls.Add(this.groupBox41);
                        this.TabPDVGeral.Controls.Add(this.groupBox27);
                        this.TabPDVGeral.Controls.Add(this.groupBox47);
                        this.TabPDVGeral.Location = new System.Drawing.Point(4, 22);
                        this.TabPDVGeral.Name = "TabPDVGeral";
                        this.TabPDVGeral.Padding = new System.Windows.Forms.Padding(3);
                        this.TabPDVGeral.Size = new System.Drawing.Size(972, 485);
                        this.TabPDVGeral.TabIndex = 0;
                        this.TabPDVGeral.Text = "Geral";
                        this.TabPDVGeral.UseVisualStyleBackColor = true;
                        // 
                        // groupBox34
                        // 
                        this.groupBox34.Controls.Add(this.ctl_desconto_padrao_subtotal);
                        this.groupBox34.Controls.Add(this.label154);
                        this.groupBox34.Controls.Add(this.ctl_tipo_desconto_forma_pagamento);
                        this.groupBox34.Controls.Add(this.ctl_desconto_maximo_subtotal);
                        this.groupBox34.Controls.Add(this.label77);
                        this.groupBox34.Controls.Add(this.ctl_tipo_desconto_produto);
                        this.groupBox34.Controls.Add(this.ctl_tipo_desconto_subtotal);
                        this.groupBox34.Location = new System.Drawing.Point(9, 108);
                        this.groupBox34.Name = "groupBox34";
                        this.groupBox34.Size = new System.Drawing.Size(286, 96);
                        this.groupBox34.TabIndex = 174;
                        this.groupBox34.TabStop = false;
                        this.groupBox34.Text = "Tipo Desconto";
                        // 
                        // ctl_desconto_padrao_subtotal
                        // 
                        this.ctl_desconto_padrao_subtotal.CustomFormat = "0:0";
                        this.ctl_desconto_padrao_subtotal.Format = global::MaskedNumber.MaskedNumberFormat.Porcentagem3;
                        this.ctl_desconto_padrao_subtotal.Location = new System.Drawing.Point(215, 65);
                        this.ctl_desconto_padrao_subtotal.Name = "ctl_desconto_padrao_subtotal";
                        this.ctl_desconto_padrao_subtotal.Size = new System.Drawing.Size(65, 20);
                        this.ctl_desconto_padrao_subtotal.TabIndex = 181;
                        this.ctl_desconto_padrao_subtotal.Text = "0,00%";
                        this.ctl_desconto_padrao_subtotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
                        // 
                        // label154
                        // 
                        this.label154.AutoSize = true;
                        this.label154.Location = new System.Drawing.Point(55, 68);
                        this.label154.Name = "label154";
                        this.label154.Size = new System.Drawing.Size(142, 13);
                        this.label154.TabIndex = 180;
                        this.label154.Text = "Desconto Padrão (SubTotal)";
                        // 
                        // ctl_tipo_desconto_forma_pagamento
                        // 
                        this.ctl_tipo_desconto_forma_pagamento.AutoSize = true;
                        this.ctl_tipo_desconto_forma_pagamento.Location = new System.Drawing.Point(158, 19);
                        this.ctl_tipo_desconto_forma_pagamento.Name = "ctl_tipo_desconto_forma_pagamento";
                        this.ctl_tipo_desconto_forma_pagamento.Size = new System.Drawing.Size(126, 17);
                        this.ctl_tipo_desconto_forma_pagamento.TabIndex = 179;
                        this.ctl_tipo_desconto_forma_pagamento.TabStop = true;
                        this.ctl_tipo_desconto_forma_pagamento.Text = "Forma de Pagamento";
                        this.ctl_tipo_desconto_forma_pagamento.UseVisualStyleBackColor = true;
                        // 
                        // ctl_desconto_maximo_subtotal
                        // 
                        this.ctl_desconto_maximo_subtotal.CustomFormat = "0:0";
                        this.ctl_desconto_maximo_subtotal.Format = global::MaskedNumber.MaskedNumberFormat.Porcentagem3;
                        this.ctl_desconto_maximo_subtotal.Location = new System.Drawing.Point(215, 42);
                        this.ctl_desconto_maximo_subtotal.Name = "ctl_desconto_maximo_subtotal";
                        this.ctl_desconto_maximo_subtotal.Size = new System.Drawing.Size(65, 20);
                        this.ctl_desconto_maximo_subtotal.TabIndex = 10;
                        this.ctl_desconto_maximo_subtotal.Text = "0,00%";
                        this.ctl_desconto_maximo_subtotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
                        // 
                        // label77
                        // 
                        this.label77.AutoSize = true;
                        this.label77.Location = new System.Drawing.Point(55, 45);
                        this.label77.Name = "label77";
                        this.label77.Size = new System.Drawing.Size(144, 13);
                        this.label77.TabIndex = 9;
                        this.label77.Text = "Desconto Máximo (SubTotal)";
                        // 
                        // ctl_tipo_desconto_produto
                        // 
                        this.ctl_tipo_desconto_produto.AutoSize = true;
                        this.ctl_tipo_desconto_produto.Location = new System.Drawing.Point(88, 19);
                        this.ctl_tipo_desconto_produto.Name = "ctl_tipo_desconto_produto";
                        this.ctl_tipo_desconto_produto.Size = new System.Drawing.Size(62, 17);
                        this.ctl_tipo_desconto_produto.TabIndex = 1;
                        this.ctl_tipo_desconto_produto.TabStop = true;
                        this.ctl_tipo_desconto_produto.Text = "Produto";
                        this.ctl_tipo_desconto_produto.UseVisualStyleBackColor = true;
                        // 
                        // ctl_tipo_desconto_subtotal
                        // 
                        this.ctl_tipo_desconto_subtotal.AutoSize = true;
                        this.ctl_tipo_desconto_subtotal.Location = new System.Drawing.Point(14, 19);
                        this.ctl_tipo_desconto_subtotal.Name = "ctl_tipo_desconto_subtotal";
                        this.ctl_tipo_desconto_subtotal.Size = new System.Drawing.Size(68, 17);
                        this.ctl_tipo_desconto_subtotal.TabIndex = 0;
                        this.ctl_tipo_desconto_subtotal.TabStop = true;
                        this.ctl_tipo_desconto_subtotal.Text = "SubTotal";
                        this.ctl_tipo_desconto_subtotal.UseVisualStyleBackColor = true;
                        // 
                        // groupBox8
                        // 
                        this.groupBox8.Controls.Add(this.btnAplicarTipoPreco);
                        this.groupBox8.Controls.Add(this.txtPrecoVenda5);
                        this.groupBox8.Controls.Add(this.label20);
                        this.groupBox8.Controls.Add(this.txtPrecoVenda4);
                        this.groupBox8.Controls.Add(this.label19);
                        this.groupBox8.Controls.Add(this.txtPrecoVenda3);
                        this.groupBox8.Controls.Add(this.label18);
                        this.groupBox8.Controls.Add(this.txtPrecoVenda2);
                        this.groupBox8.Controls.Add(this.label17);
                        this.groupBox8.Controls.Add(this.label16);
                        this.groupBox8.Location = new System.Drawing.Point(9, 13);
                        this.groupBox8.Name = "groupBox8";
                        this.groupBox8.Size = new System.Drawing.Size(691, 73);
                        this.groupBox8.TabIndex = 1;
                        this.groupBox8.TabStop = false;
                        this.groupBox8.Text = "Tipo de Preços";
                        // 
                        // btnAplicarTipoPreco
                        // 
                        this.btnAplicarTipoPreco.Location = new System.Drawing.Point(473, 19);
                        this.btnAplicarTipoPreco.Name = "btnAplicarTipoPreco";
                        this.btnAplicarTipoPreco.Size = new System.Drawing.Size(204, 44);
                        this.btnAplicarTipoPreco.TabIndex = 14;
                        this.btnAplicarTipoPreco.Text = "Aplicar Tipo de Preço em todos os produtos";
                        this.btnAplicarTipoPreco.UseVisualStyleBackColor = true;
                        this.btnAplicarTipoPreco.Click += new System.EventHandler(this.btnAplicarTipoPreco_Click);
                        // 
                        // txtPrecoVenda5
                        // 
                        this.txtPrecoVenda5.CustomFormat = "0:0";
                        this.txtPrecoVenda5.Format = global::MaskedNumber.MaskedNumberFormat.Porcentagem3;
                        this.txtPrecoVenda5.Location = new System.Drawing.Point(335, 35);
                        this.txtPrecoVenda5.Name = "txtPrecoVenda5";
                        this.txtPrecoVenda5.Size = new System.Drawing.Size(90, 20);
                        this.txtPrecoVenda5.TabIndex = 8;
                        this.txtPrecoVenda5.Text = "0,00%";
                        this.txtPrecoVenda5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
                        // 
                        // label20
                        // 
                        this.label20.AutoSize = true;
                        this.label20.Location = new System.Drawing.Point(332, 19);
                        this.label20.Name = "label20";
                        this.label20.Size = new System.Drawing.Size(93, 13);
                        this.label20.TabIndex = 7;
                        this.label20.Text = "Preço de Venda 5";
                        // 
                        // txtPrecoVenda4
                        // 
                        this.txtPrecoVenda4.CustomFormat = "0:0";
                        this.txtPrecoVenda4.Format = global::MaskedNumber.MaskedNumberFormat.Porcentagem3;
                        this.txtPrecoVenda4.Location = new System.Drawing.Point(230, 35);
                        this.txtPrecoVenda4.Name = "txtPrecoVenda4";
                        this.txtPrecoVenda4.Size = new System.Drawing.Size(90, 20);
                        this.txtPrecoVenda4.TabIndex = 6;
                        this.txtPrecoVenda4.Text = "0,00%";
                        this.txtPrecoVenda4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
                        // 
                        // label19
                        // 
                        this.label19.AutoSize = true;
                        this.label19.Location = new System.Drawing.Point(227, 19);
                        this.label19.Name = "label19";
                        this.label19.Size = new System.Drawing.Size(93, 13);
                        this.label19.TabIndex = 5;
                        this.label19.Text = "Preço de Venda 4";
                        // 
                        // txtPrecoVenda3
                        // 
                        this.txtPrecoVenda3.CustomFormat = "0:0";
                        this.txtPrecoVenda3.Format = global::MaskedNumber.MaskedNumberFormat.Porcentagem3;
                        this.txtPrecoVenda3.Location = new System.Drawing.Point(120, 35);
                        this.txtPrecoVenda3.Name = "txtPrecoVenda3";
                        this.txtPrecoVenda3.Size = new System.Drawing.Size(90, 20);
                        this.txtPrecoVenda3.TabIndex = 4;
                        this.txtPrecoVenda3.Text = "0,00%";
                        this.txtPrecoVenda3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
                        // 
                        // label18
                        // 
                        this.label18.AutoSize = true;
                        this.label18.Location = new System.Drawing.Point(117, 19);
                        this.label18.Name = "label18";
                        this.label18.Size = new System.Drawing.Size(93, 13);
                        this.label18.TabIndex = 3;
                        this.label18.Text = "Preço de Venda 3";
                        // 
                        // txtPrecoVenda2
                        // 
                        this.txtPrecoVenda2.CustomFormat = "0:0";
                        this.txtPrecoVenda2.Format = global::MaskedNumber.MaskedNumberFormat.Porcentagem3;
                        this.txtPrecoVenda2.Location = new System.Drawing.Point(17, 35);
                        this.txtPrecoVenda2.Name = "txtPrecoVenda2";
                        this.txtPrecoVenda2.Size = new System.Drawing.Size(90, 20);
                        this.txtPrecoVenda2.TabIndex = 2;
                        this.txtPrecoVenda2.Text = "0,00%";
                        this.txtPrecoVenda2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
                        // 
                        // label17
                        // 
                        this.label17.AutoSize = true;
                        this.label17.Location = new System.Drawing.Point(14, 19);
                        this.label17.Name = "label17";
                        this.label17.Size = new System.Drawing.Size(93, 13);
                        this.label17.TabIndex = 1;
                        this.label17.Text = "Preço de Venda 2";
                        // 
                        // label16
                        // 
                        this.label16.AutoSize = true;
                        this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                        this.label16.ForeColor = System.Drawing.Color.Red;
                        this.label16.Location = new System.Drawing.Point(15, 58);
                        this.label16.Name = "label16";
                        this.label16.Size = new System.Drawing.Size(427, 13);
                        this.label16.TabIndex = 0;
                        this.label16.Text = "Obs: Todos os percentuais serão aplicados sob o preço de venda padrão.";
                        // 
                        // groupBox41
                        // 
                        this.groupBox41.Controls.Add(this.ctl_forma_pagamento_id);
                        this.groupBox41.Location = new System.Drawing.Point(9, 210);
                        this.groupBox41.Name = "groupBox41";
                        this.groupBox41.Size = new System.Drawing.Size(257, 50);
                        this.groupBox41.TabIndex = 179;
                        this.groupBox41.TabStop = false;
                        this.groupBox41.Text = "Forma de Pagamento - Devolução";
                        // 
                        // ctl_forma_pagamento_id
                        // 
                        this.ctl_forma_pagamento_id.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                        this.ctl_forma_pagamento_id.FormattingEnabled = true;
                        this.ctl_forma_pagamento_id.Location = new System.Drawing.Point(7, 23);
                        this.ctl_forma_pagamento_id.Name = "ctl_forma_pagamento_id";
                        this.ctl_forma_pagamento_id.Size = new System.Drawing.Size(244, 21);
                        this.ctl_forma_pagamento_id.TabIndex = 143;
                        // 
                        // groupBox27
                        // 
                        this.groupBox27.Controls.Add(this.ctl_modelo_pre_venda_orcamento);
                        this.groupBox27.Location = new System.Drawing.Point(9, 337);
                        this.groupBox27.Name = "groupBox27";
                        this.groupBox27.Size = new System.Drawing.Size(465, 50);
                        this.groupBox27.TabIndex = 9;
                        this.groupBox27.TabStop = false;
                        this.groupBox27.Text = "Modelo Pré-Venda Orçamento";
                        // 
                        // ctl_modelo_pre_venda_orcamento
                        // 
                        this.ctl_modelo_pre_venda_orcamento.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                        this.ctl_modelo_pre_venda_orcamento.FormattingEnabled = true;
                        this.ctl_modelo_pre_venda_orcamento.Items.AddRange(new object[] {
            "Sem Modelo",
            "NFCe - 65",
            "NFe - 55",
            "Nota Fiscal - 01"});
                        this.ctl_modelo_pre_venda_orcamento.Location = new System.Drawing.Point(7, 23);
                        this.ctl_modelo_pre_venda_orcamento.Name = "ctl_modelo_pre_venda_orcamento";
                        this.ctl_modelo_pre_venda_orcamento.Size = new System.Drawing.Size(435, 21);
                        this.ctl_modelo_pre_venda_orcamento.TabIndex = 72;
                        // 
                        // groupBox47
                        // 
                        this.groupBox47.Controls.Add(this.ctl_caminho_txt_pre_venda);
                        this.groupBox47.Location = new System.Drawing.Point(9, 275);
                        this.groupBox47.Name = "groupBox47";
                        this.groupBox47.Size = new System.Drawing.Size(465, 44);
                        this.groupBox47.TabIndex = 271;
                        this.groupBox47.TabStop = false;
                        this.groupBox47.Text = "Caminho TXT (Exportação)";
                        // 
                        // ctl_caminho_txt_pre_venda
                        // 
                        this.ctl_caminho_txt_pre_venda.Location = new System.Drawing.Point(6, 19);
                        this.ctl_caminho_txt_pre_venda.Name = "ctl_caminho_txt_pre_venda";
                        this.ctl_caminho_txt_pre_venda.Size = new System.Drawing.Size(446, 20);
                        this.ctl_caminho_txt_pre_venda.TabIndex = 184;
                        // 
                        // TabPDVConfig
                        // 
                        this.TabPDVConfig.Controls.Add(this.ctl_cubagem_automatica);
                        this.TabPDVConfig.Controls.Add(this.ctl_bloquear_edicao_cliente);
                        this.TabPDVConfig.Controls.Add(this.txtPermitirVendaAcimaDescontoMaximoItem);
                        this.TabPDVConfig.Controls.Add(this.txtPermiteAlterarPrecoVenda);
                        this.TabPDVConfig.Controls.Add(this.txtPermitirVendaAbaixoPrecoMinimo);
                        this.TabPDVConfig.Controls.Add(this.groupBox18);
                        this.TabPDVConfig.Controls.Add(this.gbCliente);
                        this.TabPDVConfig.Controls.Add(this.groupBox17);
                        this.TabPDVConfig.Controls.Add(this.groupBox11);
                        this.TabPDVConfig.Controls.Add(this.ctl_solicitar_senha_vendedor);
                        this.TabPDVConfig.Controls.Add(this.ctl_permitir_trocar_forma_pagamento);
                        this.TabPDVConfig.Controls.Add(this.ctl_imprimir_fantasia_cabecalho);
                        this.TabPDVConfig.Controls.Add(this.ctl_imprimir_pre_venda_fechar);
                        this.TabPDVConfig.Controls.Add(this.ctl_imprimir_localizacao);
                        this.TabPDVConfig.Controls.Add(this.ctl_fixar_vendedor);
                        this.TabPDVConfig.Controls.Add(this.ctl_imprimir_ean_bobina);
                        this.TabPDVConfig.Controls.Add(this.ctl_fixar_cliente);
                        this.TabPDVConfig.Controls.Add(this.ctl_transferencias_pdv);
                        this.TabPDVConfig.Location = new System.Drawing.Point(4, 22);
                        this.TabPDVConfig.Name = "TabPDVConfig";
                        this.TabPDVConfig.Padding = new System.Windows.Forms.Padding(3);
                        this.TabPDVConfig.Size = new System.Drawing.Size(972, 485);
                        this.TabPDVConfig.TabIndex = 1;
                        this.TabPDVConfig.Text = "Configurações";
                        this.TabPDVConfig.UseVisualStyleBackColor = true;
                        // 
                        // ctl_cubagem_automatica
                        // 
                        this.ctl_cubagem_automatica.AutoSize = true;
                        this.ctl_cubagem_automatica.Location = new System.Drawing.Point(6, 298);
                        this.ctl_cubagem_automatica.Name = "ctl_cubagem_automatica";
                        this.ctl_cubagem_automatica.Size = new System.Drawing.Size(262, 17);
                        this.ctl_cubagem_automatica.TabIndex = 277;
                        this.ctl_cubagem_automatica.Text = "Habilitar Cubagem automática(Quando for m2/m3)";
                        this.ctl_cubagem_automatica.UseVisualStyleBackColor = true;
                        // 
                        // ctl_bloquear_edicao_cliente
                        // 
                        this.ctl_bloquear_edicao_cliente.AutoSize = true;
                        this.ctl_bloquear_edicao_cliente.Location = new System.Drawing.Point(6, 275);
                        this.ctl_bloquear_edicao_cliente.Name = "ctl_bloquear_edicao_cliente";
                        this.ctl_bloquear_edicao_cliente.Size = new System.Drawing.Size(341, 17);
                        this.ctl_bloquear_edicao_cliente.TabIndex = 276;
                        this.ctl_bloquear_edicao_cliente.Text = "Bloquear Troca de Cliente após abertura da Pré-venda/Orçamento";
                        this.ctl_bloquear_edicao_cliente.UseVisualStyleBackColor = true;
                        // 
                        // txtPermitirVendaAcimaDescontoMaximoItem
                        // 
                        this.txtPermitirVendaAcimaDescontoMaximoItem.AutoSize = true;
                        this.txtPermitirVendaAcimaDescontoMaximoItem.Location = new System.Drawing.Point(6, 6);
                        this.txtPermitirVendaAcimaDescontoMaximoItem.Name = "txtPermitirVendaAcimaDescontoMaximoItem";
                        this.txtPermitirVendaAcimaDescontoMaximoItem.Size = new System.Drawing.Size(229, 17);
                        this.txtPermitirVendaAcimaDescontoMaximoItem.TabIndex = 7;
                        this.txtPermitirVendaAcimaDescontoMaximoItem.Text = "Permitir Venda Acima do Desconto Máximo";
                        this.txtPermitirVendaAcimaDescontoMaximoItem.UseVisualStyleBackColor = true;
                        // 
                        // txtPermiteAlterarPrecoVenda
                        // 
                        this.txtPermiteAlterarPrecoVenda.AutoSize = true;
                        this.txtPermiteAlterarPrecoVenda.Location = new System.Drawing.Point(6, 49);
                        this.txtPermiteAlterarPrecoVenda.Name = "txtPermiteAlterarPrecoVenda";
                        this.txtPermiteAlterarPrecoVenda.Size = new System.Drawing.Size(158, 17);
                        this.txtPermiteAlterarPrecoVenda.TabIndex = 5;
                        this.txtPermiteAlterarPrecoVenda.Text = "Permitir Alterar Preço Venda";
                        this.txtPermiteAlterarPrecoVenda.UseVisualStyleBackColor = true;
                        // 
                        // txtPermitirVendaAbaixoPrecoMinimo
                        // 
                        this.txtPermitirVendaAbaixoPrecoMinimo.AutoSize = true;
                        this.txtPermitirVendaAbaixoPrecoMinimo.Location = new System.Drawing.Point(6, 69);
                        this.txtPermitirVendaAbaixoPrecoMinimo.Name = "txtPermitirVendaAbaixoPrecoMinimo";
                        this.txtPermitirVendaAbaixoPrecoMinimo.Size = new System.Drawing.Size(201, 17);
                        this.txtPermitirVendaAbaixoPrecoMinimo.TabIndex = 6;
                        this.txtPermitirVendaAbaixoPrecoMinimo.Text = "Permitir Vender Abaixo Preço Mínimo";
                        this.txtPermitirVendaAbaixoPrecoMinimo.UseVisualStyleBackColor = true;
                        // 
                        // groupBox18
                        // 
                        this.groupBox18.Controls.Add(this.ctl_tipo_pagamento_comissao_recebimento);
                        this.groupBox18.Controls.Add(this.ctl_tipo_pagamento_comissao_venda);
                        this.groupBox18.Location = new System.Drawing.Point(564, 8);
                        this.groupBox18.Name = "groupBox18";
                        this.groupBox18.Size = new System.Drawing.Size(150, 58);
                        this.groupBox18.TabIndex = 12;
                        this.groupBox18.TabStop = false;
                        this.groupBox18.Text = "Tipo Pagamento Comissão";
                        // 
                        // ctl_tipo_pagamento_comissao_recebimento
                        // 
                        this.ctl_tipo_pagamento_comissao_recebimento.AutoSize = true;
                        this.ctl_tipo_pagamento_comissao_recebimento.Location = new System.Drawing.Point(14, 35);
                        this.ctl_tipo_pagamento_comissao_recebimento.Name = "ctl_tipo_pagamento_comissao_recebimento";
                        this.ctl_tipo_pagamento_comissao_recebimento.Size = new System.Drawing.Size(88, 17);
                        this.ctl_tipo_pagamento_comissao_recebimento.TabIndex = 1;
                        this.ctl_tipo_pagamento_comissao_recebimento.TabStop = true;
                        this.ctl_tipo_pagamento_comissao_recebimento.Text = "Recebimento";
                        this.ctl_tipo_pagamento_comissao_recebimento.UseVisualStyleBackColor = true;
                        // 
                        // ctl_tipo_pagamento_comissao_venda
                        // 
                        this.ctl_tipo_pagamento_comissao_venda.AutoSize = true;
                        this.ctl_tipo_pagamento_comissao_venda.Location = new System.Drawing.Point(14, 19);
                        this.ctl_tipo_pagamento_comissao_venda.Name = "ctl_tipo_pagamento_comissao_venda";
                        this.ctl_tipo_pagamento_comissao_venda.Size = new System.Drawing.Size(56, 17);
                        this.ctl_tipo_pagamento_comissao_venda.TabIndex = 0;
                        this.ctl_tipo_pagamento_comissao_venda.TabStop = true;
                        this.ctl_tipo_pagamento_comissao_venda.Text = "Venda";
                        this.ctl_tipo_pagamento_comissao_venda.UseVisualStyleBackColor = true;
                        // 
                        // gbCliente
                        // 
                        this.gbCliente.Controls.Add(this.ctl_verificar_permissao_limite_ultrapassado);
                        this.gbCliente.Controls.Add(this.label118);
                        this.gbCliente.Controls.Add(this.ctl_verificar_limite_lanc_item);
                        this.gbCliente.Controls.Add(this.txtQuantidadeDiasAtraso);
                        this.gbCliente.Controls.Add(this.label31);
                        this.gbCliente.Controls.Add(this.txtVerificarLimite);
                        this.gbCliente.Location = new System.Drawing.Point(416, 124);
                        this.gbCliente.Name = "gbCliente";
                        this.gbCliente.Size = new System.Drawing.Size(363, 122);
                        this.gbCliente.TabIndex = 8;
                        this.gbCliente.TabStop = false;
                        this.gbCliente.Text = "Clientes";
                        // 
                        // ctl_verificar_permissao_limite_ultrapassado
                        // 
                        this.ctl_verificar_permissao_limite_ultrapassado.AutoSize = true;
                        this.ctl_verificar_permissao_limite_ultrapassado.Location = new System.Drawing.Point(6, 57);
                        this.ctl_verificar_permissao_limite_ultrapassado.Name = "ctl_verificar_permissao_limite_ultrapassado";
                        this.ctl_verificar_permissao_limite_ultrapassado.Size = new System.Drawing.Size(300, 17);
                        this.ctl_verificar_permissao_limite_ultrapassado.TabIndex = 15;
                        this.ctl_verificar_permissao_limite_ultrapassado.Text = "Verificar Permissão de Limite Ultrapassado no Cad. Cliente";
                        this.ctl_verificar_permissao_limite_ultrapassado.UseVisualStyleBackColor = true;
                        // 
                        // label118
                        // 
                        this.label118.AutoSize = true;
                        this.label118.Location = new System.Drawing.Point(232, 83);
                        this.label118.Name = "label118";
                        this.label118.Size = new System.Drawing.Size(77, 13);
                        this.label118.TabIndex = 14;
                        this.label118.Text = "Dias em atraso";
                        // 
                        // ctl_verificar_limite_lanc_item
                        // 
                        this.ctl_verificar_limite_lanc_item.AutoSize = true;
                        this.ctl_verificar_limite_lanc_item.Location = new System.Drawing.Point(6, 38);
                        this.ctl_verificar_limite_lanc_item.Name = "ctl_verificar_limite_lanc_item";
                        this.ctl_verificar_limite_lanc_item.Size = new System.Drawing.Size(309, 17);
                        this.ctl_verificar_limite_lanc_item.TabIndex = 13;
        }
        #endregion
    }
}
