/*
 * Finds issued sale notes of the configured model, the given series and a date range that have no
 * item rows, and passes each note to RecurerarItens to restore its items. Any failure is logged to
 * a text file beside the executable. EnviarItens sets the shared connection selector to "1", opens
 * a connection, builds the note DAOs on it and starts a transaction. It then reads the itemless
 * notes through a second connection and hands on each note's number and id. The rest declares
 * static DAO, connection and transaction fields that this partial class shares across its methods,
 * with a second set whose names end in _local.
 */
using System;
using System.Windows.Forms;

namespace UTEIS
{
    public partial class UteisLocalDB
    {
        /// <summary>
        /// Both log paths are fixed once, from the folder the application started in; EnviarItens
        /// writes its failures to LogsLocalDbErros.
        /// </summary>
        private static string LogItensRecuperadosLocalDb = Application.StartupPath + @"\LogItensRecuperadosLocalDb.txt";
        private static string LogsLocalDbErros = Application.StartupPath + @"\LogsLocalDbErros.txt";

        private static TimeSpan? vInicio = null;
        private static TimeSpan? vFim = null;
        private static TimeSpan? vTempo = null;
        #region ENVIAR ITENS
        /// <summary>
        /// DataInicial and DataFinal go into a BETWEEN, so both ends are included, and the database
        /// compares whatever text is passed.
        /// </summary>
        public static void EnviarItens(string DataInicial, string DataFinal, string Serie)
        {
            // Each caller value has single quotes doubled, and null turned into an empty string,
            // before it is spliced in. So Serie A'1 becomes 'A''1', and a null Serie matches only
            // an empty series. The subquery keeps only notes with no row in nf_saida_itens.
            var itens = "  SELECT numero_nota , nf_saida_id    FROM nf_saida WHERE nf_saida_id NOT IN (SELECT nf_saida_id  FROM nf_saida_itens) AND data_emissao BETWEEN '" + (DataInicial ?? "").Replace("'", "''") + "' AND '" + (DataFinal ?? "").Replace("'", "''") + "' AND modelo = '" + POJOS.ConfigFrenteCaixa.ModeloNota + "'  AND SERIE  = '" + (Serie ?? "").Replace("'", "''") + "' and empresa_id = " + UteisEmpresa.IdEmpresa.ToString();

            try
            {

                //------SERVIDOR------


                DB.ConexaoSql.SetarConexao = "1";
                // The selector is static and was set to "1" just before this, so this connection
                // and the one opened below both follow it.
                conexaoSQLServer = new DB.ConexaoSql();
                using (connServer = conexaoSQLServer.Open())
                {
                    rmNfSaidaDAO = new DAO.NfSaidaDAO(connServer);
                    rmNfSaidaItensDAO = new DAO.NfSaidaItensDAO(connServer);

                    // The transaction is kept in the shared tran field on connServer and is
                    // committed only after every note has been passed to RecurerarItens; an
                    // exception skips the Commit.
                    tran = connServer.BeginTransaction();

                    using (var cons = new DB.ConexaoSql().Open())
                    {
                        DB.ConexaoSql.SetarConexao = "1";
                        // The DAO used for this query is built on cons, not on connServer, so the
                        // read does not go through tran.
                        foreach (POJOS.NfSaida nfnotdeleted in new DAO.NfSaidaDAO(cons).EnviarItens(itens, null))
                        {
                            RecurerarItens(nfnotdeleted.numero_nota, Serie, POJOS.ConfigFrenteCaixa.ModeloNota, UteisEmpresa.IdEmpresa, nfnotdeleted.nf_saida_id);
                            // The selector is set back to "1" after each note, so each pass starts
                            // from "1" whatever RecurerarItens left it at.
                            DB.ConexaoSql.SetarConexao = "1";
                        }
                    }
                    
                    tran.Commit();

                }
                conexaoSQLServer.Close();
            }
            catch (Exception ex)
            {
                // When the configured connection type is 2, the selector is put back to "2" before
                // logging, so later work does not stay on the "1" set above.
                if (POJOS.ConfigFrenteCaixa.Tipo_ConexaoBanco == 2)
                { DB.ConexaoSql.SetarConexao = "2"; }

                // The method name is prefixed to the message with no separator between them.
                UteisForms.ArquivoLog(LogsLocalDbErros, "EnviarItens" + ex.Message.ToString());
                conexaoSQLServer.Close();
            }
        }

        #endregion
        #region VARIAVEIS LINQ
        /// <summary>
        /// These DAO fields start null and are assigned by the class's methods; EnviarItens fills
        /// rmNfSaidaDAO and rmNfSaidaItensDAO from connServer.
        /// </summary>
        private static POJOS.MovimentaEstoque rmMovimentaEstoque = null;
        private static UTEIS.UteisEstoque rmUteisEstoque = null;
        private static DAO.NfSaidaDAO rmNfSaidaDAO = null;
        private static DAO.NfSaidaItensProducaoDAO rmNfSaidaItensProducaoDAO = null;
        private static DAO.ProdutoValidadeDAO rmProdutoValidadeDAO = null;
        private static DAO.NfSaidaItensDAO rmNfSaidaItensDAO = null;
        private static DAO.RegistroSpedDAO rmRegistroSpedDAO = null;
        private static DAO.NfSaidaPagamentoDAO rmNfSaidaPagamentoDAO = null;
        private static DAO.Pessoa_ValeCreditoDAO rmPessoa_ValeCreditoDAO = null;
        private static DAO.PessoaCartaoFidelidadeDAO rmPessoaCartaoFidelidadeDAO = null;
        private static DAO.CaixaMovimentoDAO rmCaixaMovimentoDAO = null;
        private static DAO.CaixaAberturaFechamentoDAO rmCaixaAberturaFechamentoDAO = null;
        private static DAO.CaixaTurnosDAO rmCaixaTurnosDAO = null;
        private static DAO.CaixaFormaPagamentosDAO rmCaixaFormaPagamentosDAO = null;
        private static DAO.ContaPagarReceberDAO rmContasReceberDAO = null;
        private static DAO.CaixaTurnosCancelamentoNfceAbertaDAO rmCaixaTurnosCancelamentoNfceAbertaDAO = null;
        private static DAO.TransacaoTefDAO rmTransacaoTef = null;
        private static DAO.AuditoriaDAO rmAuditoriaDAO = null;
        private static DAO.VendaCartaoDAO rmVendaCartaoDAO = null;


        //contas receber contas pagar
        private static DAO.ContaPagarReceberDAO rmContasReceberDAO_local = null;
        #endregion
        #region VARIAVEIS PARA CONTAS RECEBER
        private static DAO.ProdutoDAO rmProduto_local = null;
        private static DAO.ProdutoEanDao rmProdutoEan_local = null;
        private static DAO.ProdutoPromocaoDAO rmProdutoPromocaoDAO_local = null;
        private static DAO.ProdutoPromocaoComboDAO rmProdutoPromocaoCombo_local = null;

        //registro do sped
        private static DAO.RegistroSpedDAO rmRegistroSpedDAO_local = null;

        //CAIXA NFCE ABERTAS
        private static DAO.CaixaTurnosCancelamentoNfceAbertaDAO rmCaixaTurnosCancelamentoNfceAbertaDAO_local = null;

        //CAIXA ABERTURA E FECHAMENTO
        private static DAO.CaixaAberturaFechamentoDAO rmCaixaAberturaFechamentoDAO_local = null;

        //CAIXA TURNO
        private static DAO.CaixaTurnosDAO rmCaixaTurnosDAO_local = null;

        //Transacao TEF
        private static DAO.TransacaoTefDAO rmTransacaoTef_local = null;

        //Auditoria
        private static DAO.AuditoriaDAO rmAuditoriaDAO_local = null;

        //venda cartão
        private static DAO.VendaCartaoDAO rmVendaCartaoDAO_local = null;


        //MOVIMENTO CAIXA
        private static int idMovimento = 0;
        private static int idCaixaTurno = 0;
        private static DAO.CaixaMovimentoDAO rmCaixaMovimentoDAO_local = null;

        private static DAO.NfSaidaDAO rmNfSaidaDAO_local = null;
        private static DAO.NfSaidaItensProducaoDAO rmNfSaidaItensProducaoDAO_local = null;
        private static DAO.CaixaFormaPagamentosDAO rmCaixaFormaPagamentoDAO_local = null;
        private static DAO.Pessoa_ValeCreditoDAO rmPessoa_ValeCreditoDAO_local = null;

        //cartão fidelidade
        private static DAO.PessoaCartaoFidelidadeDAO rmPessoaCartaoFidelidadeDAO_local = null;
        #endregion
        #region VARIAVEIS PARA SINCRONIZAÇÃO
        //enviar itens
        private static DB.ConexaoSql conexaoSQLServer = null;
        /// <summary>
        /// tran and connServer are the pair EnviarItens uses; tran_local and connLocal below are a
        /// matching pair with the _local naming.
        /// </summary>
        private static System.Data.SqlClient.SqlTransaction tran = null;
        private static System.Data.SqlClient.SqlConnection connServer = null;

        //receber itens
        private static DB.ConexaoSql conexaoSQLLocal = null;
        private static System.Data.SqlClient.SqlTransaction tran_local = null;
        private static System.Data.SqlClient.SqlConnection connLocal = null;
        public static string MensagemProcesando = "";
        public static string MensagemHora = "";
        #endregion
    }
}
