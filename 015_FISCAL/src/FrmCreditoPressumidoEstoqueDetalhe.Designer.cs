using MaskedNumber;
namespace FISCAL
{
    partial class FrmCreditoPressumidoEstoqueDetalhe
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
            this.ctl_data_credito = new System.Windows.Forms.MaskedTextBox();
            this.lbl_data_credito = new System.Windows.Forms.Label();
            this.ctl_credito_pressumido_estoque_id = new System.Windows.Forms.TextBox();
            this.lbl_credito_pressumido_estoque_id = new System.Windows.Forms.Label();
            this.ctl_valor_total_estoque = new MaskedNumber.MaskedNumber();
            this.lbl_valor_total_estoque = new System.Windows.Forms.Label();
            this.ctl_base_calculo_credito = new MaskedNumber.MaskedNumber();
            this.lbl_base_calculo_credito = new System.Windows.Forms.Label();
            this.ctl_base_calculo_credito_mensal = new MaskedNumber.MaskedNumber();
            this.lbl_base_calculo_credito_mensal = new System.Windows.Forms.Label();
            this.ctl_aliquota_cofins = new MaskedNumber.MaskedNumber();
            this.lbl_aliquota_cofins = new System.Windows.Forms.Label();
            this.ctl_valor_credito_pis = new MaskedNumber.MaskedNumber();
            this.lbl_valor_credito_pis = new System.Windows.Forms.Label();
            this.ctl_aliquota_pis = new MaskedNumber.MaskedNumber();
            this.lbl_aliquota_pis = new System.Windows.Forms.Label();
            this.ctl_valor_credito_cofins = new MaskedNumber.MaskedNumber();
            this.lbl_valor_credito_cofins = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSalvar
            // 
            this.btnSalvar.Click += new System.EventHandler(this.btnSalvar_Click);
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(1, 307);
            // 
            // btnExcluir
            // 
            this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
            // 
            // ctl_data_credito
            // 
            this.ctl_data_credito.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_data_credito.Location = new System.Drawing.Point(125, 40);
            this.ctl_data_credito.Mask = "00/00/0000";
            this.ctl_data_credito.Name = "ctl_data_credito";
            this.ctl_data_credito.Size = new System.Drawing.Size(69, 20);
            this.ctl_data_credito.TabIndex = 45;
            this.ctl_data_credito.ValidatingType = typeof(System.DateTime);
            // 
            // lbl_data_credito
            // 
            this.lbl_data_credito.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_data_credito.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_data_credito.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_data_credito.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_data_credito.ForeColor = System.Drawing.Color.Black;
            this.lbl_data_credito.Location = new System.Drawing.Point(6, 39);
            this.lbl_data_credito.Name = "lbl_data_credito";
            this.lbl_data_credito.Size = new System.Drawing.Size(113, 20);
            this.lbl_data_credito.TabIndex = 47;
            this.lbl_data_credito.Text = "Data Crédito";
            this.lbl_data_credito.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_credito_pressumido_estoque_id
            // 
            this.ctl_credito_pressumido_estoque_id.Enabled = false;
            this.ctl_credito_pressumido_estoque_id.Location = new System.Drawing.Point(125, 9);
            this.ctl_credito_pressumido_estoque_id.Name = "ctl_credito_pressumido_estoque_id";
            this.ctl_credito_pressumido_estoque_id.Size = new System.Drawing.Size(48, 20);
            this.ctl_credito_pressumido_estoque_id.TabIndex = 44;
            this.ctl_credito_pressumido_estoque_id.Tag = "0";
            this.ctl_credito_pressumido_estoque_id.TextChanged += new System.EventHandler(this.ctl_credito_pressumido_estoque_id_TextChanged);
            // 
            // lbl_credito_pressumido_estoque_id
            // 
            this.lbl_credito_pressumido_estoque_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_credito_pressumido_estoque_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_credito_pressumido_estoque_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_credito_pressumido_estoque_id.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_credito_pressumido_estoque_id.Location = new System.Drawing.Point(6, 9);
            this.lbl_credito_pressumido_estoque_id.Name = "lbl_credito_pressumido_estoque_id";
            this.lbl_credito_pressumido_estoque_id.Size = new System.Drawing.Size(113, 20);
            this.lbl_credito_pressumido_estoque_id.TabIndex = 46;
            this.lbl_credito_pressumido_estoque_id.Text = "Código";
            this.lbl_credito_pressumido_estoque_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_valor_total_estoque
            // 
            this.ctl_valor_total_estoque.CustomFormat = "0:0";
            this.ctl_valor_total_estoque.Format = MaskedNumberFormat.Number;
            this.ctl_valor_total_estoque.Location = new System.Drawing.Point(125, 66);
            this.ctl_valor_total_estoque.Name = "ctl_valor_total_estoque";
            this.ctl_valor_total_estoque.Size = new System.Drawing.Size(87, 20);
            this.ctl_valor_total_estoque.TabIndex = 113;
            this.ctl_valor_total_estoque.Text = "0,00";
            this.ctl_valor_total_estoque.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ctl_valor_total_estoque.TextChanged += new System.EventHandler(this.ctl_valor_total_estoque_TextChanged);
            // 
            // lbl_valor_total_estoque
            // 
            this.lbl_valor_total_estoque.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_valor_total_estoque.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_valor_total_estoque.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_valor_total_estoque.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_valor_total_estoque.ForeColor = System.Drawing.Color.Black;
            this.lbl_valor_total_estoque.Location = new System.Drawing.Point(6, 66);
            this.lbl_valor_total_estoque.Name = "lbl_valor_total_estoque";
            this.lbl_valor_total_estoque.Size = new System.Drawing.Size(113, 20);
            this.lbl_valor_total_estoque.TabIndex = 114;
            this.lbl_valor_total_estoque.Text = "Valor Tot. Estoque";
            this.lbl_valor_total_estoque.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_base_calculo_credito
            // 
            this.ctl_base_calculo_credito.CustomFormat = "0:0";
            this.ctl_base_calculo_credito.Format = MaskedNumberFormat.Number;
            this.ctl_base_calculo_credito.Location = new System.Drawing.Point(125, 92);
            this.ctl_base_calculo_credito.Name = "ctl_base_calculo_credito";
            this.ctl_base_calculo_credito.ReadOnly = true;
            this.ctl_base_calculo_credito.Size = new System.Drawing.Size(87, 20);
            this.ctl_base_calculo_credito.TabIndex = 115;
            this.ctl_base_calculo_credito.Text = "0,00";
            this.ctl_base_calculo_credito.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lbl_base_calculo_credito
            // 
            this.lbl_base_calculo_credito.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_base_calculo_credito.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_base_calculo_credito.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_base_calculo_credito.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_base_calculo_credito.ForeColor = System.Drawing.Color.Black;
            this.lbl_base_calculo_credito.Location = new System.Drawing.Point(6, 92);
            this.lbl_base_calculo_credito.Name = "lbl_base_calculo_credito";
            this.lbl_base_calculo_credito.Size = new System.Drawing.Size(113, 20);
            this.lbl_base_calculo_credito.TabIndex = 116;
            this.lbl_base_calculo_credito.Text = "Base Crédito";
            this.lbl_base_calculo_credito.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_base_calculo_credito_mensal
            // 
            this.ctl_base_calculo_credito_mensal.CustomFormat = "0:0";
            this.ctl_base_calculo_credito_mensal.Format = MaskedNumberFormat.Number;
            this.ctl_base_calculo_credito_mensal.Location = new System.Drawing.Point(125, 118);
            this.ctl_base_calculo_credito_mensal.Name = "ctl_base_calculo_credito_mensal";
            this.ctl_base_calculo_credito_mensal.ReadOnly = true;
            this.ctl_base_calculo_credito_mensal.Size = new System.Drawing.Size(87, 20);
            this.ctl_base_calculo_credito_mensal.TabIndex = 117;
            this.ctl_base_calculo_credito_mensal.Text = "0,00";
            this.ctl_base_calculo_credito_mensal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lbl_base_calculo_credito_mensal
            // 
            this.lbl_base_calculo_credito_mensal.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_base_calculo_credito_mensal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_base_calculo_credito_mensal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_base_calculo_credito_mensal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_base_calculo_credito_mensal.ForeColor = System.Drawing.Color.Black;
            this.lbl_base_calculo_credito_mensal.Location = new System.Drawing.Point(6, 118);
            this.lbl_base_calculo_credito_mensal.Name = "lbl_base_calculo_credito_mensal";
            this.lbl_base_calculo_credito_mensal.Size = new System.Drawing.Size(113, 20);
            this.lbl_base_calculo_credito_mensal.TabIndex = 118;
            this.lbl_base_calculo_credito_mensal.Text = "Base Crédito Mensal";
            this.lbl_base_calculo_credito_mensal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_aliquota_cofins
            // 
            this.ctl_aliquota_cofins.CustomFormat = "0:0";
            this.ctl_aliquota_cofins.Format = MaskedNumberFormat.Percent;
            this.ctl_aliquota_cofins.Location = new System.Drawing.Point(125, 196);
            this.ctl_aliquota_cofins.Name = "ctl_aliquota_cofins";
            this.ctl_aliquota_cofins.Size = new System.Drawing.Size(87, 20);
            this.ctl_aliquota_cofins.TabIndex = 123;
            this.ctl_aliquota_cofins.Text = "0,00%";
            this.ctl_aliquota_cofins.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ctl_aliquota_cofins.TextChanged += new System.EventHandler(this.ctl_aliquota_cofins_TextChanged);
            // 
            // lbl_aliquota_cofins
            // 
            this.lbl_aliquota_cofins.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_aliquota_cofins.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_aliquota_cofins.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_aliquota_cofins.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_aliquota_cofins.ForeColor = System.Drawing.Color.Black;
            this.lbl_aliquota_cofins.Location = new System.Drawing.Point(6, 196);
            this.lbl_aliquota_cofins.Name = "lbl_aliquota_cofins";
            this.lbl_aliquota_cofins.Size = new System.Drawing.Size(113, 20);
            this.lbl_aliquota_cofins.TabIndex = 124;
            this.lbl_aliquota_cofins.Text = "Alíquota COFINS";
            this.lbl_aliquota_cofins.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_valor_credito_pis
            // 
            this.ctl_valor_credito_pis.CustomFormat = "0:0";
            this.ctl_valor_credito_pis.Format = MaskedNumberFormat.Number;
            this.ctl_valor_credito_pis.Location = new System.Drawing.Point(125, 170);
            this.ctl_valor_credito_pis.Name = "ctl_valor_credito_pis";
            this.ctl_valor_credito_pis.ReadOnly = true;
            this.ctl_valor_credito_pis.Size = new System.Drawing.Size(87, 20);
            this.ctl_valor_credito_pis.TabIndex = 121;
            this.ctl_valor_credito_pis.Text = "0,00";
            this.ctl_valor_credito_pis.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lbl_valor_credito_pis
            // 
            this.lbl_valor_credito_pis.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_valor_credito_pis.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_valor_credito_pis.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_valor_credito_pis.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_valor_credito_pis.ForeColor = System.Drawing.Color.Black;
            this.lbl_valor_credito_pis.Location = new System.Drawing.Point(6, 170);
            this.lbl_valor_credito_pis.Name = "lbl_valor_credito_pis";
            this.lbl_valor_credito_pis.Size = new System.Drawing.Size(113, 20);
            this.lbl_valor_credito_pis.TabIndex = 122;
            this.lbl_valor_credito_pis.Text = "Valor PIS";
            this.lbl_valor_credito_pis.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_aliquota_pis
            // 
            this.ctl_aliquota_pis.CustomFormat = "0:0";
            this.ctl_aliquota_pis.Format = MaskedNumberFormat.Percent;
            this.ctl_aliquota_pis.Location = new System.Drawing.Point(125, 144);
            this.ctl_aliquota_pis.Name = "ctl_aliquota_pis";
            this.ctl_aliquota_pis.Size = new System.Drawing.Size(87, 20);
            this.ctl_aliquota_pis.TabIndex = 119;
            this.ctl_aliquota_pis.Text = "0,00%";
            this.ctl_aliquota_pis.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ctl_aliquota_pis.TextChanged += new System.EventHandler(this.ctl_aliquota_pis_TextChanged);
            // 
            // lbl_aliquota_pis
            // 
            this.lbl_aliquota_pis.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_aliquota_pis.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_aliquota_pis.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_aliquota_pis.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_aliquota_pis.ForeColor = System.Drawing.Color.Black;
            this.lbl_aliquota_pis.Location = new System.Drawing.Point(6, 144);
            this.lbl_aliquota_pis.Name = "lbl_aliquota_pis";
            this.lbl_aliquota_pis.Size = new System.Drawing.Size(113, 20);
            this.lbl_aliquota_pis.TabIndex = 120;
            this.lbl_aliquota_pis.Text = "Alíquota PIS";
            this.lbl_aliquota_pis.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_valor_credito_cofins
            // 
            this.ctl_valor_credito_cofins.CustomFormat = "0:0";
            this.ctl_valor_credito_cofins.Format = MaskedNumberFormat.Number;
            this.ctl_valor_credito_cofins.Location = new System.Drawing.Point(125, 222);
            this.ctl_valor_credito_cofins.Name = "ctl_valor_credito_cofins";
            this.ctl_valor_credito_cofins.ReadOnly = true;
            this.ctl_valor_credito_cofins.Size = new System.Drawing.Size(87, 20);
            this.ctl_valor_credito_cofins.TabIndex = 125;
            this.ctl_valor_credito_cofins.Text = "0,00";
            this.ctl_valor_credito_cofins.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lbl_valor_credito_cofins
            // 
            this.lbl_valor_credito_cofins.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_valor_credito_cofins.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_valor_credito_cofins.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_valor_credito_cofins.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_valor_credito_cofins.ForeColor = System.Drawing.Color.Black;
            this.lbl_valor_credito_cofins.Location = new System.Drawing.Point(6, 222);
            this.lbl_valor_credito_cofins.Name = "lbl_valor_credito_cofins";
            this.lbl_valor_credito_cofins.Size = new System.Drawing.Size(113, 20);
            this.lbl_valor_credito_cofins.TabIndex = 126;
            this.lbl_valor_credito_cofins.Text = "Valor Crédito COFINS";
            this.lbl_valor_credito_cofins.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.Red;
            this.label2.Location = new System.Drawing.Point(12, 258);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(483, 20);
            this.label2.TabIndex = 127;
            this.label2.Text = "OBS: Este crédito só poder aproveitando por empresa de Regime (Lucro Real)";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label2.UseCompatibleTextRendering = true;
            // 
            // FrmCreditoPressumidoEstoqueDetalhe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(637, 357);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.ctl_valor_credito_cofins);
            this.Controls.Add(this.lbl_valor_credito_cofins);
            this.Controls.Add(this.ctl_aliquota_cofins);
            this.Controls.Add(this.lbl_aliquota_cofins);
            this.Controls.Add(this.ctl_valor_credito_pis);
            this.Controls.Add(this.lbl_valor_credito_pis);
            this.Controls.Add(this.ctl_aliquota_pis);
            this.Controls.Add(this.lbl_aliquota_pis);
            this.Controls.Add(this.ctl_base_calculo_credito_mensal);
            this.Controls.Add(this.lbl_base_calculo_credito_mensal);
            this.Controls.Add(this.ctl_base_calculo_credito);
            this.Controls.Add(this.lbl_base_calculo_credito);
            this.Controls.Add(this.ctl_valor_total_estoque);
            this.Controls.Add(this.lbl_valor_total_estoque);
            this.Controls.Add(this.ctl_data_credito);
            this.Controls.Add(this.lbl_data_credito);
            this.Controls.Add(this.ctl_credito_pressumido_estoque_id);
            this.Controls.Add(this.lbl_credito_pressumido_estoque_id);
            this.Name = "FrmCreditoPressumidoEstoqueDetalhe";
            this.Text = "Crédito Presumido de Estoque";
            this.Load += new System.EventHandler(this.FrmCreditoPressumidoEstoqueDetalhe_Load);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.lbl_credito_pressumido_estoque_id, 0);
            this.Controls.SetChildIndex(this.ctl_credito_pressumido_estoque_id, 0);
            this.Controls.SetChildIndex(this.lbl_data_credito, 0);
            this.Controls.SetChildIndex(this.ctl_data_credito, 0);
            this.Controls.SetChildIndex(this.lbl_valor_total_estoque, 0);
            this.Controls.SetChildIndex(this.ctl_valor_total_estoque, 0);
            this.Controls.SetChildIndex(this.lbl_base_calculo_credito, 0);
            this.Controls.SetChildIndex(this.ctl_base_calculo_credito, 0);
            this.Controls.SetChildIndex(this.lbl_base_calculo_credito_mensal, 0);
            this.Controls.SetChildIndex(this.ctl_base_calculo_credito_mensal, 0);
            this.Controls.SetChildIndex(this.lbl_aliquota_pis, 0);
            this.Controls.SetChildIndex(this.ctl_aliquota_pis, 0);
            this.Controls.SetChildIndex(this.lbl_valor_credito_pis, 0);
            this.Controls.SetChildIndex(this.ctl_valor_credito_pis, 0);
            this.Controls.SetChildIndex(this.lbl_aliquota_cofins, 0);
            this.Controls.SetChildIndex(this.ctl_aliquota_cofins, 0);
            this.Controls.SetChildIndex(this.lbl_valor_credito_cofins, 0);
            this.Controls.SetChildIndex(this.ctl_valor_credito_cofins, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.MaskedTextBox ctl_data_credito;
        private System.Windows.Forms.Label lbl_data_credito;
        private System.Windows.Forms.TextBox ctl_credito_pressumido_estoque_id;
        private System.Windows.Forms.Label lbl_credito_pressumido_estoque_id;
        private MaskedNumber.MaskedNumber ctl_valor_total_estoque;
        private System.Windows.Forms.Label lbl_valor_total_estoque;
        private MaskedNumber.MaskedNumber ctl_base_calculo_credito;
        private System.Windows.Forms.Label lbl_base_calculo_credito;
        private MaskedNumber.MaskedNumber ctl_base_calculo_credito_mensal;
        private System.Windows.Forms.Label lbl_base_calculo_credito_mensal;
        private MaskedNumber.MaskedNumber ctl_aliquota_cofins;
        private System.Windows.Forms.Label lbl_aliquota_cofins;
        private MaskedNumber.MaskedNumber ctl_valor_credito_pis;
        private System.Windows.Forms.Label lbl_valor_credito_pis;
        private MaskedNumber.MaskedNumber ctl_aliquota_pis;
        private System.Windows.Forms.Label lbl_aliquota_pis;
        private MaskedNumber.MaskedNumber ctl_valor_credito_cofins;
        private System.Windows.Forms.Label lbl_valor_credito_cofins;
        private System.Windows.Forms.Label label2;
    }
}
