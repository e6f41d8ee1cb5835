/*
 * Maps service orders between the ordem_servico table and the OrdemServico object over one
 * SqlConnection that the caller supplies. Inserts and full updates copy every editable field into
 * named parameters. Two narrow updates change only the status, or the pre-sale link together with
 * the status. The finders share one SELECT, whose column order fixes the ordinals the readers use,
 * and turn database NULLs into 0, "" or null. Two further finders read customer data from the
 * pessoa tables so that it can prefill a service order or a pre-sale.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using POJOS;
using System.Data;

namespace DAO
{
    /// <summary>
    /// Data-access object for ordem_servico. It keeps no state beyond its connection and the shared
    /// SELECT text, so one instance can be used for any number of calls, one at a time.
    /// </summary>
    public class OrdemServicoDAO
    {
        /// <summary>
        /// Every command is created on this connection, and no method opens, closes or disposes it.
        /// The caller must open it before the first call and owns its lifetime.
        /// </summary>
        SqlConnection _connection;
        string sSqlPadrao = " SELECT a.ordem_servico_id, a.empresa_id, a.pessoa_id, a.nome_cliente, a.vendedor_id, "
                            + " a.data_emissao, a.data_abertura, a.data_fechamento, a.observacao, a.subtotal, a.descontos, "
                            + " a.descontos_pecas, a.descontos_servicos, a.total_pecas, a.total_servicos, a.total, a.status_ordem_servico, "
                            + " a.tipo_venda_id, a.marca_id, a.modelo, a.placa, a.numero_serie, a.defeito_reclamado, "
                            + " a.kilometragem, a.pre_venda_id, PV.nome_pessoa as nome_vendedor, m.nome_marca "
                            + " FROM ordem_servico (NOLOCK) a  "
                            + " INNER JOIN pessoa PV (NOLOCk) ON (PV.pessoa_id = a.vendedor_id) "
                            + " INNER JOIN marca M(NOLOCk) ON (M.marca_id = a.marca_id) ";

        /// <summary>
        /// Stores the connection reference as given. Nothing is checked until a command runs on it.
        /// </summary>
        public OrdemServicoDAO(SqlConnection  connection)
        {
            _connection = connection;
        }
      
        /// <summary>
        /// Inserts the order and returns the same instance with ordem_servico_id set to the new
        /// identity. pre_venda_id is not written here. When Tran is null, the insert commits on its
        /// own.
        /// </summary>
        public OrdemServico InserirRegistro(OrdemServico model, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;

                    // The trailing SET runs in the same batch, so SCOPE_IDENTITY returns the
                    // identity produced by this INSERT. Identities created by triggers or by other
                    // sessions are ignored.
                    command.CommandText =
                        "INSERT INTO ordem_servico (empresa_id, pessoa_id, nome_cliente, vendedor_id, " +
                                            " kilometragem, marca_id, modelo, placa, numero_serie, defeito_reclamado, " +
                                            "data_emissao, data_abertura, data_fechamento, observacao, subtotal, descontos, " +
                                            "descontos_pecas, descontos_servicos, total_pecas, total_servicos, total, status_ordem_servico, " +
                                            "tipo_venda_id, usuario_cadastro_id) " +
                          "VALUES(@empresa_id, @pessoa_id, @nome_cliente, @vendedor_id, @kilometragem, @marca_id, @modelo, " +
                                "@placa, @numero_serie, @defeito_reclamado, " +
                                "@data_emissao, @data_abertura, @data_fechamento, @observacao, @subtotal, @descontos, @descontos_pecas, " +
                                "@descontos_servicos, @total_pecas, @total_servicos, @total, @status_ordem_servico, @tipo_venda_id, " +
                                "@usuario_cadastro_id) " +
                            "SET @id = SCOPE_IDENTITY()";

                    // SqlClient binds parameters by name, so the order of these Add calls need not
                    // match the column list. Each name must still match a placeholder exactly.
                    command.Parameters.Add("@usuario_cadastro_id", SqlDbType.Int).Value = model.usuario_cadastro_id;
                    command.Parameters.Add("@tipo_venda_id", SqlDbType.Int).Value = model.tipo_venda_id;
                    command.Parameters.Add("@empresa_id", SqlDbType.Int).Value = model.empresa_id;
                    command.Parameters.Add("@pessoa_id", SqlDbType.Int).Value = model.pessoa_id;
                    command.Parameters.Add("@marca_id", SqlDbType.Int).Value = model.marca_id;
                    command.Parameters.Add("@kilometragem", SqlDbType.Int).Value = model.kilometragem;
                    command.Parameters.Add("@modelo", SqlDbType.NVarChar).Value = model.modelo;
                    command.Parameters.Add("@placa", SqlDbType.NVarChar).Value = model.placa;
                    command.Parameters.Add("@numero_serie", SqlDbType.NVarChar).Value = model.numero_serie;
                    command.Parameters.Add("@defeito_reclamado", SqlDbType.NVarChar).Value = model.defeito_reclamado;

                    command.Parameters.Add("@nome_cliente", SqlDbType.NVarChar).Value = model.nome_cliente;
                    command.Parameters.Add("@vendedor_id", SqlDbType.Int).Value = model.vendedor_id;
                    command.Parameters.Add("@data_emissao", SqlDbType.DateTime).Value = model.data_emissao;
                    command.Parameters.Add("@data_abertura", SqlDbType.DateTime).Value = model.data_abertura;
                    command.Parameters.Add("@observacao", SqlDbType.NVarChar).Value = model.observacao;
                    command.Parameters.Add("@subtotal", SqlDbType.Decimal).Value = model.subtotal;
                    command.Parameters.Add("@descontos", SqlDbType.Decimal).Value = model.descontos;
                    command.Parameters.Add("@descontos_pecas", SqlDbType.Decimal).Value = model.descontos_pecas;
                    command.Parameters.Add("@descontos_servicos", SqlDbType.Decimal).Value = model.descontos_servicos;
                    command.Parameters.Add("@total_pecas", SqlDbType.Decimal).Value = model.total_pecas;
                    command.Parameters.Add("@total_servicos", SqlDbType.Decimal).Value = model.total_servicos;
                    command.Parameters.Add("@total", SqlDbType.Decimal).Value = model.total;
                    command.Parameters.Add("@status_ordem_servico", SqlDbType.NVarChar).Value = model.status_ordem_servico;

                    // A closing date is optional, and DBNull.Value is what writes SQL NULL. For
                    // example, an order still open has data_fechamento == null and gets NULL in
                    // the column.
                    if (model.data_fechamento.HasValue == true)
                        command.Parameters.Add("@data_fechamento", SqlDbType.DateTime).Value = model.data_fechamento;
                    else
                        command.Parameters.Add("@data_fechamento", SqlDbType.DateTime).Value = DBNull.Value;


                    // AddWithValue with 0 infers an int parameter. After the batch runs, its Value
                    // holds the identity assigned by SET @id.
                    command.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;

                    // Commands on a connection with a pending local transaction must be enlisted
                    // in it. That is why a non-null Tran is attached before execution.
                    if (Tran != null)
                        command.Transaction = Tran;

                    command.ExecuteNonQuery();
                    // Reads the output only after ExecuteNonQuery, because output parameters are
                    // filled once the batch has run. For example, if the new row gets identity 57,
                    // model.ordem_servico_id becomes 57.
                    model.ordem_servico_id = Convert.ToInt32(command.Parameters["@id"].Value);
                }
            }
            catch (Exception ex) { MsgErroException.GeraMsgException("Metodo: InserirRegistro - " + " Erro:" + ex.Message); throw ex; }
            return model;
        }

        /// <summary>
        /// Overwrites every editable column of the row that matches model.ordem_servico_id with the
        /// model's values. pre_venda_id and usuario_cadastro_id are not in the SET list, so they
        /// keep their stored values. An id that matches no row updates nothing and raises no error.
        /// </summary>
        public void AtualizarRegistro(OrdemServico model, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;

                    // The WHERE uses the model's own id, so the model must come from an earlier
                    // insert or find. An id of 0 would match no row in a table whose ids come from
                    // an identity.
                    command.CommandText =
                        "UPDATE ordem_servico SET empresa_id = @empresa_id, tipo_venda_id = @tipo_venda_id, " +
                            " pessoa_id = @pessoa_id,  nome_cliente = @nome_cliente, vendedor_id = @vendedor_id, data_emissao = @data_emissao, " +
                            " marca_id = @marca_id, modelo = @modelo, placa = @placa, defeito_reclamado = @defeito_reclamado, numero_serie = @numero_serie, " +
                            " data_abertura = @data_abertura, data_fechamento = @data_fechamento, observacao = @observacao, " +
                            " subtotal = @subtotal, descontos = @descontos, descontos_pecas = @descontos_pecas, " +
                            " kilometragem = @kilometragem, " +
                            " descontos_servicos = @descontos_servicos, total_pecas = @total_pecas, total_servicos = @total_servicos, " +
                            " total = @total, status_ordem_servico = @status_ordem_servico WHERE ordem_servico_id = @ordem_servico_id";

                    command.Parameters.Add("@marca_id", SqlDbType.Int).Value = model.marca_id;
                    command.Parameters.Add("@modelo", SqlDbType.NVarChar).Value = model.modelo;
                    command.Parameters.Add("@placa", SqlDbType.NVarChar).Value = model.placa;
                    command.Parameters.Add("@numero_serie", SqlDbType.NVarChar).Value = model.numero_serie;
                    command.Parameters.Add("@defeito_reclamado", SqlDbType.NVarChar).Value = model.defeito_reclamado;
                    command.Parameters.Add("@kilometragem", SqlDbType.Int).Value = model.kilometragem;
                    command.Parameters.Add("@ordem_servico_id", SqlDbType.Int).Value = model.ordem_servico_id;

                    command.Parameters.Add("@tipo_venda_id", SqlDbType.Int).Value = model.tipo_venda_id;
                    command.Parameters.Add("@empresa_id", SqlDbType.Int).Value = model.empresa_id;
                    command.Parameters.Add("@pessoa_id", SqlDbType.Int).Value = model.pessoa_id;
                    command.Parameters.Add("@nome_cliente", SqlDbType.NVarChar).Value = model.nome_cliente;
                    command.Parameters.Add("@vendedor_id", SqlDbType.Int).Value = model.vendedor_id;
                    command.Parameters.Add("@data_emissao", SqlDbType.DateTime).Value = model.data_emissao;
                    command.Parameters.Add("@data_abertura", SqlDbType.DateTime).Value = model.data_abertura;
                    command.Parameters.Add("@observacao", SqlDbType.NVarChar).Value = model.observacao;
                    command.Parameters.Add("@subtotal", SqlDbType.Decimal).Value = model.subtotal;
                    command.Parameters.Add("@descontos", SqlDbType.Decimal).Value = model.descontos;
                    command.Parameters.Add("@descontos_pecas", SqlDbType.Decimal).Value = model.descontos_pecas;
                    command.Parameters.Add("@descontos_servicos", SqlDbType.Decimal).Value = model.descontos_servicos;
                    command.Parameters.Add("@total_pecas", SqlDbType.Decimal).Value = model.total_pecas;
                    command.Parameters.Add("@total_servicos", SqlDbType.Decimal).Value = model.total_servicos;
                    command.Parameters.Add("@total", SqlDbType.Decimal).Value = model.total;
                    command.Parameters.Add("@status_ordem_servico", SqlDbType.NVarChar).Value = model.status_ordem_servico;

                    // Same rule as the insert: a missing closing date is sent as DBNull so that
                    // the column is cleared. Reopening an order therefore means passing
                    // data_fechamento as null.
                    if (model.data_fechamento.HasValue == true)
                        command.Parameters.Add("@data_fechamento", SqlDbType.DateTime).Value = model.data_fechamento;
                    else
                        command.Parameters.Add("@data_fechamento", SqlDbType.DateTime).Value = DBNull.Value;


                    if (Tran != null)
                        command.Transaction = Tran;

                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex) { MsgErroException.GeraMsgException("Metodo: AtualizarRegistro - " + " Erro:" + ex.Message); throw ex; }
        }

        /// <summary>
        /// Deletes by ordem_servico_id only and reports whether anything was removed. It returns
        /// true when at least one row was deleted and false when the id matched nothing. It takes
        /// no transaction, so it runs as its own statement.
        /// </summary>
        public bool ExcluirRegistro(OrdemServico model)
        {
            bool retval = false;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;

                    // Only the id is used. Every other field of the model is ignored here.
                    command.CommandText =
                        "DELETE FROM ordem_servico " +
                         " WHERE ordem_servico_id = @id";

                    command.Parameters.Add("@id", SqlDbType.Int).Value = model.ordem_servico_id;

                    // ExecuteNonQuery returns the number of affected rows, so a second delete of
                    // the same id returns 0 and leaves retval false.
                    if (command.ExecuteNonQuery() > 0)
                    {
                        retval = true;
                    }
                }
            }
            catch (Exception ex) { MsgErroException.GeraMsgException("Metodo: ExcluirRegistro - " + " Erro:" + ex.Message); throw ex; }
            return retval;
        }

        /// <summary>
        /// Finds one order by its id and returns null when there is no match, including when the
        /// joins above drop the row. Only Keys[0] is read. An empty array throws
        /// IndexOutOfRangeException, which is logged and rethrown by the catch.
        /// </summary>
        public OrdemServico LocalizarRegistro(params object[] Keys)
        {
            OrdemServico model = null;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = sSqlPadrao + " WHERE ordem_servico_id=@Id";
                    // Keys[0] is boxed as object and is converted to int only when the command
                    // runs. A value that cannot be converted fails at ExecuteReader.
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        // HasRows lets the method keep model as null for a missing order, instead
                        // of returning an empty object.
                        if (reader.HasRows)
                        {
                            model = new OrdemServico();

                            // Only the first row is read. That is enough because ordem_servico_id
                            // selects a single order.
                            reader.Read();
                            // Each column falls back to a default when it is NULL: 0 for numbers,
                            // "" for text and null for dates. Callers therefore cannot tell a
                            // stored 0 or empty string from NULL.
                            model.ordem_servico_id = reader.IsDBNull(0) ? 0 : reader.GetInt32(0);
                            model.empresa_id = reader.IsDBNull(1) ? 0 : reader.GetInt32(1);
                            model.pessoa_id = reader.IsDBNull(2) ? 0 : reader.GetInt32(2);
                            model.nome_cliente = reader.IsDBNull(3) ? "" : reader.GetString(3);
                            model.vendedor_id = reader.IsDBNull(4) ? 0 : reader.GetInt32(4);
                            model.data_emissao = reader.IsDBNull(5) ? (DateTime?)null : reader.GetDateTime(5);
                            model.data_abertura = reader.IsDBNull(6) ? (DateTime?)null : reader.GetDateTime(6);
                            model.data_fechamento = reader.IsDBNull(7) ? (DateTime?)null : reader.GetDateTime(7);
                            model.observacao = reader.IsDBNull(8) ? "" : reader.GetString(8);
                            model.subtotal = reader.IsDBNull(9) ? 0 : reader.GetDecimal(9);
                            model.descontos = reader.IsDBNull(10) ? 0 : reader.GetDecimal(10);
                            model.descontos_pecas = reader.IsDBNull(11) ? 0 : reader.GetDecimal(11);
                            model.descontos_servicos = reader.IsDBNull(12) ? 0 : reader.GetDecimal(12);
                            model.total_pecas = reader.IsDBNull(13) ? 0 : reader.GetDecimal(13);
                            model.total_servicos = reader.IsDBNull(14) ? 0 : reader.GetDecimal(14);
                            model.total = reader.IsDBNull(15) ? 0 : reader.GetDecimal(15);
                            model.status_ordem_servico = reader.IsDBNull(16) ? "" : reader.GetString(16);
                            model.tipo_venda_id = reader.IsDBNull(17) ? 0 : reader.GetInt32(17);
                            model.marca_id = reader.IsDBNull(18) ? 0 : reader.GetInt32(18);
                            model.modelo = reader.IsDBNull(19) ? "" : reader.GetString(19);
                            model.placa = reader.IsDBNull(20) ? "" : reader.GetString(20);
                            model.numero_serie = reader.IsDBNull(21) ? "" : reader.GetString(21);
                            model.defeito_reclamado = reader.IsDBNull(22) ? "" : reader.GetString(22);
                            model.kilometragem = reader.IsDBNull(23) ? 0 : reader.GetInt32(23);
                            model.pre_venda_id = reader.IsDBNull(24) ? 0 : reader.GetInt32(24);
                            model.nome_vendedor = reader.IsDBNull(25) ? "" : reader.GetString(25);
                            model.nome_marca = reader.IsDBNull(26) ? "" : reader.GetString(26);
                        }
                    }
                }
            }
            catch (Exception ex) { MsgErroException.GeraMsgException("Metodo: LocalizarRegistro - " + " Erro:" + ex.Message); throw ex; }
            return model;
        }

        /// <summary>
        /// Links the order to a pre-sale and sets status_ordem_servico to 'F' in one statement, so
        /// both changes commit or roll back together. This is the only shown write to pre_venda_id.
        /// Errors are rethrown without the logging call made by the insert, update, delete and find
        /// methods.
        /// </summary>
        public void AtualizarPreVendaId(int IdOrdemServico, int IdPreVenda, SqlTransaction tran)
        {

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;

                    // The status literal is fixed in the SQL. Unlike in
                    // AtualizarStatusOrdemServico, it cannot be chosen by the caller.
                    command.CommandText = " UPDATE ordem_servico " +
                                            " SET pre_venda_id = @pre_venda_id , " +
                                            "  status_ordem_servico = 'F' " +
                                         "  WHERE ordem_servico_id = @ordem_servico_id";

                    command.Parameters.Add("@pre_venda_id", SqlDbType.Int).Value = IdPreVenda;
                    command.Parameters.Add("@ordem_servico_id", SqlDbType.Int).Value = IdOrdemServico;

                    if (tran != null)
                        command.Transaction = tran;

                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// Changes only status_ordem_servico for the given id and leaves the totals and dates as
        /// they are. An id that matches nothing changes no rows silently.
        /// </summary>
        public void AtualizarStatusOrdemServico(int Id, string Status, SqlTransaction tran)
        {

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;

                    command.CommandText = " UPDATE ordem_servico " +
                                            " SET   status_ordem_servico = @status_ordem_servico " +
                                         "  WHERE ordem_servico_id = @ordem_servico_id";

                    command.Parameters.Add("@status_ordem_servico", SqlDbType.NVarChar).Value = Status;
                    command.Parameters.Add("@ordem_servico_id", SqlDbType.Int).Value = Id;

                    if (tran != null)
                        command.Transaction = tran;

                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// Reads a customer's name and sale type into a new OrdemServico, for example to prefill a
        /// new order. It returns null when the person has no row that survives every join. The And
        /// text is appended unchanged after the WHERE, so it must start with a connector such as "
        /// AND ", or be empty.
        /// </summary>
        public OrdemServico LocalizarPessoa(int CodPessoa, string And)
        {
            OrdemServico model = null;

            // The inner joins require an address whose codibge matches a cidade, a matching
            // estado, a document and a pessoa_venda row. A person missing any of these yields no
            // row. A person with several addresses or documents yields several rows.
            string sSQL = "   SELECT P.nome_pessoa , PV.tipo_venda_id " +
                          "   FROM pessoa P (NOLOCK) " +
                          "   INNER JOIN pessoa_endereco PE  (NOLOCk) ON (PE.pessoa_id = P.pessoa_id) " +
                          "   INNER JOIN cidade C (NOLOCk) ON (C.cod_cidade = PE.codibge) " +
                          "    INNER JOIN estado E (NOLOCk) ON (E.sigla_estado = C.estado) " +
                          "   INNER JOIN pessoa_documento PD (NOLOCk) ON (PD.pessoa_id = PE.pessoa_id) " +
                          "   INNER JOIN pessoa_venda PV (NOLOCk) ON (PV.pessoa_id = p.pessoa_id) " +
                          "   WHERE P.pessoa_id=@Id ";

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    // No separator is inserted, so And is concatenated straight after "@Id ". The
                    // trailing space in sSQL is what keeps the two parts apart.
                    command.CommandText = sSQL + And;
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = CodPessoa;

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        // Only the first row is mapped. Because there is no ORDER BY, which
                        // duplicate comes first when several joins match is not fixed.
                        if (reader.HasRows)
                        {
                            model = new OrdemServico();

                            reader.Read();
                            // nome_pessoa is read without an IsDBNull check, so a NULL name raises
                            // an exception, which the catch rethrows.
                            model.nome_cliente = reader.GetString(0);
                            model.tipo_venda_id = reader.IsDBNull(1) ? 0 : reader.GetInt32(1);
                        }
                    }
                }
            }
            catch (Exception ex) { throw ex; }
            return model;
        }

        /// <summary>
        /// Same joins as LocalizarPessoa, plus P.inativo = 'N', so inactive people return null. It
        /// fills a PreVenda with the delivery address, payment settings, document and block data,
        /// and the same And suffix rule applies.
        /// </summary>
        public PreVenda LocalizarPessoaEndereco(int CodPessoa, string And)
        {
            PreVenda model = null;

            // Columns 0 to 16 here are mapped by ordinal below. Reordering this list requires
            // renumbering the GetXxx calls to match.
            string sSQL = "   SELECT P.nome_pessoa , pe.cep , C.estado , c.nome_cidade , " +
                                  " pe.logradouro , " +
                                  " pe.bairro , pe.numero , pe.referencia , pe.complemento , c.cod_cidade , " +
                                  " PV.tipo_venda_id , PV.forma_pagamento_id , PD.cpfcnpj, PV.bloqueio, " +
                                  " PV.motivo_bloqueio , PV.condicao_pagamento_id , PV.descontomaximo " +
                          "   FROM pessoa P (NOLOCK) " +
                          "   INNER JOIN pessoa_endereco PE  (NOLOCk) ON (PE.pessoa_id = P.pessoa_id) " +
                          "   INNER JOIN cidade C (NOLOCk) ON (C.cod_cidade = PE.codibge) " +
                          "    INNER JOIN estado E (NOLOCk) ON (E.sigla_estado = C.estado) " +
                          "   INNER JOIN pessoa_documento PD (NOLOCk) ON (PD.pessoa_id = PE.pessoa_id) " +
                          "   INNER JOIN pessoa_venda PV (NOLOCk) ON (PV.pessoa_id = p.pessoa_id) " +
                          "   WHERE P.inativo = 'N' AND P.pessoa_id=@Id ";

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = sSQL + And;
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = CodPessoa;

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            model = new PreVenda();

                            reader.Read();
                            // As in LocalizarPessoa, the name is read without a NULL guard. Every
                            // later column falls back to "" or 0.
                            model.Pessoa = reader.GetString(0);
                            model.entrega_cep = reader.IsDBNull(1) ? "" : reader.GetString(1);
                            model.Estado = reader.IsDBNull(2) ? "" : reader.GetString(2);
                            model.Cidade = reader.IsDBNull(3) ? "" : reader.GetString(3);
                            model.entrega_logradouro = reader.IsDBNull(4) ? "" : reader.GetString(4);
                            model.entrega_bairro = reader.IsDBNull(5) ? "" : reader.GetString(5);
                            model.entrega_numero = reader.IsDBNull(6) ? "" : reader.GetString(6);
                            model.entrega_referencia = reader.IsDBNull(7) ? "" : reader.GetString(7);
                            model.entrega_complemento = reader.IsDBNull(8) ? "" : reader.GetString(8);
                            // cod_cidade is the same value the join matched against PE.codibge, so
                            // it is stored as the delivery codibge. It is read with GetString,
                            // which requires a character column type.
                            model.entrega_codibge = reader.IsDBNull(9) ? "" : reader.GetString(9);
                            model.tipo_venda_id = reader.IsDBNull(10) ? 0 : reader.GetInt32(10);
                            model.forma_pagamento_id = reader.IsDBNull(11) ? 0 : reader.GetInt32(11);
                            model.cpfcnpj = reader.IsDBNull(12) ? "" : reader.GetString(12);
                            model.bloqueioCliente = reader.IsDBNull(13) ? "" : reader.GetString(13);
                            model.MotivoBloqueio = reader.IsDBNull(14) ? "" : reader.GetString(14);
                            model.condicao_pagamento_id = reader.IsDBNull(15) ? 0 : reader.GetInt32(15);
                            model.desconto_maximo_cliente = reader.IsDBNull(16) ? 0 : reader.GetDecimal(16);
                        }
                    }
                }
            }
            catch (Exception ex) { throw ex; }
            return model;
        }

        /// <summary>
        /// Lazily streams every order matching an optional SQL suffix appended after sSqlPadrao,
        /// such as " WHERE a.empresa_id = 1". As an iterator, nothing runs until enumeration
        /// starts. The reader then stays open on the shared connection until the loop finishes or
        /// the enumerator is disposed. No transaction is attached and there is no catch, so errors
        /// reach the caller while it is enumerating.
        /// </summary>
        public IEnumerable<OrdemServico> TodosRegistros(string cWHERE)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                // An empty string gives the unfiltered query. A null string reaches the else
                // branch but produces the same text, because string concatenation treats null as
                // empty.
                if (cWHERE == "")
                    command.CommandText = sSqlPadrao;
                else
                    command.CommandText = sSqlPadrao + cWHERE;

                // The using blocks sit inside the iterator, so the reader and command are disposed
                // when enumeration ends, including when a foreach loop stops early.
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // This uses the same ordinal-to-property mapping and NULL defaults as
                        // LocalizarRegistro. Both must change together whenever sSqlPadrao
                        // changes.
                        OrdemServico model = new OrdemServico()
                        {
                            ordem_servico_id = reader.IsDBNull(0) ? 0 : reader.GetInt32(0),
                            empresa_id = reader.IsDBNull(1) ? 0 : reader.GetInt32(1),
                            pessoa_id = reader.IsDBNull(2) ? 0 : reader.GetInt32(2),
                            nome_cliente = reader.IsDBNull(3) ? "" : reader.GetString(3),
                            vendedor_id = reader.IsDBNull(4) ? 0 : reader.GetInt32(4),
                            data_emissao = reader.IsDBNull(5) ? (DateTime?)null : reader.GetDateTime(5),
                            data_abertura = reader.IsDBNull(6) ? (DateTime?)null : reader.GetDateTime(6),
                            data_fechamento = reader.IsDBNull(7) ? (DateTime?)null : reader.GetDateTime(7),
                            observacao = reader.IsDBNull(8) ? "" : reader.GetString(8),
                            subtotal = reader.IsDBNull(9) ? 0 : reader.GetDecimal(9),
                            descontos = reader.IsDBNull(10) ? 0 : reader.GetDecimal(10),
                            descontos_pecas = reader.IsDBNull(11) ? 0 : reader.GetDecimal(11),
                            descontos_servicos = reader.IsDBNull(12) ? 0 : reader.GetDecimal(12),
                            total_pecas = reader.IsDBNull(13) ? 0 : reader.GetDecimal(13),
                            total_servicos = reader.IsDBNull(14) ? 0 : reader.GetDecimal(14),
                            total = reader.IsDBNull(15) ? 0 : reader.GetDecimal(15),
                            status_ordem_servico = reader.IsDBNull(16) ? "" : reader.GetString(16),
                            tipo_venda_id = reader.IsDBNull(17) ? 0 : reader.GetInt32(17),
                            marca_id = reader.IsDBNull(18) ? 0 : reader.GetInt32(18),
                            modelo = reader.IsDBNull(19) ? "" : reader.GetString(19),
                            placa = reader.IsDBNull(20) ? "" : reader.GetString(20),
                            numero_serie = reader.IsDBNull(21) ? "" : reader.GetString(21),
                            defeito_reclamado = reader.IsDBNull(22) ? "" : reader.GetString(22),
                            kilometragem = reader.IsDBNull(23) ? 0 : reader.GetInt32(23),
                            pre_venda_id = reader.IsDBNull(24) ? 0 : reader.GetInt32(24),
                            nome_vendedor = reader.IsDBNull(25) ? "" : reader.GetString(25),
                            nome_marca = reader.IsDBNull(26) ? "" : reader.GetString(26)
                        };

                        // Each row is yielded as soon as it is read, so a caller can stop after
                        // the first few rows without materialising the rest.
                        yield return model;
                    }
                }
            }
        }
    }
}
