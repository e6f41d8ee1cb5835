/*
 * Lets the user pick a date range and a send type, then re-sends invoices, cancelled invoices and
 * daily closing totals through UteisScanTech, or downloads promotion tables from it.
 * btnConfirmar_Click checks both dates, asks for confirmation and calls the send methods in a
 * fixed order. Each send method builds its own SQL from the two date boxes and
 * UteisEmpresa.IdEmpresa, opens its own connection, loads rows through NfSaidaDAO and sends them
 * one at a time. Each send method shows and swallows its own errors, so the confirmation handler
 * carries on with the next step after one of them fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using FORMSPADRAO;
using DAO;
using UTEIS;
using POJOS;
using DB;
namespace ESTOQUE
{
    public partial class FrmBaixarTabelasScanTech : Form
    {
        #region [ DADOS PARA MAIOR - LOG ]
        /// <summary>
        /// Log file in the executable's folder; only EnviarFechamentoDiario writes to it.
        /// </summary>
        readonly string ArquivoMensagem = Application.StartupPath + "\\LogEnviarVendaScanntech.txt";
        #endregion
        public FrmBaixarTabelasScanTech()
        {
            InitializeComponent();
        }
        private void btnBaixar_Click(object sender, System.EventArgs e)
        {
        }
        private void btnConfirmar_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Both dates must pass before the dialog appears, because the same raw text is
                // later placed into the between clause of every query.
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


                // The three radio buttons share groupBox2, so only one is checked
                // (Vendas/Fechamento by default) and only one of the branches below runs. Sales go
                // before cancelled invoices, and both go before the daily closing.
                if (MessageBox.Show("Deseja Reenviar os DADOS para a ScannTech ? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    if (ctl_enviar_tudo.Checked)
                    {
                        EnviarNotas();
                        EnviarNotasCanceladas();
                        EnviarFechamentoDiario();
                    }
                    if (ctl_enviar_vendas.Checked)
                    {
                        EnviarNotas();
                        EnviarNotasCanceladas();
                    }
                    if (ctl_enviar_fechamento.Checked)
                    {
                        EnviarFechamentoDiario();
                    }


                    // Reached whenever the send methods return, and they catch their own
                    // exceptions, so this shows even after one of them reported an error.
                    MessageBox.Show("Dados enviados com Sucesso !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);

                }

            }
            catch (Exception y)
            {
                MessageBox.Show(y.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Reads the ScannTech login, password and company and location codes from
        /// ConfiguracaoSistema. The two Convert.ToInt32 calls run before the try block, so a
        /// non-numeric code throws out of this method.
        /// </summary>
        private void AtualizarPromocao()
        {
            #region [ DECLARACAO DE UTIL SCANTECH ]
            UteisScanTech Util = new UteisScanTech();
            #endregion
            var ScanTech_Login = POJOS.ConfiguracaoSistema.scantech_login;
            var ScanTech_Senha = POJOS.ConfiguracaoSistema.scantech_senha;
            var ScanTech_Codigo_Empresa = Convert.ToInt32(POJOS.ConfiguracaoSistema.scantech_codigo_empresa);
            var ScanTech_Codigo_Local = Convert.ToInt32(POJOS.ConfiguracaoSistema.scantech_codigo_local);


            #region [ DECLARACAO DE ENVIO ]
            try
            {
                var Retorno = Util.BaixarTabelas(ScanTech_Login, ScanTech_Senha, ScanTech_Codigo_Empresa, ScanTech_Codigo_Local);
                // Rejected tables are downloaded whatever BaixarTabelas returned; the message
                // below depends only on Retorno.
                Util.BaixarTabelasRejeitadas(ScanTech_Login, ScanTech_Senha, ScanTech_Codigo_Empresa, ScanTech_Codigo_Local);
                if (Retorno)
                {
                    MessageBox.Show("As tabelas de Promoção foram atualizas !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show("Ocorreu um ao tentar atualizar as Tabelas !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            #endregion

        }
        private void btnAtualizarTabelas_Click(object sender, EventArgs e)
        {
            AtualizarPromocao();

        }
        /// <summary>
        /// Sends every invoice of models 65, 01 and 59 in the date range for the current company,
        /// with no status filter, so cancelled invoices are included here too. Cotacao,
        /// cancelamento and codigoMoeda are constant columns filled in by the query.
        /// </summary>
        private void EnviarNotas()
        {
            #region [ MONTAGEM SQL ]
            var Sql = "SELECT " +
                       " data_saida, " +
                       " numero_nota, " +
                       " valor_desconto, " +
                       " valor_despesas, " +
                       " 1.00 as cotacao, " +
                       " valor_nf, " +
                       " CAST(0 AS BIT)  as cancelamento, " +
                       " '986' as codigoMoeda, " +
                       " cpfcnpj , " +
                       " nf_saida_id, " +
                       " terminal_id, " +
                       " status_sefaz, " +
                       " data_cadastro " +
                       "       FROM " +
                       " nf_saida (NOLOCK) " +
                       " WHERE " +
                       "modelo in ('65', '01' , '59') and " +
                       " data_saida between '" + ctl_data_inicial.Text.Replace("'", "''") + "' and '" + ctl_data_final.Text.Replace("'", "''") + "'  " +
                       "  and empresa_id=" + UteisEmpresa.IdEmpresa + "";
            #endregion

            #region [ BUSCAR DADOS ]
            try
            {
                using (SqlConnection vConexao = new ConexaoSql().Open())
                {

                    #region [ DECLARACAO DE DAO e LISTA de Venda]
                    NfSaidaDAO Dao = new NfSaidaDAO(vConexao);
                    List<ScanTechEnvioVenda> lista = Dao.ListaScanTechEnvioVendas(Sql);
                    UteisScanTech Util = new UteisScanTech();
                    #endregion

                    #region [ FAZENDO LOOPING NA LISTA E ATRIBUINDO OS ITENS ]
                    // Items and payments are loaded separately for each invoice by nf_saida_id
                    // before the sale is sent.
                    foreach (ScanTechEnvioVenda scan in lista)
                    {
                        scan.detalles = Util.MontaListaItens(scan.nf_saida_id);
                        scan.pagos = Util.MontaListaPagamentos(scan.nf_saida_id);

                        // Whatever the DAO mapped, every sale goes out from this method with
                        // cancelacion false.
                        if (scan.cancelacion)
                        {
                            scan.cancelacion = false;
                        }
                        Util.EnviarVenda(scan, scan.terminal_id, true);
                    }
                    #endregion
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            #endregion

        }
        /// <summary>
        /// Uses the same query as EnviarNotas plus status_sefaz in (3,101). With Vendas or
        /// Vendas/Fechamento checked, these invoices have already been sent as normal sales by
        /// EnviarNotas and are sent again here.
        /// </summary>
        private void EnviarNotasCanceladas()
        {
            #region [ MONTAGEM SQL ]
            var Sql = "SELECT " +
                       " data_saida, " +
                       " numero_nota, " +
                       " valor_desconto, " +
                       " valor_despesas, " +
                       " 1.00 as cotacao, " +
                       " valor_nf, " +
                       " CAST(0 AS BIT)  as cancelamento, " +
                       " '986' as codigoMoeda, " +
                       " cpfcnpj , " +
                       " nf_saida_id, " +
                       " terminal_id, " +
                       " status_sefaz, " +
                       " data_cadastro " +
                       "       FROM " +
                       " nf_saida (NOLOCK) " +
                       " WHERE " +
                       " modelo in ('65', '01' , '59') and " +
                       "status_sefaz in (3,101) and " +
                       " data_saida between '" + ctl_data_inicial.Text.Replace("'", "''") + "' and '" + ctl_data_final.Text.Replace("'", "''") + "'  " +
                       "  and empresa_id=" + UteisEmpresa.IdEmpresa + "";
            #endregion

            #region [ BUSCAR DADOS ]
            try
            {
                using (SqlConnection vConexao = new ConexaoSql().Open())
                {

                    #region [ DECLARACAO DE DAO e LISTA de Venda]
                    NfSaidaDAO Dao = new NfSaidaDAO(vConexao);
                    List<ScanTechEnvioVenda> lista = Dao.ListaScanTechEnvioVendas(Sql);
                    UteisScanTech Util = new UteisScanTech();
                    #endregion

                    #region [ FAZENDO LOOPING NA LISTA E ATRIBUINDO OS ITENS ]
                    foreach (ScanTechEnvioVenda scan in lista)
                    {
                        scan.detalles = Util.MontaListaItens(scan.nf_saida_id);
                        scan.pagos = Util.MontaListaPagamentos(scan.nf_saida_id);

                        // A sale the DAO marked as cancelled is sent with a minus sign before its
                        // number, e.g. "1234" becomes "-1234"; other rows keep their number.
                        if (scan.cancelacion)
                        {
                            scan.numero = "-" + scan.numero;
                        }

                        Util.EnviarVenda(scan, scan.terminal_id, true);
                    }
                    #endregion
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            #endregion

        }
        /// <summary>
        /// Builds one row per date and terminal from invoices whose status_sefaz is not 3 or 101,
        /// with counts and sums of cancelled invoices taken from subqueries on the same date and
        /// terminal. For example, if a terminal has valid notes of 100, 50 and 30 and one cancelled
        /// note of 20 on a day, the row gives valor_nota 180, qte_cupons 3, qte_cancelamento 1 and
        /// valor_cancelamento 20. A date and terminal that have only cancelled notes produce no
        /// row, because the outer WHERE drops them.
        /// </summary>
        private void EnviarFechamentoDiario()
        {
            #region [ DECLARACAO DE PROCESSOS ]
            #region [ MONTAGEM SQL ]
            UteisScanTech Util = new UteisScanTech();

            UteisForms.ArquivoLog(ArquivoMensagem, "EnviarFechamentoDiario - Entrou ");
            var Sql = "select sum(a.valor_nf) as valor_nota, " +
                " (select count(*) from nf_saida (nolock)b where b.modelo  in ('01', '65' , '59') and b.data_saida = a.data_saida and b.terminal_id = a.terminal_id and b.status_sefaz in (3,101)) as qte_cancelamento, " +
                " isnull((select sum(b.valor_nf) from nf_saida (nolock)b where b.modelo  in ('01', '65' , '59') and b.data_saida = a.data_saida " +
                " and b.terminal_id = a.terminal_id and b.status_sefaz  in (3,101)),0) as valor_cancelamento, " +
                " (select count(*) from nf_saida (nolock)b where b.modelo  in ('01', '65' , '59') and b.data_saida = a.data_saida " +
                " and b.terminal_id = a.terminal_id and b.status_sefaz not in (3, 101)) as qte_cupons, " +
                " a.data_saida, a.terminal_id from nf_saida(nolock) a" +
                " WHERE a.modelo  in ('01', '65' , '59') and a.status_sefaz not in (3, 101) and " +
                " a.data_saida between '" + ctl_data_inicial.Text.Replace("'", "''") + "' and '" + ctl_data_final.Text.Replace("'", "''") + "' " +
                " and a.empresa_id = " + UteisEmpresa.IdEmpresa + " group by a.data_saida, a.terminal_id ";
            // The full query text is logged before it runs, so the date range and company id that
            // were used can be checked later.
            UteisForms.ArquivoLog(ArquivoMensagem, "EnviarFechamentoDiario Sql: " + Sql);
            #endregion
            #endregion
            #region [ BUSCAR DADOS ]
            try
            {
                using (SqlConnection vConexao = new ConexaoSql().Open())
                {

                    #region [ DECLARACAO DE DAO e LISTA de Venda]
                    NfSaidaDAO Dao = new NfSaidaDAO(vConexao);
                    List<ScanTechFechamentoDiario> lista = Dao.ListaScanTechEnviFechamentoDiario(Sql);

                    #endregion

                    #region [ FAZENDO LOOPING NA LISTA E ATRIBUINDO OS ITENS ]
                    foreach (ScanTechFechamentoDiario scan in lista)
                    {
                        // One closing is sent per date and terminal row. The log line follows each
                        // send, so after a failure the log lists the terminals that were handled
                        // before it.
                        Util.EnviarFechamento(scan, scan.terminal_id, 0, true);
                        UteisForms.ArquivoLog(ArquivoMensagem, "EnviarFechamentoDiario IdTerminal: " + scan.terminal_id.ToString() + " -  Valor Venda:" + scan.montoVentaLiquida.ToString());
                    }
                    #endregion
                }
            }
            catch (Exception erro)
            {
                // The error goes to the log file first and is then shown to the user; the method
                // returns normally afterwards.
                UteisForms.ArquivoLog(ArquivoMensagem, "Turno :  " + erro.Message);
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            #endregion


        }

        /// <summary>
        /// Disposes the form directly rather than calling Close.
        /// </summary>
        private void btnSair_Click(object sender, EventArgs e)
        {
            Dispose();
        }

        private void btnRelatorio_Click(object sender, EventArgs e)
        {
        }
    }
}
