using System;
using System.Data;
using System.Configuration;
using Npgsql;

namespace DB
{
    /// <summary>
    /// Wraps one Npgsql connection and its current transaction for the IConnection contract.
    /// </summary>
    public class ConnectionPostGres : IConnection
    {
        /// <summary>
        /// Static field shared by all instances and overwritten by every constructor call and every
        /// GetConectionString call.
        /// </summary>
        static string sConn = "";
        private NpgsqlConnection _connection;
        private NpgsqlTransaction transacao;
        public ConnectionPostGres()
        {
            sConn = ConfigurationManager.ConnectionStrings["PostgresConnectionString"].ToString();

            _connection = new NpgsqlConnection(sConn);
        }
        ///<summary>
        ///Retornar conectionSting do  Postgres
        ///</summary>
        public static string GetConectionString()
        {
            sConn = ConfigurationManager.ConnectionStrings["PostgresConnectionString"].ToString();

            return sConn;
        }

        ///<summary>
        ///Abre a conexao solicitada.
        ///</summary>
        public NpgsqlConnection Open()
        {
            try
            {
                if (_connection.State == ConnectionState.Closed)
                {
                    _connection.Open();
                }

            }

            catch (Exception)
            {
                // The original error text is not included in this message, so only the generic
                // network hint reaches the user.
                throw new Exception("Ocorreu um erro na tentativa de conexão com o Servidor.\nVerifique se o Servidor e este terminal estão na mesma rede.");
            }
            return _connection;

        }

        /// <summary>
        /// retorna a conexão solicitada
        /// </summary>
        public NpgsqlConnection Get()
        {
            return Open();
        }

        /// <summary>
        /// Chama o método que retorna a conexão já aberta 
        /// e já segurada para tranasação
        /// </summary>
        public NpgsqlConnection IniciarTransacao()
        {
            try
            {
                Open();
                transacao = _connection.BeginTransaction();
            }
            catch (Exception ex)
            {

                throw ex;

            }

            return _connection;
        }

        ///<summary>
        ///Cancela a transação que estiver sendo executada
        ///Obs: As Alterações são desfeitas
        ///</summary>
        public void CancelarTransacao()
        {
            try
            {
                // Requires a prior IniciarTransacao call; otherwise transacao is null.
                transacao.Rollback();
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        ///<summary>
        ///Confirma as  Alterações do banco até o momento do ultimo Commit
        ///</summary>
        public void ComitarTransacao()
        {
            try
            {
                transacao.Commit();
            }
            catch (Exception ex)
            {

                throw ex;

            }
        }


        ///<summary>
        ///Fecha a conexao com o banco de postgres
        ///</summary>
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

        /// <summary>
        /// Closes the connection if it is open, then suppresses finalization.
        /// </summary>
        public void Dispose()
        {
            try
            {
                Close();
                GC.SuppressFinalize(this);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
