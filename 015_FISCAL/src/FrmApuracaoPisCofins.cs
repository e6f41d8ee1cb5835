/*
 * Builds PIS/COFINS reports for a date range of the current company and shows them in report
 * dialogs. On Load the date pickers take the server date and the type combo is filled with no
 * selection. The audit button checks both dates, turns them into ISO timestamps, builds four SQL
 * strings (per-product purchases and sales, and per-CST purchase and sales summaries), then runs
 * only the ones for the checked option. Each Dados helper opens its own connection, reads rows
 * through one DAO method and copies them into an ArrayList, or shows the error and returns null.
 * The radio handlers and the clear button show, hide and reset the type filter.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Data.SqlClient;
using System.Globalization;

namespace FISCAL
{
    public partial class FrmApuracaoPisCofins : FORMSPADRAO.FrmFiltroRelatorioPeriodo
    {
        /// <summary>
        /// Only lays out the controls; the dates and the type combo are filled later, in the Load
        /// handler.
        /// </summary>
        public FrmApuracaoPisCofins()
        {
            InitializeComponent();
        }

        void FrmApuracaoPisCofins_Load(object sender, EventArgs e)
        {
            // Both pickers start on the server's current date, not the local clock, so the default
            // range is a single day.
            ctl_data_inicial.Value = UTEIS.UteisForms.DataServidor();
            ctl_data_final.Value = UTEIS.UteisForms.DataServidor();
            CarregaCombo();
        }

        void btnAuditoria_Click(object sender, EventArgs e)
        {
            try
            {
                // Each date is checked on its text; a bad date stops the run before any query is
                // built.
                if (UTEIS.UteisForms.IsDate(ctl_data_inicial.Text) == false)
                {
                    MessageBox.Show("Data inicial inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }

                if (UTEIS.UteisForms.IsDate(ctl_data_final.Text) == false)
                {
                    MessageBox.Show("Data final inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }

                string parametros = "";
                // Caption line passed to every report so the printed output shows the chosen
                // range.
                parametros = "Data Inicial : " + ctl_data_inicial.Text + " Data Final : " + ctl_data_final.Text + "\n";

                // The invariant yyyy-MM-dd'T'HH:mm:ss form is read by SQL Server the same way
                // whatever its language setting; a date of 5 March at midnight becomes the text
                // yyyy-03-05T00:00:00 with its year. BETWEEN is inclusive at both ends, so any
                // time part carried here bounds the range.
                string dataInicial = Convert.ToDateTime(ctl_data_inicial.Text).ToString("yyyy-MM-dd'T'HH:mm:ss", CultureInfo.InvariantCulture);
                string dataFinal = Convert.ToDateTime(ctl_data_final.Text).ToString("yyyy-MM-dd'T'HH:mm:ss", CultureInfo.InvariantCulture);


                // Stays empty when no type is selected, so all types are included; otherwise it
                // becomes an AND on the selected id, converted to int. Only the two per-product
                // queries append it.
                string sTipo = "";
                if (ctl_tipo_pis_cofins_id.SelectedIndex != -1)
                {
                    sTipo = " AND a.tipo_pis_cofins_id = " + Convert.ToInt32(ctl_tipo_pis_cofins_id.SelectedValue).ToString();
                }

                // Per-product purchases: finalized entry notes (status 'F') of the current company
                // by entry date, excluding the listed models, summed by type, product, entry CST,
                // CFOP and NCM. Each item total is quantity times supplier cost, plus ICMS ST
                // unless the note flags it as not included, minus discount and, when flagged,
                // exempted ICMS, plus IPI, freight and expenses unless flagged, plus insurance and
                // FCP ST, rounded to 2 places. Example: 10 × 5.00 = 50, + ST 3, − discount 2, +
                // IPI 1, + freight 4 gives 56.00.
                String SqlEntradaProdutos = "SELECT a.tipo_pis_cofins_id, TP.nome_tipo,  a.produto_id,  p.nome_produto,   sum(a.base_cofins) as base_cofins, sum(a.valor_cofins) as valor_cofins," +
                                            " sum(a.valor_pis) as valor_pis,  " +
                                            " Sum(ROUND(((a.quantidade * a.preco_custo_fornecedor) + (case  S.substituicao_tributacao_nao_incluso_nf when 'S' THEN 0 else a.valor_icms_st end) " +
                                   " -(a.valor_desconto) - (case  S.descontar_icms_desonerado when 'S' THEN a.valor_icms_desonerado else 0 end) ) +  " +
                                   "  a.valor_ipi + (case  S.frete_naoincluso_nf when 'S' THEN 0 else a.valor_frete end)  + " +
                                   "  (case  S.despesa_naoincluso_nf when 'S' THEN 0 else a.valor_despesas end) + a.valor_seguro + a.VALOR_FCP_ST, 2 )) " +
                                   " AS valor_total,    " +
                                   " CP.cod_cst, a.CFOP, P.NCM  " +
                                   " from nf_entrada_itens a  (NOLOCK) " +
                                   " INNER JOIN nf_entrada S(NOLOCK) ON A.nf_entrada_id = S.nf_entrada_id " +
                                   " INNER JOIN produto P (NOLOCK) ON A.produto_id = P.produto_id " +
                                   " INNER JOIN tipo_piscofins (NOLOCK) TP ON a.tipo_pis_cofins_id = TP.tipo_piscofins_id " +
                                   " INNER JOIN cst_piscofins (NOLOCK) CP ON TP.cst_entrada = CP.cst_piscofins_id  " +
                                   " WHERE S.status_nf_entrada = 'F' " +
                                   "    AND    s.data_entrada BETWEEN '" + dataInicial + "' AND '" + dataFinal + "' " +
                                   "    AND S.empresaid = " + UTEIS.UteisEmpresa.IdEmpresa.ToString() +
                                   "          AND S.modelo NOT IN('65', '6', '28', '29') " + sTipo +
                                   "   AND N.substituicao_documento_fiscal = 'N' "+
                                   " group by a.tipo_pis_cofins_id, TP.nome_tipo,  a.produto_id,  p.nome_produto, CP.cod_cst, a.CFOP, P.NCM " +
                                   " ORDER BY a.tipo_pis_cofins_id, p.nome_produto ";


                // Per-product sales: authorized notes (status_sefaz 100) of the listed models
                // whose operation type is 'S' and which are not document substitutions, by issue
                // date. The item total is quantity times sale price plus expenses minus discount,
                // e.g. 3 × 10 + 2 − 1 = 31, and the CST comes from the type's exit code.
                string SqlSaidaProdutos = "SELECT a.tipo_pis_cofins_id, TP.nome_tipo,  a.produto_id,  p.nome_produto,   sum(a.base_cofins) as base_cofins, sum(a.valor_cofins) as valor_cofins,  sum(a.valor_pis) as valor_pis,  " +
                                   " SUM(((a.quantidade * a.preco_venda) +  " +
                                   "  a.valor_despesas) - a.valor_desconto)  AS valor_total,  " +
                                   " CP.cod_cst, a.CFOP, P.NCM  " +
                                   " from nf_saida_itens a  (NOLOCK) " +
                                   " INNER JOIN nf_saida S (NOLOCK) ON A.nf_saida_id = S.nf_saida_id  " +
                                   " INNER JOIN produto P (NOLOCK) ON A.produto_id = P.produto_id  " +
                                   " INNER JOIN tipo_piscofins (NOLOCK) TP ON a.tipo_pis_cofins_id = TP.tipo_piscofins_id  " +
                                   " INNER JOIN cst_piscofins (NOLOCK) CP ON TP.cst_saida = CP.cst_piscofins_id  " +
                                   " INNER JOIN natureza_operacao N(NOLOCK) ON(N.natureza_operacao_id = S.natureza_operacao_id) " +
                                   " WHERE S.empresa_id = " + UTEIS.UteisEmpresa.IdEmpresa.ToString() +
                                   "   AND S.data_emissao BETWEEN  '" + dataInicial + "' AND '" + dataFinal + "' " +
                                   "  AND N.tipo = 'S' " +
                                   "   AND S.status_sefaz in (100) " +
                                   "  AND s.modelo in ('01', '1B', '04', '55', '59','65')  " +

                                   "  AND N.substituicao_documento_fiscal = 'N'  " +
                                            sTipo +
                                   " group by a.tipo_pis_cofins_id, TP.nome_tipo,  a.produto_id,  p.nome_produto, CP.cod_cst, a.CFOP, P.NCM " +
                                   " ORDER BY a.tipo_pis_cofins_id, p.nome_produto ";



                // Purchase summary by the item's own CST. PIS and COFINS are recomputed per item
                // as base × rate / 100 and summed, e.g. a base of 1000 at 1.65 gives 16.50, while
                // the rates shown are averages per CST. The total uses the same item formula as
                // the per-product purchase query, and GROUP BY is left off here so an optional
                // filter can still go in the WHERE.
                string SqlEntrada = "  SELECT   I.cst_pis_cofins ,         " +
                                    " Sum(ROUND(((I.quantidade * I.preco_custo_fornecedor) + (case  S.substituicao_tributacao_nao_incluso_nf when 'S' THEN 0 else I.valor_icms_st end) " +
                                   "  -(I.valor_desconto) - (case  S.descontar_icms_desonerado when 'S' THEN I.valor_icms_desonerado else 0 end) ) +  " +
                                   "   I.valor_ipi + (case  S.frete_naoincluso_nf when 'S' THEN 0 else I.valor_frete end)  + " +
                                   "   (case  S.despesa_naoincluso_nf when 'S' THEN 0 else I.valor_despesas end) + I.valor_seguro + I.VALOR_FCP_ST, 2 ))" +
                                   " AS valor_total,  " +
                                   " SUM(I.base_pis)  AS base_pis, " +
                                   "  AVG(aliquota_pis) AS aliquota_pis , " +
                                   " SUM((I.base_pis * aliquota_pis)/100)  AS valor_pis,  " +
                                   " SUM(I.base_cofins)  AS base_cofins , " +
                                   " AVG(I.aliquota_cofins) AS aliquota_cofins , " +
                                   " SUM((I.base_cofins * I.aliquota_cofins)/100)  AS valor_cofins  " +
                                   " FROM nf_entrada S(NOLOCK)  " +
                                   "    INNER JOIN nf_entrada_itens I(NOLOCK)ON(I.nf_entrada_id = S.nf_entrada_id)  " +
                                   "    INNER JOIN produto P(NOLOCK) ON(P.produto_id = I.produto_id)  " +
                                   "    INNER JOIN produto_custo PC(NOLOCK) ON(PC.produto_id = I.produto_id) " +
                                   "    INNER JOIN tipo_piscofins T(NOLOCK) ON(T.tipo_piscofins_id = PC.tipo_piscofins_id) " +
                                   " WHERE S.status_nf_entrada = 'F' " +
                                   "   AND    s.data_entrada BETWEEN '" + dataInicial + "' AND '" + dataFinal + "' " +
                                   "    AND PC.empresa_id = " + UTEIS.UteisEmpresa.IdEmpresa.ToString() +
                                   "    AND S.empresaid = " + UTEIS.UteisEmpresa.IdEmpresa.ToString() +
                                   "          AND S.modelo NOT IN('65', '6', '28', '29')  " +

                                   "   AND N.substituicao_documento_fiscal = 'N' ";

                // With Espelho Sped checked, only notes whose PIS base is above zero count; the
                // filter must come before the GROUP BY appended next, or the SQL would be invalid.
                if (ctl_espelho_sped.Checked)
                {
                    SqlEntrada += " AND S.base_pis > 0 ";
                }
                SqlEntrada += " GROUP BY  I.cst_pis_cofins ORDER BY I.cst_pis_cofins ";


                // Sales summary by item CST, with the same date, model, status and operation rules
                // as the per-product sales query but no type filter; the total is item total minus
                // discount plus expenses.
                string SqlSaida = "SELECT   I.cst_pis_cofins ,      " +
                                    "SUM((valor_total - i.valor_desconto) + i.valor_despesas) AS valor_total ,     " +
                                  "         SUM(I.base_pis) AS base_pis,   " +
                                    "  AVG(aliquota_pis) AS aliquota_pis ,  " +
                                   "        SUM((I.base_pis * aliquota_pis)/100)  AS valor_pis,  " +
                                  "         SUM(I.base_cofins) AS base_cofins,  " +
                                  "         AVG(I.aliquota_cofins) AS aliquota_cofins, " +
                                   "        SUM((I.base_cofins * I.aliquota_cofins)/100) AS valor_cofins " +
                                                         "    FROM nf_saida S(NOLOCK)    " +
                                   "    INNER JOIN nf_saida_itens I(NOLOCK) ON(I.nf_saida_id = S.nf_saida_id)  " +
                                   "    INNER JOIN produto P(NOLOCK) ON(P.produto_id = I.produto_id) " +
                                   "    INNER JOIN produto_custo PC(NOLOCK) ON(PC.produto_id = I.produto_id)  " +
                                   "    INNER JOIN tipo_piscofins T(NOLOCK) ON(T.tipo_piscofins_id = PC.tipo_piscofins_id) " +
                                   "    INNER JOIN natureza_operacao N(NOLOCK) ON(N.natureza_operacao_id = S.natureza_operacao_id) " +
                                   " WHERE S.empresa_id = " + UTEIS.UteisEmpresa.IdEmpresa.ToString() +
                                   "     AND PC.empresa_id = " + UTEIS.UteisEmpresa.IdEmpresa.ToString() +
                                   "   AND S.data_emissao BETWEEN  '" + dataInicial + "' AND '" + dataFinal + "' " +
                                   "   AND s.modelo in ('01', '1B', '04', '55', '59','65')   " +
                                   "   AND N.substituicao_documento_fiscal = 'N'   " +
                                   "   AND S.status_sefaz in (100)   " +
                                   "   AND N.tipo = 'S'    " +
                                   " GROUP BY  I.cst_pis_cofins ORDER BY I.cst_pis_cofins ";

                // The three radio buttons share the form as container, so only one can be checked
                // and only one of the following blocks runs.
                if (ctl_livro_apuracao.Checked == true)
                {
                    ArrayList ArrayEntrada = null;
                    ArrayList ArraySaida = null;

                    ArrayEntrada = DadosApuracaoEntrada(SqlEntrada);
                    ArraySaida = DadosApuracaoSaida(SqlSaida);

                    // A helper returns null only after a failure it already reported; an empty
                    // period gives empty lists, so the report still opens. Entries feed DtsEntrada
                    // and sales feed DtsSaida in the master-detail layout.
                    if ((ArrayEntrada != null) || (ArraySaida != null))
                    {
                        string caminhoRelatorio = " APURAÇÃO PIS/COFINS ";
                        RELATORIOS.RelPadraoMestreDetalhe f = new RELATORIOS.RelPadraoMestreDetalhe(UTEIS.UteisEmpresa.DadosEmpresa, ArrayEntrada, ArraySaida, "rptApuracaoPisCofins.rdlc", "DtsEntrada", "DtsSaida", caminhoRelatorio, parametros);
                        f.ShowDialog();
                    }
                }

                if (ctl_compra_produtos.Checked == true)
                {

                    ArrayList ArrayEntrada = null;
                    ArrayEntrada = DadosEntradaProdutos(SqlEntradaProdutos);

                    string caminhoRelatorio = "rptComprasProdutoPisCofins.rdlc";
                    if (ArrayEntrada != null)
                    {
                        // The title goes into a shared static before the report is built, so it
                        // must be set before RelPadrao is constructed.
                        UTEIS.UteisForms.TituloRelatorio = "Compras Produtos - PIS/COFINS";
                        RELATORIOS.RelPadrao f = new RELATORIOS.RelPadrao(UTEIS.UteisEmpresa.DadosEmpresa, ArrayEntrada, caminhoRelatorio, "DtsCompras", parametros, "");
                        f.ShowDialog();
                    }
                }

                if (ctl_venda_produtos.Checked == true)
                {
                    ArrayList Array = null;
                    // Sales rows load through the same helper, layout and DtsCompras dataset as
                    // purchases; only the SQL and the title differ.
                    Array = DadosEntradaProdutos(SqlSaidaProdutos);
                    string caminhoRelatorio = "rptComprasProdutoPisCofins.rdlc";
                    if (Array != null)
                    {
                        UTEIS.UteisForms.TituloRelatorio = "Vendas Produtos - PIS/COFINS";
                        RELATORIOS.RelPadrao f = new RELATORIOS.RelPadrao(UTEIS.UteisEmpresa.DadosEmpresa, Array, caminhoRelatorio, "DtsCompras", parametros, "");
                        f.ShowDialog();
                    }

                }



            }
            catch (Exception ex)
            {
                // Any failure while building or showing a report ends here as a message; the form
                // stays open for another try.
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Runs the purchase-summary SQL through NfEntradaDAO and copies each
        /// ApuracaoPisCofinsEntrada into an ArrayList for the report. Any error is shown and null
        /// is returned, which the caller treats as no data.
        /// </summary>
        ArrayList DadosApuracaoEntrada(string Sql)
        {
            try
            {
                DB.ConexaoSql conn = new DB.ConexaoSql();
                using (SqlConnection cn = conn.Open())
                {
                    DAO.NfEntradaDAO Dao = new DAO.NfEntradaDAO(cn);

                    ArrayList AA = new ArrayList();
                    foreach (POJOS.ApuracaoPisCofinsEntrada c in Dao.ApuracaoPisCofinsEntrada(Sql))
                    {
                        AA.Add(c);
                    }
                    // Closed through the helper before returning; the using block disposes the
                    // SqlConnection as well.
                    conn.Close();
                    return AA;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Same open, read and copy pattern, reading NfEntradaItens rows through
        /// CompraProdutoPisCofins; the audit button uses it for both purchase and sales product
        /// queries.
        /// </summary>
        ArrayList DadosEntradaProdutos(string Sql)
        {
            try
            {
                DB.ConexaoSql conn = new DB.ConexaoSql();
                using (SqlConnection cn = conn.Open())
                {

                    DAO.NfEntradaItensDAO Dao = new DAO.NfEntradaItensDAO(cn);

                    ArrayList AA = new ArrayList();
                    foreach (POJOS.NfEntradaItens c in Dao.CompraProdutoPisCofins(Sql))
                    {
                        AA.Add(c);
                    }
                    conn.Close();
                    return AA;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return null;
            }
        }

        
        /// <summary>
        /// The helper returns the combo bound with tipo_piscofins_id as value and nome_tipo as
        /// text, and the field is set to what it returns. Clearing the selection afterwards leaves
        /// the type filter off by default.
        /// </summary>
        void CarregaCombo()
        {
            ctl_tipo_pis_cofins_id = UTEIS.UteisForms.carregaCombo(" SELECT tipo_piscofins_id, nome_tipo  FROM tipo_piscofins (NOLOCK) ", ctl_tipo_pis_cofins_id, "tipo_piscofins_id", "nome_tipo");
            ctl_tipo_pis_cofins_id.SelectedIndex = -1;
        }


        /// <summary>
        /// Same pattern as the purchase product loader, but rows come from VendaProdutoPisCofins.
        /// </summary>
        ArrayList DadosSaidaProdutos(string Sql)
        {
            try
            {
                DB.ConexaoSql conn = new DB.ConexaoSql();
                using (SqlConnection cn = conn.Open())
                {

                    DAO.NfEntradaItensDAO Dao = new DAO.NfEntradaItensDAO(cn);

                    ArrayList AA = new ArrayList();
                    foreach (POJOS.NfEntradaItens c in Dao.VendaProdutoPisCofins(Sql))
                    {
                        AA.Add(c);
                    }
                    conn.Close();
                    return AA;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return null;
            }
        }
        
        /// <summary>
        /// Reads the sales summary through NfSaidaDAO into ApuracaoPisCofinsSaida rows, returning
        /// null after showing any error.
        /// </summary>
        ArrayList DadosApuracaoSaida(string Sql)
        {
            try
            {
                DB.ConexaoSql conn = new DB.ConexaoSql();
                using (SqlConnection cn = conn.Open())
                {

                    DAO.NfSaidaDAO Dao = new DAO.NfSaidaDAO(cn);

                    ArrayList AA = new ArrayList();
                    foreach (POJOS.ApuracaoPisCofinsSaida c in Dao.ApuracaoPisCofinsSaida(Sql))
                    {
                        AA.Add(c);
                    }
                    conn.Close();
                    return AA;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return null;
            }
        }
        void button12_Click(object sender, EventArgs e)
        {
            // With no selection the next run covers every type.
            ctl_tipo_pis_cofins_id.SelectedIndex = -1;
        }

        /// <summary>
        /// The summary queries ignore the type, so choosing the book hides the filter and clears
        /// it; switching back to a product report then starts with no filter.
        /// </summary>
        void ctl_livro_apuracao_CheckedChanged(object sender, EventArgs e)
        {
            if (ctl_livro_apuracao.Checked == true)
            {
                ctl_tipo_pis_cofins_id.SelectedIndex = -1;
                gpTipo.Visible = false;
            }
            
        }

        void ctl_compra_produtos_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged also fires when this button is unchecked; testing the book option
            // instead keeps the filter hidden when the book is the one just chosen.
            if (ctl_livro_apuracao.Checked == false)
                gpTipo.Visible = true;
        }

        void ctl_venda_produtos_CheckedChanged(object sender, EventArgs e)
        {
            // Same rule as for purchases: shown unless the book option is checked.
            if (ctl_livro_apuracao.Checked == false)
                gpTipo.Visible = true;
        }
    }
}
