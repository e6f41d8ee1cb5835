/*
 * Keeps the mesa table in step with Mesa models. It inserts, updates and deletes rows, looks them
 * up by id or name, changes a status by name, counts rows and finds one row whose status is 'A'.
 * All commands are created on one SqlConnection passed in by the caller, who owns and opens it;
 * Dispose releases nothing. Read methods share sSqlPadrao and map columns by ordinal into a Mesa,
 * turning a null atendimento_balcao into an empty string. Only AtualizarStatusMesa and
 * LocalizarMesaAberta take a transaction, so a caller can read a table in status 'A' and change a
 * status within one unit of work. Insert and update failures go to
 * MsgErroException.GeraMsgException before being rethrown.
 */
using POJOS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace DAO
{
    public class RESTAURANTE_MesaDAO : IDao<Mesa>, IDisposable
    {
        private SqlConnection _connection;
        String sSqlPadrao = @"SELECT mesa_id,
            nome_mesa ,
            status_mesa ,
            mesa_criada ,
            setor_id,
            consumacao_minina,
            taxa_servico,
            couvert,
            atendimento_balcao
            data_cadastro,
            data_ultima_alteracao,
            usuario_cadastro_id,
            usuario_alteracao_id
    FROM mesa (NOLOCK)";
        /// <summary>
        /// The connection is stored as given. Every method depends on it being open when called.
        /// </summary>
        public RESTAURANTE_MesaDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        public Mesa InserirRegistro(Mesa model)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // data_cadastro, data_ultima_alteracao and usuario_alteracao_id are not
                    // supplied, so they receive the table's default or NULL. SCOPE_IDENTITY
                    // reports the key generated by this INSERT through @id.
                    cmd.CommandText = @"INSERT INTO mesa(
                    setor_id,
                    consumacao_minina, 
                    taxa_servico, 
                    couvert, 
                    atendimento_balcao , 
                    nome_mesa , 
                    status_mesa , 
                    mesa_criada , 
                    
                    usuario_cadastro_id)
                    VALUES(@setor_id,
                     @consumacao_minina, 
                     @taxa_servico, 
                     @couvert, 
                     @atendimento_balcao , 
                     @nome_mesa , 
                     @status_mesa , 
                     @mesa_criada , 
                  
                     @usuario_cadastro_id )
                    SET @id = SCOPE_IDENTITY()";
                    cmd.Parameters.Add("@nome_mesa", SqlDbType.NVarChar).Value = model.nome_mesa;
                    cmd.Parameters.Add("@status_mesa", SqlDbType.NVarChar).Value = model.status_mesa;
                    cmd.Parameters.Add("@mesa_criada", SqlDbType.NVarChar).Value = model.mesa_criada;
                    cmd.Parameters.Add("@setor_id", SqlDbType.Int).Value = model.setor_id;
                    cmd.Parameters.Add("@consumacao_minina", SqlDbType.Decimal).Value = model.consumacao_minina;
                    cmd.Parameters.Add("@taxa_servico", SqlDbType.Decimal).Value = model.taxa_servico;
                    cmd.Parameters.Add("@couvert", SqlDbType.Decimal).Value = model.couvert;
                    cmd.Parameters.Add("@atendimento_balcao",SqlDbType.NVarChar).Value = model.atendimento_balcao;
                    cmd.Parameters.Add("@usuario_cadastro_id", SqlDbType.Int).Value = model.usuario_cadastro_id;
                    // The 0 value types @id as Int32. After ExecuteNonQuery it holds the new
                    // mesa_id, which is copied into the model that is returned.
                    cmd.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                    cmd.ExecuteNonQuery();
                    model.mesa_id = Convert.ToInt32(cmd.Parameters["@id"].Value);
                }
            }
            catch (Exception ex)
            {

                // The method name and error text are passed to GeraMsgException first. The same
                // exception object is then thrown again, so the caller still receives the failure.
                MsgErroException.GeraMsgException("Metodo : MesaDAO.InserirRegistro\n Erro :"+ex.Message);
                throw ex;
            }
            return model;
        }

        public void AtualizarRegistro(Mesa model)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // Rewrites every editable column of the row with mesa_id.
                    // data_ultima_alteracao and usuario_alteracao_id are taken from the model as
                    // they stand, and usuario_cadastro_id keeps its inserted value.
                    cmd.CommandText = @" UPDATE mesa
      SET setor_id = @setor_id,
           nome_mesa = @nome_mesa ,
          status_mesa = @status_mesa ,
          mesa_criada = @mesa_criada ,
          consumacao_minina = @consumacao_minina ,
          taxa_servico = @taxa_servico ,
          couvert = @couvert ,
          atendimento_balcao = @atendimento_balcao ,
          data_ultima_alteracao=@data_ultima_alteracao,
          usuario_alteracao_id=@usuario_alteracao_id  WHERE mesa_id = @mesa_id";
                    cmd.Parameters.Add("@nome_mesa", SqlDbType.NVarChar).Value = model.nome_mesa;
                    cmd.Parameters.Add("@status_mesa", SqlDbType.NVarChar).Value = model.status_mesa;
                    cmd.Parameters.Add("@mesa_criada", SqlDbType.NVarChar).Value = model.mesa_criada;
                    cmd.Parameters.Add("@mesa_id", SqlDbType.Int).Value = model.mesa_id;
                    cmd.Parameters.Add("@setor_id", SqlDbType.Int).Value = model.setor_id;
                    cmd.Parameters.Add("@consumacao_minina", SqlDbType.Decimal).Value = model.consumacao_minina;
                    cmd.Parameters.Add("@taxa_servico", SqlDbType.Decimal).Value = model.taxa_servico;
                    cmd.Parameters.Add("@couvert", SqlDbType.Decimal).Value = model.couvert;
                    cmd.Parameters.Add("@atendimento_balcao", SqlDbType.NVarChar).Value = model.atendimento_balcao;
                    cmd.Parameters.Add("@data_ultima_alteracao", SqlDbType.DateTime).Value = model.data_ultima_alteracao;
                    cmd.Parameters.Add("@usuario_alteracao_id", SqlDbType.Int).Value = model.usuario_alteracao_id;
                    cmd.ExecuteNonQuery();

                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : MesaDAO.AtualizarRegistro\n Erro :"+ ex.Message);
                throw ex;
            }
        }


        /// <summary>
        /// Matches on nome_mesa, not on the key, so every row with that name gets the new status. A
        /// name with no match changes nothing and is not reported.
        /// </summary>
        public void AtualizarStatusMesa(string StatusMesa,String NomeMesa, SqlTransaction  Tran)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = @" UPDATE mesa
      SET
          status_mesa = @status_mesa   WHERE nome_mesa = @nome_mesa";
                
                    cmd.Parameters.Add("@nome_mesa", SqlDbType.NVarChar).Value = NomeMesa;
                    cmd.Parameters.Add("@status_mesa", SqlDbType.NVarChar).Value = StatusMesa;
                // With a transaction given, the command joins it. SqlClient rejects a command
                // without a transaction while the connection has one pending, so callers working
                // in a transaction must pass it here.
                if (Tran != null)
                {
                    cmd.Transaction = Tran;
                }
                    cmd.ExecuteNonQuery();

                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : MesaDAO.AtualizarRegistro\n Erro :" + ex.Message);
                throw ex;
            }
        }


        /// <summary>
        /// Does nothing. The connection belongs to the caller and stays open after a using block
        /// around this DAO ends.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Deletes by mesa_id. Returns true when the row existed and was removed, and false when no
        /// row had that key.
        /// </summary>
        public bool ExcluirRegistro(Mesa model)
        {
            bool Result = false;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "DELETE FROM mesa  WHERE mesa_id=@Id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = model.mesa_id;
                   
                        if (cmd.ExecuteNonQuery() > 0)
                        {
                            Result = true;
                        }
                   
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return Result;
        }
        /// <summary>
        /// Removes every row of the table with no filter. Returns false only when the table was
        /// already empty.
        /// </summary>
        public bool ExcluirTodasMesas()
        {
            bool Result = false;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "DELETE FROM mesa ";
           

                    if (cmd.ExecuteNonQuery() > 0)
                    {
                        Result = true;
                    }

                    
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return Result;
        }

        public List<Mesa> ListaTodosRegistros(Mesa model)
        {
            return TodosRegistros("").ToList();
        }

        /// <summary>
        /// Keys[0] is taken as the mesa_id. An empty Keys array throws before any query runs.
        /// </summary>
        public Mesa LocalizarRegistro(params object[] Keys)
        {
            Mesa c = null;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = this.sSqlPadrao + " WHERE mesa_id=@Id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];
                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        // The result stays null when no row matches. Otherwise only the first row
                        // is read and mapped.
                        if (dr.HasRows)
                        {
                            c = new Mesa();
                            dr.Read();
                            c.mesa_id = dr.GetInt32(0);
                            c.nome_mesa = dr.GetString(1);
                            c.status_mesa = dr.GetString(2);
                            c.mesa_criada = dr.GetString(3);
                            c.setor_id = dr.GetInt32(4);
                            c.consumacao_minina = dr.GetDecimal(5);
                            c.taxa_servico = dr.GetDecimal(6);
                            c.couvert = dr.GetDecimal(7);
                            // Only atendimento_balcao is guarded against DBNull and mapped to "".
                            // A NULL in ordinals 1–7 makes the matching Get call throw.
                            c.atendimento_balcao = (!dr.IsDBNull(8)) ? dr.GetString(8):"";

                           
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return c;
        }

        public String LocalizarMesaAberta(SqlTransaction Tran)
        {
            // TOP 1 with no ORDER BY means that, when several rows have status 'A', any one of
            // their names may be returned.
            String cSql = @"SELECT TOP 1 
                nome_mesa
            FROM mesa(NOLOCK) 
             WHERE status_mesa = 'A' ";
            // An empty string is returned when no row has status 'A'; callers test for "" rather
            // than null.
            String cRetorno = "";
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = cSql;

                    // Joining the caller's transaction lets this read run on a connection that has
                    // a pending transaction, together with AtualizarStatusMesa.
                    if (Tran != null) {
                        cmd.Transaction = Tran;
                    }
                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.HasRows)
                        {
                        
                            dr.Read();
                            cRetorno = dr.GetString(0);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return cRetorno;
        }

        /// <summary>
        /// Uses the same mapping as LocalizarRegistro but matches on nome_mesa taken from Keys[0].
        /// If several rows share the name, only the first one read is returned, and null means
        /// none.
        /// </summary>
        public Mesa LocalizarRegistroNome(params object[] Keys)
        {
            Mesa c = null;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = this.sSqlPadrao + " WHERE nome_mesa=@nome_mesa";
                    cmd.Parameters.Add("@nome_mesa", SqlDbType.NVarChar).Value = Keys[0];

                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.HasRows)
                        {
                            c = new Mesa();
                            dr.Read();
                            c.mesa_id = dr.GetInt32(0);
                            c.nome_mesa = dr.GetString(1);
                            c.status_mesa = dr.GetString(2);
                            c.mesa_criada = dr.GetString(3);
                            c.setor_id = dr.GetInt32(4);
                            c.consumacao_minina = dr.GetDecimal(5);
                            c.taxa_servico = dr.GetDecimal(6);
                            c.couvert = dr.GetDecimal(7);
                            c.atendimento_balcao = (!dr.IsDBNull(8)) ? dr.GetString(8) : "";

                            
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return c;
        }

        public int TotalMesas()
        {

            using (SqlCommand cmd = _connection.CreateCommand())
            {
                // COUNT(*) yields an int, so the direct cast holds. CommandType defaults to Text,
                // and no transaction is attached.
                cmd.CommandText = "SELECT COUNT(*) FROM mesa";
                return (int)cmd.ExecuteScalar();
            }
        }

        /// <summary>
        /// As an iterator, this method executes nothing until enumeration starts. The reader stays
        /// open across each yield until the loop finishes or the enumerator is disposed, which
        /// keeps the connection busy for other commands.
        /// </summary>
        public IEnumerable<Mesa> TodosRegistros(string cWHERE)
        {
            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                // cWHERE is appended verbatim and must carry its own WHERE keyword. For example, "
                // WHERE setor_id = 2" filters by sector. A null cWHERE concatenates as empty,
                // giving the unfiltered query.
                if (cWHERE == "")
                {
                    cmd.CommandText = this.sSqlPadrao;
                }
                else
                {
                    cmd.CommandText = this.sSqlPadrao + cWHERE;
                }

                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    while(dr.Read())
                    {
                        // Each row is mapped with the same ordinals as the single-row lookups.
                        // Only atendimento_balcao tolerates NULL.
                        yield return new Mesa
                        {
                            mesa_id = dr.GetInt32(0),
                            nome_mesa = dr.GetString(1),
                            status_mesa = dr.GetString(2),
                            mesa_criada = dr.GetString(3),
                            setor_id = dr.GetInt32(4),
                            consumacao_minina = dr.GetDecimal(5),
                            taxa_servico = dr.GetDecimal(6),
                            couvert = dr.GetDecimal(7),
                            atendimento_balcao = (!dr.IsDBNull(8)) ? dr.GetString(8) : ""

                        };

                    }
                }
            }

        }
    }
}
