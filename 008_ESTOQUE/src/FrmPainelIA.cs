/*
 * Builds a maximized four-tab WinForms panel for the company in UTEIS.UteisEmpresa.IdEmpresa:
 * incoming NF-e awaiting a manifestation decision, the IA service's processing log, IA call
 * consumption, and learned product mappings. Each tab has a Criar method that lays out its
 * controls and a Carregar method that clears its grid and refills it from SQL Server over a fresh
 * DB.ConexaoSql connection. Button handlers act on the grid's current row through the value kept
 * in row.Tag, then call the same loader again. Approving a note sends the SEFAZ event through
 * ACBrConfig.UteisNFeAcbr, records the new situation, may fetch and store the XML, and queues a
 * row in the IA log, which links the first tab to the second. All four loaders run once on Load;
 * after that, a 30-second timer reloads only whichever of the first two tabs is showing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ESTOQUE
{
    /// <summary>
    /// Form with no designer file: every control is created in code by InicializarComponentes, and
    /// the grid, label and button fields below are only set once the constructor has run it.
    /// </summary>
    public class FrmPainelIA : Form
    {
        // Abas
        private TabControl tabControl;

        // Aba manifestação
        private DataGridView gridManifestacao;
        private Button btnAprovar;
        private Button btnReprovar;
        private Button btnAtualizarManif;
        /// <summary>
        /// Summary label for the manifestation tab; CarregarDadosManifestacao writes the number of
        /// loaded rows into it after a successful read.
        /// </summary>
        private Label lblResumoManif;

        // Aba monitor
        private DataGridView gridMonitor;
        private ComboBox cboFiltro;
        private Button btnAtualizar;
        private Button btnAbrirNota;
        private Button btnReprocessar;
        private Label lblResumo;
        /// <summary>
        /// Created in the Load handler, not in InicializarComponentes, so it stays null until the
        /// form first loads; OnFormClosed checks for that.
        /// </summary>
        private Timer timerRefresh;

        // Aba consumo
        private DataGridView gridConsumo;
        /// <summary>
        /// Date range for the consumption tab; CarregarConsumo uses only the date part of each
        /// picker and includes the whole last day.
        /// </summary>
        private DateTimePicker dtpDe;
        private DateTimePicker dtpAte;
        private Button btnFiltrarConsumo;
        private Label lblTotalConsumo;

        // Aba mapeamentos
        private DataGridView gridMapeamentos;
        /// <summary>
        /// Free-text search for mappings; pressing Enter in this box or clicking Buscar reloads the
        /// grid with its trimmed text.
        /// </summary>
        private TextBox txtBuscaMapeamento;
        private Button btnBuscarMapeamento;
        private Button btnExcluirMapeamento;
        private Label lblTotalMapeamentos;

        /// <summary>
        /// Builds all controls immediately. The database reads and the refresh timer wait for the
        /// Load event.
        /// </summary>
        public FrmPainelIA()
        {
            InicializarComponentes();
            // Each loader catches and shows its own exceptions, so this outer catch only sees what
            // escapes them, such as a failure in a grid's Rows.Clear, which runs before each
            // loader's try block. Because the four calls share one try, such an exception also
            // skips every loader after it in the chain.
            this.Load += delegate(object s, EventArgs e) {
                try { CarregarDadosManifestacao(); CarregarDadosMonitor(); CarregarConsumo(); CarregarMapeamentos(); }
                catch (Exception ex) { MessageBox.Show("Erro ao carregar dados: " + ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error); }

                // Started only after the first loads, so the first automatic refresh comes 30000
                // ms (30 s) after Load and then repeats every 30 s while the form is open.
                timerRefresh = new Timer();
                timerRefresh.Interval = 30000;
                timerRefresh.Tick += delegate(object s2, EventArgs e2) {
                    // Only the visible tab is refreshed. Index 0 is Manifestação and index 1 is
                    // Monitor de Notas, because that is the order the tabs are added in
                    // InicializarComponentes. Consumption and mappings never auto-refresh, and
                    // reordering the CriarAba calls would change which grid these checks reload.
                    if (tabControl.SelectedIndex == 0) CarregarDadosManifestacao();
                    if (tabControl.SelectedIndex == 1) CarregarDadosMonitor();
                };
                timerRefresh.Start();
            };
        }

        /// <summary>
        /// Sets the window properties, then adds the TabControl and the four tab pages; the page
        /// order fixed here is what the timer's SelectedIndex checks depend on.
        /// </summary>
        private void InicializarComponentes()
        {
            this.Text = "Painel IA - Diamante Retaguarda";
            this.Size = new Size(1150, 650);
            this.Font = new Font("Segoe UI", 9);
            this.MinimumSize = new Size(900, 500);
            // The form opens maximized. Size only matters once the user restores the window, and
            // MinimumSize limits how small it can be dragged.
            this.WindowState = FormWindowState.Maximized;

            tabControl = new TabControl();
            tabControl.Dock = DockStyle.Fill;
            this.Controls.Add(tabControl);

            CriarAbaManifestacao();
            CriarAbaMonitor();
            CriarAbaConsumo();
            CriarAbaMapeamentos();
        }

        // ===================== ABA MANIFESTACAO =====================
        private void CriarAbaManifestacao()
        {
            // Layout: a 50 px top bar holding the refresh button and summary, a 45 px bottom bar
            // holding approve and reject, and the grid filling the space left between them.
            TabPage tab = new TabPage("Manifestação");
            tabControl.TabPages.Add(tab);

            Panel topPanel = new Panel();
            topPanel.Dock = DockStyle.Top;
            topPanel.Height = 50;
            tab.Controls.Add(topPanel);

            btnAtualizarManif = new Button();
            btnAtualizarManif.Text = "Atualizar";
            btnAtualizarManif.Location = new Point(10, 10);
            btnAtualizarManif.Size = new Size(90, 28);
            btnAtualizarManif.Click += delegate(object s, EventArgs e) { CarregarDadosManifestacao(); };
            topPanel.Controls.Add(btnAtualizarManif);

            lblResumoManif = new Label();
            lblResumoManif.Location = new Point(120, 15);
            lblResumoManif.AutoSize = true;
            lblResumoManif.Font = new Font("Segoe UI", 9, FontStyle.Bold);
            topPanel.Controls.Add(lblResumoManif);

            // Painel de ações
            Panel acaoPanel = new Panel();
            acaoPanel.Dock = DockStyle.Bottom;
            acaoPanel.Height = 45;
            tab.Controls.Add(acaoPanel);

            btnAprovar = new Button();
            btnAprovar.Text = "Aprovar Nota";
            btnAprovar.Size = new Size(130, 30);
            btnAprovar.Location = new Point(10, 7);
            btnAprovar.BackColor = Color.FromArgb(40, 167, 69);
            btnAprovar.ForeColor = Color.White;
            btnAprovar.FlatStyle = FlatStyle.Flat;
            btnAprovar.Click += new EventHandler(BtnAprovar_Click);
            acaoPanel.Controls.Add(btnAprovar);

            btnReprovar = new Button();
            btnReprovar.Text = "Reprovar Nota";
            btnReprovar.Size = new Size(130, 30);
            btnReprovar.Location = new Point(150, 7);
            btnReprovar.BackColor = Color.FromArgb(220, 53, 69);
            btnReprovar.ForeColor = Color.White;
            btnReprovar.FlatStyle = FlatStyle.Flat;
            btnReprovar.Click += new EventHandler(BtnReprovar_Click);
            acaoPanel.Controls.Add(btnReprovar);

            // Grid
            gridManifestacao = new DataGridView();
            // Read-only with whole-row selection: the approve and reject handlers read CurrentRow,
            // so one click on any cell picks the note to act on.
            gridManifestacao.Dock = DockStyle.Fill;
            gridManifestacao.AllowUserToAddRows = false;
            gridManifestacao.AllowUserToDeleteRows = false;
            gridManifestacao.ReadOnly = true;
            gridManifestacao.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            gridManifestacao.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            gridManifestacao.RowHeadersVisible = false;
            gridManifestacao.BackgroundColor = Color.White;
            gridManifestacao.ColumnHeadersDefaultCellStyle.Font = new Font("Segoe UI", 8.5f, FontStyle.Bold);
            gridManifestacao.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(52, 73, 94);
            gridManifestacao.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
            gridManifestacao.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            // Visual styles are turned off for the headers so the header BackColor and ForeColor
            // set above take effect; with them on, the system theme draws the headers instead.
            gridManifestacao.EnableHeadersVisualStyles = false;
            gridManifestacao.ColumnHeadersHeight = 30;
            gridManifestacao.RowTemplate.Height = 24;
            gridManifestacao.AlternatingRowsDefaultCellStyle.BackColor = Color.FromArgb(245, 248, 250);

            // Columns are addressed by these names in the loader and in both handlers, so renaming
            // one means updating every lookup. FillWeight sets each column's share of the spare
            // width, and MinimumWidth stops it shrinking below that many pixels.
            gridManifestacao.Columns.Add("colMfChave", "Chave NF-e");
            gridManifestacao.Columns["colMfChave"].FillWeight = 30;
            gridManifestacao.Columns["colMfChave"].MinimumWidth = 200;

            gridManifestacao.Columns.Add("colMfData", "Emissão");
            gridManifestacao.Columns["colMfData"].FillWeight = 10;
            gridManifestacao.Columns["colMfData"].MinimumWidth = 70;

            gridManifestacao.Columns.Add("colMfNota", "Nota");
            gridManifestacao.Columns["colMfNota"].FillWeight = 7;
            gridManifestacao.Columns["colMfNota"].MinimumWidth = 50;
            gridManifestacao.Columns["colMfNota"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            gridManifestacao.Columns.Add("colMfFornecedor", "Fornecedor");
            gridManifestacao.Columns["colMfFornecedor"].FillWeight = 25;
            gridManifestacao.Columns["colMfFornecedor"].MinimumWidth = 120;

            gridManifestacao.Columns.Add("colMfCnpj", "CNPJ");
            gridManifestacao.Columns["colMfCnpj"].FillWeight = 13;
            gridManifestacao.Columns["colMfCnpj"].MinimumWidth = 80;

            gridManifestacao.Columns.Add("colMfValor", "Valor NF");
            gridManifestacao.Columns["colMfValor"].FillWeight = 10;
            gridManifestacao.Columns["colMfValor"].MinimumWidth = 70;
            gridManifestacao.Columns["colMfValor"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            gridManifestacao.Columns.Add("colMfStatus", "Situação");
            gridManifestacao.Columns["colMfStatus"].FillWeight = 9;
            gridManifestacao.Columns["colMfStatus"].MinimumWidth = 70;

            gridManifestacao.Columns.Add("colMfXml", "XML");
            gridManifestacao.Columns["colMfXml"].FillWeight = 5;
            gridManifestacao.Columns["colMfXml"].MinimumWidth = 35;
            gridManifestacao.Columns["colMfXml"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            tab.Controls.Add(gridManifestacao);
            // WinForms docks controls from the back of the z-order to the front. Moving the grid
            // to the front makes it dock last, so its Fill takes only the space left by the top
            // and bottom panels instead of lying underneath them.
            gridManifestacao.BringToFront();
        }

        /// <summary>
        /// Reloads the notes that await a decision. The query returns up to 200 rows of this
        /// company with ciencia_nota = 'S' that are neither accepted nor posted (nota_lancada =
        /// 'N'), newest emission date first. Approve and reject call this again after their
        /// database writes so the grid reflects the new state.
        /// </summary>
        private void CarregarDadosManifestacao()
        {
            // Cleared before the try, so a failed query leaves an empty grid rather than stale
            // rows. The summary label keeps its previous text in that case, because it is only
            // written after the read completes.
            gridManifestacao.Rows.Clear();
            int total = 0;

            try
            {
                DB.ConexaoSql db = new DB.ConexaoSql();
                using (System.Data.SqlClient.SqlConnection conn = db.Open())
                {
                    using (System.Data.SqlClient.SqlCommand cmd = conn.CreateCommand())
                    {
                        cmd.CommandType = System.Data.CommandType.Text;
                        // tem_xml is computed in SQL, so only 'Sim' or 'Não' comes back, telling
                        // whether xml_envio holds a non-empty value, and the XML body itself is
                        // not transferred.
                        cmd.CommandText = @"SELECT TOP 200 chave_nfe, data_emissao, numero_nota, serie,
                                razao_social, cpfcnpj_emitente, valor_nf, aceito, ciencia_nota,
                                CASE WHEN xml_envio IS NOT NULL AND xml_envio <> '' THEN 'Sim' ELSE 'Não' END AS tem_xml
                            FROM manifestacao_nota (NOLOCK)
                            WHERE empresa_id = @empresa_id
                              AND nota_lancada = 'N'
                              AND aceito = 'N'
                              AND ciencia_nota = 'S'
                            ORDER BY data_emissao DESC";

                        // The company id is read from UTEIS.UteisEmpresa.IdEmpresa on every load,
                        // so a change to that value is picked up at the next refresh.
                        cmd.Parameters.Add("@empresa_id", System.Data.SqlDbType.Int).Value = UTEIS.UteisEmpresa.IdEmpresa;

                        using (System.Data.SqlClient.SqlDataReader dr = cmd.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                int idx = gridManifestacao.Rows.Add();
                                DataGridViewRow row = gridManifestacao.Rows[idx];

                                // The key is kept both in the visible cell and in row.Tag; the
                                // handlers read Tag, so the cell's display could change without
                                // breaking them.
                                string chave = dr["chave_nfe"].ToString();
                                row.Cells["colMfChave"].Value = chave;
                                // A NULL emission date becomes an empty cell instead of making
                                // Convert.ToDateTime throw; otherwise the date is shown as
                                // day/month/year.
                                DateTime? dtEmissao = dr["data_emissao"] != DBNull.Value ? Convert.ToDateTime(dr["data_emissao"]) : (DateTime?)null;
                                row.Cells["colMfData"].Value = dtEmissao.HasValue ? dtEmissao.Value.ToString("dd/MM/yyyy") : "";
                                row.Cells["colMfNota"].Value = dr["numero_nota"] == DBNull.Value ? "" : dr["numero_nota"].ToString();
                                row.Cells["colMfFornecedor"].Value = dr["razao_social"].ToString();
                                row.Cells["colMfCnpj"].Value = dr["cpfcnpj_emitente"].ToString();
                                // A NULL valor_nf shows as 0 in N2 format. The cell holds text
                                // formatted for the current culture, e.g. 1234.5 shows as 1.234,50
                                // under pt-BR, and the approve handler parses this text back into
                                // a number.
                                decimal valor = dr["valor_nf"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["valor_nf"]);
                                row.Cells["colMfValor"].Value = valor.ToString("N2");
                                // Every row is labelled Pendente, because the query only returns
                                // notes that are not yet accepted.
                                row.Cells["colMfStatus"].Value = "Pendente";
                                row.Cells["colMfXml"].Value = dr["tem_xml"].ToString();
                                row.Tag = chave;

                                total++;
                            }
                        }
                    }
                }

                // Counts the rows actually added, which the TOP clause caps at 200.
                lblResumoManif.Text = total + " nota(s) aguardando aprovação";
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erro ao carregar manifestações: " + ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Approval runs four steps in order: it sends event 210200 to SEFAZ, marks the note 'A' in
        /// manifestacao_nota, tries to obtain and store the XML if none is stored yet, and queues a
        /// log row for the IA service. The SEFAZ call comes first, and its failure returns before
        /// any database write, so the local situation only changes after ACBr returns a non-null
        /// result.
        /// </summary>
        private void BtnAprovar_Click(object sender, EventArgs e)
        {
            // Nothing happens if there is no current row or if the row's Tag holds no key.
            if (gridManifestacao.CurrentRow == null) return;
            string chaveNFe = gridManifestacao.CurrentRow.Tag?.ToString();
            if (string.IsNullOrEmpty(chaveNFe)) return;

            string fornecedor = gridManifestacao.CurrentRow.Cells["colMfFornecedor"].Value?.ToString() ?? "";
            string nota = gridManifestacao.CurrentRow.Cells["colMfNota"].Value?.ToString() ?? "";

            // The note number and supplier come from the visible cells and are used only in the
            // confirmation text; the key sent to SEFAZ is the one in Tag.
            DialogResult dr = MessageBox.Show(
                "Aprovar nota " + nota + " de " + fornecedor + "?\n\n" +
                "Isso envia a Confirmação da Operação (210200) para a SEFAZ.",
                "Confirmar Aprovação", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dr != DialogResult.Yes) return;

            try
            {
                // The wait cursor covers the whole sequence, including the network calls and the
                // 3000 ms pause. The finally block restores it on every exit, including the early
                // return after a failed SEFAZ call.
                this.Cursor = Cursors.WaitCursor;

                // 1. Enviar evento para SEFAZ
                ACBrConfig.UteisNFeAcbr nfeAcbr = new ACBrConfig.UteisNFeAcbr();
                // The two empty strings are the last two arguments of ManifestacaoNota. A null
                // return is treated as failure, and any non-null string counts as success.
                string resultado = nfeAcbr.ManifestacaoNota(210200, chaveNFe, "", "");

                if (resultado == null)
                {
                    MessageBox.Show("Erro ao enviar aprovação para SEFAZ.\nVerifique o log do ACBr.", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // 2. Atualizar situacao no banco (A = Aprovada)
                DB.ConexaoSql db = new DB.ConexaoSql();
                // One connection serves the situation update, the XML lookup and the XML write. It
                // is closed before the separate connection for the IA log is opened.
                using (System.Data.SqlClient.SqlConnection conn = db.Open())
                {
                    DAO.ManifestacaoNotaDAO manifDAO = new DAO.ManifestacaoNotaDAO(conn);
                    // Written before the XML step, so the approval stays recorded even if the
                    // fetch fails. An exception from this call skips the XML and log steps and
                    // goes to the outer catch, which shows the error.
                    manifDAO.AtualizarSituacao("A", chaveNFe, null);

                    // 3. Buscar XML se ainda não tiver
                    string xmlExistente = "";
                    // Looks up the stored xml_envio for this key. A missing row and a NULL column
                    // both become an empty string, which triggers the fetch below.
                    using (System.Data.SqlClient.SqlCommand cmdXml = conn.CreateCommand())
                    {
                        cmdXml.CommandType = System.Data.CommandType.Text;
                        cmdXml.CommandText = "SELECT xml_envio FROM manifestacao_nota (NOLOCK) WHERE chave_nfe = @chave";
                        cmdXml.Parameters.Add("@chave", System.Data.SqlDbType.NVarChar).Value = chaveNFe;
                        object objXml = cmdXml.ExecuteScalar();
                        xmlExistente = (objXml == null || objXml == DBNull.Value) ? "" : objXml.ToString();
                    }

                    // When XML is already stored, the distribution fetch and its 3000 ms pause are
                    // skipped entirely.
                    if (string.IsNullOrEmpty(xmlExistente))
                    {
                        // Buscar XML via DistDFe após o evento ter sido processado
                        System.Threading.Thread.Sleep(3000);
                        // Everything in this block is best-effort. Any exception from the
                        // distribution call, the compression or the DAO write is swallowed, so the
                        // approval still completes and reports success without XML.
                        try
                        {
                            // Fetches by note key through a new UteisNFeAcbr instance, with 0 as
                            // the second argument; only a result with a non-empty xml_evento is
                            // stored.
                            POJOS.DadoNFeRetorno dados = new ACBrConfig.UteisNFeAcbr().DistribuicaoDFePorChaveNFe(chaveNFe, 0);
                            if (dados != null && !string.IsNullOrEmpty(dados.xml_evento))
                            {
                                // What gets stored is the output of UteisForms.ComprimirXML, while
                                // the natOp lookup below parses the uncompressed text.
                                string xmlCompactado = UTEIS.UteisForms.ComprimirXML(dados.xml_evento);
                                string naturezaOp = "";
                                // natOp is optional. If the XML does not parse, or has no natOp
                                // element (Item(0) returns null, so InnerText throws), naturezaOp
                                // stays empty and the XML is still saved.
                                try
                                {
                                    System.Xml.XmlDocument xml = new System.Xml.XmlDocument();
                                    xml.LoadXml(dados.xml_evento);
                                    naturezaOp = xml.GetElementsByTagName("natOp").Item(0).InnerText;
                                }
                                catch { }
                                // Written through the DAO bound to the first connection, which is
                                // still open at this point.
                                manifDAO.AtualizarXml(xmlCompactado, chaveNFe, naturezaOp, null);
                            }
                        }
                        catch { }
                    }
                }

                // 4. Inserir no monitor IA para processamento imediato
                using (System.Data.SqlClient.SqlConnection conn2 = new DB.ConexaoSql().Open())
                {
                    // A second connection is used only for the IA log table and is disposed when
                    // this block ends.
                    DAO.IALogProcessamentoDAO iaDAO = new DAO.IALogProcessamentoDAO(conn2);
                    // If a log row for this key already exists, nothing is inserted and the
                    // existing row keeps its status and counters.
                    if (!iaDAO.ExisteProcessamento(chaveNFe))
                    {
                        // CurrentRow still points at the approved note, because the grid is only
                        // reloaded after this block. Calling CarregarDadosManifestacao any earlier
                        // would clear the rows and leave CurrentRow null here.
                        DataGridViewRow row = gridManifestacao.CurrentRow;
                        int numNota = 0;
                        // An empty note cell leaves numNota at 0, which the monitor later shows as
                        // a blank Nota cell.
                        int.TryParse(row.Cells["colMfNota"].Value?.ToString(), out numNota);
                        decimal valorNF = 0;
                        // Parses back the N2 text written by the loader under the same current
                        // culture; e.g. 1.234,50 gives 1234.50 under pt-BR, because the default
                        // number style accepts group separators. A failed parse leaves 0.
                        decimal.TryParse(row.Cells["colMfValor"].Value?.ToString(), out valorNF);

                        POJOS.IALogProcessamento procLog = new POJOS.IALogProcessamento();
                        procLog.empresa_id = UTEIS.UteisEmpresa.IdEmpresa;
                        procLog.chave_nfe = chaveNFe;
                        procLog.numero_nota = numNota;
                        procLog.serie = "";
                        procLog.razao_social_emitente = row.Cells["colMfFornecedor"].Value?.ToString() ?? "";
                        procLog.cnpj_emitente = row.Cells["colMfCnpj"].Value?.ToString() ?? "";
                        procLog.valor_nf = valorNF;
                        // Serie is stored empty. APROVADO_PAINEL has no case in the monitor's
                        // switch, so such rows show the raw text with no colour and count towards
                        // none of the summary totals.
                        procLog.status = "APROVADO_PAINEL";
                        iaDAO.InserirRegistro(procLog, null);
                    }
                }

                MessageBox.Show("Nota aprovada com sucesso!\nO serviço IA irá processá-la automaticamente.",
                    "Sucesso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                CarregarDadosManifestacao();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erro: " + ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Rejection repeats only the first two steps of approval: event 210220 to SEFAZ, then
        /// situation 'R' in manifestacao_nota. No XML is fetched and nothing is queued for the IA
        /// service.
        /// </summary>
        private void BtnReprovar_Click(object sender, EventArgs e)
        {
            if (gridManifestacao.CurrentRow == null) return;
            string chaveNFe = gridManifestacao.CurrentRow.Tag?.ToString();
            if (string.IsNullOrEmpty(chaveNFe)) return;

            string fornecedor = gridManifestacao.CurrentRow.Cells["colMfFornecedor"].Value?.ToString() ?? "";
            string nota = gridManifestacao.CurrentRow.Cells["colMfNota"].Value?.ToString() ?? "";

            DialogResult dr = MessageBox.Show(
                "Reprovar nota " + nota + " de " + fornecedor + "?\n\n" +
                "Isso envia o Desconhecimento da Operação (210220) para a SEFAZ.",
                "Confirmar Reprovação", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            if (dr != DialogResult.Yes) return;

            try
            {
                this.Cursor = Cursors.WaitCursor;

                ACBrConfig.UteisNFeAcbr nfeAcbr = new ACBrConfig.UteisNFeAcbr();
                // As with approval, a null result stops before the database update, so the local
                // situation only changes after a non-null ACBr response.
                string resultado = nfeAcbr.ManifestacaoNota(210220, chaveNFe, "", "");

                if (resultado == null)
                {
                    MessageBox.Show("Erro ao enviar reprovação para SEFAZ.\nVerifique o log do ACBr.", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                DB.ConexaoSql db = new DB.ConexaoSql();
                using (System.Data.SqlClient.SqlConnection conn = db.Open())
                {
                    DAO.ManifestacaoNotaDAO manifDAO = new DAO.ManifestacaoNotaDAO(conn);
                    manifDAO.AtualizarSituacao("R", chaveNFe, null);
                }

                MessageBox.Show("Nota reprovada.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                CarregarDadosManifestacao();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erro: " + ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        // ===================== ABA MONITOR =====================
        private void CriarAbaMonitor()
        {
            // Same three-part layout as the manifestation tab: a filter bar on top, an action bar
            // at the bottom, and the grid filling the rest.
            TabPage tab = new TabPage("Monitor de Notas");
            tabControl.TabPages.Add(tab);

            // Painel superior com filtros
            Panel topPanel = new Panel();
            topPanel.Dock = DockStyle.Top;
            topPanel.Height = 50;
            tab.Controls.Add(topPanel);

            Label lblFiltro = new Label();
            lblFiltro.Text = "Status:";
            lblFiltro.Location = new Point(10, 15);
            lblFiltro.AutoSize = true;
            topPanel.Controls.Add(lblFiltro);

            cboFiltro = new ComboBox();
            cboFiltro.DropDownStyle = ComboBoxStyle.DropDownList;
            cboFiltro.Items.AddRange(new string[] { "Todos", "IMPORTADA", "AGUARDANDO_CONFIRMACAO", "PROCESSANDO", "ERRO", "PENDENTE" });
            cboFiltro.SelectedIndex = 0;
            cboFiltro.Location = new Point(60, 12);
            cboFiltro.Width = 200;
            // Changing the filter reloads at once. SelectedIndex is set above, before this handler
            // is attached, so building the tab does not trigger a load.
            cboFiltro.SelectedIndexChanged += delegate(object s, EventArgs e) { CarregarDadosMonitor(); };
            topPanel.Controls.Add(cboFiltro);

            btnAtualizar = new Button();
            btnAtualizar.Text = "Atualizar";
            btnAtualizar.Location = new Point(280, 10);
            btnAtualizar.Size = new Size(90, 28);
            btnAtualizar.Click += delegate(object s, EventArgs e) { CarregarDadosMonitor(); };
            topPanel.Controls.Add(btnAtualizar);

            lblResumo = new Label();
            lblResumo.Location = new Point(390, 15);
            lblResumo.AutoSize = true;
            lblResumo.Font = new Font("Segoe UI", 9, FontStyle.Bold);
            topPanel.Controls.Add(lblResumo);

            // Painel inferior com ações
            Panel acaoPanel = new Panel();
            acaoPanel.Dock = DockStyle.Bottom;
            acaoPanel.Height = 45;
            tab.Controls.Add(acaoPanel);

            btnAbrirNota = new Button();
            btnAbrirNota.Text = "Abrir Nota de Entrada";
            btnAbrirNota.Size = new Size(160, 30);
            btnAbrirNota.Location = new Point(10, 7);
            btnAbrirNota.Click += new EventHandler(BtnAbrirNota_Click);
            acaoPanel.Controls.Add(btnAbrirNota);

            btnReprocessar = new Button();
            btnReprocessar.Text = "Reprocessar";
            btnReprocessar.Size = new Size(120, 30);
            btnReprocessar.Location = new Point(180, 7);
            btnReprocessar.Click += new EventHandler(BtnReprocessar_Click);
            acaoPanel.Controls.Add(btnReprocessar);

            // Grid
            gridMonitor = new DataGridView();
            gridMonitor.Dock = DockStyle.Fill;
            gridMonitor.AllowUserToAddRows = false;
            gridMonitor.AllowUserToDeleteRows = false;
            gridMonitor.ReadOnly = true;
            gridMonitor.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            gridMonitor.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            gridMonitor.RowHeadersVisible = false;
            gridMonitor.BackgroundColor = Color.White;
            gridMonitor.ColumnHeadersDefaultCellStyle.Font = new Font("Segoe UI", 8.5f, FontStyle.Bold);
            gridMonitor.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(52, 73, 94);
            gridMonitor.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
            gridMonitor.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            gridMonitor.EnableHeadersVisualStyles = false;
            gridMonitor.ColumnHeadersHeight = 30;
            gridMonitor.RowTemplate.Height = 24;
            gridMonitor.AlternatingRowsDefaultCellStyle.BackColor = Color.FromArgb(245, 248, 250);
            // The tooltip text comes from the record kept in row.Tag, not from the hidden colErro
            // cell.
            gridMonitor.CellToolTipTextNeeded += new DataGridViewCellToolTipTextNeededEventHandler(GridMonitor_CellToolTipTextNeeded);

            gridMonitor.Columns.Add("colId", "ID");
            // Hidden id column; the handlers use the whole record from Tag instead.
            gridMonitor.Columns["colId"].Visible = false;

            gridMonitor.Columns.Add("colData", "Data");
            gridMonitor.Columns["colData"].FillWeight = 12;
            gridMonitor.Columns["colData"].MinimumWidth = 80;

            gridMonitor.Columns.Add("colNota", "Nota");
            gridMonitor.Columns["colNota"].FillWeight = 7;
            gridMonitor.Columns["colNota"].MinimumWidth = 50;
            gridMonitor.Columns["colNota"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            gridMonitor.Columns.Add("colFornecedor", "Fornecedor");
            gridMonitor.Columns["colFornecedor"].FillWeight = 25;
            gridMonitor.Columns["colFornecedor"].MinimumWidth = 120;

            gridMonitor.Columns.Add("colCnpj", "CNPJ");
            gridMonitor.Columns["colCnpj"].FillWeight = 13;
            gridMonitor.Columns["colCnpj"].MinimumWidth = 80;

            gridMonitor.Columns.Add("colValor", "Valor NF");
            gridMonitor.Columns["colValor"].FillWeight = 10;
            gridMonitor.Columns["colValor"].MinimumWidth = 70;
            gridMonitor.Columns["colValor"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            gridMonitor.Columns.Add("colItens", "Itens");
            gridMonitor.Columns["colItens"].FillWeight = 4;
            gridMonitor.Columns["colItens"].MinimumWidth = 35;
            gridMonitor.Columns["colItens"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            gridMonitor.Columns.Add("colAuto", "Auto");
            gridMonitor.Columns["colAuto"].FillWeight = 4;
            gridMonitor.Columns["colAuto"].MinimumWidth = 35;
            gridMonitor.Columns["colAuto"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            gridMonitor.Columns.Add("colIA", "IA");
            gridMonitor.Columns["colIA"].FillWeight = 3;
            gridMonitor.Columns["colIA"].MinimumWidth = 30;
            gridMonitor.Columns["colIA"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            gridMonitor.Columns.Add("colSem", "Pend");
            gridMonitor.Columns["colSem"].FillWeight = 4;
            gridMonitor.Columns["colSem"].MinimumWidth = 35;
            gridMonitor.Columns["colSem"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            gridMonitor.Columns.Add("colConf", "Conf%");
            gridMonitor.Columns["colConf"].FillWeight = 5;
            gridMonitor.Columns["colConf"].MinimumWidth = 40;
            gridMonitor.Columns["colConf"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            gridMonitor.Columns.Add("colStatus", "Status");
            gridMonitor.Columns["colStatus"].FillWeight = 10;
            gridMonitor.Columns["colStatus"].MinimumWidth = 80;

            gridMonitor.Columns.Add("colNfId", "NF Entrada");
            gridMonitor.Columns["colNfId"].FillWeight = 7;
            gridMonitor.Columns["colNfId"].MinimumWidth = 55;
            gridMonitor.Columns["colNfId"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            // Coluna oculta para erro
            gridMonitor.Columns.Add("colErro", "Erro");
            // Hidden copy of erro_mensagem. The tooltip handler reads the same text from the Tag
            // record.
            gridMonitor.Columns["colErro"].Visible = false;

            tab.Controls.Add(gridMonitor);
            // Brought to the front for the same docking reason as the manifestation grid, so it
            // fills only the space between the two panels.
            gridMonitor.BringToFront();
        }

        /// <summary>
        /// Reloads the monitor grid through IALogProcessamentoDAO.ListarPorEmpresa for the current
        /// company, passing the selected status (or null for all) and 200. It also counts three
        /// statuses for the summary label. The totals count only the rows in the grid, so they
        /// follow the filter: with the filter on ERRO, Importadas and Aguardando both read 0.
        /// </summary>
        private void CarregarDadosMonitor()
        {
            gridMonitor.Rows.Clear();
            int totalImportadas = 0;
            int totalAguardando = 0;
            int totalErros = 0;

            try
            {
                string statusFiltro = cboFiltro.SelectedIndex > 0 ? cboFiltro.SelectedItem.ToString() : null;

                DB.ConexaoSql db = new DB.ConexaoSql();
                using (System.Data.SqlClient.SqlConnection conn = db.Open())
                {
                    DAO.IALogProcessamentoDAO dao = new DAO.IALogProcessamentoDAO(conn);
                    List<POJOS.IALogProcessamento> lista = dao.ListarPorEmpresa(UTEIS.UteisEmpresa.IdEmpresa, statusFiltro, 200);

                    foreach (POJOS.IALogProcessamento proc in lista)
                    {
                        int idx = gridMonitor.Rows.Add();
                        DataGridViewRow row = gridMonitor.Rows[idx];

                        row.Cells["colId"].Value = proc.id;
                        row.Cells["colData"].Value = proc.data_processamento.HasValue ? proc.data_processamento.Value.ToString("dd/MM/yyyy HH:mm") : "";
                        // A zero or negative number shows as blank, which is the case for log rows
                        // inserted by approval with numNota 0.
                        row.Cells["colNota"].Value = proc.numero_nota > 0 ? proc.numero_nota.ToString() : "";
                        row.Cells["colFornecedor"].Value = proc.razao_social_emitente;
                        row.Cells["colCnpj"].Value = proc.cnpj_emitente;
                        row.Cells["colValor"].Value = proc.valor_nf.ToString("N2");
                        row.Cells["colItens"].Value = proc.total_itens;
                        row.Cells["colAuto"].Value = proc.itens_associados_auto;
                        row.Cells["colIA"].Value = proc.itens_associados_ia;
                        row.Cells["colSem"].Value = proc.itens_sem_associacao;
                        // Confidence is rounded to a whole percent, e.g. 87.6 shows as 88%. A
                        // value of 0 or less shows blank rather than 0%.
                        row.Cells["colConf"].Value = proc.confianca_media > 0 ? proc.confianca_media.ToString("0") + "%" : "";
                        // An nf_entrada_id above zero is shown as the entry note id.
                        // BtnAbrirNota_Click reads the same field and treats 0 as not imported.
                        row.Cells["colNfId"].Value = proc.nf_entrada_id > 0 ? proc.nf_entrada_id.ToString() : "";
                        row.Cells["colErro"].Value = proc.erro_mensagem;

                        // Guardar o registro para ações
                        row.Tag = proc;

                        // Status com cor
                        DataGridViewCell statusCell = row.Cells["colStatus"];
                        // Style is set per cell on freshly added rows, so the colouring is rebuilt
                        // on every reload after Rows.Clear.
                        statusCell.Style.Font = new Font("Segoe UI", 8.5f, FontStyle.Bold);
                        statusCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                        // Only IMPORTADA, AGUARDANDO_CONFIRMACAO and ERRO feed the summary
                        // counters. PROCESSANDO and PENDENTE get a colour but are not counted, and
                        // any other status is shown as stored, without colour.
                        switch (proc.status)
                        {
                            case "IMPORTADA":
                                statusCell.Value = "IMPORTADA";
                                statusCell.Style.BackColor = Color.FromArgb(39, 174, 96);
                                statusCell.Style.ForeColor = Color.White;
                                totalImportadas++;
                                break;
                            // Shortened to AGUARDANDO for display; the record in Tag keeps the
                            // full status, which the reprocess check compares against.
                            case "AGUARDANDO_CONFIRMACAO":
                                statusCell.Value = "AGUARDANDO";
                                statusCell.Style.BackColor = Color.FromArgb(243, 156, 18);
                                statusCell.Style.ForeColor = Color.White;
                                totalAguardando++;
                                break;
                            case "ERRO":
                                statusCell.Value = "ERRO";
                                statusCell.Style.BackColor = Color.FromArgb(231, 76, 60);
                                statusCell.Style.ForeColor = Color.White;
                                totalErros++;
                                break;
                            case "PROCESSANDO":
                                statusCell.Value = "PROCESSANDO";
                                statusCell.Style.BackColor = Color.FromArgb(52, 152, 219);
                                statusCell.Style.ForeColor = Color.White;
                                break;
                            case "PENDENTE":
                                statusCell.Value = "PENDENTE";
                                statusCell.Style.BackColor = Color.FromArgb(149, 165, 166);
                                statusCell.Style.ForeColor = Color.White;
                                break;
                            default:
                                statusCell.Value = proc.status;
                                break;
                        }
                    }
                }

                // Written only after the whole list has been added. If the load throws, the grid
                // is left cleared or partly filled and the label keeps its earlier totals.
                lblResumo.Text = "Importadas: " + totalImportadas + "  |  Aguardando: " + totalAguardando + "  |  Erros: " + totalErros;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erro ao carregar dados: " + ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Supplies a tooltip for any cell of a row whose record has an error message. Header cells
        /// (RowIndex -1) are skipped, and rows without a message get no tooltip text.
        /// </summary>
        private void GridMonitor_CellToolTipTextNeeded(object sender, DataGridViewCellToolTipTextNeededEventArgs e)
        {
            if (e.RowIndex < 0) return;
            // This is the record stored in Tag by CarregarDadosMonitor; the as-cast yields null
            // for any other Tag, and such rows are ignored.
            POJOS.IALogProcessamento proc = gridMonitor.Rows[e.RowIndex].Tag as POJOS.IALogProcessamento;
            if (proc != null && !string.IsNullOrEmpty(proc.erro_mensagem))
            {
                e.ToolTipText = "Erro: " + proc.erro_mensagem;
            }
        }

        /// <summary>
        /// Only displays the entry note id together with the supplier and value; it does not open
        /// another form. A missing record, or an nf_entrada_id of 0, is reported as not imported
        /// yet.
        /// </summary>
        private void BtnAbrirNota_Click(object sender, EventArgs e)
        {
            if (gridMonitor.CurrentRow == null) return;
            POJOS.IALogProcessamento proc = gridMonitor.CurrentRow.Tag as POJOS.IALogProcessamento;
            if (proc == null || proc.nf_entrada_id == 0)
            {
                MessageBox.Show("Esta nota ainda não foi importada.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Informa ao usuario para abrir a tela de notas de entrada com ID
            MessageBox.Show("Nota de Entrada ID: " + proc.nf_entrada_id + "\n" +
                "Fornecedor: " + proc.razao_social_emitente + "\n" +
                "Valor: R$ " + proc.valor_nf.ToString("N2") + "\n\n" +
                "Abra a tela de Notas de Entrada e pesquise por este ID para revisar.",
                "Nota Importada pela IA", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Reprocessing is allowed only for status ERRO and works by deleting that log row, so its
        /// error message and counters are lost together with the row. The confirmation text tells
        /// the user the IA service will pick the note up again in its next cycle.
        /// </summary>
        private void BtnReprocessar_Click(object sender, EventArgs e)
        {
            if (gridMonitor.CurrentRow == null) return;
            POJOS.IALogProcessamento proc = gridMonitor.CurrentRow.Tag as POJOS.IALogProcessamento;
            if (proc == null) return;

            // Compared with the raw stored status, not with the shortened text shown in the grid.
            if (proc.status != "ERRO")
            {
                MessageBox.Show("Apenas notas com erro podem ser reprocessadas.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            DialogResult dr = MessageBox.Show("Reprocessar nota " + proc.numero_nota + " de " + proc.razao_social_emitente + "?",
                "Confirmar", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dr != DialogResult.Yes) return;

            try
            {
                DB.ConexaoSql db = new DB.ConexaoSql();
                using (System.Data.SqlClient.SqlConnection conn = db.Open())
                {
                    using (System.Data.SqlClient.SqlCommand cmd = conn.CreateCommand())
                    {
                        cmd.CommandType = System.Data.CommandType.Text;
                        // Removes only the single log row with the selected record's id.
                        cmd.CommandText = "DELETE FROM ia_log_processamento WHERE id = @id";
                        cmd.Parameters.Add("@id", System.Data.SqlDbType.Int).Value = proc.id;
                        cmd.ExecuteNonQuery();
                    }
                }

                MessageBox.Show("Nota liberada para reprocessamento.\nO serviço IA irá processá-la no próximo ciclo.",
                    "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                CarregarDadosMonitor();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erro: " + ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        // ===================== ABA CONSUMO =====================
        private void CriarAbaConsumo()
        {
            // Read-only report of IA calls: a date filter and a totals label on top and the grid
            // below. This tab has no action bar.
            TabPage tab = new TabPage("Consumo IA");
            tabControl.TabPages.Add(tab);

            // Painel superior com filtros
            Panel topPanel = new Panel();
            topPanel.Dock = DockStyle.Top;
            topPanel.Height = 50;
            tab.Controls.Add(topPanel);

            Label lblDe = new Label();
            lblDe.Text = "De:";
            lblDe.Location = new Point(10, 15);
            lblDe.AutoSize = true;
            topPanel.Controls.Add(lblDe);

            dtpDe = new DateTimePicker();
            dtpDe.Format = DateTimePickerFormat.Short;
            dtpDe.Location = new Point(35, 12);
            dtpDe.Width = 110;
            // The start date defaults to 30 days back. dtpAte keeps the picker's default value,
            // the current date and time, of which only the date is used.
            dtpDe.Value = DateTime.Today.AddDays(-30);
            topPanel.Controls.Add(dtpDe);

            Label lblAte = new Label();
            lblAte.Text = "Até:";
            lblAte.Location = new Point(155, 15);
            lblAte.AutoSize = true;
            topPanel.Controls.Add(lblAte);

            dtpAte = new DateTimePicker();
            dtpAte.Format = DateTimePickerFormat.Short;
            dtpAte.Location = new Point(182, 12);
            dtpAte.Width = 110;
            topPanel.Controls.Add(dtpAte);

            btnFiltrarConsumo = new Button();
            btnFiltrarConsumo.Text = "Filtrar";
            btnFiltrarConsumo.Location = new Point(310, 10);
            btnFiltrarConsumo.Size = new Size(80, 28);
            // This tab loads only from this button or on form Load; changing a date alone does not
            // reload, and the timer never refreshes it.
            btnFiltrarConsumo.Click += delegate(object s, EventArgs ev) { CarregarConsumo(); };
            topPanel.Controls.Add(btnFiltrarConsumo);

            lblTotalConsumo = new Label();
            lblTotalConsumo.Location = new Point(410, 15);
            lblTotalConsumo.AutoSize = true;
            lblTotalConsumo.Font = new Font("Segoe UI", 9, FontStyle.Bold);
            topPanel.Controls.Add(lblTotalConsumo);

            // Grid de consumo
            gridConsumo = new DataGridView();
            gridConsumo.Dock = DockStyle.Fill;
            gridConsumo.AllowUserToAddRows = false;
            gridConsumo.AllowUserToDeleteRows = false;
            gridConsumo.ReadOnly = true;
            gridConsumo.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            gridConsumo.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            gridConsumo.RowHeadersVisible = false;
            gridConsumo.BackgroundColor = Color.White;
            gridConsumo.ColumnHeadersDefaultCellStyle.Font = new Font("Segoe UI", 8.5f, FontStyle.Bold);
            gridConsumo.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(52, 73, 94);
            gridConsumo.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
            gridConsumo.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            gridConsumo.EnableHeadersVisualStyles = false;
            gridConsumo.ColumnHeadersHeight = 30;
            gridConsumo.RowTemplate.Height = 24;
            gridConsumo.AlternatingRowsDefaultCellStyle.BackColor = Color.FromArgb(245, 248, 250);

            gridConsumo.Columns.Add("colCData", "Data");
            gridConsumo.Columns["colCData"].FillWeight = 15;
            gridConsumo.Columns["colCData"].MinimumWidth = 100;

            gridConsumo.Columns.Add("colCAgente", "Agente");
            gridConsumo.Columns["colCAgente"].FillWeight = 15;
            gridConsumo.Columns["colCAgente"].MinimumWidth = 100;

            gridConsumo.Columns.Add("colCModelo", "Modelo");
            gridConsumo.Columns["colCModelo"].FillWeight = 15;
            gridConsumo.Columns["colCModelo"].MinimumWidth = 100;

            gridConsumo.Columns.Add("colCInput", "Tokens In");
            gridConsumo.Columns["colCInput"].FillWeight = 9;
            gridConsumo.Columns["colCInput"].MinimumWidth = 60;
            gridConsumo.Columns["colCInput"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            gridConsumo.Columns.Add("colCOutput", "Tokens Out");
            gridConsumo.Columns["colCOutput"].FillWeight = 9;
            gridConsumo.Columns["colCOutput"].MinimumWidth = 60;
            gridConsumo.Columns["colCOutput"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            gridConsumo.Columns.Add("colCCusto", "Custo USD");
            gridConsumo.Columns["colCCusto"].FillWeight = 10;
            gridConsumo.Columns["colCCusto"].MinimumWidth = 70;
            gridConsumo.Columns["colCCusto"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            gridConsumo.Columns.Add("colCTempo", "Tempo (ms)");
            gridConsumo.Columns["colCTempo"].FillWeight = 9;
            gridConsumo.Columns["colCTempo"].MinimumWidth = 60;
            gridConsumo.Columns["colCTempo"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            gridConsumo.Columns.Add("colCSucesso", "OK");
            gridConsumo.Columns["colCSucesso"].FillWeight = 4;
            gridConsumo.Columns["colCSucesso"].MinimumWidth = 30;
            gridConsumo.Columns["colCSucesso"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            gridConsumo.Columns.Add("colCErro", "Erro");
            gridConsumo.Columns["colCErro"].FillWeight = 20;
            gridConsumo.Columns["colCErro"].MinimumWidth = 80;

            tab.Controls.Add(gridConsumo);
            gridConsumo.BringToFront();
        }

        /// <summary>
        /// Lists every ia_log_uso row of the company in the chosen date range, newest first and
        /// with no row limit. It also sums cost, tokens and call count for the label, and tints
        /// failed calls in the grid.
        /// </summary>
        private void CarregarConsumo()
        {
            gridConsumo.Rows.Clear();
            decimal totalCusto = 0;
            int totalTokens = 0;
            int totalChamadas = 0;

            try
            {
                DB.ConexaoSql db = new DB.ConexaoSql();
                using (System.Data.SqlClient.SqlConnection conn = db.Open())
                {
                    using (System.Data.SqlClient.SqlCommand cmd = conn.CreateCommand())
                    {
                        cmd.CommandType = System.Data.CommandType.Text;
                        // The upper bound is exclusive on the day after Até, so the whole last day
                        // is included. With De on day 1 and Até on day 31 of a month, rows run
                        // from day 1 00:00 up to, but not including, 00:00 of the next month's
                        // first day. If De is after Até, the range is empty and the grid stays
                        // blank.
                        cmd.CommandText = @"SELECT * FROM ia_log_uso (NOLOCK)
                            WHERE empresa_id = @empresa_id
                              AND data_execucao >= @de AND data_execucao < DATEADD(DAY, 1, @ate)
                            ORDER BY data_execucao DESC";

                        cmd.Parameters.Add("@empresa_id", System.Data.SqlDbType.Int).Value = UTEIS.UteisEmpresa.IdEmpresa;
                        // Date drops the time of day, so @de is midnight of the start day whatever
                        // time the picker holds.
                        cmd.Parameters.Add("@de", System.Data.SqlDbType.DateTime).Value = dtpDe.Value.Date;
                        cmd.Parameters.Add("@ate", System.Data.SqlDbType.DateTime).Value = dtpAte.Value.Date;

                        using (System.Data.SqlClient.SqlDataReader dr = cmd.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                int idx = gridConsumo.Rows.Add();
                                DataGridViewRow row = gridConsumo.Rows[idx];

                                // data_execucao, the token counts, custo_usd and sucesso are
                                // converted without a DBNull check, so a NULL in any of them
                                // throws; the outer catch then shows the error with the grid
                                // partly filled. Only tempo_ms and erro_mensagem are treated as
                                // optional.
                                DateTime dtExec = Convert.ToDateTime(dr["data_execucao"]);
                                row.Cells["colCData"].Value = dtExec.ToString("dd/MM/yyyy HH:mm:ss");
                                row.Cells["colCAgente"].Value = dr["agente"].ToString();
                                row.Cells["colCModelo"].Value = dr["modelo"].ToString();
                                int tokIn = Convert.ToInt32(dr["tokens_input"]);
                                int tokOut = Convert.ToInt32(dr["tokens_output"]);
                                row.Cells["colCInput"].Value = tokIn.ToString("N0");
                                row.Cells["colCOutput"].Value = tokOut.ToString("N0");
                                decimal custo = Convert.ToDecimal(dr["custo_usd"]);
                                // Each call's cost is shown with six decimals and the label total
                                // with four. For example, calls costing 0.000125 and 0.000250 show
                                // as such, and their sum of 0.000375 appears as $0.0004.
                                row.Cells["colCCusto"].Value = custo.ToString("0.000000");
                                row.Cells["colCTempo"].Value = dr["tempo_ms"] == DBNull.Value ? "" : Convert.ToInt32(dr["tempo_ms"]).ToString("N0");
                                bool sucesso = Convert.ToBoolean(dr["sucesso"]);
                                row.Cells["colCSucesso"].Value = sucesso ? "Sim" : "Não";
                                row.Cells["colCErro"].Value = dr["erro_mensagem"] == DBNull.Value ? "" : dr["erro_mensagem"].ToString();

                                // Failed calls are tinted, but they are still counted in the
                                // totals below.
                                if (!sucesso)
                                    row.DefaultCellStyle.BackColor = Color.MistyRose;

                                totalCusto += custo;
                                // The token total adds input and output of every call, e.g. 1,200
                                // in and 300 out add 1,500.
                                totalTokens += tokIn + tokOut;
                                totalChamadas++;
                            }
                        }
                    }
                }

                // The counts and sums cover exactly the rows the grid shows.
                lblTotalConsumo.Text = "Chamadas: " + totalChamadas + "  |  Tokens: " + totalTokens.ToString("N0") + "  |  Custo: $" + totalCusto.ToString("0.0000");
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erro ao carregar consumo: " + ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        // ===================== ABA MAPEAMENTOS =====================
        private void CriarAbaMapeamentos()
        {
            // Search bar on top, delete button at the bottom, and the grid of learned mappings
            // filling the rest.
            TabPage tab = new TabPage("Mapeamentos Aprendidos");
            tabControl.TabPages.Add(tab);

            Panel topPanel = new Panel();
            topPanel.Dock = DockStyle.Top;
            topPanel.Height = 50;
            tab.Controls.Add(topPanel);

            Label lblBusca = new Label();
            lblBusca.Text = "Buscar:";
            lblBusca.Location = new Point(10, 15);
            lblBusca.AutoSize = true;
            topPanel.Controls.Add(lblBusca);

            txtBuscaMapeamento = new TextBox();
            txtBuscaMapeamento.Location = new Point(60, 12);
            txtBuscaMapeamento.Width = 250;
            // Pressing Enter in the search box runs the same reload as the Buscar button.
            txtBuscaMapeamento.KeyDown += delegate(object s, KeyEventArgs ev) { if (ev.KeyCode == Keys.Return) CarregarMapeamentos(); };
            topPanel.Controls.Add(txtBuscaMapeamento);

            btnBuscarMapeamento = new Button();
            btnBuscarMapeamento.Text = "Buscar";
            btnBuscarMapeamento.Location = new Point(320, 10);
            btnBuscarMapeamento.Size = new Size(80, 28);
            btnBuscarMapeamento.Click += delegate(object s, EventArgs ev) { CarregarMapeamentos(); };
            topPanel.Controls.Add(btnBuscarMapeamento);

            lblTotalMapeamentos = new Label();
            lblTotalMapeamentos.Location = new Point(420, 15);
            lblTotalMapeamentos.AutoSize = true;
            lblTotalMapeamentos.Font = new Font("Segoe UI", 9, FontStyle.Bold);
            topPanel.Controls.Add(lblTotalMapeamentos);

            // Painel de ação
            Panel acaoPanel = new Panel();
            acaoPanel.Dock = DockStyle.Bottom;
            acaoPanel.Height = 45;
            tab.Controls.Add(acaoPanel);

            btnExcluirMapeamento = new Button();
            btnExcluirMapeamento.Text = "Excluir Mapeamento";
            btnExcluirMapeamento.Size = new Size(150, 30);
            btnExcluirMapeamento.Location = new Point(10, 7);
            btnExcluirMapeamento.Click += new EventHandler(BtnExcluirMapeamento_Click);
            acaoPanel.Controls.Add(btnExcluirMapeamento);

            // Grid
            gridMapeamentos = new DataGridView();
            gridMapeamentos.Dock = DockStyle.Fill;
            gridMapeamentos.AllowUserToAddRows = false;
            gridMapeamentos.AllowUserToDeleteRows = false;
            gridMapeamentos.ReadOnly = true;
            gridMapeamentos.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            gridMapeamentos.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            gridMapeamentos.RowHeadersVisible = false;
            gridMapeamentos.BackgroundColor = Color.White;
            gridMapeamentos.ColumnHeadersDefaultCellStyle.Font = new Font("Segoe UI", 8.5f, FontStyle.Bold);
            gridMapeamentos.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(52, 73, 94);
            gridMapeamentos.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
            gridMapeamentos.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            gridMapeamentos.EnableHeadersVisualStyles = false;
            gridMapeamentos.ColumnHeadersHeight = 30;
            gridMapeamentos.RowTemplate.Height = 24;
            gridMapeamentos.AlternatingRowsDefaultCellStyle.BackColor = Color.FromArgb(245, 248, 250);

            gridMapeamentos.Columns.Add("colMId", "ID");
            // Hidden id; the delete handler reads the id from row.Tag, which the loader sets to
            // the same value.
            gridMapeamentos.Columns["colMId"].Visible = false;

            gridMapeamentos.Columns.Add("colMDescForn", "Descrição Fornecedor");
            gridMapeamentos.Columns["colMDescForn"].FillWeight = 25;
            gridMapeamentos.Columns["colMDescForn"].MinimumWidth = 120;

            gridMapeamentos.Columns.Add("colMEanForn", "EAN Forn.");
            gridMapeamentos.Columns["colMEanForn"].FillWeight = 12;
            gridMapeamentos.Columns["colMEanForn"].MinimumWidth = 80;

            gridMapeamentos.Columns.Add("colMProdId", "Prod ID");
            gridMapeamentos.Columns["colMProdId"].FillWeight = 6;
            gridMapeamentos.Columns["colMProdId"].MinimumWidth = 45;
            gridMapeamentos.Columns["colMProdId"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            gridMapeamentos.Columns.Add("colMNomeProd", "Produto Interno");
            gridMapeamentos.Columns["colMNomeProd"].FillWeight = 25;
            gridMapeamentos.Columns["colMNomeProd"].MinimumWidth = 120;

            gridMapeamentos.Columns.Add("colMConf", "Confiança");
            gridMapeamentos.Columns["colMConf"].FillWeight = 7;
            gridMapeamentos.Columns["colMConf"].MinimumWidth = 55;
            gridMapeamentos.Columns["colMConf"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            gridMapeamentos.Columns.Add("colMOrigem", "Origem");
            gridMapeamentos.Columns["colMOrigem"].FillWeight = 7;
            gridMapeamentos.Columns["colMOrigem"].MinimumWidth = 50;
            gridMapeamentos.Columns["colMOrigem"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            gridMapeamentos.Columns.Add("colMVezes", "Usos");
            gridMapeamentos.Columns["colMVezes"].FillWeight = 5;
            gridMapeamentos.Columns["colMVezes"].MinimumWidth = 35;
            gridMapeamentos.Columns["colMVezes"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            gridMapeamentos.Columns.Add("colMConfirmado", "Confirmado");
            gridMapeamentos.Columns["colMConfirmado"].FillWeight = 8;
            gridMapeamentos.Columns["colMConfirmado"].MinimumWidth = 60;
            gridMapeamentos.Columns["colMConfirmado"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            gridMapeamentos.Columns.Add("colMData", "Aprendido em");
            gridMapeamentos.Columns["colMData"].FillWeight = 12;
            gridMapeamentos.Columns["colMData"].MinimumWidth = 80;

            tab.Controls.Add(gridMapeamentos);
            gridMapeamentos.BringToFront();
        }

        /// <summary>
        /// Loads up to 500 learned mappings whose fornecedor_id appears in this company's
        /// manifestacao_nota rows, most recently used first. A substring search over the supplier
        /// description, internal product name or supplier EAN can narrow the list. Confirmed
        /// mappings and low-confidence ones are tinted differently.
        /// </summary>
        private void CarregarMapeamentos()
        {
            gridMapeamentos.Rows.Clear();
            int total = 0;

            try
            {
                // Trimmed, so a search of only spaces counts as no search and the unfiltered list
                // is loaded.
                string busca = txtBuscaMapeamento.Text.Trim();

                DB.ConexaoSql db = new DB.ConexaoSql();
                using (System.Data.SqlClient.SqlConnection conn = db.Open())
                {
                    // Busca fornecedor_ids das notas da empresa
                    using (System.Data.SqlClient.SqlCommand cmd = conn.CreateCommand())
                    {
                        cmd.CommandType = System.Data.CommandType.Text;
                        // Built in pieces: this base query ends inside the WHERE clause so the
                        // optional search can be appended with AND, and ORDER BY has to be
                        // appended last.
                        cmd.CommandText = @"SELECT TOP 500 * FROM ia_mapeamento_produtos (NOLOCK)
                            WHERE fornecedor_id IN (
                                SELECT DISTINCT fornecedor_id FROM manifestacao_nota (NOLOCK) WHERE empresa_id = @empresa_id
                            )";

                        // The term is wrapped as %term% and passed as a parameter, so it matches
                        // anywhere inside any of the three columns.
                        if (!string.IsNullOrEmpty(busca))
                        {
                            cmd.CommandText += " AND (descricao_fornecedor LIKE @busca OR nome_produto_interno LIKE @busca OR ean_fornecedor LIKE @busca)";
                            cmd.Parameters.Add("@busca", System.Data.SqlDbType.NVarChar).Value = "%" + busca + "%";
                        }

                        // Most recently used first, with ties on last use ordered by learning
                        // date. TOP 500 keeps the first 500 rows in this order.
                        cmd.CommandText += " ORDER BY data_ultima_utilizacao DESC, data_aprendizado DESC";
                        // @empresa_id is added after the text is complete; SqlClient binds
                        // parameters by name, so their order does not matter.
                        cmd.Parameters.Add("@empresa_id", System.Data.SqlDbType.Int).Value = UTEIS.UteisEmpresa.IdEmpresa;

                        using (System.Data.SqlClient.SqlDataReader dr = cmd.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                int idx = gridMapeamentos.Rows.Add();
                                DataGridViewRow row = gridMapeamentos.Rows[idx];

                                int id = Convert.ToInt32(dr["id"]);
                                row.Cells["colMId"].Value = id;
                                row.Cells["colMDescForn"].Value = dr["descricao_fornecedor"].ToString();
                                row.Cells["colMEanForn"].Value = dr["ean_fornecedor"] == DBNull.Value ? "" : dr["ean_fornecedor"].ToString();
                                row.Cells["colMProdId"].Value = Convert.ToInt32(dr["produto_id"]);
                                row.Cells["colMNomeProd"].Value = dr["nome_produto_interno"] == DBNull.Value ? "" : dr["nome_produto_interno"].ToString();
                                decimal conf = Convert.ToDecimal(dr["confianca"]);
                                // Shown rounded to a whole percent, while the tint test below uses
                                // the unrounded value. For example, 69.6 displays as 70% but is
                                // still below 70 and gets the low-confidence colour.
                                row.Cells["colMConf"].Value = conf.ToString("0") + "%";
                                row.Cells["colMOrigem"].Value = dr["origem"].ToString();
                                row.Cells["colMVezes"].Value = Convert.ToInt32(dr["vezes_utilizado"]);
                                bool confirmado = Convert.ToBoolean(dr["confirmado_por_usuario"]);
                                row.Cells["colMConfirmado"].Value = confirmado ? "Sim" : "Não";
                                DateTime dtApren = Convert.ToDateTime(dr["data_aprendizado"]);
                                row.Cells["colMData"].Value = dtApren.ToString("dd/MM/yyyy HH:mm");
                                // Tag holds the id as a boxed int for the delete handler.
                                row.Tag = id;

                                // User confirmation wins over confidence: a confirmed mapping at
                                // 50 gets Honeydew, and only unconfirmed mappings under 70 get
                                // LemonChiffon. All others keep the default background.
                                if (confirmado)
                                    row.DefaultCellStyle.BackColor = Color.Honeydew;
                                else if (conf < 70)
                                    row.DefaultCellStyle.BackColor = Color.LemonChiffon;
                            }
                        }
                    }
                }

                // The count is taken from the grid, so it matches the rows shown and is at most
                // 500.
                total = gridMapeamentos.Rows.Count;
                lblTotalMapeamentos.Text = "Total: " + total + " mapeamento(s)";
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erro ao carregar mapeamentos: " + ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Deletes the selected mapping by id after confirmation and reloads the grid; the
        /// confirmation text tells the user the IA will learn the mapping again.
        /// </summary>
        private void BtnExcluirMapeamento_Click(object sender, EventArgs e)
        {
            if (gridMapeamentos.CurrentRow == null) return;

            // Every row in this grid gets its Tag from CarregarMapeamentos as the int id, so this
            // conversion recovers the row id.
            int mapId = Convert.ToInt32(gridMapeamentos.CurrentRow.Tag);
            string descForn = gridMapeamentos.CurrentRow.Cells["colMDescForn"].Value?.ToString() ?? "";

            DialogResult dr = MessageBox.Show(
                "Excluir mapeamento?\n\n" + descForn + "\n\nA IA irá reaprender na próxima vez.",
                "Confirmar Exclusão", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dr != DialogResult.Yes) return;

            try
            {
                DB.ConexaoSql db = new DB.ConexaoSql();
                using (System.Data.SqlClient.SqlConnection conn = db.Open())
                {
                    using (System.Data.SqlClient.SqlCommand cmd = conn.CreateCommand())
                    {
                        cmd.CommandType = System.Data.CommandType.Text;
                        cmd.CommandText = "DELETE FROM ia_mapeamento_produtos WHERE id = @id";
                        cmd.Parameters.Add("@id", System.Data.SqlDbType.Int).Value = mapId;
                        cmd.ExecuteNonQuery();
                    }
                }

                // The reload drops the deleted row and updates the total; no success message is
                // shown.
                CarregarMapeamentos();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erro: " + ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Stops the refresh timer so it does not tick after the form closes. The null check covers
        /// a form that closes before its Load event has created the timer.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (timerRefresh != null)
                timerRefresh.Stop();
            base.OnFormClosed(e);
        }
    }
}
