/*
 * Windows Forms screen that sends a data load (product groups, products, users) to the POS
 * Controle service and pulls recent sales back into local notes or tabs, logging every step as a
 * colored row in a grid. Each action handler follows the same path: it checks the _executando
 * flag, calls IniciarCarga, builds a RenmeRexController with AdicionarLinha as its progress
 * callback, awaits the controller, and calls FinalizarCarga in a finally block. The flag and the
 * log grid are the state these handlers share. IniciarCarga clears the grid, so each operation
 * starts with an empty log.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ESTOQUE
{
    public class FrmCargaRenmeRex : Form
    {
        // ============================================================
        // PALETA DE CORES - ESTILO COLORIDO
        // ============================================================
        private static readonly Color COR_HEADER = Color.FromArgb(30, 58, 95);
        /// <summary>
        /// Background for rows reporting success; FinalizarCarga also uses it to restore the send
        /// button and color the status label.
        /// </summary>
        private static readonly Color COR_VERDE = Color.FromArgb(46, 204, 113);
        private static readonly Color COR_FUNDO = Color.FromArgb(245, 247, 250);
        /// <summary>
        /// Row background colors passed to AdicionarLinha: OK for success, ERRO for failures, INFO
        /// as the default when no color is given, AVISO for warnings such as an empty sales result.
        /// </summary>
        private static readonly Color COR_LINHA_OK = Color.FromArgb(232, 245, 233);
        private static readonly Color COR_LINHA_ERRO = Color.FromArgb(255, 235, 238);
        private static readonly Color COR_LINHA_INFO = Color.FromArgb(227, 242, 253);
        private static readonly Color COR_LINHA_AVISO = Color.FromArgb(255, 248, 225);

        /// <summary>
        /// Set by IniciarCarga and cleared by FinalizarCarga; while true, the send and sales
        /// handlers refuse to start and closing the form asks for confirmation.
        /// </summary>
        private bool _executando = false;
        /// <summary>
        /// Error log file under the application folder; only the send and sales handlers write to
        /// it, and the photo handler reports errors in the grid only.
        /// </summary>
        private readonly string _logPath = Application.StartupPath + "\\RenmeRex\\Log_RenmeRex.txt";

        private IContainer components;
        private Panel pnlHeader;
        private Label lblTitulo;
        private Label lblSubtitulo;
        private Panel pnlOpcoes;
        private Label lblOpcoesTitulo;
        private CheckBox chkTodos;
        private CheckBox chkGrupos;
        private CheckBox chkProdutos;
        private CheckBox chkUsuarios;
        private CheckBox chkStatusTypes;
        private CheckBox chkProductTypes;
        private CheckBox chkUnitTypes;
        private Panel pnlAcoes;
        private Button btnEnviar;
        private Button btnLimpar;
        private Label lblStatus;
        private DataGridView gridLog;
        private DataGridViewTextBoxColumn colHora;
        private DataGridViewTextBoxColumn colMensagem;
        private DateTimePicker dtpIni;
        private DateTimePicker dtpFim;
        private Label lblDe;
        private Label lblAte;
        private Button buscarVendasPOS;
        private Button btn_fotos_grupo;

        /// <summary>
        /// AplicarEstilo runs after InitializeComponent, so its Text and MinimumSize (820x560)
        /// replace the designer values.
        /// </summary>
        public FrmCargaRenmeRex()
        {
            InitializeComponent();
            AplicarEstilo();
        }

        private void FrmCargaRenmeRex_Load(object sender, EventArgs e)
        {
            // Both visible item boxes start checked, so a first click on Enviar sends
            // groups/products and users.
            chkProdutos.Checked = true;
            chkUsuarios.Checked = true;
            AdicionarLinha("Sistema pronto. Selecione os itens e clique em Enviar Carga.", COR_LINHA_INFO);
        }

        // ============================================================
        // CHECKBOX SELECIONAR TODOS
        // ============================================================
        private void chkTodos_CheckedChanged(object sender, EventArgs e)
        {
            // Only the two visible boxes follow "Selecionar tudo"; the hidden group and type boxes
            // keep their state.
            bool flag = chkTodos.Checked;
            chkProdutos.Checked = flag;
            chkUsuarios.Checked = flag;
        }

        // ============================================================
        // BOTÃO ENVIAR
        // ============================================================
        private async void btnEnviar_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Deseja enviar a carga?", "Salvar informações!", 
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;

            // Checked only after the confirmation dialog, so an answer of Yes can still be
            // followed by the "in progress" warning.
            if (_executando)
            {
                MessageBox.Show("Uma carga já está em andamento. Aguarde.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            if (!chkProdutos.Checked && !chkUsuarios.Checked)
            {
                MessageBox.Show("Selecione ao menos um item para enviar.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // Validação de credenciais
            if (string.IsNullOrEmpty(POJOS.ConfiguracaoSistema.ocp_pos_controle) ||
                string.IsNullOrEmpty(POJOS.ConfiguracaoSistema.login_pos_controle) ||
                string.IsNullOrEmpty(POJOS.ConfiguracaoSistema.senha_pos_controle))
            {
                MessageBox.Show("Credenciais da POS Controle não configuradas.\nAcesse Configurações → POS Controle e preencha OCP, Login e Senha.", 
                    "Configuração ausente", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            IniciarCarga();

            try
            {
                // AdicionarLinha is handed over as the progress callback, so the controller's
                // messages appear in the same log grid.
                var controller = new RenmeRex.Controler.RenmeRexController(AdicionarLinha);
                var opcoes = new POJOS.RenmeRexCargaOpcoes
                {
                    EnviarProdutos  = chkProdutos.Checked,
                    EnviarUsuarios  = chkUsuarios.Checked
                };

                // The checkbox states are read into the options object before the await, so
                // changing them during the send has no effect on this run.
                await controller.EnviarCargaSelecionadaAsync(UTEIS.UteisEmpresa.IdEmpresa, opcoes);
                AdicionarLinha("══ Carga finalizada com sucesso! ══", COR_LINHA_OK);
            }
            catch (Exception ex)
            {
                AdicionarLinha($"✗ Erro crítico: {ex.Message}", COR_LINHA_ERRO);
                // The message is also written to the log file so failures remain after the grid is
                // cleared.
                UTEIS.UteisForms.ArquivoLogAuto(_logPath, $"<ERRO> FrmCargaRenmeRex.btnEnviar_Click — {ex.Message}");
            }
            finally
            {
                // Runs on success, error and the early returns alike, so the button and the flag
                // are always restored.
                FinalizarCarga();
            }
        }

        /// <summary>
        /// Handler for the "Buscar Vendas" button; it uses a fixed window rather than the
        /// dtpIni/dtpFim pickers.
        /// </summary>
        private async void button1_Click(object sender, EventArgs e)
        {
            if (_executando)
            {
                MessageBox.Show("Uma operação já está em andamento. Aguarde.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // Window spans yesterday and today: at 15:00 on day D, inicio is D-1 00:00:00 and fim
            // is D 23:59:59.
            DateTime inicio = DateTime.Now.Date.AddDays(-1);
            DateTime fim = DateTime.Now.Date.AddDays(1).AddSeconds(-1);

            if (inicio > fim)
            {
                MessageBox.Show("A data inicial não pode ser maior que a data final.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            IniciarCarga();

            try
            {
                var controller = new RenmeRex.Controler.RenmeRexController(AdicionarLinha);
                var vendas = await controller.BuscarVendasAsync(inicio, fim);

                if (vendas.Count == 0)
                {
                    AdicionarLinha("Nenhuma venda encontrada no período.", COR_LINHA_AVISO);
                    // Returning inside try still runs the finally block, which calls
                    // FinalizarCarga.
                    return;
                }

                AdicionarLinha($"{vendas.Count} venda(s) encontrada(s).", COR_LINHA_OK);

                foreach (var venda in vendas)
                {
                    // The list result carries only a summary, so each sale is fetched again by
                    // SalePosCodeID, one request at a time, in list order.
                    var vendaCompleta = await controller.BuscarVendaPorIdAsync(venda.SalePosCodeID);
                    // The local user id from the summary is copied onto the full sale before
                    // saving it.
                    vendaCompleta.IdUsuarioLocal = venda.IdUsuarioLocal;

                    // The configured operation type picks the target: "1" saves a note, "2" saves
                    // a tab, and any other value saves nothing for that sale.
                    if (POJOS.ConfiguracaoSistema.tipo_operacao_pos_controle == "1")
                        controller.SalvarNota(vendaCompleta);
                    else if (POJOS.ConfiguracaoSistema.tipo_operacao_pos_controle == "2")
                        controller.SalvarComanda(vendaCompleta);
                }

                AdicionarLinha("══ Processamento de vendas concluído! ══", COR_LINHA_OK);
            }
            catch (Exception ex)
            {
                AdicionarLinha($"✗ Erro: {ex.Message}", COR_LINHA_ERRO);
                UTEIS.UteisForms.ArquivoLogAuto(_logPath, $"<ERRO> FrmCargaRenmeRex.button1_Click — {ex.Message}");
            }
            finally
            {
                FinalizarCarga();
            }
        }

        /// <summary>
        /// Handler for the photo button, which the designer leaves hidden; it has no _executando
        /// check, unlike the other two actions.
        /// </summary>
        private async void btn_fotos_grupo_Click(object sender, EventArgs e)
        {
            IniciarCarga();

            try
            {
                var controller = new RenmeRex.Controler.RenmeRexController(AdicionarLinha);
                await controller.BuscarFotosGruposAsync();
                AdicionarLinha("══ Busca de fotos concluída! ══", COR_LINHA_OK);
            }
            catch (Exception ex)
            {
                AdicionarLinha($"✗ Erro: {ex.Message}", COR_LINHA_ERRO);
            }
            finally
            {
                FinalizarCarga();
            }
        }

        private void btnLimpar_Click(object sender, EventArgs e)
        {
            // Clears the grid only; the log file is not touched.
            gridLog.Rows.Clear();
        }

        // ============================================================
        // MÉTODO PARA ADICIONAR LINHA COM COR
        // ============================================================
        public void AdicionarLinha(string mensagem, Color? cor = null)
        {
            if (gridLog.InvokeRequired)
            {
                gridLog.Invoke(new Action(() => AdicionarLinha(mensagem, cor)));
                return;
            }

            // A null color falls back to the INFO color.
            Color corLinha = cor ?? COR_LINHA_INFO;
            string hora = DateTime.Now.ToString("HH:mm:ss");
            // Rows.Add returns the new row's index, which is used to style that row.
            int idx = gridLog.Rows.Add(hora, mensagem);
            
            // Aplica cor na linha
            gridLog.Rows[idx].DefaultCellStyle.BackColor = corLinha;
            gridLog.Rows[idx].DefaultCellStyle.ForeColor = Color.FromArgb(30, 30, 30);
            // Selection colors match the row colors so a selected row keeps its status color.
            gridLog.Rows[idx].DefaultCellStyle.SelectionBackColor = corLinha;
            gridLog.Rows[idx].DefaultCellStyle.SelectionForeColor = Color.FromArgb(30, 30, 30);
            
            // Scrolls to the newest row and repaints at once, so progress shows while long awaits
            // are running.
            gridLog.FirstDisplayedScrollingRowIndex = gridLog.RowCount - 1;
            gridLog.Refresh();
        }

        /// <summary>
        /// Raises the busy flag, disables only the send button, and clears the grid before writing
        /// the start line.
        /// </summary>
        private void IniciarCarga()
        {
            _executando = true;
            btnEnviar.Enabled = false;
            btnEnviar.Text = "Enviando...";
            btnEnviar.BackColor = Color.FromArgb(149, 165, 166);
            lblStatus.Text = "⏳ Em andamento...";
            lblStatus.ForeColor = Color.FromArgb(230, 126, 34);
            gridLog.Rows.Clear();
            AdicionarLinha("══ Iniciando operação POS Controle ══", COR_LINHA_INFO);
        }

        /// <summary>
        /// Undoes IniciarCarga and stamps the status label with the finish time; the label reads
        /// "Concluído" even when the operation ended in an error.
        /// </summary>
        private void FinalizarCarga()
        {
            _executando = false;
            btnEnviar.Enabled = true;
            btnEnviar.Text = "Enviar Carga";
            btnEnviar.BackColor = COR_VERDE;
            lblStatus.Text = $"✓ Concluído — {DateTime.Now:HH:mm:ss}";
            lblStatus.ForeColor = COR_VERDE;
        }

        private void AplicarEstilo()
        {
            this.BackColor = COR_FUNDO;
            this.Font = new Font("Segoe UI", 9f);
            this.Text = "POS Controle — Carga de Dados";
            this.MinimumSize = new Size(820, 560);
        }

        /// <summary>
        /// Closing is only questioned while an operation runs; answering No cancels the close, and
        /// Yes lets the form close with the operation still pending.
        /// </summary>
        private void FrmCargaRenmeRex_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_executando && MessageBox.Show("Uma operação está em andamento. Deseja fechar mesmo assim?",
                "Atenção", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
                e.Cancel = true;
        }

        private void pnlAcoes_Paint(object sender, PaintEventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the header, the options panel on the left, the action bar at the bottom and the
        /// log grid that fills the rest; several controls are created but hidden.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle estiloCabecalho = new DataGridViewCellStyle();
            pnlHeader = new Panel();
            lblSubtitulo = new Label();
            lblTitulo = new Label();
            pnlOpcoes = new Panel();
            lblOpcoesTitulo = new Label();
            chkTodos = new CheckBox();
            chkGrupos = new CheckBox();
            chkProdutos = new CheckBox();
            chkUsuarios = new CheckBox();
            chkStatusTypes = new CheckBox();
            chkProductTypes = new CheckBox();
            chkUnitTypes = new CheckBox();
            pnlAcoes = new Panel();
            btn_fotos_grupo = new Button();
            buscarVendasPOS = new Button();
            lblStatus = new Label();
            btnLimpar = new Button();
            btnEnviar = new Button();
            gridLog = new DataGridView();
            colHora = new DataGridViewTextBoxColumn();
            colMensagem = new DataGridViewTextBoxColumn();
            pnlHeader.SuspendLayout();
            pnlOpcoes.SuspendLayout();
            pnlAcoes.SuspendLayout();
            ((ISupportInitialize)gridLog).BeginInit();
            this.SuspendLayout();
            // 
            // pnlHeader
            // 
            pnlHeader.BackColor = Color.FromArgb(30, 58, 95);
            pnlHeader.Controls.Add(lblSubtitulo);
            pnlHeader.Controls.Add(lblTitulo);
            pnlHeader.Dock = DockStyle.Top;
            pnlHeader.Location = new Point(0, 0);
            pnlHeader.Name = "pnlHeader";
            pnlHeader.Size = new Size(860, 70);
            pnlHeader.TabIndex = 3;
            // 
            // lblSubtitulo
            // 
            lblSubtitulo.AutoSize = true;
            lblSubtitulo.Font = new Font("Segoe UI", 9f);
            lblSubtitulo.ForeColor = Color.FromArgb(180, 210, 240);
            lblSubtitulo.Location = new Point(22, 42);
            lblSubtitulo.Name = "lblSubtitulo";
            lblSubtitulo.Size = new Size(232, 15);
            lblSubtitulo.TabIndex = 0;
            lblSubtitulo.Text = "Envio de carga de dados para o PDV móvel";
            // 
            // lblTitulo
            // 
            lblTitulo.AutoSize = true;
            lblTitulo.Font = new Font("Segoe UI", 14f, FontStyle.Bold);
            lblTitulo.ForeColor = Color.White;
            lblTitulo.Location = new Point(20, 10);
            lblTitulo.Name = "lblTitulo";
            lblTitulo.Size = new Size(106, 25);
            lblTitulo.TabIndex = 1;
            lblTitulo.Text = "Carga POS";
            // 
            // pnlOpcoes
            // 
            pnlOpcoes.BackColor = Color.White;
            pnlOpcoes.Controls.Add(lblOpcoesTitulo);
            pnlOpcoes.Controls.Add(chkTodos);
            pnlOpcoes.Controls.Add(chkGrupos);
            pnlOpcoes.Controls.Add(chkProdutos);
            pnlOpcoes.Controls.Add(chkUsuarios);
            pnlOpcoes.Controls.Add(chkStatusTypes);
            pnlOpcoes.Controls.Add(chkProductTypes);
            pnlOpcoes.Controls.Add(chkUnitTypes);
            pnlOpcoes.Dock = DockStyle.Left;
            pnlOpcoes.Location = new Point(0, 70);
            pnlOpcoes.Name = "pnlOpcoes";
            pnlOpcoes.Size = new Size(159, 454);
            pnlOpcoes.TabIndex = 1;
            // 
            // lblOpcoesTitulo
            // 
            lblOpcoesTitulo.AutoSize = true;
            lblOpcoesTitulo.Font = new Font("Segoe UI", 9f, FontStyle.Bold);
            lblOpcoesTitulo.ForeColor = Color.FromArgb(30, 58, 95);
            lblOpcoesTitulo.Location = new Point(16, 16);
            lblOpcoesTitulo.Name = "lblOpcoesTitulo";
            lblOpcoesTitulo.Size = new Size(112, 15);
            lblOpcoesTitulo.TabIndex = 0;
            lblOpcoesTitulo.Text = "ITENS PARA ENVIO";
            // 
            // chkTodos
            // 
            chkTodos.AutoSize = true;
            chkTodos.Font = new Font("Segoe UI", 9f, FontStyle.Bold);
            chkTodos.ForeColor = Color.FromArgb(30, 58, 95);
            chkTodos.Location = new Point(16, 44);
            chkTodos.Name = "chkTodos";
            chkTodos.Size = new Size(113, 19);
            chkTodos.TabIndex = 1;
            chkTodos.Text = "Selecionar tudo";
            chkTodos.CheckedChanged += new EventHandler(chkTodos_CheckedChanged);
            // 
            // chkGrupos
            // 
            chkGrupos.AutoSize = true;
            chkGrupos.Font = new Font("Segoe UI", 9f);
            chkGrupos.ForeColor = Color.FromArgb(50, 50, 50);
            chkGrupos.Location = new Point(12, 337);
            chkGrupos.Name = "chkGrupos";
            chkGrupos.Size = new Size(126, 19);
            chkGrupos.TabIndex = 2;
            chkGrupos.Text = "Grupos de Produto";
            chkGrupos.Visible = false;
            // 
            // chkProdutos
            // 
            chkProdutos.AutoSize = true;
            chkProdutos.Font = new Font("Segoe UI", 9f);
            chkProdutos.ForeColor = Color.FromArgb(50, 50, 50);
            chkProdutos.Location = new Point(16, 72);
            chkProdutos.Name = "chkProdutos";
            chkProdutos.Size = new Size(124, 19);
            chkProdutos.TabIndex = 3;
            chkProdutos.Text = "Grupos e Produtos";
            // 
            // chkUsuarios
            // 
            chkUsuarios.AutoSize = true;
            chkUsuarios.Font = new Font("Segoe UI", 9f);
            chkUsuarios.ForeColor = Color.FromArgb(50, 50, 50);
            chkUsuarios.Location = new Point(16, 97);
            chkUsuarios.Name = "chkUsuarios";
            chkUsuarios.Size = new Size(71, 19);
            chkUsuarios.TabIndex = 4;
            chkUsuarios.Text = "Usuários";
            // 
            // chkStatusTypes
            // 
            chkStatusTypes.AutoSize = true;
            chkStatusTypes.Font = new Font("Segoe UI", 9f);
            chkStatusTypes.ForeColor = Color.FromArgb(50, 50, 50);
            chkStatusTypes.Location = new Point(12, 362);
            chkStatusTypes.Name = "chkStatusTypes";
            chkStatusTypes.Size = new Size(90, 19);
            chkStatusTypes.TabIndex = 5;
            chkStatusTypes.Text = "Status Types";
            chkStatusTypes.Visible = false;
            // 
            // chkProductTypes
            // 
            chkProductTypes.AutoSize = true;
            chkProductTypes.Font = new Font("Segoe UI", 9f);
            chkProductTypes.ForeColor = Color.FromArgb(50, 50, 50);
            chkProductTypes.Location = new Point(12, 390);
            chkProductTypes.Name = "chkProductTypes";
            chkProductTypes.Size = new Size(100, 19);
            chkProductTypes.TabIndex = 6;
            chkProductTypes.Text = "Product Types";
            chkProductTypes.Visible = false;
            // 
            // chkUnitTypes
            // 
            chkUnitTypes.AutoSize = true;
            chkUnitTypes.Font = new Font("Segoe UI", 9f);
            chkUnitTypes.ForeColor = Color.FromArgb(50, 50, 50);
            chkUnitTypes.Location = new Point(12, 418);
            chkUnitTypes.Name = "chkUnitTypes";
            chkUnitTypes.Size = new Size(80, 19);
            chkUnitTypes.TabIndex = 7;
            chkUnitTypes.Text = "Unit Types";
            chkUnitTypes.Visible = false;
            // 
            // pnlAcoes
            // 
            pnlAcoes.BackColor = Color.White;
            pnlAcoes.Controls.Add(btn_fotos_grupo);
            pnlAcoes.Controls.Add(buscarVendasPOS);
            pnlAcoes.Controls.Add(lblStatus);
            pnlAcoes.Controls.Add(btnLimpar);
            pnlAcoes.Controls.Add(btnEnviar);
            pnlAcoes.Dock = DockStyle.Bottom;
            pnlAcoes.Location = new Point(0, 524);
            pnlAcoes.Name = "pnlAcoes";
            pnlAcoes.Size = new Size(860, 56);
            pnlAcoes.TabIndex = 2;
            pnlAcoes.Paint += new PaintEventHandler(pnlAcoes_Paint);
            // 
            // btn_fotos_grupo
            // 
            btn_fotos_grupo.BackColor = Color.FromArgb(46, 204, 113);
            btn_fotos_grupo.Cursor = Cursors.Hand;
            btn_fotos_grupo.FlatAppearance.BorderSize = 0;
            btn_fotos_grupo.FlatStyle = FlatStyle.Flat;
            btn_fotos_grupo.Font = new Font("Segoe UI", 10f, FontStyle.Bold);
            btn_fotos_grupo.ForeColor = Color.White;
            btn_fotos_grupo.Location = new Point(287, 10);
            btn_fotos_grupo.Name = "btn_fotos_grupo";
            btn_fotos_grupo.Size = new Size(121, 36);
            btn_fotos_grupo.TabIndex = 4;
            btn_fotos_grupo.Text = "Fotos Grupo";
            btn_fotos_grupo.UseVisualStyleBackColor = false;
            btn_fotos_grupo.Visible = false;
            btn_fotos_grupo.Click += new EventHandler(btn_fotos_grupo_Click);
            // 
            // buscarVendasPOS
            // 
            buscarVendasPOS.BackColor = Color.FromArgb(46, 204, 113);
            buscarVendasPOS.Cursor = Cursors.Hand;
            buscarVendasPOS.FlatAppearance.BorderSize = 0;
            buscarVendasPOS.FlatStyle = FlatStyle.Flat;
            buscarVendasPOS.Font = new Font("Segoe UI", 10f, FontStyle.Bold);
            buscarVendasPOS.ForeColor = Color.White;
            buscarVendasPOS.Location = new Point(12, 10);
            buscarVendasPOS.Name = "buscarVendasPOS";
            buscarVendasPOS.Size = new Size(113, 36);
            buscarVendasPOS.TabIndex = 3;
            buscarVendasPOS.Text = "Buscar Vendas";
            buscarVendasPOS.UseVisualStyleBackColor = false;
            buscarVendasPOS.Click += new EventHandler(button1_Click);
            // 
            // lblStatus
            // 
            lblStatus.AutoSize = true;
            lblStatus.Font = new Font("Segoe UI", 9f);
            lblStatus.ForeColor = Color.FromArgb(100, 100, 100);
            lblStatus.Location = new Point(540, 21);
            lblStatus.Name = "lblStatus";
            lblStatus.Size = new Size(46, 15);
            lblStatus.TabIndex = 0;
            lblStatus.Text = "Pronto.";
            // 
            // btnLimpar
            // 
            btnLimpar.BackColor = Color.FromArgb(236, 240, 241);
            btnLimpar.Cursor = Cursors.Hand;
            btnLimpar.FlatAppearance.BorderColor = Color.FromArgb(189, 195, 199);
            btnLimpar.FlatAppearance.BorderSize = 0;
            btnLimpar.FlatStyle = FlatStyle.Flat;
            btnLimpar.Font = new Font("Segoe UI", 9f);
            btnLimpar.ForeColor = Color.FromArgb(80, 80, 80);
            btnLimpar.Location = new Point(426, 9);
            btnLimpar.Name = "btnLimpar";
            btnLimpar.Size = new Size(100, 36);
            btnLimpar.TabIndex = 1;
            btnLimpar.Text = "Limpar Log";
            btnLimpar.UseVisualStyleBackColor = false;
            btnLimpar.Click += new EventHandler(btnLimpar_Click);
            // 
            // btnEnviar
            // 
            btnEnviar.BackColor = Color.FromArgb(46, 204, 113);
            btnEnviar.Cursor = Cursors.Hand;
            btnEnviar.FlatAppearance.BorderSize = 0;
            btnEnviar.FlatStyle = FlatStyle.Flat;
            btnEnviar.Font = new Font("Segoe UI", 10f, FontStyle.Bold);
            btnEnviar.ForeColor = Color.White;
            btnEnviar.Location = new Point(139, 10);
            btnEnviar.Name = "btnEnviar";
            btnEnviar.Size = new Size(121, 36);
            btnEnviar.TabIndex = 2;
            btnEnviar.Text = "Enviar Carga";
            btnEnviar.UseVisualStyleBackColor = false;
            btnEnviar.Click += new EventHandler(btnEnviar_Click);
            // 
            // gridLog
            // 
            gridLog.AllowUserToAddRows = false;
            gridLog.AllowUserToDeleteRows = false;
            gridLog.AllowUserToResizeRows = false;
            gridLog.BackgroundColor = Color.FromArgb(245, 247, 250);
            gridLog.BorderStyle = BorderStyle.None;
            gridLog.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            estiloCabecalho.Alignment = DataGridViewContentAlignment.MiddleLeft;
            estiloCabecalho.BackColor = Color.FromArgb(30, 58, 95);
            estiloCabecalho.Font = new Font("Consolas", 8.5f);
            estiloCabecalho.ForeColor = Color.White;
            estiloCabecalho.SelectionBackColor = SystemColors.Highlight;
            estiloCabecalho.SelectionForeColor = SystemColors.HighlightText;
            estiloCabecalho.WrapMode = DataGridViewTriState.True;
            gridLog.ColumnHeadersDefaultCellStyle = estiloCabecalho;
            gridLog.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            gridLog.Columns.AddRange(new DataGridViewColumn[] { colHora, colMensagem });
            gridLog.Dock = DockStyle.Fill;
            gridLog.EnableHeadersVisualStyles = false;
            gridLog.Font = new Font("Consolas", 8.5f);
            gridLog.GridColor = Color.FromArgb(220, 225, 230);
            gridLog.Location = new Point(159, 70);
            gridLog.MultiSelect = false;
            gridLog.Name = "gridLog";
            gridLog.ReadOnly = true;
            gridLog.RowHeadersVisible = false;
            gridLog.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            gridLog.ShowEditingIcon = false;
            gridLog.Size = new Size(701, 454);
            gridLog.TabIndex = 0;
            // 
            // colHora
            // 
            colHora.HeaderText = "Hora";
            colHora.Name = "colHora";
            colHora.ReadOnly = true;
            colHora.Resizable = DataGridViewTriState.False;
            colHora.Width = 70;
            // 
            // colMensagem
            // 
            colMensagem.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            colMensagem.HeaderText = "Mensagem";
            colMensagem.Name = "colMensagem";
            colMensagem.ReadOnly = true;
            // 
            // FrmCargaRenmeRex
            // 
            this.AutoScaleDimensions = new SizeF(7f, 15f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(860, 580);
            this.Controls.Add(gridLog);
            this.Controls.Add(pnlOpcoes);
            this.Controls.Add(pnlAcoes);
            this.Controls.Add(pnlHeader);
            this.Font = new Font("Segoe UI", 9f);
            this.MinimumSize = new Size(820, 540);
            this.Name = "FrmCargaRenmeRex";
            this.Text = "Carga de Dados - POS";
            this.FormClosing += new FormClosingEventHandler(FrmCargaRenmeRex_FormClosing);
            this.Load += new EventHandler(FrmCargaRenmeRex_Load);
            pnlHeader.ResumeLayout(false);
            pnlHeader.PerformLayout();
            pnlOpcoes.ResumeLayout(false);
            pnlOpcoes.PerformLayout();
            pnlAcoes.ResumeLayout(false);
            pnlAcoes.PerformLayout();
            ((ISupportInitialize)gridLog).EndInit();
            this.ResumeLayout(false);
        }
    }
}
