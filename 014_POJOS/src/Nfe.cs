/*
 * Holds one NF-e item line whose property names follow NF-e XML tags. It covers product code, EAN,
 * description, NCM, CFOP and the commercial unit, quantity and price. ICMS, ICMS-ST, PIS, COFINS,
 * IPI and FCP each have base, rate and value fields. Freight, expenses, insurance, discount, base
 * reduction and desonerated ICMS are included too. IdProduto, item and xProd2 sit beside the
 * tag-named fields. Codes and CSTs are strings and amounts are decimals.
 */
namespace POJOS
{
    public class Nfe
    {
        public string IdProduto { get; set; }
        public string cProd { get; set; }
        public string cEAN { get; set; }
        public string xProd { get; set; }
        public string NCM { get; set; }
        public string CFOP { get; set; }
        public string uCom { get; set; }
        /// <summary>
        /// cEANTrib is the taxable-unit EAN, kept apart from cEAN.
        /// </summary>
        public string  cEANTrib { get; set; }

        public decimal qCom { get; set; }
        public decimal vUnCom { get; set; }
        public decimal vProd { get; set; }
        public string ICMSorig { get; set; }
        public string ICMSCST { get; set; }
        public decimal ICMSmodBC { get; set; }
        public decimal ICMSvBC { get; set; }
        public decimal ICMSpICMS { get; set; }
        public decimal ICMSvICMS { get; set; }
        public decimal ICMSmodBCST { get; set; }
        public decimal ICMSpMVAST { get; set; }
        public decimal ICMSvBCST { get; set; }
        public decimal ICMSpICMSST { get; set; }
        public decimal ICMSvICMSST { get; set; }

        public string PISCST { get; set; }
        public decimal PISvBC { get; set; }
        public decimal pPIS { get; set; }
        public decimal vPIS { get; set; }

        public string COFINSCST { get; set; }
        public decimal COFINSvBC { get; set; }
        public decimal pCOFINS { get; set; }
        public decimal vCOFINS { get; set; }

        public decimal pIpi { get; set; }
        public decimal vIpi { get; set; }

        public decimal ValorFreteProd { get; set; }

        /// <summary>
        /// CstIcms is a separate string from ICMSCST, and the type does not keep the two equal.
        /// </summary>
        public string CstIcms { get; set; }
        public decimal ValorDespesa { get; set; }
        public decimal ValorSeguro { get; set; }
        public decimal ValorDesconto { get; set; }
        public decimal pRedBC { get; set; }
        public decimal vBCFCPST { get; set; }
        public decimal pFCPST { get; set; }
        public decimal vFCPST { get; set; }
        public decimal vBCFCP { get; set; }
        public decimal pFCP { get; set; }
        public decimal vFCP { get; set; }
        public decimal ICMSDesonerado { get; set; }
        public int item { get; set; }

        public string xProd2 { get; set; }
    }
}
