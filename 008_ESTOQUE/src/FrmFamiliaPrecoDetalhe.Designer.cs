namespace ESTOQUE {
    partial class FrmFamiliaPrecoDetalhe {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            this.ctl_familia_preco_id = new System.Windows.Forms.TextBox();
            this.lbl_nome_familia_preco = new System.Windows.Forms.Label();
            this.ctl_nome_familia_preco = new System.Windows.Forms.TextBox();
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
            this.panel1.Location = new System.Drawing.Point(1, 56);
            // 
            // btnExcluir
            // 
            this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
            // 
            // ctl_familia_preco_id
            // 
            this.ctl_familia_preco_id.Location = new System.Drawing.Point(525, 15);
            this.ctl_familia_preco_id.Name = "ctl_familia_preco_id";
            this.ctl_familia_preco_id.Size = new System.Drawing.Size(100, 20);
            this.ctl_familia_preco_id.TabIndex = 28;
            this.ctl_familia_preco_id.Visible = false;
            this.ctl_familia_preco_id.TextChanged += new System.EventHandler(this.ctl_familia_preco_id_TextChanged);
            // 
            // lbl_nome_familia_preco
            // 
            this.lbl_nome_familia_preco.AutoSize = true;
            this.lbl_nome_familia_preco.Location = new System.Drawing.Point(25, 18);
            this.lbl_nome_familia_preco.Name = "lbl_nome_familia_preco";
            this.lbl_nome_familia_preco.Size = new System.Drawing.Size(58, 13);
            this.lbl_nome_familia_preco.TabIndex = 30;
            this.lbl_nome_familia_preco.Text = "Descrição:";
            // 
            // ctl_nome_familia_preco
            // 
            this.ctl_nome_familia_preco.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_nome_familia_preco.Location = new System.Drawing.Point(88, 15);
            this.ctl_nome_familia_preco.MaxLength = 60;
            this.ctl_nome_familia_preco.Name = "ctl_nome_familia_preco";
            this.ctl_nome_familia_preco.Size = new System.Drawing.Size(431, 20);
            this.ctl_nome_familia_preco.TabIndex = 29;
            // 
            // FrmFamiliaPrecoDetalhe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(637, 106);
            this.Controls.Add(this.lbl_nome_familia_preco);
            this.Controls.Add(this.ctl_nome_familia_preco);
            this.Controls.Add(this.ctl_familia_preco_id);
            this.Name = "FrmFamiliaPrecoDetalhe";
            this.Text = "Família Preço";
            this.Activated += new System.EventHandler(this.FrmFamiliaPrecoDetalhe_Activated);
            this.Load += new System.EventHandler(this.FrmFamiliaPrecoDetalhe_Load);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.ctl_familia_preco_id, 0);
            this.Controls.SetChildIndex(this.ctl_nome_familia_preco, 0);
            this.Controls.SetChildIndex(this.lbl_nome_familia_preco, 0);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox ctl_familia_preco_id;
        private System.Windows.Forms.Label lbl_nome_familia_preco;
        private System.Windows.Forms.TextBox ctl_nome_familia_preco;
    }
}
