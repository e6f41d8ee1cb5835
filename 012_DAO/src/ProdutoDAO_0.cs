/*
 * Reads and writes product data in SQL Server, as a partial class whose every member runs its
 * commands through the shared _connection field, which must already be open. The write methods
 * change tax data, sync flags and derived prices in produto and produto_custo, two of them
 * optionally inside a SqlTransaction the caller passes in. The lookups return one record, or null
 * when nothing matches. The listing methods are iterators that map each reader row to a plain
 * object by column position, and several of them run SQL text the caller builds. Because they use
 * yield return, their command runs only when enumeration starts, and the reader stays open on the
 * shared connection until enumeration ends or the enumerator is disposed.
 */
using DB;
using POJOS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace DAO
{
    public partial class ProdutoDAO
    {
        /// <summary>
        /// Writes the tax fields for one product in two statements on one command. The first
        /// updates the company's row in produto_custo: PIS/COFINS type, revenue nature code and ECF
        /// rate. The second updates the product's produto row, keyed only by produto_id: NCM, CEST,
        /// cBenef and its adjustment code, and FCP rate. It also resets envio_mixfiscal to 'N',
        /// which AtualizaEnvioMixFiscal sets back to 'S'. Exceptions reach the caller. With no
        /// transaction, the first update stays committed even if the second fails.
        /// </summary>
        public void AtualizaTributacaoNuvem(int ProdutoID, int TipoPisCofinsId, int AliquotaEcfId, string CodNaturezaReceita
            , string NCM, string cBenef, string MotivoCbenef, SqlTransaction Tran, String Cest, int IdEmpresa, Decimal aliquota_fcp)
        {
            try
            {
                // CreateCommand binds the command to _connection. If that connection is not open,
                // ExecuteNonQuery throws InvalidOperationException.
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    // Matches on both produto_id and empresa_id, so only that company's cost row
                    // changes. If no such row exists, zero rows are affected and nothing reports
                    // it.
                    command.CommandText = @" UPDATE produto_custo   
                                             SET  
                                                 tipo_piscofins_id = @tipo_piscofins_id , 
                                                cod_natureza_receita = @CodNaturezaReceita, 
                                                aliquota_ecf_id = @aliquota_ecf_id
                                             WHERE produto_id = @produto_id and empresa_id = @empresa_id ";
                    command.Parameters.Add("@tipo_piscofins_id", SqlDbType.Decimal).Value = TipoPisCofinsId;
                    command.Parameters.Add("@aliquota_ecf_id", SqlDbType.Int).Value = AliquotaEcfId;
                    command.Parameters.Add("@CodNaturezaReceita", SqlDbType.NVarChar).Value = CodNaturezaReceita;
                    command.Parameters.Add("@produto_id", SqlDbType.Int).Value = ProdutoID;
                    command.Parameters.Add("@empresa_id", SqlDbType.Int).Value = IdEmpresa;
                    
                    // The transaction is attached only when one is given. SqlClient refuses to run
                    // a command without a transaction on a connection that has a pending local
                    // transaction, so callers working inside one must pass it here.
                    if (Tran != null)
                    {
                        command.Transaction = Tran;
                    }
                    command.ExecuteNonQuery();

                    // The same command is reused, so the five parameters added above stay in its
                    // collection. The second statement depends on that: its WHERE clause reads
                    // @produto_id, which is not added again below.
                    command.CommandType = CommandType.Text;
                    command.CommandText = @" UPDATE produto 
                                             SET
                                              envio_mixfiscal = 'N',
                                              ncm = @ncm,
                                              cest = @cest, 
                                              cbenef = @cbenef,
                                              aliquota_fcp = @aliquota_fcp,
                                              cod_ajuste_cbenef = @motivocbenef
                                            WHERE produto_id = @produto_id ";
                    command.Parameters.Add("@ncm", SqlDbType.NVarChar).Value = NCM;
                    command.Parameters.Add("@cbenef", SqlDbType.NVarChar).Value = cBenef;
                    command.Parameters.Add("@motivocbenef", SqlDbType.NVarChar).Value = MotivoCbenef;
                    command.Parameters.Add("@cest", SqlDbType.NVarChar).Value = Cest;
                    command.Parameters.Add("@aliquota_fcp", SqlDbType.Decimal).Value = aliquota_fcp;
                    if (Tran != null)
                    {
                        command.Transaction = Tran;
                    }
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// Marks one product with envio_mixfiscal = 'S', the counterpart of the 'N' written by
        /// AtualizaTributacaoNuvem. The row is matched by produto_id alone, so no company is
        /// involved, and an unknown id simply updates nothing.
        /// </summary>
        public void AtualizaEnvioMixFiscal(int ProdutoID, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = @" UPDATE produto 
                                             SET
                                                 envio_mixfiscal = 'S'
                                             WHERE produto_id = @produto_id ";
                    command.Parameters.Add("@produto_id", SqlDbType.Int).Value = ProdutoID;
                    if (Tran != null)
                    {
                        command.Transaction = Tran;
                    }
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// Deletes every row of PRODUTO, with no WHERE clause and no transaction. Any exception is
        /// caught and reported only as false, so the caller cannot tell why the delete did not
        /// happen.
        /// </summary>
        public Boolean limpa_localDb()
        {
            String cSQL = "DELETE FROM PRODUTO";
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = cSQL;
                    command.ExecuteNonQuery();
                    // Returns true once the statement has run, whatever number of rows it removed,
                    // zero included.
                    return true;                                    
                }
            }
            catch(Exception ex)
            {
                return false;
            }


        }

        /// <summary>
        /// Sets clube_desconto_sincronizado to 'S' for one product. It returns true whenever the
        /// statement runs, even when no row has that id, because the affected-row count from
        /// ExecuteNonQuery is ignored. Any exception yields false.
        /// </summary>
        public Boolean AtualizaClubeDescontoStatusSincronizacao(int ProdutoId)
        {
            String cSQL = "UPDATE produto set clube_desconto_sincronizado='S' where produto_id=@produto_id";
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = cSQL;
                    command.Parameters.Add("@produto_id", SqlDbType.Int).Value = ProdutoId;
                    command.ExecuteNonQuery();
                    return true;
                }
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Runs the caller's SQL text unchanged and maps each row by position. The query must
        /// return: 0 codproduto (string), 1 codgrupo (int), 2 descricao, 3 un_medida, 4 estoque
        /// (decimal), 5–11 preco_venda1 to preco_venda7, 12 preco_minimo, 13 produto_id (int), 14
        /// produto_kit (string). A NULL becomes "" or 0. A column of another type makes its Get
        /// call throw InvalidCastException during enumeration.
        /// </summary>
        public IEnumerable<CargaMobileProduto> CargaMobileProduto(string Sql)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = Sql;
                // Because this is an iterator, nothing here runs until the caller first calls
                // MoveNext. The using blocks then keep the command and reader open until the loop
                // ends or the enumerator is disposed, so the reader holds the shared connection
                // for the whole enumeration.
                using (SqlDataReader reader = command.ExecuteReader())
                    while (reader.Read())
                        yield return new CargaMobileProduto()
                        {
                            codproduto = (!reader.IsDBNull(0)) ? reader.GetString(0) : "",
                            codgrupo = (!reader.IsDBNull(1)) ? reader.GetInt32(1) : 0,
                            descricao = (!reader.IsDBNull(2)) ? reader.GetString(2) : "",
                            un_medida = (!reader.IsDBNull(3)) ? reader.GetString(3) : "",
                            estoque = (!reader.IsDBNull(4)) ? reader.GetDecimal(4) : 0,
                            preco_venda1 = (!reader.IsDBNull(5)) ? reader.GetDecimal(5) : 0,
                            preco_venda2 = (!reader.IsDBNull(6)) ? reader.GetDecimal(6) : 0,
                            preco_venda3 = (!reader.IsDBNull(7)) ? reader.GetDecimal(7) : 0,
                            preco_venda4 = (!reader.IsDBNull(8)) ? reader.GetDecimal(8) : 0,
                            preco_venda5 = (!reader.IsDBNull(9)) ? reader.GetDecimal(9) : 0,
                            preco_venda6 = (!reader.IsDBNull(10)) ? reader.GetDecimal(10) : 0,
                            preco_venda7 = (!reader.IsDBNull(11)) ? reader.GetDecimal(11) : 0,
                            preco_minimo = (!reader.IsDBNull(12)) ? reader.GetDecimal(12) : 0,
                            produto_id = (!reader.IsDBNull(13)) ? reader.GetInt32(13) : 0,
                            produto_kit = (!reader.IsDBNull(14)) ? reader.GetString(14) : "",
                        };
            }
        }

        /// <summary>
        /// Uses the same positional mapping for another caller-built query. Columns 0, 8 and 9 are
        /// strings (PRODUTO_EAN, PRODUTO_DECRICAO, PRODUTO_NCM). Columns 1–7 are int ids for
        /// section, group, subgroup, category, unit, rate and PIS/COFINS. NULL ints become 0 and
        /// NULL strings become "".
        /// </summary>
        public IEnumerable<CargaProdutoNorth> CargaProdutoNorht(string Sql)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = Sql;
                using (SqlDataReader reader = command.ExecuteReader())
                    while (reader.Read())
                        yield return new CargaProdutoNorth()
                        {
                            PRODUTO_EAN = (!reader.IsDBNull(0)) ? reader.GetString(0) : "",
                            PRODUTO_SECAO_ID = (!reader.IsDBNull(1)) ? reader.GetInt32(1) : 0,
                            PRODUTO_GRUPO_ID = (!reader.IsDBNull(2)) ? reader.GetInt32(2) : 0,
                            PRODUTO_SUBGRUPO_ID = (!reader.IsDBNull(3)) ? reader.GetInt32(3) : 0,
                            PRODUTO_CATEGORIA_ID = (!reader.IsDBNull(4)) ? reader.GetInt32(4) : 0,
                            UNIDADE_ID = (!reader.IsDBNull(5)) ? reader.GetInt32(5) : 0,
                            ALIQUOTA_ID = (!reader.IsDBNull(6)) ? reader.GetInt32(6) : 0,
                            PISCOFINS_ID = (!reader.IsDBNull(7)) ? reader.GetInt32(7) : 0,
                            PRODUTO_DECRICAO = (!reader.IsDBNull(8)) ? reader.GetString(8) : "",
                            PRODUTO_NCM = (!reader.IsDBNull(9)) ? reader.GetString(9) : "",
                        };
            }
        }

        /// <summary>
        /// Maps ean, id, descricao, preco, custo, ativo, estoque and grupo from columns 0–7, in
        /// that order. A NULL ativo becomes "N" rather than the "" used for the other string
        /// columns.
        /// </summary>
        public IEnumerable<ProdutoDelivery> CargaProdutoNorhtDelivery(string Sql)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = Sql;
                using (SqlDataReader reader = command.ExecuteReader())
                    while (reader.Read())
                        yield return new ProdutoDelivery()
                        {
                            ean = (!reader.IsDBNull(0)) ? reader.GetString(0) : "",
                            id = (!reader.IsDBNull(1)) ? reader.GetInt32(1) : 0,
                            descricao = (!reader.IsDBNull(2)) ? reader.GetString(2) : "",
                            preco = (!reader.IsDBNull(3)) ? reader.GetDecimal(3) : 0,
                            custo = (!reader.IsDBNull(4)) ? reader.GetDecimal(4) : 0,
                            ativo = (!reader.IsDBNull(5)) ? reader.GetString(5) : "N",
                            estoque = (!reader.IsDBNull(6)) ? reader.GetDecimal(6) : 0,
                            grupo = (!reader.IsDBNull(7)) ? reader.GetInt32(7) : 0
                        };
            }
        }

        /// <summary>
        /// Follows the CargaMobileProduto layout for columns 0–13. Column 14 is nome_grupo, which
        /// defaults to "GERAL" when NULL. Columns 15–18 are largura, comprimento, altura and peso
        /// as decimals, 0 when NULL. Column 14 here is a group name, not the kit flag, so one query
        /// cannot feed both methods unchanged.
        /// </summary>
        public IEnumerable<CargaEcommerceProduto> CargaEcommerceProduto(string Sql)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = Sql;
                using (SqlDataReader reader = command.ExecuteReader())
                    while (reader.Read())
                        yield return new CargaEcommerceProduto()
                        {
                            codproduto = (!reader.IsDBNull(0)) ? reader.GetString(0) : "",
                            codgrupo = (!reader.IsDBNull(1)) ? reader.GetInt32(1) : 0,
                            descricao = (!reader.IsDBNull(2)) ? reader.GetString(2) : "",
                            un_medida = (!reader.IsDBNull(3)) ? reader.GetString(3) : "",
                            estoque = (!reader.IsDBNull(4)) ? reader.GetDecimal(4) : 0,
                            preco_venda1 = (!reader.IsDBNull(5)) ? reader.GetDecimal(5) : 0,
                            preco_venda2 = (!reader.IsDBNull(6)) ? reader.GetDecimal(6) : 0,
                            preco_venda3 = (!reader.IsDBNull(7)) ? reader.GetDecimal(7) : 0,
                            preco_venda4 = (!reader.IsDBNull(8)) ? reader.GetDecimal(8) : 0,
                            preco_venda5 = (!reader.IsDBNull(9)) ? reader.GetDecimal(9) : 0,
                            preco_venda6 = (!reader.IsDBNull(10)) ? reader.GetDecimal(10) : 0,
                            preco_venda7 = (!reader.IsDBNull(11)) ? reader.GetDecimal(11) : 0,
                            preco_minimo = (!reader.IsDBNull(12)) ? reader.GetDecimal(12) : 0,
                            produto_id = (!reader.IsDBNull(13)) ? reader.GetInt32(13) : 0,
                            nome_grupo = (!reader.IsDBNull(14)) ? reader.GetString(14) : "GERAL",
                            largura = (!reader.IsDBNull(15)) ? reader.GetDecimal(15) : 0,
                            comprimento = (!reader.IsDBNull(16)) ? reader.GetDecimal(16) : 0,
                            altura = (!reader.IsDBNull(17)) ? reader.GetDecimal(17) : 0,
                            peso = (!reader.IsDBNull(18)) ? reader.GetDecimal(18) : 0,                        
                        };
            }
        }

        /// <summary>
        /// Maps EAN, product name, expiry date and balance from columns 0–3. A NULL expiry date
        /// stays null instead of taking a default, so consumers of data_validade must handle a
        /// missing value.
        /// </summary>
        public IEnumerable<ProdutoValidade> RelatorioValidades(String Sql)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = Sql;
                using (SqlDataReader reader = command.ExecuteReader())
                    while (reader.Read())
                        yield return new ProdutoValidade()
                        {
                            ean = (!reader.IsDBNull(0)) ? reader.GetString(0) : "",
                            nome_produto = (!reader.IsDBNull(1)) ? reader.GetString(1) : "",
                            data_validade = (!reader.IsDBNull(2)) ? reader.GetDateTime(2) : (DateTime?)null,
                            saldo = (!reader.IsDBNull(3)) ? reader.GetDecimal(3) : 0
                        };
            }
        }

        /// <summary>
        /// Reads only produto_id and ean_principal, from columns 0 and 1, with no NULL checks. A
        /// NULL in either column throws SqlNullValueException partway through the enumeration; rows
        /// already yielded remain with the caller.
        /// </summary>
        public IEnumerable<Produto> ProdutosCadastrados(String sql)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = sql;

                using (SqlDataReader reader = command.ExecuteReader())
                    while (reader.Read())
                        yield return new Produto()
                        {
                            produto_id = reader.GetInt32(0),
                            ean_principal = reader.GetString(1)
                        };
            }
        }

        /// <summary>
        /// Lists stored tier prices 2–5 for every product that has a cost row for the given
        /// company, with NULL prices returned as 0. The NOLOCK hints read without taking shared
        /// locks, so uncommitted changes from other sessions can appear in the result.
        /// </summary>
        public IEnumerable<Produto> AplicaTipoPreco(Int32 IdEmpresa)
        {
            String cSQL = @" SELECT P.produto_id ,
                           PC.preco_venda2 ,
                           PC.preco_venda3 ,
                           PC.preco_venda4 ,
                           PC.preco_venda5 ";
            // Only fixed text is concatenated here; the company id reaches the query solely
            // through @empresa_id.
            cSQL = cSQL + "  FROM produto P(NOLOCK) ";
            cSQL = cSQL + " INNER JOIN produto_custo PC (NOLOCK)ON(PC.produto_id = P.produto_id) ";
            cSQL = cSQL + " WHERE PC.empresa_id = @empresa_id";
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = cSQL;
                command.Parameters.Add("@empresa_id", SqlDbType.Int).Value = IdEmpresa;
                using (SqlDataReader reader = command.ExecuteReader())
                    while (reader.Read())
                        yield return new Produto()
                        {
                            produto_id = reader.GetInt32(0),
                            preco_venda2 = (!reader.IsDBNull(1)) ? reader.GetDecimal(1) : 0,
                            preco_venda3 = (!reader.IsDBNull(2)) ? reader.GetDecimal(2) : 0,
                            preco_venda4 = (!reader.IsDBNull(3)) ? reader.GetDecimal(3) : 0,
                            preco_venda5 = (!reader.IsDBNull(4)) ? reader.GetDecimal(4) : 0
                        };
            }
        }

        /// <summary>
        /// Recomputes tier prices 2–5 on all of the company's cost rows as percentage markups over
        /// preco_venda: new = preco_venda + preco_venda × pct / 100. With preco_venda 10.00 and
        /// Preco2 = 20, preco_venda2 becomes 10 + 200/100 = 12.00. Preco3 = -10 gives 9.00, and 0
        /// copies preco_venda. The same percentages apply to every product, and a NULL preco_venda
        /// produces NULL prices by SQL arithmetic.
        /// </summary>
        public void AtualizaTipoPreco(Int32 IdEmpresa, Decimal Preco2, Decimal Preco3, Decimal Preco4, Decimal Preco5)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = @" UPDATE produto_custo   
                                             SET  
                                                 preco_venda2 = preco_venda + (preco_venda * @preco_venda2) / 100 , 
                                                preco_venda3 = preco_venda + (preco_venda * @preco_venda3) / 100 , 
                                                preco_venda4 = preco_venda + (preco_venda * @preco_venda4) / 100,
                                                preco_venda5 = preco_venda + (preco_venda * @preco_venda5) / 100
                                               where empresa_id=@empresa_id";
                    command.Parameters.Add("@preco_venda2", SqlDbType.Decimal).Value = Preco2;
                    command.Parameters.Add("@preco_venda3", SqlDbType.Decimal).Value = Preco3;
                    command.Parameters.Add("@preco_venda4", SqlDbType.Decimal).Value = Preco4;
                    command.Parameters.Add("@preco_venda5", SqlDbType.Decimal).Value = Preco5;
                    command.Parameters.Add("@empresa_id", SqlDbType.Int).Value = IdEmpresa;
                    command.ExecuteNonQuery();

                }
            }
            catch(Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Tells whether a produto_medicamento row exists for the product. It returns a
        /// ProdutoMedicamento holding only produto_id, or null when there is no row. HasRows is
        /// checked before Read, and only the first row is used if there are several.
        /// </summary>
        public ProdutoMedicamento LocalizarProdutoMedicamento(Int32 IdProduto)
        {
            ProdutoMedicamento pprodutoMedicamento = null;
            String cSQL = "SELECT produto_id "
                        + "FROM produto_medicamento WHERE produto_id = @produto_id ";
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = cSQL;
                    command.Parameters.Add("@produto_id", SqlDbType.Int).Value = IdProduto;
                    using (SqlDataReader reader = command.ExecuteReader())
                        if (reader.HasRows)
                        {
                            pprodutoMedicamento = new ProdutoMedicamento();
                            reader.Read();
                            pprodutoMedicamento.produto_id = reader.GetInt32(0);
                        }
                }
            }
            catch (Exception P_Erro)
            {
                throw P_Erro;
            }
            return pprodutoMedicamento;
        }

        /// <summary>
        /// Loads one product's cost and tax record for one company, or null when that pair has no
        /// row. Because of the inner join with produto, it also returns null when the cost row
        /// exists but its product does not.
        /// </summary>
        public ProdutoCusto LocalizarProdutoCusto(Int32 IdProduto, Int32 IdEmpresa)
        {
            ProdutoCusto pProdutoCusto = null;
            // The reader below maps by position, so this select list order, from 0 produto_id
            // through 39 empresa_id, must match the index used for each property. Inserting a
            // column anywhere shifts every later index.
            String cSQL = "SELECT   "
                        + "pc.produto_id "
                        + " , pc.custo_liquido "
                        + " , pc.despesa_operacional "
                        + " , pc.icms_debito "
                        + " , pc.ipi_debito "
                        + " , pc.iss_debito "
                        + " , pc.pis_debito "
                        + " , pc.cofins_debito "
                        + " , pc.ir_debito "
                        + " , pc.cs_debito "
                        + " , pc.comissao_debito "
                        + " , pc.custo_final "
                        + " , pc.margem_lucro1 "
                        + " , pc.margem_lucro2 "
                        + " , pc.preco_venda "
                        + " , pc.preco_venda2 "
                        + " , pc.preco_venda3 "
                        + " , pc.preco_venda4 "
                        + " , pc.preco_venda5 "
                        + " , pc.preco_minimo "
                        + " , pc.preco_atacado "
                        + " , pc.preco_especial"
                        + " , pc.custo_fornecedor2 "
                        + " , pc.icms_credito "
                        + " , pc.pis_credito "
                        + " , pc.cofins_credito "
                        + " , pc.valor_frete "
                        + " , pc.valor_ipi "
                        + " , pc.valor_despesas "
                        + " , pc.valor_seguro "
                        + " , pc.valor_antecipacaoparcial "
                        + " , pc.valor_st "
                        + " , pc.valor_bonificacao "
                        + " , pc.tipo_piscofins_id"
                        + " , pc.aliquota_ecf_id"
                        + " , pc.cst_pis_cofins_entrada"
                        + " , pc.cst_pis_cofins_saida"
                        + " , pc.cod_natureza_receita"
                        + " , pc.custo_fornecedor1 "
                        + " , pc.empresa_id "
                        + " FROM produto p (nolock)"
                        + " INNER JOIN produto_custo pc (nolock) on p.produto_id = pc.produto_id"
                        + " WHERE pc.produto_id = @produto_id and pc.empresa_id = @empresa_id";
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = cSQL;
                    command.Parameters.Add("@produto_id", SqlDbType.Int).Value = IdProduto;
                    command.Parameters.Add("@empresa_id", SqlDbType.Int).Value = IdEmpresa;
                    using (SqlDataReader reader = command.ExecuteReader())
                        if (reader.HasRows)
                        {
                            // Only the first row is read, so any duplicate rows for the same
                            // product and company are ignored. NULL numeric columns become 0 and
                            // NULL CST or nature codes become "", so callers cannot tell a stored
                            // zero from a missing value.
                            pProdutoCusto = new ProdutoCusto();
                            reader.Read();
                            pProdutoCusto.produto_id = (!reader.IsDBNull(0)) ? reader.GetInt32(0) : 0;
                            pProdutoCusto.custo_liquido = (!reader.IsDBNull(1)) ? reader.GetDecimal(1) : 0;
                            pProdutoCusto.despesa_operacional = (!reader.IsDBNull(2)) ? reader.GetDecimal(2) : 0;
                            pProdutoCusto.icms_debito = (!reader.IsDBNull(3)) ? reader.GetDecimal(3) : 0;
                            pProdutoCusto.ipi_debito = (!reader.IsDBNull(4)) ? reader.GetDecimal(4) : 0;
                            pProdutoCusto.iss_debito = (!reader.IsDBNull(5)) ? reader.GetDecimal(5) : 0;
                            pProdutoCusto.pis_debito = (!reader.IsDBNull(6)) ? reader.GetDecimal(6) : 0;
                            pProdutoCusto.cofins_debito = (!reader.IsDBNull(7)) ? reader.GetDecimal(7) : 0;
                            pProdutoCusto.ir_debito = (!reader.IsDBNull(8)) ? reader.GetDecimal(8) : 0;
                            pProdutoCusto.cs_debito = (!reader.IsDBNull(9)) ? reader.GetDecimal(9) : 0;
                            pProdutoCusto.comissao_debito = (!reader.IsDBNull(10)) ? reader.GetDecimal(10) : 0;
                            pProdutoCusto.custo_final = (!reader.IsDBNull(11)) ? reader.GetDecimal(11) : 0;
                            pProdutoCusto.margem_lucro1 = (!reader.IsDBNull(12)) ? reader.GetDecimal(12) : 0;
                            pProdutoCusto.margem_lucro2 = (!reader.IsDBNull(13)) ? reader.GetDecimal(13) : 0;
                            pProdutoCusto.preco_venda = (!reader.IsDBNull(14)) ? reader.GetDecimal(14) : 0;
                            pProdutoCusto.preco_venda2 = (!reader.IsDBNull(15)) ? reader.GetDecimal(15) : 0;
                            pProdutoCusto.preco_venda3 = (!reader.IsDBNull(16)) ? reader.GetDecimal(16) : 0;
                            pProdutoCusto.preco_venda4 = (!reader.IsDBNull(17)) ? reader.GetDecimal(17) : 0;
                            pProdutoCusto.preco_venda5 = (!reader.IsDBNull(18)) ? reader.GetDecimal(18) : 0;
                            pProdutoCusto.preco_minimo = (!reader.IsDBNull(19)) ? reader.GetDecimal(19) : 0;
                            pProdutoCusto.preco_atacado = (!reader.IsDBNull(20)) ? reader.GetDecimal(20) : 0;
                            pProdutoCusto.preco_especial = (!reader.IsDBNull(21)) ? reader.GetDecimal(21) : 0;
                            pProdutoCusto.custo_fornecedor2 = (!reader.IsDBNull(22)) ? reader.GetDecimal(22) : 0;
                            pProdutoCusto.icms_credito = (!reader.IsDBNull(23)) ? reader.GetDecimal(23) : 0;
                            pProdutoCusto.pis_credito = (!reader.IsDBNull(24)) ? reader.GetDecimal(24) : 0;
                            pProdutoCusto.cofins_credito = (!reader.IsDBNull(25)) ? reader.GetDecimal(25) : 0;
                            pProdutoCusto.valor_frete = (!reader.IsDBNull(26)) ? reader.GetDecimal(26) : 0;
                            pProdutoCusto.valor_ipi = (!reader.IsDBNull(27)) ? reader.GetDecimal(27) : 0;
                            pProdutoCusto.valor_despesas = (!reader.IsDBNull(28)) ? reader.GetDecimal(28) : 0;
                            pProdutoCusto.valor_seguro = (!reader.IsDBNull(29)) ? reader.GetDecimal(29) : 0;
                            pProdutoCusto.valor_antecipacaoparcial = (!reader.IsDBNull(30)) ? reader.GetDecimal(30) : 0;
                            pProdutoCusto.valor_st = (!reader.IsDBNull(31)) ? reader.GetDecimal(31) : 0;
                            pProdutoCusto.valor_bonificacao = (!reader.IsDBNull(32)) ? reader.GetDecimal(32) : 0;
                            pProdutoCusto.tipo_piscofins_id = (!reader.IsDBNull(33)) ? reader.GetInt32(33) : 0;
                            pProdutoCusto.aliquota_ecf_id = (!reader.IsDBNull(34)) ? reader.GetInt32(34) : 0;
                            pProdutoCusto.cst_pis_cofins_entrada = (!reader.IsDBNull(35)) ? reader.GetString(35) : "";
                            pProdutoCusto.cst_pis_cofins_saida = (!reader.IsDBNull(36)) ? reader.GetString(36) : "";
                            pProdutoCusto.cod_natureza_receita = (!reader.IsDBNull(37)) ? reader.GetString(37) : "";
                            pProdutoCusto.custo_fornecedor1 = (!reader.IsDBNull(38)) ? reader.GetDecimal(38) : 0;
                            pProdutoCusto.empresa_id = (!reader.IsDBNull(39)) ? reader.GetInt32(39) : 0;
                        }
                }
            }
            catch (Exception P_Erro)
            {
                throw P_Erro;
            }
            return pProdutoCusto;
        }

        /// <summary>
        /// Returns the highest ean_principal in PRODUTO as it is stored, not a new code, so the
        /// caller derives the next one. Values are compared as text under the column's collation,
        /// so between "999" and "1000" the result is "999". An empty table, or one whose values are
        /// all NULL, returns "".
        /// </summary>
        public String retornaProximoCodigo()
        {
            String cSQL = @" SELECT TOP 1 EAN_PRINCIPAL FROM PRODUTO (NOLOCK) ORDER BY EAN_PRINCIPAL DESC";
            String cRetorno = "";
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = cSQL;
                    using (SqlDataReader reader = command.ExecuteReader())
                        if (reader.HasRows)
                        {
                            reader.Read();
                            cRetorno = (!reader.IsDBNull(0)) ? reader.GetString(0) : "";
                        }
                }
            }
            catch (Exception P_Erro)
            {
                throw P_Erro;
            }

            return cRetorno;
        }

        /// <summary>
        /// Appends cWHERE to the base query unchanged, so it must carry its own WHERE keyword and
        /// may add ORDER BY. The base text already ends with a space, so no separator is needed. A
        /// null cWHERE fails the == "" test, but concatenation treats null as empty, so it gives
        /// the bare query just as "" does. All four columns are read without NULL checks, so a NULL
        /// in any of them throws.
        /// </summary>
        public IEnumerable<FamiliaPrecoProduto> ProdutosFamiliaPreco(string cWHERE)
        {
            String cSQL = @"select p.familia_preco_id, p.produto_id, p.nome_produto, p.ean_principal from produto p (NOLOCK) ";
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                if (cWHERE == "")
                {
                    command.CommandText = cSQL;
                }
                else
                {
                    command.CommandText = cSQL + cWHERE;
                }

                using (SqlDataReader reader = command.ExecuteReader())
                    while (reader.Read())
                        yield return new FamiliaPrecoProduto()
                        {
                            familia_preco_id = reader.GetInt32(0),
                            produto_id = reader.GetInt32(1),
                            NomeProduto = reader.GetString(2),
                            EanPrincipal = reader.GetString(3)

                        };
            }
        }

        /// <summary>
        /// Lists the available stock of each product for one company: quantidade minus
        /// quantidade_reservada, summed over that company's stock locations. For example, locations
        /// holding 10 with 2 reserved and 5 with none give 13. Only products with produto_uso = 'N'
        /// are included.
        /// </summary>
        public IEnumerable<Produto> ListarEstoqueNeoGrid(Int32 IdEmpresa)
        {
            // The company filter applies to both the cost row and the stock location, so stock
            // held in another company's location is not counted.
            String cSQL = @"SELECT P.produto_id , P.ean_principal , "
                         + " U.sigla_saida "
                         + "             , SUM(E.quantidade - E.quantidade_reservada) AS quantidade "
                         + "             FROM produto_estoque E (NOLOCK) "
                         + "  INNER JOIN produto P(NOLOCK) ON(P.produto_id = E.produto_id) "
                         + "  INNER JOIN produto_custo C(NOLOCK) ON(C.produto_id = E.produto_id) "
                         + "   INNER JOIN aliquota_ecf AL(NOLOCK) ON(AL.aliquota_ecf_id = C.aliquota_ecf_id) "
                         + "  INNER JOIN unidade_medida U(NOLOCK) ON(U.unidade_medida_id = P.unidade_medida_id) "
                         + "  INNER JOIN local_estoque L(NOLOCK)ON(L.local_estoque_id = E.local_estoqueid) "
                         + " WHERE C.empresa_id = @empresa_id AND P.produto_uso = 'N' AND L.empresa_id = @empresa_id";
            String cOrderBy = " ORDER BY P.ean_principal ";
            // HAVING drops products whose total is zero or negative, so out-of-stock items never
            // appear. The inner joins also drop products that lack a cost row for the company, a
            // matching aliquota_ecf row or a unit of measure.
            cSQL = cSQL + " GROUP BY P.produto_id, P.ean_principal, "
                        + " U.sigla_saida "
                        + " HAVING SUM(E.quantidade - E.quantidade_reservada ) > 0 " + cOrderBy;
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = cSQL;
                command.Parameters.Add("@empresa_id", SqlDbType.Int).Value = IdEmpresa;
                using (SqlDataReader reader = command.ExecuteReader())
                    while (reader.Read())
                        yield return new Produto()
                        {
                            produto_id = reader.GetInt32(0),
                            ean_principal = (!reader.IsDBNull(1)) ? reader.GetString(1) : "",
                            SiglaSaida = (!reader.IsDBNull(2)) ? reader.GetString(2) : "",
                            estoque_atual = (!reader.IsDBNull(3)) ? reader.GetDecimal(3) : 0
                        };
            }
        }

        /// <summary>
        /// Returns the stock movements of one product in one location and company between two
        /// dates, in movimenta_estoque_id order. The LEFT JOIN keeps movements whose user has no
        /// Login row; NomeUsuario is then "".
        /// </summary>
        public IEnumerable<ListaMovimentaEstoque> ListaMovimentaEstoque(Int32 IdEmpresa, Int32 IdLocalEstoque, Int32 IdProduto, DateTime DataInicial, DateTime DataFinal)
        {
            // Column 2 labels a row 'SAIDA' when quantidade is negative and 'ENTRADA' otherwise,
            // zero included. Column 6 is the literal 0.00, so Estoque_Atual always comes back 0
            // and this query fills no running balance.
            String cSQL = " SELECT ME.data_cadastro , ME.hora_cadastro, "
                        + " CASE WHEN ME.quantidade < 0 THEN 'SAIDA' ELSE 'ENTRADA' END AS descricao , "
                        + " ME.historico,  "
                        + " ME.estoque_anterior, ME.quantidade, 0.00, cast(ME.data_movimento as date) , " 
                        + " l.nome_login "
                        + " , ME.nf_saida_id "
                        + " , ME.nf_entrada_id "
                        + "  FROM movimenta_estoque ME (NOLOCK) "
                        + "  LEFT JOIN Login l (nolock) on ME.usuario_cadastro_id = l.pessoa_id "
                        + " WHERE ME.empresa_id = @empresa_id "
                        + "   AND ME.local_estoqueid = @local_estoqueid "
                        + "   AND ME.produto_id = @produto_id and "
                        + "   cast(ME.data_cadastro as date) between (@data_inicial) and (@data_final) "
                        + " ORDER BY ME.movimenta_estoque_id ";
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = cSQL;
                command.Parameters.Add("@empresa_id", SqlDbType.Int).Value = IdEmpresa;
                command.Parameters.Add("@local_estoqueid", SqlDbType.Int).Value = IdLocalEstoque;
                command.Parameters.Add("@produto_id", SqlDbType.Int).Value = IdProduto;
                // data_cadastro is cast to date and compared with these datetime values, so each
                // date is taken as midnight. A DataInicial of 08:00 therefore excludes movements
                // on that first day, while any time of day on DataFinal still includes its whole
                // day.
                command.Parameters.Add("@data_inicial", SqlDbType.DateTime).Value = DataInicial;
                command.Parameters.Add("@data_final", SqlDbType.DateTime).Value = DataFinal;
                // Column 0, ME.data_cadastro, fills data_movimento, and column 7,
                // ME.data_movimento cast to date, fills DataCadastro. HoraCadastro is read with
                // GetTimeSpan, which requires hora_cadastro to be a time column. NULL invoice ids
                // become 0.
                using (SqlDataReader reader = command.ExecuteReader())
                    while (reader.Read())
                        yield return new ListaMovimentaEstoque()
                        {
                            data_movimento = (!reader.IsDBNull(0)) ? reader.GetDateTime(0) : (DateTime?)null,
                            HoraCadastro = (!reader.IsDBNull(1)) ? reader.GetTimeSpan(1) : (TimeSpan?)null,
                            Operacao = (!reader.IsDBNull(2)) ? reader.GetString(2) : "",
                            Historico = (!reader.IsDBNull(3)) ? reader.GetString(3) : "",
                            EstoqueAnterior = (!reader.IsDBNull(4)) ? reader.GetDecimal(4) : 0,
                            Quantidade = (!reader.IsDBNull(5)) ? reader.GetDecimal(5) : 0,
                            Estoque_Atual = (!reader.IsDBNull(6)) ? reader.GetDecimal(6) : 0,
                            DataCadastro = (!reader.IsDBNull(7)) ? reader.GetDateTime(7) : (DateTime?)null,
                            NomeUsuario = (!reader.IsDBNull(8)) ? reader.GetString(8) : "",
                            nf_saida_id = (!reader.IsDBNull(9)) ? reader.GetInt32(9) : 0,
                            nf_entrada_id = (!reader.IsDBNull(10)) ? reader.GetInt32(10) : 0,
                        };
            }
        }
    }
}
