/*
 * Windows Forms filter screen that builds and shows sales-commission reports for one salesperson
 * over a date range. The user fills in a salesperson (required), optional group, product, invoice
 * number, series and model, then picks one report type. btnAuditoria_Click validates the input and
 * builds five SQL statements that share the same joins and WHERE clause. It appends
 * retornaFiltro's extra conditions and a GROUP BY to the statement for the chosen type, and passes
 * the rows to the matching loader and RelPadrao. The lookup fields share one pattern: F2 opens a
 * search dialog, TextChanged resolves the code into a name label, and Leave rejects a code whose
 * label stayed empty.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.Windows.Forms;
using DAO;
using DB;
using FORMSPADRAO;
using POJOS;
using RELATORIOS;
using UTEIS;

namespace ESTOQUE
{
    public partial class FrmVendasComissaoPoduto : FrmFiltroRelatorioPeriodo
    {
        /// <summary>
        /// Text listing the filters in use, passed to every report. btnAuditoria_Click resets it
        /// and adds the date and salesperson lines, then retornaFiltro appends one line per
        /// optional filter. It must be reset before each run, because retornaFiltro only appends to
        /// it.
        /// </summary>
        private string Filtro = "";

        public FrmVendasComissaoPoduto()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Both date fields start with the same server-supplied value. The three name labels are
        /// cleared because their designer text is the control name, and the Leave handlers treat a
        /// non-empty label as a successful lookup.
        /// </summary>
        private void FrmVendasComissaoPoduto_Load(object sender, EventArgs e)
        {
            ctl_data_inicial.Text = UteisForms.DataServidor().ToString();
            ctl_data_final.Text = UteisForms.DataServidor().ToString();
            lblNomeProduto.Text = "";
            lblVendedor.Text = "";
            lblModelo.Text = "";
            carregaCombo();
        }


        /// <summary>
        /// Fills the group combo from the grupo table, with grupo_id as the value and nome_grupo as
        /// the display text. The combo is assigned back from the helper's return value. Errors are
        /// shown in a message box instead of being thrown, so the form still opens with an empty
        /// combo.
        /// </summary>
        private void carregaCombo()
        {
            try
            {
                ctl_grupo_id = UteisForms.carregaCombo(" SELECT grupo_id , nome_grupo   FROM grupo (NOLOCK) ",
                                                       ctl_grupo_id, "grupo_id", "nome_grupo");
                // Clears the selection so the combo text is empty and retornaFiltro adds no group
                // condition until the user picks a group.
                ctl_grupo_id.SelectedIndex = -1;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// F2 opens the salesperson search. Typing a code directly is handled by KeyPress,
        /// TextChanged and Leave.
        /// </summary>
        private void ctl_vendedor_id_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                carregaPesquisaVendedor();
            }
        }

        /// <summary>
        /// Opens the shared modal search dialog for salespeople. It reads the chosen code back from
        /// ConfiguracaoSistema.CodigoSelecionado once the dialog closes. Writing the code into
        /// ctl_vendedor_id fires TextChanged, which looks up the name.
        /// </summary>
        private void carregaPesquisaVendedor()
        {
            // Maps each caption shown in the search dialog to the database column it searches.
            Hashtable param = new Hashtable();
            param.Add("Código", "pessoa_id");
            param.Add("Nome", "nome_pessoa");
            param.Add("Razão Social", "razao_social");

            // One formatting entry per grid column, matched to the captions in param by
            // NomeColuna. TamanhoColuna holds widths as text; only the code column sets
            // AlinharColuna to "X".
            FormataColunaDataGrid colunas = null;
            var lColunas = new List<FormataColunaDataGrid>();
            colunas = new FormataColunaDataGrid();
            colunas.NomeColuna = "Código";
            colunas.TamanhoColuna = "90";
            colunas.FormatoColuna = "";
            colunas.InvisivelColuna = "";
            colunas.TravarColuna = "";
            colunas.AlinharColuna = "X";
            lColunas.Add(colunas);

            colunas = new FormataColunaDataGrid();
            colunas.NomeColuna = "Nome";
            colunas.TamanhoColuna = "130";
            colunas.FormatoColuna = "";
            colunas.InvisivelColuna = "";
            colunas.TravarColuna = "";
            colunas.AlinharColuna = "";
            lColunas.Add(colunas);

            colunas = new FormataColunaDataGrid();
            colunas.NomeColuna = "Razão Social";
            colunas.TamanhoColuna = "400";
            colunas.FormatoColuna = "";
            colunas.InvisivelColuna = "";
            colunas.TravarColuna = "";
            colunas.AlinharColuna = "";
            lColunas.Add(colunas);

            // Limits the search to people whose tipo_vendedor is 'S'.
            string Sql =
                " SELECT pessoa_id , nome_pessoa, razao_social FROM pessoa (NOLOCK)  WHERE tipo_vendedor = 'S' ";

            var tpPesqPadrao = new FrmPesquisaPadrao("FrmVendasComissaoPoduto", "detalhe", param,
                                                     ctl_vendedor_id.Text, "Nome", "pessoa", "", "", "", "gbVendedor",
                                                     "ctl_vendedor_id", "TextBox", lColunas, Sql, "Nome",
                                                     "nome_pessoa");
            tpPesqPadrao.ShowDialog();

            // An empty CodigoSelecionado leaves the field unchanged, so cancelling the dialog
            // keeps whatever code was already typed.
            if (ConfiguracaoSistema.CodigoSelecionado != "")
            {
                ctl_vendedor_id.Text = ConfiguracaoSistema.CodigoSelecionado;
            }

            ctl_vendedor_id.Focus();
        }

        /// <summary>
        /// Keeps only digits, commas and character 8 (backspace). A comma can still reach
        /// BuscaVendedor, where Convert.ToInt32 throws for text such as "1,2"; that exception is
        /// caught there and shown as a message.
        /// </summary>
        private void ctl_vendedor_id_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != ',' && e.KeyChar != 8)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Each change runs a database lookup. An empty field clears the name label, so a later
        /// Leave has nothing to reject.
        /// </summary>
        private void ctl_vendedor_id_TextChanged(object sender, EventArgs e)
        {
            if (ctl_vendedor_id.Text != "")
            {
                BuscaVendedor(ctl_vendedor_id.Text);
            }
            else
            {
                lblVendedor.Text = "";
            }
        }

        /// <summary>
        /// Opens a connection and asks PessoaDAO for the person with this id, checking the
        /// "tipo_vendedor" type. A miss leaves the label empty, which ctl_vendedor_id_Leave then
        /// treats as an unknown code. Conversion or database errors are shown in a message box and
        /// also leave the label as it was.
        /// </summary>
        private void BuscaVendedor(string IdPessoa)
        {
            try
            {
                var objConn = new ConexaoSql();
                using (SqlConnection conn = objConn.Open())
                {
                    var objDAO = new PessoaDAO(conn);
                    Pessoa pLoc = null;

                    pLoc = objDAO.LocalizarRegistroTipoPessoa(Convert.ToInt32(IdPessoa), "tipo_vendedor");

                    if (pLoc != null)
                    {
                        lblVendedor.Text = pLoc.nome_pessoa;
                    }
                    else
                    {
                        lblVendedor.Text = "";
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Runs when focus leaves the field. Text with an empty label means the lookup found no
        /// salesperson. The field is cleared, which through TextChanged also clears the label, and
        /// focus is sent back until a valid code or nothing is entered.
        /// </summary>
        private void ctl_vendedor_id_Leave(object sender, EventArgs e)
        {
            if (ctl_vendedor_id.Text != "" && lblVendedor.Text == "")
            {
                MessageBox.Show("Registro não Encontrado!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ctl_vendedor_id.Clear();
                ctl_vendedor_id.Focus();
            }
        }

        /// <summary>
        /// Normalizes a numeric field before it is put into SQL text. For example, " 007 " becomes
        /// "7". long.Parse throws for anything that is not a whole number, including text with a
        /// comma, and btnAuditoria_Click's catch shows that message.
        /// </summary>
        private static string ValorNumerico(string valor)
        {
            return long.Parse(valor.Trim()).ToString();
        }

        /// <summary>
        /// Parses the date with the current culture and writes it in a fixed year-month-day-time
        /// layout with milliseconds. The output is the same whatever regional settings the client
        /// uses, and it is placed between quotes in the BETWEEN clause.
        /// </summary>
        private static string ValorData(string valor)
        {
            return DateTime.Parse(valor.Trim()).ToString("yyyy-MM-ddTHH:mm:ss.fff", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Builds the optional AND conditions shared by all report queries, using the aliases P for
        /// produto and S for nf_saida that every query declares. Each non-empty field adds one
        /// condition and one line to Filtro. The result must be appended after the base WHERE
        /// clause and before the GROUP BY.
        /// </summary>
        private string retornaFiltro()
        {
            string strCondicao = "";

            // The group condition uses the combo's SelectedValue, the grupo_id, while Filtro shows
            // the group name from Text.
            if (ctl_grupo_id.Text != "")
            {
                strCondicao = strCondicao + " AND P.grupo_id = "  +  ctl_grupo_id.SelectedValue.ToString();
                Filtro = Filtro + "Grupo : " + ctl_grupo_id.Text + "\n";
            }

            if (ctl_produto_id.Text != "")
            {
                // The product, invoice number, series and model go through ValorNumerico, so each
                // is compared as a plain number.
                strCondicao = strCondicao + " AND P.produto_id  = " + ValorNumerico(ctl_produto_id.Text);
                Filtro = Filtro + "Produto : " + ctl_produto_id.Text + "\n";
            }

            if (ctl_numero_nota.Text != "")
            {
                strCondicao = strCondicao + " AND S.numero_nota = " + ValorNumerico(ctl_numero_nota.Text);
                Filtro = Filtro + "Nº Nota : " + ctl_numero_nota.Text + "\n";
            }

            if (ctl_serie.Text != "")
            {
                strCondicao = strCondicao + " AND S.serie = " + ValorNumerico(ctl_serie.Text);
                Filtro = Filtro + "Série : " + ctl_serie.Text + "\n";
            }

            if (ctl_modelo.Text != "")
            {
                strCondicao = strCondicao + " AND S.modelo  = " + ValorNumerico(ctl_modelo.Text);
                Filtro = Filtro + "Modelo : " + ctl_modelo.Text + "\n";
            }
            // Returns an empty string when no optional filter is filled in, leaving the base query
            // unchanged.
            return strCondicao;
        }

        /// <summary>
        /// Generates the report for the selected radio button. Validation returns early with a
        /// message for bad dates or a missing salesperson, because every query filters on
        /// S.vendedor_id. All errors raised while building the queries or reading data end in the
        /// catch below.
        /// </summary>
        private void btnAuditoria_Click(object sender, EventArgs e)
        {
            try
            {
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

                if (ctl_vendedor_id.Text == "")
                {
                    MessageBox.Show("Vendedor Obrigatório!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Filtro is rebuilt on each click, so filters from a previous run do not carry
                // over.
                Filtro = "";
                Filtro = "Data Inicial : " + ctl_data_inicial.Text + " Data Final : " + ctl_data_final.Text + "\n";
                Filtro = Filtro + "Vendedor : " + ctl_vendedor_id.Text + " - " + lblVendedor.Text + "\n";

                // The date strings are built once and shared by all five statements.
                string dataInicial = ValorData(ctl_data_inicial.Text);
                string dataFinal = ValorData(ctl_data_final.Text);

                // Per-product query. total_venda is quantity times price minus discount. For
                // example, 2 × 10 − 1 = 19. comissao applies the product's comissao_debito as a
                // percentage of that total, so at 5 it gives 19 × 5 / 100 = 0.95. Only invoices of
                // this company and salesperson, dated inside the inclusive BETWEEN range, with
                // operation type 'S' and status 'F' are counted, and rows whose status_sefaz is 3
                // or 101 are left out. The cost row is also matched on the same company.
                String Sql = "SELECT I.produto_id  , P.nome_produto , SUM(I.quantidade) , SUM(I.preco_venda) , " +
                             "       SUM(I.valor_desconto) , SUM(I.valor_despesas) , " +
                             "       SUM((I.quantidade * I.preco_venda) - I.valor_desconto) AS total_venda,  " +
                             "       AVG(PC.comissao_debito) , " +
                             "       SUM((((I.quantidade * I.preco_venda) - I.valor_desconto) * PC.comissao_debito) / 100) AS comissao  " +
                             " FROM nf_saida S(NOLOCK)  INNER JOIN nf_saida_itens I(NOLOCK) ON(I.nf_saida_id = s.nf_saida_id)  " +
                             " INNER JOIN produto P(NOLOCK) ON(P.produto_id = I.produto_id)  " +
                             " INNER JOIN produto_custo PC(NOLOCK) ON(PC.produto_id = P.produto_id)  " +
                             " INNER JOIN natureza_operacao N(NOLOCK) ON(N.natureza_operacao_id = S.natureza_operacao_id)  " +
                             " WHERE PC.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + " and S.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() +
                             " AND S.data_saida  BETWEEN '" + dataInicial + "' AND '" + dataFinal  + "' " +
                             " AND N.tipo = 'S'  AND  S.STATUS_NF_SAIDA = 'F' AND  S.status_sefaz NOT IN (3,101)   " +
                             " AND S.vendedor_id = " + ValorNumerico(ctl_vendedor_id.Text);

                // Same totals grouped by product group name, adding a join from produto to grupo.
                String SqlGrupo =
                    "SELECT  G.nome_grupo ,         SUM((I.quantidade * I.preco_venda) - I.valor_desconto) AS total_venda,         SUM((((I.quantidade * I.preco_venda) - I.valor_desconto) * PC.comissao_debito) / 100) AS comissao  FROM nf_saida S(NOLOCK)  INNER JOIN nf_saida_itens I(NOLOCK) ON(I.nf_saida_id = s.nf_saida_id)  INNER JOIN produto P(NOLOCK) ON(P.produto_id = I.produto_id)  INNER JOIN produto_custo PC(NOLOCK) ON(PC.produto_id = P.produto_id)  INNER JOIN grupo G (NOLOCK) ON (G.grupo_id = P.grupo_id)  INNER JOIN natureza_operacao N(NOLOCK) ON(N.natureza_operacao_id = S.natureza_operacao_id)  WHERE PC.empresa_id = " +
                    UteisEmpresa.IdEmpresa + " and S.empresa_id = " + UteisEmpresa.IdEmpresa +
                    " AND S.data_saida  BETWEEN '" + dataInicial + "' AND '" + dataFinal + "' " +
                    " AND N.tipo = 'S'  AND  S.STATUS_NF_SAIDA = 'F' AND  S.status_sefaz NOT IN (3,101)   " +
                    " AND S.vendedor_id = " + ValorNumerico(ctl_vendedor_id.Text);

                // Same totals grouped by city. It reaches the city through the invoice's customer,
                // pessoa_endereco and cidade, matched on the IBGE code, so invoices whose customer
                // has no matching address or city drop out of the inner joins.
                String SqlCidade =
                    "SELECT  CI.nome_cidade  ,         SUM((I.quantidade * I.preco_venda) - I.valor_desconto) AS total_venda,         SUM((((I.quantidade * I.preco_venda) - I.valor_desconto) * PC.comissao_debito) / 100) AS comissao  FROM nf_saida S(NOLOCK)     INNER JOIN nf_saida_itens I(NOLOCK) ON(I.nf_saida_id = s.nf_saida_id)     INNER JOIN produto P(NOLOCK) ON(P.produto_id = I.produto_id)     INNER JOIN produto_custo PC(NOLOCK) ON(PC.produto_id = P.produto_id)     INNER JOIN pessoa A (NOLOCK)  ON (A.pessoa_id = S.pessoa_id)     INNER JOIN pessoa_endereco PE (NOLOCK)ON(PE.pessoa_id = a.pessoa_id)     INNER JOIN cidade CI(NOLOCK) ON(CI.cod_cidade = PE.codibge)     INNER JOIN natureza_operacao N(NOLOCK) ON(N.natureza_operacao_id = S.natureza_operacao_id)  WHERE PC.empresa_id = " +
                    UteisEmpresa.IdEmpresa + " and S.empresa_id = " + UteisEmpresa.IdEmpresa +
                    "   AND S.data_saida  BETWEEN '" + dataInicial + "' AND '" + dataFinal +
                    "'   AND N.tipo = 'S'    AND  S.STATUS_NF_SAIDA = 'F' AND  S.status_sefaz NOT IN (3,101)     AND S.vendedor_id = " +
                    ValorNumerico(ctl_vendedor_id.Text);

                // Same totals grouped by customer name, through the join from nf_saida to pessoa.
                String SqlCliente =
                    "SELECT  A.nome_pessoa ,         SUM((I.quantidade * I.preco_venda) - I.valor_desconto) AS total_venda,         SUM((((I.quantidade * I.preco_venda) - I.valor_desconto) * PC.comissao_debito) / 100) AS comissao  FROM nf_saida S(NOLOCK)     INNER JOIN nf_saida_itens I(NOLOCK) ON(I.nf_saida_id = s.nf_saida_id)     INNER JOIN produto P(NOLOCK) ON(P.produto_id = I.produto_id)     INNER JOIN produto_custo PC(NOLOCK) ON(PC.produto_id = P.produto_id)     INNER JOIN pessoa A (NOLOCK)  ON (A.pessoa_id = S.pessoa_id)     INNER JOIN natureza_operacao N(NOLOCK) ON(N.natureza_operacao_id = S.natureza_operacao_id)  WHERE PC.empresa_id = " +
                    UteisEmpresa.IdEmpresa + " and S.empresa_id = " + UteisEmpresa.IdEmpresa +
                    "   AND S.data_saida  BETWEEN '" + dataInicial + "' AND '" + dataFinal +
                    "'   AND N.tipo = 'S'    AND  S.STATUS_NF_SAIDA = 'F' AND  S.status_sefaz NOT IN (3,101)     AND S.vendedor_id = " +
                    ValorNumerico(ctl_vendedor_id.Text);

                // Same totals grouped by route name; only invoices whose rota_id matches a row in
                // rota are counted.
                String SqlRota =
                    "SELECT  R.nome_rota,         SUM((I.quantidade * I.preco_venda) - I.valor_desconto) AS total_venda,         SUM((((I.quantidade * I.preco_venda) - I.valor_desconto) * PC.comissao_debito) / 100) AS comissao  FROM nf_saida S(NOLOCK)     INNER JOIN nf_saida_itens I(NOLOCK) ON(I.nf_saida_id = s.nf_saida_id)     INNER JOIN produto P(NOLOCK) ON(P.produto_id = I.produto_id)     INNER JOIN produto_custo PC(NOLOCK) ON(PC.produto_id = P.produto_id)     INNER JOIN rota R (NOLOCK)  ON (R.rota_id = S.rota_id)      INNER JOIN natureza_operacao N(NOLOCK) ON(N.natureza_operacao_id = S.natureza_operacao_id)  WHERE PC.empresa_id = " +
                    UteisEmpresa.IdEmpresa + " and S.empresa_id = " + UteisEmpresa.IdEmpresa +
                    "   AND S.data_saida  BETWEEN '" + dataInicial + "' AND '" + dataFinal +
                    "'   AND N.tipo = 'S'    AND  S.STATUS_NF_SAIDA = 'F' AND  S.status_sefaz NOT IN (3,101)     AND S.vendedor_id = " +
                    ValorNumerico(ctl_vendedor_id.Text);

                // Per-invoice query. The salesperson's name from lblVendedor is added as a
                // constant column, with each single quote doubled so a name containing an
                // apostrophe stays inside the SQL string literal.
                string SqlNota = "SELECT  S.numero_nota ,  S.serie ,    S.modelo , S.data_saida ,  A.nome_pessoa ,        SUM((I.quantidade * I.preco_venda) - I.valor_desconto) AS total_venda,        SUM((((I.quantidade * I.preco_venda) - I.valor_desconto) * PC.comissao_debito) / 100) AS comissao ,  '" + lblVendedor.Text.Replace("'", "''") + "' as nome_vendedor  FROM nf_saida S(NOLOCK)     INNER JOIN nf_saida_itens I(NOLOCK) ON(I.nf_saida_id = s.nf_saida_id)     INNER JOIN produto P(NOLOCK) ON(P.produto_id = I.produto_id)     INNER JOIN produto_custo PC(NOLOCK) ON(PC.produto_id = P.produto_id)     INNER JOIN pessoa A (NOLOCK)  ON (A.pessoa_id = S.pessoa_id)       INNER JOIN natureza_operacao N(NOLOCK) ON(N.natureza_operacao_id = S.natureza_operacao_id)  WHERE PC.empresa_id = " +
                    UteisEmpresa.IdEmpresa + " and S.empresa_id = " + UteisEmpresa.IdEmpresa +
                    "   AND S.data_saida  BETWEEN '" + dataInicial + "' AND '" + dataFinal +
                    "'   AND N.tipo = 'S'    AND  S.STATUS_NF_SAIDA = 'F' AND  S.status_sefaz NOT IN (3,101)     AND S.vendedor_id = " +
                    ValorNumerico(ctl_vendedor_id.Text);

                // The six options are radio buttons in one group box, so only one of these blocks
                // runs per click. ctl_analitico, captioned "Sintético - Produto", is checked by
                // default.
                if (ctl_analitico.Checked)
                {

                    // The GROUP BY must come after retornaFiltro's conditions, since SQL requires
                    // the WHERE clause to end before grouping.
                    Sql = Sql + retornaFiltro() + " GROUP BY I.produto_id  , P.nome_produto ";

                    ArrayList parametros = null;
                    parametros = CarregaAnalico(Sql);
                    // A null list means the loader already showed an error, so no report opens. An
                    // empty list still opens the report.
                    if (parametros != null)
                    {
                        RelPadrao rel = new RelPadrao(UteisEmpresa.DadosEmpresa, parametros, "rptVendasComissaoAnalitico.rdlc", "DtsComissao", Filtro, "");
                        rel.ShowDialog();
                    }
                }

                if (ctl_sintetico_grupo.Checked)
                {
                    // The group, city, customer and route queries all return a name, total_venda
                    // and comissao, so all four share CarregaSintetico.
                    SqlGrupo = SqlGrupo + retornaFiltro() + "  GROUP BY G.nome_grupo ";

                    ArrayList parametros = null;
                    parametros = CarregaSintetico(SqlGrupo);
                    if (parametros != null)
                    {
                        RelPadrao rel = new RelPadrao(UteisEmpresa.DadosEmpresa, parametros, "rptVendasComissaoSinteticoGrupo.rdlc", "DtsComissao", Filtro, "");
                        rel.ShowDialog();
                    }
                }

                if (ctl_sintetico_cidade.Checked)
                {
                    SqlCidade = SqlCidade + retornaFiltro() + "  GROUP BY CI.nome_cidade ";

                    ArrayList parametros = null;
                    parametros = CarregaSintetico(SqlCidade);
                    if (parametros != null)
                    {
                        RelPadrao rel = new RelPadrao(UteisEmpresa.DadosEmpresa, parametros, "rptVendasComissaoSinteticoCidade.rdlc", "DtsComissao", Filtro, "");
                        rel.ShowDialog();
                    }
                }

                if (ctl_sintetico_cliente.Checked)
                {
                    SqlCliente = SqlCliente + retornaFiltro() + "  GROUP BY A.nome_pessoa ";

                    ArrayList parametros = null;
                    parametros = CarregaSintetico(SqlCliente);
                    if (parametros != null)
                    {
                        RelPadrao rel = new RelPadrao(UteisEmpresa.DadosEmpresa, parametros, "rptVendasComissaoSinteticoCliente.rdlc", "DtsComissao", Filtro, "");
                        rel.ShowDialog();
                    }
                }

                if (ctl_sintetico_rota.Checked)
                {
                    SqlRota = SqlRota+ retornaFiltro() + "  GROUP BY R.nome_rota ";
                    ArrayList parametros = null;
                    parametros = CarregaSintetico(SqlRota  );
                    if (parametros != null)
                    {
                        RelPadrao rel = new RelPadrao(UteisEmpresa.DadosEmpresa, parametros, "rptVendasComissaoSinteticoRota.rdlc", "DtsComissao", Filtro, "");
                        rel.ShowDialog();
                    }
                }

                // The invoice grouping also lists series, date, model and customer so each can be
                // selected, and rows are ordered by date, then invoice number.
                if (ctl_sintetico_nota.Checked)
                {
                    SqlNota = SqlNota + retornaFiltro() + "  GROUP BY S.numero_nota ,  S.serie ,   S.data_saida ,  S.modelo ,  A.nome_pessoa order by S.data_saida, S.numero_nota ";
                    ArrayList parametros = null;
                    parametros = CarregaSinteticoNota(SqlNota);
                    if (parametros != null)
                    {
                        RelPadrao rel = new RelPadrao(UteisEmpresa.DadosEmpresa, parametros, "rptVendasComissaoSinteticoNota.rdlc", "DtsComissao", Filtro, "");
                        rel.ShowDialog();
                    }
                }

                

            }
            catch (Exception ex)
            {
                // Catches parse, lookup and database errors from the whole generation step and
                // shows only the message.
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Runs the per-invoice SQL through NfSaidaDAO and copies the VendasComissaSinteticoNota
        /// rows into an ArrayList for RelPadrao. On any error it shows the message and returns
        /// null, which tells btnAuditoria_Click to skip the report.
        /// </summary>
        private ArrayList CarregaSinteticoNota(string Sql)
        {
            try
            {
                var objConn = new ConexaoSql();
                using (SqlConnection conn = objConn.Open())
                {
                    var objDAO = new NfSaidaDAO(conn);
                    ArrayList itensApp = new ArrayList();

                    // The foreach casts each returned item to VendasComissaSinteticoNota.
                    foreach (VendasComissaSinteticoNota itens in objDAO.RelVendasComissaoSinteticoNota(Sql))
                    {
                        itensApp.Add(itens);
                    }
                    objConn.Close();
                    return itensApp;
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Loader shared by the group, city, customer and route reports. Each row is read through
        /// RelVendasComissaoSinteticoGrupo and cast to VendasComissaSinteticoGrupo, whatever the
        /// grouping column is. It returns null after showing the message on failure.
        /// </summary>
        private ArrayList CarregaSintetico(string Sql)
        {
            try
            {
                var objConn = new ConexaoSql();
                using (SqlConnection conn = objConn.Open())
                {
                    var objDAO = new NfSaidaDAO(conn);
                    ArrayList itensApp = new ArrayList();

                    foreach (VendasComissaSinteticoGrupo  itens in objDAO.RelVendasComissaoSinteticoGrupo(Sql))
                    {
                        itensApp.Add(itens);
                    }
                    objConn.Close();
                    return itensApp;
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Loader for the per-product report. It reads VendasComissaAnalitico rows, nine columns
        /// including the averaged commission rate, and returns null after showing the message if
        /// the query or reading fails.
        /// </summary>
        private ArrayList CarregaAnalico(string Sql)
        {
            try
            {
                var objConn = new ConexaoSql();
                using (SqlConnection conn = objConn.Open())
                {
                    var objDAO = new NfSaidaDAO(conn);
                    ArrayList itensApp = new ArrayList();

                    foreach (VendasComissaAnalitico itens in objDAO.RelVendasComissaoAnalitico(Sql))
                    {
                        itensApp.Add(itens);
                    }
                    objConn.Close();
                    return itensApp;
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return null;
            }
        } 



        /// <summary>
        /// F2 in the model field opens the document-type search.
        /// </summary>
        private void ctl_modelo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                CarregaModelo();
            }
        }

        /// <summary>
        /// Search over tipo_documento_fiscal with code and description columns. The chosen code
        /// goes into ctl_modelo, and its TextChanged looks up the description.
        /// </summary>
        private void CarregaModelo()
        {
            Hashtable param = new Hashtable();
            param.Add("Código", "cod_tipo_documento_fiscal");
            param.Add("Descrição", "nome_tipo_documento_fiscal");

            FormataColunaDataGrid colunas = null;
            var lColunas = new List<FormataColunaDataGrid>();
            colunas = new FormataColunaDataGrid();
            colunas.NomeColuna = "Código";
            colunas.TamanhoColuna = "100";
            colunas.FormatoColuna = "";
            colunas.InvisivelColuna = "";
            colunas.TravarColuna = "";
            colunas.AlinharColuna = "X";
            lColunas.Add(colunas);
            colunas = new FormataColunaDataGrid();
            colunas.NomeColuna = "Descrição";
            colunas.TamanhoColuna = "450";
            colunas.FormatoColuna = "";
            colunas.InvisivelColuna = "";
            colunas.TravarColuna = "";
            colunas.AlinharColuna = "";
            lColunas.Add(colunas);

            string Sql = "SELECT cod_tipo_documento_fiscal ,  nome_tipo_documento_fiscal  FROM tipo_documento_fiscal  (NOLOCK) ";
            var tpPesqPadrao = new FrmPesquisaPadrao("FrmVendasComissaoPoduto", "detalhe", param,
                                                     ctl_modelo.Text, "Modelo", "modelo", "", "", "", "gbFiltro",
                                                     "ctl_modelo", "TextBox", lColunas, Sql, "Modelo",
                                                     "cod_tipo_documento_fiscal");

            tpPesqPadrao.ShowDialog();

            // Cancelling the dialog leaves CodigoSelecionado empty and the field unchanged.
            if (ConfiguracaoSistema.CodigoSelecionado != "")
            {
                ctl_modelo.Text = ConfiguracaoSistema.CodigoSelecionado;
            }

            ctl_modelo.Focus();
        }

        /// <summary>
        /// A non-empty model triggers a lookup on each change; an empty one clears lblModelo.
        /// </summary>
        private void ctl_modelo_TextChanged(object sender, EventArgs e)
        {
            if (ctl_modelo.Text != "")
            {
                BuscaModelo(ctl_modelo.Text);
            }
            else
            {
                lblModelo.Text = "";
            }
        }

        /// <summary>
        /// Looks up the document type by code through TipoDocumentoFiscalDAO and shows its name. A
        /// miss leaves lblModelo empty for ctl_modelo_Leave to reject. Errors are shown with a "
        /// Erro :: " prefix and not rethrown.
        /// </summary>
        private void BuscaModelo(string Modelo)
        {
            try
            {
                var objConn = new ConexaoSql();
                using (SqlConnection conn = objConn.Open())
                {
                    var objDAO = new TipoDocumentoFiscalDAO(conn);
                    TipoDocumentoFiscal pLoc = null;

                    pLoc = objDAO.LocalizarRegistroModelo(Modelo);

                    if (pLoc != null)
                    {
                        lblModelo.Text = pLoc.nome_tipo_documento_fiscal;
                    }
                    else
                    {
                        lblModelo.Text = "";
                    }
                    objConn.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(" Erro :: " + ex.Message);
            }
        }

        /// <summary>
        /// Same rule as the salesperson field: text without a resolved name is cleared and focus
        /// returns to the field.
        /// </summary>
        private void ctl_modelo_Leave(object sender, EventArgs e)
        {
            if (ctl_modelo.Text != "" && lblModelo.Text == "")
            {
                MessageBox.Show("Registro não Encontrado!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ctl_modelo.Clear();
                ctl_modelo.Focus();
            }
        }

        /// <summary>
        /// F2 in the product field opens the product search.
        /// </summary>
        private void ctl_produto_id_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                carregaPesquisaProduto();
            }
        }

        /// <summary>
        /// Search over produto by id and name. The chosen id goes into ctl_produto_id, and its
        /// TextChanged calls BuscaProduto.
        /// </summary>
        private void carregaPesquisaProduto()
        {
            Hashtable param = new Hashtable();
            param.Add("Código", "produto_id");
            param.Add("Descrição", "nome_produto");

            FormataColunaDataGrid colunas = null;
            var lColunas = new List<FormataColunaDataGrid>();
            colunas = new FormataColunaDataGrid();
            colunas.NomeColuna = "Id";
            colunas.TamanhoColuna = "90";
            colunas.FormatoColuna = "";
            colunas.InvisivelColuna = "";
            colunas.TravarColuna = "";
            colunas.AlinharColuna = "X";
            lColunas.Add(colunas);
            colunas = new FormataColunaDataGrid();
            colunas.NomeColuna = "Descrição";
            colunas.TamanhoColuna = "500";
            colunas.FormatoColuna = "";
            colunas.InvisivelColuna = "";
            colunas.TravarColuna = "";
            colunas.AlinharColuna = "";
            lColunas.Add(colunas);

            string Sql = " SELECT produto_id , nome_produto FROM produto  (NOLOCK) ";
            var tpPesqPadrao = new FrmPesquisaPadrao("FrmVendasComissaoPoduto", "detalhe", param,
                                                     ctl_produto_id.Text, "Código Produto", "produto", "", "", "",
                                                     "gbFiltro", "ctl_produto_id", "TextBox", lColunas, Sql,
                                                     "Descrição", "nome_produto");
            tpPesqPadrao.ShowDialog();

            if (ConfiguracaoSistema.CodigoSelecionado != "")
            {
                ctl_produto_id.Text = ConfiguracaoSistema.CodigoSelecionado;
            }

            ctl_produto_id.Focus();
        }

        /// <summary>
        /// Looks up the product by id for the current company and shows its name in lblNomeProduto,
        /// or clears the label on a miss. Unlike the salesperson and model lookups, it passes
        /// exceptions back to the caller instead of showing them.
        /// </summary>
        public void BuscaProduto(string IdProduto)
        {
            try
            {
                var objConn = new ConexaoSql();
                using (SqlConnection conn = objConn.Open())
                {
                    var objDAO = new ProdutoDAO(conn);
                    Produto pLoc = null;

                    pLoc = objDAO.LocalizarRegistro(IdProduto, "produto_id", null, UteisEmpresa.IdEmpresa, false);

                    if (pLoc != null)
                    {
                        lblNomeProduto.Text = pLoc.nome_produto;
                    }
                    else
                    {
                        lblNomeProduto.Text = "";
                    }
                    objConn.Close();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Only a non-empty id triggers a lookup; clearing the field leaves the label alone, so
        /// button3_Click clears both.
        /// </summary>
        private void ctl_produto_id_TextChanged(object sender, EventArgs e)
        {
            if (ctl_produto_id.Text != "")
            {
                BuscaProduto(ctl_produto_id.Text);
            }
        }

        /// <summary>
        /// Keeps only digits, commas and backspace. The product id later goes through
        /// ValorNumerico, where a comma makes long.Parse throw.
        /// </summary>
        private void ctl_produto_id_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != ',' && e.KeyChar != 8)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// A typed id whose lookup left lblNomeProduto empty is rejected: the field is cleared and
        /// focus returns to it.
        /// </summary>
        private void ctl_produto_id_Leave(object sender, EventArgs e)
        {
            if (ctl_produto_id.Text != "" && lblNomeProduto.Text == "")
            {
                MessageBox.Show("Registro não Encontrado!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ctl_produto_id.Clear();
                ctl_produto_id.Focus();
            }
        }

        /// <summary>
        /// Resets the group combo so retornaFiltro can skip the group condition.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            ctl_grupo_id.SelectedValue = -1;
        }

        /// <summary>
        /// Clears the product id and its label together; TextChanged does nothing on empty text, so
        /// the label has to be cleared here.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            ctl_produto_id.Clear();
            lblNomeProduto.Text = "";
        }

        /// <summary>
        /// Clears the invoice-number filter; series and model have matching clear buttons below.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            ctl_numero_nota.Clear();
        }

        private void button5_Click(object sender, EventArgs e)
        {
            ctl_serie.Clear();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            ctl_modelo.Clear();
            lblModelo.Text = "";
        }
    }
}
