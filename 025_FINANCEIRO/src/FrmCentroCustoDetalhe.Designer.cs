namespace FINANCEIRO
{
    partial class FrmCentroCustoDetalhe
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
            this.ctl_codpai_conta = new System.Windows.Forms.ComboBox();
            this.lbl_codpai_conta = new System.Windows.Forms.Label();
            this.ctl_anual = new System.Windows.Forms.CheckBox();
            this.gbTipoDespesa = new System.Windows.Forms.GroupBox();
            this.ctl_fixa = new System.Windows.Forms.RadioButton();
            this.ctl_variavel = new System.Windows.Forms.RadioButton();
            this.ctl_cod_conta = new System.Windows.Forms.TextBox();
            this.lbl_cod_conta = new System.Windows.Forms.Label();
            this.lbl_nome_centro_custo = new System.Windows.Forms.Label();
            this.lbl_centro_custo_id = new System.Windows.Forms.Label();
            this.ctl_nome_centro_custo = new System.Windows.Forms.TextBox();
            this.ctl_centro_custo_id = new System.Windows.Forms.TextBox();
            this.panel1.SuspendLayout();
            this.gbTipoDespesa.SuspendLayout();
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
            this.panel1.Location = new System.Drawing.Point(1, 171);
            // 
            // btnExcluir
            // 
            this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
            // 
            // ctl_codpai_conta
            // 
            this.ctl_codpai_conta.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctl_codpai_conta.FormattingEnabled = true;
            this.ctl_codpai_conta.Location = new System.Drawing.Point(105, 12);
            this.ctl_codpai_conta.Name = "ctl_codpai_conta";
            this.ctl_codpai_conta.Size = new System.Drawing.Size(449, 21);
            this.ctl_codpai_conta.TabIndex = 34;
            // 
            // lbl_codpai_conta
            // 
            this.lbl_codpai_conta.AutoSize = true;
            this.lbl_codpai_conta.Location = new System.Drawing.Point(10, 16);
            this.lbl_codpai_conta.Name = "lbl_codpai_conta";
            this.lbl_codpai_conta.Size = new System.Drawing.Size(61, 13);
            this.lbl_codpai_conta.TabIndex = 33;
            this.lbl_codpai_conta.Text = "Código Pai:";
            this.lbl_codpai_conta.Visible = false;
            // 
            // ctl_anual
            // 
            this.ctl_anual.AutoSize = true;
            this.ctl_anual.Location = new System.Drawing.Point(286, 137);
            this.ctl_anual.Name = "ctl_anual";
            this.ctl_anual.Size = new System.Drawing.Size(53, 17);
            this.ctl_anual.TabIndex = 42;
            this.ctl_anual.Text = "Anual";
            this.ctl_anual.UseVisualStyleBackColor = true;
            // 
            // gbTipoDespesa
            // 
            this.gbTipoDespesa.Controls.Add(this.ctl_fixa);
            this.gbTipoDespesa.Controls.Add(this.ctl_variavel);
            this.gbTipoDespesa.Location = new System.Drawing.Point(105, 117);
            this.gbTipoDespesa.Name = "gbTipoDespesa";
            this.gbTipoDespesa.Size = new System.Drawing.Size(160, 37);
            this.gbTipoDespesa.TabIndex = 41;
            this.gbTipoDespesa.TabStop = false;
            this.gbTipoDespesa.Text = "Tipo de Despesa";
            // 
            // ctl_fixa
            // 
            this.ctl_fixa.AutoSize = true;
            this.ctl_fixa.Checked = true;
            this.ctl_fixa.Location = new System.Drawing.Point(10, 14);
            this.ctl_fixa.Name = "ctl_fixa";
            this.ctl_fixa.Size = new System.Drawing.Size(44, 17);
            this.ctl_fixa.TabIndex = 2;
            this.ctl_fixa.TabStop = true;
            this.ctl_fixa.Text = "Fixa";
            this.ctl_fixa.UseVisualStyleBackColor = true;
            // 
            // ctl_variavel
            // 
            this.ctl_variavel.AutoSize = true;
            this.ctl_variavel.Location = new System.Drawing.Point(82, 14);
            this.ctl_variavel.Name = "ctl_variavel";
            this.ctl_variavel.Size = new System.Drawing.Size(63, 17);
            this.ctl_variavel.TabIndex = 0;
            this.ctl_variavel.Text = "Variável";
            this.ctl_variavel.UseVisualStyleBackColor = true;
            // 
            // ctl_cod_conta
            // 
            this.ctl_cod_conta.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_cod_conta.Enabled = false;
            this.ctl_cod_conta.Location = new System.Drawing.Point(103, 65);
            this.ctl_cod_conta.Name = "ctl_cod_conta";
            this.ctl_cod_conta.Size = new System.Drawing.Size(162, 20);
            this.ctl_cod_conta.TabIndex = 40;
            this.ctl_cod_conta.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_cod_conta_KeyDown);
            // 
            // lbl_cod_conta
            // 
            this.lbl_cod_conta.AutoSize = true;
            this.lbl_cod_conta.Location = new System.Drawing.Point(10, 71);
            this.lbl_cod_conta.Name = "lbl_cod_conta";
            this.lbl_cod_conta.Size = new System.Drawing.Size(89, 13);
            this.lbl_cod_conta.TabIndex = 39;
            this.lbl_cod_conta.Text = "Código da Conta:";
            // 
            // lbl_nome_centro_custo
            // 
            this.lbl_nome_centro_custo.AutoSize = true;
            this.lbl_nome_centro_custo.Location = new System.Drawing.Point(29, 91);
            this.lbl_nome_centro_custo.Name = "lbl_nome_centro_custo";
            this.lbl_nome_centro_custo.Size = new System.Drawing.Size(58, 13);
            this.lbl_nome_centro_custo.TabIndex = 38;
            this.lbl_nome_centro_custo.Text = "Descrição:";
            // 
            // lbl_centro_custo_id
            // 
            this.lbl_centro_custo_id.AutoSize = true;
            this.lbl_centro_custo_id.Location = new System.Drawing.Point(42, 42);
            this.lbl_centro_custo_id.Name = "lbl_centro_custo_id";
            this.lbl_centro_custo_id.Size = new System.Drawing.Size(43, 13);
            this.lbl_centro_custo_id.TabIndex = 37;
            this.lbl_centro_custo_id.Text = "Código:";
            // 
            // ctl_nome_centro_custo
            // 
            this.ctl_nome_centro_custo.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_nome_centro_custo.Location = new System.Drawing.Point(103, 91);
            this.ctl_nome_centro_custo.MaxLength = 100;
            this.ctl_nome_centro_custo.Name = "ctl_nome_centro_custo";
            this.ctl_nome_centro_custo.Size = new System.Drawing.Size(351, 20);
            this.ctl_nome_centro_custo.TabIndex = 36;
            // 
            // ctl_centro_custo_id
            // 
            this.ctl_centro_custo_id.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.ctl_centro_custo_id.Enabled = false;
            this.ctl_centro_custo_id.Location = new System.Drawing.Point(105, 39);
            this.ctl_centro_custo_id.Name = "ctl_centro_custo_id";
            this.ctl_centro_custo_id.Size = new System.Drawing.Size(80, 20);
            this.ctl_centro_custo_id.TabIndex = 35;
            this.ctl_centro_custo_id.TextChanged += new System.EventHandler(this.ctl_centro_custo_id_TextChanged);
            // 
            // FrmCentroCustoDetalhe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(637, 221);
            this.Controls.Add(this.ctl_anual);
            this.Controls.Add(this.gbTipoDespesa);
            this.Controls.Add(this.ctl_cod_conta);
            this.Controls.Add(this.lbl_cod_conta);
            this.Controls.Add(this.lbl_nome_centro_custo);
            this.Controls.Add(this.lbl_centro_custo_id);
            this.Controls.Add(this.ctl_nome_centro_custo);
            this.Controls.Add(this.ctl_centro_custo_id);
            this.Controls.Add(this.ctl_codpai_conta);
            this.Controls.Add(this.lbl_codpai_conta);
            this.Name = "FrmCentroCustoDetalhe";
            this.Text = "FrmCentroCustoDetalhe";
            this.Activated += new System.EventHandler(this.FrmCentroCustoDetalhe_Activated);
            this.Load += new System.EventHandler(this.FrmCentroCustoDetalhe_Load);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.lbl_codpai_conta, 0);
            this.Controls.SetChildIndex(this.ctl_codpai_conta, 0);
            this.Controls.SetChildIndex(this.ctl_centro_custo_id, 0);
            this.Controls.SetChildIndex(this.ctl_nome_centro_custo, 0);
            this.Controls.SetChildIndex(this.lbl_centro_custo_id, 0);
            this.Controls.SetChildIndex(this.lbl_nome_centro_custo, 0);
            this.Controls.SetChildIndex(this.lbl_cod_conta, 0);
            this.Controls.SetChildIndex(this.ctl_cod_conta, 0);
            this.Controls.SetChildIndex(this.gbTipoDespesa, 0);
            this.Controls.SetChildIndex(this.ctl_anual, 0);
            this.panel1.ResumeLayout(false);
            this.gbTipoDespesa.ResumeLayout(false);
            this.gbTipoDespesa.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ComboBox ctl_codpai_conta;
        private System.Windows.Forms.Label lbl_codpai_conta;
        private System.Windows.Forms.CheckBox ctl_anual;
        private System.Windows.Forms.GroupBox gbTipoDespesa;
        private System.Windows.Forms.RadioButton ctl_fixa;
        private System.Windows.Forms.RadioButton ctl_variavel;
        private System.Windows.Forms.TextBox ctl_cod_conta;
        private System.Windows.Forms.Label lbl_cod_conta;
        private System.Windows.Forms.Label lbl_nome_centro_custo;
        private System.Windows.Forms.Label lbl_centro_custo_id;
        private System.Windows.Forms.TextBox ctl_nome_centro_custo;
        private System.Windows.Forms.TextBox ctl_centro_custo_id;
    }
}
