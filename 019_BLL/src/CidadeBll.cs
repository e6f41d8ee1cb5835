/*
 * Looks up a Cidade by its code string through CidadeDAO, on a connection opened and disposed
 * within the call. It returns whatever the DAO yields and rethrows any exception.
 */
using DAO;
using DB;
using POJOS;
using System;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace BLL
{
    public class CidadeBll
    {
        public Cidade LocalizarRegistro(string CodCidade)
        {
            Cidade model = null;
            try
            {
                using (SqlConnection conexao = new ConexaoSql().Open())
                {
                    model = new CidadeDAO(conexao).LocalizarRegistro(CodCidade);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return model;
        }
    }
}
