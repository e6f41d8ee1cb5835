/*
 * Holds the accountant linked to a company: name, document numbers, registration, address, email
 * and phone, all as text.
 */
namespace POJOS
{
     public class EmpresaContabilidade
    {
        
         public int empresa_contabilidade_id{get;set;}
         /// <summary>
         /// Ties this record to an Empresa through that type's empresa_id, while the field above is
         /// this record's own key.
         /// </summary>
         public int empresa_id{get;set;}
        public string nome_contador          {get;set;}
         public string cnpj_empresa_contabilidade{get;set;}
         public string cpf_empresa_contabilidade{get;set;}
         public string crc_empresa_contabilidade{get;set;}
         public string logradouro_empresa_contabilidade{get;set;}
         public string numero_empresa_contabilidade{get;set;}
         public string complemento_empresa_contabilidade{get;set;}
         public string referencia_empresa_contabilidade{get;set;}
         public string bairro_empresa_contabilidade{get;set;}
         public string cep_empresa_contabilidade{get;set;}
        public string codibge_empresa_contabilidade { get; set; }
         public string email_empresa_contabilidade{get;set;}
         public string telefone_empresa_contabilidade{get;set;}
         /// <summary>
         /// Unlike the other address fields, cidade and estado carry no _empresa_contabilidade
         /// suffix, so any mapping must use these shorter names.
         /// </summary>
         public string cidade { get; set; }
         public string estado { get; set; }


    }
}
