/*
 * Reads and writes rows of the sngpc_movimento table over a SqlConnection that the caller supplies
 * and keeps, and sums movement quantities for one product lot. InserirRegistro adds a row and
 * stores the new identity back on the model. Later updates link rows first to a pre-sale and then
 * to an outgoing invoice, and deletes can run inside the caller's SqlTransaction. Reads share the
 * SELECT in sSqlPadrao and map columns by position. The RetornaQuantidade methods each give one
 * figure (inventory, entries, sales or write-offs) from the date returned by UltimaDataInventario.
 * Every method expects the connection to be open already.
 */
using POJOS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace DAO
{
    public class SNGPC_MovimentoDAO : IDao<SNGPC_Movimento>, IDisposable
    {
        // Fields
        private SqlConnection _connection;
        private string sSqlPadrao;

        // Methods
        public SNGPC_MovimentoDAO(SqlConnection connection)
        {
            // The NOLOCK hints read without taking shared locks, so results may include rows from
            // transactions that have not yet committed.
            this.sSqlPadrao = "SELECT a.sngpc_movimento_id,   a.nf_saida_id,   a.pre_venda_id,   a.produto_id,   P.nome_produto,    u.sigla_saida,     b.registro_ms,     b.classe_terapeutica,    a.lote,    a.data_movimento,  a.quantidade,   a.medico_id,   a.tipo_receituario,   a.numeracao_notificacao,   a.data_prescricao,   a.nome_comprador,   a.tipo_documento,   a.numero_documento,   a.orgao_expedidor,   a.uf_documento,   a.tipo_uso,   a.idade,   a.sexo,   a.cid,   a.nome_paciente,   a.motivo_baixa,   a.empresa_id   FROM SNGPC_MOVIMENTO A(NOLOCK)  INNER JOIN PRODUTO P(NOLOCK) ON A.PRODUTO_ID = P.PRODUTO_ID  INNER JOIN PRODUTO_MEDICAMENTO B (NOLOCK) ON A.PRODUTO_ID = B.PRODUTO_ID  INNER JOIN UNIDADE_MEDIDA U (NOLOCK) ON B.UNIDADE_MEDIDA_ID = U.UNIDADE_MEDIDA_ID ";
            // The connection is stored without a null check, so a null argument only fails at the
            // first CreateCommand call.
            this._connection = connection;
        }

        /// <summary>
        /// Inserts one movement and returns the same model object with sngpc_movimento_id filled in
        /// from the generated identity. nf_saida_id is not in the column list, so a new row gets
        /// the table's default for it until AtualizarNF_SaidaID links it. A failure is reported
        /// through MsgErroException.GeraMsgException and then thrown again. In that case the
        /// model's id is left unchanged.
        /// </summary>
        public SNGPC_Movimento InserirRegistro(SNGPC_Movimento model)
        {
            try
            {
                using (SqlCommand command = this._connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    // SCOPE_IDENTITY returns the identity created by this INSERT in this batch, so
                    // identities created by triggers or by other sessions are not picked up. The
                    // value is returned through the @id output parameter rather than a result set.
                    command.CommandText = "INSERT INTO sngpc_movimento(pre_venda_id,produto_id,lote,medico_id,tipo_receituario,numeracao_notificacao,data_prescricao,nome_comprador,  tipo_documento, numero_documento, orgao_expedidor, uf_documento, tipo_uso, idade, sexo, cid, nome_paciente, quantidade, motivo_baixa,  data_movimento, usuario_cadastro_id, empresa_id )  VALUES(@pre_venda_id,@produto_id,@lote,@medico_id,@tipo_receituario,@numeracao_notificacao,@data_prescricao,@nome_comprador,  @tipo_documento, @numero_documento, @orgao_expedidor, @uf_documento, @tipo_uso, @idade, @sexo, @cid, @nome_paciente, @quantidade, @motivo_baixa,  @data_movimento, @usuario_cadastro_id, @empresa_id); SET @id = SCOPE_IDENTITY()";
                    command.Parameters.Add("@pre_venda_id", SqlDbType.Int).Value = (int)model.pre_venda_id;
                    command.Parameters.Add("@medico_id", SqlDbType.Int).Value = (int)model.medico_id;
                    command.Parameters.Add("@motivo_baixa", SqlDbType.NVarChar).Value = model.motivo_baixa;
                    command.Parameters.Add("@tipo_receituario", SqlDbType.NVarChar).Value = model.tipo_receituario;
                    command.Parameters.Add("@numeracao_notificacao", SqlDbType.NVarChar).Value = model.numeracao_notificacao;
                    command.Parameters.Add("@nome_comprador", SqlDbType.NVarChar).Value = model.nome_comprador;
                    command.Parameters.Add("@tipo_documento", SqlDbType.NVarChar).Value = model.tipo_documento;
                    command.Parameters.Add("@numero_documento", SqlDbType.NVarChar).Value = model.numero_documento;
                    command.Parameters.Add("@orgao_expedidor", SqlDbType.NVarChar).Value = model.orgao_expedidor;
                    command.Parameters.Add("@uf_documento", SqlDbType.NVarChar).Value = model.uf_documento;
                    command.Parameters.Add("@tipo_uso", SqlDbType.NVarChar).Value = model.tipo_uso;
                    command.Parameters.Add("@idade", SqlDbType.Int).Value = (int)model.idade;
                    command.Parameters.Add("@sexo", SqlDbType.NVarChar).Value = model.sexo;
                    command.Parameters.Add("@cid", SqlDbType.NVarChar).Value = model.cid;
                    command.Parameters.Add("@nome_paciente", SqlDbType.NVarChar).Value = model.nome_paciente;
                    command.Parameters.Add("@quantidade", SqlDbType.Decimal).Value = (decimal)model.quantidade;
                    command.Parameters.Add("@produto_id", SqlDbType.Int).Value = (int)model.produto_id;
                    command.Parameters.Add("@lote", SqlDbType.NVarChar).Value = model.lote;
                    command.Parameters.Add("@usuario_cadastro_id", SqlDbType.Int).Value = (int)model.usuario_cadastro_id;
                    command.Parameters.Add("@empresa_id", SqlDbType.Int).Value = (int)model.empresa_id;
                    command.Parameters.Add("@data_movimento", SqlDbType.DateTime).Value = model.data_movimento;

                    // A null DateTime? cannot go straight into Value, because ADO.NET treats a
                    // parameter whose Value is null as not supplied. The branch therefore sends
                    // DBNull.Value so that the column receives SQL NULL.
                    if (model.data_prescricao.HasValue)
                    {
                        command.Parameters.Add("@data_prescricao", SqlDbType.DateTime).Value = (DateTime?)model.data_prescricao;
                    }
                    else
                    {
                        command.Parameters.Add("@data_prescricao", SqlDbType.DateTime).Value = DBNull.Value;
                    }

                    // AddWithValue with 0 infers an Int parameter type. After ExecuteNonQuery the
                    // parameter holds the identity, which Convert.ToInt32 turns into the new id.
                    command.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                    command.ExecuteNonQuery();
                    model.sngpc_movimento_id = Convert.ToInt32(command.Parameters["@id"].Value);
                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : sngpc_inventario.InsereRegistro\n Erro :" + ex.Message);
                throw ex;
            }
            return model;
        }

        /// <summary>
        /// Overwrites the editable columns of the row whose id matches model.sngpc_movimento_id.
        /// The pre_venda_id, nf_saida_id, empresa_id, usuario_cadastro_id and data_prescricao
        /// columns are not in the SET list, so they keep their stored values. The row count is not
        /// checked, so an id that matches nothing finishes without an error.
        /// </summary>
        public void AtualizarRegistro(SNGPC_Movimento model)
        {
            try
            {
                using (SqlCommand command = this._connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    // Only parameters named in this text are used by the server. Every value in
                    // the SET list must have a matching Add below, or execution fails.
                    command.CommandText = " UPDATE sngpc_movimento      SET quantidade = @quantidade,        produto_id = @produto_id,        medico_id = @medico_id ,        tipo_receituario = @tipo_receituario ,        numeracao_notificacao = @numeracao_notificacao ,        nome_comprador = @nome_comprador ,        tipo_documento = @tipo_documento ,        numero_documento = @numero_documento ,        orgao_expedidor = @orgao_expedidor ,        uf_documento = @uf_documento ,        tipo_uso = @tipo_uso ,        idade = @idade ,        motivo_baixa = @motivo_baixa,        sexo = @sexo ,        cid = @cid ,        nome_paciente = @nome_paciente ,        lote = @lote,        data_movimento = @data_movimento    WHERE sngpc_movimento_id = @sngpc_movimento_id";

                    command.Parameters.Add("@motivo_baixa", SqlDbType.NVarChar).Value = model.motivo_baixa;
                    command.Parameters.Add("@pre_venda_id", SqlDbType.Int).Value = (int)model.pre_venda_id;
                    command.Parameters.Add("@medico_id", SqlDbType.Int).Value = (int)model.medico_id;
                    command.Parameters.Add("@tipo_receituario", SqlDbType.NVarChar).Value = model.tipo_receituario;
                    command.Parameters.Add("@numeracao_notificacao", SqlDbType.NVarChar).Value = model.numeracao_notificacao;
                    command.Parameters.Add("@nome_comprador", SqlDbType.NVarChar).Value = model.nome_comprador;
                    command.Parameters.Add("@tipo_documento", SqlDbType.NVarChar).Value = model.tipo_documento;
                    command.Parameters.Add("@numero_documento", SqlDbType.NVarChar).Value = model.numero_documento;
                    command.Parameters.Add("@orgao_expedidor", SqlDbType.NVarChar).Value = model.orgao_expedidor;
                    command.Parameters.Add("@uf_documento", SqlDbType.NVarChar).Value = model.uf_documento;
                    command.Parameters.Add("@tipo_uso", SqlDbType.NVarChar).Value = model.tipo_uso;
                    command.Parameters.Add("@idade", SqlDbType.Int).Value = (int)model.idade;
                    command.Parameters.Add("@sexo", SqlDbType.NVarChar).Value = model.sexo;
                    command.Parameters.Add("@cid", SqlDbType.NVarChar).Value = model.cid;
                    command.Parameters.Add("@nome_paciente", SqlDbType.NVarChar).Value = model.nome_paciente;
                    command.Parameters.Add("@quantidade", SqlDbType.Decimal).Value = (decimal)model.quantidade;
                    command.Parameters.Add("@produto_id", SqlDbType.Int).Value = (int)model.produto_id;
                    command.Parameters.Add("@lote", SqlDbType.NVarChar).Value = model.lote;
                    command.Parameters.Add("@data_movimento", SqlDbType.DateTime).Value = model.data_movimento;
                    command.Parameters.Add("@sngpc_movimento_id", SqlDbType.Int).Value = (int)model.sngpc_movimento_id;
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : sngpc_inventario.AtualizarRegistro\n Erro :" + ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Does nothing. The connection is not closed here, because its lifetime stays with whoever
        /// passed it to the constructor.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Deletes the single row with the model's id. Returns true only when the server reports at
        /// least one affected row, so a row that is already gone gives false and not an exception.
        /// </summary>
        public bool ExcluirRegistro(SNGPC_Movimento model, SqlTransaction Tran)
        {
            bool flag = false;
            try
            {
                using (SqlCommand command = this._connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "DELETE FROM sngpc_movimento WHERE sngpc_movimento_id=@Id";
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = (int)model.sngpc_movimento_id;
                    // When a transaction is passed, the command must be enlisted in it so that the
                    // delete commits or rolls back with the caller's other work. When null is
                    // passed, the delete runs on its own.
                    if (Tran != null)
                    {
                        command.Transaction = Tran;
                    }

                    if (command.ExecuteNonQuery() > 0)
                    {
                        flag = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return flag;
        }

        /// <summary>
        /// Deletes every movement tied to one pre-sale and returns true if any row was removed. For
        /// example, a pre-sale with three movement rows gives true after deleting all three, and a
        /// pre-sale with none gives false.
        /// </summary>
        public bool ExcluirRegistroTudoPV(int pre_venda_id, SqlTransaction Tran)
        {
            bool flag = false;
            // An id of 0 returns false at once, without contacting the database. The readers also
            // turn a NULL pre_venda_id into 0, so this check keeps 0 from being used as a delete
            // key.
            if (pre_venda_id == 0)
            {
                return false;
            }
            try
            {
                using (SqlCommand command = this._connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "DELETE FROM sngpc_movimento WHERE pre_venda_id=@Id";
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = pre_venda_id;
                    if (Tran != null)
                    {
                        command.Transaction = Tran;
                    }

                    if (command.ExecuteNonQuery() > 0)
                    {
                        flag = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return flag;
        }

        /// <summary>
        /// Works the same way as ExcluirRegistroTudoPV, but selects rows by outgoing invoice id. An
        /// id of 0 is also turned away before any command runs.
        /// </summary>
        public bool ExcluirRegistroTudoNF(int nf_saida_id, SqlTransaction Tran)
        {
            bool flag = false;
            if (nf_saida_id == 0)
            {
                return false;
            }
            try
            {
                using (SqlCommand command = this._connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "DELETE FROM sngpc_movimento WHERE nf_saida_id=@Id";
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = nf_saida_id;
                    if (Tran != null)
                    {
                        command.Transaction = Tran;
                    }

                    if (command.ExecuteNonQuery() > 0)
                    {
                        flag = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return flag;
        }

        /// <summary>
        /// Links one movement, chosen by its own id, to a pre-sale. Returns true when that row
        /// exists and was updated.
        /// </summary>
        public bool AtualizarPreVendaID(int pre_venda_id, int sngpc_movimento_id, SqlTransaction Tran)
        {
            bool flag = false;
            try
            {
                using (SqlCommand command = this._connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "update sngpc_movimento set pre_venda_id =  @pre_venda_id WHERE sngpc_movimento_id=@Id";
                    command.Parameters.Add("@pre_venda_id", SqlDbType.Int).Value = pre_venda_id;
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = sngpc_movimento_id;
                    if (Tran != null)
                    {
                        command.Transaction = Tran;
                    }

                    if (command.ExecuteNonQuery() > 0)
                    {
                        flag = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return flag;
        }

        /// <summary>
        /// Copies an outgoing invoice id onto every movement of the given pre-sale, and returns
        /// true if at least one row changed. Once linked, those rows match the nf_saida_id &gt; 0
        /// filter in RetornaQuantidadeVenda. They also stop matching the nf_saida_id is null filter
        /// in RetornaQuantidadeBaixa.
        /// </summary>
        public bool AtualizarNF_SaidaID(int pre_venda_id, int nf_saida_id, SqlTransaction Tran)
        {
            bool flag = false;
            try
            {
                using (SqlCommand command = this._connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    // The WHERE clause uses pre_venda_id, not the movement id. Passing 0 here
                    // updates any rows that hold a literal 0, because this method has no zero
                    // check.
                    command.CommandText = "update sngpc_movimento set nf_saida_id =  @nf_saida_id WHERE pre_venda_id=@Id";
                    command.Parameters.Add("@nf_saida_id", SqlDbType.Int).Value = nf_saida_id;
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = pre_venda_id;
                    if (Tran != null)
                    {
                        command.Transaction = Tran;
                    }

                    if (command.ExecuteNonQuery() > 0)
                    {
                        flag = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return flag;
        }

        /// <summary>
        /// Keys[0] is the movement id. It is sent as an Int parameter, so it must be convertible to
        /// int. An empty Keys array throws before any query runs. Returns null when no row matches,
        /// and otherwise maps only the first row read.
        /// </summary>
        public SNGPC_Movimento LocalizarRegistro(params object[] Keys)
        {
            SNGPC_Movimento local = null;
            try
            {
                using (SqlCommand command = this._connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = this.sSqlPadrao + " WHERE sngpc_movimento_id=@Id";
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        // HasRows is checked before Read so that a missing id leaves the result
                        // null instead of returning an empty object.
                        if (reader.HasRows)
                        {
                            local = new SNGPC_Movimento();
                            reader.Read();
                            local.sngpc_movimento_id = reader.GetInt32(0);
                            // NULL columns are mapped to neutral values: 0 for ids, quantities and
                            // age, an empty string for text, and null for dates. Callers therefore
                            // cannot tell a stored 0 or empty string apart from a NULL.
                            local.nf_saida_id = !reader.IsDBNull(1) ? reader.GetInt32(1) : 0;
                            local.pre_venda_id = !reader.IsDBNull(2) ? reader.GetInt32(2) : 0;
                            local.produto_id = reader.GetInt32(3);
                            local.nome_produto = !reader.IsDBNull(4) ? reader.GetString(4) : "";
                            // unidade_anvisa is filled from sigla_saida in the UNIDADE_MEDIDA
                            // join, not from a column of the movement table.
                            local.unidade_anvisa = !reader.IsDBNull(5) ? reader.GetString(5) : "";
                            local.registro_ms = !reader.IsDBNull(6) ? reader.GetString(6) : "";
                            local.classe_terapeutica = !reader.IsDBNull(7) ? reader.GetString(7) : "";
                            local.lote = !reader.IsDBNull(8) ? reader.GetString(8) : "";
                            local.data_movimento = !reader.IsDBNull(9) ? reader.GetDateTime(9) : ((DateTime?)null);
                            local.quantidade = !reader.IsDBNull(10) ? reader.GetDecimal(10) : 0M;
                            local.medico_id = !reader.IsDBNull(11) ? reader.GetInt32(11) : 0;
                            local.tipo_receituario = !reader.IsDBNull(12) ? reader.GetString(12) : "";
                            local.numeracao_notificacao = !reader.IsDBNull(13) ? reader.GetString(13) : "";
                            local.data_prescricao = !reader.IsDBNull(14) ? reader.GetDateTime(14) : ((DateTime?)null);
                            local.nome_comprador = !reader.IsDBNull(15) ? reader.GetString(15) : "";
                            local.tipo_documento = !reader.IsDBNull(16) ? reader.GetString(16) : "";
                            local.numero_documento = !reader.IsDBNull(17) ? reader.GetString(17) : "";
                            local.orgao_expedidor = !reader.IsDBNull(18) ? reader.GetString(18) : "";
                            local.uf_documento = !reader.IsDBNull(19) ? reader.GetString(19) : "";
                            local.tipo_uso = !reader.IsDBNull(20) ? reader.GetString(20) : "";
                            local.idade = !reader.IsDBNull(21) ? reader.GetInt32(21) : 0;
                            local.sexo = !reader.IsDBNull(22) ? reader.GetString(22) : "";
                            local.cid = !reader.IsDBNull(23) ? reader.GetString(23) : "";
                            local.nome_paciente = !reader.IsDBNull(24) ? reader.GetString(24) : "";
                            local.motivo_baixa = !reader.IsDBNull(25) ? reader.GetString(25) : "";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return local;
        }

        /// <summary>
        /// Returns data_inventario from the first row the server returns for the company. Returns
        /// null when the company has no inventory rows or when that field is NULL. The
        /// RetornaQuantidade methods take this date as their lower bound.
        /// </summary>
        public DateTime? UltimaDataInventario(int EmpresaID)
        {
            // nullable2 is a temporary that holds the read value. It is then copied to nullable,
            // which is the value actually returned.
            DateTime? nullable2;
            DateTime? nullable = null;
            try
            {
                using (SqlCommand command = this._connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    string str = "SELECT TOP 1  data_inventario FROM sngpc_inventario (nolock) where empresa_id = @empresa_id";
                    command.Parameters.Add("@empresa_id", SqlDbType.Int).Value = EmpresaID;
                    command.CommandText = str;
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            reader.Read();
                            if (!reader.IsDBNull(0))
                            {
                                nullable2 = new DateTime?(reader.GetDateTime(0));
                            }
                            else
                            {
                                nullable2 = null;
                            }
                            nullable = nullable2;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return nullable;
        }

        /// <summary>
        /// Sums the write-off quantities of one product lot for a company from the given date
        /// onward. A row counts only if it has no outgoing invoice and has a motivo_baixa that is
        /// neither empty nor NULL. For example, write-offs of 2 and 3.5 give 5.5.
        /// </summary>
        public decimal RetornaQuantidadeBaixa(int produto_id, string _lote, int EmpresaID, DateTime DataUltimoInventario)
        {
            decimal num = 0M;
            try
            {
                using (SqlCommand command = this._connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    // The >= comparison includes movements stamped exactly at the inventory date.
                    // motivo_baixa <> '' also excludes NULL reasons, because a comparison with
                    // NULL is never true.
                    string str = "SELECT sum(quantidade)   FROM sngpc_movimento (nolock) where data_movimento >= @data_inventario and empresa_id = @empresa_id and lote = @lote AND produto_id = @produto_id and nf_saida_id is null and motivo_baixa <> ''";
                    command.Parameters.Add("@lote", SqlDbType.NVarChar).Value = _lote;
                    command.Parameters.Add("@produto_id", SqlDbType.Int).Value = produto_id;
                    command.Parameters.Add("@empresa_id", SqlDbType.Int).Value = EmpresaID;
                    command.Parameters.Add("@data_inventario", SqlDbType.DateTime).Value = DataUltimoInventario;
                    command.CommandText = str;
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        // SUM over zero matching rows still returns one row holding NULL. HasRows
                        // is therefore true, and the IsDBNull check is what turns that case into
                        // 0.
                        if (reader.HasRows)
                        {
                            reader.Read();
                            num = !reader.IsDBNull(0) ? reader.GetDecimal(0) : 0M;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return num;
        }

        /// <summary>
        /// Sums the quantities of one product lot that are linked to an outgoing invoice
        /// (nf_saida_id &gt; 0) from the given date onward. These are the rows that
        /// AtualizarNF_SaidaID has tagged. No matching rows gives 0.
        /// </summary>
        public decimal RetornaQuantidadeVenda(int produto_id, string _lote, int EmpresaID, DateTime DataUltimoInventario)
        {
            decimal num = 0M;
            try
            {
                using (SqlCommand command = this._connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    string str = "SELECT sum(quantidade)   FROM sngpc_movimento (nolock) where data_movimento >= @data_inventario and empresa_id = @empresa_id AND lote = @lote AND produto_id = @produto_id and nf_saida_id > 0 ";
                    command.Parameters.Add("@lote", SqlDbType.NVarChar).Value = _lote;
                    command.Parameters.Add("@produto_id", SqlDbType.Int).Value = produto_id;
                    command.Parameters.Add("@empresa_id", SqlDbType.Int).Value = EmpresaID;
                    command.Parameters.Add("@data_inventario", SqlDbType.DateTime).Value = DataUltimoInventario;
                    command.CommandText = str;
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            reader.Read();
                            num = !reader.IsDBNull(0) ? reader.GetDecimal(0) : 0M;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return num;
        }

        /// <summary>
        /// Sums quantidade_unitaria from incoming invoice items for the product lot. Rows are
        /// filtered by the invoice header's data_entrada and empresaid, so this figure comes from
        /// the entry tables rather than sngpc_movimento. No matching items gives 0.
        /// </summary>
        public decimal RetornaQuantidadeEntrada(int produto_id, string _lote, int EmpresaID, DateTime DataUltimoInventario)
        {
            decimal num = 0M;
            try
            {
                using (SqlCommand command = this._connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    // The date and company filters are applied to the header table b, while the
                    // lot and product filters are applied to the item table a. The join ties each
                    // item to its header.
                    string str = "SELECT sum(quantidade_unitaria)   FROM nf_entrada_itens a  (nolock)  INNER JOIN nf_entrada b  (nolock)  on a.nf_entrada_id = b.nf_entrada_id where b.data_entrada >= @data_inventario and b.empresaid = @empresa_id AND a.lote = @lote AND a.produto_id = @produto_id ";
                    command.Parameters.Add("@lote", SqlDbType.NVarChar).Value = _lote;
                    command.Parameters.Add("@produto_id", SqlDbType.Int).Value = produto_id;
                    command.Parameters.Add("@empresa_id", SqlDbType.Int).Value = EmpresaID;
                    command.Parameters.Add("@data_inventario", SqlDbType.DateTime).Value = DataUltimoInventario;
                    command.CommandText = str;
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            reader.Read();
                            num = !reader.IsDBNull(0) ? reader.GetDecimal(0) : 0M;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return num;
        }

        /// <summary>
        /// Sums the quantity recorded in sngpc_inventario for the product lot and company. There is
        /// no date filter, so every inventory row for that lot is included. No rows gives 0.
        /// </summary>
        public decimal RetornaQuantidadeInventario(int produto_id, string _lote, int EmpresaID)
        {
            decimal num = 0M;
            try
            {
                using (SqlCommand command = this._connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    string str = "SELECT sum(quantidade)   FROM sngpc_inventario (nolock) where empresa_id = @empresa_id AND lote = @lote AND produto_id = @produto_id ";
                    command.Parameters.Add("@lote", SqlDbType.NVarChar).Value = _lote;
                    command.Parameters.Add("@produto_id", SqlDbType.Int).Value = produto_id;
                    command.Parameters.Add("@empresa_id", SqlDbType.Int).Value = EmpresaID;
                    command.CommandText = str;
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            reader.Read();
                            num = !reader.IsDBNull(0) ? reader.GetDecimal(0) : 0M;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return num;
        }

        /// <summary>
        /// This is an iterator, so the query does not run until enumeration starts. The command and
        /// reader stay open until enumeration ends or the enumerator is disposed. While they are
        /// open, the connection is busy with this reader. Exceptions surface during enumeration,
        /// not at the call.
        /// </summary>
        public IEnumerable<SNGPC_Movimento> TodosRegistros(string cWHERE)
        {
            using(SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                // cWHERE is appended as-is after the base SELECT, so it must carry its own WHERE
                // keyword and conditions. Both an empty string and null produce the plain base
                // query, because C# concatenation treats null as empty.
                if (cWHERE == "")
                {
                    command.CommandText = this.sSqlPadrao;
                }
                else
                {
                    command.CommandText = this.sSqlPadrao + cWHERE;
                }

                using(SqlDataReader reader = command.ExecuteReader())
                {
                    // A new model object is created for each row, so objects already yielded are
                    // not changed by later reads.
                    while (reader.Read())
                    {
                        SNGPC_Movimento Model = new SNGPC_Movimento();

                        Model.sngpc_movimento_id = reader.GetInt32(0);
                        Model.nf_saida_id = !reader.IsDBNull(1) ? reader.GetInt32(1) : 0;
                        Model.pre_venda_id = !reader.IsDBNull(2) ? reader.GetInt32(2) : 0;
                        Model.produto_id = reader.GetInt32(3);
                        Model.nome_produto = !reader.IsDBNull(4) ? reader.GetString(4) : "";
                        Model.unidade_anvisa = !reader.IsDBNull(5) ? reader.GetString(5) : "";
                        Model.registro_ms = !reader.IsDBNull(6) ? reader.GetString(6) : "";
                        Model.classe_terapeutica = !reader.IsDBNull(7) ? reader.GetString(7) : "";
                        Model.lote = !reader.IsDBNull(8) ? reader.GetString(8) : "";
                        Model.data_movimento = !reader.IsDBNull(9) ? reader.GetDateTime(9) : (DateTime?)null;
                        Model.quantidade = !reader.IsDBNull(10) ? reader.GetDecimal(10) : 0;
                        Model.medico_id = !reader.IsDBNull(11) ? reader.GetInt32(11) : 0;
                        Model.tipo_receituario = !reader.IsDBNull(12) ? reader.GetString(12) : "";
                        Model.numeracao_notificacao = !reader.IsDBNull(13) ? reader.GetString(13) : "";
                        Model.data_prescricao = !reader.IsDBNull(14) ? reader.GetDateTime(14) : (DateTime?)null;
                        Model.nome_comprador = !reader.IsDBNull(15) ? reader.GetString(15) : "";
                        Model.tipo_documento = !reader.IsDBNull(16) ? reader.GetString(16) : "";
                        Model.numero_documento = !reader.IsDBNull(17) ? reader.GetString(17) : "";
                        Model.orgao_expedidor = !reader.IsDBNull(18) ? reader.GetString(18) : "";
                        Model.uf_documento = !reader.IsDBNull(19) ? reader.GetString(19) : "";
                        Model.tipo_uso = !reader.IsDBNull(20) ? reader.GetString(20) : "";
                        Model.idade = !reader.IsDBNull(21) ? reader.GetInt32(21) : 0;
                        Model.sexo = !reader.IsDBNull(22) ? reader.GetString(22) : "";
                        Model.cid = !reader.IsDBNull(23) ? reader.GetString(23) : "";
                        Model.nome_paciente = !reader.IsDBNull(24) ? reader.GetString(24) : "";
                        Model.motivo_baixa = !reader.IsDBNull(25) ? reader.GetString(25) : "";
                        // empresa_id, at position 26, is read here with NULL mapped to 0.
                        Model.empresa_id = !reader.IsDBNull(26) ? reader.GetInt32(26) : 0;

                        yield return Model;
                    }
                }
            }
        }

        /// <summary>
        /// The model argument is not used. Copying the iterator into a List runs the full
        /// unfiltered query and closes the reader before the method returns.
        /// </summary>
        public List<SNGPC_Movimento> ListaTodosRegistros(SNGPC_Movimento model)
        {
            return new List<SNGPC_Movimento>(this.TodosRegistros(""));
        }

        /// <summary>
        /// Implements the interface overload by deleting outside any transaction. It returns the
        /// same true/false result as the two-argument version.
        /// </summary>
        public bool ExcluirRegistro(SNGPC_Movimento model)
        {
            return this.ExcluirRegistro(model, null);
        }
    }
}
