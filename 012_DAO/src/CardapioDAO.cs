using DB;
using POJOS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace DAO
{
	public partial class CardapioDAO : IDao<Cardapio>, IDisposable
	{
		/// <summary>
		/// Shared by every command in this class and never opened, closed or replaced here, so its
		/// state is entirely the caller's.
		/// </summary>
		private SqlConnection _connection;

		private string sSqlPadrao = "SELECT cardapio_id "
                                   + ", ean "
                                   + ", nome_cardapio "
                                   + ", grupo_id"
                                   + ", subgrupo_id "
                                   + ", categoria_id "
                                   + ", unidade_medida_id "
                                   + ", paga_comissao_guia "
                                   + "   , permite_alteracao_preco_venda "
                                   + ", preco_venda "
                                   + ", tamanho " 
                                   + "  data_cadastro "
                                   + "   , data_ultima_alteracao"
                                   + ", usuario_cadastro_id"
                                   + ", usuario_alteracao_id " 
                                   + " , comissao_guia "
                                   + " , comissao_garcon "   
                            + "     FROM cardapio (NOLOCK)";
		/// <summary>
		/// Stores the connection without checking it; a null connection fails only when a method
		/// calls CreateCommand.
		/// </summary>
		public CardapioDAO(SqlConnection connection)
		{
			_connection = connection;
		}

		/// <summary>
		/// Inserts one row and returns the same model instance with cardapio_id set to the identity
		/// the insert produced. data_cadastro, data_ultima_alteracao and usuario_alteracao_id are
		/// not in the column list, so the table decides their values. A null model throws at the
		/// first property read, and that error is logged and rethrown like a database error.
		/// </summary>
		public Cardapio InserirRegistro(Cardapio model)
		{
			try
			{
				using(SqlCommand command = _connection.CreateCommand())
				{
					command.CommandType = CommandType.Text;
					// SCOPE_IDENTITY() runs in the same batch, so it returns the identity made by
					// this INSERT rather than one made by a trigger or another session; the value
					// lands in the @id output parameter.
					command.CommandText = "INSERT INTO cardapio " 
                                         + "( ean " 
                                         + ", nome_cardapio " 
                                         + ", grupo_id" 
                                         + ", subgrupo_id " 
                                         + ", categoria_id " 
                                         + ", unidade_medida_id " 
                                         + ", paga_comissao_guia " 
                                         + "   , permite_alteracao_preco_venda " 
                                         + ", preco_venda " 
                                         + ", tamanho " 
                                         + ", usuario_cadastro_id " 
                                         + " , comissao_guia " 
                                         + " , comissao_garcon " 
                                         + " ) " 
                                       + " Values " 
                                         + " ( @ean " 
                                         + ", @nome_cardapio " 
                                         + ", @grupo_id" 
                                         + ", @subgrupo_id " 
                                         + ", @categoria_id " 
                                         + ", @unidade_medida_id " 
                                           + ", @paga_comissao_guia " 
                                         + "   ,  @permite_alteracao_preco_venda " 
                                         + ", @preco_venda " 
                                         + ", @tamanho " 
                                         + ", @usuario_cadastro_id " 
                                           + " , @comissao_guia " 
                                           + " , @comissao_garcon "
                                           + " ) SET @id = SCOPE_IDENTITY()";
					
					// Parameters are bound by name, so the order of these Add calls need not
					// follow the column list.
					command.Parameters.Add("@comissao_guia", SqlDbType.Decimal).Value = model.comissao_guia;
					command.Parameters.Add("@comissao_garcon", SqlDbType.Decimal).Value = model.comissao_garcon;
				
					command.Parameters.Add("@ean", SqlDbType.NVarChar).Value = model.ean;
					command.Parameters.Add("@nome_cardapio", SqlDbType.NVarChar).Value = model.nome_cardapio;
					command.Parameters.Add("@grupo_id", SqlDbType.Int).Value = model.grupo_id;
					command.Parameters.Add("@subgrupo_id", SqlDbType.Int).Value = model.subgrupo_id;
					command.Parameters.Add("@categoria_id", SqlDbType.Int).Value = model.categoria_id;
					command.Parameters.Add("@unidade_medida_id", SqlDbType.Int).Value = model.unidade_medida_id;
					command.Parameters.Add("@paga_comissao_guia", SqlDbType.NVarChar).Value = model.paga_comissao_guia;
					command.Parameters.Add("@permite_alteracao_preco_venda", SqlDbType.NVarChar).Value = model.permite_alteracao_preco_venda;
					command.Parameters.Add("@tamanho", SqlDbType.NVarChar).Value = model.tamanho;
					command.Parameters.Add("@preco_venda", SqlDbType.Decimal).Value = model.preco_venda;
					command.Parameters.Add("@usuario_cadastro_id", SqlDbType.Int).Value = model.usuario_cadastro_id;
					
					// AddWithValue with 0 types @id as Int, and marking it Output makes SQL Server
					// fill it when the batch ends; for example, a new row with identity 57 gives
					// model.cardapio_id = 57.
					command.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
					command.ExecuteNonQuery();
					model.cardapio_id = Convert.ToInt32(command.Parameters["@id"].Value);
				}

			}
			catch(Exception ex)
			{
                // Passes a message naming this method and the database error to
                // MsgErroException.GeraMsgException; the exception then continues up to the
                // caller.
                MsgErroException.GeraMsgException("Metodo : CardapioDAO.InserirRegistro\n Erro :" + ex.Message);
                
				throw ex;
			}

			return model;
		}

        /// <summary>
        /// Overwrites the editable columns of the row whose cardapio_id matches the model. ean,
        /// data_cadastro and usuario_cadastro_id are outside the SET list and keep their stored
        /// values. data_ultima_alteracao and usuario_alteracao_id are written exactly as the caller
        /// filled them. No row count is returned, so an id that matches no row passes without
        /// error.
        /// </summary>
        public void AtualizarRegistro(Cardapio model)
		{
			try
			{
				using(SqlCommand command = _connection.CreateCommand())
				{
					command.CommandType = CommandType.Text;
					command.CommandText = " UPDATE cardapio " 
                                     + "     SET nome_cardapio = @nome_cardapio, " 
                                        + "         grupo_id = @grupo_id , " 
                                        + "         subgrupo_id = @subgrupo_id , " 
                                        + "         categoria_id = @categoria_id , " 
                                        + "         unidade_medida_id = @unidade_medida_id , " 
                                        + "         paga_comissao_guia = @paga_comissao_guia , " 
                                        + "         permite_alteracao_preco_venda = @permite_alteracao_preco_venda , " 
                                        + "         tamanho = @tamanho , " 
                                        + "         preco_venda = @preco_venda , " 
                                        + "         data_ultima_alteracao=@data_ultima_alteracao, " 
                                        + "         comissao_guia = @comissao_guia , " 
                                        + "         comissao_garcon=@comissao_garcon, " 
                                        + "         usuario_alteracao_id=@usuario_alteracao_id  " 
                                        + "   WHERE cardapio_id = @cardapio_id";
					
					command.Parameters.Add("@comissao_guia", SqlDbType.Decimal).Value = model.comissao_guia;
					command.Parameters.Add("@comissao_garcon", SqlDbType.Decimal).Value = model.comissao_garcon;

					command.Parameters.Add("@ean", SqlDbType.NVarChar).Value = model.ean;
					
					command.Parameters.Add("@nome_cardapio", SqlDbType.NVarChar).Value = model.nome_cardapio;
					command.Parameters.Add("@grupo_id", SqlDbType.Int).Value = model.grupo_id;
					command.Parameters.Add("@subgrupo_id", SqlDbType.Int).Value = model.subgrupo_id;
					command.Parameters.Add("@categoria_id", SqlDbType.Int).Value = model.categoria_id;
					command.Parameters.Add("@unidade_medida_id", SqlDbType.Int).Value = model.unidade_medida_id;
					command.Parameters.Add("@paga_comissao_guia", SqlDbType.NVarChar).Value = model.paga_comissao_guia;
					command.Parameters.Add("@permite_alteracao_preco_venda", SqlDbType.NVarChar).Value = model.permite_alteracao_preco_venda;
					command.Parameters.Add("@tamanho", SqlDbType.NVarChar).Value = model.tamanho;
					command.Parameters.Add("@preco_venda", SqlDbType.Decimal).Value = model.preco_venda;
					command.Parameters.Add("@data_ultima_alteracao", SqlDbType.DateTime).Value = model.data_ultima_alteracao;
					command.Parameters.Add("@usuario_alteracao_id", SqlDbType.Int).Value = model.usuario_alteracao_id;
					command.Parameters.Add("@cardapio_id", SqlDbType.Int).Value = model.cardapio_id;

					command.ExecuteNonQuery();
				}

			}
			catch(Exception ex)
			{
                MsgErroException.GeraMsgException("Metodo : CardapioDAO.AtualizarRegistro\n Erro :" + ex.Message);
			
				throw ex;
			}
		}

        /// <summary>
        /// Does nothing: _connection is neither closed nor disposed, so a using block around this
        /// DAO leaves the caller's connection open.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Deletes the row with the model's cardapio_id and reads no other field of the model.
        /// Returns true when at least one row was removed and false when none matched.
        /// </summary>
        public bool ExcluirRegistro(Cardapio model)
		{
			 bool bRetorno = false;
			 try
			 {
				 using(SqlCommand command = _connection.CreateCommand())
				 {
					 command.CommandType = CommandType.Text;
					 command.CommandText = "DELETE FROM cardapio " 
                                         + " WHERE cardapio_id=@Id";
					 
					 command.Parameters.Add("@Id", SqlDbType.Int).Value = model.cardapio_id;

					 if(command.ExecuteNonQuery() > 0)
						 bRetorno = true;
				 }
			 }
			 catch(Exception ex)
			 {
				 // Errors here are rethrown without the GeraMsgException message that insert and
				 // update produce.
				 throw ex;
			 }
			 return bRetorno;
		}

		/// <summary>
		/// Returns the cardapio whose id equals Keys[0], or null when no row matches. An empty Keys
		/// array throws IndexOutOfRangeException, and extra keys are ignored. The key is sent as an
		/// Int parameter, so a value that cannot convert fails when the reader opens.
		/// </summary>
		public Cardapio LocalizarRegistro(params object[] Keys)
		{
			Cardapio model = null;

			try
			{
				using(SqlCommand command = _connection.CreateCommand())
				{
					command.CommandType = CommandType.Text;
					command.CommandText = sSqlPadrao + " WHERE cardapio_id=@Id";

					command.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];

					using(SqlDataReader reader = command.ExecuteReader())
					{		
						// HasRows guards a single Read, so only the first row is mapped. The dates
						// and user id columns are never read and keep Cardapio's defaults.
						if(reader.HasRows)
						{
							model = new Cardapio();
	 						reader.Read();
							 
							 // GetString and GetInt32 throw on a database NULL, so a NULL in any
							 // of these columns makes the lookup fail; only the two commission
							 // columns map NULL to 0.
							 model.cardapio_id =  reader.GetInt32(0) ;	 
							 model.ean =  reader.GetString(1) ;	 
							 model.nome_cardapio =  reader.GetString(2) ;	 
							 model.grupo_id =  reader.GetInt32(3) ;	 
							 model.subgrupo_id =  reader.GetInt32(4) ;	 
							 model.categoria_id =  reader.GetInt32(5) ;	 
							 model.unidade_medida_id =  reader.GetInt32(6) ;	 
							 model.paga_comissao_guia =  reader.GetString(7) ;	 
							 model.permite_alteracao_preco_venda =  reader.GetString(8) ;	 
							 model.preco_venda =  reader.GetDecimal(9) ;	 
							 model.tamanho =  reader.GetString(10) ;
							 model.comissao_guia = reader.IsDBNull(14) ? 0 : reader.GetDecimal(14);
							model.comissao_garcon = reader.IsDBNull(15) ? 0 : reader.GetDecimal(15);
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
		/// <summary>
		/// Same mapping as LocalizarRegistro, but filtered by ean. If several rows share an ean,
		/// the first one the reader returns is used, and no ORDER BY fixes which one that is.
		/// </summary>
		public Cardapio LocalizarRegistroEan(params object[] Keys)
		{
			Cardapio model = null;

			try
			{
				using(SqlCommand command = _connection.CreateCommand())
				{
					command.CommandType = CommandType.Text;
					command.CommandText = sSqlPadrao + " WHERE ean=@ean";

					command.Parameters.Add("@ean", SqlDbType.NVarChar).Value = Keys[0];

					using(SqlDataReader reader = command.ExecuteReader())
					{
						if(reader.HasRows)
						{
							model = new Cardapio();
							reader.Read();

							model.cardapio_id = reader.GetInt32(0);
							model.ean = reader.GetString(1);
							model.nome_cardapio = reader.GetString(2);
							model.grupo_id = reader.GetInt32(3);
							model.subgrupo_id = reader.GetInt32(4);
							model.categoria_id = reader.GetInt32(5);
							model.unidade_medida_id = reader.GetInt32(6);
							model.paga_comissao_guia = reader.GetString(7);
							model.permite_alteracao_preco_venda = reader.GetString(8);
							model.preco_venda = reader.GetDecimal(9);
							model.tamanho = reader.GetString(10);
                            model.comissao_guia = reader.IsDBNull(14) ? 0 : reader.GetDecimal(14);
							model.comissao_garcon = reader.IsDBNull(15) ? 0 : reader.GetDecimal(15);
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

		/// <summary>
		/// Yields one Cardapio per row of sSqlPadrao plus cWHERE. cWHERE is appended as raw text
		/// with no separator, so it must start with a space and carry its own WHERE, e.g. " WHERE
		/// grupo_id = 3". The command and reader stay open until the loop ends or the enumerator is
		/// disposed; without MARS, no other command can run on this connection meanwhile.
		/// </summary>
		public IEnumerable<Cardapio> TodosRegistros(string cWHERE)
		{
			using(SqlCommand command = _connection.CreateCommand())
			{
				command.CommandType = CommandType.Text;

				// An empty string returns every row. So does null: it fails this test, and
				// concatenating it adds nothing.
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
						yield return new Cardapio()
						{   
							 cardapio_id =  reader.GetInt32(0) ,	 
							 ean =  reader.GetString(1) ,	 
							 nome_cardapio =  reader.GetString(2) ,	 
							 grupo_id =  reader.GetInt32(3) ,	 
							 subgrupo_id =  reader.GetInt32(4) ,	 
							 categoria_id =  reader.GetInt32(5) ,	 
							 unidade_medida_id =  reader.GetInt32(6) ,	 
							 paga_comissao_guia =  reader.GetString(7) ,	 
							 permite_alteracao_preco_venda =  reader.GetString(8) ,	 
							 preco_venda =  reader.GetDecimal(9) ,	 
							 tamanho =  reader.GetString(10) ,
							 comissao_guia = reader.IsDBNull(14) ? 0 : reader.GetDecimal(14),
							 comissao_garcon = reader.IsDBNull(15) ? 0 : reader.GetDecimal(15)
						};
					}
				}
			}
		}

    public IEnumerable<ImprimeComanda> AdicionaImpressora(int IdCardapio)
    {
      string csql = "SELECT I.caminho_impressora "
                   + "  FROM produto P (NOLOCK)" +
                                     " INNER JOIN cardapio_impressora CI (NOLOCK)" +
                                     "ON(CI.cardapio_id = P.produto_id)" +
                                     " INNER JOIN impressora I(NOLOCK)" +
                                     " ON(I.impressora_id = CI.impressora_id)" +
                                     " WHERE P.produto_id = @produto_id";

      using (SqlCommand command = _connection.CreateCommand())
      {
        command.CommandType = CommandType.Text;
        command.CommandText = csql;

        command.Parameters.Add("@produto_id", SqlDbType.Int).Value = IdCardapio;

        using (SqlDataReader reader = command.ExecuteReader())
        {

          while (reader.Read())
          {
            // The caminho_impressora column is the value stored in nome_impressora.
            yield return new ImprimeComanda
            {
              nome_impressora = reader.GetString(0)
            };
          }

        }

      }

    }
  }
}
