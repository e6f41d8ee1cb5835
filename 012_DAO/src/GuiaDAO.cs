/*
 * Implements IDao<Guia> over the guia table through a caller-supplied SqlConnection. Insert
 * returns the identity through an output parameter, update and delete work by guia_id, and lookups
 * share the column list in sSqlPadrao. Insert and update pass the method name and error message to
 * MsgErroException.GeraMsgException before rethrowing; delete and lookup rethrow without that
 * call. Read paths copy only the first four selected columns into the object.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;

using POJOS;

namespace DAO
{
    /// <summary>
    /// Dispose is empty, so wrapping a GuiaDAO in a using block leaves the connection as it was;
    /// the class never opens or closes it.
    /// </summary>
    public class GuiaDAO : IDao<Guia>, IDisposable
    {
        private SqlConnection _connection;


        string sSqlPadrao = "SELECT guia_id ,  nome, telefone , comissao ,   data_cadastro,    data_ultima_alteracao, usuario_cadastro_id, usuario_alteracao_id" +
                                  "       FROM guia (NOLOCK)";

        public GuiaDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Inserts nome, telefone, comissao and usuario_cadastro_id. data_cadastro and the
        /// alteration columns are not listed, so they get the table's default or NULL. The identity
        /// from SCOPE_IDENTITY() goes into model.guia_id, and the same object is returned; no
        /// transaction parameter is offered.
        /// </summary>
        public Guia InserirRegistro(Guia model)
        {

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = "INSERT INTO guia(" +
                                   " nome, telefone , comissao ,  usuario_cadastro_id) " +
                                   " VALUES(" +
                                   " @nome, @telefone , @comissao  , @usuario_cadastro_id ); " +
                                   " SET @id = SCOPE_IDENTITY()";

                    command.Parameters.Add("@nome", System.Data.SqlDbType.NVarChar).Value = model.nome;
                    command.Parameters.Add("@telefone", System.Data.SqlDbType.NVarChar).Value = model.telefone;
                    command.Parameters.Add("@comissao", System.Data.SqlDbType.Decimal).Value = model.comissao;
                    command.Parameters.Add("@usuario_cadastro_id", System.Data.SqlDbType.Int).Value = model.usuario_cadastro_id;

                    command.Parameters.AddWithValue("@id", 0).Direction = System.Data.ParameterDirection.Output;

                    command.ExecuteNonQuery();

                    model.guia_id = Convert.ToInt32(command.Parameters["@id"].Value);

                }

            }
            catch (Exception ex)
            {
                // Hands GeraMsgException a text naming the method and the exception message, then
                // rethrows, so the caller still receives the failure.
                MsgErroException.GeraMsgException("Metodo : GuiaDAO.InserirRegistro" +
                                                    "\n Erro :" + ex.Message);
                throw ex;
            }

            return model;
        }

        /// <summary>
        /// Updates by guia_id. data_ultima_alteracao is taken from the model, not the server clock,
        /// so the stored timestamp and usuario_alteracao_id are whatever the caller put on the
        /// model. A guia_id that does not exist changes nothing and raises no error.
        /// </summary>
        public void AtualizarRegistro(Guia model)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = " UPDATE guia" +
                                          "      SET nome = @nome," +
                                          "           telefone = @telefone ," +
                                          "           comissao = @comissao ," +
                                          "          data_ultima_alteracao=@data_ultima_alteracao," +
                                          "          usuario_alteracao_id=@usuario_alteracao_id " +
                                          "    WHERE guia_id = @guia_id";

                    command.Parameters.Add("@nome", System.Data.SqlDbType.NVarChar).Value = model.nome;
                    command.Parameters.Add("@telefone", System.Data.SqlDbType.NVarChar).Value = model.telefone;
                    command.Parameters.Add("@comissao", System.Data.SqlDbType.Decimal).Value = model.comissao;
                    command.Parameters.Add("@data_ultima_alteracao", System.Data.SqlDbType.DateTime).Value = model.data_ultima_alteracao;
                    command.Parameters.Add("@usuario_alteracao_id", System.Data.SqlDbType.Int).Value = model.usuario_alteracao_id;
                    command.Parameters.Add("@guia_id", System.Data.SqlDbType.Int).Value = model.guia_id;


                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : GuiaDAO.AtualizarRegistro" +
                                                    "\n Erro :" + ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Nothing to release: each command is disposed inside its own method, and the connection
        /// is left to the code that supplied it.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Deletes one guia by id; returns true if a row was removed and false if no row had that
        /// id.
        /// </summary>
        public bool ExcluirRegistro(Guia model)
        {
            bool retorno = false;

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = "DELETE FROM guia " +
                                          " WHERE guia_id=@Id";

                    command.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = model.guia_id;

                    if (command.ExecuteNonQuery() > 0)
                    {
                        retorno = true;
                    }
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }

            return retorno;
        }

        /// <summary>
        /// Keys[0] is the guia_id. Returns null when nothing matches; otherwise only guia_id, nome,
        /// telefone and comissao are set, and the cadastro and alteration fields keep their default
        /// values. GetString and GetDecimal throw if any of those four columns is NULL.
        /// </summary>
        public Guia LocalizarRegistro(params object[] Keys)
        {
            Guia registro = null;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;

                    command.CommandText = sSqlPadrao + " WHERE guia_id=@Id";

                    command.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = Keys[0];

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            registro = new Guia();
                            reader.Read();
                            registro.guia_id = reader.GetInt32(0);
                            registro.nome = reader.GetString(1);
                            registro.telefone = reader.GetString(2);
                            registro.comissao = reader.GetDecimal(3);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }

            return registro;
        }



        public IEnumerable<Guia> TodosRegistros(string cWHERE)
        {

            using (SqlCommand command = _connection.CreateCommand())
            {

                command.CommandType = System.Data.CommandType.Text;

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
                        yield return new Guia()
                        {
                            guia_id = reader.GetInt32(0),
                            nome = reader.GetString(1),
                            telefone = reader.GetString(2),
                            comissao = reader.GetDecimal(3)
                        };
                    }

                }

            }
        }




    }
}
