/*
 * Builds a small password dialog in code. Confirm reads the active login rows for the seller's
 * person id, decrypts each stored password and accepts when any equals the typed text. The static
 * logou carries the outcome to the caller; OK closes the dialog only on a match, so closing any
 * other way leaves logou false.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using DB;
using UTEIS;

namespace PDV
{
    /// <summary>
    /// Pede a senha do vendedor (a do seu login) antes do primeiro item, quando
    /// ConfiguracaoSistema.solicitar_senha_vendedor = "S". logou guarda o resultado da última tentativa.
    /// </summary>
    public class FrmLoginVendedor : Form
    {
        /// <summary>
        /// Static and reset only in the constructor; a failed click leaves it false and a match
        /// sets it true.
        /// </summary>
        public static bool logou;
        private readonly string _IdVendedor;
        private TextBox txtSenha;
        private Button btnConfirmar;
        private Button btnCancelar;

        public FrmLoginVendedor(string IdVendedor, string NomeVendedor)
        {
            _IdVendedor = IdVendedor;
            // Reset so a success for an earlier seller does not carry over.
            logou = false;
            Text = "Senha do Vendedor";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(320, 130);
            Controls.Add(new Label { Text = "Vendedor: " + IdVendedor + " - " + NomeVendedor, Location = new Point(12, 12), AutoSize = true });
            Controls.Add(new Label { Text = "Senha", Location = new Point(12, 42), AutoSize = true });
            txtSenha = new TextBox { Name = "txtSenha", Location = new Point(80, 38), Width = 225, UseSystemPasswordChar = true };
            btnConfirmar = new Button { Name = "btnConfirmar", Text = "Confirmar", Location = new Point(130, 85), Width = 85 };
            btnCancelar = new Button { Name = "btnCancelar", Text = "Cancelar", Location = new Point(220, 85), Width = 85, DialogResult = DialogResult.Cancel };
            btnConfirmar.Click += btnConfirmar_Click;
            Controls.AddRange(new Control[] { txtSenha, btnConfirmar, btnCancelar });
            // Enter confirms and Esc cancels.
            AcceptButton = btnConfirmar;
            CancelButton = btnCancelar;
        }

        private void btnConfirmar_Click(object sender, EventArgs e)
        {
            try
            {
                using (SqlConnection Conexao = new ConexaoSql().Open())
                using (SqlCommand comando = Conexao.CreateCommand())
                {
                    // A person may have several login rows; only active ones are read.
                    comando.CommandText = "SELECT senha FROM login (NOLOCK) WHERE pessoa_id = @pessoa_id AND inativo = 'N'";
                    // A non-numeric seller id throws here and is reported by the catch, leaving
                    // logou false.
                    comando.Parameters.Add("@pessoa_id", SqlDbType.Int).Value = Convert.ToInt32(_IdVendedor);
                    using (SqlDataReader reader = comando.ExecuteReader())
                        while (!logou && reader.Read())
                            logou = !reader.IsDBNull(0) && Criptografia.DescriptografaTexto(reader.GetString(0)) == txtSenha.Text;
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Returning keeps the dialog open after a database error.
                return;
            }
            if (!logou)
            {
                MessageBox.Show("Senha inválida.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // The wrong text is selected so the next typing replaces it.
                txtSenha.SelectAll();
                txtSenha.Focus();
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
