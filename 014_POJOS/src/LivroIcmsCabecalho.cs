/*
 * Declares a class with no members, so its instances carry no data.
 */
namespace POJOS
{
    public class LivroIcmsCabecalho
    {
    }
}
