/*
 * Read-only data source for reprinting a cash-register shift closing: each method takes a shift id
 * and returns a loaded object, a number or a DataTable for the report. The IBLL members are stubs
 * that return false or null, so this class never saves, deletes or looks up records through that
 * interface. Object and total loaders open a ConexaoSql connection per call, call a DAO, and on
 * error show a message box and return a default instead of throwing. Most DataTable methods build
 * SQL with the id concatenated and run it through UteisForms.getDataTable, while the table-account
 * reports go through ConsultaTurno with the id as a typed parameter.
 */
using DAO;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using DB;
using POJOS;
using UTEIS;

namespace BLL
{
    public class ReimprimeFechamentoTurnoBll : IBLL<POJOS.CaixaAberturaFechamento>
    {
        public void Dispose()
        {
        }

        /// <summary>
        /// Stub: nothing is deleted and the result is always false.
        /// </summary>
        public bool ExcluirRegistro(POJOS.CaixaAberturaFechamento model, string NomeForm)
        {
            return false;
        }

        /// <summary>
        /// Stub: always null, whatever Id is passed.
        /// </summary>
        public POJOS.CaixaAberturaFechamento LocalizarRegistro(string Id)
        {
            return null;
        }

        /// <summary>
        /// Stub: nothing is written and the result is always false.
        /// </summary>
        public bool SalvarRegistro(POJOS.CaixaAberturaFechamento model, string _acao, System.Windows.Forms.Form Form, string NomeForm)
        {
            return false;
        }

        /// <summary>
        /// Always false, so any generic save flow that relies on this validation stops here.
        /// </summary>
        public bool ValidaSalvar(POJOS.CaixaAberturaFechamento model, System.Windows.Forms.Form Form)
        {
            return false;
        }

        /// <summary>
        /// Returns the DAO's DadosCaixa result for the shift. If opening the connection or the
        /// query throws, the error text is shown in a message box and null is returned, so callers
        /// must handle null.
        /// </summary>
        public POJOS.CaixaAberturaFechamento CarregaDadosCaixa(int IdTurno) 
        {
            POJOS.CaixaAberturaFechamento retorno = null;
            try
            {
                ConexaoSql conSQL = new ConexaoSql();
                using (System.Data.SqlClient.SqlConnection conexao = conSQL.Open())
                {
                    CaixaAberturaFechamentoDAO dao = new CaixaAberturaFechamentoDAO(conexao);

                    retorno = dao.DadosCaixa(IdTurno);

                    conSQL.Close();
                }
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(" Erro :: " + e.Message);
            }

            return retorno;
        }

        /// <summary>
        /// True only when the DAO returns a turn whose sincronizado is exactly "S". A null turn,
        /// any other value such as "s" or "N", or an exception (after its message box) all give
        /// false.
        /// </summary>
        public bool VerficarConferencia(int IdTurno)
        {
            Boolean retorno = false;

            POJOS.CaixaTurnos caixa = null;
            try
            {
                ConexaoSql conSQL = new ConexaoSql();
                using (System.Data.SqlClient.SqlConnection conexao = conSQL.Open())
                {
                    caixa = new CaixaTurnosDAO(conexao).VerificarConferencia(IdTurno);

                    if (caixa != null)
                    {
                        if (caixa.sincronizado == "S")
                        {
                            retorno = true;
                        }
                        else
                        {
                            retorno = false;
                        }
                    }
                    else
                    {
                        retorno = false;
                    }
                }
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(" Erro :: " + e.Message);
            }

            return retorno;
        }

        /// <summary>
        /// Returns sales movements (tipo_movimento 0) of the shift that match an nf_saida row by
        /// number, series and model. The INNER JOIN drops sales with no matching note, and rows
        /// come oldest first by data_cadastro.
        /// </summary>
        public DataTable CarregaNotasFiscais(int IdTurno)
        {
            return UteisForms.getDataTable(" select a.caixa_movimento_id, a.nf_saida_id, b.numero_nota,  b.serie, a.valor_movimento, a.data_cadastro  " +
                                           " from caixa_movimento a (nolock)  INNER JOIN nf_saida b(nolock) on b.numero_nota = a.numero_nota and b.serie = a.serie and b.modelo = a.modelo " +
                                           " where a.tipo_movimento = 0 and a.caixa_turnos_id =  " + IdTurno.ToString() + "  ORDER BY  a.data_cadastro ");
        }

        /// <summary>
        /// Returns every movement of the shift, with tipo_movimento turned into a label for codes 0
        /// to 9. Codes 10 or 11 come back NULL because this CASE has no ELSE. The LEFT JOIN keeps
        /// movements without a note, leaving numero_nota and serie NULL.
        /// </summary>
        public DataTable CarregaMovimento(int IdTurno)
        {
            return UteisForms.getDataTable(" select a.caixa_movimento_id, " +
                                           "  CASE a.tipo_movimento           " +
                                           "  WHEN 0 THEN 'VENDA BRUTA'             " +
                                           "  WHEN 1 THEN 'SUPRIMENTO'             " +
                                           "  WHEN 2 THEN 'FUNDO DE CAIXA'            " +
                                           "  WHEN 3 THEN 'SANGRIA'           " +
                                           "  WHEN 4 THEN 'RECEBIMENTO'           " +
                                           "  WHEN 5 THEN 'CANCELAMENTONF'           " +
                                           "  WHEN 6 THEN 'VALE FUNCIONÁRIO'           " +
                                           "  WHEN 7 THEN 'CORBAN'           " +
                                           "  WHEN 8 THEN 'RECARGA'           " +
                                           "  WHEN 9 THEN 'CARTAO SMART'    END tipo_movimento,  "+
                                           "  a.nf_saida_id, b.numero_nota, b.serie, a.valor_movimento, a.data_cadastro , a.observacao " +
                                           " from caixa_movimento a (nolock)  LEFT JOIN nf_saida b(nolock) on b.numero_nota = a.numero_nota and b.serie = a.serie and b.modelo = a.modelo  " +
                                           " where  a.caixa_turnos_id =  " + IdTurno.ToString() + "  ORDER BY  a.data_cadastro ");
        }

        /// <summary>
        /// When the DAO call throws, this shows the error and returns 0, so a caller cannot tell a
        /// failure from a zero balance.
        /// </summary>
        public decimal RetornaSaldoPorOperacaoFormaPagamento(int IdTurno, int IdOperacao, int IdForma)
        {
            decimal retorno = 0;
            try
            {
                ConexaoSql conSQL = new ConexaoSql();
                using (System.Data.SqlClient.SqlConnection conexao = conSQL.Open())
                {
                    retorno = new CaixaMovimentoDAO(conexao).RetornaSaldoOperacaoPorFormaPagamento(IdTurno,IdOperacao,IdForma);
                }
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(" Erro :: " + e.Message);
            }

            return retorno;
        }

        /// <summary>
        /// When ConfigFrenteCaixa.Tipo_ConexaoBanco is 2, the static ConexaoSql.SetarConexao is set
        /// to "2" before connecting and stays that way after a successful call. The result starts
        /// as the type's default and stays so on error.
        /// </summary>
        public POJOS.CaixaFechamento RetornaTotalVendaFormaPagamento(int IdTurno, int IdForma)
        {
            POJOS.CaixaFechamento retorno = default(POJOS.CaixaFechamento);
            try
            {
                if (POJOS.ConfigFrenteCaixa.Tipo_ConexaoBanco == 2)
                {
                    ConexaoSql.SetarConexao = "2";
                }

                ConexaoSql conSQL = new ConexaoSql();
                using (System.Data.SqlClient.SqlConnection conexao = conSQL.Open())
                {

                    retorno = new CaixaMovimentoDAO(conexao).RetornaTotalVendaPorFormaPagamento(IdTurno, IdForma);
                }
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(" Erro :: " + e.Message);

                // On failure the shared setting is reset from Tipo_ConexaoBanco: "2" when it is 2,
                // and "1" for any other value such as 1 or 3.
                if (POJOS.ConfigFrenteCaixa.Tipo_ConexaoBanco == 2)
                {
                    ConexaoSql.SetarConexao = "2";
                }
                else
                {
                    ConexaoSql.SetarConexao = "1";
                }

            }
            return retorno;
        }

        /// <summary>
        /// Returns the DAO's shift balance, or 0 after a message box if anything throws.
        /// </summary>
        public decimal SaldoCaixa(int IdTurno)
        {
            decimal retorno = 0;
            try
            {
                ConexaoSql conSQL = new ConexaoSql();
                using (System.Data.SqlClient.SqlConnection conexao = conSQL.Open())
                {
                    retorno = new CaixaMovimentoDAO(conexao).RetornaSaldoCaixaTurno(IdTurno);
                }
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(" Erro :: " + e.Message);
            }

            return retorno;
        }

        /// <summary>
        /// Complement of CarregaNotasFiscais: returns movements other than sales (tipo_movimento
        /// &lt;&gt; 0) with their payment method name. The INNER JOIN on forma_pagamento drops
        /// movements whose forma_pagamento_id has no match, including NULL.
        /// </summary>
        public DataTable CarregaOperacoes(int IdTurno)
        {
            return UteisForms.getDataTable(" select a.caixa_movimento_id, " +
                                           "  CASE a.tipo_movimento           " +
                                           "  WHEN 0 THEN 'VENDA BRUTA'             " +
                                           "  WHEN 1 THEN 'SUPRIMENTO'             " +
                                           "  WHEN 2 THEN 'FUNDO DE CAIXA'            " +
                                           "  WHEN 3 THEN 'SANGRIA'           " +
                                           "  WHEN 4 THEN 'RECEBIMENTO'           " +
                                           "  WHEN 5 THEN 'CANCELAMENTONF'           " +
                                           "  WHEN 6 THEN 'VALE FUNCIONÁRIO'           " +
                                           "  WHEN 7 THEN 'CORBAN'           " +
                                           "  WHEN 8 THEN 'RECARGA'           " +
                                           "  WHEN 9 THEN 'CARTAO SMART'    END tipo_movimento,  " +
                                           "  a.valor_movimento, a.data_cadastro , c.nome_forma_pagamento,  a.observacao   " +
                                           " from caixa_movimento a (nolock)  INNER JOIN forma_pagamento c(nolock) on c.forma_pagamento_id = a.forma_pagamento_id " +
                                           " where a.tipo_movimento <> 0 and a.caixa_turnos_id =  " + IdTurno.ToString() + "  ORDER BY  a.data_cadastro ");
        }

        /// <summary>
        /// diferenca is valor_conferido minus valor_movimento, so counting 95.00 against 100.00
        /// recorded gives -5.00. It is NULL if either value is NULL, and rows are ordered by
        /// totalizador.
        /// </summary>
        public DataTable CarregaConferencia(int IdTurno)
        {
            return UteisForms.getDataTable(" select caixa_fechamento_id, totalizador, valor_movimento, valor_conferido, ( valor_conferido - valor_movimento) as diferenca  " +
                                           " from caixa_fechamento (nolock)  where caixa_turnos_id =  " + IdTurno.ToString() + "  ORDER BY  totalizador ");
        }

        /// <summary>
        /// Returns one row per payment entry of the shift. The LEFT JOIN keeps entries whose
        /// caixa_movimento_id has no movement, with the B columns NULL.
        /// </summary>
        public DataTable CarregaFormaPagamentoAnalitico(int IdTurno)
        {
            return UteisForms.getDataTable(" select A.caixa_forma_pagamentos_id, A.caixa_movimento_id, FP.nome_forma_pagamento, A.valor_forma_pagamentos, B.valor_movimento, B.tipo_movimento, B.nf_saida_id, B.observacao " +
                                           " from caixa_forma_pagamentos A (nolock) " +
                                           " inner  join forma_pagamento FP (nolock) on A.forma_pagamento_id = FP.forma_pagamento_id " +
                                           " left join caixa_movimento B (nolock) on A.caixa_movimento_id = B.caixa_movimento_id " +
                                           " where A.caixa_turnos_id =  " + IdTurno.ToString() + "  ORDER BY  A.caixa_movimento_id ");
        }

        /// <summary>
        /// Returns one total per movement type. This CASE also labels 10 and 11, unlike the lists
        /// in CarregaMovimento and CarregaOperacoes. Example: two SANGRIA rows of 50 and 30 give
        /// one row SANGRIA with valor 80.
        /// </summary>
        public DataTable CarregaCaixa(int IdTurno)
        {
            return UteisForms.getDataTable(" SELECT " +
                                            "  tipo_movimento =  CASE tipo_movimento           " +
                                           "  WHEN 0 THEN 'VENDA BRUTA'             " +
                                           "  WHEN 1 THEN 'SUPRIMENTO'             " +
                                           "  WHEN 2 THEN 'FUNDO DE CAIXA'            " +
                                           "  WHEN 3 THEN 'SANGRIA'           " +
                                           "  WHEN 4 THEN 'RECEBIMENTO'           " +
                                           "  WHEN 5 THEN 'CANCELAMENTONF'           " +
                                           "  WHEN 6 THEN 'VALE FUNCIONÁRIO'           " +
                                           "  WHEN 7 THEN 'CORBAN'           " +
                                           "  WHEN 8 THEN 'RECARGA'           " +
                                           "  WHEN 9 THEN 'CARTAO SMART'           " +
                                           "  WHEN 10 THEN 'DEVOLUÇÃO'    " +
                                            "  WHEN 11 THEN 'VALE CREDITO'    END , " +
                                           "  SUM(valor_movimento) AS valor  " +
                                           "  FROM caixa_movimento (nolock)  WHERE caixa_turnos_id = " + IdTurno.ToString() + "  GROUP BY tipo_movimento ");
        }

        /// <summary>
        /// IdOperacao is compared with tipo_movimento, so passing 3 lists the shift's type-3
        /// movements with their payment method. Movements without a matching payment method are
        /// dropped by the INNER JOIN.
        /// </summary>
        public DataTable CarregaMovimentoPorOperacao(int IdTurno,int IdOperacao)
        {
            return UteisForms.getDataTable(" select a.valor_movimento, observacao, b.nome_forma_pagamento " +
                                           " from caixa_movimento(nolock) a " +
                                           " inner join forma_pagamento(nolock) b on a.forma_pagamento_id = b.forma_pagamento_id " +
                                           " where a.caixa_turnos_id = "+IdTurno.ToString()+" and a.tipo_movimento = "+IdOperacao.ToString());
        }

        /// <summary>
        /// Returns one row per payment method with three correlated sums for the shift: ValorVenda
        /// from caixa_forma_pagamentos, ValorRec from type 4 movements and ValorDev from type 10.
        /// Each is 0 through ISNULL when nothing matches. HAVING keeps a method only if its sales
        /// sum or its type 4, 10 and 11 movements together are non-zero. A method with only type 11
        /// movements is therefore listed with all three columns 0.
        /// </summary>
        public DataTable CarregaCaixaForma(int IdTurno)
        {
            return UteisForms.getDataTable(" SELECT FP.nome_forma_pagamento ,  " +
                                           "  ISNULL((SELECT SUM(CP1.valor_forma_pagamentos) AS valor " +
                                           " FROM caixa_forma_pagamentos CP1 " +
                                           " where CP1.caixa_turnos_id = " + IdTurno.ToString() + " and cp1.forma_pagamento_id = fp.forma_pagamento_id),0) as ValorVenda, " +
                                           " ISNULL((SELECT SUM(CP2.valor_movimento) AS valor " +
                                           " FROM caixa_movimento CP2 " +
                                           " where CP2.tipo_movimento = '4' AND CP2.caixa_turnos_id = " + IdTurno.ToString() + "  and cp2.forma_pagamento_id = fp.forma_pagamento_id),0) as ValorRec, " +
                                           " ISNULL((SELECT SUM(CP2.valor_movimento) AS valor " +
                                           " FROM caixa_movimento CP2 " +
                                           " where CP2.tipo_movimento = '10' AND CP2.caixa_turnos_id = " + IdTurno.ToString() + "  and cp2.forma_pagamento_id = fp.forma_pagamento_id),0) as ValorDev " +
                                           " FROM forma_pagamento  FP(NOLOCK) " +
                                           " GROUP BY FP.forma_pagamento_id , " +
                                           " FP.nome_forma_pagamento  " +
                                           " having  " +
                                           " ISNULL((SELECT SUM(CP1.valor_forma_pagamentos) AS valor " +
                                           " FROM caixa_forma_pagamentos CP1 " +
                                           " where CP1.caixa_turnos_id = " + IdTurno.ToString() + " and cp1.forma_pagamento_id = fp.forma_pagamento_id),0) <> 0 OR " +
                                           " ISNULL((SELECT SUM(CP2.valor_movimento) AS valor " +
                                           " FROM caixa_movimento CP2 " +
                                           " where CP2.tipo_movimento IN ('4','10','11') AND CP2.caixa_turnos_id = " + IdTurno.ToString() + "  and cp2.forma_pagamento_id = fp.forma_pagamento_id),0) <> 0 ");
        }



        /// <summary>
        /// Runs a query whose only value is the shift id, sent as the parameter @turno.
        /// </summary>
        private static DataTable ConsultaTurno(string sql, int IdTurno)
        {
            DataTable dt = new DataTable();
            // Both the connection and the command are disposed when the using blocks end. The
            // filled DataTable is disconnected and stays usable after that.
            using (SqlConnection conexao = new ConexaoSql().Open())
            using (SqlCommand cmd = new SqlCommand(sql, conexao))
            {
                // The id goes to the server as a typed Int parameter instead of being written into
                // the SQL text.
                cmd.Parameters.Add("@turno", SqlDbType.Int).Value = IdTurno;
                new SqlDataAdapter(cmd).Fill(dt);
            }
            return dt;
        }

        /// <summary>
        /// Table accounts closed in the shift (conta_mesa.turno_id is set when the account is closed).
        /// </summary>
        public DataTable CarregaVendasContas(int IdTurno)
        {
            // Only accounts with conta_mesa_status 'F' are returned, lowest conta_mesa_id first.
            return ConsultaTurno(" SELECT C.nome_mesa, C.conta_mesa_id, C.vendedor_id, C.valor_total, C.valor_couvert, C.valor_taxa_servico, C.valor_desconto " +
                                 " FROM conta_mesa C (NOLOCK) WHERE C.turno_id = @turno AND C.conta_mesa_status = 'F' ORDER BY C.conta_mesa_id ", IdTurno);
        }

        /// <summary>
        /// Sums valor_total of the shift's 'F' accounts per vendedor_id. The INNER JOIN to pessoa
        /// drops accounts whose vendedor_id has no pessoa row, including NULL, so the grand total
        /// can be lower than that of CarregaVendasContas.
        /// </summary>
        public DataTable CarregaVendasGarcom(int IdTurno)
        {
            return ConsultaTurno(" SELECT C.vendedor_id, V.nome_pessoa AS nome_vendedor, SUM(C.valor_total) AS valor_total " +
                                 " FROM conta_mesa C (NOLOCK) INNER JOIN pessoa V (NOLOCK) ON (V.pessoa_id = C.vendedor_id) " +
                                 " WHERE C.turno_id = @turno AND C.conta_mesa_status = 'F' GROUP BY C.vendedor_id, V.nome_pessoa ORDER BY V.nome_pessoa ", IdTurno);
        }

        /// <summary>
        /// Items of the shift's closed accounts by product group; mixed-pizza parts are left out,
        /// as in the account subtotal.
        /// </summary>
        public DataTable CarregaVendasGrupo(int IdTurno)
        {
            // Each item adds quantidade times preco_venda, e.g. 3 at 12.50 adds 37.50. Items whose
            // pizza_mista is not 'N', including NULL, are excluded. Items with no matching produto
            // or grupo row drop out of the INNER JOINs.
            return ConsultaTurno(" SELECT G.nome_grupo, SUM(I.quantidade * I.preco_venda) AS valor_total " +
                                 " FROM conta_mesa_itens I (NOLOCK) INNER JOIN conta_mesa C (NOLOCK) ON (C.conta_mesa_id = I.conta_mesa_id) " +
                                 " INNER JOIN produto P (NOLOCK) ON (P.produto_id = I.cardapio_id) INNER JOIN grupo G (NOLOCK) ON (G.grupo_id = P.grupo_id) " +
                                 " WHERE C.turno_id = @turno AND C.conta_mesa_status = 'F' AND I.pizza_mista = 'N' GROUP BY G.nome_grupo ORDER BY G.nome_grupo ", IdTurno);
        }

        public DataTable CarregaVendasProduto(int IdTurno)
        {
            // Uses the same filters and joins as CarregaVendasGrupo, but groups by product and
            // also sums quantidade. I.cardapio_id is matched against produto_id.
            return ConsultaTurno(" SELECT P.produto_id, P.nome_produto, SUM(I.quantidade) AS quantidade, SUM(I.quantidade * I.preco_venda) AS valor_total " +
                                 " FROM conta_mesa_itens I (NOLOCK) INNER JOIN conta_mesa C (NOLOCK) ON (C.conta_mesa_id = I.conta_mesa_id) " +
                                 " INNER JOIN produto P (NOLOCK) ON (P.produto_id = I.cardapio_id) " +
                                 " WHERE C.turno_id = @turno AND C.conta_mesa_status = 'F' AND I.pizza_mista = 'N' GROUP BY P.produto_id, P.nome_produto ORDER BY P.nome_produto ", IdTurno);
        }

        /// <summary>
        /// Cancellations of the shift: table items for the restaurant terminal (type 4), open
        /// NFC-e items for the others.
        /// </summary>
        public DataTable CarregaCancelamentos(int IdTurno, int TipoTerminal)
        {
            // TipoTerminal 4 reads conta_mesa_itens_cancelados, joins login on usuario_id and
            // returns motivo as tipo. The two branches return different columns (nome_mesa and
            // data_cancelamento here, valor and data_hora_cancelamento below), so callers must
            // handle both shapes.
            if (TipoTerminal == 4)
                return ConsultaTurno(" SELECT T.nome_mesa, T.produto_id, P.nome_produto, T.quantidade, T.data_cancelamento, S.nome_login AS nome_pessoa, T.motivo AS tipo " +
                                     " FROM conta_mesa_itens_cancelados T (NOLOCK) INNER JOIN produto P (NOLOCK) ON (P.produto_id = T.produto_id) " +
                                     " INNER JOIN login S (NOLOCK) ON (S.pessoa_id = T.usuario_id) WHERE T.caixa_turnos_id = @turno ORDER BY T.data_cancelamento ", IdTurno);

            // Every other TipoTerminal reads caixa_turnos_cancelamneto_nfce_aberto and joins login
            // on supervisor_id. Rows with no matching produto or login are dropped.
            return ConsultaTurno(" SELECT T.produto_id, P.nome_produto, T.quantidade, T.valor, T.data_hora_cancelamento, S.nome_login AS nome_pessoa, T.tipo " +
                                 " FROM caixa_turnos_cancelamneto_nfce_aberto T (NOLOCK) INNER JOIN produto P (NOLOCK) ON (P.produto_id = T.produto_id) " +
                                 " INNER JOIN login S (NOLOCK) ON (S.pessoa_id = T.supervisor_id) WHERE T.caixa_turnos_id = @turno ORDER BY T.data_hora_cancelamento ", IdTurno);
        }

    }
}
