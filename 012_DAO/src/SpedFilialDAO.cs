/*
 * Keeps rows of the sped_filial table, each holding a registro, a linha and a cnpj, on a
 * caller-owned SqlConnection that this class never opens or closes. InserirRegistro and
 * ExcluirTodosRegistros can join a caller's SqlTransaction. That lets a caller delete every line
 * for a CNPJ and insert the new set as one unit, then commit or roll back. The update, single
 * delete and read methods never set a transaction. SqlClient rejects such commands while the
 * connection has a pending local transaction, so call them outside one. The readers map the four
 * columns of sSqlPadrao by position.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using POJOS;
using System.Data;

namespace DAO
{
    public class SpedFilialDAO
    {
        SqlConnection _connection;
        /// <summary>
        /// The readers use ordinals 0 to 3 with GetString and no null checks, so every row read
        /// must have non-NULL registro, linha and cnpj.
        /// </summary>
        private string sSqlPadrao = "SELECT sped_filial_id ,         registro  ,        linha ,         cnpj     FROM sped_filial (NOLOCK) ";


        public SpedFilialDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        public SpedFilial InserirRegistro(SpedFilial model,SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand cm = _connection.CreateCommand())
                {
                    cm.CommandType = CommandType.Text;
                    cm.CommandText = "INSERT INTO sped_filial(registro,linha,cnpj ) " +
                                     " VALUES(@registro,@linha,@cnpj); SET @id = SCOPE_IDENTITY()";
                    cm.Parameters.Add("@registro", SqlDbType.NVarChar).Value = model.registro;
                    cm.Parameters.Add("@linha", SqlDbType.NVarChar).Value = model.linha;
                    cm.Parameters.Add("@cnpj", SqlDbType.NVarChar).Value = model.cnpj;
                    // The output @id receives SCOPE_IDENTITY, and the model gets that key after
                    // the command runs.
                    cm.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;

                    // A null Tran runs the insert in autocommit. A non-null one must belong to
                    // this same connection.
                    if (Tran != null)
                    {
                        cm.Transaction = Tran;
                    }


                    cm.ExecuteNonQuery();
                    model.sped_filial_id = Convert.ToInt32(cm.Parameters["@id"].Value);
                }
            }
            catch (Exception er)
            {
                MsgErroException.GeraMsgException("Metodo : SpedFilialDAO.InsereRegistro\n Erro :" + er.Message);
                throw er;
            }

            return model;
        }

        public void AtualizarRegistro(SpedFilial model)
        {
            try
            {
                using (SqlCommand cm = _connection.CreateCommand())
                {
                    cm.CommandType = CommandType.Text; 
                    cm.CommandText = " UPDATE sped_filial " +
                                     "     SET registro = @registro," +
                                     "          linha = @linha, " +
                                     "           cnpj=@cnpj " +
                                     "  WHERE sped_filial_id = @sped_filial_id";

                    cm.Parameters.Add("@registro", SqlDbType.NVarChar).Value = model.registro;
                    cm.Parameters.Add("@linha", SqlDbType.NVarChar).Value = model.linha;
                    cm.Parameters.Add("@cnpj", SqlDbType.NVarChar).Value = model.cnpj;

                    // Rows are matched on sped_filial_id only; an id with no row updates nothing
                    // and raises no error.
                    cm.Parameters.Add("@sped_filial_id", SqlDbType.Int).Value = model.sped_filial_id;

                    cm.ExecuteNonQuery();
                }
            }
            catch(Exception er)
            {
                MsgErroException.GeraMsgException("Metodo : SpedFilialDAO.AtualizarRegistro\n Erro :" + er.Message);
                throw er;
            }
        }

        public bool ExcluirRegistro(SpedFilial model)
        {
            bool bRetorno = false;
            try
            {
                using (SqlCommand cm = _connection.CreateCommand())
                {
                    cm.CommandType = CommandType.Text;
                    cm.CommandText = "DELETE FROM sped_filial WHERE sped_filial_id=@Id";
                    // Returns true only if a row with this id existed and was removed.
                    cm.Parameters.Add("@Id", SqlDbType.Int).Value = model.sped_filial_id;

                    if (cm.ExecuteNonQuery() > 0)
                    {
                        bRetorno = true;
                    }
                }

            }
            catch (Exception er)
            {
                throw er;
            }

            return bRetorno;
        }


        public bool ExcluirTodosRegistros(string Cnpj, SqlTransaction Tran)
        {
            bool bRetorno = false;
            try
            {
                using (SqlCommand cm = _connection.CreateCommand())
                {
                    cm.CommandType = CommandType.Text;
                    cm.CommandText = "DELETE FROM sped_filial WHERE cnpj =  @cnpj";
                    // A null Cnpj is sent as an empty string, so it removes only rows whose cnpj
                    // is empty, not all rows. For example, a CNPJ with three lines deletes three
                    // rows and returns true, and one with none returns false.
                    cm.Parameters.Add("@cnpj", SqlDbType.NVarChar).Value = (object)Cnpj ?? "";
                    if (Tran != null)
                    {
                        cm.Transaction = Tran;
                    }

                    if (cm.ExecuteNonQuery() > 0)
                    {
                        bRetorno = true;
                    }
                }

            }
            catch (Exception er)
            {
                throw er;
            }

            return bRetorno;
        }



        public SpedFilial LocalizarRegistro(params object[] Keys)
        {
            SpedFilial retorno = null;
            try
            {
                using (SqlCommand cm = _connection.CreateCommand())
                {
                    cm.CommandType = CommandType.Text;
                    cm.CommandText = sSqlPadrao + " WHERE sped_filial_id=@Id";
                    // Only Keys[0] is read; an empty array throws, and the exception is rethrown
                    // to the caller.
                    cm.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];
                    using (SqlDataReader dr = cm.ExecuteReader())
                    {
                        // Only the first matching row is read, and null is returned when there is
                        // none.
                        if (dr.HasRows)
                        {
                            retorno = new SpedFilial();
                            dr.Read();

                            retorno.sped_filial_id = dr.GetInt32(0);
                            retorno.registro = dr.GetString(1);
                            retorno.linha = dr.GetString(2);
                            retorno.cnpj = dr.GetString(3);
                        }
                    }
                }
            }

            catch (Exception er)
            {
                throw er;
            }

            return retorno;
        }

        public IEnumerable<SpedFilial> TodosRegistros(String cWHERE)
        {
           
            using (SqlCommand cm = _connection.CreateCommand())
            {
                cm.CommandType = CommandType.Text;
                // ORDER BY is added after the caller's text, so cWHERE must be a WHERE clause
                // without its own ORDER BY. A null cWHERE yields the same SQL as an empty one.
                if (cWHERE == "")
                {
                    cm.CommandText = sSqlPadrao + "  order by sped_filial_id ";
                }
                else
                {
                    cm.CommandText = sSqlPadrao + cWHERE + "  order by sped_filial_id ";
                }              
                // The reader holds the shared connection busy until the caller finishes or
                // disposes the enumeration, and no other command can use it during that time
                // unless the connection allows multiple active result sets.
                using (SqlDataReader reader = cm.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var obj = new SpedFilial
                        {
                                         
                            sped_filial_id   = reader.GetInt32(0),            
                            registro = reader.GetString(1),                
                            linha = reader.GetString(2),               
                            cnpj = reader.GetString(3)                  

                        };
                        yield return obj;
                    }                   
                    
               }
           }
        }
    }
}
