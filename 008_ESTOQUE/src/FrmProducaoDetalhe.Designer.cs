using MaskedNumber;
namespace ESTOQUE
{
    partial class FrmProducaoDetalhe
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

        #region Código gerado pelo Windows Form Designer

        /// <summary>
        /// Método necessário para suporte ao Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmProducaoDetalhe));
            this.Dados = new System.Windows.Forms.TabControl();
            this.tabDadosOrcamento = new System.Windows.Forms.TabPage();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.lbl_status_producao = new System.Windows.Forms.Label();
            this.label49 = new System.Windows.Forms.Label();
            this.gbInformacao = new System.Windows.Forms.GroupBox();
            this.ctl_observacao = new System.Windows.Forms.RichTextBox();
            this.lbl_data_producao = new System.Windows.Forms.Label();
            this.ctl_data_producao = new System.Windows.Forms.MaskedTextBox();
            this.ctl_producao_id = new System.Windows.Forms.TextBox();
            this.lbl_producao_id = new System.Windows.Forms.Label();
            this.gbLancamentoItens = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.gridFichaTecnica = new System.Windows.Forms.DataGridView();
            this.btnAtualizarFichaTecnica = new System.Windows.Forms.Button();
            this.ctl_ean = new System.Windows.Forms.TextBox();
            this.ctl_producao_item_id = new System.Windows.Forms.TextBox();
            this.ctl_quantidade = new MaskedNumber.MaskedNumber();
            this.lbl_quantidade = new System.Windows.Forms.Label();
            this.ctl_nome_produto = new System.Windows.Forms.TextBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label59 = new System.Windows.Forms.Label();
            this.ctl_produto_id = new System.Windows.Forms.TextBox();
            this.lbl_produto_id = new System.Windows.Forms.Label();
            this.gbProducaoItem = new System.Windows.Forms.GroupBox();
            this.gridProducaoItem = new System.Windows.Forms.DataGridView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.carregarNotaFiscalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.carregarXMLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.excluirÍtensToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gbInsumos = new System.Windows.Forms.GroupBox();
            this.gridProducaoItemInsumos = new System.Windows.Forms.DataGridView();
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.excluirInsumoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnFinalizarProducao = new System.Windows.Forms.Button();
            this.btnImprimir = new System.Windows.Forms.Button();
            this.ctl_quantidade_insumo = new MaskedNumber.MaskedNumber();
            this.label1 = new System.Windows.Forms.Label();
            this.ctl_nome_produto_insumo = new System.Windows.Forms.TextBox();
            this.ctl_produto_id_insumo = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnGerarNFe = new System.Windows.Forms.Button();
            this.btnGerarNFeEntrada = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.Dados.SuspendLayout();
            this.tabDadosOrcamento.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.gbInformacao.SuspendLayout();
            this.gbLancamentoItens.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridFichaTecnica)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.gbProducaoItem.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridProducaoItem)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.gbInsumos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridProducaoItemInsumos)).BeginInit();
            this.contextMenuStrip2.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnPesquisar
            // 
            this.btnPesquisar.Location = new System.Drawing.Point(278, 3);
            this.btnPesquisar.Size = new System.Drawing.Size(85, 39);
            // 
            // btnNovo
            // 
            this.btnNovo.Size = new System.Drawing.Size(85, 39);
            this.btnNovo.Click += new System.EventHandler(this.btnNovo_Click);
            // 
            // btnSalvar
            // 
            this.btnSalvar.Location = new System.Drawing.Point(96, 3);
            this.btnSalvar.Size = new System.Drawing.Size(85, 39);
            this.btnSalvar.Text = "&Abrir";
            this.btnSalvar.Click += new System.EventHandler(this.btnSalvar_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnGerarNFeEntrada);
            this.panel1.Controls.Add(this.btnGerarNFe);
            this.panel1.Controls.Add(this.btnImprimir);
            this.panel1.Controls.Add(this.btnFinalizarProducao);
            this.panel1.Location = new System.Drawing.Point(1, 535);
            this.panel1.Size = new System.Drawing.Size(995, 53);
            this.panel1.Controls.SetChildIndex(this.btnSalvar, 0);
            this.panel1.Controls.SetChildIndex(this.btnNovo, 0);
            this.panel1.Controls.SetChildIndex(this.btnPesquisar, 0);
            this.panel1.Controls.SetChildIndex(this.btnSair, 0);
            this.panel1.Controls.SetChildIndex(this.btnExcluir, 0);
            this.panel1.Controls.SetChildIndex(this.btnAuditoria, 0);
            this.panel1.Controls.SetChildIndex(this.btnFinalizarProducao, 0);
            this.panel1.Controls.SetChildIndex(this.btnImprimir, 0);
            this.panel1.Controls.SetChildIndex(this.btnGerarNFe, 0);
            this.panel1.Controls.SetChildIndex(this.btnGerarNFeEntrada, 0);
            // 
            // btnSair
            // 
            this.btnSair.Location = new System.Drawing.Point(899, 3);
            // 
            // btnExcluir
            // 
            this.btnExcluir.Location = new System.Drawing.Point(187, 3);
            this.btnExcluir.Size = new System.Drawing.Size(85, 39);
            this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
            // 
            // btnAuditoria
            // 
            this.btnAuditoria.Location = new System.Drawing.Point(369, 3);
            this.btnAuditoria.Size = new System.Drawing.Size(85, 39);
            // 
            // Dados
            // 
            this.Dados.Controls.Add(this.tabDadosOrcamento);
            this.Dados.Location = new System.Drawing.Point(1, 3);
            this.Dados.Name = "Dados";
            this.Dados.SelectedIndex = 0;
            this.Dados.Size = new System.Drawing.Size(976, 92);
            this.Dados.TabIndex = 11;
            this.Dados.TabStop = false;
            // 
            // tabDadosOrcamento
            // 
            this.tabDadosOrcamento.Controls.Add(this.pictureBox2);
            this.tabDadosOrcamento.Controls.Add(this.lbl_status_producao);
            this.tabDadosOrcamento.Controls.Add(this.label49);
            this.tabDadosOrcamento.Controls.Add(this.gbInformacao);
            this.tabDadosOrcamento.Controls.Add(this.lbl_data_producao);
            this.tabDadosOrcamento.Controls.Add(this.ctl_data_producao);
            this.tabDadosOrcamento.Controls.Add(this.ctl_producao_id);
            this.tabDadosOrcamento.Controls.Add(this.lbl_producao_id);
            this.tabDadosOrcamento.Location = new System.Drawing.Point(4, 22);
            this.tabDadosOrcamento.Name = "tabDadosOrcamento";
            this.tabDadosOrcamento.Padding = new System.Windows.Forms.Padding(3);
            this.tabDadosOrcamento.Size = new System.Drawing.Size(968, 66);
            this.tabDadosOrcamento.TabIndex = 0;
            this.tabDadosOrcamento.Text = "Dados";
            this.tabDadosOrcamento.UseVisualStyleBackColor = true;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(83, 35);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(19, 17);
            this.pictureBox2.TabIndex = 1563;
            this.pictureBox2.TabStop = false;
            // 
            // lbl_status_producao
            // 
            this.lbl_status_producao.AutoSize = true;
            this.lbl_status_producao.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_status_producao.ForeColor = System.Drawing.Color.Red;
            this.lbl_status_producao.Location = new System.Drawing.Point(893, 39);
            this.lbl_status_producao.Name = "lbl_status_producao";
            this.lbl_status_producao.Size = new System.Drawing.Size(44, 13);
            this.lbl_status_producao.TabIndex = 329;
            this.lbl_status_producao.Text = "Aberto";
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Location = new System.Drawing.Point(893, 19);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(40, 13);
            this.label49.TabIndex = 328;
            this.label49.Text = "Status:";
            // 
            // gbInformacao
            // 
            this.gbInformacao.Controls.Add(this.ctl_observacao);
            this.gbInformacao.Location = new System.Drawing.Point(199, 12);
            this.gbInformacao.Name = "gbInformacao";
            this.gbInformacao.Size = new System.Drawing.Size(688, 44);
            this.gbInformacao.TabIndex = 318;
            this.gbInformacao.TabStop = false;
            this.gbInformacao.Text = "Observação";
            // 
            // ctl_observacao
            // 
            this.ctl_observacao.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctl_observacao.Location = new System.Drawing.Point(3, 16);
            this.ctl_observacao.Name = "ctl_observacao";
            this.ctl_observacao.Size = new System.Drawing.Size(682, 25);
            this.ctl_observacao.TabIndex = 0;
            this.ctl_observacao.Text = "";
            // 
            // lbl_data_producao
            // 
            this.lbl_data_producao.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_data_producao.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_data_producao.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_data_producao.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_data_producao.ForeColor = System.Drawing.Color.Black;
            this.lbl_data_producao.Location = new System.Drawing.Point(112, 12);
            this.lbl_data_producao.Name = "lbl_data_producao";
            this.lbl_data_producao.Size = new System.Drawing.Size(81, 20);
            this.lbl_data_producao.TabIndex = 129;
            this.lbl_data_producao.Text = "Data Produção";
            this.lbl_data_producao.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_data_producao
            // 
            this.ctl_data_producao.Location = new System.Drawing.Point(112, 35);
            this.ctl_data_producao.Mask = "00/00/0000";
            this.ctl_data_producao.Name = "ctl_data_producao";
            this.ctl_data_producao.Size = new System.Drawing.Size(81, 20);
            this.ctl_data_producao.TabIndex = 0;
            this.ctl_data_producao.TabStop = false;
            this.ctl_data_producao.ValidatingType = typeof(System.DateTime);
            // 
            // ctl_producao_id
            // 
            this.ctl_producao_id.Enabled = false;
            this.ctl_producao_id.Location = new System.Drawing.Point(6, 35);
            this.ctl_producao_id.Name = "ctl_producao_id";
            this.ctl_producao_id.Size = new System.Drawing.Size(71, 20);
            this.ctl_producao_id.TabIndex = 116;
            this.ctl_producao_id.TextChanged += new System.EventHandler(this.ctl_producao_id_TextChanged);
            // 
            // lbl_producao_id
            // 
            this.lbl_producao_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_producao_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_producao_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_producao_id.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_producao_id.Location = new System.Drawing.Point(6, 12);
            this.lbl_producao_id.Name = "lbl_producao_id";
            this.lbl_producao_id.Size = new System.Drawing.Size(96, 20);
            this.lbl_producao_id.TabIndex = 119;
            this.lbl_producao_id.Text = "Id. Produção";
            this.lbl_producao_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // gbLancamentoItens
            // 
            this.gbLancamentoItens.BackColor = System.Drawing.Color.LightGray;
            this.gbLancamentoItens.Controls.Add(this.groupBox1);
            this.gbLancamentoItens.Controls.Add(this.btnAtualizarFichaTecnica);
            this.gbLancamentoItens.Controls.Add(this.ctl_ean);
            this.gbLancamentoItens.Controls.Add(this.ctl_producao_item_id);
            this.gbLancamentoItens.Controls.Add(this.ctl_quantidade);
            this.gbLancamentoItens.Controls.Add(this.lbl_quantidade);
            this.gbLancamentoItens.Controls.Add(this.ctl_nome_produto);
            this.gbLancamentoItens.Controls.Add(this.pictureBox1);
            this.gbLancamentoItens.Controls.Add(this.label59);
            this.gbLancamentoItens.Controls.Add(this.ctl_produto_id);
            this.gbLancamentoItens.Controls.Add(this.lbl_produto_id);
            this.gbLancamentoItens.Location = new System.Drawing.Point(6, 97);
            this.gbLancamentoItens.Name = "gbLancamentoItens";
            this.gbLancamentoItens.Size = new System.Drawing.Size(495, 243);
            this.gbLancamentoItens.TabIndex = 12;
            this.gbLancamentoItens.TabStop = false;
            this.gbLancamentoItens.Text = "Lançamento de Produtos Acabados (Produção)";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.gridFichaTecnica);
            this.groupBox1.Location = new System.Drawing.Point(7, 64);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(482, 173);
            this.groupBox1.TabIndex = 1564;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Ficha Técnica";
            // 
            // gridFichaTecnica
            // 
            this.gridFichaTecnica.AllowUserToAddRows = false;
            this.gridFichaTecnica.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Red;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridFichaTecnica.DefaultCellStyle = dataGridViewCellStyle1;
            this.gridFichaTecnica.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridFichaTecnica.Location = new System.Drawing.Point(3, 16);
            this.gridFichaTecnica.Name = "gridFichaTecnica";
            this.gridFichaTecnica.Size = new System.Drawing.Size(476, 154);
            this.gridFichaTecnica.TabIndex = 1634;
            // 
            // btnAtualizarFichaTecnica
            // 
            this.btnAtualizarFichaTecnica.Location = new System.Drawing.Point(347, 132);
            this.btnAtualizarFichaTecnica.Name = "btnAtualizarFichaTecnica";
            this.btnAtualizarFichaTecnica.Size = new System.Drawing.Size(146, 28);
            this.btnAtualizarFichaTecnica.TabIndex = 320;
            this.btnAtualizarFichaTecnica.Text = "Atualizar Ficha Técnica";
            this.btnAtualizarFichaTecnica.UseVisualStyleBackColor = true;
            this.btnAtualizarFichaTecnica.Visible = false;
            this.btnAtualizarFichaTecnica.Click += new System.EventHandler(this.btnAtualizarFichaTecnica_Click);
            // 
            // ctl_ean
            // 
            this.ctl_ean.Location = new System.Drawing.Point(7, 38);
            this.ctl_ean.MaxLength = 14;
            this.ctl_ean.Name = "ctl_ean";
            this.ctl_ean.Size = new System.Drawing.Size(95, 20);
            this.ctl_ean.TabIndex = 0;
            this.ctl_ean.TextChanged += new System.EventHandler(this.ctl_ean_TextChanged);
            this.ctl_ean.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_ean_KeyPress);
            this.ctl_ean.Leave += new System.EventHandler(this.ctl_ean_Leave);
            // 
            // ctl_producao_item_id
            // 
            this.ctl_producao_item_id.Enabled = false;
            this.ctl_producao_item_id.Location = new System.Drawing.Point(99, 64);
            this.ctl_producao_item_id.Name = "ctl_producao_item_id";
            this.ctl_producao_item_id.Size = new System.Drawing.Size(48, 20);
            this.ctl_producao_item_id.TabIndex = 319;
            this.ctl_producao_item_id.Visible = false;
            this.ctl_producao_item_id.TextChanged += new System.EventHandler(this.ctl_producao_item_id_TextChanged);
            // 
            // ctl_quantidade
            // 
            this.ctl_quantidade.CustomFormat = "0:0";
            this.ctl_quantidade.Format = MaskedNumberFormat.INTEGER;
            this.ctl_quantidade.Location = new System.Drawing.Point(427, 38);
            this.ctl_quantidade.Name = "ctl_quantidade";
            this.ctl_quantidade.Size = new System.Drawing.Size(66, 20);
            this.ctl_quantidade.TabIndex = 3;
            this.ctl_quantidade.Text = "0,000";
            this.ctl_quantidade.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ctl_quantidade.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_quantidade_KeyDown);
            this.ctl_quantidade.Leave += new System.EventHandler(this.ctl_quantidade_Leave);
            // 
            // lbl_quantidade
            // 
            this.lbl_quantidade.BackColor = System.Drawing.Color.Transparent;
            this.lbl_quantidade.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_quantidade.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_quantidade.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_quantidade.ForeColor = System.Drawing.Color.Black;
            this.lbl_quantidade.Location = new System.Drawing.Point(428, 18);
            this.lbl_quantidade.Name = "lbl_quantidade";
            this.lbl_quantidade.Size = new System.Drawing.Size(64, 19);
            this.lbl_quantidade.TabIndex = 309;
            this.lbl_quantidade.Text = "Qtde.";
            this.lbl_quantidade.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_nome_produto
            // 
            this.ctl_nome_produto.ForeColor = System.Drawing.Color.Black;
            this.ctl_nome_produto.Location = new System.Drawing.Point(109, 38);
            this.ctl_nome_produto.Name = "ctl_nome_produto";
            this.ctl_nome_produto.Size = new System.Drawing.Size(312, 20);
            this.ctl_nome_produto.TabIndex = 1;
            this.ctl_nome_produto.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_nome_produto_KeyDown);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(406, 18);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(16, 17);
            this.pictureBox1.TabIndex = 132;
            this.pictureBox1.TabStop = false;
            // 
            // label59
            // 
            this.label59.AutoSize = true;
            this.label59.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label59.Location = new System.Drawing.Point(388, 19);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(19, 13);
            this.label59.TabIndex = 131;
            this.label59.Text = "F2";
            // 
            // ctl_produto_id
            // 
            this.ctl_produto_id.Location = new System.Drawing.Point(33, 64);
            this.ctl_produto_id.Name = "ctl_produto_id";
            this.ctl_produto_id.Size = new System.Drawing.Size(39, 20);
            this.ctl_produto_id.TabIndex = 1;
            this.ctl_produto_id.Visible = false;
            this.ctl_produto_id.TextChanged += new System.EventHandler(this.ctl_produto_id_TextChanged);
            // 
            // lbl_produto_id
            // 
            this.lbl_produto_id.BackColor = System.Drawing.Color.Transparent;
            this.lbl_produto_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_produto_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_produto_id.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_produto_id.ForeColor = System.Drawing.Color.Black;
            this.lbl_produto_id.Location = new System.Drawing.Point(7, 15);
            this.lbl_produto_id.Name = "lbl_produto_id";
            this.lbl_produto_id.Size = new System.Drawing.Size(375, 20);
            this.lbl_produto_id.TabIndex = 129;
            this.lbl_produto_id.Text = "Produto";
            this.lbl_produto_id.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // gbProducaoItem
            // 
            this.gbProducaoItem.Controls.Add(this.gridProducaoItem);
            this.gbProducaoItem.Location = new System.Drawing.Point(6, 346);
            this.gbProducaoItem.Name = "gbProducaoItem";
            this.gbProducaoItem.Size = new System.Drawing.Size(495, 181);
            this.gbProducaoItem.TabIndex = 13;
            this.gbProducaoItem.TabStop = false;
            this.gbProducaoItem.Text = "Itens da Produção";
            // 
            // gridProducaoItem
            // 
            this.gridProducaoItem.AllowUserToAddRows = false;
            this.gridProducaoItem.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridProducaoItem.ContextMenuStrip = this.contextMenuStrip1;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Red;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridProducaoItem.DefaultCellStyle = dataGridViewCellStyle2;
            this.gridProducaoItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridProducaoItem.Location = new System.Drawing.Point(3, 16);
            this.gridProducaoItem.Name = "gridProducaoItem";
            this.gridProducaoItem.Size = new System.Drawing.Size(489, 162);
            this.gridProducaoItem.TabIndex = 1634;
            this.gridProducaoItem.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridProducaoItem_CellClick);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.carregarNotaFiscalToolStripMenuItem,
            this.carregarXMLToolStripMenuItem,
            this.excluirÍtensToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(206, 70);
            // 
            // carregarNotaFiscalToolStripMenuItem
            // 
            this.carregarNotaFiscalToolStripMenuItem.Name = "carregarNotaFiscalToolStripMenuItem";
            this.carregarNotaFiscalToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            this.carregarNotaFiscalToolStripMenuItem.Text = "Ajustar Produção";
            this.carregarNotaFiscalToolStripMenuItem.Click += new System.EventHandler(this.carregarNotaFiscalToolStripMenuItem_Click);
            // 
            // carregarXMLToolStripMenuItem
            // 
            this.carregarXMLToolStripMenuItem.Name = "carregarXMLToolStripMenuItem";
            this.carregarXMLToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            this.carregarXMLToolStripMenuItem.Text = "Carrega Insumos";
            this.carregarXMLToolStripMenuItem.Click += new System.EventHandler(this.carregarXMLToolStripMenuItem_Click);
            // 
            // excluirÍtensToolStripMenuItem
            // 
            this.excluirÍtensToolStripMenuItem.Name = "excluirÍtensToolStripMenuItem";
            this.excluirÍtensToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            this.excluirÍtensToolStripMenuItem.Text = "Excluir Produto Acabado";
            this.excluirÍtensToolStripMenuItem.Click += new System.EventHandler(this.excluirÍtensToolStripMenuItem_Click);
            // 
            // gbInsumos
            // 
            this.gbInsumos.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.gbInsumos.Controls.Add(this.gridProducaoItemInsumos);
            this.gbInsumos.Location = new System.Drawing.Point(507, 97);
            this.gbInsumos.Name = "gbInsumos";
            this.gbInsumos.Size = new System.Drawing.Size(468, 355);
            this.gbInsumos.TabIndex = 15;
            this.gbInsumos.TabStop = false;
            this.gbInsumos.Text = "Insumos dos Itens";
            // 
            // gridProducaoItemInsumos
            // 
            this.gridProducaoItemInsumos.AllowUserToAddRows = false;
            this.gridProducaoItemInsumos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridProducaoItemInsumos.ContextMenuStrip = this.contextMenuStrip2;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Red;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridProducaoItemInsumos.DefaultCellStyle = dataGridViewCellStyle3;
            this.gridProducaoItemInsumos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridProducaoItemInsumos.Location = new System.Drawing.Point(3, 16);
            this.gridProducaoItemInsumos.Name = "gridProducaoItemInsumos";
            this.gridProducaoItemInsumos.Size = new System.Drawing.Size(462, 336);
            this.gridProducaoItemInsumos.TabIndex = 1634;
            this.gridProducaoItemInsumos.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridProducaoItemInsumos_CellEndEdit);
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.excluirInsumoToolStripMenuItem});
            this.contextMenuStrip2.Name = "contextMenuStrip2";
            this.contextMenuStrip2.Size = new System.Drawing.Size(153, 26);
            // 
            // excluirInsumoToolStripMenuItem
            // 
            this.excluirInsumoToolStripMenuItem.Name = "excluirInsumoToolStripMenuItem";
            this.excluirInsumoToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.excluirInsumoToolStripMenuItem.Text = "Excluir Insumo";
            this.excluirInsumoToolStripMenuItem.Click += new System.EventHandler(this.excluirInsumoToolStripMenuItem_Click);
            // 
            // btnFinalizarProducao
            // 
            this.btnFinalizarProducao.Image = ((System.Drawing.Image)(resources.GetObject("btnFinalizarProducao.Image")));
            this.btnFinalizarProducao.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnFinalizarProducao.Location = new System.Drawing.Point(758, 3);
            this.btnFinalizarProducao.Name = "btnFinalizarProducao";
            this.btnFinalizarProducao.Size = new System.Drawing.Size(130, 39);
            this.btnFinalizarProducao.TabIndex = 322;
            this.btnFinalizarProducao.Text = "Fechar Produção";
            this.btnFinalizarProducao.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnFinalizarProducao.UseVisualStyleBackColor = true;
            this.btnFinalizarProducao.Click += new System.EventHandler(this.btnFinalizarProducao_Click);
            // 
            // btnImprimir
            // 
            this.btnImprimir.Image = ((System.Drawing.Image)(resources.GetObject("btnImprimir.Image")));
            this.btnImprimir.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnImprimir.Location = new System.Drawing.Point(460, 3);
            this.btnImprimir.Name = "btnImprimir";
            this.btnImprimir.Size = new System.Drawing.Size(85, 39);
            this.btnImprimir.TabIndex = 325;
            this.btnImprimir.TabStop = false;
            this.btnImprimir.Text = "Imprimir";
            this.btnImprimir.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnImprimir.UseVisualStyleBackColor = true;
            this.btnImprimir.Click += new System.EventHandler(this.btnImprimir_Click);
            // 
            // ctl_quantidade_insumo
            // 
            this.ctl_quantidade_insumo.CustomFormat = "0:0";
            this.ctl_quantidade_insumo.Format = MaskedNumberFormat.INTEGER;
            this.ctl_quantidade_insumo.Location = new System.Drawing.Point(399, 38);
            this.ctl_quantidade_insumo.Name = "ctl_quantidade_insumo";
            this.ctl_quantidade_insumo.Size = new System.Drawing.Size(66, 20);
            this.ctl_quantidade_insumo.TabIndex = 311;
            this.ctl_quantidade_insumo.Text = "0,000";
            this.ctl_quantidade_insumo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ctl_quantidade_insumo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_quantidade_insumo_KeyDown);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(399, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 19);
            this.label1.TabIndex = 314;
            this.label1.Text = "Qtde.";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_nome_produto_insumo
            // 
            this.ctl_nome_produto_insumo.ForeColor = System.Drawing.Color.Black;
            this.ctl_nome_produto_insumo.Location = new System.Drawing.Point(53, 38);
            this.ctl_nome_produto_insumo.Name = "ctl_nome_produto_insumo";
            this.ctl_nome_produto_insumo.Size = new System.Drawing.Size(335, 20);
            this.ctl_nome_produto_insumo.TabIndex = 310;
            this.ctl_nome_produto_insumo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_nome_produto_insumo_KeyDown);
            // 
            // ctl_produto_id_insumo
            // 
            this.ctl_produto_id_insumo.Enabled = false;
            this.ctl_produto_id_insumo.Location = new System.Drawing.Point(8, 38);
            this.ctl_produto_id_insumo.Name = "ctl_produto_id_insumo";
            this.ctl_produto_id_insumo.Size = new System.Drawing.Size(39, 20);
            this.ctl_produto_id_insumo.TabIndex = 311;
            this.ctl_produto_id_insumo.TextChanged += new System.EventHandler(this.ctl_produto_id_insumo_TextChanged);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(8, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(380, 20);
            this.label2.TabIndex = 313;
            this.label2.Text = "Produto";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.ctl_produto_id_insumo);
            this.groupBox2.Controls.Add(this.ctl_nome_produto_insumo);
            this.groupBox2.Controls.Add(this.ctl_quantidade_insumo);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Location = new System.Drawing.Point(510, 455);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(469, 66);
            this.groupBox2.TabIndex = 315;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Incluir Insumos";
            // 
            // btnGerarNFe
            // 
            this.btnGerarNFe.Image = ((System.Drawing.Image)(resources.GetObject("btnGerarNFe.Image")));
            this.btnGerarNFe.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnGerarNFe.Location = new System.Drawing.Point(551, 3);
            this.btnGerarNFe.Name = "btnGerarNFe";
            this.btnGerarNFe.Size = new System.Drawing.Size(85, 39);
            this.btnGerarNFe.TabIndex = 326;
            this.btnGerarNFe.Text = "Gerar NFe (Saida)";
            this.btnGerarNFe.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnGerarNFe.UseVisualStyleBackColor = true;
            this.btnGerarNFe.Click += new System.EventHandler(this.btnGerarNFe_Click);
            // 
            // btnGerarNFeEntrada
            // 
            this.btnGerarNFeEntrada.Image = ((System.Drawing.Image)(resources.GetObject("btnGerarNFeEntrada.Image")));
            this.btnGerarNFeEntrada.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnGerarNFeEntrada.Location = new System.Drawing.Point(642, 3);
            this.btnGerarNFeEntrada.Name = "btnGerarNFeEntrada";
            this.btnGerarNFeEntrada.Size = new System.Drawing.Size(85, 39);
            this.btnGerarNFeEntrada.TabIndex = 327;
            this.btnGerarNFeEntrada.Text = "Gerar NFe (Entrada)";
            this.btnGerarNFeEntrada.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnGerarNFeEntrada.UseVisualStyleBackColor = true;
            this.btnGerarNFeEntrada.Click += new System.EventHandler(this.btnGerarNFeEntrada_Click);
            // 
            // FrmProducaoDetalhe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(994, 585);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.gbInsumos);
            this.Controls.Add(this.gbProducaoItem);
            this.Controls.Add(this.gbLancamentoItens);
            this.Controls.Add(this.Dados);
            this.Name = "FrmProducaoDetalhe";
            this.Text = "Produção";
            this.Load += new System.EventHandler(this.FrmProducaoDetalhe_Load);
            this.Controls.SetChildIndex(this.Dados, 0);
            this.Controls.SetChildIndex(this.gbLancamentoItens, 0);
            this.Controls.SetChildIndex(this.gbProducaoItem, 0);
            this.Controls.SetChildIndex(this.gbInsumos, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.groupBox2, 0);
            this.panel1.ResumeLayout(false);
            this.Dados.ResumeLayout(false);
            this.tabDadosOrcamento.ResumeLayout(false);
            this.tabDadosOrcamento.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.gbInformacao.ResumeLayout(false);
            this.gbLancamentoItens.ResumeLayout(false);
            this.gbLancamentoItens.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridFichaTecnica)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.gbProducaoItem.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridProducaoItem)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.gbInsumos.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridProducaoItemInsumos)).EndInit();
            this.contextMenuStrip2.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl Dados;
        private System.Windows.Forms.TabPage tabDadosOrcamento;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label lbl_status_producao;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.GroupBox gbInformacao;
        private System.Windows.Forms.RichTextBox ctl_observacao;
        private System.Windows.Forms.Label lbl_data_producao;
        private System.Windows.Forms.MaskedTextBox ctl_data_producao;
        private System.Windows.Forms.TextBox ctl_producao_id;
        private System.Windows.Forms.Label lbl_producao_id;
        private System.Windows.Forms.GroupBox gbLancamentoItens;
        private System.Windows.Forms.TextBox ctl_ean;
        private System.Windows.Forms.TextBox ctl_producao_item_id;
        private MaskedNumber.MaskedNumber ctl_quantidade;
        private System.Windows.Forms.Label lbl_quantidade;
        private System.Windows.Forms.TextBox ctl_nome_produto;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label59;
        private System.Windows.Forms.TextBox ctl_produto_id;
        private System.Windows.Forms.Label lbl_produto_id;
        private System.Windows.Forms.GroupBox gbProducaoItem;
        private System.Windows.Forms.GroupBox gbInsumos;
        private System.Windows.Forms.DataGridView gridProducaoItem;
        private System.Windows.Forms.DataGridView gridProducaoItemInsumos;
        private System.Windows.Forms.Button btnAtualizarFichaTecnica;
        private System.Windows.Forms.Button btnFinalizarProducao;
        public System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem carregarNotaFiscalToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem carregarXMLToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem excluirÍtensToolStripMenuItem;
        private System.Windows.Forms.Button btnImprimir;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.DataGridView gridFichaTecnica;

        private MaskedNumber.MaskedNumber ctl_quantidade_insumo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox ctl_nome_produto_insumo;
        private System.Windows.Forms.TextBox ctl_produto_id_insumo;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;
        private System.Windows.Forms.ToolStripMenuItem excluirInsumoToolStripMenuItem;
        private System.Windows.Forms.Button btnGerarNFe;
        private System.Windows.Forms.Button btnGerarNFeEntrada;
    }
}
