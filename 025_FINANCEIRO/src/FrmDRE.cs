/*
 * Builds a DRE (income statement) report for the current company over a chosen date range. The
 * button handler checks both dates, writes every SQL string from the checkbox and radio choices
 * and from two system settings, and then calls two loaders. CarregaDados1 turns the revenue
 * queries into report rows and derives the net revenue, CMV and gross profit rows from running
 * totals. CarregaDados loads expense rows by account and, if the tax option is on, adds two
 * computed tax rows. Each query opens its own connection, and the two lists go to a master-detail
 * report together with a filter caption.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Data.SqlClient;
using System.Windows.Forms;
using UTEIS;
using POJOS;
using DB;
using DAO;
using RELATORIOS;



namespace FINANCEIRO
{
    public partial class FrmDRE : FORMSPADRAO.FrmFiltroRelatorioPeriodo
    {
        /// <summary>
        /// Date range caption shown on the report; it is rebuilt on every click before any query is
        /// built.
        /// </summary>
        private string Filtro = "";
        public FrmDRE()
        {
            InitializeComponent();
            // Only the initial checkbox state comes from the setting; CarregaDados reads the
            // checkbox itself, so a change the user makes before running wins.
            if (ConfiguracaoSistema.exibir_impostos_dre == "S")
            {
                ctl_exibir_impostos_dre.Checked = true;
            }
        }

        /// <summary>
        /// Checks the dates, writes all SQL strings for the current options, loads the revenue list
        /// and then the expense list, and opens the report. The company id and the dates are
        /// concatenated into the SQL text as literals.
        /// </summary>
        private void btnAuditoria_Click(object sender, EventArgs e)
        {
            // The dates are checked before Convert.ToDateTime below runs, so invalid text stops
            // with a message before any query is built.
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

            // Formatting with the invariant culture keeps the SQL date literal independent of the
            // client's regional settings. BETWEEN includes both bounds, time part included.
            string dataInicial = Convert.ToDateTime(ctl_data_inicial.Text).ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
            string dataFinal = Convert.ToDateTime(ctl_data_final.Text).ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);

            string sqlReceitas = "";
            // Revenue per payment form: payment value minus change (troco), so a 100.00 payment
            // with 20.00 change counts 80.00. Only finalized ('F') output invoices with natureza
            // 13 and tipo 'S' count; SEFAZ statuses 101 and 3 and payment forms with DESTINO 2, 3,
            // 4 or 7 are left out.
            sqlReceitas = "SELECT  F.nome_forma_pagamento , SUM(SP.valor - SP.troco) AS VALOR " +
                         " FROM nf_saida  S (NOLOCK) " +
                         " INNER JOIN nf_saida_pagamentos SP (NOLOCK) ON (SP.nf_saida_id = S.nf_saida_id) " +
                         " INNER JOIN forma_pagamento F(NOLOCK) ON(F.forma_pagamento_id = SP.forma_pagamento_id)  " +
                         " INNER JOIN natureza_operacao N (NOLOCK) ON(N.natureza_operacao_id = S.natureza_operacao_id) " +
                         " WHERE  s.empresa_id = " + (UteisEmpresa.IdEmpresa) +
                         " AND S.STATUS_SEFAZ NOT IN(101,3) " +
                         " AND S.natureza_operacao_id = 13 " +
                         " AND N.tipo = 'S' " +
                         " AND  S.STATUS_NF_SAIDA = 'F'" +
                         " AND  F.DESTINO NOT IN(2,3,4,7) " +
                         " AND  S.data_saida   BETWEEN '" + dataInicial + "' AND '" + dataFinal + "'";
            // With card reconciliation on, card forms leave this query and card amounts come from
            // sqlReceitas3 instead, which CarregaDados1 runs under the same checkbox, so card
            // sales are not summed from both sources.
            if (ctl_exibir_venda_cartao.Checked == true)
            {
                sqlReceitas += "  AND F.CARTAO NOT IN('S') ";
            }

            // GROUP BY is appended after the optional filter so the WHERE clause is complete. In
            // sales-only mode the whole string is replaced below.
            sqlReceitas += " GROUP BY  F.nome_forma_pagamento " +
                "  ORDER BY F.nome_forma_pagamento";

            string sqlReceitas2 = "";

            // Date column for receivables: emission date for competência, payment date otherwise.
            // Either way only rows with a payment date are summed.
            string tpData = "";
            if (ctl_data_competencia.Checked)
            {
                tpData = "CP.data_emissao";
            }
            else
            {
                tpData = "CP.data_pagamento";
            }

            // Received amounts ('R') summed per tipo. CarregaDados1 runs this only when sales-only
            // is off and renames the CHR and CR tipos.
            sqlReceitas2 = " SELECT tipo,  sum(CP.valor_pago)        FROM conta_pagar_receber CP (NOLOCK) " +
                        "                     WHERE CP.receber_pagar = 'R' and CP.empresa_id = " + (UteisEmpresa.IdEmpresa) +
                                                       " AND  CP.data_pagamento is not null " +
                                                       " AND  " + tpData + " BETWEEN '" + dataInicial + "' AND '" + dataFinal + "'" +
                                                       " GROUP BY tipo  ";

            string sqlReceitas3 = "";
            // Card settlements by data_baixa. With no GROUP BY, the SUM returns a single row
            // labelled REC. - CARTÕES.
            sqlReceitas3 = " SELECT 'REC. - CARTÕES' as tipo,  sum(CP.valor_parcela)        FROM venda_cartao CP (NOLOCK) " +
                        "                     WHERE CP.empresa_id = " + (UteisEmpresa.IdEmpresa) +
                                                       " AND  CP.data_baixa " +
                                                       " BETWEEN '" + dataInicial + "' AND '" + dataFinal + "' ";

            // Sales-only mode replaces the payment-form breakdown with one gross sales row built
            // from invoice items: round(qty × price − discount + expenses, 2). Example: 3 × 10.00
            // − 1.00 + 0.50 = 29.50. Items with CFOP 5929 are excluded.
            if (exibir_somente_vendas.Checked == true)
            {

                sqlReceitas = " SELECT 'VENDA BRUTA' as tipo, sum(round((((NI.quantidade * NI.preco_venda) - NI.valor_desconto) + NI.valor_despesas), 2)) as tVenda " +
                                              " FROM nf_saida_itens (NOLOCK)  NI " +
                                              " INNER JOIN nf_saida S (NOLOCK)  ON (S.nf_saida_id = NI.nf_saida_id) " +
                                              " INNER JOIN natureza_operacao N (NOLOCK) ON  (N.natureza_operacao_id = S.natureza_operacao_id) " +
                                              " WHERE  S.empresa_id = " + (UteisEmpresa.IdEmpresa) +
                                              " AND  N.tipo = 'S' " +
                                              " AND NI.CFOP NOT IN('5929') " +
                                              " AND S.STATUS_NF_SAIDA = 'F' " +
                                              " AND S.STATUS_SEFAZ NOT IN(101,3) " +
                                              " AND S.natureza_operacao_id = 13 " +
                                              " AND S.data_saida BETWEEN '" + dataInicial + "' AND '" + dataFinal + "'";

            }
            // Returns are item totals for CFOP 1202 or 1411, using the gross sales formula but
            // without the natureza and tipo filters. CarregaDados1 subtracts them from total
            // revenue to get RECEITA LIQUIDA.
            string sqlReceitas_Devolucao = " SELECT sum(round((((NI.quantidade * NI.preco_venda) - NI.valor_desconto) + NI.valor_despesas), 2)) as tVenda " +
                                           " FROM nf_saida_itens (NOLOCK)  NI " +
                                           " INNER JOIN nf_saida S (NOLOCK)  ON (S.nf_saida_id = NI.nf_saida_id) " +
                                           " INNER JOIN natureza_operacao N (NOLOCK) ON  (N.natureza_operacao_id = S.natureza_operacao_id) " +
                                           " WHERE  S.empresa_id = " + (UteisEmpresa.IdEmpresa) +
                                           " AND  NI.CFOP IN('1202', '1411') " +
                                           " AND S.STATUS_NF_SAIDA = 'F' " +
                                           " AND S.STATUS_SEFAZ NOT IN(101,3) " +
                                           " AND S.data_saida BETWEEN '" + dataInicial + "' AND '" + dataFinal + "'"; ;

            // CMV is the sum of round(cost × quantity, 2) over the same invoice set as gross
            // sales. Example: 3 × 3.335 = 10.005, which rounds to 10.01.
            string sqlCMV = " SELECT sum(round(NI.valor_custo * NI.quantidade, 2)) " +
                            " FROM nf_saida_itens (NOLOCK)  NI " +
                            " INNER JOIN nf_saida S (NOLOCK)  ON (S.nf_saida_id = NI.nf_saida_id) " +
                            " INNER JOIN natureza_operacao N (NOLOCK) ON  (N.natureza_operacao_id = S.natureza_operacao_id) " +
                            " WHERE  S.empresa_id = " + (UteisEmpresa.IdEmpresa) +
                            " AND  N.tipo = 'S' " +
                            " AND NI.CFOP NOT IN('5929') " +
                            " AND S.STATUS_NF_SAIDA = 'F' " +
                            " AND S.STATUS_SEFAZ NOT IN(101,3) " +
                            " AND S.natureza_operacao_id = 13 " +
                            " AND S.data_saida BETWEEN '" + dataInicial + "' AND '" + dataFinal + "'";

            // The same cost sum for natureza 5, without the N.tipo filter. CarregaDados1 subtracts
            // it from the natureza 13 CMV.
            string sqlCMV2 = " SELECT sum(round(NI.valor_custo * NI.quantidade, 2)) " +
                            " FROM nf_saida_itens (NOLOCK)  NI " +
                            " INNER JOIN nf_saida S (NOLOCK)  ON (S.nf_saida_id = NI.nf_saida_id) " +
                            " INNER JOIN natureza_operacao N (NOLOCK) ON  (N.natureza_operacao_id = S.natureza_operacao_id) " +
                            " WHERE  S.empresa_id = " + (UteisEmpresa.IdEmpresa) +
                            " AND NI.CFOP NOT IN('5929') " +
                            " AND S.STATUS_NF_SAIDA = 'F' " +
                            " AND S.STATUS_SEFAZ NOT IN(101,3) " +
                            " AND S.natureza_operacao_id = 5 " +
                            " AND S.data_saida BETWEEN '" + dataInicial + "' AND '" + dataFinal + "'";

            // Estimated tax per item: the rounded line value times the sum of the PIS and COFINS
            // rates and the product's ir_debito and cs_debito, divided by 100 and not rounded.
            // Example: 95.00 × 9.25 / 100 = 8.7875. The inner join with produto_custo drops items
            // that have no cost row.
            string sqlImpostos = " SELECT " +
                                 " sum(((round((((NI.quantidade * NI.preco_venda) - NI.valor_desconto) + NI.valor_despesas), 2) * ( NI.aliquota_pis + NI.aliquota_COFINS + PC.ir_debito + PC.cs_debito )) / 100)) as tCustoFinal " +
                                 " FROM nf_saida_itens (NOLOCK)  NI " +
                                 " INNER JOIN nf_saida S (NOLOCK)  ON (S.nf_saida_id = NI.nf_saida_id)" +
                                 " INNER JOIN produto_custo pc (NOLOCK)  ON (pc.produto_id = NI.produto_id)" +
                                 " INNER JOIN natureza_operacao N (NOLOCK) ON  (N.natureza_operacao_id = S.natureza_operacao_id) " +
                                 " WHERE  S.empresa_id = " + (UteisEmpresa.IdEmpresa) +
                                 " AND  N.tipo = 'S' " +
                                 " AND NI.CFOP NOT IN('5929') " +
                                 " AND S.STATUS_NF_SAIDA = 'F' " +
                                 " AND S.STATUS_SEFAZ NOT IN(101,3) " +
                                 " AND S.natureza_operacao_id = 13 " +
                                 " AND S.data_saida BETWEEN '" + dataInicial + "' AND '" + dataFinal + "'";

            // The same tax formula for natureza 5 invoices. CarregaDados subtracts this total from
            // the natureza 13 tax total.
            string sqlImpostos1 = " SELECT " +
                                  " sum(((round((((NI.quantidade * NI.preco_venda) - NI.valor_desconto) + NI.valor_despesas), 2) * ( NI.aliquota_pis + NI.aliquota_COFINS + PC.ir_debito + PC.cs_debito )) / 100)) as tCustoFinal " +
                                  " FROM nf_saida_itens (NOLOCK)  NI " +
                                  " INNER JOIN nf_saida S (NOLOCK)  ON (S.nf_saida_id = NI.nf_saida_id)" +
                                  " INNER JOIN produto_custo pc (NOLOCK)  ON (pc.produto_id = NI.produto_id)" +
                                  " INNER JOIN natureza_operacao N (NOLOCK) ON  (N.natureza_operacao_id = S.natureza_operacao_id) " +
                                  " WHERE  S.empresa_id = " + (UteisEmpresa.IdEmpresa) +
                                  " AND NI.CFOP NOT IN('5929') " +
                                  " AND S.STATUS_NF_SAIDA = 'F' " +
                                  " AND S.STATUS_SEFAZ NOT IN(101,3) " +
                                  " AND S.natureza_operacao_id = 5 " +
                                  " AND S.data_saida BETWEEN '" + dataInicial + "' AND '" + dataFinal + "'";

            // ICMS as stored on each item, rounded to 2 places, for natureza 13 sales.
            string sqlICMS = " SELECT " +
                                 " sum(round(NI.valor_icms, 2))  as tTotal" +
                                 " FROM nf_saida_itens (NOLOCK)  NI " +
                                 " INNER JOIN nf_saida S (NOLOCK)  ON (S.nf_saida_id = NI.nf_saida_id)" +
                                 " INNER JOIN natureza_operacao N (NOLOCK) ON  (N.natureza_operacao_id = S.natureza_operacao_id) " +
                                 " WHERE  S.empresa_id = " + (UteisEmpresa.IdEmpresa) +
                                 " AND  N.tipo = 'S' " +
                                 " AND NI.CFOP NOT IN('5929') " +
                                 " AND S.STATUS_NF_SAIDA = 'F' " +
                                 " AND S.STATUS_SEFAZ NOT IN(101,3) " +
                                 " AND S.natureza_operacao_id = 13 " +
                                 " AND S.data_saida BETWEEN '" + dataInicial + "' AND '" + dataFinal + "'";

            // ICMS for natureza 5. CarregaDados subtracts it from the natureza 13 ICMS the same
            // way as the other tax total.
            string sqlICMS1 = " SELECT " +
                                 " sum(round(NI.valor_icms, 2))  as tTotal" +
                                 " FROM nf_saida_itens (NOLOCK)  NI " +
                                 " INNER JOIN nf_saida S (NOLOCK)  ON (S.nf_saida_id = NI.nf_saida_id)" +
                                 " INNER JOIN natureza_operacao N (NOLOCK) ON  (N.natureza_operacao_id = S.natureza_operacao_id) " +
                                 " WHERE  S.empresa_id = " + (UteisEmpresa.IdEmpresa) +
                                 " AND NI.CFOP NOT IN('5929') " +
                                 " AND S.STATUS_NF_SAIDA = 'F' " +
                                 " AND S.STATUS_SEFAZ NOT IN(101,3) " +
                                 " AND S.natureza_operacao_id = 5 " +
                                 " AND S.data_saida BETWEEN '" + dataInicial + "' AND '" + dataFinal + "'";

            string sqlDespesas = "";

            // The setting picks the expense source: paid payables when it is "S", account
            // movements otherwise. Each source uses its own pair of date columns.
            if (ConfiguracaoSistema.dre_despesas_origem_cp == "S")
            {
                // tpData is shared with the receivables query and is set again here; this branch
                // picks the same columns as sqlReceitas2.
                if (ctl_data_competencia.Checked)
                {
                    tpData = "CP.data_emissao";
                }
                else
                {
                    tpData = "CP.data_pagamento";
                }   

                // Paid payables ('P') summed per account, ordered by expense type and then account
                // code. plano_conta_cmv is spliced verbatim into the NOT IN list, so it must read
                // as a comma-separated id list.
                sqlDespesas = " SELECT sum(CP.valor_pago), pc.cod_conta , pc.descricao_conta,  pc.tipodespesa_conta " +
                            "           FROM conta_pagar_receber CP (NOLOCK) " +
                            "                      INNER JOIN plano_conta pc (NOLOCK) ON(pc.plano_conta_id = CP.plano_conta_id) " +
                            " WHERE CP.receber_pagar = 'P' AND CP.plano_conta_id  NOT IN (" + POJOS.ConfiguracaoSistema.plano_conta_cmv + ")" + // cmv
                            " and CP.empresa_id = " + (UteisEmpresa.IdEmpresa) +
                            " AND  CP.data_pagamento is not null" +
                            " AND  "+ tpData + " BETWEEN '" + dataInicial + "' AND '" + dataFinal + "'" +
                            "  GROUP BY pc.cod_conta , pc.descricao_conta,  pc.tipodespesa_conta " +
                            "  ORDER BY pc.tipodespesa_conta , pc.cod_conta " +
                             "  ";
            }
            else
            {

                // Movement ledger dates: competence date, or entry date for the default option.
                if (ctl_data_competencia.Checked)
                {
                    tpData = "CP.data_competencia";
                }
                else
                {
                    tpData = "CP.data_lancamento";
                }

                // Sums valor_debito of movements on accounts classified 'D', with the same CMV
                // account exclusion, grouping and ordering as the payables query.
                sqlDespesas = " SELECT sum(CP.valor_debito), pc.cod_conta , pc.descricao_conta,  pc.tipodespesa_conta " +
                            "           FROM conta_movimentacao CP (NOLOCK) " +
                            "                      INNER JOIN plano_conta pc (NOLOCK) ON(pc.plano_conta_id = CP.plano_conta_id) " +
                            " WHERE pc.classificao_conta = 'D' AND CP.plano_conta_id  NOT IN (" + POJOS.ConfiguracaoSistema.plano_conta_cmv + ")" + // cmv
                            " and CP.empresa_id = " + (UteisEmpresa.IdEmpresa) +
                            " AND  " + tpData + " BETWEEN '" + dataInicial + "' AND '" + dataFinal + "'" +
                            "  GROUP BY pc.cod_conta , pc.descricao_conta,  pc.tipodespesa_conta " +
                            "  ORDER BY pc.tipodespesa_conta , pc.cod_conta " +
                             "  ";
            }


            ArrayList dados = null;
            ArrayList dados1 = null;
            string Nomerpt = "";


            Nomerpt = "rptRelDRE.rdlc";

            // dados ends up with revenue, return, net revenue, CMV and gross profit rows. dados1
            // holds expense rows plus the optional tax rows. Both loaders show the error and
            // return null when an exception occurs.
            dados = CarregaDados1(sqlReceitas, sqlReceitas2, sqlReceitas3, sqlCMV, sqlCMV2, sqlReceitas_Devolucao); // carrega as receitas
            dados1 = CarregaDados(sqlDespesas, sqlImpostos, sqlImpostos1, sqlICMS, sqlICMS1);//  carrega os impostos , despesas, cpv
            // Only the revenue list decides whether the report opens.
            if (dados.Count > 0)
            {

                string titulo = " DRE - Demostrativo do Resultado do Exercício";
                // Both lists go to the report with two dataset names, the title and Filtro.
                // ShowDialog blocks until the report window closes.
                var relatorio = new RelPadraoMestreDetalhe(UteisEmpresa.DadosEmpresa, dados, dados1, Nomerpt,
                "DtsContaMovimento", "DtsContaMovimento1",
                titulo, Filtro);
                relatorio.ShowDialog();
            }
            else
                MessageBox.Show("Não há dados no período informado !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Builds the expense list. First come the rows per account from sqlDespesas in query
        /// order. If the tax option is checked, one net tax row (PIS/COFINS/IR/CS) and one net ICMS
        /// row follow, each built in its own connection from the same ConexaoSql and closed by
        /// using.
        /// </summary>
        private ArrayList CarregaDados(string sqlDespesas, string sqlIMPOSTOS, string sqlIMPOSTOS2, string sqlICMS, string sqlICMS2)
        {

            ArrayList Dados = null;
            try
            {

                Dados = new ArrayList();
                var conexao = new ConexaoSql();

                using (SqlConnection conn = conexao.Open())
                {
                    var despesaDAO = new ContaPagarReceberDAO(conn);
                    foreach (var item in despesaDAO.DRE_Despesas(sqlDespesas))
                    {
                        Dados.Add(item);
                    }
                }

                // The checkbox is read here at load time, after the query strings were already
                // built in any case.
                if (ctl_exibir_impostos_dre.Checked) // impostos
                {
                    using (SqlConnection conn = conexao.Open())
                    {
                        var saidaDAO = new NfSaidaDAO(conn);

                        decimal valorDevolucao = 0;
                        DRE dre = new DRE();

                        // The aggregate query has no GROUP BY, so the loop copies its single row
                        // into dre. If the DAO yields nothing, dre keeps its defaults and
                        // tipo_despesa is never set to "V".
                        foreach (var item in saidaDAO.DRE_IMPOSTOS(sqlIMPOSTOS))
                        {
                            dre.tipo_despesa = "V";
                            dre.valor_debito = item.valor_debito;
                            dre.valor_credito = item.valor_credito;
                            dre.nome_conta = item.nome_conta;
                        }

                        // If several rows come back, only the last row's debit is kept.
                        foreach (var itemdev in saidaDAO.DRE_IMPOSTOS(sqlIMPOSTOS2))
                        {
                            valorDevolucao = itemdev.valor_debito;
                        }

                        // Net tax is the sales tax minus the returned tax. The next step sets the
                        // debit to debit − credit. Example: 500 − 50 = 450, and with credit 0, (0
                        // − 450) × −1 = 450.
                        dre.valor_debito = dre.valor_debito - valorDevolucao;

                        dre.valor_debito = (dre.valor_credito - dre.valor_debito) * -1;
                        Dados.Add(dre);

                    }


                    // ICMS repeats the same steps as the tax row: copy the single row, subtract
                    // the natureza 5 total, and flip the sign of credit − debit.
                    using (SqlConnection conn = conexao.Open())
                    {
                        var saidaDAO = new NfSaidaDAO(conn);

                        decimal valorDevolucao = 0;
                        DRE dre = new DRE();

                        foreach (var item in saidaDAO.DRE_ICMS(sqlICMS))
                        {
                            dre.tipo_despesa = "V";
                            dre.valor_debito = item.valor_debito;
                            dre.valor_credito = item.valor_credito;
                            dre.nome_conta = item.nome_conta;
                        }

                        foreach (var itemdev in saidaDAO.DRE_ICMS(sqlICMS2))
                        {
                            valorDevolucao = itemdev.valor_debito;
                        }

                        dre.valor_debito = dre.valor_debito - valorDevolucao;

                        dre.valor_debito = (dre.valor_credito - dre.valor_debito) * -1;
                        Dados.Add(dre);

                    }
                }
            }
            catch (Exception ex)
            {
                // A failure in any block drops the rows already collected; the caller receives
                // null instead of a partial list.
                MessageBox.Show(ex.Message);
                return null;
            }

            return Dados;
        }

        /// <summary>
        /// Builds the revenue list and keeps running totals. The block order matters because each
        /// derived row uses totals from earlier blocks: revenue rows, then returns and RECEITA
        /// LIQUIDA, then CMV and LUCRO BRUTO.
        /// </summary>
        private ArrayList CarregaDados1(string sqlReceitas, string sqlReceitas2, string sqlReceitas3, string sqlCMV, string sqlCMV2, string sqlDevolucao)
        {
            decimal totalReceita = 0;
            decimal receitaLiquida = 0;
            decimal valorCmv = 0;


            ArrayList Dados = null;
            try
            {

                Dados = new ArrayList();

                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    var vendaDAO = new NfSaidaDAO(conn);

                    // Every revenue row adds its valor_faturamento to totalReceita, and its name
                    // gets the "VENDA - " prefix.
                    foreach (var item in vendaDAO.DRE_Receitas(sqlReceitas))
                    {
                        totalReceita = totalReceita + item.valor_faturamento;
                        item.nome_conta = "VENDA - " + item.nome_conta;
                        Dados.Add(item);
                    }
                }

                // This block is skipped in sales-only mode, so totalReceita then holds only the
                // gross sales query's rows.
                if (!exibir_somente_vendas.Checked)
                {
                    using (SqlConnection conn = new ConexaoSql().Open())
                    {
                        var vendaDAO = new NfSaidaDAO(conn);

                        foreach (var item in vendaDAO.DRE_Receitas(sqlReceitas2))
                        {
                            totalReceita = totalReceita + item.valor_faturamento;

                            // Only the CHR and CR codes are relabelled; other tipos keep their
                            // stored code as the row name.
                            if (item.nome_conta == "CHR")
                            {
                                item.nome_conta = "REC. CHEQUES";
                            }
                            if (item.nome_conta == "CR")
                            {
                                item.nome_conta = "REC. CONTAS RECEBER";
                            }

                            Dados.Add(item);
                        }

                    }


                    // Card settlements load only when sales-only is off and the card option is on.
                    // This matches the card exclusion added to sqlReceitas.
                    if (ctl_exibir_venda_cartao.Checked == true)
                    {
                        using (SqlConnection conn = new ConexaoSql().Open())
                        {
                            var vendaDAO = new NfSaidaDAO(conn);

                            foreach (var item in vendaDAO.DRE_Receitas(sqlReceitas3))
                            {
                                totalReceita = totalReceita + item.valor_faturamento;

                                Dados.Add(item);
                            }

                        }
                    }
                }
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    var saidaDAO = new NfSaidaDAO(conn);
                    decimal valorDev = 0;
                    // valorDev keeps the last row's debit. Each return row is listed with credit
                    // minus debit.
                    foreach (var item in saidaDAO.DRE_Devolucoes(sqlDevolucao))
                    {
                        valorDev = item.valor_debito;
                        item.valor_credito = item.valor_credito - item.valor_debito;

                        Dados.Add(item);
                    }

                    DRE dre = new DRE();
                    dre.valor_debito = 0;
                    // Example: 12,000.00 of revenue and 500.00 of returns give a RECEITA LIQUIDA
                    // of 11,500.00.
                    dre.valor_credito = totalReceita - valorDev;
                    receitaLiquida = dre.valor_credito;
                    dre.valor_receita_liquida = dre.valor_credito;
                    dre.nome_conta = "RECEITA LIQUIDA";
                    // Convert.ToDecimal parses the setting with the current culture. A non-numeric
                    // value throws here, and the catch returns null.
                    dre.tamanho_loja = Convert.ToDecimal(POJOS.ConfiguracaoSistema.tamanho_loja_m2);
                    Dados.Add(dre);
                }


                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    var saidaDAO = new NfSaidaDAO(conn);
                    DRE dreCmv = new DRE();
                    decimal valorDev = 0;
                    // The same single-row copy pattern as the tax rows: the natureza 13 cost total
                    // fills dreCmv.
                    foreach (var item in saidaDAO.DRE_CMV(sqlCMV))
                    {
                        dreCmv.valor_debito = item.valor_debito;
                        dreCmv.valor_credito = item.valor_credito;
                        dreCmv.nome_conta = item.nome_conta;
                    }
                    foreach (var itemdev in saidaDAO.DRE_CMV(sqlCMV2))
                    {
                        valorDev = itemdev.valor_debito;
                    }

                    // Example: 6,000.00 of CMV minus 300.00 of returned cost leaves 5,700.00,
                    // which is stored as valor_cmv and kept for the profit row.
                    dreCmv.valor_debito = dreCmv.valor_debito - valorDev;

                    dreCmv.valor_credito = dreCmv.valor_credito - dreCmv.valor_debito;

                    dreCmv.valor_cmv = dreCmv.valor_debito;

                    valorCmv = dreCmv.valor_debito;
                    Dados.Add(dreCmv);


                    var dreLucro = new DRE();

                    dreLucro.valor_debito = 0;
                    // Gross profit is net revenue minus net CMV. Example: 11,500.00 − 5,700.00 =
                    // 5,800.00.
                    dreLucro.valor_credito = receitaLiquida - valorCmv;
                    dreLucro.valor_lucro_bruto = dreLucro.valor_credito;
                    dreLucro.nome_conta = "LUCRO BRUTO";

                    Dados.Add(dreLucro);


                }


            }
            catch (Exception ex)
            {
                // As in CarregaDados, any exception drops every row collected so far and returns
                // null.
                MessageBox.Show(ex.Message);
                return null;
            }
            return Dados;
        }

        private void FrmDRE_Load(object sender, EventArgs e)
        {
            // Both ends of the range start from the value returned by UteisForms.DataServidor.
            ctl_data_inicial.Value = UteisForms.DataServidor();
            ctl_data_final.Value = UteisForms.DataServidor();
        }

        private void exibir_somente_vendas_CheckedChanged(object sender, EventArgs e)
        {
            // Sales-only mode hides and clears the card option, so a hidden checked box cannot add
            // the card filter or card rows. Turning sales-only off shows the option again, left
            // unchecked.
            if (exibir_somente_vendas.Checked == true)
            {
                ctl_exibir_venda_cartao.Visible = false;
                ctl_exibir_venda_cartao.Checked = false;
            }
            else
            {
                ctl_exibir_venda_cartao.Visible = true;
            }
        }


    }
}
