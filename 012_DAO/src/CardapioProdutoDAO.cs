using DB;
using POJOS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace DAO
{
	public class CardapioProdutoDAO: IDao<CardapioProduto>, IDisposable
	{
		private SqlConnection _connection;

		/// <summary>
		/// Readers depend on this order: ordinal 4 is C.preco_venda, 5 quantidade, 6 pizza and 7
		/// preco_venda_produto. The inner join hides rows whose produto_id has no produto row.
		/// </summary>
		private string sSqlPadrao = "SELECT C.cardapio_produto_id "
								 + ", C.cardapio_id "
								 + ", C.produto_id "
                                 + ", P.nome_produto"
                                 + ", C.preco_venda "
                                 + ", C.quantidade "
            + ", C.pizza "
						    + ", C.preco_venda_produto "
					    + "     FROM cardapio_produto C (NOLOCK) INNER JOIN produto P (NOLOCK) ON (P.produto_id = C.produto_id) ";

		public CardapioProdutoDAO(SqlConnection connection)
		{
			_connection = connection;
		}

		public CardapioProduto InserirRegistro(CardapioProduto model)
		{
			try
			{
				using(SqlCommand command = _connection.CreateCommand())
				{
					command.CommandType = CommandType.Text;
					command.CommandText = "INSERT INTO cardapio_produto " 
                                         + "( cardapio_id " 
                                         + ", produto_id " 
                                         + ", preco_venda" 
                                         + ", quantidade " 
                        + ", pizza "
							       + ", preco_venda_produto "
                                         + " ) " 
                                        +" Values " 
                                         + " ( @cardapio_id " 
                                         + ", @produto_id " 
                                         + ", @preco_venda" 
                                         + ", @quantidade "
                                + ", @pizza "
							    + ", @preco_venda_produto "
                           + " )  SET @id = SCOPE_IDENTITY()";
					
				
					command.Parameters.Add("@cardapio_id", SqlDbType.Int).Value = model.cardapio_id;
					command.Parameters.Add("@produto_id", SqlDbType.Int).Value = model.produto_id;
					command.Parameters.Add("@quantidade", SqlDbType.Decimal).Value = model.quantidade;
			command.Parameters.Add("@pizza", SqlDbType.NVarChar).Value = model.pizza;
			// preco_venda_produto goes out as NVarChar and is read back with GetString, so it is
			// handled as text, unlike the Decimal preco_venda.
			command.Parameters.Add("@preco_venda_produto", SqlDbType.NVarChar).Value = model.preco_venda_produto;
					command.Parameters.Add("@preco_venda", SqlDbType.Decimal).Value = model.preco_venda;
					
					command.Parameters.AddWithValue("@id",0).Direction = ParameterDirection.Output;
					command.ExecuteNonQuery();
					model.cardapio_produto_id = Convert.ToInt32(command.Parameters["@id"].Value);
				}

			}
			catch(Exception ex)
			{
                MsgErroException.GeraMsgException("Metodo : CardapioProdutoDAO.InserirRegistro\n Erro :" + ex.Message);

				throw ex;
			}

			return model;
		}

		/// <summary>
		/// Rewrites cardapio_id, produto_id, quantidade, pizza and preco_venda_produto of the row
		/// matching cardapio_produto_id. preco_venda is not in the SET list, so it keeps its stored
		/// value. No row count is checked, so an unmatched id passes silently.
		/// </summary>
		public void AtualizarRegistro(CardapioProduto model)
		{
			try
			{
				using(SqlCommand command = _connection.CreateCommand())
				{
					command.CommandType = CommandType.Text;
					command.CommandText = " UPDATE cardapio_produto " 
                                     + "     SET cardapio_id = @cardapio_id, " 
                                        + "         produto_id = @produto_id , " 
                                        + "         quantidade = @quantidade , " 
                        + "         pizza = @pizza , "
							       + "         preco_venda_produto = @preco_venda_produto  " 
                                        + "   WHERE cardapio_produto_id = @cardapio_produto_id";
					
					command.Parameters.Add("@cardapio_id", SqlDbType.Int).Value = model.cardapio_id;
					command.Parameters.Add("@produto_id", SqlDbType.Int).Value = model.produto_id;
					command.Parameters.Add("@quantidade", SqlDbType.Decimal).Value = model.quantidade;
			command.Parameters.Add("@pizza", SqlDbType.NVarChar).Value = model.pizza;
			command.Parameters.Add("@preco_venda_produto", SqlDbType.NVarChar).Value = model.preco_venda_produto;
					command.Parameters.Add("@preco_venda", SqlDbType.Decimal).Value = model.preco_venda;
					command.Parameters.Add("@cardapio_produto_id", SqlDbType.Int).Value = model.cardapio_produto_id;

					command.ExecuteNonQuery();
				}
			}
			catch(Exception ex)
			{
                MsgErroException.GeraMsgException("Metodo : CardapioProdutoDAO.AtualizarRegistro\n Erro :" + ex.Message);

				throw ex;
			}
		}

        public void Dispose()
        {
        }

        /// <summary>
        /// Deletes one row by cardapio_produto_id and reports whether any row was removed.
        /// </summary>
        public bool ExcluirRegistro(CardapioProduto model)
		{
			 bool bRetorno = false;
			 try
			 {
				 using(SqlCommand command = _connection.CreateCommand())
				 {
					 command.CommandType = CommandType.Text;
					 command.CommandText = "DELETE FROM cardapio_produto " 
                                         + " WHERE cardapio_produto_id=@cardapio_produto_id";
					 
					 command.Parameters.Add("@cardapio_produto_id", SqlDbType.Int).Value = model.cardapio_produto_id;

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
		/// Removes all products of a cardapio; false only means none were linked.
		/// </summary>
		public bool ExcluirCardapioProduto(int IdCardapio)
		{
			bool bRetorno = false;
			try
			{
				using(SqlCommand command = _connection.CreateCommand())
				{
					command.CommandType = CommandType.Text;
					command.CommandText = "DELETE FROM cardapio_produto "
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

		public CardapioProduto LocalizarRegistro(params object[] Keys)
		{
			CardapioProduto model = null;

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
							model = new CardapioProduto();
	 						reader.Read();
							 
							 // GetInt32, GetString and GetDecimal throw on NULL, and no column
							 // here has a fallback value.
							 model.cardapio_produto_id =  reader.GetInt32(0) ;	 
							 model.cardapio_id =  reader.GetInt32(1) ;	 
							 model.produto_id =  reader.GetInt32(2) ;
							 model.nome_produto =  reader.GetString(3) ;
							 model.preco_venda =  reader.GetDecimal(4) ;	 
							 model.quantidade =  reader.GetDecimal(5) ;	 
				model.pizza =  reader.GetString(6) ;	 
							  model.preco_venda_produto =  reader.GetString(7) ;	 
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

		public IEnumerable<CardapioProduto> TodosRegistros(string cWHERE)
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
						yield return new CardapioProduto()
						{   
							 cardapio_produto_id =  reader.GetInt32(0) ,	 
							 cardapio_id =  reader.GetInt32(1) ,	 
							 produto_id =  reader.GetInt32(2) ,
							 nome_produto =  reader.GetString(3) ,
							 preco_venda =  reader.GetDecimal(4) ,	 
							 quantidade =  reader.GetDecimal(5) ,	 
			   pizza =  reader.GetString(6) ,	 
							 preco_venda_produto =  reader.GetString(7) 
						};
					}
				}
			}
		}
	}
}
