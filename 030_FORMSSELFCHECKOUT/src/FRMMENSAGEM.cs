/*
 * Shows a full-screen, borderless modal message screen in one of five styles, through the static
 * helpers Sucesso, Erro, Atencao, Info and Pergunta, which build the form, pick an owner window
 * and show it as a dialog. The constructor only stores the text, title, type and Yes/No flag. The
 * Load handler then applies the color and icon for the type, grows the message area to fit the
 * text, chooses the visible buttons and centers everything. Each handler that closes the form sets
 * DialogResult first, and Pergunta turns that result into a bool.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace FORMSSELFCHECKOUT
{
    public class FrmMensagem : Form
    {
        public enum TipoMensagem
        {
            Sucesso,
            Erro,
            Atencao,
            Pergunta,
            Info
        }

        /// <summary>
        /// Set once in the constructor and read later by Load, KeyDown and the background click
        /// handler.
        /// </summary>
        private TipoMensagem _tipo;
        private string _mensagem;
        private string _titulo;
        private bool _exibirSimNao;

        private System.ComponentModel.IContainer components;
        private Panel panelConteudo;
        private Panel panelBarra;
        private Panel panelIcone;
        private Label lblIcone;
        private Label lblTitulo;
        private Label lblMensagem;
        private Panel panelBotoes;
        private Button btnOk;
        private Button btnSim;
        private Button btnNao;
        private System.Windows.Forms.Timer timerAutoClose;

        public FrmMensagem(string mensagem, string titulo, TipoMensagem tipo, bool exibirSimNao = false)
        {
            _mensagem = mensagem;
            _titulo = titulo;
            _tipo = tipo;
            _exibirSimNao = exibirSimNao;
            // Only builds the default controls; the stored values are applied in FrmMensagem_Load,
            // which runs when the dialog is shown.
            InitializeComponent();
        }

        private void FrmMensagem_Load(object sender, EventArgs e)
        {
            this.BackColor = Color.FromArgb(40, 40, 40);
            this.Opacity = 0.97;

            Color corTipo;
            Color corFundo;
            string icone;

            // Pergunta and Info get the same blue and differ only in the icon; Info and any other
            // value fall through to the default branch.
            switch (_tipo)
            {
                case TipoMensagem.Sucesso:
                    corTipo = Color.FromArgb(0, 160, 0);
                    corFundo = Color.FromArgb(0, 160, 0);
                    icone = "✓";
                    break;
                case TipoMensagem.Erro:
                    corTipo = Color.FromArgb(200, 0, 0);
                    corFundo = Color.FromArgb(200, 0, 0);
                    icone = "X";
                    break;
                case TipoMensagem.Atencao:
                    corTipo = Color.FromArgb(230, 160, 0);
                    corFundo = Color.FromArgb(230, 160, 0);
                    icone = "!";
                    break;
                case TipoMensagem.Pergunta:
                    corTipo = Color.FromArgb(0, 122, 204);
                    corFundo = Color.FromArgb(0, 122, 204);
                    icone = "?";
                    break;
                default:
                    corTipo = Color.FromArgb(0, 122, 204);
                    corFundo = Color.FromArgb(0, 122, 204);
                    icone = "i";
                    break;
            }

            panelBarra.BackColor = corTipo;
            panelIcone.BackColor = corFundo;
            lblIcone.Text = icone;
            lblTitulo.Text = _titulo;
            lblMensagem.Text = _mensagem;

            // Measures the message wrapped at the label's width. If it is taller than the label's
            // current 120 px, the label and its panel both grow by the excess plus 10, e.g. a
            // measured 180 px gives a delta of 70, the panel 340 to 410 and the label 120 to 190.
            // The size never shrinks for short text.
            using (Graphics g = this.CreateGraphics())
            {
                SizeF sizeMsg = g.MeasureString(_mensagem, lblMensagem.Font, lblMensagem.Width);
                int alturaMinima = lblMensagem.Height;
                if (sizeMsg.Height > alturaMinima)
                {
                    int delta = (int)(sizeMsg.Height - alturaMinima) + 10;
                    panelConteudo.Height += delta;
                    lblMensagem.Height += delta;
                }
            }

            // Only Pergunta passes true here, so it alone shows Sim/Nao. The other types show OK
            // tinted with the type color.
            if (_exibirSimNao)
            {
                btnOk.Visible = false;
                btnSim.Visible = true;
                btnNao.Visible = true;
            }
            else
            {
                btnOk.Visible = true;
                btnSim.Visible = false;
                btnNao.Visible = false;
                btnOk.BackColor = corTipo;
            }

            // Must run after the height change, because the button panel is placed relative to
            // panelConteudo.Bottom.
            CentralizarConteudo();

            // Only a success message without Yes/No closes by itself, after 8 seconds, with
            // DialogResult.OK.
            if (_tipo == TipoMensagem.Sucesso && !_exibirSimNao)
            {
                timerAutoClose.Interval = 8000;
                timerAutoClose.Start();
            }
        }

        private void CentralizarConteudo()
        {
            // With a 1024x768 client area and a 700x340 panel this gives Left 162 and Top (768 -
            // 340) / 2 - 30 = 184, so the buttons land at 184 + 340 + 20 = 544.
            panelConteudo.Left = (this.ClientSize.Width - panelConteudo.Width) / 2;
            panelConteudo.Top = (this.ClientSize.Height - panelConteudo.Height) / 2 - 30;

            panelBotoes.Left = (this.ClientSize.Width - panelBotoes.Width) / 2;
            panelBotoes.Top = panelConteudo.Bottom + 20;
        }

        /// <summary>
        /// The form starts maximized, so the client size differs from the designer's 1024x768;
        /// recentering on every resize keeps the content in the middle.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            CentralizarConteudo();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnSim_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Yes;
            Close();
        }

        private void btnNao_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.No;
            Close();
        }

        /// <summary>
        /// KeyPreview is on, so this sees keys before the focused button does. Escape answers No
        /// for a question and OK otherwise. Enter answers Yes or OK.
        /// </summary>
        private void FrmMensagem_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                if (_exibirSimNao)
                {
                    DialogResult = DialogResult.No;
                }
                else
                {
                    DialogResult = DialogResult.OK;
                }
                Close();
            }
            if (e.KeyCode == Keys.Enter)
            {
                if (_exibirSimNao)
                {
                    DialogResult = DialogResult.Yes;
                }
                else
                {
                    DialogResult = DialogResult.OK;
                }
                Close();
            }
        }

        /// <summary>
        /// Stopped first so the timer cannot tick again while the form is closing.
        /// </summary>
        private void timerAutoClose_Tick(object sender, EventArgs e)
        {
            timerAutoClose.Stop();
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Wired to the form's own Click, so it fires only for clicks on the dark background
        /// outside the panels. A question ignores it and needs an explicit Sim or Nao.
        /// </summary>
        private void panelOverlay_Click(object sender, EventArgs e)
        {
            if (!_exibirSimNao)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// Prefers the active form as the dialog's owner, then the first open form. It returns null
        /// when neither is usable, and the callers then show the dialog without an owner.
        /// </summary>
        private static IWin32Window GetOwner()
        {
            if (Form.ActiveForm != null && !Form.ActiveForm.IsDisposed)
            {
                return Form.ActiveForm;
            }
            if (Application.OpenForms.Count > 0)
            {
                Form f = Application.OpenForms[0];
                if (!f.IsDisposed)
                {
                    return f;
                }
            }
            return null;
        }

        /// <summary>
        /// Like the other helpers, blocks until the dialog closes, and the using block disposes the
        /// form afterwards.
        /// </summary>
        public static void Sucesso(string mensagem, string titulo = "Sucesso")
        {
            using (FrmMensagem frm = new FrmMensagem(mensagem, titulo, TipoMensagem.Sucesso))
            {
                IWin32Window owner = GetOwner();
                if (owner != null)
                {
                    frm.ShowDialog(owner);
                }
                else
                {
                    frm.ShowDialog();
                }
            }
        }

        public static void Erro(string mensagem, string titulo = "Erro")
        {
            using (FrmMensagem frm = new FrmMensagem(mensagem, titulo, TipoMensagem.Erro))
            {
                IWin32Window owner = GetOwner();
                if (owner != null)
                {
                    frm.ShowDialog(owner);
                }
                else
                {
                    frm.ShowDialog();
                }
            }
        }

        public static void Atencao(string mensagem, string titulo = "Atencao")
        {
            using (FrmMensagem frm = new FrmMensagem(mensagem, titulo, TipoMensagem.Atencao))
            {
                IWin32Window owner = GetOwner();
                if (owner != null)
                {
                    frm.ShowDialog(owner);
                }
                else
                {
                    frm.ShowDialog();
                }
            }
        }

        public static void Info(string mensagem, string titulo = "Informacao")
        {
            using (FrmMensagem frm = new FrmMensagem(mensagem, titulo, TipoMensagem.Info))
            {
                IWin32Window owner = GetOwner();
                if (owner != null)
                {
                    frm.ShowDialog(owner);
                }
                else
                {
                    frm.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Returns true only for DialogResult.Yes, so Nao and Escape both give false.
        /// </summary>
        public static bool Pergunta(string mensagem, string titulo = "Confirmacao")
        {
            using (FrmMensagem frm = new FrmMensagem(mensagem, titulo, TipoMensagem.Pergunta, true))
            {
                IWin32Window owner = GetOwner();
                if (owner != null)
                {
                    return frm.ShowDialog(owner) == DialogResult.Yes;
                }
                else
                {
                    return frm.ShowDialog() == DialogResult.Yes;
                }
            }
        }

        /// <summary>
        /// components holds the auto-close timer, so disposing it also releases that timer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelConteudo = new System.Windows.Forms.Panel();
            this.panelBarra = new System.Windows.Forms.Panel();
            this.panelIcone = new System.Windows.Forms.Panel();
            this.lblIcone = new System.Windows.Forms.Label();
            this.lblTitulo = new System.Windows.Forms.Label();
            this.lblMensagem = new System.Windows.Forms.Label();
            this.panelBotoes = new System.Windows.Forms.Panel();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnSim = new System.Windows.Forms.Button();
            this.btnNao = new System.Windows.Forms.Button();
            this.timerAutoClose = new System.Windows.Forms.Timer(this.components);
            this.panelConteudo.SuspendLayout();
            this.panelIcone.SuspendLayout();
            this.panelBotoes.SuspendLayout();
            this.SuspendLayout();

            this.panelConteudo.BackColor = Color.FromArgb(250, 250, 250);
            this.panelConteudo.Controls.Add(this.panelBarra);
            this.panelConteudo.Controls.Add(this.panelIcone);
            this.panelConteudo.Controls.Add(this.lblTitulo);
            this.panelConteudo.Controls.Add(this.lblMensagem);
            this.panelConteudo.Location = new System.Drawing.Point(162, 160);
            this.panelConteudo.Name = "panelConteudo";
            this.panelConteudo.Size = new System.Drawing.Size(700, 340);
            this.panelConteudo.TabIndex = 0;

            this.panelBarra.BackColor = Color.FromArgb(0, 122, 204);
            this.panelBarra.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelBarra.Location = new System.Drawing.Point(0, 0);
            this.panelBarra.Name = "panelBarra";
            this.panelBarra.Size = new System.Drawing.Size(700, 8);
            this.panelBarra.TabIndex = 0;

            this.panelIcone.BackColor = Color.FromArgb(0, 122, 204);
            this.panelIcone.Controls.Add(this.lblIcone);
            this.panelIcone.Location = new System.Drawing.Point(290, 25);
            this.panelIcone.Name = "panelIcone";
            this.panelIcone.Size = new System.Drawing.Size(120, 120);
            this.panelIcone.TabIndex = 1;

            this.lblIcone.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblIcone.Font = new System.Drawing.Font("Segoe UI", 48F, System.Drawing.FontStyle.Bold);
            this.lblIcone.ForeColor = Color.White;
            this.lblIcone.Location = new System.Drawing.Point(0, 0);
            this.lblIcone.Name = "lblIcone";
            this.lblIcone.Size = new System.Drawing.Size(120, 120);
            this.lblIcone.TabIndex = 0;
            this.lblIcone.Text = "!";
            this.lblIcone.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            this.lblTitulo.Font = new System.Drawing.Font("Segoe UI", 22F, System.Drawing.FontStyle.Bold);
            this.lblTitulo.ForeColor = Color.FromArgb(50, 50, 50);
            this.lblTitulo.Location = new System.Drawing.Point(20, 155);
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Size = new System.Drawing.Size(660, 45);
            this.lblTitulo.TabIndex = 2;
            this.lblTitulo.Text = "Titulo";
            this.lblTitulo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            this.lblMensagem.Font = new System.Drawing.Font("Segoe UI", 15F);
            this.lblMensagem.ForeColor = Color.FromArgb(80, 80, 80);
            this.lblMensagem.Location = new System.Drawing.Point(30, 205);
            this.lblMensagem.Name = "lblMensagem";
            this.lblMensagem.Size = new System.Drawing.Size(640, 120);
            this.lblMensagem.TabIndex = 3;
            this.lblMensagem.Text = "Mensagem";
            this.lblMensagem.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblMensagem.AutoSize = false;

            this.panelBotoes.BackColor = Color.Transparent;
            this.panelBotoes.Controls.Add(this.btnOk);
            this.panelBotoes.Controls.Add(this.btnSim);
            this.panelBotoes.Controls.Add(this.btnNao);
            this.panelBotoes.Location = new System.Drawing.Point(162, 475);
            this.panelBotoes.Name = "panelBotoes";
            this.panelBotoes.Size = new System.Drawing.Size(700, 80);
            this.panelBotoes.TabIndex = 1;

            this.btnOk.BackColor = Color.FromArgb(0, 122, 204);
            this.btnOk.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOk.FlatAppearance.BorderSize = 0;
            this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOk.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Bold);
            this.btnOk.ForeColor = Color.White;
            this.btnOk.Location = new System.Drawing.Point(200, 0);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(300, 70);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = false;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);

            this.btnSim.BackColor = Color.FromArgb(0, 160, 0);
            this.btnSim.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSim.FlatAppearance.BorderSize = 0;
            this.btnSim.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSim.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Bold);
            this.btnSim.ForeColor = Color.White;
            this.btnSim.Location = new System.Drawing.Point(30, 0);
            this.btnSim.Name = "btnSim";
            this.btnSim.Size = new System.Drawing.Size(300, 70);
            this.btnSim.TabIndex = 1;
            this.btnSim.Text = "Sim";
            this.btnSim.UseVisualStyleBackColor = false;
            this.btnSim.Visible = false;
            this.btnSim.Click += new System.EventHandler(this.btnSim_Click);

            this.btnNao.BackColor = Color.FromArgb(200, 0, 0);
            this.btnNao.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNao.FlatAppearance.BorderSize = 0;
            this.btnNao.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNao.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Bold);
            this.btnNao.ForeColor = Color.White;
            this.btnNao.Location = new System.Drawing.Point(370, 0);
            this.btnNao.Name = "btnNao";
            this.btnNao.Size = new System.Drawing.Size(300, 70);
            this.btnNao.TabIndex = 2;
            this.btnNao.Text = "Nao";
            this.btnNao.UseVisualStyleBackColor = false;
            this.btnNao.Visible = false;
            this.btnNao.Click += new System.EventHandler(this.btnNao_Click);

            this.timerAutoClose.Tick += new System.EventHandler(this.timerAutoClose_Tick);

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(40, 40, 40);
            this.ClientSize = new System.Drawing.Size(1024, 768);
            this.Controls.Add(this.panelConteudo);
            this.Controls.Add(this.panelBotoes);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FrmMensagem";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FrmMensagem_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmMensagem_KeyDown);
            this.Click += new System.EventHandler(this.panelOverlay_Click);
            this.panelConteudo.ResumeLayout(false);
            this.panelIcone.ResumeLayout(false);
            this.panelBotoes.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
