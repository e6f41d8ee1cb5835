/*
 * Reads and writes production-item input rows (producao_item_insumos) over one SqlConnection
 * supplied by the caller, which no method here opens or closes. Insert, update and the bulk delete
 * by production item take an optional SqlTransaction and enlist the command when one is given. The
 * single-row delete and the lookups run with no transaction. Reads share one SELECT joined to the
 * product table, so each row carries the product name. The list methods are lazy iterators whose
 * command and reader live only while the caller enumerates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.Data.SqlClient;
using System.Data;
using POJOS;


namespace DAO
{
    public class ProducaoItemInsumosDAO
    {
        /// <summary>
        /// Set by the constructor. It must already be open, and it must stay open while any
        /// iterator from this class is being enumerated.
        /// </summary>
        private SqlConnection _connection = null;
        /// <summary>
        /// Every reader in this class depends on this column order: 0 input key, 1 production item
        /// id, 2 product id, 3 product name, 4 quantity. The INNER JOIN leaves out input rows whose
        /// product row is missing.
        /// </summary>
        private string sSqlPadrao = @"SELECT I.producao_item_insumos_id ,
        I.producao_item_id ,         I.produto_id,    	   p.nome_produto ,           I.quantidade     FROM producao_item_insumos I(NOLOCK)
    INNER JOIN produto P(NOLOCK) ON(P.produto_id = i.produto_id)";


        public ProducaoItemInsumosDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Writes the generated key back into the same model instance, which is also returned. When
        /// Tran is null the command runs on the connection alone.
        /// </summary>
        public ProducaoItemInsumos InserirRegistro(ProducaoItemInsumos model, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {

                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = @"INSERT INTO producao_item_insumos(producao_item_id,produto_id,quantidade) 
 VALUES(@producao_item_id,@produto_id, @quantidade); SET @id = SCOPE_IDENTITY()";

                    cmd.Parameters.Add("@producao_item_id", SqlDbType.Int).Value = model.producao_item_id;
                    cmd.Parameters.Add("@produto_id", SqlDbType.Int).Value = model.produto_id;              
                    cmd.Parameters.Add("@quantidade", SqlDbType.Decimal).Value = model.quantidade;                  
                    // AddWithValue with 0 makes @id an Int output parameter. After ExecuteNonQuery
                    // it holds the SCOPE_IDENTITY of this insert, which Convert.ToInt32 copies
                    // into the model.
                    cmd.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;                   
                    if (Tran != null) { cmd.Transaction = Tran; }

                    cmd.ExecuteNonQuery();
                    model.producao_item_insumos_id = Convert.ToInt32(cmd.Parameters["@id"].Value);
                }
            }
            catch (Exception ex)
            {
                // The message is passed on first and then the original exception is rethrown, so
                // the caller still sees the failure.
                MsgErroException.GeraMsgException("Metodo : ProducaoItemDAO.InsereRegistro\n Erro :" + ex.Message);
                throw (ex);
            }

            return model;
        }

        /// <summary>
        /// A key that matches no row changes nothing and raises no error.
        /// </summary>
        public void AtualizarRegistro(ProducaoItemInsumos model, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {

                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = @" UPDATE producao_item_insumos 
     SET producao_item_id = @producao_item_id,
           produto_id = @produto_id,
           quantidade = @quantidade
    WHERE producao_item_insumos_id = @producao_item_insumos_id";

                    cmd.Parameters.Add("@producao_item_id", SqlDbType.Int).Value = model.producao_item_id;
                    cmd.Parameters.Add("@produto_id", SqlDbType.Int).Value = model.produto_id;
                    cmd.Parameters.Add("@quantidade", SqlDbType.Decimal).Value = model.quantidade;                    
                    cmd.Parameters.Add("@producao_item_insumos_id", SqlDbType.Int).Value = model.producao_item_insumos_id;

                    if (Tran != null) { cmd.Transaction = Tran; }

                    cmd.ExecuteNonQuery();

                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : ProducaoItemDAO.AtualizarRegistro\n Erro :" + ex.Message);
                throw (ex);
            }
        }

        /// <summary>
        /// Takes no transaction. If the connection has a pending local transaction, SqlClient
        /// rejects this command. Returns true only when at least one row was deleted.
        /// </summary>
        public bool ExcluirRegistro(ProducaoItemInsumos model)
        {
            bool Ret = false;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "DELETE FROM producao_item_insumos WHERE producao_item_insumos_id=@Id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = model.producao_item_insumos_id;

                    if (cmd.ExecuteNonQuery() > 0) { Ret = true; }

                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }
            return Ret;
        }


        /// <summary>
        /// Deletes every input of one production item. It returns false when the item had no
        /// inputs, which is not treated as an error.
        /// </summary>
        public bool ExcluirInsumos(int IdProducaoItem, SqlTransaction Tran)
        {
            bool Ret = false;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "DELETE FROM producao_item_insumos WHERE producao_item_id=@Id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = IdProducaoItem;

                    if (Tran != null) { cmd.Transaction = Tran; }

                    if (cmd.ExecuteNonQuery() > 0) { Ret = true; }

                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }
            return Ret;
        }

        /// <summary>
        /// Keys[0] is matched against producao_item_id, not against the input's own key. An item
        /// with several inputs therefore yields only the first row read, in no set order. It
        /// returns null when nothing matches.
        /// </summary>
        public ProducaoItemInsumos LocalizarRegistro(params object[] Keys)
        {
            ProducaoItemInsumos ret = null;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {

                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = sSqlPadrao + " WHERE I.producao_item_id=@Id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];

                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.HasRows == true)
                        {
                            ret = new ProducaoItemInsumos();
                            reader.Read();

                            ret.producao_item_insumos_id = reader.GetInt32(0);
                            ret.producao_item_id = reader.GetInt32(1);
                            ret.produto_id = reader.GetInt32(2);                          
                            ret.nome_produto = reader.GetString(3);                        
                            ret.quantidade = reader.GetDecimal(4);
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }

            return ret;
        }



        /// <summary>
        /// Pairs each input consumed by a company's productions on one day with its custo_liquido
        /// from produto_custo for the same company. An idProduto of 0 returns inputs of every
        /// product; any other value returns only that product's inputs.
        /// </summary>
        public IEnumerable<ProducaoItem> ListarProducaoItens_saida(int IdEmpresa, int idProduto, DateTime DataInicial)
        {

            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;

                string SQL = "";

                if (idProduto == 0)
                    SQL = @"SELECT a.produto_id, a.quantidade,PC.custo_liquido, b.data_producao,b.producao_id
from producao_item_insumos(nolock)  a  
INNER JOIN  producao_item(nolock)  i on a.producao_item_id = i.producao_item_id
INNER JOIN  producao(nolock)  b on i.producao_id = b.producao_id         
INNER JOIN  produto_custo(nolock)  PC on a.produto_id = PC.produto_id     
WHERE cast(b.data_producao as date) =  @DataInicial and  b.empresa_id=@IdEmpresa and PC.empresa_id=@IdEmpresa";
                else
                    SQL = @"SELECT a.produto_id, a.quantidade,PC.custo_liquido, b.data_producao,b.producao_id
from producao_item_insumos(nolock)  a  
INNER JOIN  producao_item(nolock)  i on a.producao_item_id = i.producao_item_id
INNER JOIN  producao(nolock)  b on i.producao_id = b.producao_id         
INNER JOIN  produto_custo(nolock)  PC on a.produto_id = PC.produto_id     
WHERE cast(b.data_producao as date) =  @DataInicial and PC.empresa_id=@IdEmpresa and  b.empresa_id=@IdEmpresa and a.produto_id=@IdProduto";

                cmd.Parameters.Add("@IdEmpresa", SqlDbType.Int).Value = IdEmpresa;
                cmd.Parameters.Add("@idProduto", SqlDbType.Int).Value = idProduto;
                // The query compares cast(... as date) with this DateTime, so the date is raised
                // back to midnight. DataInicial must be at midnight, because any other time of day
                // matches no rows.
                cmd.Parameters.Add("@DataInicial", SqlDbType.DateTime).Value = DataInicial;

                cmd.CommandText = SQL;

                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Null quantity, cost and production id become 0, and a null production
                        // date stays null. The product id needs no check because the join on it
                        // already excludes nulls.
                        yield return new ProducaoItem
                        {
                            produto_id = reader.GetInt32(0),
                            quantidade = (reader.IsDBNull(1)) ? 0 : reader.GetDecimal(1),
                            preco_custo = (reader.IsDBNull(2)) ? 0 : reader.GetDecimal(2),
                            data_producao = (reader.IsDBNull(3)) ? (DateTime?)null : reader.GetDateTime(3),
                            producao_id = (reader.IsDBNull(4)) ? 0 : reader.GetInt32(4)
                        };


                    }
                }
            }
        }



        /// <summary>
        /// cWHERE is appended as is, so it needs a leading space and its own WHERE clause. An empty
        /// or null value lists all rows. The query runs when enumeration starts, and a null name or
        /// quantity throws SqlNullValueException at that point.
        /// </summary>
        public IEnumerable<ProducaoItemInsumos> TodosRegistros(string cWHERE)
        {
            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                if (cWHERE == "")
                {
                    cmd.CommandText = sSqlPadrao;
                }
                else
                {
                    cmd.CommandText = sSqlPadrao + cWHERE;
                }

                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new ProducaoItemInsumos
                        {
                            producao_item_insumos_id = reader.GetInt32(0),
                            producao_item_id = reader.GetInt32(1),
                            produto_id = reader.GetInt32(2),
                            nome_produto = reader.GetString(3),
                            quantidade = reader.GetDecimal(4)
                        };
                    }
                }
            }
        }


    }
}
