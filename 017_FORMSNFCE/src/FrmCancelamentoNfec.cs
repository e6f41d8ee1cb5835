/*
 * Lists issued model 65 and 59 notes in a grid and cancels the one the operator picks, both
 * through the tax-service (SEFAZ) transmission calls and in the local sales records. autorizadas
 * fills the grid, and carregaCancelamento copies the chosen row into hidden labels and text fields
 * that later steps read back as their input. botaoConfirma_Click checks the open session and the
 * permission of the user or a supervisor, then calls cancelarNFEC. That method opens the shared
 * conn and tran, creates the DAO fields on them and lets estornaLancamentos and its helpers write
 * through those fields before it commits or rolls back. After a commit it notifies configured
 * integrations, can repeat part of the reversal on a second database, and refreshes the grid.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Net;
using System.Windows.Forms;
using System.Xml;

using UTEIS;
using DB;
using DAO;
using POJOS;
using System.Data.SqlClient;
using ACBrConfig;

namespace FORMSNFCE
{
    public partial class FrmCancelamentoNfec : Form
    {
        /// <summary>
        /// Folder under the application's startup path where the cancellation event XML returned by
        /// the NFC-e path is written as "&lt;chave&gt;-caneve.xml".
        /// </summary>
        String PastaTempXml = Application.StartupPath + "\\xml_temp";

        /// <summary>
        /// Scratch builder reused by formataNfe: a new instance is assigned for each grid column
        /// before it is added to al_colunas.
        /// </summary>
        private FormataColunaDataGrid formataColunaDataGrid;

        public FrmCancelamentoNfec()
        {
            InitializeComponent();
        }

        /// <summary>
        /// These DAOs, like the rm... fields declared at the end of the class, stay null until
        /// cancelarNFEC builds them on the shared connection; the Excluir... helpers use them with
        /// tran, so those helpers work only inside a cancellation that has already run that setup.
        /// </summary>
        SNGPC_MovimentoDAO rmSNGPC_MovimentoDAO;
        Pessoa_ValeCreditoDAO rmPessoa_ValeCreditoDAO;
        PessoaCartaoFidelidadeDAO rmPessoaCartaoFidelidadeDAO;
        ScanTechPromocaoDAO rmScanTechPromocaoDAO;
        ProdutoValidadeDAO rmProdutoValidadeDAO;
        GradeMovimentoDAO rmGradeMovimentoDAO;
        FormaPagamentoDAO rmFormaPagamentoDAO;

        /// <summary>
        /// Rebuilds the grid from one of two queries, chosen by
        /// ConfigFrenteCaixa.Tipo_ConexaoBanco, and then reapplies the column layout. Both queries
        /// select the same 13 columns in the same order, and carregaCancelamento and formataNfe
        /// both depend on that order.
        /// </summary>
        private void autorizadas(String NumNota)
        {
            // Detaching the old source first lets the grid drop its previous columns before the
            // new table is bound.
            gridNfEC.DataSource = null;
            String strSQL = "";
            // With connection type 1 the list is tied to the current cash turn rather than to
            // dates: the join to caixa_movimento keeps only notes that have a movement in turn
            // ConfigFrenteCaixa.IdCaixaTurnos, and turn id 0 is excluded.
            if (ConfigFrenteCaixa.Tipo_ConexaoBanco == 1)
            {
                // The (NOLOCK) hints read the tables without waiting on other sessions' locks. The
                // inner joins drop any note that lacks a customer address, a matching city, a
                // status row or an nf_saida_xml row.
                strSQL = "SELECT NS.nf_saida_id , ns.numero_nota ,  ns.serie ,  P.nome_pessoa , NS.valor_nf , NS.status_sefaz , SS.motivo , NS.chavenfe ,         NS.recibo_sefaz , NS.protocolo_sefaz  , c.estado  , NFX.xml_retorno, NS.data_saida FROM nf_saida NS (NOLOCK)       INNER JOIN pessoa P (NOLOCK) ON (P.pessoa_id = NS.pessoa_id)                             INNER JOIN pessoa_endereco  PE  (NOLOCK)  ON (PE.pessoa_id = P.pessoa_id)               INNER JOIN cidade C (NOLOCK) ON (C.cod_cidade = PE.codibge)                              INNER JOIN status_sefaz SS (NOLOCK) ON (ss.status_id = NS.status_sefaz)   INNER JOIN nf_saida_xml NFX (NOLOCK) ON (NFX.nf_saida_id = NS.nf_saida_id)       INNER JOIN caixa_movimento CM (NOLOCK) ON (CM.nf_saida_id = NS.nf_saida_id)     WHERE NS.modelo IN ('65','59') AND CM.caixa_turnos_id  NOT IN(0)  AND CM.caixa_turnos_id  = " + ConfigFrenteCaixa.IdCaixaTurnos.ToString();
            }
            else
            {
                DateTime DtInicial = new DateTime();
                // Both masked boxes must hold text that Convert.ToDateTime can parse; a blank or
                // partial mask makes this throw, and no caller here catches it.
                DtInicial = Convert.ToDateTime(txtDataInicial.Text);

                DateTime DtFinal = new DateTime();
                DtFinal = Convert.ToDateTime(txtDataFinal.Text);

                // The yyyy/MM/dd pattern fixes the order of the date parts in the SQL literal,
                // whatever the machine's display culture.
                String DtIni = String.Format("{0:yyyy/MM/dd}", DtInicial);
                String DtFim = String.Format("{0:yyyy/MM/dd}", DtFinal);

                // In this mode the query filters by company, terminal and configured NFC-e series,
                // by emission dates between the two boxes (inclusive), and by emission not later
                // than the server's current date.
                strSQL = "SELECT NS.nf_saida_id , ns.numero_nota ,  ns.serie ,  P.nome_pessoa , NS.valor_nf , NS.status_sefaz , SS.motivo , NS.chavenfe ,         NS.recibo_sefaz , NS.protocolo_sefaz  , c.estado  , NFX.xml_retorno, NS.data_saida FROM nf_saida NS (NOLOCK)       INNER JOIN pessoa P (NOLOCK) ON (P.pessoa_id = NS.pessoa_id)                             INNER JOIN pessoa_endereco  PE  (NOLOCK)  ON (PE.pessoa_id = P.pessoa_id)               INNER JOIN cidade C (NOLOCK) ON (C.cod_cidade = PE.codibge)                              INNER JOIN status_sefaz SS (NOLOCK) ON (ss.status_id = NS.status_sefaz) "  +
                          "INNER JOIN nf_saida_xml NFX (NOLOCK) ON (NFX.nf_saida_id = NS.nf_saida_id)   WHERE NS.modelo IN ('65','59') " +
                          "AND NS.data_emissao <= CONVERT(DATE,GETDATE()) " +
                          "and  NS.empresa_id = " + UteisEmpresa.IdEmpresa + " and NS.terminal_id = " + ConfigFrenteCaixa.IdTerminal + " and NS.serie = " + ConfigFrenteCaixa.SerieNfce + " AND  NS.data_emissao BETWEEN '" + DtIni + "' AND '" + DtFim + "'";
            }

            // The filter is added only when the number box is not empty and the argument parses as
            // an integer. For example "123" appends AND NS.numero_nota = 123, while "12a" adds
            // nothing and the full list is shown.
            if (txtNumNota.Text != "")
            {
                int numeroNota;
                if (int.TryParse(NumNota, out numeroNota))
                {
                    strSQL = strSQL + " AND NS.numero_nota  = " + numeroNota.ToString();
                }
            }

            // Sorting by descending id puts the most recently created notes at the top of the
            // grid.
            strSQL = strSQL + "  ORDER BY NS.nf_saida_id DESC  ";
            // The column layout must be applied after binding, because the grid's columns are
            // generated from the returned table.
            gridNfEC.DataSource = UteisForms.getDataTable(strSQL);
            formataNfe();
        }

        /// <summary>
        /// Describes the 13 grid columns in the same order as the SELECT list, then hands them to
        /// UteisForms.formataGrade1. Flags are "x" or empty strings; the id, series, XML and date
        /// entries carry "x" in InvisivelColuna.
        /// </summary>
        private void formataNfe()
        {
            // al_colunas is a field that survives between refreshes, so without this Clear every
            // reload would append another 13 entries.
            al_colunas.Clear();

            // Matches nf_saida_id, cell 0, which carregaCancelamento copies into txtCodigo and
            // every later step uses as the note id.
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Código";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            this.al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Nº Nota";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            this.al_colunas.Add(formataColunaDataGrid);

            // Matches the serie column, cell 2. It is flagged hidden here, but carregaCancelamento
            // still reads it.
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Série";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            this.al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Nome";
            formataColunaDataGrid.TamanhoColuna = "200";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            this.al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Total Nf.";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            this.al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Status Sefaz";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            this.al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Motivo Sefaz";
            formataColunaDataGrid.TamanhoColuna = "200";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            this.al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Chave";
            formataColunaDataGrid.TamanhoColuna = "400";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            this.al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Recibo";
            formataColunaDataGrid.TamanhoColuna = "200";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            this.al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Protocolo";
            formataColunaDataGrid.TamanhoColuna = "200";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            this.al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "UF";
            formataColunaDataGrid.TamanhoColuna = "50";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            this.al_colunas.Add(formataColunaDataGrid);

            // Matches xml_retorno, cell 11, which carregaCancelamento keeps as the authorized XML
            // passed on to the cancellation request.
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "XML";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            this.al_colunas.Add(formataColunaDataGrid);

            // Matches data_saida, the thirteenth and last selected column, cell 12.
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "data_saida";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            this.al_colunas.Add(formataColunaDataGrid);

            // Applies the list to gridNfEC; the list order must stay in step with the SELECT
            // column order.
            UteisForms.formataGrade1(this.gridNfEC, this.al_colunas);
        }

        /// <summary>
        /// Seeds both period boxes with the server date, loads the list and puts focus on the note
        /// number box.
        /// </summary>
        private void FrmCancelamentoNfec_Load(object sender, EventArgs e)
        {
            // The full date-time string is assigned to a box with mask 00/00/0000, so the mask
            // keeps only the characters that fit it.
            txtDataInicial.Text = UteisForms.DataServidor().ToString();
            txtDataFinal.Text = UteisForms.DataServidor().ToString();
            
            // An empty argument skips the number filter, so the query returns the whole list for
            // the current turn or period.
            autorizadas("");
            txtNumNota.Focus();
        }

        /// <summary>
        /// Enter reloads the list filtered by the typed number and moves focus to the grid, where
        /// Enter or a double-click picks a row.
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
        /// KeyPreview is set on the form, so this handler sees every key before the focused
        /// control. It is also wired to the time-zone combo box.
        /// </summary>
        private void FrmCancelamentoNfec_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter moves focus to the next control and Shift+Enter to the previous one. The
                // control's own KeyDown handler still runs, which is how Enter in txtMotivo and
                // txtNumNota also triggers their actions.
                this.SelectNextControl((Control)this.ActiveControl, !e.Shift, true, true, true);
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
        /// Enter on a grid with at least one row loads the current row into the cancellation fields
        /// and moves focus to the reason box.
        /// </summary>
        private void gridNfEC_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter && gridNfEC.RowCount > 0)
            {
                carregaCancelamento();
                txtMotivo.Focus();
            }
        }

        /// <summary>
        /// Copies the current grid row into the fields and hidden labels that cancelarNFEC,
        /// estornaLancamentos and the printed receipt read. Requires a current row, which both
        /// callers check by testing RowCount &gt; 0.
        /// </summary>
        private void carregaCancelamento()
        {
            // Cell indexes follow the SELECT order: 1 number, 2 series, 4 value, 5 status, 7
            // access key, 9 protocol, 11 XML, 12 exit date and 0 id. ToString on these values
            // assumes every one of them is non-null.
            txtNumeroNFCe.Text = gridNfEC.CurrentRow.Cells[1].Value.ToString();
            txtSerie.Text = gridNfEC.CurrentRow.Cells[2].Value.ToString();
            txtValorNFCe.Text = gridNfEC.CurrentRow.Cells[4].Value.ToString();
            txtStatusSefaz.Text = gridNfEC.CurrentRow.Cells[5].Value.ToString();
            txtChaveCancelamento.Text = gridNfEC.CurrentRow.Cells[7].Value.ToString();
            txtProtocolo.Text = gridNfEC.CurrentRow.Cells[9].Value.ToString();
            // Kept in a field because the NFC-e cancel call in cancelarNFEC needs the authorized
            // XML, which is not shown in any control.
            _xmlAutorizado = gridNfEC.CurrentRow.Cells[11].Value.ToString();
            _data_saida = gridNfEC.CurrentRow.Cells[12].Value.ToString();

            // Pre-fills the reason with the configured default, so confirming works without typing
            // as long as that setting is not empty.
            txtMotivo.Text = ConfiguracaoSistema.MotivoCancelamentoNFCE;
            txtCodigo.Text = gridNfEC.CurrentRow.Cells[0].Value.ToString();

            // Joins the first 10 characters of the server date text, a "T", the first 8 characters
            // of the server time text and a fixed "-03:00" offset.
            String datacanc = String.Format("{0:yyyy-MM-dd}", UteisForms.DataServidor().ToString().Substring(0, 10)) + "T" + UteisForms.HoraServidor().ToString().Substring(0, 8) + "-03:00";
            txtDataHoraCancelamento.Text = datacanc;
            // Index 1 is the second designer item, "-03:00", which matches the offset used just
            // above.
            txtFusoCancelamento.SelectedIndex = 1;
        }

        /// <summary>
        /// Enter in the reason box confirms the cancellation, after the form-level handler has
        /// already moved focus on.
        /// </summary>
        private void txtMotivo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                botaoConfirma.PerformClick();
            }
        }

        /// <summary>
        /// Runs a cancellation for the note loaded by carregaCancelamento, with idSupervisor
        /// recorded in the audit entry. Status "0" and "1" notes go through number voiding, while
        /// status "100" notes go through NFC-e or SAT cancellation depending on the terminal type.
        /// Any other status does nothing, with no message.
        /// </summary>
        private void cancelarNFEC(int idSupervisor)
        {
            bool _efetivado = false;
            String XmlAutorizado = "";

            // Nothing happens unless the operator answers Yes.
            if (MessageBox.Show("Deseja cancelar esta NF-e " + txtNumeroNFCe.Text + "? ", "Diamante Retaguarda", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Reasons are required for every accepted status. The access key (and, except on
                // terminal type 5, the protocol) is required only for status "100".
                if (txtStatusSefaz.Text == "100" || txtStatusSefaz.Text == "0" || txtStatusSefaz.Text == "1")
                {
                    if (txtMotivo.Text == "")
                    {
                        MessageBox.Show("Campo Justificativa obrigatório", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }


                    // Only status "100" sends a cancel request quoting the access key, so that is
                    // the only branch that checks the key here.
                    if (txtStatusSefaz.Text == "100")
                    {
                        if (txtChaveCancelamento.Text == "")
                        {
                            MessageBox.Show("Campo Chave obrigatório", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return;
                        }

                        // Terminal type 5 takes the SAT branch below, whose cancel call takes only
                        // the key, so it needs no protocol.
                        if (ConfigFrenteCaixa.TipoTerminal != 5)
                        {
                            if (txtProtocolo.Text == "")
                            {
                                MessageBox.Show("Campo Protocoloc obrigatório", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                return;
                            }
                        }
                    }

                    try
                    {
                        //Btermos a conexao com o Banco de dados
                        conexaoSQL = new ConexaoSql();
                        // conn and tran are fields, so every helper called inside this block
                        // writes through this one connection and transaction. The connection is
                        // disposed when the block ends, even on an early return.
                        using (conn = conexaoSQL.Open())
                        {
                            //Instancia o objeto da classe nota fiscal produtoDAO
                            rmCaixaMovimentoDAO = new CaixaMovimentoDAO(conn);
                            // Each DAO field is rebuilt on the new connection for each
                            // cancellation; estornaLancamentos and its helpers depend on these
                            // exact instances.
                            rmCaixaFormaPagamentosDAO = new CaixaFormaPagamentosDAO(conn);
                            rmVendaCartaoDAO = new VendaCartaoDAO(conn);
                            rmContaMovimentacaoDAO = new ContaMovimentacaoDAO(conn);
                            rmContaPagarReceberDAO = new ContaPagarReceberDAO(conn);

                            // Stock helper bound to conn; atualizaEstoque calls it with tran.
                            rmUteisEstoque = new UteisEstoque(conn);

                            rmNfSaidaPagamentoDAO = new NfSaidaPagamentoDAO(conn);
                            rmNfSaidaItensProducaoDAO = new NfSaidaItensProducaoDAO(conn);
                            // Used by GravaCancelamento when the connection type is not 2, to
                            // insert within tran.
                            rmCaixaTurnosCancelamentoNfceAbertaDAO = new CaixaTurnosCancelamentoNfceAbertaDAO(conn);

                            //auditoria
                            rmAuditoriaDAO = new AuditoriaDAO(conn);

                            //Nova Instância do Nota Fiscal
                            rmNfSaidaDAO = new NfSaidaDAO(conn);
                            rmFormaPagamentoDAO = new FormaPagamentoDAO(conn);


                            rmGradeMovimentoDAO = new GradeMovimentoDAO(conn);

                            // Backs the Excluir... helpers that estornaLancamentos calls; all of
                            // them need these instances to exist before it runs.
                            rmSNGPC_MovimentoDAO = new SNGPC_MovimentoDAO(conn);
                            rmPessoa_ValeCreditoDAO = new Pessoa_ValeCreditoDAO(conn);
                            rmPessoaCartaoFidelidadeDAO = new PessoaCartaoFidelidadeDAO(conn);
                            rmScanTechPromocaoDAO = new ScanTechPromocaoDAO(conn);
                            rmProdutoValidadeDAO = new ProdutoValidadeDAO(conn);

                            //Abrimos uma transação
                            tran = conn.BeginTransaction();

                            String StrProtocolo = "";
                            String StrMotivo = "";
                            // Status value to store on the note. It stays 101 in the "100" branch
                            // and is set to 3 in the "0"/"1" branch.
                            int _status_passo = 101;
                            // The wait cursor is reset before each message box or return below, so
                            // the user is not left with a busy pointer.
                            Cursor = Cursors.WaitCursor;

                            // Status "0" or "1" means the note has no authorized protocol, so its
                            // number is voided instead of being cancelled.
                            if (txtStatusSefaz.Text == "0" || txtStatusSefaz.Text == "1")
                            {
                                // Series below 300 go through the voiding request; higher series
                                // skip it and are treated as if the request had returned "102".
                                if (Convert.ToInt32(txtSerie.Text) < 300)
                                {
                                    _status_passo = 3;
                                    // The voiding year comes from the local clock, not the server
                                    // date used elsewhere in this form.
                                    int _ano = DateTime.Now.Year;
                                    // The same number is passed as both the start and the end of
                                    // the range, so exactly one number is voided under model "65".
                                    StrProtocolo = new UteisNFeAcbr().InutilizarNfe(txtMotivo.Text, _ano.ToString(), txtSerie.Text, txtNumeroNFCe.Text, txtNumeroNFCe.Text, "65");
                                    // A "563" return is treated the same as "102".
                                    if (StrProtocolo == "563") { StrProtocolo = "102"; }

                                    // Any other return code stops here before any local change is
                                    // made; the uncommitted transaction ends with the connection.
                                    if (StrProtocolo != "102")
                                    {
                                        Cursor = Cursors.Default;
                                        MessageBox.Show("Erro :  " + StrProtocolo + "\n" + StrMotivo, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                        return;
                                    }
                                }
                                else
                                {
                                    // For series of 300 and above, no request is sent.
                                    StrProtocolo = "102";
                                    _status_passo = 3;
                                }

                                // In this branch _status_passo is already 3, so both arms write
                                // status 3.
                                if (Convert.ToInt32(txtSerie.Text) < 300)
                                {
                                    AtualizaStatusSefaz(Convert.ToInt32(txtCodigo.Text), _status_passo);
                                }
                                else
                                {
                                    AtualizaStatusSefaz(Convert.ToInt32(txtCodigo.Text), 3);
                                }

                                // Number and series are read again from the grid's current row, so
                                // the grid must not be refreshed or moved between loading and
                                // confirming.
                                GeraCancelamento(Convert.ToInt32(txtCodigo.Text), Convert.ToInt32(gridNfEC.CurrentRow.Cells[1].Value.ToString()), gridNfEC.CurrentRow.Cells[2].Value.ToString());

                                MessageBox.Show(StrProtocolo + " - " + StrMotivo.ToUpper(), "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                                // Any exception in the reversal makes it return false; rolling
                                // back then undoes every write made through tran.
                                if (estornaLancamentos(XmlAutorizado, idSupervisor) == false)
                                {
                                    //desfazemos  início
                                    tran.Rollback();
                                    Cursor = Cursors.Default;
                                    MessageBox.Show("Ocorreu um ao tentar Gravar o Cancelamento no Banco de Dados! ", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                    return;
                                }
                                else
                                {
                                    // Only a commit sets _efetivado, which gates the
                                    // local-database mirror after the connection closes.
                                    tran.Commit();
                                    _efetivado = true;
                                }

                                // The integration call runs only after the commit, and only when
                                // its token is neither empty nor null; its own errors are logged
                                // and do not undo the cancellation.
                                if (ConfiguracaoSistema.token_integracao_pdv_mercafacil != "" &&
                                ConfiguracaoSistema.token_integracao_pdv_mercafacil != null)
                                {
                                    // The coupon id is the server date as AAAAMMDD, then the
                                    // configured model, the series and the note id, all joined as
                                    // text without separators.
                                    String idcupom = UteisForms.formataDataAAAAMMDD(Convert.ToDateTime(UteisForms.DataServidor()).ToShortDateString()) + ConfigFrenteCaixa.ModeloNota + txtSerie.Text + txtCodigo.Text;
                                    TransacaoMercaFacilCancelarCupom(idcupom);
                                }

                                // A second integration, keyed by the same coupon id, runs when its
                                // token is not empty.
                                if (ConfiguracaoSistema.token_cresce_vendas != "")
                                {
                                    String idcupom = UteisForms.formataDataAAAAMMDD(Convert.ToDateTime(UteisForms.DataServidor()).ToShortDateString()) + ConfigFrenteCaixa.ModeloNota + txtSerie.Text + txtCodigo.Text;
                                    CancelaCresceVendas(idcupom);
                                }

                                MessageBox.Show("Operação realizada com sucesso! ", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                                // The page counter is reset before printing the voiding receipt;
                                // this branch is the only one that prints.
                                paginaAtual = 1;
                                ImprimeCancelamento();
                                Cursor = Cursors.Default;


                            }
                            else if (txtStatusSefaz.Text == "100")
                            {
                                // Terminal types 0 and 1 cancel an NFC-e through the transmission
                                // library; type 5 goes to the SAT branch below.
                                if (ConfigFrenteCaixa.TipoTerminal == 1 || ConfigFrenteCaixa.TipoTerminal == 0)
                                {
                                    // The live status is checked first; a note that is already
                                    // cancelled, an empty key or a failed query stops here with a
                                    // rollback.
                                    if (ConsultarNfe(txtChaveCancelamento.Text) == false)
                                    {
                                        Cursor = Cursors.Default;
                                        tran.Rollback();
                                        return;
                                    }

                                    // Sends the key, reason, company CNPJ and the authorized XML
                                    // from the grid under model "65"; a null result skips every
                                    // local step and shows no message.
                                    String cancelamento = new TransmissaoACBr().CancelarNFe(txtChaveCancelamento.Text, txtMotivo.Text, UteisEmpresa.Cnpj, _xmlAutorizado, "65") ;

                                    if (cancelamento != null)
                                    {
                                        if (Convert.ToInt32(txtSerie.Text) < 300)
                                        {
                                            // Here _status_passo is still 101, so series below 300
                                            // are stored with 101 and the others with 3.
                                            AtualizaStatusSefaz(Convert.ToInt32(txtCodigo.Text), _status_passo);
                                        }
                                        else
                                        {
                                            AtualizaStatusSefaz(Convert.ToInt32(txtCodigo.Text), 3);
                                        }

                                        GeraCancelamento(Convert.ToInt32(txtCodigo.Text), Convert.ToInt32(gridNfEC.CurrentRow.Cells[1].Value.ToString()), gridNfEC.CurrentRow.Cells[2].Value.ToString());

                                        // The returned event XML is read from a static property of
                                        // the transmission class, filled by the CancelarNFe call
                                        // just made.
                                        XmlAutorizado = TransmissaoACBr.XMLAutorizado;

                                        if (XmlAutorizado != "")
                                        {
                                            // A non-empty XML is also written to the temp folder
                                            // under the access key's name before being saved on
                                            // the note by the reversal.
                                            UteisForms.ArqXmlTemp(PastaTempXml + "\\" + txtChaveCancelamento.Text + "-caneve.xml", XmlAutorizado);
                                        }

                                        // On failure this path rolls back but leaves the wait
                                        // cursor set.
                                        if (estornaLancamentos(XmlAutorizado, idSupervisor) == false)
                                        {
                                            tran.Rollback();
                                            MessageBox.Show("Ocorreu um ao tentar Gravar o Cancelamento no Banco de Dados! ", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                            return;
                                        }
                                        else
                                        {
                                            tran.Commit();
                                            _efetivado = true;

                                            if (ConfiguracaoSistema.token_integracao_pdv_mercafacil != "" &&
                                                    ConfiguracaoSistema.token_integracao_pdv_mercafacil != null)
                                            {
                                                // The access code is id, number, series and "65"
                                                // joined as text. For example id "1234", number
                                                // "567" and series "1" give "1234567165".
                                                String codAcesso = txtCodigo.Text + txtNumeroNFCe.Text + txtSerie.Text + "65";
                                                TransacaoMercaFacilCancelarCupom(codAcesso);
                                            }
                                        }

                                        MessageBox.Show("Operação realizada com sucesso! ", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                        StrProtocolo = "135";

                                        Cursor = Cursors.Default;
                                    }
                                }
                                else if (ConfigFrenteCaixa.TipoTerminal == 5)
                                {
                                    // The SAT cancel call takes only the access key; a false
                                    // result skips every local step silently.
                                    if (new TransmissaoACBr().CancelarSAT(txtChaveCancelamento.Text))
                                    {
                                        if (Convert.ToInt32(txtSerie.Text) < 300)
                                        {
                                            AtualizaStatusSefaz(Convert.ToInt32(txtCodigo.Text), _status_passo);
                                        }
                                        else
                                        {
                                            AtualizaStatusSefaz(Convert.ToInt32(txtCodigo.Text), 3);
                                        }

                                        GeraCancelamento(Convert.ToInt32(txtCodigo.Text), Convert.ToInt32(gridNfEC.CurrentRow.Cells[1].Value.ToString()), gridNfEC.CurrentRow.Cells[2].Value.ToString());

                                        // Same as the NFC-e path, except that no temp file is
                                        // written here.
                                        XmlAutorizado = TransmissaoACBr.XMLAutorizado;

                                        if (estornaLancamentos(XmlAutorizado, idSupervisor) == false)
                                        {
                                            tran.Rollback();
                                            MessageBox.Show("Ocorreu um ao tentar Gravar o Cancelamento no Banco de Dados! ", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                            return;
                                        }

                                        // Committed before the integration call, so a failure
                                        // there cannot undo the cancellation.
                                        tran.Commit();

                                        if (ConfiguracaoSistema.token_integracao_pdv_mercafacil != "" &&
                                                ConfiguracaoSistema.token_integracao_pdv_mercafacil != null)
                                        {
                                            // Same composition as the NFC-e code, ending in "59"
                                            // instead of "65".
                                            String codAcesso = txtCodigo.Text + txtNumeroNFCe.Text + txtSerie.Text + "59";
                                            TransacaoMercaFacilCancelarCupom(codAcesso);
                                        }

                                        StrProtocolo = "135";
                                        _efetivado = true;
                                        MessageBox.Show("Operação realizada com sucesso! ", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                        Cursor = Cursors.Default;
                                    }
                                }
                            }
                        } //Fechamos a conexao

                        // After the main connection is closed, the reversal is repeated on the
                        // second database when local DB support is enabled; it runs only when a
                        // commit happened.
                        if (_efetivado == true && ConfigFrenteCaixa.HabilitarLocalDB == "S")
                        {
                            estornaLancamentos_localdb(XmlAutorizado);
                        }

                        // Reached after each path that did not return early, including a "100"
                        // call that returned null; it clears the inputs and reloads the list.
                        LimpaDados();

                    }
                    catch (Exception ex)
                    {
                        // Errors raised outside the helpers that handle their own, such as a
                        // failed integer conversion, land here as a plain message.
                        MessageBox.Show(ex.Message);
                        Cursor = Cursors.Default;
                    }
                }
            }
        }

        /// <summary>
        /// Cancels the coupon on the external purchase service configured by the cresce_vendas
        /// settings. Failures are logged and never rethrown, so they do not affect the already
        /// committed cancellation.
        /// </summary>
        private void CancelaCresceVendas(string IdCupom)
        {
            try
            {
                CRESCEVENDAS.CresceVendasClient crBoas = new CRESCEVENDAS.CresceVendasClient(ConfiguracaoSistema.email_cresce_vendas, ConfiguracaoSistema.token_cresce_vendas, ConfiguracaoSistema.url_base_cresce_vendas);

                var resultado =
                    crBoas.compras.CancelarCompra(IdCupom);

                // Only an HTTP 200 response is logged as success; any other code is ignored
                // without a log entry.
                if (resultado.Code == HttpStatusCode.OK)
                {
                    UteisForms.ArquivoLog(ArquivoMensagem, "FinalizarVendaCresceVendas - Venda cancelada - cupom = " + IdCupom);
                }
            }
            catch (Exception ex)
            {
                // Errors go to the day's log file named by ArquivoMensagem.
                UteisForms.ArquivoLog(ArquivoMensagem, "FinalizarVendaCresceVendas - Erro = " + ex.Message);
            }
        }

        /// <summary>
        /// Sends the coupon cancel to the PDV integration client built from the configured token
        /// and URL. Errors are logged, not rethrown.
        /// </summary>
        private void TransacaoMercaFacilCancelarCupom(string idCupom)
        {
            try
            {
                BLL.MercaFacilBLL mfBll = new BLL.MercaFacilBLL();
                SolveVio.SolveVioClient mfClient = new SolveVio.SolveVioClient(ConfiguracaoSistema.token_integracao_pdv_mercafacil, ConfiguracaoSistema.url_mercafacil_pdv);

                // When this call throws, the clearing below is skipped, so the stored transaction
                // id is left as it was.
                mfClient.dadosErp.CancelarCupom(idCupom);

                // Clears the integration transaction id held in the shared terminal configuration
                // once the cancel call returns.
                ConfigFrenteCaixa.TransacaoId_MercaFacilPdv = "";
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(ArquivoMensagem, "TransacaoMercaFacilConfirmar - Erro = " + ex.Message);
            }
        }

        private void GeraRegistroSped()
        {
            //Apaga Registro
            ApagaRegistroSped("F");
            //Criar Registro
            UteisSped.GeraBlocoC100SpedFiscal(Convert.ToInt32(txtCodigo.Text), "S");

            //Apaga Registro
            ApagaRegistroSped("P");
            //Criar Registro
            UteisSped.GeraBlocoC100SpedPisCofins(Convert.ToInt32(txtCodigo.Text), "S");
        }

        private void ApagaRegistroSped(String Tipo)
        {
            try
            {
                //Btermos a conexao com o Banco de dados
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    RegistroSpedDAO rmRegistroSped = new RegistroSpedDAO(conn);
                    RegistroSped rmRegistro = new RegistroSped();

                    rmRegistro.id_nota = Convert.ToInt32(txtCodigo.Text);
                    rmRegistro.tipo = "S";
                    rmRegistro.tipo_sped = Tipo;

                    rmRegistroSped.ExcluirRegistro(rmRegistro);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Writes one record per item of the note into the table of items cancelled in the open
        /// turn, with quantity and total value. The items are read on a separate connection, so
        /// that read is outside tran.
        /// </summary>
        private void GeraCancelamento(int IdNfSaida, int Numero_nota, String serie)
        {
            try
            {
                ConexaoSql conexaoSQL = new ConexaoSql();
                using (SqlConnection conn = conexaoSQL.Open())
                {
                    NfSaidaItensDAO rmNf_Itens = new NfSaidaItensDAO(conn);

                    // The filter is passed as raw WHERE text built from the numeric id.
                    foreach (NfSaidaItens rmItem in rmNf_Itens.TodosRegistros(" WHERE NS.nf_saida_id = " + IdNfSaida.ToString()))
                    {
                        CaixaTurnosCancelamentoNfceAberta rmCaTurn = new CaixaTurnosCancelamentoNfceAberta();
                        rmCaTurn.produto_id = rmItem.produto_id;
                        rmCaTurn.quantidade = rmItem.quantidade;
                        rmCaTurn.valor = rmItem.valor_total;
                        rmCaTurn.operador_id = ConfigFrenteCaixa.IdOperador;
                        // Both operator and supervisor are set to the logged-in operator, whatever
                        // supervisor authorized the cancellation.
                        rmCaTurn.supervisor_id = ConfigFrenteCaixa.IdOperador;
                        rmCaTurn.tipo = "N";
                        rmCaTurn.caixa_turnos_id = ConfigFrenteCaixa.IdCaixaTurnos;
                        rmCaTurn.data_hora_cancelamento = UteisForms.DataServidor();
                        rmCaTurn.numero_nota = Numero_nota;
                        rmCaTurn.serie = serie;

                        // Each record is written on its own; a failing insert shows a message and
                        // the loop continues with the next item.
                        GravaCancelamento(rmCaTurn);
                    }
                    conexaoSQL.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erro :  " + ex.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Inserts one cancelled-item record, either on a second database or inside the shared
        /// transaction, chosen by ConfigFrenteCaixa.Tipo_ConexaoBanco.
        /// </summary>
        private void GravaCancelamento(CaixaTurnosCancelamentoNfceAberta rm)
        {
            try
            {
                if (ConfigFrenteCaixa.Tipo_ConexaoBanco == 2)
                {
                    // The static ConexaoSql.SetarConexao value is switched to "2" around this
                    // insert and set back to "1" both here and in the catch, so it is left at "1"
                    // whichever way the block ends.
                    ConexaoSql.SetarConexao = "2";
                    ConexaoSql conexaoSQL = new ConexaoSql();
                    using (SqlConnection conn = conexaoSQL.Open())
                    {
                        CaixaTurnosCancelamentoNfceAbertaDAO rmCaTurn = new CaixaTurnosCancelamentoNfceAbertaDAO(conn);

                        // No transaction is passed, so on this database the record is kept even if
                        // the main transaction later rolls back.
                        rmCaTurn.InserirRegistro(rm, null);
                    }
                    conexaoSQL.Close();
                    ConexaoSql.SetarConexao = "1";
                }
                else
                {
                    // Requires cancelarNFEC to have created this DAO and tran; the record is
                    // committed or rolled back with the rest of the cancellation.
                    rmCaixaTurnosCancelamentoNfceAbertaDAO.InserirRegistro(rm, tran);
                }

            }
            catch (Exception ex)
            {
                // Restores the setting after a failure so later connections do not stay on "2".
                ConexaoSql.SetarConexao = "1";
                MessageBox.Show(" Erro :: " + ex.Message);
            }
        }

        /// <summary>
        /// Repeats the payment and account reversal on the database selected by
        /// ConexaoSql.SetarConexao = "2", finding the note there by number and series. It reuses
        /// the shared conn, tran and DAO fields, replacing the ones left by the main cancellation.
        /// Returns false on any exception, after restoring the setting to "1".
        /// </summary>
        private Boolean estornaLancamentos_localdb(String XmlAutorizado)
        {
            Boolean retorno = true;
            try
            {
                NfSaida rmNotaFiscal = new NfSaida();
                rmNotaFiscal.numero_nota = Convert.ToInt32(txtNumeroNFCe.Text);
                rmNotaFiscal.serie = txtSerie.Text;

                int IdNFSaida = 0;
                // Set before the lookup and the connection below so that both reach the "2"
                // database; it stays set until the commit or the catch.
                ConexaoSql.SetarConexao = "2";
                // The lookup uses model "65" with the number and series from the hidden labels.
                // When no note is found, IdNFSaida stays 0 and the reversal steps below run with
                // id 0.
                NfSaida objResult = LocalizaNota(rmNotaFiscal);

                if (objResult != null)
                {
                    IdNFSaida = objResult.nf_saida_id;
                }

                //Btermos a conexao com o Banco de dados
                conexaoSQL = new ConexaoSql();
                // Reassigns the shared conn; the transaction begun on it is the one
                // AtualizaStatusSefaz picks up through the tran field.
                using (conn = conexaoSQL.Open())
                {
                    //Instancia o objeto da classe nota fiscal produtoDAO
                    rmCaixaMovimentoDAO = new CaixaMovimentoDAO(conn);
                    rmCaixaFormaPagamentosDAO = new CaixaFormaPagamentosDAO(conn);
                    rmVendaCartaoDAO = new VendaCartaoDAO(conn);
                    rmContaMovimentacaoDAO = new ContaMovimentacaoDAO(conn);
                    rmContaPagarReceberDAO = new ContaPagarReceberDAO(conn);
                    rmNfSaidaPagamentoDAO = new NfSaidaPagamentoDAO(conn);
                    //Nova Instância do Nota Fiscal
                    rmNfSaidaDAO = new NfSaidaDAO(conn);
                    rmFormaPagamentoDAO = new FormaPagamentoDAO(conn);

                    //Abrimos uma transação
                    tran = conn.BeginTransaction();

                    //Gravamos um Caixa Movimento
                    gravaCaixaMovimento();


                    //Excluimos os Movimentos no Caixa
                    apagaCaixaFormaPagamentos(Convert.ToInt32(IdNFSaida));

                    //Excluimos 
                    apagaVendaCartao(Convert.ToInt32(IdNFSaida));

                    //Excluimos
                    apagaContaMovimentacao(Convert.ToInt32(IdNFSaida));

                    //Excluimos 
                    apagaContasReceber(Convert.ToInt32(IdNFSaida));

                    // The cancellation XML is saved only when one was returned; the voiding path
                    // passes an empty string.
                    if (XmlAutorizado != "")
                    {
                        rmNfSaidaDAO.AtualizarXmlCancelado(IdNFSaida, XmlAutorizado, tran);
                    }

                    // tran is non-null at this point, so the status update runs inside this
                    // transaction with the DAO bound to this connection.
                    AtualizaStatusSefaz(Convert.ToInt32(IdNFSaida), 3);

                    //Ok Gravamos na tabela
                    tran.Commit();
                    // The setting is restored only after the commit succeeds; on failure the catch
                    // restores it instead.
                    ConexaoSql.SetarConexao = "1";

                    MessageBox.Show("Operação realizada com sucesso - Banco Local! ", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a failed lookup, shows the message and makes the method
                // return false.
                ConexaoSql.SetarConexao = "1";
                MessageBox.Show(" Erro :: " + ex.Message);
                retorno = false;
            }
            return retorno;
        }

        /// <summary>
        /// Undoes the sale's effects inside tran: cash movement, payments, card sales, account
        /// movements, receivables, stock, grade, controlled-drug, credit voucher, loyalty and
        /// expiry records, followed by an audit entry and the cancellation XML. Every step uses the
        /// note id from txtCodigo. Returns false when any step throws, so the caller rolls back.
        /// </summary>
        private Boolean estornaLancamentos(String XmlAutorizado, int idSupervisor)
        {
            Boolean retorno = true;
            try
            {
                // Must run first: gravaCaixaMovimento, acertaEstoque and the audit text all read
                // the rmNotaFiscal that this call loads.
                carregaNotaFiscal(Convert.ToInt32(txtCodigo.Text));

                // The negative cash movement is written only for connection type 1; other types
                // skip it.
                if (ConfigFrenteCaixa.Tipo_ConexaoBanco == 1)
                {
                    //Gravamos um Caixa Movimento
                    gravaCaixaMovimento();
                }

                // When a scantech login is configured, the note's send state is set to "N" within
                // tran.
                if (ConfiguracaoSistema.scantech_login != "")
                {
                    atualizarScanTechEstadoEnvio(Convert.ToInt32(txtCodigo.Text));
                }

                //Excluimos os Movimentos no Caixa
                apagaCaixaFormaPagamentos(Convert.ToInt32(txtCodigo.Text));

                //Excluimos 
                apagaVendaCartao(Convert.ToInt32(txtCodigo.Text));

                //Excluimos
                apagaContaMovimentacao(Convert.ToInt32(txtCodigo.Text));

                //Excluimos 
                apagaContasReceber(Convert.ToInt32(txtCodigo.Text));

                //Estornamos os itens no estoque
                acertaEstoque(12, Convert.ToInt32(txtCodigo.Text));

                //Apaga Grade
                ExcluirProdutoGrade(Convert.ToInt32(txtCodigo.Text));

                //Excluir Produto SNGPc
                ExcluirSNGPCMovimento(Convert.ToInt32(txtCodigo.Text));

                //Excluir Produto Vale Credito
                ExcluirValeCredito(Convert.ToInt32(txtCodigo.Text));

                // This and the next call rethrow their errors, which sends control to the catch
                // below and makes the method return false.
                ExcluirCartaoFidelidade(Convert.ToInt32(txtCodigo.Text));

                ExcluirProdutoValidade(Convert.ToInt32(txtCodigo.Text));

                // Audit text such as "IdNota: 1234 - Nota : 567 - Total: 50,00", with the total in
                // the machine's number format.
                String Estorno = "IdNota: " + txtCodigo.Text + " - Nota : " + rmNotaFiscal.numero_nota.ToString() + " - Total: " + rmNotaFiscal.valor_nf.ToString();

                // The audit row records the supervisor passed in, not necessarily the logged-in
                // operator.
                auditoria(idSupervisor, "Cancelamento de NFCe", Estorno);

                // An empty XML, as in the voiding path, leaves the stored XML untouched.
                if (XmlAutorizado != "")
                {
                    rmNfSaidaDAO.AtualizarXmlCancelado(Convert.ToInt32(txtCodigo.Text), XmlAutorizado, tran);
                }
            }
            catch (Exception ex)
            {
                // Any exception that reaches here shows its message and returns false; exceptions
                // swallowed inside atualizaEstoque never reach it.
                retorno = false;
                MessageBox.Show(" Erro :: " + ex.Message);
            }
            return retorno;
        }

        /// <summary>
        /// Like the four wrappers below, deletes rows tied to the note within tran and rethrows any
        /// error, so the return value is true whenever the method returns at all.
        /// </summary>
        private Boolean ExcluirCartaoFidelidade(int idNota)
        {
            Boolean retorno = true;
            try
            {
                rmPessoaCartaoFidelidadeDAO.ExcluirRegistro_nf_saida(idNota, tran);
            }
            catch (Exception ex)
            {
                retorno = false;
                throw ex;
            }
            return retorno;
        }

        /// <summary>
        /// Removes expiry-tracking rows of type "S" for the note, inside tran.
        /// </summary>
        private Boolean ExcluirProdutoValidade(int idNota)
        {
            Boolean retorno = true;
            try
            {
                rmProdutoValidadeDAO.ExcluirRegistro(idNota, "S", tran);
            }
            catch (Exception ex)
            {
                retorno = false;
                throw ex;
            }
            return retorno;
        }

        /// <summary>
        /// Removes credit voucher rows linked to the note, inside tran.
        /// </summary>
        private Boolean ExcluirValeCredito(int idNota)
        {
            Boolean retorno = true;
            try
            {
                rmPessoa_ValeCreditoDAO.ExcluirRegistro_nf_saida(idNota, tran);
            }
            catch (Exception ex)
            {
                retorno = false;
                throw ex;
            }
            return retorno;
        }

        /// <summary>
        /// Removes every controlled-drug movement of the note, inside tran.
        /// </summary>
        private Boolean ExcluirSNGPCMovimento(int idNota)
        {
            Boolean retorno = true;
            try
            {
                rmSNGPC_MovimentoDAO.ExcluirRegistroTudoNF(idNota, tran);
            }
            catch (Exception ex)
            {
                retorno = false;
                throw ex;
            }
            return retorno;
        }
        
        /// <summary>
        /// Removes grade movement rows of type "S" for the note, inside tran.
        /// </summary>
        private Boolean ExcluirProdutoGrade(int idNota)
        {
            Boolean retorno = true;
            try
            {
                rmGradeMovimentoDAO.ExcluirRegistro(idNota, "S", tran);
            }
            catch (Exception ex)
            {
                retorno = false;
                throw ex;
            }
            return retorno;
        }

        /// <summary>
        /// Inserts an audit row stamped with the server date and this form's Name; it needs
        /// rmAuditoriaDAO and tran from cancelarNFEC.
        /// </summary>
        private void auditoria(int IdUsuario, String Operacao, string Descricao)
        {
            rmAuditoria = new Auditoria();
            rmAuditoria.usuario_id = IdUsuario;
            rmAuditoria.data_cadastro = UteisForms.DataServidor();
            rmAuditoria.nome_form = Name;
            rmAuditoria.operacao = Operacao;
            rmAuditoria.descricao = Descricao;

            //Gravamos o Registro
            rmAuditoria = rmAuditoriaDAO.InserirRegistro(rmAuditoria, tran);
        }

        private int LocalizaNota(String NumeroNota)
        {
            int IdNFSaida = 0;

            try
            {
                //Btermos a conexao com o Banco de dados
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    NfSaida rmNfOrigem = new NfSaida();

                    //Instancia o objeto da classe nota fiscal produtoDAO
                    NfSaidaDAO produtoDAO = new NfSaidaDAO(conn);

                    rmNfOrigem = produtoDAO.LocalizarNota("65", ConfigFrenteCaixa.SerieNfce, "", NumeroNota, UteisEmpresa.IdEmpresa);

                    if (rmNfOrigem != null)
                    {
                        IdNFSaida = rmNfOrigem.nf_saida_id;
                    }
                }


            }
            catch (Exception)
            {

                return IdNFSaida;
            }

            return IdNFSaida;
        }

        /// <summary>
        /// Reverses stock for each item of the note: items with consolida_estoque "S" get a stock
        /// movement with the given operation and 12 as the reversal id. Every item, consolidated or
        /// not, then has its production inputs reversed. Needs rmNotaFiscal loaded first, for the
        /// history text.
        /// </summary>
        private void acertaEstoque(int Operacao, int IdNFSaida)
        {
            try
            {
                //Btermos a conexao com o Banco de dados
                ConexaoSql conexaoSQL = new ConexaoSql();
                using (SqlConnection conn = conexaoSQL.Open())
                {
                    NfSaidaItensDAO rmNf_Itens = new NfSaidaItensDAO(conn);

                    // Items are read on a new connection with no transaction, so uncommitted
                    // writes made through tran are not part of this read.
                    foreach (NfSaidaItens rmItensNota in rmNf_Itens.TodosRegistros(IdNFSaida, null))
                    {
                        if (rmItensNota.consolida_estoque == "S")
                        {
                            Int32 IdProduto = rmItensNota.produto_id;
                            Int32 IdLocalEstoque = rmItensNota.local_estoque_id;
                            Decimal Quantidade = rmItensNota.quantidade;
                            Decimal PrecoVenda = rmItensNota.preco_venda;
                            Decimal QuantidadeAnterior = 0;
                            String Cfop = rmItensNota.cfop;
                            String Historico = "";
                            Int32 IdNfItens = rmItensNota.nf_saida_itens_id;

                            // Names longer than 20 characters are cut to their first 20; a
                            // 25-character name keeps 20.
                            if (rmNotaFiscal.Pessoa.Length > 20)
                            {
                                Historico = rmNotaFiscal.numero_nota.ToString() + " - Cancelamento NFCE : - " + rmNotaFiscal.Pessoa.Substring(0, 20);
                            }
                            else
                            {
                                Historico = rmNotaFiscal.numero_nota.ToString() + " - Cancelamento NFCE : - " + rmNotaFiscal.Pessoa;
                            }


                            atualizaEstoque(IdProduto, IdLocalEstoque, Quantidade, PrecoVenda, Historico, IdNfItens, QuantidadeAnterior, Operacao,
                                 12, Cfop);
                        }

                        //Estornamos o Produto da Producao
                        ExcluirNfSaidaItensProducao(IdNFSaida, rmItensNota.nf_saida_itens_id);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// For one note item, reverses each production input linked to it: inputs with
        /// consolida_estoque "S" go back to stock with operation 24, zero price and CFOP "1102",
        /// and every linked input row is deleted within tran. Errors are rethrown to the caller.
        /// </summary>
        private Boolean ExcluirNfSaidaItensProducao(Int32 idNota, Int32 idItem)
        {
            Boolean retorno = true;
            try
            {
                ConexaoSql conexaoSQL = new ConexaoSql();
                using (SqlConnection conn = conexaoSQL.Open())
                {
                    NfSaidaItensProducaoDAO rmNSIProducaoDAO = new NfSaidaItensProducaoDAO(conn);

                    // The rows are read on a separate connection, while the deletion below uses
                    // the shared DAO and tran.
                    foreach (NfSaidaItensProducao rmNSIP in rmNSIProducaoDAO.TodosRegistros(" WHERE nf_saida_itens_id   = " + idItem.ToString()))
                    {
                        Int32 IdProduto = rmNSIP.produto_id;
                        Int32 IdLocalEstoque = rmNSIP.local_estoque_Id;
                        Decimal Quantidade = rmNSIP.quantidade;
                        Decimal PrecoVenda = 0;
                        Decimal QuantidadeAnterior = 0;
                        String Cfop = "1102";

                        String Consolida = rmNSIP.consolida_estoque;
                        // History names the note id, the input product and the production row id,
                        // e.g. "Exc. Baixa Insumo: IdNota:1234 ProdutoId - 88 IdItemNota:9".
                        String Historico = "Exc. Baixa Insumo: IdNota:" + idNota.ToString() + " ProdutoId - " + IdProduto.ToString() + " IdItemNota:" + rmNSIP.nf_saida_itens_producao_id.ToString();

                        if (Consolida == "S")
                        {
                            //Estornamos no Estoque
                            atualizaEstoque(IdProduto, IdLocalEstoque, Quantidade, PrecoVenda, Historico, rmNSIP.nf_saida_itens_producao_id, 0, 24,
                            0, Cfop);
                        }

                        //Excluimos o produto da SaidaProducao
                        rmNfSaidaItensProducaoDAO.ExcluirRegistro(rmNSIP, tran);
                        retorno = true;
                    }
                }
            }
            catch (Exception ex)
            {
                retorno = false;
                throw ex;
            }
            return retorno;
        }

        /// <summary>
        /// Builds one stock movement and hands it to rmUteisEstoque inside tran. The note id always
        /// comes from txtCodigo, whatever id the caller passed.
        /// </summary>
        private void atualizaEstoque(Int32 IdProduto, Int32 IdLocalEstoque, Decimal Quantidade
            , Decimal PrecoVenda, String Historico, Int32 IdNfItens, Decimal QuantidadeAnterior, Int32 Operacao,
             Int32 IdOperacaoEstorno, String Cfop)
        {
            try
            {

                rmMovimentaEstoque = new MovimentaEstoque();

                rmMovimentaEstoque.IdEmpresa = UteisEmpresa.IdEmpresa;
                rmMovimentaEstoque.IdLocalEstoque = IdLocalEstoque;
                rmMovimentaEstoque.IdProduto = IdProduto;
                rmMovimentaEstoque.IdOperacaoMovimentaEstoque = Operacao;
                rmMovimentaEstoque.Quantidade = Quantidade;
                rmMovimentaEstoque.PrecoCusto = PrecoVenda;
                rmMovimentaEstoque.Historico = Historico;
                // Every movement from this form is recorded under user id 1.
                rmMovimentaEstoque.IdUsuarioCadastro = 1;
                rmMovimentaEstoque.IdNfItens = IdNfItens;
                rmMovimentaEstoque.QuantidadeAnterior = QuantidadeAnterior;
                //Apenas para estornar nota é necessário informar o id
                rmMovimentaEstoque.IdOperacaoEstorno = IdOperacaoEstorno;
                rmMovimentaEstoque.CFOP = Cfop;
                rmMovimentaEstoque.data_movimento = UteisForms.DataServidor();
                rmMovimentaEstoque.nf_saida_id = Convert.ToInt32(txtCodigo.Text);

                //Chamamos o Estoque
                rmUteisEstoque.atualizaEstoque(rmMovimentaEstoque, tran);

                if (rmMovimentaEstoque.IdOperacaoMovimentaEstoque == 6)
                {
                    MessageBox.Show("Item Excluído com sucesso!", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {

                // Errors are shown and swallowed here, so a failed stock movement does not stop
                // estornaLancamentos or make it return false.
                MessageBox.Show(" Erro :: " + ex.Message);
            }
        }

        /// <summary>
        /// This and the three helpers below each call EstornaLancamento on one DAO within tran and
        /// rethrow any error, so a failure rolls back the whole cancellation.
        /// </summary>
        private void apagaContasReceber(Int32 IdNFSaida)
        {
            try
            {
                rmContaPagarReceberDAO.EstornaLancamento(IdNFSaida, tran);
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Reverses the account movements of the note, inside tran.
        /// </summary>
        private void apagaContaMovimentacao(Int32 IdNFSaida)
        {
            try
            {
                rmContaMovimentacaoDAO.EstornaLancamento(IdNFSaida, tran);
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Reverses the card sales of the note, inside tran.
        /// </summary>
        private void apagaVendaCartao(Int32 IdNFSaida)
        {
            try
            {
                rmVendaCartaoDAO.EstornaLancamento(IdNFSaida, tran);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Reverses the cash payment entries of the note, inside tran.
        /// </summary>
        private void apagaCaixaFormaPagamentos(Int32 IdNFSaida)
        {
            try
            {
                rmCaixaFormaPagamentosDAO.EstornaLancamento(IdNFSaida, tran);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }


        /// <summary>
        /// Loads the note into rmNotaFiscal on a separate connection, outside the transaction.
        /// Errors are rethrown.
        /// </summary>
        private void carregaNotaFiscal(int IdNFSaida)
        {
            try
            {
                //Btermos a conexao com o Banco de dados
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    //Instancia o objeto da classe nota fiscal produtoDAO
                    NfSaidaDAO produtoDAO = new NfSaidaDAO(conn);

                    //Localiza os dados da nota do produto
                    rmNotaFiscal = new NfSaida();
                    // When the lookup finds nothing, rmNotaFiscal takes whatever LocalizarRegistro
                    // returns, and the later reads of its fields depend on that.
                    rmNotaFiscal = produtoDAO.LocalizarRegistro(IdNFSaida, null);
                }
            }
            catch (Exception ex)
            {

                throw ex;
            }

        }

        //Gravamos um Caixa Movimento
        private void gravaCaixaMovimento()
        {
            // Records a cash movement of type 5 for the current turn and operator, equal to the
            // note total with its sign reversed, within tran.
            rmCaixaMovimento = new CaixaMovimento();

            rmCaixaMovimento.IdCaixaTurnos = ConfigFrenteCaixa.IdCaixaTurnos;
            rmCaixaMovimento.IdOperador = ConfigFrenteCaixa.IdOperador;
            // The supervisor is fixed at 1 here, separate from the supervisor written in the audit
            // row.
            rmCaixaMovimento.IdSupervisor = 1;
            rmCaixaMovimento.IdFormaPagamento = 0;
            // The note total with its sign flipped: a 50.00 note records -50.00.
            rmCaixaMovimento.Valor = rmNotaFiscal.valor_nf * -1;
            rmCaixaMovimento.Observacao = "";
            rmCaixaMovimento.Tipo = 5;
            rmCaixaMovimento.numero_nota = rmNotaFiscal.numero_nota;
            rmCaixaMovimento.serie = rmNotaFiscal.serie;
            rmCaixaMovimento.modelo = rmNotaFiscal.modelo;

            // Connection type 1 marks the row as already synchronized "S"; other types mark it
            // "N".
            if (ConfigFrenteCaixa.Tipo_ConexaoBanco == 1)
            {
                rmCaixaMovimento.sincronizado = "S";
            }
            else
            {
                rmCaixaMovimento.sincronizado = "N";
            }


            //Gravamos o Registro
            rmCaixaMovimentoDAO.InserirRegistro(rmCaixaMovimento, tran);
        }

        /// <summary>
        /// Writes a status code on a note. With tran set it uses the shared DAO inside the
        /// transaction; otherwise it opens its own connection and passes the null transaction.
        /// Errors are shown, not rethrown.
        /// </summary>
        private void AtualizaStatusSefaz(Int32 IdNotaFiscal, Int32 StatusSefaz)
        {
            try
            {
                if (tran != null)
                {
                    rmNfSaidaDAO.AtualizaStatusSefaz(IdNotaFiscal, StatusSefaz, tran);

                }
                else
                {
                    //Btermos a conexao com o Banco de dados
                    using (SqlConnection conn = new ConexaoSql().Open())
                    {
                        //Instancia o objeto da classe nota fiscal produtoDAO
                        NfSaidaDAO produtoDAO = new NfSaidaDAO(conn);

                        produtoDAO.AtualizaStatusSefaz(IdNotaFiscal, StatusSefaz, tran);
                    }
                }
            }
            catch (Exception ex)
            {

                MessageBox.Show(" Erro :: " + ex.Message);
            }
        }

        /// <summary>
        /// Clears the input fields and reloads the full list. The hidden labels for number, series,
        /// value and status keep their values until another row is loaded.
        /// </summary>
        private void LimpaDados()
        {
            txtNumNota.Clear();
            txtChaveCancelamento.Clear();
            txtProtocolo.Clear();
            txtMotivo.Clear();
            txtCodigo.Clear();
            txtDataHoraCancelamento.Clear();
            autorizadas("");
        }

        /// <summary>
        /// Enter in the end-date box reloads the list for the entered period, filtered by any
        /// number typed, and moves focus to the grid.
        /// </summary>
        private void txtDataFinal_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                autorizadas(txtNumNota.Text);
                gridNfEC.Focus();
            }
        }

        /// <summary>
        /// Finds a model "65" note by series and number for the given company on whichever database
        /// ConexaoSql currently selects. Returns null when nothing is found or on error.
        /// </summary>
        private NfSaida LocalizaNota(NfSaida obj)
        {
            NfSaida objResult = null;
            try
            {
                //Btermos a conexao com o Banco de dados
                ConexaoSql conexaoSQL = new ConexaoSql();
                using (SqlConnection conn = conexaoSQL.Open())
                {
                    //Instancia o objeto da classe nota fiscal produtoDAO
                    NfSaidaDAO rmNotaFiscalDAO = new NfSaidaDAO(conn);
                    // The number is passed as text and the third argument as an empty string.
                    objResult = rmNotaFiscalDAO.LocalizarNota("65", obj.serie, "", obj.numero_nota.ToString(), UteisEmpresa.IdEmpresa);

                }

                conexaoSQL.Close();


            }
            catch (Exception ex)
            {
                // After an error the setting is restored to the configured connection type before
                // the message is shown.
                if (ConfigFrenteCaixa.Tipo_ConexaoBanco == 1)
                {
                    ConexaoSql.SetarConexao = "1";
                }
                else
                {
                    ConexaoSql.SetarConexao = "2";
                }
                MessageBox.Show("Ocorreu um erro ao atualizar \n" + "Erro:" + ex.Message.ToString(), "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            return objResult;
        }
        
        /// <summary>
        /// Gatekeeper for cancellation: the session and turn must be open and a reason typed, then
        /// the user's access to "Cancelamento de Venda" decides whether to cancel directly or to
        /// ask for a supervisor login.
        /// </summary>
        private void botaoConfirma_Click(object sender, EventArgs e)
        {
            // An id of 0 is treated as a closed session; the hidden id box is cleared so no note
            // stays loaded.
            if (ConfigFrenteCaixa.IdCaixaAberturaFechamento == 0)
            {
                MessageBox.Show("Movimento Fechado.", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                txtCodigo.Clear();
                return;
            }

            // The same check for the cash turn, which GravaCancelamento and the movement rows use.
            if (ConfigFrenteCaixa.IdCaixaTurnos == 0)
            {
                MessageBox.Show("Turno Fechado.", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                txtCodigo.Clear();
                return;
            }

            // Checked here as well as in cancelarNFEC, so an empty reason stops before any login
            // prompt.
            if (txtMotivo.Text == "")
            {
                MessageBox.Show("informe o motivo do cancelamento", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            PermissaoNFEC obj = new PermissaoNFEC();

            // A null result ends the click without a message.
            obj = LoginDAO.verificaAcesso(ConfigFrenteCaixa.IdLogin, "Cancelamento de Venda", 1, ConfigFrenteCaixa.Modulo);

            if (obj != null)
            {
                // "N" opens the login dialog so that another user can authorize the operation.
                if (obj.Permitir == "N")
                {
                    FORMSPADRAO.FrmLogin frm = new FORMSPADRAO.FrmLogin();
                    frm.ShowDialog();
                    // A cancelled or empty login stops the operation without a message.
                    if (frm.txtIdLogin.Text == "")
                    {
                        return;
                    }
                    Int32 IdLogin = Convert.ToInt32(frm.txtIdLogin.Text);
                    // The supervisor's person id, not the login id, is passed on and ends up in
                    // the audit row.
                    Int32 IdSupervisor = Convert.ToInt32(frm.txtIdPessoa.Text);


                    obj = LoginDAO.verificaAcesso(IdLogin, "Cancelamento de Venda", 1, ConfigFrenteCaixa.Modulo);

                    if (obj != null)
                    {
                        if (obj.Permitir == "S")
                        {
                            cancelarNFEC(IdSupervisor);
                        }
                        else
                        {
                            MessageBox.Show("Usuário sem acesso a :" + obj.NomeForm, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                    return;
                }

                // Any result other than "N" cancels in the current operator's name.
                cancelarNFEC(ConfigFrenteCaixa.IdOperador);
            }
        }

        /// <summary>
        /// Asks the tax service for the note's current status and writes the returned code onto the
        /// note. Returns false for an empty key, for code "101", which the message reports as
        /// already cancelled, or on any exception; otherwise returns true, including when the query
        /// returns null.
        /// </summary>
        private Boolean ConsultarNfe(String chave)
        {
            try
            {
                // An empty key returns false without a message, so the caller rolls back with no
                // explanation shown.
                if (chave == "")
                    return false;

                DadoNFeRetorno objDadoNFeRetorno = new TransmissaoACBr().ConsultaChave(chave.ToString());

                if (objDadoNFeRetorno != null)
                {
                    String StatusSefaz = objDadoNFeRetorno.cStat;
                    String status = objDadoNFeRetorno.Motivo;
                    // The returned status is stored before it is inspected; during a cancellation
                    // tran is set, so it is undone if the caller rolls back.
                    AtualizaStatusSefaz(Convert.ToInt32(txtCodigo.Text), Convert.ToInt32(StatusSefaz));

                    // On "101" the list is reloaded so the row shows its current status.
                    if (StatusSefaz == "101")
                    {
                        MessageBox.Show("Esta nota já está cancelada !\n" + StatusSefaz + " - " + status.ToUpper(), "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        autorizadas("");
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Marks the note's send state as "N" within tran; errors are rethrown, so the caller's
        /// catch makes the reversal fail.
        /// </summary>
        private Boolean atualizarScanTechEstadoEnvio(int idNota)
        {
            Boolean retorno = false;
            try
            {
                rmScanTechPromocaoDAO.AtualizarEnvioCancScanTech(idNota, "N", tran);
                retorno = true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return retorno;
        }

        /// <summary>
        /// Closes without any database work; Escape does the same through the form-level key
        /// handler.
        /// </summary>
        private void botaoCancela_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Draws the voiding receipt: a company header, terminal, operator, server date and time,
        /// then note number, value, key and status from the hidden labels, and two signature lines.
        /// Rows are placed by adding fixed offsets to yPos, starting at 20.
        /// </summary>
        private void pdRelatorios_PrintPage(object sender, PrintPageEventArgs e)
        {
            float linesPerPage = 0;
            float yPos = 0;
            int count = 0;
            // Text starts 4 units inside this 5-unit left margin, not at the printer's reported
            // margin.
            float leftMargin = 5;
            float rightMargin = e.MarginBounds.Right;
            float bottomMargin = e.MarginBounds.Bottom;
            Pen blackPen = new Pen(Color.Black, 1);
            Font printFont12n = null;
            Font printFont12B = null;
            Font printFont13B = null;
            Font printFontMaior8n = null;
            Font printFont8n = null;
            Font printFont = null;
            printFontMaior8n = new Font("Consolas", 9, FontStyle.Bold);
            printFont13B = new Font("Consolas", 13, FontStyle.Bold);
            printFont12B = new Font("Consolas", 12, FontStyle.Bold);
            printFont12n = new Font("Consolas", 8);
            printFont8n = new Font("Consolas", 9);
            StringFormat rightAlign = new StringFormat();
            rightAlign.Alignment = StringAlignment.Far;
            rightAlign.LineAlignment = StringAlignment.Far;
            StringFormat center = new StringFormat();
            center.Alignment = StringAlignment.Center;
            center.LineAlignment = StringAlignment.Center;

            count = 0;

            //Data e Hora d Emissão
            yPos = 20;
            // A run of 47 "=" characters serves as a separator rule.
            e.Graphics.DrawString(new String('=', 47), printFont8n, Brushes.Black, leftMargin + 4, yPos, new StringFormat());


            yPos += 20;
            e.Graphics.DrawString(UteisEmpresa.NomeEmpresa, printFont12B, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
            yPos += 20;
            e.Graphics.DrawString(UteisEmpresa.Logradouro + " , " + UteisEmpresa.Numero, printFont8n, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
            yPos += 20;
            e.Graphics.DrawString(UteisEmpresa.Bairro, printFont8n, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
            yPos += 20;
            e.Graphics.DrawString(UteisEmpresa.Cidade, printFont8n, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
            e.Graphics.DrawString(UteisEmpresa.Telefone, printFont8n, Brushes.Black, leftMargin + 100, yPos, new StringFormat());
            yPos += 20;
            e.Graphics.DrawString(new String('=', 47), printFont8n, Brushes.Black, leftMargin + 4, yPos, new StringFormat());

            
            yPos += 30;
            // With centered alignment, x = leftMargin + 125 is the middle of the text, not its
            // left edge.
            e.Graphics.DrawString("CANCELAMENTO DE NFCe", printFont13B, Brushes.Black, leftMargin + 125, yPos, center);
            yPos += 30;
            e.Graphics.DrawString("TERMINAL : " + ConfigFrenteCaixa.IdTerminal.ToString(), printFont8n, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
            yPos += 20;
            e.Graphics.DrawString("OPERADOR : " + ConfigFrenteCaixa.IdOperador.ToString() + " - " + ConfigFrenteCaixa.NomeOperador.ToString(), printFont8n, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
            yPos += 20;
            // The first 10 characters of the server date text and the first 8 of the time text are
            // printed.
            e.Graphics.DrawString("DATA.... : " + UteisForms.DataServidor().ToString().Substring(0, 10), printFont8n, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
            yPos += 20;
            e.Graphics.DrawString("HORA.....: " + UteisForms.HoraServidor().ToString().Substring(0, 8), printFont8n, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
            yPos += 20;
            e.Graphics.DrawString(new String('=', 47), printFont8n, Brushes.Black, leftMargin + 4, yPos, new StringFormat());

            yPos += 30;
            e.Graphics.DrawString("Nº NOTA: " + txtNumeroNFCe.Text.ToString(), printFont8n, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
            yPos += 20;
            e.Graphics.DrawString("VALOR  :" + txtValorNFCe.Text.ToString(), printFont8n, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
            yPos += 20;
            e.Graphics.DrawString("Chave: " + txtChaveCancelamento.Text, printFont8n, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
            yPos += 20;
            e.Graphics.DrawString("Status Sefaz: " + txtStatusSefaz.Text, printFont8n, Brushes.Black, leftMargin + 4, yPos, new StringFormat());

            yPos += 20;
            e.Graphics.DrawString(new String('=', 47), printFont8n, Brushes.Black, leftMargin + 4, yPos, new StringFormat());

            yPos += 100;
            e.Graphics.DrawString("________________________________________", printFont8n, Brushes.Black, leftMargin + 125, yPos, center);
            yPos += 20;
            e.Graphics.DrawString("VISTO DO CAIXA", printFont8n, Brushes.Black, leftMargin + 125, yPos, center);

            yPos += 60;
            e.Graphics.DrawString("________________________________________", printFont8n, Brushes.Black, leftMargin + 125, yPos, center);
            yPos += 20;
            e.Graphics.DrawString("VISTO DO SUPERVISOR", printFont8n, Brushes.Black, leftMargin + 125, yPos, center);

            // N Linhas Aumentar o espaco de impressao cupom
            for (int i = 0; i < ConfigFrenteCaixa.AvancaLinhas; i++)
            {
                // Adds ConfigFrenteCaixa.AvancaLinhas dot lines, 20 units apart, to extend the
                // printed length.
                yPos += 20;
                e.Graphics.DrawString(".", printFont8n, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
            }


            linesPerPage = Convert.ToInt32((e.MarginBounds.Height / printFont8n.GetHeight(e.Graphics)) - 9);
            count += Convert.ToInt32(printFont8n.GetHeight(e.Graphics));
            count += 1;
            paginaAtual++;
            if (count > linesPerPage)
            {
                e.HasMorePages = false;
            }
            else
            {
                e.HasMorePages = false;
            }
        }

        /// <summary>
        /// Prints the receipt on the configured default printer.
        /// </summary>
        private void ImprimeCancelamento()
        {
            oPrintDocument.PrintPage += new PrintPageEventHandler(pdRelatorios_PrintPage);
            // The printer name must match an installed printer.
            oPrintDocument.PrinterSettings.PrinterName = ConfigFrenteCaixa.ImpressoraPadrao;
            oPrintDocument.Print();
        }
        
        /// <summary>
        /// Double-clicking a row has the same effect as pressing Enter on it.
        /// </summary>
        private void gridNfEC_DoubleClick(object sender, EventArgs e)
        {
            if (gridNfEC.RowCount > 0)
            {
                carregaCancelamento();
                txtMotivo.Focus();
            }
        }

        /// <summary>
        /// Built once, when the form is created, so the date in the log file name is fixed at that
        /// moment. Slashes are removed from the first 10 characters of the server date text:
        /// "dd/MM/yyyy" becomes "ddMMyyyy".
        /// </summary>
        private string ArquivoMensagem = Application.StartupPath + "\\log_dia\\LogFechaVenda-" + UteisForms.DataServidor().ToString().Substring(0, 10).Replace("/", "") + ".txt";
        /// <summary>
        /// Column descriptions rebuilt by formataNfe on each refresh.
        /// </summary>
        private List<FormataColunaDataGrid> al_colunas = new List<FormataColunaDataGrid>();

        private FormaPagamento rmFormaPagamento = new FormaPagamento();

        //Instancia a conexao
        private ConexaoSql conexaoSQL = new ConexaoSql();
        private string _data_saida = "";

        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        private static extern int GetPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault, System.Text.StringBuilder lpReturnedString, int nSize, string lpFileName);

        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        private static extern bool WritePrivateProfileString(string lpAppName, string lpKeyName, string lpString, string lpFileName);

        // print document
        PrintDocument oPrintDocument = new PrintDocument();

        // Paginação
        int paginaAtual = 1;

        private UteisEstoque rmUteisEstoque;
        private MovimentaEstoque rmMovimentaEstoque;
        private AuditoriaDAO rmAuditoriaDAO;
        private Auditoria rmAuditoria;
        /// <summary>
        /// Authorized XML of the loaded row, from grid cell 11, sent with the NFC-e cancel request.
        /// </summary>
        private string _xmlAutorizado = "";
        DB.ConexaoSql conexaoSQL_local = new ConexaoSql();

        /// <summary>
        /// Transaction shared by every helper that writes within a cancellation. cancelarNFEC and
        /// estornaLancamentos_localdb assign it, and AtualizaStatusSefaz chooses its path by
        /// whether it is null.
        /// </summary>
        SqlTransaction tran = null;
        /// <summary>
        /// Connection shared with the DAO fields; each cancellation reassigns it in a using block
        /// that disposes it at the end.
        /// </summary>
        SqlConnection conn = null;
        NfSaidaDAO rmNfSaidaDAO;
        /// <summary>
        /// Note loaded by carregaNotaFiscal; its total, number, series, model and customer name
        /// feed the cash movement, the stock history and the audit text.
        /// </summary>
        NfSaida rmNotaFiscal;
        NfSaidaItensProducaoDAO rmNfSaidaItensProducaoDAO;
        CaixaMovimentoDAO rmCaixaMovimentoDAO;
        CaixaMovimento rmCaixaMovimento;
        CaixaFormaPagamentosDAO rmCaixaFormaPagamentosDAO;
        NfSaidaPagamentoDAO rmNfSaidaPagamentoDAO;
        ContaMovimentacaoDAO rmContaMovimentacaoDAO;
        ContaPagarReceberDAO rmContaPagarReceberDAO;
        VendaCartaoDAO rmVendaCartaoDAO;
        /// <summary>
        /// Built on conn by cancelarNFEC and used by GravaCancelamento when the connection type is
        /// not 2.
        /// </summary>
        CaixaTurnosCancelamentoNfceAbertaDAO rmCaixaTurnosCancelamentoNfceAbertaDAO;

        XmlDocument xDoc = new XmlDocument();
    }
}
