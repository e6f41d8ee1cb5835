using ACBrLib.PosPrinter;

namespace ACBrConfig
{
    /// <summary>
    /// Prints text on the receipt printer set up in ACBrPosPrinter.ini. The text may carry the
    /// library's tags (&lt;n&gt;, &lt;e&gt;, &lt;qrcode&gt;, &lt;/corte_total&gt; ...), which the library decodes.
    /// </summary>
    public class ImpressaoPOSPRINTER
    {
        /// <summary>Prints the text once and returns "OK"; a printer error is thrown to the caller.</summary>
        public string ImpressaoTexto(string Texto)
        {
            using (var posPrinter = new ACBrPosPrinter("", ""))
            {
                posPrinter.Ativar();
                try
                {
                    posPrinter.Imprimir(Texto, false, true, true, 1);
                }
                finally
                {
                    posPrinter.Desativar();
                }
            }
            return "OK";
        }
    }
}
