using MaskedNumber;

namespace ESTOQUE
{
   partial class FrmAliquotaEcfDetalhe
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

       #region Windows Form Designer generated code

       private void InitializeComponent()
       {
           this.components = new System.ComponentModel.Container();
           this.ctl_nome_aliquota_ecf = new System.Windows.Forms.TextBox();
           this.lbl_nome_aliquota_ecf = new System.Windows.Forms.Label();
           this.ctl_aliquota_ecf_id = new System.Windows.Forms.TextBox();
           this.lbl_cod_cst = new System.Windows.Forms.Label();
           this.lbl_aliquota_ecf_id = new System.Windows.Forms.Label();
           this.ctl_cod_aliquota_ecf = new System.Windows.Forms.TextBox();
           this.lbl_cod_aliquota_ecf = new System.Windows.Forms.Label();
           this.lbl_icms = new System.Windows.Forms.Label();
           this.ctl_cod_cst = new System.Windows.Forms.ComboBox();
           this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
           this.lbl_cfop_venda = new System.Windows.Forms.Label();
           this.ctl_icms = new MaskedNumber.MaskedNumber();
           this.ctl_cfop_venda = new System.Windows.Forms.ComboBox();
           this.ctl_reducao_base_calculo = new MaskedNumber.MaskedNumber();
           this.label1 = new System.Windows.Forms.Label();
           this.ctl_aliquota_reduzida = new MaskedNumber.MaskedNumber();
           this.label2 = new System.Windows.Forms.Label();
           this.ctl_cfop_venda_nfe = new System.Windows.Forms.ComboBox();
           this.lbl_cfop_venda_nfe = new System.Windows.Forms.Label();
           this.ctl_cbenef = new System.Windows.Forms.TextBox();
           this.lbl_cbenef = new System.Windows.Forms.Label();
           this.panel1.SuspendLayout();
           ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
           this.SuspendLayout();
           // 
           // btnPesquisar
           // 
           this.btnPesquisar.Location = new System.Drawing.Point(302, 3);
           this.btnPesquisar.TabIndex = 8;
           this.btnPesquisar.Click += new System.EventHandler(this.btnPesquisar_Click);
           // 
           // btnNovo
           // 
           this.btnNovo.Location = new System.Drawing.Point(11, 3);
           this.btnNovo.TabIndex = 10;
           this.btnNovo.Click += new System.EventHandler(this.btnNovo_Click);
           // 
           // btnSalvar
           // 
           this.btnSalvar.Location = new System.Drawing.Point(108, 3);
           this.btnSalvar.TabIndex = 6;
           this.btnSalvar.Click += new System.EventHandler(this.btnSalvar_Click);
           // 
           // panel1
           // 
           this.panel1.Location = new System.Drawing.Point(1, 218);
           this.panel1.Size = new System.Drawing.Size(684, 52);
           // 
           // btnSair
           // 
           this.btnSair.Location = new System.Drawing.Point(588, 3);
           this.btnSair.TabIndex = 11;
           // 
           // btnExcluir
           // 
           this.btnExcluir.Location = new System.Drawing.Point(207, 3);
           this.btnExcluir.TabIndex = 7;
           this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
           // 
           // ctl_nome_aliquota_ecf
           // 
           this.ctl_nome_aliquota_ecf.BackColor = System.Drawing.Color.White;
           this.ctl_nome_aliquota_ecf.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
           this.ctl_nome_aliquota_ecf.Location = new System.Drawing.Point(167, 38);
           this.ctl_nome_aliquota_ecf.MaxLength = 60;
           this.ctl_nome_aliquota_ecf.Name = "ctl_nome_aliquota_ecf";
           this.ctl_nome_aliquota_ecf.Size = new System.Drawing.Size(421, 20);
           this.ctl_nome_aliquota_ecf.TabIndex = 3;
           this.ctl_nome_aliquota_ecf.Validating += new System.ComponentModel.CancelEventHandler(this.txtNome_Validating);
           // 
           // lbl_nome_aliquota_ecf
           // 
           this.lbl_nome_aliquota_ecf.BackColor = System.Drawing.SystemColors.ControlLight;
           this.lbl_nome_aliquota_ecf.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
           this.lbl_nome_aliquota_ecf.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
           this.lbl_nome_aliquota_ecf.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
           this.lbl_nome_aliquota_ecf.ForeColor = System.Drawing.Color.Black;
           this.lbl_nome_aliquota_ecf.Location = new System.Drawing.Point(32, 38);
           this.lbl_nome_aliquota_ecf.Name = "lbl_nome_aliquota_ecf";
           this.lbl_nome_aliquota_ecf.Size = new System.Drawing.Size(129, 20);
           this.lbl_nome_aliquota_ecf.TabIndex = 29;
           this.lbl_nome_aliquota_ecf.Text = "Nome";
           this.lbl_nome_aliquota_ecf.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
           // 
           // ctl_aliquota_ecf_id
           // 
           this.ctl_aliquota_ecf_id.Enabled = false;
           this.ctl_aliquota_ecf_id.Location = new System.Drawing.Point(168, 12);
           this.ctl_aliquota_ecf_id.Name = "ctl_aliquota_ecf_id";
           this.ctl_aliquota_ecf_id.Size = new System.Drawing.Size(48, 20);
           this.ctl_aliquota_ecf_id.TabIndex = 0;
           this.ctl_aliquota_ecf_id.Tag = "0";
           this.ctl_aliquota_ecf_id.TextChanged += new System.EventHandler(this.ctl_aliquota_ecf_id_TextChanged);
           this.ctl_aliquota_ecf_id.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCodigo_KeyPress);
           // 
           // lbl_cod_cst
           // 
           this.lbl_cod_cst.BackColor = System.Drawing.SystemColors.ControlLight;
           this.lbl_cod_cst.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
           this.lbl_cod_cst.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
           this.lbl_cod_cst.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
           this.lbl_cod_cst.ForeColor = System.Drawing.Color.Black;
           this.lbl_cod_cst.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
           this.lbl_cod_cst.Location = new System.Drawing.Point(32, 95);
           this.lbl_cod_cst.Name = "lbl_cod_cst";
           this.lbl_cod_cst.Size = new System.Drawing.Size(129, 20);
           this.lbl_cod_cst.TabIndex = 26;
           this.lbl_cod_cst.Text = "CST (Saída)";
           this.lbl_cod_cst.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
           // 
           // lbl_aliquota_ecf_id
           // 
           this.lbl_aliquota_ecf_id.BackColor = System.Drawing.SystemColors.ControlLight;
           this.lbl_aliquota_ecf_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
           this.lbl_aliquota_ecf_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
           this.lbl_aliquota_ecf_id.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
           this.lbl_aliquota_ecf_id.Location = new System.Drawing.Point(33, 12);
           this.lbl_aliquota_ecf_id.Name = "lbl_aliquota_ecf_id";
           this.lbl_aliquota_ecf_id.Size = new System.Drawing.Size(129, 20);
           this.lbl_aliquota_ecf_id.TabIndex = 27;
           this.lbl_aliquota_ecf_id.Text = "Código";
           this.lbl_aliquota_ecf_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
           // 
           // ctl_cod_aliquota_ecf
           // 
           this.ctl_cod_aliquota_ecf.BackColor = System.Drawing.Color.White;
           this.ctl_cod_aliquota_ecf.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
           this.ctl_cod_aliquota_ecf.Location = new System.Drawing.Point(536, 15);
           this.ctl_cod_aliquota_ecf.MaxLength = 2;
           this.ctl_cod_aliquota_ecf.Name = "ctl_cod_aliquota_ecf";
           this.ctl_cod_aliquota_ecf.Size = new System.Drawing.Size(52, 20);
           this.ctl_cod_aliquota_ecf.TabIndex = 2;
           this.ctl_cod_aliquota_ecf.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCodAliquota_KeyDown);
           this.ctl_cod_aliquota_ecf.Validating += new System.ComponentModel.CancelEventHandler(this.txtCodAliquota_Validating);
           // 
           // lbl_cod_aliquota_ecf
           // 
           this.lbl_cod_aliquota_ecf.BackColor = System.Drawing.SystemColors.ControlLight;
           this.lbl_cod_aliquota_ecf.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
           this.lbl_cod_aliquota_ecf.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
           this.lbl_cod_aliquota_ecf.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
           this.lbl_cod_aliquota_ecf.ForeColor = System.Drawing.Color.Black;
           this.lbl_cod_aliquota_ecf.Location = new System.Drawing.Point(401, 15);
           this.lbl_cod_aliquota_ecf.Name = "lbl_cod_aliquota_ecf";
           this.lbl_cod_aliquota_ecf.Size = new System.Drawing.Size(129, 20);
           this.lbl_cod_aliquota_ecf.TabIndex = 31;
           this.lbl_cod_aliquota_ecf.Text = "Código da Aliquota (ECF)";
           this.lbl_cod_aliquota_ecf.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
           // 
           // lbl_icms
           // 
           this.lbl_icms.BackColor = System.Drawing.SystemColors.ControlLight;
           this.lbl_icms.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
           this.lbl_icms.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
           this.lbl_icms.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
           this.lbl_icms.ForeColor = System.Drawing.Color.Black;
           this.lbl_icms.Location = new System.Drawing.Point(32, 67);
           this.lbl_icms.Name = "lbl_icms";
           this.lbl_icms.Size = new System.Drawing.Size(129, 20);
           this.lbl_icms.TabIndex = 33;
           this.lbl_icms.Text = "Aliq. Icms (Cheia)%";
           this.lbl_icms.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
           // 
           // ctl_cod_cst
           // 
           this.ctl_cod_cst.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
           this.ctl_cod_cst.FormattingEnabled = true;
           this.ctl_cod_cst.Location = new System.Drawing.Point(167, 94);
           this.ctl_cod_cst.Name = "ctl_cod_cst";
           this.ctl_cod_cst.Size = new System.Drawing.Size(421, 21);
           this.ctl_cod_cst.TabIndex = 1;
           this.ctl_cod_cst.Validating += new System.ComponentModel.CancelEventHandler(this.cmbCst_Validating);
           // 
           // errorProvider1
           // 
           this.errorProvider1.ContainerControl = this;
           // 
           // lbl_cfop_venda
           // 
           this.lbl_cfop_venda.BackColor = System.Drawing.SystemColors.ControlLight;
           this.lbl_cfop_venda.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
           this.lbl_cfop_venda.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
           this.lbl_cfop_venda.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
           this.lbl_cfop_venda.ForeColor = System.Drawing.Color.Black;
           this.lbl_cfop_venda.Location = new System.Drawing.Point(32, 121);
           this.lbl_cfop_venda.Name = "lbl_cfop_venda";
           this.lbl_cfop_venda.Size = new System.Drawing.Size(129, 20);
           this.lbl_cfop_venda.TabIndex = 37;
           this.lbl_cfop_venda.Text = "CFOP - NFCe(Saída)";
           this.lbl_cfop_venda.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
           // 
           // ctl_icms
           // 
           this.ctl_icms.CustomFormat = "0:0";
           this.ctl_icms.Format = MaskedNumberFormat.Decimal2;
           this.ctl_icms.Location = new System.Drawing.Point(167, 68);
           this.ctl_icms.Name = "ctl_icms";
           this.ctl_icms.Size = new System.Drawing.Size(59, 20);
           this.ctl_icms.TabIndex = 4;
           this.ctl_icms.Text = "0,00";
           this.ctl_icms.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
           this.ctl_icms.TextChanged += new System.EventHandler(this.ctl_icms_TextChanged);
           // 
           // ctl_cfop_venda
           // 
           this.ctl_cfop_venda.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
           this.ctl_cfop_venda.FormattingEnabled = true;
           this.ctl_cfop_venda.Location = new System.Drawing.Point(168, 121);
           this.ctl_cfop_venda.Name = "ctl_cfop_venda";
           this.ctl_cfop_venda.Size = new System.Drawing.Size(420, 21);
           this.ctl_cfop_venda.TabIndex = 5;
           // 
           // ctl_reducao_base_calculo
           // 
           this.ctl_reducao_base_calculo.CustomFormat = "0:0";
           this.ctl_reducao_base_calculo.Format = MaskedNumberFormat.Decimal4;
           this.ctl_reducao_base_calculo.Location = new System.Drawing.Point(354, 68);
           this.ctl_reducao_base_calculo.Name = "ctl_reducao_base_calculo";
           this.ctl_reducao_base_calculo.Size = new System.Drawing.Size(59, 20);
           this.ctl_reducao_base_calculo.TabIndex = 38;
           this.ctl_reducao_base_calculo.Text = "0,0000";
           this.ctl_reducao_base_calculo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
           this.ctl_reducao_base_calculo.TextChanged += new System.EventHandler(this.ctl_reducao_base_calculo_TextChanged);
           // 
           // label1
           // 
           this.label1.BackColor = System.Drawing.SystemColors.ControlLight;
           this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
           this.label1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
           this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
           this.label1.ForeColor = System.Drawing.Color.Black;
           this.label1.Location = new System.Drawing.Point(242, 68);
           this.label1.Name = "label1";
           this.label1.Size = new System.Drawing.Size(106, 20);
           this.label1.TabIndex = 39;
           this.label1.Text = "Red. Base Cálculo";
           this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
           // 
           // ctl_aliquota_reduzida
           // 
           this.ctl_aliquota_reduzida.CustomFormat = "0:0";
           this.ctl_aliquota_reduzida.Format = MaskedNumberFormat.Decimal2;
           this.ctl_aliquota_reduzida.Location = new System.Drawing.Point(522, 67);
           this.ctl_aliquota_reduzida.Name = "ctl_aliquota_reduzida";
           this.ctl_aliquota_reduzida.ReadOnly = true;
           this.ctl_aliquota_reduzida.Size = new System.Drawing.Size(66, 20);
           this.ctl_aliquota_reduzida.TabIndex = 40;
           this.ctl_aliquota_reduzida.Text = "0,00";
           this.ctl_aliquota_reduzida.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
           // 
           // label2
           // 
           this.label2.BackColor = System.Drawing.SystemColors.ControlLight;
           this.label2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
           this.label2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
           this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
           this.label2.ForeColor = System.Drawing.Color.Black;
           this.label2.Location = new System.Drawing.Point(419, 67);
           this.label2.Name = "label2";
           this.label2.Size = new System.Drawing.Size(97, 20);
           this.label2.TabIndex = 41;
           this.label2.Text = "Aliq. Icms (Final)%";
           this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
           // 
           // ctl_cfop_venda_nfe
           // 
           this.ctl_cfop_venda_nfe.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
           this.ctl_cfop_venda_nfe.FormattingEnabled = true;
           this.ctl_cfop_venda_nfe.Location = new System.Drawing.Point(168, 147);
           this.ctl_cfop_venda_nfe.Name = "ctl_cfop_venda_nfe";
           this.ctl_cfop_venda_nfe.Size = new System.Drawing.Size(420, 21);
           this.ctl_cfop_venda_nfe.TabIndex = 42;
           // 
           // lbl_cfop_venda_nfe
           // 
           this.lbl_cfop_venda_nfe.BackColor = System.Drawing.SystemColors.ControlLight;
           this.lbl_cfop_venda_nfe.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
           this.lbl_cfop_venda_nfe.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
           this.lbl_cfop_venda_nfe.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
           this.lbl_cfop_venda_nfe.ForeColor = System.Drawing.Color.Black;
           this.lbl_cfop_venda_nfe.Location = new System.Drawing.Point(31, 148);
           this.lbl_cfop_venda_nfe.Name = "lbl_cfop_venda_nfe";
           this.lbl_cfop_venda_nfe.Size = new System.Drawing.Size(129, 20);
           this.lbl_cfop_venda_nfe.TabIndex = 43;
           this.lbl_cfop_venda_nfe.Text = "CFOP - NFe(Saída)";
           this.lbl_cfop_venda_nfe.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
           // 
           // ctl_cbenef
           // 
           this.ctl_cbenef.BackColor = System.Drawing.Color.White;
           this.ctl_cbenef.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
           this.ctl_cbenef.Location = new System.Drawing.Point(167, 174);
           this.ctl_cbenef.MaxLength = 60;
           this.ctl_cbenef.Name = "ctl_cbenef";
           this.ctl_cbenef.Size = new System.Drawing.Size(181, 20);
           this.ctl_cbenef.TabIndex = 44;
           this.ctl_cbenef.Visible = false;
           // 
           // lbl_cbenef
           // 
           this.lbl_cbenef.BackColor = System.Drawing.SystemColors.ControlLight;
           this.lbl_cbenef.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
           this.lbl_cbenef.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
           this.lbl_cbenef.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
           this.lbl_cbenef.ForeColor = System.Drawing.Color.Black;
           this.lbl_cbenef.Location = new System.Drawing.Point(32, 174);
           this.lbl_cbenef.Name = "lbl_cbenef";
           this.lbl_cbenef.Size = new System.Drawing.Size(129, 20);
           this.lbl_cbenef.TabIndex = 45;
           this.lbl_cbenef.Text = "cBenef";
           this.lbl_cbenef.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
           this.lbl_cbenef.Visible = false;
           // 
           // FrmAliquotaEcfDetalhe
           // 
           this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
           this.ClientSize = new System.Drawing.Size(686, 268);
           this.Controls.Add(this.ctl_cbenef);
           this.Controls.Add(this.lbl_cbenef);
           this.Controls.Add(this.ctl_cfop_venda_nfe);
           this.Controls.Add(this.lbl_cfop_venda_nfe);
           this.Controls.Add(this.ctl_aliquota_reduzida);
           this.Controls.Add(this.label2);
           this.Controls.Add(this.ctl_reducao_base_calculo);
           this.Controls.Add(this.label1);
           this.Controls.Add(this.ctl_cfop_venda);
           this.Controls.Add(this.ctl_icms);
           this.Controls.Add(this.lbl_cfop_venda);
           this.Controls.Add(this.ctl_cod_cst);
           this.Controls.Add(this.lbl_icms);
           this.Controls.Add(this.ctl_cod_aliquota_ecf);
           this.Controls.Add(this.lbl_cod_aliquota_ecf);
           this.Controls.Add(this.ctl_nome_aliquota_ecf);
           this.Controls.Add(this.lbl_nome_aliquota_ecf);
           this.Controls.Add(this.ctl_aliquota_ecf_id);
           this.Controls.Add(this.lbl_cod_cst);
           this.Controls.Add(this.lbl_aliquota_ecf_id);
           this.Name = "FrmAliquotaEcfDetalhe";
           this.Text = "Cadastro de Alíquota de ICMS";
           this.Activated += new System.EventHandler(this.FrmAliquotaEcfDetalhe_Activated);
           this.Load += new System.EventHandler(this.FrmAliquotaEcfDetalhe_Load);
           this.Controls.SetChildIndex(this.panel1, 0);
           this.Controls.SetChildIndex(this.lbl_aliquota_ecf_id, 0);
           this.Controls.SetChildIndex(this.lbl_cod_cst, 0);
           this.Controls.SetChildIndex(this.ctl_aliquota_ecf_id, 0);
           this.Controls.SetChildIndex(this.lbl_nome_aliquota_ecf, 0);
           this.Controls.SetChildIndex(this.ctl_nome_aliquota_ecf, 0);
           this.Controls.SetChildIndex(this.lbl_cod_aliquota_ecf, 0);
           this.Controls.SetChildIndex(this.ctl_cod_aliquota_ecf, 0);
           this.Controls.SetChildIndex(this.lbl_icms, 0);
           this.Controls.SetChildIndex(this.ctl_cod_cst, 0);
           this.Controls.SetChildIndex(this.lbl_cfop_venda, 0);
           this.Controls.SetChildIndex(this.ctl_icms, 0);
           this.Controls.SetChildIndex(this.ctl_cfop_venda, 0);
           this.Controls.SetChildIndex(this.label1, 0);
           this.Controls.SetChildIndex(this.ctl_reducao_base_calculo, 0);
           this.Controls.SetChildIndex(this.label2, 0);
           this.Controls.SetChildIndex(this.ctl_aliquota_reduzida, 0);
           this.Controls.SetChildIndex(this.lbl_cfop_venda_nfe, 0);
           this.Controls.SetChildIndex(this.ctl_cfop_venda_nfe, 0);
           this.Controls.SetChildIndex(this.lbl_cbenef, 0);
           this.Controls.SetChildIndex(this.ctl_cbenef, 0);
           this.panel1.ResumeLayout(false);
           ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
           this.ResumeLayout(false);
           this.PerformLayout();
       }

       #endregion

       private System.Windows.Forms.TextBox ctl_nome_aliquota_ecf;
       private System.Windows.Forms.Label lbl_nome_aliquota_ecf;
       private System.Windows.Forms.TextBox ctl_aliquota_ecf_id;
       private System.Windows.Forms.Label lbl_cod_cst;
       private System.Windows.Forms.Label lbl_aliquota_ecf_id;
       private System.Windows.Forms.TextBox ctl_cod_aliquota_ecf;
       private System.Windows.Forms.Label lbl_cod_aliquota_ecf;
       private System.Windows.Forms.Label lbl_icms;
       private System.Windows.Forms.ComboBox ctl_cod_cst;
       private System.Windows.Forms.ErrorProvider errorProvider1;
       private System.Windows.Forms.Label lbl_cfop_venda;
       private MaskedNumber.MaskedNumber ctl_icms;
       private System.Windows.Forms.ComboBox ctl_cfop_venda;
       private MaskedNumber.MaskedNumber ctl_reducao_base_calculo;
       private System.Windows.Forms.Label label1;
       private MaskedNumber.MaskedNumber ctl_aliquota_reduzida;
       private System.Windows.Forms.Label label2;
       private System.Windows.Forms.ComboBox ctl_cfop_venda_nfe;
       private System.Windows.Forms.Label lbl_cfop_venda_nfe;
       private System.Windows.Forms.TextBox ctl_cbenef;
       private System.Windows.Forms.Label lbl_cbenef;
   }
}
