/*
 * Manages the cardapio_impressora rows that link a cardapio to a printer, over a connection the
 * caller supplies and keeps open. Reads join impressora to add the printer name, while inserts,
 * updates and deletes touch only the link table. ExcluirCardapioImpressora removes all links of
 * one cardapio in a single statement, whereas ExcluirRegistro removes one link by its own id.
 */
using DB;
using POJOS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace DAO
{
	public class CardapioImpressoraDAO: IDao<CardapioImpressora>, IDisposable
	{
		private SqlConnection _connection;

		private string sSqlPadrao = "SELECT C.cardapio_impressora_id "
								 + ", C.cardapio_id "
								 + ", C.impressora_id "
                                 + ", I.nome_impressora"
							+ "     FROM cardapio_impressora C (NOLOCK) INNER JOIN impressora I (NOLOCK) ON (I.impressora_id = C.impressora_id) ";

		public CardapioImpressoraDAO(SqlConnection connection)
		{
			_connection = connection;
		}

		public CardapioImpressora InserirRegistro(CardapioImpressora model)
		{
			try
			{
				using(SqlCommand command = _connection.CreateCommand())
				{
					command.CommandType = CommandType.Text;
					command.CommandText = "INSERT INTO cardapio_impressora " 
                                         + "( cardapio_id " 
                                         + ", impressora_id "  
                                         + " ) " 
                                        +" Values " 
                                         + " ( @cardapio_id " 
                                         + ", @impressora_id "  
                                         + " )  SET @id = SCOPE_IDENTITY()";
					
				
					command.Parameters.Add("@cardapio_id", SqlDbType.Int).Value = model.cardapio_id;
					command.Parameters.Add("@impressora_id", SqlDbType.Int).Value = model.impressora_id;

					command.Parameters.AddWithValue("@id",0).Direction = ParameterDirection.Output;
					command.ExecuteNonQuery();
					model.cardapio_impressora_id = Convert.ToInt32(command.Parameters["@id"].Value);
				}

			}
			catch(Exception ex)
			{
                MsgErroException.GeraMsgException("Metodo : CardapioImpressoraDAO.InserirRegistro\n Erro :" + ex.Message);
			 
				throw ex;
			}

			return model;
		}

		/// <summary>
		/// Changes only impressora_id of the link whose cardapio_impressora_id matches; cardapio_id
		/// keeps its stored value. An id that matches no row changes nothing and raises no error.
		/// </summary>
		public void AtualizarRegistro(CardapioImpressora model)
		{
			try
			{
				using(SqlCommand command = _connection.CreateCommand())
				{
					command.CommandType = CommandType.Text;
					command.CommandText = " UPDATE cardapio_impressora " 
                                     + "     SET impressora_id = @impressora_id  " 
                                        + "   WHERE cardapio_impressora_id = @cardapio_impressora_id";
					
					command.Parameters.Add("@impressora_id", SqlDbType.Int).Value = model.impressora_id;
					command.Parameters.Add("@cardapio_impressora_id", SqlDbType.Int).Value = model.cardapio_impressora_id;

					command.ExecuteNonQuery();
				}
			}
			catch(Exception ex)
			{
                MsgErroException.GeraMsgException("Metodo : CardapioImpressoraDAO.AtualizarRegistro\n Erro :" + ex.Message);
				throw ex;
			}
		}

        public void Dispose()
        {
        }

        /// <summary>
        /// Deletes one link by cardapio_impressora_id and returns true when a row was removed.
        /// </summary>
        public bool ExcluirRegistro(CardapioImpressora model)
		{
			 bool bRetorno = false;
			 try
			 {
				 using(SqlCommand command = _connection.CreateCommand())
				 {
					 command.CommandType = CommandType.Text;
					 command.CommandText = "DELETE FROM cardapio_impressora " 
                                         + " WHERE cardapio_impressora_id=@cardapio_impressora_id";
					 
					 command.Parameters.Add("@cardapio_impressora_id", SqlDbType.Int).Value = model.cardapio_impressora_id;

					 if(command.ExecuteNonQuery() > 0)
						 bRetorno = true;
				 }
			 }
			 catch(Exception ex)
			 {
				 throw ex;
			 }
			 return bRetorno;
		}

		/// <summary>
		/// Deletes every link of the given cardapio. Returns true when at least one existed, so
		/// false means there was nothing to remove, not a failure.
		/// </summary>
		public bool ExcluirCardapioImpressora(int IdCardapio)
		{
			bool bRetorno = false;
			try
			{
				using(SqlCommand command = _connection.CreateCommand())
				{
					command.CommandType = CommandType.Text;
					command.CommandText = "DELETE FROM cardapio_impressora "
										+ " WHERE cardapio_id=@cardapio_id";

					command.Parameters.Add("@cardapio_id", SqlDbType.Int).Value = IdCardapio;

					if(command.ExecuteNonQuery() > 0)
						bRetorno = true;
				}
			}
			catch(Exception ex)
			{
				throw ex;
			}
			return bRetorno;
		}

		/// <summary>
		/// Keys[0] is compared with C.cardapio_id, not with the link id. For a cardapio with
		/// several printers, only the first row returned is mapped; the result is null when it has
		/// none.
		/// </summary>
		public CardapioImpressora LocalizarRegistro(params object[] Keys)
		{
			CardapioImpressora model = null;

			try
			{
				using(SqlCommand command = _connection.CreateCommand())
				{
					command.CommandType = CommandType.Text;
					command.CommandText = sSqlPadrao + " WHERE C.cardapio_id=@Id";

					command.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];

					using(SqlDataReader reader = command.ExecuteReader())
					{		
						if(reader.HasRows)
						{
							model = new CardapioImpressora();
	 						reader.Read();
							 
							 model.cardapio_impressora_id =  reader.GetInt32(0) ;	 
							 model.cardapio_id =  reader.GetInt32(1) ;	 
							 model.impressora_id =  reader.GetInt32(2) ;
                             // GetString throws if nome_impressora is NULL.
                             model.nome_impressora = reader.GetString(3);

            }
          }
				}

			}
			catch(Exception ex)
			{
				throw ex;
			}
			return model;
		}

		public IEnumerable<CardapioImpressora> TodosRegistros(string cWHERE)
		{
			using(SqlCommand command = _connection.CreateCommand())
			{
				command.CommandType = CommandType.Text;

				if(cWHERE == "")
				{
					command.CommandText = sSqlPadrao;
				}
				else
				{
					command.CommandText = sSqlPadrao + cWHERE;
				}

				using(SqlDataReader reader = command.ExecuteReader())
				{
					while(reader.Read())
					{
						yield return new CardapioImpressora()
						{   
							 cardapio_impressora_id =  reader.GetInt32(0) ,	 
							 cardapio_id =  reader.GetInt32(1) ,	 
							 impressora_id =  reader.GetInt32(2) ,
                             nome_impressora = reader.GetString(3)
            };
					}
				}
			}
		}
	}
}
