/*
 * Stores and reads the carrier data of an outgoing note in nf_saida_transportador over a
 * SqlConnection passed to the constructor and never opened or closed here. Reads use SqlPadrao,
 * which joins each row to pessoa to get the carrier name and is mapped by column position.
 * Inserts, updates and deletes take no transaction, so they cannot run on a connection holding a
 * pending local transaction. Lookups are by note id, so one note is expected to have at most one
 * carrier row.
 */
using POJOS;
using System;
using System.Data;
using System.Data.SqlClient;

namespace DAO
{
    public class NfSaidaTransportadorDao
    {
        #region "Propriedades"

        private SqlConnection _connection;

        /// <summary>
        /// Column positions 0 to 11 here are the ordinals LocalizarRegistro reads. The INNER JOIN
        /// drops any row whose transportador_id has no pessoa, and NOLOCK applies only to
        /// nf_saida_transportador, not to pessoa.
        /// </summary>
        string SqlPadrao =
            " SELECT T.nf_saida_transportador_id , " +

            " T.nf_saida_id , " +
            " T.transportador_id , " +
            " P.nome_pessoa,  " +

            " T.peso_liquido , " +
            " T.peso_bruto , " +
            " T.placa , " +
            " T.uf_placa , " +
            " T.vol , " +
            " T.qvol , " +
            " T.esp , " +
            " T.marca " +
            "  FROM nf_saida_transportador T (NOLOCK)" +
            " INNER JOIN pessoa P ON (P.pessoa_id = T.transportador_id) ";


        #endregion

        public NfSaidaTransportadorDao(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// The model comes back unchanged; the generated nf_saida_transportador_id is not read
        /// back, so a later update or delete needs the row reloaded first.
        /// </summary>
        public NfSaidaTransportador InserirRegistro(NfSaidaTransportador model)
        {
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText =

                            " INSERT INTO nf_saida_transportador  "+
                            "  (nf_saida_id,  "+
                            "   transportador_id, "+
                            "   peso_liquido, "+
                            "   peso_bruto, "+
                            "   placa, "+
                            "   uf_placa, "+
                            "   vol, "+
                            "   qvol, "+
                            "   esp, "+
                            "   marca)"+
                            "  VALUES "+
                            "   (@nf_saida_id,  "+
                            "    @transportador_id, "+
                            "    @peso_liquido, "+
                            "    @peso_bruto, "+
                            "    @placa, "+
                            "    @uf_placa, "+
                            "    @vol, "+
                            "    @qvol, "+
                            "    @esp, "+
                            "    @marca) ";


                    cmd.Parameters.Add("@nf_saida_id", SqlDbType.Int).Value = model.nf_saida_id;
                    cmd.Parameters.Add("@transportador_id", SqlDbType.Int).Value = model.transportador_id;
                    cmd.Parameters.Add("@peso_liquido", SqlDbType.Decimal).Value = model.peso_liquido;
                    cmd.Parameters.Add("@peso_bruto", SqlDbType.Decimal).Value = model.peso_bruto;
                    cmd.Parameters.Add("@placa", SqlDbType.NVarChar).Value = model.placa;
                    cmd.Parameters.Add("@uf_placa", SqlDbType.NVarChar).Value = model.uf_placa;
                    cmd.Parameters.Add("@vol", SqlDbType.Int).Value = model.vol;

                    cmd.Parameters.Add("@qvol", SqlDbType.Int).Value = model.qvol;
                    cmd.Parameters.Add("@esp", SqlDbType.NVarChar).Value = model.esp;
                    cmd.Parameters.Add("@marca", SqlDbType.NVarChar).Value = model.marca;

                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return model;
        }

        /// <summary>
        /// Finds the row by nf_saida_transportador_id and rewrites every carrier field except
        /// nf_saida_id, which keeps its stored value.
        /// </summary>
        public void AtualizarRegistro(NfSaidaTransportador model)
        {
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "UPDATE nf_saida_transportador " +
                                      " SET " +
                                      "transportador_id = @transportador_id," +
                                      "  peso_liquido = @peso_liquido  ," +
                                      "               peso_bruto = @peso_bruto ,  " +
                                      "                placa = @placa  ,  " +
                                      "             uf_placa = @uf_placa ,  " +
                                      "                vol = @vol  ,  " +
                                      "             qvol = @qvol ,  " +
                                      "                esp = @esp  ,  " +
                                      "             marca = @marca   " +
                                      "              WHERE nf_saida_transportador_id = @nf_saida_transportador_id";

                    cmd.Parameters.Add("@nf_saida_transportador_id", SqlDbType.Int).Value = model.nf_saida_transportador_id;
                    cmd.Parameters.Add("@transportador_id", SqlDbType.Int).Value = model.transportador_id;
                    cmd.Parameters.Add("@peso_liquido", SqlDbType.Decimal).Value = model.peso_liquido;
                    cmd.Parameters.Add("@peso_bruto", SqlDbType.Decimal).Value = model.peso_bruto;
                    cmd.Parameters.Add("@placa", SqlDbType.NVarChar).Value = model.placa;

                    cmd.Parameters.Add("@uf_placa", SqlDbType.NVarChar).Value = model.uf_placa;
                    cmd.Parameters.Add("@vol", SqlDbType.Int).Value = model.vol;
                    cmd.Parameters.Add("@qvol", SqlDbType.Int).Value = model.qvol;
                    cmd.Parameters.Add("@esp", SqlDbType.NVarChar).Value = model.esp;
                    cmd.Parameters.Add("@marca", SqlDbType.NVarChar).Value = model.marca;

                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns true only if a row with that nf_saida_transportador_id was deleted.
        /// </summary>
        public bool ExcluirRegistro(NfSaidaTransportador model)
        {
            bool ok = false;
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "DELETE FROM nf_saida_transportador WHERE nf_saida_transportador_id=@Id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = model.nf_saida_transportador_id;
                    if (cmd.ExecuteNonQuery() > 0)
                    {
                        ok = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ok;
        }

        /// <summary>
        /// Keys[0] is the note id (nf_saida_id), not the carrier row id; if several rows share it,
        /// only the first one read is returned, and null when none exists.
        /// </summary>
        public NfSaidaTransportador LocalizarRegistro(params object[] Keys)
        {
            NfSaidaTransportador model = null;
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = SqlPadrao + "  WHERE nf_saida_id=@Id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];
                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.HasRows)
                        {
                            model = new NfSaidaTransportador();
                            dr.Read();

                            model.nf_saida_transportador_id = dr.GetInt32(0);
                            model.nf_saida_id = dr.GetInt32(1);
                            model.transportador_id = dr.GetInt32(2);
                            model.Transportador = dr.GetString(3);
                            model.peso_liquido = dr.GetDecimal(4);
                            model.peso_bruto = dr.GetDecimal(5);
                            // GetString and GetInt32 throw on NULL, so every one of these columns
                            // must be non-null in the row or the whole lookup fails.
                            model.placa = dr.GetString(6);
                            model.uf_placa = dr.GetString(7);
                            model.vol = dr.GetInt32(8);
                            model.qvol = dr.GetInt32(9);
                            model.esp = dr.GetString(10);
                            model.marca = dr.GetString(11);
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
        /// Returns all carrier rows of the note, with the column names of SqlPadrao, including the
        /// joined nome_pessoa.
        /// </summary>
        public DataTable getDataTable(int IdNfSaida)
        {
            using (var cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = SqlPadrao + " WHERE nf_saida_id=@Id";
                cmd.Parameters.Add("@Id", SqlDbType.Int).Value = IdNfSaida;

                try
                {
                    SqlDataAdapter da = new SqlDataAdapter(cmd);
                    DataTable dt = new DataTable();
                    da.Fill(dt);
                    return dt;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

    }
}
