 /*
  * Persists pre-sale records in the pre_venda table over one SqlConnection that the caller
  * supplies, and maps rows to and from PreVenda objects. It also runs caller-built SQL and turns
  * the rows into header, payment, invoice, item and report objects. Write methods accept an
  * optional SqlTransaction, so the caller can group several of them into one unit. The code never
  * calls Open or Close on the connection. Single-record lookups return null or zero when nothing
  * matches, while list methods are lazy iterators that keep a reader open until enumeration ends.
  * A static IdPreVenda value is shared across instances and is read only by retornaPeso.
  */
 using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using System.Windows.Forms;
using POJOS;

namespace DAO
{
    /// <summary>
    /// Every method issues its commands through the single connection given to the constructor. Any
    /// connection state the database work needs, such as being open or having an active
    /// transaction, must already be in place when a method is called.
    /// </summary>
    public class PreVendaDAO
    {
        /// <summary>
        /// Set once by the constructor and used by every method to create commands. The connection
        /// is not owned here, so disposing it is left to the caller.
        /// </summary>
        private SqlConnection _connection;

        public static int IdPreVenda { get; set; }

        /// <summary>
        /// Stores the connection without checking it. A null connection only fails later, at the
        /// first CreateCommand call.
        /// </summary>
        public PreVendaDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        private string sSqlPadrao = " SELECT O.pre_venda_id,         O.codigo_pre_venda ,         O.empresa_id,         E.nome_empresa,         O.pessoa_id ,         P.NOME_PESSOA,         O.vendedor_id ,         V.NOME_PESSOA,         O.entrega_cep ,          O.entrega_logradouro ,          O.entrega_numero ,         O.entrega_complemento ,         O.entrega_referencia ,         O.entrega_bairro ,         O.entrega_codibge ,         O.data_emissao ,         O.observacao ,         O.subtotal ,         O.acrescimos ,         O.descontos ,         O.total_pre_venda ,         O.peso ,         O.tipo_venda_id ,         O.data_cadastro ,         O.usuario_cadastro_id ,         O.data_ultima_alteracao ,         O.usuario_alteracao_id,  \t     c.estado,         c.nome_cidade ,        O.romaneio_id ,         O.rota_id ,         O.status_pre_venda ,         O.venda ,          O.nf_saida_id ,         O.nome_cliente  ,         O.venda_externa ,         O.tipo_documento_fiscal_id  ,         O.tipo_pre_venda,         O.natureza_operacao_id,         O.entrega_domicilio,         PD.cpfcnpj,         PD.ie,         O.entrega_telefone ,         O.entrega_email,          O.operacao_presencial,          NS.modelo,         NS.serie,         NS.numero_nota  FROM pre_venda O (NOLOCK) LEFT JOIN pessoa P (NOLOCK) ON (P.pessoa_id = O.pessoa_id)  INNER JOIN pessoa V (NOLOCK) ON (V.pessoa_id = O.vendedor_id)  INNER JOIN pessoa_documento PD (NOLOCK) ON (PD.pessoa_id = O.pessoa_id)  INNER JOIN empresa E (NOLOCK) ON (E.empresa_id = O.empresa_id)    LEFT JOIN cidade C (NOLOCK) ON (C.cod_cidade = O.entrega_codibge)   LEFT JOIN nf_saida NS (NOLOCK) ON (NS.nf_saida_id = O.nf_saida_id ) ";
                            
        /// <summary>
        /// Inserts the model as a new pre_venda row, writes the generated identity back into
        /// model.pre_venda_id and returns the same instance. pre_venda_id, data_cadastro and
        /// data_ultima_alteracao are not in the column list, so their values on the model are
        /// ignored.
        /// </summary>
        public PreVenda InserirRegistro(PreVenda model, SqlTransaction tran)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {                    
                    // The batch runs the INSERT and then copies SCOPE_IDENTITY() into the @id
                    // output parameter. SCOPE_IDENTITY returns the identity created in this scope,
                    // so identities created by triggers on other tables do not affect the value.
                    command.CommandType = CommandType.Text;
                    command.CommandText = " INSERT INTO pre_venda (empresa_id ,  codigo_pre_venda ,  pessoa_id ,  vendedor_id ,  entrega_cep ,  entrega_logradouro ,  entrega_numero ,  entrega_complemento ,  entrega_bairro ,  entrega_codibge ,  entrega_referencia ,  entrega_telefone ,  entrega_email ,  data_emissao ,  observacao ,  subtotal ,  acrescimos ,  descontos ,  total_pre_venda ,  peso ,  tipo_venda_id ,  romaneio_id ,  rota_id ,  status_pre_venda ,  venda ,  nome_cliente ,  venda_externa ,  tipo_documento_fiscal_id ,  tipo_pre_venda ,  nf_saida_id ,  natureza_operacao_id,   entrega_domicilio,   operacao_presencial ,   usuario_cadastro_id)  VALUES (@empresa_id ,  @codigo_pre_venda ,  @pessoa_id ,  @vendedor_id ,  @entrega_cep ,  @entrega_logradouro ,  @entrega_numero ,  @entrega_complemento ,  @entrega_bairro ,  @entrega_codibge ,  @entrega_referencia ,  @entrega_telefone ,  @entrega_email ,  @data_emissao ,  @observacao ,  @subtotal ,  @acrescimos ,  @descontos ,  @total_pre_venda ,  @peso ,  @tipo_venda_id ,  @romaneio_id ,  @rota_id ,  @status_pre_venda ,  @venda ,  @nome_cliente ,  @venda_externa ,  @tipo_documento_fiscal_id ,  @tipo_pre_venda ,  @nf_saida_id ,  @natureza_operacao_id,   @entrega_domicilio,  @operacao_presencial ,   @usuario_cadastro_id)  SET @id = SCOPE_IDENTITY()" ;

                    // SqlClient binds parameters by name, so the order in which they are added
                    // does not need to match the column order. A string parameter whose Value is
                    // null, not DBNull, counts as not supplied and makes the command fail, so the
                    // string fields need non-null values.
                    command.Parameters.Add("@operacao_presencial", SqlDbType.NVarChar).Value = model.operacao_presencial;
                    command.Parameters.Add("@entrega_email", SqlDbType.NVarChar).Value = model.entrega_email;
                    command.Parameters.Add("@entrega_telefone", SqlDbType.NVarChar).Value = model.entrega_telefone;
                    command.Parameters.Add("@entrega_domicilio", SqlDbType.NVarChar).Value = model.entrega_domicilio;
                    command.Parameters.Add("@nf_saida_id", SqlDbType.Int).Value = model.nf_saida_id;
                    command.Parameters.Add("@tipo_pre_venda", SqlDbType.NVarChar).Value = model.tipo_pre_venda;
                    command.Parameters.Add("@tipo_documento_fiscal_id", SqlDbType.Int).Value = model.tipo_documento_fiscal_id;
                    command.Parameters.Add("@venda_externa", SqlDbType.NVarChar).Value = model.venda_externa;
                    command.Parameters.Add("@nome_cliente", SqlDbType.NVarChar).Value = model.nome_cliente;
                    command.Parameters.Add("@empresa_id", SqlDbType.Int).Value = model.empresa_id;
                    command.Parameters.Add("@codigo_pre_venda", SqlDbType.NVarChar).Value = model.codigo_pre_venda;
                    command.Parameters.Add("@pessoa_id", SqlDbType.Int).Value = model.pessoa_id;
                    command.Parameters.Add("@vendedor_id", SqlDbType.Int).Value = model.vendedor_id;
                    command.Parameters.Add("@entrega_cep", SqlDbType.NVarChar).Value = model.entrega_cep;
                    command.Parameters.Add("@entrega_logradouro", SqlDbType.NVarChar).Value = model.entrega_logradouro;
                    command.Parameters.Add("@entrega_numero", SqlDbType.NVarChar).Value = model.entrega_numero;
                    command.Parameters.Add("@entrega_complemento", SqlDbType.NVarChar).Value = model.entrega_complemento;
                    command.Parameters.Add("@entrega_bairro", SqlDbType.NVarChar).Value = model.entrega_bairro;
                    command.Parameters.Add("@entrega_codibge", SqlDbType.NVarChar).Value = model.entrega_codibge;
                    command.Parameters.Add("@entrega_referencia", SqlDbType.NVarChar).Value = model.entrega_referencia;
                    // A natureza_operacao_id of 0 is replaced by the fixed value 13 on insert, and
                    // any other value is stored as given. AtualizarRegistro has no such
                    // substitution and writes 0 if the model holds 0.
                    if(model.natureza_operacao_id == 0)
                    {
                        command.Parameters.Add("@natureza_operacao_id", SqlDbType.Int).Value = 13;
                    }
                    else
                    {
                        command.Parameters.Add("@natureza_operacao_id", SqlDbType.Int).Value = model.natureza_operacao_id;
                    }
                    
                    // When data_emissao is null it is sent as DBNull.Value, so the column is
                    // stored as NULL instead of the command failing for an unsupplied parameter.
                    if (model.data_emissao != null)
                        command.Parameters.Add("@data_emissao", SqlDbType.DateTime).Value = model.data_emissao;
                    else
                        command.Parameters.Add("@data_emissao", SqlDbType.DateTime).Value = DBNull.Value;

                    command.Parameters.Add("@observacao", SqlDbType.NVarChar).Value = model.observacao;
                    command.Parameters.Add("@subtotal", SqlDbType.Decimal).Value = model.subtotal;
                    command.Parameters.Add("@acrescimos", SqlDbType.Decimal).Value = model.acrescimos;
                    command.Parameters.Add("@descontos", SqlDbType.Decimal).Value = model.descontos;
                    command.Parameters.Add("@total_pre_venda", SqlDbType.Decimal).Value = model.total_pre_venda;
                    command.Parameters.Add("@peso", SqlDbType.Decimal).Value = model.peso;
                    command.Parameters.Add("@tipo_venda_id", SqlDbType.Int).Value = model.tipo_venda_id;
                    command.Parameters.Add("@romaneio_id", SqlDbType.Int).Value = model.romaneio_id;
                    command.Parameters.Add("@rota_id", SqlDbType.Int).Value = model.rota_id;
                    command.Parameters.Add("@status_pre_venda", SqlDbType.NVarChar).Value = model.status_pre_venda;
                    command.Parameters.Add("@venda", SqlDbType.NVarChar).Value = model.venda;
                    command.Parameters.Add("@usuario_cadastro_id", SqlDbType.Int).Value = model.usuario_cadastro_id;
                    // AddWithValue with 0 types the parameter as Int. Setting it as Output lets
                    // ExecuteNonQuery fill it with the SCOPE_IDENTITY result, which SQL Server
                    // converts to int on assignment.
                    command.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                                        
                    // The transaction is attached only when one is passed. With a null tran the
                    // command runs on its own, which SqlClient rejects if the connection already
                    // has a pending local transaction.
                    if (tran != null)
                    {
                        command.Transaction = tran;
                    }
                    command.ExecuteNonQuery();                    
                    // Convert.ToInt32 unboxes the output value. For example, a returned identity
                    // of 1052 makes model.pre_venda_id equal 1052, and the caller can then use it
                    // as the key for the item rows.
                    model.pre_venda_id = Convert.ToInt32(command.Parameters["@id"].Value);
                }
            }
            catch (Exception er)
            {
                // The method name and error text are passed to MsgErroException.GeraMsgException
                // before the same exception object is thrown again. The caller still receives the
                // failure and can roll back the transaction.
                MsgErroException.GeraMsgException("Metodo : PreVendaDAO.InsereRegistro\n Erro :" + er.Message);
                throw er;
            }
            return model;
        }

        /// <summary>
        /// Links a pre-sale to an outgoing invoice. It stores IdNfSaida and sets status_pre_venda
        /// to 'F' in one UPDATE, so both columns change together. The IdPreVenda parameter hides
        /// the static property, so the WHERE clause uses the argument.
        /// </summary>
        public void AtualizarPreVenda(int IdPreVenda,int IdNfSaida, SqlTransaction tran)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // If no row has that pre_venda_id, the UPDATE affects zero rows and the method
                    // still returns normally, because the row count is not checked.
                    cmd.CommandText = " UPDATE pre_venda  SET nf_saida_id = @nf_saida_id ,   status_pre_venda = 'F'   WHERE pre_venda_id = @pre_venda_id";
                    cmd.Parameters.Add("@nf_saida_id", SqlDbType.Int).Value = IdNfSaida;   
                    cmd.Parameters.Add("@pre_venda_id", SqlDbType.Int).Value = IdPreVenda;                    

                    if (tran != null)
                    {
                        cmd.Transaction = tran;
                    }
                    cmd.ExecuteNonQuery();                    
                }
              }
            catch (Exception er)
            {
                throw er;
            }
        }

        /// <summary>
        /// Overwrites the editable columns of an existing pre_venda row, chosen by
        /// model.pre_venda_id, with the values on the model. A model whose id matches no row
        /// changes nothing and raises no error.
        /// </summary>
        public void AtualizarRegistro(PreVenda model, SqlTransaction tran)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {                    
                    command.CommandType = CommandType.Text;
                    // nf_saida_id, venda_externa, usuario_cadastro_id, data_cadastro and
                    // orcamento_id are not in the SET list. Those columns keep their stored
                    // values, and they change only through InserirRegistro, AtualizarPreVenda or
                    // AtualizarOrcamentoId.
                    command.CommandText = " UPDATE pre_venda  SET empresa_id = @empresa_id ,   codigo_pre_venda =@codigo_pre_venda ,  pessoa_id =@pessoa_id ,  vendedor_id = @vendedor_id,  entrega_cep = @entrega_cep,  entrega_logradouro = @entrega_logradouro,  entrega_numero = @entrega_numero,  entrega_complemento = @entrega_complemento,  entrega_bairro = @entrega_bairro ,  entrega_codibge = @entrega_codibge ,  entrega_referencia = @entrega_referencia ,  entrega_telefone = @entrega_telefone  ,  entrega_email = @entrega_email ,  data_emissao = @data_emissao ,  observacao = @observacao ,  subtotal = @subtotal,  acrescimos  = @acrescimos ,  descontos = @descontos ,  total_pre_venda = @total_pre_venda,  peso = @peso ,  tipo_venda_id = @tipo_venda_id ,  data_ultima_alteracao  = @data_ultima_alteracao ,  usuario_alteracao_id  = @usuario_alteracao_id ,  romaneio_id = @romaneio_id ,   rota_id = @rota_id ,  status_pre_venda = @status_pre_venda ,  nome_cliente = @nome_cliente ,  natureza_operacao_id = @natureza_operacao_id ,  tipo_documento_fiscal_id = @tipo_documento_fiscal_id ,  tipo_pre_venda = @tipo_pre_venda ,  entrega_domicilio = @entrega_domicilio ,  operacao_presencial = @operacao_presencial ,  venda = @venda    WHERE pre_venda_id = @pre_venda_id";
                    command.Parameters.Add("@operacao_presencial", SqlDbType.NVarChar).Value = model.operacao_presencial;
                    command.Parameters.Add("@entrega_email", SqlDbType.NVarChar).Value = model.entrega_email;
                    command.Parameters.Add("@entrega_telefone", SqlDbType.NVarChar).Value = model.entrega_telefone;
                    command.Parameters.Add("@entrega_domicilio", SqlDbType.NVarChar).Value = model.entrega_domicilio;
                    // The model value is written as is. Unlike the insert, a 0 here is not
                    // replaced by 13.
                    command.Parameters.Add("@natureza_operacao_id", SqlDbType.Int).Value = model.natureza_operacao_id;
                    command.Parameters.Add("@tipo_pre_venda", SqlDbType.NVarChar).Value = model.tipo_pre_venda;
                    command.Parameters.Add("@tipo_documento_fiscal_id", SqlDbType.Int).Value = model.tipo_documento_fiscal_id;
                    command.Parameters.Add("@nome_cliente", SqlDbType.NVarChar).Value = model.nome_cliente;
                    command.Parameters.Add("@empresa_id", SqlDbType.Int).Value = model.empresa_id;
                    command.Parameters.Add("@codigo_pre_venda", SqlDbType.NVarChar).Value = model.codigo_pre_venda;
                    command.Parameters.Add("@pessoa_id", SqlDbType.Int).Value = model.pessoa_id;
                    command.Parameters.Add("@vendedor_id", SqlDbType.Int).Value = model.vendedor_id;
                    command.Parameters.Add("@entrega_cep", SqlDbType.NVarChar).Value = model.entrega_cep;
                    command.Parameters.Add("@entrega_logradouro", SqlDbType.NVarChar).Value = model.entrega_logradouro;
                    command.Parameters.Add("@entrega_numero", SqlDbType.NVarChar).Value = model.entrega_numero;
                    command.Parameters.Add("@entrega_complemento", SqlDbType.NVarChar).Value = model.entrega_complemento;
                    command.Parameters.Add("@entrega_bairro", SqlDbType.NVarChar).Value = model.entrega_bairro;
                    command.Parameters.Add("@entrega_codibge", SqlDbType.NVarChar).Value = model.entrega_codibge;
                    command.Parameters.Add("@entrega_referencia", SqlDbType.NVarChar).Value = model.entrega_referencia;
                    // A null emission date clears the column with DBNull.Value.
                    if (model.data_emissao != null)
                        command.Parameters.Add("@data_emissao", SqlDbType.DateTime).Value = model.data_emissao;
                    else
                        command.Parameters.Add("@data_emissao", SqlDbType.DateTime).Value = DBNull.Value;
                    command.Parameters.Add("@observacao", SqlDbType.NVarChar).Value = model.observacao;
                    command.Parameters.Add("@subtotal", SqlDbType.Decimal).Value = model.subtotal;
                    command.Parameters.Add("@acrescimos", SqlDbType.Decimal).Value = model.acrescimos;
                    command.Parameters.Add("@descontos", SqlDbType.Decimal).Value = model.descontos;
                    command.Parameters.Add("@total_pre_venda", SqlDbType.Decimal).Value = model.total_pre_venda;
                    command.Parameters.Add("@peso", SqlDbType.Decimal).Value = model.peso;
                    command.Parameters.Add("@tipo_venda_id", SqlDbType.Int).Value = model.tipo_venda_id;                    
                    // The audit timestamp and user come from the model. The method does not stamp
                    // the current time itself, so the caller must set them before calling.
                    command.Parameters.Add("@data_ultima_alteracao", SqlDbType.DateTime).Value = model.data_ultima_alteracao; 
                    command.Parameters.Add("@usuario_alteracao_id", SqlDbType.Int).Value = model.usuario_alteracao_id;
                    command.Parameters.Add("@romaneio_id", SqlDbType.Int).Value = model.romaneio_id;
                    command.Parameters.Add("@rota_id", SqlDbType.Int).Value = model.rota_id;
                    command.Parameters.Add("@status_pre_venda", SqlDbType.NVarChar).Value = model.status_pre_venda;
                    command.Parameters.Add("@venda", SqlDbType.NVarChar).Value = model.venda;
                    // pre_venda_id is only the key for the WHERE clause and is never assigned.
                    command.Parameters.Add("@pre_venda_id", SqlDbType.Int).Value = model.pre_venda_id;

                    if (tran != null)
                    {
                        command.Transaction = tran;
                    }
                    command.ExecuteNonQuery();                    
                }
              }
            catch (Exception er)
            {
                throw er;
            }
        }

        /// <summary>
        /// Builds a PreVenda pre-filled with an active customer's name, delivery address, contact,
        /// tax document and sales settings, ready for a new pre-sale. It returns null when the
        /// query finds no row. The And string is appended after the WHERE clause, so it must either
        /// be empty or start with a connector such as AND followed by further conditions.
        /// </summary>
        public PreVenda LocalizarPessoa(int CodPessoa,string And)
        {
            PreVenda model = null;
            // Each INNER JOIN requires the customer to have rows in contact, address, city, state,
            // document and pessoa_venda. If any of these is missing, or P.inativo is not 'N', no
            // row is returned and the result is null.
            string Sql ="   SELECT P.nome_pessoa , pe.cep , C.estado , c.nome_cidade ,  pe.logradouro ,           pe.bairro , pe.numero , pe.referencia , pe.complemento , c.cod_cidade ,           PV.tipo_venda_id , PV.forma_pagamento_id , PD.cpfcnpj, PV.bloqueio,          PV.motivo_bloqueio , PV.condicao_pagamento_id , PV.descontomaximo, pc.telefone_comercial ,pc.email, p.razao_social     FROM pessoa P (NOLOCK)    INNER JOIN pessoa_contato PC  (NOLOCk) ON (PC.pessoa_id = P.pessoa_id)    INNER JOIN pessoa_endereco PE  (NOLOCk) ON (PE.pessoa_id = P.pessoa_id)    INNER JOIN cidade C (NOLOCk) ON (C.cod_cidade = PE.codibge)     INNER JOIN estado E (NOLOCk) ON (E.sigla_estado = C.estado)    INNER JOIN pessoa_documento PD (NOLOCk) ON (PD.pessoa_id = PE.pessoa_id)    INNER JOIN pessoa_venda PV (NOLOCk) ON (PV.pessoa_id = p.pessoa_id)    WHERE P.inativo = 'N' AND P.pessoa_id=@Id " ;            
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    // The caller's fragment is joined to the fixed SQL without a separator, and
                    // the fixed SQL ends with a space so the two do not run together.
                    command.CommandText = Sql +  And;
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = CodPessoa;
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        // Only the first row is read. If the joins return several rows, for
                        // example a customer with two addresses, the one returned depends on the
                        // order the server picks.
                        if (reader.HasRows)
                        {
                            model = new PreVenda();
                            reader.Read();
                            // The name column is read without an IsDBNull check, so a NULL
                            // nome_pessoa would make GetString throw. The other columns fall back
                            // to "" or 0.
                            model.Pessoa = reader.GetString(0);
                            model.entrega_cep = !reader.IsDBNull(1) ? reader.GetString(1) : "";
                            model.Estado = !reader.IsDBNull(2) ? reader.GetString(2) : "";
                            model.Cidade = !reader.IsDBNull(3) ? reader.GetString(3) : "";
                            model.entrega_logradouro = !reader.IsDBNull(4) ? reader.GetString(4) : "";
                            model.entrega_bairro = !reader.IsDBNull(5) ? reader.GetString(5) : "";
                            model.entrega_numero = !reader.IsDBNull(6) ? reader.GetString(6) : "";
                            model.entrega_referencia = !reader.IsDBNull(7) ? reader.GetString(7) : "";
                            model.entrega_complemento = !reader.IsDBNull(8) ? reader.GetString(8) : "";
                            // cod_cidade is read with GetString, so the column has to be a
                            // character type for this line to succeed.
                            model.entrega_codibge = !reader.IsDBNull(9) ? reader.GetString(9) : "";
                            model.tipo_venda_id = !reader.IsDBNull(10) ? reader.GetInt32(10) : 0; 
                            model.forma_pagamento_id = !reader.IsDBNull(11) ? reader.GetInt32(11) : 0;
                            model.cpfcnpj = !reader.IsDBNull(12) ? reader.GetString(12) : "";
                            model.bloqueioCliente = !reader.IsDBNull(13) ? reader.GetString(13) : "";
                            model.MotivoBloqueio = !reader.IsDBNull(14) ? reader.GetString(14) : "";
                            // Payment condition, maximum discount, phone, e-mail and legal name
                            // are copied so the new pre-sale starts with the customer's registered
                            // defaults. Nulls become 0 or "".
                            model.condicao_pagamento_id = !reader.IsDBNull(15) ? reader.GetInt32(15) : 0;
                            model.desconto_maximo_cliente = !reader.IsDBNull(16) ? reader.GetDecimal(16) : 0;
                            model.entrega_telefone = !reader.IsDBNull(17) ? reader.GetString(17) : "";
                            model.entrega_email = !reader.IsDBNull(18) ? reader.GetString(18) : "";
                            model.RazaoSocial = !reader.IsDBNull(19) ? reader.GetString(19) : "";

                        }
                    }
                }
            }
            catch (Exception er)
            {                
                throw er;
            }
            return model;
        }

        /// <summary>
        /// Deletes a pre-sale and its sngpc_movimento and grade_movimento rows, then releases any
        /// ORDEM_SERVICO that pointed to it. It returns true if any of the four statements affected
        /// at least one row. This method takes no transaction, so the four statements commit one by
        /// one.
        /// </summary>
        public bool ExcluirRegistro(PreVenda model)
        {
            bool retorno = false;
            // An id of 0 returns false before any SQL runs, so a model that was never saved
            // deletes nothing.
            if (model.pre_venda_id == 0)
            {
                return false;
            }
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "DELETE FROM pre_venda  WHERE pre_venda_id=@Id";
                    // @Id is added once and kept across the four CommandText changes, so every
                    // statement targets the same pre_venda_id.
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = model.pre_venda_id;
                    if (command.ExecuteNonQuery() > 0)
                    {
                        retorno = true;
                    }
                    
                    // retorno is only ever set to true, never reset. For example, if the pre_venda
                    // row was already gone but two sngpc_movimento rows are deleted here, the
                    // method still returns true.
                    command.CommandText = "DELETE FROM sngpc_movimento  WHERE pre_venda_id=@Id";                    
                    if (command.ExecuteNonQuery() > 0)
                    {
                        retorno = true;
                    }



                    command.CommandText = "DELETE FROM grade_movimento  WHERE pre_venda_id=@Id";
                    if (command.ExecuteNonQuery() > 0)
                    {
                        retorno = true;
                    }

                    // Linked service orders are set back to status 'A' and their PRE_VENDA_ID to
                    // 0. This makes them free again instead of deleting them.
                    command.CommandText = "UPDATE ORDEM_SERVICO SET PRE_VENDA_ID = 0 , STATUS_ORDEM_SERVICO = 'A' WHERE pre_venda_id=@Id";
                    if (command.ExecuteNonQuery() > 0)
                    {
                        retorno = true;
                    }
                }
            }
            catch (Exception er)
            {
                throw er;
            }
            return retorno;
        }

        /// <summary>
        /// Loads one pre-sale by id using sSqlPadrao and returns null when no row matches. Only
        /// Keys[0] is used and bound as an Int. Extra keys are ignored, and an empty Keys array
        /// throws an IndexOutOfRangeException, which is rethrown.
        /// </summary>
        public PreVenda LocalizarRegistro(params object[] Keys)
        {
            PreVenda model = null;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = sSqlPadrao  +  " WHERE O.pre_venda_id=@Id";
                    // The key is boxed as object, so it must convert to an int when the command
                    // runs. For example, 57 or "57" both work, but a non-numeric string fails.
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            model = new PreVenda();
                            reader.Read();

                            // Column 0 is the key and is read without a null check. Every later
                            // column falls back to "", 0 or a null date, so the PreVenda never
                            // holds DBNull.
                            model.pre_venda_id = reader.GetInt32(0);
                            model.codigo_pre_venda = !reader.IsDBNull(1) ? reader.GetString(1) : "";
                            model.empresa_id = !reader.IsDBNull(2) ? reader.GetInt32(2) : 0;
                            model.Empresa = !reader.IsDBNull(3) ? reader.GetString(3) : "";
                            model.pessoa_id = !reader.IsDBNull(4) ? reader.GetInt32(4) : 0;
                            model.Pessoa = !reader.IsDBNull(5) ? reader.GetString(5) : "";
                            model.vendedor_id = !reader.IsDBNull(6) ? reader.GetInt32(6) : 0;
                            model.NomeVendedor = !reader.IsDBNull(7) ? reader.GetString(7) : "";
                            model.entrega_cep = !reader.IsDBNull(8) ? reader.GetString(8) : "";
                            model.entrega_logradouro = !reader.IsDBNull(9) ? reader.GetString(9) : "";
                            model.entrega_numero = !reader.IsDBNull(10) ? reader.GetString(10) : "";
                            model.entrega_complemento = !reader.IsDBNull(11) ? reader.GetString(11) : "";
                            model.entrega_referencia = !reader.IsDBNull(12) ? reader.GetString(12) : "";
                            model.entrega_bairro = !reader.IsDBNull(13) ? reader.GetString(13) : "";
                            model.entrega_codibge = !reader.IsDBNull(14) ? reader.GetString(14) : "";
                            model.data_emissao = !reader.IsDBNull(15) ? reader.GetDateTime(15) : (DateTime?)null;
                            model.observacao = !reader.IsDBNull(16) ? reader.GetString(16) : "";
                            model.subtotal = !reader.IsDBNull(17) ? reader.GetDecimal(17) : 0;
                            model.acrescimos = !reader.IsDBNull(18) ? reader.GetDecimal(18) : 0;
                            model.descontos = !reader.IsDBNull(19) ? reader.GetDecimal(19) : 0;
                            model.total_pre_venda = !reader.IsDBNull(20) ? reader.GetDecimal(20) : 0;
                            model.peso = !reader.IsDBNull(21) ? reader.GetDecimal(21) : 0;
                            model.tipo_venda_id = !reader.IsDBNull(22) ? reader.GetInt32(22) : 0;
                            model.data_cadastro = !reader.IsDBNull(23) ? reader.GetDateTime(23) : (DateTime?)null;
                            model.usuario_cadastro_id = !reader.IsDBNull(24) ? reader.GetInt32(24) : 0;
                            model.data_ultima_alteracao = !reader.IsDBNull(25) ? reader.GetDateTime(25) : (DateTime?)null;
                            model.usuario_alteracao_id = !reader.IsDBNull(26) ? reader.GetInt32(26) : 0;
                            // Estado and Cidade come from the LEFT JOIN on cidade. If
                            // entrega_codibge matches no city they arrive as NULL and become "".
                            model.Estado = !reader.IsDBNull(27) ? reader.GetString(27) : "";
                            model.Cidade = !reader.IsDBNull(28) ? reader.GetString(28) : "";
                            model.romaneio_id = !reader.IsDBNull(29) ? reader.GetInt32(29) : 0;
                            model.rota_id = !reader.IsDBNull(30) ? reader.GetInt32(30) : 0;
                            model.status_pre_venda = !reader.IsDBNull(31) ? reader.GetString(31) : "";
                            model.venda = !reader.IsDBNull(32) ? reader.GetString(32) : "";
                            model.nf_saida_id = !reader.IsDBNull(33) ? reader.GetInt32(33) : 0;
                            model.nome_cliente = !reader.IsDBNull(34) ? reader.GetString(34) : "";
                            model.venda_externa = !reader.IsDBNull(35) ? reader.GetString(35) : "";
                            model.tipo_documento_fiscal_id = !reader.IsDBNull(36) ? reader.GetInt32(36) : 0;
                            model.tipo_pre_venda = !reader.IsDBNull(37) ? reader.GetString(37) : "";
                            model.natureza_operacao_id = !reader.IsDBNull(38) ? reader.GetInt32(38) : 0;
                            model.entrega_domicilio = !reader.IsDBNull(39) ? reader.GetString(39) : "0";
                            model.cpfcnpj = !reader.IsDBNull(40) ? reader.GetString(40) : "";
                            model.IE = !reader.IsDBNull(41) ? reader.GetString(41) : "";
                            model.entrega_telefone = !reader.IsDBNull(42) ? reader.GetString(42) : "";
                            model.entrega_email = !reader.IsDBNull(43) ? reader.GetString(43) : "";
                            model.operacao_presencial = !reader.IsDBNull(44) ? reader.GetString(44) : "";
                            // Model, series and number come from the LEFT JOIN on nf_saida. A
                            // pre-sale with no invoice gets "", "" and 0.
                            model.modelo_nota = !reader.IsDBNull(45) ? reader.GetString(45) : "";
                            model.serie_nota = !reader.IsDBNull(46) ? reader.GetString(46) : "";
                            model.numero_nota = !reader.IsDBNull(47) ? reader.GetInt32(47) : 0;
                            

                        }
                    }                    
                }
            }
            catch (Exception er)
            {
                throw er;
            }
            return model;
        }

        #region Getters DataTables paginados

        /// <summary>
        /// Runs any SQL text and returns every result row in a DataTable, using the database column
        /// names as table columns. The text is executed exactly as passed, with no parameters.
        /// </summary>
        public DataTable getDataTable(string sqlConsulta)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = sqlConsulta;

                try
                {
                    SqlDataAdapter adapter = new SqlDataAdapter(command);
                    DataTable dados = new DataTable();
                    // Fill opens the connection if it is closed and closes it again afterwards. If
                    // the connection is already open it leaves it open, so the caller's connection
                    // state is kept either way.
                    adapter.Fill(dados);
                    return dados;

                }
                catch (Exception er)
                {
                    throw er;
                }
            }
        }
        #endregion

        /// <summary>
        /// Lazily yields a PreVenda for every row that sSqlPadrao returns, optionally filtered or
        /// ordered by the cWHERE text appended after the FROM and JOIN clauses. Because this is an
        /// iterator, nothing runs until enumeration starts, and SQL errors surface on the first
        /// MoveNext, not at the call.
        /// </summary>
        public IEnumerable<PreVenda> TodosRegistros(string cWHERE)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                // An empty cWHERE runs the base query unfiltered. A null cWHERE takes the else
                // branch, and concatenating null leaves the base text unchanged, so it also
                // returns every row.
                if(cWHERE == "")
                {
                    command.CommandText = sSqlPadrao;
                }
                else
                {
                    command.CommandText = sSqlPadrao + cWHERE;
                }
                
                // The reader and command stay open while the caller enumerates. They are disposed
                // when the loop finishes or the enumerator is disposed, so the caller must finish
                // or dispose the enumeration before reusing the connection.
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        PreVenda model = new PreVenda();
                        model.pre_venda_id = reader.GetInt32(0);
                        model.codigo_pre_venda = !reader.IsDBNull(1) ? reader.GetString(1) : "";
                        model.empresa_id = !reader.IsDBNull(2) ? reader.GetInt32(2) : 0;
                        model.Empresa = !reader.IsDBNull(3) ? reader.GetString(3) : "";
                        model.pessoa_id = !reader.IsDBNull(4) ? reader.GetInt32(4) : 0;
                        model.Pessoa = !reader.IsDBNull(5) ? reader.GetString(5) : "";
                        model.vendedor_id = !reader.IsDBNull(6) ? reader.GetInt32(6) : 0;
                        model.NomeVendedor = !reader.IsDBNull(7) ? reader.GetString(7) : "";
                        model.entrega_cep = !reader.IsDBNull(8) ? reader.GetString(8) : "";
                        model.entrega_logradouro = !reader.IsDBNull(9) ? reader.GetString(9) : "";
                        model.entrega_numero = !reader.IsDBNull(10) ? reader.GetString(10) : "";
                        model.entrega_complemento = !reader.IsDBNull(11) ? reader.GetString(11) : "";
                        model.entrega_referencia = !reader.IsDBNull(12) ? reader.GetString(12) : "";
                        model.entrega_bairro = !reader.IsDBNull(13) ? reader.GetString(13) : "";
                        model.entrega_codibge = !reader.IsDBNull(14) ? reader.GetString(14) : "";
                        model.data_emissao = !reader.IsDBNull(15) ? reader.GetDateTime(15) : (DateTime?)null;
                        model.observacao = !reader.IsDBNull(16) ? reader.GetString(16) : "";
                        model.subtotal = !reader.IsDBNull(17) ? reader.GetDecimal(17) : 0;
                        model.acrescimos = !reader.IsDBNull(18) ? reader.GetDecimal(18) : 0;
                        model.descontos = !reader.IsDBNull(19) ? reader.GetDecimal(19) : 0;
                        model.total_pre_venda = !reader.IsDBNull(20) ? reader.GetDecimal(20) : 0;
                        model.peso = !reader.IsDBNull(21) ? reader.GetDecimal(21) : 0;
                        model.tipo_venda_id = !reader.IsDBNull(22) ? reader.GetInt32(22) : 0;
                        model.data_cadastro = !reader.IsDBNull(23) ? reader.GetDateTime(23) : (DateTime?)null;
                        model.usuario_cadastro_id = !reader.IsDBNull(24) ? reader.GetInt32(24) : 0;
                        model.data_ultima_alteracao = !reader.IsDBNull(25) ? reader.GetDateTime(25) : (DateTime?)null;
                        model.usuario_alteracao_id = !reader.IsDBNull(26) ? reader.GetInt32(26) : 0;
                        model.Estado = !reader.IsDBNull(27) ? reader.GetString(27) : "";
                        model.Cidade = !reader.IsDBNull(28) ? reader.GetString(28) : "";
                        model.romaneio_id = !reader.IsDBNull(29) ? reader.GetInt32(29) : 0;
                        model.rota_id = !reader.IsDBNull(30) ? reader.GetInt32(30) : 0;
                        model.status_pre_venda = !reader.IsDBNull(31) ? reader.GetString(31) : "";
                        model.venda = !reader.IsDBNull(32) ? reader.GetString(32) : "";
                        model.nf_saida_id = !reader.IsDBNull(33) ? reader.GetInt32(33) : 0;
                        model.nome_cliente = !reader.IsDBNull(34) ? reader.GetString(34) : "";
                        model.venda_externa = !reader.IsDBNull(35) ? reader.GetString(35) : "";
                        model.tipo_documento_fiscal_id = !reader.IsDBNull(36) ? reader.GetInt32(36) : 0;
                        model.tipo_pre_venda = !reader.IsDBNull(37) ? reader.GetString(37) : "";
                        model.natureza_operacao_id = !reader.IsDBNull(38) ? reader.GetInt32(38) : 0;
                        // Unlike LocalizarRegistro, a NULL entrega_domicilio becomes "" here.
                        model.entrega_domicilio = !reader.IsDBNull(39) ? reader.GetString(39) : "";
                        // Indexes 40, 41 and 45-47 are not read. cpfcnpj, IE and the invoice
                        // model, series and number keep the PreVenda defaults on models from this
                        // method.
                        model.entrega_telefone = !reader.IsDBNull(42) ? reader.GetString(42) : "";
                        model.entrega_email = !reader.IsDBNull(43) ? reader.GetString(43) : "";
                        model.operacao_presencial = !reader.IsDBNull(44) ? reader.GetString(44) : "";
                        // A new PreVenda is created for each row, so the models the caller has
                        // already received are not overwritten as the reader moves on.
                        yield return model;
                    }
                }
            }
        }

        /// <summary>
        /// Proposes the next pre-sale code as one more than the largest codigo_pre_venda in the
        /// table. It returns 1 when the table is empty.
        /// </summary>
        public int retornaCodigoPreVenda()
        {
           // MAX over an empty table yields one row holding NULL, and NULL + 1 stays NULL. That is
           // the case the IsDBNull fallback below handles.
           string  Sql =" SELECT MAX(codigo_pre_venda) + 1 AS codigo_pre_venda   FROM pre_venda ";
            int codigoPreVenda = 0;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText =  Sql ;
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            reader.Read();
                            // For example, a largest code of 41 returns 42, and an empty table
                            // gives NULL, which returns 1. The initial 0 would be kept only if the
                            // reader reported no rows at all.
                            codigoPreVenda = !reader.IsDBNull(0) ? reader.GetInt32(0) : 1;
                        }
                    }
                }
            }
            catch (Exception er)
            {
                throw er;
            }
            return codigoPreVenda;
        }

        /// <summary>
        /// Streams caller-supplied SQL into header-style PreVenda objects for printing or display.
        /// The query must return at least 27 columns in the exact order mapped below, because the
        /// values are read by position.
        /// </summary>
        public IEnumerable<PreVenda> PreVendaCabecalho(string Sql)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = Sql;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // The object initializer reads columns 0-26 in order, from customer name
                        // through delivery reference. A column of the wrong type makes the typed
                        // getter throw, for example a numeric column 9 where CpfCnpj expects a
                        // string.
                        PreVenda model = new PreVenda()
                        {
                            nome_cliente = !reader.IsDBNull(0) ? reader.GetString(0) : "",
                            NomeVendedor = !reader.IsDBNull(1) ? reader.GetString(1) : "",
                            RazaoSocial = !reader.IsDBNull(2) ? reader.GetString(2) : "",
                            data_emissao = !reader.IsDBNull(3) ? reader.GetDateTime(3) : (DateTime?)null,
                            entrega_logradouro = !reader.IsDBNull(4) ? reader.GetString(4) : "",
                            entrega_bairro = !reader.IsDBNull(5) ? reader.GetString(5) : "",
                            entrega_cep = !reader.IsDBNull(6) ? reader.GetString(6) : "",
                            Cidade = !reader.IsDBNull(7) ? reader.GetString(7) : "",
                            Estado = !reader.IsDBNull(8) ? reader.GetString(8) : "",
                            CpfCnpj = !reader.IsDBNull(9) ? reader.GetString(9) : "",
                            IE = !reader.IsDBNull(10) ? reader.GetString(10) : "",
                            RG = !reader.IsDBNull(11) ? reader.GetString(11) : "",
                            observacao = !reader.IsDBNull(12) ? reader.GetString(12) : "",
                            Residencial = !reader.IsDBNull(13) ? reader.GetString(13) : "",
                            Celular = !reader.IsDBNull(14) ? reader.GetString(14) : "",
                            Email = !reader.IsDBNull(15) ? reader.GetString(15) : "",
                            status_pre_venda = !reader.IsDBNull(16) ? reader.GetString(16) : "",
                            pessoa_id = !reader.IsDBNull(17) ? reader.GetInt32(17) : 0,
                            codigo_migracao = !reader.IsDBNull(18) ? reader.GetString(18) : "",
                            subtotal = !reader.IsDBNull(19) ? reader.GetDecimal(19) : 0,
                            descontos = !reader.IsDBNull(20) ? reader.GetDecimal(20) : 0,
                            total_pre_venda = !reader.IsDBNull(21) ? reader.GetDecimal(21) : 0,
                            modelo_nota = !reader.IsDBNull(22) ? reader.GetString(22) : "",
                            numero_nota = !reader.IsDBNull(23) ? reader.GetInt32(23) : 0,
                            peso = !reader.IsDBNull(24) ? reader.GetDecimal(24) : 0,
                            entrega_complemento = !reader.IsDBNull(25) ? reader.GetString(25) : "",
                            entrega_referencia = !reader.IsDBNull(26) ? reader.GetString(26) : "",
                           };                      

                       

                        // Each row's model is handed over as soon as it is built. The reader is
                        // not closed until the caller stops enumerating.
                        yield return model;
                    }
                }
            }
        }

        /// <summary>
        /// Streams caller-supplied SQL whose first two columns are the payment method name and the
        /// amount. Each row becomes one PreVendaPagamento.
        /// </summary>
        public IEnumerable<PreVendaPagamento> PreVendaPagamentos(string Sql)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = Sql;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // A NULL name becomes "" and a NULL amount becomes 0, so totals built from
                        // these objects do not have to deal with nulls.
                        yield return new PreVendaPagamento()
                        {
                            FormaPagamento = !reader.IsDBNull(0) ? reader.GetString(0) : "",
                            valor = !reader.IsDBNull(1) ? reader.GetDecimal(1) : 0,
                        };
                    }
                }
            }
        }

        /// <summary>
        /// Streams caller-supplied SQL whose first two columns are a due date and an amount. Each
        /// row becomes one PreVendaFatura installment.
        /// </summary>
        public IEnumerable<PreVendaFatura> PreVendaFatura(string Sql)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = Sql;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        PreVendaFatura model = new PreVendaFatura();
                        // A NULL due date stays null on the model instead of being replaced with a
                        // default date.
                        model.data_vencimento = !reader.IsDBNull(0) ? reader.GetDateTime(0) : (DateTime?)null;
                        model.valor = !reader.IsDBNull(1) ? reader.GetDecimal(1) : 0;
                        yield return model;
                    }
                }
            }
        }

        /// <summary>
        /// Assigns a pre-sale to a romaneio by setting its romaneio_id. DesfazRomaneio reverses
        /// this for every pre-sale at once by writing 0. An id that matches no row changes nothing.
        /// </summary>
        public void AtualizarRomaneio(int IdRomaneio, int IdPreVenda, SqlTransaction tran)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = " UPDATE pre_venda  SET romaneio_id = @romaneio_id     WHERE pre_venda_id = @pre_venda_id";
                    cmd.Parameters.Add("@pre_venda_id", SqlDbType.Int).Value = IdPreVenda;
                    cmd.Parameters.Add("@romaneio_id", SqlDbType.Int).Value = IdRomaneio;                    

                    if (tran != null)
                    {
                        cmd.Transaction = tran;
                    }
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception er)
            {
                throw er;
            }
        }

        /// <summary>
        /// Detaches every pre-sale currently assigned to IdRomaneio by writing 0 back to
        /// romaneio_id. It is a bulk counterpart to AtualizarRomaneio, so one call can touch many
        /// rows or none.
        /// </summary>
        public void DesfazRomaneio(int IdRomaneio, SqlTransaction tran)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = " UPDATE pre_venda  SET romaneio_id = 0     WHERE romaneio_id = @romaneio_id";                    
                    cmd.Parameters.Add("@romaneio_id", SqlDbType.Int).Value = IdRomaneio;

                    if (tran != null)
                    {
                        cmd.Transaction = tran;
                    }
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception er)
            {
                throw er;
            }
        }

        /// <summary>
        /// Records the orcamento_id that a pre-sale came from. AtualizarRegistro never writes this
        /// column, so this method is the only place here that changes it.
        /// </summary>
        public void AtualizarOrcamentoId(int IdOrcamento, int IdPreVenda, SqlTransaction tran)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = " UPDATE pre_venda  SET orcamento_id = @orcamento_id     WHERE pre_venda_id = @pre_venda_id";
                    cmd.Parameters.Add("@pre_venda_id", SqlDbType.Int).Value = IdPreVenda;
                    cmd.Parameters.Add("@orcamento_id", SqlDbType.Int).Value = IdOrcamento;

                    if (tran != null)
                    {
                        cmd.Transaction = tran;
                    }
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception er)
            {
                throw er;
            }
        }

        /// <summary>
        /// Streams caller-supplied SQL that returns product id, quantity and product name. Each row
        /// becomes a PreVendaItem, used to list stock divergences.
        /// </summary>
        public IEnumerable<PreVendaItem> GeraDivergenciaEstoque(string SQL)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = SQL;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Column 2, the product name, is read without an IsDBNull check, so the
                        // query must not return NULL there. Id and quantity fall back to 0.
                        yield return new PreVendaItem()
                        {
                            produto_id = !reader.IsDBNull(0) ? reader.GetInt32(0) : 0,
                            quantidade = !reader.IsDBNull(1) ? reader.GetDecimal(1) : 0,
                            NomeProduto = reader.GetString(2),
                        };
                    }
                }
            }
        }


        /// <summary>
        /// Streams caller-supplied SQL for a sales report. The query returns nine columns: pre-sale
        /// id, customer, date, subtotal, discounts, total, invoice id, invoice total and invoice
        /// status.
        /// </summary>
        public IEnumerable<PreVenda> RelVendasPreVenda(string Sql)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = Sql;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Column 0 is read directly with GetInt32, so a NULL id in the result
                        // fails the enumeration at that row.
                        PreVenda model = new PreVenda()
                        {
                            pre_venda_id = reader.GetInt32(0),
                            nome_cliente = !reader.IsDBNull(1) ? reader.GetString(1) : "",
                            data_emissao = !reader.IsDBNull(2) ? reader.GetDateTime(2) : (DateTime?)null,
                            subtotal = !reader.IsDBNull(3) ? reader.GetDecimal(3) : 0,
                            descontos = !reader.IsDBNull(4) ? reader.GetDecimal(4) : 0,
                            total_pre_venda = !reader.IsDBNull(5) ? reader.GetDecimal(5) : 0,
                            nf_saida_id = !reader.IsDBNull(6) ? reader.GetInt32(6) : 0,
                            total_nf = !reader.IsDBNull(7) ? reader.GetDecimal(7) : 0,
                            status_nf = !reader.IsDBNull(8) ? reader.GetString(8) : ""
                        };

                        yield return model;
                    }
                }
            }
        }

        /// <summary>
        /// Streams caller-supplied SQL for a report grouped by salesperson. Here the salesperson
        /// name comes first and the pre-sale id second, an order different from RelVendasPreVenda.
        /// </summary>
        public IEnumerable<PreVenda> RelVendasPreVendaVendedores(string Sql)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = Sql;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Column 1, the pre-sale id, has no null check, while the other seven
                        // columns fall back to "", 0 or null.
                        PreVenda model = new PreVenda()
                        {
                            NomeVendedor = !reader.IsDBNull(0) ? reader.GetString(0) : "",
                            pre_venda_id = reader.GetInt32(1),
                            data_emissao = !reader.IsDBNull(2) ? reader.GetDateTime(2) : (DateTime?)null,
                            subtotal = !reader.IsDBNull(3) ? reader.GetDecimal(3) : 0,
                            descontos = !reader.IsDBNull(4) ? reader.GetDecimal(4) : 0,
                            total_pre_venda = !reader.IsDBNull(5) ? reader.GetDecimal(5) : 0,
                            nf_saida_id = !reader.IsDBNull(6) ? reader.GetInt32(6) : 0,
                            nome_cliente = !reader.IsDBNull(7) ? reader.GetString(7) : "",
                        };

                        yield return model;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the stored total_pre_venda for one pre-sale. A missing row and a NULL total both
        /// give 0. The read is done with NOLOCK.
        /// </summary>
        public decimal retornaTotalPreVenda(int IdPreVenda)
        {
            string _sql = "   SELECT total_pre_venda FROM pre_venda (NOLOCK) WHERE pre_venda_id = @pre_venda_id ";
            decimal _TotalPreVenda = 0;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    // Parameters can be added before CommandText is set, because they are only
                    // bound when ExecuteReader runs.
                    command.Parameters.Add("@pre_venda_id", SqlDbType.Int).Value = IdPreVenda;
                    command.CommandText = _sql;
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            reader.Read();
                            _TotalPreVenda = !reader.IsDBNull(0) ? reader.GetDecimal(0) : 0;
                        }
                    }
                }
            }
            catch (Exception er)
            {
                throw er;
            }
            return _TotalPreVenda;
        }

        /// <summary>
        /// Runs caller-supplied SQL and returns its first column of the first row as a decimal
        /// weight, or 0 when there is no row or the value is NULL. The column must be a decimal
        /// type for GetDecimal to succeed.
        /// </summary>
        public decimal retornaPeso(string sql)
        {
            string _sql = sql;
            decimal _Peso = 0;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    // @pre_venda_id is always added with the static PreVendaDAO.IdPreVenda, not
                    // with a method argument. A query that uses this parameter needs the static
                    // value set before the call.
                    command.Parameters.Add("@pre_venda_id", SqlDbType.Int).Value = IdPreVenda;
                    command.CommandText = _sql;
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            reader.Read();
                            _Peso = !reader.IsDBNull(0) ? reader.GetDecimal(0) : 0;
                        }
                    }
                }
            }
            catch (Exception er)
            {
                throw er;
            }
            return _Peso;
        }

        /// <summary>
        /// Recalculates subtotal, acrescimos, descontos, total_pre_venda and peso of one pre-sale
        /// from its pre_venda_item rows in a single UPDATE. The formula depends on the system
        /// configuration flag. It should run after items are added, changed or removed so the
        /// header matches them.
        /// </summary>
        public void AtualizarTotaisPreVenda(int IdPreVenda, SqlTransaction tran)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // The flag is compared with "S" exactly, so any other value, including
                    // lowercase "s" or null, uses the else branch.
                    if (POJOS.ConfiguracaoSistema.ativar_conta_corrente_mobile == "S")
                    {
                        // With the flag on, subtotal and total are both SUM(quantidade *
                        // preco_vendido), and acrescimos and descontos are set to 0. For example,
                        // items 2 x 10.00 and 1 x 5.00 give 25.00 for both. Peso sums each item's
                        // product weight times quantity rounded to 3 places, for example 0.3333 x
                        // 3 rounds to 1.000. If there are no items, subtotal and total become NULL
                        // while peso becomes 0 through ISNULL.
                        cmd.CommandText = " Update pre_venda set subtotal = (SELECT SUM(quantidade * preco_vendido)  FROM pre_venda_item                                 WHERE pre_venda_item.pre_venda_id = pre_venda.pre_venda_id)  ,                        acrescimos = 0  ,      descontos = 0 ,\t    total_pre_venda = (SELECT SUM(quantidade * preco_vendido) FROM pre_venda_item    WHERE pre_venda_item.pre_venda_id = pre_venda.pre_venda_id) ,    peso = ISNULL((SELECT ISNULL(SUM(ROUND(b.peso * a.quantidade, 3)), 0) FROM pre_venda_item(nolock) a inner join produto b(nolock)    on a.produto_id = b.produto_id WHERE a.pre_venda_id = pre_venda.pre_venda_id),0)   WHERE pre_venda.pre_venda_id = @pre_venda_id";
                    }
                    else
                    {
                        // Otherwise acrescimos and descontos are summed from the items, and the
                        // total is SUM(quantidade * preco_venda) - SUM(descontos) +
                        // SUM(acrescimos). For example, one item 2 x 10.00 with 1.00 discount and
                        // 0.50 surcharge gives 19.50. The subtotal uses preco_vendido, so it can
                        // differ from the base of the total. If there are no items, every sum
                        // except peso becomes NULL.
                        cmd.CommandText = " Update pre_venda set subtotal = (SELECT SUM(quantidade * preco_vendido)  FROM pre_venda_item                                 WHERE pre_venda_item.pre_venda_id = pre_venda.pre_venda_id)  ,                        acrescimos = (SELECT SUM(acrescimos)  FROM pre_venda_item                                     WHERE pre_venda_item.pre_venda_id = pre_venda.pre_venda_id)  ,      descontos = (SELECT SUM(descontos)  FROM pre_venda_item    WHERE pre_venda_item.pre_venda_id = pre_venda.pre_venda_id) ,\t    total_pre_venda = (SELECT(SUM(quantidade * preco_venda) - SUM(descontos))       + SUM(acrescimos)     FROM pre_venda_item    WHERE pre_venda_item.pre_venda_id = pre_venda.pre_venda_id) ,    peso = ISNULL((SELECT ISNULL(SUM(ROUND(b.peso * a.quantidade, 3)), 0) FROM pre_venda_item(nolock) a inner join produto b(nolock)    on a.produto_id = b.produto_id WHERE a.pre_venda_id = pre_venda.pre_venda_id),0)   WHERE pre_venda.pre_venda_id = @pre_venda_id";
                    }
                    
                                        
                    // The correlated subqueries take their pre_venda_id from the outer row, so
                    // @pre_venda_id in the WHERE clause decides which header is recalculated.
                    cmd.Parameters.Add("@pre_venda_id", SqlDbType.Int).Value = IdPreVenda;

                    // When the items were written inside a transaction, the same transaction
                    // should be passed so this UPDATE reads those uncommitted item rows and
                    // commits or rolls back together with them.
                    if (tran != null)
                    {
                        cmd.Transaction = tran;
                    }
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception er)
            {
                throw er;
            }
        }

    }
}
