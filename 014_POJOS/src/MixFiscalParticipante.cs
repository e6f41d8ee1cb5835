/*
 * String-only record of seventeen fields, with no logic.
 */
namespace POJOS
{
    public class MixFiscalParticipante
    {
        public string cnpj_empresa { get; set; }
        public string  cod_participante { get; set; }
        public string ind_movimento { get; set; }
        public string nome { get; set; }
        public string cod_pais { get; set; }
        /// <summary>
        /// cnpj and cpf are separate strings; numeric-looking values such as these and
        /// cod_municipio stay text, so leading zeros survive.
        /// </summary>
        public string cnpj { get; set; }
        public string cpf { get; set; }
        public string insc_estadual { get; set; }
        public string cod_municipio { get; set; }
        public string suframa { get; set; }
        public string logradouro { get; set; }
        public string complemento { get; set; }
        public string bairro { get; set; }
        public string numero { get; set; }
        public string uf { get; set; }
        public string regime_tributario { get; set; }
        public string cnae{ get; set; }
    }
}
