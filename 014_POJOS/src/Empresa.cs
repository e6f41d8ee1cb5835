/*
 * Carries one company's full settings record: identity and address, tax registrations,
 * electronic-document settings, start numbers and series for several document kinds, audit fields
 * and a logo image. Most settings are strings, including flag-like ones such as inativa and
 * bloquear_venda_nfce, so callers compare text rather than booleans.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace POJOS
{
    public class Empresa
    {
        
        /// <summary>
        /// Integer key, which is 0 on a new instance until it is assigned.
        /// </summary>
        public int empresa_id {get;set;}
        public string nome_empresa {get;set;}
        public string razao_social { get; set; }

        public string logradouro { get; set; }
        public string numero { get; set; }
        public string complemento { get; set; }
        public string referencia { get; set; }
        public string bairro { get; set; }
        public string cep { get; set; }
        public string cidade { get; set; }
        public string codibge { get; set; }
        public string estado { get; set; }
        public string email { get; set; }
        public string website { get; set; }
        public string telefone { get; set; }

        public string cnae { get; set; }
        public string ie { get; set; }
        public string im  { get; set; }
        public string cnpj { get; set; }

        /// <summary>
        /// The NFE_ and DANFE_ settings, the timeout included, are held as text, so a caller that
        /// needs a number must parse them.
        /// </summary>
        public string NFE_VERSAOMANUAL { get; set; }
        public string NFE_AMBIENTE { get; set; }
        public string NFE_NOMECERTIFICADO { get; set; }
        public string DANFE_IMPRIMIRDUPLICATAS { get; set; }
        public string NFE_TIMEOUT { get; set; }
        public string IdToken { get; set; }
        public string Token { get; set; }
        public DateTime? data_cadastro { get; set; }
        public DateTime? data_ultima_alteracao { get; set; }
        public int usuario_cadastro_id { get; set; }
        public int usuario_alteracao_id { get; set; }
        /// <summary>
        /// Raw image bytes, null on a new instance until assigned.
        /// </summary>
        public byte[] logo { get; set; }
        public string ie_substituto { get; set; }

        public string suframa { get; set; }

        public int ind_perfil { get; set; }
        public int ind_ativ { get; set; }

        public string cnpj_matriz { get; set; }

        /// <summary>
        /// A start number paired with Serie below; the cte and mdfe pairs further down follow the
        /// same number-plus-series shape.
        /// </summary>
        public int NumeroInicial { get; set; }
        public string Serie { get; set; }
        public string bloquear_venda_nfce { get; set; }
        public string ind_nat_pj_pis_cofins { get; set; }

        public int ind_ativ_pis_cofins { get; set; }
        public int numero_inicial_cte { get; set; }
        public string serie_cte { get; set; }
        public int numero_inicial_mdfe { get; set; }
        public string serie_mdfe { get; set; }
        /// <summary>
        /// An int, unlike NFE_AMBIENTE, which is text, so code reading both must handle them
        /// differently.
        /// </summary>
        public int tpAmb_mdfe { get; set; }
        public string inativa { get; set; }
        /// <summary>
        /// Three fixed slots rather than a list, so a fourth entry would need a new property.
        /// </summary>
        public string cnpj_autorizado1 { get; set; }
        public string cnpj_autorizado2 { get; set; }
        public string cnpj_autorizado3 { get; set; }
        /// <summary>
        /// A decimal quantity kept on the company record itself rather than on any product.
        /// </summary>
        public decimal EstoqueLoja { get; set; }
       
    }
}
