using System;
using System.Drawing;
using System.Windows.Forms;

namespace FORMSNFCE
{
    public partial class FrmMensagem : Form
    {
        // Tipos de mensagem
        public enum TipoMensagem
        {
            Sucesso,
            Erro,
            Atencao,
            Pergunta,
            Info
        }

        // Qual botao recebe foco ao abrir o dialog de Sim/Nao. Default: Sim.
        // Em janelas onde a pergunta e destrutiva (ex: excluir recibo), use Nao.
        public enum BotaoFoco
        {
            Sim,
            Nao
        }

        private TipoMensagem _tipo;
        private string _mensagem;
        private string _titulo;
        private bool _exibirSimNao;
        private BotaoFoco _botaoFoco;

        // Margem fixa (em pixels) entre os panels e o frame tracejado.
        private const int MARGEM_BORDA = 25;
        private const int MARGEM_JANELA = 35;

        public FrmMensagem(string mensagem, string titulo, TipoMensagem tipo, bool exibirSimNao = false, BotaoFoco botaoFoco = BotaoFoco.Sim)
        {
            _mensagem = mensagem;
            _titulo = titulo;
            _tipo = tipo;
            _exibirSimNao = exibirSimNao;
            _botaoFoco = botaoFoco;
            // The fields are assigned before InitializeComponent, and Load reads them to build the
            // dialog.
            InitializeComponent();
        }

        private void FrmMensagem_Load(object sender, EventArgs e)
        {
            // Aplica tema adaptativo: fundo card acompanha a paleta atual.
            this.BackColor = TemaVisual.FundoCard;
            // Slight transparency over the window behind the dialog.
            this.Opacity = 0.98;

            // Pinta o frame tracejado ao redor do conteudo.
            this.Paint -= FrmMensagem_PaintBorda;
            this.Paint += FrmMensagem_PaintBorda;

            // Cor da barra e icone conforme tipo
            Color corBarra, corIcone;
            string icone;
            switch (_tipo)
            {
                case TipoMensagem.Sucesso:
                    corBarra = Color.FromArgb(0, 200, 83);
                    corIcone = Color.FromArgb(0, 200, 83);
                    icone = "✓";
                    break;
                case TipoMensagem.Erro:
                    corBarra = Color.FromArgb(220, 50, 60);
                    corIcone = Color.FromArgb(220, 50, 60);
                    icone = "✕";
                    break;
                case TipoMensagem.Atencao:
                    corBarra = Color.FromArgb(255, 165, 0);
                    corIcone = Color.FromArgb(255, 165, 0);
                    icone = "!";
                    break;
                case TipoMensagem.Pergunta:
                    corBarra = TemaVisual.AcentoPrimario;
                    corIcone = TemaVisual.AcentoPrimario;
                    icone = "?";
                    break;
                default:
                    corBarra = TemaVisual.AcentoPrimario;
                    corIcone = TemaVisual.AcentoPrimario;
                    icone = "i";
                    break;
            }

            panelBarra.BackColor = corBarra;
            panelIcone.BackColor = corIcone;
            lblIcone.Text = icone;
            lblTitulo.Text = _titulo;
            lblMensagem.Text = _mensagem;

            // Textos acompanham o tema; badge do icone e branco em todos os temas.
            lblTitulo.ForeColor = TemaVisual.TextoPrimario;
            lblMensagem.ForeColor = TemaVisual.TextoPrimario;
            lblIcone.ForeColor = Color.White;

            // Aplica paleta nos panels internos e no panel de botoes
            if (panelConteudo != null)
            {
                panelConteudo.BackColor = TemaVisual.FundoCard;
            }
            if (panelBotoes != null)
            {
                panelBotoes.BackColor = TemaVisual.FundoCard;
            }

            // Calcula altura da mensagem para envolver em caixa
            using (Graphics g = this.CreateGraphics())
            {
                SizeF textSize = g.MeasureString(_mensagem, lblMensagem.Font, lblMensagem.Width);
                int linhas = lblMensagem.Height;
                if (textSize.Height > linhas)
                {
                    // The label's fixed height is 120. If the wrapped text measures 180, extra is
                    // 70, the label grows to 190 and panelConteudo grows from 340 to 410. Buttons
                    // and window follow, because both are computed from panelConteudo.
                    int extra = (int)(textSize.Height - linhas) + 10;
                    panelConteudo.Height += extra;
                    lblMensagem.Height += extra;
                }
            }

            // Janela popup flutuante - ajusta com tamanho do conteudo
            // WindowState deve ser Normal para calcular corretamente o ClientSize
            this.WindowState = FormWindowState.Normal;

            int margemEntreConteudoEBotoes = 20;
            // With the designer sizes and no extra height this gives 820 x 560, that is 700 + 120
            // wide and 340 + 20 + 80 + 120 high.
            int larguraInterna = Math.Max(panelConteudo.Width, panelBotoes.Width) + 120;
            int alturaInterna = panelConteudo.Height + margemEntreConteudoEBotoes + panelBotoes.Height + 120;

            // Setting ClientSize raises OnResize, which recentres the panels at once.
            this.ClientSize = new Size(larguraInterna, alturaInterna);

            Rectangle telaPrimaria = Screen.PrimaryScreen.Bounds;
            // Centres on the primary screen, whatever screen the owner is on. This overrides
            // StartPosition.
            this.Location = new Point(telaPrimaria.X + (telaPrimaria.Width - larguraInterna) / 2,
                                      telaPrimaria.Y + (telaPrimaria.Height - alturaInterna) / 2);

            // Configura botoes conforme tipo
            if (_exibirSimNao)
            {
                btnOk.Visible = false;
                btnSim.Visible = true;
                btnNao.Visible = true;

                // Paleta direta: Sim = verde, Nao = vermelho.
                btnSim.BackColor = Color.FromArgb(0, 200, 83);
                btnSim.ForeColor = Color.White;
                btnSim.FlatStyle = FlatStyle.Flat;
                btnSim.FlatAppearance.BorderSize = 0;
                btnNao.BackColor = Color.FromArgb(220, 50, 60);
                btnNao.ForeColor = Color.White;
                btnNao.FlatStyle = FlatStyle.Flat;
                btnNao.FlatAppearance.BorderSize = 0;
            }
            else
            {
                btnOk.Visible = true;
                btnSim.Visible = false;
                btnNao.Visible = false;

                // OK takes the type colour of the top bar, so for Pergunta and Info it follows the
                // theme accent.
                btnOk.BackColor = corBarra;
                btnOk.ForeColor = Color.White;
                btnOk.FlatStyle = FlatStyle.Flat;
                btnOk.FlatAppearance.BorderSize = 0;
            }

            // Hooka GotFocus/LostFocus para mostrar borda visivel quando
            // o botao ganha foco.
            HookarFocoBotao(btnOk);
            HookarFocoBotao(btnSim);
            HookarFocoBotao(btnNao);

            // Centralizar panels
            CentralizarConteudo();

            // Foco inicial no botao apropriado. Para perguntas destrutivas, o
            // chamador pode passar BotaoFoco.Nao para que o Enter acidental
            // cancele ao inves de confirmar.
            this.BeginInvoke((Action)(() =>
            {
                if (_exibirSimNao)
                {
                    if (_botaoFoco == BotaoFoco.Nao)
                        btnNao.Focus();
                    else
                        btnSim.Focus();
                }
                else
                    btnOk.Focus();
            }));

            // Auto-close para mensagens de sucesso apos 8 segundos
            if (_tipo == TipoMensagem.Sucesso && !_exibirSimNao)
            {
                // 8000 ms. Only a plain Sucesso starts the timer; a Sim/Nao dialog never closes by
                // itself.
                timerAutoClose.Interval = 8000;
                timerAutoClose.Start();
            }
        }

        private void CentralizarConteudo()
        {
            panelConteudo.Left = (this.ClientSize.Width - panelConteudo.Width) / 2;
            // The 30-pixel lift leaves room for the buttons below. In a 560-high client: content
            // top (560 - 340) / 2 - 30 = 80, buttons top 440, buttons bottom 520.
            panelConteudo.Top = (this.ClientSize.Height - panelConteudo.Height) / 2 - 30;

            panelBotoes.Left = (this.ClientSize.Width - panelBotoes.Width) / 2;
            panelBotoes.Top = panelConteudo.Bottom + 20;
            // The dashed frame is drawn from the panel positions, so it must be repainted after
            // they move.
            this.Invalidate();
        }

        // Desenha um retangulo tracejado ao redor dos panels de conteudo e botoes,
        // na cor TemaVisual.BordaSutil.
        private void FrmMensagem_PaintBorda(object sender, PaintEventArgs e)
        {
            if (panelConteudo == null || panelBotoes == null) return;

            // Cada lateral fica MARGEM_BORDA a partir da borda de panelConteudo / panelBotoes.
            int minX = Math.Min(panelConteudo.Left, panelBotoes.Left) - MARGEM_BORDA;
            int minY = panelConteudo.Top - MARGEM_BORDA;
            int maxX = Math.Max(panelConteudo.Right, panelBotoes.Right) + MARGEM_BORDA;
            int maxY = panelBotoes.Bottom + MARGEM_BORDA;
            Rectangle miolo = new Rectangle(minX, minY, maxX - minX, maxY - minY);

            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            // Alpha 140 of 255 softens BordaSutil against the card background.
            using (Pen penBorda = new Pen(Color.FromArgb(140, TemaVisual.BordaSutil), 1.5f))
            {
                penBorda.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                // GDI+ measures dash lengths in pen widths, so at 1.5f this is 9 pixels drawn and
                // 6 skipped.
                penBorda.DashPattern = new float[] { 6, 4 };
                e.Graphics.DrawRectangle(penBorda, miolo);
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            CentralizarConteudo();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnSim_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Yes;
            this.Close();
        }

        private void btnNao_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.No;
            this.Close();
        }

        // Mostra borda visivel ao redor do botao quando ele recebe foco,
        // com uma cor contrastante com o fundo da tela.
        private void HookarFocoBotao(Button btn)
        {
            btn.GotFocus += (s, e) =>
            {
                btn.FlatAppearance.BorderSize = 4;
                btn.FlatAppearance.BorderColor = CorBordaFoco();
                // A new Font is built on every focus gain. LostFocus only resets the border width.
                btn.Font = new Font(btn.Font.FontFamily, btn.Font.Size, FontStyle.Bold);
            };
            btn.LostFocus += (s, e) =>
            {
                btn.FlatAppearance.BorderSize = 0;
            };
        }

        // Cor do destaque visivel ao redor do botao quando ele recebe foco.
        // Calcula o brilho do fundo: se for escuro usa branco, se for claro
        // usa o acento primario.
        private static Color CorBordaFoco()
        {
            Color fundo = TemaVisual.FundoPrincipal;
            // The sum ranges from 0 to 765. A background of (40, 40, 40) gives 120 and a white
            // highlight.
            int brilho = (fundo.R + fundo.G + fundo.B);
            // Limite conservador: abaixo de ~580 (media ~193) consideramos fundo escuro.
            return (brilho < 580) ? Color.White : TemaVisual.AcentoPrimario;
        }

        private void FrmMensagem_KeyDown(object sender, KeyEventArgs e)
        {
            // ESC fecha como "Nao" (modo Sim/Nao) ou "OK" (modo simples).
            if (e.KeyCode == Keys.Escape)
            {
                // DialogResult must be set before Close, so ShowDialog returns it to the caller.
                if (_exibirSimNao)
                    this.DialogResult = DialogResult.No;
                else
                    this.DialogResult = DialogResult.OK;
                this.Close();
                return;
            }

            // Seta esquerda / direita trocam o botao em foco (apenas no modo Sim/Nao)
            if (_exibirSimNao)
            {
                if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Right || e.KeyCode == Keys.Tab)
                {
                    // Any key of the three toggles between the two buttons. From neither button,
                    // focus goes to "Nao".
                    if (btnNao.Focused)
                        btnSim.Focus();
                    else
                        btnNao.Focus();
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    return;
                }
            }

            // Enter clica no botao em foco (OK, Sim ou Nao)
            if (e.KeyCode == Keys.Return)
            {
                if (_exibirSimNao)
                {
                    // If neither button has focus, Enter confirms with "Sim".
                    if (btnNao.Focused)
                        btnNao.PerformClick();
                    else
                        btnSim.PerformClick();
                }
                else
                {
                    btnOk.PerformClick();
                }
                e.Handled = true;
                e.SuppressKeyPress = true;
                return;
            }

            // Letra atalho: S = Sim, N = Nao, O = Ok (modo simples)
            if (_exibirSimNao)
            {
                // S and N act regardless of which button has focus. In OK mode they do nothing.
                if (e.KeyCode == Keys.S)
                {
                    btnSim.PerformClick();
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    return;
                }
                if (e.KeyCode == Keys.N)
                {
                    btnNao.PerformClick();
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    return;
                }
            }
            else if (e.KeyCode == Keys.O)
            {
                btnOk.PerformClick();
                e.Handled = true;
                e.SuppressKeyPress = true;
                return;
            }
        }

        private void timerAutoClose_Tick(object sender, EventArgs e)
        {
            // Stopping first keeps a second tick from closing again while the form is shutting
            // down.
            timerAutoClose.Stop();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void panelOverlay_Click(object sender, EventArgs e)
        {
            // No modo Sim/Nao o clique fora dos botoes nao fecha a popup:
            // o usuario decide explicitamente qual botao quer.
            if (_exibirSimNao) return;
            // This handler is on the form itself, so only clicks on the form's bare background
            // reach it. Clicks on the panels and labels do not.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        // ——— Métodos estáticos para uso imediato ———

        private static IWin32Window GetOwner()
        {
            Form activeForm = Form.ActiveForm;
            // The active form is preferred as owner, then the first open form. With neither,
            // ShowDialog runs without an owner.
            if (activeForm != null && !activeForm.IsDisposed)
                return activeForm;

            if (Application.OpenForms.Count > 0)
            {
                Form first = Application.OpenForms[0];
                if (!first.IsDisposed)
                    return first;
            }
            return null;
        }

        private static DialogResult MostrarDialog(FrmMensagem frm)
        {
            Form mainForm = null;
            if (Application.OpenForms.Count > 0)
                mainForm = Application.OpenForms[0];

            if (mainForm != null && mainForm.InvokeRequired)
            {
                DialogResult result = DialogResult.None;
                // Called from a worker thread, the dialog is marshalled onto the thread of the
                // first open form. Invoke blocks until ShowDialog returns, so result holds the
                // user's answer when it is read.
                mainForm.Invoke((Action)(() => { result = MostrarDialogUI(frm); }));
                return result;
            }
            // With no open forms, or when already on the UI thread, the dialog is shown on the
            // calling thread.
            return MostrarDialogUI(frm);
        }

        // Forca a popup a assumir TopMost ANTES de ser mostrada como modal,
        // para que apareca sempre na frente de outras janelas.
        private static DialogResult MostrarDialogUI(FrmMensagem frm)
        {
            // TopMost is set before ShowDialog so the popup opens in front of other windows.
            frm.TopMost = true;
            IWin32Window owner = GetOwner();
            return (owner != null) ? frm.ShowDialog(owner) : frm.ShowDialog();
        }

        public static void Sucesso(string mensagem, string titulo = "Sucesso")
        {
            // ShowDialog does not dispose the form on Close, so the using block releases it once
            // the result is back.
            using (FrmMensagem frm = new FrmMensagem(mensagem, titulo, TipoMensagem.Sucesso))
                MostrarDialog(frm);
        }

        public static void Erro(string mensagem, string titulo = "Erro")
        {
            using (FrmMensagem frm = new FrmMensagem(mensagem, titulo, TipoMensagem.Erro))
                MostrarDialog(frm);
        }

        public static void Atencao(string mensagem, string titulo = "Atencao")
        {
            using (FrmMensagem frm = new FrmMensagem(mensagem, titulo, TipoMensagem.Atencao))
                MostrarDialog(frm);
        }

        public static void Info(string mensagem, string titulo = "Informacao")
        {
            using (FrmMensagem frm = new FrmMensagem(mensagem, titulo, TipoMensagem.Info))
                MostrarDialog(frm);
        }

        public static bool Pergunta(string mensagem, string titulo = "Confirmacao", BotaoFoco botaoFoco = BotaoFoco.Sim)
        {
            using (FrmMensagem frm = new FrmMensagem(mensagem, titulo, TipoMensagem.Pergunta, exibirSimNao: true, botaoFoco: botaoFoco))
                return MostrarDialog(frm) == DialogResult.Yes;
        }
    }
}
