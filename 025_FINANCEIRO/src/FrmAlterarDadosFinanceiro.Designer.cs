using MaskedNumber;

namespace FINANCEIRO
{
    partial class FrmAlterarDadosFinanceiro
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAlterarDadosFinanceiro));
            this.gbIdPagar = new System.Windows.Forms.GroupBox();
            this.ctl_conta_pagar_receber_id = new System.Windows.Forms.TextBox();
            this.gbDocumentos = new System.Windows.Forms.GroupBox();
            this.ctl_valor_documento = new MaskedNumber.MaskedNumber();
            this.lbl_valor_documento = new System.Windows.Forms.Label();
            this.lbl_data_vencimento = new System.Windows.Forms.Label();
            this.ctl_data_vencimento = new System.Windows.Forms.MaskedTextBox();
            this.lbl_data_emissao = new System.Windows.Forms.Label();
            this.ctl_data_emissao = new System.Windows.Forms.MaskedTextBox();
            this.ctl_numero_documento = new System.Windows.Forms.TextBox();
            this.lbl_numero_documento = new System.Windows.Forms.Label();
            this.ctl_boleto_enviado = new System.Windows.Forms.CheckBox();
            this.ctl_boleto_impresso = new System.Windows.Forms.CheckBox();
            this.btnCancelar = new System.Windows.Forms.Button();
            this.btnConfirmar = new System.Windows.Forms.Button();
            this.gbObservacao = new System.Windows.Forms.GroupBox();
            this.ctl_observacao = new System.Windows.Forms.RichTextBox();
            this.ctl_plano_conta_id = new System.Windows.Forms.ComboBox();
            this.lbl_plano_conta_id = new System.Windows.Forms.Label();
            this.ctl_tipo_documento_id = new System.Windows.Forms.ComboBox();
            this.lbl_tipo_documento_id = new System.Windows.Forms.Label();
            this.ctl_centro_receita_id = new System.Windows.Forms.ComboBox();
            this.lbl_centro_receita_id = new System.Windows.Forms.Label();
            this.gbIdPagar.SuspendLayout();
            this.gbDocumentos.SuspendLayout();
            this.gbObservacao.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbIdPagar
            // 
            this.gbIdPagar.Controls.Add(this.ctl_conta_pagar_receber_id);
            this.gbIdPagar.Location = new System.Drawing.Point(706, 22);
            this.gbIdPagar.Name = "gbIdPagar";
            this.gbIdPagar.Size = new System.Drawing.Size(79, 52);
            this.gbIdPagar.TabIndex = 176;
            this.gbIdPagar.TabStop = false;
            this.gbIdPagar.Text = "Id. ";
            // 
            // ctl_conta_pagar_receber_id
            // 
            this.ctl_conta_pagar_receber_id.Enabled = false;
            this.ctl_conta_pagar_receber_id.Location = new System.Drawing.Point(6, 19);
            this.ctl_conta_pagar_receber_id.Name = "ctl_conta_pagar_receber_id";
            this.ctl_conta_pagar_receber_id.Size = new System.Drawing.Size(67, 20);
            this.ctl_conta_pagar_receber_id.TabIndex = 34;
            this.ctl_conta_pagar_receber_id.TextChanged += new System.EventHandler(this.ctl_conta_pagar_receber_id_TextChanged);
            // 
            // gbDocumentos
            // 
            this.gbDocumentos.Controls.Add(this.ctl_valor_documento);
            this.gbDocumentos.Controls.Add(this.lbl_valor_documento);
            this.gbDocumentos.Controls.Add(this.lbl_data_vencimento);
            this.gbDocumentos.Controls.Add(this.ctl_data_vencimento);
            this.gbDocumentos.Controls.Add(this.lbl_data_emissao);
            this.gbDocumentos.Controls.Add(this.ctl_data_emissao);
            this.gbDocumentos.Controls.Add(this.ctl_numero_documento);
            this.gbDocumentos.Controls.Add(this.lbl_numero_documento);
            this.gbDocumentos.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbDocumentos.Location = new System.Drawing.Point(18, 94);
            this.gbDocumentos.Name = "gbDocumentos";
            this.gbDocumentos.Size = new System.Drawing.Size(767, 50);
            this.gbDocumentos.TabIndex = 1;
            this.gbDocumentos.TabStop = false;
            this.gbDocumentos.Text = "Dados do Documento";
            // 
            // ctl_valor_documento
            // 
            this.ctl_valor_documento.CustomFormat = "0:0";
            this.ctl_valor_documento.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_valor_documento.Format = (MaskedNumberFormat)1;
            this.ctl_valor_documento.Location = new System.Drawing.Point(608, 19);
            this.ctl_valor_documento.Name = "ctl_valor_documento";
            this.ctl_valor_documento.Size = new System.Drawing.Size(72, 20);
            this.ctl_valor_documento.TabIndex = 4;
            this.ctl_valor_documento.Text = "0,00";
            this.ctl_valor_documento.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lbl_valor_documento
            // 
            this.lbl_valor_documento.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_valor_documento.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_valor_documento.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_valor_documento.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_valor_documento.ForeColor = System.Drawing.Color.Black;
            this.lbl_valor_documento.Location = new System.Drawing.Point(496, 19);
            this.lbl_valor_documento.Name = "lbl_valor_documento";
            this.lbl_valor_documento.Size = new System.Drawing.Size(106, 20);
            this.lbl_valor_documento.TabIndex = 105;
            this.lbl_valor_documento.Text = "Valor Documento";
            this.lbl_valor_documento.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_data_vencimento
            // 
            this.lbl_data_vencimento.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_data_vencimento.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_data_vencimento.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_data_vencimento.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_data_vencimento.ForeColor = System.Drawing.Color.Black;
            this.lbl_data_vencimento.Location = new System.Drawing.Point(320, 19);
            this.lbl_data_vencimento.Name = "lbl_data_vencimento";
            this.lbl_data_vencimento.Size = new System.Drawing.Size(75, 20);
            this.lbl_data_vencimento.TabIndex = 104;
            this.lbl_data_vencimento.Text = "Vencimento";
            this.lbl_data_vencimento.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_data_vencimento
            // 
            this.ctl_data_vencimento.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_data_vencimento.Location = new System.Drawing.Point(401, 19);
            this.ctl_data_vencimento.Mask = "00/00/0000";
            this.ctl_data_vencimento.Name = "ctl_data_vencimento";
            this.ctl_data_vencimento.Size = new System.Drawing.Size(69, 20);
            this.ctl_data_vencimento.TabIndex = 3;
            this.ctl_data_vencimento.ValidatingType = typeof(System.DateTime);
            // 
            // lbl_data_emissao
            // 
            this.lbl_data_emissao.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_data_emissao.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_data_emissao.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_data_emissao.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_data_emissao.ForeColor = System.Drawing.Color.Black;
            this.lbl_data_emissao.Location = new System.Drawing.Point(150, 19);
            this.lbl_data_emissao.Name = "lbl_data_emissao";
            this.lbl_data_emissao.Size = new System.Drawing.Size(51, 20);
            this.lbl_data_emissao.TabIndex = 102;
            this.lbl_data_emissao.Text = "Emissão";
            this.lbl_data_emissao.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_data_emissao
            // 
            this.ctl_data_emissao.Enabled = false;
            this.ctl_data_emissao.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_data_emissao.Location = new System.Drawing.Point(207, 19);
            this.ctl_data_emissao.Mask = "00/00/0000";
            this.ctl_data_emissao.Name = "ctl_data_emissao";
            this.ctl_data_emissao.Size = new System.Drawing.Size(69, 20);
            this.ctl_data_emissao.TabIndex = 2;
            this.ctl_data_emissao.ValidatingType = typeof(System.DateTime);
            // 
            // ctl_numero_documento
            // 
            this.ctl_numero_documento.BackColor = System.Drawing.Color.White;
            this.ctl_numero_documento.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_numero_documento.Location = new System.Drawing.Point(67, 19);
            this.ctl_numero_documento.MaxLength = 60;
            this.ctl_numero_documento.Name = "ctl_numero_documento";
            this.ctl_numero_documento.Size = new System.Drawing.Size(77, 20);
            this.ctl_numero_documento.TabIndex = 1;
            // 
            // lbl_numero_documento
            // 
            this.lbl_numero_documento.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_numero_documento.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_numero_documento.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_numero_documento.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_numero_documento.ForeColor = System.Drawing.Color.Black;
            this.lbl_numero_documento.Location = new System.Drawing.Point(10, 19);
            this.lbl_numero_documento.Name = "lbl_numero_documento";
            this.lbl_numero_documento.Size = new System.Drawing.Size(51, 20);
            this.lbl_numero_documento.TabIndex = 89;
            this.lbl_numero_documento.Text = "Nº Doc.";
            this.lbl_numero_documento.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_boleto_enviado
            // 
            this.ctl_boleto_enviado.AutoSize = true;
            this.ctl_boleto_enviado.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_boleto_enviado.Location = new System.Drawing.Point(189, 238);
            this.ctl_boleto_enviado.Name = "ctl_boleto_enviado";
            this.ctl_boleto_enviado.Size = new System.Drawing.Size(138, 21);
            this.ctl_boleto_enviado.TabIndex = 189;
            this.ctl_boleto_enviado.Text = "Remessa Gerada";
            this.ctl_boleto_enviado.UseVisualStyleBackColor = true;
            // 
            // ctl_boleto_impresso
            // 
            this.ctl_boleto_impresso.AutoSize = true;
            this.ctl_boleto_impresso.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_boleto_impresso.Location = new System.Drawing.Point(24, 238);
            this.ctl_boleto_impresso.Name = "ctl_boleto_impresso";
            this.ctl_boleto_impresso.Size = new System.Drawing.Size(128, 21);
            this.ctl_boleto_impresso.TabIndex = 188;
            this.ctl_boleto_impresso.Text = "Boleto Impresso";
            this.ctl_boleto_impresso.UseVisualStyleBackColor = true;
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancelar.Image = ((System.Drawing.Image)(resources.GetObject("btnCancelar.Image")));
            this.btnCancelar.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btnCancelar.Location = new System.Drawing.Point(691, 238);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(96, 39);
            this.btnCancelar.TabIndex = 187;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // btnConfirmar
            // 
            this.btnConfirmar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnConfirmar.Image = ((System.Drawing.Image)(resources.GetObject("btnConfirmar.Image")));
            this.btnConfirmar.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btnConfirmar.Location = new System.Drawing.Point(567, 238);
            this.btnConfirmar.Name = "btnConfirmar";
            this.btnConfirmar.Size = new System.Drawing.Size(96, 39);
            this.btnConfirmar.TabIndex = 186;
            this.btnConfirmar.Text = "Confirmar";
            this.btnConfirmar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnConfirmar.UseVisualStyleBackColor = true;
            this.btnConfirmar.Click += new System.EventHandler(this.btnConfirmar_Click);
            // 
            // gbObservacao
            // 
            this.gbObservacao.Controls.Add(this.ctl_observacao);
            this.gbObservacao.Location = new System.Drawing.Point(18, 150);
            this.gbObservacao.Name = "gbObservacao";
            this.gbObservacao.Size = new System.Drawing.Size(767, 60);
            this.gbObservacao.TabIndex = 2;
            this.gbObservacao.TabStop = false;
            this.gbObservacao.Text = "Observação";
            // 
            // ctl_observacao
            // 
            this.ctl_observacao.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctl_observacao.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_observacao.Location = new System.Drawing.Point(3, 16);
            this.ctl_observacao.Name = "ctl_observacao";
            this.ctl_observacao.Size = new System.Drawing.Size(761, 41);
            this.ctl_observacao.TabIndex = 1;
            this.ctl_observacao.Text = "";
            // 
            // ctl_plano_conta_id
            // 
            this.ctl_plano_conta_id.FormattingEnabled = true;
            this.ctl_plano_conta_id.Location = new System.Drawing.Point(225, 44);
            this.ctl_plano_conta_id.Name = "ctl_plano_conta_id";
            this.ctl_plano_conta_id.Size = new System.Drawing.Size(473, 21);
            this.ctl_plano_conta_id.TabIndex = 1;
            // 
            // lbl_plano_conta_id
            // 
            this.lbl_plano_conta_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_plano_conta_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_plano_conta_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_plano_conta_id.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_plano_conta_id.ForeColor = System.Drawing.Color.Black;
            this.lbl_plano_conta_id.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbl_plano_conta_id.Location = new System.Drawing.Point(225, 22);
            this.lbl_plano_conta_id.Name = "lbl_plano_conta_id";
            this.lbl_plano_conta_id.Size = new System.Drawing.Size(90, 20);
            this.lbl_plano_conta_id.TabIndex = 188;
            this.lbl_plano_conta_id.Text = "Plano de Contas";
            this.lbl_plano_conta_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_tipo_documento_id
            // 
            this.ctl_tipo_documento_id.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_tipo_documento_id.FormattingEnabled = true;
            this.ctl_tipo_documento_id.Location = new System.Drawing.Point(18, 44);
            this.ctl_tipo_documento_id.Name = "ctl_tipo_documento_id";
            this.ctl_tipo_documento_id.Size = new System.Drawing.Size(191, 21);
            this.ctl_tipo_documento_id.TabIndex = 0;
            // 
            // lbl_tipo_documento_id
            // 
            this.lbl_tipo_documento_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_tipo_documento_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_tipo_documento_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_tipo_documento_id.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_tipo_documento_id.ForeColor = System.Drawing.Color.Black;
            this.lbl_tipo_documento_id.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbl_tipo_documento_id.Location = new System.Drawing.Point(18, 21);
            this.lbl_tipo_documento_id.Name = "lbl_tipo_documento_id";
            this.lbl_tipo_documento_id.Size = new System.Drawing.Size(57, 20);
            this.lbl_tipo_documento_id.TabIndex = 189;
            this.lbl_tipo_documento_id.Text = "Tipo";
            this.lbl_tipo_documento_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_centro_receita_id
            // 
            this.ctl_centro_receita_id.FormattingEnabled = true;
            this.ctl_centro_receita_id.Location = new System.Drawing.Point(225, 67);
            this.ctl_centro_receita_id.Name = "ctl_centro_receita_id";
            this.ctl_centro_receita_id.Size = new System.Drawing.Size(473, 21);
            this.ctl_centro_receita_id.TabIndex = 190;
            // 
            // lbl_centro_receita_id
            // 
            this.lbl_centro_receita_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_centro_receita_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_centro_receita_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_centro_receita_id.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_centro_receita_id.ForeColor = System.Drawing.Color.Black;
            this.lbl_centro_receita_id.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbl_centro_receita_id.Location = new System.Drawing.Point(18, 68);
            this.lbl_centro_receita_id.Name = "lbl_centro_receita_id";
            this.lbl_centro_receita_id.Size = new System.Drawing.Size(191, 20);
            this.lbl_centro_receita_id.TabIndex = 191;
            this.lbl_centro_receita_id.Text = "Centro de Receitas";
            this.lbl_centro_receita_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FrmAlterarDadosFinanceiro
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(799, 282);
            this.Controls.Add(this.ctl_centro_receita_id);
            this.Controls.Add(this.lbl_centro_receita_id);
            this.Controls.Add(this.ctl_boleto_enviado);
            this.Controls.Add(this.gbObservacao);
            this.Controls.Add(this.ctl_boleto_impresso);
            this.Controls.Add(this.ctl_plano_conta_id);
            this.Controls.Add(this.lbl_plano_conta_id);
            this.Controls.Add(this.ctl_tipo_documento_id);
            this.Controls.Add(this.lbl_tipo_documento_id);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.btnConfirmar);
            this.Controls.Add(this.gbDocumentos);
            this.Controls.Add(this.gbIdPagar);
            this.Name = "FrmAlterarDadosFinanceiro";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Alterar Dados";
            this.Load += new System.EventHandler(this.FrmAlterarDadosFinanceiro_Load);
            this.gbIdPagar.ResumeLayout(false);
            this.gbIdPagar.PerformLayout();
            this.gbDocumentos.ResumeLayout(false);
            this.gbDocumentos.PerformLayout();
            this.gbObservacao.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.GroupBox gbIdPagar;
        private System.Windows.Forms.TextBox ctl_conta_pagar_receber_id;
        private System.Windows.Forms.GroupBox gbDocumentos;
        private MaskedNumber.MaskedNumber ctl_valor_documento;
        private System.Windows.Forms.Label lbl_valor_documento;
        private System.Windows.Forms.Label lbl_data_vencimento;
        private System.Windows.Forms.MaskedTextBox ctl_data_vencimento;
        private System.Windows.Forms.Label lbl_data_emissao;
        private System.Windows.Forms.MaskedTextBox ctl_data_emissao;
        private System.Windows.Forms.TextBox ctl_numero_documento;
        private System.Windows.Forms.Label lbl_numero_documento;
        private System.Windows.Forms.Button btnCancelar;
        private System.Windows.Forms.Button btnConfirmar;
        private System.Windows.Forms.CheckBox ctl_boleto_impresso;
        private System.Windows.Forms.CheckBox ctl_boleto_enviado;
        private System.Windows.Forms.GroupBox gbObservacao;
        private System.Windows.Forms.RichTextBox ctl_observacao;
        public System.Windows.Forms.ComboBox ctl_plano_conta_id;
        private System.Windows.Forms.Label lbl_plano_conta_id;
        public System.Windows.Forms.ComboBox ctl_tipo_documento_id;
        private System.Windows.Forms.Label lbl_tipo_documento_id;
        public System.Windows.Forms.ComboBox ctl_centro_receita_id;
        private System.Windows.Forms.Label lbl_centro_receita_id;
    }
}
