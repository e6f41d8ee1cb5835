namespace ESTOQUE
{
    partial class FrmTipoPisCofinsNaturezareceitaDetalhe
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
            this.ctl_aliquota_cofins_percentual = new MaskedNumber.MaskedNumber();
            this.ctl_aliquota_pis_percentual = new MaskedNumber.MaskedNumber();
            this.lbl_aliquota_cofins_percentual = new System.Windows.Forms.Label();
            this.ctl_aliquota_cofins_quantidade = new System.Windows.Forms.TextBox();
            this.lbl_aliquota_pis_percentual = new System.Windows.Forms.Label();
            this.ctl_aliquota_pis_quantidade = new System.Windows.Forms.TextBox();
            this.lbl_aliquota_cofins_quantidade = new System.Windows.Forms.Label();
            this.lbl_aliquota_pis_quantidade = new System.Windows.Forms.Label();
            this.ctl_unidade = new System.Windows.Forms.TextBox();
            this.lbl_unidade = new System.Windows.Forms.Label();
            this.ctl_ncm_excecao = new System.Windows.Forms.TextBox();
            this.lbl_ncm_excecao = new System.Windows.Forms.Label();
            this.lbl_data_inicial = new System.Windows.Forms.Label();
            this.ctl_ncm = new System.Windows.Forms.TextBox();
            this.lbl_ncm = new System.Windows.Forms.Label();
            this.lbl_data_final = new System.Windows.Forms.Label();
            this.ctl_natureza_receita_sped_id = new System.Windows.Forms.TextBox();
            this.ctl_tipo_pis_cofins_id = new System.Windows.Forms.ComboBox();
            this.lbl_tipo_pis_cofins_id = new System.Windows.Forms.Label();
            this.ctl_codigo_natureza_receita = new System.Windows.Forms.TextBox();
            this.lbl_codigo_natureza_receita = new System.Windows.Forms.Label();
            this.lbl_nome_natureza_receita = new System.Windows.Forms.Label();
            this.ctl_nome_natureza_receita = new System.Windows.Forms.TextBox();
            this.ctl_data_final = new System.Windows.Forms.MaskedTextBox();
            this.ctl_data_inicial = new System.Windows.Forms.MaskedTextBox();
            this.panel1.SuspendLayout();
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
            this.panel1.Location = new System.Drawing.Point(1, 213);
            // 
            // btnExcluir
            // 
            this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
            // 
            // ctl_aliquota_cofins_percentual
            // 
            this.ctl_aliquota_cofins_percentual.CustomFormat = "0:0";
            this.ctl_aliquota_cofins_percentual.Format = MaskedNumber.MaskedNumberFormat.WithDecimals;
            this.ctl_aliquota_cofins_percentual.Location = new System.Drawing.Point(316, 180);
            this.ctl_aliquota_cofins_percentual.Name = "ctl_aliquota_cofins_percentual";
            this.ctl_aliquota_cofins_percentual.Size = new System.Drawing.Size(40, 20);
            this.ctl_aliquota_cofins_percentual.TabIndex = 127;
            this.ctl_aliquota_cofins_percentual.Text = "0,00";
            this.ctl_aliquota_cofins_percentual.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ctl_aliquota_pis_percentual
            // 
            this.ctl_aliquota_pis_percentual.CustomFormat = "0:0";
            this.ctl_aliquota_pis_percentual.Format = MaskedNumber.MaskedNumberFormat.WithDecimals;
            this.ctl_aliquota_pis_percentual.Location = new System.Drawing.Point(429, 142);
            this.ctl_aliquota_pis_percentual.Name = "ctl_aliquota_pis_percentual";
            this.ctl_aliquota_pis_percentual.Size = new System.Drawing.Size(43, 20);
            this.ctl_aliquota_pis_percentual.TabIndex = 125;
            this.ctl_aliquota_pis_percentual.Text = "0,00";
            this.ctl_aliquota_pis_percentual.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lbl_aliquota_cofins_percentual
            // 
            this.lbl_aliquota_cofins_percentual.AutoSize = true;
            this.lbl_aliquota_cofins_percentual.Location = new System.Drawing.Point(201, 183);
            this.lbl_aliquota_cofins_percentual.Name = "lbl_aliquota_cofins_percentual";
            this.lbl_aliquota_cofins_percentual.Size = new System.Drawing.Size(109, 13);
            this.lbl_aliquota_cofins_percentual.TabIndex = 135;
            this.lbl_aliquota_cofins_percentual.Text = "Alíquota COFINS (%):";
            // 
            // ctl_aliquota_cofins_quantidade
            // 
            this.ctl_aliquota_cofins_quantidade.Location = new System.Drawing.Point(138, 176);
            this.ctl_aliquota_cofins_quantidade.MaxLength = 2;
            this.ctl_aliquota_cofins_quantidade.Name = "ctl_aliquota_cofins_quantidade";
            this.ctl_aliquota_cofins_quantidade.Size = new System.Drawing.Size(54, 20);
            this.ctl_aliquota_cofins_quantidade.TabIndex = 126;
            this.ctl_aliquota_cofins_quantidade.Text = "0";
            // 
            // lbl_aliquota_pis_percentual
            // 
            this.lbl_aliquota_pis_percentual.AutoSize = true;
            this.lbl_aliquota_pis_percentual.Location = new System.Drawing.Point(336, 145);
            this.lbl_aliquota_pis_percentual.Name = "lbl_aliquota_pis_percentual";
            this.lbl_aliquota_pis_percentual.Size = new System.Drawing.Size(87, 13);
            this.lbl_aliquota_pis_percentual.TabIndex = 134;
            this.lbl_aliquota_pis_percentual.Text = "Alíquota PIS (%):";
            // 
            // ctl_aliquota_pis_quantidade
            // 
            this.ctl_aliquota_pis_quantidade.Location = new System.Drawing.Point(265, 146);
            this.ctl_aliquota_pis_quantidade.MaxLength = 2;
            this.ctl_aliquota_pis_quantidade.Name = "ctl_aliquota_pis_quantidade";
            this.ctl_aliquota_pis_quantidade.Size = new System.Drawing.Size(54, 20);
            this.ctl_aliquota_pis_quantidade.TabIndex = 124;
            this.ctl_aliquota_pis_quantidade.Text = "0";
            // 
            // lbl_aliquota_cofins_quantidade
            // 
            this.lbl_aliquota_cofins_quantidade.AutoSize = true;
            this.lbl_aliquota_cofins_quantidade.Location = new System.Drawing.Point(17, 183);
            this.lbl_aliquota_cofins_quantidade.Name = "lbl_aliquota_cofins_quantidade";
            this.lbl_aliquota_cofins_quantidade.Size = new System.Drawing.Size(118, 13);
            this.lbl_aliquota_cofins_quantidade.TabIndex = 133;
            this.lbl_aliquota_cofins_quantidade.Text = "Alíquota COFINS Qtde:";
            // 
            // lbl_aliquota_pis_quantidade
            // 
            this.lbl_aliquota_pis_quantidade.AutoSize = true;
            this.lbl_aliquota_pis_quantidade.Location = new System.Drawing.Point(163, 149);
            this.lbl_aliquota_pis_quantidade.Name = "lbl_aliquota_pis_quantidade";
            this.lbl_aliquota_pis_quantidade.Size = new System.Drawing.Size(96, 13);
            this.lbl_aliquota_pis_quantidade.TabIndex = 132;
            this.lbl_aliquota_pis_quantidade.Text = "Alíquota PIS Qtde:";
            // 
            // ctl_unidade
            // 
            this.ctl_unidade.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_unidade.Location = new System.Drawing.Point(95, 142);
            this.ctl_unidade.MaxLength = 2;
            this.ctl_unidade.Name = "ctl_unidade";
            this.ctl_unidade.Size = new System.Drawing.Size(54, 20);
            this.ctl_unidade.TabIndex = 123;
            // 
            // lbl_unidade
            // 
            this.lbl_unidade.AutoSize = true;
            this.lbl_unidade.Location = new System.Drawing.Point(12, 149);
            this.lbl_unidade.Name = "lbl_unidade";
            this.lbl_unidade.Size = new System.Drawing.Size(50, 13);
            this.lbl_unidade.TabIndex = 131;
            this.lbl_unidade.Text = "Unidade:";
            // 
            // ctl_ncm_excecao
            // 
            this.ctl_ncm_excecao.Location = new System.Drawing.Point(95, 116);
            this.ctl_ncm_excecao.MaxLength = 8;
            this.ctl_ncm_excecao.Name = "ctl_ncm_excecao";
            this.ctl_ncm_excecao.Size = new System.Drawing.Size(444, 20);
            this.ctl_ncm_excecao.TabIndex = 122;
            // 
            // lbl_ncm_excecao
            // 
            this.lbl_ncm_excecao.AutoSize = true;
            this.lbl_ncm_excecao.Location = new System.Drawing.Point(11, 119);
            this.lbl_ncm_excecao.Name = "lbl_ncm_excecao";
            this.lbl_ncm_excecao.Size = new System.Drawing.Size(79, 13);
            this.lbl_ncm_excecao.TabIndex = 130;
            this.lbl_ncm_excecao.Text = "NCM Exceção:";
            // 
            // lbl_data_inicial
            // 
            this.lbl_data_inicial.AutoSize = true;
            this.lbl_data_inicial.Location = new System.Drawing.Point(11, 66);
            this.lbl_data_inicial.Name = "lbl_data_inicial";
            this.lbl_data_inicial.Size = new System.Drawing.Size(63, 13);
            this.lbl_data_inicial.TabIndex = 129;
            this.lbl_data_inicial.Text = "Data Inicial:";
            // 
            // ctl_ncm
            // 
            this.ctl_ncm.Location = new System.Drawing.Point(95, 90);
            this.ctl_ncm.MaxLength = 8;
            this.ctl_ncm.Name = "ctl_ncm";
            this.ctl_ncm.Size = new System.Drawing.Size(444, 20);
            this.ctl_ncm.TabIndex = 121;
            // 
            // lbl_ncm
            // 
            this.lbl_ncm.AutoSize = true;
            this.lbl_ncm.Location = new System.Drawing.Point(11, 93);
            this.lbl_ncm.Name = "lbl_ncm";
            this.lbl_ncm.Size = new System.Drawing.Size(34, 13);
            this.lbl_ncm.TabIndex = 128;
            this.lbl_ncm.Text = "NCM:";
            // 
            // lbl_data_final
            // 
            this.lbl_data_final.AutoSize = true;
            this.lbl_data_final.Location = new System.Drawing.Point(181, 69);
            this.lbl_data_final.Name = "lbl_data_final";
            this.lbl_data_final.Size = new System.Drawing.Size(58, 13);
            this.lbl_data_final.TabIndex = 136;
            this.lbl_data_final.Text = "Data Final:";
            // 
            // ctl_natureza_receita_sped_id
            // 
            this.ctl_natureza_receita_sped_id.Location = new System.Drawing.Point(516, 152);
            this.ctl_natureza_receita_sped_id.Name = "ctl_natureza_receita_sped_id";
            this.ctl_natureza_receita_sped_id.Size = new System.Drawing.Size(100, 20);
            this.ctl_natureza_receita_sped_id.TabIndex = 137;
            this.ctl_natureza_receita_sped_id.Visible = false;
            this.ctl_natureza_receita_sped_id.TextChanged += new System.EventHandler(this.ctl_natureza_receita_sped_id_TextChanged);
            // 
            // ctl_tipo_pis_cofins_id
            // 
            this.ctl_tipo_pis_cofins_id.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctl_tipo_pis_cofins_id.FormattingEnabled = true;
            this.ctl_tipo_pis_cofins_id.Location = new System.Drawing.Point(115, 12);
            this.ctl_tipo_pis_cofins_id.Name = "ctl_tipo_pis_cofins_id";
            this.ctl_tipo_pis_cofins_id.Size = new System.Drawing.Size(424, 21);
            this.ctl_tipo_pis_cofins_id.TabIndex = 139;
            // 
            // lbl_tipo_pis_cofins_id
            // 
            this.lbl_tipo_pis_cofins_id.AutoSize = true;
            this.lbl_tipo_pis_cofins_id.Location = new System.Drawing.Point(11, 15);
            this.lbl_tipo_pis_cofins_id.Name = "lbl_tipo_pis_cofins_id";
            this.lbl_tipo_pis_cofins_id.Size = new System.Drawing.Size(98, 13);
            this.lbl_tipo_pis_cofins_id.TabIndex = 138;
            this.lbl_tipo_pis_cofins_id.Text = "Tipo PIS/COFINS :";
            // 
            // ctl_codigo_natureza_receita
            // 
            this.ctl_codigo_natureza_receita.Location = new System.Drawing.Point(95, 38);
            this.ctl_codigo_natureza_receita.MaxLength = 4;
            this.ctl_codigo_natureza_receita.Name = "ctl_codigo_natureza_receita";
            this.ctl_codigo_natureza_receita.Size = new System.Drawing.Size(34, 20);
            this.ctl_codigo_natureza_receita.TabIndex = 140;
            // 
            // lbl_codigo_natureza_receita
            // 
            this.lbl_codigo_natureza_receita.AutoSize = true;
            this.lbl_codigo_natureza_receita.Location = new System.Drawing.Point(11, 42);
            this.lbl_codigo_natureza_receita.Name = "lbl_codigo_natureza_receita";
            this.lbl_codigo_natureza_receita.Size = new System.Drawing.Size(72, 13);
            this.lbl_codigo_natureza_receita.TabIndex = 141;
            this.lbl_codigo_natureza_receita.Text = "Cód. Receita:";
            // 
            // lbl_nome_natureza_receita
            // 
            this.lbl_nome_natureza_receita.AutoSize = true;
            this.lbl_nome_natureza_receita.Location = new System.Drawing.Point(135, 42);
            this.lbl_nome_natureza_receita.Name = "lbl_nome_natureza_receita";
            this.lbl_nome_natureza_receita.Size = new System.Drawing.Size(58, 13);
            this.lbl_nome_natureza_receita.TabIndex = 143;
            this.lbl_nome_natureza_receita.Text = "Descrição:";
            // 
            // ctl_nome_natureza_receita
            // 
            this.ctl_nome_natureza_receita.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_nome_natureza_receita.Location = new System.Drawing.Point(191, 39);
            this.ctl_nome_natureza_receita.MaxLength = 60;
            this.ctl_nome_natureza_receita.Name = "ctl_nome_natureza_receita";
            this.ctl_nome_natureza_receita.Size = new System.Drawing.Size(348, 20);
            this.ctl_nome_natureza_receita.TabIndex = 142;
            // 
            // ctl_data_final
            // 
            this.ctl_data_final.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ctl_data_final.Location = new System.Drawing.Point(245, 69);
            this.ctl_data_final.Mask = "00/00/0000";
            this.ctl_data_final.Name = "ctl_data_final";
            this.ctl_data_final.Size = new System.Drawing.Size(69, 13);
            this.ctl_data_final.TabIndex = 145;
            this.ctl_data_final.ValidatingType = typeof(System.DateTime);
            // 
            // ctl_data_inicial
            // 
            this.ctl_data_inicial.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ctl_data_inicial.Location = new System.Drawing.Point(95, 66);
            this.ctl_data_inicial.Mask = "00/00/0000";
            this.ctl_data_inicial.Name = "ctl_data_inicial";
            this.ctl_data_inicial.Size = new System.Drawing.Size(69, 13);
            this.ctl_data_inicial.TabIndex = 144;
            this.ctl_data_inicial.ValidatingType = typeof(System.DateTime);
            // 
            // FrmTipoPisCofinsNaturezareceitaDetalhe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(637, 263);
            this.Controls.Add(this.ctl_data_final);
            this.Controls.Add(this.ctl_data_inicial);
            this.Controls.Add(this.lbl_nome_natureza_receita);
            this.Controls.Add(this.ctl_nome_natureza_receita);
            this.Controls.Add(this.ctl_codigo_natureza_receita);
            this.Controls.Add(this.lbl_codigo_natureza_receita);
            this.Controls.Add(this.ctl_tipo_pis_cofins_id);
            this.Controls.Add(this.lbl_tipo_pis_cofins_id);
            this.Controls.Add(this.ctl_natureza_receita_sped_id);
            this.Controls.Add(this.lbl_data_final);
            this.Controls.Add(this.ctl_aliquota_cofins_percentual);
            this.Controls.Add(this.ctl_aliquota_pis_percentual);
            this.Controls.Add(this.lbl_aliquota_cofins_percentual);
            this.Controls.Add(this.ctl_aliquota_cofins_quantidade);
            this.Controls.Add(this.lbl_aliquota_pis_percentual);
            this.Controls.Add(this.ctl_aliquota_pis_quantidade);
            this.Controls.Add(this.lbl_aliquota_cofins_quantidade);
            this.Controls.Add(this.lbl_aliquota_pis_quantidade);
            this.Controls.Add(this.ctl_unidade);
            this.Controls.Add(this.lbl_unidade);
            this.Controls.Add(this.ctl_ncm_excecao);
            this.Controls.Add(this.lbl_ncm_excecao);
            this.Controls.Add(this.lbl_data_inicial);
            this.Controls.Add(this.ctl_ncm);
            this.Controls.Add(this.lbl_ncm);
            this.Name = "FrmTipoPisCofinsNaturezareceitaDetalhe";
            this.Text = "FrmTipoPisCofinsNaturezareceitaDetalhe";
            this.Activated += new System.EventHandler(this.FrmTipoPisCofinsNaturezareceitaDetalhe_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmTipoPisCofinsNaturezareceitaDetalhe_FormClosing);
            this.Load += new System.EventHandler(this.FrmTipoPisCofinsNaturezareceitaDetalhe_Load);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.lbl_ncm, 0);
            this.Controls.SetChildIndex(this.ctl_ncm, 0);
            this.Controls.SetChildIndex(this.lbl_data_inicial, 0);
            this.Controls.SetChildIndex(this.lbl_ncm_excecao, 0);
            this.Controls.SetChildIndex(this.ctl_ncm_excecao, 0);
            this.Controls.SetChildIndex(this.lbl_unidade, 0);
            this.Controls.SetChildIndex(this.ctl_unidade, 0);
            this.Controls.SetChildIndex(this.lbl_aliquota_pis_quantidade, 0);
            this.Controls.SetChildIndex(this.lbl_aliquota_cofins_quantidade, 0);
            this.Controls.SetChildIndex(this.ctl_aliquota_pis_quantidade, 0);
            this.Controls.SetChildIndex(this.lbl_aliquota_pis_percentual, 0);
            this.Controls.SetChildIndex(this.ctl_aliquota_cofins_quantidade, 0);
            this.Controls.SetChildIndex(this.lbl_aliquota_cofins_percentual, 0);
            this.Controls.SetChildIndex(this.ctl_aliquota_pis_percentual, 0);
            this.Controls.SetChildIndex(this.ctl_aliquota_cofins_percentual, 0);
            this.Controls.SetChildIndex(this.lbl_data_final, 0);
            this.Controls.SetChildIndex(this.ctl_natureza_receita_sped_id, 0);
            this.Controls.SetChildIndex(this.lbl_tipo_pis_cofins_id, 0);
            this.Controls.SetChildIndex(this.ctl_tipo_pis_cofins_id, 0);
            this.Controls.SetChildIndex(this.lbl_codigo_natureza_receita, 0);
            this.Controls.SetChildIndex(this.ctl_codigo_natureza_receita, 0);
            this.Controls.SetChildIndex(this.ctl_nome_natureza_receita, 0);
            this.Controls.SetChildIndex(this.lbl_nome_natureza_receita, 0);
            this.Controls.SetChildIndex(this.ctl_data_inicial, 0);
            this.Controls.SetChildIndex(this.ctl_data_final, 0);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private MaskedNumber.MaskedNumber ctl_aliquota_cofins_percentual;
        private MaskedNumber.MaskedNumber ctl_aliquota_pis_percentual;
        private System.Windows.Forms.Label lbl_aliquota_cofins_percentual;
        private System.Windows.Forms.TextBox ctl_aliquota_cofins_quantidade;
        private System.Windows.Forms.Label lbl_aliquota_pis_percentual;
        private System.Windows.Forms.TextBox ctl_aliquota_pis_quantidade;
        private System.Windows.Forms.Label lbl_aliquota_cofins_quantidade;
        private System.Windows.Forms.Label lbl_aliquota_pis_quantidade;
        private System.Windows.Forms.TextBox ctl_unidade;
        private System.Windows.Forms.Label lbl_unidade;
        private System.Windows.Forms.TextBox ctl_ncm_excecao;
        private System.Windows.Forms.Label lbl_ncm_excecao;
        private System.Windows.Forms.Label lbl_data_inicial;
        private System.Windows.Forms.TextBox ctl_ncm;
        private System.Windows.Forms.Label lbl_ncm;
        private System.Windows.Forms.Label lbl_data_final;
        private System.Windows.Forms.TextBox ctl_natureza_receita_sped_id;
        private System.Windows.Forms.ComboBox ctl_tipo_pis_cofins_id;
        private System.Windows.Forms.Label lbl_tipo_pis_cofins_id;
        private System.Windows.Forms.TextBox ctl_codigo_natureza_receita;
        private System.Windows.Forms.Label lbl_codigo_natureza_receita;
        private System.Windows.Forms.Label lbl_nome_natureza_receita;
        private System.Windows.Forms.TextBox ctl_nome_natureza_receita;
        private System.Windows.Forms.MaskedTextBox ctl_data_final;
        private System.Windows.Forms.MaskedTextBox ctl_data_inicial;
    }
}
