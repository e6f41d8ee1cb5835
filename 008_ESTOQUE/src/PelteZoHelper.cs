/*
 * Converts product tax records from the PelteZo integration into local ValviRiaProdutoTributacao
 * rows, and hands service creation and the reverse conversion to PelteZoEnvio. Mapear copies the
 * federal, state and IBS/CBS fields, and every numeric string goes through ParseDec, so blank or
 * unparsable values become 0. When ConfiguracaoSistema.TipoEmpresa is "2" or "3", it rewrites some
 * PIS/COFINS and ICMS CSTs before deriving the ICMS and PIS/COFINS type labels, so the labels
 * follow the rewritten codes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using INTEGRACOES.PelteZo;
using INTEGRACOES.PelteZo.Models;
using INTEGRACOES.PelteZo.Services;
using POJOS;

namespace ESTOQUE
{
    public static class PelteZoHelper
    {
        public static PelteZoService CriarService() => PelteZoEnvio.CriarService();

        public static ValviRiaProdutoTributacao Mapear(ProdutoPelteZo p)
        {
            var sqlite = new ValviRiaProdutoTributacao();
            // A null product gives an empty row rather than null, so MapearLista returns one entry
            // for every input element, nulls included.
            if (p == null) return sqlite;

            var fed = p.ImpFederais ?? new ImpFederais();
            var est = p.ImpEstaduais ?? new ImpEstaduais();

            sqlite.ean = p.Ean;
            sqlite.ncm = fed.CodNcm;
            // Dots are stripped from the CEST, e.g. "28.038.00" becomes "2803800", and a missing
            // CEST becomes an empty string.
            sqlite.cest = (fed.CodCest ?? "").Replace(".", "");

            sqlite.cst_entrada_piscofins = fed.CstPisCofinsEntrada;
            sqlite.cst_saida_piscofins = fed.CstPisCofinsSaida;
            sqlite.cod_natureza_receita = fed.NaturezaReceita;

            decimal aliq = ParseDec(est.PerAliqNFSaida);
            // The internal ICMS rate is used only when the outgoing rate parses to 0, e.g. "" and
            // "18" give 18.
            if (aliq == 0 && !String.IsNullOrWhiteSpace(est.AliqIcmsInterna))
                aliq = ParseDec(est.AliqIcmsInterna);
            sqlite.percentual_icms = aliq;
            sqlite.reducao_base_icms = ParseDec(est.PerReducaoSaida);
            sqlite.aliquota_fcp = ParseDec(est.PerFcp);

            sqlite.cbenef = est.CodBenefDesonerado;
            sqlite.motivo_cbenef = est.CodBenefAjusteIncentivoCST;
            sqlite.motivo_desoneracao = est.MotivoDesoneracao;
            sqlite.aliquota_icms_desoneracao = ParseDec(est.AliqIcmsDesonerado);

            string cstIcms = est.CstIcmsSaida ?? "";
            bool empresaReforma = ConfiguracaoSistema.TipoEmpresa == "2" || ConfiguracaoSistema.TipoEmpresa == "3";
            string cstSiSaida = sqlite.cst_saida_piscofins ?? "";

            if (empresaReforma)
            {
                if (cstSiSaida == "01") cstSiSaida = "49";
                // CST "06" is kept only when the nature-of-revenue code is "918". Otherwise it
                // becomes "49", as "01" does.
                if (cstSiSaida == "06" && sqlite.cod_natureza_receita != "918") cstSiSaida = "49";
                sqlite.cst_saida_piscofins = cstSiSaida;

                // "101" and "102" become "000", "500" becomes "060" and "300" becomes "040". Any
                // other ICMS code passes through unchanged.
                if (cstIcms == "101" || cstIcms == "102") cstIcms = "000";
                else if (cstIcms == "500") cstIcms = "060";
                else if (cstIcms == "300") cstIcms = "040";
            }

            sqlite.cst_icms = cstIcms;
            sqlite.tipo_aliquota_icms = DerivaTipoAliquotaIcms(cstIcms);

            // Exempt, non-taxed and ST items get a zero rate and zero base reduction, overriding
            // the values parsed above. This check depends on the label set just before it.
            if (sqlite.tipo_aliquota_icms == "ISENTO" ||
                sqlite.tipo_aliquota_icms == "NÃO TRIB" ||
                sqlite.tipo_aliquota_icms == "ST")
            {
                sqlite.percentual_icms = 0;
                sqlite.reducao_base_icms = 0;
            }

            decimal aliqCofins = ParseDec(fed.AlCofinsOut);
            // Uses cstSiSaida, which holds the original CST ("" if it was null) when the company
            // type is not "2" or "3".
            sqlite.tipo_pis_cofins = DerivaTipoPisCofins(cstSiSaida, aliqCofins);

            var ibs = p.IBSCBS ?? new IbsCbs();
            sqlite.cstCBSIBS = ibs.CST;
            sqlite.CodigocClassTrib = ibs.CClassTrib;
            // If the CBS or IBSUF sub-object is missing, its rate and reduction fields are left at
            // their defaults.
            if (ibs.CBS != null)
            {
                sqlite.cbs_aliquota = ParseDec(ibs.CBS.PCBS);
                sqlite.cbs_reducao_aliquota = ParseDec(ibs.CBS.PRedAliqCBS);
            }
            if (ibs.IBSUF != null)
            {
                sqlite.ibs_aliquota = ParseDec(ibs.IBSUF.PIBSUF);
                sqlite.ibs_reducao_aliquota = ParseDec(ibs.IBSUF.PRedAliqIBSUF);
            }

            return sqlite;
        }

        public static List<ValviRiaProdutoTributacao> MapearLista(IEnumerable<ProdutoPelteZo> produtos)
        {
            var lista = new List<ValviRiaProdutoTributacao>();
            if (produtos == null) return lista;
            foreach (var p in produtos)
                lista.Add(Mapear(p));
            return lista;
        }

        public static ProdutoPelteZo MontarParaEnvio(POJOS.ValviRiaProdutoTributacao sqlite)
            => PelteZoEnvio.MontarParaEnvio(sqlite);

        public static List<ProdutoPelteZo> MontarListaEnvio(IEnumerable<POJOS.ValviRiaProdutoTributacao> origem)
            => PelteZoEnvio.MontarListaEnvio(origem);

        private static string DerivaTipoAliquotaIcms(string cst)
        {
            if (cst == "040") return "ISENTO";
            if (cst == "041") return "NÃO TRIB";
            if (cst == "060") return "ST";
            if (cst == "020" || cst == "000") return "TRIB";
            if (cst == "061") return "MONOFASICO";
            return "DESCONHECIDO";
        }

        private static string DerivaTipoPisCofins(string cstSaida, decimal aliqCofins)
        {
            // A positive COFINS rate wins over the CST, e.g. CST "06" with rate 7.6 gives
            // "TRIBUTADO".
            if (aliqCofins > 0 || cstSaida == "49") return "TRIBUTADO";
            if (cstSaida == "06") return "ALIQUOTA ZERO";
            if (cstSaida == "04") return "MONOFASICA-UN";
            if (cstSaida == "05") return "ST";
            if (cstSaida == "08") return "MONOFASICA-UN";
            if (cstSaida == "09") return "SUSPENSAO";
            // A CST not listed here yields an empty string.
            return "";
        }

        private static decimal ParseDec(string valor)
        {
            if (String.IsNullOrWhiteSpace(valor)) return 0m;
            string v = valor.Trim();
            // The first attempt disallows thousands separators, so "1,5" fails here instead of
            // reading as 15. The retry turns the comma into a decimal point and gives 1.5.
            if (decimal.TryParse(v, NumberStyles.Any & ~NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out decimal rInv)) return rInv;
            if (decimal.TryParse(v.Replace(",", "."), NumberStyles.Any, CultureInfo.InvariantCulture, out decimal rDot)) return rDot;
            return 0m;
        }
    }
}
