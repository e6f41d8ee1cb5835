using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using DB;
using FORMSPADRAO;
using UTEIS;
using Xunit;

namespace Tests
{
    /// <summary>The base list form every register stands on, over rows of the database (needs a display: Xvfb).</summary>
    [Collection("ConexaoSql")]
    public class ListaPadraoTests
    {
        public ListaPadraoTests() { SchemaTests.PreparaBanco(); }

        static FormataColunaDataGrid Coluna(string nome, string tamanho, string invisivel = "")
        {
            return new FormataColunaDataGrid { NomeColuna = nome, TamanhoColuna = tamanho, InvisivelColuna = invisivel, AlinharColuna = "", FormatoColuna = "", TravarColuna = "" };
        }

        [Fact]
        public void GradeTemAsColunasPedidasEAPesquisaFiltraAoDigitar()
        {
            using (SqlConnection c = new ConexaoSql().Open())
            using (var cmd = new SqlCommand("INSERT INTO cor (nome_cor) VALUES ('AZUL CELESTE'); INSERT INTO cor (nome_cor) VALUES ('VERDE LIMAO')", c))
                cmd.ExecuteNonQuery();

            POJOS.ConfiguracaoSistema.PesquisaInstanea = "S"; // filtering as one types is on unless the setting is "N"
            var lista = new FrmCadPadrao();
            lista.sSqlPadrao = "SELECT cor_id, nome_cor FROM cor (NOLOCK)";
            lista.campos.Add("cor_id");
            lista.campos.Add("nome_cor");
            lista.al_colunas.Add(Coluna("Código", "60"));
            lista.al_colunas.Add(Coluna("Nome", "250"));
            lista.sColunaTab = "Nome";
            lista.Show();
            try
            {
                Application.DoEvents();
                Assert.Equal(new[] { "Código", "Nome" }, lista.gridDados.Columns.Cast<DataGridViewColumn>().Select(k => k.HeaderText).ToArray());
                Assert.Equal(new[] { 60, 250 }, lista.gridDados.Columns.Cast<DataGridViewColumn>().Select(k => k.Width).ToArray());
                Assert.Contains(lista.gridDados.Rows.Cast<DataGridViewRow>(), r => (string)r.Cells[1].Value == "VERDE LIMAO");

                lista.txtPesquisa.Text = "azul";
                Application.DoEvents();
                var nomes = lista.gridDados.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[1].Value).ToList();
                Assert.Contains("AZUL CELESTE", nomes);
                Assert.DoesNotContain("VERDE LIMAO", nomes);
            }
            finally { lista.Close(); }
        }
    }
}
