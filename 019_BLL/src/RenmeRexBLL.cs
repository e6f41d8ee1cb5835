/*
 * Reads menu groups, active products and operator logins from the local SQL Server database and
 * turns each row into a RenmeRex request object. It fills in fixed status and type GUIDs, cleans
 * and shortens names, and converts stored photos into small square PNG images encoded as Base64.
 * Other methods write back the GUIDs the POS assigns to logins, groups and sales, and check
 * whether a sale has already been imported. A separate asynchronous routine finds groups with no
 * photo, searches Open Food Facts by group name with retries, and stores the downloaded bytes.
 * Every database step opens its own connection through DB.ConexaoSql inside a using block.
 */
using POJOS;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Threading.Tasks;

namespace BLL
{
    public class RenmeRexBLL
    {
        /// <summary>
        /// Sent as StatusID on every group.
        /// </summary>
        private const string STATUS_ATIVO = "ABCDEABC-ABCD-ABCD-ABCD-ABCED1758966";
        /// <summary>
        /// Holds the same text as STATUS_ATIVO and is sent as StatusID on products and as
        /// StatusConfigID on users.
        /// </summary>
        private const string STATUS_CONFIG_ID = "ABCDEABC-ABCD-ABCD-ABCD-ABCED1758966"; // 👈 GUID DA CONFIG MASTER
        /// <summary>
        /// This value and UNIT_TYPE_ID are sent unchanged on every product, so all products share
        /// one type and one unit.
        /// </summary>
        private const string PRODUCT_TYPE_ID = "55550E77-10D1-40DA-A067-075CB2124577";
        private const string UNIT_TYPE_ID = "55550E77-10D1-40DA-A067-075CB2124ACC";


        /// <summary>
        /// File path handed to the shared log helper with each message.
        /// </summary>
        private readonly string _logPath;

        public RenmeRexBLL(string logPath) { _logPath = logPath; }

        // ===================== TERMINAIS =====================

        public int ResolverIdTerminalPorSerial(string serial)
        {
            try
            {
                using (SqlConnection cn = new DB.ConexaoSql().Open())
                {
                    var tDao = new DAO.TerminalDAO(cn);
                    // The lookup is scoped to the static company id in UTEIS.UteisEmpresa, not to
                    // a value the caller passes in.
                    var terminal = tDao.LocalizaEstacaoPorSerial(serial, UTEIS.UteisEmpresa.IdEmpresa);
                    // Returns 0 when no terminal matches the serial, so callers must treat 0 as an
                    // unknown serial.
                    return terminal?.terminal_id ?? 0;
                }
            }
            catch (Exception ex)
            {
                // Logs the serial with the error, then rethrows with a bare throw so the original
                // stack trace is kept.
                Log("<ERRO> ResolverIdTerminalPorSerial — serial: " + serial + " — " + ex.Message);
                throw;
            }
        }

        // ===================== GRUPOS =====================

        public List<RenmeRexGrupoRequest> ListarGrupos(int idEmpresa)
        {
            var grupos = new List<RenmeRexGrupoRequest>();

            // Only groups flagged exiber_cardapio = 'S' are listed, ordered by grupo_id so the
            // output order is stable between runs.
            string sql = @"
                SELECT grupo_id, nome_grupo, guid_pos, foto
                FROM grupo (NOLOCK)
                WHERE exiber_cardapio = 'S' order by grupo_id";

            try
            {
                using (SqlConnection cn = new DB.ConexaoSql().Open())
                {
                var gDao = new DAO.GrupoDAO(cn);       
                        var lista = gDao.ListarGruposPOS(sql);             

                        foreach (var g in lista)
                        {
                            // GrupoIdLocal keeps the local group code next to the POS GUID. A
                            // photo that cannot be converted yields an empty image and does not
                            // drop the group.
                            grupos.Add(new RenmeRexGrupoRequest
                            {
                                ProductGroupID = g.guid_pos,          
                                StatusID = STATUS_ATIVO,
                                Name = FormatarNomeGrupo(g.codgrupo, g.grupo),
                                ImageGroupBase64 = ConverterFotoParaBase64POS(g.foto),
                                GrupoIdLocal = g.codgrupo                 
                            });
                        }

                }

                // Logged only after the connection is closed, so the count covers every group that
                // was mapped.
                Log($"<INFO> ListarGrupos — {grupos.Count} grupos carregados.");
            }
            catch (Exception ex)
            {
                Log("<ERRO> ListarGrupos — " + ex.Message);
                throw;
            }

            return grupos;
        }
        // Converte byte[] da foto do DB em Base64 PNG quadrado para o RENMEREX
        private string ConverterFotoParaBase64POS(byte[] foto)
        {
            // A missing or empty photo becomes an empty string rather than an error, so the
            // payload still builds.
            if (foto == null || foto.Length == 0)
                return "";

            try
            {
                // The source stream stays open for the whole block because the decoded image reads
                // from it until it has been drawn.
                using (var msOriginal = new System.IO.MemoryStream(foto))
                using (var imgOriginal = System.Drawing.Image.FromStream(msOriginal))
                {
                    // Side length in pixels of the square canvas that every photo is fitted into.
                    int tamanho = 70; // ou 100, dependendo do que o POS espera

                    // A 32-bit ARGB bitmap of fixed size. Any area the photo does not cover shows
                    // the white fill set below.
                    using (var bmp = new System.Drawing.Bitmap(tamanho, tamanho, System.Drawing.Imaging.PixelFormat.Format32bppArgb))
                    using (var g = System.Drawing.Graphics.FromImage(bmp))
                    {
                        // Alta qualidade na redução
                        g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                        g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                        g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
                        g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;

                        // Fundo branco
                        g.Clear(System.Drawing.Color.White);

                        // Calcula proporção para caber no quadrado (centralizado)
                        float escala = Math.Min(
                            (float)tamanho / imgOriginal.Width,
                            (float)tamanho / imgOriginal.Height
                        );

                        // The smaller of the two ratios keeps the whole image inside the square.
                        // For example, 140x70 gives ratios 0.5 and 1, so escala is 0.5 and the
                        // drawn size is 70x35. A 35x35 image gets escala 2 and is scaled up to
                        // 70x70.
                        int newWidth = (int)(imgOriginal.Width * escala);
                        int newHeight = (int)(imgOriginal.Height * escala);

                        // Integer division centres the image. For 70x35, x = 0 and y = (70-35)/2 =
                        // 17.
                        int x = (tamanho - newWidth) / 2;
                        int y = (tamanho - newHeight) / 2;

                        g.DrawImage(imgOriginal, x, y, newWidth, newHeight);

                        using (var msSaida = new System.IO.MemoryStream())
                        {
                            // PNG mantém transparência e qualidade
                            bmp.Save(msSaida, System.Drawing.Imaging.ImageFormat.Png);
                            // Returns the PNG bytes of the 70x70 canvas as Base64, not the
                            // original photo.
                            return Convert.ToBase64String(msSaida.ToArray());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any decode or drawing failure is logged as a warning and returns an empty
                // string, so one bad photo does not abort a group or product listing.
                Log("<AVISO> ConverterFotoParaBase64POS — erro ao converter imagem: " + ex.Message);
                return "";
            }
        }

        /// <summary>
        /// Progress goes to the optional callback rather than to the log file. Exceptions from the
        /// initial database read are not caught here and reach the caller.
        /// </summary>
        public async Task BuscarEGravarFotosGruposAsync(Action<string> log = null)
        {
            log?.Invoke("<INFO> BuscarFotosGrupos: iniciando...");

            // Busca grupos sem foto
            List<POJOS.CargaMobileGrupo> gruposSemFoto = new List<POJOS.CargaMobileGrupo>();
            // All groups without a photo are collected first and the connection is closed before
            // any HTTP work starts.
            using (SqlConnection cn = new DB.ConexaoSql().Open())
            {
                var gDao = new DAO.GrupoDAO(cn);
                foreach (var g in gDao.ListarGruposSemFoto())                     
                    gruposSemFoto.Add(g);
            }

            // Returns early so no HttpClient is created when there is nothing to fetch.
            if (gruposSemFoto.Count == 0)
            {
                log?.Invoke("<INFO> BuscarFotosGrupos: todos os grupos já têm foto.");
                return;
            }

            log?.Invoke($"<INFO> BuscarFotosGrupos: {gruposSemFoto.Count} grupo(s) sem foto.");

            // One client with a 30-second timeout and a fixed User-Agent serves every search and
            // image download in the loop.
            using (var httpClient = new System.Net.Http.HttpClient())
            {
                httpClient.Timeout = TimeSpan.FromSeconds(30);
                httpClient.DefaultRequestHeaders.Add("User-Agent", "PdvIntegra/1.0");

                foreach (var grupo in gruposSemFoto)
                {
                    try
                    {
                        // Busca no Open Food Facts por nome do grupo
                        var resultado = await BuscarFotoOpenFoodFactsAsync(httpClient, grupo.grupo, log);

                        // A null result covers no matching product, no product with a front image,
                        // and every attempt failing.
                        if (resultado == null || resultado.Length == 0)
                        {
                            log?.Invoke($"<AVISO> BuscarFotosGrupos: sem resultado para '{grupo.grupo}'.");
                            continue;
                        }

                        // Grava no banco (não usa CargaMobileGrupoDAO)
                        using (var cn = new DB.ConexaoSql().Open())
                        {
                            // Each successful download is written straight away on its own
                            // connection, so groups saved earlier stay saved if a later one fails.
                            new DAO.GrupoDAO(cn).GravarFotoGrupo((int)grupo.codgrupo, resultado);
                        }

                        log?.Invoke($"<INFO> BuscarFotosGrupos: foto gravada para '{grupo.grupo}' " +
                                    $"({resultado.Length} bytes).");

                        // The pause runs only after a successful save. Skipped or failed groups
                        // move on to the next group at once.
                        await Task.Delay(500); // não sobrecarrega a API
                    }
                    catch (Exception ex)
                    {
                        // Errors are caught per group, so the loop carries on with the remaining
                        // groups.
                        log?.Invoke($"<ERRO> BuscarFotosGrupos: erro em '{grupo.grupo}' — {ex.Message}");
                    }
                }
            }

            log?.Invoke("<INFO> BuscarFotosGrupos: concluído.");
        }
        /// <summary>
        /// Makes up to three attempts to find an image for the given name. It returns the raw image
        /// bytes or null and never throws.
        /// </summary>
        private async Task<byte[]> BuscarFotoOpenFoodFactsAsync(
            System.Net.Http.HttpClient httpClient,
            string nomeBusca,
            Action<string> log = null)
        {
            const int MAX_TENTATIVAS = 3;

            for (int tentativa = 1; tentativa <= MAX_TENTATIVAS; tentativa++)
            {
                try
                {
                    // The group name is escaped so spaces and symbols are safe inside the query
                    // string.
                    string termoEncoded = Uri.EscapeDataString(nomeBusca);
                    // Asks for at most five products and only the barcode, name and front-image
                    // fields.
                    string url = $"https://world.openfoodfacts.org/cgi/search.pl" +
                                 $"?search_terms={termoEncoded}" +
                                 $"&search_simple=1&action=process&json=1&page_size=5" +
                                 $"&fields=code,product_name,image_front_url";

                    var response = await httpClient.GetAsync(url).ConfigureAwait(false);

                    // 503 = servidor sobrecarregado — aguarda e tenta de novo
                    if (response.StatusCode == System.Net.HttpStatusCode.ServiceUnavailable)
                    {
                        // A 503 waits 2000 ms times the attempt number (2 s, then 4 s, then 6 s)
                        // and retries. After a third 503 the loop ends and the method returns
                        // null.
                        log?.Invoke($"<AVISO> OpenFoodFacts 503 — tentativa {tentativa}/{MAX_TENTATIVAS}. " +
                                    $"Aguardando {2000 * tentativa}ms...");
                        await Task.Delay(2000 * tentativa);
                        continue;
                    }

                    // Any other non-success status throws, and the catch below handles it as a
                    // failed attempt.
                    response.EnsureSuccessStatusCode();

                    string json = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    // If the products key is missing or is not an array, the cast gives null and
                    // the method returns null.
                    var produtos = Newtonsoft.Json.Linq.JObject.Parse(json)["products"] as Newtonsoft.Json.Linq.JArray;

                    if (produtos == null || produtos.Count == 0)
                        return null;

                    string imageUrl = "";
                    // Takes the first of the returned products that has a non-empty front image
                    // URL.
                    foreach (var prod in produtos)
                    {
                        imageUrl = (string)prod["image_front_url"] ?? "";
                        if (!string.IsNullOrEmpty(imageUrl)) break;
                    }

                    if (string.IsNullOrEmpty(imageUrl))
                        return null;

                    // The downloaded bytes are returned without checking that they form a valid
                    // image.
                    return await httpClient.GetByteArrayAsync(imageUrl).ConfigureAwait(false);
                }
                catch (Exception ex)
                {
                    log?.Invoke($"<AVISO> OpenFoodFacts tentativa {tentativa}/{MAX_TENTATIVAS} " +
                                $"— '{nomeBusca}': {ex.Message}");

                    // The last failed attempt returns at once. Earlier failures wait 2 s, then 4
                    // s, before retrying.
                    if (tentativa == MAX_TENTATIVAS)
                        return null;

                    await Task.Delay(2000 * tentativa);
                }
            }

            // Reached only when every attempt got a 503.
            return null;
        }

        // ===================== PRODUTOS =====================

        public List<RenmeRexProductWrapper> ListarProdutos(int idEmpresa)
        {
            var produtos = new List<RenmeRexProductWrapper>();

            // The inner joins drop products that have no cost row for this company or whose group
            // is hidden from the menu. The left join keeps products without a tax row, and their
            // tax fields read as empty or zero.
            string sql = @"
                SELECT
                    p.produto_id,
                    p.ean_principal,
                    p.nome_produto,
                    pc.preco_venda,
                    g.guid_pos,
                    p.codigo_anp,
                    p.cbenef,
                    p.motivo_desoneracao,
                    pt.ncm,
                    pt.cest,
                    pt.cfop_saida,
                    pt.cst_icms_saida,
                    pt.aliq_icms_saida,
                    pt.reducao_base_calculo,
                    pt.cst_pis_cofins_saida,
                    pt.aliq_pis_saida,
                    pt.aliq_cofins_saida,
                    pt.fcp,
                    pt.cbs_ibs_cst,
                    pt.cclasstrib_codigo,
                    pt.cbs_aliquota,
                    pt.cbs_reducao_aliquota,
                    pt.ibs_aliquota,
                    pt.ibs_reducao_aliquota,
                    p.foto
                FROM produto p (NOLOCK)
                INNER JOIN produto_custo pc          (NOLOCK) ON pc.produto_id    = p.produto_id
                INNER JOIN grupo g               (NOLOCK) ON g.grupo_id     = p.grupo_id
                LEFT  JOIN produto_tributacao pt      (NOLOCK) ON pt.produto_id   = p.produto_id
                WHERE pc.empresa_id = @idEmpresa
                  AND p.inativo = 'N'
                    AND g.exiber_cardapio = 'S' order by p.produto_id
                   
                ";

            try
            {
                using (var cn = new DB.ConexaoSql().Open())
                using (var cmd = cn.CreateCommand())
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.CommandText = sql;
                    // The company id is passed as a typed parameter, not concatenated into the SQL
                    // text.
                    cmd.Parameters.Add("@idEmpresa", System.Data.SqlDbType.Int).Value = idEmpresa;
                    using (var r = cmd.ExecuteReader())
                    {
                        while (r.Read())
                        {
                            // These ordinals must match the order of the SELECT list, so adding or
                            // moving a column means renumbering the reads below.
                            int produtoId = LerInt(r, 0);
                            string ean = LerString(r, 1);
                            string nome = LerString(r, 2);
                            decimal precoVenda = LerDecimal(r, 3);
                            string guidPOSGrupo = LerString(r, 4);
                            string codigoAnp = LerString(r, 5);
                            string cBenef = LerString(r, 6);
                            string motivoDesoneracao = LerString(r, 7);
                            string ncm = LerString(r, 8);
                            // Dots are stripped from CEST, so "01.001.00" becomes "0100100".
                            string cest = LerString(r, 9).Replace(".", "");
                            string cfop = LerString(r, 10);
                            string cstICMS = LerString(r, 11);
                            decimal aliqICMS = LerDecimal(r, 12);
                            decimal reducaoBase = LerDecimal(r, 13);
                            string cstPISCOFINS = LerString(r, 14);
                            decimal aliqPIS = LerDecimal(r, 15);
                            decimal aliqCOFINS = LerDecimal(r, 16);
                            string ibsCBSCST = LerString(r, 18);
                            string cClassTrib = LerString(r, 19);
                            decimal cbsAliq = LerDecimal(r, 20);
                            decimal cbsReduc = LerDecimal(r, 21);
                            decimal ibsAliq = LerDecimal(r, 22);
                            decimal ibsReduc = LerDecimal(r, 23);
                            // The photo column is read directly as bytes, and a database null
                            // becomes null, which the image converter turns into an empty string.
                            byte[] foto = !r.IsDBNull(24) ? (byte[])r[24] : null;

                            // The product's group GUID comes from the joined group row, so a group
                            // without a stored guid_pos gives products an empty ProductGroupID.
                            var guidPOS = guidPOSGrupo;
                            // Name is cleaned and cut to 50 characters, and '#' is removed from
                            // the barcode. Decimals go through Dec, so zero rates are sent as
                            // empty strings. PIS and COFINS both take the same CST column.
                            var produto = new RenmeRexProductRequest
                            {
                                // ✅ guid_pos vem do grupo
                                ProductID = "",
                                StatusID = STATUS_CONFIG_ID,
                                ProductGroupID = guidPOS,
                                ProductTypeID = PRODUCT_TYPE_ID,
                                UnitTypeID = UNIT_TYPE_ID,
                                Name = LimparTruncar(nome, 50),
                                NameEng = "",
                                InternalCode = produtoId.ToString(),
                                BarCode = ean.Replace("#", "").Trim(),
                                NFCeNCM = ncm,
                                NFCeCFOP = cfop,
                                NFCeCST = cstICMS,
                                NFCeAliqICMS = Dec(aliqICMS),
                                NFCeCEST = cest,
                                NFCeCSTPIS = cstPISCOFINS,
                                NFCeAliqPIS = Dec(aliqPIS),
                                NFCeCSTCOFINS = cstPISCOFINS,
                                NFCeAliqCOFINS = Dec(aliqCOFINS),
                                NFCeBaseRedICMS = Dec(reducaoBase),
                                SalePrice = Dec(precoVenda),
                                NFCeIBS_CBS_CST = ibsCBSCST,
                                NFCeIBS_AliqUF = Dec(ibsAliq),
                                NFCeIBS_AliqMUN = "",
                                NFCeIBS_PercRedBase = Dec(ibsReduc),
                                NFCeIBS_PercRedAliq = "",
                                NFCeCBS_Aliq = Dec(cbsAliq),
                                NFCeCBS_PercRedBase = "",
                                NFCeCBS_PercRedAliq = Dec(cbsReduc),
                                NFCecClassTrib = cClassTrib,
                                ImageBase64 = ConverterFotoParaBase64POS(foto)
                            };

                            // Each product is wrapped on its own, giving one wrapper per row.
                            produtos.Add(new RenmeRexProductWrapper { Product = produto });
                        }
                    }
                }

                Log($"<INFO> ListarProdutos — {produtos.Count} produtos carregados.");
            }
            catch (Exception ex)
            {
                Log("<ERRO> ListarProdutos — " + ex.Message);
                throw;
            }

            return produtos;
        }
        /// <summary>
        /// Removes non-ASCII characters without transliterating them, then cuts the result to the
        /// limit. For example, "Café &amp; Leite" becomes "Caf  Leite", keeping the double space.
        /// </summary>
        private static string LimparTruncar(string valor, int maxLength)
        {
            if (string.IsNullOrEmpty(valor))
                return "";

            string limpo = LimparEspeciais(valor);

            if (limpo.Length <= maxLength)
                return limpo;

            return limpo.Substring(0, maxLength);
        }

        // ===================== USUÁRIOS =====================

        public List<RenmeRexUserWrapper> ListarUsuarios()
        {
            var usuarios = new List<RenmeRexUserWrapper>();

            // Only active logins with a non-empty senha_palm are listed. Because of the inner
            // joins, a person with more than one contact row appears once per row, and a person
            // with none is left out.
            string sql = @"SELECT lg.login_id,
                      lg.nome_login,
                      pc.email,
                      pv.senha_palm,
                      lg.guid_usuario_pos
               FROM pessoa p (NOLOCK)
               INNER JOIN pessoa_venda   pv (NOLOCK) ON pv.pessoa_id = p.pessoa_id
               INNER JOIN pessoa_contato pc (NOLOCK) ON pc.pessoa_id = p.pessoa_id
               INNER JOIN login          lg (NOLOCK) ON lg.pessoa_id = p.pessoa_id
               WHERE pv.senha_palm != '' AND lg.inativo = 'N'";

            try
            {
                using (var cn = new DB.ConexaoSql().Open())
                using (var cmd = cn.CreateCommand())
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.CommandText = sql;
                    using (var r = cmd.ExecuteReader())
                    {
                        while (r.Read())
                        {
                            int login_id = LerInt(r, 0);
                            // Operator names are sent in upper case.
                            string nomeLogin = LerString(r, 1).ToUpper();
                            string email = LerString(r, 2);
                            string senha = LerString(r, 3);
                            string guidUsuario = LerString(r, 4);  // ← campo guid_usuario_pos

                            // The stored password is reduced to a numeric PIN of at most five
                            // digits before it is sent.
                            string pin = ExtrairPin(senha);
                            // A blank email is replaced by a synthetic one built from login_id, so
                            // every user gets a value.
                            if (string.IsNullOrWhiteSpace(email))
                                email = $"operador{login_id}@pdv-integra.example";

                            // UsersID is whatever guid_usuario_pos holds and is empty until
                            // AtualizarGuidPOSUsuario has written it.
                            usuarios.Add(new RenmeRexUserWrapper
                            {
                                Users = new RenmeRexUserRequest
                                {
                                    UsersID = guidUsuario,   // ← GUID vazio na 1ª carga, preenchido depois
                                    StatusConfigID = STATUS_CONFIG_ID,
                                    Name = nomeLogin,
                                    EMail = email,
                                    Pass = pin,
                                    UsuarioIdLocal = login_id
                                }
                            });
                        }
                    }
                }

                Log($"<INFO> ListarUsuarios — {usuarios.Count} usuários carregados.");
            }
            catch (Exception ex)
            {
                Log("<ERRO> ListarUsuarios — " + ex.Message);
                throw;
            }

            return usuarios;
        }

        /// <summary>
        /// Returns true only when a sale with this POS GUID exists and status_venda is "3". In that
        /// case the sale is first marked with status 3. A sale that exists with any other status
        /// returns false.
        /// </summary>
        public bool VendaJaImportada(string guid_pos, string status_venda)
        {
            try
            {
                int id = 0;
                using (SqlConnection cn = new DB.ConexaoSql().Open())
                {
                var nfDao = new DAO.NfSaidaDAO(cn);          
                        id = nfDao.BuscarNfSaidaIdPorGuidPOS(guid_pos);

                        if (id != 0 && status_venda == "3")
                        {
                            // Runs on a second connection while the lookup connection is still
                            // open.
                            AtualizaStatusNf(id, 3);
                            return true;
                        }
                }

                return false;
            }catch(Exception ex)
            {
                throw ex;
            }
           
        }

        private static void AtualizaStatusNf(int IdNotaFiscal, int StatusSefaz)
        {
            try
            {
                using (SqlConnection cn = new DB.ConexaoSql().Open())
                {
                var nfDao = new DAO.NfSaidaDAO(cn);        
                        // Passes "F" together with the given SEFAZ status and a null final
                        // argument to the DAO.
                        nfDao.AtualizaStatusNf(IdNotaFiscal, "F", StatusSefaz, null);
                }
  
            }catch(Exception ex)
            {
                throw ex;
            }
           
        }

        public void GravarGuidPOSNaNota(int nfSaidaId, string salePosCodeId, SqlTransaction tran)
        {
            try
            {
                using (SqlConnection cn = new DB.ConexaoSql().Open())
                {
                var nfDao = new DAO.NfSaidaDAO(cn);       
                        // The caller's transaction is passed through to the DAO along with the
                        // ids.
                        nfDao.GravarGuidPOS(nfSaidaId, salePosCodeId, tran);
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        // Formato: nome sem acentos e sem caracteres especiais, limitado a 13 caracteres
        private static string FormatarNomeGrupo(int id, string nome)
        {
            // The prefix is empty, so the result is just the cleaned name. Special characters are
            // removed before accents, so accented letters are dropped rather than turned into
            // plain ones. The case is kept as stored.
            string prefixo = "";
            string nomeUpper = RemoverAcentos(LimparEspeciais(nome ?? "")); // ex: COMBOS
            string entrada = prefixo + nomeUpper;
            // Cut to 13 characters. For example, "Bebidas Geladas Especiais" becomes "Bebidas
            // Gelad".
            return entrada.Length <= 13 ? entrada : entrada.Substring(0, 13);
        }

        private static string RemoverAcentos(string texto)
        {
            // FormD splits an accented letter into its base letter and a combining mark. Dropping
            // the marks and recomposing turns "ação" into "acao".
            string comAcentos = texto.Normalize(System.Text.NormalizationForm.FormD);
            var semAcentos = new System.Text.StringBuilder();
            foreach (char c in comAcentos)
            {
                var cat = System.Globalization.CharUnicodeInfo.GetUnicodeCategory(c);
                if (cat != System.Globalization.UnicodeCategory.NonSpacingMark)
                    semAcentos.Append(c);
            }
            return semAcentos.ToString().Normalize(System.Text.NormalizationForm.FormC);
        }

        public string BuscarGuidPOSGrupo(int grupoId)
        {
            try
            {
                using (SqlConnection cn = new DB.ConexaoSql().Open())
                {
                   var gDao = new DAO.GrupoDAO(cn);      
                    return gDao.BuscarGuidPOS(grupoId);
                }
            }
            catch (Exception ex) { throw ex; }
        }

        public void AtualizarGuidPOSUsuario(int loginId, string guidPOS)
        {
            try
            {
                using (SqlConnection cn = new DB.ConexaoSql().Open())
                using (var cmd = cn.CreateCommand())
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.CommandText = @"UPDATE login SET guid_usuario_pos = @guid WHERE login_id = @login_id";
                    // The GUID parameter is typed as VarChar 50.
                    cmd.Parameters.Add("@guid", System.Data.SqlDbType.VarChar, 50).Value = guidPOS;
                    cmd.Parameters.Add("@login_id", System.Data.SqlDbType.Int).Value = loginId;
                    // No check is made on the affected row count, so an unknown login_id updates
                    // nothing and raises no error.
                    cmd.ExecuteNonQuery();
                }
                Log($"<INFO> AtualizarGuidPOSUsuario — login_id {loginId} atualizado.");
            }
            catch (Exception ex) { Log("<ERRO> AtualizarGuidPOSUsuario — " + ex.Message); throw; }
        }

        public void AtualizarGuidPOSGrupo(int grupoId, string guidPOS)
        {
            try
            {
                using (SqlConnection cn = new DB.ConexaoSql().Open())
                {
                 var gDao = new DAO.GrupoDAO(cn);
                    gDao.AtualizarGuidPOS(grupoId, guidPOS);
                }
            }
            catch (Exception ex) { throw ex; }
        }



        // ===================== AUXILIARES =====================

        private static string LimparEspeciais(string texto)
        {
            // Keeps only ASCII letters, digits and whitespace, then trims the ends. A null input
            // yields an empty string.
            return System.Text.RegularExpressions.Regex.Replace(texto ?? "", @"[^a-zA-Z0-9\s]", "").Trim();
        }

        private static string ExtrairPin(string senha)
        {
            // Keeps digits only. "ab12-3456x7" becomes "1234567" and then "12345". Input with no
            // digits gives "00000", and shorter runs such as "12" are not padded.
            string soNumeros = System.Text.RegularExpressions.Regex.Replace(senha ?? "", @"\D", "");
            if (string.IsNullOrEmpty(soNumeros)) return "00000";
            return soNumeros.Length > 5 ? soNumeros.Substring(0, 5) : soNumeros;
        }

        private static string Dec(decimal valor)
        {
            // Exactly zero becomes an empty string, and other values get two decimals with a dot.
            // For example, 12.5 gives "12.50", and 0.004 gives "0.00", not an empty string.
            return valor == 0 ? "" : valor.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Database nulls map to "", 0 and 0m. LerString also trims the value, and each reader
        /// expects the column to already have the matching SQL type.
        /// </summary>
        private static string LerString(SqlDataReader r, int i) { return r.IsDBNull(i) ? "" : r.GetString(i).Trim(); }
        private static int LerInt(SqlDataReader r, int i) { return r.IsDBNull(i) ? 0 : r.GetInt32(i); }
        private static decimal LerDecimal(SqlDataReader r, int i) { return r.IsDBNull(i) ? 0m : r.GetDecimal(i); }

        private void Log(string mensagem)
        {
            // Every message goes through the shared form utility with the constructor's path, the
            // fixed category "Log" and a fixed source label.
            UTEIS.UteisForms.ArquivoLogAuto(_logPath, mensagem, "Log", @"C:\Workspace\Backoffice\Backoffice\BLL\RenmeRexBLL.cs");
        }
    }
}
