namespace ESTOQUE
{
    partial class FrmProdutoLocalizacaoDetalhe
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
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label3 = new System.Windows.Forms.Label();
            this.ctl_nome_localizacao = new System.Windows.Forms.TextBox();
            this.ctl_produto_localizacao_id = new System.Windows.Forms.TextBox();
            this.lbl_nome_localizacao = new System.Windows.Forms.Label();
            this.lbl_produto_localizacao_id = new System.Windows.Forms.Label();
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
            this.panel1.Location = new System.Drawing.Point(1, 102);
            // 
            // btnExcluir
            // 
            this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(489, 39);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(19, 17);
            this.pictureBox1.TabIndex = 42;
            this.pictureBox1.TabStop = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label3.Location = new System.Drawing.Point(474, 39);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(19, 13);
            this.label3.TabIndex = 41;
            this.label3.Text = "F2";
            // 
            // ctl_nome_localizacao
            // 
            this.ctl_nome_localizacao.BackColor = System.Drawing.Color.White;
            this.ctl_nome_localizacao.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_nome_localizacao.Location = new System.Drawing.Point(150, 56);
            this.ctl_nome_localizacao.MaxLength = 60;
            this.ctl_nome_localizacao.Name = "ctl_nome_localizacao";
            this.ctl_nome_localizacao.Size = new System.Drawing.Size(363, 20);
            this.ctl_nome_localizacao.TabIndex = 38;
            this.ctl_nome_localizacao.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_nome_localizacao_KeyDown);
            this.ctl_nome_localizacao.Validating += new System.ComponentModel.CancelEventHandler(this.ctl_nome_localizacao_Validating);
            // 
            // ctl_produto_localizacao_id
            // 
            this.ctl_produto_localizacao_id.Enabled = false;
            this.ctl_produto_localizacao_id.Location = new System.Drawing.Point(150, 30);
            this.ctl_produto_localizacao_id.Name = "ctl_produto_localizacao_id";
            this.ctl_produto_localizacao_id.Size = new System.Drawing.Size(48, 20);
            this.ctl_produto_localizacao_id.TabIndex = 37;
            this.ctl_produto_localizacao_id.TextChanged += new System.EventHandler(this.ctl_produto_localizacao_id_TextChanged);
            this.ctl_produto_localizacao_id.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_produto_localizacao_id_KeyPress);
            // 
            // lbl_nome_localizacao
            // 
            this.lbl_nome_localizacao.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_nome_localizacao.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_nome_localizacao.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_nome_localizacao.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_nome_localizacao.ForeColor = System.Drawing.Color.Black;
            this.lbl_nome_localizacao.Location = new System.Drawing.Point(33, 55);
            this.lbl_nome_localizacao.Name = "lbl_nome_localizacao";
            this.lbl_nome_localizacao.Size = new System.Drawing.Size(111, 20);
            this.lbl_nome_localizacao.TabIndex = 39;
            this.lbl_nome_localizacao.Text = "Descrição";
            this.lbl_nome_localizacao.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_produto_localizacao_id
            // 
            this.lbl_produto_localizacao_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_produto_localizacao_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_produto_localizacao_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_produto_localizacao_id.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.lbl_produto_localizacao_id.Location = new System.Drawing.Point(33, 29);
            this.lbl_produto_localizacao_id.Name = "lbl_produto_localizacao_id";
            this.lbl_produto_localizacao_id.Size = new System.Drawing.Size(111, 20);
            this.lbl_produto_localizacao_id.TabIndex = 40;
            this.lbl_produto_localizacao_id.Text = "Código";
            this.lbl_produto_localizacao_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // FrmProdutoLocalizacaoDetalhe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(645, 152);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.ctl_nome_localizacao);
            this.Controls.Add(this.ctl_produto_localizacao_id);
            this.Controls.Add(this.lbl_nome_localizacao);
            this.Controls.Add(this.lbl_produto_localizacao_id);
            this.Name = "FrmProdutoLocalizacaoDetalhe";
            this.Text = "Produto Localização";
            this.Activated += new System.EventHandler(this.FrmProdutoLocalizacaoDetalhe_Activated);
            this.Load += new System.EventHandler(this.FrmProdutoLocalizacaoDetalhe_Load);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.lbl_produto_localizacao_id, 0);
            this.Controls.SetChildIndex(this.lbl_nome_localizacao, 0);
            this.Controls.SetChildIndex(this.ctl_produto_localizacao_id, 0);
            this.Controls.SetChildIndex(this.ctl_nome_localizacao, 0);
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this.pictureBox1, 0);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox ctl_nome_localizacao;
        private System.Windows.Forms.TextBox ctl_produto_localizacao_id;
        private System.Windows.Forms.Label lbl_nome_localizacao;
        private System.Windows.Forms.Label lbl_produto_localizacao_id;
        private System.Windows.Forms.ErrorProvider errorProvider1;
    }
}
