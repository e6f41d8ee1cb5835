namespace ESTOQUE
{
    partial class FrmGrupoTributacaoDetalhe : FORMSPADRAO.FrmCadPadraoDetalhes
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox ctl_nome_grupo;
        private System.Windows.Forms.Label lbl_nome_grupo;
        private System.Windows.Forms.Label lbl_grupo_tributacao_id;
        private System.Windows.Forms.ComboBox ctl_aliquota_ecf_id;
        private System.Windows.Forms.Label lbl_aliquota_ecf_id;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.TextBox ctl_grupo_tributacao_id;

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
			this.components = new System.ComponentModel.Container();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.label3 = new System.Windows.Forms.Label();
			this.ctl_nome_grupo = new System.Windows.Forms.TextBox();
			this.lbl_nome_grupo = new System.Windows.Forms.Label();
			this.lbl_grupo_tributacao_id = new System.Windows.Forms.Label();
			this.ctl_aliquota_ecf_id = new System.Windows.Forms.ComboBox();
			this.lbl_aliquota_ecf_id = new System.Windows.Forms.Label();
			this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
			this.ctl_grupo_tributacao_id = new System.Windows.Forms.TextBox();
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
			this.panel1.Location = new System.Drawing.Point(1, 105);
			// 
			// btnExcluir
			// 
			this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
			// 
			// pictureBox1
			// 
			this.pictureBox1.Location = new System.Drawing.Point(475, 21);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(19, 17);
			this.pictureBox1.TabIndex = 36;
			this.pictureBox1.TabStop = false;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.label3.Location = new System.Drawing.Point(460, 21);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(19, 13);
			this.label3.TabIndex = 35;
			this.label3.Text = "F2";
			// 
			// ctl_nome_grupo
			// 
			this.ctl_nome_grupo.BackColor = System.Drawing.Color.White;
			this.ctl_nome_grupo.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.ctl_nome_grupo.Location = new System.Drawing.Point(131, 39);
			this.ctl_nome_grupo.MaxLength = 60;
			this.ctl_nome_grupo.Name = "ctl_nome_grupo";
			this.ctl_nome_grupo.Size = new System.Drawing.Size(363, 20);
			this.ctl_nome_grupo.TabIndex = 32;
			this.ctl_nome_grupo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_nome_grupo_KeyDown);
			this.ctl_nome_grupo.Validating += new System.ComponentModel.CancelEventHandler(this.ctl_nome_grupo_Validating);
			// 
			// lbl_nome_grupo
			// 
			this.lbl_nome_grupo.BackColor = System.Drawing.SystemColors.ControlLight;
			this.lbl_nome_grupo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lbl_nome_grupo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lbl_nome_grupo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbl_nome_grupo.ForeColor = System.Drawing.Color.Black;
			this.lbl_nome_grupo.Location = new System.Drawing.Point(12, 37);
			this.lbl_nome_grupo.Name = "lbl_nome_grupo";
			this.lbl_nome_grupo.Size = new System.Drawing.Size(111, 20);
			this.lbl_nome_grupo.TabIndex = 33;
			this.lbl_nome_grupo.Text = "Nome do Grupo";
			this.lbl_nome_grupo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lbl_grupo_tributacao_id
			// 
			this.lbl_grupo_tributacao_id.BackColor = System.Drawing.SystemColors.ControlLight;
			this.lbl_grupo_tributacao_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lbl_grupo_tributacao_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lbl_grupo_tributacao_id.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.lbl_grupo_tributacao_id.Location = new System.Drawing.Point(12, 11);
			this.lbl_grupo_tributacao_id.Name = "lbl_grupo_tributacao_id";
			this.lbl_grupo_tributacao_id.Size = new System.Drawing.Size(111, 20);
			this.lbl_grupo_tributacao_id.TabIndex = 34;
			this.lbl_grupo_tributacao_id.Text = "Código";
			this.lbl_grupo_tributacao_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// ctl_aliquota_ecf_id
			// 
			this.ctl_aliquota_ecf_id.FormattingEnabled = true;
			this.ctl_aliquota_ecf_id.Location = new System.Drawing.Point(131, 65);
			this.ctl_aliquota_ecf_id.Name = "ctl_aliquota_ecf_id";
			this.ctl_aliquota_ecf_id.Size = new System.Drawing.Size(363, 21);
			this.ctl_aliquota_ecf_id.TabIndex = 52;
			// 
			// lbl_aliquota_ecf_id
			// 
			this.lbl_aliquota_ecf_id.BackColor = System.Drawing.SystemColors.ControlLight;
			this.lbl_aliquota_ecf_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lbl_aliquota_ecf_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lbl_aliquota_ecf_id.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbl_aliquota_ecf_id.ForeColor = System.Drawing.Color.Black;
			this.lbl_aliquota_ecf_id.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lbl_aliquota_ecf_id.Location = new System.Drawing.Point(10, 66);
			this.lbl_aliquota_ecf_id.Name = "lbl_aliquota_ecf_id";
			this.lbl_aliquota_ecf_id.Size = new System.Drawing.Size(113, 20);
			this.lbl_aliquota_ecf_id.TabIndex = 51;
			this.lbl_aliquota_ecf_id.Text = "Alíquota ECF";
			this.lbl_aliquota_ecf_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// errorProvider1
			// 
			this.errorProvider1.ContainerControl = this;
			// 
			// ctl_grupo_tributacao_id
			// 
			this.ctl_grupo_tributacao_id.Enabled = false;
			this.ctl_grupo_tributacao_id.Location = new System.Drawing.Point(131, 13);
			this.ctl_grupo_tributacao_id.Name = "ctl_grupo_tributacao_id";
			this.ctl_grupo_tributacao_id.Size = new System.Drawing.Size(48, 20);
			this.ctl_grupo_tributacao_id.TabIndex = 31;
			this.ctl_grupo_tributacao_id.TextChanged += new System.EventHandler(this.ctl_grupo_tributacao_id_TextChanged);
			this.ctl_grupo_tributacao_id.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_grupo_tributacao_id_KeyPress);
			// 
			// FrmGrupoTributacaoDetalhe
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(640, 155);
			this.Controls.Add(this.ctl_aliquota_ecf_id);
			this.Controls.Add(this.lbl_aliquota_ecf_id);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.ctl_nome_grupo);
			this.Controls.Add(this.ctl_grupo_tributacao_id);
			this.Controls.Add(this.lbl_nome_grupo);
			this.Controls.Add(this.lbl_grupo_tributacao_id);
			this.Name = "FrmGrupoTributacaoDetalhe";
			this.Text = "Grupo de Tributação";
			this.Activated += new System.EventHandler(this.FrmGrupoTributacaoDetalhe_Activated);
			this.Load += new System.EventHandler(this.FrmGrupoTributacaoDetalhe_Load);
			this.Controls.SetChildIndex(this.lbl_grupo_tributacao_id, 0);
			this.Controls.SetChildIndex(this.lbl_nome_grupo, 0);
			this.Controls.SetChildIndex(this.ctl_grupo_tributacao_id, 0);
			this.Controls.SetChildIndex(this.ctl_nome_grupo, 0);
			this.Controls.SetChildIndex(this.label3, 0);
			this.Controls.SetChildIndex(this.pictureBox1, 0);
			this.Controls.SetChildIndex(this.lbl_aliquota_ecf_id, 0);
			this.Controls.SetChildIndex(this.ctl_aliquota_ecf_id, 0);
			this.Controls.SetChildIndex(this.panel1, 0);
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

        #endregion
    }
}
