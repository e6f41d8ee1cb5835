/*
 * Shows the TEF card transactions recorded for this terminal on a chosen date, optionally filtered
 * by status, and lets the operator reprint a receipt or cancel a transaction. On load, the form
 * sets default filters, creates the SiTef client when TEF is enabled, and fills the grid through
 * CarregarTransacoes. Each grid row carries an object array in its Tag, and the reprint and cancel
 * handlers read it by fixed index, so its layout and those reads must change together. Printing
 * passes the receipt text through the shared field ComprovanteImpressaoTEF: imprimeComprovanteTEF
 * sets it and then calls the ESC/POS printer routine that reads it. Cancelling calls SiTef when a
 * client exists, then writes status 'C' to the database and reloads the grid.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using POJOS;
using DB;
using DAO;
using UTEIS;
using FORMSNFCE;
using CRESCEVENDAS;

namespace FORMSSELFCHECKOUT
{
    public class FrmTransacoesTef : Form
    {
        System.ComponentModel.IContainer components;
        private Panel pnlTopo;
        private Label lblTitulo;
        private Panel pnlFiltros;
        private Label lblFiltroData;
        private DateTimePicker dtpData;
        private Label lblFiltroStatus;
        private ComboBox cmbStatus;
        private Button btnFiltrar;
        private DataGridView dgvTransacoes;
        private DataGridViewTextBoxColumn colNSU;
        private DataGridViewTextBoxColumn colDataHora;
        private DataGridViewTextBoxColumn colTipo;
        private DataGridViewTextBoxColumn colBandeira;
        private DataGridViewTextBoxColumn colValor;
        private DataGridViewTextBoxColumn colStatus;
        private Panel pnlRodape;
        private Label lblTotal;
        private Button btnReimprimir;
        private Button btnCancelar;
        private Button btnVoltar;

        /// <summary>
        /// Stays null unless ConfigFrenteCaixa.Tef is "S"; btnCancelar_Click then skips the SiTef
        /// call and only updates the database.
        /// </summary>
        private CliSitefAPI clisitef;
        /// <summary>
        /// Text of the receipt copy about to be printed; imprimeComprovanteTEF must set it before
        /// each call to ImprimirComprovanteTefEscPos, which has no parameter for the text.
        /// </summary>
        private string ComprovanteImpressaoTEF = "";
        /// <summary>
        /// Built once when the form is constructed: the first ten characters of the server date
        /// string, with slashes removed, form the file name, so a "dd/MM/yyyy" prefix becomes
        /// "ddMMyyyy".
        /// </summary>
        private string LogTEF = Application.StartupPath + @"\log_tef\LogTef-" + UteisForms.DataServidor().ToString().Substring(0, 10).Replace("/", "") + ".txt";

        public FrmTransacoesTef()
        {
            InitializeComponent();
            // Lets the form's KeyDown handler see Escape even while the grid or another control
            // has focus.
            this.KeyPreview = true;
        }

        private void FrmTransacoesTef_Load(object sender, EventArgs e)
        {
            TemaVisual.AplicarTemaCores(this);

            try
            {
                // Defaults to today and to index 0 ("Todas"), which adds no status condition to
                // the query.
                dtpData.Value = DateTime.Today;
                cmbStatus.SelectedIndex = 0;

                if (ConfigFrenteCaixa.Tef == "S")
                    clisitef = new CliSitefAPI();

                CarregarTransacoes();
            }
            catch (Exception ex)
            {
                FrmMensagem.Erro("Erro ao carregar transacoes: " + ex.Message, "Erro");
            }
        }

        private void FrmTransacoesTef_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                this.Close();
        }

        private void CarregarTransacoes()
        {
            try
            {
                // Clears old rows first so that pressing Filtrar again replaces the list instead
                // of appending to it.
                dgvTransacoes.Rows.Clear();

                string filtroStatus = "";
                // Indexes follow the combo item order set in InitializeComponent: 1 Aprovadas →
                // 'F', 2 Canceladas → 'C', 3 Pendentes → 'N'. Index 0 or no selection adds no
                // filter, so rows with 'T' or other codes appear only under "Todas".
                switch (cmbStatus.SelectedIndex)
                {
                    case 1: filtroStatus = " AND status_transacao = 'F'"; break;
                    case 2: filtroStatus = " AND status_transacao = 'C'"; break;
                    case 3: filtroStatus = " AND status_transacao = 'N'"; break;
                }

                object dataRef;
                // The date literal format depends on the connection type: type 2 gives
                // "yyyy/MM/dd" (e.g. 2024/03/05), any other value gives "dd/MM/yyyy" (05/03/2024),
                // compared as text against data_transacao.
                if (ConfigFrenteCaixa.Tipo_ConexaoBanco == 2)
                    dataRef = string.Format("{0:yyyy/MM/dd}", dtpData.Value.Date);
                else
                    dataRef = dtpData.Value.Date.ToString("dd/MM/yyyy");

                // Limited to this terminal's id and ordered by descending id, so the newest
                // transaction is listed first.
                string sql = "SELECT transacao_tef_id, terminal_id, data_transacao, hora_transacao, " +
                             "numcupom, valor, status_transacao, nsu_host, cod_autorizacao, " +
                             "comprovante_cliente, comprovante_estabelecimento, nome_rede " +
                             "FROM transacao_tef (NOLOCK) WHERE terminal_id = " + ConfigFrenteCaixa.IdTerminal.ToString() +
                             " AND data_transacao = '" + dataRef + "'" + filtroStatus +
                             " ORDER BY transacao_tef_id DESC";

                DataTable dt = null;
                // The connection is disposed right after the read; only the returned DataTable is
                // used afterwards.
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    TransacaoTefDAO dao = new TransacaoTefDAO(conn);
                    dt = dao.getDataTable(sql);
                }

                // Only rows with status 'F' are added to this total; cancelled and pending amounts
                // are shown in the grid but not summed.
                decimal totalAprovado = 0;

                // A null or empty result leaves the grid empty and the label shows a total of
                // 0,00.
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        int rowIdx = dgvTransacoes.Rows.Add();
                        dgvTransacoes.Rows[rowIdx].Cells["colNSU"].Value = dr["nsu_host"].ToString();
                        // Date and hour are joined as their plain string forms, with no
                        // reformatting.
                        dgvTransacoes.Rows[rowIdx].Cells["colDataHora"].Value = dr["data_transacao"].ToString() + " " + dr["hora_transacao"].ToString();
                        // The "Tipo" column shows the authorization code.
                        dgvTransacoes.Rows[rowIdx].Cells["colTipo"].Value = dr["cod_autorizacao"].ToString();
                        dgvTransacoes.Rows[rowIdx].Cells["colBandeira"].Value = dr["nome_rede"].ToString();

                        decimal valor = 0;
                        // A null valor is shown as 0 and adds nothing to the total.
                        if (dr["valor"] != DBNull.Value)
                            valor = Convert.ToDecimal(dr["valor"]);
                        dgvTransacoes.Rows[rowIdx].Cells["colValor"].Value = valor;

                        string status = dr["status_transacao"].ToString();
                        string statusDesc = "";
                        // Maps the one-letter status to a label; an unknown code is shown as it
                        // is.
                        switch (status)
                        {
                            case "F": statusDesc = "FINALIZADA"; break;
                            case "C": statusDesc = "CANCELADA"; break;
                            case "N": statusDesc = "PENDENTE"; break;
                            case "T": statusDesc = "TRANSACAO"; break;
                            default: statusDesc = status; break;
                        }
                        dgvTransacoes.Rows[rowIdx].Cells["colStatus"].Value = statusDesc;

                        // Tag layout read by index elsewhere: 0 customer receipt, 1 establishment
                        // receipt, 2 transaction id, 3 raw status code, 4 coupon number, 5 date, 6
                        // hour. Indices 4 to 6 keep the raw column values, which may be DBNull.
                        dgvTransacoes.Rows[rowIdx].Tag = new object[] {
                            dr["comprovante_cliente"]?.ToString() ?? "",
                            dr["comprovante_estabelecimento"]?.ToString() ?? "",
                            dr["transacao_tef_id"],
                            status,
                            dr["numcupom"],
                            dr["data_transacao"],
                            dr["hora_transacao"]
                        };

                        if (status == "F")
                            totalAprovado += valor;

                        // Cancelled rows turn red and pending ('N' or 'T') rows turn amber;
                        // finalized rows keep the grid's default white text.
                        if (status == "C")
                            dgvTransacoes.Rows[rowIdx].DefaultCellStyle.ForeColor = Color.FromArgb(255, 100, 100);
                        else if (status == "N" || status == "T")
                            dgvTransacoes.Rows[rowIdx].DefaultCellStyle.ForeColor = Color.FromArgb(255, 200, 50);
                    }
                }

                lblTotal.Text = "Total Finalizado: R$ " + totalAprovado.ToString("N2");
                // Called after the rows are rebuilt, because clearing and adding rows changes the
                // selection that the buttons depend on.
                AtualizarBotoes();
            }
            catch (Exception ex)
            {
                // Any failure is logged to the TEF log file and shown to the user; rows added
                // before the failure stay in the grid.
                UteisForms.ArquivoLog(LogTEF, "[FrmTransacoesTef] CarregarTransacoes ERRO: " + ex.Message);
                FrmMensagem.Erro("Erro ao carregar transacoes TEF: " + ex.Message, "Erro");
            }
        }

        private void AtualizarBotoes()
        {
            // Both buttons turn on for any selected row; each handler checks the status itself
            // before acting.
            bool temSelecao = dgvTransacoes.SelectedRows.Count > 0 && dgvTransacoes.Rows.Count > 0;
            btnReimprimir.Enabled = temSelecao;
            btnCancelar.Enabled = temSelecao;
        }

        private void dgvTransacoes_SelectionChanged(object sender, EventArgs e)
        {
            AtualizarBotoes();
        }

        private void btnFiltrar_Click(object sender, EventArgs e)
        {
            CarregarTransacoes();
        }

        private void btnReimprimir_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgvTransacoes.SelectedRows.Count == 0) return;

                object[] tag = dgvTransacoes.SelectedRows[0].Tag as object[];
                if (tag == null)
                {
                    FrmMensagem.Atencao("Dados da transacao nao encontrados.", "Aviso");
                    return;
                }

                string compCliente = tag[0]?.ToString() ?? "";
                string compEstabelecimento = tag[1]?.ToString() ?? "";
                string status = tag[3]?.ToString() ?? "";

                // Only finalized ('F') transactions can be reprinted; the stored status code comes
                // from Tag index 3, not from the displayed label.
                if (status != "F")
                {
                    FrmMensagem.Atencao("Nao e possivel imprimir comprovante!\nTransacao nao finalizada.",
                        "Aviso");
                    return;
                }

                // Stops only when both copies are blank; if just one exists, the method goes on,
                // and the customer copy is always sent even when its text is empty.
                if (string.IsNullOrWhiteSpace(compCliente) && string.IsNullOrWhiteSpace(compEstabelecimento))
                {
                    FrmMensagem.Atencao("Comprovante nao encontrado para esta transacao.", "Aviso");
                    return;
                }

                // Printing errors are rethrown by the print methods and reach the catch below, so
                // the success message is not shown after a failure.
                imprimeComprovanteTEF(compCliente, compEstabelecimento);
                FrmMensagem.Info("Comprovante enviado para impressao.", "Reimprimir");
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(LogTEF, "[FrmTransacoesTef] btnReimprimir ERRO: " + ex.Message);
                FrmMensagem.Erro("Erro ao reimprimir comprovante: " + ex.Message, "Erro");
            }
        }

        private void imprimeComprovanteTEF(string ComprovanteCliente, string ComprovanteEstabelecimento)
        {
            try
            {
                // Appended after each receipt copy: the terminal id on one line, then the operator
                // id and name on the next.
                string separador = "TERMINAL:" + ConfigFrenteCaixa.IdTerminal.ToString() +
                                    "\nOPERADOR..... : " + ConfigFrenteCaixa.IdOperador.ToString() +
                                    " - " + ConfigFrenteCaixa.NomeOperador.ToString();

                UteisForms.ArquivoLog(LogTEF, "[FrmTransacoesTef] - imprimeComprovanteTEF : Entrou");

                // CLIENTE
                ComprovanteImpressaoTEF = ComprovanteCliente + separador;
                // The customer copy is always sent to the default printer.
                ImprimirComprovanteTefEscPos(ConfigFrenteCaixa.ImpressoraPadrao);
                UteisForms.ArquivoLog(LogTEF, "[FrmTransacoesTef] - Comprovante TEF - Cliente : Imprimiu");

                // ESTABELECIMENTO
                if (ConfiguracaoSistema.imprime_via_estabelecimento_tef == "S")
                {
                    // The establishment copy is printed only when the system setting
                    // imprime_via_estabelecimento_tef is "S".
                    ComprovanteImpressaoTEF = ComprovanteEstabelecimento + separador;
                    ImprimirComprovanteTefEscPos(ConfigFrenteCaixa.ImpressoraPadrao);
                    UteisForms.ArquivoLog(LogTEF, "[FrmTransacoesTef] - Comprovante TEF - Estabelecimento : Imprimiu");
                }

                UteisForms.ArquivoLog(LogTEF, "[FrmTransacoesTef] - imprimeComprovanteTEF : Saiu");
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(LogTEF, "[FrmTransacoesTef] - imprimeComprovanteTEF ERRO: " + ex.Message);
                // Rethrows after logging so btnReimprimir_Click can report the error.
                throw;
            }
        }

        // IMPRESSAO ESC/POS direta
        private void ImprimirComprovanteTefEscPos(string portaImpressora)
        {
            try
            {
                // Lines are laid out for a 48-column printer width.
                var esc = new EscPosBuilder()
                    .Init()
                    .SetLineWidth(48);

                if (!string.IsNullOrWhiteSpace(ComprovanteImpressaoTEF))
                {
                    // CRLF and lone CR are turned into LF first, so each line of the stored
                    // receipt becomes exactly one printed line.
                    string[] linhas = ComprovanteImpressaoTEF
                        .Replace("\r\n", "\n").Replace("\r", "\n")
                        .Split('\n');

                    foreach (var txt in linhas)
                        esc.AddLine(new EscPosLine(txt, EscAlign.Left));
                }

                // Three blank lines are fed before the cut, even when the receipt text is empty.
                esc.AddEmpty(3);
                esc.Cut(false);

                byte[] bytes = esc.Build();
                // Sends the raw ESC/POS bytes to the printer named in portaImpressora.
                RawPrinter.Send(portaImpressora, bytes);
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(LogTEF, "[FrmTransacoesTef] - ImprimirComprovanteTefEscPos ERRO: " + ex.Message);
                throw;
            }
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgvTransacoes.SelectedRows.Count == 0) return;

                object[] tag = dgvTransacoes.SelectedRows[0].Tag as object[];
                if (tag == null) return;

                string status = tag[3]?.ToString() ?? "";
                // The id comes from Tag index 2 and the NSU from the visible grid cell; a
                // non-numeric id throws and is reported by the outer catch.
                int idTransacao = Convert.ToInt32(tag[2]);
                string nsu = dgvTransacoes.SelectedRows[0].Cells["colNSU"].Value?.ToString() ?? "";

                if (status == "C")
                {
                    FrmMensagem.Atencao("Esta transacao ja foi cancelada.", "Aviso");
                    return;
                }

                // Only finalized ('F') or pending ('N') transactions can be cancelled; 'T' and any
                // other code are rejected here.
                if (status != "F" && status != "N")
                {
                    FrmMensagem.Atencao("Somente transacoes finalizadas ou pendentes podem ser canceladas.", "Aviso");
                    return;
                }

                if (!FrmMensagem.Pergunta("Deseja realmente cancelar a transacao NSU " + nsu + "?",
                    "Confirmar Cancelamento"))
                    return;

                // Cancela no SiTef via FinalizaTransacao(0)
                if (clisitef != null)
                {
                    try
                    {
                        // A null or DBNull coupon number falls back to 0 before it is formatted.
                        int numCupom = 0;
                        if (tag[4] != null && tag[4] != DBNull.Value)
                            numCupom = Convert.ToInt32(tag[4]);

                        string dataTef = tag[5]?.ToString() ?? "";
                        string horaTef = tag[6]?.ToString() ?? "";
                        string dataStr = UteisForms.formataDataTef(dataTef);
                        string horaStr = UteisForms.formataHoraTef(horaTef);
                        string numCupomStr = UteisForms.getCodigo(numCupom, 6);

                        CliSitefAPI.ResetContadores();
                        // Coupon, date and hour are passed to SiTef as ASCII byte arrays, each
                        // ending in a zero byte.
                        byte[] nvNumCupom = System.Text.Encoding.ASCII.GetBytes(numCupomStr + "\0");
                        byte[] nvData = System.Text.Encoding.ASCII.GetBytes(dataStr + "\0");
                        byte[] nvHora = System.Text.Encoding.ASCII.GetBytes(horaStr + "\0");
                        // Called with 0 as the first argument, which the comment above identifies
                        // as the cancel path.
                        clisitef.FinalizaTransacao(0, nvNumCupom, nvData, nvHora);

                        UteisForms.ArquivoLog(LogTEF, "[FrmTransacoesTef] - Cancelamento SiTef OK - IdTransacao=" + idTransacao.ToString());
                    }
                    catch (Exception exSitef)
                    {
                        // A SiTef error is only logged; the code still goes on to mark the
                        // transaction as cancelled in the database.
                        UteisForms.ArquivoLog(LogTEF, "[FrmTransacoesTef] - Cancelamento SiTef ERRO: " + exSitef.Message);
                    }
                }

                // Runs whether the SiTef step was skipped, succeeded or failed.
                AtualizaStatusTransacaoTef("C", idTransacao, ConfigFrenteCaixa.IdTerminal);
                FrmMensagem.Info("Transacao cancelada com sucesso.", "Cancelamento");
                // Reloads the grid so the row shows its new status and the total is recalculated.
                CarregarTransacoes();
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(LogTEF, "[FrmTransacoesTef] btnCancelar ERRO: " + ex.Message);
                FrmMensagem.Erro("Erro ao cancelar transacao: " + ex.Message, "Erro");
            }
        }

        private void AtualizaStatusTransacaoTef(string Status, int IdTransacao, int IdTerminal)
        {
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    TransacaoTefDAO dao = new TransacaoTefDAO(conn);
                    TransacaoTef transacaoTef = new TransacaoTef();
                    transacaoTef.IdTransacaoTef = IdTransacao;
                    transacaoTef.StatusTransacao = Status;
                    transacaoTef.IdTerminal = IdTerminal;
                    dao.AtualizarStatus(transacaoTef);
                }
            }
            catch (Exception ex)
            {
                // Database errors are logged and not rethrown, so the caller still shows its
                // success message.
                UteisForms.ArquivoLog(LogTEF, "[FrmTransacoesTef] AtualizaStatusTransacaoTef ERRO: " + ex.Message);
            }
        }

        private void btnVoltar_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Frees the designer component container when one exists, then lets the base form dispose
        /// its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires the Load, KeyDown, SelectionChanged and button Click
        /// handlers. The column Name values must match the strings used in CarregarTransacoes, and
        /// the cmbStatus item order must match its switch indexes.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlTopo = new System.Windows.Forms.Panel();
            this.lblTitulo = new System.Windows.Forms.Label();
            this.pnlFiltros = new System.Windows.Forms.Panel();
            this.dtpData = new System.Windows.Forms.DateTimePicker();
            this.cmbStatus = new System.Windows.Forms.ComboBox();
            this.btnFiltrar = new System.Windows.Forms.Button();
            this.lblFiltroData = new System.Windows.Forms.Label();
            this.lblFiltroStatus = new System.Windows.Forms.Label();
            this.dgvTransacoes = new System.Windows.Forms.DataGridView();
            this.colNSU = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDataHora = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTipo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBandeira = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colValor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlRodape = new System.Windows.Forms.Panel();
            this.lblTotal = new System.Windows.Forms.Label();
            this.btnReimprimir = new System.Windows.Forms.Button();
            this.btnCancelar = new System.Windows.Forms.Button();
            this.btnVoltar = new System.Windows.Forms.Button();
            this.pnlTopo.SuspendLayout();
            this.pnlFiltros.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.dgvTransacoes).BeginInit();
            this.pnlRodape.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTopo
            // 
            this.pnlTopo.BackColor = System.Drawing.Color.FromArgb(0, 122, 204);
            this.pnlTopo.Controls.Add(this.lblTitulo);
            this.pnlTopo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTopo.Location = new System.Drawing.Point(0, 0);
            this.pnlTopo.Name = "pnlTopo";
            this.pnlTopo.Size = new System.Drawing.Size(1024, 60);
            this.pnlTopo.TabIndex = 0;
            // 
            // lblTitulo
            // 
            this.lblTitulo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTitulo.Font = new System.Drawing.Font("Segoe UI", 20F, System.Drawing.FontStyle.Bold);
            this.lblTitulo.ForeColor = System.Drawing.Color.White;
            this.lblTitulo.Location = new System.Drawing.Point(0, 0);
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Size = new System.Drawing.Size(1024, 60);
            this.lblTitulo.TabIndex = 0;
            this.lblTitulo.Text = "Transações TEF";
            this.lblTitulo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlFiltros
            // 
            this.pnlFiltros.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            this.pnlFiltros.Controls.Add(this.lblFiltroData);
            this.pnlFiltros.Controls.Add(this.dtpData);
            this.pnlFiltros.Controls.Add(this.lblFiltroStatus);
            this.pnlFiltros.Controls.Add(this.cmbStatus);
            this.pnlFiltros.Controls.Add(this.btnFiltrar);
            this.pnlFiltros.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFiltros.Location = new System.Drawing.Point(0, 60);
            this.pnlFiltros.Name = "pnlFiltros";
            this.pnlFiltros.Padding = new System.Windows.Forms.Padding(10);
            this.pnlFiltros.Size = new System.Drawing.Size(1024, 70);
            this.pnlFiltros.TabIndex = 1;
            // 
            // lblFiltroData
            // 
            this.lblFiltroData.AutoSize = true;
            this.lblFiltroData.Font = new System.Drawing.Font("Segoe UI", 14F);
            this.lblFiltroData.ForeColor = System.Drawing.Color.White;
            this.lblFiltroData.Location = new System.Drawing.Point(15, 20);
            this.lblFiltroData.Name = "lblFiltroData";
            this.lblFiltroData.Size = new System.Drawing.Size(56, 32);
            this.lblFiltroData.TabIndex = 0;
            this.lblFiltroData.Text = "Data:";
            // 
            // dtpData
            // 
            this.dtpData.CalendarFont = new System.Drawing.Font("Segoe UI", 14F);
            this.dtpData.Font = new System.Drawing.Font("Segoe UI", 14F);
            this.dtpData.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpData.Location = new System.Drawing.Point(80, 15);
            this.dtpData.Name = "dtpData";
            this.dtpData.Size = new System.Drawing.Size(220, 39);
            this.dtpData.TabIndex = 1;
            // 
            // lblFiltroStatus
            // 
            this.lblFiltroStatus.AutoSize = true;
            this.lblFiltroStatus.Font = new System.Drawing.Font("Segoe UI", 14F);
            this.lblFiltroStatus.ForeColor = System.Drawing.Color.White;
            this.lblFiltroStatus.Location = new System.Drawing.Point(330, 20);
            this.lblFiltroStatus.Name = "lblFiltroStatus";
            this.lblFiltroStatus.Size = new System.Drawing.Size(72, 32);
            this.lblFiltroStatus.TabIndex = 2;
            this.lblFiltroStatus.Text = "Status:";
            // 
            // cmbStatus
            // 
            this.cmbStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStatus.Font = new System.Drawing.Font("Segoe UI", 14F);
            this.cmbStatus.Items.AddRange(new object[] {
            "Todas",
            "Aprovadas",
            "Canceladas",
            "Pendentes"});
            this.cmbStatus.Location = new System.Drawing.Point(410, 15);
            this.cmbStatus.Name = "cmbStatus";
            this.cmbStatus.Size = new System.Drawing.Size(220, 39);
            this.cmbStatus.TabIndex = 3;
            // 
            // btnFiltrar
            // 
            this.btnFiltrar.BackColor = System.Drawing.Color.FromArgb(0, 122, 204);
            this.btnFiltrar.FlatAppearance.BorderSize = 0;
            this.btnFiltrar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFiltrar.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold);
            this.btnFiltrar.ForeColor = System.Drawing.Color.White;
            this.btnFiltrar.Location = new System.Drawing.Point(660, 10);
            this.btnFiltrar.Name = "btnFiltrar";
            this.btnFiltrar.Size = new System.Drawing.Size(160, 50);
            this.btnFiltrar.TabIndex = 4;
            this.btnFiltrar.Text = "Filtrar";
            this.btnFiltrar.UseVisualStyleBackColor = false;
            this.btnFiltrar.Click += new System.EventHandler(this.btnFiltrar_Click);
            // 
            // dgvTransacoes
            // 
            this.dgvTransacoes.AllowUserToAddRows = false;
            this.dgvTransacoes.AllowUserToDeleteRows = false;
            this.dgvTransacoes.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvTransacoes.BackgroundColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.dgvTransacoes.ColumnHeadersDefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle
            {
                BackColor = System.Drawing.Color.FromArgb(60, 60, 60),
                ForeColor = System.Drawing.Color.White,
                Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold),
                Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter
            };
            this.dgvTransacoes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvTransacoes.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[]
            {
                this.colNSU,
                this.colDataHora,
                this.colTipo,
                this.colBandeira,
                this.colValor,
                this.colStatus
            });
            this.dgvTransacoes.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle
            {
                BackColor = System.Drawing.Color.FromArgb(40, 40, 40),
                ForeColor = System.Drawing.Color.White,
                Font = new System.Drawing.Font("Segoe UI", 14F),
                SelectionBackColor = System.Drawing.Color.FromArgb(0, 122, 204),
                SelectionForeColor = System.Drawing.Color.White
            };
            this.dgvTransacoes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvTransacoes.EnableHeadersVisualStyles = false;
            this.dgvTransacoes.GridColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.dgvTransacoes.Location = new System.Drawing.Point(0, 130);
            this.dgvTransacoes.MultiSelect = false;
            this.dgvTransacoes.Name = "dgvTransacoes";
            this.dgvTransacoes.ReadOnly = true;
            this.dgvTransacoes.RowHeadersVisible = false;
            this.dgvTransacoes.RowHeadersWidth = 51;
            this.dgvTransacoes.RowTemplate.Height = 40;
            this.dgvTransacoes.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvTransacoes.Size = new System.Drawing.Size(1024, 438);
            this.dgvTransacoes.TabIndex = 2;
            this.dgvTransacoes.SelectionChanged += new System.EventHandler(this.dgvTransacoes_SelectionChanged);
            // 
            // colNSU
            // 
            this.colNSU.HeaderText = "NSU";
            this.colNSU.MinimumWidth = 6;
            this.colNSU.Name = "colNSU";
            this.colNSU.ReadOnly = true;
            // 
            // colDataHora
            // 
            this.colDataHora.HeaderText = "Data/Hora";
            this.colDataHora.MinimumWidth = 6;
            this.colDataHora.Name = "colDataHora";
            this.colDataHora.ReadOnly = true;
            // 
            // colTipo
            // 
            this.colTipo.HeaderText = "Tipo";
            this.colTipo.MinimumWidth = 6;
            this.colTipo.Name = "colTipo";
            this.colTipo.ReadOnly = true;
            // 
            // colBandeira
            // 
            this.colBandeira.HeaderText = "Bandeira";
            this.colBandeira.MinimumWidth = 6;
            this.colBandeira.Name = "colBandeira";
            this.colBandeira.ReadOnly = true;
            // 
            // colValor
            // 
            this.colValor.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle
            {
                Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight,
                Format = "N2"
            };
            this.colValor.HeaderText = "Valor";
            this.colValor.MinimumWidth = 6;
            this.colValor.Name = "colValor";
            this.colValor.ReadOnly = true;
            // 
            // colStatus
            // 
            this.colStatus.HeaderText = "Status";
            this.colStatus.MinimumWidth = 6;
            this.colStatus.Name = "colStatus";
            this.colStatus.ReadOnly = true;
            // 
            // pnlRodape
            // 
            this.pnlRodape.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            this.pnlRodape.Controls.Add(this.lblTotal);
            this.pnlRodape.Controls.Add(this.btnReimprimir);
            this.pnlRodape.Controls.Add(this.btnCancelar);
            this.pnlRodape.Controls.Add(this.btnVoltar);
            this.pnlRodape.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlRodape.Location = new System.Drawing.Point(0, 568);
            this.pnlRodape.Name = "pnlRodape";
            this.pnlRodape.Size = new System.Drawing.Size(1024, 100);
            this.pnlRodape.TabIndex = 3;
            // 
            // lblTotal
            // 
            this.lblTotal.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.lblTotal.Font = new System.Drawing.Font("Segoe UI", 16F, System.Drawing.FontStyle.Bold);
            this.lblTotal.ForeColor = System.Drawing.Color.FromArgb(0, 200, 83);
            this.lblTotal.Location = new System.Drawing.Point(550, 10);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(460, 35);
            this.lblTotal.TabIndex = 0;
            this.lblTotal.Text = "Total: R$ 0,00";
            this.lblTotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnReimprimir
            // 
            this.btnReimprimir.BackColor = System.Drawing.Color.FromArgb(0, 122, 204);
            this.btnReimprimir.Enabled = false;
            this.btnReimprimir.FlatAppearance.BorderSize = 0;
            this.btnReimprimir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReimprimir.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold);
            this.btnReimprimir.ForeColor = System.Drawing.Color.White;
            this.btnReimprimir.Location = new System.Drawing.Point(10, 50);
            this.btnReimprimir.Name = "btnReimprimir";
            this.btnReimprimir.Size = new System.Drawing.Size(280, 45);
            this.btnReimprimir.TabIndex = 1;
            this.btnReimprimir.Text = "Reimprimir Comprovante";
            this.btnReimprimir.UseVisualStyleBackColor = false;
            this.btnReimprimir.Click += new System.EventHandler(this.btnReimprimir_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.BackColor = System.Drawing.Color.FromArgb(200, 120, 0);
            this.btnCancelar.Enabled = false;
            this.btnCancelar.FlatAppearance.BorderSize = 0;
            this.btnCancelar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelar.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold);
            this.btnCancelar.ForeColor = System.Drawing.Color.White;
            this.btnCancelar.Location = new System.Drawing.Point(300, 50);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(240, 45);
            this.btnCancelar.TabIndex = 2;
            this.btnCancelar.Text = "Cancelar Transação";
            this.btnCancelar.UseVisualStyleBackColor = false;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // btnVoltar
            // 
            this.btnVoltar.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnVoltar.BackColor = System.Drawing.Color.FromArgb(200, 35, 35);
            this.btnVoltar.FlatAppearance.BorderSize = 0;
            this.btnVoltar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnVoltar.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold);
            this.btnVoltar.ForeColor = System.Drawing.Color.White;
            this.btnVoltar.Location = new System.Drawing.Point(870, 50);
            this.btnVoltar.Name = "btnVoltar";
            this.btnVoltar.Size = new System.Drawing.Size(140, 45);
            this.btnVoltar.TabIndex = 3;
            this.btnVoltar.Text = "Voltar";
            this.btnVoltar.UseVisualStyleBackColor = false;
            this.btnVoltar.Click += new System.EventHandler(this.btnVoltar_Click);
            // 
            // FrmTransacoesTef
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(30, 30, 30);
            this.ClientSize = new System.Drawing.Size(1024, 668);
            this.Controls.Add(this.dgvTransacoes);
            this.Controls.Add(this.pnlRodape);
            this.Controls.Add(this.pnlFiltros);
            this.Controls.Add(this.pnlTopo);
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmTransacoesTef";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Transações TEF";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FrmTransacoesTef_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmTransacoesTef_KeyDown);
            this.pnlTopo.ResumeLayout(false);
            this.pnlFiltros.ResumeLayout(false);
            this.pnlFiltros.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.dgvTransacoes).EndInit();
            this.pnlRodape.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
