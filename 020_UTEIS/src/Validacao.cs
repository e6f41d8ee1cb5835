/*
 * Validates objects against their data-annotation attributes and loads module flags and counts
 * into POJOS.Informativo. ValidaModulos first tries UteisForms.LeRetorno. Only if that throws does
 * it fall back to param.xml in the executable's folder, reading twelve children of its Config
 * element by position. When that file cannot be read, it is rewritten from the current values and
 * read again; if modulo_nfe is null, every value is first set to "0". All state is static and
 * shared across callers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Windows.Forms;
using System.Xml;

namespace UTEIS
{
    public class Validacao
    {
        //Valida os módulos
        private static string ArquivoLogValidaModulos = Application.StartupPath + "\\logValidacao.txt";
        /// <summary>
        /// Both paths are built from the executable's folder when the class is first used;
        /// param.xml holds the module values read and written below.
        /// </summary>
        private static string ArquivoParamXML = Application.StartupPath + "\\param.xml";
        /// <summary>
        /// verificaFlag acts only while this is false, and nothing in this class sets it back to
        /// false.
        /// </summary>
        private static bool flagValidacao = false;

        /// <summary>
        /// Calls TryValidateObject with validateAllProperties set to true, so every annotation
        /// attribute is checked, not only Required. It returns the failures, which is an empty list
        /// for a valid object; a null obj throws when the ValidationContext is built.
        /// </summary>
        public static IEnumerable<ValidationResult> getValidationErros(object obj)
        {
            List<ValidationResult> erroValidacao = new List<ValidationResult>();
            var resultPerson = new ValidationContext(obj, null, null);
           
            Validator.TryValidateObject(obj, resultPerson, erroValidacao,true);
       
            return erroValidacao;
        }

        // Carrega os modulos do sistema na class Informativo
        #region MODULOS
        public static void ValidaModulos()
        {
            // LeRetorno is tried first; the XML fallback runs only when it throws.
            try
            {
                UteisForms.LeRetorno();

            }
            catch (Exception ex)
            {
                // Only the exception message is logged, and the fallback then continues.
                UteisForms.ArquivoLog(ArquivoLogValidaModulos, "ValidaModulos() : -- Catch -- " + ex.Message);
                //Faz a leitura 
                if(POJOS.Informativo.modulo_nfe == null)
                {
                    // The file is loaded only while modulo_nfe is still null, so values that are
                    // already set are not replaced from the file.
                    carregaArquivoIni();
                }

                flagValidacao = true;
                verificaFlag();
            }
        }

        private static void verificaFlag()
        {
            // A file is written only when the flag is unset and modulo_nfe already holds a value,
            // so an empty state is never saved.
            if(flagValidacao == false)
            {
                if (POJOS.Informativo.modulo_nfe != null)
                {
                    criarArquivoConfig();
                }
            }
        }
        /// <summary>
        /// Faz a leitura do arquivo de parâmetros XML
        /// </summary>
        private static void carregaArquivoIni()
        {
            try
            {
                // A missing or malformed param.xml throws here and sends control to the catch
                // block below.
                XmlDocument doc = new XmlDocument();
                doc.Load(ArquivoParamXML);

                // Values are read by child position under Config, not by element name, so the
                // children must stay in the order criarArquivoConfig writes them. A missing Config
                // root, or fewer than twelve children, gives a null node and throws.
                POJOS.Informativo.modulo_nfe = doc.SelectSingleNode("Config").ChildNodes[0].InnerText;
                POJOS.Informativo.modulo_nfce = doc.SelectSingleNode("Config").ChildNodes[1].InnerText;
                POJOS.Informativo.modulo_recargacelular = doc.SelectSingleNode("Config").ChildNodes[2].InnerText;
                POJOS.Informativo.modulo_vendaexterna = doc.SelectSingleNode("Config").ChildNodes[3].InnerText;
                POJOS.Informativo.modulo_sintegra = doc.SelectSingleNode("Config").ChildNodes[4].InnerText;
                POJOS.Informativo.modulo_spedfiscal = doc.SelectSingleNode("Config").ChildNodes[5].InnerText;
                POJOS.Informativo.modulo_spedpiscofins = doc.SelectSingleNode("Config").ChildNodes[6].InnerText;
                POJOS.Informativo.modulo_sngpc = doc.SelectSingleNode("Config").ChildNodes[7].InnerText;
                POJOS.Informativo.modulo_somentenfe = doc.SelectSingleNode("Config").ChildNodes[8].InnerText;
                POJOS.Informativo.qte_frentecaixa = doc.SelectSingleNode("Config").ChildNodes[9].InnerText;
                POJOS.Informativo.qte_prevenda = doc.SelectSingleNode("Config").ChildNodes[10].InnerText;
                POJOS.Informativo.qte_nfce = doc.SelectSingleNode("Config").ChildNodes[11].InnerText;

            }
            catch (Exception ex)
            {
                // After logging, the file is recreated from the current values, or from zeros, and
                // then read again. That retry succeeds only if the rewrite produced a readable
                // file.
                UteisForms.ArquivoLog(ArquivoLogValidaModulos, "carregaArquivoIni() : -- Catch -- " + ex.Message);
                //Criar Arquivo Config
                criarArquivoConfig();
                carregaArquivoIni();
            }
            
        }

        /// <summary>
        /// Cria o arquivo de configuração
        /// </summary>
        private static void criarArquivoConfig()
        {
            try
            {
                //Cria Arquivo
                using (XmlTextWriter xml = new XmlTextWriter(ArquivoParamXML, null))
                {
                    // With a null encoding, XmlTextWriter writes UTF-8 and leaves out the encoding
                    // attribute in the declaration.
                    xml.WriteStartDocument();
                    xml.WriteStartElement("Config");
                    // When modulo_nfe is null, all twelve values are defaulted to "0", so a first
                    // run writes a file of zeros.
                    if (POJOS.Informativo.modulo_nfe == null)
                    {
                        POJOS.Informativo.modulo_nfe = "0";
                        POJOS.Informativo.modulo_nfce = "0";
                        POJOS.Informativo.modulo_recargacelular = "0";
                        POJOS.Informativo.modulo_vendaexterna = "0";
                        POJOS.Informativo.modulo_sintegra = "0";
                        POJOS.Informativo.modulo_spedfiscal = "0";
                        POJOS.Informativo.modulo_spedpiscofins = "0";
                        POJOS.Informativo.modulo_sngpc = "0";
                        POJOS.Informativo.modulo_somentenfe = "0";
                        POJOS.Informativo.qte_frentecaixa = "0";
                        POJOS.Informativo.qte_prevenda = "0";
                        POJOS.Informativo.qte_nfce = "0";
                    }
                    //Input
                    xml.WriteElementString("Modulo_nfe", POJOS.Informativo.modulo_nfe.ToString());
                    // Elements are written in the order carregaArquivoIni reads them by index, and
                    // their names are never read back.
                    xml.WriteElementString("Modulo_nfce", POJOS.Informativo.modulo_nfce.ToString());
                    xml.WriteElementString("Modulo_recargacelular", POJOS.Informativo.modulo_recargacelular.ToString());
                    xml.WriteElementString("Modulo_vendaexterna", POJOS.Informativo.modulo_vendaexterna.ToString());
                    xml.WriteElementString("Modulo_sintegra", POJOS.Informativo.modulo_sintegra.ToString());
                    xml.WriteElementString("Modulo_spedfiscal ", POJOS.Informativo.modulo_spedfiscal.ToString());
                    xml.WriteElementString("Modulo_spedpiscofins", POJOS.Informativo.modulo_spedpiscofins.ToString());
                    xml.WriteElementString("Modulo_sngpc", POJOS.Informativo.modulo_sngpc.ToString());
                    xml.WriteElementString("SomenteNFe", POJOS.Informativo.modulo_somentenfe.ToString());

                    // qte_frentecaixa gets its own null default here; the other values are written
                    // unchanged when modulo_nfe was already set.
                    if(POJOS.Informativo.qte_frentecaixa == null)
                    {
                        POJOS.Informativo.qte_frentecaixa = "0";
                    }
                    xml.WriteElementString("QTE_FRENTECAIXA", POJOS.Informativo.qte_frentecaixa.ToString());
                    xml.WriteElementString("QTE_PREVENDA", POJOS.Informativo.qte_prevenda.ToString());
                    xml.WriteElementString("QTE_NFCE", POJOS.Informativo.qte_nfce.ToString());
                    xml.WriteEndElement();
                    xml.Close();
                }
            }
            catch(Exception ex)
            {
                // A write failure is only shown to the user and is not rethrown, so callers go on
                // with whatever file is left.
                MessageBox.Show(ex.Message);
            }
           
        }
        #endregion
    }
}
