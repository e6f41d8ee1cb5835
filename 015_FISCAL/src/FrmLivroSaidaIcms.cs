/*
 * Produces the ICMS exit-book report for a period, drawn from invoices of the current company with
 * status_sefaz 100 and operation nature tipo 'S'. The button handler validates and converts the
 * dates, then builds a detail query, a CFOP summary and a state-plus-CFOP summary. Before each
 * GROUP BY it appends an exclusion of CFOP 5929 unless chkSubDocFiscal is ticked. Each query runs
 * through its own loader on a fresh connection via NfSaidaDAO, and the lists open one
 * three-dataset report when the detail list loaded.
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
    /// Adds the CFOP 5929 checkbox to the inherited date filter form.
    /// </summary>
    public class FrmLivroSaidaIcms : FrmFiltroRelatorioPeriodo
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// This starts unticked, and while it is unticked every outer query drops items with CFOP
        /// 5929.
        /// </summary>
        private CheckBox chkSubDocFiscal;

        public FrmLivroSaidaIcms()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Both pickers take the server clock value, so the range starts out as one moment.
        /// </summary>
        private void FrmLivroSaidaIcms_Load(object sender, EventArgs e)
        {
            ctl_data_inicial.Value = UteisForms.DataServidor();
            ctl_data_final.Value = UteisForms.DataServidor();
        }

        /// <summary>
        /// Follows the same flow as the entry book: validate, convert dates, build three queries,
        /// load, show. The queries are assembled in pieces because the optional CFOP filter must
        /// land after WHERE N.tipo = 'S' and before the company, status, period, GROUP BY and ORDER
        /// BY text.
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

                String strFiltros = "";

                strFiltros = "Data Inicial : " + ctl_data_inicial.Text + " Data Final : " + ctl_data_final.Text + "\n";

                String dataInicial = DataSql(ctl_data_inicial.Text);
                String dataFinal = DataSql(ctl_data_final.Text);

                // Detail rows, one per emission date, number, customer state, model, series, CFOP
                // and ICMS debit rate. For each item, valor_total is the item total minus discount
                // plus expenses, rounded to 2 places, then summed: 100.00 − 5.00 + 2.50 = 97.50.
                // The string stops at the WHERE so the optional filter can follow.
                String Sql = "SELECT S.data_emissao , S.numero_nota , C.estado  , S.modelo , S.serie , " +
                    " SUM(ROUND(((I.valor_total - I.valor_desconto)+ I.valor_despesas),2))" +
                    "  AS valor_total,  " +
                    " i.cfop  , SUM(i.base_calc_icms) AS base_calc_icms, i.aliquota_icms_debito " +
                    " , SUM(i.valor_icms) AS valor_icms " +
                    " FROM nf_saida S(NOLOCK) " +
                    " INNER JOIN nf_saida_itens I (NOLOCK)ON(I.nf_saida_id = S.nf_saida_id) " +
                    " INNER JOIN pessoa_endereco E(NOLOCK) ON(E.pessoa_id = S.pessoa_id) " +
                    " INNER JOIN cidade C(NOLOCK) ON(C.cod_cidade = E.codibge) " +
                    " INNER JOIN natureza_operacao N(NOLOCK) ON(N.natureza_operacao_id = S.natureza_operacao_id) " +
                    " WHERE N.tipo = 'S' ";

                // When the box is unticked, items with CFOP 5929 are left out of the detail; the
                // same test repeats for the other two queries.
                if (chkSubDocFiscal.Checked == false)
                {
                    Sql = Sql + " AND I.CFOP NOT IN('5929') ";
                }
                
                    

                    // Closes the WHERE with company, SEFAZ status 100 and an inclusive period,
                    // then groups and orders; anything appended after this would land past ORDER
                    // BY.
                    Sql = Sql + " AND S.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() +
                                " AND  s.status_sefaz = 100 " +
                                "  AND S.data_emissao BETWEEN '" + dataInicial + "' AND '" + dataFinal + "' " +
                                " GROUP BY S.data_emissao , S.numero_nota , C.estado  , S.modelo , S.serie ,   i.cfop  , i.aliquota_icms_debito " +
                    " ORDER BY S.data_emissao, S.modelo, S.serie, S.numero_nota ";

                    // CFOP summary using the detail's total formula. The isentas subquery sums
                    // ICMS of items whose product's aliquota_ecf code is 'II' or 'NN', with the
                    // same CFOP, company, status and period, and ISNULL turns it into 0 when none
                    // match. The outras subquery sums items coded 'FF' the same way but has no
                    // ISNULL, so SQL gives NULL when no item matches.
                    String SqlCfop = "	SELECT   i.cfop  , SUM(ROUND(((I.valor_total - I.valor_desconto)+ I.valor_despesas),2))" +
                                     "  AS valor_total, " +
                                      "   SUM(i.base_calc_icms)AS base_calc_icms, SUM(i.valor_icms) AS valor_icms , " +
                                      " SUM(i.base_calc_icms)AS base_calc_icms, SUM(i.valor_icms) AS valor_icms , " +
                                       " (SELECT ISNULL(SUM(II.valor_icms), 0) AS valor_icms " +
                                       "  FROM nf_saida S(NOLOCk)" +
                                       " INNER JOIN nf_saida_itens II (NOLOCK)ON(II.nf_saida_id = S.nf_saida_id) " +
                                       " INNER JOIN produto P(NOLOCK) ON(P.produto_id = II.produto_id) " +
                                       " INNER JOIN aliquota_ecf A(NOLOCK) ON(A.aliquota_ecf_id = P.aliquota_ecf_id) " +
                                       " WHERE A.cod_aliquota_ecf IN('II', 'NN') " +
                                       " AND II.CFOP = I.cfop AND " +
                                       " S.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() +
                                       "  AND   s.status_sefaz = 100 " +
                                       " AND  S.data_emissao BETWEEN  '" + dataInicial + "' AND '" + dataFinal + "' ) AS isentas, " +
                                       " (SELECT SUM(II.valor_icms) AS  valor_icms  " +
                                       "  FROM nf_saida S(NOLOCk)" +
                                       " INNER JOIN nf_saida_itens II(NOLOCK) ON(II.nf_saida_id = S.nf_saida_id) " +
                                       " INNER JOIN produto P(NOLOCK) ON(P.produto_id = II.produto_id) " +
                                       " INNER JOIN aliquota_ecf A(NOLOCK) ON(A.aliquota_ecf_id = P.aliquota_ecf_id) " +
                                       " WHERE A.cod_aliquota_ecf  IN('FF') AND II.CFOP = I.cfop " +
                                       " AND  S.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + " and  " +
                                       "  s.status_sefaz = 100 " +
                                       " AND  S.data_emissao BETWEEN '" + dataInicial + "' AND '" + dataFinal + "' ) AS outras " +


                                      "  FROM nf_saida S(NOLOCK) " +
                                       " INNER JOIN nf_saida_itens I(NOLOCK) ON(I.nf_saida_id = S.nf_saida_id) " +
                                        " INNER JOIN pessoa_endereco E(NOLOCK) ON(E.pessoa_id = S.pessoa_id) " +
                                        " INNER JOIN cidade C(NOLOCK) ON(C.cod_cidade = E.codibge)  " +
                                        " INNER JOIN natureza_operacao N(NOLOCK) ON(N.natureza_operacao_id = S.natureza_operacao_id) " +
                                      " WHERE N.tipo = 'S'  ";


                // This must come before the tail below, which holds the GROUP BY.
                if (chkSubDocFiscal.Checked == false)
                {
                    SqlCfop = SqlCfop + " AND I.CFOP NOT IN('5929') ";
                }


                // Tail for the CFOP query: the same company, status and period filter, grouped and
                // ordered by CFOP.
                SqlCfop = SqlCfop + " AND S.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() +
                            "   AND   s.status_sefaz = 100 " +
                            "    AND S.data_emissao BETWEEN '" + dataInicial + "' AND '" + dataFinal + "' GROUP BY  i.cfop ORDER BY i.cfop";
                      


                        // State-plus-CFOP summary, taking the customer state from the address's
                        // IBGE city code. It uses the same total, base and ICMS sums and the same
                        // isentas and outras subqueries. Those subqueries match on CFOP only, so
                        // each state row of a CFOP repeats that CFOP's figures.
                        String SqlUf = "	SELECT  C.estado  ,  i.cfop  , SUM(ROUND(((I.valor_total - I.valor_desconto)+ I.valor_despesas),2))" +
                                      "  AS valor_total, " +
                                       "   SUM(i.base_calc_icms)AS base_calc_icms, SUM(i.valor_icms) AS valor_icms , " +
                                       " (SELECT ISNULL(SUM(II.valor_icms), 0) AS valor_icms " +
                                       "  FROM nf_saida S(NOLOCk)" +
                                       " INNER JOIN nf_saida_itens II (NOLOCK)ON(II.nf_saida_id = S.nf_saida_id) " +
                                       " INNER JOIN produto P(NOLOCK) ON(P.produto_id = II.produto_id) " +
                                       " INNER JOIN aliquota_ecf A(NOLOCK) ON(A.aliquota_ecf_id = P.aliquota_ecf_id) " +
                                       " WHERE A.cod_aliquota_ecf IN('II', 'NN') " +
                                       " AND II.CFOP = I.cfop AND " +
                                       " S.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() +
                                        " AND s.status_sefaz = 100 " +
                                       " AND  S.data_emissao BETWEEN  '" + dataInicial + "' AND '" + dataFinal + "' ) AS isentas, " +
                                       " (SELECT SUM(II.valor_icms) AS  valor_icms  " +
                                       "  FROM nf_saida S(NOLOCk)" +
                                       " INNER JOIN nf_saida_itens II(NOLOCK) ON(II.nf_saida_id = S.nf_saida_id) " +
                                       " INNER JOIN produto P(NOLOCK) ON(P.produto_id = II.produto_id) " +
                                       " INNER JOIN aliquota_ecf A(NOLOCK) ON(A.aliquota_ecf_id = P.aliquota_ecf_id) " +
                                       " WHERE A.cod_aliquota_ecf  IN('FF') AND II.CFOP = I.cfop " +
                                       " AND  S.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + " and  " +
                                       "  s.status_sefaz = 100 " +
                                       " AND  S.data_emissao BETWEEN '" + dataInicial + "' AND '" + dataFinal + "' ) AS outras " +



                                      "  FROM nf_saida S(NOLOCK) " +
                                       " INNER JOIN nf_saida_itens I(NOLOCK) ON(I.nf_saida_id = S.nf_saida_id) " +
                                        " INNER JOIN pessoa_endereco E(NOLOCK) ON(E.pessoa_id = S.pessoa_id) " +
                                        " INNER JOIN cidade C(NOLOCK) ON(C.cod_cidade = E.codibge)  " +
                                         " INNER JOIN natureza_operacao N(NOLOCK) ON(N.natureza_operacao_id = S.natureza_operacao_id) " +
                                      " WHERE N.tipo = 'S'  ";


                if (chkSubDocFiscal.Checked == false)
                {
                    SqlUf = SqlUf + " AND I.CFOP NOT IN('5929') ";
                }

                    // Tail grouped and ordered by state, then CFOP.
                    SqlUf = SqlUf + " AND S.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() +
                                "  AND   s.status_sefaz = 100 " +
                                "    AND S.data_emissao BETWEEN '" + dataInicial + "' AND '" + dataFinal + "' GROUP BY  C.estado  ,  i.cfop    ORDER BY C.estado  ,  i.cfop";


                    ArrayList LivroIcms = null;
                    ArrayList LivroIcmsCfop = null;
                    ArrayList LivroIcmsUf = null;

                    // Each loader opens its own connection; one that fails shows its error and
                    // yields null without stopping the next.
                    LivroIcms = DadosLivroIcms(Sql);
                    LivroIcmsCfop = DadosLivroIcmsCfop(SqlCfop);
                    LivroIcmsUf = DadosLivroIcmsUf(SqlUf);

                // Only a null detail list suppresses the report; the summaries are passed even
                // when null.
                if (LivroIcms != null)
                {
                    String auditoria = " LIVRO DE ICMS - SAÍDA";

                    // The lists go in the same order as the dataset names that follow, with
                    // rptLivroSaidaIcms.rdlc, the title and the filter text.
                    RelPadrao3Camadas frm = new RelPadrao3Camadas(UteisEmpresa.DadosEmpresa, LivroIcms, LivroIcmsCfop, LivroIcmsUf, "rptLivroSaidaIcms.rdlc", "DtsLivroSaidaIcms", "DtsLivroSaidaIcmsCfop", "DtsLivroSaidaIcmsUf", auditoria, strFiltros);
                    frm.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Copies each LivroSaidaIcmsCfopUf row from NfSaidaDAO.RelLivroSaidaIcmsUf into a new
        /// ArrayList. Any error, including a row that fails the foreach cast, is shown and returns
        /// null, and the using block disposes the connection on every exit.
        /// </summary>
        private ArrayList DadosLivroIcmsUf(String Sql)
        {
            try
            {
                ConexaoSql cn = new ConexaoSql();

                using (SqlConnection conn = (SqlConnection)cn.Open())
                {
                    NfSaidaDAO dao = new NfSaidaDAO(conn);
                    ArrayList nota = new ArrayList();

                    foreach (LivroSaidaIcmsCfopUf item in dao.RelLivroSaidaIcmsUf(Sql))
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
        /// Follows the same pattern for CFOP summary rows read as LivroSaidaIcmsCfop; an empty
        /// result gives an empty list, not null.
        /// </summary>
        private ArrayList DadosLivroIcmsCfop(String Sql)
        {
            try
            {
                ConexaoSql cn = new ConexaoSql();

                using (SqlConnection conn = (SqlConnection)cn.Open())
                {
                    NfSaidaDAO dao = new NfSaidaDAO(conn);
                    ArrayList nota = new ArrayList();

                    foreach (LivroSaidaIcmsCfop item in dao.RelLivroSaidaIcmsCfop(Sql))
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
        /// Follows the same pattern for detail rows read as LivroSaidaIcms; a null from this list
        /// is the one that stops the report.
        /// </summary>
        private ArrayList DadosLivroIcms(String Sql)
        {
            try
            {
                ConexaoSql cn = new ConexaoSql();

                using (SqlConnection conn = (SqlConnection)cn.Open())
                {
                    NfSaidaDAO dao = new NfSaidaDAO(conn);
                    ArrayList nota = new ArrayList();

                    foreach (LivroSaidaIcms item in dao.RelLivroSaidaIcms(Sql))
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
        /// Parses with the current culture and writes yyyy-MM-ddTHH:mm:ss in the invariant culture,
        /// so a date-only text becomes midnight. The handler's IsDate checks come first because
        /// Parse throws on bad text.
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
        /// Creates and places the checkbox, moves the inherited panel and exit button to make room,
        /// and attaches the click and Load handlers. SetChildIndex brings groupBox2, panel1 and the
        /// checkbox to the front in that order, so the checkbox ends on top.
        /// </summary>
        private void InitializeComponent()
        {
                this.chkSubDocFiscal = new System.Windows.Forms.CheckBox();
                this.panel1.SuspendLayout();
                this.groupBox2.SuspendLayout();
                this.SuspendLayout();
                // 
                // panel1
                // 
                this.panel1.Location = new System.Drawing.Point(3, 114);
                this.panel1.Size = new System.Drawing.Size(230, 53);
                // 
                // btnAuditoria
                // 
                this.btnAuditoria.Click += new System.EventHandler(this.btnAuditoria_Click);
                // 
                // btnSair
                // 
                this.btnSair.Location = new System.Drawing.Point(131, 9);
                // 
                // chkSubDocFiscal
                // 
                this.chkSubDocFiscal.AutoSize = true;
                this.chkSubDocFiscal.Location = new System.Drawing.Point(3, 67);
                this.chkSubDocFiscal.Name = "chkSubDocFiscal";
                this.chkSubDocFiscal.Size = new System.Drawing.Size(249, 17);
                this.chkSubDocFiscal.TabIndex = 36;
                this.chkSubDocFiscal.Text = "Exibir mov. de Sub.de Doc. Fiscal (CFOP 5929)";
                this.chkSubDocFiscal.UseVisualStyleBackColor = true;
                // 
                // FrmLivroSaidaIcms
                // 
                this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                this.ClientSize = new System.Drawing.Size(276, 170);
                this.Controls.Add(this.chkSubDocFiscal);
                this.Name = "FrmLivroSaidaIcms";
                this.Text = "Livro Saída (ICMS)";
                this.Load += new System.EventHandler(this.FrmLivroSaidaIcms_Load);
                this.Controls.SetChildIndex(this.groupBox2, 0);
                this.Controls.SetChildIndex(this.panel1, 0);
                this.Controls.SetChildIndex(this.chkSubDocFiscal, 0);
                this.panel1.ResumeLayout(false);
                this.groupBox2.ResumeLayout(false);
                this.ResumeLayout(false);
                this.PerformLayout();

        }
    }
}
