using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using POJOS;

namespace DAO
{
    public class CentroReceitaDAO : IDao<CentroReceita>, IDisposable
    {
        private SqlConnection _connection;

        /// <summary>
        /// Column order fixes the reader ordinals: 0 centro_receita_id, 1 cod_conta, 2
        /// nome_centro_receita, 3 codpai_conta. The readers map only these four and skip the audit
        /// columns. The text ends right after the table name with a trailing space, so a WHERE
        /// clause can be appended directly.
        /// </summary>
        string sSqlPadrao = "SELECT centro_receita_id, " +
            "cod_conta, " +
            "nome_centro_receita, " +
        " codpai_conta, " +
          "  data_cadastro, " +
          "  data_ultima_alteracao, " +
          "  usuario_cadastro_id, " +
          "  usuario_alteracao_id " +
        "  FROM centro_receita ";

        /// <summary>
        /// Stores the connection without opening or checking it, so a null connection fails only at
        /// the first CreateCommand.
        /// </summary>
        public CentroReceitaDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        public CentroReceita InserirRegistro(CentroReceita model)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    // The INSERT and the SET run in one batch, so SCOPE_IDENTITY returns the
                    // identity produced by this INSERT and not one from another scope.
                    // data_cadastro and the alteration columns are not written here and are left
                    // to the table.
                    command.CommandText = "INSERT INTO centro_receita(" +
                        "  cod_conta, " +
                        "  nome_centro_receita, "+
                        "  codpai_conta, " +
                        "  usuario_cadastro_id" +
                        ")" +
                        "VALUES(" +
                        "@CodConta, " +
                        "@nome_centro_receita, "+
                        "       @CodpaiConta," +
                        "@usuario_cadastro_id" +
                        ") SET @id = SCOPE_IDENTITY()";

                    command.Parameters.Add("@CodConta", SqlDbType.NVarChar).Value = model.cod_conta;
                    command.Parameters.Add("@nome_centro_receita", SqlDbType.NVarChar).Value = model.nome_centro_receita;
                    command.Parameters.Add("@CodpaiConta", SqlDbType.NVarChar).Value = model.codpai_conta;
                    command.Parameters.Add("@usuario_cadastro_id", SqlDbType.Int).Value = model.usuario_cadastro_id;
                    // AddWithValue with 0 infers an int parameter. Marked as Output, it receives
                    // the new key, which is copied onto the model, so the caller gets back the
                    // same object with its id filled in.
                    command.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                    command.ExecuteNonQuery();
                    model.centro_receita_id = Convert.ToInt32(command.Parameters["@id"].Value);
                }
            }
            catch (Exception err)
            {
                // Builds a message with the method name and the error text and passes it to
                // GeraMsgException, then rethrows so the caller still sees the failure.
                MsgErroException.GeraMsgException("Metodo : CentroReceitaDAO.InsereRegistro\n Erro :" + err.Message);
                throw err;
            }
            
            return model;
        }

        public void AtualizarRegistro(CentroReceita model)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    // Keyed by centro_receita_id, so the model must carry an id from an earlier
                    // insert or lookup. If no row has that id, nothing changes and no error is
                    // raised.
                    command.CommandText = " UPDATE centro_receita " +
                     "     SET cod_conta = @CodConta, " +
                     "nome_centro_receita = @nome_centro_receita, " +
                     "         codpai_conta=@CodpaiConta," +

                     "         data_ultima_alteracao=@data_ultima_alteracao," +
                     "         usuario_alteracao_id=@usuario_alteracao_id" +
                     "   WHERE centro_receita_id = @centro_receita_id";

                    command.Parameters.Add("@CodConta", SqlDbType.NVarChar).Value = model.cod_conta;
                    command.Parameters.Add("@nome_centro_receita", SqlDbType.NVarChar).Value = model.nome_centro_receita;
                    command.Parameters.Add("@CodpaiConta", SqlDbType.NVarChar).Value = model.codpai_conta;
                    command.Parameters.Add("@data_ultima_alteracao", SqlDbType.DateTime).Value = model.data_ultima_alteracao;
                    command.Parameters.Add("@usuario_alteracao_id", SqlDbType.Int).Value = model.usuario_alteracao_id;
                    command.Parameters.Add("@centro_receita_id", SqlDbType.Int).Value = model.centro_receita_id;
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception err)
            {
                MsgErroException.GeraMsgException("Metodo : CentroReceitaDAO.AtualizarRegistro\n Erro :" + err.Message);
                throw err;
            }
        }

        /// <summary>
        /// Has an empty body. The connection belongs to the caller, so disposing this object leaves
        /// the connection open.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Returns true only when the DELETE removed at least one row, so an id that does not exist
        /// yields false, not an exception.
        /// </summary>
        public bool ExcluirRegistro(CentroReceita model)
        {
            Boolean fRet = false;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "DELETE FROM centro_receita WHERE centro_receita_id=@Id";
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = model.centro_receita_id;

                    //Se o Delete retorna maior que zero, quer dizer que o registro foi excluido
                    if (command.ExecuteNonQuery() > 0)//Metodo ExecuteNonQuery() retorna um inteiro contendo a quantidade de registros afetados pelo (Update, Delete ou Insert)
                    {
                        fRet = true;
                    }

                }
            }
            catch (System.Exception err)
            {
                throw err;
            }

            return fRet;
        }

        public List<CentroReceita> ListaTodosRegistros(CentroReceita model)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Only Keys[0] is used, as the integer id: an empty Keys array throws
        /// IndexOutOfRangeException and any extra keys are ignored. Returns null when no row
        /// matches. Otherwise it returns the first row with id, code, name and parent code filled;
        /// a NULL in any of those three string columns makes GetString throw.
        /// </summary>
        public CentroReceita LocalizarRegistro(params object[] Keys)
        {
            CentroReceita model = null;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = sSqlPadrao+"   WHERE centro_receita_id = @Id";
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            model = new CentroReceita();
                            reader.Read();
                            model.centro_receita_id = reader.GetInt32(0);
                            model.cod_conta = reader.GetString(1);
                            model.nome_centro_receita = reader.GetString(2);
                            model.codpai_conta = reader.GetString(3);
                        }
                    }
                }

            }
            catch (System.Exception err)
            {
                throw err;
            }

            return model;
        }

        /// <summary>
        /// Runs the caller's SQL exactly as given and returns all resulting rows in a new
        /// DataTable.
        /// </summary>
        public DataTable getDataTable(String sqlConsulta)
        {
            using (SqlCommand sqlComando = _connection.CreateCommand())
            {
                sqlComando.CommandType = CommandType.Text;
                sqlComando.CommandText = sqlConsulta;

                try
                {
                    SqlDataAdapter Adaptador = new SqlDataAdapter(sqlComando);

                    DataTable Tabela = new DataTable();

                    Adaptador.Fill(Tabela);

                    return Tabela;
                }
                catch (System.Exception err)
                {
                    throw err;
                }
            }
        }

        /// <summary>
        /// An iterator: nothing runs until the result is enumerated. The command and reader stay
        /// open until enumeration ends or the enumerator is disposed, so the connection must stay
        /// open and is busy for that time. Null cWHERE differs from "" but concatenates as nothing,
        /// so it also gives the unfiltered query.
        /// </summary>
        public IEnumerable<CentroReceita> TodosRegistros(string cWHERE)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {

                command.CommandType = CommandType.Text;
                if (cWHERE == "")
                {
                    command.CommandText = sSqlPadrao;
                }
                else
                {
                    // cWHERE goes straight after the table name, so it must begin with a clause
                    // keyword such as WHERE or ORDER BY.
                    command.CommandText = sSqlPadrao+cWHERE;
                }

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new CentroReceita()
                        {
                            centro_receita_id = reader.GetInt32(0),
                            cod_conta = reader.GetString(1),
                            nome_centro_receita = reader.GetString(2),
                            codpai_conta = reader.GetString(3)
                        };
                    }
                }
            }

        }

        /// <summary>
        /// Returns true when at most one row has a cod_conta starting with sCodConta, that is, when
        /// no other code begins with it. Example: with rows 1.01 and 1.01.001, passing 1.01 counts
        /// 2 and returns false, while passing 1.01.001 counts 1 and returns true. A null code
        /// becomes an empty prefix, which matches every row.
        /// </summary>
        public bool ExcluirNo(String sCodConta)
        {

             String sSql = "SELECT  count(centro_receita_id) as qtde " +
             " FROM centro_receita " +
             "  where  cod_conta like @CodConta + '%'";

            Boolean fRet = true;

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = sSql;
                    command.Parameters.Add("@CodConta", SqlDbType.NVarChar).Value = sCodConta ?? "";

                    using (SqlDataReader reader = command.ExecuteReader())
                    {

                        while (reader.Read())
                        {

                            // COUNT with no GROUP BY yields exactly one row, so this check runs
                            // once.
                            if (reader.GetInt32(0) > 1)
                            {
                                fRet = false;
                            }
                        }
                    }

                }

                return fRet;
            }

            catch (Exception err)
            {
                fRet = false;
                throw err;

            }

        }

        /// <summary>
        /// Executes the caller's SQL and returns the first column of the last row read as an int,
        /// or 0 when there are no rows. A NULL or non-int first column makes GetInt32 throw, and
        /// that exception is rethrown.
        /// </summary>
        public int geraCodigoPlanoConta(String sSql)
        {
            int iRet = 0;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = sSql;

                    using (SqlDataReader reader = command.ExecuteReader())
                    {

                        while (reader.Read())
                        {

                            iRet = reader.GetInt32(0);
                        }
                    }

                }

                return iRet;
            }

            catch (Exception err)
            {
                iRet = 0;
                throw err;

            }

        }

        //FIM DA CLASSE
    }
}
