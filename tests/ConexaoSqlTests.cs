/*
 * Checks that ConexaoSql chooses its connection string from the application configuration by the
 * static SetarConexao value, and that building one also fills the static server, database and
 * query-timeout settings. Because that value is static, each test sets it first, and the shared
 * collection keeps these tests from running in parallel with the other database tests.
 */
using System.Configuration;
using System.Data.SqlClient;
using System.Reflection;
using DB;
using POJOS;
using Xunit;

namespace Tests
{
    [Collection("ConexaoSql")]
    public class ConexaoSqlTests
    {
        static string StringUsada(ConexaoSql conexao)
        {
            // Reads the private _connection field by reflection; if it is renamed, GetField
            // returns null and GetValue throws NullReferenceException.
            var campo = typeof(ConexaoSql).GetField("_connection", BindingFlags.NonPublic | BindingFlags.Instance);
            return ((SqlConnection)campo.GetValue(conexao)).ConnectionString;
        }

        static string Config(string nome) => ConfigurationManager.ConnectionStrings[nome].ConnectionString;

        [Theory]
        [InlineData("1", "a")]
        [InlineData("3", "c")]
        [InlineData("2", "b")]
        [InlineData(null, "b")]
        public void SetarConexaoEscolheAStringConfigurada(string setar, string nome)
        {
            ConexaoSql.SetarConexao = setar;
            Assert.Equal(Config(nome), StringUsada(new ConexaoSql()));
        }

        [Fact]
        public void TestarUsaAComTimeoutCurto()
        {
            ConexaoSql.SetarConexao = "TESTAR";
            // Holds only while string a contains exactly "Connect Timeout=15".
            Assert.Equal(Config("a").Replace("Connect Timeout=15", "Connect Timeout=5"), StringUsada(new ConexaoSql()));
        }

        [Fact]
        public void ConexaoUmLeServidorBancoETimeoutDaStringA()
        {
            ConexaoSql.SetarConexao = "1";
            new ConexaoSql();
            Assert.Equal("127.0.0.1,14330", ConexaoSql.NomeServidor);
            Assert.Equal("erp_teste", ConexaoSql.NomeBancoDados);
            Assert.Equal(15, ConfiguracaoSistema.timeout_consulta);
        }
    }
}
