/*
 * Holds the results of one card transaction in static members, so every caller in the process
 * shares a single set of values. Nothing here resets them, so each value stays until it is
 * overwritten.
 */
namespace UTEIS
{
    public class UteisTef
    {
        public static string CodModalidade { get; set; }
        public static string TipoModalidade { get; set; }
        public static string CodRede { get; set; }
        public static string CodBandeira { get; set; }
        public static string Nsu { get; set; }
        public static string NsuHost { get; set; }
        public static string CodAutorizacao { get; set; }
        public static string NomeRede { get; set;}
        public static decimal ValorLiquido { get; set; }
        public static decimal DescontoCartao { get; set; }
        public static string ComprovanteCliente { get; set; }
        public static string ComprovanteEstabelecimento { get; set; }
        public static string MensagemUsuario { get; set; }
        public static int NumeroTransacaoTef { get; set; }
        /// <summary>
        /// This is a plain public field rather than a property, and it is the only member with an
        /// initial value, "N".
        /// </summary>
        public static string TransacaoTefCancelado = "N";
    }
}
