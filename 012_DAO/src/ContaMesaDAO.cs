using System;
using System.Data.SqlClient;
using Conexao;
using POJOS;
using System.Collections.Generic;
using System.Data;

namespace DAO
{
    /// <summary>
    /// Holds no state beyond the connection it is given, and never calls Open, Close or Dispose on
    /// that connection itself.
    /// </summary>
    public class ContaMesaDAO
    {
        /// <summary>
        /// Every method uses this connection. It must already be open before any ExecuteNonQuery or
        /// ExecuteReader call, and any transaction passed in must belong to this same connection.
        /// </summary>
        private SqlConnection _connection;
        /// <summary>
        /// Base SELECT with no WHERE clause; callers append their own " WHERE ..." text. The column
        /// order fixes the ordinals: 0 is conta_mesa_id, 4 is the seller's name from alias V, 14 is
        /// conta_mesa_status, 20 is status_mesa from M, 24 is nome_pessoa from P and 25 is
        /// setor_id. Because of the three INNER JOINs, an account is returned only when vendedor_id
        /// and pessoa_id both match pessoa rows and nome_mesa matches a mesa row. If several mesa
        /// rows share a name, the account appears once per match.
        /// </summary>
        private string sSqlPadrao = " SELECT " +
                         " C.conta_mesa_id , " +
                         " C.nome_mesa , " +
                         " C.data_movimento, " +
                         " C.vendedor_id, " +
                         " v.nome_pessoa AS vendedor ," +
                         " C.guia_id, " +
                         " C.pessoa_id, " +
                         " C.turno_id, " +
                         " C.subtotal, " +
                         " C.valor_taxa_servico, " +
                         " C.valor_couvert, " +
                         " C.valor_desconto, " +
                         " C.valor_gorjeta, " +
                         " C.valor_total  , " +
                         " C.conta_mesa_status , " +
                         "  C.nf_saida_id, " +
                         " C.data_cadastro, " +
                         " C.usuario_cadastro_id, " +
                         " C.data_ultima_alteracao, " +
                         " C.usuario_alteracao_id  , " +
                         " M.status_mesa, " +
                         " C.quantidade_pessoas , " +
                         " C.taxa_entrega, " +
                         " C.tipo_mesa, " +
                         " p.nome_pessoa ,  " +
                         " M.setor_id " +

                         " FROM " +
                         " conta_mesa  C (NOLOCk)  " +
                         " INNER JOIN pessoa V (NOLOCk) " +
                         " ON (V.pessoa_id = C.vendedor_id)  " +
                         " INNER JOIN pessoa P (NOLOCk) " +
                         " ON (P.pessoa_id = C.pessoa_id)  " +
                         " INNER JOIN mesa M (NOLOCK)" +
                         " ON (M.nome_mesa =  C.nome_mesa )";
        /// <summary>
        /// Only stores the connection; nothing is opened or checked here. A null connection
        /// therefore surfaces later, as an exception on the first CreateCommand.
        /// </summary>
        public ContaMesaDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Inserts a new account and returns the same model instance, with conta_mesa_id set to the
        /// identity value the server generated. Only the listed columns are written, so subtotal,
        /// the other money columns and conta_mesa_status start with whatever the table supplies for
        /// omitted columns.
        /// </summary>
        public ContaMesa InserirRegistro(ContaMesa model, SqlTransaction tran)
        {
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // The INSERT and the SET run as one batch on one command. This lets
                    // SCOPE_IDENTITY() see the identity produced by this INSERT rather than one
                    // from another session or from a trigger's scope.
                    cmd.CommandText = " INSERT INTO conta_mesa " +
                        " (nome_mesa , " +
                        " data_movimento , " +
                        " vendedor_id , " +
                        " guia_id , " +
                        " pessoa_id , " +
                        " quantidade_pessoas , " +
                        " turno_id , " +
                        " empresa_id , " +
                        "taxa_entrega,  " +
                        "tipo_mesa,  " +
                        " usuario_cadastro_id ) " +
                        "VALUES " +
                        " (@nome_mesa , " +
                        " @data_movimento , " +
                        " @vendedor_id , " +
                        " @guia_id , " +
                        " @pessoa_id , " +
                        " @quantidade_pessoas, " +
                        " @turno_id , " +
                        " @empresa_id , " +
                        " @taxa_entrega,  " +
                        " @tipo_mesa,  " +
                        " @usuario_cadastro_id ) " +
                        " SET @id = SCOPE_IDENTITY()";

                    cmd.Parameters.Add("tipo_mesa", SqlDbType.NVarChar).Value = model.tipo_mesa;
                    cmd.Parameters.Add("@taxa_entrega", SqlDbType.Decimal).Value = model.taxa_entrega;
                    cmd.Parameters.Add("@nome_mesa", SqlDbType.NVarChar).Value = model.nome_mesa;
                    // ADO.NET treats a parameter whose Value is null as not supplied, so the null
                    // case is sent as DBNull.Value to store SQL NULL in the column.
                    if (model.data_movimento != null)
                    {
                        cmd.Parameters.Add("@data_movimento", SqlDbType.DateTime).Value = model.data_movimento;
                    }
                    else
                    {
                        cmd.Parameters.Add("@data_movimento", SqlDbType.DateTime).Value = DBNull.Value;
                    }
                    cmd.Parameters.Add("@quantidade_pessoas", SqlDbType.Int).Value = model.quantidade_pessoas;
                    cmd.Parameters.Add("@empresa_id", SqlDbType.Int).Value = model.empresa_id;
                    cmd.Parameters.Add("@vendedor_id", SqlDbType.Int).Value = model.vendedor_id;
                    cmd.Parameters.Add("@guia_id", SqlDbType.Int).Value = model.guia_id;
                    cmd.Parameters.Add("@pessoa_id", SqlDbType.Int).Value = model.pessoa_id;
                    cmd.Parameters.Add("@turno_id", SqlDbType.Int).Value = model.turno_id;
                    cmd.Parameters.Add("@usuario_cadastro_id", SqlDbType.Int).Value = model.usuario_cadastro_id;
                    // Output parameter that receives SCOPE_IDENTITY(). AddWithValue with 0 gives
                    // it an Int type, so the identity value comes back as an int.
                    cmd.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;

                    // The transaction is attached only when one is given; with null, the command
                    // runs outside any explicit transaction.
                    if (tran != null)
                    {
                        cmd.Transaction = tran;
                    }
                    cmd.ExecuteNonQuery();
                    // Output parameter values are filled in only after the command completes, so
                    // this read must follow ExecuteNonQuery. For example, if the server assigned
                    // identity 57, model.conta_mesa_id becomes 57.
                    model.conta_mesa_id = Convert.ToInt32(cmd.Parameters["@id"].Value);

                }
            }
            catch (Exception ex)
            {
              throw ex;
            }
            // Reached only when the insert succeeded; the object returned is the argument itself.
            return model;
        }

        /// <summary>
        /// Returns an ArrayList holding sum(quantidade * preco_venda) over the items of one
        /// account. For example, items of 2 × 10.50 and 1 × 4.00 give 25.00. An account with no
        /// items yields 0, because SUM over no rows returns NULL and the read step maps that to 0m.
        /// </summary>
        public System.Collections.ArrayList Totais(SqlTransaction Tran, Int32 IdContaMesa)
        {
            string cSQL = " SELECT " +
                          " sum(quantidade * preco_venda) AS sub_total " +
                          " FROM " +
                          " conta_mesa_itens (NOLOCK) " +
                          " WHERE " +
                          " conta_mesa_id = @conta_mesa_id  ";

            System.Collections.ArrayList array = new System.Collections.ArrayList();
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = cSQL;
                    cmd.Parameters.Add("@conta_mesa_id", SqlDbType.Int).Value = IdContaMesa;
                    if (Tran != null)
                    {
                        cmd.Transaction = Tran;
                    }
                    using (var reader = cmd.ExecuteReader())
                    {

                        // An aggregate without GROUP BY returns one row even when no item matches,
                        // so in normal runs this branch is taken and the list ends with exactly
                        // one element.
                        if (reader.HasRows == true)
                        {
                            reader.Read();
                            array.Add(!reader.IsDBNull(0) ? reader.GetDecimal(0) : 0m);
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            // The element is stored as object, so callers must cast it back to decimal.
            return array;
        }



        /// <summary>
        /// Overwrites every listed column of the row identified by model.conta_mesa_id with the
        /// model's values. The model should therefore be fully populated, for example by one of the
        /// Localizar methods; otherwise unset fields are written as their default values.
        /// data_cadastro, usuario_cadastro_id and empresa_id are not touched. When no row has that
        /// id, the update affects zero rows and nothing reports it.
        /// </summary>
        public void AtualizarRegistro(ContaMesa model, SqlTransaction Tran)
        {
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = 
                          " UPDATE conta_mesa " +
                          "  SET  " +
                          "  nome_mesa = @nome_mesa," +
                          "  guia_id = @guia_id," +
                          "  pessoa_id = @pessoa_id," +
                          "  quantidade_pessoas = @quantidade_pessoas," +
                          "  nf_saida_id = @nf_saida_id, " +
                          " subtotal = @subtotal, " +
                          " valor_taxa_servico = @valor_taxa_servico, " +
                          " taxa_entrega = @taxa_entrega, " +
                          " valor_couvert = @valor_couvert, " +
                          " valor_desconto = @valor_desconto, " +
                          " valor_gorjeta = @valor_gorjeta, " +
                          " valor_total = @valor_total, " +
                          " conta_mesa_status = @conta_mesa_status, " +
                          " tipo_mesa = @tipo_mesa, " +
                          " data_ultima_alteracao = @data_ultima_alteracao, " +
                          " data_movimento = @data_movimento, " +
                          " turno_id = @turno_id , " +
                          " usuario_alteracao_id = @usuario_alteracao_id, " +
                          " vendedor_id = @vendedor_id " + 
                          " WHERE conta_mesa_id = @conta_mesa_id";

                    // Parameters are matched by name, so their order here does not have to follow
                    // the SET list.
                    cmd.Parameters.Add("tipo_mesa", SqlDbType.NVarChar).Value = model.tipo_mesa;
                    cmd.Parameters.Add("@taxa_entrega", SqlDbType.Decimal).Value = model.taxa_entrega;
                    cmd.Parameters.Add("@conta_mesa_status", SqlDbType.NVarChar).Value = model.conta_mesa_status;
                    cmd.Parameters.Add("@nome_mesa", SqlDbType.NVarChar).Value = model.nome_mesa;
                    cmd.Parameters.Add("@subtotal", SqlDbType.Decimal).Value = model.subtotal;
                    cmd.Parameters.Add("@valor_taxa_servico", SqlDbType.Decimal).Value = model.valor_taxa_servico;
                    cmd.Parameters.Add("@valor_couvert", SqlDbType.Decimal).Value = model.valor_couvert;
                    cmd.Parameters.Add("@valor_desconto", SqlDbType.Decimal).Value = model.valor_desconto;
                    cmd.Parameters.Add("@valor_gorjeta",SqlDbType.Decimal).Value = model.valor_gorjeta;
                    cmd.Parameters.Add("@valor_total", SqlDbType.Decimal).Value = model.valor_total;
                    cmd.Parameters.Add("@guia_id", SqlDbType.Int).Value = model.guia_id;
                    cmd.Parameters.Add("@pessoa_id", SqlDbType.Int).Value = model.pessoa_id;
                    cmd.Parameters.Add("@vendedor_id", SqlDbType.Int).Value = model.vendedor_id;
                    cmd.Parameters.Add("@usuario_alteracao_id", SqlDbType.Int).Value = model.usuario_alteracao_id;
                    cmd.Parameters.Add("@quantidade_pessoas", SqlDbType.Int).Value = model.quantidade_pessoas;
                    cmd.Parameters.Add("@nf_saida_id", SqlDbType.Int).Value = model.nf_saida_id;
                    cmd.Parameters.Add("@conta_mesa_id", SqlDbType.Int).Value = model.conta_mesa_id;
                    cmd.Parameters.Add("@turno_id", SqlDbType.Int).Value = model.turno_id;
                    cmd.Parameters.Add("@data_ultima_alteracao", SqlDbType.DateTime).Value = model.data_ultima_alteracao;
                    cmd.Parameters.Add("@data_movimento",SqlDbType.DateTime).Value = model.data_movimento;

                    // se vier transação, adiciona no commando sql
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
        /// Changes only conta_mesa_status for one account and leaves totals and all other columns
        /// as they are. ExcluirRegistro, ExcluirMesa and LocalizarContaMesaDestino all look for
        /// status 'N', so the value written here decides whether those methods still see the
        /// account.
        /// </summary>
        public void AtualizaStatusMesa(Int32 IdMesaConta, string StatusMesa, SqlTransaction Tran)
        {
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = " UPDATE conta_mesa " +
                          "  SET  " +
                          "  conta_mesa_status = @conta_mesa_status " +
                          " WHERE conta_mesa_id = @conta_mesa_id";

                    cmd.Parameters.Add("@conta_mesa_status", SqlDbType.NVarChar).Value = StatusMesa;
                    cmd.Parameters.Add("@conta_mesa_id", SqlDbType.Int).Value = IdMesaConta;

                    // se vier transação, adiciona no commando sql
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
        /// Sets baixado = 'S' on every comandas row whose mesa equals the given name. Unlike the
        /// other methods, it catches any exception and reports it as false. True only means the
        /// statement ran, even if no row matched.
        /// </summary>
        public bool BaixaComandas(string Mesa, SqlTransaction Tran)
        {
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText =   " UPDATE comandas " +
                                        "  SET  " +
                                        "  baixado = 'S' " +
                                        " WHERE mesa = @mesa";

                    cmd.Parameters.Add("@mesa", SqlDbType.NVarChar).Value = Mesa;
                    // se vier transação, adiciona no commando sql
                    if (Tran != null)
                    {
                        cmd.Transaction = Tran;
                    }

                    cmd.ExecuteNonQuery();

                }
            }catch(Exception)
            {
                // The exception is discarded, so a caller using a transaction has only this false
                // value to decide whether to roll back.
                return false;
            }

            return true;
        }


        /// <summary>
        /// Deletes the comandas rows of a table that BaixaComandas has already marked with 'S';
        /// called before BaixaComandas, it removes nothing. Returns true when at least one row was
        /// deleted and false when none matched, while errors are rethrown.
        /// </summary>
        public bool ExcluirRegistroComandas(string mesa, SqlTransaction Tran)
        {

            bool result = false;
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "DELETE FROM comandas WHERE baixado = 'S' AND mesa=@mesa";
                    cmd.Parameters.Add("@mesa", SqlDbType.NVarChar).Value = mesa;
                    if (Tran != null)
                    {
                        cmd.Transaction = Tran;
                    }

                    if (cmd.ExecuteNonQuery() > 0)
                    {
                        result = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return result;
        }

        /// <summary>
        /// Deletes the account only while its conta_mesa_status is 'N'. An account in any other
        /// status stays, and the method returns false, the same result as for an id that does not
        /// exist.
        /// </summary>
        public bool ExcluirRegistro(ContaMesa model, SqlTransaction Tran)
        {
            bool result = false;
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "DELETE FROM conta_mesa " +
                                        " WHERE conta_mesa_id=@conta_mesa_id and " +
                                        " conta_mesa_status = 'N'";
                    cmd.Parameters.Add("@conta_mesa_id", SqlDbType.Int).Value = model.conta_mesa_id;
                    if (Tran != null)
                    {
                        cmd.Transaction = Tran;
                    }

                    if (cmd.ExecuteNonQuery() > 0)
                    {
                        result = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return result;
        }

        /// <summary>
        /// Same status rule as ExcluirRegistro, but matched by table name. Every account row with
        /// that nome_mesa and status 'N' is deleted in one statement; true means at least one row
        /// was removed.
        /// </summary>
        public bool ExcluirMesa(string NomeMesa, SqlTransaction Tran)
        {
            bool result = false;
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "DELETE FROM conta_mesa " +
                                        " WHERE nome_mesa=@nome_mesa and " +
                                        " conta_mesa_status = 'N'";
                    cmd.Parameters.Add("@nome_mesa", SqlDbType.NVarChar).Value = NomeMesa;
                    if (Tran != null)
                    {
                        cmd.Transaction = Tran;
                    }

                    if (cmd.ExecuteNonQuery() > 0)
                    {
                        result = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return result;
        }

        /// <summary>
        /// Loads one account by the conta_mesa_id in Keys[0]; further keys are ignored, and an
        /// empty array throws before the query runs. Returns null when no row matches, including
        /// when the account's seller, person or table has no match in the joins. No transaction is
        /// attached here, and setor_id is left unset.
        /// </summary>
        public ContaMesa LocalizarRegistroContaMesaId(params object[] Keys)
        {
            ContaMesa model = null;

            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = sSqlPadrao + " WHERE " +
                   " C.conta_mesa_id=@Id";

                    // Keys[0] is sent as SqlDbType.Int, so it must be convertible to int when the
                    // command runs.
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];
                    using (var reader = cmd.ExecuteReader())
                    {

                        if (reader.HasRows == true)
                        {
                            model = new ContaMesa();
                            // Only the first row is read. The filter is on the key column, so more
                            // than one row can appear only when the joins multiply it.
                            reader.Read();
                            model.conta_mesa_id = reader.GetInt32(0);
                            model.nome_mesa = reader.GetString(1);
                            model.data_movimento = reader.IsDBNull(2) ? default(DateTime?) : reader.GetDateTime(2);
                            model.vendedor_id = reader.GetInt32(3);
                            // Ordinals 3 to 7, 10, 13, 14 and 20 are read with no null check. A
                            // NULL in any of them throws instead of becoming a default value.
                            model.nome_vendedor = reader.GetString(4);
                            model.guia_id = reader.GetInt32(5);
                            model.pessoa_id = reader.GetInt32(6);
                            model.turno_id = reader.GetInt32(7);
                            model.subtotal = !reader.IsDBNull(8) ? reader.GetDecimal(8) : 0;
                            model.valor_taxa_servico = !reader.IsDBNull(9) ? reader.GetDecimal(9) : 0;
                            model.valor_couvert = reader.GetDecimal(10);
                            model.valor_desconto = !reader.IsDBNull(11) ? reader.GetDecimal(11) : 0;
                            model.valor_gorjeta = !reader.IsDBNull(12) ? reader.GetDecimal(12) : 0;
                            model.valor_total = reader.GetDecimal(13);
                            model.conta_mesa_status = reader.GetString(14);
                            model.nf_saida_id = !reader.IsDBNull(15) ? reader.GetInt32(15) : 0;
                            model.data_cadastro = reader.IsDBNull(16) ? default(DateTime?) : reader.GetDateTime(16);
                            model.usuario_cadastro_id = !reader.IsDBNull(17) ? reader.GetInt32(17) : 0;
                            model.data_ultima_alteracao = reader.IsDBNull(18) ? default(DateTime?) : reader.GetDateTime(18);
                            model.usuario_alteracao_id = !reader.IsDBNull(19) ? reader.GetInt32(19) : 0;
                            model.status_mesa = reader.GetString(20);
                            model.quantidade_pessoas = !reader.IsDBNull(21) ? reader.GetInt32(21) : 0;
                            model.taxa_entrega = !reader.IsDBNull(22) ? reader.GetDecimal(22) : 0;
                            model.tipo_mesa = !reader.IsDBNull(23) ? reader.GetString(23) : "M";
                            model.nome_pessoa = !reader.IsDBNull(24) ? reader.GetString(24) : "";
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
        /// Loads an account by table name and status, or returns null if none exists. This is the
        /// only lookup that also copies setor_id, ordinal 25 from the mesa join. There is no ORDER
        /// BY, so when several accounts of that table share the status, which one is read is not
        /// defined.
        /// </summary>
        public ContaMesa LocalizarRegistro(string mesa, string status_conta)
        {
            ContaMesa model = null;

            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = sSqlPadrao + " WHERE " +
                   " C.nome_mesa=@Id AND "+
                   " C.conta_mesa_status = @status_conta ";

                    cmd.Parameters.Add("@Id", SqlDbType.NVarChar).Value = mesa;
                    cmd.Parameters.Add("@status_conta", SqlDbType.NVarChar).Value = status_conta;
                    using (var reader = cmd.ExecuteReader())
                    {

                        if (reader.HasRows == true)
                        {
                            model = new ContaMesa();
                            // As in LocalizarRegistroContaMesaId, the ordinals read below must
                            // follow the column order of sSqlPadrao.
                            reader.Read();
                            model.conta_mesa_id = reader.GetInt32(0);
                            model.nome_mesa = reader.GetString(1);
                            model.data_movimento = reader.IsDBNull(2) ? default(DateTime?) : reader.GetDateTime(2);
                            model.vendedor_id = reader.GetInt32(3);
                            model.nome_vendedor = reader.GetString(4);
                            model.guia_id = reader.GetInt32(5);
                            model.pessoa_id = reader.GetInt32(6);
                            model.turno_id = reader.GetInt32(7);
                            model.subtotal = !reader.IsDBNull(8) ? reader.GetDecimal(8) : 0;
                            model.valor_taxa_servico = !reader.IsDBNull(9) ? reader.GetDecimal(9) : 0;
                            model.valor_couvert = reader.GetDecimal(10);
                            model.valor_desconto = !reader.IsDBNull(11) ? reader.GetDecimal(11) : 0;
                            model.valor_gorjeta = !reader.IsDBNull(12) ? reader.GetDecimal(12) : 0;
                            model.valor_total = reader.GetDecimal(13);
                            model.conta_mesa_status = reader.GetString(14);
                            model.nf_saida_id = !reader.IsDBNull(15) ? reader.GetInt32(15) : 0;
                            model.data_cadastro = reader.IsDBNull(16) ? default(DateTime?) : reader.GetDateTime(16);
                            model.usuario_cadastro_id = !reader.IsDBNull(17) ? reader.GetInt32(17) : 0;
                            model.data_ultima_alteracao = reader.IsDBNull(18) ? default(DateTime?) : reader.GetDateTime(18);
                            model.usuario_alteracao_id = !reader.IsDBNull(19) ? reader.GetInt32(19) : 0;
                            model.status_mesa = reader.GetString(20);
                            model.quantidade_pessoas = !reader.IsDBNull(21) ? reader.GetInt32(21) : 0;
                            model.taxa_entrega = !reader.IsDBNull(22) ? reader.GetDecimal(22) : 0;
                            model.tipo_mesa = !reader.IsDBNull(23) ? reader.GetString(23) : "M";
                            model.nome_pessoa = !reader.IsDBNull(24) ? reader.GetString(24) : "";
                            // setor_id becomes 0 when the joined mesa row has no sector.
                            model.setor_id = !reader.IsDBNull(25) ? reader.GetInt32(25) : 0;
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
        /// Finds a table's account in status 'N', the same status that ExcluirRegistro and
        /// ExcluirMesa require before deleting. Returns null when the table has none. Works like
        /// LocalizarRegistro(NomeMesa, "N"), except that setor_id is left unset.
        /// </summary>
        public ContaMesa LocalizarContaMesaDestino(string NomeMesa)
        {
            ContaMesa model = null;

            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = sSqlPadrao + " WHERE " +
                   " C.nome_mesa=@nome_mesa  AND " +
                   " C.conta_mesa_status = 'N' ";

                    cmd.Parameters.Add("@nome_mesa", SqlDbType.NVarChar).Value = NomeMesa;
                    using (var reader = cmd.ExecuteReader())
                    {

                        if (reader.HasRows == true)
                        {
                            model = new ContaMesa();
                            reader.Read();
                            model.conta_mesa_id = reader.GetInt32(0);
                            model.nome_mesa = reader.GetString(1);
                            model.data_movimento = reader.IsDBNull(2) ? default(DateTime?) : reader.GetDateTime(2);
                            model.vendedor_id = reader.GetInt32(3);
                            model.nome_vendedor = reader.GetString(4);
                            model.guia_id = reader.GetInt32(5);
                            model.pessoa_id = reader.GetInt32(6);
                            model.turno_id = reader.GetInt32(7);
                            model.subtotal = !reader.IsDBNull(8) ? reader.GetDecimal(8) : 0;
                            model.valor_taxa_servico = !reader.IsDBNull(9) ? reader.GetDecimal(9) : 0;
                            model.valor_couvert = reader.GetDecimal(10);
                            model.valor_desconto = !reader.IsDBNull(11) ? reader.GetDecimal(11) : 0;
                            model.valor_gorjeta = !reader.IsDBNull(12) ? reader.GetDecimal(12) : 0;
                            model.valor_total = reader.GetDecimal(13);
                            model.conta_mesa_status = reader.GetString(14);
                            model.nf_saida_id = !reader.IsDBNull(15) ? reader.GetInt32(15) : 0;
                            model.data_cadastro = reader.IsDBNull(16) ? default(DateTime?) : reader.GetDateTime(16);
                            model.usuario_cadastro_id = !reader.IsDBNull(17) ? reader.GetInt32(17) : 0;
                            model.data_ultima_alteracao = reader.IsDBNull(18) ? default(DateTime?) : reader.GetDateTime(18);
                            model.usuario_alteracao_id = !reader.IsDBNull(19) ? reader.GetInt32(19) : 0;
                            model.status_mesa = reader.GetString(20);
                            model.quantidade_pessoas = !reader.IsDBNull(21) ? reader.GetInt32(21) : 0;
                            model.taxa_entrega = !reader.IsDBNull(22) ? reader.GetDecimal(22) : 0;
                            model.tipo_mesa = !reader.IsDBNull(23) ? reader.GetString(23) : "M";
                            model.nome_pessoa = !reader.IsDBNull(24) ? reader.GetString(24) : "";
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
        /// Runs whatever SQL text the caller passes and returns all rows in a new DataTable. Fill
        /// opens the connection itself when it is closed and closes it again afterwards, but leaves
        /// an already open connection open. No transaction is attached.
        /// </summary>
        public DataTable getDataTable(string sqlConsulta)
        {
            using (var cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = sqlConsulta;
                try
                {
                    SqlDataAdapter da = new SqlDataAdapter(cmd);
                    DataTable dt = new DataTable();
                    da.Fill(dt);
                    return dt;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

        }

        /// <summary>
        /// Runs the given SQL and maps each row to a Comanda by ordinal. The query must return, in
        /// order: comanda_id, produto_id, garcon_id, guia_id, quantidade, preco_venda,
        /// quantidade_pessoas, mesa, lugar, obs and lista_pizza. As an iterator, it executes
        /// nothing until enumeration begins, and the command and reader are disposed only when
        /// enumeration ends or the enumerator is disposed.
        /// </summary>
        public IEnumerable<Comanda> ListarComandas(string cSQL)
        {
            using (var command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = cSQL;
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {

                        // comanda_id is the only column read without a null check; every other
                        // NULL becomes 0 or an empty string.
                        yield return new Comanda()
                        {
                            comanda_id = reader.GetInt32(0),
                            produto_id = !reader.IsDBNull(1) ? reader.GetString(1) : "",
                            garcon_id = !reader.IsDBNull(2) ? reader.GetInt32(2) : 0,
                            guia_id = !reader.IsDBNull(3) ? reader.GetInt32(3) : 0,
                            quantidade = !reader.IsDBNull(4) ? reader.GetDecimal(4) : 0,
                            preco_venda = !reader.IsDBNull(5) ? reader.GetDecimal(5) : 0,
                            quantidade_pessoas = !reader.IsDBNull(6) ? reader.GetInt32(6) : 0,
                            mesa = !reader.IsDBNull(7) ? reader.GetString(7) : "",
                            lugar = !reader.IsDBNull(8) ? reader.GetString(8) : "",
                            obs = !reader.IsDBNull(9) ? reader.GetString(9) : "",
                            lista_pizza = !reader.IsDBNull(10) ? reader.GetString(10) : ""
                        };
                    }
                }
            }
        }

        /// <summary>
        /// Lists accounts from sSqlPadrao filtered by cWHERE, which is appended exactly as given.
        /// It must therefore carry its own leading space and WHERE keyword, for example " WHERE
        /// C.turno_id = 3". Rows are yielded lazily, so the reader stays open on the shared
        /// connection until enumeration ends. Running another command on that connection during
        /// enumeration needs multiple active result sets enabled.
        /// </summary>
        public IEnumerable<ContaMesa> TodosRegistros(string cWHERE)
        {
            using (var command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                // An empty string runs the base query unfiltered. A null also goes to the else
                // branch, where concatenating null leaves sSqlPadrao unchanged.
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

                        // Uses the same ordinal mapping as the single-row lookups, except that
                        // setor_id is not copied and a NULL tipo_mesa becomes an empty string.
                        yield return new ContaMesa()
                        {
                            conta_mesa_id = reader.GetInt32(0),
                            nome_mesa = reader.GetString(1),
                            data_movimento = reader.IsDBNull(2) ? default(DateTime?) : reader.GetDateTime(2),
                            vendedor_id = reader.GetInt32(3),
                            nome_vendedor = reader.GetString(4),
                            guia_id = reader.GetInt32(5),
                            pessoa_id = reader.GetInt32(6),
                            turno_id = reader.GetInt32(7),
                            subtotal = !reader.IsDBNull(8) ? reader.GetDecimal(8) : 0,
                            valor_taxa_servico = !reader.IsDBNull(9) ? reader.GetDecimal(9) : 0,
                            valor_couvert = reader.GetDecimal(10),
                            valor_desconto = !reader.IsDBNull(11) ? reader.GetDecimal(11) : 0,
                            valor_gorjeta = !reader.IsDBNull(12) ? reader.GetDecimal(12) : 0,
                            valor_total = reader.GetDecimal(13),
                            conta_mesa_status = reader.GetString(14),
                            nf_saida_id = !reader.IsDBNull(15) ? reader.GetInt32(15) : 0,
                            data_cadastro = reader.IsDBNull(16) ? default(DateTime?) : reader.GetDateTime(16),
                            usuario_cadastro_id = !reader.IsDBNull(17) ? reader.GetInt32(17) : 0,
                            data_ultima_alteracao = reader.IsDBNull(18) ? default(DateTime?) : reader.GetDateTime(18),
                            usuario_alteracao_id = !reader.IsDBNull(19) ? reader.GetInt32(19) : 0,
                            status_mesa = reader.GetString(20),
                            quantidade_pessoas = !reader.IsDBNull(21) ? reader.GetInt32(21) : 0,
                            taxa_entrega = !reader.IsDBNull(22) ? reader.GetDecimal(22) : 0,
                            tipo_mesa = !reader.IsDBNull(23) ? reader.GetString(23) : "",
                            nome_pessoa = !reader.IsDBNull(24) ? reader.GetString(24) : ""

                        };
                    }
                }
            }
        }
    }
}
