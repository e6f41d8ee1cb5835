/*
 * Stores and reads the links between a person and commission groups in the pessoa_grupo_comissao
 * table, using one SqlConnection that the caller hands in and every method shares. Writes are
 * parameterized INSERT, UPDATE and DELETE commands. Reads either count a person-group pair, fill a
 * DataTable for one person, or stream model objects from a query that runs lazily. No command here
 * is given a transaction, so each statement commits on its own.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using System.Data;

namespace DAO
{
    public class PessoaGrupoComissaoDAO
    {
        /// <summary>
        /// Owned by the caller: the DAO never opens, closes or disposes it, and ExecuteNonQuery and
        /// ExecuteReader need it already open.
        /// </summary>
        private SqlConnection _connection;

        private string sSqlPadrao = "SELECT a.pessoa_grupo_comissao_id, a.pessoa_id, a.grupo_id, b.nome_grupo " + 
                                      "     FROM pessoa_grupo_comissao a (NOLOCK) INNER JOIN grupo b (NOLOCK) on a.grupo_id = b.grupo_id ";

        public PessoaGrupoComissaoDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Inserts one link, writes the new identity back into model.pessoa_grupo_comissao_id and
        /// returns the same instance.
        /// </summary>
        public POJOS.PessoaGrupoComissao InserirRegistro(POJOS.PessoaGrupoComissao model)
        {
            try
            {
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    // SCOPE_IDENTITY runs in the same batch as the INSERT, so it yields the
                    // identity created by this statement and not one made by a trigger or another
                    // session.
                    command.CommandText = "INSERT INTO pessoa_grupo_comissao(pessoa_id, grupo_id) " +
                        " VALUES( " +
                        " @pessoa_id, @grupo_id " +
                        " ) SET @id = SCOPE_IDENTITY()";

                    command.Parameters.Add("@pessoa_id", SqlDbType.Int).Value = model.pessoa_id;
                    command.Parameters.Add("@grupo_id", SqlDbType.Int).Value = model.grupo_id;

                    // Passing 0 to AddWithValue makes this an int parameter. Marking it Output
                    // lets the batch's SET fill it, and it is read back once ExecuteNonQuery
                    // returns.
                    command.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;

                    command.ExecuteNonQuery();

                    model.pessoa_grupo_comissao_id = Convert.ToInt32(command.Parameters["@id"].Value);
                }
            }
            catch (Exception Ex)
            {
                // Logs the method name and message through MsgErroException, then rethrows to the
                // caller.
                MsgErroException.GeraMsgException("Metodo : PessoaGrupoComissaoDAO.InserirRegistro" +
                                                      "\n Erro :" + Ex.Message);
                throw Ex;
            }

            return model;
        }

        /// <summary>
        /// Returns how many rows link this person to this group, so 0 means no link. For PessoaId 5
        /// and GrupoId 3 with one matching row, the result is 1.
        /// </summary>
        public int LocalizarRegistro(int PessoaId, int GrupoId)
        {
            int Qtde = 0;
            try
            {
                string SqlPadrao = "SELECT COUNT(*) FROM pessoa_grupo_comissao ";
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = SqlPadrao + " WHERE pessoa_id=@pessoa_id and grupo_id=@grupo_id ";
                    command.Parameters.Add("@pessoa_id", SqlDbType.Int).Value = PessoaId;
                    command.Parameters.Add("@grupo_id", SqlDbType.Int).Value = GrupoId;

                    using (var reader = command.ExecuteReader())
                    {
                        // COUNT(*) without GROUP BY always returns exactly one row, so this branch
                        // runs even when nothing matches, and Qtde then reads 0.
                        if (reader.HasRows)
                        {
                            reader.Read();
                            Qtde = reader.GetInt32(0);
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            return Qtde;
        }

        /// <summary>
        /// Lists one person's groups with each group name, sorted by nome_grupo; an unknown id
        /// gives an empty table that still has its columns. SqlDataAdapter.Fill opens a closed
        /// connection for the call and closes it again afterwards.
        /// </summary>
        public DataTable getDataTable(int IdPessoa)
        {
            using (var command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = sSqlPadrao + " WHERE a.pessoa_id=@Id order by b.nome_grupo";
                command.Parameters.Add("@Id", SqlDbType.Int).Value = IdPessoa;
                try
                {
                    SqlDataAdapter da = new SqlDataAdapter(command);
                    DataTable dt = new DataTable();
                    da.Fill(dt);
                    return dt;
                }
                catch (Exception Ex)
                {
                    throw Ex;
                }
            }
        }

        /// <summary>
        /// Overwrites pessoa_id and grupo_id on the row whose pessoa_grupo_comissao_id matches the
        /// model. If that id doesn't exist, nothing changes and no error is raised.
        /// </summary>
        public void AtualizarRegistro(POJOS.PessoaGrupoComissao model)
        {
            try
            {
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = " UPDATE pessoa_grupo_comissao" +
                                          "  SET pessoa_id = @pessoa_id, " +
                                          "      grupo_id = @grupo_id " +
                                          " WHERE pessoa_grupo_comissao_id = @pessoa_grupo_comissao_id";


                    command.Parameters.Add("@pessoa_id", SqlDbType.Int).Value = model.pessoa_id;
                    command.Parameters.Add("@grupo_id", SqlDbType.NVarChar).Value = model.grupo_id;

                    command.Parameters.Add("@pessoa_grupo_comissao_id", SqlDbType.Int).Value = model.pessoa_grupo_comissao_id;

                    command.ExecuteNonQuery();
                }
            }
            catch (Exception Ex)
            {
                MsgErroException.GeraMsgException("Metodo : PessoaGrupoComissaoDAO.AtualizarRegistro" +
                                                      "\n Erro :" + Ex.Message);
                throw Ex;
            }
        }

        /// <summary>
        /// Deletes a single link by its id. Returns true only if a row was removed, and false when
        /// the id was not found.
        /// </summary>
        public bool ExcluirRegistro(POJOS.PessoaGrupoComissao model)
        {
            bool ok = false;
            try
            {
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "DELETE FROM pessoa_grupo_comissao " +
                                          " WHERE pessoa_grupo_comissao_id=@Id";
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = model.pessoa_grupo_comissao_id;

                    if (command.ExecuteNonQuery() > 0)
                    {
                        ok = true;
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            return ok;
        }

        /// <summary>
        /// Deletes every link for model.pessoa_id and ignores the model's other fields. Returns
        /// true when at least one row was removed, and false when the person had none.
        /// </summary>
        public bool ExcluirRegistroPessoa(POJOS.PessoaGrupoComissao model)
        {
            bool ok = false;
            try
            {
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "DELETE FROM pessoa_grupo_comissao " +
                                          " WHERE pessoa_id=@Id";
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = model.pessoa_id;

                    if (command.ExecuteNonQuery() > 0)
                    {
                        ok = true;
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            return ok;
        }

        /// <summary>
        /// Iterator: the query runs only when the result is first enumerated, and the command and
        /// reader stay open until enumeration ends or the enumerator is disposed, so the connection
        /// must still be open at that time.
        /// </summary>
        public IEnumerable<POJOS.PessoaGrupoComissao> TodosRegistros(string cWHERE)
        {
            using (var command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;

                // cWHERE is appended verbatim, so it must carry its own WHERE keyword. An empty
                // string runs the bare query over all links, and so does null, which concatenates
                // as nothing.
                if (cWHERE == "")
                {
                    command.CommandText = sSqlPadrao;
                }
                else
                {
                    command.CommandText = sSqlPadrao + cWHERE;
                }

                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Columns are mapped by position, so this order must match the select list
                        // in sSqlPadrao.
                        yield return new POJOS.PessoaGrupoComissao
                        {
                            pessoa_grupo_comissao_id = reader.GetInt32(0),
                            pessoa_id = reader.GetInt32(1),
                            grupo_id = reader.GetInt32(2),
                            nome_grupo = reader.GetString(3)

                        };
                    }
                }
            }
        }

        public IEnumerable<POJOS.CargaGrupoComissaoMobile> CargaMobilible(string sQL)
        {
            using (var command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = sQL;

                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new POJOS.CargaGrupoComissaoMobile
                        {
                           codvendedor = reader.GetInt32(0),
                           codgrupo = reader.GetInt32(1)
                        };
                    }
                }
            }
        }
    }
}
