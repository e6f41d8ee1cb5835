using System;

namespace POJOS
{
   /// <summary>
   /// Cost and pricing snapshot for a product in one company, keyed by empresa_id and produto_id.
   /// It holds purchase data, supplier cost and discount, tax credits, freight and other additions,
   /// tax debits, margins, markup, five sale prices plus minimum, wholesale and special prices, and
   /// tax classification codes. Every value is stored independently. Nothing here derives
   /// custo_liquido, custo_final or any price from its parts, so a caller that changes an input
   /// must recompute the dependent values itself.
   /// </summary>
   public  class ProdutoCusto
    {
        public int empresa_id { get; set; }
        public int produto_id { get; set; }
        /// <summary>
        /// Nullable, so an unknown purchase date stays null.
        /// </summary>
        public DateTime? data_compra { get; set; }
        /// <summary>
        /// qte_emb and quantidade are decimals, so fractional amounts are allowed. Zero is not
        /// guarded here, so a caller dividing by qte_emb must check it first.
        /// </summary>
        public decimal qte_emb { get; set; }
        public decimal quantidade { get; set; }
        public int nf_entrada_id { get; set; }
        public decimal custo_fornecedor1 { get; set; }
        public decimal desconto { get; set; }
        public decimal custo_fornecedor2 { get; set; }
        /// <summary>
        /// The credit fields sit apart from the debit fields below, and no sign convention is
        /// applied here. Each holds whatever value the caller stores.
        /// </summary>
        public decimal icms_credito { get; set; }
        public decimal pis_credito { get; set; }
        public decimal cofins_credito { get; set; }
        public decimal valor_frete { get; set; }
        public decimal valor_ipi { get; set; }
        public decimal valor_despesas { get; set; }
        public decimal valor_seguro { get; set; }
        public decimal valor_antecipacaoparcial { get; set; }
        public decimal valor_st { get; set; }
        public decimal valor_bonificacao { get; set; }
        public decimal custo_liquido { get; set; }
        public decimal despesa_operacional { get; set; }
        public decimal simples_nacional { get; set; }
        public decimal icms_debito { get; set; }
        public decimal ipi_debito { get; set; }
        public decimal iss_debito { get; set; }
        public decimal pis_debito { get; set; }
        public decimal cofins_debito { get; set; }
        public decimal ir_debito { get; set; }
        public decimal cs_debito { get; set; }
        public decimal comissao_debito { get; set; }
        public decimal custo_final { get; set; }
        /// <summary>
        /// No relation among margem_lucro1, margem_lucro2, markup, custo_final and preco_venda is
        /// enforced; each is written on its own.
        /// </summary>
        public decimal margem_lucro1 { get; set; }
        public decimal margem_lucro2 { get; set; }
        public decimal markup { get; set; }
        public decimal preco_venda { get; set; }
        public decimal preco_venda2 { get; set; }
        public decimal preco_venda3 { get; set; }
        public decimal preco_venda4 { get; set; }
        public decimal preco_venda5 { get; set; }
        public decimal preco_minimo { get; set; }
        public decimal preco_atacado { get; set; }
        public decimal mva { get; set; }
        public decimal reducao_base_calculo { get; set; }
        public decimal preco_especial { get; set; }
        /// <summary>
        /// The Mva-related amounts are held apart from valor_st, so both may be set at the same
        /// time.
        /// </summary>
        public decimal Icms_Credito_Mva { get; set; }
        public decimal Icms_Debito_Mva { get; set; }
        public decimal Base_Calculo_St_Mva { get; set; }
        public decimal Valor_St_Mva { get; set; }
        public decimal Estoque { get; set; }
        public decimal despesa_financeira { get; set; }
        public int tipo_piscofins_id { get; set; }
        public int aliquota_ecf_id { get; set; }
        public string cst_pis_cofins_entrada { get; set; }
        public string cst_pis_cofins_saida { get; set; }
        public string cod_natureza_receita { get; set; }
        public string ncm { get; set; }
        /// <summary>
        /// Unlike the string flags elsewhere, this and flag_cesta_basica are real bools and default
        /// to false.
        /// </summary>
        public bool alterar_preco_todas_lojas { get; set; }
        public decimal valor_fcp_st { get; set; }
        public decimal valor_icms_desonerado { get; set; }
        /// <summary>
        /// The previous price is kept as its own decimal, so old and new prices can coexist with
        /// preco_venda.
        /// </summary>
        public decimal preco_anterior { get; set; }
        public string cst_codigo { get; set; }
        public string cclasstrib_codigo { get; set; }
        /// <summary>
        /// The IBS and CBS rates, reductions and default credits are independent decimals; no
        /// effective rate is computed here.
        /// </summary>
        public decimal aliquota_padrao_ibs { get; set; }
        public decimal aliquota_padrao_cbs { get; set; }
        public decimal ibs_reducao_aliquota { get; set; }
        public decimal cbs_reducao_aliquota { get; set; }
        public decimal credito_padrao_ibs { get; set; }
        public decimal credito_padrao_cbs { get; set; }
        public decimal is_aliquota_padrao { get; set; }
        /// <summary>
        /// Read 0 when no default regime or benefit id has been set.
        /// </summary>
        public int regime_especial_id_padrao { get; set; }
        public int beneficio_id_padrao { get; set; }
        public bool flag_cesta_basica { get; set; }
    }
}
