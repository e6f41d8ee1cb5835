/*
 * Enumerates four symmetric cipher algorithms by name, numbered from zero in declaration order.
 */
namespace UTEIS
{
    public enum CryptProvider
    {
        Rijndael,
        RC2,
        DES,
        TripleDES
    }
}
