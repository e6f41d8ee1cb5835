/*
 * Shows a borderless message window and disposes it after the timer's first tick, on the OK
 * button, or on Enter or Escape. The label gets its text from Mensagem each time the form is
 * activated. The one-argument constructor keeps the designer's enabled 3000 ms timer. The
 * three-argument one either disables the timer and shows the OK button, or sets the timer's
 * interval.
 */
using System;
using System.Windows.Forms;

namespace FORMSNFCE
{
    public partial class FrmMensagemTef : Form
    {
        private string Mensagem = "";
        private bool autoClose = true;
        private int autoCloseInterval = 3000;

        public FrmMensagemTef(string _Mensagem)
        {
            Mensagem = _Mensagem;
            InitializeComponent();
        }

        public FrmMensagemTef(string _Mensagem, bool _autoClose, int _autoCloseInterval)
        {
            Mensagem = _Mensagem;
            autoClose = _autoClose;
            autoCloseInterval = _autoCloseInterval;
            InitializeComponent();
            
            // InitializeComponent must run before this block, because it creates the timer and
            // button that this block changes.
            if (!_autoClose)
            {
                TimerMensagemTef.Enabled = false;
                btnOk.Visible = true;
            }
            else
            {
                TimerMensagemTef.Interval = _autoCloseInterval;
            }
        }

        private void FrmMensagemTef_Activated(object sender, EventArgs e)
        {
            lblMensagemTef.Text = Mensagem;
        }

        private void TimerMensagemTef_Tick(object sender, EventArgs e)
        {
            this.Dispose();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            this.Dispose();
        }

        private void FrmMensagemTef_KeyDown(object sender, KeyEventArgs e)
        {
            // The designer sets KeyPreview, so these keys reach the form even while the OK button
            // has focus.
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Escape)
            {
                this.Dispose();
            }
        }
    }
}
