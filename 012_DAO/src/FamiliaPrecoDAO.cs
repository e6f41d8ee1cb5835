using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using POJOS;
namespace DAO
{
    public class FamiliaPrecoDAO  : IDao<FamiliaPreco>, IDisposable
    {
        private SqlConnection _connection;
        /// <summary>
        /// Ordinal 0 is the id and ordinal 1 is the name. The trailing space lets a filter such as
        /// "WHERE familia_preco_id &gt; 10" be appended directly. NOLOCK lets reads see rows from
        /// transactions that have not committed.
        /// </summary>
        string sSqlPadrao = " SELECT familia_preco_id , " +
                                                  "      nome_familia_preco  " +
                                                  "   FROM familia_preco (NOLOCK) ";
        public FamiliaPrecoDAO(SqlConnection connection)
        {
            _connection = connection;
        }
        /// <summary>
        /// The insert and SCOPE_IDENTITY run in one batch. The returned object is the same model
        /// instance with familia_preco_id set.
        /// </summary>
        public  FamiliaPreco InserirRegistro(FamiliaPreco model)
        {
            try
            {
                using (SqlCommand cm = _connection.CreateCommand())
                {
                    cm.CommandType = CommandType.Text;
                    cm.CommandText = "INSERT INTO familia_preco" +
                        "(nome_familia_preco) " +
                        " VALUES" +
                        "(" +
                        "@nome_familia_preco" +
                        ") SET @id = SCOPE_IDENTITY()";

                    cm.Parameters.Add("@nome_familia_preco", SqlDbType.NVarChar).Value = model.nome_familia_preco;                                        
                    cm.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                    cm.ExecuteNonQuery();
                    model.familia_preco_id = Convert.ToInt32(cm.Parameters["@id"].Value);
                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : FamiliaPrecoDAO.InsereRegistro\n Erro :" + ex.Message);
                throw ex;
            }
            return model;
        }
        
        /// <summary>
        /// Renames the family whose familia_preco_id matches. No row matching leaves the table
        /// unchanged with no error.
        /// </summary>
        public void AtualizarRegistro(FamiliaPreco model)
        {
            try
            {
                using (SqlCommand cm = _connection.CreateCommand())
                {
                    cm.CommandType = CommandType.Text;
                    cm.CommandText = " UPDATE familia_preco " +
                                                     "  SET nome_familia_preco = @nome_familia_preco " +                                                    
                                                     "  WHERE familia_preco_id = @familia_preco_id";
                    cm.Parameters.Add("@nome_familia_preco", SqlDbType.NVarChar).Value = model.nome_familia_preco;                    
                    cm.Parameters.Add("@familia_preco_id", SqlDbType.Int).Value = model.familia_preco_id;                    
                    cm.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : FamiliaPrecoDAO.AtualizarRegistro\n Erro :" + ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Dispose releases nothing, so the connection given to the constructor stays open and the
        /// caller remains responsible for closing it.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Returns true only when a row with that id was actually deleted.
        /// </summary>
        public bool ExcluirRegistro(FamiliaPreco model)
        {
            bool bRetorno = false;
            try
            {
                using (SqlCommand cm = _connection.CreateCommand())
                {
                    cm.CommandType = CommandType.Text;
                    cm.CommandText = "DELETE FROM familia_preco" +
                                     " WHERE familia_preco_id=@Id";
                    cm.Parameters.Add("@Id", SqlDbType.Int).Value = model.familia_preco_id;
                    if (cm.ExecuteNonQuery() > 0)
                    {
                        bRetorno = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return bRetorno;
        }
        public List<FamiliaPreco> ListaTodosRegistros(FamiliaPreco model)
        {
            return new List<FamiliaPreco>(TodosRegistros(""));
        }

        /// <summary>
        /// Uses only Keys[0] as the id and throws on an empty array. It maps the first matching
        /// row, or returns null when nothing matches.
        /// </summary>
        public FamiliaPreco LocalizarRegistro(params object[] Keys)
        {
            FamiliaPreco model = null;
            try
            {
                using (SqlCommand cm = _connection.CreateCommand())
                {
                    cm.CommandType = CommandType.Text;
                    cm.CommandText = sSqlPadrao + " WHERE familia_preco_id=@Id";
                    cm.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];
                    using (SqlDataReader dr = cm.ExecuteReader())
                    {
                        if (dr.HasRows)
                        {
                            model = new FamiliaPreco();
                            dr.Read();
                            model.familia_preco_id = dr.GetInt32(0);                            
                            // GetString fails on a NULL name, so this mapping requires a non-null
                            // nome_familia_preco.
                            model.nome_familia_preco = dr.GetString(1);

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return model;
        }
        /// <summary>
        /// Runs arbitrary SQL text into a DataTable. Fill opens the connection if it is closed and
        /// restores the state it found.
        /// </summary>
        public DataTable getDataTable(String sqlConsulta)
        {
            using (SqlCommand cm = _connection.CreateCommand())
            {
                cm.CommandType = CommandType.Text;
                cm.CommandText = sqlConsulta;
                try
                {
                    SqlDataAdapter da = new SqlDataAdapter(cm);
                    DataTable dtb = new DataTable();
                    da.Fill(dtb);
                    return dtb;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }
        /// <summary>
        /// Deferred: the query runs when enumeration starts, and the reader stays open on the
        /// shared connection until enumeration finishes. A null cWHERE concatenates to the
        /// unfiltered query, the same as "".
        /// </summary>
        public IEnumerable<FamiliaPreco> TodosRegistros(String cWHERE)
        {
            using (SqlCommand command = _connection.CreateCommand())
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
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new FamiliaPreco
                        {
                            familia_preco_id = reader.GetInt32(0),                          
                            nome_familia_preco = reader.GetString(1)
                        };
                    }
                }
            }
        }
    }
   }
