/*
 * Switches the till between the server connection (1) and the local database (2) and saves the
 * choice. Gravar tests the server before accepting 1, writes the number to config.xml, and then
 * sets ConfigFrenteCaixa.Tipo_ConexaoBanco and ConexaoSql.SetarConexao so the change applies at
 * once.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using DB;
using POJOS;
using UTEIS;

namespace FORMSNFCE
{
    /// <summary>
    /// Chooses where the till works: 1 - on the server (connection "a"/"b"), 2 - on the local database (offline).
    /// The choice is kept in config.xml's tipo_conexao and takes effect at once.
    /// </summary>
    public class FrmConfigConexao : Form
    {
        private string ArquivoConfigXML = Application.StartupPath + "\\config.xml";
        private RadioButton rbOnline = new RadioButton { Text = "1 - Online (servidor)", Location = new Point(20, 20), AutoSize = true };
        private RadioButton rbOffline = new RadioButton { Text = "2 - Offline (banco local)", Location = new Point(20, 50), AutoSize = true };

        public FrmConfigConexao()
        {
            Text = "Conexão"; StartPosition = FormStartPosition.CenterParent; ClientSize = new Size(320, 120); KeyPreview = true;
            var btn = new Button { Text = "Gravar", Location = new Point(20, 82), Width = 120 };
            Controls.AddRange(new Control[] { rbOnline, rbOffline, btn });
            // Any stored value other than 2 shows as online.
            rbOnline.Checked = ConfigFrenteCaixa.Tipo_ConexaoBanco != 2; rbOffline.Checked = !rbOnline.Checked;
            btn.Click += (s, e) => Gravar();
            KeyDown += (s, e) =>
            {
                // With KeyPreview, 1 or 2 from either the top row or the keypad picks an option,
                // Enter saves, and Esc closes without saving.
                if (e.KeyCode == Keys.D1 || e.KeyCode == Keys.NumPad1) rbOnline.Checked = true;
                else if (e.KeyCode == Keys.D2 || e.KeyCode == Keys.NumPad2) rbOffline.Checked = true;
                else if (e.KeyCode == Keys.Enter) Gravar();
                else if (e.KeyCode == Keys.Escape) Close();
            };
        }

        private void Gravar()
        {
            int tipo = rbOnline.Checked ? 1 : 2;
            // A failed server test keeps the form open and changes nothing. The offline choice is
            // saved without a test.
            if (tipo == 1 && !UteisNFCe.TestarConexao())
            {
                MessageBox.Show("Não foi possível se conectar com o Servidor.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(ArquivoConfigXML);
                // If the Config/tipo_conexao node is missing, SelectSingleNode returns null, and
                // the exception that follows is caught below.
                doc.SelectSingleNode("Config/tipo_conexao").InnerText = tipo.ToString();
                doc.Save(ArquivoConfigXML);
            }
            catch (Exception ex)
            {
                MessageBox.Show("config.xml : " + ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // These lines run after the catch as well, so a failed file write still switches the
            // connection in memory.
            ConfigFrenteCaixa.Tipo_ConexaoBanco = tipo;
            ConexaoSql.SetarConexao = tipo.ToString();
            Close();
        }
    }
}
