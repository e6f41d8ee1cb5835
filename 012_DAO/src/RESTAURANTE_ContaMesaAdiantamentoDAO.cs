/*
 * Stores and reads advance payments recorded against a table account in conta_mesa_adiantamento,
 * each with an amount and a payment method whose name is joined from forma_pagamento. Every
 * command is created on the caller's SqlConnection, which must be open. Only InserirRegistro can
 * take part in a caller's SqlTransaction. Reads map the nine columns of sSqlPadrao by ordinal,
 * turning null audit dates into null and null user ids into 0. CalculaAdiantamento returns the
 * total of all advances for one account, or 0 when there are none.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using POJOS;

namespace DAO
{
    internal class RESTAURANTE_ContaMesaAdiantamentoDAO
    {
        private SqlConnection _connection;
        private string sSqlPadrao = @" SELECT  CA.conta_mesa_adiantamento_id ,  CA.conta_mesa_id ,  CA.forma_pagamento_id,  F.nome_forma_pagamento ,  CA.valor,  CA.data_cadastro,  CA.usuario_cadastro_id,  CA.data_ultima_alteracao,  CA.usuario_alteracao_id    FROM  conta_mesa_adiantamento  CA (NOLOCk)   INNER JOIN forma_pagamento F (NOLOCk)  ON (F.forma_pagamento_id = CA.forma_pagamento_id) ";

        public RESTAURANTE_ContaMesaAdiantamentoDAO(SqlConnection connection)
        {
            _connection = connection;
        }


        /// <summary>
        /// data_cadastro and the alteration columns are not sent, so their values are left to the
        /// database; the model receives its new conta_mesa_adiantamento_id and is returned.
        /// </summary>
        public ContaMesaAdiantamento InserirRegistro(ContaMesaAdiantamento model, SqlTransaction tran)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = @" INSERT INTO conta_mesa_adiantamento
                                            (conta_mesa_id ,
                                                        forma_pagamento_id ,
 
                                                        valor , 
 
                                                        usuario_cadastro_id
)
                                        VALUES
                                            (@conta_mesa_id ,
                                                        @forma_pagamento_id , 
 
                                                        @valor , 
 
                                                        @usuario_cadastro_id 
)
                                            SET @id = SCOPE_IDENTITY()";
                    cmd.Parameters.Add("@valor", SqlDbType.Decimal).Value = model.valor;
                    cmd.Parameters.Add("@conta_mesa_id", SqlDbType.Int).Value = model.conta_mesa_id;
                    cmd.Parameters.Add("@forma_pagamento_id", SqlDbType.Int).Value = model.forma_pagamento_id;
                    cmd.Parameters.Add("@usuario_cadastro_id", SqlDbType.Int).Value = model.usuario_cadastro_id;
                     cmd.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                     // ADO.NET throws if a command runs on a connection with a pending local
                     // transaction without carrying it, so callers inside a transaction must pass
                     // it; null runs the insert outside any transaction.
                     if (tran != null)
                     {
                         cmd.Transaction = tran;
                     }
                    cmd.ExecuteNonQuery();
                    // SCOPE_IDENTITY in the same batch gives the id of this insert, and
                    // Convert.ToInt32 turns its numeric value into an int.
                    model.conta_mesa_adiantamento_id = Convert.ToInt32(cmd.Parameters["@id"].Value);

                }

            }
            catch (Exception ex)
            {
                throw ex;
            }

            return model;



        }



        /// <summary>
        /// This command is not enlisted in any transaction, so it cannot run while the connection
        /// has a pending local transaction. Returns true only if a row was deleted.
        /// </summary>
        public bool ExcluirRegistro(ContaMesaAdiantamento model)
        {
            bool Retorno = false;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "DELETE FROM conta_mesa_adiantamento  WHERE conta_mesa_adiantamento_id=@conta_mesa_adiantamento_id";
                    cmd.Parameters.Add("@conta_mesa_adiantamento_id", SqlDbType.Int).Value = model.conta_mesa_adiantamento_id;
                    if (cmd.ExecuteNonQuery() > 0)
                    {
                        Retorno = true;
                    }


                }

            }
            catch (Exception ex)
            {

                throw ex;

            }
            return Retorno;
           
        }

        /// <summary>
        /// Looks up one advance by the id in Keys[0]; extra keys are ignored, an empty array
        /// throws, and a missing id returns null.
        /// </summary>
        public ContaMesaAdiantamento LocalizarRegistro(params object[] Keys)
        {
            ContaMesaAdiantamento ContaMesaAdiantamentoLocal = null;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = sSqlPadrao + " WHERE  CA.conta_mesa_adiantamento_id=@Id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];

                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            ContaMesaAdiantamentoLocal = new ContaMesaAdiantamento();
                            reader.Read();
                            // Columns 0 to 4 are read without DBNull checks, so they must be
                            // non-null.
                            ContaMesaAdiantamentoLocal.conta_mesa_adiantamento_id = reader.GetInt32(0);
                            ContaMesaAdiantamentoLocal.conta_mesa_id = reader.GetInt32(1);
                            ContaMesaAdiantamentoLocal.forma_pagamento_id = reader.GetInt32(2);
                            ContaMesaAdiantamentoLocal.nome_forma_pagamento= reader.GetString(3);
                            ContaMesaAdiantamentoLocal.valor = reader.GetDecimal(4);
                            // Columns 5 to 8 may be null: dates become null and user ids become 0,
                            // so 0 here means no user was recorded.
                            ContaMesaAdiantamentoLocal.data_cadastro = reader.IsDBNull(5) ? (DateTime?)null : reader.GetDateTime(5);
                            ContaMesaAdiantamentoLocal.usuario_cadastro_id = reader.IsDBNull(6) ? 0 : reader.GetInt32(6);
                            ContaMesaAdiantamentoLocal.data_ultima_alteracao = reader.IsDBNull(7) ? (DateTime?)null : reader.GetDateTime(7);
                            ContaMesaAdiantamentoLocal.usuario_alteracao_id = reader.IsDBNull(8) ? 0 : reader.GetInt32(8);

                            
                        }
                    }
                }
            }
            catch (Exception ex )
            {
                throw ex;
            }
            return ContaMesaAdiantamentoLocal;
        }

     

        /// <summary>
        /// Nothing runs until enumeration starts, and the reader holds the connection until
        /// enumeration finishes. cWHERE is appended as raw SQL after the join, so it must be empty
        /// or start with WHERE, e.g. "WHERE CA.conta_mesa_id = 7".
        /// </summary>
        public IEnumerable<ContaMesaAdiantamento> TodosRegistros(string cWHERE)
        {
            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                if (cWHERE == "")
                {
                    cmd.CommandText = sSqlPadrao;
                }
                else
                {
                    cmd.CommandText = sSqlPadrao + cWHERE;
                }
                
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new ContaMesaAdiantamento
                        {

                           conta_mesa_adiantamento_id = reader.GetInt32(0),
                            conta_mesa_id = reader.GetInt32(1),
                             forma_pagamento_id = reader.GetInt32(2),

                             nome_forma_pagamento = reader.GetString(3),
                             valor = reader.GetDecimal(4),
                             data_cadastro = reader.IsDBNull(5) ? (DateTime?)null : reader.GetDateTime(5),
                             usuario_cadastro_id = reader.IsDBNull(6) ? 0 : reader.GetInt32(6),
                             data_ultima_alteracao = reader.IsDBNull(7) ? (DateTime?)null : reader.GetDateTime(7),
                             usuario_alteracao_id = reader.IsDBNull(8) ? 0 : reader.GetInt32(8)
                        };
                    }
                }
            }
        }


        /// <summary>
        /// Totals valor over every advance of the given account by reading the single row the
        /// aggregate query returns.
        /// </summary>
        public decimal CalculaAdiantamento(int IdContaMesa)
        {
            decimal nValor;
            nValor = 0;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = " SELECT SUM(valor)   FROM conta_mesa_adiantamento WHERE conta_mesa_id =@Id" ;
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = IdContaMesa;

                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            reader.Read();
                            // SUM over no matching rows returns one row holding NULL, which
                            // becomes 0. Advances of 20.00 and 15.50 on the account give 35.50.
                            nValor = reader.IsDBNull(0) ? 0 : reader.GetDecimal(0);

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return nValor;
        }


       
    }
}
