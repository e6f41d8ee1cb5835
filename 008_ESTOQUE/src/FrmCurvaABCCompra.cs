/*
 * Builds ABC-curve purchase reports from entry invoices for the current company over a date range
 * chosen on the form. A click on btnAuditoria checks the two dates and builds one SQL Server
 * query, chosen by the checked radio button (products, groups, sections, suppliers or states). It
 * passes the query to CarregaDadosProduto or CarregaDadosCurvaABC, which run it through NfSaidaDAO
 * and return the rows as an ArrayList. A non-empty list goes, with the company data and the Filtro
 * text, to RELATORIOS.RelPadrao with the matching .rdlc layout, shown as a modal dialog.
 * Exceptions raised in these steps are caught and shown in a message box.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using POJOS;
using BLL;
using DAO;
using DB;
using System.Data.SqlClient;
using System.Globalization;

namespace ESTOQUE
{
    public partial class FrmCurvaABCCompra : FORMSPADRAO.FrmFiltroRelatorioPeriodo
    {
        /// <summary>
        /// Heading text passed to every report; rebuilt on each click from the two date boxes as
        /// typed, so it always reflects the last request made.
        /// </summary>
        string Filtro = "";

        /// <summary>
        /// InitializeComponent also wires btnAuditoria_Click, FrmCurvaABC_Load and
        /// FrmCurvaABC_KeyDown, so the handlers below only run after this call.
        /// </summary>
        public FrmCurvaABCCompra()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills both date fields with the date and time returned by UteisForms.DataServidor, the
        /// database server's clock as its name and use suggest, rather than the local machine's.
        /// </summary>
        private void FrmCurvaABC_Load(object sender, EventArgs e)
        {
            ctl_data_inicial.Text = UTEIS.UteisForms.DataServidor().ToString();
            ctl_data_final.Text = UTEIS.UteisForms.DataServidor().ToString();
        }

        /// <summary>
        /// Only entry point that queries data: validates input, picks one query, then one loader
        /// and one report layout by the same radio-button test, so the query text and the reader
        /// that parses its columns must stay paired.
        /// </summary>
        private void btnAuditoria_Click(object sender, EventArgs e)
        {
            // Stays empty if no option matches; every branch below replaces it wholesale rather
            // than appending.
            string Sql = "";

            try
            {
                DateTime dataInicial;
                DateTime dataFinal;

                // Both checks must pass: UteisForms.IsDate does the form-level validation and
                // DateTime.TryParse, using the current culture, yields the value that is
                // reformatted below.
                if (!UTEIS.UteisForms.IsDate(ctl_data_inicial.Text) || !DateTime.TryParse(ctl_data_inicial.Text, out dataInicial))
                {
                    MessageBox.Show("Data inicial inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Same two-step check for the end of the range; an invalid start date returns
                // before this runs, so only one message is shown.
                if (!UTEIS.UteisForms.IsDate(ctl_data_final.Text) || !DateTime.TryParse(ctl_data_final.Text, out dataFinal))
                {
                    MessageBox.Show("Data final inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Written as yyyyMMdd followed by HH:mm:ss with the invariant culture, a form SQL
                // Server reads the same way whatever the session language, so day and month cannot
                // be swapped; the values are pasted inside quotes in the BETWEEN filters.
                string dataInicialSql = dataInicial.ToString("yyyyMMdd HH:mm:ss", CultureInfo.InvariantCulture);
                string dataFinalSql = dataFinal.ToString("yyyyMMdd HH:mm:ss", CultureInfo.InvariantCulture);

                string ctlData = "";

                // Every query filters on the invoice entry date of alias S.
                ctlData = "S.data_entrada";

                string ctlTotalMercadoria = "";

                // Used only by the ctl_produto_valor query, as the unit cost multiplied by
                // quantity for the tCustp column.
                ctlTotalMercadoria = "I.custo_final ";

                // ctl_produto_valor sits directly on the form while the other five options are
                // inside gbFiltro, so WinForms groups them separately; this outer test covers
                // either product option.
                if (ctl_produtos_quantidade.Checked || ctl_produto_valor.Checked)
                {
                    if (ctl_produtos_quantidade.Checked == true)
                    {
                        // Per product, tVenda is the sum of each item's landed cost rounded to 2
                        // places: quantity times supplier cost, plus ICMS-ST, minus discount, plus
                        // IPI, freight, expenses and insurance. For example 10 x 5.00 + 2 - 1 + 3
                        // + 1 + 0 + 0 = 55.00. tPercentual divides that sum, times 100, by the
                        // total valor_nf of all matching notes: 250 against 1000 gives 25. estoque
                        // and Custo are fixed 0.00 columns.
                        Sql = " select I.produto_id, p.ean_principal, p.nome_produto, sum(i.quantidade_unitaria) as quantidade, " +
                              " U.sigla_saida, " +
                              " Sum(ROUND(((I.quantidade * I.preco_custo_fornecedor) + I.valor_icms_st - I.valor_desconto) +  I.valor_ipi + I.valor_frete + I.valor_despesas + I.valor_seguro , 2 )) " +
                              " as tVenda, 0.00 AS estoque, " +
                              " (((Sum(ROUND(((I.quantidade * I.preco_custo_fornecedor) + I.valor_icms_st - I.valor_desconto) +  I.valor_ipi + I.valor_frete + I.valor_despesas + I.valor_seguro , 2 ))) * 100) / (select sum(valor_nf) from nf_entrada S (nolock) where  " +
                              " S.empresaid = " +UTEIS.UteisEmpresa.IdEmpresa.ToString() +" AND S.natureza_operacao_id = 2 AND " +
                              " S.status_nf_entrada in ('F','X') " +
                              " AND " + ctlData + " BETWEEN '" + dataInicialSql + "' AND '" + dataFinalSql + "' " +
                              " )) " +
                              " as tPercentual, " +
                              " 0.00 as Custo   " +
                              " from nf_entrada (nolock)S " +
                              " INNER JOIN nf_entrada_itens(NOLOCK) I ON s.nf_entrada_id = I.nf_entrada_id " +
                              " INNER JOIN PRODUTO(NOLOCK) P ON I.produto_id = p.produto_id " +
                              " INNER JOIN unidade_medida(NOLOCK) U ON U.unidade_medida_id = p.unidade_medida_id " +

                              " where S.natureza_operacao_id = 2 " +
                              " AND " +
                              " S.empresaid = " + UTEIS.UteisEmpresa.IdEmpresa.ToString() +
                              " AND S.status_nf_entrada IN ('F','X') " +
                              " AND " + ctlData + " BETWEEN '" + dataInicialSql + "' AND '" + dataFinalSql + "' " +
                              "group by " +
                              "      I.produto_id, p.ean_principal, p.nome_produto, U.sigla_saida ";


                        // Rows come back largest total first, which is the order the ABC ranking
                        // is read in.
                        Sql += " order by Sum(ROUND(((I.quantidade * I.preco_custo_fornecedor) + I.valor_icms_st - I.valor_desconto) +  I.valor_ipi + I.valor_frete + I.valor_despesas + I.valor_seguro , 2 )) DESC ";
                    }

                    // Checked after the quantity test, so if both product options were checked
                    // this query would replace the one above.
                    if (ctl_produto_valor.Checked == true)
                    {
                        // Reads sale invoices and their items, sums quantidade instead of
                        // quantidade_unitaria, and adds tCustp from ctlTotalMercadoria; its column
                        // list matches the quantity query so both go through CarregaDadosProduto.
                        Sql = " select I.produto_id, p.ean_principal, p.nome_produto, sum(i.quantidade) as quantidade, " +
                              " U.sigla_saida, " +
                              "  sum(round((((I.quantidade * I.preco_venda) - I.valor_desconto) + I.valor_despesas), 2)) as tVenda , 0.00 AS estoque," +
                              " ((sum(round((((I.quantidade * I.preco_venda) - I.valor_desconto) + I.valor_despesas), 2)) * 100) / (select sum(valor_nf) " +
                              "  from nf_saida S (nolock) where  " +
                              " S.empresa_id = " + UTEIS.UteisEmpresa.IdEmpresa.ToString() + " AND S.natureza_operacao_id = 13 AND  " +
                              " S.status_sefaz NOT IN (3,101) " +
                              " AND S.status_nf_saida = 'F' " +
                              " AND " + ctlData + " BETWEEN '" + dataInicialSql + "' AND '" + dataFinalSql + "' " +
                              " ))  as tPercentual, " +
                              " sum(round((I.quantidade * " + ctlTotalMercadoria + " ), 2)) as tCustp " +
                              " from nf_saida (nolock)S " +
                              " INNER JOIN nf_saida_itens(NOLOCK) I ON s.nf_saida_id = I.nf_saida_id " +
                              " INNER JOIN PRODUTO(NOLOCK) P ON I.produto_id = p.produto_id " +
                              " INNER JOIN unidade_medida(NOLOCK) U ON U.unidade_medida_id = I.unidademedida_id " +
                              " INNER JOIN natureza_operacao N (NOLOCK) ON " +
                              " (N.natureza_operacao_id = S.natureza_operacao_id) " +
                              " where S.natureza_operacao_id = 2 " +
                              " AND " +
                              " S.empresaid = " + UTEIS.UteisEmpresa.IdEmpresa.ToString() + " AND S.status_nf_entrada IN ('F','X') " +
                              " AND " + ctlData + " BETWEEN '" + dataInicialSql + "' AND '" + dataFinalSql + "' " +
                              "group by " +
                              "      I.produto_id, p.ean_principal, p.nome_produto, U.sigla_saida ";



                        // Ordered by the summed sale value of each product, highest first.
                        Sql += " order by sum(round((((I.quantidade * I.preco_venda) - I.valor_desconto) + I.valor_despesas), 2)) DESC ";
                    }
                }

                // Same cost formula and percentage as the product query, grouped by product group;
                // the group table is aliased G, as section and supplier tables are in the next
                // branches.
                if (ctl_grupos.Checked == true)
                {
                    // Output columns are id, name, tVenda, tPercentual and a constant Custo, the
                    // layout shared by all four category queries read through
                    // CarregaDadosCurvaABC.
                    Sql = " select g.grupo_id, g.nome_grupo, Sum(ROUND(((I.quantidade * I.preco_custo_fornecedor) + I.valor_icms_st - I.valor_desconto) +  I.valor_ipi + I.valor_frete + I.valor_despesas + I.valor_seguro , 2 )) " +
                          " as tVenda, (((Sum(ROUND(((I.quantidade * I.preco_custo_fornecedor) + I.valor_icms_st - I.valor_desconto) +  I.valor_ipi + I.valor_frete + I.valor_despesas + I.valor_seguro , 2 ))) * 100) / (select sum(valor_nf) from nf_entrada S (nolock) where  " +
                          " S.empresaid = " + UTEIS.UteisEmpresa.IdEmpresa.ToString() + " AND S.natureza_operacao_id = 2 AND " +
                          " S.status_nf_entrada in ('F','X') " +
                          " AND " + ctlData + " BETWEEN '" + dataInicialSql + "' AND '" + dataFinalSql + "' " +
                          " )) " +
                          " as tPercentual, " +
                          " 0.00 as Custo   " +
                          " from nf_entrada (nolock)S " +
                          " INNER JOIN nf_entrada_itens(NOLOCK) I ON s.nf_entrada_id = I.nf_entrada_id " +
                          " INNER JOIN PRODUTO(NOLOCK) P ON I.produto_id = p.produto_id " +
                          " INNER JOIN GRUPO(NOLOCK) G ON G.grupo_id = p.grupo_id " +
                          " INNER JOIN natureza_operacao N (NOLOCK) ON  " +
                          " (N.natureza_operacao_id = S.natureza_operacao_id) " +
                          " where S.natureza_operacao_id = 2 " +
                          " AND " +
                          " S.empresaid = " + UTEIS.UteisEmpresa.IdEmpresa.ToString() +
                          " AND S.status_nf_entrada IN ('F','X') " +
                          " AND " + ctlData + " BETWEEN '" + dataInicialSql + "' AND '" + dataFinalSql + "' " +
                          "group by " +
                          "      g.grupo_id, g.nome_grupo order by Sum(ROUND(((I.quantidade * I.preco_custo_fornecedor) + I.valor_icms_st - I.valor_desconto) +  I.valor_ipi + I.valor_frete + I.valor_despesas + I.valor_seguro , 2 )) DESC ";
                }

                // Mirrors the group query, joining secao through the product's secao_id and
                // grouping by section.
                if (ctl_secao.Checked == true)
                {
                    Sql = " select g.secao_id, g.nome_secao, Sum(ROUND(((I.quantidade * I.preco_custo_fornecedor) + I.valor_icms_st - I.valor_desconto) +  I.valor_ipi + I.valor_frete + I.valor_despesas + I.valor_seguro , 2 )) " +
                          " as tVenda,  (((Sum(ROUND(((I.quantidade * I.preco_custo_fornecedor) + I.valor_icms_st - I.valor_desconto) +  I.valor_ipi + I.valor_frete + I.valor_despesas + I.valor_seguro , 2 ))) * 100) / (select sum(valor_nf) from nf_entrada S (nolock) where  " +
                          " S.empresaid = " + UTEIS.UteisEmpresa.IdEmpresa.ToString() + " AND S.natureza_operacao_id = 2 AND " +
                          " S.status_nf_entrada in ('F','X') " +
                          " AND " + ctlData + " BETWEEN '" + dataInicialSql + "' AND '" + dataFinalSql + "' " +
                          " )) " +
                          " as tPercentual, " +
                          " 0.00 as Custo   " +
                          " from nf_entrada (nolock)S " +
                          " INNER JOIN nf_entrada_itens(NOLOCK) I ON s.nf_entrada_id = I.nf_entrada_id " +
                          " INNER JOIN PRODUTO(NOLOCK) P ON I.produto_id = p.produto_id " +
                          " INNER JOIN secao(NOLOCK) G ON G.secao_id = p.secao_id " +
                          " INNER JOIN natureza_operacao N (NOLOCK) ON " +
                          " (N.natureza_operacao_id = S.natureza_operacao_id) " +
                          " where S.natureza_operacao_id = 2 " +
                          " AND " +
                          " S.empresaid = " + UTEIS.UteisEmpresa.IdEmpresa.ToString() + " AND S.status_nf_entrada IN ('F','X') " +
                          " AND " + ctlData + " BETWEEN '" + dataInicialSql + "' AND '" + dataFinalSql + "' " +
                          "group by " +
                          "      g.secao_id, g.nome_secao order by Sum(ROUND(((I.quantidade * I.preco_custo_fornecedor) + I.valor_icms_st - I.valor_desconto) +  I.valor_ipi + I.valor_frete + I.valor_despesas + I.valor_seguro , 2 )) DESC ";
                }

                // Groups by the product's registered supplier, not the invoice's issuer.
                if (ctl_fornecedor.Checked == true)
                {
                    // LEFT JOIN keeps items whose product has no matching PESSOA row; they fall
                    // into one row with null id and name instead of being dropped.
                    Sql = " select g.pessoa_id, g.nome_pessoa, Sum(ROUND(((I.quantidade * I.preco_custo_fornecedor) + I.valor_icms_st - I.valor_desconto) +  I.valor_ipi + I.valor_frete + I.valor_despesas + I.valor_seguro , 2 )) " +
                          " as tVenda,  (((Sum(ROUND(((I.quantidade * I.preco_custo_fornecedor) + I.valor_icms_st - I.valor_desconto) +  I.valor_ipi + I.valor_frete + I.valor_despesas + I.valor_seguro , 2 ))) * 100) / (select sum(valor_nf) from nf_entrada S (nolock) where  " +
                          " S.empresaid = " + UTEIS.UteisEmpresa.IdEmpresa.ToString() + " AND S.natureza_operacao_id = 2 AND " +
                          " S.status_nf_entrada in ('F','X') " +
                          " AND " + ctlData + " BETWEEN '" + dataInicialSql + "' AND '" + dataFinalSql + "' " +
                          " )) " +
                          " as tPercentual, " +
                          " 0.00 as Custo   " +
                          " from nf_entrada (nolock)S " +
                          " INNER JOIN nf_entrada_itens(NOLOCK) I ON s.nf_entrada_id = I.nf_entrada_id " +
                          " INNER JOIN PRODUTO(NOLOCK) P ON I.produto_id = p.produto_id " +
                          " LEFT JOIN PESSOA(NOLOCK) G ON G.pessoa_id = p.fornecedor_id " +

                          " where S.natureza_operacao_id = 2 " +
                          " AND " +
                          " S.empresaid = " + UTEIS.UteisEmpresa.IdEmpresa.ToString() + " AND S.status_nf_entrada IN ('F','X') " +
                          " AND " + ctlData + " BETWEEN '" + dataInicialSql + "' AND '" + dataFinalSql + "' " +
                          "group by " +
                          "      g.pessoa_id, g.nome_pessoa order by Sum(ROUND(((I.quantidade * I.preco_custo_fornecedor) + I.valor_icms_st - I.valor_desconto) +  I.valor_ipi + I.valor_frete + I.valor_despesas + I.valor_seguro , 2 )) DESC ";
                }

                // Groups by the state of the invoice supplier's address, reached through
                // nf_entrada.fornecedor_id, PESSOA_ENDERECO and CIDADE via the IBGE city code.
                if (ctl_estados.Checked == true)
                {
                    // The constant 0 as cod fills the id position so this query keeps the same
                    // column order as the other category queries.
                    Sql = " select   0 as cod, CI.estado, Sum(ROUND(((I.quantidade * I.preco_custo_fornecedor) + I.valor_icms_st - I.valor_desconto) +  I.valor_ipi + I.valor_frete + I.valor_despesas + I.valor_seguro , 2 )) " +
                          " as tVenda,  (((Sum(ROUND(((I.quantidade * I.preco_custo_fornecedor) + I.valor_icms_st - I.valor_desconto) +  I.valor_ipi + I.valor_frete + I.valor_despesas + I.valor_seguro , 2 ))) * 100) / (select sum(valor_nf) from nf_entrada S (nolock) where  " +
                          " S.empresaid = " + UTEIS.UteisEmpresa.IdEmpresa.ToString() + " AND S.natureza_operacao_id = 2 AND " +
                          " S.status_nf_entrada in ('F','X') " +
                          " AND " + ctlData + " BETWEEN '" + dataInicialSql + "' AND '" + dataFinalSql + "' " +
                          " )) " +
                          " as tPercentual, " +
                          " 0.00 as Custo   " +
                          " from nf_entrada (nolock)S " +
                          " INNER JOIN nf_entrada_itens(NOLOCK) I ON s.nf_entrada_id = I.nf_entrada_id " +
                          " INNER JOIN pessoa (NOLOCK) p ON s.fornecedor_id = p.pessoa_id " +
                          " INNER JOIN PESSOA_ENDERECO (NOLOCK) PE ON PE.pessoa_id = p.pessoa_id INNER JOIN CIDADE (NOLOCK) CI ON CI.COD_CIDADE = PE.CODIBGE " +
                          " INNER JOIN natureza_operacao N (NOLOCK) ON " +
                          " (N.natureza_operacao_id = S.natureza_operacao_id) " +
                          " where S.natureza_operacao_id = 2 " +
                          " AND " +
                          " S.empresaid = " + UTEIS.UteisEmpresa.IdEmpresa.ToString() + " AND S.status_nf_entrada IN ('F','X') " +
                          " AND " + ctlData + " BETWEEN '" + dataInicialSql + "' AND '" + dataFinalSql + "' " +
                          "group by " +
                          "      CI.estado " +
                          "  order by Sum(ROUND(((I.quantidade * I.preco_custo_fornecedor) + I.valor_icms_st - I.valor_desconto) +  I.valor_ipi + I.valor_frete + I.valor_despesas + I.valor_seguro , 2 )) DESC ";

                }

                // The dates are copied as typed, not in the reformatted SQL form.
                Filtro = "Data Inicial : " + ctl_data_inicial.Text + " Data Final : " + ctl_data_final.Text + "\n";

                Filtro += " Lucro Liquido ( Custo Final ) ";

                // Stays null if no branch below runs.
                ArrayList lista = null;

                // Because == binds tighter than ||, the comparison applies only to
                // ctl_produto_valor, so this tests the same condition as the query block above.
                if (ctl_produtos_quantidade.Checked || ctl_produto_valor.Checked == true)
                {
                    // Products use the reader that matches the product column layout; the category
                    // branches below use the generic one.
                    lista = CarregaDadosProduto(Sql);

                    // An empty result shows nothing, not even a message, so a period without
                    // entries simply ends silently.
                    if (lista.Count > 0)
                    {
                        // Layout rptCurvaABCProduto.rdlc binds the list to the dataset named
                        // DtsCurvaABC; the last argument is the report title.
                        RELATORIOS.RelPadrao Rel = new RELATORIOS.RelPadrao(UTEIS.UteisEmpresa.DadosEmpresa, lista, "rptCurvaABCProduto.rdlc", "DtsCurvaABC", Filtro, "Curva ABC de Produtos - Compras");

                        Rel.ShowDialog();
                    }
                }

                // Each category branch repeats the same load-check-show steps, differing only in
                // the .rdlc file and title.
                if (ctl_grupos.Checked == true)
                {
                    lista = CarregaDadosCurvaABC(Sql);

                    if (lista.Count > 0)
                    {
                        RELATORIOS.RelPadrao Rel = new RELATORIOS.RelPadrao(UTEIS.UteisEmpresa.DadosEmpresa, lista, "rptCurvaABCGrupo.rdlc", "DtsCurvaABC", Filtro, "Curva ABC de Grupos - Compras");

                        Rel.ShowDialog();
                    }
                }

                if (ctl_secao.Checked == true)
                {
                    lista = CarregaDadosCurvaABC(Sql);

                    if (lista.Count > 0)
                    {
                        RELATORIOS.RelPadrao Rel = new RELATORIOS.RelPadrao(UTEIS.UteisEmpresa.DadosEmpresa, lista, "rptCurvaABCSecao.rdlc", "DtsCurvaABC", Filtro, "Curva ABC de Seção - Compras");

                        Rel.ShowDialog();
                    }
                }

                if (ctl_fornecedor.Checked == true)
                {
                    lista = CarregaDadosCurvaABC(Sql);

                    if (lista.Count > 0)
                    {
                        RELATORIOS.RelPadrao Rel = new RELATORIOS.RelPadrao(UTEIS.UteisEmpresa.DadosEmpresa, lista, "rptCurvaABCFornecedor.rdlc", "DtsCurvaABC", Filtro, "Curva ABC de Fornecedor - Compras");

                        Rel.ShowDialog();
                    }
                }

                // Unlike the other branches, the states report is given an empty title.
                if (ctl_estados.Checked == true)
                {
                    lista = CarregaDadosCurvaABC(Sql);

                    if (lista.Count > 0)
                    {
                        RELATORIOS.RelPadrao Rel = new RELATORIOS.RelPadrao(UTEIS.UteisEmpresa.DadosEmpresa, lista, "rptCurvaABCEstados.rdlc", "DtsCurvaABC", Filtro, "");

                        Rel.ShowDialog();
                    }
                }

            }
            catch (Exception ex)
            {
                // Catches failures in validation, query building or report display; messages from
                // the loaders are shown by those loaders themselves.
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        /// <summary>
        /// Runs a product query and returns its rows with faixa set to "Z" on each; returns null
        /// after showing the error if opening the connection or reading fails.
        /// </summary>
        private ArrayList CarregaDadosProduto(string Sql)
        {
            try
            {
                ConexaoSql conec = new ConexaoSql();

                // The using block disposes the connection even when the DAO throws, so no
                // connection is left open on the error path.
                using (SqlConnection con = conec.Open())
                {
                    NfSaidaDAO dao = new NfSaidaDAO(con);

                    ArrayList lista = new ArrayList();

                    // Accumulates each row's percentual in read order; the total is not returned
                    // or stored.
                    decimal somaPercentual = 0;

                    // Rows arrive in the query's descending order and are appended unchanged in
                    // that order, which the report relies on for ranking.
                    foreach (CurvaABC p in dao.RelCurvaABC(Sql))
                    {
                        somaPercentual = somaPercentual + p.percentual;

                        // Every row gets the same faixa value here; no A, B or C band is assigned
                        // in this method.
                        p.faixa = "Z";

                        lista.Add(p);
                    }

                    // Closed explicitly before returning, in addition to the disposal done when
                    // the using block exits.
                    conec.Close();

                    return lista;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Same flow as CarregaDadosProduto but reads through RelCurvaABC_Generico, used for the
        /// group, section, supplier and state queries.
        /// </summary>
        private ArrayList CarregaDadosCurvaABC(string Sql)
        {
            try
            {
                ConexaoSql conec = new ConexaoSql();

                using (SqlConnection con = conec.Open())
                {
                    NfSaidaDAO dao = new NfSaidaDAO(con);
              
                    ArrayList lista = new ArrayList();

                    foreach (CurvaABC p in dao.RelCurvaABC_Generico(Sql))
                    {
                        // Again every row gets faixa "Z" and nothing else is computed; the list
                        // keeps the SQL ordering.
                        p.faixa = "Z";

                        lista.Add(p);
                    }

                    conec.Close();

                    return lista;
                }
            }
            catch (Exception ex)
            {
                // On failure the caller receives null, and its lista.Count check then runs inside
                // btnAuditoria_Click's try block.
                MessageBox.Show(ex.Message);
                return null;
            }
        }


        /// <summary>
        /// Keyboard navigation for the form: Enter moves to the next tab stop, Shift+Enter to the
        /// previous, wrapping at the ends, and Escape disposes the form, which closes it.
        /// </summary>
        private void FrmCurvaABC_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // The last three true arguments limit the move to tab-stop controls, include
                // nested children such as the radio buttons in gbFiltro, and wrap around.
                SelectNextControl(ActiveControl, !e.Shift, true, true, true);
            }

            if (e.KeyCode == Keys.Escape)
            {
                // Dispose closes the form and releases its controls through the Dispose override
                // in the designer part.
                Dispose();
            }
        }
    }
}
