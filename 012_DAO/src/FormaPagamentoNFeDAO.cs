/*
 * Maps rows of the forma_pagamento_nfe table to FormaPagamentoNFe objects and back, using a
 * SqlConnection that the caller supplies. Each method builds its own SqlCommand on that shared
 * connection, so the connection must already be open before any call. Dispose leaves the
 * connection untouched. The key is text: the id is written and looked up as NVarChar and comes
 * from the caller rather than being generated by the database. Reads share the column list in
 * sSqlPadrao, and its column order fixes the reader indexes 0 and 1 used below.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using DB;
using POJOS;

namespace DAO
{
    public class FormaPagamentoNFeDAO : IDao<FormaPagamentoNFe>, IDisposable
    {


        private SqlConnection _connection;
        /// <summary>
        /// Base SELECT that ends after the table hint with a trailing space, so callers append a
        /// clause such as " WHERE ..." directly. The NOLOCK hint lets reads see uncommitted rows.
        /// </summary>
        string sSqlPadrao = " SELECT forma_pagamento_nfe_id ,   nome_forma_pagamento_nfe     FROM forma_pagamento_nfe (NOLOCK) ";
        public FormaPagamentoNFeDAO(SqlConnection connection)
        {
            _connection = connection;
        }
        /// <summary>
        /// Inserts one row with both values taken from the model. The id is passed in rather than
        /// generated, so the same model is returned unchanged. Any failure is passed to
        /// MsgErroException.GeraMsgException and then thrown again.
        /// </summary>
        public FormaPagamentoNFe InserirRegistro(FormaPagamentoNFe model)
        {
            try
            {
                using (var sqlCommand = _connection.CreateCommand())
                {
                    sqlCommand.CommandType = System.Data.CommandType.Text;
                    sqlCommand.CommandText = "INSERT INTO forma_pagamento_nfe(forma_pagamento_nfe_id , nome_forma_pagamento_nfe )  VALUES(@forma_pagamento_id , @nome_forma_pagamento)";
                    sqlCommand.Parameters.Add("@forma_pagamento_id", SqlDbType.NVarChar).Value = model.forma_pagamento_id;
                    sqlCommand.Parameters.Add("@nome_forma_pagamento", SqlDbType.NVarChar).Value = model.nome_forma_pagamento;
                    sqlCommand.ExecuteNonQuery();
                }
            }
            catch (Exception erro)
            {
                MsgErroException.GeraMsgException("Metodo : CfopDAO.InsereRegistro\n Erro :" + erro.Message);
                throw erro;
            }
            return model;
        }

        /// <summary>
        /// Updates only the name. The row is found by forma_pagamento_id, so an id with no matching
        /// row changes nothing and raises no error.
        /// </summary>
        public void AtualizarRegistro(FormaPagamentoNFe model)
        {
            try
            {
                using (var sqlCommand = _connection.CreateCommand())
                {
                    sqlCommand.CommandType = System.Data.CommandType.Text;
                    sqlCommand.CommandText = " UPDATE forma_pagamento_nfe"
                    +    " SET "
                    +    "     nome_forma_pagamento_nfe = @nome_forma_pagamento"
                    +    " WHERE forma_pagamento_nfe_id = @forma_pagamento_id";

                    sqlCommand.Parameters.Add("@nome_forma_pagamento", SqlDbType.NVarChar).Value = model.nome_forma_pagamento;
                    sqlCommand.Parameters.Add("@forma_pagamento_id", SqlDbType.NVarChar).Value = model.forma_pagamento_id;
                    sqlCommand.ExecuteNonQuery();
                }
            }
            catch (Exception erro)
            {
                MsgErroException.GeraMsgException("Metodo : CfopDAO.AtualizarRegistro\n Erro :" + erro.Message);
                throw erro;
            }
        }

        /// <summary>
        /// Nothing to release here: the connection belongs to whoever passed it in.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Returns true when at least one row was deleted and false when no row had the model's id.
        /// </summary>
        public bool ExcluirRegistro(FormaPagamentoNFe model)
        {
            bool retorno = false;
            try
            {
                using (var sqlCommand = _connection.CreateCommand())
                {
                    sqlCommand.CommandType = System.Data.CommandType.Text;
                    sqlCommand.CommandText = "DELETE FROM forma_pagamento_nfe WHERE forma_pagamento_nfe_id=@forma_pagamento_id";
                    sqlCommand.Parameters.Add("@forma_pagamento_id", SqlDbType.NVarChar).Value = model.forma_pagamento_id;
                    if (sqlCommand.ExecuteNonQuery() > 0)
                    {
                        retorno = true;
                    }
                }
            }
            catch (Exception erro)
            {
                throw erro;
            }
            return retorno;
        }

        /// <summary>
        /// Looks up by Keys[0] only, so an empty Keys array throws. Returns null when no row
        /// matches; when several rows match, only the first one read is mapped.
        /// </summary>
        public FormaPagamentoNFe LocalizarRegistro(params object[] Keys)
        {
            FormaPagamentoNFe retorno = null;
            try
            {
                using (var sqlCommand = _connection.CreateCommand())
                {
                    sqlCommand.CommandType = System.Data.CommandType.Text;
                    sqlCommand.CommandText = this.sSqlPadrao + " WHERE forma_pagamento_nfe_id=@forma_pagamento_id";

                    sqlCommand.Parameters.Add("@forma_pagamento_id", SqlDbType.NVarChar).Value = Keys[0];

                    using (SqlDataReader reader = sqlCommand.ExecuteReader())
                    {
                        if (reader.HasRows == true)
                        {
                            retorno = new FormaPagamentoNFe();
                            reader.Read();//pega os registros do banco
                            // GetString throws on a NULL column, so both columns are expected to
                            // hold values.
                            retorno.forma_pagamento_id =(string) reader.GetString(0);
                            retorno.nome_forma_pagamento = (string) reader.GetString(1);
                        }
                    }
                }
            }
            catch (Exception erro)
            {
                throw erro;
            }
            return retorno;
        }

        /// <summary>
        /// Yields one object per row, lazily: the query runs on first enumeration and the reader
        /// stays open until enumeration ends, so no other command should run on this connection
        /// meanwhile. cWHERE is appended verbatim after the base SELECT; an empty string or null
        /// returns the whole table.
        /// </summary>
        public IEnumerable<FormaPagamentoNFe> TodosRegistros(string cWHERE)
        {
            using (var sqlCommand = _connection.CreateCommand())
            {
                sqlCommand.CommandType = System.Data.CommandType.Text;
                if (cWHERE == "")
                {
                    sqlCommand.CommandText = this.sSqlPadrao;
                }
                else
                {
                    sqlCommand.CommandText = this.sSqlPadrao + cWHERE;
                }
                using (SqlDataReader reader = sqlCommand.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new FormaPagamentoNFe
                        {
                            forma_pagamento_id = (string) reader.GetString(0),
                            nome_forma_pagamento = (string) reader.GetString(1),
                        };
                    }
                }
            }
        }
    }
}
