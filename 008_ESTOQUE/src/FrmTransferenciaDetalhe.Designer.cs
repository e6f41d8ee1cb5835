namespace ESTOQUE
{
    partial class FrmTransferenciaDetalhe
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmTransferenciaDetalhe));
            this.lbl_transferencia_id = new System.Windows.Forms.Label();
            this.ctl_transferencia_id = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtEmpresaOrigem = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtLocalEstoqueOrigem = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.txtEmpresaDestino = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtLocalEstoqueDestino = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabDados = new System.Windows.Forms.TabPage();
            this.tabProdutos = new System.Windows.Forms.TabPage();
            this.gridValidade = new System.Windows.Forms.DataGridView();
            this.gridEstoque = new System.Windows.Forms.DataGridView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.excluirToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gbProduto = new System.Windows.Forms.GroupBox();
            this.lbl_validade = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.ctl_lote = new System.Windows.Forms.Label();
            this.ctl_transferencia_itens_id = new System.Windows.Forms.Label();
            this.ctl_nome_produto = new System.Windows.Forms.TextBox();
            this.ctl_quantidade = new MaskedNumber.MaskedNumber();
            this.label5 = new System.Windows.Forms.Label();
            this.lbl_qtde_atual = new System.Windows.Forms.Label();
            this.button5 = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.ctl_ean = new System.Windows.Forms.TextBox();
            this.txtCodProduto = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.lbl_status_transferencia = new System.Windows.Forms.Label();
            this.label49 = new System.Windows.Forms.Label();
            this.ctl_data_transferencia = new System.Windows.Forms.MaskedTextBox();
            this.lbl_data_transferencia = new System.Windows.Forms.Label();
            this.btnFinalizarProducao = new System.Windows.Forms.Button();
            this.btnImprimir = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabDados.SuspendLayout();
            this.tabProdutos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridValidade)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridEstoque)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.gbProduto.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnNovo
            // 
            this.btnNovo.Click += new System.EventHandler(this.btnNovo_Click);
            // 
            // btnSalvar
            // 
            this.btnSalvar.Location = new System.Drawing.Point(596, 3);
            this.btnSalvar.Visible = false;
            this.btnSalvar.Click += new System.EventHandler(this.btnSalvar_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnImprimir);
            this.panel1.Controls.Add(this.btnFinalizarProducao);
            this.panel1.Location = new System.Drawing.Point(1, 430);
            this.panel1.Size = new System.Drawing.Size(852, 53);
            this.panel1.Controls.SetChildIndex(this.btnSalvar, 0);
            this.panel1.Controls.SetChildIndex(this.btnNovo, 0);
            this.panel1.Controls.SetChildIndex(this.btnPesquisar, 0);
            this.panel1.Controls.SetChildIndex(this.btnSair, 0);
            this.panel1.Controls.SetChildIndex(this.btnExcluir, 0);
            this.panel1.Controls.SetChildIndex(this.btnAuditoria, 0);
            this.panel1.Controls.SetChildIndex(this.btnFinalizarProducao, 0);
            this.panel1.Controls.SetChildIndex(this.btnImprimir, 0);
            // 
            // btnSair
            // 
            this.btnSair.Location = new System.Drawing.Point(756, 3);
            // 
            // btnExcluir
            // 
            this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
            // 
            // lbl_transferencia_id
            // 
            this.lbl_transferencia_id.AutoSize = true;
            this.lbl_transferencia_id.Location = new System.Drawing.Point(28, 21);
            this.lbl_transferencia_id.Name = "lbl_transferencia_id";
            this.lbl_transferencia_id.Size = new System.Drawing.Size(43, 13);
            this.lbl_transferencia_id.TabIndex = 11;
            this.lbl_transferencia_id.Text = "Código:";
            // 
            // ctl_transferencia_id
            // 
            this.ctl_transferencia_id.Location = new System.Drawing.Point(88, 21);
            this.ctl_transferencia_id.Name = "ctl_transferencia_id";
            this.ctl_transferencia_id.Size = new System.Drawing.Size(66, 20);
            this.ctl_transferencia_id.TabIndex = 12;
            this.ctl_transferencia_id.TextChanged += new System.EventHandler(this.ctl_transferencia_id_TextChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtEmpresaOrigem);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.txtLocalEstoqueOrigem);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Location = new System.Drawing.Point(16, 26);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(568, 96);
            this.groupBox1.TabIndex = 13;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Origem";
            // 
            // txtEmpresaOrigem
            // 
            this.txtEmpresaOrigem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.txtEmpresaOrigem.FormattingEnabled = true;
            this.txtEmpresaOrigem.Location = new System.Drawing.Point(100, 21);
            this.txtEmpresaOrigem.Name = "txtEmpresaOrigem";
            this.txtEmpresaOrigem.Size = new System.Drawing.Size(456, 21);
            this.txtEmpresaOrigem.TabIndex = 195;
            this.txtEmpresaOrigem.SelectedIndexChanged += new System.EventHandler(this.txtEmpresaOrigem_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.Red;
            this.label2.Location = new System.Drawing.Point(6, 19);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(88, 22);
            this.label2.TabIndex = 196;
            this.label2.Text = "Empresa";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtLocalEstoqueOrigem
            // 
            this.txtLocalEstoqueOrigem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.txtLocalEstoqueOrigem.FormattingEnabled = true;
            this.txtLocalEstoqueOrigem.Location = new System.Drawing.Point(100, 48);
            this.txtLocalEstoqueOrigem.Name = "txtLocalEstoqueOrigem";
            this.txtLocalEstoqueOrigem.Size = new System.Drawing.Size(456, 21);
            this.txtLocalEstoqueOrigem.TabIndex = 193;
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.Color.Red;
            this.label7.Location = new System.Drawing.Point(6, 46);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(88, 22);
            this.label7.TabIndex = 194;
            this.label7.Text = "Local Estoque";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.txtEmpresaDestino);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.txtLocalEstoqueDestino);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Location = new System.Drawing.Point(16, 142);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(568, 100);
            this.groupBox2.TabIndex = 14;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Destino";
            // 
            // txtEmpresaDestino
            // 
            this.txtEmpresaDestino.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.txtEmpresaDestino.FormattingEnabled = true;
            this.txtEmpresaDestino.Location = new System.Drawing.Point(100, 25);
            this.txtEmpresaDestino.Name = "txtEmpresaDestino";
            this.txtEmpresaDestino.Size = new System.Drawing.Size(456, 21);
            this.txtEmpresaDestino.TabIndex = 197;
            this.txtEmpresaDestino.SelectedIndexChanged += new System.EventHandler(this.txtEmpresaDestino_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.Red;
            this.label3.Location = new System.Drawing.Point(6, 23);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(88, 22);
            this.label3.TabIndex = 198;
            this.label3.Text = "Empresa";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtLocalEstoqueDestino
            // 
            this.txtLocalEstoqueDestino.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.txtLocalEstoqueDestino.FormattingEnabled = true;
            this.txtLocalEstoqueDestino.Location = new System.Drawing.Point(100, 52);
            this.txtLocalEstoqueDestino.Name = "txtLocalEstoqueDestino";
            this.txtLocalEstoqueDestino.Size = new System.Drawing.Size(456, 21);
            this.txtLocalEstoqueDestino.TabIndex = 195;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(6, 50);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(88, 22);
            this.label1.TabIndex = 196;
            this.label1.Text = "Local Estoque";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabDados);
            this.tabControl1.Controls.Add(this.tabProdutos);
            this.tabControl1.Location = new System.Drawing.Point(12, 47);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(978, 339);
            this.tabControl1.TabIndex = 15;
            // 
            // tabDados
            // 
            this.tabDados.Controls.Add(this.groupBox1);
            this.tabDados.Controls.Add(this.groupBox2);
            this.tabDados.Location = new System.Drawing.Point(4, 22);
            this.tabDados.Name = "tabDados";
            this.tabDados.Padding = new System.Windows.Forms.Padding(3);
            this.tabDados.Size = new System.Drawing.Size(970, 313);
            this.tabDados.TabIndex = 0;
            this.tabDados.Text = "Dados";
            this.tabDados.UseVisualStyleBackColor = true;
            // 
            // tabProdutos
            // 
            this.tabProdutos.Controls.Add(this.gridValidade);
            this.tabProdutos.Controls.Add(this.gridEstoque);
            this.tabProdutos.Controls.Add(this.gbProduto);
            this.tabProdutos.Location = new System.Drawing.Point(4, 22);
            this.tabProdutos.Name = "tabProdutos";
            this.tabProdutos.Padding = new System.Windows.Forms.Padding(3);
            this.tabProdutos.Size = new System.Drawing.Size(970, 313);
            this.tabProdutos.TabIndex = 1;
            this.tabProdutos.Text = "Produtos";
            this.tabProdutos.UseVisualStyleBackColor = true;
            // 
            // gridValidade
            // 
            this.gridValidade.AllowUserToAddRows = false;
            this.gridValidade.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridValidade.Location = new System.Drawing.Point(637, 81);
            this.gridValidade.Name = "gridValidade";
            this.gridValidade.Size = new System.Drawing.Size(329, 226);
            this.gridValidade.TabIndex = 150;
            // 
            // gridEstoque
            // 
            this.gridEstoque.AllowUserToAddRows = false;
            this.gridEstoque.AllowUserToDeleteRows = false;
            this.gridEstoque.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridEstoque.ContextMenuStrip = this.contextMenuStrip1;
            this.gridEstoque.Location = new System.Drawing.Point(6, 81);
            this.gridEstoque.Name = "gridEstoque";
            this.gridEstoque.Size = new System.Drawing.Size(625, 226);
            this.gridEstoque.TabIndex = 99;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.excluirToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(110, 26);
            // 
            // excluirToolStripMenuItem
            // 
            this.excluirToolStripMenuItem.Name = "excluirToolStripMenuItem";
            this.excluirToolStripMenuItem.Size = new System.Drawing.Size(109, 22);
            this.excluirToolStripMenuItem.Text = "Excluir";
            this.excluirToolStripMenuItem.Click += new System.EventHandler(this.excluirToolStripMenuItem_Click);
            // 
            // gbProduto
            // 
            this.gbProduto.Controls.Add(this.label4);
            this.gbProduto.Controls.Add(this.lbl_validade);
            this.gbProduto.Controls.Add(this.label10);
            this.gbProduto.Controls.Add(this.ctl_lote);
            this.gbProduto.Controls.Add(this.ctl_transferencia_itens_id);
            this.gbProduto.Controls.Add(this.ctl_nome_produto);
            this.gbProduto.Controls.Add(this.ctl_quantidade);
            this.gbProduto.Controls.Add(this.label5);
            this.gbProduto.Controls.Add(this.lbl_qtde_atual);
            this.gbProduto.Controls.Add(this.button5);
            this.gbProduto.Controls.Add(this.label6);
            this.gbProduto.Controls.Add(this.ctl_ean);
            this.gbProduto.Controls.Add(this.txtCodProduto);
            this.gbProduto.Controls.Add(this.label8);
            this.gbProduto.Location = new System.Drawing.Point(6, 6);
            this.gbProduto.Name = "gbProduto";
            this.gbProduto.Size = new System.Drawing.Size(960, 69);
            this.gbProduto.TabIndex = 98;
            this.gbProduto.TabStop = false;
            this.gbProduto.Text = "Novo Produto";
            // 
            // lbl_validade
            // 
            this.lbl_validade.AutoSize = true;
            this.lbl_validade.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_validade.Location = new System.Drawing.Point(808, 41);
            this.lbl_validade.Name = "lbl_validade";
            this.lbl_validade.Size = new System.Drawing.Size(0, 17);
            this.lbl_validade.TabIndex = 1568;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.label10.Location = new System.Drawing.Point(808, 17);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(76, 17);
            this.label10.TabIndex = 1567;
            this.label10.Text = "Validade:";
            // 
            // ctl_lote
            // 
            this.ctl_lote.AutoSize = true;
            this.ctl_lote.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_lote.Location = new System.Drawing.Point(77, 59);
            this.ctl_lote.Name = "ctl_lote";
            this.ctl_lote.Size = new System.Drawing.Size(0, 17);
            this.ctl_lote.TabIndex = 1566;
            // 
            // ctl_transferencia_itens_id
            // 
            this.ctl_transferencia_itens_id.AutoSize = true;
            this.ctl_transferencia_itens_id.Location = new System.Drawing.Point(504, 15);
            this.ctl_transferencia_itens_id.Name = "ctl_transferencia_itens_id";
            this.ctl_transferencia_itens_id.Size = new System.Drawing.Size(0, 13);
            this.ctl_transferencia_itens_id.TabIndex = 1564;
            // 
            // ctl_nome_produto
            // 
            this.ctl_nome_produto.Location = new System.Drawing.Point(188, 36);
            this.ctl_nome_produto.Name = "ctl_nome_produto";
            this.ctl_nome_produto.Size = new System.Drawing.Size(425, 20);
            this.ctl_nome_produto.TabIndex = 2;
            this.ctl_nome_produto.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_nome_produto_KeyDown);
            // 
            // ctl_quantidade
            // 
            this.ctl_quantidade.CustomFormat = "0:0";
            this.ctl_quantidade.Format = MaskedNumber.MaskedNumberFormat.Decimal;
            this.ctl_quantidade.Location = new System.Drawing.Point(698, 38);
            this.ctl_quantidade.Name = "ctl_quantidade";
            this.ctl_quantidade.Size = new System.Drawing.Size(86, 20);
            this.ctl_quantidade.TabIndex = 3;
            this.ctl_quantidade.Text = "0,00";
            this.ctl_quantidade.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ctl_quantidade.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_quantidade_KeyDown);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(604, 19);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(85, 17);
            this.label5.TabIndex = 1563;
            this.label5.Text = "Qtde Atual";
            // 
            // lbl_qtde_atual
            // 
            this.lbl_qtde_atual.AutoSize = true;
            this.lbl_qtde_atual.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_qtde_atual.Location = new System.Drawing.Point(649, 41);
            this.lbl_qtde_atual.Name = "lbl_qtde_atual";
            this.lbl_qtde_atual.Size = new System.Drawing.Size(40, 17);
            this.lbl_qtde_atual.TabIndex = 1562;
            this.lbl_qtde_atual.Text = "0,00";
            // 
            // button5
            // 
            this.button5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.button5.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button5.Image = global::ESTOQUE.Properties.Resources._10_Search_16x16;
            this.button5.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.button5.Location = new System.Drawing.Point(188, 16);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(35, 21);
            this.button5.TabIndex = 1560;
            this.button5.TabStop = false;
            this.button5.Text = "F2";
            this.button5.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.button5.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(695, 17);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(92, 17);
            this.label6.TabIndex = 93;
            this.label6.Text = "Quantidade";
            // 
            // ctl_ean
            // 
            this.ctl_ean.Location = new System.Drawing.Point(83, 36);
            this.ctl_ean.Name = "ctl_ean";
            this.ctl_ean.Size = new System.Drawing.Size(99, 20);
            this.ctl_ean.TabIndex = 1;
            this.ctl_ean.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_ean_KeyDown);
            // 
            // txtCodProduto
            // 
            this.txtCodProduto.Location = new System.Drawing.Point(12, 36);
            this.txtCodProduto.Name = "txtCodProduto";
            this.txtCodProduto.Size = new System.Drawing.Size(64, 20);
            this.txtCodProduto.TabIndex = 0;
            this.txtCodProduto.TextChanged += new System.EventHandler(this.txtCodProduto_TextChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(80, 15);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(81, 17);
            this.label8.TabIndex = 1;
            this.label8.Text = "Cod.Barra";
            // 
            // lbl_status_transferencia
            // 
            this.lbl_status_transferencia.AutoSize = true;
            this.lbl_status_transferencia.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_status_transferencia.ForeColor = System.Drawing.Color.Red;
            this.lbl_status_transferencia.Location = new System.Drawing.Point(795, 9);
            this.lbl_status_transferencia.Name = "lbl_status_transferencia";
            this.lbl_status_transferencia.Size = new System.Drawing.Size(44, 13);
            this.lbl_status_transferencia.TabIndex = 332;
            this.lbl_status_transferencia.Text = "Aberto";
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Location = new System.Drawing.Point(728, 9);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(61, 13);
            this.label49.TabIndex = 331;
            this.label49.Text = "Situação  : ";
            // 
            // ctl_data_transferencia
            // 
            this.ctl_data_transferencia.Location = new System.Drawing.Point(238, 21);
            this.ctl_data_transferencia.Mask = "00/00/0000";
            this.ctl_data_transferencia.Name = "ctl_data_transferencia";
            this.ctl_data_transferencia.Size = new System.Drawing.Size(81, 20);
            this.ctl_data_transferencia.TabIndex = 330;
            this.ctl_data_transferencia.TabStop = false;
            this.ctl_data_transferencia.ValidatingType = typeof(System.DateTime);
            // 
            // lbl_data_transferencia
            // 
            this.lbl_data_transferencia.AutoSize = true;
            this.lbl_data_transferencia.ForeColor = System.Drawing.Color.Red;
            this.lbl_data_transferencia.Location = new System.Drawing.Point(199, 24);
            this.lbl_data_transferencia.Name = "lbl_data_transferencia";
            this.lbl_data_transferencia.Size = new System.Drawing.Size(33, 13);
            this.lbl_data_transferencia.TabIndex = 333;
            this.lbl_data_transferencia.Text = "Data:";
            // 
            // btnFinalizarProducao
            // 
            this.btnFinalizarProducao.Image = ((System.Drawing.Image)(resources.GetObject("btnFinalizarProducao.Image")));
            this.btnFinalizarProducao.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnFinalizarProducao.Location = new System.Drawing.Point(104, 4);
            this.btnFinalizarProducao.Name = "btnFinalizarProducao";
            this.btnFinalizarProducao.Size = new System.Drawing.Size(93, 39);
            this.btnFinalizarProducao.TabIndex = 323;
            this.btnFinalizarProducao.Text = "Fechar";
            this.btnFinalizarProducao.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnFinalizarProducao.UseVisualStyleBackColor = true;
            this.btnFinalizarProducao.Click += new System.EventHandler(this.btnFinalizarProducao_Click);
            // 
            // btnImprimir
            // 
            this.btnImprimir.Image = ((System.Drawing.Image)(resources.GetObject("btnImprimir.Image")));
            this.btnImprimir.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnImprimir.Location = new System.Drawing.Point(499, 3);
            this.btnImprimir.Name = "btnImprimir";
            this.btnImprimir.Size = new System.Drawing.Size(91, 40);
            this.btnImprimir.TabIndex = 324;
            this.btnImprimir.TabStop = false;
            this.btnImprimir.Text = "Imprimir";
            this.btnImprimir.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnImprimir.UseVisualStyleBackColor = true;
            this.btnImprimir.Click += new System.EventHandler(this.btnImprimir_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(9, 16);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(41, 17);
            this.label4.TabIndex = 1569;
            this.label4.Text = "Cod.";
            // 
            // FrmTransferenciaDetalhe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(989, 480);
            this.Controls.Add(this.lbl_data_transferencia);
            this.Controls.Add(this.lbl_status_transferencia);
            this.Controls.Add(this.label49);
            this.Controls.Add(this.ctl_data_transferencia);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.ctl_transferencia_id);
            this.Controls.Add(this.lbl_transferencia_id);
            this.Name = "FrmTransferenciaDetalhe";
            this.Text = "FrmTransferenciaDetalhe";
            this.Load += new System.EventHandler(this.FrmTransferenciaDetalhe_Load);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.lbl_transferencia_id, 0);
            this.Controls.SetChildIndex(this.ctl_transferencia_id, 0);
            this.Controls.SetChildIndex(this.tabControl1, 0);
            this.Controls.SetChildIndex(this.ctl_data_transferencia, 0);
            this.Controls.SetChildIndex(this.label49, 0);
            this.Controls.SetChildIndex(this.lbl_status_transferencia, 0);
            this.Controls.SetChildIndex(this.lbl_data_transferencia, 0);
            this.panel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabDados.ResumeLayout(false);
            this.tabProdutos.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridValidade)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridEstoque)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.gbProduto.ResumeLayout(false);
            this.gbProduto.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label lbl_transferencia_id;
        private System.Windows.Forms.TextBox ctl_transferencia_id;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ComboBox txtEmpresaOrigem;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox txtLocalEstoqueOrigem;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox txtEmpresaDestino;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox txtLocalEstoqueDestino;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabDados;
        private System.Windows.Forms.TabPage tabProdutos;
        private System.Windows.Forms.GroupBox gbProduto;
        private System.Windows.Forms.TextBox ctl_nome_produto;
        private MaskedNumber.MaskedNumber ctl_quantidade;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lbl_qtde_atual;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox ctl_ean;
        private System.Windows.Forms.TextBox txtCodProduto;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.DataGridView gridEstoque;
        private System.Windows.Forms.Label lbl_status_transferencia;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.MaskedTextBox ctl_data_transferencia;
        private System.Windows.Forms.Label lbl_data_transferencia;
        private System.Windows.Forms.Label ctl_transferencia_itens_id;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem excluirToolStripMenuItem;
        private System.Windows.Forms.Button btnFinalizarProducao;
        private System.Windows.Forms.Button btnImprimir;
        private System.Windows.Forms.Label lbl_validade;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label ctl_lote;
        private System.Windows.Forms.DataGridView gridValidade;
        private System.Windows.Forms.Label label4;
    }
}
