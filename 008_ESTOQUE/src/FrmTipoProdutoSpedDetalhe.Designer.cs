namespace ESTOQUE
{
    partial class FrmTipoProdutoSpedDetalhe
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
            this.components = new System.ComponentModel.Container();
            this.ctl_nome_tipo_produto_sped = new System.Windows.Forms.TextBox();
            this.lbl_nome_tipo_produto_sped = new System.Windows.Forms.Label();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.ctl_cod_tipo_produto_sped = new System.Windows.Forms.TextBox();
            this.lbl_cod_tipo_produto_sped = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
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
            this.panel1.Location = new System.Drawing.Point(1, 78);
            // 
            // btnExcluir
            // 
            this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
            // 
            // ctl_nome_tipo_produto_sped
            // 
            this.ctl_nome_tipo_produto_sped.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_nome_tipo_produto_sped.Location = new System.Drawing.Point(129, 41);
            this.ctl_nome_tipo_produto_sped.MaxLength = 60;
            this.ctl_nome_tipo_produto_sped.Name = "ctl_nome_tipo_produto_sped";
            this.ctl_nome_tipo_produto_sped.Size = new System.Drawing.Size(430, 20);
            this.ctl_nome_tipo_produto_sped.TabIndex = 1;
            this.ctl_nome_tipo_produto_sped.Validating += new System.ComponentModel.CancelEventHandler(this.ctl_nome_tipo_produto_sped_Validating);
            // 
            // lbl_nome_tipo_produto_sped
            // 
            this.lbl_nome_tipo_produto_sped.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_nome_tipo_produto_sped.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_nome_tipo_produto_sped.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_nome_tipo_produto_sped.ForeColor = System.Drawing.Color.Black;
            this.lbl_nome_tipo_produto_sped.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.lbl_nome_tipo_produto_sped.Location = new System.Drawing.Point(12, 43);
            this.lbl_nome_tipo_produto_sped.Name = "lbl_nome_tipo_produto_sped";
            this.lbl_nome_tipo_produto_sped.Size = new System.Drawing.Size(111, 20);
            this.lbl_nome_tipo_produto_sped.TabIndex = 56;
            this.lbl_nome_tipo_produto_sped.Text = "Nome";
            this.lbl_nome_tipo_produto_sped.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // ctl_cod_tipo_produto_sped
            // 
            this.ctl_cod_tipo_produto_sped.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_cod_tipo_produto_sped.Location = new System.Drawing.Point(129, 15);
            this.ctl_cod_tipo_produto_sped.MaxLength = 2;
            this.ctl_cod_tipo_produto_sped.Name = "ctl_cod_tipo_produto_sped";
            this.ctl_cod_tipo_produto_sped.Size = new System.Drawing.Size(48, 20);
            this.ctl_cod_tipo_produto_sped.TabIndex = 57;
            this.ctl_cod_tipo_produto_sped.TextChanged += new System.EventHandler(this.ctl_cod_tipo_produto_sped_TextChanged);
            // 
            // lbl_cod_tipo_produto_sped
            // 
            this.lbl_cod_tipo_produto_sped.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_cod_tipo_produto_sped.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_cod_tipo_produto_sped.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_cod_tipo_produto_sped.ForeColor = System.Drawing.Color.Black;
            this.lbl_cod_tipo_produto_sped.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.lbl_cod_tipo_produto_sped.Location = new System.Drawing.Point(12, 17);
            this.lbl_cod_tipo_produto_sped.Name = "lbl_cod_tipo_produto_sped";
            this.lbl_cod_tipo_produto_sped.Size = new System.Drawing.Size(111, 20);
            this.lbl_cod_tipo_produto_sped.TabIndex = 58;
            this.lbl_cod_tipo_produto_sped.Text = "Cód. Tipo";
            this.lbl_cod_tipo_produto_sped.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FrmTipoProdutoSpedDetalhe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(649, 128);
            this.Controls.Add(this.ctl_cod_tipo_produto_sped);
            this.Controls.Add(this.lbl_cod_tipo_produto_sped);
            this.Controls.Add(this.ctl_nome_tipo_produto_sped);
            this.Controls.Add(this.lbl_nome_tipo_produto_sped);
            this.Name = "FrmTipoProdutoSpedDetalhe";
            this.Text = "Tipo Sped Produto";
            this.Activated += new System.EventHandler(this.FrmTipoPisCofinsDetalhe_Activated);
            this.Load += new System.EventHandler(this.FrmTipoPisCofinsDetalhe_Load);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.lbl_nome_tipo_produto_sped, 0);
            this.Controls.SetChildIndex(this.ctl_nome_tipo_produto_sped, 0);
            this.Controls.SetChildIndex(this.lbl_cod_tipo_produto_sped, 0);
            this.Controls.SetChildIndex(this.ctl_cod_tipo_produto_sped, 0);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox ctl_nome_tipo_produto_sped;
        private System.Windows.Forms.Label lbl_nome_tipo_produto_sped;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.TextBox ctl_cod_tipo_produto_sped;
        private System.Windows.Forms.Label lbl_cod_tipo_produto_sped;
    }
}
