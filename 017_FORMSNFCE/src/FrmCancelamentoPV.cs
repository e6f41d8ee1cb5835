/*
 * Lists pre-sale notes in a grid and cancels the one the operator picks, reversing its cash,
 * payment, card, receivable, stock and related records. Pressing Enter or double-clicking a row
 * copies its id, number, series, value and status into hidden controls. Confirm or F12 then checks
 * that the cash register and shift are open and that the login, or a supervisor entered through a
 * login dialog, may cancel. cancelarNFEC opens one connection, rebuilds the DAO fields on it and
 * begins the shared transaction in the field tran; the status update and most reversal writes go
 * through those fields, and the method commits, or rolls back if the reversal step reports
 * failure. Several reads (note header, items, production inputs, SPED rows) use their own
 * short-lived connections outside that transaction. After commit it prints a slip and, when the
 * local database is enabled, repeats the cash and payment reversal there by switching the static
 * ConexaoSql.SetarConexao before reloading the grid.
 */
using ACBrLib.NFe;
using ACBrLib.Sat;
using BLL;
using DAO;
using DB;
using POJOS;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Printing;
using System.IO.Compression;
using System.Net;
using System.Net.Security;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using UTEIS;
using ZXing.Common;
using ZXing.QrCode;

namespace FORMSNFCE
{
    public partial class FrmCancelamentoPV : Form
    {
        /// <summary>
        /// Scratch holder reused by formataNfe: each column description is built in it and then
        /// added to al_colunas.
        /// </summary>
        private FormataColunaDataGrid formataColunaDataGrid;
        /// <summary>
        /// These DAO fields are rebuilt on the connection opened by cancelarNFEC (some also by
        /// estornaLancamentos_localdb), so helper methods that use them write through whichever
        /// connection and tran were set up last.
        /// </summary>
        private SNGPC_MovimentoDAO rmSNGPC_MovimentoDAO;
        private Pessoa_ValeCreditoDAO rmPessoa_ValeCreditoDAO;
        private PessoaCartaoFidelidadeDAO rmPessoaCartaoFidelidadeDAO;
        private NfSaidaItensProducaoDAO rmNfSaidaItensProducaoDAO;
        private GradeMovimentoDAO rmGradeMovimentoDAO;
        private FormaPagamentoDAO rmFormaPagamentoDAO;
        private ScanTechPromocaoDAO rmScanTechPromocaoDAO;
        private ProdutoValidadeDAO rmProdutoValidadeDAO;
        private CaixaTurnosCancelamentoNfceAbertaDAO rmCaixaTurnosCancelamentoNfceAbertaDAO;
        private NfSaidaPagamentoDAO rmNfSaidaPagamentoDAO;
        /// <summary>
        /// Win32 INI-file reader from kernel32: copies the value for the section and key into the
        /// buffer, up to nSize characters, falls back to lpDefault, and returns the count copied.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        private static extern int GetPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault, StringBuilder lpReturnedString, int nSize, string lpFileName);

        /// <summary>
        /// Win32 counterpart that writes a key value into a section of an INI file and returns
        /// false on failure.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern bool WritePrivateProfileString(string lpAppName, string lpKeyName, string lpString, string lpFileName);

        /// <summary>
        /// Temporary XML folder under the executable's start-up directory.
        /// </summary>
        string PastaTempXml = Application.StartupPath + "\\xml_temp";
        /// <summary>
        /// Shared transaction, begun in cancelarNFEC or estornaLancamentos_localdb and passed by
        /// the helper methods to each DAO write, so those helpers must only run after one of those
        /// methods has begun it.
        /// </summary>
        SqlTransaction tran;
        /// <summary>
        /// Connection that owns tran; each using block that assigns it disposes it on exit, so tran
        /// and the DAOs bound to it cannot be used after those blocks end.
        /// </summary>
        SqlConnection conn;
        NfSaidaDAO rmNfSaidaDAO;
        /// <summary>
        /// Note header loaded by carregaNotaFiscal; gravaCaixaMovimento, acertaEstoque and the
        /// audit text read it, so it must be loaded before any of them runs.
        /// </summary>
        NfSaida rmNotaFiscal;
        CaixaMovimentoDAO rmCaixaMovimentoDAO;
        CaixaMovimento rmCaixaMovimento;
        CaixaFormaPagamentosDAO rmCaixaFormaPagamentosDAO;
        ContaMovimentacaoDAO rmContaMovimentacaoDAO;
        ContaPagarReceberDAO rmContaPagarReceberDAO;
        VendaCartaoDAO rmVendaCartaoDAO;
        /// <summary>
        /// Rebuilt on the main connection only in cancelarNFEC; atualizaEstoque calls it with tran.
        /// </summary>
        UteisEstoque rmUteisEstoque;
        MovimentaEstoque rmMovimentaEstoque;
        AuditoriaDAO rmAuditoriaDAO;
        Auditoria rmAuditoria;
        /// <summary>
        /// Single print document for the form's lifetime; ImprimeCancelamento attaches the page
        /// handler to it and prints.
        /// </summary>
        PrintDocument oPrintDocument = new PrintDocument();
        /// <summary>
        /// Set to 1 before each print and advanced once per printed page by pdRelatorios_PrintPage.
        /// </summary>
        private int paginaAtual = 1;
        private XmlDocument xDoc = new XmlDocument();
        /// <summary>
        /// Column descriptions passed to UteisForms.formataGrade1; formataNfe clears and refills
        /// the list on every grid load.
        /// </summary>
        private List<FormataColunaDataGrid> al_colunas = new List<FormataColunaDataGrid>();
        FormaPagamento rmFormaPagamento = new FormaPagamento();
        /// <summary>
        /// Log path computed once, when the form is constructed: it takes the first ten characters
        /// of the server date text and removes the slashes. Under a day/month/year culture the file
        /// name therefore carries eight digits. The name stays the same for the form's lifetime,
        /// even past midnight.
        /// </summary>
        private string ArquivoMensagem = Application.StartupPath + "\\log_dia\\LogFechaVenda-" + UTEIS.UteisForms.DataServidor().ToString().Substring(0, 10).Replace("/", "") + ".txt";
        /// <summary>
        /// Replaced by a new instance in cancelarNFEC and estornaLancamentos_localdb before each
        /// connection is opened.
        /// </summary>
        ConexaoSql conexaoSQL = new ConexaoSql();
        ConexaoSql conexaoSQL_local = new ConexaoSql();
        /// <summary>
        /// Only builds the controls and wires their events; the grid is filled later by the Load
        /// handler.
        /// </summary>
        public FrmCancelamentoPV()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Deletes the product-validity rows linked to this note with type "S" inside tran. The
        /// false value is never returned, because the catch rethrows; callers see a failure only as
        /// an exception, which estornaLancamentos turns into a rollback.
        /// </summary>
        private bool ExcluirProdutoValidade(int idNota)
        {
            bool ret = true;
            try
            {
                rmProdutoValidadeDAO.ExcluirRegistro(idNota, "S", tran);
            }
            catch (Exception ex)
            {
                ret = false;
                throw ex;
            }
            return ret;
        }

        /// <summary>
        /// Rebuilds the grid from one of two queries, chosen by
        /// ConfigFrenteCaixa.Tipo_ConexaoBanco, optionally narrowed to one note number and ordered
        /// newest id first, then reapplies the column layout. The number filter is applied only
        /// when txtNumNota is non-empty and the NumNota argument parses as an integer. With the box
        /// holding "123" and "123" passed, " AND NS.numero_nota = 123" is appended; with "12a" the
        /// parse fails and the whole list is shown.
        /// </summary>
        private void autorizadas(string NumNota)
        {
            // Cleared first, so the grid stays empty if the query below throws.
            gridNfEC.DataSource = null;
            string sSQL = "";

            // Value 1 lists notes whose cash movement belongs to the current shift
            // (caixa_turnos_id non-zero and equal to IdCaixaTurnos), with no date or model filter.
            // The inner joins also require a customer address whose IBGE code matches a city row,
            // and a stored XML row; notes missing any of these are not listed.
            if (POJOS.ConfigFrenteCaixa.Tipo_ConexaoBanco == 1)
            {
                sSQL = " SELECT NS.nf_saida_id " +
                      " , ns.numero_nota " +
                      " ,  ns.serie " +
                      " ,  P.nome_pessoa " +
                      " , NS.valor_nf " +
                      " , NS.status_sefaz " +
                      " , SS.motivo " +
                      " , NS.chavenfe " +
                      " ,NS.recibo_sefaz " +
                      " ,NS.protocolo_sefaz  " +
                      " , c.estado " +
                      " , NFX.xml_retorno " +
                      " FROM nf_saida NS (NOLOCK) " +
                      " INNER JOIN pessoa P (NOLOCK) ON (P.pessoa_id = NS.pessoa_id) " +
                   "   INNER JOIN pessoa_endereco  PE  (NOLOCK)  ON (PE.pessoa_id = P.pessoa_id) " +
                   "  INNER JOIN cidade C (NOLOCK) ON (C.cod_cidade = PE.codibge) " +
                      " INNER JOIN status_sefaz SS (NOLOCK) ON (ss.status_id = NS.status_sefaz) " +
                      " INNER JOIN nf_saida_xml NFX (NOLOCK) ON (NFX.nf_saida_id = NS.nf_saida_id) " +
                      " INNER JOIN caixa_movimento CM (NOLOCK) ON (CM.nf_saida_id = NS.nf_saida_id) " +
                   " WHERE CM.caixa_turnos_id  NOT IN(0)  AND CM.caixa_turnos_id  = " + POJOS.ConfigFrenteCaixa.IdCaixaTurnos.ToString();
            }
            else
            {
                // For other connection types, both bounds come from the same DataMovimento, so
                // BETWEEN covers a single movement day. Combined with data_emissao <= today, a
                // DataMovimento later than today yields no rows.
                System.DateTime DataInicial;
                DataInicial = new System.DateTime(System.TimeSpan.TicksPerDay);
                DataInicial = Convert.ToDateTime(POJOS.ConfigFrenteCaixa.DataMovimento);
                System.DateTime DataFinal;
                DataFinal = new System.DateTime(System.TimeSpan.TicksPerDay);
                DataFinal = Convert.ToDateTime(POJOS.ConfigFrenteCaixa.DataMovimento);
                // In a custom .NET format string, '/' is the current culture's date separator, so
                // the literal sent to SQL Server depends on the culture.
                string datainicial = string.Format("{0:yyyy/MM/dd}", DataInicial);
                string datafinal = string.Format("{0:yyyy/MM/dd}", DataFinal);
                // Same column list, in the same order, as the query above; formataNfe and
                // carregaCancelamento depend on that order. This variant filters by model '01',
                // company, terminal, NFC-e series and the day computed above, instead of by shift.
                sSQL = " SELECT NS.nf_saida_id " +
             " , ns.numero_nota " +
             " ,  ns.serie " +
             " ,  P.nome_pessoa " +
             " , NS.valor_nf " +
             " , NS.status_sefaz " +
             " , SS.motivo " +
             " , NS.chavenfe " +
             " ,NS.recibo_sefaz " +
             " ,NS.protocolo_sefaz  " +
             " , c.estado " +
             " , NFX.xml_retorno " +
             " FROM nf_saida NS (NOLOCK) " +
             " INNER JOIN pessoa P (NOLOCK) ON (P.pessoa_id = NS.pessoa_id) " +
          "   INNER JOIN pessoa_endereco  PE  (NOLOCK)  ON (PE.pessoa_id = P.pessoa_id) " +
          "  INNER JOIN cidade C (NOLOCK) ON (C.cod_cidade = PE.codibge) " +
             " INNER JOIN status_sefaz SS (NOLOCK) ON (ss.status_id = NS.status_sefaz) " +
             " INNER JOIN nf_saida_xml NFX (NOLOCK) ON (NFX.nf_saida_id = NS.nf_saida_id) " +
          " WHERE modelo = '01' AND NS.data_emissao <= CONVERT(DATE,GETDATE()) and " +
                        " NS.empresa_id = " + UTEIS.UteisEmpresa.IdEmpresa.ToString() + " and " +
                        " NS.terminal_id = " + POJOS.ConfigFrenteCaixa.IdTerminal.ToString() + " and NS.serie = " + POJOS.ConfigFrenteCaixa.SerieNfce +
                        " AND  NS.data_emissao BETWEEN '" + datainicial + "' AND '" + datafinal + "'";
            }

            int numeroNota;
            // The check reads txtNumNota itself, not the argument, which is why LimpaDados clears
            // the box before calling to list everything.
            if (txtNumNota.Text != "" && int.TryParse(NumNota, out numeroNota))
            {
                sSQL += " AND NS.numero_nota  = " + numeroNota.ToString();
            }
            // Descending id puts the most recently created note at the top of the grid.
            sSQL += "  ORDER BY NS.nf_saida_id DESC  ";

            gridNfEC.DataSource = UteisForms.getDataTable(sSQL);
            // The layout is reapplied after every bind because the bind above produces a fresh set
            // of columns.
            formataNfe();
        }

        /// <summary>
        /// Describes the twelve grid columns in the same order as the twelve columns selected in
        /// autorizadas: id, number, series, customer, total, status, reason, key, receipt,
        /// protocol, state and XML. Id, series, key, receipt, protocol, state and XML are hidden,
        /// leaving number, customer, total, status and reason visible. Changing the query's columns
        /// without updating this list shifts every later description onto the wrong column.
        /// </summary>
        private void formataNfe()///NF_SAIDA
        {
            // Cleared so that repeated loads do not append a second set of twelve entries.
            al_colunas.Clear();

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Código";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";  //"X" TORNA UMA COLUNA INVISIVEL NO GRID
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Nº Nota";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Série";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";  //"X" TORNA UMA COLUNA INVISIVEL NO GRID
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Nome";
            formataColunaDataGrid.TamanhoColuna = "200";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Total Nf.";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Status";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Situação";
            formataColunaDataGrid.TamanhoColuna = "200";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Chave";
            formataColunaDataGrid.TamanhoColuna = "400";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";  //"X" TORNA UMA COLUNA INVISIVEL NO GRID
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Recibo";
            formataColunaDataGrid.TamanhoColuna = "200";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";  //"X" TORNA UMA COLUNA INVISIVEL NO GRID
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Protocolo";
            formataColunaDataGrid.TamanhoColuna = "200";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";  //"X" TORNA UMA COLUNA INVISIVEL NO GRID
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            //p/ Transmissão
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "UF";
            formataColunaDataGrid.TamanhoColuna = "50";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";  //"X" TORNA UMA COLUNA INVISIVEL NO GRID
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "XML";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "x";
            formataColunaDataGrid.InvisivelColuna = "x";  //"X" TORNA UMA COLUNA INVISIVEL NO GRID
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            // Applies widths, visibility and the other flags in the list to gridNfEC.
            UteisForms.formataGrade1(gridNfEC, al_colunas);
        }

        /// <summary>
        /// Fills the hidden date boxes with the server date, lists every note without a number
        /// filter and puts focus on the number box.
        /// </summary>
        private void FrmCancelamentoNfec_Load(object sender, EventArgs e)
        {
            txtDataInicial.Text = UTEIS.UteisForms.DataServidor().ToString();
            txtDataFinal.Text = UTEIS.UteisForms.DataServidor().ToString();

            autorizadas("");

            txtNumNota.Focus();
        }

        /// <summary>
        /// Enter reloads the grid filtered by the typed number and moves focus to the grid, so a
        /// second Enter selects a row.
        /// </summary>
        private void txtNumNota_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                autorizadas(txtNumNota.Text);
                gridNfEC.Focus();
            }
        }

        /// <summary>
        /// KeyPreview is set in the designer, so this form-level handler sees keys before the
        /// focused control. Enter moves to the next control (Shift+Enter to the previous one),
        /// Escape closes the form and F12 triggers the confirm button.
        /// </summary>
        private void FrmCancelamentoNfec_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Arguments: forward unless Shift is held, tab-stop controls only, nested
                // containers included, wrapping at the end.
                this.SelectNextControl(this.ActiveControl, !e.Shift, true, true, true);
            }
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
            if (e.KeyCode == Keys.F12)
            {
                botaoConfirma.PerformClick();
            }
        }

        /// <summary>
        /// Enter on a non-empty grid copies the current row into the hidden selection controls; the
        /// RowCount test keeps CurrentRow from being null.
        /// </summary>
        private void gridNfEC_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter && gridNfEC.RowCount > 0)
            {
                carregaCancelamento();
            }
        }

        /// <summary>
        /// Copies the current row's number, series, total and status (cells 1, 2, 4 and 5) into
        /// hidden controls used by the confirm flow and the printed slip. The indexes follow the
        /// column order of the query in autorizadas.
        /// </summary>
        private void carregaCancelamento()
        {
            txtNumNota.Text = gridNfEC.CurrentRow.Cells[1].Value.ToString();
            txtSerie.Text = gridNfEC.CurrentRow.Cells[2].Value.ToString();
            txtValorNFCe.Text = gridNfEC.CurrentRow.Cells[4].Value.ToString();
            txtStatusSefaz.Text = gridNfEC.CurrentRow.Cells[5].Value.ToString();


            // Status 3 is the value cancelarNFEC writes through gravaReciboProtocolo, so such a
            // row is already cancelled. Returning before txtCodigo is assigned keeps this row from
            // becoming the selected id, although its number, series and value have already been
            // copied above.
            if (txtStatusSefaz.Text == "3")
            {
                MessageBox.Show("Pré-Venda já está cancelada !", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // txtCodigo holds the note id that cancelarNFEC needs; while it is empty, that method
            // refuses to proceed.
            txtCodigo.Text = gridNfEC.CurrentRow.Cells[0].Value.ToString();
        }

        /// <summary>
        /// Enter here triggers the confirm button, just as F12 does.
        /// </summary>
        private void txtMotivo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                botaoConfirma.PerformClick();
            }
        }

        /// <summary>
        /// Runs the whole cancellation for the note in txtCodigo after a Yes/No prompt, with
        /// idSupervisor recorded as the audit user. Inside the transaction the order is: status set
        /// to 3, item cancellation log, remote coupon cancellations, then estornaLancamentos. A
        /// false result rolls back; otherwise the transaction commits. The two remote calls run
        /// while the transaction is open but are not part of it, so a later rollback does not undo
        /// them.
        /// </summary>
        private void cancelarNFEC(int idSupervisor)
        {
            Boolean cancelado = false;
            // Stays empty in this method, so calls made from here skip the XML-update branches in
            // both reversal methods.
            string sXml = "";

            if (MessageBox.Show("Deseja cancelar a Pré-Venda " + txtNumNota.Text + "? ", "Diamante ", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Checked after the prompt: without a selected id the method stops before any
                // connection is opened.
                if (txtCodigo.Text == "")
                {
                    MessageBox.Show("Selecione a Pré-Venda", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                try
                {
                    conexaoSQL = new ConexaoSql();
                    // Every DAO field is rebuilt on this connection before the transaction begins.
                    // The helper methods call these fields with tran and would otherwise use DAOs
                    // from an earlier connection that has already been disposed.
                    using (conn = conexaoSQL.Open())
                    {
                        rmCaixaMovimentoDAO = new CaixaMovimentoDAO(conn);
                        rmCaixaFormaPagamentosDAO = new CaixaFormaPagamentosDAO(conn);
                        rmVendaCartaoDAO = new VendaCartaoDAO(conn);
                        rmContaMovimentacaoDAO = new ContaMovimentacaoDAO(conn);
                        rmContaPagarReceberDAO = new ContaPagarReceberDAO(conn);
                        rmUteisEstoque = new UteisEstoque(conn);
                        rmNfSaidaPagamentoDAO = new NfSaidaPagamentoDAO(conn);
                        rmCaixaTurnosCancelamentoNfceAbertaDAO = new CaixaTurnosCancelamentoNfceAbertaDAO(conn);
                        rmAuditoriaDAO = new AuditoriaDAO(conn);
                        rmNfSaidaDAO = new NfSaidaDAO(conn);
                        rmFormaPagamentoDAO = new FormaPagamentoDAO(conn);
                        rmGradeMovimentoDAO = new GradeMovimentoDAO(conn);
                        rmSNGPC_MovimentoDAO = new SNGPC_MovimentoDAO(conn);
                        rmPessoa_ValeCreditoDAO = new Pessoa_ValeCreditoDAO(conn);
                        rmProdutoValidadeDAO = new ProdutoValidadeDAO(conn);
                        rmPessoaCartaoFidelidadeDAO = new PessoaCartaoFidelidadeDAO(conn);
                        rmNfSaidaItensProducaoDAO = new NfSaidaItensProducaoDAO(conn);
                        rmScanTechPromocaoDAO = new ScanTechPromocaoDAO(conn);
                        // From here on, the field tran is what every helper passes to its DAO.
                        tran = conn.BeginTransaction();

                        // Writes status 3 with an empty receipt and protocol inside the
                        // transaction; a failure here only shows a message and does not stop the
                        // flow.
                        gravaReciboProtocolo(Convert.ToInt32(txtCodigo.Text), "", "", 3);

                        this.Cursor = Cursors.WaitCursor;
                        // Number and series are read from the grid's current row at this moment,
                        // while the id comes from txtCodigo, which was set when the row was
                        // selected.
                        GeraCancelamento(Convert.ToInt32(txtCodigo.Text), Convert.ToInt32(gridNfEC.CurrentRow.Cells[1].Value.ToString()), gridNfEC.CurrentRow.Cells[2].Value.ToString());

                        // Runs only when the token is neither empty nor null. The coupon id joins,
                        // with no separator, the formatted server date, ModeloNota, the series and
                        // the note id. Failures are logged and swallowed inside the called method.
                        if (POJOS.ConfiguracaoSistema.token_integracao_pdv_mercafacil != "" && POJOS.ConfiguracaoSistema.token_integracao_pdv_mercafacil != null)
                        {
                            string idCupom = UteisForms.formataDataAAAAMMDD(Convert.ToDateTime(UteisForms.DataServidor()).ToShortDateString()) + POJOS.ConfigFrenteCaixa.ModeloNota + txtSerie.Text + txtCodigo.Text;
                            TransacaoMercaFacilCancelarCupom(idCupom);
                        }

                        // This token is compared only with the empty string; the coupon id is
                        // built the same way as above.
                        if (POJOS.ConfiguracaoSistema.token_cresce_vendas != "")
                        {
                            string idCupom = UteisForms.formataDataAAAAMMDD(Convert.ToDateTime(UteisForms.DataServidor()).ToShortDateString()) + POJOS.ConfigFrenteCaixa.ModeloNota + txtSerie.Text + txtCodigo.Text;
                            CancelaCresceVendas(idCupom);
                        }

                        // Returns false when any helper it calls throws; helpers that catch their
                        // own errors do not affect this check.
                        if (!estornaLancamentos(sXml, idSupervisor))
                        {
                            tran.Rollback();
                            this.Cursor = Cursors.Default;
                            MessageBox.Show("Ocorreu um ao tentar Gravar o Cancelamento no Banco de Dados! ", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                        // Commit makes the status change, the log rows written through tran and
                        // the reversals permanent together.
                        tran.Commit();
                        cancelado = true;
                    }
                    // Reached only after the using block ends; on the rollback path, the earlier
                    // return skips it.
                    MessageBox.Show("Operação realizada com sucesso! ", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    paginaAtual = 1;
                    // Printing happens after commit. If it throws, the catch below shows the
                    // error, and the local-database reversal and LimpaDados are skipped.
                    ImprimeCancelamento();
                    //caixa aberto online faz estorno no servidor de contigencia p/ manter o banco de dados do servidor de contigencia atualizado
                    this.Cursor = Cursors.Default;
                    // Runs only after a successful commit; sXml is still empty, so no XML is
                    // written there.
                    if (cancelado && POJOS.ConfigFrenteCaixa.HabilitarLocalDB == "S")
                    {   // só acessa o banco local p/ estornar a venda, caso esteja online
                        estornaLancamentos_localdb(sXml);
                    }
                    // Clears the selection and reloads the unfiltered list, where the cancelled
                    // note now appears with status 3.
                    LimpaDados();
                }
                catch (Exception ex)
                { MessageBox.Show(ex.Message); this.Cursor = Cursors.Default; }
            }
        }

        /// <summary>
        /// Cancels the purchase on the remote sales service, using the configured email, token and
        /// base URL. An OK response is logged and any other response is ignored. Exceptions are
        /// logged and never rethrown, so the cancellation continues regardless.
        /// </summary>
        private void CancelaCresceVendas(string IdCupom)
        {
            try
            {
                var client = new CRESCEVENDAS.CresceVendasClient(POJOS.ConfiguracaoSistema.email_cresce_vendas, POJOS.ConfiguracaoSistema.token_cresce_vendas, POJOS.ConfiguracaoSistema.url_base_cresce_vendas);
                var response = client.compras.CancelarCompra(IdCupom);

                if (response.Code == System.Net.HttpStatusCode.OK)
                    UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "FinalizarVendaCresceVendas - Venda cancelada - cupom = " + IdCupom);
            }
            catch (Exception ex)
            {
                UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "FinalizarVendaCresceVendas - Erro = " + ex.Message);
            }
        }

        /// <summary>
        /// Cancels the coupon on the remote PDV integration and then clears the stored integration
        /// transaction id. If the call throws, that id is left unchanged and the error is only
        /// logged.
        /// </summary>
        private void TransacaoMercaFacilCancelarCupom(string idCupom)
        {
            try
            {
                var r = new BLL.MercaFacilBLL();
                var web = new SolveVio.SolveVioClient(POJOS.ConfiguracaoSistema.token_integracao_pdv_mercafacil, POJOS.ConfiguracaoSistema.url_mercafacil_pdv);
                web.dadosErp.CancelarCupom(idCupom);
                POJOS.ConfigFrenteCaixa.TransacaoId_MercaFacilPdv = "";
            }
            catch (Exception ex)
            {
                UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "TransacaoMercaFacilConfirmar - Erro = " + ex.Message);
            }
        }

        /// <summary>
        /// Sets the note's promotion send state to "N" inside tran. Failures propagate to
        /// estornaLancamentos, which then reports false; whenever the method returns normally, the
        /// value is true.
        /// </summary>
        private bool atualizarScanTechEstadoEnvio(int idNota)
        {
            bool ret = false;
            try
            {
                rmScanTechPromocaoDAO.AtualizarEnvioCancScanTech(idNota, "N", tran);
                ret = true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ret;
        }

        /// <summary>
        /// Regenerates both SPED record sets for the note in txtCodigo. Existing "F" rows are
        /// deleted and the fiscal block rebuilt, then the same is done for "P" and the PIS/COFINS
        /// block. The deletions use their own connection, outside tran.
        /// </summary>
        private void GeraRegistroSped()
        {
            ApagaRegistroSped("F");
            // Cria novos registros
            UteisSped.GeraBlocoC100SpedFiscal(Convert.ToInt32(txtCodigo.Text), "S");

            ApagaRegistroSped("P");
            UteisSped.GeraBlocoC100SpedPisCofins(Convert.ToInt32(txtCodigo.Text), "S");
        }

        /// <summary>
        /// Deletes the note's grade movement rows (type "S") inside tran; like the other Excluir
        /// helpers, it either returns true or throws.
        /// </summary>
        private bool ExcluirProdutoGrade(int idNota)
        {
            bool ret = true;
            try
            {
                rmGradeMovimentoDAO.ExcluirRegistro(idNota, "S", tran);
            }
            catch (Exception ex)
            {
                ret = false;
                throw ex;
            }
            return ret;
        }

        /// <summary>
        /// Deletes every SNGPC movement row of the note inside tran; it either returns true or
        /// throws.
        /// </summary>
        private bool ExcluirSNGPCMovimento(int idNota)
        {
            bool ret = true;
            try
            {
                rmSNGPC_MovimentoDAO.ExcluirRegistroTudoNF(idNota, tran);
            }
            catch (Exception ex)
            {
                ret = false;
                throw ex;
            }
            return ret;
        }

        /// <summary>
        /// Deletes the vale-crédito rows tied to this outgoing note inside tran; it either returns
        /// true or throws.
        /// </summary>
        private bool ExcluirValeCredito(int idNota)
        {
            bool ret = true;
            try
            {
                rmPessoa_ValeCreditoDAO.ExcluirRegistro_nf_saida(idNota, tran);
            }
            catch (Exception ex)
            {
                ret = false;
                throw ex;
            }
            return ret;
        }

        /// <summary>
        /// Deletes the loyalty-card rows tied to this note inside tran; it either returns true or
        /// throws.
        /// </summary>
        private bool ExcluirCartaoFidelidade(int idNota)
        {
            bool ret = true;
            try
            {
                rmPessoaCartaoFidelidadeDAO.ExcluirRegistro_nf_saida(idNota, tran);
            }
            catch (Exception ex)
            {
                ret = false;
                throw ex;
            }
            return ret;
        }

        /// <summary>
        /// Deletes existing SPED rows of the given type ("F" or "P", as GeraRegistroSped passes)
        /// for the note in txtCodigo, with record type "S". It opens its own connection, so the
        /// delete is not part of tran, and errors are shown rather than thrown.
        /// </summary>
        private void ApagaRegistroSped(string Tipo)
        {
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    RegistroSpedDAO rmSpedRegistroSpedDAO = new RegistroSpedDAO(conn);
                    RegistroSped rmRegistroSped = new RegistroSped();
                    rmRegistroSped.id_nota = Convert.ToInt32(txtCodigo.Text);
                    rmRegistroSped.tipo = "S";
                    rmRegistroSped.tipo_sped = Tipo;
                    rmSpedRegistroSpedDAO.ExcluirRegistro(rmRegistroSped);// Apaga Registros Existentes
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes one cancellation log row per item of the note, holding product, quantity and
        /// total value. The current operator is stored as both operator and supervisor, with type
        /// "N", the current shift, the server time and the given number and series. Items are read
        /// on a separate connection, and GravaCancelamento decides where each row is written. Any
        /// error is shown and swallowed, so cancelarNFEC carries on.
        /// </summary>
        private void GeraCancelamento(int IdNfSaida, int Numero_nota, string serie)
        {
            try
            {
                ConexaoSql objConexao = new ConexaoSql();
                using (SqlConnection conn = objConexao.Open())
                {
                    NfSaidaItensDAO objNfSaidaItensDao = new NfSaidaItensDAO(conn);
                    foreach (NfSaidaItens NfSaidaItens in objNfSaidaItensDao.TodosRegistros(" WHERE NS.nf_saida_id = " + IdNfSaida.ToString()))
                    {
                        CaixaTurnosCancelamentoNfceAberta rm = new CaixaTurnosCancelamentoNfceAberta();
                        rm.produto_id = NfSaidaItens.produto_id;
                        rm.quantidade = NfSaidaItens.quantidade;
                        rm.valor = NfSaidaItens.valor_total;
                        rm.operador_id = POJOS.ConfigFrenteCaixa.IdOperador;
                        rm.supervisor_id = POJOS.ConfigFrenteCaixa.IdOperador;
                        rm.tipo = "N";
                        rm.caixa_turnos_id = POJOS.ConfigFrenteCaixa.IdCaixaTurnos;
                        rm.data_hora_cancelamento = UTEIS.UteisForms.DataServidor();
                        rm.numero_nota = Numero_nota;
                        rm.serie = serie;
                        GravaCancelamento(rm);
                    }
                    objConexao.Close();
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Erro :  " + ex.Message, "Atenção!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// With Tipo_ConexaoBanco 2, the row goes to the connection selected by SetarConexao "2"
        /// (labelled local elsewhere in this form) without a transaction, so it is kept even if
        /// cancelarNFEC later rolls back. Otherwise the row joins tran. SetarConexao is put back to
        /// "1" on both the success path and the error path.
        /// </summary>
        private void GravaCancelamento(CaixaTurnosCancelamentoNfceAberta rm)
        {
            try
            {
                if (POJOS.ConfigFrenteCaixa.Tipo_ConexaoBanco == 2)
                {
                    ConexaoSql.SetarConexao = "2";
                    ConexaoSql objConexao = new ConexaoSql();
                    using (SqlConnection conn = objConexao.Open())
                    {
                        CaixaTurnosCancelamentoNfceAbertaDAO objCaixaTurnosCancelamentoNfceAbertaDao = new CaixaTurnosCancelamentoNfceAbertaDAO(conn);
                        objCaixaTurnosCancelamentoNfceAbertaDao.InserirRegistro(rm, null);
                    }
                    objConexao.Close();
                    ConexaoSql.SetarConexao = "1";
                }
                else
                {
                    rmCaixaTurnosCancelamentoNfceAbertaDAO.InserirRegistro(rm, tran);
                }
            }
            catch (Exception ex)
            {
                ConexaoSql.SetarConexao = "1";
                System.Windows.Forms.MessageBox.Show(" Erro :: " + ex.Message);
            }
        }

        /// <summary>
        /// Repeats the cash and payment reversal in the local database after the main commit. It
        /// finds the local note by number and series, opens a local connection and rebuilds the DAO
        /// fields on it. In its own transaction it then records the negative cash movement, removes
        /// payments, card sales, account movements and receivables, and sets status 3. Stock and
        /// the other deletions are not repeated here. On any exception it shows the error and
        /// returns false.
        /// </summary>
        private bool estornaLancamentos_localdb(string XmlAutorizado)
        {
            bool CancelamentoRealizado = true;
            try
            {
                NfSaida rm = new NfSaida();
                rm.numero_nota = Convert.ToInt32(txtNumNota.Text);
                rm.serie = txtSerie.Text;
                int IdNotaFiscalPessoa = 0;
                // The lookup and the connection below are both opened after this is set.
                ConexaoSql.SetarConexao = "2"; //Seta conexão Local
                // If the lookup throws, LocalizaNota's catch rewrites SetarConexao from
                // Tipo_ConexaoBanco, and the connection opened below then follows that value
                // instead of "2".
                NfSaida rmNotaFiscalPessoa = LocalizaNota(rm);//localiza nota no local DB
                // If the note is not found, the id stays 0 and the reversals below run against id
                // 0.
                if (rmNotaFiscalPessoa != null)
                {
                    IdNotaFiscalPessoa = rmNotaFiscalPessoa.nf_saida_id;
                }
                // Reassigns the shared conn, tran and DAO fields; after this method they refer to
                // the local connection, which the using block disposes.
                conexaoSQL = new ConexaoSql();
                using (conn = conexaoSQL.Open())
                {
                    rmCaixaMovimentoDAO = new CaixaMovimentoDAO(conn);
                    rmCaixaFormaPagamentosDAO = new CaixaFormaPagamentosDAO(conn);
                    rmVendaCartaoDAO = new VendaCartaoDAO(conn);
                    rmContaMovimentacaoDAO = new ContaMovimentacaoDAO(conn);
                    rmContaPagarReceberDAO = new ContaPagarReceberDAO(conn);
                    rmNfSaidaPagamentoDAO = new NfSaidaPagamentoDAO(conn);
                    rmNfSaidaDAO = new NfSaidaDAO(conn);
                    rmFormaPagamentoDAO = new FormaPagamentoDAO(conn);
                    tran = conn.BeginTransaction();

                    // Uses rmNotaFiscal as loaded from the main database during
                    // estornaLancamentos, so the negative value and the number come from there;
                    // with Tipo_ConexaoBanco 1 the row is flagged as synchronized.
                    gravaCaixaMovimento();
                    apagaCaixaFormaPagamentos(Convert.ToInt32(IdNotaFiscalPessoa));
                    apagaVendaCartao(Convert.ToInt32(IdNotaFiscalPessoa));
                    apagaContaMovimentacao(Convert.ToInt32(IdNotaFiscalPessoa));
                    apagaContasReceber(Convert.ToInt32(IdNotaFiscalPessoa));
                    if (XmlAutorizado != "")
                    {
                        rmNfSaidaDAO.AtualizarXmlCancelado(IdNotaFiscalPessoa, XmlAutorizado, tran);
                    }
                    gravaReciboProtocolo(Convert.ToInt32(IdNotaFiscalPessoa), "", "", 3);
                    tran.Commit();
                    // Reset only after commit; if anything above throws, the catch resets it
                    // instead.
                    ConexaoSql.SetarConexao = "1";
                    MessageBox.Show("Operação realizada com sucesso - Banco Local! ", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                ConexaoSql.SetarConexao = "1";
                MessageBox.Show(" Erro :: " + ex.Message); CancelamentoRealizado = false;
            }
            return CancelamentoRealizado;
        }

        /// <summary>
        /// Performs the main reversal on tran. It loads the note header, records a negative cash
        /// movement (connection type 1 only), and updates the promotion send state when a login is
        /// configured. It removes payment, card, account-movement and receivable entries, returns
        /// stock with operation 12, removes production inputs, and deletes grade, SNGPC, voucher,
        /// loyalty and validity rows. Finally it writes an audit entry. Any exception becomes a
        /// false return, which makes cancelarNFEC roll back.
        /// </summary>
        private bool estornaLancamentos(string XmlAutorizado, int idSupervisor)
        {
            bool CancelamentoRealizado = true;
            try
            {
                // Must come first: gravaCaixaMovimento, acertaEstoque and the audit description
                // all read rmNotaFiscal.
                carregaNotaFiscal(Convert.ToInt32(txtCodigo.Text));//seta estoque master no estorno de movimento estoque
                if (POJOS.ConfigFrenteCaixa.Tipo_ConexaoBanco == 1)
                {
                    gravaCaixaMovimento();
                }

                // Compared only with the empty string.
                if (POJOS.ConfiguracaoSistema.scantech_login != "")
                {
                    atualizarScanTechEstadoEnvio(Convert.ToInt32(txtCodigo.Text));
                }
                apagaCaixaFormaPagamentos(Convert.ToInt32(txtCodigo.Text));
                apagaVendaCartao(Convert.ToInt32(txtCodigo.Text));
                apagaContaMovimentacao(Convert.ToInt32(txtCodigo.Text));
                apagaContasReceber(Convert.ToInt32(txtCodigo.Text));
                // 12 is passed here as the stock operation, and acertaEstoque also uses it as the
                // reversal id.
                acertaEstoque(12, Convert.ToInt32(txtCodigo.Text));
                ExcluirProdutoGrade(Convert.ToInt32(txtCodigo.Text));
                ExcluirSNGPCMovimento(Convert.ToInt32(txtCodigo.Text));
                ExcluirValeCredito(Convert.ToInt32(txtCodigo.Text));
                ExcluirCartaoFidelidade(Convert.ToInt32(txtCodigo.Text));
                ExcluirProdutoValidade(Convert.ToInt32(txtCodigo.Text));
                // The audit text holds the id, number and total, for example "IdNota: 502 -  Nota
                // : 1234 - Total: 150.00"; the total's decimal separator follows the current
                // culture.
                String descricao = "IdNota: " + txtCodigo.Text + " -  Nota : " + rmNotaFiscal.numero_nota.ToString() + " - Total: " + rmNotaFiscal.valor_nf.ToString();
                // idSupervisor is either the pessoa id of the authorizing login or the operator
                // id, as chosen in botaoConfirma_Click.
                auditoria(idSupervisor, "Cancelamento de Venda", descricao);
                if (XmlAutorizado != "")
                {
                    rmNfSaidaDAO.AtualizarXmlCancelado(Convert.ToInt32(txtCodigo.Text), XmlAutorizado, tran);
                }
            }
            catch (Exception ex)
            {
                CancelamentoRealizado = false;
                System.Windows.Forms.MessageBox.Show(" Erro :: " + ex.Message);
            }
            return CancelamentoRealizado;
        }

        /// <summary>
        /// Inserts the audit row inside tran, with the server time and this form's Name, and stores
        /// the returned object back in rmAuditoria.
        /// </summary>
        private void auditoria(int IdUsuario, String Operacao, String Descricao)
        {
            rmAuditoria = new Auditoria();
            rmAuditoria.usuario_id = IdUsuario;
            rmAuditoria.data_cadastro = UteisForms.DataServidor();
            rmAuditoria.nome_form = this.Name;
            rmAuditoria.operacao = Operacao;
            rmAuditoria.descricao = Descricao;

            rmAuditoria = rmAuditoriaDAO.InserirRegistro(rmAuditoria, tran);
        }

        /// <summary>
        /// Finds a note id by model, NFC-e series and number for the current company, on its own
        /// connection; returns 0 when nothing is found or any error occurs.
        /// </summary>
        private int LocalizaNota(string NumeroNota)
        {
            int a = 0;
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    NfSaida objNotaFiscal = new NfSaida();
                    NfSaidaDAO objNotaFiscalDao = new NfSaidaDAO(conn);
                    string modelo = UteisNFCe.RetornoModelo();
                    objNotaFiscal = objNotaFiscalDao.LocalizarNota(modelo, POJOS.ConfigFrenteCaixa.SerieNfce, "", NumeroNota, UTEIS.UteisEmpresa.IdEmpresa);
                    if (objNotaFiscal != null)
                    {
                        a = objNotaFiscal.nf_saida_id;
                    }
                }
            }
            catch (Exception) { return a; }
            return a;
        }

        //estorna estoque na exclusão
        private void acertaEstoque(int Operacao, int IdNFSaida)
        {
            // Reads the items on a separate connection without a transaction, then handles each
            // item in turn. If consolida_estoque is "S", the item's quantity goes back to its
            // stock location through atualizaEstoque, with the given operation, reversal id 12,
            // its sale price and its CFOP. Then, for every item, its production inputs are
            // reversed and deleted. Exceptions are rethrown to estornaLancamentos.
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    NfSaidaItensDAO objNotaFiscalItenDao = new NfSaidaItensDAO(conn);
                    IList<NfSaidaItens> notaFiscalItemLista = new List<NfSaidaItens>(objNotaFiscalItenDao.TodosRegistros(IdNFSaida, null));
                    foreach (NfSaidaItens NfSaidaItens in notaFiscalItemLista)
                    {
                        if (NfSaidaItens.consolida_estoque == "S")
                        {
                            int ProdId = NfSaidaItens.produto_id;
                            int IdLocalEstoque = NfSaidaItens.local_estoque_id;
                            decimal Quantidade = NfSaidaItens.quantidade;
                            decimal PrecoCusto = NfSaidaItens.preco_venda;
                            decimal QuantidadeAnterior = 0;
                            string cfop = NfSaidaItens.cfop;
                            string descricao = "";
                            int id_itens = NfSaidaItens.nf_saida_itens_id;

                            // The history keeps at most the first 20 characters of the customer
                            // name: a 25-character name is cut to 20, while a 12-character one is
                            // used whole.
                            if (rmNotaFiscal.Pessoa.Length > 20)
                            {
                                descricao = rmNotaFiscal.numero_nota.ToString() + " - Cancelamento NFCE : - " + rmNotaFiscal.Pessoa.Substring(0, 20);//ok
                            }
                            else
                            {
                                descricao = rmNotaFiscal.numero_nota.ToString() + " - Cancelamento NFCE : - " + rmNotaFiscal.Pessoa;//ok
                            }
                            // QuantidadeAnterior is always 0 here; the first operation argument is
                            // the caller's value, and the second is fixed at 12.
                            atualizaEstoque(ProdId, IdLocalEstoque, Quantidade, PrecoCusto, descricao, id_itens, QuantidadeAnterior, Operacao, 12, cfop);
                        }

                        //Excluir Nf Saida Itens Producao

                        ExcluirNfSaidaItensProducao(IdNFSaida, NfSaidaItens.nf_saida_itens_id);

                        //-----------------------//
                    }
                }
            }
            catch (Exception Erro) { throw Erro; }
        }

        /// <summary>
        /// For one note item, reverses each production input record. Consolidated inputs get a
        /// stock movement with operation 24, reversal id 0, zero cost and CFOP fixed at "1102".
        /// Every input row is then deleted inside tran. The records are listed on a separate
        /// connection, and the method either returns true or throws.
        /// </summary>
        private bool ExcluirNfSaidaItensProducao(int idNota, int idItem)
        {
            bool ret = true;
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    foreach (NfSaidaItensProducao rm in new NfSaidaItensProducaoDAO(conn).TodosRegistros(" WHERE nf_saida_itens_id   = " + idItem.ToString()))
                    {                        
                        int ProdId = rm.produto_id;
                        int IdLocalEstoque = rm.local_estoque_Id;
                        decimal Quantidade = rm.quantidade;
                        decimal PrecoCusto = 0;
                        string cfop = "1102";
                        string consodila = rm.consolida_estoque;
                        // Example: note 502, product 77 and input record 9 give "Exc. Baixa
                        // Insumo: IdNota:502 ProdutoId - 77 IdItemNota:9".
                        string descricao = "Exc. Baixa Insumo: IdNota:" + idNota.ToString() + " ProdutoId - " + ProdId.ToString() + " IdItemNota:" + rm.nf_saida_itens_producao_id.ToString();

                        if (consodila == "S")
                        {
                            atualizaEstoque(ProdId, IdLocalEstoque, Quantidade, PrecoCusto, descricao, rm.nf_saida_itens_producao_id, 0, 24, 0, cfop);
                        }

                        rmNfSaidaItensProducaoDAO.ExcluirRegistro(rm, tran);
                        ret = true;
                    }
                }
            }
            catch (Exception ex)
            {
                ret = false;
                throw ex;
            }
            return ret;
        }

        /// <summary>
        /// Builds a stock movement for the current company and applies it through rmUteisEstoque
        /// inside tran, tagged with the note id from txtCodigo and the server time. Errors are
        /// shown and swallowed, so a failed stock update does not make estornaLancamentos return
        /// false.
        /// </summary>
        private void atualizaEstoque(int IdProduto, int IdLocalEstoque, decimal Quantidade, decimal PrecoVenda, String Historico, int IdNfItens, decimal QuantidadeAnterior, Int32 Operacao, Int32 IdOperacaoEstorno, string Cfop)
        {
            try
            {
                rmMovimentaEstoque = new MovimentaEstoque();
                rmMovimentaEstoque.IdEmpresa = UTEIS.UteisEmpresa.IdEmpresa;
                rmMovimentaEstoque.IdLocalEstoque = IdLocalEstoque;
                rmMovimentaEstoque.IdProduto = IdProduto;
                rmMovimentaEstoque.IdOperacaoMovimentaEstoque = Operacao; //6- EXCLUSÃO
                rmMovimentaEstoque.Quantidade = Quantidade;
                rmMovimentaEstoque.PrecoCusto = PrecoVenda;
                rmMovimentaEstoque.Historico = Historico;
                // The registering user is fixed at 1, whoever confirms the cancellation.
                rmMovimentaEstoque.IdUsuarioCadastro = 1; //conversão de int 32 para o IdUsuarioEstoque
                rmMovimentaEstoque.IdNfItens = IdNfItens;
                rmMovimentaEstoque.QuantidadeAnterior = QuantidadeAnterior;
                rmMovimentaEstoque.IdOperacaoEstorno = IdOperacaoEstorno;
                rmMovimentaEstoque.CFOP = Cfop;
                rmMovimentaEstoque.data_movimento = UteisForms.DataServidor(); ;
                rmMovimentaEstoque.nf_saida_id = Convert.ToInt32(txtCodigo.Text);
                rmUteisEstoque.atualizaEstoque(rmMovimentaEstoque, tran);

                // The confirmation message appears only for operation 6; the callers in this form
                // pass 12 and 24, so no message is shown during a cancellation.
                if (rmMovimentaEstoque.IdOperacaoMovimentaEstoque == 6)
                {
                    MessageBox.Show("Item Excluído com sucesso!", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(" Erro :: " + ex.Message);
            }
        }

        /// <summary>
        /// Reverses the note's receivable entries through its DAO inside tran; exceptions reach
        /// estornaLancamentos.
        /// </summary>
        private void apagaContasReceber(int IdNFSaida)
        {
            try
            {
                rmContaPagarReceberDAO.EstornaLancamento(IdNFSaida, tran);
            }
            catch (Exception Erro)
            {
                throw Erro;
            }
        }

        /// <summary>
        /// Reverses the note's account movements inside tran; exceptions reach the caller.
        /// </summary>
        private void apagaContaMovimentacao(int IdNFSaida)
        {
            try
            {
                rmContaMovimentacaoDAO.EstornaLancamento(IdNFSaida, tran);
            }
            catch (Exception Erro)
            {
                throw Erro;
            }
        }

        /// <summary>
        /// Reverses the note's card-sale records inside tran; exceptions reach the caller.
        /// </summary>
        private void apagaVendaCartao(int IdNFSaida)
        {
            try
            {
                rmVendaCartaoDAO.EstornaLancamento(IdNFSaida, tran);
            }
            catch (Exception Erro)
            {
                throw Erro;
            }
        }

        /// <summary>
        /// Reverses the payment-form entries recorded in the cash register for the note, inside
        /// tran; exceptions reach the caller.
        /// </summary>
        private void apagaCaixaFormaPagamentos(Int32 IdNFSaida)
        {
            try
            {
                rmCaixaFormaPagamentosDAO.EstornaLancamento(IdNFSaida, tran);
            }
            catch (Exception Erro)
            {
                throw Erro;
            }
        }

        //Carrega null no tran, busca dados de servidor
        private void carregaNotaFiscal(Int32 IdNFSaida)
        {
            // Loads the note header on its own connection with a null transaction, outside tran,
            // and keeps it in rmNotaFiscal.
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    NfSaidaDAO rmNfSaidaDAOM = new NfSaidaDAO(conn);
                    rmNotaFiscal = new NfSaida();
                    rmNotaFiscal = rmNfSaidaDAOM.LocalizarRegistro(IdNFSaida, null); // Estoque master
                }
            }
            catch (Exception Erro)
            {
                throw Erro;
            }
        }

        /// <summary>
        /// Adds a cash movement that offsets the note's total: a note of 150.00 is recorded as
        /// -150.00, with type 5, supervisor 1 and payment form 0, carrying the note's number,
        /// series and model. It needs rmNotaFiscal to be loaded and runs inside tran.
        /// </summary>
        private void gravaCaixaMovimento()
        {
            rmCaixaMovimento = new CaixaMovimento();
            rmCaixaMovimento.IdCaixaTurnos = POJOS.ConfigFrenteCaixa.IdCaixaTurnos;
            rmCaixaMovimento.IdOperador = POJOS.ConfigFrenteCaixa.IdOperador;
            rmCaixaMovimento.IdSupervisor = 1;
            rmCaixaMovimento.IdFormaPagamento = 0;
            rmCaixaMovimento.Valor = rmNotaFiscal.valor_nf * -1;
            rmCaixaMovimento.Observacao = "";
            rmCaixaMovimento.Tipo = 5;
            rmCaixaMovimento.numero_nota = rmNotaFiscal.numero_nota;
            rmCaixaMovimento.serie = rmNotaFiscal.serie;

            rmCaixaMovimento.modelo = rmNotaFiscal.modelo;
            // Type 1 marks the row as already synchronized.
            if (POJOS.ConfigFrenteCaixa.Tipo_ConexaoBanco == 1)
            {
                rmCaixaMovimento.sincronizado = "S";
            }
            else { rmCaixaMovimento.sincronizado = "N"; }//faz transferencia do movimento quando a conexão for local

            rmCaixaMovimentoDAO.InserirRegistro(rmCaixaMovimento, tran);
        }

        /// <summary>
        /// Updates the note's receipt, protocol and SEFAZ status inside tran; this form always
        /// passes an empty receipt and protocol with status 3. Errors are shown but not rethrown,
        /// so the surrounding transaction continues.
        /// </summary>
        private void gravaReciboProtocolo(int IdNotaFiscal, string Recibo, string Protocolo, int StatusSefaz)
        {
            try
            {
                rmNfSaidaDAO.AtualizarNfeAutorizada(IdNotaFiscal, Recibo, Protocolo, StatusSefaz, tran);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(" Erro :: " + ex.Message);
            }
        }

        /// <summary>
        /// The box is cleared before reloading because autorizadas takes the number filter from the
        /// box's text.
        /// </summary>
        private void LimpaDados()
        {
            txtNumNota.Clear();
            txtCodigo.Clear();
            autorizadas("");
        }

        /// <summary>
        /// Enter in the final-date box reloads using only the note number; the query takes its
        /// dates from DataMovimento, not from these boxes.
        /// </summary>
        private void txtDataFinal_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                autorizadas(txtNumNota.Text);
                gridNfEC.Focus();
            }
        }

        /// <summary>
        /// Looks up a note by the model from UteisNFCe.RetornoModelo, the given series and number,
        /// and the current company, on a connection opened under whatever SetarConexao holds.
        /// Returns null when nothing is found or on error.
        /// </summary>
        private NfSaida LocalizaNota(NfSaida obj)
        {
            NfSaida NotaFiscal = null;

            try
            {
                ConexaoSql objConexao = new ConexaoSql();
                using (SqlConnection conn = objConexao.Open())
                {
                    NfSaidaDAO objNotaFiscalDao = new NfSaidaDAO(conn);
                    string modelo = UteisNFCe.RetornoModelo();
                    NotaFiscal = objNotaFiscalDao.LocalizarNota(modelo, obj.serie, "", obj.numero_nota.ToString(), UteisEmpresa.IdEmpresa);
                }
                objConexao.Close();
            }
            catch (Exception ex)
            {
                // On error, SetarConexao is reset from Tipo_ConexaoBanco (1 gives "1", anything
                // else "2"), overriding any value a caller set before the lookup.
                if (POJOS.ConfigFrenteCaixa.Tipo_ConexaoBanco == 1) { ConexaoSql.SetarConexao = "1"; } else { ConexaoSql.SetarConexao = "2"; }
                System.Windows.Forms.MessageBox.Show("Ocorreu um erro ao atualizar \nErro:" + ex.Message.ToString(), "Atenção!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            return NotaFiscal;
        }

        /// <summary>
        /// Checks that the cash register and shift are open (non-zero ids) and that the current
        /// login has the "Cancelamento de Venda" permission. When the answer is "N", a login dialog
        /// asks for another user; that user's permission decides, and their pessoa id is recorded
        /// as supervisor. Any other answer lets the current operator cancel. A null permission
        /// result ends the click without a message.
        /// </summary>
        private void botaoConfirma_Click(object sender, EventArgs e)
        {

            //valida caixa
            if (POJOS.ConfigFrenteCaixa.IdCaixaAberturaFechamento == 0)
            {
                MessageBox.Show("Movimento Fechado.", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Clearing txtCodigo forces a new row selection before cancelarNFEC will proceed.
                txtCodigo.Clear();
                return;
            }

            if (POJOS.ConfigFrenteCaixa.IdCaixaTurnos == 0)
            {
                MessageBox.Show("Turno Fechado.", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtCodigo.Clear();
                return;
            }

            PermissaoNFEC obj = new PermissaoNFEC();
            obj = LoginDAO.verificaAcesso(POJOS.ConfigFrenteCaixa.IdLogin, "Cancelamento de Venda", 1, POJOS.ConfigFrenteCaixa.Modulo);
            if (obj != null)
            {
                if (obj.Permitir == "N")
                {
                    FORMSPADRAO.FrmLogin frmLogin = new FORMSPADRAO.FrmLogin();
                    frmLogin.ShowDialog();
                    // An empty id means the dialog closed without a login, so nothing more
                    // happens.
                    if (frmLogin.txtIdLogin.Text == "") { return; }
                    // IdLogin is used for the permission check and IdPessoa as the audit user.
                    int IdLogin = Convert.ToInt32(frmLogin.txtIdLogin.Text);
                    int IdPessoa = Convert.ToInt32(frmLogin.txtIdPessoa.Text);
                    obj = LoginDAO.verificaAcesso(IdLogin, "Cancelamento de Venda", 1, POJOS.ConfigFrenteCaixa.Modulo);
                    if (obj != null)
                    {
                        if (obj.Permitir == "S")
                        {
                            cancelarNFEC(IdPessoa);
                            return;
                        }
                        else
                        {
                            MessageBox.Show("Usuário sem acesso a :" + obj.NomeForm, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }
                    }
                }
                else
                {
                    cancelarNFEC(POJOS.ConfigFrenteCaixa.IdOperador);
                }
            }
        }

        /// <summary>
        /// Disposes the form directly; Escape goes through Close in the form key handler instead.
        /// </summary>
        private void botaoCancela_Click(object sender, System.EventArgs e)
        {
            this.Dispose();
        }

        /// <summary>
        /// Draws the cancellation slip: company header, terminal, operator, server date and time,
        /// note number and value, then two signature lines. Each line moves topMargin down by 20,
        /// with larger gaps after some rules. Both exits set HasMorePages to false, so only one
        /// page is printed.
        /// </summary>
        private void pdRelatorios_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {

            //Variáveis auxiliares para geração multi-páginas

            float yPos = 0f;
            float topMargin = 0f;
            int NuLinhaImp = 0;
            float inicio_margem = 5f;
            float LeftMargin = e.MarginBounds.Right;
            float PageHeight = e.MarginBounds.Bottom;

            Pen pen = new Pen(Color.Black, 1);
            Font fontePequena = null;
            Font fonteNormalNegrito = null;
            Font fonteNormalNegritoX2 = null;
            Font fonteNormalNegritoX3 = null;
            Font fonteNormal = null;

            fontePequena = new Font("Consolas", 9, System.Drawing.FontStyle.Bold);
            fonteNormalNegrito = new Font("Consolas", 13, System.Drawing.FontStyle.Bold);

            fonteNormalNegritoX2 = new Font("Consolas", 12, System.Drawing.FontStyle.Bold);

            fonteNormalNegritoX3 = new Font("Consolas", 8);
            fonteNormal = new Font("Consolas", 9);

            StringFormat StringFormat = new StringFormat();
            StringFormat.Alignment = StringAlignment.Far;
            StringFormat.LineAlignment = StringAlignment.Far;

            StringFormat stringFormatCentralizado = new StringFormat();
            stringFormatCentralizado.Alignment = StringAlignment.Center;
            stringFormatCentralizado.LineAlignment = StringAlignment.Center;

            NuLinhaImp = 0;

            topMargin = 20f;

            // topMargin trace: 20 for the first rule, 40 name, 60 address, 80 district, 100 city
            // with phone at x 105, 120 rule and 150 title centred at x 130. Then 180 to 240 for
            // terminal, operator, date and time, 260 rule, 290 number, 310 value, 330 rule and 430
            // for the first signature line.
            e.Graphics.DrawString(new string('=', 47), fonteNormal, Brushes.Black, inicio_margem + 4, topMargin, new StringFormat()); topMargin = topMargin + 20;
            e.Graphics.DrawString(UteisEmpresa.NomeEmpresa, fonteNormalNegritoX2, Brushes.Black, inicio_margem + 4, topMargin, new StringFormat()); topMargin = topMargin + 20;//ok
            e.Graphics.DrawString(UteisEmpresa.Logradouro + " , " + UteisEmpresa.Numero, fonteNormal, Brushes.Black, inicio_margem + 4, topMargin, new StringFormat()); topMargin = topMargin + 20;//ok
            e.Graphics.DrawString(UteisEmpresa.Bairro, fonteNormal, Brushes.Black, inicio_margem + 4, topMargin, new StringFormat()); topMargin = topMargin + 20;//ok
            e.Graphics.DrawString(UteisEmpresa.Cidade, fonteNormal, Brushes.Black, inicio_margem + 4, topMargin, new StringFormat());
            e.Graphics.DrawString(UteisEmpresa.Telefone, fonteNormal, Brushes.Black, inicio_margem + 100, topMargin, new StringFormat()); topMargin = topMargin + 20;//ok
            e.Graphics.DrawString(new string('=', 47), fonteNormal, Brushes.Black, inicio_margem + 4, topMargin, new StringFormat()); topMargin = topMargin + 30;
            e.Graphics.DrawString("CANCELAMENTO DE PV", fonteNormalNegrito, Brushes.Black, inicio_margem + 125, topMargin, stringFormatCentralizado); topMargin += 30;
            e.Graphics.DrawString("TERMINAL : " + POJOS.ConfigFrenteCaixa.IdTerminal.ToString(), fonteNormal, Brushes.Black, inicio_margem + 4, topMargin, new StringFormat());//ok
            topMargin = topMargin + 20;
            e.Graphics.DrawString("OPERADOR : " + POJOS.ConfigFrenteCaixa.IdOperador.ToString() + " - " + POJOS.ConfigFrenteCaixa.NomeOperador.ToString(), fonteNormal, Brushes.Black, inicio_margem + 4, topMargin, new StringFormat());//ok
            topMargin = topMargin + 20;
            // Takes the first 10 characters of the server date text and, on the next line, the
            // first 8 of the time text.
            e.Graphics.DrawString("DATA.... : " + UTEIS.UteisForms.DataServidor().ToString().Substring(0, 10), fonteNormal, Brushes.Black, inicio_margem + 4, topMargin, new StringFormat());//ok
            topMargin = topMargin + 20;
            e.Graphics.DrawString("HORA.....: " + UTEIS.UteisForms.HoraServidor().ToString().Substring(0, 8), fonteNormal, Brushes.Black, inicio_margem + 4, topMargin, new StringFormat());
            topMargin = topMargin + 20;
            e.Graphics.DrawString(new string('=', 47), fonteNormal, Brushes.Black, inicio_margem + 4, topMargin, new StringFormat()); topMargin = topMargin + 30;
            e.Graphics.DrawString("Nº NOTA: " + txtNumNota.Text.ToString(), fonteNormal, Brushes.Black, inicio_margem + 4, topMargin, new StringFormat()); topMargin = topMargin + 20;//ok
            e.Graphics.DrawString("VALOR  :" + txtValorNFCe.Text.ToString(), fonteNormal, Brushes.Black, inicio_margem + 4, topMargin, new StringFormat()); //ok
            topMargin = topMargin + 20;
            e.Graphics.DrawString(new string('=', 47), fonteNormal, Brushes.Black, inicio_margem + 4, topMargin, new StringFormat());
            topMargin = topMargin + 100;

            e.Graphics.DrawString("________________________________________", fonteNormal, Brushes.Black, inicio_margem + 125, topMargin, stringFormatCentralizado); topMargin = topMargin + 20;
            e.Graphics.DrawString("VISTO DO CAIXA", fonteNormal, Brushes.Black, inicio_margem + 125, topMargin, stringFormatCentralizado); topMargin = topMargin + 60;
            e.Graphics.DrawString("________________________________________", fonteNormal, Brushes.Black, inicio_margem + 125, topMargin, stringFormatCentralizado); topMargin = topMargin + 20;
            e.Graphics.DrawString("VISTO DO SUPERVISOR", fonteNormal, Brushes.Black, inicio_margem + 125, topMargin, stringFormatCentralizado);

            int i;
            // Adds AvancaLinhas dots 20 apart after the last caption; with 3, they land at 550,
            // 570 and 590.
            for (i = 0; i < POJOS.ConfigFrenteCaixa.AvancaLinhas; i++)
            {
                topMargin = topMargin + 20;
                e.Graphics.DrawString(".", fonteNormal, Brushes.Black, inicio_margem + 4, topMargin, new StringFormat());
            }

            // yPos is the number of normal-font lines that fit the margin height, minus 9, and
            // NuLinhaImp becomes the font height plus 1; the comparison only chooses between two
            // identical outcomes.
            yPos = Convert.ToInt32((e.MarginBounds.Height / fonteNormal.GetHeight(e.Graphics)) - 9);//ok
            NuLinhaImp += Convert.ToInt32(fonteNormal.GetHeight(e.Graphics));
            NuLinhaImp++;
            paginaAtual++;
            if (NuLinhaImp > yPos) { e.HasMorePages = false; return; }
            e.HasMorePages = false;
        }

        /// <summary>
        /// Attaches the page handler and prints on the printer named in ImpressoraPadrao; Print
        /// raises PrintPage until HasMorePages is false.
        /// </summary>
        private void ImprimeCancelamento()
        {
            oPrintDocument.PrintPage += new PrintPageEventHandler(pdRelatorios_PrintPage);
            oPrintDocument.PrinterSettings.PrinterName = POJOS.ConfigFrenteCaixa.ImpressoraPadrao;
            oPrintDocument.Print();
        }

        /// <summary>
        /// Double-click does the same as Enter on the grid, with the same RowCount guard.
        /// </summary>
        private void gridNfEC_DoubleClick(object sender, EventArgs e)
        {
            if (gridNfEC.RowCount > 0)
            {
                carregaCancelamento();
            }
        }
    }
}
