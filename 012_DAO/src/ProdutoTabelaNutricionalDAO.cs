using System;
using System.Collections.Generic;
using POJOS;
using System.Data.SqlClient;

namespace DAO
{
    public class ProdutoTabelaNutricionalDAO
    {
        /// <summary>
        /// Set once in the constructor and shared by every command this class creates.
        /// </summary>
        private SqlConnection _connection;
        public int produto_id { get; set; }
        public int quantidade { get; set; }
        public string unidade_porcao { get; set; }
        public string valor_energetico { get; set; }
        public decimal carboidratos { get; set; }
        public decimal proteinas { get; set; }
        public decimal gorduras_totais { get; set; }
        public decimal gorduras_saturadas { get; set; }
        public decimal gorduras_trans { get; set; }
        public decimal fibra_alimentar { get; set; }
        public decimal sodio { get; set; }

        private string sSqlPadrao = "SELECT produto_tabela_nutricional_id " +
                                        "        ,produto_id  " +
                                        "        ,quantidade " +
                                        "        ,unidade_porcao " +
                                        "        ,valor_energetico " +
                                        "        ,carboidratos " +
                                        "        ,proteinas " +
                                        "        ,gorduras_totais " +
                                        "        ,gorduras_saturadas " +
                                        "        ,gorduras_trans " +
                                        "        ,fibra_alimentar " +
                                        "        ,sodio " +
                                        "    FROM produto_tabela_nutricional (NOLOCK) ";

        /// <summary>
        /// Stores the connection without opening it or checking it for null; a null connection only
        /// fails at the first CreateCommand.
        /// </summary>
        public ProdutoTabelaNutricionalDAO(SqlConnection connection)
        {
            _connection = connection;

        }

        /// <summary>
        /// Inserts one row, writes the new identity into model.produto_tabela_nutricional_id and
        /// returns that same instance. Pass Tran when the connection has an open transaction,
        /// because ADO.NET refuses to run a command on such a connection without it. Pass null
        /// otherwise.
        /// </summary>
        public ProdutoTabelaNutricional InserirRegistro(ProdutoTabelaNutricional model, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    // The batch runs the INSERT and then copies SCOPE_IDENTITY() into the output
                    // parameter @id. SCOPE_IDENTITY only sees identities created in this scope, so
                    // identities generated by triggers on the table are not returned.
                    command.CommandText = "INSERT INTO produto_tabela_nutricional(" +
                                            " produto_id  " +
                                            ",quantidade " +
                                            ",unidade_porcao " +
                                            ",valor_energetico " +
                                            "        ,carboidratos " +
                                            ",proteinas " +
                                            ",gorduras_totais  " +
                                            ",gorduras_saturadas" +
                                            ",gorduras_trans " +
                                            ",fibra_alimentar" +
                                            ",sodio  " +
                                            " ) " +
                                  " VALUES(@produto_id " +
                                            ",@quantidade" +
                                            ",@unidade_porcao " +
                                            ",@valor_energetico" +
                                            "        ,@carboidratos" +
                                            ",@proteinas" +
                                            ",@gorduras_totais " +
                                            ",@gorduras_saturadas" +
                                            ",@gorduras_trans " +
                                            ",@fibra_alimentar" +
                                            ",@sodio " +
                                            "); SET @id = SCOPE_IDENTITY()";
                    command.Parameters.Add("@produto_id", System.Data.SqlDbType.Int).Value = model.produto_id;
                    command.Parameters.Add("@quantidade", System.Data.SqlDbType.Int).Value = model.quantidade;
                    command.Parameters.Add("@unidade_porcao", System.Data.SqlDbType.NVarChar).Value = model.unidade_porcao;
                    command.Parameters.Add("@valor_energetico", System.Data.SqlDbType.Int).Value = model.valor_energetico;
                    command.Parameters.Add("@carboidratos", System.Data.SqlDbType.Decimal).Value = model.carboidratos;
                    command.Parameters.Add("@proteinas", System.Data.SqlDbType.Decimal).Value = model.proteinas;
                    command.Parameters.Add("@gorduras_totais", System.Data.SqlDbType.Decimal).Value = model.gorduras_totais;
                    command.Parameters.Add("@gorduras_saturadas", System.Data.SqlDbType.Decimal).Value = model.gorduras_saturadas;
                    command.Parameters.Add("@gorduras_trans", System.Data.SqlDbType.Decimal).Value = model.gorduras_trans;
                    command.Parameters.Add("@fibra_alimentar", System.Data.SqlDbType.Decimal).Value = model.fibra_alimentar;
                    command.Parameters.Add("@sodio", System.Data.SqlDbType.Decimal).Value = model.sodio;
                    // The placeholder 0 makes AddWithValue infer an Int parameter. Marking it
                    // Output lets the server's SET @id fill it during ExecuteNonQuery.
                    command.Parameters.AddWithValue("@id", 0).Direction = System.Data.ParameterDirection.Output;
                    if (Tran != null)
                    {
                        command.Transaction = Tran;
                    }
                    command.ExecuteNonQuery();
                    // Valid only after ExecuteNonQuery. If the server assigns identity 42, Value
                    // holds 42 and the model's id becomes 42; before execution it would still be
                    // the placeholder 0.
                    model.produto_tabela_nutricional_id = Convert.ToInt32(command.Parameters["@id"].Value);
                }

            }
            catch (Exception ex)
            {
                // The message goes to MsgErroException and the exception is then rethrown, so
                // callers still receive the failure and must handle it.
                MsgErroException.GeraMsgException("Metodo : CargoDAO.InsereRegistro\n Erro :" + ex.Message);
                throw ex;
            }
            return model;
        }

        /// <summary>
        /// Overwrites every data column of the row whose produto_tabela_nutricional_id matches the
        /// model, so the model must carry an id from InserirRegistro or from a read. An id that
        /// matches nothing updates zero rows without error, and the affected-row count is not
        /// returned.
        /// </summary>
        public void AtualizarRegistro(ProdutoTabelaNutricional model, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = " UPDATE produto_tabela_nutricional " +
                                           "     SET produto_id = @produto_id," +
                                           "           quantidade=@quantidade," +
                                           "           valor_energetico=@valor_energetico," +
                                           "           carboidratos=@carboidratos," +
                                           "           proteinas=@proteinas," +
                                           "           gorduras_totais=@gorduras_totais," +
                                           "           gorduras_saturadas=@gorduras_saturadas," +
                                           "           gorduras_trans=@gorduras_trans," +
                                           "           fibra_alimentar=@fibra_alimentar," +
                                           "           sodio=@sodio," +
                                           "          unidade_porcao=@unidade_porcao " +
                                           "  WHERE produto_tabela_nutricional_id = @produto_tabela_nutricional_id";

                    command.Parameters.Add("@produto_id", System.Data.SqlDbType.Int).Value = model.produto_id;
                    command.Parameters.Add("@quantidade", System.Data.SqlDbType.Int).Value = model.quantidade;
                    command.Parameters.Add("@unidade_porcao", System.Data.SqlDbType.NVarChar).Value = model.unidade_porcao;
                    command.Parameters.Add("@valor_energetico", System.Data.SqlDbType.Int).Value = model.valor_energetico;
                    command.Parameters.Add("@carboidratos", System.Data.SqlDbType.Decimal).Value = model.carboidratos;
                    command.Parameters.Add("@proteinas", System.Data.SqlDbType.Decimal).Value = model.proteinas;
                    command.Parameters.Add("@gorduras_totais", System.Data.SqlDbType.Decimal).Value = model.gorduras_totais;
                    command.Parameters.Add("@gorduras_saturadas", System.Data.SqlDbType.Decimal).Value = model.gorduras_saturadas;
                    command.Parameters.Add("@gorduras_trans", System.Data.SqlDbType.Decimal).Value = model.gorduras_trans;
                    command.Parameters.Add("@fibra_alimentar", System.Data.SqlDbType.Decimal).Value = model.fibra_alimentar;
                    command.Parameters.Add("@sodio", System.Data.SqlDbType.Decimal).Value = model.sodio;
                    // Only this parameter selects the row; all the others are the new values.
                    command.Parameters.Add("@produto_tabela_nutricional_id", System.Data.SqlDbType.Int).Value = model.produto_tabela_nutricional_id;
                    if (Tran != null)
                    {
                        command.Transaction = Tran;
                    }
                    command.ExecuteNonQuery();

                }

            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : CargoDAO.AtualizarRegistro\n Erro :" + ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Deletes by the model's produto_tabela_nutricional_id. It returns true only when at least
        /// one row was removed, so an unknown id gives false rather than an exception. No
        /// transaction is attached, so it cannot run while one is open on the connection.
        /// </summary>
        public bool ExcluirRegistro(ProdutoTabelaNutricional model)
        {
            bool processOk = false;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = "DELETE FROM produto_tabela_nutricional WHERE produto_tabela_nutricional_id=@Id";
                    command.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = model.produto_tabela_nutricional_id;

                    if (command.ExecuteNonQuery() > 0)
                    {
                        processOk = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return processOk;
        }

        /// <summary>
        /// Looks up the nutrition row by produto_id (not by the table's own id), taking the product
        /// id from Keys[0]. Further keys are ignored, and an empty Keys array throws
        /// IndexOutOfRangeException. Returns null when nothing matches. When a product has several
        /// rows, only the first row the server returns is mapped.
        /// </summary>
        public ProdutoTabelaNutricional LocalizarRegistro(params object[] Keys)
        {
            ProdutoTabelaNutricional model = null;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = sSqlPadrao + " WHERE produto_id=@Id";
                    // Keys[0] is typed object, so a value the provider cannot convert to Int fails
                    // when the command executes, not here.
                    command.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = Keys[0];
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        // HasRows is checked first so that "not found" is signalled by null rather
                        // than by an empty model. The single Read then positions on the first row.
                        if (reader.HasRows)
                        {
                            model = new ProdutoTabelaNutricional();
                            reader.Read();
                            model.produto_tabela_nutricional_id = reader.GetInt32(0);
                            model.produto_id = reader.GetInt32(1);
                            // Ordinals 0 and 1 are read without null checks, so those columns must
                            // never be NULL. Ordinals 2–11 fall back to 0 or "", so callers cannot
                            // tell a NULL in the database from a stored zero or empty string.
                            model.quantidade = !reader.IsDBNull(2) ? reader.GetInt32(2) : 0;
                            model.unidade_porcao = !reader.IsDBNull(3) ? reader.GetString(3) : "";
                            model.valor_energetico = !reader.IsDBNull(4) ? reader.GetInt32(4) : 0;
                            model.carboidratos = !reader.IsDBNull(5) ? reader.GetDecimal(5) : 0;
                            model.proteinas = !reader.IsDBNull(6) ? reader.GetDecimal(6) : 0;
                            model.gorduras_totais = !reader.IsDBNull(7) ? reader.GetDecimal(7) : 0;
                            model.gorduras_saturadas = !reader.IsDBNull(8) ? reader.GetDecimal(8) : 0;
                            model.gorduras_trans = !reader.IsDBNull(9) ? reader.GetDecimal(9) : 0;
                            model.fibra_alimentar = !reader.IsDBNull(10) ? reader.GetDecimal(10) : 0;
                            model.sodio = !reader.IsDBNull(11) ? reader.GetDecimal(11) : 0;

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


        #region " Rotina para Trazer todos os registros "
        /// <summary>
        /// Streams every row of the base query, optionally filtered by cWHERE. As an iterator it
        /// executes nothing until enumeration starts. The open reader then keeps the connection
        /// busy until enumeration ends or the enumerator is disposed. Running another command on
        /// the same connection in the meantime fails unless the connection allows multiple active
        /// result sets.
        /// </summary>
        public IEnumerable<ProdutoTabelaNutricional> TodosRegistros(string cWHERE)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                // cWHERE is appended verbatim, so it must be a complete SQL fragment such as
                // "WHERE produto_id = 5". A null cWHERE is not equal to "" but concatenates as
                // empty, so it gives the same unfiltered query.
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
                        // Each row becomes a new object that is yielded immediately, so a caller
                        // that stops early never reads the remaining rows. The same null fallbacks
                        // as in LocalizarRegistro apply.
                        yield return new ProdutoTabelaNutricional()
                        {
                            produto_tabela_nutricional_id = reader.GetInt32(0),
                            produto_id = reader.GetInt32(1),
                            quantidade = !reader.IsDBNull(2) ? reader.GetInt32(2) : 0,
                            unidade_porcao = !reader.IsDBNull(3) ? reader.GetString(3) : "",
                            valor_energetico = !reader.IsDBNull(4) ? reader.GetInt32(4) : 0,
                            carboidratos = !reader.IsDBNull(5) ? reader.GetDecimal(5) : 0,
                            proteinas = !reader.IsDBNull(6) ? reader.GetDecimal(6) : 0,
                            gorduras_totais = !reader.IsDBNull(7) ? reader.GetDecimal(7) : 0,
                            gorduras_saturadas = !reader.IsDBNull(8) ? reader.GetDecimal(8) : 0,
                            gorduras_trans = !reader.IsDBNull(9) ? reader.GetDecimal(9) : 0,
                            fibra_alimentar = !reader.IsDBNull(10) ? reader.GetDecimal(10) : 0,
                            sodio = !reader.IsDBNull(11) ? reader.GetDecimal(11) : 0
                        };
                    }
                }
            }
        }
        #endregion
    }
}
