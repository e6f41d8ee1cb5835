using System;
using System.Collections.Generic;
using System.ComponentModel.Design.Serialization;
using System.Data.SqlClient;
using POJOS;


namespace DAO
{
    public class ControlePerdaDAO
    {
        /// <summary>
        /// Shared by every method and never closed here; the caller opens it and, when passing a
        /// transaction, must pass one started on this same connection.
        /// </summary>
        private SqlConnection _connection;
        string sSqlPadrao = @"SELECT controle_perda_id   
                                           ,fornecedor_id   
                                           ,produto_id
                                           ,motivo_id
                                           ,quantidade
                                           ,observacao
                                           ,data
                                           ,local_estoque_id 
                                           ,consolida_estoque
                                           ,data_cadastro                                            
                                           ,usuario_cadastro_id 
                                           ,data_ultima_alteracao    
                                           ,usuario_alteracao_id 
                                           ,empresa_id  
                                           ,baixado
                                      FROM controle_perda (NOLOCK) ";

        public ControlePerdaDAO(SqlConnection connection)
        {
            _connection = connection;
        }
        /// <summary>
        /// Inserts a new row and returns the same model with controle_perda_id set from
        /// SCOPE_IDENTITY. data_cadastro, data_ultima_alteracao and usuario_alteracao_id are not in
        /// the column list, so this statement writes nothing to them.
        /// </summary>
        public ControlePerda InserirRegistro(ControlePerda model, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                { 
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.CommandText = @"INSERT INTO controle_perda (fornecedor_id,produto_id,motivo_id,quantidade,observacao,data,local_estoque_id,consolida_estoque,baixado,usuario_cadastro_id,empresa_id ) 
                                                                   VALUES(@fornecedor_id,@produto_id,@motivo_id,@quantidade,@observacao,@data,@local_estoque_id,@consolida_estoque,@baixado,@usuario_cadastro_id,@empresa_id); SET @id = SCOPE_IDENTITY()";
                    cmd.Parameters.Add("@quantidade", System.Data.SqlDbType.Decimal).Value = model.quantidade;
                    cmd.Parameters.Add("@fornecedor_id", System.Data.SqlDbType.Int).Value = model.fornecedor_id;
                    cmd.Parameters.Add("@produto_id", System.Data.SqlDbType.Int).Value = model.produto_id;
                    cmd.Parameters.Add("@empresa_id", System.Data.SqlDbType.Int).Value = model.empresa_id;
                    cmd.Parameters.Add("@motivo_id", System.Data.SqlDbType.Int).Value = model.motivo_id;
                    cmd.Parameters.Add("@local_estoque_id", System.Data.SqlDbType.Int).Value = model.local_estoque_id;
                    cmd.Parameters.Add("@observacao", System.Data.SqlDbType.NVarChar).Value = model.observacao;
                    // consolida_estoque and baixado travel as NVarChar strings; the readers map a
                    // NULL baixado back to "N".
                    cmd.Parameters.Add("@consolida_estoque", System.Data.SqlDbType.NVarChar).Value = model.consolida_estoque;
                    cmd.Parameters.Add("@baixado", System.Data.SqlDbType.NVarChar).Value = model.baixado;
                    cmd.Parameters.Add("@usuario_cadastro_id", System.Data.SqlDbType.Int).Value = model.usuario_cadastro_id;
                    cmd.Parameters.Add("@data", System.Data.SqlDbType.DateTime).Value = model.data;
                    // Typed Int by the int 0 given to AddWithValue; the batch stores the new
                    // identity in it, and it is read only after ExecuteNonQuery.
                    cmd.Parameters.AddWithValue("@id", 0).Direction = System.Data.ParameterDirection.Output;
                    // A null Tran runs the insert outside any explicit transaction; a non-null one
                    // makes the insert commit or roll back with the caller's other writes.
                    if (Tran!=null)
                    {
                        cmd.Transaction = Tran;
                    }
                    cmd.ExecuteNonQuery();
                    model.controle_perda_id = Convert.ToInt32(cmd.Parameters["@id"].Value);
                }
            }
            catch (Exception ex)
            {
                // The error text is handed to MsgErroException.GeraMsgException before the
                // exception is rethrown to the caller.
                MsgErroException.GeraMsgException("Metodo : BancoDAO.InsereRegistro\n Erro :" + ex.Message);
                throw (ex);
            }
            return model;
        }
        /// <summary>
        /// Rewrites the editable columns of the row identified by controle_perda_id and stamps
        /// data_ultima_alteracao and usuario_alteracao_id from the model. local_estoque_id,
        /// empresa_id and the cadastro columns keep their stored values, and an update that matches
        /// no row is not reported.
        /// </summary>
        public void  AtualizarRegistro(ControlePerda model, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.CommandText = @" UPDATE controle_perda
	                                        SET fornecedor_id = @fornecedor_id,
                                                produto_id = @produto_id,
                                                motivo_id = @motivo_id,
                                                quantidade = @quantidade,
                                                observacao = @observacao,
                                                consolida_estoque = @consolida_estoque,
                                                baixado = @baixado,
                                                data = @data, 
                                                data_ultima_alteracao=@data_ultima_alteracao,
                                               usuario_alteracao_id=@usuario_alteracao_id
                                        WHERE controle_perda_id = @controle_perda_id";
                    cmd.Parameters.Add("@baixado", System.Data.SqlDbType.NVarChar).Value = model.baixado;
                    cmd.Parameters.Add("@quantidade", System.Data.SqlDbType.Decimal).Value = model.quantidade;
                    cmd.Parameters.Add("@fornecedor_id", System.Data.SqlDbType.Int).Value = model.fornecedor_id;
                    cmd.Parameters.Add("@produto_id", System.Data.SqlDbType.Int).Value = model.produto_id;
                    cmd.Parameters.Add("@motivo_id", System.Data.SqlDbType.Int).Value = model.motivo_id;
                    cmd.Parameters.Add("@observacao", System.Data.SqlDbType.NVarChar).Value = model.observacao;
                    cmd.Parameters.Add("@consolida_estoque", System.Data.SqlDbType.NVarChar).Value = model.consolida_estoque;
                    cmd.Parameters.Add("@data", System.Data.SqlDbType.DateTime).Value = model.data;
                    cmd.Parameters.Add("@data_ultima_alteracao", System.Data.SqlDbType.DateTime).Value = model.data_ultima_alteracao;
                    cmd.Parameters.Add("@usuario_alteracao_id", System.Data.SqlDbType.Int).Value = model.usuario_alteracao_id;
                    cmd.Parameters.Add("@controle_perda_id", System.Data.SqlDbType.Int).Value = model.controle_perda_id;
                    if (Tran != null)
                    {
                        cmd.Transaction = Tran;
                    }
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : BancoDAO.AtualizarRegistro\n Erro :" + ex.Message);
                throw (ex);
            }
        }
        /// <summary>
        /// Deletes by controle_perda_id and returns true when at least one row was removed. Unlike
        /// AtualizaNfSaidaId there is no id check, so an id of 0 still sends the DELETE and returns
        /// false when nothing matches.
        /// </summary>
        public bool ExcluirRegistro(ControlePerda model, SqlTransaction Tran)
        {
            bool ret = false;
            try
            {
                using (SqlCommand cmd = this._connection.CreateCommand())
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.CommandText = "DELETE FROM controle_perda WHERE controle_perda_id=@Id";
                    cmd.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = model.controle_perda_id;
                    if (Tran != null)
                    {
                        cmd.Transaction = Tran;
                    }
                    if (cmd.ExecuteNonQuery() > 0)
                    {
                        ret = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }

            return ret;
        }
        /// <summary>
        /// Loads one row by the id in Keys[0]; an empty Keys array throws IndexOutOfRangeException,
        /// which the catch block rethrows, and an id with no row returns null. Only the first row
        /// read is mapped.
        /// </summary>
        public ControlePerda  LocalizarRegistro(params object[] Keys)
        {
            ControlePerda Param = null;
            try
            {
                using (SqlCommand cmd = this._connection.CreateCommand())
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.CommandText = sSqlPadrao + " WHERE controle_perda_id=@Id"; 
                    cmd.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = Keys[0];
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            Param = new ControlePerda();
                            reader.Read();
                            // Each NULL becomes a default: ids and quantidade 0, observacao and
                            // consolida_estoque an empty string, the three dates null and baixado
                            // "N". A row whose fornecedor_id is NULL therefore reads back as 0,
                            // the same as a stored 0.
                            Param.controle_perda_id = reader.IsDBNull(0) ? 0: reader.GetInt32(0) ;
                            Param.fornecedor_id = reader.IsDBNull(1) ? 0 : reader.GetInt32(1);
                            Param.produto_id = reader.IsDBNull(2) ? 0 : reader.GetInt32(2);
                            Param.motivo_id = reader.IsDBNull(3) ? 0 : reader.GetInt32(3);
                            Param.quantidade = reader.IsDBNull(4) ? 0 : reader.GetDecimal(4);
                            Param.observacao = reader.IsDBNull(5) ? "": reader.GetString(5);
                            Param.data = reader.IsDBNull(6) ? (DateTime?)null : reader.GetDateTime(6);
                            Param.local_estoque_id = reader.IsDBNull(7) ? 0: reader.GetInt32(7) ;
                            Param.consolida_estoque = reader.IsDBNull(8) ? "" : reader.GetString(8);
                            Param.data_cadastro = reader.IsDBNull(9) ? (DateTime?)null : reader.GetDateTime(9);
                            Param.usuario_cadastro_id = reader.IsDBNull(10) ? 0 : reader.GetInt32(10);
                            Param.data_ultima_alteracao = reader.IsDBNull(11) ? (DateTime?)null : reader.GetDateTime(11);
                            Param.usuario_alteracao_id = reader.IsDBNull(12) ? 0 : reader.GetInt32(12);
                            Param.empresa_id = reader.IsDBNull(13) ? 0 : reader.GetInt32(13);
                            Param.baixado = reader.IsDBNull(14) ? "N" : reader.GetString(14);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }
            return Param;
        }
        /// <summary>
        /// Sets or clears nf_saida_id on one row and returns true when a row changed. For example
        /// (45, 12, tran) stores 45 on row 12, while (null, 12, tran) runs SET nf_saida_id = null
        /// on row 12.
        /// </summary>
        public bool AtualizaNfSaidaId(Nullable<int> IdNfSaida, int idControlePerda, SqlTransaction Tran)
        {
            bool ret = false;
            try
            {
                using (SqlCommand cmd = this._connection.CreateCommand())
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    // In the null branch the value is written as a literal in the SQL, so only
                    // @controle_perda_id is added as a parameter.
                    if (IdNfSaida!=null)
                    {
                        cmd.CommandText = "UPDATE controle_perda  SET nf_saida_id = @nf_saida_id WHERE controle_perda_id=@controle_perda_id";
                        cmd.Parameters.Add("@nf_saida_id", System.Data.SqlDbType.Int).Value = IdNfSaida;
                    }
                    else
                    {
                        cmd.CommandText = "UPDATE controle_perda  SET nf_saida_id = null WHERE controle_perda_id=@controle_perda_id";
                    }
                    cmd.Parameters.Add("@controle_perda_id", System.Data.SqlDbType.NVarChar).Value = idControlePerda;
                    // An idControlePerda of 0 or less returns false; the command is built before
                    // this check but never sent, and the transaction is attached only when it will
                    // be.
                    if (idControlePerda > 0)
                    {
                        if (Tran != null)
                        {
                            cmd.Transaction = Tran;
                        }
                        if (cmd.ExecuteNonQuery() > 0)
                        {
                            ret = true;
                         }
                    }
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }
            return ret;
        }
        /// <summary>
        /// Yields models from a caller-written report query that must return eight columns in this
        /// order: controle_perda_id (int), data (datetime), produto_id (int), ean and nome_produto
        /// (strings), quantidade and preco_custo (decimals) and nome_fornecedor (string). Only
        /// these fields are set on each model, so the others keep their defaults. Being an
        /// iterator, the query runs only when enumeration starts.
        /// </summary>
        public IEnumerable<ControlePerda> RelControlePerdas(string Sql)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = Sql;
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new ControlePerda()
                        {
                            controle_perda_id = reader.IsDBNull(0) ? 0 : reader.GetInt32(0),
                            data = reader.IsDBNull(1) ? (DateTime?)null : reader.GetDateTime(1), 
                            produto_id = reader.IsDBNull(2) ? 0 : reader.GetInt32(2),
                            // Campos Extras
                            ean = reader.IsDBNull(3) ? "" : reader.GetString(3),
                            nome_produto = reader.IsDBNull(4) ? "" : reader.GetString(4),
                            quantidade = reader.IsDBNull(5) ? 0 : reader.GetDecimal(5),
                            preco_custo = reader.IsDBNull(6) ? 0 : reader.GetDecimal(6),
                            nome_fornecedor = reader.IsDBNull(7) ? "" : reader.GetString(7),
                         };
                    }
                }
            }
        }
        /// <summary>
        /// Yields one model per row of the base SELECT plus the caller's filter, with the same NULL
        /// defaults as LocalizarRegistro. It attaches no transaction, and the reader stays open
        /// until enumeration completes or the enumerator is disposed.
        /// </summary>
        public IEnumerable<ControlePerda> TodosRegistros(string cWHERE)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                // An empty and a null filter both yield the base query, since concatenating null
                // adds nothing; a filter such as "WHERE empresa_id = 2 AND baixado = 'N'" follows
                // the base query's trailing space.
                if (cWHERE == "")
                {
                    command.CommandText = this.sSqlPadrao;
                }
                else
                {
                    command.CommandText = this.sSqlPadrao + cWHERE;
                }

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new ControlePerda()
                        {
                            controle_perda_id = reader.IsDBNull(0) ? 0 : reader.GetInt32(0),
                            fornecedor_id = reader.IsDBNull(1) ? 0 : reader.GetInt32(1),
                            produto_id = reader.IsDBNull(2) ? 0 : reader.GetInt32(2),
                            motivo_id = reader.IsDBNull(3) ? 0 : reader.GetInt32(3),
                            quantidade = reader.IsDBNull(4) ? 0 : reader.GetDecimal(4),
                            observacao = reader.IsDBNull(5) ? "" : reader.GetString(5),
                            data = reader.IsDBNull(6) ? (DateTime?)null : reader.GetDateTime(6),
                            local_estoque_id = reader.IsDBNull(7) ? 0 : reader.GetInt32(7),
                            consolida_estoque = reader.IsDBNull(8) ? "" : reader.GetString(8),
                            data_cadastro = reader.IsDBNull(9) ? (DateTime?)null : reader.GetDateTime(9),
                            usuario_cadastro_id = reader.IsDBNull(10) ? 0 : reader.GetInt32(10),
                            data_ultima_alteracao = reader.IsDBNull(11) ? (DateTime?)null : reader.GetDateTime(11),
                            usuario_alteracao_id = reader.IsDBNull(12) ? 0 : reader.GetInt32(12),
                            empresa_id = reader.IsDBNull(13) ? 0 : reader.GetInt32(13),
                            baixado = reader.IsDBNull(14) ? "N" : reader.GetString(14),
                         };
                    }
                }
            }
        }
    }
}
