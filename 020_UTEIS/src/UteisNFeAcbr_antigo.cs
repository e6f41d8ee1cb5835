/*
 * Drives NF-e operations through files in the folder set by
 * ConfiguracaoSistema.CaminhoArquivosAcbr. A method writes one command line to ent.txt, plus an
 * event body in CCe.ini or a whole invoice in NFe.INI when one is needed. Most methods then poll
 * for sai.txt and parse its bracketed sections. TransmitirNfe loads the note and its related
 * records into static fields, writes NFe.INI through the shared static writer and sends it.
 * LeRetorno then stores the key, protocol and XML through the caller's DAO and transaction. Every
 * method shares those static fields and files, so calls must not overlap.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using ACBrLib.Core;
using System.Collections;
using System.Linq;

namespace UTEIS
{
    public class UteisNFeAcbr_antigo
    {

        /// <summary>
        /// These paths are built once, when the class is first used, from CaminhoArquivosAcbr. A
        /// later change to that setting is not seen here. NFe.INI receives the whole invoice
        /// written by CriarArquivoNfe and is named in the NFE.CriarEnviarNFe command.
        /// </summary>
        private static string CaminhoNfe = POJOS.ConfiguracaoSistema.CaminhoArquivosAcbr + @"\NFe.INI";
        /// <summary>
        /// ent.txt holds exactly one command line per operation. Every method that writes it
        /// recreates the file with File.Create, so the previous command is replaced and not
        /// appended.
        /// </summary>
        private static string ArquivoEnt = POJOS.ConfiguracaoSistema.CaminhoArquivosAcbr + @"\ent.txt";
        /// <summary>
        /// sai.txt is the reply. Its appearance is the only completion signal that VerficaRetorno
        /// polls for, so ApagaArquivoSaida removes it before each command; a reply left from the
        /// previous command would otherwise be read as the new one's. Its first line must begin
        /// with OK, and the rest is read as bracketed sections of key=value lines.
        /// </summary>
        private static string ArquivoSai = POJOS.ConfiguracaoSistema.CaminhoArquivosAcbr + @"\sai.txt";
        /// <summary>
        /// CCe.ini holds the event body (correction, cancellation or manifestation) that
        /// NFe.EnviarEvento points to. ApagaArquivoSaida deletes it too, so it has to be written
        /// after that call and never before.
        /// </summary>
        private static string ArquivoEvento = POJOS.ConfiguracaoSistema.CaminhoArquivosAcbr + @"\CCe.ini";

        /// <summary>
        /// Log file used by the loading and database-update helpers through UteisForms.ArquivoLog.
        /// It sits beside the executable, not in the exchange folder.
        /// </summary>
        private static string ArquivoMensagem = Application.StartupPath + @"\LogTransmissaoNFe.txt";

        //variaveis globais
        private static POJOS.NfSaida rmNotaFiscal = null;
        /// <summary>
        /// These static fields hold the records of the note being transmitted. Each loader method
        /// overwrites one field, and the Dados* section writers read them, so TransmitirNfe has to
        /// load the note and the recipient before the file is built. A loader that fails leaves its
        /// field at whatever an earlier call stored, which is null on the first call.
        /// </summary>
        private static POJOS.Pessoa rmDestinatario = null;
        /// <summary>
        /// Filled by caregaDocumentosReferenciados. When it is null, no NFRef section is written.
        /// </summary>
        private static DAO.NfSaidaDocumentosReferenciados rmDocumentoRererenciado = null;
        /// <summary>
        /// Filled by caregaFatura. When it is null, neither the Fatura section nor any Duplicata
        /// sections are written.
        /// </summary>
        private static POJOS.ContaPagarReceber rmFatura = null;
        /// <summary>
        /// Filled by CarregaTransportador. When it is null, the Transportador section carries only
        /// modFrete.
        /// </summary>
        private static POJOS.NfSaidaTransportador rmTransportador = null;
        /// <summary>
        /// Filled by buscaDadosCartao for each card payment. A null value makes DadosPagamento
        /// return at once.
        /// </summary>
        private static POJOS.VendaCartao rmDadosCartao = null;
        /// <summary>
        /// Set by DadosDoNFe and written by DadosDoDestinatario as indIEDest, so DadosDoNFe must
        /// run first in CriarArquivoNfe. Until then it keeps the value from the previous note.
        /// </summary>
        private static string indIEDest_E16a = "";

        //Arquivo
        private static FileStream fs = null;
        /// <summary>
        /// Shared by every method that writes a file. CriarArquivoNfe opens it on NFe.INI, and all
        /// the Dados* section writers write through this field, so they only work while that using
        /// block is open. Another file-writing call made in between would reassign it to a
        /// different file.
        /// </summary>
        private static StreamWriter writer = null;

        /// <summary>
        /// Set by LeRetorno only for types EV and CA, from the event or cancellation CStat. Every
        /// other type leaves the previous value in place.
        /// </summary>
        public static string StatusSefaz = "";

        // Variaveis globais da manifestação
        public static string cStatus_Manifestacao = "";
        /// <summary>
        /// These manifestation fields are reset to empty each time LeRetornoManifestacaoPorChave
        /// starts reading a reply. CStat, XMotivo and arquivo come from the DistribuicaoDFe
        /// section, while NSU and XML_Manifestacao keep the values of the last ResNFe section read.
        /// </summary>
        public static string XMotivo_Manifestacao = "";
        public static string arquivo_manifestacao = "";
        public static string NSU = "";
        public static string XML_Manifestacao = "";

        /// <summary>
        /// Receives one POJOS.ManifestacaoNota per summarized note found by
        /// LeRetornoManifestacaoPorChave. Entries are appended on every parse and nothing in this
        /// class removes them, so after several queries the list holds the notes of all of them
        /// until a caller clears it.
        /// </summary>
        public static ArrayList ArrayNotas = new ArrayList();

        /// <summary>
        /// Sends three setup commands in turn: the environment, an empty line, then the logo path.
        /// The first two are each followed by a wait for sai.txt, and a timeout on either returns
        /// false before the next command is sent. The logo command is not waited for. An exception
        /// in the second or third step is shown in a message box, and the method still returns
        /// true.
        /// </summary>
        public static bool ConfiguracaoNfe()
        {
            ApagaArquivoSaida();

            string Amb = "";
            // A setting of exactly "1" is passed on as 1; any other value, including empty,
            // selects 2. DadosDoNFe writes the same setting as tpAmb.
            if (UteisEmpresa.NFEAMBIENTE == "1")
            {
                Amb = "1";
            }
            else
            {
                Amb = "2";
            }

            // The inner using closes the writer before the outer one closes the FileStream, so the
            // command is on disk before VerficaRetorno starts polling. The explicit Close and
            // Dispose calls, followed by the using's own Dispose, have no further effect after the
            // first one.
            using (fs = File.Create(ArquivoEnt))
            {
                string Caminho;
                Caminho = "NFe.SetAmbiente(" + Amb + ")";
                using (writer = new StreamWriter(fs))
                {
                    writer.WriteLine(Caminho);
                    writer.Close();
                    writer.Dispose();
                }
            }
            // Verfica o retorno
            if (!VerficaRetorno())
            {
                return false;
            }

            // Removes the SetAmbiente reply so the next wait cannot be satisfied by it.
            ApagaArquivoSaida();

            try
            {
                using (fs = File.Create(ArquivoEnt))
                {
                    // The command text is empty, so ent.txt receives only a line break. The wait
                    // that follows still expects sai.txt to appear.
                    string Caminho = "";
                    using (writer = new StreamWriter(fs))
                    {
                        writer.WriteLine(Caminho);
                        writer.Close();
                        writer.Dispose();
                    }
                }

                if (!VerficaRetorno())
                {
                    return false;
                }

                ApagaArquivoSaida();

                // Uses the process's current directory, which can differ from
                // Application.StartupPath used for the log. The command becomes
                // NFe.SetLogomarca(<dir>\logo.png, 1) with the path unquoted.
                string logo = (Environment.CurrentDirectory + @"\logo.png");

                using (fs = File.Create(ArquivoEnt))
                {
                    string Caminho;
                    Caminho = "NFe.SetLogomarca(" + logo + ", 1)";
                    using (writer = new StreamWriter(fs))
                    {
                        writer.WriteLine(Caminho);
                        writer.Close();
                        writer.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return true;
        }

        /// <summary>
        /// Sends NFE.StatusServico through Comandos, then reads the reply as type S, which shows
        /// the Status section as "CStat - XMotivo". The note id and number only matter for other
        /// types; an empty number makes the parser watch for a section named [NFe], which it does
        /// not need here.
        /// </summary>
        public static void StatusNFe()
        {
            ApagaArquivoSaida();
            Comandos("", "S");
            LeRetorno(0, "", "S", null, null);
        }

        /// <summary>
        /// Writes NFE.ImprimirDanfe with the eight arguments joined by commas in parameter order,
        /// unquoted. It returns once ent.txt is written and never reads sai.txt. For example, path
        /// P, copies 1 and every other argument empty gives NFE.ImprimirDanfe(P,,1,,,,,). It
        /// returns false only when creating or writing ent.txt throws.
        /// </summary>
        public static bool ImprimirDanfe(string CaminhoArquivo, string Impressora, string NumeroCopias, string Protocolo, string
           MostrarPreview, string cMarcaDagua, string bViaConsumidor, string Simplicado)
        {
            try
            {
                ApagaArquivoSaida();
                using (fs = File.Create(ArquivoEnt))
                {
                    string Comando = "";

                    Comando = "NFE.ImprimirDanfe(" + CaminhoArquivo + "," + Impressora + "," + NumeroCopias + "," + Protocolo 
                        + "," + MostrarPreview + "," + cMarcaDagua + "," + bViaConsumidor + "," + Simplicado + ")";
                    
                    using (writer = new StreamWriter(fs))
                    {
                        writer.WriteLine(Comando);
                        writer.Close();
                        writer.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds NFE.InutilizarNFe(Cnpj,Motivo,Ano,57,Serie,NumeracaoIni,NumeracaoFim): the
        /// company CNPJ comes first and the fixed 57 sits between year and series. It then reads
        /// the reply as type IN, which shows the Inutilizacao section's CStat and XMotivo.
        /// LeRetorno's own result is not passed on, so true means the command was written.
        /// </summary>
        public static bool InutilizarNfe(string Motivo, string Ano, string Serie, string NumeracaoIni, string NumeracaoFim)
        {
            try
            {
                ApagaArquivoSaida();
                using (fs = File.Create(ArquivoEnt))
                {
                    string Comando = "";

                    // Values are inserted unquoted and unescaped, so whatever each argument holds,
                    // commas included, goes into the command text as it is.
                    Comando = "NFE.InutilizarNFe(" + UteisEmpresa.Cnpj + "," + Motivo + "," + Ano + ",57," + Serie + "," + NumeracaoIni + "," + NumeracaoFim + ")";

                    using (writer = new StreamWriter(fs))
                    {
                        writer.WriteLine(Comando);
                        writer.Close();
                        writer.Dispose();
                    }
                }

                LeRetorno(0, "", "IN", null, null);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Cancels by key with NFE.CANCELARNFE(Chave,Motivo ,Cnpj); the space before the last comma
        /// comes from the literal. Type CA stores the cancellation CStat in StatusSefaz and shows
        /// it with the reason. Tran and rmNfSaidaDAO are passed on, but type CA does not touch the
        /// database. Returns false on a timeout, a reply without OK, or an exception.
        /// </summary>
        public static bool CancelarNFe(string Chave, string Motivo, System.Data.SqlClient.SqlTransaction Tran, DAO.NfSaidaDAO rmNfSaidaDAO)
        {
            try
            {
              ApagaArquivoSaida();
              using (fs = File.Create(ArquivoEnt))
              {
                string Comando = "";
                Comando = "NFE.CANCELARNFE(" + Chave + "," + Motivo + " ," + UteisEmpresa.Cnpj + ")";
                
                using (writer = new StreamWriter(fs))
                {
                    writer.WriteLine(Comando);
                    writer.Close();
                    writer.Dispose();
                }
              }
              if (!LeRetorno(0, "", "CA", Tran, rmNfSaidaDAO))
              {
                    return false;
              }
            }
             catch (Exception ex)
             {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
             }
                        
            return true;
        }

        /// <summary>
        /// Sends NFe.DistribuicaoDFe(Estado,Cnpj ,UltimoNsu) and parses the reply into the
        /// *_Manifestacao fields and ArrayNotas. The parser's own result is not passed on, so true
        /// only means the command was written; the outcome is visible in cStatus_Manifestacao,
        /// XMotivo_Manifestacao and ArrayNotas.
        /// </summary>
        public static bool DistribuicaoDFe(string UltimoNsu)
        {
            try
            {
                ApagaArquivoSaida();
                using (fs = File.Create(ArquivoEnt))
                {
                    string Comando = "";

                    Comando = "NFe.DistribuicaoDFe(" + UteisEmpresa.Estado + "," + UteisEmpresa.Cnpj + " ," +
                        UltimoNsu + ")";

                    using (writer = new StreamWriter(fs))
                    {
                        writer.WriteLine(Comando);
                        writer.Close();
                        writer.Dispose();
                    }
                }
                LeRetornoManifestacaoPorChave();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Same flow as DistribuicaoDFe, but the third argument is a single access key. The reply
        /// is read by the same parser, so a found note is appended to ArrayNotas.
        /// </summary>
        public static bool DistribuicaoDFePorChaveNFe(string Chave)
        {
            try
            {
                ApagaArquivoSaida();
                using (fs = File.Create(ArquivoEnt))
                {
                    string Comando = "";

                    Comando = "NFe.DistribuicaoDFePorChaveNFe(" + UteisEmpresa.Estado + "," + UteisEmpresa.Cnpj + " ," +
                        Chave + ")";

                    using (writer = new StreamWriter(fs))
                    {
                        writer.WriteLine(Comando);
                        writer.Close();
                        writer.Dispose();
                    }
                }
                LeRetornoManifestacaoPorChave();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Writes a one-event batch to CCe.ini, then the NFe.EnviarEvento command pointing at it.
        /// Unlike CancelarNFeEvento and GerarCartaCorrecao, it neither waits for nor reads sai.txt.
        /// StatusSefaz is therefore not updated by this call, and true means only that both files
        /// were written.
        /// </summary>
        public static bool ManifestacaoNota(int TpEvento, string Chave, string xJust)
        {
            try
            {
                string Data;
                // The dhEvento text is the first ten characters of the server date's ToString,
                // followed by the first eight characters of the server time's, which for a
                // TimeSpan under a day is hh:mm:ss. The {0:yyyy-MM-dd} placeholder receives a
                // string that is already cut, so the date part keeps whatever layout
                // DataServidor's text has.
                Data = string.Format("{0:yyyy-MM-dd}", UteisForms.DataServidor().ToString().Substring(0, 10)) + " "
                       + UteisForms.HoraServidor().ToString().Substring(0, 8);

                // Must stay before File.Create(ArquivoEvento). ApagaArquivoSaida also deletes
                // CCe.ini, so calling it later would remove the event just written.
                ApagaArquivoSaida();

                using (fs = File.Create(ArquivoEvento))
                {
                    using (writer = new StreamWriter(fs))
                    {
                        writer.WriteLine("[EVENTO]");
                        writer.WriteLine("idLote=1");
                        writer.WriteLine("");
                        writer.WriteLine("[EVENTO001]");
                        writer.WriteLine("cOrgao=" + UteisEmpresa.Estado);
                        writer.WriteLine("CNPJ=" + UteisEmpresa.Cnpj);
                        writer.WriteLine("chNFe=" + Chave);
                        writer.WriteLine("dhEvento=" + Data);
                        writer.WriteLine("tpEvento=" + TpEvento.ToString());
                        writer.WriteLine("nSeqEvento=1");
                        writer.WriteLine("versaoEvento=1.00");
                        // Only event type 210240 gets an xJust line; for every other type the
                        // xJust argument is ignored.
                        if (TpEvento == 210240)
                        {
                            writer.WriteLine("xJust=" + xJust);
                        }
                        writer.Close();
                        writer.Dispose();
                    }
                }

                using (fs = File.Create(ArquivoEnt))
                {
                    string Comando = "";
                    Comando = "NFe.EnviarEvento(" + ArquivoEvento + ")";
                    using (writer = new StreamWriter(fs))
                    {
                        writer.WriteLine(Comando);
                        writer.Close();
                        writer.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Cancels through the event route. The CCe.ini body carries tpEvento 110111, the protocol
        /// number and the reason, then LeRetorno type CA reads the reply. StatusSefaz gets the
        /// CStat of the Cancelamento or Evento001 section, whichever comes later in the reply,
        /// because the parser keeps both in the same variable. Returns false on a timeout, a reply
        /// without OK, or an exception.
        /// </summary>
        public static bool CancelarNFeEvento(string Chave, string Motivo, string Protocolo)
        {
          try
            {
              // Runs before CCe.ini is created. That is the order the event file needs, since this
              // call deletes CCe.ini.
              ApagaArquivoSaida();

              string Data;
              // Built the same way as in ManifestacaoNota: the first ten characters of the server
              // date text and the first eight of the server time text.
              Data = string.Format("{0:yyyy-MM-dd}", UteisForms.DataServidor().ToString().Substring(0, 10)) + " "
                     + UteisForms.HoraServidor().ToString().Substring(0, 8);

              using (fs = File.Create(ArquivoEvento))
              {
                  using (writer = new StreamWriter(fs))
                  {
                      writer.WriteLine("[EVENTO]");
                      writer.WriteLine("idLote=1");
                      writer.WriteLine("");
                      writer.WriteLine("[EVENTO001]");
                      writer.WriteLine("cOrgao=" + UteisEmpresa.Estado);
                      writer.WriteLine("CNPJ=" + UteisEmpresa.Cnpj);
                      writer.WriteLine("chNFe=" + Chave);
                      writer.WriteLine("dhEvento=" + Data);
                      writer.WriteLine("tpEvento=110111");
                      writer.WriteLine("nSeqEvento=1");
                      writer.WriteLine("versaoEvento=1.00");
                      writer.WriteLine("nProt=" + Protocolo);
                      writer.WriteLine("xJust=" + Motivo);
                      writer.Close();
                      writer.Dispose();
                  }
              }

              using (fs = File.Create(ArquivoEnt))
              {
                  string Comando = "";
                  Comando = "NFe.EnviarEvento(" + ArquivoEvento + ")";
                  using (writer = new StreamWriter(fs))
                  {
                      writer.WriteLine(Comando);
                      writer.Close();
                      writer.Dispose();
                  }
              }
              if (!LeRetorno(0, "", "CA", null, null))
              {
                  return false;
              }
             }
                catch (Exception ex)
                {
                  MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                  return false;
                }
            return true;
        }

        /// <summary>
        /// Sends NFE.ConsultarNFe(CaminhoArquivo), then shows CStat and XMotivo from the Consulta
        /// or Retorno section. When both sections are present, the later one in the file wins
        /// because they share the same variables. True unless an exception escapes to here;
        /// LeRetorno handles its own failures with a message.
        /// </summary>
        public static bool ConsultarNFe(string CaminhoArquivo)
        {
            try
            {
                ApagaArquivoSaida();
                Comandos(CaminhoArquivo, "C");
                LeRetorno(0, "", "C", null, null);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Sends NFE.ImprimirDANFEPDF(CaminhoArquivo) without waiting for a reply.
        /// ApagaArquivoSaida and Comandos both catch their own exceptions, so this method returns
        /// true on every path.
        /// </summary>
        public static bool ExportarPdf(string CaminhoArquivo)
        {
            try
            {
                ApagaArquivoSaida();
                Comandos(CaminhoArquivo, "P");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Writes NFE.EnviarEmail with the six arguments in parameter order, joined by commas and
        /// unquoted. It returns once ent.txt is written and does not read a reply.
        /// </summary>
        private static bool EnviarEmail(string Email, string Caminho, string EnviaPDF, string Assunto,
            string EmailsCopias, string Anexo)
        {
            try
            {
                ApagaArquivoSaida();
                using (fs = File.Create(ArquivoEnt))
                {
                    string Comando = "";
                    Comando = "NFE.EnviarEmail(" + Email + "," + Caminho + "," + EnviaPDF + "," + Assunto + ","
                        + EmailsCopias + "," + Anexo + ")";

                    using (writer = new StreamWriter(fs))
                    {
                        writer.WriteLine(Comando);
                        writer.Close();
                        writer.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes NFE.ImprimirEvento(CaminhoArquivo,Xml,Impressora,NumeroCopias,MostrarPreview) and
        /// returns without waiting. It does not call ApagaArquivoSaida, so when LeRetorno calls it
        /// after an EV reply, the event's sai.txt stays in place. From LeRetorno the four trailing
        /// arguments are empty, which gives NFE.ImprimirEvento(path,,,,).
        /// </summary>
        public static bool ImprimeEvento(string CaminhoArquivo, string Xml, string Impressora,
            string NumeroCopias, string MostrarPreview)
        {
            try
            {
                using (fs = File.Create(ArquivoEnt))
                {
                    string Comando = "";
                    Comando = "NFE.ImprimirEvento(" + CaminhoArquivo + "," + Xml + "," + Impressora + "," + NumeroCopias + "," + MostrarPreview
                       + ")";

                    using (writer = new StreamWriter(fs))
                    {
                        writer.WriteLine(Comando);
                        writer.Close();
                        writer.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Runs the correction-letter flow: clear the old reply and event file, write CCe.ini,
        /// write the send command, then wait for the reply and parse it as type EV. Type EV shows
        /// no message. It stores the Evento001 CStat in StatusSefaz and, when that is 135 and the
        /// reply names an event file, replaces ent.txt with a print command for it.
        /// </summary>
        public static bool GerarCartaCorrecao(string Chave, string Correcao)
        {
            try
            {
                // Must come before CriaCartaCorrecao, because it deletes CCe.ini along with the
                // old reply.
                ApagaArquivoSaida();
                CriaCartaCorrecao(Chave, Correcao);
                EnviaCartaCorrecao();

                if (!LeRetorno(0, "", "EV", null, null))
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Writes NFe.EnviarEvento with the full CCe.ini path. The event file has to exist by then,
        /// which GerarCartaCorrecao arranges by calling CriaCartaCorrecao first.
        /// </summary>
        private static bool EnviaCartaCorrecao()
        {
            try
            {
                using (fs = File.Create(ArquivoEnt))
                {
                    string Comando = "";
                    Comando = "NFe.EnviarEvento(" + ArquivoEvento + ")";
                    using (writer = new StreamWriter(fs))
                    {
                        writer.WriteLine(Comando);
                        writer.Close();
                        writer.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Writes the correction event body to CCe.ini. Unlike most methods here, exceptions while
        /// writing give false with no message box.
        /// </summary>
        private static bool CriaCartaCorrecao(string Chave, string Correcao)
        {
            string Data;
            // Same date and time construction as in ManifestacaoNota.
            Data = string.Format("{0:yyyy-MM-dd}", UteisForms.DataServidor().ToString().Substring(0, 10)) + " "
                   + UteisForms.HoraServidor().ToString().Substring(0, 8);
            try
            {
                using (fs = File.Create(ArquivoEvento))
                {
                    using (writer = new StreamWriter(fs))
                    {
                        writer.WriteLine("[EVENTO]");
                        writer.WriteLine("idLote=1");
                        writer.WriteLine("");
                        writer.WriteLine("[EVENTO001]");
                        writer.WriteLine("cOrgao=" + UteisEmpresa.Estado);
                        writer.WriteLine("CNPJ=" + UteisEmpresa.Cnpj);
                        writer.WriteLine("chNFe=" + Chave);
                        writer.WriteLine("dhEvento=" + Data);
                        // The character U+FEFF is appended after the event code, so the written
                        // value is the six digits followed by that invisible character. Anything
                        // reading the value back as text sees seven characters.
                        writer.WriteLine("tpEvento=110110" + '\uFEFF');
                        writer.WriteLine("nSeqEvento=1");
                        writer.WriteLine("versaoEvento=1.00");
                        // Correcao is written as it is; a line break inside it would begin a new
                        // line in the INI body.
                        writer.WriteLine("xCorrecao=" + Correcao);
                        writer.Close();
                        writer.Dispose();
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        // Apaga os arquivos de Entrada e Saida
        private static void ApagaArquivoSaida()
        {
            // Deletes sai.txt and CCe.ini, not ent.txt; ent.txt is replaced by File.Create in the
            // next command instead. Errors are shown and then swallowed. If sai.txt could not be
            // deleted, it stays, and the next wait in VerficaRetorno finds it at once.
            try
            {
                if (File.Exists(ArquivoSai))
                {
                    File.Delete(ArquivoSai);
                }
                if (File.Exists(ArquivoEvento))
                {
                    File.Delete(ArquivoEvento);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private static bool Comandos(string Caminho, string Tipo)
        {
            try
            {
                using (fs = File.Create(ArquivoEnt))
                {
                    string Comando = "";
                    if (Tipo == "I")
                    {
                        Comando = "NFE.ImprimirDanfe(" + Caminho + ")";
                    }
                    if (Tipo == "P")
                    {
                        Comando = "NFE.ImprimirDANFEPDF(" + Caminho + ")";
                    }
                    if (Tipo == "C")
                    {
                        Comando = "NFE.ConsultarNFe(" + Caminho + ")";
                    }
                    if (Tipo == "S")
                    {
                        Comando = "NFE.StatusServico";
                    }
                    using (writer = new StreamWriter(fs))
                    {
                        writer.WriteLine(Comando);
                        writer.Close();
                        writer.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return true;
        }

        private static bool VerficaCartaCorrecao()
        {
            // Waits up to 20 seconds for CCe.ini to exist, returning true as soon as it does. Time
            // is measured with UteisForms.HoraServidor in a loop that does not sleep.
            TimeSpan Tempo = UteisForms.HoraServidor();
            TimeSpan Diferenca = (UteisForms.HoraServidor() - Tempo);
            while (Diferenca < TimeSpan.Parse("00:00:20"))
            {
                if (File.Exists(ArquivoEvento))
                {
                    return true;
                }
                Diferenca = (UteisForms.HoraServidor() - Tempo);
            }
            return false;
        }

        //Verifica o Retorno da NFE
        private static bool VerficaRetorno()
        {
            // Polls without sleeping. Each pass checks for sai.txt and then asks
            // UteisForms.HoraServidor for the time again, until three minutes
            // (TimeSpan.Parse("00:03:00")) have passed on that clock. The calling thread is busy
            // for the whole wait, and true is returned on the first pass that finds the file.
            TimeSpan Tempo = UteisForms.HoraServidor();
            TimeSpan Diferenca = (UteisForms.HoraServidor() - Tempo);
            while (Diferenca < TimeSpan.Parse("00:03:00"))
            {
                if (File.Exists(ArquivoSai))
                {
                    return true;
                }
                Diferenca = (UteisForms.HoraServidor() - Tempo);
            }
            return false;
        }

        // Leitura do retorno de manifestacao
        private static bool LeRetornoManifestacaoPorChave()
        {
            // Parses a distribution reply. A first line not starting with OK is shown and gives
            // false. Lines under [DistribuicaoDFe] set the status, reason and file fields. Lines
            // under the expected [ResNFeNNN] section set NSU and XML_Manifestacao, and an xNome=
            // line there turns that XML into a ManifestacaoNota added to ArrayNotas. Returns false
            // on a timeout, a rejected first line or any exception, and true otherwise.
            if (!VerficaRetorno())
            {
                return false;
            }

            if (File.Exists(ArquivoSai))
            {

                //variaveis locais
                XmlDocument doc = new XmlDocument();
                // Counts lines only to single out the first one, which holds either OK or the
                // error text.
                int Linha = 1;
                string line;

                try
                {
                    using (StreamReader Arquivo = new StreamReader(ArquivoSai, Encoding.Default))
                    {
                        string section = "";

                        // iniciase as variaveis globais
                        cStatus_Manifestacao = "";
                        // Clearing these first keeps values from a previous query out of this one
                        // when the reply lacks a key.
                        XMotivo_Manifestacao = "";
                        arquivo_manifestacao = "";
                        NSU = "";
                        XML_Manifestacao = "";  


                        //Leitura do arquivo
                        //************************************************************************************
                        
                        int ResNFe = 1;
                        string cNSU, ChaveNfe, cnpj, xNome, Ie, Data, Tipo, vNf, sNumeroNota, Serie;


                        cNSU = "";
                        ChaveNfe = "";
                        cnpj = "";
                        xNome = "";
                        Ie = "";
                        Data = "";
                        Tipo = "";
                        vNf = "";
                        sNumeroNota = "";
                        Serie = "";

                        while ((line = Arquivo.ReadLine()) != null)
                        {
                            if (Linha == 1)
                            {
                                // Substring(0, 2) throws on a first line shorter than two
                                // characters. The catch below turns that into a message and false.
                                if (line.ToString().Substring(0, 2) != "OK")
                                {
                                    MessageBox.Show(line.ToString(), "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return false;
                                }
                            }
                            // Blank lines are skipped before any Substring call, so the header
                            // test never runs Substring(0, 1) on an empty string.
                            if (line.ToString() != "")
                            {
                                // A line starting with [ becomes the current section until the
                                // next header. The header line itself then goes through the key
                                // tests and matches none of them.
                                if (line.ToString().Substring(0, 1) == "[")
                                {
                                    section = line.ToString();
                                }

                                if (section == "[DistribuicaoDFe]")
                                {
                                    // Each key test checks the line length first, so the
                                    // fixed-width Substring cannot throw on a short line.
                                    if (line.ToString().Length >= 6)
                                    {
                                        if (line.ToString().Substring(0, 6) == "CStat=")
                                        {
                                            cStatus_Manifestacao = line.ToString().Substring(6, line.ToString().Length - 6);
                                        }
                                    }
                                    if (line.ToString().Length >= 8)
                                    {
                                        if (line.ToString().Substring(0, 8) == "arquivo=")
                                        {
                                            arquivo_manifestacao = UteisForms.removeCaracteresEspeciais(line.ToString().Substring(8, line.ToString().Length - 8));
                                        }
                                    }
                                    if (line.ToString().Length >= 8)
                                    {
                                        if (line.ToString().Substring(0, 8) == "XMotivo=")
                                        {
                                            XMotivo_Manifestacao = UteisForms.removeCaracteresEspeciais(line.ToString().Substring(8, line.ToString().Length - 8));
                                        }
                                    }
                                }
                                // The expected section is [ResNFe001], then [ResNFe002] and so on;
                                // the counter only advances after a note has been added. A ResNFe
                                // section with no xNome= line leaves the counter in place, so the
                                // following ResNFe sections no longer match and are ignored.
                                if (section == "[ResNFe" + ResNFe.ToString().PadLeft(3, '0') + "]")
                                {
                                    if (line.ToString().Length >= 4)
                                    {
                                        if (line.ToString().Substring(0, 4) == "NSU=")
                                        {
                                            NSU = line.ToString().Substring(4, line.ToString().Length - 4);
                                        }
                                    }
                                    if (line.ToString().Length >= 4)
                                    {
                                        if (line.ToString().Substring(0, 4) == "XML=")
                                        {
                                            XML_Manifestacao = line.ToString().Substring(4, line.ToString().Length - 4);
                                        }
                                    }
                                    if (line.ToString().Length >= 6)
                                    {
                                        // The xNome= line is the trigger that builds the note, so
                                        // XML= has to come before it within the section. The name
                                        // itself is taken from the XML, not from this line.
                                        if (line.ToString().Substring(0, 6) == "xNome=")
                                        {
                                            //obtem os valores do XML
                                            doc.LoadXml(XML_Manifestacao);
                                            // Item(0) returns null when a tag is missing, and
                                            // reading InnerText then throws. That ends the whole
                                            // parse through the catch below, and the notes added
                                            // before it stay in ArrayNotas.
                                            ChaveNfe = doc.GetElementsByTagName("chNFe").Item(0).InnerText;
                                            cnpj = doc.GetElementsByTagName("CNPJ").Item(0).InnerText;
                                            xNome = doc.GetElementsByTagName("xNome").Item(0).InnerText;
                                            Ie = doc.GetElementsByTagName("IE").Item(0).InnerText;
                                            Data = doc.GetElementsByTagName("dhEmi").Item(0).InnerText;
                                            Tipo = doc.GetElementsByTagName("tpNF").Item(0).InnerText;
                                            // The XML uses a dot as decimal point. Replacing it
                                            // with a comma lets Convert.ToDecimal below, which
                                            // reads with the current culture, parse it where that
                                            // culture uses a comma; for example, 1500.75 becomes
                                            // 1500,75.
                                            vNf = doc.GetElementsByTagName("vNF").Item(0).InnerText.Replace(".", ",");
                                            // Number and series are cut from fixed positions of
                                            // the 44-character access key: nine characters from
                                            // index 25 for the number, and three from index 22 for
                                            // the series. A key shorter than 34 characters throws
                                            // here.
                                            sNumeroNota = ChaveNfe.Substring(25, 9);
                                            Serie = ChaveNfe.Substring(22, 3);


                                            //Passa os dados para o Object
                                            POJOS.ManifestacaoNota mn = new POJOS.ManifestacaoNota();

                                            mn.chave_nfe = ChaveNfe;
                                            mn.cpfcnpj_emitente = cnpj;
                                            mn.razao_social = xNome;
                                            mn.ie = Ie;
                                            mn.tipo_operacao = "Entrada";
                                            mn.valor_nf = Convert.ToDecimal(vNf);
                                            // Convert.ToDateTime parses dhEmi with the current
                                            // culture. A value carrying a time-zone offset is
                                            // converted to local time.
                                            mn.data_emissao = Convert.ToDateTime(Data);
                                            mn.numero_nota = Convert.ToInt32(sNumeroNota);
                                            mn.serie = Serie;
                                            mn.usuario_cadastro_id = POJOS.ConfigRetaguarda.IdUsuario;
                                            mn.nsu = cNSU;
                                            mn.empresa_id = UteisEmpresa.IdEmpresa;

                                            //passar o XML para a variavel global
                                            mn.XML = XML_Manifestacao;

                                            //gravando o ojeto no array
                                            ArrayNotas.Add(mn);
                                            
                                            // Advancing here makes the parser wait for the next
                                            // numbered section, so a second xNome= line within the
                                            // same section is not processed again.
                                            ResNFe = ResNFe + 1;
                                        }
                                    }
                                }

                            }
                            Linha = Linha + 1;
                        }

                        Arquivo.Close();
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }


            return true;
        }


        /// <summary>
        /// Waits for sai.txt and reads it once, collecting values per section into locals:
        /// Inutilizacao, Status, Cancelamento, Consulta, Envio, Retorno, Evento001 and
        /// [NFe&lt;NumeroNota&gt;]. Tipo then decides the action. IN, S, CA and C show a status
        /// message. EV sets StatusSefaz and may print. E writes to the database when CStat is 100.
        /// Returns false on a timeout, a first line not starting with OK, or any exception;
        /// otherwise true, whatever the CStat.
        /// </summary>
        private static bool LeRetorno(int IdNfSaida, string NumeroNota, string Tipo, System.Data.SqlClient.SqlTransaction Tran, DAO.NfSaidaDAO rmNfSaidaDAO)
        {
            if (!VerficaRetorno())
            {
                return false;
            }

            if (File.Exists(ArquivoSai))
            {
                //variaveis locais
                string CaminhoArquivoRetorno = "";              
                int Linha = 1;
                string line;

                try
                {
                    using (StreamReader Arquivo = new StreamReader(ArquivoSai, Encoding.Default))
                    {
                        string xMotivo = "";
                        string Status = "";
                        string ChaveNfe = "";
                        string NumeroRecibo = "";
                        string CaminhoProtocolo = "";
                        string xMotivoCancelamento = "";
                        string EventostatusProtocolo = "";
                        string CaminhoEventos = "";
                        string XMotivoConsultaRecibo = "";
                        string statusProtocoloConsultaDoRecibo = "";
                        string xMotivoInutilizacao = "";
                        string StatusInutilizacao = "";
                        string section = "";
                        
                        //Leitura do arquivo
                        //************************************************************************************
                        while ((line = Arquivo.ReadLine()) != null)
                        {
                            if (Linha == 1)
                            {
                                // As in the manifestation parser, a first line shorter than two
                                // characters throws, and the catch below shows it and returns
                                // false.
                                if (line.ToString().Substring(0, 2) != "OK")
                                {
                                    MessageBox.Show(line.ToString(), "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return false;
                                }
                            }
                            if (line.ToString() != "")
                            {
                                if (line.ToString().Substring(0, 1) == "[")
                                {
                                    section = line.ToString();
                                }

                                // Sections that share a variable overwrite each other in file
                                // order. Consulta and Retorno both set Status and xMotivo, and
                                // Cancelamento and Evento001 both set EventostatusProtocolo.
                                if (section == "[Inutilizacao]")
                                {
                                    if (line.ToString().Length >= 6)
                                    {
                                        if (line.ToString().Substring(0, 6) == "CStat=")
                                        {
                                            StatusInutilizacao = line.ToString().Substring(6, line.ToString().Length - 6);
                                        }
                                    }
                                    if (line.ToString().Length >= 8)
                                    {
                                        if (line.ToString().Substring(0, 8) == "XMotivo=")
                                        {
                                            xMotivoInutilizacao = UteisForms.removeCaracteresEspeciais(line.ToString().Substring(8, line.ToString().Length - 8));
                                        }
                                    }
                                }

                                if (section == "[Status]")
                                {
                                    if (line.ToString().Length >= 6)
                                    {
                                        if (line.ToString().Substring(0, 6) == "CStat=")
                                        {
                                            statusProtocoloConsultaDoRecibo = line.ToString().Substring(6, line.ToString().Length - 6);
                                        }
                                    }
                                    if (line.ToString().Length >= 8)
                                    {
                                        if (line.ToString().Substring(0, 8) == "XMotivo=")
                                        {
                                            XMotivoConsultaRecibo = UteisForms.removeCaracteresEspeciais(line.ToString().Substring(8, line.ToString().Length - 8));
                                        }
                                    }
                                }

                                if (section == "[Cancelamento]")
                                {
                                    if (line.ToString().Length >= 6)
                                    {
                                        if (line.ToString().Substring(0, 6) == "CStat=")
                                        {
                                            EventostatusProtocolo = line.ToString().Substring(6, line.ToString().Length - 6);
                                        }
                                    }
                                    if (line.ToString().Length >= 8)
                                    {
                                        if (line.ToString().Substring(0, 8) == "XMotivo=")
                                        {
                                            xMotivoCancelamento = UteisForms.removeCaracteresEspeciais(line.ToString().Substring(8, line.ToString().Length - 8));
                                        }
                                    }
                                }

                                if (section == "[Consulta]")
                                {
                                    if (line.ToString().Length >= 6)
                                    {
                                        if (line.ToString().Substring(0, 6) == "CStat=")
                                        {
                                            Status = line.ToString().Substring(6, line.ToString().Length - 6);
                                        }
                                    }
                                    if (line.ToString().Length >= 8)
                                    {
                                        if (line.ToString().Substring(0, 8) == "XMotivo=")
                                        {
                                            xMotivo = UteisForms.removeCaracteresEspeciais(line.ToString().Substring(8, line.ToString().Length - 8));
                                        }
                                    }
                                }

                                if (section == "[Envio]")
                                {
                                    if (line.ToString().Length >= 5)
                                    {
                                        // NRec from the Envio section becomes the receipt number
                                        // that gravaReciboProtocolo stores for type E.
                                        if (line.ToString().Substring(0, 5) == "NRec=")
                                        {
                                            NumeroRecibo = line.ToString().Substring(5, line.ToString().Length - 5);
                                        }
                                    }
                                }

                                if (section == "[Retorno]")
                                {
                                    if (line.ToString().Length >= 6)
                                    {
                                        if (line.ToString().Substring(0, 6) == "CStat=")
                                        {
                                            Status = line.ToString().Substring(6, line.ToString().Length - 6);
                                        }
                                    }
                                    if (line.ToString().Length >= 8)
                                    {
                                        if (line.ToString().Substring(0, 8) == "XMotivo=")
                                        {
                                            xMotivo = UteisForms.removeCaracteresEspeciais(line.ToString().Substring(8, line.ToString().Length - 8));
                                        }
                                    }
                                }

                                if (section == "[Evento001]")
                                {
                                    if (line.ToString().Length >= 8)
                                    {
                                        if (line.ToString().Substring(0, 8) == "arquivo=")
                                        {
                                            CaminhoEventos = line.ToString().Substring(8, line.ToString().Length - 8);
                                        }
                                    }
                                    if (line.ToString().Length >= 6)
                                    {
                                        if (line.ToString().Substring(0, 6) == "CStat=")
                                        {
                                            EventostatusProtocolo = line.ToString().Substring(6, line.ToString().Length - 6);
                                        }
                                    }
                                }

                                // The note's own section is named after the number passed in, so
                                // NumeroNota 123 looks for [NFe123]. If the reply names it
                                // differently, the key, the XML path and the protocol all stay
                                // empty.
                                if (section == "[NFe" + NumeroNota + "]")
                                {
                                    if (line.ToString().Length >= 6)
                                    {
                                        if (line.ToString().Substring(0, 6) == "chNFe=")
                                        {
                                            ChaveNfe = line.ToString().Substring(6, line.ToString().Length - 6);
                                        }
                                    }
                                    if (line.ToString().Length >= 8)
                                    {
                                        if (line.ToString().Substring(0, 8) == "arquivo=")
                                        {
                                            // This path is the file that AtualizaXml reads in full
                                            // and stores as the note's XML.
                                            CaminhoArquivoRetorno = line.ToString().Substring(8, line.ToString().Length - 8);
                                        }
                                    }
                                    if (line.ToString().Length >= 6)
                                    {
                                        if (line.ToString().Substring(0, 6) == "nProt=")
                                        {
                                            // Despite its name, this variable holds the nProt
                                            // value, which gravaReciboProtocolo stores as the
                                            // protocol.
                                            CaminhoProtocolo = line.ToString().Substring(6, line.ToString().Length - 6);
                                        }
                                    }
                                }
                            }
                            Linha = Linha + 1;
                        }

                        // The reader is closed here, before any result is acted on, so
                        // ImprimeEvento and the database updates run with sai.txt already
                        // released.
                        Arquivo.Close();

                        // Each Tipo value matches at most one branch. A type not listed here still
                        // parses the reply and returns true without showing anything.
                        if (Tipo == "IN")
                        {
                            MessageBox.Show(StatusInutilizacao + " - " + xMotivoInutilizacao, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        if (Tipo == "S")
                        {
                            MessageBox.Show(statusProtocoloConsultaDoRecibo + " - " + XMotivoConsultaRecibo, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        if (Tipo == "EV")
                        {
                            StatusSefaz = EventostatusProtocolo;
                            // The event is printed only when the reply gave an arquivo path and
                            // the Evento001 CStat is exactly 135. ImprimeEvento then replaces
                            // ent.txt with the print command and does not wait for it.
                            if (CaminhoEventos != "" && EventostatusProtocolo == "135")
                            {
                                ImprimeEvento(CaminhoEventos, "", "", "", "");
                            }
                        }

                        if (Tipo == "CA")
                        {
                            // The status comes from whichever of Cancelamento or Evento001 was
                            // read last, so it serves both CancelarNFe and CancelarNFeEvento.
                            StatusSefaz = EventostatusProtocolo;
                            MessageBox.Show(EventostatusProtocolo + " - " + xMotivoCancelamento, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }

                        if (Tipo == "C")
                        {
                            MessageBox.Show(Status + " - " + xMotivo, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }

                        //Transmissão Nfe
                        if (Tipo == "E")
                        {
                            // Only CStat 100 leads to the database updates. Any other status,
                            // including an empty one when neither Consulta nor Retorno was
                            // present, is shown as an error, and the method still returns true.
                            if (Status != "100")
                            {
                                MessageBox.Show(Status + " - " + xMotivo, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else
                            {
                                // The four updates run in this order on the caller's DAO and
                                // transaction, and nothing here commits or rolls back. Each helper
                                // catches, shows and logs its own exception, so one failing does
                                // not stop the others. rmNotaFiscal must still be the note loaded
                                // by TransmitirNfe.
                                atualizaChaveNfe(Tran, rmNfSaidaDAO, rmNotaFiscal.nf_saida_id, ChaveNfe);

                                gravaReciboProtocolo(Tran, rmNfSaidaDAO, rmNotaFiscal.nf_saida_id, NumeroRecibo,
                                CaminhoProtocolo, Convert.ToInt32(Status));

                                AtualizaXml(Tran, rmNfSaidaDAO, rmNotaFiscal.nf_saida_id, CaminhoArquivoRetorno);

                                AtualizaDataEmissao(Tran, rmNfSaidaDAO, rmNotaFiscal.nf_saida_id);

                                MessageBox.Show(Status + " - " + xMotivo, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Asks the DAO to set the note's emission date within Tran. Errors are shown and written
        /// to the log file, not rethrown.
        /// </summary>
        private static void AtualizaDataEmissao(System.Data.SqlClient.SqlTransaction Tran,
            DAO.NfSaidaDAO rmNfSaidaDAO, int IdNotaFiscal)
        {
            try
            {
                rmNfSaidaDAO.AtualizarEmissao(IdNotaFiscal, Tran);
            }
            catch (Exception ex)
            {
                MessageBox.Show(" Erro :: " + ex.Message);
                UteisForms.ArquivoLog(ArquivoMensagem, "AtualizaDataEmissao : " + ex.Message);
            }
        }

        /// <summary>
        /// Reads the whole file named by the reply's arquivo key through UteisForms.LerArquivoTXT
        /// and stores that text as the note's XML within Tran. Errors are shown and logged, not
        /// rethrown.
        /// </summary>
        private static void AtualizaXml(System.Data.SqlClient.SqlTransaction Tran,
            DAO.NfSaidaDAO rmNfSaidaDAO, int IdNotaFiscal, string Caminho)
        {
            try
            {
                string Dados = "";
                Dados = UteisForms.LerArquivoTXT(Caminho);
                rmNfSaidaDAO.AtualizarXml(IdNotaFiscal, Dados, Tran);
            }
            catch (Exception ex)
            {
                MessageBox.Show(" Erro :: " + ex.Message);
                UteisForms.ArquivoLog(ArquivoMensagem, "AtualizaXml : " + ex.Message);
            }
        }

        /// <summary>
        /// Stores the receipt number, the protocol and the numeric status for the note within Tran.
        /// The status reaches here already converted from the reply's text, which for type E is
        /// 100. Errors are shown and logged.
        /// </summary>
        private static void gravaReciboProtocolo(System.Data.SqlClient.SqlTransaction Tran,
            DAO.NfSaidaDAO rmNfSaidaDAO, int IdNotaFiscal, string Recibo, string Protocolo, int StatusSefaz)
        {
            try
            {
                rmNfSaidaDAO.AtualizarNfeAutorizada(IdNotaFiscal, Recibo, Protocolo, StatusSefaz, Tran);
            }
            catch (Exception ex)
            {
                MessageBox.Show(" Erro :: " + ex.Message);
                UteisForms.ArquivoLog(ArquivoMensagem, "gravaReciboProtocolo : " + ex.Message);
            }
        }

        /// <summary>
        /// Stores the access key read from the [NFe&lt;number&gt;] section within Tran. Errors are
        /// shown and logged.
        /// </summary>
        private static void atualizaChaveNfe(System.Data.SqlClient.SqlTransaction Tran,
            DAO.NfSaidaDAO rmNfSaidaDAO, int IdNotaFiscal, string ChaveNfe)
        {
            try
            {
                rmNfSaidaDAO.AtualizarChaveNfe(IdNotaFiscal, ChaveNfe, Tran);
            }
            catch (Exception ex)
            {
                MessageBox.Show(" Erro :: " + ex.Message);
                UteisForms.ArquivoLog(ArquivoMensagem, "atualizaChaveNfe : " + ex.Message);
            }
        }

        #region MÉTODOS_RESPONSÁVEIS_PELO_CARREGAMENTO_E_ARMAZENAGEM_DE_DADOS

        /// <summary>
        /// Opens its own connection, separate from any caller's transaction, and loads the card
        /// data for the note and payment form into rmDadosCartao. Errors are only logged, with no
        /// message box, and the field then keeps its earlier value.
        /// </summary>
        private static void buscaDadosCartao(int IdNfSaida, int IdFormaPagamento)
        {
            try
            {
                DB.ConexaoSql conexao = new DB.ConexaoSql();
                using (System.Data.SqlClient.SqlConnection Conexao = conexao.Open())
                {
                    rmDadosCartao = new DAO.VendaCartaoDAO(Conexao).DadosCartao(IdNfSaida, IdFormaPagamento);
                }
                // Close on the ConexaoSql wrapper runs after the using has already disposed the
                // SqlConnection it returned.
                conexao.Close();
            }
            catch (Exception Ex)
            {
                UteisForms.ArquivoLog(ArquivoMensagem, "buscaDadosCartao : " + Ex.Message);
            }
        }

        /// <summary>
        /// Loads the note's receivable record, passing the fixed flag S, into rmFatura on a
        /// separate connection. Errors are shown and logged, and the field then keeps its earlier
        /// value.
        /// </summary>
        private static void caregaFatura(int IdNotaFiscal)
        {
            try
            {
                DB.ConexaoSql conexao = new DB.ConexaoSql();
                using (System.Data.SqlClient.SqlConnection Conexao = conexao.Open())
                {
                    rmFatura = new DAO.ContaPagarReceberDAO(Conexao).LocalizarFatura(IdNotaFiscal, "S");
                }
                conexao.Close();
            }
            catch (Exception Ex)
            {
                MessageBox.Show(" Erro :: " + Ex.Message);
                UteisForms.ArquivoLog(ArquivoMensagem, "caregaFatura : " + Ex.Message);
            }
        }

        /// <summary>
        /// Loads the note's transporter row into rmTransportador by note id on a separate
        /// connection. Errors are shown and logged.
        /// </summary>
        private static void CarregaTransportador(int IdNotaFiscal)
        {
            try
            {
                DB.ConexaoSql conexao = new DB.ConexaoSql();
                using (System.Data.SqlClient.SqlConnection Conexao = conexao.Open())
                {
                    rmTransportador = new DAO.NfSaidaTransportadorDao(Conexao).LocalizarRegistro(
                        new object[] { IdNotaFiscal });
                }
                conexao.Close();
            }
            catch (Exception Ex)
            {
                MessageBox.Show(" Erro :: " + Ex.Message);
                UteisForms.ArquivoLog(ArquivoMensagem, "CarregaTransportador : " + Ex.Message);
            }
        }

        /// <summary>
        /// Loads the outgoing note by id into rmNotaFiscal on a separate connection, not on the
        /// caller's transaction. Errors are shown and logged, and the field then keeps its earlier
        /// value.
        /// </summary>
        private static void DadosNotaFiscal(int IdNotaFiscal)
        {
            try
            {
                DB.ConexaoSql conexao = new DB.ConexaoSql();
                using (System.Data.SqlClient.SqlConnection Conexao = conexao.Open())
                {
                    rmNotaFiscal = new DAO.NfSaidaDAO(Conexao).LocalizarRegistro(new object[] { IdNotaFiscal });
                }
                conexao.Close();
            }
            catch (Exception Ex)
            {
                MessageBox.Show(" Erro :: " + Ex.Message);
                UteisForms.ArquivoLog(ArquivoMensagem, "DadosNotaFiscal : " + Ex.Message);
            }
        }

        /// <summary>
        /// Loads the person by id into rmDestinatario on a separate connection. DadosDoNFe and
        /// DadosDoDestinatario later read its document, address and contact members without null
        /// checks.
        /// </summary>
        private static void DadosDestinatario(int CodPessoa)
        {
            try
            {
                DB.ConexaoSql conexao = new DB.ConexaoSql();
                using (System.Data.SqlClient.SqlConnection Conexao = conexao.Open())
                {
                    rmDestinatario = new DAO.PessoaDAO(Conexao).LocalizarRegistro(new object[] { CodPessoa });
                }
                conexao.Close();
            }
            catch (Exception Ex)
            {
                MessageBox.Show(" Erro :: " + Ex.Message);
                UteisForms.ArquivoLog(ArquivoMensagem, "DadosDestinatario : " + Ex.Message);
            }
        }

        /// <summary>
        /// Loads one referenced-document record per note by note id, so at most one NFRef section
        /// is written.
        /// </summary>
        private static void caregaDocumentosReferenciados(int IdNotaFiscal)
        {
            try
            {
                DB.ConexaoSql conexao = new DB.ConexaoSql();
                using (System.Data.SqlClient.SqlConnection Conexao = conexao.Open())
                {
                    rmDocumentoRererenciado = new DAO.NfSaidaDocumentosReferenciadosDAO(Conexao).LocalizarRegistro(new object[] { IdNotaFiscal });
                }
                conexao.Close();
            }
            catch (Exception Ex)
            {
                MessageBox.Show(" Erro :: " + Ex.Message);
                UteisForms.ArquivoLog(ArquivoMensagem, "caregaDocumentosReferenciados : " + Ex.Message);
            }
        }

        #endregion

        #region MÉTODOS_RESPONSÁVEIS_PELA_TRANSMISSÃO_E_CRIAÇÃO_DO_ARQUIVO_E_PACOTES

        /// <summary>
        /// Transmits one note: clear the old files, load the note and recipient, write NFe.INI,
        /// send NFE.CriarEnviarNFe, then wait for and parse the reply as type E. On CStat 100, type
        /// E saves the key, receipt, protocol, XML and emission date through rmNfSaidaDAO inside
        /// Tran. The return value does not reflect the outcome; LeRetorno reports it with message
        /// boxes and database updates.
        /// </summary>
        public static bool TransmitirNfe(System.Data.SqlClient.SqlTransaction Tran,
            DAO.NfSaidaDAO rmNfSaidaDAO, DAO.NfSaidaPagamentoDAO rmNfSaidaPagamentoDAO,
            int IdNfSaida, string CRT, decimal AliquotaIcmsSimplesNacional, string NumeroNota)
        {
            // Removes the previous reply and NFe.INI, so neither a stale reply nor an earlier
            // invoice file can be picked up.
            ApagaArquivos();

            UteisForms.ArquivoLog(ArquivoMensagem, "TransmitirNfe : antes :DadosNotaFiscal");
            DadosNotaFiscal(IdNfSaida);
            UteisForms.ArquivoLog(ArquivoMensagem, "TransmitirNfe : apos :DadosNotaFiscal");

            // rmNotaFiscal.pessoa_id is read without a check. If DadosNotaFiscal failed on the
            // first call, rmNotaFiscal is still null and this line throws out of TransmitirNfe.
            DadosDestinatario(rmNotaFiscal.pessoa_id);
            UteisForms.ArquivoLog(ArquivoMensagem, "TransmitirNfe : apos :DadosDestinatario");

            // Errors from the item, tax and payment sections propagate from here, so ent.txt is
            // not written and no reply is awaited.
            CriarArquivoNfe(CRT, IdNfSaida, AliquotaIcmsSimplesNacional, rmNfSaidaPagamentoDAO, Tran);
            string ImprimeDanfe = "0";
            // Arguments are positional, so the local ImprimeDanfe value "0" lands in the Sincrono
            // parameter and ImprimeDanfe receives empty text. The command becomes
            // NFE.CriarEnviarNFe(<folder>\NFe.INI,1,,0,,,,).
            CriarEnviarNfe(CaminhoNfe, "1", "", ImprimeDanfe, "", "", "", "");

            // NumeroNota selects the [NFe<number>] section from which the key, the XML path and
            // the protocol are read.
            LeRetorno(0, NumeroNota, "E", Tran, rmNfSaidaDAO);

            return true;
        }

        /// <summary>
        /// Deletes sai.txt and NFe.INI, leaving CCe.ini and ent.txt alone. Errors are shown and
        /// swallowed.
        /// </summary>
        private static void ApagaArquivos()
        {
            try
            {
                if (File.Exists(ArquivoSai))
                {
                    File.Delete(ArquivoSai);
                }
                if (File.Exists(CaminhoNfe))
                {
                    File.Delete(CaminhoNfe);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes NFE.CriarEnviarNFe with the eight values in parameter order, joined by commas and
        /// unquoted. It catches nothing, so a failure to write ent.txt reaches TransmitirNfe's
        /// caller.
        /// </summary>
        private static void CriarEnviarNfe(string Caminho, string Lote, string ImprimeDanfe, string Sincrono,
            string Impressora, string MostrarPreview, string NumeroCopias, string ImprimirPdf)
        {
            using (fs = File.Create(ArquivoEnt))
            {
                string Comando = "";

                Comando = "NFE.CriarEnviarNFe(" + Caminho + "," + Lote + "," + ImprimeDanfe + "," + Sincrono + "," +
                    Impressora + "," + MostrarPreview + "," + NumeroCopias + "," + ImprimirPdf + ")";

                using (writer = new StreamWriter(fs))
                {
                    writer.WriteLine(Comando);
                    writer.Close();
                    writer.Dispose();
                }
            }
        }

        /// <summary>
        /// Opens NFe.INI on the shared static writer and has each section writer append to it in
        /// file order: identification, references, issuer, recipient, authorized XML, items, taxes,
        /// totals, transport, invoice, payments. Items, taxes and payments log and rethrow, which
        /// ends the file early. Transport and invoice catch, show and log their own errors, so the
        /// file goes on without those lines.
        /// </summary>
        private static bool CriarArquivoNfe(string CRT, int IdNotaFiscal, decimal AliquotaIcmsSimplesNacional,
            DAO.NfSaidaPagamentoDAO rmNfSaidaPagamentoDAO, System.Data.SqlClient.SqlTransaction Tran)
        {
            try
            {
                using (fs = File.Create(CaminhoNfe))
                {
                    using (writer = new StreamWriter(fs))
                    {
                        // DadosDoNFe must run before DadosDoDestinatario, because it sets
                        // indIEDest_E16a, which the recipient section writes.
                        DadosDoNFe();
                        DadosDocumentosReferenciados(IdNotaFiscal);
                        DadosDoEmitente(CRT);
                        DadosDoDestinatario();
                        AutXml();
                        DadosDoItem(IdNotaFiscal);
                        DadosImpostos(IdNotaFiscal, CRT, AliquotaIcmsSimplesNacional);
                        DadosTotalizadores();
                        DadosTransporte(IdNotaFiscal);
                        DadosFatura(IdNotaFiscal);
                        // Payments are read through the caller's DAO inside Tran, while the other
                        // sections open their own connections.
                        DadosPagamento(rmNfSaidaPagamentoDAO, Tran, rmNotaFiscal.nf_saida_id);
                    }
                }
                // The using above has already disposed writer, and calling Close and Dispose again
                // on a disposed StreamWriter does nothing further.
                writer.Close();
                writer.Dispose();
            }
            catch (Exception)
            {
                throw;
            }
            return true;
        }

        /// <summary>
        /// Writes the infNFe and Identificacao sections from rmNotaFiscal and the company settings.
        /// Along the way it sets indIEDest_E16a for the recipient section. Both rmNotaFiscal and
        /// rmDestinatario must already be loaded, since they are read without null checks.
        /// </summary>
        private static void DadosDoNFe()
        {
            string Finalidade = "";
            string idDest = "";
            string Versao = "";
            string motivoEntradaSaida = "";
            string indPresencial = "";

            // tpNF is 0 when the note's Tipo is E and 1 for any other value.
            if (rmNotaFiscal.Tipo == "E")
            {
                Finalidade = "0";
            }
            else
            {
                Finalidade = "1";
            }
			
                //4.0 : "4.0"; 3.1 : "3.10";
                if (UteisEmpresa.NFEVERSAOMANUAL == "pl_009")
                {
                    Versao = "4.0";
                }
                else
                {
                    Versao = "3.10";
                }

                // indPresencial is "0" for any setting other than pl_009 and stays empty for
                // pl_009. It is written below as indPag, so under version 4.0 that line carries no
                // value.
                if (UteisEmpresa.NFEVERSAOMANUAL != "pl_009")
                {
                    indPresencial = "0";
                }


            // idDest is 2 when the company's state differs from the note's state, and 1 when they
            // match.
            if (UteisEmpresa.Estado != rmNotaFiscal.Estado)
            {
                idDest = "2";
            }
            else
            {
                idDest = "1";
            }

            // Only the recipient's ie decides the final value, because the tests below always
            // overwrite this one. An empty ie gives 9, ISENTO gives 1 and then 9, and any other
            // text gives 1.
            if (rmDestinatario.DocumentoPessoa.cpfCnpj.Length >= 14)
            {
                indIEDest_E16a = "1";
            }

            if (rmDestinatario.DocumentoPessoa.ie == "")
            {
                indIEDest_E16a = "9";
            }
            else
            {
                indIEDest_E16a = "1";
            }
            if (rmDestinatario.DocumentoPessoa.ie == "ISENTO")
            {
                indIEDest_E16a = "9";
            }

            // indFinal is copied straight from the note record.
            motivoEntradaSaida = rmNotaFiscal.indFinal;

            string Data;
            // The date comes from the note, formatted by UteisForms.formataData. The time is the
            // current server time cut to its first eight characters, hh:mm:ss for a TimeSpan under
            // a day.
            Data = UteisForms.formataData(rmNotaFiscal.data_emissao.ToString()) + " " +
                UteisForms.HoraServidor().ToString().Substring(0, 8);

            // Random.Next excludes its upper bound, so cNF is an eight-digit number from 11111111
            // to 99999998. A new Random is created on each call.
            Random randNum = new Random();
            

            writer.WriteLine("[infNFe]");
            writer.WriteLine("versao=" + Versao);
            writer.WriteLine("");
            writer.WriteLine("[Identificacao]");

            writer.WriteLine("cNF=" + Convert.ToString(randNum.Next(11111111, 99999999)));
            writer.WriteLine("versao=" + Versao);
            writer.WriteLine("natOp=" + rmNotaFiscal.nome_natureza);
            writer.WriteLine("indPag=" + indPresencial);                                   
            writer.WriteLine("mod=55");                                                    
            writer.WriteLine("serie=" + rmNotaFiscal.serie);
            writer.WriteLine("nNF=" + rmNotaFiscal.numero_nota.ToString());                 
            writer.WriteLine("dhEmi=" + Data);                                             
            writer.WriteLine("dhSaiEnt=");                                                 
            writer.WriteLine("tpNF=" + Finalidade);                                        
            writer.WriteLine("idDest=" + idDest);                                          
            writer.WriteLine("tpAmb=" + UteisEmpresa.NFEAMBIENTE);                           
            writer.WriteLine("tpImp=1");                                                    
            writer.WriteLine("tpEmis=" + POJOS.ConfiguracaoSistema.TipoEmissaoNFe);         
            writer.WriteLine("finNFe=" + rmNotaFiscal.finNFe);                              
            writer.WriteLine("indFinal=" + motivoEntradaSaida);                             
            writer.WriteLine("indPres=9");
            writer.WriteLine("procEmi=0");                                                 
            writer.WriteLine("verProc=ACBrNFe");                                           
            writer.WriteLine("dhCont=0");                                                  
            writer.WriteLine("xJust=");                                                     
            writer.WriteLine("");
            writer.WriteLine("");
        }

        private static void DadosDocumentosReferenciados(int IdNotaFiscal)
        {
            caregaDocumentosReferenciados(IdNotaFiscal);

            // A null record means no referenced document, so the NFRef001 section is left out
            // entirely.
            if (rmDocumentoRererenciado != null)
            {
                writer.WriteLine("[NFRef001]");

                // Models 55 and 65 are referenced by access key. An empty model writes cUF, AAMM,
                // CNPJCPF, Serie and nNF instead. Any other model leaves NFRef001 with no keys,
                // followed by its blank line.
                if (rmDocumentoRererenciado.mod == "55" || rmDocumentoRererenciado.mod == "65")
                {
                    writer.WriteLine("refNFe=" + rmDocumentoRererenciado.refNFe);
                    writer.WriteLine("Tipo=NFE");
                }
                else if (rmDocumentoRererenciado.mod == "")
                {
                    writer.WriteLine("cUF=" + rmDocumentoRererenciado.UF);
                    writer.WriteLine("AAMM=" + rmDocumentoRererenciado.AAMM);
                    writer.WriteLine("CNPJCPF=" + rmDocumentoRererenciado.CNPJ);
                    writer.WriteLine("Serie=" + rmDocumentoRererenciado.serie);
                    writer.WriteLine("nNF=" + rmDocumentoRererenciado.nNF.ToString());
                }

                writer.WriteLine("");
            }
        }
        /// <summary>
        /// Writes the Emitente section from UteisEmpresa. Free-text fields go through
        /// UteisForms.removeCaracteresEspeciais, while IE, number, complement, CEP and codes are
        /// written as stored.
        /// </summary>
        private static void DadosDoEmitente(string CRT)
        {
            // For finNFe 4 with CRT 1, the issuer is written with CRT 3. DadosImpostos applies the
            // same rule, so the tax sections agree with it.
            if (rmNotaFiscal.finNFe == "4" && CRT == "1")
            {
                CRT = "3";
            }

            writer.WriteLine("[Emitente]");
            writer.WriteLine("CRT=" + CRT);
            writer.WriteLine("CNPJCPF=" + UteisEmpresa.Cnpj);
            writer.WriteLine("xNome=" + UteisForms.removeCaracteresEspeciais(UteisEmpresa.RazaoSocial));
            writer.WriteLine("xFant=" + UteisForms.removeCaracteresEspeciais(UteisEmpresa.NomeEmpresa));
            writer.WriteLine("IE=" + UteisEmpresa.Ie);                                                            
            writer.WriteLine("IEST=");                                                                          
            writer.WriteLine("IM=");                                                                            
            writer.WriteLine("CNAE=");                                                                          
            writer.WriteLine("xLgr=" + UteisForms.removeCaracteresEspeciais(UteisEmpresa.Logradouro));                    
            writer.WriteLine("nro=" + UteisEmpresa.Numero);                                                          
            writer.WriteLine("xCpl=" + UteisEmpresa.complemento);                                                      
            writer.WriteLine("xBairro=" + UteisForms.removeCaracteresEspeciais(UteisEmpresa.Bairro));                      
            writer.WriteLine("cMun=" + UteisEmpresa.CodIbge);                                                       
            writer.WriteLine("xMun=" + UteisForms.removeCaracteresEspeciais(UteisEmpresa.Cidade));                        
            writer.WriteLine("cUF=" + UteisEmpresa.CodigoUf.ToString());
            writer.WriteLine("UF=" + UteisEmpresa.Estado);                                                           
            writer.WriteLine("CEP=" + UteisEmpresa.Cep);                                                             
            writer.WriteLine("cPais=1058");                                                                    
            writer.WriteLine("xPais=BRASIL");                                                                 
            writer.WriteLine("Fone=" + UteisForms.removeCaracteresEspeciais(UteisEmpresa.Telefone));                     
            writer.WriteLine("cMunFG=");                                                                                                                  
            writer.WriteLine("");
        }

        /// <summary>
        /// Writes the Destinatario section from rmDestinatario and the indIEDest value that
        /// DadosDoNFe prepared.
        /// </summary>
        private static void DadosDoDestinatario()
        {
            string ie = "";
            string cpfCnpj = "";
            string Xnome = "";

            cpfCnpj = rmDestinatario.DocumentoPessoa.cpfCnpj;
            // The eleven-character all-zero document is written as an empty CNPJCPF.
            if (cpfCnpj == "00000000000")
            {
                cpfCnpj = "";
            }

            // An ISENTO registration is written as an empty IE. Any other value, empty included,
            // is copied as it is.
            if (rmDestinatario.DocumentoPessoa.ie != "ISENTO")
            {
                ie = rmDestinatario.DocumentoPessoa.ie;
            }

            // Only setting "1" writes the recipient's real name. Any other setting writes a fixed
            // homologation text in its place, exactly as the literal reads.
            if (UteisEmpresa.NFEAMBIENTE == "1")
            {
                Xnome = UteisForms.removeCaracteresEspeciais(rmDestinatario.razao_social);
            }
            else
            {
                Xnome = "xNome_E04 = NF-E EMITIDA EM AMBIENTE DE HOMOLOGACAO - SEM VALOR FISCAL";
            }

            writer.WriteLine("[Destinatario]");
            writer.WriteLine("idEstrangeiro=");                                                           
            writer.WriteLine("CNPJCPF=" + cpfCnpj);                                                          
            writer.WriteLine("xNome=" + Xnome);                                                              
            writer.WriteLine("indIEDest=" + indIEDest_E16a);  //1-Contribuinte, 2-Isento, 9-Não Contribuinte
            writer.WriteLine("IE=" + ie);                                                                    
            writer.WriteLine("ISUF=");                                                                       
            writer.WriteLine("Email=");                                                                      
            writer.WriteLine("xLgr=" + UteisForms.removeCaracteresEspeciais(rmDestinatario.EnderecoPessoa.logradouro));                    
            writer.WriteLine("nro=" + rmDestinatario.EnderecoPessoa.numero);                                                        
            writer.WriteLine("xCpl=" + UteisForms.removeCaracteresEspeciais(rmDestinatario.EnderecoPessoa.complemento));                      
            writer.WriteLine("xBairro=" + UteisForms.removeCaracteresEspeciais(rmDestinatario.EnderecoPessoa.bairro));                      
            writer.WriteLine("cMun=" + rmDestinatario.EnderecoPessoa.codibge);                                                      
            writer.WriteLine("xMun=" + UteisForms.removeCaracteresEspeciais(rmDestinatario.EnderecoPessoa.Cidade));                        
            writer.WriteLine("UF=" + rmDestinatario.EnderecoPessoa.Estado);                                                          
            writer.WriteLine("CEP=" + rmDestinatario.EnderecoPessoa.cep);                                                            
            writer.WriteLine("cPais=1058");                                                                   
            writer.WriteLine("xPais=BRASIL");                                                                
            writer.WriteLine("Fone=" + UteisForms.removeCaracteresEspeciais(rmDestinatario.ContatoPessoa.telefone_celular));                    
            writer.WriteLine("");
        }

        /// <summary>
        /// Always writes a single autXML001 section whose CNPJ is a fixed literal, independent of
        /// the note.
        /// </summary>
        private static void AutXml()
        {
            writer.WriteLine("[autXML001]");
            writer.WriteLine("CNPJ=12345678000100");
            writer.WriteLine("");
        }

        /// <summary>
        /// Reads the note's items ordered by numero_item and writes one [ProdutoNNN] section per
        /// item, numbered from 001. DadosImpostos runs the same query and numbering, so the Nth
        /// ICMS section belongs to the Nth product only while both queries return the same rows.
        /// Errors are logged and rethrown, which ends CriarArquivoNfe.
        /// </summary>
        private static void DadosDoItem(int IdNotaFiscal)
        {
            string CodCompleto = "";
            string CodDestino = "";
            int ContaRegistros = 1;
            try
            {
                DB.ConexaoSql conexao = new DB.ConexaoSql();
                using (System.Data.SqlClient.SqlConnection Conexao = conexao.Open())
                {
                    List<POJOS.NfSaidaItens> rmList = new DAO.NfSaidaItensDAO(Conexao).TodosRegistros(" WHERE NS.nf_saida_id = " + IdNotaFiscal.ToString() + " ORDER BY NS.numero_item ").ToList();
                    foreach (POJOS.NfSaidaItens rm in rmList)
                    {
                        string CodBarras = "";
                        string CodigoEan = "";
                        string CodigoItem = "";
                        CodDestino = rm.cfop;
                        bool valid = true;

                        // A 13-character EAN is taken as it is.
                        if (rm.EAN.Length == 13)
                        {
                            CodigoEan = rm.EAN;
                        }

                        // From 14 characters up, a leading 0 is dropped and the next 13 characters
                        // are kept; for example, 0 followed by 13 digits gives those 13 digits. A
                        // longer code with another first character is marked invalid. Lengths
                        // under 13 leave CodigoEan empty before the check below.
                        if (rm.EAN.Length >= 14)
                        {
                            if (rm.EAN.Substring(0, 1) == "0")
                            {
                                CodigoEan = rm.EAN.Substring(1, 13);
                            }
                            else
                            {
                                CodigoEan = rm.EAN;
                                valid = false;
                            }
                        }

                        if (valid == false)
                        {
                            CodBarras = "";
                        }
                        else
                        {
                            // The code is used as a barcode only when UteisNfe.verificaDigito
                            // accepts it. Otherwise CodBarras stays empty.
                            if (UteisNfe.verificaDigito(CodigoEan))
                            {
                                CodBarras = CodigoEan;
                            }
                        }

                        // Without an accepted barcode, the product id becomes cProd, and both cEAN
                        // and cEANTrib are written as SEM GTIN.
                        if (CodBarras != "")
                        {
                            CodigoItem = CodBarras;
                        }
                        else
                        {
                            CodigoItem = rm.produto_id.ToString();
                        }
                        if (CodBarras == "")
                        {
                            CodBarras = "SEM GTIN";
                        }

                        // PadLeft(3, '0') gives 001, 002 and so on. From the 1000th item on, the
                        // number simply grows to four digits.
                        CodCompleto = "[Produto" + ContaRegistros.ToString().PadLeft(3, '0') + "]";
                        writer.WriteLine(CodCompleto);
                        writer.WriteLine("cProd=" + CodigoItem);
                        writer.WriteLine("cEAN=" + CodBarras);
                        writer.WriteLine("cEANTrib=" + CodBarras);                                                       
                        writer.WriteLine("xProd=" + UteisForms.removeCaracteresEspeciais(rm.NomeProduto));                                    
                        writer.WriteLine("NCM=" + rm.Ncm);                                                                   
                        writer.WriteLine("CEST=" + rm.Cest);                                                                

                        writer.WriteLine("EXTIPI=");                                                                     
                        writer.WriteLine("CFOP=" + CodDestino);                                                          
                        writer.WriteLine("uCom=" + rm.Unidade);                                                           
                        // Numbers are turned into text with ToString under the current culture,
                        // then passed to UteisNfe.trocaCaracter with "," and "." before being
                        // written.
                        writer.WriteLine("qCom=" + UteisNfe.trocaCaracter(rm.quantidade.ToString(), ",", "."));                       
                        writer.WriteLine("vUnCom=" + UteisNfe.trocaCaracter(rm.preco_venda.ToString(), ",", "."));                    
                        writer.WriteLine("vProd=" + UteisNfe.trocaCaracter(rm.valor_total.ToString(), ",", "."));                     
                        writer.WriteLine("uTrib=" + rm.Unidade);                                                          
                        writer.WriteLine("qTrib=" + UteisNfe.trocaCaracter(rm.quantidade.ToString(), ",", "."));                      
                        writer.WriteLine("vUnTrib=" + UteisNfe.trocaCaracter(rm.preco_venda.ToString(), ",", "."));                   
                        writer.WriteLine("vFrete=" + UteisNfe.trocaCaracter(rm.valor_frete.ToString(), ",", "."));                    
                        writer.WriteLine("vSeg=" + UteisNfe.trocaCaracter(rm.valor_seguro.ToString(), ",", "."));                     
                        writer.WriteLine("vDesc=" + UteisNfe.trocaCaracter(rm.valor_desconto.ToString(), ",", "."));                  
                        writer.WriteLine("vOutro=" + UteisNfe.trocaCaracter(rm.valor_despesas.ToString(), ",", "."));                 
                        writer.WriteLine("indTot=1");                                                                      
                        writer.WriteLine("xPed=");                                                                      
                        writer.WriteLine("nItemPed=");                                                                   
                        writer.WriteLine("nFCI=");                                                                      
                        writer.WriteLine("nRECOPI=");                                                                   
                        writer.WriteLine("pDevol=");                                                                    
                        writer.WriteLine("vTotTrib=");                                                                  
                        writer.WriteLine("infAdProd=");                                                                 
                        writer.WriteLine("indEscala=");                                                                 
                        writer.WriteLine("CNPJFab=");                                                                   
                        writer.WriteLine("cBenef=");
                        writer.WriteLine("");
                        ContaRegistros++;
                    }
                }
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(ArquivoMensagem, "DadosDoItem : " + ex.Message);
                // throw ex rethrows the same exception with its stack trace restarting here. The
                // message has already gone to the log.
                throw ex;
            }
        }

        /// <summary>
        /// Writes the Transportador section and, when a transporter person is found, a single
        /// Volume001 section. Lookup errors are shown and logged, and the file continues.
        /// </summary>
        private static void DadosTransporte(int IdNotaFiscal)
        {
            writer.WriteLine("[Transportador]");
            writer.WriteLine("modFrete=" + rmNotaFiscal.tipo_frete);
            // The header and modFrete are written before the lookup, so they appear even when no
            // transporter is found or the lookup fails.
            CarregaTransportador(IdNotaFiscal);

            try
            {
                DB.ConexaoSql conexao = new DB.ConexaoSql();
                using (System.Data.SqlClient.SqlConnection Conexao = conexao.Open())
                {
                    DAO.PessoaDAO rmPessoaDAO = new DAO.PessoaDAO(Conexao);
                    POJOS.Pessoa rmPessoa = null;
                    // Details need both the transporter row and its Pessoa record. If either is
                    // missing, the section keeps only modFrete.
                    if (rmTransportador != null)
                    {
                        rmPessoa = rmPessoaDAO.LocalizarRegistro(new object[] { rmTransportador.transportador_id });
                        if (rmPessoa != null)
                        {
                            writer.WriteLine("CNPJCPF=" + rmPessoa.DocumentoPessoa.cpfCnpj);
                            writer.WriteLine("xNome=" + rmPessoa.nome_pessoa);
                            writer.WriteLine("IE=" + rmPessoa.DocumentoPessoa.ie);
                            writer.WriteLine("xEnder=" + rmPessoa.EnderecoPessoa.logradouro);
                            writer.WriteLine("xMun=" + rmPessoa.EnderecoPessoa.Cidade);
                            writer.WriteLine("UF=" + rmPessoa.EnderecoPessoa.Estado);
                            writer.WriteLine("vServ=0");
                            writer.WriteLine("vBCRet=0");
                            writer.WriteLine("pICMSRet=0");
                            writer.WriteLine("vICMSRet=0");
                            writer.WriteLine("vBCRet=0");
                            writer.WriteLine("pICMSRet=0");
                            writer.WriteLine("CFOP=");
                            writer.WriteLine("cMunFG=");
                            writer.WriteLine("Placa=" + rmTransportador.placa);
                            writer.WriteLine("UFPlaca=" + rmTransportador.uf_placa);                                           
                            writer.WriteLine("RNTC=");
                            writer.WriteLine("vagao=");
                            writer.WriteLine("balsa=");
                            writer.WriteLine("");
                            writer.WriteLine("[Volume001]");
                            writer.WriteLine("qVol=" + rmTransportador.vol.ToString());
                            writer.WriteLine("Marca=" + rmTransportador.marca);
                            writer.WriteLine("nVol="+ rmTransportador.vol.ToString());
                            // Weights are formatted as ####0.000, so 12.5 becomes 12.500 in a
                            // dot-decimal culture or 12,500 in a comma-decimal one, before
                            // trocaCaracter is applied.
                            writer.WriteLine("pesoL=" + UteisNfe.trocaCaracter(rmTransportador.peso_liquido.ToString("####0.000"), ",", "."));
                            writer.WriteLine("pesoB=" + UteisNfe.trocaCaracter(rmTransportador.peso_bruto.ToString("####0.000"), ",", "."));
                        }
                        conexao.Close();
                    }
                }
                // Ends the section, or the Volume001 section when one was written, with a blank
                // line.
                writer.WriteLine("");
            }
            catch (Exception Ex)
            {
                MessageBox.Show(" Erro :: " + Ex.Message);
                UteisForms.ArquivoLog(ArquivoMensagem, "DadosTransporte : " + Ex.Message);
            }
        }

        /// <summary>
        /// Writes, per item in numero_item order, an ICMS section numbered like the products. It
        /// may follow it with a destination-state section and an IPI section, and always writes PIS
        /// and COFINS sections. The CRT passed in decides between CSOSN output and the regime that
        /// writes CST-based PIS and COFINS. Errors are logged and rethrown.
        /// </summary>
        private static void DadosImpostos(int IdNotaFiscal, string CRT, decimal AliquotaIcmsSimplesNacional)
        {
            string CFOP = "";
            string CST = "";
            string icm = "";
            decimal basecalculo;
            int ContaRegistros = 1;

            try
            {
                DB.ConexaoSql conexao = new DB.ConexaoSql();
                using (System.Data.SqlClient.SqlConnection Conexao = conexao.Open())
                {
                    List<POJOS.NfSaidaItens> rmList = new DAO.NfSaidaItensDAO(Conexao).TodosRegistros(" WHERE NS.nf_saida_id = " + IdNotaFiscal.ToString() + " ORDER BY NS.numero_item ").ToList();
                    foreach (POJOS.NfSaidaItens rm in rmList)
                    {
                        icm = "[ICMS" + ContaRegistros.ToString().PadLeft(3, '0') + "]";
                        writer.WriteLine(icm);
                        string CstPisCofins ="";
                        decimal AliquotaCofins;
                        AliquotaCofins = 0;
                        CstPisCofins = rm.cst_pis_cofins;
                        AliquotaCofins = rm.aliquota_cofins;
                        CFOP = rm.cfop;
                        CST = rm.cst;

                        // The override changes the parameter on the first item and so holds for
                        // all later items. It follows the same rule DadosDoEmitente used for the
                        // issuer.
                        if (rmNotaFiscal.finNFe == "4" && CRT == "1")
                        {
                            CRT = "3";
                        }

                        // With CRT 3, only the [ICMSnnn] header is written, with no keys under it.
                        // Otherwise the item's CST picks the CSOSN: 040 gives 400, 041 gives 300,
                        // 060 gives 500, 010 gives 202, and 090 gives 900 with the item's base,
                        // rate and value. Any other CST gives 101 with a credit when the rate
                        // passed in is above zero, or 102 when it is not.
                        if (CRT != "3")
                        {
                            if (CST == "040")
                            {
                                writer.WriteLine("CSOSN=400");
                                writer.WriteLine("pCredSN=");
                                writer.WriteLine("vCredICMSSN=");
                                writer.WriteLine("");
                            }
                            else if (CST == "041")
                            {
                                writer.WriteLine("CSOSN=300");
                                writer.WriteLine("pCredSN=");
                                writer.WriteLine("vCredICMSSN=");
                                writer.WriteLine("");
                            }
                            else if (CST == "060")
                            {
                                writer.WriteLine("CSOSN=500");
                                writer.WriteLine("pCredSN=");
                                writer.WriteLine("vCredICMSSN=");
                                writer.WriteLine("");
                            }
                            else if (CST == "010")
                            {
                                writer.WriteLine("CSOSN=202");
                                writer.WriteLine("pCredSN=");
                                writer.WriteLine("vCredICMSSN=");
                                writer.WriteLine("");
                            }
                            else if (CST == "090")
                            {
                                {
                                    writer.WriteLine("CSOSN=900");
                                    writer.WriteLine("modBC=3");
                                    writer.WriteLine("pRedBC=");
                                    writer.WriteLine("vBC=" + UteisNfe.trocaCaracter(rm.base_calc_icms.ToString(), ",", "."));
                                    writer.WriteLine("pICMS=" + UteisNfe.trocaCaracter(rm.aliquota_icms_debito.ToString(), ",", "."));
                                    writer.WriteLine("vICMS=" + UteisNfe.trocaCaracter(rm.valor_icms.ToString(), ",", "."));
                                    writer.WriteLine("modBCST=");
                                    writer.WriteLine("pMVAST=");
                                    writer.WriteLine("pRedBCST=");
                                    writer.WriteLine("vBCST=");
                                    writer.WriteLine("pICMSST=");
                                    writer.WriteLine("vICMSST=");
                                    writer.WriteLine("pCredSN=");
                                    writer.WriteLine("vCredICMSSN=");
                                    writer.WriteLine("");
                                }
                            }
                            else if (AliquotaIcmsSimplesNacional > 0)
                            {
                                { 
                                    // The credit is the rate times the ICMS base over 100, so 2.5
                                    // on a base of 1000 gives 25.00. Math.Round with two places
                                    // rounds halves to even, so 0.125 becomes 0.12.
                                    basecalculo = rm.base_calc_icms;
                                    decimal vCredICMSSN = Convert.ToDecimal((AliquotaIcmsSimplesNacional * basecalculo) / 100);
                                    vCredICMSSN = Math.Round(vCredICMSSN, 2);

                                    writer.WriteLine("CSOSN=101");
                                    writer.WriteLine("modBC=3");
                                    writer.WriteLine("pRedBC=");
                                    writer.WriteLine("vBC=" + UteisNfe.trocaCaracter(rm.base_calc_icms.ToString(), ",", "."));
                                    writer.WriteLine("pICMS=" + UteisNfe.trocaCaracter(rm.aliquota_icms_debito.ToString(), ",", "."));
                                    writer.WriteLine("vICMS=" + UteisNfe.trocaCaracter(rm.valor_icms.ToString(), ",", "."));
                                    writer.WriteLine("modBCST=4");
                                    writer.WriteLine("pMVAST=");
                                    writer.WriteLine("pRedBCST=");
                                    writer.WriteLine("vBCST=");
                                    writer.WriteLine("pICMSST=");
                                    writer.WriteLine("vICMSST=");
                                    writer.WriteLine("pCredSN=" + UteisNfe.trocaCaracter(AliquotaIcmsSimplesNacional.ToString(), ",", "."));
                                    writer.WriteLine("vCredICMSSN=" + UteisNfe.trocaCaracter(vCredICMSSN.ToString(), ",", "."));
                                    writer.WriteLine("");
                                }
                            }
                            else
                            {
                                {
                                    // With no rate, the credit stays 0 and pCredSN receives the
                                    // zero rate passed in.
                                    decimal vCredICMSSN = 0;
                                    vCredICMSSN = Math.Round(vCredICMSSN, 2);


                                    writer.WriteLine("CSOSN=102");
                                    writer.WriteLine("modBC=3");
                                    writer.WriteLine("pRedBC=");
                                    writer.WriteLine("vBC=" + UteisNfe.trocaCaracter(rm.base_calc_icms.ToString(), ",", "."));
                                    writer.WriteLine("pICMS=" + UteisNfe.trocaCaracter(rm.aliquota_icms_debito.ToString(), ",", "."));
                                    writer.WriteLine("vICMS=" + UteisNfe.trocaCaracter(rm.valor_icms.ToString(), ",", "."));
                                    writer.WriteLine("modBCST=4");
                                    writer.WriteLine("pMVAST=");
                                    writer.WriteLine("pRedBCST=");
                                    writer.WriteLine("vBCST=");
                                    writer.WriteLine("pICMSST=");
                                    writer.WriteLine("vICMSST=");
                                    writer.WriteLine("pCredSN=" + UteisNfe.trocaCaracter(AliquotaIcmsSimplesNacional.ToString(), ",", "."));
                                    writer.WriteLine("vCredICMSSN=" + UteisNfe.trocaCaracter(vCredICMSSN.ToString(), ",", "."));
                                    writer.WriteLine("");
                                }
                            }
                        }

                        // Written only when all four values are above zero. pICMSInter and
                        // pICMSInterPart both carry aliquota_icms_debito rounded to two places,
                        // and both destination bases use the item's base_calc_icms.
                        if (rm.aliquota_FCP > 0 && rm.pICMSInterPart > 0 && rm.vFCPUFDest > 0 && rm.aliquota_icms_debito > 0)
                        {
                            writer.WriteLine("[ICMSUFDEST001]");
                            writer.WriteLine("pICMSUFDest=" + UteisNfe.trocaCaracter(rm.aliquota_icms_dest.ToString(), ",", "."));
                            writer.WriteLine("pICMSInter=" + UteisNfe.trocaCaracter(Math.Round(rm.aliquota_icms_debito, 2).ToString(), ",", "."));                               
                            writer.WriteLine("pICMSInterPart=" + UteisNfe.trocaCaracter(Math.Round(rm.aliquota_icms_debito, 2).ToString(), ",", "."));                            
                            writer.WriteLine("vICMSUFDest=" + UteisNfe.trocaCaracter(rm.valor_icms_dest.ToString(), ",", "."));                                          
                            writer.WriteLine("vICMSUFRemet=" + UteisNfe.trocaCaracter(rm.valor_icms_rem.ToString(), ",", "."));                                          
                            writer.WriteLine("pFCPUFDest=" + UteisNfe.trocaCaracter(rm.aliquota_FCP.ToString(), ",", "."));                                             
                            writer.WriteLine("vFCPUFDest=" + UteisNfe.trocaCaracter(rm.vFCPUFDest.ToString(), ",", "."));                                 
                            writer.WriteLine("vBCFCPUFDest=" + UteisNfe.trocaCaracter(rm.base_calc_icms.ToString(), ",", "."));                                        
                            writer.WriteLine("vBCUFDest=" + UteisNfe.trocaCaracter(rm.base_calc_icms.ToString(), ",", "."));                                             
                            writer.WriteLine("");
                        }

                        // A CFOP whose first digit is neither 1 nor 2 gets an IPI section: 5102
                        // does and 1102 does not. An empty CFOP throws here and ends the file
                        // through the catch.
                        if (CFOP.Substring(0, 1) != "1" && CFOP.Substring(0, 1) != "2")
                        {
                            writer.WriteLine("[IPI001]");
                            writer.WriteLine("CST=99");                                                                    
                            writer.WriteLine("clEnq=");                                                                   
                            writer.WriteLine("CNPJProd=");                                                               
                            writer.WriteLine("cSelo=");                                                                   
                            writer.WriteLine("qSelo=");                                                                  
                            writer.WriteLine("cEnq=999");                                                                   
                            writer.WriteLine("vBC=");                                                                    
                            writer.WriteLine("qUnid=1.0000");                                                              
                            // vUnid takes the IPI value with default formatting, while vIPI uses
                            // the N2 format of the same value.
                            writer.WriteLine("vUnid=" + UteisNfe.trocaCaracter(rm.valor_ipi.ToString(), ",", "."));        
                            writer.WriteLine("pIPI=");                                                                  
                            writer.WriteLine("vIPI=" + UteisNfe.trocaCaracter(rm.valor_ipi.ToString("N2"), ",", "."));   
                            writer.WriteLine("");
                        }

                        // Any CRT other than 3 writes PIS and COFINS with CST 07 and empty values.
                        // With CRT 3, an item whose cst_pis_cofins is 01 and whose COFINS rate is
                        // above zero gets full sections. Every other CRT 3 item gets CST 08 with
                        // no values.
                        if (CRT != "3")
                        {
                            writer.WriteLine("[PIS001]");
                            writer.WriteLine("CST=07");                                                                       
                            writer.WriteLine("vBC="); ;                                                                      
                            writer.WriteLine("pPIS=");                                                                       
                            writer.WriteLine("qBCProd=");                                                                     
                            writer.WriteLine("vAliqProd=");                                                                   
                            writer.WriteLine("vPIS=");                                                                        
                            writer.WriteLine("");

                            writer.WriteLine("[COFINS001]");                                                                  
                            writer.WriteLine("CST=07");                                                                       
                            writer.WriteLine("vBC=");                                                                        
                            writer.WriteLine("pCOFINS=");                                                                     
                            writer.WriteLine("qBCProd=");                                                                     
                            writer.WriteLine("vAliqProd=");                                                                   
                            writer.WriteLine("vCOFINS=");                                                                    
                            writer.WriteLine("");
                        }                             
                        else if (CstPisCofins == "01")                                     
                        {
                            if (AliquotaCofins > 0)
                            {
                                writer.WriteLine("[PIS001]");
                                writer.WriteLine("CST=" + CstPisCofins);
                                writer.WriteLine("vBC=" + UteisNfe.trocaCaracter(rm.base_pis.ToString(), ",", "."));
                                writer.WriteLine("pPIS=" + UteisNfe.trocaCaracter(rm.aliquota_pis.ToString(), ",", "."));
                                writer.WriteLine("qBCProd=");
                                writer.WriteLine("vAliqProd=");
                                writer.WriteLine("vPIS=" + UteisNfe.trocaCaracter(rm.valor_pis.ToString(), ",", "."));                   
                                writer.WriteLine("");

                                writer.WriteLine("[COFINS001]");
                                writer.WriteLine("CST=" + CstPisCofins);
                                writer.WriteLine("vBC=" + UteisNfe.trocaCaracter(rm.base_cofins.ToString(), ",", "."));
                                writer.WriteLine("pCOFINS=" + UteisNfe.trocaCaracter(AliquotaCofins.ToString(), ",", "."));
                                writer.WriteLine("qBCProd=");                                                                     
                                writer.WriteLine("vAliqProd=");                                                                   
                                writer.WriteLine("vCOFINS=" + UteisNfe.trocaCaracter(rm.valor_pis.ToString(), ",", "."));                   
                                writer.WriteLine("");
                            }
                            else
                            {
                                writer.WriteLine("[PIS001]");                                                                     
                                writer.WriteLine("CST=08");                                                                       
                                writer.WriteLine("");

                                writer.WriteLine("[COFINS001]");                                                                  
                                writer.WriteLine("CST=08");                                                                      
                                writer.WriteLine("");
                            }
                        }
                        else
                        {
                            writer.WriteLine("[PIS001]");                                                                     
                            writer.WriteLine("CST=08");                                                                       
                            writer.WriteLine("");

                            writer.WriteLine("[COFINS001]");                                                                  
                            writer.WriteLine("CST=08");                                                                       
                            writer.WriteLine("");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(ArquivoMensagem, "DadosDoItem : " + ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Writes the Total section straight from the totals stored on the note header, not summed
        /// from the items. vICMSDeson, vFCP, vFCPST, vFCPSTRet and vIPIDevol are fixed at 0.00, and
        /// vTotTrib is left empty.
        /// </summary>
        private static void DadosTotalizadores()
        {
            writer.WriteLine("[Total]");
            writer.WriteLine("vBC=" + UteisNfe.trocaCaracter(rmNotaFiscal.base_icms.ToString(), ",", "."));
            writer.WriteLine("vICMS=" + UteisNfe.trocaCaracter(rmNotaFiscal.valor_icms.ToString(), ",", "."));
            writer.WriteLine("vICMSDeson=0.00");
            writer.WriteLine("vBCST=" + UteisNfe.trocaCaracter(rmNotaFiscal.base_icms_st.ToString(), ",", "."));
            writer.WriteLine("vST=" + UteisNfe.trocaCaracter(rmNotaFiscal.valor_icms_st.ToString(), ",", "."));
            writer.WriteLine("vProd=" + UteisNfe.trocaCaracter(rmNotaFiscal.valor_produtos.ToString(), ",", "."));
            writer.WriteLine("vFrete=" + UteisNfe.trocaCaracter(rmNotaFiscal.valor_frete.ToString(), ",", "."));
            writer.WriteLine("vSeg=" + UteisNfe.trocaCaracter(rmNotaFiscal.valor_seguro.ToString(), ",", "."));
            writer.WriteLine("vDesc=" + UteisNfe.trocaCaracter(rmNotaFiscal.valor_desconto.ToString(), ",", "."));
            writer.WriteLine("vII=" + UteisNfe.trocaCaracter(rmNotaFiscal.valor_iss.ToString(), ",", "."));
            writer.WriteLine("vIPI=" + UteisNfe.trocaCaracter(rmNotaFiscal.valor_ipi.ToString(), ",", "."));
            writer.WriteLine("vPIS=" + UteisNfe.trocaCaracter(rmNotaFiscal.valor_pis.ToString(), ",", "."));
            writer.WriteLine("vCOFINS=" + UteisNfe.trocaCaracter(rmNotaFiscal.valor_cofins.ToString(), ",", "."));
            writer.WriteLine("vOutro=" + UteisNfe.trocaCaracter(rmNotaFiscal.valor_despesas.ToString(), ",", "."));
            writer.WriteLine("vNF=" + UteisNfe.trocaCaracter(rmNotaFiscal.valor_nf.ToString(), ",", "."));
            writer.WriteLine("vTotTrib=");                                                                  
            writer.WriteLine("vFCP=0.00");                                                                   
            writer.WriteLine("vFCPST=0.00");                                                              
            writer.WriteLine("vFCPSTRet=0.00");                                                            
            writer.WriteLine("vIPIDevol=0.00");                                                               
            writer.WriteLine("");
        }

        /// <summary>
        /// Writes the Fatura section when the receivable record has parcels, then one Duplicata
        /// section per receivable installment read for the note. Errors are shown and logged, and
        /// the file continues without the remaining lines.
        /// </summary>
        private static void DadosFatura(int IdNotaFiscal)
        {
            caregaFatura(IdNotaFiscal);
            try
            {
                DB.ConexaoSql conexao = new DB.ConexaoSql();
                using (System.Data.SqlClient.SqlConnection Conexao = conexao.Open())
                {
                    // A missing receivable record skips both the Fatura and the Duplicata
                    // sections.
                    if (rmFatura != null)
                    {
                        if (rmFatura.Parcelas > 0)
                        {
                            writer.WriteLine("[Fatura]");
                            // nFat is the note number, and both vOrig and vLiq carry the note's
                            // total valor_nf.
                            writer.WriteLine("nFat=" + rmNotaFiscal.numero_nota.ToString());
                            writer.WriteLine("vOrig=" + UteisNfe.trocaCaracter(rmNotaFiscal.valor_nf.ToString(), ",", "."));
                            writer.WriteLine("vDesc=0.000");
                            writer.WriteLine("vLiq=" + UteisNfe.trocaCaracter(rmNotaFiscal.valor_nf.ToString(), ",", "."));
                            writer.WriteLine("");
                        }
                        DAO.ContaPagarReceberDAO rmContaPagarReceberDAO = new DAO.ContaPagarReceberDAO(Conexao);
                        // The installment list is read whenever the receivable record exists, even
                        // with zero parcels, so Duplicata sections can appear without a Fatura
                        // section.
                        List<POJOS.ContaPagarReceber> ContaReceber = rmContaPagarReceberDAO.FaturaNfe(IdNotaFiscal, "S").ToList();
                        int I = 0;
                        foreach (POJOS.ContaPagarReceber Rm in ContaReceber)
                        {
                            I = I + 1;
                            string Contagem;
                            Contagem = "[Duplicata" + I.ToString().PadLeft(3, '0') + "]";
                            writer.WriteLine(Contagem);
                            // nDup repeats the section counter (001, 002, ...). dVenc goes through
                            // UteisNfe.FormataData, and vDup through UteisNfe.Arredonda with 2
                            // before trocaCaracter.
                            writer.WriteLine("nDup=" + I.ToString().PadLeft(3, '0'));
                            writer.WriteLine("dVenc=" + UteisNfe.FormataData(Rm.data_vencimento.ToString()));
                            writer.WriteLine("vDup=" + UteisNfe.trocaCaracter(UteisNfe.Arredonda(Rm.valor_documento.ToString(), 2), ",", "."));
                            writer.WriteLine("");
                        }
                    }
                }
                // Runs after the using has disposed the SqlConnection and closes the ConexaoSql
                // wrapper.
                conexao.Close();
            }
            catch (Exception Ex)
            {
                MessageBox.Show(" Erro :: " + Ex.Message);
                UteisForms.ArquivoLog(ArquivoMensagem, "DadosFatura : " + Ex.Message);
            }
        }

        /// <summary>
        /// Writes one [pagNNN] section per payment row of the note, read through the caller's DAO
        /// and Tran. The internal payment-form id is mapped to tPag, and card details are added for
        /// card payments. Errors are logged and rethrown, ending CriarArquivoNfe.
        /// </summary>
        private static void DadosPagamento(DAO.NfSaidaPagamentoDAO rmNfSaidaPagamentoDAO,
            System.Data.SqlClient.SqlTransaction Tran, int IdNfSaida)
        {
            string Card = "";
            try
            {
                int ContaRegistro = 1;
                List<POJOS.NfSaidaPagamento> NfSaidaPagamento = rmNfSaidaPagamentoDAO.TodosRegistros(" WHERE E.nf_saida_id = " + IdNfSaida.ToString(), Tran).ToList();

                foreach (POJOS.NfSaidaPagamento rmPagamento in NfSaidaPagamento)
                {
                    decimal Valor;
                    Valor = 0;
                    decimal Troco;
                    Troco = 0;
                    int FormaPagamento = 0;
                    string Pagamento = "";

                    FormaPagamento = rmPagamento.forma_pagamento_id;
                    Valor = rmPagamento.valor;
                    Troco = rmPagamento.Troco;
                    string Cartao = rmPagamento.Cartao;

                    // Forms 0, 1, 7, 4, 5 and 9 map to 90, 01, 02, 03, 04 and 05. Forms 10 to 13
                    // keep their own number as the code. Any other id gives 99.
                    if (FormaPagamento == 0)
                    {
                        Pagamento = "90";
                    }
                    else if (FormaPagamento == 1)
                    {
                        Pagamento = "01";
                    }
                    else if (FormaPagamento == 7)
                    {
                        Pagamento = "02";
                    }
                    else if (FormaPagamento == 4)
                    {
                        Pagamento = "03";
                    }
                    else if (FormaPagamento == 5)
                    {
                        Pagamento = "04";
                    }
                    else if (FormaPagamento == 9)
                    {
                        Pagamento = "05";
                    }
                    else if (FormaPagamento == 10)
                    {
                        Pagamento = "10";
                    }
                    else if (FormaPagamento == 11)
                    {
                        Pagamento = "11";
                    }
                    else if (FormaPagamento == 12)
                    {
                        Pagamento = "12";
                    }
                    else if (FormaPagamento == 13)
                    {
                        Pagamento = "13";
                    }
                    else
                    {
                        Pagamento = "99";
                    }

                    // For finNFe 4, every payment is written as 90, whatever its form.
                    if (rmNotaFiscal.finNFe == "4")
                    {
                        Pagamento = "90";
                    }

                    Card = "[pag" + ContaRegistro.ToString().PadLeft(3, '0') + "]";
                    writer.WriteLine(Card);
                    writer.WriteLine("tPag=" + Pagamento);

                    // Every payment not coded 90 carries the note's whole valor_nf as vPag, so two
                    // such rows each show the full total. Code 90 writes 0.00.
                    if (Pagamento != "90")
                    {
                        writer.WriteLine("vPag=" + UteisNfe.trocaCaracter(rmNotaFiscal.valor_nf.ToString(), ",", "."));
                    }
                    else
                    {
                        writer.WriteLine("vPag=0.00");
                    }

                    writer.WriteLine("vDesc=0.000");

                    // Cartao N writes indPag=0. Any value other than N or S writes no indPag line.
                    if (Cartao == "N")
                    {
                        writer.WriteLine("indPag=0");
                    }

                    if (Cartao == "S")
                    {
                        // Card data is fetched per payment row on a separate connection, keyed by
                        // the note and the payment form id.
                        buscaDadosCartao(IdNfSaida, FormaPagamento);
                        string BandeiraCartao = "";

                        // Returning here ends DadosPagamento altogether. The current section then
                        // lacks its closing blank line, and no later payment rows are written.
                        if (rmDadosCartao == null)
                        {
                            return;
                        }

                        writer.WriteLine("indPag=1");                                                       //0-à vista; 1-apraz
                        writer.WriteLine("indPag=1");
                        writer.WriteLine("tpIntegra=2");                                                   //1 – Pagamento integrado com o sistema de automação da empresa, 2 – Pagamento não integrado com o sistema de automação da empresa                                            
                        writer.WriteLine("CNPJ=" + rmDadosCartao.Cnpj);                                   //  CNPJ da credenciadora
                        // Card brand ids 1, 2, 11 and 13 map to 01, 02, 03 and 04. Any other id
                        // gives 99.
                        if (rmDadosCartao.IdBandeiraCartao == 1)
                        {
                            BandeiraCartao = "01";
                        }
                        else if (rmDadosCartao.IdBandeiraCartao == 2)
                        {
                            BandeiraCartao = "02";
                        }
                        else if (rmDadosCartao.IdBandeiraCartao == 11)
                        {
                            BandeiraCartao = "03";
                        }
                        else if (rmDadosCartao.IdBandeiraCartao == 13)
                        {
                            BandeiraCartao = "04";
                        }
                        else
                        {
                            BandeiraCartao = "99";
                        }
                        writer.WriteLine("tBand=" + BandeiraCartao);
                        writer.WriteLine("cAut=" + rmDadosCartao.Nsu);
                    }

                    writer.WriteLine("");
                }
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(ArquivoMensagem, "DadosPagamento : " + ex.Message);
                throw ex;
            }
        }

        #endregion
    }
}
