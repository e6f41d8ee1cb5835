/*
 * Builds the form's tabbed controls and selected-products grid, and wires their events to
 * handlers.
 */
using BLL;
using DAO;
using POJOS;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using UTEIS;




namespace ESTOQUE
{
    public partial class FrmEtiqueta : Form
    {
        /// <summary>
        /// Layout is suspended first and resumed last, so controls lay out once after all
        /// properties are set.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmEtiqueta));
            this.gridEtiquetas = new System.Windows.Forms.DataGridView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.incluirToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabPesquisa = new System.Windows.Forms.TabControl();
            this.tbPageProdutos = new System.Windows.Forms.TabPage();
            this.btnImportarColetor = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.ctl_preco_venda2 = new System.Windows.Forms.Label();
            this.ctl_preco_atacado = new System.Windows.Forms.Label();
            this.ctl_desconto_embalagem = new System.Windows.Forms.Label();
            this.ctl_quantidade_embalagem = new System.Windows.Forms.Label();
            this.ctl_quantidade = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.ctl_referencia = new System.Windows.Forms.Label();
            this.ctl_preco_venda = new System.Windows.Forms.Label();
            this.ctl_adicionar = new System.Windows.Forms.Button();
            this.button5 = new System.Windows.Forms.Button();
            this.ctl_ean_principal = new System.Windows.Forms.TextBox();
            this.ctl_nome_produto = new System.Windows.Forms.TextBox();
            this.lbl_nome_produto = new System.Windows.Forms.Label();
            this.ctl_produto_id = new System.Windows.Forms.TextBox();
            this.tbPageNotasFiscais = new System.Windows.Forms.TabPage();
            this.button2 = new System.Windows.Forms.Button();
            this.ctl_numeronf = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.ctl_nfentrada_id = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.button1 = new System.Windows.Forms.Button();
            this.tabProdutosAlterados = new System.Windows.Forms.TabPage();
            this.button3 = new System.Windows.Forms.Button();
            this.gridCarga = new System.Windows.Forms.DataGridView();
            this.tabPageImpressão = new System.Windows.Forms.TabPage();
            this.button4 = new System.Windows.Forms.Button();
            this.ctl_nao_imprimir_preco = new System.Windows.Forms.CheckBox();
            this.ctl_impressora_gondola = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ctl_impressora_termica = new System.Windows.Forms.RadioButton();
            this.ctl_impressao_a4 = new System.Windows.Forms.RadioButton();
            this.ctl_impressao_bobina = new System.Windows.Forms.RadioButton();
            this.lbl_impressora_gondola = new System.Windows.Forms.Label();
            this.gbLinguagem = new System.Windows.Forms.GroupBox();
            this.ctl_ZPL = new System.Windows.Forms.RadioButton();
            this.ctl_EZPL = new System.Windows.Forms.RadioButton();
            this.ctl_pplb = new System.Windows.Forms.RadioButton();
            this.ctl_ppla = new System.Windows.Forms.RadioButton();
            this.btnImprimir = new System.Windows.Forms.Button();
            this.ctl_modelo_etiqueta = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tabComando = new System.Windows.Forms.TabPage();
            this.ctl_tamanho_descricao = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.ctl_descricao_quebra_linha = new System.Windows.Forms.CheckBox();
            this.ctl_observacao = new System.Windows.Forms.RichTextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lblMensagens = new System.Windows.Forms.Label();
            this.button6 = new System.Windows.Forms.Button();
            this.ctl_secao_id = new System.Windows.Forms.ComboBox();
            this.lblSecao = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.gridEtiquetas)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.tabPesquisa.SuspendLayout();
            this.tbPageProdutos.SuspendLayout();
            this.tbPageNotasFiscais.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.tabProdutosAlterados.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridCarga)).BeginInit();
            this.tabPageImpressão.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.gbLinguagem.SuspendLayout();
            this.tabComando.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridEtiquetas
            // 
            this.gridEtiquetas.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridEtiquetas.ContextMenuStrip = this.contextMenuStrip1;
            this.gridEtiquetas.Location = new System.Drawing.Point(6, 19);
            this.gridEtiquetas.Name = "gridEtiquetas";
            this.gridEtiquetas.Size = new System.Drawing.Size(817, 214);
            this.gridEtiquetas.TabIndex = 180;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.incluirToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(156, 26);
            this.contextMenuStrip1.Click += new System.EventHandler(this.contextMenuStrip1_Click);
            // 
            // incluirToolStripMenuItem
            // 
            this.incluirToolStripMenuItem.Name = "incluirToolStripMenuItem";
            this.incluirToolStripMenuItem.Size = new System.Drawing.Size(155, 22);
            this.incluirToolStripMenuItem.Text = "Excluir Produto";
            this.incluirToolStripMenuItem.Click += new System.EventHandler(this.incluirToolStripMenuItem_Click);
            // 
            // tabPesquisa
            // 
            this.tabPesquisa.Controls.Add(this.tbPageProdutos);
            this.tabPesquisa.Controls.Add(this.tbPageNotasFiscais);
            this.tabPesquisa.Controls.Add(this.tabProdutosAlterados);
            this.tabPesquisa.Controls.Add(this.tabPageImpressão);
            this.tabPesquisa.Controls.Add(this.tabComando);
            this.tabPesquisa.Location = new System.Drawing.Point(12, 1);
            this.tabPesquisa.Name = "tabPesquisa";
            this.tabPesquisa.SelectedIndex = 0;
            this.tabPesquisa.Size = new System.Drawing.Size(836, 208);
            this.tabPesquisa.TabIndex = 1;
            // 
            // tbPageProdutos
            // 
            this.tbPageProdutos.Controls.Add(this.btnImportarColetor);
            this.tbPageProdutos.Controls.Add(this.label8);
            this.tbPageProdutos.Controls.Add(this.label9);
            this.tbPageProdutos.Controls.Add(this.ctl_preco_venda2);
            this.tbPageProdutos.Controls.Add(this.ctl_preco_atacado);
            this.tbPageProdutos.Controls.Add(this.ctl_desconto_embalagem);
            this.tbPageProdutos.Controls.Add(this.ctl_quantidade_embalagem);
            this.tbPageProdutos.Controls.Add(this.ctl_quantidade);
            this.tbPageProdutos.Controls.Add(this.label2);
            this.tbPageProdutos.Controls.Add(this.label7);
            this.tbPageProdutos.Controls.Add(this.label6);
            this.tbPageProdutos.Controls.Add(this.ctl_referencia);
            this.tbPageProdutos.Controls.Add(this.ctl_preco_venda);
            this.tbPageProdutos.Controls.Add(this.ctl_adicionar);
            this.tbPageProdutos.Controls.Add(this.button5);
            this.tbPageProdutos.Controls.Add(this.ctl_ean_principal);
            this.tbPageProdutos.Controls.Add(this.ctl_nome_produto);
            this.tbPageProdutos.Controls.Add(this.lbl_nome_produto);
            this.tbPageProdutos.Controls.Add(this.ctl_produto_id);
            this.tbPageProdutos.Location = new System.Drawing.Point(4, 22);
            this.tbPageProdutos.Name = "tbPageProdutos";
            this.tbPageProdutos.Padding = new System.Windows.Forms.Padding(3);
            this.tbPageProdutos.Size = new System.Drawing.Size(828, 182);
            this.tbPageProdutos.TabIndex = 0;
            this.tbPageProdutos.Text = "Produtos";
            this.tbPageProdutos.UseVisualStyleBackColor = true;
            // 
            // btnImportarColetor
            // 
            this.btnImportarColetor.Location = new System.Drawing.Point(688, 140);
            this.btnImportarColetor.Name = "btnImportarColetor";
            this.btnImportarColetor.Size = new System.Drawing.Size(131, 26);
            this.btnImportarColetor.TabIndex = 1585;
            this.btnImportarColetor.Text = "Coletor de Dados";
            this.btnImportarColetor.UseVisualStyleBackColor = true;
            this.btnImportarColetor.Click += new System.EventHandler(this.btnImportarColetor_Click);
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.ForeColor = System.Drawing.Color.Black;
            this.label8.Location = new System.Drawing.Point(445, 78);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(93, 20);
            this.label8.TabIndex = 1584;
            this.label8.Text = "Pr. Atacado:";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label9.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.ForeColor = System.Drawing.Color.Black;
            this.label9.Location = new System.Drawing.Point(319, 78);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(93, 20);
            this.label9.TabIndex = 1583;
            this.label9.Text = "Pr.Venda2:";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ctl_preco_venda2
            // 
            this.ctl_preco_venda2.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ctl_preco_venda2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ctl_preco_venda2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ctl_preco_venda2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_preco_venda2.ForeColor = System.Drawing.Color.Black;
            this.ctl_preco_venda2.Location = new System.Drawing.Point(319, 101);
            this.ctl_preco_venda2.Name = "ctl_preco_venda2";
            this.ctl_preco_venda2.Size = new System.Drawing.Size(93, 20);
            this.ctl_preco_venda2.TabIndex = 1582;
            this.ctl_preco_venda2.Text = "0,00";
            this.ctl_preco_venda2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_preco_atacado
            // 
            this.ctl_preco_atacado.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ctl_preco_atacado.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ctl_preco_atacado.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ctl_preco_atacado.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_preco_atacado.ForeColor = System.Drawing.Color.Black;
            this.ctl_preco_atacado.Location = new System.Drawing.Point(445, 101);
            this.ctl_preco_atacado.Name = "ctl_preco_atacado";
            this.ctl_preco_atacado.Size = new System.Drawing.Size(93, 20);
            this.ctl_preco_atacado.TabIndex = 1581;
            this.ctl_preco_atacado.Text = "0,00";
            this.ctl_preco_atacado.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_desconto_embalagem
            // 
            this.ctl_desconto_embalagem.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ctl_desconto_embalagem.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ctl_desconto_embalagem.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ctl_desconto_embalagem.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_desconto_embalagem.ForeColor = System.Drawing.Color.Black;
            this.ctl_desconto_embalagem.Location = new System.Drawing.Point(611, 79);
            this.ctl_desconto_embalagem.Name = "ctl_desconto_embalagem";
            this.ctl_desconto_embalagem.Size = new System.Drawing.Size(93, 20);
            this.ctl_desconto_embalagem.TabIndex = 1580;
            this.ctl_desconto_embalagem.Text = "0,00";
            this.ctl_desconto_embalagem.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ctl_desconto_embalagem.Visible = false;
            // 
            // ctl_quantidade_embalagem
            // 
            this.ctl_quantidade_embalagem.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ctl_quantidade_embalagem.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ctl_quantidade_embalagem.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ctl_quantidade_embalagem.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_quantidade_embalagem.ForeColor = System.Drawing.Color.Black;
            this.ctl_quantidade_embalagem.Location = new System.Drawing.Point(564, 102);
            this.ctl_quantidade_embalagem.Name = "ctl_quantidade_embalagem";
            this.ctl_quantidade_embalagem.Size = new System.Drawing.Size(93, 20);
            this.ctl_quantidade_embalagem.TabIndex = 1579;
            this.ctl_quantidade_embalagem.Text = "0,00";
            this.ctl_quantidade_embalagem.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ctl_quantidade_embalagem.Visible = false;
            // 
            // ctl_quantidade
            // 
            this.ctl_quantidade.BackColor = System.Drawing.Color.White;
            this.ctl_quantidade.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_quantidade.Location = new System.Drawing.Point(564, 45);
            this.ctl_quantidade.MaxLength = 60;
            this.ctl_quantidade.Name = "ctl_quantidade";
            this.ctl_quantidade.Size = new System.Drawing.Size(73, 20);
            this.ctl_quantidade.TabIndex = 1577;
            this.ctl_quantidade.Text = "1";
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(564, 22);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(73, 20);
            this.label2.TabIndex = 1578;
            this.label2.Text = "Quantidade";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(180, 78);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(93, 20);
            this.label7.TabIndex = 1576;
            this.label7.Text = "Pr.Venda:";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Location = new System.Drawing.Point(8, 78);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(151, 20);
            this.label6.TabIndex = 1575;
            this.label6.Text = "Referência";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ctl_referencia
            // 
            this.ctl_referencia.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ctl_referencia.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ctl_referencia.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ctl_referencia.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_referencia.ForeColor = System.Drawing.Color.Black;
            this.ctl_referencia.Location = new System.Drawing.Point(8, 98);
            this.ctl_referencia.Name = "ctl_referencia";
            this.ctl_referencia.Size = new System.Drawing.Size(151, 20);
            this.ctl_referencia.TabIndex = 1574;
            this.ctl_referencia.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ctl_preco_venda
            // 
            this.ctl_preco_venda.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ctl_preco_venda.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ctl_preco_venda.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ctl_preco_venda.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_preco_venda.ForeColor = System.Drawing.Color.Black;
            this.ctl_preco_venda.Location = new System.Drawing.Point(180, 98);
            this.ctl_preco_venda.Name = "ctl_preco_venda";
            this.ctl_preco_venda.Size = new System.Drawing.Size(93, 20);
            this.ctl_preco_venda.TabIndex = 1573;
            this.ctl_preco_venda.Text = "0,00";
            this.ctl_preco_venda.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_adicionar
            // 
            this.ctl_adicionar.Location = new System.Drawing.Point(691, 45);
            this.ctl_adicionar.Name = "ctl_adicionar";
            this.ctl_adicionar.Size = new System.Drawing.Size(131, 26);
            this.ctl_adicionar.TabIndex = 3;
            this.ctl_adicionar.Text = "Adicionar";
            this.ctl_adicionar.UseVisualStyleBackColor = true;
            this.ctl_adicionar.Visible = false;
            this.ctl_adicionar.Click += new System.EventHandler(this.ctl_adicionar_Click);
            // 
            // button5
            // 
            this.button5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.button5.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button5.Image = global::ESTOQUE.Properties.Resources._10_Search_16x16;
            this.button5.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.button5.Location = new System.Drawing.Point(119, 45);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(35, 21);
            this.button5.TabIndex = 1569;
            this.button5.Text = "F2";
            this.button5.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.button5.UseVisualStyleBackColor = true;
            // 
            // ctl_ean_principal
            // 
            this.ctl_ean_principal.BackColor = System.Drawing.Color.White;
            this.ctl_ean_principal.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_ean_principal.Location = new System.Drawing.Point(8, 45);
            this.ctl_ean_principal.MaxLength = 14;
            this.ctl_ean_principal.Name = "ctl_ean_principal";
            this.ctl_ean_principal.Size = new System.Drawing.Size(105, 20);
            this.ctl_ean_principal.TabIndex = 1;
            this.ctl_ean_principal.TextChanged += new System.EventHandler(this.ctl_ean_principal_TextChanged);
            this.ctl_ean_principal.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_ean_principal_KeyDown);
            // 
            // ctl_nome_produto
            // 
            this.ctl_nome_produto.BackColor = System.Drawing.Color.White;
            this.ctl_nome_produto.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_nome_produto.Enabled = false;
            this.ctl_nome_produto.Location = new System.Drawing.Point(160, 45);
            this.ctl_nome_produto.MaxLength = 60;
            this.ctl_nome_produto.Name = "ctl_nome_produto";
            this.ctl_nome_produto.Size = new System.Drawing.Size(378, 20);
            this.ctl_nome_produto.TabIndex = 2;
            this.ctl_nome_produto.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_nome_produto_KeyDown);
            // 
            // lbl_nome_produto
            // 
            this.lbl_nome_produto.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_nome_produto.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_nome_produto.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_nome_produto.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_nome_produto.ForeColor = System.Drawing.Color.Black;
            this.lbl_nome_produto.Location = new System.Drawing.Point(8, 22);
            this.lbl_nome_produto.Name = "lbl_nome_produto";
            this.lbl_nome_produto.Size = new System.Drawing.Size(530, 20);
            this.lbl_nome_produto.TabIndex = 1567;
            this.lbl_nome_produto.Text = " Descrição do Produto";
            this.lbl_nome_produto.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ctl_produto_id
            // 
            this.ctl_produto_id.Location = new System.Drawing.Point(553, 79);
            this.ctl_produto_id.Name = "ctl_produto_id";
            this.ctl_produto_id.Size = new System.Drawing.Size(52, 20);
            this.ctl_produto_id.TabIndex = 0;
            this.ctl_produto_id.Visible = false;
            this.ctl_produto_id.TextChanged += new System.EventHandler(this.ctl_produto_id_TextChanged);
            // 
            // tbPageNotasFiscais
            // 
            this.tbPageNotasFiscais.Controls.Add(this.button2);
            this.tbPageNotasFiscais.Controls.Add(this.ctl_numeronf);
            this.tbPageNotasFiscais.Controls.Add(this.label1);
            this.tbPageNotasFiscais.Controls.Add(this.ctl_nfentrada_id);
            this.tbPageNotasFiscais.Controls.Add(this.label3);
            this.tbPageNotasFiscais.Controls.Add(this.pictureBox3);
            this.tbPageNotasFiscais.Controls.Add(this.button1);
            this.tbPageNotasFiscais.Location = new System.Drawing.Point(4, 22);
            this.tbPageNotasFiscais.Name = "tbPageNotasFiscais";
            this.tbPageNotasFiscais.Padding = new System.Windows.Forms.Padding(3);
            this.tbPageNotasFiscais.Size = new System.Drawing.Size(828, 182);
            this.tbPageNotasFiscais.TabIndex = 1;
            this.tbPageNotasFiscais.Text = "Notas Fiscais";
            this.tbPageNotasFiscais.UseVisualStyleBackColor = true;
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(709, 46);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(110, 26);
            this.button2.TabIndex = 1581;
            this.button2.Text = "Adicionar";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // ctl_numeronf
            // 
            this.ctl_numeronf.BackColor = System.Drawing.Color.White;
            this.ctl_numeronf.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_numeronf.Location = new System.Drawing.Point(150, 50);
            this.ctl_numeronf.MaxLength = 14;
            this.ctl_numeronf.Name = "ctl_numeronf";
            this.ctl_numeronf.Size = new System.Drawing.Size(105, 20);
            this.ctl_numeronf.TabIndex = 1573;
            this.ctl_numeronf.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_numeronf_KeyDown);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(15, 49);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(129, 20);
            this.label1.TabIndex = 1577;
            this.label1.Text = "Nº Nota Fiscal";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_nfentrada_id
            // 
            this.ctl_nfentrada_id.Location = new System.Drawing.Point(150, 21);
            this.ctl_nfentrada_id.Name = "ctl_nfentrada_id";
            this.ctl_nfentrada_id.Size = new System.Drawing.Size(52, 20);
            this.ctl_nfentrada_id.TabIndex = 1572;
            this.ctl_nfentrada_id.TextChanged += new System.EventHandler(this.ctl_nfentrada_id_TextChanged);
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label3.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.label3.Location = new System.Drawing.Point(15, 21);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(129, 20);
            this.label3.TabIndex = 1575;
            this.label3.Text = "NF Entrada ID:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = global::ESTOQUE.Properties.Resources._10_Search_16x16;
            this.pictureBox3.Location = new System.Drawing.Point(208, 21);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(19, 17);
            this.pictureBox3.TabIndex = 1580;
            this.pictureBox3.TabStop = false;
            // 
            // button1
            // 
            this.button1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button1.Image = global::ESTOQUE.Properties.Resources._10_Search_16x16;
            this.button1.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.button1.Location = new System.Drawing.Point(261, 50);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(44, 21);
            this.button1.TabIndex = 1578;
            this.button1.Text = "F2";
            this.button1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.button1.UseVisualStyleBackColor = true;
            // 
            // tabProdutosAlterados
            // 
            this.tabProdutosAlterados.Controls.Add(this.button6);
            this.tabProdutosAlterados.Controls.Add(this.ctl_secao_id);
            this.tabProdutosAlterados.Controls.Add(this.lblSecao);
            this.tabProdutosAlterados.Controls.Add(this.button3);
            this.tabProdutosAlterados.Controls.Add(this.gridCarga);
            this.tabProdutosAlterados.Location = new System.Drawing.Point(4, 22);
            this.tabProdutosAlterados.Name = "tabProdutosAlterados";
            this.tabProdutosAlterados.Padding = new System.Windows.Forms.Padding(3);
            this.tabProdutosAlterados.Size = new System.Drawing.Size(828, 182);
            this.tabProdutosAlterados.TabIndex = 3;
            this.tabProdutosAlterados.Text = "Produtos Alterados";
            this.tabProdutosAlterados.UseVisualStyleBackColor = true;
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(737, 6);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(88, 40);
            this.button3.TabIndex = 1582;
            this.button3.Text = "Adicionar Todos";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // gridCarga
            // 
            this.gridCarga.AllowUserToAddRows = false;
            this.gridCarga.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridCarga.Location = new System.Drawing.Point(6, 6);
            this.gridCarga.Name = "gridCarga";
            this.gridCarga.Size = new System.Drawing.Size(728, 146);
            this.gridCarga.TabIndex = 240;
            this.gridCarga.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridCarga_CellDoubleClick);
            // 
            // tabPageImpressão
            // 
            this.tabPageImpressão.Controls.Add(this.button4);
            this.tabPageImpressão.Controls.Add(this.ctl_nao_imprimir_preco);
            this.tabPageImpressão.Controls.Add(this.ctl_impressora_gondola);
            this.tabPageImpressão.Controls.Add(this.groupBox1);
            this.tabPageImpressão.Controls.Add(this.lbl_impressora_gondola);
            this.tabPageImpressão.Controls.Add(this.gbLinguagem);
            this.tabPageImpressão.Controls.Add(this.btnImprimir);
            this.tabPageImpressão.Controls.Add(this.ctl_modelo_etiqueta);
            this.tabPageImpressão.Controls.Add(this.label4);
            this.tabPageImpressão.Location = new System.Drawing.Point(4, 22);
            this.tabPageImpressão.Name = "tabPageImpressão";
            this.tabPageImpressão.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageImpressão.Size = new System.Drawing.Size(828, 182);
            this.tabPageImpressão.TabIndex = 2;
            this.tabPageImpressão.Text = "Impressão";
            this.tabPageImpressão.UseVisualStyleBackColor = true;
            // 
            // button4
            // 
            this.button4.Image = ((System.Drawing.Image)(resources.GetObject("button4.Image")));
            this.button4.Location = new System.Drawing.Point(779, 139);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(40, 37);
            this.button4.TabIndex = 1584;
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // ctl_nao_imprimir_preco
            // 
            this.ctl_nao_imprimir_preco.AutoSize = true;
            this.ctl_nao_imprimir_preco.Location = new System.Drawing.Point(18, 159);
            this.ctl_nao_imprimir_preco.Name = "ctl_nao_imprimir_preco";
            this.ctl_nao_imprimir_preco.Size = new System.Drawing.Size(123, 17);
            this.ctl_nao_imprimir_preco.TabIndex = 1583;
            this.ctl_nao_imprimir_preco.Text = "Não imprimir PREÇO";
            this.ctl_nao_imprimir_preco.UseVisualStyleBackColor = true;
            // 
            // ctl_impressora_gondola
            // 
            this.ctl_impressora_gondola.FormattingEnabled = true;
            this.ctl_impressora_gondola.Location = new System.Drawing.Point(152, 79);
            this.ctl_impressora_gondola.Name = "ctl_impressora_gondola";
            this.ctl_impressora_gondola.Size = new System.Drawing.Size(367, 21);
            this.ctl_impressora_gondola.TabIndex = 1578;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ctl_impressora_termica);
            this.groupBox1.Controls.Add(this.ctl_impressao_a4);
            this.groupBox1.Controls.Add(this.ctl_impressao_bobina);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(18, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(427, 40);
            this.groupBox1.TabIndex = 1577;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Tipo de Impressão";
            // 
            // ctl_impressora_termica
            // 
            this.ctl_impressora_termica.AutoSize = true;
            this.ctl_impressora_termica.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_impressora_termica.Location = new System.Drawing.Point(247, 17);
            this.ctl_impressora_termica.Name = "ctl_impressora_termica";
            this.ctl_impressora_termica.Size = new System.Drawing.Size(156, 17);
            this.ctl_impressora_termica.TabIndex = 2;
            this.ctl_impressora_termica.Text = "Bobina(Impressora Térmica)";
            this.ctl_impressora_termica.UseVisualStyleBackColor = true;
            this.ctl_impressora_termica.CheckedChanged += new System.EventHandler(this.ctl_impressora_termica_CheckedChanged);
            // 
            // ctl_impressao_a4
            // 
            this.ctl_impressao_a4.AutoSize = true;
            this.ctl_impressao_a4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_impressao_a4.Location = new System.Drawing.Point(202, 17);
            this.ctl_impressao_a4.Name = "ctl_impressao_a4";
            this.ctl_impressao_a4.Size = new System.Drawing.Size(38, 17);
            this.ctl_impressao_a4.TabIndex = 1;
            this.ctl_impressao_a4.Text = "A4";
            this.ctl_impressao_a4.UseVisualStyleBackColor = true;
            this.ctl_impressao_a4.CheckedChanged += new System.EventHandler(this.ctl_impressao_a4_CheckedChanged);
            // 
            // ctl_impressao_bobina
            // 
            this.ctl_impressao_bobina.AutoSize = true;
            this.ctl_impressao_bobina.Checked = true;
            this.ctl_impressao_bobina.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_impressao_bobina.Location = new System.Drawing.Point(20, 17);
            this.ctl_impressao_bobina.Name = "ctl_impressao_bobina";
            this.ctl_impressao_bobina.Size = new System.Drawing.Size(176, 17);
            this.ctl_impressao_bobina.TabIndex = 0;
            this.ctl_impressao_bobina.TabStop = true;
            this.ctl_impressao_bobina.Text = "Bobina (Impressora de Gôndola)";
            this.ctl_impressao_bobina.UseVisualStyleBackColor = true;
            this.ctl_impressao_bobina.CheckedChanged += new System.EventHandler(this.ctl_impressao_bobina_CheckedChanged);
            // 
            // lbl_impressora_gondola
            // 
            this.lbl_impressora_gondola.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_impressora_gondola.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_impressora_gondola.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_impressora_gondola.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_impressora_gondola.Location = new System.Drawing.Point(18, 79);
            this.lbl_impressora_gondola.Name = "lbl_impressora_gondola";
            this.lbl_impressora_gondola.Size = new System.Drawing.Size(129, 20);
            this.lbl_impressora_gondola.TabIndex = 1575;
            this.lbl_impressora_gondola.Text = "Impressora Gôndola";
            this.lbl_impressora_gondola.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // gbLinguagem
            // 
            this.gbLinguagem.Controls.Add(this.ctl_ZPL);
            this.gbLinguagem.Controls.Add(this.ctl_EZPL);
            this.gbLinguagem.Controls.Add(this.ctl_pplb);
            this.gbLinguagem.Controls.Add(this.ctl_ppla);
            this.gbLinguagem.Location = new System.Drawing.Point(152, 106);
            this.gbLinguagem.Name = "gbLinguagem";
            this.gbLinguagem.Size = new System.Drawing.Size(367, 36);
            this.gbLinguagem.TabIndex = 1574;
            this.gbLinguagem.TabStop = false;
            this.gbLinguagem.Text = "Comunição - Gôndola";
            // 
            // ctl_ZPL
            // 
            this.ctl_ZPL.AutoSize = true;
            this.ctl_ZPL.Location = new System.Drawing.Point(268, 13);
            this.ctl_ZPL.Name = "ctl_ZPL";
            this.ctl_ZPL.Size = new System.Drawing.Size(45, 17);
            this.ctl_ZPL.TabIndex = 3;
            this.ctl_ZPL.Text = "ZPL";
            this.ctl_ZPL.UseVisualStyleBackColor = true;
            this.ctl_ZPL.CheckedChanged += new System.EventHandler(this.ctl_ZPL_CheckedChanged);
            // 
            // ctl_EZPL
            // 
            this.ctl_EZPL.AutoSize = true;
            this.ctl_EZPL.Location = new System.Drawing.Point(189, 13);
            this.ctl_EZPL.Name = "ctl_EZPL";
            this.ctl_EZPL.Size = new System.Drawing.Size(52, 17);
            this.ctl_EZPL.TabIndex = 2;
            this.ctl_EZPL.Text = "EZPL";
            this.ctl_EZPL.UseVisualStyleBackColor = true;
            this.ctl_EZPL.CheckedChanged += new System.EventHandler(this.ctl_EZPL_CheckedChanged);
            // 
            // ctl_pplb
            // 
            this.ctl_pplb.AutoSize = true;
            this.ctl_pplb.Checked = true;
            this.ctl_pplb.Location = new System.Drawing.Point(113, 13);
            this.ctl_pplb.Name = "ctl_pplb";
            this.ctl_pplb.Size = new System.Drawing.Size(52, 17);
            this.ctl_pplb.TabIndex = 1;
            this.ctl_pplb.TabStop = true;
            this.ctl_pplb.Text = "PPLB";
            this.ctl_pplb.UseVisualStyleBackColor = true;
            this.ctl_pplb.CheckedChanged += new System.EventHandler(this.ctl_pplb_CheckedChanged);
            // 
            // ctl_ppla
            // 
            this.ctl_ppla.AutoSize = true;
            this.ctl_ppla.Location = new System.Drawing.Point(46, 13);
            this.ctl_ppla.Name = "ctl_ppla";
            this.ctl_ppla.Size = new System.Drawing.Size(52, 17);
            this.ctl_ppla.TabIndex = 0;
            this.ctl_ppla.Text = "PPLA";
            this.ctl_ppla.UseVisualStyleBackColor = true;
            this.ctl_ppla.CheckedChanged += new System.EventHandler(this.ctl_ppla_CheckedChanged);
            // 
            // btnImprimir
            // 
            this.btnImprimir.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnImprimir.Location = new System.Drawing.Point(666, 44);
            this.btnImprimir.Name = "btnImprimir";
            this.btnImprimir.Size = new System.Drawing.Size(110, 41);
            this.btnImprimir.TabIndex = 1573;
            this.btnImprimir.Text = "Imprimir";
            this.btnImprimir.UseVisualStyleBackColor = true;
            this.btnImprimir.Click += new System.EventHandler(this.btnImprimir_Click);
            // 
            // ctl_modelo_etiqueta
            // 
            this.ctl_modelo_etiqueta.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctl_modelo_etiqueta.FormattingEnabled = true;
            this.ctl_modelo_etiqueta.Items.AddRange(new object[] {
            "Folha A4",
            "Bobina"});
            this.ctl_modelo_etiqueta.Location = new System.Drawing.Point(153, 49);
            this.ctl_modelo_etiqueta.Name = "ctl_modelo_etiqueta";
            this.ctl_modelo_etiqueta.Size = new System.Drawing.Size(366, 21);
            this.ctl_modelo_etiqueta.TabIndex = 1570;
            this.ctl_modelo_etiqueta.SelectedIndexChanged += new System.EventHandler(this.ctl_modelo_etiqueta_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label4.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.label4.Location = new System.Drawing.Point(18, 50);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(129, 20);
            this.label4.TabIndex = 1569;
            this.label4.Text = "Modelo Etiqueta";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tabComando
            // 
            this.tabComando.Controls.Add(this.ctl_tamanho_descricao);
            this.tabComando.Controls.Add(this.label5);
            this.tabComando.Controls.Add(this.ctl_descricao_quebra_linha);
            this.tabComando.Controls.Add(this.ctl_observacao);
            this.tabComando.Location = new System.Drawing.Point(4, 22);
            this.tabComando.Name = "tabComando";
            this.tabComando.Padding = new System.Windows.Forms.Padding(3);
            this.tabComando.Size = new System.Drawing.Size(828, 182);
            this.tabComando.TabIndex = 4;
            this.tabComando.Text = "Comando";
            this.tabComando.UseVisualStyleBackColor = true;
            // 
            // ctl_tamanho_descricao
            // 
            this.ctl_tamanho_descricao.Location = new System.Drawing.Point(750, 17);
            this.ctl_tamanho_descricao.Name = "ctl_tamanho_descricao";
            this.ctl_tamanho_descricao.Size = new System.Drawing.Size(35, 20);
            this.ctl_tamanho_descricao.TabIndex = 115;
            this.ctl_tamanho_descricao.Text = "50";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(625, 17);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(106, 13);
            this.label5.TabIndex = 114;
            this.label5.Text = "Tamanho Descrição:";
            // 
            // ctl_descricao_quebra_linha
            // 
            this.ctl_descricao_quebra_linha.AutoSize = true;
            this.ctl_descricao_quebra_linha.Location = new System.Drawing.Point(632, 43);
            this.ctl_descricao_quebra_linha.Name = "ctl_descricao_quebra_linha";
            this.ctl_descricao_quebra_linha.Size = new System.Drawing.Size(153, 17);
            this.ctl_descricao_quebra_linha.TabIndex = 113;
            this.ctl_descricao_quebra_linha.Text = "Quebrar linha na descrição";
            this.ctl_descricao_quebra_linha.UseVisualStyleBackColor = true;
            // 
            // ctl_observacao
            // 
            this.ctl_observacao.Location = new System.Drawing.Point(3, 3);
            this.ctl_observacao.Name = "ctl_observacao";
            this.ctl_observacao.Size = new System.Drawing.Size(616, 173);
            this.ctl_observacao.TabIndex = 112;
            this.ctl_observacao.Text = "";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.gridEtiquetas);
            this.groupBox2.Location = new System.Drawing.Point(12, 211);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(832, 240);
            this.groupBox2.TabIndex = 181;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Produtos Selecionados p/ Gerar Etiquetas";
            // 
            // lblMensagens
            // 
            this.lblMensagens.BackColor = System.Drawing.Color.Transparent;
            this.lblMensagens.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMensagens.ForeColor = System.Drawing.Color.Red;
            this.lblMensagens.Location = new System.Drawing.Point(9, 447);
            this.lblMensagens.Name = "lblMensagens";
            this.lblMensagens.Size = new System.Drawing.Size(829, 37);
            this.lblMensagens.TabIndex = 182;
            this.lblMensagens.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // button6
            // 
            this.button6.Image = ((System.Drawing.Image)(resources.GetObject("button6.Image")));
            this.button6.Location = new System.Drawing.Point(316, 157);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(30, 23);
            this.button6.TabIndex = 1585;
            this.button6.UseVisualStyleBackColor = true;
            this.button6.Click += new System.EventHandler(this.button6_Click);
            // 
            // ctl_secao_id
            // 
            this.ctl_secao_id.FormattingEnabled = true;
            this.ctl_secao_id.Location = new System.Drawing.Point(56, 157);
            this.ctl_secao_id.Name = "ctl_secao_id";
            this.ctl_secao_id.Size = new System.Drawing.Size(254, 21);
            this.ctl_secao_id.TabIndex = 1584;
            this.ctl_secao_id.SelectedIndexChanged += new System.EventHandler(this.ctl_secao_id_SelectedIndexChanged);
            // 
            // lblSecao
            // 
            this.lblSecao.AutoSize = true;
            this.lblSecao.Location = new System.Drawing.Point(12, 160);
            this.lblSecao.Name = "lblSecao";
            this.lblSecao.Size = new System.Drawing.Size(38, 13);
            this.lblSecao.TabIndex = 1583;
            this.lblSecao.Text = "Seção";
            // 
            // FrmEtiqueta
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(863, 486);
            this.Controls.Add(this.lblMensagens);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.tabPesquisa);
            this.Name = "FrmEtiqueta";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Etiquetas";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmEtiqueta_FormClosing);
            this.Load += new System.EventHandler(this.FrmEtiqueta_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridEtiquetas)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.tabPesquisa.ResumeLayout(false);
            this.tbPageProdutos.ResumeLayout(false);
            this.tbPageProdutos.PerformLayout();
            this.tbPageNotasFiscais.ResumeLayout(false);
            this.tbPageNotasFiscais.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.tabProdutosAlterados.ResumeLayout(false);
            this.tabProdutosAlterados.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridCarga)).EndInit();
            this.tabPageImpressão.ResumeLayout(false);
            this.tabPageImpressão.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gbLinguagem.ResumeLayout(false);
            this.gbLinguagem.PerformLayout();
            this.tabComando.ResumeLayout(false);
            this.tabComando.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
