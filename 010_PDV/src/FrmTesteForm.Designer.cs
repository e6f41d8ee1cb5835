namespace PDV
{
    partial class FrmTesteForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TextBox ctl_teste_form_nome;
        private System.Windows.Forms.Label lbl_teste_form_nome;
        private System.Windows.Forms.TextBox ctl_teste_form_id;
        private System.Windows.Forms.Label lbl_teste_form_id;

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
            this.ctl_teste_form_nome = new System.Windows.Forms.TextBox();
            this.lbl_teste_form_nome = new System.Windows.Forms.Label();
            this.ctl_teste_form_id = new System.Windows.Forms.TextBox();
            this.lbl_teste_form_id = new System.Windows.Forms.Label();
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
            this.panel1.Location = new System.Drawing.Point(1, 118);
            // 
            // btnExcluir
            // 
            this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
            // 
            // ctl_teste_form_nome
            // 
            this.ctl_teste_form_nome.BackColor = System.Drawing.Color.White;
            this.ctl_teste_form_nome.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_teste_form_nome.Location = new System.Drawing.Point(95, 63);
            this.ctl_teste_form_nome.MaxLength = 60;
            this.ctl_teste_form_nome.Name = "ctl_teste_form_nome";
            this.ctl_teste_form_nome.Size = new System.Drawing.Size(365, 20);
            this.ctl_teste_form_nome.TabIndex = 35;
            // 
            // lbl_teste_form_nome
            // 
            this.lbl_teste_form_nome.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_teste_form_nome.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_teste_form_nome.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_teste_form_nome.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lbl_teste_form_nome.ForeColor = System.Drawing.Color.Black;
            this.lbl_teste_form_nome.Location = new System.Drawing.Point(26, 63);
            this.lbl_teste_form_nome.Name = "lbl_teste_form_nome";
            this.lbl_teste_form_nome.Size = new System.Drawing.Size(63, 20);
            this.lbl_teste_form_nome.TabIndex = 37;
            this.lbl_teste_form_nome.Text = "Descrição";
            this.lbl_teste_form_nome.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_teste_form_id
            // 
            this.ctl_teste_form_id.Enabled = false;
            this.ctl_teste_form_id.Location = new System.Drawing.Point(95, 26);
            this.ctl_teste_form_id.Name = "ctl_teste_form_id";
            this.ctl_teste_form_id.Size = new System.Drawing.Size(48, 20);
            this.ctl_teste_form_id.TabIndex = 34;
            this.ctl_teste_form_id.Tag = "0";
            this.ctl_teste_form_id.TextChanged += new System.EventHandler(this.ctl_teste_form_id_TextChanged);
            // 
            // lbl_teste_form_id
            // 
            this.lbl_teste_form_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_teste_form_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_teste_form_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_teste_form_id.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_teste_form_id.Location = new System.Drawing.Point(26, 26);
            this.lbl_teste_form_id.Name = "lbl_teste_form_id";
            this.lbl_teste_form_id.Size = new System.Drawing.Size(63, 20);
            this.lbl_teste_form_id.TabIndex = 36;
            this.lbl_teste_form_id.Text = "Código";
            this.lbl_teste_form_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FrmTesteForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(648, 168);
            this.Controls.Add(this.ctl_teste_form_nome);
            this.Controls.Add(this.lbl_teste_form_nome);
            this.Controls.Add(this.ctl_teste_form_id);
            this.Controls.Add(this.lbl_teste_form_id);
            this.Name = "FrmTesteForm";
            this.Text = "FrmTesteForm";
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.lbl_teste_form_id, 0);
            this.Controls.SetChildIndex(this.ctl_teste_form_id, 0);
            this.Controls.SetChildIndex(this.lbl_teste_form_nome, 0);
            this.Controls.SetChildIndex(this.ctl_teste_form_nome, 0);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
