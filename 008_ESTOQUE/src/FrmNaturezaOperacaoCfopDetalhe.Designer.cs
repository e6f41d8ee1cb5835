namespace ESTOQUE
{
    partial class FrmNaturezaOperacaoCfopDetalhe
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
            this.ctl_cfop = new System.Windows.Forms.TextBox();
            this.ctl_nome_cfop = new System.Windows.Forms.TextBox();
            this.lbl_natureza_operacao_id = new System.Windows.Forms.Label();
            this.ctl_natureza_operacao_id = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.ctl_natureza_id = new System.Windows.Forms.TextBox();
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
            this.panel1.Location = new System.Drawing.Point(1, 108);
            //
            // btnExcluir
            //
            this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
            //
            // ctl_cfop
            //
            this.ctl_cfop.Location = new System.Drawing.Point(72, 53);
            this.ctl_cfop.Name = "ctl_cfop";
            this.ctl_cfop.Size = new System.Drawing.Size(52, 20);
            this.ctl_cfop.TabIndex = 11;
            this.ctl_cfop.TextChanged += new System.EventHandler(this.cfop_TextChanged);
            //
            // ctl_nome_cfop
            //
            this.ctl_nome_cfop.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_nome_cfop.Location = new System.Drawing.Point(125, 53);
            this.ctl_nome_cfop.MaxLength = 4;
            this.ctl_nome_cfop.Name = "ctl_nome_cfop";
            this.ctl_nome_cfop.Size = new System.Drawing.Size(500, 20);
            this.ctl_nome_cfop.TabIndex = 15;
            //
            // lbl_natureza_operacao_id
            //
            this.lbl_natureza_operacao_id.AutoSize = true;
            this.lbl_natureza_operacao_id.Location = new System.Drawing.Point(10, 26);
            this.lbl_natureza_operacao_id.Name = "lbl_natureza_operacao_id";
            this.lbl_natureza_operacao_id.Size = new System.Drawing.Size(56, 13);
            this.lbl_natureza_operacao_id.TabIndex = 20;
            this.lbl_natureza_operacao_id.Text = "Natureza :";
            //
            // ctl_natureza_operacao_id
            //
            this.ctl_natureza_operacao_id.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctl_natureza_operacao_id.FormattingEnabled = true;
            this.ctl_natureza_operacao_id.Location = new System.Drawing.Point(125, 23);
            this.ctl_natureza_operacao_id.Name = "ctl_natureza_operacao_id";
            this.ctl_natureza_operacao_id.Size = new System.Drawing.Size(500, 21);
            this.ctl_natureza_operacao_id.TabIndex = 21;
            this.ctl_natureza_operacao_id.SelectedIndexChanged += new System.EventHandler(this.ctl_natureza_operacao_id_SelectedIndexChanged);
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(25, 56);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 13);
            this.label2.TabIndex = 24;
            this.label2.Text = "CFOP :";
            //
            // ctl_natureza_id
            //
            this.ctl_natureza_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ctl_natureza_id.Location = new System.Drawing.Point(72, 23);
            this.ctl_natureza_id.Name = "ctl_natureza_id";
            this.ctl_natureza_id.ReadOnly = true;
            this.ctl_natureza_id.Size = new System.Drawing.Size(52, 20);
            this.ctl_natureza_id.TabIndex = 25;
            //
            // FrmNaturezaOperacaoCfopDetalhe
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(637, 158);
            this.Controls.Add(this.ctl_natureza_id);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.ctl_natureza_operacao_id);
            this.Controls.Add(this.lbl_natureza_operacao_id);
            this.Controls.Add(this.ctl_nome_cfop);
            this.Controls.Add(this.ctl_cfop);
            this.Name = "FrmNaturezaOperacaoCfopDetalhe";
            this.Text = "Natureza Operação/CFOP";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmCfopDetalhe_FormClosing);
            this.Load += new System.EventHandler(this.FrmCfopDetalhe_Load);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.ctl_cfop, 0);
            this.Controls.SetChildIndex(this.ctl_nome_cfop, 0);
            this.Controls.SetChildIndex(this.lbl_natureza_operacao_id, 0);
            this.Controls.SetChildIndex(this.ctl_natureza_operacao_id, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.ctl_natureza_id, 0);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox ctl_cfop;
        private System.Windows.Forms.TextBox ctl_nome_cfop;
        private System.Windows.Forms.Label lbl_natureza_operacao_id;
        private System.Windows.Forms.ComboBox ctl_natureza_operacao_id;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox ctl_natureza_id;
    }
}
