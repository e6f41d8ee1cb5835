/*
 * Carries one client row keyed by codcliente with address, document, contact, price and credit
 * fields, plus the codvendedor and cnpj_empresa it belongs to.
 */
namespace POJOS
{
    public class CargaMobileCliente
    {
        public int codcliente { get; set; }
        public string nome { get; set; }
        public string endereco { get; set; }
        public string bairro { get; set; }
        public string cidade { get; set; }
        public string uf { get; set; }
        public string telefone { get; set; }
        public string cpf_cgc { get; set; }
        public string rg_inscricao { get; set; }
        public string tipo_preco { get; set; }
        public int codcondpagto { get; set; }
        /// <summary>
        /// limitecredito and limiteusado are independent decimals. Nothing here derives one from
        /// the other or checks that limiteusado stays within limitecredito.
        /// </summary>
        public decimal limitecredito { get; set; }
        public decimal limiteusado { get; set; }
        public string bloqueado { get; set; }
        public int codvendedor { get; set; }
        public string contato { get; set; }
        public string email { get; set; }
        public string cnpj_empresa { get; set; }
        public string codcidade { get; set; }
        public string cep { get; set; }
        public string numero { get; set; }

        public CargaMobileCliente() { }
    }
}
