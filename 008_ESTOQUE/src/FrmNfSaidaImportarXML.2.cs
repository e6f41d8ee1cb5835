/*
 * Turns an NF-e XML document into a pre-filled outgoing-invoice entry screen. PreLancamento walks
 * the document once and copies header, totals, key and series data into the form's text boxes. It
 * appends one receivable per dup element to listaFaturas and one Nfe per det element to listaNfe,
 * then binds listaNfe to the item grid. Before the items are read, existeCliente looks up the
 * recipient by CPF/CNPJ and fills the supplier boxes; when nothing is found and a document number
 * exists, insereCliente registers the recipient. Each database helper here opens its own
 * SqlConnection inside a using block. Decimal text is parsed by swapping dots for commas and
 * calling Convert.ToDecimal under the current culture.
 */
#region

using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Xml;
using DAO;
using DB;
using POJOS;
using RELATORIOS;
using UTEIS;
using static System.Int32;
using Nfe = POJOS.Nfe;

#endregion

namespace ESTOQUE
{
    public partial class FrmNfSaidaImportarXML : Form
    {
        /// <summary>
        /// Reads either a signed nfeProc envelope or a bare NFe and fills the form and the item and
        /// receivable lists. GetElementsByTagName searches all descendants, so each lookup finds
        /// tags at any depth below its starting element. Indexing [0] on an empty XmlNodeList
        /// yields null, so an absent required tag throws a NullReferenceException. The outer catch
        /// then shows the same not-authorized message and leaves the form holding whatever was
        /// written before the failure.
        /// </summary>
        private void PreLancamento(XmlDocument xmlDocument) {
            try {
                bool autorizado = false;

                LimpaPreLancamento();
                iErro = 0;

                XmlNodeList nfeProc = null;
                XmlNodeList elemNfe = null;
                // When there is no nfeProc, nfeProc[0] is null, the cast keeps it null and the
                // member call throws. The catch warns the user and falls back to searching the
                // whole document for NFe. autorizado stays false, so later lookups start from
                // infNFe instead of the envelope.
                try {
                    nfeProc = xmlDocument.GetElementsByTagName("nfeProc");
                    elemNfe = ((XmlElement)nfeProc[0]).GetElementsByTagName("NFe");
                    autorizado = true;
                } catch (Exception) {
                    MessageBox.Show("Documento não está autorizado !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    elemNfe = xmlDocument.GetElementsByTagName("NFe");
                }

                // ide, emit and det are searched under the first infNFe. emit must exist because
                // its first element is searched for enderEmit. An empty dest list is tolerated by
                // the loop that reads it, but not by the model test below when it indexes the
                // first element.
                XmlNodeList infNFe = ((XmlElement)elemNfe[0]).GetElementsByTagName("infNFe");
                XmlNodeList elemIde = ((XmlElement)infNFe[0]).GetElementsByTagName("ide");
                XmlNodeList elemEmit = ((XmlElement)infNFe[0]).GetElementsByTagName("emit");
                XmlNodeList elemEnderEmit = ((XmlElement)elemEmit[0]).GetElementsByTagName("enderEmit");
                XmlNodeList elemDest = ((XmlElement)infNFe[0]).GetElementsByTagName("dest");

                XmlNodeList elemEnderDest = null;
                // The model tested here is whatever txtModelo holds when the method starts; the
                // mod value from ide is written to txtModelo only further down. elemEnderDest
                // stays null unless that value is "55", and the same test guards the loop that
                // reads it.
                if (txtModelo.Text == "55") {
                    elemEnderDest = ((XmlElement)elemDest[0]).GetElementsByTagName("enderDest");
                }

                XmlNodeList elemDet = ((XmlElement)infNFe[0]).GetElementsByTagName("det");
                XmlNodeList protNFe = null;
                XmlNodeList cobr = null;

                XmlNodeList icmsTot = null;
                XmlNodeList elemID = null;
             
                // Only an authorized envelope has protNFe and infProt, which carry the access key.
                // For a bare NFe, totals and billing are searched from infNFe, and the key comes
                // from chaveImportada instead.
                if (autorizado) {
                    protNFe = ((XmlElement)nfeProc[0]).GetElementsByTagName("protNFe");
                    icmsTot = ((XmlElement)nfeProc[0]).GetElementsByTagName("total");
                    cobr = ((XmlElement)nfeProc[0]).GetElementsByTagName("cobr");
                    elemID = ((XmlElement)protNFe[0]).GetElementsByTagName("infProt");
                } else {
                    icmsTot = ((XmlElement)infNFe[0]).GetElementsByTagName("total");
                    cobr = ((XmlElement)infNFe[0]).GetElementsByTagName("cobr");
                }
                XmlNodeList elemICMSTot = ((XmlElement)icmsTot[0]).GetElementsByTagName("ICMSTot");
                XmlNodeList infoAdic = ((XmlElement)infNFe[0]).GetElementsByTagName("infAdic");

                XmlNodeList impostoProd = ((XmlElement)elemDet[0]).GetElementsByTagName("imposto");
                iErro = iErro + 1;

                string empresaCnpj = "";
                string empresaIe = "";
                string empresaMunicipio = "";
                string empresaUf = "";
                string clienteCpfCnpj = "";
                string clienteNo = "";
                string clienteNomeFantasia = "";
                string clienteInscrEstadual = "";
                string clientePesLogradouro = "";
                string clientePesNumero = "";
                string clientePesBairro = "";
                string clientePesCodigoMunicipio = "";
                string clientePesMunicipio = "";
                string clientePesUf = "";
                string clientePesCep = "";
                string clientePesTelefone = "";
                decimal basePis = 0;
                decimal baseCofins = 0;
                decimal totalDespesasOutras = 0;
                decimal icmsBaseCalculo = 0;
                decimal icmsValor = 0;

                txtNaturezaOperacao.SelectedValue = 13;

                // Only the first infCpl under each infAdic is used. If several infAdic elements
                // exist, the last one processed is what stays in txtInfoNf.
                foreach (object item in infoAdic) {
                    var itemXml = (XmlElement)item;

                    var prod_xml_qtde = itemXml.GetElementsByTagName("infCpl");
                    if (prod_xml_qtde.Count > 0) {
                        txtInfoNf.Text = prod_xml_qtde[0].InnerText;
                    }
                }

                // CNPJ, xNome and IE are required for each emitter element, and the CNPJ and IE go
                // straight into txtCnpj and txtIe.
                foreach (XmlElement item in elemEmit) {
                    XmlNodeList emp_cnpj = item.GetElementsByTagName("CNPJ");
                    XmlNodeList emp_nome = item.GetElementsByTagName("xNome");
                    XmlNodeList emp_nome_fantasia = item.GetElementsByTagName("xFant");
                    XmlNodeList emp_ie = item.GetElementsByTagName("IE");
                     empresaCnpj = emp_cnpj[0].InnerText;
                      string empresaNome = emp_nome[0].InnerText;
                    if (emp_nome_fantasia.Count > 0) {
                        string empresaNomeFantasia = emp_nome_fantasia[0].InnerText;
                    }
                    empresaIe = emp_ie[0].InnerText;

                    txtCnpj.Text = empresaCnpj;
                    txtIe.Text = empresaIe;
                     
                }
                // Every address tag except fone is indexed without a count check, so an emitter
                // address missing xLgr, nro, xBairro, cMun, xMun, UF or CEP stops the import
                // through the outer catch. cMun and UF are kept in empresaMunicipio and empresaUf.
                // They become the fallback location for a recipient that has no city code of its
                // own.
                foreach (XmlElement item in elemEnderEmit) {
                    XmlNodeList emp_end_logradouro = item.GetElementsByTagName("xLgr");
                    XmlNodeList emp_end_nro = item.GetElementsByTagName("nro");
                    XmlNodeList emp_end_bairro = item.GetElementsByTagName("xBairro");
                    XmlNodeList emp_end_codigo_municipio = item.GetElementsByTagName("cMun");
                    XmlNodeList emp_municipio = item.GetElementsByTagName("xMun");
                    XmlNodeList emp_uf = item.GetElementsByTagName("UF");
                    XmlNodeList emp_cep = item.GetElementsByTagName("CEP");
                    XmlNodeList emp_tel = item.GetElementsByTagName("fone");

                    string logradouro = emp_end_logradouro[0].InnerText;
                    string nro = emp_end_nro[0].InnerText;
                    string bairro = emp_end_bairro[0].InnerText;
                     empresaMunicipio = emp_end_codigo_municipio[0].InnerText;
                     string nomeMunicipio = emp_municipio[0].InnerText;
                     empresaUf = emp_uf[0].InnerText;
                     string cep = emp_cep[0].InnerText;
                     string telefone;
                    if (emp_tel.Count > 0) {
                        telefone = emp_tel[0].InnerText;
                    }
                }

                // When both CPF and CNPJ are present, the CNPJ check runs second and overwrites
                // clienteCpfCnpj. When neither is present the value stays empty, which later skips
                // client insertion. xNome is required, and a missing IE becomes an empty string.
                foreach (XmlElement item in elemDest) {
                    XmlNodeList clienteCpf = item.GetElementsByTagName("CPF");
                    XmlNodeList clienteCnpj = item.GetElementsByTagName("CNPJ");
                    XmlNodeList clienteNome = item.GetElementsByTagName("xNome");

                    if (clienteCpf.Count > 0) {
                        clienteCpfCnpj = clienteCpf[0].InnerText;
                    }
                    if (clienteCnpj.Count > 0) {
                        clienteCpfCnpj = clienteCnpj[0].InnerText;
                    }
                    clienteNo = clienteNome[0].InnerText;

                    XmlNodeList clienteIe = item.GetElementsByTagName("IE");
                    if (clienteIe.Count > 0) {
                        clienteInscrEstadual = clienteIe[0].InnerText;
                    } else {
                        clienteInscrEstadual = "";
                    }

                    XmlNodeList clienteIndIEDest = item.GetElementsByTagName("indIEDest");
                    if (clienteIndIEDest.Count > 0) {
                        string indIEDest = clienteIndIEDest[0].InnerText;
                    }
                }

                // When this block is skipped, every recipient address field keeps its empty-string
                // default. Inside it, logradouro, number, bairro, city code, city name and UF are
                // required, while CEP is optional and phone falls back to "" when absent.
                if (txtModelo.Text == "55") {
                    foreach (XmlElement item in elemEnderDest) {
                        XmlNodeList clienteEnderecoLogradouro = item.GetElementsByTagName("xLgr");
                        XmlNodeList clienteEnderecoNumero = item.GetElementsByTagName("nro");
                        XmlNodeList clienteEnderecoBairro = item.GetElementsByTagName("xBairro");
                        XmlNodeList clienteEnderecoCodigoMunicipio = item.GetElementsByTagName("cMun");
                        XmlNodeList clienteEnderecoMunicipio = item.GetElementsByTagName("xMun");
                        XmlNodeList clienteEnderecoUf = item.GetElementsByTagName("UF");
                        XmlNodeList clienteEnderecoCep = item.GetElementsByTagName("CEP");
                        XmlNodeList clienteEnderecoTelefone = item.GetElementsByTagName("fone");
                        XmlNodeList clienteEnderecoCodigoPais = item.GetElementsByTagName("cPais");
                        XmlNodeList clienteEnderecoPais = item.GetElementsByTagName("xPais");
                        clientePesLogradouro = clienteEnderecoLogradouro[0].InnerText;
                        clientePesNumero = clienteEnderecoNumero[0].InnerText;
                        clientePesBairro = clienteEnderecoBairro[0].InnerText;
                        clientePesCodigoMunicipio = clienteEnderecoCodigoMunicipio[0].InnerText;
                        clientePesMunicipio = clienteEnderecoMunicipio[0].InnerText;
                        clientePesUf = clienteEnderecoUf[0].InnerText;
                        if (clienteEnderecoCep.Count > 0) {
                            clientePesCep = clienteEnderecoCep[0].InnerText;
                        }

                        if (clienteEnderecoTelefone.Count > 0) {
                            clientePesTelefone = clienteEnderecoTelefone[0].InnerText;
                        } else {
                            clientePesTelefone = "";
                        }
                        if (clienteEnderecoCodigoPais.Count > 0) {
                            string codigoPais = clienteEnderecoCodigoPais[0].InnerText;
                        }
                        if (clienteEnderecoPais.Count > 0) {
                            string pais = clienteEnderecoPais[0].InnerText;
                        }
                    }
                }

                // *** Importar totais
                foreach (XmlElement item in icmsTot) {
                    XmlNodeList valorBaseIcms = item.GetElementsByTagName("vBC");
                    XmlNodeList valorIcms = item.GetElementsByTagName("vICMS");
                    XmlNodeList valorIcmsDesonerado = item.GetElementsByTagName("vICMSDeson");
                    XmlNodeList valorBaseIcmsSt = item.GetElementsByTagName("vBCST");
                    XmlNodeList valorSt = item.GetElementsByTagName("vST");
                    XmlNodeList valorProd = item.GetElementsByTagName("vProd");
                    XmlNodeList valorFrete = item.GetElementsByTagName("vFrete");
                    XmlNodeList valorSeguro = item.GetElementsByTagName("vSeg");
                    XmlNodeList valorDesconto = item.GetElementsByTagName("vDesc");
                    XmlNodeList valorII = item.GetElementsByTagName("vII");
                    XmlNodeList valorIpi = item.GetElementsByTagName("vIPI");
                    XmlNodeList valorPis = item.GetElementsByTagName("vPIS");
                    XmlNodeList valorCofins = item.GetElementsByTagName("vCOFINS");
                    XmlNodeList valorOutrasDespesas = item.GetElementsByTagName("vOutro");
                    XmlNodeList valorNf = item.GetElementsByTagName("vNF");
                    XmlNodeList valorTotTrib = item.GetElementsByTagName("vTotTrib");

                    XmlNodeList valorFCPST = item.GetElementsByTagName("vFCPST");
                    XmlNodeList valorFCP = item.GetElementsByTagName("vFCP");

                    valorIcmsDesonerado = item.GetElementsByTagName("vICMSDeson");
                    // The optional vICMSDeson, vFCPST and vFCP values are parsed and re-rendered
                    // through decimal, and default to "0" when the tag is missing.
                    if (valorIcmsDesonerado.Count > 0) {
                        txtValorICMSDesonerado.Text = Convert.ToDecimal(valorIcmsDesonerado[0].InnerText.Replace(".", ",")).ToString();
                    } else {
                        txtValorICMSDesonerado.Text = "0";
                    }
                    if (valorFCPST.Count > 0) {
                        txtValorFCP_ST.Text = Convert.ToDecimal(valorFCPST[0].InnerText.Replace(".", ",")).ToString();
                    } else {
                        txtValorFCP_ST.Text = "0";
                    }
                    if (valorFCP.Count > 0) {
                        txtValorFCP.Text = Convert.ToDecimal(valorFCP[0].InnerText.Replace(".", ",")).ToString();
                    } else {
                        txtValorFCP.Text = "0";
                    }
                    // These totals are copied as text with only the dot swapped, not parsed as
                    // numbers. Every one of these tags must exist, or the import stops in the
                    // outer catch.
                    txtBaseIcmsSt.Text = valorBaseIcmsSt[0].InnerText.Replace(".", ",");
                    txtIcmsSt.Text = valorSt[0].InnerText.Replace(".", ",");
                    txtIpi.Text = valorIpi[0].InnerText.Replace(".", ",");
                    txtPis.Text = valorPis[0].InnerText.Replace(".", ",");
                    txtCofins.Text = valorCofins[0].InnerText.Replace(".", ",");
                    txtDespesas.Text = valorOutrasDespesas[0].InnerText.Replace(".", ",");
                    txtTotalProduto.Text = valorProd[0].InnerText.Replace(".", ",");
                    txtFrete.Text = valorFrete[0].InnerText.Replace(".", ",");
                    txtSeguro.Text = valorSeguro[0].InnerText.Replace(".", ",");
                    txtDesconto.Text = valorDesconto[0].InnerText.Replace(".", ",");
                    txtTotalNota.Text = valorNf[0].InnerText.Replace(".", ",");
                }

                string nfeChave;
                if (autorizado) {
                    foreach (XmlElement item in elemID) {
                        // chNFe is required in every infProt. If several infProt elements exist,
                        // the key from the last one is what stays in txtChaveNfe.
                        nfeChave = item.GetElementsByTagName("chNFe")[0].InnerText;
                        txtChaveNfe.Text = nfeChave;
                    }                    
                } else {
                    // chaveImportada is a member of this class and is set outside this method.
                    txtChaveNfe.Text = chaveImportada;
                } 

                foreach (XmlElement item in elemIde) {
                    XmlNodeList tx_nfe_modelo = item.GetElementsByTagName("mod");
                    XmlNodeList tx_nfe_serie = item.GetElementsByTagName("serie");
                    XmlNodeList tx_nfe_numero = item.GetElementsByTagName("nNF");
                    XmlNodeList tx_nfe_data_emit = item.GetElementsByTagName("dhEmi");
                    XmlNodeList dhSaiEntNode = item.GetElementsByTagName("dhSaiEnt");

                    string mod = tx_nfe_modelo[0].InnerText;
                    string serie = tx_nfe_serie[0].InnerText;
                    string nNf = tx_nfe_numero[0].InnerText;
                    string stringDEmi = tx_nfe_data_emit[0].InnerText;

                    txtSerie.Text = serie;
                    txtModelo.Text = mod;
                    txtNumNota.Text = nNf;
                    // dhEmi starts with a year-month-day pattern, so characters 0–3 are the year,
                    // 5–6 the month and 8–9 the day. They are reassembled as dd/MM/yyyy and copied
                    // into the entry date too.
                    txtEmissao.Text = stringDEmi.Substring(8, 2) + "/" + stringDEmi.Substring(5, 2) + "/" + stringDEmi.Substring(0, 4);

                    txtEntrada.Text = txtEmissao.Text;
                }

                // This must run after the ide loop, because each receivable number is built from
                // txtNumNota plus a 1-based counter. With note number 123 and two dup elements,
                // the documents become "123/1" and "123/2". The original, current and document
                // values of each receivable all start equal to its vDup.
                if (cobr.Count > 0) {
                    XmlNodeList cobrDup = ((XmlElement)cobr[0]).GetElementsByTagName("dup");
                     int counterFaturas = 0;

                    foreach (XmlElement detalCobr in cobrDup) {
                        counterFaturas++;
                        XmlNodeList tx_num_titulo = detalCobr.GetElementsByTagName("nDup");
                        XmlNodeList tx_dt_vencimento = detalCobr.GetElementsByTagName("dVenc");
                        XmlNodeList tx_vlr_titulo = detalCobr.GetElementsByTagName("vDup");
                        
                        string numeroTitulo = tx_num_titulo[0].InnerText;
                        string stringVencimento = tx_dt_vencimento[0].InnerText;
                        // dVenc is rearranged from year-month-day into dd/MM/yyyy and then parsed
                        // by Convert.ToDateTime, which applies the current culture's date order.
                        string vencimento = stringVencimento.Substring(8, 2) + "/" + stringVencimento.Substring(5, 2) + "/" + stringVencimento.Substring(0, 4);
                        decimal valor = Convert.ToDecimal(tx_vlr_titulo[0].InnerText.Replace(".", ","));

                        ValviRiaContasReceber contaReceber = new ValviRiaContasReceber();
                        contaReceber.NumeroDocumento = txtNumNota.Text + "/" + counterFaturas;
                        contaReceber.Valor = valor;
                        contaReceber.ValorAtual = valor;
                        contaReceber.ValorDocumento = valor;
                        contaReceber.DataVencimento = Convert.ToDateTime(vencimento);
                        listaFaturas.Add(contaReceber);
                    }
                }

                // existeCliente runs first even for an empty document number; on a match it fills
                // the supplier code, name and state boxes. Insertion happens only when there is no
                // match and the number is not empty. A recipient with no city code, as when no
                // enderDest was read, takes the emitter's city code and UF. The nome fantasia
                // argument is always an empty string here.
                if (!existeCliente("PD.cpfcnpj", " tipo_cliente = 'S' ", clienteCpfCnpj) && clienteCpfCnpj != "") {
                    if (clientePesCodigoMunicipio == "") {
                        clientePesCodigoMunicipio = empresaMunicipio;
                        clientePesUf = empresaUf;
                    }
                    insereCliente(clienteCpfCnpj, clienteNo, clienteNomeFantasia, clienteInscrEstadual, clientePesLogradouro, clientePesNumero, clientePesBairro, clientePesCodigoMunicipio, clientePesMunicipio, clientePesUf, clientePesCep, clientePesTelefone);                   
                }

                // Builds one Nfe per det; cProd, cEAN, xProd, NCM, CFOP, uCom and cEANTrib are
                // required. A product code exactly 13 characters long is passed to
                // localizaProduto, and that result becomes IdProduto. Any other length is stored
                // as IdProduto unchanged, while cProd always keeps the XML value.
                foreach (XmlElement item in elemDet) {
                    Nfe itemNfe = new Nfe();
                    XmlNodeList prod_xml_itens = item.GetElementsByTagName("vTotTrib");
                    XmlNodeList prod_xml_xprod = item.GetElementsByTagName("xProd");
                    XmlNodeList prod_xml_cprod = item.GetElementsByTagName("cProd");
                    XmlNodeList prod_xml_cean = item.GetElementsByTagName("cEAN");
                    prod_xml_xprod = item.GetElementsByTagName("xProd");
                    XmlNodeList xmlNCM = item.GetElementsByTagName("NCM");
                    XmlNodeList xmlCFOP = item.GetElementsByTagName("CFOP");
                    XmlNodeList prod_xml_ucom = item.GetElementsByTagName("uCom");
                    XmlNodeList prod_xml_ceantrib = item.GetElementsByTagName("cEANTrib");
                    string prod_xml_prod = prod_xml_cprod[0].InnerText;
                    string prod_xml_ean = prod_xml_cean[0].InnerText;
                    string prod_xml_xprod2 = prod_xml_xprod[0].InnerText;
                    string prod_xml_ncm = xmlNCM[0].InnerText;
                    string prod_xml_cfop = xmlCFOP[0].InnerText;
                    string prod_xml_ucomm = prod_xml_ucom[0].InnerText;
                    string prod_xml_ceanTributarios = prod_xml_ceantrib[0].InnerText;

                    if (prod_xml_prod.Length == 13) {
                        itemNfe.IdProduto = localizaProduto(prod_xml_prod);
                    } else {
                        itemNfe.IdProduto = prod_xml_prod;
                    }
                    itemNfe.xProd = prod_xml_xprod2;
                    itemNfe.cProd = prod_xml_prod;
                    itemNfe.cEAN = prod_xml_ean;
                    itemNfe.NCM = prod_xml_ncm;
                    itemNfe.CFOP = prod_xml_cfop;
                    itemNfe.uCom = prod_xml_ucomm;
                    itemNfe.cEANTrib = prod_xml_ceanTributarios;

                    XmlNodeList prod_qtde = item.GetElementsByTagName("qCom");
                    XmlNodeList prod_valor_unitario = item.GetElementsByTagName("vUnCom");
                    XmlNodeList valorProd = item.GetElementsByTagName("vProd");
                    XmlNodeList prod_valor_frete = item.GetElementsByTagName("vFrete");
                    XmlNodeList prod_valor_despesa = item.GetElementsByTagName("vOutro");
                    XmlNodeList prod_valor_desconto = item.GetElementsByTagName("vDesc");
                    XmlNodeList prod_valor_seguro = item.GetElementsByTagName("vSeg");
                    XmlNodeList prod_valor_pRedBC = item.GetElementsByTagName("pRedBC");

                    itemNfe.qCom = Convert.ToDecimal(prod_qtde[0].InnerText.Replace(".", ","));
                    itemNfe.vUnCom = Convert.ToDecimal(prod_valor_unitario[0].InnerText.Replace(".", ","));
                    // qCom and vUnCom keep full precision. vProd goes through decimal.Round, which
                    // by default rounds halves to even, so 10.125 is stored as 10.12 and 10.135 as
                    // 10.14.
                    itemNfe.vProd = decimal.Round(Convert.ToDecimal(valorProd[0].InnerText.Replace(".", ",")), 2);


                    // ** Impostos                    
                    XmlNodeList orig = item.GetElementsByTagName("orig");
                    // Each of these searches covers the whole det element, so index 0 is the first
                    // matching tag in document order, whichever tax group contains it.
                    XmlNodeList cst = item.GetElementsByTagName("CST");
                    XmlNodeList CSOSN = item.GetElementsByTagName("CSOSN");
                    XmlNodeList modBC = item.GetElementsByTagName("modBC");
                    XmlNodeList vBC = item.GetElementsByTagName("vBC");
                    XmlNodeList pICMS = item.GetElementsByTagName("pICMS");
                    XmlNodeList vICMS = item.GetElementsByTagName("vICMS");
                    XmlNodeList modBCST = item.GetElementsByTagName("modBCST");
                    XmlNodeList pMVAST = item.GetElementsByTagName("pMVAST");
                    XmlNodeList vBCST = item.GetElementsByTagName("vBCST");
                    XmlNodeList pICMSST = item.GetElementsByTagName("pICMSST");
                    XmlNodeList vICMSST = item.GetElementsByTagName("vICMSST");

                    XmlNodeList vBCFCPST = item.GetElementsByTagName("vBCFCPST");
                    XmlNodeList pFCPST = item.GetElementsByTagName("pFCPST");
                    XmlNodeList vFCPST = item.GetElementsByTagName("vFCPST");

                    XmlNodeList vBCFCP = item.GetElementsByTagName("vBCFCP");
                    XmlNodeList pFCP = item.GetElementsByTagName("pFCP");
                    XmlNodeList vFCP = item.GetElementsByTagName("vFCP");
                    XmlNodeList vICMSDesonerado = item.GetElementsByTagName("vICMSDeson");

                    // Each optional FCP and desonerated amount defaults to zero when its tag is
                    // absent. A present but non-numeric value throws and ends the whole import.
                    if (vICMSDesonerado.Count > 0) {
                        itemNfe.ICMSDesonerado = Convert.ToDecimal(vICMSDesonerado[0].InnerText.Replace(".", ","));
                    } else {
                        itemNfe.ICMSDesonerado = 0.00m;
                    }
                    if (vBCFCPST.Count > 0) {
                        itemNfe.vBCFCPST = Convert.ToDecimal(vBCFCPST[0].InnerText.Replace(".", ","));
                    } else {
                        itemNfe.vBCFCPST = 0.00m;
                    }
                    if (pFCPST.Count > 0) {
                        itemNfe.pFCPST = Convert.ToDecimal(pFCPST[0].InnerText.Replace(".", ","));
                    } else {
                        itemNfe.pFCPST = 0.00m;
                    }
                    if (vFCPST.Count > 0) {
                        itemNfe.vFCPST = Convert.ToDecimal(vFCPST[0].InnerText.Replace(".", ","));
                    } else {
                        itemNfe.vFCPST = 0.00m;
                    }
                    if (vBCFCP.Count > 0) {
                        itemNfe.vBCFCP = Convert.ToDecimal(vBCFCP[0].InnerText.Replace(".", ","));
                    } else {
                        itemNfe.vBCFCP = 0.00m;
                    }
                    if (pFCP.Count > 0) {
                        itemNfe.pFCP = Convert.ToDecimal(pFCP[0].InnerText.Replace(".", ","));
                    } else {
                        itemNfe.pFCP = 0.00m;
                    }
                    if (vFCP.Count > 0) {
                        itemNfe.vFCP = Convert.ToDecimal(vFCP[0].InnerText.Replace(".", ","));
                    } else {
                        itemNfe.vFCP = 0.00m;
                    }

                    item.GetElementsByTagName("CST");
                    XmlNodeList vBCPis = item.GetElementsByTagName("vBC");
                    XmlNodeList pPIS = item.GetElementsByTagName("pPIS");
                    XmlNodeList vPIS = item.GetElementsByTagName("vPIS");

                    item.GetElementsByTagName("CST");
                    XmlNodeList vBCCofins = item.GetElementsByTagName("vBC");
                    XmlNodeList pCOFINS = item.GetElementsByTagName("pCOFINS");
                    XmlNodeList vCOFINS = item.GetElementsByTagName("vCOFINS");

                    // orig is required and stored as text. modBC is stored as a decimal and
                    // defaults to zero when missing.
                    itemNfe.ICMSorig = orig[0].InnerText.Replace(".", ",");
                     
                    if (modBC.Count > 0) {
                        itemNfe.ICMSmodBC = Convert.ToDecimal(modBC[0].InnerText.Replace(".", ","));
                    } else {
                        itemNfe.ICMSmodBC = 0.00m;
                    }
                    string csosn = "";

                    // CSOSN codes are mapped to three-digit CSTs: 500 becomes "060", 400 becomes
                    // "041" and 300 becomes "040". Any other CSOSN, such as 102, becomes "000".
                    // Without a CSOSN, the first CST under the item gets a leading "0", so "00"
                    // becomes "000" and "60" becomes "060", with "10" handled separately.
                    if (CSOSN.Count > 0) {
                        csosn = CSOSN[0].InnerText;
                        if (csosn == "500") {
                            itemNfe.ICMSCST = "060";
                        } else if (csosn == "400") {
                            itemNfe.ICMSCST = "041";
                        } else if (csosn == "300") {
                            itemNfe.ICMSCST = "040";
                        } else {
                            itemNfe.ICMSCST = "000";
                        }
                    } else {
                        if (cst[0].InnerText == "10") { // no simples nacional o cst 10 que dizer que o icm é st e é retido no frente de loja
                            itemNfe.ICMSCST = "060";
                        } else {
                            itemNfe.ICMSCST = "0" + cst[0].InnerText;
                        }
                    }

                    // The ST group is read only when modBCST exists. Inside it, each ST value
                    // defaults to zero if its own tag is missing. All five are zero when modBCST
                    // is absent.
                    if (modBCST.Count > 0) {
                        if (modBCST.Count > 0) {
                            itemNfe.ICMSmodBCST = Convert.ToDecimal(modBCST[0].InnerText.Replace(".", ","));
                        } else {
                            itemNfe.ICMSmodBCST = 0.00m;
                        }
                        if (pMVAST.Count > 0) {
                            itemNfe.ICMSpMVAST = Convert.ToDecimal(pMVAST[0].InnerText.Replace(".", ","));
                        } else {
                            itemNfe.ICMSpMVAST = 0.00m;
                        }
                        if (vBCST.Count > 0) {
                            itemNfe.ICMSvBCST = Convert.ToDecimal(vBCST[0].InnerText.Replace(".", ","));
                        } else {
                            itemNfe.ICMSvBCST = 0.00m;
                        }
                        if (pICMSST.Count > 0) {
                            itemNfe.ICMSpICMSST = Convert.ToDecimal(pICMSST[0].InnerText.Replace(".", ","));
                        } else {
                            itemNfe.ICMSpICMSST = 0.00m;
                        }
                        if (vICMSST.Count > 0) {
                            itemNfe.ICMSvICMSST = Convert.ToDecimal(vICMSST[0].InnerText.Replace(".", ","));
                        } else {
                            itemNfe.ICMSvICMSST = 0.00m;
                        }
                    } else {
                        itemNfe.ICMSmodBCST = 0.00m;
                        itemNfe.ICMSpMVAST = 0.00m;
                        itemNfe.ICMSvBCST = 0.00m;
                        itemNfe.ICMSpICMSST = 0.00m;
                        itemNfe.ICMSvICMSST = 0.00m;
                    }

                    // When ConfiguracaoSistema.TipoEmpresa is "0" or "2", PIS and COFINS are
                    // zeroed, their CSTs become empty strings and nothing is added to the PIS and
                    // COFINS base sums. Any other value reads these amounts from the item.
                    if (ConfiguracaoSistema.TipoEmpresa == "0" || ConfiguracaoSistema.TipoEmpresa == "2") {
                        itemNfe.PISvBC = 0.00m;
                        itemNfe.pPIS = 0.00m;
                        itemNfe.vPIS = 0.00m;
                        itemNfe.PISCST = "";
                        itemNfe.COFINSvBC = 0.00m;
                        itemNfe.pCOFINS = 0.00m;
                        itemNfe.vCOFINS = 0.00m;
                        itemNfe.COFINSCST = "";
                    } else {
                        // Each PIS rate and value defaults to zero when its tag is missing. When
                        // the item has no vBC at all, all three PIS fields stay zero.
                        if (vBCPis.Count > 0) {
                            if (vBCPis.Count > 0) {
                                itemNfe.PISvBC = Convert.ToDecimal(vBCPis[0].InnerText.Replace(".", ","));
                            } else {
                                itemNfe.PISvBC = 0.00m;
                            }
                            if (pPIS.Count > 0) {
                                itemNfe.pPIS = Convert.ToDecimal(pPIS[0].InnerText.Replace(".", ","));
                            } else {
                                itemNfe.pPIS = 0.00m;
                            }
                            if (vPIS.Count > 0) {
                                itemNfe.vPIS = Convert.ToDecimal(vPIS[0].InnerText.Replace(".", ","));
                            } else {
                                itemNfe.vPIS = 0.00m;
                            }
                        } else {
                            itemNfe.PISvBC = 0.00m;
                            itemNfe.pPIS = 0.00m;
                            itemNfe.vPIS = 0.00m;
                        }
                        if (vBCCofins.Count > 0) {
                            itemNfe.COFINSvBC = Convert.ToDecimal(vBCCofins[0].InnerText.Replace(".", ","));
                            if (pCOFINS.Count > 0) {
                                itemNfe.pCOFINS = Convert.ToDecimal(pCOFINS[0].InnerText.Replace(".", ","));
                            } else {
                                itemNfe.pCOFINS = 0.00m;
                            }
                            if (vCOFINS.Count > 0) {
                                itemNfe.vCOFINS = Convert.ToDecimal(vCOFINS[0].InnerText.Replace(".", ","));
                            } else {
                                itemNfe.vCOFINS = 0.00m;
                            }
                        } else {
                            itemNfe.COFINSvBC = 0.00m;
                            itemNfe.pCOFINS = 0.00m;
                            itemNfe.vCOFINS = 0.00m;
                        }
                        // CST "50" is assigned to both PIS and COFINS when either value is
                        // positive; vPIS 0 with vCOFINS 3.04 still gives "50" to both. When both
                        // are zero, the two CST properties keep whatever the new Nfe started with.
                        if (Convert.ToDecimal(itemNfe.vPIS) > 0.00m || (Convert.ToDecimal(itemNfe.vCOFINS)) > 0.00m) {
                            itemNfe.PISCST = "50";
                            itemNfe.COFINSCST = "50";
                        }

                        // Running sums for the PIS and COFINS base boxes, which are written only
                        // after every item has been read.
                        basePis = basePis + itemNfe.PISvBC;
                        baseCofins = baseCofins + itemNfe.COFINSvBC;
                    }
                    // IPI value and rate each default to zero when their tag is absent from the
                    // item.
                    XmlNodeList vIPI = item.GetElementsByTagName("vIPI");
                    XmlNodeList pIPI = item.GetElementsByTagName("pIPI");

                    if (vIPI.Count > 0) {
                        itemNfe.vIpi = Convert.ToDecimal(vIPI[0].InnerText.Replace(".", ","));
                    } else {
                        itemNfe.vIpi = 0.00m;
                    }
                    if (pIPI.Count > 0) {
                        itemNfe.pIpi = Convert.ToDecimal(pIPI[0].InnerText.Replace(".", ","));
                    } else {
                        itemNfe.pIpi = 0.00m;
                    }

                    // Per-item freight, other expenses, discount and insurance default to zero.
                    // Only vOutro is also added into totalDespesasOutras.
                    if (prod_valor_frete.Count > 0) {
                        itemNfe.ValorFreteProd = Convert.ToDecimal(prod_valor_frete[0].InnerText.Replace(".", ","));
                    } else {
                        itemNfe.ValorFreteProd = 0.00m;
                    }

                    if (prod_valor_despesa.Count > 0) {
                        itemNfe.ValorDespesa = Convert.ToDecimal(prod_valor_despesa[0].InnerText.Replace(".", ","));
                        totalDespesasOutras = totalDespesasOutras + itemNfe.ValorDespesa;
                    } else {
                        itemNfe.ValorDespesa = 0.00m;
                    }
                    if (prod_valor_desconto.Count > 0) {
                        itemNfe.ValorDesconto = Convert.ToDecimal(prod_valor_desconto[0].InnerText.Replace(".", ","));
                    } else {
                        itemNfe.ValorDesconto = 0.00m;
                    }
                    if (prod_valor_seguro.Count > 0) {
                        itemNfe.ValorSeguro = Convert.ToDecimal(prod_valor_seguro[0].InnerText.Replace(".", ","));
                    } else {
                        itemNfe.ValorSeguro = 0.00m;
                    }
                    // pRedBC is assigned only when the tag is present; otherwise it keeps the
                    // value the new Nfe started with.
                    if (prod_valor_pRedBC.Count > 0) {
                        itemNfe.pRedBC = Convert.ToDecimal(prod_valor_pRedBC[0].InnerText.Replace(".", ","));
                    }

                    // CstIcms starts as a copy of ICMSCST. "010" is recoded to "060" with ICMS
                    // zeroed. Any other code reads base, rate and value from the first vBC, pICMS
                    // and vICMS under the item, defaulting each to zero.
                    itemNfe.CstIcms = itemNfe.ICMSCST;
                    if (itemNfe.CstIcms == "010") {
                        itemNfe.CstIcms = "060";
                        itemNfe.ICMSvBC = 0.00m;
                        itemNfe.ICMSpICMS = 0.00m;
                        itemNfe.ICMSvICMS = 0.00m;
                    } else {
                        if (vBC.Count > 0) {
                            itemNfe.ICMSvBC = Convert.ToDecimal(vBC[0].InnerText.Replace(".", ","));

                        } else {
                            itemNfe.ICMSvBC = 0.00m;
                        }
                        if (pICMS.Count > 0) {
                            itemNfe.ICMSpICMS = Convert.ToDecimal(pICMS[0].InnerText.Replace(".", ","));
                        } else {
                            itemNfe.ICMSpICMS = 0.00m;
                        }
                        if (vICMS.Count > 0) {
                            itemNfe.ICMSvICMS = Convert.ToDecimal(vICMS[0].InnerText.Replace(".", ","));
                        } else {
                            itemNfe.ICMSvICMS = 0.00m;
                        }
                    }
                    // For "060", "040" and "041" the ICMS base, rate and value are forced back to
                    // zero even if the XML carried amounts. Those items therefore add nothing to
                    // the sums below.
                    if (itemNfe.CstIcms == "060" || itemNfe.CstIcms == "040" || itemNfe.CstIcms == "041") {
                        itemNfe.ICMSvBC = 0.00m;
                        itemNfe.ICMSpICMS = 0.00m;
                        itemNfe.ICMSvICMS = 0.00m;
                    }
                    // The form's ICMS base and value are these item sums, not the vBC and vICMS of
                    // ICMSTot. An item with CST 000 and ICMS 18.00 plus an item with CST 060 and
                    // ICMS 5.00 give a total of 18.00.
                    icmsBaseCalculo = icmsBaseCalculo + itemNfe.ICMSvBC;
                    icmsValor = icmsValor + itemNfe.ICMSvICMS;

                    listaNfe.Add(itemNfe);
                }

                txtIcms.Text = icmsValor.ToString();
                txtBaseIcms.Text = icmsBaseCalculo.ToString();

                txtBasePis.Text = basePis.ToString();
                txtBaseCofins.Text = baseCofins.ToString();

                // The grid is bound only after every item has been added, and FormataItensNota
                // then runs against the bound grid.
                gridItensNota.DataSource = listaNfe;

                FormataItensNota();

            } catch (Exception) {
                MessageBox.Show("Documento não está autorizado !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Returns a product's main EAN through ProdutoDAO.Retorna_ean_principal, opening a
        /// connection in a using block for that single call. idProduto must convert to Int32. A
        /// conversion or database error is shown in a message box, and the method then returns an
        /// empty string.
        /// </summary>
        private string retornaEan(string idProduto) {
            string ean = "";
            try {
                ConexaoSql conn = new ConexaoSql();
                using (SqlConnection conexao = conn.Open()) {
                    ProdutoDAO dao = new ProdutoDAO(conexao);
                    ean = dao.Retorna_ean_principal(Convert.ToInt32(idProduto));
                }
            } catch (Exception e) {
                MessageBox.Show(" Erro :: " + e.Message);
            }
            return ean;
        }
        /// <summary>
        /// Looks up a person through PessoaDAO.LocalizarPessoa with the given column, filter text
        /// and value, and returns true when a Pessoa comes back. On a match it also writes that
        /// person's id, name and state into the supplier boxes, so calling it changes the form. Any
        /// exception is shown in a message box and yields false. A caller sees that false the same
        /// way as no match.
        /// </summary>
        private bool existeCliente(string Campo, string TipoPessoa, string Valor) {
            bool Retorno = false;
            try {
                ConexaoSql Conn = new ConexaoSql();
                using (SqlConnection Conexao = Conn.Open()) {
                    PessoaDAO DAO = new PessoaDAO(Conexao);
                    Pessoa Pojo_Pessoa = null;


                    Pojo_Pessoa = DAO.LocalizarPessoa(Campo, TipoPessoa, Valor);
                    if (Pojo_Pessoa != null) {

                        Retorno = true;
                        txtCodFornecedor.Text = Pojo_Pessoa.pessoa_id.ToString();
                        txtFornecedor.Text = Pojo_Pessoa.nome_pessoa;
                        txtEstado.Text = Pojo_Pessoa.Estado;
                    }
                    Conn.Close();
                }
            } catch (Exception e) {
                MessageBox.Show(" Erro :: " + e.Message);
            }
            return Retorno;
        }
    }
}
