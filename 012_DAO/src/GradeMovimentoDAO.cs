/*
 * Records stock movements of product grades as grade_movimento rows, each tied to an entry note or
 * an exit note, an item and a stock location. Every method builds its own SqlCommand on the
 * connection given to the constructor, so the caller owns opening, closing and any transaction on
 * it. The write methods take an optional SqlTransaction and attach it only when it is non-null.
 * Insert writes the new identity back into the model, and the update and delete methods report
 * whether any row was affected. The listing method streams rows lazily from a reader.
 */
using POJOS;
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using DB;

namespace DAO
{
    public class GradeMovimentoDAO
    {
        /// <summary>
        /// Shared by every command this class creates. It is never opened or closed here, so it
        /// must already be open whenever a method runs.
        /// </summary>
        private SqlConnection _connection;

        /// <summary>
        /// Column order here fixes the reader ordinals in ListaTodosRegistros: 0 is
        /// grade_movimento_id and 8 is pre_venda_id. The trailing space after (NOLOCK) lets a
        /// filter such as "WHERE item_id = 5" be appended directly. NOLOCK lets the read proceed
        /// without waiting on locks, so rows not yet committed by other transactions can be
        /// returned.
        /// </summary>
        private string SqlPadrao = "SELECT grade_movimento_id ," +
                                        "produto_grade_id ,"+
                                        "quantidade ,"+
                                        "nf_entrada_id ,"+
                                        "nf_saida_id ,"+
                                        "local_estoque_id ,"+
                                        "item_id ,"+
                                        "pre_venda ,"+
                                        "pre_venda_id ,"+
                                        "consolida_estoque  " +
                                "FROM grade_movimento (NOLOCK) ";

        public GradeMovimentoDAO(SqlConnection connection)
        {
            this._connection = connection;
        }

        /// <summary>
        /// Inserts one movement and returns the same model instance, with grade_movimento_id filled
        /// from the new identity.
        /// </summary>
        public GradeMovimento InserirRegistro(GradeMovimento model, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand _command = _connection.CreateCommand())
                {
                    _command.CommandType = System.Data.CommandType.Text;
                    // SCOPE_IDENTITY runs in the same batch, so it returns the identity generated
                    // by this INSERT and not one from a trigger or another session.
                    _command.CommandText = " INSERT INTO grade_movimento " +
                        "(produto_grade_id ," +
                                                "quantidade ," +
                                                "nf_entrada_id ," +
                                                "nf_saida_id ," +
                                                "local_estoque_id ," +
                                                "consolida_estoque ," +
                                                "item_id ," +
                                                "pre_venda_id "+
                                          ") VALUES " +
                                          "(@produto_grade_id ," +
                                                "@quantidade ," +
                                                "@nf_entrada_id ," +
                                                "@nf_saida_id ," +
                                                "@local_estoque_id ," +
                                                "@consolida_estoque ," +
                                                "@item_id ," +
                                                "@pre_venda_id "+
                                          ") SET @id = SCOPE_IDENTITY()";


                    _command.Parameters.Add("@consolida_estoque", System.Data.SqlDbType.NVarChar).Value = model.consolida_estoque;
                    _command.Parameters.Add("@quantidade", System.Data.SqlDbType.Int).Value = model.quantidade;
                    _command.Parameters.Add("@local_estoque_id", System.Data.SqlDbType.Int).Value = model.local_estoque_id;
                    _command.Parameters.Add("@item_id", System.Data.SqlDbType.Int).Value = model.item_id;
                    _command.Parameters.Add("@nf_entrada_id", System.Data.SqlDbType.Int).Value = model.nf_entrada_id;
                    _command.Parameters.Add("@nf_saida_id", System.Data.SqlDbType.Int).Value = model.nf_saida_id;
                    _command.Parameters.Add("@produto_grade_id", System.Data.SqlDbType.Int).Value = model.produto_grade_id;
                    _command.Parameters.Add("@pre_venda_id", System.Data.SqlDbType.Int).Value = model.pre_venda_id;

                    // AddWithValue with 0 makes the output parameter an Int, and the server
                    // replaces its initial value when the command executes.
                    _command.Parameters.AddWithValue("@id", 0).Direction = System.Data.ParameterDirection.Output;
                    // When the caller has begun a transaction on this connection, SqlClient
                    // refuses to run a command that is not enlisted in it, so callers inside a
                    // transaction must pass it.
                    if (Tran != null) { _command.Transaction = Tran; }

                    _command.ExecuteNonQuery();

                    // Read only after ExecuteNonQuery, because output parameter values are filled
                    // in when the command completes.
                    model.grade_movimento_id = Convert.ToInt32(_command.Parameters["@id"].Value);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return model;
        }



    /// <summary>
    /// Marks the movement rows of one note item as consolidated by setting consolida_estoque to
    /// 'S'. Tipo "E" matches on nf_entrada_id and "S" matches on nf_saida_id. Returns true if at
    /// least one row was updated.
    /// </summary>
    public bool AtualizarConsolidaEstoque(int idNota,int idItem, string Tipo, SqlTransaction Tran)
        {
            bool retorno = false;
            // A note id of 0 returns false at once, without touching the database.
            if (idNota == 0) { return false; }
            try
            {
                using (SqlCommand _command = _connection.CreateCommand())
                {
                    _command.CommandType = System.Data.CommandType.Text;
                    string sql = "";
                    if (Tipo == "E") { sql = "UPDATE grade_movimento SET consolida_estoque='S' WHERE nf_entrada_id = @Id AND item_id = @IdItem"; }
                    else if (Tipo == "S") { sql = "UPDATE grade_movimento SET consolida_estoque='S' WHERE nf_saida_id = @Id AND item_id = @IdItem"; }

                    _command.CommandText = sql;
                    _command.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = idNota;
                    _command.Parameters.Add("@IdItem", System.Data.SqlDbType.Int).Value = idItem;

                    if (Tran != null) { _command.Transaction = Tran; }

                    // ExecuteNonQuery returns the affected row count, so a note/item pair with no
                    // movement rows yields false rather than an exception.
                    if (_command.ExecuteNonQuery() > 0) { retorno = true; }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return retorno;
        }


        /// <summary>
        /// Deletes every movement row of a whole note, choosing the column by "E" or "S" in the
        /// same way. For example, idNota 42 with Tipo "S" removes all rows whose nf_saida_id is 42,
        /// whatever their item.
        /// </summary>
        public bool ExcluirRegistro(int idNota, string Tipo, SqlTransaction Tran)
        {
            bool retorno = false;
            if (idNota == 0) { return false; }
            try
            {
                using (SqlCommand _command = _connection.CreateCommand())
                {
                    _command.CommandType = System.Data.CommandType.Text;
                    string sql = "";
                    if (Tipo == "E") { sql = "DELETE FROM grade_movimento WHERE nf_entrada_id = @Id"; }
                    else if (Tipo == "S") { sql = "DELETE FROM grade_movimento WHERE nf_saida_id = @Id"; }

                    _command.CommandText = sql;
                    _command.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = idNota;

                    if (Tran != null) { _command.Transaction = Tran; }

                    if (_command.ExecuteNonQuery() > 0) { retorno = true; }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return retorno;
        }


        /// <summary>
        /// Narrower than ExcluirRegistro: it removes only the rows of one item within the note, and
        /// both ids must be non-zero or it returns false.
        /// </summary>
        public bool ExcluirItem(int idNota,int idItem, string Tipo, SqlTransaction Tran)
        {
            bool retorno = false;
            if (idNota == 0) { return false; }
            if (idItem == 0) { return false; }
            try
            {
                using (SqlCommand _command = _connection.CreateCommand())
                {
                    _command.CommandType = System.Data.CommandType.Text;
                    string sql = "";
                    if (Tipo == "E") { sql = "DELETE FROM grade_movimento WHERE nf_entrada_id = @Id and item_id = @IdItem"; }
                    else if (Tipo == "S") { sql = "DELETE FROM grade_movimento WHERE nf_saida_id = @Id and item_id = @IdItem"; }

                    _command.CommandText = sql;
                    _command.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = idNota;
                    _command.Parameters.Add("@IdItem", System.Data.SqlDbType.Int).Value = idItem;

                    if (Tran != null) { _command.Transaction = Tran; }

                    if (_command.ExecuteNonQuery() > 0) { retorno = true; }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return retorno;
        }

        public bool ExclusaoPorProduto(int idProduto, SqlTransaction Tran)
        {
            bool retorno = false;
            if (idProduto == 0) { return false; }
            try
            {
                using (SqlCommand _command = _connection.CreateCommand())
                {
                    _command.CommandType = System.Data.CommandType.Text;
                    string sql = "";
                    sql = "DELETE a FROM  grade_movimento a INNER JOIN produto_grade b on a.produto_grade_id = b.produto_grade_id WHERE b.produto_id = @Id";

                    _command.CommandText = sql;
                    _command.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = idProduto;

                    if (Tran != null) { _command.Transaction = Tran; }

                    if (_command.ExecuteNonQuery() > 0) { retorno = true; }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return retorno;
        }

        public ProdutoGrade LocalizarRegistro(params object[] Keys)
        {
            return null;
        }

        /// <summary>
        /// This is an iterator method, so no query runs until the result is enumerated. The command
        /// and reader stay open until enumeration finishes or the enumerator is disposed. While
        /// that reader is open, the same connection cannot run other commands unless multiple
        /// active result sets are enabled. cWHERE is appended verbatim after the FROM clause. An
        /// empty string returns all rows, and so does null, because it concatenates as empty.
        /// </summary>
        public IEnumerable<GradeMovimento> ListaTodosRegistros(string cWHERE)
        {

            GradeMovimento tipo;


            using (SqlCommand _command = _connection.CreateCommand())
            {
                _command.CommandType = System.Data.CommandType.Text;
                if (cWHERE == "")
                {
                    _command.CommandText = this.SqlPadrao;
                  
                }
                else
                {
                    _command.CommandText = this.SqlPadrao + cWHERE;
                }


                using (SqlDataReader dr = _command.ExecuteReader())
                {
                    while (dr.Read())
                    {

                        // Fields are read by ordinal from the SqlPadrao column list. GetInt32
                        // throws on a NULL column, so every mapped column must hold a value.
                        tipo = new GradeMovimento()
                        {
                            grade_movimento_id = dr.GetInt32(0),
                            produto_grade_id = dr.GetInt32(1),
                            quantidade = dr.GetInt32(2),
                            nf_entrada_id = dr.GetInt32(3),
                            nf_saida_id = dr.GetInt32(4),
                            local_estoque_id = dr.GetInt32(5),
                            item_id = dr.GetInt32(6),
                            pre_venda_id = dr.GetInt32(8)

                        };
                        // Each row yields a new object, so callers may keep earlier items while
                        // enumeration continues.
                        yield return tipo;


                    }

                }

            }

        }
    }
}
