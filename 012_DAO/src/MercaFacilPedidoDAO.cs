/*
 * Reads and writes rows of the merca_facil_pedido table, which pair a pedido_id with an
 * nf_saida_id for an empresa_id. All work goes through one SqlConnection handed in by the caller,
 * which is never opened or closed here, so it must already be open. Each method builds its own
 * SqlCommand on that connection. The insert returns the model carrying its new identity, the
 * update rewrites nf_saida_id for a pedido_id, and the two readers map the shared SELECT into
 * MercaFacilPedido objects. Write failures go through MsgErroException and are then rethrown.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using System.Windows.Forms;
using POJOS;


namespace DAO
{
    public class MercaFacilPedidoDAO
    {
        private SqlConnection _connection;
        /// <summary>
        /// Shared column list whose order the readers depend on: ordinal 0 is
        /// merca_facil_pedido_id, 1 pedido_id, 2 nf_saida_id, 3 empresa_id. The trailing space lets
        /// a WHERE clause be appended directly.
        /// </summary>
        private string sSqlPadrao = "SELECT merca_facil_pedido_id " +
            "        ,pedido_id " +
            "        ,nf_saida_id " +
            "         ,empresa_id " +
            "    FROM merca_facil_pedido (NOLOCK) ";


        public MercaFacilPedidoDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        public MercaFacilPedido InserirRegistro(MercaFacilPedido model)
        {
            try
            {
                using (SqlCommand Command = _connection.CreateCommand())
                {
                    Command.CommandType = CommandType.Text;
                    // The INSERT and the SET run in one batch, so SCOPE_IDENTITY() returns the
                    // identity created by this INSERT, and it comes back through @id.
                    Command.CommandText = "INSERT INTO merca_facil_pedido(pedido_id,nf_saida_id,empresa_id )  " +
                        "VALUES(@pedido_id,@nf_saida_id,@empresa_id) " +
                        "SET @id = SCOPE_IDENTITY()";
                    Command.Parameters.Add("@pedido_id", SqlDbType.NVarChar).Value = model.pedido_id;
                    Command.Parameters.Add("@nf_saida_id", SqlDbType.NVarChar).Value = model.nf_saida_id;
                    Command.Parameters.Add("@empresa_id", SqlDbType.Int).Value = model.empresa_id;   
                  
                    // AddWithValue with 0 makes @id an Int output parameter. After execution its
                    // Value holds the new key, which is converted to int and written into the same
                    // model that is returned.
                    Command.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                    Command.ExecuteNonQuery();

                    model.merca_facil_pedido_id = Convert.ToInt32(Command.Parameters["@id"].Value);
                    
                }
                return model;
            }
            catch(Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : InsereRegistro\n Erro :" + ex.Message);
                throw(ex);
            }
        }

        /// <summary>
        /// Every row with the given pedido_id gets the new nf_saida_id, and nothing checks whether
        /// any row matched.
        /// </summary>
        public void AtualizarRegistro(int pedido_id, int nf_saida_id, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand Command = _connection.CreateCommand())
                {
                    Command.CommandType = CommandType.Text;
                    Command.CommandText = " UPDATE merca_facil_pedido  " +
                   "    SET nf_saida_id = @nf_saida_id " +  
                   "  WHERE pedido_id = @pedido_id";

                    Command.Parameters.Add("@pedido_id", SqlDbType.NVarChar).Value = pedido_id;
                    Command.Parameters.Add("@nf_saida_id", SqlDbType.NVarChar).Value = nf_saida_id;

              

                    // ADO.NET requires a command to carry the connection's pending transaction, so
                    // a caller inside a transaction must pass it here or ExecuteNonQuery throws.
                    if (Tran != null)
                    {
                        Command.Transaction = Tran;
                    }
                    Command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : BancoDAO.AtualizarRegistro\n Erro :" + ex.Message);
                throw (ex);
            }
        }


        /// <summary>
        /// Looks up by pedido_id taken from Keys[0], so an empty Keys throws
        /// IndexOutOfRangeException. Returns null when nothing matches. Only nf_saida_id is filled,
        /// from the first row read, with NULL becoming 0; the other properties keep their defaults.
        /// </summary>
        public MercaFacilPedido LocalizarRegistro(params object[] Keys)
        {
            MercaFacilPedido _object = null;
            try
            {
                using (SqlCommand Command = _connection.CreateCommand())
                {
                    Command.CommandType = CommandType.Text;
                    Command.CommandText = sSqlPadrao + " WHERE pedido_id=@Id";
                    Command.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];

                    using (SqlDataReader reader = Command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            _object = new MercaFacilPedido();

                            reader.Read();


                            _object.nf_saida_id = !reader.IsDBNull(2) ? reader.GetInt32(2) : 0;
      
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }
            return _object;
        }

        /// <summary>
        /// Lazy iterator: the query does not run until enumeration starts, and the open reader
        /// keeps the connection busy until the loop ends or the enumerator is disposed. cWHERE is
        /// appended verbatim, and null acts like "" because concatenating null adds nothing. NULL
        /// columns map to 0.
        /// </summary>
        public IEnumerable<MercaFacilPedido> TodosRegistros(string cWHERE)
        {
            using (SqlCommand Command = _connection.CreateCommand())
            {
                Command.CommandType = CommandType.Text;
                if (cWHERE == "")
                {
                    Command.CommandText = sSqlPadrao;
                }
                else
                {
                    Command.CommandText = sSqlPadrao + cWHERE;
                }
                using (SqlDataReader reader = Command.ExecuteReader())
                {

                    while (reader.Read())
                    {
                        yield return new MercaFacilPedido
                        {
                            merca_facil_pedido_id = !reader.IsDBNull(0) ? reader.GetInt32(0) : 0,
                            pedido_id = !reader.IsDBNull(1) ? reader.GetInt32(1) : 0,
                            nf_saida_id = !reader.IsDBNull(2) ? reader.GetInt32(2) : 0,
                            empresa_id = !reader.IsDBNull(3) ? reader.GetInt32(3) : 0,                            
                        };
                    }
                }
            }
        }


    }
}
