/*
 * Shows a voucher image, received as base64, in a fixed dialog that closes on click, Escape or
 * Enter. The constructor builds the controls, tries to decode the image into the picture box, then
 * sizes the window from the image's proportions. If decoding fails, sizing falls back to the
 * default aspect ratio and the title changes to an unavailable notice.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace FORMSNFCE
{
    /// <summary>
    /// Janela de apoio: exibe o voucher BuyHelp como imagem (recebida em base64).
    /// Clique, ESC ou Enter fecha. Abre redimensionada mantendo a proporcao original do voucher.
    /// </summary>
    public class FrmVoucherBuyHelp : Form
    {
        // Tela usada como limite: 62% da largura e 80% da altura disponivel (area util).
        private const double FracaoLarguraTela = 0.62;
        private const double FracaoAlturaMax = 0.80;
        // Fallback quando a proporcao da imagem nao pode ser lida.
        private const double AspectoPadrao = 2.0348837209302326;

        private System.ComponentModel.IContainer components;
        private PictureBox picVoucher;

        public FrmVoucherBuyHelp(string voucherBase64, decimal economia, string nomeCliente)
        {
            InitializeComponent();

            // Null or empty input skips decoding through short-circuit evaluation.
            bool exibido = !string.IsNullOrEmpty(voucherBase64) && ExibirVoucher(voucherBase64);

            // This runs even when decoding failed, so the empty picture box still gets a sensibly
            // sized window.
            AjustarTamanhoProporcional();

            if (!exibido)
                this.Text = "Voucher BuyHelp indisponível";
        }

        private bool ExibirVoucher(string voucherBase64)
        {
            byte[] bytes;
            try
            {
                bytes = Convert.FromBase64String(voucherBase64);
            }
            catch
            {
                return false;
            }

            // Se vier SVG, nao decodifica -> cai no aviso.
            string inicio = System.Text.Encoding.UTF8.GetString(bytes, 0, Math.Min(bytes.Length, 64))
                .TrimStart();
            if (inicio.StartsWith("<svg", StringComparison.OrdinalIgnoreCase) ||
                inicio.StartsWith("<?xml", StringComparison.OrdinalIgnoreCase))
                return false;

            try
            {
                using (var ms = new MemoryStream(bytes))
                using (var img = Image.FromStream(ms))
                {
                    // The image is copied into a new Bitmap because an image loaded from a stream
                    // depends on that stream, which is disposed at the end of this block.
                    picVoucher.Image = new Bitmap(img);
                }
                picVoucher.SizeMode = PictureBoxSizeMode.Zoom;
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Largura = 62% da tela; altura derivada da proporcao da imagem.
        /// Se estourar 80% da altura, escala pela altura mantendo proporcao (nunca estica).
        /// </summary>
        private void AjustarTamanhoProporcional()
        {
            double aspecto = AspectoPadrao; // largura / altura
            if (picVoucher.Image != null && picVoucher.Image.Height > 0)
                aspecto = (double)picVoucher.Image.Width / picVoucher.Image.Height;

            Rectangle area = Screen.PrimaryScreen.WorkingArea;

            double larguraDesejada = area.Width * FracaoLarguraTela;
            // Example: on a 1920x1040 working area with aspect 2.0, the width is 1190.4 and the
            // height 595.2, which is under the 832 cap; with aspect 1.0 the height 1190.4 is
            // capped to 832, giving width 832.
            double alturaDesejada = larguraDesejada / aspecto;

            double alturaMax = area.Height * FracaoAlturaMax;
            if (alturaDesejada > alturaMax)
            {
                alturaDesejada = alturaMax;
                larguraDesejada = alturaDesejada * aspecto;
            }

            // Limite inferior apenas para nao ficar ilegivel em telas pequenas.
            if (larguraDesejada < 480)
            {
                larguraDesejada = 480;
                alturaDesejada = larguraDesejada / aspecto;
            }

            // ClientSize excludes the border and title bar, so the whole window is slightly larger
            // than these values.
            ClientSize = new Size((int)Math.Round(larguraDesejada), (int)Math.Round(alturaDesejada));
            // The window is centered again because changing its size moved its center.
            CenterToScreen();
        }

        // Clique, ESC ou Enter fecha.
        private void picVoucher_Click(object sender, EventArgs e) => Close();

        /// <summary>
        /// KeyPreview is on, so these keys reach the form even while the picture box has focus.
        /// </summary>
        private void FrmVoucherBuyHelp_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape) Close();
            if (e.KeyCode == Keys.Enter) Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.picVoucher = new PictureBox();
            ((System.ComponentModel.ISupportInitialize)this.picVoucher).BeginInit();
            this.SuspendLayout();
            // 
            // picVoucher
            // 
            this.picVoucher.Cursor = Cursors.Hand;
            this.picVoucher.Dock = DockStyle.Fill;
            this.picVoucher.Location = new Point(0, 0);
            this.picVoucher.Name = "picVoucher";
            this.picVoucher.Size = new Size(700, 344);
            this.picVoucher.SizeMode = PictureBoxSizeMode.Zoom;
            this.picVoucher.TabIndex = 0;
            this.picVoucher.TabStop = false;
            this.picVoucher.Click += new EventHandler(this.picVoucher_Click);
            // 
            // FrmVoucherBuyHelp
            // 
            this.BackColor = Color.White;
            this.ClientSize = new Size(700, 344);
            this.Controls.Add(this.picVoucher);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmVoucherBuyHelp";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Desconto BuyHelp";
            this.KeyDown += new KeyEventHandler(this.FrmVoucherBuyHelp_KeyDown);
            ((System.ComponentModel.ISupportInitialize)this.picVoucher).EndInit();
            this.ResumeLayout(false);
        }
    }
}
