namespace ESTOQUE
{
    partial class FrmValidaRegistroM105Detalhe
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
            this.ctl_valida_registro_M105_id = new System.Windows.Forms.TextBox();
            this.lbl_valida_registro_M105_id = new System.Windows.Forms.Label();
            this.button6 = new System.Windows.Forms.Button();
            this.lbl_cfop = new System.Windows.Forms.Label();
            this.ctl_cfop = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.lbl_tipo_credito_pis_cofins = new System.Windows.Forms.Label();
            this.ctl_tipo_credito_pis_cofins = new System.Windows.Forms.TextBox();
            this.button2 = new System.Windows.Forms.Button();
            this.lbl_natureza_base_calculo_pis_cofins = new System.Windows.Forms.Label();
            this.ctl_natureza_base_calculo_pis_cofins = new System.Windows.Forms.TextBox();
            this.lbl_nome_tipo_credito = new System.Windows.Forms.Label();
            this.lbl_nome_natureza = new System.Windows.Forms.Label();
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
            this.panel1.Location = new System.Drawing.Point(1, 131);
            // 
            // btnExcluir
            // 
            this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
            // 
            // ctl_valida_registro_M105_id
            // 
            this.ctl_valida_registro_M105_id.Enabled = false;
            this.ctl_valida_registro_M105_id.Location = new System.Drawing.Point(97, 9);
            this.ctl_valida_registro_M105_id.Name = "ctl_valida_registro_M105_id";
            this.ctl_valida_registro_M105_id.Size = new System.Drawing.Size(60, 20);
            this.ctl_valida_registro_M105_id.TabIndex = 28;
            this.ctl_valida_registro_M105_id.Tag = "0";
            this.ctl_valida_registro_M105_id.TextChanged += new System.EventHandler(this.ctl_valida_registro_M105_id_TextChanged);
            // 
            // lbl_valida_registro_M105_id
            // 
            this.lbl_valida_registro_M105_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_valida_registro_M105_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_valida_registro_M105_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_valida_registro_M105_id.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_valida_registro_M105_id.Location = new System.Drawing.Point(6, 9);
            this.lbl_valida_registro_M105_id.Name = "lbl_valida_registro_M105_id";
            this.lbl_valida_registro_M105_id.Size = new System.Drawing.Size(85, 20);
            this.lbl_valida_registro_M105_id.TabIndex = 29;
            this.lbl_valida_registro_M105_id.Text = "Código";
            this.lbl_valida_registro_M105_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // button6
            // 
            this.button6.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.button6.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button6.Image = global::ESTOQUE.Properties.Resources._10_Search_16x16;
            this.button6.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.button6.Location = new System.Drawing.Point(158, 42);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(38, 21);
            this.button6.TabIndex = 1563;
            this.button6.Text = "F2";
            this.button6.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.button6.UseVisualStyleBackColor = true;
            // 
            // lbl_cfop
            // 
            this.lbl_cfop.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_cfop.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_cfop.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_cfop.ForeColor = System.Drawing.Color.Black;
            this.lbl_cfop.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_cfop.Location = new System.Drawing.Point(3, 43);
            this.lbl_cfop.Name = "lbl_cfop";
            this.lbl_cfop.Size = new System.Drawing.Size(88, 20);
            this.lbl_cfop.TabIndex = 1562;
            this.lbl_cfop.Text = "CFOP";
            this.lbl_cfop.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_cfop
            // 
            this.ctl_cfop.Location = new System.Drawing.Point(97, 43);
            this.ctl_cfop.MaxLength = 1000;
            this.ctl_cfop.Name = "ctl_cfop";
            this.ctl_cfop.Size = new System.Drawing.Size(55, 20);
            this.ctl_cfop.TabIndex = 1561;
            this.ctl_cfop.TextChanged += new System.EventHandler(this.ctl_cfop_TextChanged);
            this.ctl_cfop.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_cfop_KeyDown);
            // 
            // button1
            // 
            this.button1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button1.Image = global::ESTOQUE.Properties.Resources._10_Search_16x16;
            this.button1.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.button1.Location = new System.Drawing.Point(158, 71);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(38, 21);
            this.button1.TabIndex = 1566;
            this.button1.Text = "F2";
            this.button1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.button1.UseVisualStyleBackColor = true;
            // 
            // lbl_tipo_credito_pis_cofins
            // 
            this.lbl_tipo_credito_pis_cofins.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_tipo_credito_pis_cofins.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_tipo_credito_pis_cofins.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_tipo_credito_pis_cofins.ForeColor = System.Drawing.Color.Black;
            this.lbl_tipo_credito_pis_cofins.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_tipo_credito_pis_cofins.Location = new System.Drawing.Point(4, 71);
            this.lbl_tipo_credito_pis_cofins.Name = "lbl_tipo_credito_pis_cofins";
            this.lbl_tipo_credito_pis_cofins.Size = new System.Drawing.Size(87, 20);
            this.lbl_tipo_credito_pis_cofins.TabIndex = 1565;
            this.lbl_tipo_credito_pis_cofins.Text = "Tipo de Crédito";
            this.lbl_tipo_credito_pis_cofins.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_tipo_credito_pis_cofins
            // 
            this.ctl_tipo_credito_pis_cofins.Location = new System.Drawing.Point(97, 70);
            this.ctl_tipo_credito_pis_cofins.MaxLength = 1000;
            this.ctl_tipo_credito_pis_cofins.Name = "ctl_tipo_credito_pis_cofins";
            this.ctl_tipo_credito_pis_cofins.Size = new System.Drawing.Size(55, 20);
            this.ctl_tipo_credito_pis_cofins.TabIndex = 1564;
            this.ctl_tipo_credito_pis_cofins.TextChanged += new System.EventHandler(this.ctl_tipo_credito_pis_cofins_TextChanged);
            this.ctl_tipo_credito_pis_cofins.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_tipo_credito_pis_cofins_KeyDown);
            // 
            // button2
            // 
            this.button2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.button2.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button2.Image = global::ESTOQUE.Properties.Resources._10_Search_16x16;
            this.button2.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.button2.Location = new System.Drawing.Point(158, 97);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(38, 21);
            this.button2.TabIndex = 1569;
            this.button2.Text = "F2";
            this.button2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.button2.UseVisualStyleBackColor = true;
            // 
            // lbl_natureza_base_calculo_pis_cofins
            // 
            this.lbl_natureza_base_calculo_pis_cofins.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_natureza_base_calculo_pis_cofins.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_natureza_base_calculo_pis_cofins.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_natureza_base_calculo_pis_cofins.ForeColor = System.Drawing.Color.Black;
            this.lbl_natureza_base_calculo_pis_cofins.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_natureza_base_calculo_pis_cofins.Location = new System.Drawing.Point(4, 97);
            this.lbl_natureza_base_calculo_pis_cofins.Name = "lbl_natureza_base_calculo_pis_cofins";
            this.lbl_natureza_base_calculo_pis_cofins.Size = new System.Drawing.Size(87, 20);
            this.lbl_natureza_base_calculo_pis_cofins.TabIndex = 1568;
            this.lbl_natureza_base_calculo_pis_cofins.Text = "Natureza";
            this.lbl_natureza_base_calculo_pis_cofins.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_natureza_base_calculo_pis_cofins
            // 
            this.ctl_natureza_base_calculo_pis_cofins.Location = new System.Drawing.Point(97, 96);
            this.ctl_natureza_base_calculo_pis_cofins.MaxLength = 1000;
            this.ctl_natureza_base_calculo_pis_cofins.Name = "ctl_natureza_base_calculo_pis_cofins";
            this.ctl_natureza_base_calculo_pis_cofins.Size = new System.Drawing.Size(55, 20);
            this.ctl_natureza_base_calculo_pis_cofins.TabIndex = 1567;
            this.ctl_natureza_base_calculo_pis_cofins.TextChanged += new System.EventHandler(this.ctl_natureza_base_calculo_pis_cofins_TextChanged);
            this.ctl_natureza_base_calculo_pis_cofins.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_natureza_base_calculo_pis_cofins_KeyDown);
            // 
            // lbl_nome_tipo_credito
            // 
            this.lbl_nome_tipo_credito.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_nome_tipo_credito.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_nome_tipo_credito.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_nome_tipo_credito.ForeColor = System.Drawing.Color.Black;
            this.lbl_nome_tipo_credito.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_nome_tipo_credito.Location = new System.Drawing.Point(202, 72);
            this.lbl_nome_tipo_credito.Name = "lbl_nome_tipo_credito";
            this.lbl_nome_tipo_credito.Size = new System.Drawing.Size(423, 20);
            this.lbl_nome_tipo_credito.TabIndex = 1570;
            this.lbl_nome_tipo_credito.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_nome_natureza
            // 
            this.lbl_nome_natureza.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_nome_natureza.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_nome_natureza.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_nome_natureza.ForeColor = System.Drawing.Color.Black;
            this.lbl_nome_natureza.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_nome_natureza.Location = new System.Drawing.Point(202, 98);
            this.lbl_nome_natureza.Name = "lbl_nome_natureza";
            this.lbl_nome_natureza.Size = new System.Drawing.Size(423, 20);
            this.lbl_nome_natureza.TabIndex = 1571;
            this.lbl_nome_natureza.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FrmValidaRegistroM105Detalhe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(637, 181);
            this.Controls.Add(this.lbl_nome_natureza);
            this.Controls.Add(this.lbl_nome_tipo_credito);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.lbl_natureza_base_calculo_pis_cofins);
            this.Controls.Add(this.ctl_natureza_base_calculo_pis_cofins);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.lbl_tipo_credito_pis_cofins);
            this.Controls.Add(this.ctl_tipo_credito_pis_cofins);
            this.Controls.Add(this.button6);
            this.Controls.Add(this.lbl_cfop);
            this.Controls.Add(this.ctl_cfop);
            this.Controls.Add(this.ctl_valida_registro_M105_id);
            this.Controls.Add(this.lbl_valida_registro_M105_id);
            this.Name = "FrmValidaRegistroM105Detalhe";
            this.Text = "ValidaRegistro M105";
            this.Load += new System.EventHandler(this.FrmValidaRegistroM105Detalhe_Load);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.lbl_valida_registro_M105_id, 0);
            this.Controls.SetChildIndex(this.ctl_valida_registro_M105_id, 0);
            this.Controls.SetChildIndex(this.ctl_cfop, 0);
            this.Controls.SetChildIndex(this.lbl_cfop, 0);
            this.Controls.SetChildIndex(this.button6, 0);
            this.Controls.SetChildIndex(this.ctl_tipo_credito_pis_cofins, 0);
            this.Controls.SetChildIndex(this.lbl_tipo_credito_pis_cofins, 0);
            this.Controls.SetChildIndex(this.button1, 0);
            this.Controls.SetChildIndex(this.ctl_natureza_base_calculo_pis_cofins, 0);
            this.Controls.SetChildIndex(this.lbl_natureza_base_calculo_pis_cofins, 0);
            this.Controls.SetChildIndex(this.button2, 0);
            this.Controls.SetChildIndex(this.lbl_nome_tipo_credito, 0);
            this.Controls.SetChildIndex(this.lbl_nome_natureza, 0);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox ctl_valida_registro_M105_id;
        private System.Windows.Forms.Label lbl_valida_registro_M105_id;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.Label lbl_cfop;
        private System.Windows.Forms.TextBox ctl_cfop;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label lbl_tipo_credito_pis_cofins;
        private System.Windows.Forms.TextBox ctl_tipo_credito_pis_cofins;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Label lbl_natureza_base_calculo_pis_cofins;
        private System.Windows.Forms.TextBox ctl_natureza_base_calculo_pis_cofins;
        private System.Windows.Forms.Label lbl_nome_tipo_credito;
        private System.Windows.Forms.Label lbl_nome_natureza;
    }
}
