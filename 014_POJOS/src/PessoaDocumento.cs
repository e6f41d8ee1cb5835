/*
 * Carries a person's document numbers, keyed by pessoa_id. They are kept as strings, so leading
 * zeros and punctuation survive as stored.
 */
using System;

namespace POJOS
{
    public class PessoaDocumento
    {
        public int pessoa_id { get; set; }
        public string ie { get; set; }
        public string im { get; set; }
        public string cpfCnpj { get; set; }
        public string rg { get; set; }
        public string orgao_emissor_rg { get; set; }
        /// <summary>
        /// Nullable, so a missing issue date stays null.
        /// </summary>
        public DateTime? data_emissao_rg { get; set; }
        public string pis { get; set; }
        public string cnh { get; set; }
        public string ctps { get; set; }
        public string titulo_eleitor { get; set; }
        public string titulo_zona { get; set; }
        public string titulo_secao { get; set; }
    }
}
