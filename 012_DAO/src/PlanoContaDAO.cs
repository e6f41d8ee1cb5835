using DB;
using POJOS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace DAO
{
    public class PlanoContaDAO : IDao<PlanoConta>, IDisposable
    {
        /// <summary>
        /// Each method creates its commands on this connection and never opens or closes it.
        /// </summary>
        private SqlConnection _connection;
        /// <summary>
        /// Readers map columns by index 0 to 13 in exactly this order, so adding or reordering a
        /// column means changing every GetXxx call below. The trailing space after plano_conta lets
        /// callers append a WHERE clause directly.
        /// </summary>
        private String sSqlPadrao = "SELECT plano_conta_id, cod_conta, descricao_conta, tipo_conta, classificao_conta," +
       "        codpai_conta, saldo_inicial_conta," +
       "        fluxocaixa_conta, tipodespesa_conta," +
       "        data_cadastro,                   data_ultima_alteracao," +
       "        usuario_cadastro_id, usuario_alteracao_id, inativo " +
       "   FROM plano_conta " ;

        public PlanoContaDAO(SqlConnection connection)
        {
            _connection = connection;
        }
        

        public PlanoConta InserirRegistro(PlanoConta model)
        {
           
            try
            {
                using (var _cmd = _connection.CreateCommand())
                {
                    _cmd.CommandType = CommandType.Text;

                    // On the "1" path the batch ends with SET @id = SCOPE_IDENTITY(), which
                    // captures the identity produced by this insert in this scope.
                    if (ConexaoSql.SetarConexao == "1")
                    {
                        _cmd.CommandText = "INSERT INTO plano_conta(" +
                        "  cod_conta, descricao_conta, tipo_conta, classificao_conta, codpai_conta, saldo_inicial_conta " +
                        " , usuario_cadastro_id , fluxocaixa_conta, tipodespesa_conta, inativo" +
                        ")" +
                        "VALUES(" +
                        "  @CodConta, @DescricaoConta, @TipoConta,@classificaoConta, " +
                        "        @CodpaiConta,@SaldoInicialConta,@UsuarioCadastroId, @fluxocaixa_conta, @tipodespesa_conta, @inativo)   SET @id = SCOPE_IDENTITY()";
                    }
                    else
                    {
                        _cmd.CommandText = "INSERT INTO plano_conta(" +
                        "  cod_conta, descricao_conta, tipo_conta, classificao_conta, codpai_conta, saldo_inicial_conta " +
                        " , usuario_cadastro_id , fluxocaixa_conta, tipodespesa_conta, inativo" +
                        ")" +
                        "VALUES(" +
                        "  @CodConta, @DescricaoConta, @TipoConta,@classificaoConta, " +
                        "        @CodpaiConta,@SaldoInicialConta,@UsuarioCadastroId, @fluxocaixa_conta, @tipodespesa_conta, @inativo)";
                    }
                    // SqlClient binds parameters by name, so the order they are added in need not
                    // match the order of the VALUES list.
                    _cmd.Parameters.Add("@inativo", SqlDbType.NVarChar).Value = model.inativo;
                    _cmd.Parameters.Add("@CodConta", SqlDbType.NVarChar).Value = model.cod_conta;
                    _cmd.Parameters.Add("@DescricaoConta", SqlDbType.NVarChar).Value = model.descricao_conta;
                    _cmd.Parameters.Add("@TipoConta", SqlDbType.NVarChar).Value = model.tipo_conta;
                    _cmd.Parameters.Add("@classificaoConta", SqlDbType.NVarChar).Value = model.classificao_conta;
                    _cmd.Parameters.Add("@CodpaiConta", SqlDbType.NVarChar).Value = model.codpai_conta;
                    _cmd.Parameters.Add("@SaldoInicialConta", SqlDbType.Decimal).Value = model.saldo_inicial_conta;
                    _cmd.Parameters.Add("@UsuarioCadastroId", SqlDbType.Int).Value = model.usuario_cadastro_id;
                    _cmd.Parameters.Add("@fluxocaixa_conta", SqlDbType.NVarChar).Value = model.fluxocaixa_conta;
                    _cmd.Parameters.Add("@tipodespesa_conta", SqlDbType.NVarChar).Value = model.tipodespesa_conta;

                    if (ConexaoSql.SetarConexao == "1")
                    {
                        // AddWithValue with 0 types the parameter as int, and the Output direction
                        // lets ExecuteNonQuery write the new identity into it.
                        _cmd.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                    }
                    else
                    {
                        // On this path @id is an input that carries the model's current id and is
                        // not used by the SQL text, so the read-back below leaves plano_conta_id
                        // at the value it already had.
                        _cmd.Parameters.AddWithValue("@id", SqlDbType.NVarChar).Value =model.plano_conta_id;
                    }
                    // After execution the @id value goes through Convert.ToInt32. For example, an
                    // identity of 57 sets plano_conta_id to 57 on the "1" path.
                    _cmd.ExecuteNonQuery();

                    /* Recupera ID Inserido no Banco de Dados */
                    model.plano_conta_id = Convert.ToInt32(_cmd.Parameters["@id"].Value);
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }

            return model;
        }

        /// <summary>
        /// Overwrites every editable column of the row matching plano_conta_id. data_cadastro and
        /// usuario_cadastro_id are left as stored. If no row matches, nothing changes and no error
        /// is raised.
        /// </summary>
        public void AtualizarRegistro(PlanoConta model)
        {
            try
            {
                using (var _cmd = _connection.CreateCommand())
                {
                    _cmd.CommandType = CommandType.Text;
                    _cmd.CommandText = " UPDATE plano_conta " +
                     "     SET cod_conta = @CodConta, descricao_conta = @DescricaoConta, " +
                     "         tipo_conta=@TipoConta, classificao_conta=@ClassificaoConta, " +
                     "         codpai_conta=@CodpaiConta, saldo_inicial_conta=@SaldoInicialConta, " +
                     "         data_ultima_alteracao=@data_ultima_alteracao, " +
                     "         usuario_alteracao_id=@usuario_alteracao_id ," +
                     "         fluxocaixa_conta=@fluxocaixa_conta, " +
                     "         inativo=@inativo, " +
                     "         tipodespesa_conta=@tipodespesa_conta " +
                     " WHERE plano_conta_id = @PlanoContaId";

                    _cmd.Parameters.Add("@inativo", SqlDbType.NVarChar).Value = model.inativo;
                    _cmd.Parameters.Add("@CodConta", SqlDbType.NVarChar).Value = model.cod_conta;
                    _cmd.Parameters.Add("@DescricaoConta", SqlDbType.NVarChar).Value = model.descricao_conta;
                    _cmd.Parameters.Add("@TipoConta", SqlDbType.NVarChar).Value = model.tipo_conta;
                    _cmd.Parameters.Add("@ClassificaoConta", SqlDbType.NVarChar).Value = model.classificao_conta;
                    _cmd.Parameters.Add("@CodpaiConta", SqlDbType.NVarChar).Value = model.codpai_conta;
                    _cmd.Parameters.Add("@SaldoInicialConta", SqlDbType.Decimal).Value = model.saldo_inicial_conta;
                    // data_ultima_alteracao comes from the model only on the "1" path and only
                    // when it has a value. In every other case the column is set to NULL.
                    if (ConexaoSql.SetarConexao == "1")
                    {
                        if (model.data_ultima_alteracao.HasValue)
                        {
                            _cmd.Parameters.Add("@data_ultima_alteracao", SqlDbType.DateTime).Value = model.data_ultima_alteracao;
                        }
                        else
                        {
                            _cmd.Parameters.Add("@data_ultima_alteracao", SqlDbType.DateTime).Value = DBNull.Value;
                        }
                    }
                    else
                    {
                        _cmd.Parameters.Add("@data_ultima_alteracao", SqlDbType.DateTime).Value = DBNull.Value;
                    }
                    _cmd.Parameters.Add("@usuario_alteracao_id", SqlDbType.Int).Value = model.usuario_alteracao_id;
                    _cmd.Parameters.Add("@fluxocaixa_conta", SqlDbType.NVarChar).Value = model.fluxocaixa_conta;
                    _cmd.Parameters.Add("@tipodespesa_conta", SqlDbType.NVarChar).Value = model.tipodespesa_conta;
                    _cmd.Parameters.Add("@PlanoContaId", SqlDbType.Int).Value = model.plano_conta_id;

                    _cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        /// <summary>
        /// Empty, so disposing this object leaves the shared connection open for its owner.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Returns true when at least one row was deleted, and false when no row has that id.
        /// </summary>
        public bool ExcluirRegistro(PlanoConta model)
        {
            bool resultado = false;

            try
            {
                using (var _cmd = _connection.CreateCommand())
                {
                    _cmd.CommandType = CommandType.Text;
                    _cmd.CommandText = "DELETE FROM plano_conta WHERE plano_conta_id=@Id";

                    _cmd.Parameters.Add("@Id", SqlDbType.Int).Value = model.plano_conta_id;

                    if (_cmd.ExecuteNonQuery() > 0)
                    {
                        resultado = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }
            return resultado;
        }

        /// <summary>
        /// Runs the same id-based delete as ExcluirRegistro. Despite its name, it does not filter
        /// on cod_conta.
        /// </summary>
        public bool ExcluirCod(PlanoConta model)
        {
            bool resultado = false;

            try
            {
                using (var _cmd = _connection.CreateCommand())
                {
                    _cmd.CommandType = CommandType.Text;
                    _cmd.CommandText = "DELETE FROM plano_conta WHERE plano_conta_id=@Id";

                    _cmd.Parameters.Add("@Id", SqlDbType.Int).Value = model.plano_conta_id;

                    if (_cmd.ExecuteNonQuery() > 0)
                    {
                        resultado = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }
            return resultado;
        }

        public List<PlanoConta> ListaTodosRegistros(PlanoConta model)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Uses only Keys[0] as the plano_conta_id. An empty array throws IndexOutOfRangeException
        /// before any query runs. Returns null when no row matches.
        /// </summary>
        public PlanoConta LocalizarRegistro(params object[] Keys)
        {
            PlanoConta registro = null;
            try
            {
                using (var _cmd = _connection.CreateCommand())
                {
                    _cmd.CommandType = CommandType.Text;
                    _cmd.CommandText = sSqlPadrao  +
                                       "   WHERE plano_conta_id = @Id";
                    _cmd.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];

                    using (var dr = _cmd.ExecuteReader())
                    {
                        // Only the first row is read, which matches at most one row when
                        // plano_conta_id is unique.
                        if (dr.HasRows)
                        {
                            registro = new PlanoConta();
                            dr.Read();

                            registro.plano_conta_id = dr.GetInt32(0);
                            // Columns 1 to 8 and 11 are read without a NULL check, so a NULL in
                            // any of them throws instead of producing a default.
                            registro.cod_conta = dr.GetString(1);
                            registro.descricao_conta = dr.GetString(2);
                            registro.tipo_conta = dr.GetString(3);
                            registro.classificao_conta = dr.GetString(4);
                            registro.codpai_conta = dr.GetString(5);
                            registro.saldo_inicial_conta = dr.GetDecimal(6);
                            registro.fluxocaixa_conta = dr.GetString(7);
                            registro.tipodespesa_conta = dr.GetString(8);
                            registro.data_cadastro = dr.IsDBNull(9) ? (DateTime?)null : dr.GetDateTime(9);
                            registro.data_ultima_alteracao = dr.IsDBNull(10) ? (DateTime?)null : dr.GetDateTime(10);
                            registro.usuario_cadastro_id = dr.GetInt32(11);
                            // A NULL usuario_alteracao_id becomes 0 and a NULL inativo becomes
                            // "N". For example, a never-edited row yields usuario_alteracao_id =
                            // 0.
                            registro.usuario_alteracao_id = (!dr.IsDBNull(12) ? dr.GetInt32(12) : 0);
                            registro.inativo = (!dr.IsDBNull(13) ? dr.GetString(13) : "N");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }
            return registro;
        }
        /// <summary>
        /// Executes the given SQL text as-is and returns all of its result columns in a DataTable,
        /// independent of the PlanoConta mapping.
        /// </summary>
        public DataTable getDataTable(string sqlConsulta)
        {
            using (var _cmd = _connection.CreateCommand())
            {
                _cmd.CommandType = CommandType.Text;
                _cmd.CommandText = sqlConsulta;

                try
                {
                    var sda = new SqlDataAdapter(_cmd);
                    var dt = new DataTable();
                    sda.Fill(dt);

                    return dt;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }
        /// <summary>
        /// Is an iterator, so the query does not run until enumeration starts. The command and
        /// reader stay open until enumeration finishes or the enumerator is disposed.
        /// </summary>
        public IEnumerable<PlanoConta> TodosRegistros(string cWHERE)
        {
            using (var command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                // A null cWHERE also falls to the else branch, and concatenating null adds
                // nothing, giving the same SQL as "".
                if (cWHERE == "")
                {
                    command.CommandText = sSqlPadrao ;
                }
                else
                {
                    // cWHERE is appended verbatim after FROM plano_conta, so it must begin with
                    // its own keyword, for example " WHERE inativo = 'N' ORDER BY cod_conta".
                    command.CommandText = sSqlPadrao + cWHERE;
                }

                // While this reader is open, the same connection cannot run another command unless
                // it enables multiple active result sets, so callers should finish or dispose the
                // enumeration first.
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        PlanoConta obj = new PlanoConta
                        {
                            plano_conta_id = reader.GetInt32(0),
                            cod_conta = reader.GetString(1),
                            descricao_conta = reader.GetString(2),
                            tipo_conta = reader.GetString(3),
                            classificao_conta = reader.GetString(4),
                            codpai_conta = reader.GetString(5),
                            saldo_inicial_conta = reader.GetDecimal(6),
                            fluxocaixa_conta = reader.GetString(7),
                            tipodespesa_conta = reader.GetString(8),
                            data_cadastro = reader.IsDBNull(9) ? (DateTime?)null : reader.GetDateTime(9),
                            data_ultima_alteracao = reader.IsDBNull(10) ? (DateTime?)null : reader.GetDateTime(10),
                            usuario_cadastro_id = reader.GetInt32(11),
                            usuario_alteracao_id = (!reader.IsDBNull(12) ? reader.GetInt32(12) : 0),
                            inativo = (!reader.IsDBNull(13) ? reader.GetString(13) : "N")

                        };

                        yield return obj;
                    }
                }
            }
        }


        /// <summary>
        /// Counts rows whose cod_conta starts with sCodConta. It returns true when the count is 0
        /// or 1 and false when more than one code shares that prefix.
        /// </summary>
        public Boolean ExcluirNo(string sCodConta)
        {

            string Query = "SELECT  count(plano_conta_id) as qtde " +
                          " FROM plano_conta   " +
                          " where  cod_conta like @CodConta";

            Boolean resultado = true;
            try
            {
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = Query;
                    // The appended % makes this a prefix match, and any % or _ inside sCodConta
                    // also acts as a wildcard. For example, "1.01" matches both "1.01" and
                    // "1.01.001", giving a count of 2 and a result of false.
                    command.Parameters.Add("@CodConta", SqlDbType.NVarChar).Value = sCodConta + "%";

                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // COUNT returns a single int row, so this loop runs once.
                            if (reader.GetInt32(0) > 1) resultado = false;
                        }
                    }
                }
                return resultado;
            }
            catch (Exception ex)
            {
                resultado = false;
                throw (ex);
            }
        }

        /// <summary>
        /// Executes caller-written SQL and returns the first column of the last row read as an int,
        /// or 0 when the query returns no rows.
        /// </summary>
        public int geraCodigoPlanoConta(String sSql)
        {
            int nCod = 0;
            try
            {
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = sSql;

                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // The column must be a non-NULL int. A NULL, such as MAX over an empty
                            // table, makes GetInt32 throw rather than return 0.
                            nCod = reader.GetInt32(0);
                        }
                    }
                }
                return nCod;
            }
            catch (Exception ex)
            {
                nCod = 0;
                throw (ex);
            }
        }
    }
}
