namespace ESTOQUE
{
    partial class FrmFamiliaPrecoProdutoDetalhe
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
            this.ctl_familia_preco_produto_id = new System.Windows.Forms.TextBox();
            this.ctl_familia_preco_id = new System.Windows.Forms.ComboBox();
            this.lbl_familia_preco_id = new System.Windows.Forms.Label();
            this.txtEanPrincipal = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label59 = new System.Windows.Forms.Label();
            this.txtProduto = new System.Windows.Forms.TextBox();
            this.ctl_produto_id = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.lbl_produto_id = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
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
            this.panel1.Location = new System.Drawing.Point(1, 114);
            // 
            // btnExcluir
            // 
            this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
            // 
            // ctl_familia_preco_produto_id
            // 
            this.ctl_familia_preco_produto_id.Location = new System.Drawing.Point(525, 19);
            this.ctl_familia_preco_produto_id.Name = "ctl_familia_preco_produto_id";
            this.ctl_familia_preco_produto_id.Size = new System.Drawing.Size(100, 20);
            this.ctl_familia_preco_produto_id.TabIndex = 29;
            this.ctl_familia_preco_produto_id.Visible = false;
            this.ctl_familia_preco_produto_id.TextChanged += new System.EventHandler(this.ctl_familia_preco_produto_id_TextChanged);
            // 
            // ctl_familia_preco_id
            // 
            this.ctl_familia_preco_id.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctl_familia_preco_id.FormattingEnabled = true;
            this.ctl_familia_preco_id.Location = new System.Drawing.Point(90, 19);
            this.ctl_familia_preco_id.Name = "ctl_familia_preco_id";
            this.ctl_familia_preco_id.Size = new System.Drawing.Size(369, 21);
            this.ctl_familia_preco_id.TabIndex = 31;
            // 
            // lbl_familia_preco_id
            // 
            this.lbl_familia_preco_id.AutoSize = true;
            this.lbl_familia_preco_id.Location = new System.Drawing.Point(6, 22);
            this.lbl_familia_preco_id.Name = "lbl_familia_preco_id";
            this.lbl_familia_preco_id.Size = new System.Drawing.Size(78, 13);
            this.lbl_familia_preco_id.TabIndex = 30;
            this.lbl_familia_preco_id.Text = "Família Preço :";
            // 
            // txtEanPrincipal
            // 
            this.txtEanPrincipal.Location = new System.Drawing.Point(90, 70);
            this.txtEanPrincipal.MaxLength = 14;
            this.txtEanPrincipal.Name = "txtEanPrincipal";
            this.txtEanPrincipal.Size = new System.Drawing.Size(123, 20);
            this.txtEanPrincipal.TabIndex = 108;
            this.txtEanPrincipal.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtEanPrincipal_KeyDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(87, 53);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(32, 13);
            this.label1.TabIndex = 107;
            this.label1.Text = "EAN:";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(302, 49);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(19, 17);
            this.pictureBox1.TabIndex = 106;
            this.pictureBox1.TabStop = false;
            // 
            // label59
            // 
            this.label59.AutoSize = true;
            this.label59.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label59.Location = new System.Drawing.Point(277, 53);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(19, 13);
            this.label59.TabIndex = 105;
            this.label59.Text = "F2";
            // 
            // txtProduto
            // 
            this.txtProduto.Location = new System.Drawing.Point(219, 70);
            this.txtProduto.Name = "txtProduto";
            this.txtProduto.Size = new System.Drawing.Size(394, 20);
            this.txtProduto.TabIndex = 104;
            this.txtProduto.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtProduto_KeyDown);
            // 
            // ctl_produto_id
            // 
            this.ctl_produto_id.Location = new System.Drawing.Point(9, 70);
            this.ctl_produto_id.Name = "ctl_produto_id";
            this.ctl_produto_id.Size = new System.Drawing.Size(75, 20);
            this.ctl_produto_id.TabIndex = 103;
            this.ctl_produto_id.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_produto_id_KeyDown);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(216, 53);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(55, 13);
            this.label3.TabIndex = 102;
            this.label3.Text = "Descrição";
            // 
            // lbl_produto_id
            // 
            this.lbl_produto_id.AutoSize = true;
            this.lbl_produto_id.Location = new System.Drawing.Point(12, 53);
            this.lbl_produto_id.Name = "lbl_produto_id";
            this.lbl_produto_id.Size = new System.Drawing.Size(40, 13);
            this.lbl_produto_id.TabIndex = 101;
            this.lbl_produto_id.Text = "Código";
            // 
            // FrmFamiliaPrecoProdutoDetalhe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(637, 164);
            this.Controls.Add(this.txtEanPrincipal);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label59);
            this.Controls.Add(this.txtProduto);
            this.Controls.Add(this.ctl_produto_id);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lbl_produto_id);
            this.Controls.Add(this.ctl_familia_preco_id);
            this.Controls.Add(this.lbl_familia_preco_id);
            this.Controls.Add(this.ctl_familia_preco_produto_id);
            this.Name = "FrmFamiliaPrecoProdutoDetalhe";
            this.Text = "Família preço Produto";
            this.Activated += new System.EventHandler(this.FrmFamiliaPrecoProdutoDetalhe_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmFamiliaPrecoProdutoDetalhe_FormClosing);
            this.Load += new System.EventHandler(this.FrmFamiliaPrecoProdutoDetalhe_Load);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.ctl_familia_preco_produto_id, 0);
            this.Controls.SetChildIndex(this.lbl_familia_preco_id, 0);
            this.Controls.SetChildIndex(this.ctl_familia_preco_id, 0);
            this.Controls.SetChildIndex(this.lbl_produto_id, 0);
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this.ctl_produto_id, 0);
            this.Controls.SetChildIndex(this.txtProduto, 0);
            this.Controls.SetChildIndex(this.label59, 0);
            this.Controls.SetChildIndex(this.pictureBox1, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.txtEanPrincipal, 0);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.TextBox ctl_familia_preco_produto_id;
        private System.Windows.Forms.ComboBox ctl_familia_preco_id;
        private System.Windows.Forms.Label lbl_familia_preco_id;
        private System.Windows.Forms.TextBox txtEanPrincipal;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label59;
        private System.Windows.Forms.TextBox txtProduto;
        private System.Windows.Forms.TextBox ctl_produto_id;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lbl_produto_id;
    }
}
