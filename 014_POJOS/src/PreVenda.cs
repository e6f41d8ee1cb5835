/*
 * Header of a pre-sale. It links company, customer and seller by id and also carries their names
 * as text. It holds a delivery address, money totals, status, and the number, model and series of
 * the related note. Customer documents, phones and block state are copied onto this object, and
 * nothing here keeps those copies in step with the Pessoa records. Unset ids and amounts read 0,
 * and unset text and dates read null.
 */
using System;

namespace POJOS
{
    public class PreVenda
    {
        public int pre_venda_id { get; set; }
        public int orcamento_id { get; set; }
        public string codigo_pre_venda { get; set; }
        public int empresa_id { get; set; }
        public string Empresa { get; set; }
        public int pessoa_id { get; set; }
        public string Pessoa { get; set; }
        public int vendedor_id { get; set; }
        public string NomeVendedor { get; set; }
        /// <summary>
        /// The delivery address is stored on the pre-sale itself, separate from PessoaEndereco, so
        /// it can differ from the customer's registered address.
        /// </summary>
        public string entrega_cep { get; set; }
        public string entrega_logradouro { get; set; }
        public string entrega_numero { get; set; }
        public string entrega_complemento { get; set; }
        public string entrega_referencia { get; set; }
        public string entrega_bairro { get; set; }
        public string entrega_codibge { get; set; }
        public string entrega_telefone { get; set; }
        public string entrega_email { get; set; }
        public DateTime? data_emissao { get; set; }
        public string observacao { get; set; }
        /// <summary>
        /// The four totals are separate stored decimals, and nothing here derives total_pre_venda.
        /// For example, 100 + 5 − 10 yields 95 only if the caller writes it.
        /// </summary>
        public decimal subtotal { get; set; }
        public decimal acrescimos { get; set; }
        public decimal descontos { get; set; }
        public decimal total_pre_venda { get; set; }
        public decimal peso { get; set; }
        public int tipo_venda_id { get; set; }
        public string Cidade { get; set; }
        public string Estado { get; set; }
        public int romaneio_id { get; set; }
        public int rota_id { get; set; }
        public string status_pre_venda { get; set; }
        public string venda { get; set; }
        public DateTime? data_cadastro { get; set; }
        public int usuario_cadastro_id { get; set; }
        public DateTime? data_ultima_alteracao { get; set; }
        public int usuario_alteracao_id { get; set; }
        public int forma_pagamento_id { get; set; }
        public string RazaoSocial { get; set; }
        /// <summary>
        /// CpfCnpj and cpfcnpj differ only in case. C# treats them as two independent properties,
        /// so setting one leaves the other null.
        /// </summary>
        public string CpfCnpj { get; set; }
        public string IE { get; set; }
        public string RG { get; set; }
        public string Residencial { get; set; }
        public string Celular { get; set; }
        public string Email { get; set; }
        public string cpfcnpj { get; set; }
        /// <summary>
        /// nf_saida_id, total_nf, status_nf and the *_nota fields read 0 or null while unset.
        /// </summary>
        public int nf_saida_id { get; set; }
        public string nome_cliente { get; set; }
        public string venda_externa { get; set; }
        public string codigo_migracao { get; set; }
        public decimal total_nf { get; set; }
        public string status_nf { get; set; }
        public string bloqueioCliente { get; set; }
        public string MotivoBloqueio { get; set; }
        public int tipo_documento_fiscal_id { get; set; }
        public int condicao_pagamento_id { get; set; }
        public string tipo_pre_venda { get; set; }
        public decimal desconto_maximo_cliente { get; set; }
        public int natureza_operacao_id { get; set; }
        public int numero_nota { get; set; }
        public string modelo_nota { get; set; }
        public string serie_nota { get; set; }
        public string entrega_domicilio { get; set; }
        public string nome_operador { get; set; }
        public string operacao_presencial { get; set; }
    }
}
