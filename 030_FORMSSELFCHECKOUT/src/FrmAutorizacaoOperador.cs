/*
 * A modal dialog built entirely in code. Enter moves from login to password and then authorises,
 * while Escape or Cancelar close it with Autorizado still false. Autorizar looks up the login for
 * the current company and compares the decrypted stored password with the one typed. On a match it
 * records the login id and closes with DialogResult.OK.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using DAO;
using DB;
using POJOS;
using UTEIS;

namespace FORMSSELFCHECKOUT
{
    /// <summary>
    /// Touch dialog where an operator/supervisor types login and password to authorise an action on the
    /// self-checkout (cancel item or sale, weight bypass, operator menu, discount). Autorizado and
    /// IdLoginAutorizado tell the caller who authorised; the caller then checks that login's permission.
    /// </summary>
    public class FrmAutorizacaoOperador : Form
    {
        /// <summary>
        /// Starts false and is set true only after a successful password check.
        /// </summary>
        public bool Autorizado { get; private set; }
        /// <summary>
        /// Stays 0 until a login is authorised.
        /// </summary>
        public int IdLoginAutorizado { get; private set; }

        private TextBox txtLogin = new TextBox { Font = new Font("Segoe UI", 18F), Width = 400 };
        private TextBox txtSenha = new TextBox { Font = new Font("Segoe UI", 18F), Width = 400, PasswordChar = '*' };

        public FrmAutorizacaoOperador()
        {
            Text = "Autorização do Operador"; StartPosition = FormStartPosition.CenterScreen; FormBorderStyle = FormBorderStyle.FixedDialog;
            // With no control box, only Cancelar or Escape close the dialog. KeyPreview lets the
            // form's KeyDown see keys before the focused TextBox does.
            ControlBox = false; TopMost = true; KeyPreview = true; ClientSize = new Size(460, 300); BackColor = TemaVisual.FundoPrincipal;
            Label titulo = new Label { Text = "Chame o operador", Font = new Font("Segoe UI", 16F, FontStyle.Bold), ForeColor = TemaVisual.TextoPrimario, Location = new Point(30, 15), AutoSize = true };
            Label l1 = new Label { Text = "Login:", ForeColor = TemaVisual.TextoSecundario, Location = new Point(30, 60), AutoSize = true };
            Label l2 = new Label { Text = "Senha:", ForeColor = TemaVisual.TextoSecundario, Location = new Point(30, 135), AutoSize = true };
            txtLogin.Location = new Point(30, 80); txtSenha.Location = new Point(30, 155);
            Button ok = new Button { Text = "Autorizar", Location = new Point(30, 225), Size = new Size(190, 55), BackColor = TemaVisual.AcentoSucesso, ForeColor = Color.White, FlatStyle = FlatStyle.Flat };
            Button cancela = new Button { Text = "Cancelar", Location = new Point(240, 225), Size = new Size(190, 55), FlatStyle = FlatStyle.Flat, ForeColor = TemaVisual.TextoSecundario };
            ok.Click += (s, e) => Autorizar();
            cancela.Click += (s, e) => Close();
            KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Escape) Close();
                else if (e.KeyCode == Keys.Enter) { e.SuppressKeyPress = true; if (ActiveControl == txtLogin) txtSenha.Focus(); else Autorizar(); }
            };
            Controls.AddRange(new Control[] { titulo, l1, txtLogin, l2, txtSenha, ok, cancela });
        }

        /// <summary>Checks the password the way the logins do (stored encrypted, compared after decrypting).</summary>
        private void Autorizar()
        {
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    // The login is trimmed but the password is passed exactly as typed.
                    LoginPessoa login = new LoginDAO(conn).verificasenha(txtLogin.Text.Trim(), UteisEmpresa.IdEmpresa, txtSenha.Text);
                    // An unknown login or a password mismatch clears only the password, keeping
                    // the login for a retry.
                    if (login == null || Criptografia.DescriptografaTexto(login.Senha.ToString()) != txtSenha.Text)
                    {
                        FrmMensagem.Erro("Login ou senha inválidos.", "Atenção");
                        txtSenha.Text = ""; txtSenha.Focus();
                        return;
                    }
                    Autorizado = true;
                    IdLoginAutorizado = login.IdLogin;
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
            catch (Exception ex)
            {
                // Connection or decryption errors are shown, and the dialog stays open with
                // Autorizado unchanged.
                FrmMensagem.Erro(ex.Message, "Erro");
            }
        }
    }
}
