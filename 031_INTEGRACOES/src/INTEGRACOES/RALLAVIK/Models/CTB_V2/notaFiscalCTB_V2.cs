/*
 * Declares an empty internal class with no members or behavior.
 */
using POJOS;
using System.Net.Http;
using UTEIS;

namespace INTEGRACOES.RALLAVIK.Models.CTB_V2
{
    internal class notaFiscalCTB_V2
    {
    }
}
