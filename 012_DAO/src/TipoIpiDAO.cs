using POJOS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace DAO
{
    public class TipoIpiDAO : IDao<TipoIpi>, IDisposable
    {

        private SqlConnection _connection;

        /// <summary>
        /// The NOLOCK hint lets reads run without taking shared locks, so results can include rows
        /// changed by transactions that have not yet committed.
        /// </summary>
        private string sSqlPadrao = "SELECT  tipo_ipi_id , nome_tipo_ipi , cod_cst_ipi_entrada ,cod_cst_ipi_saida ,        cod_enquadramento_ipi_inicial  ,cod_enquadramento_ipi_final      FROM tipo_ipi (NOLOCK)";

        public TipoIpiDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Inserts the name and the four codes, and the database assigns the key. That key is not
        /// read back, so the returned instance still carries whatever tipo_ipi_id it had on entry.
        /// </summary>
        public TipoIpi InserirRegistro(TipoIpi model)
        {

            try
            {


                using (SqlCommand command = _connection.CreateCommand())
                {

                    command.CommandType = CommandType.Text;
                    command.CommandText = "INSERT INTO tipo_ipi( nome_tipo_ipi , cod_cst_ipi_entrada ,cod_cst_ipi_saida ,  cod_enquadramento_ipi_inicial  ,cod_enquadramento_ipi_final)  VALUES( @nome_tipo_ipi , @cod_cst_ipi_entrada , @cod_cst_ipi_saida ,  @cod_enquadramento_ipi_inicial  , @cod_enquadramento_ipi_final)";

                    command.Parameters.Add("@nome_tipo_ipi", SqlDbType.NVarChar).Value = model.nome_tipo_ipi;

                    command.Parameters.Add("@cod_cst_ipi_entrada", SqlDbType.Int).Value = model.cod_cst_ipi_entrada;
                    command.Parameters.Add("@cod_cst_ipi_saida", SqlDbType.Int).Value = model.cod_cst_ipi_saida;
                    command.Parameters.Add("@cod_enquadramento_ipi_inicial", SqlDbType.Int).Value = model.cod_enquadramento_ipi_inicial;
                    command.Parameters.Add("@cod_enquadramento_ipi_final", SqlDbType.Int).Value = model.cod_enquadramento_ipi_final;



                    command.ExecuteNonQuery();


                }

            }
            catch (Exception err)
            {

                // The text passed here combines a method label with the exception message, and the
                // exception is then rethrown.
                MsgErroException.GeraMsgException("Metodo : TipoIpiDAO.InsereRegistro" +
                                                   "\n Erro :" + err.Message);

                throw err;
            }
            return model;

        }

        /// <summary>
        /// Rewrites the name and all four codes of the row whose key is model.tipo_ipi_id. A key
        /// that matches no row updates nothing and raises no error.
        /// </summary>
        public void AtualizarRegistro(TipoIpi model)
        {
            try
            {

                using (SqlCommand command = _connection.CreateCommand())
                {

                    command.CommandType = CommandType.Text;

                    command.CommandText = " UPDATE tipo_ipi " +
                                          "     SET           nome_tipo_ipi = @nome_tipo_ipi ,           cod_cst_ipi_entrada = @cod_cst_ipi_entrada ," +
                                          "           cod_cst_ipi_saida = @cod_cst_ipi_saida ,           cod_enquadramento_ipi_inicial = @cod_enquadramento_ipi_inicial ," +
                                          "           cod_enquadramento_ipi_final = @cod_enquadramento_ipi_final    WHERE tipo_ipi_id = @tipo_ipi_id";



                    command.Parameters.Add("@nome_tipo_ipi", SqlDbType.NVarChar).Value = model.nome_tipo_ipi;


                    command.Parameters.Add("@cod_cst_ipi_entrada", SqlDbType.Int).Value = model.cod_cst_ipi_entrada;
                    command.Parameters.Add("@cod_cst_ipi_saida", SqlDbType.Int).Value = model.cod_cst_ipi_saida;
                    command.Parameters.Add("@cod_enquadramento_ipi_inicial", SqlDbType.Int).Value = model.cod_enquadramento_ipi_inicial;
                    command.Parameters.Add("@cod_enquadramento_ipi_final", SqlDbType.Int).Value = model.cod_enquadramento_ipi_final;


                    command.Parameters.Add("@tipo_ipi_id", SqlDbType.Int).Value = model.tipo_ipi_id;

                    command.ExecuteNonQuery();



                }
            }
            catch (Exception err)
            {
                MsgErroException.GeraMsgException("Metodo : TipoIpiDAO.AtualizarRegistro" +
                                                   "\n Erro :" + err.Message);
                throw err;
            }
        }

        /// <summary>
        /// Does nothing, so the caller's connection stays open.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Returns true only when the DELETE removed at least one row; a missing id gives false
        /// rather than an exception.
        /// </summary>
        public bool ExcluirRegistro(TipoIpi model)
        {
            bool lResult = false;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "DELETE FROM tipo_ipi WHERE tipo_ipi_id=@tipo_ipi_id";

                    command.Parameters.Add("@tipo_ipi_id", SqlDbType.Int).Value = model.tipo_ipi_id;

                    if (command.ExecuteNonQuery() > 0)
                    {
                        lResult = true;
                    }


                }
            }
            catch (Exception err)
            {
                throw err;
            }

            return lResult;

        }

        public List<TipoIpi> ListaTodosRegistros(TipoIpi model)
        {
            return null;
        }

        /// <summary>
        /// Looks up a record by primary key, using only Keys[0]. Returns null when no row matches,
        /// and an empty Keys array throws before any query runs.
        /// </summary>
        public TipoIpi LocalizarRegistro(params object[] Keys)
        {
            TipoIpi model = null;



            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;


                    command.CommandText = sSqlPadrao + " WHERE tipo_ipi_id=@tipo_ipi_id";
                    command.Parameters.Add("@tipo_ipi_id", SqlDbType.Int).Value = Keys[0];

                    using (SqlDataReader leitor = command.ExecuteReader())
                    {

                        if (leitor.HasRows)
                        {
                            model = new TipoIpi();

                            // Only the first row is mapped. All six columns are copied with
                            // GetString or GetInt32, which throw on NULL, so every column of the
                            // matched row must be non-null.
                            leitor.Read();

                            model.tipo_ipi_id = leitor.GetInt32(0);

                            model.nome_tipo_ipi = leitor.GetString(1);

                            model.cod_cst_ipi_entrada = leitor.GetInt32(2);
                            model.cod_cst_ipi_saida = leitor.GetInt32(3);
                            model.cod_enquadramento_ipi_inicial = leitor.GetInt32(4);
                            model.cod_enquadramento_ipi_final = leitor.GetInt32(5);

                        }
                    }


                }
            }
            catch (Exception err)
            {
                throw err;
            }
            return model;

        }

        /// <summary>
        /// Lazy iterator: the query runs when enumeration begins, and the open reader keeps the
        /// connection busy until enumeration finishes or the enumerator is disposed.
        /// </summary>
        public IEnumerable<TipoIpi> TodosRegistros(string cWHERE)
        {

            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;

                // The filter is concatenated after "(NOLOCK)" as given, so it needs its own
                // leading space and WHERE. For example, " WHERE tipo_ipi_id > 10" produces "...
                // FROM tipo_ipi (NOLOCK) WHERE tipo_ipi_id > 10". A null filter adds nothing and
                // returns all rows.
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
                        // Every column is read with a getter that does not accept NULL, so a NULL
                        // anywhere in a row throws during enumeration, after the earlier rows have
                        // already been yielded.
                        yield return new TipoIpi()
                        {
                            tipo_ipi_id = reader.GetInt32(0),
                            nome_tipo_ipi = reader.GetString(1),
                            cod_cst_ipi_entrada = reader.GetInt32(2),
                            cod_cst_ipi_saida = reader.GetInt32(3),
                            cod_enquadramento_ipi_inicial = reader.GetInt32(4),
                            cod_enquadramento_ipi_final = reader.GetInt32(5)

                        };
                    }
                }
            }
        }
    }
}
