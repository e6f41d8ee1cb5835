/*
 * Builds and shows the ICMS apportionment book report for a date range, setting totals from
 * finalized incoming notes beside totals from authorized outgoing notes. The click handler checks
 * both dates, converts them with DataSql, picks one of three incoming-note queries from the
 * checked radio button, and builds one outgoing-note query. Each query runs through a helper that
 * opens its own connection, copies the DAO results into an ArrayList and returns null after
 * showing any error. The two lists, the company data and the chosen .rdlc file then go to a
 * master-detail report form, which is shown modally.
 */
using System;
using System.Windows.Forms;
using UTEIS;
using FORMSPADRAO;
using POJOS;
using DAO;
using System.Collections;

namespace FISCAL
{
    public partial class FrmLivroApuracaoIcms : FrmFiltroRelatorioPeriodo {
        public FrmLivroApuracaoIcms() {
            // The designer marks ctl_cfop as checked, so grouping by CFOP is the default choice.
            InitializeComponent();
        }

        /// <summary>
        /// Sets both ends of the period to the server date, so the first run covers one day.
        /// </summary>
        private void FrmLivroApuracaoIcms_Load(object sender, EventArgs e) {
            ctl_data_inicial.Value = UteisForms.DataServidor();
            ctl_data_final.Value = UteisForms.DataServidor();
        }

        private void btnAuditoria_Click(object sender, EventArgs e) {

            string sql = "";         

                // Both validations return before any SQL is built or any connection is opened.
                try {
                    if (!UteisForms.IsDate(ctl_data_inicial.Text)) {
                        MessageBox.Show("Data inicial inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    if (!UteisForms.IsDate(ctl_data_final.Text)) {
                        MessageBox.Show("Data final inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    string parametro = "";
                    // parametro is the caption handed to the report, and it repeats the dates as
                    // the user typed them, not the SQL form.
                    parametro = "Data Inicial : " + ctl_data_inicial.Text + " Data Final : " + ctl_data_final.Text + "\n";
                    // Both bounds go into the BETWEEN clauses as quoted literals, so they use the
                    // culture-independent format from DataSql.
                    string dataInicial = DataSql(ctl_data_inicial.Text);
                    string dataFinal = DataSql(ctl_data_final.Text);

                    #region -primeira sql de entrada-
                    // The three radio buttons share groupBox1, so only the checked one assigns
                    // sql; the reader called later must be the one whose columns match this
                    // grouping.
                    if (ctl_cfop.Checked) {
                        // Each item's value is rounded to 2 decimals before summing: quantity 2 at
                        // cost 10.00, ST 3.00 with the ST flag not 'S', discount 1.00, no
                        // desonerated ICMS, IPI 0.50, freight 2.00 with the freight flag 'S', and
                        // no expenses, insurance or FCP ST gives 20 + 3 - 1 + 0.50 = 22.50.
                        sql = " SELECT  I.cfop, " +
                            " Sum(ROUND(((I.quantidade * I.preco_custo_fornecedor) + "
                            + " (case  E.substituicao_tributacao_nao_incluso_nf when 'S' THEN 0 else I.valor_icms_st end) "
                            + " -(I.valor_desconto) "
                            + " - (case  E.descontar_icms_desonerado when 'S' THEN I.valor_icms_desonerado else 0 end) " +
                            " ) +    I.valor_ipi + (case  E.frete_naoincluso_nf when 'S' THEN 0 else I.valor_frete end) " +
                            "  +   (case  E.despesa_naoincluso_nf when 'S' THEN 0 else I.valor_despesas end) + I.valor_seguro + I.VALOR_FCP_ST, 2 )) " +
                            " AS valor_nf, SUM(I.base_calc_icms)AS base_icms,  " +
                            " I.aliquota_icms_credito,   " +
                            " SUM(I.valor_icms)  AS valor_icms " +
                            "   FROM nf_entrada E(NOLOCK)  " +
                            "  INNER JOIN nf_entrada_itens I(NOLOCK)ON(I.nf_entrada_id = E.nf_entrada_id)  " +
                            "  INNER JOIN natureza_operacao N(NOLOCK) ON(N.natureza_operacao_id = E.natureza_operacao_id) " +
                            "   WHERE " +
                           " E.empresaid = " + UteisEmpresa.IdEmpresa.ToString() + " AND E.status_nf_entrada = 'F' AND     " +
                            " E.data_entrada BETWEEN '" + dataInicial + "' AND '" + dataFinal + "'    " +
                            " AND N.tipo = 'E'   " +
                            "   GROUP BY I.cfop, I.aliquota_icms_credito ";

                    }

                    if (ctl_cfop_cst.Checked) {
                        // Uses the same value formula, adding I.cst to the SELECT and GROUP BY, so
                        // each row is one CFOP, CST and credit rate.
                        sql = " SELECT  I.cfop, " +
                            " I.cst," +
                            " Sum(ROUND(((I.quantidade * I.preco_custo_fornecedor) + "
                            + " (case  E.substituicao_tributacao_nao_incluso_nf when 'S' THEN 0 else I.valor_icms_st end) "
                            + " -(I.valor_desconto) "
                            + " - (case  E.descontar_icms_desonerado when 'S' THEN I.valor_icms_desonerado else 0 end) " +
                            " ) +    I.valor_ipi + (case  E.frete_naoincluso_nf when 'S' THEN 0 else I.valor_frete end) " +
                            "  +   (case  E.despesa_naoincluso_nf when 'S' THEN 0 else I.valor_despesas end) + I.valor_seguro + I.VALOR_FCP_ST, 2 )) " +
                            " AS valor_nf, SUM(I.base_calc_icms)AS base_icms,  " +
                            " I.aliquota_icms_credito,   " +
                            " SUM(I.valor_icms)  AS valor_icms " +
                            "   FROM nf_entrada E(NOLOCK)  " +
                            "  INNER JOIN nf_entrada_itens I(NOLOCK)ON(I.nf_entrada_id = E.nf_entrada_id)  " +
                            "  INNER JOIN natureza_operacao N(NOLOCK) ON(N.natureza_operacao_id = E.natureza_operacao_id) " +
                            "   WHERE " +
                           " E.empresaid = " + UteisEmpresa.IdEmpresa.ToString() + " AND E.status_nf_entrada = 'F' " +
                           "     " +
                            " AND E.data_entrada BETWEEN '" + dataInicial + "' AND '" + dataFinal + "'    " +
                            " AND N.tipo = 'E'   " +
                            "   GROUP BY I.cfop, I.aliquota_icms_credito, I.cst ";

                    }

                    if (ctl_cst.Checked) {
                        // CST takes the place of CFOP as the key, giving one row per CST and
                        // credit rate.
                        sql = " SELECT  I.cst, " +                     
                            " Sum(ROUND(((I.quantidade * I.preco_custo_fornecedor) + "
                            + " (case  E.substituicao_tributacao_nao_incluso_nf when 'S' THEN 0 else I.valor_icms_st end) "
                            + " -(I.valor_desconto) "
                            + " - (case  E.descontar_icms_desonerado when 'S' THEN I.valor_icms_desonerado else 0 end) " +
                            " ) +    I.valor_ipi + (case  E.frete_naoincluso_nf when 'S' THEN 0 else I.valor_frete end) " +
                            "  +   (case  E.despesa_naoincluso_nf when 'S' THEN 0 else I.valor_despesas end) + I.valor_seguro + I.VALOR_FCP_ST, 2 )) " +
                            " AS valor_nf, SUM(I.base_calc_icms)AS base_icms,  " +
                            " I.aliquota_icms_credito,   " +
                            " SUM(I.valor_icms)  AS valor_icms " +
                            "   FROM nf_entrada E(NOLOCK)  " +
                            "  INNER JOIN nf_entrada_itens I(NOLOCK)ON(I.nf_entrada_id = E.nf_entrada_id)  " +
                            "  INNER JOIN natureza_operacao N(NOLOCK) ON(N.natureza_operacao_id = E.natureza_operacao_id) " +
                            "   WHERE " +
                           " E.empresaid = " + UteisEmpresa.IdEmpresa.ToString() + " AND E.status_nf_entrada = 'F' AND     " +
                            " E.data_entrada BETWEEN '" + dataInicial + "' AND '" + dataFinal + "'    " +
                            " AND N.tipo = 'E'   " +
                            "   GROUP BY I.cst, I.aliquota_icms_credito ";

                    }
                    #endregion

                   #region -segunda sql de saída-

                    //sql da saída 
                   // base calc icms do nfsaidaitens

                    string sql1 = "\t" +
                        "SELECT  I.cst, i.cfop , SUM((I.valor_total - I.valor_desconto) +  I.valor_despesas) " +
                        "AS valor_nf  ,  SUM(I.base_calc_icms) AS base_icms   ,   I.aliquota_icms_debito , SUM(I.valor_icms) AS valor_icms " +
                        "  FROM nf_saida S(NOLOCK) " +
                        " INNER JOIN nf_saida_itens I(NOLOCK)" +
                        "ON(I.nf_saida_id = S.nf_saida_id) " +
                        " INNER JOIN natureza_operacao N (NOLOCK) ON  (N.natureza_operacao_id = S.natureza_operacao_id) " +
                        " WHERE " +
                        "empresa_id =  " + UteisEmpresa.IdEmpresa.ToString() + " AND " +
                        " S.status_sefaz = '100' AND " +
                        " S.data_emissao BETWEEN '" + dataInicial + "' AND '" + dataFinal + "' AND N.tipo = 'S'  ";

                    // Unless the box is ticked, outgoing items with CFOP 5929 are left out of
                    // every saída total.
                    if (!chkSubDocFiscal.Checked) {
                        sql1 += " AND  I.CFOP NOT IN('5929') ";
                    }


                    // The outgoing query is the same for all three groupings: rows per CST, CFOP
                    // and debit rate, ordered by CST, with valor_nf summing item total minus
                    // discount plus expenses.
                    sql1 += " GROUP BY I.cst, I.cfop, I.aliquota_icms_debito " +
                         " ORDER BY I.cst";
                    #endregion

                    // Each branch below assigns both lists before it reads them.
                    ArrayList dtsEntrada = null;
                    ArrayList dtsSaida = null;

                    // The reader method must match the branch's query: DadosLivroApuracaoEntrada
                    // expects the CFOP columns.
                    if (ctl_cfop.Checked) {
                        dtsEntrada = DadosLivroApuracaoEntrada(sql);                        
                        dtsSaida = DadosLivroApuracaoSaida(sql1);
                        // The helpers return an empty list rather than null when no rows come
                        // back, so the report still opens on an empty period; this test is false
                        // only when both helpers caught an error.
                        if (dtsEntrada != null || dtsSaida != null) {
                            string titulo = "" +
                            " LIVRO DE APURAÇÃO (ICMS) - CFOP";
                            // The report form receives the company data, both lists, the report
                            // file name and the dataset names DtsEntrada and DtsSaida, along with
                            // the title and the date caption.
                            RELATORIOS.RelPadraoMestreDetalhe frm = new RELATORIOS.RelPadraoMestreDetalhe(UteisEmpresa.DadosEmpresa, dtsEntrada, dtsSaida, "rptLivroApuracaoIcms.rdlc", "DtsEntrada", "DtsSaida", titulo, parametro);
                            frm.ShowDialog();
                        }
                    }


                    if (ctl_cfop_cst.Checked) {
                        // The CFOP + CST rows carry cst as well, so they are read with
                        // RelLivroApuracaoIcmsCfopCst.
                        dtsEntrada = DadosLivroApuracaoEntradaCfopCst(sql);
                        dtsSaida = DadosLivroApuracaoSaida(sql1);
                        if (dtsEntrada != null || dtsSaida != null) {
                            string titulo = "" +
                            " LIVRO DE APURAÇÃO (ICMS) - CFOP + CST";
                            // Each grouping has its own .rdlc file; only the entrada list and the
                            // title change between the three branches.
                            RELATORIOS.RelPadraoMestreDetalhe frm = new RELATORIOS.RelPadraoMestreDetalhe(UteisEmpresa.DadosEmpresa, dtsEntrada, dtsSaida, "rptLivroApuracaoIcmsCfopCst.rdlc", "DtsEntrada", "DtsSaida", titulo, parametro);
                            frm.ShowDialog();
                        }

                    }

                    
                    if (ctl_cst.Checked) {
                        // CST rows have no cfop column and are read with RelLivroApuracaoIcmsCst.
                        dtsEntrada = DadosLivroApuracaoEntradaCst(sql);
                        dtsSaida = DadosLivroApuracaoSaida(sql1);
                        if (dtsEntrada != null || dtsSaida != null) {
                            string titulo = "" +
                            " LIVRO DE APURAÇÃO (ICMS) - CST";
                            RELATORIOS.RelPadraoMestreDetalhe frm = new RELATORIOS.RelPadraoMestreDetalhe(UteisEmpresa.DadosEmpresa, dtsEntrada, dtsSaida, "rptLivroApuracaoIcmsCst.rdlc", "DtsEntrada", "DtsSaida", titulo, parametro);
                            frm.ShowDialog();
                        }

                    }
                   

                    
                } catch (Exception erro) {
                    // Query errors never reach this catch, because the helpers show them and
                    // return null; this catch covers date conversion and report construction.
                    MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

        }


        private static string DataSql(string texto) {
            // The text is parsed with the current culture, then written in the invariant ISO 8601
            // pattern; a date with no time gives T00:00:00, and text that cannot be parsed throws
            // to the caller's catch.
            return Convert.ToDateTime(texto).ToString("yyyy-MM-ddTHH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Runs the CST incoming query and copies each LivroApuracaoIcmsEntrada into a new
        /// ArrayList for the report.
        /// </summary>
        private ArrayList DadosLivroApuracaoEntradaCst(string Sql) {
            try {
                DB.ConexaoSql objConexao = new DB.ConexaoSql();
                // The connection lives only for this call; the using block disposes it even when
                // the DAO throws.
                using (System.Data.SqlClient.SqlConnection cn = objConexao.Open()) {
                    DAO.NfEntradaDAO objNotaEntradaDAO = new DAO.NfEntradaDAO(cn);
                    System.Collections.ArrayList listaArrayList = new ArrayList();
                    foreach (LivroApuracaoIcmsEntrada itemRemessa in objNotaEntradaDAO.RelLivroApuracaoIcmsCst(Sql)) {
                        listaArrayList.Add(itemRemessa);
                    }
                    // Close runs before the return, and the using block then disposes the same
                    // connection.
                    objConexao.Close();
                    return listaArrayList;
                }
            } catch (Exception erro) {
                // Any failure is shown here and turned into null, which the caller treats as no
                // data for this side.
                MessageBox.Show(erro.Message);
                return null;

            }

        }
        /// <summary>
        /// Same flow as the CST reader, but it calls RelLivroApuracaoIcmsCfopCst for rows keyed by
        /// CFOP and CST.
        /// </summary>
        private ArrayList DadosLivroApuracaoEntradaCfopCst(string Sql) {
            try {
                DB.ConexaoSql objConexao = new DB.ConexaoSql();
                using (System.Data.SqlClient.SqlConnection cn = objConexao.Open()) {
                    DAO.NfEntradaDAO objNotaEntradaDAO = new DAO.NfEntradaDAO(cn);
                    System.Collections.ArrayList listaArrayList = new ArrayList();
                    foreach (LivroApuracaoIcmsEntrada itemRemessa in objNotaEntradaDAO.RelLivroApuracaoIcmsCfopCst(Sql)) {
                        listaArrayList.Add(itemRemessa);
                    }
                    objConexao.Close();
                    return listaArrayList;
                }
            } catch (Exception erro) {
                MessageBox.Show(erro.Message);
                return null;

            }

        }
        
        /// <summary>
        /// Reader for the CFOP-only incoming query, through RelLivroApuracaoIcms on NfEntradaDAO.
        /// </summary>
        private ArrayList DadosLivroApuracaoEntrada(string Sql) {
            try {
                DB.ConexaoSql objConexao = new DB.ConexaoSql();
                using (System.Data.SqlClient.SqlConnection cn = objConexao.Open()) {
                    DAO.NfEntradaDAO objNotaEntradaDAO = new DAO.NfEntradaDAO(cn);
                    System.Collections.ArrayList listaArrayList = new ArrayList();
                    foreach (LivroApuracaoIcmsEntrada itemRemessa in objNotaEntradaDAO.RelLivroApuracaoIcms(Sql)) {
                        listaArrayList.Add(itemRemessa);
                    }
                    objConexao.Close();
                    return listaArrayList;
                }
            } catch (Exception erro) {
                MessageBox.Show(erro.Message);
                return null;

            }

        }

        /// <summary>
        /// Runs the outgoing query through NfSaidaDAO and collects LivroApuracaoIcmsSaida items;
        /// the click handler calls it for every grouping.
        /// </summary>
        private ArrayList DadosLivroApuracaoSaida(string Sql) {
            try {
                DB.ConexaoSql objConexao = new DB.ConexaoSql();
                using (System.Data.SqlClient.SqlConnection cn = objConexao.Open()) {
                    DAO.NfSaidaDAO objNotaSaidaDAO = new DAO.NfSaidaDAO(cn);
                    System.Collections.ArrayList listaArrayList = new ArrayList();
                    foreach (LivroApuracaoIcmsSaida itemRemessa in objNotaSaidaDAO.RelLivroApuracaoIcms(Sql)) {
                        listaArrayList.Add(itemRemessa);
                    }
                    objConexao.Close();
                    return listaArrayList;
                }
            } catch (Exception erro) {
                // As in the incoming readers, an error is shown here and returns null, so the
                // report can still open when the entrada list loaded.
                MessageBox.Show(erro.Message);
                return null;

            }

        }
    }
}
