/*
 * Stores the company data returned by a CNPJ lookup as a small tree. The root holds the legal name
 * and one establishment, which carries the address, phones, email, state, city and state
 * registrations. All leaves are strings or nested objects, with no numbers or dates, so values
 * such as the postal code keep the form the lookup gave them.
 */
using System;
using System.Collections.Generic;

namespace POJOS
{
    /// <summary>
    /// Company data returned by the public CNPJ lookup (JSON), with the fields the person screen fills.
    /// </summary>
    public class DadosPesquisaCnpj
    {
        public string razao_social { get; set; }
        public Estabelecimento estabelecimento { get; set; }

        /// <summary>
        /// Phones come as two area-code and number pairs, ddd1 with telefone1 and ddd2 with
        /// telefone2, so a full number needs both parts of a pair.
        /// </summary>
        public class Estabelecimento
        {
            public string nome_fantasia { get; set; }
            public string logradouro { get; set; }
            public string numero { get; set; }
            public string bairro { get; set; }
            public string cep { get; set; }
            public string ddd1 { get; set; }
            public string telefone1 { get; set; }
            public string ddd2 { get; set; }
            public string telefone2 { get; set; }
            public string email { get; set; }
            public Estado estado { get; set; }
            public Cidade cidade { get; set; }
            public List<inscricoes_estaduais> inscricoes_estaduais { get; set; }
        }

        public class Estado
        {
            public string sigla { get; set; }
        }

        public class Cidade
        {
            public string nome { get; set; }
        }
    }
}
