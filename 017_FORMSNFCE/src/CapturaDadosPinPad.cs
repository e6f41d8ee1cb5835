/*
 * Captures a customer CPF through the TEF pinpad and reports the outcome to the operator. The
 * public method calls a private helper that creates a fresh CliSitefAPI, resets the shared TEF
 * exit flag and counters, and asks the pinpad for the CPF, logging each step to a log file. The
 * helper logs and rethrows errors, and the public method turns them into an error dialog and
 * returns the CPF or an empty string.
 */
using System;
using System.Windows.Forms;
using FORMSPADRAO;
using POJOS;
using UTEIS;

namespace FORMSNFCE
{
    public class CapturaDadosPinPad
    {


        /// <summary>
        /// Computed once per instance: the file name uses the first ten characters of the server
        /// date's text with slashes removed, so instances created on the same server date write to
        /// the same file.
        /// </summary>
        string LogTEF = Application.StartupPath + @"\log_tef\" + "LogTef-" + UteisForms.DataServidor().ToString().Substring(0, 10).Replace("/", "") + ".txt";
        private CliSitefAPI clisitef;

        #region Métodos
        #region Métodos Captura Dados Pinpad
        /// <summary>
        /// Captura o CPF no PinPad do operador
        /// </summary>
        public string CapturarCpf_PinPad()
        {
            string cpfCapturado = "";

            try
            {
                // Chama o método que captura o CPF
                cpfCapturado = CapturarCpfPinPadAtualizandoUI();

                // An empty result shows a warning rather than an error, and either way the string
                // is returned.
                if (!string.IsNullOrEmpty(cpfCapturado))
                {
                    FrmMensagem.Sucesso("CPF capturado com sucesso: " + cpfCapturado, "Sucesso");
                }
                else
                {
                    FrmMensagem.Atencao("Não foi possível capturar o CPF.", "Atencao");
                }

            }
            catch (Exception ex)
            {
                FrmMensagem.Erro("Erro: " + ex.Message, "Erro");
            }

            return cpfCapturado;
        }

        private string CapturarCpfPinPadAtualizandoUI()
        {
            string cpfCapturado = "";

            try
            {
                // A new API object is created on every capture and stored in the field that
                // configuraTef also uses.
                clisitef = new CliSitefAPI();

                // Clears the shared exit flag and the API counters so state left by an earlier TEF
                // flow is not carried into this capture.
                ConfigFrenteCaixa.SairFluxoTEF = false;
                CliSitefAPI.ResetContadores();

                // Fixed values for a CPF-only request: a zero amount, a constant coupon id, and
                // the current local date and time as yyyyMMdd and HHmmss.
                string valor = "0";
                string cupom = "CUPOM01";
                string data = DateTime.Now.ToString("yyyyMMdd");
                string hora = DateTime.Now.ToString("HHmmss");
                string operador = ConfigFrenteCaixa.NomeOperador;
                string param_adic = "";

                UteisForms.ArquivoLog(LogTEF, "inicio - clisitef.CapturaCpfPinPad - valor: " + valor + " cupom: " + cupom);
                string cpf = clisitef.CapturaCpfPinPad(789, valor, cupom, data, hora, operador, param_adic);

                if (string.IsNullOrEmpty(cpf))
                {
                    UteisForms.ArquivoLog(LogTEF, "CapturaCpfPinPad retornou vazio.");
                    cpfCapturado = "";
                }
                else
                {
                    cpfCapturado = cpf;
                    UteisForms.ArquivoLog(LogTEF, "CPF capturado: " + cpfCapturado);
                }

            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(LogTEF, "Erro em CapturarCpfPinPadAtualizandoUI: " + ex.Message);
                // Rethrowing passes the exception to CapturarCpf_PinPad, which shows its message
                // in an error dialog.
                throw;
            }

            return cpfCapturado;
        }

        // === Métodos do fluxo ===

        private void configuraTef()
        {
            try
            {
                string IpSevidorTef = "";

                // The front-of-till IP is used when set, and otherwise the system-wide IP.
                if (!string.IsNullOrEmpty(ConfigFrenteCaixa.IpSevidorTef))
                { IpSevidorTef = ConfigFrenteCaixa.IpSevidorTef; }
                else
                { IpSevidorTef = ConfiguracaoSistema.IpServidorTef; }


                // The terminal id is zero-padded to eight digits, so 42 becomes "00000042". The
                // return code is only logged and not checked.
                int tefConfigured = clisitef.Configura(IpSevidorTef, ConfiguracaoSistema.IdLoja, ConfigFrenteCaixa.IdTerminal.ToString("00000000"));
                UteisForms.ArquivoLog(LogTEF, "Configura TEF retorno: " + tefConfigured);
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(LogTEF, "Erro em configuraTef: " + ex.Message);
                throw;
            }

        }



        public delegate void DelegateMensagem(string mensagem, int tipoComando);
        #endregion
        #endregion

    }
}
