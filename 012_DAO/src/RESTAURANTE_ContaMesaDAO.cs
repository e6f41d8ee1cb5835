using POJOS;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;


namespace DAO
{
    public class RESTAURANTE_ContaMesaDAO
    {
        /// <summary>
        /// Set once by the constructor and shared by every command this class creates; the caller
        /// owns it and must open it before calls that use ExecuteReader or ExecuteNonQuery.
        /// </summary>
        System.Data.SqlClient.SqlConnection _connection;

        string sSqlPadrao = " SELECT C.conta_mesa_id "
                                                         +",  C.nome_mesa "
                                                         +",  C.data_movimento"
                                                         +",  C.vendedor_id"
                                                         +",  v.nome_pessoa AS vendedor "
                                                         +",  C.guia_id"
                                                         +",  C.pessoa_id"
                                                         +",  C.turno_id"
                                                         +",  C.subtotal"
                                                         +",  C.valor_taxa_servico"
                                                         +",  C.valor_couvert"
                                                         +",  C.valor_desconto"
                                                         +",  C.valor_gorjeta"
                                                         +",  C.valor_total  "
                                                         +",  C.conta_mesa_status "
                                                         +",   C.nf_saida_id"
                                                         +",  C.data_cadastro"
                                                         +",  C.usuario_cadastro_id"
                                                         +",  C.data_ultima_alteracao"
                                                         +",  C.usuario_alteracao_id  "
                                                         +",  M.status_mesa "
                                                    + "  FROM conta_mesa C (NOLOCk) "
                                                    +"  INNER JOIN pessoa V (NOLOCk) " +
                                                                " ON (V.pessoa_id = C.pessoa_id) " +
                                                   "  INNER JOIN mesa M (NOLOCK) ON (M.nome_mesa =  C.nome_mesa )";

        /// <summary>
        /// Stores the connection without opening it or checking it for null.
        /// </summary>
        public RESTAURANTE_ContaMesaDAO(System.Data.SqlClient.SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Inserts only the seven listed columns; every other conta_mesa column, such as the totals
        /// and conta_mesa_status, gets whatever the table defines for an omitted column. The same
        /// model instance is returned with conta_mesa_id filled in.
        /// </summary>
        public ContaMesa InserirRegistro(ContaMesa model, System.Data.SqlClient.SqlTransaction tran)
        {
            try
            {
                using (System.Data.SqlClient.SqlCommand _command = _connection.CreateCommand())
                {
                    _command.CommandType = CommandType.Text;
                    // The INSERT and the SET run as one batch, so SCOPE_IDENTITY() returns the
                    // identity produced by this INSERT in this scope, not one produced by a
                    // trigger. Example: if the table's next identity is 57, @id comes back as 57.
                    _command.CommandText = " INSERT INTO conta_mesa "
                            + "(nome_mesa "
                        + ", data_movimento "
                        + ", vendedor_id "
                        + ", guia_id "
                        + ", pessoa_id "
                        + ", turno_id "
                        + ", usuario_cadastro_id ) VALUES "
                            + "(@nome_mesa "
                        + ", @data_movimento "
                        + ", @vendedor_id "
                        + ", @guia_id "
                        + ", @pessoa_id "
                        + ", @turno_id "
                        + ", @usuario_cadastro_id ) "
                               + " SET @id = SCOPE_IDENTITY()";





                    _command.Parameters.Add("@nome_mesa", SqlDbType.NVarChar).Value = model.nome_mesa;


                    // A null data_movimento is sent as DBNull.Value because a parameter whose
                    // Value is C# null is not sent as SQL NULL by SqlClient.
                    if (model.data_movimento != null)
                    {
                        _command.Parameters.Add("@data_movimento", SqlDbType.DateTime).Value = model.data_movimento;
                    }
                    else
                    {

                        _command.Parameters.Add("@data_movimento", SqlDbType.DateTime).Value = DBNull.Value;
                    }


                    _command.Parameters.Add("@vendedor_id", SqlDbType.Int).Value = model.vendedor_id;
                    _command.Parameters.Add("@guia_id", SqlDbType.Int).Value = model.guia_id;
                    _command.Parameters.Add("@pessoa_id", SqlDbType.Int).Value = model.pessoa_id;
                    _command.Parameters.Add("@turno_id", SqlDbType.Int).Value = model.turno_id;



                    _command.Parameters.Add("@usuario_cadastro_id", SqlDbType.Int).Value = model.usuario_cadastro_id;

                    // AddWithValue with 0 makes @id an int parameter; marking it Output lets the
                    // batch's SET write the new identity into it.
                    _command.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;


                    // The command joins the transaction only when one is given; with null it runs
                    // on the connection by itself.
                    if (tran != null)
                    {
                        _command.Transaction = tran;
                    }
                    _command.ExecuteNonQuery();
                    // The output value is only available after ExecuteNonQuery has finished, so
                    // this read must stay after the call.
                    model.conta_mesa_id = Convert.ToInt32(_command.Parameters["@id"].Value);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return model;
        }

        /// <summary>
        /// Returns an ArrayList of decimals holding the sum of quantidade * preco_venda over the
        /// items of one account. Example: items (2 × 5.50) and (1 × 10.00) give one element, 21.00.
        /// </summary>
        public ArrayList Totais(System.Data.SqlClient.SqlTransaction Tran, int IdContaMesa)
        {
            ArrayList Listar = new ArrayList();
            // An aggregate with no GROUP BY always yields exactly one row, so HasRows is true even
            // for an account with no items; in that case SUM is NULL.
            string sSQL = " SELECT  sum(quantidade * preco_venda) AS sub_total "
                    + " FROM conta_mesa_itens (NOLOCK) "
                    + " WHERE conta_mesa_id = @conta_mesa_id  ";

            try
            {
                using (System.Data.SqlClient.SqlCommand _command = _connection.CreateCommand())
                {
                    _command.CommandType = CommandType.Text;
                    _command.CommandText = sSQL;
                    _command.Parameters.Add("@conta_mesa_id", SqlDbType.Int).Value = IdContaMesa;

                    if (Tran != null)
                    {
                        _command.Transaction = Tran;
                    }

                    using (System.Data.SqlClient.SqlDataReader dr = _command.ExecuteReader())
                    {
                        if (dr.HasRows)
                        {
                            dr.Read();

                            // The NULL sum of an account with no items becomes 0m, so callers see
                            // a single element 0 rather than an empty list.
                            Listar.Add(!dr.IsDBNull(0) ? dr.GetDecimal(0) : 0m);

                        }

                    }


                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return Listar;
        }

        /// <summary>
        /// The statement writes only nome_mesa and vendedor_id for the row whose conta_mesa_id
        /// matches; the other values added as parameters below are not referenced by the SQL text,
        /// so changing those fields on the model does not change the row. No transaction is
        /// attached to this command.
        /// </summary>
        public void AtualizarRegistro(ContaMesa model)
        {
            try
            {
                using (System.Data.SqlClient.SqlCommand _command = _connection.CreateCommand())
                {
                    _command.CommandType = CommandType.Text;
                    _command.CommandText = " UPDATE conta_mesa  " +
                                        " SET   "
                                        + " nome_mesa = @nome_mesa,     " +
                                        " vendedor_id = @vendedor_id    " +
                                        " WHERE conta_mesa_id = @conta_mesa_id";
                    _command.Parameters.Add("@nome_mesa", SqlDbType.NVarChar).Value = model.nome_mesa;

                    // Null handling mirrors InserirRegistro: a null data_movimento is sent as
                    // DBNull.Value.
                    if (model.data_movimento != null)
                    {
                        _command.Parameters.Add("@data_movimento", SqlDbType.DateTime).Value = model.data_movimento;
                    }
                    else
                    {

                        _command.Parameters.Add("@data_movimento", SqlDbType.DateTime).Value = DBNull.Value;
                    }

                    _command.Parameters.Add("@vendedor_id", SqlDbType.Int).Value = model.vendedor_id;
                    _command.Parameters.Add("@guia_id", SqlDbType.Int).Value = model.guia_id;
                    _command.Parameters.Add("@pessoa_id", SqlDbType.Int).Value = model.pessoa_id;
                    _command.Parameters.Add("@turno_id", SqlDbType.Int).Value = model.turno_id;
                    _command.Parameters.Add("@usuario_cadastro_id", SqlDbType.Int).Value = model.usuario_cadastro_id;
                    _command.Parameters.Add("@nf_saida_id", SqlDbType.Int).Value = model.nf_saida_id;
                    _command.Parameters.Add("@conta_mesa_id", SqlDbType.Int).Value = model.conta_mesa_id;

                    // When no row has the given conta_mesa_id nothing is updated and no error is
                    // raised; the affected count is discarded.
                    _command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Writes StatusMesa into conta_mesa_status of one row. LocalizarRegistro and
        /// LocalizarContaMesaDestino only find rows whose status is 'N', so writing another value
        /// makes the row invisible to those lookups.
        /// </summary>
        public void AtualizaStatusMesa(int IdMesaConta, string StatusMesa,  System.Data.SqlClient.SqlTransaction Tran)
        {
            try
            {
                using (System.Data.SqlClient.SqlCommand _command = _connection.CreateCommand())
                {
                    _command.CommandType = CommandType.Text;
                    _command.CommandText = " UPDATE conta_mesa  " +
                                        " SET  conta_mesa_status = @conta_mesa_status " +
                                        " WHERE conta_mesa_id = @conta_mesa_id";


                    _command.Parameters.Add("@conta_mesa_status", SqlDbType.NVarChar).Value = StatusMesa;
                    _command.Parameters.Add("@conta_mesa_id", SqlDbType.Int).Value = IdMesaConta;

                    if (Tran != null)
                    {
                        _command.Transaction = Tran;
                    }

                    // The affected count is not checked, so an unknown IdMesaConta finishes
                    // silently.
                    _command.ExecuteNonQuery();

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Deletes the single row with the model's conta_mesa_id and returns true only when
        /// ExecuteNonQuery reports at least one affected row; an id not in the table gives false
        /// rather than an exception.
        /// </summary>
        public bool ExcluirRegistro(POJOS.ContaMesa model, System.Data.SqlClient.SqlTransaction Tran)
        {
            bool Executa = false;
            try
            {
                using (System.Data.SqlClient.SqlCommand _command = _connection.CreateCommand())
                {
                    _command.CommandType = CommandType.Text;
                    _command.CommandText = "DELETE FROM conta_mesa "
                                        + " WHERE conta_mesa_id=@conta_mesa_id";
                    _command.Parameters.Add("@conta_mesa_id", SqlDbType.Int).Value = model.conta_mesa_id;

                    if (Tran != null)
                    {
                        _command.Transaction = Tran;
                    }

                    if (_command.ExecuteNonQuery() > 0)
                    {
                        Executa = true;
                    }


                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return Executa;
        }


        /// <summary>
        /// Deletes every conta_mesa row whose nome_mesa equals NomeMesa, whatever its
        /// conta_mesa_status, so accounts in any state for that table go at once. Returns true when
        /// one or more rows were removed, false when none matched.
        /// </summary>
        public bool ExcluirMesa(string NomeMesa, System.Data.SqlClient.SqlTransaction Tran)
        {
            bool Executa = false;
            try
            {
                using (System.Data.SqlClient.SqlCommand _command = _connection.CreateCommand())
                {
                    _command.CommandType = CommandType.Text;
                    _command.CommandText = "DELETE FROM conta_mesa "
                                        + " WHERE nome_mesa=@nome_mesa";
                    _command.Parameters.Add("@nome_mesa", SqlDbType.NVarChar).Value = NomeMesa;
                    if (Tran != null)
                    {
                        _command.Transaction = Tran;
                    }

                    if (_command.ExecuteNonQuery() > 0)
                    {
                        Executa = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return Executa;
        }

        /// <summary>
        /// Looks up one account by conta_mesa_id passed as Keys[0]; an empty Keys array throws
        /// IndexOutOfRangeException. Returns null when no row matches. No transaction is attached
        /// to this command.
        /// </summary>
        public POJOS.ContaMesa LocalizarRegistroContaMesaId(params object[] Keys)
        {
            POJOS.ContaMesa model = null;

            try
            {
                using (System.Data.SqlClient.SqlCommand _command = _connection.CreateCommand())
                {
                    _command.CommandType = CommandType.Text;
                    _command.CommandText = sSqlPadrao 
                                                    + " WHERE  C.conta_mesa_id=@Id";

                    // Keys[0] is sent as an int parameter, so it must be an integer or a value
                    // SqlClient can convert to int.
                    _command.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];

                    using (System.Data.SqlClient.SqlDataReader dr = _command.ExecuteReader())
                    {
                        // Only the first row is read; conta_mesa_id identifies one row, but a
                        // nome_mesa matching several mesa rows through the join would give more
                        // than one, and the rest are ignored.
                        if (dr.HasRows)
                        {
                            model = new ContaMesa();
                            dr.Read();
                            // Columns read without an IsDBNull check (ordinals 1, 3 to 7, 10, 13,
                            // 14 and 20) throw SqlNullValueException if they are NULL in the
                            // database.
                            model.conta_mesa_id = dr.GetInt32(0);
                            model.nome_mesa = dr.GetString(1);
                            model.data_movimento = (dr.IsDBNull(2) ? (DateTime?)null : dr.GetDateTime(2));
                            model.vendedor_id = dr.GetInt32(3);
                            model.nome_vendedor = dr.GetString(4);

                            model.guia_id = dr.GetInt32(5);
                            model.pessoa_id = dr.GetInt32(6);

                            model.turno_id = dr.GetInt32(7);

                            // Nullable money columns fall back to 0, so a 0 on the model cannot be
                            // told apart from a NULL in the row.
                            model.subtotal = (!dr.IsDBNull(8) ? dr.GetDecimal(8) : 0);
                            model.valor_taxa_servico = (!dr.IsDBNull(9) ? dr.GetDecimal(9) : 0);
                            model.valor_couvert = dr.GetDecimal(10);
                            model.valor_desconto = (!dr.IsDBNull(11) ? dr.GetDecimal(11) : 0);
                            model.valor_gorjeta = (!dr.IsDBNull(12) ? dr.GetDecimal(12) : 0);
                            model.valor_total = dr.GetDecimal(13);
                            model.conta_mesa_status = dr.GetString(14);

                            // A NULL nf_saida_id becomes 0, and NULL audit user ids below also
                            // become 0, while NULL dates stay null.
                            model.nf_saida_id = (!dr.IsDBNull(15) ? dr.GetInt32(15) : 0);


                            model.data_cadastro = (dr.IsDBNull(16) ? (DateTime?)null : dr.GetDateTime(16));
                            model.usuario_cadastro_id = (!dr.IsDBNull(17) ? dr.GetInt32(17) : 0);
                            model.data_ultima_alteracao = (dr.IsDBNull(18) ? (DateTime?)null : dr.GetDateTime(18));
                            model.usuario_alteracao_id = (!dr.IsDBNull(19) ? dr.GetInt32(19) : 0);

                            model.status_mesa = dr.GetString(20);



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
        /// Finds the account of a table by nome_mesa (Keys[0]) limited to rows whose
        /// conta_mesa_status is 'N'. Returns null when none matches. No transaction is attached to
        /// this command.
        /// </summary>
        public POJOS.ContaMesa LocalizarRegistro(params object[] Keys)
        {
            POJOS.ContaMesa model = null;

            try
            {
                using (System.Data.SqlClient.SqlCommand _command = _connection.CreateCommand())
                {
                    _command.CommandType = CommandType.Text;
                    _command.CommandText = sSqlPadrao
                                                    + " WHERE   C.nome_mesa=@Id"
                                                        + " AND   C.conta_mesa_status = 'N' ";

                    // Keys[0] is sent as NVarChar, so it must hold the table name as a string.
                    _command.Parameters.Add("@Id", SqlDbType.NVarChar).Value = Keys[0];

                    using (System.Data.SqlClient.SqlDataReader dr = _command.ExecuteReader())
                    {
                        // The query has no ORDER BY, so if more than one row of the table has
                        // status 'N' the one read here is whichever SQL Server returns first.
                        if (dr.HasRows)
                        {
                            model = new ContaMesa();
                            dr.Read();
                            model.conta_mesa_id = dr.GetInt32(0);
                            // The mapping below repeats the one in LocalizarRegistroContaMesaId;
                            // any change to sSqlPadrao has to be made in each copy.
                            model.nome_mesa = dr.GetString(1);
                            model.data_movimento = (dr.IsDBNull(2) ? (DateTime?)null : dr.GetDateTime(2));
                            model.vendedor_id = dr.GetInt32(3);
                            model.nome_vendedor = dr.GetString(4);

                            model.guia_id = dr.GetInt32(5);
                            model.pessoa_id = dr.GetInt32(6);

                            model.turno_id = dr.GetInt32(7);

                            model.subtotal = (!dr.IsDBNull(8) ? dr.GetDecimal(8) : 0);
                            model.valor_taxa_servico = (!dr.IsDBNull(9) ? dr.GetDecimal(9) : 0);
                            model.valor_couvert = dr.GetDecimal(10);
                            model.valor_desconto = (!dr.IsDBNull(11) ? dr.GetDecimal(11) : 0);
                            model.valor_gorjeta = (!dr.IsDBNull(12) ? dr.GetDecimal(12) : 0);
                            model.valor_total = dr.GetDecimal(13);
                            model.conta_mesa_status = dr.GetString(14);

                            model.nf_saida_id = (!dr.IsDBNull(15) ? dr.GetInt32(15) : 0);


                            model.data_cadastro = (dr.IsDBNull(16) ? (DateTime?)null : dr.GetDateTime(16));
                            model.usuario_cadastro_id = (!dr.IsDBNull(17) ? dr.GetInt32(17) : 0);
                            model.data_ultima_alteracao = (dr.IsDBNull(18) ? (DateTime?)null : dr.GetDateTime(18));
                            model.usuario_alteracao_id = (!dr.IsDBNull(19) ? dr.GetInt32(19) : 0);

                            model.status_mesa = dr.GetString(20);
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
        /// Runs the same query as LocalizarRegistro with a typed string parameter instead of params
        /// object[], so both return the same row for the same name and status.
        /// </summary>
        public ContaMesa LocalizarContaMesaDestino(string NomeMesa)
        {
            POJOS.ContaMesa model = null;

            try
            {
                using (System.Data.SqlClient.SqlCommand _command = _connection.CreateCommand())
                {
                    _command.CommandType = CommandType.Text;
                    _command.CommandText = sSqlPadrao
                                                    + " WHERE  C.nome_mesa=@nome_mesa " 
                                                        + " AND   C.conta_mesa_status = 'N' ";

                    _command.Parameters.Add("@nome_mesa", SqlDbType.NVarChar).Value = NomeMesa;

                    using (System.Data.SqlClient.SqlDataReader dr = _command.ExecuteReader())
                    {
                        // Only the first matching row is mapped; with several status 'N' rows for
                        // one table the choice is unspecified, as in LocalizarRegistro.
                        if (dr.HasRows)
                        {
                            model = new ContaMesa();
                            dr.Read();
                            // Same ordinal mapping and NULL fallbacks as the other lookups;
                            // nf_saida_id and the audit user ids become 0 when NULL.
                            model.conta_mesa_id = dr.GetInt32(0);
                            model.nome_mesa = dr.GetString(1);
                            model.data_movimento = (dr.IsDBNull(2) ? (DateTime?)null : dr.GetDateTime(2));
                            model.vendedor_id = dr.GetInt32(3);
                            model.nome_vendedor = dr.GetString(4);

                            model.guia_id = dr.GetInt32(5);
                            model.pessoa_id = dr.GetInt32(6);

                            model.turno_id = dr.GetInt32(7);
                            model.subtotal = (!dr.IsDBNull(8) ? dr.GetDecimal(8) : 0);
                            model.valor_taxa_servico = (!dr.IsDBNull(9) ? dr.GetDecimal(9) : 0);
                            model.valor_couvert = dr.GetDecimal(10);
                            model.valor_desconto = (!dr.IsDBNull(11) ? dr.GetDecimal(11) : 0);
                            model.valor_gorjeta = (!dr.IsDBNull(12) ? dr.GetDecimal(12) : 0);
                            model.valor_total = dr.GetDecimal(13);
                            model.conta_mesa_status = dr.GetString(14);

                            model.nf_saida_id = (!dr.IsDBNull(15) ? dr.GetInt32(15) : 0);


                            model.data_cadastro = (dr.IsDBNull(16) ? (DateTime?)null : dr.GetDateTime(16));
                            model.usuario_cadastro_id = (!dr.IsDBNull(17) ? dr.GetInt32(17) : 0);
                            model.data_ultima_alteracao = (dr.IsDBNull(18) ? (DateTime?)null : dr.GetDateTime(18));
                            model.usuario_alteracao_id = (!dr.IsDBNull(19) ? dr.GetInt32(19) : 0);

                            model.status_mesa = dr.GetString(20);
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
        /// Runs the given SQL text as is, with no parameters, and returns all of its result in a
        /// new DataTable. SqlDataAdapter.Fill opens the connection if it is closed and closes it
        /// again afterwards, so this method works with the connection either open or closed.
        /// </summary>
        public DataTable getDataTable(string sqlConsulta)
        {
            using (System.Data.SqlClient.SqlCommand _command = _connection.CreateCommand())
            {
                _command.CommandType = CommandType.Text;
                _command.CommandText = sqlConsulta;
                try
                {
                    System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(_command);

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
        /// Returns every row of sSqlPadrao, optionally filtered by cWHERE, as ContaMesa objects.
        /// Because the method uses yield return, nothing runs until the result is enumerated; the
        /// connection must be open at that moment, and the command and reader stay open until
        /// enumeration finishes or the enumerator is disposed.
        /// </summary>
        public IEnumerable<ContaMesa> TodosRegistros(string cWHERE)
        {
            using (System.Data.SqlClient.SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;

                // An empty cWHERE gives the unfiltered query; any other text, such as " WHERE
                // C.conta_mesa_status = 'N'", is appended directly and so must start with a space.
                // A null cWHERE also gives the unfiltered text, since concatenating null adds
                // nothing.
                if (cWHERE == "")
                {
                    command.CommandText = sSqlPadrao;
                }
                else
                {
                    command.CommandText = sSqlPadrao + cWHERE;
                }


                // No transaction is attached, so this runs outside any transaction the caller may
                // have open on the connection.
                using (System.Data.SqlClient.SqlDataReader reader = command.ExecuteReader())
                {

                    // One object is yielded per row as it is read, so a caller that stops early
                    // leaves the remaining rows unread.
                    while (reader.Read())
                    {
                        // Same column mapping and NULL fallbacks as the lookup methods, using the
                        // same ordinals 0 to 20 from sSqlPadrao.
                        yield return new ContaMesa
                        {
                            conta_mesa_id = reader.GetInt32(0),
                            nome_mesa = reader.GetString(1),
                            data_movimento = (reader.IsDBNull(2) ? (DateTime?)null : reader.GetDateTime(2)),
                            vendedor_id = reader.GetInt32(3),
                            nome_vendedor = reader.GetString(4),

                            guia_id = reader.GetInt32(5),
                            pessoa_id = reader.GetInt32(6),

                            turno_id = reader.GetInt32(7),
                            subtotal = (!reader.IsDBNull(8) ? reader.GetDecimal(8) : 0),
                            valor_taxa_servico = (!reader.IsDBNull(9) ? reader.GetDecimal(9) : 0),
                            valor_couvert = reader.GetDecimal(10),
                            valor_desconto = (!reader.IsDBNull(11) ? reader.GetDecimal(11) : 0),
                            valor_gorjeta = (!reader.IsDBNull(12) ? reader.GetDecimal(12) : 0),
                            valor_total = reader.GetDecimal(13),
                            conta_mesa_status = reader.GetString(14),

                            nf_saida_id = (!reader.IsDBNull(15) ? reader.GetInt32(15) : 0),

                            data_cadastro = (reader.IsDBNull(16) ? (DateTime?)null : reader.GetDateTime(16)),
                            usuario_cadastro_id = (!reader.IsDBNull(17) ? reader.GetInt32(17) : 0),
                            data_ultima_alteracao = (reader.IsDBNull(18) ? (DateTime?)null : reader.GetDateTime(18)),
                            usuario_alteracao_id = (!reader.IsDBNull(19) ? reader.GetInt32(19) : 0),

                            status_mesa = (reader.GetString(20))
                        };
                    }
                }

            }

        }
    }


}
