/*
 * Produces a two-part financial summary for the current company over a date range and shows it in
 * a master-detail report. The report button validates the dates and builds three SQL strings:
 * sales and purchases per payment form, receipts and payments per payment form, and paid amounts
 * per account of the chart of accounts. CarregaDados1 runs the first two on one connection and
 * merges them into the first dataset, and CarregaDados2 runs the third for the second dataset.
 * Each loader copies the single valor column into a side-specific pair of fields, chosen by the
 * row's tipo. A hidden checkbox, toggled with F6, widens which purchase statuses the first query
 * counts.
 */
using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;

using DAO;
using DB;
using UTEIS;
using POJOS;
using FORMSPADRAO;
using BLL;
using System.Data.SqlClient;


namespace FINANCEIRO
{
    public partial class FrmResumoFinanceiro : FORMSPADRAO.FrmFiltroRelatorioPeriodo
    {
        /// <summary>
        /// Filter description passed to the report; it is rebuilt on each run.
        /// </summary>
        String Filtro = "";
        public FrmResumoFinanceiro()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Both dates default to the server's current date.
        /// </summary>
        private void FrmResumoFinanceiro_Load(object sender, EventArgs e)
        {
            ctl_data_inicial.Value = UteisForms.DataServidor();
            ctl_data_final.Value = UteisForms.DataServidor();
        }

        private void btnAuditoria_Click(object sender, EventArgs e)
        {
            if (!UteisForms.IsDate(ctl_data_inicial.Text))
            {
                MessageBox.Show("Data inicial inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            if (!UteisForms.IsDate(ctl_data_final.Text))
            {
                MessageBox.Show("Data final inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            Filtro = "";
            Filtro = "Data Inicial : " + ctl_data_inicial.Text + " Data Final : " + ctl_data_final.Text + "\n";

            // Status list for the purchase half of Sql1; by default only status 'F' counts.
            String a = " IN ('F') ";

            // ctl_tudo can only be checked after F6 has made it visible; when it is checked,
            // status 'X' is counted too.
            if (ctl_tudo.Checked)
            {
                a = " IN('F','X') ";
            }
            // Sales rows are tagged 'S' and summed net of change, so a 100 payment with 20 change
            // counts 80; purchase rows are tagged 'E' and summed without any deduction. The final
            // ORDER BY applies to the whole union.
            String Sql1 = " select f.nome_forma_pagamento, sum(NSp.valor - NSp.troco) AS venda, 'S' AS TP  " +
                " from nf_saida_pagamentos NSp (nolock) " +
                " INNER JOIN nf_saida NS(nolock) ON(NSp.nf_saida_id = NS.nf_saida_id) " +
                " INNER JOIN forma_pagamento f (nolock)ON(NSp.forma_pagamento_id = f.forma_pagamento_id) " +
                " INNER JOIN natureza_operacao N (NOLOCK) ON(N.natureza_operacao_id = NS.natureza_operacao_id) " +
                " WHERE " +
                "  NS.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() +
                " AND N.tipo = 'S' " +
                " AND NS.STATUS_NF_SAIDA = 'F' AND NS.STATUS_SEFAZ NOT IN(101,3) " +
                " AND NS.natureza_operacao_id = 13 " +
                " AND NS.data_saida  BETWEEN '" + ctl_data_inicial.Text + "' AND '" + ctl_data_final.Text + "'" +
                " GROUP BY  f.nome_forma_pagamento " +
                " union " +
                " select f.nome_forma_pagamento, sum(NSp.valor) AS venda, 'E' AS TP  " +
                " from nf_entrada_pagamentos NSp (nolock) " +
                " INNER JOIN nf_entrada NS(nolock) ON(NSp.nf_entrada_id = NS.nf_entrada_id) " +
                " INNER JOIN forma_pagamento f(nolock) ON(NSp.forma_pagamento_id = f.forma_pagamento_id) " +
                " WHERE " +
                "  NS.empresaid = " + UteisEmpresa.IdEmpresa.ToString() +
                " AND NS.STATUS_NF_ENTRADA " + a +
                " AND  NS.data_entrada  BETWEEN '" + ctl_data_inicial.Text + "' AND '" + ctl_data_final.Text + "'" +
                " GROUP BY  f.nome_forma_pagamento" +
                " ORDER BY f.nome_forma_pagamento ";

            // One row per account and direction, summing valor_pago over the payment-date range;
            // this becomes the detail dataset.
            String Sql = " select pc.cod_conta, pc.descricao_conta , sum(c.valor_pago) AS valor , c.receber_pagar " +
                " from conta_pagar_receber C (nolock) " +
                " INNER JOIN plano_conta pc(nolock)ON(c.plano_conta_id = pc.plano_conta_id) " +
                " WHERE " +
                "  c.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() +
                " AND  c.data_pagamento BETWEEN '" + ctl_data_inicial.Text + "' AND '" + ctl_data_final.Text + "'" +
                " GROUP BY  pc.cod_conta, pc.descricao_conta, c.receber_pagar " +
                " ORDER BY pc.cod_conta ";

            // Receipts of types CR and CHR are tagged 'R' and summed from recebimento_forma.
            // Payments of types CP and CHE are tagged 'P' and summed from the PAGAMENTO rows
            // joined to pagamento_forma. Both halves return the same sum as valor and valor_pago.
            String Sql3 = " SELECT F.forma_pagamento_id,  F.nome_forma_pagamento ,  'R' as receber_pagar , " +
                "    SUM(CF.valor) AS valor, SUM(CF.valor) as valor_pago " +
                " FROM PAGAMENTO C(NOLOCK) " +
                " INNER JOIN recebimento_forma CF(NOLOCK) ON(C.pagamento_id = CF.pagamento_id) " +
                " INNER JOIN forma_pagamento F(NOLOCK) ON(F.forma_pagamento_id = CF.forma_pagamento_id) " +
                " WHERE c.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() +
                " AND  c.tipo IN ('CR', 'CHR')" +
                " AND c.data_pagamento BETWEEN '" + ctl_data_inicial.Text + "' AND '" + ctl_data_final.Text + "'" +
                " GROUP BY F.forma_pagamento_id, F.nome_forma_pagamento " +
                "    UNION " +
                " SELECT F.forma_pagamento_id,  F.nome_forma_pagamento ,   'P' as receber_pagar, " +
                "    SUM(C.valor_pago) AS valor, SUM(C.valor_pago) as valor_pago " +
                " FROM PAGAMENTO C(NOLOCK) " +
                " INNER JOIN pagamento_forma CF(NOLOCK) ON(C.pagamento_id = CF.pagamento_id) " +
                " INNER JOIN forma_pagamento F(NOLOCK) ON(F.forma_pagamento_id = CF.forma_pagamento_id) " +
                " WHERE c.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() +
                " AND  c.tipo  IN ('CP', 'CHE') AND " +
                " c.data_pagamento BETWEEN '" + ctl_data_inicial.Text + "' AND '" + ctl_data_final.Text + "'" +
                " GROUP BY F.forma_pagamento_id, F.nome_forma_pagamento " +
                " ORDER BY F.nome_forma_pagamento ";

            ArrayList array = null;
            ArrayList array2 = null;
            String Relatorio = "";
            Relatorio = "rptRelResumoFinanceiro.rdlc";
            // The order of the two loads does not matter, because each opens its own connection.
            array = CarregaDados1(Sql1, Sql3);
            array2 = CarregaDados2(Sql);
            String Cabecaslho = "RESUMO FINANCEIRO";
            // array feeds the DtsResumoFinanceiro1 dataset and array2 the DtsResumoFinanceiro2
            // dataset of the same report file, followed by the heading and the filter text.
            RELATORIOS.RelPadraoMestreDetalhe rel = new RELATORIOS.RelPadraoMestreDetalhe(UteisEmpresa.DadosEmpresa, array, array2, Relatorio, "DtsResumoFinanceiro1", "DtsResumoFinanceiro2", Cabecaslho, Filtro);
            rel.ShowDialog();
        }

        private ArrayList CarregaDados2(String Sql)
        {
            try
            {

                ConexaoSql MySql = new ConexaoSql();
                using (SqlConnection cn = MySql.Open())
                {
                    ContaPagarReceberDAO Dao = new ContaPagarReceberDAO(cn);
                    ArrayList array = new ArrayList();

                    foreach (ResumoFinanceiro Objeto in Dao.RelResumoFinanceiro(Sql))
                    {

                        // A 'P' row with valor 50 becomes valor_pagar 50 and valor_receber 0, and
                        // 'R' does the reverse; any other tipo leaves both fields as the DAO set
                        // them.
                        if (Objeto.tipo == "P")
                        {
                            Objeto.valor_pagar = Objeto.valor;
                            Objeto.valor_receber = 0;
                        }

                        if (Objeto.tipo == "R")
                        {
                            Objeto.valor_receber = Objeto.valor;
                            Objeto.valor_pagar = 0;
                        }
                        array.Add(Objeto);
                    }
                    // Closed explicitly before returning; the using block also disposes the
                    // connection.
                    MySql.Close();
                    return array;
                }
            }
            catch (Exception ex)
            {
                // Any failure shows the message and returns null instead of a list.
                MessageBox.Show(ex.Message);
                return null;
            }
        }

        private ArrayList CarregaDados1(String Sql, String Sql2)
        {
            try
            {

                ConexaoSql MySql = new ConexaoSql();
                using (SqlConnection cn = MySql.Open())
                {
                    NfSaidaDAO Dao = new NfSaidaDAO(cn);
                    ArrayList array = new ArrayList();

                    // First pass over the sales and purchase rows: tipo 'S' goes to valor_venda
                    // and 'E' to valor_compra, so an 'S' row with valor 80 gives valor_venda 80
                    // and valor_compra 0.
                    foreach (ResumoFinanceiro Objeto in Dao.RelComprasVendasFormaPagamento(Sql))
                    {

                        if (Objeto.tipo == "S")
                        {
                            Objeto.valor_venda = Objeto.valor;
                            Objeto.valor_compra = 0;
                        }

                        if (Objeto.tipo == "E")
                        {
                            Objeto.valor_compra = Objeto.valor;
                            Objeto.valor_venda = 0;
                        }

                        array.Add(Objeto);
                    }

                    // The second pass reuses the open connection with a different DAO and appends
                    // to the same list, so the dataset holds both kinds of rows, with sales and
                    // purchases first.
                    foreach (ResumoFinanceiro Objeto in new ContaPagarReceberDAO(cn).RelResumoFinanceiroFormaPagamento(Sql2))
                    {

                        if (Objeto.tipo == "P")
                        {
                            Objeto.valor_pagar = Objeto.valor;
                            Objeto.valor_receber = 0;
                        }

                        if (Objeto.tipo == "R")
                        {
                            Objeto.valor_receber = Objeto.valor;
                            Objeto.valor_pagar = 0;
                        }

                        array.Add(Objeto);
                    }

                    MySql.Close();
                    return array;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return null;
            }
        }

        private void FrmResumoFinanceiro_KeyDown(object sender, KeyEventArgs e)
        {
            // F6 toggles ctl_tudo together with its visibility: when checked it is unchecked and
            // hidden, otherwise it is shown and checked. If the user unchecks it by mouse while it
            // is visible, the next F6 checks it again instead of hiding it.
            if (e.KeyCode == Keys.F6)
            {
                if (ctl_tudo.Checked)
                {
                    ctl_tudo.Checked = false;
                    ctl_tudo.Visible = false;
                }
                else
                {
                    ctl_tudo.Visible = true;
                    ctl_tudo.Checked = true;
                }
            }
        }
        
    }
}
