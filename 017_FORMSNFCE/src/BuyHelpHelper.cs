/*
 * Turns point-of-sale data and system settings into the request objects for the discount service,
 * writes the service's result into the authorized NF-e XML, and stores or reads the basket code
 * and discount for each outgoing note. CriarService returns null when the feature is off or not
 * fully configured, so callers must check for null before use. The two mapping methods resolve
 * each payment and item through lookups. When a lookup fails they fall back to defaults instead of
 * throwing. ConsolidarDescontoDanfe, SalvarBuyHelpNota and LerBuyHelpNota swallow their
 * exceptions, and LerBuyHelpNota only finds data that SalvarBuyHelpNota wrote earlier for the same
 * nf_saida_id.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using BLL;
using DB;
using INTEGRACOES.BuyHelp.Models;
using INTEGRACOES.BuyHelp.Services;
using POJOS;
using UTEIS;

namespace FORMSNFCE
{
    /// <summary>
    /// Has no fields of its own, so each call reads configuration or the database afresh.
    /// </summary>
    public static class BuyHelpHelper
    {
        // Fase 1 - lê parâmetros de configuração do sistema.
        public static BuyHelpService CriarService()
        {
            // Only the exact value "S" enables the service; any other value, including "s" or
            // null, yields null.
            if (ConfiguracaoSistema.buyhelp_habilitar != "S")
                return null;

            var url = ConfiguracaoSistema.url_buyhelp;
            var token = ConfiguracaoSistema.token_buyhelp;

            // A blank URL or token also yields null rather than a half-configured service.
            if (string.IsNullOrWhiteSpace(url) || string.IsNullOrWhiteSpace(token))
                return null;

            int timeout;
            // An unparseable, zero or negative setting such as "abc", "0" or "-5" falls back to
            // 10000.
            if (!int.TryParse(ConfiguracaoSistema.timeout_buyhelp, out timeout) || timeout <= 0)
                timeout = 10000;

            return new BuyHelpService(url, token, timeout);
        }

        /// <summary>
        /// Builds a new one-element list on every call from the current cash-register operator.
        /// </summary>
        public static List<ResponsavelBuyHelp> Responsaveis()
        {
            // Identifica o operador do caixa como responsável pela Compra
            return new List<ResponsavelBuyHelp>
            {
                new ResponsavelBuyHelp
                {
                    // A null operator name is sent as an empty string.
                    NomeCompleto = ConfigFrenteCaixa.NomeOperador ?? "",
                    Cargo        = "Operador",
                    Identificador = ConfigFrenteCaixa.IdOperador.ToString()
                }
            };
        }

        // Fase 2 - monta DTO da API a partir dos objetos Mercafácil.
        // 'pagamentos': key = FormaPagamento.forma_pagamento_id, value = valor.
        public static List<TipoPagamentoBuyHelp> MapearPagamentos(IEnumerable<KeyValuePair<int, decimal>> pagamentos)
        {
            var retorno = new List<TipoPagamentoBuyHelp>();
            // Null input gives an empty list, never null.
            if (pagamentos == null) return retorno;

            var logic = new FormaPagamentoBll();
            foreach (var par in pagamentos)
            {
                // Defaults to "99" when the lookup throws, finds no record, or the record has a
                // blank NF-e code.
                string tipo = "99";
                try
                {
                    var forma = logic.LocalizarRegistro(par.Key.ToString());
                    // Normalizes to at least two digits, e.g. " 3 " becomes "03"; codes already
                    // two or more characters long are only trimmed.
                    if (forma != null && !string.IsNullOrWhiteSpace(forma.forma_pagamento_nfe_id))
                        tipo = forma.forma_pagamento_nfe_id.Trim().PadLeft(2, '0');
                }
                catch { }

                // One entry per pair, so repeated keys produce separate entries; the value is
                // passed through unchanged.
                retorno.Add(new TipoPagamentoBuyHelp { Valor = par.Value, Tipo = tipo });
            }

            return retorno;
        }

        // 'itens' — coleção de NfSaidaItemNFCe.
        // PrecoCustoItem não existe direto em NfSaidaItemNFCe: buscamos via Produto.ProdutoCusto.
        public static List<ProdutoBuyHelp> MapearProdutos(IEnumerable itens)
        {
            var retorno = new List<ProdutoBuyHelp>();
            // Null input gives an empty list.
            if (itens == null) return retorno;

            var produtoLogic = new ProdutoBll();
            // Each element is cast to NfSaidaItemNFCe by the foreach, so an element of another
            // type throws InvalidCastException here.
            foreach (NfSaidaItemNFCe item in itens)
            {
                if (item == null) continue;

                Produto produto = null;
                // A failed product lookup is treated the same as a missing product.
                try { produto = UteisForms.LocalizaDadosProduto(item.IdProduto); }
                catch { produto = null; }

                var pc = produto != null ? produto.ProdutoCusto : null;
                // Without a cost record the tax id is 0, and the three tax lookups below still run
                // with it.
                int aliquotaId = pc != null ? pc.aliquota_ecf_id : 0;

                decimal aliquotaIcms = 0;
                string cfop = "";
                string cstIcms = "";
                // Each tax lookup is independent; a failure leaves only that value at its default
                // (0 or empty).
                try { aliquotaIcms = produtoLogic.CarregaAliquotaIcms(aliquotaId); } catch { }
                try { cfop = UteisForms.LocalizaCfop(aliquotaId); } catch { }
                try { cstIcms = UteisForms.LocalizaCST_ICMS(aliquotaId); } catch { }

                // PrecoVendaTotal is unit price times quantity, e.g. 2.50 × 4 = 10.00. The item
                // discount is not subtracted and is sent separately in DescontoCrm. Both CST
                // fields come from the same cst_pis_cofins_saida column, Origem defaults to "0",
                // and Fcp is always 0.
                var produtoBuyHelp = new ProdutoBuyHelp
                {
                    CodigoDeBarras    = item.EAN ?? "",
                    DescricaoProduto  = item.NomeProduto ?? "",
                    PrecoVendaTotal   = item.PrecoVenda * item.Quantidade,
                    Quantidade        = item.Quantidade,
                    PrecoCustoItem    = (pc != null) ? pc.custo_fornecedor2 : 0,
                    Ncm               = produto != null ? (produto.ncm ?? "") : "",
                    Cest              = produto != null ? (produto.cest ?? "") : "",
                    Cfop              = cfop ?? "",
                    Origem            = (produto != null && !string.IsNullOrEmpty(produto.Origem))
                                            ? produto.Origem
                                            : "0",
                    CstIcms           = cstIcms ?? "",
                    Icms              = aliquotaIcms,
                    CstPis            = pc != null ? (pc.cst_pis_cofins_saida ?? "") : "",
                    Pis               = (pc != null) ? pc.pis_debito : 0,
                    CstCofins         = pc != null ? (pc.cst_pis_cofins_saida ?? "") : "",
                    Cofins            = (pc != null) ? pc.cofins_debito : 0,
                    Fcp               = 0,
                    CodigoDepartamento   = produto != null ? produto.grupo_id.ToString() : "",
                    DescricaoDepartamento= produto != null ? (produto.nome_grupo ?? "") : "",
                    ExcluirDoCalculo  = false,
                    DescontoCrm       = item.ValorDesconto
                };

                retorno.Add(produtoBuyHelp);
            }

            return retorno;
        }

        // Ajusta vDesc/vOutro do total da NF-e autorizada e adiciona o código e o desconto BuyHelp em infAdic/infCpl.
        public static string ConsolidarDescontoDanfe(string xmlAutorizado, string codigoBuyHelp, decimal descontoValor)
{
    // Any exception returns the input XML unchanged.
    try
    {
        if (string.IsNullOrEmpty(xmlAutorizado)) return xmlAutorizado;

        // Carrega XML e define namespace NF-e padrão.
        var doc = new System.Xml.XmlDocument();
        // No external resources are resolved while the XML is loaded.
        doc.XmlResolver = null;
        doc.LoadXml(xmlAutorizado);
        var nsm = new System.Xml.XmlNamespaceManager(doc.NameTable);
        // The prefix "n" is needed because every NF-e element is namespaced and unprefixed XPath
        // would match nothing.
        nsm.AddNamespace("n", "http://www.portalfiscal.inf.br/nfe");

        // descontoValor reaches the printed text only when no ICMSTot element exists.
        decimal valorFinal = descontoValor;

        var icmsTot = doc.SelectSingleNode("//n:total/n:ICMSTot", nsm) as System.Xml.XmlElement;
        if (icmsTot != null)
        {
            var vDescNode = icmsTot.SelectSingleNode("n:vDesc", nsm) as System.Xml.XmlElement;
            var vOutroNode = icmsTot.SelectSingleNode("n:vOutro", nsm) as System.Xml.XmlElement;

            // A missing or unparseable node counts as 0.
            decimal atualDesc  = ParseDecimalXml(vDescNode  != null ? vDescNode.InnerText  : null);
            decimal atualOutro = ParseDecimalXml(vOutroNode != null ? vOutroNode.InnerText : null);

            // Nets the two totals: vDesc 5.00 and vOutro 2.00 give 3, so vDesc becomes 3.00 and
            // vOutro 0.00. Reversed, vDesc 2.00 and vOutro 5.00 give -3, so vDesc becomes 0.00 and
            // vOutro 3.00.
            decimal liquido = atualDesc - atualOutro; // Positivo = desconto, negativo = acréscimo.

            decimal novoVDesc  = liquido >= 0 ? liquido : 0m;
            decimal novoVOutro = liquido < 0 ? -liquido : 0m;

            // Writes with a dot and two decimals, e.g. 3 becomes "3.00"; absent nodes are not
            // created.
            if (vDescNode  != null) vDescNode.InnerText  = novoVDesc.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
            if (vOutroNode != null) vOutroNode.InnerText = novoVOutro.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);

            // From here the printed discount is the netted vDesc, not the descontoValor argument.
            valorFinal = novoVDesc;
        }

        // Adiciona textos do BuyHelp e do desconto em infAdic/infCpl.
        var infNFe = doc.SelectSingleNode("//n:infNFe", nsm) as System.Xml.XmlElement;
        if (infNFe != null)
        {
            // Texto padronizado com identificador e valor formatado em pt-BR.
            string textoDesconto = string.Format(
                "Codigo BuyHelp: {0} | Desconto Buyhelp: -{1}",
                codigoBuyHelp,
                valorFinal.ToString("N2", new System.Globalization.CultureInfo("pt-BR"))
            );

            // Tenta localizar <infAdic/infCpl> existente; se não houver, cria infCpl (e infAdic, se faltar).
            var infCplNode = doc.SelectSingleNode("//n:infAdic/n:infCpl", nsm) as System.Xml.XmlElement;
            // Existing text is kept and the new text is appended after " | ".
            if (infCplNode != null)
            {
                // Concatena com separador visual quando já existe texto.
                infCplNode.InnerText = string.IsNullOrEmpty(infCplNode.InnerText)
                    ? textoDesconto
                    : infCplNode.InnerText + " | " + textoDesconto;
            }
            else
            {
                var infAdicNode = doc.SelectSingleNode("//n:infAdic", nsm) as System.Xml.XmlElement;
                if (infAdicNode == null)
                {
                    // Elements are created in the NF-e namespace so later XPath queries with the
                    // "n" prefix find them; a missing infAdic is appended as the last child of
                    // infNFe.
                    infAdicNode = doc.CreateElement("infAdic", "http://www.portalfiscal.inf.br/nfe");
                    infNFe.AppendChild(infAdicNode);
                }
                var novoInfCpl = doc.CreateElement("infCpl", "http://www.portalfiscal.inf.br/nfe");
                novoInfCpl.InnerText = textoDesconto;
                infAdicNode.AppendChild(novoInfCpl);
            }
        }

        // Returns the whole document, including any changes made above.
        return doc.OuterXml;
    }
    catch
    {
        // Falha silenciosa — preserva XML original.
        return xmlAutorizado;
    }
}

        private static decimal ParseDecimalXml(string valor)
        {
            if (string.IsNullOrWhiteSpace(valor)) return 0m;
            decimal resultado;
            // NumberStyles.Any with invariant culture treats a comma as a thousands separator, so
            // "1,234.50" parses as 1234.50. Unparseable text gives 0.
            return decimal.TryParse(valor, System.Globalization.NumberStyles.Any,
                System.Globalization.CultureInfo.InvariantCulture, out resultado)
                ? resultado : 0m;
        }

        // -------------------------------------------------
        // PERSISTÊNCIA DADOS NOTAS BUYHELP
        // -------------------------------------------------
        public static void SalvarBuyHelpNota(int nfSaidaId, string codigoCesta, decimal valorDesconto)
        {
            // A nonpositive id or an empty code writes nothing.
            if (nfSaidaId <= 0 || string.IsNullOrEmpty(codigoCesta)) return;
            try
            {
                var conexao = new ConexaoSql();
                using (var connection = conexao.Open())
                using (var cmd = connection.CreateCommand())
                {
                    // Upsert keyed on nf_saida_id, so a second call for the same note overwrites
                    // its code and value instead of adding a row.
                    cmd.CommandText = @"IF EXISTS(SELECT 1 FROM nf_saida_buyhelp WHERE nf_saida_id=@id)
                                          UPDATE nf_saida_buyhelp SET codigo_cesta=@cod, valor_desconto=@val WHERE nf_saida_id=@id
                                        ELSE
                                          INSERT INTO nf_saida_buyhelp(nf_saida_id, codigo_cesta, valor_desconto) VALUES(@id,@cod,@val)";
                    cmd.Parameters.AddWithValue("@id",  nfSaidaId);
                    cmd.Parameters.AddWithValue("@cod", codigoCesta);
                    cmd.Parameters.AddWithValue("@val", valorDesconto);
                    cmd.ExecuteNonQuery();
                }
                // The command and connection are already disposed by the using blocks before Close
                // runs on the ConexaoSql wrapper.
                conexao.Close();
            }
            catch { /* persistência auxiliar — falha não bloqueia o fluxo */ }
        }

        public static bool LerBuyHelpNota(int nfSaidaId, out string codigoCesta, out decimal valorDesconto)
        {
            // The outputs are set first so they hold defaults on every early return.
            codigoCesta   = "";
            valorDesconto = 0m;
            if (nfSaidaId <= 0) return false;
            try
            {
                var conexao = new ConexaoSql();
                using (var connection = conexao.Open())
                using (var cmd = connection.CreateCommand())
                {
                    // NOLOCK makes SQL Server read without waiting for locks, which can include
                    // rows from uncommitted writes.
                    cmd.CommandText = "SELECT codigo_cesta, valor_desconto FROM nf_saida_buyhelp (NOLOCK) WHERE nf_saida_id=@id";
                    cmd.Parameters.AddWithValue("@id", nfSaidaId);
                    using (var rd = cmd.ExecuteReader())
                    {
                        // Only the first row is read; NULL columns become "" and 0.
                        if (rd.Read())
                        {
                            codigoCesta   = rd.IsDBNull(0) ? "" : rd.GetString(0);
                            valorDesconto = rd.IsDBNull(1) ? 0m : rd.GetDecimal(1);
                        }
                    }
                }
                conexao.Close();
            }
            catch { return false; }
            // True only when a non-empty code was found, so a row whose code is NULL or empty
            // returns false.
            return !string.IsNullOrEmpty(codigoCesta);
        }
    }
}
