/*
 * Writes balanco_estoque rows and reads the stock figures a balance starts from, using a
 * SqlConnection the caller opens and owns. GeraBalancoEstoque turns the available stock at one
 * stock location into BalancoEstoque objects. InserirRegistro stores one such object and gets its
 * identity back. ListaProdutosBalanco reads the items already recorded in balanco_produto for a
 * balance into the same model type. Both list methods are lazy iterators, so their queries run
 * only while the caller enumerates them and keep the shared connection busy until then.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using POJOS;

namespace DAO
{
    /// <summary>
    /// Classe que implementa os métodos de acesso para a classe BalancoEstoque
    /// </summary>
    public class BalancoEstoqueDAO
    {

        /// <summary>
        /// Shared by all methods; it is never opened or closed here.
        /// </summary>
        private SqlConnection _connection;

        public BalancoEstoqueDAO(SqlConnection connection)
        {
            this._connection = connection;
        }

        /// <summary>
        /// Método que insere o registro passado como parâmetro no Banco de Dados
        /// </summary>
        /// <param name="model">BalancoEstoque model</param>
        /// <returns>Registro inserido com o id gerado</returns>
        public BalancoEstoque InserirRegistro(BalancoEstoque model)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // The batch ends by copying SCOPE_IDENTITY into the output parameter @id. That
                    // value is then stored in balanco_estoque_id of the model passed in, so the
                    // caller's object carries the new id.
                    cmd.CommandText = "INSERT INTO balanco_estoque" +
                        "(balanco_id" +
                        ",produto_id" +
                        ",unidade_medida_id" +
                        ", quantidade ) " +   
                        " VALUES" +
                        "(@balanco_id" +
                        ",@produto_id" +
                        ",@unidade_medida_id" +
                        ",@quantidade); SET @id = SCOPE_IDENTITY()";
                    
                    cmd.Parameters.Add("@balanco_id", SqlDbType.Int).Value = model.balanco_id;
                    cmd.Parameters.Add("@produto_id", SqlDbType.Int).Value = model.produto_id;
                    cmd.Parameters.Add("@unidade_medida_id", SqlDbType.Int).Value = model.unidade_medida_id;
                    cmd.Parameters.Add("@quantidade", SqlDbType.Decimal).Value = model.quantidade;

                    cmd.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;

                    cmd.ExecuteNonQuery();

                    model.balanco_estoque_id = Convert.ToInt32(cmd.Parameters["@id"].Value);


                }
            }
            catch (Exception error)
            {
                // The error text goes to MsgErroException.GeraMsgException and the exception is
                // rethrown, so a failed insert never returns the model.
                MsgErroException.GeraMsgException("Metodo : BalancoEstoqueDAO.InsereRegistro\n Erro :" + error.Message);
                throw error;
            }

            return model;
        }

      

        /// <summary>
        /// Método que gera a tabela para prencher balanco a partir do estoque das filias
        /// </summary>
        /// <param name="localEstoqueId"> Local de estoque</param>
        /// <returns></returns>
        public IEnumerable<BalancoEstoque> GeraBalancoEstoque(int localEstoqueId)
        {
            // Available stock is quantidade minus quantidade_reservada: 10 on hand with 3 reserved
            // gives a row of 7. If either value is NULL, the difference is NULL and is read as 0.
            // Rows come ordered by produto_id.
            string cSQL = " SELECT P.produto_id , P.unidade_medida_id , PE.quantidade - PE.quantidade_reservada AS Estoque " +
                          "  FROM produto_estoque PE(NOLOCK) " +
                          " INNER JOIN produto P (NOLOCK)ON(P.produto_id = PE.produto_id) " +
                          " WHERE PE.local_estoqueid = @local_estoque_id" +
                          " ORDER BY P.produto_id ";

            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = cSQL;
                command.Parameters.Add("@local_estoque_id", SqlDbType.Int).Value = localEstoqueId;
                using (SqlDataReader reader = command.ExecuteReader())
                {

                    while (reader.Read())
                    {
                        // Only product, unit and quantity are filled. balanco_id,
                        // balanco_estoque_id and preco_custo keep their defaults in the returned
                        // objects.
                        yield return new BalancoEstoque
                        {

                            produto_id = reader.GetInt32(0),
                            unidade_medida_id = reader.GetInt32(1),
                            quantidade = !reader.IsDBNull(2) ? reader.GetDecimal(2) : 0

                        };
                    }
                }
            }


        }


        public IEnumerable<BalancoEstoque> ListaProdutosBalanco(int idBalanco)
        {
            // Reads balanco_produto rather than balanco_estoque, yielding each recorded item of
            // the balance separately, so a product recorded twice appears twice. A NULL quantity
            // or cost is read as 0.
            string cSQL = " SELECT produto_id , quantidade, preco_custo " +
                          "  FROM balanco_produto (NOLOCK) " +
                          "  WHERE balanco_id=@balanco_id ";
                     

            using (SqlCommand command = _connection.CreateCommand())
            {

                command.CommandType = CommandType.Text;
                // Adding the parameter before setting CommandText is harmless, because names are
                // resolved only when the command executes.
                command.Parameters.Add("@balanco_id", SqlDbType.Int).Value = idBalanco;
                command.CommandText = cSQL;
                using (SqlDataReader reader = command.ExecuteReader())
                {

                    while (reader.Read())
                    {
                        yield return new BalancoEstoque
                        {

                            produto_id = reader.GetInt32(0),
                            quantidade = !reader.IsDBNull(1) ? reader.GetDecimal(1) : 0,
                            preco_custo = !reader.IsDBNull(2) ? reader.GetDecimal(2) : 0

                        };
                    }
                }
            }


        }


    }
}
