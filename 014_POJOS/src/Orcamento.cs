/*
 * Holds one Orcamento header as plain properties: customer, seller, delivery address, amounts,
 * status and audit data. Customer text such as Pessoa, RazaoSocial, CpfCnpj and IE is stored next
 * to pessoa_id, and nothing here keeps it in step with that id. OrcamentoItem carries an int
 * orcamento_id and OrcamentoPagamentos carries an int IdOrcamento; these are the values that tie
 * them to this header.
 */
using System;

namespace POJOS
{
    public class Orcamento
    {
        public int orcamento_id { get; set; }
        public int empresa_id { get; set; }
        public string Empresa { get; set; }
        public int pessoa_id { get; set; }
        public string Pessoa { get; set; }
        public int vendedor_id { get; set; }
        public string NomeVendedor { get; set; }
        public string entrega_cep { get; set; }
        public string entrega_logradouro { get; set; }
        public string entrega_numero { get; set; }
        public string entrega_complemento { get; set; }
        public string entrega_referencia { get; set; }
        public string entrega_bairro { get; set; }
        public string entrega_codibge { get; set; }
        public DateTime? data_emissao { get; set; }
        public string observacao { get; set; }
        /// <summary>
        /// subtotal, acrescimos, descontos and total_orcamento are independent decimals, and
        /// total_orcamento is not derived from the other three in this class.
        /// </summary>
        public decimal subtotal { get; set; }
        public decimal acrescimos { get; set; }
        public decimal descontos { get; set; }
        public decimal total_orcamento { get; set; }
        public decimal peso { get; set; }
        public DateTime? data_cadastro { get; set; }
        public int usuario_cadastro_id { get; set; }
        public DateTime? data_ultima_alteracao { get; set; }
        public int usuario_alteracao_id { get; set; }
        public string Cidade { get; set; }
        public string Estado { get; set; }
        public int tipo_venda_id { get; set; }
        public int romaneio_id { get; set; }
        public int rota_id { get; set; }
        /// <summary>
        /// status_orcamento and venda are strings, so which values mark a state is left to the code
        /// that sets them.
        /// </summary>
        public string status_orcamento { get; set; }
        public string venda { get; set; }
        public string RazaoSocial { get; set; }
        public string CpfCnpj { get; set; }
        public string IE { get; set; }
        public string RG { get; set; }
        public string Residencial { get; set; }
        public string Celular { get; set; }
        public string Email { get; set; }
        public string rodape_orcamento { get; set; }
        public string entrega_telefone { get; set; }
    }
}
