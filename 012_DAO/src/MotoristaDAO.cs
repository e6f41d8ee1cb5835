/*
 * Handles motorista rows on a caller-owned, already open SqlConnection. It can insert a row and
 * return its new id, fully update a row by motorista_id, delete one by id, and look rows up by id
 * or by a raw WHERE fragment. The readers share sSqlPadrao and map columns 0–3 by position into
 * Motorista objects. No method here takes a transaction, so each fails if one is pending on the
 * connection. Insert and update report errors through MsgErroException before rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using System.Windows.Forms;
using POJOS;

namespace DAO
{
    /// <summary>
    /// Dispose and ListaTodosRegistros both throw NotSupportedException. A using block around an
    /// instance therefore throws when it ends, and the connection is left to the caller.
    /// </summary>
    public class MotoristaDAO : IDao<Motorista>, IDisposable
    {


        private SqlConnection _connection;
        /// <summary>
        /// Ordinal order the readers depend on: 0 motorista_id, 1 nome_motorista, 2 cpf, 3
        /// telefone. The dates and user ids are selected but not mapped. The string ends with a
        /// space so a WHERE fragment can follow.
        /// </summary>
        private string sSqlPadrao = "SELECT motorista_id " +
            "         ,nome_motorista  " +
            "        ,cpf " +
            "         ,telefone  " +
            "        ,data_cadastro  " +
            "        ,data_ultima_alteracao " +
            "         ,usuario_cadastro_id " +
            "        ,usuario_alteracao_id     FROM motorista (NOLOCK) ";


        public MotoristaDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        public Motorista InserirRegistro(Motorista model)
        {
            try
            {
                using (SqlCommand Command = _connection.CreateCommand())
                {
                    Command.CommandType = CommandType.Text;
                    // The INSERT and the SET run as one batch, so SCOPE_IDENTITY() sees the
                    // identity produced by this INSERT. @id carries it back as an int into
                    // model.motorista_id.
                    Command.CommandText = "INSERT INTO motorista(nome_motorista,cpf, telefone , usuario_cadastro_id )  " +
                        "VALUES(@nome_motorista, @cpf, @telefone, @usuario_cadastro_id); SET @id = SCOPE_IDENTITY()";
                    Command.Parameters.Add("@nome_motorista", SqlDbType.NVarChar).Value = model.nome_motorista;  
                    Command.Parameters.Add("@cpf", SqlDbType.NVarChar).Value = model.cpf;
                    Command.Parameters.Add("@telefone", SqlDbType.NVarChar).Value = model.telefone;
                    
                    Command.Parameters.Add("@usuario_cadastro_id", SqlDbType.Int).Value = model.usuario_cadastro_id;
                    Command.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                    Command.ExecuteNonQuery();
                    model.motorista_id = Convert.ToInt32(Command.Parameters["@id"].Value);

                }
                return model;
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : MotoristaDAO.InsereRegistro\n Erro :" + ex.Message);
                throw (ex);
            }
        }

        /// <summary>
        /// Overwrites nome_motorista, cpf, telefone and both audit fields of the row with
        /// model.motorista_id. data_ultima_alteracao comes from the model, not from the server
        /// clock, and an unmatched id changes nothing without error.
        /// </summary>
        public void AtualizarRegistro(Motorista model)
        {
            try
            {
                using (SqlCommand Command = _connection.CreateCommand())
                {
                    Command.CommandType = CommandType.Text;
                    Command.CommandText = " UPDATE motorista  " +
                          "    SET nome_motorista = @nome_motorista, " +
                          "          cpf = @cpf, " +
                          "          telefone = @telefone, " +
                          "          data_ultima_alteracao=@data_ultima_alteracao, " +
                         "         usuario_alteracao_id=@usuario_alteracao_id " +
                          " WHERE motorista_id = @motorista_id";

                    Command.Parameters.Add("@nome_motorista", SqlDbType.NVarChar).Value = model.nome_motorista;
                    Command.Parameters.Add("@cpf", SqlDbType.NVarChar).Value = model.cpf;
                    Command.Parameters.Add("@telefone", SqlDbType.NVarChar).Value = model.telefone;
                    Command.Parameters.Add("@data_ultima_alteracao", SqlDbType.DateTime).Value = model.data_ultima_alteracao;
                    Command.Parameters.Add("@usuario_alteracao_id", SqlDbType.Int).Value = model.usuario_alteracao_id;
                    Command.Parameters.Add("@motorista_id", SqlDbType.Int).Value = model.motorista_id;
                    Command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : MotoristaDAO.AtualizarRegistro\n Erro :" + ex.Message);
                throw (ex);
            }
        }

        /// <summary>
        /// Throws NotSupportedException on every call.
        /// </summary>
        public void Dispose()
        {
            throw new NotSupportedException();
        }
        /// <summary>
        /// Returns true when the row with model.motorista_id was deleted, and false when no row
        /// matched.
        /// </summary>
        public bool ExcluirRegistro(Motorista model)
        {
            bool ret = false;
            try
            {
                using (SqlCommand Command = _connection.CreateCommand())
                {
                    Command.CommandType = CommandType.Text;
                    Command.CommandText = "DELETE FROM motorista WHERE motorista_id=@Id";
                    Command.Parameters.Add("@Id", SqlDbType.Int).Value = model.motorista_id;

                    if (Command.ExecuteNonQuery() > 0)
                    {
                        ret = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }
            return ret;
        }

        public List<Motorista> ListaTodosRegistros(Motorista model)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Keys[0] is the motorista_id, and the method returns null when it is absent. Columns 0–3
        /// are read with no null checks, so a NULL cpf or telefone makes GetString throw
        /// SqlNullValueException. Only these four properties are filled.
        /// </summary>
        public Motorista LocalizarRegistro(params object[] Keys)
        {
            Motorista _object = null;
            try
            {
                using (SqlCommand Command = _connection.CreateCommand())
                {
                    Command.CommandType = CommandType.Text;
                    Command.CommandText = sSqlPadrao + " WHERE motorista_id=@Id";
                    Command.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];

                    using (SqlDataReader reader = Command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            _object = new Motorista();

                            reader.Read();

                            _object.motorista_id = reader.GetInt32(0);
                            _object.nome_motorista = reader.GetString(1);
                            _object.cpf = reader.GetString(2);
                            _object.telefone = reader.GetString(3);



                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }
            return _object;
        }

        /// <summary>
        /// Lazy: the query runs on the first enumeration, and the reader stays open on the
        /// connection until the loop finishes or the enumerator is disposed. cWHERE is appended
        /// verbatim, so " WHERE motorista_id &gt; 10" runs sSqlPadrao followed by that filter. null
        /// behaves like "".
        /// </summary>
        public IEnumerable<Motorista> TodosRegistros(string cWHERE)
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
                using (SqlDataReader reader = Command.ExecuteReader())
                {

                    while (reader.Read())
                    {
                        yield return new Motorista
                        {
                            motorista_id = reader.GetInt32(0),
                            nome_motorista = reader.GetString(1),
                            cpf = reader.GetString(2),
                            telefone = reader.GetString(3),
                        };
                    }
                }
            }
        }
    }
}
