/*
 * A WinForms dialog that sends ERP data to the RALLAVIK service, with tabs for product groups and
 * products, users, and NF-e XML notes, plus a grid of imported collector history. Each button
 * handler confirms the action, disables its buttons and awaits a Bll call, then shows the result
 * in labels and grids and turns the buttons back on in a finally block. The Bll calls receive
 * AppendLog and AtualizarProgresso as callbacks, and these marshal their updates back to the UI
 * thread. txtLog, lblStatusEnvio and gridErros are shared by the product and XML flows, so each
 * run overwrites what the previous run showed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using INTEGRACOES.RALLAVIK.Bll;

namespace ESTOQUE
{
    /// <summary>
    /// The dialog holds one instance of each Bll, so every send and comparison made from it goes
    /// through the same _bll and _xmlBll objects.
    /// </summary>
    public class FrmEnviarRallavikCore : Form
    {
        private System.ComponentModel.IContainer components;
        private TabControl tabControlCargas;
        private TabPage tabProdutos;
        private Label lblGruposPendentes;
        private Label lblProdutosPendentes;
        private Button btnEnviar;
        private TabPage tabUsuarios;
        private Label lblUsuariosInfo;
        private Button btnSincronizarUsuarios;
        private Label lblSistemas;
        private Button btnCarregarSistemas;
        private CheckedListBox clbSistemas;
        private TabPage tabXmlNfe;
        private Label lblPeriodo;
        private DateTimePicker dtInicio;
        private Label lblPeriodoAte;
        private DateTimePicker dtFim;
        private Button btnCompararXml;
        private Label lblResumoXml;
        private DataGridView gridComparacaoXml;
        private Button btnEnviarPendentesXml;
        private Label lblStatusEnvio;
        private ProgressBar progressEnvio;
        private GroupBox grpResultado;
        private Label lblResumoGruposTitulo;
        private Label lblResumoGrupos;
        private Label lblResumoProdutosTitulo;
        private Label lblResumoProdutos;
        private GroupBox grpErros;
        private DataGridView gridErros;
        private TextBox txtLog;
        private TabPage tabColetor;
        private Label lblTotalHistoricoTitulo;
        private Label lblTotalHistorico;
        private Button btnAtualizarHistorico;
        private DataGridView gridHistoricoColetas;
        private Button btnFechar;

        /// <summary>
        /// Used for pending counts, the group/product send, and loading systems and users.
        /// </summary>
        private readonly RallavikCoreBll _bll = new RallavikCoreBll();
        /// <summary>
        /// Used for both the XML comparison and the pending-note send, always with the
        /// dtInicio/dtFim period.
        /// </summary>
        private readonly XmlApiBll _xmlBll = new XmlApiBll();
        /// <summary>
        /// Log file in the application folder; CarregaHistorico writes its failures here.
        /// </summary>
        private readonly string LogCltV2 = Application.StartupPath + @"\LogCltV2.txt";

        public FrmEnviarRallavikCore()
        {
            InitializeComponent();
        }

        #region Load
        /// <summary>
        /// Empty typed lists are bound before formatting so that the grids already have columns for
        /// FormataGrid* to configure. The default period runs from the 1st of the server's current
        /// month to the server date, so a server date on the 17th gives the 1st to the 17th of that
        /// month.
        /// </summary>
        private void FrmEnviarRallavikCore_Load(object sender, EventArgs e)
        {
            AtualizarContagemPendentes();

            gridErros.DataSource = new List<RallavikCoreErroItem>();
            FormataGridErros();

            DateTime hoje = UTEIS.UteisForms.DataServidor();
            dtInicio.Value = new DateTime(hoje.Year, hoje.Month, 1);
            dtFim.Value = hoje;

            gridComparacaoXml.DataSource = new List<INTEGRACOES.RALLAVIK.Bll.XmlNotaComparacao>();
            FormataGridComparacaoXml();
        }

        /// <summary>
        /// Failures from either count are shown in a message box and not rethrown, so the form
        /// still finishes loading and a send can still refresh the labels afterwards.
        /// </summary>
        private void AtualizarContagemPendentes()
        {
            try
            {
                lblGruposPendentes.Text = "Grupos pendentes: " + _bll.ContarGruposPendentes().ToString();
                lblProdutosPendentes.Text = "Produtos novos (nunca enviados): " + _bll.ContarProdutosPendentes().ToString() + "  —  a carga reenvia todos (upsert: só grava o que mudou)";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region fCARREGA PRODUTOS
        /// <summary>
        /// The Bll may call this from another thread. In that case the call is re-posted to the UI
        /// thread with BeginInvoke, which queues it without waiting, and it returns at once so the
        /// text box is only touched on its own thread.
        /// </summary>
        private void AppendLog(string mensagem)
        {
            if (txtLog.InvokeRequired)
            {
                txtLog.BeginInvoke(new Action<string>(AppendLog), mensagem);
                return;
            }
            txtLog.AppendText(mensagem + Environment.NewLine);
        }

        /// <summary>
        /// Marshals to the UI thread in the same way as AppendLog, because AtualizarProgresso and
        /// the handlers both call it.
        /// </summary>
        private void AtualizarStatus(string mensagem)
        {
            if (lblStatusEnvio.InvokeRequired)
            {
                lblStatusEnvio.BeginInvoke(new Action<string>(AtualizarStatus), mensagem);
                return;
            }
            lblStatusEnvio.Text = mensagem;
        }

        /// <summary>
        /// Maximum is kept at least 1 and Value is clamped to it, because ProgressBar rejects a
        /// Value above Maximum. For example, ItensTotal 0 gives Maximum 1 and Value 0, and 300
        /// processed out of 250 gives Value 250. Contexto must be non-empty, because its first
        /// character is read to capitalize it. For example, "produtos", lote 2 of 5, 200 of 500 and
        /// 80 ms gives "Produtos — lote 2 de 5 (200 de 500) — último lote: 80 ms".
        /// </summary>
        private void AtualizarProgresso(RallavikCoreProgresso progresso)
        {
            if (progressEnvio.InvokeRequired)
            {
                progressEnvio.BeginInvoke(new Action<RallavikCoreProgresso>(AtualizarProgresso), progresso);
                return;
            }

            progressEnvio.Maximum = Math.Max(1, progresso.ItensTotal);
            progressEnvio.Value = Math.Min(progresso.ItensProcessados, progressEnvio.Maximum);

            string mensagem = char.ToUpper(progresso.Contexto[0]) + progresso.Contexto.Substring(1) + " — lote " + progresso.LoteAtual.ToString() + " de " + progresso.TotalLotes.ToString() + " (" + progresso.ItensProcessados.ToString() + " de " + progresso.ItensTotal.ToString() + ")";
            if (progresso.ElapsedMs > 0)
            {
                mensagem = mensagem + " — último lote: " + progresso.ElapsedMs.ToString() + " ms";
            }
            AtualizarStatus(mensagem);
        }

        /// <summary>
        /// async void event handler. The button stays disabled until finally, so a second send
        /// can't start while one is running. The stopwatch covers the whole awaited send, so the
        /// reported time includes every batch. Pending counts are recounted only after a successful
        /// send.
        /// </summary>
        private async void btnEnviar_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Confirma o envio dos grupos e produtos pendentes para o RALLAVIK?", "Enviar p/ RALLAVIK", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }

            btnEnviar.Enabled = false;
            txtLog.Clear();
            progressEnvio.Value = 0;
            AtualizarStatus("Iniciando envio...");
            Cursor = Cursors.WaitCursor;
            Stopwatch cronometroTotal = Stopwatch.StartNew();

            try
            {
                RallavikCoreEnvioResultado resultado = await _bll.EnviarGruposEProdutosAsync(AppendLog, AtualizarProgresso);

                cronometroTotal.Stop();
                AtualizarStatus("Envio concluído em " + FormatarDuracao(cronometroTotal.Elapsed) + ".");
                AtualizaResumoEnvio(resultado);
                AtualizarContagemPendentes();

                string strMsg = "Envio concluído em " + FormatarDuracao(cronometroTotal.Elapsed) + ".";
                // The icon and the extra line depend on the Erros count, so a run with some failed
                // items still ends as "concluído" but with a warning.
                if (resultado.Erros.Count > 0)
                {
                    strMsg = strMsg + "\n\n" + resultado.Erros.Count.ToString() + " item(ns) com erro - veja a lista \"Erros do Último Envio\".";
                }
                MessageBox.Show(strMsg, "Aviso", MessageBoxButtons.OK, resultado.Erros.Count > 0 ? MessageBoxIcon.Warning : MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                cronometroTotal.Stop();
                AtualizarStatus("Envio interrompido após " + FormatarDuracao(cronometroTotal.Elapsed) + " - " + ex.Message);
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor = Cursors.Default;
                btnEnviar.Enabled = true;
            }
        }

        /// <summary>
        /// Assigning a new DataSource rebuilds the grid columns, so FormataGridErros must run again
        /// after it.
        /// </summary>
        private void AtualizaResumoEnvio(RallavikCoreEnvioResultado resultado)
        {
            lblResumoGrupos.Text = "Criados: " + resultado.GruposCriados.ToString() + "    Atualizados: " + resultado.GruposAtualizados.ToString() + "    Sem alteração: " + resultado.GruposSemAlteracao.ToString() + "    Erros: " + resultado.GruposErro.ToString();
            lblResumoProdutos.Text = "Criados: " + resultado.ProdutosCriados.ToString() + "    Atualizados: " + resultado.ProdutosAtualizados.ToString() + "    Sem alteração: " + resultado.ProdutosSemAlteracao.ToString() + "    Erros: " + resultado.ProdutosErro.ToString();

            gridErros.DataSource = resultado.Erros;
            FormataGridErros();
        }

        /// <summary>Formata a duração de uma carga de forma ágil de ler (segundos com uma casa decimal, ou "2min 5s").</summary>
        private static string FormatarDuracao(TimeSpan duracao)
        {
            // For example, 125 s gives TotalMinutes 2.08, which prints "2min 5s", and 42.37 s
            // prints "42.4s" using the current culture's decimal separator.
            if (duracao.TotalMinutes >= 1)
            {
                return duracao.Minutes.ToString() + "min " + duracao.Seconds.ToString() + "s";
            }

            return duracao.TotalSeconds.ToString("0.0") + "s";
        }
        #endregion

        #region fCARREGA USUARIOS
        /// <summary>
        /// The list is cleared only after the await succeeds, so a failed query leaves the
        /// previously loaded systems in place.
        /// </summary>
        private async void btnCarregarSistemas_Click(object sender, EventArgs e)
        {
            btnCarregarSistemas.Enabled = false;
            Cursor = Cursors.WaitCursor;

            try
            {
                List<INTEGRACOES.RALLAVIK.DTO.Core.Response.SistemaResponse> sistemas = await _bll.ListarSistemasRallavikAsync();

                clbSistemas.Items.Clear();
                foreach (INTEGRACOES.RALLAVIK.DTO.Core.Response.SistemaResponse sistema in sistemas)
                {
                    clbSistemas.Items.Add(sistema);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erro ao consultar sistemas no RALLAVIK: " + ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor = Cursors.Default;
                btnCarregarSistemas.Enabled = true;
            }
        }

        /// <summary>
        /// The inner catch only writes the failure to txtLog, so the "concluída" box appears
        /// whether or not the sync failed and the user has to read the log. The outer try exists
        /// only so finally always restores the cursor and the button. txtLog is not cleared here,
        /// so these lines are added after any earlier log.
        /// </summary>
        private async void btnSincronizarUsuarios_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Confirma o envio da lista de usuários para o CLT_V2 e para o RALLAVIK?", "Sincronizar Usuários", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }

            btnSincronizarUsuarios.Enabled = false;
            Cursor = Cursors.WaitCursor;

            try
            {
                try
                {
                    await _bll.SincronizarUsuariosRallavikAsync(AppendLog);
                }
                catch (Exception ex)
                {
                    AppendLog("RALLAVIK: erro ao sincronizar - " + ex.Message);
                }

                MessageBox.Show("Sincronização de usuários concluída - veja o log na tela.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            finally
            {
                Cursor = Cursors.Default;
                btnSincronizarUsuarios.Enabled = true;
            }
        }
        #endregion

        #region fCARREGA XML NFE
        private async void btnCompararXml_Click(object sender, EventArgs e)
        {
            // Only the date parts are compared, so the same day for start and end is accepted.
            if (dtInicio.Value.Date > dtFim.Value.Date)
            {
                MessageBox.Show("A data inicial não pode ser depois da data final.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Both XML buttons are disabled, but finally re-enables only Comparar. "Enviar
            // Pendentes" comes back only through AtualizaComparacaoXml, when a successful
            // comparison finds pending notes.
            btnCompararXml.Enabled = false;
            btnEnviarPendentesXml.Enabled = false;
            txtLog.Clear();
            AtualizarStatus("Comparando...");
            Cursor = Cursors.WaitCursor;

            try
            {
                List<XmlNotaComparacao> comparacao = await _xmlBll.CompararComNuvemAsync(dtInicio.Value, dtFim.Value, AppendLog);

                AtualizaComparacaoXml(comparacao);
                AtualizarStatus("Comparação concluída.");
            }
            catch (Exception ex)
            {
                AtualizarStatus("Erro na comparação - " + ex.Message);
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor = Cursors.Default;
                btnCompararXml.Enabled = true;
            }
        }

        /// <summary>
        /// Sends for the same period that is on screen. After a successful send the comparison is
        /// run again, so the grid shows fresh statuses and the button's enabled state is recomputed
        /// from what is still pending.
        /// </summary>
        private async void btnEnviarPendentesXml_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Confirma o envio das notas pendentes (novas + cancelamentos ainda não propagados) para o RALLAVIK?", "Enviar Pendentes", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }

            btnEnviarPendentesXml.Enabled = false;
            btnCompararXml.Enabled = false;
            txtLog.Clear();
            AtualizarStatus("Enviando notas pendentes...");
            Cursor = Cursors.WaitCursor;

            try
            {
                XmlApiResultadoEnvio resultado = await _xmlBll.EnviarPendentesAsync(dtInicio.Value, dtFim.Value, AppendLog);

                AtualizarStatus("Envio concluído - " + resultado.Enviadas.ToString() + " enviada(s), " + resultado.Atualizadas.ToString() + " atualizada(s), " + resultado.Erros.ToString() + " erro(s).");
                // XML errors arrive as plain messages. They are wrapped as RallavikCoreErroItem
                // rows with Tipo "XML NF-e" so the shared error grid and its column format can be
                // reused.
                gridErros.DataSource = resultado.MensagensErro.Select(m => new RallavikCoreErroItem { Tipo = "XML NF-e", CodigoErp = "", Motivo = m }).ToList();
                FormataGridErros();

                // Atualiza status definitivo no grid por chave após o envio.
                List<XmlNotaComparacao> comparacaoAtualizada = await _xmlBll.CompararComNuvemAsync(dtInicio.Value, dtFim.Value, AppendLog);
                AtualizaComparacaoXml(comparacaoAtualizada);

                string strMsg = resultado.Enviadas.ToString() + " nota(s) nova(s) enviada(s) e " + resultado.Atualizadas.ToString() + " cancelamento(s) propagado(s) com sucesso.";
                if (resultado.Erros > 0)
                {
                    strMsg = strMsg + "\n\n" + resultado.Erros.ToString() + " item(ns) com erro - veja \"Erros do Último Envio\" na tela.";
                }
                MessageBox.Show(strMsg, "Aviso", MessageBoxButtons.OK, resultado.Erros > 0 ? MessageBoxIcon.Warning : MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                AtualizarStatus("Erro no envio - " + ex.Message);
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Re-enabled by hand here, because on failure AtualizaComparacaoXml may not have
                // run to set the button's state.
                btnEnviarPendentesXml.Enabled = true;
            }
            finally
            {
                Cursor = Cursors.Default;
                btnCompararXml.Enabled = true;
            }
        }

        /// <summary>
        /// Status text must match "Pendente" or "Cancelamento pendente" exactly, and any other
        /// status counts as synchronized. For example, 10 rows with 3 pending and 1 pending
        /// cancellation give Sincronizadas 6, and the send button is enabled because 3 + 1 &gt; 0.
        /// </summary>
        private void AtualizaComparacaoXml(List<XmlNotaComparacao> comparacao)
        {
            gridComparacaoXml.DataSource = comparacao;
            FormataGridComparacaoXml();

            int pendentes = comparacao.Count(c => c.Status == "Pendente");
            int cancelamentosPendentes = comparacao.Count(c => c.Status == "Cancelamento pendente");
            int sincronizadas = comparacao.Count - pendentes - cancelamentosPendentes;

            lblResumoXml.Text = "Total: " + comparacao.Count.ToString() + "    Sincronizadas: " + sincronizadas.ToString() + "    Pendentes: " + pendentes.ToString() + "    Cancelamentos pendentes: " + cancelamentosPendentes.ToString();
            btnEnviarPendentesXml.Enabled = pendentes + cancelamentosPendentes > 0;
        }
        #endregion

        #region fCARREGA COLETOR
        private void btnAtualizarHistorico_Click(object sender, EventArgs e)
        {
            CarregaHistorico();
        }

        /// <summary>
        /// Runs synchronously on the UI thread. On failure the full exception text goes to the
        /// LogCltV2 file, while the user sees only the message.
        /// </summary>
        private void CarregaHistorico()
        {
            try
            {
                List<POJOS.CltV2.CltV2ColetaImportada> historico = new INTEGRACOES.CltV2.CltV2Controller().ListarHistoricoImportacoes();

                gridHistoricoColetas.DataSource = historico;
                FormataGridHistorico();

                lblTotalHistorico.Text = historico.Count.ToString();
            }
            catch (Exception ex)
            {
                UTEIS.UteisForms.ArquivoLogAuto(LogCltV2, "CarregaHistorico -- ERRO: " + ex.ToString(), "CarregaHistorico", "C:\\Workspace\\BrideVik\\BrideVik\\ESTOQUE\\FrmEnviarRallavikCore.cs");
                MessageBox.Show("Erro ao carregar histórico de coletas: " + ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// ID, CNPJ and Usuário are hidden. The two date columns show day, month, year and time.
        /// </summary>
        private void FormataGridHistorico()
        {
            List<UTEIS.FormataColunaDataGrid> arrayFormat = new List<UTEIS.FormataColunaDataGrid>();
            arrayFormat.Add(NovaColuna("ID", "60", "", true));
            arrayFormat.Add(NovaColuna("Coleta", "80", "", false));
            arrayFormat.Add(NovaColuna("CNPJ", "120", "", true));
            arrayFormat.Add(NovaColuna("Descrição", "220", "", false));
            arrayFormat.Add(NovaColuna("Data da Coleta", "130", "dd/MM/yyyy HH:mm", false));
            arrayFormat.Add(NovaColuna("Qtd. Itens", "80", "", false));
            arrayFormat.Add(NovaColuna("Importada em", "130", "dd/MM/yyyy HH:mm", false));
            arrayFormat.Add(NovaColuna("Usuário", "70", "", true));

            UTEIS.UteisForms.formataGrade2(gridHistoricoColetas, arrayFormat);
        }
        #endregion

        #region novaColuna
        /// <summary>
        /// Called after every change of gridErros.DataSource, whether the errors came from products
        /// or from XML notes.
        /// </summary>
        private void FormataGridErros()
        {
            List<UTEIS.FormataColunaDataGrid> arrayFormat = new List<UTEIS.FormataColunaDataGrid>();
            arrayFormat.Add(NovaColuna("Tipo", "90", "", false));
            arrayFormat.Add(NovaColuna("Código ERP", "120", "", false));
            arrayFormat.Add(NovaColuna("Motivo", "420", "", false));

            UTEIS.UteisForms.formataGrade2(gridErros, arrayFormat);
        }

        private void FormataGridComparacaoXml()
        {
            List<UTEIS.FormataColunaDataGrid> arrayFormat = new List<UTEIS.FormataColunaDataGrid>();
            arrayFormat.Add(NovaColuna("Chave de Acesso", "300", "", false));
            arrayFormat.Add(NovaColuna("Data Emissão", "110", "dd/MM/yyyy", false));
            arrayFormat.Add(NovaColuna("Valor", "90", "N2", false));
            arrayFormat.Add(NovaColuna("Status", "140", "", false));
            // The nf_saida_id and cloud_id columns are hidden, so the user sees the key, date,
            // value and status.
            arrayFormat.Add(NovaColuna("nf_saida_id", "80", "", true));
            arrayFormat.Add(NovaColuna("cloud_id", "80", "", true));

            UTEIS.UteisForms.formataGrade2(gridComparacaoXml, arrayFormat);
        }

        /// <summary>Cria uma coluna para o componente FormataColunaDataGrid que posteriormente será enviado para a funcao statica FormataGrade</summary>
        /// <param name="nome">Nome que será exibido no cabeçalho da coluna</param>
        /// <param name="tamanho">Tamanho da coluna (Em px)</param>
        /// <param name="formato">Formatação -- EX: dd/MM/yyyy para data, N2 para decimal</param>
        /// <param name="invisivel">Coluna ficará visible ou não</param>
        /// <returns>Retorna Instancia do tipo FormataColunaDataGrid</returns>
        private UTEIS.FormataColunaDataGrid NovaColuna(string nome, string tamanho, string formato, bool invisivel)
        {
            // Booleans are passed as strings: "x" means set and "" means unset. Every column is
            // created locked (TravarColuna "x") with default alignment.
            return new UTEIS.FormataColunaDataGrid() { NomeColuna = nome, TamanhoColuna = tamanho, FormatoColuna = formato, InvisivelColuna = invisivel ? "x" : "", TravarColuna = "x", AlinharColuna = "" };
        }
        #endregion

        #region Sair
        private void btnFechar_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion

        /// <summary>
        /// components is disposed only during explicit disposal (disposing true), and only when it
        /// is not null.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and places every control. Layout is suspended and the grids are in BeginInit
        /// while properties are set, and both are ended at the bottom. The Click handlers for each
        /// button and the form's Load handler are attached here, so the handlers above only run
        /// once this method has been called from the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            tabControlCargas = new TabControl();
            tabProdutos = new TabPage();
            lblGruposPendentes = new Label();
            lblProdutosPendentes = new Label();
            btnEnviar = new Button();
            tabUsuarios = new TabPage();
            lblUsuariosInfo = new Label();
            btnSincronizarUsuarios = new Button();
            lblSistemas = new Label();
            btnCarregarSistemas = new Button();
            clbSistemas = new CheckedListBox();
            tabXmlNfe = new TabPage();
            lblPeriodo = new Label();
            dtInicio = new DateTimePicker();
            lblPeriodoAte = new Label();
            dtFim = new DateTimePicker();
            btnCompararXml = new Button();
            lblResumoXml = new Label();
            gridComparacaoXml = new DataGridView();
            btnEnviarPendentesXml = new Button();
            lblStatusEnvio = new Label();
            progressEnvio = new ProgressBar();
            grpResultado = new GroupBox();
            lblResumoGruposTitulo = new Label();
            lblResumoGrupos = new Label();
            lblResumoProdutosTitulo = new Label();
            lblResumoProdutos = new Label();
            grpErros = new GroupBox();
            gridErros = new DataGridView();
            txtLog = new TextBox();
            tabColetor = new TabPage();
            lblTotalHistoricoTitulo = new Label();
            lblTotalHistorico = new Label();
            btnAtualizarHistorico = new Button();
            gridHistoricoColetas = new DataGridView();
            btnFechar = new Button();
            tabControlCargas.SuspendLayout();
            tabProdutos.SuspendLayout();
            tabUsuarios.SuspendLayout();
            tabXmlNfe.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(gridComparacaoXml)).BeginInit();
            grpResultado.SuspendLayout();
            grpErros.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(gridErros)).BeginInit();
            tabColetor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(gridHistoricoColetas)).BeginInit();
            SuspendLayout();
            // 
            // tabControlCargas
            // 
            tabControlCargas.Controls.Add(tabProdutos);
            tabControlCargas.Controls.Add(tabUsuarios);
            tabControlCargas.Controls.Add(tabXmlNfe);
            tabControlCargas.Location = new System.Drawing.Point(16, 16);
            tabControlCargas.Name = "tabControlCargas";
            tabControlCargas.SelectedIndex = 0;
            tabControlCargas.Size = new System.Drawing.Size(668, 340);
            tabControlCargas.TabIndex = 0;
            // 
            // tabProdutos
            // 
            tabProdutos.Controls.Add(lblGruposPendentes);
            tabProdutos.Controls.Add(lblProdutosPendentes);
            tabProdutos.Controls.Add(btnEnviar);
            tabProdutos.Location = new System.Drawing.Point(4, 22);
            tabProdutos.Name = "tabProdutos";
            tabProdutos.Padding = new Padding(3);
            tabProdutos.Size = new System.Drawing.Size(660, 314);
            tabProdutos.TabIndex = 0;
            tabProdutos.Text = "Produtos";
            tabProdutos.UseVisualStyleBackColor = true;
            // 
            // lblGruposPendentes
            // 
            lblGruposPendentes.AutoSize = true;
            lblGruposPendentes.Location = new System.Drawing.Point(14, 16);
            lblGruposPendentes.Name = "lblGruposPendentes";
            lblGruposPendentes.Size = new System.Drawing.Size(120, 13);
            lblGruposPendentes.TabIndex = 0;
            lblGruposPendentes.Text = "Grupos pendentes: 0";
            // 
            // lblProdutosPendentes
            // 
            lblProdutosPendentes.AutoSize = true;
            lblProdutosPendentes.Location = new System.Drawing.Point(14, 36);
            lblProdutosPendentes.Name = "lblProdutosPendentes";
            lblProdutosPendentes.Size = new System.Drawing.Size(126, 13);
            lblProdutosPendentes.TabIndex = 1;
            lblProdutosPendentes.Text = "Produtos pendentes: 0";
            // 
            // btnEnviar
            // 
            btnEnviar.Location = new System.Drawing.Point(14, 62);
            btnEnviar.Name = "btnEnviar";
            btnEnviar.Size = new System.Drawing.Size(160, 30);
            btnEnviar.TabIndex = 2;
            btnEnviar.Text = "Enviar Grupos/Produtos";
            btnEnviar.UseVisualStyleBackColor = true;
            btnEnviar.Click += new EventHandler(btnEnviar_Click);
            // 
            // tabUsuarios
            // 
            tabUsuarios.Controls.Add(lblUsuariosInfo);
            tabUsuarios.Controls.Add(btnSincronizarUsuarios);
            tabUsuarios.Controls.Add(lblSistemas);
            tabUsuarios.Controls.Add(btnCarregarSistemas);
            tabUsuarios.Controls.Add(clbSistemas);
            tabUsuarios.Location = new System.Drawing.Point(4, 22);
            tabUsuarios.Name = "tabUsuarios";
            tabUsuarios.Padding = new Padding(3);
            tabUsuarios.Size = new System.Drawing.Size(660, 314);
            tabUsuarios.TabIndex = 1;
            tabUsuarios.Text = "Usuários";
            tabUsuarios.UseVisualStyleBackColor = true;
            // 
            // lblUsuariosInfo
            // 
            lblUsuariosInfo.AutoSize = true;
            lblUsuariosInfo.Location = new System.Drawing.Point(14, 16);
            lblUsuariosInfo.Name = "lblUsuariosInfo";
            lblUsuariosInfo.Size = new System.Drawing.Size(300, 13);
            lblUsuariosInfo.TabIndex = 0;
            lblUsuariosInfo.Text = "Envia login e senha de coletor dos funcionários para o RALLAVIK.";
            // 
            // btnSincronizarUsuarios
            // 
            btnSincronizarUsuarios.Location = new System.Drawing.Point(14, 40);
            btnSincronizarUsuarios.Name = "btnSincronizarUsuarios";
            btnSincronizarUsuarios.Size = new System.Drawing.Size(190, 30);
            btnSincronizarUsuarios.TabIndex = 1;
            btnSincronizarUsuarios.Text = "Sincronizar Usuários";
            btnSincronizarUsuarios.UseVisualStyleBackColor = true;
            btnSincronizarUsuarios.Click += new EventHandler(btnSincronizarUsuarios_Click);
            // 
            // lblSistemas
            // 
            lblSistemas.AutoSize = true;
            lblSistemas.Location = new System.Drawing.Point(14, 84);
            lblSistemas.Name = "lblSistemas";
            lblSistemas.Size = new System.Drawing.Size(120, 13);
            lblSistemas.TabIndex = 2;
            lblSistemas.Text = "Sistemas com acesso:";
            lblSistemas.Visible = false;
            // 
            // btnCarregarSistemas
            // 
            btnCarregarSistemas.Location = new System.Drawing.Point(200, 80);
            btnCarregarSistemas.Name = "btnCarregarSistemas";
            btnCarregarSistemas.Size = new System.Drawing.Size(160, 27);
            btnCarregarSistemas.TabIndex = 3;
            btnCarregarSistemas.Text = "Carregar Sistemas";
            btnCarregarSistemas.UseVisualStyleBackColor = true;
            btnCarregarSistemas.Visible = false;
            btnCarregarSistemas.Click += new EventHandler(btnCarregarSistemas_Click);
            // 
            // clbSistemas
            // 
            clbSistemas.CheckOnClick = true;
            clbSistemas.FormattingEnabled = true;
            clbSistemas.Location = new System.Drawing.Point(14, 104);
            clbSistemas.Name = "clbSistemas";
            clbSistemas.Size = new System.Drawing.Size(400, 184);
            clbSistemas.TabIndex = 4;
            clbSistemas.Visible = false;
            // 
            // tabXmlNfe
            // 
            tabXmlNfe.Controls.Add(lblPeriodo);
            tabXmlNfe.Controls.Add(dtInicio);
            tabXmlNfe.Controls.Add(lblPeriodoAte);
            tabXmlNfe.Controls.Add(dtFim);
            tabXmlNfe.Controls.Add(btnCompararXml);
            tabXmlNfe.Controls.Add(lblResumoXml);
            tabXmlNfe.Controls.Add(gridComparacaoXml);
            tabXmlNfe.Controls.Add(btnEnviarPendentesXml);
            tabXmlNfe.Location = new System.Drawing.Point(4, 22);
            tabXmlNfe.Name = "tabXmlNfe";
            tabXmlNfe.Padding = new Padding(3);
            tabXmlNfe.Size = new System.Drawing.Size(660, 314);
            tabXmlNfe.TabIndex = 2;
            tabXmlNfe.Text = "XMLs NF-e";
            tabXmlNfe.UseVisualStyleBackColor = true;
            // 
            // lblPeriodo
            // 
            lblPeriodo.AutoSize = true;
            lblPeriodo.Location = new System.Drawing.Point(14, 19);
            lblPeriodo.Name = "lblPeriodo";
            lblPeriodo.Size = new System.Drawing.Size(51, 13);
            lblPeriodo.TabIndex = 0;
            lblPeriodo.Text = "Período:";
            // 
            // dtInicio
            // 
            dtInicio.Format = DateTimePickerFormat.Short;
            dtInicio.Location = new System.Drawing.Point(75, 15);
            dtInicio.Name = "dtInicio";
            dtInicio.Size = new System.Drawing.Size(110, 20);
            dtInicio.TabIndex = 1;
            // 
            // lblPeriodoAte
            // 
            lblPeriodoAte.AutoSize = true;
            lblPeriodoAte.Location = new System.Drawing.Point(191, 19);
            lblPeriodoAte.Name = "lblPeriodoAte";
            lblPeriodoAte.Size = new System.Drawing.Size(19, 13);
            lblPeriodoAte.TabIndex = 2;
            lblPeriodoAte.Text = "até";
            // 
            // dtFim
            // 
            dtFim.Format = DateTimePickerFormat.Short;
            dtFim.Location = new System.Drawing.Point(216, 15);
            dtFim.Name = "dtFim";
            dtFim.Size = new System.Drawing.Size(110, 20);
            dtFim.TabIndex = 3;
            // 
            // btnCompararXml
            // 
            btnCompararXml.Location = new System.Drawing.Point(338, 12);
            btnCompararXml.Name = "btnCompararXml";
            btnCompararXml.Size = new System.Drawing.Size(120, 27);
            btnCompararXml.TabIndex = 4;
            btnCompararXml.Text = "Comparar";
            btnCompararXml.UseVisualStyleBackColor = true;
            btnCompararXml.Click += new EventHandler(btnCompararXml_Click);
            // 
            // lblResumoXml
            // 
            lblResumoXml.AutoSize = true;
            lblResumoXml.Location = new System.Drawing.Point(14, 49);
            lblResumoXml.Name = "lblResumoXml";
            lblResumoXml.Size = new System.Drawing.Size(280, 13);
            lblResumoXml.TabIndex = 5;
            lblResumoXml.Text = "Total: 0    Sincronizadas: 0    Pendentes: 0";
            // 
            // gridComparacaoXml
            // 
            gridComparacaoXml.AllowUserToAddRows = false;
            gridComparacaoXml.AllowUserToDeleteRows = false;
            gridComparacaoXml.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            gridComparacaoXml.Location = new System.Drawing.Point(14, 70);
            gridComparacaoXml.Name = "gridComparacaoXml";
            gridComparacaoXml.ReadOnly = true;
            gridComparacaoXml.RowHeadersVisible = false;
            gridComparacaoXml.Size = new System.Drawing.Size(632, 200);
            gridComparacaoXml.TabIndex = 6;
            // 
            // btnEnviarPendentesXml
            // 
            btnEnviarPendentesXml.Enabled = false;
            btnEnviarPendentesXml.Location = new System.Drawing.Point(14, 278);
            btnEnviarPendentesXml.Name = "btnEnviarPendentesXml";
            btnEnviarPendentesXml.Size = new System.Drawing.Size(160, 27);
            btnEnviarPendentesXml.TabIndex = 7;
            btnEnviarPendentesXml.Text = "Enviar Pendentes";
            btnEnviarPendentesXml.UseVisualStyleBackColor = true;
            btnEnviarPendentesXml.Click += new EventHandler(btnEnviarPendentesXml_Click);
            // 
            // lblStatusEnvio
            // 
            lblStatusEnvio.AutoSize = true;
            lblStatusEnvio.Location = new System.Drawing.Point(16, 372);
            lblStatusEnvio.Name = "lblStatusEnvio";
            lblStatusEnvio.Size = new System.Drawing.Size(83, 13);
            lblStatusEnvio.TabIndex = 1;
            lblStatusEnvio.Text = "Aguardando...";
            // 
            // progressEnvio
            // 
            progressEnvio.Location = new System.Drawing.Point(16, 392);
            progressEnvio.Name = "progressEnvio";
            progressEnvio.Size = new System.Drawing.Size(668, 18);
            progressEnvio.TabIndex = 2;
            // 
            // grpResultado
            // 
            grpResultado.Controls.Add(lblResumoGruposTitulo);
            grpResultado.Controls.Add(lblResumoGrupos);
            grpResultado.Controls.Add(lblResumoProdutosTitulo);
            grpResultado.Controls.Add(lblResumoProdutos);
            grpResultado.Location = new System.Drawing.Point(16, 422);
            grpResultado.Name = "grpResultado";
            grpResultado.Size = new System.Drawing.Size(668, 80);
            grpResultado.TabIndex = 3;
            grpResultado.TabStop = false;
            grpResultado.Text = "Resultado do Último Envio";
            // 
            // lblResumoGruposTitulo
            // 
            lblResumoGruposTitulo.AutoSize = true;
            lblResumoGruposTitulo.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblResumoGruposTitulo.Location = new System.Drawing.Point(14, 26);
            lblResumoGruposTitulo.Name = "lblResumoGruposTitulo";
            lblResumoGruposTitulo.Size = new System.Drawing.Size(46, 13);
            lblResumoGruposTitulo.TabIndex = 0;
            lblResumoGruposTitulo.Text = "Grupos:";
            // 
            // lblResumoGrupos
            // 
            lblResumoGrupos.AutoSize = true;
            lblResumoGrupos.Location = new System.Drawing.Point(95, 26);
            lblResumoGrupos.Name = "lblResumoGrupos";
            lblResumoGrupos.Size = new System.Drawing.Size(160, 13);
            lblResumoGrupos.TabIndex = 1;
            lblResumoGrupos.Text = "nenhum envio realizado ainda";
            // 
            // lblResumoProdutosTitulo
            // 
            lblResumoProdutosTitulo.AutoSize = true;
            lblResumoProdutosTitulo.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblResumoProdutosTitulo.Location = new System.Drawing.Point(14, 50);
            lblResumoProdutosTitulo.Name = "lblResumoProdutosTitulo";
            lblResumoProdutosTitulo.Size = new System.Drawing.Size(58, 13);
            lblResumoProdutosTitulo.TabIndex = 2;
            lblResumoProdutosTitulo.Text = "Produtos:";
            // 
            // lblResumoProdutos
            // 
            lblResumoProdutos.AutoSize = true;
            lblResumoProdutos.Location = new System.Drawing.Point(95, 50);
            lblResumoProdutos.Name = "lblResumoProdutos";
            lblResumoProdutos.Size = new System.Drawing.Size(160, 13);
            lblResumoProdutos.TabIndex = 3;
            lblResumoProdutos.Text = "nenhum envio realizado ainda";
            // 
            // grpErros
            // 
            grpErros.Controls.Add(gridErros);
            grpErros.Location = new System.Drawing.Point(16, 512);
            grpErros.Name = "grpErros";
            grpErros.Size = new System.Drawing.Size(668, 170);
            grpErros.TabIndex = 4;
            grpErros.TabStop = false;
            grpErros.Text = "Erros do Último Envio";
            // 
            // gridErros
            // 
            gridErros.AllowUserToAddRows = false;
            gridErros.AllowUserToDeleteRows = false;
            gridErros.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            gridErros.Location = new System.Drawing.Point(10, 20);
            gridErros.Name = "gridErros";
            gridErros.ReadOnly = true;
            gridErros.RowHeadersVisible = false;
            gridErros.Size = new System.Drawing.Size(648, 140);
            gridErros.TabIndex = 0;
            // 
            // txtLog
            // 
            txtLog.Location = new System.Drawing.Point(16, 698);
            txtLog.Multiline = true;
            txtLog.Name = "txtLog";
            txtLog.ReadOnly = true;
            txtLog.ScrollBars = ScrollBars.Vertical;
            txtLog.Size = new System.Drawing.Size(668, 60);
            txtLog.TabIndex = 5;
            // 
            // tabColetor
            // 
            tabColetor.Controls.Add(lblTotalHistoricoTitulo);
            tabColetor.Controls.Add(lblTotalHistorico);
            tabColetor.Controls.Add(btnAtualizarHistorico);
            tabColetor.Controls.Add(gridHistoricoColetas);
            tabColetor.Location = new System.Drawing.Point(4, 22);
            tabColetor.Name = "tabColetor";
            tabColetor.Padding = new Padding(3);
            tabColetor.Size = new System.Drawing.Size(652, 414);
            tabColetor.TabIndex = 1;
            tabColetor.Text = "Coletor";
            tabColetor.UseVisualStyleBackColor = true;
            // 
            // lblTotalHistoricoTitulo
            // 
            lblTotalHistoricoTitulo.AutoSize = true;
            lblTotalHistoricoTitulo.Location = new System.Drawing.Point(14, 21);
            lblTotalHistoricoTitulo.Name = "lblTotalHistoricoTitulo";
            lblTotalHistoricoTitulo.Size = new System.Drawing.Size(160, 13);
            lblTotalHistoricoTitulo.TabIndex = 0;
            lblTotalHistoricoTitulo.Text = "Coletas já importadas (histórico):";
            // 
            // lblTotalHistorico
            // 
            lblTotalHistorico.AutoSize = true;
            lblTotalHistorico.Location = new System.Drawing.Point(180, 21);
            lblTotalHistorico.Name = "lblTotalHistorico";
            lblTotalHistorico.Size = new System.Drawing.Size(13, 13);
            lblTotalHistorico.TabIndex = 1;
            lblTotalHistorico.Text = "0";
            // 
            // btnAtualizarHistorico
            // 
            btnAtualizarHistorico.Location = new System.Drawing.Point(516, 12);
            btnAtualizarHistorico.Name = "btnAtualizarHistorico";
            btnAtualizarHistorico.Size = new System.Drawing.Size(120, 28);
            btnAtualizarHistorico.TabIndex = 2;
            btnAtualizarHistorico.Text = "Atualizar";
            btnAtualizarHistorico.UseVisualStyleBackColor = true;
            btnAtualizarHistorico.Click += new EventHandler(btnAtualizarHistorico_Click);
            // 
            // gridHistoricoColetas
            // 
            gridHistoricoColetas.AllowUserToAddRows = false;
            gridHistoricoColetas.AllowUserToDeleteRows = false;
            gridHistoricoColetas.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            gridHistoricoColetas.Location = new System.Drawing.Point(14, 50);
            gridHistoricoColetas.Name = "gridHistoricoColetas";
            gridHistoricoColetas.ReadOnly = true;
            gridHistoricoColetas.RowHeadersVisible = false;
            gridHistoricoColetas.Size = new System.Drawing.Size(622, 350);
            gridHistoricoColetas.TabIndex = 3;
            // 
            // btnFechar
            // 
            btnFechar.Location = new System.Drawing.Point(564, 770);
            btnFechar.Name = "btnFechar";
            btnFechar.Size = new System.Drawing.Size(120, 30);
            btnFechar.TabIndex = 6;
            btnFechar.Text = "Fechar";
            btnFechar.UseVisualStyleBackColor = true;
            btnFechar.Click += new EventHandler(btnFechar_Click);
            // 
            // FrmEnviarRallavikCore
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = System.Drawing.Color.White;
            ClientSize = new System.Drawing.Size(700, 816);
            Controls.Add(txtLog);
            Controls.Add(grpErros);
            Controls.Add(grpResultado);
            Controls.Add(progressEnvio);
            Controls.Add(lblStatusEnvio);
            Controls.Add(tabControlCargas);
            Controls.Add(btnFechar);
            Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmEnviarRallavikCore";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Cargas Nuvem";
            Load += new EventHandler(FrmEnviarRallavikCore_Load);
            tabControlCargas.ResumeLayout(false);
            tabProdutos.ResumeLayout(false);
            tabProdutos.PerformLayout();
            tabUsuarios.ResumeLayout(false);
            tabUsuarios.PerformLayout();
            tabXmlNfe.ResumeLayout(false);
            tabXmlNfe.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(gridComparacaoXml)).EndInit();
            grpResultado.ResumeLayout(false);
            grpResultado.PerformLayout();
            grpErros.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(gridErros)).EndInit();
            tabColetor.ResumeLayout(false);
            tabColetor.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(gridHistoricoColetas)).EndInit();
            ResumeLayout(false);
        }
    }
}
