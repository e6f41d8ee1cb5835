namespace FISCAL
{
    partial class FrmApuracaoPisCofins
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmApuracaoPisCofins));
            this.ctl_livro_apuracao = new System.Windows.Forms.RadioButton();
            this.ctl_compra_produtos = new System.Windows.Forms.RadioButton();
            this.ctl_venda_produtos = new System.Windows.Forms.RadioButton();
            this.gpTipo = new System.Windows.Forms.GroupBox();
            this.button12 = new System.Windows.Forms.Button();
            this.ctl_tipo_pis_cofins_id = new System.Windows.Forms.ComboBox();
            this.ctl_espelho_sped = new System.Windows.Forms.CheckBox();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.gpTipo.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(3, 158);
            this.panel1.Size = new System.Drawing.Size(384, 53);
            // 
            // btnAuditoria
            // 
            this.btnAuditoria.Click += new System.EventHandler(this.btnAuditoria_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Size = new System.Drawing.Size(221, 51);
            // 
            // btnSair
            // 
            this.btnSair.Location = new System.Drawing.Point(269, 9);
            // 
            // ctl_livro_apuracao
            // 
            this.ctl_livro_apuracao.AutoSize = true;
            this.ctl_livro_apuracao.Checked = true;
            this.ctl_livro_apuracao.Location = new System.Drawing.Point(12, 110);
            this.ctl_livro_apuracao.Name = "ctl_livro_apuracao";
            this.ctl_livro_apuracao.Size = new System.Drawing.Size(112, 17);
            this.ctl_livro_apuracao.TabIndex = 16;
            this.ctl_livro_apuracao.TabStop = true;
            this.ctl_livro_apuracao.Text = "Livro de Apuração";
            this.ctl_livro_apuracao.UseVisualStyleBackColor = true;
            this.ctl_livro_apuracao.CheckedChanged += new System.EventHandler(this.ctl_livro_apuracao_CheckedChanged);
            // 
            // ctl_compra_produtos
            // 
            this.ctl_compra_produtos.AutoSize = true;
            this.ctl_compra_produtos.Location = new System.Drawing.Point(130, 110);
            this.ctl_compra_produtos.Name = "ctl_compra_produtos";
            this.ctl_compra_produtos.Size = new System.Drawing.Size(117, 17);
            this.ctl_compra_produtos.TabIndex = 17;
            this.ctl_compra_produtos.Text = "Produtos - Compras";
            this.ctl_compra_produtos.UseVisualStyleBackColor = true;
            this.ctl_compra_produtos.CheckedChanged += new System.EventHandler(this.ctl_compra_produtos_CheckedChanged);
            // 
            // ctl_venda_produtos
            // 
            this.ctl_venda_produtos.AutoSize = true;
            this.ctl_venda_produtos.Location = new System.Drawing.Point(253, 110);
            this.ctl_venda_produtos.Name = "ctl_venda_produtos";
            this.ctl_venda_produtos.Size = new System.Drawing.Size(112, 17);
            this.ctl_venda_produtos.TabIndex = 18;
            this.ctl_venda_produtos.Text = "Produtos - Vendas";
            this.ctl_venda_produtos.UseVisualStyleBackColor = true;
            this.ctl_venda_produtos.CheckedChanged += new System.EventHandler(this.ctl_venda_produtos_CheckedChanged);
            // 
            // gpTipo
            // 
            this.gpTipo.Controls.Add(this.button12);
            this.gpTipo.Controls.Add(this.ctl_tipo_pis_cofins_id);
            this.gpTipo.Location = new System.Drawing.Point(3, 61);
            this.gpTipo.Name = "gpTipo";
            this.gpTipo.Size = new System.Drawing.Size(389, 43);
            this.gpTipo.TabIndex = 19;
            this.gpTipo.TabStop = false;
            this.gpTipo.Text = "Tipo (PIS/COFINS)";
            this.gpTipo.Visible = false;
            // 
            // button12
            // 
            this.button12.Image = ((System.Drawing.Image)(resources.GetObject("button12.Image")));
            this.button12.Location = new System.Drawing.Point(354, 15);
            this.button12.Name = "button12";
            this.button12.Size = new System.Drawing.Size(30, 23);
            this.button12.TabIndex = 207;
            this.button12.UseVisualStyleBackColor = true;
            this.button12.Click += new System.EventHandler(this.button12_Click);
            // 
            // ctl_tipo_pis_cofins_id
            // 
            this.ctl_tipo_pis_cofins_id.FormattingEnabled = true;
            this.ctl_tipo_pis_cofins_id.Location = new System.Drawing.Point(6, 15);
            this.ctl_tipo_pis_cofins_id.Name = "ctl_tipo_pis_cofins_id";
            this.ctl_tipo_pis_cofins_id.Size = new System.Drawing.Size(342, 21);
            this.ctl_tipo_pis_cofins_id.TabIndex = 206;
            // 
            // ctl_espelho_sped
            // 
            this.ctl_espelho_sped.AutoSize = true;
            this.ctl_espelho_sped.Checked = true;
            this.ctl_espelho_sped.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ctl_espelho_sped.Location = new System.Drawing.Point(307, 135);
            this.ctl_espelho_sped.Name = "ctl_espelho_sped";
            this.ctl_espelho_sped.Size = new System.Drawing.Size(92, 17);
            this.ctl_espelho_sped.TabIndex = 20;
            this.ctl_espelho_sped.Text = "Espelho Sped";
            this.ctl_espelho_sped.UseVisualStyleBackColor = true;
            // 
            // FrmApuracaoPisCofins
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(408, 214);
            this.Controls.Add(this.ctl_espelho_sped);
            this.Controls.Add(this.gpTipo);
            this.Controls.Add(this.ctl_venda_produtos);
            this.Controls.Add(this.ctl_compra_produtos);
            this.Controls.Add(this.ctl_livro_apuracao);
            this.Name = "FrmApuracaoPisCofins";
            this.Text = "Apuração PIS/COFINS";
            this.Load += new System.EventHandler(this.FrmApuracaoPisCofins_Load);
            this.Controls.SetChildIndex(this.groupBox2, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.ctl_livro_apuracao, 0);
            this.Controls.SetChildIndex(this.ctl_compra_produtos, 0);
            this.Controls.SetChildIndex(this.ctl_venda_produtos, 0);
            this.Controls.SetChildIndex(this.gpTipo, 0);
            this.Controls.SetChildIndex(this.ctl_espelho_sped, 0);
            this.panel1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.gpTipo.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.RadioButton ctl_livro_apuracao;
        private System.Windows.Forms.RadioButton ctl_compra_produtos;
        private System.Windows.Forms.RadioButton ctl_venda_produtos;
        private System.Windows.Forms.GroupBox gpTipo;
        private System.Windows.Forms.Button button12;
        private System.Windows.Forms.ComboBox ctl_tipo_pis_cofins_id;
        private System.Windows.Forms.CheckBox ctl_espelho_sped;
    }
}
