namespace ESTOQUE
{
    partial class FrmSubstanciaDetalhe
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
            this.components = new System.ComponentModel.Container();
            this.ctl_nome_substancia = new System.Windows.Forms.TextBox();
            this.lbl_nome_substancia = new System.Windows.Forms.Label();
            this.ctl_substancia_id = new System.Windows.Forms.TextBox();
            this.lbl_substancia_id = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label6 = new System.Windows.Forms.Label();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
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
            this.panel1.Location = new System.Drawing.Point(1, 88);
            // 
            // btnExcluir
            // 
            this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
            // 
            // ctl_nome_substancia
            // 
            this.ctl_nome_substancia.BackColor = System.Drawing.Color.White;
            this.ctl_nome_substancia.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_nome_substancia.Location = new System.Drawing.Point(174, 45);
            this.ctl_nome_substancia.MaxLength = 60;
            this.ctl_nome_substancia.Name = "ctl_nome_substancia";
            this.ctl_nome_substancia.Size = new System.Drawing.Size(365, 20);
            this.ctl_nome_substancia.TabIndex = 31;
            this.ctl_nome_substancia.Validating += new System.ComponentModel.CancelEventHandler(this.ctl_nome_substancia_Validating);
            // 
            // lbl_nome_substancia
            // 
            this.lbl_nome_substancia.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_nome_substancia.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_nome_substancia.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_nome_substancia.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_nome_substancia.ForeColor = System.Drawing.Color.Black;
            this.lbl_nome_substancia.Location = new System.Drawing.Point(39, 45);
            this.lbl_nome_substancia.Name = "lbl_nome_substancia";
            this.lbl_nome_substancia.Size = new System.Drawing.Size(129, 20);
            this.lbl_nome_substancia.TabIndex = 33;
            this.lbl_nome_substancia.Text = "Nome";
            this.lbl_nome_substancia.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_substancia_id
            // 
            this.ctl_substancia_id.Enabled = false;
            this.ctl_substancia_id.Location = new System.Drawing.Point(173, 12);
            this.ctl_substancia_id.Name = "ctl_substancia_id";
            this.ctl_substancia_id.Size = new System.Drawing.Size(48, 20);
            this.ctl_substancia_id.TabIndex = 30;
            this.ctl_substancia_id.TextChanged += new System.EventHandler(this.ctl_substancia_id_TextChanged);
            // 
            // lbl_substancia_id
            // 
            this.lbl_substancia_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_substancia_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_substancia_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_substancia_id.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_substancia_id.Location = new System.Drawing.Point(38, 12);
            this.lbl_substancia_id.Name = "lbl_substancia_id";
            this.lbl_substancia_id.Size = new System.Drawing.Size(129, 20);
            this.lbl_substancia_id.TabIndex = 32;
            this.lbl_substancia_id.Text = "Código";
            this.lbl_substancia_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(518, 28);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(19, 17);
            this.pictureBox1.TabIndex = 37;
            this.pictureBox1.TabStop = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label6.Location = new System.Drawing.Point(503, 29);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(19, 13);
            this.label6.TabIndex = 36;
            this.label6.Text = "F2";
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // FrmSubstanciaDetalhe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(641, 138);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.ctl_nome_substancia);
            this.Controls.Add(this.lbl_nome_substancia);
            this.Controls.Add(this.ctl_substancia_id);
            this.Controls.Add(this.lbl_substancia_id);
            this.Name = "FrmSubstanciaDetalhe";
            this.Text = "Cadastro de Substância";
            this.Activated += new System.EventHandler(this.FrmSubstanciaDetalhe_Activated);
            this.Load += new System.EventHandler(this.FrmSubstanciaDetalhe_Load);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.lbl_substancia_id, 0);
            this.Controls.SetChildIndex(this.ctl_substancia_id, 0);
            this.Controls.SetChildIndex(this.lbl_nome_substancia, 0);
            this.Controls.SetChildIndex(this.ctl_nome_substancia, 0);
            this.Controls.SetChildIndex(this.label6, 0);
            this.Controls.SetChildIndex(this.pictureBox1, 0);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TextBox ctl_nome_substancia;
        private System.Windows.Forms.Label lbl_nome_substancia;
        private System.Windows.Forms.TextBox ctl_substancia_id;
        private System.Windows.Forms.Label lbl_substancia_id;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ErrorProvider errorProvider1;
    }
}
