/*
 * Describes one fiscal document header: operation and issuer indicators, participant, model,
 * series, number and key, dates, money totals and tax totals, with its lines in the itens list.
 */
using System.Collections.Generic;

namespace POJOS
{
    public class MixFiscalDocumentoFiscal
    {
        public string cnpj_empresa { get; set; }
        public string ind_oper { get; set; }
        public string ind_emit { get; set; }
        public string cod_participante { get; set; }
        public string cod_modelo { get; set; }
        public string cod_situacao { get; set; }
        public string serie { get; set; }
        public string num_doc { get; set; }
        public string chave_nfe { get; set; }
        /// <summary>
        /// Both dates are strings, so this class neither enforces nor parses any format.
        /// </summary>
        public string data_doc { get; set; }
        public string data_ent_sai { get; set; }
        /// <summary>
        /// Money and tax totals are decimals that read 0 when unset, and nothing here checks them
        /// against the sums of itens.
        /// </summary>
        public decimal valor_doc { get; set; }
        public string ind_pagto { get; set; }
        public decimal valor_desc { get; set; }
        public decimal valor_abat_nt { get; set; }
        public decimal valor_merc { get; set; }
        public string ind_frete { get; set; }
        public decimal valor_frete { get; set; }
        public decimal valor_seguro { get; set; }
        public decimal valor_outros { get; set; }
        public decimal base_icms { get; set; }
        public decimal valor_icms { get; set; }
        public decimal base_icms_st { get; set; }
        public decimal valor_icms_st { get; set; }
        public decimal valor_ipi { get; set; }
        public decimal valor_pis { get; set; }
        public decimal valor_cofins { get; set; }
        public decimal valor_pis_st { get; set; }
        public decimal valor_cofins_st { get; set; }
        /// <summary>
        /// Null until a list is assigned, so callers must create it before adding
        /// MixFiscalDocumentoFiscalItems entries.
        /// </summary>
        public List<MixFiscalDocumentoFiscalItems> itens { get; set; }
    }
}
