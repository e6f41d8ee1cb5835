/*
 * Maintenance routines for the form that read NF-e authorization XML, rewrite PIS/COFINS and ICMS
 * figures on outgoing notes, and reseed identity columns. Other routines check outgoing notes
 * against a semicolon text file, against their items and against their payments, fill missing
 * standard sale prices, and write a stock file for a past date. Most routines take their period
 * from ctl_data_inicial and ctl_data_final, converted to yyyyMMdd by DataSql, and are scoped by
 * UteisEmpresa.IdEmpresa. They share form fields: tErros and LogErros for the file check,
 * TipoPreco and IdTabelPreco loaded before a price is picked, ValorItens set by
 * RetornaValorNfItens and read right after, and MensagemProcesando for progress.
 */
using System;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using DAO;
using DB;
using POJOS;
using UTEIS;

namespace FORMS
{
    public partial class FrmRotinasInternas : Form
    {
        #region Conferencia Sefaz
        /// <summary>
        /// Wraps RecuperaDataEmissao for raw XML text. Any parse failure or missing element gives
        /// "" instead of an exception, so callers only have to test for an empty result.
        /// </summary>
        private string DataEmissao_XmlRetorno(string XML)
        {
            string Data = "";
            try
            {
                XmlDocument Doc = new XmlDocument();
                Doc.LoadXml(XML);
                Data = RecuperaDataEmissao(Doc);
            }
            catch (Exception)
            {
                return "";
            }
            return Data;
        }
        /// <summary>
        /// Returns vNF from the total group under the first nfeProc, with "." turned into ","; for
        /// example 1234.56 becomes 1234,56. If several total elements exist the last one wins, and
        /// with none the result is "". With no nfeProc the cast yields null and the next call
        /// throws.
        /// </summary>
        private string RecuperaValorNf(XmlDocument xmlDocument)
        {
            string Valor = "";
            XmlNodeList NfeProc = xmlDocument.GetElementsByTagName("nfeProc");
            foreach (XmlElement Total in ((XmlElement)NfeProc[0]).GetElementsByTagName("total"))
            {
                Valor = Total.GetElementsByTagName("vNF")[0].InnerText.Replace(".", ",");
            }
            return Valor;
        }
        /// <summary>
        /// Walks nfeProc &gt; NFe &gt; infNFe &gt; ide and turns dhEmi, written as yyyy-MM-dd...,
        /// into dd/MM/yyyy by fixed offsets: characters 8-9 are the day, 5-6 the month and 0-3 the
        /// year. A missing level throws NullReferenceException, and a dhEmi shorter than 10
        /// characters throws ArgumentOutOfRangeException; DataEmissao_XmlRetorno turns both into
        /// "".
        /// </summary>
        private string RecuperaDataEmissao(XmlDocument xmlDocument)
        {
            string Data = "";
            XmlElement NfeProc = (XmlElement)xmlDocument.GetElementsByTagName("nfeProc")[0];
            XmlElement NFe = (XmlElement)NfeProc.GetElementsByTagName("NFe")[0];
            XmlElement InfNFe = (XmlElement)NFe.GetElementsByTagName("infNFe")[0];
            foreach (XmlElement Ide in InfNFe.GetElementsByTagName("ide"))
            {
                string Emissao = Ide.GetElementsByTagName("dhEmi")[0].InnerText;
                Data = Emissao.Substring(8, 2) + "/" + Emissao.Substring(5, 2) + "/" + Emissao.Substring(0, 4);
            }
            return Data;
        }
        /// <summary>
        /// Parses the text-box date with the current culture and returns it as yyyyMMdd with
        /// invariant digits, a form SQL Server reads the same way under any language setting. Text
        /// that is not a date throws FormatException to the caller.
        /// </summary>
        private static string DataSql(string Texto)
        {
            return DateTime.Parse(Texto).ToString("yyyyMMdd", CultureInfo.InvariantCulture);
        }
        /// <summary>
        /// Rebuilds PIS and COFINS totals on outgoing note headers for the current company within
        /// the emission-date range. The header updates sum the item columns, so they must run after
        /// any item change. When TipoEmpresa is "2" the items are zeroed first, so every header in
        /// the range ends with zero bases and values. A header with no items gets NULL, because SQL
        /// SUM over no rows is NULL.
        /// </summary>
        private void CorrigirBasesPISCOFINS()
        {
            string DataInicial = DataSql(ctl_data_inicial.Text);
            string DataFinal = DataSql(ctl_data_final.Text);
            // Zeroing uses the same company and emission-date filter as the header updates, so
            // items of notes outside the range keep their values.
            if (POJOS.ConfiguracaoSistema.TipoEmpresa == "2")
            {
                UteisDB.ExecutaComandoSQl(" Update I set I.base_cofins = 0, I.base_pis = 0, I.valor_pis = 0, I.valor_cofins = 0 , I.aliquota_pis = 0, I.aliquota_cofins = 0  FROM NF_SAIDA_ITENS I INNER JOIN nf_saida NS ON (NS.nf_saida_id = I.nf_saida_id)  WHERE NS.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + " and  NS.data_emissao BETWEEN  '" + DataInicial + "' AND '" + DataFinal + "'");
            }
            UteisDB.ExecutaComandoSQl(" Update NS  set NS.valor_pis =  (SELECT SUM(round((((valor_total-desconto)+acrescimo)*aliquota_pis)/100,2))  FROM nf_saida_itens WHERE nf_saida_itens.nf_saida_id = NS.nf_saida_id) ,  NS.valor_pis = (SELECT SUM(valor_pis)  FROM nf_saida_itens WHERE NS.nf_saida_id = nf_saida_itens.nf_saida_id) , NS.valor_cofins =  (SELECT SUM(round((((valor_total-desconto)+acrescimo)*aliquota_cofins)/100,2),2))  FROM nf_saida_itens WHERE nf_saida_itens.nf_saida_id = NS.nf_saida_id),  NS.valor_cofins = (SELECT SUM(valor_cofins)  FROM nf_saida_itens WHERE nf_saida_itens.nf_saida_id = NS.nf_saida_id)   FROM NF_SAIDA NS WHERE NS.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + " and  NS.data_emissao BETWEEN  '" + DataInicial + "' AND '" + DataFinal + "'");
            // The sums of the item columns in this statement are what the headers hold when the
            // routine ends.
            UteisDB.ExecutaComandoSQl(" Update NS  set NS.base_pis =  (SELECT SUM(round(base_pis,2))  FROM nf_saida_itens WHERE nf_saida_itens.nf_saida_id = NS.nf_saida_id) ,  NS.valor_pis = (SELECT SUM(valor_pis)  FROM nf_saida_itens WHERE NS.nf_saida_id = nf_saida_itens.nf_saida_id) , NS.base_cofins =  (SELECT SUM(round(base_cofins,2))  FROM nf_saida_itens WHERE nf_saida_itens.nf_saida_id = NS.nf_saida_id),  NS.valor_cofins = (SELECT SUM(valor_cofins)  FROM nf_saida_itens WHERE nf_saida_itens.nf_saida_id = NS.nf_saida_id)   FROM NF_SAIDA NS WHERE NS.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + " and  NS.data_emissao BETWEEN  '" + DataInicial + "' AND '" + DataFinal + "'");
        }
        /// <summary>
        /// Recomputes ICMS data on outgoing notes of the current company whose status_sefaz is 1 or
        /// 2. Cost rows get icms_debito from their aliquota_ecf. Items then take CST, CFOP and ICMS
        /// rate from the aliquota_ecf reached through produto_custo. The base depends on that rate,
        /// the value on base and rate, and the header totals on the item values, so those last
        /// steps must keep their order.
        /// </summary>
        private void AcertaCfopCst()
        {
            UteisDB.ExecutaComandoSQl("UPDATE   PC   SET  PC.icms_debito = (SELECT A.icms  FROM aliquota_ecf A(NOLOCK)                         WHERE A.aliquota_ecf_id = PC.aliquota_ecf_id AND PC.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + " ) FROM PRODUTO_CUSTO PC ");
            // The subquery joins produto_custo on the item's product and filters by company, so an
            // item whose product has no cost row for the company gets a NULL CST.
            UteisDB.ExecutaComandoSQl("UPDATE  I SET I.cst =  (SELECT A.cod_cst  FROM aliquota_ecf A(NOLOCK)                       INNER JOIN produto_custo PC(NOLOCK) ON(I.produto_id = PC.produto_id)                         WHERE A.aliquota_ecf_id = PC.aliquota_ecf_id AND PC.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + ") FROM nf_saida_itens I  INNER JOIN nf_saida B ON (B.nf_saida_id = I.nf_saida_id)  WHERE B.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + " AND B.status_sefaz IN (1,2) ");
            UteisDB.ExecutaComandoSQl("UPDATE I  SET I.cfop = (SELECT A.cfop_venda  FROM aliquota_ecf A(NOLOCK)                         INNER JOIN produto P(NOLOCK) ON(P.produto_id = I.produto_id)                        INNER JOIN produto_custo PC(NOLOCK) ON(P.produto_id = PC.produto_id)                           WHERE A.aliquota_ecf_id = PC.aliquota_ecf_id AND PC.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + " ) FROM nf_saida_itens I  INNER JOIN nf_saida B ON (B.nf_saida_id = I.nf_saida_id)  WHERE B.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + " AND B.status_sefaz IN (1,2) ");
            UteisDB.ExecutaComandoSQl("UPDATE I  SET I.aliquota_icms_debito =  (SELECT A.icms  FROM aliquota_ecf A(NOLOCK)                         INNER JOIN cst C(NOLOCK) ON(C.cod_cst = A.cod_cst)                          INNER JOIN produto P(NOLOCK) ON(P.produto_id = I.produto_id)                        INNER JOIN produto_custo PC(NOLOCK) ON(P.produto_id = PC.produto_id)                           WHERE A.aliquota_ecf_id = PC.aliquota_ecf_id AND PC.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + ") FROM nf_saida_itens I   INNER JOIN nf_saida B ON (B.nf_saida_id = I.nf_saida_id)  WHERE B.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + " AND B.status_sefaz IN (1,2) ");
            // Taxed items (rate above zero) get the total minus the discount as their base; for
            // example, total 100.00 and discount 10.00 give base 90.00. Items whose rate is NULL
            // match neither this statement nor the next and keep their old base.
            UteisDB.ExecutaComandoSQl("  UPDATE I SET I.base_calc_icms = I.valor_total - I.valor_desconto  FROM nf_saida_itens I   INNER JOIN nf_saida B ON (B.nf_saida_id = I.nf_saida_id)  WHERE B.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + " AND B.status_sefaz IN (1,2)  AND  I.aliquota_icms_debito > 0");
            UteisDB.ExecutaComandoSQl(" UPDATE I SET I.base_calc_icms = 0  FROM nf_saida_itens I   INNER JOIN nf_saida B ON (B.nf_saida_id = I.nf_saida_id)  WHERE B.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + " AND B.status_sefaz IN (1,2)  AND I.aliquota_icms_debito = 0");
            // The value is base times rate over 100, not rounded here: base 90.00 at rate 18 gives
            // 16.20. A zero-rate item had its base set to 0, so its value is 0.
            UteisDB.ExecutaComandoSQl(" UPDATE I SET valor_icms = (I.base_calc_icms * I.aliquota_icms_debito) / 100  FROM nf_saida_itens I   INNER JOIN nf_saida B ON (B.nf_saida_id = I.nf_saida_id)  WHERE B.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + " AND B.status_sefaz IN (1,2) ");
            // Header base_icms and valor_icms are sums of the item columns just written; a header
            // with no items gets NULL.
            UteisDB.ExecutaComandoSQl("  Update nf_saida  set base_icms  =          (SELECT SUM(base_calc_icms)  FROM nf_saida_itens WHERE nf_saida_itens.nf_saida_id = nf_saida.nf_saida_id), \t\t  valor_icms = (SELECT SUM(valor_icms)  FROM nf_saida_itens WHERE nf_saida_itens.nf_saida_id = nf_saida.nf_saida_id) WHERE empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + " AND status_sefaz IN (1,2) ");
        }
        /// <summary>
        /// For each listed table, reads the highest id and reseeds the table's identity to it with
        /// DBCC CHECKIDENT. On a table that has rows, the next insert then receives that maximum
        /// plus the increment and does not clash with existing keys. Tables are handled one at a
        /// time: an exception stops the run at that table, shows the message, and leaves the
        /// following tables as they were.
        /// </summary>
        private void RecriarGenerators()
        {
            int Ultimo = 0;
            try
            {
                using (SqlConnection Conn = new ConexaoSql().Open())
                {
                    Ultimo = UteisForms.RetornaQtde("SELECT MAX(validacaocstcfop_id) FROM validacaocstcfop");
                    UteisDB.ExecutaComandoSQl("DBCC CHECKIDENT ('validacaocstcfop', RESEED, " + Ultimo.ToString() + ")");
                    Ultimo = UteisForms.RetornaQtde("SELECT MAX(unidade_medida_id)  FROM unidade_medida");
                    UteisDB.ExecutaComandoSQl("DBCC CHECKIDENT ('unidade_medida', RESEED, " + Ultimo.ToString() + ")");
                    Ultimo = UteisForms.RetornaQtde("SELECT MAX(pagamento_id) FROM pagamento");
                    UteisDB.ExecutaComandoSQl("DBCC CHECKIDENT ('pagamento', RESEED, " + Ultimo.ToString() + ")");
                    Ultimo = UteisForms.RetornaQtde("SELECT MAX(historico_id) FROM historico");
                    UteisDB.ExecutaComandoSQl("DBCC CHECKIDENT ('historico', RESEED, " + Ultimo.ToString() + ")");
                    Ultimo = UteisForms.RetornaQtde("SELECT MAX(tipo_documento_id) FROM tipo_documento");
                    UteisDB.ExecutaComandoSQl("DBCC CHECKIDENT ('tipo_documento', RESEED, " + Ultimo.ToString() + ")");
                    Ultimo = UteisForms.RetornaQtde("SELECT MAX(produto_grade_id) FROM produto_grade");
                    UteisDB.ExecutaComandoSQl("DBCC CHECKIDENT ('produto_grade', RESEED, " + Ultimo.ToString() + ")");
                    Ultimo = UteisForms.RetornaQtde("SELECT MAX(grade_movimento_id) FROM grade_movimento");
                    UteisDB.ExecutaComandoSQl("DBCC CHECKIDENT ('grade_movimento', RESEED, " + Ultimo.ToString() + ")");
                    Ultimo = UteisForms.RetornaQtde("SELECT MAX(produto_id) FROM produto");
                    UteisDB.ExecutaComandoSQl("DBCC CHECKIDENT ('produto', RESEED, " + Ultimo.ToString() + ")");
                    Ultimo = UteisForms.RetornaQtde("SELECT MAX(grupo_id) FROM grupo");
                    UteisDB.ExecutaComandoSQl("DBCC CHECKIDENT ('grupo', RESEED, " + Ultimo.ToString() + ")");
                    Ultimo = UteisForms.RetornaQtde("SELECT MAX(pessoa_id) FROM pessoa");
                    UteisDB.ExecutaComandoSQl("DBCC CHECKIDENT ('pessoa', RESEED, " + Ultimo.ToString() + ")");
                    Ultimo = UteisForms.RetornaQtde("SELECT MAX(nf_saida_id) FROM nf_saida");
                    UteisDB.ExecutaComandoSQl("DBCC CHECKIDENT ('nf_saida', RESEED, " + Ultimo.ToString() + ")");
                    Ultimo = UteisForms.RetornaQtde("SELECT MAX(nf_entrada_id) FROM nf_entrada");
                    UteisDB.ExecutaComandoSQl("DBCC CHECKIDENT ('nf_entrada', RESEED, " + Ultimo.ToString() + ")");
                    Ultimo = UteisForms.RetornaQtde("SELECT MAX(plano_conta_id) FROM plano_conta");
                    UteisDB.ExecutaComandoSQl("DBCC CHECKIDENT ('plano_conta', RESEED, " + Ultimo.ToString() + ")");
                    Ultimo = UteisForms.RetornaQtde("SELECT MAX(terminal_id) FROM terminal");
                    UteisDB.ExecutaComandoSQl("DBCC CHECKIDENT ('terminal', RESEED, " + Ultimo.ToString() + ")");
                    Ultimo = UteisForms.RetornaQtde("SELECT MAX(caixa_abertura_fechamento_id) FROM caixa_abertura_fechamento");
                    UteisDB.ExecutaComandoSQl("DBCC CHECKIDENT ('caixa_abertura_fechamento', RESEED, " + Ultimo.ToString() + ")");
                    Ultimo = UteisForms.RetornaQtde("SELECT MAX(caixa_turnos_id) FROM caixa_turnos");
                    UteisDB.ExecutaComandoSQl("DBCC CHECKIDENT ('caixa_turnos', RESEED, " + Ultimo.ToString() + ")");
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Checks each line of a semicolon-separated text file against the outgoing notes of the
        /// current company. Fields are model; series; number; value; emission, in that order, and
        /// each line goes to ConsutlarValorNF, which logs mismatches to LogErros and counts them in
        /// tErros. tErros is reset only when the file exists, so a missing path does nothing and
        /// leaves the previous count. A line with fewer than five fields, or a value
        /// Convert.ToDecimal cannot read, throws and is rethrown, ending the scan at that line.
        /// </summary>
        private void ComparaNFSaida_ArqTXT(string Caminho)
        {
            int Linhas = 0;
            if (File.Exists(Caminho))
            {
                tErros = 0;
                try
                {
                    using (StreamReader reader = new StreamReader(Caminho, Encoding.Default))
                    {
                        // DoEvents runs once before the loop, not once per line.
                        Application.DoEvents();
                        string linha;
                        while ((linha = reader.ReadLine()) != null)
                        {
                            // Shows the count of lines already finished, so while the first line
                            // is checked it reports 0.
                            MensagemProcesando = "Analisando Arquivo... " + Linhas.ToString();
                            string[] campos = linha.Split(';');
                            string modelo = campos[0].ToString().Trim();
                            string Serie = campos[1].ToString().Trim();
                            string NumeroNota = campos[2].ToString().Trim();
                            // "R$" is removed after the trim, so "R$ 1.234,56" becomes "
                            // 1.234,56". Convert.ToDecimal accepts the leading space and reads the
                            // number in the current culture, giving 1234.56 where the comma is the
                            // decimal separator.
                            decimal ValorNF = Convert.ToDecimal(campos[3].ToString().Trim().Replace("R$", ""));
                            string emissao = campos[4].ToString().Trim();
                            ConsutlarValorNF(modelo, Serie, NumeroNota, ValorNF, emissao);
                            Linhas++;
                        }
                    }
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
        }
        /// <summary>
        /// Looks up the note by model, series and number for the current company and runs two
        /// independent checks. The stored valor_nf must equal ValorNF exactly, and the first ten
        /// characters of data_emissao.ToString() must equal the first ten of the file's emission
        /// text. The date check therefore needs the file to use the current culture's date format.
        /// Each failed check writes one log line and adds one to tErros, so a note can count twice;
        /// a note that is not found counts once. The result is true when at least one check passed.
        /// </summary>
        private bool ConsutlarValorNF(string modelo, string Serie, string NumeroNota, decimal ValorNF, string emissao)
        {
            bool Valor = false;
            try
            {
                using (SqlConnection Conn = new ConexaoSql().Open())
                {
                    NfSaida p = new NfSaidaDAO(Conn).LocalizarNota(modelo, Serie, "", NumeroNota, UteisEmpresa.IdEmpresa);
                    if (p != null)
                    {
                        if (p.valor_nf == ValorNF)
                        {
                            Valor = true;
                        }
                        else
                        {
                            UteisForms.ArquivoLog(LogErros, "Mod: " + modelo + " serie :" + Serie + " NumeroNF :" + NumeroNota + "(ValorNF: " + p.valor_nf.ToString() + "  Valor Sefaz: " + ValorNF.ToString());
                            tErros++;
                        }
                        // Both sides are cut to ten characters, so any time part is ignored. An
                        // emission text shorter than ten characters throws and lands in the catch,
                        // which logs it without counting an error.
                        if (p.data_emissao.ToString().Substring(0, 10) == emissao.Substring(0, 10))
                        {
                            Valor = true;
                        }
                        else
                        {
                            UteisForms.ArquivoLog(LogErros, "Mod: " + modelo + " serie :" + Serie + " NumeroNF :" + NumeroNota + "(emissao: " + p.data_emissao.ToString() + "  emisao Sefaz: " + emissao.ToString());
                            tErros++;
                        }
                    }
                    else
                    {
                        UteisForms.ArquivoLog(LogErros, "Mod: " + modelo + " serie :" + Serie + " NumeroNF :" + NumeroNota + "(NF NÃO LOCALIZADA)");
                        tErros++;
                    }
                }
            }
            catch (Exception e)
            {
                UteisForms.ArquivoLogErros("RotinasInternas", "AtualizaDataEmissao", e.Message);
            }
            return (Valor);
        }
        #endregion
        #region espelho
        /// <summary>
        /// Fills missing standard prices on outgoing note items. First, every nf_saida linked to a
        /// pre_venda takes that pre_venda's tipo_venda_id; this step has no date or company filter
        /// and runs outside the try, so a failure there reaches the caller. Then each item with
        /// preco_venda_padrao = 0 whose note's data_saida is in the range gets a price from
        /// RetornaPrecoVendaPadrao, which AtualizaPrecoVendaPadrao writes. The sync runs first so
        /// the listed rows carry the updated sale type.
        /// </summary>
        private void ReprocessaTabPrecoPadraoTipoVenda()
        {
            UteisDB.ExecutaComandoSQl("update a set a.tipo_venda_id = b.tipo_venda_id from nf_saida a  INNER JOIN pre_venda b on a.nf_saida_id = b.nf_saida_id  where a.tipo_venda_id <> b.tipo_venda_id ");
            try
            {
                string sql = " SELECT a.nf_saida_id, a.tipo_venda_id, b.produto_id FROM nf_saida a (nolock)  INNER JOIN nf_saida_itens b (nolock) on a.nf_saida_id = b.nf_saida_id    WHERE b.preco_venda_padrao = 0 and  a.data_saida BETWEEN '" +
                             DataSql(ctl_data_inicial.Text) + "' AND '" + DataSql(ctl_data_final.Text) + "'";
                using (SqlConnection Conn = new ConexaoSql().Open())

                {
                    // For each item, the sale type and the product lookups open their own
                    // connections alongside this one, which holds the list.
                    foreach (NfSaida ii in new NfSaidaDAO(Conn).ListarProdutosTipoVenda(sql))
                    {
                        decimal PrecoVendaPadrao = RetornaPrecoVendaPadrao(ii.produto_id.ToString(), ii.tipo_venda_id);
                        AtualizaPrecoVendaPadrao(ii.produto_id, PrecoVendaPadrao, ii.nf_saida_id);
                    }
                }
            }
            catch (Exception d)
            {
                MessageBox.Show(d.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Returns the product price column chosen by the sale type's tipo_preco: "1" preco_venda,
        /// "2" preco_venda2, "3" to "5" preco_venda3 to preco_venda5, "6" preco_atacado, "7"
        /// preco_especial, anything else preco_venda. Codes 3 to 7 are rounded to two places by
        /// ArredonaDecimal; codes 1 and 2 and the fallback are not. An empty id, a product not
        /// found, or an error (shown in a message box) gives 0.
        /// </summary>
        private decimal RetornaPrecoVendaPadrao(string IdProduto, int IdTipoVenda)
        {
            decimal Preco;
            Preco = 0;
            if (!string.IsNullOrEmpty(IdProduto))
            {
                try
                {
                    // CarregaDadosTipoVenda writes TipoPreco, which the chain below reads. If the
                    // sale type is not found, the field keeps the value from the previous call, so
                    // a price can follow an earlier sale type.
                    CarregaDadosTipoVenda(IdTipoVenda);
                    Produto it = BuscaProduto(IdProduto.ToString(), "C");
                    if (it != null)
                    {
                        if (TipoPreco == "1")
                        {
                            Preco = it.ProdutoCusto.preco_venda;
                        }
                        else
                        if (TipoPreco == "2")
                        {
                            Preco = it.ProdutoCusto.preco_venda2;
                        }
                        else
                        if (TipoPreco == "3")
                        {
                            Preco = UteisForms.ArredonaDecimal(it.ProdutoCusto.preco_venda3, 2);
                        }
                        else
                        if (TipoPreco == "4")
                        {
                            Preco = UteisForms.ArredonaDecimal(it.ProdutoCusto.preco_venda4, 2);
                        }
                        else
                        if (TipoPreco == "5")
                        {
                            Preco = UteisForms.ArredonaDecimal(it.ProdutoCusto.preco_venda5, 2);
                        }
                        else
                        if (TipoPreco == "6")
                        {
                            Preco = UteisForms.ArredonaDecimal(it.ProdutoCusto.preco_atacado, 2);
                        }
                        else
                        if (TipoPreco == "7")
                        {
                            Preco = UteisForms.ArredonaDecimal(it.ProdutoCusto.preco_especial, 2);
                        }
                        else
                        {
                            Preco = it.ProdutoCusto.preco_venda;
                        }
                    }
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            return Preco;
        }
        /// <summary>
        /// Opens a connection and finds a product of the current company by produto_id when Tipo is
        /// "C", or by ean_principal when Tipo is "E". Any other Tipo returns null, and errors are
        /// rethrown to the caller.
        /// </summary>
        public Produto BuscaProduto(string IdProduto, string Tipo)
        {
            Produto it = null;
            try
            {
                ConexaoSql Conecta = new ConexaoSql();
                using (SqlConnection Conn = Conecta.Open())
                {
                    ProdutoDAO pro = new ProdutoDAO(Conn);
                    if (Tipo == "C")
                    {
                        it = pro.LocalizarRegistro(IdProduto.ToString(), "produto_id", null, UteisEmpresa.IdEmpresa, true);
                    }
                    if (Tipo == "E")
                    {
                        it = pro.LocalizarRegistro(IdProduto.ToString(), "ean_principal", null, UteisEmpresa.IdEmpresa, true);
                    }
                    Conecta.Close();
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return it;
        }
        /// <summary>
        /// Loads the sale type and copies tipo_preco and tabela_preco_id into the form fields
        /// TipoPreco and IdTabelPreco. A missing sale type leaves both unchanged. Errors are shown
        /// in a message box, not thrown, so the caller continues with the old values.
        /// </summary>
        private void CarregaDadosTipoVenda(int IdTipoVenda)
        {
            try
            {
                TipoVenda ft = BuscaTipoVenda(IdTipoVenda);
                if (ft != null)
                {
                    TipoPreco = ft.tipo_preco;
                    IdTabelPreco = ft.tabela_preco_id;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Reads one sale type by id on its own connection and returns what LocalizarRegistro
        /// yields; callers test the result for null. Errors are rethrown.
        /// </summary>
        public TipoVenda BuscaTipoVenda(int IdTipoVenda)
        {
            TipoVenda tip = null;
            try
            {
                ConexaoSql Conecta = new ConexaoSql();
                using (SqlConnection Conn = Conecta.Open())
                {
                    tip = new TipoVendaDAO(Conn).LocalizarRegistro(IdTipoVenda);
                    Conecta.Close();
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return tip;
        }
        #endregion
        #region Comparacoes
        /// <summary>
        /// Lists outgoing notes whose status_sefaz is not 101 and whose data_saida is in the range,
        /// and compares each valor_nf with the items' total from RetornaValorNfItens. Each mismatch
        /// becomes one aligned line in ArquivoErroNfsaidaNfSaidaItens. The column header is written
        /// on every run, before the query. The summary line and the Notepad window appear only when
        /// at least one mismatch is found.
        /// </summary>
        private void compararNfSaidaNfSaidaItens()
        {
            string Sql = " SELECT numero_nota , serie , valor_nf , nf_saida_id FROM nf_saida    WHERE status_sefaz <> 101 AND  data_saida BETWEEN '" +
                         DataSql(ctl_data_inicial.Text) + "' AND '" + DataSql(ctl_data_final.Text) + "'";
            decimal ValorNfSaida;
            ValorNfSaida = 0;
            int id = 0;
            int QtTotal = 0;
            int qtde = 0;
            UteisForms.ArquivoLog(ArquivoErroNfsaidaNfSaidaItens, FormataLinhaArquivoTexto("Nº da Nota ", 10) +
                                                                  FormataLinhaArquivoTexto(" Série ", 10) +
                                                                  FormataLinhaArquivoTexto(" Valor NfSaida ", 15) +
                                                                  FormataLinhaArquivoTexto(" Valor NfSaidaItens ", 15));
            try
            {
                using (SqlConnection Conn = new ConexaoSql().Open())

                {
                    foreach (NfSaida ii in new NfSaidaDAO(Conn).CompararNfSaidaNfSaidaItens(Sql))
                    {
                        QtTotal++;
                        ValorNfSaida = ii.valor_nf;
                        id = ii.nf_saida_id;
                        if (RetornaValorNfItens(id, ValorNfSaida) == false)
                        {
                            // ValorItens is the total just stored by RetornaValorNfItens for this
                            // note, so that call must come before this line.
                            UteisForms.ArquivoLog(ArquivoErroNfsaidaNfSaidaItens, FormataLinhaArquivoTexto(ii.numero_nota.ToString(), 10) +
                                                                                             FormataLinhaArquivoTexto(ii.serie.ToString(), 10) +
                                                                                             FormataLinhaArquivoTexto(ii.valor_nf.ToString(), 15) +
                                                                                             FormataLinhaArquivoTexto(ValorItens.ToString(), 10));
                            qtde++;
                        }
                    }
                    if (qtde > 0)
                    {
                        UteisForms.ArquivoLog(ArquivoErroNfsaidaNfSaidaItens, "Total de Registros processados: " + QtTotal.ToString() + " Total de Erros: " + qtde.ToString());
                        AbreArquivo(ArquivoErroNfsaidaNfSaidaItens);
                    }
                }
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message, "Aviso", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }
        /// <summary>
        /// Writes to the same log file as compararNfSaidaNfSaidaItens. It lists the current
        /// company's finished ('F') notes in the data_saida range, excluding status_sefaz 101 and
        /// 3, whose valor_nf differs from the sum of valor minus troco over their payments. The
        /// filter runs in SQL, passed as a WHERE clause, so every returned row is a mismatch and
        /// QtTotal always equals qtde. For example, valor_nf 100 with payments 60 (troco 0) and 50
        /// (troco 10) sums to 100 and is not listed. A note with no payments gives a NULL sum, the
        /// &lt;&gt; test is not true, and the note is not listed.
        /// </summary>
        private void compararNfSaidaNfSaidaPagamentos()
        {
            string Sql = " WHERE S.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + " AND s.status_nf_saida IN ('F') AND S.status_sefaz NOT IN(101 , 3) and  data_saida BETWEEN '" +
                         DataSql(ctl_data_inicial.Text) + "' AND '" + DataSql(ctl_data_final.Text) + "' AND s.valor_nf <> (SELECT  SUM(valor - troco) FROM nf_saida_pagamentos S2(NOLOCK) where s2.nf_saida_id = s.nf_saida_id) ";
            int QtTotal = 0;
            int qtde = 0;
            UteisForms.ArquivoLog(ArquivoErroNfsaidaNfSaidaItens, FormataLinhaArquivoTexto("IdNota ", 10) +
                                                                  FormataLinhaArquivoTexto(" Série ", 10) +
                                                                  FormataLinhaArquivoTexto(" Valor NfSaida ", 15) +
                                                                  FormataLinhaArquivoTexto(" Valor Pagtos ", 15));
            try
            {
                using (SqlConnection Conn = new ConexaoSql().Open())

                {
                    foreach (NfSaida ii in new NfSaidaDAO(Conn).ComparaNfSaidaNfSaidaPagamentos(Sql))
                    {
                        QtTotal++;
                        // The fourth column prints valor_produtos as returned by
                        // ComparaNfSaidaNfSaidaPagamentos, under the "Valor Pagtos" heading.
                        UteisForms.ArquivoLog(ArquivoErroNfsaidaNfSaidaItens, FormataLinhaArquivoTexto(ii.nf_saida_id.ToString(), 10) +
                                                                                     FormataLinhaArquivoTexto(ii.serie.ToString(), 10) +
                                                                                     FormataLinhaArquivoTexto(ii.valor_nf.ToString(), 15) +
                                                                                     FormataLinhaArquivoTexto(ii.valor_produtos.ToString(), 10));
                        qtde++;
                    }
                    if (qtde > 0)
                    {
                        UteisForms.ArquivoLog(ArquivoErroNfsaidaNfSaidaItens, "Total de Registros processados: " + QtTotal.ToString() + " Total de Erros: " + qtde.ToString());
                        AbreArquivo(ArquivoErroNfsaidaNfSaidaItens);
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Centres str in a field of length characters: half the free space, rounded down, goes on
        /// the left and the rest on the right. For example, "abc" with length 10 is padded left to
        /// 6 ("   abc") and then right to 10, giving three spaces before and four after. A string
        /// longer than length comes back unchanged, not cut, because both pads then ask for less
        /// than its size. A null str throws.
        /// </summary>
        private string FormataLinhaArquivoTexto(string str, int length)
        {
            char paddingChar = ' ';
            return str.PadLeft((length - str.Length) / 2 + str.Length, paddingChar).PadRight(length, paddingChar);
        }
        /// <summary>
        /// Starts Notepad with the file path as its argument and returns without waiting for it.
        /// </summary>
        private void AbreArquivo(string Caminho)
        {
            System.Diagnostics.Process.Start("notepad", Caminho);
        }
        /// <summary>
        /// Stores the note's item total in the form field ValorItens, which the caller then logs.
        /// Returns false when that total differs from Valor by any amount, with no rounding
        /// tolerance.
        /// </summary>
        private bool RetornaValorNfItens(int IdNfSaida, decimal Valor)
        {
            Boolean Valido = true;
            ValorItens = 0;
            ValorItens = NfSaidaDAO.RetornaValorNfItens(IdNfSaida);
            if (Valor != ValorItens)
            {
                Valido = false;
            }
            return Valido;
        }
        #endregion
        #region Inicio Estoque Retroativo

        /// <summary>
        /// Writes a stock file: one line per product of the current company with produto_uso 'N',
        /// holding ean_principal and estoque_atual, written through GravaArquivoBalanco. For each
        /// product the query returns the current stock summed from movimenta_estoque over the
        /// company's stock locations. It also returns consolidated entry-note quantities since the
        /// start date, plus outgoing-note quantities from that date split by CFOP into VENDAS above
        /// 5000 and ENTRADA below 5000. estoque_atual is the value
        /// ProdutoDAO.GerarEstoqueRetroativo builds from these columns. Only the start date is
        /// read.
        /// </summary>
        private void GerarEstoqueRetroativo()
        {
            // Path.Combine with a single argument returns it as is, so the result is the startup
            // folder plus balanco\bala, a file-name prefix that the next line extends.
            string Caminho = Path.Combine(Application.StartupPath + "\\balanco\\bala");
            // Adds the server date and time with "/" and ":" removed. The first ten and eight
            // characters depend on the current culture's formats; for example, a dd/MM/yyyy date
            // becomes eight digits.
            string ArquivoBalanco = Caminho + "-" + UteisForms.DataServidor().ToString().Substring(0, 10).Replace("/", "") + "_" + UteisForms.HoraServidor().ToString().Substring(0, 8).Replace(":", "") + ".txt";

            try
            {
                string DataInicial = DataSql(ctl_data_inicial.Text);
                // Items with CFOP exactly 5000 count in neither VENDAS nor ENTRADA. Each ISNULL
                // turns a product without matching rows into 0 instead of NULL.
                string SQL = "   SELECT  P.ean_principal , pc.custo_liquido,  ISNULL((SELECT ROUND(SUM(M.quantidade), 3) AS estoque  FROM movimenta_estoque m(NOLOCK)  INNER JOIN local_estoque L(NOLOCK)ON(m.local_estoqueid = L.local_estoque_id)   WHERE  P.produto_id = m.produto_id AND L.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + "),0) AS ESTOQUEFINAL,  ISNULL((SELECT  ROUND(SUM(M.quantidade_unitaria), 3)  FROM nf_entrada_itens  m(NOLOCK)  INNER JOIN nf_entrada NS(NOLOCK)ON(m.nf_entrada_id = NS.nf_entrada_id)  WHERE m.consolida_estoque = 'S' AND P.produto_id = m.produto_id and NS.data_entrada >= '" + DataInicial + "' AND NS.empresaid = " + UteisEmpresa.IdEmpresa.ToString() + " ),0) AS COMPRAS,  ISNULL((SELECT  ROUND(SUM(M.quantidade), 3)  FROM nf_saida_itens  m(NOLOCK)  INNER JOIN nf_saida NS(NOLOCK)ON(m.nf_saida_id = NS.nf_saida_id)  WHERE m.cfop > 5000 and m.consolida_estoque = 'S' AND P.produto_id = m.produto_id and NS.data_saida >= '" + DataInicial + "' AND NS.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + "   ),0) AS VENDAS,  ISNULL((SELECT  ROUND(SUM(M.quantidade), 3)  FROM nf_saida_itens  m(NOLOCK)  INNER JOIN nf_saida NS(NOLOCK)ON(m.nf_saida_id = NS.nf_saida_id)  WHERE m.cfop < 5000 and m.consolida_estoque = 'S' AND P.produto_id = m.produto_id and NS.data_saida >= '" + DataInicial + "' AND NS.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + "   ),0) AS ENTRADA  FROM produto p(NOLOCK)  INNER JOIN produto_custo pc(NOLOCK) ON(pc.produto_id = P.produto_id)  WHERE PC.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + "  AND P.produto_uso = 'N'";

                using (SqlConnection Conn = new ConexaoSql().Open())
                {
                    ProdutoDAO pro = new ProdutoDAO(Conn);
                    int i = 0;
                    foreach (Produto p in pro.GerarEstoqueRetroativo(SQL))
                    {
                        i++;
                        MensagemProcesando = "Gerando Estoque ... " + i.ToString() + " / " + p.ean_principal.ToString();
                        GravaArquivoBalanco(ArquivoBalanco, p.ean_principal, p.estoque_atual.ToString());
                    }
                }
            }
            catch (Exception e)
            {
                // Errors end the loop and are written to the error log only, with no message to
                // the user.
                UteisForms.ArquivoLogErros("FrmCaixa", "AceertaEstoque", e.Message);
            }
        }
        #endregion
    }
}
