/*
 * Maintains produto_validade, a ledger of expiry-dated stock movements. Each row carries
 * quantidade_entrada and quantidade_saida plus the entry invoice, exit invoice, loss record, item,
 * storage location and company it belongs to. retornaQuantidade, retornaProdutoValidadeMaisAntigo
 * and getDataTable derive balances as SUM(quantidade_entrada) - SUM(quantidade_saida) over the
 * matching rows. Writers take an optional SqlTransaction so inserts, deletes and the consolidado
 * flag can be committed together with the caller's other changes. Commands are created on the
 * constructor's shared SqlConnection, which the caller must open for every method except
 * getDataTable.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;
using System.Windows.Forms;
using POJOS;
using System.Data;


namespace DAO
{
    public class ProdutoValidadeDAO
    {
        private System.Data.SqlClient.SqlConnection _connection;

        public ProdutoValidadeDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// No identity is read back after the insert, so the returned object is the same model
        /// instance that was passed in, unchanged.
        /// </summary>
        public ProdutoValidade InserirRegistro(ProdutoValidade model, System.Data.SqlClient.SqlTransaction Tran)
        {
            try
            {
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = " INSERT INTO produto_validade    " +
                                                 "(produto_id,      data_validade,     quantidade_entrada ,     quantidade_saida, item_id, nf_entrada_id ,  nf_saida_id ,consolidado ,  local_estoque_id, empresa_id, controle_perda_id) " +
                                          " VALUES    " +
                                                 "(@produto_id,   @data_validade,   @quantidade_entrada ,   @quantidade_saida, @item_id, @nf_entrada_id ,  @nf_saida_id ,@consolidado , @local_estoque_id, @empresa_id , @controle_perda_id) ";

                    command.Parameters.Add("@consolidado", System.Data.SqlDbType.NVarChar).Value = model.consolidado;
                    command.Parameters.Add("@item_id", System.Data.SqlDbType.Int).Value = model.item_id;
                    command.Parameters.Add("@produto_id", System.Data.SqlDbType.Int).Value = model.produto_id;
                    command.Parameters.Add("@controle_perda_id", System.Data.SqlDbType.Int).Value = model.controle_perda_id;
                    command.Parameters.Add("@local_estoque_id", System.Data.SqlDbType.Int).Value = model.local_estoque_id;
                    command.Parameters.Add("@empresa_id", System.Data.SqlDbType.Int).Value = model.empresa_id;
                    command.Parameters.Add("@nf_entrada_id", System.Data.SqlDbType.Int).Value = model.nf_entrada_id;
                    command.Parameters.Add("@nf_saida_id", System.Data.SqlDbType.Int).Value = model.nf_saida_id;
                    command.Parameters.Add("@data_validade", System.Data.SqlDbType.DateTime).Value = model.data_validade;
                    command.Parameters.Add("@quantidade_entrada", System.Data.SqlDbType.Decimal).Value = model.quantidade_entrada;
                    command.Parameters.Add("@quantidade_saida", System.Data.SqlDbType.Decimal).Value = model.quantidade_saida;

                    // When the connection has a pending local transaction, SqlCommand refuses to
                    // run unless its Transaction is set to that transaction, so Tran must be the
                    // active one; null runs the insert outside any transaction.
                    if (Tran != null)
                    {
                        command.Transaction = Tran;
                        
                    }
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return model;
        }

        /// <summary>
        /// Deletes every row tied to one document: Tipo "E" matches nf_entrada_id, "S" matches
        /// nf_saida_id and "P" matches controle_perda_id. An idNota of 0 returns false without
        /// touching the database, and the method returns true when at least one row was removed.
        /// </summary>
        public bool ExcluirRegistro(int idNota, string Tipo, SqlTransaction Tran)
        {
            bool retorno = false;
            if (idNota==0)
            {
                return false;
            }


            try
            {
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    string SQL = "";
                    if (Tipo=="E")
                    {
                        SQL = "DELETE FROM produto_validade WHERE nf_entrada_id = @Id";
                    }
                    if (Tipo == "S")
                    {
                        SQL = "DELETE FROM produto_validade WHERE nf_saida_id = @Id";
                    }

                    if (Tipo == "P")
                    {
                        SQL = "DELETE FROM produto_validade WHERE controle_perda_id = @Id";
                    }

                    command.CommandText = SQL;
                    command.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = idNota;

                    if (Tran != null)
                    {
                        command.Transaction = Tran;
                    }

                    int i = command.ExecuteNonQuery();
                    if (i > 0)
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
        /// Marks all rows of one entry ("E") or exit ("S") invoice with consolidado='S'. It returns
        /// true if any row changed, and false for idNota 0 or when no rows match.
        /// </summary>
        public bool AtualizarConsolidaEstoque(int idNota, string Tipo, SqlTransaction Tran)
        {
            bool retorno = false;
            if (idNota == 0)
            {
                return false;
            }

            try
            {
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    string SQL = "";
                    if (Tipo == "E")
                    {
                        SQL = "UPDATE produto_validade SET consolidado='S' WHERE nf_entrada_id = @Id ";
                    }
                    if (Tipo == "S")
                    {
                        SQL = "UPDATE produto_validade SET consolidado='S' WHERE nf_saida_id = @Id ";
                    }

                    command.CommandText = SQL;
                    command.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = idNota;

                    if (Tran != null)
                    {
                        command.Transaction = Tran;
                    }

                    int i = command.ExecuteNonQuery();
                    if (i > 0)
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
        /// Narrows the delete to one item of an entry or exit invoice. Both ids must be nonzero, or
        /// the method returns false before any command runs.
        /// </summary>
        public bool ExcluirItem(int idNota,int idItem, string Tipo, SqlTransaction Tran)
        {
            bool retorno = false;
            if (idNota == 0)
            {
                return false;
            }

            if (idItem == 0)
            {
                return false;
            }

            try
            {
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    string SQL = "";
                    if (Tipo == "E")
                    {
                        SQL = "DELETE FROM produto_validade WHERE nf_entrada_id = @Id and item_id = @IdItem";
                    }
                    if (Tipo == "S")
                    {
                        SQL = "DELETE FROM produto_validade WHERE nf_saida_id = @Id and item_id = @IdItem";
                    }

                    command.CommandText = SQL;
                    command.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = idNota;
                    command.Parameters.Add("@IdItem", System.Data.SqlDbType.Int).Value = idItem;
                    if (Tran != null)
                    {
                        command.Transaction = Tran;
                    }

                    int i = command.ExecuteNonQuery();
                    if (i > 0)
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
        /// The caller's SQL must return ean, product name, expiry date and balance in columns 0 to
        /// 3; null values become an empty string, a null date and a zero balance. As an iterator,
        /// the query runs only when enumeration starts, and the reader holds the connection until
        /// it ends.
        /// </summary>
        public IEnumerable<ProdutoValidade> RelatorioValidade(string SQL)
        {
            using (var command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = SQL;

                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new ProdutoValidade
                        {
                            ean = reader.IsDBNull(0) ? "" : reader.GetString(0),
                            nome_produto = reader.IsDBNull(1) ? "" : reader.GetString(1),
                            data_validade = reader.IsDBNull(2) ? (DateTime?)null : reader.GetDateTime(2),
                            saldo = reader.IsDBNull(3) ? 0 : reader.GetDecimal(3)
                        };
                    }
                }
            }
        }


        public decimal retornaQuantidade(int IdProduto)
        {
            decimal nSaldo = 0;


            try
            {
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    // ISNULL covers a product with no rows, where both SUMs are null and the
                    // result becomes 0. With entries of 10 and 5 and an exit of 3, the result is
                    // 12. The sum spans every location and company, and only one row comes back,
                    // so the loop runs once.
                    command.CommandText = " SELECT  isnull(SUM(quantidade_entrada) - SUM(quantidade_saida),0) AS saldo " +
                                            " FROM produto_validade (NOLOCK)" +
                                          " WHERE produto_id=@Id ";
                    command.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = IdProduto;

                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            nSaldo = reader.GetDecimal(0);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return nSaldo;
        }


        public ProdutoValidade retornaProdutoValidadeMaisAntigo(int IdProduto, int idLocalEstoque)
        {
            ProdutoValidade produtovalidade = null;
            try
            {
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    // Groups the product's rows at one location by data_validade, keeps only dates
                    // whose balance is above zero, and sorts ascending, so TOP 1 is the earliest
                    // expiry still in stock. For example, a date with 5 in and 5 out is dropped,
                    // while a later date with 8 in and 2 out is returned with 6. SQL Server sorts
                    // NULL first in ascending order, so a null-date group with stock wins over any
                    // dated one.
                    command.CommandText = " SELECT  top 1 isnull(SUM(quantidade_entrada) - SUM(quantidade_saida),0) AS saldo , data_validade" +
                      " FROM produto_validade (NOLOCK)" +
                      " WHERE produto_id=@Id and local_estoque_id = @idLocalEstoque group by  data_validade " +
                      " having SUM(quantidade_entrada) - SUM(quantidade_saida)  > 0 " +
                      " order by data_validade  ";
                    command.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = IdProduto;
                    command.Parameters.Add("@idLocalEstoque", System.Data.SqlDbType.Int).Value = idLocalEstoque;

                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            produtovalidade = new ProdutoValidade();
                            // The group's balance is stored in quantidade_saida, not in saldo; the
                            // method returns null when no date group has a positive balance.
                            produtovalidade.quantidade_saida = reader.GetDecimal(0);
                            produtovalidade.data_validade = reader.IsDBNull(1) ? (DateTime?)null : reader.GetDateTime(1);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return produtovalidade;

        }
        public DataTable getDataTable(int IdProduto, int IdEmpresa)
        {
            // The join supplies the location name b.nome, so each result row is one location and
            // expiry date with its positive balance for the product within one company.
            string SQL = "SELECT b.nome, data_validade , SUM(quantidade_entrada) - SUM(quantidade_saida) as saldo " +
                    "    FROM produto_validade (NOLOCK) A INNER JOIN local_estoque (NOLOCK) b ON a.local_estoque_id = b.local_estoque_id";

            using (var command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = SQL+" WHERE a.produto_id=@Id and a.empresa_id = @IdEmpresa " +
                                           " GROUP BY  b.nome, a.data_validade having SUM(quantidade_entrada) - SUM(quantidade_saida)  > 0 ";

                command.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = IdProduto;
                command.Parameters.Add("@IdEmpresa", System.Data.SqlDbType.Int).Value = IdEmpresa;
                try {
                    // SqlDataAdapter.Fill opens the connection if it is closed and closes it again
                    // afterwards, so this method, unlike the others, also works on a closed
                    // connection.
                    SqlDataAdapter adapter = new SqlDataAdapter(command);
                    DataTable dataTable = new DataTable();
                    adapter.Fill(dataTable);
                    return dataTable;
                        
                }
                catch (Exception ex)
                {
                    throw ex;
                }

            }


        }
    }
}
