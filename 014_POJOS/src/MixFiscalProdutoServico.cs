/*
 * Describes one product or service item for a company: identifiers and descriptions, inventory
 * unit and type, participant, NCM and CEST, cost, sale price and stock, depto, secao, grupo and
 * subgrupo text, status, nat_rec, and a cenarios list.
 */
using System.Collections.Generic;

namespace POJOS
{
    public class MixFiscalProdutoServico
    {
        public string cnpj_empresa { get; set; }
        public string ind_movimento { get; set; }
        public string cod_item { get; set; }
        public string descr_item { get; set; }
        public string descr_curta { get; set; }
        public string cod_barra { get; set; }
        public string cod_anterior_item { get; set; }
        public string unid_inv { get; set; }
        public string tipo_item { get; set; }
        public string cod_participante { get; set; }
        public string ncm { get; set; }
        public string ncm_ex { get; set; }
        public string cest { get; set; }
        /// <summary>
        /// Cost, sale price and stock quantity are decimals that read 0 when unset.
        /// </summary>
        public decimal valor_custo { get; set; }
        public decimal valor_venda { get; set; }
        public decimal qtde_estoque { get; set; }
        public string cod_genero { get; set; }
        public string cod_lst { get; set; }
        public string depto { get; set; }
        public string secao { get; set; }
        public string grupo { get; set; }
        public string subgrupo { get; set; }
        public string status { get; set; }
        public string nat_rec { get; set; }

        /// <summary>
        /// Stays null until a list of MixFiscalCenarioDetalhes is assigned.
        /// </summary>
        public List<MixFiscalCenarioDetalhes> cenarios { get; set; }
    }
}
