/*
 * Lists the current terminal's outgoing fiscal notes for one chosen date and reprints the DANFe of
 * the selected note on this touchscreen checkout. On load the date is set to today and
 * CarregarNotas fills the grid; the Buscar button and Enter in the number box rerun that query,
 * optionally narrowed to one note number. CarregarNotas builds the SQL, binds the result to
 * dgvNotas, then calls FormatarGrid to hide technical columns and label the rest. Reprinting reads
 * the XML from the selected row, runs it through DescomprimirXML and sends it to the SAT or NFe
 * printing class according to the terminal type. Errors go to a daily log file and are shown to
 * the operator.
 */
using System;
using System.Windows.Forms;
using UTEIS;
using System.Data;

namespace FORMSSELFCHECKOUT
{
    /// <summary>
    /// Frente Caixa Touchscreen - Reimpressao de DANFe
    /// Permite buscar e reimprimir notas fiscais
    /// </summary>
    public class FrmReimprimirNota : Form
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Every control below is created, laid out and wired to its event handler in
        /// InitializeComponent, so the handlers rely on that method having run in the constructor.
        /// </summary>
        private Panel pnlTopo;
        private Label lblTitulo;
        private Panel pnlFiltros;
        private Label lblData;
        private DateTimePicker dtpData;
        private Label lblNumNota;
        private TextBox txtNumNota;
        private Button btnFiltrar;
        private DataGridView dgvNotas;
        private Panel pnlRodape;
        private Button btnReimprimir;
        private Button btnVoltar;

        /// <summary>
        /// The log path is computed once, when the form is constructed: the server date's ToString
        /// is cut to its first 10 characters and slashes are removed, so a value starting
        /// "dd/MM/yyyy" gives LogSelfCheckout-ddMMyyyy.txt. A form left open past midnight keeps
        /// writing to the earlier file.
        /// </summary>
        private string ArquivoMensagem = System.Windows.Forms.Application.StartupPath + @"\log_dia\LogSelfCheckout-" + UTEIS.UteisForms.DataServidor().ToString().Substring(0, 10).Replace("/", "") + ".txt";

        public FrmReimprimirNota()
        {
            InitializeComponent();
        }

        private void FrmReimprimirNota_Load(object sender, EventArgs e)
        {
            // Aplicar Tema Visual
            TemaVisual.AplicarTemaCores(this);

            try
            {
                // The date must be set before the first load, because CarregarNotas reads dtpData;
                // the empty string means no number filter.
                dtpData.Value = DateTime.Today;
                CarregarNotas("");
                txtNumNota.Focus();
            }
            catch (Exception ex)
            {
                UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "[FrmReimprimirNota] Load ERRO: " + ex.Message);
                FrmMensagem.Erro("Erro ao carregar: " + ex.Message, "Erro");
            }
        }

        private void FrmReimprimirNota_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape reaches the form even while the text box or grid has focus, because
            // KeyPreview is set to true in InitializeComponent.
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }

        private void CarregarNotas(string numNota)
        {
            try
            {
                // Clearing first means an invalid number or an empty result leaves no rows from
                // the previous search on screen.
                dgvNotas.DataSource = null;
                dgvNotas.Columns.Clear();

                string dataFiltro = "";

                // The date literal's format depends on the connection type: type 2 gets
                // yyyy/MM/dd, any other value dd/MM/yyyy, compared against data_saida as an exact
                // match.
                if (POJOS.ConfigFrenteCaixa.Tipo_ConexaoBanco == 2)
                {
                    dataFiltro = String.Format("{0:yyyy/MM/dd}", dtpData.Value.Date);
                }
                else
                {
                    dataFiltro = dtpData.Value.Date.ToString("dd/MM/yyyy");
                }

                string Modelo = UTEIS.UteisNFCe.RetornoModelo();

                if (POJOS.ConfiguracaoSistema.validar_finaliza_pv == "S")
                {
                    // Modelo is later placed inside IN ('...'), so appending "','01" turns it into
                    // IN ('<modelo>','01') and adds model 01 notes when validar_finaliza_pv is
                    // "S".
                    Modelo = Modelo + "','01";
                }

                // The inner join on nf_saida_xml means a note with no XML row never appears. Only
                // status 0, 1 or 100 for this company and this terminal are listed, and uf is
                // returned empty and hidden later.
                string sql = @"SELECT NS.nf_saida_id, NS.numero_nota, NS.serie, P.nome_pessoa,
                                     NS.valor_nf, NS.status_sefaz, SS.motivo,
                                     NS.chavenfe, NS.recibo_sefaz, NS.protocolo_sefaz,
                                     '' as uf, NFX.xml_retorno, NFX.xml_envio,
                                     P.pessoa_id, NS.data_saida, NS.data_cadastro, NS.modelo
                              FROM nf_saida NS (NOLOCK)
                              INNER JOIN pessoa P (NOLOCK) ON (P.pessoa_id = NS.pessoa_id)
                              INNER JOIN status_sefaz SS (NOLOCK) ON (ss.status_id = NS.status_sefaz)
                              INNER JOIN nf_saida_xml NFX (NOLOCK) ON (NFX.nf_saida_id = NS.nf_saida_id)
                              WHERE NS.empresa_id = " + UTEIS.UteisEmpresa.IdEmpresa.ToString() + @"
                              AND NS.status_sefaz IN (0,1,100) 
                              AND modelo IN ('" + Modelo + @"') 
                              AND NS.data_saida = '" + dataFiltro + @"'
                              AND terminal_id = " + POJOS.ConfigFrenteCaixa.IdTerminal;

                if (!string.IsNullOrWhiteSpace(numNota))
                {
                    long numeroNota;
                    // Only a value that parses as a long is appended to the SQL; input such as
                    // "12a" shows a warning and returns, leaving the grid cleared.
                    if (!long.TryParse(numNota, out numeroNota))
                    {
                        FrmMensagem.Atencao("Numero da nota invalido.", "Aviso");
                        return;
                    }
                    sql += @" AND NS.numero_nota = " + numeroNota.ToString();
                }

                // Newest notes come first, so the grid's initial current row is the note with the
                // highest id.
                sql += " ORDER BY NS.nf_saida_id DESC";

                DataTable retorno = UteisForms.getDataTable(sql);

                // A null or empty result leaves the grid without columns, which
                // btnReimprimir_Click then treats as nothing selected.
                if (retorno != null && retorno.Rows.Count > 0)
                {
                    dgvNotas.DataSource = retorno;
                    FormatarGrid();
                }
                else
                {
                    dgvNotas.DataSource = null;
                }
            }
            catch (Exception ex)
            {
                UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "[FrmReimprimirNota] CarregarNotas ERRO: " + ex.Message);
                FrmMensagem.Erro("Erro ao buscar notas: " + ex.Message, "Erro");
            }
        }

        private void FormatarGrid()
        {
            try
            {
                // Each column is checked with Contains before use, so a missing column is skipped
                // instead of throwing; any failure here is only logged, not shown.
                if (dgvNotas.Columns.Count == 0)
                    return;

                // Ocultar colunas tecnicas
                if (dgvNotas.Columns.Contains("nf_saida_id"))
                    dgvNotas.Columns["nf_saida_id"].Visible = false;
                if (dgvNotas.Columns.Contains("chavenfe"))
                    dgvNotas.Columns["chavenfe"].Visible = false;
                if (dgvNotas.Columns.Contains("recibo_sefaz"))
                    dgvNotas.Columns["recibo_sefaz"].Visible = false;
                if (dgvNotas.Columns.Contains("protocolo_sefaz"))
                    dgvNotas.Columns["protocolo_sefaz"].Visible = false;
                if (dgvNotas.Columns.Contains("uf"))
                    dgvNotas.Columns["uf"].Visible = false;
                if (dgvNotas.Columns.Contains("xml_retorno"))
                    dgvNotas.Columns["xml_retorno"].Visible = false;
                if (dgvNotas.Columns.Contains("xml_envio"))
                    dgvNotas.Columns["xml_envio"].Visible = false;
                if (dgvNotas.Columns.Contains("pessoa_id"))
                    dgvNotas.Columns["pessoa_id"].Visible = false;
                if (dgvNotas.Columns.Contains("data_cadastro"))
                    dgvNotas.Columns["data_cadastro"].Visible = false;

                // Formatar colunas visiveis
                if (dgvNotas.Columns.Contains("numero_nota"))
                {
                    dgvNotas.Columns["numero_nota"].HeaderText = "Nº Nota";
                    dgvNotas.Columns["numero_nota"].Width = 100;
                }
                if (dgvNotas.Columns.Contains("serie"))
                {
                    dgvNotas.Columns["serie"].HeaderText = "Serie";
                    dgvNotas.Columns["serie"].Width = 60;
                }
                if (dgvNotas.Columns.Contains("nome_pessoa"))
                {
                    dgvNotas.Columns["nome_pessoa"].HeaderText = "Cliente";
                    dgvNotas.Columns["nome_pessoa"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                }
                if (dgvNotas.Columns.Contains("valor_nf"))
                {
                    dgvNotas.Columns["valor_nf"].HeaderText = "Valor";
                    dgvNotas.Columns["valor_nf"].Width = 120;
                    // N2 shows the value with two decimals in the current culture, right-aligned.
                    dgvNotas.Columns["valor_nf"].DefaultCellStyle.Format = "N2";
                    dgvNotas.Columns["valor_nf"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                }
                if (dgvNotas.Columns.Contains("status_sefaz"))
                {
                    dgvNotas.Columns["status_sefaz"].HeaderText = "Status";
                    dgvNotas.Columns["status_sefaz"].Width = 70;
                }
                if (dgvNotas.Columns.Contains("motivo"))
                {
                    dgvNotas.Columns["motivo"].HeaderText = "Motivo";
                    dgvNotas.Columns["motivo"].Width = 200;
                }
                if (dgvNotas.Columns.Contains("data_saida"))
                {
                    dgvNotas.Columns["data_saida"].HeaderText = "Data";
                    dgvNotas.Columns["data_saida"].Width = 100;
                    dgvNotas.Columns["data_saida"].DefaultCellStyle.Format = "dd/MM/yyyy";
                }
                if (dgvNotas.Columns.Contains("modelo"))
                {
                    dgvNotas.Columns["modelo"].HeaderText = "Mod";
                    dgvNotas.Columns["modelo"].Width = 50;
                }
            }
            catch (Exception ex)
            {
                UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "[FrmReimprimirNota] FormatarGrid ERRO: " + ex.Message);
            }
        }

        private void btnFiltrar_Click(object sender, EventArgs e)
        {
            CarregarNotas(txtNumNota.Text.Trim());
        }

        /// <summary>
        /// Pressing Enter here runs the same trimmed search as the Buscar button.
        /// </summary>
        private void txtNumNota_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                CarregarNotas(txtNumNota.Text.Trim());
            }
        }

        private void btnReimprimir_Click(object sender, EventArgs e)
        {
            try
            {
                // RowCount is 0 after an empty or failed search, so this guard keeps the cell
                // lookups below from running on a grid without rows.
                if (dgvNotas.CurrentRow == null || dgvNotas.RowCount == 0)
                {
                    FrmMensagem.Atencao("Selecione uma nota para reimprimir.", "Aviso");
                    return;
                }

                string xmlContent = "";
                // A status of "100" reads xml_retorno; any other listed status (0 or 1) falls back
                // to xml_envio. A null cell becomes "", which the check below rejects.
                string status = dgvNotas.CurrentRow.Cells["status_sefaz"].Value?.ToString() ?? "";

                if (status == "100")
                {
                    xmlContent = dgvNotas.CurrentRow.Cells["xml_retorno"].Value?.ToString() ?? "";
                }
                else
                {
                    xmlContent = dgvNotas.CurrentRow.Cells["xml_envio"].Value?.ToString() ?? "";
                }

                if (string.IsNullOrWhiteSpace(xmlContent))
                {
                    FrmMensagem.Atencao("XML da nota nao encontrado.", "Aviso");
                    return;
                }

                // The column content is passed through DescomprimirXML before printing, so the
                // printer classes receive its output, not the raw column text.
                string xmlDecompressed = UTEIS.UteisForms.DescomprimirXML(xmlContent);

                string numNota = dgvNotas.CurrentRow.Cells["numero_nota"].Value?.ToString() ?? "";

                UteisForms.ArquivoLog(ArquivoMensagem, "[FrmReimprimirNota] Reimprimindo nota " + numNota);

                // TipoTerminal 5 prints through the SAT class; every other terminal type prints
                // through the NFe DANFe class.
                if (POJOS.ConfigFrenteCaixa.TipoTerminal == 5)
                {
                    ACBrConfig.TransmissaoSAT_ACBr transacaosat = new ACBrConfig.TransmissaoSAT_ACBr();
                    transacaosat.ImprimeDanfeSAT(xmlDecompressed, 0);
                }
                else
                {
                    ACBrConfig.TransmissaoACBr acbr = new ACBrConfig.TransmissaoACBr();
                    acbr.ImprimeDanfeNFe(xmlDecompressed, 0, false);
                }

                // The success message appears once the print call returns without an exception.
                FrmMensagem.Info("Impressao enviada com sucesso!\nNota: " + numNota, "Reimprimir");
            }
            catch (Exception ex)
            {
                UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "[FrmReimprimirNota] btnReimprimir ERRO: " + ex.Message);
                FrmMensagem.Erro("Erro ao reimprimir: " + ex.Message, "Erro");
            }
        }

        private void btnVoltar_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Controls.Add order matters for docking: dgvNotas is added first and docks last, so its
        /// Fill takes only the space left by pnlTopo, pnlFiltros and pnlRodape. Load and KeyDown
        /// are wired at the end, and layout is suspended until every property is set.
        /// </summary>
        private void InitializeComponent()
        {
            pnlTopo = new Panel();
            lblTitulo = new Label();
            pnlFiltros = new Panel();
            lblData = new Label();
            dtpData = new DateTimePicker();
            lblNumNota = new Label();
            txtNumNota = new TextBox();
            btnFiltrar = new Button();
            dgvNotas = new DataGridView();
            pnlRodape = new Panel();
            btnReimprimir = new Button();
            btnVoltar = new Button();

            pnlTopo.SuspendLayout();
            pnlFiltros.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvNotas).BeginInit();
            pnlRodape.SuspendLayout();
            SuspendLayout();

            // pnlTopo
            pnlTopo.BackColor = System.Drawing.Color.FromArgb(0, 150, 136);
            pnlTopo.Controls.Add(lblTitulo);
            pnlTopo.Dock = DockStyle.Top;
            pnlTopo.Location = new System.Drawing.Point(0, 0);
            pnlTopo.Name = "pnlTopo";
            pnlTopo.Size = new System.Drawing.Size(1024, 60);
            pnlTopo.TabIndex = 0;

            // lblTitulo
            lblTitulo.Dock = DockStyle.Fill;
            lblTitulo.Font = new System.Drawing.Font("Segoe UI", 20F, System.Drawing.FontStyle.Bold);
            lblTitulo.ForeColor = System.Drawing.Color.White;
            lblTitulo.Location = new System.Drawing.Point(0, 0);
            lblTitulo.Name = "lblTitulo";
            lblTitulo.Size = new System.Drawing.Size(1024, 60);
            lblTitulo.TabIndex = 0;
            lblTitulo.Text = "Reimprimir Nota Fiscal";
            lblTitulo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // pnlFiltros
            pnlFiltros.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            pnlFiltros.Controls.Add(lblData);
            pnlFiltros.Controls.Add(dtpData);
            pnlFiltros.Controls.Add(lblNumNota);
            pnlFiltros.Controls.Add(txtNumNota);
            pnlFiltros.Controls.Add(btnFiltrar);
            pnlFiltros.Dock = DockStyle.Top;
            pnlFiltros.Location = new System.Drawing.Point(0, 60);
            pnlFiltros.Name = "pnlFiltros";
            pnlFiltros.Size = new System.Drawing.Size(1024, 70);
            pnlFiltros.TabIndex = 1;

            // lblData
            lblData.AutoSize = true;
            lblData.Font = new System.Drawing.Font("Segoe UI", 14F);
            lblData.ForeColor = System.Drawing.Color.White;
            lblData.Location = new System.Drawing.Point(15, 20);
            lblData.Name = "lblData";
            lblData.Size = new System.Drawing.Size(56, 32);
            lblData.TabIndex = 0;
            lblData.Text = "Data:";

            // dtpData
            dtpData.Font = new System.Drawing.Font("Segoe UI", 14F);
            dtpData.Format = DateTimePickerFormat.Short;
            dtpData.Location = new System.Drawing.Point(80, 15);
            dtpData.Name = "dtpData";
            dtpData.Size = new System.Drawing.Size(200, 39);
            dtpData.TabIndex = 1;

            // lblNumNota
            lblNumNota.AutoSize = true;
            lblNumNota.Font = new System.Drawing.Font("Segoe UI", 14F);
            lblNumNota.ForeColor = System.Drawing.Color.White;
            lblNumNota.Location = new System.Drawing.Point(310, 20);
            lblNumNota.Name = "lblNumNota";
            lblNumNota.Size = new System.Drawing.Size(70, 32);
            lblNumNota.TabIndex = 2;
            lblNumNota.Text = "Nº Nota:";

            // txtNumNota
            txtNumNota.Font = new System.Drawing.Font("Segoe UI", 14F);
            txtNumNota.Location = new System.Drawing.Point(410, 15);
            txtNumNota.Name = "txtNumNota";
            txtNumNota.Size = new System.Drawing.Size(200, 39);
            txtNumNota.TabIndex = 3;
            txtNumNota.KeyDown += new KeyEventHandler(txtNumNota_KeyDown);

            // btnFiltrar
            btnFiltrar.BackColor = System.Drawing.Color.FromArgb(0, 150, 136);
            btnFiltrar.FlatAppearance.BorderSize = 0;
            btnFiltrar.FlatStyle = FlatStyle.Flat;
            btnFiltrar.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold);
            btnFiltrar.ForeColor = System.Drawing.Color.White;
            btnFiltrar.Location = new System.Drawing.Point(640, 10);
            btnFiltrar.Name = "btnFiltrar";
            btnFiltrar.Size = new System.Drawing.Size(160, 50);
            btnFiltrar.TabIndex = 4;
            btnFiltrar.Text = "Buscar";
            btnFiltrar.UseVisualStyleBackColor = false;
            btnFiltrar.Click += new EventHandler(btnFiltrar_Click);

            // dgvNotas
            dgvNotas.AllowUserToAddRows = false;
            dgvNotas.AllowUserToDeleteRows = false;
            dgvNotas.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvNotas.BackgroundColor = System.Drawing.Color.FromArgb(40, 40, 40);
            dgvNotas.ColumnHeadersDefaultCellStyle = new DataGridViewCellStyle
            {
                BackColor = System.Drawing.Color.FromArgb(60, 60, 60),
                ForeColor = System.Drawing.Color.White,
                Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Bold),
                Alignment = DataGridViewContentAlignment.MiddleCenter
            };
            dgvNotas.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvNotas.DefaultCellStyle = new DataGridViewCellStyle
            {
                BackColor = System.Drawing.Color.FromArgb(40, 40, 40),
                ForeColor = System.Drawing.Color.White,
                Font = new System.Drawing.Font("Segoe UI", 13F),
                SelectionBackColor = System.Drawing.Color.FromArgb(0, 150, 136),
                SelectionForeColor = System.Drawing.Color.White
            };
            dgvNotas.Dock = DockStyle.Fill;
            dgvNotas.EnableHeadersVisualStyles = false;
            dgvNotas.GridColor = System.Drawing.Color.FromArgb(60, 60, 60);
            dgvNotas.Location = new System.Drawing.Point(0, 130);
            dgvNotas.MultiSelect = false;
            dgvNotas.Name = "dgvNotas";
            dgvNotas.ReadOnly = true;
            dgvNotas.RowHeadersVisible = false;
            dgvNotas.RowHeadersWidth = 51;
            dgvNotas.RowTemplate.Height = 45;
            dgvNotas.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvNotas.Size = new System.Drawing.Size(1024, 438);
            dgvNotas.TabIndex = 2;

            // pnlRodape
            pnlRodape.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            pnlRodape.Controls.Add(btnReimprimir);
            pnlRodape.Controls.Add(btnVoltar);
            pnlRodape.Dock = DockStyle.Bottom;
            pnlRodape.Location = new System.Drawing.Point(0, 568);
            pnlRodape.Name = "pnlRodape";
            pnlRodape.Size = new System.Drawing.Size(1024, 100);
            pnlRodape.TabIndex = 3;

            // btnReimprimir
            btnReimprimir.BackColor = System.Drawing.Color.FromArgb(0, 150, 136);
            btnReimprimir.FlatAppearance.BorderSize = 0;
            btnReimprimir.FlatStyle = FlatStyle.Flat;
            btnReimprimir.Font = new System.Drawing.Font("Segoe UI", 16F, System.Drawing.FontStyle.Bold);
            btnReimprimir.ForeColor = System.Drawing.Color.White;
            btnReimprimir.Location = new System.Drawing.Point(10, 25);
            btnReimprimir.Name = "btnReimprimir";
            btnReimprimir.Size = new System.Drawing.Size(350, 55);
            btnReimprimir.TabIndex = 0;
            btnReimprimir.Text = "Reimprimir DANFe";
            btnReimprimir.UseVisualStyleBackColor = false;
            btnReimprimir.Click += new EventHandler(btnReimprimir_Click);

            // btnVoltar
            btnVoltar.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnVoltar.BackColor = System.Drawing.Color.FromArgb(200, 35, 35);
            btnVoltar.FlatAppearance.BorderSize = 0;
            btnVoltar.FlatStyle = FlatStyle.Flat;
            btnVoltar.Font = new System.Drawing.Font("Segoe UI", 16F, System.Drawing.FontStyle.Bold);
            btnVoltar.ForeColor = System.Drawing.Color.White;
            btnVoltar.Location = new System.Drawing.Point(870, 25);
            btnVoltar.Name = "btnVoltar";
            btnVoltar.Size = new System.Drawing.Size(140, 55);
            btnVoltar.TabIndex = 1;
            btnVoltar.Text = "Voltar";
            btnVoltar.UseVisualStyleBackColor = false;
            btnVoltar.Click += new EventHandler(btnVoltar_Click);

            // FrmReimprimirNota
            AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = System.Drawing.Color.FromArgb(30, 30, 30);
            ClientSize = new System.Drawing.Size(1024, 668);
            Controls.Add(dgvNotas);
            Controls.Add(pnlRodape);
            Controls.Add(pnlFiltros);
            Controls.Add(pnlTopo);
            FormBorderStyle = FormBorderStyle.None;
            KeyPreview = true;
            Name = "FrmReimprimirNota";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Reimprimir Nota Fiscal";
            WindowState = FormWindowState.Maximized;
            Load += new EventHandler(FrmReimprimirNota_Load);
            KeyDown += new KeyEventHandler(FrmReimprimirNota_KeyDown);

            pnlTopo.ResumeLayout(false);
            pnlFiltros.ResumeLayout(false);
            pnlFiltros.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dgvNotas).EndInit();
            pnlRodape.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion
    }
}
