using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using POJOS;

namespace DAO
{

    public class NfSaidaNotaGeradaDAO
    {

        /// <summary>
        /// Provided by the caller and never opened, closed or disposed by this class.
        /// </summary>
        private SqlConnection _connection;
        /// <summary>
        /// Both readers take these seven columns by ordinal 0 to 6 in this order, and GetInt32
        /// throws on NULL, so a row is readable only once every column, destinations included,
        /// holds a value.
        /// </summary>
        string sSqlPadrao = @"SELECT nf_saida_nota_gerada_id 
        ,nf_saida_id_origem 
        ,nf_saida_itens_id_origem 
        ,nf_saida_id_destino 
        ,nf_saida_itens_id_destino 
        ,pre_venda_id 
        ,pre_venda_itens_id 
    FROM nf_saida_nota_gerada (NOLOCK) ";


        public NfSaidaNotaGeradaDAO(SqlConnection connection)
        {
            _connection = connection;
        }


        /// <summary>
        /// Writes the origin half of a link and returns the model with nf_saida_nota_gerada_id set;
        /// the destination columns are not written here.
        /// </summary>
        public NfSaidaNotaGerada  InserirRegistro(NfSaidaNotaGerada     model, SqlTransaction Tran)
        {

            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {

                    cmd.CommandType = CommandType.Text;
                    // The semicolon ends the INSERT and the SET then reads SCOPE_IDENTITY from the
                    // same scope, returning this row's identity through @id.
                    cmd.CommandText = @"INSERT INTO nf_saida_nota_gerada(nf_saida_id_origem,nf_saida_itens_id_origem , pre_venda_id , pre_venda_itens_id ) 
 VALUES(@nf_saida_id_origem,@nf_saida_itens_id_origem , @pre_venda_id , @pre_venda_itens_id); SET @id = SCOPE_IDENTITY()";

                    // Added before the inputs; SqlClient matches parameters by name, so the order
                    // has no effect on the SQL.
                    cmd.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;                    
                    cmd.Parameters.Add("@nf_saida_id_origem", SqlDbType.Int).Value = model.nf_saida_id_origem;
                    cmd.Parameters.Add("@nf_saida_itens_id_origem", SqlDbType.Int).Value = model.nf_saida_itens_id_origem;
                    cmd.Parameters.Add("@pre_venda_id", SqlDbType.Int).Value = model.pre_venda_id;
                    cmd.Parameters.Add("@pre_venda_itens_id", SqlDbType.Int).Value = model.pre_venda_itens_id;

                    if (Tran != null)
                    {
                        cmd.Transaction = Tran;
                    }
                    cmd.ExecuteNonQuery();

                    // For example, a server identity of 120 comes back through @id and becomes the
                    // model's nf_saida_nota_gerada_id = 120.
                    model.nf_saida_nota_gerada_id = Convert.ToInt32(cmd.Parameters["@id"].Value);
                }

            }
            catch (Exception ex)
            {
                // The error text is handed to MsgErroException.GeraMsgException before being
                // rethrown, so the caller still receives the exception.
                MsgErroException.GeraMsgException("Metodo : NfSaidaNotaGeradaDAO.InsereRegistro\n Erro :" + ex.Message);
                throw ex;
            }

            return model;

        }

        /// <summary>
        /// Second step after InserirRegistro: every row with this pre_venda_id and
        /// pre_venda_itens_id gets the same destination header and item, so two rows sharing that
        /// pair both change; a pair with no rows updates nothing.
        /// </summary>
        public void AtualizarDestino(int IdPreVenda,int IdPreVendaItens ,int IdNFSaidaDestino, int IdNfSaidaItensDestino, SqlTransaction Tran)
        {

            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {

                    cmd.CommandType = CommandType.Text;
                    // Matches on the pre_venda pair, not on nf_saida_nota_gerada_id, so callers
                    // need only the pre_venda ids they inserted with.
                    cmd.CommandText = @" UPDATE nf_saida_nota_gerada 
     SET nf_saida_id_destino = @nf_saida_id_destino,
           nf_saida_itens_id_destino = @nf_saida_itens_id_destino 
   WHERE pre_venda_id = @pre_venda_id AND  pre_venda_itens_id = @pre_venda_itens_id ";

                    cmd.Parameters.Add("@nf_saida_id_destino", SqlDbType.Int).Value = IdNFSaidaDestino;
                    cmd.Parameters.Add("@nf_saida_itens_id_destino", SqlDbType.Int).Value = IdNfSaidaItensDestino;
                    cmd.Parameters.Add("@pre_venda_id", SqlDbType.Int).Value = IdPreVenda;
                    cmd.Parameters.Add("@pre_venda_itens_id", SqlDbType.Int).Value =IdPreVendaItens;

                    if (Tran != null)
                    {
                        cmd.Transaction = Tran;
                    }
                    cmd.ExecuteNonQuery();

                }
            }
            catch (Exception ex)
            {

                throw ex;
            }


        }

        /// <summary>
        /// Deletes by destination item id only, without a transaction; true when one or more rows
        /// were removed.
        /// </summary>
        public bool ExcluirRegistroDestino(NfSaidaNotaGerada model)
        {
            bool MostraTela = false;
            try
            {

                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // Every row whose destination item id matches is removed, whatever its
                    // destination header.
                    cmd.CommandText = "DELETE FROM nf_saida_nota_gerada WHERE nf_saida_itens_id_destino=@nf_saida_itens_id_destino";
                    cmd.Parameters.Add("@nf_saida_itens_id_destino", SqlDbType.Int).Value = model.nf_saida_itens_id_destino;

                    if (cmd.ExecuteNonQuery() > 0)
                    {
                        MostraTela = true;
                    }
                }

            }
            catch (Exception ex)
            {

                throw ex;
            }

            return MostraTela;
        }               
        
        /// <summary>
        /// Finds the link whose destination is the given item, so a caller can trace it back to its
        /// origin ids.
        /// </summary>
        public NfSaidaNotaGerada LocalizarRegistroOrigem(int IdSaidaItensDestino, SqlTransaction Tran)
        {

            NfSaidaNotaGerada usuario = null;

            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;

                    cmd.CommandText = sSqlPadrao + " WHERE nf_saida_itens_id_destino=@nf_saida_itens_id_destino";
                    cmd.Parameters.Add("@nf_saida_itens_id_destino", SqlDbType.Int).Value = IdSaidaItensDestino;
                    // Enlisting in the caller's transaction lets this lookup run while that
                    // transaction is open on the same connection.
                    if (Tran != null)
                    {
                        cmd.Transaction = Tran;
                    }
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        // Only the first matching row is read; no match returns null.
                        if (reader.HasRows)
                        {
                            usuario = new NfSaidaNotaGerada();
                            reader.Read();                                
                            usuario.nf_saida_nota_gerada_id = reader.GetInt32(0);
                            usuario.nf_saida_id_origem = reader.GetInt32(1);
                            usuario.nf_saida_itens_id_origem = reader.GetInt32(2);
                            usuario.nf_saida_id_destino = reader.GetInt32(3);
                            usuario.nf_saida_itens_id_destino = reader.GetInt32(4);
                            usuario.pre_venda_id = reader.GetInt32(5);
                            usuario.pre_venda_itens_id= reader.GetInt32(6);

                        }
                    }
                }
            }
            catch (Exception ex)
            {

                throw ex;
            }

            return usuario;
        }              
        

        /// <summary>
        /// Iterator: runs only when enumerated, without a transaction, and holds the reader on the
        /// connection until enumeration ends or is disposed.
        /// </summary>
        public IEnumerable<NfSaidaNotaGerada> TodosRegistros(
        string cWHERE)
        {

            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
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
                        yield return new NfSaidaNotaGerada()
                        {
                            nf_saida_nota_gerada_id = reader.GetInt32(0),
                            nf_saida_id_origem= reader.GetInt32(1),
                            nf_saida_itens_id_origem = reader.GetInt32(2),
                            nf_saida_id_destino = reader.GetInt32(3),
                            nf_saida_itens_id_destino= reader.GetInt32(4),
                            pre_venda_id = reader.GetInt32(5),
                            pre_venda_itens_id = reader.GetInt32(6)
                        };

                    }
                }
            }
        }

        /// <summary>
        /// Removes the links for one destination header and item pair, optionally inside the
        /// caller's transaction.
        /// </summary>
        public bool ExcluirRegistro(int IdNfSaidaDestino, int IdNfSaidaItensDestino, SqlTransaction Tran)
        {
            bool MostraTela = false;
            try
            {

                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // Both destination ids must match, so a row with the right item id under
                    // another destination header stays.
                    cmd.CommandText = @"DELETE  FROM nf_saida_nota_gerada  WHERE nf_saida_id_destino = @nf_saida_id_destino  AND nf_saida_itens_id_destino =
 @nf_saida_itens_id_destino";
               
               cmd.Parameters.Add("@nf_saida_id_destino", SqlDbType.Int).Value = IdNfSaidaDestino;
                 cmd.Parameters.Add("@nf_saida_itens_id_destino", SqlDbType.Int).Value = IdNfSaidaItensDestino;

                    if (Tran != null)
                    {
                        cmd.Transaction = Tran;
                    }

                    // Returns true when at least one row was deleted, false when no row had that
                    // destination pair.
                    if (cmd.ExecuteNonQuery() > 0)
                    {
                        MostraTela = true;
                    }
                }

            }
            catch (Exception ex)
            {

                throw ex;
            }

            return MostraTela;
        }

    }

}
