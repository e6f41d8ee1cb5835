/*
 * Builds a ZIP of the period's note XMLs and e-mails its link to the current company's accountant.
 * The parameterless constructor sets the previous month as the default period for a manual run.
 * The second constructor overrides the period, runs Enviar once the form is shown and closes it.
 * Enviar reads the accountant and the notes over one connection and checks both. It then writes
 * the XML files to a folder, zips and removes that folder, sends the e-mail and, for scheduled
 * runs, records the run.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DAO;
using DB;
using EnviarEmail.Models;
using EnviarEmail.Services;
using POJOS;
using UTEIS;

namespace ESTOQUE
{
    /// <summary>
    /// Sends the accountant (empresa_contabilidade's e-mail of the current company) the XMLs of the
    /// notes authorised or cancelled in a period: they are written to one ZIP under
    /// xml_contabilidade\ beside the program and the e-mail carries its link. Opened from the back
    /// office's menu (the user picks the period) or by the scheduler's ENVIAR_XML task with the
    /// period given, which sends at once, records the run in tarefa_executada and closes.
    /// </summary>
    public class FrmEnviarNotasContabilidade : Form
    {
        private readonly DateTimePicker dtInicial = new DateTimePicker { Format = DateTimePickerFormat.Short, Location = new Point(110, 15), Width = 110 };
        private readonly DateTimePicker dtFinal = new DateTimePicker { Format = DateTimePickerFormat.Short, Location = new Point(110, 45), Width = 110 };
        private readonly Button btnEnviar = new Button { Text = "Enviar", Location = new Point(240, 43), Width = 90 };
        private readonly Label lblStatus = new Label { Location = new Point(12, 80), Size = new Size(330, 40) };
        private readonly bool tarefaAgendada;

        public FrmEnviarNotasContabilidade()
        {
            Text = "Enviar XMLs para a contabilidade";
            ClientSize = new Size(350, 125);
            Controls.Add(new Label { Text = "Data inicial", Location = new Point(12, 18), AutoSize = true });
            Controls.Add(new Label { Text = "Data final", Location = new Point(12, 48), AutoSize = true });
            Controls.AddRange(new Control[] { dtInicial, dtFinal, btnEnviar, lblStatus });
            // The previous month by default, the period the scheduler sends.
            DateTime hoje = UteisForms.DataServidor();
            // Day 1 of the server's month moved back one month, and day 1 moved back one day: the
            // whole previous month. For a January run this gives December of the year before.
            dtInicial.Value = new DateTime(hoje.Year, hoje.Month, 1).AddMonths(-1);
            dtFinal.Value = new DateTime(hoje.Year, hoje.Month, 1).AddDays(-1);
            btnEnviar.Click += (s, e) => Enviar();
        }

        /// <summary>The scheduler's call: the period as dates in text (dd/MM/yyyy).</summary>
        public FrmEnviarNotasContabilidade(string DataInicial, string DataFinal) : this()
        {
            // Scheduled runs log errors to a file instead of showing a message box, and they
            // record tarefa_executada.
            tarefaAgendada = true;
            // Converted with the current culture.
            dtInicial.Value = Convert.ToDateTime(DataInicial);
            dtFinal.Value = Convert.ToDateTime(DataFinal);
            // Enviar catches all its errors, so the form closes whether the send worked or not.
            Shown += (s, e) => { Enviar(); Close(); };
        }

        private void Enviar()
        {
            try
            {
                // Blocks a second click while sending. The finally below re-enables the button on
                // every path.
                btnEnviar.Enabled = false;
                // The period as short-date text in the current culture is what the DAO query and
                // the e-mail receive.
                string de = dtInicial.Value.ToShortDateString(), ate = dtFinal.Value.ToShortDateString();
                EmpresaContabilidade contador;
                List<NfSaidaXml> notas;
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    // Loads every accountant row and keeps the first one that belongs to the
                    // current company.
                    contador = new EmpresaContabilidadeDAO(conn).TodosRegistros("").FirstOrDefault(c => c.empresa_id == UteisEmpresa.IdEmpresa);
                    notas = new NfSaidaXmlDAO(conn).TodosRegistros_ArquivarXML(UteisEmpresa.IdEmpresa, de, ate, false).ToList();
                }
                // Checked after the connection closes. A missing accountant or an empty note list
                // ends the run through the catch below, before any file is written.
                if (contador == null || string.IsNullOrWhiteSpace(contador.email_empresa_contabilidade))
                    throw new Exception("A empresa não tem contador com e-mail cadastrado.");
                if (notas.Count == 0)
                    throw new Exception("Nenhuma nota com XML no período " + de + " a " + ate + ".");

                // The name depends only on the CNPJ and the period, so running the same period
                // again reuses the same folder and ZIP names.
                string nome = "XML_" + UteisEmpresa.Cnpj + "_" + dtInicial.Value.ToString("yyyyMMdd") + "_" + dtFinal.Value.ToString("yyyyMMdd");
                string pasta = Path.Combine(Application.StartupPath, "xml_contabilidade", nome);
                Directory.CreateDirectory(pasta);
                foreach (NfSaidaXml n in notas)
                {
                    // The return XML is preferred, and the sent XML is used when there is none. A
                    // cancelled note also gets its cancellation XML as a separate "-can.xml" file.
                    File.WriteAllText(Path.Combine(pasta, n.chavenfe + "-nfe.xml"), string.IsNullOrEmpty(n.xml_retorno) ? n.xml_envio : n.xml_retorno);
                    if (!string.IsNullOrEmpty(n.xml_cancelamento))
                        File.WriteAllText(Path.Combine(pasta, n.chavenfe + "-can.xml"), n.xml_cancelamento);
                }
                string zip = pasta + ".zip";
                // ZipFile.CreateFromDirectory fails when the destination file exists, so an
                // earlier ZIP of the same period is removed first.
                if (File.Exists(zip)) File.Delete(zip);
                ZipFile.CreateFromDirectory(pasta, zip);
                // Only the ZIP stays on disk.
                Directory.Delete(pasta, true);

                var email = new EmailNotasFiscais
                {
                    Destinatario = contador.email_empresa_contabilidade.Trim(),
                    Cnpj = UteisEmpresa.Cnpj,
                    RazaoSocial = UteisEmpresa.RazaoSocial,
                    PeriodoInicial = de,
                    PeriodoFinal = ate,
                    ModeloNota = ModeloNota.NFCeENFe,
                    DownloadLink = new Uri(zip).AbsoluteUri,
                };
                // Awaited on the thread pool: waiting on the UI thread for a task that resumes on
                // it would never end.
                var status = Task.Run(() => new EmailServices().EnviarEmailAsync(email)).GetAwaiter().GetResult();
                // The returned status is read as an HTTP code: 300 or above counts as a failure.
                if ((int)status >= 300) throw new Exception("O envio do e-mail falhou: " + (int)status + " " + status);

                // Reached only when the send succeeded, so a failed scheduled run records nothing.
                if (tarefaAgendada)
                    using (SqlConnection conn = new ConexaoSql().Open())
                        new TarefaExecudadaDAO(conn).InserirRegistro(new TarefaExecutada { tarefa_executada_nome = "ENVIAR_XML", nome_estacao = Environment.MachineName, empresa_id = UteisEmpresa.IdEmpresa });
                lblStatus.Text = notas.Count + " notas enviadas para " + contador.email_empresa_contabilidade;
            }
            catch (Exception ex)
            {
                lblStatus.Text = ex.Message;
                if (tarefaAgendada) UteisForms.ArquivoLogErros("FrmEnviarNotasContabilidade", "Enviar", ex.Message);
                else MessageBox.Show(ex.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                btnEnviar.Enabled = true;
            }
        }
    }
}
