/*
 * Persists production batches in the producao table under the IDao<Producao> contract, over one
 * SqlConnection supplied by the caller. Inserts capture the new producao_id from SCOPE_IDENTITY,
 * updates and deletes address rows by that id, and reads share sSqlPadrao so they can map columns
 * by position. Status changes go through their own method, the only writer here that accepts a
 * transaction. RelProducao reports each produced item with the inputs it consumed and their cost
 * for one company. On failure, the insert and the full update pass a message to
 * MsgErroException.GeraMsgException before rethrowing.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using POJOS;

namespace DAO
{

    public class ProducaoDAO : IDao<Producao>
    {
        /// <summary>
        /// Retorna ou define a Conexão utilizada por este objeto
        /// </summary> 
        private SqlConnection _connection;
        /// <summary>
        /// Column positions 0 to 8 are fixed: id, data_producao, observacao, status_producao,
        /// data_cadastro, data_ultima_alteracao, usuario_cadastro_id, usuario_alteracao_id,
        /// empresa_id. The readers below use only 0 to 3 and 8. Callers append their clause after
        /// FROM with a leading space.
        /// </summary>
        private string sSqlPadrao = "SELECT producao_id " +
        "        ,data_producao " +
        "        ,observacao " +
        "        ,status_producao " +
        "        ,data_cadastro " +
        "        ,data_ultima_alteracao " +
        "        ,usuario_cadastro_id " +
        "        ,usuario_alteracao_id " +
        "        ,empresa_id " +
        "   FROM producao (NOLOCK) ";
        public ProducaoDAO(SqlConnection connection)
        {
            _connection = connection;
        }
        /// <summary>
        /// Inserts one batch and writes the new key into model.producao_id. status_producao,
        /// data_cadastro and the alteration columns are not in the column list, so the table's
        /// defaults or NULL apply. The command's Transaction is never set here.
        /// </summary>
        public Producao InserirRegistro(Producao model)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText =
                        "INSERT INTO producao(empresa_id,data_producao,observacao,usuario_cadastro_id ) " +
                        " VALUES(@empresa_id,@data_producao,@observacao,@usuario_cadastro_id); SET @id = SCOPE_IDENTITY()";

                    command.Parameters.Add("@empresa_id", SqlDbType.Int).Value = model.empresa_id;
                    command.Parameters.Add("@data_producao", SqlDbType.DateTime).Value = model.data_producao;
                    command.Parameters.Add("@observacao", SqlDbType.NVarChar).Value = model.observacao;                    
                    command.Parameters.Add("@usuario_cadastro_id", SqlDbType.Int).Value = model.usuario_cadastro_id;
                    // AddWithValue with 0 types @id as Int. As an output parameter, its value is
                    // replaced by the SCOPE_IDENTITY result once ExecuteNonQuery returns, and
                    // SCOPE_IDENTITY sees only the identity made by this batch's own INSERT, not
                    // one made by a trigger.
                    command.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                    command.ExecuteNonQuery();

                    model.producao_id = Convert.ToInt32(command.Parameters["@id"].Value);
                }
            }
            catch (Exception exc)
            {
                // The message names the method and carries the error text; the exception is
                // rethrown afterwards, so the caller still sees the failure.
                MsgErroException.GeraMsgException("Metodo : ProducaoDAO.InsereRegistro" + "\n Erro :" + exc.Message);
                throw exc;
            }
            return model;
        }


        /// <summary>
        /// Overwrites the date, observacao and the last-alteration fields; status, company and
        /// creation fields stay untouched. This method does not stamp data_ultima_alteracao or
        /// usuario_alteracao_id itself, so the caller must set them on the model. A producao_id
        /// with no row updates nothing and reports nothing.
        /// </summary>
        public void AtualizarRegistro(Producao model)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText =
                        " UPDATE producao " +
                    "      SET data_producao = @data_producao," +
                    "           observacao = @observacao," +                   
                    "           data_ultima_alteracao=@DataUltimaAlteracao," +
                    "          usuario_alteracao_id=@UsuarioAlteracaoId" +
                    "   WHERE producao_id = @producao_id";

                    command.Parameters.Add("@data_producao", SqlDbType.DateTime).Value = model.data_producao;
                    command.Parameters.Add("@observacao", SqlDbType.NVarChar).Value = model.observacao;
                    command.Parameters.Add("@DataUltimaAlteracao", SqlDbType.DateTime).Value = model.data_ultima_alteracao;
                    command.Parameters.Add("@UsuarioAlteracaoId", SqlDbType.Int).Value = model.usuario_alteracao_id;
                    command.Parameters.Add("@producao_id", SqlDbType.Int).Value = model.producao_id;
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception exc)
            {
                MsgErroException.GeraMsgException("Metodo : ProducaoDAO.AtualizarRegistro" + "\n Erro :" + exc.Message);
                throw exc;
            }
        }

        /// <summary>
        /// Deletes by producao_id and returns true when a row was removed, false for an id that no
        /// longer exists. No transaction is attached, and producao_item rows are not touched by
        /// this method.
        /// </summary>
        public bool ExcluirRegistro(Producao model)
        {
            bool ret = false;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "DELETE FROM producao WHERE producao_id=@Id";
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = model.producao_id;
                    if (command.ExecuteNonQuery() > 0)
                    {
                        ret = true;
                    }
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }
            return ret;
        }

        /// <summary>
        /// Holds no resources of its own, since the connection comes from the caller, so there is
        /// nothing to release.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Keys[0] is the producao_id, and an empty array throws before the query runs. Returns
        /// null when no row matches. Only id, date, observacao, status and empresa_id are filled;
        /// audit columns 4 to 7 are fetched but not mapped.
        /// </summary>
        public Producao LocalizarRegistro(params object[] Keys)
        {
            Producao ret = null;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = sSqlPadrao + " WHERE producao_id=@Id";
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            ret = new Producao();
                            reader.Read();
                            ret.producao_id = reader.GetInt32(0);
                            // A null data_producao becomes a null DateTime? instead of throwing.
                            ret.data_producao = !reader.IsDBNull(1) ? reader.GetDateTime(1) : (DateTime?)null;
                            ret.observacao = reader.GetString(2);
                            ret.status_producao = reader.GetString(3);                         
                            ret.empresa_id = reader.GetInt32(8);                            
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }
            return ret;
        }

        /// <summary>
        /// The query runs on first enumeration, and the reader keeps the connection busy until the
        /// loop ends. cWHERE is raw SQL placed after FROM, e.g. " WHERE empresa_id = 1"; empty or
        /// null returns every batch.
        /// </summary>
        public IEnumerable<Producao> TodosRegistros(string cWHERE)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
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
                        yield return new Producao
                         {
                            producao_id = reader.GetInt32(0),
                            data_producao = !reader.IsDBNull(1) ? reader.GetDateTime(1) : (DateTime?)null,
                            observacao = reader.GetString(2),
                            status_producao = reader.GetString(3),                           
                            empresa_id = reader.GetInt32(8),
                             
                            
                        };
                    }
                }
            }
        }
        /// <summary>
        /// Changes only status_producao, optionally inside the caller's transaction so it commits
        /// together with related writes. An unknown id updates nothing and raises no error.
        /// </summary>
        public void AtualizarStatusProducao(int IdProducao,string Status, SqlTransaction tran)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText =
                        " UPDATE producao " +
                    "   SET    status_producao = @status_producao " +                
                    "   WHERE producao_id = @producao_id";

                    command.Parameters.Add("@status_producao", SqlDbType.NVarChar).Value = Status;                    
                    command.Parameters.Add("@producao_id", SqlDbType.Int).Value = IdProducao;

                    if (tran != null)
                    {
                        command.Transaction = tran;
                    }
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// Yields one row per pair of produced item and consumed input, so an item with three
        /// inputs appears three times, each time repeating its own quantity. The inner joins drop
        /// items with no inputs, and inputs with no produto_custo row for idEmpresa. total is input
        /// quantity times net cost, e.g. 2.5 × 4.00 = 10.00. Because this is an iterator, even the
        /// SQL string is built only when enumeration starts.
        /// </summary>
        public IEnumerable<RelProducao> RelProducao(int IdProducao,int idEmpresa)
        {
            string Sql;
          
                   
                Sql =
                    "SELECT I.produto_id  , IP.nome_produto , I.quantidade " +
                    ",         II.produto_id , IIP.nome_produto , II.quantidade  , IIPC.custo_liquido   " +
                    ",          II.quantidade * IIPC.custo_liquido AS total   " +
                    ", I.producao_item_id " +
                    " FROM producao_item I (NOLOCK)  " +
                    " INNER JOIN producao_item_insumos II(NOLOCK) ON(II.producao_item_id = I.producao_item_id) " +
                    " INNER JOIN produto IP(NOLOCK) ON(IP.produto_id = I.produto_id) " +
                    " INNER JOIN produto IIP(NOLOCK) ON(IIP.produto_id = II.produto_id) " +
                    " INNER JOIN produto_custo IIPC(NOLOCK) ON(IIPC.produto_id = II.produto_id) " +
                    " WHERE I.producao_id = @IdProducao and IIPC.empresa_id = @idEmpresa";

           
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;

                command.CommandText = Sql;
                command.Parameters.Add("@IdProducao", SqlDbType.Int).Value = IdProducao;
                command.Parameters.Add("@idEmpresa", SqlDbType.Int).Value = idEmpresa;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Every column is null-checked, so a null becomes 0 or an empty string
                        // instead of throwing.
                        yield return new RelProducao
                        { 
                            produto_id_item = !reader.IsDBNull(0) ? reader.GetInt32(0) : 0,
                            nome_produto_item = !reader.IsDBNull(1) ? reader.GetString(1) : "",
                            quantidade_item = !reader.IsDBNull(2) ? reader.GetDecimal(2) : 0,
                              produto_id_item_insumos = !reader.IsDBNull(3) ? reader.GetInt32(3) : 0,
                                nome_produto_item_insumos = !reader.IsDBNull(4) ? reader.GetString(4) : "",
                                quantidade_item_insumos = !reader.IsDBNull(5) ? reader.GetDecimal(5) : 0,                            
                                 custo_liquido = !reader.IsDBNull(6) ? reader.GetDecimal(6) : 0,
                                    total = !reader.IsDBNull(7) ? reader.GetDecimal(7) : 0,
                                    producao_item_id = !reader.IsDBNull(8) ? reader.GetInt32(8) : 0,
                        };
                    }
                }
            }
        }
    }
}
