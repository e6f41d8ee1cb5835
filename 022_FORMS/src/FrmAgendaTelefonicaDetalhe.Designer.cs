namespace FORMS
{
    partial class FrmAgendaTelefonicaDetalhe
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
            this.ctl_nome_agenda_telefonica = new System.Windows.Forms.TextBox();
            this.lbl_nome_agenda_telefonica = new System.Windows.Forms.Label();
            this.ctl_agenda_telefonica_id = new System.Windows.Forms.TextBox();
            this.lbl_agenda_telefonica_id = new System.Windows.Forms.Label();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.ctl_telefone_comercial = new System.Windows.Forms.TextBox();
            this.lbl_telefone_comercial = new System.Windows.Forms.Label();
            this.ctl_telefone_residencial = new System.Windows.Forms.TextBox();
            this.lbl_telefone_residencial = new System.Windows.Forms.Label();
            this.ctl_telefone_celular = new System.Windows.Forms.TextBox();
            this.lbl_telefone_celular = new System.Windows.Forms.Label();
            this.ctl_whatsapp = new System.Windows.Forms.TextBox();
            this.lbl_whatsapp = new System.Windows.Forms.Label();
            this.ctl_email = new System.Windows.Forms.TextBox();
            this.lbl_email = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnPesquisar
            // 
            this.btnPesquisar.Click += new System.EventHandler(this.btnPesquisar_Click);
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
            this.panel1.Location = new System.Drawing.Point(1, 277);
            // 
            // btnExcluir
            // 
            this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
            // 
            // ctl_nome_agenda_telefonica
            // 
            this.ctl_nome_agenda_telefonica.BackColor = System.Drawing.Color.White;
            this.ctl_nome_agenda_telefonica.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_nome_agenda_telefonica.Location = new System.Drawing.Point(119, 49);
            this.ctl_nome_agenda_telefonica.MaxLength = 60;
            this.ctl_nome_agenda_telefonica.Name = "ctl_nome_agenda_telefonica";
            this.ctl_nome_agenda_telefonica.Size = new System.Drawing.Size(365, 20);
            this.ctl_nome_agenda_telefonica.TabIndex = 31;
            this.ctl_nome_agenda_telefonica.Validating += new System.ComponentModel.CancelEventHandler(this.ctl_nome_agenda_telefonica_Validating);
            // 
            // lbl_nome_agenda_telefonica
            // 
            this.lbl_nome_agenda_telefonica.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_nome_agenda_telefonica.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_nome_agenda_telefonica.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_nome_agenda_telefonica.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_nome_agenda_telefonica.ForeColor = System.Drawing.Color.Black;
            this.lbl_nome_agenda_telefonica.Location = new System.Drawing.Point(15, 49);
            this.lbl_nome_agenda_telefonica.Name = "lbl_nome_agenda_telefonica";
            this.lbl_nome_agenda_telefonica.Size = new System.Drawing.Size(98, 20);
            this.lbl_nome_agenda_telefonica.TabIndex = 33;
            this.lbl_nome_agenda_telefonica.Text = "Nome";
            this.lbl_nome_agenda_telefonica.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_agenda_telefonica_id
            // 
            this.ctl_agenda_telefonica_id.Enabled = false;
            this.ctl_agenda_telefonica_id.Location = new System.Drawing.Point(119, 12);
            this.ctl_agenda_telefonica_id.Name = "ctl_agenda_telefonica_id";
            this.ctl_agenda_telefonica_id.Size = new System.Drawing.Size(48, 20);
            this.ctl_agenda_telefonica_id.TabIndex = 30;
            this.ctl_agenda_telefonica_id.Tag = "0";
            this.ctl_agenda_telefonica_id.TextChanged += new System.EventHandler(this.ctl_agenda_telefonica_id_TextChanged);
            this.ctl_agenda_telefonica_id.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_agenda_telefonica_id_KeyPress);
            // 
            // lbl_agenda_telefonica_id
            // 
            this.lbl_agenda_telefonica_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_agenda_telefonica_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_agenda_telefonica_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_agenda_telefonica_id.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_agenda_telefonica_id.Location = new System.Drawing.Point(15, 12);
            this.lbl_agenda_telefonica_id.Name = "lbl_agenda_telefonica_id";
            this.lbl_agenda_telefonica_id.Size = new System.Drawing.Size(98, 20);
            this.lbl_agenda_telefonica_id.TabIndex = 32;
            this.lbl_agenda_telefonica_id.Text = "Código";
            this.lbl_agenda_telefonica_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(430, 29);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(19, 17);
            this.pictureBox1.TabIndex = 36;
            this.pictureBox1.TabStop = false;
            // 
            // ctl_telefone_comercial
            // 
            this.ctl_telefone_comercial.BackColor = System.Drawing.Color.White;
            this.ctl_telefone_comercial.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_telefone_comercial.Location = new System.Drawing.Point(119, 88);
            this.ctl_telefone_comercial.MaxLength = 60;
            this.ctl_telefone_comercial.Name = "ctl_telefone_comercial";
            this.ctl_telefone_comercial.Size = new System.Drawing.Size(196, 20);
            this.ctl_telefone_comercial.TabIndex = 37;
            // 
            // lbl_telefone_comercial
            // 
            this.lbl_telefone_comercial.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_telefone_comercial.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_telefone_comercial.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_telefone_comercial.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_telefone_comercial.ForeColor = System.Drawing.Color.Black;
            this.lbl_telefone_comercial.Location = new System.Drawing.Point(15, 88);
            this.lbl_telefone_comercial.Name = "lbl_telefone_comercial";
            this.lbl_telefone_comercial.Size = new System.Drawing.Size(98, 20);
            this.lbl_telefone_comercial.TabIndex = 38;
            this.lbl_telefone_comercial.Text = "Tel. Comercial";
            this.lbl_telefone_comercial.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_telefone_residencial
            // 
            this.ctl_telefone_residencial.BackColor = System.Drawing.Color.White;
            this.ctl_telefone_residencial.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_telefone_residencial.Location = new System.Drawing.Point(119, 114);
            this.ctl_telefone_residencial.MaxLength = 60;
            this.ctl_telefone_residencial.Name = "ctl_telefone_residencial";
            this.ctl_telefone_residencial.Size = new System.Drawing.Size(196, 20);
            this.ctl_telefone_residencial.TabIndex = 39;
            // 
            // lbl_telefone_residencial
            // 
            this.lbl_telefone_residencial.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_telefone_residencial.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_telefone_residencial.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_telefone_residencial.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_telefone_residencial.ForeColor = System.Drawing.Color.Black;
            this.lbl_telefone_residencial.Location = new System.Drawing.Point(15, 114);
            this.lbl_telefone_residencial.Name = "lbl_telefone_residencial";
            this.lbl_telefone_residencial.Size = new System.Drawing.Size(98, 20);
            this.lbl_telefone_residencial.TabIndex = 40;
            this.lbl_telefone_residencial.Text = "Tel. Residencial";
            this.lbl_telefone_residencial.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_telefone_celular
            // 
            this.ctl_telefone_celular.BackColor = System.Drawing.Color.White;
            this.ctl_telefone_celular.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_telefone_celular.Location = new System.Drawing.Point(119, 140);
            this.ctl_telefone_celular.MaxLength = 60;
            this.ctl_telefone_celular.Name = "ctl_telefone_celular";
            this.ctl_telefone_celular.Size = new System.Drawing.Size(196, 20);
            this.ctl_telefone_celular.TabIndex = 41;
            // 
            // lbl_telefone_celular
            // 
            this.lbl_telefone_celular.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_telefone_celular.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_telefone_celular.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_telefone_celular.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_telefone_celular.ForeColor = System.Drawing.Color.Black;
            this.lbl_telefone_celular.Location = new System.Drawing.Point(15, 140);
            this.lbl_telefone_celular.Name = "lbl_telefone_celular";
            this.lbl_telefone_celular.Size = new System.Drawing.Size(98, 20);
            this.lbl_telefone_celular.TabIndex = 42;
            this.lbl_telefone_celular.Text = "Tel. Celular";
            this.lbl_telefone_celular.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_whatsapp
            // 
            this.ctl_whatsapp.BackColor = System.Drawing.Color.White;
            this.ctl_whatsapp.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_whatsapp.Location = new System.Drawing.Point(119, 166);
            this.ctl_whatsapp.MaxLength = 60;
            this.ctl_whatsapp.Name = "ctl_whatsapp";
            this.ctl_whatsapp.Size = new System.Drawing.Size(196, 20);
            this.ctl_whatsapp.TabIndex = 43;
            // 
            // lbl_whatsapp
            // 
            this.lbl_whatsapp.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_whatsapp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_whatsapp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_whatsapp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_whatsapp.ForeColor = System.Drawing.Color.Black;
            this.lbl_whatsapp.Location = new System.Drawing.Point(15, 166);
            this.lbl_whatsapp.Name = "lbl_whatsapp";
            this.lbl_whatsapp.Size = new System.Drawing.Size(98, 20);
            this.lbl_whatsapp.TabIndex = 44;
            this.lbl_whatsapp.Text = "WhatsApp";
            this.lbl_whatsapp.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_email
            // 
            this.ctl_email.BackColor = System.Drawing.Color.White;
            this.ctl_email.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_email.Location = new System.Drawing.Point(119, 192);
            this.ctl_email.MaxLength = 60;
            this.ctl_email.Name = "ctl_email";
            this.ctl_email.Size = new System.Drawing.Size(365, 20);
            this.ctl_email.TabIndex = 45;
            // 
            // lbl_email
            // 
            this.lbl_email.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_email.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_email.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_email.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_email.ForeColor = System.Drawing.Color.Black;
            this.lbl_email.Location = new System.Drawing.Point(15, 192);
            this.lbl_email.Name = "lbl_email";
            this.lbl_email.Size = new System.Drawing.Size(98, 20);
            this.lbl_email.TabIndex = 46;
            this.lbl_email.Text = "Email";
            this.lbl_email.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FrmAgendaTelefonicaDetalhe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(637, 327);
            this.Controls.Add(this.ctl_email);
            this.Controls.Add(this.lbl_email);
            this.Controls.Add(this.ctl_whatsapp);
            this.Controls.Add(this.lbl_whatsapp);
            this.Controls.Add(this.ctl_telefone_celular);
            this.Controls.Add(this.lbl_telefone_celular);
            this.Controls.Add(this.ctl_telefone_residencial);
            this.Controls.Add(this.lbl_telefone_residencial);
            this.Controls.Add(this.ctl_telefone_comercial);
            this.Controls.Add(this.lbl_telefone_comercial);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.ctl_nome_agenda_telefonica);
            this.Controls.Add(this.lbl_nome_agenda_telefonica);
            this.Controls.Add(this.ctl_agenda_telefonica_id);
            this.Controls.Add(this.lbl_agenda_telefonica_id);
            this.Name = "FrmAgendaTelefonicaDetalhe";
            this.Text = "Agenda de Contatos";
            this.Load += new System.EventHandler(this.FrmAgendaTelefonicaDetalhe_Load);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.lbl_agenda_telefonica_id, 0);
            this.Controls.SetChildIndex(this.ctl_agenda_telefonica_id, 0);
            this.Controls.SetChildIndex(this.lbl_nome_agenda_telefonica, 0);
            this.Controls.SetChildIndex(this.ctl_nome_agenda_telefonica, 0);
            this.Controls.SetChildIndex(this.pictureBox1, 0);
            this.Controls.SetChildIndex(this.lbl_telefone_comercial, 0);
            this.Controls.SetChildIndex(this.ctl_telefone_comercial, 0);
            this.Controls.SetChildIndex(this.lbl_telefone_residencial, 0);
            this.Controls.SetChildIndex(this.ctl_telefone_residencial, 0);
            this.Controls.SetChildIndex(this.lbl_telefone_celular, 0);
            this.Controls.SetChildIndex(this.ctl_telefone_celular, 0);
            this.Controls.SetChildIndex(this.lbl_whatsapp, 0);
            this.Controls.SetChildIndex(this.ctl_whatsapp, 0);
            this.Controls.SetChildIndex(this.lbl_email, 0);
            this.Controls.SetChildIndex(this.ctl_email, 0);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.TextBox ctl_nome_agenda_telefonica;
        private System.Windows.Forms.Label lbl_nome_agenda_telefonica;
        private System.Windows.Forms.TextBox ctl_agenda_telefonica_id;
        private System.Windows.Forms.Label lbl_agenda_telefonica_id;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.TextBox ctl_whatsapp;
        private System.Windows.Forms.Label lbl_whatsapp;
        private System.Windows.Forms.TextBox ctl_telefone_celular;
        private System.Windows.Forms.Label lbl_telefone_celular;
        private System.Windows.Forms.TextBox ctl_telefone_residencial;
        private System.Windows.Forms.Label lbl_telefone_residencial;
        private System.Windows.Forms.TextBox ctl_telefone_comercial;
        private System.Windows.Forms.Label lbl_telefone_comercial;
        private System.Windows.Forms.TextBox ctl_email;
        private System.Windows.Forms.Label lbl_email;
    }
}
