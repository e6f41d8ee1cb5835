namespace FORMS
{
    partial class FrmMesaDetalhe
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
            this.ctl_mesa_id = new System.Windows.Forms.TextBox();
            this.lbl_empresa_id = new System.Windows.Forms.Label();
            this.ctl_consumacao_minina = new MaskedNumber.MaskedNumber();
            this.lbl_consumacao_minina = new System.Windows.Forms.Label();
            this.ctl_taxa_servico = new MaskedNumber.MaskedNumber();
            this.label1 = new System.Windows.Forms.Label();
            this.ctl_couvert = new MaskedNumber.MaskedNumber();
            this.lbl_couvert = new System.Windows.Forms.Label();
            this.ctl_atendimento_balcao = new System.Windows.Forms.CheckBox();
            this.ctl_setor_id = new System.Windows.Forms.ComboBox();
            this.lbl_setor = new System.Windows.Forms.Label();
            this.ctl_nome_mesa = new System.Windows.Forms.TextBox();
            this.lbl_nome_mesa = new System.Windows.Forms.Label();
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
            this.panel1.Location = new System.Drawing.Point(1, 181);
            // 
            // btnExcluir
            // 
            this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
            // 
            // ctl_mesa_id
            // 
            this.ctl_mesa_id.Enabled = false;
            this.ctl_mesa_id.Location = new System.Drawing.Point(101, 9);
            this.ctl_mesa_id.Name = "ctl_mesa_id";
            this.ctl_mesa_id.Size = new System.Drawing.Size(48, 20);
            this.ctl_mesa_id.TabIndex = 80;
            this.ctl_mesa_id.TextChanged += new System.EventHandler(this.ctl_mesa_id_TextChanged);
            this.ctl_mesa_id.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_mesa_id_KeyPress);
            // 
            // lbl_empresa_id
            // 
            this.lbl_empresa_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_empresa_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_empresa_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_empresa_id.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_empresa_id.Location = new System.Drawing.Point(6, 9);
            this.lbl_empresa_id.Name = "lbl_empresa_id";
            this.lbl_empresa_id.Size = new System.Drawing.Size(89, 20);
            this.lbl_empresa_id.TabIndex = 81;
            this.lbl_empresa_id.Text = "Código";
            this.lbl_empresa_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_consumacao_minina
            // 
            this.ctl_consumacao_minina.CustomFormat = "0:0";
            this.ctl_consumacao_minina.Format = MaskedNumber.MaskedNumberFormat.Decimal;
            this.ctl_consumacao_minina.Location = new System.Drawing.Point(101, 88);
            this.ctl_consumacao_minina.Name = "ctl_consumacao_minina";
            this.ctl_consumacao_minina.Size = new System.Drawing.Size(87, 20);
            this.ctl_consumacao_minina.TabIndex = 210;
            this.ctl_consumacao_minina.Text = "0,00";
            this.ctl_consumacao_minina.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lbl_consumacao_minina
            // 
            this.lbl_consumacao_minina.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_consumacao_minina.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_consumacao_minina.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_consumacao_minina.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_consumacao_minina.ForeColor = System.Drawing.Color.Black;
            this.lbl_consumacao_minina.Location = new System.Drawing.Point(6, 89);
            this.lbl_consumacao_minina.Name = "lbl_consumacao_minina";
            this.lbl_consumacao_minina.Size = new System.Drawing.Size(91, 19);
            this.lbl_consumacao_minina.TabIndex = 211;
            this.lbl_consumacao_minina.Text = "Consumação";
            this.lbl_consumacao_minina.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_taxa_servico
            // 
            this.ctl_taxa_servico.CustomFormat = "0:0";
            this.ctl_taxa_servico.Format = MaskedNumber.MaskedNumberFormat.Decimal;
            this.ctl_taxa_servico.Location = new System.Drawing.Point(101, 114);
            this.ctl_taxa_servico.Name = "ctl_taxa_servico";
            this.ctl_taxa_servico.Size = new System.Drawing.Size(87, 20);
            this.ctl_taxa_servico.TabIndex = 212;
            this.ctl_taxa_servico.Text = "0,00";
            this.ctl_taxa_servico.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(6, 114);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(91, 19);
            this.label1.TabIndex = 213;
            this.label1.Text = "Taxa de Servico";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_couvert
            // 
            this.ctl_couvert.CustomFormat = "0:0";
            this.ctl_couvert.Format = MaskedNumber.MaskedNumberFormat.Decimal;
            this.ctl_couvert.Location = new System.Drawing.Point(101, 140);
            this.ctl_couvert.Name = "ctl_couvert";
            this.ctl_couvert.Size = new System.Drawing.Size(87, 20);
            this.ctl_couvert.TabIndex = 214;
            this.ctl_couvert.Text = "0,00";
            this.ctl_couvert.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lbl_couvert
            // 
            this.lbl_couvert.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_couvert.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_couvert.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_couvert.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_couvert.ForeColor = System.Drawing.Color.Black;
            this.lbl_couvert.Location = new System.Drawing.Point(5, 141);
            this.lbl_couvert.Name = "lbl_couvert";
            this.lbl_couvert.Size = new System.Drawing.Size(94, 19);
            this.lbl_couvert.TabIndex = 215;
            this.lbl_couvert.Text = "Couvert";
            this.lbl_couvert.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_atendimento_balcao
            // 
            this.ctl_atendimento_balcao.AutoSize = true;
            this.ctl_atendimento_balcao.Location = new System.Drawing.Point(204, 143);
            this.ctl_atendimento_balcao.Name = "ctl_atendimento_balcao";
            this.ctl_atendimento_balcao.Size = new System.Drawing.Size(121, 17);
            this.ctl_atendimento_balcao.TabIndex = 236;
            this.ctl_atendimento_balcao.Text = "Atendimento Balcão";
            this.ctl_atendimento_balcao.UseVisualStyleBackColor = true;
            // 
            // ctl_setor_id
            // 
            this.ctl_setor_id.FormattingEnabled = true;
            this.ctl_setor_id.Location = new System.Drawing.Point(101, 61);
            this.ctl_setor_id.Name = "ctl_setor_id";
            this.ctl_setor_id.Size = new System.Drawing.Size(244, 21);
            this.ctl_setor_id.TabIndex = 238;
            // 
            // lbl_setor
            // 
            this.lbl_setor.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_setor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_setor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_setor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_setor.ForeColor = System.Drawing.Color.Black;
            this.lbl_setor.Location = new System.Drawing.Point(6, 62);
            this.lbl_setor.Name = "lbl_setor";
            this.lbl_setor.Size = new System.Drawing.Size(91, 20);
            this.lbl_setor.TabIndex = 237;
            this.lbl_setor.Text = "Setor";
            this.lbl_setor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_nome_mesa
            // 
            this.ctl_nome_mesa.Location = new System.Drawing.Point(101, 35);
            this.ctl_nome_mesa.Name = "ctl_nome_mesa";
            this.ctl_nome_mesa.Size = new System.Drawing.Size(244, 20);
            this.ctl_nome_mesa.TabIndex = 239;
            // 
            // lbl_nome_mesa
            // 
            this.lbl_nome_mesa.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_nome_mesa.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_nome_mesa.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_nome_mesa.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_nome_mesa.Location = new System.Drawing.Point(6, 35);
            this.lbl_nome_mesa.Name = "lbl_nome_mesa";
            this.lbl_nome_mesa.Size = new System.Drawing.Size(89, 20);
            this.lbl_nome_mesa.TabIndex = 240;
            this.lbl_nome_mesa.Text = "Mesa";
            this.lbl_nome_mesa.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FrmMesaDetalhe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(637, 231);
            this.Controls.Add(this.ctl_nome_mesa);
            this.Controls.Add(this.lbl_nome_mesa);
            this.Controls.Add(this.ctl_setor_id);
            this.Controls.Add(this.lbl_setor);
            this.Controls.Add(this.ctl_atendimento_balcao);
            this.Controls.Add(this.ctl_couvert);
            this.Controls.Add(this.lbl_couvert);
            this.Controls.Add(this.ctl_taxa_servico);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ctl_consumacao_minina);
            this.Controls.Add(this.lbl_consumacao_minina);
            this.Controls.Add(this.ctl_mesa_id);
            this.Controls.Add(this.lbl_empresa_id);
            this.Name = "FrmMesaDetalhe";
            this.Text = "Mesa";
            this.Load += new System.EventHandler(this.FrmMesaDetalhe_Load);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.lbl_empresa_id, 0);
            this.Controls.SetChildIndex(this.ctl_mesa_id, 0);
            this.Controls.SetChildIndex(this.lbl_consumacao_minina, 0);
            this.Controls.SetChildIndex(this.ctl_consumacao_minina, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.ctl_taxa_servico, 0);
            this.Controls.SetChildIndex(this.lbl_couvert, 0);
            this.Controls.SetChildIndex(this.ctl_couvert, 0);
            this.Controls.SetChildIndex(this.ctl_atendimento_balcao, 0);
            this.Controls.SetChildIndex(this.lbl_setor, 0);
            this.Controls.SetChildIndex(this.ctl_setor_id, 0);
            this.Controls.SetChildIndex(this.lbl_nome_mesa, 0);
            this.Controls.SetChildIndex(this.ctl_nome_mesa, 0);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.TextBox ctl_mesa_id;
        private System.Windows.Forms.Label lbl_empresa_id;
        private MaskedNumber.MaskedNumber ctl_consumacao_minina;
        private System.Windows.Forms.Label lbl_consumacao_minina;
        private MaskedNumber.MaskedNumber ctl_taxa_servico;
        private System.Windows.Forms.Label label1;
        private MaskedNumber.MaskedNumber ctl_couvert;
        private System.Windows.Forms.Label lbl_couvert;
        private System.Windows.Forms.CheckBox ctl_atendimento_balcao;
        private System.Windows.Forms.ComboBox ctl_setor_id;
        private System.Windows.Forms.Label lbl_setor;
        private System.Windows.Forms.TextBox ctl_nome_mesa;
        private System.Windows.Forms.Label lbl_nome_mesa;
    }
}
