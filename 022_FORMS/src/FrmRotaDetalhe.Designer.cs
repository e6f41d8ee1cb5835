namespace FORMS
{
    partial class FrmRotaDetalhe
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
            this.components = new System.ComponentModel.Container();
            this.ctl_pessoa_id = new System.Windows.Forms.ComboBox();
            this.ctl_nome_rota = new System.Windows.Forms.TextBox();
            this.lbl_nome_rota = new System.Windows.Forms.Label();
            this.ctl_rota_id = new System.Windows.Forms.TextBox();
            this.lbl_pessoa_id = new System.Windows.Forms.Label();
            this.lbl_rota_id = new System.Windows.Forms.Label();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label6 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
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
            this.panel1.Location = new System.Drawing.Point(1, 112);
            // 
            // btnExcluir
            // 
            this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
            // 
            // ctl_pessoa_id
            // 
            this.ctl_pessoa_id.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctl_pessoa_id.FormattingEnabled = true;
            this.ctl_pessoa_id.Items.AddRange(new object[] {
            ""});
            this.ctl_pessoa_id.Location = new System.Drawing.Point(148, 74);
            this.ctl_pessoa_id.Name = "ctl_pessoa_id";
            this.ctl_pessoa_id.Size = new System.Drawing.Size(412, 21);
            this.ctl_pessoa_id.TabIndex = 2;
            // 
            // ctl_nome_rota
            // 
            this.ctl_nome_rota.BackColor = System.Drawing.Color.White;
            this.ctl_nome_rota.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_nome_rota.Location = new System.Drawing.Point(147, 42);
            this.ctl_nome_rota.MaxLength = 60;
            this.ctl_nome_rota.Name = "ctl_nome_rota";
            this.ctl_nome_rota.Size = new System.Drawing.Size(413, 20);
            this.ctl_nome_rota.TabIndex = 1;
            this.ctl_nome_rota.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_nome_rota_KeyDown);
            this.ctl_nome_rota.Validating += new System.ComponentModel.CancelEventHandler(this.ctl_nome_rota_Validating);
            // 
            // lbl_nome_rota
            // 
            this.lbl_nome_rota.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_nome_rota.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_nome_rota.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_nome_rota.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_nome_rota.ForeColor = System.Drawing.Color.Black;
            this.lbl_nome_rota.Location = new System.Drawing.Point(12, 42);
            this.lbl_nome_rota.Name = "lbl_nome_rota";
            this.lbl_nome_rota.Size = new System.Drawing.Size(129, 20);
            this.lbl_nome_rota.TabIndex = 37;
            this.lbl_nome_rota.Text = "Descrição";
            this.lbl_nome_rota.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_rota_id
            // 
            this.ctl_rota_id.Enabled = false;
            this.ctl_rota_id.Location = new System.Drawing.Point(147, 9);
            this.ctl_rota_id.Name = "ctl_rota_id";
            this.ctl_rota_id.Size = new System.Drawing.Size(48, 20);
            this.ctl_rota_id.TabIndex = 0;
            this.ctl_rota_id.TextChanged += new System.EventHandler(this.ctl_rota_id_TextChanged);
            // 
            // lbl_pessoa_id
            // 
            this.lbl_pessoa_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_pessoa_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_pessoa_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_pessoa_id.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_pessoa_id.ForeColor = System.Drawing.Color.Black;
            this.lbl_pessoa_id.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbl_pessoa_id.Location = new System.Drawing.Point(12, 76);
            this.lbl_pessoa_id.Name = "lbl_pessoa_id";
            this.lbl_pessoa_id.Size = new System.Drawing.Size(129, 20);
            this.lbl_pessoa_id.TabIndex = 35;
            this.lbl_pessoa_id.Text = "Vendedor";
            this.lbl_pessoa_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_rota_id
            // 
            this.lbl_rota_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_rota_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_rota_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_rota_id.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_rota_id.Location = new System.Drawing.Point(12, 9);
            this.lbl_rota_id.Name = "lbl_rota_id";
            this.lbl_rota_id.Size = new System.Drawing.Size(129, 20);
            this.lbl_rota_id.TabIndex = 36;
            this.lbl_rota_id.Text = "Código";
            this.lbl_rota_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(538, 25);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(19, 17);
            this.pictureBox1.TabIndex = 39;
            this.pictureBox1.TabStop = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label6.Location = new System.Drawing.Point(523, 26);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(19, 13);
            this.label6.TabIndex = 38;
            this.label6.Text = "F2";
            // 
            // FrmRotaDetalhe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(657, 162);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.ctl_pessoa_id);
            this.Controls.Add(this.ctl_nome_rota);
            this.Controls.Add(this.lbl_nome_rota);
            this.Controls.Add(this.ctl_rota_id);
            this.Controls.Add(this.lbl_pessoa_id);
            this.Controls.Add(this.lbl_rota_id);
            this.Name = "FrmRotaDetalhe";
            this.Text = "Rota";
            this.Activated += new System.EventHandler(this.FrmRotaDetalhe_Activated);
            this.Load += new System.EventHandler(this.FrmRotaDetalhe_Load);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.lbl_rota_id, 0);
            this.Controls.SetChildIndex(this.lbl_pessoa_id, 0);
            this.Controls.SetChildIndex(this.ctl_rota_id, 0);
            this.Controls.SetChildIndex(this.lbl_nome_rota, 0);
            this.Controls.SetChildIndex(this.ctl_nome_rota, 0);
            this.Controls.SetChildIndex(this.ctl_pessoa_id, 0);
            this.Controls.SetChildIndex(this.label6, 0);
            this.Controls.SetChildIndex(this.pictureBox1, 0);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ComboBox ctl_pessoa_id;
        private System.Windows.Forms.TextBox ctl_nome_rota;
        private System.Windows.Forms.Label lbl_nome_rota;
        private System.Windows.Forms.TextBox ctl_rota_id;
        private System.Windows.Forms.Label lbl_pessoa_id;
        private System.Windows.Forms.Label lbl_rota_id;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label6;
    }
}
