using DAO;
using DB;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using POJOS;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace UTEIS
{
    /// <summary>
    /// Link with the ScanTech promotions service: downloads the promotions of the company and store
    /// (ConfiguracaoSistema.scantech_*), sends each sale, cancellation and daily closing, and applies
    /// the stored promotions to the items of a sale. The service's address is scantech_url1; when
    /// it does not answer, scantech_url2 to 4 are tried in turn. Requests carry the login and
    /// password as HTTP basic authentication.
    /// </summary>
    public class UteisScanTech
    {
        private static string LogScanTech { get { return Application.StartupPath + @"\LogScanTech.txt"; } }

        private string Requisicao(string metodo, string caminho, string corpo)
        {
            return Requisicao(metodo, caminho, corpo, ConfiguracaoSistema.scantech_login, ConfiguracaoSistema.scantech_senha);
        }

        private string Requisicao(string metodo, string caminho, string corpo, string login, string senha)
        {
            Exception ultimoErro = new Exception("Nenhum endereço do ScanTech configurado.");
            int timeout;
            if (!int.TryParse(ConfiguracaoSistema.scantech_timeout, out timeout) || timeout <= 0) timeout = 30;
            foreach (string url in new[] { ConfiguracaoSistema.scantech_url1, ConfiguracaoSistema.scantech_url2, ConfiguracaoSistema.scantech_url3, ConfiguracaoSistema.scantech_url4 })
            {
                if (string.IsNullOrWhiteSpace(url)) continue;
                try
                {
                    HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url.TrimEnd('/') + caminho);
                    req.Method = metodo;
                    req.Timeout = timeout * 1000;
                    req.Headers[HttpRequestHeader.Authorization] = "Basic " + Convert.ToBase64String(
                        Encoding.UTF8.GetBytes(login + ":" + senha));
                    if (corpo != null)
                    {
                        byte[] bytes = Encoding.UTF8.GetBytes(corpo);
                        req.ContentType = "application/json";
                        using (var s = req.GetRequestStream()) s.Write(bytes, 0, bytes.Length);
                    }
                    using (var resp = req.GetResponse())
                    using (var leitor = new System.IO.StreamReader(resp.GetResponseStream(), Encoding.UTF8))
                        return leitor.ReadToEnd();
                }
                catch (WebException ex) when (ex.Response != null)
                {
                    // The service answered with an error: the other addresses would answer the same.
                    using (var leitor = new System.IO.StreamReader(ex.Response.GetResponseStream()))
                        throw new Exception(ex.Message + " " + leitor.ReadToEnd());
                }
                catch (Exception ex)
                {
                    ultimoErro = ex;
                }
            }
            throw ultimoErro;
        }

        private static string Loja(int empresa, int local)
        {
            return "/minoristas/" + empresa + "/locales/" + local;
        }

        private static string LojaConfigurada()
        {
            return Loja(Convert.ToInt32(ConfiguracaoSistema.scantech_codigo_empresa), Convert.ToInt32(ConfiguracaoSistema.scantech_codigo_local));
        }

        // The service lists come as a JSON array, or inside the first array of a JSON object.
        private static IEnumerable<JToken> Lista(string json)
        {
            JToken t = JToken.Parse(json);
            if (t is JArray) return t.Children();
            JProperty p = ((JObject)t).Properties().FirstOrDefault(x => x.Value is JArray);
            return p == null ? Enumerable.Empty<JToken>() : p.Value.Children();
        }

        /// <summary>
        /// Replaces the stored promotions with the ones the service has accepted for the store, in
        /// one transaction. False (with the reason logged) when the download or the saving fails.
        /// </summary>
        public bool BaixarTabelas(string login, string senha, int empresa, int local)
        {
            try
            {
                List<ScanTechProdutoPromocao> promocoes = Lista(Requisicao("GET", Loja(empresa, local) + "/promociones?estado=ACEPTADA", null, login, senha))
                    .Select(j => j.ToObject<ScanTechProdutoPromocao>()).ToList();
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    ScanTechPromocaoDAO dao = new ScanTechPromocaoDAO(conn);
                    dao.ExcluirTudo();
                    SqlTransaction tran = conn.BeginTransaction();
                    foreach (ScanTechProdutoPromocao p in promocoes) dao.InserirRegistro(p, tran);
                    tran.Commit();
                }
                return true;
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(LogScanTech, "BaixarTabelas : " + ex.Message);
                return false;
            }
        }

        /// <summary>Removes the stored promotions that the service now lists as rejected.</summary>
        public bool BaixarTabelasRejeitadas(string login, string senha, int empresa, int local)
        {
            try
            {
                List<JToken> rejeitadas = Lista(Requisicao("GET", Loja(empresa, local) + "/promociones?estado=RECHAZADA", null, login, senha)).ToList();
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    ScanTechPromocaoDAO dao = new ScanTechPromocaoDAO(conn);
                    foreach (JToken j in rejeitadas)
                    {
                        int id;
                        if (int.TryParse((string)j["id"], out id)) dao.ExcluirRegistro(id);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(LogScanTech, "BaixarTabelasRejeitadas : " + ex.Message);
                return false;
            }
        }

        /// <summary>The items of the note as the service takes them in a sale.</summary>
        public List<object> MontaListaItens(int IdNfSaida)
        {
            using (SqlConnection conn = new ConexaoSql().Open())
                return new NfSaidaItensDAO(conn).TodosRegistros(IdNfSaida, null).ToList().Select(i => (object)new
                {
                    codigoArticulo = i.produto_id.ToString(),
                    codigoBarras = i.EAN,
                    descripcionArticulo = i.NomeProduto,
                    cantidad = i.quantidade,
                    importeUnitario = i.preco_venda,
                    importe = i.valor_total,
                    descuento = i.valor_desconto,
                    recargo = i.valor_despesas,
                }).ToList();
        }

        /// <summary>The payments of the note as the service takes them in a sale.</summary>
        public List<object> MontaListaPagamentos(int IdNfSaida)
        {
            using (SqlConnection conn = new ConexaoSql().Open())
                return new NfSaidaPagamentoDAO(conn).TodosRegistros(" WHERE E.nf_saida_id = " + IdNfSaida.ToString(), null).ToList().Select(p => (object)new
                {
                    codigoTipoPago = p.forma_pagamento_id,
                    descripcion = p.FormaPagamento,
                    importe = p.valor,
                    cotizacion = 1.00m,
                    codigoMoneda = "986",
                }).ToList();
        }

        /// <summary>
        /// Sends the sale (or, with cancelacion set, its cancellation) of the terminal and records
        /// on the note whether it went ("S") or failed ("E"); mostrarMensagem also shows a failure.
        /// </summary>
        public bool EnviarVenda(ScanTechEnvioVenda venda, int IdTerminal, bool mostrarMensagem)
        {
            bool ok = true;
            try
            {
                Requisicao("POST", LojaConfigurada() + "/cajas/" + IdTerminal + "/movimientos", JsonConvert.SerializeObject(new
                {
                    fecha = venda.data_cadastro.ToString("yyyy-MM-ddTHH:mm:ss"),
                    numero = venda.numero,
                    descuentoTotal = venda.valor_desconto,
                    recargoTotal = venda.valor_despesas,
                    cotizacion = venda.cotacao,
                    total = venda.valor_nf,
                    cancelacion = venda.cancelacion,
                    codigoMoneda = venda.codigoMoeda,
                    documentoCliente = venda.cpfcnpj,
                    detalles = venda.detalles,
                    pagos = venda.pagos,
                }));
            }
            catch (Exception ex)
            {
                ok = false;
                UteisForms.ArquivoLog(LogScanTech, "EnviarVenda : nota " + venda.nf_saida_id + " : " + ex.Message);
                if (mostrarMensagem) MessageBox.Show("Nota " + venda.numero + " : " + ex.Message, "ScanTech", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            using (SqlConnection conn = new ConexaoSql().Open())
            {
                ScanTechPromocaoDAO dao = new ScanTechPromocaoDAO(conn);
                if (venda.cancelacion) dao.AtualizarEnvioCancScanTech(venda.nf_saida_id, ok ? "S" : "E", null);
                else dao.AtualizarEnvioScanTech(venda.nf_saida_id, ok ? "S" : "E", null);
            }
            return ok;
        }

        /// <summary>
        /// Sends the day's closing of the terminal and records on the shift whether it went ("S")
        /// or failed ("E").
        /// </summary>
        public bool EnviarFechamento(ScanTechFechamentoDiario fechamento, int IdTerminal, int IdTurno, bool mostrarMensagem)
        {
            bool ok = true;
            try
            {
                Requisicao("POST", LojaConfigurada() + "/cajas/" + IdTerminal + "/cierresDiarios", JsonConvert.SerializeObject(new
                {
                    fechaVentas = fechamento.data_saida.ToString("yyyy-MM-dd"),
                    montoVentaLiquida = fechamento.montoVentaLiquida,
                    montoCancelaciones = fechamento.valor_cancelamento,
                    cantidadMovimientos = fechamento.qte_cupons,
                    cantidadCancelaciones = fechamento.qte_cancelamento,
                }));
            }
            catch (Exception ex)
            {
                ok = false;
                UteisForms.ArquivoLog(LogScanTech, "EnviarFechamento : turno " + IdTurno + " : " + ex.Message);
                if (mostrarMensagem) MessageBox.Show(ex.Message, "ScanTech", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            using (SqlConnection conn = new ConexaoSql().Open())
                new ScanTechPromocaoDAO(conn).AtualizarEnvioFechamentoScanTech(IdTurno, ok ? "S" : "E", null);
            return ok;
        }

        /// <summary>The oldest closed shift whose closing was not sent yet, or null.</summary>
        public CaixaAberturaFechamento PegaDataUltimoMovimentoPendete()
        {
            using (SqlConnection conn = new ConexaoSql().Open())
                return new ScanTechPromocaoDAO(conn).RetornaDataUltimoFechamentoPendente();
        }

        /// <summary>
        /// Applies the stored promotions in force to the sale's items (NfSaidaItemNFCe), per
        /// barcode over the whole sale: "take N pay M" (paga), a price for the N units (precio) or
        /// a percentage off the N units (descuento), as many times as the quantity allows up to the
        /// promotion's limit per ticket. The discount goes on the first item of that barcode; when
        /// any applies, ConfigFrenteCaixa.promocao_scantech becomes "S". Returns the same list.
        /// </summary>
        public ArrayList ConsultaPromocaoScanTech(ArrayList linhasDetalhe)
        {
            List<NfSaidaItemNFCe> itens = linhasDetalhe.OfType<NfSaidaItemNFCe>().ToList();
            using (SqlConnection conn = new ConexaoSql().Open())
            {
                ScanTechPromocaoDAO dao = new ScanTechPromocaoDAO(conn);
                foreach (var grupo in itens.Where(i => !string.IsNullOrEmpty(i.EAN)).GroupBy(i => i.EAN))
                {
                    ScanTechProdutoPromocaoPesquisa p = dao.LocalizarRegistro(grupo.Key);
                    if (p == null || p.cantidad <= 0) continue;
                    decimal quantidade = grupo.Sum(i => i.Quantidade);
                    decimal unitario = grupo.First().PrecoVenda;
                    int vezes = (int)Math.Floor(quantidade / p.cantidad);
                    if (p.LimitePromocionesPorTicket > 0) vezes = Math.Min(vezes, p.LimitePromocionesPorTicket);
                    decimal desconto = 0;
                    if (p.paga > 0 && p.paga < p.cantidad) desconto = vezes * (p.cantidad - p.paga) * unitario;
                    else if (p.precio > 0) desconto = vezes * Math.Max(0, p.cantidad * unitario - p.precio);
                    else if (p.descuento > 0) desconto = vezes * p.cantidad * unitario * p.descuento / 100m;
                    desconto = Math.Round(desconto, 2, MidpointRounding.AwayFromZero);
                    if (desconto <= 0) continue;
                    NfSaidaItemNFCe item = grupo.First();
                    item.ValorDesconto += desconto;
                    item.ValorTotal -= desconto;
                    item.TipoPromocaoScanTech = p.tipo;
                    item.promocao_id = p.id;
                    ConfigFrenteCaixa.promocao_scantech = "S";
                }
            }
            return linhasDetalhe;
        }
    }
}
