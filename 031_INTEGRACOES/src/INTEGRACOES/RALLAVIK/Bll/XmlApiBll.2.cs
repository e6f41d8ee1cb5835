/*
 * Reconciles the current company's outgoing invoices in the local SQL database with the notes held
 * by the cloud XML API, matching them by access key. The comparison pass gives each local note a
 * status. The send paths load notes by period or by id and split them into notes to create and
 * notes whose local cancellation is missing in the cloud. Creations are posted in slices and
 * updates one at a time. Each path first resolves the company's cloud GUID, and failures outside
 * the slice and update loops propagate to the caller.
 */
using DAO;
using DB;
using INTEGRACOES.RALLAVIK.Controller.Core;
using INTEGRACOES.RALLAVIK.Controller.XmlApi;
using INTEGRACOES.RALLAVIK.DTO.XmlApi.Requests;
using POJOS;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using UTEIS;

namespace INTEGRACOES.RALLAVIK.Bll
{
    public class XmlApiBll
    {
        // limite de notas por requisicao ao envio em lote
        private const int MaxItensLote = 100;

        /// <summary>
        /// Compara as notas do período com as que já existem na nuvem,
        /// devolvendo a situação de cada uma.
        /// </summary>
        public async Task<List<XmlNotaComparacao>> CompararComNuvemAsync(DateTime inicio, DateTime fim, Action<string> log = null)
        {
            log?.Invoke("Consultando notas localmente...");
            var locais = ListarLocalPorPeriodo(inicio, fim);
            log?.Invoke(locais.Count + " nota(s) localmente no período.");

            // The GUID comes first because the cloud listing is queried per company GUID. After
            // ConfigureAwait(false), later code and log calls may run off the caller's
            // synchronization context, so a UI callback must marshal itself.
            var empresaGuidRallavik = await ObterEmpresaGuidRallavikAsync(log).ConfigureAwait(false);

            log?.Invoke("Consultando notas já existentes na nuvem...");
            // The cloud list covers the whole tenant, not inicio..fim, so a local note matches
            // whatever emission date the cloud record carries.
            var nuvemPorChave = await ConsultarNuvemPorChaveAsync(empresaGuidRallavik).ConfigureAwait(false);
            log?.Invoke(nuvemPorChave.Count + " nota(s) na nuvem (total do tenant, sem filtro de data).");

            var resultado = new List<XmlNotaComparacao>();

            foreach (var nota in locais)
            {
                // The default string comparer makes this an exact, case-sensitive match, so a key
                // differing only in case or whitespace counts as missing.
                var existe = nuvemPorChave.TryGetValue(nota.chavenfe, out var notaNuvem);

                string status;
                // A note absent from the cloud is "Pendente". A present note cancelled locally but
                // with an empty cloud XmlCancelado is "Cancelamento pendente". Any other present
                // note is "Sincronizado", including one cancelled in the cloud but not locally.
                // EnviarAsync uses the same conditions to choose create versus update.
                if (!existe)
                    status = "Pendente";
                else if (!string.IsNullOrEmpty(nota.xml_cancelamento) && string.IsNullOrEmpty(notaNuvem.XmlCancelado))
                    status = "Cancelamento pendente";
                else
                    status = "Sincronizado";

                resultado.Add(new XmlNotaComparacao
                {
                    NfSaidaId = nota.nf_saida_id,
                    CloudId = existe ? notaNuvem.Id : "",
                    Chave = nota.chavenfe,
                    DataEmissao = nota.data_emissao,
                    Valor = nota.valor_nf,
                    Status = status
                });
            }

            return resultado;
        }

        /// <summary>
        /// Envia para a nuvem as notas do período que ainda não estão lá, e propaga
        /// cancelamentos ocorridos localmente depois do envio original.
        /// </summary>
        public async Task<XmlApiResultadoEnvio> EnviarPendentesAsync(DateTime inicio, DateTime fim, Action<string> log = null)
        {
            // EnviarAsync skips notes the cloud already lists without a pending cancellation, so
            // re-running the same period does not resend them.
            var locais = ListarLocalPorPeriodo(inicio, fim);
            return await EnviarAsync(locais, log).ConfigureAwait(false);
        }

        /// <summary>
        /// Envia apenas as notas selecionadas (por nf_saida_id), validando na nuvem
        /// por chave (nenhuma nota do tenant fica de fora por causa do filtro de data).
        /// </summary>
        public async Task<XmlApiResultadoEnvio> SincronizarPorIdsAsync(List<int> nfSaidaIds, Action<string> log = null)
        {
            // Ids the DAO does not find are dropped, so fewer notes than selected may be
            // processed.
            var locais = ListarLocalPorIds(nfSaidaIds);
            return await EnviarAsync(locais, log).ConfigureAwait(false);
        }

        /// <summary>
        /// Shared send path: resolve GUID, log in, index cloud notes by key, classify local notes,
        /// then run creations before updates through one controller. Empty input returns a fresh
        /// result without any network or GUID lookup.
        /// </summary>
        private async Task<XmlApiResultadoEnvio> EnviarAsync(List<NfSaidaXmlNuvem> locais, Action<string> log)
        {
            var resultado = new XmlApiResultadoEnvio();

            if (locais.Count == 0)
            {
                log?.Invoke("Nenhuma nota pendente de envio ou atualização.");
                return resultado;
            }

            var empresaGuidRallavik = await ObterEmpresaGuidRallavikAsync(log).ConfigureAwait(false);

            // One HttpClient, with a 120-second timeout, serves login, listing, batches and
            // updates, and is disposed only after all of them have been awaited.
            using (var httpClient = new HttpClient { Timeout = TimeSpan.FromSeconds(120) })
            {
                var controller = new ControllerXmlApi(httpClient);

                await controller.LoginAsync().ConfigureAwait(false);

                var nuvemPorChave = await ConsultarNuvemPorChaveAsync(controller, empresaGuidRallavik).ConfigureAwait(false);

                var paraCriar = new List<XmlNotaRequest>();
                var paraAtualizar = new List<Tuple<string, XmlNotaRequest>>();

                foreach (var nota in locais)
                {
                    // Every note gets a request before classification, so an update also carries
                    // the authorized XML. Null XML columns become empty strings.
                    var request = new XmlNotaRequest
                    {
                        EmpresaId = empresaGuidRallavik,
                        DataEmissao = nota.data_emissao,
                        Valor = nota.valor_nf,
                        Chave = nota.chavenfe,
                        TipoNota = "S",
                        XmlEnvio = "",
                        XmlAutorizado = nota.xml_retorno ?? "",
                        XmlCancelado = nota.xml_cancelamento ?? "",
                        XmlInutilizado = ""
                    };

                    var existe = nuvemPorChave.TryGetValue(nota.chavenfe, out var notaNuvem);

                    if (!existe)
                    {
                        paraCriar.Add(request);
                        continue;
                    }

                    // nota ja existe na nuvem - so atualiza se houver cancelamento
                    // pendente.
                    var semCancelamentoNaNuvem = string.IsNullOrEmpty(notaNuvem.XmlCancelado);
                    // A note that already has cancellation XML in the cloud is not sent again,
                    // even if the local XML differs.
                    if (!string.IsNullOrEmpty(nota.xml_cancelamento) && semCancelamentoNaNuvem)
                        paraAtualizar.Add(Tuple.Create(notaNuvem.Id, request));
                }

                if (paraCriar.Count == 0 && paraAtualizar.Count == 0)
                {
                    log?.Invoke("Nenhuma nota pendente de envio ou atualização.");
                    return resultado;
                }

                // Failures are caught per slice or per note, so updates still run after a failed
                // creation slice.
                if (paraCriar.Count > 0)
                    await EnviarCriacoesAsync(controller, paraCriar, resultado, log).ConfigureAwait(false);

                if (paraAtualizar.Count > 0)
                    await EnviarAtualizacoesAsync(controller, paraAtualizar, resultado, log).ConfigureAwait(false);
            }

            return resultado;
        }

        private async Task EnviarCriacoesAsync(ControllerXmlApi controller, List<XmlNotaRequest> paraCriar, XmlApiResultadoEnvio resultado, Action<string> log)
        {
            log?.Invoke($"{paraCriar.Count} nota(s) nova(s) - enviando em lotes de até {MaxItensLote}...");

            // Worked example: 250 notes give Ceiling(250 / 100.0) = 3 lotes. The double division
            // keeps the 2.5 that integer division would truncate to 2.
            var totalLotes = (int)Math.Ceiling(paraCriar.Count / (double)MaxItensLote);

            // fatias de, no máximo, MaxItensLote notas por requisição.
            for (var inicioFatia = 0; inicioFatia < paraCriar.Count; inicioFatia += MaxItensLote)
            {
                // For 250 notes, slices start at 0, 100 and 200 with sizes 100, 100 and min(100,
                // 50) = 50, so GetRange never passes the list end. Lote 3 is 200 / 100 + 1.
                var quantidade = Math.Min(MaxItensLote, paraCriar.Count - inicioFatia);
                var fatia = paraCriar.GetRange(inicioFatia, quantidade);
                var loteAtual = (inicioFatia / MaxItensLote) + 1;

                log?.Invoke($"Enviando lote {loteAtual} de {totalLotes} ({fatia.Count} nota(s))...");

                try
                {
                    var enviadas = await controller.EnviarNotasLoteAsync(fatia).ConfigureAwait(false);
                    resultado.Enviadas += enviadas;
                    log?.Invoke($"Lote {loteAtual} de {totalLotes}: {enviadas} nota(s) enviada(s).");
                }
                catch (Exception ex)
                {
                    // A failed request counts its whole slice as errors and the loop continues,
                    // with no retry.
                    resultado.Erros += fatia.Count;
                    resultado.MensagensErro.Add($"Lote {loteAtual} de {totalLotes} ({fatia.Count} nota(s)): {ex.Message}");
                    log?.Invoke($"Erro no lote {loteAtual} de {totalLotes}: {ex.Message}");
                }
            }
        }

        private async Task EnviarAtualizacoesAsync(ControllerXmlApi controller, List<Tuple<string, XmlNotaRequest>> paraAtualizar, XmlApiResultadoEnvio resultado, Action<string> log)
        {
            log?.Invoke($"{paraAtualizar.Count} nota(s) com cancelamento pendente de propagação...");

            foreach (var item in paraAtualizar)
            {
                try
                {
                    await controller.AtualizarNotaAsync(item.Item1, item.Item2).ConfigureAwait(false);
                    resultado.Atualizadas++;
                    log?.Invoke($"Cancelamento propagado - chave {item.Item2.Chave}");
                }
                catch (Exception ex)
                {
                    resultado.Erros++;
                    resultado.MensagensErro.Add($"Atualização da chave {item.Item2.Chave}: {ex.Message}");
                    log?.Invoke($"Erro ao propagar cancelamento da chave {item.Item2.Chave}: {ex.Message}");
                }
            }
        }

        private List<NfSaidaXmlNuvem> ListarLocalPorPeriodo(DateTime inicio, DateTime fim)
        {
            using (SqlConnection conn = new ConexaoSql().Open())
            {
                return new NfSaidaDAO(conn).ListarParaXmlApi(UteisEmpresa.IdEmpresa, inicio, fim);
            }
        }

        /// <summary>
        /// Reuses one connection and keeps the order of the given ids. A null lookup is skipped,
        /// and a repeated id adds its note again.
        /// </summary>
        private List<NfSaidaXmlNuvem> ListarLocalPorIds(List<int> nfSaidaIds)
        {
            var lista = new List<NfSaidaXmlNuvem>();

            using (SqlConnection conn = new ConexaoSql().Open())
            {
                var dao = new NfSaidaDAO(conn);

                foreach (var id in nfSaidaIds)
                {
                    var nota = dao.BuscarParaXmlApi(id);
                    if (nota != null)
                        lista.Add(nota);
                }
            }

            return lista;
        }

        private async Task<Dictionary<string, DTO.XmlApi.Response.XmlNotaResponse>> ConsultarNuvemPorChaveAsync(string empresaGuidRallavik)
        {
            using (var httpClient = new HttpClient { Timeout = TimeSpan.FromSeconds(60) })
            {
                var controller = new ControllerXmlApi(httpClient);
                return await ConsultarNuvemPorChaveAsync(controller, empresaGuidRallavik).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Notes with a null or empty Chave are left out. If two cloud notes share a key, the later
        /// one in the list replaces the earlier.
        /// </summary>
        private async Task<Dictionary<string, DTO.XmlApi.Response.XmlNotaResponse>> ConsultarNuvemPorChaveAsync(ControllerXmlApi controller, string empresaGuidRallavik)
        {
            var notasNuvem = await controller.ListarNotasAsync(empresaGuidRallavik).ConfigureAwait(false);

            var nuvemPorChave = new Dictionary<string, DTO.XmlApi.Response.XmlNotaResponse>();
            foreach (var nota in notasNuvem)
            {
                if (!string.IsNullOrEmpty(nota.Chave))
                    nuvemPorChave[nota.Chave] = nota;
            }

            return nuvemPorChave;
        }

        /// <summary>
        /// Reads guid_rallavik from the local database. Only when it is null, empty or whitespace
        /// does it log in or register with the core API, fetch the company id, write it back and
        /// log that. Later calls then find it locally.
        /// </summary>
        private static async Task<string> ObterEmpresaGuidRallavikAsync(Action<string> log)
        {
            string guidRallavik;

            using (SqlConnection conn = new ConexaoSql().Open())
            {
                guidRallavik = new EmpresaDAO(conn).LerGuidRallavik(UteisEmpresa.IdEmpresa);
            }

            if (!string.IsNullOrWhiteSpace(guidRallavik))
                return guidRallavik;

            using (var httpClientCore = new HttpClient { Timeout = TimeSpan.FromSeconds(30) })
            {
                var controllerCore = new ControllerRallavikCore(httpClientCore);
                await controllerCore.LoginOuRegistrarAsync().ConfigureAwait(false);
                guidRallavik = await controllerCore.ConsultarEmpresaIdAsync().ConfigureAwait(false);
            }

            using (SqlConnection conn = new ConexaoSql().Open())
            {
                new EmpresaDAO(conn).AtualizarGuidRallavik(UteisEmpresa.IdEmpresa, guidRallavik);
            }

            log?.Invoke($"guid_rallavik da empresa não estava configurado - obtido via /me e salvo (empresa_id={UteisEmpresa.IdEmpresa}).");
            return guidRallavik;
        }
    }
}
