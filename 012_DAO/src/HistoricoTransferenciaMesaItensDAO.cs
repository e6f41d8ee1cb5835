using POJOS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace DAO
{
    public class HistoricoTransferenciaMesaItensDAO
    {
        private SqlConnection _connection;

        string sSqlPadrao = "SELECT     I.historico_transferencia_mesa_itens_id " +
                            " , I.historico_transferencia_mesa_id " +
                            " ,            I.cardapio_id " +
                            " ,   C.nome_cardapio "+
                            "       FROM historico_transferencia_mesa_itens I (NOLOCK)" +
                            "       INNER JOIN cardapio C (NOLOCK) ON (C.cardapio_id = I.cardapio_id) ";

        public HistoricoTransferenciaMesaItensDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// model.historico_transferencia_mesa_id is stored as given, for example the key that
        /// HistoricoTransferenciaMesaDAO.InserirRegistro writes back into its model. When Tran is
        /// not null it is attached, so this insert joins that transaction.
        /// </summary>
        public HistoricoTransferenciaMesaItens InserirRegistro(HistoricoTransferenciaMesaItens model,SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "INSERT INTO historico_transferencia_mesa_itens" +
                                      "(historico_transferencia_mesa_id" +
                                      ", cardapio_id)" +

                             " VALUES(@historico_transferencia_mesa_id" +
                                      ", @cardapio_id) SET @id = SCOPE_IDENTITY()";

                    cmd.Parameters.Add("@historico_transferencia_mesa_id", SqlDbType.Int).Value = model.historico_transferencia_mesa_id;
                    cmd.Parameters.Add("@cardapio_id", SqlDbType.Int).Value = model.cardapio_id;
                  
                    cmd.Parameters.AddWithValue("@id",0).Direction = ParameterDirection.Output;

                    if (Tran != null)
                    {
                        cmd.Transaction = Tran;
                    }

                    cmd.ExecuteNonQuery();

                    // @id carries SCOPE_IDENTITY from the same batch; e.g. a new item with
                    // identity 15 gets historico_transferencia_mesa_itens_id 15.
                    model.historico_transferencia_mesa_itens_id = Convert.ToInt32(cmd.Parameters["@id"].Value);

                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : HistoricoTransferenciaMesaItensDAO.InserirRegistro\n Erro :" + ex.Message);
                throw ex;
            }

            return model;

        }

        /// <summary>
        /// Can move an item to another parent record or change its cardapio_id. It runs outside any
        /// transaction and reports nothing when the item id matches no row.
        /// </summary>
        public void AtualizarRegistro(HistoricoTransferenciaMesaItens model)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {

                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = " UPDATE historico_transferencia_mesa_itens " +
                                      "  SET historico_transferencia_mesa_id = @historico_transferencia_mesa_id" +
                                      "       ,cardapio_id = @cardapio_id" +
                                     " WHERE historico_transferencia_mesa_itens_id = @historico_transferencia_mesa_itens_id";

                    cmd.Parameters.Add("@historico_transferencia_mesa_id", SqlDbType.Int).Value = model.historico_transferencia_mesa_id;
                    cmd.Parameters.Add("@cardapio_id", SqlDbType.Int).Value = model.cardapio_id;
                    cmd.Parameters.Add("@historico_transferencia_mesa_itens_id", SqlDbType.Int).Value = model.historico_transferencia_mesa_itens_id;

                    cmd.ExecuteNonQuery();

                    

                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : HistoricoTransferenciaMesaItensDAO.AtualizarRegistro\n Erro :" + ex.Message);
                throw ex;
            }

        }

        /// <summary>
        /// Deletes by the item key alone; returns true when a row was removed.
        /// </summary>
        public bool ExcluirRegistro(HistoricoTransferenciaMesaItens model)
        {
            bool retorno = false;

            try
            {

                using (SqlCommand cmd = _connection.CreateCommand())
                {

                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "DELETE FROM historico_transferencia_mesa_itens  WHERE historico_transferencia_mesa_itens_id=@Id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = model.historico_transferencia_mesa_itens_id;

                    if (cmd.ExecuteNonQuery() > 0)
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

        /// <summary>
        /// Keys[0] is the item id. Because the query joins cardapio, an item whose cardapio row is
        /// missing yields null, just as an unknown id does.
        /// </summary>
        public HistoricoTransferenciaMesaItens LocalizarRegistro(params object[] Keys)
        {
            HistoricoTransferenciaMesaItens retorno = null;

            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {

                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = sSqlPadrao + " WHERE historico_transferencia_mesa_itens_id=@Id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];

                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.HasRows)
                        {

                            retorno = new HistoricoTransferenciaMesaItens();

                            dr.Read();
                            retorno.historico_transferencia_mesa_itens_id = dr.GetInt32(0);
                            retorno.historico_transferencia_mesa_id = dr.GetInt32(1);
                            retorno.cardapio_id = dr.GetInt32(2);
                            // nome_cardapio from the joined row is stored in nome_caradapio;
                            // GetString throws if that column is NULL.
                            retorno.nome_caradapio = dr.GetString(3);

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

        public IEnumerable<HistoricoTransferenciaMesaItens> TodosRegistros(string cWHERE)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                // The filter follows the base query's trailing space, e.g. "WHERE
                // I.historico_transferencia_mesa_id = 3" lists the items of record 3. Use I. or C.
                // prefixes for column names shared by both tables.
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
                        yield return new HistoricoTransferenciaMesaItens()
                        {

                            historico_transferencia_mesa_itens_id = reader.GetInt32(0),
                            historico_transferencia_mesa_id = reader.GetInt32(1),
                            cardapio_id = reader.GetInt32(2),
                            nome_caradapio = reader.GetString(3)

                        };
                    }
                }
            }


        }




    }
}
