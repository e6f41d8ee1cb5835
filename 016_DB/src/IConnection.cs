using System;
using Npgsql;

namespace DB
{
    /// <summary>
    /// Contract shaped around Npgsql: every connection-returning member yields an NpgsqlConnection,
    /// and Dispose comes from IDisposable.
    /// </summary>
    public interface IConnection : IDisposable
    {
         /// <summary>
         /// Implementations return an open connection, opening it if needed.
         /// </summary>
         NpgsqlConnection Open();

        /// <summary>
        /// Contrato para implementação do método IniciarTransacao
        /// </summary>
        NpgsqlConnection IniciarTransacao();

        /// <summary>
        /// Contrato para implementação do método CancelarTransacao
        /// </summary>
        void CancelarTransacao();

        /// <summary>
        /// Contrato para implementação do método ComitarTransacao
        /// </summary>
        void ComitarTransacao();

        /// <summary>
        /// Contrato para implementação do método Get
        /// </summary>
        NpgsqlConnection Get();

        /// <summary>
        /// Closes the connection but leaves the object usable for another Open.
        /// </summary>
        void Close();
    }
}
