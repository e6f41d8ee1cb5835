using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using POJOS;


namespace DAO
{
    /// <summary>
    /// IDao implementation keyed by credito_pressumido_estoque_id; it holds no state except the
    /// connection and the SELECT text.
    /// </summary>
    public class CreditoPressumidoEstoqueDAO : IDao<CreditoPressumidoEstoque>
    {
        /// <summary>
        /// Never opened or closed here; Dispose is empty, so closing the connection stays with
        /// whoever created it.
        /// </summary>
        private SqlConnection _connection;

        /// <summary>
        /// Ordinals follow this list: 0 id, 1 data_credito, 2 to 8 the valor, base and aliquota
        /// decimals, 9 empresa_id; the audit columns 10 to 13 are selected but never mapped. The
        /// trailing space lets a WHERE clause be appended directly.
        /// </summary>
        private string sSqlPadrao = "SELECT credito_pressumido_estoque_id ,         data_credito ,        valor_total_estoque ,         base_calculo_credito ,        base_calculo_credito_mensal ,        aliquota_pis ,        valor_credito_pis  ,        aliquota_cofins ,        valor_credito_cofins  ,        empresa_id ,       data_cadastro  ,        data_ultima_alteracao ,        usuario_cadastro_id ,        usuario_alteracao_id    FROM credito_pressumido_estoque (NOLOCK) ";

        public CreditoPressumidoEstoqueDAO(SqlConnection connection)
        {
            _connection = connection;
        }



        /// <summary>
        /// Returns the model it was given, with credito_pressumido_estoque_id set to the identity
        /// just created.
        /// </summary>
        public CreditoPressumidoEstoque InserirRegistro(CreditoPressumidoEstoque model)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // The column list and the VALUES list are matched by position, not by name, so
                    // any new column must be added at the same position in both. SCOPE_IDENTITY in
                    // the same batch captures only this insert's identity.
                    cmd.CommandText = "INSERT INTO credito_pressumido_estoque(data_credito,valor_total_estoque,     base_calculo_credito, base_calculo_credito_mensal ,                              aliquota_pis ,  valor_credito_pis , empresa_id ,usuario_cadastro_id ,        aliquota_cofins ,   valor_credito_cofins  )  VALUES  (@data_credito, @valor_total_estoque,    @base_calculo_credito, @base_calculo_credito_mensal ,                              @aliquota_pis , @valor_credito_pis ,  @empresa_id , @usuario_cadastro_id ,        @aliquota_cofins ,   @valor_credito_cofins  ) ;  SET @id = SCOPE_IDENTITY()";
                    
                    // data_credito is bound as DateTime.
                    cmd.Parameters.Add("@data_credito", SqlDbType.DateTime).Value = model.data_credito;
                    cmd.Parameters.Add("@valor_total_estoque", SqlDbType.Decimal).Value = model.valor_total_estoque;
                    cmd.Parameters.Add("@base_calculo_credito", SqlDbType.Decimal).Value = model.base_calculo_credito;
                    cmd.Parameters.Add("@base_calculo_credito_mensal", SqlDbType.Decimal).Value = model.base_calculo_credito_mensal;
                    cmd.Parameters.Add("@aliquota_pis", SqlDbType.Decimal).Value = model.aliquota_pis;
                    cmd.Parameters.Add("@valor_credito_pis", SqlDbType.Decimal).Value = model.valor_credito_pis;
                    cmd.Parameters.Add("@aliquota_cofins", SqlDbType.Decimal).Value = model.aliquota_cofins;
                    cmd.Parameters.Add("@valor_credito_cofins", SqlDbType.Decimal).Value = model.valor_credito_cofins;

                    cmd.Parameters.Add("@empresa_id", SqlDbType.Int).Value = model.empresa_id;
                    cmd.Parameters.Add("@usuario_cadastro_id", SqlDbType.Int).Value = model.usuario_cadastro_id;
                    // The placeholder 0 gives the output parameter an int type; its final value is
                    // the one assigned by SET @id.
                    cmd.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;

                    cmd.ExecuteNonQuery();

                    // The output value is converted to int here, after ExecuteNonQuery has
                    // finished the batch, which is when the output parameter is filled in.
                    model.credito_pressumido_estoque_id = Convert.ToInt32(cmd.Parameters["@id"].Value);

                }
            }
            catch (Exception error)
            {
                // The error text records the class and method before the exception is rethrown
                // unchanged to the caller.
                MsgErroException.GeraMsgException("Metodo : CreditoPressumidoEstoqueDAO.InsereRegistro\n Erro :" + error.Message);
                throw error;
            }

            return model;


        }

        /// <summary>
        /// Overwrites every data column, including empresa_id, of the row whose
        /// credito_pressumido_estoque_id matches; unlike the insert, it does not touch
        /// usuario_cadastro_id.
        /// </summary>
        public void AtualizarRegistro(CreditoPressumidoEstoque model)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // The audit placeholders are named @DataUltimaAlteracao and
                    // @UsuarioAlteracaoId, in a different naming style from the column names; the
                    // parameters added below must use exactly these names, or the statement fails
                    // for an undeclared variable.
                    cmd.CommandText = " UPDATE credito_pressumido_estoque      SET data_credito = @data_credito,           valor_total_estoque = @valor_total_estoque,           base_calculo_credito = @base_calculo_credito,           base_calculo_credito_mensal = @base_calculo_credito_mensal,           aliquota_pis = @aliquota_pis,           valor_credito_pis = @valor_credito_pis,           aliquota_cofins = @aliquota_cofins,           valor_credito_cofins = @valor_credito_cofins,           empresa_id = @empresa_id,           data_ultima_alteracao=@DataUltimaAlteracao,          usuario_alteracao_id=@UsuarioAlteracaoId   WHERE credito_pressumido_estoque_id = @credito_pressumido_estoque_id";
                    cmd.Parameters.Add("@credito_pressumido_estoque_id", SqlDbType.Int).Value = model.credito_pressumido_estoque_id;
                    cmd.Parameters.Add("@data_credito", SqlDbType.DateTime).Value = model.data_credito;
                    cmd.Parameters.Add("@valor_total_estoque", SqlDbType.Decimal).Value = model.valor_total_estoque;
                    cmd.Parameters.Add("@base_calculo_credito", SqlDbType.Decimal).Value = model.base_calculo_credito;
                    cmd.Parameters.Add("@base_calculo_credito_mensal", SqlDbType.Decimal).Value = model.base_calculo_credito_mensal;
                    cmd.Parameters.Add("@aliquota_pis", SqlDbType.Decimal).Value = model.aliquota_pis;
                    cmd.Parameters.Add("@valor_credito_pis", SqlDbType.Decimal).Value = model.valor_credito_pis;
                    cmd.Parameters.Add("@aliquota_cofins", SqlDbType.Decimal).Value = model.aliquota_cofins;
                    cmd.Parameters.Add("@valor_credito_cofins", SqlDbType.Decimal).Value = model.valor_credito_cofins;
                    cmd.Parameters.Add("@empresa_id", SqlDbType.Int).Value = model.empresa_id;
                    // The last-change time comes from the model, so the caller decides the
                    // timestamp; the database clock is not used.
                    cmd.Parameters.Add("@DataUltimaAlteracao", SqlDbType.DateTime).Value = model.data_ultima_alteracao;
                    cmd.Parameters.Add("@UsuarioAlteracaoId", SqlDbType.Int).Value = model.usuario_alteracao_id;


                    // A key that matches no row updates nothing and raises no error; the
                    // affected-row count is not checked.
                    cmd.ExecuteNonQuery();

                }
            }
            catch (Exception error)
            {
                MsgErroException.GeraMsgException("Metodo : CreditoPressumidoEstoqueDAO.AtualizarRegistro\n Erro :" + error.Message);
                throw error;
            }

        }

        public void Dispose()
        {
        }

        /// <summary>
        /// Deletes by credito_pressumido_estoque_id only; true means at least one row was removed,
        /// and false means the key was not found.
        /// </summary>
        public bool ExcluirRegistro(CreditoPressumidoEstoque model)
        {
            bool retorno = false;

            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "DELETE FROM credito_pressumido_estoque WHERE credito_pressumido_estoque_id=@Id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = model.credito_pressumido_estoque_id;

                    if (cmd.ExecuteNonQuery() > 0)
                    {
                        retorno = true;
                    }
                }

            }
            catch (Exception error)
            {
                throw error;
            }

            return retorno;
        }

        /// <summary>
        /// Runs the unfiltered SELECT and buffers every row into a List, so the reader is closed
        /// before the method returns.
        /// </summary>
        public List<CreditoPressumidoEstoque> ListaTodosRegistros(CreditoPressumidoEstoque model)
        {
            return new List<CreditoPressumidoEstoque>(TodosRegistros(""));
        }


        /// <summary>
        /// Looks up one row by Keys[0], which is bound as an int; returns null when no row matches.
        /// </summary>
        public CreditoPressumidoEstoque LocalizarRegistro(params object[] Keys)
        {
            CreditoPressumidoEstoque retorno = null;

            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;

                    cmd.CommandText = sSqlPadrao + " WHERE credito_pressumido_estoque_id=@credito_pressumido_estoque_id";

                    // Keys[0] is passed through as an object; an empty Keys array throws
                    // IndexOutOfRangeException, which is rethrown.
                    cmd.Parameters.Add("@credito_pressumido_estoque_id", SqlDbType.Int).Value = Keys[0];

                    using (var reader = cmd.ExecuteReader())
                    {
                        // HasRows guards the single Read, so a missing key leaves retorno null
                        // rather than throwing.
                        if (reader.HasRows)
                        {
                            retorno = new CreditoPressumidoEstoque();

                            reader.Read();

                            retorno.credito_pressumido_estoque_id = reader.GetInt32(0);
                            // data_credito is the only column guarded against NULL; a NULL in any
                            // decimal column or in empresa_id makes its Get call throw.
                            retorno.data_credito = reader.IsDBNull(1) ? (DateTime?)null : reader.GetDateTime(1);
                            retorno.valor_total_estoque = reader.GetDecimal(2);
                            retorno.base_calculo_credito = reader.GetDecimal(3);
                            retorno.base_calculo_credito_mensal = reader.GetDecimal(4);
                            retorno.aliquota_pis = reader.GetDecimal(5);
                            retorno.valor_credito_pis = reader.GetDecimal(6);
                            retorno.aliquota_cofins = reader.GetDecimal(7);
                            retorno.valor_credito_cofins = reader.GetDecimal(8);
                            retorno.empresa_id = reader.GetInt32(9);

                        }
                    }
                }
            }
            catch (Exception error)
            {
                throw error;
            }

            return retorno;
        }

        /// <summary>
        /// Lazy iterator: the SELECT runs on the first MoveNext, and the reader holds the
        /// connection until enumeration ends or the enumerator is disposed.
        /// </summary>
        public IEnumerable<CreditoPressumidoEstoque> TodosRegistros(string cWHERE)
        {
            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;

                // cWHERE is concatenated verbatim; for example, "WHERE empresa_id = 2" becomes
                // "... (NOLOCK) WHERE empresa_id = 2". An empty string leaves the base query
                // unfiltered, and null does the same through the else branch.
                if (cWHERE == "")
                {
                    cmd.CommandText = this.sSqlPadrao;
                }
                else
                {
                    cmd.CommandText = this.sSqlPadrao + cWHERE;
                }

                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        CreditoPressumidoEstoque newRegistro = new CreditoPressumidoEstoque()
                        {
                            credito_pressumido_estoque_id = reader.GetInt32(0),
                            data_credito = reader.IsDBNull(1) ? (DateTime?)null : reader.GetDateTime(1),
                            valor_total_estoque = reader.GetDecimal(2),
                            base_calculo_credito = reader.GetDecimal(3),
                            base_calculo_credito_mensal = reader.GetDecimal(4),
                            aliquota_pis = reader.GetDecimal(5),
                            valor_credito_pis = reader.GetDecimal(6),
                            aliquota_cofins = reader.GetDecimal(7),
                            valor_credito_cofins = reader.GetDecimal(8),
                            empresa_id = reader.GetInt32(9)
                        };

                        // Each mapped row is returned as soon as it is read, so a caller that
                        // stops early never reads the remaining rows.
                        yield return newRegistro;
                    }

                }
            }

        }

    }
}
