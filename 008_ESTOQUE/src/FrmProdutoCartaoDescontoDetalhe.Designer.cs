namespace ESTOQUE
{
    partial class FrmProdutoCartaoDescontoDetalhe
    {
        /// <summary>
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox ctl_produto_cartao_desconto_id;
        private System.Windows.Forms.Label lbl_produto_promocao_combo_id;
        private System.Windows.Forms.GroupBox gbProduto;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.TextBox ctl_nome_produto;
        private System.Windows.Forms.Label lbl_quantidade_item;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox ctl_produto_id;
        private System.Windows.Forms.Label lbl_percentual_desconto;
        private System.Windows.Forms.Label lbl_produto_id;
        private MaskedNumber.MaskedNumber ctl_percentual_desconto;
        private MaskedNumber.MaskedNumber ctl_quantidade_item;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox ctl_ean_principal;
        private MaskedNumber.MaskedNumber ctl_preco_venda_desconto;
        private System.Windows.Forms.Label label3;
        private MaskedNumber.MaskedNumber ctl_preco_venda;
        private System.Windows.Forms.Label label2;

        /// <summary>
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Windows Form Designer

        /// <summary>
        /// Método necessário para suporte do Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmProdutoCartaoDescontoDetalhe));
            this.ctl_produto_cartao_desconto_id = new System.Windows.Forms.TextBox();
            this.lbl_produto_promocao_combo_id = new System.Windows.Forms.Label();
            this.gbProduto = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.ctl_ean_principal = new System.Windows.Forms.TextBox();
            this.ctl_quantidade_item = new MaskedNumber.MaskedNumber();
            this.button6 = new System.Windows.Forms.Button();
            this.ctl_nome_produto = new System.Windows.Forms.TextBox();
            this.lbl_quantidade_item = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.ctl_produto_id = new System.Windows.Forms.TextBox();
            this.lbl_percentual_desconto = new System.Windows.Forms.Label();
            this.lbl_produto_id = new System.Windows.Forms.Label();
            this.ctl_percentual_desconto = new MaskedNumber.MaskedNumber();
            this.label2 = new System.Windows.Forms.Label();
            this.ctl_preco_venda = new MaskedNumber.MaskedNumber();
            this.ctl_preco_venda_desconto = new MaskedNumber.MaskedNumber();
            this.label3 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.gbProduto.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnPesquisar
            // 
            this.btnPesquisar.Visible = false;
            // 
            // btnNovo
            // 
            this.btnNovo.Click += new System.EventHandler(this.btnNovo_Click);
            // 
            // btnSalvar
            // 
            this.btnSalvar.TabIndex = 6;
            this.btnSalvar.Click += new System.EventHandler(this.btnSalvar_Click);
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(1, 273);
            // 
            // btnExcluir
            // 
            this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
            // 
            // ctl_produto_cartao_desconto_id
            // 
            this.ctl_produto_cartao_desconto_id.Enabled = false;
            this.ctl_produto_cartao_desconto_id.Location = new System.Drawing.Point(99, 29);
            this.ctl_produto_cartao_desconto_id.Name = "ctl_produto_cartao_desconto_id";
            this.ctl_produto_cartao_desconto_id.Size = new System.Drawing.Size(48, 20);
            this.ctl_produto_cartao_desconto_id.TabIndex = 1579;
            this.ctl_produto_cartao_desconto_id.Tag = "0";
            this.ctl_produto_cartao_desconto_id.TextChanged += new System.EventHandler(this.ctl_produto_cartao_desconto_id_TextChanged);
            this.ctl_produto_cartao_desconto_id.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_produto_cartao_desconto_id_KeyPress);
            // 
            // lbl_produto_promocao_combo_id
            // 
            this.lbl_produto_promocao_combo_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_produto_promocao_combo_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_produto_promocao_combo_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_produto_promocao_combo_id.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_produto_promocao_combo_id.Location = new System.Drawing.Point(12, 28);
            this.lbl_produto_promocao_combo_id.Name = "lbl_produto_promocao_combo_id";
            this.lbl_produto_promocao_combo_id.Size = new System.Drawing.Size(80, 20);
            this.lbl_produto_promocao_combo_id.TabIndex = 1581;
            this.lbl_produto_promocao_combo_id.Text = "Id";
            this.lbl_produto_promocao_combo_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // gbProduto
            // 
            this.gbProduto.BackColor = System.Drawing.SystemColors.ControlDark;
            this.gbProduto.Controls.Add(this.ctl_preco_venda_desconto);
            this.gbProduto.Controls.Add(this.label3);
            this.gbProduto.Controls.Add(this.ctl_preco_venda);
            this.gbProduto.Controls.Add(this.label2);
            this.gbProduto.Controls.Add(this.label1);
            this.gbProduto.Controls.Add(this.ctl_ean_principal);
            this.gbProduto.Controls.Add(this.ctl_percentual_desconto);
            this.gbProduto.Controls.Add(this.ctl_quantidade_item);
            this.gbProduto.Controls.Add(this.button6);
            this.gbProduto.Controls.Add(this.ctl_nome_produto);
            this.gbProduto.Controls.Add(this.lbl_quantidade_item);
            this.gbProduto.Controls.Add(this.label4);
            this.gbProduto.Controls.Add(this.ctl_produto_id);
            this.gbProduto.Controls.Add(this.lbl_percentual_desconto);
            this.gbProduto.Controls.Add(this.lbl_produto_id);
            this.gbProduto.Location = new System.Drawing.Point(12, 55);
            this.gbProduto.Name = "gbProduto";
            this.gbProduto.Size = new System.Drawing.Size(590, 187);
            this.gbProduto.TabIndex = 1582;
            this.gbProduto.TabStop = false;
            this.gbProduto.Text = "Produto";
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.label1.Location = new System.Drawing.Point(86, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(105, 20);
            this.label1.TabIndex = 1583;
            this.label1.Text = "EAN";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ctl_ean_principal
            // 
            this.ctl_ean_principal.BackColor = System.Drawing.Color.White;
            this.ctl_ean_principal.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_ean_principal.Location = new System.Drawing.Point(86, 47);
            this.ctl_ean_principal.MaxLength = 14;
            this.ctl_ean_principal.Name = "ctl_ean_principal";
            this.ctl_ean_principal.Size = new System.Drawing.Size(105, 20);
            this.ctl_ean_principal.TabIndex = 2;
            this.ctl_ean_principal.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_ean_principal_KeyDown);
            // 
            // ctl_quantidade_item
            // 
            this.ctl_quantidade_item.CustomFormat = "0:0";
            this.ctl_quantidade_item.Format = MaskedNumber.MaskedNumberFormat.Integer;
            this.ctl_quantidade_item.Location = new System.Drawing.Point(200, 74);
            this.ctl_quantidade_item.Name = "ctl_quantidade_item";
            this.ctl_quantidade_item.Size = new System.Drawing.Size(81, 20);
            this.ctl_quantidade_item.TabIndex = 4;
            this.ctl_quantidade_item.Text = "0,000";
            this.ctl_quantidade_item.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // button6
            // 
            this.button6.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.button6.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button6.Image = ((System.Drawing.Image)(resources.GetObject("button6.Image")));
            this.button6.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.button6.Location = new System.Drawing.Point(546, 20);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(38, 26);
            this.button6.TabIndex = 1581;
            this.button6.TabStop = false;
            this.button6.Text = "F2";
            this.button6.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.button6.UseVisualStyleBackColor = true;
            // 
            // ctl_nome_produto
            // 
            this.ctl_nome_produto.BackColor = System.Drawing.Color.White;
            this.ctl_nome_produto.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_nome_produto.Location = new System.Drawing.Point(197, 47);
            this.ctl_nome_produto.MaxLength = 60;
            this.ctl_nome_produto.Name = "ctl_nome_produto";
            this.ctl_nome_produto.Size = new System.Drawing.Size(387, 20);
            this.ctl_nome_produto.TabIndex = 3;
            this.ctl_nome_produto.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_nome_produto_KeyDown);
            // 
            // lbl_quantidade_item
            // 
            this.lbl_quantidade_item.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_quantidade_item.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_quantidade_item.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_quantidade_item.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_quantidade_item.ForeColor = System.Drawing.Color.Black;
            this.lbl_quantidade_item.Location = new System.Drawing.Point(17, 74);
            this.lbl_quantidade_item.Name = "lbl_quantidade_item";
            this.lbl_quantidade_item.Size = new System.Drawing.Size(177, 20);
            this.lbl_quantidade_item.TabIndex = 1581;
            this.lbl_quantidade_item.Text = "Quantidade Máxima p/ VENDA";
            this.lbl_quantidade_item.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(197, 26);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(74, 20);
            this.label4.TabIndex = 1579;
            this.label4.Text = "Nome";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_produto_id
            // 
            this.ctl_produto_id.Location = new System.Drawing.Point(17, 48);
            this.ctl_produto_id.Name = "ctl_produto_id";
            this.ctl_produto_id.Size = new System.Drawing.Size(63, 20);
            this.ctl_produto_id.TabIndex = 1;
            this.ctl_produto_id.TextChanged += new System.EventHandler(this.ctl_produto_id_TextChanged);
            // 
            // lbl_percentual_desconto
            // 
            this.lbl_percentual_desconto.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_percentual_desconto.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_percentual_desconto.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_percentual_desconto.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_percentual_desconto.ForeColor = System.Drawing.Color.Black;
            this.lbl_percentual_desconto.Location = new System.Drawing.Point(17, 152);
            this.lbl_percentual_desconto.Name = "lbl_percentual_desconto";
            this.lbl_percentual_desconto.Size = new System.Drawing.Size(174, 20);
            this.lbl_percentual_desconto.TabIndex = 1580;
            this.lbl_percentual_desconto.Text = "Desconto";
            this.lbl_percentual_desconto.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_produto_id
            // 
            this.lbl_produto_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_produto_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_produto_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_produto_id.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_produto_id.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_produto_id.Location = new System.Drawing.Point(17, 25);
            this.lbl_produto_id.Name = "lbl_produto_id";
            this.lbl_produto_id.Size = new System.Drawing.Size(63, 20);
            this.lbl_produto_id.TabIndex = 1578;
            this.lbl_produto_id.Text = "Código";
            this.lbl_produto_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_percentual_desconto
            // 
            this.ctl_percentual_desconto.CustomFormat = "0:0";
            this.ctl_percentual_desconto.Format = MaskedNumber.MaskedNumberFormat.Percent;
            this.ctl_percentual_desconto.Location = new System.Drawing.Point(200, 152);
            this.ctl_percentual_desconto.Name = "ctl_percentual_desconto";
            this.ctl_percentual_desconto.Size = new System.Drawing.Size(81, 20);
            this.ctl_percentual_desconto.TabIndex = 5;
            this.ctl_percentual_desconto.Text = "0,00%";
            this.ctl_percentual_desconto.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ctl_percentual_desconto.TextChanged += new System.EventHandler(this.ctl_percentual_desconto_TextChanged);
            this.ctl_percentual_desconto.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_percentual_desconto_KeyDown);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(17, 99);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(174, 20);
            this.label2.TabIndex = 1585;
            this.label2.Text = "Pr.Venda Atual";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_preco_venda
            // 
            this.ctl_preco_venda.CustomFormat = "0:0";
            this.ctl_preco_venda.Format = MaskedNumber.MaskedNumberFormat.Integer;
            this.ctl_preco_venda.Location = new System.Drawing.Point(200, 100);
            this.ctl_preco_venda.Name = "ctl_preco_venda";
            this.ctl_preco_venda.ReadOnly = true;
            this.ctl_preco_venda.Size = new System.Drawing.Size(81, 20);
            this.ctl_preco_venda.TabIndex = 1586;
            this.ctl_preco_venda.Text = "0,000";
            this.ctl_preco_venda.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ctl_preco_venda_desconto
            // 
            this.ctl_preco_venda_desconto.CustomFormat = "0:0";
            this.ctl_preco_venda_desconto.Format = MaskedNumber.MaskedNumberFormat.Integer;
            this.ctl_preco_venda_desconto.Location = new System.Drawing.Point(200, 126);
            this.ctl_preco_venda_desconto.Name = "ctl_preco_venda_desconto";
            this.ctl_preco_venda_desconto.Size = new System.Drawing.Size(81, 20);
            this.ctl_preco_venda_desconto.TabIndex = 1588;
            this.ctl_preco_venda_desconto.Text = "0,000";
            this.ctl_preco_venda_desconto.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ctl_preco_venda_desconto.Leave += new System.EventHandler(this.ctl_preco_venda_desconto_Leave);
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(17, 126);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(174, 20);
            this.label3.TabIndex = 1587;
            this.label3.Text = "Pr. Venda c/ Desconto";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FrmProdutoCartaoDescontoDetalhe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(637, 323);
            this.Controls.Add(this.gbProduto);
            this.Controls.Add(this.ctl_produto_cartao_desconto_id);
            this.Controls.Add(this.lbl_produto_promocao_combo_id);
            this.Name = "FrmProdutoCartaoDescontoDetalhe";
            this.Text = "FrmProdutoCartaoDescontoDetalhe";
            this.Load += new System.EventHandler(this.FrmProdutoCartaoDescontoDetalhe_Load);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.lbl_produto_promocao_combo_id, 0);
            this.Controls.SetChildIndex(this.ctl_produto_cartao_desconto_id, 0);
            this.Controls.SetChildIndex(this.gbProduto, 0);
            this.panel1.ResumeLayout(false);
            this.gbProduto.ResumeLayout(false);
            this.gbProduto.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
