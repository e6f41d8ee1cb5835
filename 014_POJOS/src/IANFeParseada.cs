/*
 * Gathers an invoice parsed into one object: identifying header fields, decimal totals, tax bases,
 * extra tax amounts and a free-text note, plus child lists of items and installments. The
 * constructor creates both lists empty, so parsing code can append items and installments right
 * away without null checks.
 */
using System;
using System.Collections.Generic;

namespace POJOS
{
    public class IANFeParseada
    {
        public string chave_nfe { get; set; }
        public string cnpj_emitente { get; set; }
        public string razao_social_emitente { get; set; }
        public string ie_emitente { get; set; }
        public string uf_emitente { get; set; }
        public string cnpj_destinatario { get; set; }
        public int numero_nota { get; set; }
        public string serie { get; set; }
        /// <summary>
        /// data_emissao is nullable, so a date that is absent from the source stays null instead of
        /// becoming DateTime.MinValue.
        /// </summary>
        public DateTime? data_emissao { get; set; }
        public string modelo { get; set; }
        
        /// <summary>
        /// Every total below is a non-nullable decimal that starts at 0, so a value absent from the
        /// source cannot be told apart from a real zero.
        /// </summary>
        public decimal valor_produtos { get; set; }
        public decimal valor_frete { get; set; }
        public decimal valor_ipi { get; set; }
        public decimal valor_despesas { get; set; }
        public decimal valor_seguro { get; set; }
        public decimal valor_desconto { get; set; }
        public decimal valor_icms { get; set; }
        public decimal valor_icms_st { get; set; }
        public decimal valor_pis { get; set; }
        public decimal valor_cofins { get; set; }
        public decimal valor_nf { get; set; }
        
        public decimal base_icms { get; set; }
        public decimal base_icms_st { get; set; }
        public decimal base_pis { get; set; }
        public decimal base_cofins { get; set; }
        
        public decimal valor_fcp { get; set; }
        public decimal valor_fcp_st { get; set; }
        public decimal valor_icms_desonerado { get; set; }
        public string observacao { get; set; }
        public List<IAItemNFeParseado> itens { get; set; }
        public List<IADuplicataNFe> duplicatas { get; set; }

        public IANFeParseada() {
            itens = new List<IAItemNFeParseado>();
            duplicatas = new List<IADuplicataNFe>();
        }
    }

    /// <summary>
    /// Each entry of the duplicatas list uses this class, and only the due date may be null.
    /// </summary>
    public class IADuplicataNFe
    {
        public string numero { get; set; }
        public DateTime? vencimento { get; set; }
        public decimal valor { get; set; }
    }
}
