/*
 * Writes seller, payment-condition, client, group and product rows into a MySQL database and can
 * also run arbitrary query text into a DataTable. Each insert method binds a model's fields to a
 * parameterized INSERT and returns that same model object. Each delete method removes rows scoped
 * by the company CNPJ and reports whether any row went. All methods share the one connection
 * passed to the constructor. The insert and delete methods can take an optional transaction, so a
 * caller can group several of them into one commit or rollback.
 */
using System;
using System.Data;
using System.Linq;
using MySql.Data.MySqlClient;

namespace DAO
{
    public class CargaMobileDAO
    {
        /// <summary>
        /// Shared by every method. The connection is supplied by the caller and is never opened,
        /// closed or disposed here, so the caller owns its lifetime and must have it open before
        /// any insert or delete runs ExecuteNonQuery.
        /// </summary>
        MySqlConnection _connection;
        public CargaMobileDAO(MySqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Runs the given SQL text exactly as passed, with no parameters, and returns all rows of
        /// the first result set in a new DataTable. MySqlDataAdapter.Fill opens a closed connection
        /// itself and closes it again afterwards, so this method, unlike the others, also works
        /// while the connection is closed. Failures are rethrown without the MsgErroException step
        /// the inserts use.
        /// </summary>
        public DataTable getDataTable(String SqlConsulta)
        {

            using (MySqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = SqlConsulta;
                try
                {
                    MySqlDataAdapter da = new MySqlDataAdapter(command);
                    DataTable dt = new DataTable();
                    da.Fill(dt);
                    return dt;
                }
                catch (Exception ex)
                {
                    throw ex;
                }

            }
        }


        /// <summary>
        /// Inserts one row into vendedores and returns the same model object unchanged; no
        /// generated key is read back. The string fields are trimmed before binding, so " Ana " is
        /// stored as "Ana". A null nome, senha or cnpj_empresa makes ToString throw a
        /// NullReferenceException, which ends in the catch below like a database error.
        /// </summary>
        public POJOS.CargaMobileVendedor InserirRegistroVendedor(POJOS.CargaMobileVendedor model,MySqlTransaction  Tran)
        {
            try
            {
                using (MySqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "INSERT INTO vendedores(codvendedor, nome , senha, cnpj_empresa  )  VALUES(@codvendedor, @nome , @senha, @cnpj_empresa)"; 

                    command.Parameters.Add("@codvendedor", MySqlDbType.Int32).Value = model.codvendedor;
                    command.Parameters.Add("@nome",  MySqlDbType.VarChar ).Value = model.nome.ToString().Trim();
                    command.Parameters.Add("@senha", MySqlDbType.VarChar ).Value = model.senha.ToString().Trim();
                    command.Parameters.Add("@cnpj_empresa", MySqlDbType.VarChar ).Value = model.cnpj_empresa.ToString().Trim();

                    // Enlisting is optional. With a null Tran the statement runs outside any
                    // explicit transaction. Passing the caller's transaction lets this insert be
                    // committed or rolled back together with the other calls made with the same
                    // Tran.
                    if (Tran != null) { command.Transaction = Tran; } 

                    command.ExecuteNonQuery();
                }

            }
            catch (Exception ex)
            {
                // The method label and the exception text are passed to
                // MsgErroException.GeraMsgException before the exception is rethrown to the
                // caller, so the caller still sees the failure.
                MsgErroException.GeraMsgException("Metodo : CargaMobileDAO.InsereRegistro\n Erro :" + ex.Message);
                throw ex;
            }
            return model;

        }

        /// <summary>
        /// Deletes the seller that matches both the company CNPJ and the seller code. Returns true
        /// when at least one row was removed and false when nothing matched. The CNPJ is bound
        /// without trimming, unlike in the insert, so the caller must pass it in the same form that
        /// was stored.
        /// </summary>
        public bool ExcluirRegistroVendedor( POJOS.CargaMobileVendedor model ,MySqlTransaction  Tran)
        {
            bool bResult = false;

            try
            {
                using (MySqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "delete from vendedores where cnpj_empresa = @cnpj_empresa and codvendedor = @codvendedor ";

                    command.Parameters.Add("@cnpj_empresa", MySqlDbType.VarChar).Value = model.cnpj_empresa;
                    command.Parameters.Add("@codvendedor", MySqlDbType.Int32).Value = model.codvendedor;
                     
                   
                    if (Tran != null) { command.Transaction = Tran; } 

                    if (command.ExecuteNonQuery() > 0)
                    {
                        bResult = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;

            }

            return bResult ;
        }

        /// <summary>
        /// Follows the seller insert for a row of condpagto. descricao, tipo_preco and cnpj_empresa
        /// are trimmed, codcondpagto is bound as an integer, and the passed model is returned as it
        /// came in.
        /// </summary>
        public POJOS.CargaMobileFormaPagamento InserirRegistroFormaPagamento(POJOS.CargaMobileFormaPagamento model, MySqlTransaction Tran)
        {
            try
            {
                using (MySqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "INSERT INTO condpagto(codcondpagto, descricao, tipo_preco, cnpj_empresa)" +
                                          "  VALUES(@codcondpagto, @descricao, @tipo_preco,  @cnpj_empresa)";

                    command.Parameters.Add("@codcondpagto", MySqlDbType.Int32).Value = model.codcondpagto;
                    command.Parameters.Add("@descricao", MySqlDbType.VarChar ).Value = model.descricao.ToString().Trim();
                    command.Parameters.Add("@tipo_preco", MySqlDbType.VarChar ).Value = model.tipo_preco.ToString().Trim();
                    command.Parameters.Add("@cnpj_empresa", MySqlDbType.VarChar ).Value = model.cnpj_empresa.ToString().Trim();
                     

                    if (Tran != null) { command.Transaction = Tran; } 

                    command.ExecuteNonQuery();
                }

            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : CargaMobileDAO.InsereRegistro\n Erro :" + ex.Message);
                throw ex;
            }
            return model;

        }

        /// <summary>
        /// Removes the payment condition identified by the pair (cnpj_empresa, codcondpagto). True
        /// means that one or more rows were deleted, and false means that none matched.
        /// </summary>
        public bool ExcluirRegistroFormaPagamento(POJOS.CargaMobileFormaPagamento model, MySqlTransaction Tran)
        {
            bool bResult = false;

            try
            {
                using (MySqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "delete from condpagto where cnpj_empresa = @cnpj_empresa and codcondpagto = @codcondpagto  ";

                    command.Parameters.Add("@cnpj_empresa", MySqlDbType.VarChar).Value = model.cnpj_empresa;
                    command.Parameters.Add("@codcondpagto", MySqlDbType.Int32).Value = model.codcondpagto;
                     

                    if (Tran != null) { command.Transaction = Tran; } 

                    if (command.ExecuteNonQuery() > 0)
                    {
                        bResult = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;

            }

            return bResult;
        }

        /// <summary>
        /// Binds all eighteen client columns by parameter name, so the order of the Parameters.Add
        /// calls does not have to follow the column list. Every string field except contato goes
        /// through ToString().Trim(), so a null in any of those fields throws; contato is bound as
        /// it is. The two credit limits are sent as decimals.
        /// </summary>
        public POJOS.CargaMobileCliente InserirRegistroCliente(POJOS.CargaMobileCliente model, MySqlTransaction Tran)
        {
            try
            {
                using (MySqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "INSERT INTO clientes  (codcliente, nome, endereco, bairro, cidade, uf, telefone, cpf_cgc, rg_inscricao, tipo_preco, codcondpagto, limitecredito, limiteusado, bloqueado, codvendedor, contato, email, cnpj_empresa ) " +
                                          " VALUES(@codcliente, @nome, @endereco, @bairro, @cidade, @uf, @telefone, @cpf_cgc, @rg_inscricao, @tipo_preco, @codcondpagto, @limitecredito, @limiteusado, @bloqueado, @codvendedor, @contato, @email, @cnpj_empresa ) " ;

                    command.Parameters.Add("@codcliente", MySqlDbType.Int32).Value = model.codcliente;
                    command.Parameters.Add("@nome", MySqlDbType.VarChar ).Value = model.nome.ToString().Trim();
                    command.Parameters.Add("@endereco", MySqlDbType.VarChar ).Value = model.endereco.ToString().Trim();
                    command.Parameters.Add("@bairro", MySqlDbType.VarChar ).Value = model.bairro.ToString().Trim();
                    command.Parameters.Add("@cidade", MySqlDbType.VarChar ).Value = model.cidade.ToString().Trim();
                    command.Parameters.Add("@uf", MySqlDbType.VarChar ).Value = model.uf.ToString().Trim();
                    command.Parameters.Add("@telefone", MySqlDbType.VarChar ).Value = model.telefone.ToString().Trim();
                    command.Parameters.Add("@cpf_cgc", MySqlDbType.VarChar ).Value = model.cpf_cgc.ToString().Trim();
                    command.Parameters.Add("@rg_inscricao", MySqlDbType.VarChar ).Value = model.rg_inscricao.ToString().Trim();
                    command.Parameters.Add("@codcondpagto", MySqlDbType.Int32).Value = model.codcondpagto;
                    command.Parameters.Add("@limitecredito", MySqlDbType.Decimal).Value = model.limitecredito;
                    command.Parameters.Add("@limiteusado", MySqlDbType.Decimal).Value = model.limiteusado;
                    command.Parameters.Add("@bloqueado", MySqlDbType.VarChar ).Value = model.bloqueado.ToString().Trim();
                    command.Parameters.Add("@codvendedor", MySqlDbType.Int32).Value = model.codvendedor;
                    command.Parameters.Add("@contato", MySqlDbType.VarChar ).Value = model.contato;
                    command.Parameters.Add("@email", MySqlDbType.VarChar ).Value = model.email.ToString().Trim();
                    command.Parameters.Add("@tipo_preco", MySqlDbType.VarChar ).Value = model.tipo_preco.ToString().Trim();
                    command.Parameters.Add("@cnpj_empresa", MySqlDbType.VarChar ).Value = model.cnpj_empresa.ToString().Trim();
                     

                    if (Tran != null) { command.Transaction = Tran; } 

                    command.ExecuteNonQuery();
                }

            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : CargaMobileDAO.InsereRegistro\n Erro :" + ex.Message);
                throw ex;
            }
            return model;

        }

        /// <summary>
        /// CodCliente acts as an optional filter. Any value above zero limits the delete to that
        /// one client, while zero or a negative value deletes every client of the company. For
        /// example, (cnpj, 15) removes client 15 only, and (cnpj, 0) clears all clients under that
        /// CNPJ.
        /// </summary>
        public bool ExcluirRegistroCliente(String CnpjEmpresa,int CodCliente ,MySqlTransaction Tran)
        {
            bool bResult = false;

            string sSQL = "delete from clientes where cnpj_empresa = @cnpj_empresa";

            if (CodCliente >0) { sSQL = sSQL + " and codcliente = @codcliente " ;  };

            try
            {
                using (MySqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = sSQL ;

                    command.Parameters.Add("@cnpj_empresa", MySqlDbType.VarChar).Value = CnpjEmpresa;
                    // The parameter is added under the same condition that appended its
                    // placeholder to the SQL, which keeps the statement text and its parameters in
                    // step.
                    if (CodCliente > 0) { command.Parameters.Add("@codcliente", MySqlDbType.Int32).Value = CodCliente; } 


                    if (Tran != null) { command.Transaction = Tran; } 

                    if (command.ExecuteNonQuery() > 0)
                    {
                        bResult = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;

            }

            return bResult;
        }

        /// <summary>
        /// Inserts a group row. Only grupo and cnpj_empresa are trimmed, codgrupo is bound as an
        /// integer, and the model is returned unchanged.
        /// </summary>
        public POJOS.CargaMobileGrupo InserirRegistroGrupo(POJOS.CargaMobileGrupo model, MySqlTransaction Tran)
        {
            try
            {
                using (MySqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "INSERT INTO grupos  (codgrupo, grupo ,  cnpj_empresa ) " +
                                          " VALUES(@codgrupo, @grupo, @cnpj_empresa ) ";

                    command.Parameters.Add("@codgrupo", MySqlDbType.Int32).Value = model.codgrupo;
                    command.Parameters.Add("@grupo", MySqlDbType.VarChar ).Value = model.grupo.ToString().Trim();
                    command.Parameters.Add("@cnpj_empresa", MySqlDbType.VarChar ).Value = model.cnpj_empresa.ToString().Trim();
                     
                    if (Tran != null) { command.Transaction = Tran; } 

                    command.ExecuteNonQuery();
                }

            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : CargaMobileDAO.InserirRegistroGrupo\n Erro :" + ex.Message);
                throw ex;
            }
            return model;

        }

        /// <summary>
        /// The filter threshold here is -1 rather than 0, so group code 0 counts as a real code.
        /// (cnpj, 0) deletes only group 0, and only -1 or lower deletes every group of the company.
        /// </summary>
        public bool ExcluirRegistroGrupo(String CnpjEmpresa, int CodGrupo, MySqlTransaction Tran)
        {
            bool bResult = false;

            string sSQL = "delete from grupos where cnpj_empresa = @cnpj_empresa";

            if (CodGrupo > -1) { sSQL = sSQL + " and codgrupo = @codgrupo "; };

            try
            {
                using (MySqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = sSQL;

                    command.Parameters.Add("@cnpj_empresa", MySqlDbType.VarChar).Value = CnpjEmpresa;
                    if (CodGrupo > -1) { command.Parameters.Add("@codgrupo", MySqlDbType.Int32).Value = CodGrupo; } 

                    if (Tran != null) { command.Transaction = Tran; } 

                    if (command.ExecuteNonQuery() > 0)
                    {
                        bResult = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;

            }

            return bResult;
        }

        /// <summary>
        /// Writes sixteen product columns. These include seven sale-price tiers plus a minimum
        /// price and a promotional price, all bound as decimals together with estoque. codproduto
        /// is bound as VarChar and produto_id as an integer. Only descricao and cnpj_empresa are
        /// trimmed.
        /// </summary>
        public POJOS.CargaMobileProduto InserirRegistroProduto(POJOS.CargaMobileProduto model, MySqlTransaction Tran)
        {
            try
            {
                using (MySqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;

                    command.CommandText = "INSERT INTO produtos  (codproduto, codgrupo, descricao, un_medida, estoque, preco_venda1," +
                                          " preco_venda2,preco_venda3,preco_venda4,preco_venda5,preco_venda6,preco_venda7, preco_minimo, preco_promocao, cnpj_empresa , produto_id) " +
                                          " VALUES(@codproduto, @codgrupo, @descricao, @un_medida, @estoque, @preco_venda1, " +
                                          "@preco_venda2,@preco_venda3,@preco_venda4,@preco_venda5,@preco_venda6,@preco_venda7, @preco_minimo, @preco_promocao, @cnpj_empresa , @produto_id) ";

                    // Binding is by name, so adding @produto_id first, although it is the last
                    // column in the statement, does not change which value goes to which column.
                    command.Parameters.Add("@produto_id", MySqlDbType.Int32).Value = model.produto_id;
                    command.Parameters.Add("@codproduto", MySqlDbType.VarChar ).Value = model.codproduto;
                    command.Parameters.Add("@codgrupo", MySqlDbType.Int32).Value = model.codgrupo;
                    command.Parameters.Add("@descricao", MySqlDbType.VarChar ).Value = model.descricao.ToString().Trim();
                    command.Parameters.Add("@un_medida", MySqlDbType.VarChar ).Value = model.un_medida;
                    command.Parameters.Add("@estoque", MySqlDbType.Decimal).Value = model.estoque;
                    command.Parameters.Add("@preco_venda1", MySqlDbType.Decimal).Value = model.preco_venda1;
                    command.Parameters.Add("@preco_venda2", MySqlDbType.Decimal).Value = model.preco_venda2;
                    command.Parameters.Add("@preco_venda3", MySqlDbType.Decimal).Value = model.preco_venda3;
                    command.Parameters.Add("@preco_venda4", MySqlDbType.Decimal).Value = model.preco_venda4;
                    command.Parameters.Add("@preco_venda5", MySqlDbType.Decimal).Value = model.preco_venda5;
                    command.Parameters.Add("@preco_venda6", MySqlDbType.Decimal).Value = model.preco_venda6;
                    command.Parameters.Add("@preco_venda7", MySqlDbType.Decimal).Value = model.preco_venda7;
                    command.Parameters.Add("@preco_minimo", MySqlDbType.Decimal).Value = model.preco_minimo;
                    command.Parameters.Add("@preco_promocao", MySqlDbType.Decimal).Value = model.preco_promocao;
                    command.Parameters.Add("@cnpj_empresa", MySqlDbType.VarChar ).Value = model.cnpj_empresa.ToString().Trim();
                     

                    if (Tran != null) { command.Transaction = Tran; } 

                    command.ExecuteNonQuery();
                }

            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : CargaMobileDAO.InsereRegistro\n Erro :" + ex.Message);
                throw ex;
            }
            return model;

        }

        /// <summary>
        /// The CodProduto argument is compared with the produto_id column, not with codproduto. A
        /// value above zero removes that single product, and zero or less deletes every product of
        /// the company.
        /// </summary>
        public bool ExcluirRegistroProduto(String CnpjEmpresa, int CodProduto, MySqlTransaction Tran)
        {
            bool bResult = false;

            string sSQL = "delete from produtos where cnpj_empresa = @cnpj_empresa";

            try
            {
                using (MySqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    
                    if (CodProduto > 0) { sSQL = sSQL + " and produto_id = @produto_id "; };
                    command.CommandText = sSQL;

                    command.Parameters.Add("@cnpj_empresa", MySqlDbType.VarChar).Value = CnpjEmpresa;
                    if (CodProduto > 0) { command.Parameters.Add("@produto_id", MySqlDbType.VarChar ).Value = CodProduto; } 
                     

                    if (Tran != null) { command.Transaction = Tran; }

                    if (command.ExecuteNonQuery() > 0)
                    {
                        bResult = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;

            }

            return bResult;
        }

    }
}
