/*
 * Stores and queries the items counted in a stock balance, kept in balanco_produto, over a
 * SqlConnection supplied and owned by the caller. Besides insert, update, delete and lookup by id,
 * it computes a balance's total value and its number of distinct products. It also lists summed
 * quantities per product with EAN and name, and lists the expected stock from balanco_estoque for
 * products that were counted. Lookups and listings share one SELECT text read by column position,
 * the listings are lazy iterators, and getDataTable runs whatever SQL text the caller passes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using POJOS;

namespace DAO
{
    /// <summary>
    /// Classe que implementa os métodos de acesso para a classe BalancoProduto
    /// </summary>
    public class BalancoProdutoDAO : IDao<BalancoProduto>, IDisposable
    {

        /// <summary>
        /// Set once in the constructor, and every command is created from it. No method here opens
        /// or closes it, except that DataAdapter.Fill in getDataTable opens it and closes it again
        /// when it was found closed.
        /// </summary>
        private SqlConnection _connection;

        /// <summary>
        /// String de SELECT padrão
        /// </summary>
        private string sSqlPadrao = @"SELECT balanco_produto_id
         ,produto_id
         ,preco_custo
         ,quantidade
         ,usuario_alteracao_id
     FROM balanco_produto (NOLOCK) ";

        public BalancoProdutoDAO(SqlConnection connection)
        {
            this._connection = connection;
        }

        /// <summary>
        /// Método que insere o registro passado como parâmetro no Banco de Dados
        /// </summary>
        /// <param name="model">BalancoProduto model</param>
        /// <returns>Registro inserido com o id gerado</returns>
        public BalancoProduto InserirRegistro(BalancoProduto model)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // usuario_cadastro_id is written here but never read back by the shared
                    // SELECT. The new identity arrives through @id from SCOPE_IDENTITY in the same
                    // batch.
                    cmd.CommandText = "INSERT INTO balanco_produto" +
                        "(balanco_id" +
                        ",produto_id" +
                        ",preco_custo" +
                        ", quantidade " +
                        ", usuario_cadastro_id ) " +
                        " VALUES" +
                        "(@balanco_id" +
                        ",@produto_id" +
                        ",@preco_custo" +
                        ",@quantidade" +
                        ",@usuario_cadastro_id); SET @id = SCOPE_IDENTITY()";
                  
                    cmd.Parameters.Add("@balanco_id", SqlDbType.Int).Value = model.balanco_id;
                    cmd.Parameters.Add("@produto_id", SqlDbType.Int).Value = model.produto_id;
                    cmd.Parameters.Add("@preco_custo", SqlDbType.Decimal).Value = model.preco_custo;
                    cmd.Parameters.Add("@quantidade", SqlDbType.Decimal).Value = model.quantidade;
                    cmd.Parameters.Add("@usuario_cadastro_id", SqlDbType.Int).Value = model.usuario_cadastro_id;
                 

                    cmd.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;

                    cmd.ExecuteNonQuery();

                    // Copied into the same model object that is returned, so the caller's
                    // reference also holds the new id.
                    model.balanco_produto_id = Convert.ToInt32(cmd.Parameters["@id"].Value);


                }
            }
            catch (Exception error)
            {
                // Reported through MsgErroException.GeraMsgException and rethrown, so a failed
                // insert never returns the model.
                MsgErroException.GeraMsgException("Metodo : BalancoProdutoDAO.InsereRegistro\n Erro :" + error.Message);
                throw error;
            }

            return model;
        }

        /// <summary>
        /// Método que atuliza o registro passado como parâmetro no Banco de Dados
        /// </summary>
        /// <param name="model">BalancoProduto model</param>
        /// <returns></returns>
        public void AtualizarRegistro(BalancoProduto model)
        {

            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // produto_id and the user columns are not in the SET list, so this method
                    // cannot change which product a row belongs to. The affected-row count is not
                    // checked, so an unknown balanco_produto_id returns normally with nothing
                    // changed.
                    cmd.CommandText = " UPDATE balanco_produto " +
                     "     SET balanco_id = @balanco_id, " +
                    "          preco_custo = @preco_custo, " +
                     "          quantidade  = @quantidade " +
                     "   WHERE balanco_produto_id = @balanco_produto_id";

                    cmd.Parameters.Add("@balanco_id", SqlDbType.Int).Value = model.balanco_id;
                    cmd.Parameters.Add("@preco_custo", SqlDbType.Decimal).Value = model.preco_custo;
                    cmd.Parameters.Add("@quantidade", SqlDbType.Decimal).Value = model.quantidade;
                    cmd.Parameters.Add("@balanco_produto_id", SqlDbType.Int).Value = model.balanco_produto_id;

                    cmd.ExecuteNonQuery();


                }
            }
            catch (Exception error)
            {
                MsgErroException.GeraMsgException("Metodo : BalancoProdutoDAO.AtualizarRegistro\n Erro :" + error.Message);
                throw error;
            }
        }

        /// <summary>
        /// Empty; disposing the DAO leaves the caller's connection untouched.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Método que exclui o registro
        /// </summary>
        /// <param name="model">BalancoProduto model</param>
        /// <returns></returns>
        public bool ExcluirRegistro(BalancoProduto model)
        {
            // True only when the DELETE affects at least one row; an id with no row gives false.
            bool tFoiExcluido = false;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "DELETE FROM balanco_produto WHERE balanco_produto_id=@Id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = model.balanco_produto_id;

                    if (cmd.ExecuteNonQuery() > 0)
                    {
                        tFoiExcluido = true;
                    }
                }
            }
            catch (Exception error)
            {
                throw error;
            }

            return tFoiExcluido;
        }


        public List<BalancoProduto> ListaTodosRegistros(BalancoProduto model)
        {
            return new List<BalancoProduto>();
        }


        /// <summary>
        /// Keys[0] is taken as balanco_produto_id and any further keys are ignored. When no row
        /// matches, null is returned. An empty array fails at Keys[0], and the failure is rethrown.
        /// </summary>
        public BalancoProduto LocalizarRegistro(params Object[] Keys)
        {
            BalancoProduto model = null;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = sSqlPadrao + " WHERE balanco_produto_id=@Id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];

                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            model = new BalancoProduto();
                            reader.Read();

                            model.balanco_produto_id = reader.GetInt32(0);
                            model.produto_id = reader.GetInt32(1);
                            model.preco_custo = !reader.IsDBNull(2) ? reader.GetDecimal(2) : 0;
                            model.quantidade = !reader.IsDBNull(3) ? reader.GetDecimal(3) : 0;
                            

                        }

                    }
                }
            }
            catch (Exception error)
            {
                throw error;
            }
            return model;
        }

        /// <summary> 
        /// Método que soma o valor total do balanço
        /// </summary>
        /// <param name="idBalanco"> Numero do balanco</param>
        /// <returns></returns>
        public decimal TotalBalanco(int idBalanco)
        {
            decimal total = 0;

            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;

                    // SUM over no rows still returns one row whose value is NULL, and the IsDBNull
                    // check turns that into 0. With rows of 2 at 5.00 and 3 at 1.50, the total is
                    // 10.00 + 4.50 = 14.50. A row where either factor is NULL adds nothing to the
                    // sum.
                    cmd.CommandText = " SELECT SUM(QUANTIDADE*PRECO_CUSTO) AS TOTAL from balanco_produto WHERE balanco_id=@Id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = idBalanco;

                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            reader.Read();

                            total = !reader.IsDBNull(0) ? reader.GetDecimal(0) : 0;


                        }

                    }
                }
            }
            catch (Exception error)
            {
                throw error;
            }

            return total;
        }

        /// <summary>
        /// Método que soma o total de itens da tabela balanco_produto
        /// </summary>
        /// <param name="idBalanco"> Numero do balanco</param>
        /// <returns></returns>
        public int TotalItens(int idBalanco)
        {
            int totalItens = 0;

            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;

                    // Grouping by produto_id yields one row per distinct product, and the loop
                    // counts those rows; the COUNT(*) values are never read. Rows for products 4,
                    // 4 and 9 form two groups, so the result is 2. No rows for the balance gives
                    // 0.
                    cmd.CommandText = " SELECT COUNT(*) AS TOTAL, produto_id from balanco_produto WHERE balanco_id=@Id" +
                                       " GROUP BY produto_id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = idBalanco;

                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            while (reader.Read())
                            {
                                totalItens = totalItens + 1;
                            }


                        }

                    }
                }
            }
            catch (Exception error)
            {
                throw error;
            }

            return totalItens;
        }

        /// <summary>
        /// Retorna um DataTable com o resultado da consulta passada como parâmetro
        /// </summary>
        /// <param name="sqlConsulta">Consulta SQL a executar</param>
        /// <returns>DataTable com o resultado da consulta</returns>
        public System.Data.DataTable getDataTable(string sqlConsulta)
        {


            // The text runs exactly as given with no parameters, so any values must already be
            // inside it.
            using (SqlCommand cmd = _connection.CreateCommand())
            {

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = sqlConsulta;

                //Executa o SQL
                try
                {
                    SqlDataAdapter adpt = new SqlDataAdapter(cmd);
                    DataTable dt = new DataTable();
                    // Fill opens the connection if it is closed and closes it again afterwards; a
                    // connection that was already open stays open. The command is disposed when
                    // the using block ends, after the table has been filled.
                    adpt.Fill(dt);
                    return dt;
                }
                catch (Exception error)
                {
                    throw error;
                }
            }
        }

        /// <summary>
        /// Método que retorna os todos os registros de acordo com a cláusula WHERE
        /// </summary>
        /// <param name="cWHERE">string com a clausula WHERE</param>
        /// <returns></returns>
        public IEnumerable<BalancoProduto> TodosRegistros(String cWHERE)
        {
            // Lazy like the other listings: the query runs on first enumeration, and the reader
            // keeps the shared connection busy until enumeration ends. cWHERE is appended verbatim
            // after the table hint and must carry its own WHERE keyword. An empty string or null
            // runs the bare SELECT.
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
                        yield return new BalancoProduto
                        {
                             balanco_produto_id = reader.GetInt32(0),
                             produto_id = reader.GetInt32(1),
                             preco_custo = !reader.IsDBNull(2) ? reader.GetDecimal(2) : 0,
                             quantidade = !reader.IsDBNull(3) ? reader.GetDecimal(3) : 0
                            
                        };
                    }
                }
            }


        }

        public IEnumerable<BalancoProduto> EstoqueAtual(int Id)
        {
            // Quantities are summed per product, so several counted rows for one product become
            // one line: counts of 2 and 3 for the same product return 5. EAN and name are in the
            // GROUP BY so they can be selected alongside the sum. Both are read with GetString and
            // no NULL check.
            string cSQL = " SELECT  BP.produto_id , P.ean_principal , P.nome_produto ,  SUM(BP.quantidade) AS quantidade " +
                              "FROM balanco_produto  BP (NOLOCK) " +
                             "INNER JOIN produto P (NOLOCK) " +
                                " ON (P.produto_id = BP.produto_id) " +
                             " WHERE BP.balanco_id = @Id" +
                             " GROUP BY BP.produto_id , P.ean_principal , P.nome_produto  ";

            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = cSQL;
                command.Parameters.Add("@Id", SqlDbType.Int).Value = Id;
                using (SqlDataReader reader = command.ExecuteReader())
                {

                    while (reader.Read())
                    {
                        yield return new BalancoProduto
                        {

                            produto_id = reader.GetInt32(0),
                            Ean = reader.GetString(1),
                            NomeProduto = reader.GetString(2),
                            quantidade = !reader.IsDBNull(3) ? reader.GetDecimal(3) : 0

                        };
                    }
                }
            }


        }

        public IEnumerable<BalancoProduto> GeraCritica(int Id)
        {
            // Returns the expected stock recorded in balanco_estoque for this balance, ordered by
            // product name. Only products that have a balanco_produto row with quantity above zero
            // are included. The quantity returned is BE.quantidade, the stock figure, not the
            // counted one. DISTINCT removes the repeats the join produces when a product has
            // several qualifying balanco_produto rows; two counted rows for one product would
            // otherwise yield the same line twice.
            string cSQL = 
                            " SELECT  DISTINCT BE.produto_id , P.ean_principal , P.nome_produto ,  BE.quantidade AS quantidade " +
                          "FROM balanco_estoque  BE (NOLOCK) " +
                          "INNER JOIN balanco_produto BP (NOLOCK) " +
                          "ON (BE.produto_id = BP.produto_id and " +
                                " BE.balanco_id = @Id) " +
                          "INNER JOIN produto P (NOLOCK) " +
                            " ON (P.produto_id = BP.produto_id) " +
                          " WHERE BP.quantidade > 0 and BE.balanco_id = @Id" +
                          " order by P.nome_produto  ";

            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = cSQL;
                command.Parameters.Add("@Id", SqlDbType.Int).Value = Id;
                using (SqlDataReader reader = command.ExecuteReader())
                {

                    while (reader.Read())
                    {
                        // Ean and NomeProduto are filled only by this method and EstoqueAtual. The
                        // ids and price keep their defaults.
                        yield return new BalancoProduto
                        {

                            produto_id = reader.GetInt32(0),
                            Ean = reader.GetString(1),
                            NomeProduto = reader.GetString(2),
                            quantidade = !reader.IsDBNull(3) ? reader.GetDecimal(3) : 0

                        };
                    }
                }
            }


        }


    }
}
