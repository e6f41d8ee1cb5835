namespace FORMS
{
    partial class FrmConcentradorMobile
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmConcentradorMobile));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tabDados = new System.Windows.Forms.TabControl();
            this.tabPedidos = new System.Windows.Forms.TabPage();
            this.btnReenviar = new System.Windows.Forms.Button();
            this.btnExcluirTudo = new System.Windows.Forms.Button();
            this.btnSair = new System.Windows.Forms.Button();
            this.ctl_nome_cliente = new System.Windows.Forms.TextBox();
            this.btnEnviarCarga = new System.Windows.Forms.Button();
            this.ctl_cliente_id = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.ctl_nome_vendedor_pedido = new System.Windows.Forms.TextBox();
            this.ctl_vendedor_id_pedido = new System.Windows.Forms.TextBox();
            this.btnBaixarPedidos = new System.Windows.Forms.Button();
            this.btnPesquisarPedidos = new System.Windows.Forms.Button();
            this.gbFiltro = new System.Windows.Forms.GroupBox();
            this.ctl_nao_processadas = new System.Windows.Forms.RadioButton();
            this.ctl_processados = new System.Windows.Forms.RadioButton();
            this.gbItem = new System.Windows.Forms.GroupBox();
            this.gridItens = new System.Windows.Forms.DataGridView();
            this.gbCabecalho = new System.Windows.Forms.GroupBox();
            this.gridCabecalho = new System.Windows.Forms.DataGridView();
            this.tabVendedores = new System.Windows.Forms.TabPage();
            this.label6 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblTotalRegistrosVendedores = new System.Windows.Forms.Label();
            this.btnPesquisaVendedor = new System.Windows.Forms.Button();
            this.txtVendedor = new System.Windows.Forms.TextBox();
            this.ctl_vendedor_id = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.gridVendedores = new System.Windows.Forms.DataGridView();
            this.tabClientes = new System.Windows.Forms.TabPage();
            this.label1 = new System.Windows.Forms.Label();
            this.lblTotalRegistrosClientes = new System.Windows.Forms.Label();
            this.btnPesqusiaCliente = new System.Windows.Forms.Button();
            this.txtPessoa = new System.Windows.Forms.TextBox();
            this.ctl_pessoa_id = new System.Windows.Forms.TextBox();
            this.lbl_pessoa_id = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.gridClientes = new System.Windows.Forms.DataGridView();
            this.tabProdutos = new System.Windows.Forms.TabPage();
            this.label2 = new System.Windows.Forms.Label();
            this.ctl_produto_id = new System.Windows.Forms.TextBox();
            this.lblTotalRegistrosProdutos = new System.Windows.Forms.Label();
            this.ctl_ean = new System.Windows.Forms.TextBox();
            this.ctl_nome_produto = new System.Windows.Forms.TextBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label59 = new System.Windows.Forms.Label();
            this.lbl_produto_id = new System.Windows.Forms.Label();
            this.btnMostrarDadosProdutos = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.gridProdutos = new System.Windows.Forms.DataGridView();
            this.tabCondicaoPagamento = new System.Windows.Forms.TabPage();
            this.btnLimpaFormaPagamento = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.lblTotalRegistrosFormaPagamento = new System.Windows.Forms.Label();
            this.btnPesquisarForma = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.ctl_forma_pagamento_id = new System.Windows.Forms.ComboBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.gridFormaPagamento = new System.Windows.Forms.DataGridView();
            this.tabGrupos = new System.Windows.Forms.TabPage();
            this.label8 = new System.Windows.Forms.Label();
            this.lblTotalRegistrosGrupo = new System.Windows.Forms.Label();
            this.btnPesquisaGrupo = new System.Windows.Forms.Button();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.gridGrupo = new System.Windows.Forms.DataGridView();
            this.label7 = new System.Windows.Forms.Label();
            this.button3 = new System.Windows.Forms.Button();
            this.ctl_grupo_id = new System.Windows.Forms.ComboBox();
            this.ctl_data_movimento = new System.Windows.Forms.MaskedTextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.tabDados.SuspendLayout();
            this.tabPedidos.SuspendLayout();
            this.gbFiltro.SuspendLayout();
            this.gbItem.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridItens)).BeginInit();
            this.gbCabecalho.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridCabecalho)).BeginInit();
            this.tabVendedores.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridVendedores)).BeginInit();
            this.tabClientes.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridClientes)).BeginInit();
            this.tabProdutos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridProdutos)).BeginInit();
            this.tabCondicaoPagamento.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridFormaPagamento)).BeginInit();
            this.tabGrupos.SuspendLayout();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridGrupo)).BeginInit();
            this.SuspendLayout();
            // 
            // tabDados
            // 
            this.tabDados.Controls.Add(this.tabPedidos);
            this.tabDados.Controls.Add(this.tabVendedores);
            this.tabDados.Controls.Add(this.tabClientes);
            this.tabDados.Controls.Add(this.tabProdutos);
            this.tabDados.Controls.Add(this.tabCondicaoPagamento);
            this.tabDados.Controls.Add(this.tabGrupos);
            this.tabDados.Location = new System.Drawing.Point(3, 12);
            this.tabDados.Name = "tabDados";
            this.tabDados.SelectedIndex = 0;
            this.tabDados.Size = new System.Drawing.Size(988, 522);
            this.tabDados.TabIndex = 0;
            // 
            // tabPedidos
            // 
            this.tabPedidos.Controls.Add(this.label12);
            this.tabPedidos.Controls.Add(this.ctl_data_movimento);
            this.tabPedidos.Controls.Add(this.btnReenviar);
            this.tabPedidos.Controls.Add(this.btnExcluirTudo);
            this.tabPedidos.Controls.Add(this.btnSair);
            this.tabPedidos.Controls.Add(this.ctl_nome_cliente);
            this.tabPedidos.Controls.Add(this.btnEnviarCarga);
            this.tabPedidos.Controls.Add(this.ctl_cliente_id);
            this.tabPedidos.Controls.Add(this.label10);
            this.tabPedidos.Controls.Add(this.label9);
            this.tabPedidos.Controls.Add(this.ctl_nome_vendedor_pedido);
            this.tabPedidos.Controls.Add(this.ctl_vendedor_id_pedido);
            this.tabPedidos.Controls.Add(this.btnBaixarPedidos);
            this.tabPedidos.Controls.Add(this.btnPesquisarPedidos);
            this.tabPedidos.Controls.Add(this.gbFiltro);
            this.tabPedidos.Controls.Add(this.gbItem);
            this.tabPedidos.Controls.Add(this.gbCabecalho);
            this.tabPedidos.Location = new System.Drawing.Point(4, 22);
            this.tabPedidos.Name = "tabPedidos";
            this.tabPedidos.Padding = new System.Windows.Forms.Padding(3);
            this.tabPedidos.Size = new System.Drawing.Size(980, 496);
            this.tabPedidos.TabIndex = 0;
            this.tabPedidos.Text = "Pedidos";
            this.tabPedidos.UseVisualStyleBackColor = true;
            // 
            // btnReenviar
            // 
            this.btnReenviar.Location = new System.Drawing.Point(802, 169);
            this.btnReenviar.Name = "btnReenviar";
            this.btnReenviar.Size = new System.Drawing.Size(171, 39);
            this.btnReenviar.TabIndex = 342;
            this.btnReenviar.Text = "Reenviar Pedido (Nuvem)";
            this.btnReenviar.UseVisualStyleBackColor = true;
            this.btnReenviar.Click += new System.EventHandler(this.btnReenviar_Click);
            // 
            // btnExcluirTudo
            // 
            this.btnExcluirTudo.Location = new System.Drawing.Point(803, 259);
            this.btnExcluirTudo.Name = "btnExcluirTudo";
            this.btnExcluirTudo.Size = new System.Drawing.Size(171, 39);
            this.btnExcluirTudo.TabIndex = 341;
            this.btnExcluirTudo.Text = "Excluir Todos os Pedidos (Nuvem)";
            this.btnExcluirTudo.UseVisualStyleBackColor = true;
            this.btnExcluirTudo.Click += new System.EventHandler(this.btnExcluirTudo_Click);
            // 
            // btnSair
            // 
            this.btnSair.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSair.Location = new System.Drawing.Point(806, 448);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new System.Drawing.Size(171, 39);
            this.btnSair.TabIndex = 324;
            this.btnSair.Text = "Sair";
            this.btnSair.UseVisualStyleBackColor = true;
            this.btnSair.Click += new System.EventHandler(this.btnSair_Click);
            // 
            // ctl_nome_cliente
            // 
            this.ctl_nome_cliente.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_nome_cliente.ForeColor = System.Drawing.Color.Black;
            this.ctl_nome_cliente.Location = new System.Drawing.Point(389, 29);
            this.ctl_nome_cliente.Name = "ctl_nome_cliente";
            this.ctl_nome_cliente.Size = new System.Drawing.Size(319, 20);
            this.ctl_nome_cliente.TabIndex = 339;
            this.ctl_nome_cliente.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_nome_cliente_KeyDown);
            // 
            // btnEnviarCarga
            // 
            this.btnEnviarCarga.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnEnviarCarga.Location = new System.Drawing.Point(806, 363);
            this.btnEnviarCarga.Name = "btnEnviarCarga";
            this.btnEnviarCarga.Size = new System.Drawing.Size(171, 39);
            this.btnEnviarCarga.TabIndex = 323;
            this.btnEnviarCarga.Text = "Enviar Carga";
            this.btnEnviarCarga.UseVisualStyleBackColor = true;
            this.btnEnviarCarga.Click += new System.EventHandler(this.btnEnviarCarga_Click);
            // 
            // ctl_cliente_id
            // 
            this.ctl_cliente_id.Location = new System.Drawing.Point(347, 29);
            this.ctl_cliente_id.Name = "ctl_cliente_id";
            this.ctl_cliente_id.Size = new System.Drawing.Size(39, 20);
            this.ctl_cliente_id.TabIndex = 338;
            this.ctl_cliente_id.TextChanged += new System.EventHandler(this.ctl_cliente_id_TextChanged);
            this.ctl_cliente_id.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_cliente_id_KeyPress);
            this.ctl_cliente_id.Leave += new System.EventHandler(this.ctl_cliente_id_Leave);
            // 
            // label10
            // 
            this.label10.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label10.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.ForeColor = System.Drawing.Color.Black;
            this.label10.Location = new System.Drawing.Point(347, 6);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(361, 20);
            this.label10.TabIndex = 340;
            this.label10.Text = "Cliente";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label9.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.ForeColor = System.Drawing.Color.Black;
            this.label9.Location = new System.Drawing.Point(8, 5);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(332, 20);
            this.label9.TabIndex = 337;
            this.label9.Text = "Vendedor";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ctl_nome_vendedor_pedido
            // 
            this.ctl_nome_vendedor_pedido.ForeColor = System.Drawing.Color.Black;
            this.ctl_nome_vendedor_pedido.Location = new System.Drawing.Point(53, 29);
            this.ctl_nome_vendedor_pedido.Name = "ctl_nome_vendedor_pedido";
            this.ctl_nome_vendedor_pedido.Size = new System.Drawing.Size(290, 20);
            this.ctl_nome_vendedor_pedido.TabIndex = 336;
            this.ctl_nome_vendedor_pedido.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_nome_vendedor_pedido_KeyDown);
            // 
            // ctl_vendedor_id_pedido
            // 
            this.ctl_vendedor_id_pedido.Location = new System.Drawing.Point(8, 29);
            this.ctl_vendedor_id_pedido.Name = "ctl_vendedor_id_pedido";
            this.ctl_vendedor_id_pedido.Size = new System.Drawing.Size(39, 20);
            this.ctl_vendedor_id_pedido.TabIndex = 335;
            this.ctl_vendedor_id_pedido.TextChanged += new System.EventHandler(this.ctl_vendedor_id_pedido_TextChanged);
            this.ctl_vendedor_id_pedido.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_vendedor_id_pedido_KeyPress);
            this.ctl_vendedor_id_pedido.Leave += new System.EventHandler(this.ctl_vendedor_id_pedido_Leave);
            // 
            // btnBaixarPedidos
            // 
            this.btnBaixarPedidos.Location = new System.Drawing.Point(802, 214);
            this.btnBaixarPedidos.Name = "btnBaixarPedidos";
            this.btnBaixarPedidos.Size = new System.Drawing.Size(171, 39);
            this.btnBaixarPedidos.TabIndex = 330;
            this.btnBaixarPedidos.Text = "Excluir Pedido (Nuvem)";
            this.btnBaixarPedidos.UseVisualStyleBackColor = true;
            this.btnBaixarPedidos.Click += new System.EventHandler(this.btnBaixarPedidos_Click);
            // 
            // btnPesquisarPedidos
            // 
            this.btnPesquisarPedidos.Location = new System.Drawing.Point(802, 100);
            this.btnPesquisarPedidos.Name = "btnPesquisarPedidos";
            this.btnPesquisarPedidos.Size = new System.Drawing.Size(171, 39);
            this.btnPesquisarPedidos.TabIndex = 329;
            this.btnPesquisarPedidos.Text = "Pesquisar";
            this.btnPesquisarPedidos.UseVisualStyleBackColor = true;
            this.btnPesquisarPedidos.Click += new System.EventHandler(this.btnPesquisarPedidos_Click);
            // 
            // gbFiltro
            // 
            this.gbFiltro.Controls.Add(this.label11);
            this.gbFiltro.Controls.Add(this.ctl_nao_processadas);
            this.gbFiltro.Controls.Add(this.ctl_processados);
            this.gbFiltro.Location = new System.Drawing.Point(802, 12);
            this.gbFiltro.Name = "gbFiltro";
            this.gbFiltro.Size = new System.Drawing.Size(171, 82);
            this.gbFiltro.TabIndex = 328;
            this.gbFiltro.TabStop = false;
            this.gbFiltro.Text = "Filtros";
            // 
            // ctl_nao_processadas
            // 
            this.ctl_nao_processadas.AutoSize = true;
            this.ctl_nao_processadas.Checked = true;
            this.ctl_nao_processadas.Location = new System.Drawing.Point(17, 29);
            this.ctl_nao_processadas.Name = "ctl_nao_processadas";
            this.ctl_nao_processadas.Size = new System.Drawing.Size(109, 17);
            this.ctl_nao_processadas.TabIndex = 1;
            this.ctl_nao_processadas.TabStop = true;
            this.ctl_nao_processadas.Text = "Não Processadas";
            this.ctl_nao_processadas.UseVisualStyleBackColor = true;
            // 
            // ctl_processados
            // 
            this.ctl_processados.AutoSize = true;
            this.ctl_processados.Location = new System.Drawing.Point(17, 52);
            this.ctl_processados.Name = "ctl_processados";
            this.ctl_processados.Size = new System.Drawing.Size(86, 17);
            this.ctl_processados.TabIndex = 0;
            this.ctl_processados.Text = "Processados";
            this.ctl_processados.UseVisualStyleBackColor = true;
            // 
            // gbItem
            // 
            this.gbItem.Controls.Add(this.gridItens);
            this.gbItem.Location = new System.Drawing.Point(8, 259);
            this.gbItem.Name = "gbItem";
            this.gbItem.Size = new System.Drawing.Size(775, 231);
            this.gbItem.TabIndex = 327;
            this.gbItem.TabStop = false;
            this.gbItem.Text = "Pedidos Itens - Servidor Remoto";
            // 
            // gridItens
            // 
            this.gridItens.AllowUserToAddRows = false;
            this.gridItens.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Red;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridItens.DefaultCellStyle = dataGridViewCellStyle1;
            this.gridItens.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridItens.Location = new System.Drawing.Point(3, 16);
            this.gridItens.Name = "gridItens";
            this.gridItens.Size = new System.Drawing.Size(769, 212);
            this.gridItens.TabIndex = 1634;
            // 
            // gbCabecalho
            // 
            this.gbCabecalho.Controls.Add(this.gridCabecalho);
            this.gbCabecalho.Location = new System.Drawing.Point(8, 55);
            this.gbCabecalho.Name = "gbCabecalho";
            this.gbCabecalho.Size = new System.Drawing.Size(778, 198);
            this.gbCabecalho.TabIndex = 326;
            this.gbCabecalho.TabStop = false;
            this.gbCabecalho.Text = "Pedidos - Servidor Remoto";
            // 
            // gridCabecalho
            // 
            this.gridCabecalho.AllowUserToAddRows = false;
            this.gridCabecalho.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Red;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridCabecalho.DefaultCellStyle = dataGridViewCellStyle2;
            this.gridCabecalho.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridCabecalho.Location = new System.Drawing.Point(3, 16);
            this.gridCabecalho.Name = "gridCabecalho";
            this.gridCabecalho.Size = new System.Drawing.Size(772, 179);
            this.gridCabecalho.TabIndex = 1634;
            this.gridCabecalho.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridCabecalho_CellDoubleClick);
            // 
            // tabVendedores
            // 
            this.tabVendedores.Controls.Add(this.label6);
            this.tabVendedores.Controls.Add(this.label4);
            this.tabVendedores.Controls.Add(this.lblTotalRegistrosVendedores);
            this.tabVendedores.Controls.Add(this.btnPesquisaVendedor);
            this.tabVendedores.Controls.Add(this.txtVendedor);
            this.tabVendedores.Controls.Add(this.ctl_vendedor_id);
            this.tabVendedores.Controls.Add(this.groupBox2);
            this.tabVendedores.Location = new System.Drawing.Point(4, 22);
            this.tabVendedores.Name = "tabVendedores";
            this.tabVendedores.Padding = new System.Windows.Forms.Padding(3);
            this.tabVendedores.Size = new System.Drawing.Size(980, 496);
            this.tabVendedores.TabIndex = 1;
            this.tabVendedores.Text = "Vendedores";
            this.tabVendedores.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Location = new System.Drawing.Point(11, 3);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(332, 20);
            this.label6.TabIndex = 334;
            this.label6.Text = "Vendedor";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(733, 21);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(113, 15);
            this.label4.TabIndex = 332;
            this.label4.Text = "Total de Registros";
            // 
            // lblTotalRegistrosVendedores
            // 
            this.lblTotalRegistrosVendedores.AutoSize = true;
            this.lblTotalRegistrosVendedores.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblTotalRegistrosVendedores.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTotalRegistrosVendedores.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalRegistrosVendedores.Location = new System.Drawing.Point(852, 21);
            this.lblTotalRegistrosVendedores.Name = "lblTotalRegistrosVendedores";
            this.lblTotalRegistrosVendedores.Size = new System.Drawing.Size(16, 15);
            this.lblTotalRegistrosVendedores.TabIndex = 331;
            this.lblTotalRegistrosVendedores.Text = "0";
            // 
            // btnPesquisaVendedor
            // 
            this.btnPesquisaVendedor.Location = new System.Drawing.Point(373, 8);
            this.btnPesquisaVendedor.Name = "btnPesquisaVendedor";
            this.btnPesquisaVendedor.Size = new System.Drawing.Size(78, 39);
            this.btnPesquisaVendedor.TabIndex = 2;
            this.btnPesquisaVendedor.Text = "Pesquisar";
            this.btnPesquisaVendedor.UseVisualStyleBackColor = true;
            this.btnPesquisaVendedor.Click += new System.EventHandler(this.btnPesquisaVendedor_Click);
            // 
            // txtVendedor
            // 
            this.txtVendedor.ForeColor = System.Drawing.Color.Black;
            this.txtVendedor.Location = new System.Drawing.Point(56, 27);
            this.txtVendedor.Name = "txtVendedor";
            this.txtVendedor.Size = new System.Drawing.Size(290, 20);
            this.txtVendedor.TabIndex = 1;
            this.txtVendedor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtVendedor_KeyDown);
            // 
            // ctl_vendedor_id
            // 
            this.ctl_vendedor_id.Location = new System.Drawing.Point(11, 27);
            this.ctl_vendedor_id.Name = "ctl_vendedor_id";
            this.ctl_vendedor_id.Size = new System.Drawing.Size(39, 20);
            this.ctl_vendedor_id.TabIndex = 0;
            this.ctl_vendedor_id.TextChanged += new System.EventHandler(this.ctl_vendedor_id_TextChanged);
            this.ctl_vendedor_id.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_vendedor_id_KeyPress);
            this.ctl_vendedor_id.Leave += new System.EventHandler(this.ctl_vendedor_id_Leave);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.gridVendedores);
            this.groupBox2.Location = new System.Drawing.Point(6, 53);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(968, 437);
            this.groupBox2.TabIndex = 328;
            this.groupBox2.TabStop = false;
            // 
            // gridVendedores
            // 
            this.gridVendedores.AllowUserToAddRows = false;
            this.gridVendedores.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Red;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridVendedores.DefaultCellStyle = dataGridViewCellStyle3;
            this.gridVendedores.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridVendedores.Location = new System.Drawing.Point(3, 16);
            this.gridVendedores.Name = "gridVendedores";
            this.gridVendedores.Size = new System.Drawing.Size(962, 418);
            this.gridVendedores.TabIndex = 1634;
            // 
            // tabClientes
            // 
            this.tabClientes.Controls.Add(this.label1);
            this.tabClientes.Controls.Add(this.lblTotalRegistrosClientes);
            this.tabClientes.Controls.Add(this.btnPesqusiaCliente);
            this.tabClientes.Controls.Add(this.txtPessoa);
            this.tabClientes.Controls.Add(this.ctl_pessoa_id);
            this.tabClientes.Controls.Add(this.lbl_pessoa_id);
            this.tabClientes.Controls.Add(this.groupBox3);
            this.tabClientes.Location = new System.Drawing.Point(4, 22);
            this.tabClientes.Name = "tabClientes";
            this.tabClientes.Padding = new System.Windows.Forms.Padding(3);
            this.tabClientes.Size = new System.Drawing.Size(980, 496);
            this.tabClientes.TabIndex = 2;
            this.tabClientes.Text = "Clientes";
            this.tabClientes.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(719, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(113, 15);
            this.label1.TabIndex = 334;
            this.label1.Text = "Total de Registros";
            // 
            // lblTotalRegistrosClientes
            // 
            this.lblTotalRegistrosClientes.AutoSize = true;
            this.lblTotalRegistrosClientes.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblTotalRegistrosClientes.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTotalRegistrosClientes.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalRegistrosClientes.Location = new System.Drawing.Point(838, 21);
            this.lblTotalRegistrosClientes.Name = "lblTotalRegistrosClientes";
            this.lblTotalRegistrosClientes.Size = new System.Drawing.Size(16, 15);
            this.lblTotalRegistrosClientes.TabIndex = 333;
            this.lblTotalRegistrosClientes.Text = "0";
            // 
            // btnPesqusiaCliente
            // 
            this.btnPesqusiaCliente.Location = new System.Drawing.Point(359, 8);
            this.btnPesqusiaCliente.Name = "btnPesqusiaCliente";
            this.btnPesqusiaCliente.Size = new System.Drawing.Size(78, 39);
            this.btnPesqusiaCliente.TabIndex = 335;
            this.btnPesqusiaCliente.Text = "Pesquisar";
            this.btnPesqusiaCliente.UseVisualStyleBackColor = true;
            this.btnPesqusiaCliente.Click += new System.EventHandler(this.btnPesqusiaCliente_Click);
            // 
            // txtPessoa
            // 
            this.txtPessoa.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtPessoa.ForeColor = System.Drawing.Color.Black;
            this.txtPessoa.Location = new System.Drawing.Point(52, 27);
            this.txtPessoa.Name = "txtPessoa";
            this.txtPessoa.Size = new System.Drawing.Size(290, 20);
            this.txtPessoa.TabIndex = 331;
            this.txtPessoa.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPessoa_KeyDown);
            // 
            // ctl_pessoa_id
            // 
            this.ctl_pessoa_id.Location = new System.Drawing.Point(10, 27);
            this.ctl_pessoa_id.Name = "ctl_pessoa_id";
            this.ctl_pessoa_id.Size = new System.Drawing.Size(39, 20);
            this.ctl_pessoa_id.TabIndex = 330;
            this.ctl_pessoa_id.TextChanged += new System.EventHandler(this.ctl_pessoa_id_TextChanged);
            this.ctl_pessoa_id.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_pessoa_id_KeyPress);
            this.ctl_pessoa_id.Leave += new System.EventHandler(this.ctl_pessoa_id_Leave);
            // 
            // lbl_pessoa_id
            // 
            this.lbl_pessoa_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_pessoa_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_pessoa_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_pessoa_id.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_pessoa_id.ForeColor = System.Drawing.Color.Black;
            this.lbl_pessoa_id.Location = new System.Drawing.Point(10, 4);
            this.lbl_pessoa_id.Name = "lbl_pessoa_id";
            this.lbl_pessoa_id.Size = new System.Drawing.Size(332, 20);
            this.lbl_pessoa_id.TabIndex = 332;
            this.lbl_pessoa_id.Text = "Cliente";
            this.lbl_pessoa_id.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.gridClientes);
            this.groupBox3.Location = new System.Drawing.Point(6, 53);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(968, 437);
            this.groupBox3.TabIndex = 329;
            this.groupBox3.TabStop = false;
            // 
            // gridClientes
            // 
            this.gridClientes.AllowUserToAddRows = false;
            this.gridClientes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.Red;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridClientes.DefaultCellStyle = dataGridViewCellStyle4;
            this.gridClientes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridClientes.Location = new System.Drawing.Point(3, 16);
            this.gridClientes.Name = "gridClientes";
            this.gridClientes.Size = new System.Drawing.Size(962, 418);
            this.gridClientes.TabIndex = 1634;
            // 
            // tabProdutos
            // 
            this.tabProdutos.Controls.Add(this.label2);
            this.tabProdutos.Controls.Add(this.ctl_produto_id);
            this.tabProdutos.Controls.Add(this.lblTotalRegistrosProdutos);
            this.tabProdutos.Controls.Add(this.ctl_ean);
            this.tabProdutos.Controls.Add(this.ctl_nome_produto);
            this.tabProdutos.Controls.Add(this.pictureBox1);
            this.tabProdutos.Controls.Add(this.label59);
            this.tabProdutos.Controls.Add(this.lbl_produto_id);
            this.tabProdutos.Controls.Add(this.btnMostrarDadosProdutos);
            this.tabProdutos.Controls.Add(this.groupBox1);
            this.tabProdutos.Location = new System.Drawing.Point(4, 22);
            this.tabProdutos.Name = "tabProdutos";
            this.tabProdutos.Padding = new System.Windows.Forms.Padding(3);
            this.tabProdutos.Size = new System.Drawing.Size(980, 496);
            this.tabProdutos.TabIndex = 3;
            this.tabProdutos.Text = "Produtos";
            this.tabProdutos.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(790, 21);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(113, 15);
            this.label2.TabIndex = 325;
            this.label2.Text = "Total de Registros";
            // 
            // ctl_produto_id
            // 
            this.ctl_produto_id.Location = new System.Drawing.Point(514, 18);
            this.ctl_produto_id.Name = "ctl_produto_id";
            this.ctl_produto_id.Size = new System.Drawing.Size(66, 20);
            this.ctl_produto_id.TabIndex = 336;
            this.ctl_produto_id.Visible = false;
            this.ctl_produto_id.TextChanged += new System.EventHandler(this.ctl_produto_id_TextChanged);
            // 
            // lblTotalRegistrosProdutos
            // 
            this.lblTotalRegistrosProdutos.AutoSize = true;
            this.lblTotalRegistrosProdutos.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblTotalRegistrosProdutos.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTotalRegistrosProdutos.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalRegistrosProdutos.Location = new System.Drawing.Point(909, 21);
            this.lblTotalRegistrosProdutos.Name = "lblTotalRegistrosProdutos";
            this.lblTotalRegistrosProdutos.Size = new System.Drawing.Size(16, 15);
            this.lblTotalRegistrosProdutos.TabIndex = 324;
            this.lblTotalRegistrosProdutos.Text = "0";
            // 
            // ctl_ean
            // 
            this.ctl_ean.Location = new System.Drawing.Point(9, 27);
            this.ctl_ean.MaxLength = 14;
            this.ctl_ean.Name = "ctl_ean";
            this.ctl_ean.Size = new System.Drawing.Size(95, 20);
            this.ctl_ean.TabIndex = 331;
            this.ctl_ean.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_ean_KeyPress);
            this.ctl_ean.Leave += new System.EventHandler(this.ctl_ean_Leave);
            // 
            // ctl_nome_produto
            // 
            this.ctl_nome_produto.ForeColor = System.Drawing.Color.Black;
            this.ctl_nome_produto.Location = new System.Drawing.Point(111, 27);
            this.ctl_nome_produto.Name = "ctl_nome_produto";
            this.ctl_nome_produto.Size = new System.Drawing.Size(312, 20);
            this.ctl_nome_produto.TabIndex = 332;
            this.ctl_nome_produto.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_nome_produto_KeyDown);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(408, 7);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(16, 17);
            this.pictureBox1.TabIndex = 335;
            this.pictureBox1.TabStop = false;
            // 
            // label59
            // 
            this.label59.AutoSize = true;
            this.label59.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label59.Location = new System.Drawing.Point(390, 8);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(19, 13);
            this.label59.TabIndex = 334;
            this.label59.Text = "F2";
            // 
            // lbl_produto_id
            // 
            this.lbl_produto_id.BackColor = System.Drawing.Color.Transparent;
            this.lbl_produto_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_produto_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_produto_id.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_produto_id.ForeColor = System.Drawing.Color.Black;
            this.lbl_produto_id.Location = new System.Drawing.Point(9, 7);
            this.lbl_produto_id.Name = "lbl_produto_id";
            this.lbl_produto_id.Size = new System.Drawing.Size(375, 20);
            this.lbl_produto_id.TabIndex = 333;
            this.lbl_produto_id.Text = "Produto";
            this.lbl_produto_id.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnMostrarDadosProdutos
            // 
            this.btnMostrarDadosProdutos.Location = new System.Drawing.Point(430, 8);
            this.btnMostrarDadosProdutos.Name = "btnMostrarDadosProdutos";
            this.btnMostrarDadosProdutos.Size = new System.Drawing.Size(78, 39);
            this.btnMostrarDadosProdutos.TabIndex = 330;
            this.btnMostrarDadosProdutos.Text = "Pesquisar";
            this.btnMostrarDadosProdutos.UseVisualStyleBackColor = true;
            this.btnMostrarDadosProdutos.Click += new System.EventHandler(this.btnMostrarDadosProdutos_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.gridProdutos);
            this.groupBox1.Location = new System.Drawing.Point(6, 53);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(968, 437);
            this.groupBox1.TabIndex = 327;
            this.groupBox1.TabStop = false;
            // 
            // gridProdutos
            // 
            this.gridProdutos.AllowUserToAddRows = false;
            this.gridProdutos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.Red;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridProdutos.DefaultCellStyle = dataGridViewCellStyle5;
            this.gridProdutos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridProdutos.Location = new System.Drawing.Point(3, 16);
            this.gridProdutos.Name = "gridProdutos";
            this.gridProdutos.Size = new System.Drawing.Size(962, 418);
            this.gridProdutos.TabIndex = 1634;
            // 
            // tabCondicaoPagamento
            // 
            this.tabCondicaoPagamento.Controls.Add(this.btnLimpaFormaPagamento);
            this.tabCondicaoPagamento.Controls.Add(this.label5);
            this.tabCondicaoPagamento.Controls.Add(this.lblTotalRegistrosFormaPagamento);
            this.tabCondicaoPagamento.Controls.Add(this.btnPesquisarForma);
            this.tabCondicaoPagamento.Controls.Add(this.label3);
            this.tabCondicaoPagamento.Controls.Add(this.ctl_forma_pagamento_id);
            this.tabCondicaoPagamento.Controls.Add(this.groupBox4);
            this.tabCondicaoPagamento.Location = new System.Drawing.Point(4, 22);
            this.tabCondicaoPagamento.Name = "tabCondicaoPagamento";
            this.tabCondicaoPagamento.Padding = new System.Windows.Forms.Padding(3);
            this.tabCondicaoPagamento.Size = new System.Drawing.Size(980, 496);
            this.tabCondicaoPagamento.TabIndex = 4;
            this.tabCondicaoPagamento.Text = "Condição de Pagamento";
            this.tabCondicaoPagamento.UseVisualStyleBackColor = true;
            // 
            // btnLimpaFormaPagamento
            // 
            this.btnLimpaFormaPagamento.Image = ((System.Drawing.Image)(resources.GetObject("btnLimpaFormaPagamento.Image")));
            this.btnLimpaFormaPagamento.Location = new System.Drawing.Point(256, 26);
            this.btnLimpaFormaPagamento.Name = "btnLimpaFormaPagamento";
            this.btnLimpaFormaPagamento.Size = new System.Drawing.Size(30, 23);
            this.btnLimpaFormaPagamento.TabIndex = 339;
            this.btnLimpaFormaPagamento.UseVisualStyleBackColor = true;
            this.btnLimpaFormaPagamento.Click += new System.EventHandler(this.btnLimpaFormaPagamento_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(671, 21);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(113, 15);
            this.label5.TabIndex = 337;
            this.label5.Text = "Total de Registros";
            // 
            // lblTotalRegistrosFormaPagamento
            // 
            this.lblTotalRegistrosFormaPagamento.AutoSize = true;
            this.lblTotalRegistrosFormaPagamento.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblTotalRegistrosFormaPagamento.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTotalRegistrosFormaPagamento.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalRegistrosFormaPagamento.Location = new System.Drawing.Point(790, 21);
            this.lblTotalRegistrosFormaPagamento.Name = "lblTotalRegistrosFormaPagamento";
            this.lblTotalRegistrosFormaPagamento.Size = new System.Drawing.Size(16, 15);
            this.lblTotalRegistrosFormaPagamento.TabIndex = 336;
            this.lblTotalRegistrosFormaPagamento.Text = "0";
            // 
            // btnPesquisarForma
            // 
            this.btnPesquisarForma.Location = new System.Drawing.Point(311, 8);
            this.btnPesquisarForma.Name = "btnPesquisarForma";
            this.btnPesquisarForma.Size = new System.Drawing.Size(78, 39);
            this.btnPesquisarForma.TabIndex = 338;
            this.btnPesquisarForma.Text = "Pesquisar";
            this.btnPesquisarForma.UseVisualStyleBackColor = true;
            this.btnPesquisarForma.Click += new System.EventHandler(this.btnPesquisarForma_Click);
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(6, 3);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(244, 20);
            this.label3.TabIndex = 335;
            this.label3.Text = "Forma Pagamento";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ctl_forma_pagamento_id
            // 
            this.ctl_forma_pagamento_id.FormattingEnabled = true;
            this.ctl_forma_pagamento_id.Location = new System.Drawing.Point(6, 26);
            this.ctl_forma_pagamento_id.Name = "ctl_forma_pagamento_id";
            this.ctl_forma_pagamento_id.Size = new System.Drawing.Size(244, 21);
            this.ctl_forma_pagamento_id.TabIndex = 330;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.gridFormaPagamento);
            this.groupBox4.Location = new System.Drawing.Point(6, 53);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(968, 437);
            this.groupBox4.TabIndex = 328;
            this.groupBox4.TabStop = false;
            // 
            // gridFormaPagamento
            // 
            this.gridFormaPagamento.AllowUserToAddRows = false;
            this.gridFormaPagamento.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.Color.Red;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridFormaPagamento.DefaultCellStyle = dataGridViewCellStyle6;
            this.gridFormaPagamento.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridFormaPagamento.Location = new System.Drawing.Point(3, 16);
            this.gridFormaPagamento.Name = "gridFormaPagamento";
            this.gridFormaPagamento.Size = new System.Drawing.Size(962, 418);
            this.gridFormaPagamento.TabIndex = 1634;
            // 
            // tabGrupos
            // 
            this.tabGrupos.Controls.Add(this.label8);
            this.tabGrupos.Controls.Add(this.lblTotalRegistrosGrupo);
            this.tabGrupos.Controls.Add(this.btnPesquisaGrupo);
            this.tabGrupos.Controls.Add(this.groupBox5);
            this.tabGrupos.Controls.Add(this.label7);
            this.tabGrupos.Controls.Add(this.button3);
            this.tabGrupos.Controls.Add(this.ctl_grupo_id);
            this.tabGrupos.Location = new System.Drawing.Point(4, 22);
            this.tabGrupos.Name = "tabGrupos";
            this.tabGrupos.Padding = new System.Windows.Forms.Padding(3);
            this.tabGrupos.Size = new System.Drawing.Size(980, 496);
            this.tabGrupos.TabIndex = 5;
            this.tabGrupos.Text = "Grupos";
            this.tabGrupos.UseVisualStyleBackColor = true;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(782, 20);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(113, 15);
            this.label8.TabIndex = 340;
            this.label8.Text = "Total de Registros";
            // 
            // lblTotalRegistrosGrupo
            // 
            this.lblTotalRegistrosGrupo.AutoSize = true;
            this.lblTotalRegistrosGrupo.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblTotalRegistrosGrupo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTotalRegistrosGrupo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalRegistrosGrupo.Location = new System.Drawing.Point(901, 20);
            this.lblTotalRegistrosGrupo.Name = "lblTotalRegistrosGrupo";
            this.lblTotalRegistrosGrupo.Size = new System.Drawing.Size(16, 15);
            this.lblTotalRegistrosGrupo.TabIndex = 339;
            this.lblTotalRegistrosGrupo.Text = "0";
            // 
            // btnPesquisaGrupo
            // 
            this.btnPesquisaGrupo.Location = new System.Drawing.Point(451, 7);
            this.btnPesquisaGrupo.Name = "btnPesquisaGrupo";
            this.btnPesquisaGrupo.Size = new System.Drawing.Size(78, 39);
            this.btnPesquisaGrupo.TabIndex = 341;
            this.btnPesquisaGrupo.Text = "Pesquisar";
            this.btnPesquisaGrupo.UseVisualStyleBackColor = true;
            this.btnPesquisaGrupo.Click += new System.EventHandler(this.btnPesquisaGrupo_Click);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.gridGrupo);
            this.groupBox5.Location = new System.Drawing.Point(6, 46);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(968, 437);
            this.groupBox5.TabIndex = 329;
            this.groupBox5.TabStop = false;
            // 
            // gridGrupo
            // 
            this.gridGrupo.AllowUserToAddRows = false;
            this.gridGrupo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.Color.Red;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridGrupo.DefaultCellStyle = dataGridViewCellStyle7;
            this.gridGrupo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridGrupo.Location = new System.Drawing.Point(3, 16);
            this.gridGrupo.Name = "gridGrupo";
            this.gridGrupo.Size = new System.Drawing.Size(962, 418);
            this.gridGrupo.TabIndex = 1634;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(5, 15);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(36, 13);
            this.label7.TabIndex = 166;
            this.label7.Text = "Grupo";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // button3
            // 
            this.button3.Image = ((System.Drawing.Image)(resources.GetObject("button3.Image")));
            this.button3.Location = new System.Drawing.Point(398, 15);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(30, 23);
            this.button3.TabIndex = 165;
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // ctl_grupo_id
            // 
            this.ctl_grupo_id.FormattingEnabled = true;
            this.ctl_grupo_id.Location = new System.Drawing.Point(50, 15);
            this.ctl_grupo_id.Name = "ctl_grupo_id";
            this.ctl_grupo_id.Size = new System.Drawing.Size(342, 21);
            this.ctl_grupo_id.TabIndex = 164;
            // 
            // ctl_data_movimento
            // 
            this.ctl_data_movimento.Location = new System.Drawing.Point(714, 29);
            this.ctl_data_movimento.Mask = "00/00/0000";
            this.ctl_data_movimento.Name = "ctl_data_movimento";
            this.ctl_data_movimento.Size = new System.Drawing.Size(69, 20);
            this.ctl_data_movimento.TabIndex = 343;
            this.ctl_data_movimento.ValidatingType = typeof(System.DateTime);
            // 
            // label11
            // 
            this.label11.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label11.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.ForeColor = System.Drawing.Color.Black;
            this.label11.Location = new System.Drawing.Point(-117, -7);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(69, 20);
            this.label11.TabIndex = 344;
            this.label11.Text = "Cliente";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label12
            // 
            this.label12.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label12.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.ForeColor = System.Drawing.Color.Black;
            this.label12.Location = new System.Drawing.Point(714, 5);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(69, 20);
            this.label12.TabIndex = 344;
            this.label12.Text = "Data";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FrmConcentradorMobile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(994, 534);
            this.Controls.Add(this.tabDados);
            this.KeyPreview = true;
            this.Name = "FrmConcentradorMobile";
            this.Text = "Concentrador Mobile";
            this.Load += new System.EventHandler(this.FrmConcentradorMobile_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmConcentradorMobile_KeyDown);
            this.tabDados.ResumeLayout(false);
            this.tabPedidos.ResumeLayout(false);
            this.tabPedidos.PerformLayout();
            this.gbFiltro.ResumeLayout(false);
            this.gbFiltro.PerformLayout();
            this.gbItem.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridItens)).EndInit();
            this.gbCabecalho.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridCabecalho)).EndInit();
            this.tabVendedores.ResumeLayout(false);
            this.tabVendedores.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridVendedores)).EndInit();
            this.tabClientes.ResumeLayout(false);
            this.tabClientes.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridClientes)).EndInit();
            this.tabProdutos.ResumeLayout(false);
            this.tabProdutos.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridProdutos)).EndInit();
            this.tabCondicaoPagamento.ResumeLayout(false);
            this.tabCondicaoPagamento.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridFormaPagamento)).EndInit();
            this.tabGrupos.ResumeLayout(false);
            this.tabGrupos.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridGrupo)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabDados;
        private System.Windows.Forms.TabPage tabPedidos;
        private System.Windows.Forms.TabPage tabVendedores;
        private System.Windows.Forms.TabPage tabClientes;
        private System.Windows.Forms.TabPage tabProdutos;
        private System.Windows.Forms.TabPage tabCondicaoPagamento;
        private System.Windows.Forms.TabPage tabGrupos;
        private System.Windows.Forms.Button btnEnviarCarga;
        private System.Windows.Forms.Button btnBaixarPedidos;
        private System.Windows.Forms.Button btnPesquisarPedidos;
        private System.Windows.Forms.GroupBox gbFiltro;
        private System.Windows.Forms.RadioButton ctl_nao_processadas;
        private System.Windows.Forms.RadioButton ctl_processados;
        private System.Windows.Forms.GroupBox gbItem;
        private System.Windows.Forms.DataGridView gridItens;
        private System.Windows.Forms.GroupBox gbCabecalho;
        private System.Windows.Forms.DataGridView gridCabecalho;
        private System.Windows.Forms.Button btnMostrarDadosProdutos;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.DataGridView gridProdutos;
        private System.Windows.Forms.TextBox ctl_ean;
        private System.Windows.Forms.TextBox ctl_nome_produto;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label59;
        private System.Windows.Forms.Label lbl_produto_id;
        private System.Windows.Forms.TextBox ctl_produto_id;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblTotalRegistrosProdutos;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.DataGridView gridVendedores;
        private System.Windows.Forms.TextBox txtVendedor;
        private System.Windows.Forms.TextBox ctl_vendedor_id;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.DataGridView gridClientes;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblTotalRegistrosVendedores;
        private System.Windows.Forms.Button btnPesquisaVendedor;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblTotalRegistrosClientes;
        private System.Windows.Forms.Button btnPesqusiaCliente;
        private System.Windows.Forms.TextBox txtPessoa;
        private System.Windows.Forms.TextBox ctl_pessoa_id;
        private System.Windows.Forms.Label lbl_pessoa_id;
        private System.Windows.Forms.Button btnSair;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.DataGridView gridFormaPagamento;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox ctl_forma_pagamento_id;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblTotalRegistrosFormaPagamento;
        private System.Windows.Forms.Button btnPesquisarForma;
        private System.Windows.Forms.Button btnLimpaFormaPagamento;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label lblTotalRegistrosGrupo;
        private System.Windows.Forms.Button btnPesquisaGrupo;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.DataGridView gridGrupo;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.ComboBox ctl_grupo_id;
        private System.Windows.Forms.TextBox ctl_nome_cliente;
        private System.Windows.Forms.TextBox ctl_cliente_id;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox ctl_nome_vendedor_pedido;
        private System.Windows.Forms.TextBox ctl_vendedor_id_pedido;
        private System.Windows.Forms.Button btnExcluirTudo;
        private System.Windows.Forms.Button btnReenviar;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.MaskedTextBox ctl_data_movimento;
        private System.Windows.Forms.Label label11;
    }
}
