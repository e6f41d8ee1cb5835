/*
 * Reads and writes rows of the terminal table in SQL Server and maps them to and from Terminal
 * objects, using a connection the caller hands in. Every method builds a fresh SqlCommand on that
 * shared connection, binds values as typed parameters and runs it. The class never opens or closes
 * the connection, so it must be open before any call except getDataTable. Insert and update change
 * their SQL or values depending on DB.ConexaoSql.SetarConexao, and some methods take an optional
 * transaction to join. Errors are rethrown to the caller, except in limpa_localDb, which reports
 * them as false.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using POJOS;
using System.Windows.Forms;

namespace DAO
{
    public partial class TerminalDAO
    {

        /// <summary>
        /// Every command is created on this connection. Its owner controls opening, closing and any
        /// transaction on it.
        /// </summary>
        private SqlConnection _connection;

        private string sSqlPadrao = "SELECT terminal_id, empresa_id, nome_terminal ,tipo_terminal,  caminho_db_local,   data_cadastro,  usuario_cadastro_id ,        data_ultima_alteracao,  usuario_alteracao_id , nome_estacao, sat_numero_serie       FROM terminal (NOLOCK) ";

        /// <summary>
        /// Stores the connection without checking it. A null connection fails at the first
        /// CreateCommand call.
        /// </summary>
        public TerminalDAO(SqlConnection connection)
        {
            this._connection = connection;
        }

        /// <summary>
        /// Inserts model and returns the same instance with terminal_id set. When SetarConexao is
        /// "1", the id comes from the database identity; otherwise the caller's terminal_id is
        /// written into the row and read back unchanged. Dates and the modifying user are not
        /// inserted, so those columns take whatever the table defines.
        /// </summary>
        public Terminal InserirRegistro(Terminal model, SqlTransaction Tran = null)
        {
            try
            {
                using (SqlCommand comand = _connection.CreateCommand())
                {
                    comand.CommandType = System.Data.CommandType.Text;
                    // This check and the one in the parameter step must agree. The first SQL text
                    // expects @id as an output and the second as an input.
                    if (DB.ConexaoSql.SetarConexao == "1")
                    {
                        // SCOPE_IDENTITY returns the identity generated in this scope, so
                        // identities created by triggers on other tables do not end up in @id.
                        comand.CommandText = "INSERT INTO terminal(empresa_id, nome_terminal , tipo_terminal , caminho_db_local,  usuario_cadastro_id , nome_estacao, sat_numero_serie )  VALUES(  @empresa_id, @nome_terminal , @tipo_terminal , @caminho_db_local, @usuario_cadastro_id , @nome_estacao, @sat_numero_serie) SET @id = SCOPE_IDENTITY()";
                    }
                    else
                    {
                        comand.CommandText = "INSERT INTO terminal(terminal_id, empresa_id, nome_terminal , tipo_terminal , caminho_db_local,  usuario_cadastro_id , nome_estacao, sat_numero_serie )  VALUES( @id, @empresa_id, @nome_terminal , @tipo_terminal , @caminho_db_local, @usuario_cadastro_id , @nome_estacao, @sat_numero_serie)";
                    }
                    comand.Parameters.Add("@sat_numero_serie", System.Data.SqlDbType.NVarChar).Value = model.sat_numero_serie;
                    comand.Parameters.Add("@nome_estacao", System.Data.SqlDbType.NVarChar).Value = model.nome_estacao;
                    comand.Parameters.Add("@empresa_id", System.Data.SqlDbType.Int).Value = model.empresa_id;
                    comand.Parameters.Add("@nome_terminal", System.Data.SqlDbType.NVarChar).Value = model.nome_terminal;
                    comand.Parameters.Add("@tipo_terminal", System.Data.SqlDbType.Int).Value = model.tipo_terminal;
                    comand.Parameters.Add("@caminho_db_local", System.Data.SqlDbType.NVarChar).Value = model.caminho_db_local;
                    comand.Parameters.Add("@usuario_cadastro_id", System.Data.SqlDbType.Int).Value = model.usuario_cadastro_id;
                    if (DB.ConexaoSql.SetarConexao == "1")
                    {
                        // AddWithValue with 0 makes the parameter an Int. After execution it holds
                        // the converted SCOPE_IDENTITY value; for example, identity 57 becomes
                        // model.terminal_id = 57.
                        comand.Parameters.AddWithValue("@id", 0).Direction = System.Data.ParameterDirection.Output;
                    }
                    else
                    {
                        comand.Parameters.Add("@id", System.Data.SqlDbType.Int).Value = model.terminal_id; 
                    }
                   

                    
                    // SqlClient rejects a command on a connection with a pending local transaction
                    // unless the command is enlisted. Callers running inside a transaction must
                    // therefore pass it.
                    if (Tran != null)
                    {
                        comand.Transaction = Tran;
                    }

                    comand.ExecuteNonQuery();
                    // In the non-"1" branch @id is input-only, so this just writes back the value
                    // the caller supplied.
                    model.terminal_id = Convert.ToInt32(comand.Parameters["@id"].Value);
                }

            }
            catch (Exception e)
            {
                throw e;
            }

            return model;

        }


        /// <summary>
        /// Returns the highest numero_nota_nfec in terminal_configuracao for this terminal and
        /// series, cast to an integer, without adding one. Example: rows holding '5' and '12'
        /// return 12. With no matching rows MAX yields NULL and the method returns 1. A stored
        /// value that cannot be cast makes the query fail, and the exception reaches the caller.
        /// </summary>
        public int retornaNumeroNota(int TerminalID,string serie,SqlTransaction Tran = null)
        {
            string sql = " SELECT MAX(CAST(numero_nota_nfec AS INTEGER)) AS numnota   FROM terminal_configuracao (NOLOCK) WHERE serie_nfec = @serie  AND terminal_id = @terminal_id ";
            int NumeroNota = 0;
            try
            {
                using (SqlCommand comand = _connection.CreateCommand())
                {
                    comand.CommandType = System.Data.CommandType.Text;
                    if (Tran != null)
                    {
                        comand.Transaction = Tran;
                    }

                    comand.CommandText = sql;
                    comand.Parameters.Add("@serie", System.Data.SqlDbType.NVarChar).Value = serie;
                    comand.Parameters.Add("@terminal_id", System.Data.SqlDbType.Int).Value = TerminalID
                    ;
                    using (SqlDataReader reader = comand.ExecuteReader())
                    {
                        // MAX without GROUP BY yields one row even when nothing matches, so the
                        // no-match case arrives as a NULL value in that row.
                        if (reader.HasRows)
                        {
                            reader.Read();
                            NumeroNota = !reader.IsDBNull(0) ? reader.GetInt32(0) : 1;
                          
                        }
                    }
                }
            }catch (Exception e)
            {
                throw e;
            }
            return NumeroNota;

        }


        /// <summary>
        /// Deletes every row of the terminal table with no filter and no transaction. Any
        /// exception, including a closed connection, is swallowed and reported as false. True means
        /// the statement ran, even if the table was already empty.
        /// </summary>
        public bool limpa_localDb()
        {
            string sql = "DELETE FROM TERMINAL ";
            try
            {
                using (SqlCommand comand = _connection.CreateCommand())
                {
                    comand.CommandType = System.Data.CommandType.Text;
                    comand.CommandText = sql;
                    comand.ExecuteNonQuery();

                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Overwrites the editable columns of the row matching model.terminal_id and leaves
        /// data_cadastro and usuario_cadastro_id as stored. A missing id updates zero rows and
        /// raises no error.
        /// </summary>
        public void AtualizarRegistro(Terminal model, SqlTransaction Tran = null)
        {
            
            try
            {
                using (SqlCommand comand = _connection.CreateCommand())
                {
                    comand.CommandType = System.Data.CommandType.Text;
                    comand.CommandText = @" UPDATE terminal 
     SET empresa_id = @empresa_id, 
          nome_terminal = @nome_terminal , 
         nome_estacao = @nome_estacao , 
         tipo_terminal = @tipo_terminal , 
         sat_numero_serie = @sat_numero_serie , 
         caminho_db_local = @caminho_db_local , 
         data_ultima_alteracao=@data_ultima_alteracao,
         usuario_alteracao_id=@usuario_alteracao_id  
   WHERE terminal_id = @terminal_id";

                    comand.Parameters.Add("@sat_numero_serie", System.Data.SqlDbType.NVarChar).Value = model.sat_numero_serie;
                    comand.Parameters.Add("@nome_estacao", System.Data.SqlDbType.NVarChar).Value = model.nome_estacao;
                    comand.Parameters.Add("@empresa_id", System.Data.SqlDbType.Int).Value = model.empresa_id;
                    comand.Parameters.Add("@nome_terminal", System.Data.SqlDbType.NVarChar).Value = model.nome_terminal;
                    comand.Parameters.Add("@tipo_terminal", System.Data.SqlDbType.Int).Value = model.tipo_terminal;
                    comand.Parameters.Add("@caminho_db_local", System.Data.SqlDbType.NVarChar).Value = model.caminho_db_local;
                    // With SetarConexao "1", the caller's timestamp is stored. Otherwise the local
                    // clock of this machine at call time is used and model.data_ultima_alteracao
                    // is ignored.
                    if (DB.ConexaoSql.SetarConexao == "1")
                    {
                        comand.Parameters.Add("@data_ultima_alteracao", System.Data.SqlDbType.DateTime).Value = model.data_ultima_alteracao;
                    }
                    else
                    {
                        DateTime dataalt = DateTime.Now;
                        comand.Parameters.Add("@data_ultima_alteracao", System.Data.SqlDbType.DateTime).Value = dataalt;
                    }

                    comand.Parameters.Add("@usuario_alteracao_id", System.Data.SqlDbType.Int).Value = model.usuario_alteracao_id;
                    comand.Parameters.Add("@terminal_id", System.Data.SqlDbType.Int).Value = model.terminal_id;
                    if (Tran != null)
                    {
                        comand.Transaction = Tran;
                    }

                    comand.ExecuteNonQuery();
                }

            }
            catch (Exception e)
            {

                throw e;
            }
        }

        /// <summary>
        /// Stamps data_hora_ultimo_login with the server clock through getdate(), so the time does
        /// not depend on this machine. The method takes no transaction parameter, so it cannot run
        /// on a connection with a pending local transaction.
        /// </summary>
        public void AtualizarUltimoLogin(int TerminalId)
        {
            try
            {
                using (SqlCommand comand = _connection.CreateCommand())
                {
                    comand.CommandType = System.Data.CommandType.Text;
                    comand.CommandText = @" UPDATE terminal 
     SET data_hora_ultimo_login = getdate()
    WHERE terminal_id = @terminal_id";
                    comand.Parameters.Add("@terminal_id", System.Data.SqlDbType.Int).Value = TerminalId;
                    
                    comand.ExecuteNonQuery();
                }

            }
            catch (Exception e)
            {

                throw e;
            }

        }

        /// <summary>
        /// Deletes by model.terminal_id only. Returns true when at least one row was removed and
        /// false when no row had that id.
        /// </summary>
        public bool ExcluirRegistro(Terminal model)
        {
            bool isOk = false;
            try
            {
                using (SqlCommand comand = _connection.CreateCommand())
                {
                    comand.CommandType = System.Data.CommandType.Text;
                    comand.CommandText = "DELETE FROM terminal  WHERE terminal_id=@Id";
                    comand.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = model.terminal_id;
                    if (comand.ExecuteNonQuery() > 0)
                    {
                        isOk = true;
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return isOk;
        }

        /// <summary>
        /// Finds a terminal by station name, type and company and returns a partial Terminal with
        /// only nome_estacao, terminal_id and tipo_terminal set; other properties keep their
        /// defaults. Returns null when nothing matches. With several matches only the first row is
        /// used, and without ORDER BY which row comes first is not defined.
        /// </summary>
        public Terminal LocalizaEstacao(string NomeEstacao,int tipo,int empresa_id)
        {
            Terminal obj = null;
            try
            {
                using (SqlCommand comand = _connection.CreateCommand())
                {
                    comand.CommandType = System.Data.CommandType.Text;
                    comand.CommandText = @"SELECT nome_estacao , terminal_id , tipo_terminal FROM terminal WHERE nome_estacao = @nome_estacao AND tipo_terminal = @tipo_terminal AND empresa_id = @empresa_id";
                    comand.Parameters.Add("@nome_estacao", System.Data.SqlDbType.NVarChar).Value = NomeEstacao;
                    comand.Parameters.Add("@tipo_terminal", System.Data.SqlDbType.Int).Value = tipo;
                    comand.Parameters.Add("@empresa_id", System.Data.SqlDbType.Int).Value = empresa_id;
                    using (SqlDataReader reader = comand.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            obj = new Terminal();
                            reader.Read();
                            // A NULL name becomes an empty string and a NULL type becomes 0.
                            // terminal_id is read without a NULL check.
                            obj.nome_estacao = !reader.IsDBNull(0) ? reader.GetString(0) : "";
                            obj.terminal_id = reader.GetInt32(1);
                            obj.tipo_terminal = !reader.IsDBNull(2) ? reader.GetInt32(2) : 0;
                        }

                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return obj;

        }

        /// <summary>
        /// Same lookup as LocalizaEstacao but without the tipo_terminal filter. A station
        /// registered under several types yields whichever matching row the server returns first.
        /// </summary>
        public Terminal LocalizaEstacaoPorNome(string NomeEstacao,  int empresa_id)
        {
            Terminal obj = null;
            try
            {
                using (SqlCommand comand = _connection.CreateCommand())
                {
                    comand.CommandType = System.Data.CommandType.Text;
                    comand.CommandText = @"SELECT nome_estacao , terminal_id , tipo_terminal FROM terminal WHERE nome_estacao = @nome_estacao AND empresa_id = @empresa_id";
                    comand.Parameters.Add("@nome_estacao", System.Data.SqlDbType.NVarChar).Value = NomeEstacao;
              
                    comand.Parameters.Add("@empresa_id", System.Data.SqlDbType.Int).Value = empresa_id;
                    using (SqlDataReader reader = comand.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            obj = new Terminal();
                            reader.Read();
                            obj.nome_estacao = !reader.IsDBNull(0) ? reader.GetString(0) : "";
                            obj.terminal_id = reader.GetInt32(1);
                            obj.tipo_terminal = !reader.IsDBNull(2) ? reader.GetInt32(2) : 0;
                        }

                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return obj;

        }

        /// <summary>
        /// Loads the full row whose terminal_id equals Keys[0]. Further keys are ignored, and a
        /// call with no keys throws IndexOutOfRangeException. Returns null when no row matches.
        /// </summary>
        public Terminal LocalizarRegistro(params object[] Keys)
        {
            Terminal obj = null;
            try
            {
                using (SqlCommand comand = _connection.CreateCommand())
                {
                    comand.CommandType = System.Data.CommandType.Text;
                    comand.CommandText = sSqlPadrao + " WHERE terminal_id=@Id";
                    comand.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = Keys[0];
                    using (SqlDataReader reader = comand.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            obj = new Terminal();
                            reader.Read();
                            obj.terminal_id = reader.GetInt32(0);
                            obj.empresa_id = reader.GetInt32(1);
                            // nome_terminal and caminho_db_local are read without a NULL check, so
                            // a NULL in either column throws here. The other nullable columns map
                            // to null, 0 or an empty string.
                            obj.nome_terminal = reader.GetString(2);
                            obj.tipo_terminal = reader.GetInt32(3);
                            obj.caminho_db_local = reader.GetString(4);
                            obj.data_cadastro = reader.IsDBNull(5) ? new DateTime?() : reader.GetDateTime(5);
                            obj.usuario_cadastro_id = !reader.IsDBNull(6) ? reader.GetInt32(6) : 0; ;
                            obj.data_ultima_alteracao = reader.IsDBNull(7) ? new DateTime?() : reader.GetDateTime(7);
                            obj.usuario_alteracao_id = !reader.IsDBNull(8) ? reader.GetInt32(8) : 0;
                            obj.nome_estacao = !reader.IsDBNull(9) ? reader.GetString(9) : "";
                            obj.sat_numero_serie = !reader.IsDBNull(10) ? reader.GetString(10) : "";
                        }

                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return obj;
        }


        /// <summary>
        /// Runs the given SQL text as is and buffers the whole result into a new DataTable; no rows
        /// gives an empty table. Fill opens the connection itself if it is closed and closes it
        /// again afterwards.
        /// </summary>
        public System.Data.DataTable getDataTable(string sqlConsulta)
        {
            using (SqlCommand comand = _connection.CreateCommand())
            {
                comand.CommandType = System.Data.CommandType.Text;
                comand.CommandText = sqlConsulta;
                try
                {
                    SqlDataAdapter dataAdapter = new SqlDataAdapter(comand);
                    System.Data.DataTable dataTable = new System.Data.DataTable();
                    dataAdapter.Fill(dataTable);
                    return dataTable;

                }
                catch (Exception e)
                {
                    throw e;
                }

            }
        }

        /// <summary>
        /// Streams Terminals lazily through yield, so no SQL runs until enumeration starts. The
        /// command and reader stay open until the loop finishes or the enumerator is disposed, and
        /// the connection must stay open and free of other readers meanwhile. cWHERE is appended
        /// verbatim after the column list, so it must include the WHERE keyword, for example "WHERE
        /// empresa_id = 3". A null cWHERE concatenates as empty and returns every row.
        /// </summary>
        public IEnumerable<Terminal> TodosRegistros(string cWHERE)
        {
            using (SqlCommand command = this._connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                if (cWHERE == "")
                {
                    command.CommandText = this.sSqlPadrao;
                }
                else
                {
                    command.CommandText = this.sSqlPadrao + cWHERE;
                }
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        Terminal model = new Terminal()
                        {
                            terminal_id= reader.GetInt32(0),
                            empresa_id = reader.GetInt32(1),
                            nome_terminal = reader.GetString(2),
                            tipo_terminal = reader.GetInt32(3),
                            caminho_db_local = reader.GetString(4),
                            data_cadastro = reader.IsDBNull(5) ? new DateTime?() : reader.GetDateTime(5),
                            usuario_cadastro_id = !reader.IsDBNull(6) ? reader.GetInt32(6) : 0,
                            data_ultima_alteracao = reader.IsDBNull(7) ? new DateTime?() : reader.GetDateTime(7),
                            usuario_alteracao_id = !reader.IsDBNull(8) ? reader.GetInt32(8) : 0,
                            nome_estacao = !reader.IsDBNull(9) ? reader.GetString(9) : "",
                            sat_numero_serie = !reader.IsDBNull(10) ? reader.GetString(10) : ""

                        };
                        yield return model;
                    }

                }
            }
        }
        
    }
}
