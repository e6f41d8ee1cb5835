/*
 * Stores and reads promotion combo records plus two scratch tables keyed by terminal, all through
 * one SQL Server connection that the caller supplies. The permanent produto_promocao_combo table
 * gets insert, update, delete, lookup and listing; lookups share one base SELECT joined to
 * produto. The scratch tables produto_promocao_combo_temp and produto_promocao_combo_rateio_temp
 * hold per-terminal lines and discount rows. They are filled row by row, aggregated or
 * incremented, and cleared by terminal_id, so terminals do not see each other's data. Several
 * reads are iterators, so their query runs only while the caller enumerates. Inserts and updates
 * branch on DB.ConexaoSql.SetarConexao for how ids and change dates are produced.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using System.Windows.Forms;
using POJOS;

namespace DAO
{
    /// <summary>
    /// Data access for promotion combos; every command is created from the same injected connection
    /// and disposed after use, while the connection itself is never opened or closed here.
    /// </summary>
    public class ProdutoPromocaoComboDAO
    {


        private string sSqlPadrao = " SELECT   " +
                    " PR.produto_promocao_combo_id , " +
                    " PR.nome_produto_promocao_combo , " +
                    " PR.valor_compra , " +
                    " PR.tag , " +
                    " PR.produto_id , " +
                    " p.nome_produto , " +
                    " PR.percentual_desconto , " +
                    " PR.quantidade_item , " +
                    " PR.inativo , " +
                    " PR.data_cadastro , " +
                    " PR.usuario_cadastro_id , " +
                    " PR.data_ultima_alteracao , " +
                    " PR.usuario_alteracao_id   " +
                    " FROM produto_promocao_combo PR (NOLOCK)  " +
                    " INNER JOIN produto P (NOLOCK) on (p.produto_id = PR.produto_id ) ";



        #region "MetodosPrincipais"

        /// <summary>
        /// Owned by the caller; it must already be open before any method runs, since no method
        /// opens it.
        /// </summary>
        private SqlConnection _connection;
        

        public ProdutoPromocaoComboDAO(SqlConnection connection) 
        {
            // Only stores the reference; no command is created until a method is called.
            _connection = connection;
        }

        /// <summary>
        /// Removes every row of produto_promocao_combo with no WHERE and no transaction, and
        /// reports the outcome as a bool instead of throwing.
        /// </summary>
        public bool limpa_localDb()
        {
            string sSql = "";

            // The statement has no filter, so the whole table is emptied in one call.
            sSql = sSql + " DELETE FROM produto_promocao_combo ";

            try
            {

                using (SqlCommand Command = _connection.CreateCommand())
                {

                    Command.CommandType = CommandType.Text;
                    Command.CommandText = sSql;
                    Command.ExecuteNonQuery();

                }

            }
            catch (Exception ex)
            {
                // Any failure, including a closed connection, is swallowed here and shows up only
                // as a false return.
                return false;

            }

            return true;
        }

        /// <summary>
        /// Inserts a combo and returns the same model instance with produto_promocao_combo_id
        /// filled in. How the id is produced depends on SetarConexao. When it is "1" the database
        /// generates it. Otherwise the model's own id is written, and the caller must supply it
        /// before calling.
        /// </summary>
        public POJOS.ProdutoPromocaoCombo InserirRegistro(POJOS.ProdutoPromocaoCombo model, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand Command = _connection.CreateCommand())
                {
                    
                    Command.CommandType = CommandType.Text;
                    // With "1" the batch appends SET @id = SCOPE_IDENTITY(), which returns the
                    // identity created by this INSERT in the same scope, so triggers inserting
                    // elsewhere do not change it.
                    if (DB.ConexaoSql.SetarConexao == "1")
                    {
                    Command.CommandText = "INSERT INTO produto_promocao_combo" +
                        "(nome_produto_promocao_combo, " +
                        "valor_compra , " +
                        "tag , " +
                        " produto_id, " +
                        "percentual_desconto , " +
                        "quantidade_item , " +
                        "inativo , " +
                        "usuario_cadastro_id " +
                        " ) " +
                        " VALUES " +
                        " (@nome_produto_promocao_combo, " +
                        "@valor_compra , " +
                        "@tag , " +
                        " @produto_id, " +
                        "@percentual_desconto , " +
                        "@quantidade_item , " +
                        "@inativo , " +
                        "@usuario_cadastro_id " +
                        " ) " +
                        " SET @id = SCOPE_IDENTITY()";
                    }
                    else
                    {
                        // In this branch the key column is listed explicitly and filled from @id,
                        // so the table must accept explicit ids here; no value is read back from
                        // the server.
                        Command.CommandText = "INSERT INTO produto_promocao_combo" +
                        "(produto_promocao_combo_id, nome_produto_promocao_combo, " +
                        "valor_compra , " +
                        "tag , " +
                        " produto_id, " +
                        "percentual_desconto , " +
                        "quantidade_item , " +
                        "inativo , " +
                        "usuario_cadastro_id " +
                        " ) " +
                        " VALUES " +
                        " (@id, @nome_produto_promocao_combo, " +
                        "@valor_compra , " +
                        "@tag , " +
                        " @produto_id, " +
                        "@percentual_desconto , " +
                        "@quantidade_item , " +
                        "@inativo , " +
                        "@usuario_cadastro_id " +
                        " ) ";
                    }

                    Command.Parameters.Add("@nome_produto_promocao_combo", System.Data.SqlDbType.NVarChar).Value = model.nome_produto_promocao_combo;
                    Command.Parameters.Add("@valor_compra", System.Data.SqlDbType.Decimal).Value = model.valor_compra;
                    Command.Parameters.Add("@tag", System.Data.SqlDbType.NVarChar).Value = model.tag;
                    Command.Parameters.Add("@produto_id", System.Data.SqlDbType.Int).Value = model.produto_id;
                    Command.Parameters.Add("@percentual_desconto", System.Data.SqlDbType.Decimal).Value = model.percentual_desconto;
                    Command.Parameters.Add("@quantidade_item", System.Data.SqlDbType.Int).Value = model.quantidade_item;
                    // inativo is sent as text; the aggregation queries below compare it with 'N'
                    // to decide whether a combo is active.
                    Command.Parameters.Add("@inativo", System.Data.SqlDbType.NVarChar).Value = model.inativo;
                    Command.Parameters.Add("@usuario_cadastro_id", System.Data.SqlDbType.Int).Value = model.usuario_cadastro_id;
                    if (DB.ConexaoSql.SetarConexao == "1")
                    {
                    // Output parameter seeded with 0; the server overwrites it with the new
                    // identity when the batch finishes.
                    Command.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                    }
                    else
                    {
                        // Here @id is an input, so reading it back after execution just returns
                        // the model's own id; for example, a model with id 42 comes back with 42.
                        Command.Parameters.Add("@id", System.Data.SqlDbType.Int).Value = model.produto_promocao_combo_id;
                    
                    }
                    // The transaction is attached only when given. If the connection has a pending
                    // local transaction and none is passed, SqlClient rejects the command.
                    if (Tran != null)
                    {
                        Command.Transaction = Tran;
                    }
                    Command.ExecuteNonQuery();

                    // Runs in both branches, so the model always leaves with the id that was
                    // written or generated.
                    model.produto_promocao_combo_id = Convert.ToInt32(Command.Parameters["@id"].Value);



                }

            }
            catch (Exception ex)
            {
                // Passes a message naming this method to MsgErroException.GeraMsgException, then
                // rethrows so the caller's transaction handling still sees the failure.
                MsgErroException.GeraMsgException("Metodo : ProdutoPromocaoComboDAO.InserirRegistro" + "\n" + " Erro :" + ex.Message);
                throw ex;

            }

            return model;

        }

        /// <summary>
        /// Rewrites every editable column of one combo, matched by produto_promocao_combo_id;
        /// data_cadastro and usuario_cadastro_id are left untouched. An id that matches nothing
        /// updates zero rows without an error.
        /// </summary>
        public void AtualizarRegistro(POJOS.ProdutoPromocaoCombo model, SqlTransaction Tran = null)
        {
            try
            {
                using (SqlCommand Command = _connection.CreateCommand())
                {
                    Command.CommandType = CommandType.Text;
                    Command.CommandText = " UPDATE produto_promocao_combo " +
                                          "    SET nome_produto_promocao_combo = @nome_produto_promocao_combo, " +
                                          "          valor_compra = @valor_compra , " +
                                          "          tag = @tag , " +
                                          "          produto_id = @produto_id , " +
                                          "          percentual_desconto = @percentual_desconto , " +
                                          "          quantidade_item = @quantidade_item , " +
                                          "          inativo = @inativo , " +
                                          "          data_ultima_alteracao=@data_ultima_alteracao, " +
                                          "          usuario_alteracao_id=@usuario_alteracao_id " +
                                          "  WHERE produto_promocao_combo_id = @produto_promocao_combo_id";

                    Command.Parameters.Add("@nome_produto_promocao_combo", System.Data.SqlDbType.NVarChar).Value = model.nome_produto_promocao_combo;
                    Command.Parameters.Add("@valor_compra", System.Data.SqlDbType.Decimal).Value = model.valor_compra;
                    Command.Parameters.Add("@tag", System.Data.SqlDbType.NVarChar).Value = model.tag;
                    Command.Parameters.Add("@produto_id", System.Data.SqlDbType.Int).Value = model.produto_id;
                    Command.Parameters.Add("@percentual_desconto", System.Data.SqlDbType.Decimal).Value = model.percentual_desconto;
                    Command.Parameters.Add("@quantidade_item", System.Data.SqlDbType.Int).Value = model.quantidade_item;
                    Command.Parameters.Add("@inativo", System.Data.SqlDbType.NVarChar).Value = model.inativo;
                    // With "1" the change date comes from the model. This is a nullable DateTime,
                    // and SqlClient treats a plain null value as a parameter that was not
                    // supplied. That path therefore needs a date already set on the model.
                    if (DB.ConexaoSql.SetarConexao == "1")
                    {
                        Command.Parameters.Add("@data_ultima_alteracao", System.Data.SqlDbType.DateTime).Value = model.data_ultima_alteracao;
                    }
                    else
                    {
                        // In the other branch the change date is taken from the local machine
                        // clock at the moment of the call, whatever the model holds.
                        DateTime agora = DateTime.Now;
                        Command.Parameters.Add("@data_ultima_alteracao", System.Data.SqlDbType.DateTime).Value = agora;
                    }
                    Command.Parameters.Add("@usuario_alteracao_id", System.Data.SqlDbType.Int).Value = model.usuario_alteracao_id;

                    // The key parameter is the only filter; every other field is overwritten with
                    // the model's current values, so a partly filled model blanks the missing
                    // columns.
                    Command.Parameters.Add("@produto_promocao_combo_id", System.Data.SqlDbType.Int).Value = model.produto_promocao_combo_id;
                    if (Tran != null)
                    {
                        Command.Transaction = Tran;
                    }
                    Command.ExecuteNonQuery();



                }

            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : ProdutoPromocaoComboDAO.AtualizarRegistro" + "\n" + " Erro :" + ex.Message);
                throw ex;

            }

        }

        #endregion

        #region "Metodos Interface"
        /// <summary>
        /// Deletes one combo by id and returns true only when at least one row was removed; an
        /// unknown id gives false. No transaction parameter exists, so it runs outside any caller
        /// transaction.
        /// </summary>
        public bool ExcluirRegistro(POJOS.ProdutoPromocaoCombo model)
        {
            bool bRetorno = false;
            try
            {
                using (SqlCommand Command = _connection.CreateCommand())
                {
                    Command.CommandType = CommandType.Text;
                    Command.CommandText = "DELETE FROM produto_promocao_combo " +
                                          " WHERE produto_promocao_combo_id=@produto_promocao_combo_id";

                    Command.Parameters.Add("@produto_promocao_combo_id", System.Data.SqlDbType.Int).Value = model.produto_promocao_combo_id;

                    // ExecuteNonQuery returns the affected row count, which turns into the bool
                    // result.
                    if (Command.ExecuteNonQuery() > 0)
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

        /// <summary>
        /// Loads one combo by id through the shared base query, returning null when no row matches.
        /// </summary>
        public POJOS.ProdutoPromocaoCombo LocalizarRegistro(int _id, SqlTransaction Tran = null)
        {
            POJOS.ProdutoPromocaoCombo ModelRetorno = null;

            try
            {
                using (SqlCommand Command = _connection.CreateCommand())
                {
                    Command.CommandType = CommandType.Text;
                    // The transaction is set before execution so the read can see rows the same
                    // transaction has written but not committed.
                    if (Tran != null)
                    {
                        Command.Transaction = Tran;
                    }
                    Command.CommandText = sSqlPadrao +  " WHERE PR.produto_promocao_combo_id=@Id";
                    Command.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = _id;

                    using (SqlDataReader reader = Command.ExecuteReader())
                    {
                        // Only the first row is mapped; since the filter is on the key, at most
                        // one is expected.
                        if (reader.HasRows)
                        {
                            ModelRetorno = new POJOS.ProdutoPromocaoCombo();
                            reader.Read();
                            ModelRetorno.produto_promocao_combo_id = reader.GetInt32(0);

                            // Columns 1 to 5, 7 and 8 are read without a null check, so a NULL in
                            // any of them makes the Get call throw. The nullable columns default
                            // to 0 or null instead.
                            ModelRetorno.nome_produto_promocao_combo = reader.GetString(1);
                            ModelRetorno.valor_compra = reader.GetDecimal(2);
                            ModelRetorno.tag = reader.GetString(3);
                            ModelRetorno.produto_id = reader.GetInt32(4);
                            ModelRetorno.nome_produto = reader.GetString(5);
                            ModelRetorno.percentual_desconto = !reader.IsDBNull(6) ? reader.GetDecimal(6) : 0;
                            ModelRetorno.quantidade_item = reader.GetInt32(7);
                            ModelRetorno.inativo = reader.GetString(8);
                            // The dates map to null rather than a default date, so callers can
                            // tell a missing date apart from a real one.
                            ModelRetorno.data_cadastro = !reader.IsDBNull(9) ? reader.GetDateTime(9) : (DateTime?)null;
                            ModelRetorno.usuario_cadastro_id = !reader.IsDBNull(10) ? reader.GetInt32(10) : 0;
                            ModelRetorno.data_ultima_alteracao = !reader.IsDBNull(11) ? reader.GetDateTime(11) : (DateTime?)null;
                            ModelRetorno.usuario_alteracao_id = !reader.IsDBNull(12) ? reader.GetInt32(12) : 0;
                        }
                    }
                }
            }

            catch (Exception ex)
            {
                throw ex;
            }

            return ModelRetorno;


        }

        /// <summary>
        /// Lists combos through the shared base query. cWHERE is appended verbatim after the JOIN,
        /// so it must start with a space and a clause such as WHERE or ORDER BY. An empty string
        /// returns every combo.
        /// </summary>
        public IEnumerable<POJOS.ProdutoPromocaoCombo> TodosRegistros(string cWHERE)
        {
            using (SqlCommand Command = _connection.CreateCommand())
            {
                Command.CommandType = CommandType.Text;
                // Only the exact empty string skips concatenation. A null also yields just the
                // base query, because C# string concatenation treats null as empty.
                if (cWHERE == "")
                {
                    Command.CommandText = sSqlPadrao;
                }
                else
                {
                    Command.CommandText = sSqlPadrao + cWHERE;

                }

                // As an iterator, nothing executes until enumeration starts. The reader keeps the
                // connection busy until the loop ends or the enumerator is disposed, and other
                // commands on that connection need MARS meanwhile.
                using (SqlDataReader reader = Command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var ModelRetorno = new POJOS.ProdutoPromocaoCombo()
                        {
                            produto_promocao_combo_id = reader.GetInt32(0),
                            nome_produto_promocao_combo = reader.GetString(1),
                            valor_compra = reader.GetDecimal(2),
                            tag = reader.GetString(3),
                            produto_id = reader.GetInt32(4),
                            nome_produto = reader.GetString(5)
                        };
                        // Mapping matches LocalizarRegistro column for column, so a change to
                        // sSqlPadrao must be mirrored in both places.
                        ModelRetorno.percentual_desconto = !reader.IsDBNull(6) ? reader.GetDecimal(6) : 0;
                        ModelRetorno.quantidade_item = reader.GetInt32(7);
                        ModelRetorno.inativo = reader.GetString(8);
                        ModelRetorno.data_cadastro = !reader.IsDBNull(9) ? reader.GetDateTime(9) : (DateTime?)null;
                        ModelRetorno.usuario_cadastro_id = !reader.IsDBNull(10) ? reader.GetInt32(10) : 0;
                        ModelRetorno.data_ultima_alteracao = !reader.IsDBNull(11) ? reader.GetDateTime(11) : (DateTime?)null;
                        ModelRetorno.usuario_alteracao_id = !reader.IsDBNull(12) ? reader.GetInt32(12) : 0;
                        // Each row is yielded as soon as it is read, so no list is built and the
                        // caller sees rows one at a time.
                        yield return ModelRetorno;
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Adds one line for a terminal to produto_promocao_combo_temp and returns the model with
        /// its generated temp id. Runs without a transaction, so the row is committed on its own.
        /// </summary>
        public POJOS.ProdutoPromocaoComboTemp InserirRegistro(POJOS.ProdutoPromocaoComboTemp model)
        {
            try
            {
                using (SqlCommand Command = _connection.CreateCommand())
                {

                    Command.CommandType = CommandType.Text;
                    Command.CommandText = "INSERT INTO produto_promocao_combo_temp" +
                        "( produto_id , " +
                        "quantidade_item , " +
                        "total_compra_item , " +
                        " terminal_id ) " +
                        " VALUES " +
                        " ( @produto_id , " +
                        "@quantidade_item , " +
                        "@total_compra_item , " +
                        " @terminal_id)" +
                        " SET @id = SCOPE_IDENTITY()";


                    Command.Parameters.Add("@terminal_id", System.Data.SqlDbType.Int).Value = model.terminal_id;
                    Command.Parameters.Add("@produto_id", System.Data.SqlDbType.Int).Value = model.produto_id;
                    // quantidade_item is sent as Decimal here, while the aggregation queries read
                    // the summed quantity back with GetInt32.
                    Command.Parameters.Add("@quantidade_item", System.Data.SqlDbType.Decimal).Value = model.quantidade_item;
                    Command.Parameters.Add("@total_compra_item", System.Data.SqlDbType.Decimal).Value = model.total_compra_item;
                    // Output parameter filled by SCOPE_IDENTITY() at the end of the same batch.
                    Command.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                    Command.ExecuteNonQuery();
                    model.produto_promocao_combo_temp_id = Convert.ToInt32(Command.Parameters["@id"].Value);


                }

            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : ProdutoPromocaoComboDAO.InserirRegistro" + "\n" + " Erro :" + ex.Message);
                throw ex;

            }

            return model;

        }
        /// <summary>
        /// Adds one discount split row for a terminal to produto_promocao_combo_rateio_temp and
        /// returns the model with its generated id. As with the temp line insert, no transaction is
        /// attached.
        /// </summary>
        public POJOS.ProdutoPromocaoComboRateioTemp InserirRegistro(POJOS.ProdutoPromocaoComboRateioTemp model)
        {
            try
            {
                using (SqlCommand Command = _connection.CreateCommand())
                {

                    Command.CommandType = CommandType.Text;
                    Command.CommandText = "INSERT INTO produto_promocao_combo_rateio_temp" +
                        "( produto_id , " +
                        "quantidade_item , " +
                        "quantidade_descontada , " +
                        "valor_desconto , " +
                        " terminal_id ) " +
                        " VALUES " +
                        " ( @produto_id , " +
                        "@quantidade_item , " +
                        "@quantidade_descontada , " +
                        "@valor_desconto , " +
                        " @terminal_id)" +
                        " SET @id = SCOPE_IDENTITY()";


                    Command.Parameters.Add("@terminal_id", System.Data.SqlDbType.Int).Value = model.terminal_id;
                    Command.Parameters.Add("@produto_id", System.Data.SqlDbType.Int).Value = model.produto_id;
                    Command.Parameters.Add("@quantidade_item", System.Data.SqlDbType.Decimal).Value = model.quantidade_item;
                    Command.Parameters.Add("@quantidade_descontada", System.Data.SqlDbType.Decimal).Value = model.quantidade_descontada;
                    Command.Parameters.Add("@valor_desconto", System.Data.SqlDbType.Decimal).Value = model.valor_desconto;
                    // The generated id is read back the same way as in the other temp insert.
                    Command.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                    Command.ExecuteNonQuery();
                    model.produto_promocao_combo_rateio_temp_id = Convert.ToInt32(Command.Parameters["@id"].Value);


                }

            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : ProdutoPromocaoComboDAO.InserirRegistro (ProdutoPromocaoComboRateioTemp)" + "\n" + " Erro :" + ex.Message);
                throw ex;

            }

            return model;

        }
        /// <summary>
        /// Yields the terminal's split rows whose valor_desconto is above zero; rows with zero or
        /// NULL discount are skipped by the WHERE. Being an iterator, the query runs under Tran
        /// only when enumeration begins.
        /// </summary>
        public IEnumerable<POJOS.ProdutoPromocaoComboRateioTemp> PromocaoRateio(int IdTerminal, SqlTransaction Tran)
        {
            string sSql = " SELECT produto_promocao_combo_rateio_temp_id , produto_id , quantidade_item , " +
                         "         quantidade_descontada , valor_desconto " +
                         "    FROM produto_promocao_combo_rateio_temp(NOLOCK)" +
                         " WHERE valor_desconto > 0 and terminal_id = @terminal_id";

            // The instance created here is replaced by the one from CreateCommand on the next
            // line, and that one is disposed by the using.
            SqlCommand Comando = new SqlCommand();
            using (Comando = _connection.CreateCommand())
            {
                Comando.CommandType = CommandType.Text;
                // Tran is assigned even when null, in which case the command runs outside any
                // transaction.
                Comando.Transaction = Tran;
                Comando.CommandText = sSql;
                Comando.Parameters.Add("@terminal_id", System.Data.SqlDbType.Int).Value = IdTerminal;
                using (SqlDataReader reader = Comando.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Every column defaults to 0 on NULL. quantidade_item is read with
                        // GetInt32, so the column must hold an int value.
                        yield return new POJOS.ProdutoPromocaoComboRateioTemp()
                        {
                            produto_promocao_combo_rateio_temp_id = !reader.IsDBNull(0) ? reader.GetInt32(0) : 0,
                            produto_id = !reader.IsDBNull(1) ? reader.GetInt32(1) : 0,
                            quantidade_item = !reader.IsDBNull(2) ? reader.GetInt32(2) : 0,
                            quantidade_descontada = !reader.IsDBNull(3) ? reader.GetDecimal(3) : 0,
                            valor_desconto = !reader.IsDBNull(4) ? reader.GetDecimal(4) : 0
                        };
                    }
                }
            }
        }
        /// <summary>
        /// Adds Quantidade to quantidade_descontada for every split row of that product and
        /// terminal, so repeated calls accumulate. For example, 2 stored plus 1.5 passed leaves
        /// 3.5. No matching row means nothing changes and no error is raised.
        /// </summary>
        public void AtualizarRateio(decimal Quantidade, int Idproduto, int IdTerminal, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand Command = _connection.CreateCommand())
                {
                    Command.CommandType = CommandType.Text; ;
                    // The increment happens inside the UPDATE, so the read and write are one
                    // statement instead of a separate select followed by an update.
                    Command.CommandText = " UPDATE produto_promocao_combo_rateio_temp " +
                                          "    SET quantidade_descontada = quantidade_descontada + @quantidade_descontada " +
                                          "  WHERE produto_id = @produto_id AND terminal_id = @terminal_id";

                    Command.Parameters.Add("@quantidade_descontada", System.Data.SqlDbType.Decimal).Value = Quantidade;
                    Command.Parameters.Add("@produto_id", System.Data.SqlDbType.Int).Value = Idproduto;
                    Command.Parameters.Add("@terminal_id", System.Data.SqlDbType.Int).Value = IdTerminal;
                    Command.Transaction = Tran;
                    Command.ExecuteNonQuery();



                }

            }
            catch (Exception ex)
            {
                // The message names AtualizarRegistro, so the reported method text is the same as
                // for the combo update.
                MsgErroException.GeraMsgException("Metodo : ProdutoPromocaoComboDAO.AtualizarRegistro" + "\n" + " Erro :" + ex.Message);
                throw ex;

            }
        }
        /// <summary>
        /// Clears all split rows of one terminal. It returns false when that terminal had none,
        /// which is not an error, and runs without a transaction.
        /// </summary>
        public bool ExcluirRegistroRateioTemp(int IdTerminal)
        {
            bool bRetorno = false;
            try
            {
                using (SqlCommand Command = _connection.CreateCommand())
                {
                    Command.CommandType = CommandType.Text;
                    Command.CommandText = "DELETE FROM produto_promocao_combo_rateio_temp " +
                                          " WHERE terminal_id = @terminal_id";
                    Command.Parameters.Add("@terminal_id", System.Data.SqlDbType.Int).Value = IdTerminal;

                    if (Command.ExecuteNonQuery() > 0)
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

        /// <summary>
        /// Clears all temp lines of one terminal. As with the split table, a false return only
        /// means nothing was there to delete.
        /// </summary>
        public bool ExcluirRegistroTemp(int IdTerminal)
        {
            bool bRetorno = false;
            try
            {
                using (SqlCommand Command = _connection.CreateCommand())
                {
                    Command.CommandType = CommandType.Text;
                    Command.CommandText = "DELETE FROM produto_promocao_combo_temp" +
                                          " WHERE terminal_id = @terminal_id";
                    Command.Parameters.Add("@terminal_id", System.Data.SqlDbType.Int).Value = IdTerminal;

                    if (Command.ExecuteNonQuery() > 0)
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
        /// <summary>
        /// Aggregates a terminal's temp lines per product against active combos (inativo = 'N'),
        /// yielding one row per product and combo settings group. Lines whose product has no combo
        /// row are dropped by the INNER JOIN.
        /// </summary>
        public IEnumerable<POJOS.ProdutoPromocaoCombo> ValidaPromocaoCombo(int IdTerminal)
        {
            // total_compra_item is the sum of quantity times unit value per line. For example,
            // lines (2 × 5.00) and (1 × 5.00) for one product give 15.00, and the quantity sum
            // gives 3.
            string sSql = " SELECT  T.produto_id , SUM(T.quantidade_item) AS  quantidade_item_combo , " +
                        "           sum(T.quantidade_item * T.total_compra_item) AS total_compra_item , P.valor_compra , " +
                        "          P.tag , P.percentual_desconto , P.quantidade_item " +
                        "    FROM produto_promocao_combo_temp T(NOLOCK) " +
                        "    INNER JOIN produto_promocao_combo P (NOLOCK)ON(P.produto_id = t.produto_id) " +
                        "    WHERE P.inativo = 'N' and terminal_id = @terminal_id" +
                        " GROUP BY T.produto_id, P.valor_compra, P.tag, P.percentual_desconto, P.quantidade_item ";
            // No transaction is attached, so this must be enumerated when the connection has no
            // pending local transaction. It also only sees temp rows that are committed or
            // readable via NOLOCK.
            using (SqlCommand Command = _connection.CreateCommand())
            {
                Command.CommandType = CommandType.Text;
                Command.CommandText = sSql;
                Command.Parameters.Add("@terminal_id", System.Data.SqlDbType.Int).Value = IdTerminal;
                using (SqlDataReader reader = Command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // The summed basket quantity (alias quantidade_item_combo) is stored in
                        // quantidade_item. The combo's configured P.quantidade_item goes into
                        // quantidade_item_combo. In the output model the names are therefore the
                        // reverse of the query aliases.
                        yield return new POJOS.ProdutoPromocaoCombo()
                        {
                            produto_id = !reader.IsDBNull(0) ? reader.GetInt32(0) : 0,
                            quantidade_item = !reader.IsDBNull(1) ? reader.GetInt32(1) : 0,
                            total_compra_item = !reader.IsDBNull(2) ? reader.GetDecimal(2) : 0,
                            valor_compra = !reader.IsDBNull(3) ? reader.GetDecimal(3) : 0,
                            tag = !reader.IsDBNull(4) ? reader.GetString(4) : "",
                            percentual_desconto = !reader.IsDBNull(5) ? reader.GetDecimal(5) : 0,
                            quantidade_item_combo = !reader.IsDBNull(6) ? reader.GetInt32(6) : 0,
                            
                        };
                    }
                }
            }
        }
        /// <summary>
        /// Returns quantidade_descontada for one product and terminal, or 0 when no split row
        /// exists. Only the first row is read if several match.
        /// </summary>
        public decimal GetQuantidadeDescontada(int IdProduto, int IdTerminal, SqlTransaction Tran)
        {
            string sSql = "SELECT quantidade_descontada " +
                          "      FROM produto_promocao_combo_rateio_temp (NOLOCK)" +
                          " WHERE terminal_id = @terminal_id AND produto_id = @produto_id";

            decimal iRetorno = 0;
            try
            {

                using (SqlCommand Command = _connection.CreateCommand())
                {

                    Command.CommandType = CommandType.Text;
                    // Runs under the caller's transaction so it sees increments made by
                    // AtualizarRateio in the same transaction.
                    Command.Transaction = Tran;
                    Command.CommandText = sSql;
                    Command.Parameters.Add("@terminal_id", System.Data.SqlDbType.Int).Value = IdTerminal;
                    Command.Parameters.Add("@produto_id", System.Data.SqlDbType.Int).Value = IdProduto;
                    using (SqlDataReader reader = Command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            reader.Read();
                            // A NULL in this column makes GetDecimal throw, unlike the mapping in
                            // PromocaoRateio, which defaults NULL to 0.
                            iRetorno = reader.GetDecimal(0);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return iRetorno;
        }

        /// <summary>
        /// Aggregates a terminal's temp lines per product against the quantity discount settings on
        /// produto rather than on combos. It yields the summed quantity, the quantity times value
        /// total, and the discount settings. No inativo filter applies here.
        /// </summary>
        public IEnumerable<POJOS.ProdutoPromocaoCombo> ProdutosPromocaoPorQuantidade(int IdTerminal)
        {
            string sSql = " SELECT  T.produto_id , SUM(T.quantidade_item) AS quantidade_item_combo,  " +
                        " sum(T.quantidade_item * T.total_compra_item) AS total_compra_item ,  " +
                        " P.quantidade_desconto, P.quantidade_limite_desconto_por_quantidade ,  " +
                        " P.tipo_desconto_por_quantidade, p.desconto_por_quantidade  " +
                        " FROM produto_promocao_combo_temp T(NOLOCK) " +
                        " INNER JOIN produto P(NOLOCK)ON(P.produto_id = t.produto_id) " +
                        " WHERE terminal_id = @terminal_id" +
                        " GROUP BY T.produto_id, P.quantidade_desconto, P.quantidade_limite_desconto_por_quantidade , P.tipo_desconto_por_quantidade, p.desconto_por_quantidade ";
            // Like ValidaPromocaoCombo, this iterator has no transaction, and the query runs only
            // once the result is enumerated.
            using (SqlCommand Command = _connection.CreateCommand())
            {
                Command.CommandType = CommandType.Text;
                Command.CommandText = sSql;
                Command.Parameters.Add("@terminal_id", System.Data.SqlDbType.Int).Value = IdTerminal;
                using (SqlDataReader reader = Command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // quantidade_item receives the summed basket quantity. The other fields
                        // copy the product's settings, with "" and 0 used for NULLs.
                        yield return new POJOS.ProdutoPromocaoCombo()
                        {
                            produto_id = !reader.IsDBNull(0) ? reader.GetInt32(0) : 0,
                            quantidade_item = !reader.IsDBNull(1) ? reader.GetInt32(1) : 0,
                            total_compra_item = !reader.IsDBNull(2) ? reader.GetDecimal(2) : 0,
                            quantidade_desconto = !reader.IsDBNull(3) ? reader.GetDecimal(3) : 0,
                            quantidade_limite_desconto_por_quantidade = !reader.IsDBNull(4) ? reader.GetDecimal(4) : 0,
                            tipo_desconto_por_quantidade = !reader.IsDBNull(5) ? reader.GetString(5) : "",
                            desconto_por_quantidade = !reader.IsDBNull(6) ? reader.GetDecimal(6) : 0,
                        };
                    }
                }
            }
        }

        /// <summary>
        /// Returns the combined quantity times value total of a terminal's temp lines whose product
        /// has an active combo.
        /// </summary>
        public decimal GetTotalProdutosPromocaoCombo(int IdTerminal)
        {
            decimal decRetorno = 0;
            // A product matching more than one active combo row is joined once per match, so its
            // lines are added once for each such row.
            string sSql = " SELECT SUM(P.total_compra_item * p.quantidade_item) AS total_compra_item " +
                        "  FROM produto_promocao_combo_temp P(NOLOCK)" +
                        "  INNER JOIN produto_promocao_combo C (NOLOCK)ON(c.produto_id = p.produto_id)" +
                        "  WHERE C.inativo = 'N' AND P.terminal_id = @terminal_id ";

            try
            {
                using (SqlCommand Command = _connection.CreateCommand())
                {

                    Command.CommandType = CommandType.Text;
                    Command.CommandText = sSql;
                    Command.Parameters.Add("@terminal_id", System.Data.SqlDbType.Int).Value = IdTerminal;
                    using (SqlDataReader reader = Command.ExecuteReader())
                    {
                        // SUM over no matching rows still returns one row holding NULL, so HasRows
                        // is true. The IsDBNull check is what leaves the result at 0 for an empty
                        // basket.
                        if (reader.HasRows)
                        {
                            reader.Read();
                            if (!reader.IsDBNull(0))
                            {
                                decRetorno = reader.GetDecimal(0);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return decRetorno;
        }
    }
}
