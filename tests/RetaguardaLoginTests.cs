using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DB;
using POJOS;
using RETAGUARDA;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The back office login, through the real FrmLoginAcesso (needs a display: run under xvfb-run).
    /// Message boxes and the main window's start-up notices are closed as they appear, and their
    /// texts kept.
    /// </summary>
    [Collection("ConexaoSql")]
    public class RetaguardaLoginTests
    {
        private readonly List<string> avisos = new List<string>();

        [Fact]
        public void SenhaErradaRecusadaESenhaCertaAbreOPrincipalComOLogin()
        {
            ConexaoSql.SetarConexao = "1";
            int loginAdmin;
            using (SqlConnection conn = new ConexaoSql().Open())
            using (SqlCommand cmd = conn.CreateCommand())
            {
                cmd.CommandText = "SELECT login_id FROM login WHERE nome_login = @nome";
                cmd.Parameters.AddWithValue("@nome", "ADMIN");
                loginAdmin = Convert.ToInt32(cmd.ExecuteScalar());
            }

            Timer fechaAvisos = new Timer { Interval = 200 };
            fechaAvisos.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    // Mono's message box draws its text itself and keeps it in a private field
                    avisos.Add(f.Text + ": " + string.Join(" ", f.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance)
                        .Where(c => c.FieldType == typeof(string)).Select(c => c.GetValue(f))));
                    f.Close();
                }
            };
            fechaAvisos.Start();

            FrmLoginAcesso login = new FrmLoginAcesso();
            try
            {
                login.Show();
                Espera(() => Controle<ComboBox>(login, "txtLogin").Items.Count > 0, 60);

                ConfigRetaguarda.IdLogin = 0;
                Entra(login, "ADMIN", "senha-errada");
                Espera(() => avisos.Any(a => a.Contains("Senha inválida")), 30);
                Assert.Equal(0, ConfigRetaguarda.IdLogin);
                Assert.True(login.Visible);
                Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is FrmPrincipal);

                Entra(login, "ADMIN", "123456");
                Espera(() => Application.OpenForms.Cast<Form>().Any(f => f is FrmPrincipal), 300);
                Assert.Equal(loginAdmin, ConfigRetaguarda.IdLogin);
                Assert.False(login.Visible);
            }
            finally
            {
                foreach (FrmPrincipal p in Application.OpenForms.OfType<FrmPrincipal>().ToList())
                {
                    // as sairDoSistema does before closing: the close is not handed back to it
                    typeof(FrmPrincipal).GetField("PressionouBotaoSair", BindingFlags.NonPublic | BindingFlags.Instance)?.SetValue(p, true);
                    p.Close();
                }
                fechaAvisos.Stop();
                // what the start left open (hidden login, splash) goes too, so later tests start clean
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Close();
                login.Dispose();
            }
        }

        private static void Entra(FrmLoginAcesso login, string usuario, string senha)
        {
            Controle<ComboBox>(login, "txtEmpresa").SelectedValue = 1;
            Controle<ComboBox>(login, "txtLogin").Text = usuario;
            Controle<TextBox>(login, "txtSenha").Text = senha;
            Controle<Button>(login, "btnConfirmar").PerformClick();
        }

        private static T Controle<T>(Form form, string nome) where T : Control
        {
            return (T)form.Controls.Find(nome, true).First();
        }

        private void Espera(Func<bool> condicao, int segundos)
        {
            DateTime limite = DateTime.Now.AddSeconds(segundos);
            while (!condicao())
            {
                Assert.True(DateTime.Now < limite, "tempo esgotado; avisos: " + string.Join(" | ", avisos) + "; janelas: " + string.Join(", ", Application.OpenForms.Cast<Form>().Select(f => f.Name + (f.Modal ? "(modal)" : ""))));
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }
        }
    }
}
