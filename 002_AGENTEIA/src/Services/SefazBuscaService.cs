/*
 * Fetches incoming NF-e documents for one company from SEFAZ through UteisNFeAcbr, stores them in
 * manifestacao_nota, sends the acknowledgement event for each and downloads the full XML.
 * BuscarNovasNotas is the only public entry point. It enforces a minimum interval between queries,
 * kept in a per-company file so it survives restarts, then reads the last NSU from the database
 * and queries distribution from that NSU. Each returned note is then handled in turn. Notes whose
 * acknowledgement or download fails stay in the table and are picked up, five at a time, by two
 * retry passes at the end of a run. All output goes through OnLog with a [SEFAZ] prefix.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Threading;
using ACBrConfig;
using DAO;
using DB;
using POJOS;
using UTEIS;

namespace AGENTEIA.Services
{
    public class SefazBuscaService
    {
        private readonly int _empresaId;
        /// <summary>
        /// MinValue means not yet loaded; PodeConsultarSefaz then reads the saved time from the
        /// file.
        /// </summary>
        private DateTime _ultimaConsultaSefaz = DateTime.MinValue;
        /// <summary>
        /// Minutes required between SEFAZ queries. CarregarTempoConsulta replaces the value from
        /// configuration but never sets it below 60.
        /// </summary>
        private int _intervaloMinimoMinutos = 60;
        private readonly string _logDir;
        /// <summary>
        /// One file per company id, holding the time of the last query in round-trip format.
        /// </summary>
        private readonly string _arquivoUltimaConsulta;

        public event Action<string> OnLog;

        public SefazBuscaService(int empresaId)
        {
            _empresaId = empresaId;
            _logDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Logs");
            if (!Directory.Exists(_logDir))
                Directory.CreateDirectory(_logDir);
            _arquivoUltimaConsulta = Path.Combine(_logDir, "ultima_consulta_sefaz_empresa" + empresaId + ".txt");
        }

        public int BuscarNovasNotas()
        {
            if (!PodeConsultarSefaz())
            {
                // With the last query 20.7 minutes ago and a 60-minute interval, (int)20.7 is 20,
                // so 40 minutes are reported.
                var restante = (DateTime.Now - _ultimaConsultaSefaz).TotalMinutes;
                int minRestante = _intervaloMinimoMinutos - (int)restante;
                Log("Aguardando intervalo mínimo SEFAZ (" + minRestante + " min restantes).");
                return 0;
            }

            int totalInseridas = 0;

            try
            {
                // The configured interval is loaded only after the gate has passed, so a changed
                // value first affects the check on the next call.
                CarregarTempoConsulta();
                var ultimoNsu = CarregarUltimoNsu();
                Log("Consultando SEFAZ... Último NSU: " + ultimoNsu);

                // The time is recorded and saved before SEFAZ is called, so a failed or empty
                // query still starts a new waiting interval.
                _ultimaConsultaSefaz = DateTime.Now;
                SalvarUltimaConsultaArquivo();

                var notas = ConsultarDistribuicaoDFe(ultimoNsu);

                // An empty result returns here, so the two retry passes at the end run only in
                // calls that received notes.
                if (notas.Count == 0)
                {
                    Log("Nenhuma nota nova na SEFAZ.");
                    return 0;
                }

                Log("Recebidas " + notas.Count + " nota(s) da SEFAZ.");

                foreach (var nota in notas)
                {
                    try
                    {
                        // The emitter is compared with UteisEmpresa.Cnpj by exact string equality.
                        if (nota.cnpj_emitente == UteisEmpresa.Cnpj)
                        {
                            Log("  Nota " + nota.chave_nfe + " é emissão própria, ignorando.");
                            continue;
                        }

                        // Looked up by access key before inserting, so a note already stored in an
                        // earlier run is not inserted twice.
                        if (NotaJaExiste(nota.chave_nfe))
                        {
                            Log("  Nota " + nota.chave_nfe + " já existe no banco.");
                            continue;
                        }

                        // The row is inserted before the acknowledgement, so a failed
                        // acknowledgement leaves a row with ciencia_nota unset that
                        // RetentarNotasSemCiencia can select later.
                        InserirManifestacaoNota(nota);
                        Log("  Inserida: NF " + nota.chave_nfe + " - " + nota.numero_nota + " - " + nota.razao_social + " (R$ " + nota.valor_nf.ToString("N2") + ")");

                        bool cienciaOk = EnviarCiencia(nota.chave_nfe);
                        if (!cienciaOk)
                        {
                            Log("  AVISO: Ciência falhou para " + nota.chave_nfe + ". Será retentada no próximo ciclo.");
                            continue;
                        }

                        AtualizarCiencia(nota.chave_nfe);
                        Log("  Ciência confirmada.");

                        // Blocks the timer thread for three seconds per acknowledged note before
                        // requesting its full XML.
                        Thread.Sleep(3000);

                        bool xmlOk = BaixarXmlCompleto(nota.chave_nfe);
                        if (xmlOk)
                        {
                            Log("  XML completo baixado com sucesso.");
                            // totalInseridas counts only notes whose full XML arrived, not every
                            // inserted row.
                            totalInseridas++;
                        }
                        else
                        {
                            Log("  AVISO: Download do XML falhou. Será retentado no próximo ciclo.");
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure on one note is logged and the loop moves on to the next note.
                        Log("  ERRO processando nota " + nota.chave_nfe + ": " + ex.Message);
                    }
                }

                // Acknowledgements are retried before downloads, so a note acknowledged in this
                // pass already has ciencia_nota 'S' when the download query runs.
                RetentarNotasSemCiencia();
                RetentarNotasSemXml();
            }
            catch (Exception ex)
            {
                Log("ERRO na consulta SEFAZ: " + ex.Message);
            }

            return totalInseridas;
        }

        private bool PodeConsultarSefaz()
        {
            // With no file and no earlier query, MinValue makes the elapsed time enormous, so the
            // first query is allowed.
            if (_ultimaConsultaSefaz == DateTime.MinValue)
                _ultimaConsultaSefaz = CarregarUltimaConsultaDoArquivo();

            return (DateTime.Now - _ultimaConsultaSefaz).TotalMinutes >= _intervaloMinimoMinutos;
        }

        private DateTime CarregarUltimaConsultaDoArquivo()
        {
            try
            {
                if (File.Exists(_arquivoUltimaConsulta))
                {
                    var conteudo = File.ReadAllText(_arquivoUltimaConsulta).Trim();
                    DateTime dt;
                    if (DateTime.TryParse(conteudo, out dt))
                        return dt;
                }
            }
            catch { }
            // A missing, unreadable or unparsable file yields MinValue, which lets a query run at
            // once.
            return DateTime.MinValue;
        }

        private void SalvarUltimaConsultaArquivo()
        {
            // Written in the round-trip format "o", which DateTime.TryParse in
            // CarregarUltimaConsultaDoArquivo reads back.
            try { File.WriteAllText(_arquivoUltimaConsulta, DateTime.Now.ToString("o")); }
            catch { }
        }

        private void CarregarTempoConsulta()
        {
            try
            {
                // A configured 90 keeps 90, 30 becomes 60, and a value that does not convert falls
                // to 60 through the catch.
                int minutos = Convert.ToInt32(POJOS.ConfiguracaoSistema.tempo_buscaxml);
                if (minutos >= 60)
                    _intervaloMinimoMinutos = minutos;
                else
                    _intervaloMinimoMinutos = 60;
            }
            catch { _intervaloMinimoMinutos = 60; }
        }

        private string CarregarUltimoNsu()
        {
            using (var conn = new ConexaoSql().Open())
            {
                var daoManifestacao = new ManifestacaoNotaDAO(conn);
                var nsu = daoManifestacao.UltimoNSU(null, _empresaId);
                // Left-padded with zeros to 15 characters, so 1234 becomes 000000000001234.
                return nsu.ToString().PadLeft(15, '0');
            }
        }

        private List<NotaSefaz> ConsultarDistribuicaoDFe(string ultimoNsu)
        {
            var lista = new List<NotaSefaz>();

            // ArrayNotas is static shared state that DistribuicaoDFe fills. It is cleared before
            // the call so that only this query's notes are read, and cleared again once they have
            // been copied.
            UteisNFeAcbr.ArrayNotas = new ArrayList();

            POJOS.DadoNFeRetorno retorno = null;
            try
            {
                var nfeAcbr = new UteisNFeAcbr();
                retorno = nfeAcbr.DistribuicaoDFe(ultimoNsu, "");
            }
            catch (Exception ex)
            {
                Log("  Erro ao chamar DistribuicaoDFe: " + ex.Message);
                if (ex.InnerException != null)
                    Log("  InnerException: " + ex.InnerException.Message);
                return lista;
            }

            if (retorno == null)
            {
                Log("  SEFAZ retornou null (possível erro de comunicação, cStat 656 ou DLL ACBr não encontrada).");
                return lista;
            }

            if (retorno.cStat == "656")
            {
                Log("  cStat 656 - Consumo indevido. Aguardando próximo ciclo.");
                // Sets only the in-memory query time to now; the file saved before the call is not
                // rewritten here.
                _ultimaConsultaSefaz = DateTime.Now;
                return lista;
            }

            // Any status other than 656 or 138 is logged with its reason and treated as no
            // documents.
            if (retorno.cStat != "138")
            {
                Log("  SEFAZ cStat " + retorno.cStat + ": " + retorno.Motivo);
                return lista;
            }

            if (UteisNFeAcbr.ArrayNotas == null || UteisNFeAcbr.ArrayNotas.Count == 0)
            {
                Log("  SEFAZ retornou 138 mas nenhuma nota no array.");
                return lista;
            }

            foreach (POJOS.ManifestacaoNota nota in UteisNFeAcbr.ArrayNotas)
            {
                // Entries without an access key are dropped. Null strings become empty strings,
                // and a missing emission date becomes DateTime.MinValue.
                if (nota != null && !string.IsNullOrEmpty(nota.chave_nfe))
                {
                    lista.Add(new NotaSefaz
                    {
                        chave_nfe = nota.chave_nfe,
                        cnpj_emitente = nota.cpfcnpj_emitente ?? "",
                        razao_social = nota.razao_social ?? "",
                        ie = nota.ie ?? "",
                        valor_nf = nota.valor_nf,
                        data_emissao = nota.data_emissao ?? DateTime.MinValue,
                        numero_nota = nota.numero_nota,
                        serie = nota.serie ?? "",
                        nsu = nota.nsu ?? "",
                        xml_resumo = nota.XML ?? ""
                    });
                }
            }

            UteisNFeAcbr.ArrayNotas = new ArrayList();
            return lista;
        }

        private bool NotaJaExiste(string chaveNfe)
        {
            using (var conn = new ConexaoSql().Open())
            {
                var dao = new ManifestacaoNotaDAO(conn);
                var existe = dao.LocalizarChaveNfe(chaveNfe, null);
                return existe != null;
            }
        }

        private void InserirManifestacaoNota(NotaSefaz nota)
        {
            using (var conn = new ConexaoSql().Open())
            {
                var dao = new ManifestacaoNotaDAO(conn);

                POJOS.ManifestacaoNota manifestacao = new POJOS.ManifestacaoNota();
                manifestacao.chave_nfe = nota.chave_nfe;
                manifestacao.cpfcnpj_emitente = nota.cnpj_emitente;
                manifestacao.razao_social = nota.razao_social;
                manifestacao.ie = nota.ie;
                // Rows created here always get tipo_operacao "Entrada" and usuario_cadastro_id 1.
                manifestacao.tipo_operacao = "Entrada";
                manifestacao.valor_nf = nota.valor_nf;
                manifestacao.data_emissao = nota.data_emissao;
                manifestacao.numero_nota = nota.numero_nota;
                manifestacao.serie = nota.serie;
                manifestacao.usuario_cadastro_id = 1;
                manifestacao.nsu = nota.nsu;
                manifestacao.empresa_id = _empresaId;

                dao.InserirRegistro(manifestacao, null);

                // When the distribution entry carried XML, it is compressed and stored at once.
                // natOp comes from the first natOp element, or stays empty if that element is
                // absent or the XML does not parse. Errors in this step are ignored, so they never
                // undo the insert above.
                if (!string.IsNullOrEmpty(nota.xml_resumo))
                {
                    try
                    {
                        var xmlComprimido = UteisForms.ComprimirXML(nota.xml_resumo);
                        string natOp = "";
                        try
                        {
                            var doc = new System.Xml.XmlDocument();
                            doc.LoadXml(nota.xml_resumo);
                            natOp = doc.GetElementsByTagName("natOp")[0].InnerText;
                        }
                        catch { }
                        dao.AtualizarXml(xmlComprimido, nota.chave_nfe, natOp, null);
                    }
                    catch { }
                }
            }
        }

        private bool EnviarCiencia(string chaveNfe)
        {
            try
            {
                var nfeAcbr = new UteisNFeAcbr();
                // Sends event 210210 for the key; any non-null reply counts as success, and the
                // reply's status is not inspected.
                var retorno = nfeAcbr.ManifestacaoNota(210210, chaveNfe, "", "");
                return retorno != null;
            }
            catch (Exception ex)
            {
                Log("  Erro ao enviar ciência: " + ex.Message);
                return false;
            }
        }

        private void AtualizarCiencia(string chaveNfe)
        {
            using (var conn = new ConexaoSql().Open())
            {
                var dao = new ManifestacaoNotaDAO(conn);
                dao.AtualizarCiencia(chaveNfe, null);
            }
        }

        private bool BaixarXmlCompleto(string chaveNfe)
        {
            try
            {
                var nfeAcbr = new UteisNFeAcbr();
                var retorno = nfeAcbr.DistribuicaoDFePorChaveNFe(chaveNfe, 0);

                // A null reply or an empty xml_evento counts as a failure and is logged with the
                // returned status when there is one.
                if (retorno == null || string.IsNullOrEmpty(retorno.xml_evento))
                {
                    Log("  Download XML falhou: " + (retorno != null ? retorno.cStat + " - " + retorno.Motivo : "null"));
                    return false;
                }

                var xmlComprimido = UteisForms.ComprimirXML(retorno.xml_evento);
                string natOp = "";
                try
                {
                    var doc = new System.Xml.XmlDocument();
                    doc.LoadXml(retorno.xml_evento);
                    natOp = doc.GetElementsByTagName("natOp")[0].InnerText;
                }
                catch { }

                using (var conn = new ConexaoSql().Open())
                {
                    var dao = new ManifestacaoNotaDAO(conn);
                    // Stored through the same AtualizarXml call that InserirManifestacaoNota uses
                    // for the summary XML.
                    dao.AtualizarXml(xmlComprimido, chaveNfe, natOp, null);
                }
                return true;
            }
            catch (Exception ex)
            {
                Log("  Erro no download XML: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Selects at most five of this company's notes that lack an acknowledgement, are not yet
        /// posted and are not marked 'R' in aceito. The oldest emission dates come first, and the
        /// acknowledgement is resent for each.
        /// </summary>
        private void RetentarNotasSemCiencia()
        {
            try
            {
                using (var conn = new ConexaoSql().Open())
                {
                    var lista = new List<string>();
                    using (var cmd = conn.CreateCommand())
                    {
                        cmd.CommandType = CommandType.Text;
                        cmd.CommandText = "SELECT TOP 5 chave_nfe FROM manifestacao_nota (NOLOCK)\n" +
                            "                            WHERE empresa_id = @empresa_id\n" +
                            "                              AND (ciencia_nota IS NULL OR ciencia_nota = 'N')\n" +
                            "                              AND nota_lancada = 'N'\n" +
                            "                              AND aceito <> 'R'\n" +
                            "                            ORDER BY data_emissao";
                        cmd.Parameters.Add("@empresa_id", SqlDbType.Int).Value = _empresaId;
                        using (var dr = cmd.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                lista.Add(dr["chave_nfe"].ToString());
                            }
                        }
                    }

                    if (lista.Count > 0)
                        Log("Retentando ciência para " + lista.Count + " nota(s)...");

                    foreach (var chave in lista)
                    {
                        if (EnviarCiencia(chave))
                        {
                            // The update reuses the open connection, and the two-second pause
                            // follows only successful acknowledgements.
                            var dao = new ManifestacaoNotaDAO(conn);
                            dao.AtualizarCiencia(chave, null);
                            Log("  Ciência OK: " + chave);
                            Thread.Sleep(2000);
                        }
                        else
                        {
                            Log("  Ciência falhou novamente: " + chave);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log("Erro ao retentar ciências: " + ex.Message);
            }
        }

        /// <summary>
        /// Selects at most five acknowledged notes ('S') with an empty xml_envio that are not
        /// posted or marked 'R', oldest emission first, and retries the full download for each.
        /// </summary>
        private void RetentarNotasSemXml()
        {
            try
            {
                using (var conn = new ConexaoSql().Open())
                {
                    var lista = new List<string>();
                    using (var cmd = conn.CreateCommand())
                    {
                        cmd.CommandType = CommandType.Text;
                        cmd.CommandText = "SELECT TOP 5 chave_nfe FROM manifestacao_nota (NOLOCK)\n" +
                            "                            WHERE empresa_id = @empresa_id\n" +
                            "                              AND ciencia_nota = 'S'\n" +
                            "                              AND (xml_envio IS NULL OR xml_envio = '')\n" +
                            "                              AND nota_lancada = 'N'\n" +
                            "                              AND aceito <> 'R'\n" +
                            "                            ORDER BY data_emissao";
                        cmd.Parameters.Add("@empresa_id", SqlDbType.Int).Value = _empresaId;
                        using (var dr = cmd.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                lista.Add(dr["chave_nfe"].ToString());
                            }
                        }
                    }

                    if (lista.Count > 0)
                        Log("Retentando download XML para " + lista.Count + " nota(s)...");

                    foreach (var chave in lista)
                    {
                        if (BaixarXmlCompleto(chave))
                        {
                            Log("  XML baixado: " + chave);
                        }
                        else
                        {
                            Log("  XML falhou novamente: " + chave);
                        }
                        // Here the two-second pause follows every attempt, whether it succeeded or
                        // failed.
                        Thread.Sleep(2000);
                    }
                }
            }
            catch (Exception ex)
            {
                Log("Erro ao retentar downloads: " + ex.Message);
            }
        }

        private void Log(string mensagem)
        {
            // Messages go only to OnLog handlers; this class writes nothing to a file.
            if (OnLog != null) OnLog("[SEFAZ] " + mensagem);
        }
    }

    /// <summary>
    /// Carries one distribution entry from ConsultarDistribuicaoDFe to the insert and
    /// acknowledgement steps of BuscarNovasNotas.
    /// </summary>
    internal class NotaSefaz
    {
        public string chave_nfe { get; set; }
        public string cnpj_emitente { get; set; }
        public string razao_social { get; set; }
        public string ie { get; set; }
        public decimal valor_nf { get; set; }
        public DateTime data_emissao { get; set; }
        public int numero_nota { get; set; }
        public string serie { get; set; }
        public string nsu { get; set; }
        public string xml_resumo { get; set; }
    }
}
