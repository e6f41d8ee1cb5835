/*
 * Reads and writes rows of the pre_venda_item table through one SqlConnection that the caller
 * supplies, mapping them to and from PreVendaItem objects. Write methods take an optional
 * SqlTransaction and attach it to their command, so several changes can commit or roll back
 * together; the reading methods set no transaction. The single-row and list reads share the column
 * list in sSqlPadrao, so their reader indexes depend on its order. Comma-separated id lists go
 * through MontarParametrosIn, which turns them into numbered parameters for IN clauses. Several
 * readers are iterators whose query runs only when the caller enumerates the result.
 */
namespace DAO
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using POJOS;

    /// <summary>
    /// Holds no state besides the connection, so one instance can serve any number of calls on it.
    /// Only SqlDataAdapter.Fill in carragaItens opens the connection on its own; every other method
    /// expects it to be open already.
    /// </summary>
    public class PreVendaItemDAO
    {
        string sSqlPadrao = " SELECT OI.pre_venda_item_id ," +
           "  OI.pre_venda_id," +
           "  OI.produto_id," +
           "  P.nome_produto, " +
           "    OI.preco_custo," +
           "  OI.preco_venda," +
           "  OI.percentual_acrescimo ," +
           "  OI.acrescimos ," +
           "  OI.percentual_desconto," +
           "  OI.descontos," +
           "  OI.quantidade," +
           "  OI.preco_vendido," +
           "  OI.total_item," +
           "  OI.observacao ," +
           "  OI.data_validade ," +
           "   OI.entrega ," +
             "  P.ean_principal," +
           "  U.sigla_saida ," +
           "  OI.reservar_estoque, " +
           "  OI.sngpc_movimento_id, " +
           "  OI.local_estoque_id, " +
           "  OI.produto_id_kit " +
          
           " FROM pre_venda_item OI (NOLOCK) " +
           "  INNER JOIN produto P (NOLOCK) ON (p.produto_id = OI.produto_id)" +
           " INNER JOIN unidade_medida U (NOLOCK) ON (U.unidade_medida_id = P.unidade_medida_id) ";


        /// <summary>
        /// Connection used by every command in this class; each method calls CreateCommand on it.
        /// </summary>
        SqlConnection _connection;

        public PreVendaItemDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        private static string MontarParametrosIn(SqlCommand command, string valores)
        {
            var nomes = new List<string>();
            // A null input counts as empty, and RemoveEmptyEntries drops the gaps left by repeated
            // commas. An empty list therefore adds no parameters and returns an empty string.
            string[] partes = (valores ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < partes.Length; i++)
            {
                string valor = partes[i].Trim();
                string nome = "@in" + i;
                int numero;
                // Values that parse as int are sent as Int so they compare as integer ids.
                // Anything else is sent as text, and SQL Server then converts it when it compares
                // it with the column.
                if (int.TryParse(valor, out numero))
                {
                    command.Parameters.Add(nome, SqlDbType.Int).Value = numero;
                }
                else
                {
                    command.Parameters.Add(nome, SqlDbType.NVarChar).Value = valor;
                }
                // Names follow the loop index, so they are unique within one command; calling this
                // twice on the same command would add @in0 a second time.
                nomes.Add(nome);
            }
            return string.Join(",", nomes);
        }

        /// <summary>
        /// Inserts one item and writes the new identity into model.pre_venda_item_id, then returns
        /// the same model object. quantidade_kit and produto_id_kit are written here, but
        /// AtualizarRegistro never changes them.
        /// </summary>
        public POJOS.PreVendaItem InserirRegistro(PreVendaItem model, SqlTransaction tran)
        {
            try
            {
                // The command is disposed at the end of the block, but the connection stays open
                // for the next call.
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = " INSERT INTO pre_venda_item (pre_venda_id " +
            ",  produto_id " +
            ",  preco_custo " +
            ",  preco_venda " +
            ",  preco_vendido " +
            ",  percentual_acrescimo " +
            ", acrescimos " +
            ",  percentual_desconto " +
            ", descontos " +
            ",  quantidade " +
            ",  total_item " +
            ",  data_validade " +
            ",  reservar_estoque " +
            ", entrega " +
            ", sngpc_movimento_id " +
            ", local_estoque_id " +
            ", produto_id_kit " +
            ", quantidade_kit " +
            ",  observacao ) " +
            " VALUES (@pre_venda_id " +
            ",  @produto_id " +
            ",  @preco_custo " +
            ",  @preco_venda " +
            ",  @preco_vendido " +
            ",  @percentual_acrescimo " +
            ", @acrescimos " +
            ",  @percentual_desconto " +
            ", @descontos " +
            ",  @quantidade " +
            ",  @total_item " +
            ",  @data_validade " +
            ",  @reservar_estoque " +
            ", @entrega " +
            ", @sngpc_movimento_id " +
            ", @local_estoque_id " +
            ", @produto_id_kit " +
            ", @quantidade_kit " +
            ", @observacao ) " +
            " SET @id = SCOPE_IDENTITY()";
                    // The parameters are matched by name, so the order in which they are added
                    // does not have to follow the column order in the INSERT.
                    cmd.Parameters.Add("@quantidade_kit", SqlDbType.Decimal).Value = model.quantidade_kit;
                    cmd.Parameters.Add("@produto_id_kit", SqlDbType.Int).Value = model.produto_id_kit;
                    cmd.Parameters.Add("@local_estoque_id", SqlDbType.Int).Value = model.local_estoque_id;
                    cmd.Parameters.Add("@sngpc_movimento_id", SqlDbType.Int).Value = model.sngpc_movimento_id;
                    cmd.Parameters.Add("@reservar_estoque", SqlDbType.NVarChar).Value = model.reservar_estoque;
                    cmd.Parameters.Add("@pre_venda_id", SqlDbType.Int).Value = model.pre_venda_id;
                    cmd.Parameters.Add("@produto_id", SqlDbType.Int).Value = model.produto_id;
                    cmd.Parameters.Add("@preco_custo", SqlDbType.Decimal).Value = model.preco_custo;
                    cmd.Parameters.Add("@preco_venda", SqlDbType.Decimal).Value = model.preco_venda;
                    cmd.Parameters.Add("@preco_vendido", SqlDbType.Decimal).Value = model.preco_vendido;
                    cmd.Parameters.Add("@percentual_acrescimo", SqlDbType.Decimal).Value = model.percentual_acrescimo;
                    cmd.Parameters.Add("@acrescimos", SqlDbType.Decimal).Value = model.acrescimos;
                    cmd.Parameters.Add("@percentual_desconto", SqlDbType.Decimal).Value = model.percentual_desconto;
                    cmd.Parameters.Add("@descontos", SqlDbType.Decimal).Value = model.descontos;
                    cmd.Parameters.Add("@quantidade", SqlDbType.Decimal).Value = model.quantidade;
                    cmd.Parameters.Add("@total_item", SqlDbType.Decimal).Value = model.total_item;
                    cmd.Parameters.Add("@observacao", SqlDbType.NVarChar).Value = model.observacao;

                    // A parameter whose Value is null counts as not supplied, so DBNull.Value is
                    // sent to store SQL NULL when there is no expiry date.
                    if (model.data_validade != null)
                    {
                        cmd.Parameters.Add("@data_validade", SqlDbType.DateTime).Value = model.data_validade;
                    }
                    else
                    {
                        cmd.Parameters.Add("@data_validade", SqlDbType.DateTime).Value = DBNull.Value;
                    }

                    cmd.Parameters.Add("@entrega", SqlDbType.Int).Value = model.entrega;
                    // AddWithValue with 0 infers an Int type. SET @id = SCOPE_IDENTITY() fills
                    // this output parameter in the same batch, so it returns the identity
                    // generated by this INSERT and not one generated by a trigger.
                    cmd.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                    // When the connection has a pending transaction, SqlClient requires each
                    // command to carry it. Passing the caller's transaction also lets the caller
                    // roll back this insert along with its other changes.
                    if (tran != null)
                    {
                        cmd.Transaction = tran;
                    }
                    cmd.ExecuteNonQuery();
                    // The output value is available once ExecuteNonQuery returns.
                    model.pre_venda_item_id = Convert.ToInt32(cmd.Parameters["@id"].Value);

                }
            }
            catch (Exception ex)
            {
                // Passes the method name and the error text to MsgErroException.GeraMsgException,
                // then rethrows, so the caller still sees the failure.
                MsgErroException.GeraMsgException("Metodo : PreVendaItemDAO.InsereRegistro\n Erro :" + ex.Message);
                throw ex;
            }
            return model;
        }

        /// <summary>
        /// Overwrites every editable column of the row identified by model.pre_venda_item_id with
        /// the values in model. If no row matches, nothing changes and no error is raised.
        /// </summary>
        public void AtualizarRegistro(POJOS.PreVendaItem model, SqlTransaction tran)
        {
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // produto_id_kit and quantidade_kit are not in the SET list, so their stored
                    // values survive an update.
                    cmd.CommandText = " UPDATE pre_venda_item " +
             " SET       " +
         "  pre_venda_id = @pre_venda_id " +
         ",  produto_id =  @produto_id  " +
         ",  preco_custo =  @preco_custo  " +
         ",  preco_venda =  @preco_venda  " +
         ",  preco_vendido =  @preco_vendido  " +
         ",  percentual_acrescimo =  @percentual_acrescimo  " +
         ",  acrescimos =  @acrescimos  " +
         ",  percentual_desconto =  @percentual_desconto  " +
         ",  descontos =  @descontos  " +
         ",  quantidade =  @quantidade  " +
         ",  total_item =  @total_item  " +
         ",  data_validade =  @data_validade  " +
         ",  reservar_estoque = @reservar_estoque " +
         ", entrega = @entrega " +
         ", sngpc_movimento_id= @sngpc_movimento_id" +
         ", local_estoque_id= @local_estoque_id" +
         ", observacao =  @observacao " +
         "    WHERE pre_venda_item_id = @pre_venda_item_id";
                    cmd.Parameters.Add("@local_estoque_id", SqlDbType.Int).Value = model.local_estoque_id;
                    cmd.Parameters.Add("@sngpc_movimento_id", SqlDbType.Int).Value = model.sngpc_movimento_id;
                    cmd.Parameters.Add("@reservar_estoque", SqlDbType.NVarChar).Value = model.reservar_estoque;
                    cmd.Parameters.Add("@pre_venda_id", SqlDbType.Int).Value = model.pre_venda_id;
                    cmd.Parameters.Add("@produto_id", SqlDbType.Int).Value = model.produto_id;
                    cmd.Parameters.Add("@preco_custo", SqlDbType.Decimal).Value = model.preco_custo;
                    cmd.Parameters.Add("@preco_venda", SqlDbType.Decimal).Value = model.preco_venda;
                    cmd.Parameters.Add("@preco_vendido", SqlDbType.Decimal).Value = model.preco_vendido;
                    cmd.Parameters.Add("@percentual_acrescimo", SqlDbType.Decimal).Value = model.percentual_acrescimo;
                    cmd.Parameters.Add("@acrescimos", SqlDbType.Decimal).Value = model.acrescimos;
                    cmd.Parameters.Add("@percentual_desconto", SqlDbType.Decimal).Value = model.percentual_desconto;
                    cmd.Parameters.Add("@descontos", SqlDbType.Decimal).Value = model.descontos;
                    cmd.Parameters.Add("@quantidade", SqlDbType.Decimal).Value = model.quantidade;
                    cmd.Parameters.Add("@total_item", SqlDbType.Decimal).Value = model.total_item;
                    cmd.Parameters.Add("@observacao", SqlDbType.NVarChar).Value = model.observacao;
                    // Same null-to-DBNull handling as in InserirRegistro, so clearing the date in
                    // the model clears it in the table.
                    if (model.data_validade != null)
                    {
                        cmd.Parameters.Add("@data_validade", SqlDbType.DateTime).Value = model.data_validade;
                    }
                    else
                    {
                        cmd.Parameters.Add("@data_validade", SqlDbType.DateTime).Value = DBNull.Value;
                    }

                    cmd.Parameters.Add("@entrega", SqlDbType.Int).Value = model.entrega;

                    // The WHERE key; a default 0 here would match no row.
                    cmd.Parameters.Add("@pre_venda_item_id", SqlDbType.Int).Value = model.pre_venda_item_id;
                    if (tran != null)
                    {
                        cmd.Transaction = tran;
                    }
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : PreVendaItemDAO.AtualizarRegistro\n Erro :" + ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Deletes the item row and, when the model carries a movement id, the related
        /// sngpc_movimento row as well, using the same command and transaction. The method returns
        /// true if either DELETE removed at least one row.
        /// </summary>
        public bool ExcluirRegistro(POJOS.PreVendaItem model, SqlTransaction tran)
        {
            bool retorno = false;
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;

                    cmd.CommandText = "DELETE FROM pre_venda_item " +
                        " WHERE pre_venda_item_id=@Id";

                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = model.pre_venda_item_id;

                    if (tran != null)
                    {
                        cmd.Transaction = tran;
                    }

                    // ExecuteNonQuery returns the number of rows affected, so 0 means no item with
                    // that id existed.
                    if (cmd.ExecuteNonQuery() > 0)
                    {
                        retorno = true;
                    }

                    // The movement id comes from the model passed in, not from the deleted row, so
                    // the caller must have loaded it, for example with LocalizarRegistro.
                    if (model.sngpc_movimento_id != 0)
                    {
                        if (tran != null)
                        {
                            cmd.Transaction = tran;
                        }

                        cmd.CommandText = "DELETE FROM sngpc_movimento " +
                       " WHERE sngpc_movimento_id=@Id2";

                        // @Id is still in the collection but the new text does not use it. Adding
                        // @Id2 under a different name avoids a duplicate parameter name on the
                        // reused command.
                        cmd.Parameters.Add("@Id2", SqlDbType.Int).Value = model.sngpc_movimento_id;

                        // retorno becomes true if this second delete succeeds, even when the first
                        // one matched nothing.
                        if (cmd.ExecuteNonQuery() > 0)
                        {
                            retorno = true;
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
        /// Deletes every item of one pre-sale that has the given product, which can be more than
        /// one row. Unlike ExcluirRegistro, it leaves any sngpc_movimento rows in place. It returns
        /// true when at least one row was removed.
        /// </summary>
        public bool ExcluirRegistroProdutoSemEstoque(PreVendaItem model, SqlTransaction tran)
        {
            bool retorno = false;
            try {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;

                    cmd.CommandText = "DELETE FROM pre_venda_item " +
                        " WHERE pre_venda_id=@pre_venda_id AND produto_id = @produto_id";

                    cmd.Parameters.Add("@pre_venda_id", SqlDbType.Int).Value = model.pre_venda_id;
                    cmd.Parameters.Add("@produto_id", SqlDbType.Int).Value = model.produto_id;

                    if (tran != null)
                    {
                        cmd.Transaction = tran;
                    }

                    if (cmd.ExecuteNonQuery() > 0)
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
        /// Loads one item by primary key. Only Keys[0] is used, and it is sent as Int, so it must
        /// convert to an integer. The method returns null when no row matches.
        /// </summary>
        public POJOS.PreVendaItem LocalizarRegistro(params object[] Keys)
        {
            PreVendaItem model = null;
            try
            {

                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;

                    cmd.CommandText = sSqlPadrao + " WHERE OI.pre_venda_item_id=@Id";

                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];

                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        // pre_venda_item_id is the key, so at most one row is expected, and a
                        // single Read takes it.
                        if (reader.HasRows)
                        {
                            model = new PreVendaItem();
                            reader.Read();
                            model.pre_venda_item_id = reader.GetInt32(0);
                            model.pre_venda_id = reader.GetInt32(1);
                            model.produto_id = reader.GetInt32(2);
                            // This and the other GetString and GetInt32 calls without an IsDBNull
                            // check throw if the column holds NULL.
                            model.NomeProduto = reader.GetString(3);
                            model.preco_custo = reader.GetDecimal(4);
                            model.preco_venda = reader.GetDecimal(5);
                            model.percentual_acrescimo = reader.GetDecimal(6);
                            model.acrescimos = reader.GetDecimal(7);
                            model.percentual_desconto = reader.GetDecimal(8);
                            model.descontos = reader.GetDecimal(9);
                            model.quantidade = reader.GetDecimal(10);
                            model.preco_vendido = reader.GetDecimal(11);
                            model.total_item = reader.GetDecimal(12);
                            model.observacao = reader.GetString(13);
                            // The expiry date maps NULL to a null DateTime?.
                            model.data_validade = reader.IsDBNull(14) ? (DateTime?)null : reader.GetDateTime(14);
                            model.entrega = reader.GetInt32(15);
                            model.Ean = reader.GetString(16);
                            model.UnidadeSaida = reader.GetString(17);
                            model.reservar_estoque = reader.GetString(18);
                            // The three optional ids at indexes 19 to 21 map NULL to 0;
                            // ExcluirRegistro reads 0 in sngpc_movimento_id as having no movement
                            // to delete.
                            model.sngpc_movimento_id = !reader.IsDBNull(19) ? reader.GetInt32(19) : 0;
                            model.local_estoque_id = !reader.IsDBNull(20) ? reader.GetInt32(20) : 0;
                            model.produto_id_kit = !reader.IsDBNull(21) ? reader.GetInt32(21) : 0;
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
        /// Returns all items of one pre-sale as an untyped DataTable with the sSqlPadrao columns.
        /// The columns take their names from the SELECT list, so column-name bindings depend on
        /// that list.
        /// </summary>
        public DataTable carragaItens(int IdOrcamento)
        {
            using (var cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;

                cmd.CommandText = sSqlPadrao +  " WHERE OI.pre_venda_id=@Id";

                cmd.Parameters.Add("@Id", SqlDbType.Int).Value = IdOrcamento;

                try
                {
                    SqlDataAdapter da = new SqlDataAdapter(cmd);
                    DataTable dtRecordSet = new DataTable();
                    // Fill opens a closed connection and closes it again afterwards; if the
                    // connection is already open, it leaves it open.
                    da.Fill(dtRecordSet);

                    return dtRecordSet;
                }
                catch (Exception ex)
                {
                    throw ex;
                }

            }
        }


        /// <summary>
        /// Lazy list of the items of one pre-sale. The query runs on the first MoveNext, not when
        /// this method is called, and the reader keeps the connection busy until enumeration ends
        /// or the enumerator is disposed. produto_id_kit is not read here, so it keeps its default
        /// value.
        /// </summary>
        public IEnumerable<PreVendaItem> TodosRegistros(int IdPreVenda)
        {
            using (var command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;

                // Newest items come first because the identity key is sorted in descending order.
                command.CommandText = sSqlPadrao + " WHERE OI.pre_venda_id=@Id  ORDER BY OI.pre_venda_item_id DESC";

                command.Parameters.Add("@Id", SqlDbType.Int).Value = IdPreVenda;


                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new PreVendaItem
                        {
                            pre_venda_item_id = reader.GetInt32(0),
                            pre_venda_id = reader.GetInt32(1),
                            produto_id = reader.GetInt32(2),
                            NomeProduto = reader.GetString(3),
                            preco_custo = reader.GetDecimal(4),
                            preco_venda = reader.GetDecimal(5),
                            percentual_acrescimo = reader.GetDecimal(6),
                            acrescimos = reader.GetDecimal(7),
                            percentual_desconto = reader.GetDecimal(8),
                            descontos = reader.GetDecimal(9),
                            quantidade = reader.GetDecimal(10),
                            preco_vendido = reader.GetDecimal(11),
                            total_item = reader.GetDecimal(12),
                            observacao = reader.GetString(13),
                            data_validade = reader.IsDBNull(14) ? (DateTime?)null : reader.GetDateTime(14),
                            entrega = reader.GetInt32(15),
                            Ean = reader.GetString(16),
                            UnidadeSaida = reader.GetString(17),
                            reservar_estoque = reader.GetString(18),
                            sngpc_movimento_id = !reader.IsDBNull(19) ? reader.GetInt32(19) : 0,
                            local_estoque_id = !reader.IsDBNull(20) ? reader.GetInt32(20) : 0
                            
                        };
                    }
                }
            }
        }

        /// <summary>
        /// Counts the items of one pre-sale and returns 0 when it has none. COUNT(*) comes back as
        /// int, so GetInt32 fits; the loop runs once because the aggregate returns exactly one row.
        /// </summary>
        public int TotalRegistros(int IdPreVenda)
        {
            int retorno = 0;
            using (var cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;

                cmd.CommandText = "SELECT COUNT(*) from pre_venda_item (nolock) WHERE pre_venda_id=@Id ";

                cmd.Parameters.Add("@Id", SqlDbType.Int).Value = IdPreVenda;

                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        retorno = reader.GetInt32(0);
                    }
                }
            }
            return retorno;
        }


        /// <summary>
        /// Lazily builds invoice lines from the items of one or more pre-sales, whose ids arrive as
        /// a comma-separated string. Items are merged when they share product, unit, sold price,
        /// CFOP and CST, and their quantity, additions, discounts, total and cost are summed. For
        /// example, product 5 sold at 10.00 in quantities 2 and 3 across two pre-sales becomes one
        /// line with quantity 5. The same product at 9.50 forms a separate line.
        /// </summary>
        public IEnumerable<NfSaidaItens> GerarNotaItens(string Notas)
        {
            using (var command2 = _connection.CreateCommand())
            {
                string sql =

            "SELECT " +
            "                  NS.produto_id , " +
            "                  P.unidade_medida_id , " +
            "                   SUM(NS.quantidade) , " +
            "                   NS.preco_vendido , " +
            "                   SUM(NS.acrescimos) , " +
            "                   SUM(NS.descontos) , " +
            "                  SUM(NS.total_item), " +
            "                  SUM(NS.preco_custo), " +
            "                  P.CFOP_SAIDA_NFE, " +
            "                  P.CST_SAIDA " +

            "              FROM pre_venda_item  NS(NOLOCK) " +
            "             INNER JOIN produto P(NOLOCK) " +
            "             ON P.produto_id = NS.produto_id " +
            "             WHERE NS.pre_venda_id IN (" + MontarParametrosIn(command2, Notas) + ") " +
            "		  GROUP BY " +
            "             NS.produto_id , " +
            "                  P.unidade_medida_id ,  " +
            "				     NS.preco_vendido ,  " +
            "				   P.CFOP_SAIDA_NFE , " +
            "                  P.CST_SAIDA   ";

                command2.CommandType = CommandType.Text;

                command2.CommandText = sql;

                using (var reader2 = command2.ExecuteReader())
                {
                    while (reader2.Read())
                    {
                        // The CFOP and CST columns are read with GetString, so a product with NULL
                        // in either one throws during enumeration.
                        yield return new NfSaidaItens
                        {

                            produto_id = reader2.GetInt32(0),
                            unidademedida_id = reader2.GetInt32(1),
                            quantidade = reader2.GetDecimal(2),
                            preco_venda = reader2.GetDecimal(3),
                            valor_despesas = reader2.GetDecimal(4),
                            valor_desconto = reader2.GetDecimal(5),
                            valor_total = reader2.GetDecimal(6),
                            valor_custo = reader2.GetDecimal(7),
                            cfop = reader2.GetString(8),
                            cst = reader2.GetString(9)
                        };
                    }
                }
            }
        }

        /// <summary>
        /// Lazily returns the nf_saida_id of each pre-sale listed in Notas, one PreVenda per row,
        /// with no other field filled. Rows appear in whatever order the server returns them, and a
        /// NULL nf_saida_id throws on GetInt32.
        /// </summary>
        public IEnumerable<PreVenda> RetonarNfSaidaId_Pre_venda(string Notas)
        {
            using (var command2 = _connection.CreateCommand())
            {
                string sql =

            "SELECT " +
            "                  nf_saida_id " +
            "              FROM pre_venda (NOLOCK) " +
            "             WHERE pre_venda_id IN (" + MontarParametrosIn(command2, Notas) + ") ";



                command2.CommandType = CommandType.Text;

                command2.CommandText = sql;

                using (var reader2 = command2.ExecuteReader())
                {
                    while (reader2.Read())
                    {
                        yield return new PreVenda
                        {

                            nf_saida_id = reader2.GetInt32(0)

                        };
                    }
                }
            }
        }

        /// <summary>
        /// Lazily returns the ids from Notas that exist in nf_saida, each wrapped in a PreVenda
        /// object. Ids that match no row are simply absent from the result.
        /// </summary>
        public IEnumerable<PreVenda> RetonarNfSaidaId(string Notas)
        {
            using (var command2 = _connection.CreateCommand())
            {
                string sql =

            "SELECT " +
            "                  nf_saida_id " +
            "              FROM nf_saida (NOLOCK) " +
            "             WHERE nf_saida_id IN (" + MontarParametrosIn(command2, Notas) + ") ";



                command2.CommandType = CommandType.Text;

                command2.CommandText = sql;

                using (var reader2 = command2.ExecuteReader())
                {
                    while (reader2.Read())
                    {
                        yield return new PreVenda
                        {

                            nf_saida_id = reader2.GetInt32(0)

                        };
                    }
                }
            }
        }

        /// <summary>
        /// Runs the SQL text given by the caller, without parameters or a transaction, and maps
        /// each row by position. The query must return ten columns in this order: quantity, output
        /// unit, EAN, product name, sold price, subtotal, discounts, item total, cubic metres and
        /// reference. Every NULL becomes 0.00 or an empty string, so none of these columns can make
        /// the mapping fail on NULL.
        /// </summary>
        public IEnumerable<PreVendaItem> PreVendaItens(string Sql)
        {
            using (var command2 = _connection.CreateCommand())
            {
                command2.CommandType = CommandType.Text;
                command2.CommandText = Sql;

                using (var reader2 = command2.ExecuteReader())
                {
                    while (reader2.Read())
                    {

                        yield return new PreVendaItem
                        {
                            quantidade = !reader2.IsDBNull(0) ? reader2.GetDecimal(0) : 0.00M,
                            UnidadeSaida = !reader2.IsDBNull(1) ? reader2.GetString(1) : "",
                            Ean = !reader2.IsDBNull(2) ? reader2.GetString(2) : "",
                            NomeProduto = !reader2.IsDBNull(3) ? reader2.GetString(3) : "",
                            preco_vendido = !reader2.IsDBNull(4) ? reader2.GetDecimal(4) : 0.00M,
                            sub_total = !reader2.IsDBNull(5) ? reader2.GetDecimal(5) : 0.00M,
                            descontos = !reader2.IsDBNull(6) ? reader2.GetDecimal(6) : 0.00M,
                            total_item = !reader2.IsDBNull(7) ? reader2.GetDecimal(7) : 0.00M,
                            metro_cubico = !reader2.IsDBNull(8) ? reader2.GetDecimal(8) : 0.00M,
                            Referencia = !reader2.IsDBNull(9) ? reader2.GetString(9) : ""
                        };
                    }

                }
            }
        }

        /// <summary>
        /// Same positional contract as PreVendaItens for the first nine columns. The tenth column
        /// is read as a raw byte array for the photo, and NULL gives a null photo instead of an
        /// empty array.
        /// </summary>
        public IEnumerable<PreVendaItem> PreVendaItensFoto(string Sql)
        {
            using (var command2 = _connection.CreateCommand())
            {
                command2.CommandType = CommandType.Text;
                command2.CommandText = Sql;

                using (var reader2 = command2.ExecuteReader())
                {
                    while (reader2.Read())
                    {

                        yield return new PreVendaItem
                        {
                            quantidade = !reader2.IsDBNull(0) ? reader2.GetDecimal(0) : 0.00M,
                            UnidadeSaida = !reader2.IsDBNull(1) ? reader2.GetString(1) : "",
                            Ean = !reader2.IsDBNull(2) ? reader2.GetString(2) : "",
                            NomeProduto = !reader2.IsDBNull(3) ? reader2.GetString(3) : "",
                            preco_vendido = !reader2.IsDBNull(4) ? reader2.GetDecimal(4) : 0.00M,
                            sub_total = !reader2.IsDBNull(5) ? reader2.GetDecimal(5) : 0.00M,
                            descontos = !reader2.IsDBNull(6) ? reader2.GetDecimal(6) : 0.00M,
                            total_item  = !reader2.IsDBNull(7) ? reader2.GetDecimal(7) : 0.00M,
                            metro_cubico  = !reader2.IsDBNull(8) ? reader2.GetDecimal(8) : 0.00M,
                            foto = !reader2.IsDBNull(9) ? (byte[])reader2[9] : null
                        };
                    }

                }
            }
        }


        /// <summary>
        /// Updates only the discount amount and discount percentage of one item. total_item is left
        /// as it is, so a caller that wants the total to reflect the discount must update it
        /// separately.
        /// </summary>
        public void AtualizarDesconto(PreVendaItem model, SqlTransaction Tran)
        {
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = " UPDATE pre_venda_item " +
            " SET  " +
            "  descontos =  @valor_desconto " +
            ",     percentual_desconto =  @percentual_desconto " +
            "    WHERE pre_venda_item_id = @pre_venda_item_id";
                    cmd.Parameters.Add("@valor_desconto", SqlDbType.Decimal).Value = model.descontos;
                    cmd.Parameters.Add("@percentual_desconto", SqlDbType.Decimal).Value = model.percentual_desconto;
                    cmd.Parameters.Add("@pre_venda_item_id", SqlDbType.Int).Value = model.pre_venda_item_id;

                    if (Tran != null)
                    {
                        cmd.Transaction = Tran;
                    }
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Recalculates the total on the server from the stored quantidade and preco_vendido,
        /// rounded to 2 decimals. For example, 3 × 1.999 = 5.997 becomes 6.00. Only the id is read
        /// from model, so the new price or quantity must already be saved, inside the same
        /// transaction if there is one, before this call.
        /// </summary>
        public void AtualizarTotalItem(PreVendaItem model, SqlTransaction Tran)
        {
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = " UPDATE pre_venda_item " +
            " SET  " +
            "  total_item =  round(quantidade * preco_vendido,2) " +
            "    WHERE pre_venda_item_id = @pre_venda_item_id";
                    cmd.Parameters.Add("@pre_venda_item_id", SqlDbType.Int).Value = model.pre_venda_item_id;

                    if (Tran != null)
                    {
                        cmd.Transaction = Tran;
                    }
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Updates only the addition amount and percentage of one item, leaving prices and
        /// total_item unchanged.
        /// </summary>
        public void AtualizarAcrescimo(PreVendaItem model, SqlTransaction Tran)
        {
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = " UPDATE pre_venda_item " +
            " SET  " +
            "  acrescimos =  @acrescimos " +
            ",     percentual_acrescimo =  @percentual_acrescimo " +
            "    WHERE pre_venda_item_id = @pre_venda_item_id";
                    cmd.Parameters.Add("@acrescimos", SqlDbType.Decimal).Value = model.acrescimos;
                    cmd.Parameters.Add("@percentual_acrescimo", SqlDbType.Decimal).Value = model.percentual_acrescimo;
                    cmd.Parameters.Add("@pre_venda_item_id", SqlDbType.Int).Value = model.pre_venda_item_id;

                    if (Tran != null)
                    {
                        cmd.Transaction = Tran;
                    }

                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Writes list price, sold price and total exactly as they are in model, with no
        /// recalculation. Unlike AtualizarTotalItem, the caller is responsible for keeping
        /// total_item consistent with quantity and price.
        /// </summary>
        public void AtualizaValores(PreVendaItem model, SqlTransaction Tran)
        {
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = " UPDATE pre_venda_item " +
            " SET  " +
            "  preco_venda  =  @preco_venda " +
            ",        preco_vendido  =  @preco_vendido " +
            ",        total_item  =  @total_item " +
            "    WHERE  pre_venda_item_id = @pre_venda_item_id";
                    cmd.Parameters.Add("@preco_venda", SqlDbType.Decimal).Value = model.preco_venda;
                    cmd.Parameters.Add("@preco_vendido", SqlDbType.Decimal).Value = model.preco_vendido;
                    cmd.Parameters.Add("@total_item", SqlDbType.Decimal).Value = model.total_item;
                    cmd.Parameters.Add("@pre_venda_item_id", SqlDbType.Int).Value = model.pre_venda_item_id;
                    if (Tran != null)
                    {
                        cmd.Transaction = Tran;
                    }

                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Sums the quantity of one product across the items of every pre-sale whose
        /// status_pre_venda is 'A'. It returns 0.00 when there are none, and it runs outside any
        /// transaction.
        /// </summary>
        public decimal RetornaQuantidadeLancadaOutrasPreVendas(int ProdutoId)
        {
            string sql = " select sum(a.quantidade) from pre_venda_item (nolock) a inner join pre_venda (nolock) b on(a.pre_venda_id = b.pre_venda_id)" +
                  " where b.status_pre_venda = 'A'";

            try
            {
                using (var cmd = _connection.CreateCommand())
                {

                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = sql + " AND a.produto_id = @Id ";

                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = ProdutoId;

                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            reader.Read();
                            // SUM over no matching rows still returns one row whose value is NULL,
                            // so the IsDBNull check turns that into 0.00.
                            return reader.IsDBNull(0) ? 0.00M : reader.GetDecimal(0);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // Reached only if the reader returns no row at all. The aggregate normally returns one
            // row, so the branch above usually returns first.
            return 0.00M;
        }

        

    }
}
