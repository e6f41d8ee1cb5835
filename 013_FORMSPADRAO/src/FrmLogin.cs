/*
 * Shows a borderless login window, restyled in code, where a user is picked from a combo of active
 * logins and a password is typed. The constructor builds the designer controls and then moves them
 * into a themed card, and Load fills the combo. Confirmar, or Enter in the password box, asks
 * LoginDAO for the record of that login and company and compares its stored password, passed
 * through Criptografia.DescriptografaTexto, with the typed text. On a match the login and person
 * ids go into the hidden public text boxes and the form closes; Esc or Sair close it without
 * touching them.
 */
using DAO;
using DB;
using POJOS;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using UTEIS;

namespace FORMSPADRAO
{
    public partial class FrmLogin : Form
    {
        public FrmLogin()
        {
            // Must run before AplicarLayoutModerno, which takes the designer-created combo,
            // password box and buttons off the form and re-parents them into the card; called
            // earlier, those fields would still be null.
            InitializeComponent();

            // Aplica o tema moderno
            AplicarLayoutModerno();
        }

        /// <summary>
        /// With KeyPreview on, this runs before the focused control's own KeyDown. Enter moves to
        /// the next tab stop, and Shift+Enter to the previous one because !e.Shift picks the
        /// direction. The move wraps around and goes into nested containers such as the card.
        /// </summary>
        private void FrmLoginNfce_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.SelectNextControl(this.ActiveControl, !e.Shift, true, true, true);
            }
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FrmLoginNfce_Load(object sender, EventArgs e)
        {
            // The combo is filled after the card layout exists. Query errors are logged and shown
            // inside carregaCombo, so focus still moves to the user combo afterwards.
            carregaCombo();
            txtLogin.Focus();
        }

        private void carregaCombo()
        {
            // Queries active logins (inativo = 'N') ordered by nome_login and hands the combo and
            // the column names login_id and nome_login to UteisForms.carregaCombo; its return
            // value is stored back into txtLogin.
            try
            {
                // Carrega a combo com os Logins
                txtLogin = UTEIS.UteisForms.carregaCombo(" SELECT login_id , nome_login FROM login (NOLOCK) WHERE inativo = 'N' ORDER BY nome_login ", this.txtLogin, "login_id", "nome_login");
                // No user is preselected, so the combo starts empty and one has to be chosen or
                // typed.
                txtLogin.SelectedIndex = -1;
            }
            catch (Exception ex)
            {
                UTEIS.UteisForms.ArquivoLogErros("FrmLogin", "carregoCombo ", ex.Message);
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnConfirmar_Click(object sender, EventArgs e)
        {
            // Sends the combo's Text, not its selected value, with the typed password and the
            // company id from UteisEmpresa; the bool result is not used here.
            verificaSenha(this.txtLogin.Text, this.txtSenha.Text, UteisEmpresa.IdEmpresa);
        }

        /// <summary>
        /// Returns false when no record comes back or the password differs, and true after a match.
        /// The using block disposes the connection from ConexaoSql().Open() on each path, including
        /// the early returns.
        /// </summary>
        private bool verificaSenha(string Login, string Senha, int Empresa)
        {
            try
            {
                using (SqlConnection qwConexao = new ConexaoSql().Open())
                {
                    LoginDAO loginDAO = new LoginDAO(qwConexao);
                    LoginPessoa loginPojo = null;
                    loginPojo = loginDAO.verificasenha(Login, Empresa, Senha);

                    // A null result shows the same "Senha inválida." message as a wrong password,
                    // so an unknown login and a bad password look alike to the user.
                    if (loginPojo != null)
                    {
                        // Recupera a senha e compara com a digitada
                        if (Criptografia.DescriptografaTexto(loginPojo.Senha.ToString()) != Senha)
                        {
                            // The form stays open and focus returns to the password box for a
                            // retry; the typed text is kept and the id boxes are left as they are.
                            MessageBox.Show("Senha inválida.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            this.txtSenha.Focus();
                            return false;
                        }
                        else
                        {
                            // These hidden public boxes are the form's only output: code holding
                            // the form reads them after Close.
                            txtIdLogin.Text = loginPojo.IdLogin.ToString();
                            txtIdPessoa.Text = loginPojo.IdPessoa.ToString();
                            Close();
                        }
                    }
                    else
                    {
                        MessageBox.Show("Senha inválida.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors from the connection, the DAO or the password comparison are logged under
                // this form and method name and shown in a plain message box, and the form stays
                // open.
                UteisForms.ArquivoLogErros("FrmLogin", "verificaSenha ", ex.Message);
                MessageBox.Show(ex.Message);
            }
            return true;
        }

        private void txtSenha_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter here confirms directly. The form-level handler has already run for the
                // same key, so focus has moved on by the time the check starts; a wrong password
                // puts it back in this box.
                btnConfirmar_Click(null, null);
            }
        }

        private void txtSenha_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        // ============================================================
        // LAYOUT MODERNO DARK TECH
        // ============================================================
        private void AplicarLayoutModerno()
        {
            this.SuspendLayout();

            // === FUNDO ESCURO ===
            this.BackgroundImage = null;
            // The designer's background image and Fuchsia colour give way to TemaVisual colours,
            // and the client area grows from 460 x 292 to 500 x 450 to hold the card.
            this.BackColor = TemaVisual.FundoPrincipal;
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ClientSize = new Size(500, 450);

            // === Remove botoes com imagens antigas ===
            if (btnSair != null)
            {
                btnSair.BackgroundImage = null;
                btnSair.Image = null;
                btnSair.BackgroundImageLayout = ImageLayout.None;
            }
            if (btnConfirmar != null)
            {
                btnConfirmar.BackgroundImage = null;
                btnConfirmar.Image = null;
                btnConfirmar.BackgroundImageLayout = ImageLayout.None;
            }

            // === Remove PictureBoxes antigas do form ===
            List<Control> antigas = new List<Control>();
            // PictureBoxes are collected first and removed in a second loop, because removing from
            // Controls while the foreach enumerates it would change the collection underneath it.
            foreach (Control c in this.Controls)
            {
                if (c is PictureBox)
                {
                    antigas.Add(c);
                }
            }
            foreach (Control c in antigas)
            {
                this.Controls.Remove(c);
            }

            // === CARD CENTRAL ===
            // Layout: [logo]
            // [AUTORIZAÇÃO]
            // [Informe usuário e senha...]
            // USUÁRIO
            // [combo login]
            // SENHA
            // [textbox senha]
            // [SAIR] [CONFIRMAR]
            Panel card = new Panel();
            // The 420 x 390 card is centred horizontally: in the 500-wide client area it sits at x
            // = (500 - 420) / 2 = 40, y = 30, and ends at y = 420 of 450.
            card.BackColor = TemaVisual.FundoCard;
            card.Size = new Size(420, 390);
            card.Location = new Point((this.ClientSize.Width - 420) / 2, 30);
            // Tags hold "BG:" and "FG:" entries joined by "|", naming the TemaVisual colour that
            // is set here on the control's background or text.
            card.Tag = "BG:FundoCard";
            card.Paint += (s, e) =>
            {
                using (Pen borda = new Pen(TemaVisual.BordaSutil, 1f))
                {
                    // DrawRectangle covers width + 1 pixels, so Width - 1 and Height - 1 keep the
                    // right and bottom border inside the panel. The 4-pixel accent stripe is then
                    // painted over the left edge.
                    e.Graphics.DrawRectangle(borda, 0, 0, card.Width - 1, card.Height - 1);
                }
                using (var linhaAcento = new SolidBrush(TemaVisual.AcentoPrimario))
                {
                    e.Graphics.FillRectangle(linhaAcento, 0, 0, 4, card.Height);
                }
            };
            this.Controls.Add(card);

            // Coordenadas centradas dentro do card
            int margemLateral = 30;
            // yTmp is the running top inside the card, and each block adds its height plus a gap.
            // Traced: logo 16, title 78, subtitle 123, USUÁRIO 163, combo 183, SENHA 223, password
            // 243, buttons 293. The 44-pixel buttons end at 337 of the card's 390.
            int yTmp = 16;

            // 1) Logo (diamante)
            int logoDim = 52;
            Panel pnlLogo = new Panel();
            pnlLogo.Size = new Size(logoDim, logoDim);
            pnlLogo.Location = new Point((card.Width - logoDim) / 2, yTmp);
            pnlLogo.BackColor = Color.Transparent;
            pnlLogo.Paint += (s, e) =>
            {
                TemaVisual.DesenharLogoDiamante(e.Graphics,
                    new Rectangle(0, 0, pnlLogo.Width, pnlLogo.Height),
                    TemaVisual.AcentoPrimario, intensidade: 0.95f);
            };
            card.Controls.Add(pnlLogo);
            yTmp += logoDim + 10;

            // 2) Título
            Label lblMarca = new Label();
            lblMarca.Text = "AUTORIZAÇÃO";
            lblMarca.Font = new Font("Segoe UI", 22f, FontStyle.Bold);
            lblMarca.ForeColor = TemaVisual.TextoPrimario;
            lblMarca.BackColor = Color.Transparent;
            lblMarca.AutoSize = false;
            lblMarca.TextAlign = ContentAlignment.MiddleCenter;
            lblMarca.Location = new Point(0, yTmp);
            lblMarca.Size = new Size(card.Width, 40);
            lblMarca.Tag = "FG:TextoPrimario";
            card.Controls.Add(lblMarca);
            yTmp += 45;

            // 3) Subtítulo
            Label lblSub = new Label();
            lblSub.Text = "Informe usuário e senha do supervisor";
            lblSub.Font = new Font("Segoe UI", 9.5f, FontStyle.Regular);
            lblSub.ForeColor = TemaVisual.TextoSecundario;
            lblSub.BackColor = Color.Transparent;
            lblSub.AutoSize = false;
            lblSub.TextAlign = ContentAlignment.MiddleCenter;
            lblSub.Location = new Point(0, yTmp);
            lblSub.Size = new Size(card.Width, 20);
            lblSub.Tag = "FG:TextoSecundario";
            card.Controls.Add(lblSub);
            yTmp += 40;

            // 4) USUÁRIO
            Label lblLoginTit = new Label();
            lblLoginTit.Text = "USUÁRIO";
            lblLoginTit.Font = new Font("Segoe UI", 9f, FontStyle.Bold);
            lblLoginTit.ForeColor = TemaVisual.AcentoPrimario;
            lblLoginTit.BackColor = Color.Transparent;
            lblLoginTit.AutoSize = true;
            lblLoginTit.Location = new Point(margemLateral, yTmp);
            lblLoginTit.Tag = "FG:AcentoPrimario";
            card.Controls.Add(lblLoginTit);
            yTmp += 20;

            // Each reused designer control leaves the form before joining the card. Inputs are 420
            // - 2 * 30 = 360 wide.
            this.Controls.Remove(txtLogin);
            txtLogin.BackColor = TemaVisual.FundoInput;
            txtLogin.ForeColor = TemaVisual.TextoPrimario;
            txtLogin.Font = new Font("Segoe UI", 11f);
            txtLogin.FlatStyle = FlatStyle.Flat;
            txtLogin.Location = new Point(margemLateral, yTmp);
            txtLogin.Size = new Size(card.Width - (margemLateral * 2), 28);
            txtLogin.Tag = "BG:FundoInput|FG:TextoPrimario";
            card.Controls.Add(txtLogin);
            yTmp += 40;

            // 5) SENHA
            Label lblSenhaTit = new Label();
            lblSenhaTit.Text = "SENHA";
            lblSenhaTit.Font = new Font("Segoe UI", 9f, FontStyle.Bold);
            lblSenhaTit.ForeColor = TemaVisual.AcentoPrimario;
            lblSenhaTit.BackColor = Color.Transparent;
            lblSenhaTit.AutoSize = true;
            lblSenhaTit.Location = new Point(margemLateral, yTmp);
            lblSenhaTit.Tag = "FG:AcentoPrimario";
            card.Controls.Add(lblSenhaTit);
            yTmp += 20;

            this.Controls.Remove(txtSenha);
            txtSenha.BackColor = TemaVisual.FundoInput;
            txtSenha.ForeColor = TemaVisual.TextoPrimario;
            txtSenha.Font = new Font("Segoe UI", 13f);
            txtSenha.BorderStyle = BorderStyle.FixedSingle;
            txtSenha.Location = new Point(margemLateral, yTmp);
            txtSenha.Size = new Size(card.Width - (margemLateral * 2), 30);
            txtSenha.Tag = "BG:FundoInput|FG:TextoPrimario";
            card.Controls.Add(txtSenha);
            yTmp += 50;

            // 6) Botões SAIR/CONFIRMAR
            int btnLargura = 170;
            int btnAltura = 44;
            int btnEspaco = 12;
            // Two 170-wide buttons with a 12 gap take 352 in total. SAIR therefore starts at (420
            // - 352) / 2 = 34, and CONFIRMAR at 34 + 170 + 12 = 216, ending at 386.
            int btnX = (card.Width - ((btnLargura * 2) + btnEspaco)) / 2;

            // SAIR
            this.Controls.Remove(btnSair);
            btnSair.Text = "SAIR (ESC)";
            btnSair.Font = new Font("Segoe UI", 10f, FontStyle.Bold);
            btnSair.BackColor = TemaVisual.FundoInput;
            btnSair.ForeColor = TemaVisual.TextoSecundario;
            btnSair.FlatStyle = FlatStyle.Flat;
            btnSair.FlatAppearance.BorderSize = 0;
            btnSair.Cursor = Cursors.Hand;
            btnSair.Size = new Size(btnLargura, btnAltura);
            btnSair.Location = new Point(btnX, yTmp);
            btnSair.Tag = "BG:FundoInput|FG:TextoSecundario";
            card.Controls.Add(btnSair);

            // CONFIRMAR
            this.Controls.Remove(btnConfirmar);
            btnConfirmar.Text = "CONFIRMAR";
            btnConfirmar.Font = new Font("Segoe UI", 10f, FontStyle.Bold);
            btnConfirmar.BackColor = TemaVisual.AcentoPrimario;

            // The sum R + G + B of the accent, from 0 to 765, picks the text colour: 380 or more
            // gets near-black text, and anything below gets white. For example, (0, 150, 255) sums
            // to 405 and gets dark text, while (40, 90, 200) sums to 330 and gets white.
            int luminConf = TemaVisual.AcentoPrimario.R +
                            TemaVisual.AcentoPrimario.G +
                            TemaVisual.AcentoPrimario.B;
            btnConfirmar.ForeColor = (luminConf >= 380)
                ? Color.FromArgb(20, 22, 30)
                : Color.White;

            btnConfirmar.FlatStyle = FlatStyle.Flat;
            btnConfirmar.FlatAppearance.BorderSize = 0;
            btnConfirmar.Cursor = Cursors.Hand;
            btnConfirmar.Size = new Size(btnLargura, btnAltura);
            btnConfirmar.Location = new Point(btnX + btnLargura + btnEspaco, yTmp);
            btnConfirmar.Tag = "BG:AcentoPrimario";
            card.Controls.Add(btnConfirmar);

            // === Esconde campos auxiliares Id que não devem aparecer ===
            if (txtIdLogin != null)
            {
                // Besides being hidden, the id boxes are moved to -2000, -2000, outside the client
                // area.
                txtIdLogin.Visible = false;
                txtIdLogin.Location = new Point(-2000, -2000);
            }
            if (txtIdPessoa != null)
            {
                txtIdPessoa.Visible = false;
                txtIdPessoa.Location = new Point(-2000, -2000);
            }

            this.ResumeLayout(true);
        }
    }
}
