/*
 * Copies single records into the database selected when ConexaoSql.SetarConexao is "2", and clears
 * tables there, using one DAO per table. Most methods follow the same sequence: set the shared
 * static selector to "2", build a ConexaoSql, open a connection in a using block, hand it to a
 * DAO, close, then set the selector back to "1". The Tab methods upsert: they look the record up
 * by its id through the DAO, update it when the lookup returns something, and insert it otherwise.
 * The remaining methods call a DAO clear or delete routine, and ProtegeIdProduto runs one SQL
 * command. On an exception the selector is reset to "1", the message is appended to the
 * LogsLocalDbErros log under a method label, and the exception is rethrown, except in
 * ProtegeIdProduto, which only logs.
 */
using DAO;
using DB;
using POJOS;
using System;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace UTEIS
{
    public partial class UteisLocalDB
    {
        /// <summary>
        /// Upserts one CFOP row keyed by obj.cfop. A null obj returns before the selector is
        /// touched, so nothing is opened, logged or thrown. If LocalizarRegistro finds that cfop,
        /// AtualizarRegistro rewrites the row; if it returns null, InserirRegistro adds a new one.
        /// Having no access modifier, this method and its siblings are private to UteisLocalDB.
        /// </summary>
        static void TabCFOP(Cfop obj)
        {
            try
            {
                if (obj == null)
                    return;

                // The selector is static and shared, so it is set before ConexaoSql is constructed
                // and opened. Any other code that builds a ConexaoSql before it is reset here will
                // also see "2".
                ConexaoSql.SetarConexao = "2";
                ConexaoSql cn = new ConexaoSql();
                // The DAO works on this open connection, and the using block disposes it even when
                // a DAO call throws.
                using (var Conn = cn.Open())
                {
                    CfopDAO dao = new CfopDAO(Conn);

                    // The lookup and the write are two separate calls with no transaction in this
                    // code. The update-or-insert choice therefore reflects the table as it was at
                    // the moment of the lookup.
                    if (dao.LocalizarRegistro(obj.cfop) != null)
                    {
                        dao.AtualizarRegistro(obj);
                    }
                    else
                    {
                        dao.InserirRegistro(obj);
                    }
                }

                // Setting the selector back to "1" is reached only on success. The catch repeats
                // the reset for the failure path.
                cn.Close();
                ConexaoSql.SetarConexao = "1";
            }
            catch (Exception ex)
            {
                // The reset runs first in the catch, so the selector is back to "1" before logging
                // is attempted. The log line is the label followed by the exception message, and
                // the caught exception is then thrown again to the caller.
                ConexaoSql.SetarConexao = "1";
                UteisForms.ArquivoLog(LogsLocalDbErros, "TabCFOP " + ex.Message.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// Same upsert for a bank account, keyed by conta.conta_bancaria_id. A null conta is a
        /// silent no-op.
        /// </summary>
        static void TabContaBancaria(ContaBancaria conta)
        {
            try
            {
                if (conta == null)
                    return;

                ConexaoSql.SetarConexao = "2";
                ConexaoSql cn = new ConexaoSql();
                using (var Conn = cn.Open())
                {
                    ContaBancariaDAO dao = new ContaBancariaDAO(Conn);

                    if (dao.LocalizarRegistro(conta.conta_bancaria_id) != null)
                    {
                        dao.AtualizarRegistro(conta);
                    }
                    else
                    {
                        dao.InserirRegistro(conta);
                    }
                }

                cn.Close();
                ConexaoSql.SetarConexao = "1";
            }
            catch (Exception ex)
            {
                ConexaoSql.SetarConexao = "1";
                UteisForms.ArquivoLog(LogsLocalDbErros, "TabContaBancaria " + ex.Message.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// Upserts an accounting chart entry keyed by plano_conta_contabil_id. The lookup also
        /// receives the literal "1" as a second argument on every call; update and insert take only
        /// the object.
        /// </summary>
        static void TabPlanoContaContabil(PlanoContaContabil obj)
        {
            try
            {
                if (obj == null)
                    return;

                ConexaoSql.SetarConexao = "2";
                ConexaoSql cn = new ConexaoSql();
                using (var Conn = cn.Open())
                {
                    PlanoContaContabilDAO dao = new PlanoContaContabilDAO(Conn);

                    if (dao.LocalizarRegistro(obj.plano_conta_contabil_id, "1") != null)
                    {
                        dao.AtualizarRegistro(obj);
                    }
                    else
                    {
                        dao.InserirRegistro(obj);
                    }
                }

                cn.Close();
                ConexaoSql.SetarConexao = "1";
            }
            catch (Exception ex)
            {
                ConexaoSql.SetarConexao = "1";
                // Failures of this method are written under the label "TabPlanoContabil", so that
                // is the text to search for in the log.
                UteisForms.ArquivoLog(LogsLocalDbErros, "TabPlanoContabil " + ex.Message.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// Upserts a PIS/COFINS type keyed by tipo.tipo_piscofins_id. All three DAO calls take the
        /// object or its id alone.
        /// </summary>
        static void TabTipoPISCOFINS(TipoPisCofins tipo)
        {
            try
            {
                if (tipo == null)
                    return;

                ConexaoSql.SetarConexao = "2";
                ConexaoSql cn = new ConexaoSql();
                using (var Conn = cn.Open())
                {
                    TipoPisCofinsDAO dao = new TipoPisCofinsDAO(Conn);

                    if (dao.LocalizarRegistro(tipo.tipo_piscofins_id) != null)
                    {
                        dao.AtualizarRegistro(tipo);
                    }
                    else
                    {
                        dao.InserirRegistro(tipo);
                    }
                }

                cn.Close();
                ConexaoSql.SetarConexao = "1";
            }
            catch (Exception ex)
            {
                ConexaoSql.SetarConexao = "1";
                UteisForms.ArquivoLog(LogsLocalDbErros, "TabTipoPisCOFINS "+ ex.Message.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// Upserts keyed by obj.empresa_id, while the failure log reports
        /// obj.empresa_contabilidade_id. Only the insert receives an extra null argument.
        /// </summary>
        static void TabEmpresaContabilidade(EmpresaContabilidade obj)
        {
            try
            {
                if (obj == null)
                    return;

                ConexaoSql.SetarConexao = "2";
                ConexaoSql cn = new ConexaoSql();
                using (var Conn = cn.Open())
                {
                    EmpresaContabilidadeDAO dao = new EmpresaContabilidadeDAO(Conn);

                    if (dao.LocalizarRegistro(obj.empresa_id) != null)
                    {
                        dao.AtualizarRegistro(obj);
                    }
                    else
                    {
                        dao.InserirRegistro(obj, null);
                    }
                }

                cn.Close();
                ConexaoSql.SetarConexao = "1";
            }
            catch (Exception ex)
            {
                ConexaoSql.SetarConexao = "1";
                // obj is non-null on this path, because a null obj returned before any call that
                // could throw.
                UteisForms.ArquivoLog(LogsLocalDbErros, "TabEmpresaContabilidade  TabEmpresas - id:" + obj.empresa_contabilidade_id.ToString() + ex.Message.ToString());
                throw ex;
            }
        }


        /// <summary>
        /// Upserts a payment method keyed by forma_pagamento_id. Lookup, update and insert all
        /// receive null as an extra second argument.
        /// </summary>
        static void TabFormaPagamento(FormaPagamento formapagamento)
        {
            try
            {
                if (formapagamento == null)
                    return;

                ConexaoSql.SetarConexao = "2";
                ConexaoSql cn = new ConexaoSql();
                using (var Conn = cn.Open())
                {
                    FormaPagamentoDAO dao = new FormaPagamentoDAO(Conn);

                    if (dao.LocalizarRegistro(formapagamento.forma_pagamento_id, null) != null)
                    {
                        dao.AtualizarRegistro(formapagamento, null);
                    }
                    else
                    {
                        dao.InserirRegistro(formapagamento, null);
                    }
                }

                cn.Close();
                ConexaoSql.SetarConexao = "1";
            }
            catch (Exception ex)
            {
                ConexaoSql.SetarConexao = "1";
                UteisForms.ArquivoLog(LogsLocalDbErros, "TabFormaPagamento " + ex.Message.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// Upserts a card payment method keyed by IdFormaPagamentoCartao. Only the insert takes the
        /// extra null argument; lookup and update take one argument each.
        /// </summary>
        static void TabFormaPagamentoCartao(FormaPagamentoCartao formapagamento_cartao)
        {
            try
            {
                if (formapagamento_cartao == null)
                    return;

                ConexaoSql.SetarConexao = "2";
                ConexaoSql cn = new ConexaoSql();
                using (var Conn = cn.Open())
                {
                    FormaPagamentoCartaoDAO dao = new FormaPagamentoCartaoDAO(Conn);

                    if (dao.LocalizarRegistro(formapagamento_cartao.IdFormaPagamentoCartao) != null)
                    {
                        dao.AtualizarRegistro(formapagamento_cartao);
                    }
                    else
                    {
                        dao.InserirRegistro(formapagamento_cartao, null);
                    }
                }

                cn.Close();
                ConexaoSql.SetarConexao = "1";
            }
            catch (Exception ex)
            {
                ConexaoSql.SetarConexao = "1";
                UteisForms.ArquivoLog(LogsLocalDbErros, "TabFormaPagamentoCartao " + ex.Message.ToString());
                throw ex;
            }
        }
        /// <summary>
        /// Upserts a card brand keyed by bandeira_cartao_id. The lookup takes a null second
        /// argument, while update and insert take only the object.
        /// </summary>
        static void TabBandeiraCartao(BandeiraCartao bandeiracartao)
        {
            try
            {
                if (bandeiracartao == null)
                    return;

                ConexaoSql.SetarConexao = "2";
                ConexaoSql cn = new ConexaoSql();
                using (var Conn = cn.Open())
                {
                    BandeiraCartaoDAO dao = new BandeiraCartaoDAO(Conn);

                    if (dao.LocalizarRegistro(bandeiracartao.bandeira_cartao_id, null) != null)
                    {
                        dao.AtualizarRegistro(bandeiracartao);
                    }
                    else
                    {
                        dao.InserirRegistro(bandeiracartao);
                    }
                }

                cn.Close();
                ConexaoSql.SetarConexao = "1";
            }
            catch (Exception ex)
            {
                ConexaoSql.SetarConexao = "1";
                UteisForms.ArquivoLog(LogsLocalDbErros, "TabBandeiraCartao " + ex.Message.ToString());
                throw ex;
            }
        }
        /// <summary>
        /// Upserts a department keyed by departamento_id, using the same call shape as
        /// TabBandeiraCartao: null is passed only to the lookup.
        /// </summary>
        static void TabDepartamento(Departamento departamento)
        {
            try
            {
                if (departamento == null)
                    return;

                ConexaoSql.SetarConexao = "2";
                ConexaoSql cn = new ConexaoSql();
                using (var Conn = cn.Open())
                {
                    DepartamentoDAO dao = new DepartamentoDAO(Conn);

                    if (dao.LocalizarRegistro(departamento.departamento_id, null) != null)
                    {
                        dao.AtualizarRegistro(departamento);
                    }
                    else
                    {
                        dao.InserirRegistro(departamento);
                    }
                }
                cn.Close();
                ConexaoSql.SetarConexao = "1";
            }
            catch (Exception ex)
            {
                ConexaoSql.SetarConexao = "1";
                UteisForms.ArquivoLog(LogsLocalDbErros, "TabDepartamento " + ex.Message.ToString());
                throw ex;
            }
        }
        /// <summary>
        /// Upserts an account plan entry keyed by obj.plano_conta_id, with single-argument lookup,
        /// update and insert.
        /// </summary>
        static void TabPlanoConta(PlanoConta obj)
        {
            try
            {
                if (obj == null)
                    return;

                ConexaoSql.SetarConexao = "2";
                ConexaoSql cn = new ConexaoSql();
                using (var Conn = cn.Open())
                {
                    PlanoContaDAO dao = new PlanoContaDAO(Conn);

                    if (dao.LocalizarRegistro(obj.plano_conta_id) != null)
                    {
                        dao.AtualizarRegistro(obj);
                    }
                    else
                    {
                        dao.InserirRegistro(obj);
                    }
                }

                cn.Close();
                ConexaoSql.SetarConexao = "1";
            }
            catch (Exception ex)
            {
                ConexaoSql.SetarConexao = "1";
                UteisForms.ArquivoLog(LogsLocalDbErros, "TabPlanoConta " + ex.Message.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// Upserts an IBPT row keyed by ibpt.ibpt_id. The lookup and the insert take an extra null;
        /// the update takes only the object.
        /// </summary>
        static void TabIBPT(Ibpt ibpt)
        {
            try
            {
                if (ibpt == null)
                    return;

                ConexaoSql.SetarConexao = "2";
                ConexaoSql cn = new ConexaoSql();
                using (var Conn = cn.Open())
                {
                    IbptDAO dao = new IbptDAO(Conn);

                    if (dao.LocalizarRegistro(ibpt.ibpt_id, null) != null)
                    {
                        dao.AtualizarRegistro(ibpt);
                    }
                    else
                    {
                        dao.InserirRegistro(ibpt, null);
                    }
                }

                cn.Close();
                ConexaoSql.SetarConexao = "1";
            }
            catch (Exception ex)
            {
                ConexaoSql.SetarConexao = "1";
                UteisForms.ArquivoLog(LogsLocalDbErros, "TabIBPT " + ex.Message.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// Clears login data through LoginDAO.limpa_localDb on the "2" connection. The method takes
        /// no arguments, so what is removed is decided entirely by the DAO.
        /// </summary>
        static void LimparLoginLocalDB()
        {
            try
            {
                ConexaoSql.SetarConexao = "2";
                ConexaoSql cn = new ConexaoSql();
                using (var Conn = cn.Open())
                {
                    // The DAO is created and used in one expression because only the clear call is
                    // needed on this connection.
                    new LoginDAO(Conn).limpa_localDb();
                }

                cn.Close();
                ConexaoSql.SetarConexao = "1";
            }
            catch (Exception ex)
            {
                ConexaoSql.SetarConexao = "1";
                UteisForms.ArquivoLog(LogsLocalDbErros, "LimparLoginLocalDB " +ex.Message.ToString());
                throw ex;
            }
        }


        /// <summary>
        /// Clears system configuration through ConfiguracaoSistemaDAO.limpa_localDb, with the same
        /// set, open, close and reset sequence and the same log-and-rethrow on failure.
        /// </summary>
        static void LimparConfigLocalDB()
        {
            try
            {
                ConexaoSql.SetarConexao = "2";
                ConexaoSql cn = new ConexaoSql();
                using (var Conn = cn.Open())
                {
                    new ConfiguracaoSistemaDAO(Conn).limpa_localDb();
                }

                cn.Close();
                ConexaoSql.SetarConexao = "1";
            }
            catch (Exception ex)
            {
                ConexaoSql.SetarConexao = "1";
                UteisForms.ArquivoLog(LogsLocalDbErros, "LimparConfigLocalDB " +ex.Message.ToString());
                throw ex;
            }
        }


        /// <summary>
        /// Clears payment methods through FormaPagamentoDAO.limpa_localDb. Failures are logged
        /// under "LimparFormaPagamentoDB".
        /// </summary>
        static void LimparFormasPagamentoLocalDB()
        {
            try
            {
                ConexaoSql.SetarConexao = "2";
                ConexaoSql cn = new ConexaoSql();
                using (var Conn = cn.Open())
                {
                    new FormaPagamentoDAO(Conn).limpa_localDb();
                }

                cn.Close();
                ConexaoSql.SetarConexao = "1";
            }
            catch (Exception ex)
            {
                ConexaoSql.SetarConexao = "1";
                UteisForms.ArquivoLog(LogsLocalDbErros, "LimparFormaPagamentoDB "+ ex.Message.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// Clears person records through PessoaDAO.limpa_localDb. Like every clear method here, it
        /// has no arguments to validate, so the only early exit is an exception.
        /// </summary>
        static void LimparPessoaLocalDB()
        {
            try
            {
                ConexaoSql.SetarConexao = "2";
                ConexaoSql cn = new ConexaoSql();
                using (var Conn = cn.Open())
                {
                    new PessoaDAO(Conn).limpa_localDb();
                }

                cn.Close();
                ConexaoSql.SetarConexao = "1";
            }
            catch (Exception ex)
            {
                ConexaoSql.SetarConexao = "1";
                UteisForms.ArquivoLog(LogsLocalDbErros, "LimparPessoaLocalDB " + ex.Message.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// Deletes a product through ProdutoDAO.ExcluirRegistro with the given Produto. Unlike most
        /// Tab methods there is no null guard, so rm is passed through exactly as received.
        /// </summary>
        static void ExcluiProdutosLocalDB(Produto rm)
        {
            try
            {
                ConexaoSql.SetarConexao = "2";
                ConexaoSql cn = new ConexaoSql();
                using (var Conn = cn.Open())
                {
                    new ProdutoDAO(Conn).ExcluirRegistro(rm);
                }

                cn.Close();
                ConexaoSql.SetarConexao = "1";
            }
            catch (Exception ex)
            {
                ConexaoSql.SetarConexao = "1";
                UteisForms.ArquivoLog(LogsLocalDbErros, "ExcluirProdutosLocalDB " + ex.Message.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// Clears card brands through BandeiraCartaoDAO.limpa_localDb. The name lacks the LocalDB
        /// suffix, but it uses the same "2" selection as its siblings.
        /// </summary>
        static void LimparBandeiraCartao()
        {
            try
            {
                ConexaoSql.SetarConexao = "2";
                ConexaoSql cn = new ConexaoSql();
                using (var Conn = cn.Open())
                {
                    new BandeiraCartaoDAO(Conn).limpa_localDb();
                }

                cn.Close();
                ConexaoSql.SetarConexao = "1";
            }
            catch (Exception ex)
            {
                ConexaoSql.SetarConexao = "1";
                UteisForms.ArquivoLog(LogsLocalDbErros, "LimparBandeiraCartaoLocalDB "+ ex.Message.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// Clears card payment methods through FormaPagamentoCartaoDAO.limpa_localDb. Failures are
        /// logged under "LimparFormaCartaoLocalDB".
        /// </summary>
        static void LimparFormaCartao()
        {
            try
            {
                ConexaoSql.SetarConexao = "2";
                ConexaoSql cn = new ConexaoSql();
                using (var Conn = cn.Open())
                {
                    new FormaPagamentoCartaoDAO(Conn).limpa_localDb();
                }

                cn.Close();
                ConexaoSql.SetarConexao = "1";
            }
            catch (Exception ex)
            {
                ConexaoSql.SetarConexao = "1";
                UteisForms.ArquivoLog(LogsLocalDbErros, "LimparFormaCartaoLocalDB "+ ex.Message.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// Clears permissions through PermissoesDAO.limpa_localDb. An exception propagates after
        /// logging, so the caller sees the failure.
        /// </summary>
        static void LimparPermissoesLocalDB()
        {
            try
            {
                ConexaoSql.SetarConexao = "2";
                ConexaoSql cn = new ConexaoSql();
                using (var Conn = cn.Open())
                {
                    new PermissoesDAO(Conn).limpa_localDb();
                }

                cn.Close();
                ConexaoSql.SetarConexao = "1";
            }
            catch (Exception ex)
            {
                ConexaoSql.SetarConexao = "1";
                UteisForms.ArquivoLog(LogsLocalDbErros, "LimparPermissoesLocalDB " +ex.Message.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// Clears product EAN rows. This DAO exposes LimparLocalDB rather than limpa_localDb, so
        /// the call differs from the other clear methods.
        /// </summary>
        static void LimparProdutoEanLocalDB()
        {
            try
            {
                ConexaoSql.SetarConexao = "2";
                ConexaoSql cn = new ConexaoSql();
                using (var Conn = cn.Open())
                {
                    new ProdutoEanDao(Conn).LimparLocalDB();
                }

                cn.Close();
                ConexaoSql.SetarConexao = "1";
            }
            catch (Exception ex)
            {
                ConexaoSql.SetarConexao = "1";
                UteisForms.ArquivoLog(LogsLocalDbErros, "LimparEANLocalDB "+ ex.Message.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// Clears terminals through TerminalDAO.limpa_localDb, with the usual selector reset on
        /// both paths.
        /// </summary>
        static void LimparTerminaisLocalDB()
        {
            try
            {
                ConexaoSql.SetarConexao = "2";
                ConexaoSql cn = new ConexaoSql();
                using (var Conn = cn.Open())
                {
                    new TerminalDAO(Conn).limpa_localDb();
                }

                cn.Close();
                ConexaoSql.SetarConexao = "1";
            }
            catch (Exception ex)
            {
                ConexaoSql.SetarConexao = "1";
                UteisForms.ArquivoLog(LogsLocalDbErros, "LimparTerminaisLocalDB " + ex.Message.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// Adds a unique nonclustered index on produto_custo.produto_id through
        /// UteisDB.ExecutaComandoSQl rather than a DAO, with the selector set to "2" around the
        /// call. With IGNORE_DUP_KEY = OFF, SQL Server rejects with an error any later insert or
        /// update that would repeat a produto_id, instead of skipping it. Creation itself fails if
        /// an index with this name already exists or if the table already holds duplicate
        /// produto_id values.
        /// </summary>
        static void ProtegeIdProduto()
        {
            try
            {
                // The command is a fixed T-SQL string with no parameters. ONLINE = OFF builds the
                // index offline, so produto_custo is locked while it is built.
                string cmd = " CREATE UNIQUE NONCLUSTERED INDEX[NonClusteredIndex - 20180522 - 175156] ON[dbo].[produto_custo] " +
                             " (   [produto_id] ASC  )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ";

                ConexaoSql.SetarConexao = "2";
                UteisDB.ExecutaComandoSQl(cmd);
                ConexaoSql.SetarConexao = "1";
            }
            catch (Exception ex)
            {
                // The catch logs and does not rethrow, so a failed creation, for example on a
                // repeat call when the index already exists, lets the caller carry on.
                UteisForms.ArquivoLog(LogsLocalDbErros, "ProtegeIdProduto  ProtegeIdProduto:" + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Clears product cost rows, passing whatever value UteisEmpresa.IdEmpresa holds at call
        /// time to ProdutoDAO.limpa_ProdutoCusto_localDb.
        /// </summary>
        static void LimparProdutoCustoLocalDB()
        {
            try
            {
                ConexaoSql.SetarConexao = "2";
                ConexaoSql cn = new ConexaoSql();
                using (var Conn = cn.Open())
                {
                    new ProdutoDAO(Conn).limpa_ProdutoCusto_localDb(UteisEmpresa.IdEmpresa);
                }

                cn.Close();
                ConexaoSql.SetarConexao = "1";
            }
            catch (Exception ex)
            {
                ConexaoSql.SetarConexao = "1";
                UteisForms.ArquivoLog(LogsLocalDbErros, "LimparProdutoCustoLocalDB " + ex.Message.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// Clears promotions through PromocaoDAO.limpa_localDb.
        /// </summary>
        static void LimparPromocaoLocalDB()
        {
            try
            {
                ConexaoSql.SetarConexao = "2";
                ConexaoSql cn = new ConexaoSql();
                using (var Conn = cn.Open())
                {
                    new PromocaoDAO(Conn).limpa_localDb();
                }

                cn.Close();
                ConexaoSql.SetarConexao = "1";
            }
            catch (Exception ex)
            {
                ConexaoSql.SetarConexao = "1";
                UteisForms.ArquivoLog(LogsLocalDbErros, "LimparPromocaoLocalDB "+ ex.Message.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// Clears promotion products through ProdutoPromocaoDAO.limpa_localDb.
        /// </summary>
        static void LimparPromocaoProdutosLocalDB()
        {
            try
            {
                ConexaoSql.SetarConexao = "2";
                ConexaoSql cn = new ConexaoSql();
                using (var Conn = cn.Open())
                {
                    new ProdutoPromocaoDAO(Conn).limpa_localDb();
                }

                cn.Close();
                ConexaoSql.SetarConexao = "1";
            }
            catch (Exception ex)
            {
                ConexaoSql.SetarConexao = "1";
                UteisForms.ArquivoLog(LogsLocalDbErros, "LimparPromocaoProdutoLocalDB " + ex.Message.ToString());
                throw ex;
            }
        }
        /// <summary>
        /// Clears promotion combo products through ProdutoPromocaoComboDAO.limpa_localDb.
        /// </summary>
        static void LimparPromocaoProdutoComboLocalDB()
        {
            try
            {
                ConexaoSql.SetarConexao = "2";
                ConexaoSql cn = new ConexaoSql();
                using (var Conn = cn.Open())
                {
                    new ProdutoPromocaoComboDAO(Conn).limpa_localDb();
                }

                cn.Close();
                ConexaoSql.SetarConexao = "1";
            }
            catch (Exception ex)
            {
                ConexaoSql.SetarConexao = "1";
                UteisForms.ArquivoLog(LogsLocalDbErros, "LimparpROMOCAOPRODUTOCOMBOLocalDB "+ ex.Message.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// Clears kit rows, passing ProdutoId unchanged to ProdutoKitDAO.limpa_localDb. Being an
        /// int, it cannot be null; a value such as 0 is forwarded as is, and the DAO decides what
        /// it matches.
        /// </summary>
        static void LimparProdutoKITLocalDB(int ProdutoId)
        {
            try
            {
                ConexaoSql.SetarConexao = "2";
                ConexaoSql cn = new ConexaoSql();
                using (var Conn = cn.Open())
                {
                    new ProdutoKitDAO(Conn).limpa_localDb(ProdutoId);
                }

                cn.Close();
                ConexaoSql.SetarConexao = "1";
            }
            catch (Exception ex)
            {
                ConexaoSql.SetarConexao = "1";
                UteisForms.ArquivoLog(LogsLocalDbErros, "LimparProdutoKitLocalDB " +ex.Message.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// Clears card discount rows, passing ProdutoId unchanged to
        /// ProdutoCartaoDescontoDAO.limpa_localDb. Failures are logged under
        /// "LimparProdutoKitLocalDB".
        /// </summary>
        static void LimparProdutoCartaoDescontoLocalDB(int ProdutoId)
        {
            try
            {
                ConexaoSql.SetarConexao = "2";
                ConexaoSql cn = new ConexaoSql();
                using (var Conn = cn.Open())
                {
                    new ProdutoCartaoDescontoDAO(Conn).limpa_localDb(ProdutoId);
                }

                cn.Close();
                ConexaoSql.SetarConexao = "1";
            }
            catch (Exception ex)
            {
                ConexaoSql.SetarConexao = "1";
                UteisForms.ArquivoLog(LogsLocalDbErros, "LimparProdutoKitLocalDB " + ex.Message.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// Upserts a product card discount keyed by OBJ.produto_cartao_desconto_id, with null as
        /// the extra argument to lookup, update and insert. There is no null guard, so OBJ must be
        /// non-null. Failures are logged under "TabLogin".
        /// </summary>
        private static void TabProdutoCartaoDesconto(ProdutoCartaoDesconto OBJ)
        {
            try
            {

                ConexaoSql.SetarConexao = "2";
                ConexaoSql cn = new ConexaoSql();
                using (var Conn = cn.Open())
                {
                    ProdutoCartaoDescontoDAO dao = new ProdutoCartaoDescontoDAO(Conn);

                    if (dao.LocalizarRegistro(OBJ.produto_cartao_desconto_id, null) != null)
                    {
                      dao.AtualizarRegistro(OBJ, null);
                    }
                    else
                    {
                        dao.InserirRegistro(OBJ, null);
                    }
                }

                cn.Close();
                ConexaoSql.SetarConexao = "1";
            }
            catch (Exception ex)
            {
                ConexaoSql.SetarConexao = "1";
                UteisForms.ArquivoLog(LogsLocalDbErros, "TabLogin " + ex.Message.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// Upserts a login keyed by login.login_id. The update goes through
        /// AtualizarRegistro_LocalDB instead of AtualizarRegistro. There is no null guard, so login
        /// must be non-null.
        /// </summary>
        static void TabLogin(Login login)
        {
            try
            {
                ConexaoSql.SetarConexao = "2";
                ConexaoSql cn = new ConexaoSql();
                using (var Conn = cn.Open())
                {
                    LoginDAO dao = new LoginDAO(Conn);

                    if (dao.LocalizarRegistro(login.login_id) != null)
                    {
                        dao.AtualizarRegistro_LocalDB(login, null);
                    }
                    else
                    {
                        dao.InserirRegistro(login, null);
                    }
                }

                cn.Close();
                ConexaoSql.SetarConexao = "1";
            }
            catch (Exception ex)
            {
                ConexaoSql.SetarConexao = "1";
                UteisForms.ArquivoLog(LogsLocalDbErros, "TabLogin " + ex.Message.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// Upserts permissions keyed by permissoes.IdPermissoes. The update and the insert receive
        /// null as a second argument, and permissoes is read without a null check.
        /// </summary>
        static void TabPermissoes(Permissoes permissoes)
        {
            try
            {
                ConexaoSql.SetarConexao = "2";
                ConexaoSql cn = new ConexaoSql();
                using (var Conn = cn.Open())
                {
                    PermissoesDAO dao = new PermissoesDAO(Conn);

                    if (dao.LocalizarRegistro(permissoes.IdPermissoes) != null)
                    {
                        dao.AtualizarRegistro(permissoes, null);
                    }
                    else
                    {
                        dao.InserirRegistro(permissoes, null);
                    }
                }

                cn.Close();
                ConexaoSql.SetarConexao = "1";
            }
            catch (Exception ex)
            {
                ConexaoSql.SetarConexao = "1";
                UteisForms.ArquivoLog(LogsLocalDbErros, "TabPermissoes " + ex.Message.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// Upserts a terminal keyed by terminal.terminal_id. The update and the insert take an
        /// extra null, and the argument must be non-null.
        /// </summary>
        static void TabTerminal(Terminal terminal)
        {
            try
            {
                ConexaoSql.SetarConexao = "2";
                ConexaoSql cn = new ConexaoSql();
                using (var Conn = cn.Open())
                {
                    TerminalDAO dao = new TerminalDAO(Conn);

                    if (dao.LocalizarRegistro(terminal.terminal_id) != null)
                    {
                        dao.AtualizarRegistro(terminal, null);
                    }
                    else
                    {
                        dao.InserirRegistro(terminal, null);
                    }
                }

                cn.Close();
                ConexaoSql.SetarConexao = "1";
            }
            catch (Exception ex)
            {
                ConexaoSql.SetarConexao = "1";
                UteisForms.ArquivoLog(LogsLocalDbErros, "TabTerminal " + ex.Message.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// Upserts terminal configuration keyed by terminal.terminal_id. The null check sits inside
        /// the using block, so a null terminal still flips the selector and opens and closes a
        /// connection, but writes nothing.
        /// </summary>
        static void TabTerminalConfiguracao(TerminalConfiguracao terminal)
        {
            try
            {
                ConexaoSql.SetarConexao = "2";
                ConexaoSql cn = new ConexaoSql();
                using (var Conn = cn.Open())
                {
                    TerminalConfiguracaoDAO dao = new TerminalConfiguracaoDAO(Conn);

                    if (terminal != null)
                    {
                        if (dao.LocalizarRegistro(terminal.terminal_id) != null)
                        {
                            dao.AtualizarRegistro(terminal, null);
                        }
                        else
                        {
                            dao.InserirRegistro(terminal, null);
                        }
                    }
                }

                cn.Close();
                ConexaoSql.SetarConexao = "1";
            }
            catch (Exception ex)
            {
                ConexaoSql.SetarConexao = "1";
                UteisForms.ArquivoLog(LogsLocalDbErros, "TabConfiguracao " + ex.Message.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// Upserts a company. The lookup uses LocalizarRegistro_localDB with empresa.empresa_id,
        /// the update takes only the object, and the insert takes an extra null. empresa is read
        /// without a null check.
        /// </summary>
        static void TabEmpresa(Empresa empresa)
        {
            try
            {

                ConexaoSql.SetarConexao = "2";
                ConexaoSql cn = new ConexaoSql();
                using (var Conn = cn.Open())
                {
                    EmpresaDAO dao = new EmpresaDAO(Conn);

                    if (dao.LocalizarRegistro_localDB(empresa.empresa_id) != null)
                    {
                        dao.AtualizarRegistro(empresa);
                    }
                    else
                    {
                        dao.InserirRegistro(empresa, null);
                    }
                }

                cn.Close();
                ConexaoSql.SetarConexao = "1";


            }
            catch (Exception ex)
            {
                ConexaoSql.SetarConexao = "1";
                UteisForms.ArquivoLog(LogsLocalDbErros,"TabEmpresa "+ ex.Message.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// Upserts a unit of measure keyed by unidadeMedida.unidade_medida_id, with single-argument
        /// DAO calls and no null guard.
        /// </summary>
        static void TabUnidadeMedida(UnidadeMedida unidadeMedida)
        {
            try
            {

                ConexaoSql.SetarConexao = "2";
                ConexaoSql cn = new ConexaoSql();
                using (var Conn = cn.Open())
                {
                    UnidadeMedidaDAO dao = new UnidadeMedidaDAO(Conn);

                    if (dao.LocalizarRegistro(unidadeMedida.unidade_medida_id) != null)
                    {
                        dao.AtualizarRegistro(unidadeMedida);
                    }
                    else
                    {
                        dao.InserirRegistro(unidadeMedida);
                    }
                }

                cn.Close();
                ConexaoSql.SetarConexao = "1";
            }
            catch (Exception ex)
            {
                ConexaoSql.SetarConexao = "1";
                UteisForms.ArquivoLog(LogsLocalDbErros, "TabUnidadMedida "+ ex.Message.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// Upserts an ECF tax rate keyed by aliquotaecf.aliquota_ecf_id, using the same
        /// single-argument call shape as TabUnidadeMedida.
        /// </summary>
        static void TabAliquota(AliquotaEcf aliquotaecf)
        {
            try
            {

                ConexaoSql.SetarConexao = "2";
                ConexaoSql cn = new ConexaoSql();
                using (var Conn = cn.Open())
                {
                    AliquotaEcfDAO dao = new AliquotaEcfDAO(Conn);

                    if (dao.LocalizarRegistro(aliquotaecf.aliquota_ecf_id) != null)
                    {
                        dao.AtualizarRegistro(aliquotaecf);
                    }
                    else
                    {
                        dao.InserirRegistro(aliquotaecf);
                    }
                }

                cn.Close();
                ConexaoSql.SetarConexao = "1";
            }
            catch (Exception ex)
            {
                ConexaoSql.SetarConexao = "1";
                UteisForms.ArquivoLog(LogsLocalDbErros, "TabAliquota " + ex.Message.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// Upserts a product group keyed by grupo.grupo_id. There is no null guard, and the failure
        /// log also reads grupo.grupo_id.
        /// </summary>
        static void TabGrupos(Grupo grupo)
        {
            try
            {

                ConexaoSql.SetarConexao = "2";
                ConexaoSql cn = new ConexaoSql();
                using (var Conn = cn.Open())
                {
                    GrupoDAO dao = new GrupoDAO(Conn);

                    if (dao.LocalizarRegistro(grupo.grupo_id) != null)
                    {
                        dao.AtualizarRegistro(grupo);
                    }
                    else
                    {
                        dao.InserirRegistro(grupo);
                    }
                }

                cn.Close();
                ConexaoSql.SetarConexao = "1";
            }
            catch (Exception ex)
            {
                // The selector is reset before the log line is built, so it is already "1" before
                // grupo.grupo_id is read for the message.
                ConexaoSql.SetarConexao = "1";
                UteisForms.ArquivoLog(LogsLocalDbErros, "TabGrupos  TabGrupos - id:" + grupo.grupo_id.ToString() + ex.Message.ToString());
                throw ex;
            }
        }

    }
}
