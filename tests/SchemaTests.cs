/*
 * Loads the SQL scripts into the test database, runs the start-up migrations, then builds every
 * concrete class of the DAO assembly that has a SqlConnection constructor and runs its default
 * SELECT and its LocalizarRegistro(object[]). The test does not stop at the first failure: each
 * SqlException is recorded with the class and step that raised it, and one assertion reports them
 * all. PreparaBanco is also called from the constructors of the other test classes, and the static
 * flag keeps the loading and migrations to a single pass per process.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using DB;
using UTEIS;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 016_DB/sql loaded into the database of connection "a", the start-up migrations run on top of it,
    /// then every DAO's standard SELECT (its sSqlPadrao, and its LocalizarRegistro path) must run without a SqlException.
    /// </summary>
    [Collection("ConexaoSql")]
    public class SchemaTests
    {
        /// <summary>
        /// Walks up from the test's base directory one parent at a time and returns the first
        /// ancestor that holds 016_DB/sql. If the filesystem root is reached without finding it,
        /// the method throws.
        /// </summary>
        static string PastaSql()
        {
            for (var d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); d != null; d = d.Parent)
                if (Directory.Exists(Path.Combine(d.FullName, "016_DB", "sql"))) return Path.Combine(d.FullName, "016_DB", "sql");
            throw new DirectoryNotFoundException("016_DB/sql");
        }

        static void CarregaSchema(SqlConnection c)
        {
            // OBJECT_ID returns NULL when no user table named empresa exists, and ExecuteScalar
            // then gives DBNull rather than an int. An int therefore means a schema is already
            // present, and no script is run.
            using (var cmd = new SqlCommand("SELECT OBJECT_ID('empresa', 'U')", c))
                if (cmd.ExecuteScalar() is int) return;
            // Scripts run in ordinal order of their full path, which compares character codes, so
            // "B.sql" comes before "a.sql". Each script is split on lines that hold only GO, in
            // any letter case, because SqlCommand does not accept that separator. Blank chunks,
            // such as the text after the last GO, are skipped.
            foreach (var arquivo in Directory.GetFiles(PastaSql(), "*.sql").OrderBy(f => f, StringComparer.Ordinal))
                foreach (var lote in Regex.Split(File.ReadAllText(arquivo), @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
                    if (lote.Trim().Length > 0)
                        using (var cmd = new SqlCommand(lote, c)) cmd.ExecuteNonQuery();
        }

        static void Executa(SqlConnection c, string sql)
        {
            using (var cmd = new SqlCommand(sql, c))
            {
                // Every @name in the text is bound to DBNull so the statement can run without real
                // values. Contains stops a repeated name from being added twice: "@id ... @id"
                // yields one parameter.
                foreach (Match m in Regex.Matches(sql, @"@\w+"))
                    if (!cmd.Parameters.Contains(m.Value)) cmd.Parameters.AddWithValue(m.Value, DBNull.Value);
                // The rows are read to the end so that errors raised only while rows stream, such
                // as a conversion failing on a later row, also surface here.
                using (var rd = cmd.ExecuteReader()) while (rd.Read()) { }
            }
        }

        /// <summary>
        /// Set only after every preparation step has returned, so a step that throws makes the next
        /// call start over from the schema check.
        /// </summary>
        static bool preparado;

        /// <summary>Schema and start-up migrations in the database of connection "a", once per test run.</summary>
        internal static void PreparaBanco()
        {
            // Set before the early return, so every caller leaves with connection "1" selected
            // even when an earlier test switched it to "2".
            ConexaoSql.SetarConexao = "1";
            if (preparado) return;
            using (var c = new ConexaoSql().Open()) CarregaSchema(c);
            // The start-up sequence of the login form (ExecutaScripts) on a database that has never been updated.
            UteisDB.CriarTabela_Campo("Retaguarda", 0);
            UteisDB.DeletaValoresDuplicados();
            UteisDB.ExecutarInsert_Update_Registros("Retaguarda", 0);
            UteisDB.DeletaValoresDuplicados();
            preparado = true;
        }

        [Fact]
        public void SelectPadraoDeCadaDaoRodaNoSchema()
        {
            // The programs run in the pt-BR culture, and some DAOs put DateTime.ToString() into their SQL.
            var cultura = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("pt-BR");
            // The previous culture is restored in finally, so later tests on this thread keep
            // theirs even if Verifica throws.
            try { Verifica(); } finally { System.Threading.Thread.CurrentThread.CurrentCulture = cultura; }
        }

        static void Verifica()
        {
            PreparaBanco();

            var falhas = new List<string>();
            var flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
            // Abstract classes and open generic types are skipped because they cannot be
            // instantiated.
            foreach (var tipo in typeof(DAO.MsgErroException).Assembly.GetTypes().Where(t => t.IsClass && !t.IsAbstract && !t.ContainsGenericParameters))
            {
                // GetConstructor with a type array finds only a public instance constructor taking
                // exactly one SqlConnection; types without one are ignored.
                var ctor = tipo.GetConstructor(new[] { typeof(SqlConnection) });
                if (ctor == null) continue;
                // Each DAO gets a fresh connection, disposed after its checks, so a failed command
                // cannot leave state behind for the next type.
                using (var c = new ConexaoSql().Open())
                {
                    object dao;
                    // A constructor that fails for any reason other than a SqlException skips the
                    // type silently. A SqlException is recorded, and the type's SELECTs are not
                    // tried.
                    try { dao = ctor.Invoke(new object[] { c }); }
                    catch (TargetInvocationException e) when (!(e.InnerException is SqlException)) { continue; }
                    catch (TargetInvocationException e) { falhas.Add(tipo.Name + " (construtor): " + e.InnerException.Message); continue; }

                    // The field is found whether it is public or private, static or instance. For
                    // a static field GetValue is given null as its target.
                    var campo = tipo.GetField("sSqlPadrao", flags);
                    // A missing field, a non-string value, or an empty or blank string means there
                    // is no SELECT to run.
                    if (campo?.GetValue(campo.IsStatic ? null : dao) is string sql && sql.Trim().Length > 0)
                        try { Executa(c, sql); }
                        catch (SqlException e) { falhas.Add(tipo.Name + ".sSqlPadrao: " + e.Message); }

                    // Only the overload taking object[] is used; it is called with a single key of
                    // 0. Failures other than SqlException are ignored, because only SQL errors
                    // count here.
                    var localizar = tipo.GetMethod("LocalizarRegistro", new[] { typeof(object[]) });
                    if (localizar != null)
                        try { localizar.Invoke(dao, new object[] { new object[] { 0 } }); }
                        catch (TargetInvocationException e) when (e.InnerException is SqlException) { falhas.Add(tipo.Name + ".LocalizarRegistro: " + e.InnerException.Message); }
                        catch (TargetInvocationException) { }
                }
            }
            // The message lists each failure on its own line.
            Assert.True(falhas.Count == 0, string.Join("\n", falhas));
        }
    }
}
