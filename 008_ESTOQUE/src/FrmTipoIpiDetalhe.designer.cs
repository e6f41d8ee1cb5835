namespace ESTOQUE
{
    partial class FrmTipoIpiDetalhe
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
            this.ctl_tipo_ipi_id = new System.Windows.Forms.TextBox();
            this.lbl_tipo_ipi_id = new System.Windows.Forms.Label();
            this.lbl_nome_tipo_ipi = new System.Windows.Forms.Label();
            this.ctl_nome_tipo_ipi = new System.Windows.Forms.TextBox();
            this.ctl_cod_cst_ipi_entrada = new System.Windows.Forms.ComboBox();
            this.lbl_cod_cst_ipi_entrada = new System.Windows.Forms.Label();
            this.ctl_cod_cst_ipi_saida = new System.Windows.Forms.ComboBox();
            this.lbl_cod_cst_ipi_saida = new System.Windows.Forms.Label();
            this.ctl_cod_enquadramento_ipi_final = new System.Windows.Forms.ComboBox();
            this.lbl_cod_enquadramento_ipi_final = new System.Windows.Forms.Label();
            this.ctl_cod_enquadramento_ipi_inicial = new System.Windows.Forms.ComboBox();
            this.lbl_cod_enquadramento_ipi_inicial = new System.Windows.Forms.Label();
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
            this.panel1.Location = new System.Drawing.Point(1, 210);
            // 
            // btnExcluir
            // 
            this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
            // 
            // ctl_tipo_ipi_id
            // 
            this.ctl_tipo_ipi_id.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_tipo_ipi_id.Location = new System.Drawing.Point(76, 13);
            this.ctl_tipo_ipi_id.MaxLength = 1000;
            this.ctl_tipo_ipi_id.Name = "ctl_tipo_ipi_id";
            this.ctl_tipo_ipi_id.Size = new System.Drawing.Size(43, 20);
            this.ctl_tipo_ipi_id.TabIndex = 254;
            this.ctl_tipo_ipi_id.TextChanged += new System.EventHandler(this.ctl_tipo_ipi_id_TextChanged);
            this.ctl_tipo_ipi_id.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_tipo_ipi_id_KeyPress);
            // 
            // lbl_tipo_ipi_id
            // 
            this.lbl_tipo_ipi_id.AutoSize = true;
            this.lbl_tipo_ipi_id.Location = new System.Drawing.Point(16, 16);
            this.lbl_tipo_ipi_id.Name = "lbl_tipo_ipi_id";
            this.lbl_tipo_ipi_id.Size = new System.Drawing.Size(46, 13);
            this.lbl_tipo_ipi_id.TabIndex = 255;
            this.lbl_tipo_ipi_id.Text = "Código :";
            // 
            // lbl_nome_tipo_ipi
            // 
            this.lbl_nome_tipo_ipi.AutoSize = true;
            this.lbl_nome_tipo_ipi.Location = new System.Drawing.Point(4, 42);
            this.lbl_nome_tipo_ipi.Name = "lbl_nome_tipo_ipi";
            this.lbl_nome_tipo_ipi.Size = new System.Drawing.Size(58, 13);
            this.lbl_nome_tipo_ipi.TabIndex = 253;
            this.lbl_nome_tipo_ipi.Text = "Descrição:";
            // 
            // ctl_nome_tipo_ipi
            // 
            this.ctl_nome_tipo_ipi.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_nome_tipo_ipi.Location = new System.Drawing.Point(76, 39);
            this.ctl_nome_tipo_ipi.MaxLength = 60;
            this.ctl_nome_tipo_ipi.Name = "ctl_nome_tipo_ipi";
            this.ctl_nome_tipo_ipi.Size = new System.Drawing.Size(549, 20);
            this.ctl_nome_tipo_ipi.TabIndex = 252;
            // 
            // ctl_cod_cst_ipi_entrada
            // 
            this.ctl_cod_cst_ipi_entrada.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctl_cod_cst_ipi_entrada.FormattingEnabled = true;
            this.ctl_cod_cst_ipi_entrada.Location = new System.Drawing.Point(76, 73);
            this.ctl_cod_cst_ipi_entrada.Name = "ctl_cod_cst_ipi_entrada";
            this.ctl_cod_cst_ipi_entrada.Size = new System.Drawing.Size(256, 21);
            this.ctl_cod_cst_ipi_entrada.TabIndex = 257;
            // 
            // lbl_cod_cst_ipi_entrada
            // 
            this.lbl_cod_cst_ipi_entrada.AutoSize = true;
            this.lbl_cod_cst_ipi_entrada.Location = new System.Drawing.Point(4, 76);
            this.lbl_cod_cst_ipi_entrada.Name = "lbl_cod_cst_ipi_entrada";
            this.lbl_cod_cst_ipi_entrada.Size = new System.Drawing.Size(74, 13);
            this.lbl_cod_cst_ipi_entrada.TabIndex = 256;
            this.lbl_cod_cst_ipi_entrada.Text = "CST Entrada :";
            // 
            // ctl_cod_cst_ipi_saida
            // 
            this.ctl_cod_cst_ipi_saida.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctl_cod_cst_ipi_saida.FormattingEnabled = true;
            this.ctl_cod_cst_ipi_saida.Location = new System.Drawing.Point(76, 103);
            this.ctl_cod_cst_ipi_saida.Name = "ctl_cod_cst_ipi_saida";
            this.ctl_cod_cst_ipi_saida.Size = new System.Drawing.Size(256, 21);
            this.ctl_cod_cst_ipi_saida.TabIndex = 259;
            // 
            // lbl_cod_cst_ipi_saida
            // 
            this.lbl_cod_cst_ipi_saida.AutoSize = true;
            this.lbl_cod_cst_ipi_saida.Location = new System.Drawing.Point(6, 106);
            this.lbl_cod_cst_ipi_saida.Name = "lbl_cod_cst_ipi_saida";
            this.lbl_cod_cst_ipi_saida.Size = new System.Drawing.Size(69, 13);
            this.lbl_cod_cst_ipi_saida.TabIndex = 258;
            this.lbl_cod_cst_ipi_saida.Text = "CST Saída : ";
            // 
            // ctl_cod_enquadramento_ipi_final
            // 
            this.ctl_cod_enquadramento_ipi_final.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctl_cod_enquadramento_ipi_final.FormattingEnabled = true;
            this.ctl_cod_enquadramento_ipi_final.Location = new System.Drawing.Point(76, 163);
            this.ctl_cod_enquadramento_ipi_final.Name = "ctl_cod_enquadramento_ipi_final";
            this.ctl_cod_enquadramento_ipi_final.Size = new System.Drawing.Size(549, 21);
            this.ctl_cod_enquadramento_ipi_final.TabIndex = 263;
            // 
            // lbl_cod_enquadramento_ipi_final
            // 
            this.lbl_cod_enquadramento_ipi_final.AutoSize = true;
            this.lbl_cod_enquadramento_ipi_final.Location = new System.Drawing.Point(6, 166);
            this.lbl_cod_enquadramento_ipi_final.Name = "lbl_cod_enquadramento_ipi_final";
            this.lbl_cod_enquadramento_ipi_final.Size = new System.Drawing.Size(60, 13);
            this.lbl_cod_enquadramento_ipi_final.TabIndex = 262;
            this.lbl_cod_enquadramento_ipi_final.Text = "Enq. Final :";
            // 
            // ctl_cod_enquadramento_ipi_inicial
            // 
            this.ctl_cod_enquadramento_ipi_inicial.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctl_cod_enquadramento_ipi_inicial.FormattingEnabled = true;
            this.ctl_cod_enquadramento_ipi_inicial.Location = new System.Drawing.Point(76, 133);
            this.ctl_cod_enquadramento_ipi_inicial.Name = "ctl_cod_enquadramento_ipi_inicial";
            this.ctl_cod_enquadramento_ipi_inicial.Size = new System.Drawing.Size(549, 21);
            this.ctl_cod_enquadramento_ipi_inicial.TabIndex = 261;
            // 
            // lbl_cod_enquadramento_ipi_inicial
            // 
            this.lbl_cod_enquadramento_ipi_inicial.AutoSize = true;
            this.lbl_cod_enquadramento_ipi_inicial.Location = new System.Drawing.Point(4, 136);
            this.lbl_cod_enquadramento_ipi_inicial.Name = "lbl_cod_enquadramento_ipi_inicial";
            this.lbl_cod_enquadramento_ipi_inicial.Size = new System.Drawing.Size(65, 13);
            this.lbl_cod_enquadramento_ipi_inicial.TabIndex = 260;
            this.lbl_cod_enquadramento_ipi_inicial.Text = "Enq. Inicial :";
            // 
            // FrmTipoIpiDetalhe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(637, 260);
            this.Controls.Add(this.ctl_cod_enquadramento_ipi_final);
            this.Controls.Add(this.lbl_cod_enquadramento_ipi_final);
            this.Controls.Add(this.ctl_cod_enquadramento_ipi_inicial);
            this.Controls.Add(this.lbl_cod_enquadramento_ipi_inicial);
            this.Controls.Add(this.ctl_cod_cst_ipi_saida);
            this.Controls.Add(this.lbl_cod_cst_ipi_saida);
            this.Controls.Add(this.ctl_cod_cst_ipi_entrada);
            this.Controls.Add(this.lbl_cod_cst_ipi_entrada);
            this.Controls.Add(this.ctl_tipo_ipi_id);
            this.Controls.Add(this.lbl_tipo_ipi_id);
            this.Controls.Add(this.lbl_nome_tipo_ipi);
            this.Controls.Add(this.ctl_nome_tipo_ipi);
            this.Name = "FrmTipoIpiDetalhe";
            this.Text = "FrmTipoIpiDetalhe";
            this.Activated += new System.EventHandler(this.FrmTipoIpiDetalhe_Activated);
            this.Load += new System.EventHandler(this.FrmTipoIpiDetalhe_Load);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.ctl_nome_tipo_ipi, 0);
            this.Controls.SetChildIndex(this.lbl_nome_tipo_ipi, 0);
            this.Controls.SetChildIndex(this.lbl_tipo_ipi_id, 0);
            this.Controls.SetChildIndex(this.ctl_tipo_ipi_id, 0);
            this.Controls.SetChildIndex(this.lbl_cod_cst_ipi_entrada, 0);
            this.Controls.SetChildIndex(this.ctl_cod_cst_ipi_entrada, 0);
            this.Controls.SetChildIndex(this.lbl_cod_cst_ipi_saida, 0);
            this.Controls.SetChildIndex(this.ctl_cod_cst_ipi_saida, 0);
            this.Controls.SetChildIndex(this.lbl_cod_enquadramento_ipi_inicial, 0);
            this.Controls.SetChildIndex(this.ctl_cod_enquadramento_ipi_inicial, 0);
            this.Controls.SetChildIndex(this.lbl_cod_enquadramento_ipi_final, 0);
            this.Controls.SetChildIndex(this.ctl_cod_enquadramento_ipi_final, 0);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox ctl_tipo_ipi_id;
        private System.Windows.Forms.Label lbl_tipo_ipi_id;
        private System.Windows.Forms.Label lbl_nome_tipo_ipi;
        private System.Windows.Forms.TextBox ctl_nome_tipo_ipi;
        private System.Windows.Forms.ComboBox ctl_cod_cst_ipi_entrada;
        private System.Windows.Forms.Label lbl_cod_cst_ipi_entrada;
        private System.Windows.Forms.ComboBox ctl_cod_cst_ipi_saida;
        private System.Windows.Forms.Label lbl_cod_cst_ipi_saida;
        private System.Windows.Forms.ComboBox ctl_cod_enquadramento_ipi_final;
        private System.Windows.Forms.Label lbl_cod_enquadramento_ipi_final;
        private System.Windows.Forms.ComboBox ctl_cod_enquadramento_ipi_inicial;
        private System.Windows.Forms.Label lbl_cod_enquadramento_ipi_inicial;
    }
}
