/*
 * Reads and writes mix fiscal scenario records on SQL Server through a caller-supplied connection.
 * It maps them to MixFiscalCenarioRetorno and, for detail rows, to MixFiscalCenarioDetalhes.
 * Insert, update, delete and lookup build parameterized commands against fixed table names. The
 * two listing methods run SQL written by the caller and map columns strictly by position. These
 * listings are lazy iterators that keep a reader open on the shared connection until enumeration
 * ends, turning NULL text into an empty string and NULL numbers into 0.
 */
using DB;
using POJOS;
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace DAO
{
    public class CenarioDAO
    {
        /// <summary>
        /// Nothing here opens or closes this connection; the caller owns it and must have it open
        /// before any method runs.
        /// </summary>
        private SqlConnection _connection;
        /// <summary>
        /// SELECT * makes the column order follow the table definition. LocalizarRegistro relies on
        /// this when it reads ordinal 0 as the id.
        /// </summary>
        private readonly string sSqlPadrao = "SELECT * FROM cenarios (NOLOCK)";
      
        public CenarioDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Writes one scenario row with all ten fields, including the id taken from the model, and
        /// returns the same model instance.
        /// </summary>
        public MixFiscalCenarioRetorno InserirRegistro(MixFiscalCenarioRetorno model)
        {
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;                                                                                      
                    cmd.CommandText = "INSERT INTO cenario(id, nome, referencia, cnpj_empresa, origem, saida, uf_entrada, uf_saida, outros, tipo_empresa_origem) " +
                                    "VALUES(@id, @nome, @referencia, @cnpj_empresa, @origem, @saida, @uf_entrada, @uf_saida, @outros, @tipo_empresa_origem)";
                    // A null referencia is replaced with an empty string, so '' is stored in the
                    // column. The change is made on the caller's model, so it is still visible
                    // after the call.
                    if(model.referencia == null)
                    {
                        model.referencia = "";
                    }
                    // Every field is bound as VarChar. The id is not generated by the database, so
                    // the caller must supply it in the model.
                    cmd.Parameters.Add("@id", SqlDbType.VarChar).Value = model.id;
                    cmd.Parameters.Add("@nome", SqlDbType.VarChar).Value = model.nome;
                    cmd.Parameters.Add("@referencia", SqlDbType.VarChar).Value = model.referencia;
                    cmd.Parameters.Add("@cnpj_empresa", SqlDbType.VarChar).Value = model.cnpj_empresa;
                    cmd.Parameters.Add("@origem", SqlDbType.VarChar).Value =model.origem;
                    cmd.Parameters.Add("@saida", SqlDbType.VarChar).Value = model.saida;
                    cmd.Parameters.Add("@uf_entrada", SqlDbType.VarChar).Value = model.uf_entrada;
                    cmd.Parameters.Add("@uf_saida", SqlDbType.VarChar).Value = model.uf_saida;
                    cmd.Parameters.Add("@outros", SqlDbType.VarChar).Value = model.outros;
                    cmd.Parameters.Add("@tipo_empresa_origem", SqlDbType.VarChar).Value = model.tipo_empresa_origem;
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception e)
            {
                // The message goes to MsgErroException.GeraMsgException before the exception is
                // rethrown to the caller.
                MsgErroException.GeraMsgException("Metodo : CenarioDAO.InserirRegistro" + "\n Erro :" + e.Message);
                throw e;
            }

            return model;
        }

        /// <summary>
        /// Changes only nome, on the row chosen by id. An id with no matching row updates nothing
        /// and raises no error.
        /// </summary>
        public void AtualizarRegistro(MixFiscalCenarioRetorno model)
        {
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "UPDATE cenarios SET nome = @nome" +
                                    " WHERE id = @id";
                    cmd.Parameters.Add("@nome", SqlDbType.NVarChar).Value = model.nome;
                    cmd.Parameters.Add("@id", SqlDbType.VarChar).Value = model.id;
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception e)
            {
                MsgErroException.GeraMsgException("Metodo : CenarioDAO.AtualizarRegistro" + "\n Erro :" + e.Message);
                throw e;
            }
        }

        /// <summary>
        /// Deletes by id. Returns true when at least one row was removed and false when none
        /// matched. Exceptions propagate unchanged.
        /// </summary>
        public bool ExcluirRegistro(MixFiscalCenarioRetorno model)
        {
            bool ret = false;
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "DELETE FROM cenarios WHERE id=@id";
                    cmd.Parameters.Add("@id", SqlDbType.Int).Value = model.id;
                    if (cmd.ExecuteNonQuery() > 0)
                    {
                        ret = true;
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return ret;
        }

        /// <summary>
        /// Looks up a scenario by Keys[0] and ignores any extra keys. Returns a model with only id
        /// filled from column 0, or null when no row matches. An empty Keys array throws before the
        /// query runs.
        /// </summary>
        public MixFiscalCenarioRetorno LocalizarRegistro(params object[] Keys)
        {
            MixFiscalCenarioRetorno item = null;
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = sSqlPadrao + " WHERE id=@id";
                    cmd.Parameters.Add("@id", SqlDbType.Int).Value = Keys[0];
                    using (var dr = cmd.ExecuteReader())
                    {
                        if (dr.HasRows)
                        {
                            item = new MixFiscalCenarioRetorno();
                            dr.Read();
                            item.id = dr.GetString(0);
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                throw exp;
            }
            return item;
        }

        /// <summary>
        /// cSQL must be the complete query, not just a WHERE clause, and each result row yields one
        /// scenario. Execution waits until enumeration starts, and the reader holds the connection
        /// until enumeration ends.
        /// </summary>
        public IEnumerable<MixFiscalCenarioRetorno> listaCenariosMixFiscal(string cSQL)
        {
            using (var cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = cSQL;
                using (var dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        // The query must return its first ten columns as text in this order: id,
                        // nome, referencia, cnpj_empresa, origem, saida, uf_entrada, uf_saida,
                        // outros, tipo_empresa_origem. A NULL in any of them becomes "", while a
                        // non-text column throws InvalidCastException.
                        yield return new MixFiscalCenarioRetorno
                        {
                            id = !dr.IsDBNull(0) ? dr.GetString(0) : ""
                            ,nome = !dr.IsDBNull(1) ? dr.GetString(1) : ""
                            , referencia = !dr.IsDBNull(2) ? dr.GetString(2) : ""
                            , cnpj_empresa = !dr.IsDBNull(3) ? dr.GetString(3) : ""
                            , origem = !dr.IsDBNull(4) ? dr.GetString(4) : ""
                            , saida = !dr.IsDBNull(5) ? dr.GetString(5) : ""
                            , uf_entrada = !dr.IsDBNull(6) ? dr.GetString(6) : ""
                            , uf_saida = !dr.IsDBNull(7) ? dr.GetString(7) : ""
                            , outros = !dr.IsDBNull(8) ? dr.GetString(8) : ""
                            , tipo_empresa_origem = !dr.IsDBNull(9) ? dr.GetString(9) : ""
                        };
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same deferred pattern as listaCenariosMixFiscal, yielding one detail object
        /// per row of the caller's SQL.
        /// </summary>
        public IEnumerable<MixFiscalCenarioDetalhes> listaCenariosDetalhesMixFiscal(string cSQL)
        {
            using (var cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = cSQL;
                using (var dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        // Ordinals 0 to 26 must match this field order. Text fields use GetString
                        // and rates use GetDecimal, so every rate column must really be decimal.
                        // For example, a NULL aliq_icms at ordinal 3 arrives as 0, and a NULL
                        // cBenef at ordinal 26 arrives as "". re29560 is never read from the query
                        // and is always false.
                        yield return new MixFiscalCenarioDetalhes
                        {
                            cenario = !dr.IsDBNull(0) ? dr.GetString(0) : ""
                            ,ex_ipi = !dr.IsDBNull(1) ? dr.GetString(1) : ""
                            , cst_icms = !dr.IsDBNull(2) ? dr.GetString(2) : ""
                            , aliq_icms = !dr.IsDBNull(3) ? dr.GetDecimal(3) : 0
                            , red_base_icms = !dr.IsDBNull(4) ? dr.GetDecimal(4) : 0
                            , aliq_st = !dr.IsDBNull(5) ? dr.GetDecimal(5) : 0
                            , red_base_st = !dr.IsDBNull(6) ? dr.GetDecimal(6) : 0
                            , tipo_mva = !dr.IsDBNull(7) ? dr.GetString(7) : ""
                            , mva = !dr.IsDBNull(8) ? dr.GetDecimal(8) : 0
                            , cst_icms_entrada = !dr.IsDBNull(9) ? dr.GetString(9) : ""
                            , aliq_icms_entrada = !dr.IsDBNull(10) ? dr.GetDecimal(10) : 0
                            , red_base_icms_entrada = !dr.IsDBNull(11) ? dr.GetDecimal(11) : 0
                            , aliq_st_entrada = !dr.IsDBNull(12) ? dr.GetDecimal(12) : 0
                            , red_base_st_entrada = !dr.IsDBNull(13) ? dr.GetDecimal(13) : 0
                            , aliq_nfe_entrada = !dr.IsDBNull(14) ? dr.GetDecimal(14) : 0
                            , cst_nfe_entrada = !dr.IsDBNull(15) ? dr.GetString(15) : ""
                            , csosn_sn_nfe_entrada = !dr.IsDBNull(16) ? dr.GetString(16) : ""
                            , ID_figura_vinculada = !dr.IsDBNull(17) ? dr.GetString(17) : ""
                            , cst_entrada_pis = !dr.IsDBNull(18) ? dr.GetString(18) : ""
                            , aliq_entrada_pis = !dr.IsDBNull(19) ? dr.GetDecimal(19) : 0
                            , cst_entrada_cofins = !dr.IsDBNull(20) ? dr.GetString(20) : ""
                            , aliq_entrada_cofins = !dr.IsDBNull(21) ? dr.GetDecimal(21) : 0
                            , cst_saida_pis = !dr.IsDBNull(22) ? dr.GetString(22) : ""
                            , aliq_saida_pis = !dr.IsDBNull(23) ? dr.GetDecimal(23) : 0
                            , cst_saida_cofins = !dr.IsDBNull(24) ? dr.GetString(24) : ""
                            , aliq_saida_cofins = !dr.IsDBNull(25) ? dr.GetDecimal(25) : 0
                            , cBenef = !dr.IsDBNull(26) ? dr.GetString(26) : ""
                            , re29560 = false
                        };
                    }
                }
            }
        }


    }
}
