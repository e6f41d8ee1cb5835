/*
 * Runs a DAO and the form permission check against the database that ConexaoSql opens. The schema
 * is rebuilt in the constructor, and xUnit creates a new instance for each test, so every test
 * starts from a prepared database.
 */
using System.Data.SqlClient;
using DAO;
using DB;
using POJOS;
using UTEIS;
using Xunit;

namespace Tests
{
    /// <summary>DAO and permission rules through the SQL Server stand-in, on the database of connection "a".</summary>
    [Collection("ConexaoSql")]
    public class DaoTests
    {
        public DaoTests() { SchemaTests.PreparaBanco(); }

        [Fact]
        public void InserirDevolveAIdentidadeELocalizarAchaOuDevolveNulo()
        {
            using (SqlConnection c = new ConexaoSql().Open())
            {
                var dao = new BancoDAO(c);
                var a = dao.InserirRegistro(new Banco { codbanco = "341", nome_banco = "BANCO TESTE A", usuario_cadastro_id = 1 });
                var b = dao.InserirRegistro(new Banco { codbanco = "237", nome_banco = "BANCO TESTE B", usuario_cadastro_id = 1 });
                Assert.True(a.banco_id > 0);
                // Consecutive identities hold only while nothing else inserts a bank between the
                // two calls.
                Assert.Equal(a.banco_id + 1, b.banco_id);
                Assert.Equal("BANCO TESTE B", dao.LocalizarRegistro(b.banco_id).nome_banco);
                // An id with no row gives null rather than an exception.
                Assert.Null(dao.LocalizarRegistro(-1));
            }
        }

        [Fact]
        public void PermissoesRespondeDaLinhaDoFormulario()
        {
            using (SqlConnection c = new ConexaoSql().Open())
            using (var cmd = new SqlCommand("INSERT INTO menu_permissao (login_id, insere, atualiza, deleta, consulta, relatorio, auditoria, nome_form, nome, modulo) " +
                "VALUES (@login, 'S', 'S', 'N', 'S', 'N', 'N', 'FrmTestePermissao', 'Teste', 'R')", c))
            {
                cmd.Parameters.AddWithValue("@login", 77);
                cmd.ExecuteNonQuery();
            }
            // The row grants insert, update and query but not delete, and only to login 77. The
            // same form and login under module NFCe gives false, since the row is stored under
            // module 'R'.
            Assert.True(UteisForms.Permissoes("I", "FrmTestePermissao", 77));
            Assert.False(UteisForms.Permissoes("D", "FrmTestePermissao", 77));
            Assert.False(UteisForms.Permissoes("I", "FrmTestePermissao", 78));
            Assert.False(UteisForms.Permissoes("I", "FrmTestePermissao", 77, "NFCe"));
        }
    }
}
