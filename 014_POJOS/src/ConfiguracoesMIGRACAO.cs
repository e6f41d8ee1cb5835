/*
 * Holds one record of twenty-five instance properties, every one a string, with no behaviour. Each
 * field is null until assigned, and any numeric meaning has to come from parsing by the caller.
 */
namespace POJOS
{
    public class ConfiguracoesMIGRACAO
    {
        public string id { get; set; }
        public string IPNomeComputadorOrigem { get; set; }
        public string NomeProgramaCliente { get; set; }
        public string BancoOrigem { get; set; }
        public string NomeBancoOrigem { get; set; }
        public string UsuarioBancoOrigem { get; set; }
        public string SenhaBancoOrigem { get; set; }
        public string IPNomeComputadorDestino { get; set; }
        public string NomeBancoDestino { get; set; }
        public string UsuarioBancoDestino { get; set; }
        public string SenhaBancoDestino { get; set; }
        public string ConsultaSQLClientes { get; set; }
        public string ConsultaSQLGrupos { get; set; }
        public string ConsultaSQLProdutos { get; set; }
        public string EnviarParaBalanca { get; set; }
        public string CST040 { get; set; }
        public string CST041 { get; set; }
        public string CST060 { get; set; }
        /// <summary>
        /// The numbers appear only in the property names. Each property holds a string, so nothing
        /// here ties a value to the rate its name carries.
        /// </summary>
        public string Aliquota7 { get; set; }
        public string Aliquota12 { get; set; }
        public string Aliquota17 { get; set; }
        public string Aliquota18 { get; set; }
        public string Aliquota20 { get; set; }
        public string Aliquota25 { get; set; }
        public string Aliquota27 { get; set; }
    }
}
