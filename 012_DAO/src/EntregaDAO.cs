using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using POJOS;

namespace DAO
{
    public class EntregaDAO
    {

        /// <summary>
        /// Every command is created from this connection. Methods using ExecuteReader or
        /// ExecuteNonQuery need it open beforehand. While a local transaction is active on it,
        /// SqlClient rejects any command that does not carry that transaction.
        /// </summary>
        private SqlConnection _connection;
        private string sSqlPadrao = "SELECT E.entrega_id " +
                            ",  E.empresa_id " +
                            ",  EMP.nome_empresa " +
                            ",  E.nf_saida_id " +
                            ",  E.cupom_fiscal_id " +
                            ",  E.data_previsao_entrega " +
                            ",  E.produto_id " +
                            ",  P.nome_produto " +
                            ",  E.quantidade " +
                            ",  E.status_entrega " +
                            ",  E.data_cadastro " +
                            ",  E.usuario_cadastro_id " +
                            ",  E.data_ultima_alteracao " +
                            ",  E.usuario_alteracao_id " +
                            ",   " +
                            "  E.pessoa_id " +
                            "  FROM entrega E " +
                            "  INNER JOIN produto P (NOLOCK) ON (P.produto_id = E.produto_id) " +
                            "  INNER JOIN empresa EMP (NOLOCK) ON (EMP.empresa_id = E.empresa_id) ";

        //construtor
        public EntregaDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        public Entrega InserirRegistro(Entrega model, SqlTransaction Tran)
        {
            try
            {


                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = " INSERT INTO entrega " +
                        "  (nf_saida_id " +
                        ",  cupom_fiscal_id " +
                        ",  data_previsao_entrega " +
                        ",  produto_id " +
                        ",  quantidade " +
                        ",  usuario_cadastro_id " +
                        ",  pessoa_id " +
                        ",  quantidade_entregue " +
                        ",  tipo_entrega " +
                        ",  empresa_id " +
                        " ) VALUES " +
                        "  (@nf_saida_id" +
                        ",  @cupom_fiscal_id" +
                        ",   @data_previsao_entrega" +
                        ",  @produto_id" +
                        ",  @quantidade" +
                        ",  @usuario_cadastro_id" +
                        ",  @pessoa_id " +
                        ",  @quantidade_entregue " +
                        ",  @tipo_entrega " +
                        ",  @empresa_id ) " +
                        " SET @id = SCOPE_IDENTITY()";


                    command.Parameters.Add("@tipo_entrega", System.Data.SqlDbType.Int).Value = model.tipo_entrega;
                    command.Parameters.Add("@nf_saida_id", System.Data.SqlDbType.NVarChar).Value = model.nf_saida_id;
                    command.Parameters.Add("@cupom_fiscal_id", System.Data.SqlDbType.NVarChar).Value = model.cupom_fiscal_id;
                    command.Parameters.Add("@data_previsao_entrega", System.Data.SqlDbType.DateTime).Value = model.data_previsao_entrega;
                    command.Parameters.Add("@produto_id", System.Data.SqlDbType.Int).Value = model.produto_id;
                    command.Parameters.Add("@quantidade", System.Data.SqlDbType.Decimal).Value = model.quantidade;
                    command.Parameters.Add("@empresa_id", System.Data.SqlDbType.Int).Value = model.empresa_id;
                    command.Parameters.Add("@pessoa_id", System.Data.SqlDbType.Int).Value = model.pessoa_id;
                    command.Parameters.Add("@quantidade_entregue", System.Data.SqlDbType.Decimal).Value = model.quantidade_entregue;
                    command.Parameters.Add("@usuario_cadastro_id", System.Data.SqlDbType.Int).Value = model.usuario_cadastro_id;
                    // Declared as output, this parameter receives the new identity once
                    // ExecuteNonQuery returns; AddWithValue with 0 types it as Int.
                    command.Parameters.AddWithValue("@id", 0).Direction = System.Data.ParameterDirection.Output;
                    // If the caller has a transaction open on the connection, it must pass that
                    // transaction here or SqlClient rejects the command. A null value runs the
                    // command on its own.
                    if (Tran != null)
                    {
                        command.Transaction = Tran;
                    }

                    command.ExecuteNonQuery();
                    model.entrega_id = Convert.ToInt32(command.Parameters["@id"].Value);
                }
            }
            catch (Exception e)
            {

                throw e;
            }

            return model;
        }



        /// <summary>
        /// Adds model.quantidade_entregue to the stored delivered quantity instead of replacing it,
        /// so repeated calls accumulate. For example, a stored 3 plus a model value of 2 leaves 5,
        /// and a negative value lowers the total. Also stamps the change date and user. If no row
        /// matches, the table is left untouched and no error is raised.
        /// </summary>
        public void AtualizarQuantidade(Entrega model, SqlTransaction Tran)
        {

            string sSql = "";
            sSql = " UPDATE entrega " +
              "     SET quantidade_entregue = quantidade_entregue + @quantidade_entregue, " +
               "          data_ultima_alteracao=@DataUltimaAlteracao, " +
              "          usuario_alteracao_id=@UsuarioAlteracaoId " +
              "   WHERE entrega_id = @entrega_id";

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = sSql;
                    command.Parameters.Add("@quantidade_entregue", System.Data.SqlDbType.Decimal).Value = model.quantidade_entregue;
                    command.Parameters.Add("@DataUltimaAlteracao", System.Data.SqlDbType.DateTime).Value = model.data_ultima_alteracao;
                    command.Parameters.Add("@UsuarioAlteracaoId", System.Data.SqlDbType.Int).Value = model.usuario_alteracao_id;
                    command.Parameters.Add("@entrega_id", System.Data.SqlDbType.Int).Value = model.entrega_id;
                    if (Tran != null)
                    {
                        command.Transaction = Tran;
                    }

                    command.ExecuteNonQuery();

                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : EntregaDAO.AtualizarQuantidade\n Erro :" + ex.Message);
                throw ex;
            }
        }



        /// <summary>
        /// Overwrites every editable column of the row keyed by model.entrega_id, including its
        /// status. quantidade_entregue, data_cadastro and usuario_cadastro_id are left unchanged.
        /// Runs outside any transaction.
        /// </summary>
        public void AtualizarRegistro(Entrega model)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = " UPDATE entrega " +
                        "     SET nf_saida_id = @nf_saida_id, " +
                        "          cupom_fiscal_id = @cupom_fiscal_id ," +
                        "          data_previsao_entrega = @data_previsao_entrega ," +
                        "          produto_id = @produto_id ," +
                        "          quantidade = @quantidade ," +
                        "          empresa_id = @empresa_id ," +
                        "          pessoa_id = @pessoa_id ," +
                        "          status_entrega = @status_entrega ," +
                        "          data_ultima_alteracao=@DataUltimaAlteracao, " +
                        "          usuario_alteracao_id=@UsuarioAlteracaoId " +
                        "   WHERE entrega_id = @entrega_id";

                    command.Parameters.Add("@nf_saida_id", System.Data.SqlDbType.NVarChar).Value = model.nf_saida_id;
                    command.Parameters.Add("@cupom_fiscal_id", System.Data.SqlDbType.NVarChar).Value = model.cupom_fiscal_id;
                    command.Parameters.Add("@data_previsao_entrega", System.Data.SqlDbType.DateTime).Value = model.data_previsao_entrega;
                    command.Parameters.Add("@produto_id", System.Data.SqlDbType.Int).Value = model.produto_id;
                    command.Parameters.Add("@quantidade", System.Data.SqlDbType.Decimal).Value = model.quantidade;
                    command.Parameters.Add("@empresa_id", System.Data.SqlDbType.Int).Value = model.empresa_id;
                    command.Parameters.Add("@pessoa_id", System.Data.SqlDbType.Int).Value = model.pessoa_id;
                    // A null status becomes DBNull, because a parameter whose Value is null is
                    // treated as not supplied.
                    command.Parameters.Add("@status_entrega", System.Data.SqlDbType.NVarChar).Value = (object)model.status_entrega ?? DBNull.Value;
                    command.Parameters.Add("@DataUltimaAlteracao", System.Data.SqlDbType.DateTime).Value = model.data_ultima_alteracao;
                    command.Parameters.Add("@UsuarioAlteracaoId", System.Data.SqlDbType.Int).Value = model.usuario_alteracao_id;
                    command.Parameters.Add("@entrega_id", System.Data.SqlDbType.Int).Value = model.entrega_id;
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception e)
            {

                throw e;
            }
        }

        /// <summary>
        /// Deletes one delivery by its key. Returns true when a row was removed and false when the
        /// key did not exist.
        /// </summary>
        public bool ExcluirRegistro(Entrega model)
        {
            bool retorno = false;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = "DELETE FROM entrega " +
                        " WHERE entrega_id=@Id";
                    command.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = model.entrega_id;
                    if (command.ExecuteNonQuery() > 0)
                    {
                        retorno = true;
                    }
                }
            }
            catch (Exception e)
            {

                throw e;
            }
            return retorno;
        }

        /// <summary>
        /// Deletes every delivery linked to one invoice, which may be several rows, and returns
        /// true when at least one was removed. An id of 0 returns false at once without touching
        /// the database. The optional transaction lets this delete commit or roll back together
        /// with the caller's other commands.
        /// </summary>
        public bool ExcluirRegistroEntrega(int idNfSaida, SqlTransaction Tran)
        {
            bool retorno = false;

            if (idNfSaida == 0)
            {
                return false;

            }

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = "DELETE FROM entrega " +
                        " WHERE nf_saida_id=@Id";
                    command.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = idNfSaida;
                    if (Tran != null)
                    {
                        command.Transaction = Tran;
                    }

                    if (command.ExecuteNonQuery() > 0)
                    {
                        retorno = true;
                    }
                }
            }
            catch (Exception e)
            {

                throw e;
            }
            return retorno;
        }

        /// <summary>
        /// Looks up a delivery by Keys[0], which must be present. Returns null when no row matches;
        /// otherwise it fills every field from the first row using the fixed ordinals of
        /// sSqlPadrao, so reordering that select means changing these reads too. Only the three
        /// date columns are checked for NULL.
        /// </summary>
        public Entrega LocalizarRegistro(params object[] Keys)
        {
            Entrega entrega = null;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = sSqlPadrao + " WHERE E.entrega_id=@Id";
                    command.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = Keys[0];


                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            entrega = new Entrega();
                            reader.Read();
                            entrega.entrega_id = reader.GetInt32(0);
                            entrega.empresa_id = reader.GetInt32(1);
                            entrega.NomeEmpresa = reader.GetString(2);
                            entrega.nf_saida_id = reader.GetInt32(3);
                            entrega.cupom_fiscal_id = reader.GetInt32(4);
                            entrega.data_previsao_entrega = reader.IsDBNull(5) ? (DateTime?)null : reader.GetDateTime(5);
                            entrega.produto_id = reader.GetInt32(6);
                            entrega.NomeProduto = reader.GetString(7);
                            entrega.quantidade = reader.GetDecimal(8);
                            entrega.status_entrega = reader.GetString(9);
                            entrega.data_cadastro = reader.IsDBNull(10) ? (DateTime?)null : reader.GetDateTime(10);
                            entrega.usuario_cadastro_id = reader.GetInt32(11);
                            entrega.data_ultima_alteracao = reader.IsDBNull(12) ? (DateTime?)null : reader.GetDateTime(12);
                            entrega.usuario_alteracao_id = reader.GetInt32(13);
                            entrega.pessoa_id = reader.GetInt32(14);
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return entrega;
        }

        /// <summary>
        /// Tells whether any delivery references the invoice id. It goes through the joined select,
        /// so deliveries whose product or company row is absent do not count. Returns on the first
        /// row without reading the rest.
        /// </summary>
        public bool VerificaEntrega(int idNota)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = sSqlPadrao + " WHERE E.nf_saida_id=@Id";
                    command.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = idNota;


                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            reader.Read();
                            return true;
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return false;
        }

        /// <summary>
        /// Loads the delivery with the given key into a DataTable whose column names come from
        /// sSqlPadrao. SqlDataAdapter.Fill opens the connection itself when it is closed and closes
        /// it again afterwards. An unknown id yields a table with columns but no rows.
        /// </summary>
        public DataTable carragaEntrega(int IdEntrega)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = sSqlPadrao + " WHERE E.entrega_id =@Id";
                command.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = IdEntrega;
                try
                {
                    SqlDataAdapter da = new SqlDataAdapter(command);
                    DataTable dt = new DataTable();
                    da.Fill(dt);

                    return dt;
                }
                catch (Exception e)
                {
                    throw e;
                }


            }

        }

        public IEnumerable<Entrega> RelEntregaEmAberto(string Sql)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = Sql;


                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new Entrega()
                        {
                            data_previsao_entrega = reader.IsDBNull(0) ? (DateTime?)null : reader.GetDateTime(0),
                            nf_saida_id = reader.GetInt32(1),
                            cupom_fiscal_id = reader.GetInt32(2),
                            NomePessoa = reader.GetString(3),
                            produto_id = reader.GetInt32(4),
                            NomeProduto = reader.GetString(5),
                            quantidade = reader.GetDecimal(6),
                            quantidade_entregue = reader.GetDecimal(7),
                            Saldo = reader.GetDecimal(8),

                        };
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same pattern as RelEntregaEmAberto but expects seven columns ending with the
        /// delivered quantity. quantidade and Saldo keep their default values.
        /// </summary>
        public IEnumerable<Entrega> RelEntregaRealizadas(string Sql)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = Sql;


                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new Entrega()
                        {
                            data_previsao_entrega = reader.IsDBNull(0) ? (DateTime?)null : reader.GetDateTime(0),
                            nf_saida_id = reader.GetInt32(1),
                            cupom_fiscal_id = reader.GetInt32(2),
                            NomePessoa = reader.GetString(3),
                            produto_id = reader.GetInt32(4),
                            NomeProduto = reader.GetString(5),
                            quantidade_entregue = reader.GetDecimal(6),

                        };
                    }
                }
            }
        }

        /// <summary>
        /// Maps rows of caller SQL to item summaries: an int at column 0 stored in
        /// quantidade_entregue, then unit of measure, product id and product name. GetInt32 does
        /// not convert a decimal column, so column 0 must really be an int.
        /// </summary>
        public IEnumerable<Entrega> ListarItens(string cSQL)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = cSQL;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new Entrega()
                        {
                            quantidade_entregue = reader.GetInt32(0),
                            UnidadeMedida = reader.GetString(1),
                            produto_id = reader.GetInt32(2),
                            NomeProduto = reader.GetString(3)
                        };
                    }
                }
            }
        }


        /// <summary>
        /// Streams the joined select, filtered by cWHERE appended verbatim with its own leading
        /// space, e.g. " WHERE E.nf_saida_id = 15"; an empty string returns every joined row.
        /// Nothing runs until enumeration starts. The open reader occupies the connection until
        /// enumeration ends, so other commands on it cannot run meanwhile unless the connection
        /// allows multiple active result sets.
        /// </summary>
        public IEnumerable<Entrega> TodosRegistros(string cWHERE)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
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
                        yield return new Entrega()
                        {
                            entrega_id = reader.GetInt32(0),
                            empresa_id = reader.GetInt32(1),
                            NomeEmpresa = reader.GetString(2),
                            nf_saida_id = reader.GetInt32(3),
                            cupom_fiscal_id = reader.GetInt32(4),
                            data_previsao_entrega = reader.IsDBNull(5) ? (DateTime?)null : reader.GetDateTime(5),
                            produto_id = reader.GetInt32(6),
                            NomeProduto = reader.GetString(7),
                            quantidade = reader.GetDecimal(8),
                            status_entrega = reader.GetString(9),
                            data_cadastro = reader.IsDBNull(10) ? (DateTime?)null : reader.GetDateTime(10),
                            usuario_cadastro_id = reader.GetInt32(11),
                            data_ultima_alteracao = reader.IsDBNull(12) ? (DateTime?)null : reader.GetDateTime(12),
                            usuario_alteracao_id = reader.GetInt32(13),
                            pessoa_id = reader.GetInt32(14)
                        };
                    }
                }
            }
        }
    }
}
