namespace FINANCEIRO
{
    partial class FrmRegistroSpedVendaCartaoDetalhe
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.ctl_registro_1600_id = new System.Windows.Forms.TextBox();
            this.lbl_registro_1600_id = new System.Windows.Forms.Label();
            this.ctl_valor_debito = new MaskedNumber.MaskedNumber();
            this.ctl_valor_credito = new MaskedNumber.MaskedNumber();
            this.lbl_valor_debito = new System.Windows.Forms.Label();
            this.lbl_valor_credito = new System.Windows.Forms.Label();
            this.lbl_data_movimento = new System.Windows.Forms.Label();
            this.ctl_data_movimento = new System.Windows.Forms.MaskedTextBox();
            this.button6 = new System.Windows.Forms.Button();
            this.txtFornecedor = new System.Windows.Forms.TextBox();
            this.ctl_fornecedor_id = new System.Windows.Forms.TextBox();
            this.lbl_fornecedor_id = new System.Windows.Forms.Label();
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
            // btnExcluir
            // 
            this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
            // 
            // ctl_registro_1600_id
            // 
            this.ctl_registro_1600_id.Enabled = false;
            this.ctl_registro_1600_id.Location = new System.Drawing.Point(159, 33);
            this.ctl_registro_1600_id.Name = "ctl_registro_1600_id";
            this.ctl_registro_1600_id.Size = new System.Drawing.Size(48, 20);
            this.ctl_registro_1600_id.TabIndex = 33;
            this.ctl_registro_1600_id.Tag = "0";
            this.ctl_registro_1600_id.TextChanged += new System.EventHandler(this.ctl_registro_1600_id_TextChanged);
            // 
            // lbl_registro_1600_id
            // 
            this.lbl_registro_1600_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_registro_1600_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_registro_1600_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_registro_1600_id.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_registro_1600_id.Location = new System.Drawing.Point(36, 32);
            this.lbl_registro_1600_id.Name = "lbl_registro_1600_id";
            this.lbl_registro_1600_id.Size = new System.Drawing.Size(117, 20);
            this.lbl_registro_1600_id.TabIndex = 34;
            this.lbl_registro_1600_id.Text = "Id";
            this.lbl_registro_1600_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_valor_debito
            // 
            this.ctl_valor_debito.CustomFormat = "0:0";
            this.ctl_valor_debito.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_valor_debito.Format = MaskedNumber.MaskedNumberFormat.Decimal;
            this.ctl_valor_debito.Location = new System.Drawing.Point(159, 112);
            this.ctl_valor_debito.Name = "ctl_valor_debito";
            this.ctl_valor_debito.Size = new System.Drawing.Size(72, 20);
            this.ctl_valor_debito.TabIndex = 107;
            this.ctl_valor_debito.Text = "0,00";
            this.ctl_valor_debito.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ctl_valor_credito
            // 
            this.ctl_valor_credito.CustomFormat = "0:0";
            this.ctl_valor_credito.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_valor_credito.Format = MaskedNumber.MaskedNumberFormat.Decimal;
            this.ctl_valor_credito.Location = new System.Drawing.Point(159, 138);
            this.ctl_valor_credito.Name = "ctl_valor_credito";
            this.ctl_valor_credito.Size = new System.Drawing.Size(72, 20);
            this.ctl_valor_credito.TabIndex = 108;
            this.ctl_valor_credito.Text = "0,00";
            this.ctl_valor_credito.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lbl_valor_debito
            // 
            this.lbl_valor_debito.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_valor_debito.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_valor_debito.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_valor_debito.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_valor_debito.Location = new System.Drawing.Point(36, 111);
            this.lbl_valor_debito.Name = "lbl_valor_debito";
            this.lbl_valor_debito.Size = new System.Drawing.Size(117, 20);
            this.lbl_valor_debito.TabIndex = 109;
            this.lbl_valor_debito.Text = "Cartão Débito";
            this.lbl_valor_debito.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_valor_credito
            // 
            this.lbl_valor_credito.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_valor_credito.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_valor_credito.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_valor_credito.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_valor_credito.Location = new System.Drawing.Point(36, 138);
            this.lbl_valor_credito.Name = "lbl_valor_credito";
            this.lbl_valor_credito.Size = new System.Drawing.Size(117, 20);
            this.lbl_valor_credito.TabIndex = 110;
            this.lbl_valor_credito.Text = "Cartão Crédito";
            this.lbl_valor_credito.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_data_movimento
            // 
            this.lbl_data_movimento.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_data_movimento.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_data_movimento.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_data_movimento.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_data_movimento.ForeColor = System.Drawing.Color.Black;
            this.lbl_data_movimento.Location = new System.Drawing.Point(36, 59);
            this.lbl_data_movimento.Name = "lbl_data_movimento";
            this.lbl_data_movimento.Size = new System.Drawing.Size(117, 20);
            this.lbl_data_movimento.TabIndex = 112;
            this.lbl_data_movimento.Text = "Data";
            this.lbl_data_movimento.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_data_movimento
            // 
            this.ctl_data_movimento.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_data_movimento.Location = new System.Drawing.Point(159, 59);
            this.ctl_data_movimento.Mask = "00/00/0000";
            this.ctl_data_movimento.Name = "ctl_data_movimento";
            this.ctl_data_movimento.Size = new System.Drawing.Size(69, 20);
            this.ctl_data_movimento.TabIndex = 111;
            this.ctl_data_movimento.ValidatingType = typeof(System.DateTime);
            // 
            // button6
            // 
            this.button6.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.button6.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button6.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.button6.Location = new System.Drawing.Point(565, 85);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(41, 21);
            this.button6.TabIndex = 1572;
            this.button6.TabStop = false;
            this.button6.Text = "F2 ";
            this.button6.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.button6.UseVisualStyleBackColor = true;
            // 
            // txtFornecedor
            // 
            this.txtFornecedor.ForeColor = System.Drawing.Color.Black;
            this.txtFornecedor.Location = new System.Drawing.Point(229, 85);
            this.txtFornecedor.Name = "txtFornecedor";
            this.txtFornecedor.Size = new System.Drawing.Size(330, 20);
            this.txtFornecedor.TabIndex = 1570;
            this.txtFornecedor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtFornecedor_KeyDown);
            // 
            // ctl_fornecedor_id
            // 
            this.ctl_fornecedor_id.Location = new System.Drawing.Point(159, 85);
            this.ctl_fornecedor_id.Name = "ctl_fornecedor_id";
            this.ctl_fornecedor_id.Size = new System.Drawing.Size(64, 20);
            this.ctl_fornecedor_id.TabIndex = 1569;
            this.ctl_fornecedor_id.TextChanged += new System.EventHandler(this.ctl_fornecedor_id_TextChanged);
            // 
            // lbl_fornecedor_id
            // 
            this.lbl_fornecedor_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_fornecedor_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_fornecedor_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_fornecedor_id.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_fornecedor_id.Location = new System.Drawing.Point(36, 84);
            this.lbl_fornecedor_id.Name = "lbl_fornecedor_id";
            this.lbl_fornecedor_id.Size = new System.Drawing.Size(117, 20);
            this.lbl_fornecedor_id.TabIndex = 1573;
            this.lbl_fornecedor_id.Text = "Administradora";
            this.lbl_fornecedor_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FrmRegistroSpedVendaCartaoDetalhe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(637, 230);
            this.Controls.Add(this.lbl_fornecedor_id);
            this.Controls.Add(this.button6);
            this.Controls.Add(this.txtFornecedor);
            this.Controls.Add(this.ctl_fornecedor_id);
            this.Controls.Add(this.lbl_data_movimento);
            this.Controls.Add(this.ctl_data_movimento);
            this.Controls.Add(this.lbl_valor_credito);
            this.Controls.Add(this.lbl_valor_debito);
            this.Controls.Add(this.ctl_valor_credito);
            this.Controls.Add(this.ctl_valor_debito);
            this.Controls.Add(this.ctl_registro_1600_id);
            this.Controls.Add(this.lbl_registro_1600_id);
            this.Name = "FrmRegistroSpedVendaCartaoDetalhe";
            this.Text = "FrmRegistroSpedVendaCartaoDetalhe";
            this.Load += new System.EventHandler(this.FrmRegistroSpedVendaCartaoDetalhe_Load);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.lbl_registro_1600_id, 0);
            this.Controls.SetChildIndex(this.ctl_registro_1600_id, 0);
            this.Controls.SetChildIndex(this.ctl_valor_debito, 0);
            this.Controls.SetChildIndex(this.ctl_valor_credito, 0);
            this.Controls.SetChildIndex(this.lbl_valor_debito, 0);
            this.Controls.SetChildIndex(this.lbl_valor_credito, 0);
            this.Controls.SetChildIndex(this.ctl_data_movimento, 0);
            this.Controls.SetChildIndex(this.lbl_data_movimento, 0);
            this.Controls.SetChildIndex(this.ctl_fornecedor_id, 0);
            this.Controls.SetChildIndex(this.txtFornecedor, 0);
            this.Controls.SetChildIndex(this.button6, 0);
            this.Controls.SetChildIndex(this.lbl_fornecedor_id, 0);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TextBox ctl_registro_1600_id;
        private System.Windows.Forms.Label lbl_registro_1600_id;
        private MaskedNumber.MaskedNumber ctl_valor_debito;
        private MaskedNumber.MaskedNumber ctl_valor_credito;
        private System.Windows.Forms.Label lbl_valor_debito;
        private System.Windows.Forms.Label lbl_valor_credito;
        private System.Windows.Forms.Label lbl_data_movimento;
        private System.Windows.Forms.MaskedTextBox ctl_data_movimento;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.TextBox txtFornecedor;
        private System.Windows.Forms.TextBox ctl_fornecedor_id;
        private System.Windows.Forms.Label lbl_fornecedor_id;
    }
}
