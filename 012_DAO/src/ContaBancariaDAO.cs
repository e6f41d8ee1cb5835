/*
 * Reads and writes rows of the conta_bancaria table over one SqlConnection supplied by the caller,
 * mapping each row to and from a ContaBancaria object that holds an account's bank, remittance and
 * billing settings. Inserts and updates bind model properties to named parameters. The static
 * ConexaoSql.SetarConexao flag decides two things: whether the database generates the key or the
 * model's key is written, and whether the change timestamp comes from the model or the local
 * clock. The full-row reads share the column list in sSqlPadrao, so their reader indexes depend on
 * its order. The connection must already be open for every method except getDataTable, and every
 * catch block rethrows, with insert and update first passing a message to MsgErroException.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using POJOS;
using DB;

namespace DAO {
    public class ContaBancariaDAO : IDao<ContaBancaria>, IDisposable {
        /// <summary>
        /// Borrowed connection, set once in the constructor and never opened, closed or disposed
        /// here; the caller owns its lifetime and must keep it open for these calls.
        /// </summary>
        private SqlConnection _connection;
        private string sSqlPadrao = "SELECT conta_bancaria_id "
        + ",        numero_conta "
        + ",        agencia   "
        + ",        banco_id  "
        + ",        plano_conta_id "
        + ",        listar_fluxocaixa "
        + ",        listar_dre  "
        + ",        data_cadastro  "
        + ",        usuario_cadastro_id  "
        + ",        data_ultima_alteracao "
        + ",         usuario_alteracao_id  "
        + ",        caminho_remessa"
        + ",        caminho_retorno "
        + "         ,codigo_cedente "
        + "         ,digito_cedente "
        + "         ,instrucao_1 "
        + "         ,instrucao_2 "
        + "         ,percentual_desconto "
        + "        ,percentual_juros_mora "
        + "         ,valor_multa "
        + "        ,dias_protestar "
        + "        ,operacao_conta "
        + "        ,digito_conta "
        + "        ,digito_agencia "
        + "        ,instrucao_3 "
        + "        ,instrucao_4 "
        + "        ,instrucao_5 "
        + "        ,instrucao_6 "
        + "        ,quantidade_dias_multa "
        + "        ,quantidade_dias_desconto "
        + "        ,convenio "
        + "         ,CNAB  "
        + "        ,digito_inicial_nosso_numero"
        + "        ,numero_remessa"
        + "        ,layout_boleto"
        + "        ,carteira"
        + "        ,variacao_carteira"
        + "        ,codigo_transmissao"
        + "        ,baixar_boleto_dias"
        + "        ,inativo "
        + "   FROM conta_bancaria (NOLOCK) ";

        /// <summary>
        /// Stores the connection without checking it; a null is only noticed later, when a method
        /// calls CreateCommand on it.
        /// </summary>
        public ContaBancariaDAO(SqlConnection connection) {
            this._connection = connection;
        }
        /// <summary>
        /// Inserts the model as a new row and returns the same instance with conta_bancaria_id set
        /// to the key the row was stored under. data_cadastro, data_ultima_alteracao and
        /// usuario_alteracao_id are not in either INSERT, so the database decides their values;
        /// empresa_id is written here although neither SELECT reads it back.
        /// </summary>
        public ContaBancaria InserirRegistro(ContaBancaria model) {
            try {
                using (SqlCommand command = _connection.CreateCommand()) {
                    command.CommandType = CommandType.Text;
                    // With the flag "1" the key comes from the table's identity: the statement
                    // omits conta_bancaria_id and ends with SET @id = SCOPE_IDENTITY(), which
                    // returns the identity generated by this INSERT in this scope, not one created
                    // by a trigger. The flag check before the @id parameter must stay in step with
                    // this one, because only this branch needs @id as output.
                    if (ConexaoSql.SetarConexao == "1") {
                        command.CommandText = "INSERT INTO conta_bancaria(numero_conta,agencia,banco_id,plano_conta_id,listar_fluxocaixa,listar_dre,usuario_cadastro_id  ,"
                        + "  caminho_remessa" + ", caminho_retorno" +
                        ", codigo_cedente" +
                        ", digito_cedente" +
                        ", instrucao_1" +
                        ", instrucao_2" +
                        ",  percentual_desconto" +
                        ", percentual_juros_mora" +
                        ", valor_multa" +
                        ", dias_protestar" +
                        ", operacao_conta" +
                        ",digito_conta" +
                        ", digito_agencia" +
                        ", empresa_id" +
                        ",  instrucao_3 " +
                        ", instrucao_4 " +
                        ", instrucao_5" +
                        ", instrucao_6" +
                        ", quantidade_dias_multa " +
                        ", quantidade_dias_desconto " +
                        ", convenio" +
                        ", CNAB" +
                        ", digito_inicial_nosso_numero" +
                        ", numero_remessa" +
                        ", layout_boleto" +
                        ", carteira" +
                        ",   variacao_carteira, codigo_transmissao, baixar_boleto_dias, inativo " +
                        " ) "
                        + " "
                        + " "
                        + " VALUES(@numero_conta,@agencia,@banco_id,@plano_conta_id,@listar_fluxocaixa,@listar_dre,@usuario_cadastro_id"
                        + ",  @caminho_remessa" + ", @caminho_retorno" +
                        ", @codigo_cedente" +
                        ", @digito_cedente" +
                        ", @instrucao_1" +
                        ", @instrucao_2" +
                        ",  @percentual_desconto" +
                        ", @percentual_juros_mora" +
                        ", @valor_multa" +
                        ", @dias_protestar" +
                        ", @operacao_conta" +
                        ", @digito_conta" +
                        ", @digito_agencia" +
                        ", @empresa_id" +
                        ",  @instrucao_3 " +
                        ", @instrucao_4 " +
                        ", @instrucao_5" +
                        ", @instrucao_6" +
                        ", @quantidade_dias_multa " +
                        ", @quantidade_dias_desconto " +
                        ", @convenio" +
                        ", @CNAB" +
                        ", @digito_inicial_nosso_numero" +
                        ", @numero_remessa" +
                        ", @layout_boleto" +
                        ", @carteira" +
                        ",   @variacao_carteira, @codigo_transmissao, @baixar_boleto_dias, @inativo" +
                        " ) " +
                        " " +
                        "  " +
                        "SET @id = SCOPE_IDENTITY()";
                    } else {
                        // In this branch conta_bancaria_id is written explicitly from
                        // model.conta_bancaria_id, so the caller must supply a key not yet in use;
                        // there is no SET statement and @id is a plain input.
                        command.CommandText = "INSERT INTO conta_bancaria(conta_bancaria_id,numero_conta,agencia,banco_id,plano_conta_id,listar_fluxocaixa,listar_dre,usuario_cadastro_id"
                        + ",  caminho_remessa" + ", caminho_retorno" +
                        ", codigo_cedente" +
                        ", digito_cedente" +
                        ", instrucao_1" +
                        ", instrucao_2" +
                        ",  percentual_desconto" +
                        ", percentual_juros_mora" +
                        ", valor_multa" +
                        ", dias_protestar" +
                        ", operacao_conta" +
                        ",digito_conta" +
                        ", digito_agencia" +
                        ", empresa_id" +
                        ",  instrucao_3 " +
                        ", instrucao_4 " +
                        ", instrucao_5" +
                        ", instrucao_6" +
                        ", quantidade_dias_multa " +
                        ", quantidade_dias_desconto " +
                        ", convenio" +
                        ", CNAB, digito_inicial_nosso_numero" +
                        ", numero_remessa" +
                        ", layout_boleto" +
                        ", carteira" +
                        ",   variacao_carteira, codigo_transmissao , baixar_boleto_dias, inativo " +
                        " ) "
                        + " "
                        + " "
                        + " VALUES(@id,@numero_conta,@agencia,@banco_id,@plano_conta_id,@listar_fluxocaixa,@listar_dre,@usuario_cadastro_id" +
                        ",  @caminho_remessa" + ", @caminho_retorno" +
                        ", @codigo_cedente" +
                        ", @digito_cedente" +
                        ", @instrucao_1" +
                        ", @instrucao_2" +
                        ",  @percentual_desconto" +
                        ", @percentual_juros_mora" +
                        ", @valor_multa" +
                        ", @dias_protestar" +
                        ", @operacao_conta" +
                        ", @digito_conta" +
                        ", @digito_agencia" +
                        ", @empresa_id" +
                        ",  @instrucao_3 " +
                        ", @instrucao_4 " +
                        ", @instrucao_5" +
                        ", @instrucao_6" +
                        ", @quantidade_dias_multa " +
                        " , @quantidade_dias_desconto " +
                        ", @convenio" +
                        ",@CNAB, @digito_inicial_nosso_numero" +
                        ", @numero_remessa" +
                        ", @layout_boleto" +
                        ", @carteira" +
                        ",   @variacao_carteira, @codigo_transmissao, @baixar_boleto_dias, @inativo " +
                        " ) "
                        + " ";
                    }
                    // SqlClient binds parameters by name, so these Add calls need not follow the
                    // order of the column list, but every @name in the SQL text needs a matching
                    // parameter or the server rejects the statement.
                    command.Parameters.Add("@inativo", SqlDbType.NVarChar).Value = model.inativo;
                    command.Parameters.Add("@baixar_boleto_dias", SqlDbType.Int).Value = model.baixar_boleto_dias;
                    command.Parameters.Add("@codigo_transmissao", SqlDbType.NVarChar).Value = model.codigo_transmissao;
                    command.Parameters.Add("@variacao_carteira", SqlDbType.NVarChar).Value = model.variacao_carteira;
                    command.Parameters.Add("@carteira", SqlDbType.NVarChar).Value = model.carteira;
                    command.Parameters.Add("@layout_boleto", SqlDbType.Int).Value = model.layout_boleto;
                    command.Parameters.Add("@numero_remessa", SqlDbType.Int).Value = model.numero_remessa;
                    command.Parameters.Add("@digito_inicial_nosso_numero", SqlDbType.Int).Value = model.digito_inicial_nosso_numero;
                    command.Parameters.Add("@CNAB", SqlDbType.Int).Value = model.CNAB;
                    command.Parameters.Add("@convenio", SqlDbType.NVarChar).Value = model.convenio;
                    command.Parameters.Add("@quantidade_dias_desconto", SqlDbType.Int).Value = model.quantidade_dias_desconto;
                    command.Parameters.Add("@quantidade_dias_multa", SqlDbType.Int).Value = model.quantidade_dias_multa;
                    command.Parameters.Add("@instrucao_3", SqlDbType.NVarChar).Value = model.instrucao_3;
                    command.Parameters.Add("@instrucao_4", SqlDbType.NVarChar).Value = model.instrucao_4;
                    command.Parameters.Add("@instrucao_5", SqlDbType.NVarChar).Value = model.instrucao_5;
                    command.Parameters.Add("@instrucao_6", SqlDbType.NVarChar).Value = model.instrucao_6;
                    command.Parameters.Add("@empresa_id", SqlDbType.Int).Value = model.empresa_id;
                    command.Parameters.Add("@numero_conta", SqlDbType.NVarChar).Value = model.numero_conta;
                    command.Parameters.Add("@agencia", SqlDbType.NVarChar).Value = model.agencia;
                    command.Parameters.Add("@banco_id", SqlDbType.Int).Value = model.banco_id;
                    command.Parameters.Add("@plano_conta_id", SqlDbType.Int).Value = model.plano_conta_id;
                    command.Parameters.Add("@listar_fluxocaixa", SqlDbType.NVarChar).Value = model.listar_fluxocaixa;
                    command.Parameters.Add("@listar_dre", SqlDbType.NVarChar).Value = model.listar_dre;
                    command.Parameters.Add("@usuario_cadastro_id", SqlDbType.Int).Value = model.usuario_cadastro_id;
                    command.Parameters.Add("@caminho_remessa", SqlDbType.NVarChar).Value = model.caminho_remessa;
                    command.Parameters.Add("@caminho_retorno", SqlDbType.NVarChar).Value = model.caminho_retorno;
                    command.Parameters.Add("@codigo_cedente", SqlDbType.NVarChar).Value = model.codigo_cedente;
                    command.Parameters.Add("@digito_cedente", SqlDbType.NVarChar).Value = model.digito_cedente;
                    command.Parameters.Add("@instrucao_1", SqlDbType.NVarChar).Value = model.instrucao_1;
                    command.Parameters.Add("@instrucao_2", SqlDbType.NVarChar).Value = model.instrucao_2;
                    command.Parameters.Add("@percentual_desconto", SqlDbType.Decimal).Value = model.percentual_desconto;
                    command.Parameters.Add("@percentual_juros_mora", SqlDbType.Decimal).Value = model.percentual_juros_mora;
                    command.Parameters.Add("@valor_multa", SqlDbType.Decimal).Value = model.valor_multa;
                    command.Parameters.Add("@dias_protestar", SqlDbType.Int).Value = model.dias_protestar;
                    command.Parameters.Add("@operacao_conta", SqlDbType.NVarChar).Value = model.operacao_conta;
                    command.Parameters.Add("@digito_conta", SqlDbType.NVarChar).Value = model.digito_conta;
                    command.Parameters.Add("@digito_agencia", SqlDbType.NVarChar).Value = model.digito_agencia;
                    if (ConexaoSql.SetarConexao == "1") {
                        // AddWithValue with 0 infers an Int parameter; marking it Output lets the
                        // server overwrite it with the SCOPE_IDENTITY result. Example: if the
                        // identity hands out 57, @id.Value is 57 after ExecuteNonQuery and the
                        // model gets 57.
                        command.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                    } else {
                        // Input parameter for the explicit conta_bancaria_id column; after
                        // execution it still holds the caller's own value.
                        command.Parameters.Add("@id", SqlDbType.Int).Value = model.conta_bancaria_id;
                    }
                    command.ExecuteNonQuery();
                    // In both branches the key ends up in @id: the generated value in the first,
                    // the caller's value echoed back in the second, where the model is left
                    // unchanged. Convert.ToInt32 turns the boxed parameter value into an int.
                    model.conta_bancaria_id = Convert.ToInt32(command.Parameters["@id"].Value);
                }
            } catch (Exception ex) {
                // The message, tagged with a method label, is handed to
                // MsgErroException.GeraMsgException and then the exception is rethrown, so callers
                // still see the failure; since the assignment of the key is skipped, the model
                // keeps its previous conta_bancaria_id.
                MsgErroException.GeraMsgException("Metodo : ContaBancariaDAO.InsereRegistro\n Erro :" + ex.Message);
                throw ex;
            }

            return model;
        }
        /// <summary>
        /// Overwrites every editable column of the row whose conta_bancaria_id matches the model,
        /// writing all values even when unchanged. data_cadastro, usuario_cadastro_id and
        /// empresa_id are not in the SET list, so they stay as inserted. A key with no row updates
        /// nothing and raises no error, because the affected-row count is ignored.
        /// </summary>
        public void AtualizarRegistro(ContaBancaria model) {
            try {
                using (SqlCommand command = _connection.CreateCommand()) {
                    command.CommandType = CommandType.Text;
                    // numero_remessa is in the SET list, so the model's value replaces whatever
                    // AtualizarNumeroRemessa last stored; a model loaded before that call writes
                    // the older number back.
                    command.CommandText = " UPDATE conta_bancaria "
                    + "     SET numero_conta = @numero_conta, "
                    + "          agencia = @agencia, "
                    + "          banco_id = @banco_id, "
                    + "          plano_conta_id = @plano_conta_id, "
                    + "          listar_fluxocaixa = @listar_fluxocaixa, "
                    + "          listar_dre = @listar_dre, "
                    + "          data_ultima_alteracao=@data_ultima_alteracao, "
                    + "         usuario_alteracao_id=@usuario_alteracao_id "
                    + "          ,caminho_remessa=@caminho_remessa "
                    + "          ,caminho_retorno=@caminho_retorno "
                    + "          ,codigo_cedente=@codigo_cedente "
                    + "          ,digito_cedente=@digito_cedente "
                    + "          ,instrucao_1=@instrucao_1 "
                    + "          ,instrucao_2=@instrucao_2 "
                    + "          ,percentual_desconto=@percentual_desconto "
                    + "          ,percentual_juros_mora=@percentual_juros_mora "
                    + "          ,valor_multa=@valor_multa "
                    + "          ,dias_protestar=@dias_protestar "
                    + "           ,operacao_conta=@operacao_conta "
                    + "          ,digito_conta=@digito_conta "
                    + "          ,quantidade_dias_multa=@quantidade_dias_multa "
                    + "          ,instrucao_3=@instrucao_3 "
                    + "          ,instrucao_4=@instrucao_4 "
                    + "           ,instrucao_5=@instrucao_5 "
                    + "          ,instrucao_6=@instrucao_6 "
                    + "          ,convenio=@convenio "
                    + "          ,CNAB=@CNAB "
                    + "         ,layout_boleto=@layout_boleto "
                    + "         ,carteira=@carteira "
                    + "         ,variacao_carteira=@variacao_carteira "
                    + "         ,baixar_boleto_dias=@baixar_boleto_dias "
                    + "         ,digito_agencia=@digito_agencia "
                    + "         ,quantidade_dias_desconto=@quantidade_dias_desconto "
                    + "           ,digito_inicial_nosso_numero=@digito_inicial_nosso_numero, "
                    + "            inativo=@inativo, "
                    + "            codigo_transmissao=@codigo_transmissao, "
                    + "            numero_remessa=@numero_remessa "
                    + "           WHERE conta_bancaria_id = @conta_bancaria_id";
                    command.Parameters.Add("@inativo", SqlDbType.NVarChar).Value = model.inativo;
                    command.Parameters.Add("@baixar_boleto_dias", SqlDbType.Int).Value = model.baixar_boleto_dias;
                    command.Parameters.Add("@codigo_transmissao", SqlDbType.NVarChar).Value = model.codigo_transmissao;
                    command.Parameters.Add("@variacao_carteira", SqlDbType.NVarChar).Value = model.variacao_carteira;
                    command.Parameters.Add("@carteira", SqlDbType.NVarChar).Value = model.carteira;
                    command.Parameters.Add("@layout_boleto", SqlDbType.Int).Value = model.layout_boleto;
                    command.Parameters.Add("@numero_remessa", SqlDbType.Int).Value = model.numero_remessa;
                    command.Parameters.Add("@digito_inicial_nosso_numero", SqlDbType.Int).Value = model.digito_inicial_nosso_numero;
                    command.Parameters.Add("@CNAB", SqlDbType.Int).Value = model.CNAB;
                    command.Parameters.Add("@convenio", SqlDbType.NVarChar).Value = model.convenio;
                    command.Parameters.Add("@quantidade_dias_desconto", SqlDbType.Int).Value = model.quantidade_dias_desconto;
                    command.Parameters.Add("@quantidade_dias_multa", SqlDbType.Int).Value = model.quantidade_dias_multa;
                    command.Parameters.Add("@instrucao_3", SqlDbType.NVarChar).Value = model.instrucao_3;
                    command.Parameters.Add("@instrucao_4", SqlDbType.NVarChar).Value = model.instrucao_4;
                    command.Parameters.Add("@instrucao_5", SqlDbType.NVarChar).Value = model.instrucao_5;
                    command.Parameters.Add("@instrucao_6", SqlDbType.NVarChar).Value = model.instrucao_6;
                    command.Parameters.Add("@numero_conta", SqlDbType.NVarChar).Value = model.numero_conta;
                    command.Parameters.Add("@agencia", SqlDbType.NVarChar).Value = model.agencia;
                    command.Parameters.Add("@banco_id", SqlDbType.Int).Value = model.banco_id;
                    command.Parameters.Add("@plano_conta_id", SqlDbType.Int).Value = model.plano_conta_id;
                    command.Parameters.Add("@listar_fluxocaixa", SqlDbType.NVarChar).Value = model.listar_fluxocaixa;
                    command.Parameters.Add("@listar_dre", SqlDbType.NVarChar).Value = model.listar_dre;
                    // Same flag as in InserirRegistro: with "1" the timestamp comes from
                    // model.data_ultima_alteracao, so the caller sets it before calling; otherwise
                    // the model value is ignored and the current time is used.
                    if (ConexaoSql.SetarConexao == "1") {
                        command.Parameters.Add("@data_ultima_alteracao", SqlDbType.DateTime).Value = model.data_ultima_alteracao;
                    } else {
                        // DateTime.Now is the local clock of the machine running this code, not
                        // the database server's clock.
                        var dataAtual = DateTime.Now;
                        command.Parameters.Add("@data_ultima_alteracao", SqlDbType.DateTime).Value = dataAtual;
                    }
                    command.Parameters.Add("@usuario_alteracao_id", SqlDbType.Int).Value = model.usuario_alteracao_id;
                    // Key for the WHERE clause; it is the only parameter not written to a column.
                    command.Parameters.Add("@conta_bancaria_id", SqlDbType.Int).Value = model.conta_bancaria_id;
                    command.Parameters.Add("@caminho_remessa", SqlDbType.NVarChar).Value = model.caminho_remessa;
                    command.Parameters.Add("@caminho_retorno", SqlDbType.NVarChar).Value = model.caminho_retorno;
                    command.Parameters.Add("@codigo_cedente", SqlDbType.NVarChar).Value = model.codigo_cedente;
                    command.Parameters.Add("@digito_cedente", SqlDbType.NVarChar).Value = model.digito_cedente;
                    command.Parameters.Add("@instrucao_1", SqlDbType.NVarChar).Value = model.instrucao_1;
                    command.Parameters.Add("@instrucao_2", SqlDbType.NVarChar).Value = model.instrucao_2;
                    command.Parameters.Add("@percentual_desconto", SqlDbType.Decimal).Value = model.percentual_desconto;
                    command.Parameters.Add("@percentual_juros_mora", SqlDbType.Decimal).Value = model.percentual_juros_mora;
                    command.Parameters.Add("@valor_multa", SqlDbType.Decimal).Value = model.valor_multa;
                    command.Parameters.Add("@dias_protestar", SqlDbType.Int).Value = model.dias_protestar;
                    command.Parameters.Add("@operacao_conta", SqlDbType.NVarChar).Value = model.operacao_conta;
                    command.Parameters.Add("@digito_conta", SqlDbType.NVarChar).Value = model.digito_conta;
                    command.Parameters.Add("@digito_agencia", SqlDbType.NVarChar).Value = model.digito_agencia;
                    command.ExecuteNonQuery();
                }
            } catch (Exception ex) {
                MsgErroException.GeraMsgException("Metodo : ContaBancariaDAO.AtualizarRegistro\n Erro :" + ex.Message);
                throw ex;
            }
        }
        /// <summary>
        /// Does nothing: the connection belongs to the caller, so disposing the DAO, for example at
        /// the end of a using block, leaves the connection open.
        /// </summary>
        public void Dispose() {
        }

        /// <summary>
        /// Sets only numero_remessa for one account, leaving every other column as it is. Tran is
        /// optional: with null the command runs without a transaction object, otherwise it joins
        /// Tran, which must belong to this same connection, so the new number commits or rolls back
        /// with the rest of the caller's work.
        /// </summary>
        public void AtualizarNumeroRemessa(int conta_bancaria_id, int numero_remessa, SqlTransaction Tran) {
            try {
                using (SqlCommand command = _connection.CreateCommand()) {
                    command.CommandType = CommandType.Text;
                    command.CommandText = " UPDATE conta_bancaria "
                    + "      SET numero_remessa=@numero_remessa "
                    + "           WHERE conta_bancaria_id = @conta_bancaria_id";
                    command.Parameters.Add("@numero_remessa", SqlDbType.Int).Value = numero_remessa;
                    command.Parameters.Add("@conta_bancaria_id", SqlDbType.Int).Value = conta_bancaria_id;
                    // SqlClient requires a command on a connection with a pending local
                    // transaction to carry that transaction, so passing null while one is pending
                    // makes ExecuteNonQuery throw. The other methods never set Transaction, so
                    // they can run only when no local transaction is pending on the connection.
                    if (Tran != null) {
                        command.Transaction = Tran;
                    }
                    command.ExecuteNonQuery();
                }
            } catch (Exception ex) {
                MsgErroException.GeraMsgException("Metodo : ContaBancariaDAO.AtualizarRegistro\n Erro :" + ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Deletes by key and returns true when at least one row was removed, false when no row had
        /// that id. Unlike insert and update it hands no message to MsgErroException before
        /// rethrowing, so a failure such as a foreign key violation reaches the caller only as the
        /// exception.
        /// </summary>
        public bool ExcluirRegistro(ContaBancaria model) {
            bool retorno = false;
            try {
                using (SqlCommand command = _connection.CreateCommand()) {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "DELETE FROM conta_bancaria WHERE conta_bancaria_id=@Id";
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = model.conta_bancaria_id;
                    if (command.ExecuteNonQuery() > 0) {
                        retorno = true;
                    }
                }
            } catch (Exception ex) {
                throw ex;
            }
            return retorno;
        }
        public List<ContaBancaria> ListaTodosRegistros(ContaBancaria model) {
            throw new NotSupportedException();
        }
        /// <summary>
        /// Looks up one row by key and returns null when none exists. Only Keys[0] is used and
        /// extra keys are ignored; an empty array throws IndexOutOfRangeException before any query
        /// runs.
        /// </summary>
        public ContaBancaria LocalizarRegistro(params object[] Keys) {
            ContaBancaria objContaBancaria = null;

            try {
                using (SqlCommand command = _connection.CreateCommand()) {
                    command.CommandType = CommandType.Text;
                    command.CommandText = sSqlPadrao + " WHERE conta_bancaria_id=@Id";
                    // Keys[0] is bound as an Int parameter, so it must be an int or a value
                    // SqlClient can convert to one when the command executes.
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];

                    using (SqlDataReader reader = command.ExecuteReader()) {
                        // HasRows tells whether the result has any row and Read then moves to the
                        // first; any further rows would be ignored.
                        if (reader.HasRows) {
                            objContaBancaria = new ContaBancaria();
                            reader.Read();

                            // The first three columns are read without a DBNull check, so a NULL
                            // in conta_bancaria_id, numero_conta or agencia makes GetInt32 or
                            // GetString throw; every later column falls back to 0, "" or null.
                            objContaBancaria.conta_bancaria_id = reader.GetInt32(0);
                            objContaBancaria.numero_conta = reader.GetString(1);
                            objContaBancaria.agencia = reader.GetString(2);
                            // A NULL banco_id or plano_conta_id becomes 0, so in the model 0 and a
                            // missing reference look the same.
                            objContaBancaria.banco_id = !reader.IsDBNull(3) ? reader.GetInt32(3) : 0;
                            objContaBancaria.plano_conta_id = !reader.IsDBNull(4) ? reader.GetInt32(4) : 0;
                            objContaBancaria.listar_fluxocaixa = !reader.IsDBNull(5) ? reader.GetString(5) : "";
                            objContaBancaria.listar_dre = !reader.IsDBNull(6) ? reader.GetString(6) : "";
                            // Dates stay nullable: a NULL becomes null in the model rather than a
                            // placeholder date.
                            objContaBancaria.data_cadastro = !reader.IsDBNull(7) ? (DateTime?)reader.GetDateTime(7) : null;
                            objContaBancaria.usuario_cadastro_id = !reader.IsDBNull(8) ? reader.GetInt32(8) : 0;
                            objContaBancaria.data_ultima_alteracao = !reader.IsDBNull(9) ? (DateTime?)reader.GetDateTime(9) : null;
                            objContaBancaria.usuario_alteracao_id = !reader.IsDBNull(10) ? reader.GetInt32(10) : 0;
                            objContaBancaria.caminho_remessa = !reader.IsDBNull(11) ? reader.GetString(11) : "";
                            objContaBancaria.caminho_retorno = !reader.IsDBNull(12) ? reader.GetString(12) : "";
                            objContaBancaria.codigo_cedente = !reader.IsDBNull(13) ? reader.GetString(13) : "";
                            objContaBancaria.digito_cedente = !reader.IsDBNull(14) ? reader.GetString(14) : "";
                            objContaBancaria.instrucao_1 = !reader.IsDBNull(15) ? reader.GetString(15) : "";
                            objContaBancaria.instrucao_2 = !reader.IsDBNull(16) ? reader.GetString(16) : "";
                            // A NULL decimal becomes 0, which cannot be told apart from a stored
                            // zero.
                            objContaBancaria.percentual_desconto = !reader.IsDBNull(17) ? reader.GetDecimal(17) : 0;
                            objContaBancaria.percentual_juros_mora = !reader.IsDBNull(18) ? reader.GetDecimal(18) : 0;
                            objContaBancaria.valor_multa = !reader.IsDBNull(19) ? reader.GetDecimal(19) : 0;
                            objContaBancaria.dias_protestar = !reader.IsDBNull(20) ? reader.GetInt32(20) : 0;
                            objContaBancaria.operacao_conta = !reader.IsDBNull(21) ? reader.GetString(21) : "";
                            objContaBancaria.digito_conta = !reader.IsDBNull(22) ? reader.GetString(22) : "";
                            objContaBancaria.digito_agencia = !reader.IsDBNull(23) ? reader.GetString(23) : "";
                            objContaBancaria.instrucao_3 = !reader.IsDBNull(24) ? reader.GetString(24) : "";
                            objContaBancaria.instrucao_4 = !reader.IsDBNull(25) ? reader.GetString(25) : "";
                            objContaBancaria.instrucao_5 = !reader.IsDBNull(26) ? reader.GetString(26) : "";
                            objContaBancaria.instrucao_6 = !reader.IsDBNull(27) ? reader.GetString(27) : "";
                            objContaBancaria.quantidade_dias_multa = !reader.IsDBNull(28) ? reader.GetInt32(28) : 0;
                            objContaBancaria.quantidade_dias_desconto = !reader.IsDBNull(29) ? reader.GetInt32(29) : 0;
                            objContaBancaria.convenio = !reader.IsDBNull(30) ? reader.GetString(30) : "";
                            objContaBancaria.CNAB = !reader.IsDBNull(31) ? reader.GetInt32(31) : 0;
                            objContaBancaria.digito_inicial_nosso_numero = !reader.IsDBNull(32) ? reader.GetInt32(32) : 0;
                            objContaBancaria.numero_remessa = !reader.IsDBNull(33) ? reader.GetInt32(33) : 0;
                            objContaBancaria.layout_boleto = !reader.IsDBNull(34) ? reader.GetInt32(34) : 0;
                            objContaBancaria.carteira = !reader.IsDBNull(35) ? reader.GetString(35) : "";
                            objContaBancaria.variacao_carteira = !reader.IsDBNull(36) ? reader.GetString(36) : "";
                            objContaBancaria.codigo_transmissao = !reader.IsDBNull(37) ? reader.GetString(37) : "";
                            objContaBancaria.baixar_boleto_dias = !reader.IsDBNull(38) ? reader.GetInt32(38) : 0;
                            objContaBancaria.inativo = !reader.IsDBNull(39) ? reader.GetString(39) : "";

                        }
                    }



                }
            } catch (Exception ex) {
                throw ex;
            }

            // null when the key matched no row; callers must check before using the result.
            return objContaBancaria;
        }
        //Metodos Implementados Adicionais
        public DataTable getDataTable(string sqlConsulta) {
            // Runs whatever SQL text the caller gives and returns all its rows in a new DataTable.
            // SqlDataAdapter.Fill opens the connection itself if it is closed and closes it again
            // afterwards, so unlike the other methods this one also works on a closed connection.
            using (SqlCommand cmd = _connection.CreateCommand()) {
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = sqlConsulta;
                try {
                    SqlDataAdapter da = new SqlDataAdapter(cmd);
                    DataTable dt = new DataTable();
                    da.Fill(dt);
                    return dt;
                } catch (Exception ex) {
                    throw ex;
                }
            }
        }
        /// <summary>
        /// Streams ContaBancaria objects for the base SELECT plus an optional filter. Because of
        /// yield return, nothing runs until the caller starts enumerating; the command and reader
        /// stay open until enumeration ends or the enumerator is disposed, and each step reads one
        /// row. With no catch block here, exceptions surface from the enumeration itself, not from
        /// this call.
        /// </summary>
        public IEnumerable<ContaBancaria> TodosRegistros(string cWHERE) {
            //Cria Comando
            using (SqlCommand command = this._connection.CreateCommand()) {
                command.CommandType = CommandType.Text;
                // An empty string runs the base query alone; any other text is appended unchanged
                // after the trailing space of sSqlPadrao, so it must bring its own WHERE or ORDER
                // BY. Example: "WHERE banco_id = 3" gives "... FROM conta_bancaria (NOLOCK) WHERE
                // banco_id = 3". A null takes the else branch but concatenates as empty, giving
                // the same query as "".
                if (cWHERE == "") {
                    command.CommandText = sSqlPadrao;
                } else {
                    command.CommandText = sSqlPadrao + cWHERE;
                }
                // While this reader is open the connection is busy; another command on it,
                // including one issued inside the caller's foreach, throws unless MARS is enabled.
                using (SqlDataReader reader = command.ExecuteReader()) {
                    while (reader.Read()) {
                        // Same column positions as in LocalizarRegistro; the three reads in the
                        // initializer throw on NULL and the rest default to 0, "" or null. Both
                        // mappings must change together with sSqlPadrao.
                        ContaBancaria obj = new ContaBancaria() {
                            conta_bancaria_id = reader.GetInt32(0),
                            numero_conta = reader.GetString(1),
                            agencia = reader.GetString(2),
                        };
                        obj.banco_id = !reader.IsDBNull(3) ? reader.GetInt32(3) : 0;
                        obj.plano_conta_id = !reader.IsDBNull(4) ? reader.GetInt32(4) : 0;
                        obj.listar_fluxocaixa = !reader.IsDBNull(5) ? reader.GetString(5) : "";
                        obj.listar_dre = !reader.IsDBNull(6) ? reader.GetString(6) : "";
                        obj.data_cadastro = !reader.IsDBNull(7) ? (DateTime?)reader.GetDateTime(7) : null;
                        obj.usuario_cadastro_id = !reader.IsDBNull(8) ? reader.GetInt32(8) : 0;
                        obj.data_ultima_alteracao = !reader.IsDBNull(9) ? (DateTime?)reader.GetDateTime(9) : null;
                        obj.usuario_alteracao_id = !reader.IsDBNull(10) ? reader.GetInt32(10) : 0;
                        obj.caminho_remessa = !reader.IsDBNull(11) ? reader.GetString(11) : "";
                        obj.caminho_retorno = !reader.IsDBNull(12) ? reader.GetString(12) : "";
                        obj.codigo_cedente = !reader.IsDBNull(13) ? reader.GetString(13) : "";
                        obj.digito_cedente = !reader.IsDBNull(14) ? reader.GetString(14) : "";
                        obj.instrucao_1 = !reader.IsDBNull(15) ? reader.GetString(15) : "";
                        obj.instrucao_2 = !reader.IsDBNull(16) ? reader.GetString(16) : "";
                        obj.percentual_desconto = !reader.IsDBNull(17) ? reader.GetDecimal(17) : 0;
                        obj.percentual_juros_mora = !reader.IsDBNull(18) ? reader.GetDecimal(18) : 0;
                        obj.valor_multa = !reader.IsDBNull(19) ? reader.GetDecimal(19) : 0;
                        obj.dias_protestar = !reader.IsDBNull(20) ? reader.GetInt32(20) : 0;
                        obj.operacao_conta = !reader.IsDBNull(21) ? reader.GetString(21) : "";
                        obj.digito_conta = !reader.IsDBNull(22) ? reader.GetString(22) : "";
                        obj.digito_agencia = !reader.IsDBNull(23) ? reader.GetString(23) : "";
                        obj.instrucao_3 = !reader.IsDBNull(24) ? reader.GetString(24) : "";
                        obj.instrucao_4 = !reader.IsDBNull(25) ? reader.GetString(25) : "";
                        obj.instrucao_5 = !reader.IsDBNull(26) ? reader.GetString(26) : "";
                        obj.instrucao_6 = !reader.IsDBNull(27) ? reader.GetString(27) : "";
                        obj.quantidade_dias_multa = !reader.IsDBNull(28) ? reader.GetInt32(28) : 0;
                        obj.quantidade_dias_desconto = !reader.IsDBNull(29) ? reader.GetInt32(29) : 0;
                        obj.convenio = !reader.IsDBNull(30) ? reader.GetString(30) : "";
                        obj.CNAB = !reader.IsDBNull(31) ? reader.GetInt32(31) : 0;
                        obj.digito_inicial_nosso_numero = !reader.IsDBNull(32) ? reader.GetInt32(32) : 0;
                        obj.numero_remessa = !reader.IsDBNull(33) ? reader.GetInt32(33) : 0;
                        obj.layout_boleto = !reader.IsDBNull(34) ? reader.GetInt32(34) : 0;
                        obj.carteira = !reader.IsDBNull(35) ? reader.GetString(35) : "";
                        obj.variacao_carteira = !reader.IsDBNull(36) ? reader.GetString(36) : "";
                        obj.codigo_transmissao = !reader.IsDBNull(37) ? reader.GetString(37) : "";
                        obj.baixar_boleto_dias = !reader.IsDBNull(38) ? reader.GetInt32(38) : 0;
                        obj.inativo = !reader.IsDBNull(39) ? reader.GetString(39) : "";

                        // A new object per row, so callers may keep the yielded items after
                        // enumeration moves on.
                        yield return obj;
                    }
                }
            }
        }
        /// <summary>
        /// Loads the billing settings of one account together with the code of its bank, taken from
        /// the banco table through banco_id. It returns null when no account has the id, and also
        /// when banco_id has no matching banco row, since the join is an INNER JOIN. Fields not
        /// selected, such as conta_bancaria_id, banco_id, plano_conta_id and inativo, keep the
        /// defaults of a new ContaBancaria.
        /// </summary>
        public ContaBancaria DadosContaBancaria(int IdContaBancaria) {
            // This column list has its own order, separate from sSqlPadrao, and the reads below
            // use its positions 0 to 30; unlike sSqlPadrao it carries no NOLOCK hint.
            string sSqlSelect = " SELECT B.codbanco , C.agencia , C.numero_conta , C.codigo_cedente , C.digito_cedente "
        + "         , C.instrucao_1 , C.instrucao_2 , C.valor_multa , C.dias_protestar , C.percentual_desconto "
        + "         , C.percentual_juros_mora "
        + "         , C.operacao_conta , C.digito_conta , C.caminho_remessa "
        + "         , c.caminho_retorno , C.digito_agencia , C.instrucao_3 , C.instrucao_4 , C.instrucao_5 , C.instrucao_6 "
        + "         , c.quantidade_dias_multa "
        + "         , C.quantidade_dias_desconto , C.convenio , C.CNAB , c.digito_inicial_nosso_numero"
        + "         , c.numero_remessa"
        + "         , c.layout_boleto"
        + "         , c.carteira"
        + "         , c.variacao_carteira "
        + "         , c.codigo_transmissao "
        + "         , c.baixar_boleto_dias "
        + " "
        + "   FROM conta_bancaria C "
        + "  INNER JOIN banco B ON(B.banco_id = C.banco_id) "
        + "  WHERE conta_bancaria_id = @conta_bancaria_id ";


            ContaBancaria objRetorno = null;
            try {
                using (SqlCommand command = this._connection.CreateCommand()) {
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = sSqlSelect;
                    command.Parameters.Add("@conta_bancaria_id", SqlDbType.Int).Value = IdContaBancaria;
                    using (SqlDataReader reader = command.ExecuteReader()) {
                        if (reader.HasRows) {
                            objRetorno = new ContaBancaria();
                            reader.Read();
                            // codbanco comes from the joined banco table and is read as a string
                            // at position 0, where the base query has conta_bancaria_id.
                            objRetorno.codbanco = !reader.IsDBNull(0) ? reader.GetString(0) : "";
                            objRetorno.agencia = !reader.IsDBNull(1) ? reader.GetString(1) : "";
                            objRetorno.numero_conta = !reader.IsDBNull(2) ? reader.GetString(2) : "";
                            objRetorno.codigo_cedente = !reader.IsDBNull(3) ? reader.GetString(3) : "";
                            objRetorno.digito_cedente = !reader.IsDBNull(4) ? reader.GetString(4) : "";
                            objRetorno.instrucao_1 = !reader.IsDBNull(5) ? reader.GetString(5) : "";
                            objRetorno.instrucao_2 = !reader.IsDBNull(6) ? reader.GetString(6) : "";
                            // Here valor_multa sits at 7 and percentual_desconto at 9, unlike the
                            // base query, so lines copied from the other mappings need their
                            // indexes renumbered.
                            objRetorno.valor_multa = !reader.IsDBNull(7) ? reader.GetDecimal(7) : 0;
                            objRetorno.dias_protestar = !reader.IsDBNull(8) ? reader.GetInt32(8) : 0;
                            objRetorno.percentual_desconto = !reader.IsDBNull(9) ? reader.GetDecimal(9) : 0;
                            objRetorno.percentual_juros_mora = !reader.IsDBNull(10) ? reader.GetDecimal(10) : 0;
                            objRetorno.operacao_conta = !reader.IsDBNull(11) ? reader.GetString(11) : "";
                            objRetorno.digito_conta = !reader.IsDBNull(12) ? reader.GetString(12) : "";
                            objRetorno.caminho_remessa = !reader.IsDBNull(13) ? reader.GetString(13) : "";
                            objRetorno.caminho_retorno = !reader.IsDBNull(14) ? reader.GetString(14) : "";
                            objRetorno.digito_agencia = !reader.IsDBNull(15) ? reader.GetString(15) : "";
                            objRetorno.instrucao_3 = !reader.IsDBNull(16) ? reader.GetString(16) : "";
                            objRetorno.instrucao_4 = !reader.IsDBNull(17) ? reader.GetString(17) : "";
                            objRetorno.instrucao_5 = !reader.IsDBNull(18) ? reader.GetString(18) : "";
                            objRetorno.instrucao_6 = !reader.IsDBNull(19) ? reader.GetString(19) : "";
                            objRetorno.quantidade_dias_multa = !reader.IsDBNull(20) ? reader.GetInt32(20) : 0;
                            objRetorno.quantidade_dias_desconto = !reader.IsDBNull(21) ? reader.GetInt32(21) : 0;
                            objRetorno.convenio = !reader.IsDBNull(22) ? reader.GetString(22) : "";
                            objRetorno.CNAB = !reader.IsDBNull(23) ? reader.GetInt32(23) : 0;
                            objRetorno.digito_inicial_nosso_numero = !reader.IsDBNull(24) ? reader.GetInt32(24) : 0;
                            objRetorno.numero_remessa = !reader.IsDBNull(25) ? reader.GetInt32(25) : 0;
                            objRetorno.layout_boleto = !reader.IsDBNull(26) ? reader.GetInt32(26) : 0;
                            objRetorno.carteira = !reader.IsDBNull(27) ? reader.GetString(27) : "";
                            objRetorno.variacao_carteira = !reader.IsDBNull(28) ? reader.GetString(28) : "";
                            objRetorno.codigo_transmissao = !reader.IsDBNull(29) ? reader.GetString(29) : "";
                            objRetorno.baixar_boleto_dias = !reader.IsDBNull(30) ? reader.GetInt32(30) : 0;
                        }
                    }
                }
            } catch (Exception ex) {
                throw ex;
            }
            return objRetorno;
        }
        /// <summary>
        /// Returns a ContaBancaria holding only numero_remessa for the given account, or null when
        /// the id has no row; every other field keeps its default.
        /// </summary>
        public ContaBancaria RetornaUltimaRemessa(int IdContaBancaria) {
            string sSqlSelect = " SELECT numero_remessa "
        + "  FROM conta_bancaria "
        + "  WHERE conta_bancaria_id = @conta_bancaria_id ";


            ContaBancaria objRetorno = null;
            try {
                using (SqlCommand command = this._connection.CreateCommand()) {
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = sSqlSelect;
                    command.Parameters.Add("@conta_bancaria_id", SqlDbType.Int).Value = IdContaBancaria;
                    using (SqlDataReader reader = command.ExecuteReader()) {
                        // Without a row the result is null, not an object with 0, so a missing
                        // account can be told apart from a stored NULL, which reads as 0.
                        if (reader.HasRows) {
                            objRetorno = new ContaBancaria();
                            reader.Read();
                            objRetorno.numero_remessa = !reader.IsDBNull(0) ? reader.GetInt32(0) : 0;
                        }
                    }
                }
            } catch (Exception ex) {
                throw ex;
            }

            return objRetorno;
        }

    }
}
