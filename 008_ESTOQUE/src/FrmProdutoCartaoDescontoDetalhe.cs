/*
 * Edits one product card-discount record: a non-empty form Tag loads an existing record by id,
 * otherwise the form starts blank for a new one. The product can be chosen by code, by EAN or
 * through a search dialog. The product's current sale price feeds two linked fields: editing the
 * discount percent recomputes the discounted price, and leaving the discounted price recomputes
 * the percent. Loading is a chain of TextChanged events: setting the record id loads the record,
 * whose product code loads the product, and only then is the percent written, so the discounted
 * price uses the loaded sale price.
 */
using POJOS;
using DAO;
using UTEIS;
using System;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using BLL;

namespace ESTOQUE
{
    public partial class FrmProdutoCartaoDescontoDetalhe : FORMSPADRAO.FrmCadPadraoDetalhes
    {
        /// <summary>
        /// One instance serves every lookup, save and delete on this form.
        /// </summary>
        readonly ProdutoCartaoDescontoBLL bll = new ProdutoCartaoDescontoBLL();

        public FrmProdutoCartaoDescontoDetalhe()
        {
            InitializeComponent();
            // Both calls receive the control collection built by InitializeComponent, so they must
            // run after it.
            RegisterFocusEvents(Controls);
            selecionaTexto(Controls);
        }

        private void FrmProdutoCartaoDescontoDetalhe_Load(object sender, EventArgs e)
        {
            UteisForms.configurarCampos("produto_cartao_desconto", this);

            // A null Tag is treated like an empty one and leads to a blank new record.
            string parametro = Tag?.ToString() ?? "";
            if (parametro != "")
            {
                // Setting the text fires ctl_produto_cartao_desconto_id_TextChanged, which loads
                // the record; the return skips the blank-record reset.
                ctl_produto_cartao_desconto_id.Text = parametro;
                return;
            }
            btnNovo_Click(null, null);
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            UteisForms.limparTextBoxes(this);
            ctl_produto_id.Focus();
            // Quantity defaults to 1 after the fields are cleared.
            ctl_quantidade_item.Text = "1";
        }

        private void ctl_produto_id_TextChanged(object sender, EventArgs e)
        {
            // An empty code is skipped, so clearing the field does not query for a product.
            if (ctl_produto_id.Text != "")
            {
                LocalizarProduto();
            }
        }

        private void LocalizarProduto()
        {
            try
            {
                string pesquisa = ctl_produto_id.Text;
                Produto pojo = new Produto();

                // If no product matches, the name, EAN and price fields keep their previous
                // values.
                pojo = bll.LocalizarProduto(pesquisa, "produto_id");

                if (pojo != null)
                {
                    ctl_nome_produto.Text = pojo.nome_produto;
                    ctl_ean_principal.Text = pojo.ean_principal;
                    // The percent field's TextChanged reads this price, so it must be filled
                    // before the percent is set.
                    ctl_preco_venda.Text = pojo.ProdutoCusto.preco_venda.ToString();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ctl_nome_produto_KeyDown(object sender, KeyEventArgs e)
        {
            // F2 always opens the search; Enter opens it only when no product code has been
            // entered yet.
            if (e.KeyCode == Keys.F2)
            {
                carregaPesquisaProduto();
            }

            if (e.KeyCode == Keys.Enter)
            {
                if (ctl_produto_id.Text == "")
                {
                    carregaPesquisaProduto();
                }
            }
        }

        private void carregaPesquisaProduto()
        {
            // Maps each caption shown in the search dialog to the column it searches.
            Hashtable colunas = new Hashtable
            {
                { "Código", "produto_id" },
                { "EAN", "ean_principal" },
                { "Descrição", "nome_produto" }
            };

            FormataColunaDataGrid bojetoFormato = null;
            List<FormataColunaDataGrid> colunasGrid = new List<FormataColunaDataGrid>();

            // Column layout for the result grid, one entry per selected column; only the Id column
            // sets the alignment flag.
            bojetoFormato = new FormataColunaDataGrid();
            bojetoFormato.NomeColuna = "Id";
            bojetoFormato.TamanhoColuna = "90";
            bojetoFormato.FormatoColuna = "";
            bojetoFormato.InvisivelColuna = "";
            bojetoFormato.TravarColuna = "";
            bojetoFormato.AlinharColuna = "X";
            colunasGrid.Add(bojetoFormato);

            bojetoFormato = new FormataColunaDataGrid();
            bojetoFormato.NomeColuna = "EAN";
            bojetoFormato.TamanhoColuna = "130";
            bojetoFormato.FormatoColuna = "";
            bojetoFormato.InvisivelColuna = "";
            bojetoFormato.TravarColuna = "";
            bojetoFormato.AlinharColuna = "";
            colunasGrid.Add(bojetoFormato);

            bojetoFormato = new FormataColunaDataGrid();
            bojetoFormato.NomeColuna = "Descrição";
            bojetoFormato.TamanhoColuna = "400";
            bojetoFormato.FormatoColuna = "";
            bojetoFormato.InvisivelColuna = "";
            bojetoFormato.TravarColuna = "";
            bojetoFormato.AlinharColuna = "";
            colunasGrid.Add(bojetoFormato);

            string sql = " SELECT produto_id , ean_principal, nome_produto FROM produto  (NOLOCK) ";

            // The dialog opens seeded with the current name text as the search term.
            FORMSPADRAO.FrmPesquisaPadrao frmp = new FORMSPADRAO.FrmPesquisaPadrao("FrmNfEntradaItens", "detalhe", colunas, ctl_nome_produto.Text, "Código Produto", "produto", colunasGrid, sql, "Descrição", "nome_produto", 0, "R", "", true);
            frmp.ShowDialog();

            // After the modal dialog closes, the chosen code is read from shared static state;
            // assigning it fires ctl_produto_id_TextChanged, which loads the product.
            ctl_produto_id.Text = ConfiguracaoSistema.CodigoSelecionado;
            ctl_nome_produto.Focus();
        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {
            if (SalvarRegistro())
            {
                UteisForms.limparTextBoxes(this);
                // The id box is enabled after a successful save so another id can be typed.
                ctl_produto_cartao_desconto_id.Enabled = true;
                ctl_produto_id.Focus();
            }
        }

        private bool SalvarRegistro()
        {
            ProdutoCartaoDesconto pojo = new ProdutoCartaoDesconto();

            string fTipoSalvar = null;
            bool fRetorno = false;

            if (MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                try
                {
                    // An empty id means insert; otherwise the record is updated and the id must
                    // parse as an int, or the exception is caught below.
                    if (string.IsNullOrEmpty(ctl_produto_cartao_desconto_id.Text))
                    {
                        fTipoSalvar = "incluir";
                    }
                    else
                    {
                        fTipoSalvar = "alterar";
                        pojo.produto_cartao_desconto_id = int.Parse(ctl_produto_cartao_desconto_id.Text);
                    }

                    pojo.nome_produto = ctl_nome_produto.Text;
                    pojo.produto_id = Convert.ToInt32(ctl_produto_id.Text);
                    pojo.quantidade_maxima = ctl_quantidade_item.Value;
                    pojo.percentual_desconto = ctl_percentual_desconto.Value;

                    // Cleared before the call so the catch block can tell whether the data layer
                    // left its own message; when it did, that message is shown in place of
                    // ex.Message.
                    DAO.MsgErroException.MensagemException = "";

                    fRetorno = bll.SalvarRegistro(pojo, fTipoSalvar, this, Name);
                }
                catch (Exception ex)
                {
                    string msg = "";
                    if (DAO.MsgErroException.MensagemException == "")
                        msg = ex.Message;

                    MessageBox.Show(DAO.MsgErroException.MensagemException + "\n" + msg, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            // Returns false when the user answers No or when saving throws.
            return fRetorno;
        }

        private void ctl_produto_cartao_desconto_id_TextChanged(object sender, EventArgs e)
        {
            LocalizarRegistro();
        }

        private void LocalizarRegistro()
        {
            // Tag is "0" while loading and becomes "" only when loading finishes without an
            // exception.
            ctl_produto_cartao_desconto_id.Tag = "0";
            try
            {
                string fParametroPesquisa = ctl_produto_cartao_desconto_id.Text;
                ProdutoCartaoDesconto pojo = null;

                UteisForms.limparTextBoxes(this);

                pojo = bll.LocalizarRegistro(fParametroPesquisa);

                if (pojo != null)
                {
                    // Order matters: the product code fires the product lookup that fills the sale
                    // price, and only then does setting the percent compute the discounted price
                    // from it.
                    ctl_produto_id.Text = pojo.produto_id.ToString();
                    ctl_quantidade_item.Text = pojo.quantidade_maxima.ToString();
                    ctl_percentual_desconto.Text = pojo.percentual_desconto.ToString();
                }

                ctl_produto_cartao_desconto_id.Tag = "";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ctl_produto_cartao_desconto_id_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Lets through only digits, the comma and backspace (char 8); every other key is
            // swallowed.
            if (!Char.IsDigit(e.KeyChar) & (e.KeyChar != ',') & (e.KeyChar != 8))
            {
                e.Handled = true;
            }
        }

        private void btnExcluir_Click(object sender, EventArgs e)
        {
            // Deletion runs only when a record id is present.
            if (ctl_produto_cartao_desconto_id.Text != "")
            {
                excluirRegistro();
            }
        }

        private void excluirRegistro()
        {
            try
            {
                if (MessageBox.Show(String.Concat("Confirma a exclusão do Registro ", ctl_produto_cartao_desconto_id.Text, " ? "), "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    ProdutoCartaoDesconto pojo = new ProdutoCartaoDesconto();

                    // A non-numeric id throws here and is shown by the catch block.
                    pojo.produto_cartao_desconto_id = Convert.ToInt32(ctl_produto_cartao_desconto_id.Text);
                    pojo.nome_produto = ctl_nome_produto.Text;

                    if (bll.ExcluirRegistro(pojo, Name))
                    {
                        UteisForms.limparTextBoxes(this);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ctl_percentual_desconto_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Enter moves focus to the save button rather than saving directly.
                btnSalvar.Focus();
            }
        }

        private void ctl_ean_principal_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Clearing the code first means an EAN with no match leaves no previous product
                // code behind.
                ctl_produto_id.Text = "";

                string eanDigitado = "";
                Produto pojo = null;

                if (ctl_ean_principal.Text == "")
                    return;

                try
                {
                    // Pads the number to 14 digits to match the stored EAN, e.g. 789123 becomes
                    // 00000000789123; non-numeric text throws and is shown below.
                    eanDigitado = Convert.ToDouble(ctl_ean_principal.Text).ToString("00000000000000");

                    pojo = bll.LocalizarProduto(eanDigitado, "ean_principal");

                    if (pojo != null)
                    {
                        ctl_produto_id.Text = pojo.produto_id.ToString();
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void ctl_preco_venda_desconto_Leave(object sender, EventArgs e)
        {
            // The discount amount is price minus discounted price, e.g. 10,00 − 8,00 = 2,00,
            // passed with the price to calculaPercentual.
            decimal descontoValor = ctl_preco_venda.Value - ctl_preco_venda_desconto.Value;

            //Calcular o percentual de desconto
            ctl_percentual_desconto.Text = UteisForms.calculaPercentual(ctl_preco_venda.Value, descontoValor).ToString();
        }

        private void ctl_percentual_desconto_TextChanged(object sender, EventArgs e)
        {
            // Runs on every percent change, including those written by the Leave handler above, so
            // the discounted price is rewritten from the percent each time.
            decimal valor = UteisForms.calculaValor(ctl_preco_venda.Value, ctl_percentual_desconto.Value);
            ctl_preco_venda_desconto.Text = (ctl_preco_venda.Value - valor).ToString();
        }
    }
}
