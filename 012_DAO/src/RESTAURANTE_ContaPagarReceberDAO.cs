/*
 * Reads and writes rows of the conta_pagar_receber table and a few tables tied to it (rateio,
 * payment forms, invoice payments, conta_movimentacao) through ADO.NET commands on SQL Server.
 * Each instance method builds one or more parameterized statements on the connection given to the
 * constructor and, when the caller passes a SqlTransaction, enlists them in it so that a
 * multi-step operation can be committed or rolled back as a unit. Two static methods obtain a
 * connection of their own instead. Lookups and iterators share one SELECT text and read its
 * columns by ordinal position, while the report methods run SQL built by the caller and map its
 * columns by position into report objects. Errors are passed up to the caller, in three methods
 * after a logging call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Text;
using System.Windows.Forms;
using DB;
using POJOS;
using System.Data.SqlClient;
using System.Data;

namespace DAO
{
    /// <summary>
    /// Instance state is only the connection and the fixed SELECT text; every method is a
    /// standalone round trip, so ordering between calls and transaction handling are left to the
    /// caller.
    /// </summary>
    public class RESTAURANTE_ContaPagarReceberDAO 
    {
        /// <summary>
        /// Connection owned by the caller: no method opens, closes or disposes it, so it must
        /// already be open when an instance method calls ExecuteNonQuery or ExecuteReader.
        /// getDataTable is the one path that also works on a closed connection, because
        /// SqlDataAdapter.Fill opens it and restores its state.
        /// </summary>
        SqlConnection _connection;
        /// <summary>
        /// These four lists are static, so a single instance of each is shared by every object of
        /// this class and every thread of the process; they are untyped ArrayLists, so whoever
        /// reads an element gets an object and must cast it.
        /// </summary>
        public static ArrayList listaBaixaTitulos { get; set; }
        public static ArrayList listaContasPagarReceberPagamento { get; set; }
        public static ArrayList listaChequesEmitidos { get; set; }
        public static ArrayList listaChequesTerceiros { get; set; }

        String sSqlPadrao = "  SELECT CP.conta_pagar_receber_id " +
                    "  , CP.tipo " +
                    "  , CP.pessoa_id " +
                    "  , CP.plano_conta_id " +
                    "  , CP.centro_receita_id " +
                    "  , CP.departamento_id " +
                    "  , CP.tipo_documento_id " +
                    "  , CP.nf_entrada_id " +
                    "  , CP.nf_saida_id " +
                    "  , CP.numero_documento " +
                    "  , CP.data_lancamento " +
                    "  , CP.data_emissao " +
                    "  , CP.data_vencimento " +
                    "  , CP.valor_nota " +
                    "  , CP.valor_documento " +
                    "  , CP.valor " +
                    "  , CP.valor_atualizado " +
                    "  , CP.valor_desconto " +
                    "  , CP.valor_juros " +
                    "  , CP.valor_pago " +
                    "  , CP.data_pagamento " +
                    "  , CP.data_devolucao " +
                    "  , CP.conta_bancaria_id " +
                    "  , CP.agencia " +
                    "  , CP.banco_id " +
                    "  , CP.emitente_id " +
                    "  , CP.local_pagamento_id " +
                    "  , CP.observacao " +
                    "  , CP.conciliado " +
                    "  , CP.cheque_devolvido " +
                    "  , CP.alinea " +
                    "  , CP.situacao " +
                    "  , CP.receber_pagar " +
                    " , CP.pagamento_id " +
                    " , CP.forma_pagamento_id " +
                    
                    "  , p.nome_pessoa " +
                    "  , CP.conta_pagar_receber_filha_id " +
                    "  , CP.valor_atual " +
                    "  , CP.conta_emitente " +
                    
                    "  , E.nome_pessoa " +
                    "  , P.codigo_migracao" +
                    
                    "  , CP.sincronizado " +
                    "  , CP.empresa_id" +
                    "  , CP.data_hora_baixa" +
                    
                    "  , CP.usuario_baixa_id " +
                    "  , CP.boleto_impresso " +
                    "  , CP.boleto_enviado "+
                    " FROM conta_pagar_receber CP (NOLOCK) " +
                    "  INNER JOIN pessoa p (NOLOCK) ON (p.pessoa_id = CP.pessoa_id ) " +
                    "  INNER JOIN pessoa E (NOLOCK) ON (E.pessoa_id = CP.emitente_id ) ";

        /// <summary>
        /// Stores the connection without opening it or checking it for null; a null connection only
        /// shows up when a method calls CreateCommand on it.
        /// </summary>
        public RESTAURANTE_ContaPagarReceberDAO(SqlConnection connection)
        {
	        _connection  = connection;
        }
        #region "INSERT,UPDATE,DELETE"
        /// <summary>
        /// Inserts one title, writes the generated identity back into model.conta_pagar_receber_id
        /// and, when Rateio is given, inserts one cost-centre split row pointing at that new key
        /// and stores the split's own identity in Rateio.IdContaPagarReceberRateio. Both inserts
        /// use tran when it is non-null, so a failure in the second can be rolled back together
        /// with the first; with tran null each insert commits on its own. The same model instance
        /// is returned, now carrying its key.
        /// </summary>
        public ContaPagarReceber InserirRegistro(ContaPagarReceber model,ContaPagarReceberRateio Rateio,SqlTransaction tran)
        {
	        try
	        {
                using (SqlCommand _command = _connection.CreateCommand())
                {
                    _command.CommandType = CommandType.Text;
                    // The column list and the VALUES list are paired by position by SQL, not by
                    // parameter name, so both must keep the same order when a column is added. The
                    // trailing SET reads SCOPE_IDENTITY inside the same batch, which gives the key
                    // produced by this INSERT in this scope rather than one produced by a trigger
                    // or by another session. situacao, data_hora_baixa, usuario_baixa_id,
                    // terminal_id and the boleto columns are not listed and are left to the
                    // table's defaults.
                    _command.CommandText =
                    " INSERT INTO conta_pagar_receber " +
                    "(tipo " +
                    ", pessoa_id " +
                    ", plano_conta_id " +
                    ", centro_receita_id " +
                    ", valor_atualizado " +
                    ", departamento_id " +
                    ", tipo_documento_id " +
                    ", nf_entrada_id " +
                    ", nf_saida_id " +
                    ", data_lancamento " +
                    ", data_emissao " +
                    ", data_vencimento " +
                    ", data_pagamento " +
                    ", data_devolucao " +
                    ", numero_documento " +
                    ", valor_nota " +
                    ", valor_documento " +
                    ", valor " +
                    ", valor_desconto " +
                    ", valor_juros " +
                    ", valor_pago " +
                    ", conta_bancaria_id " +
                    ", agencia " +
                    ", banco_id " +
                    ", emitente_id " +
                    ", local_pagamento_id " +
                    ", observacao " +
                    ", conciliado " +
                    ", cheque_devolvido " +
                    ", receber_pagar" +
                    ", pagamento_id " +
                    ", forma_pagamento_id " +
                    ", conta_pagar_receber_filha_id " +
                    ", valor_atual " +
                    ", sincronizado" +
                    ", conta_emitente" +
                    ", empresa_id" +
                    ", alinea " +
                    " ) " +

                    " VALUES " +
                    "(@tipo " +
                    ", @pessoa_id " +
                    ", @plano_conta_id " +
                    ", @centro_receita_id " +
                    ", @valor_atualizado " +
                    ", @departamento_id " +
                    ", @tipo_documento_id " +
                    ", @nf_entrada_id " +
                    ", @nf_saida_id " +
                    ", @data_lancamento " +
                    ", @data_emissao " +
                    ", @data_vencimento " +
                    ", @data_pagamento " +
                    ", @data_devolucao " +
                    ", @numero_documento " +
                    ", @valor_nota " +
                    ", @valor_documento " +
                    ", @valor " +
                    ", @valor_desconto " +
                    ", @valor_juros " +
                    ", @valor_pago " +
                    ", @conta_bancaria_id " +
                    ", @agencia " +
                    ", @banco_id " +
                    ", @emitente_id " +
                    ", @local_pagamento_id " +
                    ", @observacao " +
                    ", @conciliado " +
                    ", @cheque_devolvido " +
                    ", @receber_pagar" +
                    ", @pagamento_id " +
                    ", @forma_pagamento_id " +
                    ", @conta_pagar_receber_filha_id " +
                    ", @valor_atual " +
                    ", @sincronizado" +
                    ", @conta_emitente" +
                    ", @empresa_id" +
                    ", @alinea " +
                    ") " +

                    "SET @id = SCOPE_IDENTITY()";

                    // Non-date values are bound as they are. A null reference in a string property
                    // leaves its parameter without a value, which SQL Server reports as a
                    // parameter that was not supplied, so every string field of the model must be
                    // set; an empty string is accepted.
                    _command.Parameters.Add("@empresa_id", SqlDbType.Int).Value = model.empresa_id;
                    _command.Parameters.Add("@sincronizado", SqlDbType.NVarChar).Value = model.sincronizado;
                    _command.Parameters.Add("@conta_emitente", SqlDbType.NVarChar).Value = model.conta_emitente;
                    _command.Parameters.Add("@valor_atual", SqlDbType.Decimal).Value = model.valor_atual;
                    _command.Parameters.Add("@conta_pagar_receber_filha_id", SqlDbType.Int).Value = model.conta_pagar_receber_filha_id;
                    _command.Parameters.Add("@forma_pagamento_id", SqlDbType.Int).Value = model.forma_pagamento_id;
                    _command.Parameters.Add("@pagamento_id", SqlDbType.Int).Value = model.pagamento_id;
                    _command.Parameters.Add("@receber_pagar", SqlDbType.NVarChar).Value = model.receber_pagar;
                    _command.Parameters.Add("@tipo", SqlDbType.NVarChar).Value = model.tipo;
                    _command.Parameters.Add("@pessoa_id", SqlDbType.Int).Value = model.pessoa_id;
                    _command.Parameters.Add("@plano_conta_id", SqlDbType.Int).Value = model.plano_conta_id;
                    _command.Parameters.Add("@centro_receita_id", SqlDbType.Int).Value = model.centro_receita_id;
                    _command.Parameters.Add("@valor_atualizado", SqlDbType.Decimal).Value = model.valor_atualizado;
                    _command.Parameters.Add("@departamento_id", SqlDbType.Int).Value = model.departamento_id;
                    _command.Parameters.Add("@tipo_documento_id", SqlDbType.Int).Value = model.tipo_documento_id;
                    _command.Parameters.Add("@nf_entrada_id", SqlDbType.Int).Value = model.nf_entrada_id;
                    _command.Parameters.Add("@nf_saida_id", SqlDbType.Int).Value = model.nf_saida_id;
                    // Each nullable date is translated explicitly: DBNull.Value stores SQL NULL,
                    // whereas a boxed null Nullable would leave the parameter unsupplied and make
                    // the whole insert fail. The same five-date pattern is repeated in
                    // AtualizarRegistro.
                    if (model.data_lancamento.HasValue)
                    {
                        _command.Parameters.Add("@data_lancamento", SqlDbType.DateTime).Value = model.data_lancamento;
                    }
                    else
                    {
                        _command.Parameters.Add("@data_lancamento", SqlDbType.DateTime).Value = System.DBNull.Value;
                    }
                    if (model.data_emissao.HasValue)
                    {
                        _command.Parameters.Add("@data_emissao", SqlDbType.DateTime).Value = model.data_emissao;
                    }
                    else
                    {
                        _command.Parameters.Add("@data_emissao", SqlDbType.DateTime).Value = System.DBNull.Value;
                    }
                    if (model.data_vencimento.HasValue)
                    {
                        _command.Parameters.Add("@data_vencimento", SqlDbType.DateTime).Value = model.data_vencimento;
                    }
                    else
                    {
                        _command.Parameters.Add("@data_vencimento", SqlDbType.DateTime).Value = System.DBNull.Value;
                    }
                    if (model.data_pagamento.HasValue)
                    {
                        _command.Parameters.Add("@data_pagamento", SqlDbType.DateTime).Value = model.data_pagamento;
                    }
                    else
                    {
                        _command.Parameters.Add("@data_pagamento", SqlDbType.DateTime).Value = System.DBNull.Value;
                    }
                    if (model.data_devolucao.HasValue)
                    {
                        _command.Parameters.Add("@data_devolucao", SqlDbType.DateTime).Value = model.data_devolucao;
                    }
                    else
                    {
                        _command.Parameters.Add("@data_devolucao", SqlDbType.DateTime).Value = System.DBNull.Value;
                    }
                    _command.Parameters.Add("@numero_documento", SqlDbType.NVarChar).Value = model.numero_documento;
                    _command.Parameters.Add("@valor_nota", SqlDbType.Decimal).Value = model.valor_nota;
                    _command.Parameters.Add("@valor_documento", SqlDbType.Decimal).Value = model.valor_documento;
                    _command.Parameters.Add("@valor", SqlDbType.Decimal).Value = model.valor;
                    _command.Parameters.Add("@valor_desconto", SqlDbType.Decimal).Value = model.valor_desconto;
                    _command.Parameters.Add("@valor_juros", SqlDbType.Decimal).Value = model.valor_juros;
                    _command.Parameters.Add("@valor_pago", SqlDbType.Decimal).Value = model.valor_pago;
                    _command.Parameters.Add("@conta_bancaria_id", SqlDbType.Int).Value = model.conta_bancaria_id;
                    _command.Parameters.Add("@agencia", SqlDbType.NVarChar).Value = model.agencia;
                    _command.Parameters.Add("@banco_id", SqlDbType.Int).Value = model.banco_id;
                    _command.Parameters.Add("@emitente_id", SqlDbType.Int).Value = model.emitente_id;
                    _command.Parameters.Add("@local_pagamento_id", SqlDbType.Int).Value = model.local_pagamento_id;
                    _command.Parameters.Add("@observacao", SqlDbType.NVarChar).Value = model.observacao;
                    _command.Parameters.Add("@conciliado", SqlDbType.NVarChar).Value = model.conciliado;
                    _command.Parameters.Add("@cheque_devolvido", SqlDbType.NVarChar).Value = model.cheque_devolvido;
                    _command.Parameters.Add("@alinea", SqlDbType.NVarChar).Value = model.alinea;
                    
                    // AddWithValue with 0 infers an Int parameter; marked as Output it receives
                    // @id from the SET at the end of the batch and can be read once
                    // ExecuteNonQuery has returned.
                    _command.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;

                    // When the connection holds an open local transaction, ADO.NET requires every
                    // command on it to carry that transaction, which is why each method here
                    // attaches tran whenever one is passed; with null the statement runs in
                    // autocommit.
                    if (tran != null)
                    {
                        _command.Transaction = tran;
                    }
                    _command.ExecuteNonQuery();

                    // Convert.ToInt32 turns the output value into the new key; the rateio insert
                    // below reads model.conta_pagar_receber_id, so this assignment must happen
                    // before it runs.
                    model.conta_pagar_receber_id = System.Convert.ToInt32(_command.Parameters["@id"].Value);
                }

                // The split is optional: with Rateio null no rateio row is written. Only
                // Percentual and IdCentroCusto are taken from the object; its key is overwritten
                // after the insert.
                if (Rateio != null)
                {
                    using (SqlCommand _command = _connection.CreateCommand())
                    {
                        _command.CommandType = CommandType.Text;
                        _command.CommandText = "INSERT INTO conta_pagar_receber_rateio(conta_pagar_receber_id,percentual,centro_custo_id )" +
                        "  VALUES(@conta_pagar_receber_id,@percentual,@centro_custo_id); SET @id = SCOPE_IDENTITY()";

                        _command.Parameters.Add("@conta_pagar_receber_id", System.Data.SqlDbType.Int).Value = model.conta_pagar_receber_id;
                        _command.Parameters.Add("@percentual", System.Data.SqlDbType.Decimal).Value = Rateio.Percentual;
                        _command.Parameters.Add("@centro_custo_id", System.Data.SqlDbType.Int).Value = Rateio.IdCentroCusto;
                        _command.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;

                        if (tran != null)
                        {
                            _command.Transaction = tran;
                        }
                        _command.ExecuteNonQuery();


                        // The split's key comes back through its own @id output parameter; this is
                        // a separate command object, so reusing the name does not clash with the
                        // first insert.
                        Rateio.IdContaPagarReceberRateio = System.Convert.ToInt32(_command.Parameters["@id"].Value);
                    }
                }

	        }
            catch (Exception ex)
            {
                // The failure is reported through MsgErroException.GeraMsgException with the
                // method name and the driver message, then rethrown, so the caller still receives
                // the exception; rolling back a passed transaction is left to the caller.
                MsgErroException.GeraMsgException("Metodo : ContaPagarReceberDAO.InsereRegistro" + "\n" + " Erro :" + ex.Message);
                throw ex;
	        }
	        return model;
        }

        /// <summary>
        /// _id is matched against nf_saida_id, so every title generated from that outgoing invoice
        /// is flagged sincronizado = 'S' in one statement. No matching rows is not an error: the
        /// update affects zero rows and the method returns normally.
        /// </summary>
        public void AtualizaSincronizacao(int _id,SqlTransaction Tran)
        {
	        try
	        {
	            using (SqlCommand _command = _connection.CreateCommand())
	            {
	                _command.CommandType = CommandType.Text;
	                _command.CommandText = 
                        " UPDATE conta_pagar_receber " +
                        "   SET sincronizado = 'S' "+
	                    "   WHERE nf_saida_id = @id";

	                _command.Parameters.Add("@id", SqlDbType.Int).Value = _id;

	                if (Tran != null)
	                {
	                    _command.Transaction = Tran;
	                }
	                _command.ExecuteNonQuery();
	            }
	        }
            catch (Exception ex)
            {
		        throw ex;
	        }
        }

        /// <summary>
        /// Undoes the payment side of an operation identified by Id, with Tipo choosing the key:
        /// 'R' and 'P' treat Id as a pagamento_id (recebimento_forma or pagamento_forma), 'E' and
        /// 'S' as an nf_entrada_id or nf_saida_id. Steps run in a fixed order on the optional
        /// transaction: form rows, the CHR reset for 'P'/'R', invoice payment rows, the CHR reset
        /// for 'E', deletion of titles, and finally deletion of conta_movimentacao rows. The title
        /// deletion and both resets need RefazerBoleto; the other steps run for every call. The
        /// first statement that throws stops the remaining ones.
        /// </summary>
        public void ExcluiPagamentos(SqlTransaction Tran,String Tipo,int Id,Boolean RefazerBoleto)
        {
	        try
	        {

                #region Reset Formas
                // Only the form table matching Tipo is cleared; 'E' and 'S' skip this region.
                if (Tipo == "R")
                {
                    using (SqlCommand _command = _connection.CreateCommand())
                    {
                        string _sSql = " DELETE FROM recebimento_forma WHERE pagamento_id = @pagamento_id ";

                        _command.CommandType = CommandType.Text;

                        _command.Parameters.Add("@pagamento_id", SqlDbType.Int).Value = Id;

                        _command.CommandText = _sSql;

                        if (Tran != null)
                        {
                            _command.Transaction = Tran;
                        }
                        _command.ExecuteNonQuery();
                    }
                }
                if (Tipo == "P")
                {
                    using (SqlCommand _command = _connection.CreateCommand())
                    {
                        string _sSql = " DELETE FROM pagamento_forma WHERE pagamento_id = @pagamento_id ";

                        _command.CommandType = CommandType.Text;

                        _command.Parameters.Add("@pagamento_id", SqlDbType.Int).Value = Id;

                        _command.CommandText = _sSql;

                        if (Tran != null)
                        {
                            _command.Transaction = Tran;
                        }
                        _command.ExecuteNonQuery();
                    }
                }
                #endregion

                #region Atuaiza Boleto para Aberto - Cheque Proprio
                // With RefazerBoleto and Tipo 'P' or 'R', titles of type CHR linked to this
                // pagamento_id get data_pagamento NULL, an empty observacao and forma_pagamento_id
                // 0. pagamento_id itself is not changed by this statement.
                if (RefazerBoleto)
                {
                    if (Tipo == "P" || Tipo == "R")
                    {
                        using (SqlCommand _command = _connection.CreateCommand())
                        {
                            string _sSql = "";

                            _command.CommandType = CommandType.Text;

                            _sSql = " UPDATE conta_pagar_receber " +
                                    "  SET  " +
                                    "   data_pagamento = null " +
                                    ",   observacao = ''" +
                                    ",   forma_pagamento_id = 0";

                            _sSql += "  WHERE pagamento_id = @pagamento_id";

                            _command.Parameters.Add("@pagamento_id", SqlDbType.Int).Value = Id;
                            // The CHR filter is appended after the parameter is bound; the order
                            // of these two lines does not matter, but each fragment starts with a
                            // space so the SQL words stay apart when concatenated.
                            _sSql += " and tipo = 'CHR' ";

                            _command.CommandText = _sSql;

                            if (Tran != null)
                            {
                                _command.Transaction = Tran;
                            }
                            _command.ExecuteNonQuery();
                        }
                    }
                }
                #endregion

                #region Lanãamentos Compras
                // 'E' deletes an entry invoice's payment lines from nf_entrada_pagamentos. Unlike
                // the two deletions at the end of the method, this one and the 'S' one below are
                // not guarded by Id > 0.
                if (Tipo == "E")
                {
                    using (SqlCommand _command = _connection.CreateCommand())
                    {
                        string _sSql = " DELETE FROM nf_entrada_pagamentos WHERE nf_entrada_id = @nf_entrada_id ";

                        _command.CommandType = CommandType.Text;

                        _command.Parameters.Add("@nf_entrada_id", SqlDbType.Int).Value = Id;

                        _command.CommandText = _sSql;

                        if (Tran != null)
                        {
                            _command.Transaction = Tran;
                        }
                        _command.ExecuteNonQuery();
                    }
                }
                #endregion

                #region Lanãamentos Saida
                // 'S' does the same for outgoing invoices, deleting nf_saida_pagamentos rows keyed
                // by nf_saida_id.
                if (Tipo == "S")
                {
                    using (SqlCommand _command = _connection.CreateCommand())
                    {
                        string _sSql = " DELETE FROM nf_saida_pagamentos WHERE nf_saida_id = @nf_saida_id ";

                        _command.CommandType = CommandType.Text;

                        _command.Parameters.Add("@nf_saida_id", SqlDbType.Int).Value = Id;

                        _command.CommandText = _sSql;

                        if (Tran != null)
                        {
                            _command.Transaction = Tran;
                        }
                        _command.ExecuteNonQuery();
                    }
                }
                #endregion
                #region Atuaiza Boleto para Aberto - Cheque Proprio
                // Entry-invoice counterpart of the reset above: with RefazerBoleto and Tipo 'E',
                // CHR titles tied to nf_entrada_id = Id get the same three columns cleared. There
                // is no 'S' branch here, so CHR titles of an outgoing invoice are not reset by
                // this method.
                if (RefazerBoleto && Tipo == "E")
                {
                    using (SqlCommand _command = _connection.CreateCommand())
                    {
                        string _sSql = "";

                        _command.CommandType = CommandType.Text;

                        _sSql = " UPDATE conta_pagar_receber " +
                                "  SET  " +
                                "   data_pagamento = null " +
                                ",   observacao = ''" +
                                ",   forma_pagamento_id = 0";

                        _sSql += "  WHERE nf_entrada_id = @nf_entrada_id";

                        _command.Parameters.Add("@nf_entrada_id", SqlDbType.Int).Value = Id;
                        _sSql += " and tipo = 'CHR' ";

                        _command.CommandText = _sSql;

                        if (Tran != null)
                        {
                            _command.Transaction = Tran;
                        }
                        _command.ExecuteNonQuery();
                    }
                }
                #endregion
                #region Exclue fatura Emitente Cheque Proprio
                // With RefazerBoleto the titles themselves are deleted, using the key column that
                // matches Tipo; 'P' and 'R' both key on pagamento_id. The WHERE clause and its
                // parameter exist only inside the Tipo branches, so CommandText is assigned only
                // there and the bare DELETE text held in _sSql is never executed without a filter.
                // Any other Tipo leaves CommandText empty, and ADO.NET rejects the command when Id
                // > 0.
                if (RefazerBoleto)
                {
                    using (SqlCommand _command = _connection.CreateCommand())
                    {
                        string _sSql = " DELETE FROM conta_pagar_receber ";

                        _command.CommandType = CommandType.Text;

                        if (Tipo == "E")
                        {
                            _sSql += "  WHERE nf_entrada_id = @nf_entrada_id";
                            _command.Parameters.Add("@nf_entrada_id", SqlDbType.Int).Value = Id;

                            _command.CommandText = _sSql;
                        }
                        if (Tipo == "S")
                        {
                            // Example: Tipo 'S', Id 57 and RefazerBoleto true end here with DELETE
                            // FROM conta_pagar_receber WHERE nf_saida_id = 57, removing every
                            // title of that outgoing invoice.
                            _sSql += "  WHERE nf_saida_id = @nf_saida_id";
                            _command.Parameters.Add("@nf_saida_id", SqlDbType.Int).Value = Id;

                            _command.CommandText = _sSql;
                        }
                        if (Tipo == "P")
                        {
                            _sSql += "  WHERE pagamento_id = @pagamento_id";
                            _command.Parameters.Add("@pagamento_id", SqlDbType.Int).Value = Id;

                            _command.CommandText = _sSql;
                        }

                        if (Tipo == "R")
                        {
                            _sSql += "  WHERE pagamento_id = @pagamento_id";
                            _command.Parameters.Add("@pagamento_id", SqlDbType.Int).Value = Id;

                            _command.CommandText = _sSql;
                        }
                        // Id must be positive for the delete to run; 0 or a negative value turns
                        // this block into a no-op.
                        if (Id > 0)
                        {
                            if (Tran != null)
                            {
                                _command.Transaction = Tran;
                            }
                            _command.ExecuteNonQuery();
                        }
                    }
                }
                #endregion
                #region Excluir Conta Movimentacao
	            // conta_movimentacao rows are removed on every call, whatever RefazerBoleto is,
	            // keyed by the column matching Tipo and again guarded by Id > 0. Example:
	            // ExcluiPagamentos(tran, "P", 12, false) deletes the pagamento_forma rows and the
	            // conta_movimentacao rows of pagamento 12 and leaves all titles untouched.
	            using (SqlCommand _command = _connection.CreateCommand())
	            {
	                string _sSql = " DELETE FROM conta_movimentacao ";

	                _command.CommandType = CommandType.Text;

	                if (Tipo == "E")
	                {
	                    _sSql += "  WHERE nf_entrada_id = @nf_entrada_id";
	                    _command.Parameters.Add("@nf_entrada_id", SqlDbType.Int).Value = Id;

	                    _command.CommandText = _sSql;
	                }
	                if (Tipo == "S")
	                {
	                    _sSql += "  WHERE nf_saida_id = @nf_saida_id";
	                    _command.Parameters.Add("@nf_saida_id", SqlDbType.Int).Value = Id;

	                    _command.CommandText = _sSql;
	                }

	                if (Tipo == "P" || Tipo == "R")
	                {
	                    _sSql += "  WHERE pagamento_id = @pagamento_id";
	                    _command.Parameters.Add("@pagamento_id", SqlDbType.Int).Value = Id;

	                    _command.CommandText = _sSql;
	                }

	                if (Id > 0)
	                {
	                    if (Tran != null)
	                    {
	                        _command.Transaction = Tran;
	                    }
	                    _command.ExecuteNonQuery();
	                }
	            }
                #endregion
	        }
            catch (Exception ex)
            {
		        throw ex;
	        }
        }

        /// <summary>
        /// Reverses a settlement grouped under pagamento_id = Id, with Tipo given as a title type
        /// code rather than the one-letter codes of ExcluiPagamentos: 'CR' clears
        /// recebimento_forma, 'CP' clears pagamento_forma, and for 'CP', 'CR', 'CHR' and 'CHE'
        /// every title with that pagamento_id is then reopened. Any other Tipo makes the method do
        /// nothing. Form rows are deleted before the titles are reset, both on the optional
        /// transaction.
        /// </summary>
        public void EstornarContasPagarReceber(SqlTransaction Tran, String Tipo, int Id)
        {
	        try
	        {

                #region Reset Formas
                if (Tipo == "CR")
                {
                    using (SqlCommand _command = _connection.CreateCommand())
                    {
                        string _sSql = " DELETE FROM recebimento_forma WHERE pagamento_id = @pagamento_id ";

                        _command.CommandType = CommandType.Text;

                        _command.Parameters.Add("@pagamento_id", SqlDbType.Int).Value = Id;

                        _command.CommandText = _sSql;

                        if (Tran != null)
                        {
                            _command.Transaction = Tran;
                        }
                        _command.ExecuteNonQuery();
                    }
                }
                if (Tipo == "CP")
                {
                    using (SqlCommand _command = _connection.CreateCommand())
                    {
                        string _sSql = " DELETE FROM pagamento_forma WHERE pagamento_id = @pagamento_id ";

                        _command.CommandType = CommandType.Text;

                        _command.Parameters.Add("@pagamento_id", SqlDbType.Int).Value = Id;

                        _command.CommandText = _sSql;

                        if (Tran != null)
                        {
                            _command.Transaction = Tran;
                        }
                        _command.ExecuteNonQuery();
                    }
                }
                #endregion

                #region Atuaiza Boleto para Aberto - Cheque Proprio
                // The reset zeroes valor_pago, nulls data_pagamento, empties observacao and sets
                // forma_pagamento_id to 0 but keeps pagamento_id, so the titles can still be found
                // by the same Id afterwards, for example through LocalizarPagamento. No tipo
                // filter is applied, so all titles of the pagamento are reset whatever their own
                // type.
                if (Tipo == "CP" || Tipo == "CR" || Tipo == "CHR" || Tipo == "CHE")
                {
                    using (SqlCommand _command = _connection.CreateCommand())
                    {
                        string _sSql = "";

                        _command.CommandType = CommandType.Text;

                        _sSql = " UPDATE conta_pagar_receber " +
                                "  SET  " +
                                "   valor_pago = 0 "+
                                ",   data_pagamento = null " +
                                ",   observacao = ''" +
                                ",   forma_pagamento_id = 0";

                        _sSql += "  WHERE pagamento_id = @pagamento_id";

                        _command.Parameters.Add("@pagamento_id", SqlDbType.Int).Value = Id;

                        _command.CommandText = _sSql;

                        if (Tran != null)
                        {
                            _command.Transaction = Tran;
                        }
                        _command.ExecuteNonQuery();
                    }
                }
                #endregion
	        }
            catch (Exception ex)
            {
		        throw ex;
	        }
        }

        /// <summary>
        /// Marks one title as used in a payment: data_pagamento and pagamento_id come from the
        /// model and valor_pago is forced to 0, all other columns keep their values. data_pagamento
        /// is bound without a HasValue check, so it must hold a date; a null would leave the
        /// parameter unsupplied and the update would fail.
        /// </summary>
        public void efetuarPagamentoChequeTerceiros(ContaPagarReceber model,SqlTransaction tran)
        {
	        try
	        {
                using (SqlCommand _command = _connection.CreateCommand())
                {
                    _command.CommandType = CommandType.Text;
                    _command.CommandText =
                    " UPDATE conta_pagar_receber " +
                    "  SET  " +
                    "   data_pagamento = @data_pagamento " +
                    ",   valor_pago = 0"+
                    ",   pagamento_id = @pagamento_id " +
                    
                    "   WHERE conta_pagar_receber_id = @conta_pagar_receber_id";

                    _command.Parameters.Add("@data_pagamento", SqlDbType.DateTime).Value = model.data_pagamento;
                    _command.Parameters.Add("@pagamento_id", SqlDbType.Int).Value = model.pagamento_id;

                    _command.Parameters.Add("@conta_pagar_receber_id", SqlDbType.Int).Value = model.conta_pagar_receber_id;

                    if (tran != null)
                    {
                        _command.Transaction = tran;
                    }
                    _command.ExecuteNonQuery();

                }
	        }
            catch (Exception ex)
            {
                throw ex;
	        }
        }
        /// <summary>
        /// Static variant that does not use an instance connection: it obtains a connection from
        /// new ConexaoSql().Open() and disposes it when the using block ends. For the single title
        /// whose key is in the model it sets data_pagamento and observacao and zeroes valor_pago.
        /// </summary>
        public static void baixarTitulos(ContaPagarReceber model, SqlTransaction tran)
        {
            try
            {
                using (SqlConnection _connection = new ConexaoSql().Open())
                {
                    using (SqlCommand _command = _connection.CreateCommand())
                    {
                        _command.CommandType = CommandType.Text;
                        _command.CommandText =
                        " UPDATE conta_pagar_receber " +
                        "  SET  " +
                        "   data_pagamento = @data_pagamento " +
                        ",   valor_pago = 0" +
                        ",   observacao = @observacao " +
                        "  WHERE conta_pagar_receber_id = @conta_pagar_receber_id";

                        _command.Parameters.Add("@data_pagamento", SqlDbType.DateTime).Value = model.data_pagamento;
                        _command.Parameters.Add("@observacao", SqlDbType.NVarChar).Value = model.observacao;
                        _command.Parameters.Add("@conta_pagar_receber_id", SqlDbType.Int).Value = model.conta_pagar_receber_id;

                        if (tran != null)
                        {
                            _command.Transaction = tran;
                        }
                        _command.ExecuteNonQuery();

                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Static reversal on a connection of its own: for one title it nulls data_pagamento and
        /// zeroes valor_pago, valor_juros, valor_desconto, conta_bancaria_id, local_pagamento_id,
        /// pagamento_id and forma_pagamento_id, so unlike EstornarContasPagarReceber the title is
        /// detached from its pagamento. data_hora_baixa and usuario_baixa_id, which
        /// efetuarPagamento writes, are left as they are.
        /// </summary>
        public static void estornoPagamento(int IdContaPagarReceber, SqlTransaction tran)
        {
            try
            {
                using (SqlConnection _connection = new ConexaoSql().Open())
                {
                    using (SqlCommand _command = _connection.CreateCommand())
                    {
                        _command.CommandType = CommandType.Text;
                        _command.CommandText =
                        " UPDATE conta_pagar_receber " +
                        "  SET  " +
                        "   data_pagamento = null " +
                        ",   valor_pago = 0" +
                        ",   valor_juros = 0 " +
                        ",   valor_desconto = 0 " +

                        ",   conta_bancaria_id = 0" +
                        ",   local_pagamento_id = 0 " +
                        ",   pagamento_id = 0 " +
                        ",   forma_pagamento_id = 0" +

                        "   WHERE conta_pagar_receber_id = @conta_pagar_receber_id";



                        _command.Parameters.Add("@conta_pagar_receber_id", SqlDbType.Int).Value = IdContaPagarReceber;

                        if (tran != null)
                        {
                            _command.Transaction = tran;
                        }
                        _command.ExecuteNonQuery();

                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        /// <summary>
        /// Records the settlement of one title: payment date, valor_pago, valor_juros,
        /// valor_desconto, bank account, local_pagamento_id, pagamento_id and forma_pagamento_id,
        /// plus usuario_baixa_id and data_hora_baixa. Every value is copied from the model and
        /// nothing is computed here, so the amounts must already be final. Both dates are bound
        /// without null checks and need values.
        /// </summary>
        public void efetuarPagamento(ContaPagarReceber model, SqlTransaction tran)
        {
            try
            {
                using (SqlCommand _command = _connection.CreateCommand())
                {
                    _command.CommandType = CommandType.Text;
                    _command.CommandText =
                    " UPDATE conta_pagar_receber " +
                    "  SET  " +
                    "   data_pagamento = @data_pagamento " +
                    ",   data_hora_baixa = @data_hora_baixa " +
                    ",   usuario_baixa_id = @usuario_baixa_id" +
                    ",   valor_pago = @valor_pago" +
                    ",   valor_juros = @valor_juros " +
                    ",   valor_desconto = @valor_desconto " +

                    ",   conta_bancaria_id = @conta_bancaria_id" +
                    ",   local_pagamento_id = @local_pagamento_id " +
                    ",   pagamento_id = @pagamento_id " +
                     ",   forma_pagamento_id = @forma_pagamento_id" +

                    "   WHERE conta_pagar_receber_id = @conta_pagar_receber_id";


                    _command.Parameters.Add("@forma_pagamento_id", SqlDbType.Int).Value = model.forma_pagamento_id;
                    _command.Parameters.Add("@local_pagamento_id", SqlDbType.Int).Value = model.local_pagamento_id;
                    _command.Parameters.Add("@conta_bancaria_id", SqlDbType.Int).Value = model.conta_bancaria_id;
                    _command.Parameters.Add("@valor_pago", SqlDbType.Decimal).Value = model.valor_pago;
                    _command.Parameters.Add("@valor_juros", SqlDbType.Decimal).Value = model.valor_juros;
                    _command.Parameters.Add("@valor_desconto", SqlDbType.Decimal).Value = model.valor_desconto;
                    _command.Parameters.Add("@data_pagamento", SqlDbType.DateTime).Value = model.data_pagamento;

                    _command.Parameters.Add("@conta_pagar_receber_id", SqlDbType.Int).Value = model.conta_pagar_receber_id;
                    _command.Parameters.Add("@pagamento_id", SqlDbType.Int).Value = model.pagamento_id;

                    _command.Parameters.Add("@data_hora_baixa", SqlDbType.DateTime).Value = model.data_hora_baixa;
                    _command.Parameters.Add("@usuario_baixa_id", SqlDbType.Int).Value = model.usuario_baixa_id;

                    if (tran != null)
                    {
                        _command.Transaction = tran;
                    }
                    _command.ExecuteNonQuery();

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Writes only terminal_id, usuario_baixa_id and data_hora_baixa of one title; amounts and
        /// payment date are left to efetuarPagamento or efetuarRecebimento. terminal_id is not part
        /// of the shared SELECT, so this class never reads it back.
        /// </summary>
        public void efetuarBaixa(ContaPagarReceber model, SqlTransaction tran)
        {
            try
            {
                using (SqlCommand _command = _connection.CreateCommand())
                {
                    _command.CommandType = CommandType.Text;
                    _command.CommandText =
                    " UPDATE conta_pagar_receber " +
                    "  SET  " +
                    "   terminal_id = @terminal_id " +
                    ",   usuario_baixa_id = @usuario_baixa_id " +
                    ",   data_hora_baixa = @data_hora_baixa " +
                    "   WHERE conta_pagar_receber_id = @conta_pagar_receber_id";

                    _command.Parameters.Add("@terminal_id", SqlDbType.Int).Value = model.terminal_id;
                    _command.Parameters.Add("@usuario_baixa_id", SqlDbType.Int).Value = model.usuario_baixa_id;
                    _command.Parameters.Add("@data_hora_baixa", SqlDbType.DateTime).Value = model.data_hora_baixa;
                    _command.Parameters.Add("@conta_pagar_receber_id", SqlDbType.Int).Value = model.conta_pagar_receber_id;

                    if (tran != null)
                    {
                        _command.Transaction = tran;
                    }
                    _command.ExecuteNonQuery();

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Like efetuarBaixa, but also sets observacao and copies data_hora_baixa into
        /// data_pagamento by reusing the same parameter, so both columns hold the identical
        /// timestamp. EstornarFaturasDevolucao later clears the audit fields again but not
        /// data_pagamento.
        /// </summary>
        public void efetuarBaixaDevolucao(ContaPagarReceber model, SqlTransaction tran)
        {
            try
            {
                using (SqlCommand _command = _connection.CreateCommand())
                {
                    _command.CommandType = CommandType.Text;
                    _command.CommandText =
                    " UPDATE conta_pagar_receber " +
                    "  SET  " +
                    "   terminal_id = @terminal_id " +
                    ",   usuario_baixa_id = @usuario_baixa_id " +
                    ",   observacao = @observacao" +
                    ",   data_hora_baixa = @data_hora_baixa" +
                    ",   data_pagamento = @data_hora_baixa " +
                    "   WHERE conta_pagar_receber_id = @conta_pagar_receber_id";

                    _command.Parameters.Add("@observacao", SqlDbType.NVarChar).Value = model.observacao;
                    _command.Parameters.Add("@terminal_id", SqlDbType.Int).Value = model.terminal_id;
                    _command.Parameters.Add("@usuario_baixa_id", SqlDbType.Int).Value = model.usuario_baixa_id;
                    _command.Parameters.Add("@data_hora_baixa", SqlDbType.DateTime).Value = model.data_hora_baixa;
                    _command.Parameters.Add("@conta_pagar_receber_id", SqlDbType.Int).Value = model.conta_pagar_receber_id;

                    if (tran != null)
                    {
                        _command.Transaction = tran;
                    }
                    _command.ExecuteNonQuery();

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Settlement for the receiving side: the same columns as efetuarPagamento plus valor_atual
        /// and emitente_id, all from the model. Because the shared SELECT joins pessoa on
        /// emitente_id with an INNER JOIN, an emitente_id that has no pessoa row makes the title
        /// vanish from every sSqlPadrao query afterwards.
        /// </summary>
        public void efetuarRecebimento(ContaPagarReceber model, SqlTransaction tran)
        {
            try
            {
                using (SqlCommand _command = _connection.CreateCommand())
                {
                    _command.CommandType = CommandType.Text;
                    _command.CommandText =
                    " UPDATE conta_pagar_receber " +
                    "  SET  " +
                    "   data_pagamento = @data_pagamento " +
                    ",   data_hora_baixa = @data_hora_baixa " +
                    ",   valor_pago = @valor_pago" +
                    ",   valor_juros = @valor_juros " +
                    ",   valor_desconto = @valor_desconto " +
                    ",   valor_atual = @valor_atual " +
                    ",   conta_bancaria_id = @conta_bancaria_id" +
                    ",   local_pagamento_id = @local_pagamento_id " +
                    ",   usuario_baixa_id = @usuario_baixa_id " +
                    ",   pagamento_id = @pagamento_id " +
                    ",   forma_pagamento_id = @forma_pagamento_id" +
                    ",   emitente_id = @emitente_id" +
                    "   WHERE conta_pagar_receber_id = @conta_pagar_receber_id";

                    _command.Parameters.Add("@emitente_id", SqlDbType.Int).Value = model.emitente_id;
                    _command.Parameters.Add("@forma_pagamento_id", SqlDbType.Int).Value = model.forma_pagamento_id;
                    _command.Parameters.Add("@local_pagamento_id", SqlDbType.Int).Value = model.local_pagamento_id;
                    _command.Parameters.Add("@conta_bancaria_id", SqlDbType.Int).Value = model.conta_bancaria_id;
                    _command.Parameters.Add("@valor_pago", SqlDbType.Decimal).Value = model.valor_pago;
                    _command.Parameters.Add("@valor_atual", SqlDbType.Decimal).Value = model.valor_atual;
                    _command.Parameters.Add("@valor_juros", SqlDbType.Decimal).Value = model.valor_juros;
                    _command.Parameters.Add("@valor_desconto", SqlDbType.Decimal).Value = model.valor_desconto;
                    _command.Parameters.Add("@data_pagamento", SqlDbType.DateTime).Value = model.data_pagamento;

                    _command.Parameters.Add("@conta_pagar_receber_id", SqlDbType.Int).Value = model.conta_pagar_receber_id;
                    _command.Parameters.Add("@pagamento_id", SqlDbType.Int).Value = model.pagamento_id;

                    _command.Parameters.Add("@data_hora_baixa", SqlDbType.DateTime).Value = model.data_hora_baixa;
                    _command.Parameters.Add("@usuario_baixa_id", SqlDbType.Int).Value = model.usuario_baixa_id;

                    if (tran != null)
                    {
                        _command.Transaction = tran;
                    }
                    _command.ExecuteNonQuery();

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Sets data_pagamento, forma_pagamento_id, observacao and pagamento_id of one title and
        /// overwrites both nf_entrada_id and nf_saida_id with the model's values, whatever they
        /// held before. A CHR title updated this way has a payment date, so ChequeTerceiro returns
        /// it for the new invoice or pagamento id. valor_pago is not touched.
        /// </summary>
        public void pagaChequeTerceiro(ContaPagarReceber model, SqlTransaction tran)
        {
            try
            {
                using (SqlCommand _command = _connection.CreateCommand())
                {
                    _command.CommandType = CommandType.Text;
                    _command.CommandText =
                    " UPDATE conta_pagar_receber " +
                    "  SET  " +
                    "   data_pagamento = @data_pagamento " +
                    ",   forma_pagamento_id = @forma_pagamento_id " +
                    ",  nf_entrada_id = @nf_entrada_id " +
                    ",  nf_saida_id = @nf_saida_id "+
                    ", pagamento_id = @pagamento_id " +
                    ",  observacao = @observacao" +

                    "   WHERE conta_pagar_receber_id = @conta_pagar_receber_id";

                    _command.Parameters.Add("@data_pagamento", SqlDbType.DateTime).Value = model.data_pagamento;
                    _command.Parameters.Add("@forma_pagamento_id", SqlDbType.Int).Value = model.forma_pagamento_id;
                    _command.Parameters.Add("@observacao", SqlDbType.NVarChar).Value = model.observacao;
                    _command.Parameters.Add("@nf_entrada_id", SqlDbType.Int).Value = model.nf_entrada_id;
                    _command.Parameters.Add("@nf_saida_id", SqlDbType.Int).Value = model.nf_saida_id;
                    _command.Parameters.Add("@pagamento_id", SqlDbType.Int).Value = model.pagamento_id;

                    _command.Parameters.Add("@conta_pagar_receber_id", SqlDbType.Int).Value = model.conta_pagar_receber_id;

                    if (tran != null)
                    {
                        _command.Transaction = tran;
                    }
                    _command.ExecuteNonQuery();

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Settles one title with payment date, valor_pago, bank account, local_pagamento_id,
        /// pagamento_id, forma_pagamento_id and observacao. valor_juros, valor_desconto and the
        /// baixa audit fields are not written, which is where it differs from efetuarPagamento.
        /// </summary>
        public void compensarCheque(ContaPagarReceber model, SqlTransaction tran)
        {
            try
            {
                using (SqlCommand _command = _connection.CreateCommand())
                {
                    _command.CommandType = CommandType.Text;
                    _command.CommandText =
                    " UPDATE conta_pagar_receber " +
                    "  SET  " +
                    "   data_pagamento = @data_pagamento " +
                    ",   valor_pago = @valor_pago" +
                    ",   conta_bancaria_id = @conta_bancaria_id" +
                    ",   local_pagamento_id = @local_pagamento_id " +
                    ",   pagamento_id = @pagamento_id " +
                    ",   forma_pagamento_id = @forma_pagamento_id" +
                    ",   observacao = @observacao" +
                    "   WHERE conta_pagar_receber_id = @conta_pagar_receber_id";


                    _command.Parameters.Add("@forma_pagamento_id", SqlDbType.Int).Value = model.forma_pagamento_id;
                    _command.Parameters.Add("@local_pagamento_id", SqlDbType.Int).Value = model.local_pagamento_id;
                    _command.Parameters.Add("@conta_bancaria_id", SqlDbType.Int).Value = model.conta_bancaria_id;
                    _command.Parameters.Add("@valor_pago", SqlDbType.Decimal).Value = model.valor_pago;
                    _command.Parameters.Add("@data_pagamento", SqlDbType.DateTime).Value = model.data_pagamento;

                    _command.Parameters.Add("@pagamento_id", SqlDbType.Int).Value = model.pagamento_id;

                    _command.Parameters.Add("@observacao", SqlDbType.NVarChar).Value = model.observacao;
                    _command.Parameters.Add("@conta_pagar_receber_id", SqlDbType.Int).Value = model.conta_pagar_receber_id;

                    if (tran != null)
                    {
                        _command.Transaction = tran;
                    }
                    _command.ExecuteNonQuery();

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Instance counterpart of the static estornoPagamento with the same SET list, run on the
        /// DAO's connection so it can share the caller's transaction. Only conta_pagar_receber_id
        /// is read from the model.
        /// </summary>
        public void estornarCheque(ContaPagarReceber model, SqlTransaction tran)
        {
            try
            {
                using (SqlCommand _command = _connection.CreateCommand())
                {
                    _command.CommandType = CommandType.Text;
                    _command.CommandText =
                    " UPDATE conta_pagar_receber " +
                       " SET  " +
                       " data_pagamento = null " +
                       ",   valor_pago = 0" +
                       ",   valor_juros = 0 " +
                       ",   valor_desconto = 0 " +
                       ",   conta_bancaria_id = 0" +
                       ",   local_pagamento_id = 0 " +
                       ",   pagamento_id = 0 " +
                       ",   forma_pagamento_id = 0" +

                    "   WHERE conta_pagar_receber_id = @conta_pagar_receber_id";



                    _command.Parameters.Add("@conta_pagar_receber_id", SqlDbType.Int).Value = model.conta_pagar_receber_id;

                    if (tran != null)
                    {
                        _command.Transaction = tran;
                    }
                    _command.ExecuteNonQuery();

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Edits an installment's due date, document number, observacao, valor_documento and valor.
        /// Payment columns stay as they were, so editing a settled installment keeps its settlement
        /// data.
        /// </summary>
        public void AtualizarFaturas(ContaPagarReceber model, SqlTransaction tran)
        {
	        try
	        {
                using (SqlCommand _command = _connection.CreateCommand())
                {
                    _command.CommandType = CommandType.Text;
                    _command.CommandText =
                    " UPDATE conta_pagar_receber " +
                    "  SET  " +
                    "   data_vencimento = @data_vencimento" +
                    ",   numero_documento = @numero_documento" +
                    ",   observacao = @observacao" +
                    ",   valor_documento = @valor_documento" +
                    ",   valor = @valor" +
                    "   WHERE conta_pagar_receber_id = @conta_pagar_receber_id";

                    // A missing due date is stored as SQL NULL; the other four values are bound
                    // unconditionally and must be non-null.
                    if (model.data_vencimento.HasValue)
                    {
                        _command.Parameters.Add("@data_vencimento", SqlDbType.DateTime).Value = model.data_vencimento;
                    }
                    else
                    {
                        _command.Parameters.Add("@data_vencimento", SqlDbType.DateTime).Value = System.DBNull.Value;
                    }
                    _command.Parameters.Add("@observacao", SqlDbType.NVarChar).Value = model.observacao;
                    _command.Parameters.Add("@numero_documento", SqlDbType.NVarChar).Value = model.numero_documento;
                    _command.Parameters.Add("@valor_documento", SqlDbType.Decimal).Value = model.valor_documento;
                    _command.Parameters.Add("@valor", SqlDbType.Decimal).Value = model.valor;
                    _command.Parameters.Add("@conta_pagar_receber_id", SqlDbType.Int).Value = model.conta_pagar_receber_id;

                    if (tran != null)
                    {
                        _command.Transaction = tran;
                    }
                    _command.ExecuteNonQuery();

                }
	        }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Narrower edit that changes only observacao, valor_documento and valor of one title; due
        /// date, number and payment data remain.
        /// </summary>
        public void AtualizarFaturasDevolucao(ContaPagarReceber model, SqlTransaction tran)
        {
	        try
	        {
                using (SqlCommand _command = _connection.CreateCommand())
                {
                    _command.CommandType = CommandType.Text;
                    _command.CommandText =
                    " UPDATE conta_pagar_receber " +
                    "  SET  " +
                    "   observacao = @observacao" +
                    ",   valor_documento = @valor_documento" +
                    ",   valor = @valor" +
                    "   WHERE conta_pagar_receber_id = @conta_pagar_receber_id";

                    _command.Parameters.Add("@observacao", SqlDbType.NVarChar).Value = model.observacao;
                    _command.Parameters.Add("@valor_documento", SqlDbType.Decimal).Value = model.valor_documento;
                    _command.Parameters.Add("@valor", SqlDbType.Decimal).Value = model.valor;
                    _command.Parameters.Add("@conta_pagar_receber_id", SqlDbType.Int).Value = model.conta_pagar_receber_id;

                    if (tran != null)
                    {
                        _command.Transaction = tran;
                    }
                    _command.ExecuteNonQuery();

                }
	        }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Same edit as AtualizarFaturasDevolucao, plus terminal_id and usuario_baixa_id set to 0
        /// and data_hora_baixa set to NULL, undoing the audit part of efetuarBaixaDevolucao.
        /// data_pagamento, which that method also set, is left unchanged.
        /// </summary>
        public void EstornarFaturasDevolucao(ContaPagarReceber model, SqlTransaction tran)
        {
            try
            {
                using (SqlCommand _command = _connection.CreateCommand())
                {
                    _command.CommandType = CommandType.Text;
                    _command.CommandText =
                    " UPDATE conta_pagar_receber " +
                    "  SET  " +
                    "   observacao = @observacao" +
                    ",   valor_documento = @valor_documento" +
                    ",   valor = @valor" +
                    ",   terminal_id = 0 " +
                    ",   usuario_baixa_id = 0" +
                    ",   data_hora_baixa = null" +
                    "   WHERE conta_pagar_receber_id = @conta_pagar_receber_id";

                    _command.Parameters.Add("@observacao", SqlDbType.NVarChar).Value = model.observacao;
                    _command.Parameters.Add("@valor_documento", SqlDbType.Decimal).Value = model.valor_documento;
                    _command.Parameters.Add("@valor", SqlDbType.Decimal).Value = model.valor;
                    _command.Parameters.Add("@conta_pagar_receber_id", SqlDbType.Int).Value = model.conta_pagar_receber_id;

                    if (tran != null)
                    {
                        _command.Transaction = tran;
                    }
                    _command.ExecuteNonQuery();

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        
        /// <summary>
        /// Overwrites most columns of one title with the model's values. receber_pagar,
        /// pagamento_id, forma_pagamento_id, conta_pagar_receber_filha_id, valor_atual,
        /// conta_emitente, empresa_id, situacao and the baixa and boleto columns are not in the SET
        /// list and keep their stored values. Every listed column is replaced, so any listed field
        /// the caller left at its default overwrites the stored data with that default.
        /// </summary>
        public void AtualizarRegistro(ContaPagarReceber model, ContaPagarReceberRateio Rateio, SqlTransaction tran)
        {
	        try
	        {
	            using (SqlCommand _command = _connection.CreateCommand())
	            {

	                _command.CommandType = CommandType.Text;
	                _command.CommandText =
                    " UPDATE conta_pagar_receber " +
                    "  SET tipo = @tipo" +
                    ",  pessoa_id = @pessoa_id" +
                    ",  plano_conta_id = @plano_conta_id" +
                    ",  centro_receita_id = @centro_receita_id" +
                    ",  valor_atualizado = @valor_atualizado" +
                    ",  departamento_id = @departamento_id" +
                    ",  tipo_documento_id = @tipo_documento_id" +
                    ",  nf_entrada_id = @nf_entrada_id" +
                    ",  nf_saida_id = @nf_saida_id" +
                    ",  data_lancamento = @data_lancamento" +
                    ",   data_emissao = @data_emissao" +
                    ",   data_vencimento = @data_vencimento" +
                    ",   data_pagamento = @data_pagamento" +
                    ",   data_devolucao = @data_devolucao" +
                    ",   numero_documento = @numero_documento" +
                    ",   valor_nota = @valor_nota" +
                    ",   valor_documento = @valor_documento" +
                    ",   valor = @valor" +
                    ",   valor_desconto = @valor_desconto" +
                    ",   valor_juros = @valor_juros" +
                    ",   valor_pago = @valor_pago" +
                    ",   conta_bancaria_id = @conta_bancaria_id" +
                    ",  agencia = @agencia" +
                    ",   banco_id = @banco_id" +
                    ",  emitente_id = @emitente_id" +
                    ",  local_pagamento_id = @local_pagamento_id" +
                    ",  observacao = @observacao" +
                    ",   conciliado = @conciliado" +
                    ",   cheque_devolvido = @cheque_devolvido" +
                    ",   sincronizado = @sincronizado" +
                    ",   alinea = @alinea " +
                    "   WHERE conta_pagar_receber_id = @conta_pagar_receber_id";
                    
                    // Dates go through the same HasValue translation as in InserirRegistro; every
                    // other parameter is bound unconditionally, so string fields must be non-null.
                    _command.Parameters.Add("@sincronizado", SqlDbType.NVarChar).Value = model.sincronizado;
	                _command.Parameters.Add("@tipo", SqlDbType.NVarChar).Value = model.tipo;
	                _command.Parameters.Add("@pessoa_id", SqlDbType.Int).Value = model.pessoa_id;
	                _command.Parameters.Add("@plano_conta_id", SqlDbType.Int).Value = model.plano_conta_id;
	                _command.Parameters.Add("@centro_receita_id", SqlDbType.Int).Value = model.centro_receita_id;
	                _command.Parameters.Add("@valor_atualizado", SqlDbType.Decimal).Value = model.valor_atualizado;
	                _command.Parameters.Add("@departamento_id", SqlDbType.Int).Value = model.departamento_id;
	                _command.Parameters.Add("@tipo_documento_id", SqlDbType.Int).Value = model.tipo_documento_id;
	                _command.Parameters.Add("@nf_entrada_id", SqlDbType.Int).Value = model.nf_entrada_id;
	                _command.Parameters.Add("@nf_saida_id", SqlDbType.Int).Value = model.nf_saida_id;
	                if (model.data_lancamento.HasValue)
	                {
	                    _command.Parameters.Add("@data_lancamento", SqlDbType.DateTime).Value = model.data_lancamento;
	                }
	                else
	                {
	                    _command.Parameters.Add("@data_lancamento", SqlDbType.DateTime).Value = System.DBNull.Value;
	                }
	                if (model.data_emissao.HasValue)
	                {
	                    _command.Parameters.Add("@data_emissao", SqlDbType.DateTime).Value = model.data_emissao;
	                }
	                else
	                {
	                    _command.Parameters.Add("@data_emissao", SqlDbType.DateTime).Value = System.DBNull.Value;
	                }
	                if (model.data_vencimento.HasValue)
	                {
	                    _command.Parameters.Add("@data_vencimento", SqlDbType.DateTime).Value = model.data_vencimento;
	                }
	                else
	                {
	                    _command.Parameters.Add("@data_vencimento", SqlDbType.DateTime).Value = System.DBNull.Value;
	                }
	                if (model.data_pagamento.HasValue)
	                {
	                    _command.Parameters.Add("@data_pagamento", SqlDbType.DateTime).Value = model.data_pagamento;
	                }
	                else
	                {
	                    _command.Parameters.Add("@data_pagamento", SqlDbType.DateTime).Value = System.DBNull.Value;
	                }
	                if (model.data_devolucao.HasValue)
	                {
	                    _command.Parameters.Add("@data_devolucao", SqlDbType.DateTime).Value = model.data_devolucao;
	                }
	                else
	                {
	                    _command.Parameters.Add("@data_devolucao", SqlDbType.DateTime).Value = System.DBNull.Value;
	                }
	                _command.Parameters.Add("@numero_documento", SqlDbType.NVarChar).Value = model.numero_documento;
	                _command.Parameters.Add("@valor_nota", SqlDbType.Decimal).Value = model.valor_nota;
	                _command.Parameters.Add("@valor_documento", SqlDbType.Decimal).Value = model.valor_documento;
	                _command.Parameters.Add("@valor", SqlDbType.Decimal).Value = model.valor;
	                _command.Parameters.Add("@valor_desconto", SqlDbType.Decimal).Value = model.valor_desconto;
	                _command.Parameters.Add("@valor_juros", SqlDbType.Decimal).Value = model.valor_juros;
	                _command.Parameters.Add("@valor_pago", SqlDbType.Decimal).Value = model.valor_pago;
	                _command.Parameters.Add("@conta_bancaria_id", SqlDbType.Int).Value = model.conta_bancaria_id;
	                _command.Parameters.Add("@agencia", SqlDbType.NVarChar).Value = model.agencia;
	                _command.Parameters.Add("@banco_id", SqlDbType.Int).Value = model.banco_id;
	                _command.Parameters.Add("@emitente_id", SqlDbType.Int).Value = model.emitente_id;
	                _command.Parameters.Add("@local_pagamento_id", SqlDbType.Int).Value = model.local_pagamento_id;
	                _command.Parameters.Add("@observacao", SqlDbType.NVarChar).Value = model.observacao;
	                _command.Parameters.Add("@conciliado", SqlDbType.NVarChar).Value = model.conciliado;
	                _command.Parameters.Add("@cheque_devolvido", SqlDbType.NVarChar).Value = model.cheque_devolvido;
	                _command.Parameters.Add("@alinea", SqlDbType.NVarChar).Value = model.alinea;

	                _command.Parameters.Add("@conta_pagar_receber_id", SqlDbType.Int).Value = model.conta_pagar_receber_id;


	                if (tran != null)
	                {
	                    _command.Transaction = tran;
	                }
	                _command.ExecuteNonQuery();
	            }

                // With a Rateio, only centro_custo_id is changed, on every split row carrying this
                // conta_pagar_receber_id. Percentual is not written, and when no split row exists
                // nothing is inserted: the UPDATE just affects zero rows.
                if (Rateio != null)
                {
                    using (SqlCommand _command = _connection.CreateCommand())
                    {
                        _command.CommandType = CommandType.Text;
                        _command.CommandText = " UPDATE conta_pagar_receber_rateio" +
                            "  SET centro_custo_id = @centro_custo_id "+
                            "   WHERE conta_pagar_receber_id = @conta_pagar_receber_id";

                        _command.Parameters.Add("@conta_pagar_receber_id", System.Data.SqlDbType.Int).Value = model.conta_pagar_receber_id;
                        _command.Parameters.Add("@centro_custo_id", System.Data.SqlDbType.Int).Value = Rateio.IdCentroCusto;

                        if (tran != null)
                        {
                            _command.Transaction = tran;
                        }
                        _command.ExecuteNonQuery();
                    }
                }

	        }
            catch (Exception ex)
            {
                // Logged and rethrown as in InserirRegistro; the main update and the split update
                // form one unit only when tran was passed.
                MsgErroException.GeraMsgException("Metodo : ContaPagarReceberDAO.AtualizarRegistro" + "\n" + " Erro :" + ex.Message);
                throw ex;
	        }
        }

        /// <summary>
        /// Edits valor_atualizado, due date, valor_documento, tipo_documento_id, observacao,
        /// plano_conta_id, boleto_impresso, boleto_enviado, centro_receita_id, numero_documento and
        /// valor of one title. Unlike AtualizarRegistro it leaves the parties, invoice links and
        /// payment columns alone and has no split handling. The two boleto flags are bound without
        /// null checks, so the model must carry them.
        /// </summary>
        public void EditarRegistro(ContaPagarReceber model, SqlTransaction tran)
        {
	        try
	        {
	            using (SqlCommand _command = _connection.CreateCommand())
	            {
	                _command.CommandType = CommandType.Text;
	                _command.CommandText =
                    " UPDATE conta_pagar_receber " +
                    "  SET valor_atualizado = @valor_atualizado" +
                    ",  data_vencimento = @data_vencimento" +
                    ",   valor_documento = @valor_documento" +
                    ",   tipo_documento_id = @tipo_documento_id " +
                    ",  observacao = @observacao " +
                    ",  plano_conta_id = @plano_conta_id " +
                    ",  boleto_impresso = @boleto_impresso " +
                    ",  centro_receita_id = @centro_receita_id " +
                    ",  numero_documento = @numero_documento " +
                    ",  boleto_enviado = @boleto_enviado " +
                    ",  valor = @valor " +
                    "   WHERE conta_pagar_receber_id = @conta_pagar_receber_id";


	                _command.Parameters.Add("@centro_receita_id", SqlDbType.Int).Value = model.centro_receita_id;
	                _command.Parameters.Add("@numero_documento", SqlDbType.NVarChar).Value = model.numero_documento;
	                _command.Parameters.Add("@tipo_documento_id", SqlDbType.Int).Value = model.tipo_documento_id;
	                _command.Parameters.Add("@plano_conta_id", SqlDbType.Int).Value = model.plano_conta_id;
	                _command.Parameters.Add("@observacao", SqlDbType.NVarChar).Value = model.observacao;
	                _command.Parameters.Add("@boleto_enviado", SqlDbType.NVarChar).Value = model.boleto_enviado;
	                _command.Parameters.Add("@boleto_impresso", SqlDbType.NVarChar).Value = model.boleto_impresso;
	                _command.Parameters.Add("@valor_atualizado", SqlDbType.Decimal).Value = model.valor_atualizado;
	                if (model.data_vencimento.HasValue)
	                {
	                    _command.Parameters.Add("@data_vencimento", SqlDbType.DateTime).Value = model.data_vencimento;
	                }
	                else
	                {
	                    _command.Parameters.Add("@data_vencimento", SqlDbType.DateTime).Value = System.DBNull.Value;
	                }
	                _command.Parameters.Add("@valor_documento", SqlDbType.Decimal).Value = model.valor_documento;
	                _command.Parameters.Add("@valor", SqlDbType.Decimal).Value = model.valor;
	                _command.Parameters.Add("@conta_pagar_receber_id", SqlDbType.Int).Value = model.conta_pagar_receber_id;

	                if (tran != null)
	                {
	                    _command.Transaction = tran;
	                }
	                _command.ExecuteNonQuery();
	            }
	        }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : ContaPagarReceberDAO.AtualizarRegistro" + "\n" + " Erro :" + ex.Message);
                throw ex;
	        }
        }

        /// <summary>
        /// Deletes every title of one outgoing invoice and returns true when at least one row was
        /// removed. IdNfSaida of 0 or less returns false without sending anything. Example: an
        /// invoice with three installments gives ExecuteNonQuery 3 and true; a repeated call finds
        /// nothing and returns false.
        /// </summary>
        public bool EstornaLancamento(int IdNfSaida,SqlTransaction Tran)
        {
        	bool _ret = false;
	        try
	        {
	            using (SqlCommand _command = _connection.CreateCommand())
	            {
	                _command.CommandType = CommandType.Text;
	                _command.CommandText = "DELETE FROM conta_pagar_receber " +
		                                  " WHERE nf_saida_id=@nf_saida_id";
	                _command.Parameters.Add("@nf_saida_id", SqlDbType.Int).Value = IdNfSaida;
	                if (IdNfSaida > 0)
	                {
	                    if (Tran != null)
	                    {
	                        _command.Transaction = Tran;
	                    }
	                    if (_command.ExecuteNonQuery() > 0)
	                    {
	                        _ret = true;
	                    }
	                }
	            }
	        }
            catch (Exception ex)
            {
		        throw ex;
	        }
	        return _ret;
        }

        /// <summary>
        /// Sets situacao to the given code on every title of one outgoing invoice, with the same Id
        /// &gt; 0 guard and true-if-any-row result as EstornaLancamento. The code is passed through
        /// unchecked, so which values are meaningful is up to the caller.
        /// </summary>
        public bool CancelarAtivarConta(int IdNfSaida, string Situacao, SqlTransaction Tran)
        {
            bool _ret = false;
            try
            {
                using (SqlCommand _command = _connection.CreateCommand())
                {
                    _command.CommandType = CommandType.Text;
                    _command.CommandText = "UPDATE conta_pagar_receber " +
                                            " SET situacao = @situacao" +
                                            " WHERE nf_saida_id=@nf_saida_id";
                    _command.Parameters.Add("@nf_saida_id", SqlDbType.Int).Value = IdNfSaida;
                    _command.Parameters.Add("@situacao", SqlDbType.NVarChar).Value = Situacao;
                    if (IdNfSaida > 0)
                    {
                        if (Tran != null)
                        {
                            _command.Transaction = Tran;
                        }
                        if (_command.ExecuteNonQuery() > 0)
                        {
                            _ret = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return _ret;
        }

        /// <summary>
        /// Deletes one title by key and returns false when the key is not positive or no row
        /// matched. Split rows in conta_pagar_receber_rateio are not deleted by this method.
        /// </summary>
        public bool ExcluirRegistro(ContaPagarReceber model, SqlTransaction tran)
        {
	        bool _ret = false;
	        try
	        {
	            using (SqlCommand _command = _connection.CreateCommand())
	            {
	                _command.CommandType = CommandType.Text;
	                _command.CommandText = "DELETE FROM conta_pagar_receber " +
		                                  "WHERE conta_pagar_receber_id=@Id";
	                _command.Parameters.Add("@Id", SqlDbType.Int).Value = model.conta_pagar_receber_id;
	                if (model.conta_pagar_receber_id > 0)
	                {
	                    if (tran != null)
	                    {
	                        _command.Transaction = tran;
	                    }
	                    if (_command.ExecuteNonQuery() > 0)
	                    {
	                        _ret = true;
	                    }
	                }
	            }
	        }
            catch (Exception ex)
            {
		        throw ex;
	        }
	        return _ret;
        }

        /// <summary>
        /// Deletes every title whose conta_pagar_receber_filha_id equals the model's, so all titles
        /// sharing that reference go at once, including the model's own row if it carries the same
        /// value. A filha id of 0, the value Faturas selects on, returns false without running, so
        /// titles with filha id 0 are never removed here.
        /// </summary>
        public bool ExcluirFilha(ContaPagarReceber model, SqlTransaction tran)
        {
	        bool _ret = false;
	        try
	        {
	            using (SqlCommand _command = _connection.CreateCommand())
	            {
	                _command.CommandType = CommandType.Text;
	                _command.CommandText = "DELETE FROM conta_pagar_receber " +
		                                  "WHERE conta_pagar_receber_filha_id=@Id";
	                _command.Parameters.Add("@Id", SqlDbType.Int).Value = model.conta_pagar_receber_filha_id;
	                if (model.conta_pagar_receber_filha_id > 0)
	                {
	                    if (tran != null)
	                    {
	                        _command.Transaction = tran;
	                    }
	                    if (_command.ExecuteNonQuery() > 0)
	                    {
	                        _ret = true;
	                    }
	                }
	            }
	        }
            catch (Exception ex)
            {
		        throw ex;
	        }
	        return _ret;
        }

        #endregion

        #region "SELECT"
        /// <summary>
        /// Returns the first title found with this pagamento_id, or null when there is none.
        /// Without ORDER BY, which of several matching titles comes first is up to SQL Server.
        /// Columns 0 to 41 are mapped; empresa_id, the baixa fields and the boleto flags stay at
        /// the model's defaults.
        /// </summary>
        public ContaPagarReceber LocalizarPagamento(int IdPagamento)
        {
            ContaPagarReceber _ret = null;
            try
            {
                using (SqlCommand _command = _connection.CreateCommand())
                {
                    _command.CommandType = CommandType.Text;
                    _command.CommandText = sSqlPadrao + " WHERE CP.pagamento_id =@Id";
                    _command.Parameters.Add("@Id", SqlDbType.Int).Value = IdPagamento;

                    using (SqlDataReader reader = _command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            _ret = new ContaPagarReceber();
                            reader.Read();
                            // The key is read by name and parsed from its string form, so it does
                            // not depend on position; every other column is read by ordinal.
                            // Columns read with GetString, GetInt32 or GetDecimal and no IsDBNull
                            // check must be non-null in the row, or the reader throws.
                            _ret.conta_pagar_receber_id = int.Parse(reader["conta_pagar_receber_id"].ToString()); ;
                            _ret.tipo = reader.GetString(1);
                            _ret.pessoa_id = reader.GetInt32(2);
                            _ret.plano_conta_id = reader.GetInt32(3);
                            _ret.centro_receita_id = reader.GetInt32(4);
                            _ret.departamento_id = reader.GetInt32(5);
                            _ret.tipo_documento_id = reader.GetInt32(6);
                            _ret.nf_entrada_id = reader.GetInt32(7);
                            _ret.nf_saida_id = reader.GetInt32(8);
                            _ret.numero_documento = reader.GetString(9);
                            _ret.data_lancamento = reader.IsDBNull(10) ? (DateTime?)null : reader.GetDateTime(10);
                            _ret.data_emissao = reader.IsDBNull(11) ? (DateTime?)null : reader.GetDateTime(11);
                            _ret.data_vencimento = reader.IsDBNull(12) ? (DateTime?)null : reader.GetDateTime(12);
                            _ret.valor_nota = reader.GetDecimal(13);
                            _ret.valor_documento = reader.GetDecimal(14);
                            _ret.valor = reader.GetDecimal(15);
                            _ret.valor_atualizado = reader.GetDecimal(16);
                            _ret.valor_desconto = reader.GetDecimal(17);
                            _ret.valor_juros = reader.GetDecimal(18);
                            _ret.valor_pago = reader.GetDecimal(19);
                            _ret.data_pagamento = reader.IsDBNull(20) ? (DateTime?)null : reader.GetDateTime(20);
                            _ret.data_devolucao = reader.IsDBNull(21) ? (DateTime?)null : reader.GetDateTime(21);
                            _ret.conta_bancaria_id = reader.GetInt32(22);
                            _ret.agencia = reader.GetString(23);
                            _ret.banco_id = reader.GetInt32(24);
                            _ret.emitente_id = reader.GetInt32(25);
                            _ret.local_pagamento_id = reader.GetInt32(26);
                            _ret.observacao = (!reader.IsDBNull(27) ? reader.GetString(27) : "");
                            _ret.conciliado = reader.GetString(28);
                            _ret.cheque_devolvido = reader.GetString(29);
                            _ret.alinea = reader.GetString(30);
                            _ret.situacao = reader.GetString(31);
                            _ret.receber_pagar = reader.GetString(32);
                            _ret.pagamento_id = reader.GetInt32(33);
                            _ret.forma_pagamento_id = reader.GetInt32(34);


                            _ret.NomePessoa = reader.GetString(35);
                            _ret.conta_pagar_receber_filha_id = reader.GetInt32(36);
                            _ret.valor_atual = reader.GetDecimal(37);
                            _ret.conta_emitente = reader.GetString(38);
                            // Ordinal 39 is the emitente's nome_pessoa from alias E. This and the
                            // next two columns fall back to "", "0" and "N" on NULL instead of
                            // throwing.
                            _ret.Emitente =(!reader.IsDBNull(39) ? reader.GetString(39) : "");
                            
                            _ret.codigo_migracao = (!reader.IsDBNull(40) ? reader.GetString(40) : "0");
                            _ret.sincronizado = (!reader.IsDBNull(41) ? reader.GetString(41) : "N");

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return _ret;
        }

        /// <summary>
        /// Returns false as soon as one title of the entry invoice has a data_pagamento, and true
        /// otherwise, including when the invoice has no titles at all. Example: installments with
        /// data_pagamento NULL, NULL and a date produce a row, so the result is false; three NULLs
        /// produce no row and the result is true. TOP 1 is enough because only existence is tested.
        /// </summary>
        public Boolean VerificaBoletoFechado(int IdNfEntrada)
        {
            String _sSql =
                " SELECT TOP 1 nf_entrada_id " +
                " FROM conta_pagar_receber(NOLOCK) " +
                " WHERE nf_entrada_id = @nf_entrada_id " +
                " AND data_pagamento IS NOT NULL ";

            try
            {
                using (SqlCommand _command = _connection.CreateCommand())
                {
                    _command.CommandType = CommandType.Text;

                    _command.CommandText = _sSql;
                    _command.Parameters.Add("@nf_entrada_id", SqlDbType.Int).Value = IdNfEntrada;


                    using (SqlDataReader reader = _command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            // Returning from inside the using blocks still disposes the reader and
                            // the command before the value reaches the caller.
                            return false;
                        }

                    }//fim do reader
                } //fim do command

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return true;
        }

        /// <summary>
        /// Same existence test keyed by nf_saida_id, with the same meaning for true and false.
        /// </summary>
        public Boolean VerificaBoletoFechadoSaida(int IdNfSaida)
        {
            String _sSql =
                " SELECT TOP 1 nf_saida_id " +
                " FROM conta_pagar_receber(NOLOCK) " +
                " WHERE nf_saida_id = @nf_saida_id " +
                " AND data_pagamento IS NOT NULL ";

            try
            {
                using (SqlCommand _command = _connection.CreateCommand())
                {
                    _command.CommandType = CommandType.Text;

                    _command.CommandText = _sSql;
                    _command.Parameters.Add("@nf_saida_id", SqlDbType.Int).Value = IdNfSaida;


                    using (SqlDataReader reader = _command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            return false;
                        }

                    }//fim do reader
                } //fim do command

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return true;
        }

        /// <summary>
        /// Loads one title by primary key, optionally inside the caller's transaction, and returns
        /// null when the key does not exist. It maps the same ordinals as LocalizarPagamento with a
        /// NULL check on the person name, plus 43 to 46.
        /// </summary>
        public ContaPagarReceber LocalizarRegistro(int IdContaPagarReceber,SqlTransaction tran)
        {
            ContaPagarReceber _ret = null;
            try
            {
                using (SqlCommand _command = _connection.CreateCommand())
                {
                    _command.CommandType = CommandType.Text;
                    _command.CommandText = sSqlPadrao + " WHERE conta_pagar_receber_id=@Id";
                    _command.Parameters.Add("@Id", SqlDbType.Int).Value = IdContaPagarReceber;

                    if (tran != null)
                    {
                        _command.Transaction = tran;
                    }

                    using (SqlDataReader reader = _command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            _ret = new ContaPagarReceber();
                            reader.Read();
                            _ret.conta_pagar_receber_id = int.Parse(reader["conta_pagar_receber_id"].ToString());
                            _ret.tipo = reader.GetString(1);
                            _ret.pessoa_id = reader.GetInt32(2);
                            _ret.plano_conta_id = reader.GetInt32(3);
                            _ret.centro_receita_id = reader.GetInt32(4);
                            _ret.departamento_id = reader.GetInt32(5);
                            _ret.tipo_documento_id = reader.GetInt32(6);
                            _ret.nf_entrada_id = reader.GetInt32(7);
                            _ret.nf_saida_id = reader.GetInt32(8);
                            _ret.numero_documento = reader.GetString(9);
                            _ret.data_lancamento = reader.IsDBNull(10) ? (DateTime?)null : reader.GetDateTime(10);
                            _ret.data_emissao = reader.IsDBNull(11) ? (DateTime?)null : reader.GetDateTime(11);
                            _ret.data_vencimento = reader.IsDBNull(12) ? (DateTime?)null : reader.GetDateTime(12);
                            _ret.valor_nota = reader.GetDecimal(13);
                            _ret.valor_documento = reader.GetDecimal(14);
                            _ret.valor = reader.GetDecimal(15);
                            _ret.valor_atualizado = reader.GetDecimal(16);
                            _ret.valor_desconto = reader.GetDecimal(17);
                            _ret.valor_juros = reader.GetDecimal(18);
                            _ret.valor_pago = reader.GetDecimal(19);
                            _ret.data_pagamento = reader.IsDBNull(20) ? (DateTime?)null : reader.GetDateTime(20);
                            _ret.data_devolucao = reader.IsDBNull(21) ? (DateTime?)null : reader.GetDateTime(21);
                            _ret.conta_bancaria_id = reader.GetInt32(22);
                            _ret.agencia = reader.GetString(23);
                            _ret.banco_id = reader.GetInt32(24);
                            _ret.emitente_id = reader.GetInt32(25);
                            _ret.local_pagamento_id = reader.GetInt32(26);
                            _ret.observacao = (!reader.IsDBNull(27) ? reader.GetString(27) : "");
                            _ret.conciliado = reader.GetString(28);
                            _ret.cheque_devolvido = reader.GetString(29);
                            _ret.alinea = reader.GetString(30);
                            _ret.situacao = reader.GetString(31);
                            _ret.receber_pagar = reader.GetString(32);
                            _ret.pagamento_id = reader.GetInt32(33);
                            _ret.forma_pagamento_id = reader.GetInt32(34);

                            _ret.NomePessoa = (!reader.IsDBNull(35) ? reader.GetString(35) : "");
                            _ret.conta_pagar_receber_filha_id = reader.GetInt32(36);
                            _ret.valor_atual = reader.GetDecimal(37);
                            _ret.conta_emitente = reader.GetString(38);
                            _ret.Emitente = (!reader.IsDBNull(39) ? reader.GetString(39) : "");
                            _ret.codigo_migracao = (!reader.IsDBNull(40) ? reader.GetString(40) : "0");
                            _ret.sincronizado = (!reader.IsDBNull(41) ? reader.GetString(41) : "N");

                            // Ordinal 42, empresa_id, is passed over, so the returned model keeps
                            // its default there. usuario_baixa_id at 44 is read without a NULL
                            // check and must hold a value.
                            _ret.data_hora_baixa = reader.IsDBNull(43) ? (DateTime?)null : reader.GetDateTime(43);
                            _ret.usuario_baixa_id = reader.GetInt32(44);
                            _ret.boleto_impresso = (!reader.IsDBNull(45) ? reader.GetString(45) : "N");
                            _ret.boleto_enviado = (!reader.IsDBNull(46) ? reader.GetString(46) : "N");

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return _ret;
        }

        /// <summary>
        /// Iterator over the titles of one invoice: 'E' filters by nf_entrada_id and 'S' by
        /// nf_saida_id. Only numero_documento, data_vencimento, valor_nota and valor_documento are
        /// filled. Because of yield return nothing runs until the caller enumerates, and the reader
        /// stays open on the shared connection until enumeration ends, so no other command can run
        /// on that connection meanwhile unless it allows multiple active result sets. Any other
        /// Tipo leaves CommandText empty and ExecuteReader throws at the first MoveNext.
        /// </summary>
        public IEnumerable<ContaPagarReceber> FaturaNfe(Int32 IdNotaFiscal,string Tipo)
        {
            using (SqlCommand command2 = _connection.CreateCommand())
            {
                command2.CommandType = CommandType.Text;
                if (Tipo == "E")
                {
                    command2.CommandText = sSqlPadrao + " WHERE nf_entrada_id=@Id ";
                }
                else if (Tipo == "S")
                {
                    // Only the 'S' branch sorts by due date; entry-invoice titles come back in
                    // whatever order SQL Server returns them.
                    command2.CommandText = sSqlPadrao + " WHERE nf_saida_id=@Id ORDER BY CP.data_vencimento ";
                }
                
                command2.Parameters.Add("@Id", SqlDbType.Int).Value = IdNotaFiscal;
                using (SqlDataReader reader = command2.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        ContaPagarReceber model0 = new ContaPagarReceber();

                        model0.numero_documento = reader.GetString(9);
                        model0.data_vencimento = reader.IsDBNull(12) ? (DateTime?)null : reader.GetDateTime(12);
                        model0.valor_nota = reader.GetDecimal(13);
                        model0.valor_documento = reader.GetDecimal(14);

                        yield return model0;	
                    }
                }
            }
        }

        /// <summary>
        /// Yields the CHR titles that already have a data_pagamento, for an entry invoice ('E'), an
        /// outgoing invoice ('S') or a pagamento ('P'); in the 'P' case IdNotaFiscal holds the
        /// pagamento id. Any other Tipo leaves CommandText empty and enumeration throws.
        /// </summary>
        public IEnumerable<ChequeTerceiro> ChequeTerceiro(Int32 IdNotaFiscal, string Tipo)
        {
            
            using (SqlCommand command2 = _connection.CreateCommand())
            {
                command2.CommandType = CommandType.Text;
                if (Tipo == "E")
                {
                    command2.CommandText = sSqlPadrao + " WHERE nf_entrada_id=@Id and tipo = 'CHR' and data_pagamento is not null ";
                }
                else if (Tipo == "S")
                {
                    command2.CommandText = sSqlPadrao + " WHERE nf_saida_id=@Id and tipo = 'CHR' and data_pagamento is not null ";
                }
                else if (Tipo == "P")
                {
                    command2.CommandText = sSqlPadrao + " WHERE CP.pagamento_id=@Id and CP.tipo = 'CHR' and CP.data_pagamento is not null ";
                }
                command2.Parameters.Add("@Id", SqlDbType.Int).Value = IdNotaFiscal;

                using (SqlDataReader reader = command2.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Each row becomes a ChequeTerceiro with the key (by name), number,
                        // emitente name at 39, due date and valor. Numero, Emitente and Vencimento
                        // are read without NULL checks, so a CHR title missing any of them makes
                        // enumeration throw.
                        yield return new ChequeTerceiro { IdCheque = int.Parse(reader["conta_pagar_receber_id"].ToString()), Numero = reader.GetString(9), Emitente = reader.GetString(39), Vencimento = reader.GetDateTime(12), Valor = reader.GetDecimal(15) };
                    }
                }
            }
        }


        /// <summary>
        /// Yields unpaid cheque titles (data_pagamento NULL) through its own SELECT; Tipo picks key
        /// column and type: 'E' is CHE by nf_entrada_id, 'S' CHR by nf_saida_id, 'P' CHE by
        /// pagamento_id, 'R' CHR by pagamento_id and 'E_S' CHE by nf_saida_id. The INNER JOINs to
        /// conta_bancaria and departamento drop titles whose account or department id has no
        /// matching row, for example a conta_bancaria_id of 0 when no account has id 0.
        /// </summary>
        public IEnumerable<ChequeProprio> ChequeProprio(Int32 Id, string Tipo)
        {
            String _sSqlPadrao =
            " SELECT CR.numero_documento "+ 
            " , CR.data_vencimento "+
            " , CR.valor "+
            " , CB.conta_bancaria_id "+
            " , D.departamento_id "+ 
             " FROM conta_pagar_receber CR " +
            " INNER JOIN conta_bancaria CB ON (CB.conta_bancaria_id = CR.conta_bancaria_id)" +
            " INNER JOIN departamento D ON (D.departamento_id = CR.departamento_id)";
            using (SqlCommand command2 = _connection.CreateCommand())
            {
                command2.CommandType = CommandType.Text;
                if (Tipo == "E")
                {
                    command2.CommandText = _sSqlPadrao + " WHERE CR.nf_entrada_id=@Id and CR.tipo = 'CHE' and CR.data_pagamento is null ";
                }
                else if (Tipo == "S")
                {
                    command2.CommandText = _sSqlPadrao + " WHERE CR.nf_saida_id=@Id and CR.tipo = 'CHR' and CR.data_pagamento is null ";
                }

                else if (Tipo == "P")
                {
                    command2.CommandText = _sSqlPadrao + " WHERE CR.pagamento_id=@Id and CR.tipo = 'CHE' and CR.data_pagamento is null ";
                }

                else if (Tipo == "R")
                {
                    command2.CommandText = _sSqlPadrao + " WHERE CR.pagamento_id=@Id and CR.tipo = 'CHR' and CR.data_pagamento is null ";
                }

                else if (Tipo == "E_S")
                {
                    command2.CommandText = _sSqlPadrao + " WHERE CR.nf_saida_id=@Id and CR.tipo = 'CHE' and CR.data_pagamento is null ";
                }

                command2.Parameters.Add("@Id", SqlDbType.Int).Value = Id;

                using (SqlDataReader reader = command2.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Ordinals follow this method's SELECT, not sSqlPadrao: 0 number, 1 due
                        // date, 2 valor, 3 account id, 4 department id. The due date and number
                        // are read without NULL checks.
                        yield return new ChequeProprio { Numero = reader.GetString(0), Vencimento = reader.GetDateTime(1), Valor = reader.GetDecimal(2), Departamento = reader.GetInt32(4), ContaBancaria = reader.GetInt32(3) };
                    }
                }
            }
        }

        /// <summary>
        /// Yields installments as ContaPagarReceberFaturas: 'E' returns CP titles of an entry
        /// invoice, 'S' CR titles of an outgoing invoice and 'E_S' CP titles of an outgoing
        /// invoice, the last two only where conta_pagar_receber_filha_id is 0. Fields come from
        /// ordinals 1 to 15 and 22 of sSqlPadrao; the title key itself is not copied.
        /// </summary>
        public IEnumerable<ContaPagarReceberFaturas> Faturas(Int32 IdNotaFiscal, string Tipo)
        {
            using (SqlCommand command2 = _connection.CreateCommand())
            {
                command2.CommandType = CommandType.Text;
                if (Tipo == "E")
                {
                    command2.CommandText = sSqlPadrao + " WHERE nf_entrada_id=@Id and tipo = 'CP'";
                }
                else if (Tipo == "S")
                {
                    command2.CommandText = sSqlPadrao + " WHERE nf_saida_id=@Id and tipo = 'CR' and conta_pagar_receber_filha_id =  0";
                }
                else if (Tipo == "E_S")
                {
                    command2.CommandText = sSqlPadrao + " WHERE nf_saida_id=@Id and tipo = 'CP' and conta_pagar_receber_filha_id =  0";
                }

                command2.Parameters.Add("@Id", SqlDbType.Int).Value = IdNotaFiscal;
                using (SqlDataReader reader = command2.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        ContaPagarReceberFaturas model0 = new ContaPagarReceberFaturas();
                        model0.Tipo = reader.GetString(1);
                        model0.IdPessoa = reader.GetInt32(2);
                        model0.IdplanoConta = reader.GetInt32(3);
                        model0.IdCentroReceita = reader.GetInt32(4);
                        model0.IdDepartamento = reader.GetInt32(5);
                        model0.IdTipoDocumento = reader.GetInt32(6);
                        model0.IdNfEntrada = reader.GetInt32(7);
                        model0.IdNfSaida = reader.GetInt32(8);
                        model0.NumeroDocumento = reader.GetString(9);
                        model0.DataLancamento = reader.IsDBNull(10) ? (DateTime?)null : reader.GetDateTime(10);
                        model0.DataEmissao = reader.IsDBNull(11) ? (DateTime?)null : reader.GetDateTime(11);
                        model0.DataVencimento = reader.IsDBNull(12) ? (DateTime?)null : reader.GetDateTime(12);
                        model0.ValorNota = reader.GetDecimal(13);
                        model0.ValorDocumento = reader.GetDecimal(14);
                        model0.Valor = reader.GetDecimal(15);
                        model0.IdContaBancaria = reader.GetInt32(22);
                        yield return model0;
                    }
                }
            }
        }

        /// <summary>
        /// Counts the titles of an invoice and sums their valor, returning the count in Parcelas
        /// and the sum in valor_nota. An aggregate without GROUP BY always yields one row, so an
        /// object comes back even for an invoice with no titles, then holding 0 and 0 because SUM
        /// over no rows is NULL. Example: installments of 100.00, 150.00 and 250.00 give Parcelas 3
        /// and valor_nota 500.00. Any Tipo other than 'E' or 'S' leaves CommandText empty and the
        /// query throws.
        /// </summary>
        public ContaPagarReceber LocalizarFatura(Int32 IdNotaFiscal, string Tipo)
        {
            ContaPagarReceber _ret = null;
            try
            {
                using (SqlCommand _command = _connection.CreateCommand())
                {
                    _command.CommandType = CommandType.Text;
                    String _sSql = "SELECT COUNT(*) as parcelas, Sum(valor) as Total FROM conta_pagar_receber (NOLOCK) ";
                    if (Tipo == "E")
                    {
                        _command.CommandText = _sSql + " WHERE nf_entrada_id=@Id";
                    }
                    else if (Tipo == "S")
                    {
                        _command.CommandText = _sSql + " WHERE nf_saida_id=@Id";
                    }
                    _command.Parameters.Add("@Id", SqlDbType.Int).Value = IdNotaFiscal;

                    using (SqlDataReader reader = _command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            _ret = new ContaPagarReceber();
                            reader.Read();

                            // COUNT(*) returns an int, matching GetInt32; the NULL checks matter
                            // only for the sum.
                            _ret.Parcelas = (!reader.IsDBNull(0) ? reader.GetInt32(0) : 0);
                            _ret.valor_nota = (!reader.IsDBNull(1) ? reader.GetDecimal(1) : 0);

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return _ret;
        }
        
        /// <summary>
        /// Looks up banco_id, agencia and conta_emitente from any existing title with this emitente
        /// and account, returning null when none exists. With several matches only the first row
        /// returned is used. All three columns are read without NULL checks.
        /// </summary>
        public ContaPagarReceber DadosEmitente(Int32 IdEmitente, string ContaEmitente)
        {
            ContaPagarReceber _ret = null;
            try
            {

                using (SqlCommand _command = _connection.CreateCommand())
                {
                    _command.CommandType = CommandType.Text;
                    String _sSql = "  SELECT banco_id " +
                          " , agencia " +
                          " , conta_emitente " +
                          "  FROM conta_pagar_receber " +
                          "  WHERE emitente_id = @emitente_id and conta_emitente = @conta_emitente";
                    _command.CommandText = _sSql;

                    _command.Parameters.Add("@emitente_id", SqlDbType.Int).Value = IdEmitente;
                    _command.Parameters.Add("@conta_emitente", SqlDbType.NVarChar).Value = ContaEmitente;

                    using (SqlDataReader reader = _command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            _ret = new ContaPagarReceber();
                            reader.Read();
                            _ret.banco_id = reader.GetInt32(0);
                            _ret.agencia = reader.GetString(1);
                            _ret.conta_emitente = reader.GetString(2);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return _ret;
        }


        /// <summary>
        /// Fills a DataTable with sSqlPadrao followed by the given text exactly as passed, so the
        /// argument must begin with a space and contain the WHERE keyword itself, or be empty for
        /// all rows. Columns keep the SELECT's names; the two nome_pessoa columns come from
        /// different aliases, and the adapter gives the second one a distinct generated name.
        /// </summary>
        public DataTable getDataTable(String WHERE)
        {

            using (SqlCommand _cmd = _connection.CreateCommand())
            {
                _cmd.CommandType = CommandType.Text;
                _cmd.CommandText =
                    sSqlPadrao + WHERE;
                try
                {
                    SqlDataAdapter _adapter = new SqlDataAdapter(_cmd);
                    DataTable _Table = new DataTable();
                    _adapter.Fill(_Table);
                    return _Table;
                }
                catch (Exception ex)
                {
                    throw ex;
                }

            }
        }

        
        /// <summary>
        /// Iterator over the titles matching a clause appended verbatim to sSqlPadrao; an empty
        /// cWHERE returns every title. Columns 0 to 42 are mapped, so each model carries empresa_id
        /// but not the baixa or boleto fields. It runs nothing until enumerated and keeps a reader
        /// open on the connection for the whole loop, so a caller that issues other commands while
        /// looping needs to materialise the sequence first, for example with ToList.
        /// </summary>
        public IEnumerable<ContaPagarReceber> TodosRegistros(string cWHERE, SqlTransaction Tran)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;

                if (Tran != null)
                {
                    command.Transaction = Tran;
                }

                // For "" both branches produce the same text; a null cWHERE also ends in plain
                // sSqlPadrao, because C# string concatenation treats a null operand as empty.
                if (cWHERE == "")
                {
                    command.CommandText = sSqlPadrao ;
                }
                else
                {
                    command.CommandText = sSqlPadrao + cWHERE;
                }
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        ContaPagarReceber model0 = new ContaPagarReceber();
                        
                        // The key is parsed from its string form and read by name; all following
                        // columns are positional against sSqlPadrao, with NULL fallbacks only
                        // where an IsDBNull test is written.
                        model0.conta_pagar_receber_id = int.Parse(reader["conta_pagar_receber_id"].ToString());

                        model0.tipo = reader.GetString(1);
                        model0.pessoa_id = reader.GetInt32(2);
                        model0.plano_conta_id = reader.GetInt32(3);
                        model0.centro_receita_id = reader.GetInt32(4);
                        model0.departamento_id = reader.GetInt32(5);
                        model0.tipo_documento_id = reader.GetInt32(6);
                        model0.nf_entrada_id = reader.GetInt32(7);
                        model0.nf_saida_id = reader.GetInt32(8);
                        model0.numero_documento = reader.GetString(9);
                        model0.data_lancamento = reader.IsDBNull(10) ? (DateTime?)null : reader.GetDateTime(10);
                        model0.data_emissao = reader.IsDBNull(11) ? (DateTime?)null : reader.GetDateTime(11);
                        model0.data_vencimento = reader.IsDBNull(12) ? (DateTime?)null : reader.GetDateTime(12);
                        model0.valor_nota = reader.GetDecimal(13);
                        model0.valor_documento = reader.GetDecimal(14);
                        model0.valor = reader.GetDecimal(15);
                        model0.valor_atualizado = reader.GetDecimal(16);
                        model0.valor_desconto = reader.GetDecimal(17);
                        model0.valor_juros = reader.GetDecimal(18);
                        model0.valor_pago = reader.GetDecimal(19);
                        model0.data_pagamento = reader.IsDBNull(20) ? (DateTime?)null : reader.GetDateTime(20);
                        model0.data_devolucao = reader.IsDBNull(21) ? (DateTime?)null : reader.GetDateTime(21);
                        model0.conta_bancaria_id = reader.GetInt32(22);
                        model0.agencia = reader.GetString(23);
                        model0.banco_id = reader.GetInt32(24);
                        model0.emitente_id = reader.GetInt32(25);
                        model0.local_pagamento_id = reader.GetInt32(26);
                        model0.observacao = (!reader.IsDBNull(27) ? reader.GetString(27) : "");
                        model0.conciliado = reader.GetString(28);
                        model0.cheque_devolvido = reader.GetString(29);
                        model0.alinea = reader.GetString(30);
                        model0.situacao = reader.GetString(31);
                        model0.receber_pagar = reader.GetString(32);
                        model0.pagamento_id = reader.GetInt32(33);
                        model0.forma_pagamento_id = reader.GetInt32(34);

                        model0.NomePessoa = reader.GetString(35);
                        model0.conta_pagar_receber_filha_id = reader.GetInt32(36);
                        model0.valor_atual = reader.GetDecimal(37);
                        model0.conta_emitente = (!reader.IsDBNull(38) ? reader.GetString(38) : "");
                        
                        model0.Emitente = (!reader.IsDBNull(39) ? reader.GetString(39) : "");
                        model0.codigo_migracao = (!reader.IsDBNull(40) ? reader.GetString(40) : "0");
                        model0.sincronizado = (!reader.IsDBNull(41) ? reader.GetString(41) : "N");
                        // empresa_id at ordinal 42 falls back to 0 on NULL; this is the last
                        // column this method maps.
                        model0.empresa_id  = (!reader.IsDBNull(42) ? reader.GetInt32(42) : 0);
                        
                        yield return model0;	
                    }
                }
            }
        }

        public IEnumerable<ContaPagarReceber> TodosRegistros_Tabela(string cWHERE, SqlTransaction Tran)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;

                if (Tran != null)
                {
                    command.Transaction = Tran;
                }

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
                        ContaPagarReceber model0 = new ContaPagarReceber();

                        model0.conta_pagar_receber_id = int.Parse(reader["conta_pagar_receber_id"].ToString());

                        model0.tipo = reader.GetString(1);
                        model0.pessoa_id = reader.GetInt32(2);
                        model0.plano_conta_id = reader.GetInt32(3);
                        model0.centro_receita_id = reader.GetInt32(4);
                        model0.departamento_id = reader.GetInt32(5);
                        model0.tipo_documento_id = reader.GetInt32(6);
                        model0.nf_entrada_id = reader.GetInt32(7);
                        model0.nf_saida_id = reader.GetInt32(8);
                        model0.numero_documento = reader.GetString(9);
                        model0.data_lancamento = reader.IsDBNull(10) ? (DateTime?)null : reader.GetDateTime(10);
                        model0.data_emissao = reader.IsDBNull(11) ? (DateTime?)null : reader.GetDateTime(11);
                        model0.data_vencimento = reader.IsDBNull(12) ? (DateTime?)null : reader.GetDateTime(12);
                        model0.valor_nota = reader.GetDecimal(13);
                        model0.valor_documento = reader.GetDecimal(14);
                        model0.valor = reader.GetDecimal(15);
                        model0.valor_atualizado = reader.GetDecimal(16);
                        model0.valor_desconto = reader.GetDecimal(17);
                        model0.valor_juros = reader.GetDecimal(18);
                        model0.valor_pago = reader.GetDecimal(19);
                        model0.data_pagamento = reader.IsDBNull(20) ? (DateTime?)null : reader.GetDateTime(20);
                        model0.data_devolucao = reader.IsDBNull(21) ? (DateTime?)null : reader.GetDateTime(21);
                        model0.conta_bancaria_id = reader.GetInt32(22);
                        model0.agencia = reader.GetString(23);
                        model0.banco_id = reader.GetInt32(24);
                        model0.emitente_id = reader.GetInt32(25);
                        model0.local_pagamento_id = reader.GetInt32(26);
                        model0.observacao = (!reader.IsDBNull(27) ? reader.GetString(27) : "");
                        model0.conciliado = reader.GetString(28);
                        model0.cheque_devolvido = reader.GetString(29);
                        model0.alinea = reader.GetString(30);
                        model0.situacao = reader.GetString(31);
                        model0.receber_pagar = reader.GetString(32);
                        model0.pagamento_id = reader.GetInt32(33);
                        model0.forma_pagamento_id = reader.GetInt32(34);
                        model0.conta_pagar_receber_filha_id = reader.GetInt32(36);
                        model0.valor_atual = reader.GetDecimal(37);
                        model0.conta_emitente = (!reader.IsDBNull(38) ? reader.GetString(38) : "");
                        
                        yield return model0;
                    }
                }
            }
        }


        /// <summary>
        /// Runs caller-built SQL whose result must expose a column named conta_pagar_receber_id
        /// and, at ordinals 1 to 11, a due date, a decimal valor and nine strings in the order
        /// assigned below. None of them may be NULL, since no IsDBNull test is made. Each row
        /// becomes one ContaPagarReceberTitulo, produced lazily as the caller enumerates.
        /// </summary>
        public IEnumerable<ContaPagarReceberTitulo> TitulosSemImpressao(string Sql)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = Sql;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // The key is read by name and may sit at any position, but the other
                        // eleven columns must be exactly at ordinals 1 to 11.
                        yield return new ContaPagarReceberTitulo
                        {

                            conta_pagar_receber_id = int.Parse(reader["conta_pagar_receber_id"].ToString()),
                            data_vencimento = reader.GetDateTime(1),
                            valor = reader.GetDecimal(2),
                            numero_documento = reader.GetString(3),
                            nome_pessoa = reader.GetString(4),
                            cpf = reader.GetString(5),
                            logradouro = reader.GetString(6),
                            numero = reader.GetString(7),
                            bairro = reader.GetString(8),
                            cidade = reader.GetString(9),
                            estado = reader.GetString(10),
                            cep = reader.GetString(11)
                        };

                    }
                }
            }
        }

        /// <summary>
        /// Maps a caller-built report query by position: ordinals 0 to 10 are document number,
        /// document type name, person name, issue date, due date, valor, valor_pago, payment date,
        /// observacao, conta_emitente and bank name. Every column is NULL-checked and falls back to
        /// "", 0 or a null date, so the query may leave values empty but must return at least
        /// eleven columns of the expected types.
        /// </summary>
        public IEnumerable<ContaPagarReceber> ContaPagarAnalitico(string Sql)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = Sql;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new ContaPagarReceber 
                        {  
                            numero_documento = (!reader.IsDBNull(0) ? reader.GetString(0) : "")
                            ,nome_tipo_documento = (!reader.IsDBNull(1) ? reader.GetString(1) : "")
                            ,nome_pessoa = (!reader.IsDBNull(2) ? reader.GetString(2) : "")
                            ,data_emissao = reader.IsDBNull(3) ? (DateTime?)null : reader.GetDateTime(3)
                            ,data_vencimento = reader.IsDBNull(4) ? (DateTime?)null : reader.GetDateTime(4)
                            ,valor = (!reader.IsDBNull(5) ? reader.GetDecimal(5) : 0)
                            ,valor_pago = (!reader.IsDBNull(6) ? reader.GetDecimal(6) : 0)
                            ,data_pagamento = reader.IsDBNull(7) ? (DateTime?)null : reader.GetDateTime(7)
                            ,observacao = (!reader.IsDBNull(8) ? reader.GetString(8) : "")
                            ,conta_emitente = (!reader.IsDBNull(9) ? reader.GetString(9) : "")
                            ,nome_banco = (!reader.IsDBNull(10) ? reader.GetString(10) : "")
                        };

                    }
                }
            }
        }

        /// <summary>
        /// Same first nine positions as ContaPagarAnalitico, with tipo at ordinal 9 in place of
        /// conta_emitente; at least ten columns are required.
        /// </summary>
        public IEnumerable<ContaPagarReceber> PlanoContaAnalitico(string Sql)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = Sql;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new ContaPagarReceber 
                        {
                            numero_documento = (!reader.IsDBNull(0) ? reader.GetString(0) : "")
                            , nome_tipo_documento = (!reader.IsDBNull(1) ? reader.GetString(1) : "")
                            , nome_pessoa = (!reader.IsDBNull(2) ? reader.GetString(2) : "")
                            , data_emissao = reader.IsDBNull(3) ? (DateTime?)null : reader.GetDateTime(3)
                            , data_vencimento = reader.IsDBNull(4) ? (DateTime?)null : reader.GetDateTime(4)
                            , valor = (!reader.IsDBNull(5) ? reader.GetDecimal(5) : 0)
                            ,valor_pago = (!reader.IsDBNull(6) ? reader.GetDecimal(6) : 0)
                            ,data_pagamento = reader.IsDBNull(7) ? (DateTime?)null : reader.GetDateTime(7)
                            ,observacao = (!reader.IsDBNull(8) ? reader.GetString(8) : "")
                            ,tipo = (!reader.IsDBNull(9) ? reader.GetString(9) : "")
                        } ;

                    }
                }
            }
        }

        /// <summary>
        /// Positional map for a caller-built query: number, bank name, account, agency, person
        /// name, issue date, due date, valor, valor_pago and payment date at ordinals 0 to 9, each
        /// with a NULL fallback.
        /// </summary>
        public IEnumerable<ContaPagarReceber> ChequesRecebidosAnalitico(string Sql)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = Sql;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new ContaPagarReceber 
                        {
                            numero_documento = (!reader.IsDBNull(0) ? reader.GetString(0) : "")
                            ,nome_banco = (!reader.IsDBNull(1) ? reader.GetString(1) : "")
                            ,conta_emitente = (!reader.IsDBNull(2) ? reader.GetString(2) : "")
                            ,agencia = (!reader.IsDBNull(3) ? reader.GetString(3) : "")
                            ,nome_pessoa = (!reader.IsDBNull(4) ? reader.GetString(4) : "")
                            ,data_emissao = reader.IsDBNull(5) ? (DateTime?)null : reader.GetDateTime(5)
                            ,data_vencimento = reader.IsDBNull(6) ? (DateTime?)null : reader.GetDateTime(6)
                            ,valor = (!reader.IsDBNull(7) ? reader.GetDecimal(7) : 0)
                            ,valor_pago = (!reader.IsDBNull(8) ? reader.GetDecimal(8) : 0)
                            ,data_pagamento = reader.IsDBNull(9) ? (DateTime?)null : reader.GetDateTime(9)
                        };

                    }
                }
            }
        }

        /// <summary>
        /// Positional map: number, person name, issue date, due date, valor, valor_pago, payment
        /// date, conta_emitente and agencia at ordinals 0 to 8, each with a NULL fallback.
        /// </summary>
        public IEnumerable<ContaPagarReceber> ChequesEmitidosAnalitico(string Sql)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = Sql;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new ContaPagarReceber 
                        {
                        numero_documento =(!reader.IsDBNull(0) ? reader.GetString(0) : "")
                        ,nome_pessoa = (!reader.IsDBNull(1) ? reader.GetString(1) : "")
                        ,data_emissao = reader.IsDBNull(2) ? (DateTime?)null : reader.GetDateTime(2)
                        ,data_vencimento = reader.IsDBNull(3) ? (DateTime?)null : reader.GetDateTime(3)
                        ,valor = (!reader.IsDBNull(4) ? reader.GetDecimal(4) : 0)
                        ,valor_pago = (!reader.IsDBNull(5) ? reader.GetDecimal(5) : 0)
                        ,data_pagamento = reader.IsDBNull(6) ? (DateTime?)null : reader.GetDateTime(6)
                        ,conta_emitente = (!reader.IsDBNull(7) ? reader.GetString(7) : "")
                            ,agencia = (!reader.IsDBNull(8) ? reader.GetString(8) : "")

                        };

                    }
                }
            }
        }

        /// <summary>
        /// Maps four columns into ResumoFinanceiro: account code, account description, valor and
        /// tipo; NULLs become "" or 0.
        /// </summary>
        public IEnumerable<ResumoFinanceiro> RelResumoFinanceiro(string Sql)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = Sql;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new ResumoFinanceiro 
                        { 
                             plano_conta_cod_conta = (!reader.IsDBNull(0) ? reader.GetString(0) : "")
                            ,plano_descricao = (!reader.IsDBNull(1) ? reader.GetString(1) : "")
                            ,valor = (!reader.IsDBNull(2) ? reader.GetDecimal(2) : 0)
                            ,tipo = (!reader.IsDBNull(3) ? reader.GetString(3) : "")
                        };

                    }
                }
            }
        }

        /// <summary>
        /// Reads ordinals 0, 1, 2 and 4 and skips 3, so the query must return at least five columns
        /// with valor in the fifth; whatever sits at ordinal 3 is ignored.
        /// </summary>
        public IEnumerable<ResumoFinanceiro> RelResumoFinanceiroFormaPagamento(string Sql)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = Sql;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new ResumoFinanceiro
                        {
                            forma_pagamento_id = (!reader.IsDBNull(0) ? reader.GetInt32(0) : 0)
                            ,forma_pagamento_nome = (!reader.IsDBNull(1) ? reader.GetString(1) : "")
                            ,tipo = (!reader.IsDBNull(2) ? reader.GetString(2) : "")
                            ,valor = (!reader.IsDBNull(4) ? reader.GetDecimal(4) : 0)
                        };

                    }
                }
            }
        }

        /// <summary>
        /// Maps four columns into RelContasPagarReceberSintetico: codigo, Nome, Valor and
        /// ValorPago, with "" or 0 on NULL.
        /// </summary>
        public IEnumerable<RelContasPagarReceberSintetico> ContaPagarSintetico(string Sql)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = Sql;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new RelContasPagarReceberSintetico 
                        {
                            codigo = (!reader.IsDBNull(0) ? reader.GetString(0) : "" )
                            ,Nome = (!reader.IsDBNull(1) ? reader.GetString(1) : "" )
                            ,Valor = (!reader.IsDBNull(2) ? reader.GetDecimal(2) : 0 )
                            ,ValorPago = (!reader.IsDBNull(3) ? reader.GetDecimal(3) : 0 )
                        };
                    }
                }
            }
        }

        /// <summary>
        /// Three-column variant starting at Nome; codigo is never set, so it keeps the object's
        /// default.
        /// </summary>
        public IEnumerable<RelContasPagarReceberSintetico> ChequesEmitidosSintetico(string Sql)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = Sql;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new RelContasPagarReceberSintetico 
                        {
                              
                            Nome = (!reader.IsDBNull(0) ? reader.GetString(0) : "" )
                            ,Valor = (!reader.IsDBNull(1) ? reader.GetDecimal(1) : 0 )
                            ,ValorPago = (!reader.IsDBNull(2) ? reader.GetDecimal(2) : 0 )
                        };
                    }
                }
            }
        }

        /// <summary>
        /// Maps a decimal at ordinal 0 into valor_debito, followed by account code, account name
        /// and tipo_despesa as strings, each with a NULL fallback.
        /// </summary>
        public IEnumerable<DRE> DRE_Despesas(string Sql)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = Sql;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new DRE
                        {
                            valor_debito = (!reader.IsDBNull(0) ? reader.GetDecimal(0) : 0)
                            , codigo_conta = (!reader.IsDBNull(1) ? reader.GetString(1) : "")
                            , nome_conta = (!reader.IsDBNull(2) ? reader.GetString(2) : "")
                            , tipo_despesa = (!reader.IsDBNull(3) ? reader.GetString(3) : "")
                        };

                    }
                }
            }
        }


        /// <summary>
        /// Flags one title's boleto as printed with boleto_impresso = 'S'; EditarRegistro can later
        /// set the flag to any value carried by the model.
        /// </summary>
        public void AtualizaSituacaoImpressao(int IdContaPagarReceber, SqlTransaction Tran)
        {
	        try
	        {
	            using (SqlCommand _command = _connection.CreateCommand())
	            {

	                _command.CommandType = CommandType.Text;
	                _command.CommandText =
                    " UPDATE conta_pagar_receber " +
                    "  SET " +
                    "   boleto_impresso = 'S' " +
                    "   WHERE conta_pagar_receber_id = @conta_pagar_receber_id";

	                _command.Parameters.Add("@conta_pagar_receber_id", SqlDbType.Int).Value = IdContaPagarReceber;


	                if (Tran != null)
	                {
	                    _command.Transaction = Tran;
	                }
	                _command.ExecuteNonQuery();
	            }
	        }
            catch (Exception ex)
            {
		        throw ex;
	        }
        }


        /// <summary>
        /// Sets boleto_enviado = 'S' and stores numero_remessa on one title. numero_remessa is not
        /// part of the shared SELECT, so this class never reads it back.
        /// </summary>
        public void AtualizaSituacaoEnvio(int IdContaPagarReceber, int numero_remessa, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand _command = _connection.CreateCommand())
                {

                    _command.CommandType = CommandType.Text;
                    _command.CommandText =
                    " UPDATE conta_pagar_receber " +
                    "  SET " +
                    "   boleto_enviado = 'S'  " + 
                    ",   numero_remessa = @numero_remessa " +
                    "   WHERE conta_pagar_receber_id = @conta_pagar_receber_id";

                    _command.Parameters.Add("@conta_pagar_receber_id", SqlDbType.Int).Value = IdContaPagarReceber;
                    _command.Parameters.Add("@numero_remessa", SqlDbType.Int).Value = numero_remessa;


                    if (Tran != null)
                    {
                        _command.Transaction = Tran;
                    }
                    _command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Maps each row into a FluxoCaixa: a date at ordinal 0 and five decimals for contas_pagar,
        /// contas_receber, cheques_emitidos, cheques_recebidos and cartoes. NULL totals become 0,
        /// so a row missing one category still carries numeric values. Any summing is done by the
        /// caller's SQL, not here.
        /// </summary>
        public IEnumerable<FluxoCaixa> RelFluxoCaixa(string Sql)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = Sql;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        FluxoCaixa fluxoCaixa = new FluxoCaixa();

                        fluxoCaixa.Data = reader.IsDBNull(0) ? (DateTime?)null : reader.GetDateTime(0);
                        fluxoCaixa.contas_pagar = (!reader.IsDBNull(1) ? reader.GetDecimal(1) : 0);
                        fluxoCaixa.contas_receber = (!reader.IsDBNull(2) ? reader.GetDecimal(2) : 0);
                        fluxoCaixa.cheques_emitidos = (!reader.IsDBNull(3) ? reader.GetDecimal(3) : 0);
                        fluxoCaixa.cheques_recebidos = (!reader.IsDBNull(4) ? reader.GetDecimal(4) : 0);
                        fluxoCaixa.cartoes = (!reader.IsDBNull(5) ? reader.GetDecimal(5) : 0);

                        yield return fluxoCaixa;	
                    }
                }
            }
        }

        /// <summary>
        /// Like AtualizaSituacaoEnvio without numero_remessa and without a transaction parameter:
        /// the command is never enlisted, so it runs in autocommit and must be called when no
        /// transaction is open on the connection.
        /// </summary>
        public void AtualizaSituacaoEnviados(int IdContaPagarReceber)
        {
            try
            {
                using (SqlCommand _command = _connection.CreateCommand())
                {

                    _command.CommandType = CommandType.Text;
                    _command.CommandText =
                    " UPDATE conta_pagar_receber " +
                    "  SET " +
                    "   boleto_enviado = 'S'  " +
                    "   WHERE conta_pagar_receber_id = @conta_pagar_receber_id";

                    _command.Parameters.Add("@conta_pagar_receber_id", SqlDbType.Int).Value = IdContaPagarReceber;



                    _command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Maps five columns: pessoa_id, valor, due date, issue date and vendedor_id, each with a 0
        /// or null fallback on NULL.
        /// </summary>
        public IEnumerable<ContaPagarReceber> CargaMobileContasReceber(string Sql)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = Sql;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new ContaPagarReceber
                        {
                            pessoa_id = (!reader.IsDBNull(0) ? reader.GetInt32(0) : 0)
                            , valor = (!reader.IsDBNull(1) ? reader.GetDecimal(1) : 0)
                            , data_vencimento = reader.IsDBNull(2) ? (DateTime?)null : reader.GetDateTime(2)
                            , data_emissao = reader.IsDBNull(3) ? (DateTime?)null : reader.GetDateTime(3)
                            ,vendedor_id = (!reader.IsDBNull(4) ? reader.GetInt32(4) : 0)
                        };

                    }
                }
            }
        }

        /// <summary>
        /// Loads number, person name, cpfcnpj and due date of one title through INNER JOINs to
        /// pessoa and pessoa_documento, so it returns null when the person has no document row. If
        /// the person has several document rows the query returns several rows, and only the first
        /// is used.
        /// </summary>
        public ContaPagarReceber DadosTitulo(int IdContaReceber)
        {
            String _sSql = "SELECT C.numero_documento , P.nome_pessoa , PD.cpfcnpj, C.data_vencimento " +
                            " FROM conta_pagar_receber C(NOLOCK) " +
                            " INNER JOIN pessoa P (NOLOCK)"+
                            "ON(P.pessoa_id = C.pessoa_id) "+
                            " INNER JOIN pessoa_documento PD "+ 
                            "ON (PD.pessoa_id = P.pessoa_id) "+
                            "  WHERE C.conta_pagar_receber_id = @conta_pagar_receber_id";


            ContaPagarReceber _ret = null;
            try
            {
                using (SqlCommand _command = _connection.CreateCommand())
                {
                    _command.CommandType = CommandType.Text;
                    _command.CommandText = _sSql;
                    _command.Parameters.Add("@conta_pagar_receber_id", SqlDbType.Int).Value = IdContaReceber;



                    using (SqlDataReader reader = _command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            _ret = new ContaPagarReceber();
                            reader.Read();

                            _ret.numero_documento = (!reader.IsDBNull(0) ? reader.GetString(0) : "");
                            _ret.nome_pessoa = (!reader.IsDBNull(1) ? reader.GetString(1) : "");
                            // The document value lands in cpfcnpj and the name in nome_pessoa, a
                            // property distinct from the NomePessoa that the sSqlPadrao readers
                            // fill.
                            _ret.cpfcnpj = (!reader.IsDBNull(2) ? reader.GetString(2) : "");
                            _ret.data_vencimento = reader.IsDBNull(3) ? (DateTime?)null : reader.GetDateTime(3);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return _ret;
        }
        #endregion

    }
}
