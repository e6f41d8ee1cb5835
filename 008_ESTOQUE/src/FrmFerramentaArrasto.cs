/*
 * Finds which other products were sold on the same outgoing invoices as a chosen product within a
 * date range, and shows the top ones in a report. The user picks a product by typing its code or
 * pressing F2 to search, and the name box fills in. The audit button validates the inputs and runs
 * a first query that collects the ids of matching invoices containing the product. It joins those
 * ids into a comma-separated list and feeds them to a second grouped query that leaves out the
 * product itself. The loaders open their own connection per call, and on error they show a message
 * and return null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.Windows.Forms;
using FORMSPADRAO;
using UTEIS;
using POJOS;
using RELATORIOS;
using DAO;
using static FORMSPADRAO.FrmPesquisaPadrao;
using static System.Net.Mime.MediaTypeNames;
using DB;

namespace ESTOQUE
{
    public partial class FrmFerramentaArrasto : FrmFiltroRelatorioPeriodo
    {
        int TipoRelatorio;
        /// <summary>
        /// Text describing the chosen product and period; it is rebuilt on each audit run and
        /// passed to the report with the rows.
        /// </summary>
        private string Filtro = "";

        public FrmFerramentaArrasto()
        {
            InitializeComponent();
            // TipoRelatorio is read from ConfigRetaguarda once, when the form is built.
            TipoRelatorio = ConfigRetaguarda.TipoRelatorioVenda;

        }

        private void FrmVendasProduto_Load(object sender, EventArgs e)
        {
            // Both period ends start on the server's date, so the default search covers a single
            // day.
            ctl_data_inicial.Text = UteisForms.DataServidor().ToString();
            ctl_data_final.Text = UteisForms.DataServidor().ToString();
        }

        private void btnAuditoria_Click(object sender, EventArgs e)
        {
            try
            {
                string OperadorData = "";

                // This one column drives both BETWEEN filters and the ordering of the invoice-id
                // query, so changing it here changes all three.
                OperadorData = "S.data_saida";

                if (ctl_produto_id.Text == "")
                {
                    MessageBox.Show("Escolha um Produto !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                long IdProduto;
                if (!long.TryParse(ctl_produto_id.Text, out IdProduto))
                {
                    MessageBox.Show("Produto inválido!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                int Quantidade;
                // AllowThousands alone accepts digits with the current culture's group separator,
                // but no sign, decimals or surrounding spaces. In a pt-BR culture "1.000" gives
                // 1000 while "-5" or " 10" are rejected. The parsed value becomes the TOP limit,
                // so 0 yields no rows.
                if (!int.TryParse(ctl_quantidade.Text, NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out Quantidade))
                {
                    MessageBox.Show("Quantidade inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Doubling single quotes keeps the date text inside its SQL string literal when it
                // is concatenated below.
                string DataInicial = ctl_data_inicial.Text.Replace("'", "''");
                string DataFinal = ctl_data_final.Text.Replace("'", "''");

                // Ranks products by summed quantity and net value. Each item is rounded to 2
                // places before summing: 3 units at 10.00 with 1.50 discount and 0.25 expenses
                // gives 28.75. The NI.Quantidade > 0 filter keeps every grouped quantity positive,
                // which the average in CarregaDadosProduto divides by.
                string SqlFaturamento = " SELECT TOP " + Quantidade.ToString() + " P.produto_id, P.nome_produto, sum(NI.Quantidade) as quantidade,   "
                                      + "         sum(round((((NI.quantidade * NI.preco_venda) - NI.valor_desconto) + NI.valor_despesas), 2)) as tVenda, U.sigla_saida  "
                                      + " FROM nf_saida_itens (NOLOCK)  NI       "
                                      + "       INNER JOIN nf_saida S (NOLOCK)  ON (S.nf_saida_id = NI.nf_saida_id)       "
                                      + "       INNER JOIN produto (NOLOCK)  P  on (NI.produto_id = P.produto_id)       "
                                      + "       INNER JOIN unidade_medida (NOLOCK)  U  on (P.unidade_medida_id = U.unidade_medida_id)       "
                                      + "       INNER JOIN natureza_operacao N (NOLOCK) ON  (N.natureza_operacao_id = S.natureza_operacao_id) "
                                      + " WHERE "
                                      + "       S.empresa_id = " + UteisEmpresa.IdEmpresa.ToString()
                                      + "   AND  NI.Quantidade  > 0   "
                                      + "   AND  S.STATUS_NF_SAIDA = 'F'    "
                                      + "   AND  N.tipo = 'S'    "
                                      + "   AND NI.CFOP NOT IN('5929','6929', '5922', '6922') "
                                      + "   AND " + OperadorData + " BETWEEN '" + DataInicial + "' AND '" + DataFinal + "'";

                // Returns one row per matching item line of the chosen product, so an invoice
                // listing it twice yields its id twice. The repeat is harmless inside the later IN
                // list.
                string SqlIdNotaSaida = " SELECT NI.nf_saida_id  " +
                                        " FROM nf_saida_itens NI(NOLOCK)  " +
                                        "   INNER JOIN nf_saida S(NOLOCK)  ON(NI.nf_saida_id = S.nf_saida_id) " +
                                        "   INNER JOIN produto p(NOLOCK) ON(p.produto_id = NI.produto_id) " +
                                        "   INNER JOIN pessoa PE (NOLOCK) ON (PE.pessoa_id = S.pessoa_id ) " +
                                        "   INNER JOIN pessoa_venda PV (NOLOCK) ON(PV.pessoa_id = PE.pessoa_id) " +
                                        "   LEFT JOIN rota(NOLOCK) R ON(R.rota_id = PV.rota_id) " +
                                        "   INNER JOIN natureza_operacao N (NOLOCK) ON  (N.natureza_operacao_id = S.natureza_operacao_id) " +
                                        " WHERE s.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() +
                                        "   AND  NI.produto_id  =  " + IdProduto.ToString() + " AND  S.STATUS_NF_SAIDA = 'F' and N.tipo = 'S' " +
                                        "   AND " + OperadorData + " BETWEEN '" + DataInicial + "' AND '" + DataFinal + "'";


                // These extra conditions must be appended while both strings still end in WHERE
                // clauses, before the ORDER BY and GROUP BY tails are added further down.
                SqlIdNotaSaida += " AND  S.STATUS_SEFAZ NOT IN(3,101) ";
                SqlFaturamento += " AND  S.STATUS_SEFAZ NOT IN(3,101) ";


                // The dates are checked after the SQL text is built but before any query runs, so
                // an invalid date never reaches the database.
                if (!UteisForms.IsDate(ctl_data_inicial.Text))
                {
                    MessageBox.Show("Data inicial inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                if (!UteisForms.IsDate(ctl_data_final.Text))
                {
                    MessageBox.Show("Data final inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                Filtro = "";
                Filtro = "Produto      : " + ctl_produto_id.Text + "-" + lbl_nome_produto.Text + "\n";
                Filtro = Filtro + "Data Inicial : " + ctl_data_inicial.Text + " Data Final : " + ctl_data_final.Text;

                ArrayList lista = null;
                string IdNFs = null;

                    // Ordering by date, invoice and item only fixes the order of ids in the list;
                    // it does not change which invoices are selected.
                    SqlIdNotaSaida = SqlIdNotaSaida + " order by " + OperadorData + ", S.nf_saida_id, NI.numero_item ";

                    IdNFs = CarregaDados(SqlIdNotaSaida);
                // An empty string means no invoice in the period contained the product, so the
                // second query is skipped.
                if (IdNFs != "")
                {
                    // Excluding the chosen product leaves only the products sold alongside it.
                    // With Quantidade 10, the TOP clause, the grouping and the descending quantity
                    // order give at most the 10 companions sold in the largest amounts.
                    SqlFaturamento = SqlFaturamento + " AND NI.produto_id NOT IN(" + IdProduto.ToString() + ")" +
                                                      " AND NI.nf_saida_id IN(" + IdNFs + ")";

                    SqlFaturamento += " group by P.produto_id, P.nome_produto, U.sigla_saida  order by sum(NI.Quantidade) DESC ";
                    lista = CarregaDadosProduto(SqlFaturamento);
                    if (lista.Count > 0)
                    {
                        // The report is shown modally, so the click handler returns only after it
                        // is closed.
                        RelPadrao rel = new RelPadrao(UteisEmpresa.DadosEmpresa, lista, "rptVendasProdutoArrasto.rdlc","DtsVendasProduto", Filtro, "");
                        rel.ShowDialog();
                    }
                    else
                    {
                        MessageBox.Show("Não há serem exibidos", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
                else
                {
                    MessageBox.Show("Não há serem exibidos", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            catch (Exception ex)
            {
                // Any exception escaping the steps above ends the run with its message shown as an
                // error.
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Joins the nf_saida_id of each returned row into a comma list with no spaces; ids 15, 22,
        /// 22 give "15,22,22". No rows give "", and an exception shows its message and returns
        /// null.
        /// </summary>
        private string CarregaDados(string Sql)
        {
            string IdNs = "";

            try
            {
                using (SqlConnection objConn = new ConexaoSql().Open())
                {

                    NfSaidaDAO notaDAO = new NfSaidaDAO(objConn);

                    int cont = 0;

                    foreach (RelVendaPdvAnalitico nota in notaDAO.ListaIdNotaFerramentaArrasto(Sql))
                    {
                        // The first id is written without a leading comma; every later one is
                        // prefixed with a comma.
                        if (cont == 0)
                        {
                            IdNs = nota.nf_saida_id.ToString();

                        }
                        else
                            IdNs = IdNs + "," + nota.nf_saida_id.ToString();

                        cont++;
                    }
                    return IdNs;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Runs the grouped product query and returns RelVendasProduto rows with their average
        /// price filled in. It shows the message and returns null on any exception.
        /// </summary>
        private ArrayList CarregaDadosProduto(string Sql)
        {
            try
            {
                ConexaoSql objPersistencia = new ConexaoSql();
                using (SqlConnection objConn = objPersistencia.Open())
                {

                    NfSaidaDAO notaDAO = new NfSaidaDAO(objConn);

                    ArrayList dados = new ArrayList();

                    foreach (RelVendasProduto venda in notaDAO.RelVendasProdutoArrasto(Sql))
                    {
                        #region média
                        // Average unit value is gross sale divided by quantity; for example, 28.75
                        // over 3 units gives about 9.58.
                        venda.valor_media = venda.venda_bruta / venda.quantidade;
                        #endregion

                        dados.Add(venda);
                    }
                    objPersistencia.Close();


                    return dados;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Same loading pattern as CarregaDadosProduto, but it reads through
        /// RelVendasProdutoTributacao and computes no average.
        /// </summary>
        private ArrayList CarregaDadosProduto2(string Sql)
        {
            try
            {
                ConexaoSql objPersistencia = new ConexaoSql();
                using (SqlConnection objConn = objPersistencia.Open())
                {

                    NfSaidaDAO notaDAO = new NfSaidaDAO(objConn);

                    ArrayList dados = new ArrayList();

                    foreach (RelVendasProduto venda in notaDAO.RelVendasProdutoTributacao(Sql))
                    {
                        dados.Add(venda);
                    }
                    objPersistencia.Close();


                    return dados;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return null;
            }
        }
        #region .: Pesquisa de Produto :.
        private void ctl_produto_id_KeyDown(object sender, KeyEventArgs e)
        {
            // Only F2 opens the product search; every other key is ignored here.
            if (e.KeyCode != Keys.F2)
                return;
            carregaPesquisaProduto();
        }
        private void carregaPesquisaProduto()
        {
            // Maps each search caption shown to the user onto the produto column it filters.
            Hashtable html = new Hashtable();

            html.Add("Código", "produto_id");
            html.Add("Descrição", "nome_produto");

            FormataColunaDataGrid coluna = null;

            // The four column formats are listed in the same order as the columns in the SELECT
            // below: produto_id, ean_principal, referencia and nome_produto.
            List<FormataColunaDataGrid> lstColuna = new List<FormataColunaDataGrid>();

            coluna = new FormataColunaDataGrid();
            coluna.NomeColuna = "Id";
            coluna.TamanhoColuna = "90";
            coluna.FormatoColuna = "";
            coluna.InvisivelColuna = "";
            coluna.TravarColuna = "";
            coluna.AlinharColuna = "X";
            lstColuna.Add(coluna);

            coluna = new FormataColunaDataGrid();
            coluna.NomeColuna = "EAN";
            coluna.TamanhoColuna = "120";
            coluna.FormatoColuna = "";
            coluna.InvisivelColuna = "";
            coluna.TravarColuna = "";
            coluna.AlinharColuna = "";
            lstColuna.Add(coluna);

            coluna = new FormataColunaDataGrid();
            coluna.NomeColuna = "Referencia";
            coluna.TamanhoColuna = "120";
            coluna.FormatoColuna = "";
            coluna.InvisivelColuna = "";
            coluna.TravarColuna = "";
            coluna.AlinharColuna = "";
            lstColuna.Add(coluna);

            coluna = new FormataColunaDataGrid();
            coluna.NomeColuna = "Descrição";
            coluna.TamanhoColuna = "500";
            coluna.FormatoColuna = "";
            coluna.InvisivelColuna = "";
            coluna.TravarColuna = "";
            coluna.AlinharColuna = "";
            lstColuna.Add(coluna);


            string Sql = " SELECT produto_id , ean_principal, referencia, nome_produto FROM produto  (NOLOCK) ";

            FrmPesquisaPadrao frm = new FrmPesquisaPadrao("FrmVendasProduto", "detalhe"
                                                          , html, ctl_produto_id.Text, "Código Produto", "produto"
                                                          , lstColuna, Sql, "Descrição", "nome_produto"
                                                          , 0, "R", "", true);
            frm.ShowDialog();
            // After the dialog closes, the shared selected code is copied into the id box. If it
            // differs from the current text, TextChanged fires and BuscaProduto fills in the name.
            ctl_produto_id.Text = ConfiguracaoSistema.CodigoSelecionado;

            ctl_produto_id.Focus();
        }

        /// <summary>
        /// Looks the code up by produto_id for the current company. When no product is found, the
        /// name box keeps whatever it held before. Exceptions are thrown on to the caller.
        /// </summary>
        public void BuscaProduto(string IdProduto)
        {
            try
            {
                ConexaoSql objPersistencia = new ConexaoSql();

                using (SqlConnection objConn = objPersistencia.Open())
                {
                    ProdutoDAO Consulta = new ProdutoDAO(objConn);

                    Produto obj = null;

                    obj = Consulta.LocalizarRegistro(IdProduto, "produto_id", null, UteisEmpresa.IdEmpresa, false);
                    if (obj != null)
                    {
                        lbl_nome_produto.Text = obj.nome_produto;
                    }

                    objPersistencia.Close();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void ctl_produto_id_TextChanged(object sender, EventArgs e)
        {
            // TextChanged fires on every edit, including each typed character, so a lookup runs
            // per change. An empty box, such as after button1 clears it, skips the lookup.
            if (ctl_produto_id.Text != "")
            {
                BuscaProduto(ctl_produto_id.Text);
            }
        }



        #endregion

        /// <summary>
        /// Clears the code first, which raises TextChanged with an empty text, so no lookup happens
        /// before the name is cleared.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            ctl_produto_id.Clear();
            lbl_nome_produto.Clear();
        }

        private void FrmVendasProduto_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter moves focus to the next control, and Shift+Enter moves it back, by passing
            // !e.Shift as the forward flag.
            if (e.KeyCode == Keys.Return)
                this.SelectNextControl(this.ActiveControl, !e.Shift, true, true, true);

            if (e.KeyCode == Keys.Escape)
                this.Close();
        }
    }
}
