/*
 * Fixes the integer code of each member of two enumerations. A default or zero value reads as
 * Nenhum or Regular, so existing numbers must keep their values.
 */
namespace POJOS
{
    public enum BeneficioTipo
    {
        Nenhum = 0,
        AliquotaZero = 1,
        ReduAliquota = 2,
        ReduBase = 3,
        CredPresumido = 4,
        Isencao = 5,
        Suspensao = 6,
        Territorial = 7
    }

    public enum RegimeEspecialTipo
    {
        Regular = 0,
        Diferenciado = 1,
        Especifico = 2,
        Favorecido = 3,
        Aduaneiro = 4
    }
}
