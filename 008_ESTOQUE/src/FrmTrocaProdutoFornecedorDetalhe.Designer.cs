namespace ESTOQUE
{
    partial class FrmTrocaProdutoFornecedorDetalhe
    {
        /// <summary>
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Código gerado pelo Designer de Windows Form

        /// <summary>
        /// Método necessário para suporte ao Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ctl_fornecedor_id = new System.Windows.Forms.ComboBox();
            this.lbl_fornecedor_id = new System.Windows.Forms.Label();
            this.gbProduto = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtTodos = new System.Windows.Forms.RadioButton();
            this.txtAberto = new System.Windows.Forms.RadioButton();
            this.txtProduto = new System.Windows.Forms.ComboBox();
            this.ctl_preco_custo = new MaskedNumber.MaskedNumber();
            this.lbl_observacao = new System.Windows.Forms.Label();
            this.ctl_observacao = new System.Windows.Forms.RichTextBox();
            this.ctl_quantidade = new System.Windows.Forms.TextBox();
            this.lbl_quantidade = new System.Windows.Forms.Label();
            this.lbl_data_baixa = new System.Windows.Forms.Label();
            this.lbl_data_lancamento = new System.Windows.Forms.Label();
            this.ctl_data_baixa = new System.Windows.Forms.DateTimePicker();
            this.ctl_data_lancamento = new System.Windows.Forms.DateTimePicker();
            this.gridTrocaProdutoFornecedor = new System.Windows.Forms.DataGridView();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label59 = new System.Windows.Forms.Label();
            this.ctl_produto_id = new System.Windows.Forms.TextBox();
            this.lbl_preco_custo = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lbl_produto_id = new System.Windows.Forms.Label();
            this.ctl_troca_produto_fornecedor_id = new System.Windows.Forms.TextBox();
            this.lbl_troca_produto_fornecedor_id = new System.Windows.Forms.Label();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.btnImprimir = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.gbProduto.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridTrocaProdutoFornecedor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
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
            this.panel1.Controls.Add(this.btnImprimir);
            this.panel1.Location = new System.Drawing.Point(1, 441);
            this.panel1.Size = new System.Drawing.Size(754, 53);
            this.panel1.Controls.SetChildIndex(this.btnExcluir, 0);
            this.panel1.Controls.SetChildIndex(this.btnAuditoria, 0);
            this.panel1.Controls.SetChildIndex(this.btnSalvar, 0);
            this.panel1.Controls.SetChildIndex(this.btnNovo, 0);
            this.panel1.Controls.SetChildIndex(this.btnPesquisar, 0);
            this.panel1.Controls.SetChildIndex(this.btnSair, 0);
            this.panel1.Controls.SetChildIndex(this.btnImprimir, 0);
            // 
            // btnSair
            // 
            this.btnSair.Location = new System.Drawing.Point(658, 3);
            // 
            // btnExcluir
            // 
            this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
            // 
            // btnAuditoria
            // 
            this.btnAuditoria.Location = new System.Drawing.Point(499, 3);
            // 
            // ctl_fornecedor_id
            // 
            this.ctl_fornecedor_id.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctl_fornecedor_id.FormattingEnabled = true;
            this.ctl_fornecedor_id.Location = new System.Drawing.Point(146, 27);
            this.ctl_fornecedor_id.Name = "ctl_fornecedor_id";
            this.ctl_fornecedor_id.Size = new System.Drawing.Size(231, 21);
            this.ctl_fornecedor_id.TabIndex = 0;
            // 
            // lbl_fornecedor_id
            // 
            this.lbl_fornecedor_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_fornecedor_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_fornecedor_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_fornecedor_id.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_fornecedor_id.ForeColor = System.Drawing.Color.Black;
            this.lbl_fornecedor_id.Location = new System.Drawing.Point(11, 29);
            this.lbl_fornecedor_id.Name = "lbl_fornecedor_id";
            this.lbl_fornecedor_id.Size = new System.Drawing.Size(64, 20);
            this.lbl_fornecedor_id.TabIndex = 94;
            this.lbl_fornecedor_id.Text = "Fornecedor";
            this.lbl_fornecedor_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // gbProduto
            // 
            this.gbProduto.Controls.Add(this.groupBox1);
            this.gbProduto.Controls.Add(this.txtProduto);
            this.gbProduto.Controls.Add(this.ctl_preco_custo);
            this.gbProduto.Controls.Add(this.lbl_observacao);
            this.gbProduto.Controls.Add(this.ctl_observacao);
            this.gbProduto.Controls.Add(this.ctl_quantidade);
            this.gbProduto.Controls.Add(this.lbl_quantidade);
            this.gbProduto.Controls.Add(this.lbl_data_baixa);
            this.gbProduto.Controls.Add(this.lbl_data_lancamento);
            this.gbProduto.Controls.Add(this.ctl_data_baixa);
            this.gbProduto.Controls.Add(this.ctl_data_lancamento);
            this.gbProduto.Controls.Add(this.gridTrocaProdutoFornecedor);
            this.gbProduto.Controls.Add(this.pictureBox1);
            this.gbProduto.Controls.Add(this.label59);
            this.gbProduto.Controls.Add(this.ctl_produto_id);
            this.gbProduto.Controls.Add(this.lbl_preco_custo);
            this.gbProduto.Controls.Add(this.label3);
            this.gbProduto.Controls.Add(this.lbl_produto_id);
            this.gbProduto.Location = new System.Drawing.Point(11, 54);
            this.gbProduto.Name = "gbProduto";
            this.gbProduto.Size = new System.Drawing.Size(741, 381);
            this.gbProduto.TabIndex = 95;
            this.gbProduto.TabStop = false;
            this.gbProduto.Text = "Lançamento do Item";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtTodos);
            this.groupBox1.Controls.Add(this.txtAberto);
            this.groupBox1.Location = new System.Drawing.Point(15, 129);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(717, 37);
            this.groupBox1.TabIndex = 105;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Filtro";
            // 
            // txtTodos
            // 
            this.txtTodos.AutoSize = true;
            this.txtTodos.Location = new System.Drawing.Point(102, 14);
            this.txtTodos.Name = "txtTodos";
            this.txtTodos.Size = new System.Drawing.Size(55, 17);
            this.txtTodos.TabIndex = 1;
            this.txtTodos.TabStop = true;
            this.txtTodos.Text = "Todos";
            this.txtTodos.UseVisualStyleBackColor = true;
            this.txtTodos.Click += new System.EventHandler(this.txtTodos_Click);
            // 
            // txtAberto
            // 
            this.txtAberto.AutoSize = true;
            this.txtAberto.Location = new System.Drawing.Point(11, 14);
            this.txtAberto.Name = "txtAberto";
            this.txtAberto.Size = new System.Drawing.Size(74, 17);
            this.txtAberto.TabIndex = 0;
            this.txtAberto.TabStop = true;
            this.txtAberto.Text = "Em Aberto";
            this.txtAberto.UseVisualStyleBackColor = true;
            this.txtAberto.Click += new System.EventHandler(this.txtAberto_Click);
            // 
            // txtProduto
            // 
            this.txtProduto.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.txtProduto.FormattingEnabled = true;
            this.txtProduto.Location = new System.Drawing.Point(85, 45);
            this.txtProduto.Name = "txtProduto";
            this.txtProduto.Size = new System.Drawing.Size(246, 21);
            this.txtProduto.TabIndex = 104;
            // 
            // ctl_preco_custo
            // 
            this.ctl_preco_custo.CustomFormat = "0:0";
            this.ctl_preco_custo.Format = MaskedNumber.MaskedNumberFormat.Generic;
            this.ctl_preco_custo.Location = new System.Drawing.Point(581, 46);
            this.ctl_preco_custo.Name = "ctl_preco_custo";
            this.ctl_preco_custo.Size = new System.Drawing.Size(86, 20);
            this.ctl_preco_custo.TabIndex = 6;
            this.ctl_preco_custo.Text = "0,00";
            this.ctl_preco_custo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lbl_observacao
            // 
            this.lbl_observacao.AutoSize = true;
            this.lbl_observacao.Location = new System.Drawing.Point(12, 70);
            this.lbl_observacao.Name = "lbl_observacao";
            this.lbl_observacao.Size = new System.Drawing.Size(65, 13);
            this.lbl_observacao.TabIndex = 103;
            this.lbl_observacao.Text = "Observação";
            // 
            // ctl_observacao
            // 
            this.ctl_observacao.Location = new System.Drawing.Point(12, 86);
            this.ctl_observacao.Name = "ctl_observacao";
            this.ctl_observacao.Size = new System.Drawing.Size(720, 36);
            this.ctl_observacao.TabIndex = 7;
            this.ctl_observacao.Text = "";
            // 
            // ctl_quantidade
            // 
            this.ctl_quantidade.Location = new System.Drawing.Point(516, 46);
            this.ctl_quantidade.Name = "ctl_quantidade";
            this.ctl_quantidade.Size = new System.Drawing.Size(59, 20);
            this.ctl_quantidade.TabIndex = 5;
            // 
            // lbl_quantidade
            // 
            this.lbl_quantidade.AutoSize = true;
            this.lbl_quantidade.Location = new System.Drawing.Point(513, 30);
            this.lbl_quantidade.Name = "lbl_quantidade";
            this.lbl_quantidade.Size = new System.Drawing.Size(62, 13);
            this.lbl_quantidade.TabIndex = 100;
            this.lbl_quantidade.Text = "Quantidade";
            // 
            // lbl_data_baixa
            // 
            this.lbl_data_baixa.AutoSize = true;
            this.lbl_data_baixa.Location = new System.Drawing.Point(426, 29);
            this.lbl_data_baixa.Name = "lbl_data_baixa";
            this.lbl_data_baixa.Size = new System.Drawing.Size(33, 13);
            this.lbl_data_baixa.TabIndex = 99;
            this.lbl_data_baixa.Text = "Baixa";
            // 
            // lbl_data_lancamento
            // 
            this.lbl_data_lancamento.AutoSize = true;
            this.lbl_data_lancamento.Location = new System.Drawing.Point(339, 30);
            this.lbl_data_lancamento.Name = "lbl_data_lancamento";
            this.lbl_data_lancamento.Size = new System.Drawing.Size(66, 13);
            this.lbl_data_lancamento.TabIndex = 98;
            this.lbl_data_lancamento.Text = "Lançamento";
            // 
            // ctl_data_baixa
            // 
            this.ctl_data_baixa.CustomFormat = "  ";
            this.ctl_data_baixa.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ctl_data_baixa.Location = new System.Drawing.Point(429, 46);
            this.ctl_data_baixa.Name = "ctl_data_baixa";
            this.ctl_data_baixa.Size = new System.Drawing.Size(81, 20);
            this.ctl_data_baixa.TabIndex = 4;
            this.ctl_data_baixa.Value = new System.DateTime(2016, 5, 6, 12, 4, 3, 0);
            // 
            // ctl_data_lancamento
            // 
            this.ctl_data_lancamento.CustomFormat = "  ";
            this.ctl_data_lancamento.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ctl_data_lancamento.Location = new System.Drawing.Point(342, 46);
            this.ctl_data_lancamento.Name = "ctl_data_lancamento";
            this.ctl_data_lancamento.Size = new System.Drawing.Size(81, 20);
            this.ctl_data_lancamento.TabIndex = 3;
            this.ctl_data_lancamento.Value = new System.DateTime(2016, 5, 6, 12, 4, 3, 0);
            // 
            // gridTrocaProdutoFornecedor
            // 
            this.gridTrocaProdutoFornecedor.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridTrocaProdutoFornecedor.Location = new System.Drawing.Point(13, 172);
            this.gridTrocaProdutoFornecedor.Name = "gridTrocaProdutoFornecedor";
            this.gridTrocaProdutoFornecedor.Size = new System.Drawing.Size(720, 203);
            this.gridTrocaProdutoFornecedor.TabIndex = 91;
            this.gridTrocaProdutoFornecedor.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridTrocaProdutoFornecedor_CellDoubleClick);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(65, 31);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(19, 17);
            this.pictureBox1.TabIndex = 90;
            this.pictureBox1.TabStop = false;
            // 
            // label59
            // 
            this.label59.AutoSize = true;
            this.label59.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label59.Location = new System.Drawing.Point(50, 32);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(19, 13);
            this.label59.TabIndex = 89;
            this.label59.Text = "F2";
            // 
            // ctl_produto_id
            // 
            this.ctl_produto_id.Location = new System.Drawing.Point(15, 46);
            this.ctl_produto_id.Name = "ctl_produto_id";
            this.ctl_produto_id.Size = new System.Drawing.Size(64, 20);
            this.ctl_produto_id.TabIndex = 1;
            // 
            // lbl_preco_custo
            // 
            this.lbl_preco_custo.AutoSize = true;
            this.lbl_preco_custo.Location = new System.Drawing.Point(578, 31);
            this.lbl_preco_custo.Name = "lbl_preco_custo";
            this.lbl_preco_custo.Size = new System.Drawing.Size(80, 13);
            this.lbl_preco_custo.TabIndex = 2;
            this.lbl_preco_custo.Text = "Preço de Custo";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(90, 30);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(55, 13);
            this.label3.TabIndex = 1;
            this.label3.Text = "Descrição";
            // 
            // lbl_produto_id
            // 
            this.lbl_produto_id.AutoSize = true;
            this.lbl_produto_id.Location = new System.Drawing.Point(10, 30);
            this.lbl_produto_id.Name = "lbl_produto_id";
            this.lbl_produto_id.Size = new System.Drawing.Size(40, 13);
            this.lbl_produto_id.TabIndex = 0;
            this.lbl_produto_id.Text = "Código";
            // 
            // ctl_troca_produto_fornecedor_id
            // 
            this.ctl_troca_produto_fornecedor_id.Enabled = false;
            this.ctl_troca_produto_fornecedor_id.Location = new System.Drawing.Point(146, 5);
            this.ctl_troca_produto_fornecedor_id.Name = "ctl_troca_produto_fornecedor_id";
            this.ctl_troca_produto_fornecedor_id.Size = new System.Drawing.Size(48, 20);
            this.ctl_troca_produto_fornecedor_id.TabIndex = 96;
            this.ctl_troca_produto_fornecedor_id.TextChanged += new System.EventHandler(this.ctl_troca_produto_fornecedor_id_TextChanged);
            // 
            // lbl_troca_produto_fornecedor_id
            // 
            this.lbl_troca_produto_fornecedor_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_troca_produto_fornecedor_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_troca_produto_fornecedor_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_troca_produto_fornecedor_id.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_troca_produto_fornecedor_id.Location = new System.Drawing.Point(11, 5);
            this.lbl_troca_produto_fornecedor_id.Name = "lbl_troca_produto_fornecedor_id";
            this.lbl_troca_produto_fornecedor_id.Size = new System.Drawing.Size(129, 20);
            this.lbl_troca_produto_fornecedor_id.TabIndex = 97;
            this.lbl_troca_produto_fornecedor_id.Text = "Código";
            this.lbl_troca_produto_fornecedor_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // btnImprimir
            // 
            this.btnImprimir.Location = new System.Drawing.Point(400, 3);
            this.btnImprimir.Name = "btnImprimir";
            this.btnImprimir.Size = new System.Drawing.Size(93, 39);
            this.btnImprimir.TabIndex = 14;
            this.btnImprimir.Text = "Imprimir";
            this.btnImprimir.UseVisualStyleBackColor = true;
            // 
            // FrmTrocaProdutoFornecedorDetalhe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(755, 491);
            this.Controls.Add(this.ctl_troca_produto_fornecedor_id);
            this.Controls.Add(this.lbl_troca_produto_fornecedor_id);
            this.Controls.Add(this.gbProduto);
            this.Controls.Add(this.ctl_fornecedor_id);
            this.Controls.Add(this.lbl_fornecedor_id);
            this.Name = "FrmTrocaProdutoFornecedorDetalhe";
            this.Text = "Troca Produto Fornecedor";
            this.Activated += new System.EventHandler(this.FrmTrocaProdutoFornecedorDetalhe_Activated);
            this.Load += new System.EventHandler(this.FrmTrocaProdutoFornecedorDetalhe_Load);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.lbl_fornecedor_id, 0);
            this.Controls.SetChildIndex(this.ctl_fornecedor_id, 0);
            this.Controls.SetChildIndex(this.gbProduto, 0);
            this.Controls.SetChildIndex(this.lbl_troca_produto_fornecedor_id, 0);
            this.Controls.SetChildIndex(this.ctl_troca_produto_fornecedor_id, 0);
            this.panel1.ResumeLayout(false);
            this.gbProduto.ResumeLayout(false);
            this.gbProduto.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridTrocaProdutoFornecedor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private UTEIS.FormataColunaDataGrid formataColunaDataGrid;
        private System.Windows.Forms.ComboBox ctl_fornecedor_id;
        private System.Windows.Forms.Label lbl_fornecedor_id;
        private System.Windows.Forms.GroupBox gbProduto;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label59;
        private System.Windows.Forms.TextBox ctl_produto_id;
        private System.Windows.Forms.Label lbl_preco_custo;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lbl_produto_id;
        private System.Windows.Forms.DataGridView gridTrocaProdutoFornecedor;
        private System.Windows.Forms.Label lbl_data_baixa;
        private System.Windows.Forms.Label lbl_data_lancamento;
        private System.Windows.Forms.DateTimePicker ctl_data_baixa;
        private System.Windows.Forms.DateTimePicker ctl_data_lancamento;
        private System.Windows.Forms.TextBox ctl_quantidade;
        private System.Windows.Forms.Label lbl_quantidade;
        private System.Windows.Forms.Label lbl_observacao;
        private System.Windows.Forms.RichTextBox ctl_observacao;
        private MaskedNumber.MaskedNumber ctl_preco_custo;
        private System.Windows.Forms.TextBox ctl_troca_produto_fornecedor_id;
        private System.Windows.Forms.Label lbl_troca_produto_fornecedor_id;
        private readonly BLL.TrocaProdutoFornecedorBll bll = new BLL.TrocaProdutoFornecedorBll();
        private readonly System.Collections.Generic.List<UTEIS.FormataColunaDataGrid> al_colunas = new System.Collections.Generic.List<UTEIS.FormataColunaDataGrid>();
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.ComboBox txtProduto;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton txtTodos;
        private System.Windows.Forms.RadioButton txtAberto;
        private System.Windows.Forms.Button btnImprimir;
    }
}
