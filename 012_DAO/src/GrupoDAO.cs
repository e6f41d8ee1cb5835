using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using POJOS;
using System.Data.SqlClient;
using DB;
using System.Data;

namespace DAO
{
  public  partial class GrupoDAO : IDao<Grupo>, System.IDisposable
    {
        /// <summary>
        /// Owned by the caller: nothing here opens, closes or disposes it, so it must be open
        /// before any method runs a command.
        /// </summary>
        private SqlConnection _connection = null;
            private string sSqlPadrao = " SELECT grupo_id , "+
                                              @"nome_grupo,  
                                              empresa_id,  
                                              data_cadastro,  
                                              usuario_cadastro_id,  
                                              data_ultima_alteracao, 
                                              usuario_alteracao_id ,  
                                              margem_maxima ,  
                                              margem_minima ,  
                                              margem_padrao ,   
                                              exiber_cardapio, "+
                                              @" comissao_venda,  
                                              foto  ,
                                              margem_bruta
                                              FROM grupo (NOLOCK) " ;
        /// <summary>
        /// Stores the connection as given, with no null check; a null connection only fails at the
        /// first CreateCommand call.
        /// </summary>
        public GrupoDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Inserts model and returns the same instance. With SetarConexao "1" and
        /// DesativarAutoIncrementoPM set, grupo_id is written explicitly between IDENTITY_INSERT ON
        /// and OFF. With SetarConexao "1" alone the database assigns the id and it is copied back
        /// into model.grupo_id. With any other SetarConexao the explicit grupo_id and margem_bruta
        /// are inserted without switching IDENTITY_INSERT, and only this third shape stores
        /// margem_bruta.
        /// </summary>
        public POJOS.Grupo InserirRegistro(POJOS.Grupo model)
        {
            // grupo accepts an explicit grupo_id only while identity insert is on, and it is
            // switched off again in the same batch because SQL Server allows it on for only one
            // table per session.
            string ResetAutoIncrementoTablePDV = "SET IDENTITY_INSERT[dbo].[grupo] ON ";
            string ReativarAutoIncrementoTablePDV = "SET IDENTITY_INSERT[dbo].[grupo] OFF ";
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    
                    command.CommandType = CommandType.Text;
                    // The branch taken here must stay in step with the @id binding chosen further
                    // down: the explicit-id texts need an input @id, the SCOPE_IDENTITY text needs
                    // an output @id.
                    if (ConexaoSql.SetarConexao == "1")
                    {   //ATUALIZAÇÃO NOVO MODELO DE MIGRAÇÃO PDV
                        if (ConexaoSql.DesativarAutoIncrementoPM)
                        {
                            command.CommandText = ResetAutoIncrementoTablePDV + " INSERT INTO grupo(grupo_id, empresa_id , nome_grupo , usuario_cadastro_id , margem_maxima , margem_minima , margem_padrao , exiber_cardapio, comissao_venda , foto )  VALUES(@id, @empresa_id,  @nome_grupo, @usuario_cadastro_id , @margem_maxima , @margem_minima , @margem_padrao , @exiber_cardapio, @comissao_venda, @foto)"+ ReativarAutoIncrementoTablePDV;
                        }
                        else
                        {
                            command.CommandText = "INSERT INTO grupo(empresa_id , nome_grupo , usuario_cadastro_id , margem_maxima , margem_minima , margem_padrao , exiber_cardapio, comissao_venda, foto  )  VALUES(@empresa_id,  @nome_grupo, @usuario_cadastro_id , @margem_maxima , @margem_minima , @margem_padrao , @exiber_cardapio, @comissao_venda, @foto) SET @id = SCOPE_IDENTITY()";
                        }
                    }
                    else
                    {
                        command.CommandText = "INSERT INTO grupo(empresa_id , grupo_id, nome_grupo , usuario_cadastro_id , margem_maxima , margem_minima , margem_padrao , exiber_cardapio, comissao_venda, foto, margem_bruta )  VALUES(@empresa_id,  @id, @nome_grupo, @usuario_cadastro_id , @margem_maxima , @margem_minima , @margem_padrao , @exiber_cardapio, @comissao_venda, @foto, @margem_bruta)";
                    }
                   

                  
                    // @margem_bruta is bound in every branch, though only the third INSERT text
                    // references it; the other texts simply do not use it.
                    command.Parameters.Add("@margem_bruta", System.Data.SqlDbType.Decimal).Value = model.margem_bruta;
                    command.Parameters.Add("@exiber_cardapio", System.Data.SqlDbType.NVarChar).Value = model.exiber_cardapio;
                    command.Parameters.Add("@empresa_id", System.Data.SqlDbType.NVarChar).Value = model.empresa_id;
                    command.Parameters.Add("@nome_grupo", System.Data.SqlDbType.NVarChar).Value = model.nome_grupo;
                    command.Parameters.Add("@usuario_cadastro_id", System.Data.SqlDbType.Int).Value = model.usuario_cadastro_id;

                    command.Parameters.Add("@margem_maxima", System.Data.SqlDbType.Decimal).Value = model.margem_maxima;
                    command.Parameters.Add("@margem_minima", System.Data.SqlDbType.Decimal).Value = model.margem_minima;
                    command.Parameters.Add("@margem_padrao", System.Data.SqlDbType.Decimal).Value = model.margem_padrao;
                    command.Parameters.Add("@comissao_venda", System.Data.SqlDbType.Decimal).Value = model.comissao_venda;

                    // A null photo is sent as DBNull.Value because a parameter whose Value is null
                    // counts as not supplied and the command fails.
                    if (model.foto != null)
                    {
                        command.Parameters.Add("@foto", System.Data.SqlDbType.Image).Value = model.foto;
                    }
                    else
                    {
                         command.Parameters.Add("@foto", System.Data.SqlDbType.Image).Value = DBNull.Value;
                    }
                  
                    
                    
                    //Migração PDV usa inserção manual de identity
                    if (ConexaoSql.SetarConexao == "1")
                    {
                        //ATUALIZAÇÃO NOVO MODELO DE MIGRAÇÃO PDV
                        if (ConexaoSql.DesativarAutoIncrementoPM)
                        {
                            command.Parameters.Add("@id", System.Data.SqlDbType.NVarChar).Value = model.grupo_id;
                            command.ExecuteNonQuery();
                        }
                        else
                        {
                            // AddWithValue with 0 infers an Int parameter, and Output direction
                            // lets SCOPE_IDENTITY() from the batch flow back into it; it is read
                            // only after ExecuteNonQuery returns. Example: if the database assigns
                            // 42 to the new row, model.grupo_id becomes 42.
                            command.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                            command.ExecuteNonQuery();
                            model.grupo_id = Convert.ToInt32(command.Parameters["@id"].Value);
                        }
                    }
                    else
                    {
                        command.Parameters.Add("@id", System.Data.SqlDbType.NVarChar).Value = model.grupo_id;
                        command.ExecuteNonQuery();
                    }
                    // DesativarAutoIncrementoPM acts as a one-shot static switch: it is cleared
                    // after any successful insert, so another explicit-id insert needs it set
                    // again. If ExecuteNonQuery throws, this line is skipped and the flag keeps
                    // its value.
                    ConexaoSql.DesativarAutoIncrementoPM = false; 

                }
            }

            catch (Exception ex)
            {              

                // Reports the failure through MsgErroException.GeraMsgException, then rethrows so
                // the caller still receives the exception.
                MsgErroException.GeraMsgException("Metodo : GrupoDAO.InsereRegistro\n Erro :"+ex.Message);

                throw ex;
            }

          

            return model;


        }

        /// <summary>
        /// Overwrites every editable column of the row with model.grupo_id, including foto and
        /// margem_bruta, and leaves data_cadastro and usuario_cadastro_id untouched. A grupo_id
        /// with no row updates nothing and raises no error.
        /// </summary>
        public void AtualizarRegistro(POJOS.Grupo model)
        {

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {

                    command.CommandType = CommandType.Text;

                    command.CommandText = " UPDATE grupo "+
                                          @"     SET empresa_id = @empresa_id , 
                                                     nome_grupo = @nome_grupo,  
                                                     data_ultima_alteracao=@data_ultima_alteracao,
                                                     usuario_alteracao_id=@usuario_alteracao_id , 
                                                     exiber_cardapio=@exiber_cardapio , 
                                                     margem_maxima=@margem_maxima , 
                                                     margem_minima=@margem_minima , 
                                                     margem_bruta=@margem_bruta , 
                                                     comissao_venda=@comissao_venda , 
                                                     foto=@foto,
                                                     margem_padrao=@margem_padrao "+
                                          @"  WHERE grupo_id = @grupo_id"; 

                    command.Parameters.Add("@margem_bruta", System.Data.SqlDbType.Decimal).Value = model.margem_bruta;
                    command.Parameters.Add("@comissao_venda", System.Data.SqlDbType.Decimal).Value = model.comissao_venda;
                    command.Parameters.Add("@exiber_cardapio", System.Data.SqlDbType.NVarChar).Value = model.exiber_cardapio;  
                    command.Parameters.Add("@margem_maxima", System.Data.SqlDbType.Decimal).Value = model.margem_maxima;
                    command.Parameters.Add("@margem_minima", System.Data.SqlDbType.Decimal).Value = model.margem_minima;
                    command.Parameters.Add("@margem_padrao", System.Data.SqlDbType.Decimal).Value = model.margem_padrao;
                    command.Parameters.Add("@empresa_id", System.Data.SqlDbType.Int).Value = model.empresa_id;
                    command.Parameters.Add("@nome_grupo", System.Data.SqlDbType.NVarChar).Value = model.nome_grupo;
                    command.Parameters.Add("@usuario_alteracao_id", System.Data.SqlDbType.Int).Value = model.usuario_alteracao_id;

                    // Because the UPDATE always sets foto, a null model.foto clears the stored
                    // photo instead of keeping it.
                    if (model.foto != null)
                    {
                        command.Parameters.Add("@foto", System.Data.SqlDbType.Image).Value = model.foto;
                    }
                    else
                    {
                        command.Parameters.Add("@foto", System.Data.SqlDbType.Image).Value = DBNull.Value;
                    }


                    // With SetarConexao "1" the timestamp comes from the model; otherwise it is
                    // stamped here from this machine's local clock, not the database server's.
                    if (ConexaoSql.SetarConexao == "1")
                    {
                        command.Parameters.Add("@data_ultima_alteracao", System.Data.SqlDbType.DateTime).Value = model.data_ultima_alteracao;
                    }
                    else
                    {
                        DateTime data_ultima_alteracao = System.DateTime.Now;
                        command.Parameters.Add("@data_ultima_alteracao", System.Data.SqlDbType.DateTime).Value = data_ultima_alteracao;
                    }
               
                    command.Parameters.Add("@grupo_id", System.Data.SqlDbType.Int).Value = model.grupo_id;

                    command.ExecuteNonQuery();



                }
            }
            catch (Exception ex)
            {

                MsgErroException.GeraMsgException("Metodo : GrupoDAO.InsereRegistro\n Erro :" + ex.Message);

                throw ex;
            }
            
           
        }

        /// <summary>
        /// Copies the model's comissao_venda into comissao_debito of every produto_custo row whose
        /// product has this grupo_id, joining on produto_id. Example: a group with comissao_venda 5
        /// whose three products each have one cost row ends with comissao_debito 5 on those three
        /// rows. It uses the model's values, not what is stored in grupo.
        /// </summary>
        public void AtualizarComissaoVendaProdutos(POJOS.Grupo model)
        {

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {

                    command.CommandType = CommandType.Text;

                    command.CommandText = " UPDATE a set a.comissao_debito = @comissao_debito from produto_custo a "+
                                          @"   INNER JOIN produto b ON (a.produto_id = b.produto_id)  "+
                                          @"  WHERE b.grupo_id = @grupo_id";
                  
                    command.Parameters.Add("@comissao_debito", System.Data.SqlDbType.Decimal).Value = model.comissao_venda;
                    command.Parameters.Add("@grupo_id", System.Data.SqlDbType.Int).Value = model.grupo_id;

                    command.ExecuteNonQuery();



                }
            }
            catch (Exception ex)
            {

                MsgErroException.GeraMsgException("Metodo : GrupoDAO.InsereRegistro\n Erro :" + ex.Message);

                throw ex;
            }


        }

        /// <summary>
        /// Sets margem_minima, margem_maxima and margem_padrao on every produto row with this
        /// grupo_id to the model's values, replacing per-product margins; margem_bruta and
        /// comissao_venda are not copied.
        /// </summary>
        public void AtualizarMargensProdutos(POJOS.Grupo model)
        {

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {

                    command.CommandType = CommandType.Text;

                    command.CommandText = " UPDATE produto set margem_minima = @margem_minima, margem_maxima = @margem_maxima, margem_padrao = @margem_padrao "+
                                          @"   WHERE grupo_id = @grupo_id";
                 
                    command.Parameters.Add("@margem_minima", System.Data.SqlDbType.Decimal).Value = model.margem_minima;
                    command.Parameters.Add("@margem_maxima", System.Data.SqlDbType.Decimal).Value = model.margem_maxima;
                    command.Parameters.Add("@margem_padrao", System.Data.SqlDbType.Decimal).Value = model.margem_padrao;
                    command.Parameters.Add("@grupo_id", System.Data.SqlDbType.Int).Value = model.grupo_id;

                    command.ExecuteNonQuery();



                }
            }
            catch (Exception ex)
            {

                MsgErroException.GeraMsgException("Metodo : GrupoDAO.InsereRegistro\n Erro :" + ex.Message);

                throw ex;
            }


        }

        /// <summary>
        /// Throws NotSupportedException on every call, so wrapping an instance in a using block
        /// raises that exception when the block ends.
        /// </summary>
        public void Dispose()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Returns true when ExecuteNonQuery reports at least one deleted row and false when no row
        /// had this grupo_id. Errors are rethrown without the MsgErroException report used by the
        /// insert and update methods.
        /// </summary>
        public bool ExcluirRegistro(POJOS.Grupo model)
        {
            bool bRetorno = false;

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {

                    command.CommandType = CommandType.Text;

                    command.CommandText = "DELETE FROM grupo "+
                                          @"  WHERE grupo_id=@Id";

                    command.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = model.grupo_id;

                    //verifica se algum linha foi afetada

                    if (command.ExecuteNonQuery() > 0)
                    {

                        bRetorno = true;

                    }


                }
            }
            catch (Exception ex)
            {


                throw ex;
            }

            return bRetorno;

        }

        public List<POJOS.Grupo> ListaTodosRegistros(POJOS.Grupo model)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Looks up one group by Keys[0], bound as Int. Further keys are ignored, and an empty
        /// array throws IndexOutOfRangeException. Returns null when nothing matches. No Transaction
        /// is set on the command, so this overload fails while the connection has a pending local
        /// transaction; the overload below covers that case.
        /// </summary>
        public POJOS.Grupo LocalizarRegistro(params object[] Keys)
        {

            POJOS.Grupo model = null;

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {

                    command.CommandType = CommandType.Text;

                    command.CommandText = sSqlPadrao + " WHERE grupo_id=@Id";

                    command.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = Keys[0];

                  

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        // HasRows followed by a single Read maps only the first row returned.
                        if (reader.HasRows)
                        {
                            model = new Grupo();
                            reader.Read();

                           
                            // Columns 0 to 2 are read without a NULL check, so a NULL there
                            // throws; columns 3 to 6 (audit dates and user ids) are not mapped.
                            model.grupo_id = reader.GetInt32(0);
                            model.nome_grupo = reader.GetString(1);
                            model.empresa_id = reader.GetInt32(2);
                     
                            // NULL margins and commission become 0, a NULL exiber_cardapio becomes
                            // "N" and a NULL photo becomes null.
                            model.margem_maxima = !reader.IsDBNull(7) ? reader.GetDecimal(7) : 0;
                            model.margem_minima = !reader.IsDBNull(8) ? reader.GetDecimal(8) : 0;
                            model.margem_padrao = !reader.IsDBNull(9) ? reader.GetDecimal(9) : 0;
                            model.exiber_cardapio = !reader.IsDBNull(10) ? reader.GetString(10) : "N";
                            model.comissao_venda = !reader.IsDBNull(11) ? reader.GetDecimal(11) : 0;
                            model.foto = !reader.IsDBNull(12) ? (byte[])reader[12] : (byte[])null;
                            model.margem_bruta = !reader.IsDBNull(13) ? reader.GetDecimal(13) : 0;
                        }
                    }

                }
            }
            catch (Exception ex)
            {


                throw ex;
            }

            return model;



        }

        /// <summary>
        /// Same query and mapping as the params overload, but the command is enlisted in Tran, so
        /// it works on a connection with an open transaction and sees that transaction's
        /// uncommitted rows; Tran must belong to _connection.
        /// </summary>
        public POJOS.Grupo LocalizarRegistro(int IdGrupo, SqlTransaction Tran)
        {

            POJOS.Grupo model = null;

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {

                    command.CommandType = CommandType.Text;

                    command.CommandText = sSqlPadrao + " WHERE grupo_id=@Id";

                    command.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = IdGrupo;
                        
                    command.Transaction = Tran;

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            model = new Grupo();
                            reader.Read();


                            model.grupo_id = reader.GetInt32(0);
                            model.nome_grupo = reader.GetString(1);
                            model.empresa_id = reader.GetInt32(2);

                            model.margem_maxima = !reader.IsDBNull(7) ? reader.GetDecimal(7) : 0;
                            model.margem_minima = !reader.IsDBNull(8) ? reader.GetDecimal(8) : 0;
                            model.margem_padrao = !reader.IsDBNull(9) ? reader.GetDecimal(9) : 0;
                            model.exiber_cardapio = !reader.IsDBNull(10) ? reader.GetString(10) : "N";
                            model.comissao_venda = !reader.IsDBNull(11) ? reader.GetDecimal(11) : 0;
                            model.foto = !reader.IsDBNull(12) ? (byte[])reader[12] : (byte[])null;
                            model.margem_bruta = !reader.IsDBNull(13) ? reader.GetDecimal(13) : 0;
                        }
                    }

                }
            }
            catch (Exception ex)
            {


                throw ex;
            }


            return model;



        }

        /// <summary>
        /// Streams groups lazily: as an iterator, it creates and executes the command only when
        /// enumeration starts, and keeps the reader open until enumeration ends or the enumerator
        /// is disposed. While the reader is open, other commands on the same connection fail unless
        /// it allows multiple active result sets.
        /// </summary>
        public IEnumerable<Grupo> TodosRegistros(string cWHERE)
        {
            using (var command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                // cWHERE is appended verbatim after "FROM grupo (NOLOCK) ", so it must carry its
                // own WHERE or ORDER BY keyword; a null cWHERE reaches the else branch and
                // concatenates to the bare query, just like "".
                if (cWHERE == "")
                {
                    command.CommandText = sSqlPadrao;
                }
                else
                {
                    command.CommandText = sSqlPadrao + cWHERE;
                }

                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new Grupo()
                        {   
                            grupo_id = reader.GetInt32(0),
                            nome_grupo  = reader.GetString(1),
                            empresa_id = reader.GetInt32(2),                          
                            margem_maxima = !reader.IsDBNull(7) ? reader.GetDecimal(7) : 0,
                            margem_minima = !reader.IsDBNull(8) ? reader.GetDecimal(8) : 0,
                            margem_padrao = !reader.IsDBNull(9) ? reader.GetDecimal(9) : 0,
                            exiber_cardapio = !reader.IsDBNull(10) ? reader.GetString(10) : "N",
                            comissao_venda = !reader.IsDBNull(11) ? reader.GetDecimal(11) : 0,
                            foto = !reader.IsDBNull(12) ? (byte[])reader[12] : (byte[])null,
                            margem_bruta = !reader.IsDBNull(13) ? reader.GetDecimal(13) : 0

                        };
                    }
                }
            }

        }

        public IEnumerable<CargaMobileGrupo> CargaMobileGrupo(string Sql)
        {
            using (var command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = Sql;
                

                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new CargaMobileGrupo()
                        {
                            codgrupo = !reader.IsDBNull(0) ? reader.GetInt32(0) : 0,
                            grupo= !reader.IsDBNull(1) ? reader.GetString(1) : "",

                        };
                    }
                }
            }

        }

        


      
    }
}
