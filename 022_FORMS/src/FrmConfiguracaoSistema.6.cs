/*
 * Sets layout, number formats, default text and event handlers for the tax, SPED, Sintegra and
 * general settings controls.
 */
using System.Windows.Forms;

namespace FORMS {
    public partial class FrmConfiguracaoSistema : Form {
        private void InitializeComponentPart6() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmConfiguracaoSistema));
            this.ctl_reducao_base_calculo_icms.Format = global::MaskedNumber.MaskedNumberFormat.Decimal4;
            this.ctl_reducao_base_calculo_icms.Location = new System.Drawing.Point(251, 91);
            this.ctl_reducao_base_calculo_icms.Name = "ctl_reducao_base_calculo_icms";
            this.ctl_reducao_base_calculo_icms.Size = new System.Drawing.Size(55, 20);
            this.ctl_reducao_base_calculo_icms.TabIndex = 30;
            this.ctl_reducao_base_calculo_icms.Text = "0,0000";
            this.ctl_reducao_base_calculo_icms.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // label117
            this.label117.AutoSize = true;
            this.label117.Location = new System.Drawing.Point(58, 91);
            this.label117.Name = "label117";
            this.label117.Size = new System.Drawing.Size(178, 13);
            this.label117.TabIndex = 31;
            this.label117.Text = "Redução de Base Cálculo de ICMS:";
            // txtAliqSimplesNacional
            this.txtAliqSimplesNacional.CustomFormat = "0:0";
            this.txtAliqSimplesNacional.Format = global::MaskedNumber.MaskedNumberFormat.Integer;
            this.txtAliqSimplesNacional.Location = new System.Drawing.Point(251, 65);
            this.txtAliqSimplesNacional.Name = "txtAliqSimplesNacional";
            this.txtAliqSimplesNacional.Size = new System.Drawing.Size(55, 20);
            this.txtAliqSimplesNacional.TabIndex = 25;
            this.txtAliqSimplesNacional.Text = "0,00";
            this.txtAliqSimplesNacional.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // label11
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(70, 63);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(166, 13);
            this.label11.TabIndex = 26;
            this.label11.Text = "Alíquota ICMS(Simples Nacional):";
            // label14
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(125, 37);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(114, 13);
            this.label14.TabIndex = 29;
            this.label14.Text = "Alíquota Interestadual:";
            // txtAliquotaInterEstadual
            this.txtAliquotaInterEstadual.CustomFormat = "0:0";
            this.txtAliquotaInterEstadual.Format = global::MaskedNumber.MaskedNumberFormat.Integer;
            this.txtAliquotaInterEstadual.Location = new System.Drawing.Point(251, 39);
            this.txtAliquotaInterEstadual.Name = "txtAliquotaInterEstadual";
            this.txtAliquotaInterEstadual.Size = new System.Drawing.Size(55, 20);
            this.txtAliquotaInterEstadual.TabIndex = 28;
            this.txtAliquotaInterEstadual.Text = "0,00";
            this.txtAliquotaInterEstadual.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // groupBox48
            this.groupBox48.Controls.Add(this.ctl_texto_reducao_base_calculo_icms);
            this.groupBox48.Location = new System.Drawing.Point(375, 104);
            this.groupBox48.Name = "groupBox48";
            this.groupBox48.Size = new System.Drawing.Size(591, 68);
            this.groupBox48.TabIndex = 200;
            this.groupBox48.TabStop = false;
            this.groupBox48.Text = "Texto da Redução de Base de Calculo (Rodapé da Nota)";
            // ctl_texto_reducao_base_calculo_icms
            this.ctl_texto_reducao_base_calculo_icms.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctl_texto_reducao_base_calculo_icms.Location = new System.Drawing.Point(3, 16);
            this.ctl_texto_reducao_base_calculo_icms.Name = "ctl_texto_reducao_base_calculo_icms";
            this.ctl_texto_reducao_base_calculo_icms.Size = new System.Drawing.Size(585, 49);
            this.ctl_texto_reducao_base_calculo_icms.TabIndex = 15;
            this.ctl_texto_reducao_base_calculo_icms.Text = "";
            // groupBox6
            this.groupBox6.Controls.Add(this.label13);
            this.groupBox6.Controls.Add(this.txtUfDestino);
            this.groupBox6.Controls.Add(this.label12);
            this.groupBox6.Controls.Add(this.txtUfOrigem);
            this.groupBox6.Location = new System.Drawing.Point(378, 16);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(203, 82);
            this.groupBox6.TabIndex = 27;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Fundo de Combate a Pobreza";
            // label13
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(21, 23);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(103, 13);
            this.label13.TabIndex = 20;
            this.label13.Text = "Alíquota UF Destino";
            // txtUfDestino
            this.txtUfDestino.CustomFormat = "0:0";
            this.txtUfDestino.Format = global::MaskedNumber.MaskedNumberFormat.Integer;
            this.txtUfDestino.Location = new System.Drawing.Point(130, 23);
            this.txtUfDestino.Name = "txtUfDestino";
            this.txtUfDestino.Size = new System.Drawing.Size(55, 20);
            this.txtUfDestino.TabIndex = 19;
            this.txtUfDestino.Text = "0,00";
            this.txtUfDestino.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // label12
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(24, 52);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(100, 13);
            this.label12.TabIndex = 18;
            this.label12.Text = "Alíquota UF Origem";
            // txtUfOrigem
            this.txtUfOrigem.CustomFormat = "0:0";
            this.txtUfOrigem.Format = global::MaskedNumber.MaskedNumberFormat.Integer;
            this.txtUfOrigem.Location = new System.Drawing.Point(130, 49);
            this.txtUfOrigem.Name = "txtUfOrigem";
            this.txtUfOrigem.Size = new System.Drawing.Size(55, 20);
            this.txtUfOrigem.TabIndex = 17;
            this.txtUfOrigem.Text = "0,00";
            this.txtUfOrigem.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // btnAplicar
            this.btnAplicar.Location = new System.Drawing.Point(12, 408);
            this.btnAplicar.Name = "btnAplicar";
            this.btnAplicar.Size = new System.Drawing.Size(335, 23);
            this.btnAplicar.TabIndex = 24;
            this.btnAplicar.Text = "Aplicar configuraçoes para todos os produtos";
            this.btnAplicar.UseVisualStyleBackColor = true;
            this.btnAplicar.Click += new System.EventHandler(this.btnAplicar_Click);
            // label8
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(20, 331);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(109, 13);
            this.label8.TabIndex = 23;
            this.label8.Text = "Despesa Operacional";
            // gbImpostoFederal
            this.gbImpostoFederal.Controls.Add(this.gbDebitos);
            this.gbImpostoFederal.Controls.Add(this.gbCréditos);
            this.gbImpostoFederal.Location = new System.Drawing.Point(6, 122);
            this.gbImpostoFederal.Name = "gbImpostoFederal";
            this.gbImpostoFederal.Size = new System.Drawing.Size(347, 188);
            this.gbImpostoFederal.TabIndex = 21;
            this.gbImpostoFederal.TabStop = false;
            this.gbImpostoFederal.Text = "Imposto Federeal";
            // gbDebitos
            this.gbDebitos.Controls.Add(this.label7);
            this.gbDebitos.Controls.Add(this.label5);
            this.gbDebitos.Controls.Add(this.txtSimplesNacional);
            this.gbDebitos.Controls.Add(this.txtContribuicaoSocial);
            this.gbDebitos.Controls.Add(this.label6);
            this.gbDebitos.Controls.Add(this.txtIr);
            this.gbDebitos.Controls.Add(this.label3);
            this.gbDebitos.Controls.Add(this.txtCofinsDebito);
            this.gbDebitos.Controls.Add(this.label4);
            this.gbDebitos.Controls.Add(this.txtPisDebito);
            this.gbDebitos.Location = new System.Drawing.Point(150, 19);
            this.gbDebitos.Name = "gbDebitos";
            this.gbDebitos.Size = new System.Drawing.Size(191, 158);
            this.gbDebitos.TabIndex = 1;
            this.gbDebitos.TabStop = false;
            this.gbDebitos.Text = "Débitos";
            // label7
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(8, 130);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(88, 13);
            this.label7.TabIndex = 9;
            this.label7.Text = "Simples Nacional";
            // label5
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(8, 108);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(104, 13);
            this.label5.TabIndex = 7;
            this.label5.Text = "Contribuição Social :";
            // txtSimplesNacional
            this.txtSimplesNacional.CustomFormat = "0:0";
            this.txtSimplesNacional.Enabled = false;
            this.txtSimplesNacional.Format = global::MaskedNumber.MaskedNumberFormat.Percent;
            this.txtSimplesNacional.Location = new System.Drawing.Point(115, 127);
            this.txtSimplesNacional.Name = "txtSimplesNacional";
            this.txtSimplesNacional.Size = new System.Drawing.Size(49, 20);
            this.txtSimplesNacional.TabIndex = 8;
            this.txtSimplesNacional.Text = "0,00%";
            this.txtSimplesNacional.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // txtContribuicaoSocial
            this.txtContribuicaoSocial.CustomFormat = "0:0";
            this.txtContribuicaoSocial.Format = global::MaskedNumber.MaskedNumberFormat.Percent;
            this.txtContribuicaoSocial.Location = new System.Drawing.Point(115, 101);
            this.txtContribuicaoSocial.Name = "txtContribuicaoSocial";
            this.txtContribuicaoSocial.Size = new System.Drawing.Size(49, 20);
            this.txtContribuicaoSocial.TabIndex = 6;
            this.txtContribuicaoSocial.Text = "0,00%";
            this.txtContribuicaoSocial.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // label6
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(8, 82);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(27, 13);
            this.label6.TabIndex = 5;
            this.label6.Text = "I.R :";
            // txtIr
            this.txtIr.CustomFormat = "0:0";
            this.txtIr.Format = global::MaskedNumber.MaskedNumberFormat.Percent;
            this.txtIr.Location = new System.Drawing.Point(115, 75);
            this.txtIr.Name = "txtIr";
            this.txtIr.Size = new System.Drawing.Size(49, 20);
            this.txtIr.TabIndex = 4;
            this.txtIr.Text = "0,00%";
            this.txtIr.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // label3
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 56);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(52, 13);
            this.label3.TabIndex = 3;
            this.label3.Text = "COFINS :";
            // txtCofinsDebito
            this.txtCofinsDebito.CustomFormat = "0:0";
            this.txtCofinsDebito.Format = global::MaskedNumber.MaskedNumberFormat.Percent;
            this.txtCofinsDebito.Location = new System.Drawing.Point(115, 49);
            this.txtCofinsDebito.Name = "txtCofinsDebito";
            this.txtCofinsDebito.ReadOnly = true;
            this.txtCofinsDebito.Size = new System.Drawing.Size(49, 20);
            this.txtCofinsDebito.TabIndex = 2;
            this.txtCofinsDebito.Text = "0,00%";
            this.txtCofinsDebito.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // label4
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(8, 30);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(30, 13);
            this.label4.TabIndex = 1;
            this.label4.Text = "PIS :";
            // txtPisDebito
            this.txtPisDebito.CustomFormat = "0:0";
            this.txtPisDebito.Format = global::MaskedNumber.MaskedNumberFormat.Percent;
            this.txtPisDebito.Location = new System.Drawing.Point(115, 23);
            this.txtPisDebito.Name = "txtPisDebito";
            this.txtPisDebito.ReadOnly = true;
            this.txtPisDebito.Size = new System.Drawing.Size(49, 20);
            this.txtPisDebito.TabIndex = 0;
            this.txtPisDebito.Text = "0,00%";
            this.txtPisDebito.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // gbCréditos
            this.gbCréditos.Controls.Add(this.label2);
            this.gbCréditos.Controls.Add(this.txtCofinsCredito);
            this.gbCréditos.Controls.Add(this.label1);
            this.gbCréditos.Controls.Add(this.txtPisCredito);
            this.gbCréditos.Location = new System.Drawing.Point(6, 19);
            this.gbCréditos.Name = "gbCréditos";
            this.gbCréditos.Size = new System.Drawing.Size(128, 90);
            this.gbCréditos.TabIndex = 0;
            this.gbCréditos.TabStop = false;
            this.gbCréditos.Text = "Créditos";
            // label2
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 56);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(52, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "COFINS :";
            // txtCofinsCredito
            this.txtCofinsCredito.CustomFormat = "0:0";
            this.txtCofinsCredito.Enabled = false;
            this.txtCofinsCredito.Format = global::MaskedNumber.MaskedNumberFormat.Percent;
            this.txtCofinsCredito.Location = new System.Drawing.Point(65, 49);
            this.txtCofinsCredito.Name = "txtCofinsCredito";
            this.txtCofinsCredito.Size = new System.Drawing.Size(49, 20);
            this.txtCofinsCredito.TabIndex = 2;
            this.txtCofinsCredito.Text = "0,00%";
            this.txtCofinsCredito.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // label1
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(30, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "PIS :";
            // txtPisCredito
            this.txtPisCredito.CustomFormat = "0:0";
            this.txtPisCredito.Enabled = false;
            this.txtPisCredito.Format = global::MaskedNumber.MaskedNumberFormat.Percent;
            this.txtPisCredito.Location = new System.Drawing.Point(65, 23);
            this.txtPisCredito.Name = "txtPisCredito";
            this.txtPisCredito.Size = new System.Drawing.Size(49, 20);
            this.txtPisCredito.TabIndex = 0;
            this.txtPisCredito.Text = "0,00%";
            this.txtPisCredito.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // groupBox1
            this.groupBox1.Controls.Add(this.txtSimples);
            this.groupBox1.Controls.Add(this.txtLucroReal);
            this.groupBox1.Controls.Add(this.txtLucroPressumido);
            this.groupBox1.Location = new System.Drawing.Point(6, 16);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(347, 100);
            this.groupBox1.TabIndex = 20;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Regime Tributário";
            // txtSimples
            this.txtSimples.AutoSize = true;
            this.txtSimples.Location = new System.Drawing.Point(14, 65);
            this.txtSimples.Name = "txtSimples";
            this.txtSimples.Size = new System.Drawing.Size(106, 17);
            this.txtSimples.TabIndex = 2;
            this.txtSimples.TabStop = true;
            this.txtSimples.Text = "Simples Nacional";
            this.txtSimples.UseVisualStyleBackColor = true;
            this.txtSimples.Click += new System.EventHandler(this.txtSimples_Click);
            // txtLucroReal
            this.txtLucroReal.AutoSize = true;
            this.txtLucroReal.Location = new System.Drawing.Point(14, 42);
            this.txtLucroReal.Name = "txtLucroReal";
            this.txtLucroReal.Size = new System.Drawing.Size(310, 17);
            this.txtLucroReal.TabIndex = 1;
            this.txtLucroReal.TabStop = true;
            this.txtLucroReal.Text = "Regime Normal - PIS e COFINS não cumulativo (Lucro Real)";
            this.txtLucroReal.UseVisualStyleBackColor = true;
            this.txtLucroReal.Click += new System.EventHandler(this.txtLucroReal_Click);
            // txtLucroPressumido
            this.txtLucroPressumido.AutoSize = true;
            this.txtLucroPressumido.Location = new System.Drawing.Point(14, 19);
            this.txtLucroPressumido.Name = "txtLucroPressumido";
            this.txtLucroPressumido.Size = new System.Drawing.Size(316, 17);
            this.txtLucroPressumido.TabIndex = 0;
            this.txtLucroPressumido.TabStop = true;
            this.txtLucroPressumido.Text = "Regime Normal - PIS e COFINS cumulativo (Lucro Presumido)";
            this.txtLucroPressumido.UseVisualStyleBackColor = true;
            this.txtLucroPressumido.Click += new System.EventHandler(this.txtLucroPressumido_Click);
            // txtDespesaOperacional
            this.txtDespesaOperacional.CustomFormat = "0:0";
            this.txtDespesaOperacional.Format = global::MaskedNumber.MaskedNumberFormat.Percent;
            this.txtDespesaOperacional.Location = new System.Drawing.Point(139, 331);
            this.txtDespesaOperacional.Name = "txtDespesaOperacional";
            this.txtDespesaOperacional.Size = new System.Drawing.Size(55, 20);
            this.txtDespesaOperacional.TabIndex = 22;
            this.txtDespesaOperacional.Text = "0,00%";
            this.txtDespesaOperacional.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // tabSpedFiscal
            this.tabSpedFiscal.Controls.Add(this.ctl_codigo_receita_sped_fiscal);
            this.tabSpedFiscal.Controls.Add(this.label91);
            this.tabSpedFiscal.Controls.Add(this.ctl_registro_1600_manual);
            this.tabSpedFiscal.Controls.Add(this.gbContasSped);
            this.tabSpedFiscal.Controls.Add(this.ctl_versao_sped_fiscal);
            this.tabSpedFiscal.Controls.Add(this.label38);
            this.tabSpedFiscal.Location = new System.Drawing.Point(4, 22);
            this.tabSpedFiscal.Name = "tabSpedFiscal";
            this.tabSpedFiscal.Padding = new System.Windows.Forms.Padding(3);
            this.tabSpedFiscal.Size = new System.Drawing.Size(972, 485);
            this.tabSpedFiscal.TabIndex = 0;
            this.tabSpedFiscal.Text = "Sped Fiscal";
            this.tabSpedFiscal.UseVisualStyleBackColor = true;
            // ctl_codigo_receita_sped_fiscal
            this.ctl_codigo_receita_sped_fiscal.Location = new System.Drawing.Point(133, 27);
            this.ctl_codigo_receita_sped_fiscal.Name = "ctl_codigo_receita_sped_fiscal";
            this.ctl_codigo_receita_sped_fiscal.Size = new System.Drawing.Size(110, 20);
            this.ctl_codigo_receita_sped_fiscal.TabIndex = 242;
            // label91
            this.label91.AutoSize = true;
            this.label91.Location = new System.Drawing.Point(130, 11);
            this.label91.Name = "label91";
            this.label91.Size = new System.Drawing.Size(111, 13);
            this.label91.TabIndex = 241;
            this.label91.Text = "Código  Receita E116";
            // ctl_registro_1600_manual
            this.ctl_registro_1600_manual.AutoSize = true;
            this.ctl_registro_1600_manual.Location = new System.Drawing.Point(15, 166);
            this.ctl_registro_1600_manual.Name = "ctl_registro_1600_manual";
            this.ctl_registro_1600_manual.Size = new System.Drawing.Size(302, 17);
            this.ctl_registro_1600_manual.TabIndex = 12;
            this.ctl_registro_1600_manual.Text = "Registro 1600 (Vendas de Cartão - Controlar Manuamente)";
            this.ctl_registro_1600_manual.UseVisualStyleBackColor = true;
            // gbContasSped
            this.gbContasSped.Controls.Add(this.button3);
            this.gbContasSped.Controls.Add(this.ctl_contas_sped_inventario_id);
            this.gbContasSped.Controls.Add(this.label41);
            this.gbContasSped.Location = new System.Drawing.Point(15, 73);
            this.gbContasSped.Name = "gbContasSped";
            this.gbContasSped.Size = new System.Drawing.Size(483, 76);
            this.gbContasSped.TabIndex = 11;
            this.gbContasSped.TabStop = false;
            this.gbContasSped.Text = "Contas Sped";
            // button3
            this.button3.Image = ((System.Drawing.Image)(resources.GetObject("button3.Image")));
            this.button3.Location = new System.Drawing.Point(444, 31);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(30, 23);
            this.button3.TabIndex = 174;
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // ctl_contas_sped_inventario_id
            this.ctl_contas_sped_inventario_id.FormattingEnabled = true;
            this.ctl_contas_sped_inventario_id.Location = new System.Drawing.Point(77, 34);
            this.ctl_contas_sped_inventario_id.Name = "ctl_contas_sped_inventario_id";
            this.ctl_contas_sped_inventario_id.Size = new System.Drawing.Size(361, 21);
            this.ctl_contas_sped_inventario_id.TabIndex = 173;
            // label41
            this.label41.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label41.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label41.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label41.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label41.ForeColor = System.Drawing.Color.Black;
            this.label41.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label41.Location = new System.Drawing.Point(6, 34);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(65, 20);
            this.label41.TabIndex = 171;
            this.label41.Text = "Inventário";
            this.label41.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // ctl_versao_sped_fiscal
            this.ctl_versao_sped_fiscal.Location = new System.Drawing.Point(15, 27);
            this.ctl_versao_sped_fiscal.Name = "ctl_versao_sped_fiscal";
            this.ctl_versao_sped_fiscal.Size = new System.Drawing.Size(66, 20);
            this.ctl_versao_sped_fiscal.TabIndex = 8;
            // label38
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(12, 11);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(40, 13);
            this.label38.TabIndex = 7;
            this.label38.Text = "Versão";
            // tabPisCofins
            this.tabPisCofins.Controls.Add(this.ctl_codigo_receita_registro_M605);
            this.tabPisCofins.Controls.Add(this.ctl_codigo_receita_registro_M205);
            this.tabPisCofins.Controls.Add(this.ctl_versao_sped_pis_cofins);
            this.tabPisCofins.Controls.Add(this.label50);
            this.tabPisCofins.Controls.Add(this.label49);
            this.tabPisCofins.Controls.Add(this.ctl_ind_reg_cum_pis_cofins);
            this.tabPisCofins.Controls.Add(this.label46);
            this.tabPisCofins.Controls.Add(this.ctl_cod_tipo_cont_pis_cofins);
            this.tabPisCofins.Controls.Add(this.label45);
            this.tabPisCofins.Controls.Add(this.ctl_ind_apro_cred_pis_cofins);
            this.tabPisCofins.Controls.Add(this.lbl_ind_apro_cred_pis_cofins);
            this.tabPisCofins.Controls.Add(this.ctl_cod_inc_trib_pis_cofins);
            this.tabPisCofins.Controls.Add(this.lbl_cod_inc_trib_pis_cofins);
            this.tabPisCofins.Controls.Add(this.label44);
            this.tabPisCofins.Controls.Add(this.groupBox29);
            this.tabPisCofins.Location = new System.Drawing.Point(4, 22);
            this.tabPisCofins.Name = "tabPisCofins";
            this.tabPisCofins.Padding = new System.Windows.Forms.Padding(3);
            this.tabPisCofins.Size = new System.Drawing.Size(972, 485);
            this.tabPisCofins.TabIndex = 1;
            this.tabPisCofins.Text = "PIS/COFINS";
            this.tabPisCofins.UseVisualStyleBackColor = true;
            // ctl_codigo_receita_registro_M605
            this.ctl_codigo_receita_registro_M605.Location = new System.Drawing.Point(226, 102);
            this.ctl_codigo_receita_registro_M605.Name = "ctl_codigo_receita_registro_M605";
            this.ctl_codigo_receita_registro_M605.Size = new System.Drawing.Size(110, 20);
            this.ctl_codigo_receita_registro_M605.TabIndex = 240;
            // ctl_codigo_receita_registro_M205
            this.ctl_codigo_receita_registro_M205.Location = new System.Drawing.Point(99, 102);
            this.ctl_codigo_receita_registro_M205.Name = "ctl_codigo_receita_registro_M205";
            this.ctl_codigo_receita_registro_M205.Size = new System.Drawing.Size(121, 20);
            this.ctl_codigo_receita_registro_M205.TabIndex = 238;
            // ctl_versao_sped_pis_cofins
            this.ctl_versao_sped_pis_cofins.Location = new System.Drawing.Point(14, 102);
            this.ctl_versao_sped_pis_cofins.Name = "ctl_versao_sped_pis_cofins";
            this.ctl_versao_sped_pis_cofins.Size = new System.Drawing.Size(66, 20);
            this.ctl_versao_sped_pis_cofins.TabIndex = 228;
            // label50
            this.label50.AutoSize = true;
            this.label50.Location = new System.Drawing.Point(223, 86);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(113, 13);
            this.label50.TabIndex = 239;
            this.label50.Text = "Código  Receita M605";
            // label49
            this.label49.AutoSize = true;
            this.label49.Location = new System.Drawing.Point(96, 86);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(113, 13);
            this.label49.TabIndex = 237;
            this.label49.Text = "Código  Receita M205";
            // ctl_ind_reg_cum_pis_cofins
            this.ctl_ind_reg_cum_pis_cofins.AutoCompleteCustomSource.AddRange(new string[] {
            "A – Perfil A;",
            "B – Perfil B;",
            "C – Perfil C;"});
            this.ctl_ind_reg_cum_pis_cofins.FormattingEnabled = true;
            this.ctl_ind_reg_cum_pis_cofins.Items.AddRange(new object[] {
            "1 – Regime de Caixa – Escrituração consolidada (Registro F500)",
            "2 – Regime de Competência - Escrituração consolidada (Registro F550)",
            "9 – Regime de Competência - Escrituração detalhada, com base nos registros dos Blo" +
                "cos “A”, “C”, “D” e “F”."});
            this.ctl_ind_reg_cum_pis_cofins.Location = new System.Drawing.Point(16, 326);
            this.ctl_ind_reg_cum_pis_cofins.Name = "ctl_ind_reg_cum_pis_cofins";
            this.ctl_ind_reg_cum_pis_cofins.Size = new System.Drawing.Size(561, 21);
            this.ctl_ind_reg_cum_pis_cofins.TabIndex = 235;
            // label46
            this.label46.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label46.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label46.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label46.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label46.ForeColor = System.Drawing.Color.Black;
            this.label46.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.label46.Location = new System.Drawing.Point(15, 303);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(185, 20);
            this.label46.TabIndex = 236;
            this.label46.Text = "Indicador do Critério de Escrituração";
            this.label46.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // ctl_cod_tipo_cont_pis_cofins
            this.ctl_cod_tipo_cont_pis_cofins.AutoCompleteCustomSource.AddRange(new string[] {
            "A – Perfil A;",
            "B – Perfil B;",
            "C – Perfil C;"});
            this.ctl_cod_tipo_cont_pis_cofins.FormattingEnabled = true;
            this.ctl_cod_tipo_cont_pis_cofins.Items.AddRange(new object[] {
            "1 – Apuração da Contribuição Exclusivamente a Alíquota Básica",
            "2 – Apuração da Contribuição a Alíquotas Específicas (Diferenciadas e/ou por Unidad" +
                "e de Medida de Produto)"});
            this.ctl_cod_tipo_cont_pis_cofins.Location = new System.Drawing.Point(16, 272);
            this.ctl_cod_tipo_cont_pis_cofins.Name = "ctl_cod_tipo_cont_pis_cofins";
            this.ctl_cod_tipo_cont_pis_cofins.Size = new System.Drawing.Size(561, 21);
            this.ctl_cod_tipo_cont_pis_cofins.TabIndex = 233;
            // label45
            this.label45.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label45.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label45.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label45.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label45.ForeColor = System.Drawing.Color.Black;
            this.label45.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.label45.Location = new System.Drawing.Point(15, 249);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(185, 20);
            this.label45.TabIndex = 234;
            this.label45.Text = "Indicador do Tipo de Contribuição";
            this.label45.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // ctl_ind_apro_cred_pis_cofins
            this.ctl_ind_apro_cred_pis_cofins.AutoCompleteCustomSource.AddRange(new string[] {
            "A – Perfil A;",
            "B – Perfil B;",
            "C – Perfil C;"});
            this.ctl_ind_apro_cred_pis_cofins.FormattingEnabled = true;
            this.ctl_ind_apro_cred_pis_cofins.Items.AddRange(new object[] {
            "1 – Método de Apropriação Direta;",
            "2 – Método de Rateio Proporcional (Receita Bruta)"});
            this.ctl_ind_apro_cred_pis_cofins.Location = new System.Drawing.Point(16, 216);
            this.ctl_ind_apro_cred_pis_cofins.Name = "ctl_ind_apro_cred_pis_cofins";
            this.ctl_ind_apro_cred_pis_cofins.Size = new System.Drawing.Size(483, 21);
            this.ctl_ind_apro_cred_pis_cofins.TabIndex = 231;
            // lbl_ind_apro_cred_pis_cofins
            this.lbl_ind_apro_cred_pis_cofins.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_ind_apro_cred_pis_cofins.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_ind_apro_cred_pis_cofins.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_ind_apro_cred_pis_cofins.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_ind_apro_cred_pis_cofins.ForeColor = System.Drawing.Color.Black;
            this.lbl_ind_apro_cred_pis_cofins.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_ind_apro_cred_pis_cofins.Location = new System.Drawing.Point(15, 193);
            this.lbl_ind_apro_cred_pis_cofins.Name = "lbl_ind_apro_cred_pis_cofins";
            this.lbl_ind_apro_cred_pis_cofins.Size = new System.Drawing.Size(185, 20);
            this.lbl_ind_apro_cred_pis_cofins.TabIndex = 232;
            this.lbl_ind_apro_cred_pis_cofins.Text = "Indicador de Método de Apropriação";
            this.lbl_ind_apro_cred_pis_cofins.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // ctl_cod_inc_trib_pis_cofins
            this.ctl_cod_inc_trib_pis_cofins.AutoCompleteCustomSource.AddRange(new string[] {
            "A – Perfil A;",
            "B – Perfil B;",
            "C – Perfil C;"});
            this.ctl_cod_inc_trib_pis_cofins.FormattingEnabled = true;
            this.ctl_cod_inc_trib_pis_cofins.Items.AddRange(new object[] {
            "1 – Escrituração de operações com incidência exclusivamente no regime não-cumulativ" +
                "o",
            "2 – Escrituração de operações com incidência exclusivamente no regime cumulativo",
            "3 – Escrituração de operações com incidência nos regimes não-cumulativo e cumulativo"});
            this.ctl_cod_inc_trib_pis_cofins.Location = new System.Drawing.Point(16, 165);
            this.ctl_cod_inc_trib_pis_cofins.Name = "ctl_cod_inc_trib_pis_cofins";
            this.ctl_cod_inc_trib_pis_cofins.Size = new System.Drawing.Size(483, 21);
            this.ctl_cod_inc_trib_pis_cofins.TabIndex = 229;
            // lbl_cod_inc_trib_pis_cofins
            this.lbl_cod_inc_trib_pis_cofins.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_cod_inc_trib_pis_cofins.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_cod_inc_trib_pis_cofins.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_cod_inc_trib_pis_cofins.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_cod_inc_trib_pis_cofins.ForeColor = System.Drawing.Color.Black;
            this.lbl_cod_inc_trib_pis_cofins.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_cod_inc_trib_pis_cofins.Location = new System.Drawing.Point(15, 142);
            this.lbl_cod_inc_trib_pis_cofins.Name = "lbl_cod_inc_trib_pis_cofins";
            this.lbl_cod_inc_trib_pis_cofins.Size = new System.Drawing.Size(175, 20);
            this.lbl_cod_inc_trib_pis_cofins.TabIndex = 230;
            this.lbl_cod_inc_trib_pis_cofins.Text = "Indicador da Incidência Tributária";
            this.lbl_cod_inc_trib_pis_cofins.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // label44
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(11, 86);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(40, 13);
            this.label44.TabIndex = 227;
            this.label44.Text = "Versão";
            // groupBox29
            this.groupBox29.Controls.Add(this.ctl_caminhotabelassped);
            this.groupBox29.Location = new System.Drawing.Point(13, 21);
            this.groupBox29.Name = "groupBox29";
            this.groupBox29.Size = new System.Drawing.Size(483, 52);
            this.groupBox29.TabIndex = 226;
            this.groupBox29.TabStop = false;
            this.groupBox29.Text = "Caminho tabelas Sped";
            // ctl_caminhotabelassped
            this.ctl_caminhotabelassped.Location = new System.Drawing.Point(6, 19);
            this.ctl_caminhotabelassped.Name = "ctl_caminhotabelassped";
            this.ctl_caminhotabelassped.Size = new System.Drawing.Size(468, 20);
            this.ctl_caminhotabelassped.TabIndex = 184;
            // tabPage6
            this.tabPage6.Controls.Add(this.ctl_codigo_natureza_sintegra);
            this.tabPage6.Controls.Add(this.label43);
            this.tabPage6.Controls.Add(this.ctl_codigo_estrutura_sintegra);
            this.tabPage6.Controls.Add(this.label42);
            this.tabPage6.Location = new System.Drawing.Point(4, 22);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage6.Size = new System.Drawing.Size(972, 485);
            this.tabPage6.TabIndex = 3;
            this.tabPage6.Text = "Sintegra";
            this.tabPage6.UseVisualStyleBackColor = true;
            // ctl_codigo_natureza_sintegra
            this.ctl_codigo_natureza_sintegra.FormattingEnabled = true;
            this.ctl_codigo_natureza_sintegra.Items.AddRange(new object[] {
            "",
            "1 - Interestaduais somente operações sujeitas ao regime de Substituição Tributária",
            "2 - Interestaduais – operações com ou sem Substituição Tributária",
            "3 - Totalidade das operações do informante"});
            this.ctl_codigo_natureza_sintegra.Location = new System.Drawing.Point(24, 91);
            this.ctl_codigo_natureza_sintegra.Name = "ctl_codigo_natureza_sintegra";
            this.ctl_codigo_natureza_sintegra.Size = new System.Drawing.Size(490, 21);
            this.ctl_codigo_natureza_sintegra.TabIndex = 181;
            // label43
            this.label43.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label43.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label43.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label43.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label43.ForeColor = System.Drawing.Color.Black;
            this.label43.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label43.Location = new System.Drawing.Point(24, 68);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(490, 20);
            this.label43.TabIndex = 180;
            this.label43.Text = "Código Natureza das Operações";
            this.label43.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // ctl_codigo_estrutura_sintegra
            this.ctl_codigo_estrutura_sintegra.FormattingEnabled = true;
            this.ctl_codigo_estrutura_sintegra.Items.AddRange(new object[] {
            "",
            "1 - Estrutura conforme Convênio ICMS 57/95 na versão do Convênio ICMS 31/99",
            "2 - Estrutura conforme Convênio ICMS 57/95 na versão do Convênio ICMS 69/02 e 142/0" +
                "2",
            "3 - Estrutura conforme Convênio ICMS 57/95 na versão do Convênio ICMS 76/03"});
            this.ctl_codigo_estrutura_sintegra.Location = new System.Drawing.Point(24, 44);
            this.ctl_codigo_estrutura_sintegra.Name = "ctl_codigo_estrutura_sintegra";
            this.ctl_codigo_estrutura_sintegra.Size = new System.Drawing.Size(490, 21);
            this.ctl_codigo_estrutura_sintegra.TabIndex = 179;
            // label42
            this.label42.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label42.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label42.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label42.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label42.ForeColor = System.Drawing.Color.Black;
            this.label42.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label42.Location = new System.Drawing.Point(24, 21);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(490, 20);
            this.label42.TabIndex = 178;
            this.label42.Text = "Identificação da Estrutura";
            this.label42.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // tabGeral
            this.tabGeral.Controls.Add(this.groupBox62);
            this.tabGeral.Controls.Add(this.groupBox60);
            this.tabGeral.Controls.Add(this.groupBox50);
            this.tabGeral.Controls.Add(this.groupBox36);
            this.tabGeral.Controls.Add(this.gbRomaneio);
            this.tabGeral.Controls.Add(this.groupBox30);
            this.tabGeral.Controls.Add(this.groupBox28);
            this.tabGeral.Controls.Add(this.groupBox19);
            this.tabGeral.Controls.Add(this.groupBox12);
            this.tabGeral.Location = new System.Drawing.Point(4, 22);
            this.tabGeral.Name = "tabGeral";
            this.tabGeral.Padding = new System.Windows.Forms.Padding(3);
            this.tabGeral.Size = new System.Drawing.Size(986, 517);
            this.tabGeral.TabIndex = 0;
            this.tabGeral.Text = "Geral";
            this.tabGeral.UseVisualStyleBackColor = true;
            this.tabGeral.Click += new System.EventHandler(this.tabGeral_Click);
            // groupBox62
            this.groupBox62.Controls.Add(this.ctl_imagem_fundo);
            this.groupBox62.Controls.Add(this.btnSelecionarImagem);
            this.groupBox62.Location = new System.Drawing.Point(13, 457);
            this.groupBox62.Name = "groupBox62";
            this.groupBox62.Size = new System.Drawing.Size(494, 54);
            this.groupBox62.TabIndex = 1582;
            this.groupBox62.TabStop = false;
            this.groupBox62.Text = "Imagem Fundo de Tela";
            // ctl_imagem_fundo
            this.ctl_imagem_fundo.Location = new System.Drawing.Point(6, 26);
            this.ctl_imagem_fundo.MaxLength = 50;
            this.ctl_imagem_fundo.Name = "ctl_imagem_fundo";
            this.ctl_imagem_fundo.Size = new System.Drawing.Size(438, 20);
            this.ctl_imagem_fundo.TabIndex = 207;
            // btnSelecionarImagem
            this.btnSelecionarImagem.Location = new System.Drawing.Point(450, 26);
            this.btnSelecionarImagem.Name = "btnSelecionarImagem";
            this.btnSelecionarImagem.Size = new System.Drawing.Size(38, 20);
            this.btnSelecionarImagem.TabIndex = 208;
            this.btnSelecionarImagem.Text = "...";
            this.btnSelecionarImagem.UseVisualStyleBackColor = true;
            this.btnSelecionarImagem.Click += new System.EventHandler(this.btnSelecionarImagem_Click);
            // groupBox60
            this.groupBox60.Controls.Add(this.ctl_provedor_oledb_excel);
            this.groupBox60.Location = new System.Drawing.Point(809, 308);
            this.groupBox60.Name = "groupBox60";
            this.groupBox60.Size = new System.Drawing.Size(125, 63);
            this.groupBox60.TabIndex = 1581;
            this.groupBox60.TabStop = false;
            this.groupBox60.Text = "Importação de Excel (Provedor OleDb)";
            // ctl_provedor_oledb_excel
            this.ctl_provedor_oledb_excel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctl_provedor_oledb_excel.FormattingEnabled = true;
            this.ctl_provedor_oledb_excel.Items.AddRange(new object[] {
            "Microsoft.ACE.OLEDB.12.0",
            "Microsoft.ACE.OLEDB.14.0",
            "Microsoft.ACE.OLEDB.16.0"});
            this.ctl_provedor_oledb_excel.Location = new System.Drawing.Point(6, 34);
            this.ctl_provedor_oledb_excel.Name = "ctl_provedor_oledb_excel";
            this.ctl_provedor_oledb_excel.Size = new System.Drawing.Size(104, 21);
            this.ctl_provedor_oledb_excel.TabIndex = 1580;
            // groupBox50
            this.groupBox50.Controls.Add(this.ctl_exibir_fantasia_login);
            this.groupBox50.Controls.Add(this.ctl_exibir_todas_empresas_login);
            this.groupBox50.Location = new System.Drawing.Point(524, 308);
            this.groupBox50.Name = "groupBox50";
            this.groupBox50.Size = new System.Drawing.Size(270, 95);
            this.groupBox50.TabIndex = 1580;
            this.groupBox50.TabStop = false;
            this.groupBox50.Text = "Login de Usuário";
            // ctl_exibir_fantasia_login
            this.ctl_exibir_fantasia_login.AutoSize = true;
            this.ctl_exibir_fantasia_login.Location = new System.Drawing.Point(6, 59);
            this.ctl_exibir_fantasia_login.Name = "ctl_exibir_fantasia_login";
            this.ctl_exibir_fantasia_login.Size = new System.Drawing.Size(184, 17);
            this.ctl_exibir_fantasia_login.TabIndex = 12;
            this.ctl_exibir_fantasia_login.Text = "Exibir Nome de Fantasia no Login";
            this.ctl_exibir_fantasia_login.UseVisualStyleBackColor = true;
            // ctl_exibir_todas_empresas_login
            this.ctl_exibir_todas_empresas_login.AutoSize = true;
            this.ctl_exibir_todas_empresas_login.Location = new System.Drawing.Point(6, 36);
            this.ctl_exibir_todas_empresas_login.Name = "ctl_exibir_todas_empresas_login";
            this.ctl_exibir_todas_empresas_login.Size = new System.Drawing.Size(257, 17);
            this.ctl_exibir_todas_empresas_login.TabIndex = 11;
            this.ctl_exibir_todas_empresas_login.Text = "Exibir todas as Empresa no Login (Multi-Empresa)";
            this.ctl_exibir_todas_empresas_login.UseVisualStyleBackColor = true;
            // groupBox36
            this.groupBox36.Controls.Add(this.ctl_imprime_via_estabelecimento_tef);
            this.groupBox36.Controls.Add(this.txtTaxaServico);
            this.groupBox36.Controls.Add(this.txtSaque);
            this.groupBox36.Controls.Add(this.txtIpServidorTef);
            this.groupBox36.Controls.Add(this.txtIdLoja);
            this.groupBox36.Controls.Add(this.lblServidorTef);
            this.groupBox36.Controls.Add(this.label29);
            this.groupBox36.Location = new System.Drawing.Point(524, 194);
            this.groupBox36.Name = "groupBox36";
            this.groupBox36.Size = new System.Drawing.Size(410, 96);
            this.groupBox36.TabIndex = 1579;
            this.groupBox36.TabStop = false;
            this.groupBox36.Text = "TEF";
            // ctl_imprime_via_estabelecimento_tef
            this.ctl_imprime_via_estabelecimento_tef.AutoSize = true;
            this.ctl_imprime_via_estabelecimento_tef.Location = new System.Drawing.Point(251, 62);
            this.ctl_imprime_via_estabelecimento_tef.Name = "ctl_imprime_via_estabelecimento_tef";
            this.ctl_imprime_via_estabelecimento_tef.Size = new System.Drawing.Size(161, 17);
            this.ctl_imprime_via_estabelecimento_tef.TabIndex = 12;
            this.ctl_imprime_via_estabelecimento_tef.Text = "Imprime Via Estabelecimento";
            this.ctl_imprime_via_estabelecimento_tef.UseVisualStyleBackColor = true;
            // txtTaxaServico
            this.txtTaxaServico.AutoSize = true;
            this.txtTaxaServico.Location = new System.Drawing.Point(251, 39);
            this.txtTaxaServico.Name = "txtTaxaServico";
            this.txtTaxaServico.Size = new System.Drawing.Size(142, 17);
            this.txtTaxaServico.TabIndex = 9;
            this.txtTaxaServico.Text = "Permite Taxa de Serviço";
            this.txtTaxaServico.UseVisualStyleBackColor = true;
            this.txtTaxaServico.CheckedChanged += new System.EventHandler(this.txtTaxaServico_CheckedChanged);
            // txtSaque
            this.txtSaque.AutoSize = true;
            this.txtSaque.Location = new System.Drawing.Point(251, 16);
            this.txtSaque.Name = "txtSaque";
            this.txtSaque.Size = new System.Drawing.Size(95, 17);
            this.txtSaque.TabIndex = 8;
            this.txtSaque.Text = "Permite Saque";
            this.txtSaque.UseVisualStyleBackColor = true;
            // txtIpServidorTef
            this.txtIpServidorTef.Location = new System.Drawing.Point(121, 36);
            this.txtIpServidorTef.MaxLength = 15;
            this.txtIpServidorTef.Name = "txtIpServidorTef";
            this.txtIpServidorTef.Size = new System.Drawing.Size(114, 20);
            this.txtIpServidorTef.TabIndex = 7;
            // txtIdLoja
            this.txtIdLoja.Location = new System.Drawing.Point(26, 36);
            this.txtIdLoja.MaxLength = 8;
            this.txtIdLoja.Name = "txtIdLoja";
            this.txtIdLoja.Size = new System.Drawing.Size(76, 20);
            this.txtIdLoja.TabIndex = 6;
            // lblServidorTef
            this.lblServidorTef.AutoSize = true;
            this.lblServidorTef.Location = new System.Drawing.Point(118, 16);
            this.lblServidorTef.Name = "lblServidorTef";
            this.lblServidorTef.Size = new System.Drawing.Size(72, 13);
            this.lblServidorTef.TabIndex = 11;
            this.lblServidorTef.Text = "Servidor TEF.";
            // label29
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(21, 16);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(42, 13);
            this.label29.TabIndex = 10;
            this.label29.Text = "Id. Loja";
            // gbRomaneio
            this.gbRomaneio.Controls.Add(this.ctl_rota_romaneio);
            this.gbRomaneio.Controls.Add(this.ctl_rota_cliente);
            this.gbRomaneio.Location = new System.Drawing.Point(13, 386);
            this.gbRomaneio.Name = "gbRomaneio";
            this.gbRomaneio.Size = new System.Drawing.Size(285, 54);
            this.gbRomaneio.TabIndex = 1576;
            this.gbRomaneio.TabStop = false;
            this.gbRomaneio.Text = "Romaneio";
            // ctl_rota_romaneio
            this.ctl_rota_romaneio.AutoSize = true;
            this.ctl_rota_romaneio.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_rota_romaneio.Location = new System.Drawing.Point(13, 34);
            this.ctl_rota_romaneio.Name = "ctl_rota_romaneio";
            this.ctl_rota_romaneio.Size = new System.Drawing.Size(156, 17);
            this.ctl_rota_romaneio.TabIndex = 1;
            this.ctl_rota_romaneio.Text = "Rota Definida no Romaneio";
            this.ctl_rota_romaneio.UseVisualStyleBackColor = true;
            // ctl_rota_cliente
            this.ctl_rota_cliente.AutoSize = true;
            this.ctl_rota_cliente.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_rota_cliente.Location = new System.Drawing.Point(13, 14);
            this.ctl_rota_cliente.Name = "ctl_rota_cliente";
            this.ctl_rota_cliente.Size = new System.Drawing.Size(200, 17);
            this.ctl_rota_cliente.TabIndex = 0;
            this.ctl_rota_cliente.Text = "Rota Definida no Cadastro do Cliente";
            this.ctl_rota_cliente.UseVisualStyleBackColor = true;
            // groupBox30
            this.groupBox30.Controls.Add(this.ctl_usar_caracter_coringa_pesquisa);
            this.groupBox30.Controls.Add(this.ctl_mostrar_todos_registros_cadastropadrao);
            this.groupBox30.Controls.Add(this.ctl_pesquisa_instantanea);
            this.groupBox30.Controls.Add(this.txtRegistroPesqPadrao);
            this.groupBox30.Controls.Add(this.label30);
            this.groupBox30.Location = new System.Drawing.Point(13, 210);
            this.groupBox30.Name = "groupBox30";
            this.groupBox30.Size = new System.Drawing.Size(484, 105);
            this.groupBox30.TabIndex = 9;
            this.groupBox30.TabStop = false;
            this.groupBox30.Text = "Pesquisas";
            // ctl_usar_caracter_coringa_pesquisa
            this.ctl_usar_caracter_coringa_pesquisa.AutoSize = true;
            this.ctl_usar_caracter_coringa_pesquisa.Location = new System.Drawing.Point(6, 86);
            this.ctl_usar_caracter_coringa_pesquisa.Name = "ctl_usar_caracter_coringa_pesquisa";
            this.ctl_usar_caracter_coringa_pesquisa.Size = new System.Drawing.Size(255, 17);
            this.ctl_usar_caracter_coringa_pesquisa.TabIndex = 14;
            this.ctl_usar_caracter_coringa_pesquisa.Text = "Usar % no inicio das pesquisas automaticamente";
            this.ctl_usar_caracter_coringa_pesquisa.UseVisualStyleBackColor = true;
            // ctl_mostrar_todos_registros_cadastropadrao
            this.ctl_mostrar_todos_registros_cadastropadrao.AutoSize = true;
            this.ctl_mostrar_todos_registros_cadastropadrao.Location = new System.Drawing.Point(6, 63);
            this.ctl_mostrar_todos_registros_cadastropadrao.Name = "ctl_mostrar_todos_registros_cadastropadrao";
            this.ctl_mostrar_todos_registros_cadastropadrao.Size = new System.Drawing.Size(222, 17);
            this.ctl_mostrar_todos_registros_cadastropadrao.TabIndex = 13;
            this.ctl_mostrar_todos_registros_cadastropadrao.Text = "Exibir Registros na Abertura do Formulário";
            this.ctl_mostrar_todos_registros_cadastropadrao.UseVisualStyleBackColor = true;
            // ctl_pesquisa_instantanea
            this.ctl_pesquisa_instantanea.AutoSize = true;
            this.ctl_pesquisa_instantanea.Location = new System.Drawing.Point(6, 40);
            this.ctl_pesquisa_instantanea.Name = "ctl_pesquisa_instantanea";
            this.ctl_pesquisa_instantanea.Size = new System.Drawing.Size(236, 17);
            this.ctl_pesquisa_instantanea.TabIndex = 12;
            this.ctl_pesquisa_instantanea.Text = "Pesquisar registros no momento da digitação";
            this.ctl_pesquisa_instantanea.UseVisualStyleBackColor = true;
            // txtRegistroPesqPadrao
            this.txtRegistroPesqPadrao.Location = new System.Drawing.Point(413, 17);
            this.txtRegistroPesqPadrao.Name = "txtRegistroPesqPadrao";
            this.txtRegistroPesqPadrao.Size = new System.Drawing.Size(55, 20);
            this.txtRegistroPesqPadrao.TabIndex = 6;
            // label30
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(237, 20);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(170, 13);
            this.label30.TabIndex = 7;
            this.label30.Text = "Mostrar Total Máximo de Registros";
            // groupBox28
            this.groupBox28.Controls.Add(this.ctl_modelo_etiqueta);
            this.groupBox28.Controls.Add(this.label135);
            this.groupBox28.Controls.Add(this.ctl_impressora_gondola);
            this.groupBox28.Controls.Add(this.label40);
            this.groupBox28.Controls.Add(this.gbLinguagem);
            this.groupBox28.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox28.Location = new System.Drawing.Point(13, 27);
            this.groupBox28.Name = "groupBox28";
            this.groupBox28.Size = new System.Drawing.Size(494, 169);
            this.groupBox28.TabIndex = 8;
            this.groupBox28.TabStop = false;
            this.groupBox28.Text = "Impressora de Gondola";
            // ctl_modelo_etiqueta
            this.ctl_modelo_etiqueta.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctl_modelo_etiqueta.FormattingEnabled = true;
            this.ctl_modelo_etiqueta.Items.AddRange(new object[] {
            "Folha A4",
            "Bobina"});
            this.ctl_modelo_etiqueta.Location = new System.Drawing.Point(12, 88);
            this.ctl_modelo_etiqueta.Name = "ctl_modelo_etiqueta";
            this.ctl_modelo_etiqueta.Size = new System.Drawing.Size(472, 21);
            this.ctl_modelo_etiqueta.TabIndex = 1579;
            // label135
            this.label135.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label135.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label135.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label135.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.label135.Location = new System.Drawing.Point(12, 67);
            this.label135.Name = "label135";
            this.label135.Size = new System.Drawing.Size(129, 20);
            this.label135.TabIndex = 1578;
            this.label135.Text = "Modelo Etiqueta";
            this.label135.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // ctl_impressora_gondola
            this.ctl_impressora_gondola.FormattingEnabled = true;
            this.ctl_impressora_gondola.Location = new System.Drawing.Point(12, 40);
            this.ctl_impressora_gondola.Name = "ctl_impressora_gondola";
            this.ctl_impressora_gondola.Size = new System.Drawing.Size(472, 21);
            this.ctl_impressora_gondola.TabIndex = 1577;
            // label40
            this.label40.AutoSize = true;
            this.label40.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label40.Location = new System.Drawing.Point(10, 22);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(112, 15);
            this.label40.TabIndex = 1576;
            this.label40.Text = "Impressora Padrao";
            // gbLinguagem
            this.gbLinguagem.Controls.Add(this.ctl_ZPL);
            this.gbLinguagem.Controls.Add(this.ctl_EZPL);
            this.gbLinguagem.Controls.Add(this.ctl_pplb);
            this.gbLinguagem.Controls.Add(this.ctl_ppla);
            this.gbLinguagem.Location = new System.Drawing.Point(8, 115);
            this.gbLinguagem.Name = "gbLinguagem";
            this.gbLinguagem.Size = new System.Drawing.Size(288, 46);
            this.gbLinguagem.TabIndex = 1575;
            this.gbLinguagem.TabStop = false;
            this.gbLinguagem.Text = "Linguagem";
            // ctl_ZPL
            this.ctl_ZPL.AutoSize = true;
            this.ctl_ZPL.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_ZPL.Location = new System.Drawing.Point(230, 17);
            this.ctl_ZPL.Name = "ctl_ZPL";
            this.ctl_ZPL.Size = new System.Drawing.Size(45, 17);
            this.ctl_ZPL.TabIndex = 4;
            this.ctl_ZPL.Text = "ZPL";
            this.ctl_ZPL.UseVisualStyleBackColor = true;
            // ctl_EZPL
            this.ctl_EZPL.AutoSize = true;
            this.ctl_EZPL.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_EZPL.Location = new System.Drawing.Point(153, 17);
            this.ctl_EZPL.Name = "ctl_EZPL";
            this.ctl_EZPL.Size = new System.Drawing.Size(52, 17);
            this.ctl_EZPL.TabIndex = 3;
            this.ctl_EZPL.Text = "EZPL";
            this.ctl_EZPL.UseVisualStyleBackColor = true;
            // ctl_pplb
            this.ctl_pplb.AutoSize = true;
            this.ctl_pplb.Checked = true;
            this.ctl_pplb.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_pplb.Location = new System.Drawing.Point(89, 17);
            this.ctl_pplb.Name = "ctl_pplb";
            this.ctl_pplb.Size = new System.Drawing.Size(52, 17);
            this.ctl_pplb.TabIndex = 1;
            this.ctl_pplb.TabStop = true;
            this.ctl_pplb.Text = "PPLB";
            this.ctl_pplb.UseVisualStyleBackColor = true;
            // ctl_ppla
            this.ctl_ppla.AutoSize = true;
            this.ctl_ppla.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_ppla.Location = new System.Drawing.Point(20, 17);
            this.ctl_ppla.Name = "ctl_ppla";
            this.ctl_ppla.Size = new System.Drawing.Size(52, 17);
            this.ctl_ppla.TabIndex = 0;
            this.ctl_ppla.Text = "PPLA";
            this.ctl_ppla.UseVisualStyleBackColor = true;
            // groupBox19
            this.groupBox19.Controls.Add(this.ctl_certificado_tls);
            this.groupBox19.Controls.Add(this.ctl_certificado_ssl);
            this.groupBox19.Controls.Add(this.txtSenhaEmail);
            this.groupBox19.Controls.Add(this.label27);
            this.groupBox19.Controls.Add(this.txtUsuarioEmail);
            this.groupBox19.Controls.Add(this.label28);
            this.groupBox19.Controls.Add(this.txtPortaEmail);
            this.groupBox19.Controls.Add(this.label26);
            this.groupBox19.Controls.Add(this.txtServidorEmail);
            this.groupBox19.Controls.Add(this.label25);
            this.groupBox19.Location = new System.Drawing.Point(524, 27);
            this.groupBox19.Name = "groupBox19";
            this.groupBox19.Size = new System.Drawing.Size(410, 154);
            this.groupBox19.TabIndex = 5;
            this.groupBox19.TabStop = false;
            this.groupBox19.Text = "Dados do Email (NFe/NFCe";
            // ctl_certificado_tls
            this.ctl_certificado_tls.AutoSize = true;
            this.ctl_certificado_tls.Location = new System.Drawing.Point(88, 130);
            this.ctl_certificado_tls.Name = "ctl_certificado_tls";
            this.ctl_certificado_tls.Size = new System.Drawing.Size(46, 17);
            this.ctl_certificado_tls.TabIndex = 12;
            this.ctl_certificado_tls.Text = "TLS";
            this.ctl_certificado_tls.UseVisualStyleBackColor = true;
            // ctl_certificado_ssl
            this.ctl_certificado_ssl.AutoSize = true;
            this.ctl_certificado_ssl.Location = new System.Drawing.Point(23, 130);
            this.ctl_certificado_ssl.Name = "ctl_certificado_ssl";
            this.ctl_certificado_ssl.Size = new System.Drawing.Size(46, 17);
            this.ctl_certificado_ssl.TabIndex = 11;
            this.ctl_certificado_ssl.Text = "SSL";
            this.ctl_certificado_ssl.UseVisualStyleBackColor = true;
            // txtSenhaEmail
            this.txtSenhaEmail.Location = new System.Drawing.Point(246, 91);
            this.txtSenhaEmail.Name = "txtSenhaEmail";
            this.txtSenhaEmail.PasswordChar = '*';
            this.txtSenhaEmail.Size = new System.Drawing.Size(109, 20);
            this.txtSenhaEmail.TabIndex = 10;
            // label27
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(241, 71);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(38, 13);
            this.label27.TabIndex = 9;
            this.label27.Text = "Senha";
            // txtUsuarioEmail
            this.txtUsuarioEmail.Location = new System.Drawing.Point(23, 91);
            this.txtUsuarioEmail.Name = "txtUsuarioEmail";
            this.txtUsuarioEmail.Size = new System.Drawing.Size(217, 20);
            this.txtUsuarioEmail.TabIndex = 8;
            // label28
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(18, 71);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(43, 13);
            this.label28.TabIndex = 7;
            this.label28.Text = "Usuário";
            // txtPortaEmail
            this.txtPortaEmail.Location = new System.Drawing.Point(243, 41);
            this.txtPortaEmail.Name = "txtPortaEmail";
            this.txtPortaEmail.Size = new System.Drawing.Size(109, 20);
            this.txtPortaEmail.TabIndex = 6;
            // label26
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(238, 21);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(32, 13);
            this.label26.TabIndex = 5;
            this.label26.Text = "Porta";
            // txtServidorEmail
            this.txtServidorEmail.Location = new System.Drawing.Point(20, 41);
            this.txtServidorEmail.Name = "txtServidorEmail";
            this.txtServidorEmail.Size = new System.Drawing.Size(217, 20);
            this.txtServidorEmail.TabIndex = 4;
            // label25
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(15, 21);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(46, 13);
            this.label25.TabIndex = 3;
            this.label25.Text = "Servidor";
            // groupBox12
            this.groupBox12.Controls.Add(this.txtResolucaoRetaguarda);
            this.groupBox12.Controls.Add(this.txtResolucaoFrente);
            this.groupBox12.Controls.Add(this.label24);
            this.groupBox12.Controls.Add(this.label23);
            this.groupBox12.Location = new System.Drawing.Point(13, 321);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.Size = new System.Drawing.Size(301, 59);
            this.groupBox12.TabIndex = 3;
            this.groupBox12.TabStop = false;
            this.groupBox12.Text = "Resolução";
            // txtResolucaoRetaguarda
            this.txtResolucaoRetaguarda.Location = new System.Drawing.Point(135, 32);
            this.txtResolucaoRetaguarda.Name = "txtResolucaoRetaguarda";
            this.txtResolucaoRetaguarda.Size = new System.Drawing.Size(110, 20);
            this.txtResolucaoRetaguarda.TabIndex = 3;
            // txtResolucaoFrente
            this.txtResolucaoFrente.Location = new System.Drawing.Point(13, 32);
            this.txtResolucaoFrente.Name = "txtResolucaoFrente";
            this.txtResolucaoFrente.Size = new System.Drawing.Size(96, 20);
            this.txtResolucaoFrente.TabIndex = 4;
            // label24
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(132, 16);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(63, 13);
            this.label24.TabIndex = 1;
            this.label24.Text = "Retaguarda";
        }
    }
}
