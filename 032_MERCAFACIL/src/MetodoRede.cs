/*
 * Rede payment methods; Nenhum has value 0, the enum default.
 */
namespace MERCAFACIL
{
    public enum MetodoRede
    {
        Nenhum,
        CartaoDeCredito,
        BoletoBancario,
        DebitoOnline,
        CartaoDeDebito
    }
}
