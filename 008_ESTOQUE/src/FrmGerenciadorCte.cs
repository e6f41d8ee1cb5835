/*
 * Lists freight documents (CT-e records) from the database in a grid, filtered by date, time,
 * status, number, key or id, and runs fiscal actions on the rows through ACBrLib. The action
 * buttons walk the grid and act on rows whose checkbox cell is true. Transmission goes GeraCte,
 * then the GeraNotas/GeraComplemento/GeraUnidade helpers, then EnviarCTe: they fill the shared
 * vendaIni, and EnviarCTe hands it to the library and writes the result back through the Atualiza*
 * methods. Cancellation is a two-step flow: carregaCancelamento fills the cancellation tab from
 * the current row, and btnCancelar_Click then calls CancelaCte. The ACBrCTe instance is created in
 * the constructor and disposed on closing.
 */
using DB;
using DAO;
using POJOS;
using System;
using System.Data.SqlClient;
using System.IO;
using UTEIS;
using BLL;
using System.Windows.Forms;
using System.Collections.Generic;

namespace ESTOQUE
{
    public partial class FrmGerenciadorCte : Form
    {
       
        /// <summary>
        /// The library instance created here is shared by transmission, query, cancellation, e-mail
        /// and status calls for the whole life of the form. FrmGerenciadorCte_FormClosing disposes
        /// it.
        /// </summary>
        public FrmGerenciadorCte()
        {
            InitializeComponent();
            ACBrCTe = new ACBrLib.CTe.ACBrCTe("", "");
        }
        /// <summary>
        /// INI document that describes one CT-e. GeraCte replaces it before each document, the
        /// Gera* helpers add sections to it, and EnviarCTe passes its text to the library. Because
        /// it is a field, the helpers only work correctly when called after GeraCte's reset and
        /// before EnviarCTe.
        /// </summary>
        private ACBrLib.Core.ACBrIniFile vendaIni = new ACBrLib.Core.ACBrIniFile();
        /// <summary>
        /// Log file for the XML export. btnExportarXml_Click deletes it through ApagaLog at the
        /// start of each export, then appends one line for each authorized row that has no stored
        /// XML.
        /// </summary>
        private readonly string LogErros = Application.StartupPath + "\\LogErroCte.txt";
        private readonly string Caminho = Application.StartupPath + "\\arquivoCTe.ini";
        private readonly string ArquivoCteEnt = Application.StartupPath + "\\ent.txt";
        /// <summary>
        /// btnInutilizarCte_Click deletes this file before it validates the range.
        /// </summary>
        private readonly string ArquivoCteSai = Application.StartupPath + "\\sai.txt";
        /// <summary>
        /// Public static, so every instance of the form shares it. pesquisa adds both values as
        /// filters and clears them after a successful load, so a value placed here narrows only the
        /// next search. If the query fails, they stay set.
        /// </summary>
        public static string NumeroNota = "";
        public static string SerieNota = "";
        /// <summary>
        /// Authorized XML of the row that carregaCancelamento picked. It is kept until
        /// btnCancelar_Click passes it to CancelaCte, which prints the cancellation event together
        /// with it.
        /// </summary>
        private string xmlAutorizado_cancelamento = "";
        /// <summary>
        /// validaNumeracao builds this text, and validaDados shows it when the range check fails.
        /// </summary>
        private string Mensagem = "";
        /// <summary>
        /// Counts non-empty XML texts saved by AtualizaNfSaidaConhecimentoXmlAutorizado, whether
        /// the call comes from RecuperarXML or from EnviarCTe. The shown code only increments it,
        /// so the total that RecuperarXML reports accumulates for the life of the form.
        /// </summary>
        public int tRecuperados { get; private set; }   
        /// <summary>
        /// DadosPessoa fills these three people, and GeraCte reads them for the sender, recipient
        /// and collection sections. If DadosPessoa fails, they keep what the previous document
        /// left, or null on the first one.
        /// </summary>
        private Pessoa rmRemetente;
        private Pessoa rmDestinatario;
        private Pessoa rmColeta;
        /// <summary>
        /// Scratch record for validaNumeracao, overwritten on each number lookup. GeraCte declares
        /// its own local with the same name.
        /// </summary>
        NfSaidaConhecimentoFrete rmNfSaidaConhecimentoFrete = new NfSaidaConhecimentoFrete();
        FileStream fs;
        ACBrLib.CTe.ACBrCTe ACBrCTe;
        private int tErros = 0;    
        /// <summary>
        /// Turns text into a SQL numeric literal. long.TryParse with its default style accepts
        /// surrounding spaces and a sign, so " 42" gives "42" and "-5" gives "-5". Input such as
        /// "12a" or "" gives the word NULL, so no raw text from these filter boxes is placed into
        /// the query.
        /// </summary>
        private static string NumeroSql(string valor)
        {
            long numero;
            return long.TryParse(valor, out numero) ? numero.ToString() : "NULL";
        }
        /// <summary>
        /// Builds the listing query from the filter controls, binds the result to the grid, then
        /// refreshes the row count and the total. The SELECT order fixes the grid columns after the
        /// checkbox column: index 1 is the id, 10 the key, 11 xml_retorno, 12 status_sefaz.
        /// carregaCancelamento and CarregarCte read cells by these positions.
        /// </summary>
        void pesquisa()
        {
            var Sql = "";
            // These are inner joins, so a document is listed only if it has an XML row, a sender,
            // a recipient, a collection person and a recipient contact. A recipient with two
            // contact rows makes the document appear twice, and its vRec is counted twice in the
            // total. Apostrophes in the date texts are doubled, and SQL Server parses the dates.
            Sql = " SELECT F.nf_saida_conhecimento_frete_id , R.nome_pessoa ,         D.nome_pessoa , C.nome_pessoa ,      F.nCT , F.modelo ,        F.serie  , F.vRec , F.data_emissao , F.chave_cte ,  X.xml_retorno  ,  F.status_sefaz , x.xml_cancelamento , PC.email " +
                  " FROM nf_saida_conhecimento_frete F (NOLOCK) " +
                  " INNER JOIN nf_saida_conhecimento_frete_xml X(NOLOCK) ON(X.nf_saida_conhecimento_frete_id = F.nf_saida_conhecimento_frete_id) " +
                  " INNER JOIN pessoa R(NOLOCK) ON(R.pessoa_id = F.remetente_id) " +
                  " INNER JOIN pessoa D (NOLOCK)ON(D.pessoa_id = F.destinatario_id) " +
                  " INNER JOIN pessoa C(NOLOCK) ON(C.pessoa_id = F.pessoa_coleta_id) " +
                  " INNER JOIN pessoa_contato PC( NOLOCK) ON (PC.pessoa_id = F.destinatario_id)  " +
                  "  WHERE " +
                  "  F.empresa_id = " + UteisEmpresa.IdEmpresa +
                  "  AND " +
                  "  F.data_emissao BETWEEN '" + txtDataInicial.Text.Replace("'", "''") + "' AND '" + txtDataFinal.Text.Replace("'", "''") + "'";
            // The else-if chain adds at most one status condition. "Outras" excludes statuses 1,
            // 100 and 101. "Em Digitação" keeps only 0 and 1.
            if (txtOutras.Checked)
            {           
                Sql += " AND F.status_sefaz NOT IN  (1,100,101) ";
            }
            else if (txtAutorizadas.Checked)
            {               
                Sql += " AND F.status_sefaz = 100 ";
            }
            else if (txtCanceladas.Checked)
            {            
                Sql += " AND F.status_sefaz = 101 ";
            }
            else if (txtDigitacao.Checked)
            {           
                Sql += " AND F.status_sefaz IN (0,1) ";
            }
            else if (ctl_notas_sem_xml.Checked)
            {            
                // Keeps status 100 rows whose stored xml_retorno is an empty string. A NULL there
                // does not match = ''.
                Sql += " AND F.status_sefaz = 100 AND x.xml_retorno = ''";
            }
            // The static number and txtNumNota both filter on F.nCT and are joined with AND. If
            // both are set to different numbers, the result is empty.
            if (NumeroNota != "")
            {
                Sql += " AND  F.nCT   = " + NumeroSql(NumeroNota) + "";
            }
            if (SerieNota != "")
            {
                Sql += " AND  F.serie   = " + NumeroSql(SerieNota) + "";
            }
            if (txtNumNota.Text != "")
            {
                Sql += " AND  F.nCT   = " + NumeroSql(txtNumNota.Text) + "";
            }
            if (ctl_chavenfe.Text != "")
            {
                Sql += " AND F.chave_cte  = '" + ctl_chavenfe.Text.Replace("'", "''") + "'";
            }
            if (ctl_idNota.Text != "")
            {
                Sql += " AND F.nf_saida_conhecimento_frete_id  = " + NumeroSql(ctl_idNota.Text) + "";
            }

            // The time window applies only when both masked times pass UteisForms.IsTime, and it
            // is checked on data_cadastro, not data_emissao. The time becomes an hh:mm:ss string
            // and is compared as text with the hh:mm entries. For example, with 08:00 to 09:00,
            // 08:30:15 matches, but 09:00:00 sorts after '09:00' because it is the longer string,
            // so it falls outside.
            if (UteisForms.IsTime(ctl_hora_inicial.Text) && UteisForms.IsTime(ctl_hora_final.Text))
            {
                Sql = Sql + " AND cast(cast(F.data_cadastro as time) as varchar(8)) between '" + ctl_hora_inicial.Text.Replace("'", "''") + "' and '" + ctl_hora_final.Text.Replace("'", "''") + "'";
            }
            // Newest records first, by id.
            Sql += "   ORDER BY F.nf_saida_conhecimento_frete_id DESC ";
            try
            {
                // Any query error, including date text SQL cannot parse, is shown in a message.
                // The grid, the counters and the static filters are then left as they were.
                gridCte.DataSource = UteisForms.getDataTable(Sql);
                formataCte();
                lblQuatidade.Text = gridCte.RowCount.ToString();
                // The sum is shown with the current culture's separators and always two decimals.
                lblTotalNf.Text = TotalNf().ToString("#,###,##0.00");
                NumeroNota = "";
                SerieNota = "";
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// A RadioButton raises CheckedChanged both on the button being cleared and on the one
        /// being set, so switching filters runs pesquisa twice.
        /// </summary>
        private void txtDigitacao_CheckedChanged(object sender, EventArgs e)
        {
            pesquisa();
        }
        /// <summary>
        /// Adds up the vRec cell of every listed row, checked or not. A null cell counts as zero
        /// through Convert.ToDecimal. pesquisa calls it after binding, so a conversion error ends
        /// up in pesquisa's catch.
        /// </summary>
        private decimal TotalNf()
        {
            decimal xTotal = 0;
            foreach (DataGridViewRow dr in gridCte.Rows)
            {
                var xVal = dr.Cells["vRec"].Value;
                xTotal += Convert.ToDecimal(xVal);
            }
            return xTotal;
        }
        /// <summary>
        /// Builds one formatting entry per grid column, in grid order: the checkbox, then the
        /// fourteen columns the query selects. The last four are marked with InvisivelColuna. The
        /// action buttons read those cells by column name, so they must stay in the query.
        /// </summary>
        private void formataCte()
        {
            FormataColunaDataGrid coluna = null;
            List<FormataColunaDataGrid> valores = new List<FormataColunaDataGrid>();
            valores.Clear();

            coluna = new FormataColunaDataGrid { NomeColuna = "X", TamanhoColuna = "30", FormatoColuna = "", InvisivelColuna = "", TravarColuna = "", AlinharColuna = "" };
            valores.Add(coluna);

            coluna = new FormataColunaDataGrid { NomeColuna = "Código", TamanhoColuna = "100", FormatoColuna = "", InvisivelColuna = "", TravarColuna = "x", AlinharColuna = "" };
            valores.Add(coluna);

            coluna = new FormataColunaDataGrid { NomeColuna = "Remetente", TamanhoColuna = "300", FormatoColuna = "", InvisivelColuna = "", TravarColuna = "x", AlinharColuna = "" };
            valores.Add(coluna);

            coluna = new FormataColunaDataGrid { NomeColuna = "Destinatário", TamanhoColuna = "300", FormatoColuna = "", InvisivelColuna = "", TravarColuna = "x", AlinharColuna = "" };
            valores.Add(coluna);

            coluna = new FormataColunaDataGrid { NomeColuna = "Coleta", TamanhoColuna = "300", FormatoColuna = "", InvisivelColuna = "", TravarColuna = "x", AlinharColuna = "" };
            valores.Add(coluna);

            coluna = new FormataColunaDataGrid { NomeColuna = "Nº Nota", TamanhoColuna = "70", FormatoColuna = "", InvisivelColuna = "", TravarColuna = "x", AlinharColuna = "" };
            valores.Add(coluna);

            coluna = new FormataColunaDataGrid { NomeColuna = "Modelo", TamanhoColuna = "60", FormatoColuna = "", InvisivelColuna = "", TravarColuna = "x", AlinharColuna = "" };
            valores.Add(coluna);

            coluna = new FormataColunaDataGrid { NomeColuna = "Série", TamanhoColuna = "70", FormatoColuna = "", InvisivelColuna = "", TravarColuna = "x", AlinharColuna = "x" };
            valores.Add(coluna);

            coluna = new FormataColunaDataGrid { NomeColuna = "Total", TamanhoColuna = "80", FormatoColuna = "N2", InvisivelColuna = "", TravarColuna = "x", AlinharColuna = "" };
            valores.Add(coluna);

            coluna = new FormataColunaDataGrid { NomeColuna = "Data Emissão", TamanhoColuna = "120", FormatoColuna = "", InvisivelColuna = "", TravarColuna = "x", AlinharColuna = "" };
            valores.Add(coluna);

            coluna = new FormataColunaDataGrid { NomeColuna = "Chave", TamanhoColuna = "400", FormatoColuna = "", InvisivelColuna = "", TravarColuna = "x", AlinharColuna = "" };
            valores.Add(coluna);

            coluna = new FormataColunaDataGrid { NomeColuna = "XML Retorno", TamanhoColuna = "100", FormatoColuna = "", InvisivelColuna = "x", TravarColuna = "x", AlinharColuna = "" };
            valores.Add(coluna);

            coluna = new FormataColunaDataGrid { NomeColuna = "Status Sefaz", TamanhoColuna = "100", FormatoColuna = "", InvisivelColuna = "x", TravarColuna = "x", AlinharColuna = "" };
            valores.Add(coluna);

            coluna = new FormataColunaDataGrid { NomeColuna = "XML Cancelamento", TamanhoColuna = "100", FormatoColuna = "", InvisivelColuna = "x", TravarColuna = "x", AlinharColuna = "" };
            valores.Add(coluna);


            coluna = new FormataColunaDataGrid { NomeColuna = "Email", TamanhoColuna = "100", FormatoColuna = "", InvisivelColuna = "x", TravarColuna = "x", AlinharColuna = "" };
            valores.Add(coluna);

            // UteisForms.formataGrade1 applies the list to gridCte.
            UteisForms.formataGrade1(gridCte, valores);
        }
        /// <summary>
        /// Sets both dates to today, the series to the company's CTe series and the year from the
        /// server date. It then runs the first search, which uses "Em Digitação" because the
        /// designer leaves that radio checked.
        /// </summary>
        private void FrmGerenciadorCte_Load(object sender, EventArgs e)
        {
            txtDataInicial.Text = DateTime.Now.Date.ToString();
            txtDataFinal.Text = DateTime.Now.Date.ToString();
            txtSerie.Text = UteisEmpresa.serie_cte;
            string cTeNf = UteisForms.DataServidor().ToString();
            // Assumes the date string starts with dd/MM/yyyy. Characters 6 to 9 hold the year, so
            // Substring(8, 2) takes its last two digits, which fits txtAno's two-character limit.
            txtAno.Text = cTeNf.Substring(8, 2);
            txtMotivoInutilizacao.Text = ConfiguracaoSistema.MotivoInutilizacaoNFCE;
            pesquisa();
        }
        /// <summary>
        /// Single entry point for searches started from the keyboard.
        /// </summary>
        void buscaNotas()
        {
            pesquisa();
        }

        /// <summary>
        /// Enter in the final date, final time, number and id boxes starts a search.
        /// </summary>
        private void txtDataFinal_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                buscaNotas();
            }
        }
        /// <summary>
        /// KeyPreview is set, so the form sees keys before the focused control. Enter moves focus
        /// forward (Shift+Enter moves it back), and the control's own KeyDown still runs
        /// afterwards, so Enter in a search box both moves focus and searches. Escape closes the
        /// form, which raises FormClosing.
        /// </summary>
        private void FrmGerenciadorCte_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                SelectNextControl(ActiveControl, !e.Shift, true, true, true);
            }
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }
        private void ctl_hora_final_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                buscaNotas();
            }
        }
        private void txtNumNota_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                buscaNotas();
            }
        }
        private void ctl_idNota_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                buscaNotas();
            }
        }
        /// <summary>
        /// Sets the checkbox cell (index 0) to true on every row. The action buttons act only on
        /// rows whose cell 0 is true.
        /// </summary>
        private void MarcarTodas()
        {
            try
            {
                if (gridCte.RowCount > 0)
                {
                    foreach (DataGridViewRow row in gridCte.Rows)
                    {
                        row.Cells[0].Value = true;
                    };
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Sets cell 0 to false on every row. The buttons treat false and null alike as unchecked.
        /// </summary>
        private void DemarcarTodas()
        {
            try
            {
                if (gridCte.RowCount > 0)
                {
                    foreach (DataGridViewRow row in gridCte.Rows)
                    {
                        row.Cells[0].Value = false;
                    };
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        private void btnMarcarTodos_Click(object sender, EventArgs e)
        {
            MarcarTodas();
        }

        private void btnDesmarcar_Click(object sender, EventArgs e)
        {
            DemarcarTodas();
        }

        /// <summary>
        /// Sends each checked row's id and number to GeraCte, one row at a time in grid order, then
        /// refreshes the list. GeraCte rethrows its errors, so one failure ends the loop, leaves
        /// later checked rows unsent and skips the refresh. Rows already sent keep the status saved
        /// for them.
        /// </summary>
        private void btnTransmitirNfe_Click(object sender, EventArgs e)
        {
            if (gridCte.RowCount > 0)
            {
                foreach (DataGridViewRow row in gridCte.Rows)
                {
                    // The null check comes first because a checkbox cell nobody has touched holds
                    // null, and casting null to bool throws.
                    if ((row.Cells[0].Value != null) && ((bool)(row.Cells[0].Value) == true))
                    {
                        var xNfSaidaConhecimentoFrete = row.Cells["nf_saida_conhecimento_frete_id"].Value;
                        var xNumeroNota = row.Cells["nCT"].Value;
                        GeraCte(Convert.ToInt32(xNfSaidaConhecimentoFrete.ToString()), xNumeroNota.ToString());
                    }
                }
            }
            pesquisa();
        }
        /// <summary>
        /// Loads the stored record, its people and the nature of operation, writes every INI
        /// section of the document, then calls EnviarCTe. DadosPessoa must fill the person fields
        /// before any section that reads them. The NumeroNota parameter hides the static field and
        /// is only passed on.
        /// </summary>
        private void GeraCte(int IdNfSaidaConhecimentoFrete, string NumeroNota)
        {
            // A fresh INI for each document, so no section from the previous row carries over,
            // such as an extra infNFe or infQ entry.
            vendaIni = new ACBrLib.Core.ACBrIniFile();
            NfSaidaConhecimentoFrete rmNfSaidaConhecimentoFrete = new NfSaidaConhecimentoFrete();

            int tpAmb = 2;
            // The 2 above is overwritten at once. The environment value comes from
            // UteisEmpresa.tpAmb_mdfe.
            tpAmb = UteisEmpresa.tpAmb_mdfe;
            try
            {               
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    rmNfSaidaConhecimentoFrete = new NfSaidaConhecimentoFreteDAO(conn).LocalizarRegistro(IdNfSaidaConhecimentoFrete);
                }
                DadosPessoa(rmNfSaidaConhecimentoFrete.remetente_id, rmNfSaidaConhecimentoFrete.destinatario_id, rmNfSaidaConhecimentoFrete.pessoa_coleta_id);
                // Random.Next excludes its upper bound, so cCT lies between 11111111 and 99999998
                // and always has eight digits. A new Random is created on each call.
                string codigo = Convert.ToString(new Random().Next(11111111, 99999999));
                string naturezaOperc = NaturezaOperacao(rmNfSaidaConhecimentoFrete.natureza_operacao_id);
                vendaIni["infCte"]["versao"] = ConfiguracaoSistema.VersaoCte;
                vendaIni["ide"]["cCT"] = codigo;
                vendaIni["ide"]["CFOP"] = rmNfSaidaConhecimentoFrete.cfop;
                vendaIni["ide"]["natOp"] = naturezaOperc;
                vendaIni["ide"]["forPag"] = "0";
                vendaIni["ide"]["mod"] = rmNfSaidaConhecimentoFrete.modelo;
                vendaIni["ide"]["serie"] = rmNfSaidaConhecimentoFrete.serie;
                vendaIni["ide"]["nCT"] = rmNfSaidaConhecimentoFrete.nCT.ToString();
                vendaIni["ide"]["dhEmi"] = UteisForms.formataData(rmNfSaidaConhecimentoFrete.data_emissao.ToString());
                vendaIni["ide"]["tpImp"] = "1";
                vendaIni["ide"]["tpAmb"] = tpAmb.ToString();
                vendaIni["ide"]["tpEmis"] = rmNfSaidaConhecimentoFrete.tpEmis.ToString();
                vendaIni["ide"]["procEmi"] = "3";
                vendaIni["ide"]["verProc"] = "000";
                vendaIni["ide"]["dhCont"] = "";
                vendaIni["ide"]["xJust"] = "";
                vendaIni["ide"]["tpCTe"] = rmNfSaidaConhecimentoFrete.tpCTe.ToString();
                vendaIni["ide"]["refCTe"] = "";
                vendaIni["ide"]["cMunEnv"] = UteisEmpresa.CodIbge;
                vendaIni["ide"]["xMunEnv"] = UteisEmpresa.Cidade;
                vendaIni["ide"]["UFEnv"] = UteisEmpresa.Estado;
                vendaIni["ide"]["modal"] = "01";
                vendaIni["ide"]["tpServ"] = rmNfSaidaConhecimentoFrete.tpServ.ToString();
                // The start municipality comes from the sender's address, and the end municipality
                // from the recipient's.
                vendaIni["ide"]["cMunIni"] = rmRemetente.EnderecoPessoa.codibge;
                vendaIni["ide"]["xMunIni"] = rmRemetente.EnderecoPessoa.Cidade;
                vendaIni["ide"]["UFIni"] = rmRemetente.EnderecoPessoa.Estado;
                vendaIni["ide"]["cMunFim"] = rmDestinatario.EnderecoPessoa.codibge;
                vendaIni["ide"]["xMunFim"] = rmDestinatario.EnderecoPessoa.Cidade;
                vendaIni["ide"]["UFFim"] = rmDestinatario.EnderecoPessoa.Estado;
                vendaIni["ide"]["retira"] = rmNfSaidaConhecimentoFrete.retira.ToString();
                vendaIni["ide"]["xDetRetira"] = "";
                vendaIni["ide"]["cUF"] = UteisEmpresa.CodigoUf.ToString();
                vendaIni["ide"]["indGlobalizado"] = "0";
                vendaIni["ide"]["indIEToma"] = "1";
                vendaIni["toma3"]["toma"] = "3";
                vendaIni["toma4"]["toma"] = "0";
                vendaIni["toma4"]["CNPJCPF"] = "";
                vendaIni["toma4"]["IE"] = "";
                vendaIni["toma4"]["xNome"] = "";
                vendaIni["toma4"]["xFant"] = "";
                vendaIni["toma4"]["fone"] = "";
                vendaIni["toma4"]["xLgr"] = "";
                vendaIni["toma4"]["nro"] = "";
                vendaIni["toma4"]["xCpl"] = "";
                vendaIni["toma4"]["xBairro"] = "";
                vendaIni["toma4"]["cMun"] = "";
                vendaIni["toma4"]["xMun"] = "";
                vendaIni["toma4"]["CEP"] = "";
                vendaIni["toma4"]["UF"] = "";
                vendaIni["toma4"]["cPais"] = "";
                vendaIni["toma4"]["xPais"] = "";
                vendaIni["toma4"]["email"] = "";
                vendaIni["compl"]["xEmi"] = "";
                vendaIni["compl"]["tpPer"] = "0";
                vendaIni["compl"]["tpHor"] = "0";
                vendaIni["compl"]["origCalc"] = "";
                vendaIni["compl"]["destCalc"] = "";
                // The observation goes through UteisForms.removeCaracteresEspeciais before it is
                // written.
                vendaIni["compl"]["xObs"] = UteisForms.removeCaracteresEspeciais(rmNfSaidaConhecimentoFrete.observacao.ToString());
                vendaIni["emit"]["CNPJ"] = UteisEmpresa.Cnpj;
                vendaIni["emit"]["IE"] = UteisEmpresa.Ie;
                vendaIni["emit"]["xNome"] = UteisEmpresa.RazaoSocial;
                vendaIni["emit"]["xFant"] = UteisEmpresa.NomeEmpresa;
                vendaIni["emit"]["xLgr"] = UteisEmpresa.Logradouro;
                vendaIni["emit"]["nro"] = UteisEmpresa.Numero;
                vendaIni["emit"]["xCpl"] = UteisEmpresa.complemento;
                vendaIni["emit"]["xBairro"] = UteisEmpresa.Bairro;
                vendaIni["emit"]["cMun"] = UteisEmpresa.CodIbge;
                vendaIni["emit"]["xMun"] = UteisEmpresa.Cidade;
                vendaIni["emit"]["CEP"] = UteisEmpresa.Cep;
                vendaIni["emit"]["UF"] = UteisEmpresa.Estado;
                vendaIni["emit"]["fone"] = UteisEmpresa.Telefone;
                vendaIni["rem"]["CNPJCPF"] = rmRemetente.DocumentoPessoa.cpfCnpj;
                vendaIni["rem"]["IE"] = rmRemetente.DocumentoPessoa.ie;
                vendaIni["rem"]["xNome"] = rmRemetente.razao_social;
                vendaIni["rem"]["xFant"] = rmRemetente.nome_pessoa;
                vendaIni["rem"]["xLgr"] = rmRemetente.EnderecoPessoa.logradouro;
                vendaIni["rem"]["nro"] = rmRemetente.EnderecoPessoa.numero;
                vendaIni["rem"]["xCpl"] = rmRemetente.EnderecoPessoa.complemento;
                vendaIni["rem"]["xBairro"] = rmRemetente.EnderecoPessoa.bairro;
                vendaIni["rem"]["cMun"] = rmRemetente.EnderecoPessoa.codibge;
                vendaIni["rem"]["xMun"] = rmRemetente.EnderecoPessoa.Cidade;
                vendaIni["rem"]["CEP"] = rmRemetente.EnderecoPessoa.cep;
                vendaIni["rem"]["UF"] = rmRemetente.EnderecoPessoa.Estado;
                vendaIni["rem"]["fone"] = rmRemetente.ContatoPessoa.telefone_residencial;
                vendaIni["rem"]["PaisCod"] = "1058";
                vendaIni["rem"]["Pais"] = "BRASIL";
                vendaIni["rem"]["Email"] = rmRemetente.ContatoPessoa.email;
                vendaIni["locColeta"]["CNPJCPF"] = rmColeta.DocumentoPessoa.cpfCnpj;
                vendaIni["locColeta"]["xNome"] = rmColeta.razao_social;
                vendaIni["locColeta"]["xLgr"] = rmColeta.EnderecoPessoa.logradouro;
                vendaIni["locColeta"]["nro"] = rmColeta.EnderecoPessoa.numero;
                vendaIni["locColeta"]["xCpl"] = rmColeta.EnderecoPessoa.complemento;
                vendaIni["locColeta"]["xBairro"] = rmColeta.EnderecoPessoa.bairro;
                vendaIni["locColeta"]["cMun"] = rmColeta.EnderecoPessoa.codibge;
                vendaIni["locColeta"]["xMun"] = rmColeta.EnderecoPessoa.Cidade;
                vendaIni["locColeta"]["UF"] = rmColeta.EnderecoPessoa.Estado;
                // Adds one numbered infNFe section for each NF-e linked to this CT-e.
                GeraNotas(rmNfSaidaConhecimentoFrete.nf_saida_conhecimento_frete_id);
                string xIe = "";
                // IE is written only when it is neither "ISENTO" nor empty. Otherwise the Dest
                // section has no IE key.
                if (rmDestinatario.DocumentoPessoa.ie != "ISENTO")
                    xIe = rmDestinatario.DocumentoPessoa.ie;
                vendaIni["Dest"]["CNPJCPF"] = rmDestinatario.DocumentoPessoa.cpfCnpj;
                if (xIe != "")
                    vendaIni["Dest"]["IE"] = xIe;
                vendaIni["Dest"]["xNome"] = rmDestinatario.razao_social;
                vendaIni["Dest"]["xFant"] = rmDestinatario.nome_pessoa;
                vendaIni["Dest"]["xLgr"] = rmDestinatario.EnderecoPessoa.logradouro;
                vendaIni["Dest"]["nro"] = rmDestinatario.EnderecoPessoa.numero;
                vendaIni["Dest"]["xCpl"] = rmDestinatario.EnderecoPessoa.complemento;
                vendaIni["Dest"]["xBairro"] = rmDestinatario.EnderecoPessoa.bairro;
                vendaIni["Dest"]["cMun"] = rmDestinatario.EnderecoPessoa.codibge;
                vendaIni["Dest"]["xMun"] = rmDestinatario.EnderecoPessoa.Cidade;
                vendaIni["Dest"]["CEP"] = rmDestinatario.EnderecoPessoa.cep;
                vendaIni["Dest"]["UF"] = rmDestinatario.EnderecoPessoa.Estado;
                vendaIni["Dest"]["fone"] = rmDestinatario.ContatoPessoa.telefone_residencial;
                vendaIni["Dest"]["PaisCod"] = "1058";
                vendaIni["Dest"]["Pais"] = "BRASIL";
                // decimal.Round keeps at most two decimals, and the Replace turns a dot into a
                // comma. So 1234.567 becomes "1234,57" whether the culture uses a dot or a comma.
                // Rounding does not pad: 10.5 stays "10,5".
                vendaIni["vPrest"]["vTPrest"] = decimal.Round(rmNfSaidaConhecimentoFrete.vTPrest, 2).ToString().Replace('.', ',').ToString();
                vendaIni["vPrest"]["vRec"] = decimal.Round(rmNfSaidaConhecimentoFrete.vRec, 2).ToString().Replace('.', ',').ToString();
                GeraComplemento(rmNfSaidaConhecimentoFrete.nf_saida_conhecimento_frete_id);
                // CST "90" writes only ICMSSN and skips the federal tax section. For any other CST
                // with a positive rate, the section is named ICMS plus the CST, so CST "00" gives
                // "ICMS00", with the base equal to vRec and the stored rate and value. A zero rate
                // falls back to ICMSSN. PIS and COFINS are written for every CST except "90".
                if (rmNfSaidaConhecimentoFrete.cst == "90")
                {
                    vendaIni["ICMSSN"]["indSN"] = "1";
                }
                else
                {
                    if (rmNfSaidaConhecimentoFrete.aliquota_icms > 0)
                    {
                        vendaIni["ICMS" + rmNfSaidaConhecimentoFrete.cst]["CST"] = rmNfSaidaConhecimentoFrete.cst;
                        vendaIni["ICMS" + rmNfSaidaConhecimentoFrete.cst]["vBC"] = decimal.Round(rmNfSaidaConhecimentoFrete.vRec, 2).ToString().Replace('.', ',').ToString();
                        vendaIni["ICMS" + rmNfSaidaConhecimentoFrete.cst]["pICMS"] = decimal.Round(rmNfSaidaConhecimentoFrete.aliquota_icms, 2).ToString().Replace('.', ',').ToString();
                        vendaIni["ICMS" + rmNfSaidaConhecimentoFrete.cst]["vICMS"] = decimal.Round(rmNfSaidaConhecimentoFrete.valor_icms, 2).ToString().Replace('.', ',').ToString();
                    }
                    else
                    {
                        vendaIni["ICMSSN"]["indSN"] = "1";
                    }
                    vendaIni["infTribFed"]["vPIS"] = decimal.Round(rmNfSaidaConhecimentoFrete.valor_pis, 2).ToString().Replace('.', ',').ToString();
                    vendaIni["infTribFed"]["vCOFINS"] = decimal.Round(rmNfSaidaConhecimentoFrete.valor_cofins, 2).ToString().Replace('.', ',').ToString();
                }
                vendaIni["infCarga"]["vCarga"] = decimal.Round(rmNfSaidaConhecimentoFrete.vCarga, 2).ToString().Replace('.', ',').ToString();
                vendaIni["infCarga"]["proPred"] = rmNfSaidaConhecimentoFrete.proPred;
                vendaIni["infCarga"]["xOutCat"] = "";
                vendaIni["infCarga"]["vCargaAverb"] = "";
                // Adds one numbered infQ section for each cargo quantity record.
                GeraUnidade(rmNfSaidaConhecimentoFrete.nf_saida_conhecimento_frete_id);
                vendaIni["Rodo"]["RNTRC"] = ConfiguracaoSistema.RNTRC;
                vendaIni["Rodo"]["dPrev"] = "";
                vendaIni["Rodo"]["lota"] = "0";
                vendaIni["occ"]["serie"] = "";
                vendaIni["occ"]["nOcc"] = "";
                vendaIni["occ"]["dEmi"] = "";
                vendaIni["occ"]["CNPJ"] = "";
                vendaIni["occ"]["cInt"] = "";
                vendaIni["occ"]["IE"] = "";
                vendaIni["occ"]["UF"] = "";
                vendaIni["occ"]["fone"] = "";
                // All sections are in place at this point, so the INI can be sent.
                EnviarCTe(IdNfSaidaConhecimentoFrete, NumeroNota);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Saves the cancellation event XML for the record. Errors are shown and swallowed, so
        /// CancelaCte still goes on to save the protocol.
        /// </summary>
        private void AtualizaNfSaidaConhecimentoXmlCancelado(int IdConhecimentoFrete, string XmlAutorizado)
        {
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    NfSaidaConhecimentoFreteDAO rmNfSaidaConhecimentoFreteDAO = new NfSaidaConhecimentoFreteDAO(conn);
                    NfSaidaConhecimentoFrete rmNfSaidaConhecimentoFrete = new NfSaidaConhecimentoFrete();
                    rmNfSaidaConhecimentoFrete.nf_saida_conhecimento_frete_id = IdConhecimentoFrete;
                    rmNfSaidaConhecimentoFrete.xml_cancelamento = XmlAutorizado;
                    rmNfSaidaConhecimentoFreteDAO.AtualizaConhecimentoXmlCancelado(rmNfSaidaConhecimentoFrete);
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// The XML text is the argument when it is non-empty, otherwise the content of the file at
        /// Caminho (this parameter hides the field of the same name). Only non-empty text raises
        /// tRecuperados, but the text is saved either way.
        /// </summary>
        private void AtualizaNfSaidaConhecimentoXmlAutorizado(int IdConhecimentoFrete, string Caminho,string _XmlAutorizado)
        {
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    string f = "";
                    if (_XmlAutorizado == "")
                        f = UteisForms.LerArquivoTXT(Caminho);
                    else
                        f = _XmlAutorizado;
                    if (f != "")
                        tRecuperados++;
                    NfSaidaConhecimentoFreteDAO rmNfSaidaConhecimentoFreteDAO = new NfSaidaConhecimentoFreteDAO(conn);
                    NfSaidaConhecimentoFrete rmNfSaidaConhecimentoFrete = new NfSaidaConhecimentoFrete();
                    rmNfSaidaConhecimentoFrete.nf_saida_conhecimento_frete_id = IdConhecimentoFrete;                  
                    rmNfSaidaConhecimentoFrete.xml_retorno = f;
                    rmNfSaidaConhecimentoFreteDAO.AtualizaConhecimentoXml(rmNfSaidaConhecimentoFrete);
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Saves the cancellation protocol through the DAO. Errors are shown and not thrown.
        /// </summary>
        private void AtualizaConhecimentoCancelado(int IdConhecimentoFrete, string Protocolo)
        {
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    NfSaidaConhecimentoFreteDAO rmNfSaidaConhecimentoFreteDAO = new NfSaidaConhecimentoFreteDAO(conn);
                    NfSaidaConhecimentoFrete rmNfSaidaConhecimentoFrete = new NfSaidaConhecimentoFrete();
                    rmNfSaidaConhecimentoFrete.nf_saida_conhecimento_frete_id = IdConhecimentoFrete;
                    rmNfSaidaConhecimentoFrete.protocolo_cancelamento = Protocolo;
                    rmNfSaidaConhecimentoFreteDAO.AtualizaConhecimentoCancelado(rmNfSaidaConhecimentoFrete);
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Marks the record authorized by writing the key, status 100, receipt and protocol. Status
        /// 100 is the value that the "Autorizadas" filter and the print, export and cancel checks
        /// look for.
        /// </summary>
        private void AtualizaConhecimentoAutorizado(int IdConhecimentoFrete, string Chave ,string Protocolo,string Recibo)
        {
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {                 
                    NfSaidaConhecimentoFreteDAO rmNfSaidaConhecimentoFreteDAO = new NfSaidaConhecimentoFreteDAO(conn);
                    NfSaidaConhecimentoFrete rmNfSaidaConhecimentoFrete = new NfSaidaConhecimentoFrete();
                    rmNfSaidaConhecimentoFrete.nf_saida_conhecimento_frete_id = IdConhecimentoFrete;
                    rmNfSaidaConhecimentoFrete.chave_cte = Chave;
                    rmNfSaidaConhecimentoFrete.status_sefaz = 100;
                    rmNfSaidaConhecimentoFrete.recibo_sefaz = Recibo;
                    rmNfSaidaConhecimentoFrete.protocolo_sefaz = Protocolo;
                    rmNfSaidaConhecimentoFreteDAO.AtualizaConhecimentoAutorizado(rmNfSaidaConhecimentoFrete);
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Deletes the file only if it exists. Errors are shown, not thrown, so the inutilization
        /// flow carries on.
        /// </summary>
        private void ApagaArquivoSaida(string ArquivoSai)
        {
            try
            {
                if (File.Exists(ArquivoSai))
                {
                    File.Delete(ArquivoSai);
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Reads the complement records of this CT-e and writes each one's xNome and vComp into the
        /// Comp section, with a dot in the value turned into a comma.
        /// </summary>
        private void GeraComplemento(int IdNfSaidaConhecimentoFrete)
        {
            try
            {
                ConexaoSql conexao = new ConexaoSql();
                using (SqlConnection conn = conexao.Open())
                {                 
                    NfSaidaConhecimentoFreteComplementoDAO guardaNfSaidaConhecimentoFreteComplementoDAO = new NfSaidaConhecimentoFreteComplementoDAO(conn);                  
                    int idx = 1;
                  
                    foreach (var rmNfSaidaConhecimentoFreteComplemento in guardaNfSaidaConhecimentoFreteComplementoDAO.TodosRegistros(" WHERE nf_saida_conhecimento_frete_id = " + IdNfSaidaConhecimentoFrete.ToString()) )
                    {
                        vendaIni["Comp"]["xNome"] = rmNfSaidaConhecimentoFreteComplemento.xNome;
                        vendaIni["Comp"]["vComp"] = rmNfSaidaConhecimentoFreteComplemento.vComp.ToString().Replace('.', ',').ToString();
                        idx++;
                    }
                    conexao.Close();
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Writes one section per cargo quantity record, named infQ plus the counter padded to
        /// three digits: the first is infQ001, the twelfth infQ012. qCarga is not rounded, only its
        /// dot becomes a comma. Query errors are shown and swallowed, so GeraCte then sends without
        /// these sections.
        /// </summary>
        private void GeraUnidade(int IdNfSaidaConhecimentoFrete)
        {
            try
            {
                ConexaoSql conexao = new ConexaoSql();
                using (SqlConnection conn = conexao.Open())
                {                  
                    NfSaidaConhecimentoFreteCargaDAO guardaNfSaidaConhecimentoFreteCargaDAO = new NfSaidaConhecimentoFreteCargaDAO(conn);                  
                    int idx = 1;
                    string SecName = "";
                    foreach (var rmNfSaidaConhecimentoFreteCarga in guardaNfSaidaConhecimentoFreteCargaDAO.TodosRegistros(" WHERE nf_saida_conhecimento_frete_id = " + IdNfSaidaConhecimentoFrete.ToString()) )
                    {
                        SecName = "infQ" + idx.ToString().PadLeft(3, '0');
                        vendaIni[SecName]["cUnid"] = rmNfSaidaConhecimentoFreteCarga.cUnid;
                        vendaIni[SecName]["tpMed"] = rmNfSaidaConhecimentoFreteCarga.tpMed;
                        vendaIni[SecName]["qCarga"] = rmNfSaidaConhecimentoFreteCarga.qCarga.ToString().Replace('.', ',').ToString();
                        idx++;
                    }
                    conexao.Close();
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Same pattern as GeraUnidade: sections infNFe001, infNFe002 and so on, each holding one
        /// linked NF-e key, with PIN and dPrev left blank.
        /// </summary>
        private void GeraNotas(int IdNfSaidaConhecimentoFrete)
        {
            try
            {
                ConexaoSql conexao = new ConexaoSql();
                using (SqlConnection conn = conexao.Open())
                {                    
                    NfSaidaConhecimentoFreteNfeDAO guardaNfSaidaConhecimentoFreteNfeDAO = new NfSaidaConhecimentoFreteNfeDAO(conn);                  
                    int idx = 1;
                    foreach (var rmNfSaidaConhecimentoFreteNfe in guardaNfSaidaConhecimentoFreteNfeDAO.TodosRegistros(" WHERE nf_saida_conhecimento_frete_id = " + IdNfSaidaConhecimentoFrete.ToString()) )
                    {
                        vendaIni["infNFe" + idx.ToString().PadLeft(3, '0')]["chave"] = rmNfSaidaConhecimentoFreteNfe.chavenfe;
                        vendaIni["infNFe" + idx.ToString().PadLeft(3, '0')]["PIN"] = "";
                        vendaIni["infNFe" + idx.ToString().PadLeft(3, '0')]["dPrev"] = "";
                        idx++;  
                    }
                    conexao.Close();
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Returns the name of the nature of operation, or "" when the lookup fails. GeraCte writes
        /// that result as natOp.
        /// </summary>
        private string NaturezaOperacao(int IdNaturezaOperacao)
        {
            string sReturn = "";
            try
            {
                ConexaoSql conexao = new ConexaoSql();
                using (SqlConnection conn = conexao.Open())
                {                
                    NaturezaOperacaoDAO guardaNaturezaOperacaoDAO = new NaturezaOperacaoDAO(conn);
                    NaturezaOperacao rmNaturezaOperacao = new NaturezaOperacao();
                    rmNaturezaOperacao = guardaNaturezaOperacaoDAO.LocalizarRegistro(IdNaturezaOperacao, "");
                    sReturn = rmNaturezaOperacao.nome_natureza;
                }
                conexao.Close();
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return sReturn;
        }
        /// <summary>
        /// Loads sender, recipient and collection person on one connection.
        /// </summary>
        private void DadosPessoa(int IdRemetente, int IdDestinatario, int IdPessoaColeta)
        {
            try
            {
                ConexaoSql conexao = new ConexaoSql();
                using (SqlConnection conn = conexao.Open())
                {                  
                    PessoaDAO guardaPessoaDAO = new PessoaDAO(conn);                
                    rmRemetente = guardaPessoaDAO.LocalizarRegistro(IdRemetente);
                    rmDestinatario = guardaPessoaDAO.LocalizarRegistro(IdDestinatario);
                    rmColeta = guardaPessoaDAO.LocalizarRegistro(IdPessoaColeta);
                }
                conexao.Close();
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private void txtContingencia_CheckedChanged(object sender, EventArgs e)
        {
            pesquisa();
        }

        private void txtAutorizadas_CheckedChanged(object sender, EventArgs e)
        {
            pesquisa();
        }
        /// <summary>
        /// A double-click on any cell opens the detail of the current row.
        /// </summary>
        private void gridCte_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            CarregarCte();
        }
        /// <summary>
        /// Takes the id from cell 1 and opens the detail screen through MenuSistema.menuPrincipal.
        /// The screen name is "ESTOQUE." plus the Name of a new FrmNfSaidaConhecimentoFreteDetalhe;
        /// that instance is used here only for its name.
        /// </summary>
        private void CarregarCte()
        {
            if (gridCte.RowCount > 0)
            {
                var Id = gridCte.CurrentRow.Cells[1].Value.ToString();
                Form f = null;
                f = new FrmNfSaidaConhecimentoFreteDetalhe();
                MenuSistema.menuPrincipal("ESTOQUE." + f.Name, Id, "RETAGUARDA");

            }
        }
        /// <summary>
        /// Prints every checked row whose status is "100". Other checked rows are skipped without a
        /// message.
        /// </summary>
        private void btnImprimirDanfe_Click(object sender, EventArgs e)
        {
            if (gridCte.RowCount > 0)
            {
                foreach (DataGridViewRow row in gridCte.Rows)
                {
                    if ((row.Cells[0].Value != null) && ((bool)(row.Cells[0].Value) == true))
                    {
                        var xStatusSefaz = row.Cells["status_sefaz"].Value;
                        var xChaveCte = row.Cells["chave_cte"].Value;
                        var xXml = row.Cells["xml_retorno"].Value;
                        if (xStatusSefaz.ToString() == "100")
                            ImprimeDanfe(xXml.ToString(), 0);                     
                    }
                }
            }
        }
        /// <summary>
        /// Clears both the document list and the event list before loading, so only this XML is
        /// printed. An empty XML shows a message and prints nothing.
        /// </summary>
        private void ImprimeDanfe(string XML,int tipo)
        {
            try
            {
                if (XML == "")
                {
                    MessageBox.Show("Esta nota não possui XML para ser impresso !",
                                    "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                ACBrConfig.CarregaLibsImpressao.ACBrCTe_imp.LimparLista();
                ACBrConfig.CarregaLibsImpressao.ACBrCTe_imp.LimparListaEventos();
                ACBrConfig.CarregaLibsImpressao.ACBrCTe_imp.CarregarXML(XML);
                if (tipo == 1)
                    ACBrConfig.CarregaLibsImpressao.ACBrCTe_imp.Imprimir("", 1, "", true);
                else
                    ACBrConfig.CarregaLibsImpressao.ACBrCTe_imp.Imprimir("", 1, "", true);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// For each checked row with status 100, reads &lt;key&gt;-cte.xml from the ACBr log folder
        /// and saves its text as the row's xml_retorno. It then reports the running tRecuperados
        /// total.
        /// </summary>
        private void RecuperarXML()
        {
            if (gridCte.RowCount > 0)
            {
                foreach (DataGridViewRow row in gridCte.Rows)
                {
                    if ((row.Cells[0].Value != null) && ((bool)(row.Cells[0].Value) == true))
                    {
                        var xStatusSefaz = row.Cells["status_sefaz"].Value;
                        var xChaveCte = row.Cells["chave_cte"].Value;
                        var xIdNfSaidaConhecimentoFrete = row.Cells["nf_saida_conhecimento_frete_id"].Value;
                        if (xStatusSefaz.ToString() == "100")
                        {
                            // For a row with key K, the path is CaminhoLogAcbr\K-cte.xml.
                            var Caminho = ConfiguracaoSistema.CaminhoLogAcbr + "\\" + xChaveCte + "-cte.xml";
                            AtualizaNfSaidaConhecimentoXmlAutorizado(Convert.ToInt32(xIdNfSaidaConhecimentoFrete.ToString()), Caminho,"");
                        }
                           
                    }
                }
                MessageBox.Show("Total de XMLs Recuperados :" + tRecuperados.ToString(), "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        /// <summary>
        /// Removes the previous run's log, so the file opened after an export holds only that run's
        /// lines.
        /// </summary>
        private void ApagaLog()
        {
            if (File.Exists(LogErros))
            {
                File.Delete(LogErros);
            }
        }
        /// <summary>
        /// Exports every listed row, checked or not, into a folder named after the company CNPJ and
        /// the date range.
        /// </summary>
        private void btnExportarXml_Click(object sender, EventArgs e)
        {
            ApagaLog();
            Cursor = Cursors.WaitCursor;
            int tot = 0;
            if ((ConfiguracaoSistema.CaminhoExportacaoXml == "") || (ConfiguracaoSistema.CaminhoExportacaoXml == null))
            {
                MessageBox.Show("Favor configurar o caminho de exportarção!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            try
            {
                if (MessageBox.Show("Confirmar a Exportação dos XML's ? ", "Diamante NFC-e", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    tErros = 0;
                    if (gridCte.RowCount > 0)
                    {
                        String CaminhoBase = "";
                        // Slashes are removed from the dates so they can be used in a folder name:
                        // dd/MM/yyyy to dd/MM/yyyy gives ...\<CNPJ>\cte_ddMMyyyy_ddMMyyyy. The
                        // root folder is created before the subfolder.
                        CaminhoBase = ConfiguracaoSistema.CaminhoExportacaoXml + "\\" + UteisEmpresa.Cnpj + "\\cte_" + txtDataInicial.Text.Replace("/", "") + "_" + txtDataFinal.Text.Replace("/", "");
                        UteisForms.CriarPasta(ConfiguracaoSistema.CaminhoExportacaoXml);
                        UteisForms.CriarPasta(CaminhoBase);

                        foreach (DataGridViewRow row in gridCte.Rows)
                        {
                            var xNumero = row.Cells["nCT"].Value;
                            var xStatusSefaz = row.Cells["status_sefaz"].Value;
                            var xXmlNormal = row.Cells["xml_retorno"].Value;
                            var xXmlCanc = row.Cells["xml_cancelamento"].Value;
                            var xNfSaidaConhecimentoFrete = row.Cells["nf_saida_conhecimento_frete_id"].Value;
                            var xSerie = row.Cells["serie"].Value;
                            string ChaveCte = row.Cells["chave_cte"].Value.ToString();
                            string nIdNotaSaida = xNfSaidaConhecimentoFrete.ToString();
                            string nSerieNota = xSerie.ToString();
                            int x_status_sefaz = Convert.ToInt32(xStatusSefaz);
                            // For status 100, writes <key>-cte.xml when the stored XML is present
                            // and counts it. Otherwise it writes a log line with the record id.
                            if (x_status_sefaz == 100)
                            {
                                string x_retorno = xXmlNormal.ToString();
                                string x_numero = xNumero.ToString();
                                if (x_retorno != "")
                                {
                                    tot++;
                                    UteisForms.ArqXmlTemp(CaminhoBase + "\\" + ChaveCte + "-cte.xml", x_retorno);
                                }
                                else{
                                    UteisForms.ArquivoLog(LogErros, "Nota sem XML \nIdNota:" + nIdNotaSaida.ToString());
                                }
                            }
                            // For status 101, writes the authorization XML if present, without
                            // counting it, and the cancellation event as <key>-caneve.xml, which
                            // is counted. Rows with any other status produce no file.
                            if (x_status_sefaz == 101)
                            {
                                string x_retorno = xXmlNormal.ToString();
                                string x_retorno_canc = xXmlCanc.ToString();
                                if (x_retorno != "")
                                {
                                    UteisForms.ArqXmlTemp(CaminhoBase + "\\" + ChaveCte + "-cte.xml", x_retorno);
                                }
                                if (x_retorno_canc != "")
                                {
                                    tot++;
                                    UteisForms.ArqXmlTemp(CaminhoBase + "\\" + ChaveCte + "-caneve.xml", x_retorno_canc);
                                }
                            }
                        }
                        Cursor = Cursors.Default;
                        // The total counts at most one file per row, under the rules above.
                        MessageBox.Show("Notas Exportadas com sucesso\nTotal:" + tot.ToString(), "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);                      
                        if (tErros > 0)
                        {
                            MessageBox.Show("nTotal de Notas s/ XML: " + tErros.ToString() + " sem XML ", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            UteisForms.AbreArquivoLog(LogErros);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Cursor = Cursors.Default;
                MessageBox.Show("Visualização não efetuada , Motivo :  " + ex.Message);
            }
        }
        /// <summary>
        /// Selects rows the same way as the print button, but calls ImprimeDanfe with tipo 1.
        /// </summary>
        private void btnExportarPdf_Click(object sender, EventArgs e)
        {
            if (gridCte.RowCount > 0)
            {
                foreach (DataGridViewRow row in gridCte.Rows)
                {
                    if ((row.Cells[0].Value != null) && ((bool)(row.Cells[0].Value) == true))
                    {
                        var xStatusSefaz = row.Cells["status_sefaz"].Value;
                        var xChaveCte = row.Cells["chave_cte"].Value;
                        var xXml = row.Cells["xml_retorno"].Value;
                        if (xStatusSefaz.ToString() == "100")
                            ImprimeDanfe(xXml.ToString(),1);
                    }
                }
            }
        }

        /// <summary>
        /// Queries each checked row that has a key. A row without a key shows a message and the
        /// loop goes on.
        /// </summary>
        private void btnConsultarNfe_Click(object sender, EventArgs e)
        {
            if (gridCte.RowCount > 0)
            {
                foreach (DataGridViewRow row in gridCte.Rows)
                {
                    if ((row.Cells[0].Value != null) && ((bool)(row.Cells[0].Value) == true))
                    {
                        var xStatusSefaz = row.Cells["status_sefaz"].Value;
                        var xChaveCte = row.Cells["chave_cte"].Value;
                        if (xChaveCte.ToString() != "")
                            ConsultaChave(xChaveCte.ToString());
                        else
                            MessageBox.Show("Documento não possui chave nfe p/ consulta !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }
        /// <summary>
        /// Clears the library list, queries by key, parses the returned INI and shows CStat and
        /// XMotivo from its first section. Errors are shown and nothing is saved.
        /// </summary>
        private void ConsultaChave(string chave)
        {
            try
            {
                ACBrCTe.LimparLista();
                var xRetorno = ACBrCTe.Consultar(chave, false);
                string status = "";
                string msg = "";
                var ret = ACBrLib.Core.ACBrIniFile.Parse(xRetorno);
                status = ret[0]["CStat"];
                msg = ret[0]["XMotivo"];
                MessageBox.Show(status + " - " + msg, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }
        /// <summary>
        /// Works on the current row, not on the checkboxes, and only when rows are listed.
        /// </summary>
        private void btnCancelarNfe_Click(object sender, EventArgs e)
        {
            if (gridCte.RowCount > 0)
            {
              carregaCancelamento();
            }
        }
        /// <summary>
        /// Reads the current row by position: 12 is the status, 10 the key, 11 the authorized XML,
        /// 1 the id. Only status 100 goes on. The values are copied to the cancellation tab with
        /// the configured default reason, and the tab is selected. The key and id boxes are
        /// disabled, so the user can edit only the reason.
        /// </summary>
        private void carregaCancelamento()
        {
            if ((Convert.ToInt32(gridCte.CurrentRow.Cells[12].Value.ToString())) != 100)
            {
                MessageBox.Show("Nota não autorizada!", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            txtChaveCancelamento.Text = gridCte.CurrentRow.Cells[10].Value.ToString();
            xmlAutorizado_cancelamento = gridCte.CurrentRow.Cells[11].Value.ToString();
            txtMotivo.Text = ConfiguracaoSistema.MotivoCancelamentoNFCE;
            txtCodigo.Text = gridCte.CurrentRow.Cells[1].Value.ToString();
            pgDados.SelectedTab = tabCancelamento;
        }
        /// <summary>
        /// After confirmation, cancels, clears the tab, goes back to the list and refreshes,
        /// whatever status the cancellation returned. CancelaCte has no catch, so an exception from
        /// it skips the clearing and the refresh.
        /// </summary>
        private void btnCancelar_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Deseja cancelar? ", "Diamante Retaguarda", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                CancelaCte(xmlAutorizado_cancelamento);
                txtChaveCancelamento.Text = "";
                txtMotivo.Text = "";
                txtCodigo.Text = "";
                pgDados.SelectedTab = tabCte;
                pesquisa();
            }
        }
        /// <summary>
        /// Sends the cancellation for the key in txtChaveCancelamento with the reason in txtMotivo
        /// and the company CNPJ. Only CStat "135" saves the event XML and protocol under the id in
        /// txtCodigo and prints the event, pairing the authorized XML with the event XML. Any other
        /// status is just shown.
        /// </summary>
        private void CancelaCte(string xml)
        {
            ACBrConfig.SplashScreenManager.Show<ACBrConfig.FrmWait>(false);
            try
            {
                ACBrCTe.LimparLista();
                var xRetorno = ACBrLib.Core.ACBrIniFile.Parse(
                    ACBrCTe.Cancelar(txtChaveCancelamento.Text, txtMotivo.Text, UteisEmpresa.Cnpj, 1));
                string status = xRetorno[0]["CStat"];
                string msg = xRetorno[0]["XMotivo"];
                // The wait screen is closed before any message, so it is gone when the result
                // appears. The finally block closes it again, which also covers exceptions.
                ACBrConfig.SplashScreenManager.Close(false);
                if (status == "135")
                {
                    var xml_status = xRetorno[0]["XML"];
                    string xProto = xRetorno[0]["nProt"];
                    Int32 tCodigo = Convert.ToInt32(txtCodigo.Text);
                    AtualizaNfSaidaConhecimentoXmlCancelado(tCodigo, xml_status);
                    AtualizaConhecimentoCancelado(tCodigo, xProto);
                    MessageBox.Show(status + " - " + msg, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    ACBrConfig.CarregaLibsImpressao.ACBrCTe_imp.LimparLista();
                    ACBrConfig.CarregaLibsImpressao.ACBrCTe_imp.LimparListaEventos();
                    ACBrConfig.CarregaLibsImpressao.ACBrCTe_imp.ImprimirEvento(xml, xml_status);
                    return;
                }
                else
                    MessageBox.Show(status + " - " + msg, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                ACBrConfig.SplashScreenManager.Close(false);
            }
        }
        private void txtCanceladas_CheckedChanged(object sender, EventArgs e)
        {
            pesquisa();
        }
        private void txtOutras_CheckedChanged(object sender, EventArgs e)
        {
            pesquisa();
        }

        /// <summary>
        /// Sends e-mail for the checked rows. The first checked row without an e-mail shows a
        /// message and ends the loop, so later rows are not sent. The attachment path is the
        /// XML_VENDAS\CTe\&lt;CNPJ&gt;\CTe folder under the startup path, the same folder that
        /// EnviarCTe reads in its rejection branch.
        /// </summary>
        private void btnEnviarEmail_Click(object sender, EventArgs e)
        {
            if (gridCte.RowCount > 0)
            {
                foreach (DataGridViewRow row in gridCte.Rows)
                {
                    if ((row.Cells[0].Value != null) && ((bool)(row.Cells[0].Value) == true))
                    {
                        var xStatusSefaz = row.Cells["status_sefaz"].Value;
                        var xChaveCte = row.Cells["chave_cte"].Value;
                        var xEmailDestino = row.Cells["email"].Value;
                        if (xEmailDestino.ToString() == "")
                        {
                            MessageBox.Show("Email não cadastrado!", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                        var xCaminho = Application.StartupPath + @"\XML_VENDAS\CTe\" + UteisEmpresa.Cnpj + "\\CTe\\" + xChaveCte + "-cte.xml";
                        EnviarEmail(xEmailDestino.ToString(), xCaminho);
                    }
                }
            }
        }
        /// <summary>
        /// Clears the library list, then sends the file at Caminho with a fixed subject and body.
        /// </summary>
        private void EnviarEmail(string Email, string Caminho)
        {
            try
            {
                var Assunto = "Emissão de CTe - Conhecimento de Frete";
                var Mensagem = "Segue em anexo o XML e o PDF referente a emissão do CTe.";
                ACBrCTe.LimparLista();       
                ACBrCTe.EnviarEmail(Email, Caminho, false, Assunto, Mensagem, null, null);
                MessageBox.Show("", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);                
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }
        private void btnStatusSefaz_Click(object sender, EventArgs e)
        {
            ConsultarSatusServico();
        }
        /// <summary>
        /// Asks the library for the service status and shows CStat and XMotivo from the first
        /// section of the reply.
        /// </summary>
        private void ConsultarSatusServico()
        {
            try
            {
                ACBrCTe.LimparLista();
                var xRetorno = ACBrCTe.StatusServico();
                string status = "";
                string msg = "";
                var ret = ACBrLib.Core.ACBrIniFile.Parse(xRetorno);
                status = ret[0]["CStat"];
                msg = ret[0]["XMotivo"];
                MessageBox.Show(status + " - " + msg, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }
        /// <summary>
        /// Order: confirm, delete the output file, validate, then Inutilizar, write the audit entry
        /// and clear the fields. If validation fails, the fields stay as typed so they can be
        /// corrected. The audit entry records the typed range as soon as validation passes.
        /// </summary>
        private void btnInutilizarCte_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Deseja inutilizar? ", "Diamante Retaguarda", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                ApagaArquivoSaida(ArquivoCteSai);
                if (validaDados())
                {
                    Cursor = Cursors.WaitCursor;
                    Inutilizar();
                    auditoria(ConfigFrenteCaixa.IdOperador, "Inutilização de CTe", "As seguintes numerações foram inutilizadas : " + txtInicial.Text + " até " + txtFinal.Text);
                    limpaDados();
                    Cursor = Cursors.Default;
                }
            }         
        }    
        /// <summary>
        /// Inserts an audit row with the server time, the form name, the operation and the
        /// description. Errors are shown, not thrown.
        /// </summary>
        private void auditoria(int IdUsuario, string Operacao, string Descricao)
        {
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {                                         
                    AuditoriaDAO anAuditoriaDAO = new AuditoriaDAO(conn);
                    Auditoria anAuditoria = new Auditoria();                 
                    anAuditoria.usuario_id = IdUsuario;
                    anAuditoria.data_cadastro = UteisForms.DataServidor();
                    anAuditoria.nome_form = this.Name;
                    anAuditoria.operacao = Operacao;
                    anAuditoria.descricao = Descricao;
                    anAuditoria = anAuditoriaDAO.InserirRegistro(anAuditoria);                   
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message);               
            }
        }
        /// <summary>
        /// Clears the range fields, including the year and series that Load filled in, so the next
        /// inutilization needs them typed again.
        /// </summary>
        void limpaDados()
        {
            txtAno.Clear();
            txtSerie.Clear();
            txtInicial.Clear();
            txtFinal.Clear();
            txtMotivoInutilizacao.Text = "";
        }
        void Inutilizar()
        {
            string nomeArquivo = ConfiguracaoSistema.CaminhoArquivosAcbr + "\\ent.txt";
            using (fs = File.Create(nomeArquivo))
            {
                var txt = "CTE.INUTILIZARCTE(" + UteisEmpresa.Cnpj + "," + txtMotivoInutilizacao.Text + "," + txtAno.Text + ",57," + txtSerie.Text + "," + txtInicial.Text + "," + txtFinal.Text + ")";
            }
        }

        /// <summary>
        /// Checks in this order: final number no higher than the last issued one, then
        /// justification, year, start, final, and finally numbers already used. The first check
        /// runs only when txtFinal is not empty, so an empty final reaches its own message.
        /// Non-numeric text in txtFinal makes Convert.ToInt32 throw out of the button handler.
        /// </summary>
        bool validaDados()
        {
            // Read from the database on each validation. For example, with a last issued number of
            // 50, a final of 55 is rejected.
            var Ultimo = RetornaNumeroNota();
            if (txtFinal.Text != "" && Ultimo < Convert.ToInt32(txtFinal.Text))
            {
                MessageBox.Show("O número final não pode ser superior ao número da última nota emitida!\nÚltima Nota : " + Ultimo.ToString(), "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (txtMotivoInutilizacao.Text == "")
            {
                MessageBox.Show("Campo Justificativa obrigatório", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (txtAno.Text == "")
            {
                MessageBox.Show("Ano obrigatório", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (txtInicial.Text == "")
            {
                MessageBox.Show("Inicial obrigatório", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (txtFinal.Text == "")
            {
                MessageBox.Show("Final obrigatório", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (!validaNumeracao())
            {
                MessageBox.Show(Mensagem, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Looks up each number from start to final in the series typed in txtSerie, opening one
        /// connection per number. For 10 to 12 with 11 already stored, it returns false and
        /// Mensagem lists 11. When start is greater than final, the loop does not run and the
        /// result is true.
        /// </summary>
        bool validaNumeracao()
        {
            var min = Convert.ToInt32(txtInicial.Text);
            var max = Convert.ToInt32(txtFinal.Text);
            Boolean valida = true;
            Mensagem = "As seguintes notas abaixo já existem :" + "\n";
            string tMensagem = "" ;
            for (var x = min; x <= max; x++)
            {
                try
                {
                    using (SqlConnection conn = new ConexaoSql().Open())
                    {
                        NfSaidaConhecimentoFreteDAO guardaNfSaidaConhecimentoFreteDAO = new NfSaidaConhecimentoFreteDAO(conn);
                        // A null from LocalizarCTe means the number is free. A lookup error is
                        // shown and the loop goes on, so that number is treated as free.
                        rmNfSaidaConhecimentoFrete = guardaNfSaidaConhecimentoFreteDAO.LocalizarCTe(txtSerie.Text, x, UteisEmpresa.IdEmpresa);
                        if (rmNfSaidaConhecimentoFrete != null)
                        {
                            tMensagem = tMensagem + x.ToString() + " \n";
                            valida = false;
                        }    
                    }
                }
                catch (Exception er)
                {
                    MessageBox.Show(er.Message);
                }
            }
            if (tMensagem != "")
                Mensagem = Mensagem + tMensagem;
            return valida;
        }
       
        /// <summary>
        /// One less than what retornaNct returns for the company, its configured CTe series and
        /// model "57": if it returns 51, the result is 50. This uses UteisEmpresa.serie_cte, not
        /// txtSerie.
        /// </summary>
        int RetornaNumeroNota()
        {
            int Num = 0;
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                   
                    Num = new NfSaidaConhecimentoFreteDAO(conn).retornaNct(UteisEmpresa.IdEmpresa, UteisEmpresa.serie_cte, "57") - 1;
                }
            }
            catch (Exception er)
            {
                throw er;
            }
            return Num;
        }

        private void ctl_notas_sem_xml_CheckedChanged(object sender, EventArgs e)
        {
            pesquisa();
        }

        /// <summary>
        /// Recovery requires the "Autorizadas (Sem XML)" filter, so the listed rows have status 100
        /// and an empty XML. The refresh afterwards drops the rows whose XML was filled, since they
        /// no longer match xml_retorno = ''.
        /// </summary>
        private void btn_recuperar_xml_Click(object sender, EventArgs e)
        {
            if (ctl_notas_sem_xml.Checked == false)
            {
                MessageBox.Show("Escolha a opção Autorizadas (Sem Xml) e depois selecione as notas !", "Aviso", MessageBoxButtons.OK,
                                 MessageBoxIcon.Warning);
                return;
            }
            RecuperarXML();
            pesquisa();
        }
        /// <summary>
        /// Loads the INI text, signs it, sends it and parses the reply. The cStat of the second
        /// section decides the outcome. With "100", the key comes from chDFe in the second section
        /// and the protocol and XML from the first; both are saved, shown and printed. Any other
        /// value shows the first section's status and reason as an error.
        /// </summary>
        private void EnviarCTe(int IdNfSaidaConhecimentoFrete, string NumeroNota)
        {
            ACBrConfig.SplashScreenManager.Show<ACBrConfig.FrmWait>(false);                                           
            try
            {
               
                ACBrCTe.LimparLista();
                ACBrCTe.CarregarINI(vendaIni.ToString());
                ACBrCTe.Assinar();
                ACBrCTe.ObterXml(0);
                var xRetorno = ACBrCTe.Enviar(1, false, true);
                string status = "";
                string msg = "";
                var ret = ACBrLib.Core.ACBrIniFile.Parse(xRetorno);
                // Closed before any message box. The catch and finally blocks close it again.
                ACBrConfig.SplashScreenManager.Close(false);
                var xEnvioStatus = ret[1]["cStat"];
                if (xEnvioStatus != "100")
                {
                    status = ret[0]["CStat"];
                    msg = ret[0]["XMotivo"];
                    MessageBox.Show("Erro na emissão da Nota ! \n" + status + " - " + msg, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // For status "539", the key and protocol are read by position from the reason
                    // text: 44 characters from offset 72 (92 − 20) and 15 from offset 124 (144 −
                    // 20). A reason shorter than 139 characters makes Substring throw, and the
                    // catch below shows it. The XML is read from the XML_VENDAS folder, and the
                    // record is marked authorized with an empty receipt.
                    if (status == "539")
                    {
                        var chaveCteAcesso = msg.Substring((92 - 20), 44);
                        var ProtCteAcesso = msg.Substring((144 - 20), 15);
                        var ReciboCteAcesso = "";
                        var xEntrada = UteisForms.LerArquivoTXT(Application.StartupPath + "\\XML_VENDAS\\CTe\\" + UteisEmpresa.Cnpj + "\\CTe\\" + chaveCteAcesso +"-cte.xml");
                        AtualizaConhecimentoAutorizado(IdNfSaidaConhecimentoFrete, chaveCteAcesso, ProtCteAcesso, ReciboCteAcesso);
                        AtualizaNfSaidaConhecimentoXmlAutorizado(IdNfSaidaConhecimentoFrete, "", xEntrada);
                        MessageBox.Show("2-Documento atualizado com Chave de Acesso !\nChave de Aceso:" + chaveCteAcesso + "\nProtocolo:" + ProtCteAcesso, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    return;
                }
                else if (ret[1]["cStat"] == "100")
                {
                    status = ret[0]["CStat"];
                    msg =  ret[0]["XMotivo"];
                    var xXml = ret[0]["Xml"];
                    var tChaveCte = ret[1]["chDFe"];
                    var tProtocoloCte = ret[0]["NProt"];
                    var tReciboCte = "";
                    AtualizaConhecimentoAutorizado(IdNfSaidaConhecimentoFrete, tChaveCte, tProtocoloCte, tReciboCte);
                    AtualizaNfSaidaConhecimentoXmlAutorizado(IdNfSaidaConhecimentoFrete, "", xXml);
                    MessageBox.Show(status + " - " + msg, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    ACBrConfig.CarregaLibsImpressao.ACBrCTe_imp.LimparLista();
                    ACBrConfig.CarregaLibsImpressao.ACBrCTe_imp.LimparListaEventos();
                    ACBrConfig.CarregaLibsImpressao.ACBrCTe_imp.CarregarXML(xXml);
                    ACBrConfig.CarregaLibsImpressao.ACBrCTe_imp.Imprimir("", 1, "", null);
                }
                return;
            }
            catch (Exception er)
            {
                ACBrConfig.SplashScreenManager.Close(false);
                MessageBox.Show(er.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            finally
            {
                ACBrConfig.SplashScreenManager.Close(false);
            }
        }
        /// <summary>
        /// Disposes the library instance. Setting the field to null means a repeated call does
        /// nothing.
        /// </summary>
        private void FrmGerenciadorCte_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (ACBrCTe != null)
            {
                ACBrCTe.Dispose();
                ACBrCTe = null;
            }
        }
    }
}
