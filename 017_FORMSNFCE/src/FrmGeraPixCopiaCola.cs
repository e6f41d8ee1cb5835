/*
 * Shows a Pix copy-and-paste payload as a QR code and lets the operator confirm payment, print the
 * code, or cancel. The constructor builds the payload from key, amount and description, keeps it
 * in a hidden text box and draws it into the 400x400 picture box. F2, F3 and ESC reach the
 * handlers because the form previews keys. Confirming sets the shared PixCopiaColaConfirmada flag
 * before closing, while cancelling only closes, leaving the flag as it was.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using UTEIS;

namespace FORMSNFCE
{
    public partial class FrmGeraPixCopiaCola : Form
    {
        /// <summary>
        /// Amount and description are kept for the printed receipt, which repeats them next to the
        /// QR code.
        /// </summary>
        private decimal valor_operacao = 0;
        private string mensagemQRCODE = "";
        private string _descricao = "";
        public FrmGeraPixCopiaCola(string chavePix, decimal valor, string descricao)
        {
            InitializeComponent();
            TemaVisual.AplicarTemaCompleto(this);
            mensagemQRCODE = GerarPixCopiaCola.GerarPix(chavePix, valor, descricao);
            valor_operacao = valor;
            _descricao = descricao;
            textBox1.Text = mensagemQRCODE;
            GerarChavePix(mensagemQRCODE);
        }

        /// <summary>
        /// Rendering at 400x400 matches the picture box size, so the stretch mode does not distort
        /// the code.
        /// </summary>
        void GerarChavePix(string mensagemQRCODE)
        {
            imageQrCode.Image = GerarQRCode(400, 400, mensagemQRCODE);
        }
        private Bitmap GerarQRCode(int width, int height, string text)
        {
            try
            {
                var barcodeWriter = new ZXing.BarcodeWriter();
                var options = new ZXing.Common.EncodingOptions()
                {
                    Width = width,
                    Height = height,
                    Margin = 0
                };
                barcodeWriter.Options = options;
                barcodeWriter.Format = ZXing.BarcodeFormat.QR_CODE;
                var result = barcodeWriter.Write(text);

                return new System.Drawing.Bitmap(result);
            }
            catch (Exception)
            {
                throw;
            }
        }

        private void btnConfirmado_Click(object sender, EventArgs e)
        {
            // The caller reads this static flag after the form closes; only this path sets it to
            // true.
            POJOS.ConfigFrenteCaixa.PixCopiaColaConfirmada = true;
            this.Dispose();
        }

        private void FrmGeraPixCopiaCola_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                btnConfirmado_Click(null, null);
            }

            if (e.KeyCode == Keys.F3)
            {
                button1_Click(null, null);
            }
            // Keys are checked separately, so each matching key calls its handler.
            if (e.KeyCode == Keys.Escape)
            {
                btnSair_Click(null, null);
            }
        }

        private void btnSair_Click(object sender, EventArgs e)
        {
           
            this.Dispose();
        }

        void ImprimirQrCode()
        {
            try
            {
                string texto_completo = "";
                string modelo = "3";
                string largura_qrcode = "8";
                string nivel_correcao_erro = "0";
                // The tagged text is passed to the POS printer as one string; each tag is followed
                // by the printer class, not by this form.
                texto_completo += "</zera>";
                texto_completo += "</linha_dupla>";
                texto_completo += "<qrcode_tipo>" + modelo + "</qrcode_tipo>" + Environment.NewLine;
                texto_completo += "<qrcode_largura>" + largura_qrcode + "</qrcode_largura>" + Environment.NewLine;
                texto_completo += "<qrcode_error>" + nivel_correcao_erro + "</qrcode_error>" + Environment.NewLine;


                texto_completo += "<n><e>"+ UTEIS.UteisEmpresa.NomeEmpresa + "</e></n>" + Environment.NewLine;
                // Takes the first 10 and 8 characters of the date and time strings; a shorter
                // string throws, and the catch below shows it as an error message.
                texto_completo += "DATA/HORA....: " + UTEIS.UteisForms.DataServidor().ToString().Substring(0, 10) + " - " + UTEIS.UteisForms.HoraServidor().ToString().Substring(0, 8) + Environment.NewLine;
                texto_completo += "TURNO........: " + POJOS.ConfigFrenteCaixa.Turno + Environment.NewLine;
                texto_completo += "OPERADOR.....: " + POJOS.ConfigFrenteCaixa.IdOperador.ToString() + " - " + POJOS.ConfigFrenteCaixa.NomeOperador.ToString() + Environment.NewLine;
                texto_completo += "=====================================" + Environment.NewLine;
                texto_completo += _descricao + Environment.NewLine;
                // N2 formats the amount with two decimals in the current culture, for example
                // 1234.5 as 1,234.50 in a culture that groups with commas.
                texto_completo += "<n><e>Valor R$:"+ valor_operacao.ToString("N2") + "</e>" + Environment.NewLine;
                texto_completo += "<qrcode>" + mensagemQRCODE.Trim() + "</qrcode>" + Environment.NewLine;
                texto_completo += "</corte_total>" + Environment.NewLine;
                new ACBrConfig.ImpressaoPOSPRINTER().ImpressaoTexto(texto_completo);
            }
            catch (Exception E)
            {
                MessageBox.Show(E.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            ImprimirQrCode();
        }
    }
}
