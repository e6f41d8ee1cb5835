/*
 * Maintains per-product card discount rules, each made of a maximum quantity and a discount
 * percentage, on an open SqlConnection supplied by the caller. Insert, update and both lookups
 * accept an optional transaction; limpa_localDb and the single-row delete run without one. Reads
 * share one SELECT joined to the product table, so each rule carries the product name. A rule can
 * be fetched by its key, by product, or as a filtered lazy list. limpa_localDb clears the rules of
 * one product or of the whole table.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using POJOS;

namespace DAO
{
    public class ProdutoCartaoDescontoDAO
    {
        private SqlConnection _connection = null;

        /// <summary>
        /// Every reader depends on this column order: 0 rule key, 1 product id, 2 product name, 3
        /// maximum quantity, 4 discount percentage. The INNER JOIN drops rules whose product row is
        /// missing.
        /// </summary>
        private string SqlPadrao = @"SELECT PP.produto_cartao_desconto_id,
                PP.produto_id,
                p.nome_produto,
                PP.quantidade_maxima , pp.percentual_desconto
                FROM produto_cartao_desconto PP (nolock)
                INNER JOIN produto P (nolock) ON (P.produto_id = pp.produto_id)";

        public ProdutoCartaoDescontoDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Tran defaults to null, so callers may omit it. The generated key is written into the
        /// given model, which is then returned.
        /// </summary>
        public ProdutoCartaoDesconto InserirRegistro(ProdutoCartaoDesconto model, SqlTransaction Tran = null)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {

                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = @" INSERT INTO produto_cartao_desconto
                (produto_id ,
               quantidade_maxima ,
               percentual_desconto)
                VALUES
               (@produto_id ,
               @quantidade_maxima,
                @percentual_desconto)
                SET @id = SCOPE_IDENTITY()";


                    // Parameters bind by name, so their order here does not need to follow the
                    // column list.
                    cmd.Parameters.Add("@quantidade_maxima", SqlDbType.Decimal).Value = model.quantidade_maxima;
                    cmd.Parameters.Add("@percentual_desconto", SqlDbType.Decimal).Value = model.percentual_desconto;
                    cmd.Parameters.Add("@produto_id", SqlDbType.Int).Value = model.produto_id;

                    if (Tran != null) { cmd.Transaction = Tran; }

                    // An Int output parameter that receives SCOPE_IDENTITY at the end of the
                    // insert batch. It must be added before ExecuteNonQuery runs.
                    cmd.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;

                    cmd.ExecuteNonQuery();
                    model.produto_cartao_desconto_id = Convert.ToInt32(cmd.Parameters["@id"].Value);
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }

            return model;
        }

        /// <summary>
        /// A positive ProdutoId deletes only that product's rules, while 0 or a negative id deletes
        /// every rule. Any exception is swallowed and reported as false. True means the statement
        /// ran, even if it removed nothing.
        /// </summary>
        public bool limpa_localDb(int ProdutoId)
        {
            string SQL = "";
            if (ProdutoId > 0)
            {
                SQL = @"DELETE FROM produto_cartao_desconto WHERE produto_id=@produto_id";
            }
            else
            {
                SQL = @"DELETE FROM produto_cartao_desconto ";
            }
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {

                    cmd.CommandType = CommandType.Text;
                    // @produto_id is bound in both branches. The unfiltered DELETE simply does not
                    // reference it.
                    cmd.Parameters.Add("@produto_id", SqlDbType.Int).Value = ProdutoId;
                    cmd.CommandText = SQL;
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }



        /// <summary>
        /// cWHERE is appended as is. It needs a leading space and its own WHERE clause, and it can
        /// use the PP and P aliases. An empty or null value returns all rules. The reader keeps the
        /// connection busy until enumeration ends.
        /// </summary>
        public IEnumerable<ProdutoCartaoDesconto> TodosRegistros(string cWHERE)
        {
            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                if (cWHERE == "")
                {
                    cmd.CommandText = SqlPadrao;
                }
                else
                {
                    cmd.CommandText = SqlPadrao + cWHERE;
                }

                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new ProdutoCartaoDesconto
                        {
                            produto_cartao_desconto_id = reader.GetInt32(0),
                            produto_id = reader.GetInt32(1),
                            nome_produto = reader.GetString(2),
                            quantidade_maxima = reader.GetDecimal(3),
                            percentual_desconto = reader.GetDecimal(4)
                        };
                    }
                }
            }
        }

        /// <summary>
        /// Rewrites the quantity, percentage and product of the rule with the model's key. A key
        /// that matches nothing changes no row and raises no error.
        /// </summary>
        public void AtualizarRegistro(ProdutoCartaoDesconto model, SqlTransaction Tran = null)
        {
            try {
                using (SqlCommand cmd = _connection.CreateCommand()) {

                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "UPDATE produto_cartao_desconto " +
                "SET quantidade_maxima = @quantidade_maxima , " +
                "percentual_desconto = @percentual_desconto," +
                "produto_id = @produto_id " +
                "WHERE produto_cartao_desconto_id = @produto_cartao_desconto_id";

                    cmd.Parameters.Add("@quantidade_maxima", SqlDbType.Decimal).Value = model.quantidade_maxima;
                    cmd.Parameters.Add("@percentual_desconto", SqlDbType.Decimal).Value = model.percentual_desconto;
                    cmd.Parameters.Add("@produto_id", SqlDbType.Int).Value = model.produto_id;
                    cmd.Parameters.Add("@produto_cartao_desconto_id", SqlDbType.Int).Value = model.produto_cartao_desconto_id;

                    if (Tran != null) { cmd.Transaction = Tran; }
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex){
                throw (ex);
            }           
        }


        /// <summary>
        /// Takes no transaction, so it runs on the connection alone. Returns true only when a row
        /// was removed.
        /// </summary>
        public bool ExcluirRegistro(ProdutoCartaoDesconto model){
            bool Ret = false;
            try {
                using (SqlCommand cmd = _connection.CreateCommand()) {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "DELETE FROM produto_cartao_desconto WHERE produto_cartao_desconto_id=@Id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = model.produto_cartao_desconto_id;

                    if (cmd.ExecuteNonQuery() > 0)
                    { Ret = true; }
                }
            }catch (Exception ex){
                throw (ex);
            }
            return Ret;
        }

        /// <summary>
        /// Looks up one rule by its own key and returns null when it is absent. Pass Tran whenever
        /// the connection has a pending local transaction, because SqlClient rejects commands
        /// without it.
        /// </summary>
        public ProdutoCartaoDesconto LocalizarRegistro(int _id, SqlTransaction Tran = null){
            ProdutoCartaoDesconto ret = null;
            try{
                using (SqlCommand cmd = _connection.CreateCommand()){

                    cmd.CommandType = CommandType.Text;

                    if (Tran != null) { cmd.Transaction = Tran; }

                    cmd.CommandText = SqlPadrao + "  WHERE PP.produto_cartao_desconto_id=@Id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = _id;

                    using (SqlDataReader reader = cmd.ExecuteReader()){
                        if (reader.HasRows == true) {
                            ret = new ProdutoCartaoDesconto();
                            reader.Read();

                            ret.produto_cartao_desconto_id = reader.GetInt32(0);
                            ret.produto_id = reader.GetInt32(1);
                            ret.nome_produto = reader.GetString(2);
                            ret.quantidade_maxima = reader.GetDecimal(3);
                            ret.percentual_desconto = reader.GetDecimal(4);
                            
                        }
                    }

                }
            }catch (Exception ex){
                throw (ex);
            }
            return ret;
        }


        /// <summary>
        /// Finds a rule by produto_id. When a product has several rules, only the first row read is
        /// returned, in no set order. Tran has no default here, so callers without a transaction
        /// must pass null.
        /// </summary>
        public ProdutoCartaoDesconto LocalizarProduto(int _id, SqlTransaction Tran){
            ProdutoCartaoDesconto ret = null;
            try{
                using (SqlCommand cmd = _connection.CreateCommand()) {

                    cmd.CommandType = CommandType.Text;

                    if (Tran != null) { cmd.Transaction = Tran; }

                    cmd.CommandText = SqlPadrao + "  WHERE PP.produto_id=@Id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = _id;

                    using (SqlDataReader reader = cmd.ExecuteReader()){
                        // HasRows is checked before Read, so a missing product gives null and not
                        // an empty object.
                        if (reader.HasRows == true)
                        {
                            ret = new ProdutoCartaoDesconto();
                            reader.Read();

                            ret.produto_cartao_desconto_id = reader.GetInt32(0);
                            ret.produto_id = reader.GetInt32(1);
                            ret.nome_produto = reader.GetString(2);
                            ret.quantidade_maxima = reader.GetDecimal(3);
                            ret.percentual_desconto = reader.GetDecimal(4);
                            
                        }
                    }
                }
            }catch (Exception ex){
                throw (ex);
            }
            return ret;
        }






    }
}
