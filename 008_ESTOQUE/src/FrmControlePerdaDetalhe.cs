/*
 * Edits one loss or exchange record on a detail form. Changing the id box loads the stored record
 * through ControlePerdaBll and copies its fields into the controls. Saving reads the controls back
 * into a ControlePerda and sends it to the same BLL as "incluir" or "alterar". Product and
 * supplier codes are looked up on each text change to fill the name labels, and F2 opens
 * FrmPesquisaPadrao, whose result comes back through ConfiguracaoSistema.CodigoSelecionado.
 * Writing a product code also overwrites the supplier code, so the order in which fields are set
 * matters.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using FORMSPADRAO;
using System.Windows.Forms;
using BLL;
using POJOS;
using DAO;
using DB;
using UTEIS;
using System.Data.SqlClient;

namespace ESTOQUE
{
    public partial class FrmControlePerdaDetalhe : FrmCadPadraoDetalhes
    {
        /// <summary>
        /// Handles the loss records: loads them by id, saves them and deletes them.
        /// </summary>
        readonly ControlePerdaBll bll = new ControlePerdaBll();
        /// <summary>
        /// Used only by the EAN lookup in ctl_ean_KeyDown; the product-code lookup goes to
        /// ProdutoDAO directly.
        /// </summary>
        readonly ProdutoBll bllProduto = new ProdutoBll();
        public FrmControlePerdaDetalhe()
        {
            InitializeComponent();
            // Both helpers walk this.Controls, which is filled only by InitializeComponent, so
            // they must be called after it.
            RegisterFocusEvents(this.Controls);
            selecionaTexto(this.Controls);
        }

        /// <summary>
        /// Runs on every text change of the id box. It clears the form and, when the BLL finds a
        /// record for the typed id, refills every field from it.
        /// </summary>
        private void LocalizarRegistro()
        {
            // Tag holds "0" while the record loads and is set to "" once loading finishes without
            // an exception.
            ctl_controle_perda_id.Tag = "0";
            try
            {
                // The id is read before limparTextBoxes clears the form, so the key the user typed
                // is kept in the local variable.
                string Id = ctl_controle_perda_id.Text;
                ctl_baixado.Visible = false;
                ControlePerda Pojo = null;
                UteisForms.limparTextBoxes(this);
                // Starts from the "no record" state: the stock-posting box can be edited and
                // ctl_baixado is hidden.
                ctl_baixar_estoque.Enabled = true;

                Pojo = bll.LocalizarRegistro(Id);

                // A null result leaves the form cleared, as if a new record were being typed.
                if (Pojo != null)
                {

                    ctl_baixado.Visible = true;
                    // For a stored record the stock-posting choice is shown but locked, and the
                    // exchange-done box becomes visible.
                    ctl_baixar_estoque.Enabled = false;
                    // Setting the product code fires buscaProduto, which fills the name and EAN
                    // and writes the product's own supplier code. The next line then replaces that
                    // code with the supplier stored on the record, so these two lines must stay in
                    // this order.
                    this.ctl_produto_id.Text = Pojo.produto_id.ToString();
                    this.ctl_fornecedor_id.Text = Pojo.fornecedor_id.ToString();
                    this.ctl_observacao.Text = Pojo.observacao;
                    this.ctl_quandidade.Text = Pojo.quantidade.ToString();

                    // Only the exact flag "S" checks the box; any other value, null included,
                    // leaves it unchecked.
                    if (Pojo.consolida_estoque == "S") { ctl_baixar_estoque.Checked = true; } else { ctl_baixar_estoque.Checked = false; }
                    if (Pojo.baixado == "S") { ctl_baixado.Checked = true; } else { ctl_baixado.Checked = false; }

                    this.ctl_data.Text = Pojo.data.ToString();

                    // motivo_id is stored as the combo's list index (0 PERDA through 4 CONSUMO).
                    // Reordering the designer items would change the meaning of records already
                    // saved.
                    ctl_motivo_id.SelectedIndex = Pojo.motivo_id;

                }

                ctl_controle_perda_id.Tag = "";
            }
            catch (Exception ex)
            {

                // On error the message is shown and the form keeps whatever was filled before the
                // exception.
                MessageBox.Show(ex.Message);
            }
        }

        private void FrmCestDetalhe_Activated(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Prepares a new record. It clears the form, stamps the server date, and disables the id
        /// box so that no lookup fires while typing.
        /// </summary>
        private void btnNovo_Click(object sender, EventArgs e)
        {
            UteisForms.limparTextBoxes(this);
            ctl_data.Text = UteisForms.DataServidor().ToString();
            ctl_controle_perda_id.Enabled = false;
            ctl_baixar_estoque.Enabled = true;
            ctl_produto_id.Focus();
        }

        /// <summary>
        /// Returns true only when the user answers Yes and bll.SalvarRegistro returns true.
        /// Answering No returns false and changes nothing.
        /// </summary>
        private bool SalvarRegistro()
        {

            ControlePerda pojo = new ControlePerda();
            string rotina = null;
            bool retorno = false;

            if (MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!",
                MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {

                // An empty id means a new record. ctl_baixado is forced off so that a new record
                // always saves baixado as "N".
                if (string.IsNullOrEmpty(ctl_controle_perda_id.Text))
                {
                    rotina = "incluir";
                    ctl_baixado.Checked = false;
                }
                else
                {
                    rotina = "alterar";
                    // The change date, the changing user and the id are filled only for updates.
                    pojo.data_ultima_alteracao = UteisForms.DataServidor();
                    pojo.usuario_alteracao_id = ConfigRetaguarda.IdUsuario;
                    pojo.controle_perda_id = int.Parse(ctl_controle_perda_id.Text);
                }

                // A date that UteisForms.IsDate rejects, including an empty mask, is saved as
                // null.
                if (UteisForms.IsDate(ctl_data.Text)) pojo.data = Convert.ToDateTime(ctl_data.Text); else pojo.data = null;
                // These conversions run outside the try, so an empty or non-numeric product or
                // supplier code throws out of this method instead of showing the dialog below.
                pojo.produto_id = Convert.ToInt32(ctl_produto_id.Text);
                pojo.fornecedor_id = Convert.ToInt32(ctl_fornecedor_id.Text);
                pojo.observacao = ctl_observacao.Text;
                // Stock moves are booked against the configured output stock location.
                pojo.local_estoque_id = ConfiguracaoSistema.IdLocalEstoqueSaida;

                pojo.empresa_id = UteisEmpresa.IdEmpresa;


                // The checkbox states become "S"/"N" flags. For example, a checked "Baixar
                // Estoque" gives consolida_estoque = "S".
                string Baixa = "N";
                if (ctl_baixar_estoque.Checked) { Baixa = "S"; }
                string Baixado = "N";
                if (ctl_baixado.Checked) { Baixado = "S"; }

                pojo.quantidade = ctl_quandidade.Value;
                pojo.consolida_estoque = Baixa;
                pojo.baixado = Baixado;

                // If no reason is selected, SelectedIndex is -1 and that value is saved.
                pojo.motivo_id = ctl_motivo_id.SelectedIndex;

                pojo.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;
                // The shared DAO message is reset first, so any text it holds after the call comes
                // from this save.
                DAO.MsgErroException.MensagemException = "";
                try
                {
                    retorno = bll.SalvarRegistro(pojo, rotina, this, this.Name);

                }
                catch (Exception e)
                {
                    string errMsg = "";
                    // If the DAO left a message, only that message is shown; otherwise the
                    // exception text follows an empty first line, for example "\nTimeout".
                    if (DAO.MsgErroException.MensagemException == "")
                    { errMsg = e.Message; }
                    MessageBox.Show(DAO.MsgErroException.MensagemException + "\n" + errMsg, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            return retorno;
        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {
            // After a successful save the form is cleared and the id box is re-enabled and
            // focused, ready for the next lookup.
            if (SalvarRegistro())
            {
                UteisForms.limparTextBoxes(this);
                ctl_controle_perda_id.Enabled = true;
                ctl_controle_perda_id.Focus();
            }
        }

        /// <summary>
        /// The caller passes the record id in Tag. Writing it into the id box fires
        /// LocalizarRegistro; with no id the form starts a new record.
        /// </summary>
        private void FrmCestDetalhe_Load(object sender, EventArgs e)
        {

            carregaCategoria();
            UteisForms.configurarCampos("cest", this);
            // A null Tag is treated the same as an empty one.
            string codigo = Tag?.ToString() ?? "";
            if (codigo != "")
            {
                ctl_controle_perda_id.Text = codigo;
            }
            else
            {
                btnNovo_Click(null, null);
            }

            ctl_produto_id.Focus();
        }

        private void carregaCategoria()
        {

        }

        private void btnExcluir_Click(object sender, EventArgs e)
        {
            // Deleting is skipped when no record id is shown.
            if (!(ctl_controle_perda_id.Text == ""))
            {
                this.excluirRegistro();
            }
        }

        /// <summary>
        /// Sends the id, the user, the quantity and the stock-posting flag to the BLL, then clears
        /// the form. This runs without a try, so an error from the BLL reaches the click event.
        /// </summary>
        private void excluirRegistro()
        {
            if (MessageBox.Show("Confirma a exclusão do Registro " + ctl_controle_perda_id.Text + " ? ", "Excluir registro !",
                MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                ControlePerda pojo = new ControlePerda();
                pojo.controle_perda_id = Convert.ToInt32(ctl_controle_perda_id.Text);
                pojo.usuario_alteracao_id = ConfigRetaguarda.IdUsuario;


                string Baixa = "N";
                if (ctl_baixar_estoque.Checked) { Baixa = "S"; }


                pojo.quantidade = ctl_quandidade.Value;
                pojo.consolida_estoque = Baixa;

                bll.ExcluirRegistro(pojo, this.Name);
                UteisForms.limparTextBoxes(this);
            }

        }
        /// <summary>
        /// Lets through digits, comma and backspace (char 8), and swallows every other typed key.
        /// Pasted text does not go through KeyPress.
        /// </summary>
        private void ctl_cest_id_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Permite apenas dígitos
            // Permite a vírgula
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar != ',' && e.KeyChar != 08)
            {
                e.Handled = true;
            }

        }

        private void ctl_cest_id_TextChanged(object sender, EventArgs e)
        {
            // Each keystroke in the id box causes a new database lookup.
            LocalizarRegistro();
        }

        private void ctl_produto_id_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                carregaPesquisaProduto();
            }
        }

        /// <summary>
        /// Builds the product search dialog. FiltroItens maps each search caption to its SQL
        /// column, and ColNomeTamanho sets each grid column's width and format.
        /// </summary>
        private void carregaPesquisaProduto()
        {

            FormataColunaDataGrid colunasdatagrid;
            List<FormataColunaDataGrid> ColNomeTamanho = new List<FormataColunaDataGrid>();

            Hashtable FiltroItens = new Hashtable();
            FiltroItens.Add("Código", "P.produto_id");
            FiltroItens.Add("EAN", "P.ean_principal");
            FiltroItens.Add("Descrição", "P.nome_produto");
            FiltroItens.Add("NCM", "P.ncm");
            FiltroItens.Add("Referência", "P.referencia");
            FiltroItens.Add("Pr.Venda", "PC.preco_venda");

            colunasdatagrid = new FormataColunaDataGrid();
            colunasdatagrid.NomeColuna = "Código";
            colunasdatagrid.TamanhoColuna = "60";
            colunasdatagrid.FormatoColuna = "";
            colunasdatagrid.InvisivelColuna = "";
            colunasdatagrid.TravarColuna = "";
            colunasdatagrid.AlinharColuna = "X";
            ColNomeTamanho.Add(colunasdatagrid);

            colunasdatagrid = new FormataColunaDataGrid();
            colunasdatagrid.NomeColuna = "EAN";
            colunasdatagrid.TamanhoColuna = "120";
            colunasdatagrid.FormatoColuna = "";
            colunasdatagrid.InvisivelColuna = "";
            colunasdatagrid.TravarColuna = "";
            colunasdatagrid.AlinharColuna = "";
            ColNomeTamanho.Add(colunasdatagrid);

            colunasdatagrid = new FormataColunaDataGrid();
            colunasdatagrid.NomeColuna = "Descrição";
            colunasdatagrid.TamanhoColuna = "300";
            colunasdatagrid.FormatoColuna = "";
            colunasdatagrid.InvisivelColuna = "";
            colunasdatagrid.TravarColuna = "";
            colunasdatagrid.AlinharColuna = "";
            ColNomeTamanho.Add(colunasdatagrid);

            colunasdatagrid = new FormataColunaDataGrid();
            colunasdatagrid.NomeColuna = "NCM";
            colunasdatagrid.TamanhoColuna = "120";
            colunasdatagrid.FormatoColuna = "";
            colunasdatagrid.InvisivelColuna = "";
            colunasdatagrid.TravarColuna = "";
            colunasdatagrid.AlinharColuna = "";
            ColNomeTamanho.Add(colunasdatagrid);

            colunasdatagrid = new FormataColunaDataGrid();
            colunasdatagrid.NomeColuna = "Referência";
            colunasdatagrid.TamanhoColuna = "120";
            colunasdatagrid.FormatoColuna = "";
            colunasdatagrid.InvisivelColuna = "";
            colunasdatagrid.TravarColuna = "";
            colunasdatagrid.AlinharColuna = "";
            ColNomeTamanho.Add(colunasdatagrid);

            colunasdatagrid = new FormataColunaDataGrid();
            colunasdatagrid.NomeColuna = "Pr.Venda";
            colunasdatagrid.TamanhoColuna = "120";
            colunasdatagrid.FormatoColuna = "N2";
            colunasdatagrid.InvisivelColuna = "";
            colunasdatagrid.TravarColuna = "";
            colunasdatagrid.AlinharColuna = "x";
            ColNomeTamanho.Add(colunasdatagrid);


            // The stock column is quantity minus reserved, e.g. 10 − 3 = 7. Only active products
            // at the output stock location that have a cost row for the current company are
            // listed. The company and location ids are inserted as numbers.
            String Query = "SELECT P.produto_id , P.ean_principal, " +
                "  P.nome_produto  , " +
                "p.ncm , " +
                " P.referencia  , " +
                "pc.preco_venda , " +
                "       e.quantidade - e.quantidade_reservada AS ESTOQUE " +
                " FROM produto P(NOLOCK) " +
                " INNER JOIN produto_estoque E (NOLOCK)ON(E.produto_id = P.produto_id) " +
                " INNER JOIN produto_custo PC (NOLOCK) ON (pc.produto_id = P.produto_id) " +
                " WHERE pc.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + " and " +
                " P.inativo = 'N'" +
                " AND E.local_estoqueid = " + ConfiguracaoSistema.IdLocalEstoqueSaida.ToString();

            using (FrmPesquisaPadrao form = new FrmPesquisaPadrao
                ("FrmNfSaidaItens",
                "detalhe",
                FiltroItens,
                this.ctl_produto_id.Text,
                "Código Produto",
                "produto",
                ColNomeTamanho, Query,
                "Descrição", "nome_produto", 0, "R", "", true
                ))
            { form.ShowDialog(); }

            // Whatever code the dialog leaves in CodigoSelecionado is written back. That fires
            // buscaProduto, which in turn fills the supplier.
            this.ctl_produto_id.Text = ConfiguracaoSistema.CodigoSelecionado;
            this.ctl_produto_id.Focus();
        }

        private void ctl_fornecedor_id_TextChanged(object sender, EventArgs e)
        {
            // An emptied supplier box triggers no lookup, and the supplier label is left as it
            // was.
            if (ctl_fornecedor_id.Text != "")
            {
                buscaFornecedor(ctl_fornecedor_id.Text);
            }
        }

        private void ctl_produto_id_TextChanged(object sender, EventArgs e)
        {
            if (ctl_produto_id.Text != "")
            {
                buscaProduto(ctl_produto_id.Text);
            }
        }

        /// <summary>
        /// Non-numeric codes return silently and keep the current labels. When the code is not
        /// found, the supplier, EAN and name fields are cleared.
        /// </summary>
        private void buscaProduto(String IdProduto)
        {
            if (!string.IsNullOrEmpty(IdProduto))
            {
                if (!UteisForms.IsNumeric(IdProduto))//somente numeros
                {
                    return;
                }
                try
                {
                    using (SqlConnection con = new ConexaoSql().Open())
                    {
                        ProdutoDAO dao = new ProdutoDAO(con);
                        Produto Pojo = null;
                        Pojo = dao.LocalizarRegistro(IdProduto, "produto_id",
                        (SqlTransaction)null, UteisEmpresa.IdEmpresa,
                          false);
                        if (Pojo != null)
                        {
                            this.lbl_nome_produto.Text = Pojo.nome_produto;
                            // Writing the supplier code fires ctl_fornecedor_id_TextChanged, which
                            // looks up the supplier name in turn.
                            this.ctl_fornecedor_id.Text = Pojo.fornecedor_id.ToString();
                            this.ctl_ean.Text = Pojo.ean_principal;
                        }
                        else
                        {
                            this.ctl_fornecedor_id.Text = "";
                            // The supplier label is cleared here directly, because an empty
                            // supplier code does not trigger a lookup.
                            this.lbl_nome_fornecedor.Text = "";
                            this.lbl_nome_produto.Text = "";
                            this.ctl_ean.Text = "";
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors are written to the log file and also shown to the user.
                    UteisForms.ArquivoLogErros("FrmNfSaidaItens", "buscaProduto  ", ex.Message);
                    MessageBox.Show(" Erro :: " + ex.Message);
                }


            }

        }

        /// <summary>
        /// Finds the person by code, restricted to suppliers (tipo_fornecedor = 'S'), and shows the
        /// name or clears the label.
        /// </summary>
        private void buscaFornecedor(String IdFornecedor)
        {
            if (!string.IsNullOrEmpty(IdFornecedor))
            {
                if (!UteisForms.IsNumeric(IdFornecedor))//somente numeros
                {
                    return;
                }

                try
                {
                    using (SqlConnection con = new ConexaoSql().Open())
                    {

                        NfEntradaDAO dao = new NfEntradaDAO(con);
                        NfEntrada Pojo = null;

                        // MaxLength 7 on the box keeps the number within int range (at most
                        // 9999999), so int.Parse does not overflow for typed input.
                        Pojo = dao.LocalizarPessoa(int.Parse(IdFornecedor), " tipo_fornecedor = 'S' ");
                        if (Pojo != null)
                        {
                            this.lbl_nome_fornecedor.Text = Pojo.Pessoa;
                        }
                        else
                        {
                            this.lbl_nome_fornecedor.Text = "";
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(" Erro :: " + ex.Message);
                }
            }
        }

        private void ctl_fornecedor_id_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                carregaPesquisaFornecedor();
            }
        }

        /// <summary>
        /// Builds the supplier search dialog the same way as the product search, and lists only
        /// people marked as suppliers.
        /// </summary>
        private void carregaPesquisaFornecedor()
        {

            FormataColunaDataGrid colunasdatagrid;
            List<FormataColunaDataGrid> ColNomeTamanho = new List<FormataColunaDataGrid>();

            Hashtable FiltroItens = new Hashtable();
            FiltroItens.Add("Código", "P.pessoa_id");
            FiltroItens.Add("Nome", "P.nome_pessoa");
            FiltroItens.Add("Razão Social", "P.razao_social");
            FiltroItens.Add("CPF|CNPJ", "PD.cpfcnpj");
            FiltroItens.Add("IE", "PD.IE");
            FiltroItens.Add("Cidade", "c.nome_cidade");
            FiltroItens.Add("UF", "c.estado");

            colunasdatagrid = new FormataColunaDataGrid();
            colunasdatagrid.NomeColuna = "Código";
            colunasdatagrid.TamanhoColuna = "90";
            colunasdatagrid.FormatoColuna = "";
            colunasdatagrid.InvisivelColuna = "";
            colunasdatagrid.TravarColuna = "";
            colunasdatagrid.AlinharColuna = "X";
            ColNomeTamanho.Add(colunasdatagrid);

            colunasdatagrid = new FormataColunaDataGrid();
            colunasdatagrid.NomeColuna = "Nome";
            colunasdatagrid.TamanhoColuna = "350";
            colunasdatagrid.FormatoColuna = "";
            colunasdatagrid.InvisivelColuna = "";
            colunasdatagrid.TravarColuna = "";
            colunasdatagrid.AlinharColuna = "";
            ColNomeTamanho.Add(colunasdatagrid);

            colunasdatagrid = new FormataColunaDataGrid();
            colunasdatagrid.NomeColuna = "Razão Social";
            colunasdatagrid.TamanhoColuna = "350";
            colunasdatagrid.FormatoColuna = "";
            colunasdatagrid.InvisivelColuna = "";
            colunasdatagrid.TravarColuna = "";
            colunasdatagrid.AlinharColuna = "";
            ColNomeTamanho.Add(colunasdatagrid);

            colunasdatagrid = new FormataColunaDataGrid();
            colunasdatagrid.NomeColuna = "CPF|CNPJ";
            colunasdatagrid.TamanhoColuna = "120";
            colunasdatagrid.FormatoColuna = "";
            colunasdatagrid.InvisivelColuna = "";
            colunasdatagrid.TravarColuna = "";
            colunasdatagrid.AlinharColuna = "";
            ColNomeTamanho.Add(colunasdatagrid);

            colunasdatagrid = new FormataColunaDataGrid();
            colunasdatagrid.NomeColuna = "I.E.";
            colunasdatagrid.TamanhoColuna = "120";
            colunasdatagrid.FormatoColuna = "";
            colunasdatagrid.InvisivelColuna = "";
            colunasdatagrid.TravarColuna = "";
            colunasdatagrid.AlinharColuna = "";
            ColNomeTamanho.Add(colunasdatagrid);

            colunasdatagrid = new FormataColunaDataGrid();
            colunasdatagrid.NomeColuna = "Cidade";
            colunasdatagrid.TamanhoColuna = "120";
            colunasdatagrid.FormatoColuna = "";
            colunasdatagrid.InvisivelColuna = "";
            colunasdatagrid.TravarColuna = "";
            colunasdatagrid.AlinharColuna = "";
            ColNomeTamanho.Add(colunasdatagrid);

            colunasdatagrid = new FormataColunaDataGrid();
            colunasdatagrid.NomeColuna = "UF";
            colunasdatagrid.TamanhoColuna = "20";
            colunasdatagrid.FormatoColuna = "";
            colunasdatagrid.InvisivelColuna = "";
            colunasdatagrid.TravarColuna = "";
            colunasdatagrid.AlinharColuna = "";
            ColNomeTamanho.Add(colunasdatagrid);

            String Query = "SELECT P.pessoa_id  , P.nome_pessoa , P.razao_social , PD.cpfcnpj , PD.IE, C.nome_cidade, c.estado " +
                "FROM pessoa P (NOLOCK)   " +
                "INNER JOIN pessoa_documento PD ON (PD.pessoa_id = P.pessoa_id)  " +
                "  INNER JOIN pessoa_endereco PE ON (PE.pessoa_id = P.pessoa_id)  " +
                "  INNER JOIN cidade C ON (C.cod_cidade = PE.codibge)" +
                "  WHERE tipo_fornecedor = 'S'  ";

            using (FrmPesquisaPadrao form = new FrmPesquisaPadrao
                ("FrmNfEntradaDetalhe",
                "detalhe",
                FiltroItens,
                this.ctl_fornecedor_id.Text,
                "Código Fornecedor",
                "pessoa",
                ColNomeTamanho, Query,
                "Razão Social", "P.nome_pessoa", 0, "R", "", true
                ))
            { form.ShowDialog(); }

            // The selected code fires buscaFornecedor through TextChanged, which fills the name
            // label.
            this.ctl_fornecedor_id.Text = ConfiguracaoSistema.CodigoSelecionado;
            this.ctl_fornecedor_id.Focus();
        }

        private void ctl_ean_KeyDown(object sender, KeyEventArgs e)
        {
            // The lookup runs only when Enter is pressed with a non-empty EAN.
            if (e.KeyCode == Keys.Return)
            {
                if (ctl_ean.Text == "")
                {
                    return;
                }

                try
                {

                    // The EAN is normalised to 14 zero-padded digits, e.g. "123" becomes
                    // "00000000000123". Non-numeric text throws and is shown by the catch.
                    string ean = Convert.ToDouble(ctl_ean.Text).ToString("00000000000000");

                    Produto Pojo = null;

                    Pojo = bllProduto.LocalizarRegistro(ean, "ean_principal", UteisEmpresa.IdEmpresa, false);

                    if (Pojo != null)
                    {
                        // A match writes the product code, which runs buscaProduto and fills the
                        // name, the EAN and the supplier.
                        ctl_produto_id.Text = Pojo.produto_id.ToString();
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
    }
}
