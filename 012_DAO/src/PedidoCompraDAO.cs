using DAO.Conexao;
using POJOS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Windows.Forms;

namespace DAO
{
    /// <summary>
    /// Holds no state besides the connection and the shared query text, so one instance can serve
    /// many calls on the same connection. It never disposes that connection; the lifetime belongs
    /// to whoever built the instance.
    /// </summary>
    public class PedidoCompraDAO
    {
        /// <summary>
        /// Shared by every method; each command is created from it. Any transaction pending on it
        /// must be passed in as tran wherever a method accepts one.
        /// </summary>
        private SqlConnection _connection;

        private string sSqlPadrao = " SELECT "    +
            " NE.pedido_compra_id, " + 
            " NE.numero_pedido_compra, " +
            " NE.data_previsao_entrega, " +
            " NE.fornecedor_id, " +
            " P.nome_pessoa, " +
            " NE.empresaid, " +
            " E.nome_empresa, " +
            " NE.natureza_operacao_id, " +
            " NE.data_emissao, " +
            " NE.condicao_pagamento_id, " +
            " NE.qte_parcelas, " +
            " NE.valor_produtos, " +
            " NE.valor_frete, " +
            " NE.valor_ipi, " +
            " NE.valor_despesas, " +
            " NE.valor_seguro, " +
            " NE.valor_desconto, " +
            " NE.valor_icms, " +
            " NE.valor_icms_st, " +
            " NE.valor_iss, " +
            " NE.valor_pis, " +
            " NE.valor_cofins, " +
            " NE.valor_inss, " +
            " NE.valor_bonificacao, " +
            " NE.valor_despesa_financeira, " +
            " NE.valor_diferenca, " +
            " NE.valor_pedido_compra, " +
            " NE.base_icms, " +
            " NE.base_icms_st, " +
            " NE.base_pis, " +
            " NE.base_cofins, " +
            " NE.substituicao_tributacao_nao_incluso_nf, " +
            " NE.frete_naoincluso_nf, " +
            " NE.despesa_naoincluso_nf, " +
            " NE.seguro_naoincluso_nf, " +
            " NE.desconto_naoincluso_nf, " +
            " NE.ipi_naoincluso_baseicms, " +
            " NE.frete_naoincluso_baseicms, " +
            " NE.despesa_naoincluso_baseicms, " +
            " NE.observacao, " +
            " NE.status_pedido_compra, " +
            " NE.data_cadastro, " +
            " NE.hora_cadastro, " +
            " NE.usuario_cadastro_id, " +
            " NE.data_ultima_alteracao, " +
            " NE.hora_ultima_alteracao, " +
            " NE.usuario_alteracao_id,  " +
            " C.estado , " +
            " NE.valor_frete_digitado, " +
            " NE.valor_despesas_digitado, " +
            " NE.valor_seguro_digitado, " +
            " NE.valor_desconto_digitado, " + 
            " PD.cpfcnpj , " +
            " NE.representante_id ,  NE.forma_pagamento_id  , " +
            " NE.data_entrega  " +
            "  FROM pedido_compra  NE (NOLOCk) " +
            "  INNER JOIN pessoa P (NOLOCk)  ON (P.pessoa_id = NE.fornecedor_id)  " +
            "  INNER JOIN empresa E (nolock) ON (E.empresa_id = NE.empresaid)  "   +
            "   INNER JOIN pessoa_endereco PE  (NOLOCk) ON (PE.pessoa_id = P.pessoa_id)  " +
            "  INNER JOIN cidade C (NOLOCk) ON (C.cod_cidade = PE.codibge)"+
            " INNER JOIN pessoa_documento PD (NOLOCk)  ON (PD.pessoa_id = NE.fornecedor_id) ";

        /// <summary>
        /// Stores the connection as given with no check. A null connection only fails later, when a
        /// method calls CreateCommand on it.
        /// </summary>
        public PedidoCompraDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Inserts one order and writes the generated key back into the same model instance, which
        /// is also returned. data_entrega, the creation date and time, and the change-audit columns
        /// are not in the column list, so they get whatever the table supplies for them.
        /// </summary>
        public PedidoCompra InserirRegistro(PedidoCompra model, SqlTransaction tran)
        {
            /// A lógica de Transaction, foi feita para que possamos usar o método 
            /// dentro de outros métodos, com uma única transação sobre o banco de dados

            try
            {
                
                // The command is disposed at the end of the block, but the connection it came from
                // is not closed by that.
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    // The column list and the VALUES placeholders hold the same 45 names in the
                    // same order. Adding a column means adding it to both lists and adding a
                    // matching parameter below. The trailing SET @id = SCOPE_IDENTITY() runs in
                    // the same batch, so it returns the identity created by this INSERT in this
                    // scope, not one created by a trigger or another session.
                    command.CommandText = " INSERT INTO pedido_compra ("
                    + " empresaid "
                     +  ", "
                    + " natureza_operacao_id "
                     + ", "
                    + " data_emissao "
                     + ", "
                    + " data_previsao_entrega "
                     + ", "
                    + " fornecedor_id "
                     + ", "
                    + " condicao_pagamento_id "
                     + ", "
                    + " qte_parcelas "
                     + ", "
                    + " numero_pedido_compra "
                     + ", "
                    + " valor_produtos "
                     + ", "
                    + " valor_frete "
                     + ", "
                    + " valor_ipi "
                     + ", "
                    + " valor_despesas "
                     + ", "
                    + " valor_seguro "
                     + ", "
                    + " valor_desconto "
                     + ", "
                    + " valor_icms "
                     + ", "
                    + " valor_icms_st "
                     + ", "
                    + " valor_iss "
                     + ", "
                    + " valor_pis "
                     + ", "
                    + " valor_cofins "
                     + ", "
                    + " valor_inss "
                     + ", "
                    + " valor_bonificacao "
                     + ", "
                    + " valor_despesa_financeira "
                     + ", "
                    + " valor_diferenca "
                     + ", "
                    + " valor_pedido_compra "
                     + ", "
                    + " base_icms "
                     + ", "
                    + " base_icms_st "
                     + ", "
                    + " base_pis "
                     + ", "
                    + " base_cofins "
                     + ", "
                    + " substituicao_tributacao_nao_incluso_nf "
                     + ", "
                    + " frete_naoincluso_nf "
                     + ", "
                    + " despesa_naoincluso_nf "
                     + ", "
                    + " seguro_naoincluso_nf "
                     + ", "
                    + " desconto_naoincluso_nf "
                     + ", "
                    + " ipi_naoincluso_baseicms "
                     + ", "
                    + " frete_naoincluso_baseicms "
                     + ", "
                    + " despesa_naoincluso_baseicms "
                     + ", "
                    + " observacao "
                     + ", "
                    + " status_pedido_compra "
                     + ", "
                    + " usuario_cadastro_id"
                    + ", valor_frete_digitado "
                    + ", valor_despesas_digitado"
                    + ", valor_seguro_digitado "
                    + ", representante_id "
                    + ", forma_pagamento_id "
                    + ", valor_desconto_digitado)"
                    + " VALUES ("

                    + "@empresaid"
                       + ", "
                       + "@natureza_operacao_id"
                       + ", "
                       + "@data_emissao"
                       + ", "
                       + "@data_previsao_entrega"
                       + ", "
                       + "@fornecedor_id"
                       + ", "
                       + "@condicao_pagamento_id"
                       + ", "
                       + "@qte_parcelas"
                       + ", "
                       + "@numero_pedido_compra"
                       + ", "
                       + "@valor_produtos"
                       + ", "
                       + "@valor_frete"
                       + ", "
                       + "@valor_ipi"
                       + ", "
                       + "@valor_despesas"
                       + ", "
                       + "@valor_seguro"
                       + ", "
                       + "@valor_desconto"
                       + ", "
                       + "@valor_icms"
                       + ", "
                       + "@valor_icms_st"
                       + ", "
                       + "@valor_iss"
                       + ", "
                       + "@valor_pis"
                       + ", "
                       + "@valor_cofins"
                       + ", "
                       + "@valor_inss"
                       + ", "
                       + "@valor_bonificacao"
                       + ", "
                       + "@valor_despesa_financeira"
                       + ", "
                       + "@valor_diferenca"
                       + ", "
                       + "@valor_pedido_compra"
                       + ", "
                       + "@base_icms"
                       + ", "
                       + "@base_icms_st"
                       + ", "
                       + "@base_pis"
                       + ", "
                       + "@base_cofins"
                       + ", "
                       + "@substituicao_tributacao_nao_incluso_nf"
                       + ", "
                       + "@frete_naoincluso_nf"
                       + ", "
                       + "@despesa_naoincluso_nf"
                       + ", "
                       + "@seguro_naoincluso_nf"
                       + ", "
                       + "@desconto_naoincluso_nf"
                       + ", "
                       + "@ipi_naoincluso_baseicms"
                       + ", "
                       + "@frete_naoincluso_baseicms"
                       + ", "
                       + "@despesa_naoincluso_baseicms"
                       + ", "
                       + "@observacao"
                       + ", "
                       + "@status_pedido_compra"
                       + ", "
                       + "@usuario_cadastro_id"
                     + ", "
                    + "@valor_frete_digitado"
                    + ", "
                    + "@valor_despesas_digitado"
                      + ", "
                    + "@valor_seguro_digitado"
                    + ", "
                    + "@representante_id"
                     + ", "
                    + "@forma_pagamento_id"
                    + ", @valor_desconto_digitado)" +
                    " SET @id = SCOPE_IDENTITY()";


                    // Parameters are matched by name, not by position, so the order in which they
                    // are added does not have to follow the column list.
                    command.Parameters.Add("@valor_frete_digitado", SqlDbType.Decimal).Value = model.ValorFreteDigitado;
                    command.Parameters.Add("@valor_despesas_digitado", SqlDbType.Decimal).Value = model.ValorDespesasDigitado;
                    command.Parameters.Add("@valor_seguro_digitado", SqlDbType.Decimal).Value = model.ValorSeguroDigitado;
                    command.Parameters.Add("@valor_desconto_digitado", SqlDbType.Decimal).Value = model.ValorDescontoDigitado;
                    command.Parameters.Add("@empresaid", SqlDbType.NVarChar).Value = model.IdEmpresa;
                    command.Parameters.Add("@natureza_operacao_id", SqlDbType.NVarChar).Value = model.IdNaturezaOperacao;
                   
                   
                    // A nullable date without a value is sent as DBNull, so the column is stored
                    // as NULL. With a value, the boxed DateTime is sent. For example, a null
                    // DataEmissao gives a NULL data_emissao.
                    if (model.DataEmissao.HasValue){
                         command.Parameters.Add("@data_emissao", SqlDbType.DateTime).Value = model.DataEmissao;
                    }else{
                         command.Parameters.Add("@data_emissao", SqlDbType.DateTime).Value = DBNull.Value;
                    }

                    // Same null handling for the expected delivery date as for the emission date
                    // above.
                    if (model.DataPrevisaoEntrega.HasValue){
                         command.Parameters.Add("@data_previsao_entrega", SqlDbType.DateTime).Value = model.DataPrevisaoEntrega;
                    }else{
                         command.Parameters.Add("@data_previsao_entrega", SqlDbType.DateTime).Value = DBNull.Value;
                    }

                    // Integer ids are copied as they are. An id of 0 is stored as 0, not as NULL.
                    command.Parameters.Add("@fornecedor_id", SqlDbType.Int).Value = model.IdFornecedor;
                    command.Parameters.Add("@condicao_pagamento_id", SqlDbType.Int).Value = model.IdCondicaoPagamento;
                    command.Parameters.Add("@qte_parcelas", SqlDbType.Int).Value = model.QuantidadeParcelas;
                    command.Parameters.Add("@numero_pedido_compra", SqlDbType.Int).Value = model.NumeroPedidoCompra;
                    // Money and tax-base amounts are sent as Decimal with no precision or scale
                    // set on the parameter. SqlClient infers these from each value, and the column
                    // definition decides how the stored value is rounded.
                    command.Parameters.Add("@valor_produtos", SqlDbType.Decimal).Value = model.ValorProdutos;
                    command.Parameters.Add("@valor_frete", SqlDbType.Decimal).Value = model.ValorFrete;
                    command.Parameters.Add("@valor_ipi", SqlDbType.Decimal).Value = model.ValorIpi;
                    command.Parameters.Add("@valor_despesas", SqlDbType.Decimal).Value = model.ValorDespesas;
                    command.Parameters.Add("@valor_seguro", SqlDbType.Decimal).Value = model.ValorSeguro;
                    command.Parameters.Add("@valor_desconto", SqlDbType.Decimal).Value = model.ValorDesconto;
                    command.Parameters.Add("@valor_icms", SqlDbType.Decimal).Value = model.ValorIcms;
                    command.Parameters.Add("@valor_icms_st", SqlDbType.Decimal).Value = model.ValorIcmsSt;
                    command.Parameters.Add("@valor_iss", SqlDbType.Decimal).Value = model.ValorIss;
                    command.Parameters.Add("@valor_pis", SqlDbType.Decimal).Value = model.ValorPis;
                    command.Parameters.Add("@valor_cofins", SqlDbType.Decimal).Value = model.ValorCofins;
                    command.Parameters.Add("@valor_inss", SqlDbType.Decimal).Value = model.ValorInss;
                    command.Parameters.Add("@valor_bonificacao", SqlDbType.Decimal).Value = model.ValorBonificacao;
                    command.Parameters.Add("@valor_despesa_financeira", SqlDbType.Decimal).Value = model.ValorDespesaFinanceira;
                    command.Parameters.Add("@valor_diferenca", SqlDbType.Decimal).Value = model.ValorDiferenca;
                    command.Parameters.Add("@valor_pedido_compra", SqlDbType.Decimal).Value = model.ValorPedidoCompra;
                    command.Parameters.Add("@base_icms", SqlDbType.Decimal).Value = model.BaseIcms;
                    command.Parameters.Add("@base_icms_st", SqlDbType.Decimal).Value = model.BaseIcmsSt;
                    command.Parameters.Add("@base_pis", SqlDbType.Decimal).Value = model.BasePis;
                    command.Parameters.Add("@base_cofins", SqlDbType.Decimal).Value = model.BaseCofins;
                    // The not-included flags are sent as NVarChar text exactly as held on the
                    // model. LocalizarRegistro later reads them back with GetString.
                    command.Parameters.Add("@substituicao_tributacao_nao_incluso_nf", SqlDbType.NVarChar).Value = model.SubstituicaoTributacaoNaoIncluso;
                    command.Parameters.Add("@frete_naoincluso_nf", SqlDbType.NVarChar).Value = model.FreteNaoIncluso;
                    command.Parameters.Add("@despesa_naoincluso_nf", SqlDbType.NVarChar).Value = model.DespesaNaoIncluso;
                    command.Parameters.Add("@seguro_naoincluso_nf", SqlDbType.NVarChar).Value = model.SeguroNaoIncluso;
                    command.Parameters.Add("@desconto_naoincluso_nf", SqlDbType.NVarChar).Value = model.DescontoNaoIncluso;
                    command.Parameters.Add("@ipi_naoincluso_baseicms", SqlDbType.NVarChar).Value = model.IpiNaoInclusoBaseIcms;
                    command.Parameters.Add("@frete_naoincluso_baseicms", SqlDbType.NVarChar).Value = model.FreteNaoInclusoBaseIcms;
                    command.Parameters.Add("@despesa_naoincluso_baseicms", SqlDbType.NVarChar).Value = model.DespesaNaoInclusoBaseIcms;
                    command.Parameters.Add("@observacao", SqlDbType.NVarChar).Value = model.Observacao;
                    command.Parameters.Add("@status_pedido_compra", SqlDbType.NVarChar).Value = model.StatusPedidoCompra;
                    command.Parameters.Add("@representante_id", SqlDbType.Int).Value = model.IdRepresentante;
                    command.Parameters.Add("@forma_pagamento_id", SqlDbType.Int).Value = model.IdFormaPagamento;
                    // The creating user is recorded only here. AtualizarRegistro leaves
                    // usuario_cadastro_id untouched.
                    command.Parameters.Add("@usuario_cadastro_id", SqlDbType.Int).Value = model.IdUsuarioCadastro;
                    
                    
                    
                    // Setando Output de saida.
                    command.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;

                    // aplicando a transaction se tiver sido feita
                    if (tran != null)
                        command.Transaction = tran;

                    // executa o script no Banco de Dados
                    command.ExecuteNonQuery();

                  
                    // Capturando o Id que estamos retornando a Aplicação
                    model.IdPedidoCompra = Convert.ToInt32(command.Parameters["@id"].Value);
                }
            }
            catch (Exception ex)
            {
                // Rethrows the same exception object, so the caller sees the original SqlException
                // or conversion error. If anything fails before the final assignment, the model's
                // IdPedidoCompra keeps its previous value.
                throw ex;
            }

            // Returns the same instance that was passed in, now holding the new key. The output
            // parameter was created as Int from the 0 given to AddWithValue, and Convert.ToInt32
            // turns its value into the int. For example, if the identity column assigns 1057,
            // model.IdPedidoCompra is 1057 after the call.
            return model;
        }

        /// <summary>
        /// Sets the cfop text on one nf_entrada_itens row, which is a table other than
        /// pedido_compra. There is no transaction argument, so the command is never enlisted; if
        /// the connection has a pending transaction, SqlClient refuses to execute it. An id that
        /// matches no row updates nothing and raises no error.
        /// </summary>
        public void atualizaCfop(int IdNfEntradaItens , string  Valor)
        {
            try
            {

                using (SqlCommand command = _connection.CreateCommand())
                {
                 

                    // Usando o comando acima na Consulta
                    string SQLString = "UPDATE nf_entrada_itens SET cfop = @cfop " +
                        "  where nf_entrada_itens_id = @nf_entrada_itens_id";

                    // CommandType stays at its default, Text, which is what this plain statement
                    // needs.
                    command.CommandText = SQLString;


                    
                    // Valor is written as given, with no length or format check in this method.
                    command.Parameters.Add("@cfop", SqlDbType.NVarChar).Value = Valor;
                    command.Parameters.Add("@nf_entrada_itens_id", SqlDbType.Int).Value = IdNfEntradaItens;
                    
                   

                    // executa o script no Banco de Dados
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                // Failures reach the caller. A failed single UPDATE statement leaves the row as it
                // was.
                throw ex;
            }
        }

        /// <summary>
        /// Overwrites every editable column of the row whose pedido_compra_id equals
        /// model.IdPedidoCompra, including data_entrega. The model must therefore carry all current
        /// values, not just the changed ones, because a field left at its default replaces what was
        /// stored. The affected row count is not checked, so an id that matches nothing passes
        /// silently.
        /// </summary>
        public void AtualizarRegistro(PedidoCompra model, SqlTransaction tran)
        {
            /// A lógica de Transaction, foi feita para que possamos usar o método 
            /// dentro de outros métodos, com uma única transação sobre o banco de dados
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    // Unlike the insert, this statement also sets data_entrega. It does not touch
                    // usuario_cadastro_id or the creation and change timestamp columns. The WHERE
                    // clause on the key is the only filter limiting the update to one order.
                    command.CommandText = " UPDATE pedido_compra " +
                                   " SET empresaid = @empresaid " +
                                   " ,  natureza_operacao_id = @natureza_operacao_id " +
                                   " ,  data_emissao = @data_emissao " +
                                   " ,  data_previsao_entrega = @data_previsao_entrega " +
                                   " ,  data_entrega = @data_entrega " +
                                   " ,  fornecedor_id = @fornecedor_id " +
                                   " ,  condicao_pagamento_id = @condicao_pagamento_id " +
                                   " ,  qte_parcelas = @qte_parcelas " +
                                   " ,  numero_pedido_compra = @numero_pedido_compra " +
                                   " ,  valor_produtos = @valor_produtos " +
                                   " ,  valor_frete = @valor_frete " +
                                   " ,  valor_ipi = @valor_ipi " +
                                   " ,  valor_despesas = @valor_despesas " +
                                   " ,  valor_seguro = @valor_seguro " +
                                   " ,  valor_desconto = @valor_desconto " +
                                   " ,  valor_icms = @valor_icms " +
                                   " ,  valor_icms_st = @valor_icms_st " +
                                   " ,  valor_iss = @valor_iss " +
                                   " ,  valor_pis = @valor_pis " +
                                   " ,  valor_cofins = @valor_cofins " +
                                   " ,  valor_inss = @valor_inss " +
                                   " ,  valor_bonificacao = @valor_bonificacao " +
                                   " ,  valor_despesa_financeira = @valor_despesa_financeira " +
                                   " ,  valor_diferenca = @valor_diferenca " +
                                   " ,  valor_pedido_compra = @valor_pedido_compra " +
                                   " ,  base_icms = @base_icms " +
                                   " ,  base_icms_st = @base_icms_st " +
                                   " ,  base_pis = @base_pis " +
                                   " ,  base_cofins = @base_cofins " +
                                   " ,  substituicao_tributacao_nao_incluso_nf = @substituicao_tributacao_nao_incluso_nf " +
                                   " ,  frete_naoincluso_nf = @frete_naoincluso_nf " +
                                   " ,  despesa_naoincluso_nf = @despesa_naoincluso_nf " +
                                   " ,  seguro_naoincluso_nf = @seguro_naoincluso_nf " +
                                   " ,  desconto_naoincluso_nf = @desconto_naoincluso_nf " +
                                   " ,  ipi_naoincluso_baseicms = @ipi_naoincluso_baseicms " +
                                   " ,  frete_naoincluso_baseicms = @frete_naoincluso_baseicms " +
                                   " ,  despesa_naoincluso_baseicms = @despesa_naoincluso_baseicms " +
                                   " ,  observacao = @observacao " +
                                   " ,  status_pedido_compra = @status_pedido_compra " +
                                   " , " +
                                   " valor_frete_digitado = @valor_frete_digitado " +
                                   " , " +
                                   " valor_despesas_digitado = @valor_despesas_digitado " +
                                   " , " +
                                   " valor_seguro_digitado = @valor_seguro_digitado " +
                                   " , " +
                                   " valor_desconto_digitado = @valor_desconto_digitado " +
                                   ", " + 
                                   "   representante_id = @representante_id " +
                                   " ,  forma_pagamento_id = @forma_pagamento_id  "   +
                                   "  WHERE pedido_compra_id = @pedido_compra_id";

                    // Every @name used in the SET list or the WHERE clause must be added here.
                    // Otherwise SQL Server reports a missing parameter when the command executes.
                    command.Parameters.Add("@representante_id", SqlDbType.Int).Value = model.IdRepresentante;
                    command.Parameters.Add("@forma_pagamento_id", SqlDbType.Int).Value = model.IdFormaPagamento;
                    command.Parameters.Add("@valor_frete_digitado", SqlDbType.Decimal).Value = model.ValorFreteDigitado;
                    command.Parameters.Add("@valor_despesas_digitado", SqlDbType.Decimal).Value = model.ValorDespesasDigitado;
                    command.Parameters.Add("@valor_seguro_digitado", SqlDbType.Decimal).Value = model.ValorSeguroDigitado;
                    command.Parameters.Add("@valor_desconto_digitado", SqlDbType.Decimal).Value = model.ValorDescontoDigitado;

                    command.Parameters.Add("@empresaid", SqlDbType.NVarChar).Value = model.IdEmpresa;
                    command.Parameters.Add("@natureza_operacao_id", SqlDbType.NVarChar).Value = model.IdNaturezaOperacao;


                    if (model.DataEmissao.HasValue)
                    {
                        command.Parameters.Add("@data_emissao", SqlDbType.DateTime).Value = model.DataEmissao;
                    }
                    else
                    {
                        command.Parameters.Add("@data_emissao", SqlDbType.DateTime).Value = DBNull.Value;
                    }

                    if (model.DataPrevisaoEntrega.HasValue)
                    {
                        command.Parameters.Add("@data_previsao_entrega", SqlDbType.DateTime).Value = model.DataPrevisaoEntrega;
                    }
                    else
                    {
                        command.Parameters.Add("@data_previsao_entrega", SqlDbType.DateTime).Value = DBNull.Value;
                    }



                    // Unlike InserirRegistro, the delivery date is written here too. A model whose
                    // DataEntrega is null clears any delivery date previously recorded by
                    // AtualizaBaixaPedido.
                    if (model.DataEntrega.HasValue)
                    {
                        command.Parameters.Add("@data_entrega", SqlDbType.DateTime).Value = model.DataEntrega;
                    }
                    else
                    {
                        command.Parameters.Add("@data_entrega", SqlDbType.DateTime).Value = DBNull.Value;
                    }



                    command.Parameters.Add("@fornecedor_id", SqlDbType.Int).Value = model.IdFornecedor;
                    command.Parameters.Add("@condicao_pagamento_id", SqlDbType.Int).Value = model.IdCondicaoPagamento;
                    command.Parameters.Add("@qte_parcelas", SqlDbType.Int).Value = model.QuantidadeParcelas;
                    command.Parameters.Add("@numero_pedido_compra", SqlDbType.Int).Value = model.NumeroPedidoCompra;
                    command.Parameters.Add("@valor_produtos", SqlDbType.Decimal).Value = model.ValorProdutos;
                    command.Parameters.Add("@valor_frete", SqlDbType.Decimal).Value = model.ValorFrete;
                    command.Parameters.Add("@valor_ipi", SqlDbType.Decimal).Value = model.ValorIpi;
                    command.Parameters.Add("@valor_despesas", SqlDbType.Decimal).Value = model.ValorDespesas;
                    command.Parameters.Add("@valor_seguro", SqlDbType.Decimal).Value = model.ValorSeguro;
                    command.Parameters.Add("@valor_desconto", SqlDbType.Decimal).Value = model.ValorDesconto;
                    command.Parameters.Add("@valor_icms", SqlDbType.Decimal).Value = model.ValorIcms;
                    command.Parameters.Add("@valor_icms_st", SqlDbType.Decimal).Value = model.ValorIcmsSt;
                    command.Parameters.Add("@valor_iss", SqlDbType.Decimal).Value = model.ValorIss;
                    command.Parameters.Add("@valor_pis", SqlDbType.Decimal).Value = model.ValorPis;
                    command.Parameters.Add("@valor_cofins", SqlDbType.Decimal).Value = model.ValorCofins;
                    command.Parameters.Add("@valor_inss", SqlDbType.Decimal).Value = model.ValorInss;
                    command.Parameters.Add("@valor_bonificacao", SqlDbType.Decimal).Value = model.ValorBonificacao;
                    command.Parameters.Add("@valor_despesa_financeira", SqlDbType.Decimal).Value = model.ValorDespesaFinanceira;
                    command.Parameters.Add("@valor_diferenca", SqlDbType.Decimal).Value = model.ValorDiferenca;
                    command.Parameters.Add("@valor_pedido_compra", SqlDbType.Decimal).Value = model.ValorPedidoCompra;
                    command.Parameters.Add("@base_icms", SqlDbType.Decimal).Value = model.BaseIcms;
                    command.Parameters.Add("@base_icms_st", SqlDbType.Decimal).Value = model.BaseIcmsSt;
                    command.Parameters.Add("@base_pis", SqlDbType.Decimal).Value = model.BasePis;
                    command.Parameters.Add("@base_cofins", SqlDbType.Decimal).Value = model.BaseCofins;
                    command.Parameters.Add("@substituicao_tributacao_nao_incluso_nf", SqlDbType.NVarChar).Value = model.SubstituicaoTributacaoNaoIncluso;
                    command.Parameters.Add("@frete_naoincluso_nf", SqlDbType.NVarChar).Value = model.FreteNaoIncluso;
                    command.Parameters.Add("@despesa_naoincluso_nf", SqlDbType.NVarChar).Value = model.DespesaNaoIncluso;
                    command.Parameters.Add("@seguro_naoincluso_nf", SqlDbType.NVarChar).Value = model.SeguroNaoIncluso;
                    command.Parameters.Add("@desconto_naoincluso_nf", SqlDbType.NVarChar).Value = model.DescontoNaoIncluso;
                    command.Parameters.Add("@ipi_naoincluso_baseicms", SqlDbType.NVarChar).Value = model.IpiNaoInclusoBaseIcms;
                    command.Parameters.Add("@frete_naoincluso_baseicms", SqlDbType.NVarChar).Value = model.FreteNaoInclusoBaseIcms;
                    command.Parameters.Add("@despesa_naoincluso_baseicms", SqlDbType.NVarChar).Value = model.DespesaNaoInclusoBaseIcms;
                    command.Parameters.Add("@observacao", SqlDbType.NVarChar).Value = model.Observacao;
                    command.Parameters.Add("@status_pedido_compra", SqlDbType.NVarChar).Value = model.StatusPedidoCompra;
                    command.Parameters.Add("@usuario_cadastro_id", SqlDbType.Int).Value = model.IdUsuarioCadastro;

                   



                    command.Parameters.Add("@DataUltimaAlteracao", SqlDbType.DateTime).Value = model.DataUltimaAlteracao;
                    command.Parameters.Add("@HoraUltimaAlteracao", SqlDbType.Time).Value = model.HoraUltimaAlteracao;
                    command.Parameters.Add("@UsuarioAlteracaoId", SqlDbType.Int).Value = model.IdUsuarioAlteracao;
                    // This key selects the row to overwrite. It is the value InserirRegistro
                    // writes back or LocalizarRegistro reads at position 0.
                    command.Parameters.Add("@pedido_compra_id", SqlDbType.Int).Value = model.IdPedidoCompra;

                    // aplicando a transaction se tiver sido feita
                    if (tran != null)
                        command.Transaction = tran;

                    // executa o script no Banco de Dados
                    command.ExecuteNonQuery();

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Deletes the order by id alone and reports whether a row went away. It returns true when
        /// ExecuteNonQuery counts at least one row and false for an id not in the table. Only
        /// pedido_compra is touched here. A database error is rethrown rather than turned into
        /// false.
        /// </summary>
        public bool ExcluirRegistro(PedidoCompra model, SqlTransaction tran)
        {
            /// A lógica de Transaction, foi feita para que possamos usar o método 
            /// dentro de outros métodos, com uma única transação sobre o banco de dados

            bool ret = false;

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "DELETE FROM pedido_compra " +
                    " WHERE pedido_compra_id=@Id";

                    // Only IdPedidoCompra is read from the model; the other fields do not matter.
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = model.IdPedidoCompra;

                    // aplicando a transaction se tiver sido feita
                    if (tran != null)
                        command.Transaction = tran;

                    // executa o script no Banco de Dados
                    if (command.ExecuteNonQuery() > 0)
                        ret = true;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return ret;
        }

        /// <summary>
        /// Changes only the payment condition of one order. It takes no transaction, so it cannot
        /// join one the caller has open on this connection, and SqlClient rejects a command without
        /// its transaction when one is pending.
        /// </summary>
        public void AtualizaIdCondicaoPagamento(PedidoCompra model)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = " UPDATE pedido_compra " +
                                   " SET condicao_pagamento_id = @condicao_pagamento_id " +
                                   " WHERE pedido_compra_id = @pedido_compra_id";

                    command.Parameters.Add("@condicao_pagamento_id", SqlDbType.Int).Value = model.IdCondicaoPagamento;
                    command.Parameters.Add("@pedido_compra_id", SqlDbType.Int).Value = model.IdPedidoCompra;

                    // The affected row count is discarded, so a missing id goes unnoticed.
                    command.ExecuteNonQuery();
                    

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Writes the status text st into status_pedido_compra for one order id. The value is
        /// stored exactly as passed, with no check against a set of states, and a missing id
        /// changes nothing.
        /// </summary>
        public void AtualizaSituacaoPedido(int idPedido,string st, SqlTransaction tran)
        {
            /// A lógica de Transaction, foi feita para que possamos usar o método 
            /// dentro de outros métodos, com uma única transação sobre o banco de dados
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = " UPDATE pedido_compra " +
                                   " SET status_pedido_compra = @st " +
                                   " WHERE pedido_compra_id = @pedido_compra_id";

                    command.Parameters.Add("@pedido_compra_id", SqlDbType.Int).Value = idPedido;
                    // st goes as NVarChar with no size given, so SqlClient sizes the parameter
                    // from the string's length.
                    command.Parameters.Add("@st", SqlDbType.NVarChar).Value = st;

                    // aplicando a transaction se tiver sido feita
                    if (tran != null)
                        command.Transaction = tran;

                    // executa o script no Banco de Dados
                    command.ExecuteNonQuery();

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Records the delivery date of one order in data_entrega. This is the column
        /// LocalizarRegistro reads at position 55 and AtualizarRegistro overwrites. The full
        /// DateTime, including its time part, is sent.
        /// </summary>
        public void AtualizaBaixaPedido(int idPedido, DateTime DataBaixa, SqlTransaction tran)
        {
            /// A lógica de Transaction, foi feita para que possamos usar o método 
            /// dentro de outros métodos, com uma única transação sobre o banco de dados
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = " UPDATE pedido_compra " +
                                   " SET data_entrega = @DataBaixa " +
                                   " WHERE pedido_compra_id = @pedido_compra_id";

                    command.Parameters.Add("@pedido_compra_id", SqlDbType.Int).Value = idPedido;
                    // DataBaixa cannot be null because DateTime is a value type. Clearing the date
                    // goes through AtualizarRegistro with a null DataEntrega.
                    command.Parameters.Add("@DataBaixa", SqlDbType.DateTime).Value = DataBaixa;

                    // aplicando a transaction se tiver sido feita
                    if (tran != null)
                        command.Transaction = tran;

                    // executa o script no Banco de Dados
                    command.ExecuteNonQuery();

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Loads one complete order by id using sSqlPadrao; only Keys[0] is used, as the
        /// pedido_compra_id. Returns null when no row matches, either because the id does not exist
        /// or because the inner joins exclude the order's supplier. Reading by ordinal ties every
        /// assignment below to the column order in sSqlPadrao.
        /// </summary>
        public PedidoCompra LocalizarRegistro(params object[] Keys)
        {
            PedidoCompra Locate = null;
            
            

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = sSqlPadrao + 
                    " WHERE NE.pedido_compra_id=@Id";

                    // Keys[0] is handed to the Int parameter as an object, and its conversion
                    // happens when the command executes. An empty Keys array throws
                    // IndexOutOfRangeException here, and the catch rethrows it.
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        // HasRows followed by a single Read takes only the first row. Extra rows
                        // produced by the joins, such as a second supplier address, are ignored.
                        if (reader.HasRows)
                        {


                            Locate = new PedidoCompra();
                            reader.Read();



                            Locate.IdPedidoCompra = reader.GetInt32(0);
                            Locate.NumeroPedidoCompra = reader.GetInt32(1);
                            // Nullable columns are guarded with IsDBNull. The plain GetInt32,
                            // GetDecimal and GetString calls need a non-NULL value and throw
                            // SqlNullValueException otherwise.
                            Locate.DataPrevisaoEntrega = (reader.IsDBNull(2) ? (DateTime?)null : reader.GetDateTime(2));
                            Locate.IdFornecedor = reader.GetInt32(3);
                            Locate.Pessoa = reader.GetString(4);
                            Locate.IdEmpresa = reader.GetInt32(5);
                            Locate.Empresa = reader.GetString(6);
                            Locate.IdNaturezaOperacao = reader.GetInt32(7);
                            Locate.DataEmissao = (reader.IsDBNull(8) ? (DateTime?)null : reader.GetDateTime(8));
                            Locate.IdCondicaoPagamento = reader.GetInt32(9);
                            // A NULL installment count becomes 0 instead of raising an error.
                            Locate.QuantidadeParcelas = (!reader.IsDBNull(10) ? reader.GetInt32(10) : 0);
                            Locate.ValorProdutos = reader.GetDecimal(11);
                            Locate.ValorFrete = reader.GetDecimal(12);
                            Locate.ValorIpi = reader.GetDecimal(13);
                            Locate.ValorDespesas = reader.GetDecimal(14);
                            Locate.ValorSeguro = reader.GetDecimal(15);
                            Locate.ValorDesconto = reader.GetDecimal(16);
                            Locate.ValorIcms = reader.GetDecimal(17);
                            Locate.ValorIcmsSt = reader.GetDecimal(18);
                            Locate.ValorIss = reader.GetDecimal(19);
                            Locate.ValorPis = reader.GetDecimal(20);
                            Locate.ValorCofins = reader.GetDecimal(21);
                            Locate.ValorInss = reader.GetDecimal(22);
                            Locate.ValorBonificacao = reader.GetDecimal(23);
                            Locate.ValorDespesaFinanceira = reader.GetDecimal(24);
                            Locate.ValorDiferenca = reader.GetDecimal(25);
                            Locate.ValorPedidoCompra = reader.GetDecimal(26);
                            Locate.BaseIcms = reader.GetDecimal(27);
                            Locate.BaseIcmsSt = reader.GetDecimal(28);
                            Locate.BasePis = reader.GetDecimal(29);
                            Locate.BaseCofins = reader.GetDecimal(30);
                            // A NULL tax-substitution flag becomes an empty string. The flags at
                            // 32 to 38 and the texts at 39 and 40 are read without that guard.
                            Locate.SubstituicaoTributacaoNaoIncluso = (!reader.IsDBNull(31) ? reader.GetString(31) : "");
                            Locate.FreteNaoIncluso = reader.GetString(32);
                            Locate.DespesaNaoIncluso = reader.GetString(33);
                            Locate.SeguroNaoIncluso = reader.GetString(34);
                            Locate.DescontoNaoIncluso = reader.GetString(35);
                            Locate.IpiNaoInclusoBaseIcms = reader.GetString(36);
                            Locate.FreteNaoInclusoBaseIcms = reader.GetString(37);
                            Locate.DespesaNaoInclusoBaseIcms = reader.GetString(38);
                            Locate.Observacao = reader.GetString(39);
                            Locate.StatusPedidoCompra = reader.GetString(40);
                            Locate.DataCadastro = (reader.IsDBNull(41) ? (DateTime?)null : reader.GetDateTime(41));
                            Locate.HoraCadastro = (reader.IsDBNull(42) ? (TimeSpan?)null : reader.GetTimeSpan(42));
                            // A missing creating or changing user id maps to 0.
                            Locate.IdUsuarioCadastro = (!reader.IsDBNull(43) ? reader.GetInt32(43) : 0);
                            Locate.DataUltimaAlteracao = (reader.IsDBNull(44) ? (DateTime?)null : reader.GetDateTime(44));
                            Locate.HoraUltimaAlteracao = (reader.IsDBNull(45) ? (TimeSpan?)null :  reader.GetTimeSpan(45));
                            Locate.IdUsuarioAlteracao = (!reader.IsDBNull(46) ? reader.GetInt32(46) : 0);
                            // Estado comes from the supplier's address city (column C.estado), not
                            // from the order row.
                            Locate.Estado = reader.GetString(47);

                            Locate.ValorFreteDigitado = reader.GetDecimal(48);
                            Locate.ValorDespesasDigitado = reader.GetDecimal(49);
                            Locate.ValorSeguroDigitado = reader.GetDecimal(50);
                            Locate.ValorDescontoDigitado = reader.GetDecimal(51);
                            // cpfCnpj comes from the supplier's pessoa_documento row. When there
                            // are several, the first row read decides the value.
                            Locate.cpfCnpj = reader.GetString(52);
                            Locate.IdRepresentante = reader.GetInt32(53);
                            Locate.IdFormaPagamento = reader.GetInt32(54);
                            // data_entrega is the last column, at position 55. AtualizaBaixaPedido
                            // and AtualizarRegistro fill it; InserirRegistro does not.
                            Locate.DataEntrega = (reader.IsDBNull(55) ? (DateTime?)null : reader.GetDateTime(55));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return Locate;
        }


        /// <summary>
        /// Looks up a person's name, state, state id, document number and ie for pessoa_id
        /// CodPessoa. The values go into a new PedidoCompra used only as a carrier; no order is
        /// read. TipoPessoa is appended as raw SQL after AND, so it must be a complete boolean
        /// condition over the aliases P, PE, C, E or PD. An empty string leaves a dangling AND, and
        /// the query then fails to parse.
        /// </summary>
        public PedidoCompra LocalizarPessoa(int CodPessoa,string TipoPessoa)
        {
            PedidoCompra Locate = null;



            string st = "" + 
                " SELECT P.nome_pessoa , C.estado ,  E.estado_id , PD.cpfcnpj , PD.ie " +
                " FROM pessoa P (NOLOCK)  " +
                "  INNER JOIN pessoa_endereco PE  (NOLOCk) ON (PE.pessoa_id = P.pessoa_id)  " +
                "  INNER JOIN cidade C (NOLOCk) ON (C.cod_cidade = PE.codibge) " +
                "  INNER JOIN estado E (NOLOCk) ON (E.sigla_estado = C.estado)  " +
                "   INNER JOIN pessoa_documento PD (NOLOCk) ON (PD.pessoa_id = PE.pessoa_id)  " +
                "   WHERE P.pessoa_id=@Id AND " + TipoPessoa;


            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = st;

                    // Only the id is parameterized; the TipoPessoa condition is already part of
                    // the text.
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = CodPessoa;

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        // Returns null when the person fails the condition or lacks an address,
                        // city, state or document row, because every join is an inner join.
                        if (reader.HasRows)
                        {


                            Locate = new PedidoCompra();
                            reader.Read();

                            Locate.Pessoa = reader.GetString(0);

                            Locate.Estado = reader.GetString(1);
                            // CodigoUf holds estado_id converted to text; for example, an id of 35
                            // becomes "35".
                            Locate.CodigoUf = reader.GetInt32(2).ToString();
                            Locate.cpfCnpj = reader.GetString(3).ToString();
                            // ie is read with GetString directly, so a NULL there throws instead
                            // of giving an empty value.
                            Locate.IE = reader.GetString(4).ToString();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return Locate;
        }

        /// <summary>
        /// Finds an order by supplier and order number. It returns a PedidoCompra holding only
        /// IdPedidoCompra, or null when nothing matches. NumNota is sent as NVarChar and compared
        /// with the integer numero_pedido_compra, so SQL Server converts the text to a number
        /// during the comparison, and non-numeric text makes that conversion fail. With several
        /// matches, the first row returned wins.
        /// </summary>
        public PedidoCompra LocalizarNota(int CodFornecedor, string NumNota)
        {
            PedidoCompra Locate = null;



            // Unlike the other reads, this query has no NOLOCK hints and no joins. The order is
            // found even when the supplier lacks address or document rows.
            string st = " SELECT pedido_compra_id FROM pedido_compra " +
                    "  WHERE fornecedor_id = @fornecedor_id " +
                    "     AND numero_pedido_compra =  @numero_pedido_compra"
                    ;


            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = st;

                    command.Parameters.Add("@fornecedor_id", SqlDbType.Int).Value = CodFornecedor;

                    command.Parameters.Add("@numero_pedido_compra", SqlDbType.NVarChar).Value = NumNota;

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {


                            Locate = new PedidoCompra();
                            // Only column 0 is read; every other property of the result stays at
                            // its default.
                            reader.Read();

                            Locate.IdPedidoCompra = reader.GetInt32(0);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return Locate;
        }

        /// <summary>
        /// Runs any SQL text it is given and returns all resulting rows in a new DataTable, with
        /// columns named by the query. The text is executed as is, with no parameters.
        /// SqlDataAdapter.Fill opens the connection itself if it is closed and closes it again
        /// afterwards, so unlike the other methods this one also works on a closed connection.
        /// </summary>
        public DataTable getDataTable(string sqlConsulta)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = sqlConsulta;

                try
                {
                    SqlDataAdapter vendasAdapter = new SqlDataAdapter(command);
                    DataTable vendasDt = new DataTable();
                    // Fill runs the query and loads every row. For a batch that returns several
                    // result sets, only the first one fills this table.
                    vendasAdapter.Fill(vendasDt);
                    return vendasDt;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Iterator: no SQL runs until the caller starts enumerating. The reader and command stay
        /// open until enumeration ends or the enumerator is disposed, so no other reader can run on
        /// this connection meanwhile unless MARS is enabled. Each row yields a new PedidoCompra
        /// holding only the creation and change audit fields; every other property is left at its
        /// default.
        /// </summary>
        public IEnumerable<PedidoCompra> TodosRegistros(string cWHERE)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;

                // cWHERE is appended directly after the last join, so it must begin with a space
                // and the WHERE keyword, for example " WHERE NE.fornecedor_id = 10". A null cWHERE
                // falls into the else branch and concatenates as empty, which gives the same query
                // as "".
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
                        PedidoCompra model = new PedidoCompra();
                        model.DataCadastro = reader.IsDBNull(41) ? (DateTime?)null : reader.GetDateTime(41);
                        model.HoraCadastro = reader.IsDBNull(42) ? (TimeSpan?)null : reader.GetTimeSpan(42);
                        model.DataUltimaAlteracao = reader.IsDBNull(44) ? (DateTime?)null : reader.GetDateTime(44);
                        model.HoraUltimaAlteracao = reader.IsDBNull(45) ? (TimeSpan?)null : reader.GetTimeSpan(45);
                        // The user ids are read without a NULL check here, unlike in
                        // LocalizarRegistro, so a NULL in column 43 or 46 throws during
                        // enumeration.
                        model.IdUsuarioCadastro = reader.GetInt32(43);
                        model.IdUsuarioAlteracao = reader.GetInt32(46);
                        // Each model is handed out as soon as its row is read. A caller that stops
                        // early leaves the remaining rows unread, and disposing the enumerator
                        // closes the reader.
                        yield return model;
                    }

                }
            }
        }

        /// <summary>
        /// Proposes the next order number as the highest numero_pedido_compra plus one; for
        /// example, a maximum of 41 gives 42. The method writes nothing, so the number still has to
        /// go into NumeroPedidoCompra before InserirRegistro stores it.
        /// </summary>
        public int retornaNumeroNota()
        {
            int numNota = 0;

            // On an empty table MAX returns NULL, and NULL + 1 stays NULL, which the IsDBNull
            // check below turns into 1.
            string SQLString = " SELECT MAX(numero_pedido_compra) + 1 AS numero_pedido_compra "  +
                " FROM pedido_compra ";
         

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = SQLString;
                   

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            reader.Read();
                            // An aggregate without GROUP BY always yields exactly one row, so this
                            // branch is always taken. GetInt32 fits because numero_pedido_compra
                            // is read elsewhere with GetInt32 as well.
                            numNota = (!reader.IsDBNull(0) ? reader.GetInt32(0) : 1);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return numNota;
        }
    }
}
