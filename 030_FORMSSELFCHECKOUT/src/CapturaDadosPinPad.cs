/*
 * Captures a customer CPF from the TEF pin pad without blocking the form. CapturarCpf_PinPad runs
 * the blocking capture on a worker thread, then reports the outcome to the operator in a message
 * box. Each capture builds a fresh CliSitefAPI instance, stored in the clisitef field, and clears
 * the shared TEF exit flag and counters first. configuraTef reads that same field, so it has to
 * run after a capture has assigned it.
 */
using BLL;
using FORMSDCE;
using FORMSNFCE;
using FORMSTEF;

using POJOS;
using System;

using System.Windows.Forms;
using UTEIS;

using System.Threading.Tasks;
using DAO;

namespace FORMSSELFCHECKOUT
{
    public class CapturaDadosPinPad
    {
        public delegate void DelegateMensagem(string Mensagem, int TipoComando);
        private CliSitefAPI clisitef;
        /// <summary>
        /// Daily log file path, built from the first ten characters of the server date with the
        /// slashes removed; it assumes that date string is at least ten characters long.
        /// </summary>
        string LogTEF = Application.StartupPath
                         + "\\log_tef\\LogTef-" + UTEIS.UteisForms.DataServidor().ToString().Substring(0, 10).Replace("/", "") + ".txt";
        public CapturaDadosPinPad()
        {
        }

        public async Task<string> CapturarCpf_PinPad()
        {
            string CPF = "";

            try
            {
                // Task.Run keeps the pin pad wait off the UI thread, and await resumes on the
                // form's context so the message boxes below can be shown safely.
                CPF = await Task.Run(() => CapturarCpfPinPadAtualizandoUI());

                // The value is null when the pin pad returned an empty string, so IsNullOrEmpty
                // covers both that case and the initial "".
                if (!string.IsNullOrEmpty(CPF))
                {
                    FrmMensagem.Info($"CPF capturado com sucesso: {CPF}", "Sucesso");
                }
                else
                {
                    FrmMensagem.Atencao("Não foi possível capturar o CPF.", "Aviso");
                }
            }
            catch (Exception ex)
            {
                // Errors are caught here rather than passed on, so the caller gets "" back after
                // an exception.
                FrmMensagem.Erro($"Erro: {ex.Message}", "Falha");
            }

            return CPF;
        }

        private string CapturarCpfPinPadAtualizandoUI()
        {
            string cpf = null;

            try
            {
                // A new API object per capture, also kept in the field that configuraTef uses.
                clisitef = new CliSitefAPI();
                // Clears the shared exit flag and counters so state left by an earlier TEF flow
                // does not affect this capture.
                POJOS.ConfigFrenteCaixa.SairFluxoTEF = false;
                CliSitefAPI.ResetContadores();

                // Only the CPF is captured, so the amount is a fixed "0" and the coupon a fixed
                // label.
                string valor = "0";
                string cupom = "CUPOM01";
                string data = DateTime.Now.ToString("yyyyMMdd");
                string hora = DateTime.Now.ToString("HHmmss");
                string Operador = POJOS.ConfigFrenteCaixa.NomeOperador;
                string ComandoRetorno = "";

                UteisForms.ArquivoLog(LogTEF, " inicio - clisitef.Venda  - valor : " + valor.ToString() + " cupom : " + cupom.ToString() + "");

                string retorno = clisitef.CapturaCpfPinPad(789, valor, cupom, data, hora, Operador, ComandoRetorno);
                // An empty reply means no CPF was read; any other reply is taken as the CPF
                // itself.
                if (retorno == "")
                {
                    UteisForms.ArquivoLog(LogTEF, " retorno = 0  - antes grava transcao " + "");
                    int tentativa = 0;
                    bool persiste = true;
                    
                    while (persiste)
                    {
                        try
                        {
                            UteisForms.ArquivoLog(LogTEF, " retorno = 0  - antes grava transcao - tentativa = " + tentativa.ToString() + "");
                            persiste = false;
                            break;
                        }
                        catch (Exception EX)
                        {
                            UteisForms.ArquivoLog(LogTEF, " retorno = 0  - antes grava transcao - tentativa = " + tentativa.ToString() + " exception =  " + EX.Message + "");
                        }
                    }
                }
                else
                    cpf = retorno;

            }
            catch (Exception ex)
            {
                // Rethrows with the stack intact to CapturarCpf_PinPad, which reports the error.
                throw;
            }

            return cpf;
        }

        private void configuraTef()
        {
            try
            {
                string IpSitef = "";

                // The front-register server IP takes precedence, and the system-wide IP is used
                // only when it is empty.
                if (POJOS.ConfigFrenteCaixa.IpSevidorTef != "")
                { IpSitef = POJOS.ConfigFrenteCaixa.IpSevidorTef; }
                else
                { IpSitef = POJOS.ConfiguracaoSistema.IpServidorTef; }

                // The terminal id is padded to eight digits, so 12 becomes "00000012".
                clisitef.Configura(IpSitef, POJOS.ConfiguracaoSistema.IdLoja,
                    POJOS.ConfigFrenteCaixa.IdTerminal.ToString("00000000"));
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(LogTEF, "FrmFechamentoCupom - configuraTef    " + ex.Message);
                throw ex;
            }
        }
    }
}
