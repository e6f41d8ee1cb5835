/*
 * Sets the layout, number formats and event handlers of the product form's tax and cost fields.
 */
using DAO;
using FORMSPADRAO;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ESTOQUE
{
    public partial class FrmProdutoDetalhe : FrmCadPadraoDetalhes
    {
        private void InitializeComponentPart3()
        {
            this.lbl_cfop_entrada.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_cfop_entrada.ForeColor = System.Drawing.Color.Black;
            this.lbl_cfop_entrada.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_cfop_entrada.Location = new System.Drawing.Point(16, 143);
            this.lbl_cfop_entrada.Name = "lbl_cfop_entrada";
            this.lbl_cfop_entrada.Size = new System.Drawing.Size(108, 19);
            this.lbl_cfop_entrada.TabIndex = 1568;
            this.lbl_cfop_entrada.Text = "CFOP Entrada:";
            this.lbl_cfop_entrada.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_aliquota_icms_debito_cheia
            // 
            this.ctl_aliquota_icms_debito_cheia.CustomFormat = "0:0";
            this.ctl_aliquota_icms_debito_cheia.Enabled = false;
            this.ctl_aliquota_icms_debito_cheia.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_aliquota_icms_debito_cheia.Format = MaskedNumber.MaskedNumberFormat.Percentage_2;
            this.ctl_aliquota_icms_debito_cheia.Location = new System.Drawing.Point(130, 44);
            this.ctl_aliquota_icms_debito_cheia.Name = "ctl_aliquota_icms_debito_cheia";
            this.ctl_aliquota_icms_debito_cheia.ReadOnly = true;
            this.ctl_aliquota_icms_debito_cheia.Size = new System.Drawing.Size(64, 20);
            this.ctl_aliquota_icms_debito_cheia.TabIndex = 1566;
            this.ctl_aliquota_icms_debito_cheia.Text = "0,00";
            this.ctl_aliquota_icms_debito_cheia.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label37
            // 
            this.label37.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label37.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label37.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label37.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label37.ForeColor = System.Drawing.Color.Black;
            this.label37.Location = new System.Drawing.Point(15, 44);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(107, 19);
            this.label37.TabIndex = 1567;
            this.label37.Text = "Aliq. ICMS (Cheia)";
            this.label37.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_aliquota_FCP
            // 
            this.ctl_aliquota_FCP.BackColor = System.Drawing.SystemColors.Control;
            this.ctl_aliquota_FCP.CustomFormat = "0:0";
            this.ctl_aliquota_FCP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_aliquota_FCP.Format = MaskedNumber.MaskedNumberFormat.Percentage_4;
            this.ctl_aliquota_FCP.Location = new System.Drawing.Point(130, 114);
            this.ctl_aliquota_FCP.Name = "ctl_aliquota_FCP";
            this.ctl_aliquota_FCP.Size = new System.Drawing.Size(64, 20);
            this.ctl_aliquota_FCP.TabIndex = 8;
            this.ctl_aliquota_FCP.Text = "0,00%";
            this.ctl_aliquota_FCP.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // button24
            // 
            this.button24.Image = global::ESTOQUE.Properties.Resources.Undo;
            this.button24.Location = new System.Drawing.Point(323, 20);
            this.button24.Margin = new System.Windows.Forms.Padding(2);
            this.button24.Name = "button24";
            this.button24.Size = new System.Drawing.Size(27, 20);
            this.button24.TabIndex = 224;
            this.button24.UseVisualStyleBackColor = true;
            this.button24.Click += new System.EventHandler(this.button24_Click);
            // 
            // lbl_aliquota_FCP
            // 
            this.lbl_aliquota_FCP.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_aliquota_FCP.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_aliquota_FCP.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_aliquota_FCP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_aliquota_FCP.ForeColor = System.Drawing.Color.Black;
            this.lbl_aliquota_FCP.Location = new System.Drawing.Point(15, 115);
            this.lbl_aliquota_FCP.Name = "lbl_aliquota_FCP";
            this.lbl_aliquota_FCP.Size = new System.Drawing.Size(109, 19);
            this.lbl_aliquota_FCP.TabIndex = 171;
            this.lbl_aliquota_FCP.Text = "Aliq. FCP";
            this.lbl_aliquota_FCP.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_reducao_base_calculo
            // 
            this.ctl_reducao_base_calculo.BackColor = System.Drawing.SystemColors.Control;
            this.ctl_reducao_base_calculo.CustomFormat = "0:0";
            this.ctl_reducao_base_calculo.Enabled = false;
            this.ctl_reducao_base_calculo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_reducao_base_calculo.Format = MaskedNumber.MaskedNumberFormat.Percetage_4_Extended;
            this.ctl_reducao_base_calculo.Location = new System.Drawing.Point(130, 69);
            this.ctl_reducao_base_calculo.Name = "ctl_reducao_base_calculo";
            this.ctl_reducao_base_calculo.Size = new System.Drawing.Size(64, 20);
            this.ctl_reducao_base_calculo.TabIndex = 7;
            this.ctl_reducao_base_calculo.Text = "0,0000";
            this.ctl_reducao_base_calculo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lbl_reducao_base_calculo
            // 
            this.lbl_reducao_base_calculo.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_reducao_base_calculo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_reducao_base_calculo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_reducao_base_calculo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_reducao_base_calculo.ForeColor = System.Drawing.Color.Black;
            this.lbl_reducao_base_calculo.Location = new System.Drawing.Point(15, 69);
            this.lbl_reducao_base_calculo.Name = "lbl_reducao_base_calculo";
            this.lbl_reducao_base_calculo.Size = new System.Drawing.Size(108, 19);
            this.lbl_reducao_base_calculo.TabIndex = 169;
            this.lbl_reducao_base_calculo.Text = "Redução Base";
            this.lbl_reducao_base_calculo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_icms_debito
            // 
            this.ctl_icms_debito.CustomFormat = "0:0";
            this.ctl_icms_debito.Enabled = false;
            this.ctl_icms_debito.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_icms_debito.Format = MaskedNumber.MaskedNumberFormat.Percentage_2;
            this.ctl_icms_debito.Location = new System.Drawing.Point(130, 92);
            this.ctl_icms_debito.Name = "ctl_icms_debito";
            this.ctl_icms_debito.ReadOnly = true;
            this.ctl_icms_debito.Size = new System.Drawing.Size(64, 20);
            this.ctl_icms_debito.TabIndex = 1;
            this.ctl_icms_debito.Text = "0,00";
            this.ctl_icms_debito.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ctl_icms_debito.TextChanged += new System.EventHandler(this.txtIcmsDebito_TextChanged);
            this.ctl_icms_debito.Leave += new System.EventHandler(this.txtIcmsDebito_Leave);
            // 
            // ctl_cst_saida
            // 
            this.ctl_cst_saida.BackColor = System.Drawing.SystemColors.Control;
            this.ctl_cst_saida.Enabled = false;
            this.ctl_cst_saida.Location = new System.Drawing.Point(314, 117);
            this.ctl_cst_saida.MaxLength = 1000;
            this.ctl_cst_saida.Name = "ctl_cst_saida";
            this.ctl_cst_saida.Size = new System.Drawing.Size(32, 20);
            this.ctl_cst_saida.TabIndex = 5;
            this.ctl_cst_saida.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_cst_saida_KeyPress);
            this.ctl_cst_saida.Leave += new System.EventHandler(this.ctl_cst_saida_Leave);
            // 
            // lbl_icms_debito
            // 
            this.lbl_icms_debito.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_icms_debito.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_icms_debito.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_icms_debito.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_icms_debito.ForeColor = System.Drawing.Color.Black;
            this.lbl_icms_debito.Location = new System.Drawing.Point(15, 92);
            this.lbl_icms_debito.Name = "lbl_icms_debito";
            this.lbl_icms_debito.Size = new System.Drawing.Size(108, 19);
            this.lbl_icms_debito.TabIndex = 140;
            this.lbl_icms_debito.Text = "Aliq. ICMS (Final)";
            this.lbl_icms_debito.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_cfop_saida_nfce
            // 
            this.lbl_cfop_saida_nfce.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_cfop_saida_nfce.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_cfop_saida_nfce.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_cfop_saida_nfce.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_cfop_saida_nfce.ForeColor = System.Drawing.Color.Black;
            this.lbl_cfop_saida_nfce.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_cfop_saida_nfce.Location = new System.Drawing.Point(200, 93);
            this.lbl_cfop_saida_nfce.Name = "lbl_cfop_saida_nfce";
            this.lbl_cfop_saida_nfce.Size = new System.Drawing.Size(108, 19);
            this.lbl_cfop_saida_nfce.TabIndex = 170;
            this.lbl_cfop_saida_nfce.Text = "CFOP Saída NFCe";
            this.lbl_cfop_saida_nfce.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_aliquota_ecf_id
            // 
            this.ctl_aliquota_ecf_id.FormattingEnabled = true;
            this.ctl_aliquota_ecf_id.Location = new System.Drawing.Point(130, 19);
            this.ctl_aliquota_ecf_id.Name = "ctl_aliquota_ecf_id";
            this.ctl_aliquota_ecf_id.Size = new System.Drawing.Size(187, 21);
            this.ctl_aliquota_ecf_id.TabIndex = 0;
            this.ctl_aliquota_ecf_id.SelectedIndexChanged += new System.EventHandler(this.ctl_aliquota_ecf_id_SelectedIndexChanged);
            this.ctl_aliquota_ecf_id.Click += new System.EventHandler(this.ctl_aliquota_ecf_id_Click_1);
            // 
            // ctl_cfop_saida_nfe
            // 
            this.ctl_cfop_saida_nfe.BackColor = System.Drawing.SystemColors.Control;
            this.ctl_cfop_saida_nfe.Enabled = false;
            this.ctl_cfop_saida_nfe.Location = new System.Drawing.Point(314, 70);
            this.ctl_cfop_saida_nfe.MaxLength = 1000;
            this.ctl_cfop_saida_nfe.Name = "ctl_cfop_saida_nfe";
            this.ctl_cfop_saida_nfe.Size = new System.Drawing.Size(40, 20);
            this.ctl_cfop_saida_nfe.TabIndex = 3;
            this.ctl_cfop_saida_nfe.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_cfop_saida_nfe_KeyPress);
            this.ctl_cfop_saida_nfe.Leave += new System.EventHandler(this.ctl_cfop_saida_nfe_Leave);
            // 
            // lbl_aliquota_ecf_id
            // 
            this.lbl_aliquota_ecf_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_aliquota_ecf_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_aliquota_ecf_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_aliquota_ecf_id.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_aliquota_ecf_id.ForeColor = System.Drawing.Color.Black;
            this.lbl_aliquota_ecf_id.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_aliquota_ecf_id.Location = new System.Drawing.Point(15, 20);
            this.lbl_aliquota_ecf_id.Name = "lbl_aliquota_ecf_id";
            this.lbl_aliquota_ecf_id.Size = new System.Drawing.Size(108, 19);
            this.lbl_aliquota_ecf_id.TabIndex = 142;
            this.lbl_aliquota_ecf_id.Text = "Alíquota ICMS";
            this.lbl_aliquota_ecf_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_cfop_saida_nfe
            // 
            this.lbl_cfop_saida_nfe.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_cfop_saida_nfe.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_cfop_saida_nfe.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_cfop_saida_nfe.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_cfop_saida_nfe.ForeColor = System.Drawing.Color.Black;
            this.lbl_cfop_saida_nfe.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_cfop_saida_nfe.Location = new System.Drawing.Point(200, 70);
            this.lbl_cfop_saida_nfe.Name = "lbl_cfop_saida_nfe";
            this.lbl_cfop_saida_nfe.Size = new System.Drawing.Size(108, 19);
            this.lbl_cfop_saida_nfe.TabIndex = 171;
            this.lbl_cfop_saida_nfe.Text = "CFOP Saída NFe";
            this.lbl_cfop_saida_nfe.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_cfop_saida_nfce
            // 
            this.ctl_cfop_saida_nfce.BackColor = System.Drawing.SystemColors.Control;
            this.ctl_cfop_saida_nfce.Enabled = false;
            this.ctl_cfop_saida_nfce.Location = new System.Drawing.Point(314, 93);
            this.ctl_cfop_saida_nfce.MaxLength = 1000;
            this.ctl_cfop_saida_nfce.Name = "ctl_cfop_saida_nfce";
            this.ctl_cfop_saida_nfce.Size = new System.Drawing.Size(40, 20);
            this.ctl_cfop_saida_nfce.TabIndex = 4;
            this.ctl_cfop_saida_nfce.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_cfop_saida_nfce_KeyPress);
            this.ctl_cfop_saida_nfce.Leave += new System.EventHandler(this.ctl_cfop_saida_nfce_Leave);
            // 
            // lbl_cst_saida
            // 
            this.lbl_cst_saida.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_cst_saida.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_cst_saida.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_cst_saida.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_cst_saida.ForeColor = System.Drawing.Color.Black;
            this.lbl_cst_saida.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_cst_saida.Location = new System.Drawing.Point(200, 115);
            this.lbl_cst_saida.Name = "lbl_cst_saida";
            this.lbl_cst_saida.Size = new System.Drawing.Size(108, 19);
            this.lbl_cst_saida.TabIndex = 172;
            this.lbl_cst_saida.Text = "CST Saída";
            this.lbl_cst_saida.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label115
            // 
            this.label115.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label115.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label115.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label115.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label115.ForeColor = System.Drawing.Color.Black;
            this.label115.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.label115.Location = new System.Drawing.Point(254, 210);
            this.label115.Name = "label115";
            this.label115.Size = new System.Drawing.Size(66, 10);
            this.label115.TabIndex = 168;
            this.label115.Text = "CST";
            this.label115.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label115.Visible = false;
            // 
            // button23
            // 
            this.button23.Image = global::ESTOQUE.Properties.Resources.Undo;
            this.button23.Location = new System.Drawing.Point(876, 395);
            this.button23.Margin = new System.Windows.Forms.Padding(2);
            this.button23.Name = "button23";
            this.button23.Size = new System.Drawing.Size(27, 20);
            this.button23.TabIndex = 223;
            this.button23.UseVisualStyleBackColor = true;
            this.button23.Visible = false;
            this.button23.Click += new System.EventHandler(this.button23_Click);
            // 
            // gbPisCofins
            // 
            this.gbPisCofins.Controls.Add(this.ctl_cst_saida_pis_cofins);
            this.gbPisCofins.Controls.Add(this.ctl_cst_entrada_pis_cofins);
            this.gbPisCofins.Controls.Add(this.button2);
            this.gbPisCofins.Controls.Add(this.lblNaturezaReceita);
            this.gbPisCofins.Controls.Add(this.ctl_cod_natureza_receita);
            this.gbPisCofins.Controls.Add(this.lbl_cod_natureza_receita);
            this.gbPisCofins.Controls.Add(this.button28);
            this.gbPisCofins.Controls.Add(this.button27);
            this.gbPisCofins.Controls.Add(this.ctl_cofins_debito);
            this.gbPisCofins.Controls.Add(this.lbl_cofins_debito);
            this.gbPisCofins.Controls.Add(this.ctl_pis_debito);
            this.gbPisCofins.Controls.Add(this.lbl_pis_debito);
            this.gbPisCofins.Controls.Add(this.label2);
            this.gbPisCofins.Controls.Add(this.lbl_cst_saida_pis_cofins);
            this.gbPisCofins.Controls.Add(this.label4);
            this.gbPisCofins.Controls.Add(this.lbl_cst_entrada_pis_cofins);
            this.gbPisCofins.Controls.Add(this.ctl_tipo_piscofins_id);
            this.gbPisCofins.Controls.Add(this.lbl_tipo_piscofins_id);
            this.gbPisCofins.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbPisCofins.Location = new System.Drawing.Point(393, 159);
            this.gbPisCofins.Name = "gbPisCofins";
            this.gbPisCofins.Size = new System.Drawing.Size(578, 217);
            this.gbPisCofins.TabIndex = 155;
            this.gbPisCofins.TabStop = false;
            this.gbPisCofins.Text = "PIS/COFINS";
            // 
            // ctl_cst_saida_pis_cofins
            // 
            this.ctl_cst_saida_pis_cofins.Location = new System.Drawing.Point(111, 77);
            this.ctl_cst_saida_pis_cofins.MaxLength = 4;
            this.ctl_cst_saida_pis_cofins.Name = "ctl_cst_saida_pis_cofins";
            this.ctl_cst_saida_pis_cofins.Size = new System.Drawing.Size(34, 20);
            this.ctl_cst_saida_pis_cofins.TabIndex = 1605;
            // 
            // ctl_cst_entrada_pis_cofins
            // 
            this.ctl_cst_entrada_pis_cofins.Location = new System.Drawing.Point(111, 52);
            this.ctl_cst_entrada_pis_cofins.MaxLength = 4;
            this.ctl_cst_entrada_pis_cofins.Name = "ctl_cst_entrada_pis_cofins";
            this.ctl_cst_entrada_pis_cofins.Size = new System.Drawing.Size(34, 20);
            this.ctl_cst_entrada_pis_cofins.TabIndex = 1604;
            // 
            // button2
            // 
            this.button2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.button2.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button2.Image = global::ESTOQUE.Properties.Resources._10_Search_16x16;
            this.button2.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.button2.Location = new System.Drawing.Point(518, 101);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(41, 21);
            this.button2.TabIndex = 1603;
            this.button2.TabStop = false;
            this.button2.Text = "F2 ";
            this.button2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.button2.UseVisualStyleBackColor = true;
            // 
            // lblNaturezaReceita
            // 
            this.lblNaturezaReceita.AutoSize = true;
            this.lblNaturezaReceita.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNaturezaReceita.Location = new System.Drawing.Point(48, 129);
            this.lblNaturezaReceita.Name = "lblNaturezaReceita";
            this.lblNaturezaReceita.Size = new System.Drawing.Size(11, 13);
            this.lblNaturezaReceita.TabIndex = 1602;
            this.lblNaturezaReceita.Text = ".";
            // 
            // ctl_cod_natureza_receita
            // 
            this.ctl_cod_natureza_receita.Location = new System.Drawing.Point(8, 125);
            this.ctl_cod_natureza_receita.MaxLength = 4;
            this.ctl_cod_natureza_receita.Name = "ctl_cod_natureza_receita";
            this.ctl_cod_natureza_receita.Size = new System.Drawing.Size(34, 20);
            this.ctl_cod_natureza_receita.TabIndex = 1600;
            this.ctl_cod_natureza_receita.TextChanged += new System.EventHandler(this.ctl_cod_natureza_receita_TextChanged);
            this.ctl_cod_natureza_receita.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_cod_natureza_receita_KeyDown);
            this.ctl_cod_natureza_receita.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_cod_natureza_receita_KeyPress);
            this.ctl_cod_natureza_receita.Leave += new System.EventHandler(this.ctl_cod_natureza_receita_Leave);
            // 
            // lbl_cod_natureza_receita
            // 
            this.lbl_cod_natureza_receita.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_cod_natureza_receita.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_cod_natureza_receita.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_cod_natureza_receita.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_cod_natureza_receita.ForeColor = System.Drawing.Color.Black;
            this.lbl_cod_natureza_receita.Location = new System.Drawing.Point(8, 102);
            this.lbl_cod_natureza_receita.Name = "lbl_cod_natureza_receita";
            this.lbl_cod_natureza_receita.Size = new System.Drawing.Size(504, 20);
            this.lbl_cod_natureza_receita.TabIndex = 1601;
            this.lbl_cod_natureza_receita.Text = "Natureza Receita";
            this.lbl_cod_natureza_receita.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // button28
            // 
            this.button28.Image = global::ESTOQUE.Properties.Resources.Undo;
            this.button28.Location = new System.Drawing.Point(509, 49);
            this.button28.Margin = new System.Windows.Forms.Padding(2);
            this.button28.Name = "button28";
            this.button28.Size = new System.Drawing.Size(27, 20);
            this.button28.TabIndex = 284;
            this.button28.UseVisualStyleBackColor = true;
            // 
            // button27
            // 
            this.button27.Image = global::ESTOQUE.Properties.Resources.Undo;
            this.button27.Location = new System.Drawing.Point(348, 26);
            this.button27.Margin = new System.Windows.Forms.Padding(2);
            this.button27.Name = "button27";
            this.button27.Size = new System.Drawing.Size(27, 20);
            this.button27.TabIndex = 283;
            this.button27.UseVisualStyleBackColor = true;
            this.button27.Click += new System.EventHandler(this.button27_Click);
            // 
            // ctl_cofins_debito
            // 
            this.ctl_cofins_debito.CustomFormat = "0:0";
            this.ctl_cofins_debito.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_cofins_debito.Format = MaskedNumber.MaskedNumberFormat.Percentage_2;
            this.ctl_cofins_debito.Location = new System.Drawing.Point(113, 183);
            this.ctl_cofins_debito.Name = "ctl_cofins_debito";
            this.ctl_cofins_debito.Size = new System.Drawing.Size(54, 20);
            this.ctl_cofins_debito.TabIndex = 159;
            this.ctl_cofins_debito.Text = "0,00";
            this.ctl_cofins_debito.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ctl_cofins_debito.TextChanged += new System.EventHandler(this.txtCofinsDebito_TextChanged);
            // 
            // lbl_cofins_debito
            // 
            this.lbl_cofins_debito.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_cofins_debito.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_cofins_debito.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_cofins_debito.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_cofins_debito.ForeColor = System.Drawing.Color.Black;
            this.lbl_cofins_debito.Location = new System.Drawing.Point(8, 181);
            this.lbl_cofins_debito.Name = "lbl_cofins_debito";
            this.lbl_cofins_debito.Size = new System.Drawing.Size(95, 19);
            this.lbl_cofins_debito.TabIndex = 282;
            this.lbl_cofins_debito.Text = "Aliq. COFINS";
            this.lbl_cofins_debito.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_pis_debito
            // 
            this.ctl_pis_debito.CustomFormat = "0:0";
            this.ctl_pis_debito.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_pis_debito.Format = MaskedNumber.MaskedNumberFormat.Percentage_2;
            this.ctl_pis_debito.Location = new System.Drawing.Point(113, 158);
            this.ctl_pis_debito.Name = "ctl_pis_debito";
            this.ctl_pis_debito.Size = new System.Drawing.Size(54, 20);
            this.ctl_pis_debito.TabIndex = 158;
            this.ctl_pis_debito.Text = "0,00";
            this.ctl_pis_debito.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ctl_pis_debito.TextChanged += new System.EventHandler(this.txtPisDebito_TextChanged);
            // 
            // lbl_pis_debito
            // 
            this.lbl_pis_debito.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_pis_debito.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_pis_debito.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_pis_debito.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_pis_debito.ForeColor = System.Drawing.Color.Black;
            this.lbl_pis_debito.Location = new System.Drawing.Point(8, 158);
            this.lbl_pis_debito.Name = "lbl_pis_debito";
            this.lbl_pis_debito.Size = new System.Drawing.Size(95, 19);
            this.lbl_pis_debito.TabIndex = 280;
            this.lbl_pis_debito.Text = "Aliq. PIS";
            this.lbl_pis_debito.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.label2.Location = new System.Drawing.Point(8, 77);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(96, 20);
            this.label2.TabIndex = 277;
            this.label2.Text = "CST Saída";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_cst_saida_pis_cofins
            // 
            this.lbl_cst_saida_pis_cofins.AutoSize = true;
            this.lbl_cst_saida_pis_cofins.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_cst_saida_pis_cofins.ForeColor = System.Drawing.Color.Black;
            this.lbl_cst_saida_pis_cofins.Location = new System.Drawing.Point(177, 73);
            this.lbl_cst_saida_pis_cofins.Name = "lbl_cst_saida_pis_cofins";
            this.lbl_cst_saida_pis_cofins.Size = new System.Drawing.Size(13, 17);
            this.lbl_cst_saida_pis_cofins.TabIndex = 276;
            this.lbl_cst_saida_pis_cofins.Text = ".";
            this.lbl_cst_saida_pis_cofins.Visible = false;
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.label4.Location = new System.Drawing.Point(8, 52);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(96, 20);
            this.label4.TabIndex = 275;
            this.label4.Text = "CST Entrada ";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_cst_entrada_pis_cofins
            // 
            this.lbl_cst_entrada_pis_cofins.AutoSize = true;
            this.lbl_cst_entrada_pis_cofins.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_cst_entrada_pis_cofins.ForeColor = System.Drawing.Color.Black;
            this.lbl_cst_entrada_pis_cofins.Location = new System.Drawing.Point(177, 53);
            this.lbl_cst_entrada_pis_cofins.Name = "lbl_cst_entrada_pis_cofins";
            this.lbl_cst_entrada_pis_cofins.Size = new System.Drawing.Size(13, 17);
            this.lbl_cst_entrada_pis_cofins.TabIndex = 274;
            this.lbl_cst_entrada_pis_cofins.Text = ".";
            this.lbl_cst_entrada_pis_cofins.Visible = false;
            // 
            // ctl_tipo_piscofins_id
            // 
            this.ctl_tipo_piscofins_id.FormattingEnabled = true;
            this.ctl_tipo_piscofins_id.Location = new System.Drawing.Point(111, 28);
            this.ctl_tipo_piscofins_id.Name = "ctl_tipo_piscofins_id";
            this.ctl_tipo_piscofins_id.Size = new System.Drawing.Size(232, 21);
            this.ctl_tipo_piscofins_id.TabIndex = 156;
            this.ctl_tipo_piscofins_id.SelectedIndexChanged += new System.EventHandler(this.ctl_tipo_piscofins_id_SelectedIndexChanged);
            // 
            // lbl_tipo_piscofins_id
            // 
            this.lbl_tipo_piscofins_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_tipo_piscofins_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_tipo_piscofins_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_tipo_piscofins_id.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_tipo_piscofins_id.ForeColor = System.Drawing.Color.Red;
            this.lbl_tipo_piscofins_id.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_tipo_piscofins_id.Location = new System.Drawing.Point(8, 28);
            this.lbl_tipo_piscofins_id.Name = "lbl_tipo_piscofins_id";
            this.lbl_tipo_piscofins_id.Size = new System.Drawing.Size(96, 20);
            this.lbl_tipo_piscofins_id.TabIndex = 161;
            this.lbl_tipo_piscofins_id.Text = "Tipo";
            this.lbl_tipo_piscofins_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // gbIpi
            // 
            this.gbIpi.Controls.Add(this.button26);
            this.gbIpi.Controls.Add(this.button25);
            this.gbIpi.Controls.Add(this.ctl_ipi_debito);
            this.gbIpi.Controls.Add(this.label7);
            this.gbIpi.Controls.Add(this.lbl_cst_saida_ipi);
            this.gbIpi.Controls.Add(this.label5);
            this.gbIpi.Controls.Add(this.lbl_cst_entrada_ipi);
            this.gbIpi.Controls.Add(this.lbl_aliquota_ipi);
            this.gbIpi.Controls.Add(this.lbl_enquadramento_ipi);
            this.gbIpi.Controls.Add(this.lbl_tipo_ipi_id);
            this.gbIpi.Controls.Add(this.ctl_enquadramento_ipi);
            this.gbIpi.Controls.Add(this.ctl_tipo_ipi_id);
            this.gbIpi.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbIpi.Location = new System.Drawing.Point(35, 294);
            this.gbIpi.Name = "gbIpi";
            this.gbIpi.Size = new System.Drawing.Size(360, 123);
            this.gbIpi.TabIndex = 145;
            this.gbIpi.TabStop = false;
            this.gbIpi.Text = "IPI";
            // 
            // button26
            // 
            this.button26.Image = global::ESTOQUE.Properties.Resources.Undo;
            this.button26.Location = new System.Drawing.Point(309, 49);
            this.button26.Margin = new System.Windows.Forms.Padding(2);
            this.button26.Name = "button26";
            this.button26.Size = new System.Drawing.Size(27, 20);
            this.button26.TabIndex = 271;
            this.button26.UseVisualStyleBackColor = true;
            this.button26.Click += new System.EventHandler(this.button26_Click);
            // 
            // button25
            // 
            this.button25.Image = global::ESTOQUE.Properties.Resources.Undo;
            this.button25.Location = new System.Drawing.Point(310, 21);
            this.button25.Margin = new System.Windows.Forms.Padding(2);
            this.button25.Name = "button25";
            this.button25.Size = new System.Drawing.Size(27, 20);
            this.button25.TabIndex = 270;
            this.button25.UseVisualStyleBackColor = true;
            this.button25.Click += new System.EventHandler(this.button25_Click);
            // 
            // ctl_ipi_debito
            // 
            this.ctl_ipi_debito.CustomFormat = "0:0";
            this.ctl_ipi_debito.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_ipi_debito.Format = MaskedNumber.MaskedNumberFormat.Percentage_2;
            this.ctl_ipi_debito.Location = new System.Drawing.Point(67, 75);
            this.ctl_ipi_debito.Name = "ctl_ipi_debito";
            this.ctl_ipi_debito.Size = new System.Drawing.Size(80, 20);
            this.ctl_ipi_debito.TabIndex = 148;
            this.ctl_ipi_debito.Text = "0,00";
            this.ctl_ipi_debito.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.label7.Location = new System.Drawing.Point(148, 101);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(87, 20);
            this.label7.TabIndex = 269;
            this.label7.Text = "CST Saída";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_cst_saida_ipi
            // 
            this.lbl_cst_saida_ipi.AutoSize = true;
            this.lbl_cst_saida_ipi.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_cst_saida_ipi.ForeColor = System.Drawing.Color.Black;
            this.lbl_cst_saida_ipi.Location = new System.Drawing.Point(241, 100);
            this.lbl_cst_saida_ipi.Name = "lbl_cst_saida_ipi";
            this.lbl_cst_saida_ipi.Size = new System.Drawing.Size(13, 17);
            this.lbl_cst_saida_ipi.TabIndex = 268;
            this.lbl_cst_saida_ipi.Text = ".";
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.label5.Location = new System.Drawing.Point(6, 101);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(87, 20);
            this.label5.TabIndex = 267;
            this.label5.Text = "CST Entrada ";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_cst_entrada_ipi
            // 
            this.lbl_cst_entrada_ipi.AutoSize = true;
            this.lbl_cst_entrada_ipi.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_cst_entrada_ipi.ForeColor = System.Drawing.Color.Black;
            this.lbl_cst_entrada_ipi.Location = new System.Drawing.Point(99, 100);
            this.lbl_cst_entrada_ipi.Name = "lbl_cst_entrada_ipi";
            this.lbl_cst_entrada_ipi.Size = new System.Drawing.Size(13, 17);
            this.lbl_cst_entrada_ipi.TabIndex = 266;
            this.lbl_cst_entrada_ipi.Text = ".";
            // 
            // lbl_aliquota_ipi
            // 
            this.lbl_aliquota_ipi.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_aliquota_ipi.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_aliquota_ipi.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_aliquota_ipi.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_aliquota_ipi.ForeColor = System.Drawing.Color.Black;
            this.lbl_aliquota_ipi.Location = new System.Drawing.Point(7, 76);
            this.lbl_aliquota_ipi.Name = "lbl_aliquota_ipi";
            this.lbl_aliquota_ipi.Size = new System.Drawing.Size(54, 19);
            this.lbl_aliquota_ipi.TabIndex = 264;
            this.lbl_aliquota_ipi.Text = "Aliq. IPI";
            this.lbl_aliquota_ipi.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_enquadramento_ipi
            // 
            this.lbl_enquadramento_ipi.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_enquadramento_ipi.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_enquadramento_ipi.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_enquadramento_ipi.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_enquadramento_ipi.ForeColor = System.Drawing.Color.Black;
            this.lbl_enquadramento_ipi.Location = new System.Drawing.Point(6, 48);
            this.lbl_enquadramento_ipi.Name = "lbl_enquadramento_ipi";
            this.lbl_enquadramento_ipi.Size = new System.Drawing.Size(55, 19);
            this.lbl_enquadramento_ipi.TabIndex = 263;
            this.lbl_enquadramento_ipi.Text = "Enq. :";
            this.lbl_enquadramento_ipi.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_tipo_ipi_id
            // 
            this.lbl_tipo_ipi_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_tipo_ipi_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_tipo_ipi_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_tipo_ipi_id.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_tipo_ipi_id.ForeColor = System.Drawing.Color.Black;
            this.lbl_tipo_ipi_id.Location = new System.Drawing.Point(6, 21);
            this.lbl_tipo_ipi_id.Name = "lbl_tipo_ipi_id";
            this.lbl_tipo_ipi_id.Size = new System.Drawing.Size(55, 19);
            this.lbl_tipo_ipi_id.TabIndex = 262;
            this.lbl_tipo_ipi_id.Text = "Tipo ";
            this.lbl_tipo_ipi_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_enquadramento_ipi
            // 
            this.ctl_enquadramento_ipi.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctl_enquadramento_ipi.FormattingEnabled = true;
            this.ctl_enquadramento_ipi.Location = new System.Drawing.Point(67, 48);
            this.ctl_enquadramento_ipi.Name = "ctl_enquadramento_ipi";
            this.ctl_enquadramento_ipi.Size = new System.Drawing.Size(237, 21);
            this.ctl_enquadramento_ipi.TabIndex = 147;
            // 
            // ctl_tipo_ipi_id
            // 
            this.ctl_tipo_ipi_id.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctl_tipo_ipi_id.FormattingEnabled = true;
            this.ctl_tipo_ipi_id.Location = new System.Drawing.Point(67, 21);
            this.ctl_tipo_ipi_id.Name = "ctl_tipo_ipi_id";
            this.ctl_tipo_ipi_id.Size = new System.Drawing.Size(237, 21);
            this.ctl_tipo_ipi_id.TabIndex = 146;
            this.ctl_tipo_ipi_id.SelectedIndexChanged += new System.EventHandler(this.ctl_tipo_ipi_id_SelectedIndexChanged);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.ctl_iss_debito);
            this.groupBox5.Controls.Add(this.lbl_iss_debito);
            this.groupBox5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox5.Location = new System.Drawing.Point(595, 11);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(141, 67);
            this.groupBox5.TabIndex = 153;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "ISS";
            // 
            // ctl_iss_debito
            // 
            this.ctl_iss_debito.CustomFormat = "0:0";
            this.ctl_iss_debito.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_iss_debito.Format = MaskedNumber.MaskedNumberFormat.Percentage_2;
            this.ctl_iss_debito.Location = new System.Drawing.Point(73, 30);
            this.ctl_iss_debito.Name = "ctl_iss_debito";
            this.ctl_iss_debito.Size = new System.Drawing.Size(51, 20);
            this.ctl_iss_debito.TabIndex = 154;
            this.ctl_iss_debito.Text = "0,00";
            this.ctl_iss_debito.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ctl_iss_debito.TextChanged += new System.EventHandler(this.txtIssDebito_TextChanged);
            this.ctl_iss_debito.Leave += new System.EventHandler(this.txtIssDebito_Leave);
            // 
            // lbl_iss_debito
            // 
            this.lbl_iss_debito.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_iss_debito.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_iss_debito.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_iss_debito.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_iss_debito.ForeColor = System.Drawing.Color.Black;
            this.lbl_iss_debito.Location = new System.Drawing.Point(6, 31);
            this.lbl_iss_debito.Name = "lbl_iss_debito";
            this.lbl_iss_debito.Size = new System.Drawing.Size(61, 19);
            this.lbl_iss_debito.TabIndex = 143;
            this.lbl_iss_debito.Text = "Aliq. ISS";
            this.lbl_iss_debito.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.ctl_simples_nacional);
            this.groupBox4.Controls.Add(this.ctl_ir_debito);
            this.groupBox4.Controls.Add(this.ctl_cs_debito);
            this.groupBox4.Controls.Add(this.lbl_ir_debito);
            this.groupBox4.Controls.Add(this.lbl_cs_debito);
            this.groupBox4.Controls.Add(this.lbl_simples_nacional);
            this.groupBox4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox4.Location = new System.Drawing.Point(393, 11);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(196, 105);
            this.groupBox4.TabIndex = 149;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Tributação Federal";
            // 
            // ctl_simples_nacional
            // 
            this.ctl_simples_nacional.CustomFormat = "0:0";
            this.ctl_simples_nacional.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_simples_nacional.Format = MaskedNumber.MaskedNumberFormat.Percentage_2;
            this.ctl_simples_nacional.Location = new System.Drawing.Point(114, 25);
            this.ctl_simples_nacional.Name = "ctl_simples_nacional";
            this.ctl_simples_nacional.Size = new System.Drawing.Size(56, 20);
            this.ctl_simples_nacional.TabIndex = 150;
            this.ctl_simples_nacional.Text = "0,00";
            this.ctl_simples_nacional.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ctl_simples_nacional.TextChanged += new System.EventHandler(this.txtSimplesNacional_TextChanged);
            // 
            // ctl_ir_debito
            // 
            this.ctl_ir_debito.CustomFormat = "0:0";
            this.ctl_ir_debito.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_ir_debito.Format = MaskedNumber.MaskedNumberFormat.Percentage_2;
            this.ctl_ir_debito.Location = new System.Drawing.Point(114, 52);
            this.ctl_ir_debito.Name = "ctl_ir_debito";
            this.ctl_ir_debito.Size = new System.Drawing.Size(56, 20);
            this.ctl_ir_debito.TabIndex = 151;
            this.ctl_ir_debito.Text = "0,00";
            this.ctl_ir_debito.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ctl_ir_debito.TextChanged += new System.EventHandler(this.txtIrDebito_TextChanged);
            // 
            // ctl_cs_debito
            // 
            this.ctl_cs_debito.CustomFormat = "0:0";
            this.ctl_cs_debito.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_cs_debito.Format = MaskedNumber.MaskedNumberFormat.Percentage_2;
            this.ctl_cs_debito.Location = new System.Drawing.Point(114, 76);
            this.ctl_cs_debito.Name = "ctl_cs_debito";
            this.ctl_cs_debito.Size = new System.Drawing.Size(56, 20);
            this.ctl_cs_debito.TabIndex = 152;
            this.ctl_cs_debito.Text = "0,00";
            this.ctl_cs_debito.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ctl_cs_debito.TextChanged += new System.EventHandler(this.txtCsDebito_TextChanged);
            // 
            // lbl_ir_debito
            // 
            this.lbl_ir_debito.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_ir_debito.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_ir_debito.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_ir_debito.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_ir_debito.ForeColor = System.Drawing.Color.Black;
            this.lbl_ir_debito.Location = new System.Drawing.Point(9, 51);
            this.lbl_ir_debito.Name = "lbl_ir_debito";
            this.lbl_ir_debito.Size = new System.Drawing.Size(99, 19);
            this.lbl_ir_debito.TabIndex = 155;
            this.lbl_ir_debito.Text = "Aliq. IR";
            this.lbl_ir_debito.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_cs_debito
            // 
            this.lbl_cs_debito.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_cs_debito.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_cs_debito.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_cs_debito.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_cs_debito.ForeColor = System.Drawing.Color.Black;
            this.lbl_cs_debito.Location = new System.Drawing.Point(9, 76);
            this.lbl_cs_debito.Name = "lbl_cs_debito";
            this.lbl_cs_debito.Size = new System.Drawing.Size(99, 19);
            this.lbl_cs_debito.TabIndex = 154;
            this.lbl_cs_debito.Text = "Aliq. CS";
            this.lbl_cs_debito.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_simples_nacional
            // 
            this.lbl_simples_nacional.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_simples_nacional.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_simples_nacional.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_simples_nacional.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_simples_nacional.ForeColor = System.Drawing.Color.Black;
            this.lbl_simples_nacional.Location = new System.Drawing.Point(9, 26);
            this.lbl_simples_nacional.Name = "lbl_simples_nacional";
            this.lbl_simples_nacional.Size = new System.Drawing.Size(99, 19);
            this.lbl_simples_nacional.TabIndex = 149;
            this.lbl_simples_nacional.Text = "Simples Nacional";
            this.lbl_simples_nacional.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_grupo_tributacao_id
            // 
            this.ctl_grupo_tributacao_id.FormattingEnabled = true;
            this.ctl_grupo_tributacao_id.Location = new System.Drawing.Point(560, 390);
            this.ctl_grupo_tributacao_id.Name = "ctl_grupo_tributacao_id";
            this.ctl_grupo_tributacao_id.Size = new System.Drawing.Size(309, 21);
            this.ctl_grupo_tributacao_id.TabIndex = 85;
            this.ctl_grupo_tributacao_id.Visible = false;
            // 
            // lbl_grupo_tributacao_id
            // 
            this.lbl_grupo_tributacao_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_grupo_tributacao_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_grupo_tributacao_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_grupo_tributacao_id.ForeColor = System.Drawing.Color.Black;
            this.lbl_grupo_tributacao_id.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_grupo_tributacao_id.Location = new System.Drawing.Point(446, 390);
            this.lbl_grupo_tributacao_id.Name = "lbl_grupo_tributacao_id";
            this.lbl_grupo_tributacao_id.Size = new System.Drawing.Size(108, 20);
            this.lbl_grupo_tributacao_id.TabIndex = 88;
            this.lbl_grupo_tributacao_id.Text = "Grupo Tributação";
            this.lbl_grupo_tributacao_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbl_grupo_tributacao_id.Visible = false;
            // 
            // tabCusto
            // 
            this.tabCusto.BackColor = System.Drawing.Color.LightGray;
            this.tabCusto.Controls.Add(this.groupBox9);
            this.tabCusto.Controls.Add(this.groupBox6);
            this.tabCusto.Location = new System.Drawing.Point(4, 22);
            this.tabCusto.Name = "tabCusto";
            this.tabCusto.Padding = new System.Windows.Forms.Padding(3);
            this.tabCusto.Size = new System.Drawing.Size(978, 420);
            this.tabCusto.TabIndex = 1;
            this.tabCusto.Text = "Custos";
            // 
            // groupBox9
            // 
            this.groupBox9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.groupBox9.Controls.Add(this.ctl_margem_bruta_padrao);
            this.groupBox9.Controls.Add(this.lbl_margem_bruta_padrao);
            this.groupBox9.Controls.Add(this.ctl_margem_padrao);
            this.groupBox9.Controls.Add(this.lbl_margem_padrao);
            this.groupBox9.Controls.Add(this.ctl_margem_maxima);
            this.groupBox9.Controls.Add(this.ctl_margem_minima);
            this.groupBox9.Controls.Add(this.lbl_margem_maxima);
            this.groupBox9.Controls.Add(this.lbl_margem_minima);
            this.groupBox9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox9.Location = new System.Drawing.Point(632, 6);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(333, 63);
            this.groupBox9.TabIndex = 220;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "Margem de Lucro  % (parâmetros)";
            // 
            // ctl_margem_bruta_padrao
            // 
            this.ctl_margem_bruta_padrao.CustomFormat = "0:0";
            this.ctl_margem_bruta_padrao.Enabled = false;
            this.ctl_margem_bruta_padrao.Format = MaskedNumber.MaskedNumberFormat.Percentage_2;
            this.ctl_margem_bruta_padrao.Location = new System.Drawing.Point(268, 37);
            this.ctl_margem_bruta_padrao.Name = "ctl_margem_bruta_padrao";
            this.ctl_margem_bruta_padrao.Size = new System.Drawing.Size(52, 20);
            this.ctl_margem_bruta_padrao.TabIndex = 225;
            this.ctl_margem_bruta_padrao.Text = "0,00";
            this.ctl_margem_bruta_padrao.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lbl_margem_bruta_padrao
            // 
            this.lbl_margem_bruta_padrao.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_margem_bruta_padrao.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_margem_bruta_padrao.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_margem_bruta_padrao.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_margem_bruta_padrao.ForeColor = System.Drawing.Color.Black;
            this.lbl_margem_bruta_padrao.Location = new System.Drawing.Point(156, 38);
            this.lbl_margem_bruta_padrao.Name = "lbl_margem_bruta_padrao";
            this.lbl_margem_bruta_padrao.Size = new System.Drawing.Size(109, 19);
            this.lbl_margem_bruta_padrao.TabIndex = 224;
            this.lbl_margem_bruta_padrao.Text = "Margem Bruta (ML2)";
            this.lbl_margem_bruta_padrao.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_margem_padrao
            // 
            this.ctl_margem_padrao.CustomFormat = "0:0";
            this.ctl_margem_padrao.Enabled = false;
            this.ctl_margem_padrao.Format = MaskedNumber.MaskedNumberFormat.Percentage_2;
            this.ctl_margem_padrao.Location = new System.Drawing.Point(268, 17);
            this.ctl_margem_padrao.Name = "ctl_margem_padrao";
            this.ctl_margem_padrao.Size = new System.Drawing.Size(52, 20);
            this.ctl_margem_padrao.TabIndex = 223;
            this.ctl_margem_padrao.Text = "0,00";
            this.ctl_margem_padrao.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lbl_margem_padrao
            // 
            this.lbl_margem_padrao.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_margem_padrao.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_margem_padrao.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_margem_padrao.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_margem_padrao.ForeColor = System.Drawing.Color.Black;
            this.lbl_margem_padrao.Location = new System.Drawing.Point(156, 18);
            this.lbl_margem_padrao.Name = "lbl_margem_padrao";
            this.lbl_margem_padrao.Size = new System.Drawing.Size(109, 19);
            this.lbl_margem_padrao.TabIndex = 222;
            this.lbl_margem_padrao.Text = "Margem Padrão";
            this.lbl_margem_padrao.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_margem_maxima
            // 
            this.ctl_margem_maxima.CustomFormat = "0:0";
            this.ctl_margem_maxima.Enabled = false;
            this.ctl_margem_maxima.Format = MaskedNumber.MaskedNumberFormat.Percentage_2;
            this.ctl_margem_maxima.Location = new System.Drawing.Point(98, 38);
            this.ctl_margem_maxima.Name = "ctl_margem_maxima";
            this.ctl_margem_maxima.Size = new System.Drawing.Size(52, 20);
            this.ctl_margem_maxima.TabIndex = 221;
            this.ctl_margem_maxima.Text = "0,00";
            this.ctl_margem_maxima.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ctl_margem_minima
            // 
            this.ctl_margem_minima.CustomFormat = "0:0";
            this.ctl_margem_minima.Enabled = false;
            this.ctl_margem_minima.Format = MaskedNumber.MaskedNumberFormat.Percentage_2;
            this.ctl_margem_minima.Location = new System.Drawing.Point(98, 18);
            this.ctl_margem_minima.Name = "ctl_margem_minima";
            this.ctl_margem_minima.Size = new System.Drawing.Size(52, 20);
            this.ctl_margem_minima.TabIndex = 220;
            this.ctl_margem_minima.Text = "0,00";
            this.ctl_margem_minima.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lbl_margem_maxima
            // 
            this.lbl_margem_maxima.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_margem_maxima.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_margem_maxima.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_margem_maxima.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_margem_maxima.ForeColor = System.Drawing.Color.Black;
            this.lbl_margem_maxima.Location = new System.Drawing.Point(6, 38);
            this.lbl_margem_maxima.Name = "lbl_margem_maxima";
            this.lbl_margem_maxima.Size = new System.Drawing.Size(86, 19);
            this.lbl_margem_maxima.TabIndex = 160;
            this.lbl_margem_maxima.Text = "Margem Máxima";
            this.lbl_margem_maxima.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_margem_minima
            // 
            this.lbl_margem_minima.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_margem_minima.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_margem_minima.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_margem_minima.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_margem_minima.ForeColor = System.Drawing.Color.Black;
            this.lbl_margem_minima.Location = new System.Drawing.Point(6, 18);
            this.lbl_margem_minima.Name = "lbl_margem_minima";
            this.lbl_margem_minima.Size = new System.Drawing.Size(86, 19);
            this.lbl_margem_minima.TabIndex = 159;
            this.lbl_margem_minima.Text = "Margem Mínima";
            this.lbl_margem_minima.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.ctl_valor_fcp_st);
            this.groupBox6.Controls.Add(this.label63);
            this.groupBox6.Controls.Add(this.ctl_custo_medio);
            this.groupBox6.Controls.Add(this.lbl_custo_medio);
            this.groupBox6.Controls.Add(this.ctl_custo_liquido);
            this.groupBox6.Controls.Add(this.groupBox22);
            this.groupBox6.Controls.Add(this.groupBox29);
            this.groupBox6.Controls.Add(this.pnlMVA);
            this.groupBox6.Controls.Add(this.ctl_preco_custo_embalagem);
            this.groupBox6.Controls.Add(this.label28);
            this.groupBox6.Controls.Add(this.ctl_valor_st);
            this.groupBox6.Controls.Add(this.ctl_custo_final);
            this.groupBox6.Controls.Add(this.gbmargens);
        }
    }
}
