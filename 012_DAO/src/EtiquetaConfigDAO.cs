/*
 * Stores label configurations. An insert creates an etiquetas_modelo row and then an
 * etiqueta_config row pointing at it. Update rewrites the line and description settings of one
 * configuration. LocalizarRegistro maps the first row of a caller-written query, and delete
 * removes one configuration by id. Insert and update enlist in the caller's SqlTransaction, so
 * both inserts can commit or roll back together.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using POJOS;
namespace DAO
{
    public partial class EtiquetaConfigDAO
    {
        private SqlConnection _connection;
        string sSqlPadrao = "SELECT etiqueta_config_id, etiquetas_modelo_id, linguagem, linha " +
                            "     FROM etiqueta_config (NOLOCK)";
        public EtiquetaConfigDAO(SqlConnection connection)
        {
            _connection = connection;
        }
        /// <summary>
        /// Order matters here. The etiquetas_modelo insert must run first, because its generated id
        /// becomes etiquetas_modelo_id in the etiqueta_config insert.
        /// </summary>
        public EtiquetaConfig InserirRegistro(EtiquetaConfig model, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand cm = _connection.CreateCommand())
                {
                    cm.CommandType = CommandType.Text;
                    cm.CommandText = "INSERT INTO etiquetas_modelo"+
                        "(nome_etiquetas_modelo) "+
                        " VALUES"+
                        "("+
                        " @nome_etiquetas_modelo" +                 
                        ") SET @id = SCOPE_IDENTITY()";

                    cm.Parameters.Add("@nome_etiquetas_modelo", SqlDbType.NVarChar).Value = model.nome_etiqueta;                                                    
                    cm.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                    // Tran is assigned even when null, which means no transaction. When a
                    // transaction is passed, both commands share it, so rolling it back undoes
                    // both rows. Without one, a failure in the second insert leaves the first row
                    // in place, and the model already holds its id.
                    cm.Transaction = Tran;
                    cm.ExecuteNonQuery();
                    // The new etiquetas_modelo id is stored on the model here and read back as a
                    // parameter by the second insert.
                    model.etiquetas_modelo_id = Convert.ToInt32(cm.Parameters["@id"].Value);
                }
                using (SqlCommand cm = _connection.CreateCommand())
                {
                    cm.CommandType = CommandType.Text;
                    cm.CommandText = "INSERT INTO etiqueta_config" +
                        "(etiquetas_modelo_id, "+
                        "linguagem, "+
                        "linha,"+
                        "tamanho_descricao,"+
                        "descricao_quebra_linha) "+
                        " VALUES"+
                        "("+
                        " @etiquetas_modelo_id," +
                        " @linguagem," +
                        " @linha,"+
                        "@tamanho_descricao,"+
                        "@descricao_quebra_linha"+
                        ") SET @id = SCOPE_IDENTITY()";

                    cm.Parameters.Add("@etiquetas_modelo_id", SqlDbType.Int).Value = model.etiquetas_modelo_id;
                    cm.Parameters.Add("@linguagem", SqlDbType.NVarChar).Value = model.linguagem;
                    cm.Parameters.Add("@linha", SqlDbType.NVarChar).Value = model.linha;
                    cm.Parameters.Add("@tamanho_descricao", SqlDbType.Int).Value = model.tamanho_descricao;
                    cm.Parameters.Add("@descricao_quebra_linha", SqlDbType.NVarChar).Value = model.descricao_quebra_linha;
                    // Each command has its own @id output, so this second identity does not
                    // collide with the first. It becomes etiqueta_config_id.
                    cm.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                    cm.Transaction = Tran;
                    cm.ExecuteNonQuery();
                    model.etiqueta_config_id = Convert.ToInt32(cm.Parameters["@id"].Value);
                }
               
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : AliquotaEcfDAO.InserirRegistro\n Erro :" + ex.Message);
                throw ex;
            }
            return model;
        }

        /// <summary>
        /// Only linha, tamanho_descricao and descricao_quebra_linha are rewritten for the row with
        /// matching etiqueta_config_id. etiquetas_modelo_id and linguagem stay unchanged. An
        /// unmatched id updates nothing without an error.
        /// </summary>
        public void AtualizarRegistro(EtiquetaConfig model, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand cm = _connection.CreateCommand())
                {
                    cm.CommandType = CommandType.Text;
                    cm.CommandText = " UPDATE etiqueta_config" +
                                                     "  SET linha = @linha," +
                                                     "  tamanho_descricao = @tamanho_descricao,"+
                                                     "  descricao_quebra_linha = @descricao_quebra_linha" +                                                   
                                                     "  WHERE etiqueta_config_id = @etiqueta_config_id";
                    cm.Parameters.Add("@etiqueta_config_id", SqlDbType.Int).Value = model.etiqueta_config_id;
                    cm.Parameters.Add("@linha", SqlDbType.NVarChar).Value = model.linha;
                    cm.Parameters.Add("@tamanho_descricao", SqlDbType.Int).Value = model.tamanho_descricao;
                    cm.Parameters.Add("@descricao_quebra_linha", SqlDbType.NVarChar).Value = model.descricao_quebra_linha;
                    cm.Transaction = Tran;
                    cm.ExecuteNonQuery();                                      
                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : AliquotaEcfDAO.AtualizarRegistro\n Erro :" + ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// The caller's query must return, in this order: int id, string linha, int
        /// tamanho_descricao, string descricao_quebra_linha. For example, "SELECT
        /// etiqueta_config_id, linha, tamanho_descricao, descricao_quebra_linha FROM
        /// etiqueta_config WHERE etiquetas_modelo_id = 2". Only the first row is mapped, other
        /// model fields keep their defaults, and null is returned when there are no rows.
        /// </summary>
        public EtiquetaConfig LocalizarRegistro(string sql)
        {
            EtiquetaConfig model = null;
            try
            {
                using (SqlCommand cm = _connection.CreateCommand())
                {
                    cm.CommandType = CommandType.Text;
                    cm.CommandText = sql;
                    using (SqlDataReader dr = cm.ExecuteReader())
                    {
                        if (dr.HasRows)
                        {
                            model = new EtiquetaConfig();
                            dr.Read();
                            model.etiqueta_config_id = dr.GetInt32(0);                            
                            model.linha = dr.GetString(1);
                            model.tamanho_descricao = dr.GetInt32(2);
                            model.descricao_quebra_linha = dr.GetString(3);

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
        /// Deletes the etiqueta_config row whose id equals model.aliquota_ecf_id. Returns true when
        /// a row was removed and false when none matched.
        /// </summary>
        public bool ExcluirRegistro(AliquotaEcf model)
        {
            bool bRetorno = false;
            try
            {
                using (SqlCommand cm = _connection.CreateCommand())
                {
                    cm.CommandType = CommandType.Text;
                    cm.CommandText = "DELETE FROM etiqueta_config" +
                                     " WHERE etiqueta_config_id=@Id";
                    cm.Parameters.Add("@Id", SqlDbType.Int).Value = model.aliquota_ecf_id;
                    if (cm.ExecuteNonQuery() > 0)
                    {
                        bRetorno = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return bRetorno;
        }
    }
   }
