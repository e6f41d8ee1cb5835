/*
 * Inserts, deletes and lists grade rows of orcamento_grade, each tied to an orcamento_id, an
 * orcamento_item_id and a produto_grade_id. The connection is supplied by the caller, must already
 * be open, and is not closed here. Each write can join a caller transaction. An insert writes the
 * new identity into the model. Rows can be deleted one at a time by their own id or all at once
 * for a whole orcamento_id. The listing is lazy and reads columns by position from sSqlPadrao.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using POJOS;


namespace DAO
{
    public class OrcamentoGradeDAO
    {
        private SqlConnection _connection;

        public OrcamentoGradeDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        public OrcamentoGrade InserirRegistro(OrcamentoGrade model, SqlTransaction Tran)
        {
            try
            {
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "";
                    command.CommandText += "INSERT INTO orcamento_grade (";
                    command.CommandText += "       orcamento_id ";
                    command.CommandText += "      ,orcamento_item_id ";
                    command.CommandText += "      ,produto_grade_id ";
                    command.CommandText += "      ,quantidade ";
                    command.CommandText += " ) ";
                    command.CommandText += "  VALUES(";
                    command.CommandText += "       @orcamento_id ";
                    command.CommandText += "      ,@orcamento_item_id ";
                    command.CommandText += "      ,@produto_grade_id ";
                    command.CommandText += "      ,@quantidade ";
                    command.CommandText += ") SET @id = SCOPE_IDENTITY()";

                    command.Parameters.Add("@orcamento_id", SqlDbType.Int).Value = model.orcamento_id;
                    command.Parameters.Add("@orcamento_item_id", SqlDbType.Int).Value = model.orcamento_item_id;
                    command.Parameters.Add("@produto_grade_id", SqlDbType.Int).Value = model.produto_grade_id;

                    command.Parameters.Add("@quantidade", SqlDbType.Decimal).Value = model.quantidade;

                    //Return Identity
                    var id = command.Parameters.AddWithValue("@id", 0);
                    id.Direction = ParameterDirection.Output;

                    if (Tran != null)
                    {
                        command.Transaction = Tran;
                    }

                    command.ExecuteNonQuery();

                    model.orcamento_grade_id = Convert.ToInt32(command.Parameters["@id"].Value);
                }

            }
            catch (Exception ex)
            {
                // The error is reported before the exception goes back to the caller.
                MsgErroException.GeraMsgException("Metodo : OrcamentoFaturaDAO.InsereRegistro\n Erro :" + ex.Message);
                throw ex;
            }

            return model;
        }

        /// <summary>
        /// idItem is matched against orcamento_grade_id, the row's own identity. Returns true only
        /// when a row was deleted.
        /// </summary>
        public Boolean ExcluirRegistro(int idItem, SqlTransaction Tran)
        {
            Boolean lRetorno = false;
            try
            {
                using (var command = _connection.CreateCommand())
                {

                    command.CommandType = CommandType.Text;
                    command.CommandText = "DELETE FROM orcamento_grade WHERE orcamento_grade_id=@orcamento_grade_id";

                    command.Parameters.Add("@orcamento_grade_id", SqlDbType.Int).Value = idItem;

                    if (Tran != null)
                    {
                        command.Transaction = Tran;
                    }

                    if (command.ExecuteNonQuery() > 0)
                    {
                        lRetorno = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return lRetorno;

        }

        /// <summary>
        /// Removes every grade row of one orcamento_id. A result of false only means there were no
        /// rows to remove; it is not an error.
        /// </summary>
        public Boolean ExcluirRegistroFaturaOrcamento(int IdOrcamento, SqlTransaction Tran)
        {
            Boolean lRetorno = false;
            try
            {
                using (var command = _connection.CreateCommand())
                {

                    command.CommandType = CommandType.Text;
                    command.CommandText = "DELETE FROM orcamento_grade WHERE orcamento_id=@orcamento_id";

                    command.Parameters.Add("@orcamento_id", SqlDbType.Int).Value = IdOrcamento;

                    if (Tran != null)
                    {
                        command.Transaction = Tran;
                    }

                    if (command.ExecuteNonQuery() > 0)
                    {
                        lRetorno = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return lRetorno;

        }

        private string sSqlPadrao = "SELECT orcamento_grade_id "+
        "        ,orcamento_id "+
        "        ,orcamento_item_id "+
        "        ,produto_grade_id "+
        "        ,quantidade"+
        "  FROM orcamento_grade (NOLOCK) ";

        /// <summary>
        /// An empty cWHERE returns every row. Any other text is appended with no separator, so it
        /// should start with a keyword such as "WHERE orcamento_id = 3". A null cWHERE takes the
        /// else branch and concatenates as empty text, which also returns every row.
        /// </summary>
        public IEnumerable<OrcamentoGrade> TodosRegistros(string cWHERE)
        {
            using (var command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;

                if (cWHERE == "")
                {
                    command.CommandText = this.sSqlPadrao;
                }
                else
                {
                    command.CommandText = this.sSqlPadrao + cWHERE;
                }

                using (var reader = command.ExecuteReader())
                {
                    // Rows are produced one at a time while the reader stays open, so the caller
                    // must finish or dispose the enumeration before running another command on
                    // this connection.
                    while (reader.Read())
                        yield return new OrcamentoGrade()
                        {

                            orcamento_grade_id = reader.GetInt32(0),
                            orcamento_id = reader.GetInt32(1),
                            orcamento_item_id = reader.GetInt32(2),
                            produto_grade_id = reader.GetInt32(3),
                            quantidade = reader.GetInt32(4)

                        };
                }
            }
        }
    }
}
