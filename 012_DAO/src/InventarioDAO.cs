/*
 * Reads and writes inventory headers in the inventario table and their product lines in the
 * inventario_produto table, all through one SqlConnection supplied by the caller. No method here
 * opens or closes that connection, so it must already be open. Each method creates its own
 * SqlCommand on the connection, binds typed parameters and runs it. The insert methods write the
 * new identity back into the model they return. The lookups fill only id, date and name, and two
 * aggregate queries return an inventory's total value and its number of distinct products. Every
 * catch rethrows, and the insert and update paths first pass a message to
 * MsgErroException.GeraMsgException.
 */
using POJOS;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace DAO
{
    /// <summary>
    /// Implements IDao for Inventario and also offers extra methods for product lines and totals.
    /// Dispose does nothing, so the connection stays with whoever created it.
    /// </summary>
    public class InventarioDAO : IDao<POJOS.Inventario>, IDisposable
    {
        /// <summary>
        /// Shared by every method; each command is created on it and disposed by its using block,
        /// but the connection itself is never closed here.
        /// </summary>
        SqlConnection _connection;
        private string sSqlPadrao = "SELECT inventario_id         " +
                                    ",data_inventario         " +
                                    ",nome_inventario          " +
                                    ",data_cadastro         " +
                                    ",data_ultima_alteracao " +
                                    ",usuario_cadastro_id " +
                                    ",usuario_alteracao_id " +
                                    ", empresa_id "+
                            "FROM inventario (NOLOCK) ";

        /// <summary>
        /// The reference is stored without a check; a null connection only fails with a
        /// NullReferenceException at the first CreateCommand call.
        /// </summary>
        public InventarioDAO(SqlConnection connection)
        {
            _connection = connection;            
        }
        /// <summary>
        /// Inserts only date, name, creating user and company, leaving the other columns to the
        /// table. Returns the same instance with inventario_id filled in.
        /// </summary>
        public Inventario InserirRegistro(Inventario model)
        {
             try
             {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                        cmd.CommandType = CommandType.Text;

                        // Both statements run in one batch. SCOPE_IDENTITY gives the identity
                        // created in this scope, so an insert made by a trigger into another table
                        // does not change the id that is read back.
                        cmd.CommandText = "INSERT INTO inventario(data_inventario,nome_inventario,usuario_cadastro_id, empresa_id ) " +
                        " VALUES(@data_inventario,@nome_inventario,@usuario_cadastro_id, @empresa_id); SET @id = SCOPE_IDENTITY()";
                        cmd.Parameters.Add("@empresa_id", SqlDbType.Int).Value = model.empresa_id;
                        cmd.Parameters.Add("@data_inventario", SqlDbType.DateTime).Value = model.data_inventario;
                        cmd.Parameters.Add("@nome_inventario", SqlDbType.NVarChar).Value = model.nome_inventario;
                        cmd.Parameters.Add("@usuario_cadastro_id", SqlDbType.Int).Value = model.usuario_cadastro_id;
                        // AddWithValue with 0 makes an int parameter. Output direction means
                        // ExecuteNonQuery overwrites it with the value set by the batch.
                        cmd.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                        cmd.ExecuteNonQuery();

                        //Guarda o ultimo numero de ID inserido na tabela com base na coluna ID
                        model.inventario_id = Convert.ToInt32(cmd.Parameters["@id"].Value);

                }
             }
             catch (Exception e)
             {
                 // Records the message, then rethrows the same exception object to the caller.
                 MsgErroException.GeraMsgException("Metodo : InventarioDAO.InsereRegistro\n Erro :" + e.Message);
                 throw e;
             }

            return model;
        }

        /// <summary>
        /// Updates date, name and change audit fields by inventario_id; company and creation fields
        /// are left untouched. The affected row count is ignored, so an unknown id changes nothing
        /// and raises no error.
        /// </summary>
        public void AtualizarRegistro(Inventario model)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = " UPDATE inventario "+
                                      "  SET data_inventario = @data_inventario, " +
                                      "      nome_inventario = @nome_inventario, " +
                                      "      data_ultima_alteracao=@data_ultima_alteracao, " +
                                      "      usuario_alteracao_id=@usuario_alteracao_id " +
                                      "  WHERE inventario_id = @inventario_id";

                    cmd.Parameters.Add("@data_inventario", SqlDbType.DateTime).Value = model.data_inventario;
                    cmd.Parameters.Add("@nome_inventario", SqlDbType.NVarChar).Value = model.nome_inventario;
                    // The change timestamp and user come from the model rather than from the
                    // server, so the caller must set them before calling.
                    cmd.Parameters.Add("@data_ultima_alteracao", SqlDbType.DateTime).Value = model.data_ultima_alteracao;
                    cmd.Parameters.Add("@usuario_alteracao_id", SqlDbType.Int).Value = model.usuario_alteracao_id;
                    cmd.Parameters.Add("@inventario_id", SqlDbType.Int).Value = model.inventario_id;

                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception e)
            {
                MsgErroException.GeraMsgException("Metodo : InventarioDAO.AtualizarRegistro\n Erro :" + e.Message);
                throw e;
            }
        }

        /// <summary>
        /// Same pattern as InserirRegistro, for one product line: it stores the line and sets
        /// inventario_produto_id from SCOPE_IDENTITY.
        /// </summary>
        public InventarioProduto InserirInventarioProduto(InventarioProduto model)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;

                    cmd.CommandText = "INSERT INTO inventario_produto(inventario_id,produto_id,preco_custo, quantidade, usuario_cadastro_id ) " +
                    " VALUES(@inventario_id,@produto_id,@preco_custo,@quantidade,@usuario_cadastro_id); SET @id = SCOPE_IDENTITY()";
                    cmd.Parameters.Add("@inventario_id", SqlDbType.Int).Value = model.inventario_id;
                    cmd.Parameters.Add("@produto_id", SqlDbType.Int).Value = model.produto_id;
                    cmd.Parameters.Add("@preco_custo", SqlDbType.Decimal).Value = model.preco_custo; 
                    cmd.Parameters.Add("@quantidade", SqlDbType.Decimal).Value = model.quantidade;
                    cmd.Parameters.Add("@usuario_cadastro_id", SqlDbType.Int).Value = model.usuario_cadastro_id;
                    cmd.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                    cmd.ExecuteNonQuery();

                    //Guarda o ultimo numero de ID inserido na tabela com base na coluna ID
                    model.inventario_produto_id = Convert.ToInt32(cmd.Parameters["@id"].Value);
                }
            }
            catch (Exception e)
            {
                MsgErroException.GeraMsgException("Metodo : BalancoProdutoDAO.InsereRegistro\n Erro :" + e.Message);
                throw e;
            }

            return model;
        }

        /// <summary>
        /// Updates a line by its own id. Because inventario_id is in the SET list, this can move a
        /// line to another inventory; produto_id is never changed.
        /// </summary>
        public void AtualizarInventarioProduto(InventarioProduto model)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = " UPDATE inventario_produto " +
                                      "  SET inventario_id = @inventario_id, " +
                                      "      preco_custo = @preco_custo, " +
                                      "      quantidade  = @quantidade " +
                                      "  WHERE inventario_produto_id = @inventario_produto_id";

                    
                    
                    cmd.Parameters.Add("@inventario_id", SqlDbType.Int).Value = model.inventario_id;
                    cmd.Parameters.Add("@preco_custo", SqlDbType.Decimal).Value = model.preco_custo;
                    cmd.Parameters.Add("@quantidade", SqlDbType.Decimal).Value = model.quantidade;
                    cmd.Parameters.Add("@inventario_produto_id", SqlDbType.Int).Value = model.inventario_produto_id;
                    cmd.ExecuteNonQuery();


                }
            }
            catch (Exception e)
            {
                MsgErroException.GeraMsgException("Metodo : InventarioDAO.AtualizarRegistro\n Erro :" + e.Message);
                throw e;
            }
        }


        /// <summary>
        /// Empty: there are no resources of its own to release, and the shared connection is not
        /// closed.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Returns true when at least one row was deleted and false when no row matched. It issues
        /// no delete on inventario_produto, so handling of existing lines is left to the database.
        /// </summary>
        public bool ExcluirRegistro(Inventario model)
        {
            bool retorno = false;

            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "DELETE FROM inventario WHERE inventario_id=@inventario_id";
                    cmd.Parameters.Add("@inventario_id", SqlDbType.Int).Value = model.inventario_id;

                    if (cmd.ExecuteNonQuery() > 0)
                    {
                        retorno = true;
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }

            return retorno;
        }
        /// <summary>
        /// Deletes by the inventory and product pair rather than by line id, so every line of that
        /// product in that inventory is removed. Returns true if any row went.
        /// </summary>
        public bool ExcluirRegistroProduto(int idInventario, int idProduto)
        {
            bool retorno = false;

            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "DELETE FROM inventario_produto WHERE inventario_id=@inventario_id AND produto_id=@produto_id";
                    cmd.Parameters.Add("@inventario_id", SqlDbType.Int).Value = idInventario;
                    cmd.Parameters.Add("@produto_id", SqlDbType.Int).Value = idProduto;

                    if (cmd.ExecuteNonQuery() > 0)
                    {
                        retorno = true;
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }

            return retorno;
        }
        public List<Inventario> ListaTodosRegistros(Inventario model)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Keys[0] is taken as the inventario_id; an empty Keys array throws
        /// IndexOutOfRangeException. Returns null when no row matches.
        /// </summary>
        public Inventario LocalizarRegistro(params object[] Keys)
        {
            Inventario model = null;

            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = sSqlPadrao + " WHERE inventario_id=@inventario_id";
                    // The key is passed as an object and converted to int when the command runs,
                    // so a non-numeric key fails at execution.
                    cmd.Parameters.Add("@inventario_id", SqlDbType.Int).Value = Keys[0];



                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        // inventario_id is matched exactly, so only the first row is read. Only
                        // id, date and name are copied; the audit and company fields keep their
                        // defaults.
                        if (reader.HasRows)
                        {
                            model = new Inventario();

                            reader.Read();
                            
                            model.inventario_id = reader.GetInt32(0); 
                            model.data_inventario = reader.IsDBNull(1) ? new DateTime?() : reader.GetDateTime(1);
                            // The date is guarded against NULL but the name is not, so a NULL name
                            // makes GetString throw.
                            model.nome_inventario = reader.GetString(2);                                  
                        }
                    }
                }
            }

            catch (Exception e)
            {
                throw e;
            }


            return model;
        }

        /// <summary>
        /// Runs the given SQL text as-is and loads the whole result into a new DataTable through
        /// SqlDataAdapter.Fill.
        /// </summary>
        public System.Data.DataTable getDataTable(string sqlConsulta)
        {
            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = sqlConsulta;

                try
                {

                    SqlDataAdapter sda = new SqlDataAdapter(cmd);
                    DataTable data = new DataTable();

                    sda.Fill(data);
                    return data;
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
        }

        /// <summary>
        /// This is an iterator, so the query only runs when enumeration starts. The reader and
        /// command stay open until enumeration finishes or the enumerator is disposed. Unless the
        /// connection enables multiple active result sets, running another command on it during
        /// that time fails.
        /// </summary>
        public IEnumerable<Inventario> TodosRegistros( string cWHERE )
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;

                // cWHERE is appended verbatim, so it must carry its own keyword, as in "WHERE
                // data_inventario > ...". An empty string returns all rows. Null also lands in the
                // else branch, and concatenating null gives the same base query.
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
                        yield return new Inventario
                        {
                            inventario_id = reader.GetInt32(0)
                            , data_inventario = reader.IsDBNull(1) ? new DateTime?() : reader.GetDateTime(1)
                            , nome_inventario = reader.GetString(2)
                        };
                    }
                }

                
            }
        }

        /// <summary>
        /// Sums quantity times cost over the inventory's lines. For example, 2 × 10.50 plus 3 ×
        /// 4.00 gives 33.00. With no lines, SUM returns one NULL row, which is mapped to 0.
        /// </summary>
        public decimal TotalInventario(int IdInventario)
        {
            decimal totalInventario = 0;            
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = " SELECT SUM(QUANTIDADE*PRECO_CUSTO) AS TOTAL from inventario_produto WHERE inventario_id=@Id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = IdInventario;                    
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            reader.Read();
                            totalInventario = reader.IsDBNull(0) ? 0 : reader.GetDecimal(0);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return totalInventario;
        }

        /// <summary>
        /// Counts distinct products rather than lines: the query groups by produto_id and the loop
        /// counts the groups, ignoring the COUNT(*) value. For example, lines for products 7, 7 and
        /// 9 produce two groups, so the result is 2.
        /// </summary>
        public int TotalItens(int IdInventario)
        {
            int qtdItens = 0;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = " SELECT COUNT(*) AS TOTAL, produto_id from inventario_produto WHERE inventario_id=@Id GROUP BY produto_id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = IdInventario;
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            while(reader.Read())                            
                                qtdItens++;                                                        
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return qtdItens;
        }
    }
}
