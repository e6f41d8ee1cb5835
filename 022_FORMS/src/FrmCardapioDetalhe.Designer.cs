namespace FORMS
{
    partial class FrmCardapioDetalhe
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>A labelled field at (x, y): label 110 wide, then the control.</summary>
        private void Campo(string texto, System.Windows.Forms.Control controle, string nome, int x, int y, int largura)
        {
            this.Controls.Add(new System.Windows.Forms.Label { Text = texto, Location = new System.Drawing.Point(x, y + 3), Size = new System.Drawing.Size(105, 20), TextAlign = System.Drawing.ContentAlignment.MiddleRight });
            controle.Name = nome;
            controle.Location = new System.Drawing.Point(x + 110, y);
            controle.Size = new System.Drawing.Size(largura, 20);
            this.Controls.Add(controle);
        }

        private static System.Windows.Forms.DataGridViewTextBoxColumn Coluna(string nome, string titulo, int largura, bool somenteLeitura)
        {
            return new System.Windows.Forms.DataGridViewTextBoxColumn { Name = nome, HeaderText = titulo, Width = largura, ReadOnly = somenteLeitura };
        }

        private void InitializeComponent()
        {
            this.ctl_cardapio_id = new System.Windows.Forms.TextBox();
            this.ctl_ean = new System.Windows.Forms.TextBox();
            this.ctl_nome_cardapio = new System.Windows.Forms.TextBox();
            this.ctl_grupo_id = new System.Windows.Forms.ComboBox();
            this.ctl_subgrupo_id = new System.Windows.Forms.ComboBox();
            this.ctl_categoria_id = new System.Windows.Forms.ComboBox();
            this.ctl_unidade_medida_id = new System.Windows.Forms.ComboBox();
            this.ctl_tamanho = new System.Windows.Forms.ComboBox();
            this.ctl_preco_venda = new MaskedNumber.MaskedNumber();
            this.ctl_comissao_guia = new MaskedNumber.MaskedNumber();
            this.ctl_comissao_garcon = new MaskedNumber.MaskedNumber();
            this.ctl_paga_comissao_guia = new System.Windows.Forms.CheckBox();
            this.ctl_permite_alteracao_preco_venda = new System.Windows.Forms.CheckBox();
            this.gridCardapioProduto = new System.Windows.Forms.DataGridView();
            this.btnAdicionarProduto = new System.Windows.Forms.Button();
            this.btnRemoverProduto = new System.Windows.Forms.Button();
            this.ctl_impressora_id = new System.Windows.Forms.ComboBox();
            this.gridCardapioImpressora = new System.Windows.Forms.DataGridView();
            this.btnAdicionarImpressora = new System.Windows.Forms.Button();
            this.btnRemoverImpressora = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.gridCardapioProduto)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridCardapioImpressora)).BeginInit();
            this.SuspendLayout();
            // 
            // fields
            // 
            Campo("Código", this.ctl_cardapio_id, "ctl_cardapio_id", 5, 10, 60);
            Campo("EAN", this.ctl_ean, "ctl_ean", 300, 10, 150);
            Campo("Descrição", this.ctl_nome_cardapio, "ctl_nome_cardapio", 5, 38, 445);
            Campo("Grupo", this.ctl_grupo_id, "ctl_grupo_id", 5, 66, 180);
            Campo("SubGrupo", this.ctl_subgrupo_id, "ctl_subgrupo_id", 300, 66, 180);
            Campo("Categoria", this.ctl_categoria_id, "ctl_categoria_id", 5, 94, 180);
            Campo("Unidade", this.ctl_unidade_medida_id, "ctl_unidade_medida_id", 300, 94, 180);
            Campo("Tamanho", this.ctl_tamanho, "ctl_tamanho", 5, 122, 80);
            Campo("Preço Venda", this.ctl_preco_venda, "ctl_preco_venda", 300, 122, 100);
            Campo("Comissão Guia", this.ctl_comissao_guia, "ctl_comissao_guia", 5, 150, 80);
            Campo("Comissão Garçom", this.ctl_comissao_garcon, "ctl_comissao_garcon", 300, 150, 80);
            this.ctl_cardapio_id.Enabled = false;
            this.ctl_cardapio_id.TextChanged += new System.EventHandler(this.ctl_cardapio_id_TextChanged);
            this.ctl_tamanho.Items.AddRange(new object[] { "P", "M", "G" });
            this.ctl_preco_venda.Format = global::MaskedNumber.MaskedNumberFormat.Money;
            this.ctl_comissao_guia.Format = global::MaskedNumber.MaskedNumberFormat.Percent;
            this.ctl_comissao_garcon.Format = global::MaskedNumber.MaskedNumberFormat.Percent;
            this.ctl_paga_comissao_guia.Text = "Paga comissão ao guia";
            this.ctl_paga_comissao_guia.Location = new System.Drawing.Point(115, 178);
            this.ctl_paga_comissao_guia.AutoSize = true;
            this.ctl_permite_alteracao_preco_venda.Text = "Permite alterar o preço de venda";
            this.ctl_permite_alteracao_preco_venda.Location = new System.Drawing.Point(410, 178);
            this.ctl_permite_alteracao_preco_venda.AutoSize = true;
            // 
            // gridCardapioProduto
            // 
            this.gridCardapioProduto.AllowUserToAddRows = false;
            this.gridCardapioProduto.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                Coluna("produto_id", "Produto", 70, false), Coluna("nome_produto", "Descrição", 220, true), Coluna("quantidade", "Quantidade", 80, false),
                Coluna("preco_venda", "Preço Venda", 80, false), Coluna("pizza", "Pizza (S/N)", 70, false), Coluna("preco_venda_produto", "Preço do Produto (S/N)", 110, false) });
            this.gridCardapioProduto.Location = new System.Drawing.Point(10, 205);
            this.gridCardapioProduto.Name = "gridCardapioProduto";
            this.gridCardapioProduto.Size = new System.Drawing.Size(680, 150);
            this.btnAdicionarProduto.Text = "Adicionar Produto";
            this.btnAdicionarProduto.Location = new System.Drawing.Point(700, 205);
            this.btnAdicionarProduto.Size = new System.Drawing.Size(120, 25);
            this.btnAdicionarProduto.Click += new System.EventHandler(this.btnAdicionarProduto_Click);
            this.btnRemoverProduto.Text = "Remover Produto";
            this.btnRemoverProduto.Location = new System.Drawing.Point(700, 235);
            this.btnRemoverProduto.Size = new System.Drawing.Size(120, 25);
            this.btnRemoverProduto.Click += new System.EventHandler(this.btnRemoverProduto_Click);
            // 
            // gridCardapioImpressora
            // 
            Campo("Impressora", this.ctl_impressora_id, "ctl_impressora_id", 5, 365, 220);
            this.ctl_impressora_id.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.gridCardapioImpressora.AllowUserToAddRows = false;
            this.gridCardapioImpressora.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                Coluna("impressora_id", "Código", 70, true), Coluna("nome_impressora", "Impressora", 300, true) });
            this.gridCardapioImpressora.Location = new System.Drawing.Point(10, 393);
            this.gridCardapioImpressora.Name = "gridCardapioImpressora";
            this.gridCardapioImpressora.Size = new System.Drawing.Size(680, 110);
            this.btnAdicionarImpressora.Text = "Adicionar Impressora";
            this.btnAdicionarImpressora.Location = new System.Drawing.Point(340, 363);
            this.btnAdicionarImpressora.Size = new System.Drawing.Size(130, 25);
            this.btnAdicionarImpressora.Click += new System.EventHandler(this.btnAdicionarImpressora_Click);
            this.btnRemoverImpressora.Text = "Remover";
            this.btnRemoverImpressora.Location = new System.Drawing.Point(700, 393);
            this.btnRemoverImpressora.Size = new System.Drawing.Size(125, 25);
            this.btnRemoverImpressora.Click += new System.EventHandler(this.btnRemoverImpressora_Click);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.ctl_paga_comissao_guia, this.ctl_permite_alteracao_preco_venda, this.gridCardapioProduto, this.btnAdicionarProduto,
                this.btnRemoverProduto, this.gridCardapioImpressora, this.btnAdicionarImpressora, this.btnRemoverImpressora });
            // 
            // FrmCardapioDetalhe
            // 
            this.btnNovo.Click += new System.EventHandler(this.btnNovo_Click);
            this.btnSalvar.Click += new System.EventHandler(this.btnSalvar_Click);
            this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
            this.panel1.Location = new System.Drawing.Point(1, 515);
            this.ClientSize = new System.Drawing.Size(830, 567);
            this.Name = "FrmCardapioDetalhe";
            this.Text = "Cardápio";
            this.Load += new System.EventHandler(this.FrmCardapioDetalhe_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridCardapioProduto)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridCardapioImpressora)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox ctl_cardapio_id;
        private System.Windows.Forms.TextBox ctl_ean;
        private System.Windows.Forms.TextBox ctl_nome_cardapio;
        private System.Windows.Forms.ComboBox ctl_grupo_id;
        private System.Windows.Forms.ComboBox ctl_subgrupo_id;
        private System.Windows.Forms.ComboBox ctl_categoria_id;
        private System.Windows.Forms.ComboBox ctl_unidade_medida_id;
        private System.Windows.Forms.ComboBox ctl_tamanho;
        private MaskedNumber.MaskedNumber ctl_preco_venda;
        private MaskedNumber.MaskedNumber ctl_comissao_guia;
        private MaskedNumber.MaskedNumber ctl_comissao_garcon;
        private System.Windows.Forms.CheckBox ctl_paga_comissao_guia;
        private System.Windows.Forms.CheckBox ctl_permite_alteracao_preco_venda;
        private System.Windows.Forms.DataGridView gridCardapioProduto;
        private System.Windows.Forms.Button btnAdicionarProduto;
        private System.Windows.Forms.Button btnRemoverProduto;
        private System.Windows.Forms.ComboBox ctl_impressora_id;
        private System.Windows.Forms.DataGridView gridCardapioImpressora;
        private System.Windows.Forms.Button btnAdicionarImpressora;
        private System.Windows.Forms.Button btnRemoverImpressora;
    }
}
