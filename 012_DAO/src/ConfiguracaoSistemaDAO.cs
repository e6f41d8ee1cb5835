using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace DAO
{
    public class ConfiguracaoSistemaDAO
    {
        /// <summary>
        /// Borrowed connection, set once in the constructor and shared by every command.
        /// </summary>
        SqlConnection _connection;

        /// <summary>
        /// The trailing space lets callers append a WHERE clause directly.
        /// </summary>
        String sSqlPadrao = @"SELECT parametro , 
       valorparametro , 
        empresa_id 
    FROM config (NOLOCK) ";

        public ConfiguracaoSistemaDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Adds one setting and returns the same model unchanged, because no generated key is read
        /// back here.
        /// </summary>
        public POJOS.ConfiguracaoSistema InserirRegistro(POJOS.ConfiguracaoSistema model, SqlTransaction tran)
        {
            try {
                using ( SqlCommand cmd = _connection.CreateCommand() ) {
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.CommandText = "INSERT INTO config(valorparametro,parametro,empresa_id ) " +
                                           " VALUES(@valorparametro,@parametro,@empresa_id);";
                    cmd.Parameters.Add("@valorparametro", System.Data.SqlDbType.NVarChar).Value = model.ValorParametro;
                    cmd.Parameters.Add("@parametro", System.Data.SqlDbType.NVarChar).Value = model.Parametro;
                    cmd.Parameters.Add("@empresa_id", System.Data.SqlDbType.Int).Value = model.IdEmpresa;

                    // With a null tran the insert runs outside any transaction. When the
                    // connection already has an open SqlTransaction, SqlClient requires that
                    // transaction to be assigned here, or ExecuteNonQuery throws.
                    if ( tran != null ) cmd.Transaction = tran;

                    cmd.ExecuteNonQuery();
                }
            }catch(Exception ex){throw ex;}

            return model;
        }       

        public void AtualizarRegistro(POJOS.ConfiguracaoSistema model)
        {
            try
            {
                using ( SqlCommand cmd = _connection.CreateCommand() )
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    // Rewrites only the value of an existing setting. When no row matches both
                    // parametro and empresa_id, nothing is inserted, so a missing setting has to
                    // be created with InserirRegistro.
                    cmd.CommandText = @" UPDATE config 
                                     SET valorparametro = @valorparametro 
                                   WHERE parametro = @parametro and empresa_id = @empresa_id";
                    cmd.Parameters.Add("@valorparametro", System.Data.SqlDbType.NVarChar).Value = model.ValorParametro;
                    cmd.Parameters.Add("@parametro", System.Data.SqlDbType.NVarChar).Value = model.Parametro;
                    cmd.Parameters.Add("@empresa_id", System.Data.SqlDbType.Int).Value = model.IdEmpresa;

                    cmd.ExecuteNonQuery();
                }
            }catch(Exception ex){throw ex;}
        }

        /// <summary>
        /// Deletes every row of config for all companies in one statement. Any exception is caught
        /// and turned into a false return, so the caller learns only that it failed, not why.
        /// </summary>
        public bool limpa_localDb()
        {
            string query = "DELETE FROM CONFIG";
            try {
                using ( SqlCommand cmd = _connection.CreateCommand() ) {
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();
                }
            }catch(Exception){
              return false;
            }
            return true;
        }

        /// <summary>
        /// Lazy: the query runs when enumeration begins, so the connection must still be open then,
        /// and the reader holds it until enumeration ends.
        /// </summary>
        public IEnumerable<POJOS.ConfiguracaoSistema> TodosRegistros(int IdEmpresa)
        {
            using ( SqlCommand command = _connection.CreateCommand() ) {
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = sSqlPadrao + "  WHERE empresa_id = @empresa_id";
                command.Parameters.Add("@empresa_id", System.Data.SqlDbType.Int).Value = IdEmpresa;

                using ( var reader = command.ExecuteReader() ) {
                    while ( reader.Read() ) {
                        // GetString requires parametro and valorparametro to be non-NULL; a NULL
                        // in either throws during enumeration.
                        yield return new POJOS.ConfiguracaoSistema() {
                         Parametro = reader.GetString(0), ValorParametro = reader.GetString(1), IdEmpresa = reader.GetInt32(2)
                        };
                    }
                }
            }
        }

        public IEnumerable<POJOS.ConfiguracaoSistema> Concentrador(int IdEmpresa)
        {
            using ( SqlCommand command = _connection.CreateCommand() ) {
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = sSqlPadrao + "  WHERE empresa_id = @empresa_id";
                command.Parameters.Add("@empresa_id", System.Data.SqlDbType.Int).Value = IdEmpresa;

                using ( var reader = command.ExecuteReader() ) {
                    while ( reader.Read() ) {
                        yield return new POJOS.ConfiguracaoSistema() {
                            Parametro = reader.GetString(0), ValorParametro = reader.GetString(1)
                        };
                    }
                }
            }
        }

        /// <summary>
        /// Same effect as AtualizarRegistro. In addition, on failure it passes the method name and
        /// message to GeraMsgException before rethrowing.
        /// </summary>
        public void Atualizar(POJOS.ConfiguracaoSistema model)
        {
            try {
                using ( SqlCommand cmd = _connection.CreateCommand() ) {
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.CommandText = @" UPDATE config 
                                     SET ValorParametro = @ValorParametro 
                                   WHERE Parametro = @Parametro AND empresa_id = @empresa_id";
                    cmd.Parameters.Add("@ValorParametro", System.Data.SqlDbType.NVarChar).Value = model.ValorParametro;
                    cmd.Parameters.Add("@Parametro", System.Data.SqlDbType.NVarChar).Value = model.Parametro;
                    cmd.Parameters.Add("@empresa_id", System.Data.SqlDbType.NVarChar).Value = model.IdEmpresa;
                    cmd.ExecuteNonQuery();
                }
            }catch(Exception ex){
              MsgErroException.GeraMsgException("Metodo : ConfiguracaoSistemaDAO.AtualizarRegistro\n Erro :" + ex.Message);
              throw ex;
            }
        }

        /// <summary>
        /// Returns null when the pair has no row; otherwise the first row read is mapped into a new
        /// object.
        /// </summary>
        public POJOS.ConfiguracaoSistema LocalizarRegistro(string NomeParametro, int idEmpresa)  {
            POJOS.ConfiguracaoSistema config = null;
            try {
                using ( SqlCommand cmd = _connection.CreateCommand() ) {
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.CommandText = sSqlPadrao + " WHERE parametro = @parametro and empresa_id = @idEmpresa ";
                    cmd.Parameters.Add("@parametro", System.Data.SqlDbType.NVarChar).Value = NomeParametro;
                    cmd.Parameters.Add("@idEmpresa", System.Data.SqlDbType.Int).Value = idEmpresa;

                    using ( SqlDataReader dr = cmd.ExecuteReader() ) {
                        if ( dr.HasRows ) {
                            config = new POJOS.ConfiguracaoSistema();
                            dr.Read();
                            config.Parametro = dr.GetString(0);
                            config.ValorParametro = dr.GetString(1);
                            config.IdEmpresa = dr.GetInt32(2);
                        }
                    }
                }
            } catch ( Exception erro )  {
                throw erro;
            }
            return config;
        }

        /// <summary>
        /// Finds the company's usuarioemail setting whose value contains the fixed text in the LIKE
        /// pattern. The wildcards on both sides match that text anywhere in the value.
        /// </summary>
        public POJOS.ConfiguracaoSistema LocalizarRegistroEmailDiamante(int idEmpresa) {
            POJOS.ConfiguracaoSistema config = null;
            string sql = "SELECT valorparametro from config (nolock) ";
            try {
                using ( SqlCommand cmd = _connection.CreateCommand() ) {
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.CommandText = sql+" WHERE parametro = 'usuarioemail' and valorparametro like '%diamantenfce%' and empresa_id = @idEmpresa ";
                    cmd.Parameters.Add("@idEmpresa", System.Data.SqlDbType.Int).Value = idEmpresa;
                    using ( SqlDataReader dr = cmd.ExecuteReader() ) {
                        // Returns null when no row qualifies. Only the value column is selected,
                        // so Parametro and IdEmpresa stay unset on the returned object.
                        if ( dr.HasRows ) {
                            config = new POJOS.ConfiguracaoSistema();
                            dr.Read();
                            config.ValorParametro = dr.GetString(0);
                        }
                    }
                }
            } catch ( Exception erro )  {
                throw erro;
            }
            return config;
        }
    }
}
