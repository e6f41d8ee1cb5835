using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using POJOS;
namespace DAO
{
    public class FamiliaPrecoProdutoDAO  : IDao<FamiliaPrecoProduto>, IDisposable
    {
        private SqlConnection _connection;
        /// <summary>
        /// Ordinals: 0 link id, 1 familia_preco_id, 2 produto_id, 3 nome_produto, 4 ean_principal.
        /// The INNER JOIN drops links whose produto_id has no produto row, so such links never come
        /// back from reads. Filters may use the aliases fp and p.
        /// </summary>
        string sSqlPadrao = " SELECT fp.familia_preco_produto_id , " +
                                                    " fp.familia_preco_id , " +
                                                    " fp.produto_id , " +
                                                    " p.nome_produto , " +
                                                    " p.ean_principal " +
                                                    "   FROM familia_preco_produto fp (NOLOCK) " +
                                                    "   INNER JOIN produto p (NOLOCK) ON (p.produto_id = fp.produto_id) ";
        public FamiliaPrecoProdutoDAO(SqlConnection connection)
        {
            _connection = connection;
        }
        /// <summary>
        /// Writes only the two foreign keys. NomeProduto and EanPrincipal on the model are neither
        /// saved nor refreshed by the insert.
        /// </summary>
        public FamiliaPrecoProduto InserirRegistro(FamiliaPrecoProduto model)
        {
            try
            {
                using (SqlCommand cm = _connection.CreateCommand())
                {
                    cm.CommandType = CommandType.Text;
                    cm.CommandText = "INSERT INTO familia_preco_produto" +
                        "(familia_preco_id,produto_id) " +
                        " VALUES" +
                        "(@familia_preco_id,@produto_id" +
                        ") SET @id = SCOPE_IDENTITY()";

                    cm.Parameters.Add("@familia_preco_id", SqlDbType.Int).Value = model.familia_preco_id;                   
                    cm.Parameters.Add("@produto_id", SqlDbType.Int).Value = model.produto_id;                   
                    cm.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                    cm.ExecuteNonQuery();
                    // SCOPE_IDENTITY in the same batch gives the key this insert created, and it
                    // is copied onto the returned model.
                    model.familia_preco_produto_id = Convert.ToInt32(cm.Parameters["@id"].Value);
                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : FamiliaPrecoProdutoDAO.InsereRegistro\n Erro :" + ex.Message);
                throw ex;
            }
            return model;
        }
        
        /// <summary>
        /// Moves the link with matching familia_preco_produto_id to the model's family and product.
        /// The joined name and EAN are not touched here, and an unmatched id changes nothing.
        /// </summary>
        public void AtualizarRegistro(FamiliaPrecoProduto model)
        {
            try
            {
                using (SqlCommand cm = _connection.CreateCommand())
                {
                    cm.CommandType = CommandType.Text;
                    cm.CommandText = " UPDATE familia_preco_produto " +
                                                     "  SET familia_preco_id = @familia_preco_id ," +
                                                     "         produto_id = @produto_id" +                                                    
                                                     "  WHERE familia_preco_produto_id = @familia_preco_produto_id";
                    cm.Parameters.Add("@familia_preco_id", SqlDbType.Int).Value = model.familia_preco_id;                    
                    cm.Parameters.Add("@produto_id", SqlDbType.Int).Value = model.produto_id;                    
                    cm.Parameters.Add("@familia_preco_produto_id", SqlDbType.Int).Value = model.familia_preco_produto_id;                    
                    cm.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : FamiliaPrecoProdutoDAO.InsereRegistro\n Erro :" + ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Dispose does nothing, so the connection stays open and remains the caller's to close.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Returns true only when a link with that id existed and was removed.
        /// </summary>
        public bool ExcluirRegistro(FamiliaPrecoProduto model)
        {
            bool bRetorno = false;
            try
            {
                using (SqlCommand cm = _connection.CreateCommand())
                {
                    cm.CommandType = CommandType.Text;
                    cm.CommandText = "DELETE FROM familia_preco_produto" +
                                     " WHERE familia_preco_produto_id=@Id";
                    cm.Parameters.Add("@Id", SqlDbType.Int).Value = model.familia_preco_produto_id;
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
        public List<FamiliaPrecoProduto> ListaTodosRegistros(FamiliaPrecoProduto model)
        {
            return new List<FamiliaPrecoProduto>(TodosRegistros(""));
        }

        /// <summary>
        /// Keys[0] is the link id, and an empty array throws IndexOutOfRangeException. Only the
        /// first row is mapped, and null means no link matched or its product is missing.
        /// </summary>
        public FamiliaPrecoProduto LocalizarRegistro(params object[] Keys)
        {
            FamiliaPrecoProduto model = null;
            try
            {
                using (SqlCommand cm = _connection.CreateCommand())
                {
                    cm.CommandType = CommandType.Text;
                    cm.CommandText = sSqlPadrao + " WHERE familia_preco_produto_id=@Id";
                    cm.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];
                    using (SqlDataReader dr = cm.ExecuteReader())
                    {
                        if (dr.HasRows)
                        {
                            model = new FamiliaPrecoProduto();
                            dr.Read();
                            model.familia_preco_produto_id = dr.GetInt32(0);                            
                            model.familia_preco_id = dr.GetInt32(1);                            
                            model.produto_id = dr.GetInt32(2);                            
                            // The product name and EAN come from the join. A NULL in either column
                            // makes GetString throw during mapping.
                            model.NomeProduto = dr.GetString(3);                            
                            model.EanPrincipal = dr.GetString(4);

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
        /// Executes the caller's SQL verbatim into a DataTable. Fill opens a closed connection and
        /// closes it again.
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
        /// Deferred until enumeration starts. cWHERE is appended after the join, for example "WHERE
        /// fp.familia_preco_id = 3", which lists the products of family 3. A null cWHERE yields the
        /// unfiltered query.
        /// </summary>
        public IEnumerable<FamiliaPrecoProduto> TodosRegistros(String cWHERE)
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
                        // Each row becomes a new object using the same five ordinals as
                        // LocalizarRegistro.
                        yield return new FamiliaPrecoProduto
                        {
                            familia_preco_produto_id = reader.GetInt32(0),                          
                            familia_preco_id = reader.GetInt32(1),
                            produto_id = reader.GetInt32(2),
                            NomeProduto = reader.GetString(3),
                            EanPrincipal = reader.GetString(4)
                        };
                    }
                }
            }
        }
    }  
   }
