using System.Windows.Forms;

namespace FORMS
{
    public partial class FrmConfiguracaoSistema : System.Windows.Forms.Form
    {
        private void InitializeComponentPart7()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmConfiguracaoSistema));
            label23.AutoSize = true;
            label23.Location = new System.Drawing.Point(10, 16);
            label23.Name = "label23";
            label23.Size = new System.Drawing.Size(81, 13);
            label23.TabIndex = 0;
            label23.Text = "Frente de Caixa";
            //
            // tbConfig
            //
            this.tbConfig.Controls.Add(this.tabGeral);
            this.tbConfig.Controls.Add(this.tabFiscal);
            this.tbConfig.Controls.Add(this.tabProdutos);
            this.tbConfig.Controls.Add(this.tabBoleto);
            this.tbConfig.Controls.Add(this.tabVendas);
            this.tbConfig.Controls.Add(this.tabNotaEntrada);
            this.tbConfig.Controls.Add(this.tabNotaFiscalSaida);
            this.tbConfig.Controls.Add(this.tabRecebimento);
            this.tbConfig.Controls.Add(this.tabModulos);
            this.tbConfig.Controls.Add(this.tabPlanoContas);
            this.tbConfig.Controls.Add(this.tabConcentradores);
            this.tbConfig.Controls.Add(this.tabColetores);
            this.tbConfig.Controls.Add(this.tabNotaServico);
            this.tbConfig.Controls.Add(this.tabNotificacao);
            this.tbConfig.Controls.Add(this.tabProjetoFENRETEC);
            this.tbConfig.Controls.Add(this.tabRestaurante);
            this.tbConfig.Controls.Add(this.tabFarmacia);
            this.tbConfig.Controls.Add(this.tabCartaoFidelidade);
            this.tbConfig.Controls.Add(this.tabMobile);
            this.tbConfig.Controls.Add(this.tabGerencial);
            this.tbConfig.Dock = System.Windows.Forms.DockStyle.Top;
            this.tbConfig.Location = new System.Drawing.Point(0, 0);
            this.tbConfig.Name = "tbConfig";
            this.tbConfig.SelectedIndex = 0;
            this.tbConfig.Size = new System.Drawing.Size(994, 543);
            this.tbConfig.TabIndex = 0;
            //
            // tabBoleto
            //
            this.tabBoleto.Controls.Add(this.ctl_gera_boleto_nfce);
            this.tabBoleto.Controls.Add(this.ctl_gera_boleto_nota_saida);
            this.tabBoleto.Controls.Add(this.groupBox45);
            this.tabBoleto.Controls.Add(this.groupBox44);
            this.tabBoleto.Location = new System.Drawing.Point(4, 22);
            this.tabBoleto.Name = "tabBoleto";
            this.tabBoleto.Padding = new System.Windows.Forms.Padding(3);
            this.tabBoleto.Size = new System.Drawing.Size(986, 517);
            this.tabBoleto.TabIndex = 24;
            this.tabBoleto.Text = "Boleto";
            this.tabBoleto.UseVisualStyleBackColor = true;
            //
            // ctl_gera_boleto_nfce
            //
            this.ctl_gera_boleto_nfce.AutoSize = true;
            this.ctl_gera_boleto_nfce.Location = new System.Drawing.Point(508, 50);
            this.ctl_gera_boleto_nfce.Name = "ctl_gera_boleto_nfce";
            this.ctl_gera_boleto_nfce.Size = new System.Drawing.Size(198, 17);
            this.ctl_gera_boleto_nfce.TabIndex = 239;
            this.ctl_gera_boleto_nfce.Text = "Gerar Boleto no Fechamento (NFCe)";
            this.ctl_gera_boleto_nfce.UseVisualStyleBackColor = true;
            //
            // ctl_gera_boleto_nota_saida
            //
            this.ctl_gera_boleto_nota_saida.AutoSize = true;
            this.ctl_gera_boleto_nota_saida.Location = new System.Drawing.Point(508, 17);
            this.ctl_gera_boleto_nota_saida.Name = "ctl_gera_boleto_nota_saida";
            this.ctl_gera_boleto_nota_saida.Size = new System.Drawing.Size(253, 17);
            this.ctl_gera_boleto_nota_saida.TabIndex = 238;
            this.ctl_gera_boleto_nota_saida.Text = "Gerar Boleto no Fechamento (NFe e Pré-Venda)";
            this.ctl_gera_boleto_nota_saida.UseVisualStyleBackColor = true;
            //
            // groupBox45
            //
            this.groupBox45.Controls.Add(this.button4);
            this.groupBox45.Controls.Add(this.ctl_local_pagamento_id_boleto);
            this.groupBox45.Location = new System.Drawing.Point(8, 99);
            this.groupBox45.Name = "groupBox45";
            this.groupBox45.Size = new System.Drawing.Size(483, 76);
            this.groupBox45.TabIndex = 13;
            this.groupBox45.TabStop = false;
            this.groupBox45.Text = "Local de Pagamento (Padrão)";
            //
            // button4
            //
            this.button4.Image = ((System.Drawing.Image)(resources.GetObject("button4.Image")));
            this.button4.Location = new System.Drawing.Point(373, 33);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(30, 23);
            this.button4.TabIndex = 174;
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            //
            // ctl_local_pagamento_id_boleto
            //
            this.ctl_local_pagamento_id_boleto.FormattingEnabled = true;
            this.ctl_local_pagamento_id_boleto.Location = new System.Drawing.Point(6, 33);
            this.ctl_local_pagamento_id_boleto.Name = "ctl_local_pagamento_id_boleto";
            this.ctl_local_pagamento_id_boleto.Size = new System.Drawing.Size(361, 21);
            this.ctl_local_pagamento_id_boleto.TabIndex = 173;
            //
            // groupBox44
            //
            this.groupBox44.Controls.Add(this.button2);
            this.groupBox44.Controls.Add(this.ctl_conta_bancaria_id_boleto);
            this.groupBox44.Location = new System.Drawing.Point(8, 17);
            this.groupBox44.Name = "groupBox44";
            this.groupBox44.Size = new System.Drawing.Size(483, 76);
            this.groupBox44.TabIndex = 12;
            this.groupBox44.TabStop = false;
            this.groupBox44.Text = "Conta Bancária (Padrão)";
            //
            // button2
            //
            this.button2.Image = ((System.Drawing.Image)(resources.GetObject("button2.Image")));
            this.button2.Location = new System.Drawing.Point(373, 33);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(30, 23);
            this.button2.TabIndex = 174;
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click_1);
            //
            // ctl_conta_bancaria_id_boleto
            //
            this.ctl_conta_bancaria_id_boleto.FormattingEnabled = true;
            this.ctl_conta_bancaria_id_boleto.Location = new System.Drawing.Point(6, 33);
            this.ctl_conta_bancaria_id_boleto.Name = "ctl_conta_bancaria_id_boleto";
            this.ctl_conta_bancaria_id_boleto.Size = new System.Drawing.Size(361, 21);
            this.ctl_conta_bancaria_id_boleto.TabIndex = 173;
            //
            // tabPlanoContas
            //
            this.tabPlanoContas.Controls.Add(this.groupBox39);
            this.tabPlanoContas.Controls.Add(this.groupBox33);
            this.tabPlanoContas.Controls.Add(this.groupBox35);
            this.tabPlanoContas.Location = new System.Drawing.Point(4, 22);
            this.tabPlanoContas.Name = "tabPlanoContas";
            this.tabPlanoContas.Padding = new System.Windows.Forms.Padding(3);
            this.tabPlanoContas.Size = new System.Drawing.Size(986, 517);
            this.tabPlanoContas.TabIndex = 22;
            this.tabPlanoContas.Text = "Plano de Contas/Contas";
            this.tabPlanoContas.UseVisualStyleBackColor = true;
            //
            // groupBox39
            //
            this.groupBox39.Controls.Add(this.button9);
            this.groupBox39.Controls.Add(this.button8);
            this.groupBox39.Controls.Add(this.button7);
            this.groupBox39.Controls.Add(this.ctl_alterar_valor_conferenciacaixa);
            this.groupBox39.Controls.Add(this.ctl_conta_bancaria_conferenciacaixa);
            this.groupBox39.Controls.Add(this.label90);
            this.groupBox39.Controls.Add(this.ctl_centro_receita_conferenciacaixa);
            this.groupBox39.Controls.Add(this.label92);
            this.groupBox39.Controls.Add(this.ctl_plano_conta_conferenciacaixa);
            this.groupBox39.Controls.Add(this.label93);
            this.groupBox39.Location = new System.Drawing.Point(13, 293);
            this.groupBox39.Name = "groupBox39";
            this.groupBox39.Size = new System.Drawing.Size(544, 126);
            this.groupBox39.TabIndex = 1581;
            this.groupBox39.TabStop = false;
            this.groupBox39.Text = "Conferência de Caixa";
            //
            // button9
            //
            this.button9.Image = ((System.Drawing.Image)(resources.GetObject("button9.Image")));
            this.button9.Location = new System.Drawing.Point(507, 74);
            this.button9.Margin = new System.Windows.Forms.Padding(2);
            this.button9.Name = "button9";
            this.button9.Size = new System.Drawing.Size(27, 20);
            this.button9.TabIndex = 231;
            this.button9.UseVisualStyleBackColor = true;
            this.button9.Click += new System.EventHandler(this.button9_Click);
            //
            // button8
            //
            this.button8.Image = ((System.Drawing.Image)(resources.GetObject("button8.Image")));
            this.button8.Location = new System.Drawing.Point(507, 46);
            this.button8.Margin = new System.Windows.Forms.Padding(2);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(27, 20);
            this.button8.TabIndex = 230;
            this.button8.UseVisualStyleBackColor = true;
            this.button8.Click += new System.EventHandler(this.button8_Click);
            //
            // button7
            //
            this.button7.Image = ((System.Drawing.Image)(resources.GetObject("button7.Image")));
            this.button7.Location = new System.Drawing.Point(507, 19);
            this.button7.Margin = new System.Windows.Forms.Padding(2);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(27, 20);
            this.button7.TabIndex = 229;
            this.button7.UseVisualStyleBackColor = true;
            this.button7.Click += new System.EventHandler(this.button7_Click);
            //
            // ctl_alterar_valor_conferenciacaixa
            //
            this.ctl_alterar_valor_conferenciacaixa.AutoSize = true;
            this.ctl_alterar_valor_conferenciacaixa.Location = new System.Drawing.Point(12, 102);
            this.ctl_alterar_valor_conferenciacaixa.Name = "ctl_alterar_valor_conferenciacaixa";
            this.ctl_alterar_valor_conferenciacaixa.Size = new System.Drawing.Size(285, 17);
            this.ctl_alterar_valor_conferenciacaixa.TabIndex = 184;
            this.ctl_alterar_valor_conferenciacaixa.Text = "Permitir alterar valor de crédito na conferência do caixa";
            this.ctl_alterar_valor_conferenciacaixa.UseVisualStyleBackColor = true;
            //
            // ctl_conta_bancaria_conferenciacaixa
            //
            this.ctl_conta_bancaria_conferenciacaixa.FormattingEnabled = true;
            this.ctl_conta_bancaria_conferenciacaixa.Location = new System.Drawing.Point(147, 19);
            this.ctl_conta_bancaria_conferenciacaixa.Name = "ctl_conta_bancaria_conferenciacaixa";
            this.ctl_conta_bancaria_conferenciacaixa.Size = new System.Drawing.Size(355, 21);
            this.ctl_conta_bancaria_conferenciacaixa.TabIndex = 183;
            //
            // label90
            //
            this.label90.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label90.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label90.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label90.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label90.ForeColor = System.Drawing.Color.Black;
            this.label90.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label90.Location = new System.Drawing.Point(12, 21);
            this.label90.Name = "label90";
            this.label90.Size = new System.Drawing.Size(129, 20);
            this.label90.TabIndex = 182;
            this.label90.Text = "Conta Bancária";
            this.label90.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // ctl_centro_receita_conferenciacaixa
            //
            this.ctl_centro_receita_conferenciacaixa.FormattingEnabled = true;
            this.ctl_centro_receita_conferenciacaixa.Location = new System.Drawing.Point(147, 75);
            this.ctl_centro_receita_conferenciacaixa.Name = "ctl_centro_receita_conferenciacaixa";
            this.ctl_centro_receita_conferenciacaixa.Size = new System.Drawing.Size(355, 21);
            this.ctl_centro_receita_conferenciacaixa.TabIndex = 180;
            //
            // label92
            //
            this.label92.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label92.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label92.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label92.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label92.ForeColor = System.Drawing.Color.Black;
            this.label92.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label92.Location = new System.Drawing.Point(12, 74);
            this.label92.Name = "label92";
            this.label92.Size = new System.Drawing.Size(129, 20);
            this.label92.TabIndex = 181;
            this.label92.Text = "Centro de Receitas";
            this.label92.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // ctl_plano_conta_conferenciacaixa
            //
            this.ctl_plano_conta_conferenciacaixa.FormattingEnabled = true;
            this.ctl_plano_conta_conferenciacaixa.Location = new System.Drawing.Point(147, 46);
            this.ctl_plano_conta_conferenciacaixa.Name = "ctl_plano_conta_conferenciacaixa";
            this.ctl_plano_conta_conferenciacaixa.Size = new System.Drawing.Size(355, 21);
            this.ctl_plano_conta_conferenciacaixa.TabIndex = 179;
            //
            // label93
            //
            this.label93.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label93.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label93.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label93.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label93.ForeColor = System.Drawing.Color.Black;
            this.label93.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label93.Location = new System.Drawing.Point(12, 45);
            this.label93.Name = "label93";
            this.label93.Size = new System.Drawing.Size(129, 20);
            this.label93.TabIndex = 178;
            this.label93.Text = "Plano de Contas";
            this.label93.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // groupBox33
            //
            this.groupBox33.Controls.Add(this.ctl_dre_despesas_origem_cp);
            this.groupBox33.Controls.Add(this.ctl_exibir_impostos_dre);
            this.groupBox33.Controls.Add(this.label76);
            this.groupBox33.Controls.Add(this.ctl_plano_contas_cmv);
            this.groupBox33.Location = new System.Drawing.Point(13, 35);
            this.groupBox33.Name = "groupBox33";
            this.groupBox33.Size = new System.Drawing.Size(508, 86);
            this.groupBox33.TabIndex = 1580;
            this.groupBox33.TabStop = false;
            this.groupBox33.Text = "DRE";
            //
            // ctl_dre_despesas_origem_cp
            //
            this.ctl_dre_despesas_origem_cp.AutoSize = true;
            this.ctl_dre_despesas_origem_cp.Location = new System.Drawing.Point(285, 63);
            this.ctl_dre_despesas_origem_cp.Name = "ctl_dre_despesas_origem_cp";
            this.ctl_dre_despesas_origem_cp.Size = new System.Drawing.Size(217, 17);
            this.ctl_dre_despesas_origem_cp.TabIndex = 174;
            this.ctl_dre_despesas_origem_cp.Text = "Buscar Despesas DRE (Contas a Pagar)";
            this.ctl_dre_despesas_origem_cp.UseVisualStyleBackColor = true;
            //
            // ctl_exibir_impostos_dre
            //
            this.ctl_exibir_impostos_dre.AutoSize = true;
            this.ctl_exibir_impostos_dre.Location = new System.Drawing.Point(6, 63);
            this.ctl_exibir_impostos_dre.Name = "ctl_exibir_impostos_dre";
            this.ctl_exibir_impostos_dre.Size = new System.Drawing.Size(137, 17);
            this.ctl_exibir_impostos_dre.TabIndex = 173;
            this.ctl_exibir_impostos_dre.Text = "Exibir Impostos na DRE";
            this.ctl_exibir_impostos_dre.UseVisualStyleBackColor = true;
            //
            // label76
            //
            this.label76.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label76.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label76.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label76.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label76.ForeColor = System.Drawing.Color.Black;
            this.label76.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label76.Location = new System.Drawing.Point(6, 13);
            this.label76.Name = "label76";
            this.label76.Size = new System.Drawing.Size(496, 20);
            this.label76.TabIndex = 171;
            this.label76.Text = "Plano de Contas (CMV)";
            this.label76.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // ctl_plano_contas_cmv
            //
            this.ctl_plano_contas_cmv.FormattingEnabled = true;
            this.ctl_plano_contas_cmv.Location = new System.Drawing.Point(6, 36);
            this.ctl_plano_contas_cmv.Name = "ctl_plano_contas_cmv";
            this.ctl_plano_contas_cmv.Size = new System.Drawing.Size(496, 21);
            this.ctl_plano_contas_cmv.TabIndex = 172;
            //
            // groupBox35
            //
            this.groupBox35.Controls.Add(this.button6);
            this.groupBox35.Controls.Add(this.button5);
            this.groupBox35.Controls.Add(this.button21);
            this.groupBox35.Controls.Add(this.ctl_tipo_documento_id);
            this.groupBox35.Controls.Add(this.lbl_tipo_documento_id);
            this.groupBox35.Controls.Add(this.ctl_departamento_id);
            this.groupBox35.Controls.Add(this.lbl_departamento_id);
            this.groupBox35.Controls.Add(this.ctl_centro_receita_id);
            this.groupBox35.Controls.Add(this.lbl_centro_receita_id);
            this.groupBox35.Controls.Add(this.ctl_plano_conta_id);
            this.groupBox35.Controls.Add(this.lbl_plano_conta_id);
            this.groupBox35.Location = new System.Drawing.Point(13, 140);
            this.groupBox35.Name = "groupBox35";
            this.groupBox35.Size = new System.Drawing.Size(544, 133);
            this.groupBox35.TabIndex = 1579;
            this.groupBox35.TabStop = false;
            this.groupBox35.Text = "Vale Funcionário";
            //
            // button6
            //
            this.button6.Image = ((System.Drawing.Image)(resources.GetObject("button6.Image")));
            this.button6.Location = new System.Drawing.Point(507, 75);
            this.button6.Margin = new System.Windows.Forms.Padding(2);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(27, 20);
            this.button6.TabIndex = 230;
            this.button6.UseVisualStyleBackColor = true;
            this.button6.Click += new System.EventHandler(this.button6_Click);
            //
            // button5
            //
            this.button5.Image = ((System.Drawing.Image)(resources.GetObject("button5.Image")));
            this.button5.Location = new System.Drawing.Point(507, 47);
            this.button5.Margin = new System.Windows.Forms.Padding(2);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(27, 20);
            this.button5.TabIndex = 229;
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new System.EventHandler(this.button5_Click);
            //
            // button21
            //
            this.button21.Image = ((System.Drawing.Image)(resources.GetObject("button21.Image")));
            this.button21.Location = new System.Drawing.Point(507, 20);
            this.button21.Margin = new System.Windows.Forms.Padding(2);
            this.button21.Name = "button21";
            this.button21.Size = new System.Drawing.Size(27, 20);
            this.button21.TabIndex = 228;
            this.button21.UseVisualStyleBackColor = true;
            this.button21.Click += new System.EventHandler(this.button21_Click);
            //
            // ctl_tipo_documento_id
            //
            this.ctl_tipo_documento_id.FormattingEnabled = true;
            this.ctl_tipo_documento_id.Location = new System.Drawing.Point(147, 102);
            this.ctl_tipo_documento_id.Name = "ctl_tipo_documento_id";
            this.ctl_tipo_documento_id.Size = new System.Drawing.Size(131, 21);
            this.ctl_tipo_documento_id.TabIndex = 185;
            //
            // lbl_tipo_documento_id
            //
            this.lbl_tipo_documento_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_tipo_documento_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_tipo_documento_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_tipo_documento_id.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lbl_tipo_documento_id.ForeColor = System.Drawing.Color.Black;
            this.lbl_tipo_documento_id.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbl_tipo_documento_id.Location = new System.Drawing.Point(11, 101);
            this.lbl_tipo_documento_id.Name = "lbl_tipo_documento_id";
            this.lbl_tipo_documento_id.Size = new System.Drawing.Size(129, 20);
            this.lbl_tipo_documento_id.TabIndex = 184;
            this.lbl_tipo_documento_id.Text = "Tipo";
            this.lbl_tipo_documento_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // ctl_departamento_id
            //
            this.ctl_departamento_id.FormattingEnabled = true;
            this.ctl_departamento_id.Location = new System.Drawing.Point(147, 75);
            this.ctl_departamento_id.Name = "ctl_departamento_id";
            this.ctl_departamento_id.Size = new System.Drawing.Size(355, 21);
            this.ctl_departamento_id.TabIndex = 183;
            //
            // lbl_departamento_id
            //
            this.lbl_departamento_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_departamento_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_departamento_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_departamento_id.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lbl_departamento_id.ForeColor = System.Drawing.Color.Black;
            this.lbl_departamento_id.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbl_departamento_id.Location = new System.Drawing.Point(11, 74);
            this.lbl_departamento_id.Name = "lbl_departamento_id";
            this.lbl_departamento_id.Size = new System.Drawing.Size(129, 20);
            this.lbl_departamento_id.TabIndex = 182;
            this.lbl_departamento_id.Text = "Departamento";
            this.lbl_departamento_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // ctl_centro_receita_id
            //
            this.ctl_centro_receita_id.FormattingEnabled = true;
            this.ctl_centro_receita_id.Location = new System.Drawing.Point(147, 48);
            this.ctl_centro_receita_id.Name = "ctl_centro_receita_id";
            this.ctl_centro_receita_id.Size = new System.Drawing.Size(355, 21);
            this.ctl_centro_receita_id.TabIndex = 180;
            //
            // lbl_centro_receita_id
            //
            this.lbl_centro_receita_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_centro_receita_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_centro_receita_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_centro_receita_id.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lbl_centro_receita_id.ForeColor = System.Drawing.Color.Black;
            this.lbl_centro_receita_id.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbl_centro_receita_id.Location = new System.Drawing.Point(12, 47);
            this.lbl_centro_receita_id.Name = "lbl_centro_receita_id";
            this.lbl_centro_receita_id.Size = new System.Drawing.Size(129, 20);
            this.lbl_centro_receita_id.TabIndex = 181;
            this.lbl_centro_receita_id.Text = "Centro de Receitas";
            this.lbl_centro_receita_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // ctl_plano_conta_id
            //
            this.ctl_plano_conta_id.FormattingEnabled = true;
            this.ctl_plano_conta_id.Location = new System.Drawing.Point(147, 19);
            this.ctl_plano_conta_id.Name = "ctl_plano_conta_id";
            this.ctl_plano_conta_id.Size = new System.Drawing.Size(355, 21);
            this.ctl_plano_conta_id.TabIndex = 179;
            //
            // lbl_plano_conta_id
            //
            this.lbl_plano_conta_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_plano_conta_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_plano_conta_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_plano_conta_id.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lbl_plano_conta_id.ForeColor = System.Drawing.Color.Black;
            this.lbl_plano_conta_id.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbl_plano_conta_id.Location = new System.Drawing.Point(12, 21);
            this.lbl_plano_conta_id.Name = "lbl_plano_conta_id";
            this.lbl_plano_conta_id.Size = new System.Drawing.Size(129, 20);
            this.lbl_plano_conta_id.TabIndex = 178;
            this.lbl_plano_conta_id.Text = "Plano de Contas";
            this.lbl_plano_conta_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // tabFarmacia
            //
            this.tabFarmacia.Controls.Add(this.tabControl3);
            this.tabFarmacia.Location = new System.Drawing.Point(4, 22);
            this.tabFarmacia.Name = "tabFarmacia";
            this.tabFarmacia.Padding = new System.Windows.Forms.Padding(3);
            this.tabFarmacia.Size = new System.Drawing.Size(986, 517);
            this.tabFarmacia.TabIndex = 23;
            this.tabFarmacia.Text = "Farmácia";
            this.tabFarmacia.UseVisualStyleBackColor = true;
            //
            // tabControl3
            //
            this.tabControl3.Controls.Add(this.tabSNGPC);
            this.tabControl3.Controls.Add(this.tabFarmaciaPopular);
            this.tabControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl3.Location = new System.Drawing.Point(3, 3);
            this.tabControl3.Name = "tabControl3";
            this.tabControl3.SelectedIndex = 0;
            this.tabControl3.Size = new System.Drawing.Size(980, 511);
            this.tabControl3.TabIndex = 0;
            //
            // tabSNGPC
            //
            this.tabSNGPC.Controls.Add(this.groupBox43);
            this.tabSNGPC.Location = new System.Drawing.Point(4, 22);
            this.tabSNGPC.Name = "tabSNGPC";
            this.tabSNGPC.Padding = new System.Windows.Forms.Padding(3);
            this.tabSNGPC.Size = new System.Drawing.Size(972, 485);
            this.tabSNGPC.TabIndex = 0;
            this.tabSNGPC.Text = "SNGPC";
            this.tabSNGPC.UseVisualStyleBackColor = true;
            //
            // groupBox43
            //
            this.groupBox43.Controls.Add(this.txtEmail_Transmissor);
            this.groupBox43.Controls.Add(this.label104);
            this.groupBox43.Controls.Add(this.txtSenhaTransmissor);
            this.groupBox43.Controls.Add(this.label100);
            this.groupBox43.Controls.Add(this.txtCPF_Transmissor);
            this.groupBox43.Controls.Add(this.label99);
            this.groupBox43.Location = new System.Drawing.Point(16, 27);
            this.groupBox43.Name = "groupBox43";
            this.groupBox43.Size = new System.Drawing.Size(498, 147);
            this.groupBox43.TabIndex = 13;
            this.groupBox43.TabStop = false;
            this.groupBox43.Text = "Login SNGPC";
            //
            // txtEmail_Transmissor
            //
            this.txtEmail_Transmissor.Location = new System.Drawing.Point(93, 37);
            this.txtEmail_Transmissor.Name = "txtEmail_Transmissor";
            this.txtEmail_Transmissor.Size = new System.Drawing.Size(339, 20);
            this.txtEmail_Transmissor.TabIndex = 245;
            //
            // label104
            //
            this.label104.AutoSize = true;
            this.label104.Location = new System.Drawing.Point(46, 37);
            this.label104.Name = "label104";
            this.label104.Size = new System.Drawing.Size(42, 13);
            this.label104.TabIndex = 247;
            this.label104.Text = "EMAIL:";
            //
            // txtSenhaTransmissor
            //
            this.txtSenhaTransmissor.Location = new System.Drawing.Point(93, 89);
            this.txtSenhaTransmissor.Name = "txtSenhaTransmissor";
            this.txtSenhaTransmissor.PasswordChar = '#';
            this.txtSenhaTransmissor.Size = new System.Drawing.Size(175, 20);
            this.txtSenhaTransmissor.TabIndex = 246;
            //
            // label100
            //
            this.label100.AutoSize = true;
            this.label100.Location = new System.Drawing.Point(46, 89);
            this.label100.Name = "label100";
            this.label100.Size = new System.Drawing.Size(41, 13);
            this.label100.TabIndex = 245;
            this.label100.Text = "Senha:";
            //
            // txtCPF_Transmissor
            //
            this.txtCPF_Transmissor.Location = new System.Drawing.Point(93, 63);
            this.txtCPF_Transmissor.Name = "txtCPF_Transmissor";
            this.txtCPF_Transmissor.Size = new System.Drawing.Size(175, 20);
            this.txtCPF_Transmissor.TabIndex = 244;
            //
            // label99
            //
            this.label99.AutoSize = true;
            this.label99.Location = new System.Drawing.Point(57, 63);
            this.label99.Name = "label99";
            this.label99.Size = new System.Drawing.Size(30, 13);
            this.label99.TabIndex = 243;
            this.label99.Text = "CPF:";
            //
            // tabFarmaciaPopular
            //
            this.tabFarmaciaPopular.Controls.Add(this.groupBox46);
            this.tabFarmaciaPopular.Controls.Add(this.ctl_usuario_farmacia_popular);
            this.tabFarmaciaPopular.Controls.Add(this.label105);
            this.tabFarmaciaPopular.Controls.Add(this.ctl_senha_farmacia_popular);
            this.tabFarmaciaPopular.Controls.Add(this.label106);
            this.tabFarmaciaPopular.Location = new System.Drawing.Point(4, 22);
            this.tabFarmaciaPopular.Name = "tabFarmaciaPopular";
            this.tabFarmaciaPopular.Padding = new System.Windows.Forms.Padding(3);
            this.tabFarmaciaPopular.Size = new System.Drawing.Size(972, 485);
            this.tabFarmaciaPopular.TabIndex = 1;
            this.tabFarmaciaPopular.Text = "Farmácia Popular";
            this.tabFarmaciaPopular.UseVisualStyleBackColor = true;
            //
            // groupBox46
            //
            this.groupBox46.Controls.Add(this.ctl_homologacao_farmacia_popular);
            this.groupBox46.Controls.Add(this.ctl_producao_farmacia_popular);
            this.groupBox46.Location = new System.Drawing.Point(13, 94);
            this.groupBox46.Name = "groupBox46";
            this.groupBox46.Size = new System.Drawing.Size(200, 52);
            this.groupBox46.TabIndex = 253;
            this.groupBox46.TabStop = false;
            this.groupBox46.Text = "Tipo";
            //
            // ctl_homologacao_farmacia_popular
            //
            this.ctl_homologacao_farmacia_popular.AutoSize = true;
            this.ctl_homologacao_farmacia_popular.Location = new System.Drawing.Point(91, 24);
            this.ctl_homologacao_farmacia_popular.Name = "ctl_homologacao_farmacia_popular";
            this.ctl_homologacao_farmacia_popular.Size = new System.Drawing.Size(91, 17);
            this.ctl_homologacao_farmacia_popular.TabIndex = 1;
            this.ctl_homologacao_farmacia_popular.TabStop = true;
            this.ctl_homologacao_farmacia_popular.Text = "Homologação";
            this.ctl_homologacao_farmacia_popular.UseVisualStyleBackColor = true;
            //
            // ctl_producao_farmacia_popular
            //
            this.ctl_producao_farmacia_popular.AutoSize = true;
            this.ctl_producao_farmacia_popular.Location = new System.Drawing.Point(6, 23);
            this.ctl_producao_farmacia_popular.Name = "ctl_producao_farmacia_popular";
            this.ctl_producao_farmacia_popular.Size = new System.Drawing.Size(71, 17);
            this.ctl_producao_farmacia_popular.TabIndex = 0;
            this.ctl_producao_farmacia_popular.TabStop = true;
            this.ctl_producao_farmacia_popular.Text = "Produção";
            this.ctl_producao_farmacia_popular.UseVisualStyleBackColor = true;
            //
            // ctl_usuario_farmacia_popular
            //
            this.ctl_usuario_farmacia_popular.Location = new System.Drawing.Point(57, 20);
            this.ctl_usuario_farmacia_popular.Name = "ctl_usuario_farmacia_popular";
            this.ctl_usuario_farmacia_popular.Size = new System.Drawing.Size(175, 20);
            this.ctl_usuario_farmacia_popular.TabIndex = 248;
            //
            // label105
            //
            this.label105.AutoSize = true;
            this.label105.Location = new System.Drawing.Point(9, 23);
            this.label105.Name = "label105";
            this.label105.Size = new System.Drawing.Size(46, 13);
            this.label105.TabIndex = 251;
            this.label105.Text = "Usuário:";
            //
            // ctl_senha_farmacia_popular
            //
            this.ctl_senha_farmacia_popular.Location = new System.Drawing.Point(57, 49);
            this.ctl_senha_farmacia_popular.Name = "ctl_senha_farmacia_popular";
            this.ctl_senha_farmacia_popular.PasswordChar = '#';
            this.ctl_senha_farmacia_popular.Size = new System.Drawing.Size(175, 20);
            this.ctl_senha_farmacia_popular.TabIndex = 250;
            //
            // label106
            //
            this.label106.AutoSize = true;
            this.label106.Location = new System.Drawing.Point(10, 49);
            this.label106.Name = "label106";
            this.label106.Size = new System.Drawing.Size(41, 13);
            this.label106.TabIndex = 249;
            this.label106.Text = "Senha:";
            //
            // tabCartaoFidelidade
            //
            this.tabCartaoFidelidade.Controls.Add(this.groupBox58);
            this.tabCartaoFidelidade.Controls.Add(this.ctl_cartao_fidelidade_quantidade_minima_pontos_resgate);
            this.tabCartaoFidelidade.Controls.Add(this.ctl_cartao_fidelidade_habilitar);
            this.tabCartaoFidelidade.Controls.Add(this.label111);
            this.tabCartaoFidelidade.Controls.Add(this.label110);
            this.tabCartaoFidelidade.Controls.Add(this.label109);
            this.tabCartaoFidelidade.Controls.Add(this.ctl_cartao_fidelidade_valor_compra);
            this.tabCartaoFidelidade.Controls.Add(this.ctl_cartao_fidelidade_valor_ponto);
            this.tabCartaoFidelidade.Location = new System.Drawing.Point(4, 22);
            this.tabCartaoFidelidade.Name = "tabCartaoFidelidade";
            this.tabCartaoFidelidade.Size = new System.Drawing.Size(986, 517);
            this.tabCartaoFidelidade.TabIndex = 25;
            this.tabCartaoFidelidade.Text = "Cartão Fidelidade";
            this.tabCartaoFidelidade.UseVisualStyleBackColor = true;
            //
            // groupBox58
            //
            this.groupBox58.Controls.Add(this.ctl_tipo_cartao_fidelidade_acima);
            this.groupBox58.Controls.Add(this.ctl_tipo_cartao_fidelidade_acada);
            this.groupBox58.Location = new System.Drawing.Point(441, 59);
            this.groupBox58.Name = "groupBox58";
            this.groupBox58.Size = new System.Drawing.Size(147, 62);
            this.groupBox58.TabIndex = 206;
            this.groupBox58.TabStop = false;
            this.groupBox58.Text = "Tipo (Valor da Compra)";
            //
            // ctl_tipo_cartao_fidelidade_acima
            //
            this.ctl_tipo_cartao_fidelidade_acima.AutoSize = true;
            this.ctl_tipo_cartao_fidelidade_acima.Checked = true;
            this.ctl_tipo_cartao_fidelidade_acima.Location = new System.Drawing.Point(13, 42);
            this.ctl_tipo_cartao_fidelidade_acima.Name = "ctl_tipo_cartao_fidelidade_acima";
            this.ctl_tipo_cartao_fidelidade_acima.Size = new System.Drawing.Size(53, 17);
            this.ctl_tipo_cartao_fidelidade_acima.TabIndex = 1;
            this.ctl_tipo_cartao_fidelidade_acima.TabStop = true;
            this.ctl_tipo_cartao_fidelidade_acima.Text = "acima";
            this.ctl_tipo_cartao_fidelidade_acima.UseVisualStyleBackColor = true;
            //
            // ctl_tipo_cartao_fidelidade_acada
            //
            this.ctl_tipo_cartao_fidelidade_acada.AutoSize = true;
            this.ctl_tipo_cartao_fidelidade_acada.Location = new System.Drawing.Point(13, 19);
            this.ctl_tipo_cartao_fidelidade_acada.Name = "ctl_tipo_cartao_fidelidade_acada";
            this.ctl_tipo_cartao_fidelidade_acada.Size = new System.Drawing.Size(58, 17);
            this.ctl_tipo_cartao_fidelidade_acada.TabIndex = 0;
            this.ctl_tipo_cartao_fidelidade_acada.Text = "a cada";
            this.ctl_tipo_cartao_fidelidade_acada.UseVisualStyleBackColor = true;
            //
            // ctl_cartao_fidelidade_quantidade_minima_pontos_resgate
            //
            this.ctl_cartao_fidelidade_quantidade_minima_pontos_resgate.Location = new System.Drawing.Point(238, 66);
            this.ctl_cartao_fidelidade_quantidade_minima_pontos_resgate.Name = "ctl_cartao_fidelidade_quantidade_minima_pontos_resgate";
            this.ctl_cartao_fidelidade_quantidade_minima_pontos_resgate.Size = new System.Drawing.Size(54, 20);
            this.ctl_cartao_fidelidade_quantidade_minima_pontos_resgate.TabIndex = 205;
            this.ctl_cartao_fidelidade_quantidade_minima_pontos_resgate.Text = "0";
            this.ctl_cartao_fidelidade_quantidade_minima_pontos_resgate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ctl_cartao_fidelidade_quantidade_minima_pontos_resgate.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_cartao_fidelidade_quantidade_minima_pontos_resgate_KeyPress);
            //
            // ctl_cartao_fidelidade_habilitar
            //
            this.ctl_cartao_fidelidade_habilitar.AutoSize = true;
            this.ctl_cartao_fidelidade_habilitar.Location = new System.Drawing.Point(441, 36);
            this.ctl_cartao_fidelidade_habilitar.Name = "ctl_cartao_fidelidade_habilitar";
            this.ctl_cartao_fidelidade_habilitar.Size = new System.Drawing.Size(147, 17);
            this.ctl_cartao_fidelidade_habilitar.TabIndex = 204;
            this.ctl_cartao_fidelidade_habilitar.Text = "Habiltar Cartão Fidelidade";
            this.ctl_cartao_fidelidade_habilitar.UseVisualStyleBackColor = true;
            //
            // label111
            //
            this.label111.AutoSize = true;
            this.label111.Location = new System.Drawing.Point(55, 102);
            this.label111.Name = "label111";
            this.label111.Size = new System.Drawing.Size(176, 13);
            this.label111.TabIndex = 24;
            this.label111.Text = "Valor da Compra p/ Adquirir 1 ponto";
            //
            // label110
            //
            this.label110.AutoSize = true;
            this.label110.Location = new System.Drawing.Point(23, 69);
            this.label110.Name = "label110";
            this.label110.Size = new System.Drawing.Size(208, 13);
            this.label110.TabIndex = 21;
            this.label110.Text = "Quantidade Mínima de Pontos p/ Resgate";
            //
            // label109
            //
            this.label109.AutoSize = true;
            this.label109.Location = new System.Drawing.Point(116, 36);
            this.label109.Name = "label109";
            this.label109.Size = new System.Drawing.Size(115, 13);
            this.label109.TabIndex = 20;
            this.label109.Text = "Valor Unitário p/ Ponto";
            //
            // ctl_cartao_fidelidade_valor_compra
            //
            this.ctl_cartao_fidelidade_valor_compra.CustomFormat = "0:0";
            this.ctl_cartao_fidelidade_valor_compra.Format = MaskedNumber.MaskedNumberFormat.Money;
            this.ctl_cartao_fidelidade_valor_compra.Location = new System.Drawing.Point(237, 99);
            this.ctl_cartao_fidelidade_valor_compra.Name = "ctl_cartao_fidelidade_valor_compra";
            this.ctl_cartao_fidelidade_valor_compra.Size = new System.Drawing.Size(55, 20);
            this.ctl_cartao_fidelidade_valor_compra.TabIndex = 23;
            this.ctl_cartao_fidelidade_valor_compra.Text = "0,00";
            this.ctl_cartao_fidelidade_valor_compra.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            // ctl_cartao_fidelidade_valor_ponto
            //
            this.ctl_cartao_fidelidade_valor_ponto.CustomFormat = "0:0";
            this.ctl_cartao_fidelidade_valor_ponto.Format = MaskedNumber.MaskedNumberFormat.Money;
            this.ctl_cartao_fidelidade_valor_ponto.Location = new System.Drawing.Point(237, 33);
            this.ctl_cartao_fidelidade_valor_ponto.Name = "ctl_cartao_fidelidade_valor_ponto";
            this.ctl_cartao_fidelidade_valor_ponto.Size = new System.Drawing.Size(55, 20);
            this.ctl_cartao_fidelidade_valor_ponto.TabIndex = 19;
            this.ctl_cartao_fidelidade_valor_ponto.Text = "0,00";
            this.ctl_cartao_fidelidade_valor_ponto.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            // tabMobile
            //
            this.tabMobile.Controls.Add(this.ctl_vendedor_grupo_produtos);
            this.tabMobile.Controls.Add(this.label116);
            this.tabMobile.Controls.Add(this.label115);
            this.tabMobile.Controls.Add(this.ctl_ativar_conta_corrente_mobile);
            this.tabMobile.Controls.Add(this.ctl_saldo_inicial_conta_corrente);
            this.tabMobile.Location = new System.Drawing.Point(4, 22);
            this.tabMobile.Name = "tabMobile";
            this.tabMobile.Padding = new System.Windows.Forms.Padding(3);
            this.tabMobile.Size = new System.Drawing.Size(986, 517);
            this.tabMobile.TabIndex = 26;
            this.tabMobile.Text = "Mobile";
            this.tabMobile.UseVisualStyleBackColor = true;
            //
            // ctl_vendedor_grupo_produtos
            //
            this.ctl_vendedor_grupo_produtos.AutoSize = true;
            this.ctl_vendedor_grupo_produtos.Location = new System.Drawing.Point(31, 118);
            this.ctl_vendedor_grupo_produtos.Name = "ctl_vendedor_grupo_produtos";
            this.ctl_vendedor_grupo_produtos.Size = new System.Drawing.Size(211, 17);
            this.ctl_vendedor_grupo_produtos.TabIndex = 25;
            this.ctl_vendedor_grupo_produtos.Text = "Filtrar Grupos de Produtos p/ Vendedor";
            this.ctl_vendedor_grupo_produtos.UseVisualStyleBackColor = true;
            //
            // label116
            //
            this.label116.AutoSize = true;
            this.label116.ForeColor = System.Drawing.Color.Red;
            this.label116.Location = new System.Drawing.Point(285, 42);
            this.label116.Name = "label116";
            this.label116.Size = new System.Drawing.Size(245, 13);
            this.label116.TabIndex = 24;
            this.label116.Text = "Obs: Este saldo será zerado a cadas inicio de Mês";
            //
            // label115
            //
            this.label115.AutoSize = true;
            this.label115.Location = new System.Drawing.Point(28, 38);
            this.label115.Name = "label115";
            this.label115.Size = new System.Drawing.Size(156, 13);
            this.label115.TabIndex = 23;
            this.label115.Text = "Saldo Inicial do Conta Corrente:";
            //
            // ctl_ativar_conta_corrente_mobile
            //
            this.ctl_ativar_conta_corrente_mobile.AutoSize = true;
            this.ctl_ativar_conta_corrente_mobile.Location = new System.Drawing.Point(31, 95);
            this.ctl_ativar_conta_corrente_mobile.Name = "ctl_ativar_conta_corrente_mobile";
            this.ctl_ativar_conta_corrente_mobile.Size = new System.Drawing.Size(455, 17);
            this.ctl_ativar_conta_corrente_mobile.TabIndex = 13;
            this.ctl_ativar_conta_corrente_mobile.Text = "Conta Corrente (A Comissão será calculada pelo Preço de Tabela não pelo Preço Vendido)";
            this.ctl_ativar_conta_corrente_mobile.UseVisualStyleBackColor = true;
            //
            // ctl_saldo_inicial_conta_corrente
            //
            this.ctl_saldo_inicial_conta_corrente.CustomFormat = "0:0";
            this.ctl_saldo_inicial_conta_corrente.Format = MaskedNumber.MaskedNumberFormat.Money;
            this.ctl_saldo_inicial_conta_corrente.Location = new System.Drawing.Point(190, 35);
            this.ctl_saldo_inicial_conta_corrente.Name = "ctl_saldo_inicial_conta_corrente";
            this.ctl_saldo_inicial_conta_corrente.Size = new System.Drawing.Size(89, 20);
            this.ctl_saldo_inicial_conta_corrente.TabIndex = 22;
            this.ctl_saldo_inicial_conta_corrente.Text = "0,00";
            this.ctl_saldo_inicial_conta_corrente.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            // tabGerencial
            //
            this.tabGerencial.Controls.Add(this.groupBox56);
            this.tabGerencial.Controls.Add(this.groupBox55);
            this.tabGerencial.Location = new System.Drawing.Point(4, 22);
            this.tabGerencial.Name = "tabGerencial";
            this.tabGerencial.Padding = new System.Windows.Forms.Padding(3);
            this.tabGerencial.Size = new System.Drawing.Size(986, 517);
            this.tabGerencial.TabIndex = 28;
            this.tabGerencial.Text = "Gerencial";
            this.tabGerencial.UseVisualStyleBackColor = true;
            //
            // groupBox56
            //
            this.groupBox56.Controls.Add(this.ctl_qte_funcionarios);
            this.groupBox56.Controls.Add(this.label141);
            this.groupBox56.Controls.Add(this.ctl_tamanho_loja_m2);
            this.groupBox56.Controls.Add(this.label142);
            this.groupBox56.Location = new System.Drawing.Point(283, 15);
            this.groupBox56.Name = "groupBox56";
            this.groupBox56.Size = new System.Drawing.Size(261, 133);
            this.groupBox56.TabIndex = 23;
            this.groupBox56.TabStop = false;
            this.groupBox56.Text = "Dados da Empresa";
            //
            // ctl_qte_funcionarios
            //
            this.ctl_qte_funcionarios.Location = new System.Drawing.Point(163, 64);
            this.ctl_qte_funcionarios.Name = "ctl_qte_funcionarios";
            this.ctl_qte_funcionarios.Size = new System.Drawing.Size(54, 20);
            this.ctl_qte_funcionarios.TabIndex = 24;
            this.ctl_qte_funcionarios.Text = "1";
            this.ctl_qte_funcionarios.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            // label141
            //
            this.label141.AutoSize = true;
            this.label141.Location = new System.Drawing.Point(16, 67);
            this.label141.Name = "label141";
            this.label141.Size = new System.Drawing.Size(140, 13);
            this.label141.TabIndex = 23;
            this.label141.Text = "Quantidade de Funcionários";
            //
            // ctl_tamanho_loja_m2
            //
            this.ctl_tamanho_loja_m2.CustomFormat = "0:0";
            this.ctl_tamanho_loja_m2.Format = MaskedNumber.MaskedNumberFormat.Money;
            this.ctl_tamanho_loja_m2.Location = new System.Drawing.Point(162, 38);
            this.ctl_tamanho_loja_m2.Name = "ctl_tamanho_loja_m2";
            this.ctl_tamanho_loja_m2.Size = new System.Drawing.Size(55, 20);
            this.ctl_tamanho_loja_m2.TabIndex = 22;
            this.ctl_tamanho_loja_m2.Text = "0,00";
            this.ctl_tamanho_loja_m2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            // label142
            //
            this.label142.AutoSize = true;
            this.label142.Location = new System.Drawing.Point(46, 41);
            this.label142.Name = "label142";
            this.label142.Size = new System.Drawing.Size(110, 13);
            this.label142.TabIndex = 18;
            this.label142.Text = "Tamanho da loja (M2)";
            //
            // groupBox55
            //
            this.groupBox55.Controls.Add(this.ctl_curva_abc_c);
            this.groupBox55.Controls.Add(this.label139);
            this.groupBox55.Controls.Add(this.ctl_curva_abc_b);
            this.groupBox55.Controls.Add(this.label138);
            this.groupBox55.Controls.Add(this.ctl_curva_abc_a);
            this.groupBox55.Controls.Add(this.label136);
            this.groupBox55.Location = new System.Drawing.Point(6, 15);
            this.groupBox55.Name = "groupBox55";
            this.groupBox55.Size = new System.Drawing.Size(261, 133);
            this.groupBox55.TabIndex = 22;
            this.groupBox55.TabStop = false;
            this.groupBox55.Text = "Curva ABC";
            //
            // ctl_curva_abc_c
            //
            this.ctl_curva_abc_c.CustomFormat = "0:0";
            this.ctl_curva_abc_c.Format = MaskedNumber.MaskedNumberFormat.Money;
            this.ctl_curva_abc_c.Location = new System.Drawing.Point(142, 90);
            this.ctl_curva_abc_c.Name = "ctl_curva_abc_c";
            this.ctl_curva_abc_c.Size = new System.Drawing.Size(55, 20);
            this.ctl_curva_abc_c.TabIndex = 26;
            this.ctl_curva_abc_c.Text = "0,00";
            this.ctl_curva_abc_c.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            // label139
            //
            this.label139.AutoSize = true;
            this.label139.Location = new System.Drawing.Point(46, 93);
            this.label139.Name = "label139";
            this.label139.Size = new System.Drawing.Size(79, 13);
            this.label139.TabIndex = 25;
            this.label139.Text = "Classificação C";
            //
            // ctl_curva_abc_b
            //
            this.ctl_curva_abc_b.CustomFormat = "0:0";
            this.ctl_curva_abc_b.Format = MaskedNumber.MaskedNumberFormat.Money;
            this.ctl_curva_abc_b.Location = new System.Drawing.Point(142, 64);
            this.ctl_curva_abc_b.Name = "ctl_curva_abc_b";
            this.ctl_curva_abc_b.Size = new System.Drawing.Size(55, 20);
            this.ctl_curva_abc_b.TabIndex = 24;
            this.ctl_curva_abc_b.Text = "0,00";
            this.ctl_curva_abc_b.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            // label138
            //
            this.label138.AutoSize = true;
            this.label138.Location = new System.Drawing.Point(46, 67);
            this.label138.Name = "label138";
            this.label138.Size = new System.Drawing.Size(79, 13);
            this.label138.TabIndex = 23;
            this.label138.Text = "Classificação B";
            //
            // ctl_curva_abc_a
            //
            this.ctl_curva_abc_a.CustomFormat = "0:0";
            this.ctl_curva_abc_a.Format = MaskedNumber.MaskedNumberFormat.Money;
            this.ctl_curva_abc_a.Location = new System.Drawing.Point(142, 38);
            this.ctl_curva_abc_a.Name = "ctl_curva_abc_a";
            this.ctl_curva_abc_a.Size = new System.Drawing.Size(55, 20);
            this.ctl_curva_abc_a.TabIndex = 22;
            this.ctl_curva_abc_a.Text = "0,00";
            this.ctl_curva_abc_a.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            // label136
            //
            this.label136.AutoSize = true;
            this.label136.Location = new System.Drawing.Point(46, 41);
            this.label136.Name = "label136";
            this.label136.Size = new System.Drawing.Size(79, 13);
            this.label136.TabIndex = 18;
            this.label136.Text = "Classificação A";
            //
            // ctl_preco_minimo_igual_preco_custo
            //
            this.ctl_preco_minimo_igual_preco_custo.AutoSize = true;
            this.ctl_preco_minimo_igual_preco_custo.Location = new System.Drawing.Point(6, 19);
            this.ctl_preco_minimo_igual_preco_custo.Name = "ctl_preco_minimo_igual_preco_custo";
            this.ctl_preco_minimo_igual_preco_custo.Size = new System.Drawing.Size(177, 17);
            this.ctl_preco_minimo_igual_preco_custo.TabIndex = 248;
            this.ctl_preco_minimo_igual_preco_custo.Text = "Preco Mínimo = Preco de Custo";
            this.ctl_preco_minimo_igual_preco_custo.UseVisualStyleBackColor = true;
            //
            // groupBox76
            //
            this.groupBox76.Controls.Add(this.ctl_preco_minimo_igual_preco_custo);
            this.groupBox76.Location = new System.Drawing.Point(13, 223);
            this.groupBox76.Name = "groupBox76";
            this.groupBox76.Size = new System.Drawing.Size(267, 53);
            this.groupBox76.TabIndex = 249;
            this.groupBox76.TabStop = false;
            this.groupBox76.Text = "Remarcação de Preços";
            //
            // FrmConfiguracaoSistema
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(994, 585);
            this.Controls.Add(this.btnSair);
            this.Controls.Add(this.btnSalvar);
            this.Controls.Add(this.tbConfig);
            this.KeyPreview = true;
            this.Name = "FrmConfiguracaoSistema";
            this.Text = "Configuração do Sistema";
            this.Load += new System.EventHandler(this.FrmConfiguracaoSistema_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmConfiguracaoSistema_KeyDown);
            this.tabProjetoFENRETEC.ResumeLayout(false);
            this.tabControlIntegracoes.ResumeLayout(false);
            this.tabPageCresceVendas.ResumeLayout(false);
            this.groupBox71.ResumeLayout(false);
            this.groupBox71.PerformLayout();
            this.tabPageFENRETEC.ResumeLayout(false);
            this.groupBox66.ResumeLayout(false);
            this.groupBox66.PerformLayout();
            this.tabPageMercaFacil.ResumeLayout(false);
            this.groupBox70.ResumeLayout(false);
            this.groupBox70.PerformLayout();
            this.groupBox67.ResumeLayout(false);
            this.groupBox67.PerformLayout();
            this.tabPageMixFiscal.ResumeLayout(false);
            this.groupBox75.ResumeLayout(false);
            this.groupBox75.PerformLayout();
            this.tabPageNorth.ResumeLayout(false);
            this.groupBox68.ResumeLayout(false);
            this.groupBox68.PerformLayout();
            this.tabPagePixGateway.ResumeLayout(false);
            this.tabPagePixGateway.PerformLayout();
            this.tabPageScannTech.ResumeLayout(false);
            this.tabPageScannTech.PerformLayout();
            this.groupBox49.ResumeLayout(false);
            this.groupBox49.PerformLayout();
            this.tabColetores.ResumeLayout(false);
            this.groupBox31.ResumeLayout(false);
            this.groupBox31.PerformLayout();
            this.groupBox25.ResumeLayout(false);
            this.groupBox25.PerformLayout();
            this.groupBox23.ResumeLayout(false);
            this.groupBox23.PerformLayout();
            this.tabNotificacao.ResumeLayout(false);
            this.tabNotificacao.PerformLayout();
            this.tabModulos.ResumeLayout(false);
            this.tabModulos.PerformLayout();
            this.tabRecebimento.ResumeLayout(false);
            this.tabRecebimento.PerformLayout();
            this.groupBox32.ResumeLayout(false);
            this.groupBox21.ResumeLayout(false);
            this.groupBox22.ResumeLayout(false);
            this.tabNotaServico.ResumeLayout(false);
            this.gbEnergia.ResumeLayout(false);
            this.gbEnergia.PerformLayout();
            this.gbAgua.ResumeLayout(false);
            this.gbAgua.PerformLayout();
            this.gbNotaTelecomunicacao.ResumeLayout(false);
            this.gbNotaTelecomunicacao.PerformLayout();
            this.tabConcentradores.ResumeLayout(false);
            this.groupBox63.ResumeLayout(false);
            this.groupBox63.PerformLayout();
            this.groupBox51.ResumeLayout(false);
            this.groupBox51.PerformLayout();
            this.groupBox40.ResumeLayout(false);
            this.groupBox40.PerformLayout();
            this.groupBox38.ResumeLayout(false);
            this.groupBox38.PerformLayout();
            this.groupBox37.ResumeLayout(false);
            this.groupBox37.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.tabNotaFiscalSaida.ResumeLayout(false);
            this.tabControl2.ResumeLayout(false);
            this.tabNfe.ResumeLayout(false);
            this.tabNfe.PerformLayout();
            this.groupBox69.ResumeLayout(false);
            this.groupBox69.PerformLayout();
            this.groupBox65.ResumeLayout(false);
            this.groupBox65.PerformLayout();
            this.groupBox64.ResumeLayout(false);
            this.groupBox64.PerformLayout();
            this.groupBox53.ResumeLayout(false);
            this.gbContigencia.ResumeLayout(false);
            this.gbContigencia.PerformLayout();
            this.tabNfce.ResumeLayout(false);
            this.tabNfce.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox20.ResumeLayout(false);
            this.groupBox20.PerformLayout();
            this.groupBox16.ResumeLayout(false);
            this.groupBox16.PerformLayout();
            this.groupBox26.ResumeLayout(false);
            this.groupBox26.PerformLayout();
            this.groupBox14.ResumeLayout(false);
            this.groupBox14.PerformLayout();
            this.groupBox13.ResumeLayout(false);
            this.groupBox13.PerformLayout();
            this.tabCte.ResumeLayout(false);
            this.tabCte.PerformLayout();
            this.tabAcbr.ResumeLayout(false);
            this.tabControl4.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.tabPage5.ResumeLayout(false);
            this.tabPage5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridCertificados)).EndInit();
            this.groupBox57.ResumeLayout(false);
            this.groupBox57.PerformLayout();
            this.tbpNFeWebservice.ResumeLayout(false);
            this.tbpNFeWebservice.PerformLayout();
            this.groupBox59.ResumeLayout(false);
            this.groupBox59.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudIntervalos_NFe)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTentativas_NFe)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAguardar_NFe)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTimeOut_NFe)).EndInit();
            this.tabNotaEntrada.ResumeLayout(false);
            this.tabNotaEntrada.PerformLayout();
            this.groupBox42.ResumeLayout(false);
            this.groupBox42.PerformLayout();
            this.tabVendas.ResumeLayout(false);
            this.tabPDV.ResumeLayout(false);
            this.TabPDVGeral.ResumeLayout(false);
            this.groupBox34.ResumeLayout(false);
            this.groupBox34.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.groupBox41.ResumeLayout(false);
            this.groupBox27.ResumeLayout(false);
            this.groupBox47.ResumeLayout(false);
            this.groupBox47.PerformLayout();
            this.TabPDVConfig.ResumeLayout(false);
            this.TabPDVConfig.PerformLayout();
            this.groupBox18.ResumeLayout(false);
            this.groupBox18.PerformLayout();
            this.gbCliente.ResumeLayout(false);
            this.gbCliente.PerformLayout();
            this.groupBox17.ResumeLayout(false);
            this.groupBox17.PerformLayout();
            this.groupBox11.ResumeLayout(false);
            this.groupBox11.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.groupBox24.ResumeLayout(false);
            this.groupBox15.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.groupBox73.ResumeLayout(false);
            this.groupBox73.PerformLayout();
            this.groupBox72.ResumeLayout(false);
            this.groupBox72.PerformLayout();
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            this.groupBox74.ResumeLayout(false);
            this.tabProdutos.ResumeLayout(false);
            this.tabProdutos.PerformLayout();
            this.groupBox61.ResumeLayout(false);
            this.groupBox61.PerformLayout();
            this.groupBox54.ResumeLayout(false);
            this.groupBox54.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.gbEstoque.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.tabRestaurante.ResumeLayout(false);
            this.tabRestaurante.PerformLayout();
            this.gbPizzaGrande.ResumeLayout(false);
            this.gbPizzaGrande.PerformLayout();
            this.gbPizzaMedia.ResumeLayout(false);
            this.gbPizzaMedia.PerformLayout();
            this.gbPizzaPequena.ResumeLayout(false);
            this.gbPizzaPequena.PerformLayout();
            this.gbCriarMesas.ResumeLayout(false);
            this.gbCriarMesas.PerformLayout();
            this.tabFiscal.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.groupBox52.ResumeLayout(false);
            this.groupBox52.PerformLayout();
            this.groupBox48.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.gbImpostoFederal.ResumeLayout(false);
            this.gbDebitos.ResumeLayout(false);
            this.gbDebitos.PerformLayout();
            this.gbCréditos.ResumeLayout(false);
            this.gbCréditos.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabSpedFiscal.ResumeLayout(false);
            this.tabSpedFiscal.PerformLayout();
            this.gbContasSped.ResumeLayout(false);
            this.tabPisCofins.ResumeLayout(false);
            this.tabPisCofins.PerformLayout();
            this.groupBox29.ResumeLayout(false);
            this.groupBox29.PerformLayout();
            this.tabPage6.ResumeLayout(false);
            this.tabGeral.ResumeLayout(false);
            this.groupBox62.ResumeLayout(false);
            this.groupBox62.PerformLayout();
            this.groupBox60.ResumeLayout(false);
            this.groupBox50.ResumeLayout(false);
            this.groupBox50.PerformLayout();
            this.groupBox36.ResumeLayout(false);
            this.groupBox36.PerformLayout();
            this.gbRomaneio.ResumeLayout(false);
            this.gbRomaneio.PerformLayout();
            this.groupBox30.ResumeLayout(false);
            this.groupBox30.PerformLayout();
            this.groupBox28.ResumeLayout(false);
            this.groupBox28.PerformLayout();
            this.gbLinguagem.ResumeLayout(false);
            this.gbLinguagem.PerformLayout();
            this.groupBox19.ResumeLayout(false);
            this.groupBox19.PerformLayout();
            this.groupBox12.ResumeLayout(false);
            this.groupBox12.PerformLayout();
            this.tbConfig.ResumeLayout(false);
            this.tabBoleto.ResumeLayout(false);
            this.tabBoleto.PerformLayout();
            this.groupBox45.ResumeLayout(false);
            this.groupBox44.ResumeLayout(false);
            this.tabPlanoContas.ResumeLayout(false);
            this.groupBox39.ResumeLayout(false);
            this.groupBox39.PerformLayout();
            this.groupBox33.ResumeLayout(false);
            this.groupBox33.PerformLayout();
            this.groupBox35.ResumeLayout(false);
            this.tabFarmacia.ResumeLayout(false);
            this.tabControl3.ResumeLayout(false);
            this.tabSNGPC.ResumeLayout(false);
            this.groupBox43.ResumeLayout(false);
            this.groupBox43.PerformLayout();
            this.tabFarmaciaPopular.ResumeLayout(false);
            this.tabFarmaciaPopular.PerformLayout();
            this.groupBox46.ResumeLayout(false);
            this.groupBox46.PerformLayout();
            this.tabCartaoFidelidade.ResumeLayout(false);
            this.tabCartaoFidelidade.PerformLayout();
            this.groupBox58.ResumeLayout(false);
            this.groupBox58.PerformLayout();
            this.tabMobile.ResumeLayout(false);
            this.tabMobile.PerformLayout();
            this.tabGerencial.ResumeLayout(false);
            this.groupBox56.ResumeLayout(false);
            this.groupBox56.PerformLayout();
            this.groupBox55.ResumeLayout(false);
            this.groupBox55.PerformLayout();
            this.groupBox76.ResumeLayout(false);
            this.groupBox76.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
