using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using POJOS;

namespace DAO
{
    public class PreVendaPagamentoDAO
    {
        /// <summary>
        /// Retorna ou define a Conexão utilizada por este objeto
        /// </summary> 
        private SqlConnection _connection;

        /// <summary>
        /// Every reader below relies on these column positions: 0 payment id, 1 forma_pagamento_id,
        /// 2 nome_forma_pagamento, 3 valor, 4 troco, 5 pre_venda_id, 6 Destino, 7 cartao, 8
        /// percentual_desconto, 9 discounted value. The discounted value is valor minus
        /// valor*percentual/100, e.g. 200 with 10 gives 200 - 20 = 180. ISNULL turns a null result,
        /// from a null valor or percentual, into 0. The text ends right after the join, so callers
        /// append their own clause with a leading space.
        /// </summary>
        private string SqlPadrao =
       " " +
       " SELECT E.pre_venda_pagamentos_id " +
       "        , E.forma_pagamento_id     " +
       "\t\t , f.nome_forma_pagamento" +
       "        , E.valor                  " +
       "        , E.troco                  " +
       "        , E.pre_venda_id           " +
       "        , F.Destino   " +
       "        , E.cartao " + 
       ", E.percentual_desconto " + 
       ",     isnull(E.valor - ((E.valor * E.percentual_desconto) / 100),0) " +
       "  " +
       "  " +
       "   FROM pre_venda_pagamentos E (NOLOCK) " +  
       "     INNER JOIN forma_pagamento F (NOLOCK) ON (f.forma_pagamento_id = E.forma_pagamento_id) " +
       " ";
        /// <summary>
        /// Only stores the connection; each method creates its own command from it and never opens
        /// or closes it.
        /// </summary>
        public PreVendaPagamentoDAO(SqlConnection connection)
        {
            _connection = connection;
        }
        /// <summary>
        /// Inserts one payment and returns the same model instance. The generated
        /// pre_venda_pagamentos_id is not read back, so the returned model keeps whatever id it
        /// already had.
        /// </summary>
        public PreVendaPagamento InserirRegistro(PreVendaPagamento model, SqlTransaction tran)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText =
                    " INSERT INTO pre_venda_pagamentos " +
                    "  (valor ,  troco ,  forma_pagamento_id ,  cartao ,  pre_venda_id  , percentual_desconto ) " +
                    "  VALUES  (@valor ,  @troco ,  @forma_pagamento_id ,  @cartao ,  @pre_venda_id , @percentual_desconto )";                            

                    command.Parameters.Add("@percentual_desconto", SqlDbType.Decimal).Value = model.PercentualDesconto;                    
                    command.Parameters.Add("@valor", SqlDbType.Decimal).Value = model.valor ;
                    command.Parameters.Add("@troco", SqlDbType.Decimal).Value = model.Troco ;
                    command.Parameters.Add("@forma_pagamento_id", SqlDbType.NVarChar).Value = model.forma_pagamento_id;
                    command.Parameters.Add("@pre_venda_id", SqlDbType.NVarChar).Value = model.pre_venda_id;
                    command.Parameters.Add("@cartao", SqlDbType.NVarChar).Value = model.Cartao;

                    // With a null transaction the command commits on its own; a non-null one must
                    // belong to _connection, otherwise SqlClient rejects the command.
                    if (tran != null)
                    {
                        command.Transaction = tran;
                    }
                    command.ExecuteNonQuery();                   
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }
            return model;
        }
        /// <summary>
        /// Rewrites valor, troco and forma_pagamento_id of the row whose pre_venda_pagamentos_id
        /// matches; assigning the key to itself leaves it unchanged. cartao, pre_venda_id and
        /// percentual_desconto are not written, and an id with no row updates nothing and raises no
        /// error.
        /// </summary>
        public void AtualizarRegistro(PreVendaPagamento model, SqlTransaction tran)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "UPDATE pre_venda_pagamentos "
                    + " SET  valor = @valor"
                    + ",      troco = @troco"
                    + ",   "
                    + "       forma_pagamento_id = @forma_pagamento_id "
                    + ",                   "
                    + "       pre_venda_pagamentos_id = @pre_venda_pagamentos_id "
                    + "                 "
                    + " WHERE pre_venda_pagamentos_id = @pre_venda_pagamentos_id";
                    command.Parameters.Add("@pre_venda_pagamentos_id", SqlDbType.Int).Value = model.pre_venda_pagamentos_id;
                    command.Parameters.Add("@valor", SqlDbType.Decimal).Value = model.valor;
                    command.Parameters.Add("@troco", SqlDbType.Decimal).Value = model.Troco;
                    command.Parameters.Add("@forma_pagamento_id", SqlDbType.NVarChar).Value = model.forma_pagamento_id;
                    command.Parameters.Add("@pre_venda_id", SqlDbType.NVarChar).Value = model.pre_venda_id;


                    if (tran != null)
                    {
                        command.Transaction = tran;
                    }
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }
        /// <summary>
        /// Deletes by pre_venda_id, so every payment of the model's pre-sale is removed, not only
        /// this one. Returns true when at least one row went, and runs with no transaction
        /// attached.
        /// </summary>
        public bool ExcluirRegistro(PreVendaPagamento model)
        {
            bool ret = false;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "DELETE FROM pre_venda_pagamentos WHERE pre_venda_id=@Id";
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = model.pre_venda_id;
                    if (command.ExecuteNonQuery() > 0)
                    {
                        ret = true;
                    }
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }
            return ret;
        }
        /// <summary>
        /// Same delete as ExcluirRegistro, keyed by an explicit pre-sale id and able to join the
        /// caller's transaction; false means the pre-sale had no payments to remove.
        /// </summary>
        public bool ExcluirRegistroPreVenda(int IdPreVenda,SqlTransaction Tran)
        {
            bool ret = false;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "DELETE FROM pre_venda_pagamentos WHERE pre_venda_id=@pre_venda_id";
                    command.Parameters.Add("@pre_venda_id", SqlDbType.Int).Value = IdPreVenda;
                    if (Tran != null)
                    {
                        command.Transaction = Tran;
                    }
                    if (command.ExecuteNonQuery() > 0)
                    {
                        ret = true;
                    }
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }
            return ret;
        }
        /// <summary>
        /// Looks up one payment by Keys[0], its pre_venda_pagamentos_id; an empty Keys array throws
        /// IndexOutOfRangeException before any query runs. Returns null when no row matches.
        /// </summary>
        public PreVendaPagamento LocalizarRegistro(params object[] Keys)
        {
            PreVendaPagamento ret = null;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = SqlPadrao +
                    "  WHERE E.pre_venda_pagamentos_id=@Id";
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            ret = new PreVendaPagamento();
                            // HasRows only says a row exists; Read must still move onto it before
                            // the Get calls.
                            reader.Read();

                            ret.pre_venda_pagamentos_id = reader.GetInt32(0);
                            ret.forma_pagamento_id = reader.GetInt32(1);
                            ret.FormaPagamento = reader.GetString(2);
                            ret.valor = reader.GetDecimal(3);
                            // A null troco becomes 0.
                            ret.Troco = !reader.IsDBNull(4) ? reader.GetDecimal(4) : 0;
                            ret.pre_venda_id = reader.GetInt32(5);
                            ret.Destino = reader.GetString(6);
                            ret.Cartao = reader.GetString(7);
                            // Column 9, the discounted value, is not read here, so
                            // ValorComDesconto keeps its default on this path.
                            ret.PercentualDesconto = reader.GetDecimal(8);
                          
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }
            return ret;
        }
        /// <summary>
        /// Answers whether a pre-sale has any payments. COUNT(*) always yields exactly one row, so
        /// the HasRows branch is taken and the result is count &gt; 0: three payments give true,
        /// none gives 0 and false.
        /// </summary>
        public bool LocalizarRegistro_PreVenda(int IdPreVenda)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = " SELECT COUNT(*) FROM  pre_venda_pagamentos WHERE pre_venda_id=@Id";
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = IdPreVenda;
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            PreVendaPagamento ret = new PreVendaPagamento();
                            reader.Read();
                            return reader.GetInt32(0) > 0;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }
            // Reached only if the reader reports no rows.
            return false;
        }
        /// <summary>
        /// Nothing runs until the caller enumerates. Command and reader stay open until enumeration
        /// finishes or the enumerator is disposed, so a passed transaction must still be live at
        /// that point.
        /// </summary>
        public IEnumerable<PreVendaPagamento> TodosRegistros(string cWHERE,SqlTransaction Tran)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                // cWHERE is appended as raw SQL, so it needs its own leading space and keyword,
                // e.g. " WHERE E.pre_venda_id = 5". A null cWHERE is not equal to "" but
                // concatenates as empty, which also yields the bare query over all payments.
                if (cWHERE == "")
                {
                    command.CommandText = SqlPadrao;
                }
                else
                {
                    command.CommandText = SqlPadrao + cWHERE;
                }
                if (Tran != null)
                {
                    command.Transaction = Tran;
                }
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Math.Round to two digits uses banker's rounding by default, so 12.345
                        // becomes 12.34 while 12.355 becomes 12.36.
                        yield return new PreVendaPagamento
                        {
                            pre_venda_pagamentos_id = reader.GetInt32(0),
                            forma_pagamento_id = reader.GetInt32(1),
                            FormaPagamento = reader.GetString(2),
                            

                            valor = reader.GetDecimal(3),

                            Troco = !reader.IsDBNull(4) ? reader.GetDecimal(4) : 0,
                            pre_venda_id = reader.GetInt32(5),
                            Destino =  reader.GetString(6),

                            Cartao = reader.GetString(7),
                            PercentualDesconto = reader.GetDecimal(8),
                            ValorComDesconto =   Math.Round(reader.GetDecimal(9),2)

                        };
                    }
                }
            }
        }
        /// <summary>
        /// Runs caller-built SQL verbatim, with no parameters or transaction. The query must return
        /// a date in column 0 and a decimal in column 1, which become data_saida and valor_nf;
        /// nulls turn into a null date and 0.
        /// </summary>
        public IEnumerable<NfSaida> RelVendasPorForma(string Sql)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;              
               
                    command.CommandText = Sql;               
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new NfSaida
                        {
                            data_saida = !reader.IsDBNull(0) ? reader.GetDateTime(0) : (DateTime?)null,
                             valor_nf = !reader.IsDBNull(1) ? reader.GetDecimal(1) : 0
                        };
                    }
                }
            }
        }
       

        public IEnumerable<NfSaidaPagamento> TodosRegistros_Tabela(string cWHERE)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                if (cWHERE == "")
                {
                    command.CommandText = SqlPadrao;
                }
                else
                {
                    command.CommandText = SqlPadrao + cWHERE;
                }
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new NfSaidaPagamento
                        {
                            saida_pagamentos_id = reader.GetInt32(0),
                            forma_pagamento_id = reader.GetInt32(1),                            
                            valor = reader.GetDecimal(3),
                            Troco = !reader.IsDBNull(4) ? reader.GetDecimal(4) : 0,
                            nf_saida_id = reader.GetInt32(5),
                            Cartao = reader.GetString(7),
                            caixa_turnos_id = !reader.IsDBNull(8) ?  reader.GetInt32(8) : 0
                            
                        };
                    }
                }
            }
        }
    }
}
