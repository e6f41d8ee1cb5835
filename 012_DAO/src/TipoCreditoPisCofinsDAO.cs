/*
 * Reads single tipo_credito_pis_cofins entries through a connection that the caller supplies and
 * keeps open.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using POJOS;

namespace DAO
{
    public class TipoCreditoPisCofinsDAO
    {
        private SqlConnection _connection;

        /// <summary>
        /// LocalizarRegistro reads ordinals 0 to 2 of this column list into credito_pis_cofins_id,
        /// cod_cred and desc_cred.
        /// </summary>
        private string sSqlPadrao = " SELECT tipo_credito_pis_cofins_id ,"
                                 + " tipo_credito_pis_cofins  ,"
                                 + " nome_tipo_credito_pis_cofins  "   
                                 + "  FROM tipo_credito_pis_cofins  (NOLOCK) ";


        public TipoCreditoPisCofinsDAO(SqlConnection connection)
        {
            _connection = connection;
        }


        /// <summary>
        /// Matches the tipo_credito_pis_cofins column against Keys[0], bound as Int. Returns null
        /// when nothing matches and maps only the first row otherwise. An empty Keys array throws
        /// before the query runs.
        /// </summary>
        public TipoCreditoPisCofins LocalizarRegistro(params object[ ] Keys)
        {
            TipoCreditoPisCofins item = null;
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = sSqlPadrao + " WHERE tipo_credito_pis_cofins=@Id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];
                    using (var dr = cmd.ExecuteReader())
                    {
                        if (dr.HasRows)
                        {
                            item = new TipoCreditoPisCofins();
                            dr.Read();
                            item.credito_pis_cofins_id = dr.GetInt32(0);
                            item.cod_cred = dr.GetString(1);
                            item.desc_cred= dr.GetString(2);
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                throw exp;
            }
            return item;
        }

        

    }
}
