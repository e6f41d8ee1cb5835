using POJOS;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;

namespace DAO
{
    public class OrdemServicoItemDAO
    {
        /// <summary>
        /// Never opened, closed or disposed in this class; every command is created from it and
        /// executed at once, so the caller must open it first and keeps ownership of it.
        /// </summary>
        private SqlConnection _connection;
        /// <summary>
        /// Shared SELECT and FROM text for the three readers, which read columns by ordinal: 0 to
        /// 14 are the item's own columns, 15 product name, 16 main EAN, 17 unit abbreviation, 18
        /// technician name, 19 plate, 20 model and 21 sales commission. Adding or reordering a
        /// column shifts every later index in all three readers. The INNER JOINs drop any item
        /// missing a product, order, technician person, PESSOA_VENDA row or unit, and an item
        /// repeats once per PESSOA_VENDA row of its technician. NOLOCK lets these reads see
        /// uncommitted rows.
        /// </summary>
        private string sSqlPadrao = " SELECT a.ordem_servico_item_id, a.ordem_servico_id, a.produto_id, " +
                                                           " a.tecnico_id, a.preco_custo, a.preco_venda, a.preco_vendido, a.valor_desconto, a.quantidade, " +
                                                           " a.total_item, a.observacao, a.percentual_desconto, a.peca_servico, a.reservar_estoque, " +
                                                           " a.local_estoque_id, b.nome_produto, b.ean_principal, u.sigla_saida, p.nome_pessoa, OS.placa, OS.modelo, pv.comissao_venda " +
                                  "  FROM ordem_servico_item (NOLOCK) a " +
                             " INNER JOIN PRODUTO (NOLOCK) b ON (a.produto_id=b.produto_id) " +
                             " INNER JOIN ordem_servico (NOLOCK) OS ON (OS.ordem_servico_id=a.ordem_servico_id) " +
                             " INNER JOIN PESSOA (NOLOCK) p ON (a.tecnico_id=p.pessoa_id) " +
                             " INNER JOIN PESSOA_VENDA (NOLOCK) pv ON (a.tecnico_id=pv.pessoa_id)  " +
                             " INNER JOIN unidade_medida (NOLOCK) U ON (b.unidade_medida_id=U.unidade_medida_id) ";

        /// <summary>
        /// Stores the connection as given with no check, so a null connection only fails at the
        /// first CreateCommand call.
        /// </summary>
        public OrdemServicoItemDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Inserts one item and writes the new identity back into model.ordem_servico_item_id,
        /// returning the same object it received. Every other column comes from the model, and the
        /// item id on entry is ignored.
        /// </summary>
        public OrdemServicoItem InserirRegistro(OrdemServicoItem model, SqlTransaction Tran)
        {

            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // SET @id = SCOPE_IDENTITY() runs in the same batch, so it returns the
                    // identity created by this INSERT even if a trigger inserts into another
                    // table; the value reaches C# through the output parameter added below.
                    cmd.CommandText = "INSERT INTO " +
                          "ordem_servico_item" +
                           "(ordem_servico_id, produto_id, tecnico_id, preco_custo, preco_venda, preco_vendido, valor_desconto, quantidade, total_item, observacao, percentual_desconto, peca_servico, reservar_estoque, local_estoque_id) " +
                           " VALUES(@ordem_servico_id, @produto_id, @tecnico_id, @preco_custo, @preco_venda, @preco_vendido, @valor_desconto, @quantidade, @total_item, @observacao, @percentual_desconto, @peca_servico, @reservar_estoque, @local_estoque_id) SET @id = SCOPE_IDENTITY()";
                    cmd.Parameters.Add("@ordem_servico_id", SqlDbType.Int).Value = model.ordem_servico_id;
                    cmd.Parameters.Add("@produto_id", SqlDbType.Int).Value = model.produto_id;
                    cmd.Parameters.Add("@tecnico_id", SqlDbType.Int).Value = model.tecnico_id;
                    cmd.Parameters.Add("@preco_custo", SqlDbType.Decimal).Value = model.preco_custo;
                    cmd.Parameters.Add("@preco_venda", SqlDbType.Decimal).Value = model.preco_venda;
                    cmd.Parameters.Add("@preco_vendido", SqlDbType.Decimal).Value = model.preco_vendido;
                    cmd.Parameters.Add("@valor_desconto", SqlDbType.Decimal).Value = model.valor_desconto;
                    cmd.Parameters.Add("@quantidade", SqlDbType.Decimal).Value = model.quantidade;
                    cmd.Parameters.Add("@total_item", SqlDbType.Decimal).Value = model.total_item;
                    // observacao, peca_servico and reservar_estoque go out as NVarChar. A C# null
                    // left as a parameter value is rejected by SqlClient at execution instead of
                    // being sent as SQL NULL, so these need non-null strings or DBNull.Value.
                    cmd.Parameters.Add("@observacao", SqlDbType.NVarChar).Value = model.observacao;
                    cmd.Parameters.Add("@percentual_desconto", SqlDbType.Decimal).Value = model.percentual_desconto;
                    cmd.Parameters.Add("@peca_servico", SqlDbType.NVarChar).Value = model.peca_servico;
                    cmd.Parameters.Add("@reservar_estoque", SqlDbType.NVarChar).Value = model.reservar_estoque;
                    cmd.Parameters.Add("@local_estoque_id", SqlDbType.Int).Value = model.local_estoque_id;

                    // AddWithValue with 0 makes @id an Int parameter; marking it Output makes
                    // ExecuteNonQuery replace its Value with what SET @id assigns.
                    cmd.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                    
                    // With a transaction pending on this connection, SqlClient requires the
                    // command to carry it; with null the command runs in autocommit mode.
                    if (Tran != null)
                    {
                        cmd.Transaction = Tran;
                    }
                    cmd.ExecuteNonQuery();
                    //  Recupera o Codido do Item inserida
                    model.ordem_servico_item_id = Convert.ToInt32(cmd.Parameters["@id"].Value);
                }
            }
            catch (Exception e)
            {
                // Passes the method name and error text to GeraMsgException, then rethrows, so the
                // caller still sees the failure and any transaction it holds is left for it to
                // roll back.
                MsgErroException.GeraMsgException("Metodo: InserirRegistro -  Erro:" + e.Message);
                throw e;
            }

            return model;
        }

        /// <summary>
        /// Overwrites every stored column of the row whose ordem_servico_item_id matches the model,
        /// including which order it belongs to, so a partly filled model stores defaults in the
        /// columns it leaves unset. If no row matches, zero rows change and nothing reports it.
        /// </summary>
        public void AtualizarRegistro(OrdemServicoItem model, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "UPDATE ordem_servico_item " +
                                             " SET ordem_servico_id = @ordem_servico_id, produto_id = @produto_id, tecnico_id = @tecnico_id, preco_custo = @preco_custo, preco_venda = @preco_venda, preco_vendido = @preco_vendido, valor_desconto = @valor_desconto, quantidade = @quantidade, total_item = @total_item, observacao = @observacao, percentual_desconto = @percentual_desconto, peca_servico = @peca_servico, reservar_estoque = @reservar_estoque, local_estoque_id = @local_estoque_id " +
                                             " WHERE ordem_servico_item_id = @ordem_servico_item_id";
                    cmd.Parameters.Add("@ordem_servico_item_id", SqlDbType.Int).Value = model.ordem_servico_item_id;
                    cmd.Parameters.Add("@ordem_servico_id", SqlDbType.Int).Value = model.ordem_servico_id;
                    cmd.Parameters.Add("@produto_id", SqlDbType.Int).Value = model.produto_id;
                    cmd.Parameters.Add("@tecnico_id", SqlDbType.Int).Value = model.tecnico_id;
                    cmd.Parameters.Add("@preco_custo", SqlDbType.Decimal).Value = model.preco_custo;
                    cmd.Parameters.Add("@preco_venda", SqlDbType.Decimal).Value = model.preco_venda;
                    cmd.Parameters.Add("@preco_vendido", SqlDbType.Decimal).Value = model.preco_vendido;
                    cmd.Parameters.Add("@valor_desconto", SqlDbType.Decimal).Value = model.valor_desconto;
                    cmd.Parameters.Add("@quantidade", SqlDbType.Decimal).Value = model.quantidade;
                    cmd.Parameters.Add("@total_item", SqlDbType.Decimal).Value = model.total_item;
                    cmd.Parameters.Add("@observacao", SqlDbType.NVarChar).Value = model.observacao;
                    cmd.Parameters.Add("@percentual_desconto", SqlDbType.Decimal).Value = model.percentual_desconto;
                    cmd.Parameters.Add("@peca_servico", SqlDbType.NVarChar).Value = model.peca_servico;
                    cmd.Parameters.Add("@reservar_estoque", SqlDbType.NVarChar).Value = model.reservar_estoque;
                    cmd.Parameters.Add("@local_estoque_id", SqlDbType.Int).Value = model.local_estoque_id;

                    if (Tran != null)
                    {
                        cmd.Transaction = Tran;
                    }

                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception e)
            {
                MsgErroException.GeraMsgException("Metodo: AtualizarRegistro -  Erro:" + e.Message);

                throw e;
            }
        }

        /// <summary>
        /// Deletes the item with the model's ordem_servico_item_id, the only property read. Returns
        /// true when at least one row was removed and false when none had that id, for example an
        /// id of 0 from a model never inserted.
        /// </summary>
        public bool ExcluirRegistro(OrdemServicoItem model, SqlTransaction Tran)
        {
            bool retorno = false;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;

                    cmd.CommandText = "DELETE FROM ordem_servico_item " +
                                             " WHERE ordem_servico_item_id = @id";

                    cmd.Parameters.Add("@id", SqlDbType.Int).Value = model.ordem_servico_item_id;

                    if (Tran != null)
                    {
                        cmd.Transaction = Tran;
                    }

                    if (cmd.ExecuteNonQuery() > 0)
                    {
                        retorno = true;
                    }
                }

            }
            catch (Exception E)
            {
                MsgErroException.GeraMsgException("Metodo: ExcluirRegistro -  Erro:" + E.Message);
                throw E;
            }


            return retorno;
        }

        /// <summary>
        /// Changes only valor_desconto and percentual_desconto of one item; prices, quantity and
        /// total_item stay as stored.
        /// </summary>
        public void AtualizarDesconto(OrdemServicoItem model, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;

                    cmd.CommandText = " UPDATE ordem_servico_item " +
                                  " SET  valor_desconto = " +
                                               " @valor_desconto , " +
                                              "     percentual_desconto = " +
                                               " @percentual_desconto " +
                                       "     WHERE ordem_servico_item_id = @ordem_servico_item_id";

                    cmd.Parameters.Add("@valor_desconto", SqlDbType.Decimal).Value = model.valor_desconto;
                    cmd.Parameters.Add("@percentual_desconto", SqlDbType.Decimal).Value = model.percentual_desconto;

                    cmd.Parameters.Add("@ordem_servico_item_id", SqlDbType.Int).Value = model.ordem_servico_item_id;

                    if (Tran != null)
                    {
                        cmd.Transaction = Tran;
                    }

                    cmd.ExecuteNonQuery();
                }

            }
            catch (Exception e)
            {
                // Unlike the other methods here, the error is rethrown without a GeraMsgException
                // call.
                throw e;
            }
        }

        /// <summary>
        /// Looks up one item by the id in Keys[0], and an empty Keys array throws
        /// IndexOutOfRangeException before any query runs. Returns null when no row matches. No
        /// transaction is attached to this command.
        /// </summary>
        public OrdemServicoItem LocalizarRegistro(params object[] Keys)
        {
            OrdemServicoItem retorno = null;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = sSqlPadrao + " WHERE a.ordem_servico_item_id=@Id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];

                    using (SqlDataReader ret = cmd.ExecuteReader())
                    {
                        // HasRows followed by a single Read takes only the first row. When the
                        // PESSOA_VENDA join yields several rows with the same item id, the rest
                        // are ignored.
                        if (ret.HasRows)
                        {
                            retorno = new OrdemServicoItem();
                            ret.Read();

                            retorno.ordem_servico_item_id = (ret.IsDBNull(0) ? 0 : ret.GetInt32(0));
                            retorno.ordem_servico_id = (ret.IsDBNull(1) ? 0 : ret.GetInt32(1));
                            retorno.produto_id = (ret.IsDBNull(2) ? 0 : ret.GetInt32(2));
                            retorno.tecnico_id = (ret.IsDBNull(3) ? 0 : ret.GetInt32(3));
                            retorno.preco_custo = (ret.IsDBNull(4) ? 0 : ret.GetDecimal(4));
                            retorno.preco_venda = (ret.IsDBNull(5) ? 0 : ret.GetDecimal(5));
                            retorno.preco_vendido = (ret.IsDBNull(6) ? 0 : ret.GetDecimal(6));
                            retorno.valor_desconto = (ret.IsDBNull(7) ? 0 : ret.GetDecimal(7));
                            retorno.quantidade = (ret.IsDBNull(8) ? 0 : ret.GetDecimal(8));
                            retorno.total_item = (ret.IsDBNull(9) ? 0 : ret.GetDecimal(9));
                            // Text columns fall back to the empty string and numeric ones to 0, so
                            // callers cannot tell a stored 0 or empty text from NULL.
                            retorno.observacao = (ret.IsDBNull(10) ? "" : ret.GetString(10));
                            retorno.percentual_desconto = (ret.IsDBNull(11) ? 0 : ret.GetDecimal(11));
                            retorno.peca_servico = (ret.IsDBNull(12) ? "" : ret.GetString(12));
                            retorno.reservar_estoque = (ret.IsDBNull(13) ? "" : ret.GetString(13));
                            retorno.local_estoque_id = (ret.IsDBNull(14) ? 0 : ret.GetInt32(14));
                            retorno.nome_produto = (ret.IsDBNull(15) ? "" : ret.GetString(15));
                            retorno.ean = (ret.IsDBNull(16) ? "" : ret.GetString(16));
                            // Only ordinals 0 to 17 are mapped here. nome_tecnico, placa, modelo
                            // and percentual_comissao are not filled by this method, even though
                            // the query returns them.
                            retorno.unidade_medida = (ret.IsDBNull(17) ? "" : ret.GetString(17));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                MsgErroException.GeraMsgException("Metodo: LocalizarRegistro -  Erro:" + e.Message);
                throw e;
            }
            return retorno;
        }

        /// <summary>
        /// Yields every item whose ordem_servico_id equals idItem and maps ordinals 0 to 18, which
        /// includes the technician name but not plate, model or commission. Being an iterator,
        /// nothing runs until enumeration starts, so the connection and Tran must still be valid
        /// then. The command and reader stay open until the loop ends or the enumerator is
        /// disposed.
        /// </summary>
        public IEnumerable<OrdemServicoItem> TodosRegistros(int idItem, SqlTransaction Tran)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = sSqlPadrao + " WHERE a.ordem_servico_id=@Id";
                command.Parameters.Add("@Id", SqlDbType.Int).Value = idItem;

                if (Tran != null)
                {
                    command.Transaction = Tran;
                }

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new OrdemServicoItem
                        {
                            ordem_servico_item_id = (reader.IsDBNull(0) ? 0 : reader.GetInt32(0)),
                            ordem_servico_id = (reader.IsDBNull(1) ? 0 : reader.GetInt32(1)),
                            produto_id = (reader.IsDBNull(2) ? 0 : reader.GetInt32(2)),
                            tecnico_id = (reader.IsDBNull(3) ? 0 : reader.GetInt32(3)),
                            preco_custo = (reader.IsDBNull(4) ? 0 : reader.GetDecimal(4)),
                            preco_venda = (reader.IsDBNull(5) ? 0 : reader.GetDecimal(5)),
                            preco_vendido = (reader.IsDBNull(6) ? 0 : reader.GetDecimal(6)),
                            valor_desconto = (reader.IsDBNull(7) ? 0 : reader.GetDecimal(7)),
                            quantidade = (reader.IsDBNull(8) ? 0 : reader.GetDecimal(8)),
                            total_item = (reader.IsDBNull(9) ? 0 : reader.GetDecimal(9)),
                            observacao = (reader.IsDBNull(10) ? "" : reader.GetString(10)),
                            percentual_desconto = (reader.IsDBNull(11) ? 0 : reader.GetDecimal(11)),
                            peca_servico = (reader.IsDBNull(12) ? "" : reader.GetString(12)),
                            reservar_estoque = (reader.IsDBNull(13) ? "" : reader.GetString(13)),
                            local_estoque_id = (reader.IsDBNull(14) ? 0 : reader.GetInt32(14)),
                            nome_produto = (reader.IsDBNull(15) ? "" : reader.GetString(15)),
                            ean = (reader.IsDBNull(16) ? "" : reader.GetString(16)),
                            unidade_medida = (reader.IsDBNull(17) ? "" : reader.GetString(17)),
                            nome_tecnico = (reader.IsDBNull(18) ? "" : reader.GetString(18))
                        };
                    }

                }
            }
        }

        /// <summary>
        /// Appends cWHERE after the shared SELECT as SQL text and yields all 22 mapped columns. The
        /// text must be a complete clause using the aliases a, b, OS, p, pv and U, for example
        /// "WHERE a.ordem_servico_id = 5". With "" the query is unfiltered; null is not equal to
        /// "", so it takes the first branch, but concatenating null adds nothing and it also runs
        /// unfiltered. No transaction is attached.
        /// </summary>
        public IEnumerable<OrdemServicoItem> ListaOrdemServicosItem(string cWHERE)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                if (cWHERE != "")
                {
                    command.CommandText = sSqlPadrao + " " + cWHERE;
                }
                else
                {
                    command.CommandText = sSqlPadrao;
                }


                // Each row is handed to the caller before the next Read, so the open reader
                // occupies the connection for the whole enumeration.
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new OrdemServicoItem
                        {
                            ordem_servico_item_id = (reader.IsDBNull(0) ? 0 : reader.GetInt32(0)),
                            ordem_servico_id = (reader.IsDBNull(1) ? 0 : reader.GetInt32(1)),
                            produto_id = (reader.IsDBNull(2) ? 0 : reader.GetInt32(2)),
                            tecnico_id = (reader.IsDBNull(3) ? 0 : reader.GetInt32(3)),
                            preco_custo = (reader.IsDBNull(4) ? 0 : reader.GetDecimal(4)),
                            preco_venda = (reader.IsDBNull(5) ? 0 : reader.GetDecimal(5)),
                            preco_vendido = (reader.IsDBNull(6) ? 0 : reader.GetDecimal(6)),
                            valor_desconto = (reader.IsDBNull(7) ? 0 : reader.GetDecimal(7)),
                            quantidade = (reader.IsDBNull(8) ? 0 : reader.GetDecimal(8)),
                            total_item = (reader.IsDBNull(9) ? 0 : reader.GetDecimal(9)),
                            observacao = (reader.IsDBNull(10) ? "" : reader.GetString(10)),
                            percentual_desconto = (reader.IsDBNull(11) ? 0 : reader.GetDecimal(11)),
                            peca_servico = (reader.IsDBNull(12) ? "" : reader.GetString(12)),
                            reservar_estoque = (reader.IsDBNull(13) ? "" : reader.GetString(13)),
                            local_estoque_id = (reader.IsDBNull(14) ? 0 : reader.GetInt32(14)),
                            nome_produto = (reader.IsDBNull(15) ? "" : reader.GetString(15)),
                            ean = (reader.IsDBNull(16) ? "" : reader.GetString(16)),
                            unidade_medida = (reader.IsDBNull(17) ? "" : reader.GetString(17)),
                            nome_tecnico = (reader.IsDBNull(18) ? "" : reader.GetString(18)),
                            placa = (reader.IsDBNull(19) ? "" : reader.GetString(19)),
                            modelo = (reader.IsDBNull(20) ? "":reader.GetString(20)),
                            percentual_comissao = (reader.IsDBNull(21) ? 0 : reader.GetDecimal(21))
                        }; ;
                    }

                }
            }
        }


    }
}
