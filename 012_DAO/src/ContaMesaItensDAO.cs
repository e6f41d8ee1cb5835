/*
 * Reads and writes rows of the conta_mesa_itens table over a SqlConnection supplied by the caller,
 * which must already be open because no method opens it. Lookups and listings share the sSqlPadrao
 * SELECT, which joins each item to produto by cardapio_id and is read back by column position into
 * ContaMesaItens objects. Inserts and deletes accept an optional SqlTransaction so several changes
 * can commit together, while updates, reads and counts run without one. SubTotal and the two count
 * methods query the table directly, filtered by conta_mesa_id and by pizza_mista or by configured
 * cardapio ids.
 */
using POJOS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace DAO
{
    public partial class ContaMesaItensDAO
    {
        /// <summary>
        /// Shared by every command this instance creates. The caller owns the connection's lifetime
        /// and open state.
        /// </summary>
        private SqlConnection _connection; 
        private string sSqlPadrao = " SELECT " +
            " C.conta_mesa_itens_id , " +
            " C.conta_mesa_id , " +
            " C.cardapio_id, " +
            " P.nome_produto , " +
            " C.quantidade, " +
            " C.preco_venda, " +
            " C.valor_taxa_servico, " +
            " C.valor_couvert, " +
            " C.valor_desconto, " +
            " C.valor_gorjeta, " +
            " C.observacoes , " +
            " C.data_cadastro, " +
            " C.vendedor_id,  " +
            " C.comissao_guia, " +
            " C.comissao_garcon,  " +
            " C.pizza_mista, " +
            " C.lugar  " +
            "  FROM " +
            " conta_mesa_itens  C (NOLOCk)  " +
            " INNER JOIN produto P (NOLOCk) " +
            " ON (P.produto_id = C.cardapio_id) ";


        /// <summary>
        /// Stores the connection without opening or validating it.
        /// </summary>
        public ContaMesaItensDAO(SqlConnection connection)
        {
            this._connection = connection;
        }

        /// <summary>
        /// Inserts one item and returns the same model instance with conta_mesa_itens_id filled
        /// from the new identity. data_cadastro, the valor_* columns and status_pedido are not
        /// sent, so they take whatever the table supplies.
        /// </summary>
        public ContaMesaItens InserirRegistro(ContaMesaItens model, SqlTransaction tran)
        {
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // The INSERT and the SET run as one batch, so SCOPE_IDENTITY returns the
                    // identity created by this INSERT in this scope.
                    cmd.CommandText = " INSERT INTO conta_mesa_itens " +
                        " ( " +
                        " conta_mesa_id , " +
                        " cardapio_id , " +
                        " quantidade , " +
                        " vendedor_id , " +
                        " preco_venda , " +
                        " observacoes , " +
                        " comissao_guia , " +
                        " pizza_mista , " +
                        "  lugar , " +
                        "  conta_mesa_itens_id_pai, comissao_garcon " +
                        "  ) " +
                        " VALUES " +
                        "  ( " +
                        " @conta_mesa_id , " +
                        " @cardapio_id , " +
                        " @quantidade , " +
                        " @vendedor_id , " +
                        " @preco_venda , " +
                        " @observacoes , " +
                        " @comissao_guia ,  @pizza_mista , " +
                        "  @lugar , " +
                        "  @conta_mesa_itens_id_pai, @comissao_garcon  " +
                        "  ) " +
                        "" +
                        "SET @id = SCOPE_IDENTITY()";
                    cmd.Parameters.Add("@conta_mesa_itens_id_pai", SqlDbType.Int).Value = model.conta_mesa_itens_id_pai;
                    cmd.Parameters.Add("@comissao_guia", SqlDbType.Decimal).Value = model.comissao_guia;
                    cmd.Parameters.Add("@comissao_garcon", SqlDbType.Decimal).Value = model.comissao_garcon;
                    cmd.Parameters.Add("@vendedor_id", SqlDbType.Int).Value = model.vendedor_id;
                    cmd.Parameters.Add("@conta_mesa_id", SqlDbType.Int).Value = model.conta_mesa_id;
                    cmd.Parameters.Add("@cardapio_id", SqlDbType.Int).Value = model.cardapio_id;
                    cmd.Parameters.Add("@quantidade", SqlDbType.Decimal).Value = model.quantidade;
                    cmd.Parameters.Add("@preco_venda", SqlDbType.Decimal).Value = model.preco_venda;
                    cmd.Parameters.Add("@observacoes", SqlDbType.NVarChar).Value = model.observacoes;
                    cmd.Parameters.Add("@pizza_mista", SqlDbType.NVarChar).Value = model.pizza_mista;
                    cmd.Parameters.Add("@lugar", SqlDbType.NVarChar).Value = model.lugar;
                    // Output parameter that carries the new identity back. Its initial value 0
                    // only fixes the parameter type.
                    cmd.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                    // With a null tran the command runs outside any transaction.
                    if (tran != null) { cmd.Transaction = tran; }
                    cmd.ExecuteNonQuery();
                    // Read only after ExecuteNonQuery, because output parameters are populated
                    // when the command completes.
                    model.conta_mesa_itens_id = Convert.ToInt32(cmd.Parameters["@id"].Value);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return model;
        }

        /// <summary>
        /// Overwrites the editable columns of the row matched by conta_mesa_itens_id.
        /// conta_mesa_itens_id_pai, status_pedido and the valor_* columns are left unchanged. No
        /// transaction is attached, and a missing id updates zero rows without any error.
        /// </summary>
        public void AtualizarRegistro(ContaMesaItens model)
        {
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = " UPDATE conta_mesa_itens  " +
                        "  SET  " +
                        " conta_mesa_id = @conta_mesa_id, " +
                        "     cardapio_id = @cardapio_id ,  " +
                        "     quantidade = @quantidade ,  " +
                        "     preco_venda = @preco_venda , " +
                        "     comissao_garcon = @comissao_garcon , " +
                        "     comissao_guia = @comissao_guia , " +
                        "     vendedor_id = @vendedor_id , " +
                        "     pizza_mista = @pizza_mista , " +
                        "     lugar = @lugar , " +
                        "     observacoes = @observacoes " +
                        "     WHERE conta_mesa_itens_id = @conta_mesa_itens_id";
                    cmd.Parameters.Add("@lugar", SqlDbType.NVarChar).Value = model.lugar;
                    cmd.Parameters.Add("@pizza_mista", SqlDbType.NVarChar).Value = model.pizza_mista;
                    cmd.Parameters.Add("@comissao_guia", SqlDbType.Decimal).Value = model.comissao_guia;
                    cmd.Parameters.Add("@comissao_garcon", SqlDbType.Decimal).Value = model.comissao_garcon;
                    cmd.Parameters.Add("@vendedor_id", SqlDbType.Int).Value = model.vendedor_id;
                    cmd.Parameters.Add("@conta_mesa_id", SqlDbType.Int).Value = model.conta_mesa_id;
                    cmd.Parameters.Add("@cardapio_id", SqlDbType.Int).Value = model.cardapio_id;
                    cmd.Parameters.Add("@quantidade", SqlDbType.Decimal).Value = model.quantidade;
                    cmd.Parameters.Add("@preco_venda", SqlDbType.Decimal).Value = model.preco_venda;
                    cmd.Parameters.Add("@observacoes", SqlDbType.NVarChar).Value = model.observacoes;
                    cmd.Parameters.Add("@conta_mesa_itens_id", SqlDbType.Int).Value = model.conta_mesa_itens_id;
                    cmd.ExecuteNonQuery();
                }
            }

            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Deletes one item by its id and returns true only if a row was actually removed. An id
        /// that no longer exists gives false rather than an exception.
        /// </summary>
        public bool ExcluirRegistro(ContaMesaItens model, SqlTransaction Tran)
        {
            bool bOk = false;
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "DELETE FROM conta_mesa_itens  WHERE conta_mesa_itens_id=@conta_mesa_itens_id";
                    cmd.Parameters.Add("@conta_mesa_itens_id", SqlDbType.Int).Value = model.conta_mesa_itens_id;
                    if (Tran != null) { cmd.Transaction = Tran; }
                    if (cmd.ExecuteNonQuery() > 0) { bOk = true; }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return bOk;
        }

        /// <summary>
        /// Deletes every row whose conta_mesa_itens_id_pai equals this model's own
        /// conta_mesa_itens_id_pai, so all items sharing that parent are removed together. The
        /// result is true if at least one row was deleted.
        /// </summary>
        public bool ExcluirRegistroFilhos(ContaMesaItens model, SqlTransaction Tran)
        {
            bool bOk = false;
            try
            {
                // A parent id of 0 is treated as "no parent". The method returns false at once and
                // sends no command, so it never deletes every row whose parent column is 0.
                if (model.conta_mesa_itens_id_pai == 0) { return false; }

                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "DELETE FROM conta_mesa_itens  WHERE conta_mesa_itens_id_pai=@conta_mesa_itens_id_pai";
                    cmd.Parameters.Add("@conta_mesa_itens_id_pai", SqlDbType.Int).Value = model.conta_mesa_itens_id_pai;
                    if (Tran != null) { cmd.Transaction = Tran; }
                    if (cmd.ExecuteNonQuery() > 0) { bOk = true; }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return bOk;
        }

        /// <summary>
        /// Resultado is a comma-separated list of item ids, and all of them are deleted in a single
        /// statement.
        /// </summary>
        public bool ExcluirProdutosTrasferidos(string Resultado, SqlTransaction Tran)
        {
            bool bOk = false;
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // Empty entries are dropped. For example "12, 15,,20" becomes "12", " 15",
                    // "20", and the Trim below removes the space. An entry that is not an integer
                    // makes Convert.ToInt32 throw before anything is deleted.
                    string[] ids = Resultado.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    List<string> nomes = new List<string>();
                    for (int i = 0; i < ids.Length; i++)
                    {
                        // One parameter per id (@id0, @id1, ...), so each value is bound rather
                        // than spliced into the SQL text.
                        string nome = "@id" + i;
                        nomes.Add(nome);
                        cmd.Parameters.Add(nome, SqlDbType.Int).Value = Convert.ToInt32(ids[i].Trim());
                    }
                    // For the example above this produces "IN ( @id0, @id1, @id2 )". Resultado
                    // must hold at least one id so the IN list is not empty.
                    cmd.CommandText = "DELETE FROM conta_mesa_itens  WHERE conta_mesa_itens_id in ( " + string.Join(", ", nomes) + " ) ";
                    // Assigned without a null check, so a null Tran simply runs the delete outside
                    // a transaction.
                    cmd.Transaction = Tran; 
                    if (cmd.ExecuteNonQuery() > 0) { bOk = true; }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return bOk;
        }

        /// <summary>
        /// Only Keys[0] is used, and an empty Keys array throws IndexOutOfRangeException. The
        /// result is null when no row matches.
        /// </summary>
        public ContaMesaItens LocalizarRegistro(params object[] Keys)
        {
            ContaMesaItens p = null;

            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = sSqlPadrao + " WHERE C.conta_mesa_itens_id=@Id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];
                    // Only the first row is consumed. HasRows guards the Read so that p stays null
                    // when nothing matched.
                    using (SqlDataReader reader = cmd.ExecuteReader())
                        if (reader.HasRows)
                        {
                            p = new ContaMesaItens();
                            reader.Read();
                            p.conta_mesa_itens_id =  reader.GetInt32(0);
                            p.conta_mesa_id = reader.GetInt32(1);
                            p.cardapio_id = !reader.IsDBNull(2) ? reader.GetInt32(2) : 0;
                            // nome_produto, valor_couvert, observacoes and vendedor_id are read
                            // without a DBNull check, so these columns must be non-null or the
                            // getter throws. Nullable numeric columns fall back to 0, and
                            // pizza_mista and lugar fall back to "".
                            p.nome_cardapio = reader.GetString(3);
                            p.quantidade = !reader.IsDBNull(4) ? reader.GetDecimal(4) : 0;
                            p.preco_venda = !reader.IsDBNull(5) ? reader.GetDecimal(5) : 0;
                            p.valor_taxa_servico = !reader.IsDBNull(6) ? reader.GetDecimal(6) : 0;
                            p.valor_couvert = reader.GetDecimal(7);
                            p.valor_desconto = !reader.IsDBNull(8) ? reader.GetDecimal(8) : 0;
                            p.valor_gorjeta = !reader.IsDBNull(9) ? reader.GetDecimal(9) : 0;
                            p.observacoes = reader.GetString(10);
                            p.data_cadastro = reader.IsDBNull(11) ? (DateTime?)null : reader.GetDateTime(11);
                            p.vendedor_id = reader.GetInt32(12);
                            p.comissao_guia = !reader.IsDBNull(13) ? reader.GetDecimal(13) : 0;
                            p.comissao_garcon = !reader.IsDBNull(14) ? reader.GetDecimal(14) : 0;
                            p.pizza_mista = !reader.IsDBNull(15) ? reader.GetString(15) : "";
                            p.lugar = !reader.IsDBNull(16) ? reader.GetString(16) : "";
                        }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return p;
        }

        /// <summary>
        /// Same mapping as LocalizarRegistro but filtered by conta_mesa_id, so it returns only the
        /// first item the reader yields for that conta_mesa_id, not all of them. The result is null
        /// if the conta_mesa_id has no items.
        /// </summary>
        public ContaMesaItens LocalizarRegistroConta(params object[] Keys)
        {
            ContaMesaItens p = null;

            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = sSqlPadrao + " WHERE C.conta_mesa_id=@Id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];
                    using (SqlDataReader reader = cmd.ExecuteReader())
                        if (reader.HasRows)
                        {
                            p = new ContaMesaItens();
                            reader.Read();
                            p.conta_mesa_itens_id = reader.GetInt32(0);
                            p.conta_mesa_id = reader.GetInt32(1);
                            p.cardapio_id = !reader.IsDBNull(2) ? reader.GetInt32(2) : 0;
                            p.nome_cardapio = reader.GetString(3);
                            p.quantidade = !reader.IsDBNull(4) ? reader.GetDecimal(4) : 0;
                            p.preco_venda = !reader.IsDBNull(5) ? reader.GetDecimal(5) : 0;
                            p.valor_taxa_servico = !reader.IsDBNull(6) ? reader.GetDecimal(6) : 0;
                            p.valor_couvert = reader.GetDecimal(7);
                            p.valor_desconto = !reader.IsDBNull(8) ? reader.GetDecimal(8) : 0;
                            p.valor_gorjeta = !reader.IsDBNull(9) ? reader.GetDecimal(9) : 0;
                            p.observacoes = reader.GetString(10);
                            p.data_cadastro = reader.IsDBNull(11) ? (DateTime?)null : reader.GetDateTime(11);
                            p.vendedor_id = reader.GetInt32(12);
                            p.comissao_guia = !reader.IsDBNull(13) ? reader.GetDecimal(13) : 0;
                            p.comissao_garcon = !reader.IsDBNull(14) ? reader.GetDecimal(14) : 0;
                            p.pizza_mista = !reader.IsDBNull(15) ? reader.GetString(15) : "";
                            p.lugar = !reader.IsDBNull(16) ? reader.GetString(16) : "";
                        }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return p;
        }

        /// <summary>
        /// cWHERE is appended verbatim after the join, so it must carry its own WHERE or ORDER BY
        /// keyword. The method is an iterator: the query runs only when enumeration starts, and the
        /// reader and connection stay busy until enumeration finishes or the enumerator is
        /// disposed.
        /// </summary>
        public IEnumerable<ContaMesaItens> TodosRegistros(string cWHERE)
        {
            using (var cmd = this._connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                // An empty string selects every item. A null cWHERE takes the else branch, and
                // concatenating null leaves sSqlPadrao unchanged.
                if (cWHERE == "")
                {
                    cmd.CommandText = sSqlPadrao;
                }
                else
                {
                    cmd.CommandText = sSqlPadrao + cWHERE;
                }
                using (SqlDataReader reader = cmd.ExecuteReader())
                    while (reader.Read())
                    {
                        // Unlike the single-row lookups, preco_venda here is read without a null
                        // check, so a NULL price throws during enumeration.
                        yield return new ContaMesaItens
                        {
                            conta_mesa_itens_id = reader.GetInt32(0),
                            conta_mesa_id = reader.GetInt32(1),
                            cardapio_id =  !reader.IsDBNull(2) ? reader.GetInt32(2) : 0,
                            nome_cardapio = reader.GetString(3),
                            quantidade = !reader.IsDBNull(4) ? reader.GetDecimal(4) : 0,
                            preco_venda = reader.GetDecimal(5),
                            valor_taxa_servico = !reader.IsDBNull(6) ? reader.GetDecimal(6) : 0,
                            valor_couvert = reader.GetDecimal(7),
                            valor_desconto = !reader.IsDBNull(8) ? reader.GetDecimal(8) : 0,
                            valor_gorjeta  = !reader.IsDBNull(9) ? reader.GetDecimal(9) : 0,
                            observacoes = reader.GetString(10),
                            data_cadastro = reader.IsDBNull(11) ? (DateTime?)null : reader.GetDateTime(11),
                            vendedor_id = reader.GetInt32(12),
                            comissao_guia  = !reader.IsDBNull(13) ? reader.GetDecimal(13) : 0,
                            comissao_garcon = !reader.IsDBNull(14) ? reader.GetDecimal(14) : 0,
                            pizza_mista = !reader.IsDBNull(15) ? reader.GetString(15) : "" ,
                            lugar = !reader.IsDBNull(16) ? reader.GetString(16) : ""
                        };
                    }
            }
        }

        public IEnumerable<FechamentoContaItens> FechamentoContaItens(string cSQL)
        {
            using (var cmd = this._connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = cSQL; 
                using (SqlDataReader reader = cmd.ExecuteReader())
                    while (reader.Read())
                    {
                        yield return new FechamentoContaItens
                        {
                            produto_id = reader.GetInt32(0),
                            quantidade =  !reader.IsDBNull(1) ? reader.GetDecimal(1) : 0,
                            preco_venda = reader.GetDecimal(2),
                            valor_desconto = !reader.IsDBNull(3) ? reader.GetDecimal(3) : 0,
                            valor_despesa = !reader.IsDBNull(4) ? reader.GetDecimal(4) : 0,
                            total_item = !reader.IsDBNull(5) ? reader.GetDecimal(5) : 0,
                            baixar_materia_prima_venda = !reader.IsDBNull(6) ? reader.GetString(6) : ""
                        };
                    }
            }
        }

        /// <summary>
        /// Sums quantidade times preco_venda over the items of one conta_mesa_id that have
        /// pizza_mista = 'N'. For example, 2 × 10.50 plus 1 × 4.00 gives 25.00.
        /// </summary>
        public decimal SubTotal(int IdContaMesa)
        {
            decimal dSubTotal = 0;
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = " SELECT SUM(quantidade * preco_venda) AS subtotal " +
                        " FROM conta_mesa_itens (NOLOCK) " +
                        " WHERE pizza_mista='N' AND conta_mesa_id =@Id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = IdContaMesa;
                    using (SqlDataReader reader = cmd.ExecuteReader())
                        if (reader.HasRows)
                        {
                            reader.Read();
                            // SUM over no matching rows returns a single NULL row, which becomes 0
                            // here.
                            dSubTotal = !reader.IsDBNull(0) ? reader.GetDecimal(0) : 0;
                        }
                }
            }
            catch (Exception ex) { throw ex; }

            return dSubTotal;
        }

        /// <summary>
        /// Counts the pizza_mista = 'N' items of one conta_mesa_id. COUNT(*) always returns exactly
        /// one non-null row, so with no matching rows the result is 0.
        /// </summary>
        public int TotalRegistros(int IdContaMesa)
        {
            int dSubTotal = 0;
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = " SELECT COUNT(*) AS subtotal " +
                        " FROM conta_mesa_itens (NOLOCK) WHERE pizza_mista = 'N' AND conta_mesa_id =@Id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = IdContaMesa;
                    using (SqlDataReader reader = cmd.ExecuteReader())
                        if (reader.HasRows)
                        {
                            reader.Read();
                            dSubTotal = !reader.IsDBNull(0) ? reader.GetInt32(0) : 0;
                        }
                }
            }
            catch (Exception ex) { throw ex; }

            return dSubTotal;
        }

        /// <summary>
        /// Counts the items of one conta_mesa_id whose cardapio_id is none of the three configured
        /// pizza cardapio ids, regardless of pizza_mista.
        /// </summary>
        public int TotalRegistrosComPizzasFilhasSemPizzaMae(int IdContaMesa)
        {
            int dSubTotal = 0;

            // These lines write "0" back into the shared ConfiguracaoSistema settings, so the
            // change is seen by every later reader of those settings, not only by this query.
            if (ConfiguracaoSistema.CardapioIdPizzaGrande == "") { ConfiguracaoSistema.CardapioIdPizzaGrande = "0"; }
            if (ConfiguracaoSistema.CardapioIdPizzaMedia == "") { ConfiguracaoSistema.CardapioIdPizzaMedia = "0"; }
            if (ConfiguracaoSistema.CardapioIdPizzaPequena == "") { ConfiguracaoSistema.CardapioIdPizzaPequena = "0"; }

            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // The three ids are bound as NVarChar and compared with cardapio_id, so SQL
                    // Server must convert each one. Each setting must therefore hold an integer
                    // id.
                    cmd.CommandText = " SELECT COUNT(*) AS subtotal " +
                        " FROM conta_mesa_itens (NOLOCK) WHERE cardapio_id not in ( @PizzaGrande, " +
                                                                "@PizzaMedia, " +
                                                                "@PizzaPequena" + 
                                                                "  ) AND conta_mesa_id =@Id";
                    // A null setting is sent as DBNull. Under default ANSI_NULLS, a NULL inside
                    // NOT IN makes no row match, so the count would be 0.
                    cmd.Parameters.Add("@PizzaGrande", SqlDbType.NVarChar).Value = (object)ConfiguracaoSistema.CardapioIdPizzaGrande ?? DBNull.Value;
                    cmd.Parameters.Add("@PizzaMedia", SqlDbType.NVarChar).Value = (object)ConfiguracaoSistema.CardapioIdPizzaMedia ?? DBNull.Value;
                    cmd.Parameters.Add("@PizzaPequena", SqlDbType.NVarChar).Value = (object)ConfiguracaoSistema.CardapioIdPizzaPequena ?? DBNull.Value;
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = IdContaMesa;
                    using (SqlDataReader reader = cmd.ExecuteReader())
                        if (reader.HasRows)
                        {
                            reader.Read();
                            dSubTotal = !reader.IsDBNull(0) ? reader.GetInt32(0) : 0;
                        }
                }
            }
            catch (Exception ex) { throw ex; }

            return dSubTotal;
        }

        /// <summary>
        /// Changes only status_pedido for the item with this conta_mesa_itens_id. It runs without a
        /// transaction, and a missing id affects no rows without raising an error.
        /// </summary>
        public void AtualizarStatusPedido(ContaMesaItens model)
        {
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = " UPDATE conta_mesa_itens  " +
                        "  SET  " +
                        " status_pedido = @status_pedido " +
                        "     WHERE conta_mesa_itens_id = @conta_mesa_itens_id";
                    cmd.Parameters.Add("@status_pedido", SqlDbType.NVarChar).Value = model.status_pedido;
                    cmd.Parameters.Add("@conta_mesa_itens_id", SqlDbType.Int).Value = model.conta_mesa_itens_id;
                    cmd.ExecuteNonQuery();
                }
            }

            catch (Exception ex)
            {
                throw ex;
            }
        }

    }
}
