namespace FINANCEIRO
{
    partial class FrmTipoDocumentoDetalhe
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
            this.ctl_nome_tipo_documento = new System.Windows.Forms.TextBox();
            this.lbl_nome_tipo_documento = new System.Windows.Forms.Label();
            this.ctl_tipo_documento_id = new System.Windows.Forms.TextBox();
            this.lbl_tipo_documento_id = new System.Windows.Forms.Label();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label6 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            this.btnNovo.Click += new System.EventHandler(this.btnNovo_Click);
            this.btnSalvar.Click += new System.EventHandler(this.btnSalvar_Click);
            this.panel1.Location = new System.Drawing.Point(1, 99);
            this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
            this.ctl_nome_tipo_documento.BackColor = System.Drawing.Color.White;
            this.ctl_nome_tipo_documento.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_nome_tipo_documento.Location = new System.Drawing.Point(164, 59);
            this.ctl_nome_tipo_documento.MaxLength = 60;
            this.ctl_nome_tipo_documento.Name = "ctl_nome_tipo_documento";
            this.ctl_nome_tipo_documento.Size = new System.Drawing.Size(365, 20);
            this.ctl_nome_tipo_documento.TabIndex = 31;
            this.ctl_nome_tipo_documento.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_nome_tipo_documento_KeyDown);
            this.ctl_nome_tipo_documento.Validating += new System.ComponentModel.CancelEventHandler(this.ctl_nome_tipo_documento_Validating);
            this.lbl_nome_tipo_documento.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_nome_tipo_documento.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_nome_tipo_documento.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_nome_tipo_documento.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_nome_tipo_documento.ForeColor = System.Drawing.Color.Black;
            this.lbl_nome_tipo_documento.Location = new System.Drawing.Point(29, 59);
            this.lbl_nome_tipo_documento.Name = "lbl_nome_tipo_documento";
            this.lbl_nome_tipo_documento.Size = new System.Drawing.Size(129, 20);
            this.lbl_nome_tipo_documento.TabIndex = 33;
            this.lbl_nome_tipo_documento.Text = "Descrição";
            this.lbl_nome_tipo_documento.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ctl_tipo_documento_id.Enabled = false;
            this.ctl_tipo_documento_id.Location = new System.Drawing.Point(164, 26);
            this.ctl_tipo_documento_id.Name = "ctl_tipo_documento_id";
            this.ctl_tipo_documento_id.Size = new System.Drawing.Size(48, 20);
            this.ctl_tipo_documento_id.TabIndex = 30;
            this.ctl_tipo_documento_id.TextChanged += new System.EventHandler(this.ctl_tipo_documento_id_TextChanged);
            this.lbl_tipo_documento_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_tipo_documento_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_tipo_documento_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_tipo_documento_id.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_tipo_documento_id.Location = new System.Drawing.Point(29, 26);
            this.lbl_tipo_documento_id.Name = "lbl_tipo_documento_id";
            this.lbl_tipo_documento_id.Size = new System.Drawing.Size(129, 20);
            this.lbl_tipo_documento_id.TabIndex = 32;
            this.lbl_tipo_documento_id.Text = "Código";
            this.lbl_tipo_documento_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.errorProvider1.ContainerControl = this;
            this.pictureBox1.Location = new System.Drawing.Point(510, 42);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(19, 17);
            this.pictureBox1.TabIndex = 37;
            this.pictureBox1.TabStop = false;
            this.label6.AutoSize = true;
            this.label6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label6.Location = new System.Drawing.Point(495, 43);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(19, 13);
            this.label6.TabIndex = 36;
            this.label6.Text = "F2";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(643, 149);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.ctl_nome_tipo_documento);
            this.Controls.Add(this.lbl_nome_tipo_documento);
            this.Controls.Add(this.ctl_tipo_documento_id);
            this.Controls.Add(this.lbl_tipo_documento_id);
            this.Name = "FrmTipoDocumentoDetalhe";
            this.Text = "Cadastro de Tipo de Documento";
            this.Activated += new System.EventHandler(this.FrmTipoDocumentoDetalhe_Activated);
            this.Load += new System.EventHandler(this.FrmTipoDocumentoDetalhe_Load);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.lbl_tipo_documento_id, 0);
            this.Controls.SetChildIndex(this.ctl_tipo_documento_id, 0);
            this.Controls.SetChildIndex(this.lbl_nome_tipo_documento, 0);
            this.Controls.SetChildIndex(this.ctl_nome_tipo_documento, 0);
            this.Controls.SetChildIndex(this.label6, 0);
            this.Controls.SetChildIndex(this.pictureBox1, 0);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox ctl_nome_tipo_documento;
        private System.Windows.Forms.Label lbl_nome_tipo_documento;
        private System.Windows.Forms.TextBox ctl_tipo_documento_id;
        private System.Windows.Forms.Label lbl_tipo_documento_id;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label6;
    }
}
