using MaskedNumber;
namespace ESTOQUE
{
    partial class FrmCotacaoDetalhe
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmCotacaoDetalhe));
            PedidoCompra = new System.Windows.Forms.TabControl();
            tabPedido = new System.Windows.Forms.TabPage();
            button2 = new System.Windows.Forms.Button();
            lblTotalRegistros = new System.Windows.Forms.Label();
            label10 = new System.Windows.Forms.Label();
            textBox13 = new System.Windows.Forms.TextBox();
            groupBox4 = new System.Windows.Forms.GroupBox();
            textBox1 = new System.Windows.Forms.TextBox();
            label3 = new System.Windows.Forms.Label();
            gridFornecedores = new System.Windows.Forms.DataGridView();
            contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(components);
            excluirFornecedorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            textBox2 = new System.Windows.Forms.TextBox();
            textBox3 = new System.Windows.Forms.TextBox();
            groupBox3 = new System.Windows.Forms.GroupBox();
            btnIncluir = new System.Windows.Forms.Button();
            txtFornecedor = new System.Windows.Forms.TextBox();
            txtCodFornecedor = new System.Windows.Forms.TextBox();
            ctl_total_pedido = new MaskedNumber.MaskedNumber();
            label16 = new System.Windows.Forms.Label();
            groupBox1 = new System.Windows.Forms.GroupBox();
            ctl_quantidade = new MaskedNumber.MaskedNumber();
            label4 = new System.Windows.Forms.Label();
            ctl_produto_id = new System.Windows.Forms.TextBox();
            lbl_produto_id = new System.Windows.Forms.Label();
            ctl_ean = new System.Windows.Forms.TextBox();
            txtProduto = new System.Windows.Forms.TextBox();
            groupBox2 = new System.Windows.Forms.GroupBox();
            txtEstado = new System.Windows.Forms.TextBox();
            label2 = new System.Windows.Forms.Label();
            gridItensPedido = new System.Windows.Forms.DataGridView();
            ctl_pedido_compra_item_id = new System.Windows.Forms.TextBox();
            txtUnidade = new System.Windows.Forms.TextBox();
            txtCodigo = new System.Windows.Forms.TextBox();
            label1 = new System.Windows.Forms.Label();
            tabSugestaoCompra = new System.Windows.Forms.TabPage();
            groupBox6 = new System.Windows.Forms.GroupBox();
            textBox7 = new System.Windows.Forms.TextBox();
            label6 = new System.Windows.Forms.Label();
            gridCotacaoProdutoFornecedor = new System.Windows.Forms.DataGridView();
            textBox8 = new System.Windows.Forms.TextBox();
            textBox9 = new System.Windows.Forms.TextBox();
            groupBox5 = new System.Windows.Forms.GroupBox();
            textBox4 = new System.Windows.Forms.TextBox();
            label5 = new System.Windows.Forms.Label();
            gridCotacaoFornecedor = new System.Windows.Forms.DataGridView();
            textBox5 = new System.Windows.Forms.TextBox();
            textBox6 = new System.Windows.Forms.TextBox();
            tabResultado = new System.Windows.Forms.TabPage();
            groupBox7 = new System.Windows.Forms.GroupBox();
            lblTotalRegistrosResultado = new System.Windows.Forms.Label();
            label8 = new System.Windows.Forms.Label();
            button1 = new System.Windows.Forms.Button();
            btnGerarPedido = new System.Windows.Forms.Button();
            textBox10 = new System.Windows.Forms.TextBox();
            label7 = new System.Windows.Forms.Label();
            gridResultadoCotacao = new System.Windows.Forms.DataGridView();
            textBox11 = new System.Windows.Forms.TextBox();
            textBox12 = new System.Windows.Forms.TextBox();
            btnImportarColetor = new System.Windows.Forms.Button();
            btnImprimir = new System.Windows.Forms.Button();
            btnExcluirItem = new System.Windows.Forms.Button();
            btnNovoItem = new System.Windows.Forms.Button();
            btnEnviar = new System.Windows.Forms.Button();
            btnImportar = new System.Windows.Forms.Button();
            panel1.SuspendLayout();
            PedidoCompra.SuspendLayout();
            tabPedido.SuspendLayout();
            groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridFornecedores).BeginInit();
            contextMenuStrip1.SuspendLayout();
            groupBox3.SuspendLayout();
            groupBox1.SuspendLayout();
            groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridItensPedido).BeginInit();
            tabSugestaoCompra.SuspendLayout();
            groupBox6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridCotacaoProdutoFornecedor).BeginInit();
            groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridCotacaoFornecedor).BeginInit();
            tabResultado.SuspendLayout();
            groupBox7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridResultadoCotacao).BeginInit();
            SuspendLayout();
            // 
            // btnNovo
            // 
            btnNovo.Click += btnNovo_Click;
            // 
            // btnSalvar
            // 
            btnSalvar.Visible = false;
            btnSalvar.Click += btnSalvar_Click;
            // 
            // panel1
            // 
            panel1.Controls.Add(btnImportar);
            panel1.Controls.Add(btnEnviar);
            panel1.Controls.Add(btnNovoItem);
            panel1.Controls.Add(btnExcluirItem);
            panel1.Controls.Add(btnImprimir);
            panel1.Controls.Add(btnImportarColetor);
            panel1.Location = new System.Drawing.Point(1, 499);
            panel1.Size = new System.Drawing.Size(991, 53);
            panel1.Controls.SetChildIndex(btnExcluir, 0);
            panel1.Controls.SetChildIndex(btnAuditoria, 0);
            panel1.Controls.SetChildIndex(btnSalvar, 0);
            panel1.Controls.SetChildIndex(btnNovo, 0);
            panel1.Controls.SetChildIndex(btnPesquisar, 0);
            panel1.Controls.SetChildIndex(btnSair, 0);
            panel1.Controls.SetChildIndex(btnImportarColetor, 0);
            panel1.Controls.SetChildIndex(btnImprimir, 0);
            panel1.Controls.SetChildIndex(btnExcluirItem, 0);
            panel1.Controls.SetChildIndex(btnNovoItem, 0);
            panel1.Controls.SetChildIndex(btnEnviar, 0);
            panel1.Controls.SetChildIndex(btnImportar, 0);
            // 
            // btnSair
            // 
            btnSair.Location = new System.Drawing.Point(895, 3);
            // 
            // btnExcluir
            // 
            btnExcluir.Click += btnExcluir_Click;
            // 
            // PedidoCompra
            // 
            PedidoCompra.Controls.Add(tabPedido);
            PedidoCompra.Controls.Add(tabSugestaoCompra);
            PedidoCompra.Controls.Add(tabResultado);
            PedidoCompra.Location = new System.Drawing.Point(1, 2);
            PedidoCompra.Name = "PedidoCompra";
            PedidoCompra.SelectedIndex = 0;
            PedidoCompra.Size = new System.Drawing.Size(984, 494);
            PedidoCompra.TabIndex = 11;
            // 
            // tabPedido
            // 
            tabPedido.Controls.Add(button2);
            tabPedido.Controls.Add(lblTotalRegistros);
            tabPedido.Controls.Add(label10);
            tabPedido.Controls.Add(textBox13);
            tabPedido.Controls.Add(groupBox4);
            tabPedido.Controls.Add(groupBox3);
            tabPedido.Controls.Add(ctl_total_pedido);
            tabPedido.Controls.Add(label16);
            tabPedido.Controls.Add(groupBox1);
            tabPedido.Controls.Add(groupBox2);
            tabPedido.Controls.Add(txtCodigo);
            tabPedido.Controls.Add(label1);
            tabPedido.Location = new System.Drawing.Point(4, 22);
            tabPedido.Name = "tabPedido";
            tabPedido.Padding = new System.Windows.Forms.Padding(3);
            tabPedido.Size = new System.Drawing.Size(976, 468);
            tabPedido.TabIndex = 0;
            tabPedido.Text = "Lançamento";
            tabPedido.UseVisualStyleBackColor = true;
            // 
            // button2
            // 
            button2.Location = new System.Drawing.Point(332, 76);
            button2.Name = "button2";
            button2.Size = new System.Drawing.Size(57, 14);
            button2.TabIndex = 1648;
            button2.Text = "button2";
            button2.UseMnemonic = false;
            button2.UseVisualStyleBackColor = true;
            button2.Visible = false;
            button2.Click += button2_Click_1;
            // 
            // lblTotalRegistros
            // 
            lblTotalRegistros.AutoSize = true;
            lblTotalRegistros.Location = new System.Drawing.Point(112, 452);
            lblTotalRegistros.Name = "lblTotalRegistros";
            lblTotalRegistros.Size = new System.Drawing.Size(13, 13);
            lblTotalRegistros.TabIndex = 1647;
            lblTotalRegistros.Text = "0";
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Location = new System.Drawing.Point(13, 452);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(81, 13);
            label10.TabIndex = 1646;
            label10.Text = "Total Registros:";
            // 
            // textBox13
            // 
            textBox13.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            textBox13.ForeColor = System.Drawing.Color.Blue;
            textBox13.Location = new System.Drawing.Point(212, 30);
            textBox13.Multiline = true;
            textBox13.Name = "textBox13";
            textBox13.ReadOnly = true;
            textBox13.Size = new System.Drawing.Size(339, 42);
            textBox13.TabIndex = 239;
            textBox13.TabStop = false;
            textBox13.Text = "o LINK para o fornecedor acessar a cotação está na grade ao lado é só copiar e enviar para o fornecedor.    ====>>>";
            textBox13.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // groupBox4
            // 
            groupBox4.BackColor = System.Drawing.SystemColors.Control;
            groupBox4.Controls.Add(textBox1);
            groupBox4.Controls.Add(label3);
            groupBox4.Controls.Add(gridFornecedores);
            groupBox4.Controls.Add(textBox2);
            groupBox4.Controls.Add(textBox3);
            groupBox4.Location = new System.Drawing.Point(557, 6);
            groupBox4.Name = "groupBox4";
            groupBox4.Size = new System.Drawing.Size(410, 215);
            groupBox4.TabIndex = 193;
            groupBox4.TabStop = false;
            groupBox4.Text = "Fornecedores da Cotação";
            // 
            // textBox1
            // 
            textBox1.Location = new System.Drawing.Point(801, 61);
            textBox1.Name = "textBox1";
            textBox1.Size = new System.Drawing.Size(31, 20);
            textBox1.TabIndex = 104;
            textBox1.Visible = false;
            // 
            // label3
            // 
            label3.BackColor = System.Drawing.SystemColors.ControlLight;
            label3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            label3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label3.ForeColor = System.Drawing.Color.Black;
            label3.Location = new System.Drawing.Point(801, 38);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(31, 20);
            label3.TabIndex = 103;
            label3.Text = "UF";
            label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            label3.Visible = false;
            // 
            // gridFornecedores
            // 
            gridFornecedores.AllowUserToAddRows = false;
            gridFornecedores.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            gridFornecedores.ContextMenuStrip = contextMenuStrip1;
            gridFornecedores.Dock = System.Windows.Forms.DockStyle.Fill;
            gridFornecedores.Location = new System.Drawing.Point(3, 16);
            gridFornecedores.Name = "gridFornecedores";
            gridFornecedores.Size = new System.Drawing.Size(404, 196);
            gridFornecedores.TabIndex = 0;
            // 
            // contextMenuStrip1
            // 
            contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { excluirFornecedorToolStripMenuItem });
            contextMenuStrip1.Name = "contextMenuStrip1";
            contextMenuStrip1.Size = new System.Drawing.Size(173, 26);
            // 
            // excluirFornecedorToolStripMenuItem
            // 
            excluirFornecedorToolStripMenuItem.Name = "excluirFornecedorToolStripMenuItem";
            excluirFornecedorToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
            excluirFornecedorToolStripMenuItem.Text = "Excluir Fornecedor";
            excluirFornecedorToolStripMenuItem.Click += excluirFornecedorToolStripMenuItem_Click;
            // 
            // textBox2
            // 
            textBox2.Location = new System.Drawing.Point(853, 61);
            textBox2.Name = "textBox2";
            textBox2.Size = new System.Drawing.Size(39, 20);
            textBox2.TabIndex = 141;
            textBox2.Visible = false;
            // 
            // textBox3
            // 
            textBox3.Location = new System.Drawing.Point(506, 90);
            textBox3.Name = "textBox3";
            textBox3.Size = new System.Drawing.Size(100, 20);
            textBox3.TabIndex = 140;
            textBox3.Visible = false;
            // 
            // groupBox3
            // 
            groupBox3.BackColor = System.Drawing.Color.Silver;
            groupBox3.Controls.Add(btnIncluir);
            groupBox3.Controls.Add(txtFornecedor);
            groupBox3.Controls.Add(txtCodFornecedor);
            groupBox3.Location = new System.Drawing.Point(16, 96);
            groupBox3.Name = "groupBox3";
            groupBox3.Size = new System.Drawing.Size(531, 54);
            groupBox3.TabIndex = 192;
            groupBox3.TabStop = false;
            groupBox3.Text = "Lançamento dos Fornecedores";
            // 
            // btnIncluir
            // 
            btnIncluir.Location = new System.Drawing.Point(427, 13);
            btnIncluir.Name = "btnIncluir";
            btnIncluir.Size = new System.Drawing.Size(98, 30);
            btnIncluir.TabIndex = 3;
            btnIncluir.Text = "Incluir";
            btnIncluir.UseVisualStyleBackColor = true;
            btnIncluir.Click += btnIncluir_Click;
            // 
            // txtFornecedor
            // 
            txtFornecedor.ForeColor = System.Drawing.Color.Black;
            txtFornecedor.Location = new System.Drawing.Point(53, 19);
            txtFornecedor.Name = "txtFornecedor";
            txtFornecedor.Size = new System.Drawing.Size(357, 20);
            txtFornecedor.TabIndex = 2;
            txtFornecedor.KeyDown += txtFornecedor_KeyDown;
            // 
            // txtCodFornecedor
            // 
            txtCodFornecedor.Location = new System.Drawing.Point(10, 19);
            txtCodFornecedor.Name = "txtCodFornecedor";
            txtCodFornecedor.Size = new System.Drawing.Size(39, 20);
            txtCodFornecedor.TabIndex = 1;
            txtCodFornecedor.TextChanged += txtCodFornecedor_TextChanged;
            // 
            // ctl_total_pedido
            // 
            ctl_total_pedido.CustomFormat = "0:0";
            ctl_total_pedido.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            ctl_total_pedido.Format = MaskedNumberFormat.Currency;
            ctl_total_pedido.Location = new System.Drawing.Point(389, 30);
            ctl_total_pedido.Name = "ctl_total_pedido";
            ctl_total_pedido.ReadOnly = true;
            ctl_total_pedido.Size = new System.Drawing.Size(100, 20);
            ctl_total_pedido.TabIndex = 190;
            ctl_total_pedido.TabStop = false;
            ctl_total_pedido.Text = "0,00";
            ctl_total_pedido.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            ctl_total_pedido.Visible = false;
            // 
            // label16
            // 
            label16.BackColor = System.Drawing.SystemColors.ControlLight;
            label16.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            label16.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label16.ForeColor = System.Drawing.Color.Black;
            label16.Location = new System.Drawing.Point(17, 66);
            label16.Name = "label16";
            label16.Size = new System.Drawing.Size(100, 21);
            label16.TabIndex = 191;
            label16.Text = "Total do Pedido";
            label16.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            label16.Visible = false;
            // 
            // groupBox1
            // 
            groupBox1.BackColor = System.Drawing.SystemColors.ButtonFace;
            groupBox1.Controls.Add(ctl_quantidade);
            groupBox1.Controls.Add(label4);
            groupBox1.Controls.Add(ctl_produto_id);
            groupBox1.Controls.Add(lbl_produto_id);
            groupBox1.Controls.Add(ctl_ean);
            groupBox1.Controls.Add(txtProduto);
            groupBox1.Location = new System.Drawing.Point(7, 169);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(540, 58);
            groupBox1.TabIndex = 15;
            groupBox1.TabStop = false;
            groupBox1.Text = "Lançamento do Produto";
            // 
            // ctl_quantidade
            // 
            ctl_quantidade.CustomFormat = "0:0";
            ctl_quantidade.Format = MaskedNumberFormat.Currency;
            ctl_quantidade.Location = new System.Drawing.Point(456, 32);
            ctl_quantidade.Name = "ctl_quantidade";
            ctl_quantidade.Size = new System.Drawing.Size(81, 20);
            ctl_quantidade.TabIndex = 2;
            ctl_quantidade.Text = "0,00";
            ctl_quantidade.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            ctl_quantidade.KeyDown += ctl_quantidade_KeyDown;
            // 
            // label4
            // 
            label4.BackColor = System.Drawing.Color.LightGray;
            label4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            label4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label4.ForeColor = System.Drawing.Color.Black;
            label4.Location = new System.Drawing.Point(456, 16);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(81, 16);
            label4.TabIndex = 134;
            label4.Text = "Quant.";
            label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ctl_produto_id
            // 
            ctl_produto_id.Location = new System.Drawing.Point(193, 0);
            ctl_produto_id.Name = "ctl_produto_id";
            ctl_produto_id.Size = new System.Drawing.Size(39, 20);
            ctl_produto_id.TabIndex = 130;
            ctl_produto_id.Visible = false;
            ctl_produto_id.TextChanged += ctl_produto_id_TextChanged;
            // 
            // lbl_produto_id
            // 
            lbl_produto_id.BackColor = System.Drawing.Color.LightGray;
            lbl_produto_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            lbl_produto_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            lbl_produto_id.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lbl_produto_id.ForeColor = System.Drawing.Color.Black;
            lbl_produto_id.Location = new System.Drawing.Point(9, 16);
            lbl_produto_id.Name = "lbl_produto_id";
            lbl_produto_id.Size = new System.Drawing.Size(441, 16);
            lbl_produto_id.TabIndex = 133;
            lbl_produto_id.Text = "Produto      ";
            lbl_produto_id.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ctl_ean
            // 
            ctl_ean.Location = new System.Drawing.Point(9, 32);
            ctl_ean.MaxLength = 14;
            ctl_ean.Name = "ctl_ean";
            ctl_ean.Size = new System.Drawing.Size(95, 20);
            ctl_ean.TabIndex = 0;
            ctl_ean.Leave += ctl_ean_Leave_1;
            // 
            // txtProduto
            // 
            txtProduto.ForeColor = System.Drawing.Color.Black;
            txtProduto.Location = new System.Drawing.Point(110, 32);
            txtProduto.Name = "txtProduto";
            txtProduto.Size = new System.Drawing.Size(340, 20);
            txtProduto.TabIndex = 1;
            txtProduto.KeyDown += txtProduto_KeyDown_1;
            // 
            // groupBox2
            // 
            groupBox2.BackColor = System.Drawing.SystemColors.Control;
            groupBox2.Controls.Add(txtEstado);
            groupBox2.Controls.Add(label2);
            groupBox2.Controls.Add(gridItensPedido);
            groupBox2.Controls.Add(ctl_pedido_compra_item_id);
            groupBox2.Controls.Add(txtUnidade);
            groupBox2.Location = new System.Drawing.Point(7, 228);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new System.Drawing.Size(963, 223);
            groupBox2.TabIndex = 14;
            groupBox2.TabStop = false;
            groupBox2.Text = "Produtos da Cotação";
            // 
            // txtEstado
            // 
            txtEstado.Location = new System.Drawing.Point(801, 61);
            txtEstado.Name = "txtEstado";
            txtEstado.Size = new System.Drawing.Size(31, 20);
            txtEstado.TabIndex = 104;
            txtEstado.Visible = false;
            // 
            // label2
            // 
            label2.BackColor = System.Drawing.SystemColors.ControlLight;
            label2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            label2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label2.ForeColor = System.Drawing.Color.Black;
            label2.Location = new System.Drawing.Point(801, 38);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(31, 20);
            label2.TabIndex = 103;
            label2.Text = "UF";
            label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            label2.Visible = false;
            // 
            // gridItensPedido
            // 
            gridItensPedido.AllowUserToAddRows = false;
            gridItensPedido.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            gridItensPedido.Dock = System.Windows.Forms.DockStyle.Fill;
            gridItensPedido.Location = new System.Drawing.Point(3, 16);
            gridItensPedido.Name = "gridItensPedido";
            gridItensPedido.Size = new System.Drawing.Size(957, 204);
            gridItensPedido.TabIndex = 0;
            gridItensPedido.CellContentClick += gridItensPedido_CellContentClick;
            gridItensPedido.CellContentDoubleClick += gridItensPedido_CellContentDoubleClick;
            // 
            // ctl_pedido_compra_item_id
            // 
            ctl_pedido_compra_item_id.Location = new System.Drawing.Point(853, 61);
            ctl_pedido_compra_item_id.Name = "ctl_pedido_compra_item_id";
            ctl_pedido_compra_item_id.Size = new System.Drawing.Size(39, 20);
            ctl_pedido_compra_item_id.TabIndex = 141;
            ctl_pedido_compra_item_id.Visible = false;
            // 
            // txtUnidade
            // 
            txtUnidade.Location = new System.Drawing.Point(506, 90);
            txtUnidade.Name = "txtUnidade";
            txtUnidade.Size = new System.Drawing.Size(100, 20);
            txtUnidade.TabIndex = 140;
            txtUnidade.Visible = false;
            // 
            // txtCodigo
            // 
            txtCodigo.Enabled = false;
            txtCodigo.Location = new System.Drawing.Point(100, 26);
            txtCodigo.Name = "txtCodigo";
            txtCodigo.Size = new System.Drawing.Size(72, 20);
            txtCodigo.TabIndex = 0;
            txtCodigo.TextChanged += txtCodigo_TextChanged;
            // 
            // label1
            // 
            label1.BackColor = System.Drawing.SystemColors.ControlLight;
            label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            label1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            label1.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            label1.Location = new System.Drawing.Point(17, 26);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(80, 20);
            label1.TabIndex = 119;
            label1.Text = "Id. Cotação";
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tabSugestaoCompra
            // 
            tabSugestaoCompra.Controls.Add(groupBox6);
            tabSugestaoCompra.Controls.Add(groupBox5);
            tabSugestaoCompra.Location = new System.Drawing.Point(4, 22);
            tabSugestaoCompra.Name = "tabSugestaoCompra";
            tabSugestaoCompra.Padding = new System.Windows.Forms.Padding(3);
            tabSugestaoCompra.Size = new System.Drawing.Size(976, 468);
            tabSugestaoCompra.TabIndex = 1;
            tabSugestaoCompra.Text = "Cotação p/ Fornecedor";
            tabSugestaoCompra.UseVisualStyleBackColor = true;
            // 
            // groupBox6
            // 
            groupBox6.BackColor = System.Drawing.SystemColors.Control;
            groupBox6.Controls.Add(textBox7);
            groupBox6.Controls.Add(label6);
            groupBox6.Controls.Add(gridCotacaoProdutoFornecedor);
            groupBox6.Controls.Add(textBox8);
            groupBox6.Controls.Add(textBox9);
            groupBox6.Location = new System.Drawing.Point(7, 228);
            groupBox6.Name = "groupBox6";
            groupBox6.Size = new System.Drawing.Size(963, 234);
            groupBox6.TabIndex = 1644;
            groupBox6.TabStop = false;
            groupBox6.Text = "Produtos da Cotação";
            // 
            // textBox7
            // 
            textBox7.Location = new System.Drawing.Point(801, 61);
            textBox7.Name = "textBox7";
            textBox7.Size = new System.Drawing.Size(31, 20);
            textBox7.TabIndex = 104;
            textBox7.Visible = false;
            // 
            // label6
            // 
            label6.BackColor = System.Drawing.SystemColors.ControlLight;
            label6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            label6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label6.ForeColor = System.Drawing.Color.Black;
            label6.Location = new System.Drawing.Point(801, 38);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(31, 20);
            label6.TabIndex = 103;
            label6.Text = "UF";
            label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            label6.Visible = false;
            // 
            // gridCotacaoProdutoFornecedor
            // 
            gridCotacaoProdutoFornecedor.AllowUserToAddRows = false;
            gridCotacaoProdutoFornecedor.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            gridCotacaoProdutoFornecedor.Dock = System.Windows.Forms.DockStyle.Fill;
            gridCotacaoProdutoFornecedor.Location = new System.Drawing.Point(3, 16);
            gridCotacaoProdutoFornecedor.Name = "gridCotacaoProdutoFornecedor";
            gridCotacaoProdutoFornecedor.Size = new System.Drawing.Size(957, 215);
            gridCotacaoProdutoFornecedor.TabIndex = 0;
            // 
            // textBox8
            // 
            textBox8.Location = new System.Drawing.Point(853, 61);
            textBox8.Name = "textBox8";
            textBox8.Size = new System.Drawing.Size(39, 20);
            textBox8.TabIndex = 141;
            textBox8.Visible = false;
            // 
            // textBox9
            // 
            textBox9.Location = new System.Drawing.Point(506, 90);
            textBox9.Name = "textBox9";
            textBox9.Size = new System.Drawing.Size(100, 20);
            textBox9.TabIndex = 140;
            textBox9.Visible = false;
            // 
            // groupBox5
            // 
            groupBox5.BackColor = System.Drawing.SystemColors.Control;
            groupBox5.Controls.Add(textBox4);
            groupBox5.Controls.Add(label5);
            groupBox5.Controls.Add(gridCotacaoFornecedor);
            groupBox5.Controls.Add(textBox5);
            groupBox5.Controls.Add(textBox6);
            groupBox5.Location = new System.Drawing.Point(7, 6);
            groupBox5.Name = "groupBox5";
            groupBox5.Size = new System.Drawing.Size(960, 215);
            groupBox5.TabIndex = 1643;
            groupBox5.TabStop = false;
            groupBox5.Text = "Fornecedores da Cotação";
            // 
            // textBox4
            // 
            textBox4.Location = new System.Drawing.Point(801, 61);
            textBox4.Name = "textBox4";
            textBox4.Size = new System.Drawing.Size(31, 20);
            textBox4.TabIndex = 104;
            textBox4.Visible = false;
            // 
            // label5
            // 
            label5.BackColor = System.Drawing.SystemColors.ControlLight;
            label5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            label5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label5.ForeColor = System.Drawing.Color.Black;
            label5.Location = new System.Drawing.Point(801, 38);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(31, 20);
            label5.TabIndex = 103;
            label5.Text = "UF";
            label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            label5.Visible = false;
            // 
            // gridCotacaoFornecedor
            // 
            gridCotacaoFornecedor.AllowUserToAddRows = false;
            gridCotacaoFornecedor.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            gridCotacaoFornecedor.ContextMenuStrip = contextMenuStrip1;
            gridCotacaoFornecedor.Dock = System.Windows.Forms.DockStyle.Fill;
            gridCotacaoFornecedor.Location = new System.Drawing.Point(3, 16);
            gridCotacaoFornecedor.Name = "gridCotacaoFornecedor";
            gridCotacaoFornecedor.Size = new System.Drawing.Size(954, 196);
            gridCotacaoFornecedor.TabIndex = 0;
            gridCotacaoFornecedor.CellClick += gridCotacaoFornecedor_CellClick;
            gridCotacaoFornecedor.CellContentClick += gridCotacaoFornecedor_CellContentClick;
            // 
            // textBox5
            // 
            textBox5.Location = new System.Drawing.Point(853, 61);
            textBox5.Name = "textBox5";
            textBox5.Size = new System.Drawing.Size(39, 20);
            textBox5.TabIndex = 141;
            textBox5.Visible = false;
            // 
            // textBox6
            // 
            textBox6.Location = new System.Drawing.Point(506, 90);
            textBox6.Name = "textBox6";
            textBox6.Size = new System.Drawing.Size(100, 20);
            textBox6.TabIndex = 140;
            textBox6.Visible = false;
            // 
            // tabResultado
            // 
            tabResultado.Controls.Add(groupBox7);
            tabResultado.Location = new System.Drawing.Point(4, 22);
            tabResultado.Name = "tabResultado";
            tabResultado.Padding = new System.Windows.Forms.Padding(3);
            tabResultado.Size = new System.Drawing.Size(976, 468);
            tabResultado.TabIndex = 2;
            tabResultado.Text = "Resultado";
            tabResultado.UseVisualStyleBackColor = true;
            // 
            // groupBox7
            // 
            groupBox7.BackColor = System.Drawing.SystemColors.Control;
            groupBox7.Controls.Add(lblTotalRegistrosResultado);
            groupBox7.Controls.Add(label8);
            groupBox7.Controls.Add(button1);
            groupBox7.Controls.Add(btnGerarPedido);
            groupBox7.Controls.Add(textBox10);
            groupBox7.Controls.Add(label7);
            groupBox7.Controls.Add(gridResultadoCotacao);
            groupBox7.Controls.Add(textBox11);
            groupBox7.Controls.Add(textBox12);
            groupBox7.Location = new System.Drawing.Point(7, 6);
            groupBox7.Name = "groupBox7";
            groupBox7.Size = new System.Drawing.Size(963, 443);
            groupBox7.TabIndex = 1645;
            groupBox7.TabStop = false;
            groupBox7.Text = "Produtos da Cotação";
            // 
            // lblTotalRegistrosResultado
            // 
            lblTotalRegistrosResultado.AutoSize = true;
            lblTotalRegistrosResultado.Location = new System.Drawing.Point(782, 419);
            lblTotalRegistrosResultado.Name = "lblTotalRegistrosResultado";
            lblTotalRegistrosResultado.Size = new System.Drawing.Size(13, 13);
            lblTotalRegistrosResultado.TabIndex = 1645;
            lblTotalRegistrosResultado.Text = "0";
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new System.Drawing.Point(683, 419);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(81, 13);
            label8.TabIndex = 1644;
            label8.Text = "Total Registros:";
            // 
            // button1
            // 
            button1.Image = ESTOQUE.Properties.Resources.printer;
            button1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            button1.Location = new System.Drawing.Point(3, 408);
            button1.Name = "button1";
            button1.Size = new System.Drawing.Size(117, 35);
            button1.TabIndex = 1643;
            button1.TabStop = false;
            button1.Text = "Imprimir";
            button1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            button1.UseVisualStyleBackColor = true;
            button1.Click += button1_Click;
            // 
            // btnGerarPedido
            // 
            btnGerarPedido.Image = ESTOQUE.Properties.Resources._15_Tick_32x32;
            btnGerarPedido.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnGerarPedido.Location = new System.Drawing.Point(126, 408);
            btnGerarPedido.Name = "btnGerarPedido";
            btnGerarPedido.Size = new System.Drawing.Size(117, 35);
            btnGerarPedido.TabIndex = 1642;
            btnGerarPedido.Text = "Gerar Pedido";
            btnGerarPedido.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            btnGerarPedido.UseVisualStyleBackColor = true;
            btnGerarPedido.Click += btnGerarPedido_Click;
            // 
            // textBox10
            // 
            textBox10.Location = new System.Drawing.Point(801, 61);
            textBox10.Name = "textBox10";
            textBox10.Size = new System.Drawing.Size(31, 20);
            textBox10.TabIndex = 104;
            textBox10.Visible = false;
            // 
            // label7
            // 
            label7.BackColor = System.Drawing.SystemColors.ControlLight;
            label7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            label7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label7.ForeColor = System.Drawing.Color.Black;
            label7.Location = new System.Drawing.Point(801, 38);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(31, 20);
            label7.TabIndex = 103;
            label7.Text = "UF";
            label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            label7.Visible = false;
            // 
            // gridResultadoCotacao
            // 
            gridResultadoCotacao.AllowUserToAddRows = false;
            gridResultadoCotacao.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            gridResultadoCotacao.Location = new System.Drawing.Point(3, 16);
            gridResultadoCotacao.Name = "gridResultadoCotacao";
            gridResultadoCotacao.Size = new System.Drawing.Size(957, 386);
            gridResultadoCotacao.TabIndex = 0;
            // 
            // textBox11
            // 
            textBox11.Location = new System.Drawing.Point(853, 61);
            textBox11.Name = "textBox11";
            textBox11.Size = new System.Drawing.Size(39, 20);
            textBox11.TabIndex = 141;
            textBox11.Visible = false;
            // 
            // textBox12
            // 
            textBox12.Location = new System.Drawing.Point(506, 90);
            textBox12.Name = "textBox12";
            textBox12.Size = new System.Drawing.Size(100, 20);
            textBox12.TabIndex = 140;
            textBox12.Visible = false;
            // 
            // btnImportarColetor
            // 
            btnImportarColetor.Image = ESTOQUE.Properties.Resources.wizard;
            btnImportarColetor.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnImportarColetor.Location = new System.Drawing.Point(796, 3);
            btnImportarColetor.Name = "btnImportarColetor";
            btnImportarColetor.Size = new System.Drawing.Size(93, 39);
            btnImportarColetor.TabIndex = 44;
            btnImportarColetor.Text = "Coletor";
            btnImportarColetor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            btnImportarColetor.UseVisualStyleBackColor = true;
            btnImportarColetor.Click += btnImportarColetor_Click;
            // 
            // btnImprimir
            // 
            btnImprimir.Image = ESTOQUE.Properties.Resources.printer;
            btnImprimir.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnImprimir.Location = new System.Drawing.Point(697, 3);
            btnImprimir.Name = "btnImprimir";
            btnImprimir.Size = new System.Drawing.Size(93, 39);
            btnImprimir.TabIndex = 45;
            btnImprimir.TabStop = false;
            btnImprimir.Text = "Imprimir";
            btnImprimir.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            btnImprimir.UseVisualStyleBackColor = true;
            btnImprimir.Click += btnImprimir_Click;
            // 
            // btnExcluirItem
            // 
            btnExcluirItem.Image = ESTOQUE.Properties.Resources.Delete1;
            btnExcluirItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnExcluirItem.Location = new System.Drawing.Point(400, 3);
            btnExcluirItem.Name = "btnExcluirItem";
            btnExcluirItem.Size = new System.Drawing.Size(93, 39);
            btnExcluirItem.TabIndex = 46;
            btnExcluirItem.TabStop = false;
            btnExcluirItem.Text = "Excluir Item";
            btnExcluirItem.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            btnExcluirItem.UseVisualStyleBackColor = true;
            btnExcluirItem.Click += btnExcluirItem_Click_1;
            // 
            // btnNovoItem
            // 
            btnNovoItem.Image = (System.Drawing.Image)resources.GetObject("btnNovoItem.Image");
            btnNovoItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnNovoItem.Location = new System.Drawing.Point(301, 3);
            btnNovoItem.Name = "btnNovoItem";
            btnNovoItem.Size = new System.Drawing.Size(93, 39);
            btnNovoItem.TabIndex = 237;
            btnNovoItem.TabStop = false;
            btnNovoItem.Text = "Novo Item";
            btnNovoItem.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            btnNovoItem.UseVisualStyleBackColor = true;
            btnNovoItem.Click += btnNovoItem_Click;
            // 
            // btnEnviar
            // 
            btnEnviar.Image = (System.Drawing.Image)resources.GetObject("btnEnviar.Image");
            btnEnviar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnEnviar.Location = new System.Drawing.Point(499, 3);
            btnEnviar.Name = "btnEnviar";
            btnEnviar.Size = new System.Drawing.Size(93, 39);
            btnEnviar.TabIndex = 238;
            btnEnviar.TabStop = false;
            btnEnviar.Text = "Enviar ";
            btnEnviar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            btnEnviar.UseVisualStyleBackColor = true;
            btnEnviar.Click += btnBaixar_Click;
            // 
            // btnImportar
            // 
            btnImportar.Image = (System.Drawing.Image)resources.GetObject("btnImportar.Image");
            btnImportar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnImportar.Location = new System.Drawing.Point(598, 3);
            btnImportar.Name = "btnImportar";
            btnImportar.Size = new System.Drawing.Size(93, 39);
            btnImportar.TabIndex = 239;
            btnImportar.TabStop = false;
            btnImportar.Text = "Importar";
            btnImportar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            btnImportar.UseVisualStyleBackColor = true;
            btnImportar.Click += btnImportar_Click;
            // 
            // FrmCotacaoDetalhe
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            ClientSize = new System.Drawing.Size(994, 549);
            Controls.Add(PedidoCompra);
            Name = "FrmCotacaoDetalhe";
            Text = "Cotação";
            Load += FrmPedidoCompraDetalhe_Load;
            Controls.SetChildIndex(PedidoCompra, 0);
            Controls.SetChildIndex(panel1, 0);
            panel1.ResumeLayout(false);
            PedidoCompra.ResumeLayout(false);
            tabPedido.ResumeLayout(false);
            tabPedido.PerformLayout();
            groupBox4.ResumeLayout(false);
            groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)gridFornecedores).EndInit();
            contextMenuStrip1.ResumeLayout(false);
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)gridItensPedido).EndInit();
            tabSugestaoCompra.ResumeLayout(false);
            groupBox6.ResumeLayout(false);
            groupBox6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)gridCotacaoProdutoFornecedor).EndInit();
            groupBox5.ResumeLayout(false);
            groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)gridCotacaoFornecedor).EndInit();
            tabResultado.ResumeLayout(false);
            groupBox7.ResumeLayout(false);
            groupBox7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)gridResultadoCotacao).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TabControl PedidoCompra;
        private System.Windows.Forms.TabPage tabPedido;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox txtEstado;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DataGridView gridItensPedido;
        private System.Windows.Forms.TextBox txtFornecedor;
        private System.Windows.Forms.TextBox txtCodFornecedor;
        private System.Windows.Forms.TextBox txtCodigo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnImportarColetor;
        private System.Windows.Forms.TabPage tabSugestaoCompra;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox ctl_produto_id;
        private System.Windows.Forms.Label lbl_produto_id;
        private System.Windows.Forms.TextBox ctl_ean;
        private System.Windows.Forms.TextBox txtProduto;
        private MaskedNumber.MaskedNumber ctl_quantidade;
        private MaskedNumber.MaskedNumber ctl_total_pedido;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txtUnidade;
        private System.Windows.Forms.TextBox ctl_pedido_compra_item_id;
        private System.Windows.Forms.Button btnImprimir;
        private System.Windows.Forms.Button btnExcluirItem;
        private System.Windows.Forms.Button btnNovoItem;
        private System.Windows.Forms.Button btnEnviar;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DataGridView gridFornecedores;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.TextBox textBox3;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button btnIncluir;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem excluirFornecedorToolStripMenuItem;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.TextBox textBox7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.DataGridView gridCotacaoProdutoFornecedor;
        private System.Windows.Forms.TextBox textBox8;
        private System.Windows.Forms.TextBox textBox9;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.TextBox textBox4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.DataGridView gridCotacaoFornecedor;
        private System.Windows.Forms.TextBox textBox5;
        private System.Windows.Forms.TextBox textBox6;
        private System.Windows.Forms.TabPage tabResultado;
        private System.Windows.Forms.Button btnImportar;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.TextBox textBox10;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.DataGridView gridResultadoCotacao;
        private System.Windows.Forms.TextBox textBox11;
        private System.Windows.Forms.TextBox textBox12;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button btnGerarPedido;
        private System.Windows.Forms.TextBox textBox13;
        private System.Windows.Forms.Label lblTotalRegistrosResultado;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label lblTotalRegistros;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button button2;
    }
}
