using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using POJOS;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Data.SqlClient;
using System.Data;


namespace DAO
{
    /// <summary>
    /// Maps CfopCreditoPisCofins models to rows of cfop_credito_pis_cofins. The identity column
    /// cfop_credito_pis_cofins_id is the key for update and delete, while lookups filter on the
    /// CFOP column.
    /// </summary>
    public class CfopCreditoPisCofinsDAO : IDao<CfopCreditoPisCofins>
    {
        #region Atributos
        /// <summary>
        /// Owned by the caller: the class never opens, closes or disposes it, so it must already be
        /// open before any method runs.
        /// </summary>
        private SqlConnection _connection;
        private string sSqlPadrao = " SELECT TOP 1 cfop_credito_pis_cofins_id ," +
            "  CFOP ," +
            "  data_inicial ," +
            "  data_final ," +
            "  datahorarquivo ," +
            "  importada,    " +
            " natureza_bc " +
         " FROM cfop_credito_pis_cofins (NOLOCK) ";
        #endregion
        #region Construtor
        public CfopCreditoPisCofinsDAO(SqlConnection connection)
        {
            _connection = connection;
        }
        #endregion
        #region métodos
        public CfopCreditoPisCofins InserirRegistro(CfopCreditoPisCofins model)
        {
            try
            {
                // Prepara a conexão
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    // SCOPE_IDENTITY runs in the same batch, so it returns the identity produced
                    // by this INSERT and not one produced by a trigger or by another session.
                    command.CommandText = "INSERT INTO cfop_credito_pis_cofins(" +
                                                                                " CFOP, " +
                                                                                " data_inicial ," +
                                                                                " data_final ," +
                                                                                " datahorarquivo , " +
                                                                                " importada, natureza_bc " +
                                                                              " ) " +
                                                "VALUES " +
                                                        "( @CFOP, " +
                                                        " @data_inicial , " +
                                                        "@data_final ," +
                                                        " @datahorarquivo , " +
                                                        "@importada, @natureza_bc) "+
                        "SET @id = SCOPE_IDENTITY()";

                    command.Parameters.Add("@CFOP", System.Data.SqlDbType.NVarChar).Value = model.Cfop;

                    // A missing date is sent as DBNull so the column is stored as NULL. For
                    // example, a null DataInicial gives data_inicial NULL instead of a default
                    // date.
                    if (model.DataInicial.HasValue)
                        command.Parameters.Add("@data_inicial", SqlDbType.DateTime).Value = model.DataInicial;
                    else
                        command.Parameters.Add("@data_inicial", SqlDbType.DateTime).Value = DBNull.Value;

                    if (model.DataFinal.HasValue)
                        command.Parameters.Add("@data_final", SqlDbType.DateTime).Value = model.DataFinal;
                    else
                        command.Parameters.Add("@data_final", SqlDbType.DateTime).Value = DBNull.Value;

                    command.Parameters.Add("@datahorarquivo", SqlDbType.NVarChar).Value = model.DataHoraArquivo;

                    command.Parameters.Add("@natureza_bc", SqlDbType.NVarChar).Value = model.natureza_bc;
                    
                    command.Parameters.Add("@importada", SqlDbType.NVarChar).Value = model.Importada;

                    // AddWithValue with 0 only makes the parameter an Int. The value assigned by
                    // SET @id replaces it once the batch runs.
                    command.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;

                    command.ExecuteNonQuery();

                    // Read only after ExecuteNonQuery, because output parameters are filled when
                    // the command completes.
                    model.IdCfopCreditoPisCofins = System.Convert.ToInt32(command.Parameters["@id"].Value);
                }
            }
            catch (Exception e)
            {
                throw e;// Repassa o erro para um nível acima.
            }

            return model;

        }

        /// <summary>
        /// Overwrites every mapped column of the row whose id equals IdCfopCreditoPisCofins. If no
        /// row has that id, nothing changes and no error is raised.
        /// </summary>
        public void AtualizarRegistro(CfopCreditoPisCofins model)
        {
            try
            {
                // Prepara a conexão
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = " UPDATE cfop_credito_pis_cofins " +
                                            "    SET " +
                                            "  CFOP = @CFOP, " +
                                            "  data_inicial = @data_inicial, " +
                                            "  data_final = @data_final, " +
                                            "  datahorarquivo  = @datahorarquivo, " +
                                            "  importada = @importada, " +
                                            "  natureza_bc = @natureza_bc " +
                                             " WHERE cfop_credito_pis_cofins_id = @cfop_credito_pis_cofins_id";

                    command.Parameters.Add("@CFOP", System.Data.SqlDbType.NVarChar).Value = model.Cfop;

                    if (model.DataInicial.HasValue)
                        command.Parameters.Add("@data_inicial", SqlDbType.DateTime).Value = model.DataInicial;
                    else
                        command.Parameters.Add("@data_inicial", SqlDbType.DateTime).Value = DBNull.Value;

                    if (model.DataFinal.HasValue)
                        command.Parameters.Add("@data_final", SqlDbType.DateTime).Value = model.DataFinal;
                    else
                        command.Parameters.Add("@data_final", SqlDbType.DateTime).Value = DBNull.Value;

                    command.Parameters.Add("@datahorarquivo", SqlDbType.NVarChar).Value = model.DataHoraArquivo;

                    command.Parameters.Add("@importada", SqlDbType.NVarChar).Value = model.Importada;

                    // A null natureza_bc is stored as NULL here.
                    command.Parameters.Add("@natureza_bc", SqlDbType.NVarChar).Value = model.natureza_bc ?? (object)DBNull.Value;

                    command.Parameters.Add("@cfop_credito_pis_cofins_id", System.Data.SqlDbType.Int).Value = model.IdCfopCreditoPisCofins;

                    command.ExecuteNonQuery();
                }
            }
            catch (Exception e)
            {
                throw e;// Repassa o erro para um nível acima.
            }
        }

        /// <summary>
        /// Nothing to release: each command and reader is disposed inside its own method, and the
        /// connection belongs to the caller.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Deletes by id and returns true only when at least one row was removed. A missing id
        /// yields false rather than an exception.
        /// </summary>
        public bool ExcluirRegistro(CfopCreditoPisCofins model)
        {
            bool excluir = false;

            try
            {
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;

                    command.CommandText = "DELETE FROM cfop_credito_pis_cofins " +
                                            " WHERE cfop_credito_pis_cofins_id=@Id";

                    command.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = model.IdCfopCreditoPisCofins;

                    if (command.ExecuteNonQuery() > 0)
                    {
                        excluir = true;
                    }
                }
            }
            catch (Exception e)
            {
                throw e;// Repassa o erro para um nível acima.
            }

            return excluir;
        }

        /// <summary>
        /// Clears the table except for rows whose cfop is in the literal list. Returns true when at
        /// least one row was deleted.
        /// </summary>
        public bool ExcluirTodosRegistro()
        {
            bool excluir = false;

            try
            {
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;

                    command.CommandText = "DELETE FROM cfop_credito_pis_cofins " +
                                            " WHERE cfop not in('1253') ";

                    if (command.ExecuteNonQuery() > 0)
                    {
                        excluir = true;
                    }
                }
            }
            catch (Exception e)
            {
                throw e;// Repassa o erro para um nível acima.
            }

            return excluir;
        }

        /// <summary>
        /// The model argument is not used. ToList runs the lazy query immediately, so the reader is
        /// closed before returning. Because the base SELECT has TOP 1, the list holds at most one
        /// item.
        /// </summary>
        public List<CfopCreditoPisCofins> ListaTodosRegistros(CfopCreditoPisCofins model)
        {
            return TodosRegistros("").ToList();
        }

        /// <summary>
        /// Compares the CFOP column with Keys[0], which is sent as an Int parameter. Fills a model
        /// from the first row, or returns null when no row matches.
        /// </summary>
        public CfopCreditoPisCofins LocalizarRegistro(params object[] Keys)
        {
            CfopCreditoPisCofins model = null;

            try
            {
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;

                    command.CommandText = this.sSqlPadrao + " WHERE CFOP=@Id";

                    command.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = Keys[0];

                    using (var reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            model = new CfopCreditoPisCofins();

                            // HasRows only reports that rows exist. Read must position the reader
                            // on the first row before any GetXxx call.
                            reader.Read();
                            
                            model.IdCfopCreditoPisCofins = reader.GetInt32(0);
                            model.Cfop = reader.GetString(1);

                            // A NULL date becomes a null DateTime? rather than a placeholder date.
                            model.DataInicial = reader.IsDBNull(2) ? (DateTime?)null : reader.GetDateTime(2);
                            model.DataFinal = reader.IsDBNull(3) ? (DateTime?)null : reader.GetDateTime(3);
                            model.DataHoraArquivo = reader.IsDBNull(4) ? null : reader.GetString(4);
                            // Importada has no null check, so a NULL in that column throws. By
                            // contrast, a NULL natureza_bc becomes an empty string, and a NULL
                            // DataHoraArquivo stays null.
                            model.Importada = reader.GetString(5);
                            model.natureza_bc =  reader.IsDBNull(6) ? "" : reader.GetString(6);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw e;// Repassa o erro para um nível acima.
            }

            return model;
        }

        /// <summary>
        /// Uses the same mapping as the other overload, but filters by CFOP as text and can run
        /// inside the caller's transaction.
        /// </summary>
        public CfopCreditoPisCofins LocalizarRegistro(string Cfop, SqlTransaction Tran)
        {
            CfopCreditoPisCofins model = null;

            try
            {
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;

                    command.CommandText = this.sSqlPadrao + " WHERE Cfop=@Cfop";

                    command.Parameters.Add("@Cfop", System.Data.SqlDbType.NVarChar).Value = Cfop;

                    // SqlClient rejects a command on a connection with a pending local transaction
                    // unless that transaction is assigned, so a caller inside one must pass it. A
                    // null Tran runs the query with no transaction attached.
                    if (Tran != null)
                        command.Transaction = Tran;

                    using (var reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            // Retorna apenas o primeiro registro que atende o filtro.
                            model = new CfopCreditoPisCofins();

                            reader.Read();

                            model.IdCfopCreditoPisCofins = reader.GetInt32(0);
                            model.Cfop = reader.GetString(1);

                            model.DataInicial = reader.IsDBNull(2) ? (DateTime?)null : reader.GetDateTime(2);
                            model.DataFinal = reader.IsDBNull(3) ? (DateTime?)null : reader.GetDateTime(3);
                            model.DataHoraArquivo = reader.IsDBNull(4) ? null : reader.GetString(4);
                            model.Importada = reader.GetString(5);
                            model.natureza_bc = reader.IsDBNull(6) ? "" : reader.GetString(6);

                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw e;// Repassa o erro para um nível acima.
            }

            return model;
        }

        /// <summary>
        /// Runs the base SELECT with no filter and returns a model holding only DataHoraArquivo
        /// from the single row TOP 1 yields. Every other property keeps its default, and the result
        /// is null for an empty table. Without ORDER BY, the query does not fix which row that is.
        /// </summary>
        public CfopCreditoPisCofins retornaDataAtualizacao()
        {
            CfopCreditoPisCofins model = null;

            try
            {
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;

                    command.CommandText = this.sSqlPadrao ;

                    using (var reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            model = new CfopCreditoPisCofins();

                            reader.Read();
                            model.DataHoraArquivo = reader.IsDBNull(4) ? null : reader.GetString(4);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw e;// Repassa o erro para um nível acima.
            }

            return model;
        }

        /// <summary>
        /// Runs whatever SQL text is passed and loads the full result into a new DataTable. Fill
        /// opens and closes the connection only if it was closed when called.
        /// </summary>
        public System.Data.DataTable getDataTable(string sqlConsulta)
        {
            using (var command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;

                command.CommandText = sqlConsulta;
                try
                {
                    SqlDataAdapter dataAdapter = new SqlDataAdapter(command);
                    System.Data.DataTable dataTable = new System.Data.DataTable();
                    dataAdapter.Fill(dataTable);
                    return dataTable;
                }
                catch (Exception e)
                {
                    throw e;// Repassa o erro para um nível acima.
                }
            }
        }

        /// <summary>
        /// Iterator: the command runs on the first MoveNext. The command and reader stay open until
        /// enumeration ends or the enumerator is disposed, so the connection is busy for that whole
        /// time. cWHERE is appended verbatim after the base SELECT, so it must begin with a space
        /// and WHERE.
        /// </summary>
        public IEnumerable<CfopCreditoPisCofins> TodosRegistros(string cWHERE)
        {
            using (var command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;

                // An empty filter uses the base query alone. A null cWHERE goes to the else
                // branch, where concatenating null adds nothing.
                if (cWHERE == "")
                    command.CommandText = sSqlPadrao;
                else
                    command.CommandText = sSqlPadrao + cWHERE;
               
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new CfopCreditoPisCofins()
                        {
                            IdCfopCreditoPisCofins =   reader.GetInt32(0),
                            Cfop = reader.GetString(1),

                            DataInicial =   reader.IsDBNull(2) ? (DateTime?)null : reader.GetDateTime(2),
                            DataFinal =     reader.IsDBNull(3) ? (DateTime?)null : reader.GetDateTime(3),
                            DataHoraArquivo = reader.IsDBNull(4) ? null : reader.GetString(4),
                            Importada = reader.GetString(5),
                            natureza_bc =  reader.IsDBNull(6) ? "" : reader.GetString(6)
                        };
                    }
                }
            }
        }
        #endregion
    }
   /// <summary>
   /// Maps Cfop models to the cfop table, whose key is the cfop code itself rather than an identity
   /// column.
   /// </summary>
   public class CfopDAO : IDao<Cfop>
    {
        #region Atributos
        private SqlConnection _connection;
        private string sSqlPadrao = " SELECT cfop , " +
            "  nome_cfop ," +
            " natureza_operacao_id , " +
            " plano_conta_contabil_id " +
         " FROM cfop (NOLOCK) ";
        #endregion
        #region Construtor
        public CfopDAO(SqlConnection connection)
        {
            _connection = connection;
        }
        #endregion
        #region Métodos
        /// <summary>
        /// Writes only cfop, nome_cfop and plano_conta_contabil_id. natureza_operacao_id is left
        /// out of this INSERT, and no identity is read back because the code is the key.
        /// </summary>
        public Cfop InserirRegistro(Cfop model)
        {
            try
            {
                // Prepara a conexão
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = "INSERT INTO cfop(cfop , nome_cfop, plano_conta_contabil_id) " +
                                                "VALUES" +
                                                        "(@cfop , @nome_cfop, @plano_conta_contabil_id)";

                    command.Parameters.Add("@cfop", System.Data.SqlDbType.NVarChar).Value =               model.cfop;
                    command.Parameters.Add("@nome_cfop", System.Data.SqlDbType.NVarChar).Value =          model.nome_cfop;
                    command.Parameters.Add("@plano_conta_contabil_id", System.Data.SqlDbType.Int).Value =          model.plano_conta_contabil_id;

                    command.ExecuteNonQuery();
                }

            }

            catch (Exception e)
            {
                // Passes a message with the method name and the error text to
                // MsgErroException.GeraMsgException, then rethrows.
                MsgErroException.GeraMsgException("Metodo : CfopDAO.InsereRegistro\n Erro :" + e.Message);
                throw e;// Repassa o erro para um nível acima.
            }

            return model;

        }

        /// <summary>
        /// Updates the name and account-plan id of the row keyed by cfop. The code itself cannot
        /// change through this method, and natureza_operacao_id is left untouched.
        /// </summary>
        public void AtualizarRegistro(Cfop model)
        {
            try
            {
                // Prepara a conexão
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = " UPDATE cfop " +
                                            "    SET " +
                                            "          nome_cfop = @nome_cfop ," +
                                            "            plano_conta_contabil_id = @plano_conta_contabil_id"+
                                            "      WHERE cfop = @cfop";

                    command.Parameters.Add("@nome_cfop", System.Data.SqlDbType.NVarChar).Value = model.nome_cfop;
                    command.Parameters.Add("@plano_conta_contabil_id", System.Data.SqlDbType.Int).Value = model.plano_conta_contabil_id;
                    command.Parameters.Add("@cfop", System.Data.SqlDbType.NVarChar).Value = model.cfop;

                    command.ExecuteNonQuery();
                }

            }
            catch (Exception e)
            {
                MsgErroException.GeraMsgException("Metodo : CfopDAO.AtualizarRegistro\n Erro :" + e.Message);
                throw e;// Repassa o erro para um nível acima.
            }
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// Returns true only when a row with this cfop code was deleted.
        /// </summary>
        public bool ExcluirRegistro(Cfop model)
        {
            bool excluir = false;

            try
            {
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;

                    command.CommandText = "DELETE FROM cfop " +
                                            " WHERE cfop=@cfop";

                    command.Parameters.Add("@cfop", System.Data.SqlDbType.NVarChar).Value = model.cfop;

                    if (command.ExecuteNonQuery() > 0)
                    {
                        excluir = true;
                    }
                }
            }
            catch (Exception e)
            {
                throw e;// Repassa o erro para um nível acima.
            }

            return excluir;
        }

        public List<Cfop> ListaTodosRegistros(Cfop model)
        {
            return TodosRegistros("").ToList();
        }

        /// <summary>
        /// Looks up a code within one natureza: Keys[0] is the cfop code and Keys[1] the
        /// natureza_operacao_id. Fewer than two keys makes the indexing throw.
        /// </summary>
        public Cfop LocalizarRegistroNaturezaOperacao(params object[] Keys)
        {
            Cfop model = null;

            try
            {
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;

                    command.CommandText = this.sSqlPadrao + " WHERE cfop=@cfop AND natureza_operacao_id = @natureza_operacao_id ";                                            

                    command.Parameters.Add("@cfop", System.Data.SqlDbType.NVarChar).Value = Keys[0];
                    command.Parameters.Add("@natureza_operacao_id", System.Data.SqlDbType.Int).Value = Keys[1];

                    using (var reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            model = new Cfop();

                            reader.Read();

                            model.cfop =                        reader.GetString(0);
                            model.nome_cfop =                   reader.GetString(1);
                            // No null check is needed here, because the WHERE clause only admits
                            // rows whose natureza_operacao_id equals the given value.
                            model.natureza_operacao_id =        reader.GetInt32(2);
                            model.plano_conta_contabil_id =                  reader.IsDBNull(3) ? 0 : reader.GetInt32(3);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw e;// Repassa o erro para um nível acima.
            }

            return model;
        }

        /// <summary>
        /// Lookup by code alone. A NULL natureza_operacao_id or plano_conta_contabil_id is mapped
        /// to 0, so 0 also means "not set".
        /// </summary>
        public Cfop LocalizarRegistro(params object[] Keys)
        {
            Cfop model = null;

            try
            {
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;

                    command.CommandText = this.sSqlPadrao + " WHERE cfop=@cfop";

                    command.Parameters.Add("@cfop", System.Data.SqlDbType.NVarChar).Value = Keys[0];

                    using (var reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            model = new Cfop();

                            reader.Read();

                            model.cfop =                        reader.GetString(0);
                            model.nome_cfop =                   reader.GetString(1);
                            model.natureza_operacao_id =       reader.IsDBNull(2) ? 0 : reader.GetInt32(2); 
                            model.plano_conta_contabil_id = reader.IsDBNull(3) ? 0 : reader.GetInt32(3);                
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw e;// Repassa o erro para um nível acima.
            }

            return model;
        }

        /// <summary>
        /// Uses the same filter, keys and mapping as LocalizarRegistroNaturezaOperacao.
        /// </summary>
        public Cfop LocalizarRegistroNatureza(params object[] Keys)
        {
            Cfop model = null;

            try
            {
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;

                    command.CommandText = this.sSqlPadrao + " WHERE cfop=@cfop and natureza_operacao_id  = @natureza_operacao_id ";

                    command.Parameters.Add("@cfop", System.Data.SqlDbType.NVarChar).Value = Keys[0];
                    command.Parameters.Add("@natureza_operacao_id", System.Data.SqlDbType.Int).Value = Keys[1];

                    using (var reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            model = new Cfop();

                            reader.Read();

                            model.cfop = reader.GetString(0);
                            model.nome_cfop = reader.GetString(1);
                            model.natureza_operacao_id = reader.GetInt32(2);
                            model.plano_conta_contabil_id = reader.IsDBNull(3) ? 0 : reader.GetInt32(3);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw e;// Repassa o erro para um nível acima.
            }

            return model;
        }

        public System.Data.DataTable getDataTable(string sqlConsulta)
        {
            using (var command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;

                command.CommandText = sqlConsulta;
                try
                {
                    SqlDataAdapter dataAdapter = new SqlDataAdapter(command);
                    System.Data.DataTable dataTable = new System.Data.DataTable();
                    dataAdapter.Fill(dataTable);
                    return dataTable;
                }
                catch (Exception e)
                {
                    throw e;// Repassa o erro para um nível acima.
                }
            }
        }

        /// <summary>
        /// Yields the code, name and natureza name of each cfop. The inner join leaves out any cfop
        /// with no matching natureza_operacao row, and fields not selected keep their defaults on
        /// each Cfop.
        /// </summary>
        public IEnumerable<Cfop> Relatorio(string cWHERE)
        {
            string sSQLQuery = "  select c.cfop , c.nome_cfop , N.nome_natureza  from cfop C " +
                " inner join natureza_operacao N on (n.natureza_operacao_id = C.natureza_operacao_id) ";
            using (var command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;

                command.CommandText = sSQLQuery;

                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new Cfop()
                        {
                            cfop = reader.GetString(0),
                            nome_cfop = reader.GetString(1),
                            NomeNatureza = reader.GetString(2)
                        };
                    }
                }
            }
        }

        public IEnumerable<Cfop> TodosRegistros(string cWHERE)
        {
            using (var command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;

                if (cWHERE == "")
                    command.CommandText = sSqlPadrao;
                else
                    command.CommandText = sSqlPadrao + cWHERE;
               
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new Cfop()
                        {
                            cfop = reader.GetString(0),
                            nome_cfop =                     reader.GetString(1),
                            natureza_operacao_id =          reader.GetInt32(2),
                            plano_conta_contabil_id = reader.IsDBNull(3) ? 0 : reader.GetInt32(3)
                        };
                    }
                }
            }
        }
        #endregion
    }
}
