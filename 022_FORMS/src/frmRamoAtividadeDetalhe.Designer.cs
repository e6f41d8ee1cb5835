namespace FORMS
{
    partial class FrmRamoAtividadeDetalhe
    {
        private System.ComponentModel.IContainer components;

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
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label6 = new System.Windows.Forms.Label();
            this.ctl_nome_ramo_atividade = new System.Windows.Forms.TextBox();
            this.lbl_nome_ramo_atividade = new System.Windows.Forms.Label();
            this.ctl_ramo_atividade_id = new System.Windows.Forms.TextBox();
            this.lbl_ramo_atividade_id = new System.Windows.Forms.Label();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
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
            this.panel1.Location = new System.Drawing.Point(1, 104);
            // 
            // btnExcluir
            // 
            this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(430, 40);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(19, 17);
            this.pictureBox1.TabIndex = 42;
            this.pictureBox1.TabStop = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label6.Location = new System.Drawing.Point(413, 42);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(19, 13);
            this.label6.TabIndex = 41;
            this.label6.Text = "F2";
            // 
            // ctl_nome_ramo_atividade
            // 
            this.ctl_nome_ramo_atividade.BackColor = System.Drawing.Color.White;
            this.ctl_nome_ramo_atividade.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_nome_ramo_atividade.Location = new System.Drawing.Point(84, 60);
            this.ctl_nome_ramo_atividade.MaxLength = 60;
            this.ctl_nome_ramo_atividade.Name = "ctl_nome_ramo_atividade";
            this.ctl_nome_ramo_atividade.Size = new System.Drawing.Size(365, 20);
            this.ctl_nome_ramo_atividade.TabIndex = 38;
            this.ctl_nome_ramo_atividade.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_nome_ramo_atividade_KeyDown);
            this.ctl_nome_ramo_atividade.Validating += new System.ComponentModel.CancelEventHandler(this.ctl_nome_ramo_atividade_Validating);
            // 
            // lbl_nome_ramo_atividade
            // 
            this.lbl_nome_ramo_atividade.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_nome_ramo_atividade.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_nome_ramo_atividade.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_nome_ramo_atividade.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_nome_ramo_atividade.ForeColor = System.Drawing.Color.Black;
            this.lbl_nome_ramo_atividade.Location = new System.Drawing.Point(15, 60);
            this.lbl_nome_ramo_atividade.Name = "lbl_nome_ramo_atividade";
            this.lbl_nome_ramo_atividade.Size = new System.Drawing.Size(63, 20);
            this.lbl_nome_ramo_atividade.TabIndex = 40;
            this.lbl_nome_ramo_atividade.Text = "Descrição";
            this.lbl_nome_ramo_atividade.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_ramo_atividade_id
            // 
            this.ctl_ramo_atividade_id.Enabled = false;
            this.ctl_ramo_atividade_id.Location = new System.Drawing.Point(84, 23);
            this.ctl_ramo_atividade_id.Name = "ctl_ramo_atividade_id";
            this.ctl_ramo_atividade_id.Size = new System.Drawing.Size(48, 20);
            this.ctl_ramo_atividade_id.TabIndex = 37;
            this.ctl_ramo_atividade_id.Tag = "0";
            this.ctl_ramo_atividade_id.TextChanged += new System.EventHandler(this.ctl_ramo_atividade_id_TextChanged);
            this.ctl_ramo_atividade_id.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_ramo_atividade_id_KeyPress);
            // 
            // lbl_ramo_atividade_id
            // 
            this.lbl_ramo_atividade_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_ramo_atividade_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_ramo_atividade_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_ramo_atividade_id.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_ramo_atividade_id.Location = new System.Drawing.Point(15, 23);
            this.lbl_ramo_atividade_id.Name = "lbl_ramo_atividade_id";
            this.lbl_ramo_atividade_id.Size = new System.Drawing.Size(63, 20);
            this.lbl_ramo_atividade_id.TabIndex = 39;
            this.lbl_ramo_atividade_id.Text = "Código";
            this.lbl_ramo_atividade_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // FrmRamoAtividadeDetalhe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(637, 154);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.ctl_nome_ramo_atividade);
            this.Controls.Add(this.lbl_nome_ramo_atividade);
            this.Controls.Add(this.ctl_ramo_atividade_id);
            this.Controls.Add(this.lbl_ramo_atividade_id);
            this.Name = "FrmRamoAtividadeDetalhe";
            this.Text = "FrmRamoAtividadeDetalhe";
            this.Activated += new System.EventHandler(this.FrmRamoAtividadeDetalhe_Activated);
            this.Load += new System.EventHandler(this.FrmRamoAtividadeDetalhe_Load);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.lbl_ramo_atividade_id, 0);
            this.Controls.SetChildIndex(this.ctl_ramo_atividade_id, 0);
            this.Controls.SetChildIndex(this.lbl_nome_ramo_atividade, 0);
            this.Controls.SetChildIndex(this.ctl_nome_ramo_atividade, 0);
            this.Controls.SetChildIndex(this.label6, 0);
            this.Controls.SetChildIndex(this.pictureBox1, 0);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox ctl_nome_ramo_atividade;
        private System.Windows.Forms.Label lbl_nome_ramo_atividade;
        private System.Windows.Forms.TextBox ctl_ramo_atividade_id;
        private System.Windows.Forms.Label lbl_ramo_atividade_id;
        private System.Windows.Forms.ErrorProvider errorProvider1;
    }
}
