/*
 * Flat row for person reports. Address, phone, cargo and document values are plain strings here
 * rather than the nested Pessoa* objects.
 */
using System;

namespace POJOS
{
    public class PessoaRelatorio
    {
        public int pessoa_id { get; set; }
        public string nome_pessoa { get; set; }
        public string endereco { get; set; }
        public string bairro { get; set; }
        public string cidade { get; set; }
        public string telefone { get; set; }
        public string cargo { get; set; }
        public string cpf { get; set; }
        public string rg { get; set; }
        /// <summary>
        /// Nullable, so a person with no admission or dismissal date shows none.
        /// </summary>
        public DateTime? data_admissao { get; set; }
        public DateTime? data_demissao { get; set; }
    }
}
