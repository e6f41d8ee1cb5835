/*
 * Holds one service order: company, customer and seller, issue, open and close dates, notes,
 * subtotal, discounts and totals split into parts and services, status, sale-type and pre-sale
 * links, brand, model, plate and serial data, joined names, and audit fields.
 */
using System;

namespace POJOS
{
    public class OrdemServico
    {
        public int ordem_servico_id { get; set; }
        public int empresa_id { get; set; }
        public int pessoa_id { get; set; }
        public string nome_cliente { get; set; }
        public int vendedor_id { get; set; }
        /// <summary>
        /// All dates are nullable and stay null until set, so an order can lack data_fechamento.
        /// </summary>
        public DateTime? data_emissao { get; set; }
        public DateTime? data_abertura { get; set; }
        public DateTime? data_fechamento { get; set; }
        public string observacao { get; set; }
        /// <summary>
        /// Totals and discounts are stored decimals, and nothing here derives total from the parts,
        /// services or discounts.
        /// </summary>
        public decimal subtotal { get; set; }
        public decimal descontos { get; set; }
        public decimal descontos_pecas { get; set; }
        public decimal descontos_servicos { get; set; }
        public decimal total_pecas { get; set; }
        public decimal total_servicos { get; set; }
        public decimal total { get; set; }
        /// <summary>
        /// The status is free text, and no set of allowed values is enforced here.
        /// </summary>
        public string status_ordem_servico { get; set; }
        public int tipo_venda_id { get; set; }
        public int pre_venda_id { get; set; }
        public int marca_id { get; set; }
        public string modelo { get; set; }
        public string placa { get; set; }
        public string numero_serie { get; set; }
        public string defeito_reclamado { get; set; }
        //Campos joins
        public string nome_vendedor { get; set; }
        public string nome_marca { get; set; }
        public int kilometragem { get; set; }
        public DateTime? data_cadastro { get; set; }
        public DateTime? data_ultima_alteracao { get; set; }
        public int usuario_cadastro_id { get; set; }
        public int usuario_alteracao_id { get; set; }
    }
}
