/*
 * Sends the company's product groups and then its products to the RALLAVIK service in batches,
 * writes back the identifiers the service returns, and registers collector users there under two
 * systems. Each public operation creates its own HttpClient and ControllerRallavikCore and logs in
 * or registers before any other call. Database work opens a short-lived SqlConnection for each
 * step, so no connection stays open while a request is in flight. Products are read from the
 * database only after every group batch has finished writing its guids back. A failed batch is
 * recorded in the result, and the remaining batches still run.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using DAO;
using DB;
using INTEGRACOES.RALLAVIK.Controller.Core;
using INTEGRACOES.RALLAVIK.DTO.Core.Requests;
using INTEGRACOES.RALLAVIK.DTO.Core.Response;
using POJOS;
using POJOS.CltV2;
using UTEIS;

namespace INTEGRACOES.RALLAVIK.Bll
{
    public class RallavikCoreBll
    {
        /// <summary>
        /// Counts pending groups by walking the DAO's sequence one item at a time. The result is 0
        /// when the query yields nothing.
        /// </summary>
        public int ContarGruposPendentes()
        {
            using (SqlConnection conn = new ConexaoSql().Open())
            {
                GrupoDAO grupoDAO = new GrupoDAO(conn);
                int count = 0;
                foreach (var _ in grupoDAO.ListarGruposPendentesRallavik(UteisEmpresa.IdEmpresa)) count++;
                return count;
            }
        }

        /// <summary>
        /// Same counting approach as for groups, applied to the pending products query.
        /// </summary>
        public int ContarProdutosPendentes()
        {
            using (SqlConnection conn = new ConexaoSql().Open())
            {
                ProdutoDAO produtoDAO = new ProdutoDAO(conn);
                int count = 0;
                foreach (var _ in produtoDAO.ListarProdutosPendentesRallavik(UteisEmpresa.IdEmpresa)) count++;
                return count;
            }
        }

        /// <summary>
        /// Runs the whole group-then-product load and returns the accumulated counts and per-item
        /// errors. Both log and progresso may be null. Exceptions from login or from loading either
        /// list are not caught and escape the method. Failures inside a batch are absorbed and
        /// recorded, and the loop moves on to the next batch.
        /// </summary>
        public async Task<RallavikCoreEnvioResultado> EnviarGruposEProdutosAsync(Action<string> log, Action<RallavikCoreProgresso> progresso = null)
        {
            var resultado = new RallavikCoreEnvioResultado();

            // The 60-second timeout applies to each request. A request that exceeds it surfaces as
            // TaskCanceledException, which is handled per batch below.
            using (HttpClient httpClient = new HttpClient { Timeout = TimeSpan.FromSeconds(60) })
            {
                ControllerRallavikCore controller = new ControllerRallavikCore(httpClient);
                // Login runs once, before any batch. It sits outside the per-batch try blocks, so
                // a failure here ends the whole run.
                await controller.LoginOuRegistrarAsync().ConfigureAwait(false);
                log?.Invoke("Login efetuado com sucesso (usuário de carga: " + ControllerRallavikCore.EmailMaquina + ").");

                var gruposParaEnviar = new List<Grupo>();
                // The full list is loaded and the connection closed before any batch is sent.
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    foreach (var g in new GrupoDAO(conn).ListarGruposParaEnviarRallavik(UteisEmpresa.IdEmpresa))
                        gruposParaEnviar.Add(g);
                }
                log?.Invoke("Grupos para carga: " + gruposParaEnviar.Count + " (lotes de até " + LoteMaximo + ").");

                // Example: 1201 groups with LoteMaximo 500 gives Ceiling(2.402) = 3 batches of
                // 500, 500 and 201. With 0 groups this is 0 and the loop body never runs.
                int totalLotesGrupos = (int)Math.Ceiling(gruposParaEnviar.Count / (double)LoteMaximo);
                for (int inicio = 0; inicio < gruposParaEnviar.Count; inicio += LoteMaximo)
                {
                    // The last batch takes only the remainder, so GetRange never reads past the
                    // end of the list.
                    int tamanho = Math.Min(LoteMaximo, gruposParaEnviar.Count - inicio);
                    List<Grupo> fatia = gruposParaEnviar.GetRange(inicio, tamanho);
                    // Start offsets 0, 500 and 1000 map to batch numbers 1, 2 and 3.
                    int loteAtual = (inicio / LoteMaximo) + 1;

                    var itensEnviar = new List<GrupoRequest>();
                    foreach (var grupo in fatia)
                    {
                        // codigo_erp is the local group id as text. The same string is the key
                        // used later to match each response item back to its local group.
                        itensEnviar.Add(new GrupoRequest
                        {
                            codigo_erp = grupo.grupo_id.ToString(),
                            nome_grupo = grupo.nome_grupo,
                            ativo = true
                        });
                    }

                    log?.Invoke("Enviando lote de grupos " + loteAtual + " de " + totalLotesGrupos + " (" + fatia.Count + " itens)...");
                    // Sent before the request, so ItensProcessados counts only the items from
                    // earlier batches.
                    progresso?.Invoke(new RallavikCoreProgresso
                    {
                        Contexto = "grupos",
                        LoteAtual = loteAtual,
                        TotalLotes = totalLotesGrupos,
                        ItensProcessados = inicio,
                        ItensTotal = gruposParaEnviar.Count
                    });

                    System.Diagnostics.Stopwatch cronometroGrupo = System.Diagnostics.Stopwatch.StartNew();
                    try
                    {
                        // Response items are matched to the batch by CodigoErp rather than by
                        // position. Order and count therefore do not need to match the request.
                        List<LoteItemResultado> lista = await controller.EnviarGruposLoteAsync(itensEnviar).ConfigureAwait(false);
                        cronometroGrupo.Stop();

                        // These counters cover this batch only and are added to the totals after
                        // every item has been processed.
                        int criados = 0, atualizados = 0, semAlt = 0, erros = 0;

                        using (SqlConnection conn = new ConexaoSql().Open())
                        {
                            GrupoDAO grupoDAO = new GrupoDAO(conn);
                            var fatiaPorCodigo = new Dictionary<string, Grupo>();
                            // Using the indexer means a duplicate group id keeps the last group
                            // instead of throwing.
                            foreach (Grupo g in fatia) fatiaPorCodigo[g.grupo_id.ToString()] = g;

                            foreach (LoteItemResultado l in lista)
                            {
                                // An "erro" item is counted as an error and gets no guid
                                // write-back. A null CodigoErp is recorded as "(null)".
                                if (l.Status == "erro")
                                {
                                    erros++;
                                    resultado.Erros.Add(new RallavikCoreErroItem { Tipo = "Grupo", CodigoErp = l.CodigoErp ?? "(null)", Motivo = l.Erro });
                                    continue;
                                }

                                // Any status other than "criado", "atualizado" or "erro" is
                                // counted as unchanged.
                                if (l.Status == "criado") criados++;
                                else if (l.Status == "atualizado") atualizados++;
                                else semAlt++;

                                // Items with an empty code, or a code that is not in this batch,
                                // are still counted but are never written back.
                                if (!string.IsNullOrEmpty(l.CodigoErp) && fatiaPorCodigo.TryGetValue(l.CodigoErp, out Grupo grupoOriginal))
                                {
                                    // Writes only when the returned id differs from the stored
                                    // guid. For example, a stored null with a returned id triggers
                                    // an update, while an equal value is skipped.
                                    if (!string.IsNullOrEmpty(l.Id) && grupoOriginal.guid_rallavik != l.Id)
                                        grupoDAO.AtualizarGuidRallavik(grupoOriginal.grupo_id, l.Id);
                                }
                            }
                        }

                        // These totals are added only after the whole batch's write-back loop has
                        // completed without throwing.
                        resultado.GruposCriados += criados;
                        resultado.GruposAtualizados += atualizados;
                        resultado.GruposSemAlteracao += semAlt;
                        resultado.GruposErro += erros;

                        log?.Invoke("Lote de grupos " + loteAtual + " de " + totalLotesGrupos + ": " +
                            criados + " criado(s), " + atualizados + " atualizado(s), " + semAlt + " sem alteração, " +
                            erros + " erro(s). (" + cronometroGrupo.ElapsedMilliseconds + " ms)");
                        // Sent after the batch, with ItensProcessados including this batch and the
                        // measured request time.
                        progresso?.Invoke(new RallavikCoreProgresso
                        {
                            Contexto = "grupos",
                            LoteAtual = loteAtual,
                            TotalLotes = totalLotesGrupos,
                            ItensProcessados = inicio + fatia.Count,
                            ItensTotal = gruposParaEnviar.Count,
                            ElapsedMs = cronometroGrupo.ElapsedMilliseconds
                        });
                    }
                    catch (TaskCanceledException)
                    {
                        // A timeout counts every item in the batch as an error, adds one error
                        // entry for the batch, and continues with the next batch.
                        cronometroGrupo.Stop();
                        resultado.GruposErro += fatia.Count;
                        resultado.Erros.Add(new RallavikCoreErroItem { Tipo = "Grupo", CodigoErp = "(lote " + loteAtual + ")", Motivo = "Timeout - sem resposta após " + cronometroGrupo.ElapsedMilliseconds + " ms" });
                        log?.Invoke("TIMEOUT no lote de grupos " + loteAtual + " de " + totalLotesGrupos + " (sem resposta após " + cronometroGrupo.ElapsedMilliseconds + " ms) - seguindo para o próximo lote.");
                    }
                    catch (Exception ex)
                    {
                        // Any other failure, including a database error during write-back, is
                        // likewise charged to the whole batch.
                        cronometroGrupo.Stop();
                        resultado.GruposErro += fatia.Count;
                        resultado.Erros.Add(new RallavikCoreErroItem { Tipo = "Grupo", CodigoErp = "(lote " + loteAtual + ")", Motivo = ex.Message });
                        log?.Invoke("Erro no lote de grupos " + loteAtual + " de " + totalLotesGrupos + " (" + cronometroGrupo.ElapsedMilliseconds + " ms): " + ex.Message);
                    }
                }

                // Loaded only after all group batches have finished, so guids written back during
                // the group phase are already in the database when this query runs.
                var produtosParaEnviar = new List<Produto>();
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    foreach (var p in new ProdutoDAO(conn).ListarProdutosParaEnviarRallavik(UteisEmpresa.IdEmpresa))
                        produtosParaEnviar.Add(p);
                }
                log?.Invoke("Produtos para carga: " + produtosParaEnviar.Count + " (lotes de até " + LoteMaximo + ").");

                // Same batch arithmetic as for groups, using the product count.
                int totalLotesProdutos = (int)Math.Ceiling(produtosParaEnviar.Count / (double)LoteMaximo);
                for (int inicio = 0; inicio < produtosParaEnviar.Count; inicio += LoteMaximo)
                {
                    int tamanho = Math.Min(LoteMaximo, produtosParaEnviar.Count - inicio);
                    List<Produto> fatia = produtosParaEnviar.GetRange(inicio, tamanho);
                    int loteAtual = (inicio / LoteMaximo) + 1;

                    var itensEnviar = new List<ProdutoRequest>();
                    foreach (var produto in fatia)
                    {
                        // grupoId is the product's stored group guid, and the EAN is normalized
                        // before sending.
                        itensEnviar.Add(new ProdutoRequest
                        {
                            codigo_erp = produto.produto_id.ToString(),
                            nome_produto = produto.nome_produto,
                            ean_principal = NormalizarEan(produto.ean_principal),
                            grupoId = produto.grupo_guid_rallavik,
                            ativo = true
                        });
                    }

                    // The trailing figures show how many products this batch brings the run to,
                    // counted before the send succeeds.
                    log?.Invoke("Enviando lote " + loteAtual + " de " + totalLotesProdutos + " (" + fatia.Count + " produtos, " + (inicio + fatia.Count) + " de " + produtosParaEnviar.Count + ")...");
                    progresso?.Invoke(new RallavikCoreProgresso
                    {
                        Contexto = "produtos",
                        LoteAtual = loteAtual,
                        TotalLotes = totalLotesProdutos,
                        ItensProcessados = inicio,
                        ItensTotal = produtosParaEnviar.Count
                    });

                    System.Diagnostics.Stopwatch cronometroProduto = System.Diagnostics.Stopwatch.StartNew();
                    try
                    {
                        // From this point the product phase follows the same matching, counting
                        // and failure handling as the group phase, using the product DAO and
                        // totals.
                        List<LoteItemResultado> lista = await controller.EnviarProdutosLoteAsync(itensEnviar).ConfigureAwait(false);
                        cronometroProduto.Stop();

                        int criados = 0, atualizados = 0, semAlt = 0, erros = 0;

                        using (SqlConnection conn = new ConexaoSql().Open())
                        {
                            ProdutoDAO produtoDAO = new ProdutoDAO(conn);
                            var fatiaPorCodigo = new Dictionary<string, Produto>();
                            foreach (Produto p in fatia) fatiaPorCodigo[p.produto_id.ToString()] = p;

                            foreach (LoteItemResultado l in lista)
                            {
                                if (l.Status == "erro")
                                {
                                    erros++;
                                    resultado.Erros.Add(new RallavikCoreErroItem { Tipo = "Produto", CodigoErp = l.CodigoErp ?? "(null)", Motivo = l.Erro });
                                    continue;
                                }

                                if (l.Status == "criado") criados++;
                                else if (l.Status == "atualizado") atualizados++;
                                else semAlt++;

                                // Matching uses produto_id as text, the same value sent as
                                // codigo_erp.
                                if (!string.IsNullOrEmpty(l.CodigoErp) && fatiaPorCodigo.TryGetValue(l.CodigoErp, out Produto produtoOriginal))
                                {
                                    if (!string.IsNullOrEmpty(l.Id) && produtoOriginal.guid_rallavik != l.Id)
                                        produtoDAO.AtualizarGuidRallavik(produtoOriginal.produto_id, l.Id);
                                }
                            }
                        }

                        resultado.ProdutosCriados += criados;
                        resultado.ProdutosAtualizados += atualizados;
                        resultado.ProdutosSemAlteracao += semAlt;
                        resultado.ProdutosErro += erros;

                        log?.Invoke("Lote " + loteAtual + " de " + totalLotesProdutos + ": " + criados + " criado(s), " + atualizados + " atualizado(s), " + semAlt + " sem alteração, " + erros + " erro(s). (" + cronometroProduto.ElapsedMilliseconds + " ms)");
                        progresso?.Invoke(new RallavikCoreProgresso
                        {
                            Contexto = "produtos",
                            LoteAtual = loteAtual,
                            TotalLotes = totalLotesProdutos,
                            ItensProcessados = inicio + fatia.Count,
                            ItensTotal = produtosParaEnviar.Count,
                            ElapsedMs = cronometroProduto.ElapsedMilliseconds
                        });
                    }
                    catch (TaskCanceledException)
                    {
                        cronometroProduto.Stop();
                        resultado.ProdutosErro += fatia.Count;
                        resultado.Erros.Add(new RallavikCoreErroItem { Tipo = "Produto", CodigoErp = "(lote " + loteAtual + ")", Motivo = "Timeout - sem resposta após " + cronometroProduto.ElapsedMilliseconds + " ms" });
                        log?.Invoke("TIMEOUT no lote " + loteAtual + " de " + totalLotesProdutos + " (sem resposta após " + cronometroProduto.ElapsedMilliseconds + " ms) - seguindo para o próximo lote.");
                    }
                    catch (Exception ex)
                    {
                        cronometroProduto.Stop();
                        resultado.ProdutosErro += fatia.Count;
                        resultado.Erros.Add(new RallavikCoreErroItem { Tipo = "Produto", CodigoErp = "(lote " + loteAtual + ")", Motivo = ex.Message });
                        log?.Invoke("Erro no lote " + loteAtual + " de " + totalLotesProdutos + " (" + cronometroProduto.ElapsedMilliseconds + " ms): " + ex.Message);
                    }
                }
            }

            return resultado;
        }

        /// <summary>
        /// Drops a leading zero only from 14-character codes. For example, "01234567890123" becomes
        /// "1234567890123". Null, empty, other lengths, or 14-character codes starting with another
        /// character are returned unchanged.
        /// </summary>
        private static string NormalizarEan(string ean)
        {
            if (!string.IsNullOrEmpty(ean) && ean.Length == 14 && ean[0] == '0')
                return ean.Substring(1);

            return ean;
        }

        /// <summary>
        /// Shared batch size for groups and products; changing it changes the batch counts and the
        /// progress figures.
        /// </summary>
        private const int LoteMaximo = 500;

        /// <summary>
        /// sistemaId values identifying the two systems that users are registered in by
        /// SincronizarUsuariosRallavikAsync.
        /// </summary>
        private const string SistemaIdCltV2 = "YOUR_SISTEMA_ID_CLT_V2";
        private const string SistemaIdRetaguarda = "YOUR_SISTEMA_ID_RETAGUARDA";

        // Pesquisa os sistemas RALLAVIK cadastrados. Faz login/registro antes da consulta.
        public async Task<List<SistemaResponse>> ListarSistemasRallavikAsync()
        {
            // Uses a shorter 30-second timeout. Exceptions from login or from the listing call
            // propagate to the caller.
            using (HttpClient httpClient = new HttpClient { Timeout = TimeSpan.FromSeconds(30) })
            {
                ControllerRallavikCore controller = new ControllerRallavikCore(httpClient);
                await controller.LoginOuRegistrarAsync().ConfigureAwait(false);
                return await controller.ListarSistemasAsync().ConfigureAwait(false);
            }
        }

        // Le os funcionarios com credenciais de coletor e os registra no RALLAVIK em 2 sistemas:
        //  - CLT_V2: ESTOQUE/Coleta/Criar
        //  - Retaguarda: Estoque/Produto/Visualizar e Estoque/Grupo/Visualizar
        public async Task<int> SincronizarUsuariosRallavikAsync(Action<string> log)
        {
            string empresaGuidRallavik;
            List<CltV2UsuarioRequest> usuariosLocais;
            // Both the user list and the stored company guid are read before any network call.
            using (SqlConnection conn = new ConexaoSql().Open())
            {
                CltV2UsuarioDAO usuarioDAO = new CltV2UsuarioDAO(conn);
                // The user query takes ConfigRetaguarda.IdEmpresa and the CNPJ, while the company
                // guid lookup below uses UteisEmpresa.IdEmpresa.
                usuariosLocais = usuarioDAO.ListarUsuariosParaSincronizar(ConfigRetaguarda.IdEmpresa, UteisEmpresa.Cnpj);
                empresaGuidRallavik = new EmpresaDAO(conn).LerGuidRallavik(UteisEmpresa.IdEmpresa);
            }

            // With no local users, the method returns 0 without logging in to the service.
            if (usuariosLocais.Count == 0)
            {
                log?.Invoke("Nenhum funcionário com credenciais de coletor para sincronizar.");
                return 0;
            }

            // Only name, email and password are copied into the batch payload.
            var usuarios = new List<UsuarioLoteDto>();
            foreach (CltV2UsuarioRequest u in usuariosLocais)
            {
                usuarios.Add(new UsuarioLoteDto
                {
                    nome = u.nome,
                    email = u.email,
                    senha = u.senha
                });
            }

            using (HttpClient httpClient = new HttpClient { Timeout = TimeSpan.FromSeconds(60) })
            {
                ControllerRallavikCore controller = new ControllerRallavikCore(httpClient);
                await controller.LoginOuRegistrarAsync().ConfigureAwait(false);

                // The company guid is fetched from the service only when the stored value is
                // blank. It is then saved, so later runs read it from the database.
                if (string.IsNullOrWhiteSpace(empresaGuidRallavik))
                {
                    // guid_rallavik ainda nao salvo no cadastro: obtem via /me e persiste.
                    empresaGuidRallavik = await controller.ConsultarEmpresaIdAsync().ConfigureAwait(false);
                    using (SqlConnection conn = new ConexaoSql().Open())
                        new EmpresaDAO(conn).AtualizarGuidRallavik(UteisEmpresa.IdEmpresa, empresaGuidRallavik);
                    log?.Invoke("guid_rallavik da empresa não estava configurado - obtido via /me e salvo (empresa_id=" + UteisEmpresa.IdEmpresa + ").");
                }

                // The same usuarios list is attached to both systems, so each user receives both
                // permission sets.
                var sistemas = new List<SistemaPermissaoLoteDto>
                {
                    new SistemaPermissaoLoteDto
                    {
                        sistemaId = SistemaIdCltV2,
                        permissoes = new List<PermissaoLoteDto>
                        {
                            new PermissaoLoteDto { modulo = "ESTOQUE", recurso = "Coleta", acao = "Criar" }
                        },
                        usuarios = usuarios
                    },
                    new SistemaPermissaoLoteDto
                    {
                        sistemaId = SistemaIdRetaguarda,
                        permissoes = new List<PermissaoLoteDto>
                        {
                            new PermissaoLoteDto { modulo = "Estoque", recurso = "Produto", acao = "Visualizar" },
                            new PermissaoLoteDto { modulo = "Estoque", recurso = "Grupo", acao = "Visualizar" }
                        },
                        usuarios = usuarios
                    }
                };

                // Any failure here propagates to the caller. No per-user result is read back, so
                // the count returned below is the number of users sent.
                await controller.RegistrarUsuariosLoteAsync(empresaGuidRallavik, sistemas).ConfigureAwait(false);
            }

            log?.Invoke("RALLAVIK: " + usuarios.Count + " funcionário(s) sincronizado(s) em 2 sistema(s) (" +
                "CLT_V2: Criar Coleta; Retaguarda: Visualizar Produto/Grupo).");
            return usuarios.Count;
        }
    }
}
