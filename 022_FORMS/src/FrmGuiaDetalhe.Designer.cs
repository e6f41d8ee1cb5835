namespace FORMS
{
    partial class FrmGuiaDetalhe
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
            this.ctl_nome = new System.Windows.Forms.TextBox();
            this.lbl_nome = new System.Windows.Forms.Label();
            this.ctl_guia_id = new System.Windows.Forms.TextBox();
            this.lbl_guia_id = new System.Windows.Forms.Label();
            this.ctl_telefone = new System.Windows.Forms.TextBox();
            this.lbl_telefone = new System.Windows.Forms.Label();
            this.lbl_comissao = new System.Windows.Forms.Label();
            this.ctl_comissao = new MaskedNumber.MaskedNumber();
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
            this.panel1.Location = new System.Drawing.Point(1, 145);
            // 
            // btnExcluir
            // 
            this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
            // 
            // ctl_nome
            // 
            this.ctl_nome.BackColor = System.Drawing.Color.White;
            this.ctl_nome.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_nome.Location = new System.Drawing.Point(105, 39);
            this.ctl_nome.MaxLength = 60;
            this.ctl_nome.Name = "ctl_nome";
            this.ctl_nome.Size = new System.Drawing.Size(244, 20);
            this.ctl_nome.TabIndex = 256;
            // 
            // lbl_nome
            // 
            this.lbl_nome.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_nome.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_nome.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_nome.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_nome.ForeColor = System.Drawing.Color.Black;
            this.lbl_nome.Location = new System.Drawing.Point(8, 39);
            this.lbl_nome.Name = "lbl_nome";
            this.lbl_nome.Size = new System.Drawing.Size(93, 20);
            this.lbl_nome.TabIndex = 255;
            this.lbl_nome.Text = "Nome";
            this.lbl_nome.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_guia_id
            // 
            this.ctl_guia_id.Enabled = false;
            this.ctl_guia_id.Location = new System.Drawing.Point(105, 11);
            this.ctl_guia_id.Name = "ctl_guia_id";
            this.ctl_guia_id.Size = new System.Drawing.Size(48, 20);
            this.ctl_guia_id.TabIndex = 253;
            this.ctl_guia_id.TextChanged += new System.EventHandler(this.ctl_guia_id_TextChanged);
            this.ctl_guia_id.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_guia_id_KeyPress);
            // 
            // lbl_guia_id
            // 
            this.lbl_guia_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_guia_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_guia_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_guia_id.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_guia_id.Location = new System.Drawing.Point(10, 11);
            this.lbl_guia_id.Name = "lbl_guia_id";
            this.lbl_guia_id.Size = new System.Drawing.Size(89, 20);
            this.lbl_guia_id.TabIndex = 254;
            this.lbl_guia_id.Text = "Código";
            this.lbl_guia_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_telefone
            // 
            this.ctl_telefone.BackColor = System.Drawing.Color.White;
            this.ctl_telefone.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_telefone.Location = new System.Drawing.Point(105, 65);
            this.ctl_telefone.MaxLength = 60;
            this.ctl_telefone.Name = "ctl_telefone";
            this.ctl_telefone.Size = new System.Drawing.Size(244, 20);
            this.ctl_telefone.TabIndex = 258;
            // 
            // lbl_telefone
            // 
            this.lbl_telefone.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_telefone.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_telefone.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_telefone.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_telefone.ForeColor = System.Drawing.Color.Black;
            this.lbl_telefone.Location = new System.Drawing.Point(8, 65);
            this.lbl_telefone.Name = "lbl_telefone";
            this.lbl_telefone.Size = new System.Drawing.Size(93, 20);
            this.lbl_telefone.TabIndex = 257;
            this.lbl_telefone.Text = "Telefone";
            this.lbl_telefone.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_comissao
            // 
            this.lbl_comissao.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_comissao.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_comissao.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_comissao.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_comissao.ForeColor = System.Drawing.Color.Black;
            this.lbl_comissao.Location = new System.Drawing.Point(8, 91);
            this.lbl_comissao.Name = "lbl_comissao";
            this.lbl_comissao.Size = new System.Drawing.Size(93, 20);
            this.lbl_comissao.TabIndex = 259;
            this.lbl_comissao.Text = "Comissão";
            this.lbl_comissao.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_comissao
            // 
            this.ctl_comissao.CustomFormat = "0:0";
            this.ctl_comissao.Format = MaskedNumber.MaskedNumberFormat.Percent;
            this.ctl_comissao.Location = new System.Drawing.Point(107, 92);
            this.ctl_comissao.Name = "ctl_comissao";
            this.ctl_comissao.Size = new System.Drawing.Size(61, 20);
            this.ctl_comissao.TabIndex = 261;
            this.ctl_comissao.Text = "0,00%";
            this.ctl_comissao.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // FrmGuiaDetalhe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(637, 195);
            this.Controls.Add(this.ctl_comissao);
            this.Controls.Add(this.lbl_comissao);
            this.Controls.Add(this.ctl_telefone);
            this.Controls.Add(this.lbl_telefone);
            this.Controls.Add(this.ctl_nome);
            this.Controls.Add(this.lbl_nome);
            this.Controls.Add(this.ctl_guia_id);
            this.Controls.Add(this.lbl_guia_id);
            this.Name = "FrmGuiaDetalhe";
            this.Text = "Guia";
            this.Load += new System.EventHandler(this.FrmGuiaDetalhe_Load);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.lbl_guia_id, 0);
            this.Controls.SetChildIndex(this.ctl_guia_id, 0);
            this.Controls.SetChildIndex(this.lbl_nome, 0);
            this.Controls.SetChildIndex(this.ctl_nome, 0);
            this.Controls.SetChildIndex(this.lbl_telefone, 0);
            this.Controls.SetChildIndex(this.ctl_telefone, 0);
            this.Controls.SetChildIndex(this.lbl_comissao, 0);
            this.Controls.SetChildIndex(this.ctl_comissao, 0);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox ctl_nome;
        private System.Windows.Forms.Label lbl_nome;
        private System.Windows.Forms.TextBox ctl_guia_id;
        private System.Windows.Forms.Label lbl_guia_id;
        private System.Windows.Forms.TextBox ctl_telefone;
        private System.Windows.Forms.Label lbl_telefone;
        private System.Windows.Forms.Label lbl_comissao;
        private MaskedNumber.MaskedNumber ctl_comissao;
    }
}
