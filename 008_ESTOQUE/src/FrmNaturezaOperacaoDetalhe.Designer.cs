namespace ESTOQUE
{
    partial class FrmNaturezaOperacaoDetalhe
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
            this.lbl_nome_natureza = new System.Windows.Forms.Label();
            this.ctl_nome_natureza = new System.Windows.Forms.TextBox();
            this.ctl_natureza_operacao_id = new System.Windows.Forms.TextBox();
            this.gbTipo = new System.Windows.Forms.GroupBox();
            this.txtSaida = new System.Windows.Forms.RadioButton();
            this.txtEntrada = new System.Windows.Forms.RadioButton();
            this.ctl_substituicao_documento_fiscal = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.gbTipo.SuspendLayout();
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
            this.panel1.Location = new System.Drawing.Point(1, 160);
            //
            // btnExcluir
            //
            this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
            //
            // lbl_nome_natureza
            //
            this.lbl_nome_natureza.AutoSize = true;
            this.lbl_nome_natureza.Location = new System.Drawing.Point(11, 53);
            this.lbl_nome_natureza.Name = "lbl_nome_natureza";
            this.lbl_nome_natureza.Size = new System.Drawing.Size(58, 13);
            this.lbl_nome_natureza.TabIndex = 16;
            this.lbl_nome_natureza.Text = "Descrição:";
            //
            // ctl_nome_natureza
            //
            this.ctl_nome_natureza.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_nome_natureza.Location = new System.Drawing.Point(74, 50);
            this.ctl_nome_natureza.MaxLength = 60;
            this.ctl_nome_natureza.Name = "ctl_nome_natureza";
            this.ctl_nome_natureza.Size = new System.Drawing.Size(516, 20);
            this.ctl_nome_natureza.TabIndex = 15;
            //
            // ctl_natureza_operacao_id
            //
            this.ctl_natureza_operacao_id.Location = new System.Drawing.Point(74, 27);
            this.ctl_natureza_operacao_id.Name = "ctl_natureza_operacao_id";
            this.ctl_natureza_operacao_id.ReadOnly = true;
            this.ctl_natureza_operacao_id.Size = new System.Drawing.Size(62, 20);
            this.ctl_natureza_operacao_id.TabIndex = 18;
            this.ctl_natureza_operacao_id.TextChanged += new System.EventHandler(this.ctl_natureza_operacao_id_TextChanged);
            //
            // gbTipo
            //
            this.gbTipo.Controls.Add(this.txtSaida);
            this.gbTipo.Controls.Add(this.txtEntrada);
            this.gbTipo.Location = new System.Drawing.Point(26, 92);
            this.gbTipo.Name = "gbTipo";
            this.gbTipo.Size = new System.Drawing.Size(250, 49);
            this.gbTipo.TabIndex = 19;
            this.gbTipo.TabStop = false;
            this.gbTipo.Text = "Tipo";
            //
            // txtSaida
            //
            this.txtSaida.AutoSize = true;
            this.txtSaida.Location = new System.Drawing.Point(151, 19);
            this.txtSaida.Name = "txtSaida";
            this.txtSaida.Size = new System.Drawing.Size(54, 17);
            this.txtSaida.TabIndex = 1;
            this.txtSaida.TabStop = true;
            this.txtSaida.Text = "Saída";
            this.txtSaida.UseVisualStyleBackColor = true;
            //
            // txtEntrada
            //
            this.txtEntrada.AutoSize = true;
            this.txtEntrada.Location = new System.Drawing.Point(48, 19);
            this.txtEntrada.Name = "txtEntrada";
            this.txtEntrada.Size = new System.Drawing.Size(62, 17);
            this.txtEntrada.TabIndex = 0;
            this.txtEntrada.TabStop = true;
            this.txtEntrada.Text = "Entrada";
            this.txtEntrada.UseVisualStyleBackColor = true;
            //
            // ctl_substituicao_documento_fiscal
            //
            this.ctl_substituicao_documento_fiscal.AutoSize = true;
            this.ctl_substituicao_documento_fiscal.Location = new System.Drawing.Point(307, 101);
            this.ctl_substituicao_documento_fiscal.Name = "ctl_substituicao_documento_fiscal";
            this.ctl_substituicao_documento_fiscal.Size = new System.Drawing.Size(187, 17);
            this.ctl_substituicao_documento_fiscal.TabIndex = 2;
            this.ctl_substituicao_documento_fiscal.Text = "Substituição de Documento Fiscal";
            this.ctl_substituicao_documento_fiscal.UseVisualStyleBackColor = true;
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(49, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(19, 13);
            this.label1.TabIndex = 27;
            this.label1.Text = "Id:";
            //
            // FrmNaturezaOperacaoDetalhe
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(637, 210);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ctl_substituicao_documento_fiscal);
            this.Controls.Add(this.gbTipo);
            this.Controls.Add(this.ctl_natureza_operacao_id);
            this.Controls.Add(this.lbl_nome_natureza);
            this.Controls.Add(this.ctl_nome_natureza);
            this.Name = "FrmNaturezaOperacaoDetalhe";
            this.Text = "Natureza Operação";
            this.Activated += new System.EventHandler(this.FrmNaturezaOperacaoDetalhe_Activated);
            this.Load += new System.EventHandler(this.FrmNaturezaOperacaoDetalhe_Load);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.ctl_nome_natureza, 0);
            this.Controls.SetChildIndex(this.lbl_nome_natureza, 0);
            this.Controls.SetChildIndex(this.ctl_natureza_operacao_id, 0);
            this.Controls.SetChildIndex(this.gbTipo, 0);
            this.Controls.SetChildIndex(this.ctl_substituicao_documento_fiscal, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.panel1.ResumeLayout(false);
            this.gbTipo.ResumeLayout(false);
            this.gbTipo.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbl_nome_natureza;
        private System.Windows.Forms.TextBox ctl_nome_natureza;
        private System.Windows.Forms.TextBox ctl_natureza_operacao_id;
        private System.Windows.Forms.GroupBox gbTipo;
        private System.Windows.Forms.RadioButton txtSaida;
        private System.Windows.Forms.RadioButton txtEntrada;
        private System.Windows.Forms.CheckBox ctl_substituicao_documento_fiscal;
        private System.Windows.Forms.Label label1;
    }
}
