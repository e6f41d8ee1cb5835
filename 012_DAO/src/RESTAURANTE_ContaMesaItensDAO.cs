using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using POJOS;

namespace DAO
{
    /// <summary>
    /// Every method builds its own SqlCommand from the shared connection and disposes it before
    /// returning. Exceptions are rethrown to the caller unchanged in type.
    /// </summary>
    public class RESTAURANTE_ContaMesaItensDAO
    {
        /// <summary>
        /// Injected by the constructor. It must be open before any method is called, and it stays
        /// open for the whole enumeration of the iterator methods.
        /// </summary>
        private SqlConnection _connection;

        /// <summary>
        /// The base SELECT is followed by a WHERE or other clause in the read methods. Its column
        /// order is the contract for every reader.GetX(n) below: 0 item id, 1 account id, 2
        /// cardapio id, 3 cardapio name, 4 to 10 quantity, price, fees and notes, 11 data_cadastro,
        /// 12 vendedor_id, 13 and 14 commissions, 15 pizza_mista. Adding or moving a column means
        /// renumbering every mapping. The INNER JOIN leaves out items whose cardapio_id has no
        /// matching cardapio row.
        /// </summary>
        private string sSqlPadrao = 
            " SELECT " + 
            " C.conta_mesa_itens_id , " +
            " C.conta_mesa_id , " +
            " C.cardapio_id, " +
            " P.nome_cardapio , " +
            " C.quantidade, " +
            " C.preco_venda, " + 
            " C.valor_taxa_servico, " +
            " C.valor_couvert, " +
            " C.valor_desconto, " +
            " C.valor_gorjeta, " +
            " C.observacoes  " +
            " , C.data_cadastro " +
            " , C.vendedor_id " +
            "  , C.comissao_guia " +
            "  , C.comissao_garcon " +
            "  , C.pizza_mista " +                                 
            "  FROM " +
            " conta_mesa_itens  C (NOLOCk) " +  
            "  INNER JOIN cardapio P (NOLOCk) " +
            " ON (P.cardapio_id = C.cardapio_id) ";
        /// <summary>
        /// Stores the connection only; no query runs here.
        /// </summary>
        public RESTAURANTE_ContaMesaItensDAO(SqlConnection connection)
        {
            _connection = connection;
        }
        /// <summary>
        /// Inserts one item and writes the new identity back into the same model instance, which is
        /// then returned. When tran is null the command runs outside any transaction.
        /// </summary>
        public ContaMesaItens InserirRegistro(ContaMesaItens model, SqlTransaction tran)
        {
            try{
                using (SqlCommand _command = _connection.CreateCommand())
                {
                    _command.CommandType = CommandType.Text;
                    // The INSERT and the SET run as one batch, so SCOPE_IDENTITY() returns the id
                    // generated by this INSERT, not one from a trigger or another session. Columns
                    // left out of the list, such as valor_couvert, data_cadastro and
                    // status_pedido, get whatever the table defines for them.
                    _command.CommandText = " INSERT INTO conta_mesa_itens " +
                        " ( " + 

                        " conta_mesa_id , " +
                        " cardapio_id , " +
                        " quantidade , " +
                        " vendedor_id , " +
                        " preco_venda , " +
                        " observacoes , " +
                        " comissao_guia , " +
                        " pizza_mista , " +
                        " comissao_garcon " +

                        " ) " +
                        " VALUES " +
                        " ( " +

                        " @conta_mesa_id ,  " +
                        " @cardapio_id ,  " +
                        " @quantidade ,  " +
                        " @vendedor_id ,  " +
                        " @preco_venda ,  " +
                        " @observacoes ,  " +
                        " @comissao_guia , " +
                        " @pizza_mista , " +
                        " @comissao_garcon " +

                        " ) " +
                        " SET @id = SCOPE_IDENTITY()";

                    _command.Parameters.Add("@comissao_guia", SqlDbType.Decimal).Value = model.comissao_guia;
                    _command.Parameters.Add("@comissao_garcon", SqlDbType.Decimal).Value = model.comissao_garcon;
                    _command.Parameters.Add("@vendedor_id", SqlDbType.Int).Value = model.vendedor_id;
                    _command.Parameters.Add("@conta_mesa_id", SqlDbType.Int).Value = model.conta_mesa_id;
                    _command.Parameters.Add("@cardapio_id", SqlDbType.Int).Value = model.cardapio_id;
                    _command.Parameters.Add("@quantidade", SqlDbType.Decimal).Value = model.quantidade;
                    _command.Parameters.Add("@preco_venda", SqlDbType.Decimal).Value = model.preco_venda;
                    _command.Parameters.Add("@observacoes", SqlDbType.NVarChar).Value = model.observacoes;
                    _command.Parameters.Add("@pizza_mista", SqlDbType.NVarChar).Value = model.pizza_mista;
                    // AddWithValue with 0 types the parameter as Int. Marking it Output makes SQL
                    // Server's @id value readable after execution.
                    _command.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                    // A transaction is attached only when one is given. This lets the insert be
                    // part of a larger unit of work started by the caller.
                    if (tran != null)
                    {
                        _command.Transaction = tran;
                    }
                    _command.ExecuteNonQuery();
                    // SCOPE_IDENTITY() returns a numeric value, so Convert.ToInt32 turns it into
                    // the int key. For example, an output of 1534 becomes conta_mesa_itens_id =
                    // 1534.
                    model.conta_mesa_itens_id = Convert.ToInt32(_command.Parameters["@id"].Value);
                }
            }catch(Exception e){
                throw e;
            }
            return model;
        }
        /// <summary>
        /// Overwrites every editable column of the row identified by model.conta_mesa_itens_id with
        /// the model's values. Fields the model leaves at defaults are written as well. The command
        /// runs with no transaction attached.
        /// </summary>
        public void AtualizarRegistro(ContaMesaItens model)
        {
            try{
                using (SqlCommand _command = _connection.CreateCommand())
                {
                    _command.CommandType = CommandType.Text;
                    _command.CommandText = " UPDATE conta_mesa_itens " + 
                        "  SET " + 
                        "  conta_mesa_id = @conta_mesa_id, " +
                        "     cardapio_id = @cardapio_id , " +
                        "     quantidade = @quantidade , " +
                        "     preco_venda = @preco_venda , " +
                        "     comissao_garcon = @comissao_garcon , " +
                        "     comissao_guia = @comissao_guia , " +
                        "     vendedor_id = @vendedor_id , " +
                        "     pizza_mista = @pizza_mista , " +
                        "     observacoes = @observacoes " +
                        "     WHERE conta_mesa_itens_id = @conta_mesa_itens_id";
                    _command.Parameters.Add("@pizza_mista", SqlDbType.NVarChar).Value = model.pizza_mista;
                    _command.Parameters.Add("@comissao_guia", SqlDbType.Decimal).Value = model.comissao_guia;
                    _command.Parameters.Add("@comissao_garcon", SqlDbType.Decimal).Value = model.comissao_garcon;
                    _command.Parameters.Add("@vendedor_id", SqlDbType.Int).Value = model.vendedor_id;
                    _command.Parameters.Add("@conta_mesa_id", SqlDbType.Int).Value = model.conta_mesa_id;
                    _command.Parameters.Add("@cardapio_id", SqlDbType.Int).Value = model.cardapio_id;
                    _command.Parameters.Add("@quantidade", SqlDbType.Decimal).Value = model.quantidade;
                    _command.Parameters.Add("@preco_venda", SqlDbType.Decimal).Value = model.preco_venda;
                    _command.Parameters.Add("@observacoes", SqlDbType.NVarChar).Value = model.observacoes;
                    _command.Parameters.Add("@conta_mesa_itens_id", SqlDbType.Int).Value = model.conta_mesa_itens_id;

                    _command.ExecuteNonQuery();
                }
            }catch(Exception e){
                throw e; 
            }        
        }

        /// <summary>
        /// Deletes the single row keyed by model.conta_mesa_itens_id. Only that field of the model
        /// is used.
        /// </summary>
        public bool ExcluirRegistro(ContaMesaItens model, SqlTransaction Tran)
        {
            bool bRetorno=false;
            try
            {
                using (SqlCommand _command = _connection.CreateCommand())
                {
                    _command.CommandType = CommandType.Text;
                    _command.CommandText = 
                        "DELETE FROM conta_mesa_itens " +
                        " WHERE conta_mesa_itens_id=@conta_mesa_itens_id";
                    _command.Parameters.Add("@conta_mesa_itens_id", SqlDbType.Int).Value = model.conta_mesa_itens_id;
                    if (Tran != null)
                    {
                        _command.Transaction = Tran;
                    }
                    // ExecuteNonQuery returns the number of rows deleted. The method reports true
                    // when it is at least one, and false when no row had that id.
                    int result = _command.ExecuteNonQuery();

                    if (result > 0)
                    {
                        bRetorno = true;
                    }

                }
            }
            catch (Exception e)
            {
                throw e;
            }

            return bRetorno;
        }
        /// <summary>
        /// Sistema Muda item de uma conta para Outra 
        /// </summary>
        public bool ExcluirProdutosTrasferidos(string Resultado,SqlTransaction Tran)
        {
            bool bRetorno = false;
            try
            {
                using (SqlCommand _command = _connection.CreateCommand())
                {
                    _command.CommandType = CommandType.Text;
                    // Resultado is a comma-separated list of item ids. A null input is treated as
                    // empty, and empty entries are dropped. For example, "3, 7,,12" yields {"3","
                    // 7","12"}.
                    string[] ids = (Resultado ?? "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    List<string> parametros = new List<string>();
                    for (int i = 0; i < ids.Length; i++)
                    {
                        // Each id becomes its own Int parameter, @item0, @item1 and so on, instead
                        // of being pasted into the SQL. Trim allows spaces around the commas.
                        // int.Parse throws FormatException on any entry that is not a whole
                        // number, before the command runs.
                        string nomeParametro = "@item" + i.ToString();
                        _command.Parameters.Add(nomeParametro, SqlDbType.Int).Value = int.Parse(ids[i].Trim());
                        parametros.Add(nomeParametro);
                    }
                    // Continuing the example, the parameter names are joined so the text ends in
                    // "IN ( @item0 , @item1 , @item2 )". All listed items are deleted in a single
                    // statement.
                    _command.CommandText =
                        "DELETE FROM conta_mesa_itens " +
                        " WHERE conta_mesa_itens_id in ( " + string.Join(" , ", parametros) + " ) "; 
                    // Assigned unconditionally. A null Tran leaves the command outside any
                    // transaction, which matches the null check used in the other methods.
                    _command.Transaction = Tran;
                    int result = _command.ExecuteNonQuery();

                    // True if any listed row was removed. A partial match, such as 2 of 3 ids
                    // existing, still returns true.
                    if (result > 0)
                    {
                        bRetorno = true;
                    }

                }
            }
            catch (Exception e)
            {
                throw e;
            }

            return bRetorno;
        }

        /// <summary>
        /// Loads one item by primary key. It returns null when no row matches.
        /// </summary>
        public ContaMesaItens LocalizarRegistro(params object[] Keys)
        {
            ContaMesaItens model = null;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = sSqlPadrao + " WHERE C.conta_mesa_itens_id=@Id"; 
                    // Only Keys[0] is used, and it is sent as an Int parameter, so it must be
                    // convertible to int. Further keys are ignored.
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        // HasRows guards the single Read. When there are no rows, model stays null
                        // and is returned as such.
                        if (reader.HasRows)
                        {
                            model =  new ContaMesaItens();
                            reader.Read();
                            // Nullable columns fall back to 0, "" or null. Columns 0, 1, 3, 7, 10
                            // and 12 are read without an IsDBNull check, so they must not be NULL,
                            // because the typed getters throw on NULL.
                            model.conta_mesa_itens_id = reader.GetInt32(0);
                            model.conta_mesa_id = reader.GetInt32(1);
                            model.cardapio_id = !reader.IsDBNull(2) ? reader.GetInt32(2) : 0;
                            model.nome_cardapio = reader.GetString(3);
                            model.quantidade = !reader.IsDBNull(4) ? reader.GetDecimal(4) : 0;
                            model.preco_venda = !reader.IsDBNull(5) ? reader.GetDecimal(5) : 0; ;
                            model.valor_taxa_servico = !reader.IsDBNull(6) ? reader.GetDecimal(6) : 0;
                            model.valor_couvert = reader.GetDecimal(7);
                            model.valor_desconto = !reader.IsDBNull(8) ? reader.GetDecimal(8) : 0;
                            model.valor_gorjeta = !reader.IsDBNull(9) ? reader.GetDecimal(9) : 0;
                            model.observacoes = reader.GetString(10);
                            model.data_cadastro = reader.IsDBNull(11) ? (DateTime?)null : reader.GetDateTime(11);
                            model.vendedor_id = reader.GetInt32(12);
                            model.comissao_guia = !reader.IsDBNull(13) ? reader.GetDecimal(13) : 0;
                            model.comissao_garcon = !reader.IsDBNull(14) ? reader.GetDecimal(14) : 0;
                            model.pizza_mista = !reader.IsDBNull(15) ? reader.GetString(15) : "";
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
        /// Same query and mapping as LocalizarRegistro, but the filter is on conta_mesa_id. It
        /// returns only the first item the reader yields for that account, with no ORDER BY, or
        /// null when the account has no items.
        /// </summary>
        public ContaMesaItens LocalizarRegistroConta(params object[] Keys)
        {
            ContaMesaItens model = null;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    // Here @Id is the account id, not an item id.
                    command.CommandText = sSqlPadrao + " WHERE C.conta_mesa_id=@Id";
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            model = new ContaMesaItens();
                            reader.Read();
                            model.conta_mesa_itens_id = reader.GetInt32(0);
                            model.conta_mesa_id = reader.GetInt32(1);
                            model.cardapio_id = !reader.IsDBNull(2) ? reader.GetInt32(2) : 0;
                            model.nome_cardapio = reader.GetString(3);
                            model.quantidade = !reader.IsDBNull(4) ? reader.GetDecimal(4) : 0;
                            model.preco_venda = !reader.IsDBNull(5) ? reader.GetDecimal(5) : 0; ;
                            model.valor_taxa_servico = !reader.IsDBNull(6) ? reader.GetDecimal(6) : 0;
                            model.valor_couvert = reader.GetDecimal(7);
                            model.valor_desconto = !reader.IsDBNull(8) ? reader.GetDecimal(8) : 0;
                            model.valor_gorjeta = !reader.IsDBNull(9) ? reader.GetDecimal(9) : 0;
                            model.observacoes = reader.GetString(10);
                            model.data_cadastro = reader.IsDBNull(11) ? (DateTime?)null : reader.GetDateTime(11);
                            model.vendedor_id = reader.GetInt32(12);
                            model.comissao_guia = !reader.IsDBNull(13) ? reader.GetDecimal(13) : 0;
                            model.comissao_garcon = !reader.IsDBNull(14) ? reader.GetDecimal(14) : 0;
                            model.pizza_mista = !reader.IsDBNull(15) ? reader.GetString(15) : "";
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
        /// Quantidade de Itens Enviado
        /// </summary>
        public int quantidadeProdutos(string cWHERE)
        {
            // Counts items joined to cardapio. cWHERE is appended verbatim, so it must be empty or
            // a complete clause with its own leading keyword, and it may refer to the aliases C
            // and P.
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = 
                    "SELECT COUNT(*) FROM " +
                    " conta_mesa_itens  C (NOLOCk) " +
                    "  INNER JOIN cardapio P (NOLOCk) " +
                    " ON (P.cardapio_id = C.cardapio_id) " + cWHERE;

                // COUNT(*) comes back as an int, so the direct cast holds. A filter matching
                // nothing gives 0, not NULL.
                return (int)command.ExecuteScalar();
            }
        }

        /// <summary>
        /// Streams every item matching cWHERE, which is appended to sSqlPadrao verbatim and may use
        /// the aliases C and P. Because this is an iterator, the command runs only when enumeration
        /// starts. The reader and command are disposed when enumeration ends or the enumerator is
        /// disposed.
        /// </summary>
        public IEnumerable<ContaMesaItens> TodosRegistros(string cWHERE)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                // An empty filter returns every item. A null filter also ends up with just
                // sSqlPadrao, since concatenating null adds nothing.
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
                        // The mapping mirrors LocalizarRegistro, except that preco_venda is read
                        // here without a NULL check.
                        yield return new ContaMesaItens()
                        {
                            conta_mesa_itens_id = reader.GetInt32(0),
                            conta_mesa_id = reader.GetInt32(1),
                            cardapio_id = !reader.IsDBNull(2) ? reader.GetInt32(2) : 0,
                            nome_cardapio = reader.GetString(3),
                            quantidade = !reader.IsDBNull(4) ? reader.GetDecimal(4) : 0,
                            preco_venda = reader.GetDecimal(5),
                            valor_taxa_servico = !reader.IsDBNull(6) ? reader.GetDecimal(6) : 0,
                            valor_couvert = reader.GetDecimal(7),
                            valor_desconto = !reader.IsDBNull(8) ? reader.GetDecimal(8) : 0,
                            valor_gorjeta = !reader.IsDBNull(9) ? reader.GetDecimal(9) : 0,
                            observacoes = reader.GetString(10),
                            data_cadastro = reader.IsDBNull(11) ? (DateTime?) null : reader.GetDateTime(11), 
                            vendedor_id = reader.GetInt32(12),
                            comissao_guia = !reader.IsDBNull(13) ? reader.GetDecimal(13) : 0,
                            comissao_garcon = !reader.IsDBNull(14) ? reader.GetDecimal(14) : 0,
                            pizza_mista = !reader.IsDBNull(15) ? reader.GetString(15) : ""
                        };
                    }
                }
            }
        }

        public IEnumerable<FechamentoContaItens>FechamentoContaItens(int IdContaMesa)
        {
            // Quantities and prices come from cardapio_produto (CP), not from the item's own
            // quantity and price. Grouping by CP.preco_venda splits a product sold at two prices
            // into two rows, so AVG(CP.preco_venda) is just that group's price. For example, two
            // items whose menu entry maps to 2 units at 5.00 give quantidade 4 and total_item
            // 20.00. The fee columns are summed into valor_despesa. IdContaMesa is an int, so its
            // text is always a plain number.
            string sSQL =
                "SELECT  P.produto_id , SUM(CP.quantidade) AS quantidade " +
                "  , AVG(CP.preco_venda) AS preco_venda , " +
                "        SUM(valor_desconto) AS valor_desconto , SUM(valor_taxa_servico + valor_gorjeta + valor_couvert) AS valor_despesa , " +
                "        SUM(CP.quantidade * CP.preco_venda) AS total_item " +
                " FROM conta_mesa_itens CI(NOLOCK) " +
                " INNER JOIN cardapio_produto CP (NOLOCK)" +
                "ON(CP.cardapio_id = CI.cardapio_id) " +
                " INNER JOIN produto P(NOLOCK) " +
                "ON(P.produto_id = CP.produto_id) " +
                 " WHERE CI.conta_mesa_id = " + IdContaMesa.ToString() + " " +
                "GROUP BY P.produto_id, CP.preco_venda "; 
             using (SqlCommand command = _connection.CreateCommand())
             {
                 command.CommandType = CommandType.Text;
                 command.CommandText = sSQL; 

                 using (SqlDataReader reader = command.ExecuteReader())
                 {
                     while (reader.Read())
                     {
                         yield return new FechamentoContaItens()
                         {
                             produto_id=reader.GetInt32(0),
                             quantidade = !reader.IsDBNull(1) ? reader.GetDecimal(1) : 0,
                             preco_venda = reader.GetDecimal(2),
                             valor_desconto = !reader.IsDBNull(3) ? reader.GetDecimal(3) : 0,
                             valor_despesa = !reader.IsDBNull(4) ? reader.GetDecimal(4) : 0,
                             total_item = !reader.IsDBNull(5) ? reader.GetDecimal(5) : 0

                         };
                     }
                 }
             }
        }

        /// <summary>
        /// Sums quantity times price over the account's own items, using the values stored on each
        /// item. For example, 2 x 10.00 plus 1 x 5.50 gives 25.50.
        /// </summary>
        public decimal SubTotal(int IdContaMesa)
        {
            decimal subtotal = 0;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = " SELECT SUM(quantidade * preco_venda) AS subtotal " +
                        " FROM conta_mesa_itens WHERE conta_mesa_id =@Id";
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = IdContaMesa;
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        // SUM with no GROUP BY always returns one row, which is NULL when the
                        // account has no items. The IsDBNull check turns that into 0.
                        if (reader.HasRows)
                        {
                            reader.Read();
                            subtotal  = !reader.IsDBNull(0) ? reader.GetDecimal(0) : 0;
                          
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return subtotal;
        }

        /// <summary>
        /// Changes only status_pedido on the item keyed by model.conta_mesa_itens_id. The other
        /// columns are untouched, and no transaction is attached.
        /// </summary>
        public void AtualizarStatusPedido(ContaMesaItens model)
        {
            try
            {
                using (SqlCommand _command = _connection.CreateCommand())
                {
                    _command.CommandType = CommandType.Text;
                    _command.CommandText = " UPDATE conta_mesa_itens " +
                        "  SET " +
                        "  status_pedido = @status_pedido " +
                        "      WHERE conta_mesa_itens_id = @conta_mesa_itens_id";

                    _command.Parameters.Add("@status_pedido", SqlDbType.NVarChar).Value = model.status_pedido;
                    _command.Parameters.Add("@conta_mesa_itens_id", SqlDbType.Int).Value = model.conta_mesa_itens_id;

                    _command.ExecuteNonQuery();
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        } 
    }
}
