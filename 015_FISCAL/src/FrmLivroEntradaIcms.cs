/*
 * Produces the ICMS entry-book report for a chosen period. The Load handler fills both date
 * pickers. The button handler validates the dates and converts them to an invariant SQL date
 * string. It concatenates them, with the current company id, into three queries over entry
 * invoices with status 'F' whose operation nature has tipo 'E': a per-invoice detail, a summary by
 * CFOP, and a summary by supplier state and CFOP. Each query goes to its own loader, which opens a
 * connection, copies the DAO rows into an ArrayList and returns null after showing any error; the
 * three lists then feed one report window.
 */
using DAO;
using DB;
using FORMSPADRAO;
using POJOS;
using RELATORIOS;
using System;
using System.Collections;
using System.Globalization;
using System.Data.SqlClient;
using System.Windows.Forms;
using UTEIS;

namespace FISCAL
{
    /// <summary>
    /// The date pickers, btnAuditoria, panel1 and groupBox2 used below belong to
    /// FrmFiltroRelatorioPeriodo; this class adds the queries and the report call.
    /// </summary>
    public class FrmLivroEntradaIcms : FrmFiltroRelatorioPeriodo
    {
        /// <summary>
        /// Dispose only touches this when it is non-null; nothing in this class assigns it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        public FrmLivroEntradaIcms()
        {
            // This must run first because it hooks btnAuditoria_Click and
            // FrmLivroEntradaIcms_Load; without it neither the button nor the default dates do
            // anything.
            InitializeComponent();
        }

        /// <summary>
        /// The fields are filled with the server clock, so both ends of the range start out as the
        /// same moment.
        /// </summary>
        private void FrmLivroEntradaIcms_Load(object sender, EventArgs e)
        {
            ctl_data_inicial.Value = UteisForms.DataServidor();
            ctl_data_final.Value = UteisForms.DataServidor();
        }

        /// <summary>
        /// Runs the whole report in order: validate both dates, build the three SQL strings, load
        /// each into a list, then show the report only if the detail list loaded. Any exception
        /// thrown here, such as from DateTime.Parse or from the report window, ends in one error
        /// box and no report.
        /// </summary>
        private void btnAuditoria_Click(object sender, EventArgs e)
        {
            try
            {
                // This is checked before DataSql, whose DateTime.Parse would throw on text that is
                // not a date; on failure the handler shows a message and returns before any query
                // runs.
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

                String strFiltros = "";

                // Built from the raw picker text, not the converted values, and handed to the
                // report as its filter description.
                strFiltros = "Data Inicial : " + ctl_data_inicial.Text + " Data Final : " + ctl_data_final.Text + "\n";

                // Converted to an invariant year-month-day form so SQL Server reads the literal
                // the same way whatever the client culture; both ends are inclusive under BETWEEN.
                String dataInicial = DataSql(ctl_data_inicial.Text);
                String dataFinal = DataSql(ctl_data_final.Text);

                // Detail rows, one per invoice date, number, supplier state, model, series,
                // supplier name, item CFOP and ICMS credit rate. For each item, valor_total is
                // quantity times supplier cost, plus ICMS ST unless the invoice marks it not
                // included ('S'), minus discount, minus exempted ICMS when the invoice says to
                // deduct it, plus IPI, plus freight and expenses unless marked not included, plus
                // insurance and FCP ST. Each item value is rounded to 2 places before summing.
                // Example: 2 × 10.00 + 1.50 ST − 0.50 discount + 1.00 IPI + 3.00 freight = 25.00.
                String Sql = " SELECT E.data_entrada , E.numero_nota , C.estado  , E.modelo , E.serie , p.razao_social " +
                                             " , Sum(ROUND(((I.quantidade * I.preco_custo_fornecedor) + " +
                                             " (case  E.substituicao_tributacao_nao_incluso_nf when 'S' THEN 0 else I.valor_icms_st end) " +
                                             " -(I.valor_desconto) - (case  E.descontar_icms_desonerado when 'S' THEN I.valor_icms_desonerado else 0 end) ) +" +
                                             "   I.valor_ipi + (case  E.frete_naoincluso_nf when 'S' THEN 0 else I.valor_frete end) " +
                                             "  +   (case  E.despesa_naoincluso_nf when 'S' THEN 0 else I.valor_despesas end) + I.valor_seguro + I.VALOR_FCP_ST, 2 )) " +
                                             "  AS valor_total, " +
                                             " i.cfop  , SUM(i.base_calc_icms) AS base_calc_icms, i.aliquota_icms_credito " +
                                             " , SUM(i.valor_icms) AS valor_icms " +
                                             " FROM nf_entrada E(NOLOCK) " +
                                             " INNER JOIN nf_entrada_itens I (NOLOCK)ON(I.nf_entrada_id = E.nf_entrada_id) " +
                                             " INNER JOIN pessoa P(NOLOCK) ON(P.pessoa_id = E.fornecedor_id) " +
                                             " INNER JOIN pessoa_endereco PE(NOLOCK) ON(PE.pessoa_id = E.fornecedor_id) " +
                                             " INNER JOIN cidade C(NOLOCK) ON(C.cod_cidade = PE.codibge)  " +
                                             " INNER JOIN natureza_operacao N(NOLOCK) ON(N.natureza_operacao_id = E.natureza_operacao_id) " +
                                             " WHERE   " +
                                             "  E.empresaid =  " + UteisEmpresa.IdEmpresa.ToString() +
                                             "  and E.status_nf_entrada = 'F'  " +
                                             " AND E.data_entrada BETWEEN '" + dataInicial + "' AND '" + dataFinal + "'    " +
                                             " AND N.tipo = 'E' " +
                                             " GROUP BY E.data_entrada , E.numero_nota , C.estado  , E.modelo , E.serie ,  p.razao_social  ,  i.cfop  , i.aliquota_icms_credito  " +
                                             " ORDER BY E.data_entrada, E.modelo, E.serie, E.numero_nota ";

                // CFOP summary with the same total as the detail, except that exempted ICMS is
                // added when the invoice flag is 'S' and subtracted otherwise. The correlated
                // subquery isentas sums the detail-style item value over every item with CST 040
                // or 041 and the same CFOP, in this company and period; outras does the same for
                // CST 060. When no item matches, SQL's SUM gives NULL rather than 0.
                String SqlCfop = "SELECT  I.cfop,   Sum(ROUND(((I.quantidade * I.preco_custo_fornecedor) + " +
                                        " (case  E.substituicao_tributacao_nao_incluso_nf when 'S' THEN 0 else I.valor_icms_st end) " +
                                        " -(I.valor_desconto) + (case  E.descontar_icms_desonerado when 'S' THEN I.valor_icms_desonerado else I.valor_icms_desonerado * -1 end) ) +" +
                                        "   I.valor_ipi + (case  E.frete_naoincluso_nf when 'S' THEN 0 else I.valor_frete end) " +
                                        "  +   (case  E.despesa_naoincluso_nf when 'S' THEN 0 else I.valor_despesas end) + I.valor_seguro + I.VALOR_FCP_ST, 2 ))   AS valor_total,  " +
                                        "   SUM(I.base_calc_icms) AS base_calc_icms " +
                                        "  , SUM(I.valor_icms) AS valor_icms, " +
                                        " (SELECT Sum(ROUND(((II.quantidade * II.preco_custo_fornecedor) + " +
                                        " (case  S.substituicao_tributacao_nao_incluso_nf when 'S' THEN 0 else II.valor_icms_st end) " +
                                        " -(II.valor_desconto) - (case  S.descontar_icms_desonerado when 'S' THEN II.valor_icms_desonerado else 0 end) ) +" +
                                        "   II.valor_ipi + (case  S.frete_naoincluso_nf when 'S' THEN 0 else II.valor_frete end) " +
                                        "  +   (case  S.despesa_naoincluso_nf when 'S' THEN 0 else II.valor_despesas end) + II.valor_seguro + II.VALOR_FCP_ST, 2 ))" +
                                        "  AS valor_contabil " +
                                        "   FROM nf_entrada S(NOLOCk)" +
                                        "  INNER JOIN nf_entrada_itens II (NOLOCK) " +
                                        " ON(II.nf_entrada_id = S.nf_entrada_id) " +
                                        "  WHERE II.cst IN('040', '041') " +
                                        "  AND II.CFOP = I.cfop AND " +
                                        "  S.empresaid = " + UteisEmpresa.IdEmpresa.ToString() +
                                        " AND   S.status_nf_entrada = 'F' " +
                                        "  AND  S.data_entrada BETWEEN  '" + dataInicial + "' AND '" + dataFinal + "' ) AS isentas, " +

                                       "  (SELECT Sum(ROUND(((II.quantidade * II.preco_custo_fornecedor) + " +
                                       " (case  S.substituicao_tributacao_nao_incluso_nf when 'S' THEN 0 else II.valor_icms_st end) " +
                                       " -(II.valor_desconto) - (case  S.descontar_icms_desonerado when 'S' THEN II.valor_icms_desonerado else 0 end) ) +" +
                                       "   II.valor_ipi + (case  S.frete_naoincluso_nf when 'S' THEN 0 else II.valor_frete end) " +
                                       "  +   (case  S.despesa_naoincluso_nf when 'S' THEN 0 else II.valor_despesas end) + II.valor_seguro + II.VALOR_FCP_ST, 2 ))" +
                                       "  AS valor_contabil " +
                                       "   FROM nf_entrada S(NOLOCk)" +
                                       "  INNER JOIN nf_entrada_itens II (NOLOCK) " +
                                       " ON(II.nf_entrada_id = S.nf_entrada_id) " +
                                       "  WHERE II.cst IN('060') " +
                                       "  AND II.CFOP = I.cfop AND " +
                                       "  S.empresaid = " + UteisEmpresa.IdEmpresa.ToString() +
                                       " AND   S.status_nf_entrada = 'F' " +
                                       "  AND  S.data_entrada BETWEEN  '" + dataInicial + "' AND '" + dataFinal + "' ) AS outras" +


                                       "  FROM nf_entrada E(NOLOCK) " +
                                        " INNER JOIN nf_entrada_itens I(NOLOCK)ON(I.nf_entrada_id = E.nf_entrada_id) " +
                                        " INNER JOIN natureza_operacao N(NOLOCK) ON(N.natureza_operacao_id = E.natureza_operacao_id) " +
                                       " WHERE  " +
                                       "  E.empresaid = " + UteisEmpresa.IdEmpresa.ToString() + "  " +
                                       " AND E.status_nf_entrada = 'F'  " +
                                       " AND  N.tipo = 'E'  " +
                                       "  AND   E.data_entrada BETWEEN '" + dataInicial + "' AND '" + dataFinal + "'	" +
                                        " GROUP BY I.cfop   ORDER BY I.cfop";



                // Summary by supplier state, taken from the address's IBGE city code, and CFOP;
                // valor_nf, base_icms and valor_icms are computed as in the CFOP query. The
                // isentas and outras subqueries correlate on CFOP only. So if two states have rows
                // under the same CFOP, both rows show that CFOP's full CST 040/041 and CST 060
                // totals.
                String SqlUf = "SELECT  C.estado  , I.cfop,  Sum(ROUND(((I.quantidade * I.preco_custo_fornecedor) + " +
                                      " (case  E.substituicao_tributacao_nao_incluso_nf when 'S' THEN 0 else I.valor_icms_st end) " +
                                      " -(I.valor_desconto) + (case  E.descontar_icms_desonerado when 'S' THEN I.valor_icms_desonerado else I.valor_icms_desonerado * -1 end) ) +" +
                                      "   I.valor_ipi + (case  E.frete_naoincluso_nf when 'S' THEN 0 else I.valor_frete end) " +
                                      "  +   (case  E.despesa_naoincluso_nf when 'S' THEN 0 else I.valor_despesas end) + I.valor_seguro + I.VALOR_FCP_ST, 2 ))" +
                                      "  AS valor_nf,  " +
                                      "   SUM(I.base_calc_icms) AS base_icms " +
                                      "  , SUM(I.valor_icms) AS valor_icms, " +
                                      " (SELECT Sum(ROUND(((II.quantidade * II.preco_custo_fornecedor) + " +
                                      " (case  S.substituicao_tributacao_nao_incluso_nf when 'S' THEN 0 else II.valor_icms_st end) " +
                                      " -(II.valor_desconto) - (case  S.descontar_icms_desonerado when 'S' THEN II.valor_icms_desonerado else 0 end) ) +" +
                                      "   II.valor_ipi + (case  S.frete_naoincluso_nf when 'S' THEN 0 else II.valor_frete end) " +
                                      "  +   (case  S.despesa_naoincluso_nf when 'S' THEN 0 else II.valor_despesas end) + II.valor_seguro + II.VALOR_FCP_ST, 2 ))" +
                                      " AS valor_contabil " +
                                      "   FROM nf_entrada S(NOLOCk)" +
                                      "  INNER JOIN nf_entrada_itens II (NOLOCK) " +
                                      " ON(II.nf_entrada_id = S.nf_entrada_id) " +
                                      "  WHERE II.cst IN('040', '041') " +
                                      "  AND II.CFOP = I.cfop AND " +
                                      "  S.empresaid = " + UteisEmpresa.IdEmpresa.ToString() +
                                      " AND   S.status_nf_entrada = 'F' " +
                                      "  AND  S.data_entrada BETWEEN  '" + dataInicial + "' AND '" + dataFinal + "' ) AS isentas, " +

                                     "  (SELECT Sum(ROUND(((II.quantidade * II.preco_custo_fornecedor) + " +
                                     " (case S.substituicao_tributacao_nao_incluso_nf when 'S' THEN 0 else II.valor_icms_st end) " +
                                     " -(II.valor_desconto) - (case  S.descontar_icms_desonerado when 'S' THEN II.valor_icms_desonerado else 0 end) ) +" +
                                     "   II.valor_ipi + (case  S.frete_naoincluso_nf when 'S' THEN 0 else II.valor_frete end) " +
                                     "  +   (case  S.despesa_naoincluso_nf when 'S' THEN 0 else II.valor_despesas end) + II.valor_seguro + II.VALOR_FCP_ST, 2 ))" +
                                     "  AS valor_contabil " +
                                     "   FROM nf_entrada S(NOLOCk)" +
                                     "  INNER JOIN nf_entrada_itens II (NOLOCK) " +
                                     " ON(II.nf_entrada_id = S.nf_entrada_id) " +
                                     "  WHERE II.cst IN('060') " +
                                     "  AND II.CFOP = I.cfop AND " +
                                     "  S.empresaid = " + UteisEmpresa.IdEmpresa.ToString() +
                                     " AND   S.status_nf_entrada = 'F' " +
                                     "  AND  S.data_entrada BETWEEN  '" + dataInicial + "' AND '" + dataFinal + "' ) AS outras" +

                                      "  FROM nf_entrada E(NOLOCK) " +
                                       " INNER JOIN nf_entrada_itens I(NOLOCK)ON(I.nf_entrada_id = E.nf_entrada_id) " +
                                        " INNER JOIN pessoa_endereco E2 (NOLOCK) ON(E2.pessoa_id = E.fornecedor_id) " +
                                        " INNER JOIN cidade C(NOLOCK) ON(C.cod_cidade = E2.codibge)  " +
                                        " INNER JOIN natureza_operacao N(NOLOCK) ON(N.natureza_operacao_id = E.natureza_operacao_id) " +
                                      " WHERE  " +
                                      "  E.empresaid = " + UteisEmpresa.IdEmpresa.ToString() + "  " +
                                      " AND E.status_nf_entrada = 'F' " +
                                      " AND  N.tipo = 'E'  " +
                                      " AND  E.data_entrada BETWEEN '" + dataInicial + "' AND '" + dataFinal + "'	" +
                                      " GROUP BY C.estado  ,  i.cfop    ORDER BY C.estado  ,  i.cfop";


                // Each list stays null until loaded, and a loader that fails leaves null in its
                // slot.
                ArrayList LivroIcms = null;
                ArrayList LivroIcmsCfop = null;
                ArrayList LivroIcmsUf = null;

                // The loaders run in sequence, each on its own connection; a failure in one shows
                // its message there and does not stop the others.
                LivroIcms = DadosLivroIcms(Sql);
                LivroIcmsCfop = DadosLivroIcmsCfop(SqlCfop);
                LivroIcmsUf = DadosLivroIcmsUf(SqlUf);

                // Only the detail list decides whether the report opens; the CFOP and UF lists are
                // passed along even when null.
                if (LivroIcms != null)
                {
                    String auditoria = " LIVRO DE ICMS - ENTRADAS";

                    // The three lists are passed in the same order as the three dataset names that
                    // follow, then the title and filter text, for rptLivroEntradaIcms.rdlc; the
                    // CFOP and UF data go to datasets named DtsLivroSaidaIcmsCfop and
                    // DtsLivroSaidaIcmsUf.
                    RelPadrao3Camadas frm = new RelPadrao3Camadas(UteisEmpresa.DadosEmpresa, LivroIcms, LivroIcmsCfop, LivroIcmsUf, "rptLivroEntradaIcms.rdlc", "DtsLivroEntradaIcms", "DtsLivroSaidaIcmsCfop", "DtsLivroSaidaIcmsUf", auditoria, strFiltros);
                    frm.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// Runs the state/CFOP query through NfEntradaDAO.RelLivroEntradaIcmsUf and copies each
        /// LivroSaidaIcmsCfopUf row into a new ArrayList. Any exception, including a failed
        /// connection or a row that fails the foreach cast, is shown in a plain message box and
        /// turns into a null return.
        /// </summary>
        private ArrayList DadosLivroIcmsUf(String Sql)
        {
            try
            {
                ConexaoSql cn = new ConexaoSql();

                // The using block disposes the connection when the method leaves, whether by
                // return or by exception.
                using (SqlConnection conn = (SqlConnection)cn.Open())
                {
                    NfEntradaDAO dao = new NfEntradaDAO(conn);
                    ArrayList nota = new ArrayList();

                    foreach (LivroSaidaIcmsCfopUf item in dao.RelLivroEntradaIcmsUf(Sql))
                    {
                        nota.Add(item);
                    }
                    // cn.Close() runs before the return; the using block still disposes conn
                    // afterward.
                    cn.Close();
                    return nota;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return null;
            }
        }


        /// <summary>
        /// Follows the same pattern as DadosLivroIcmsUf, reading CFOP summary rows as
        /// LivroSaidaIcmsCfop through RelLivroEntradaIcmsCfop. It returns an empty list when the
        /// query yields no rows and null on any error.
        /// </summary>
        private ArrayList DadosLivroIcmsCfop(String Sql)
        {
            try
            {
                ConexaoSql cn = new ConexaoSql();

                using (SqlConnection conn = (SqlConnection)cn.Open())
                {
                    NfEntradaDAO dao = new NfEntradaDAO(conn);
                    ArrayList nota = new ArrayList();

                    foreach (LivroSaidaIcmsCfop item in dao.RelLivroEntradaIcmsCfop(Sql))
                    {
                        nota.Add(item);
                    }
                    cn.Close();
                    return nota;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return null;
            }
        }


        /// <summary>
        /// Follows the same pattern for the detail rows, read as LivroEntradaIcms through
        /// RelLivroEntradaIcms; a null result here is what keeps the report from opening.
        /// </summary>
        private ArrayList DadosLivroIcms(String Sql)
        {
            try
            {
                ConexaoSql cn = new ConexaoSql();
                using (SqlConnection conn = (SqlConnection)cn.Open())
                {
                    NfEntradaDAO dao = new NfEntradaDAO(conn);
                    ArrayList nota = new ArrayList();

                    foreach (LivroEntradaIcms item in dao.RelLivroEntradaIcms(Sql))
                    {
                        nota.Add(item);
                    }

                    cn.Close();
                    return nota;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Parses with the current culture and rewrites in the invariant pattern
        /// yyyy-MM-ddTHH:mm:ss; text holding only a date parses to midnight, so the result ends in
        /// T00:00:00. Invalid text throws FormatException, which the button handler's IsDate checks
        /// are there to avoid.
        /// </summary>
        private static String DataSql(String data)
        {
            return DateTime.Parse(data).ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Moves the inherited panel1, sets the form size and title, and attaches the two handlers;
        /// the suspend and resume calls batch these layout changes.
        /// </summary>
        private void InitializeComponent()
        {
                this.panel1.SuspendLayout();
                this.groupBox2.SuspendLayout();
                this.SuspendLayout();
                // 
                // panel1
                // 
                this.panel1.Location = new System.Drawing.Point(3, 155);
                // 
                // btnAuditoria
                // 
                this.btnAuditoria.Click += new System.EventHandler(this.btnAuditoria_Click);
                // 
                // FrmLivroEntradaIcms
                // 
                this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                this.ClientSize = new System.Drawing.Size(494, 211);
                this.Name = "FrmLivroEntradaIcms";
                this.Text = "Livro Entrada (ICMS)";
                this.Load += new System.EventHandler(this.FrmLivroEntradaIcms_Load);
                this.panel1.ResumeLayout(false);
                this.groupBox2.ResumeLayout(false);
                this.groupBox2.PerformLayout();
                this.ResumeLayout(false);

        }
    }
}
