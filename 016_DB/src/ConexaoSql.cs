/*
 * Wraps one SQL Server connection and the current transaction of each instance. The constructor
 * picks a named configured connection string from the static SetarConexao mode ("1", "TESTAR",
 * "3", or any other value). In mode "1" it also parses that string into static server name,
 * database name and query timeout values. Open and Get open the connection lazily and rethrow
 * failures with a message chosen by mode. IniciarTransacao must run before ComitarTransacao or
 * CancelarTransacao, which act on the transaction it stores.
 */
using System;
using System.Data;
using System.Xml.Xsl;
using System.Data.SqlClient;
using System.Configuration;
using POJOS;

namespace DB
{
    public class ConexaoSql
    {
        /// <summary>
        /// Static and shared by every instance, and read only in the constructor and in Open's
        /// error handling, so set it before creating a ConexaoSql.
        /// </summary>
        public static string SetarConexao { get; set; }

        public static string NomeServidor { get; set; }
        public static string NomeBancoDados { get; set; }

        public static bool DesativarAutoIncrementoPM { get; set; }

        private SqlConnection _connection;
        /// <summary>
        /// Assigned only by IniciarTransacao, so commit or rollback before that call throws.
        /// </summary>
        private SqlTransaction _transacao;

        string sConexao = "";

        public ConexaoSql()
        {
            if (SetarConexao == "1")
            {
                sConexao = ConfigurationManager.ConnectionStrings["a"].ConnectionString;

                RetornaNomeServidor(sConexao);

            }
            else if (SetarConexao == "TESTAR")
            {
                string a;
                a = ConfigurationManager.ConnectionStrings["a"].ConnectionString;
                // Shortens the timeout only if the configured string contains exactly "Connect
                // Timeout=15"; otherwise the string is used unchanged.
                sConexao = a.Replace("Connect Timeout=15", "Connect Timeout=5");
            }
            else if (SetarConexao == "3")
            {
                sConexao = ConfigurationManager.ConnectionStrings["c"].ConnectionString;
            }
            else
            {
                sConexao = ConfigurationManager.ConnectionStrings["b"].ConnectionString;
            }


            _connection = new SqlConnection(sConexao);
        }

        /// <summary>
        /// Reads parts by position. For "Data Source=SRV\EXPRESS;Initial Catalog=Loja;a;b;c;Connect
        /// Timeout=15" it sets NomeServidor to SRV, NomeBancoDados to Loja and timeout_consulta to
        /// 15. Fewer than six parts or a non-numeric timeout throws out of the constructor.
        /// </summary>
        private void RetornaNomeServidor(string conexao_string)
        {
            try
            {
                string[] lista = conexao_string.Split(';'); //separa componentes pelo símbolo ";" e guarda em lista de strings

                if (lista != null && lista.Length != 0)
                {
                    NomeServidor = lista[0].Replace("Data Source=", "").Replace("\\EXPRESS", "");
                    NomeBancoDados = lista[1].Replace("Initial Catalog=", "");
                    ConfiguracaoSistema.timeout_consulta = Convert.ToInt32(lista[5].Replace("Connect Timeout=", ""));
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Abre a conexao solicitada.
        /// </summary>
        public SqlConnection Open()
        {
            try
            {
                // Only a Closed connection is opened, so repeated calls reuse the open one.
                if (_connection.State == ConnectionState.Closed)
                {
                    _connection.Open();
                }
            }
            catch (Exception ex)
            {
                if (SetarConexao == "1")
                {
                    throw new Exception("Ocorreu um erro na tentativa de conexão com o Servidor.\nVerifique se o Servidor e este terminal estão na mesma rede.\n" + ex.Message);
                }
                else if (SetarConexao == "3")
                {
                    throw new Exception("Ocorreu um erro na tentativa de conexão com o Banco_xml.\nVerifique se o Servidor e este terminal estão na mesma rede.\n" + ex.Message);
                }
                else
                {
                    throw new Exception("Ocorreu um erro na tentativa de conexão com o Banco Local.\n" + ex.Message);
                }
            }

            return _connection;
        }
        public SqlConnection Get()
        {
            return Open();
        }

        public void Close()
        {
            try
            {
                if (_connection.State == ConnectionState.Open)
                {
                    _connection.Close();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        public SqlTransaction IniciarTransacao()
        {
            try
            {
                Open();
                // BeginTransaction needs the connection that Open has just ensured is open; the
                // new transaction overwrites any one stored before.
                _transacao = _connection.BeginTransaction();
            }
            catch (Exception ex)
            {

                throw ex;
            }

            return _transacao;
        }

        public void CancelarTransacao()
        {
            try
            {
                _transacao.Rollback();
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        public void ComitarTransacao()
        {
            try
            {
                _transacao.Commit();
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
    }
}
