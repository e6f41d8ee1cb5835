/*
 * Reads and writes rows of the ibpt table through a SqlConnection supplied by the caller, which
 * this class never opens, closes or disposes. Each method builds its own SqlCommand on that shared
 * connection, so the connection must already be open, except for getDataTable, whose adapter opens
 * it if needed. Inserts and updates branch on DB.ConexaoSql.SetarConexao. When it equals "1", the
 * database assigns the key and the update takes its timestamp from the model. Otherwise the caller
 * supplies the key and the local clock stamps the update. The read methods map the shared SELECT
 * into Ibpt objects by column position.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using POJOS;
using System.Windows.Forms;
using DB;

namespace DAO
{
    /// <summary>
    /// Does not implement the IDao interface that ImpressoraDAO uses; its insert and bulk delete
    /// take an optional SqlTransaction instead.
    /// </summary>
    public class IbptDAO 
    {
        /// <summary>
        /// Shared by every command built here; ownership stays with the caller.
        /// </summary>
        private SqlConnection _connection;
        /// <summary>
        /// Column order is a contract: the readers below map positions 0 to 13, so inserting or
        /// reordering a column shifts every GetXxx call. data_cadastro and usuario_cadastro_id, at
        /// positions 14 and 15, are selected but never mapped. NOLOCK lets these reads go ahead
        /// without waiting on locks held by other transactions. Filters are appended directly after
        /// the closing parenthesis.
        /// </summary>
        string sSqlPadrao = " SELECT  ibpt_id ,  codigo ,  ex ,  tipo ,  descricao ,  nacionalfederal ,  importadosfederal ,  estadual ,  municipal ,  vigenciainicio ,  vigenciafim ,  chave ,  versao ,  fonte ,  data_cadastro ,  usuario_cadastro_id  FROM ibpt (NOLOCK)";
        public IbptDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Returns the same model instance with ibpt_id filled in. Tran is optional, but when the
        /// connection has a pending transaction it must be passed, because SqlClient refuses to run
        /// a command on such a connection without it.
        /// </summary>
        public Ibpt InserirRegistro(Ibpt model, SqlTransaction Tran = null)
        {
            try
            {
                using (SqlCommand comando = _connection.CreateCommand())
                {
                    comando.CommandType = CommandType.Text;
                    // When SetarConexao is "1", the ibpt_id column is left out and the new key
                    // comes back through the @id output via SCOPE_IDENTITY, which only sees
                    // identities created in this statement's scope. Otherwise ibpt_id is written
                    // explicitly from the model.
                    if(DB.ConexaoSql.SetarConexao == "1")
                        comando.CommandText = "INSERT INTO ibpt   (codigo  ,  ex ,  tipo ,  descricao ,  nacionalfederal ,  importadosfederal ,  estadual ,  municipal ,  vigenciainicio ,  vigenciafim ,  chave ,  versao ,  fonte ,  usuario_cadastro_id)   VALUES  (@codigo  ,  @ex ,  @tipo ,  @descricao ,  @nacionalfederal ,  @importadosfederal ,  @estadual ,  @municipal ,  @vigenciainicio ,  @vigenciafim ,  @chave ,  @versao ,  @fonte ,  @usuario_cadastro_id)  SET @id = SCOPE_IDENTITY()";
                    else
                        comando.CommandText = "INSERT INTO ibpt   (ibpt_id  ,  codigo,  ex ,  tipo ,  descricao ,  nacionalfederal ,  importadosfederal ,  estadual ,  municipal ,  vigenciainicio ,  vigenciafim ,  chave ,  versao ,  fonte ,  usuario_cadastro_id)   VALUES  (@id  ,  @codigo  ,  @ex ,  @tipo ,  @descricao ,  @nacionalfederal ,  @importadosfederal ,  @estadual ,  @municipal ,  @vigenciainicio ,  @vigenciafim ,  @chave ,  @versao ,  @fonte ,  @usuario_cadastro_id) "; ;

                    comando.Parameters.Add("@codigo", SqlDbType.NVarChar).Value = model.codigo;
                    comando.Parameters.Add("@ex", SqlDbType.NVarChar).Value = model.ex;
                    comando.Parameters.Add("@tipo", SqlDbType.NVarChar).Value = model.tipo;
                    comando.Parameters.Add("@descricao", SqlDbType.NVarChar).Value = model.descricao;
                    comando.Parameters.Add("@nacionalfederal", SqlDbType.Decimal).Value = model.nacionalfederal;
                    comando.Parameters.Add("@importadosfederal", SqlDbType.Decimal).Value = model.importadosfederal;
                    comando.Parameters.Add("@estadual", SqlDbType.Decimal).Value = model.estadual;
                    comando.Parameters.Add("@municipal", SqlDbType.Decimal).Value = model.municipal;
                    // A missing date is sent as DBNull.Value so the column stores SQL NULL; the
                    // same pattern repeats for vigenciafim.
                    if (model.vigenciainicio.HasValue)
                    {
                        comando.Parameters.Add("@vigenciainicio", SqlDbType.DateTime).Value = model.vigenciainicio;
                    }
                    else
                    {

                        comando.Parameters.Add("@vigenciainicio", SqlDbType.DateTime).Value = DBNull.Value;
                    }
                    if (model.vigenciafim.HasValue)
                    {
                        comando.Parameters.Add("@vigenciafim", SqlDbType.DateTime).Value = model.vigenciafim;
                    }
                    else
                    {

                        comando.Parameters.Add("@vigenciafim", SqlDbType.DateTime).Value = DBNull.Value;
                    }
                    comando.Parameters.Add("@chave", SqlDbType.NVarChar).Value = model.chave;
                    comando.Parameters.Add("@versao", SqlDbType.NVarChar).Value = model.versao;
                    comando.Parameters.Add("@fonte", SqlDbType.NVarChar).Value = model.fonte;
                    comando.Parameters.Add("@usuario_cadastro_id", SqlDbType.Int).Value = model.usuario_cadastro_id;
                    // In the "1" branch @id starts at 0, which makes AddWithValue type it as Int,
                    // and the server overwrites it. In the other branch @id is an input carrying
                    // model.ibpt_id, so reading it back afterwards simply returns the caller's own
                    // key.
                    if (DB.ConexaoSql.SetarConexao == "1")
                        comando.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                    else
                        comando.Parameters.Add("@id", SqlDbType.Int).Value = model.ibpt_id;

                    if (Tran != null)
                        comando.Transaction = Tran;


                    comando.ExecuteNonQuery();
                    // Output values are only populated after ExecuteNonQuery, so this read must
                    // follow it; for a new identity of 57 the model leaves with ibpt_id 57.
                    model.ibpt_id = Convert.ToInt32(comando.Parameters["@id"].Value);
                }
            }
            catch(Exception ex) 
            {
                // The error is reported through MsgErroException before being rethrown, so callers
                // still receive the exception.
                MsgErroException.GeraMsgException("Metodo : IbptDAO.InsereRegistro\n Erro :" + ex.Message);
                throw ex;
            }

            return model;

        }

        /// <summary>
        /// Overwrites every editable column of the row whose ibpt_id matches. A missing id updates
        /// nothing and raises no error, since the affected count is not checked. There is no
        /// transaction parameter, so this must be called while the connection has no pending
        /// transaction.
        /// </summary>
        public void AtualizarRegistro(Ibpt model)
        {
            try
            {

                using (SqlCommand comando = _connection.CreateCommand())
                {
                    comando.CommandType = CommandType.Text;
                    comando.CommandText = " UPDATE ibpt " +
                     "     SET codigo = @codigo," +
                    "           ex=@ex ," +
                    "          tipo=@tipo," +
                    "          descricao=@descricao," +
                    "          nacionalfederal=@nacionalfederal, " +
                    "          importadosfederal=@importadosfederal ," +
                    "          estadual=@estadual," +
                    "          municipal=@municipal," +
                    "          vigenciainicio=@vigenciainicio, " +
                    "          vigenciafim=@vigenciafim ," +
                    "          chave=@chave," +
                    "          versao=@versao," +
                    "          fonte=@fonte ," +
                    "          data_ultima_alteracao=@data_ultima_alteracao," +
                    "          usuario_alteracao_id=@usuario_alteracao_id" +
                    "   WHERE ibpt_id = @ibpt_id";

                    comando.Parameters.Add("@codigo", SqlDbType.NVarChar).Value = model.codigo;
                    comando.Parameters.Add("@ex", SqlDbType.NVarChar).Value = model.ex;
                    comando.Parameters.Add("@tipo", SqlDbType.NVarChar).Value = model.tipo;
                    comando.Parameters.Add("@descricao", SqlDbType.NVarChar).Value = model.descricao;
                    comando.Parameters.Add("@nacionalfederal", SqlDbType.Decimal).Value = model.nacionalfederal;
                    comando.Parameters.Add("@importadosfederal", SqlDbType.Decimal).Value = model.importadosfederal;
                    comando.Parameters.Add("@estadual", SqlDbType.Decimal).Value = model.estadual;
                    comando.Parameters.Add("@municipal", SqlDbType.Decimal).Value = model.municipal;
                    if (model.vigenciainicio.HasValue)
                    {
                        comando.Parameters.Add("@vigenciainicio", SqlDbType.DateTime).Value = model.vigenciainicio;
                    }
                    else
                    {

                        comando.Parameters.Add("@vigenciainicio", SqlDbType.DateTime).Value = DBNull.Value;
                    }
                    if (model.vigenciafim.HasValue)
                    {
                        comando.Parameters.Add("@vigenciafim", SqlDbType.DateTime).Value = model.vigenciafim;
                    }
                    else
                    {

                        comando.Parameters.Add("@vigenciafim", SqlDbType.DateTime).Value = DBNull.Value;
                    }
                    comando.Parameters.Add("@chave", SqlDbType.NVarChar).Value = model.chave;
                    comando.Parameters.Add("@versao", SqlDbType.NVarChar).Value = model.versao;
                    comando.Parameters.Add("@fonte", SqlDbType.NVarChar).Value = model.fonte;
                    // With SetarConexao "1" the timestamp comes from the model. Otherwise the
                    // application's local clock at call time is used, for example an update made
                    // at 14:05 local time stores 14:05 whatever the server's clock says.
                    if (DB.ConexaoSql.SetarConexao == "1")
                        comando.Parameters.Add("@data_ultima_alteracao", SqlDbType.DateTime).Value = model.data_ultima_alteracao;
                    else
                    {
                        System.DateTime data = System.DateTime.Now;
                        comando.Parameters.Add("@data_ultima_alteracao", SqlDbType.DateTime).Value = data;
                    }
                    comando.Parameters.Add("@usuario_alteracao_id", SqlDbType.Int).Value = model.usuario_alteracao_id;

                    // The key only selects the row; ibpt_id itself is never changed by this
                    // statement.
                    comando.Parameters.Add("@ibpt_id", SqlDbType.Int).Value = model.ibpt_id;

                    comando.ExecuteNonQuery();


                }

            }
            catch(Exception ex) 
            {
                MsgErroException.GeraMsgException("Metodo : IbptDAO.AtualizarRegistro\n Erro :" + ex.Message);
                throw ex;
            }

        }

        /// <summary>
        /// Only model.ibpt_id is used; returns true when at least one row was deleted and false
        /// when no row had that id.
        /// </summary>
        public bool ExcluirRegistro(Ibpt model)
        {
            bool excluido = false;

            try
            {
                using (SqlCommand comando = _connection.CreateCommand())
                {
                    comando.CommandType = CommandType.Text;
                    comando.CommandText = "DELETE FROM ibpt  WHERE ibpt_id=@Id";

                    comando.Parameters.Add("@Id", SqlDbType.Int).Value = model.ibpt_id;

                    if (comando.ExecuteNonQuery() > 0)
                    {
                        excluido = true;
                    }

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return excluido;

        }

        /// <summary>
        /// Empties the whole ibpt table with no filter and returns false when it was already empty.
        /// Tran may be null, in which case the delete runs on its own. Passing the same transaction
        /// here and to InserirRegistro(model, Tran) makes the deletion and the later inserts commit
        /// or roll back together.
        /// </summary>
        public bool ExcluirTodosRegistros(SqlTransaction Tran )
        {
            bool excluido = false;

            try
            {
                using (SqlCommand comando = _connection.CreateCommand())
                {
                    comando.CommandType = CommandType.Text;
                    comando.CommandText = "DELETE FROM ibpt " ;
                    if (Tran != null)
                        comando.Transaction = Tran;
                    
                  
                    if (comando.ExecuteNonQuery() > 0)
                    {
                        excluido = true;
                    }

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return excluido;

        }

        /// <summary>
        /// Uses only Keys[0], sent as Int, so an empty call throws IndexOutOfRangeException.
        /// Returns null when no row matches. Text and decimal columns are read without a NULL check
        /// and must hold values; only the two vigencia dates map NULL to an empty DateTime?.
        /// </summary>
        public Ibpt LocalizarRegistro(params object[] Keys)
        {
            Ibpt modelRetorno = null;

            try
            {
                using (SqlCommand comando = _connection.CreateCommand())
                {
                    comando.CommandType = CommandType.Text;
                    comando.CommandText = sSqlPadrao + " WHERE ibpt_id=@Id";

                    comando.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];

                    using (SqlDataReader reader = comando.ExecuteReader())
                    {
                        // HasRows is checked before Read, so a miss leaves modelRetorno null
                        // rather than an empty object.
                        if (reader.HasRows)
                        {

                            modelRetorno = new Ibpt();
                            reader.Read();
                            {

                                modelRetorno.ibpt_id  =   reader.GetInt32(0)  ;
                                modelRetorno.codigo  =   reader.GetString(1)  ;
                                modelRetorno.ex  =   reader.GetString(2)  ;
                                modelRetorno.tipo  =   reader.GetString(3)  ;
                                modelRetorno.descricao  =   reader.GetString(4)  ;
                                modelRetorno.nacionalfederal  =   reader.GetDecimal(5)  ;
                                modelRetorno.importadosfederal  =   reader.GetDecimal(6)  ;
                                modelRetorno.estadual  =   reader.GetDecimal(7)  ;
                                modelRetorno.municipal  =   reader.GetDecimal(8)  ;
                                modelRetorno.vigenciainicio = reader.IsDBNull(9) ? default(System.DateTime?) : reader.GetDateTime(9);
                                modelRetorno.vigenciafim = reader.IsDBNull(10) ? default(System.DateTime?) : reader.GetDateTime(10);
                                modelRetorno.chave  =   reader.GetString(11)  ;
                                modelRetorno.versao  =   reader.GetString(12)  ;
                                modelRetorno.fonte  =   reader.GetString(13)  ;
                            }
                        }

                    }

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return modelRetorno;


        }

 
        /// <summary>
        /// Same mapping as LocalizarRegistro, but keyed by codigo and sent as NChar. Several rows
        /// may share a codigo; with no ORDER BY, whichever row the server returns first is the one
        /// mapped, and the rest are left unread.
        /// </summary>
        public Ibpt RetornaIMPOSTO(params object[] Keys)
        {
            Ibpt modelRetorno = null;

            try
            {
                using (SqlCommand comando = _connection.CreateCommand())
                {
                    comando.CommandType = CommandType.Text;
                    comando.CommandText = sSqlPadrao + " WHERE codigo=@Id";

                    comando.Parameters.Add("@Id", SqlDbType.NChar).Value = Keys[0];

                    using (SqlDataReader reader = comando.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {

                            modelRetorno = new Ibpt();
                            reader.Read();
                            {

                                modelRetorno.ibpt_id = reader.GetInt32(0);
                                modelRetorno.codigo = reader.GetString(1);
                                modelRetorno.ex = reader.GetString(2);
                                modelRetorno.tipo = reader.GetString(3);
                                modelRetorno.descricao = reader.GetString(4);
                                modelRetorno.nacionalfederal = reader.GetDecimal(5);
                                modelRetorno.importadosfederal = reader.GetDecimal(6);
                                modelRetorno.estadual = reader.GetDecimal(7);
                                modelRetorno.municipal = reader.GetDecimal(8);
                                modelRetorno.vigenciainicio = reader.IsDBNull(9) ? default(System.DateTime?) : reader.GetDateTime(9);
                                modelRetorno.vigenciafim = reader.IsDBNull(10) ? default(System.DateTime?) : reader.GetDateTime(10);
                                modelRetorno.chave = reader.GetString(11);
                                modelRetorno.versao = reader.GetString(12);
                                modelRetorno.fonte = reader.GetString(13);
                            }
                        }

                    }

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return modelRetorno;


        }

        /// <summary>
        /// Returns the combined rate nacionalfederal + importadosfederal + estadual for a code;
        /// municipal is not added. For example, 13.45, 0 and 18 give 31.45. If any of the three is
        /// NULL the SQL sum is NULL, and ISNULL turns it into 0.
        /// </summary>
        public decimal RetornaTributos(string Ncm)
        {
            decimal valor;
            valor = 0;
            try
            {
                using (SqlCommand comando = _connection.CreateCommand())
                {
                    comando.CommandType = CommandType.Text;
                    comando.CommandText = " SELECT TOP 1 ISNULL(nacionalfederal + importadosfederal + estadual , 0) AS total_tributos " +
                                          " FROM ibpt "+
                                          " where codigo = @ncm";

                    // A null Ncm becomes DBNull, and codigo = NULL matches no row under default
                    // ANSI null settings, so the result stays 0.
                    comando.Parameters.Add("@ncm", SqlDbType.NVarChar).Value = (object)Ncm ?? DBNull.Value;

                    using (SqlDataReader reader = comando.ExecuteReader())
                    {
                        // A code with no row also returns the initial 0, so this value alone does
                        // not tell an unknown code from a zero rate.
                        if (reader.HasRows)
                        {
                            
                            reader.Read();
                            {
                                valor = reader.GetDecimal(0);
                             }
                        }

                    }

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return valor;


        }
        /// <summary>
        /// Runs the given SQL text unchanged and buffers the whole result in a new DataTable.
        /// SqlDataAdapter.Fill opens the connection if it is closed and closes it again afterwards,
        /// so this is the one method here that works on a closed connection.
        /// </summary>
        public DataTable getDataTable(string sqlConsulta)
        {
            using (SqlCommand comando = _connection.CreateCommand())
            {
                comando.CommandType = CommandType.Text;
                comando.CommandText = sqlConsulta;

                try
                {
                    SqlDataAdapter dpt = new SqlDataAdapter(comando);
                    DataTable dt = new DataTable();
                    dpt.Fill(dt);
                    return dt;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

        }
        /// <summary>
        /// True when at least one ibpt row has this codigo; the rows themselves are never read,
        /// only HasRows is checked.
        /// </summary>
        public Boolean ncmValido(string Ncm)
        {
            Boolean ncmValido = false;

            try
            {

                using (SqlCommand comando = _connection.CreateCommand())
                {
                    comando.CommandType = CommandType.Text;
                    comando.CommandText = sSqlPadrao + " WHERE codigo=@ncm";

                    comando.Parameters.Add("@ncm", SqlDbType.NVarChar).Value = Ncm;

                    using (SqlDataReader reader = comando.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            ncmValido = true;
                        }
                        else
                        {
                            ncmValido = false;
                        }

                    }

                }
            }
            catch (Exception ex)
            {
                ncmValido = false;
                throw ex;
            }

            return ncmValido;

        }

        /// <summary>
        /// An iterator: nothing runs until enumeration starts, and the command and reader stay open
        /// until the loop ends or the enumerator is disposed. While enumeration is in progress, no
        /// other reader can be opened on the same connection unless it allows multiple active
        /// result sets.
        /// </summary>
        public IEnumerable<Ibpt> TodosRegistros(string cWHERE)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                // cWHERE is appended right after the FROM clause, so it must bring its own leading
                // space and WHERE or ORDER BY keyword. A null cWHERE fails this equality test but
                // concatenates as empty, so it also gives the unfiltered query.
                if (cWHERE == "")
                {
                    command.CommandText = sSqlPadrao;

                }
                else
                {
                    command.CommandText = (sSqlPadrao + cWHERE);
                }

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Same column positions as LocalizarRegistro; data_cadastro and
                        // usuario_cadastro_id stay unmapped.
                        Ibpt model = new Ibpt
                        {
                             ibpt_id  =   reader.GetInt32(0)  ,
                             codigo  =   reader.GetString(1)  ,
                             ex  =   reader.GetString(2)  ,
                             tipo  =   reader.GetString(3)  ,
                             descricao  =   reader.GetString(4)  ,
                             nacionalfederal  =   reader.GetDecimal(5)  ,
                             importadosfederal  =   reader.GetDecimal(6)  ,
                             estadual  =   reader.GetDecimal(7)  ,
                             municipal  =   reader.GetDecimal(8) ,
                             vigenciainicio =  reader.IsDBNull(9) ? default(System.DateTime?) : reader.GetDateTime(9)  ,
                             vigenciafim =  reader.IsDBNull(10) ? default(System.DateTime?) : reader.GetDateTime(10) ,
                             chave  =   reader.GetString(11)  ,
                             versao  =   reader.GetString(12)  ,
                             fonte  =   reader.GetString(13)  ,
                                           
                        };

                        yield return model;
                    }

                }
            }
        }


    }
}
