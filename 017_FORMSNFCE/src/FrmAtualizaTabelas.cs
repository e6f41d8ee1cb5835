/*
 * Runs one blocking synchronisation step with the local database on the UI thread, then closes
 * itself. The step runs in the Shown handler. A false result or any exception brings up a warning,
 * and exceptions are also written to LogInicial.txt in the startup folder.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using UTEIS;

namespace FORMSNFCE
{
    /// <summary>
    /// Synchronises the terminal's local database with the server while showing progress:
    /// tipo 0 loads the server's tables into the local database, tipo 1 sends the pending local sales to the server.
    /// </summary>
    public class FrmAtualizaTabelas : Form
    {
        private static readonly string[] Tabelas = { "EMPRESA", "CONFIG", "TERMINAIS", "LOGIN", "FORMAPAGAMENTO", "CLIENTES", "PRODUTOS", "EAN", "PROMOCAO", "TAB_IBPT" };

        public FrmAtualizaTabelas(int tipo)
        {
            // ControlBox is off, so the window has no close box; the Shown handler closes it when
            // the step ends.
            Text = "Atualização de Tabelas"; StartPosition = FormStartPosition.CenterScreen; FormBorderStyle = FormBorderStyle.FixedDialog; ControlBox = false;
            ClientSize = new Size(420, 80);
            var lbl = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Font = new Font("Arial", 12F),
                Text = tipo == 0 ? "Atualizando as tabelas locais..." : "Enviando as vendas pendentes ao servidor..." };
            Controls.Add(lbl);
            Shown += (s, e) =>
            {
                // The step below blocks the UI thread, so the label is painted first; otherwise
                // the message may never appear.
                Refresh();
                bool ok;
                try
                {
                    // Any tipo other than 0 sends the pending sales. Tabelas is handed over as a
                    // new ArrayList.
                    ok = tipo == 0 ? UteisLocalDB.AtualizarTabelasLocais("", new ArrayList(Tabelas)) : UteisLocalDB.EnviarVendasServidor();
                }
                catch (Exception ex)
                {
                    UteisForms.ArquivoLog(Application.StartupPath + "\\LogInicial.txt", "FrmAtualizaTabelas : " + ex.Message);
                    ok = false;
                }
                if (!ok) MessageBox.Show("A atualização não foi concluída. Veja o log.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Close();
            };
        }
    }
}
