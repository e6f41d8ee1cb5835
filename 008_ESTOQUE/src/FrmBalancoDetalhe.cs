using System;
using System.Drawing;
using System.Windows.Forms;
using BLL;
using DAO;
using POJOS;
using UTEIS;

namespace ESTOQUE
{
    /// <summary>
    /// Balanço (contagem de estoque): cabeçalho, produtos contados (digitados, importados de arquivo
    /// ou do coletor), zeragem do estoque e entrada das quantidades contadas. Aberto pela lista
    /// FrmBalanco com o código do balanço em Tag.
    /// </summary>
    public class FrmBalancoDetalhe : FORMSPADRAO.FrmCadPadraoDetalhes
    {
        private readonly BalancoBll bll = new BalancoBll();
        private readonly ProdutoBll bllProduto = new ProdutoBll();
        private TextBox ctl_balanco_id, ctl_nome_balanco, ctl_ean, ctl_nome_produto;
        private MaskedTextBox ctl_data_balanco;
        private global::MaskedNumber.MaskedNumber ctl_quantidade;
        private DataGridView gridProdutos;
        private Label lblTotais;
        private Produto produtoAtual;

        public FrmBalancoDetalhe()
        {
            InitializeComponent();
            RegisterFocusEvents(Controls);
            selecionaTexto(Controls);
        }

        private void InitializeComponent()
        {
            ctl_balanco_id = new TextBox { Name = "ctl_balanco_id", Location = new Point(12, 28), Size = new Size(70, 20), ReadOnly = true };
            ctl_data_balanco = new MaskedTextBox { Name = "ctl_data_balanco", Location = new Point(90, 28), Size = new Size(80, 20), Mask = "00/00/0000" };
            ctl_nome_balanco = new TextBox { Name = "ctl_nome_balanco", Location = new Point(178, 28), Size = new Size(450, 20) };
            ctl_ean = new TextBox { Name = "ctl_ean", Location = new Point(12, 76), Size = new Size(120, 20) };
            ctl_nome_produto = new TextBox { Name = "ctl_nome_produto", Location = new Point(140, 76), Size = new Size(320, 20), ReadOnly = true, TabStop = false };
            ctl_quantidade = new global::MaskedNumber.MaskedNumber { Name = "ctl_quantidade", Location = new Point(468, 76), Size = new Size(80, 20), Format = global::MaskedNumber.MaskedNumberFormat.Decimal3Casas, TextAlign = HorizontalAlignment.Right };
            var btnAdicionar = new Button { Text = "Incluir", Location = new Point(556, 73), Size = new Size(72, 25) };
            gridProdutos = new DataGridView { Location = new Point(12, 106), Size = new Size(616, 250), ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
            lblTotais = new Label { Location = new Point(12, 362), Size = new Size(330, 18) };
            var btnImportar = new Button { Text = "Importar arquivo", Location = new Point(348, 358), Size = new Size(90, 25) };
            var btnZerar = new Button { Text = "Zerar estoque", Location = new Point(444, 358), Size = new Size(88, 25) };
            var btnEntrada = new Button { Text = "Dar entrada", Location = new Point(538, 358), Size = new Size(90, 25) };
            Controls.AddRange(new Control[] {
                new Label { Text = "Código", Location = new Point(12, 12), AutoSize = true }, ctl_balanco_id,
                new Label { Text = "Data", Location = new Point(90, 12), AutoSize = true }, ctl_data_balanco,
                new Label { Text = "Descrição", Location = new Point(178, 12), AutoSize = true }, ctl_nome_balanco,
                new Label { Text = "EAN", Location = new Point(12, 60), AutoSize = true }, ctl_ean,
                new Label { Text = "Produto", Location = new Point(140, 60), AutoSize = true }, ctl_nome_produto,
                new Label { Text = "Quantidade", Location = new Point(468, 60), AutoSize = true }, ctl_quantidade, btnAdicionar,
                gridProdutos, lblTotais, btnImportar, btnZerar, btnEntrada });
            ClientSize = new Size(640, 442);
            ctl_ean.Leave += (s, e) => LocalizarProduto();
            btnAdicionar.Click += (s, e) => AdicionarProduto();
            btnImportar.Click += (s, e) => { if (IdBalanco() > 0) { new FrmImportarBalanco(IdBalanco()).ShowDialog(); CarregaProdutos(); } };
            btnZerar.Click += (s, e) => Executa("Zerar o estoque dos produtos deste balanço?", () => bll.zerarEstoqueBalanco(IdBalanco()));
            btnEntrada.Click += (s, e) => Executa("Dar entrada no estoque das quantidades contadas?", () => bll.EntradaBalanco(IdBalanco(), ConfiguracaoSistema.IdLocalEstoqueSaida));
            btnNovo.Click += (s, e) => { UteisForms.limparTextBoxes(this); gridProdutos.DataSource = null; lblTotais.Text = ""; ctl_data_balanco.Text = DateTime.Today.ToString("dd/MM/yyyy"); ctl_nome_balanco.Focus(); };
            btnSalvar.Click += (s, e) => SalvarRegistro();
            btnExcluir.Click += (s, e) => ExcluirRegistro();
            Name = "FrmBalancoDetalhe";
            Text = "Balanço";
            Load += (s, e) =>
            {
                string codigo = Tag?.ToString() ?? "";
                if (codigo != "") LocalizarRegistro(codigo);
                else ctl_data_balanco.Text = DateTime.Today.ToString("dd/MM/yyyy");
            };
        }

        private int IdBalanco()
        {
            int.TryParse(ctl_balanco_id.Text, out int id);
            if (id == 0) MessageBox.Show("Salve o balanço antes!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
            return id;
        }

        private void LocalizarRegistro(string codigo)
        {
            try
            {
                Balanco obj = bll.LocalizarRegistro(codigo);
                if (obj == null) return;
                ctl_balanco_id.Text = obj.balanco_id.ToString();
                ctl_data_balanco.Text = obj.data_balanco?.ToString("dd/MM/yyyy") ?? "";
                ctl_nome_balanco.Text = obj.nome_balanco;
                CarregaProdutos();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void CarregaProdutos()
        {
            if (!int.TryParse(ctl_balanco_id.Text, out int id) || id == 0) return;
            gridProdutos.DataSource = bll.carregaDadosProduto(id);
            lblTotais.Text = "Itens: " + bll.TotalItens(id) + "   Total: " + bll.TotalBalanco(id).ToString("##,###,##0.00");
        }

        private void LocalizarProduto()
        {
            produtoAtual = null;
            ctl_nome_produto.Text = "";
            if (ctl_ean.Text.Trim() == "" || !double.TryParse(ctl_ean.Text.Trim(), out double ean)) return;
            produtoAtual = bllProduto.LocalizarRegistro(ean.ToString("00000000000000"), "ean_principal", UteisEmpresa.IdEmpresa, false);
            if (produtoAtual == null)
                MessageBox.Show("Produto não localizado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
            else
                ctl_nome_produto.Text = produtoAtual.nome_produto;
        }

        private void AdicionarProduto()
        {
            int id = IdBalanco();
            if (id == 0 || produtoAtual == null || ctl_quantidade.Value == 0) return;
            try
            {
                bll.SalvarRegistroProduto(new BalancoProduto
                {
                    balanco_id = id,
                    produto_id = produtoAtual.produto_id,
                    quantidade = ctl_quantidade.Value,
                    preco_custo = produtoAtual.ProdutoCusto?.custo_liquido ?? 0,
                    usuario_cadastro_id = ConfigRetaguarda.IdUsuario
                }, "incluir", Name);
                ctl_ean.Clear();
                ctl_nome_produto.Clear();
                ctl_quantidade.Clear();
                produtoAtual = null;
                CarregaProdutos();
                ctl_ean.Focus();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        private void Executa(string pergunta, Func<bool> acao)
        {
            if (IdBalanco() == 0) return;
            if (MessageBox.Show(pergunta, "Balanço", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
            Cursor = Cursors.WaitCursor;
            bool ok = acao();
            Cursor = Cursors.Default;
            MessageBox.Show(ok ? "Operação concluída." : "A operação não foi concluída.", "Balanço", MessageBoxButtons.OK, ok ? MessageBoxIcon.Information : MessageBoxIcon.Error);
        }

        private void SalvarRegistro()
        {
            if (!DateTime.TryParse(ctl_data_balanco.Text, out DateTime data) || ctl_nome_balanco.Text.Trim() == "")
            {
                MessageBox.Show("Informe a data e a descrição do balanço!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            bool novo = ctl_balanco_id.Text == "";
            var obj = new Balanco
            {
                balanco_id = novo ? 0 : Convert.ToInt32(ctl_balanco_id.Text),
                data_balanco = data,
                nome_balanco = ctl_nome_balanco.Text.Trim(),
                empresa_id = UteisEmpresa.IdEmpresa,
                usuario_cadastro_id = ConfigRetaguarda.IdUsuario,
                usuario_alteracao_id = ConfigRetaguarda.IdUsuario,
                data_ultima_alteracao = UteisForms.DataServidor()
            };
            try
            {
                MsgErroException.MensagemException = "";
                if (bll.SalvarRegistro(obj, novo ? "incluir" : "alterar", this, Name) && novo)
                    ctl_balanco_id.Text = ConfigRetaguarda.IdBalanco.ToString();
            }
            catch (Exception ex)
            {
                MessageBox.Show(MsgErroException.MensagemException + "\n" + (MsgErroException.MensagemException == "" ? ex.Message : ""), "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        private void ExcluirRegistro()
        {
            if (ctl_balanco_id.Text == "") return;
            if (MessageBox.Show("Confirma a exclusão do Registro " + ctl_balanco_id.Text + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) != DialogResult.Yes)
                return;
            try
            {
                DateTime.TryParse(ctl_data_balanco.Text, out DateTime data);
                if (bll.ExcluirRegistro(new Balanco { balanco_id = Convert.ToInt32(ctl_balanco_id.Text), data_balanco = data, usuario_alteracao_id = ConfigRetaguarda.IdUsuario }, Name))
                {
                    UteisForms.limparTextBoxes(this);
                    gridProdutos.DataSource = null;
                    lblTotais.Text = "";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }
    }
}
