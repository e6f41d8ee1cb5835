namespace FORMS
{
    partial class FrmSetorDetalhe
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
            this.ctl_setor_id = new System.Windows.Forms.TextBox();
            this.lbl_setor_id = new System.Windows.Forms.Label();
            this.ctl_nome_setor = new System.Windows.Forms.TextBox();
            this.lbl_nome_setor = new System.Windows.Forms.Label();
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
            this.panel1.Location = new System.Drawing.Point(1, 94);
            // 
            // btnExcluir
            // 
            this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
            // 
            // ctl_setor_id
            // 
            this.ctl_setor_id.Enabled = false;
            this.ctl_setor_id.Location = new System.Drawing.Point(58, 21);
            this.ctl_setor_id.Name = "ctl_setor_id";
            this.ctl_setor_id.Size = new System.Drawing.Size(48, 20);
            this.ctl_setor_id.TabIndex = 82;
            this.ctl_setor_id.TextChanged += new System.EventHandler(this.ctl_setor_id_TextChanged);
            this.ctl_setor_id.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_setor_id_KeyPress);
            // 
            // lbl_setor_id
            // 
            this.lbl_setor_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_setor_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_setor_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_setor_id.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_setor_id.Location = new System.Drawing.Point(6, 20);
            this.lbl_setor_id.Name = "lbl_setor_id";
            this.lbl_setor_id.Size = new System.Drawing.Size(46, 20);
            this.lbl_setor_id.TabIndex = 83;
            this.lbl_setor_id.Text = "Código";
            this.lbl_setor_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_nome_setor
            // 
            this.ctl_nome_setor.BackColor = System.Drawing.Color.White;
            this.ctl_nome_setor.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_nome_setor.Location = new System.Drawing.Point(58, 52);
            this.ctl_nome_setor.MaxLength = 60;
            this.ctl_nome_setor.Name = "ctl_nome_setor";
            this.ctl_nome_setor.Size = new System.Drawing.Size(365, 20);
            this.ctl_nome_setor.TabIndex = 85;
            // 
            // lbl_nome_setor
            // 
            this.lbl_nome_setor.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_nome_setor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_nome_setor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_nome_setor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_nome_setor.ForeColor = System.Drawing.Color.Black;
            this.lbl_nome_setor.Location = new System.Drawing.Point(8, 52);
            this.lbl_nome_setor.Name = "lbl_nome_setor";
            this.lbl_nome_setor.Size = new System.Drawing.Size(44, 20);
            this.lbl_nome_setor.TabIndex = 84;
            this.lbl_nome_setor.Text = "Setor";
            this.lbl_nome_setor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FrmSetorDetalhe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(637, 144);
            this.Controls.Add(this.ctl_nome_setor);
            this.Controls.Add(this.lbl_nome_setor);
            this.Controls.Add(this.ctl_setor_id);
            this.Controls.Add(this.lbl_setor_id);
            this.Name = "FrmSetorDetalhe";
            this.Load += new System.EventHandler(this.FrmSetorDetalhe_Load);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.lbl_setor_id, 0);
            this.Controls.SetChildIndex(this.ctl_setor_id, 0);
            this.Controls.SetChildIndex(this.lbl_nome_setor, 0);
            this.Controls.SetChildIndex(this.ctl_nome_setor, 0);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox ctl_setor_id;
        private System.Windows.Forms.Label lbl_setor_id;
        private System.Windows.Forms.TextBox ctl_nome_setor;
        private System.Windows.Forms.Label lbl_nome_setor;
    }
}
