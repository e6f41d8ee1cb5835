/*
 * Maps rows of the cst_ipi table to CstIpi objects and writes them back with parameterized INSERT,
 * UPDATE and DELETE commands over a connection passed in by the caller. Each method creates its
 * own SqlCommand on that shared connection and disposes it before returning, so the methods can be
 * called in any order. The connection must already be open, because nothing here opens it. Reads
 * go through sSqlPadrao, whose column order fixes the ordinals 0 to 2 used when building objects.
 * Insert and update failures are passed to MsgErroException.GeraMsgException and then rethrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using POJOS;

namespace DAO
{
    public class CstIpiDAO : IDao<CstIpi> , IDisposable
    {
        /// <summary>
        /// Every command uses this connection, and this class never opens, closes or disposes it,
        /// so its lifetime belongs to whoever constructed the DAO.
        /// </summary>
        private SqlConnection _connection;
        /// <summary>
        /// Base SELECT used by both lookup and listing. The WHERE text is appended directly after
        /// "(NOLOCK)", and readers depend on the order cod_cst_ipi, nome_ipi, tipo as ordinals 0, 1
        /// and 2.
        /// </summary>
        private string sSqlPadrao = "SELECT  " +
                    " cod_cst_ipi, " +
                    " nome_ipi , " +
                    " tipo " +
                    "     FROM cst_ipi (NOLOCK)";

        public CstIpiDAO(SqlConnection connection)
        {
            _connection = connection;
            
        }

        /// <summary>
        /// The key cod_cst_ipi is written as given rather than generated, so the returned model is
        /// the same object that was passed in, unchanged.
        /// </summary>
        public CstIpi InserirRegistro(CstIpi model)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {

                    command.CommandType = CommandType.Text;
                    command.CommandText = "INSERT INTO cst_ipi(" +
                                         "cod_cst_ipi, " +
                                         "nome_ipi , " +
                                         "tipo ) " +
                           " VALUES( " +
                           "  @cod_cst_ipi, @nome_ipi , @tipo)";

                    command.Parameters.Add("@cod_cst_ipi", SqlDbType.Int).Value = model.cod_cst_ipi;
                    command.Parameters.Add("@nome_ipi", SqlDbType.NVarChar).Value = model.nome_ipi;
                    command.Parameters.Add("@tipo", SqlDbType.NVarChar).Value = model.tipo;
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
               MsgErroException.GeraMsgException("Metodo : CstIpiDAO.InserirRegistro\n Erro :" + ex.Message);
                throw ex;
            }
            return model;
        }

        public void AtualizarRegistro(CstIpi model)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    // Rows are matched on cod_cst_ipi, so only nome_ipi and tipo can change; a
                    // code that matches no row updates zero rows without any error.
                    command.CommandText = " UPDATE cst_ipi " +
                                     "     SET           nome_ipi = @nome_ipi ,           tipo = @tipo    WHERE cod_cst_ipi = @cod_cst_ipi";
                    command.Parameters.Add("@cod_cst_ipi", SqlDbType.Int).Value = model.cod_cst_ipi;
                    command.Parameters.Add("@nome_ipi", SqlDbType.NVarChar).Value = model.nome_ipi;
                    command.Parameters.Add("@tipo", SqlDbType.NVarChar).Value = model.tipo;
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : CstIpiDAO.AtualizarRegistro\n Erro :" + ex.Message);
                throw ex;
            }
        }

        public void Dispose()
        {
            throw new NotImplementedException();
        }

        public bool ExcluirRegistro(CstIpi model)
        {
            bool retorno = false;

            try
            {

                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "DELETE FROM cst_ipi WHERE cod_cst_ipi=@cod_cst_ipi";
                    command.Parameters.Add("@cod_cst_ipi", SqlDbType.Int).Value = model.cod_cst_ipi;
                    // Returns true when at least one row was deleted and false when no row had
                    // that code; only model.cod_cst_ipi is read.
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

        public List<CstIpi> ListaTodosRegistros(CstIpi model)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Only Keys[0] is used, bound as the Int parameter, and an empty array throws inside the
        /// try and is rethrown. Returns null when no row matches; otherwise the object is built
        /// from the first row only.
        /// </summary>
        public CstIpi LocalizarRegistro(params object[] Keys)
        {
            CstIpi retorno = null;

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;

                    command.CommandText = sSqlPadrao + " WHERE cod_cst_ipi=@cod_cst_ipi"; ;
                    command.Parameters.Add("@cod_cst_ipi", SqlDbType.Int).Value = Keys[0];
                    using (SqlDataReader rdr = command.ExecuteReader())
                    {
                        if (rdr.HasRows)
                        {
                            retorno = new CstIpi();
                            rdr.Read();
                            retorno.cod_cst_ipi = rdr.GetInt32(0);
                            retorno.nome_ipi = rdr.GetString(1);
                            retorno.tipo = rdr.GetString(2);

                        }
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
        /// Runs as an iterator, so the query is not executed until enumeration starts. The reader
        /// and command stay open until the loop finishes or the enumerator is disposed, so the
        /// connection must stay open for that whole time.
        /// </summary>
        public IEnumerable<CstIpi> TodosRegistros(string cWHERE)
        {
			using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
				
                // cWHERE is appended as raw text, so it must carry its own leading space and
                // keyword. For example, " WHERE cod_cst_ipi = 50" gives "...FROM cst_ipi (NOLOCK)
                // WHERE cod_cst_ipi = 50". A null value also falls to the else branch and adds
                // nothing.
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
						                     
                        yield return new CstIpi
                        {							
							cod_cst_ipi = reader.GetInt32(0),	
							nome_ipi = reader.GetString(1),	
							tipo = reader.GetString(2),	
                        };                        
                    }
                }
            }
		}
    }
}
