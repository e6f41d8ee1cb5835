/*
 * Manages rows of the mesa table on a caller-supplied, already open SqlConnection. It inserts and
 * fully updates a mesa, changes only the status of a mesa found by name, deletes one, all or a
 * filtered set of mesas, and reads mesas by id, by name, as a sequence or as a count. The readers
 * share sSqlPadrao and map its columns by position into Mesa objects. Only InserirRegistro,
 * AtualizarStatusMesa and LocalizarMesaAberta accept a SqlTransaction; the rest run without one,
 * which ADO.NET rejects while a transaction is pending on the connection. Write methods report
 * errors through MsgErroException before rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using System.Windows.Forms;
using POJOS;


namespace DAO
{
    public class MesaDAO
    {
        private SqlConnection _connection;
        private string sSqlPadrao = "SELECT mesa_id, nome_mesa , status_mesa , mesa_criada , setor_id, consumacao_minina, taxa_servico, couvert, atendimento_balcao, " +
            "  data_cadastro, " +
            "        data_ultima_alteracao, " +
            "        usuario_cadastro_id, " +
            "        usuario_alteracao_id " +
            "    FROM mesa (NOLOCK)";

        public MesaDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Inserts with an optional transaction and writes the new mesa_id back into the model
        /// passed in, which is also returned. data_cadastro, data_ultima_alteracao and
        /// usuario_alteracao_id are not part of the INSERT.
        /// </summary>
        public Mesa InserirRegistro(Mesa model, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand Command = _connection.CreateCommand())
                {
                    Command.CommandType = CommandType.Text;
                    Command.CommandText = "INSERT INTO mesa(" +
                        " setor_id, consumacao_minina, taxa_servico, couvert," +                        
                        " atendimento_balcao , nome_mesa , status_mesa , mesa_criada , " +
                        "  usuario_cadastro_id, tipo)  " +
                        "VALUES(@setor_id, @consumacao_minina, @taxa_servico, @couvert, " +                         
                        "@atendimento_balcao , @nome_mesa , @status_mesa , @mesa_criada , " +
                        " @usuario_cadastro_id, @tipo ) " +
                        "SET @id = SCOPE_IDENTITY()";
                    // SqlClient binds parameters by name, so their order here need not follow the
                    // column order in the statement.
                    Command.Parameters.Add("@tipo", SqlDbType.NVarChar).Value = model.tipo;
                    Command.Parameters.Add("@nome_mesa", SqlDbType.NVarChar).Value = model.nome_mesa;
                    Command.Parameters.Add("@status_mesa", SqlDbType.NVarChar).Value = model.status_mesa;
                    Command.Parameters.Add("@mesa_criada", SqlDbType.NVarChar).Value = model.mesa_criada;
                    Command.Parameters.Add("@setor_id", SqlDbType.Int).Value = model.setor_id;
                    Command.Parameters.Add("@consumacao_minina", SqlDbType.Decimal).Value = model.consumacao_minina;
                    Command.Parameters.Add("@taxa_servico", SqlDbType.Decimal).Value = model.taxa_servico;
                    Command.Parameters.Add("@couvert", SqlDbType.Decimal).Value = model.couvert;
                    Command.Parameters.Add("@atendimento_balcao", SqlDbType.NVarChar).Value = model.atendimento_balcao;
                    
                    Command.Parameters.Add("@usuario_cadastro_id", SqlDbType.Int).Value = model.usuario_cadastro_id;
                    // The 0 value makes this an Int output parameter. Convert.ToInt32 turns the
                    // returned identity into mesa_id once the command has run.
                    Command.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;

                    if (Tran != null)
                    {
                        Command.Transaction = Tran;
                    }
                         // The transaction is attached before execution because a command on a
                         // connection with a pending transaction must carry it.
                         Command.ExecuteNonQuery();
                   
                    model.mesa_id = Convert.ToInt32(Command.Parameters["@id"].Value);
                    
                }
                return model;
            }
            catch(Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : MesaDAO.InserirRegistro\n Erro :" + ex.Message);
                throw(ex);
            }
        }

        /// <summary>
        /// Overwrites every editable column of the row with model.mesa_id, including both audit
        /// fields. data_ultima_alteracao comes from the model, not from the server clock. A mesa_id
        /// with no row updates nothing and raises no error.
        /// </summary>
        public void AtualizarRegistro(Mesa model)
        {
            try
            {
                using (SqlCommand Command = _connection.CreateCommand())
                {
                    Command.CommandType = CommandType.Text;
                    Command.CommandText = " UPDATE mesa  " +
                   "    SET setor_id = @setor_id, " +
                   "          nome_mesa = @nome_mesa , " +
                   "         status_mesa = @status_mesa , " +
                   "         mesa_criada = @mesa_criada , " +
                   "         consumacao_minina = @consumacao_minina , " +
                   "         taxa_servico = @taxa_servico , " +
                   "         couvert = @couvert , " +
                   "         atendimento_balcao = @atendimento_balcao , " +
                   "         data_ultima_alteracao=@data_ultima_alteracao, " +
                  "         usuario_alteracao_id=@usuario_alteracao_id " +
                   " WHERE mesa_id = @mesa_id";//o pk da tabela mesa

                    Command.Parameters.Add("@nome_mesa", SqlDbType.NVarChar).Value = model.nome_mesa;
                    Command.Parameters.Add("@status_mesa", SqlDbType.NVarChar).Value = model.status_mesa;
                    Command.Parameters.Add("@mesa_criada", SqlDbType.NVarChar).Value = model.mesa_criada;
                    Command.Parameters.Add("@mesa_id", SqlDbType.Int).Value = model.mesa_id;
                    Command.Parameters.Add("@setor_id", SqlDbType.Int).Value = model.setor_id;
                    Command.Parameters.Add("@consumacao_minina", SqlDbType.Decimal).Value = model.consumacao_minina;
                    Command.Parameters.Add("@taxa_servico", SqlDbType.Decimal).Value = model.taxa_servico;
                    Command.Parameters.Add("@couvert", SqlDbType.Decimal).Value = model.couvert;
                    Command.Parameters.Add("@atendimento_balcao", SqlDbType.NVarChar).Value = model.atendimento_balcao;
                    Command.Parameters.Add("@data_ultima_alteracao", SqlDbType.DateTime).Value = model.data_ultima_alteracao;
                    Command.Parameters.Add("@usuario_alteracao_id", SqlDbType.Int).Value = model.usuario_alteracao_id;
                    Command.ExecuteNonQuery();
                }
            }
            catch (Exception ex )
            {
                MsgErroException.GeraMsgException("Metodo : MesaDAO.AtualizarRegistro\n Erro :" + ex.Message);
                throw (ex);
            }
        }

        /// <summary>
        /// Changes only status_mesa and stamps data_ultima_alteracao with the server's GETDATE().
        /// The match is on nome_mesa, so every row with that name is updated.
        /// </summary>
        public void AtualizarStatusMesa(string StatusMesa, string NomeMesa, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand Command = _connection.CreateCommand())
                {
                    Command.CommandType = CommandType.Text;
                    Command.CommandText = " UPDATE mesa  " +
                   "    SET " +
                   "         data_ultima_alteracao = GETDATE(), " +
                   "         status_mesa = @status_mesa " + 
                   "  WHERE nome_mesa = @nome_mesa";
                    Command.Parameters.Add("@nome_mesa", SqlDbType.NVarChar).Value = NomeMesa;
                    Command.Parameters.Add("@status_mesa", SqlDbType.NVarChar).Value = StatusMesa;
                    if (Tran != null)
                    {
                        Command.Transaction = Tran;
                    }
                    Command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : MesaDAO.AtualizarRegistro\n Erro :" + ex.Message);
                throw (ex);
            }
        }

        /// <summary>
        /// Returns true when at least one row with model.mesa_id was deleted, and false when none
        /// matched.
        /// </summary>
        public bool ExcluirRegistro(Mesa model)
        {
            bool ret = false;
            try
            {
                using (SqlCommand Command = _connection.CreateCommand())
                {
                    Command.CommandType = CommandType.Text;
                    Command.CommandText = "DELETE FROM mesa  WHERE mesa_id=@Id";
                    Command.Parameters.Add("@Id", SqlDbType.Int).Value = model.mesa_id;

                    if (Command.ExecuteNonQuery() > 0)
                    {
                        ret = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }
            return ret;
        }

        /// <summary>
        /// Empties the whole mesa table and returns false only when it was already empty.
        /// </summary>
        public bool ExcluirTodasMesas()
        {
            bool ret = false;
            try
            {
                using (SqlCommand Command = _connection.CreateCommand())
                {
                    Command.CommandType = CommandType.Text;
                    Command.CommandText = "DELETE FROM mesa ";                     

                    if (Command.ExecuteNonQuery() > 0)
                    {
                        ret = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }
            return ret;
        }

        /// <summary>
        /// Deletes only rows whose mesa_criada is 'S' and whose status_mesa is 'L'. Returns true if
        /// any such row existed.
        /// </summary>
        public bool ExcluirTodasMesasCriadas()
        {
            bool ret = false;
            try
            {
                using (SqlCommand Command = _connection.CreateCommand())
                {
                    Command.CommandType = CommandType.Text;
                    Command.CommandText = "DELETE FROM mesa where mesa_criada = 'S' and status_mesa = 'L'";

                    if (Command.ExecuteNonQuery() > 0)
                    {
                        ret = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }
            return ret;
        }

        /// <summary>
        /// Keys[0] is the mesa_id, and the method returns null when no row matches. Columns 0–7 are
        /// read without null checks, so a NULL in any of them makes the typed getter throw
        /// SqlNullValueException. atendimento_balcao falls back to "".
        /// </summary>
        public Mesa LocalizarRegistro(params object[] Keys)
        {
            Mesa _object = null;
            try
            {
                using (SqlCommand Command = _connection.CreateCommand())
                {
                    Command.CommandType = CommandType.Text;
                    Command.CommandText = sSqlPadrao  +  " WHERE mesa_id=@Id";
                    Command.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];

                    using (SqlDataReader reader = Command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            _object = new Mesa();

                            reader.Read();

                            _object.mesa_id = reader.GetInt32(0);
                            _object.nome_mesa = reader.GetString(1);
                            _object.status_mesa = reader.GetString(2);
                            _object.mesa_criada = reader.GetString(3);
                            _object.setor_id = reader.GetInt32(4);
                            _object.consumacao_minina = reader.GetDecimal(5);
                            _object.taxa_servico = reader.GetDecimal(6);
                            _object.couvert = reader.GetDecimal(7);
                            _object.atendimento_balcao = !reader.IsDBNull(8) ? reader.GetString(8) : "";
                            // data_cadastro is a nullable DateTime, so a NULL column leaves it
                            // null instead of a default date.
                            _object.data_cadastro = reader.IsDBNull(9) ? (DateTime?)null : reader.GetDateTime(9);


                           
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }
            return _object;
        }

        /// <summary>
        /// Returns the nome_mesa of one row whose status_mesa is 'A', or "" when there is none. TOP
        /// 1 has no ORDER BY, so when several rows qualify the server decides which one comes back.
        /// Tran lets this read run inside the caller's transaction.
        /// </summary>
        public string LocalizarMesaAberta(SqlTransaction Tran)
        {
            String sSql = "SELECT TOP 1   nome_mesa FROM mesa(NOLOCK)  WHERE status_mesa = 'A' ";

            string nome_mesa = "";
            try
            {
                using (SqlCommand Command = _connection.CreateCommand())
                {
                    Command.CommandType = CommandType.Text;
                    Command.CommandText = sSql;
                    if (Tran != null)
                    {
                        Command.Transaction = Tran;
                    }

                    using (SqlDataReader reader = Command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            reader.Read();
                            // GetString throws if the chosen row's nome_mesa is NULL.
                            nome_mesa = reader.GetString(0);

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }
            return nome_mesa;
        }

        /// <summary>
        /// Same mapping and null rules as LocalizarRegistro, but the key is nome_mesa from Keys[0].
        /// If several rows share the name, only the first one read is returned.
        /// </summary>
        public Mesa LocalizarRegistroNome(params object[] Keys)
        {
            Mesa _object = null;
            try
            {
                using (SqlCommand Command = _connection.CreateCommand())
                {
                    Command.CommandType = CommandType.Text;
                    Command.CommandText = sSqlPadrao + " WHERE nome_mesa=@nome_mesa";
                    Command.Parameters.Add("@nome_mesa", SqlDbType.NVarChar).Value = Keys[0];

                    using (SqlDataReader reader = Command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            _object = new Mesa();

                            reader.Read();

                            _object.mesa_id = reader.GetInt32(0);
                            _object.nome_mesa = reader.GetString(1);
                            _object.status_mesa = reader.GetString(2);
                            _object.mesa_criada = reader.GetString(3);
                            _object.setor_id = reader.GetInt32(4);
                            _object.consumacao_minina = reader.GetDecimal(5);
                            _object.taxa_servico = reader.GetDecimal(6);
                            _object.couvert = reader.GetDecimal(7);
                            _object.atendimento_balcao = !reader.IsDBNull(8) ? reader.GetString(8): "";
                            _object.data_cadastro = reader.IsDBNull(9) ? (DateTime?)null : reader.GetDateTime(9);



                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }
            return _object;
        }

        /// <summary>
        /// COUNT(*) comes back as a boxed int, so the direct cast holds. CommandType stays at its
        /// default of Text. No transaction is set, so this call fails while one is pending on the
        /// connection.
        /// </summary>
        public int TotalMesas()
        {
            using (SqlCommand Command = _connection.CreateCommand())
            {
                Command.CommandText = "SELECT COUNT(*) FROM mesa";
                return (int)Command.ExecuteScalar();
            }
        }

        /// <summary>
        /// Deferred: the SELECT runs on the first MoveNext. The reader holds the connection until
        /// enumeration finishes or is disposed, so no other command can use that connection
        /// meanwhile unless MARS is enabled. cWHERE is appended verbatim, and null acts like "".
        /// </summary>
        public IEnumerable<Mesa> TodosRegistros(string cWHERE)
        {
            using (SqlCommand Command = _connection.CreateCommand())
            {
                Command.CommandType = CommandType.Text;
                if (cWHERE == "")
                {
                    Command.CommandText = sSqlPadrao;
                }
                else
                {
                    Command.CommandText = sSqlPadrao + cWHERE;
                }
                using (SqlDataReader reader = Command.ExecuteReader())
                {

                    while (reader.Read())
                    {
                        // Same null handling as LocalizarRegistro: ordinals 0–7 must be non-NULL
                        // in every row, or the getter throws partway through enumeration.
                        yield return new Mesa
                        {
                            mesa_id = reader.GetInt32(0),
                            nome_mesa = reader.GetString(1),
                            status_mesa = reader.GetString(2),
                            mesa_criada = reader.GetString(3),
                            setor_id = reader.GetInt32(4),
                            consumacao_minina = reader.GetDecimal(5),
                            taxa_servico = reader.GetDecimal(6),
                            couvert = reader.GetDecimal(7),
                            atendimento_balcao = !reader.IsDBNull(8) ? reader.GetString(8): "",
                            data_cadastro = reader.IsDBNull(9) ? (DateTime?)null : reader.GetDateTime(9),
                        };
                    }
                }
            }
        }
    }
}
