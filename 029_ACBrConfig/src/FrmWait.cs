/*
 * A wait window with a caption over a moving marquee bar. The Legenda property lets its opener
 * change the caption while work goes on.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ACBrConfig
{
    /// <summary>Borderless "please wait" window opened by SplashScreenManager.</summary>
    public class FrmWait : Form
    {
        readonly Label lblLegenda = new Label();
        readonly ProgressBar pbEspera = new ProgressBar();

        public FrmWait()
        {
            FormBorderStyle = FormBorderStyle.FixedSingle;
            // With no control box and an empty Text, no title bar is drawn.
            ControlBox = false;
            Text = "";
            ClientSize = new Size(300, 70);
            lblLegenda.SetBounds(12, 10, 276, 20);
            lblLegenda.Text = "Aguarde...";
            lblLegenda.TextAlign = ContentAlignment.MiddleCenter;
            pbEspera.SetBounds(12, 38, 276, 18);
            pbEspera.Style = ProgressBarStyle.Marquee;
            Controls.Add(lblLegenda);
            Controls.Add(pbEspera);
        }

        /// <summary>The caption shown above the progress bar.</summary>
        internal string Legenda
        {
            get { return lblLegenda.Text; }
            // Refresh paints the new caption straight away, because the long work holds up the
            // message loop that would paint it.
            set { lblLegenda.Text = value; lblLegenda.Refresh(); }
        }
    }
}
