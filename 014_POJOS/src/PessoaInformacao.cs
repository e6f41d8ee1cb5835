/*
 * Extra profile data for a person, keyed by pessoa_id, mixing employment, family and last sale or
 * purchase fields. Every date here is nullable, so unknown ones stay null.
 */
using System;

namespace POJOS
{
    public class PessoaInformacao
    {
        public int pessoa_id { get; set; }
        public string observacao { get; set; }
        /// <summary>
        /// The photo can travel as raw bytes here or as a path in foto_caminho. The two are
        /// independent and nothing keeps them in step.
        /// </summary>
        public byte[] foto { get; set; }
        public string foto_caminho { get; set; }
        public string Origem { get; set; }
        public DateTime? data_ultimavenda { get; set; }
        public DateTime? data_ultimacompra { get; set; }
        public DateTime? data_nascimento { get; set; }
        public string nome_pai { get; set; }
        public string nome_mae { get; set; }
        public string local_trabalho { get; set; }
        public decimal renda_mensal { get; set; }
        public int cargo_id { get; set; }
        public DateTime? data_admissao { get; set; }
        public DateTime? data_demissao { get; set; }
        public string tipo_sanguineo { get; set; }
        public string naturalidade { get; set; }
        public string escolaridade { get; set; }
        public string nome_conjuge { get; set; }
        /// <summary>
        /// An int, so an unset count reads 0, the same as no children.
        /// </summary>
        public int quantidade_filhos { get; set; }
    }
}
