using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using POJOS;

namespace DAO
{
    public class ContaMesaItensCanceladosDAO
    {
        private SqlConnection _connection;

        private string sSqlPadrao = " SELECT " +
                " conta_mesa_itens_cancelados_id ," +
                " conta_mesa_id ," +
                " nome_mesa," +
                " vendedor_id," +
                " produto_id," +
                " quantidade," +
                " motivo," +
                " data_cancelamento," +
                "  usuario_id  " +
                "  FROM  conta_mesa_itens_cancelados  (NOLOCk) ";


        public ContaMesaItensCanceladosDAO(SqlConnection connection)
        {
            this._connection = connection;
        }

        /// <summary>
        /// When tran is not null it must belong to this same connection; the insert then commits or
        /// rolls back with the caller's work.
        /// </summary>
        public POJOS.ContaMesaItensCancelados InserirRegistro(POJOS.ContaMesaItensCancelados model, SqlTransaction tran)
        {

            try
            {
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;

                    // SCOPE_IDENTITY in the same batch returns the identity created by this
                    // INSERT, even if a trigger inserts elsewhere. It is handed back through @id.
                    command.CommandText = " INSERT INTO conta_mesa_itens_cancelados "
                                  + " ( "
                    + " conta_mesa_id ,"
                    + " nome_mesa,"
                    + " produto_id,"
                    + " vendedor_id,"
                    + " quantidade,"
                    + " motivo,"
                    + " nome_estacao,"
                    + " caixa_turnos_id,"
                    + " data_cancelamento,"
                    + " usuario_id"
                    + " ) "
                    + " VALUES "
                 + " ("
                    + " @conta_mesa_id ,"
                 + " @nome_mesa,"
                 + " @produto_id,"
                 + " @vendedor_id,"
                 + " @quantidade,"
                 + " @motivo,"
                 + " @nome_estacao,"
                 + " @caixa_turnos_id,"
                 + " @data_cancelamento,"
                 + " @usuario_id"
                 + " ) "
                 + " SET @id = SCOPE_IDENTITY()";

                    // Every model value is sent as given. A string left as C# null has no SQL
                    // value, so the command fails instead of storing NULL.
                    command.Parameters.Add("@caixa_turnos_id", System.Data.SqlDbType.Int).Value = model.caixa_turnos_id;
                    command.Parameters.Add("@nome_estacao", SqlDbType.NVarChar).Value = model.nome_estacao;
                    command.Parameters.Add("@nome_mesa", System.Data.SqlDbType.NVarChar).Value = model.nome_mesa;
                    command.Parameters.Add("@vendedor_id", SqlDbType.Int).Value = model.vendedor_id;
                    command.Parameters.Add("@conta_mesa_id", System.Data.SqlDbType.Int).Value = model.conta_mesa_id;
                    command.Parameters.Add("@produto_id", System.Data.SqlDbType.Int).Value = model.produto_id;
                    command.Parameters.Add("@quantidade", System.Data.SqlDbType.Decimal).Value = model.quantidade;
                    command.Parameters.Add("@motivo", System.Data.SqlDbType.NVarChar).Value = model.motivo;
                    command.Parameters.Add("@data_cancelamento", SqlDbType.DateTime).Value = model.data_cancelamento;
                    command.Parameters.Add("@usuario_id", SqlDbType.NVarChar).Value = model.usuario_id;

                    // AddWithValue with 0 types @id as Int, which matches the Convert.ToInt32 that
                    // reads it back.
                    command.Parameters.AddWithValue("@id", 0).Direction = System.Data.ParameterDirection.Output;

                    if (tran != null)
                    {
                        command.Transaction = tran;
                    }

                    command.ExecuteNonQuery();

                    // The output value is only available after ExecuteNonQuery. The same model
                    // instance is returned with its id filled in.
                    model.conta_mesa_itens_cancelados_id = Convert.ToInt32(command.Parameters["@id"].Value);

                }
            }
            catch (Exception f)
            {
                throw f;
            }

            return model;
        }

        public void AtualizarRegistro(POJOS.ContaMesaItens model)
        {

        }

        public bool ExcluirRegistro(POJOS.ContaMesaItens model, SqlTransaction Tran)
        {

            return false;
        }

        public POJOS.ContaMesaItens LocalizarRegistro(params object[] Keys)
        {
            POJOS.ContaMesaItens retorno = null;

            return retorno;
        }

        /// <summary>
        /// Iterator: the query runs when enumeration starts, not at call time. The reader stays
        /// open until enumeration ends or the enumerator is disposed. An empty cWHERE uses the base
        /// SELECT alone, and a null cWHERE concatenates to the same text.
        /// </summary>
        public IEnumerable<POJOS.ContaMesaItensCancelados> TodosRegistros(string cWHERE)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;

                if (cWHERE == "")
                    command.CommandText = sSqlPadrao;
                else
                    command.CommandText = (sSqlPadrao + cWHERE);

                using (var dr = command.ExecuteReader())
                {

                    while (dr.Read())
                    {
                        // Columns 0 to 3 are read without null checks, so a NULL there throws. The
                        // other columns fall back to 0, an empty string or a null date.
                        yield return new POJOS.ContaMesaItensCancelados
                        {
                            conta_mesa_itens_cancelados_id = dr.GetInt32(0),
                            conta_mesa_id = dr.GetInt32(1),
                            nome_mesa = dr.GetString(2),
                            vendedor_id = dr.GetInt32(3),
                            produto_id = (!dr.IsDBNull(4)) ? dr.GetInt32(4) : 0,
                            quantidade = (!dr.IsDBNull(5)) ? dr.GetDecimal(5) : 0,
                            motivo = (!dr.IsDBNull(6)) ? dr.GetString(6) : "",
                            data_cancelamento = (!dr.IsDBNull(7)) ? dr.GetDateTime(7) : (DateTime?)null,
                            usuario_id=(!dr.IsDBNull(8)) ? dr.GetInt32(8) : 0,

                        };

                    }

                }
            }
        }
    }
}
