/*
 * Reads and writes rows of the produto_kit table through a SqlConnection supplied by the caller;
 * no method here opens or closes it. Each row pairs produto_id with produto_id_2 and carries
 * quantity, discount and pricing fields. Insert, update and delete send a ProdutoKit's fields as
 * typed parameters. The lookup and list methods share SqlPadrao, which joins the produto and
 * produto_custo rows of produto_id_2, and they map its columns by position into ProdutoKit.
 * getDataTable uses its own query, which picks the effective kit price for one company.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using POJOS;

namespace DAO
{
    public class ProdutoKitDAO
    {
        private SqlConnection _connection;

        private string SqlPadrao = " SELECT pk.produto_kit_id,         pk.produto_id,         pk.produto_id_2,         p.nome_produto,          pk.quantidade_kit,         pk.desconto_kit,         pk.preco_venda_kit,         pk.preco_venda_padrao,         pc.preco_venda  FROM produto_kit pk (NOLOCK)    INNER JOIN produto p ON (p.produto_id = pk.produto_id_2)     INNER JOIN produto_custo pc ON (pc.produto_id = pk.produto_id_2) ";

        public ProdutoKitDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Deletes the kit rows of one product when ProdutoId is positive; zero or a negative value
        /// deletes every row in produto_kit. Returns true once the statement runs, even if no row
        /// matched. Any exception is turned into false, so the cause is not passed on.
        /// </summary>
        public bool limpa_localDb(int ProdutoId)
        {
            string sSql = "";
            if (ProdutoId>0)
            {
                 sSql = "DELETE FROM produto_kit WHERE produto_id=@produto_id";
            }
            else
            { 
                 sSql = "DELETE FROM produto_kit ";
            }

            try
            {
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    // The parameter is bound in both branches; the unfiltered DELETE simply never
                    // references it.
                    command.Parameters.Add("@produto_id", SqlDbType.Int).Value = ProdutoId;
                    command.CommandText = sSql;
                    command.ExecuteNonQuery();
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }   

        }

        /// <summary>
        /// Inserts one kit row and returns the same model instance. produto_kit_id is not read
        /// back, so it keeps whatever value the caller set.
        /// </summary>
        public ProdutoKit InserirRegistro(ProdutoKit model)
        {
            try
            {
                
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = " INSERT INTO produto_kit    (produto_id,      produto_id_2,     quantidade_kit ,     desconto_kit,     preco_venda_kit,     preco_venda_padrao )  VALUES    (@produto_id,    @produto_id_2,    @quantidade_kit ,    @desconto_kit,    @preco_venda_kit,    @preco_venda_padrao ) ";                        
                    command.Parameters.Add("@produto_id", SqlDbType.Int).Value = model.produto_id;
                    command.Parameters.Add("@produto_id_2", SqlDbType.Int).Value = model.produto_id_2;
                    command.Parameters.Add("@quantidade_kit", SqlDbType.Decimal).Value = model.quantidade_kit;
                    command.Parameters.Add("@desconto_kit", SqlDbType.Decimal).Value = model.desconto_kit;
                    command.Parameters.Add("@preco_venda_kit", SqlDbType.Decimal).Value = model.preco_venda_kit;
                    // preco_venda_padrao is a string flag here, sent as NVarChar; getDataTable
                    // compares it with 'N'.
                    command.Parameters.Add("@preco_venda_padrao", SqlDbType.NVarChar).Value = model.preco_venda_padrao;                 
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return model;
        }


        /// <summary>
        /// Overwrites every editable column of the row matched by produto_kit_id. If no row
        /// matches, nothing changes and no error is raised.
        /// </summary>
        public void AtualizarRegistro(ProdutoKit model)
        {
            try
            {  
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "UPDATE produto_kit  SET produto_id = @produto_id,     produto_id_2 = @produto_id_2,     quantidade_kit = @quantidade_kit ,     desconto_kit = @desconto_kit,     preco_venda_kit = @preco_venda_kit,     preco_venda_padrao = @preco_venda_padrao WHERE produto_kit_id = @produto_kit_id";
                    command.Parameters.Add("@produto_id", SqlDbType.Int).Value = model.produto_id;
                    command.Parameters.Add("@produto_id_2", SqlDbType.Int).Value = model.produto_id_2;
                    command.Parameters.Add("@quantidade_kit", SqlDbType.Decimal).Value = model.quantidade_kit;
                    command.Parameters.Add("@desconto_kit", SqlDbType.Decimal).Value = model.desconto_kit;
                    command.Parameters.Add("@preco_venda_kit", SqlDbType.Decimal).Value = model.preco_venda_kit;
                    command.Parameters.Add("@preco_venda_padrao", SqlDbType.NVarChar).Value = model.preco_venda_padrao;
                    command.Parameters.Add("@produto_kit_id", SqlDbType.Int).Value = model.produto_kit_id;            
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns true only when at least one row with model.produto_kit_id was deleted; an id
        /// with no row yields false.
        /// </summary>
        public bool ExcluirRegistro(ProdutoKit model)
        {
            var deletado = false;
            try
            {
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "DELETE FROM produto_kit WHERE produto_kit_id=@Id";
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = model.produto_kit_id;
                    if (command.ExecuteNonQuery() > 0)
                    {
                        deletado = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return deletado;
        }

        /// <summary>
        /// Uses only Keys[0] as the produto_kit_id, so an empty array throws. Returns null when no
        /// row matches; if the joins produce several rows, only the first is mapped.
        /// </summary>
        public ProdutoKit LocalizarRegistro(params object[] Keys)
        {
            ProdutoKit model = null;
            try
            {
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = SqlPadrao  + "  WHERE pk.produto_kit_id=@Id";
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];
                    using (var reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            model = new ProdutoKit();
                            reader.Read();

                            model.produto_kit_id = reader.GetInt32(0);
                            model.produto_id = reader.GetInt32(1);
                            model.produto_id_2 = reader.GetInt32(2);                          
                            model.quantidade_kit = reader.GetDecimal(4);
                            model.desconto_kit = reader.GetDecimal(5);
                            model.preco_venda_kit = reader.GetDecimal(6);
                            // GetString and GetDecimal throw on NULL, so these columns must be
                            // non-null in the joined row.
                            model.preco_venda_padrao = reader.GetString(7);
                            model.preco_venda_normal = reader.GetDecimal(8);                        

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
        /// Lazy iterator: the query runs on the first MoveNext. The command and reader stay open
        /// until enumeration ends or the enumerator is disposed, so another command on the same
        /// connection during enumeration can fail.
        /// </summary>
        public IEnumerable<ProdutoKit> TodosRegistros(string cWHERE)
        {

            using (var command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                // cWHERE is appended verbatim after the joins, so it must supply its own leading
                // space and keyword, for example " WHERE pk.produto_id=5". A null cWHERE is not
                // equal to "" and takes the else branch, where the concatenation treats it as
                // empty.
                if (cWHERE == "")
                {
                    command.CommandText = SqlPadrao; 
                }
                else
                {
                    command.CommandText = SqlPadrao + cWHERE;
                }

                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new ProdutoKit
                        {
                            produto_kit_id = reader.GetInt32(0),
                            produto_id = reader.GetInt32(1),
                            produto_id_2 = reader.GetInt32(2),                        
                            quantidade_kit = reader.GetDecimal(4),
                            desconto_kit = reader.GetDecimal(5),
                            preco_venda_kit = reader.GetDecimal(6),
                            preco_venda_padrao = reader.GetString(7),
                            preco_venda_normal = reader.GetDecimal(8)                     

                        };
                    }
                }
            }

        }

        /// <summary>
        /// Returns the kit rows of product IdProduto joined with the cost row of company IdEmpresa.
        /// Column 6 holds the effective price: the kit's own preco_venda_kit when
        /// preco_venda_padrao is 'N', otherwise the component's preco_venda. For example, flag 'N'
        /// with kit price 9.50 and component price 10.00 gives 9.50; any other flag, including
        /// NULL, gives 10.00.
        /// </summary>
        public DataTable getDataTable(int IdProduto,int IdEmpresa)
        {

            string SqlConsulta = " SELECT pk.produto_kit_id,         pk.produto_id,         pk.produto_id_2,         p.nome_produto,          pk.quantidade_kit,         pk.desconto_kit,         CASE when pk.preco_venda_padrao = 'N' THEN pk.preco_venda_kit ELSE pc.preco_venda END AS preco_venda_kit,         pk.preco_venda_padrao  FROM produto_kit pk (NOLOCK)    INNER JOIN produto p ON (p.produto_id = pk.produto_id_2)     INNER JOIN produto_custo pc ON (pc.produto_id = pk.produto_id_2) ";

            using (var command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;               
                    command.CommandText = SqlConsulta + " WHERE pc.empresa_id=@IdEmpresa and pk.produto_id=@Id";
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = IdProduto;
                    command.Parameters.Add("@IdEmpresa", SqlDbType.Int).Value = IdEmpresa;
                
                try
                {
                    // Fill executes the command and loads every resulting row into the new table
                    // before it is returned.
                    SqlDataAdapter da = new SqlDataAdapter(command);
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
