/*
 * Stores and reads rows of config_backup, whose columns hold two text flags, three integer timing
 * values, audit dates and user ids, and a server path. Inserts read back the generated id, updates
 * stamp the change date and user, and ListaTodosRegistros returns the first row as a single
 * object. All readers share one 11-column SELECT whose order fixes the indexes 0–10 used in
 * mapping. Every method runs on the caller's SqlConnection, which the class neither opens nor
 * closes.
 */
using MySql.Data.MySqlClient;
using POJOS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Data.SqlClient;

namespace DAO
{
    public class ConfigBackupDAO
    {
        private SqlConnection _connection;

        /// <summary>
        /// Column positions are 0 id, 1 text flag, 2–4 integers, 5–6 dates, 7–8 user ids, 9
        /// compression flag and 10 path. Both readers below depend on this order.
        /// </summary>
        private string sSqlPadrao = "SELECT config_backup_id" +
"         , backup_ao_sair_sistema" +
"        ,backup_minutos" +
"         ,backp_diario_hora" +
"         ,backp_diario_minutos" +
"         ,data_cadastro" +
"         ,data_ultima_alteracao" +
"         ,usuario_cadastro_id" +
"         ,usuario_alteracao_id" +
"         ,compressao_dados" +
"         ,caminho_servidor" +
"     FROM config_backup (NOLOCK)";


        public ConfigBackupDAO(SqlConnection connection)
        {
            _connection = connection;

        }

        public ConfigBackup InserirRegistro(ConfigBackup model)
        {
            try
            {
                using (SqlCommand cmdInserir = _connection.CreateCommand())
                {
                    cmdInserir.CommandType = CommandType.Text;
                    cmdInserir.CommandText = "INSERT INTO config_backup" +
    "(compressao_dados " +
    ", backup_ao_sair_sistema" +
    ", backup_minutos" +
    ", backp_diario_hora" +
    ", backp_diario_minutos " +
    ", usuario_cadastro_id" +
    ", caminho_servidor " +
    ")" +
"  VALUES(" +
"  @compressao_dados, " +
" @backup_ao_sair_sistema," +
" @backup_minutos," +
" @backp_diario_hora," +
" @backp_diario_minutos," +
" @usuario_cadastro_id," +
" @caminho_servidor " +
") SET @id = SCOPE_IDENTITY()";
                    cmdInserir.Parameters.Add("@caminho_servidor", SqlDbType.NVarChar).Value = model.caminho_servidor;
                    // The two text flags travel as NVarChar and the hour, minute and user values
                    // as Int. Binding is by name, so the order of these calls is free.
                    cmdInserir.Parameters.Add("@compressao_dados", SqlDbType.NVarChar).Value = model.compressao_dados;
                    cmdInserir.Parameters.Add("@backup_ao_sair_sistema", SqlDbType.NVarChar).Value = model.backup_ao_sair_sistema;
                    cmdInserir.Parameters.Add("@backup_minutos", SqlDbType.Int).Value = model.backup_minutos;
                    cmdInserir.Parameters.Add("@backp_diario_hora", SqlDbType.Int).Value = model.backp_diario_hora;
                    cmdInserir.Parameters.Add("@backp_diario_minutos", SqlDbType.Int).Value = model.backp_diario_minutos;
                    cmdInserir.Parameters.Add("@usuario_cadastro_id", SqlDbType.Int).Value = model.usuario_cadastro_id;
                    
                    // AddWithValue with an int types this output parameter as Int. ExecuteNonQuery
                    // fills it from SET @id.
                    cmdInserir.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                    cmdInserir.ExecuteNonQuery();
                    model.config_backup_id = Convert.ToInt32(cmdInserir.Parameters["@id"].Value);
                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : ConfigBackupDAO.InserirRegistro\n Erro :" + ex.Message);
                throw ex;
            }

            return model;
        }

        /// <summary>
        /// Rewrites every editable column of the row with model.config_backup_id and stamps
        /// data_ultima_alteracao and usuario_alteracao_id from the model. Creation fields are left
        /// unchanged, and a missing id raises no error.
        /// </summary>
        public void AtualizarRegistro(ConfigBackup model)
        {
            try
            {
                using (SqlCommand cmdAtualiza = _connection.CreateCommand())
                {
                    cmdAtualiza.CommandType = CommandType.Text;
                    cmdAtualiza.CommandText = " UPDATE config_backup" +
                         "     SET backup_ao_sair_sistema = @backup_ao_sair_sistema," +
                        "           backup_minutos = @backup_minutos ," +
                        "          backp_diario_hora = @backp_diario_hora ,"+
                         "          backp_diario_minutos = @backp_diario_minutos ,"+
                         "          data_ultima_alteracao=@data_ultima_alteracao," +
                         "          compressao_dados=@compressao_dados, "+
                         "          caminho_servidor=@caminho_servidor,"+
    "          usuario_alteracao_id=@usuario_alteracao_id" +
    "    WHERE config_backup_id = @config_backup_id";
                    cmdAtualiza.Parameters.Add("@caminho_servidor", SqlDbType.NVarChar).Value = model.caminho_servidor;
                    cmdAtualiza.Parameters.Add("@compressao_dados", SqlDbType.NVarChar).Value = model.compressao_dados;
                    cmdAtualiza.Parameters.Add("@backup_ao_sair_sistema", SqlDbType.NVarChar).Value = model.backup_ao_sair_sistema;
                    cmdAtualiza.Parameters.Add("@backup_minutos", SqlDbType.Int).Value = model.backup_minutos;
                    cmdAtualiza.Parameters.Add("@backp_diario_hora", SqlDbType.Int).Value = model.backp_diario_hora;
                    cmdAtualiza.Parameters.Add("@backp_diario_minutos", SqlDbType.Int).Value = model.backp_diario_minutos;
                    cmdAtualiza.Parameters.Add("@data_ultima_alteracao", SqlDbType.DateTime).Value = model.data_ultima_alteracao;
                    cmdAtualiza.Parameters.Add("@usuario_alteracao_id", SqlDbType.Int).Value = model.usuario_alteracao_id;
                    cmdAtualiza.Parameters.Add("@config_backup_id", SqlDbType.Int).Value = model.config_backup_id;

                    cmdAtualiza.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                // On failure, the message is passed with the method name to
                // MsgErroException.GeraMsgException and the exception is rethrown.
                MsgErroException.GeraMsgException("Metodo : ConfigBackupDAO.AtualizarRegistro\n Erro :" + ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Does nothing. The class does not implement IDisposable, and the connection stays with
        /// the caller.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Returns true when a row was removed and false when the id matched nothing.
        /// </summary>
        public bool ExcluirRegistro(ConfigBackup model)
        {
            bool bExcluido = false;
            try
            {
                using (SqlCommand cmdRemove = _connection.CreateCommand())
                {
                    cmdRemove.CommandType = CommandType.Text;
                    cmdRemove.CommandText = "DELETE FROM config_backup " +
                                              " WHERE config_backup_id=@config_backup_id";
                    cmdRemove.Parameters.Add("@config_backup_id", SqlDbType.Int).Value = model.config_backup_id;
                    if (cmdRemove.ExecuteNonQuery() > 0)
                    {
                        bExcluido = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return bExcluido;
        }

        /// <summary>
        /// Returns a single ConfigBackup, built from the first row of the unfiltered SELECT, or
        /// null when the table is empty. Columns 5–8 (dates and user ids) are skipped, so those
        /// fields keep their defaults.
        /// </summary>
        public POJOS.ConfigBackup ListaTodosRegistros()
        {

            POJOS.ConfigBackup modelRetorno = null;
            try
            {
                using (SqlCommand cmdLocalizaUsuario = _connection.CreateCommand())
                {
                    cmdLocalizaUsuario.CommandType = CommandType.Text;
                    cmdLocalizaUsuario.CommandText = sSqlPadrao;
                    using (SqlDataReader cmdLerDados = cmdLocalizaUsuario.ExecuteReader())
                    {
                        if (cmdLerDados.HasRows)
                        {
                            modelRetorno = new POJOS.ConfigBackup();
                            cmdLerDados.Read();
                            modelRetorno.config_backup_id = cmdLerDados.GetInt32(0);
                            // Columns 1 to 4 are read without null checks and must be non-null.
                            modelRetorno.backup_ao_sair_sistema = cmdLerDados.GetString(1);
                            modelRetorno.backup_minutos = cmdLerDados.GetInt32(2);
                            modelRetorno.backp_diario_hora = cmdLerDados.GetInt32(3);
                            modelRetorno.backp_diario_minutos = cmdLerDados.GetInt32(4);
                            // A null compression flag becomes "N" and a null path becomes "", so
                            // callers never see null in these two fields.
                            modelRetorno.compressao_dados = cmdLerDados.IsDBNull(9) ? "N" : cmdLerDados.GetString(9);
                            modelRetorno.caminho_servidor = cmdLerDados.IsDBNull(10) ? "" : cmdLerDados.GetString(10);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return modelRetorno;
        }

        /// <summary>
        /// Lazily maps all 11 columns: null dates stay null, null user ids become 0, and the
        /// compression flag and path get the same defaults as ListaTodosRegistros. The query runs
        /// on the first MoveNext, and cWHERE is appended verbatim and must bring its own WHERE.
        /// Passing "" or null selects every row.
        /// </summary>
        public IEnumerable<ConfigBackup> TodosRegistros(string cWHERE)
        {

            using (SqlCommand cmdTodos = _connection.CreateCommand())
            {
                cmdTodos.CommandType = System.Data.CommandType.Text;
                if (cWHERE == "")
                {
                    cmdTodos.CommandText = sSqlPadrao;
                }
                else
                {
                    cmdTodos.CommandText = sSqlPadrao + cWHERE;
                }

                using (SqlDataReader dr = cmdTodos.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        var registro = new ConfigBackup
                        {
                            config_backup_id = dr.GetInt32(0),
                            backup_ao_sair_sistema = dr.GetString(1),
                            backup_minutos= dr.GetInt32(2),
                            backp_diario_hora=dr.GetInt32(3),
                            backp_diario_minutos=dr.GetInt32(4),
                            data_cadastro= dr.IsDBNull(5) ? null : (DateTime?)dr.GetDateTime(5),
                            data_ultima_alteracao= dr.IsDBNull(6) ? null : (DateTime?)dr.GetDateTime(6),
                            usuario_cadastro_id = dr.IsDBNull(7) ? 0 : dr.GetInt32(7),
                            usuario_alteracao_id = dr.IsDBNull(8) ? 0 : dr.GetInt32(8),
                            compressao_dados = dr.IsDBNull(9) ? "N" : dr.GetString(9),
                            caminho_servidor= dr.IsDBNull(10) ? "" : dr.GetString(10),
                        };

                        yield return registro;
                    }
                }
            }
        }
    }
}
