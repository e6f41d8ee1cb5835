/*
 * Reads product-related rows into objects and writes a default medication record, all through the
 * class's shared `_connection`. The listing methods take ready-made SQL text and map each row by
 * column position. Each listing method is a lazy iterator: no command runs until the caller starts
 * enumerating. Its reader stays open on the connection until enumeration ends or the enumerator is
 * disposed. The insert and the count build their own parameterized SQL. The private company loader
 * works differently: it opens a separate connection of its own and drops it before returning.
 */
using DB;
using POJOS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace DAO
{
    public partial class ProdutoDAO
    {
        /// <summary>
        /// Runs the caller's SQL exactly as given and maps it by column position. The expected
        /// order is 0 produto_id (int), 1 ean_principal, 2 nome_produto, 3 estoque_atual (decimal),
        /// 4 preco_venda2 (decimal), 5 grupo_id (int), 6 nome_grupo, 7 estoque_minimo (decimal).
        /// NULL becomes 0 or "". A column of another type, such as a bigint at position 0, makes
        /// the typed getter throw instead of converting.
        /// </summary>
        public IEnumerable<Produto> ListaProdutosMercaFacil(string sql)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = sql;
                // The command only executes here, when the caller first advances the enumeration,
                // not when the method is called. Unless the connection enables multiple active
                // result sets, no other command can run on `_connection` while this reader is
                // open.
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new Produto
                        {
                            produto_id = reader.IsDBNull(i: 0) ? 0 : reader.GetInt32(i: 0)
                           ,ean_principal = reader.IsDBNull(i: 1) ? "" : reader.GetString(i: 1)
                           ,nome_produto = reader.IsDBNull(i: 2) ? "" : reader.GetString(i: 2)
                           ,estoque_atual = reader.IsDBNull(i: 3) ? 0 : reader.GetDecimal(i: 3)
                           ,preco_venda2 = reader.IsDBNull(i: 4) ? 0 : reader.GetDecimal(i: 4)
                           ,grupo_id = reader.IsDBNull(i: 5) ? 0 : reader.GetInt32(i: 5)
                           ,nome_grupo = reader.IsDBNull(i: 6) ? "" : reader.GetString(i: 6)
                           ,estoque_minimo = reader.IsDBNull(i: 7) ? 0 : reader.GetDecimal(i: 7)
                        };
                    }
                }
            }
        }
        /// <summary>
        /// Register-screen variant with its own column layout. Positions 3 and 4 are the two
        /// decimal prices, 5 is the section name and 6 is the group name. The unit abbreviation at
        /// 7 falls back to "UN" rather than "" when NULL. The SQL passed in must follow this order,
        /// not the one used by ListaProdutosMercaFacil.
        /// </summary>
        public IEnumerable<Produto> ListaProdutosMercaFacilPDV(string sql)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = sql;
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new Produto
                        {
                            produto_id = reader.IsDBNull(i: 0) ? 0 : reader.GetInt32(i: 0)
                           ,ean_principal = reader.IsDBNull(i: 1) ? "" : reader.GetString(i: 1)
                           ,nome_produto = reader.IsDBNull(i: 2) ? "" : reader.GetString(i: 2)
                           ,preco_venda2 = reader.IsDBNull(i: 3) ? 0 : reader.GetDecimal(i: 3)
                           ,preco_venda3 = reader.IsDBNull(i: 4) ? 0 : reader.GetDecimal(i: 4)
                           ,nome_secao = reader.IsDBNull(i: 5) ? "" : reader.GetString(i: 5)
                           ,nome_grupo = reader.IsDBNull(i: 6) ? "" : reader.GetString(i: 6)
                           ,SiglaSaida = reader.IsDBNull(i: 7) ? "UN" : reader.GetString(i: 7)
                        };
                    }
                }
            }
        }
        /// <summary>
        /// Inserts one produto_medicamento row for the given product id. Every other column gets a
        /// fixed default: empty strings, zeros, and "N" for farmacia_popular. The detail fields
        /// therefore start blank and must be filled by a later write.
        /// </summary>
        public void InserirProdutoMedicamento(int IdProduto, SqlTransaction Tran = null)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText =  " INSERT INTO produto_medicamento "
                                            + " (produto_id, "
                                            + "  registro_ms, "
                                            + "  classe_terapeutica, "
                                            + "  laboratorio_id, "
                                            + "  unidade_medida_id, "
                                            + "  principio_ativo, "
                                            + "  substancia_id, "
                                            + "  qte_emb, "
                                            + "  valor_comprimido, "
                                            + "  uso_medicamento "
                                            + ",farmacia_popular ) "
                                            + " VALUES "
                                            + " (@produto_id, "
                                            + "  @registro_ms, "
                                            + "  @classe_terapeutica, "
                                            + "  @laboratorio_id, "
                                            + "  @unidade_medida_id, "
                                            + "  @principio_ativo, "
                                            + "  @substancia_id, "
                                            + "  @qte_emb, "
                                            + "  @valor_comprimido, "
                                            + "  @uso_medicamento "
                                            + ", @farmacia_popular )";

                    command.Parameters.Add(parameterName: "@produto_id", System.Data.SqlDbType.Int).Value = IdProduto;
                    command.Parameters.Add(parameterName: "@registro_ms", System.Data.SqlDbType.NVarChar).Value = "";
                    command.Parameters.Add(parameterName: "@classe_terapeutica", System.Data.SqlDbType.NVarChar).Value = "";
                    command.Parameters.Add(parameterName: "@laboratorio_id", System.Data.SqlDbType.Int).Value = 0;
                    command.Parameters.Add(parameterName: "@unidade_medida_id", System.Data.SqlDbType.Int).Value = 0;
                    command.Parameters.Add(parameterName: "@principio_ativo", System.Data.SqlDbType.NVarChar).Value = "";
                    // substancia_id is bound as Decimal, unlike the other id columns, which are
                    // bound as Int.
                    command.Parameters.Add(parameterName: "@substancia_id", System.Data.SqlDbType.Decimal).Value = 0;
                    command.Parameters.Add(parameterName: "@qte_emb", System.Data.SqlDbType.Int).Value = 0;
                    command.Parameters.Add(parameterName: "@valor_comprimido", System.Data.SqlDbType.Decimal).Value = 0;
                    command.Parameters.Add(parameterName: "@uso_medicamento", System.Data.SqlDbType.Int).Value = 0;
                    command.Parameters.Add(parameterName: "@farmacia_popular", System.Data.SqlDbType.NVarChar).Value = "N";

                    // Pass the transaction whenever one is open on `_connection`. SqlCommand
                    // refuses to execute on a connection with a pending transaction unless the
                    // command is enlisted in it.
                    if (Tran != null)
                    { command.Transaction = Tran; }

                    command.ExecuteNonQuery();
                }
            }
            catch (Exception erro)
            {               
                // The same exception object is rethrown to the caller, so a failed insert is never
                // swallowed here.
                throw erro;
            }
        }
        /// <summary>
        /// Counts the produto_custo rows of one company. It returns 0 if the reader yields no row,
        /// although COUNT(*) always yields exactly one.
        /// </summary>
        public int TotalRegistrosProdutoCusto(int IdEmpresa)
        {
            int total = 0;
            // With the NOLOCK hint, the count reads without shared locks, so rows from uncommitted
            // transactions can be included.
            string SQLFixo = "SELECT count(*) FROM produto_custo (NOLOCK) "
                            + " WHERE empresa_id=@empresa_id ";
            using (var command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;

                command.Parameters.Add(parameterName: "@empresa_id", System.Data.SqlDbType.Int).Value = IdEmpresa;

                command.CommandText = SQLFixo;

                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        total = reader.GetInt32(i: 0);
                    }
                }
            }
            return total;
        }
        /// <summary>
        /// Maps 22 columns of the caller's SQL into a fiscal-mix record in which every code field
        /// is a string. The integer columns at positions 0, 7 and 16 to 19 are turned into text: an
        /// int 123 at position 0 becomes cod_item "123" and NULL becomes "". Positions 11 to 13
        /// stay decimal, with NULL read as 0.
        /// </summary>
        public IEnumerable<MixFiscalProdutoServico> listaProdutosMixFiscal(string cSQL)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                // Allows the query 200 seconds before it times out, instead of ADO.NET's default
                // of 30.
                command.CommandTimeout = 200;
                command.CommandText = cSQL;

                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new MixFiscalProdutoServico
                        {
                            cod_item = reader.IsDBNull(i: 0) ? "" : reader.GetInt32(i: 0).ToString()
                            ,descr_item = reader.IsDBNull(i: 1) ? "" : reader.GetString(i: 1)
                            ,descr_curta = reader.IsDBNull(i: 2) ? "" : reader.GetString(i: 2)
                            ,cod_barra = reader.IsDBNull(i: 3) ? "" : reader.GetString(i: 3)
                            ,cod_anterior_item = reader.IsDBNull(i: 4) ? "" : reader.GetString(i: 4)
                            ,unid_inv = reader.IsDBNull(i: 5) ? "" : reader.GetString(i: 5)
                            ,tipo_item = reader.IsDBNull(i: 6) ? "" : reader.GetString(i: 6)
                            ,cod_participante = reader.IsDBNull(i: 7) ? "" : reader.GetInt32(i: 7).ToString()
                            ,ncm = reader.IsDBNull(i: 8) ? "" : reader.GetString(i: 8)
                            ,ncm_ex = reader.IsDBNull(i: 9) ? "" : reader.GetString(i: 9)
                            ,cest = reader.IsDBNull(i: 10) ? "" : reader.GetString(i: 10)
                            ,valor_custo = reader.IsDBNull(i: 11) ? 0 : reader.GetDecimal(i: 11)
                            ,valor_venda = reader.IsDBNull(i: 12) ? 0 : reader.GetDecimal(i: 12)
                            ,qtde_estoque = reader.IsDBNull(i: 13) ? 0 : reader.GetDecimal(i: 13)
                            ,cod_genero = reader.IsDBNull(i: 14) ? "" : reader.GetString(i: 14)
                            ,cod_lst = reader.IsDBNull(i: 15) ? "" : reader.GetString(i: 15)
                            ,depto = reader.IsDBNull(i: 16) ? "" : reader.GetInt32(i: 16).ToString()
                            ,secao = reader.IsDBNull(i: 17) ? "" : reader.GetInt32(i: 17).ToString()
                            ,grupo = reader.IsDBNull(i: 18) ? "" : reader.GetInt32(i: 18).ToString()
                            ,subgrupo = reader.IsDBNull(i: 19) ? "" : reader.GetInt32(i: 19).ToString()
                            ,status = reader.IsDBNull(i: 20) ? "" : reader.GetString(i: 20)
                            ,nat_rec = reader.IsDBNull(i: 21) ? "" : reader.GetString(i: 21)
                        };
                    }
                }
            }
        }
        
        /// <summary>
        /// Loads every company into an untyped ArrayList using a connection of its own, so
        /// `_connection` is left untouched. Any failure, including failing to open the connection,
        /// returns null rather than throwing. Callers must therefore check for null before using
        /// the list.
        /// </summary>
        private System.Collections.ArrayList CarregaListaEmpresa()
        {
            try
            {
                
                using (var conn = new ConexaoSql().Open())
                {
                    EmpresaDAO empresaDAO = new EmpresaDAO(conn);
                    System.Collections.ArrayList aItens = new System.Collections.ArrayList();

                    // The list is filled inside the using block, so all rows are read while the
                    // connection is still open and it is closed only after the loop.
                    foreach (Empresa model in empresaDAO.TodosRegistros(""))
                    {
                        aItens.Add(model);
                    }

                    return aItens;
                }
            }
            catch (Exception) {
                return null;            
            }
        }
    }
}
