/*
 * Turns one company's sales, cash, payables, product and login data into flat dashboard lists, and
 * also registers a client. Most list methods build a date window from UteisForms.DataServidor,
 * narrowed when carga is "1", and splice it into a SQL string together with
 * UteisEmpresa.IdEmpresa. Each method then opens its own connection through ConexaoSql, passes the
 * SQL to a DAO reader and copies each returned row into a new output object stamped with
 * UteisEmpresa.Cnpj. The methods hold no instance state and can be called in any order. They read
 * only static settings: UteisEmpresa, ConfiguracaoSistema, Informativo and
 * ConexaoSql.SetarConexao.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using POJOS;
using DB;
using UTEIS;
using DAO;

namespace BLL
{
    /// <summary>
    /// Stateless facade whose methods share nothing but the static company and configuration values
    /// they read, so one instance can serve every call.
    /// </summary>
    public class ValviRiaBll
    {
        /// <summary>
        /// Does nothing. No method keeps a connection past its own using block, so there is nothing
        /// to release here.
        /// </summary>
        public void Dispose()
        {
        }

        #region CLIENTE
        /// <summary>
        /// Inserts cad through PessoaDAO on a new connection. It returns true only when the insert
        /// finishes; any failure is rethrown instead, so callers never receive false.
        /// </summary>
        public bool CadastrarCliente(Pessoa cad)
        {
            try
            {
                // The using block closes the connection as soon as InserirRegistro returns or
                // throws.
                using (SqlConnection Tran_Conn = (new ConexaoSql()).Open())
                {
                    // The second argument is passed as null, so this insert does not run inside a
                    // caller-supplied context.
                    new DAO.PessoaDAO(Tran_Conn).InserirRegistro(cad, null);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return true;
        }
        #endregion

        #region DASH
        public List<ValviRiaUsuario> ListaLogin()
        {
            List<ValviRiaUsuario> lst = null;
            try
            {
                
                using (SqlConnection Conn = new ConexaoSql().Open())
                {
                    LoginDAO dao = new LoginDAO(Conn);
                    lst = new List<ValviRiaUsuario>();
                    foreach (Login login in dao.TodosRegistros(""))
                    {
                        ValviRiaUsuario dash = new ValviRiaUsuario();
                        // The login name and, below, the company name are both passed through
                        // UteisForms.removeCaracteresEspeciais before export.
                        dash.usuario = UteisForms.removeCaracteresEspeciais(login.nome_login);
                        // A login counts as unblocked only when inativo is exactly "N". Any other
                        // value, including null or lowercase "n", gives bloqueado = 1.
                        if (login.inativo == "N")
                        {
                            dash.bloqueado = 0;
                        }
                        else
                        {
                            dash.bloqueado = 1;
                        }

                        // Either flag is enough. A supervisor with administrador = "N" still gets
                        // admin = 1.
                        if (login.administrador == "S" || login.supervisor == "S")
                        {
                            dash.admin = 1;
                        }
                        else
                        {
                            dash.admin = 0;
                        }

                        dash.usuario_id = login.login_id;
                        dash.cnpj = UteisEmpresa.Cnpj;
                        dash.razao_social = UteisForms.removeCaracteresEspeciais(UteisEmpresa.RazaoSocial);
                        // The stored password is run through Criptografia.DescriptografaTexto, so
                        // the exported row carries the readable result and not the stored text.
                        dash.senha = Criptografia.DescriptografaTexto(login.senha_login.ToString());

                        // When Informativo.modulo_dashboard is null, "0" is sent in its place, so
                        // the field is never null in the output.
                        if (Informativo.modulo_dashboard == null) { dash.modulo_ativado = "0"; } else { dash.modulo_ativado = Informativo.modulo_dashboard; }

                        lst.Add(dash);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return lst;
        }
        #endregion


        #region DASHRECEITADESPESA
        /// <summary>
        /// Returns one row per month with sales, cost of goods, returns and expenses for the
        /// current company. carga "1" limits the window to the current month; any other value,
        /// including null, uses the last year.
        /// </summary>
        public List<ValviRiaReceitaDespesa> ListaReceitaDespesa(string carga)
        {
            List<ValviRiaReceitaDespesa> lst = null;
            string dataini;
            string datafim;

            // The default window runs from the same calendar day one year back up to today. For
            // example, with a server date of 15 Mar it starts on 15 Mar of the previous year.
            // ToShortDateString follows the current culture, and SQL Server reads the quoted
            // literal under its own date settings, so both must agree on day and month order.
            dataini = Convert.ToString(UteisForms.DataServidor().AddYears(-1).ToShortDateString());
            datafim = Convert.ToString(UteisForms.DataServidor().ToShortDateString());
            if (carga == "1")
            {
                // With carga "1" the window starts on the first day of the server month, so a
                // server date of 15 Mar gives 1 Mar to 15 Mar.
                dataini = Convert.ToString(UteisForms.PrimeiroDiaMes(UteisForms.DataServidor()).ToShortDateString());
                datafim = Convert.ToString(UteisForms.DataServidor().ToShortDateString());
            }
            string sql = "";
            // The two SQL variants differ only in the despesas subquery. With "S", expenses are
            // payments from conta_pagar_receber (receber_pagar 'P', data_pagamento set), grouped
            // by payment month. Otherwise they are debits from conta_movimentacao on plan accounts
            // classified 'D', grouped by posting month.
            if (ConfiguracaoSistema.dre_despesas_origem_cp == "S")
            {
                // The outer query only produces the month and year keys. It keeps finished outputs
                // (status 'F', nature tipo 'S') inside the window. Each correlated subquery then
                // sums again over the whole company for that month and year. A month with expenses
                // but no qualifying output produces no row, and a subquery that matches nothing
                // yields NULL, not 0. Each line of tVenda is round(qty*price - discount +
                // despesas, 2); for example, 2 × 10.00 - 1.50 + 0.25 = 18.75. Placeholders {0} to
                // {4} all receive IdEmpresa, and {5} and {6} receive the dates.
                sql = String.Format(@"SELECT MONTH(S.data_saida) AS 'Mes', YEAR(S.data_saida) AS 'ano' ,   
                    (SELECT  sum(round((((NI2.quantidade * NI2.preco_venda) - NI2.valor_desconto) + NI2.valor_despesas), 2))
                        FROM nf_saida_itens NI2(NOLOCK)
                        INNER JOIN nf_saida S2(NOLOCK) ON(NI2.nf_saida_id = S2.nf_saida_id)
                        INNER JOIN natureza_operacao N(NOLOCK) ON(N.natureza_operacao_id = S2.natureza_operacao_id)
                        WHERE s2.empresa_id = {0}  AND N.tipo = 'S'  AND S2.STATUS_NF_SAIDA = 'F' AND S2.status_sefaz NOT IN(3, 101)
                            AND s2.natureza_operacao_id = 13 AND NI2.CFOP NOT IN('5929')
                            AND MONTH(S.data_saida) = MONTH(S2.data_saida) and YEAR(S.data_saida) = YEAR(S2.DATA_SAIDA)  AND S2.STATUS_SEFAZ NOT IN(3, 101)) as tVenda ,
                    (SELECT  sum(round(NI2.valor_custo * NI2.quantidade, 2))
                         FROM nf_saida_itens NI2(NOLOCK)
                         INNER JOIN nf_saida S2(NOLOCK) ON(NI2.nf_saida_id = S2.nf_saida_id)
                        INNER JOIN natureza_operacao N(NOLOCK) ON(N.natureza_operacao_id = S2.natureza_operacao_id)
                         WHERE s2.empresa_id = {1} AND N.tipo = 'S'  AND S2.STATUS_NF_SAIDA = 'F' AND S2.status_sefaz NOT IN(3, 101)
                            AND s2.natureza_operacao_id IN(13) AND NI2.CFOP NOT IN('5929')
                            AND MONTH(S.data_saida) = MONTH(S2.data_saida) and YEAR(S.data_saida) = YEAR(S2.DATA_SAIDA)  AND S2.STATUS_SEFAZ NOT IN(3, 101)) as tCMV ,
                    (SELECT  sum(round((((NI2.quantidade * NI2.preco_venda) - NI2.valor_desconto) + NI2.valor_despesas), 2))
                        FROM nf_saida_itens NI2(NOLOCK)
                        INNER JOIN nf_saida S2(NOLOCK) ON(NI2.nf_saida_id = S2.nf_saida_id)
                        INNER JOIN natureza_operacao N(NOLOCK) ON(N.natureza_operacao_id = S2.natureza_operacao_id)
                        WHERE s2.empresa_id = {2} AND S2.STATUS_NF_SAIDA = 'F' AND S2.status_sefaz NOT IN(3, 101)
                            AND NI2.CFOP IN('1202', '1411') 
		                    AND MONTH(S.data_saida) = MONTH(S2.data_saida) and YEAR(S.data_saida) = YEAR(S2.DATA_SAIDA)  AND S2.STATUS_SEFAZ NOT IN(3, 101)) as tDevol,
		            (SELECT sum(CP.valor_pago) FROM conta_pagar_receber CP(NOLOCK)
                           INNER JOIN plano_conta pc(NOLOCK) ON(pc.plano_conta_id = CP.plano_conta_id)
                            WHERE CP.receber_pagar = 'P' AND CP.plano_conta_id NOT IN(143) and
                            CP.empresa_id = {3}  AND CP.data_pagamento is not null AND MONTH(S.data_saida) = MONTH(CP.data_pagamento) and YEAR(S.data_saida) = YEAR(CP.data_pagamento))  as despesas                      
                    FROM nf_saida S(NOLOCK)
                        INNER JOIN natureza_operacao N(NOLOCK) ON(N.natureza_operacao_id = S.natureza_operacao_id)
                        WHERE s.empresa_id =  {4}   AND N.tipo = 'S'  AND S.STATUS_NF_SAIDA = 'F'
                        AND S.data_saida BETWEEN '{5}' AND  '{6}'  AND S.STATUS_SEFAZ NOT IN(3, 101) 
                        GROUP BY MONTH(s.data_saida) , YEAR(s.data_saida)", UteisEmpresa.IdEmpresa, UteisEmpresa.IdEmpresa, UteisEmpresa.IdEmpresa, UteisEmpresa.IdEmpresa, UteisEmpresa.IdEmpresa, dataini, datafim);
            }
            else
            {
                // Same month keys and the same tVenda, tCMV and tDevol subqueries as the other
                // branch. Only despesas changes, here summing valor_debito by data_lancamento
                // month.
                sql = String.Format(@"SELECT MONTH(S.data_saida) AS 'Mes', YEAR(S.data_saida) AS 'ano' ,   
                    (SELECT  sum(round((((NI2.quantidade * NI2.preco_venda) - NI2.valor_desconto) + NI2.valor_despesas), 2))
                        FROM nf_saida_itens NI2(NOLOCK)
                        INNER JOIN nf_saida S2(NOLOCK) ON(NI2.nf_saida_id = S2.nf_saida_id)
                        INNER JOIN natureza_operacao N(NOLOCK) ON(N.natureza_operacao_id = S2.natureza_operacao_id)
                        WHERE s2.empresa_id = {0}  AND N.tipo = 'S'  AND S2.STATUS_NF_SAIDA = 'F' AND S2.status_sefaz NOT IN(3, 101)
                            AND s2.natureza_operacao_id = 13 AND NI2.CFOP NOT IN('5929')
                            AND MONTH(S.data_saida) = MONTH(S2.data_saida) and YEAR(S.data_saida) = YEAR(S2.DATA_SAIDA)  AND S2.STATUS_SEFAZ NOT IN(3, 101)) as tVenda ,
                    (SELECT  sum(round(NI2.valor_custo * NI2.quantidade, 2))
                         FROM nf_saida_itens NI2(NOLOCK)
                         INNER JOIN nf_saida S2(NOLOCK) ON(NI2.nf_saida_id = S2.nf_saida_id)
                        INNER JOIN natureza_operacao N(NOLOCK) ON(N.natureza_operacao_id = S2.natureza_operacao_id)
                         WHERE s2.empresa_id = {1} AND N.tipo = 'S'  AND S2.STATUS_NF_SAIDA = 'F' AND S2.status_sefaz NOT IN(3, 101)
                            AND s2.natureza_operacao_id IN(13) AND NI2.CFOP NOT IN('5929')
                            AND MONTH(S.data_saida) = MONTH(S2.data_saida) and YEAR(S.data_saida) = YEAR(S2.DATA_SAIDA)  AND S2.STATUS_SEFAZ NOT IN(3, 101)) as tCMV ,
                    (SELECT  sum(round((((NI2.quantidade * NI2.preco_venda) - NI2.valor_desconto) + NI2.valor_despesas), 2))
                        FROM nf_saida_itens NI2(NOLOCK)
                        INNER JOIN nf_saida S2(NOLOCK) ON(NI2.nf_saida_id = S2.nf_saida_id)
                        INNER JOIN natureza_operacao N(NOLOCK) ON(N.natureza_operacao_id = S2.natureza_operacao_id)
                        WHERE s2.empresa_id = {2} AND S2.STATUS_NF_SAIDA = 'F' AND S2.status_sefaz NOT IN(3, 101)
                            AND NI2.CFOP IN('1202', '1411') 
		                    AND MONTH(S.data_saida) = MONTH(S2.data_saida) and YEAR(S.data_saida) = YEAR(S2.DATA_SAIDA)  AND S2.STATUS_SEFAZ NOT IN(3, 101)) as tDevol,
                    (SELECT sum(CP.valor_debito)   FROM conta_movimentacao CP(NOLOCK)
                               INNER JOIN plano_conta pc(NOLOCK) ON(pc.plano_conta_id = CP.plano_conta_id)
                               WHERE pc.classificao_conta = 'D' AND CP.plano_conta_id NOT IN(143) 
                               and CP.empresa_id = {3} AND MONTH(S.data_saida) = MONTH(CP.data_lancamento) and YEAR(S.data_saida) = YEAR(CP.data_lancamento))  as despesas
                    FROM nf_saida S(NOLOCK)
                        INNER JOIN natureza_operacao N(NOLOCK) ON(N.natureza_operacao_id = S.natureza_operacao_id)
                        WHERE s.empresa_id =  {4}   AND N.tipo = 'S'  AND S.STATUS_NF_SAIDA = 'F'
                        AND S.data_saida BETWEEN '{5}' AND  '{6}'  AND S.STATUS_SEFAZ NOT IN(3, 101) 
                        GROUP BY MONTH(s.data_saida) , YEAR(s.data_saida)", UteisEmpresa.IdEmpresa, UteisEmpresa.IdEmpresa, UteisEmpresa.IdEmpresa, UteisEmpresa.IdEmpresa, UteisEmpresa.IdEmpresa, dataini, datafim);
            }

            try
            {
                using (SqlConnection Conn = new ConexaoSql().Open())
                {
                    NfSaidaDAO dao = new NfSaidaDAO(Conn);
                    lst = new List<ValviRiaReceitaDespesa>();
                    // RelReceitasDespesasValviRia already returns ValviRiaReceitaDespesa objects.
                    // Each one is copied into a fresh instance only so that cnpj can be added.
                    foreach (ValviRiaReceitaDespesa rel in dao.RelReceitasDespesasValviRia(sql))
                    {
                        ValviRiaReceitaDespesa dash = new ValviRiaReceitaDespesa();
                        dash.ano = rel.ano;
                        dash.cnpj = UteisEmpresa.Cnpj;
                        dash.mes = rel.mes;
                        dash.vendas = rel.vendas;
                        dash.cmv = rel.cmv;
                        dash.devolucoes = rel.devolucoes;
                        dash.despesas = rel.despesas;
                        lst.Add(dash);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return lst;
        }
        #endregion
        #region DASHVENDASANUAL
        /// <summary>
        /// Monthly sales and cost totals for the current company. The default window covers five
        /// years back to today, and carga "1" narrows it to the current month.
        /// </summary>
        public List<ValviRiaVendasAnual> ListaVendaAnual(string carga)
        {
            List<ValviRiaVendasAnual> lst = null;
            string dataini;
            string datafim;

            dataini = Convert.ToString(UteisForms.DataServidor().AddYears(-5).ToShortDateString());
            datafim = Convert.ToString(UteisForms.DataServidor().ToShortDateString());
            if (carga == "1")
            {
                dataini = Convert.ToString(UteisForms.PrimeiroDiaMes(UteisForms.DataServidor()).ToShortDateString());
                datafim = Convert.ToString(UteisForms.DataServidor().ToShortDateString());
            }
            string sql = "";

                // Unlike the revenue query, this aggregates item lines directly in one pass. Sales
                // are rounded per line, but valor_custo and custo_final are summed without
                // rounding. Only outputs with natureza_operacao_id 13 in the window count. Values
                // are concatenated into the text, so dates keep the culture format described
                // above.
                sql = " SELECT MONTH(S.data_saida) AS 'Mes', YEAR(S.data_saida) AS 'ano' ,   sum(round((((NI.quantidade * NI.preco_venda) - NI.valor_desconto) + NI.valor_despesas), 2)) as tVenda ,  Sum(NI.valor_custo * NI.quantidade ) AS valor_custo , Sum(NI.custo_final * NI.quantidade ) AS custo_final  FROM nf_saida_itens NI(NOLOCK)    INNER JOIN nf_saida S(NOLOCK) ON(NI.nf_saida_id = S.nf_saida_id)    INNER JOIN natureza_operacao N(NOLOCK) ON(N.natureza_operacao_id = S.natureza_operacao_id)   LEFT JOIN terminal T(NOLOCK) ON(T.terminal_id = S.terminal_id)  WHERE s.empresa_id = " + UteisEmpresa.IdEmpresa + " AND N.tipo = 'S'  AND S.natureza_operacao_id = 13  AND S.STATUS_NF_SAIDA = 'F' AND  S.status_sefaz NOT IN (3,101)   AND S.data_saida  BETWEEN '" + dataini + "' AND '" + datafim + "'";
                sql = sql + " AND  S.STATUS_SEFAZ NOT IN(3,101) ";
                // Grouping by month and year merges all days of a month into one row. The same
                // month in different years stays separate.
                sql = sql + " GROUP BY MONTH(s.data_saida) , YEAR(s.data_saida)";
            
            try
            {
                using (SqlConnection Conn = new ConexaoSql().Open())
                {
                    NfSaidaDAO dao = new NfSaidaDAO(Conn);
                    lst = new List<ValviRiaVendasAnual>();
                    // Each RelLucroLiquido row maps total_venda to valor_venda, total_custo2 to
                    // custo_final and total_custo to custo_liquido. The choice of column for each
                    // field depends on how RelVendasLucroLiquidoAnualValviRia fills total_custo
                    // and total_custo2.
                    foreach (RelLucroLiquido rel in dao.RelVendasLucroLiquidoAnualValviRia(sql))
                    {
                        ValviRiaVendasAnual dash = new ValviRiaVendasAnual();
                        dash.ano = rel.ano;
                        dash.cnpj = UteisEmpresa.Cnpj;
                        dash.mes = rel.mes;
                        dash.valor_venda = rel.total_venda;
                        dash.custo_final = rel.total_custo2;
                        dash.custo_liquido = rel.total_custo;
                        lst.Add(dash);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return lst;
        }
        #endregion

        #region DASHVENDASFORMASPAGAMENTO
        /// <summary>
        /// Net sales per payment method per month, covering the last 12 months by default or the
        /// current month with carga "1".
        /// </summary>
        public List<ValviRiaVendasFormasPagamento> ListaVendaFormaPagamento(string carga)
        {
            List<ValviRiaVendasFormasPagamento> lst = null;
            string dataini;
            string datafim;

            dataini = Convert.ToString(UteisForms.DataServidor().AddMonths(-12).ToShortDateString());
            datafim = Convert.ToString(UteisForms.DataServidor().ToShortDateString());
            if (carga == "1")
            {
                dataini = Convert.ToString(UteisForms.PrimeiroDiaMes(UteisForms.DataServidor()).ToShortDateString());
                datafim = Convert.ToString(UteisForms.DataServidor().ToShortDateString());
            }
            string sql = "";

            // Each payment is counted net of change, valor - troco, so a payment of 50.00 with
            // 7.50 change adds 42.50. Unlike the sales queries, it has no natureza_operacao_id
            // filter, so every finished output with nature tipo 'S' in the window is included.
            sql = "SELECT MONTH(S.data_saida) AS 'Mes', YEAR(S.data_saida) AS 'ano' ,   F.nome_forma_pagamento , SUM(SP.valor - SP.troco) AS VALOR   FROM nf_saida " +
                        " S (NOLOCK)  INNER JOIN nf_saida_pagamentos SP (NOLOCK) ON (SP.nf_saida_id = S.nf_saida_id)  INNER JOIN forma_pagamento F(NOLOCK) ON(F.forma_pagamento_id = SP.forma_pagamento_id) " +
                        "  INNER JOIN natureza_operacao N (NOLOCK) ON(N.natureza_operacao_id = S.natureza_operacao_id)  WHERE  s.empresa_id = " + UteisEmpresa.IdEmpresa + " AND N.tipo = 'S'  AND  S.STATUS_NF_SAIDA = 'F' AND  S.data_saida  BETWEEN '" + dataini + "' AND '" + datafim + "'";
                sql = sql + " AND  S.STATUS_SEFAZ NOT IN(3,101) ";
                // HAVING drops any method whose monthly net is zero or negative. Rows come ordered
                // by method name only, so months for one method are not in date order.
                sql = sql + " GROUP BY MONTH(s.data_saida) , YEAR(s.data_saida), F.nome_forma_pagamento  HAVING  SUM(SP.valor - SP.troco) > 0 ORDER BY F.nome_forma_pagamento";
            


            try
            {
                using (SqlConnection Conn = new ConexaoSql().Open())
                {
                    NfSaidaDAO dao = new NfSaidaDAO(Conn);
                    lst = new List<ValviRiaVendasFormasPagamento>();
                    foreach (RelVendasFormaPagamentoData rel in dao.RelVendasFormaPagamentoMensal(sql))
                    {
                        ValviRiaVendasFormasPagamento dash = new ValviRiaVendasFormasPagamento();
                        dash.ano = rel.ano;
                        dash.cnpj = UteisEmpresa.Cnpj;
                        dash.mes = rel.mes;
                        dash.valor = rel.valor;
                        dash.forma_pagamento = rel.nome_forma_pagamento;
                        lst.Add(dash);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return lst;
        }
        #endregion
        #region DASHMOVIMENTOCAIXA
        /// <summary>
        /// One row per cash shift, with sales total, cancellations, receipt count and average
        /// ticket. The default window covers the last 31 days, and carga "1" narrows it to today.
        /// </summary>
        public List<ValviRiaMovimentoCaixa> ListaMovimentoCaixa(string carga)
        {
            List<ValviRiaMovimentoCaixa> lst = null;
            string dataini;
            string datafim;

            dataini = Convert.ToString(UteisForms.DataServidor().AddDays(-31).ToShortDateString());
            datafim = Convert.ToString(UteisForms.DataServidor().ToShortDateString());
            if (carga == "1")
            {
                // Only the today-only window changes format with ConexaoSql.SetarConexao. "1"
                // keeps the culture short date, and any other value uses yyyy/MM/dd. The 31-day
                // default always uses the culture short date.
                if (ConexaoSql.SetarConexao == "1")
                {
                    dataini = Convert.ToString(UteisForms.DataServidor().ToShortDateString());
                    datafim = Convert.ToString(UteisForms.DataServidor().ToShortDateString());
                }
                else
                {
                    dataini = string.Format("{0:yyyy/MM/dd}", UteisForms.DataServidor());
                    datafim = string.Format("{0:yyyy/MM/dd}", UteisForms.DataServidor());
                }
            }

            // Only movement types '0' and '5' are summed into valor. totcupons is the count of
            // type '0' minus the count of type '5' for the same shift, so 12 sales and 2
            // cancellations give 10. totcancelados sums only type '5' values, and ISNULL turns an
            // empty sum into 0.00. The operator name comes from login matched on pessoa_id against
            // the shift operator.
            string sql = "select  CT.caixa_turnos_id, CA.data_movimento , CA.terminal_id, TE.nome_terminal ,  LG.nome_login , CT.turno, CT.hora_abertura, CT.hora_fechamento ,   ISNULL((select count(CM2.valor_movimento)  from caixa_movimento CM2 WHERE CM2.Tipo_Movimento = '0' and CM2.caixa_turnos_id = CM.caixa_turnos_id)   -(select count(CM2.valor_movimento)  from caixa_movimento CM2 WHERE CM2.Tipo_Movimento = '5' and CM2.caixa_turnos_id = CM.caixa_turnos_id), 0) as totcupons ,   ISNULL((select sum(CM2.valor_movimento)  from caixa_movimento CM2 WHERE CM2.Tipo_Movimento = '5' and CM2.caixa_turnos_id = CM.caixa_turnos_id), 0.00) as totcancelados ,  sum(CM.valor_movimento) as valor, CA.data_fechamento   from caixa_movimento CM INNER JOIN caixa_turnos CT(NOLOCK) ON(CT.caixa_turnos_id = CM.caixa_turnos_id) INNER JOIN caixa_abertura_fechamento CA (NOLOCK)ON(CT.caixa_abertura_fechamento_id = CA.caixa_abertura_fechamento_id) INNER JOIN login LG(NOLOCK) ON(CT.operador_id = LG.pessoa_id) INNER JOIN terminal TE(NOLOCK) ON(CA.terminal_id = TE.terminal_id) WHERE CA.empresa_id = " + UteisEmpresa.IdEmpresa + " and     ( CM.Tipo_Movimento = '0'  OR CM.Tipo_Movimento = '5' ) and CA.data_movimento BETWEEN '" + dataini + "' AND '" + datafim + "' group by CT.caixa_turnos_id, CA.terminal_id, TE.nome_terminal, CM.caixa_turnos_id, LG.nome_login, CT.turno, CT.hora_abertura, CT.hora_fechamento  , CA.data_movimento , CA.data_fechamento ORDER BY CA.data_movimento";

            try
            {
                using (SqlConnection Conn = new ConexaoSql().Open())
                {
                    CaixaTurnosDAO dao = new CaixaTurnosDAO(Conn);
                    lst = new List<ValviRiaMovimentoCaixa>();
                    foreach (CaixaTurnos rel in dao.ListaMovimentoCaixaValviRia(sql))
                    {
                        ValviRiaMovimentoCaixa dash = new ValviRiaMovimentoCaixa();
                        dash.turno_id = rel.IdCaixaTurnos;
                        dash.turno = rel.Turno;
                        dash.cnpj = UteisEmpresa.Cnpj;
                        dash.operador = rel.NomeOperador;
                        dash.valor = rel.total_caixa;
                        // The sign of the cancellation sum is flipped for export, so -15.00 is
                        // reported as 15.00 and a positive sum becomes negative.
                        dash.total_cancelado = rel.total_cancelamento * -1;
                        dash.terminal_id = rel.IdTerminal;
                        dash.nome_terminal = rel.NomeTerminal;
                        dash.quantidade_cupons = rel.total_cupons;
                        // Both dates are converted with the default ToString, so the text follows
                        // the current culture and includes the time part.
                        dash.data_movimento = rel.data_movimento.ToString();
                        dash.data_encerramento = rel.data_fechamento.ToString();
                        // Hour text longer than 8 characters keeps only its first 8, so
                        // "08:15:30.1234567" becomes "08:15:30". Shorter text passes through
                        // unchanged.
                        if (rel.HoraAbertura.ToString().Length > 8) { dash.hora_abertura = rel.HoraAbertura.ToString().Substring(0, 8); } else { dash.hora_abertura = rel.HoraAbertura.ToString(); }
                        if (rel.HoraFechamento.ToString().Length > 8) { dash.hora_fechamento = rel.HoraFechamento.ToString().Substring(0, 8); } else { dash.hora_fechamento = rel.HoraFechamento.ToString(); }
                        // The average ticket is computed only when both total and receipt count
                        // are positive, for example 500 / 20 = 25. Otherwise it is set to 0, which
                        // also avoids dividing by a zero count.
                        if (rel.total_caixa > 0 && rel.total_cupons > 0) { dash.ticket_medio = (rel.total_caixa / rel.total_cupons); } else { dash.ticket_medio = 0; }
                        lst.Add(dash);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return lst;
        }
        #endregion


        #region DASHMOVIMENTOCAIXADETALHES
        /// <summary>
        /// Per-shift totals broken down by movement type, using the same window and date-format
        /// rules as ListaMovimentoCaixa.
        /// </summary>
        public List<ValviRiaMovimentoCaixaDetalhes> ListaMovimentoCaixaDetalhes(string carga)
        {
            List<ValviRiaMovimentoCaixaDetalhes> lst = null;
            string dataini;
            string datafim;

            dataini = Convert.ToString(UteisForms.DataServidor().AddDays(-31).ToShortDateString());
            datafim = Convert.ToString(UteisForms.DataServidor().ToShortDateString());
            if (carga == "1")
            {
                if (ConexaoSql.SetarConexao == "1")
                {
                    dataini = Convert.ToString(UteisForms.DataServidor().ToShortDateString());
                    datafim = Convert.ToString(UteisForms.DataServidor().ToShortDateString());
                }
                else
                {
                    dataini = string.Format("{0:yyyy/MM/dd}", UteisForms.DataServidor());
                    datafim = string.Format("{0:yyyy/MM/dd}", UteisForms.DataServidor());
                }
            }

            // The CASE turns movement codes 0 to 11 into labels, and any other code gets a NULL
            // label. SQL Server does not accept select-list aliases in GROUP BY, so the
            // tipo_movimento there is the source column, and each code forms its own group.
            string sql = " SELECT CT.caixa_turnos_id, CA.terminal_id, tipo_movimento =  CASE CM.tipo_movimento            WHEN 0 THEN 'VENDA BRUTA' " +
                         "            WHEN 1 THEN 'SUPRIMENTO' " +
                         "            WHEN 2 THEN 'FUNDO DE CAIXA'" +
                         "            WHEN 3 THEN 'SANGRIA'" +
                         "           WHEN 4 THEN 'RECEBIMENTO'" +
                         "           WHEN 5 THEN 'CANCELAMENTONF'" +
                         "           WHEN 6 THEN 'VALE FUNCIONÁRIO'" +
                         "           WHEN 7 THEN 'CORBAN'" +
                         "           WHEN 8 THEN 'RECARGA'" +
                         "           WHEN 9 THEN 'CARTAO SMART'" +
                         "           WHEN 10 THEN 'DEVOLUÇÃO'" +
                         "           WHEN 11 THEN 'VALE CREDITO'" +
                         "    END ,   SUM(CM.valor_movimento) AS valor  FROM caixa_movimento CM (nolock)  INNER JOIN caixa_turnos CT(NOLOCK) ON(CT.caixa_turnos_id = CM.caixa_turnos_id)  INNER JOIN caixa_abertura_fechamento CA (NOLOCK)ON(CT.caixa_abertura_fechamento_id = CA.caixa_abertura_fechamento_id)  WHERE  CA.empresa_id = " + UteisEmpresa.IdEmpresa + " and  CA.data_movimento BETWEEN '" + dataini + "' AND '" + datafim + "'   GROUP BY CT.caixa_turnos_id, CA.terminal_id, tipo_movimento ";


            try
            {
                using (SqlConnection Conn = new ConexaoSql().Open())
                {
                    CaixaTurnosDAO dao = new CaixaTurnosDAO(Conn);
                    lst = new List<ValviRiaMovimentoCaixaDetalhes>();
                    // ListaMovimentoCaixaDetalhesValviRia returns CaixaMovimento objects whose
                    // Observacao carries the CASE label. That label becomes the row description.
                    foreach (CaixaMovimento rel in dao.ListaMovimentoCaixaDetalhesValviRia(sql))
                    {
                        ValviRiaMovimentoCaixaDetalhes dash = new ValviRiaMovimentoCaixaDetalhes();
                        dash.turno_id = rel.IdCaixaTurnos;
                        dash.terminal_id = rel.IdTerminal;
                        dash.cnpj = UteisEmpresa.Cnpj;
                        dash.descricao = rel.Observacao;
                        dash.valor = rel.Valor;
                        lst.Add(dash);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return lst;
        }
        #endregion

        #region DASHMOVIMENTOCAIXAPAGAMENTOS
        /// <summary>
        /// Per shift and payment method: sales from caixa_forma_pagamentos, plus receipts (type
        /// '4') and returns (type '10') from caixa_movimento. Window and date format follow the
        /// same rules as the other cash lists.
        /// </summary>
        public List<ValviRiaMovimentoCaixaPagamentos> ListaMovimentoCaixaPagamentos(string carga)
        {
            List<ValviRiaMovimentoCaixaPagamentos> lst = null;
            string dataini;
            string datafim;

            dataini = Convert.ToString(UteisForms.DataServidor().AddDays(-31).ToShortDateString());
            datafim = Convert.ToString(UteisForms.DataServidor().ToShortDateString());
            if (carga == "1")
            {
                if (ConexaoSql.SetarConexao == "1")
                {
                    dataini = Convert.ToString(UteisForms.DataServidor().ToShortDateString());
                    datafim = Convert.ToString(UteisForms.DataServidor().ToShortDateString());
                }
                else
                {
                    dataini = string.Format("{0:yyyy/MM/dd}", UteisForms.DataServidor());
                    datafim = string.Format("{0:yyyy/MM/dd}", UteisForms.DataServidor());
                }
            }

            // Each value is a correlated subquery keyed by both shift and payment method, each
            // wrapped in ISNULL so that a missing sum reads as 0. The outer query only supplies
            // the distinct terminal, shift and method combinations found in caixa_forma_pagamentos
            // within the window.
            string sql = @"SELECT  CA.terminal_id, CP.caixa_turnos_id , FP.nome_forma_pagamento ,   ISNULL((SELECT SUM(CP1.valor_forma_pagamentos) AS valor  FROM caixa_forma_pagamentos CP1  where CP1.caixa_turnos_id = CP.caixa_turnos_id  and cp1.forma_pagamento_id = fp.forma_pagamento_id),0) as ValorVenda,  ISNULL((SELECT SUM(CP2.valor_movimento) AS valor  FROM caixa_movimento CP2  where CP2.tipo_movimento = '4' AND CP2.caixa_turnos_id = CP.caixa_turnos_id   and cp2.forma_pagamento_id = fp.forma_pagamento_id),0) as ValorRec,  ISNULL((SELECT SUM(CP2.valor_movimento) AS valor  FROM caixa_movimento CP2  where CP2.tipo_movimento = '10' AND CP2.caixa_turnos_id = CP.caixa_turnos_id   and cp2.forma_pagamento_id = fp.forma_pagamento_id),0) as ValorDev   FROM caixa_forma_pagamentos CP(NOLOCK)  INNER JOIN caixa_turnos CT(NOLOCK) ON(CT.caixa_turnos_id = CP.caixa_turnos_id)  INNER JOIN caixa_abertura_fechamento CA(NOLOCK)ON(CT.caixa_abertura_fechamento_id = CA.caixa_abertura_fechamento_id)  INNER JOIN forma_pagamento FP(NOLOCK) ON(CP.forma_pagamento_id = FP.forma_pagamento_id)  WHERE   CA.empresa_id = " + UteisEmpresa.IdEmpresa + " and  CA.data_movimento BETWEEN '" + dataini + "' AND '" + datafim + "'   GROUP BY  CA.terminal_id, CP.caixa_turnos_id , fp.forma_pagamento_id, FP.nome_forma_pagamento ";


            try
            {
                using (SqlConnection Conn = new ConexaoSql().Open())
                {
                    CaixaTurnosDAO dao = new CaixaTurnosDAO(Conn);
                    lst = new List<ValviRiaMovimentoCaixaPagamentos>();
                    // The DAO already returns ValviRiaMovimentoCaixaPagamentos objects. The copy
                    // adds cnpj and carries over method, sales and receipts.
                    foreach (ValviRiaMovimentoCaixaPagamentos rel in dao.ListaMovimentoCaixaPagamentosValviRia(sql))
                    {
                        ValviRiaMovimentoCaixaPagamentos dash = new ValviRiaMovimentoCaixaPagamentos();
                        dash.turno_id = rel.turno_id;
                        dash.terminal_id = rel.terminal_id;
                        dash.cnpj = UteisEmpresa.Cnpj;
                        dash.forma_pagamento = rel.forma_pagamento;
                        dash.vendas = rel.vendas;
                        dash.recebimentos = rel.recebimentos;
                        lst.Add(dash);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return lst;
        }
        #endregion

        #region DASHCONTAPAGAR
        /// <summary>
        /// Open entries (data_pagamento null) in conta_pagar_receber whose due date falls between
        /// 365 days before and 365 days after the server date. There is no carga switch here.
        /// </summary>
        public List<ValviRiaContaPagar> ListaContaPagar()
        {
            List<ValviRiaContaPagar> lst = null;
            string dataini;
            string datafim;

            dataini = Convert.ToString(UteisForms.DataServidor().AddDays(-365).ToShortDateString());
            datafim = Convert.ToString(UteisForms.DataServidor().AddDays(365).ToShortDateString());

            // The query has no filter on receber_pagar, so every open entry of the company in the
            // window is returned, together with the name of its linked person.
            string sql = " SELECT C.numero_documento , C.tipo, P.nome_pessoa , C.data_vencimento , C.valor   FROM conta_pagar_receber C" +
                        "  (NOLOCK)     INNER JOIN pessoa P(NOLOCK) ON(P.pessoa_id = C.pessoa_id)  WHERE C.data_pagamento is null and  C.empresa_id = " + UteisEmpresa.IdEmpresa + " and  C.data_vencimento BETWEEN '" + dataini + "' AND '" + datafim + "' ";


            try
            {
                using (SqlConnection Conn = new ConexaoSql().Open())
                {
                    ContaPagarReceberDAO dao = new ContaPagarReceberDAO(Conn);
                    lst = new List<ValviRiaContaPagar>();
                    foreach (ContaPagarReceber rel in dao.ListaContaPagarReceberValviRia(sql))
                    {
                        ValviRiaContaPagar dash = new ValviRiaContaPagar();
                        // The document number and person name are passed through
                        // UteisForms.removeCaracteresEspeciais. The due date is exported with the
                        // default culture ToString.
                        dash.numero_doc = UteisForms.removeCaracteresEspeciais(rel.numero_documento);
                        dash.fornecedor = UteisForms.removeCaracteresEspeciais(rel.nome_pessoa);
                        dash.cnpj = UteisEmpresa.Cnpj;
                        dash.tipo_doc = rel.tipo;
                        dash.valor = rel.valor;
                        dash.vencimento = rel.data_vencimento.ToString();
                        lst.Add(dash);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return lst;
        }
        #endregion

        #region DASHTOP10_QUANTIDADE
        /// <summary>
        /// Best-selling products by quantity over the last 30 days of finished outputs with
        /// natureza_operacao_id 13.
        /// </summary>
        public List<ValviRiaprodutosTop10Quantidade> ListaProdutosTOP10Quantidade()
        {
            List<ValviRiaprodutosTop10Quantidade> lst = null;
            string dataini;
            string datafim;

            // Plain ToString keeps the time of day, so the window runs from exactly 30 days before
            // the current server moment up to that moment, not from midnight.
            dataini = UteisForms.DataServidor().AddDays(-30).ToString();
            datafim = UteisForms.DataServidor().ToString();

            // TOP 20 caps the result at 20 product rows. Grouping is by EAN and name together, so
            // the same EAN under two names forms two rows.
            string sql = " select top 20 p.ean_principal, p.nome_produto, sum(i.quantidade) as quantidade,  sum(round((((I.quantidade * I.preco_venda) - I.valor_desconto) + I.valor_despesas), 2)) as tVenda " +
                         " from nf_saida (nolock)S INNER JOIN nf_saida_itens(NOLOCK) I ON s.nf_saida_id = I.nf_saida_id  INNER JOIN PRODUTO(NOLOCK) P ON I.produto_id = p.produto_id " +
                         " INNER JOIN unidade_medida(NOLOCK) U ON U.unidade_medida_id = I.unidademedida_id" +
                         "  INNER JOIN natureza_operacao N (NOLOCK) ON  (N.natureza_operacao_id = S.natureza_operacao_id) " +
                         " where S.natureza_operacao_id = 13 AND  S.empresa_id = " + UteisEmpresa.IdEmpresa + " AND S.status_nf_saida = 'F'  AND  S.status_sefaz NOT IN (3,101) " +
                         "  and N.tipo = 'S' " +
                         "  AND S.data_saida BETWEEN '" + dataini + "' AND '" + datafim + "' group by p.ean_principal, p.nome_produto ";

            
              // The ORDER BY is added after the GROUP BY so that TOP keeps the rows with the
              // largest summed quantity.
              sql = sql + " order by sum(i.quantidade) DESC ";
            
            try
            {
                using (SqlConnection Conn = new ConexaoSql().Open())
                {
                    NfSaidaDAO dao = new NfSaidaDAO(Conn);
                    lst = new List<ValviRiaprodutosTop10Quantidade>();
                    // RelCurvaABCProdutoTop10 reads the four selected columns into CurvaABC
                    // objects. The same reader serves the quantity, value and group rankings.
                    foreach (CurvaABC rel in dao.RelCurvaABCProdutoTop10(sql))
                    {
                        ValviRiaprodutosTop10Quantidade dash = new ValviRiaprodutosTop10Quantidade();
                        dash.cnpj = UteisEmpresa.Cnpj;
                        dash.codigo = rel.ean;
                        dash.descricao = UteisForms.removeCaracteresEspeciais(rel.nome);
                        dash.quantidade = rel.quantidade;
                        dash.preco = rel.total_venda;
                        lst.Add(dash);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return lst;
        }
        #endregion

        #region PRODUTOTRIBUTACAO
        /// <summary>
        /// Tax setup of every active product (inativo 'N', produto_uso 'N') that has a cost row for
        /// the current company, joined to its ICMS rate and PIS/COFINS type.
        /// </summary>
        public List<ValviRiaProdutoTributacao> ListaProdutosTributacao()
        {
            List<ValviRiaProdutoTributacao> lst = null;

            string sql = "SELECT P.produto_id , P.ean_principal , P.NCM, P.CEST, P.nome_produto , AL.cod_aliquota_ecf, " +
                " E.nome_tipo, PC.cod_natureza_receita, P.cbenef, P.cod_ajuste_cbenef, AL.ICMS, AL.reducao_base_calculo " +
                    " FROM produto P(NOLOCK) " +
                        " INNER JOIN PRODUTO_CUSTO PC (NOLOCK)ON(PC.produto_id = P.produto_id) " +
                        " INNER JOIN aliquota_ecf AL (NOLOCK)ON(AL.aliquota_ecf_id = PC.aliquota_ecf_id) " +
                        " INNER JOIN tipo_piscofins E(NOLOCK) ON(E.tipo_piscofins_id = PC.tipo_piscofins_id) " +
                        " WHERE PC.empresa_id = " + UteisEmpresa.IdEmpresa + " AND P.produto_uso = 'N' AND P.inativo = 'N'";


            try
            {
                using (SqlConnection Conn = new ConexaoSql().Open())
                {
                    ProdutoDAO dao = new ProdutoDAO(Conn);
                    lst = new List<ValviRiaProdutoTributacao>();
                    foreach (ProdutoRelatorio rel in dao.RelatorioProdutoTributacaoNuvem(sql))
                    {
                        ValviRiaProdutoTributacao dash = new ValviRiaProdutoTributacao();
                        dash.cnpj = UteisEmpresa.Cnpj;
                        dash.produto_id = rel.IdProduto;
                        dash.ean = rel.EanPrincipal;
                        dash.cod_natureza_receita = rel.CodNaturezaReceita;
                        dash.cest = rel.Cest;
                        dash.ncm = rel.Ncm;
                        dash.cbenef = rel.Cbenef;
                        dash.motivo_cbenef = rel.codCbenef;
                        // Only the codes "II", "NN" and "FF" map to specific labels. Every other
                        // value, including null or a rate code, is labelled "TRIB".
                        if (rel.AliquotaICMS == "II") { dash.tipo_aliquota_icms = "ISENTO"; } else
                        if (rel.AliquotaICMS == "NN") { dash.tipo_aliquota_icms = "NÃO TRIB"; } else
                        if (rel.AliquotaICMS == "FF") { dash.tipo_aliquota_icms = "ST"; }
                        else { dash.tipo_aliquota_icms = "TRIB";}
                        dash.tipo_pis_cofins = rel.AliquotaPisCofins;
                        dash.nome_produto = UteisForms.removeCaracteresEspeciais(rel.Descricao);
                        dash.percentual_icms = rel.percentual_icms;
                        dash.reducao_base_icms = rel.reducao_base_icms;
                        
                        lst.Add(dash);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return lst;
        }
        #endregion
        #region DASHTOP10_VALOR
        /// <summary>
        /// Products ranked by sales value over the last 30 days, using the same filters and
        /// time-of-day window as the quantity ranking.
        /// </summary>
        public List<ValviRiaprodutosTop10Valor> ListaProdutosTOP10Valor()
        {
            List<ValviRiaprodutosTop10Valor> lst = null;
            string dataini;
            string datafim;

            dataini = UteisForms.DataServidor().AddDays(-30).ToString();
            datafim = UteisForms.DataServidor().ToString();

            string sql = " select top 20 p.ean_principal, p.nome_produto, sum(i.quantidade) as quantidade,   sum(round((((I.quantidade * I.preco_venda) - I.valor_desconto) + I.valor_despesas), 2)) as tVenda  from nf_saida (nolock)S INNER JOIN nf_saida_itens(NOLOCK) I ON s.nf_saida_id = I.nf_saida_id  INNER JOIN PRODUTO(NOLOCK) P ON I.produto_id = p.produto_id  INNER JOIN unidade_medida(NOLOCK) U ON U.unidade_medida_id = I.unidademedida_id  INNER JOIN natureza_operacao N (NOLOCK) ON  (N.natureza_operacao_id = S.natureza_operacao_id)  where S.natureza_operacao_id = 13 AND  S.empresa_id = " + UteisEmpresa.IdEmpresa + " AND S.status_nf_saida = 'F'  AND  S.status_sefaz NOT IN (3,101)   and N.tipo = 'S'   AND S.data_saida BETWEEN '" + dataini + "' AND '" + datafim + "' group by      p.ean_principal, p.nome_produto ";

            
            // Sorting repeats the tVenda expression in full, so the ranking follows the rounded
            // line totals.
            sql = sql + " order by sum(round((((I.quantidade * I.preco_venda) - I.valor_desconto) + I.valor_despesas), 2)) DESC ";
            
            try
            {
                using (SqlConnection Conn = new ConexaoSql().Open())
                {
                    NfSaidaDAO dao = new NfSaidaDAO(Conn);
                    lst = new List<ValviRiaprodutosTop10Valor>();
                    foreach (CurvaABC rel in dao.RelCurvaABCProdutoTop10(sql))
                    {
                        ValviRiaprodutosTop10Valor dash = new ValviRiaprodutosTop10Valor();
                        dash.cnpj = UteisEmpresa.Cnpj;
                        dash.codigo = rel.ean;
                        dash.descricao = UteisForms.removeCaracteresEspeciais(rel.nome);
                        // The unit price is the average over the period, total divided by
                        // quantity, so 90.00 over 6 units gives 15.00.
                        dash.preco = rel.total_venda / rel.quantidade;
                        dash.valor = rel.total_venda;
                        lst.Add(dash);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return lst;
        }
        #endregion

        #region DASHTOP10_GRUPOS
        /// <summary>
        /// Product groups ranked by sales value over the last 30 days, using the same output
        /// filters as the product rankings.
        /// </summary>
        public List<ValviRiaGruposTop10> ListaGruposTOP10Valor()
        {
            List<ValviRiaGruposTop10> lst = null;
            string dataini;
            string datafim;

            dataini = UteisForms.DataServidor().AddDays(-30).ToString();
            datafim = UteisForms.DataServidor().ToString();

            // The constant ' ' column fills the code slot of the row shape that
            // RelCurvaABCProdutoTop10 reads, so the group name arrives in the name field. Products
            // without a matching group row are dropped by the inner join.
            string sql = " select  top 20 ' ' as cod, g.nome_grupo, sum(i.quantidade) as quantidade,  sum(round((((I.quantidade * I.preco_venda) - I.valor_desconto) + I.valor_despesas), 2)) as tVenda  from nf_saida (nolock)S  INNER JOIN nf_saida_itens(NOLOCK) I ON s.nf_saida_id = I.nf_saida_id  INNER JOIN PRODUTO(NOLOCK) P ON I.produto_id = p.produto_id  INNER JOIN GRUPO(NOLOCK) G ON G.grupo_id = p.grupo_id  INNER JOIN natureza_operacao N (NOLOCK) ON  (N.natureza_operacao_id = S.natureza_operacao_id)  where S.natureza_operacao_id = 13 AND  S.empresa_id = " + UteisEmpresa.IdEmpresa + " AND S.status_nf_saida = 'F'  AND  S.status_sefaz NOT IN (3,101)   and N.tipo = 'S'   AND S.data_saida BETWEEN '" + dataini + "' AND '" + datafim + "' group by     g.nome_grupo order by sum(round((((I.quantidade * I.preco_venda) - I.valor_desconto) + I.valor_despesas), 2)) DESC ";

            try
            {
                using (SqlConnection Conn = new ConexaoSql().Open())
                {
                    NfSaidaDAO dao = new NfSaidaDAO(Conn);
                    lst = new List<ValviRiaGruposTop10>();
                    foreach (CurvaABC rel in dao.RelCurvaABCProdutoTop10(sql))
                    {
                        ValviRiaGruposTop10 dash = new ValviRiaGruposTop10();
                        dash.cnpj = UteisEmpresa.Cnpj;
                        // rel.nome holds the group name here, and it is passed through
                        // UteisForms.removeCaracteresEspeciais like the product names.
                        dash.grupo = UteisForms.removeCaracteresEspeciais(rel.nome);
                        dash.valor = rel.total_venda;
                        dash.quantidade = rel.quantidade;
                        lst.Add(dash);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return lst;
        }
        #endregion

    }
}
