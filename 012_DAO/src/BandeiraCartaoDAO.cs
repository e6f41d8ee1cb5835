/*
 * Reads and writes card-brand rows in the bandeira_cartao table over an SqlConnection that the
 * caller supplies, with one lookup against bandeira_nfe. Each method creates its own command,
 * binds typed parameters by name, runs it, and maps reader columns by position into BandeiraCartao
 * objects. The shared sSqlPadrao column list ties those positions together, so every reader
 * depends on its order. ConexaoSql.SetarConexao chooses, on insert and update, between a branch
 * marked local and another one. Except in getDataTable, the connection must already be open,
 * because ExecuteNonQuery and ExecuteReader throw on a closed connection.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using POJOS;
using DB;
using System;

namespace DAO
{
    public partial class BandeiraCartaoDAO : IDao<BandeiraCartao>, IDisposable
    {

        /// <summary>
        /// Supplied by the constructor and used for every command; no method here opens or closes
        /// it.
        /// </summary>
        private SqlConnection _connection;
        /// <summary>
        /// Column order sets the reader ordinals used below: 0 id, 1 percentual, 2 nome_bandeira, 3
        /// data_cadastro, 4 data_ultima_alteracao, 5 usuario_cadastro_id, 6 usuario_alteracao_id, 7
        /// cnpj, 8 codigo_tef, 9 fornecedor_id, 10 prazo_recebimento, 11 bandeira_nfe_id, 12
        /// inativa. Reordering it breaks every GetXxx(n) call, and the trailing space lets a WHERE
        /// clause be appended directly.
        /// </summary>
        private string sSqlPadrao = " SELECT bandeira_cartao_id " +
            " , percentual" +
            "  , nome_bandeira" +
            "  , data_cadastro" +
            "  , data_ultima_alteracao" +
            "  , usuario_cadastro_id" +
            "  , usuario_alteracao_id " +
            "  , cnpj "+
            "  , codigo_tef " +
            "  , fornecedor_id " +
            "   , prazo_recebimento"+
            "  , bandeira_nfe_id," +
            " inativa " +
            "  FROM bandeira_cartao (NOLOCK) ";

        /// <summary>
        /// Stores the connection as given, with no null check; the first command would fail on a
        /// null one.
        /// </summary>
        public BandeiraCartaoDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        public BandeiraCartao InserirRegistro(BandeiraCartao model)
        {
            try
            {
                using (SqlCommand sqlCommand = _connection.CreateCommand())
                {
                    sqlCommand.CommandType = System.Data.CommandType.Text;

                    // In the branch marked local, the database generates the id and the batch
                    // copies it into @id with SCOPE_IDENTITY. Otherwise, the id column is written
                    // explicitly from the model.
                    if (ConexaoSql.SetarConexao == "1")
                    { // local
                        sqlCommand.CommandText = "INSERT INTO bandeira_cartao" +
                    "(nome_bandeira"+
                    ",percentual"+
                    ",usuario_cadastro_id "+
                    ",cnpj " +
                    ",codigo_tef " +
                    ",fornecedor_id " +
                    ",prazo_recebimento " +
                    ",bandeira_nfe_id " +
                    ",inativa " +
                         " ) " +
                     " VALUES" +
                        "(@nome_bandeira"+

                        ",@percentual"+

                        ",@usuario_cadastro_id"+

                        ",@cnpj" +
                        ",@codigo_tef" +
                        ",@fornecedor_id" +
                        ",@prazo_recebimento" +
                        ",@bandeira_nfe_id" +
                        ",@inativa)" +
                        "; SET @id = SCOPE_IDENTITY()";
                    }
                    else
                    {
                        sqlCommand.CommandText = "INSERT INTO bandeira_cartao" +
                "(bandeira_cartao_id"+
                ",nome_bandeira" +
                ",percentual"+
                ",usuario_cadastro_id "+
                ",cnpj " +
                ",codigo_tef " +
                ",fornecedor_id " +
                 ",prazo_recebimento " +
                 ",bandeira_nfe_id " +
                 ",inativa " +
                     " ) " +
                 " VALUES" +
                    "(@id"+
                    ",@nome_bandeira" +

                    ",@percentual" +

                    ",@usuario_cadastro_id" +

                    ",@cnpj" +
                    ",@codigo_tef" +
                    ",@fornecedor_id" +
                    ",@prazo_recebimento" +
                    ",@bandeira_nfe_id" +
                    ",@inativa);";
                    }
                 
                    // SqlClient binds text-command parameters by name, so the order of these Add
                    // calls doesn't need to match the column list.
                    sqlCommand.Parameters.Add("@inativa", System.Data.SqlDbType.NVarChar).Value = model.inativa;

                    sqlCommand.Parameters.Add("@bandeira_nfe_id", System.Data.SqlDbType.Int).Value = model.bandeira_nfe_id;
                    sqlCommand.Parameters.Add("@prazo_recebimento", System.Data.SqlDbType.Int).Value = model.prazo_recebimento;
                    sqlCommand.Parameters.Add("@cnpj", System.Data.SqlDbType.NVarChar).Value = model.cnpj;
                    sqlCommand.Parameters.Add("@nome_bandeira", System.Data.SqlDbType.NVarChar).Value = model.nome_bandeira;
                    sqlCommand.Parameters.Add("@percentual", System.Data.SqlDbType.Decimal).Value = model.percentual;
                    sqlCommand.Parameters.Add("@usuario_cadastro_id", System.Data.SqlDbType.Int).Value = model.usuario_cadastro_id;
                    sqlCommand.Parameters.Add("@codigo_tef", System.Data.SqlDbType.NVarChar).Value = model.codigo_tef;
                    sqlCommand.Parameters.Add("@fornecedor_id", System.Data.SqlDbType.Int).Value = model.fornecedor_id;


                    if (ConexaoSql.SetarConexao == "1")
                    { // local
                        // As an output parameter, @id is filled after ExecuteNonQuery with the
                        // generated identity. For example, if the new row gets id 42,
                        // model.bandeira_cartao_id becomes 42.
                        sqlCommand.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                    }
                    else
                    {
                        // In this branch @id is an input, so reading it back afterward just
                        // returns the id the caller supplied.
                        sqlCommand.Parameters.Add("@id", System.Data.SqlDbType.Int).Value = model.bandeira_cartao_id;
                    }


                sqlCommand.ExecuteNonQuery();

                // Converts the @id value to int for both branches; this is how the caller learns
                // the id assigned in the local branch.
                model.bandeira_cartao_id = Convert.ToInt32(sqlCommand.Parameters["@id"].Value);
                }
            }
            catch (Exception ex)
            {
                // Passes the method name and error text to MsgErroException.GeraMsgException
                // before rethrowing, so callers still see the failure.
                MsgErroException.GeraMsgException("Metodo : BandeiraCartaoDAO.InsereRegistro\n Erro :" + ex.Message);
                throw ex;
            }
            return model;
        }

        /// <summary>
        /// Deletes every row of bandeira_cartao with no filter and reports success as a bool
        /// instead of throwing.
        /// </summary>
        public bool limpa_localDb()
        {
            string cSql = "DELETE FROM bandeira_cartao";
            try
            {
                using (SqlCommand sqlCommand = _connection.CreateCommand())
                {
                    sqlCommand.CommandType = System.Data.CommandType.Text;
                    sqlCommand.CommandText = cSql;
                    sqlCommand.ExecuteNonQuery();
                }
                return true;
            }
            catch (Exception)
            {
                // Any failure, such as a closed connection or a constraint violation, is turned
                // into false, and the exception detail is dropped.
                return false;
            }
        }

        /// <summary>
        /// Overwrites the editable columns of the row matching model.bandeira_cartao_id. The
        /// statement leaves data_cadastro and usuario_cadastro_id untouched, and a missing id
        /// updates zero rows without an error.
        /// </summary>
        public void AtualizarRegistro(BandeiraCartao model)
        {
            try
            {
                using (SqlCommand sqlCommand = _connection.CreateCommand())
                {
                    sqlCommand.CommandType = CommandType.Text;
                    sqlCommand.CommandText = " UPDATE bandeira_cartao " +
                     "     SET nome_bandeira = @nome_bandeira, " +
                     "          percentual = @percentual, " +
                     "          cnpj = @cnpj, " +
                     "          codigo_tef = @codigo_tef, " +
                     "         inativa = @inativa, " +
                     "         fornecedor_id = @fornecedor_id, " +
                     "         bandeira_nfe_id = @bandeira_nfe_id, " +

                     "          data_ultima_alteracao=@DataUltimaAlteracao," +
                     "          prazo_recebimento=@prazo_recebimento," +
                     "         usuario_alteracao_id=@UsuarioAlteracaoId " +
                     "   WHERE bandeira_cartao_id = @bandeira_cartao_id";

                    sqlCommand.Parameters.Add("@inativa", System.Data.SqlDbType.NVarChar).Value = model.inativa;
                    sqlCommand.Parameters.Add("@prazo_recebimento", System.Data.SqlDbType.Int).Value = model.prazo_recebimento;
                    sqlCommand.Parameters.Add("@fornecedor_id", System.Data.SqlDbType.Int).Value = model.fornecedor_id;
                    sqlCommand.Parameters.Add("@bandeira_nfe_id", System.Data.SqlDbType.Int).Value = model.bandeira_nfe_id;

                    sqlCommand.Parameters.Add("@cnpj", System.Data.SqlDbType.NVarChar).Value = model.cnpj;

                    sqlCommand.Parameters.Add("@nome_bandeira", System.Data.SqlDbType.NVarChar).Value = model.nome_bandeira;
                    sqlCommand.Parameters.Add("@percentual", System.Data.SqlDbType.Decimal).Value = model.percentual;
                    sqlCommand.Parameters.Add("@codigo_tef", System.Data.SqlDbType.NVarChar).Value = model.codigo_tef;
                    // The local branch keeps the timestamp the model carries; the other branch
                    // stamps the client machine's current time instead of using
                    // model.data_ultima_alteracao.
                    if (ConexaoSql.SetarConexao == "1")
                    { // local
                        sqlCommand.Parameters.Add("@DataUltimaAlteracao", System.Data.SqlDbType.DateTime).Value = model.data_ultima_alteracao;
                    }
                    else
                    {
                        DateTime DataUltimaAlteracao = DateTime.Now;
                        sqlCommand.Parameters.Add("@DataUltimaAlteracao", System.Data.SqlDbType.DateTime).Value = DataUltimaAlteracao;
                    }

                    sqlCommand.Parameters.Add("@UsuarioAlteracaoId", System.Data.SqlDbType.Int).Value = model.usuario_alteracao_id;
                    sqlCommand.Parameters.Add("@bandeira_cartao_id", System.Data.SqlDbType.Int).Value = model.bandeira_cartao_id;
                    sqlCommand.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                DAO.MsgErroException.GeraMsgException("Metodo : BandeiraCartaoDAO.AtualizarRegistro\n Erro :" + ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Calling Dispose, including at the end of a using block, throws NotSupportedException, so
        /// the DAO must not be wrapped in using. The connection stays with whoever created it.
        /// </summary>
        public void Dispose()
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Deletes by model.bandeira_cartao_id and returns true only when at least one row was
        /// removed; an id with no row gives false.
        /// </summary>
        public bool ExcluirRegistro(BandeiraCartao model)
        {
            bool bRetorno = false;
            try
            {
                using (SqlCommand sqlCommand = _connection.CreateCommand())
                {
                    sqlCommand.CommandType = System.Data.CommandType.Text;
                    sqlCommand.CommandText = "DELETE FROM bandeira_cartao WHERE bandeira_cartao_id=@Id";
                    sqlCommand.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = model.bandeira_cartao_id;
                    if (sqlCommand.ExecuteNonQuery() > 0)
                    {
                        bRetorno = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Database errors propagate to the caller; unlike insert and update, nothing is
                // passed to GeraMsgException here.
                throw ex;
            }

            return bRetorno;
        }

        public List<BandeiraCartao> ListaTodosRegistros(BandeiraCartao model)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Maps a TEF code to its bandeira_nfe_id, returning 14 when no row has that codigo_tef.
        /// </summary>
        public int retornaCodigoCartao(string CodigoTef)
        {
            int iRetorno = 14;
            string sSql = "SELECT bandeira_nfe_id  FROM bandeira_cartao (NOLOCK) ";
            try  
            {
                using (SqlCommand sqlCommand = _connection.CreateCommand())
                {
                    sqlCommand.CommandType = System.Data.CommandType.Text;
                    sqlCommand.CommandText = sSql + " WHERE codigo_tef=@codigo_tef";
                    sqlCommand.Parameters.Add("@codigo_tef", System.Data.SqlDbType.NVarChar).Value = CodigoTef;

                   
                    using (SqlDataReader dataReader = sqlCommand.ExecuteReader())
                    {
                        if (dataReader.HasRows == true)
                        {
                            BandeiraCartao oModelFilho = new BandeiraCartao();

                            // Only the first row is read; if several rows share the code, which
                            // one wins depends on the order SQL Server returns them.
                            dataReader.Read();
                            // Column 0 is read as Int32 with no IsDBNull check, so a matching row
                            // must hold a non-null bandeira_nfe_id.
                            iRetorno = dataReader.GetInt32(0);
                           
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }


            return iRetorno;
        }

        /// <summary>
        /// Finds one card brand by primary key and returns null when there is no match.
        /// </summary>
        public BandeiraCartao LocalizarRegistro(params object[] Keys)
        {
            BandeiraCartao oModel = null;
            try
            {
                using (SqlCommand sqlCommand = _connection.CreateCommand())
                {
                    sqlCommand.CommandType = System.Data.CommandType.Text;
                    sqlCommand.CommandText = sSqlPadrao + " WHERE bandeira_cartao_id=@Id";
                    // Only Keys[0] is used; calling with no arguments throws
                    // IndexOutOfRangeException before any query runs.
                    sqlCommand.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = Keys[0];

                    using (SqlDataReader dataReader = sqlCommand.ExecuteReader())
                    {
                        if (dataReader.HasRows == true)
                        {
                            oModel = new BandeiraCartao();

                            dataReader.Read();
                            // The first three columns are read without null checks, so the id,
                            // percentual and nome_bandeira must be non-null in any row this reads.
                            oModel.bandeira_cartao_id = dataReader.GetInt32(0);
                            oModel.percentual = dataReader.GetDecimal(1);
                            oModel.nome_bandeira = dataReader.GetString(2);
                         
                            // Nullable columns fall back to fixed defaults: empty strings for cnpj
                            // and codigo_tef, 0 for fornecedor and prazo, 99 for bandeira_nfe_id
                            // and "N" for inativa. Columns 3 to 6 aren't mapped here.
                            oModel.cnpj = !dataReader.IsDBNull(7) ? dataReader.GetString(7) : "";
                            oModel.codigo_tef = !dataReader.IsDBNull(8) ? dataReader.GetString(8) : "";
                            oModel.fornecedor_id = !dataReader.IsDBNull(9) ? dataReader.GetInt32(9) : 0;
                            oModel.prazo_recebimento = !dataReader.IsDBNull(10) ? dataReader.GetInt32(10) : 0;
                            oModel.bandeira_nfe_id = !dataReader.IsDBNull(11) ? dataReader.GetInt32(11) : 99;
                            oModel.inativa = !dataReader.IsDBNull(12) ? dataReader.GetString(12) : "N";
                           
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }


            return oModel;
        }

        /// <summary>
        /// Looks up bandeira_nfe by id and reuses BandeiraCartao as the carrier, returning null
        /// when nothing matches.
        /// </summary>
        public BandeiraCartao LocalizarRegistroBandeiraNFe(params object[] Keys)
        {
            BandeiraCartao oModel = null;
            string sSql = "SELECT bandeira_nfe_id, nome_bandeira_nfe from bandeira_nfe  (NOLOCK) ";

            try
            {
                using (SqlCommand sqlCommand = _connection.CreateCommand())
                {
                    sqlCommand.CommandType = System.Data.CommandType.Text;
                    sqlCommand.CommandText = sSql + " WHERE bandeira_nfe_id=@Id";
                    sqlCommand.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = Keys[0];

                    using (SqlDataReader dataReader = sqlCommand.ExecuteReader())
                    {
                        if (dataReader.HasRows == true)
                        {
                            oModel = new BandeiraCartao();

                            dataReader.Read();
                            // The bandeira_nfe id goes into bandeira_cartao_id and
                            // nome_bandeira_nfe goes into nome_bandeira; callers must read those
                            // two properties, because the other fields keep their defaults.
                            oModel.bandeira_cartao_id = dataReader.GetInt32(0);
                            oModel.nome_bandeira = dataReader.GetString(1);

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }


            return oModel;
        }


        /// <summary>
        /// Same mapping as LocalizarRegistro but filtered by codigo_tef. When several rows share
        /// the code, only the first one returned is mapped, and null means no match.
        /// </summary>
        public BandeiraCartao LocalizarCodTef(string CodTef)
        {
            BandeiraCartao oModel = null;
            try
            {
                using (SqlCommand sqlCommand = _connection.CreateCommand())
                {
                    sqlCommand.CommandType = System.Data.CommandType.Text;
                    sqlCommand.CommandText = sSqlPadrao + " WHERE codigo_tef=@codigo_tef";
                    sqlCommand.Parameters.Add("@codigo_tef", System.Data.SqlDbType.NVarChar).Value = CodTef;

                    using (SqlDataReader dataReader = sqlCommand.ExecuteReader())
                    {
                        if (dataReader.HasRows == true)
                        {
                            oModel = new BandeiraCartao();

                            dataReader.Read();
                            oModel.bandeira_cartao_id = dataReader.GetInt32(0);
                            oModel.percentual = dataReader.GetDecimal(1);
                            oModel.nome_bandeira = dataReader.GetString(2);
                            oModel.cnpj = !dataReader.IsDBNull(7) ? dataReader.GetString(7) : "";
                            oModel.codigo_tef = !dataReader.IsDBNull(8) ? dataReader.GetString(8) : "";
                            oModel.fornecedor_id = !dataReader.IsDBNull(9) ? dataReader.GetInt32(9) : 0;
                            oModel.prazo_recebimento = !dataReader.IsDBNull(10) ? dataReader.GetInt32(10) : 0;
                            // A NULL bandeira_nfe_id becomes 99, the same default the other
                            // mappers use.
                            oModel.bandeira_nfe_id = !dataReader.IsDBNull(11) ? dataReader.GetInt32(11) : 99;

                            oModel.inativa = !dataReader.IsDBNull(12) ? dataReader.GetString(12) : "N";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }


            return oModel;
        }

        /// <summary>
        /// Runs the given SQL text as-is and returns all result rows in a new DataTable.
        /// </summary>
        public DataTable getDataTable(string sqlConsulta)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = sqlConsulta;
                try
                {
                    SqlDataAdapter da = new SqlDataAdapter(command);
                    DataTable tabela = new DataTable();
                    // Fill opens the connection itself if it is closed and closes it afterward, so
                    // this method, unlike the rest, also works on a closed connection.
                    da.Fill(tabela);
                    return tabela;
                }
                catch (Exception erro)
                {
                    // Errors are rethrown unchanged; the command is still disposed by the
                    // enclosing using.
                    throw erro;

                }


            }
        }


        /// <summary>
        /// Streams rows from sSqlPadrao with optional trailing SQL text. As an iterator, nothing
        /// runs until enumeration starts, and the command and reader stay open until enumeration
        /// finishes or the enumerator is disposed.
        /// </summary>
        public IEnumerable<BandeiraCartao> TodosRegistros(string cWHERE)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;

                // An empty string runs the bare select. Any other text is concatenated after the
                // FROM clause. For example, "WHERE inativa = 'N'" produces "... FROM
                // bandeira_cartao (NOLOCK) WHERE inativa = 'N'". A null cWHERE also takes the else
                // branch, and concatenating null adds nothing.
                if (cWHERE == "")
                {
                    command.CommandText = sSqlPadrao;
                }
                else
                {
                    command.CommandText = sSqlPadrao + cWHERE;
                }


                // While this reader is open, another command on the same connection can fail
                // unless the connection string enables multiple active result sets, so enumerate
                // to the end before reusing the DAO.
                using (SqlDataReader dataReader = command.ExecuteReader())
                {
                    while (dataReader.Read())
                    {
                        // Unlike the single-row lookups, this mapping also fills
                        // usuario_cadastro_id, with 0 for NULL. The other nullable columns get the
                        // same defaults, and columns 3, 4 and 6 are left unmapped.
                        yield return new BandeiraCartao
                        {
                            bandeira_cartao_id = dataReader.GetInt32(0),
                            percentual = dataReader.GetDecimal(1),
                            nome_bandeira = dataReader.GetString(2),
                         
                            usuario_cadastro_id = !dataReader.IsDBNull(5) ? dataReader.GetInt32(5) : 0,
                            cnpj = !dataReader.IsDBNull(7) ? dataReader.GetString(7) : "",
                            codigo_tef = !dataReader.IsDBNull(8) ? dataReader.GetString(8) : "",
                            fornecedor_id = !dataReader.IsDBNull(9) ? dataReader.GetInt32(9) : 0,
                            prazo_recebimento = !dataReader.IsDBNull(10) ? dataReader.GetInt32(10) : 0,
                            bandeira_nfe_id = !dataReader.IsDBNull(11) ? dataReader.GetInt32(11) : 99,

                            inativa = !dataReader.IsDBNull(12) ? dataReader.GetString(12) : "N",
                        };
                    }
                }
            }
        }
    }
}
