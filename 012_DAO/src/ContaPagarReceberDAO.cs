/*
 * Reads and writes rows of the conta_pagar_receber table in SQL Server through ADO.NET, along with
 * its rateio, payment-form, invoice-payment and account-movement side tables. ContaPagarReceberDAO
 * keeps a SqlConnection supplied by the caller. Nearly every method builds a parameterised
 * SqlCommand on that connection, enlists it in a SqlTransaction when one is passed, and runs it,
 * so a caller can group several calls into one unit that commits or rolls back together.
 * Single-title lookups and listings read columns by ordinal from the shared sSqlPadrao SELECT,
 * while report methods run SQL built by the caller and stream rows lazily with yield return. Two
 * static methods open their own connection instead of using the shared one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using DB;
using POJOS;

namespace DAO
{
    /// <summary>
    /// The class does not own _connection: it never opens, closes or disposes it. The caller must
    /// open the connection before calling any instance method that runs a reader or
    /// ExecuteNonQuery, and must keep it open until every returned enumerable has been fully read.
    /// </summary>
    public class ContaPagarReceberDAO
    {

        /// <summary>
        /// Only the one-argument constructor sets this field, and every instance method creates its
        /// commands from it. An object built with the parameterless constructor has it null, so its
        /// instance methods throw NullReferenceException at CreateCommand.
        /// </summary>
        SqlConnection _connection;
        /// <summary>
        /// This is a static auto-property, so one list is shared by every instance of the class in
        /// the process. ArrayList is untyped and not synchronised, so code that stores items here
        /// must cast them when reading and must coordinate access between threads.
        /// </summary>
        public static ArrayList listaBaixaTitulos{ get; set; }

        /// <summary>
        /// Like listaBaixaTitulos, this is a single static, untyped, unsynchronised list shared by
        /// all instances.
        /// </summary>
        public static ArrayList listaContasPagarReceberPagamento { get; set; }

        /// <summary>
        /// Like listaBaixaTitulos, this is a single static, untyped, unsynchronised list shared by
        /// all instances.
        /// </summary>
        public static ArrayList listaChequesEmitidos { get; set; }

        /// <summary>
        /// Like listaBaixaTitulos, this is a single static, untyped, unsynchronised list shared by
        /// all instances.
        /// </summary>
        public static ArrayList listaChequesTerceiros { get; set; }

        /// <summary>
        /// Base SELECT reused by the lookup and listing methods, which append a WHERE clause and
        /// read the result by position. Ordinals 0 to 34 are the conta_pagar_receber columns as
        /// listed. Ordinal 35 is the person's name, 36 to 38 are title columns, 39 is the issuer's
        /// name (both names are nome_pessoa), 40 is codigo_migracao, 41 sincronizado, 42
        /// empresa_id, and 43 to 46 the write-off and boleto columns. Inserting or reordering a
        /// column shifts every later ordinal in all readers. Both joins are INNER, so titles
        /// without a matching pessoa or emitente row are never returned.
        /// </summary>
        private string sSqlPadrao = "  SELECT CP.conta_pagar_receber_id , " +
"  CP.tipo , " +
"  CP.pessoa_id , " +
"  CP.plano_conta_id , " +
"  CP.centro_receita_id , " +
"  CP.departamento_id , " +
"  CP.tipo_documento_id , " +
"  CP.nf_entrada_id , " +
"  CP.nf_saida_id , " +
"  CP.numero_documento , " +
"  CP.data_lancamento , " +
"  CP.data_emissao , " +
"  CP.data_vencimento , " +
"  CP.valor_nota , " +
"  CP.valor_documento , " +
"  CP.valor , " +
"  CP.valor_atualizado , " +
"  CP.valor_desconto , " +
"  CP.valor_juros , " +
"  CP.valor_pago , " +
"  CP.data_pagamento , " +
"  CP.data_devolucao , " +
"  CP.conta_bancaria_id , " +
"  CP.agencia , " +
"  CP.banco_id , " +
"  CP.emitente_id , " +
"  CP.local_pagamento_id , " +
"  CP.observacao , " +
"  CP.conciliado , " +
"  CP.cheque_devolvido , " +
"  CP.alinea , " +
"  CP.situacao , " +
"  CP.receber_pagar , " +
" CP.pagamento_id , " +
" CP.forma_pagamento_id  , " +
"   p.nome_pessoa , " +
"    CP.conta_pagar_receber_filha_id , " +
"   CP.valor_atual , " +
"   CP.conta_emitente , " +
"     E.nome_pessoa , " +
"      P.codigo_migracao," +
"     CP.sincronizado ," +
"     CP.empresa_id," +
"     CP.data_hora_baixa, " +
"     CP.usuario_baixa_id ," +
"     CP.boleto_impresso ," +
"     CP.boleto_enviado " +
"  FROM conta_pagar_receber CP (NOLOCK) " +
"  INNER JOIN pessoa p (NOLOCK) ON (p.pessoa_id = CP.pessoa_id ) " +
"  INNER JOIN pessoa E (NOLOCK) ON (E.pessoa_id = CP.emitente_id ) ";

        /// <summary>
        /// Leaves _connection null, so no instance method works on an object created this way. The
        /// static methods baixarTitulos and estornoPagamento need no instance at all.
        /// </summary>
        public ContaPagarReceberDAO() { }

        public ContaPagarReceberDAO(SqlConnection connection)
        {
            // The reference is stored as given, so the connection's lifetime and any transaction
            // on it remain under the caller's control.
            _connection = connection;
        }

        //
        // Inserir Registro
        //
        public ContaPagarReceber InserirRegistro(ContaPagarReceber model, ContaPagarReceberRateio Rateio, SqlTransaction tran)
        {
            // Inserts the title and reads back its new identity. When a Rateio is given, it then
            // inserts one rateio row that points at that identity. Both commands join tran when it
            // is not null. Without a transaction, the title row stays in the table even if the
            // rateio insert fails afterwards. The method returns the same model object it
            // received, now with conta_pagar_receber_id filled in.
            try
            {
                // Each command is disposed at the end of its using block, but the connection it
                // was created from stays open for the next command.
                using (SqlCommand command = _connection.CreateCommand())
                {

                    command.CommandType = CommandType.Text;
                    // SCOPE_IDENTITY returns the identity created by this INSERT in the current
                    // scope, so rows inserted by triggers on other tables do not change it.
                    // situacao, data_hora_baixa, usuario_baixa_id, terminal_id and the two boleto
                    // columns are not in the column list. They get whatever the table assigns to
                    // omitted columns.
                    command.CommandText = " INSERT INTO conta_pagar_receber " +
                                          "(tipo , " +
                                          " pessoa_id , " +
                                          " plano_conta_id , " +
                                          " centro_receita_id , " +
                                          " valor_atualizado , " +
                                          " departamento_id , " +
                                          " tipo_documento_id , " +
                                          " nf_entrada_id , " +
                                          " nf_saida_id , " +
                                          " data_lancamento , " +
                                          " data_emissao , " +
                                          " data_vencimento , " +
                                          " data_pagamento , " +
                                          " data_devolucao , " +
                                          " numero_documento , " +
                                          " valor_nota , " +
                                          " valor_documento , " +
                                          " valor , " +
                                          " valor_desconto , " +
                                          " valor_juros , " +
                                          " valor_pago , " +
                                          " conta_bancaria_id , " +
                                          " agencia , " +
                                          " banco_id , " +
                                          " emitente_id , " +
                                          " local_pagamento_id , " +
                                          " observacao , " +
                                          " conciliado , " +
                                          " cheque_devolvido , " +
                                          " receber_pagar, " +
                                          " pagamento_id , " +
                                          " forma_pagamento_id , " +
                                          "conta_pagar_receber_filha_id , " +
                                          " valor_atual , " +
                                          " sincronizado, " +
                                          " conta_emitente , " +
                                          "empresa_id , " +
                                          "conhecimento_frete_id , " +
                                          "alinea " +
                                          ")  VALUES " +
                                          "(@tipo , " +
                                          " @pessoa_id , " +
                                          " @plano_conta_id , " +
                                          " @centro_receita_id , " +
                                          " @valor_atualizado , " +
                                          " @departamento_id , " +
                                          " @tipo_documento_id , " +
                                          " @nf_entrada_id , " +
                                          " @nf_saida_id , " +
                                          " @data_lancamento , " +
                                          " @data_emissao , " +
                                          " @data_vencimento , " +
                                          " @data_pagamento , " +
                                          " @data_devolucao , " +
                                          " @numero_documento , " +
                                          " @valor_nota , " +
                                          " @valor_documento , " +
                                          " @valor , " +
                                          " @valor_desconto , " +
                                          " @valor_juros , " +
                                          " @valor_pago , " +
                                          " @conta_bancaria_id , " +
                                          " @agencia , " +
                                          " @banco_id , " +
                                          " @emitente_id , " +
                                          " @local_pagamento_id , " +
                                          " @observacao , " +
                                          " @conciliado , " +
                                          " @cheque_devolvido , " +
                                          " @receber_pagar, " +
                                          " @pagamento_id , " +
                                          " @forma_pagamento_id , " +
                                          "@conta_pagar_receber_filha_id , " +
                                          " @valor_atual , " +
                                          " @sincronizado, " +
                                          " @conta_emitente , " +
                                          "@empresa_id , " +
                                          "@conhecimento_frete_id , " +
                                          "@alinea " +
                                          ") SET @id = SCOPE_IDENTITY()";

                    // Non-date fields are bound directly from the model. If a string field is
                    // null, the parameter goes out without a value and SQL Server reports it as
                    // not supplied. So every string field the INSERT lists must be set, at least
                    // to an empty string, before calling.
                    command.Parameters.Add("@conhecimento_frete_id", SqlDbType.Int).Value = model.conhecimento_frete_id;
                    command.Parameters.Add("@empresa_id", SqlDbType.Int).Value = model.empresa_id;
                    command.Parameters.Add("@sincronizado", SqlDbType.NVarChar).Value = model.sincronizado;
                    command.Parameters.Add("@conta_emitente", SqlDbType.NVarChar).Value = model.conta_emitente;
                    command.Parameters.Add("@valor_atual", SqlDbType.Decimal).Value = model.valor_atual;
                    command.Parameters.Add("@conta_pagar_receber_filha_id", SqlDbType.Int).Value = model.conta_pagar_receber_filha_id;
                    command.Parameters.Add("@forma_pagamento_id", SqlDbType.Int).Value = model.forma_pagamento_id;
                    command.Parameters.Add("@pagamento_id", SqlDbType.Int).Value = model.pagamento_id;
                    command.Parameters.Add("@receber_pagar", SqlDbType.NVarChar).Value = model.receber_pagar;
                    command.Parameters.Add("@tipo", SqlDbType.NVarChar).Value = model.tipo;
                    command.Parameters.Add("@pessoa_id", SqlDbType.Int).Value = model.pessoa_id;
                    command.Parameters.Add("@plano_conta_id", SqlDbType.Int).Value = model.plano_conta_id;
                    command.Parameters.Add("@centro_receita_id", SqlDbType.Int).Value = model.centro_receita_id;
                    command.Parameters.Add("@valor_atualizado", SqlDbType.Decimal).Value = model.valor_atualizado;
                    command.Parameters.Add("@departamento_id", SqlDbType.Int).Value = model.departamento_id;
                    command.Parameters.Add("@tipo_documento_id", SqlDbType.Int).Value = model.tipo_documento_id;
                    command.Parameters.Add("@nf_entrada_id", SqlDbType.Int).Value = model.nf_entrada_id;
                    command.Parameters.Add("@nf_saida_id", SqlDbType.Int).Value = model.nf_saida_id;
                    // Nullable dates are mapped explicitly. A DateTime? without a value becomes
                    // DBNull.Value, so the column is stored as SQL NULL instead of the parameter
                    // being dropped. The same pattern repeats below for emissao, vencimento,
                    // pagamento and devolucao.
                    if (model.data_lancamento.HasValue)
                    {
                        command.Parameters.Add("@data_lancamento", SqlDbType.DateTime).Value = model.data_lancamento;
                    }
                    else
                    {
                        command.Parameters.Add("@data_lancamento", SqlDbType.DateTime).Value = DBNull.Value;
                    }
                    if (model.data_emissao.HasValue)
                    {
                        command.Parameters.Add("@data_emissao", SqlDbType.DateTime).Value = model.data_emissao;
                    }
                    else
                    {
                        command.Parameters.Add("@data_emissao", SqlDbType.DateTime).Value = DBNull.Value;
                    }
                    if (model.data_vencimento.HasValue)
                    {
                        command.Parameters.Add("@data_vencimento", SqlDbType.DateTime).Value = model.data_vencimento;
                    }
                    else
                    {
                        command.Parameters.Add("@data_vencimento", SqlDbType.DateTime).Value = DBNull.Value;
                    }
                    if (model.data_pagamento.HasValue)
                    {
                        command.Parameters.Add("@data_pagamento", SqlDbType.DateTime).Value = model.data_pagamento;
                    }
                    else
                    {
                        command.Parameters.Add("@data_pagamento", SqlDbType.DateTime).Value = DBNull.Value;
                    }
                    if (model.data_devolucao.HasValue)
                    {
                        command.Parameters.Add("@data_devolucao", SqlDbType.DateTime).Value = model.data_devolucao;
                    }
                    else
                    {
                        command.Parameters.Add("@data_devolucao", SqlDbType.DateTime).Value = DBNull.Value;
                    }
                    command.Parameters.Add("@numero_documento", SqlDbType.NVarChar).Value = model.numero_documento;
                    command.Parameters.Add("@valor_nota", SqlDbType.Decimal).Value = model.valor_nota;
                    command.Parameters.Add("@valor_documento", SqlDbType.Decimal).Value = model.valor_documento;
                    command.Parameters.Add("@valor", SqlDbType.Decimal).Value = model.valor;
                    command.Parameters.Add("@valor_desconto", SqlDbType.Decimal).Value = model.valor_desconto;
                    command.Parameters.Add("@valor_juros", SqlDbType.Decimal).Value = model.valor_juros;
                    command.Parameters.Add("@valor_pago", SqlDbType.Decimal).Value = model.valor_pago;
                    command.Parameters.Add("@conta_bancaria_id", SqlDbType.Int).Value = model.conta_bancaria_id;
                    command.Parameters.Add("@agencia", SqlDbType.NVarChar).Value = model.agencia;
                    command.Parameters.Add("@banco_id", SqlDbType.Int).Value = model.banco_id;
                    command.Parameters.Add("@emitente_id", SqlDbType.Int).Value = model.emitente_id;
                    command.Parameters.Add("@local_pagamento_id", SqlDbType.Int).Value = model.local_pagamento_id;
                    command.Parameters.Add("@observacao", SqlDbType.NVarChar).Value = model.observacao;
                    command.Parameters.Add("@conciliado", SqlDbType.NVarChar).Value = model.conciliado;
                    command.Parameters.Add("@cheque_devolvido", SqlDbType.NVarChar).Value = model.cheque_devolvido;
                    command.Parameters.Add("@alinea", SqlDbType.NVarChar).Value = model.alinea;
                    // AddWithValue with 0 types @id as Int. After ExecuteNonQuery the output
                    // parameter holds the SCOPE_IDENTITY value, for example 1532.
                    command.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                    // The transaction is attached only when one is given, so the method works both
                    // inside a caller's transaction and on its own. ADO.NET rejects a command
                    // without the transaction while a transaction is pending on the connection, so
                    // callers that hold one must pass it.
                    if (tran != null)
                    {
                        command.Transaction = tran;
                    }
                    command.ExecuteNonQuery();
                    // The new id is written back into the model before the rateio insert below,
                    // because that insert uses it as its foreign key.
                    model.conta_pagar_receber_id = Convert.ToInt32(command.Parameters["@id"].Value);
                }

                // Writes one rateio row with the given percentage and cost centre. Nothing here
                // checks that percentages add up to any total.
                if (Rateio != null)
                {
                    using (SqlCommand command = _connection.CreateCommand())
                    {
                        command.CommandType = CommandType.Text;
                        // This batch ends with its own SET @id = SCOPE_IDENTITY(), so the rateio
                        // row's identity is returned separately from the title's.
                        command.CommandText = "INSERT INTO conta_pagar_receber_rateio(conta_pagar_receber_id,percentual,centro_custo_id )  VALUES(@conta_pagar_receber_id,@percentual,@centro_custo_id); SET @id = SCOPE_IDENTITY()";
                        command.Parameters.Add("@conta_pagar_receber_id", SqlDbType.Int).Value = model.conta_pagar_receber_id;
                        command.Parameters.Add("@percentual", SqlDbType.Decimal).Value = Rateio.Percentual;
                        command.Parameters.Add("@centro_custo_id", SqlDbType.Int).Value = Rateio.IdCentroCusto;
                        command.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                        if (tran != null)
                        {
                            command.Transaction = tran;
                        }
                        command.ExecuteNonQuery();
                        // The rateio's own identity is stored in the Rateio object the caller
                        // passed in.
                        Rateio.IdContaPagarReceberRateio = Convert.ToInt32(command.Parameters["@id"].Value);
                    }
                }

            }
            catch (Exception ex)
            {
                // The error text, labelled with a method name, is passed to
                // MsgErroException.GeraMsgException before being rethrown. The caller still
                // receives the exception and can roll back its transaction.
                MsgErroException.GeraMsgException("Metodo : ContaPagarReceberDAO.InsereRegistro\n Erro :" + ex.Message);
                throw ex;
            }

            return model;
        }

        /// <summary>
        /// The value in _id is compared with nf_saida_id, not with conta_pagar_receber_id. One call
        /// therefore sets sincronizado to 'S' on all titles of that outgoing invoice at once. An
        /// invoice with no titles simply affects no rows.
        /// </summary>
        public void AtualizaSincronizacao(int _id, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    // Titles that are already 'S' are rewritten with the same value, so repeating
                    // the call is harmless.
                    command.CommandText = " UPDATE conta_pagar_receber " +
                                          "  SET sincronizado = 'S' " +
                                          "  WHERE nf_saida_id = @id";
                    command.Parameters.Add("@id", SqlDbType.Int).Value = _id;
                    if (Tran != null)
                    {
                        command.Transaction = Tran;
                    }
                    command.ExecuteNonQuery();
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Undoes the payments tied to one document. Tipo sets what Id means: "R" and "P" treat it
        /// as a pagamento_id, "E" as an nf_entrada_id and "S" as an nf_saida_id. Steps run in a
        /// fixed order. First the payment-form rows are deleted. Then, if RefazerBoleto is true,
        /// titles are reset and deleted. Finally the matching conta_movimentacao rows are deleted.
        /// All commands share Tran, so a failure midway is rolled back cleanly only when a
        /// transaction is passed.
        /// </summary>
        public void ExcluiPagamentos(SqlTransaction Tran, string Tipo, int Id, Boolean RefazerBoleto)
        {
            try
            {
                // "R" clears recebimento_forma and "P" clears pagamento_forma. These deletes run
                // even when Id is zero or negative, unlike the title and movement deletes further
                // down, which check Id first.
                if (Tipo == "R")
                {
                    using (SqlCommand command = _connection.CreateCommand())
                    {
                        string sSQL = " DELETE FROM recebimento_forma WHERE pagamento_id = @pagamento_id ";

                        command.CommandType = CommandType.Text;
                        command.Parameters.Add("@pagamento_id", SqlDbType.Int).Value = Id;
                        command.CommandText = sSQL;
                        if (Tran != null)
                        {
                            command.Transaction = Tran;
                        }
                        command.ExecuteNonQuery();
                    }
                }

                if (Tipo == "P")
                {
                    using (SqlCommand command = _connection.CreateCommand())
                    {
                        string sSQL = " DELETE FROM pagamento_forma WHERE pagamento_id = @pagamento_id ";

                        command.CommandType = CommandType.Text;
                        command.Parameters.Add("@pagamento_id", SqlDbType.Int).Value = Id;
                        command.CommandText = sSQL;
                        if (Tran != null)
                        {
                            command.Transaction = Tran;
                        }
                        command.ExecuteNonQuery();
                    }
                }

                // For "P" or "R" with RefazerBoleto, the CHR titles linked to the payment get
                // data_pagamento, observacao and forma_pagamento_id cleared. The delete block
                // further down then removes every title that carries that pagamento_id, so the CHR
                // rows are first reset and then deleted within the same call.
                if (RefazerBoleto)
                {
                    if (Tipo == "P" || Tipo == "R")
                    {
                        using (SqlCommand command = _connection.CreateCommand())
                        {
                            string sSQL = "";

                            command.CommandType = CommandType.Text;
                            sSQL = " UPDATE conta_pagar_receber " +
                                   "  SET " +
                                   "   data_pagamento = null , " +
                                   "    observacao = '',"+
                                   "   forma_pagamento_id = 0";
                            sSQL += "  WHERE pagamento_id = @pagamento_id";
                            command.Parameters.Add("@pagamento_id", SqlDbType.Int).Value = Id;
                            // The type filter is appended after the key condition. The final
                            // statement reads "... WHERE pagamento_id = @pagamento_id and tipo =
                            // 'CHR'", and pagamento_id itself is not cleared.
                            sSQL += " and tipo = 'CHR' ";
                            command.CommandText = sSQL;
                            if (Tran != null)
                            {
                                command.Transaction = Tran;
                            }
                            command.ExecuteNonQuery();
                        }
                    }

                }

                // "E" and "S" remove the invoice's own payment list, from nf_entrada_pagamentos or
                // nf_saida_pagamentos.
                if (Tipo == "E")
                {
                    using (SqlCommand command = _connection.CreateCommand())
                    {
                        string sSQL = " DELETE FROM nf_entrada_pagamentos WHERE nf_entrada_id = @nf_entrada_id ";

                        command.CommandType = CommandType.Text;
                        command.Parameters.Add("@nf_entrada_id", SqlDbType.Int).Value = Id;
                        command.CommandText = sSQL;
                        if (Tran != null)
                        {
                            command.Transaction = Tran;
                        }
                        command.ExecuteNonQuery();
                    }
                }

                if (Tipo == "S")
                {
                    using (SqlCommand command = _connection.CreateCommand())
                    {
                        string sSQL = " DELETE FROM nf_saida_pagamentos WHERE nf_saida_id = @nf_saida_id ";

                        command.CommandType = CommandType.Text;
                        command.Parameters.Add("@nf_saida_id", SqlDbType.Int).Value = Id;
                        command.CommandText = sSQL;
                        if (Tran != null)
                        {
                            command.Transaction = Tran;
                        }
                        command.ExecuteNonQuery();
                    }
                }

                // Performs the same CHR reset as above, keyed by nf_entrada_id. For "S" there is
                // no reset step, only the delete below.
                if (RefazerBoleto && Tipo == "E")
                {
                    using (SqlCommand command = _connection.CreateCommand())
                    {
                        string sSQL = "";

                        command.CommandType = CommandType.Text;
                        sSQL = " UPDATE conta_pagar_receber " +
                               "  SET " +
                               "   data_pagamento = null , " +
                               "    observacao = '',"+
                               "   forma_pagamento_id = 0";
                        sSQL += "  WHERE nf_entrada_id = @nf_entrada_id";
                        command.Parameters.Add("@nf_entrada_id", SqlDbType.Int).Value = Id;
                        sSQL += " and tipo = 'CHR' ";
                        command.CommandText = sSQL;
                        if (Tran != null)
                        {
                            command.Transaction = Tran;
                        }
                        command.ExecuteNonQuery();
                    }
                }

                // Deletes the titles themselves. The WHERE clause depends on Tipo, and "P" and "R"
                // both key on pagamento_id. For a Tipo outside E, S, P and R the command text is
                // never set, so a positive Id makes the execution fail.
                if (RefazerBoleto)
                {
                    using (SqlCommand command = _connection.CreateCommand())
                    {
                        string sSQL = " DELETE FROM conta_pagar_receber ";

                        command.CommandType = CommandType.Text;
                        if (Tipo == "E")
                        {
                            sSQL += "  WHERE nf_entrada_id = @nf_entrada_id";
                            command.Parameters.Add("@nf_entrada_id", SqlDbType.Int).Value = Id;
                            command.CommandText = sSQL;
                        }
                        if (Tipo == "S")
                        {
                            sSQL += "  WHERE nf_saida_id = @nf_saida_id";
                            command.Parameters.Add("@nf_saida_id", SqlDbType.Int).Value = Id;
                            command.CommandText = sSQL;
                        }
                        if (Tipo == "P")
                        {
                            sSQL += "  WHERE pagamento_id = @pagamento_id";
                            command.Parameters.Add("@pagamento_id", SqlDbType.Int).Value = Id;
                            command.CommandText = sSQL;
                        }

                        if (Tipo == "R")
                        {
                            sSQL += "  WHERE pagamento_id = @pagamento_id";
                            command.Parameters.Add("@pagamento_id", SqlDbType.Int).Value = Id;
                            command.CommandText = sSQL;
                        }

                        // Without this guard, an Id of 0 would match every title that holds 0 in
                        // the key column, and estornoPagamento writes 0 into pagamento_id.
                        if (Id > 0)
                        {
                            if (Tran != null)
                            {
                                command.Transaction = Tran;
                            }
                            command.ExecuteNonQuery();
                        }
                    }
                }

                // Runs whether or not RefazerBoleto is set. It removes the account movements
                // recorded for the same document, using the same Tipo-to-column mapping as the
                // title delete.
                using (SqlCommand command = _connection.CreateCommand())
                {
                    string sSQL = " DELETE FROM conta_movimentacao ";

                    command.CommandType = CommandType.Text;
                    if (Tipo == "E")
                    {
                        sSQL += "  WHERE nf_entrada_id = @nf_entrada_id";
                        command.Parameters.Add("@nf_entrada_id", SqlDbType.Int).Value = Id;
                        command.CommandText = sSQL;
                    }
                    if (Tipo == "S")
                    {
                        sSQL += "  WHERE nf_saida_id = @nf_saida_id";
                        command.Parameters.Add("@nf_saida_id", SqlDbType.Int).Value = Id;
                        command.CommandText = sSQL;
                    }
                    // "P" and "R" share one branch because movements are keyed by pagamento_id for
                    // both payments and receipts.
                    if (Tipo == "P" || Tipo == "R")
                        {
                            sSQL += "  WHERE pagamento_id = @pagamento_id";
                            command.Parameters.Add("@pagamento_id", SqlDbType.Int).Value = Id;
                            command.CommandText = sSQL;
                        }
       
                    // The same positive-Id guard as the title delete, so conta_movimentacao rows
                    // with a 0 key are never removed by a call with Id 0.
                    if (Id > 0)
                    {
                        if (Tran != null)
                        {
                            command.Transaction = Tran;
                        }
                        command.ExecuteNonQuery();
                    }
                }


            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Deletes every title generated from one freight document, matched by
        /// conhecimento_frete_id. Nothing is deleted when Id is zero or negative, which keeps
        /// titles holding 0 in that column out of reach.
        /// </summary>
        public void ExcluiContaReceberConhecimentoFrete(SqlTransaction Tran, int Id)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    string sSQL = " DELETE FROM conta_pagar_receber ";

                    command.CommandType = CommandType.Text;
                    sSQL += "  WHERE conhecimento_frete_id = @conhecimento_frete_id";
                    command.Parameters.Add("@conhecimento_frete_id", SqlDbType.Int).Value = Id;
                    command.CommandText = sSQL;

                    if (Id > 0)
                    {
                        if (Tran != null)
                        {
                            command.Transaction = Tran;
                        }
                        command.ExecuteNonQuery();
                    }
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Reverses a settlement identified by pagamento_id. "CR" also deletes the
        /// recebimento_forma rows, and "CP" the pagamento_forma rows. For "CP", "CR", "CHR" and
        /// "CHE", every title carrying that pagamento_id has its paid, discount and interest values
        /// set to 0 and its payment date, note and payment form cleared. Any other Tipo does
        /// nothing.
        /// </summary>
        public void EstornarContasPagarReceber(SqlTransaction Tran, string Tipo, int Id)
        {

            try
            {
                if (Tipo == "CR")
                {
                    using (SqlCommand command = _connection.CreateCommand())
                    {
                        string sSQL = " DELETE FROM recebimento_forma WHERE pagamento_id = @pagamento_id ";

                        command.CommandType = CommandType.Text;
                        command.Parameters.Add("@pagamento_id", SqlDbType.Int).Value = Id;
                        command.CommandText = sSQL;
                        if (Tran != null)
                        {
                            command.Transaction = Tran;
                        }
                        command.ExecuteNonQuery();
                    }
                }

                if (Tipo == "CP")
                {
                    using (SqlCommand command = _connection.CreateCommand())
                    {
                        string sSQL = " DELETE FROM pagamento_forma WHERE pagamento_id = @pagamento_id ";

                        command.CommandType = CommandType.Text;
                        command.Parameters.Add("@pagamento_id", SqlDbType.Int).Value = Id;
                        command.CommandText = sSQL;
                        if (Tran != null)
                        {
                            command.Transaction = Tran;
                        }
                        command.ExecuteNonQuery();
                    }
                }

                // pagamento_id itself is kept, so a later call with the same Id still finds these
                // titles and resets them again without error.
                if (Tipo == "CP" || Tipo == "CR" || Tipo == "CHR" || Tipo == "CHE")
                {

                    using (SqlCommand command = _connection.CreateCommand())
                    {
                        string sSQL = "";

                        command.CommandType = CommandType.Text;
                        // Unlike estornoPagamento, this leaves conta_bancaria_id,
                        // local_pagamento_id and pagamento_id unchanged. There is also no Id > 0
                        // check, so an Id of 0 resets every title whose pagamento_id is 0.
                        sSQL = " UPDATE conta_pagar_receber " +
                               "  SET " +
                               "   valor_pago = 0 , " +
                               "    valor_desconto = 0 , " +
                               "    valor_juros = 0 , " +
                               "    data_pagamento = null , " +
                               "    observacao = '',"+
                               "   forma_pagamento_id = 0";
                        sSQL += "  WHERE pagamento_id = @pagamento_id";
                        command.Parameters.Add("@pagamento_id", SqlDbType.Int).Value = Id;
                        command.CommandText = sSQL;
                        if (Tran != null)
                        {
                            command.Transaction = Tran;
                        }
                        command.ExecuteNonQuery();
                    }
                }


            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Marks a third-party cheque's title as used in a payment. It stamps data_pagamento and
        /// pagamento_id from the model and writes 0 to valor_pago. data_pagamento must hold a
        /// value, because here a null is not converted to DBNull and the parameter would go out
        /// unset.
        /// </summary>
        public void efetuarPagamentoChequeTerceiros(ContaPagarReceber model, SqlTransaction tran)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {

                    command.CommandType = CommandType.Text;
                    command.CommandText = " UPDATE conta_pagar_receber " +
                                          "  SET " +
                                          "   data_pagamento = @data_pagamento , " +
                                          "    valor_pago = 0," +
                                          "    pagamento_id = @pagamento_id " +
                                          "    WHERE conta_pagar_receber_id = @conta_pagar_receber_id";
                    command.Parameters.Add("@data_pagamento", SqlDbType.DateTime).Value = model.data_pagamento;
                    command.Parameters.Add("@pagamento_id", SqlDbType.Int).Value = model.pagamento_id;
                    command.Parameters.Add("@conta_pagar_receber_id", SqlDbType.Int).Value = model.conta_pagar_receber_id;
                    if (tran != null)
                    {
                        command.Transaction = tran;
                    }
                    command.ExecuteNonQuery();

                }


            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Static method that opens its own connection through ConexaoSql and closes it when the
        /// using block ends, so it needs no instance. It sets data_pagamento and observacao on one
        /// title, matched by conta_pagar_receber_id, and writes 0 to valor_pago.
        /// </summary>
        public static void baixarTitulos(ContaPagarReceber model, SqlTransaction tran)
        {
            try
            {
                using (SqlConnection connection = new ConexaoSql().Open())
                {
                    using (SqlCommand command = connection.CreateCommand())
                    {
                        command.CommandType = CommandType.Text;
                        command.CommandText = " UPDATE conta_pagar_receber " +
                                              "  SET " +
                                              "   data_pagamento = @data_pagamento , " +
                                              "    valor_pago = 0," +
                                              "    observacao = @observacao " +
                                              "    WHERE conta_pagar_receber_id = @conta_pagar_receber_id";
                        command.Parameters.Add("@data_pagamento", SqlDbType.DateTime).Value = model.data_pagamento;
                        command.Parameters.Add("@observacao", SqlDbType.NVarChar).Value = model.observacao;
                        command.Parameters.Add("@conta_pagar_receber_id", SqlDbType.Int).Value = model.conta_pagar_receber_id;

                        // In practice tran must be null. ADO.NET rejects a transaction created on
                        // another connection, and the connection used here is opened inside this
                        // method. The update therefore commits on its own, outside any caller
                        // transaction.
                        if (tran != null)
                        {
                            command.Transaction = tran;
                        }
                        command.ExecuteNonQuery();

                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Static counterpart of estornarCheque. On its own connection it clears one title's
        /// payment date and sets to 0 the paid, interest and discount values, the bank account, the
        /// payment place, pagamento_id and the payment form. The same rule about tran applies as in
        /// baixarTitulos.
        /// </summary>
        public static void estornoPagamento(int IdContaPagarReceber, SqlTransaction tran)
        {
            try
            {
                using (SqlConnection connection = new ConexaoSql().Open())
                {
                    using (SqlCommand command = connection.CreateCommand())
                    {

                        command.CommandType = CommandType.Text;
                        // Writing 0 rather than NULL into the id columns matters elsewhere: the
                        // delete and query methods treat 0 as "no link" and guard against it.
                        command.CommandText = " UPDATE conta_pagar_receber " +
                                              "  SET " +
                                              "   data_pagamento = null , " +
                                              "    valor_pago = 0," +
                                              "    valor_juros = 0 , " +
                                              "     valor_desconto = 0 , " +
                                              "     conta_bancaria_id = 0," +
                                              "   local_pagamento_id = 0 , " +
                                              "    pagamento_id = 0 , " +
                                              "    forma_pagamento_id = 0 " +
                                              "  WHERE conta_pagar_receber_id = @conta_pagar_receber_id";
                        command.Parameters.Add("@conta_pagar_receber_id", SqlDbType.Int).Value = IdContaPagarReceber;

                        if (tran != null)
                        {
                            command.Transaction = tran;
                        }
                        command.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Settles one title with the amounts already set in the model, and also records who wrote
        /// it off and when (data_hora_baixa, usuario_baixa_id). data_pagamento and data_hora_baixa
        /// are bound without a DBNull mapping, so both must carry values. Unlike
        /// efetuarRecebimento, it does not touch valor_atual or emitente_id.
        /// </summary>
        public void efetuarPagamento(ContaPagarReceber model, SqlTransaction tran)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {

                    command.CommandType = CommandType.Text;
                    // Only the listed payment and write-off columns change. Due date, document
                    // values and the links to invoices keep their stored values.
                    command.CommandText = " UPDATE conta_pagar_receber " +
                                          "  SET " +
                                          "   data_pagamento = @data_pagamento , " +
                                          "    data_hora_baixa = @data_hora_baixa , " +
                                          "    usuario_baixa_id = @usuario_baixa_id,"+
                                          "   valor_pago = @valor_pago," +
                                          "    valor_juros = @valor_juros , " +
                                          "     valor_desconto = @valor_desconto , " +
                                          "     conta_bancaria_id = @conta_bancaria_id," +
                                          "   local_pagamento_id = @local_pagamento_id , " +
                                          "    pagamento_id = @pagamento_id , " +
                                          "    forma_pagamento_id = @forma_pagamento_id " +
                                          "  WHERE conta_pagar_receber_id = @conta_pagar_receber_id";
                    command.Parameters.Add("@forma_pagamento_id", SqlDbType.Int).Value = model.forma_pagamento_id;
                    command.Parameters.Add("@local_pagamento_id", SqlDbType.Int).Value = model.local_pagamento_id;
                    command.Parameters.Add("@conta_bancaria_id", SqlDbType.Int).Value = model.conta_bancaria_id;
                    command.Parameters.Add("@valor_pago", SqlDbType.Decimal).Value = model.valor_pago;
                    command.Parameters.Add("@valor_juros", SqlDbType.Decimal).Value = model.valor_juros;
                    command.Parameters.Add("@valor_desconto", SqlDbType.Decimal).Value = model.valor_desconto;
                    command.Parameters.Add("@data_pagamento", SqlDbType.DateTime).Value = model.data_pagamento;
                    command.Parameters.Add("@conta_pagar_receber_id", SqlDbType.Int).Value = model.conta_pagar_receber_id;
                    command.Parameters.Add("@pagamento_id", SqlDbType.Int).Value = model.pagamento_id;
                    command.Parameters.Add("@data_hora_baixa", SqlDbType.DateTime).Value = model.data_hora_baixa;
                    command.Parameters.Add("@usuario_baixa_id", SqlDbType.Int).Value = model.usuario_baixa_id;

                    if (tran != null)
                    {
                        command.Transaction = tran;
                    }
                    command.ExecuteNonQuery();
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Records only the write-off audit fields: terminal, user and timestamp. Payment date and
        /// amounts are left unchanged, so this call does not overwrite values written by
        /// efetuarPagamento or efetuarRecebimento.
        /// </summary>
        public void efetuarBaixa(ContaPagarReceber model, SqlTransaction tran)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {

                    command.CommandType = CommandType.Text;
                    command.CommandText = " UPDATE conta_pagar_receber " +
                                          "  SET " +
                                          "   terminal_id = @terminal_id , " +
                                          "    usuario_baixa_id = @usuario_baixa_id,"+
                                          "    data_hora_baixa = @data_hora_baixa " +
                                          "    WHERE conta_pagar_receber_id = @conta_pagar_receber_id";
                    command.Parameters.Add("@terminal_id", SqlDbType.Int).Value = model.terminal_id;
                    command.Parameters.Add("@usuario_baixa_id", SqlDbType.Int).Value = model.usuario_baixa_id;
                    command.Parameters.Add("@data_hora_baixa", SqlDbType.DateTime).Value = model.data_hora_baixa;
                    command.Parameters.Add("@conta_pagar_receber_id", SqlDbType.Int).Value = model.conta_pagar_receber_id;

                    if (tran != null)
                    {
                        command.Transaction = tran;
                    }
                    command.ExecuteNonQuery();
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void efetuarBaixaDevolucao(ContaPagarReceber model, SqlTransaction tran)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {

                    command.CommandType = CommandType.Text;
                    command.CommandText = " UPDATE conta_pagar_receber " +
                                          "  SET " +
                                          "   terminal_id = @terminal_id , " +
                                          "    usuario_baixa_id = @usuario_baixa_id," +
                                          "    observacao = @observacao,"+
                                          "    data_hora_baixa = @data_hora_baixa, " +
                                          "     data_pagamento = @data_hora_baixa " +
                                          "    WHERE conta_pagar_receber_id = @conta_pagar_receber_id";
                    command.Parameters.Add("@observacao", SqlDbType.NVarChar).Value = model.observacao;
                    command.Parameters.Add("@terminal_id", SqlDbType.Int).Value = model.terminal_id;
                    command.Parameters.Add("@usuario_baixa_id", SqlDbType.Int).Value = model.usuario_baixa_id;
                    command.Parameters.Add("@data_hora_baixa", SqlDbType.DateTime).Value = model.data_hora_baixa;
                    command.Parameters.Add("@conta_pagar_receber_id", SqlDbType.Int).Value = model.conta_pagar_receber_id;

                    if (tran != null)
                    {
                        command.Transaction = tran;
                    }
                    command.ExecuteNonQuery();
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Settles one title. Beyond the fields written by efetuarPagamento, it also stores
        /// valor_atual and emitente_id from the model, all matched by conta_pagar_receber_id. As in
        /// efetuarPagamento, the two date parameters have no DBNull mapping and must be set.
        /// </summary>
        public void efetuarRecebimento(ContaPagarReceber model, SqlTransaction tran)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {

                    command.CommandType = CommandType.Text;
                    command.CommandText = " UPDATE conta_pagar_receber " +
                                          "  SET " +
                                          "   data_pagamento = @data_pagamento, " +
                                          "    data_hora_baixa = @data_hora_baixa , " +
                                          "    valor_pago = @valor_pago," +
                                          "    valor_juros = @valor_juros , " +
                                          "     valor_desconto = @valor_desconto , " +
                                          "     valor_atual = @valor_atual , " +
                                          "     conta_bancaria_id = @conta_bancaria_id," +
                                          "   local_pagamento_id = @local_pagamento_id , " +
                                          "    usuario_baixa_id = @usuario_baixa_id , " +
                                          "    pagamento_id = @pagamento_id , " +
                                          "    forma_pagamento_id = @forma_pagamento_id," +
                                          "   emitente_id = @emitente_id " +
                                          "  WHERE conta_pagar_receber_id = @conta_pagar_receber_id";
                    command.Parameters.Add("@emitente_id", SqlDbType.Int).Value = model.emitente_id;

                    command.Parameters.Add("@forma_pagamento_id", SqlDbType.Int).Value = model.forma_pagamento_id;
                    command.Parameters.Add("@local_pagamento_id", SqlDbType.Int).Value = model.local_pagamento_id;
                    command.Parameters.Add("@conta_bancaria_id", SqlDbType.Int).Value = model.conta_bancaria_id;
                    command.Parameters.Add("@valor_pago", SqlDbType.Decimal).Value = model.valor_pago;
                    command.Parameters.Add("@valor_atual", SqlDbType.Decimal).Value = model.valor_atual;
                    command.Parameters.Add("@valor_juros", SqlDbType.Decimal).Value = model.valor_juros;
                    command.Parameters.Add("@valor_desconto", SqlDbType.Decimal).Value = model.valor_desconto;
                    command.Parameters.Add("@data_pagamento", SqlDbType.DateTime).Value = model.data_pagamento;
                    command.Parameters.Add("@conta_pagar_receber_id", SqlDbType.Int).Value = model.conta_pagar_receber_id;
                    command.Parameters.Add("@pagamento_id", SqlDbType.Int).Value = model.pagamento_id;
                    command.Parameters.Add("@data_hora_baixa", SqlDbType.DateTime).Value = model.data_hora_baixa;
                    command.Parameters.Add("@usuario_baixa_id", SqlDbType.Int).Value = model.usuario_baixa_id;
                    if (tran != null)
                    {
                        command.Transaction = tran;
                    }
                    command.ExecuteNonQuery();
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Re-links an existing title. It sets the payment date and form, overwrites nf_entrada_id,
        /// nf_saida_id and pagamento_id, and replaces observacao, while valor_pago is not touched.
        /// Because both invoice ids are overwritten, the model must carry the intended value for
        /// each, 0 included, or the previous link is lost.
        /// </summary>
        public void pagaChequeTerceiro(ContaPagarReceber model, SqlTransaction tran)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {

                    command.CommandType = CommandType.Text;
                    command.CommandText = " UPDATE conta_pagar_receber " +
                                          "  SET " +
                                          "   data_pagamento = @data_pagamento , " +
                                          "    forma_pagamento_id = @forma_pagamento_id , " +
                                          "  nf_entrada_id = @nf_entrada_id , " +
                                          "  nf_saida_id = @nf_saida_id , " + 
                                          "    pagamento_id = @pagamento_id , "+
                                          "  observacao = @observacao " +
                                          "  WHERE conta_pagar_receber_id = @conta_pagar_receber_id";
                    command.Parameters.Add("@data_pagamento", SqlDbType.DateTime).Value = model.data_pagamento;
                    command.Parameters.Add("@forma_pagamento_id", SqlDbType.Int).Value = model.forma_pagamento_id;
                    command.Parameters.Add("@observacao", SqlDbType.NVarChar).Value = model.observacao;
                    command.Parameters.Add("@nf_entrada_id", SqlDbType.Int).Value = model.nf_entrada_id;
                    command.Parameters.Add("@nf_saida_id", SqlDbType.Int).Value = model.nf_saida_id;
                    command.Parameters.Add("@pagamento_id", SqlDbType.Int).Value = model.pagamento_id;
                    command.Parameters.Add("@conta_pagar_receber_id", SqlDbType.Int).Value = model.conta_pagar_receber_id;
                    if (tran != null)
                    {
                        command.Transaction = tran;
                    }
                    command.ExecuteNonQuery();

                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Records the clearing of a cheque. Payment date, paid amount, bank account, payment
        /// place, pagamento_id, payment form and note all come from the model. Interest and
        /// discount keep their stored values.
        /// </summary>
        public void compensarCheque(ContaPagarReceber model, SqlTransaction tran)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {

                    command.CommandType = CommandType.Text;
                    command.CommandText = " UPDATE conta_pagar_receber " +
                                          "  SET " +
                                          "   data_pagamento = @data_pagamento , " +
                                          "    valor_pago = @valor_pago," +
                                          "    conta_bancaria_id = @conta_bancaria_id," +
                                          "   local_pagamento_id = @local_pagamento_id , " +
                                          "    pagamento_id = @pagamento_id , " +
                                          "    forma_pagamento_id = @forma_pagamento_id," +
                                          "   observacao = @observacao " +
                                          "  WHERE conta_pagar_receber_id = @conta_pagar_receber_id";
                    command.Parameters.Add("@forma_pagamento_id", SqlDbType.Int).Value = model.forma_pagamento_id;
                    command.Parameters.Add("@local_pagamento_id", SqlDbType.Int).Value = model.local_pagamento_id;
                    command.Parameters.Add("@conta_bancaria_id", SqlDbType.Int).Value = model.conta_bancaria_id;
                    command.Parameters.Add("@valor_pago", SqlDbType.Decimal).Value = model.valor_pago;
                    command.Parameters.Add("@data_pagamento", SqlDbType.DateTime).Value = model.data_pagamento;
                    command.Parameters.Add("@pagamento_id", SqlDbType.Int).Value = model.pagamento_id;
                    command.Parameters.Add("@observacao", SqlDbType.NVarChar).Value = model.observacao;
                    command.Parameters.Add("@conta_pagar_receber_id", SqlDbType.Int).Value = model.conta_pagar_receber_id;
                    if (tran != null)
                    {
                        command.Transaction = tran;
                    }
                    command.ExecuteNonQuery();
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Uses the same SET clause as estornoPagamento, but on the instance connection and
        /// honouring tran, so it can roll back together with other work. Only
        /// model.conta_pagar_receber_id is read from the model.
        /// </summary>
        public void estornarCheque(ContaPagarReceber model, SqlTransaction tran)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {

                    command.CommandType = CommandType.Text;
                    command.CommandText = " UPDATE conta_pagar_receber " +
                                          "  SET " +
                                          "   data_pagamento = null , " +
                                          "    valor_pago = 0," +
                                          "    valor_juros = 0 , " +
                                          "     valor_desconto = 0 , " +
                                          "     conta_bancaria_id = 0," +
                                          "   local_pagamento_id = 0 , " +
                                          "    pagamento_id = 0 , " +
                                          "    forma_pagamento_id = 0 " +
                                          "  WHERE conta_pagar_receber_id = @conta_pagar_receber_id";
                    command.Parameters.Add("@conta_pagar_receber_id", SqlDbType.Int).Value = model.conta_pagar_receber_id;

                    if (tran != null)
                    {
                        command.Transaction = tran;
                    }
                    command.ExecuteNonQuery();
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Rewrites the editable installment data of one title: due date (stored as NULL when the
        /// model has none), document number, note, document value and value. Payment and write-off
        /// fields are left alone.
        /// </summary>
        public void AtualizarFaturas(ContaPagarReceber model, SqlTransaction tran)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {

                    command.CommandType = CommandType.Text;
                    command.CommandText = " UPDATE conta_pagar_receber " +
                                          "  SET " +
                                          "   data_vencimento = @data_vencimento, " +
                                          "    numero_documento = @numero_documento, " +
                                          "    observacao = @observacao, " +
                                          "    valor_documento = @valor_documento, " +
                                          "    valor = @valor " +
                                          "    WHERE conta_pagar_receber_id = @conta_pagar_receber_id";
                    if (model.data_vencimento.HasValue)
                    {
                        command.Parameters.Add("@data_vencimento", SqlDbType.DateTime).Value = model.data_vencimento;
                    }
                    else
                    {
                        command.Parameters.Add("@data_vencimento", SqlDbType.DateTime).Value = DBNull.Value;
                    }
                    command.Parameters.Add("@observacao", SqlDbType.NVarChar).Value = model.observacao;
                    command.Parameters.Add("@numero_documento", SqlDbType.NVarChar).Value = model.numero_documento;
                    command.Parameters.Add("@valor_documento", SqlDbType.Decimal).Value = model.valor_documento;
                    command.Parameters.Add("@valor", SqlDbType.Decimal).Value = model.valor;
                    command.Parameters.Add("@conta_pagar_receber_id", SqlDbType.Int).Value = model.conta_pagar_receber_id;

                    if (tran != null)
                    {
                        command.Transaction = tran;
                    }
                    command.ExecuteNonQuery();
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// A reduced form of AtualizarFaturas that keeps the due date and document number and
        /// changes only the note and the two value columns.
        /// </summary>
        public void AtualizarFaturasDevolucao(ContaPagarReceber model, SqlTransaction tran)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {

                    command.CommandType = CommandType.Text;
                    command.CommandText = " UPDATE conta_pagar_receber " +
                                          "  SET " +
                                          "    observacao = @observacao, " +
                                          "    valor_documento = @valor_documento, " +
                                          "    valor = @valor " +
                                          "    WHERE conta_pagar_receber_id = @conta_pagar_receber_id";
                    command.Parameters.Add("@observacao", SqlDbType.NVarChar).Value = model.observacao;
                    command.Parameters.Add("@valor_documento", SqlDbType.Decimal).Value = model.valor_documento;
                    command.Parameters.Add("@valor", SqlDbType.Decimal).Value = model.valor;
                    command.Parameters.Add("@conta_pagar_receber_id", SqlDbType.Int).Value = model.conta_pagar_receber_id;

                    if (tran != null)
                    {
                        command.Transaction = tran;
                    }
                    command.ExecuteNonQuery();
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Undoes the effect of a return write-off. Note and values come from the model,
        /// terminal_id and usuario_baixa_id are set back to 0, and data_hora_baixa is set to NULL.
        /// data_pagamento, which efetuarBaixaDevolucao fills, is not changed by this statement.
        /// </summary>
        public void EstornarFaturasDevolucao(ContaPagarReceber model, SqlTransaction tran)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {

                    command.CommandType = CommandType.Text;
                    command.CommandText = " UPDATE conta_pagar_receber " +
                                          "  SET " +
                                          "    observacao = @observacao, " +
                                          "    valor_documento = @valor_documento, " +
                                          "    valor = @valor," +
                                          "    terminal_id = 0 ,"+
                                          "    usuario_baixa_id = 0,"+
                                          "    data_hora_baixa = null "+
                                          "    WHERE conta_pagar_receber_id = @conta_pagar_receber_id";
                    command.Parameters.Add("@observacao", SqlDbType.NVarChar).Value = model.observacao;
                    command.Parameters.Add("@valor_documento", SqlDbType.Decimal).Value = model.valor_documento;
                    command.Parameters.Add("@valor", SqlDbType.Decimal).Value = model.valor;
                    command.Parameters.Add("@conta_pagar_receber_id", SqlDbType.Int).Value = model.conta_pagar_receber_id;

                    if (tran != null)
                    {
                        command.Transaction = tran;
                    }
                    command.ExecuteNonQuery();
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }    

        //
        // Atualiza Registro
        //
        public void AtualizarRegistro(ContaPagarReceber model, ContaPagarReceberRateio Rateio, SqlTransaction tran)
        {
            // Writes almost every column of one title from the model, then, if Rateio is given,
            // moves the title's rateio rows to Rateio.IdCentroCusto. receber_pagar, pagamento_id,
            // forma_pagamento_id, conta_pagar_receber_filha_id, valor_atual, conta_emitente,
            // empresa_id, conhecimento_frete_id, situacao and the write-off and boleto columns are
            // not in the SET list and keep their values. Both statements share tran.
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {

                    command.CommandType = CommandType.Text;
                    command.CommandText = " UPDATE conta_pagar_receber " +
                                          "  SET " +
                                          "tipo = @tipo," +
                                          "  pessoa_id = @pessoa_id," +
                                          "  plano_conta_id = @plano_conta_id," +
                                          "  centro_receita_id = @centro_receita_id," +
                                          "  valor_atualizado = @valor_atualizado," +
                                          "  departamento_id = @departamento_id," +
                                          "  tipo_documento_id = @tipo_documento_id," +
                                          "  nf_entrada_id = @nf_entrada_id," +
                                          "  nf_saida_id = @nf_saida_id," +
                                          "  data_lancamento = @data_lancamento, " +
                                          "   data_emissao = @data_emissao, " +
                                          "   data_vencimento = @data_vencimento, " +
                                          "   data_pagamento = @data_pagamento, " +
                                          "   data_devolucao = @data_devolucao, " +
                                          "   numero_documento = @numero_documento, " +
                                          "   valor_nota = @valor_nota, " +
                                          "   valor_documento = @valor_documento, " +
                                          "   valor = @valor, " +
                                          "   valor_desconto = @valor_desconto, " +
                                          "   valor_juros = @valor_juros, " +
                                          "   valor_pago = @valor_pago, " +
                                          "   conta_bancaria_id = @conta_bancaria_id," +
                                          "  agencia = @agencia, " +
                                          "   banco_id = @banco_id," +
                                          "  emitente_id = @emitente_id," +
                                          "  local_pagamento_id = @local_pagamento_id," +
                                          "  observacao = @observacao, " +
                                          "   conciliado = @conciliado, " +
                                          "   cheque_devolvido = @cheque_devolvido, " +
                                          "   sincronizado = @sincronizado, " +
                                          "   alinea = @alinea " +
                                          "    WHERE conta_pagar_receber_id = @conta_pagar_receber_id";
                    command.Parameters.Add("@sincronizado", SqlDbType.NVarChar).Value = model.sincronizado;
                    command.Parameters.Add("@tipo", SqlDbType.NVarChar).Value = model.tipo;
                    command.Parameters.Add("@pessoa_id", SqlDbType.Int).Value = model.pessoa_id;
                    command.Parameters.Add("@plano_conta_id", SqlDbType.Int).Value = model.plano_conta_id;
                    command.Parameters.Add("@centro_receita_id", SqlDbType.Int).Value = model.centro_receita_id;
                    command.Parameters.Add("@valor_atualizado", SqlDbType.Decimal).Value = model.valor_atualizado;
                    command.Parameters.Add("@departamento_id", SqlDbType.Int).Value = model.departamento_id;
                    command.Parameters.Add("@tipo_documento_id", SqlDbType.Int).Value = model.tipo_documento_id;
                    command.Parameters.Add("@nf_entrada_id", SqlDbType.Int).Value = model.nf_entrada_id;
                    command.Parameters.Add("@nf_saida_id", SqlDbType.Int).Value = model.nf_saida_id;
                    // As in InserirRegistro, a missing date becomes DBNull.Value. An update can
                    // therefore clear a date that was set before, so the model must be loaded with
                    // the current values before it is changed and saved.
                    if (model.data_lancamento.HasValue)
                    {
                        command.Parameters.Add("@data_lancamento", SqlDbType.DateTime).Value = model.data_lancamento;
                    }
                    else
                    {
                        command.Parameters.Add("@data_lancamento", SqlDbType.DateTime).Value = DBNull.Value;
                    }
                    if (model.data_emissao.HasValue)
                    {
                        command.Parameters.Add("@data_emissao", SqlDbType.DateTime).Value = model.data_emissao;
                    }
                    else
                    {
                        command.Parameters.Add("@data_emissao", SqlDbType.DateTime).Value = DBNull.Value;
                    }
                    if (model.data_vencimento.HasValue)
                    {
                        command.Parameters.Add("@data_vencimento", SqlDbType.DateTime).Value = model.data_vencimento;
                    }
                    else
                    {
                        command.Parameters.Add("@data_vencimento", SqlDbType.DateTime).Value = DBNull.Value;
                    }
                    if (model.data_pagamento.HasValue)
                    {
                        command.Parameters.Add("@data_pagamento", SqlDbType.DateTime).Value = model.data_pagamento;
                    }
                    else
                    {
                        command.Parameters.Add("@data_pagamento", SqlDbType.DateTime).Value = DBNull.Value;
                    }
                    if (model.data_devolucao.HasValue)
                    {
                        command.Parameters.Add("@data_devolucao", SqlDbType.DateTime).Value = model.data_devolucao;
                    }
                    else
                    {
                        command.Parameters.Add("@data_devolucao", SqlDbType.DateTime).Value = DBNull.Value;
                    }
                    command.Parameters.Add("@numero_documento", SqlDbType.NVarChar).Value = model.numero_documento;
                    command.Parameters.Add("@valor_nota", SqlDbType.Decimal).Value = model.valor_nota;
                    command.Parameters.Add("@valor_documento", SqlDbType.Decimal).Value = model.valor_documento;
                    command.Parameters.Add("@valor", SqlDbType.Decimal).Value = model.valor;
                    command.Parameters.Add("@valor_desconto", SqlDbType.Decimal).Value = model.valor_desconto;
                    command.Parameters.Add("@valor_juros", SqlDbType.Decimal).Value = model.valor_juros;
                    command.Parameters.Add("@valor_pago", SqlDbType.Decimal).Value = model.valor_pago;
                    command.Parameters.Add("@conta_bancaria_id", SqlDbType.Int).Value = model.conta_bancaria_id;
                    command.Parameters.Add("@agencia", SqlDbType.NVarChar).Value = model.agencia;
                    command.Parameters.Add("@banco_id", SqlDbType.Int).Value = model.banco_id;
                    command.Parameters.Add("@emitente_id", SqlDbType.Int).Value = model.emitente_id;
                    command.Parameters.Add("@local_pagamento_id", SqlDbType.Int).Value = model.local_pagamento_id;
                    command.Parameters.Add("@observacao", SqlDbType.NVarChar).Value = model.observacao;
                    command.Parameters.Add("@conciliado", SqlDbType.NVarChar).Value = model.conciliado;
                    command.Parameters.Add("@cheque_devolvido", SqlDbType.NVarChar).Value = model.cheque_devolvido;
                    command.Parameters.Add("@alinea", SqlDbType.NVarChar).Value = model.alinea;
                    command.Parameters.Add("@conta_pagar_receber_id", SqlDbType.Int).Value = model.conta_pagar_receber_id;

                    if (tran != null)
                    {
                        command.Transaction = tran;
                    }
                    command.ExecuteNonQuery();
                }

                // Changes centro_custo_id on every rateio row of the title and leaves percentual
                // as stored. If the title has no rateio row, no row is affected and, unlike in
                // InserirRegistro, none is created.
                if (Rateio != null)
                {
                    using (SqlCommand command = _connection.CreateCommand())
                    {

                        command.CommandType = CommandType.Text;
                        command.CommandText = " UPDATE conta_pagar_receber_rateio " +
                                              "  SET centro_custo_id = @centro_custo_id  " +
                                              " WHERE conta_pagar_receber_id = @conta_pagar_receber_id";
                        command.Parameters.Add("@conta_pagar_receber_id", SqlDbType.Int).Value = model.conta_pagar_receber_id;
                        command.Parameters.Add("@centro_custo_id", SqlDbType.Int).Value = Rateio.IdCentroCusto;

                        if (tran != null)
                        {
                            command.Transaction = tran;
                        }
                        command.ExecuteNonQuery();
                    }

                }

            }
            catch (Exception ex)
            {
                // Uses the same log-then-rethrow handling as InserirRegistro.
                MsgErroException.GeraMsgException("Metodo : ContaPagarReceberDAO.AtualizarRegistro\n Erro :" + ex.Message);
                throw ex;
            }
        }


        /*
          * Edita dados na parcela.
          */
        public void EditarRegistro(ContaPagarReceber model, SqlTransaction tran)
        {
            // Edits the installment-level fields of one title: value, updated value, due date,
            // document type and number, plan of accounts, revenue centre, note and both boleto
            // flags. The flags are NVarChar and written as given, so the model must carry them;
            // the readers in this class default a NULL flag to "N".
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {

                    command.CommandType = CommandType.Text;
                    command.CommandText = " UPDATE conta_pagar_receber " +
                                          "  SET " +
                                          "valor_atualizado = @valor_atualizado," +
                                          "  data_vencimento = @data_vencimento," +
                                          "   valor_documento = @valor_documento," +
                                          "   tipo_documento_id = @tipo_documento_id," +
                                          "  observacao = @observacao," +
                                          "  plano_conta_id = @plano_conta_id," +
                                          "  boleto_impresso = @boleto_impresso," +
                                          "  centro_receita_id = @centro_receita_id," +
                                          "  numero_documento = @numero_documento," +
                                          "  boleto_enviado = @boleto_enviado," +
                                          "  valor = @valor " +
                                          "    WHERE conta_pagar_receber_id = @conta_pagar_receber_id";
                    command.Parameters.Add("@centro_receita_id", SqlDbType.Int).Value = model.centro_receita_id;
                    command.Parameters.Add("@numero_documento", SqlDbType.NVarChar).Value = model.numero_documento;
                    command.Parameters.Add("@tipo_documento_id", SqlDbType.Int).Value = model.tipo_documento_id;
                    command.Parameters.Add("@plano_conta_id", SqlDbType.Int).Value = model.plano_conta_id;
                    command.Parameters.Add("@observacao", SqlDbType.NVarChar).Value = model.observacao;
                    command.Parameters.Add("@boleto_enviado", SqlDbType.NVarChar).Value = model.boleto_enviado;
                    command.Parameters.Add("@boleto_impresso", SqlDbType.NVarChar).Value = model.boleto_impresso;
                    command.Parameters.Add("@valor_atualizado", SqlDbType.Decimal).Value = model.valor_atualizado;
                    // A missing due date is stored as NULL rather than leaving the parameter
                    // unset.
                    if (model.data_vencimento.HasValue)
                    {
                        command.Parameters.Add("@data_vencimento", SqlDbType.DateTime).Value = model.data_vencimento;
                    }
                    else
                    {
                        command.Parameters.Add("@data_vencimento", SqlDbType.DateTime).Value = DBNull.Value;
                    }
                    command.Parameters.Add("@valor_documento", SqlDbType.Decimal).Value = model.valor_documento;
                    command.Parameters.Add("@valor", SqlDbType.Decimal).Value = model.valor;
                    command.Parameters.Add("@conta_pagar_receber_id", SqlDbType.Int).Value = model.conta_pagar_receber_id;

                    if (tran != null)
                    {
                        command.Transaction = tran;
                    }
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : ContaPagarReceberDAO.AtualizarRegistro\n Erro :" + ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Este Metodo exclui o Lançamento , na hora de estornar a nota gerando estorno do conta pagar e 
        /// receber.
        /// </summary>
        public Boolean EstornaLancamento(int IdNfSaida, SqlTransaction Tran)
        {
            // Deletes every title of one outgoing invoice and reports whether at least one was
            // removed. It returns false without touching the table when IdNfSaida is 0 or
            // negative, or when the invoice had no titles. Database errors are rethrown, not
            // turned into false.
            Boolean Retorno = false;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "DELETE FROM conta_pagar_receber " +
                                          " WHERE nf_saida_id=@nf_saida_id";
                    command.Parameters.Add("@nf_saida_id", SqlDbType.Int).Value = IdNfSaida;
                    if (IdNfSaida > 0)
                    {
                        if (Tran != null)
                        {
                            command.Transaction = Tran;
                        }
                        // ExecuteNonQuery returns the number of deleted rows, for example 3 for an
                        // invoice with three installments, so any positive count makes the result
                        // true.
                        if (command.ExecuteNonQuery() > 0)
                        {
                            Retorno = true;
                        }
                    }
                }

            }
            catch (Exception ex)
            {

                throw ex;
            }
            return Retorno;
        }

        /// <summary>
        /// Sets situacao on every title of one outgoing invoice to the caller's value and returns
        /// true when at least one row changed. Like EstornaLancamento, it skips the command when
        /// the id is not positive.
        /// </summary>
        public Boolean CancelarAtivarConta(int IdNfSaida, string Situacao, SqlTransaction Tran)
        {
            Boolean Retorno = false;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "UPDATE conta_pagar_receber " +
                                          " SET situacao = @situacao WHERE nf_saida_id=@nf_saida_id";
                    command.Parameters.Add("@nf_saida_id", SqlDbType.Int).Value = IdNfSaida;
                    command.Parameters.Add("@situacao", SqlDbType.NVarChar).Value = Situacao;
                    if (IdNfSaida > 0)
                    {
                        if (Tran != null)
                        {
                            command.Transaction = Tran;
                        }
                        if (command.ExecuteNonQuery() > 0)
                        {
                            Retorno = true;
                        }
                    }
                }

            }
            catch (Exception ex)
            {

                throw ex;
            }
            return Retorno;
        }
        //
        // Excluir 
        //
        public Boolean ExcluirRegistro(ContaPagarReceber model, SqlTransaction tran)
        {
            // Deletes a single title by its key and returns true only when a row was removed. A
            // model whose id is 0 or below returns false without running the command, so an
            // unsaved model cannot match anything.
            Boolean Retorno = false;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "DELETE FROM conta_pagar_receber WHERE conta_pagar_receber_id=@Id";
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = model.conta_pagar_receber_id;
                    if (model.conta_pagar_receber_id > 0)
                    {
                        if (tran != null)
                        {
                            command.Transaction = tran;
                        }
                        if (command.ExecuteNonQuery() > 0)
                        {
                            Retorno = true;
                        }
                    }
                }

            }
            catch (Exception ex)
            {

                throw ex;
            }
            return Retorno;
        }

        /// <summary>
        /// Deletes every title whose conta_pagar_receber_filha_id equals the model's value, which
        /// can be several rows. The positive-value guard keeps the call from deleting all titles
        /// that hold 0 there.
        /// </summary>
        public Boolean ExcluirFilha(ContaPagarReceber model, SqlTransaction tran)
        {
            Boolean Retorno = false;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "DELETE FROM conta_pagar_receber WHERE conta_pagar_receber_filha_id=@Id";
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = model.conta_pagar_receber_filha_id;
                    if (model.conta_pagar_receber_filha_id > 0)
                    {
                        if (tran != null)
                        {
                            command.Transaction = tran;
                        }
                        if (command.ExecuteNonQuery() > 0)
                        {
                            Retorno = true;
                        }
                    }
                }

            }
            catch (Exception ex)
            {

                throw ex;
            }
            return Retorno;
        }

        /// <summary>
        /// Loads the first title found for a pagamento_id, or returns null when none match. With
        /// several titles under one payment, which one comes first is not fixed, because the query
        /// has no ORDER BY. The command is given no transaction, so it must not run while a
        /// transaction is pending on the connection.
        /// </summary>
        public ContaPagarReceber LocalizarPagamento(int IdPagamento)
        {
            ContaPagarReceber Retorno = null;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = sSqlPadrao + " WHERE CP.pagamento_id =@Id";
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = IdPagamento;
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            Retorno = new ContaPagarReceber();
                            // HasRows was checked first, so this Read returns true and moves to
                            // the first row.
                            reader.Read();
                            Retorno.conta_pagar_receber_id = int.Parse(reader["conta_pagar_receber_id"].ToString());
                            // Non-nullable columns are read with typed getters that throw on SQL
                            // NULL. Only the dates, observacao, Emitente, codigo_migracao and
                            // sincronizado have fallbacks. Here NomePessoa is read without a null
                            // check, while LocalizarRegistro falls back to "".
                            Retorno.tipo = reader.GetString(1);
                            Retorno.pessoa_id = reader.GetInt32(2);
                            Retorno.plano_conta_id = reader.GetInt32(3);
                            Retorno.centro_receita_id = reader.GetInt32(4);
                            Retorno.departamento_id = reader.GetInt32(5);
                            Retorno.tipo_documento_id = reader.GetInt32(6);
                            Retorno.nf_entrada_id = reader.GetInt32(7);
                            Retorno.nf_saida_id = reader.GetInt32(8);
                            Retorno.numero_documento = reader.GetString(9);
                            Retorno.data_lancamento = reader.IsDBNull(10) ? default(DateTime?) : reader.GetDateTime(10);
                            Retorno.data_emissao = reader.IsDBNull(11) ? default(DateTime?) : reader.GetDateTime(11);
                            Retorno.data_vencimento = reader.IsDBNull(12) ? default(DateTime?) : reader.GetDateTime(12);
                            Retorno.valor_nota = reader.GetDecimal(13);
                            Retorno.valor_documento = reader.GetDecimal(14);
                            Retorno.valor = reader.GetDecimal(15);
                            Retorno.valor_atualizado = reader.GetDecimal(16);
                            Retorno.valor_desconto = reader.GetDecimal(17);
                            Retorno.valor_juros = reader.GetDecimal(18);
                            Retorno.valor_pago = reader.GetDecimal(19);
                            Retorno.data_pagamento = reader.IsDBNull(20) ? default(DateTime?) : reader.GetDateTime(20);
                            Retorno.data_devolucao = reader.IsDBNull(21) ? default(DateTime?) : reader.GetDateTime(21);
                            Retorno.conta_bancaria_id = reader.GetInt32(22);
                            Retorno.agencia = reader.GetString(23);
                            Retorno.banco_id = reader.GetInt32(24);
                            Retorno.emitente_id = reader.GetInt32(25);
                            Retorno.local_pagamento_id = reader.GetInt32(26);
                            Retorno.observacao = reader.IsDBNull(27) ? "" : reader.GetString(27);
                            Retorno.conciliado = reader.GetString(28);
                            Retorno.cheque_devolvido = reader.GetString(29);
                            Retorno.alinea = reader.GetString(30);
                            Retorno.situacao = reader.GetString(31);
                            Retorno.receber_pagar = reader.GetString(32);
                            Retorno.pagamento_id = reader.GetInt32(33);
                            Retorno.forma_pagamento_id = reader.GetInt32(34);
                            Retorno.NomePessoa = reader.GetString(35);
                            Retorno.conta_pagar_receber_filha_id = reader.GetInt32(36);
                            Retorno.valor_atual = reader.GetDecimal(37);
                            Retorno.conta_emitente = reader.GetString(38);
                            Retorno.Emitente = reader.IsDBNull(39) ? "" : reader.GetString(39);
                            // NULL falls back to "0" for codigo_migracao and "N" for sincronizado,
                            // the same text values the other readers in this class use.
                            Retorno.codigo_migracao = reader.IsDBNull(40) ? "0" : reader.GetString(40);
                            Retorno.sincronizado = reader.IsDBNull(41) ? "N" : reader.GetString(41);
                        }
                    }
                }
            }
            catch (Exception ex)
            {

                throw ex;
            }
            return Retorno;
        }

        /// <summary>
        /// Returns true when no title of the incoming invoice has a payment date, and false when at
        /// least one does. For an invoice with three installments, one of them paid, the TOP 1
        /// query returns a row and the answer is false. An invoice with no titles at all gives
        /// true.
        /// </summary>
        public Boolean VerificaBoletoFechado(int IdNfEntrada)
        {
            string Sql = " SELECT TOP 1 nf_entrada_id " +
                         " FROM conta_pagar_receber(NOLOCK) " +
                         "  WHERE nf_entrada_id = @nf_entrada_id " +
                         "  AND data_pagamento IS NOT NULL ";
            // NOLOCK lets the check see payments from other sessions that are not yet committed,
            // so its answer can reflect work that is later rolled back.
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = Sql;
                    command.Parameters.Add("@nf_entrada_id", SqlDbType.Int).Value = IdNfEntrada;
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            return false;
                        }
                        else
                        {
                            return true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The same check for outgoing invoices, keyed by nf_saida_id: true when none of the
        /// invoice's titles has a payment date.
        /// </summary>
        public Boolean VerificaBoletoFechadoSaida(int IdNfSaida)
        {
            string Sql = " SELECT TOP 1 nf_saida_id " +
                        " FROM conta_pagar_receber(NOLOCK) " +
                        "  WHERE nf_saida_id = @nf_saida_id " +
                        "  AND data_pagamento IS NOT NULL ";
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = Sql;
                    command.Parameters.Add("@nf_saida_id", SqlDbType.Int).Value = IdNfSaida;
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            return false;
                        }
                        else
                        {
                            return true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        //
        // Localiza um Registro 
        //
        public ContaPagarReceber LocalizarRegistro(int IdContaPagarReceber, SqlTransaction tran = null)
        {
            // Loads one title by key, optionally inside tran so it can see rows that the same
            // transaction has just written. Returns null when the key does not exist. It copies
            // more columns than LocalizarPagamento: the write-off timestamp and user, and the two
            // boleto flags, which fall back to "N" when NULL.
            ContaPagarReceber Retorno = null;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = sSqlPadrao + " WHERE conta_pagar_receber_id=@Id";
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = IdContaPagarReceber;
                    if (tran != null)
                    {
                        command.Transaction = tran;
                    }
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            Retorno = new ContaPagarReceber();
                            reader.Read();
                            Retorno.conta_pagar_receber_id = int.Parse(reader["conta_pagar_receber_id"].ToString());
                            Retorno.tipo = reader.GetString(1);
                            Retorno.pessoa_id = reader.GetInt32(2);
                            Retorno.plano_conta_id = reader.GetInt32(3);
                            Retorno.centro_receita_id = reader.GetInt32(4);
                            Retorno.departamento_id = reader.GetInt32(5);
                            Retorno.tipo_documento_id = reader.GetInt32(6);
                            Retorno.nf_entrada_id = reader.GetInt32(7);
                            Retorno.nf_saida_id = reader.GetInt32(8);
                            Retorno.numero_documento = reader.GetString(9);
                            Retorno.data_lancamento = reader.IsDBNull(10) ? default(DateTime?) : reader.GetDateTime(10);
                            Retorno.data_emissao = reader.IsDBNull(11) ? default(DateTime?) : reader.GetDateTime(11);
                            Retorno.data_vencimento = reader.IsDBNull(12) ? default(DateTime?) : reader.GetDateTime(12);
                            Retorno.valor_nota = reader.GetDecimal(13);
                            Retorno.valor_documento = reader.GetDecimal(14);
                            Retorno.valor = reader.GetDecimal(15);
                            Retorno.valor_atualizado = reader.GetDecimal(16);
                            Retorno.valor_desconto = reader.GetDecimal(17);
                            Retorno.valor_juros = reader.GetDecimal(18);
                            Retorno.valor_pago = reader.GetDecimal(19);
                            Retorno.data_pagamento = reader.IsDBNull(20) ? default(DateTime?) : reader.GetDateTime(20);
                            Retorno.data_devolucao = reader.IsDBNull(21) ? default(DateTime?) : reader.GetDateTime(21);
                            Retorno.conta_bancaria_id = reader.GetInt32(22);
                            Retorno.agencia = reader.GetString(23);
                            Retorno.banco_id = reader.GetInt32(24);
                            Retorno.emitente_id = reader.GetInt32(25);
                            Retorno.local_pagamento_id = reader.GetInt32(26);
                            Retorno.observacao = reader.IsDBNull(27) ? "" : reader.GetString(27);
                            Retorno.conciliado = reader.GetString(28);
                            Retorno.cheque_devolvido = reader.GetString(29);
                            Retorno.alinea = reader.GetString(30);
                            Retorno.situacao = reader.GetString(31);
                            Retorno.receber_pagar = reader.GetString(32);
                            Retorno.pagamento_id = reader.GetInt32(33);
                            Retorno.forma_pagamento_id = reader.GetInt32(34);
                            Retorno.NomePessoa = reader.IsDBNull(35) ? "" : reader.GetString(35);
                            Retorno.conta_pagar_receber_filha_id = reader.GetInt32(36);
                            Retorno.valor_atual = reader.GetDecimal(37);
                            Retorno.conta_emitente = reader.GetString(38);
                            Retorno.Emitente = reader.IsDBNull(39) ? "" : reader.GetString(39);
                            Retorno.codigo_migracao = reader.IsDBNull(40) ? "0" : reader.GetString(40);
                            Retorno.sincronizado = reader.IsDBNull(41) ? "N" : reader.GetString(41);
                            // Ordinals 43 to 46 are the last four columns of sSqlPadrao.
                            // usuario_baixa_id is read with GetInt32 and throws if that column is
                            // NULL.
                            Retorno.data_hora_baixa = reader.IsDBNull(43) ? default(DateTime?) : reader.GetDateTime(43);
                            Retorno.usuario_baixa_id = reader.GetInt32(44);
                            Retorno.boleto_impresso = reader.IsDBNull(45) ? "N" : reader.GetString(45);
                            Retorno.boleto_enviado = reader.IsDBNull(46) ? "N" : reader.GetString(46);
                    }
                }
            }
            }
            catch (Exception ex)
            {

                throw ex;
            }
            return Retorno;
        }


        //
        // Todos Registros
        //
        public IEnumerable<ContaPagarReceber> FaturaNfe(int IdNotaFiscal, String Tipo)
        {

            // Lists an invoice's installments, filling only document number, due date, note value
            // and document value. "E" reads by nf_entrada_id without ordering; "S" reads by
            // nf_saida_id ordered by due date. Any other Tipo leaves CommandText empty, and
            // ExecuteReader then fails. As an iterator, nothing runs until the result is
            // enumerated, and the open reader keeps the connection busy until enumeration ends or
            // is disposed.
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                if (Tipo == "E")
                {
                    command.CommandText = sSqlPadrao + " WHERE nf_entrada_id=@Id ";
                }
                if (Tipo == "S")
                {
                    // Ordering by due date means the first element is the earliest installment of
                    // the outgoing invoice.
                    command.CommandText = sSqlPadrao + " WHERE nf_saida_id=@Id ORDER BY CP.data_vencimento ";
                }
                command.Parameters.Add("@Id", SqlDbType.Int).Value = IdNotaFiscal;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        ContaPagarReceber model = new ContaPagarReceber
                        {
                            numero_documento = reader.GetString(9),
                            data_vencimento = reader.IsDBNull(12) ? default(DateTime?) : reader.GetDateTime(12),
                            valor_nota = reader.GetDecimal(13),
                            valor_documento = reader.GetDecimal(14)
                        };
                        yield return model;
                    }
                }
            }
        }


        /// <summary>
        /// Yields the third-party cheque titles (tipo CHR) that have a payment date, linked to an
        /// incoming invoice ("E"), an outgoing invoice ("S") or a payment ("P"). Vencimento is read
        /// without a null check, so every such cheque needs a due date. Emitente comes from ordinal
        /// 39, the issuer name from the second pessoa join.
        /// </summary>
        public IEnumerable<ChequeTerceiro> ChequeTerceiro(int IdNotaFiscal, String Tipo)
        {

            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                if (Tipo == "E")
                {
                    command.CommandText = sSqlPadrao + " WHERE nf_entrada_id=@Id and tipo = 'CHR' and data_pagamento is not null ";
                }
                if (Tipo == "S")
                {
                    command.CommandText = sSqlPadrao + " WHERE nf_saida_id=@Id and tipo = 'CHR' and data_pagamento is not null ";
                }
                if (Tipo == "P")
                {
                    // This branch qualifies the columns with CP, while the "E" and "S" branches
                    // leave them unqualified. The filters are otherwise the same.
                    command.CommandText = sSqlPadrao + " WHERE CP.pagamento_id=@Id and CP.tipo = 'CHR' and CP.data_pagamento is not null ";
                }
                command.Parameters.Add("@Id", SqlDbType.Int).Value = IdNotaFiscal;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new ChequeTerceiro
                        {
                            IdCheque = int.Parse(reader["conta_pagar_receber_id"].ToString()),
                            Numero = reader.GetString(9),
                            Emitente = reader.GetString(39),
                            Vencimento = reader.GetDateTime(12),
                            Valor = reader.GetDecimal(15)
                        };
                    }
                }
            }
        }

        /// <summary>
        /// Uses its own SELECT, joined to conta_bancaria and departamento, so titles whose bank
        /// account or department has no matching row are left out. Every branch returns only unpaid
        /// rows. The key and title type per Tipo are: "E" incoming invoice with CHE, "S" outgoing
        /// invoice with CHR, "P" payment with CHE, "R" payment with CHR, and "E_S" outgoing invoice
        /// with CHE.
        /// </summary>
        public IEnumerable<ChequeProprio> ChequeProprio(int Id, String Tipo)
        {
            string Sql = " SELECT CR.numero_documento , CR.data_vencimento , CR.valor , CB.conta_bancaria_id , D.departamento_id " +
                         " FROM conta_pagar_receber CR " +
                         " INNER JOIN conta_bancaria CB ON (CB.conta_bancaria_id = CR.conta_bancaria_id) " +
                         " INNER JOIN departamento D ON (D.departamento_id = CR.departamento_id)";

            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                if (Tipo == "E")
                {
                    command.CommandText = Sql + " WHERE CR.nf_entrada_id=@Id and CR.tipo = 'CHE' and CR.data_pagamento is null ";
                }
                if (Tipo == "S")
                {
                    command.CommandText = Sql + " WHERE CR.nf_saida_id=@Id and CR.tipo = 'CHR' and CR.data_pagamento is null ";
                }
                if (Tipo == "P")
                {
                    command.CommandText = Sql + " WHERE CR.pagamento_id=@Id and CR.tipo = 'CHE' and CR.data_pagamento is null ";
                }
                if (Tipo == "R")
                {
                    command.CommandText = Sql + " WHERE CR.pagamento_id=@Id and CR.tipo = 'CHR' and CR.data_pagamento is null ";
                }
                if (Tipo == "E_S")
                {
                    command.CommandText = Sql + " WHERE CR.nf_saida_id=@Id and CR.tipo = 'CHE' and CR.data_pagamento is null ";
                }
                command.Parameters.Add("@Id", SqlDbType.Int).Value = Id;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Ordinals follow this method's own SELECT list: 0 number, 1 due date, 2
                        // value, 3 bank account, 4 department. The due date is read without a null
                        // check.
                        yield return new ChequeProprio
                        {
                            Numero = reader.GetString(0),
                            Vencimento = reader.GetDateTime(1),
                            Valor = reader.GetDecimal(2),
                            Departamento = reader.GetInt32(4),
                            ContaBancaria = reader.GetInt32(3)
                        };
                    }
                }
            }
        }

        /// <summary>
        /// Maps invoice titles into ContaPagarReceberFaturas without the title id or any payment
        /// field. "E" takes the CP titles of an incoming invoice. "S" takes CR titles and "E_S" CP
        /// titles of an outgoing invoice, both only where conta_pagar_receber_filha_id is 0. "CF"
        /// takes every title of a freight document, of any type.
        /// </summary>
        public IEnumerable<ContaPagarReceberFaturas> Faturas(int IdNotaFiscal, String Tipo)
        {

            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                if (Tipo == "E")
                {
                    command.CommandText = sSqlPadrao + " WHERE nf_entrada_id=@Id and tipo = 'CP'";
                }
                if (Tipo == "S")
                {
                    command.CommandText = sSqlPadrao + " WHERE nf_saida_id=@Id and tipo = 'CR' and conta_pagar_receber_filha_id =  0";
                }
                if (Tipo == "E_S")
                {
                    command.CommandText = sSqlPadrao + " WHERE nf_saida_id=@Id and tipo = 'CP' and conta_pagar_receber_filha_id =  0";
                }
                if (Tipo == "CF")
                {
                    command.CommandText = sSqlPadrao + " WHERE conhecimento_frete_id=@Id";
                }
                command.Parameters.Add("@Id", SqlDbType.Int).Value = IdNotaFiscal;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        ContaPagarReceberFaturas model = new ContaPagarReceberFaturas
                        {
                            Tipo = reader.GetString(1),
                            IdPessoa = reader.GetInt32(2),
                            IdplanoConta = reader.GetInt32(3),
                            IdCentroReceita = reader.GetInt32(4),
                            IdDepartamento = reader.GetInt32(5),
                            IdTipoDocumento = reader.GetInt32(6),
                            IdNfEntrada = reader.GetInt32(7),
                            IdNfSaida = reader.GetInt32(8),
                            NumeroDocumento = reader.GetString(9),
                            DataLancamento = reader.IsDBNull(10) ? default(DateTime?) : reader.GetDateTime(10),
                            DataEmissao = reader.IsDBNull(11) ? default(DateTime?) : reader.GetDateTime(11),
                            DataVencimento = reader.IsDBNull(12) ? default(DateTime?) : reader.GetDateTime(12),
                            ValorNota = reader.GetDecimal(13),
                            ValorDocumento = reader.GetDecimal(14),
                            Valor = reader.GetDecimal(15),
                            IdContaBancaria = reader.GetInt32(22)

                        };
                        yield return model;
                    }
                }
            }
        }

        /// <summary>
        /// Returns an invoice's installment count and total value, in Parcelas and valor_nota. An
        /// aggregate without GROUP BY always returns one row, so the result is never null once the
        /// query runs. An invoice with no titles gives 0 and 0; one with installments of 100.00,
        /// 100.00 and 50.00 gives 3 and 250.00.
        /// </summary>
        public ContaPagarReceber LocalizarFatura(int IdNotaFiscal, String Tipo)
        {
            ContaPagarReceber Retorno = null;
            try
            {

                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    // The statement has no type filter, so every title of the invoice, whatever
                    // its tipo, is counted and summed.
                    string SqlInterno = "SELECT COUNT(*) as parcelas, "+
                                        "Sum(valor) as Total " +
                                        "FROM conta_pagar_receber (NOLOCK) ";
                    if (Tipo == "E")
                    {
                        command.CommandText = SqlInterno + " WHERE nf_entrada_id=@Id";
                    }
                    if (Tipo == "S")
                    {
                        command.CommandText = SqlInterno + " WHERE nf_saida_id=@Id";
                    }
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = IdNotaFiscal;

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            Retorno = new ContaPagarReceber();
                            reader.Read();
                            // SUM over no rows yields NULL, hence the 0 fallback. COUNT(*) is
                            // never NULL, but it is read with the same guard.
                            Retorno.Parcelas = !reader.IsDBNull(0) ? reader.GetInt32(0) : 0;
                            Retorno.valor_nota = !reader.IsDBNull(1) ? reader.GetDecimal(1) : 0;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return Retorno;
        }

        /// <summary>
        /// Looks up bank, agency and account for an issuer and account number already stored on
        /// some title, or returns null when none matches. With several matching titles, the first
        /// row read is used. agencia is read without a null check.
        /// </summary>
        public ContaPagarReceber DadosEmitente(int IdEmitente, string ContaEmitente)
        {
            ContaPagarReceber Retorno = null;
            try
            {

                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    string SqlInterno = "  SELECT banco_id , agencia , conta_emitente " +
                                        "  FROM conta_pagar_receber " +
                                        "  WHERE emitente_id = @emitente_id and conta_emitente = @conta_emitente";
                    command.CommandText = SqlInterno;
                    command.Parameters.Add("@emitente_id", SqlDbType.Int).Value = IdEmitente;
                    command.Parameters.Add("@conta_emitente", SqlDbType.NVarChar).Value = ContaEmitente;
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            Retorno = new ContaPagarReceber();
                            reader.Read();
                            Retorno.banco_id = reader.GetInt32(0);
                            Retorno.agencia = reader.GetString(1);
                            Retorno.conta_emitente = reader.GetString(2);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return Retorno;
        }
        //
        // Todos Registros Spartanos
        //
        public DataTable getDataTable(string WHERE)
        {
            // WHERE is appended to sSqlPadrao as given, so it must start with a space and hold a
            // clause valid after the joins, such as " WHERE CP.tipo = 'CR'". No transaction is
            // attached.
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = sSqlPadrao + WHERE;
                try
                {
                    SqlDataAdapter adapter = new SqlDataAdapter(command);
                    DataTable tabela = new DataTable();
                    // Fill opens the connection itself when it is closed and closes it again
                    // afterwards. It renames the second nome_pessoa column, giving it a numeric
                    // suffix, so the issuer name appears as nome_pessoa1 in the table.
                    adapter.Fill(tabela);
                    return tabela;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }
        //
        // Todos Registros M2
        //
        public IEnumerable<ContaPagarReceber> TodosRegistros(String cWHERE, SqlTransaction Tran = null)
        {

            // Full listing of titles. cWHERE is appended after the joins as given and must start
            // with a space; an empty string lists every title, and so does null, which
            // concatenates as nothing. Tran is optional so the listing can see uncommitted rows
            // from the caller's transaction. Because this is an iterator, the query runs at the
            // first MoveNext, and Tran must still be open then.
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
                        // Maps ordinals 0 to 42, so the write-off and boleto columns 43 to 46 are
                        // not copied. NomePessoa, agencia and the other string columns read
                        // without a guard throw when NULL.
                        ContaPagarReceber model = new ContaPagarReceber
                        {
                            conta_pagar_receber_id = int.Parse(reader["conta_pagar_receber_id"].ToString()),
                            tipo = reader.GetString(1),
                            pessoa_id = reader.GetInt32(2),
                            plano_conta_id = reader.GetInt32(3),
                            centro_receita_id = reader.GetInt32(4),
                            departamento_id = reader.GetInt32(5),
                            tipo_documento_id = reader.GetInt32(6),
                            nf_entrada_id = reader.GetInt32(7),
                            nf_saida_id = reader.GetInt32(8),
                            numero_documento = reader.GetString(9),
                            data_lancamento = reader.IsDBNull(10) ? default(DateTime?) : reader.GetDateTime(10),
                            data_emissao = reader.IsDBNull(11) ? default(DateTime?) : reader.GetDateTime(11),
                            data_vencimento = reader.IsDBNull(12) ? default(DateTime?) : reader.GetDateTime(12),
                            valor_nota = reader.GetDecimal(13),
                            valor_documento = reader.GetDecimal(14),
                            valor = reader.GetDecimal(15),
                            valor_atualizado = reader.GetDecimal(16),
                            valor_desconto = reader.GetDecimal(17),
                            valor_juros = reader.GetDecimal(18),
                            valor_pago = reader.GetDecimal(19),
                            data_pagamento = reader.IsDBNull(20) ? default(DateTime?) : reader.GetDateTime(20),
                            data_devolucao = reader.IsDBNull(21) ? default(DateTime?) : reader.GetDateTime(21),
                            conta_bancaria_id = reader.GetInt32(22),
                            agencia = reader.GetString(23),
                            banco_id = reader.GetInt32(24),
                            emitente_id = reader.GetInt32(25),
                            local_pagamento_id = reader.GetInt32(26),
                            observacao = !reader.IsDBNull(27) ? reader.GetString(27) : "",
                            conciliado = reader.GetString(28),
                            cheque_devolvido = reader.GetString(29),
                            alinea = reader.GetString(30),
                            situacao = reader.GetString(31),
                            receber_pagar = reader.GetString(32),
                            pagamento_id = reader.GetInt32(33),
                            forma_pagamento_id = reader.GetInt32(34),
                            NomePessoa = reader.GetString(35),
                            conta_pagar_receber_filha_id = reader.GetInt32(36),
                            valor_atual = reader.GetDecimal(37),
                            conta_emitente = !reader.IsDBNull(38) ? reader.GetString(38) : "",
                            Emitente = !reader.IsDBNull(39) ? reader.GetString(39) : "",
                            codigo_migracao = !reader.IsDBNull(40) ? reader.GetString(40) : "0",
                            sincronizado = !reader.IsDBNull(41) ? reader.GetString(41) : "N",
                            empresa_id = !reader.IsDBNull(42) ? reader.GetInt32(42) : 0,
                        };
                        yield return model;
                    }
                }
            }
        }

        public IEnumerable<ContaPagarReceber> TodosRegistros_Tabela(String cWHERE, SqlTransaction Tran)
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
                        ContaPagarReceber model = new ContaPagarReceber
                        {
                            conta_pagar_receber_id = int.Parse(reader["conta_pagar_receber_id"].ToString()),
                            tipo = reader.GetString(1),
                            pessoa_id = reader.GetInt32(2),
                            plano_conta_id = reader.GetInt32(3),
                            centro_receita_id = reader.GetInt32(4),
                            departamento_id = reader.GetInt32(5),
                            tipo_documento_id = reader.GetInt32(6),
                            nf_entrada_id = reader.GetInt32(7),
                            nf_saida_id = reader.GetInt32(8),
                            numero_documento = reader.GetString(9),
                            data_lancamento = reader.IsDBNull(10) ? default(DateTime?) : reader.GetDateTime(10),
                            data_emissao = reader.IsDBNull(11) ? default(DateTime?) : reader.GetDateTime(11),
                            data_vencimento = reader.IsDBNull(12) ? default(DateTime?) : reader.GetDateTime(12),
                            valor_nota = reader.GetDecimal(13),
                            valor_documento = reader.GetDecimal(14),
                            valor = reader.GetDecimal(15),
                            valor_atualizado = reader.GetDecimal(16),
                            valor_desconto = reader.GetDecimal(17),
                            valor_juros = reader.GetDecimal(18),
                            valor_pago = reader.GetDecimal(19),
                            data_pagamento = reader.IsDBNull(20) ? default(DateTime?) : reader.GetDateTime(20),
                            data_devolucao = reader.IsDBNull(21) ? default(DateTime?) : reader.GetDateTime(21),
                            conta_bancaria_id = reader.GetInt32(22),
                            agencia = reader.GetString(23),
                            banco_id = reader.GetInt32(24),
                            emitente_id = reader.GetInt32(25),
                            local_pagamento_id = reader.GetInt32(26),
                            observacao = !reader.IsDBNull(27) ? reader.GetString(27) : "",
                            conciliado = reader.GetString(28),
                            cheque_devolvido = reader.GetString(29),
                            alinea = reader.GetString(30),
                            situacao = reader.GetString(31),
                            receber_pagar = reader.GetString(32),
                            pagamento_id = reader.GetInt32(33),
                            forma_pagamento_id = reader.GetInt32(34),
                            conta_pagar_receber_filha_id = reader.GetInt32(36),
                            valor_atual = reader.GetDecimal(37),
                            conta_emitente = !reader.IsDBNull(38) ? reader.GetString(38) : "",
                        };
                        yield return model;
                    }
                }
            }
        }

        /// <summary>
        /// Runs the caller's complete SQL and maps a fixed column layout. conta_pagar_receber_id is
        /// read by name; then ordinal 1 is due date, 2 value, 3 document number, 4 name, 5 CPF, and
        /// 6 to 11 the address parts. No column has a null check, so the query must not return NULL
        /// in any of them.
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
                        ContaPagarReceberTitulo model = new ContaPagarReceberTitulo
                        {
                            conta_pagar_receber_id = int.Parse(reader["conta_pagar_receber_id"].ToString()),
                            data_vencimento  = reader.GetDateTime(1),
                            valor  = reader.GetDecimal(2),
                            numero_documento  = reader.GetString(3),
                            nome_pessoa  = reader.GetString(4),
                            cpf  = reader.GetString(5),
                            logradouro  = reader.GetString(6),
                            numero  = reader.GetString(7),
                            bairro  = reader.GetString(8),
                            cidade  = reader.GetString(9),
                            estado  = reader.GetString(10),
                            cep  = reader.GetString(11)
                           
                        };
                        yield return model;
                    }
                }
            }
        }

        /// <summary>
        /// Report reader over caller-built SQL. The query must return eleven columns in this order:
        /// document number, document type name, person name, issue date, due date, value, paid
        /// value, payment date, note, issuer account and bank name. Every column accepts NULL,
        /// which becomes "", 0 or an empty date.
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
                        ContaPagarReceber model = new ContaPagarReceber 
                        { 
                            numero_documento = !reader.IsDBNull(0) ? reader.GetString(0) : "",
                            nome_tipo_documento = !reader.IsDBNull(1) ? reader.GetString(1) : "",
                            nome_pessoa = !reader.IsDBNull(2) ? reader.GetString(2) : "",
                            data_emissao = reader.IsDBNull(3) ? default(DateTime?) : reader.GetDateTime(3),
                            data_vencimento = reader.IsDBNull(4) ? default(DateTime?) : reader.GetDateTime(4),
                            valor = !reader.IsDBNull(5) ? reader.GetDecimal(5) : 0,
                            valor_pago = !reader.IsDBNull(6) ? reader.GetDecimal(6) : 0,
                            data_pagamento = reader.IsDBNull(7) ? default(DateTime?) : reader.GetDateTime(7),
                            observacao = !reader.IsDBNull(8) ? reader.GetString(8) : "",
                            conta_emitente = !reader.IsDBNull(9) ? reader.GetString(9) : "",
                            nome_banco = !reader.IsDBNull(10) ? reader.GetString(10) : "",
                        };
                        yield return model;
                    }
                }
            }
        }

        /// <summary>
        /// Expects eight columns in this order: document number, document type name, person name,
        /// issue date, due date, value, full address and customer phone. Each accepts NULL.
        /// </summary>
        public IEnumerable<ContaPagarReceber> RelCartaCobranca(string Sql)
        {

            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = Sql;
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        ContaPagarReceber model = new ContaPagarReceber
                        {
                            numero_documento = !reader.IsDBNull(0) ? reader.GetString(0) : "",
                            nome_tipo_documento = !reader.IsDBNull(1) ? reader.GetString(1) : "",
                            nome_pessoa = !reader.IsDBNull(2) ? reader.GetString(2) : "",
                            data_emissao = reader.IsDBNull(3) ? default(DateTime?) : reader.GetDateTime(3),
                            data_vencimento = reader.IsDBNull(4) ? default(DateTime?) : reader.GetDateTime(4),
                            valor = !reader.IsDBNull(5) ? reader.GetDecimal(5) : 0,
                            endereco_completo = !reader.IsDBNull(6) ? reader.GetString(6) : "",
                            telefone_cliente = !reader.IsDBNull(7) ? reader.GetString(7) : ""
                        };
                        yield return model;
                    }
                }
            }
        }

        /// <summary>
        /// Expects the same first nine columns as ContaPagarAnalitico, then tipo at ordinal 9 and
        /// plan-of-accounts name at ordinal 10.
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
                        ContaPagarReceber model = new ContaPagarReceber
                        {
                            numero_documento = !reader.IsDBNull(0) ? reader.GetString(0) : "",
                            nome_tipo_documento = !reader.IsDBNull(1) ? reader.GetString(1) : "",
                            nome_pessoa = !reader.IsDBNull(2) ? reader.GetString(2) : "",
                            data_emissao = reader.IsDBNull(3) ? default(DateTime?) : reader.GetDateTime(3),
                            data_vencimento = reader.IsDBNull(4) ? default(DateTime?) : reader.GetDateTime(4),
                            valor = !reader.IsDBNull(5) ? reader.GetDecimal(5) : 0,
                            valor_pago = !reader.IsDBNull(6) ? reader.GetDecimal(6) : 0,
                            data_pagamento = reader.IsDBNull(7) ? default(DateTime?) : reader.GetDateTime(7),
                            observacao = !reader.IsDBNull(8) ? reader.GetString(8) : "",
                            tipo = !reader.IsDBNull(9) ? reader.GetString(9) : "",
                            plano_conta_nome = !reader.IsDBNull(10) ? reader.GetString(10) : "",
                            
                        };
                        yield return model;
                    }
                }
            }
        }

        /// <summary>
        /// Expects ten columns, each accepting NULL: document number, bank name, issuer account,
        /// agency, person name, issue date, due date, value, paid value and payment date.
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
                        ContaPagarReceber model = new ContaPagarReceber
                        {
                            numero_documento = !reader.IsDBNull(0) ? reader.GetString(0) : "",
                            nome_banco = !reader.IsDBNull(1) ? reader.GetString(1) : "",
                            conta_emitente = !reader.IsDBNull(2) ? reader.GetString(2) : "",
                            agencia = !reader.IsDBNull(3) ? reader.GetString(3) : "",
                            nome_pessoa = !reader.IsDBNull(4) ? reader.GetString(4) : "",
                            data_emissao = reader.IsDBNull(5) ? default(DateTime?) : reader.GetDateTime(5),
                            data_vencimento = reader.IsDBNull(6) ? default(DateTime?) : reader.GetDateTime(6),
                            valor = !reader.IsDBNull(7) ? reader.GetDecimal(7) : 0,
                            valor_pago = !reader.IsDBNull(8) ? reader.GetDecimal(8) : 0,
                            data_pagamento = reader.IsDBNull(9) ? default(DateTime?) : reader.GetDateTime(9),
                        };
                        yield return model;
                    }
                }
            }
        }

        /// <summary>
        /// Expects nine columns, each accepting NULL, in this order: document number, person name,
        /// issue date, due date, value, paid value, payment date, issuer account and agency.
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
                        ContaPagarReceber model = new ContaPagarReceber
                        {
                            numero_documento = !reader.IsDBNull(0) ? reader.GetString(0) : "",
                            nome_pessoa = !reader.IsDBNull(1) ? reader.GetString(1) : "",
                            data_emissao = reader.IsDBNull(2) ? default(DateTime?) : reader.GetDateTime(2),
                            data_vencimento = reader.IsDBNull(3) ? default(DateTime?) : reader.GetDateTime(3),
                            valor = !reader.IsDBNull(4) ? reader.GetDecimal(4) : 0,
                            valor_pago = !reader.IsDBNull(5) ? reader.GetDecimal(5) : 0,
                            data_pagamento = reader.IsDBNull(6) ? default(DateTime?) : reader.GetDateTime(6),
                            conta_emitente = !reader.IsDBNull(7) ? reader.GetString(7) : "",
                            agencia = !reader.IsDBNull(8) ? reader.GetString(8) : "",
                        };
                        yield return model;
                    }
                }
            }
        }

        /// <summary>
        /// Expects four columns: account code, account description, value and tipo. NULL becomes ""
        /// or 0.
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
                        ResumoFinanceiro model = new ResumoFinanceiro
                        {
                            plano_conta_cod_conta = !reader.IsDBNull(0) ? reader.GetString (0) : "",
                            plano_descricao = !reader.IsDBNull(1) ? reader.GetString (1) : "", 
                            valor = !reader.IsDBNull(2) ? reader.GetDecimal(2) : 0,
                            tipo = !reader.IsDBNull (3) ? reader.GetString (3) : "" 
                        };
                        yield return model;
                    }
                }
            }
        }

        /// <summary>
        /// Reads ordinals 0, 1, 2 and 4 and skips whatever the query puts at 3. The query must
        /// therefore return at least five columns, with the amount in the fifth.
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
                        ResumoFinanceiro model = new ResumoFinanceiro
                        {
                            forma_pagamento_id = !reader.IsDBNull(0) ? reader.GetInt32(0) : 0,
                            forma_pagamento_nome  = !reader.IsDBNull(1) ? reader.GetString(1) : "",
                            tipo = !reader.IsDBNull(2) ? reader.GetString(2) : "",
                            valor = !reader.IsDBNull(4) ? reader.GetDecimal(4) : 0
                        };
                        yield return model;
                    }
                }
            }
        }

        /// <summary>
        /// Expects six columns: code, name, value, paid value, discount and interest. A NULL amount
        /// becomes 0.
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
                        RelContasPagarReceberSintetico model = new RelContasPagarReceberSintetico
                        {
                            codigo = !reader.IsDBNull(0) ? reader.GetString(0) : "",
                            Nome = !reader.IsDBNull(1) ? reader.GetString(1) : "",
                            Valor = !reader.IsDBNull(2) ? reader.GetDecimal(2) : 0,
                            ValorPago = !reader.IsDBNull(3) ? reader.GetDecimal(3) : 0,
                            ValorDesconto = !reader.IsDBNull(4) ? reader.GetDecimal (4) : 0,
                            ValorJuros = !reader.IsDBNull(5) ? reader.GetDecimal(5) : 0,

                        };
                        yield return model;
                    }
                }
            }
        }

        /// <summary>
        /// Expects three columns: name, value and paid value. codigo, ValorDesconto and ValorJuros
        /// are not set here.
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
                        RelContasPagarReceberSintetico model = new RelContasPagarReceberSintetico
                        {
                            Nome = !reader.IsDBNull(0) ? reader.GetString(0) : "",
                            Valor = !reader.IsDBNull(1) ? reader.GetDecimal(1) : 0,
                            ValorPago = !reader.IsDBNull(2) ? reader.GetDecimal(2) : 0,
                        };
                        yield return model;
                    }
                }
            }
        }

        /// <summary>
        /// Expects four columns: debit value, account code, account name and expense type. A NULL
        /// debit becomes 0.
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
                        DRE model = new DRE
                        {
                            valor_debito = !reader.IsDBNull(0) ? reader.GetDecimal(0) : 0,
                            codigo_conta = !reader.IsDBNull(1) ? reader.GetString(1) : "",
                            nome_conta = !reader.IsDBNull(2) ? reader.GetString(2) : "",
                            tipo_despesa = !reader.IsDBNull(3) ? reader.GetString(3) : "",
                        };
                        yield return model;
                    }
                }
            }
        }

        /// <summary>
        /// Sets the title's boleto_impresso flag to 'S'. The readers treat a NULL flag as "N". An
        /// id that does not exist simply affects no row.
        /// </summary>
        public void AtualizaSituacaoImpressao(int IdContaPagarReceber, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = " UPDATE conta_pagar_receber " +
                                          " SET " +
                                          " boleto_impresso = 'S' " +
                                          " WHERE conta_pagar_receber_id = @conta_pagar_receber_id";
                    command.Parameters.Add("@conta_pagar_receber_id", SqlDbType.Int).Value = IdContaPagarReceber;
                    if (Tran != null)
                    {
                        command.Transaction = Tran;
                    }
                    command.ExecuteNonQuery();
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Sets boleto_enviado to 'S' and stores numero_remessa in one statement, so the flag and
        /// the number change together.
        /// </summary>
        public void AtualizaSituacaoEnvio(int IdContaPagarReceber, int numero_remessa, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = " UPDATE conta_pagar_receber " +
                                          " SET " +
                                          " boleto_enviado = 'S' ," +
                                          "  numero_remessa = @numero_remessa" +
                                          " WHERE conta_pagar_receber_id = @conta_pagar_receber_id";
                    command.Parameters.Add("@conta_pagar_receber_id", SqlDbType.Int).Value = IdContaPagarReceber;
                    command.Parameters.Add("@numero_remessa", SqlDbType.Int).Value = numero_remessa;
                    if (Tran != null)
                    {
                        command.Transaction = Tran;
                    }
                    command.ExecuteNonQuery();
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Expects six columns: a date, then receivables, payables, cheques issued, cheques
        /// received and cards. Each NULL amount becomes 0.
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
                        FluxoCaixa model = new FluxoCaixa
                        {
                            Data = reader.IsDBNull(0) ? default(DateTime?) : reader.GetDateTime(0),
                            contas_receber = !reader.IsDBNull(1) ? reader.GetDecimal(1) : 0,
                            contas_pagar = !reader.IsDBNull(2) ? reader.GetDecimal(2) : 0,
                            cheques_emitidos = !reader.IsDBNull(3) ? reader.GetDecimal(3) : 0,
                            cheques_recebidos = !reader.IsDBNull(4) ? reader.GetDecimal(4) : 0,
                            cartoes = !reader.IsDBNull(5) ? reader.GetDecimal(5) : 0,

                        };
                        yield return model;
                    }
                }
            }
        }

        /// <summary>
        /// Sets only the sent flag and leaves numero_remessa unchanged. It takes no transaction, so
        /// it must be called when no transaction is pending on the connection.
        /// </summary>
        public void AtualizaSituacaoEnviados(int IdContaPagarReceber)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = " UPDATE conta_pagar_receber " +
                                          " SET " +
                                          " boleto_enviado = 'S' " +
                                          " WHERE conta_pagar_receber_id = @conta_pagar_receber_id";
                    command.Parameters.Add("@conta_pagar_receber_id", SqlDbType.Int).Value = IdContaPagarReceber;
                    command.ExecuteNonQuery();
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Expects five columns: document number, tipo, person name, due date and value, each
        /// accepting NULL.
        /// </summary>
        public IEnumerable<ContaPagarReceber> ListaContaPagarReceberValviRia(string Sql)
        {

            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = Sql;
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        ContaPagarReceber model = new ContaPagarReceber
                        {
                            numero_documento = !reader.IsDBNull(0) ? reader.GetString(0) : "",
                            tipo = !reader.IsDBNull(1) ? reader.GetString(1) : "",
                            nome_pessoa = !reader.IsDBNull(2) ? reader.GetString(2) : "",
                            data_vencimento = reader.IsDBNull(3) ? default(DateTime?) : reader.GetDateTime(3),
                            valor = !reader.IsDBNull(4) ? reader.GetDecimal(4) : 0,
                        };
                        yield return model;
                    }
                }
            }
        }

        /// <summary>
        /// Expects five columns: pessoa_id, value, due date, issue date and vendedor_id. NULL
        /// becomes 0 or an empty date.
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
                        ContaPagarReceber model = new ContaPagarReceber
                        {
                            pessoa_id = !reader.IsDBNull(0) ? reader.GetInt32(0) : 0,
                            valor = !reader.IsDBNull(1) ? reader.GetDecimal(1) : 0,
                            data_vencimento = reader.IsDBNull(2) ? default(DateTime?) : reader.GetDateTime(2),
                            data_emissao = reader.IsDBNull(3) ? default(DateTime?) : reader.GetDateTime(3),
                            vendedor_id = !reader.IsDBNull(4) ? reader.GetInt32(4) : 0,
                        };
                        yield return model;
                    }
                }
            }
        }

        /// <summary>
        /// Loads header data for one title: document number, person name, CPF/CNPJ and due date.
        /// Because the join to pessoa_documento is INNER, a person with no document row gives null.
        /// If the person has several document rows, only the first one read is used.
        /// </summary>
        public ContaPagarReceber DadosTitulo(int IdContaReceber)
        {

            string Sql = "SELECT C.numero_documento , P.nome_pessoa , PD.cpfcnpj, C.data_vencimento " +
                         " FROM conta_pagar_receber C(NOLOCK)" +
                         " INNER JOIN pessoa P (NOLOCK)ON(P.pessoa_id = C.pessoa_id)" +
                         " INNER JOIN pessoa_documento PD " +
                         " ON (PD.pessoa_id = P.pessoa_id) " +
                         " WHERE C.conta_pagar_receber_id = @conta_pagar_receber_id";
            ContaPagarReceber Retorno = null;
            try
            {

                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = Sql;
                    command.Parameters.Add("@conta_pagar_receber_id", SqlDbType.Int).Value = IdContaReceber;
                    // HasRows decides between a filled object and null, so callers must check for
                    // null before using the result.
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            Retorno = new ContaPagarReceber();
                            reader.Read();
                            Retorno.numero_documento = !reader.IsDBNull(0) ? reader.GetString(0) : "";
                            Retorno.nome_pessoa = !reader.IsDBNull(1) ? reader.GetString(1) : "";
                            Retorno.cpfcnpj = !reader.IsDBNull(2) ? reader.GetString(2) : "";
                            Retorno.data_vencimento = reader.IsDBNull(3) ? default(DateTime?) : reader.GetDateTime(3);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return Retorno;
        }

    }
}
