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

        [Fact]
        public void ClienteSalvoReabreComOsPeriodosDoHistorico()
        {
            SchemaTests.PreparaBanco();
            UTEIS.UteisEmpresa.IdEmpresa = 1;
            ConfigRetaguarda.IdUsuario = 1;
            UTEIS.UteisForms.setTipo("Cliente"); // as the customer list does before opening its detail
            string nome = "CLIENTE W11 " + DateTime.Now.Ticks;
            // the program runs in pt-BR: the history's periods go into its SQL as dd/MM/yyyy
            var cultura = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("pt-BR");
            try
            {
                using (FechaDialogos responde = Responde())
                {
                    using (var novo = new FORMSPADRAO.FrmPessoaDetalhe())
                    {
                        novo.Show();
                        Controle<Control>(novo, "ctl_nome_pessoa").Text = nome;
                        Controle<Control>(novo, "ctl_razao_social").Text = nome;
                        Controle<Control>(novo, "ctl_cep").Text = "01001000";
                        Controle<Control>(novo, "ctl_logradouro").Text = "PRACA DA SE";
                        Controle<Control>(novo, "ctl_numero").Text = "100";
                        Controle<Control>(novo, "ctl_bairro").Text = "SE";
                        var uf = Controle<ComboBox>(novo, "ctl_estado");
                        uf.SelectedIndex = uf.FindStringExact("SP");
                        Controle<ComboBox>(novo, "ctl_cidade").SelectedIndex = 0;
                        Controle<Button>(novo, "btnSalvar").PerformClick();
                    }
                    int id = Convert.ToInt32(FinanceiroTests.Escalar("SELECT pessoa_id FROM pessoa WHERE nome_pessoa = @p0 AND tipo_cliente = 'S'", nome));
                    responde.Textos.Clear();
                    using (var detalhe = new FORMSPADRAO.FrmPessoaDetalhe { Tag = id.ToString() })
                    {
                        detalhe.Show();
                        Application.DoEvents();
                        // the sales history and statistics tabs are not shown yet; their periods still read as dates
                        Assert.Empty(responde.Textos);
                        Assert.Equal(nome, Controle<Control>(detalhe, "ctl_nome_pessoa").Text);
                        Assert.Equal("100", Controle<Control>(detalhe, "ctl_numero").Text);
                        Assert.Equal(DateTime.Today.ToString("d"), Controle<DateTimePicker>(detalhe, "ctl_Historico_venda_data_inicial").Text);
                        Assert.Equal("01/01/" + DateTime.Today.Year, Controle<DateTimePicker>(detalhe, "ctl_estatistica_cliente_data_inicial").Text);
                    }
                }
            }
            finally { System.Threading.Thread.CurrentThread.CurrentCulture = cultura; }
        }

        /// <summary>Answers Yes to each modal window (the screens' "Deseja salvar?"), keeping the message box texts.</summary>
        private static FechaDialogos Responde() => new FechaDialogos((f, texto) => { f.DialogResult = DialogResult.Yes; return true; });

        [Fact]
        public void ParametrosDoSistemaGravamTotalMaximoEEmail()
        {
            SchemaTests.PreparaBanco();
            UTEIS.UteisEmpresa.IdEmpresa = 1;
            var antes = new List<KeyValuePair<string, string>>();
            using (SqlConnection conn = new ConexaoSql().Open())
            using (var cmd = new SqlCommand("SELECT parametro, valorparametro FROM config WHERE empresa_id = 1", conn))
            using (var r = cmd.ExecuteReader()) while (r.Read()) antes.Add(new KeyValuePair<string, string>(r.GetString(0), r.IsDBNull(1) ? null : r.GetString(1)));
            string servidor = "smtp" + DateTime.Now.Ticks + ".teste";
            FechaDialogos responde = null;
            try
            {
                using (var tela = new FORMS.FrmConfiguracaoSistema())
                {
                    tela.Show();
                    Controle<TextBox>(tela, "txtRegistroPesqPadrao").Text = "777";
                    Controle<TextBox>(tela, "txtServidorEmail").Text = servidor;
                    Controle<TextBox>(tela, "txtPortaEmail").Text = "587";
                    responde = Responde(); // "Deseja salvar as informações?"
                    typeof(FORMS.FrmConfiguracaoSistema).GetMethod("SalvarConfiguracoes", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tela, null);
                    responde.Dispose();
                }
                using (var tela = new FORMS.FrmConfiguracaoSistema())
                {
                    tela.Show();
                    Assert.Equal("777", Controle<TextBox>(tela, "txtRegistroPesqPadrao").Text);
                    Assert.Equal(servidor, Controle<TextBox>(tela, "txtServidorEmail").Text);
                }
                UTEIS.UteisForms.ConfiguracoesSistema();
                Assert.Equal("777", ConfiguracaoSistema.TotalMaximoRegistroPesquisa);
                Assert.Equal(777, UTEIS.UteisForms.carregaParametro().TotalMaximoRegistroPesquisa);
                Assert.Equal(servidor, ConfiguracaoSistema.ServidorEmail);
                Assert.Equal(587, ConfiguracaoSistema.PortaEmail);
            }
            finally
            {
                responde?.Dispose();
                // the screen writes every setting it shows: the others get their values back
                foreach (var p in antes) FinanceiroTests.Escalar("UPDATE config SET valorparametro = @p1 WHERE parametro = @p0 AND empresa_id = 1", p.Key, (object)p.Value ?? DBNull.Value);
                UTEIS.UteisForms.ConfiguracoesSistema();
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
