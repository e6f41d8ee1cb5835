/*
 * Reads and writes rows of the farmacia_popular table over a SqlConnection that the caller
 * supplies. Each operation builds its own SqlCommand and passes values as typed parameters. The
 * insert and update can join a caller's SqlTransaction; the delete and the reads never set one.
 * The shared SELECT in sSqlPadrao fixes the column order that both readers use by ordinal when
 * they map rows onto FarmaciaPopular objects. The insert copies the identity the database
 * generates back into the model. The update and delete locate the row by that identity.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using POJOS;
using System.Windows.Forms;

namespace DAO
{
    public class FarmaciaPopularDAO
    {
        /// <summary>
        /// The caller supplies this connection. No code here opens, closes or disposes it, so it
        /// must already be open when ExecuteReader or ExecuteNonQuery runs.
        /// </summary>
        private SqlConnection _connection;    
        /// <summary>
        /// The reader code depends on this column order: ordinal 0 is farmacia_popular_id, 9 is
        /// total and 11 is vendedor_id. The text ends at the FROM clause so that callers can append
        /// a WHERE. NOLOCK lets these reads see uncommitted data.
        /// </summary>
        private string sSqlPadrao = 
            "SELECT farmacia_popular_id ," +
            "         empresa_id " +
            " ,"+
            "        data_prescricao ," +
            "        nf_saida_id ," +
            "        cpf ," +
            "        crm ," +
            "        uf_crm ," +
            "        pre_autorizacao ," +
            "        autorizacao ," +
            "        total ," +
            "        total_autorizado ," +
            "        vendedor_id ," +
            "        data_cadastro  ," +
            "        data_ultima_alteracao  ," +
            "        usuario_cadastro_id  ," +
            "        usuario_alteracao_id " +                                       
            "     FROM farmacia_popular (NOLOCK) ";

        public FarmaciaPopularDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Inserts the header row and returns the same model object with farmacia_popular_id filled
        /// in. Pass a transaction when the connection already has one pending, because ADO.NET
        /// refuses to run a command without it in that state.
        /// </summary>
        public FarmaciaPopular InserirRegistro(FarmaciaPopular model, SqlTransaction Tran)
        {

            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // Only seven columns are sent. nf_saida_id, pre_autorizacao, autorizacao,
                    // total and total_autorizado get whatever the table supplies on insert. The
                    // second statement captures the new identity in the same batch and scope.
                    cmd.CommandText = "INSERT INTO farmacia_popular(empresa_id, data_prescricao "+
                     ", cpf , crm , uf_crm, "+
                     " vendedor_id, " +
                     " usuario_cadastro_id " +
                     ") "+
                     " VALUES(@empresa_id, @data_prescricao, " +
                     "@cpf, @crm, @uf_crm, " +
                     " @vendedor_id,  " +
                     "@usuario_cadastro_id ); "+
                     "SET @id = SCOPE_IDENTITY()";

                    cmd.Parameters.Add("@empresa_id", System.Data.SqlDbType.Int).Value = model.empresa_id;
                    cmd.Parameters.Add("@data_prescricao", System.Data.SqlDbType.DateTime).Value = model.data_prescricao;
                    // Each of these NVarChar parameters is created without a size, so ADO.NET
                    // infers the length from each value.
                    cmd.Parameters.Add("@cpf", System.Data.SqlDbType.NVarChar).Value = model.cpf;
                    cmd.Parameters.Add("@crm", System.Data.SqlDbType.NVarChar).Value = model.crm;
                    cmd.Parameters.Add("@uf_crm", System.Data.SqlDbType.NVarChar).Value = model.uf_crm;
                    cmd.Parameters.Add("@vendedor_id", System.Data.SqlDbType.Int).Value = model.vendedor_id;
                    cmd.Parameters.Add("@usuario_cadastro_id", System.Data.SqlDbType.Int).Value = model.usuario_cadastro_id;

                  

                    // AddWithValue with 0 types @id as Int. Marking it Output lets the SET
                    // statement return SCOPE_IDENTITY through it after ExecuteNonQuery.
                    cmd.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;

                    // The command is enlisted only when a transaction is given. With null, it runs
                    // on its own.
                    if (Tran != null)
                    {
                        cmd.Transaction = Tran;
                    }

                    cmd.ExecuteNonQuery();

                    // The output value is read only after execution. For example, if the table
                    // hands out identity 57, then model.farmacia_popular_id becomes 57 and the
                    // caller gets the same instance back.
                    model.farmacia_popular_id = Convert.ToInt32(cmd.Parameters["@id"].Value);
                }

            }
            catch (Exception er)
            {

                // The failure is reported with the method name and then thrown again, so the
                // caller still sees the exception.
                MsgErroException.GeraMsgException("Metodo : FarmaciaPopularDAO.InsereRegistro\n Erro :" + er.Message);
                throw er;
            }
            return model;
        }
        /// <summary>
        /// Rewrites the editable columns of one row, found by model.farmacia_popular_id.
        /// empresa_id, the totals and the authorization fields are left as they are. If no row
        /// matches, nothing changes and no error is raised.
        /// </summary>
        public void AtualizarRegistro(FarmaciaPopular model, SqlTransaction Tran)
        {

            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText =
                        " UPDATE farmacia_popular " +
                        "     SET data_prescricao = @data_prescricao,"+
                        "           cpf=@cpf, " +
                        "           crm=@crm, " +
                        "           uf_crm=@uf_crm, " +
                        "           vendedor_id=@vendedor_id,"+                        
                        "          usuario_alteracao_id=@usuario_alteracao_id  "+
                        "  WHERE farmacia_popular_id = @farmacia_popular_id";
                      


                    cmd.Parameters.Add("@vendedor_id", SqlDbType.Int).Value = model.vendedor_id;
                   cmd.Parameters.Add("@data_prescricao", SqlDbType.DateTime).Value = model.data_prescricao;
                   cmd.Parameters.Add("@cpf", SqlDbType.NVarChar).Value = model.cpf;
                   cmd.Parameters.Add("@crm", SqlDbType.NVarChar).Value = model.crm;
                   cmd.Parameters.Add("@uf_crm", SqlDbType.NVarChar).Value = model.uf_crm;                    
                   cmd.Parameters.Add("@data_ultima_alteracao", SqlDbType.DateTime).Value = model.data_ultima_alteracao;
                   cmd.Parameters.Add("@usuario_alteracao_id", SqlDbType.Int).Value = model.usuario_alteracao_id;
                   // The WHERE key comes from the model, so an insert or a read must have set
                   // farmacia_popular_id before this method is called.
                   cmd.Parameters.Add("@farmacia_popular_id", SqlDbType.Int).Value = model.farmacia_popular_id;
                    
                    if (Tran != null)
                    {
                        cmd.Transaction = Tran;
                    }
                    cmd.ExecuteNonQuery();


                }

            }
            catch (Exception er)
            {

                MsgErroException.GeraMsgException("Metodo : FarmaciaPopularDAO.AtualizarRegistro\n Erro :" + er.Message);
                throw er;
            }
        }

        /// <summary>
        /// Deletes one row by model.farmacia_popular_id and never enlists a transaction. It returns
        /// true only when at least one row was removed, and false when the id matched nothing.
        /// </summary>
        public bool ExcluirRegistro(FarmaciaPopular model)
        {
            bool Ret = false;

            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "DELETE FROM farmacia_popular WHERE farmacia_popular_id=@Id";

                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = model.farmacia_popular_id;

                    if (cmd.ExecuteNonQuery() > 0)
                    {
                        Ret = true;
                    }
                }
            }
            catch (Exception er)
            {

                throw er;
            }

            return Ret;
        }

        /// <summary>
        /// Only Keys[0] is used, as the identity value. An empty array throws
        /// IndexOutOfRangeException. The method returns null when no row matches.
        /// </summary>
        public FarmaciaPopular LocalizarRegistro(params object[] Keys)
        {
            FarmaciaPopular model = null;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = sSqlPadrao + " WHERE farmacia_popular_id=@Id";
                 

                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];

                    using (SqlDataReader read = cmd.ExecuteReader())
                    {
                        // HasRows is checked before the single Read, so the model is created only
                        // when a row exists. Any further rows are ignored.
                        if (read.HasRows)
                        {
                            model = new FarmaciaPopular();
                            read.Read();
                            model.farmacia_popular_id = read.GetInt32(0);
                            model.empresa_id = read.GetInt32(1);
                            // NULL-tolerant columns each map to a fallback: a NULL prescription
                            // date becomes a null DateTime?, and NULL nf_saida_id,
                            // total_autorizado or vendedor_id become 0.
                            model.data_prescricao = !read.IsDBNull(2) ? read.GetDateTime(2) : (DateTime?)null;
                            model.nf_saida_id = !read.IsDBNull(3) ? read.GetInt32(3) : 0;
                            // cpf, crm, uf_crm, pre_autorizacao, autorizacao and total are read
                            // with no IsDBNull check, so a NULL in any of them makes the reader
                            // throw.
                            model.cpf = read.GetString(4);
                            model.crm = read.GetString(5);
                            model.uf_crm = read.GetString(6);
                            model.pre_autorizacao = read.GetString(7);
                            model.autorizacao = read.GetString(8);
                            model.total = read.GetDecimal(9);
                            model.total_autorizado = read.IsDBNull(10) == false ? read.GetDecimal(10) : 0;
                            model.vendedor_id = read.IsDBNull(11) == false ? read.GetInt32(11) : 0;
                           


                        }
                    }

                }

            }
            catch (Exception er)
            {

                throw er;
            }

            return model;
        }

        /// <summary>
        /// Streams every matching row through yield return. No SQL runs until the caller starts
        /// enumerating. The command and reader stay open until the enumeration ends or is disposed.
        /// </summary>
        public IEnumerable<FarmaciaPopular> TodosRegistros(string cWHERE)
        {
            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;

                // cWHERE is appended verbatim, so it must begin with a space and its own WHERE,
                // for example " WHERE empresa_id = 3". A null argument skips this branch, but
                // concatenating null adds nothing, so the result matches the empty case.
                if (cWHERE == "")
                {
                    cmd.CommandText =   sSqlPadrao;
                }
                else
                {
                    cmd.CommandText = sSqlPadrao + cWHERE;
                }


                using (SqlDataReader read = cmd.ExecuteReader())
                {
                    while (read.Read())
                    {
                        // This mapping matches LocalizarRegistro with one difference: vendedor_id
                        // is read directly, so a NULL there throws during enumeration instead of
                        // becoming 0.
                        yield return new FarmaciaPopular()
                        {
                        farmacia_popular_id = read.GetInt32(0),
                        empresa_id = read.GetInt32(1),
                        data_prescricao = !read.IsDBNull(2) ? read.GetDateTime(2) : (DateTime?)null,
                        nf_saida_id = !read.IsDBNull(3) ? read.GetInt32(3) : 0,
                        cpf = read.GetString(4),
                        crm = read.GetString(5),
                        uf_crm = read.GetString(6),
                        pre_autorizacao = read.GetString(7),
                        autorizacao = read.GetString(8),
                        total = read.GetDecimal(9),
                        total_autorizado = read.IsDBNull(10) == false ? read.GetDecimal(10) : 0,
                        vendedor_id = read.GetInt32(11),  
                          

                        };
                    }
                }

            }
        }

    }
}
