/*
 * Cielo payment methods; Nenhum has value 0, the enum default.
 */
namespace MERCAFACIL
{
    public enum MetodoCielo
    {
        Nenhum,
        CartaoDeCredito,
        BoletoBancario,
        DebitoOnline,
        CartaoDeDebito
    }
}
