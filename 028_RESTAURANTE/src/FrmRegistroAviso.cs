using System;
using System.Drawing;
using System.Windows.Forms;

namespace RESTAURANTE
{
    /// <summary>
    /// Notice the login shows while the system runs unregistered within its days of use: how many
    /// days are left to register it. Closing it lets the login go on.
    /// </summary>
    public class FrmRegistroAviso : Form
    {
        public FrmRegistroAviso(int DiasRestantes)
        {
            Text = "Registro do Sistema";
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(380, 130);
            Controls.Add(new Label
            {
                Name = "lblMensagem", Location = new Point(12, 12), Size = new Size(356, 70), TextAlign = ContentAlignment.MiddleCenter,
                Text = "Sistema não registrado.\nRestam " + DiasRestantes + " dia(s) para o registro.\nEntre em contato com o suporte."
            });
            Button btnOk = new Button { Name = "btnOk", Text = "OK", Location = new Point(152, 92), Size = new Size(75, 26), DialogResult = DialogResult.OK };
            Controls.Add(btnOk);
            AcceptButton = btnOk;
        }
    }
}
