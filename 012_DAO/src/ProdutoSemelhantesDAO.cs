/*
 * Manages pairs in produto_semelhantes that link a product (produto_id) to a similar product
 * (produto2_id). Reads use SqlPadrao, which inner-joins produto on produto2_id to fetch the
 * similar product's name. A pair whose produto2_id has no produto row is therefore invisible to
 * every lookup. All commands run on the caller's connection without a transaction. The lookups and
 * writes need that connection open, while getDataTable relies on Fill to open it.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using POJOS;

namespace DAO
{
    public class ProdutoSemelhantesDAO
    {
        private SqlConnection _connection;
        /// <summary>
        /// Ordinals are: 0 pair id, 1 product, 2 similar product, 3 similar product's name. There
        /// is no WHERE, so each method appends its own.
        /// </summary>
        private string SqlPadrao = @"SELECT ps.produto_semelhantes_id, 
       ps.produto_id, 
                    ps.produto2_id , 
        p.nome_produto 
  FROM produto_semelhantes ps (NOLOCK)
INNER JOIN produto p ON (p.produto_id = ps.produto2_id)";
        public ProdutoSemelhantesDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// The pair id is left to the database and not read back, so the returned model keeps
        /// whatever produto_semelhantes_id it already had.
        /// </summary>
        public ProdutoSemelhantes InserirRegistro(ProdutoSemelhantes model)
        {
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;

                    cmd.CommandText = @" INSERT INTO produto_semelhantes
    (produto_id , 
 produto2_id ) 
 VALUES
    ( @produto_id , 
        @produto2_id ) ";
                    cmd.Parameters.Add("@produto_id", SqlDbType.Int).Value = model.produto_id;
                    cmd.Parameters.Add("@produto2_id", SqlDbType.Int).Value = model.produto2_id;

                    cmd.ExecuteNonQuery();
                }

                return model;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Only produto2_id changes. The pair's produto_id stays as stored, whatever the model
        /// holds.
        /// </summary>
        public void AtualizarRegistro(ProdutoSemelhantes model)
        {
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = @"UPDATE produto_semelhantes
 SET produto2_id = @produto2_id  
 WHERE produto_semelhantes_id = @produto_semelhantes_id";

                    cmd.Parameters.Add("@produto2_id", SqlDbType.Int).Value = model.produto2_id;
                    cmd.Parameters.Add("@produto_semelhantes_id", SqlDbType.Int).Value = model.produto_semelhantes_id;

                    cmd.ExecuteNonQuery();
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }



        /// <summary>
        /// Returns true when the pair with that id was removed and false when none matched.
        /// </summary>
        public Boolean ExcluirRegistro(ProdutoSemelhantes model)
        {
            Boolean Retorno = false;
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "DELETE FROM produto_semelhantes " +
                                       " WHERE produto_semelhantes_id=@Id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = model.produto_semelhantes_id;

                    if (cmd.ExecuteNonQuery() > 0)
                        Retorno = true;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return Retorno;
        }


        /// <summary>
        /// Finds a pair by the id in Keys[0] and returns null when it is absent. The joined name at
        /// ordinal 3 is not copied into the model.
        /// </summary>
        public ProdutoSemelhantes LocalizarRegistro(params object[] Keys)
        {
            ProdutoSemelhantes model = null;

            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = SqlPadrao + "  WHERE ps.produto_semelhantes_id=@Id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];

                    using (var rdr = cmd.ExecuteReader())
                    {
                        if (rdr.HasRows)
                        {
                            model = new ProdutoSemelhantes();

                            rdr.Read();

                            model.produto_semelhantes_id = rdr.GetInt32(0);
                            model.produto_id = rdr.GetInt32(1);
                            model.produto2_id = rdr.GetInt32(2);
                           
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
        /// Looks up by the similar product rather than the owning one. A product can be the similar
        /// side of several pairs; only the first row returned is used, and no ORDER BY decides
        /// which.
        /// </summary>
        public ProdutoSemelhantes LocalizarRegistro2(params object[] Keys)
        {
            ProdutoSemelhantes model = null;

            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = SqlPadrao + "  WHERE ps.produto2_id=@Id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];

                    using (var rdr = cmd.ExecuteReader())
                    {
                        if (rdr.HasRows)
                        {
                            model = new ProdutoSemelhantes();

                            rdr.Read();

                            model.produto_semelhantes_id = rdr.GetInt32(0);
                            model.produto_id = rdr.GetInt32(1);
                            model.produto2_id = rdr.GetInt32(2);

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
        /// Returns all similar products of one product, including the joined nome_produto, as a
        /// DataTable. Fill opens the connection if it was closed and restores it afterwards.
        /// </summary>
        public System.Data.DataTable getDataTable(int IdProduto)
        {
            using (var cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = SqlPadrao + " WHERE ps.produto_id=@Id";
                cmd.Parameters.Add("@Id", SqlDbType.Int).Value = IdProduto;

                try
                {
                    var adapter = new SqlDataAdapter(cmd);
                    var retorno = new DataTable();
                    adapter.Fill(retorno);

                    return retorno;
                }
                catch (Exception ex)
                {
                    throw ex;
                }

            }


        }

    }
}
