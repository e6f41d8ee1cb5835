using System.Windows.Forms;

namespace FORMSSELFCHECKOUT
{
    /// <summary>
    /// The self-checkout's question from a discount club (MercaFacil, CresceVendas): the club's message, the
    /// customer's answer in txtCpfTelefone (empty when cancelled), prefilled with what the PIN pad read.
    /// Built on the till's one-field dialog (FORMSNFCE.FrmEntradaSimples).
    /// </summary>
    public class FrmClubeDescontos : FORMSNFCE.FrmEntradaSimples
    {
        public TextBox txtCpfTelefone;

        /// <param name="leituraCodigoBarras">1 when the club asks for a barcode reading instead of typing (the field takes the scanner's input the same way).</param>
        public FrmClubeDescontos(string mensagem, int leituraCodigoBarras, string valorInicial) : this(new TextBox { Text = valorInicial ?? "" }, mensagem) { }
        private FrmClubeDescontos(TextBox t, string mensagem) : base("Clube de Descontos", mensagem, t) { txtCpfTelefone = t; }
    }
}
