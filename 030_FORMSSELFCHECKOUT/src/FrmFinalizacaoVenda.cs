/*
 * On load, applies the shared color theme, shows the amount paid as currency and starts the
 * 10-second timer. The form closes with DialogResult.OK on the timer's first tick or when the
 * button is pressed.
 */
using System;
using System.Windows.Forms;

namespace FORMSSELFCHECKOUT
{
    public partial class FrmFinalizacaoVenda : Form
    {
        private decimal _totalPago;

        public FrmFinalizacaoVenda(decimal totalPago)
        {
            _totalPago = totalPago;
            InitializeComponent();
        }

        private void FrmFinalizacaoVenda_Load(object sender, EventArgs e)
        {
            TemaVisual.AplicarTemaCores(this);

            lblTotal.Text = _totalPago.ToString("C2");
            timerRetorno.Start();
        }

        private void timerRetorno_Tick(object sender, EventArgs e)
        {
            // Stopping the timer first keeps it from ticking again while the form is closing.
            timerRetorno.Stop();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnVoltar_Click(object sender, EventArgs e)
        {
            timerRetorno.Stop();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
