/*
 * Reads and writes rows of the SQL Server login table through ADO.NET commands on a connection
 * that the caller supplies, and maps the rows to Login, LoginPessoa and PermissaoNFEC objects. The
 * write methods bind every value as a named parameter and, when a SqlTransaction is passed, enlist
 * the command in it. The lookup methods depend on the fixed column order of the shared base
 * SELECT. The enumerating methods use yield, so their query runs only when iteration starts, and
 * the connection must stay open until iteration ends. The static verificaAcesso opens its own
 * connection, and validaLogin returns its result through the static ConfigFrenteCaixa.IdLogin.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using DB;
using POJOS;
namespace DAO
{
    public class LoginDAO
    {
        /// <summary>
        /// This class neither opens nor disposes the connection; the caller owns its lifetime and
        /// must open it before calling any method that executes a command directly.
        /// </summary>
        private SqlConnection _connection;
        /// <summary>
        /// The column order here (0 login_id through 11 grupo_usuario_restaurante_id) is the
        /// ordinal contract behind every GetInt32 and GetString call in the lookup methods, so
        /// inserting or reordering a column shifts all of them. The NOLOCK hint reads without
        /// shared locks and can return uncommitted rows. The text ends with a space, so a suffix
        /// can start directly with WHERE.
        /// </summary>
        private string sSqlPadrao = @" SELECT login_id ,  pessoa_id,  nome_login,  supervisor,  operador,  administrador ,  grupo_usuario_retaguarda_id ,   grupo_usuario_nfce_id         ,  senha ,  inativo,  grupo_usuario_pdv_id ,  grupo_usuario_restaurante_id  FROM login (NOLOCK) ";

        /// <summary>
        /// The property is static, so a single list is shared by the whole process rather than held
        /// per DAO instance.
        /// </summary>
        public static ArrayList PermissoesUsuario { get; set; }

        public LoginDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        public Login InserirRegistro(Login model, SqlTransaction Tran = null)
        {
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;


                    // The "1" branch leaves login_id out of the column list so the identity column
                    // supplies it. The other branch inserts login_id explicitly, which needs a
                    // target column that accepts explicit values.
                    if (ConexaoSql.SetarConexao == "1")
                    {
                        cmd.CommandText =
                            "INSERT INTO login" +
                            "(pessoa_id,nome_login,senha,grupo_usuario_retaguarda_id, grupo_usuario_nfce_id, supervisor,operador" +
                            ",administrador , inativo, grupo_usuario_pdv_id, grupo_usuario_restaurante_id ) " +
                            " VALUES" +
                            "(@pessoa_id,@nome_login,@senha_login,@grupo_usuario_retaguarda_id, @grupo_usuario_nfce_id, @supervisor,@operador" +
                            ",@administrador , @inativo, @grupo_usuario_pdv_id, @grupo_usuario_restaurante_id); SET @id = SCOPE_IDENTITY()";
                    }
                    else
                    {
                        cmd.CommandText =
                            "INSERT INTO login" +
                            "(login_id , pessoa_id,nome_login,senha ,  grupo_usuario_retaguarda_id, grupo_usuario_nfce_id, supervisor,operador" +
                            ",administrador, inativo, grupo_usuario_pdv_id, grupo_usuario_restaurante_id ) " +
                            " VALUES" +
                            "(@id, @pessoa_id,@nome_login,@senha_login,  @grupo_usuario_retaguarda_id, @grupo_usuario_nfce_id, @supervisor,@operador" +
                            ",@administrador, @inativo, @grupo_usuario_pdv_id, @grupo_usuario_restaurante_id);";

                    }


                    // SqlClient binds parameters by name, so the order of these Add calls need not
                    // match the column order in the SQL text. A parameter whose Value is null is
                    // not sent, so the statement fails; DBNull.Value is needed to store NULL.
                    cmd.Parameters.Add("@inativo", SqlDbType.NVarChar).Value = model.inativo;
                    cmd.Parameters.Add("@pessoa_id", SqlDbType.Int).Value = model.pessoa_id;
                    cmd.Parameters.Add("@nome_login", SqlDbType.NVarChar).Value = model.nome_login;
                    cmd.Parameters.Add("@senha_login", SqlDbType.NVarChar).Value = model.senha_login;
                    cmd.Parameters.Add("@grupo_usuario_retaguarda_id", SqlDbType.Int).Value = model.grupo_usuario_retaguarda_id;
                    cmd.Parameters.Add("@grupo_usuario_nfce_id", SqlDbType.Int).Value = model.grupo_usuario_nfce_id;
                    cmd.Parameters.Add("@grupo_usuario_pdv_id", SqlDbType.Int).Value = model.grupo_usuario_pdv_id;
                    cmd.Parameters.Add("@grupo_usuario_restaurante_id", SqlDbType.Int).Value = model.grupo_usuario_restaurante_id;
                    cmd.Parameters.Add("@supervisor", SqlDbType.NVarChar).Value = model.supervisor;
                    cmd.Parameters.Add("@operador", SqlDbType.NVarChar).Value = model.operador;
                    cmd.Parameters.Add("@administrador", SqlDbType.NVarChar).Value = model.administrador;


                    if (ConexaoSql.SetarConexao == "1")
                    {
                        // AddWithValue with 0 infers SqlDbType.Int. Marking the parameter Output
                        // makes the server's SET @id = SCOPE_IDENTITY() flow back into
                        // Parameters["@id"].Value after execution.
                        cmd.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                    }
                    else
                    {
                        // In this mode @id is plain input, so the caller chooses the key and
                        // model.login_id must be set before the call.
                        cmd.Parameters.Add("@id", SqlDbType.Int).Value = model.login_id;
                    }

                    // If the connection has a pending local transaction, SqlClient throws
                    // InvalidOperationException for any command whose Transaction is not set.
                    // Callers inside a transaction must therefore pass it here.
                    if (Tran != null)
                    {
                        cmd.Transaction = Tran;
                    }

                    cmd.ExecuteNonQuery();

                    // In the "1" mode this reads the generated key; for example, a new row keyed
                    // 42 comes back with login_id 42. In the other mode it reads back the value
                    // bound from model.login_id, so the model is left unchanged.
                    model.login_id = Convert.ToInt32(cmd.Parameters["@id"].Value);

                }
            }
            catch (Exception ex)
            {
                // Exceptions reach the caller without any rollback here; whoever owns Tran decides
                // whether to commit.
                throw ex;
            }
            return model;
        }

        /// <summary>
        /// Overwrites every column except senha for the row whose key is model.login_id, so the
        /// stored password is kept. Every other field of the model is written, so load the model
        /// fully first (for example through LocalizarRegistro), or unloaded fields will overwrite
        /// stored values. Tran has no default; passing null runs the update outside any
        /// transaction.
        /// </summary>
        public void AtualizarRegistro(Login model, SqlTransaction Tran)
        {
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText =
                        " UPDATE login     " +
                        " SET pessoa_id = @pessoa_id, " +
                        "          nome_login = @nome_login, " +
                        "          grupo_usuario_retaguarda_id = @grupo_usuario_retaguarda_id, " +
                        "          grupo_usuario_nfce_id = @grupo_usuario_nfce_id, " +
                        "          grupo_usuario_pdv_id = @grupo_usuario_pdv_id, " +
                        "          grupo_usuario_restaurante_id = @grupo_usuario_restaurante_id, " +
                        "          supervisor = @supervisor, " +
                        "          operador = @operador, " +
                        "          inativo = @inativo, " +
                        "          administrador = @administrador" +
                        "   WHERE login_id = @login_id";

                    cmd.Parameters.Add("@grupo_usuario_pdv_id", SqlDbType.Int).Value = model.grupo_usuario_pdv_id;
                    cmd.Parameters.Add("@inativo", SqlDbType.NVarChar).Value = model.inativo;
                    cmd.Parameters.Add("@pessoa_id", SqlDbType.Int).Value = model.pessoa_id;
                    cmd.Parameters.Add("@nome_login", SqlDbType.NVarChar).Value = model.nome_login;
                    cmd.Parameters.Add("@grupo_usuario_retaguarda_id", SqlDbType.Int).Value = model.grupo_usuario_retaguarda_id;
                    cmd.Parameters.Add("@grupo_usuario_nfce_id", SqlDbType.Int).Value = model.grupo_usuario_nfce_id;
                    cmd.Parameters.Add("@grupo_usuario_restaurante_id", SqlDbType.Int).Value = model.grupo_usuario_restaurante_id;
                    cmd.Parameters.Add("@supervisor", SqlDbType.NVarChar).Value = model.supervisor;
                    cmd.Parameters.Add("@operador", SqlDbType.NVarChar).Value = model.operador;
                    cmd.Parameters.Add("@administrador", SqlDbType.NVarChar).Value = model.administrador;
                    cmd.Parameters.Add("@login_id", SqlDbType.Int).Value = model.login_id;

                    if (Tran != null)
                    {
                        cmd.Transaction = Tran;
                    }


                    // If no row has that login_id, no row changes and nothing reports it.
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Unlike AtualizarRegistro, this also writes senha from model.senha_login and does not
        /// touch grupo_usuario_restaurante_id. Tran is optional here.
        /// </summary>
        public void AtualizarRegistro_LocalDB(Login model, SqlTransaction Tran = null)
        {
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText =
                        " UPDATE login     " +
                        " SET pessoa_id = @pessoa_id, " +
                        "          nome_login = @nome_login, " +
                        "          senha = @senha_login, " +
                        "          grupo_usuario_retaguarda_id = @grupo_usuario_retaguarda_id, " +
                        "          grupo_usuario_nfce_id = @grupo_usuario_nfce_id, " +
                        "          grupo_usuario_pdv_id = @grupo_usuario_pdv_id, " +
                        "          supervisor = @supervisor, " +
                        "          operador = @operador, " +
                        "          inativo = @inativo, " +
                        "          administrador = @administrador" +
                        "   WHERE login_id = @login_id";

                    cmd.Parameters.Add("@grupo_usuario_pdv_id", SqlDbType.Int).Value = model.grupo_usuario_pdv_id;
                    cmd.Parameters.Add("@inativo", SqlDbType.NVarChar).Value = model.inativo;
                    cmd.Parameters.Add("@pessoa_id", SqlDbType.Int).Value = model.pessoa_id;
                    cmd.Parameters.Add("@nome_login", SqlDbType.NVarChar).Value = model.nome_login;
                    cmd.Parameters.Add("@senha_login", SqlDbType.NVarChar).Value = model.senha_login;
                    cmd.Parameters.Add("@grupo_usuario_retaguarda_id", SqlDbType.Int).Value = model.grupo_usuario_retaguarda_id;
                    cmd.Parameters.Add("@grupo_usuario_nfce_id", SqlDbType.Int).Value = model.grupo_usuario_nfce_id;
                    cmd.Parameters.Add("@supervisor", SqlDbType.NVarChar).Value = model.supervisor;
                    cmd.Parameters.Add("@operador", SqlDbType.NVarChar).Value = model.operador;
                    cmd.Parameters.Add("@administrador", SqlDbType.NVarChar).Value = model.administrador;
                    cmd.Parameters.Add("@login_id", SqlDbType.Int).Value = model.login_id;

                    if (Tran != null)
                    {
                        cmd.Transaction = Tran;
                    }

                    cmd.ExecuteNonQuery();
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Sets only senha for one login_id. The method takes no transaction, so it cannot run on
        /// this connection while a local transaction is pending.
        /// </summary>
        public void AlteraSenhaPessoa(Login model)
        {
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText =
                        " UPDATE login     " +
                        " SET" +
                        "          senha = @senha_login   " +
                        " WHERE login_id = @login_id";
                    cmd.Parameters.Add("@senha_login", SqlDbType.NVarChar).Value = model.senha_login;
                    cmd.Parameters.Add("@login_id", SqlDbType.Int).Value = model.login_id;
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Matches on nome_login rather than the key, so every row with that name gets the new
        /// senha. A name with no row changes nothing.
        /// </summary>
        public void AlteraSenhaPessoaNome(Login model)
        {
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText =
                        " UPDATE login     " +
                        " SET" +
                        "          senha = @senha_login   " +
                        " WHERE nome_login = @nome_login";
                    cmd.Parameters.Add("@senha_login", SqlDbType.NVarChar).Value = model.senha_login;
                    cmd.Parameters.Add("@nome_login", SqlDbType.NVarChar).Value = model.nome_login;
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The statement has no WHERE clause, so every row in login gets the same fixed senha
        /// literal.
        /// </summary>
        public void AtualizaSenhaLogin()
        {
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText =
                        " UPDATE login     " +
                        " SET  senha = 'A6p/mwak7ks=' ";
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Runs the same statement with the same parameters as AlteraSenhaPessoa.
        /// </summary>
        public void AlteraSenha(Login model)
        {
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText =
                        " UPDATE login     " +
                        " SET" +
                        "          senha = @senha_login   " +
                        " WHERE login_id = @login_id";
                    cmd.Parameters.Add("@senha_login", SqlDbType.NVarChar).Value = model.senha_login;
                    cmd.Parameters.Add("@login_id", SqlDbType.Int).Value = model.login_id;
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns true only when the DELETE removes at least one row. A login_id with no row
        /// returns false instead of throwing; errors from the server are rethrown.
        /// </summary>
        public bool ExcluirRegistro(Login model)
        {
            var resultado = false;
            try
            {
                using (var Command = _connection.CreateCommand())
                {
                    Command.CommandType = CommandType.Text;
                    Command.CommandText = "DELETE FROM login WHERE login_id=@Id";
                    Command.Parameters.Add("@Id", SqlDbType.Int).Value = model.login_id;
                    if (Command.ExecuteNonQuery() > 0)
                    {
                        resultado = true;
                    }
                }
            }
            catch (Exception ex) { throw ex; }
            return resultado;
        }

        /// <summary>
        /// Searches on pessoa_id, not login_id, whatever the parameter name suggests. Only the
        /// first ten columns are mapped, so the pdv and restaurante group ids keep the values a new
        /// Login starts with. Returns null when no row matches.
        /// </summary>
        public Login LocalizarLoginClonado(int IdLogin)
        {
            Login model = null;
            try
            {
                using (var Command = _connection.CreateCommand())
                {
                    Command.CommandType = CommandType.Text;
                    Command.CommandText = sSqlPadrao + " WHERE pessoa_id=@Id";
                    Command.Parameters.Add("@Id", SqlDbType.Int).Value = IdLogin;

                    using (var sqlReader = Command.ExecuteReader())
                    {
                        // HasRows followed by one Read uses only the first row. The query has no
                        // ORDER BY, so when one pessoa_id has several rows, which row comes first
                        // is not defined.
                        if (sqlReader.HasRows)
                        {
                            model = new Login();
                            sqlReader.Read();
                            model.login_id = sqlReader.GetInt32(0);
                            model.pessoa_id = sqlReader.GetInt32(1);
                            // GetString throws on NULL, so nome_login, supervisor, operador,
                            // administrador, senha and inativo must be non-null. Only the group
                            // ids fall back to 0.
                            model.nome_login = sqlReader.GetString(2);
                            model.supervisor = sqlReader.GetString(3);
                            model.operador = sqlReader.GetString(4);
                            model.administrador = sqlReader.GetString(5);
                            model.grupo_usuario_retaguarda_id = !sqlReader.IsDBNull(6) ? sqlReader.GetInt32(6) : 0;
                            model.grupo_usuario_nfce_id = !sqlReader.IsDBNull(7) ? sqlReader.GetInt32(7) : 0;
                            model.senha_login = sqlReader.GetString(8);
                            model.inativo = sqlReader.GetString(9);
                        }
                    }
                }
            }
            catch (Exception ex) { throw ex; }
            return model;
        }

        /// <summary>
        /// Returns all twelve columns for one login_id, or null when no row matches. A NULL group
        /// id becomes 0; for example, a row with grupo_usuario_pdv_id NULL gives
        /// grupo_usuario_pdv_id 0.
        /// </summary>
        public Login LocalizarRegistro(int IdLogin)
        {
            Login model = null;
            try
            {
                using (var Command = _connection.CreateCommand())
                {
                    Command.CommandType = CommandType.Text;
                    Command.CommandText = sSqlPadrao + " WHERE login_id=@Id";
                    Command.Parameters.Add("@Id", SqlDbType.Int).Value = IdLogin;

                    using (var sqlReader = Command.ExecuteReader())
                    {
                        if (sqlReader.HasRows)
                        {
                            model = new Login();
                            sqlReader.Read();
                            model.login_id = sqlReader.GetInt32(0);
                            model.pessoa_id = sqlReader.GetInt32(1);
                            model.nome_login = sqlReader.GetString(2);
                            model.supervisor = sqlReader.GetString(3);
                            model.operador = sqlReader.GetString(4);
                            model.administrador = sqlReader.GetString(5);
                            model.grupo_usuario_retaguarda_id = !sqlReader.IsDBNull(6) ? sqlReader.GetInt32(6) : 0;
                            model.grupo_usuario_nfce_id = !sqlReader.IsDBNull(7) ? sqlReader.GetInt32(7) : 0;
                            model.senha_login = sqlReader.GetString(8);
                            model.inativo = sqlReader.GetString(9);
                            model.grupo_usuario_pdv_id = !sqlReader.IsDBNull(10) ? sqlReader.GetInt32(10) : 0;
                            model.grupo_usuario_restaurante_id = !sqlReader.IsDBNull(11) ? sqlReader.GetInt32(11) : 0;
                        }
                    }
                }
            }
            catch (Exception ex) { throw ex; }
            return model;
        }

        /// <summary>
        /// Runs any SQL text and returns the full result set. SqlDataAdapter.Fill opens the
        /// connection itself when it is closed and closes it again afterwards, so this is the only
        /// instance method here that works on a closed connection.
        /// </summary>
        public DataTable getDataTable(string sqlConsulta)
        {
            using (var CommandSql = _connection.CreateCommand())
            {
                CommandSql.CommandType = CommandType.Text;
                CommandSql.CommandText = sqlConsulta;

                try
                {
                    SqlDataAdapter dataAdapter = new SqlDataAdapter(CommandSql);
                    DataTable table = new DataTable();
                    dataAdapter.Fill(table);
                    return table;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Nothing runs until the caller enumerates the result. An empty cWHERE returns the whole
        /// table, and null does too, because string concatenation treats null as empty. Any other
        /// value is appended after the trailing space of sSqlPadrao, so it must be a complete
        /// clause such as "WHERE inativo = 'N'".
        /// </summary>
        public IEnumerable<Login> TodosRegistros(string cWHERE)
        {
            using (var command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;

                if (cWHERE == "")
                {
                    command.CommandText = sSqlPadrao;
                }
                else
                {
                    command.CommandText = sSqlPadrao + cWHERE;
                }
                // The reader stays open between items. Without MARS, no other command can run on
                // this connection until the enumeration finishes. Breaking out of a foreach
                // disposes the reader and the command.
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Uses the same NULL rules as LocalizarRegistro: group ids default to 0,
                        // and the string columns must be non-null or GetString throws.
                        yield return new Login()
                        {
                            login_id = reader.GetInt32(0),
                            pessoa_id = reader.GetInt32(1),
                            nome_login = reader.GetString(2),
                            supervisor = reader.GetString(3),
                            operador = reader.GetString(4),
                            administrador = reader.GetString(5),
                            grupo_usuario_retaguarda_id = !reader.IsDBNull(6) ? reader.GetInt32(6) : 0,
                            grupo_usuario_nfce_id = !reader.IsDBNull(7) ? reader.GetInt32(7) : 0,
                            senha_login = reader.GetString(8),
                            inativo = reader.GetString(9),
                            grupo_usuario_pdv_id = !reader.IsDBNull(10) ? reader.GetInt32(10) : 0,
                            grupo_usuario_restaurante_id = !reader.IsDBNull(11) ? reader.GetInt32(11) : 0
                        };
                    }

                }
            }

        }

        public IEnumerable<Login> ListaUsuariosMercaFacil(string cSQL)
        {
            using (var command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;

                command.CommandText = cSQL;

                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // For example, a row (7, "x", NULL, NULL) yields login_id 7, cpf "" and a
                        // null data_nascimento.
                        yield return new Login()
                        {
                            login_id = reader.GetInt32(0),
                            nome_login = reader.GetString(1),
                            cpf = !reader.IsDBNull(2) ? reader.GetString(2) : "",
                            data_nascimento = (reader.IsDBNull(3) ? (DateTime?)null : reader.GetDateTime(3)),
                        };
                    }

                }
            }

        }

        /// <summary>
        /// Finds the active login (inativo = 'N') with this nome_login and returns its pessoa_id,
        /// its stored senha, its nome_login (placed in NomePessoa) and its login_id. Returns null
        /// when no row matches. The filter uses only the name and the active flag; Senha holds
        /// whatever value is stored.
        /// </summary>
        public LoginPessoa verificasenha(string NomeLogin, string Senha)
        {
            LoginPessoa model = null;
            // The inner join drops logins whose pessoa_id has no row in pessoa, so such logins
            // count as not found.
            string Sql = @"  SELECT  p.pessoa_id  , l.senha , L.nome_login , l.login_id FROM login L    INNER JOIN pessoa P ON (P.pessoa_id = L.pessoa_id)    WHERE L.nome_login = @nome_login AND L.inativo = 'N' ";
            try
            {
                using (var Command = _connection.CreateCommand())
                {
                    Command.CommandType = CommandType.Text;
                    Command.CommandText = Sql;
                    Command.Parameters.Add("@senha_login", SqlDbType.NVarChar).Value = Senha;
                    Command.Parameters.Add("@nome_login", SqlDbType.NVarChar).Value = NomeLogin;

                    using (var sqlReader = Command.ExecuteReader())
                    {
                        if (sqlReader.HasRows)
                        {
                            model = new LoginPessoa();
                            // If several active logins share the name, only the first row returned
                            // is mapped.
                            sqlReader.Read();
                            model.IdPessoa = sqlReader.GetInt32(0);
                            model.Senha = sqlReader.GetString(1);
                            model.NomePessoa = sqlReader.GetString(2);
                            model.IdLogin = sqlReader.GetInt32(3);
                        }
                    }
                }
            }
            catch (Exception ex) { throw ex; }
            return model;
        }

        /// <summary>
        /// Uses the same query, parameters and mapping as the two-argument overload.
        /// </summary>
        public LoginPessoa verificasenha(string NomeLogin, int Empresa, string Senha)
        {
            LoginPessoa model = null;
            string Sql = @"         SELECT  p.pessoa_id  , l.senha , L.nome_login , l.login_id FROM login L    INNER JOIN pessoa P ON (P.pessoa_id = L.pessoa_id)    WHERE L.nome_login = @nome_login AND  L.inativo = 'N'  ";
            try
            {
                using (var Command = _connection.CreateCommand())
                {
                    Command.CommandType = CommandType.Text;
                    Command.CommandText = Sql;
                    Command.Parameters.Add("@senha_login", SqlDbType.NVarChar).Value = Senha;
                    Command.Parameters.Add("@nome_login", SqlDbType.NVarChar).Value = NomeLogin;

                    using (var sqlReader = Command.ExecuteReader())
                    {
                        if (sqlReader.HasRows)
                        {
                            model = new LoginPessoa();
                            sqlReader.Read();
                            model.IdPessoa = sqlReader.GetInt32(0);
                            model.Senha = sqlReader.GetString(1);
                            model.NomePessoa = sqlReader.GetString(2);
                            model.IdLogin = sqlReader.GetInt32(3);
                        }
                    }
                }
            }
            catch (Exception ex) { throw ex; }
            return model;
        }

        /// <summary>
        /// Yields one PermissaoNFEC per permissoes row of the named active login. Each item pairs
        /// that form's permitir value with the login's role flags, which repeat on every item.
        /// Execution is deferred, and the reader holds the connection during iteration.
        /// </summary>
        public IEnumerable<PermissaoNFEC> login(string NomeLogin, int Empresa)
        { 
            // The lowercase 'n' matches 'N' only under a case-insensitive collation, unlike the
            // uppercase 'N' used in the other queries.
            var Sql =
                " SELECT  pe.nome_forma, l.administrador , l.supervisor , l.operador , pe.permitir " +
                " FROM login L " +
                " INNER JOIN permissoes PE ON (PE.login_id = L.login_id) " +
                " INNER JOIN pessoa P ON (P.pessoa_id = L.pessoa_id) " +
                " WHERE L.nome_login = @nome_login " +
                " AND L.inativo = 'n'";
            using (var command = _connection.CreateCommand())
            {
                // CommandType is not set, so it keeps its default, Text.
                command.CommandText = Sql;              
                command.Parameters.Add("@nome_login", SqlDbType.NVarChar).Value = NomeLogin;
               
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new PermissaoNFEC()
                        {
                            NomeForm = reader.GetString(0),
                            Administrador = reader.GetString(1),
                            Supervisor = reader.GetString(2),
                            Operador = reader.GetString(3),
                            Permitir = reader.GetString(4)
                        };
                    }

                }
            }
    
        }

        /// <summary>
        /// Opens its own connection through ConexaoSql, runs acesso on it and disposes it when the
        /// using block ends, so callers need no connection. Returns null when no permission row
        /// matches.
        /// </summary>
        public static PermissaoNFEC verificaAcesso(int IdLogin, string NomeForm, int Tipo, string Modulo)
        {
            PermissaoNFEC model = null;
            try
            {
                using (var connection = new ConexaoSql().Open())
                {
                    LoginDAO DAO = new LoginDAO(connection);
                    model = DAO.acesso(IdLogin, NomeForm, Tipo, Modulo);
                }
            }
            catch (Exception ex) { throw ex; }

            return model;
        }

        /// <summary>
        /// Tipo picks the query: 1 checks one form within a module, and 2 accepts any permission
        /// row of the module. Any other value leaves Sql empty, and ExecuteReader throws because
        /// CommandText is not initialized.
        /// </summary>
        public PermissaoNFEC acesso(int IdLogin, string NomeForm, int Tipo, string modulo)
        {
            PermissaoNFEC model = null;
            string Sql = "";

            if (Tipo == 1)
            {
                Sql =
                    " SELECT  pe.nome_forma, l.administrador , l.supervisor , l.operador , pe.permitir " +
                    " FROM login L " +
                    " INNER JOIN permissoes PE ON (PE.login_id = L.login_id) " +
                    " INNER JOIN pessoa P ON (P.pessoa_id = L.pessoa_id)  " +
                    " WHERE l.login_id = @login_id " +
                    " AND modulo = @modulo" +
                    " AND nome_forma = @nome_forma" +
                    " AND L.inativo = 'N' ";
            }

            if (Tipo == 2)
            {
                Sql =
                    " SELECT  pe.nome_forma, l.administrador , l.supervisor , l.operador , pe.permitir " +
                    " FROM login L " +
                    " INNER JOIN permissoes PE ON (PE.login_id = L.login_id) " +
                    " INNER JOIN pessoa P ON (P.pessoa_id = L.pessoa_id)  " +
                    " WHERE l.login_id = @login_id" +
                    " AND modulo = @modulo" +
                    " AND L.inativo = 'N' ";
            }

            try
            {
                using (var Command = _connection.CreateCommand())
                {
                    Command.CommandType = CommandType.Text;
                    Command.CommandText = Sql;
                    // Both queries use @login_id and @modulo. @nome_forma is added only for Tipo
                    // 1, the only query that references it.
                    Command.Parameters.Add("@login_id", SqlDbType.Int).Value = IdLogin;
                    Command.Parameters.Add("@modulo", SqlDbType.NVarChar).Value = modulo;

                    if (Tipo == 1)
                    {
                        Command.Parameters.Add("@nome_forma", SqlDbType.NVarChar).Value = NomeForm;
                    }

                    using (var sqlReader = Command.ExecuteReader())
                    {
                        // Only the first row is mapped. For Tipo 2, a module with three form rows
                        // returns NomeForm and Permitir from whichever row the server returns
                        // first.
                        if (sqlReader.HasRows)
                        {
                            model = new PermissaoNFEC();
                            sqlReader.Read();
                            model.NomeForm = sqlReader.GetString(0);
                            model.Administrador = sqlReader.GetString(1);
                            model.Supervisor = sqlReader.GetString(2);
                            model.Operador = sqlReader.GetString(3);
                            model.Permitir = sqlReader.GetString(4);
                        }
                    }
                }
            }
            catch (Exception ex) { throw ex; }
            return model;
        }

        /// <summary>
        /// Sets clube_desconto_sincronizado to 'S' on every row whose pessoa_id equals the
        /// argument. Returns true whenever the statement runs, even when no row matches; any
        /// exception is caught and reported as false.
        /// </summary>
        public bool AtualizaClubeDescontoStatusSincronizacao(int LoginId)
        {
            var Sql = @"UPDATE login set clube_desconto_sincronizado='S' where pessoa_id=@Id";
            try
            {
                using (var Command = _connection.CreateCommand())
                {
                    Command.CommandType = CommandType.Text;
                    Command.CommandText = Sql;
                    Command.Parameters.Add("@Id", SqlDbType.Int).Value = LoginId;
                    Command.ExecuteNonQuery();
                }
            }
            catch (Exception) { return false; }
            return true;
        }

        /// <summary>
        /// Deletes logins whose pessoa_id is greater than zero. Rows with pessoa_id 0, a negative
        /// value or NULL remain, because NULL &gt; 0 is not true. Errors are returned as false
        /// rather than thrown.
        /// </summary>
        public bool limpa_localDb()
        {
            var Sql = @"DELETE FROM LOGIN WHERE PESSOA_ID > 0";
            try
            {
                using (var Command = _connection.CreateCommand())
                {
                    Command.CommandType = CommandType.Text;
                    Command.CommandText = Sql;
                    Command.ExecuteNonQuery();
                }
            }
            catch (Exception) { return false; }
            return true;
        }

        /// <summary>
        /// Checks that an active login with this name exists. As a side effect, it writes the found
        /// login_id to the static ConfigFrenteCaixa.IdLogin. The returned PermissaoNFEC has no
        /// fields set; it only signals found (non-null) or not found (null). When nothing matches,
        /// IdLogin keeps its previous value.
        /// </summary>
        public PermissaoNFEC validaLogin(string NomeLogin)
        {
            PermissaoNFEC model = null;
            string Sql =
                " SELECT  l.login_id  " +
                " FROM login L " +
                " INNER JOIN pessoa P ON (P.pessoa_id = L.pessoa_id) " +
                " WHERE L.nome_login = @nome_login AND L.inativo = 'N' ";

            try
            {
                using (var Command = _connection.CreateCommand())
                {
                    Command.CommandType = CommandType.Text;
                    Command.CommandText = Sql;
                    Command.Parameters.Add("@nome_login", SqlDbType.NVarChar).Value = NomeLogin;
                    using (var sqlReader = Command.ExecuteReader())
                    {
                        if (sqlReader.HasRows)
                        {
                            model = new PermissaoNFEC();
                            sqlReader.Read();
                            // login_id is the only column selected, so ordinal 0 is login_id. When
                            // several active rows share the name, only the first one sets IdLogin.
                            ConfigFrenteCaixa.IdLogin = sqlReader.GetInt32(0);
                        }
                    }
                }
            }
            catch (Exception ex) { throw ex; }
            return model;
        }

        /// <summary>
        /// Uses the same query and returns the same result as the one-argument overload, with the
        /// same ConfigFrenteCaixa.IdLogin side effect.
        /// </summary>
        public PermissaoNFEC validaLogin(string NomeLogin, int Empresa)
        {
            PermissaoNFEC model = null;
            string Sql =
                " SELECT  l.login_id  " +
                " FROM login L " +
                " INNER JOIN pessoa P ON (P.pessoa_id = L.pessoa_id) " +
                " WHERE L.nome_login = @nome_login AND L.inativo = 'N' ";
            try
            {
                using (var Command = _connection.CreateCommand())
                {
                    Command.CommandType = CommandType.Text;
                    Command.CommandText = Sql;
                    Command.Parameters.Add("@nome_login", SqlDbType.NVarChar).Value = NomeLogin;

                    using (var sqlReader = Command.ExecuteReader())
                    {
                        if (sqlReader.HasRows)
                        {
                            model = new PermissaoNFEC();
                            sqlReader.Read();
                            ConfigFrenteCaixa.IdLogin = sqlReader.GetInt32(0);
                        }
                    }
                }
            }
            catch (Exception ex) { throw ex; }
            return model;
        }

    }
}
