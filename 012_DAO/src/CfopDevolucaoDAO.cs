using System;
using System.Collections.Generic;
using System.Text;
using POJOS;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Data.SqlClient;
using System.Data;


namespace DAO
{
    /// <summary>
    /// Keyed by the identity column cfop_devolucao_id. Unlike the DAOs in the other file, it
    /// implements no interface and has no Dispose.
    /// </summary>
    public class CfopDevolucaoDAO
    {
        #region Atributos
        private SqlConnection _connection;
        /// <summary>
        /// Base SELECT with no lock hint and no TOP. Its column order fixes the ordinals 0 to 6
        /// used below, and the trailing space lets a WHERE clause be appended directly.
        /// </summary>
        private string sSqlPadrao = "SELECT cfop_devolucao_id, " +
                                    "cfop_entrada, " +
                                    "cfop_saida, " +
                                    "  data_cadastro," +
                                    "         data_ultima_alteracao," +
                                    "usuario_cadastro_id," +
                                    "usuario_alteracao_id" +
                                     "      FROM cfop_devolucao ";


        #endregion
   
        #region Construtor
        public CfopDevolucaoDAO(SqlConnection connection)
        {
            _connection = connection;
        }
        #endregion
        #region métodos
        /// <summary>
        /// Inserts both CFOPs and the creating user, then stores the identity returned by
        /// SCOPE_IDENTITY in cfop_devolucao_id. The date and alteration columns are not written by
        /// this statement.
        /// </summary>
        public CfopDevolucao InserirRegistro(CfopDevolucao model)
        {

            try
            {
                // Prepara a conexão
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = "INSERT INTO cfop_devolucao(cfop_entrada, cfop_saida , " +
                                              "  usuario_cadastro_id ) " +
                                                "VALUES" +
                                                        "( @cfop_entrada, @cfop_saida , @usuario_cadastro_id)"+
                        " SET @id = SCOPE_IDENTITY()";

                    command.Parameters.Add("@cfop_entrada", System.Data.SqlDbType.NVarChar).Value =               model.cfop_entrada;
                    command.Parameters.Add("@cfop_saida", System.Data.SqlDbType.NVarChar).Value =          model.cfop_saida;
                    
                    command.Parameters.Add("@usuario_cadastro_id", System.Data.SqlDbType.Int).Value =           model.usuario_cadastro_id;
                    command.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                    command.ExecuteNonQuery();

                    model.cfop_devolucao_id = System.Convert.ToInt32(command.Parameters["@id"].Value);
                }

            }

            catch (Exception e)
            {
                MsgErroException.GeraMsgException("Metodo : CfopDevolucaoDAO.InsereRegistro\n Erro :" + e.Message);
                throw e;// Repassa o erro para um nível acima.
            }

            return model;

        }

        /// <summary>
        /// Rewrites both CFOPs and the alteration date and user from the model for the row with
        /// this id. data_cadastro and usuario_cadastro_id are not changed.
        /// </summary>
        public void AtualizarRegistro(CfopDevolucao model)
        {
            try
            {
                // Prepara a conexão
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = " UPDATE cfop_devolucao " +
                                            "    SET cfop_entrada = @cfop_entrada," +
                                             "          cfop_saida = @cfop_saida," +
                                             "          data_ultima_alteracao=@DataUltimaAlteracao," +
                                 "          usuario_alteracao_id=@UsuarioAlteracaoId" +
                                            "   WHERE cfop_devolucao_id = @cfop_devolucao_id";
                    command.Parameters.Add("@cfop_entrada", System.Data.SqlDbType.NVarChar).Value = model.cfop_entrada;
                    command.Parameters.Add("@cfop_saida", System.Data.SqlDbType.NVarChar).Value = model.cfop_saida;
                    command.Parameters.Add("@DataUltimaAlteracao", System.Data.SqlDbType.DateTime).Value = model.data_ultima_alteracao;
                    command.Parameters.Add("@UsuarioAlteracaoId", System.Data.SqlDbType.Int).Value = model.usuario_alteracao_id;
                    command.Parameters.Add("@cfop_devolucao_id", System.Data.SqlDbType.Int).Value = model.cfop_devolucao_id;
                    command.ExecuteNonQuery();
                }

            }
            catch (Exception e)
            {
                // Passes a message with the error text to MsgErroException.GeraMsgException before
                // rethrowing.
                MsgErroException.GeraMsgException("Metodo : AtualizarRegistro.InsereRegistro\n Erro :" + e.Message);
                throw e;// Repassa o erro para um nível acima.
            }
        }

        /// <summary>
        /// Returns true when a row with this id was removed, and false when none matched.
        /// </summary>
        public bool ExcluirRegistro(CfopDevolucao model)
        {
            bool excluir = false;

            try
            {
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;

                    command.CommandText = "DELETE FROM cfop_devolucao " +
                                            " WHERE cfop_devolucao_id=@Id";

                    command.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = model.cfop_devolucao_id;

                    if (command.ExecuteNonQuery() > 0)
                    {
                        excluir = true;
                    }
                }
            }
            catch (Exception e)
            {
                throw e;// Repassa o erro para um nível acima.
            }

            return excluir;
        }

       /// <summary>
       /// With Tipo "E", finds rows whose cfop_entrada equals CFOP and returns their cfop_saida;
       /// Tipo "S" does the reverse. For example, Tipo "S" with exit code X returns the entry code
       /// paired with X. Returns an empty string when nothing matches.
       /// </summary>
       public string retornaCfop(string CFOP, string Tipo)
        {
            string retorno = "";
            try
            {
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    if (Tipo == "E")
                    command.CommandText = this.sSqlPadrao + " WHERE cfop_entrada = @CFOP ";
                    if (Tipo == "S")
                        command.CommandText = this.sSqlPadrao + " WHERE cfop_saida = @CFOP ";

                    command.Parameters.Add("@CFOP", System.Data.SqlDbType.NVarChar).Value = CFOP;

                    using (var reader = command.ExecuteReader())
                    {
                        // Each row overwrites retorno, so when several pairs match, the last row
                        // read is the one returned.
                        while (reader.Read())
                        {
                            if(Tipo == "S")
                            retorno = reader.GetString(1);
                            if(Tipo =="E")
                                retorno = reader.GetString(2);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw e;// Repassa o erro para um nível acima.
            }

            return retorno;
        }
        /// <summary>
        /// Finds by the id in Keys[0]. Dates stay null and user ids become 0 when their columns are
        /// NULL.
        /// </summary>
        public CfopDevolucao LocalizarRegistro(params object[] Keys)
        {
            CfopDevolucao model = null;

            try
            {
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;

                    command.CommandText = this.sSqlPadrao + " WHERE cfop_devolucao_id=@Id";

                    command.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = Keys[0];

                    using (var reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            model = new CfopDevolucao();

                            reader.Read();

                            model.cfop_devolucao_id =           reader.GetInt32(0);
                            model.cfop_entrada =               reader.GetString(1);
                            model.cfop_saida =               reader.GetString(2);

                            model.data_cadastro =   reader.IsDBNull(3) ? (DateTime?)null : reader.GetDateTime(3);
                            model.data_ultima_alteracao = reader.IsDBNull(4) ? (DateTime?)null : reader.GetDateTime(4);
                            model.usuario_cadastro_id =       reader.IsDBNull(5) ? 0 : reader.GetInt32(5);
                            model.usuario_alteracao_id =           reader.IsDBNull(6) ? 0 : reader.GetInt32(6);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw e;// Repassa o erro para um nível acima.
            }

            return model;
        }

        /// <summary>
        /// Runs the given SQL text and loads the whole result into a new DataTable.
        /// </summary>
        public System.Data.DataTable getDataTable(string sqlConsulta)
        {
            using (var command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;

                command.CommandText = sqlConsulta;
                try
                {
                    SqlDataAdapter dataAdapter = new SqlDataAdapter(command);
                    System.Data.DataTable dataTable = new System.Data.DataTable();
                    dataAdapter.Fill(dataTable);
                    return dataTable;
                }
                catch (Exception e)
                {
                    throw e;// Repassa o erro para um nível acima.
                }
            }
        }
        
        /// <summary>
        /// Lazy iterator: the query runs on the first MoveNext, and the reader stays open on the
        /// connection until enumeration ends. cWHERE is appended verbatim to the base SELECT.
        /// </summary>
        public IEnumerable<CfopDevolucao> TodosRegistros(string cWHERE)
        {
            using (var command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;

                if (cWHERE == "")
                    command.CommandText = sSqlPadrao;
                else
                    command.CommandText = sSqlPadrao + cWHERE;
               
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new CfopDevolucao()
                        {
                            cfop_devolucao_id = reader.GetInt32(0),
                            cfop_entrada = reader.GetString(1),
                            cfop_saida = reader.GetString(2),

                            data_cadastro = reader.IsDBNull(3) ? (DateTime?)null : reader.GetDateTime(3),
                            data_ultima_alteracao = reader.IsDBNull(4) ? (DateTime?)null : reader.GetDateTime(4),
                            usuario_cadastro_id =  reader.IsDBNull(5) ? 0 : reader.GetInt32(5),
                            usuario_alteracao_id =  reader.IsDBNull(6) ? 0 : reader.GetInt32(6)


                        };
                    }
                }
            }
        }
        #endregion
    }
}
