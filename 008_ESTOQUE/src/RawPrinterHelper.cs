using System.IO;
using UTEIS;

namespace ESTOQUE
{
    /// <summary>
    /// Envia o arquivo de comandos de etiqueta (PPLA/PPLB/EZPL/ZPL) gravado pelas telas de etiqueta
    /// direto para a impressora, sem passar pelo driver.
    /// </summary>
    public class RawPrinterHelper
    {
        public void SendFileToPrinter(string impressora, string arquivo)
        {
            RawPrinter.Send(impressora, File.ReadAllBytes(arquivo));
        }
    }
}
