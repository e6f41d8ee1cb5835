/*
 * Reads and writes rows of the natureza_receita_sped table through a SqlConnection handed in by
 * the caller, mapping each row to and from a NaturezaReceitaSped object. Every method creates its
 * own SqlCommand on that shared connection and runs it straight away, so the connection must
 * already be open; the class never opens or closes it. Inserts and updates pass all values as
 * typed parameters and send null dates as DBNull. Lookups map columns by position, in the order
 * the SELECT text lists them. On a failed insert or update, MsgErroException.GeraMsgException is
 * called before the exception is rethrown.
 */
using DB;
using POJOS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace DAO
{
    public class NaturezaReceitaSpedDAO : IDao<NaturezaReceitaSped>, IDisposable
    {
        /// <summary>
        /// Supplied by the caller and reused by every command; this class does not own it.
        /// </summary>
        private SqlConnection _connection;

        string sSqlPadrao = " SELECT natureza_receita_sped_id ,   tipo_pis_cofins_id ,  codigo_natureza_receita ,  nome_natureza_receita ,  data_inicial ,  data_final ,  ncm ,  ncm_excecao ,  unidade ,  aliquota_pis_quantidade ,  aliquota_pis_percentual ,  aliquota_cofins_quantidade ,  aliquota_cofins_percentual ,    importada     FROM natureza_receita_sped (NOLOCK) ";

        public NaturezaReceitaSpedDAO(SqlConnection connection)
        {
            this._connection = connection;
        }

         /// <summary>
         /// Inserts one row and copies the new identity into model.natureza_receita_sped_id.
         /// Returns the same instance it was given.
         /// </summary>
         public NaturezaReceitaSped InserirRegistro(NaturezaReceitaSped model)
        {
         try{
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                // SCOPE_IDENTITY() runs in the same batch as the INSERT, so it returns the
                // identity created by this statement and not one produced by a trigger or another
                // session.
                command.CommandText = "INSERT INTO natureza_receita_sped( tipo_pis_cofins_id ,  codigo_natureza_receita ,               nome_natureza_receita ,   data_inicial ,  data_final ,  ncm ,  ncm_excecao ,  unidade , aliquota_pis_quantidade ,  aliquota_pis_percentual , aliquota_cofins_quantidade ,   aliquota_cofins_percentual , importada )  VALUES           ( @tipo_pis_cofins_id ,  @codigo_natureza_receita ,               @nome_natureza_receita ,   @data_inicial ,  @data_final , @ncm ,  @ncm_excecao ,  @unidade ,  @aliquota_pis_quantidade ,  @aliquota_pis_percentual , @aliquota_cofins_quantidade ,   @aliquota_cofins_percentual , @importada )  SET @id = SCOPE_IDENTITY()";
                command.Parameters.Add("@tipo_pis_cofins_id", SqlDbType.Int).Value = model.tipo_pis_cofins_id;
                command.Parameters.Add("@codigo_natureza_receita", SqlDbType.NVarChar).Value = model.codigo_natureza_receita;
                command.Parameters.Add("@nome_natureza_receita", SqlDbType.NVarChar).Value = model.nome_natureza_receita;
                // A parameter whose Value is plain null counts as not supplied and the command
                // fails, so a missing date is sent as DBNull.Value to store SQL NULL.
                if (model.data_inicial != null)
                {
                    command.Parameters.Add("@data_inicial", SqlDbType.DateTime).Value = model.data_inicial;
                }
                else
                {
                    command.Parameters.Add("@data_inicial", SqlDbType.DateTime).Value = DBNull.Value;
                }
                if (model.data_final != null)
                {
                    command.Parameters.Add("@data_final", SqlDbType.DateTime).Value = model.data_final;
                }
                else
                {
                    command.Parameters.Add("@data_final", SqlDbType.DateTime).Value = DBNull.Value;
                }
                command.Parameters.Add("@ncm", SqlDbType.NVarChar).Value = model.ncm;
                command.Parameters.Add("@ncm_excecao", SqlDbType.NVarChar).Value = model.ncm_excecao;
                command.Parameters.Add("@unidade", SqlDbType.NVarChar).Value = model.unidade;
                command.Parameters.Add("@aliquota_pis_quantidade", SqlDbType.Decimal).Value = model.aliquota_pis_quantidade;
                command.Parameters.Add("@aliquota_pis_percentual", SqlDbType.Decimal).Value = model.aliquota_pis_percentual;
                command.Parameters.Add("@aliquota_cofins_quantidade", SqlDbType.Decimal).Value = model.aliquota_cofins_quantidade;
                command.Parameters.Add("@aliquota_cofins_percentual", SqlDbType.Decimal).Value = model.aliquota_cofins_percentual;
                command.Parameters.Add("@importada", SqlDbType.NVarChar).Value = model.importada;

                // AddWithValue with 0 types the parameter as Int. Marking it Output lets the value
                // set by SET @id be read back after execution.
                command.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                command.ExecuteNonQuery();
                // For example, if the table's identity reaches 57, the model comes back with
                // natureza_receita_sped_id = 57.
                model.natureza_receita_sped_id = Convert.ToInt32(command.Parameters["@id"].Value);

            }
         }
         catch (Exception ex)
         {
             // The error text is handed to MsgErroException.GeraMsgException, and the exception is
             // then rethrown, so the caller still has to handle it.
             MsgErroException.GeraMsgException("Metodo : NaturezaReceitaSpedDAO.InsereRegistro\n Erro :" + ex.Message);
             throw ex;
         }

         return model;
        }

         /// <summary>
         /// Overwrites every column of the row whose id equals model.natureza_receita_sped_id. The
         /// model must carry all field values, not just the changed ones. The affected-row count is
         /// ignored, so an id that does not exist updates nothing and raises no error.
         /// </summary>
         public void AtualizarRegistro(NaturezaReceitaSped model)
         {
               try{
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = " UPDATE natureza_receita_sped      SET    tipo_pis_cofins_id = @tipo_pis_cofins_id,  codigo_natureza_receita = @codigo_natureza_receita ,  nome_natureza_receita = @nome_natureza_receita ,  data_inicial = @data_inicial,  data_final = @data_final,  ncm  = @ncm,  ncm_excecao = @ncm_excecao,  unidade = @unidade ,  aliquota_pis_quantidade = @aliquota_pis_quantidade ,  aliquota_pis_percentual = @aliquota_pis_percentual ,  aliquota_cofins_quantidade = @aliquota_cofins_quantidade ,  aliquota_cofins_percentual = @aliquota_cofins_percentual ,  importada = @importada   WHERE natureza_receita_sped_id = @natureza_receita_sped_id";
                command.Parameters.Add("@tipo_pis_cofins_id", SqlDbType.Int).Value = model.tipo_pis_cofins_id;
                command.Parameters.Add("@codigo_natureza_receita", SqlDbType.NVarChar).Value = model.codigo_natureza_receita;
                command.Parameters.Add("@nome_natureza_receita", SqlDbType.NVarChar).Value = model.nome_natureza_receita;
                if (model.data_inicial != null)
                {
                    command.Parameters.Add("@data_inicial", SqlDbType.DateTime).Value = model.data_inicial;
                }
                else
                {
                    command.Parameters.Add("@data_inicial", SqlDbType.DateTime).Value = DBNull.Value;
                }
                if (model.data_final != null)
                {
                    command.Parameters.Add("@data_final", SqlDbType.DateTime).Value = model.data_final;
                }
                else
                {
                    command.Parameters.Add("@data_final", SqlDbType.DateTime).Value = DBNull.Value;
                }
                command.Parameters.Add("@ncm", SqlDbType.NVarChar).Value = model.ncm;
                command.Parameters.Add("@ncm_excecao", SqlDbType.NVarChar).Value = model.ncm_excecao;
                command.Parameters.Add("@unidade", SqlDbType.NVarChar).Value = model.unidade;
                command.Parameters.Add("@aliquota_pis_quantidade", SqlDbType.Decimal).Value = model.aliquota_pis_quantidade;
                command.Parameters.Add("@aliquota_pis_percentual", SqlDbType.Decimal).Value = model.aliquota_pis_percentual;
                command.Parameters.Add("@aliquota_cofins_quantidade", SqlDbType.Decimal).Value = model.aliquota_cofins_quantidade;
                command.Parameters.Add("@aliquota_cofins_percentual", SqlDbType.Decimal).Value = model.aliquota_cofins_percentual;
                command.Parameters.Add("@importada", SqlDbType.NVarChar).Value = model.importada;
                // Key for the WHERE clause. The id column itself is never changed.
                command.Parameters.Add("@natureza_receita_sped_id", SqlDbType.Int).Value = model.natureza_receita_sped_id;
                command.ExecuteNonQuery();
            }

               }
         catch (Exception ex)
         {
             MsgErroException.GeraMsgException("Metodo : NaturezaReceitaSpedDAO.AtualizarRegistro\n Erro :" + ex.Message);
             throw ex;
         }

         }

        /// <summary>
        /// Empty because the connection belongs to the caller and is not closed here.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Deletes by primary key. Returns true when at least one row was removed and false when no
        /// row had that id.
        /// </summary>
        public bool ExcluirRegistro(NaturezaReceitaSped model)
        {
             bool retorno = false;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "DELETE FROM natureza_receita_sped  WHERE natureza_receita_sped_id=@Id";
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = model.natureza_receita_sped_id;
                    if (command.ExecuteNonQuery() > 0)
                    {
                        retorno = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return retorno;
        }

        /// <summary>
        /// Deletes every row that belongs to the given tipo_pis_cofins_id. Returns true if any row
        /// was removed, and false when there were none.
        /// </summary>
        public bool ExcluirRegistroDados(int IdTipoPisCofins)
        {
            bool retorno = false;
           try
           {
               using (SqlCommand command = _connection.CreateCommand())
               {
                   command.CommandType = CommandType.Text;
                   command.CommandText = "DELETE FROM natureza_receita_sped  WHERE tipo_pis_cofins_id=@tipo_pis_cofins_id";
                   command.Parameters.Add("@tipo_pis_cofins_id", SqlDbType.Int).Value = IdTipoPisCofins;
                   if (command.ExecuteNonQuery() > 0)
                   {
                       retorno = true;
                   }
               }
           }
           catch (Exception ex)
           {
               throw ex;
           }
           return retorno;
        }

        public List<NaturezaReceitaSped> ListaTodosRegistros(NaturezaReceitaSped model)
        {
            return new List<NaturezaReceitaSped>();
        }

        /// <summary>
        /// Only Keys[0] is used, as the natureza_receita_sped_id. An empty Keys array throws
        /// IndexOutOfRangeException before the query runs. Returns null when no row matches.
        /// </summary>
        public NaturezaReceitaSped LocalizarRegistro(params object[] Keys)
        {
            NaturezaReceitaSped retorno = null;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = sSqlPadrao + " WHERE natureza_receita_sped_id=@Id";
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];
                    using(SqlDataReader reader = command.ExecuteReader())
                    {
                        // HasRows guards the single Read, so retorno stays null on no match and is
                        // filled from the first row otherwise.
                        if(reader.HasRows)
                        {
                            retorno = new NaturezaReceitaSped();
                            reader.Read();

                            retorno.natureza_receita_sped_id = reader.GetInt32(0);
 retorno.tipo_pis_cofins_id = reader.GetInt32(1);
 retorno.codigo_natureza_receita = reader.GetString(2);
 retorno.nome_natureza_receita = reader.GetString(3);
 // Nullable date columns are tested with IsDBNull first, because GetDateTime throws on a NULL
 // value.
 retorno.data_inicial = reader.IsDBNull(4) ? (DateTime?)null : reader.GetDateTime(4);
 retorno.data_final = reader.IsDBNull(5) ? (DateTime?)null : reader.GetDateTime(5);
 retorno.ncm = reader.GetString(6);
 retorno.ncm_excecao = reader.GetString(7);
 retorno.unidade = reader.GetString(8);
 retorno.aliquota_pis_quantidade = reader.GetInt32(9);
 retorno.aliquota_pis_percentual = reader.GetDecimal(10);
 retorno.aliquota_cofins_quantidade = reader.GetInt32(11);
 retorno.aliquota_cofins_percentual = reader.GetDecimal(12);
 retorno.importada = reader.GetString(13);

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return retorno;
        }

        /// <summary>
        /// Finds a row still in force for a code and tipo_pis_cofins_id. Only rows whose data_final
        /// is in the future or NULL qualify. The result carries just the name and the two dates,
        /// and every other property keeps its default value.
        /// </summary>
        public NaturezaReceitaSped LocalizarRegistro(string CodNaturezaReceita, int TipoPisCofins)
        {
            // There is no ORDER BY, so when several rows qualify, the one read first is whichever
            // the server returns first.
            string sql = " SELECT  nome_natureza_receita, data_inicial, data_final   FROM natureza_receita_sped(NOLOCK) " +
                         "WHERE codigo_natureza_receita = @codigo_natureza_receita " +
                         "AND tipo_pis_cofins_id = @tipo_pis_cofins_id and (data_final > getdate() or data_final is null)";
    
            NaturezaReceitaSped retorno = null;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = sql;
                    // A null code is sent as an empty string. Since = never matches NULL, this can
                    // only find rows whose code is actually empty.
                    command.Parameters.Add("@codigo_natureza_receita", SqlDbType.NVarChar).Value = CodNaturezaReceita ?? "";
                    command.Parameters.Add("@tipo_pis_cofins_id", SqlDbType.Int).Value = TipoPisCofins;
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            retorno = new NaturezaReceitaSped();
                            reader.Read();

                            retorno.nome_natureza_receita = reader.GetString(0);
                            retorno.data_inicial = reader.IsDBNull(1) ? (DateTime?)null : reader.GetDateTime(1);
                            retorno.data_final = reader.IsDBNull(2) ? (DateTime?)null : reader.GetDateTime(2);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return retorno;
        }

        /// <summary>
        /// Runs the given SQL text as-is and returns the whole result set. The DataTable takes its
        /// columns from the query.
        /// </summary>
        public System.Data.DataTable getDataTable(string sqlConsulta)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = sqlConsulta;
                try
                {
                    SqlDataAdapter da = new SqlDataAdapter(command);
                    DataTable dt = new DataTable();
                    // Fill opens the connection if it is closed and closes it again afterwards; on
                    // an open connection it leaves the state unchanged.
                    da.Fill(dt);

                    return dt;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }
          /// <summary>
          /// An iterator, so nothing is sent to the server until the caller starts enumerating. The
          /// command and reader stay open until enumeration ends or is disposed. Until then the
          /// shared connection is busy, and other commands on it can fail unless multiple active
          /// result sets are enabled.
          /// </summary>
          public IEnumerable<NaturezaReceitaSped> TodosRegistros(string cWHERE)
        {
             using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                // A null cWHERE fails this test, but concatenating null with a string yields the
                // string, so null behaves like an empty filter. Any other text is appended
                // verbatim and must start with a clause keyword such as WHERE.
                if (cWHERE == "")
                { command.CommandText = sSqlPadrao; }
                else 
                { command.CommandText = sSqlPadrao + cWHERE; }
                
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Only the first seven columns are mapped. The NCM exception, unit, rates
                        // and imported flag keep their default values in objects from this method.
                        NaturezaReceitaSped tmpObj = new NaturezaReceitaSped
                        {
                            natureza_receita_sped_id = reader.GetInt32(0),
                            tipo_pis_cofins_id = reader.GetInt32(1),
                            codigo_natureza_receita = reader.GetString(2),
                            nome_natureza_receita = reader.GetString(3),
                            data_inicial = reader.IsDBNull(4) ? (DateTime?)null : reader.GetDateTime(4),
                            data_final = reader.IsDBNull(5) ? (DateTime?)null : reader.GetDateTime(5),
                            ncm = reader.GetString(6)
                        };
                        yield return tmpObj;
                    }
                }
            }
          
        }
    }
}
