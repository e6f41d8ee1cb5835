using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using DAO;
using DB;
using POJOS;
using POJOS.CltV2;
using UTEIS;

namespace INTEGRACOES.CltV2
{
    /// <summary>
    /// Controller da integração Coleta V2. Orquestra importação de coletas e sincronização de usuários.
    /// </summary>
    public class CltV2Controller
    {
        public static readonly string BASE_URL = System.Configuration.ConfigurationManager.AppSettings["CltV2.Url"] ?? "https://coleta.example/api";

        public static readonly string URL_COLETAS = BASE_URL + "/coletas";
        public static readonly string URL_USUARIOS = BASE_URL + "/usuarios";

        /// <summary>
        /// Busca coletas V2 do cliente e filtra as pendentes ainda não importadas localmente,
        /// ou apenas as já importadas quando solicitado.
        /// </summary>
        public async Task<List<CltV2Coleta>> ListarColetasPendentesAsync(HttpClient httpClient, string cnpjCliente, bool apenasJaImportadas = false)
        {
            var apiClient = new CltV2ApiClient(httpClient);
            var remotas = await apiClient.ListarColetasAsync(cnpjCliente, URL_COLETAS).ConfigureAwait(false);

            var result = new List<CltV2Coleta>();

            using (var conn = new ConexaoSql().Open())
            {
                var dao = new CltV2ColetaImportadaDAO(conn);
                foreach (var c in remotas)
                {
                    bool jaImportada = dao.JaImportada(c.Id, cnpjCliente);
                    if (apenasJaImportadas ? jaImportada : (!c.Status && !jaImportada))
                        result.Add(c);
                }
            }

            return result;
        }

        /// <summary>
        /// Grava o registro de importação de uma coleta.
        /// </summary>
        public void RegistrarColetaImportada(int idColetaRemota, string cnpjCliente, string descricao, DateTime? dataColeta, int qtdItens)
        {
            using (var conn = new ConexaoSql().Open())
            {
                var dao = new CltV2ColetaImportadaDAO(conn);
                dao.RegistrarImportacao(new CltV2ColetaImportada
                {
                    id_coleta_remota = idColetaRemota,
                    cnpj_cliente = cnpjCliente,
                    descricao = descricao,
                    data_coleta = dataColeta,
                    qtd_itens = qtdItens,
                    data_importacao = UteisForms.DataServidor(),
                    usuario_importacao_id = ConfigRetaguarda.IdUsuario
                });
            }
        }

        /// <summary>
        /// Retorna o histórico de importações.
        /// </summary>
        public List<CltV2ColetaImportada> ListarHistoricoImportacoes()
        {
            using (var conn = new ConexaoSql().Open())
            {
                var dao = new CltV2ColetaImportadaDAO(conn);
                return dao.ListarHistorico();
            }
        }

        /// <summary>
        /// Sincroniza os usuários do sistema com a plataforma V2.
        /// Retorna a quantidade de usuários enviados.
        /// </summary>
        public async Task<int> SincronizarUsuariosAsync(HttpClient httpClient)
        {
            List<CltV2UsuarioRequest> usuarios;
            using (var conn = new ConexaoSql().Open())
            {
                var dao = new CltV2UsuarioDAO(conn);
                usuarios = dao.ListarUsuariosParaSincronizar(ConfigRetaguarda.IdEmpresa, UteisEmpresa.Cnpj);
            }

            if (usuarios.Count > 0)
            {
                var apiClient = new CltV2ApiClient(httpClient);
                await apiClient.SincronizarUsuariosAsync(usuarios, URL_USUARIOS).ConfigureAwait(false);
            }

            return usuarios.Count;
        }
    }
}
