/*
 * Holds one NF-e entry with its access key, series and number, the issuer's CPF/CNPJ, name and IE,
 * an optional issue date, operation type, decimal note value, status, NSU, and the whole XML as
 * one string. It also has an aceito flag and audit fields with a company id.
 */
using System;

namespace POJOS
{
    public class ManifestacaoNota
    {
        public int manifestacao_nota_id { get; set; }
        public string chave_nfe { get; set; }
        public string serie { get; set; }
        public int numero_nota { get; set; }
        public string cpfcnpj_emitente { get; set; }
        public string razao_social { get; set; }
        public string ie { get; set; }
        public DateTime? data_emissao { get; set; }
        public string tipo_operacao { get; set; }
        public decimal valor_nf { get; set; }
        public string situacao_nfe { get; set; }
        /// <summary>
        /// nsu is a string while numero_nota is an int, so any leading zeros are kept only in nsu.
        /// </summary>
        public string nsu { get; set; }
        public string XML { get; set; }
        public string aceito { get; set; }
        public DateTime? data_cadastro { get; set; }
        public int usuario_cadastro_id { get; set; }
        public int empresa_id { get; set; }
    }
}
