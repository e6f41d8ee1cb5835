using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using UTEIS;

namespace RESTAURANTE
{
    /// <summary>
    /// Shown by the login when the days of use are over and the system is not registered: it gives
    /// the company's CNPJ and the disk serial the registration is tied to, for the support, and the
    /// system ends when it closes.
    /// </summary>
    public class FrmRegistro : Form
    {
        public FrmRegistro(int DiasRestantes)
        {
            Text = "Registro do Sistema";
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ControlBox = false;
            ClientSize = new Size(400, 170);
            string unidade = Path.GetPathRoot(Application.StartupPath + "\\LogInicial.txt").Replace("\\", "").Replace(":", "");
            string serial = "";
            try { serial = UteisForms.SerialHd(unidade); } catch (Exception) { }
            Controls.Add(new Label
            {
                Name = "lblMensagem", Location = new Point(12, 12), Size = new Size(376, 110),
                Text = "O prazo de uso do sistema terminou (" + DiasRestantes + " dia(s)) e ele não está registrado.\n" +
                       "Entre em contato com o suporte e informe:\n\nCNPJ: " + UteisEmpresa.Cnpj + "\nSerial: " + serial
            });
            Button btnSair = new Button { Name = "btnSair", Text = "Sair", Location = new Point(162, 132), Size = new Size(75, 26) };
            btnSair.Click += (s, e) => Close();
            Controls.Add(btnSair);
            // Unregistered past its days the system does not go on: the login waits on this dialog.
            FormClosed += (s, e) => Environment.Exit(0);
        }
    }
}
