namespace FORMS
{
    partial class FrmImpressoraDetalhe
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
            this.ctl_setor_id = new System.Windows.Forms.ComboBox();
            this.lbl_setor = new System.Windows.Forms.Label();
            this.ctl_impressora_id = new System.Windows.Forms.TextBox();
            this.lbl_impressora_id = new System.Windows.Forms.Label();
            this.lbl_caminho_impressora = new System.Windows.Forms.Label();
            this.ctl_nome_impressora = new System.Windows.Forms.TextBox();
            this.lbl_nome_impressora = new System.Windows.Forms.Label();
            this.ctl_caminho_impressora = new System.Windows.Forms.ComboBox();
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
            this.panel1.Location = new System.Drawing.Point(1, 161);
            // 
            // btnExcluir
            // 
            this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
            // 
            // ctl_setor_id
            // 
            this.ctl_setor_id.FormattingEnabled = true;
            this.ctl_setor_id.Location = new System.Drawing.Point(105, 97);
            this.ctl_setor_id.Name = "ctl_setor_id";
            this.ctl_setor_id.Size = new System.Drawing.Size(244, 21);
            this.ctl_setor_id.TabIndex = 242;
            // 
            // lbl_setor
            // 
            this.lbl_setor.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_setor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_setor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_setor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_setor.ForeColor = System.Drawing.Color.Black;
            this.lbl_setor.Location = new System.Drawing.Point(10, 98);
            this.lbl_setor.Name = "lbl_setor";
            this.lbl_setor.Size = new System.Drawing.Size(91, 20);
            this.lbl_setor.TabIndex = 241;
            this.lbl_setor.Text = "Setor";
            this.lbl_setor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_impressora_id
            // 
            this.ctl_impressora_id.Enabled = false;
            this.ctl_impressora_id.Location = new System.Drawing.Point(105, 12);
            this.ctl_impressora_id.Name = "ctl_impressora_id";
            this.ctl_impressora_id.Size = new System.Drawing.Size(48, 20);
            this.ctl_impressora_id.TabIndex = 239;
            this.ctl_impressora_id.TextChanged += new System.EventHandler(this.ctl_impressora_id_TextChanged);
            this.ctl_impressora_id.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_impressora_id_KeyPress);
            // 
            // lbl_impressora_id
            // 
            this.lbl_impressora_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_impressora_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_impressora_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_impressora_id.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_impressora_id.Location = new System.Drawing.Point(10, 12);
            this.lbl_impressora_id.Name = "lbl_impressora_id";
            this.lbl_impressora_id.Size = new System.Drawing.Size(89, 20);
            this.lbl_impressora_id.TabIndex = 240;
            this.lbl_impressora_id.Text = "Código";
            this.lbl_impressora_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_caminho_impressora
            // 
            this.lbl_caminho_impressora.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_caminho_impressora.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_caminho_impressora.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_caminho_impressora.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_caminho_impressora.ForeColor = System.Drawing.Color.Black;
            this.lbl_caminho_impressora.Location = new System.Drawing.Point(10, 67);
            this.lbl_caminho_impressora.Name = "lbl_caminho_impressora";
            this.lbl_caminho_impressora.Size = new System.Drawing.Size(93, 20);
            this.lbl_caminho_impressora.TabIndex = 243;
            this.lbl_caminho_impressora.Text = "Impressora";
            this.lbl_caminho_impressora.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbl_caminho_impressora.Click += new System.EventHandler(this.lbl_caminho_impressora_Click);
            // 
            // ctl_nome_impressora
            // 
            this.ctl_nome_impressora.BackColor = System.Drawing.Color.White;
            this.ctl_nome_impressora.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_nome_impressora.Location = new System.Drawing.Point(105, 40);
            this.ctl_nome_impressora.MaxLength = 60;
            this.ctl_nome_impressora.Name = "ctl_nome_impressora";
            this.ctl_nome_impressora.Size = new System.Drawing.Size(244, 20);
            this.ctl_nome_impressora.TabIndex = 246;
            // 
            // lbl_nome_impressora
            // 
            this.lbl_nome_impressora.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_nome_impressora.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_nome_impressora.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_nome_impressora.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_nome_impressora.ForeColor = System.Drawing.Color.Black;
            this.lbl_nome_impressora.Location = new System.Drawing.Point(8, 40);
            this.lbl_nome_impressora.Name = "lbl_nome_impressora";
            this.lbl_nome_impressora.Size = new System.Drawing.Size(93, 20);
            this.lbl_nome_impressora.TabIndex = 245;
            this.lbl_nome_impressora.Text = "Descrição";
            this.lbl_nome_impressora.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_caminho_impressora
            // 
            this.ctl_caminho_impressora.FormattingEnabled = true;
            this.ctl_caminho_impressora.Location = new System.Drawing.Point(105, 66);
            this.ctl_caminho_impressora.Name = "ctl_caminho_impressora";
            this.ctl_caminho_impressora.Size = new System.Drawing.Size(472, 21);
            this.ctl_caminho_impressora.TabIndex = 247;
            // 
            // FrmImpressoraDetalhe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(637, 211);
            this.Controls.Add(this.ctl_caminho_impressora);
            this.Controls.Add(this.ctl_nome_impressora);
            this.Controls.Add(this.lbl_nome_impressora);
            this.Controls.Add(this.lbl_caminho_impressora);
            this.Controls.Add(this.ctl_setor_id);
            this.Controls.Add(this.lbl_setor);
            this.Controls.Add(this.ctl_impressora_id);
            this.Controls.Add(this.lbl_impressora_id);
            this.Name = "FrmImpressoraDetalhe";
            this.Load += new System.EventHandler(this.FrmImpressoraDetalhe_Load);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.lbl_impressora_id, 0);
            this.Controls.SetChildIndex(this.ctl_impressora_id, 0);
            this.Controls.SetChildIndex(this.lbl_setor, 0);
            this.Controls.SetChildIndex(this.ctl_setor_id, 0);
            this.Controls.SetChildIndex(this.lbl_caminho_impressora, 0);
            this.Controls.SetChildIndex(this.lbl_nome_impressora, 0);
            this.Controls.SetChildIndex(this.ctl_nome_impressora, 0);
            this.Controls.SetChildIndex(this.ctl_caminho_impressora, 0);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ComboBox ctl_setor_id;
        private System.Windows.Forms.Label lbl_setor;
        private System.Windows.Forms.TextBox ctl_impressora_id;
        private System.Windows.Forms.Label lbl_impressora_id;
        private System.Windows.Forms.Label lbl_caminho_impressora;
        private System.Windows.Forms.TextBox ctl_nome_impressora;
        private System.Windows.Forms.Label lbl_nome_impressora;
        private System.Windows.Forms.ComboBox ctl_caminho_impressora;
    }
}
