/*
 * Holds a single access-code string for a quotation (cotacao).
 */
namespace ESTOQUE
{
    public class CodigoAcessoCotacao
    {
        public string codigo_acesso { get; set; }

    }
}
