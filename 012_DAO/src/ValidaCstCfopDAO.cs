/*
 * Maintains the validacaocstcfop table, which pairs a cod_cst and a tipo with a cfop, and answers
 * whether a given CST and CFOP pair is registered. Reads built on sSqlPadrao use a NOLOCK table
 * hint and map columns 1 to 3 by ordinal. validaCstCfop uses its own query and can join the
 * caller's transaction. Updates are matched on cod_cst alone and deletes on all three columns. All
 * commands run on the caller's connection, which this class never opens or closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using POJOS;
using System.Windows.Forms;
using DB;

namespace DAO
{
    public class ValidaCstCfopDAO : IDao<ValidaCstCfop>, IDisposable
    {
        /// <summary>
        /// Connection supplied by the caller and shared by every command. Dispose leaves it
        /// untouched.
        /// </summary>
        private SqlConnection _connection;

        // variavel com a ligação a conexão

        private string sSqlPadrao = " SELECT validacaocstcfop_id ,   cod_cst,   tipo ,   cfop     FROM validacaocstcfop (NOLOCK) ";


        public ValidaCstCfopDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        public ValidaCstCfop InserirRegistro(ValidaCstCfop model)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "INSERT INTO validacaocstcfop(cod_cst , tipo, cfop) " +
                        " VALUES(@cod_cst , @tipo, @cfop) SET @id = SCOPE_IDENTITY()";
                    command.Parameters.Add("@cod_cst", SqlDbType.NVarChar).Value = model.cod_cst;
                    command.Parameters.Add("@tipo", SqlDbType.NVarChar).Value = model.tipo;
                    command.Parameters.Add("@cfop", SqlDbType.NVarChar).Value = model.cfop;
                    command.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                    command.ExecuteNonQuery();
                    model.validacaocstcfop_id = Convert.ToInt32(command.Parameters["@id"].Value);
                }
                return model;
            }
            catch (Exception e)
            {
                // Reports the failure with the method name through
                // MsgErroException.GeraMsgException, then rethrows it to the caller.
                MsgErroException.GeraMsgException("Metodo : ValidaCstCfopDAO.InsereRegistro\n Erro :" + e.Message);
                throw (e);
            }

        }

        /// <summary>
        /// The WHERE clause uses cod_cst only, so every row with that cod_cst receives the same
        /// cfop and tipo. Zero matching rows is not treated as an error.
        /// </summary>
        public void AtualizarRegistro(ValidaCstCfop model)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = " UPDATE validacaocstcfop      " +
                                          " SET cfop = @cfop ,  " +
                                          "     tipo = @tipo   " +
                                          "WHERE cod_cst = @cod_cst";
                    command.Parameters.Add("@cod_cst", SqlDbType.NVarChar).Value = model.cod_cst;
                    command.Parameters.Add("@tipo", SqlDbType.NVarChar).Value = model.tipo;
                    command.Parameters.Add("@cfop", SqlDbType.NVarChar).Value = model.cfop;
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception e)
            {
                MsgErroException.GeraMsgException("Metodo : ValidaCstCfopDAO.AtualizarRegistro\n Erro :" + e.Message);
                throw (e);
            }
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// A row is removed only when cod_cst, tipo and cfop all match. Returns true if at least
        /// one row was deleted and false otherwise.
        /// </summary>
        public bool ExcluirRegistro(ValidaCstCfop model)
        {
            bool lRetorno = false;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "DELETE FROM validacaocstcfop  WHERE cod_cst=@cod_cst  and tipo = @tipo and cfop = @cfop";
                    command.Parameters.Add("@cod_cst", SqlDbType.NVarChar).Value = model.cod_cst;
                    command.Parameters.Add("@tipo", SqlDbType.NVarChar).Value = model.tipo;
                    command.Parameters.Add("@cfop", SqlDbType.NVarChar).Value = model.cfop;
                    // caso for excluido um registro retorna true 
                    if (command.ExecuteNonQuery() > 0)
                    {
                        lRetorno = true;
                    }
                }
            }
            catch (Exception erro)
            {
                throw (erro);
            }
            return lRetorno;
        }

        public List<ValidaCstCfop> ListaTodosRegistros(ValidaCstCfop model)
        {
            return TodosRegistros("").ToList();
        }

        /// <summary>
        /// Keys[0] is sent as NVarChar against validacaocstcfop_id. Only cod_cst, tipo and cfop are
        /// filled, so the id keeps its default value. Returns null when no row matches.
        /// </summary>
        public ValidaCstCfop LocalizarRegistro(params object[] Keys)
        {
            ValidaCstCfop lRetorno = null;
            try
            {

                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = sSqlPadrao + " WHERE validacaocstcfop_id=@validacaocstcfop_id";
                    command.Parameters.Add("@validacaocstcfop_id", SqlDbType.NVarChar).Value = Keys[0];
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            lRetorno = new ValidaCstCfop();
                            reader.Read();
                            lRetorno.cod_cst = reader.GetString(1);
                            lRetorno.tipo = reader.GetString(2);
                            lRetorno.cfop = reader.GetString(3);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }
            return lRetorno;
        }

        /// <summary>
        /// Fills a DataTable from any SQL text. Fill opens a closed connection and closes it again
        /// afterwards.
        /// </summary>
        public System.Data.DataTable getDataTable(string sqlConsulta)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = sqlConsulta;
                try
                {
                    SqlDataAdapter da = new SqlDataAdapter(command);
                    DataTable Dt = new DataTable();
                    da.Fill(Dt);
                    return Dt;
                }
                catch (Exception e)
                {
                    throw (e);
                }

            }

        }
        /// <summary>
        /// cWHERE is appended right after the NOLOCK hint, so it needs its own leading space. Rows
        /// are yielded lazily and, as in LocalizarRegistro, without setting validacaocstcfop_id.
        /// </summary>
        public IEnumerable<ValidaCstCfop> TodosRegistros(string cWHERE)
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
                    command.CommandText = sSqlPadrao + cWHERE;
                }
                // como estamos lendo mais de um registro usamos o Reader  
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new ValidaCstCfop
                        {
                            cod_cst = reader.GetString(1),
                            tipo = reader.GetString(2),
                            cfop = reader.GetString(3),

                        };
                    }
                }
            }
        }
        /// <summary>
        /// Returns true when at least one row pairs Cst with Cfop, whatever its tipo. This query
        /// has no NOLOCK hint. When Tran is given, the command is enlisted in it, which SqlClient
        /// requires while the connection has an open local transaction; pass null otherwise.
        /// </summary>
        public bool validaCstCfop(string Cst, string Cfop, SqlTransaction Tran)
        {
            bool lRetorno = false;
            string STR_SQL = "SELECT  validacaocstcfop_id FROM validacaocstcfop " +
                             "  WHERE cod_cst = @cod_cst AND cfop = @cfop ";
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = STR_SQL;
                    command.Parameters.Add("@cod_cst", SqlDbType.NVarChar).Value = Cst;
                    command.Parameters.Add("@cfop", SqlDbType.NVarChar).Value = Cfop;
                    if(Tran != null) 
                    {
                        command.Transaction = Tran;
                    }
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        // Only the presence of a row matters; the id that was read is never used.
                        if (reader.HasRows)
                        {
                            reader.Read();
                            lRetorno = true;

                        }
                    }
                }
            }
            catch (Exception erro)
            {
                throw (erro);
            }
            return lRetorno;

        }
    }
}
