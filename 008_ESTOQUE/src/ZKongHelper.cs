/*
 * Connects stock labels to the ZKong integration. CriarService reads the system configuration and
 * returns null unless the integration is enabled and both the address and the account are set.
 * MapearItens turns Etiqueta records into ZKongItem entries, and Barcodes lists their barcodes.
 * Both apply the same filter, skipping null records and blank main EANs and trimming the rest, so
 * their outputs match one for one.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using INTEGRACOES.ZKong.Adapters;
using INTEGRACOES.ZKong.Models;
using INTEGRACOES.ZKong.Services;
using POJOS;

namespace ESTOQUE
{
    public static class ZKongHelper
    {
        public static ZKongService CriarService()
        {
            // Only the exact value "S" enables the integration. A null setting counts as "N", and
            // a lowercase "s" also disables it.
            if ((ConfiguracaoSistema.zkong_habilitar ?? "N") != "S")
                return null;

            string endereco = ConfiguracaoSistema.url_zkong;
            string account = ConfiguracaoSistema.account_zkong;
            string senha = ConfiguracaoSistema.senha_zkong;
            if (string.IsNullOrWhiteSpace(endereco) || string.IsNullOrWhiteSpace(account))
                return null;

            long storeId = ParseLong(ConfiguracaoSistema.storeid_zkong);
            long merchantId = ParseLong(ConfiguracaoSistema.merchantid_zkong);
            long agencyId = ParseLong(ConfiguracaoSistema.agencyid_zkong);
            string externalStore = (ConfiguracaoSistema.external_store_zkong ?? "").Trim();

            int timeout;
            // A missing, non-numeric, zero or negative timeout setting falls back to 10000.
            if (!int.TryParse(ConfiguracaoSistema.timeout_zkong, out timeout) || timeout <= 0)
                timeout = 10000;

            return new ZKongService(endereco, account, senha, storeId, merchantId, agencyId, timeout, externalStore);
        }

        public static List<ZKongItem> MapearItens(IEnumerable<Etiqueta> etiquetas)
        {
            List<ZKongItem> itens = new List<ZKongItem>();
            if (etiquetas == null) return itens;

            foreach (Etiqueta e in etiquetas)
            {
                if (e == null) continue;
                // Records without a main EAN are dropped, so the result can be shorter than the
                // input and its positions may not match the input order.
                if (string.IsNullOrWhiteSpace(e.ean_principal)) continue;

                itens.Add(new ZKongItem
                {
                    BarCode = e.ean_principal.Trim(),
                    ItemTitle = e.nome_produto ?? "",
                    ProductCode = e.produto_id.ToString(),
                    Price = ParsePreco(e.PrecoVenda),
                    OriginalPrice = ParsePreco(e.PrecoNormal)
                });
            }
            return itens;
        }

        public static List<string> Barcodes(IEnumerable<Etiqueta> etiquetas)
        {
            List<string> lista = new List<string>();
            if (etiquetas == null) return lista;
            foreach (Etiqueta e in etiquetas)
                if (e != null && !string.IsNullOrWhiteSpace(e.ean_principal))
                    lista.Add(e.ean_principal.Trim());
            return lista;
        }

        private static long ParseLong(string valor)
        {
            long resultado;
            // A failed parse leaves the result at 0, so a blank or invalid store, merchant or
            // agency id becomes 0.
            long.TryParse((valor ?? "").Trim(), out resultado);
            return resultado;
        }

        private static decimal? ParsePreco(string valor)
        {
            if (string.IsNullOrWhiteSpace(valor)) return null;
            decimal d;
            string texto = valor.Trim();
            // The pt-BR format is tried first, and NumberStyles.Any accepts the currency symbol,
            // so "R$ 1.234,56" gives 1234.56.
            if (decimal.TryParse(texto, NumberStyles.Any, new CultureInfo("pt-BR"), out d))
                return d;
            // As a fallback, commas become dots and the text is parsed with the invariant culture.
            // If both attempts fail, the price is null.
            if (decimal.TryParse(texto.Replace(",", "."), NumberStyles.Any, CultureInfo.InvariantCulture, out d))
                return d;
            return null;
        }
    }
}
