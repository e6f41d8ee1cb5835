namespace ESTOQUE {
    partial class FrmCfopDevolucaoDetalhe {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.lbl_cfop_entrada = new System.Windows.Forms.Label();
            this.ctl_cfop_devolucao_id = new System.Windows.Forms.TextBox();
            this.lbl_cfop_devolucao_id = new System.Windows.Forms.Label();
            this.lbl_cfop_saida = new System.Windows.Forms.Label();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.ctl_cfop_entrada = new System.Windows.Forms.ComboBox();
            this.ctl_cfop_saida = new System.Windows.Forms.ComboBox();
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
            this.panel1.Location = new System.Drawing.Point(1, 112);
            this.panel1.Size = new System.Drawing.Size(614, 53);
            // 
            // btnSair
            // 
            this.btnSair.Location = new System.Drawing.Point(499, 3);
            // 
            // btnExcluir
            // 
            this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
            // 
            // lbl_cfop_entrada
            // 
            this.lbl_cfop_entrada.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_cfop_entrada.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_cfop_entrada.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_cfop_entrada.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_cfop_entrada.ForeColor = System.Drawing.Color.Black;
            this.lbl_cfop_entrada.Location = new System.Drawing.Point(7, 48);
            this.lbl_cfop_entrada.Name = "lbl_cfop_entrada";
            this.lbl_cfop_entrada.Size = new System.Drawing.Size(129, 20);
            this.lbl_cfop_entrada.TabIndex = 53;
            this.lbl_cfop_entrada.Text = "CFOP Entrada";
            this.lbl_cfop_entrada.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_cfop_devolucao_id
            // 
            this.ctl_cfop_devolucao_id.Enabled = false;
            this.ctl_cfop_devolucao_id.Location = new System.Drawing.Point(142, 14);
            this.ctl_cfop_devolucao_id.Name = "ctl_cfop_devolucao_id";
            this.ctl_cfop_devolucao_id.Size = new System.Drawing.Size(59, 20);
            this.ctl_cfop_devolucao_id.TabIndex = 51;
            this.ctl_cfop_devolucao_id.TextChanged += new System.EventHandler(this.ctl_cfop_devolucao_id_TextChanged);
            this.ctl_cfop_devolucao_id.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_cfop_devolucao_id_KeyPress);
            // 
            // lbl_cfop_devolucao_id
            // 
            this.lbl_cfop_devolucao_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_cfop_devolucao_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_cfop_devolucao_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_cfop_devolucao_id.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_cfop_devolucao_id.Location = new System.Drawing.Point(7, 14);
            this.lbl_cfop_devolucao_id.Name = "lbl_cfop_devolucao_id";
            this.lbl_cfop_devolucao_id.Size = new System.Drawing.Size(129, 20);
            this.lbl_cfop_devolucao_id.TabIndex = 52;
            this.lbl_cfop_devolucao_id.Text = "Código";
            this.lbl_cfop_devolucao_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_cfop_saida
            // 
            this.lbl_cfop_saida.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_cfop_saida.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_cfop_saida.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_cfop_saida.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_cfop_saida.ForeColor = System.Drawing.Color.Black;
            this.lbl_cfop_saida.Location = new System.Drawing.Point(7, 77);
            this.lbl_cfop_saida.Name = "lbl_cfop_saida";
            this.lbl_cfop_saida.Size = new System.Drawing.Size(129, 20);
            this.lbl_cfop_saida.TabIndex = 55;
            this.lbl_cfop_saida.Text = "CFOP Saída";
            this.lbl_cfop_saida.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // ctl_cfop_entrada
            // 
            this.ctl_cfop_entrada.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctl_cfop_entrada.FormattingEnabled = true;
            this.ctl_cfop_entrada.Location = new System.Drawing.Point(142, 48);
            this.ctl_cfop_entrada.Name = "ctl_cfop_entrada";
            this.ctl_cfop_entrada.Size = new System.Drawing.Size(59, 21);
            this.ctl_cfop_entrada.TabIndex = 57;
            // 
            // ctl_cfop_saida
            // 
            this.ctl_cfop_saida.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctl_cfop_saida.FormattingEnabled = true;
            this.ctl_cfop_saida.Location = new System.Drawing.Point(142, 77);
            this.ctl_cfop_saida.Name = "ctl_cfop_saida";
            this.ctl_cfop_saida.Size = new System.Drawing.Size(59, 21);
            this.ctl_cfop_saida.TabIndex = 58;
            // 
            // FrmCfopDevolucaoDetalhe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(598, 162);
            this.Controls.Add(this.ctl_cfop_saida);
            this.Controls.Add(this.ctl_cfop_entrada);
            this.Controls.Add(this.lbl_cfop_saida);
            this.Controls.Add(this.lbl_cfop_entrada);
            this.Controls.Add(this.ctl_cfop_devolucao_id);
            this.Controls.Add(this.lbl_cfop_devolucao_id);
            this.Name = "FrmCfopDevolucaoDetalhe";
            this.Text = "CFOP de Devolução";
            this.Activated += new System.EventHandler(this.FrmCfopDevolucaoDetalhe_Activated);
            this.Load += new System.EventHandler(this.FrmCfopDevolucaoDetalhe_Load);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.lbl_cfop_devolucao_id, 0);
            this.Controls.SetChildIndex(this.ctl_cfop_devolucao_id, 0);
            this.Controls.SetChildIndex(this.lbl_cfop_entrada, 0);
            this.Controls.SetChildIndex(this.lbl_cfop_saida, 0);
            this.Controls.SetChildIndex(this.ctl_cfop_entrada, 0);
            this.Controls.SetChildIndex(this.ctl_cfop_saida, 0);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lbl_cfop_entrada;
        private System.Windows.Forms.TextBox ctl_cfop_devolucao_id;
        private System.Windows.Forms.Label lbl_cfop_devolucao_id;
        private System.Windows.Forms.Label lbl_cfop_saida;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.ComboBox ctl_cfop_entrada;
        private System.Windows.Forms.ComboBox ctl_cfop_saida;
    }
}
