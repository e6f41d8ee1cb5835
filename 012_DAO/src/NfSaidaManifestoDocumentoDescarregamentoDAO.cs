using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using POJOS;

namespace DAO
{
    public class NfSaidaManifestoDocumentoDescarregamentoDAO
    {
        #region construtores

        /// <summary>
        /// Connection owned by the caller and never opened, closed or disposed in this class.
        /// </summary>
        SqlConnection _connection;
        public NfSaidaManifestoDocumentoDescarregamentoDAO(SqlConnection connection)
        {
            this._connection = connection;
        }
        #endregion

        #region Métodos

        /// <summary>
        /// Inseri informação no banco de dados
        /// </summary>
        /// <param name="model"></param>
        public NfSaidaManifestoDocumentoDescarregamento InserirRegistro(NfSaidaManifestoDocumentoDescarregamento model, SqlTransaction tran)
        {
            try
            {
                // Inserts one row and returns the same model with the identity read back through
                // @id from SCOPE_IDENTITY(). model.nf_saida_manifesto_documento_id must already
                // hold the header id, so when the header is inserted in the same transaction this
                // call comes after that insert and passes the same tran.
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.CommandText =  " INSERT INTO nf_saida_manifesto_documento_descarregamento " +
                                        "(cMunDescarga , cep, " +
                                        " nf_saida_manifesto_documento_id  " +
                                        " ) " +
                                        " VALUES " +
                                        "(@cMunDescarga , @cep, " +
                                        " @nf_saida_manifesto_documento_id  " +
                                        " ) SET @id = SCOPE_IDENTITY()";
                   
                    // Parameters are matched by name, so their order need not follow the column
                    // list.
                    cmd.Parameters.Add("@nf_saida_manifesto_documento_id", System.Data.SqlDbType.Int).Value = model.nf_saida_manifesto_documento_id;
                    cmd.Parameters.Add("@cMunDescarga", System.Data.SqlDbType.NVarChar).Value = model.cMunDescarga;
                    cmd.Parameters.Add("@cep", System.Data.SqlDbType.NVarChar).Value = model.cep;
                   
                    


                    // Output parameter typed Int by AddWithValue(0), overwritten by the SET in the
                    // batch.
                    cmd.Parameters.AddWithValue("@id", 0).Direction = System.Data.ParameterDirection.Output;
                    if (tran != null)
                    {
                        cmd.Transaction = tran;
                    }
                    cmd.ExecuteNonQuery();
                    // Stores the new key on the model that is returned.
                    model.nf_saida_manifesto_documento_descarregamento_id = Convert.ToInt32(cmd.Parameters["@id"].Value);

                }



            }
            catch (Exception ex)
            {
                throw ex;
            }
            return model;
        }

        /// <summary>
        /// Atualizar dados no banco
        /// </summary>
        /// <param name="model"></param>
        public void AtualizarRegistro(NfSaidaManifestoDocumentoDescarregamento model, SqlTransaction Tran)
        {
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    // Changes only cMunDescarga and cep of the row with this id and leaves the
                    // parent link as it is. An id that matches no row updates nothing and raises
                    // no error.
                    cmd.CommandText = " UPDATE nf_saida_manifesto_documento_descarregamento " +
                     "      SET cMunDescarga = @cMunDescarga," +
                     "       cep = @cep" +
                     "   WHERE nf_saida_manifesto_documento_descarregamento_id = @nf_saida_manifesto_documento_descarregamento_id";

                    cmd.Parameters.Add("@cMunDescarga", System.Data.SqlDbType.NVarChar).Value = model.cMunDescarga;
                    cmd.Parameters.Add("@cep", System.Data.SqlDbType.NVarChar).Value = model.cep;



                    cmd.Parameters.Add("@nf_saida_manifesto_documento_descarregamento_id", System.Data.SqlDbType.Int).Value = model.nf_saida_manifesto_documento_descarregamento_id;

                    if (Tran != null)
                    {
                        cmd.Transaction = Tran;
                    }

                    cmd.ExecuteNonQuery();
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Excluir registros do banco de dados
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool ExcluirRegistro(NfSaidaManifestoDocumentoDescarregamento model)
        {
            bool blnRetorno = false;
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.CommandText = "DELETE FROM nf_saida_manifesto_documento_descarregamento " +
                        " WHERE nf_saida_manifesto_documento_descarregamento_id=@nf_saida_manifesto_documento_descarregamento_id";
                    cmd.Parameters.Add("@nf_saida_manifesto_documento_descarregamento_id", System.Data.SqlDbType.Int).Value = model.nf_saida_manifesto_documento_descarregamento_id;

                    // Returns true when at least one row was removed. No transaction is taken.
                    if (cmd.ExecuteNonQuery() > 0)
                    {
                        blnRetorno = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return blnRetorno;
        }

       
        /// <summary>
        /// localizar registro no banco de dados atraves do ID
        /// </summary>
        /// <param name="Keys"></param>
        /// <returns></returns>
        /// 
        string sSqlPadrao = " SELECT D.nf_saida_manifesto_documento_descarregamento_id," +
                            "       D.nf_saida_manifesto_documento_id ,   " +
                            "      D.cMunDescarga  ,      " +
                            "      C.nome_cidade,   " +
                            "      D.cep  FROM nf_saida_manifesto_documento_descarregamento D (NOLOCK)" +
                     " INNER JOIN cidade C(NOLOCK) ON(C.cod_cidade = D.cMunDescarga) ";

        /// <summary>
        /// The INNER JOIN to cidade on cod_cidade = cMunDescarga means a row whose code has no
        /// cidade match is not found, so this returns null for it just as for a missing id.
        /// Ordinals are 0 own id, 1 parent id, 2 cMunDescarga, 3 nome_cidade and 4 cep.
        /// </summary>
        public NfSaidaManifestoDocumentoDescarregamento LocalizarRegistro(params object[] Keys)
        {
            NfSaidaManifestoDocumentoDescarregamento model = null;
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.CommandText = sSqlPadrao + " WHERE D.nf_saida_manifesto_documento_descarregamento_id=@Id";
                    // Only Keys[0] is used, and an empty array throws before the query runs.
                    cmd.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = Keys[0];

                    using (System.Data.SqlClient.SqlDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            model = new NfSaidaManifestoDocumentoDescarregamento();
                            reader.Read();
                            model.nf_saida_manifesto_documento_descarregamento_id = reader.GetInt32(0);
                            model.nf_saida_manifesto_documento_id = reader.GetInt32(1);
                            model.cMunDescarga = reader.GetString(2);
                            // xMunDescarga comes from cidade.nome_cidade. Only cep is guarded
                            // against NULL and becomes "".
                            model.xMunDescarga = reader.GetString(3);
                            model.cep = !(reader.IsDBNull(4)) ? reader.GetString(4) : "";
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return model;
        }

        public IEnumerable<NfSaidaManifestoDocumentoDescarregamento> TodosRegistros(string cWHERE)
        {
            // Lazy through yield return: the query runs when enumerated, and the reader holds the
            // connection until enumeration ends. cWHERE is appended verbatim, for example " WHERE
            // D.nf_saida_manifesto_documento_id = 5" to list one manifest's rows; "" or null
            // returns all rows.
            using (var command = _connection.CreateCommand())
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

                    // Each row is mapped with the same ordinals and defaults as LocalizarRegistro.
                    while (reader.Read())
                    {
                        yield return new NfSaidaManifestoDocumentoDescarregamento()
                        {
                            nf_saida_manifesto_documento_descarregamento_id = reader.GetInt32(0),
                            nf_saida_manifesto_documento_id = reader.GetInt32(1),
                            cMunDescarga = reader.GetString(2),
                            xMunDescarga = reader.GetString(3),
                            cep = !(reader.IsDBNull(4)) ? reader.GetString(4) : "" 
                        };
                    }
                }
            }
        }
        #endregion

        #region Métodos Complementares
       
        #endregion

    }
}
