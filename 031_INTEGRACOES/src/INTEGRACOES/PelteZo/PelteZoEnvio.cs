/*
 * Builds the PelteZo tax-service client from ConfiguracaoSistema and maps
 * ValviRiaProdutoTributacao rows to the ProdutoPelteZo send model. CriarService checks the enable
 * flag and the required URL and login first, then falls back to a default timeout.
 * MontarListaEnvio passes each non-null row through MontarParaEnvio, which copies codes unchanged
 * and turns three percentages into invariant text with Numero.
 */
using System.Collections.Generic;
using System.Globalization;
using INTEGRACOES.PelteZo.Models;
using INTEGRACOES.PelteZo.Services;
using POJOS;

namespace INTEGRACOES.PelteZo
{
    /// <summary>
    /// The CTributária service as configured in the system settings (peltezo_habilitar, url,
    /// login, password, aud, timeout), and the products of the store as the API takes them.
    /// </summary>
    public static class PelteZoEnvio
    {
        /// <summary>Null when the integration is off ("S" turns it on) or the URL or login is blank.</summary>
        public static PelteZoService CriarService()
        {
            if ((ConfiguracaoSistema.peltezo_habilitar ?? "N") != "S") return null;
            if (string.IsNullOrWhiteSpace(ConfiguracaoSistema.url_peltezo) || string.IsNullOrWhiteSpace(ConfiguracaoSistema.login_peltezo)) return null;
            // A non-numeric, zero or negative setting becomes 30000 ms; for example "abc" or "-5"
            // both give 30000.
            if (!int.TryParse(ConfiguracaoSistema.timeout_peltezo, out int timeout) || timeout <= 0) timeout = 30000;
            // URL, aud and login are trimmed, but the password is passed exactly as stored; a null
            // aud becomes "".
            return new PelteZoService(ConfiguracaoSistema.url_peltezo.Trim(), (ConfiguracaoSistema.aud_peltezo ?? "").Trim(),
                ConfiguracaoSistema.login_peltezo.Trim(), ConfiguracaoSistema.senha_peltezo, timeout);
        }

        public static ProdutoPelteZo MontarParaEnvio(ValviRiaProdutoTributacao p)
        {
            // Only produto_id is converted to text and the three ICMS/FCP percentages are
            // formatted; every other code passes through as stored, nulls included.
            return new ProdutoPelteZo
            {
                CodProd = p.produto_id.ToString(),
                Descricao = p.nome_produto,
                Ean = p.ean,
                ImpFederais = new ImpFederais
                {
                    CodNcm = p.ncm,
                    CodCest = p.cest,
                    CstPisCofinsEntrada = p.cst_entrada_piscofins,
                    CstPisCofinsSaida = p.cst_saida_piscofins,
                    NaturezaReceita = p.cod_natureza_receita
                },
                ImpEstaduais = new ImpEstaduais
                {
                    CstIcmsSaida = p.cst_icms,
                    PerAliqNFSaida = Numero(p.percentual_icms),
                    PerReducaoSaida = Numero(p.reducao_base_icms),
                    PerFcp = Numero(p.aliquota_fcp),
                    CodBenefDesonerado = p.cbenef,
                    CodBenefAjusteIncentivoCST = p.motivo_cbenef
                }
            };
        }

        public static List<ProdutoPelteZo> MontarListaEnvio(IEnumerable<ValviRiaProdutoTributacao> origem)
        {
            var lista = new List<ProdutoPelteZo>();
            // A null source gives an empty list, and null rows are skipped, so the result can hold
            // fewer items than the source.
            if (origem == null) return lista;
            foreach (var p in origem)
                if (p != null) lista.Add(MontarParaEnvio(p));
            return lista;
        }

        /// <summary>
        /// Up to four decimals, dot separator whatever the Windows locale, and no trailing zeros:
        /// 18.5000m gives "18.5", 12m gives "12", 7.125m gives "7.125".
        /// </summary>
        private static string Numero(decimal valor) => valor.ToString("0.####", CultureInfo.InvariantCulture);
    }
}
