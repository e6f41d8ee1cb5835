/*
 * xUnit tests that check three helpers: a stored password decrypts back to the typed original and
 * matches no other, fiscal rounding under the pt-BR culture, and the GTIN check-digit test.
 */
using System.Globalization;
using System.Threading;
using UTEIS;
using Xunit;

namespace Tests
{
    public class UteisTests
    {
        [Fact]
        public void SenhaGuardadaComparaComoAsTelasDeLogin()
        {
            string guardada = Criptografia.CriptografaTexto("123456");
            Assert.NotEqual("123456", guardada);
            // as FrmLoginAcesso compares: DescriptografaTexto(stored) != typed refuses
            Assert.False(Criptografia.DescriptografaTexto(guardada) != "123456");
            Assert.True(Criptografia.DescriptografaTexto(guardada) != "654321");
        }

        [Fact]
        public void ArredondamentoFiscalAfastaDoZeroNaMetade()
        {
            // The inputs use a comma decimal separator, so the culture is set first.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("pt-BR");
            // 10,005 lies exactly on the half, and 10,01 expects rounding away from zero rather
            // than to even.
            Assert.Equal("10,01", UteisNfe.Arredonda("10,005", 2));
            Assert.Equal("2,34", UteisNfe.Arredonda("2,344", 2));
            // 1.5 × 2.005 = 3.0075, expected as 3.01.
            Assert.Equal(3.01m, UteisForms.CalculaSubTotal(1.5m, 2.005m));
            Assert.Equal(1.99m, UteisForms.TruncateDecimal(1.999m, 2));
        }

        [Fact]
        public void DigitoVerificadorDoGtin()
        {
            Assert.True(UteisNfe.verificaDigito("7891000315507"));
            // The same body with its last digit changed must fail.
            Assert.False(UteisNfe.verificaDigito("7891000315508"));
        }
    }
}
