/*
 * Transmits one stored sales note through the ACBr NFe component and records the outcome through
 * rmNfSaidaDAO, inside the SqlTransaction the caller passes in. VendaNFCe_ACBr loads the INI text
 * returned by ToNFCeIni into NFe and picks an emission type. For type "9" it stores the unsent XML
 * and returns; otherwise it signs, validates and sends the note, synchronously unless
 * rmNotaFiscal.modelo is "55". Synchronous replies are branched on cStat (100, 301, 539, anything
 * else), and asynchronous ones are polled by recibo for up to three minutes. Outcomes that leave a
 * numeric key or a non-empty recibo reach a shared tail that stores key, XML, recibo, protocol and
 * status. The method reads and writes class state shared with the other partial parts: NFe,
 * rmNotaFiscal, TipoEmissao, XMLAutorizado, chaveGerada and the log file paths.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using ACBrLib.NFe;
using System.Windows.Forms;
using System.Threading;
using ACBrLib.Core.DFe;
using ACBrLib.Core;
using POJOS;
using DAO;

namespace ACBrConfig
{
    public partial class TransmissaoACBr
    {
        /// <summary>
        /// Returns a RetornoEventArgs whose Sucesso is not a plain authorised flag. For Tipo "C" a
        /// rejection is stored with AtualizarNfeErro2 and Sucesso is set to true, so the caller
        /// sees it as handled. For other Tipo values most rejections show a MessageBox and return
        /// Sucesso false. Every DB write here uses Tran, and this method never commits it or rolls
        /// it back.
        /// </summary>
        private RetornoEventArgs VendaNFCe_ACBr(SqlTransaction Tran, NfSaidaDAO rmNfSaidaDAO, int IdNotaFiscal, string CPFCNPJ, string NomeCliente, string info_complementar, string Tipo, string Origem, int Tentativa)
        {
            // Reset before anything else so that an early return leaves 0 and not the previous
            // note's status; the only other assignment is in the final block.
            POJOS.ConfigFrenteCaixa.StatusSefazRetorno = 0;

            // Criar um arquivo INI a partir da NFe do banco de dados.
            string arquivoINI = ToNFCeIni(Tran, rmNfSaidaDAO, IdNotaFiscal, CPFCNPJ, NomeCliente, info_complementar, Tipo).ToString();

            // Clears the notes already loaded in the component, so index 0, used by ObterXml and
            // GravarXml below, refers to the note loaded next.
            NFe.LimparLista();

            // Both are filled from the Envio section once Enviar returns. If Enviar throws, the
            // catch either returns or rethrows, so the sync branch never parses an empty cStat.
            var cStat = "";
            var xMotivo = "";

            NFe.CarregarINI(arquivoINI);

            // The order of these tests sets precedence. Tentativa picks the base value, Tipo
            // "NFCE-CONT" or "C" forces "1", and Origem "PREVIEW" is checked last and wins.
            // Example: Tentativa 2 with Tipo "C" goes "9" then "1" and is transmitted, while
            // Tentativa 1 with Origem "PREVIEW" ends as "9".
            if (Tentativa == 1)
            {
                TipoEmissao = POJOS.ConfigFrenteCaixa.TpEmis;
            }
            else
            {
                TipoEmissao = "9";
            }
            if (Tipo == "NFCE-CONT" || Tipo == "C")
            {
                TipoEmissao = "1";
            }

            if (Origem == "PREVIEW")
            {
                TipoEmissao = "9";
            }
            // Type "9" returns before Assinar, Validar and Enviar are called. The XML is taken and
            // written as it stands, stored as the sent XML, and used as XMLAutorizado.
            if (TipoEmissao == "9")
            {
                RetornoEventArgs result = new RetornoEventArgs();
                // Overwritten to true before the return below, so this branch always reports
                // success.
                result.Sucesso = false;

                var xmlEnvio = NFe.ObterXml(0).ToString();
                NFe.GravarXml(0, "", "");
                atualizaXMLEnvio(IdNotaFiscal, xmlEnvio, rmNfSaidaDAO, Tran);

                // A preview only stores the XML; the note's status is left as it was.
                if (Origem != "PREVIEW")
                {
                    AtualizaStatusNf(IdNotaFiscal, rmNfSaidaDAO, Tran, 1);
                }
                UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "TransmitirNfe : apos :atualizaChaveNfe");
                XMLAutorizado = xmlEnvio;

                result.Sucesso = true;
                return result;
            }
            UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "TransmitirACBr : antes NFe.Assinar()  idNota: " + IdNotaFiscal.ToString());
            // Signing comes before Validar and before ObterXml, so the XML captured and stored
            // next is the signed one.
            NFe.Assinar();
            NFe.Validar();
            UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "TransmitirACBr : após NFe.Assinar()  idNota: " + IdNotaFiscal.ToString());

            // Kept for two later uses: extracting the key for model 65 just below, and replacing
            // XMLAutorizado when TipoEmissaoNFe is "7".
            var xmlEnvioAntesTransmitir = NFe.ObterXml(0).ToString();
            UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "TransmitirACBr : após xmlenvio  " + xmlEnvioAntesTransmitir);

            // GravarXml gets empty second and third arguments, as in the type "9" branch.
            NFe.GravarXml(0, "", "");
            atualizaXMLEnvio(IdNotaFiscal, xmlEnvioAntesTransmitir, rmNfSaidaDAO, Tran);

            // Model "55" is sent asynchronously and handled by the recibo polling loop further
            // down. Any other model takes the synchronous cStat branch.
            var EnviarSincrono = true;
            if (rmNotaFiscal.modelo == "55")
            {
                EnviarSincrono = false;
            }
            else
            {
                //Se a nota e modelo 65(NFCE) a chave sempre é a mesma.
                //Na hora que for gerar o Xml ele utilizará a mesma chare gerada no Preview
                //só a troca o tipo de Emissão -tpEmis(1) para-tpEmis(9).
                //Estou pegando primeiro essa chave e colocando em uma variável global,
                //para se for uma nota de modelo 65 ela é utilizada, pois o CT-e e o NF-e
                //ele retorna a chave.
                //Obs: Essa chave e setada após o registro e gravação da mesma na nota.
                var aux = "Id=";
                // Finds the first "Id=" attribute. The offset of 4 skips the characters I, d, =
                // and the opening quote.
                var posi = xmlEnvioAntesTransmitir.IndexOf(aux);
                // Takes 47 characters and keeps only digits. For Id="NFe" followed by 44 digits,
                // the 47 characters are "NFe" plus the digits, and SoNumeros leaves the 44-digit
                // key. chaveGerada is what RecuperarXml gets if Enviar throws.
                chaveGerada = UTEIS.UteisForms.SoNumeros(xmlEnvioAntesTransmitir.Substring(posi + 4, 47));
            }

            UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "TransmitirACBr : antes NFe.Enviar ");

            // Starts as a failure with an empty Retorno. Retorno is replaced by the raw INI reply
            // once Enviar returns, and parsed right after the try block.
            RetornoEventArgs retornoACBr = new RetornoEventArgs();
            retornoACBr.Sucesso = false;
            retornoACBr.Retorno = "";

            EnvioRetornoResposta NfceResult;
            try
            {
                // The third argument carries the sync choice made above.
                NfceResult = NFe.Enviar(1, false, EnviarSincrono);
                retornoACBr = new RetornoEventArgs { Sucesso = false, Retorno = NfceResult.Resposta };

                // The Envio part of the reply is read as DFeRespostaBase to get the status code
                // and text that the sync branch tests.
                cStat = ((DFeRespostaBase)NfceResult.Envio).CStat.ToString();
                xMotivo = ((DFeRespostaBase)NfceResult.Envio).XMotivo.ToString();
            }
            catch (Exception ex)
            {
                // Failures whose message contains "12007" or "12175", or "CERTIFICADO" in any
                // letter case, are logged and rethrown without trying recovery. Any other failure
                // goes to RecuperarXml.
                if (ex.Message.Contains("12007") || ex.Message.Contains("12175") || ex.Message.ToUpper().Contains("CERTIFICADO"))
                {
                    UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "TransmitirACBr : Expction - NFe.Enviar  = Ex. " + ex.Message);
                    throw ex;
                }
                else
                {
                    UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "TransmitirACBr : Apos Expction - NFe.Enviar  = Ex. " + ex.Message);

                    //serve para qdo o tpEmis está como 1 no ACBr, mas o Webser retorna que a Nota não foi autorizada, neste caso,
                    //tem que consultar o xml no WebService para trazer a chave dele
                    //tentar através da chave trazer o xml dela.

                    bool buscarXml = RecuperarXml(IdNotaFiscal, chaveGerada, rmNfSaidaDAO, Tran);
                    UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "Apos RecuperarXml() resultado  = " + buscarXml.ToString());
                    // A recovered XML returns at once with Sucesso true and an empty Retorno. The
                    // key, recibo and status block at the end of this method does not run for this
                    // call.
                    retornoACBr.Sucesso = buscarXml;
                    if (buscarXml)
                    {
                        return retornoACBr;
                    }
                    else
                    {
                        throw ex;
                    }
                }
            }

            UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "TransmitirACBr : apos NFe.Enviar ");

            // The reply is read by section position. In the sync path section 1 holds the per-note
            // fields chDFe, cStat, xMotivo and nProt.
            var retIni = ACBrIniFile.Parse(retornoACBr.Retorno, null);
            var chaveNfe = "";
            var protocolo = "";
            var recibo = "";

            UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "TransmitirACBr : apos NFe.Enviar - retIni : " + retIni);

            // Set only by the cStat 539 branches. The final block uses it to skip updating the
            // emission date of a note that was a duplicate.
            var interromper_transmissao = false;
            if (EnviarSincrono == true)
            {
                UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "TransmitirACBr : apos  EnviarSincrono == true ");

                // Any code other than 100 is handled as a rejection below. Code 100 falls to the
                // else branch that reads the key and protocol.
                if (Convert.ToInt32(cStat) != 100)
                {
                    UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "TransmitirACBr : apos  (retIni[1][cStat] != 100)  = " + cStat + " - " + xMotivo);

                    // cStat and xMotivo are re-read from section 1 here, so the message and stored
                    // error use the per-note values, not the Envio ones.
                    if (cStat == "301")
                    {
                        UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "NfSaidaId: " + rmNotaFiscal.nf_saida_id + " - cstat 301 " + retIni);

                        chaveNfe = retIni[1]["chDFe"];
                        cStat = retIni[1]["cStat"];
                        xMotivo = retIni[1]["xMotivo"];
                        string msg = "Erro na emissão da Nota ! \n" + cStat + " - " + xMotivo;

                        // Unlike the other error saves, this one stores the numeric cStat (301) as
                        // the status instead of 2. It also records 301 in
                        // ConfigRetaguarda.UltimocStat. The key read above is not saved, because
                        // both branches return before the final block.
                        if (Tipo == "C")
                        {
                            POJOS.ConfigRetaguarda.UltimocStat = "301";
                            AtualizarNfeErro2(rmNotaFiscal.nf_saida_id, Convert.ToInt32(cStat), cStat + " - " + xMotivo, rmNfSaidaDAO, Tran);
                            UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "NfSaidaId: " + rmNotaFiscal.nf_saida_id + " " + msg);
                            retornoACBr.Sucesso = true;
                            return retornoACBr;
                        }
                        else
                        {
                            MessageBox.Show(msg, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            return retornoACBr;
                        }
                    }
                    else if (cStat == "539")
                    {
                        // Code 539 gives no key in a reply field, so the key is cut out of
                        // xMotivo. The search text and offsets depend on UteisEmpresa.Estado. The
                        // default search "e:" starts 2 characters after the match and takes 44
                        // characters, then keeps only digits.
                        interromper_transmissao = true;

                        string buscar = "e:";
                        int posTexto = xMotivo.IndexOf(buscar);

                        UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "TransmitirACBr : cstat 539 - antes  xMotivo.Length  = " + xMotivo.Length.ToString());
                        UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "TransmitirACBr : cstat 539 - antes  xMotivo = " + xMotivo);


                        //Não existe a chave e uma posição valida no XML para buscar a Chave da Nota duplicada
                        //está chave so é necessária nas notas de modelo 55, então pegar no XmlEnvio, ilogico mais eh o que restou.
                        if (UTEIS.UteisEmpresa.Estado == "GO")
                        {
                            // "Acesso" is 6 characters, so pos + 7 starts one character past the
                            // word. The 44 characters taken are then reduced to digits.
                            buscar = "Acesso";
                            posTexto = xMotivo.IndexOf(buscar);

                            if (xMotivo.Length > (posTexto + buscar.Length + 7))
                            {
                                chaveNfe = xMotivo.Substring((posTexto + 7), 44);
                                chaveNfe = UTEIS.UteisForms.SoNumeros(chaveNfe);
                            }
                        }
                        else if (UTEIS.UteisEmpresa.Estado == "MG")
                        {
                            // "[chNFe:" is 7 characters, so pos + 7 starts right after the colon.
                            // "[nRec:" is 6 characters, so its 15-character recibo starts right
                            // after that colon. Both are reduced to digits.
                            buscar = "[chNFe:";
                            posTexto = xMotivo.IndexOf(buscar);

                            if (xMotivo.Length > (posTexto + buscar.Length + 7))
                            {
                                chaveNfe = xMotivo.Substring((posTexto + 7), 44);
                                chaveNfe = UTEIS.UteisForms.SoNumeros(chaveNfe);
                                buscar = "[nRec:";
                                posTexto = xMotivo.IndexOf(buscar);
                                if (xMotivo.Length > (posTexto + buscar.Length + 6))
                                {
                                    recibo = xMotivo.Substring((posTexto + 6), 15);
                                    recibo = UTEIS.UteisForms.SoNumeros(recibo);
                                }
                            }
                        }
                        else
                        {
                            if (xMotivo.Length > (posTexto + buscar.Length + 2))
                            {
                                chaveNfe = xMotivo.Substring((posTexto + 2), 44);
                                chaveNfe = UTEIS.UteisForms.SoNumeros(chaveNfe);
                            }
                        }

                        UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "apos xMotivo.Length  - NfSaidaId: " + rmNotaFiscal.nf_saida_id + " ChaveNfe :" + chaveNfe + " - buscar:" + buscar);

                        protocolo = "";
                        // A key that is not numeric is blanked, and both branches below end with
                        // Sucesso true. Tipo "C" also stores the error with status 2, while other
                        // Tipo values only log it.
                        if (!UTEIS.UteisForms.IsNumeric(chaveNfe))
                        {
                            UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "NfSaidaId: " + rmNotaFiscal.nf_saida_id + " chave invalida:" + chaveNfe + " - buscar:" + buscar + " Motivo:" + xMotivo);

                            string msg = cStat + " - " + xMotivo;
                            chaveNfe = "";
                            if (Tipo == "C")
                            {
                                AtualizarNfeErro2(rmNotaFiscal.nf_saida_id, 2, cStat + " - " + xMotivo, rmNfSaidaDAO, Tran);
                                UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "NfSaidaId: " + rmNotaFiscal.nf_saida_id + " " + msg);
                                retornoACBr.Sucesso = true;
                                return retornoACBr;

                            }
                            else
                            {
                                retornoACBr.Sucesso = false;
                                UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "NfSaidaId: " + rmNotaFiscal.nf_saida_id + " " + msg);
                                retornoACBr.Sucesso = true;
                                return retornoACBr;
                            }
                        }
                        else
                        {
                            // Characters 3 to 6 of the key, which the messages label as year and
                            // month (AA/MM). They are compared with the server's two-digit year
                            // plus zero-padded month. Example: a server year ending in 25 in month
                            // 7 gives "25" + "07" = "2507", and a key holding "2506" there does
                            // not match.
                            var AnoEmprNota = chaveNfe.Substring(2, 4);
                            var AnoNota = UTEIS.UteisForms.DataServidor().Year.ToString().Substring(2, 2);
                            var MesNota = UTEIS.UteisForms.DataServidor().Month.ToString().PadLeft(2, '0');
                            // For note number 1, other Tipo values stop with a message and Sucesso
                            // false. Tipo "C" stores the error and continues, so it still passes
                            // through the date check and ConsultaNotaDuplicata.
                            if (rmNotaFiscal.numero_nota == 1)
                            {
                                if (Tipo != "C")
                                {
                                    MessageBox.Show("Erro 539 - Numeração de Nota: " + rmNotaFiscal.numero_nota + " já emitida em (AA/MM) : " + AnoEmprNota + "\nFavor não emitir esta nota em Contingência.\nEntre em Contato com o Suporte Técnico.", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                    retornoACBr.Sucesso = false;
                                    return retornoACBr;
                                }
                                else
                                {
                                    AtualizarNfeErro2(rmNotaFiscal.nf_saida_id, 2, cStat + " - já emitida em : " + AnoEmprNota + xMotivo, rmNfSaidaDAO, Tran);
                                    //arquivo para mostrar quais notas foram canceladas por ter esse erro 539
                                    UTEIS.UteisForms.ArquivoLog(ArquivoNotasErroDuplicidade, "NfSaidaId: " + rmNotaFiscal.nf_saida_id + " " + chaveNfe);

                                    UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "NfSaidaId: " + rmNotaFiscal.nf_saida_id + " já emitida em (AA/MM) : " + AnoEmprNota + " - " + chaveNfe);
                                }

                            }
                            // Same split when the key's period differs from the server's current
                            // one: other Tipo values stop, and Tipo "C" stores the error and
                            // carries on.
                            if (AnoEmprNota != AnoNota + MesNota)
                            {
                                if (Tipo != "C")
                                {
                                    MessageBox.Show("Erro 539 - Numeração de Nota: " + rmNotaFiscal.numero_nota + " já emitida em (AA/MM) : " + AnoEmprNota + "\nFavor não emitir esta nota em Contingência.\nEntre em Contato com o Suporte Técnico.", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                    retornoACBr.Sucesso = false;
                                    return retornoACBr;
                                }
                                else
                                {
                                    AtualizarNfeErro2(rmNotaFiscal.nf_saida_id, 2, cStat + " - já emitida em : " + AnoEmprNota + xMotivo, rmNfSaidaDAO, Tran);
                                    //arquivo para mostrar quais notas foram canceladas por ter esse erro 539
                                    UTEIS.UteisForms.ArquivoLog(ArquivoNotasErroDuplicidade, "NfSaidaId: " + rmNotaFiscal.nf_saida_id + " " + chaveNfe);

                                    UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "NfSaidaId: " + rmNotaFiscal.nf_saida_id + " já emitida em (AA/MM) : " + AnoEmprNota + " - " + chaveNfe);
                                }
                            }

                            //verifica se nota já esta incluída na tabela de Nfe_Saidas, se nao estiver, pega o xml em Xml_Vendas/Nfe/NumCnpj/Nfe/chavenota-nfe.xml.
                            //Se estiver, apresenta mensagem para informar o número da Nota que está Duplicada.
                            UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "antes - ConsultaNotaDuplicata - resultado = false  Chave:" + chaveNfe);
                            // If the key is not already in the notes table, the XML is read from
                            // the local NFCe folder for this CNPJ and key. If it is, Tipo "C"
                            // stores the error and continues, while other Tipo values stop with
                            // Sucesso false.
                            bool ConsultaNota = ConsultaNotaDuplicata(chaveNfe, rmNfSaidaDAO, Tran);
                            UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "depois - ConsultaNotaDuplicata - resultado = false  Chave:" + chaveNfe);
                            if (ConsultaNota == false)
                            {
                                // Path layout: startup folder, XML_VENDAS, NFe, company CNPJ,
                                // NFCe, then key + "-nfe.xml".
                                string xxx = Application.StartupPath + @"\" + "XML_VENDAS" + @"\NFe\" + UTEIS.UteisEmpresa.Cnpj + @"\NFCe\" + chaveNfe + "-nfe.xml";
                                if (Tipo == "C")
                                {
                                    AtualizarNfeErro2(rmNotaFiscal.nf_saida_id, 2, cStat + " - " + xMotivo, rmNfSaidaDAO, Tran);
                                    UTEIS.UteisForms.ArquivoLog(ArquivoNotasErroDuplicidade, "NfSaidaId: " + rmNotaFiscal.nf_saida_id + " " + chaveNfe);
                                    UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "NfSaidaId: " + rmNotaFiscal.nf_saida_id + " " + chaveNfe);
                                }
                                // When execution continues past the 539 branch with a numeric key,
                                // the final block stores status 100. It does so because cStat
                                // still holds "539", and only 301 and 105 change that default.
                                XMLAutorizado = UTEIS.UteisForms.LerArquivoTXT(xxx);
                            }
                            else
                            {
                                //Nota Fiscal de Consumidor digitou na frente de caixa também é utilizado essa tela
                                if (Tipo == "C")
                                {
                                    AtualizarNfeErro2(rmNotaFiscal.nf_saida_id, 2, cStat + " - " + xMotivo, rmNfSaidaDAO, Tran);
                                    //arquivo para mostrar quais notas foram canceladas por ter esse erro 539
                                    UTEIS.UteisForms.ArquivoLog(ArquivoNotasErroDuplicidade, "NfSaidaId: " + rmNotaFiscal.nf_saida_id + " " + chaveNfe);
                                    UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "NfSaidaId: " + rmNotaFiscal.nf_saida_id + " " + chaveNfe + " já emitida anteriormente");
                                }
                                else
                                {
                                    MessageBox.Show("Erro 539 - Numeração de Nota: " + rmNotaFiscal.numero_nota + " já emitida anteriormente (Chave conta na base) \nFavor não emitir esta nota em Contingência.\nEntre em Contato com o Suporte Técnico.", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                    retornoACBr.Sucesso = false;
                                    return retornoACBr;
                                }
                            }
                        }
                    }
                    else
                    {
                        // For rejections other than 301 and 539, the product codes returned by
                        // ListaProdutosSemCBENEF for this note and cStat are appended to xMotivo
                        // in braces. This puts them in both the message and the stored error text.
                        var CodigoProdutoSemNCM = ListaProdutosSemCBENEF(rmNotaFiscal.nf_saida_id, cStat);
                        if (CodigoProdutoSemNCM != "")
                        {
                            xMotivo = xMotivo + " {" + CodigoProdutoSemNCM + "}";
                        }

                        string msg = "Erro na emissão da Nota ! \n" + cStat + " - " + xMotivo;

                        if (Tipo == "C")
                        {
                            AtualizarNfeErro2(rmNotaFiscal.nf_saida_id, 2, cStat + " - " + xMotivo, rmNfSaidaDAO, Tran);
                            UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "NfSaidaId: " + rmNotaFiscal.nf_saida_id + " " + msg);
                            retornoACBr.Sucesso = true;
                            return retornoACBr;
                        }
                        else
                        {
                            MessageBox.Show(msg, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            return retornoACBr;
                        }
                    }

                }
                else
                {
                    // On 100 the XML is taken back from the component after sending, not from the
                    // pre-send copy.
                    chaveNfe = retIni[1]["chDFe"];
                    protocolo = retIni[1]["nProt"];
                    XMLAutorizado = NFe.ObterXml(0).ToString();
                }
            }
            else
            {
                // The timer starts from server time, and the loop runs while less than three
                // minutes have passed. Elapsed time is refreshed at the top of each pass, so a
                // pass that starts before the limit runs to its end.
                var TempoInicial1 = UTEIS.UteisForms.HoraServidor();
                var Tempo1 = UTEIS.UteisForms.HoraServidor() - TempoInicial1;

                // proximoTag stays 2 throughout, so the non-105 path always reads the per-note
                // result from section 2 and the summary from section 1.
                int proximoTag = 2;
                int tentativaBuscaRecibo = 0;

                try
                {
                    while (Tempo1 < TimeSpan.Parse("00:03:00"))
                    {
                        tentativaBuscaRecibo++;
                        Tempo1 = UTEIS.UteisForms.HoraServidor() - TempoInicial1;
                        UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "assincrono - apos 00:03:00 - NfSaidaId: " + rmNotaFiscal.nf_saida_id + " - " + retIni);

                        string cStat2 = "";
                        // A one-section reply has its status in section 0; otherwise section 1 is
                        // used.
                        if (retIni.SectionCount > 1)
                        {
                            cStat2 = retIni[1]["CStat"];
                        }
                        else
                        {
                            cStat2 = retIni[0]["CStat"];
                        }
                        UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "assincrono - cstat : " + cStat2);

                        RetornoResposta ReciboResult;

                        // Code 105 (lote in processing) waits 3000 ms, queries the recibo from
                        // section 1 nRec, and replaces retIni with the query reply. The next pass
                        // then reads that reply.
                        if (cStat2 == "105")
                        {
                            UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "NfSaidaId: " + rmNotaFiscal.nf_saida_id + " 105 - Lote em processamento");
                            System.Threading.Thread.Sleep(3000);
                            UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "NfSaidaId: " + rmNotaFiscal.nf_saida_id + " 105 - Lote em processamento - apos 20segundos");
                            recibo = retIni[1]["nRec"];
                            ReciboResult = NFe.ConsultarRecibo(recibo);
                            UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "NfSaidaId: " + rmNotaFiscal.nf_saida_id + " consulta recibo: " + recibo);
                            retIni = ACBrIniFile.Parse(ReciboResult.Resposta, null);
                            UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "NfSaidaId: " + rmNotaFiscal.nf_saida_id + " retIni : " + retIni);
                            // Set before testing the reply, so if the loop ends by timeout the
                            // final block sees 105. With a recibo present it stores status 105 and
                            // skips atualizaXml.
                            cStat = "105";
                            // Only section 0 CStat 104 together with section 1 cStat 100 counts as
                            // authorised. The XML is then read from the local NFe folder for this
                            // CNPJ and key, and the loop ends.
                            if (retIni[0]["CStat"] == "104")
                            {
                                if (retIni[1]["cStat"] == "100")
                                {
                                    UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "NfSaidaId: " + rmNotaFiscal.nf_saida_id + " retornou 100 ");
                                    chaveNfe = retIni[1]["chDFe"];
                                    UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "NfSaidaId: " + rmNotaFiscal.nf_saida_id + " apos consultar chave");
                                    cStat = retIni[1]["cStat"];
                                    xMotivo = retIni[1]["xMotivo"];
                                    XMLAutorizado = UTEIS.UteisForms.LerArquivoTXT(Application.StartupPath + @"\XML_VENDAS\NFe\" + UTEIS.UteisEmpresa.Cnpj + @"\NFe\" + chaveNfe + "-nfe.xml");
                                    protocolo = retIni[1]["nProt"];
                                    cStat = "100";
                                    break;
                                }
                                else
                                {
                                    // 104 with a per-note code other than 100 only logs. The loop
                                    // then goes around again with the new reply.
                                    UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "NfSaidaId: " + rmNotaFiscal.nf_saida_id + " - nao entrou no 100 = " + retIni[0]["CStat"]);

                                }
                            }
                            else
                            {
                                // Any other status on the recibo query ends polling with a
                                // message. Since recibo was already read, the final block still
                                // stores recibo, key and status 105.
                                UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "NfSaidaId: " + rmNotaFiscal.nf_saida_id + " - nao entrou no 104 = " + retIni[0]["CStat"]);
                                cStat = cStat2;
                                MessageBox.Show("Nota em Processamento na Sefaz \nTente transmitir mais tarde !", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                break;
                            }
                            UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "NfSaidaId: " + rmNotaFiscal.nf_saida_id + " passou ");
                        }
                        else
                        {

                            // If section 2 is missing, the error is taken from section 1 CStat and
                            // XMotivo. The method returns with Sucesso false for every Tipo.
                            try
                            {
                                cStat = retIni[proximoTag]["cStat"];
                            }
                            catch (Exception)
                            {
                                cStat = retIni[proximoTag - 1]["CStat"];
                                string xmot = retIni[proximoTag - 1]["XMotivo"];
                                MessageBox.Show("Erro na emissão da Nota ! \n" + cStat + " - " + xmot, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                return retornoACBr;
                            }

                            if (retIni[proximoTag]["cStat"] != "100")
                            {
                                string cStatErro = retIni[proximoTag]["cStat"];
                                string xMotivo2 = retIni[proximoTag]["xMotivo"];
                                if (retIni[proximoTag]["cStat"] == "539")
                                {
                                    interromper_transmissao = true;
                                    // The protocol comes from section 2, the same section whose
                                    // cStat was tested.
                                    protocolo = retIni[2]["nProt"];

                                    // The default case takes all text after "na Chave de Acesso",
                                    // keeps its digits and then cuts them to the first 44.
                                    string buscar = "na Chave de Acesso";
                                    int posTexto = xMotivo2.IndexOf(buscar);

                                    UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "TransmitirACBr : cstat 539 - antes  xMotivo.Length  = " + xMotivo2.Length.ToString());
                                    UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "TransmitirACBr : cstat 539 - antes  xMotivo = " + xMotivo2);


                                    if (UTEIS.UteisEmpresa.Estado == "GO")
                                    {
                                        buscar = "Acesso";
                                        posTexto = xMotivo2.IndexOf(buscar);

                                        if (xMotivo2.Length > (posTexto + buscar.Length + 7))
                                        {
                                            chaveNfe = xMotivo2.Substring((posTexto + 7), 44);
                                            chaveNfe = UTEIS.UteisForms.SoNumeros(chaveNfe);
                                        }
                                    }
                                    else if (UTEIS.UteisEmpresa.Estado == "MT")
                                    {
                                        // For MT the key starts 8 characters after "Acesso", and
                                        // the recibo is the 15 characters starting 2 past the last
                                        // "[". Unlike the sync MG case, this recibo is not reduced
                                        // to digits.
                                        buscar = "Acesso";
                                        posTexto = xMotivo2.IndexOf(buscar);

                                        if (xMotivo2.Length > (posTexto + buscar.Length + 8))
                                        {
                                            chaveNfe = xMotivo2.Substring((posTexto + 8), 44);
                                            chaveNfe = UTEIS.UteisForms.SoNumeros(chaveNfe);
                                            int UltPosicao = xMotivo2.LastIndexOf("[");
                                            if (xMotivo2.Length > (UltPosicao + 17))
                                            {
                                                recibo = xMotivo2.Substring((UltPosicao + 2), 15);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (xMotivo2.Length > (posTexto + buscar.Length + 2))
                                        {
                                            int j = xMotivo2.Length - (posTexto + buscar.Length);
                                            chaveNfe = xMotivo2.Substring((posTexto + buscar.Length), j);
                                            chaveNfe = UTEIS.UteisForms.SoNumeros(chaveNfe);
                                            chaveNfe = chaveNfe.Substring(0, 44);
                                        }
                                    }

                                    // A non-numeric key is blanked. The final block then runs only
                                    // if a recibo was found, and it stores status 100 since cStat
                                    // here is "539".
                                    if (!UTEIS.UteisForms.IsNumeric(chaveNfe))
                                    {
                                        UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "NfSaidaId: " + rmNotaFiscal.nf_saida_id + " chave invalida:" + chaveNfe + " - buscar:" + buscar + " Motivo:" + xMotivo2);
                                        chaveNfe = "";
                                    }

                                    XMLAutorizado = UTEIS.UteisForms.LerArquivoTXT(Application.StartupPath + @"\XML_VENDAS\NFe\" + UTEIS.UteisEmpresa.Cnpj + @"\NFe\" + chaveNfe + "-nfe.xml");
                                    break;
                                }
                                else if (retIni[proximoTag]["cStat"] == "301")
                                {
                                    UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "NfSaidaId: " + rmNotaFiscal.nf_saida_id + " CST 301 - DENEGADA");

                                    // For 301 the key, protocol and recibo come from section 1,
                                    // under the names ChaveDFe, Protocolo and nRec. There is no
                                    // Tipo "C" split here: both kinds of Tipo get the message, and
                                    // the final block stores status 301.
                                    chaveNfe = retIni[proximoTag - 1]["ChaveDFe"];

                                    protocolo = retIni[proximoTag - 1]["Protocolo"];
                                    recibo = retIni[proximoTag - 1]["nRec"];
                                    // Reads with an empty path instead of a key-based file.
                                    XMLAutorizado = UTEIS.UteisForms.LerArquivoTXT("");
                                    MessageBox.Show("Erro na emissão da Nota ! \n" + cStatErro + " - " + xMotivo2, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                    break;
                                }
                                else
                                {
                                    var msg = "Erro na emissão da Nota ! \n" + cStatErro + " - " + xMotivo2;

                                    if (Tipo == "C")
                                    {
                                        AtualizarNfeErro2(rmNotaFiscal.nf_saida_id, 2, cStatErro + " - " + xMotivo2, rmNfSaidaDAO, Tran);
                                        UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "NfSaidaId: " + rmNotaFiscal.nf_saida_id + " " + msg);
                                        retornoACBr.Sucesso = true;
                                        return retornoACBr;
                                    }
                                    else
                                    {
                                        MessageBox.Show(msg, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                        return retornoACBr;
                                    }
                                }
                            }
                            else
                            {
                                //Retorna 100
                                XMLAutorizado = NFe.ObterXml(0).ToString();
                                // The async success reads ChaveDFe, Protocolo and nRec from
                                // section 1. The sync success reads chDFe and nProt instead.
                                chaveNfe = retIni[1]["ChaveDFe"];
                                protocolo = retIni[1]["Protocolo"];
                                recibo = retIni[1]["nRec"];
                                break;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure inside polling ends with a message and Sucesso true. The final
                    // block does not run, so nothing about the send is stored by this call.
                    var msg = "Ocorreu um Erro durante a transmissão da nota !\n" + ex.Message;
                    UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "NfSaidaId: " + rmNotaFiscal.nf_saida_id + " - EXCESSAO: " + ex.Message);
                    MessageBox.Show(msg, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    retornoACBr.Sucesso = true;
                    return retornoACBr;
                }
            }

            // Runs only if a key was obtained or a recibo is known. Otherwise Sucesso false is
            // returned with nothing stored.
            if (UTEIS.UteisForms.IsNumeric(chaveNfe) || recibo != "")
            {
                // With TipoEmissaoNFe "7" the stored XML is the signed copy taken before sending,
                // whatever was read later.
                if (POJOS.ConfiguracaoSistema.TipoEmissaoNFe == "7")
                {
                    XMLAutorizado = xmlEnvioAntesTransmitir;
                }
                // The stored status is 100 unless cStat is 301 or 105. This means a continued 539
                // path is recorded as 100.
                string Cstat = "100";
                if (cStat == "301")
                {
                    Cstat = cStat;
                }
                else if (cStat == "105")
                {
                    Cstat = cStat;
                }
                // This is the only place that sets StatusSefazRetorno after the reset at the top.
                POJOS.ConfigFrenteCaixa.StatusSefazRetorno = Convert.ToInt32(Cstat);
                atualizaChaveNfe(IdNotaFiscal, chaveNfe, rmNfSaidaDAO, Tran);
                if (rmNotaFiscal.modelo == "55")
                {
                    // Model 55 also passes the key to AtualizarChaveNfeEntrada.
                    AtualizarChaveNfeEntrada(IdNotaFiscal, chaveNfe, rmNfSaidaDAO, Tran);
                }
                // With 105 there is no authorised XML yet, so the stored XML is left unchanged.
                if (Cstat != "105")
                {
                    atualizaXml(IdNotaFiscal, XMLAutorizado, rmNfSaidaDAO, Tran);
                }

                gravaReciboProtocolo(IdNotaFiscal, recibo, protocolo, Convert.ToInt32(Cstat), rmNfSaidaDAO, Tran);

                AtualizaStatusNf(IdNotaFiscal, rmNfSaidaDAO, Tran, Convert.ToInt32(Cstat));

                // The emission date is changed only for model 65 notes that did not go through a
                // 539 branch. It uses the server date.
                if (!interromper_transmissao)
                {
                    if (rmNotaFiscal.modelo == "65")
                    {
                        rmNotaFiscal.data_emissao = Convert.ToDateTime(UTEIS.UteisForms.DataServidor().ToString());
                        AtualizaDataEmissaoNF(rmNotaFiscal, rmNfSaidaDAO, Tran);
                    }
                }

                UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "TransmitirNfe : apos :atualizaChaveNfe");
                // Only Tipo "C" notes are written to ArquivoNotasEnviadas.
                if (Tipo == "C")
                {
                    //Estou colocando as que não deu duplicidade, pois o numero da nota não é incrementado quando é o mesmo.
                    UTEIS.UteisForms.ArquivoLog(ArquivoNotasEnviadas, "NFSaidaId: " + rmNotaFiscal.nf_saida_id + " " + chaveNfe);
                }

                retornoACBr.Sucesso = true;
                return retornoACBr;
            }
            else
            {
                retornoACBr.Sucesso = false;
                return retornoACBr;
            }
        }
    }
}
