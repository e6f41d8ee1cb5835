/*
 * Reads DESCRICAO, CODIGO and NCM from PRODUTOS into ProdutosImportacao objects, mapping CODIGO to
 * Ean. It only reads and never writes.
 */
using POJOS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace DAO
{
    public class ProdutosImportacaoDAO
    {
        private SqlConnection _connection;
        private String sSqlPadrao = @"SELECT 
          DESCRICAO , 
        CODIGO  , 
        NCM 
    FROM PRODUTOS (NOLOCK) ";

       public ProdutosImportacaoDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// This iterator is lazy: the query runs when enumeration starts, and the reader holds the
        /// caller's open connection until it ends. cWHERE is appended verbatim after "(NOLOCK) ",
        /// so it must include its WHERE keyword. All three columns are read as strings without null
        /// checks, so a NULL value throws.
        /// </summary>
        public IEnumerable<ProdutosImportacao> TodosRegistros(String cWHERE)
        {
            using (var cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                if (cWHERE == "")
                    cmd.CommandText = sSqlPadrao;
                else
                    cmd.CommandText = sSqlPadrao + cWHERE;

                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return
                            new ProdutosImportacao
                            {
                                Desricao = reader.GetString(0),
                                Ean = reader.GetString(1),
                                Ncm = reader.GetString(2),
                            };
                    }
                }
            }
        }

     

     

    }
}
