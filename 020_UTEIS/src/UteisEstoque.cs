/*
 * Keeps per-location product stock in produto_estoque in step with fiscal-note items, and writes a
 * movement log to movimenta_estoque, all through one SqlConnection handed in by the caller.
 * reservaEstoque and pedidoEstoque only shift the reserved and ordered counters. atualizaEstoque
 * reads the current balance and decides from the CFOP's first digit and the operation id whether
 * the item is an entry or an exit. It hands off to Entrada or Saida to change the balance and
 * write log rows, then deletes or marks the source note item. Every write can join a caller's
 * SqlTransaction, and the public update methods log failures to a text file before rethrowing.
 */
using POJOS;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
namespace UTEIS
{
    /// <summary>
    /// Holds no state beyond the connection, so one instance can serve several calls inside the
    /// same transaction. It never opens, closes or disposes that connection. The methods that call
    /// ExecuteNonQuery or ExecuteReader need the connection to be open already.
    /// </summary>
    public class UteisEstoque
    {
        /// <summary>
        /// Shared by every method. Each command is created from it and disposed at the end of its
        /// using block, while the connection itself stays with the caller.
        /// </summary>
        SqlConnection _connection;

        /// <summary>
        /// Stores the connection as given. A null one only fails later, when a method calls
        /// CreateCommand on it.
        /// </summary>
        public UteisEstoque(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Moves quantidade_reservada of one product at one stock location up for Tipo "+" or down
        /// for "-". Any other Tipo, including null, runs no command and returns quietly. If no
        /// produto_estoque row matches the product and location, the UPDATE touches zero rows and
        /// nothing signals it. Quantidade is applied as given, so a negative value with "+" lowers
        /// the reserve.
        /// </summary>
        public void reservaEstoque(string Tipo, decimal Quantidade, int IdProduto, int IdLocalEstoque, SqlTransaction tran)
        {
            string queryupdateestoque = "";
            try
            {
                using(SqlCommand _command = _connection.CreateCommand())
                { 
                                   
                    _command.CommandType = System.Data.CommandType.Text;
               

                    // Only one of the two branches can run for a given Tipo, so the parameters are
                    // added to this command once.
                    if (Tipo == "+")
                    {
                        queryupdateestoque = $@"	UPDATE produto_estoque
                                                        SET quantidade_reservada = quantidade_reservada + @quantidade_reservada
                                                    WHERE produto_id = @produto_id
                                                            AND local_estoqueid = @local_estoqueid ";

                        _command.CommandText = queryupdateestoque;
                        _command.Parameters.Add("@quantidade_reservada", SqlDbType.Decimal).Value = Quantidade;
                        _command.Parameters.Add("@produto_id", SqlDbType.Int).Value = IdProduto;
                        _command.Parameters.Add("@local_estoqueid", SqlDbType.Int).Value = IdLocalEstoque;

                        // Passing null only works when the connection has no pending local
                        // transaction, because SqlClient refuses to run a command that lacks the
                        // connection's open transaction.
                        if (tran != null)
                        { _command.Transaction = tran; }

                        _command.ExecuteNonQuery();
                    }

                    // Same statement as above with the sign reversed. Nothing here checks the
                    // current value first, so the counter can go below zero.
                    if (Tipo == "-")
                    {

                         queryupdateestoque = $@"UPDATE produto_estoque
                                                            SET quantidade_reservada = quantidade_reservada - @quantidade_reservada
                                                        WHERE produto_id = @produto_id
                                                                AND local_estoqueid = @local_estoqueid ";
                        _command.CommandText = queryupdateestoque;

                        _command.Parameters.Add("@quantidade_reservada", SqlDbType.Decimal).Value = Quantidade;
                        _command.Parameters.Add("@produto_id", SqlDbType.Int).Value = IdProduto;
                        _command.Parameters.Add("@local_estoqueid", SqlDbType.Int).Value = IdLocalEstoque;

                        if (tran != null)
                        { _command.Transaction = tran; }

                        _command.ExecuteNonQuery();

                    }
                }
                

            }
            catch(Exception er)
            {
                // Logs only the product id and quantity to the file named in ArquivoErro, then
                // rethrows, so the failure still reaches the caller.
                UteisForms.ArquivoLog(ArquivoErro, "reservaEstoque - Id Produto:" + Convert.ToString(IdProduto) + "  Qte :" + Convert.ToString(Quantidade) );
                throw er;
            }
        }
        /// <summary>
        /// Same contract as reservaEstoque, applied to the quantidade_pedido counter: "+" adds, "-"
        /// subtracts, any other Tipo does nothing, and an unmatched product and location changes no
        /// row.
        /// </summary>
        public void pedidoEstoque(string Tipo, decimal Quantidade, int IdProduto, int IdLocalEstoque, SqlTransaction tran)
        {

            string queryupdateestoque = "";
            try
            {
                using(SqlCommand _command = _connection.CreateCommand())
                {
                    _command.CommandType = System.Data.CommandType.Text;

                    if (Tipo == "+")
                    {
                        queryupdateestoque = $@"	UPDATE produto_estoque
                                                        SET quantidade_pedido = quantidade_pedido + @quantidade_pedido
                                                    WHERE produto_id = @produto_id
                                                            AND local_estoqueid = @local_estoqueid ";

                        _command.CommandText = queryupdateestoque;
                        _command.Parameters.Add("@quantidade_pedido", SqlDbType.Decimal).Value = Quantidade;
                        _command.Parameters.Add("@produto_id", SqlDbType.Int).Value = IdProduto;
                        _command.Parameters.Add("@local_estoqueid", SqlDbType.Int).Value = IdLocalEstoque;

                        if (tran != null)
                        { _command.Transaction = tran; }

                        _command.ExecuteNonQuery();
                    }

                    if (Tipo == "-")
                    {

                        queryupdateestoque = $@"UPDATE produto_estoque
                                                            SET quantidade_pedido = quantidade_pedido - @quantidade_pedido
                                                        WHERE produto_id = @produto_id
                                                                AND local_estoqueid = @local_estoqueid ";
                        _command.CommandText = queryupdateestoque;

                        _command.Parameters.Add("@quantidade_pedido", SqlDbType.Decimal).Value = Quantidade;
                        _command.Parameters.Add("@produto_id", SqlDbType.Int).Value = IdProduto;
                        _command.Parameters.Add("@local_estoqueid", SqlDbType.Int).Value = IdLocalEstoque;

                        if (tran != null)
                        { _command.Transaction = tran; }

                        _command.ExecuteNonQuery();
                    }
                }

            }
            catch (Exception er)
            {
                // Writes to the same log file as the other public methods, tagged with this
                // method's name.
                UteisForms.ArquivoLog(ArquivoErro, "pedidoEstoque - Id Produto:" + Convert.ToString(IdProduto) + "  Qte :" + Convert.ToString(Quantidade));
                throw er;
            }
        }

        /// <summary>
        /// Applies one note item's movement to stock, then settles the item itself. The steps run
        /// in a fixed order on the same transaction: read the current balance, choose entry or
        /// exit, call Entrada or Saida, then delete or mark the item row according to the operation
        /// id. On success it returns true. Any failure is logged and rethrown, so callers see
        /// errors as exceptions rather than as false.
        /// </summary>
        public bool atualizaEstoque(MovimentaEstoque movimentaEstoque, SqlTransaction tran)
        {
            bool retorno = true;
            // These six CFOP codes end the call with true before any read or write, so the
            // balance, the movement log and the note item are all left untouched.
            if (movimentaEstoque.CFOP == "5929" || movimentaEstoque.CFOP == "6929" ||
                movimentaEstoque.CFOP == "5922" || movimentaEstoque.CFOP == "6922" ||
                movimentaEstoque.CFOP == "5923" || movimentaEstoque.CFOP == "6923")
            {
                return true;
            }

            string tipomovimento = "";
            int IdNf = 0;
            // Stays 0 when no produto_estoque row exists for the product and location.
            decimal estoqueAnterior = 0;
            string queryupdateestoque = "";

            try
            {
                using(SqlCommand _command = _connection.CreateCommand())
                {
                    _command.CommandType = System.Data.CommandType.Text;
                    // Reads the balance as it stands before this movement, and this value becomes
                    // estoque_anterior on the log rows. ISNULL turns a NULL quantity into 0. The
                    // NOLOCK hint lets the read skip waiting on locks, which also means it may see
                    // rows that other sessions have not committed.
                    _command.CommandText = "SELECT ISNULL(quantidade,0) as quantidade FROM produto_estoque (NOLOCK) " +
                                           "WHERE produto_id = @produto_id " +
                                            "   AND  local_estoqueid = @local_estoqueid ";

                    _command.Parameters.Add("@produto_id", SqlDbType.Int).Value = movimentaEstoque.IdProduto;
                    _command.Parameters.Add("@local_estoqueid", SqlDbType.Int).Value = movimentaEstoque.IdLocalEstoque;


                    // Attached so the read can run on a connection with a pending transaction and
                    // sees that transaction's own writes.
                    if (tran != null)
                    { _command.Transaction = tran; }

                    using(SqlDataReader leitura = _command.ExecuteReader())
                    {

                        // Only the first row is read. Any further matching rows are ignored.
                        if (leitura.HasRows)
                        {
                            leitura.Read();
                            estoqueAnterior = Convert.ToDecimal(leitura["quantidade"].ToString());
                        }

                    }
                }
                    // Direction comes from the CFOP's first character: 1 or 2 starts as entry "E",
                    // 5 or 6 starts as exit "S", and the operation id can flip it. Any other first
                    // digit leaves tipomovimento empty, so neither Entrada nor Saida runs, yet the
                    // note-item step below still does. A null or empty CFOP makes Substring throw,
                    // and the exception lands in the catch.
                    if (movimentaEstoque.CFOP.Substring(0, 1) == "1" || movimentaEstoque.CFOP.Substring(0, 1) == "2")
                    {
                        tipomovimento = "E";
                        // With first digit 1 or 2, operation ids 6, 16 and 23 turn the item into
                        // an exit. For example, CFOP "1202" with operation 6 ends as "S".
                        if (movimentaEstoque.IdOperacaoMovimentaEstoque == 6 || movimentaEstoque.IdOperacaoMovimentaEstoque == 23)//estorno de devolucao
                        {
                            tipomovimento = "S";
                        }

                        if (movimentaEstoque.IdOperacaoMovimentaEstoque == 16)//estorno de devolucao
                        {
                            tipomovimento = "S";
                        }
                    }
                    if (movimentaEstoque.CFOP.Substring(0, 1) == "5" || movimentaEstoque.CFOP.Substring(0, 1) == "6")
                    {
                        tipomovimento = "S";
                        // Mirror of the rule above: with first digit 5 or 6, operation ids 7, 12
                        // and 17 turn the item into an entry, so CFOP "5102" with operation 7 goes
                        // to Entrada.
                        if (movimentaEstoque.IdOperacaoMovimentaEstoque == 7 || movimentaEstoque.IdOperacaoMovimentaEstoque == 12)
                        {
                            tipomovimento = "E";
                        }

                        if (movimentaEstoque.IdOperacaoMovimentaEstoque == 17)//estorno de devolucao
                        {
                            tipomovimento = "E";
                        }
                    }


                    // The note id passed along comes from the entry note for "E" and from the exit
                    // note for "S". It is stored on the log row and also appears in the error log.
                    if (tipomovimento == "E")
                    {
                        IdNf = movimentaEstoque.nf_entrada_id;
                        // estoqueAnterior is the balance read above, before this movement. Entrada
                        // and Saida use it as the starting point for the estoque_anterior values
                        // they log.
                        retorno = Entrada(movimentaEstoque.Quantidade, movimentaEstoque.QuantidadeAnterior, movimentaEstoque.IdEmpresa, movimentaEstoque.IdLocalEstoque, movimentaEstoque.IdProduto, movimentaEstoque.IdOperacaoEstorno, estoqueAnterior,
                         movimentaEstoque.PrecoCusto, movimentaEstoque.Historico, movimentaEstoque.IdUsuarioCadastro, movimentaEstoque.IdOperacaoMovimentaEstoque, movimentaEstoque.data_movimento, tran, IdNf);
                    }
                    else if (tipomovimento == "S")
                    {
                        IdNf = movimentaEstoque.nf_saida_id;
                        retorno = Saida(movimentaEstoque.Quantidade, movimentaEstoque.QuantidadeAnterior, movimentaEstoque.IdEmpresa, movimentaEstoque.IdLocalEstoque, movimentaEstoque.IdProduto,
                             movimentaEstoque.IdOperacaoEstorno, estoqueAnterior, movimentaEstoque.PrecoCusto, movimentaEstoque.Historico, movimentaEstoque.IdUsuarioCadastro, movimentaEstoque.IdOperacaoMovimentaEstoque, movimentaEstoque.data_movimento, tran, IdNf);
                    }

                // Runs after the balance change, whatever the direction, and picks at most one
                // action by operation id. The ids tested are all different, so only one branch
                // adds parameters to this command. Operation ids other than 1, 2, 6, 7, 10 and 24
                // leave the note items untouched.
                using(SqlCommand _command = _connection.CreateCommand())
                {
                    _command.CommandType = System.Data.CommandType.Text;
                    ////faz estorno de cada item da nota
                    if (movimentaEstoque.IdOperacaoMovimentaEstoque == 6) //estor de devolucao cliente
                    {
                        // Operation 6 removes the entry-note item row identified by IdNfItens once
                        // its stock effect has been posted.
                        queryupdateestoque = "DELETE FROM  nf_entrada_itens "
                                           + "WHERE nf_entrada_itens_id = @nf_entrada_itens_id ";

                        _command.CommandText = queryupdateestoque;

                        _command.Parameters.Add("@nf_entrada_itens_id", SqlDbType.Int).Value = movimentaEstoque.IdNfItens;

                        if (tran != null)
                        { _command.Transaction = tran; }

                        _command.ExecuteNonQuery();

                    }

                    if (movimentaEstoque.IdOperacaoMovimentaEstoque == 7)
                    {
                        // Operation 7 removes the exit-note item row in the same way.
                        queryupdateestoque = "DELETE FROM  nf_saida_itens "
                                           + "WHERE nf_saida_itens_id = @nf_saida_itens ";

                        _command.CommandText = queryupdateestoque;

                        _command.Parameters.Add("@nf_saida_itens", SqlDbType.Int).Value = movimentaEstoque.IdNfItens;

                        if (tran != null)
                        { _command.Transaction = tran; }

                        _command.ExecuteNonQuery();

                    }
                    #region baixa por venda
                    if (movimentaEstoque.IdOperacaoMovimentaEstoque == 1)//baixa
                    {
                        // Operation 1 marks the entry-note item as consolidated with "S" and
                        // records the item's current quantidade_unitaria in quantidade_anterior.
                        // Entrada and Saida post only Quantidade minus QuantidadeAnterior to the
                        // balance.
                        queryupdateestoque = "UPDATE nf_entrada_itens "
                                           + " SET consolida_estoque = @consolida_estoque, quantidade_anterior = quantidade_unitaria "
                                           + " WHERE nf_entrada_itens_id = @nf_entrada_itens_id";

                        _command.CommandText = queryupdateestoque;

                        _command.Parameters.Add("@consolida_estoque", SqlDbType.NVarChar).Value = "S";
                        _command.Parameters.Add("@nf_entrada_itens_id", SqlDbType.Int).Value = movimentaEstoque.IdNfItens;

                        if (tran != null)
                        { _command.Transaction = tran; }

                        _command.ExecuteNonQuery();

                    }

                    if (movimentaEstoque.IdOperacaoMovimentaEstoque == 2 || movimentaEstoque.IdOperacaoMovimentaEstoque == 10)//baixavenda
                    {
                        // Operations 2 and 10 do the same for the exit-note item, copying its
                        // quantidade column.
                        queryupdateestoque = "UPDATE nf_saida_itens "
                                           + " SET consolida_estoque = @consolida_estoque , quantidade_anterior = quantidade"
                                           + " WHERE nf_saida_itens_id = @nf_saida_itens_id";

                        _command.CommandText = queryupdateestoque;

                        _command.Parameters.Add("@consolida_estoque", SqlDbType.NVarChar).Value = "S";
                        _command.Parameters.Add("@nf_saida_itens_id", SqlDbType.Int).Value = movimentaEstoque.IdNfItens;

                        if (tran != null)
                        { _command.Transaction = tran; }

                        _command.ExecuteNonQuery();

                    }
                    if (movimentaEstoque.IdOperacaoMovimentaEstoque == 24)
                    {
                        // Operation 24 targets the production items table and only sets the flag.
                        // No quantidade_anterior is stored there.
                        queryupdateestoque = "UPDATE nf_saida_itens_producao "
                                           + " SET consolida_estoque = @consolida_estoque "
                                           + " WHERE nf_saida_itens_producao_id = @nf_saida_itens_id";

                        _command.CommandText = queryupdateestoque;

                        _command.Parameters.Add("@consolida_estoque", SqlDbType.NVarChar).Value = "S";
                        _command.Parameters.Add("@nf_saida_itens_id", SqlDbType.Int).Value = movimentaEstoque.IdNfItens;

                        if (tran != null)
                        { _command.Transaction = tran; }

                        _command.ExecuteNonQuery();

                    }

                }

                #endregion
            }
            catch (Exception er)
            {
                retorno = false;
                // The log line carries IdNf and tipomovimento only as far as they were set, so a
                // failure during the balance read shows note 0 and an empty type.
                UteisForms.ArquivoLog(ArquivoErro, "atualizaEstoque - Id Nota: " + IdNf + " - Tp: " + tipomovimento + " ProdutoId: " + movimentaEstoque.IdProduto +
                                                   "  Qte :" + movimentaEstoque.Quantidade + " erro:" + er.Message);

                throw er;

            }
            return retorno;
        }

        /// <summary>
        /// Posts an entry. It raises the balance by the net change, logs a reversal of the earlier
        /// quantity when there is one, then logs the full new quantity. Example with a balance of
        /// 50, Quantidade 10 and QuantidadeAnterior 4: the balance becomes 56, a reversal row logs
        /// -4 from 50, and the entry row logs 10 from 46, so 46 + 10 matches 56. Returns true or
        /// throws.
        /// </summary>
        bool Entrada(decimal Quantidade,decimal QuantidadeAnterior , int IdEmpresa, int IdLocalEstoque, int IdProduto, int IdOperacaoEstorno,
                    decimal estoqueAnterior, decimal PrecoCusto, string Historico, int IdUsuarioCadastro, int IdOperacaoMovimentaEstoque, DateTime? DataMovimento, SqlTransaction tran,
                    int IdNfEntrada)
        {
            bool retorno = true;
            try
            {

                string queryupdateestoque = "";

                using(SqlCommand _command = _connection.CreateCommand())
                {
                    queryupdateestoque = " UPDATE produto_estoque " +
                                        " SET quantidade = quantidade + @quantidade " +
                                        "  WHERE produto_id = @produto_id AND local_estoqueid = @local_estoqueid";

                    // Only the difference reaches the balance, so reposting an item whose quantity
                    // rose from 4 to 10 adds 6. If Quantidade is below QuantidadeAnterior, the
                    // balance drops.
                    _command.Parameters.Add("@quantidade", SqlDbType.Decimal).Value = Quantidade - QuantidadeAnterior;

                    if (tran != null)
                    { _command.Transaction = tran; }

                    _command.CommandText = queryupdateestoque;
                    _command.Parameters.Add("@local_estoqueid", SqlDbType.Int).Value = IdLocalEstoque;
                    _command.Parameters.Add("@produto_id", SqlDbType.Int).Value = IdProduto;
                    _command.ExecuteNonQuery();
                }

                // A zero or negative QuantidadeAnterior means there is nothing to reverse, and no
                // reversal row is written.
                if(QuantidadeAnterior>0)
                { 
                    using(SqlCommand _command = _connection.CreateCommand())
                    {           
                        //estorno da sida anterior
                        _command.CommandType = CommandType.Text;
                        // The reversal row is logged under IdOperacaoEstorno. Its column list
                        // names no note ids, so it is not linked to any note.
                        _command.CommandText = "INSERT INTO movimenta_estoque(empresa_id, local_estoqueid , produto_id , operacao_movimenta_estoque_id, " +
                        "estoque_anterior , quantidade, preco_custo ,historico,usuario_cadastro_id , data_movimento ) " +
                        " VALUES " +
                    "(@empresa_id, @local_estoqueid , @produto_id , @operacao_movimenta_estoque_id,@estoque_anterior , @quantidade, @preco_custo , @historico, @usuario_cadastro_id , @data_movimento ) " +
                    " SET @id = SCOPE_IDENTITY()";
                        _command.Parameters.Add("@empresa_id", SqlDbType.Int).Value = IdEmpresa;
                        _command.Parameters.Add("@local_estoqueid", SqlDbType.Int).Value = IdLocalEstoque;
                        _command.Parameters.Add("@produto_id", SqlDbType.Int).Value = IdProduto;
                        _command.Parameters.Add("@operacao_movimenta_estoque_id", SqlDbType.Int).Value = IdOperacaoEstorno;
                        _command.Parameters.Add("@estoque_anterior", SqlDbType.Decimal).Value = (estoqueAnterior);
                        // Negated so the reversal row cancels the earlier entry in the running
                        // sums that localizaMovimentacaoEstoque computes from movimenta_estoque.
                        _command.Parameters.Add("@quantidade", SqlDbType.Decimal).Value = QuantidadeAnterior*-1;
                        _command.Parameters.Add("@preco_custo", SqlDbType.Decimal).Value = PrecoCusto;
                        _command.Parameters.Add("@historico", SqlDbType.NVarChar).Value = Historico;
                        _command.Parameters.Add("@usuario_cadastro_id", SqlDbType.Int).Value = IdUsuarioCadastro;
                        _command.Parameters.Add("@data_movimento", SqlDbType.DateTime).Value = DataMovimento;
                        _command.Parameters.Add("@nf_entrada_id", SqlDbType.Int).Value = IdNfEntrada;
                        _command.Parameters.Add("@nf_saida_id", SqlDbType.Int).Value = 0;
                        _command.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                        if (tran != null)
                        { _command.Transaction = tran; }
                        _command.ExecuteNonQuery();
                        // Moves the starting balance past the reversal, so the entry row below
                        // shows the balance it really starts from.
                        estoqueAnterior = estoqueAnterior - QuantidadeAnterior;

                    }
                }
                using (SqlCommand _command = _connection.CreateCommand())
                {
                //entrada
                _command.CommandType = CommandType.Text;
                    // Logs the full Quantidade as a positive row under the caller's operation id
                    // and links it to the entry note. The exit note id is stored as 0.
                    _command.CommandText = "INSERT INTO movimenta_estoque(empresa_id, local_estoqueid , produto_id , operacao_movimenta_estoque_id, " +
                                           "estoque_anterior , quantidade, preco_custo ,historico,usuario_cadastro_id , data_movimento , nf_entrada_id ,nf_saida_id  ) " +
                                           " VALUES " +
                                       "(@empresa_id, @local_estoqueid , @produto_id , @operacao_movimenta_estoque_id,@estoque_anterior , @quantidade, @preco_custo , @historico, @usuario_cadastro_id , @data_movimento , @nf_entrada_id , @nf_saida_id  ) " +
                                       " SET @id = SCOPE_IDENTITY()";

                    _command.Parameters.Add("@empresa_id", SqlDbType.Int).Value = IdEmpresa;
                    _command.Parameters.Add("@local_estoqueid", SqlDbType.Int).Value = IdLocalEstoque;
                    _command.Parameters.Add("@produto_id", SqlDbType.Int).Value = IdProduto;
                    _command.Parameters.Add("@operacao_movimenta_estoque_id", SqlDbType.Int).Value = IdOperacaoMovimentaEstoque;
                    _command.Parameters.Add("@IdOperacaoEstorno", SqlDbType.Int).Value = IdOperacaoEstorno;
                    _command.Parameters.Add("@estoque_anterior", SqlDbType.Decimal).Value = (estoqueAnterior );
                    _command.Parameters.Add("@quantidade", SqlDbType.Decimal).Value = Quantidade;
                    _command.Parameters.Add("@preco_custo", SqlDbType.Decimal).Value = PrecoCusto;
                    _command.Parameters.Add("@historico", SqlDbType.NVarChar).Value = Historico;
                    _command.Parameters.Add("@usuario_cadastro_id", SqlDbType.Int).Value = IdUsuarioCadastro;
                    _command.Parameters.Add("@data_movimento", SqlDbType.DateTime).Value = DataMovimento;
                    _command.Parameters.Add("@nf_entrada_id", SqlDbType.Int).Value = IdNfEntrada;
                    _command.Parameters.Add("@nf_saida_id", SqlDbType.Int).Value = 0;
                    _command.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;

                    if (tran != null)
                    { _command.Transaction = tran; }

                    _command.ExecuteNonQuery();
                }
            }
            catch (Exception)
            {
                retorno = false;               
                throw;
            }
           return retorno;           
        }
        /// <summary>
        /// Posts an exit, mirroring Entrada with the signs swapped. With a balance of 50,
        /// Quantidade 10 and QuantidadeAnterior 4: the balance becomes 44, a reversal row logs +4
        /// from 50, and the exit row logs -10 from 54, which ends at 44. Returns true or throws.
        /// </summary>
        bool Saida(decimal Quantidade, decimal QuantidadeAnterior, int IdEmpresa, int IdLocalEstoque, int IdProduto, int IdOperacaoEstorno,
                              decimal estoqueAnterior, decimal PrecoCusto, string Historico, int IdUsuarioCadastro, int IdOperacaoMovimentaEstoque, DateTime? DataMovimento, SqlTransaction tran,
                              int IdNfSaida)
        {
            bool retorno = true;

            try
            {
                string queryupdateestoque = "";

                using (SqlCommand _command = _connection.CreateCommand())
                {
                    queryupdateestoque = " UPDATE produto_estoque " +
                                         " SET quantidade = quantidade - @quantidade " +
                                         "  WHERE produto_id = @produto_id AND local_estoqueid = @local_estoqueid";

                    // Subtracts only the net change. A quantity lowered from 10 to 6 subtracts -4,
                    // which raises the balance by 4.
                    _command.Parameters.Add("@quantidade", SqlDbType.Decimal).Value = Quantidade - QuantidadeAnterior;

                    if (tran != null)
                    { _command.Transaction = tran; }

                    _command.CommandText = queryupdateestoque;
                    _command.Parameters.Add("@local_estoqueid", SqlDbType.Int).Value = IdLocalEstoque;
                    _command.Parameters.Add("@produto_id", SqlDbType.Int).Value = IdProduto;
                    _command.ExecuteNonQuery();
                }
                // A positive quantity puts back the earlier exit. As in Entrada, this INSERT names
                // no note columns.
                if (QuantidadeAnterior > 0)
                {
                    using (SqlCommand _command = _connection.CreateCommand())
                    {
                    //estorno da sida anterior
                    _command.CommandType = CommandType.Text;
                        _command.CommandText = "INSERT INTO movimenta_estoque(empresa_id, local_estoqueid , produto_id , operacao_movimenta_estoque_id, " +
                        "estoque_anterior , quantidade, preco_custo ,historico,usuario_cadastro_id , data_movimento ) " +
                       " VALUES " +
                       "(@empresa_id, @local_estoqueid , @produto_id , @operacao_movimenta_estoque_id,@estoque_anterior , @quantidade, @preco_custo , @historico, @usuario_cadastro_id , @data_movimento ) " +
                       " SET @id = SCOPE_IDENTITY()";



                        _command.Parameters.Add("@empresa_id", SqlDbType.Int).Value = IdEmpresa;
                        _command.Parameters.Add("@local_estoqueid", SqlDbType.Int).Value = IdLocalEstoque;
                        _command.Parameters.Add("@produto_id", SqlDbType.Int).Value = IdProduto;
                        _command.Parameters.Add("@operacao_movimenta_estoque_id", SqlDbType.Int).Value = IdOperacaoEstorno;
                        _command.Parameters.Add("@estoque_anterior", SqlDbType.Decimal).Value = estoqueAnterior;
                        _command.Parameters.Add("@quantidade", SqlDbType.Decimal).Value = QuantidadeAnterior;
                        _command.Parameters.Add("@preco_custo", SqlDbType.Decimal).Value = PrecoCusto;
                        _command.Parameters.Add("@historico", SqlDbType.NVarChar).Value = Historico;
                        _command.Parameters.Add("@usuario_cadastro_id", SqlDbType.Int).Value = IdUsuarioCadastro;
                        _command.Parameters.Add("@data_movimento", SqlDbType.DateTime).Value = DataMovimento;
                        _command.Parameters.Add("@nf_entrada_id", SqlDbType.Int).Value = 0;
                        _command.Parameters.Add("@nf_saida_id", SqlDbType.Int).Value = IdNfSaida;
                        _command.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                        if (tran != null)
                        { _command.Transaction = tran; }
                        _command.ExecuteNonQuery();
                        // Raises the starting balance by the quantity put back, matching the order
                        // of the two log rows.
                        estoqueAnterior = estoqueAnterior + QuantidadeAnterior;

                    }
                }

                using (SqlCommand _command = _connection.CreateCommand())
                {
                    //saida
                    _command.CommandType = CommandType.Text;
                    _command.CommandText = "INSERT INTO movimenta_estoque(empresa_id, local_estoqueid , produto_id , operacao_movimenta_estoque_id, " +
                                               "estoque_anterior , quantidade, preco_custo ,historico,usuario_cadastro_id  , data_movimento , nf_entrada_id ,nf_saida_id  ) " +
                                           " VALUES " +
                                           "(@empresa_id, @local_estoqueid , @produto_id , @operacao_movimenta_estoque_id,@estoque_anterior , @quantidade, @preco_custo , @historico, @usuario_cadastro_id , @data_movimento , @nf_entrada_id , @nf_saida_id) " +
                                           " SET @id = SCOPE_IDENTITY()";

                    _command.Parameters.Add("@empresa_id", SqlDbType.Int).Value = IdEmpresa;
                    _command.Parameters.Add("@local_estoqueid", SqlDbType.Int).Value = IdLocalEstoque;
                    _command.Parameters.Add("@produto_id", SqlDbType.Int).Value = IdProduto;
                    _command.Parameters.Add("@operacao_movimenta_estoque_id", SqlDbType.Int).Value = IdOperacaoMovimentaEstoque;
                    _command.Parameters.Add("@estoque_anterior", SqlDbType.Decimal).Value = estoqueAnterior;
                    // Exits are stored as negative quantities, and localizaMovimentacaoEstoque
                    // labels any negative row SAIDA.
                    _command.Parameters.Add("@quantidade", SqlDbType.Decimal).Value = Quantidade*-1;
                    _command.Parameters.Add("@preco_custo", SqlDbType.Decimal).Value = PrecoCusto;
                    _command.Parameters.Add("@historico", SqlDbType.NVarChar).Value = Historico;
                    _command.Parameters.Add("@usuario_cadastro_id", SqlDbType.Int).Value = IdUsuarioCadastro;
                    _command.Parameters.Add("@data_movimento", SqlDbType.DateTime).Value = DataMovimento;
                    _command.Parameters.Add("@nf_entrada_id", SqlDbType.Int).Value = 0;
                    _command.Parameters.Add("@nf_saida_id", SqlDbType.Int).Value = IdNfSaida;
                    _command.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;

                    if (tran != null)
                    { _command.Transaction = tran; }

                    _command.ExecuteNonQuery();
                }
             }
            catch (Exception)
            {
                retorno = false;
                throw;
            }

          return retorno;
        }

        /// <summary>
        /// Returns the log rows for one company, location and product whose data_movimento falls
        /// between the two dates, both ends included, oldest first. It runs without any caller
        /// transaction and adds a running balance to each row.
        /// </summary>
        public DataTable localizaMovimentacaoEstoque(int IdEmpresa, int  IdLocalEstoque, int  IdProduto, DateTime DataInicial, DateTime DataFinal)
        {
            using(SqlCommand _command = _connection.CreateCommand())
            {

               
                _command.CommandType = CommandType.Text;
                // saldo_anterior sums quantidade over every earlier movement of the same product,
                // location and company, including movements before DataInicial. estoque_atual adds
                // this row's quantity. Example: earlier rows of +20 and -5 give 15, and a row of
                // -3 then shows 12. Rows sharing the same data_movimento do not count each other,
                // so both show the same saldo_anterior. A zero quantity is labeled ENTRADA.
                _command.CommandText =    " SELECT cast(ME.data_movimento as date), " +
                                        "CASE WHEN ME.quantidade < 0 THEN 'SAIDA' ELSE 'ENTRADA' END AS descricao , " +
                                        "ME.historico,  " +
                                        "ISNULL((SELECT SUM(QUANTIDADE) FROM MOVIMENTA_ESTOQUE WHERE " +
 	                                            " movimenta_estoque.data_movimento < ME.data_movimento " +
 	                                            " AND movimenta_estoque.produto_id=ME.produto_id " + 
                                                " and movimenta_estoque.local_estoqueid = me.local_estoqueid and movimenta_estoque.empresa_id = me.empresa_id),0) AS saldo_anterior, " +
                                         "ME.quantidade, " +
                                        "ISNULL((SELECT SUM(QUANTIDADE) FROM MOVIMENTA_ESTOQUE WHERE " +
 	                                            " movimenta_estoque.data_movimento < ME.data_movimento " +
 	                                            " AND movimenta_estoque.produto_id=ME.produto_id  " +
                                                " and movimenta_estoque.local_estoqueid = me.local_estoqueid and movimenta_estoque.empresa_id = me.empresa_id),0) + ME.quantidade as estoque_atual ,   " +
                                        " ME.hora_cadastro,  ME.usuario_cadastro_id  ,  ME.nf_saida_id , ME.nf_entrada_id, ME.data_cadastro " +
                              " FROM movimenta_estoque ME (NOLOCK)   " +
                              " WHERE ME.empresa_id = @empresa_id  " +
                              " AND ME.local_estoqueid = @local_estoqueid " +
                              " AND ME.produto_id = @produto_id and " +
                              " ME.data_movimento between (@data_inicial) and (@data_final) ORDER BY ME.data_movimento ";

                _command.Parameters.Add("@empresa_id", SqlDbType.Int).Value = IdEmpresa;
                _command.Parameters.Add("@local_estoqueid", SqlDbType.Int).Value = IdLocalEstoque;
                _command.Parameters.Add("@produto_id", SqlDbType.Int).Value = IdProduto;

                // When data_movimento holds a time of day, a DataFinal at midnight leaves out that
                // day's later movements.
                _command.Parameters.Add("@data_inicial", SqlDbType.DateTime).Value = DataInicial;
                _command.Parameters.Add("@data_final", SqlDbType.DateTime).Value = DataFinal;

                try
                {
                    // Fill opens the connection if it is closed and restores its state afterwards,
                    // so unlike the other methods this one also works on a closed connection.
                    SqlDataAdapter Adapter = new SqlDataAdapter(_command);
                    DataTable _table = new DataTable();
                    Adapter.Fill(_table);
               
                    return _table;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }


	    /// <summary>
	    /// Log file used by the catch blocks of the public update methods. It sits in the
	    /// application's startup folder, and its path is fixed once, when the class is first used.
	    /// </summary>
	    static string ArquivoErro = Application.StartupPath + "\\LogErroAtualizaEstoque.txt";

    }
}
