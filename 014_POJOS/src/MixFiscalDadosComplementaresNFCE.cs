/*
 * Carries one numbered item's document data: key, type, model, version and purpose fields, extra
 * product info, the recipient CPF or CNPJ, and an xml string.
 */
namespace POJOS
{
    public class MixFiscalDadosComplementaresNFCE
    {
        public int id { get; set; }
        public string chave_nfe { get; set; }
        public string tipo_nf { get; set; }
        public string modelo_doc { get; set; }
        public string versao_xml { get; set; }
        public string modelo { get; set; }
        public string finalidade_nfe { get; set; }
        public string inf_adicionais_prod { get; set; }
        public int num_item { get; set; }
        public string cpf_cnpj_dest { get; set; }
        /// <summary>
        /// The whole XML text is kept in one string, and nothing here parses it or limits its size.
        /// </summary>
        public string xml { get; set; }

    }
}
