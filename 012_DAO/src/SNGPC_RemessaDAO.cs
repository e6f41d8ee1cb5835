using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using POJOS;
using System.Data;

namespace DAO
{
    public class SNGPC_RemessaDAO : IDao<SNGPC_Remessa>, IDisposable
    {
        SqlConnection _connection ;
        /// <summary>
        /// Both readers map the columns by ordinal 0 to 5, so the column order here must match
        /// them. NOLOCK reads without shared locks and can return uncommitted rows. The trailing
        /// space lets callers append a WHERE clause directly.
        /// </summary>
        private string sSqlPadrao = "SELECT sngpc_remessa_id,   tipo,   nome_arquivo,   data_entrega,    data_inicial,     data_final     FROM SNGPC_REMESSA (NOLOCK) ";

        public SNGPC_RemessaDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        public SNGPC_Remessa InserirRegistro(SNGPC_Remessa model)
        {
            try
            {
                using (SqlCommand cm = _connection.CreateCommand())
                {
                    cm.CommandType = CommandType.Text;
                    // SCOPE_IDENTITY returns the identity generated in this scope only, so a
                    // trigger inserting into another table does not change the value copied into
                    // @id.
                    cm.CommandText = "INSERT INTO sngpc_remessa(tipo,nome_arquivo,data_entrega,data_inicial,data_final,usuario_cadastro_id, empresa_id ) " +
                                     " VALUES(@tipo,@nome_arquivo,@data_entrega,@data_inicial,@data_final,@usuario_cadastro_id, @empresa_id); SET @id = SCOPE_IDENTITY()";
                    cm.Parameters.Add("@tipo", SqlDbType.NVarChar).Value = model.tipo;
                    cm.Parameters.Add("@nome_arquivo", SqlDbType.NVarChar).Value = model.nome_arquivo;
                    cm.Parameters.Add("@usuario_cadastro_id", SqlDbType.Int).Value = model.usuario_cadastro_id;
                    cm.Parameters.Add("@empresa_id", SqlDbType.Int).Value = model.empresa_id;

                    // The three dates are optional. DBNull.Value is what sends SQL NULL; a
                    // parameter left with a plain null Value is not sent at all.
                    if (model.data_entrega.HasValue)
                    {
                        cm.Parameters.Add("@data_entrega", SqlDbType.DateTime).Value = model.data_entrega;
                    }
                    else
                    {
                        cm.Parameters.Add("@data_entrega", SqlDbType.DateTime).Value = DBNull.Value;
                    }

                    if (model.data_final.HasValue)
                    {
                        cm.Parameters.Add("@data_final", SqlDbType.DateTime).Value = model.data_final;
                    }
                    else
                    {
                        cm.Parameters.Add("@data_final", SqlDbType.DateTime).Value = DBNull.Value;
                    }

                    if (model.data_inicial.HasValue)
                    {
                        cm.Parameters.Add("@data_inicial", SqlDbType.DateTime).Value =model.data_inicial;
                    }
                    else
                    {
                        cm.Parameters.Add("@data_inicial", SqlDbType.DateTime).Value = DBNull.Value;
                    }

                    // AddWithValue with 0 makes @id an Int parameter; as an output it receives the
                    // new key once the batch runs.
                    cm.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;                    
                    cm.ExecuteNonQuery();
                    // The key goes onto the same instance the caller passed in, which is also the
                    // return value.
                    model.sngpc_remessa_id = Convert.ToInt32(cm.Parameters["@id"].Value);
                }
            }
            catch (Exception er)
            {
                // The error is reported first and then rethrown, so the caller still gets the
                // exception.
                MsgErroException.GeraMsgException("Metodo : sngpc_inventario.InsereRegistro\n Erro :" + er.Message);
                throw er;
            }

            return model;
        }

        public void AtualizarRegistro(SNGPC_Remessa model)
        {
        }

        public void Dispose()
        {
        }

        public bool ExcluirRegistro(SNGPC_Remessa model)
        {
            bool bRetorno = false;
            try
            {
                using (SqlCommand cm = _connection.CreateCommand())
                {
                    cm.CommandType = CommandType.Text;
                    cm.CommandText = "DELETE FROM sngpc_remessa WHERE sngpc_remessa_id=@Id";
                    cm.Parameters.Add("@Id", SqlDbType.Int).Value = model.sngpc_remessa_id;

                    // True only when at least one row was deleted; an id with no matching row
                    // gives false rather than an error.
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

        public SNGPC_Remessa LocalizarRegistro(params object[] Keys)
        {
            SNGPC_Remessa retorno = null;
            try
            {
                using (SqlCommand cm = _connection.CreateCommand())
                {
                    cm.CommandType = CommandType.Text;
                    cm.CommandText = sSqlPadrao + " WHERE sngpc_remessa_id=@Id";
                    // Only Keys[0] is used and later keys are ignored; an empty array throws
                    // before the query runs.
                    cm.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];
                    using (SqlDataReader dr = cm.ExecuteReader())
                    {
                        // HasRows followed by a single Read takes only the first match, and
                        // retorno stays null when nothing matches.
                        if (dr.HasRows)
                        {
                            retorno = new SNGPC_Remessa();
                            dr.Read();
                            retorno.sngpc_remessa_id = dr.GetInt32(0);
                            // NULL text columns become empty strings, while NULL dates stay null.
                            // The id at ordinal 0 is read with no null check.
                            retorno.tipo = dr.IsDBNull(1) ? "" : dr.GetString(1);
                            retorno.nome_arquivo = dr.IsDBNull(2) ? "" : dr.GetString(2);
                            retorno.data_entrega = dr.IsDBNull(3) ? (DateTime?)null : (DateTime?)dr.GetDateTime(3);
                            retorno.data_inicial = dr.IsDBNull(4) ? (DateTime?)null : (DateTime?)dr.GetDateTime(4);
                            retorno.data_final = dr.IsDBNull(5) ? (DateTime?)null : (DateTime?)dr.GetDateTime(5);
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

        public DateTime? UltimaDataRemessa(int EmpresaId)
        {
            DateTime? retorno = null;
            try
            {
                using (SqlCommand cm = _connection.CreateCommand())
                {
                    cm.CommandType = CommandType.Text;
                    // "Last" means the highest sngpc_remessa_id for the company, not the latest
                    // data_entrega. The result is null both when the company has no rows and when
                    // that row's date is NULL, and callers cannot tell these apart.
                    String Sql ="SELECT TOP 1  data_entrega FROM sngpc_remessa (nolock) WHERE empresa_id = @Id order by sngpc_remessa_id desc";
                    cm.CommandText = Sql;
                    cm.Parameters.Add("@Id", SqlDbType.Int).Value = EmpresaId;
                    using (SqlDataReader dr = cm.ExecuteReader())
                    {
                        if (dr.HasRows)
                        {                              
                            dr.Read();
                            
                            retorno = dr.IsDBNull(0) ? (DateTime?)null : (DateTime?)dr.GetDateTime(0);
                            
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

        public DateTime? UltimaDataMovimento(int EmpresaId)
        {
            DateTime? retorno = null;
            try
            {
                using (SqlCommand cm = _connection.CreateCommand())
                {
                    cm.CommandType = CommandType.Text;
                    // Same selection as UltimaDataRemessa, but it returns data_final, the end of
                    // the period covered by the newest row.
                    string Sql ="SELECT TOP 1  data_final FROM sngpc_remessa (nolock) WHERE empresa_id = @Id  order by sngpc_remessa_id desc";
                    cm.CommandText = Sql;

                    cm.Parameters.Add("@Id", SqlDbType.Int).Value = EmpresaId;
                    using (SqlDataReader dr = cm.ExecuteReader())
                    {
                        if (dr.HasRows)
                        {
                            dr.Read();
                            retorno = dr.IsDBNull(0) ? (DateTime?)null : (DateTime?)dr.GetDateTime(0);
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

        /// <summary>
        /// As an iterator, this method runs no SQL until enumeration starts. The reader then stays
        /// open on the shared connection until enumeration finishes or the enumerator is disposed.
        /// Errors surface during enumeration, not at the call.
        /// </summary>
        public IEnumerable<SNGPC_Remessa> TodosRegistros(String cWHERE)
        {

            using (SqlCommand cm = _connection.CreateCommand())
            {

                cm.CommandType = CommandType.Text;
                // A null cWHERE also yields sSqlPadrao alone, because concatenating null adds
                // nothing. Any other value must be a full clause such as "WHERE empresa_id = 1".
                if (cWHERE == "")
                {
                    cm.CommandText = sSqlPadrao;
                }
                else
                {
                    cm.CommandText = sSqlPadrao + cWHERE;
                }
                using (SqlDataReader reader = cm.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var obj = new SNGPC_Remessa
                        {                            
                            sngpc_remessa_id = reader.GetInt32(0),
                            tipo = reader.IsDBNull(1) ? "" : reader.GetString(1),
                            nome_arquivo = reader.IsDBNull(2) ? "" : reader.GetString(2),
                            data_entrega = reader.IsDBNull(3) ? (DateTime?)null : (DateTime?)reader.GetDateTime(3),
                            data_inicial = reader.IsDBNull(4) ? (DateTime?)null : (DateTime?)reader.GetDateTime(4),
                            data_final = reader.IsDBNull(5) ? (DateTime?)null : (DateTime?)reader.GetDateTime(5)
                        };
                        yield return obj;
                    }

                }
            }
        }

        public List<SNGPC_Remessa> ListaTodosRegistros(SNGPC_Remessa model)
        {
            return new List<SNGPC_Remessa>();
        }


    }
}
