using POJOS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace DAO
{
    public class PlanoContaContabilDAO : IDao<PlanoContaContabil>, IDisposable
    {
        private SqlConnection _connection;
        
        public PlanoContaContabilDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// The readers below map columns by ordinal 0 to 9, so reordering this list breaks them.
        /// </summary>
        private string sSqlPadrao = "SELECT plano_conta_contabil_id, cod_nat_cc, ind_cta, nivel, cod_cta, nome_cta ,  data_cadastro," +
        "        data_ultima_alteracao, usuario_cadastro_id, usuario_alteracao_id" +
        "       FROM plano_conta_contabil (NOLOCK)";

        /// <summary>
        /// Writes six columns and returns the same instance with plano_conta_contabil_id filled in
        /// from SCOPE_IDENTITY through the output parameter.
        /// </summary>
        public PlanoContaContabil InserirRegistro(PlanoContaContabil model)
        {
            try
            {
                using (SqlCommand Command = _connection.CreateCommand())
                {
                    Command.CommandType = CommandType.Text;

                    // The two statements are separated only by a space. T-SQL accepts this, and
                    // both still run in one batch, so SCOPE_IDENTITY sees this INSERT.
                    Command.CommandText = "INSERT INTO plano_conta_contabil(cod_nat_cc, ind_cta , nivel , cod_cta, nome_cta,  usuario_cadastro_id ) " +
                        " VALUES(@cod_nat_cc, @ind_cta , @nivel , @cod_cta, @nome_cta,  @usuario_cadastro_id ) SET @id = SCOPE_IDENTITY()";

                    Command.Parameters.Add("@cod_nat_cc", SqlDbType.NVarChar).Value = model.cod_nat_cc;
                    Command.Parameters.Add("@ind_cta", SqlDbType.NVarChar).Value = model.ind_cta;
                    Command.Parameters.Add("@nivel", SqlDbType.NVarChar).Value = model.nivel;
                    Command.Parameters.Add("@cod_cta", SqlDbType.NVarChar).Value = model.cod_cta;
                    Command.Parameters.Add("@nome_cta", SqlDbType.NVarChar).Value = model.nome_cta;
                    Command.Parameters.Add("@usuario_cadastro_id", SqlDbType.Int).Value = model.usuario_cadastro_id;

                    Command.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                    Command.ExecuteNonQuery();
                    // Convert.ToInt32 turns the output value, which SQL Server returns as numeric,
                    // into the int key.
                    model.plano_conta_contabil_id = Convert.ToInt32(Command.Parameters["@id"].Value);

                }

            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : PlanoContaContabilDAO.InserirRegistro\n Erro :" + ex.Message);
                throw ex;
            }
            return model;

        }

        /// <summary>
        /// Updates every editable column plus the audit fields of the row with the model's id. A
        /// missing id changes nothing silently.
        /// </summary>
        public void AtualizarRegistro(PlanoContaContabil model)
        {

            try
            {
                using (SqlCommand Command = _connection.CreateCommand())
                {
                    Command.CommandType = CommandType.Text;

                    Command.CommandText = " UPDATE plano_conta_contabil " +
                        "     SET cod_nat_cc = @cod_nat_cc, " +
                        "          ind_cta = @ind_cta , " +
                        "         nivel = @nivel , " +
                        "         cod_cta = @cod_cta , " +
                        "         data_ultima_alteracao=@data_ultima_alteracao, " +
                        "         usuario_alteracao_id=@usuario_alteracao_id , " +
                        "         nome_cta=@nome_cta " +
                        "  WHERE plano_conta_contabil_id = @plano_conta_contabil_id";

                    Command.Parameters.Add("@cod_nat_cc", SqlDbType.NVarChar).Value = model.cod_nat_cc;
                    Command.Parameters.Add("@ind_cta", SqlDbType.NVarChar).Value = model.ind_cta;
                    Command.Parameters.Add("@nivel", SqlDbType.NVarChar).Value = model.nivel;
                    Command.Parameters.Add("@cod_cta", SqlDbType.NVarChar).Value = model.cod_cta;
                    Command.Parameters.Add("@nome_cta", SqlDbType.NVarChar).Value = model.nome_cta;
           

                    // data_ultima_alteracao is taken from the model only when SetarConexao is "1".
                    // For example, with the flag "1" and a date set, that date is stored. With "1"
                    // and no date, or with any other flag value, the column is set to NULL even if
                    // the model has a date.
                    if (DB.ConexaoSql.SetarConexao == "1")
                    {
                        if (model.data_ultima_alteracao.HasValue)
                        {
                            Command.Parameters.Add("@data_ultima_alteracao", SqlDbType.DateTime).Value = model.data_ultima_alteracao;
                        }
                        else
                        {
                            Command.Parameters.Add("@data_ultima_alteracao", SqlDbType.DateTime).Value = DBNull.Value;
                        }
                    }
                    else
                    {
                        Command.Parameters.Add("@data_ultima_alteracao", SqlDbType.DateTime).Value = DBNull.Value;
                    }

                    // usuario_alteracao_id is always written from the model, whatever the flag.
                    Command.Parameters.Add("@usuario_alteracao_id", SqlDbType.Int).Value = model.usuario_alteracao_id;
                    Command.Parameters.Add("@plano_conta_contabil_id", SqlDbType.Int).Value = model.plano_conta_contabil_id;

                    Command.ExecuteNonQuery();

                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : PlanoContaContabilDAO.AtualizarRegistro\n Erro :" + ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Nothing to release: the connection belongs to the caller and is not closed here.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Returns true when the row with the model's id was deleted and false when none matched.
        /// </summary>
        public bool ExcluirRegistro(PlanoContaContabil model)
        {
            bool retorno = false;

            try
            {
                using (SqlCommand Command = _connection.CreateCommand())
                {

                    Command.CommandType = CommandType.Text;

                     Command.CommandText = "DELETE FROM plano_conta_contabil  WHERE plano_conta_contabil_id=@plano_conta_contabil_id";

                    Command.Parameters.Add("@plano_conta_contabil_id", SqlDbType.Int).Value = model.plano_conta_contabil_id;
                    if (Command.ExecuteNonQuery() > 0)
                    {
                        retorno = true;
                    }
                }
            }
            catch (Exception err)
            {
                throw err;
            }
            return retorno;


        }

        public List<PlanoContaContabil> ListaTodosRegistros(PlanoContaContabil model)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Keys[0] is the lookup value and Keys[1] the mode: "1" searches by id and "2" by cod_cta.
        /// ToString is applied, so both the int 1 and the string "1" work. Fewer than two keys
        /// throws IndexOutOfRangeException. Any other mode leaves CommandText unset, and
        /// ExecuteReader then throws.
        /// </summary>
        public PlanoContaContabil LocalizarRegistro(params object[] Keys)
        {

            PlanoContaContabil model = null;

            try
            {
                using (SqlCommand Command = _connection.CreateCommand())
                {

                    Command.CommandType = CommandType.Text;

                    if (Keys[1].ToString() == "1")
                    {

                        Command.CommandText = sSqlPadrao + " WHERE plano_conta_contabil_id=@plano_conta_contabil_id";

                        Command.Parameters.Add("@plano_conta_contabil_id", SqlDbType.Int).Value = Keys[0];
                    }
                    if (Keys[1].ToString() == "2")
                    {
                        Command.CommandText = sSqlPadrao + " WHERE cod_cta=@cod_cta";

                        Command.Parameters.Add("@cod_cta", SqlDbType.NVarChar).Value = Keys[0];
                    }
                    using (SqlDataReader registro = Command.ExecuteReader())
                    {
                        // Returns null when nothing matches. If several rows share the cod_cta,
                        // only the first one returned is read.
                        if (registro.HasRows)
                        {
                            model = new PlanoContaContabil();
                            registro.Read();
                            model.plano_conta_contabil_id = registro.GetInt32(0);
                            // Columns 1 to 4 are read with GetString, so NULLs there throw.
                            // nome_cta falls back to "", the dates to null and the user ids to 0.
                            model.cod_nat_cc = registro.GetString(1);
                            model.ind_cta = registro.GetString(2);
                            model.nivel = registro.GetString(3);
                            model.cod_cta = registro.GetString(4); 
                            model.nome_cta = registro.IsDBNull(5) ? "" : registro.GetString(5); 
                            model.data_cadastro = registro.IsDBNull(6) ? (DateTime?)null : registro.GetDateTime(6);
                            model.data_ultima_alteracao = registro.IsDBNull(7) ? (DateTime?)null : registro.GetDateTime(7);
                            model.usuario_cadastro_id = registro.IsDBNull(8) ? 0 : registro.GetInt32(8);
                            model.usuario_alteracao_id = registro.IsDBNull(9) ? 0 : registro.GetInt32(9);

                        }

                    }
                }


            }
            catch (Exception err) { throw err; }
            return model;

        }

        /// <summary>
        /// cWHERE is appended as is and must include the WHERE keyword; "" or null lists all rows.
        /// Nothing executes until enumeration, and the reader holds the connection busy until
        /// enumeration finishes.
        /// </summary>
        public IEnumerable<PlanoContaContabil> TodosRegistros(string cWHERE)
        {
            

            using (SqlCommand Command = _connection.CreateCommand())
            {

                Command.CommandType = CommandType.Text;

                if (cWHERE == "")
                {
                    Command.CommandText = sSqlPadrao;
                }
                else
                {
                    Command.CommandText = sSqlPadrao + cWHERE;
                }
             
                using (SqlDataReader registro = Command.ExecuteReader())
                {
                    while (registro.Read())
                    {
                        // Uses the same mapping and NULL defaults as LocalizarRegistro, so a NULL
                        // in columns 1 to 4 throws mid-enumeration.
                        yield return new PlanoContaContabil
                        {
                            plano_conta_contabil_id = registro.GetInt32(0),
                            cod_nat_cc = registro.GetString(1),
                            ind_cta = registro.GetString(2) ,
                            nivel = registro.GetString(3),
                            cod_cta = registro.GetString(4) ,
                            nome_cta = registro.IsDBNull(5) ? "" : registro.GetString(5),
                            data_cadastro = registro.IsDBNull(6) ? (DateTime?)null : registro.GetDateTime(6),
                            data_ultima_alteracao = registro.IsDBNull(7) ? (DateTime?)null : registro.GetDateTime(7),
                            usuario_cadastro_id = registro.IsDBNull(8) ? 0 : registro.GetInt32(8),
                            usuario_alteracao_id = registro.IsDBNull(9) ? 0 : registro.GetInt32(9)

                        };

                    }
                }
            }
        }
    }


}
