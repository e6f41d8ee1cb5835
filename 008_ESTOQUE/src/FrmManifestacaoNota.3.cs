/*
 * Fills the note-entry form from an authorized electronic invoice XML (an nfeProc holding an NFe
 * and its protNFe) and builds the in-memory item and installment lists. PreLancamento walks the
 * header, issuer, recipient, totals, protocol and billing nodes, writing text boxes as it goes,
 * then turns each det into an Nfe object with a matched product id and normalized ICMS, PIS,
 * COFINS and IPI values, and binds the list to gridItensNota. The order matters: txtNumNota is set
 * before installments use it, txtChaveNfe before RetornaCodigoAssociado reads it, and
 * existeFornecedor fills txtCodFornecedor before the item loop parses it with int.Parse. The
 * helpers retornaEan, RetornaCodigoAssociado and existeFornecedor each open their own
 * SqlConnection per call, show any exception in a MessageBox and return a default ("" or false)
 * instead of throwing.
 */
using DAO;
using DB;
using POJOS;
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Xml;
using UTEIS;

namespace ESTOQUE
{
    public partial class FrmManifestacaoNota : Form
    {
        /// <summary>
        /// Reads the authorized-note XML and loads it into the form and into listaNfe, listaFaturas
        /// and ListaProdutosAssociados, which are only appended to here. Each XmlNodeList is
        /// located once up front from nfeProc, NFe and infNFe, then consumed by the loops below.
        /// There is no try/catch, so any missing required element ends the whole load with an
        /// exception.
        /// </summary>
        private void PreLancamento(XmlDocument xmlDocument)
        {
            // Limpeza da Variavel Global
            LimpaPreLancamento();
            // Declaração dos Objetos
            iErro = 0;
            // Expects an nfeProc root. On a bare NFe without the protocol wrapper, xList[0] is
            // null and the cast on the next line throws before any field is filled.
            XmlNodeList xList = xmlDocument.GetElementsByTagName("nfeProc");
            XmlNode xmlnode = ((XmlElement)xList[0]).GetElementsByTagName("NFe")[0];
            var xmlElements = ((XmlElement)xmlnode).GetElementsByTagName("infNFe");
            XmlNodeList IdElements = ((XmlElement)xmlElements[0]).GetElementsByTagName("ide");
            XmlNodeList EmitElements = ((XmlElement)xmlElements[0]).GetElementsByTagName("emit");
            XmlNodeList EnderEmitElements = ((XmlElement)EmitElements[0]).GetElementsByTagName("enderEmit");
            XmlNodeList DestElements = ((XmlElement)xmlElements[0]).GetElementsByTagName("dest");
            XmlNodeList EnderDestElements = ((XmlElement)DestElements[0]).GetElementsByTagName("enderDest");
            XmlNodeList DetElements = ((XmlElement)xmlElements[0]).GetElementsByTagName("det");
            // protNFe sits beside NFe under nfeProc rather than inside infNFe, so it is searched
            // from xList[0]. Its infProt supplies chNFe for txtChaveNfe.
            XmlNodeList NProtElements = ((XmlElement)((XmlElement)xList[0]).GetElementsByTagName("protNFe")[0]).GetElementsByTagName("infProt");
            // GetElementsByTagName searches all descendants, so total is found from nfeProc even
            // though it lives inside infNFe. Later loops that read tags from a node also pick up
            // matches at any depth below it.
            XmlNodeList ICMSTotElements = ((XmlElement)xList[0]).GetElementsByTagName("total");
            var ICMSTotElements2 = ((XmlElement)ICMSTotElements[0]).GetElementsByTagName("ICMSTot");
            XmlNodeList infAddElements = ((XmlElement)xmlElements[0]).GetElementsByTagName("infAdic");
            var ImpostoElements = ((XmlElement)DetElements[0]).GetElementsByTagName("imposto");
            // cobr is optional in a note, so this list may be empty. That is checked before the
            // billing block reads index 0.
            var CobrAddElements = ((XmlElement)xList[0]).GetElementsByTagName("cobr");
            // --------------------------------------------------------------------------------------------
            iErro = iErro + 1;
            decimal BaseTotalPis = 0, BaseTotalCofins = 0, BaseTotalIcms = 0, ValorTotalIcms = 0;
            txtNaturezaOperacao.SelectedValue = 2;
            // Dados Adicionais da NFe
            foreach (XmlElement element in infAddElements)
            {
                // infCpl is optional inside infAdic. When it is absent, txtInfoNf keeps whatever
                // it held before.
                var XmMsgNFe = element.GetElementsByTagName("infCpl");
                if (XmMsgNFe.Count > 0)
                {
                    txtInfoNf.Text = XmMsgNFe[0].InnerText;
                }
            }
            // --------------------------------------------------------------------------------------------
            // Declaração dos Nodes
            XmlNodeList NomeEmitXml, NomeFantasia, IeEmitXml;
            string CnpjCpfNfe = "", RazaoSocialEmit = "", NomeFantEmit = "", IeNfe = "";
            // Dados do Emitente
            foreach (XmlElement element in EmitElements)
            {
                // The issuer carries either a CNPJ or a CPF. On an empty XmlNodeList, [0] yields
                // null, so .InnerText throws and the catch falls back to CPF. If neither tag is
                // present, the catch itself throws.
                try
                {
                    CnpjCpfNfe = element.GetElementsByTagName("CNPJ")[0].InnerText;
                }
                catch
                {
                    CnpjCpfNfe = element.GetElementsByTagName("CPF")[0].InnerText;
                }
                // xNome and IE are read unguarded and must exist. xFant is optional and leaves
                // NomeFantEmit empty when missing.
                NomeEmitXml = element.GetElementsByTagName("xNome");
                NomeFantasia = element.GetElementsByTagName("xFant");
                IeEmitXml = element.GetElementsByTagName("IE");
                RazaoSocialEmit = NomeEmitXml[0].InnerText;
                if (NomeFantasia.Count > 0)
                {
                    NomeFantEmit = NomeFantasia[0].InnerText;
                }
                IeNfe = IeEmitXml[0].InnerText;
                // CnpjCpfNfe is also the key used by existeFornecedor and insereFornecedor further
                // down, so the text box and the supplier lookup always see the same raw digits.
                txtCnpj.Text = CnpjCpfNfe;
                txtIe.Text = IeNfe;
            }
            // Dados do Endereço
            string XLgrF = "", NroF = "", BairroF = "", CmunF = "", XMunF = "", UfF = "", CepF = "", FoneF = "";
            // The issuer address values are kept only in locals. They are used solely when
            // insereFornecedor registers a new supplier.
            foreach (XmlElement element in EnderEmitElements)
            {
                XmlNodeList xLgrFornecedor = element.GetElementsByTagName("xLgr");
                XmlNodeList NroFornecedor = element.GetElementsByTagName("nro");
                XmlNodeList BairroFornecedor = element.GetElementsByTagName("xBairro");
                XmlNodeList CmunFornecedor = element.GetElementsByTagName("cMun");
                XmlNodeList XMunFornecedor = element.GetElementsByTagName("xMun");
                XmlNodeList UfFornecedor = element.GetElementsByTagName("UF");
                XmlNodeList CepFornecedor = element.GetElementsByTagName("CEP");
                XmlNodeList FoneFornecedor = element.GetElementsByTagName("fone");
                XLgrF = xLgrFornecedor[0].InnerText;
                NroF = NroFornecedor[0].InnerText;
                BairroF = BairroFornecedor[0].InnerText;
                CmunF = CmunFornecedor[0].InnerText;
                XMunF = XMunFornecedor[0].InnerText;
                UfF = UfFornecedor[0].InnerText;
                CepF = CepFornecedor[0].InnerText;
                // fone is the only optional issuer address field here. Any other missing tag makes
                // [0] null and throws.
                if (FoneFornecedor.Count > 0)
                {
                    FoneF = FoneFornecedor[0].InnerText;
                }
                else
                {
                    FoneF = "";
                }
            }
            string CnpjCpfDest = "", EmailDest = "", IeDest = "", indIEDest = "";
            foreach (XmlElement element in DestElements)
            {
                // The recipient may carry CPF or CNPJ. Because the CNPJ test runs second, a CNPJ
                // value wins if both appear.
                var CpfDest = element.GetElementsByTagName("CPF");
                var CnpjDest = element.GetElementsByTagName("CNPJ");
                XmlNodeList NomeDest = element.GetElementsByTagName("xNome");
                if (CpfDest.Count > 0)
                {
                    CnpjCpfDest = CpfDest[0].InnerText;
                }
                if (CnpjDest.Count > 0)
                {
                    CnpjCpfDest = CnpjDest[0].InnerText;
                }
                EmailDest = NomeDest[0].InnerText;
                var IeDest2 = element.GetElementsByTagName("IE");
                if (IeDest2.Count > 0)
                {
                    IeDest = IeDest2[0].InnerText;
                }
                else
                {
                    IeDest = "";
                }
                // indIEDest and the recipient address below are used only to build the mismatch
                // message, not stored on the form.
                XmlNodeList indIEDest2 = element.GetElementsByTagName("indIEDest");
                if (indIEDest2.Count > 0)
                {
                    indIEDest = indIEDest2[0].InnerText;
                }
            }
            // --------------------------------------------------------------------------------------------
            string xLgrDest = "", NroDest = "", BairroDest = "", CmunDest = "", XMunDest = "", UfDest = "", CepDest = "", FoneDest = "", PaisDest = "", XPaisDest = "";
            foreach (XmlElement element in EnderDestElements)
            {
                XmlNodeList xLgrDestinatario = element.GetElementsByTagName("xLgr");
                XmlNodeList NroDestinatario = element.GetElementsByTagName("nro");
                XmlNodeList BairroDestinatario = element.GetElementsByTagName("xBairro");
                XmlNodeList CmunDestinatario = element.GetElementsByTagName("cMun");
                XmlNodeList XMunDestinatario = element.GetElementsByTagName("xMun");
                XmlNodeList UfDestinatario = element.GetElementsByTagName("UF");
                XmlNodeList CepDestinatario = element.GetElementsByTagName("CEP");
                XmlNodeList FoneDestinatario = element.GetElementsByTagName("fone");
                XmlNodeList cPais = element.GetElementsByTagName("cPais");
                XmlNodeList xPais = element.GetElementsByTagName("xPais");
                xLgrDest = xLgrDestinatario[0].InnerText;
                NroDest = NroDestinatario[0].InnerText;
                BairroDest = BairroDestinatario[0].InnerText;
                CmunDest = CmunDestinatario[0].InnerText;
                XMunDest = XMunDestinatario[0].InnerText;
                UfDest = UfDestinatario[0].InnerText;
                // Unlike the issuer block, CEP, fone, cPais and xPais are optional for the
                // recipient. When absent they become empty strings in the message.
                if (CepDestinatario.Count > 0)
                {
                    CepDest = CepDestinatario[0].InnerText;
                }
                if (FoneDestinatario.Count > 0)
                {
                    FoneDest = FoneDestinatario[0].InnerText;
                }
                else
                {
                    FoneDest = "";
                }
                if (cPais.Count > 0)
                {
                    PaisDest = cPais[0].InnerText;
                }
                else
                {
                    PaisDest = "";
                }
                if (xPais.Count > 0)
                {
                    XPaisDest = xPais[0].InnerText;
                }
                else
                {
                    XPaisDest = "";
                }
            }
            // Compares the company CNPJ with the recipient document as exact strings, so any
            // formatting difference (punctuation, a CPF recipient) counts as a mismatch.
            if (UteisEmpresa.Cnpj != CnpjCpfDest)
            {
                Mensagem = " Esta NFe não foi emitida para a empresa : \n" +
                    UteisEmpresa.NomeEmpresa + "\n" +
                   " Dados do Destinatário: \n" +
                   $" Logradouro : {xLgrDest}\n" +
                    $" Número : {NroDest}\n" +
                    $" Bairro : {BairroDest}\n" +
                    $" Código Múnicipio : {CmunDest}\n" +
                    $" Múnicipio : {XMunDest}\n" +
                    $" Estado : {UfDest}\n" +
                    $" CEP : {CepDest}\n" +
                    $" Código País : {PaisDest}\n" +
                    $" País : {XPaisDest}\n" +
                    $" Fone : {FoneDest}\n" +
                    $" indIEDest : {indIEDest}\n" +
                    $" IE : {IeDest}\n";
                // The error is only displayed. Processing continues, and the note is still loaded
                // into the form after the user closes the message.
                MessageBox.Show(Mensagem, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Dados da Nfe
            foreach (XmlElement element in ICMSTotElements)
            {
                // The values from total/ICMSTot are copied to the form as text with dot replaced
                // by comma. Only the three optional fields are parsed to decimal.
                string BaseIcmsSt, IcmsSt, ValorProduto, ValorFrete, ValorSeguro,
                    ValorDesconto, ValorIpi, ValorPis, ValorCofins, ValorOutros, ValorNota;
                XmlNodeList ValorIcmsDes, FCPST, FCP;
                // These eleven tags are read unguarded and must exist in ICMSTot. The three
                // fetched as lists just below are optional.
                BaseIcmsSt = element.GetElementsByTagName("vBCST")[0].InnerText;
                IcmsSt = element.GetElementsByTagName("vST")[0].InnerText;
                ValorProduto = element.GetElementsByTagName("vProd")[0].InnerText;
                ValorFrete = element.GetElementsByTagName("vFrete")[0].InnerText;
                ValorSeguro = element.GetElementsByTagName("vSeg")[0].InnerText;
                ValorDesconto = element.GetElementsByTagName("vDesc")[0].InnerText;
                ValorIpi = element.GetElementsByTagName("vIPI")[0].InnerText; // Valor Ipi
                ValorPis = element.GetElementsByTagName("vPIS")[0].InnerText; // Valor Do Pis
                ValorCofins = element.GetElementsByTagName("vCOFINS")[0].InnerText; //Valor Cofins
                ValorOutros = element.GetElementsByTagName("vOutro")[0].InnerText; // Outras Despesas
                ValorNota = element.GetElementsByTagName("vNF")[0].InnerText;
                ValorIcmsDes = element.GetElementsByTagName("vICMSDeson");
                FCPST = element.GetElementsByTagName("vFCPST");
                FCP = element.GetElementsByTagName("vFCP");
                // Optional fields are parsed and re-rendered with decimal.ToString, so the box
                // shows the current culture's format. Missing ones show "0".
                if (ValorIcmsDes.Count > 0)
                {
                    // Convert.ToDecimal uses the current culture, so swapping "." for "," relies
                    // on comma being the decimal separator. For example, "12.50" becomes "12,50",
                    // which parses to 12.50m.
                    txtValorICMSDesonerado.Text = Convert.ToDecimal(ValorIcmsDes[0].InnerText.Replace(".", ",")).ToString();
                }
                else
                {
                    txtValorICMSDesonerado.Text = "0";
                }
                if (FCPST.Count > 0)
                {
                    txtValorFCP_ST.Text = Convert.ToDecimal(FCPST[0].InnerText.Replace(".", ",")).ToString();
                }
                else
                {
                    txtValorFCP_ST.Text = "0";
                }
                if (FCP.Count > 0)
                {
                    txtValorFCP.Text = Convert.ToDecimal(FCP[0].InnerText.Replace(".", ",")).ToString();
                }
                else
                {
                    txtValorFCP.Text = "0";
                }
                // These boxes receive the XML text with only the separator swapped, without
                // parsing. For example, "1500.00" is shown as "1500,00".
                txtBaseIcmsSt.Text = BaseIcmsSt.Replace(".", ",");
                txtIcmsSt.Text = IcmsSt.Replace(".", ",");
                txtIpi.Text = ValorIpi.Replace(".", ",");
                txtPis.Text = ValorPis.Replace(".", ",");
                txtCofins.Text = ValorCofins.Replace(".", ",");
                txtDespesas.Text = ValorOutros.Replace(".", ",");
                txtTotalProduto.Text = ValorProduto.Replace(".", ",");
                txtFrete.Text = ValorFrete.Replace(".", ",");
                txtSeguro.Text = ValorSeguro.Replace(".", ",");
                txtDesconto.Text = ValorDesconto.Replace(".", ",");
                txtTotalNota.Text = ValorNota.Replace(".", ",");
            }
            string ChaveNfe;
            foreach (XmlElement element in NProtElements)
            {
                // Sets txtChaveNfe from the protocol. RetornaCodigoAssociado later uses this box
                // as part of its lookup key, so it must be filled before the item loop.
                ChaveNfe = element.GetElementsByTagName("chNFe")[0].InnerText;
                txtChaveNfe.Text = ChaveNfe;
            }
            foreach (XmlElement element in IdElements)
            {
                XmlNodeList num_serie = element.GetElementsByTagName("serie");
                XmlNodeList num_nota = element.GetElementsByTagName("nNF");
                XmlNodeList dataEmissao = element.GetElementsByTagName("dhEmi");
                XmlNodeList dataSaida = element.GetElementsByTagName("dhSaiEnt");
                // Only dhEmi is used; dataSaida is fetched but never read. serie and nNF are
                // required.
                var serie = num_serie[0].InnerText;
                var nota = num_nota[0].InnerText;
                var dataSaida1 = dataEmissao[0].InnerText;
                txtSerie.Text = serie;
                txtNumNota.Text = nota;
                // dhEmi starts with an ISO date (yyyy-MM-dd...). Characters 8–9 are the day, 5–6
                // the month and 0–3 the year, so the box gets dd/MM/yyyy.
                txtEmissao.Text = dataSaida1.Substring(8, 2) + "/" +
                                              dataSaida1.Substring(5, 2) + "/" +
                                              dataSaida1.Substring(0, 4);
            }
            // Pegando Informações Financeiras
            if (CobrAddElements.Count > 0)
            {
                // Only the first cobr is read. Each dup inside it becomes one receivable in
                // listaFaturas.
                var faturaElements = ((XmlElement)CobrAddElements[0]).GetElementsByTagName("dup");
                int parcela = 0;
                foreach (XmlElement element in faturaElements)
                {
                    // parcela counts from 1 in document order and forms the installment suffix.
                    // Note 1234 with three dup entries gives "1234/1", "1234/2" and "1234/3".
                    parcela = parcela + 1;
                    XmlNodeList numDuplicata = element.GetElementsByTagName("nDup");
                    XmlNodeList dataVencimento = element.GetElementsByTagName("dVenc");
                    XmlNodeList valorDuplicata = element.GetElementsByTagName("vDup");
                    var numDuplicata1 = numDuplicata[0].InnerText;
                    var data = dataVencimento[0].InnerText;
                    // dVenc is a yyyy-MM-dd date, rearranged to dd/MM/yyyy. Convert.ToDateTime
                    // then parses it with the current culture, which must read day first.
                    var dataVencimento1 = data.Substring(8, 2) + "/" +
                                          data.Substring(5, 2) + "/" +
                                          data.Substring(0, 4);
                    decimal valorDuplicata1 = Convert.ToDecimal(valorDuplicata[0].InnerText.Replace(".", ","));
                    ValviRiaContasReceber ValviRiaContasReceber = new ValviRiaContasReceber();
                    // Depends on txtNumNota having been filled by the ide loop above.
                    ValviRiaContasReceber.NumeroDocumento = txtNumNota.Text + "/" + parcela.ToString();
                    // Valor, ValorAtual and ValorDocumento all start as the same vDup amount.
                    ValviRiaContasReceber.Valor = valorDuplicata1;
                    ValviRiaContasReceber.ValorAtual = valorDuplicata1;
                    ValviRiaContasReceber.ValorDocumento = valorDuplicata1;
                    ValviRiaContasReceber.DataVencimento = Convert.ToDateTime(dataVencimento1);
                    listaFaturas.Add(ValviRiaContasReceber);
                }
            }
            // Looks up the issuer among suppliers by document number. On a match, existeFornecedor
            // also fills txtCodFornecedor, txtFornecedor and txtEstado. An exception inside it
            // also returns false, which leads to an insert attempt.
            if (!existeFornecedor("PD.cpfcnpj", " tipo_fornecedor = 'S' ", CnpjCpfNfe))
            {
                // Registers the issuer with the name, state registration and address collected
                // above. This happens before the item loop because product matching needs the
                // supplier code in txtCodFornecedor.
                insereFornecedor(CnpjCpfNfe, RazaoSocialEmit, NomeFantEmit, IeNfe, XLgrF,
                                 NroF, BairroF, CmunF, XMunF, UfF, CepF, FoneF);
            }
            int item = 0;
            // Each det becomes one Nfe object. item is its 1-based position, stored on the object
            // at the end of the loop.
            foreach (XmlElement element in DetElements)
            {
                item = item + 1;
                Nfe nfe = new Nfe();
                var TotTrib = element.GetElementsByTagName("vTotTrib");
                // Variaveis temporarias para guardar a informação do XML
                XmlNodeList qCom, vUnCom,
                 ValorProd, ValorFreteProd, ValorOutrasDespesasProd, ValorDesconto,
                 ValorSeguro, Origem, Cst, Csosn, BaseIcm, AliqIcm, ValorIcm,
                 BaseIcmsST, AliqIcmsST, ValorIcmsST, BaseIcmsFUNCPST,
                 AliqFCPST, ValorFCPST, BaseIcmsFUNCP, AliqFCP, ValorFCP, ValorIcmsDesProd,
                 AliqIpi, ValorIpi, pRedBc;
                // cEAN is fetched, but matching and nfe.cEANTrib both use cEANTrib. cod_ean starts
                // as that value and may be replaced by the product's stored EAN.
                string Referencia, NomeUnidade, cod_ean, Ncmaux, Cfopaux, uComaux, cEANTRIB;
                var ProdElements = element.GetElementsByTagName("cProd");
                var xProdElements = element.GetElementsByTagName("xProd");
                var cEanProdElements = element.GetElementsByTagName("cEAN");
                xProdElements = element.GetElementsByTagName("xProd");
                var NcmProdElements = element.GetElementsByTagName("NCM");
                var CfopProdElements = element.GetElementsByTagName("CFOP");
                var uComProdElements = element.GetElementsByTagName("uCom");
                var cEANTRIBELEMENTS = element.GetElementsByTagName("cEANTrib");
                Referencia = ProdElements[0].InnerText;
                NomeUnidade = xProdElements[0].InnerText;
                Ncmaux = NcmProdElements[0].InnerText;
                Cfopaux = CfopProdElements[0].InnerText;
                uComaux = uComProdElements[0].InnerText;
                cEANTRIB = cEANTRIBELEMENTS[0].InnerText;
                cod_ean = cEANTRIB;
                nfe.xProd2 = NomeUnidade;
                // A 14-digit code drops its first digit before the lookup. A "0" followed by a
                // 13-digit code is searched as that 13-digit code, together with cProd and the
                // supplier code.
                if (cod_ean.Length == 14)
                {
                    // int.Parse throws if txtCodFornecedor is not numeric, so the supplier lookup
                    // must have filled it. After a match, cod_ean is replaced by the product's
                    // main EAN from retornaEan.
                    nfe.IdProduto = localizaProduto(cod_ean.Substring(1, 13), Referencia, int.Parse(txtCodFornecedor.Text));
                    if (nfe.IdProduto != "")
                    {
                        cod_ean = retornaEan(nfe.IdProduto);
                    }
                }
                else if (cod_ean.Length == 13)
                {
                    // An all-zero 13-digit code is blanked and no lookup is made, so IdProduto is
                    // left unassigned on this branch.
                    if (cod_ean == "0000000000000")
                    {
                        cod_ean = "";
                    }
                    else
                    {
                        nfe.IdProduto = localizaProduto(cod_ean, Referencia, int.Parse(txtCodFornecedor.Text));
                        if (nfe.IdProduto != "")
                        {
                            cod_ean = retornaEan(nfe.IdProduto);
                        }
                    }
                }
                else
                {
                    // Codes of any other length are matched only by the supplier's reference
                    // (cProd) for this supplier.
                    nfe.IdProduto = buscaReferencia(int.Parse(txtCodFornecedor.Text), Referencia);
                    if (nfe.IdProduto != "")
                    {
                        cod_ean = retornaEan(nfe.IdProduto);
                    }
                }
                // A found id is recorded in ListaProdutosAssociados. A null id passes the outer
                // test but is kept out of the list by the inner one.
                if (nfe.IdProduto != "")
                {
                    if (nfe.IdProduto != null)
                    {
                        ListaProdutosAssociados.Add(nfe.IdProduto);
                        if (nfe.IdProduto != "")
                        {
                            cod_ean = retornaEan(nfe.IdProduto);
                        }
                    }
                }
                else if (RetornaCodigoAssociado(Referencia) != "")
                {
                    // This runs when no direct match was found. It falls back to a temporary
                    // association stored for this note key and cProd, and RetornaCodigoAssociado
                    // queries the database again to fetch the id.
                    nfe.IdProduto = RetornaCodigoAssociado(Referencia);
                    if (nfe.IdProduto != "")
                    {
                        cod_ean = retornaEan(nfe.IdProduto);
                    }
                }
                // xProd is stored in both xProd and xProd2. The name NomeUnidade holds the product
                // description, not a unit.
                nfe.xProd = NomeUnidade;
                nfe.cProd = Referencia;
                nfe.cEAN = cod_ean;
                nfe.NCM = Ncmaux;
                nfe.CFOP = Cfopaux;
                nfe.uCom = uComaux;
                nfe.cEANTrib = cEANTRIB;
                qCom = element.GetElementsByTagName("qCom");
                vUnCom = element.GetElementsByTagName("vUnCom");
                ValorProd = element.GetElementsByTagName("vProd");
                ValorFreteProd = element.GetElementsByTagName("vFrete");
                ValorOutrasDespesasProd = element.GetElementsByTagName("vOutro");
                ValorDesconto = element.GetElementsByTagName("vDesc");
                ValorSeguro = element.GetElementsByTagName("vSeg");
                pRedBc = element.GetElementsByTagName("pRedBC");
                // Only vProd is passed through UteisForms.ArredonaDecimal with 2. qCom and vUnCom
                // keep the precision given in the XML.
                nfe.qCom = Convert.ToDecimal(qCom[0].InnerText.Replace(".", ","));
                nfe.vUnCom = Convert.ToDecimal(vUnCom[0].InnerText.Replace(".", ","));
                nfe.vProd = UteisForms.ArredonaDecimal(Convert.ToDecimal(ValorProd[0].InnerText.Replace(".", ",")), 2);
                Origem = element.GetElementsByTagName("orig");
                Cst = element.GetElementsByTagName("CST");
                Csosn = element.GetElementsByTagName("CSOSN");
                var ModBC = element.GetElementsByTagName("modBC");
                BaseIcm = element.GetElementsByTagName("vBC");
                AliqIcm = element.GetElementsByTagName("pICMS");
                ValorIcm = element.GetElementsByTagName("vICMS");
                var ModBCSt = element.GetElementsByTagName("modBCST");
                var MVAST = element.GetElementsByTagName("pMVAST");
                BaseIcmsST = element.GetElementsByTagName("vBCST");
                AliqIcmsST = element.GetElementsByTagName("pICMSST");
                ValorIcmsST = element.GetElementsByTagName("vICMSST");
                BaseIcmsFUNCPST = element.GetElementsByTagName("vBCFCPST");
                AliqFCPST = element.GetElementsByTagName("pFCPST");
                ValorFCPST = element.GetElementsByTagName("vFCPST");
                BaseIcmsFUNCP = element.GetElementsByTagName("vBCFCP");
                AliqFCP = element.GetElementsByTagName("pFCP");
                ValorFCP = element.GetElementsByTagName("vFCP");
                ValorIcmsDesProd = element.GetElementsByTagName("vICMSDeson");
                // The optional desoneration and FCP fields default to 0 when absent, so every item
                // has numeric values in these properties.
                if (ValorIcmsDesProd.Count > 0)
                {
                    nfe.ICMSDesonerado = Convert.ToDecimal(ValorIcmsDesProd[0].InnerText.Replace(".", ","));
                }
                else
                {
                    nfe.ICMSDesonerado = 0;
                }
                if (BaseIcmsFUNCPST.Count > 0)
                {
                    nfe.vBCFCPST = Convert.ToDecimal(BaseIcmsFUNCPST[0].InnerText.Replace(".", ","));
                }
                else
                {
                    nfe.vBCFCPST = 0;
                }
                if (AliqFCPST.Count > 0)
                {
                    nfe.pFCPST = Convert.ToDecimal(AliqFCPST[0].InnerText.Replace(".", ","));
                }
                else
                {
                    nfe.pFCPST = 0;
                }
                if (ValorFCPST.Count > 0)
                {
                    nfe.vFCPST = Convert.ToDecimal(ValorFCPST[0].InnerText.Replace(".", ","));
                }
                else
                {
                    nfe.vFCPST = 0;
                }
                if (BaseIcmsFUNCP.Count > 0)
                {
                    nfe.vBCFCP = Convert.ToDecimal(BaseIcmsFUNCP[0].InnerText.Replace(".", ","));
                }
                else
                {
                    nfe.vBCFCP = 0;
                }
                if (AliqFCP.Count > 0)
                {
                    nfe.pFCP = Convert.ToDecimal(AliqFCP[0].InnerText.Replace(".", ","));
                }
                else
                {
                    nfe.pFCP = 0;
                }
                if (ValorFCP.Count > 0)
                {
                    nfe.vFCP = Convert.ToDecimal(ValorFCP[0].InnerText.Replace(".", ","));
                }
                else
                {
                    nfe.vFCP = 0;
                }
                // Pega os Impostos Pis e Cofins da nota
                var PisIcmsElements = element.GetElementsByTagName("CST");
                // These lists search the whole det, so index 0 is the first matching tag in
                // document order within the item.
                var BaseIcmsPisElements = element.GetElementsByTagName("vBC");
                var AliqPisElements = element.GetElementsByTagName("pPIS");
                var ValPisElements = element.GetElementsByTagName("vPIS");
                var CofinsIcmsElements = element.GetElementsByTagName("CST");
                var BaseIcmsCofinsElements = element.GetElementsByTagName("vBC");
                var AliqCofinsElements = element.GetElementsByTagName("pCOFINS");
                var ValCofinsElements = element.GetElementsByTagName("vCOFINS");
                // Valorres das Aliquotas
                if (Origem[0] != null)
                {
                    // Origem[0] is null on an empty list, which this check relies on. When orig is
                    // absent, ICMSorig keeps its default.
                    nfe.ICMSorig = Origem[0].InnerText.Replace(".", ",");
                }
                if (ModBC.Count > 0)
                {
                    // modBC is numeric text in the XML and is stored as a decimal, 0 when absent.
                    nfe.ICMSmodBC = Convert.ToDecimal(ModBC[0].InnerText.Replace(".", ","));
                }
                else
                {
                    nfe.ICMSmodBC = 0;
                }
                string csosn = "";
                // Simples Nacional items carry CSOSN and are mapped to a three-character CST. 500
                // and 201 become "060", 400 "041", 300 "040" and any other code "000", so CSOSN
                // 101 is treated like "000".
                if (Csosn.Count > 0)
                {
                    csosn = Csosn[0].InnerText;
                    if (csosn == "500" || csosn == "201")
                    {
                        nfe.ICMSCST = "060";
                    }
                    else if (csosn == "400")
                    {
                        nfe.ICMSCST = "041";
                    }
                    else if (csosn == "300")
                    {
                        nfe.ICMSCST = "040";
                    }
                    else
                    {
                        nfe.ICMSCST = "000";
                    }
                }
                else
                {
                    // Normal-regime items prefix "0" to the two-digit CST: "00" becomes "000" and
                    // "20" becomes "020". CST 10 is mapped straight to "060". Cst[0] must exist
                    // when CSOSN is absent.
                    if (Cst[0].InnerText == "10")
                    {
                        nfe.ICMSCST = "060";
                    }
                    else
                    {
                        nfe.ICMSCST = "0" + Cst[0].InnerText;
                    }
                }
                // Substitution-tax values are read only when the item has modBCST. Otherwise all
                // five ST fields are set to 0.
                if (ModBCSt.Count != 0)
                {
                    if (AliqIcm.Count > 0)
                    {
                        nfe.ICMSpICMS = Convert.ToDecimal(AliqIcm[0].InnerText.Replace(".", ","));
                    }
                    else
                    {
                        nfe.ICMSpICMS = 0;
                        nfe.ICMSvBC = 0;
                    }
                    if (ModBCSt.Count > 0)
                    {
                        nfe.ICMSmodBCST = Convert.ToDecimal(ModBCSt[0].InnerText.Replace(".", ","));
                    }
                    else
                    {
                        nfe.ICMSmodBCST = 0;
                    }
                    if (MVAST.Count > 0)
                    {
                        nfe.ICMSpMVAST = Convert.ToDecimal(MVAST[0].InnerText.Replace(".", ","));
                    }
                    else
                    {
                        nfe.ICMSpMVAST = 0;
                    }
                    if (BaseIcmsST.Count > 0)
                    {
                        nfe.ICMSvBCST = Convert.ToDecimal(BaseIcmsST[0].InnerText.Replace(".", ","));
                    }
                    else
                    {
                        nfe.ICMSvBCST = 0;
                    }
                    if (AliqIcmsST.Count > 0)
                    {
                        nfe.ICMSpICMSST = Convert.ToDecimal(AliqIcmsST[0].InnerText.Replace(".", ","));
                    }
                    else
                    {
                        nfe.ICMSpICMSST = 0;
                    }
                    if (ValorIcmsST.Count > 0)
                    {
                        nfe.ICMSvICMSST = Convert.ToDecimal(ValorIcmsST[0].InnerText.Replace(".", ","));
                    }
                    else
                    {
                        nfe.ICMSvICMSST = 0;
                    }
                }
                else
                {
                    nfe.ICMSmodBCST = 0;
                    nfe.ICMSpMVAST = 0;
                    nfe.ICMSvBCST = 0;
                    nfe.ICMSpICMSST = 0;
                    nfe.ICMSvICMSST = 0;
                }
                // When TipoEmpresa is "0" or "2", PIS and COFINS are cleared to zero with empty
                // CSTs, whatever the XML holds.
                if (ConfiguracaoSistema.TipoEmpresa == "0" || ConfiguracaoSistema.TipoEmpresa == "2")
                {
                    nfe.PISvBC = 0;
                    nfe.pPIS = 0;
                    nfe.vPIS = 0;
                    nfe.PISCST = "";
                    nfe.COFINSvBC = 0;
                    nfe.pCOFINS = 0;
                    nfe.vCOFINS = 0;
                    nfe.COFINSCST = "";
                }
                else
                {
                    if (BaseIcmsPisElements.Count > 0)
                    {
                        if (BaseIcmsPisElements.Count > 0)
                        {
                            nfe.PISvBC = Convert.ToDecimal(BaseIcmsPisElements[0].InnerText.Replace(".", ","));
                        }
                        else
                        {
                            nfe.PISvBC = 0;
                        }
                        if (AliqPisElements.Count > 0)
                        {
                            nfe.pPIS = Convert.ToDecimal(AliqPisElements[0].InnerText.Replace(".", ","));
                        }
                        else
                        {
                            nfe.pPIS = 0;
                        }
                        if (ValPisElements.Count > 0)
                        {
                            nfe.vPIS = Convert.ToDecimal(ValPisElements[0].InnerText.Replace(".", ","));
                        }
                        else
                        {
                            nfe.vPIS = 0;
                        }
                    }
                    else
                    {
                        nfe.PISvBC = 0;
                        nfe.pPIS = 0;
                        nfe.vPIS = 0;
                    }
                    if (BaseIcmsCofinsElements.Count > 0)
                    {
                        nfe.COFINSvBC = Convert.ToDecimal(BaseIcmsCofinsElements[0].InnerText.Replace(".", ","));
                        if (AliqCofinsElements.Count > 0)
                        {
                            nfe.pCOFINS = Convert.ToDecimal(AliqCofinsElements[0].InnerText.Replace(".", ","));
                        }
                        else
                        {
                            nfe.pCOFINS = 0;
                        }
                        if (ValCofinsElements.Count > 0)
                        {
                            nfe.vCOFINS = Convert.ToDecimal(ValCofinsElements[0].InnerText.Replace(".", ","));
                        }
                        else
                        {
                            nfe.vCOFINS = 0;
                        }
                    }
                    else
                    {
                        nfe.COFINSvBC = 0;
                        nfe.pCOFINS = 0;
                        nfe.vCOFINS = 0;
                    }
                    // For the remaining TipoEmpresa values, a positive PIS or COFINS amount sets
                    // both CSTs to "50". Otherwise the CST properties keep their defaults.
                    if (Convert.ToDecimal(nfe.vPIS) > 0 || Convert.ToDecimal(nfe.vCOFINS) > 0)
                    {
                        nfe.PISCST = "50";
                        nfe.COFINSCST = "50";
                    }
                }
                // Bases are summed after the TipoEmpresa branch, so cleared items add 0 to
                // BaseTotalPis and BaseTotalCofins.
                BaseTotalPis += nfe.PISvBC;
                BaseTotalCofins += nfe.COFINSvBC;
                ValorIpi = element.GetElementsByTagName("vIPI");
                AliqIpi = element.GetElementsByTagName("pIPI");
                if (ValorIpi.Count > 0)
                {
                    // IPI and the per-item freight, other-expense, discount and insurance values
                    // default to 0 when their tags are absent.
                    nfe.vIpi = Convert.ToDecimal(ValorIpi[0].InnerText.Replace(".", ","));
                }
                else
                {
                    nfe.vIpi = 0;
                }
                if (AliqIpi.Count > 0)
                {
                    nfe.pIpi = Convert.ToDecimal(AliqIpi[0].InnerText.Replace(".", ","));
                }
                else
                {
                    nfe.pIpi = 0;
                }
                if (ValorFreteProd.Count > 0)
                {
                    nfe.ValorFreteProd = Convert.ToDecimal(ValorFreteProd[0].InnerText.Replace(".", ","));
                }
                else
                {
                    nfe.ValorFreteProd = 0;
                }
                if (ValorOutrasDespesasProd.Count > 0)
                {
                    nfe.ValorDespesa = Convert.ToDecimal(ValorOutrasDespesasProd[0].InnerText.Replace(".", ","));
                }
                else
                {
                    nfe.ValorDespesa = 0;
                }
                if (ValorDesconto.Count > 0)
                {
                    nfe.ValorDesconto = Convert.ToDecimal(ValorDesconto[0].InnerText.Replace(".", ","));
                }
                else
                {
                    nfe.ValorDesconto = 0;
                }
                if (ValorSeguro.Count > 0)
                {
                    nfe.ValorSeguro = Convert.ToDecimal(ValorSeguro[0].InnerText.Replace(".", ","));
                }
                else
                {
                    nfe.ValorSeguro = 0;
                }
                if (pRedBc.Count > 0)
                {
                    // pRedBC is set only when present. Otherwise the property keeps the default of
                    // a new Nfe.
                    nfe.pRedBC = Convert.ToDecimal(pRedBc[0].InnerText.Replace(".", ","));
                }
                // CstIcms starts as the mapped CST. "010", "070" and "060" are collapsed to "060"
                // with no own ICMS base or value. For example, CST 70 arrives as "070" and is
                // stored as "060" with zero ICMS.
                nfe.CstIcms = nfe.ICMSCST;
                if (nfe.CstIcms == "010" || nfe.CstIcms == "070" || nfe.CstIcms == "060")
                {
                    nfe.CstIcms = "060";
                    nfe.ICMSvBC = 0;
                    nfe.ICMSvICMS = 0;
                }
                else
                {
                    // For other CSTs the own ICMS base, rate and value come from vBC, pICMS and
                    // vICMS, each 0 when absent.
                    if (AliqIcm.Count > 0)
                    {
                        nfe.ICMSpICMS = Convert.ToDecimal(AliqIcm[0].InnerText.Replace(".", ","));
                    }
                    else
                    {
                        nfe.ICMSpICMS = 0;
                        nfe.ICMSvBC = 0;
                    }
                    if (BaseIcm.Count > 0)
                    {
                        nfe.ICMSvBC = Convert.ToDecimal(BaseIcm[0].InnerText.Replace(".", ","));
                    }
                    else
                    {
                        nfe.ICMSvBC = 0;
                    }
                    if (AliqIcm.Count > 0)
                    {
                        nfe.ICMSpICMS = Convert.ToDecimal(AliqIcm[0].InnerText.Replace(".", ","));
                    }
                    else
                    {
                        nfe.ICMSpICMS = 0;
                        nfe.ICMSvBC = 0;
                    }
                    if (ValorIcm.Count > 0)
                    {
                        nfe.ICMSvICMS = Convert.ToDecimal(ValorIcm[0].InnerText.Replace(".", ","));
                    }
                    else
                    {
                        nfe.ICMSvICMS = 0;
                    }
                }
                // Items in "060", "040" or "041" end with zero ICMS base and value, so they
                // contribute nothing to the note's ICMS totals.
                if (nfe.CstIcms == "060" || nfe.CstIcms == "040" || nfe.CstIcms == "041")
                {
                    nfe.ICMSvBC = 0;
                    nfe.ICMSvICMS = 0;
                }
                // Only what survived the zeroing above is added. An item with CST "041" adds 0
                // even if the XML carries a vBC.
                BaseTotalIcms += nfe.ICMSvBC;
                ValorTotalIcms += nfe.ICMSvICMS;
                nfe.item = item;
                listaNfe.Add(nfe);
            }

            // The summed ICMS, PIS and COFINS figures replace the note-level boxes.
            // decimal.ToString renders them in the current culture.
            txtIcms.Text = ValorTotalIcms.ToString();
            txtBaseIcms.Text = BaseTotalIcms.ToString();
            txtBasePis.Text = BaseTotalPis.ToString();
            txtBaseCofins.Text = BaseTotalCofins.ToString();
            // The grid binds directly to listaNfe. The row count shown comes from the grid after
            // binding, and FormataItensNota runs last, once columns exist.
            gridItensNota.DataSource = listaNfe;
            lblTotReg.Text = gridItensNota.RowCount.ToString();
            FormataItensNota();
        }

        /// <summary>
        /// Returns the product's main EAN from ProdutoDAO.Retorna_ean_principal, using a connection
        /// opened and disposed within the call. idProduto must be an integer string; any exception,
        /// including from Convert.ToInt32, is shown and "" is returned.
        /// </summary>
        private String retornaEan(string idProduto)
        {
            String codEan = "";
            try
            {
                ConexaoSql conn = new ConexaoSql();
                using (SqlConnection connection = conn.Open())
                {
                    ProdutoDAO produtoDAO = new ProdutoDAO(connection);
                    codEan = produtoDAO.Retorna_ean_principal(Convert.ToInt32(idProduto));
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(" Erro :: " + e.Message);
            }
            return codEan;
        }

        /// <summary>
        /// Looks up a temporary product association keyed by the current txtChaveNfe text and the
        /// supplier reference. Returns the linked produto_id as a string, or "" when none exists or
        /// the query fails.
        /// </summary>
        private string RetornaCodigoAssociado(string IdProdutoReferencia)
        {
            string retorno = "";
            try
            {
                ConexaoSql conn = new ConexaoSql();
                using (SqlConnection connection = conn.Open())
                {
                    AssociarProdutoTempDAO acessoAssociarProduto = new AssociarProdutoTempDAO(connection);
                    AssociarProdutoTemp Associacao = new AssociarProdutoTemp();
                    // LocalizarRegistro returns null when nothing matches. The new
                    // AssociarProdutoTemp created just above is replaced by this result.
                    Associacao = acessoAssociarProduto.LocalizarRegistro(txtChaveNfe.Text, IdProdutoReferencia);
                    if (Associacao != null)
                    {
                        retorno = Associacao.produto_id.ToString();
                    }
                    else
                    {
                        retorno = "";
                    }

                    // Close runs inside the using block, which disposes the connection again on
                    // exit.
                    conn.Close();
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(" Erro :: " + e.Message);
            }
            return retorno;
        }

        /// <summary>
        /// Searches PessoaDAO.LocalizarPessoa with a column name, a condition fragment and the
        /// value. Returns true on a match and false when nothing is found or an exception is shown.
        /// </summary>
        private bool existeFornecedor(string Campo, string TipoPessoa, string Valor)
        {
            bool retorno = false;
            try
            {
                ConexaoSql conn = new ConexaoSql();
                using (SqlConnection connection = conn.Open())
                {
                    PessoaDAO acessoPessoa = new PessoaDAO(connection);
                    Pessoa Pessoa = null;
                    Pessoa = acessoPessoa.LocalizarPessoa(Campo, TipoPessoa, Valor);
                    if (Pessoa != null)
                    {
                        retorno = true;
                        // The match is copied into the supplier fields of the form.
                        // PreLancamento's item loop later reads txtCodFornecedor with int.Parse.
                        txtCodFornecedor.Text = Pessoa.pessoa_id.ToString();
                        txtFornecedor.Text = Pessoa.nome_pessoa;
                        txtEstado.Text = Pessoa.Estado;
                    }
                    conn.Close();
                }
            }
            catch (Exception e)
            {
                // Errors are shown and swallowed, so the caller cannot tell a failed query from an
                // unknown supplier.
                MessageBox.Show(" Erro :: " + e.Message);
            }
            return retorno;
        }
    }
}
