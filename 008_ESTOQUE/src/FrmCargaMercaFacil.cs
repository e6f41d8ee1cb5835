/*
 * Sends data from the local system to the MercaFacil services. The constructor loads the
 * integration settings for the current company into token and secretKey, and disables a send
 * button when its credential is empty. Each send button asks for confirmation and then calls
 * EnviarCarga. Option 0 checks the login and sends the product list to the ERP endpoint. Option 1
 * sends products, operators and sales for each ticked checkbox through the PDV client and marks
 * the sent records. The load handler fills the date range from the server date.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BLL;
using MERCAFACIL;
using POJOS;
using UTEIS;
using System.Timers;

namespace ESTOQUE
{
    public partial class FrmCargaMercaFacil : Form
    {
        public static string MensagemProcesando = "";
        public MercaFacilBLL MFBll;
        public MercaFacilClient MFClient;
        /// <summary>
        /// These stay empty unless matching configuration entries are found; they are read later by
        /// EnviarCarga and ValidaLogin.
        /// </summary>
        string token = "";
        string secretKey = "";

        public FrmCargaMercaFacil()
        {
            InitializeComponent();

            try
            {
                MFBll = new MercaFacilBLL();
                var _listaConfig = MFBll.CarregaLogin(UteisEmpresa.IdEmpresa);

                // If a parameter appears more than once, the last matching entry wins.
                foreach (ConfiguracaoSistema config in _listaConfig)
                {
                    if (config.Parametro == "token_mercafacil")
                    {
                        token = config.ValorParametro;
                    }
                    
                    if (config.Parametro == "secret_key_mercafacil")
                    {
                        secretKey = config.ValorParametro;
                    }

                }

                // Only the token decides whether the ERP button is enabled; an empty secret key
                // still leaves it enabled.
                if (token == "")
                {
                    this.btnEnviar.Enabled = false;
                }

                if (ConfiguracaoSistema.token_integracao_pdv_mercafacil == "")
                {
                    this.btnEnviarPDV.Enabled = false;
                }
            }
            catch (Exception)
            {
                // Configuration errors are rethrown, so creating the form fails instead of showing
                // it half set up.
                throw;
            }
        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            this.Dispose();
        }

        /// <summary>
        /// opcao 0 takes the ERP path; any other value takes the PDV path. Any exception in either
        /// path ends in the error message box at the bottom.
        /// </summary>
        void EnviarCarga(int opcao)
        {
            try
            {
                if (opcao == 0)
                {
                    // ValidaLogin builds its own client from the same credentials, so this
                    // instance is only used for the upload.
                    MFClient = new MercaFacilClient(token, secretKey, null);

                    if (!ValidaLogin(token, secretKey))
                    {
                        MessageBox.Show("Login Inválido !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    var lista = MFBll.ListaProdutos(UteisEmpresa.IdEmpresa);

                    Cursor = Cursors.WaitCursor;

                    MFClient.produtos.NovoProduto(lista);

                    Cursor = Cursors.Default;

                    MessageBox.Show("Enviada com sucesso", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    this.MensagemHora.Text = " ";
                }
                else
                {
                    SolveVio.SolveVioClient MFClientv22 = new SolveVio.SolveVioClient(ConfiguracaoSistema.token_integracao_pdv_mercafacil, null);
                    MFClientv22.api.SetPdvVersion(ConfigRetaguarda.Versao);
                    // Counts each category that was ticked and sent, whether or not the service
                    // reported Success.
                    int contadorProcesado = 0;

                    Cursor = Cursors.WaitCursor;

                    
                    // Sync flags are updated only when the service returns Success. A failed
                    // category leaves its records as they were.
                    if (ctl_produtos.Checked)
                    {
                        var listaProdutos = MFBll.ListaProdutosPDV(UteisEmpresa.IdEmpresa, false);
                        var retornoProdutos = MFClientv22.dadosErp.Produtos(listaProdutos);
                        contadorProcesado++;

                        if (retornoProdutos.Success)
                        {
                            foreach (var p in listaProdutos)
                            {
                                // Convert.ToInt32 throws on a non-numeric Sku, which stops the
                                // loop and goes to the catch below. Records already updated stay
                                // updated.
                                MFBll.AtualizarSincronizacaoClubeDesconto(Convert.ToInt32(p.Sku), 3);
                            }
                        }
                    }

                    if (ctl_operadores.Checked)
                    {
                        var listaOperadores = MFBll.ListaOperadoresPDV(UteisEmpresa.IdEmpresa, false);
                        var retornoOperadores = MFClientv22.dadosErp.Operadores(listaOperadores);
                        contadorProcesado++;

                        if (retornoOperadores.Success)
                        {
                            foreach (var p in listaOperadores)
                            {
                                MFBll.AtualizarSincronizacaoClubeDesconto(Convert.ToInt32(p.Id), 2);
                            }
                        }
                    }

                    if (ctl_vendas.Checked)
                    {
                        // The date range is passed as the masked text of both fields, as typed.
                        var listaVendas = MFBll.ListaVendasPDV(UteisEmpresa.IdEmpresa, ctl_data_inicial.Text, ctl_data_final.Text, false, 0);
                        var retornoVendas = MFClientv22.dadosErp.EnviarCupons(listaVendas);
                        contadorProcesado++;

                        if (retornoVendas.Success)
                        {
                            foreach (var p in listaVendas)
                            {
                                MFBll.AtualizarSincronizacaoClubeDesconto(p.nf_saida_id, 1);
                            }
                        }
                    }

                    Cursor = Cursors.Default;

                    // For example, with only Vendas ticked the counter is 1, so the success
                    // message shows. With no box ticked it stays 0 and the warning shows.
                    if (contadorProcesado > 0)
                    {
                        MessageBox.Show("Carga enviada com sucesso !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show("a Carga não foi enviada !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }

                    this.MensagemHora.Text = " ";
                }
            }
            catch (Exception ex)
            {
                // The exception message is appended right after "Erro !" with no separator.
                MessageBox.Show("Erro !" + ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The login counts as valid when listing orders does not throw; the returned list is not
        /// used.
        /// </summary>
        public bool ValidaLogin(string token, string _secretKey)
        {
            MERCAFACIL.MercaFacilClient MFClient = new MERCAFACIL.MercaFacilClient(token, _secretKey, null);

            try
            {
                var lista = MFClient.pedidos.ListaPedidos();

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private void btnEnviar_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Confirma o início da carga? ", "Atenção!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                this.MensagemHora.Text = " Enviando carga. Aguarde ...";
                EnviarCarga(0);
            }
        }

        private void FrmCargaMobile_Load(object sender, EventArgs e)
        {
            // Both fields get the same server date, so by default the sales range covers a single
            // day.
            this.ctl_data_inicial.Text = UteisForms.DataServidor().ToShortDateString();
            this.ctl_data_final.Text = UteisForms.DataServidor().ToShortDateString();
        }

        private void btnEnviarPDV_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Confirma o início da carga? ", "Atenção!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                this.MensagemHora.Text = " Enviando carga. Aguarde ...";
                EnviarCarga(1);
            }
        }
    }
}
