// Another spelling of the MaskedNumber stand-in's format enum (stubs/MaskedNumber): the Designer code
// of FrmConfiguracaoSistema writes UTEIS.MaskedNumberFormat.X; each name here is the same value there.
namespace UTEIS
{
    public static class MaskedNumberFormat
    {
        public const global::MaskedNumber.MaskedNumberFormat Decimal4 = global::MaskedNumber.MaskedNumberFormat.Decimal4;
        public const global::MaskedNumber.MaskedNumberFormat Integer = global::MaskedNumber.MaskedNumberFormat.Integer;
        public const global::MaskedNumber.MaskedNumberFormat Percent = global::MaskedNumber.MaskedNumberFormat.Percent;
    }
}
