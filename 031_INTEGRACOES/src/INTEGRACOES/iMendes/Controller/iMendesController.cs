using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Net.Http;
using System.Text;
using DAO;
using DB;
using INTEGRACOES.iMendes.Model;
using Newtonsoft.Json;
using POJOS;
using UTEIS;

namespace INTEGRACOES.iMendes.Controller
{
    /// <summary>
    /// Client of the iMendes tax service at the address in the "iMendes.Url" appSetting; the
    /// store is identified by its CNPJ. Queries (ALTERADOS, HISTORICO, REMOVERDEVOLVIDOS,
    /// STATUSCLIENTE) go to consulta as a RequisicaoApi; products go to envio in batches, and
    /// their answers (tax groups per EAN) are merged.
    /// </summary>
    public class iMendesController
    {
        private static readonly HttpClient Http = new HttpClient { Timeout = TimeSpan.FromMinutes(5) };

        public RetornoAlteradosApi ConsultaAlterados() => Consulta<RetornoAlteradosApi>("ALTERADOS", "");

        public HistoricoAcessoResponse ConsultaHistorico() => Consulta<HistoricoAcessoResponse>("HISTORICO", "");

        public RemoveDevolvidosResponse RemoverDevolvidos(List<long> ids) => Consulta<RemoveDevolvidosResponse>("REMOVERDEVOLVIDOS", string.Join(",", ids));

        public StatusCliente ConsultaStatusCliente() => Consulta<StatusCliente>("STATUSCLIENTE", "");

        /// <summary>
        /// Sends the store's active products with an EAN: those in listaEans (comma-separated,
        /// zero-padded to 14) when given, else those not yet concluded (status_envio_imendes other
        /// than "C") when somenteNovosEPendentes, else all; tamanhoLote products per request.
        /// cnpj "" means the current company.
        /// </summary>
        public RespostaEnvioProdutos EnviaProdutos(bool somenteNovosEPendentes, string listaEans, string cnpj, int tamanhoLote)
        {
            List<Produto> produtos;
            using (var conn = new ConexaoSql().Open())
                produtos = new ProdutoDAO(conn).ListaProdutosEnvioImendes(UteisEmpresa.IdEmpresa, somenteNovosEPendentes && string.IsNullOrWhiteSpace(listaEans));
            if (!string.IsNullOrWhiteSpace(listaEans))
            {
                var eans = new HashSet<string>(listaEans.Split(',').Select(e => e.Trim().PadLeft(14, '0')));
                produtos = produtos.Where(p => eans.Contains(p.ean_principal.Trim().PadLeft(14, '0'))).ToList();
            }
            var resposta = new RespostaEnvioProdutos { respostaApi = new RespostaApiEnvio() };
            var cab = resposta.respostaApi.Cabecalho;
            if (tamanhoLote <= 0) tamanhoLote = 1000;
            for (int i = 0; i < produtos.Count; i += tamanhoLote)
            {
                var lote = produtos.Skip(i).Take(tamanhoLote).Select(p => new { codigo = p.ean_principal.Trim(), descricao = p.nome_produto, ncm = p.ncm, cest = p.cest }).ToList();
                var r = Enviar<RespostaApiEnvio>("envio", new { cnpj = Cnpj(cnpj), uf = UteisEmpresa.Estado, produtos = lote });
                cab.ProdEnv += r.Cabecalho?.ProdEnv ?? lote.Count;
                cab.ProdRet += r.Cabecalho?.ProdRet ?? 0;
                cab.Mensagem = r.Cabecalho?.Mensagem;
                if (r.Grupo != null) resposta.respostaApi.Grupo.AddRange(r.Grupo);
            }
            if (produtos.Count == 0) cab.Mensagem = "Nenhum produto a enviar";
            return resposta;
        }

        private static string Cnpj(string cnpj) => new string((string.IsNullOrWhiteSpace(cnpj) ? UteisEmpresa.Cnpj ?? "" : cnpj).Where(char.IsDigit).ToArray());

        private T Consulta<T>(string servico, string dados) =>
            Enviar<T>("consulta", new { cnpj = Cnpj(""), requisicao = new RequisicaoApi { NomeServico = servico, Dados = dados } });

        private static T Enviar<T>(string rota, object corpo)
        {
            string url = ConfigurationManager.AppSettings["iMendes.Url"];
            if (string.IsNullOrWhiteSpace(url)) throw new Exception("Endereço do serviço iMendes não configurado (appSetting iMendes.Url).");
            var conteudo = new StringContent(JsonConvert.SerializeObject(corpo), Encoding.UTF8, "application/json");
            using (var resp = Http.PostAsync(url.TrimEnd('/') + "/" + rota, conteudo).GetAwaiter().GetResult())
            {
                string texto = resp.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                if (!resp.IsSuccessStatusCode) throw new Exception("iMendes: HTTP " + (int)resp.StatusCode + " - " + texto);
                return JsonConvert.DeserializeObject<T>(texto);
            }
        }
    }
}
