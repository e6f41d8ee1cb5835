/*
 * Stores Veiculo objects in the veiculo table over a SqlConnection passed in by the caller, with
 * insert, update, delete, lookup by id and listing methods, plus a raw query into a DataTable.
 * Each method creates its own command on the shared connection, and none opens or closes it. The
 * connection must therefore already be open, except for getDataTable, where SqlDataAdapter.Fill
 * opens a closed connection itself. Reads share the sSqlPadrao select and fill Veiculo from
 * columns by position. Insert and update failures are logged through
 * MsgErroException.GeraMsgException and then rethrown.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using POJOS;
using System.Data;

namespace DAO
{
    public  class VeiculoDAO : IDao<Veiculo>, IDisposable
    {
        private System.Data.SqlClient.SqlConnection _connection;
        private String sSqlPadrao = "SELECT veiculo_id , " +
        "        nome_veiculo  ," +
        "        placa , " +
        "        renavam  ," +
        "        tara ," +
        "        tpRod , " +
        "        tpCar , " +
        "        uf  ," +
        "        data_cadastro  , " +
        "        data_ultima_alteracao , " +
        "        usuario_cadastro_id , " +
        "        usuario_alteracao_id " +
        "    FROM veiculo (NOLOCK) ";

        public VeiculoDAO(System.Data.SqlClient.SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Inserts a vehicle, stores the new identity in model.veiculo_id and returns the same
        /// instance. data_cadastro and the alteration columns are not sent, so their values come
        /// from the table.
        /// </summary>
        public Veiculo InserirRegistro(Veiculo model)
        {
            try
            {
                using (System.Data.SqlClient.SqlCommand com = _connection.CreateCommand())
                {
                    com.CommandType = System.Data.CommandType.Text;
                    // The semicolon ends the INSERT, and SET @id = SCOPE_IDENTITY() then reads the
                    // identity that this INSERT produced in the same scope.
                    com.CommandText = "INSERT INTO veiculo(nome_veiculo,placa, renavam , tara , tpRod, tpCar, uf,  usuario_cadastro_id ) " +
                    " VALUES(" +
                    "@nome_veiculo,@placa, @renavam , @tara , @tpRod, @tpCar, @uf,@usuario_cadastro_id); " +
                    " SET @id = SCOPE_IDENTITY()";

                    com.Parameters.Add("@nome_veiculo", System.Data.SqlDbType.NVarChar).Value = model.nome_veiculo;
                    com.Parameters.Add("@placa", System.Data.SqlDbType.NVarChar).Value = model.placa;
                    // tara is sent as Int, which matches the GetInt32(4) used when reading it
                    // back.
                    com.Parameters.Add("@tara", System.Data.SqlDbType.Int).Value = model.tara;
                    com.Parameters.Add("@tpRod", System.Data.SqlDbType.NVarChar).Value = model.tpRod;
                    com.Parameters.Add("@tpCar", System.Data.SqlDbType.NVarChar).Value = model.tpCar;
                    com.Parameters.Add("@uf", System.Data.SqlDbType.NVarChar).Value = model.uf;
                    com.Parameters.Add("@usuario_cadastro_id", System.Data.SqlDbType.Int).Value = model.usuario_cadastro_id;
                    com.Parameters.Add("@renavam", System.Data.SqlDbType.NVarChar).Value = model.renavam;
                    com.Parameters.AddWithValue("@id", 0).Direction = System.Data.ParameterDirection.Output;

                    com.ExecuteNonQuery();
                    model.veiculo_id = Convert.ToInt32(com.Parameters["@id"].Value);
                }
            }
            catch (Exception e)
            {
                MsgErroException.GeraMsgException("Metodo : VeiculoDAO.InsereRegistro\n Erro :" + e.Message);
                throw e;
            }

            return model;
        }

        /// <summary>
        /// Updates the vehicle whose id is model.veiculo_id. renavam is not in the SET list, so it
        /// keeps its stored value. An id with no row changes nothing and raises no error.
        /// </summary>
        public void AtualizarRegistro(Veiculo model)
        {
            try
            {
                using (System.Data.SqlClient.SqlCommand com = _connection.CreateCommand())
                {
                    com.CommandType = System.Data.CommandType.Text;
                    com.CommandText =
                        " UPDATE veiculo " +
                        "      SET nome_veiculo = @nome_veiculo, " +
                        "           placa = @placa, " +
                        "           tara = @tara, " +
                        "           tpRod = @tpRod, " +
                        "           tpCar = @tpCar, " +
                        "           uf = @uf, " +
                        "           data_ultima_alteracao=@data_ultima_alteracao, " +
                        "          usuario_alteracao_id=@usuario_alteracao_id " +
                        "   WHERE veiculo_id = @veiculo_id";

                    com.Parameters.Add("@nome_veiculo", System.Data.SqlDbType.NVarChar).Value = model.nome_veiculo;
                    com.Parameters.Add("@placa", System.Data.SqlDbType.NVarChar).Value = model.placa;
                    com.Parameters.Add("@tara", System.Data.SqlDbType.Int).Value = model.tara;
                    com.Parameters.Add("@tpRod", System.Data.SqlDbType.NVarChar).Value = model.tpRod;
                    com.Parameters.Add("@tpCar", System.Data.SqlDbType.NVarChar).Value = model.tpCar;
                    com.Parameters.Add("@uf", System.Data.SqlDbType.NVarChar).Value = model.uf;
                    com.Parameters.Add("@data_ultima_alteracao", System.Data.SqlDbType.DateTime).Value = model.data_ultima_alteracao;
                    com.Parameters.Add("@usuario_alteracao_id", System.Data.SqlDbType.Int).Value = model.usuario_alteracao_id;
                    com.Parameters.Add("@veiculo_id", System.Data.SqlDbType.Int).Value = model.veiculo_id;

                    com.ExecuteNonQuery();
                }
            }
            catch (Exception e)
            {
                MsgErroException.GeraMsgException("Metodo : VeiculoDAO.AtualizarRegistro\n Erro :" + e.Message);
                throw e;
            }
        }

        /// <summary>
        /// Does nothing. The connection was supplied by the caller and is left open for the caller
        /// to close.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Returns true only when the DELETE removed at least one row.
        /// </summary>
        public Boolean ExcluirRegistro(Veiculo model)
        {
            Boolean retorno = false;
            try
            {
                using (System.Data.SqlClient.SqlCommand com = _connection.CreateCommand())
                {
                    com.CommandType = System.Data.CommandType.Text;
                    com.CommandText = "DELETE FROM veiculo WHERE veiculo_id=@Id";

                    com.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = model.veiculo_id;

                    if (com.ExecuteNonQuery() > 0)
                    {
                        retorno = true;
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return retorno;
        }

        /// <summary>
        /// Looks up by the id in Keys[0]. An empty Keys throws, and no match returns null. Only the
        /// first row is read, and GetString throws if any of the mapped text columns is NULL.
        /// </summary>
        public Veiculo LocalizarRegistro(params Object[] Keys)
        {
            Veiculo model = null;
            try
            {
                using (System.Data.SqlClient.SqlCommand com = _connection.CreateCommand())
                {
                    com.CommandType = System.Data.CommandType.Text;
                    com.CommandText = sSqlPadrao + " WHERE veiculo_id=@Id";
                    com.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = Keys[0];

                    using (System.Data.SqlClient.SqlDataReader reader = com.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            model = new Veiculo();
                            reader.Read();
                            model.veiculo_id = reader.GetInt32(0);
                            model.nome_veiculo = reader.GetString(1);
                            model.placa = reader.GetString(2);
                            model.renavam = reader.GetString(3);
                            model.tara = reader.GetInt32(4);
                            model.tpRod = reader.GetString(5);
                            model.tpCar = reader.GetString(6);
                            model.uf = reader.GetString(7);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return model;
        }

        /// <summary>
        /// Runs sqlConsulta exactly as given and buffers the whole result in a DataTable. Fill
        /// opens the connection if it is closed and returns it to that state afterwards.
        /// </summary>
        public System.Data.DataTable getDataTable(String sqlConsulta)
        {
            using (System.Data.SqlClient.SqlCommand comando = _connection.CreateCommand())
            {
                comando.CommandType = CommandType.Text;

                comando.CommandText = sqlConsulta;
                try
                {
                    SqlDataAdapter adapter = new SqlDataAdapter(comando);
                    DataTable tabela = new DataTable();
                    adapter.Fill(tabela);

                    return tabela;
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
        }

        /// <summary>
        /// Yields vehicles lazily. cWHERE is appended verbatim to the base select, and an empty
        /// string returns every row. The reader stays open on the shared connection until
        /// enumeration ends or the sequence is disposed, so finish the sequence before another
        /// reader runs on that connection.
        /// </summary>
        public IEnumerable<Veiculo> TodosRegistros(string cWHERE)
        {
            using (System.Data.SqlClient.SqlCommand command = _connection.CreateCommand())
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
                using (System.Data.SqlClient.SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new Veiculo
                        {
                            veiculo_id = reader.GetInt32(0), 
                            nome_veiculo = reader.GetString(1), 
                            placa = reader.GetString(2),
                            renavam = reader.GetString(3), 
                            tara = reader.GetInt32(4),
                            tpRod = reader.GetString(5), 
                            tpCar = reader.GetString(6),
                            uf = reader.GetString(7),
                        };
                    }
                }
            }
        }
    }
}
