/*
 * Reads and writes rows of the orcamento_item table through one SqlConnection supplied at
 * construction, mapping each row to and from an OrcamentoItem. Inserts and updates run
 * parameterized commands and join a SqlTransaction when the caller passes one. Full-row reads
 * share the sSqlPadrao SELECT, which joins product and unit-of-measure data, and the readers
 * depend on its column order. The class's own code never opens or closes the connection, so the
 * caller must manage its state. The iterator methods keep a reader open on that connection until
 * enumeration ends.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using POJOS;
using System.Collections;

namespace DAO

{
    /// <summary>
    /// Data access for budget line items; each instance works only on the connection it was built
    /// with.
    /// </summary>
    public class OrcamentoItemDAO
    {
        /// <summary>
        /// Shared by every command this class creates; it must already be open before any method
        /// that calls ExecuteNonQuery or ExecuteReader runs.
        /// </summary>
        private SqlConnection _connection;

        private string sSqlPadrao = " SELECT OI.orcamento_item_id " +
                                     ",  OI.orcamento_id" +
                                     ",  OI.produto_id" +
                                     ",  P.nome_produto" +
                                     "  ,     OI.preco_custo" +
                                     ",  OI.preco_venda" +
                                     ",  OI.percentual_acrescimo " +
                                     ",  OI.acrescimos " +
                                     ",  OI.percentual_desconto" +
                                     ",  OI.descontos" +
                                     ",  OI.quantidade" +
                                     ",  OI.preco_vendido" +
                                     ",  OI.total_item" +
                                     ",  OI.observacao " +
                                     ",  OI.data_validade " +
                                     ", OI.reservar_estoque " +
                                     "  ,   OI.entrega " +
                                     ",  P.ean_principal" +
                                     ",  U.sigla_saida" +
                                     ",  OI.local_estoque_id   "+
                                     " FROM orcamento_item OI (NOLOCK)  " +
                                     "  INNER JOIN produto P (NOLOCK) ON (p.produto_id = OI.produto_id) " +
                                     " INNER JOIN unidade_medida U (NOLOCK) ON (U.unidade_medida_id = P.unidade_medida_id) ";


        /// <summary>
        /// Stores the connection without checking it; a null connection only fails later, at the
        /// first CreateCommand call.
        /// </summary>
        public OrcamentoItemDAO(SqlConnection connection)
        {
            _connection = connection;
        }
        /// <summary>
        /// Inserts one item and returns the same model instance with orcamento_item_id set to the
        /// identity the database generated for the new row.
        /// </summary>
        public OrcamentoItem InserirRegistro(OrcamentoItem model, SqlTransaction tran)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;

                    // The SET @id = SCOPE_IDENTITY() runs in the same batch, so it yields the
                    // identity created by this INSERT in this scope rather than one from another
                    // session. The entrega column is not part of this insert; only
                    // AtualizarRegistro writes it.
                    command.CommandText = " INSERT INTO orcamento_item " +
                    " (orcamento_id " +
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
                    ",  reservar_estoque "+
                    ", local_estoque_id " +
                    ", observacao " +
                    " )  " +
                    " VALUES (@orcamento_id " +
                    ", @produto_id " +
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
                    ",  @reservar_estoque ," +
               "@local_estoque_id," +
                    " @observacao " +
                    " )  SET @id = SCOPE_IDENTITY()";


                    // SqlClient binds parameters by name, so the order of these Add calls need not
                    // match the column list in the SQL text.
                    command.Parameters.Add("@local_estoque_id", SqlDbType.Int).Value = model.local_estoque_id;
                    command.Parameters.Add("@orcamento_id", SqlDbType.Int).Value = model.orcamento_id;
                    command.Parameters.Add("@produto_id", SqlDbType.Int).Value = model.produto_id;
                    command.Parameters.Add("@preco_custo", SqlDbType.Decimal).Value = model.preco_custo;
                    command.Parameters.Add("@preco_venda", SqlDbType.Decimal).Value = model.preco_venda;
                    command.Parameters.Add("@preco_vendido", SqlDbType.Decimal).Value = model.preco_vendido;
                    command.Parameters.Add("@percentual_acrescimo", SqlDbType.Decimal).Value = model.percentual_acrescimo;
                    command.Parameters.Add("@acrescimos", SqlDbType.Decimal).Value = model.acrescimos;
                    command.Parameters.Add("@percentual_desconto", SqlDbType.Decimal).Value = model.percentual_desconto;
                    command.Parameters.Add("@descontos", SqlDbType.Decimal).Value = model.descontos;
                    command.Parameters.Add("@quantidade", SqlDbType.Decimal).Value = model.quantidade;
                    command.Parameters.Add("@total_item", SqlDbType.Decimal).Value = model.total_item;
                    command.Parameters.Add("@observacao", SqlDbType.NVarChar).Value = model.observacao;

                    // A null DateTime? must be sent as DBNull.Value; a parameter whose Value is
                    // null counts as not supplied, and the command would fail.
                    if (model.data_validade.HasValue)
                    {
                        command.Parameters.Add("@data_validade", SqlDbType.DateTime).Value = model.data_validade;
                    }
                    else
                    {
                        command.Parameters.Add("@data_validade", SqlDbType.DateTime).Value = DBNull.Value;
                    }

                    command.Parameters.Add("@reservar_estoque", SqlDbType.NVarChar).Value = model.reservar_estoque;

                    // Output parameter that receives the new identity; AddWithValue with 0 gives
                    // it an Int type so the value assigned inside the batch comes back as an
                    // integer.
                    command.Parameters.AddWithValue("@id", 0).Direction = System.Data.ParameterDirection.Output;

                    // When the connection has a pending local transaction, SqlClient refuses to
                    // run a command that is not enlisted in it, so the caller's transaction is
                    // attached before execution.
                    if (tran != null) { command.Transaction = tran; }

                    command.ExecuteNonQuery();
                    // Output parameter values are filled in only after the command has run, so
                    // this read has to come after ExecuteNonQuery.
                    model.orcamento_item_id = Convert.ToInt32(command.Parameters["@id"].Value);

                }
            }
            catch (Exception err)
            {
                // Sends the database exception on to the caller; the model's id is then not
                // updated.
                throw err;
            }
            return model;


        }
        /// <summary>
        /// Overwrites every editable column of the row whose orcamento_item_id matches the model,
        /// including entrega. If no row matches, nothing changes and no error is raised, because
        /// the affected-row count is ignored.
        /// </summary>
        public void AtualizarRegistro(OrcamentoItem model, SqlTransaction tran)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;

                    command.CommandText = " UPDATE orcamento_item " +
                    " SET   " +
                    "     orcamento_id = @orcamento_id " +
                    ",  produto_id =  @produto_id " +
                    " ,  preco_custo =  @preco_custo " +
                    " ,  preco_venda =  @preco_venda " +
                    " ,  preco_vendido =  @preco_vendido " +
                    " ,  percentual_acrescimo =  @percentual_acrescimo " +
                    " ,  acrescimos =  @acrescimos " +
                    " ,  percentual_desconto =  @percentual_desconto " +
                    " ,  descontos =  @descontos " +
                    " ,  quantidade =  @quantidade " +
                    " ,  total_item =  @total_item " +
                    " ,  data_validade =  @data_validade " +
                    " ,  reservar_estoque = @reservar_estoque ,"+
                    " local_estoque_id = @local_estoque_id ," +
                    " observacao =  @observacao , " +
                    "  entrega =  @entrega " +
                    "   " +
                    " WHERE orcamento_item_id = @orcamento_item_id";



                    command.Parameters.Add("@local_estoque_id", SqlDbType.Int).Value = model.local_estoque_id;
                    command.Parameters.Add("@orcamento_id", SqlDbType.Int).Value = model.orcamento_id;
                    command.Parameters.Add("@produto_id", SqlDbType.Int).Value = model.produto_id;
                    command.Parameters.Add("@preco_custo", SqlDbType.Decimal).Value = model.preco_custo;
                    command.Parameters.Add("@preco_venda", SqlDbType.Decimal).Value = model.preco_venda;
                    command.Parameters.Add("@preco_vendido", SqlDbType.Decimal).Value = model.preco_vendido;
                    command.Parameters.Add("@percentual_acrescimo", SqlDbType.Decimal).Value = model.percentual_acrescimo;
                    command.Parameters.Add("@acrescimos", SqlDbType.Decimal).Value = model.acrescimos;
                    command.Parameters.Add("@percentual_desconto", SqlDbType.Decimal).Value = model.percentual_desconto;
                    command.Parameters.Add("@descontos", SqlDbType.Decimal).Value = model.descontos;
                    command.Parameters.Add("@quantidade", SqlDbType.Decimal).Value = model.quantidade;
                    command.Parameters.Add("@total_item", SqlDbType.Decimal).Value = model.total_item;
                    command.Parameters.Add("@observacao", SqlDbType.NVarChar).Value = model.observacao;
                    command.Parameters.Add("@orcamento_item_id", SqlDbType.Int).Value = model.orcamento_item_id;

                    // Same null handling as the insert: an empty expiry date is stored as SQL
                    // NULL.
                    if (model.data_validade.HasValue)
                    {
                        command.Parameters.Add("@data_validade", SqlDbType.DateTime).Value = model.data_validade;
                    }
                    else
                    {
                        command.Parameters.Add("@data_validade", SqlDbType.DateTime).Value = DBNull.Value;
                    }

                    command.Parameters.Add("@reservar_estoque", SqlDbType.NVarChar).Value = model.reservar_estoque;
                    command.Parameters.Add("@entrega", SqlDbType.Int).Value = model.entrega;
                   

                    if (tran != null) { command.Transaction = tran; }

                    command.ExecuteNonQuery();

                }
            }
            catch (Exception err)
            {
                throw err;
            }
        }
        /// <summary>
        /// Writes only the discount amount and percentage, leaving preco_vendido and total_item as
        /// stored; AtualizaValores is the method that writes those.
        /// </summary>
        public void AtualizarDesconto(OrcamentoItem model, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;

                    command.CommandText = " UPDATE orcamento_item " +
                           " SET  descontos " +
                           " =  @valor_desconto , " +
                           "    percentual_desconto " +
                           " =  @percentual_desconto " +
                           "    WHERE orcamento_item_id = @orcamento_item_id";
                             

                    // The parameter is named @valor_desconto but carries model.descontos into the
                    // descontos column.
                    command.Parameters.Add("@valor_desconto", SqlDbType.Decimal).Value = model.descontos;
                    command.Parameters.Add("@percentual_desconto", SqlDbType.Decimal).Value = model.percentual_desconto;
                    command.Parameters.Add("@orcamento_item_id", SqlDbType.Int).Value = model.orcamento_item_id;

                    if (Tran != null) { command.Transaction = Tran; }

                    command.ExecuteNonQuery();

                }
            }
            catch (Exception err)
            {
                throw err;
            }
        }
        /// <summary>
        /// Writes only the list price, the sold price and the line total for one item, identified
        /// by model.orcamento_item_id; discounts and surcharges are left untouched.
        /// </summary>
        public void AtualizaValores(OrcamentoItem model, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;

                    command.CommandText = " UPDATE orcamento_item " +
                           " SET  preco_venda " +
                           " =  @preco_venda , " +
                           "    preco_vendido " +
                           " =  @preco_vendido , " +
                           "    total_item " +
                           " =  @total_item " +
                           "    WHERE "+
                           " orcamento_item_id = @orcamento_item_id";


                    command.Parameters.Add("@preco_venda", SqlDbType.Decimal).Value = model.preco_venda;
                    command.Parameters.Add("@preco_vendido", SqlDbType.Decimal).Value = model.preco_vendido;
                    command.Parameters.Add("@total_item", SqlDbType.Decimal).Value = model.total_item;
                    command.Parameters.Add("@orcamento_item_id", SqlDbType.Int).Value = model.orcamento_item_id;

                    if (Tran != null) { command.Transaction = Tran; }

                    command.ExecuteNonQuery();

                }
            }
            catch (Exception err)
            {
                throw err;
            }
        }
        /// <summary>
        /// Writes only the surcharge amount and percentage for one item; like the other partial
        /// updates, it succeeds silently when the id matches no row.
        /// </summary>
        public void AtualizarAcrescimo(OrcamentoItem model, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;

                    command.CommandText = " UPDATE orcamento_item " +
                           " SET  acrescimos " +
                           " =  @acrescimos , " +
                           " percentual_acrescimo " +
                           " =  @percentual_acrescimo " +
                           "    WHERE orcamento_item_id = @orcamento_item_id";


                    command.Parameters.Add("@acrescimos", SqlDbType.Decimal).Value = model.acrescimos;
                    command.Parameters.Add("@percentual_acrescimo", SqlDbType.Decimal).Value = model.percentual_acrescimo;
                    command.Parameters.Add("@orcamento_item_id", SqlDbType.Int).Value = model.orcamento_item_id;

                    if (Tran != null) { command.Transaction = Tran; }

                    command.ExecuteNonQuery();

                }
            }
            catch (Exception err)
            {
                throw err;
            }
        }
        /// <summary>
        /// Changes only the stock-reservation flag and takes the raw values instead of a model, so
        /// the caller does not need to load the item first.
        /// </summary>
        public void AtualizaReserva(string StatusReserva, int IdOrcamentoItem, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;

                    command.CommandText = " UPDATE orcamento_item " +
                           " SET  reservar_estoque " +
                           " =  @reservar_estoque " +
                           "    WHERE orcamento_item_id = @orcamento_item_id";


                    command.Parameters.Add("@reservar_estoque", SqlDbType.NVarChar).Value = StatusReserva;
                    command.Parameters.Add("@orcamento_item_id", SqlDbType.Int).Value = IdOrcamentoItem;

                    if (Tran != null) { command.Transaction = Tran; }

                    command.ExecuteNonQuery();

                }
            }
            catch (Exception err)
            {
                throw err;
            }
        }

        /// <summary>
        /// Returns true when at least one row was deleted and false when model.orcamento_item_id
        /// matched nothing; database errors are rethrown and do not return false.
        /// </summary>
        public bool ExcluirRegistro(OrcamentoItem model, SqlTransaction tran)
        {
            bool bSucesso = false;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = "DELETE FROM orcamento_item " +
                        " WHERE orcamento_item_id=@Id";
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = model.orcamento_item_id;

                    if (tran != null) { command.Transaction = tran; }

                    if (command.ExecuteNonQuery() > 0)
                    {
                        bSucesso = true;
                    }
                }
            }
            catch (Exception err)
            {
                throw err;
            }
            return bSucesso;
        }
        /// <summary>
        /// Looks up one item by id, using only Keys[0]; calling it with no keys throws
        /// IndexOutOfRangeException. Returns null when no row matches. It does not enlist in a
        /// transaction.
        /// </summary>
        public OrcamentoItem LocalizarRegistro(params object[] Keys)
        {
            OrcamentoItem model = null;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = sSqlPadrao +
                        " WHERE OI.orcamento_item_id=@Id";
                    command.Parameters.Add("@Id", SqlDbType.Int).Value =
                        Keys[0];

                    // HasRows followed by a single Read takes only the first row; because the
                    // filter is on the primary key, at most one row is expected.
                    using (SqlDataReader dr = command.ExecuteReader())
                    {
                        if (dr.HasRows)
                        {
                            model = new OrcamentoItem();
                            dr.Read();
                            model.orcamento_item_id = dr.GetInt32(0);
                            model.orcamento_id = dr.GetInt32(1);
                            model.produto_id = dr.GetInt32(2);
                            // GetString and GetInt32 throw on SQL NULL, so the columns read here
                            // without an IsDBNull check must never be NULL; only columns 14 and 19
                            // are checked.
                            model.NomeProduto = dr.GetString(3);
                            model.preco_custo = dr.GetDecimal(4);
                            model.preco_venda = dr.GetDecimal(5);
                            model.percentual_acrescimo = dr.GetDecimal(6);
                            model.acrescimos = dr.GetDecimal(7);
                            model.percentual_desconto = dr.GetDecimal(8);
                            model.descontos = dr.GetDecimal(9);
                            model.quantidade = dr.GetDecimal(10);
                            model.preco_vendido = dr.GetDecimal(11);
                            model.total_item = dr.GetDecimal(12);
                            model.observacao = dr.GetString(13);

                            // A NULL expiry date becomes a null DateTime?, which matches how the
                            // insert and update methods write it.
                            model.data_validade = (dr.IsDBNull(14) ? (DateTime?)null : dr.GetDateTime(14));
                            model.reservar_estoque = dr.GetString(15);
                            model.entrega = dr.GetInt32(16);
                            model.Ean = dr.GetString(17);
                            model.UnidadeSaida = dr.GetString(18);
                            // A NULL stock location is read as 0. For example, a row with
                            // local_estoque_id NULL loads as 0, and a later AtualizarRegistro then
                            // stores 0 and not NULL.
                            model.local_estoque_id = (!dr.IsDBNull(19) ? dr.GetInt32(19) : 0);


                        }
                    }
                }
            }
            catch (Exception err)
            {
                throw err;
            }
            return model;
        }
        /// <summary>
        /// Returns every item of one budget as a DataTable whose column names come from sSqlPadrao.
        /// SqlDataAdapter.Fill opens a closed connection and closes it again afterwards, so this
        /// method also works when the connection is closed.
        /// </summary>
        public DataTable carragaItens(int orcamento_id)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = sSqlPadrao +
                    " WHERE OI.orcamento_id=@Id";
                command.Parameters.Add("@Id", SqlDbType.Int).Value =
                    orcamento_id;

                try
                {
                    SqlDataAdapter da = new SqlDataAdapter(command);
                    DataTable dt = new DataTable();
                    da.Fill(dt);
                    return dt;
                }
                catch (Exception err)
                {
                    throw err;
                }
            }
        }
        /// <summary>
        /// Runs the given SQL text exactly as passed and returns the result as a DataTable; the
        /// caller builds the whole statement, including any filter.
        /// </summary>
        public DataTable getDataTable(String sqlConsulta)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = sqlConsulta;

                try
                {
                    SqlDataAdapter da = new SqlDataAdapter(command);
                    DataTable dt = new DataTable();
                    da.Fill(dt);
                    return dt;
                }
                catch (Exception err)
                {
                    throw err;
                }
            }
        }
        /// <summary>
        /// Iterator: the query does not run until enumeration starts. The command and reader stay
        /// open until the loop ends or the enumerator is disposed, so the connection cannot run
        /// another command meanwhile, and a transaction passed here must still be active while
        /// enumerating.
        /// </summary>
        public IEnumerable<OrcamentoItem> TodosRegistros(int orcamento_idItem, SqlTransaction Tran)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = sSqlPadrao +
                     " WHERE OI.orcamento_id=@Id";

                command.Parameters.Add("@Id", SqlDbType.Int).Value = orcamento_idItem;

                if (Tran != null) { command.Transaction = Tran; }

                using (SqlDataReader dr = command.ExecuteReader())
                {

                    // Builds one new OrcamentoItem for each row, using the same ordinals and NULL
                    // handling as LocalizarRegistro.
                    while (dr.Read())
                    {
                        OrcamentoItem model = new OrcamentoItem
                        {
                            orcamento_item_id = dr.GetInt32(0),
                            orcamento_id = dr.GetInt32(1),
                            produto_id = dr.GetInt32(2),
                            NomeProduto = dr.GetString(3),
                            preco_custo = dr.GetDecimal(4),
                            preco_venda = dr.GetDecimal(5),
                            percentual_acrescimo = dr.GetDecimal(6),
                            acrescimos = dr.GetDecimal(7),
                            percentual_desconto = dr.GetDecimal(8),
                            descontos = dr.GetDecimal(9),
                            quantidade = dr.GetDecimal(10),
                            preco_vendido = dr.GetDecimal(11),
                            total_item = dr.GetDecimal(12),
                            observacao = dr.GetString(13),
                            data_validade = (dr.IsDBNull(14) ? (DateTime?)null : dr.GetDateTime(14)),
                            reservar_estoque = dr.GetString(15),
                            entrega = dr.GetInt32(16),
                            Ean = dr.GetString(17),
                            UnidadeSaida = dr.GetString(18),
                           local_estoque_id  =(!dr.IsDBNull(19) ? dr.GetInt32(19) : 0)

                        };
                        // Each model is handed out while the reader is still positioned on its
                        // row, and the next row is read only when the caller asks for it.
                        yield return model;
                    }
                }
            }
        }
        /// <summary>
        /// Iterator over caller-built SQL, used for a summary projection. The result set must
        /// return these nine columns in this order: quantity, output unit, EAN, product name, sold
        /// price, line total, surcharges, discounts and observation. All other model fields keep
        /// their defaults.
        /// </summary>
        public IEnumerable<OrcamentoItem> OrcamentoItens(string Sql)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = Sql;

                using (SqlDataReader dr = command.ExecuteReader())
                {

                    while (dr.Read())
                    {
                        // Every column is checked for NULL here: numbers fall back to 0 and text
                        // falls back to an empty string, so outer joins or missing data do not
                        // throw.
                        OrcamentoItem model = new OrcamentoItem
                        {
                            quantidade = (!dr.IsDBNull(0) ? dr.GetDecimal(0) : 0),
                            UnidadeSaida =  (!dr.IsDBNull(1) ?  dr.GetString(1) : ""),
                            Ean = (!dr.IsDBNull(2) ? dr.GetString(2) : ""),
                            NomeProduto = (!dr.IsDBNull(3) ? dr.GetString(3) : ""),
                            preco_vendido = (!dr.IsDBNull(4) ? dr.GetDecimal(4) : 0),
                            total_item = (!dr.IsDBNull(5) ? dr.GetDecimal(5) : 0),
                            acrescimos = (!dr.IsDBNull(6) ? dr.GetDecimal(6) : 0),
                            descontos = (!dr.IsDBNull(7) ? dr.GetDecimal(7) : 0),
                            observacao = (!dr.IsDBNull(8) ? dr.GetString(8) : "")      
                        };
                        yield return model;
                    }
                }
            }
        }
    }
}
