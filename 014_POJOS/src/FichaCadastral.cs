/*
 * Logic-free record of one pessoa_id and fourteen strings; documents, phones and Cep are text, so
 * leading zeros and punctuation are kept as given and not validated here.
 */
using System;

namespace POJOS
{
    public class FichaCadastral
    {

        public int pessoa_id { get; set; }
        public String nome_pessoa { get; set; }
        public String razao_social { get; set; }
        public String Endereco { get; set; }
        public String Numero { get; set; }
        public String Bairro { get; set; }
        public String Cidade { get; set; }
        public String Estado { get; set; }
        public String Cep { get; set; }
        public String CPF_CNPJ { get; set; }
        public String RG { get; set; }
        public String InscricaoEstadual { get; set; }
        public String Telefone { get; set; }
        public String Celular { get; set; }
        public String Email { get; set; }
    }
}
