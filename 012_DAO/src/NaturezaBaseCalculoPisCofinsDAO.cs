/*
 * Reads single entries of natureza_base_calculo_pis_cofins by their code, through a connection
 * that the caller supplies and keeps open.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using POJOS;

namespace DAO
{
    public class NaturezaBaseCalculoPisCofinsDAO
    {
        private SqlConnection _connection;

//NaturezaBaseCalculoPisCofins
        private string sSqlPadrao = " SELECT natureza_base_calculo_pis_cofins_id ,"
                                 +"  natureza_base_calculo_pis_cofins ,"
                                 +" nome_natureza_base_calculo_pis_cofins "  
                                 +"  FROM natureza_base_calculo_pis_cofins (NOLOCK) ";


        public NaturezaBaseCalculoPisCofinsDAO(SqlConnection connection)
        {
            _connection = connection;
        }


        /// <summary>
        /// Searches the code column natureza_base_calculo_pis_cofins, not the numeric id, binding
        /// Keys[0] as NVarChar; an empty Keys array throws before the query runs. Returns null when
        /// nothing matches. Otherwise it fills the id, code and name from the first row only, using
        /// ordinals 0 to 2, and GetString throws if the code or name is NULL.
        /// </summary>
        public NaturezaBaseCalculoPisCofins LocalizarRegistro(params object[ ] Keys)
        {
            NaturezaBaseCalculoPisCofins item = null;
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = sSqlPadrao + " WHERE natureza_base_calculo_pis_cofins=@Id";
                    cmd.Parameters.Add("@Id", SqlDbType.NVarChar).Value = Keys[0];
                    using (var dr = cmd.ExecuteReader())
                    {
                        if (dr.HasRows)
                        {
                            item = new NaturezaBaseCalculoPisCofins();
                            dr.Read();
                            item.natureza_base_calculo_pis_cofins_id= dr.GetInt32(0);
                            item.natureza_base_calculo_pis_cofins = dr.GetString(1);
                            item.nome_natureza_base_calculo_pis_cofins = dr.GetString(2);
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
