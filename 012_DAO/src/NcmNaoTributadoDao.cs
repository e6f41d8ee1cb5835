/*
 * Maps rows of the ncm_nao_tributado table to NcmNaoTributado objects and back, running
 * parameterized text commands over a SqlConnection that the caller supplies and keeps open.
 * Inserts return the new identity. Updates, deletes and lookups match rows by cod_ncm rather than
 * by the numeric id. The read paths all share the column list in sSqlPadrao and read by ordinal,
 * so its order and the reader code must change together. Dispose does nothing, so closing the
 * connection stays with whoever created it.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using POJOS;
using System;
using DB;

namespace DAO
{
    public class NcmNaoTributadoDAO : IDao<NcmNaoTributado>, IDisposable
    {
        /// <summary>
        /// Shared SELECT with no WHERE clause; callers append their own filter. Readers use
        /// ordinals 0 to 9 in this exact column order, with aliquota_ecf_id at ordinal 9.
        /// </summary>
        private string sSqlPadrao = " SELECT ncm_nao_tributado_id, cod_ncm, nome_ncm_nao_tributado,"
                +"         data_cadastro , hora_cadastro, usuario_cadastro_id, data_ultima_alteracao, hora_ultima_alteracao, usuario_alteracao_id, aliquota_ecf_id "
                +"   FROM ncm_nao_tributado";


        /// <summary>
        /// Borrowed connection, never opened or closed here; every command needs it already open.
        /// </summary>
        private SqlConnection _connection;
        public NcmNaoTributadoDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Inserts the code, name, creating user and rate id, and writes the generated identity
        /// back into the same model before returning it. Registration date, time and the change
        /// columns are not sent, so they keep whatever the table gives them.
        /// </summary>
        public NcmNaoTributado InserirRegistro(NcmNaoTributado model)
        {
            try
            {
                using (SqlCommand sql = _connection.CreateCommand())
                {

                    sql.CommandType = CommandType.Text;
                    // SET @id = SCOPE_IDENTITY() runs in the same batch, so it picks up the
                    // identity created by this INSERT rather than one from another scope.
                    sql.CommandText = "INSERT INTO ncm_nao_tributado(cod_ncm , nome_ncm_nao_tributado , usuario_cadastro_id, aliquota_ecf_id )" +
                        "  VALUES(  @cod_ncm, @nome_ncm_nao_tributado ,  @usuario_cadastro_id, @AliquotaEcfId) SET @id = SCOPE_IDENTITY()";
                   
                    sql.Parameters.Add("@AliquotaEcfId", SqlDbType.Int).Value = model.AliquotaEcfId;
                    sql.Parameters.Add("@cod_ncm", SqlDbType.NVarChar).Value = model.CodNcm;
                    sql.Parameters.Add("@nome_ncm_nao_tributado", SqlDbType.NVarChar).Value = model.NomeNcmNaoTributado;
                    sql.Parameters.Add("@usuario_cadastro_id", SqlDbType.Int).Value = model.IdUsuarioCadastro;
                    // Output parameter seeded with 0. After execution it holds the identity, which
                    // is converted to int on the next line.
                    sql.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                    sql.ExecuteNonQuery();
                    model.IdNcmNaoTributado = Convert.ToInt32(sql.Parameters["@id"].Value);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return model;
        }

        /// <summary>
        /// Updates the row whose cod_ncm equals model.CodNcm. Because the same value feeds both SET
        /// and WHERE, this method cannot change a record's code, and a model whose code matches no
        /// row updates nothing without any error.
        /// </summary>
        public void AtualizarRegistro(NcmNaoTributado model)
        {
            try
            {
                using (SqlCommand sql = _connection.CreateCommand())
                {
                    sql.CommandType = CommandType.Text;
                    sql.CommandText = " UPDATE ncm_nao_tributado"
                            +"      SET cod_ncm = @cod_ncm,"
                             +"           nome_ncm_nao_tributado=@nome_ncm_nao_tributado,"
                             +"          data_ultima_alteracao=@DataUltimaAlteracao,"
                             +"          hora_ultima_alteracao=@HoraUltimaAlteracao,"
                             +"          usuario_alteracao_id=@UsuarioAlteracaoId,"
                             +"          aliquota_ecf_id=@AliquotaEcfId"
                            +"  WHERE cod_ncm = @cod_ncm";

                    sql.Parameters.Add("@cod_ncm", SqlDbType.NVarChar).Value = model.CodNcm;
                    sql.Parameters.Add("@nome_ncm_nao_tributado", SqlDbType.NVarChar).Value = model.NomeNcmNaoTributado;
                    sql.Parameters.Add("@DataUltimaAlteracao", SqlDbType.DateTime).Value = model.DataUltimaAlteracao;
                    sql.Parameters.Add("@HoraUltimaAlteracao", SqlDbType.Time).Value = model.HoraUltimaAlteracao;
                    sql.Parameters.Add("@UsuarioAlteracaoId", SqlDbType.Int).Value = model.IdUsuarioAlteracao;
                    sql.Parameters.Add("@AliquotaEcfId", SqlDbType.Int).Value = model.AliquotaEcfId;
                    sql.Parameters.Add("@_id", SqlDbType.Int).Value = model.AliquotaEcfId;

                    sql.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Empty, so a using block around this DAO leaves the shared connection open.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Deletes by cod_ncm and returns true when at least one row was removed. For example, a
        /// code with no matching row gives an affected count of 0 and returns false.
        /// </summary>
        public bool ExcluirRegistro(NcmNaoTributado model)
        {
            var sucess = false;
            try
            {
                using (SqlCommand sql = _connection.CreateCommand())
                {
                    sql.CommandType = CommandType.Text;
                    sql.CommandText = "DELETE FROM ncm_nao_tributado  WHERE cod_ncm=@Id";
                    sql.Parameters.Add("@Id", SqlDbType.NChar).Value = model.CodNcm;

                    var resultado = sql.ExecuteNonQuery();
                    if (resultado > 0)
                    {
                        sucess = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return sucess;
        }

        /// <summary>
        /// Looks up by code using only Keys[0], which is passed as the NVarChar value. An empty
        /// Keys array throws before any query runs.
        /// </summary>
        public NcmNaoTributado LocalizarRegistro(params object[] Keys)
        {
            NcmNaoTributado model = null;
            try
            {
                using (SqlCommand sql = _connection.CreateCommand())
                {
                    sql.CommandType = CommandType.Text;
                    sql.CommandText = sSqlPadrao + " WHERE cod_ncm=@Id";
                    sql.Parameters.Add("@Id", SqlDbType.NVarChar).Value = Keys[0];
                    using (SqlDataReader reader = sql.ExecuteReader())
                    {
                        // When nothing matches, model stays null and null is returned. When rows
                        // exist, only the first one read is mapped.
                        if (reader.HasRows)
                        {
                            model = new NcmNaoTributado();
                            reader.Read();
                            // GetInt32 and GetString throw on DBNull, so ids, code, name, creating
                            // user and rate id must be non-null. Only the date and time columns
                            // are checked for null.
                            model.IdNcmNaoTributado = reader.GetInt32(0);
                            model.CodNcm = reader.GetString(1);
                            model.NomeNcmNaoTributado = reader.GetString(2);
                            model.DataCadastro = reader.IsDBNull(3) ? (DateTime?)null : reader.GetDateTime(3);
                            model.HoraCadastro = reader.IsDBNull(4) ? (TimeSpan?)null : reader.GetTimeSpan(4);
                            model.IdUsuarioCadastro = reader.GetInt32(5);
                            model.DataUltimaAlteracao = reader.IsDBNull(6) ? (DateTime?)null : reader.GetDateTime(6);
                            model.HoraUltimaAlteracao = reader.IsDBNull(7) ? (TimeSpan?)null : reader.GetTimeSpan(7);
                            model.AliquotaEcfId = reader.GetInt32(9);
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

        /// <summary>
        /// Same query as LocalizarRegistro but with a string key. The while loop overwrites model
        /// on each row, so with duplicate codes the last row read is returned, and null when there
        /// are none.
        /// </summary>
        public NcmNaoTributado LocalizarRegistro1(string iCodigo)
        {
            NcmNaoTributado model = null;
            try
            {
                using (SqlCommand sql = _connection.CreateCommand())
                {
                    sql.CommandType = CommandType.Text;
                    sql.CommandText = sSqlPadrao + " WHERE cod_ncm = @Id ";
                    sql.Parameters.Add("@Id", SqlDbType.NVarChar).Value = iCodigo;
                   
                    using (SqlDataReader reader = sql.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            model = new NcmNaoTributado();
                            model.IdNcmNaoTributado = reader.GetInt32(0);
                            model.CodNcm = reader.GetString(1);
                            model.NomeNcmNaoTributado = reader.GetString(2);
                            model.DataCadastro = reader.IsDBNull(3) ? (DateTime?)null : reader.GetDateTime(3);
                            model.HoraCadastro = reader.IsDBNull(4) ? (TimeSpan?)null : reader.GetTimeSpan(4);
                            model.IdUsuarioCadastro = reader.GetInt32(5);
                            model.DataUltimaAlteracao = reader.IsDBNull(6) ? (DateTime?)null : reader.GetDateTime(6);
                            model.HoraUltimaAlteracao = reader.IsDBNull(7) ? (TimeSpan?)null : reader.GetTimeSpan(7);
                            model.AliquotaEcfId = reader.GetInt32(9);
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

        /// <summary>
        /// Iterator method, so no SQL runs until the result is enumerated. The command and reader
        /// stay open until enumeration finishes or the enumerator is disposed.
        /// </summary>
        public IEnumerable<NcmNaoTributado> TodosRegistros(string cWHERE)
        {
            using (SqlCommand sql = _connection.CreateCommand())
            {
                sql.CommandType = CommandType.Text;
                // An empty filter runs the bare query and returns every row. A null filter is not
                // equal to "" and goes to the else branch, where concatenating null adds nothing,
                // so it returns every row too.
                if (cWHERE == "")
                {
                    sql.CommandText = sSqlPadrao;
                }
                else
                {
                    // cWHERE is appended right after the table name with no separator, so it must
                    // start with a space, for example " WHERE cod_ncm LIKE '01%'".
                    sql.CommandText = sSqlPadrao + cWHERE;
                }

                using (SqlDataReader reader = sql.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        NcmNaoTributado model = new NcmNaoTributado()
                        {
                            IdNcmNaoTributado = reader.GetInt32(0),
                            CodNcm = reader.GetString(1),
                            NomeNcmNaoTributado = reader.GetString(2),
                            DataCadastro = reader.IsDBNull(3) ? (DateTime?)null : reader.GetDateTime(3),
                            HoraCadastro = reader.IsDBNull(4) ? (TimeSpan?)null : reader.GetTimeSpan(4),
                            IdUsuarioCadastro = reader.GetInt32(5),
                            DataUltimaAlteracao = reader.IsDBNull(6) ? (DateTime?)null : reader.GetDateTime(6),
                            HoraUltimaAlteracao = reader.IsDBNull(7) ? (TimeSpan?)null : reader.GetTimeSpan(7),
                            AliquotaEcfId = reader.GetInt32(9),
                        };

                        // Each row is yielded as soon as it is read. A caller that stops early
                        // disposes the reader and command through the using blocks.
                        yield return model;
                    }
                }
            }
        }
    }
}
