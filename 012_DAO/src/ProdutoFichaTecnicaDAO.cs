/*
 * Maintains produto_ficha_tecnica, where each row says how much of a component product
 * (produto_id_2) goes into a product (produto_id). All commands run on the SqlConnection given to
 * the constructor. Reads share SqlPadrao, which names the component and prices it by multiplying
 * its unit cost and sale price by the quantity. The object readers map only ids, name and
 * quantity, so the priced columns reach callers only through getDataTable. Only
 * AtualizarFichaTecnica can join a caller's transaction.
 */
using DB;
using POJOS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace DAO
{
    public class ProdutoFichaTecnicaDAO
    {
        private SqlConnection _connection;

        /// <summary>
        /// Both the name join and the cost join use produto_id_2, so every column describes the
        /// component; with quantity 2 and a custo_liquido of 3.50 the row shows 7.00. The inner
        /// joins drop components that lack a produto or produto_custo row. Since produto_custo is
        /// not filtered by company here, a component with cost rows for several companies appears
        /// once per cost row; getDataTable narrows this with PC.empresa_id.
        /// </summary>
        private string SqlPadrao = @" SELECT PF.produto_ficha_tecnica_id,
         PF.produto_id,
         PF.produto_id_2,
         p.nome_produto, 
         PF.quantidade ,
         PC.custo_liquido * PF.quantidade as custo_liquido ,
         PC.preco_venda * PF.quantidade as preco_venda   FROM produto_ficha_tecnica PF (NOLOCK)    INNER JOIN produto p (NOLOCK) ON (p.produto_id = PF.produto_id_2)     INNER JOIN produto_custo  PC (NOLOCK) ON (PC.produto_id = PF.produto_id_2)";

        public ProdutoFichaTecnicaDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Inserts the link and quantity; the model is returned as given, so
        /// produto_ficha_tecnica_id is not filled from the database.
        /// </summary>
        public ProdutoFichaTecnica InserirRegistro(ProdutoFichaTecnica model)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = @" INSERT INTO produto_ficha_tecnica
    (produto_id ,  
     produto_id_2 ,
     quantidade )
  VALUES
    ( @produto_id ,
        @produto_id_2 ,
    @quantidade ) ";

                    cmd.Parameters.Add("@produto_id", SqlDbType.Int).Value = model.produto_id;
                    cmd.Parameters.Add("@produto_id_2", SqlDbType.Int).Value = model.produto_id_2;
                    cmd.Parameters.Add("@quantidade", SqlDbType.Decimal).Value = model.quantidade;

                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return model;
        }

        /// <summary>
        /// Rewrites both product ids and the quantity of the row identified by
        /// produto_ficha_tecnica_id.
        /// </summary>
        public void AtualizarRegistro(ProdutoFichaTecnica model)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "UPDATE produto_ficha_tecnica" +
                " SET produto_id = @produto_id," +
                " produto_id_2 = @produto_id_2," +
                " quantidade = @quantidade" +
                " WHERE produto_ficha_tecnica_id = @produto_ficha_tecnica_id";

                    cmd.Parameters.Add("@produto_id", SqlDbType.Int).Value = model.produto_id;
                    cmd.Parameters.Add("@produto_id_2", SqlDbType.Int).Value = model.produto_id_2;
                    cmd.Parameters.Add("@quantidade", SqlDbType.Decimal).Value = model.quantidade;
                    cmd.Parameters.Add("@produto_ficha_tecnica_id", SqlDbType.Int).Value = model.produto_ficha_tecnica_id;

                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Finds rows by the product/component pair instead of the row id and changes only the
        /// quantity. Every row with that pair is updated, and a pair that matches nothing is not an
        /// error. Tran may be null.
        /// </summary>
        public void AtualizarFichaTecnica(ProdutoFichaTecnica model,SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "UPDATE produto_ficha_tecnica" +
                          " SET " +
                          "     quantidade = @quantidade " +
                          " WHERE produto_id = @produto_id " +
                          " AND produto_id_2 = @produto_id_2 ";

                    cmd.Parameters.Add("@produto_id", SqlDbType.Int).Value = model.produto_id;
                    cmd.Parameters.Add("@produto_id_2", SqlDbType.Int).Value = model.produto_id_2;
                    cmd.Parameters.Add("@quantidade", SqlDbType.Decimal).Value = model.quantidade;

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
        /// Returns true when a row with that id was deleted, false when none matched.
        /// </summary>
        public bool ExcluirRegistro(ProdutoFichaTecnica model)
        {
            bool Excluido = false;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "DELETE FROM produto_ficha_tecnica WHERE produto_ficha_tecnica_id=@Id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = model.produto_ficha_tecnica_id;

                    if (cmd.ExecuteNonQuery() > 0)
                    {
                        Excluido = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return Excluido;
        }

        /// <summary>
        /// Keys[0] is the row id. Only the first joined row is mapped, so extra cost rows for other
        /// companies do not change the result. A NULL nome_produto or quantidade makes GetString or
        /// GetDecimal throw, and that exception is rethrown.
        /// </summary>
        public ProdutoFichaTecnica LocalizarRegistro(params object[] Keys)
        {
            ProdutoFichaTecnica model = null;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = SqlPadrao + "  WHERE PF.produto_ficha_tecnica_id=@Id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];

                    using (SqlDataReader data = cmd.ExecuteReader())
                    {
                        if (data.HasRows == true)
                        {
                            model = new ProdutoFichaTecnica();
                            data.Read();
                            model.produto_ficha_tecnica_id = data.GetInt32(0);
                            model.produto_id = data.GetInt32(1);
                            model.produto_id_2 = data.GetInt32(2);
                            model.nome_produto = data.GetString(3);
                            model.quantidade = data.GetDecimal(4);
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
        /// Deferred like every yield iterator: the query runs at the first MoveNext and holds the
        /// reader open until enumeration stops. cWHERE is appended right after the closing
        /// parenthesis of the last join; an empty string returns all rows.
        /// </summary>
        public IEnumerable<ProdutoFichaTecnica> TodosRegistros(string cWHERE)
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



                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        yield return new ProdutoFichaTecnica
                        {
                            produto_ficha_tecnica_id = dr.GetInt32(0),
                            produto_id = dr.GetInt32(1),
                            produto_id_2 = dr.GetInt32(2),
                            nome_produto = dr.GetString(3),
                            quantidade = dr.GetDecimal(4)
                        };
                    }
                }
            }
        }

        /// <summary>
        /// Returns every column of SqlPadrao, including the multiplied costs, for one product's
        /// components, priced only with the given company's produto_custo rows.
        /// </summary>
        public DataTable getDataTable(int IdProduto, int idEmpresa)
        {            
            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = SqlPadrao + " WHERE  PC.empresa_id = @IdEmpresa and PF.produto_id=@Id";
                cmd.Parameters.Add("@Id", SqlDbType.Int).Value = IdProduto;
                cmd.Parameters.Add("@IdEmpresa", SqlDbType.Int).Value = idEmpresa;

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
    }
}
