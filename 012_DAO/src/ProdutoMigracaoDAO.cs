/*
 * Writes product data into a SQL Server database, with each method inserting into one table: the
 * product row itself, plus its cost, medication, barcode, stock, stock movement, kit,
 * parts-percentage and expiry rows. Every method follows the same path. It creates a command on
 * the connection given to the constructor, sets a fixed parameterized INSERT, binds model
 * properties to typed parameters, enlists the command in the caller's transaction, runs it and
 * hands the same model object back. No method opens, closes, commits or rolls back anything, so
 * the caller owns the connection's lifetime and the transaction. The caller can therefore run
 * several inserts for one product and commit them together. The product insert sends its own
 * produto_id instead of letting the database generate one, and the other tables receive the
 * product id held in their own models.
 */
using POJOS;
using System;
using System.Data;
using System.Data.SqlClient;


namespace DAO
{
    /// <summary>
    /// Keeps no state but the connection, so one instance can serve every insert of a run as long
    /// as all of them use that same connection.
    /// </summary>
    public class ProdutoMigracaoDAO
    {
        /// <summary>
        /// Used by every method to create commands. It must already be open when a method runs,
        /// because none of them opens it. Any transaction passed in must have been begun on this
        /// same connection, or SqlClient refuses to execute the command.
        /// </summary>
        private SqlConnection _connection;
        /// <summary>
        /// Stores the reference only; a null connection is accepted here and fails only when a
        /// method calls CreateCommand on it.
        /// </summary>
        public ProdutoMigracaoDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Inserts one produto row under the caller-chosen produto_id and returns the same model
        /// untouched; no key is read back because the id is supplied rather than generated.
        /// </summary>
        public Produto InserirProduto( Produto model, SqlTransaction Tran)
        {
            // The catch adds no handling of its own, and because it sits outside the using block,
            // the command is already disposed when an exception reaches the caller.
            try
            {
                // The using block disposes the command even when ExecuteNonQuery throws, while the
                // connection stays open for the caller's next insert.
                using (SqlCommand command = _connection.CreateCommand())

                {

                    // Text means the string is sent as an ad hoc SQL batch, not looked up as a
                    // stored procedure name.
                    command.CommandType = System.Data.CommandType.Text;
                    // Runs as one batch. IDENTITY_INSERT is switched on so the explicit
                    // @produto_id can be written into the identity column. It is switched off
                    // again at the end because SQL Server allows it on only one table per session
                    // at a time, and leaving it on would block the same switch on another table
                    // later in the run.
                    command.CommandText = " SET IDENTITY_INSERT [dbo].[produto] on " +
                         "  INSERT INTO produto " +
                         " ( produto_id " +
                         ",  empresa_id" +
                         ",  categoria_id" +
                         ",  grupo_tributacao_id" +
                         ",  ncm" +
                         ",  nome_produto" +
                         ",  ean_principal" +
                         ",  gtin" +
                         ",  genero_sped_id" +
                         ",  cod_tipo_produto_sped" +
                         ",  trunca_arredonda" +
                         ",  IPPT" +
                         ",  referencia" +
                         ",  unidade_medida_id" +
                         ",  aliquota_ecf_id" +
                         ",  fornecedor_id" +
                         ",  fabricante_id" +
                         ",  produto_localizacao_id" +
                         ",  validade_balanca" +
                         ",  peso" +
                         ",  observacao" +
                         ",  estoque_minimo" +
                         ",  estoque_ideal " +
                         ",  inativo " +
                         ",  produto_uso " +
                         ",   produto_balanca " +
                         ",   produto_acabado " +
                         ",   produto_kit " +
                         ",   produto_anvisa " +
                         ",   permitir_alteracao_pv_pdv" +
                         ",   permitir_alteracao_descricao_pdv " +
                         ",   nao_listar_tabela_preco " +
                         ", custo_medio " +
                         ",     pauta_fiscal " +
                         ",  secao_id " +
                         ",  grupo_id" +
                         ",  subgrupo_id " +
                         ",  ncm_excecao " +
                         ",  unidade_medida_ult_compra_id" +
                         ",  aliquota_FCP " +
                         ",  desconto_maximo_venda" +
                         ",  cest " +

                         " ) " +

                         "   VALUES " +
                         " (@produto_id " +
                         ",  @empresa_id" +
                         ",  @categoria_id" +
                         ",  @grupo_tributacao_id" +
                         ",  @ncm" +
                         ",  @nome_produto" +
                         ",  @ean_principal" +
                         ",  @gtin" +
                         ",  @genero_sped_id" +
                         ",  @cod_tipo_produto_sped" +
                         ",  @trunca_arredonda" +
                         ",  @IPPT" +
                         ",  @referencia" +
                         ",  @unidade_medida_id" +
                         ",  @aliquota_ecf_id" +
                         ",  @fornecedor_id" +
                         ",  @fabricante_id" +
                         ",  @produto_localizacao_id" +
                         ",  @validade_balanca" +
                         ",  @peso" +
                         ",  @observacao" +
                         ",  @estoque_minimo" +
                         ",  @estoque_ideal " +
                         ",  @inativo " +
                         ",  @produto_uso " +
                         ",   @produto_balanca " +
                         ",   @produto_acabado " +
                         ",   @produto_kit " +
                         ",   @produto_anvisa " +
                         ",   @permitir_alteracao_pv_pdv" +
                         ",   @permitir_alteracao_descricao_pdv " +
                         ",   @nao_listar_tabela_preco " +
                         ", @custo_medio " +
                         ",     @pauta_fiscal " +
                         ",     @secao_id " +
                         ",    @grupo_id " +
                         ",  @subgrupo_id " +
                         ",  @ncm_excecao " +
                         ",  @unidade_medida_ult_compra_id" +
                         ",  @aliquota_FCP " +
                         ",  @desconto_maximo_venda" +
                         ",  @cest )" +

                         " SET IDENTITY_INSERT [dbo].[produto] off " +
                         " ";

                    // SqlClient binds these by name, so the order of the Add calls does not have
                    // to follow the column order in the INSERT text above.
                    command.Parameters.Add("@produto_id", SqlDbType.Int).Value = model.produto_id;
                    command.Parameters.Add("@desconto_maximo_venda", SqlDbType.Decimal).Value = model.desconto_maximo_venda;
                    command.Parameters.Add("@aliquota_FCP", SqlDbType.Decimal).Value = model.aliquota_FCP;
                    command.Parameters.Add("@categoria_id", SqlDbType.Int).Value = model.categoria_id;
                    command.Parameters.Add("@grupo_tributacao_id", SqlDbType.Int).Value = model.grupo_tributacao_id;
                    // Text values go as NVarChar with no size set, so SqlClient sizes each
                    // parameter from the string it carries.
                    command.Parameters.Add("@ncm", SqlDbType.NVarChar).Value = model.ncm;
                    command.Parameters.Add("@nome_produto", SqlDbType.NVarChar).Value = model.nome_produto;
                    command.Parameters.Add("@ean_principal", SqlDbType.NVarChar).Value = model.ean_principal;




                    // IPPT and trunca_arredonda are bound as text, so whatever codes the model
                    // holds for them are written unchanged.
                    command.Parameters.Add("@IPPT", SqlDbType.NVarChar).Value = model.IPPT;
                    command.Parameters.Add("@cod_tipo_produto_sped", SqlDbType.Int).Value = model.cod_tipo_produto_sped;
                    command.Parameters.Add("@trunca_arredonda", SqlDbType.NVarChar).Value = model.trunca_arredonda;
                    // The @genero_sped_id placeholder is filled from the model's cod_genero_sped
                    // property, not from a property named like the column.
                    command.Parameters.Add("@genero_sped_id", SqlDbType.NVarChar).Value = model.cod_genero_sped;
                    command.Parameters.Add("@referencia", SqlDbType.NVarChar).Value = model.referencia;
                    command.Parameters.Add("@unidade_medida_id", SqlDbType.Int).Value = model.unidade_medida_id;
                    command.Parameters.Add("@fornecedor_id", SqlDbType.Int).Value = model.fornecedor_id;
                    command.Parameters.Add("@fabricante_id", SqlDbType.Int).Value = model.fabricante_id;


                    // The columns from inativo through nao_listar_tabela_preco are all bound as
                    // NVarChar text, one parameter per column.
                    command.Parameters.Add("@inativo", SqlDbType.NVarChar).Value = model.inativo;
                    command.Parameters.Add("@produto_uso", SqlDbType.NVarChar).Value = model.produto_uso;
                    command.Parameters.Add("@produto_balanca", SqlDbType.NVarChar).Value = model.produto_balanca;
                    command.Parameters.Add("@produto_acabado", SqlDbType.NVarChar).Value = model.produto_acabado;
                    command.Parameters.Add("@produto_kit", SqlDbType.NVarChar).Value = model.produto_kit;
                    command.Parameters.Add("@produto_anvisa", SqlDbType.NVarChar).Value = model.produto_anvisa;
                    command.Parameters.Add("@permitir_alteracao_pv_pdv", SqlDbType.NVarChar).Value = model.permitir_alteracao_pv_pdv;
                    command.Parameters.Add("@permitir_alteracao_descricao_pdv", SqlDbType.NVarChar).Value = model.permitir_alteracao_descricao_pdv;
                    command.Parameters.Add("@nao_listar_tabela_preco", SqlDbType.NVarChar).Value = model.nao_listar_tabela_preco;
                    // Average cost and pauta_fiscal are written exactly as the model holds them;
                    // nothing in this method derives or rounds them.
                    command.Parameters.Add("@custo_medio", SqlDbType.Decimal).Value = model.custo_medio;
                    command.Parameters.Add("@pauta_fiscal", SqlDbType.Decimal).Value = model.pauta_fiscal;




                    command.Parameters.Add("@produto_localizacao_id", SqlDbType.Int).Value = model.produto_localizacao_id;
                    command.Parameters.Add("@validade_balanca", SqlDbType.Int).Value = model.validade_balanca;
                    command.Parameters.Add("@peso", SqlDbType.Decimal).Value = model.peso;
                    command.Parameters.Add("@observacao", SqlDbType.NVarChar).Value = model.observacao;
                    command.Parameters.Add("@estoque_minimo", SqlDbType.Decimal).Value = model.estoque_minimo;
                    command.Parameters.Add("@estoque_ideal", SqlDbType.Decimal).Value = model.estoque_ideal;

                    command.Parameters.Add("@secao_id", SqlDbType.Int).Value = model.secao_id;
                    command.Parameters.Add("@grupo_id", SqlDbType.Int).Value = model.grupo_id;
                    command.Parameters.Add("@subgrupo_id", SqlDbType.Int).Value = model.subgrupo_id;
                    command.Parameters.Add("@ncm_excecao", SqlDbType.NVarChar).Value = model.ncm_excecao;
                    command.Parameters.Add("@unidade_medida_ult_compra_id", SqlDbType.Int).Value = model.unidade_medida_ult_compra_id;
                    command.Parameters.Add("@cest", SqlDbType.NVarChar).Value = model.cest;


                    // When the connection has a pending local transaction, SqlClient throws on a
                    // command that lacks this assignment; with it, the insert joins that
                    // transaction's commit or rollback. A null Tran with no pending transaction
                    // runs the insert in autocommit mode.
                    command.Transaction = Tran;
                    // The affected-row count is discarded; success means only that no exception
                    // was raised.
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception erro)
            {

                // Any failure, from a SQL error to a closed connection, propagates to the caller,
                // who then decides whether to roll back Tran; nothing is logged or swallowed here.
                throw erro;


            }

            // Returned as passed in, so the caller can keep using the same object; the insert
            // changes none of its properties.
            return model;
        }


        /// <summary>
        /// Inserts one produto_custo row for model.produto_id, copying the model's cost, tax,
        /// margin and price fields into same-named columns, and returns the model unchanged.
        /// </summary>
        public ProdutoCusto InserirProdutoCusto(ProdutoCusto  model, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())

                {

                    command.CommandType = System.Data.CommandType.Text;
                    // No IDENTITY_INSERT here. produto_id is written as an ordinary column value,
                    // so the row points at the product id the caller already chose for the produto
                    // insert.
                    command.CommandText = " INSERT INTO produto_custo " +
                         " (produto_id " +
                         ",  data_compra" +
                         ",  qte_emb" +
                         ",  quantidade" +
                         ",  nf_entrada_id" +
                         ",  custo_fornecedor1" +
                         ",  desconto" +
                         ",  custo_fornecedor2" +
                         ",  icms_credito" +
                         ",  pis_credito" +
                         ",  cofins_credito" +
                         ",  valor_frete" +
                         ",  valor_ipi" +
                         ",  valor_despesas" +
                         ",  valor_seguro" +
                         ",  valor_antecipacaoparcial" +
                         ",  valor_st" +
                         ",  valor_bonificacao" +
                         ",  custo_liquido" +
                         ",  despesa_operacional" +
                         ",  simples_nacional" +
                         ",  icms_debito" +
                         ",  ipi_debito" +
                         ",  iss_debito" +
                         ",  pis_debito" +
                         ",  cofins_debito" +
                         ",  ir_debito" +
                         ",  cs_debito" +
                         ",  comissao_debito" +
                         ",  custo_final" +
                         ",  margem_lucro1" +
                         ",  margem_lucro2" +
                         ",  markup" +
                         ",  preco_venda" +
                         ",  preco_venda2" +
                         ",  preco_venda3" +
                         ",  preco_venda4" +
                         ",  preco_venda5" +
                         ",  preco_minimo" +
                         ",  preco_atacado" +
                         ",  mva" +
                         ",  reducao_base_calculo " +
                         ",  preco_especial " +
                         ",  Icms_Credito_Mva" +
                         ",  Icms_Debito_Mva" +
                         ",  Base_Calculo_St_Mva " +
                         ",   despesa_financeira " +
                         ",   cod_natureza_receita" +
                         ",  Valor_St_Mva" +
                         " ) " +

                         "   VALUES " +
                         " (@produto_id " +
                         ",  @data_compra " +
                         ",  @qte_emb " +
                         ",  @quantidade " +
                         ",  @nf_entrada_id " +
                         ",  @custo_fornecedor1 " +
                         ",  @desconto " +
                         ",  @custo_fornecedor2 " +
                         ",  @icms_credito " +
                         ",  @pis_credito " +
                         ",  @cofins_credito " +
                         ",  @valor_frete " +
                         ",  @valor_ipi " +
                         ",  @valor_despesas " +
                         ",  @valor_seguro " +
                         ",  @valor_antecipacaoparcial " +
                         ",  @valor_st " +
                         ",  @valor_bonificacao " +
                         ",  @custo_liquido " +
                         ",  @despesa_operacional " +
                         ",  @simples_nacional " +
                         ",  @icms_debito " +
                         ",  @ipi_debito " +
                         ",  @iss_debito " +
                         ",  @pis_debito " +
                         ",  @cofins_debito " +
                         ",  @ir_debito " +
                         ",  @cs_debito " +
                         ",  @comissao_debito " +
                         ",  @custo_final " +
                         ",  @margem_lucro1 " +
                         ",  @margem_lucro2 " +
                         ",  @markup " +
                         ",  @preco_venda " +
                         ",  @preco_venda2 " +
                         ",  @preco_venda3 " +
                         ",  @preco_venda4 " +
                         ",  @preco_venda5 " +
                         ",  @preco_minimo " +
                         ",  @preco_atacado " +
                         ",  @mva " +
                         ",  @reducao_base_calculo " +
                         ",  @preco_especial " +
                         ",  @Icms_Credito_Mva" +
                         ",  @Icms_Debito_Mva" +
                         ",  @Base_Calculo_St_Mva " +
                         ",   @despesa_financeira " +
                         ",   @cod_natureza_receita" +
                         ",  @Valor_St_Mva )";



                    model.produto_id = model.produto_id;
                    

                    // produto_id is the only Int in this row and is what ties the cost row to its
                    // product.
                    command.Parameters.Add("@produto_id", SqlDbType.Int).Value = model.produto_id;

                    // A purchase date that is not set must be sent as DBNull.Value. For example,
                    // data_compra null takes the else branch and the column is stored as NULL,
                    // while a set date is bound as DateTime.
                    if (model.data_compra.HasValue)
                    {
                        command.Parameters.Add("@data_compra", SqlDbType.DateTime).Value = model.data_compra;
                    }
                    else
                    {
                        command.Parameters.Add("@data_compra", SqlDbType.DateTime).Value = DBNull.Value;
                    }
                    // cod_natureza_receita is the only text parameter in the cost row. Apart from
                    // produto_id and data_compra, every other value goes as Decimal, nf_entrada_id
                    // included.
                    command.Parameters.Add("@cod_natureza_receita", SqlDbType.NVarChar).Value = model.cod_natureza_receita;
                    command.Parameters.Add("@qte_emb", SqlDbType.Decimal).Value = model.qte_emb;
                    command.Parameters.Add("@quantidade", SqlDbType.Decimal).Value = model.quantidade;
                    command.Parameters.Add("@nf_entrada_id", SqlDbType.Decimal).Value = model.nf_entrada_id; 
                    command.Parameters.Add("@custo_fornecedor1", SqlDbType.Decimal).Value = model.custo_fornecedor1;
                    command.Parameters.Add("@desconto", SqlDbType.Decimal).Value = model.desconto;
                    command.Parameters.Add("@custo_fornecedor2", SqlDbType.Decimal).Value = model.custo_fornecedor2;
                    command.Parameters.Add("@icms_credito", SqlDbType.Decimal).Value = model.icms_credito;
                    command.Parameters.Add("@pis_credito", SqlDbType.Decimal).Value = model.pis_credito;
                    command.Parameters.Add("@cofins_credito", SqlDbType.Decimal).Value = model.cofins_credito;
                    command.Parameters.Add("@valor_frete", SqlDbType.Decimal).Value = model.valor_frete;
                    command.Parameters.Add("@valor_ipi", SqlDbType.Decimal).Value = model.valor_ipi;
                    command.Parameters.Add("@valor_despesas", SqlDbType.Decimal).Value = model.valor_despesas;
                    command.Parameters.Add("@valor_seguro", SqlDbType.Decimal).Value = model.valor_seguro;
                    command.Parameters.Add("@valor_antecipacaoparcial", SqlDbType.Decimal).Value = model.valor_antecipacaoparcial;
                    command.Parameters.Add("@valor_st", SqlDbType.Decimal).Value = model.valor_st;
                    command.Parameters.Add("@valor_bonificacao", SqlDbType.Decimal).Value = model.valor_bonificacao;
                    command.Parameters.Add("@custo_liquido", SqlDbType.Decimal).Value = model.custo_liquido;
                    command.Parameters.Add("@despesa_operacional", SqlDbType.Decimal).Value = model.despesa_operacional;
                    command.Parameters.Add("@simples_nacional", SqlDbType.Decimal).Value = model.simples_nacional;
                    command.Parameters.Add("@icms_debito", SqlDbType.Decimal).Value = model.icms_debito;
                    command.Parameters.Add("@ipi_debito", SqlDbType.Decimal).Value = model.ipi_debito;
                    command.Parameters.Add("@iss_debito", SqlDbType.Decimal).Value = model.iss_debito;
                    command.Parameters.Add("@pis_debito", SqlDbType.Decimal).Value = model.pis_debito;
                    command.Parameters.Add("@cofins_debito", SqlDbType.Decimal).Value = model.cofins_debito;
                    command.Parameters.Add("@ir_debito", SqlDbType.Decimal).Value = model.ir_debito;
                    command.Parameters.Add("@cs_debito", SqlDbType.Decimal).Value = model.cs_debito;
                    command.Parameters.Add("@comissao_debito", SqlDbType.Decimal).Value = model.comissao_debito;
                    // custo_final, the margins, markup and the five sale prices are stored as the
                    // model carries them; nothing here recomputes them from the cost inputs, so
                    // keeping them consistent is the caller's job.
                    command.Parameters.Add("@custo_final", SqlDbType.Decimal).Value = model.custo_final;
                    command.Parameters.Add("@margem_lucro1", SqlDbType.Decimal).Value = model.margem_lucro1;
                    command.Parameters.Add("@margem_lucro2", SqlDbType.Decimal).Value = model.margem_lucro2;
                    command.Parameters.Add("@markup", SqlDbType.Decimal).Value = model.markup;
                    command.Parameters.Add("@preco_venda", SqlDbType.Decimal).Value = model.preco_venda;
                    command.Parameters.Add("@preco_venda2", SqlDbType.Decimal).Value = model.preco_venda2;
                    command.Parameters.Add("@preco_venda3", SqlDbType.Decimal).Value = model.preco_venda3;
                    command.Parameters.Add("@preco_venda4", SqlDbType.Decimal).Value = model.preco_venda4;
                    command.Parameters.Add("@preco_venda5", SqlDbType.Decimal).Value = model.preco_venda5;
                    command.Parameters.Add("@preco_minimo", SqlDbType.Decimal).Value = model.preco_minimo;
                    command.Parameters.Add("@preco_atacado", SqlDbType.Decimal).Value = model.preco_atacado;
                    command.Parameters.Add("@mva", SqlDbType.Decimal).Value = model.mva;
                    command.Parameters.Add("@reducao_base_calculo", SqlDbType.Decimal).Value = model.reducao_base_calculo;
                    command.Parameters.Add("@preco_especial", SqlDbType.Decimal).Value = model.preco_especial;
                    // The Mva fields follow the same one-to-one copy as the rest, mapped to
                    // columns whose names keep the model's capitalisation.
                    command.Parameters.Add("@Icms_Credito_Mva", SqlDbType.Decimal).Value = model.Icms_Credito_Mva;
                    command.Parameters.Add("@Icms_Debito_Mva", SqlDbType.Decimal).Value = model.Icms_Debito_Mva;
                    command.Parameters.Add("@Base_Calculo_St_Mva", SqlDbType.Decimal).Value = model.Base_Calculo_St_Mva;
                    command.Parameters.Add("@despesa_financeira", SqlDbType.Decimal).Value = model.despesa_financeira;
                    command.Parameters.Add("@Valor_St_Mva", SqlDbType.Decimal).Value = model.Valor_St_Mva;

                   

                    // Enlisted like the product insert, so cost and product rows commit or roll
                    // back together when the caller uses one transaction for both.
                    command.Transaction = Tran;
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception erro)
            {

                throw erro;


            }

            // Returned unchanged; no generated key is read back from produto_custo.
            return model;
        }


        /// <summary>
        /// Inserts one produto_medicamento row for model.produto_id in the caller's transaction and
        /// returns the model unchanged.
        /// </summary>
        public ProdutoMedicamento InserirProdutoAnvisa(ProdutoMedicamento model, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())

                {

                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = " INSERT INTO produto_medicamento " +
                         " (produto_id" +
                         ",  registro_ms" +
                         ",  classe_terapeutica" +
                         ",  laboratorio_id" +
                         ",  unidade_medida_id" +
                         ",  principio_ativo" +
                         ",  substancia_id" +
                         ",  qte_emb" +
                         ",  valor_comprimido" +
                         ",  uso_medicamento " +
                         ",  farmacia_popular " +
                         " ) VALUES " +
                         " (@produto_id" +
                         ",  @registro_ms" +
                         ",  @classe_terapeutica" +
                         ",  @laboratorio_id" +
                         ",  @unidade_medida_id" +
                         ",  @principio_ativo" +
                         ",  @substancia_id" +
                         ",  @qte_emb" +
                         ",  @valor_comprimido" +
                         ",  @uso_medicamento " +
                         ",  @farmacia_popular )";


                    // produto_id links this row to the product row; laboratorio_id,
                    // unidade_medida_id and uso_medicamento go as ints, and the descriptive fields
                    // go as text.
                    command.Parameters.Add("@produto_id", SqlDbType.Int).Value = model.produto_id;
                    command.Parameters.Add("@registro_ms", SqlDbType.NVarChar).Value = model.registro_ms;
                    command.Parameters.Add("@classe_terapeutica", SqlDbType.NVarChar).Value = model.classe_terapeutica;
                    command.Parameters.Add("@laboratorio_id", SqlDbType.Int).Value = model.laboratorio_id;
                    command.Parameters.Add("@unidade_medida_id", SqlDbType.Int).Value = model.unidade_medida_id;
                    command.Parameters.Add("@principio_ativo", SqlDbType.NVarChar).Value = model.principio_ativo;
                    // substancia_id goes as Decimal and qte_emb as Int here, while the cost insert
                    // sends its own qte_emb as Decimal.
                    command.Parameters.Add("@substancia_id", SqlDbType.Decimal).Value = model.substancia_id;
                    command.Parameters.Add("@qte_emb", SqlDbType.Int).Value = model.qte_emb;
                    command.Parameters.Add("@valor_comprimido", SqlDbType.Decimal).Value = model.valor_comprimido;
                    command.Parameters.Add("@uso_medicamento", SqlDbType.Int).Value = model.uso_medicamento;
                    // farmacia_popular is bound as NVarChar text rather than as a number or flag
                    // type.
                    command.Parameters.Add("@farmacia_popular", SqlDbType.NVarChar).Value = model.farmacia_popular;
                    

                    command.Parameters.AddWithValue("@id", 0).Direction = System.Data.ParameterDirection.Output;

                    // Sharing Tran with the product insert lets medication details be discarded
                    // along with the product if the caller rolls back.
                    command.Transaction = Tran;
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception erro)
            {

                throw erro;


            }

            return model;
        }


        /// <summary>
        /// Adds one barcode row for a product. It is separate from ean_principal on the product
        /// row, so each call stores one more code with its own description.
        /// </summary>
        public ProdutoEan InserirProdutoEan(ProdutoEan model, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())

                {

                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = " INSERT INTO produto_ean " +
                         "   (produto_id,    " +
                         "     ean," +
                         "    descricao)" +
                         " VALUES " +
                         "   (@produto_id," +
                         "  @ean," +
                         "  @descricao)";



                    // Nothing checks for an existing row with the same ean, so a second call with
                    // the same code is rejected only if the table itself forbids it.
                    command.Parameters.Add("@produto_id", SqlDbType.Int).Value = model.produto_id;
                    // The barcode is kept as NVarChar, so any leading zeros in the code are stored
                    // as given instead of being lost to a numeric type.
                    command.Parameters.Add("@ean", SqlDbType.NVarChar).Value = model.ean;
                    command.Parameters.Add("@descricao", SqlDbType.NVarChar).Value = model.descricao;

                  


                    // Enlisted in the caller's transaction like the other inserts, so barcodes are
                    // saved only when the product's transaction commits.
                    command.Transaction = Tran;
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception erro)
            {

                throw erro;


            }

            return model;
        }



        /// <summary>
        /// Inserts the stock balance of one product at one stock location. The model's property
        /// names differ from the column names, so the mapping below is the only link between them.
        /// </summary>
        public ProdutoEstoque InserirProdutoEstoque(ProdutoEstoque model, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())

                {

                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = " INSERT INTO produto_estoque " +
                         "   (produto_id " +
                         ",  local_estoqueid " +
                         ",  quantidade" +
                         ",   quantidade_reservada" +
                         ",   quantidade_pedido)" +
                         " VALUES " +
                         "   ( @produto_id " +
                         ", @local_estoqueid" +
                         ",  @quantidade" +
                         ", @quantidade_reservada" +
                         ", @quantidade_pedido )";

                        
                        
                    // IdProduto maps to produto_id and IdLocalEstoque to local_estoqueid. The
                    // three quantities go as Decimal, with QuantidadeReservarda feeding
                    // quantidade_reservada.
                    command.Parameters.Add("@produto_id", SqlDbType.Int).Value = model.IdProduto;
                    command.Parameters.Add("@local_estoqueid", SqlDbType.Int).Value = model.IdLocalEstoque;
                    command.Parameters.Add("@quantidade", SqlDbType.Decimal).Value = model.Quantidade;
                    command.Parameters.Add("@quantidade_reservada", SqlDbType.Decimal).Value = model.QuantidadeReservarda;
                    command.Parameters.Add("@quantidade_pedido", SqlDbType.Decimal).Value = model.QuantidadePedido;




                    // Runs inside Tran, so the balance and the movement row written by
                    // InserirProdutoMovimentaEstoque can be committed or discarded together.
                    command.Transaction = Tran;
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception erro)
            {

                throw erro;


            }

            return model;
        }

        /// <summary>
        /// Records one movement_estoque row. Only the location, product and quantity come from the
        /// model, and every other column gets a fixed value, so rows written here differ only in
        /// those three fields.
        /// </summary>
        public MovimentaEstoque InserirProdutoMovimentaEstoque(MovimentaEstoque model, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())

                {

                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = "INSERT INTO movimenta_estoque" + 
                                          "(empresa_id" +
                                          ", local_estoqueid " +
                                          ", produto_id " +
                                          ", operacao_movimenta_estoque_id" +
                                           ", estoque_anterior " +
                                          ", quantidade" +
                                          ", preco_custo " +
                                          ",historico" +
                                          ",usuario_cadastro_id " +
                                          " ) " +
                                          "VALUES " +
                                          " (@empresa_id" +
                                          ", @local_estoqueid " +
                                          ", @produto_id " +
                                          ", @operacao_movimenta_estoque_id" +
                                           ", @estoque_anterior " +
                                          ", @quantidade" +
                                          ", @preco_custo " +
                                          ", @historico" +
                                          ", @usuario_cadastro_id" +
                    ")";
                        
                        
                    // empresa_id is always 1 and operacao_movimenta_estoque_id always 22, whatever
                    // the model holds; a different company or operation code cannot be passed
                    // through this method.
                    command.Parameters.Add("@empresa_id", SqlDbType.Int).Value = 1;
                    command.Parameters.Add("@local_estoqueid", SqlDbType.Int).Value = model.IdLocalEstoque;
                    command.Parameters.Add("@produto_id", SqlDbType.Int).Value = model.IdProduto;
                    command.Parameters.Add("@operacao_movimenta_estoque_id", SqlDbType.Int).Value = 22;

                    // Previous stock and cost are fixed at 0. For example, a model with Quantidade
                    // 15 at location 2 yields a row with estoque_anterior 0, quantidade 15,
                    // preco_custo 0 and the history text Migracao Dados.
                    command.Parameters.Add("@estoque_anterior", SqlDbType.Decimal).Value = 0;
                    command.Parameters.Add("@quantidade", SqlDbType.Decimal).Value = model.Quantidade;
                    command.Parameters.Add("@preco_custo", SqlDbType.Decimal).Value = 0;
                    command.Parameters.Add("@historico", SqlDbType.NVarChar).Value = "Migracao Dados";
                    // usuario_cadastro_id is also the constant 0, not a value taken from the
                    // model.
                    command.Parameters.Add("@usuario_cadastro_id", SqlDbType.Int).Value = 0;

               




                    // With the same Tran as the stock balance insert, balance and movement are
                    // saved or undone as a unit.
                    command.Transaction = Tran;
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception erro)
            {

                throw erro;


            }

            // The model is returned as received; none of the fixed values above are written back
            // into it.
            return model;
        }




        /// <summary>
        /// Links produto_id to produto_id_2 in produto_kit, taking quantity, discount and price
        /// from the model's quantidade_kit, desconto_kit and preco_venda_kit properties.
        /// </summary>
        public ProdutoKit InserirProdutoKit(ProdutoKit model, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())

                {

                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = " INSERT INTO produto_kit " +
                         "   (produto_id," +
                         " produto_id_2," +
                         "     quantidade ," +
                         "     desconto," +
                         "     preco_venda," +
                         "     preco_venda_padrao )" +
                         " VALUES " +
                         "   (@produto_id," +
                         "  @produto_id_2," +
                         "  @quantidade ," +
                         " @desconto," +
                         " @preco_venda," +
                         " @preco_venda_padrao ) ";

                    command.Parameters.Add("@produto_id", SqlDbType.Int).Value = model.produto_id;
                    command.Parameters.Add("@produto_id_2", SqlDbType.Int).Value = model.produto_id_2;
                    // The model's _kit property names map onto the plain column names quantidade,
                    // desconto and preco_venda.
                    command.Parameters.Add("@quantidade", SqlDbType.Decimal).Value = model.quantidade_kit;
                    command.Parameters.Add("@desconto", SqlDbType.Decimal).Value = model.desconto_kit;
                    command.Parameters.Add("@preco_venda", SqlDbType.Decimal).Value = model.preco_venda_kit;
                    // preco_venda_padrao goes as NVarChar text, unlike preco_venda in the same
                    // row, which is Decimal.
                    command.Parameters.Add("@preco_venda_padrao", SqlDbType.NVarChar).Value = model.preco_venda_padrao;


                    // Kit rows join the caller's transaction, so they vanish with the products
                    // they link if the caller rolls back.
                    command.Transaction = Tran;
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception erro)
            {

                throw erro;


            }

            return model;
        }



        /// <summary>
        /// Inserts one produto_partes_boi row tying produto_id to produto_id2 with a porcentagem.
        /// Nothing here checks that the percentages for one produto_id add up to any total, so that
        /// is left to the caller.
        /// </summary>
        public ProdutoPartesBoi InserirProdutoPartesBoi(ProdutoPartesBoi model, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())

                {

                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = " INSERT INTO produto_partes_boi " +
                         "   (produto_id," +
                         "     produto_id2 ," +
                         "     porcentagem )" +
                         " VALUES " +
                         "   (@produto_id," +
                         "  @produto_id2 ," +
                         "   @porcentagem)";

                   
                    command.Parameters.Add("@produto_id", SqlDbType.Int).Value = model.produto_id;
                    command.Parameters.Add("@produto_id2", SqlDbType.Int).Value = model.produto_id2;
                    // porcentagem is Decimal, so a fractional share such as 12.5 is stored as
                    // given.
                    command.Parameters.Add("@porcentagem", SqlDbType.Decimal).Value = model.porcentagem;


                    command.Transaction = Tran;
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception erro)
            {

                throw erro;


            }

            return model;
        }




        /// <summary>
        /// Inserts one expiry row per call. Nothing here stops a product from receiving several
        /// rows, each with its own data_validade and its own incoming and outgoing quantities.
        /// </summary>
        public ProdutoValidade InserirProdutoValidade(ProdutoValidade model, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())

                {

                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = " INSERT INTO produto_validade " +
                         "   (produto_id," +
                         "     data_validade ," +
                         "     quantidade_entrada ," +
                         "     quantidade_saida )" +
                         " VALUES " +
                         "   (@produto_id," +
                         "   @data_validade," +
                         "   @quantidade_entrada ," +
                         "   @quantidade_saida)" +
                         " ";

                    command.Parameters.Add("@produto_id", SqlDbType.Int).Value = model.produto_id;
                    // data_validade has no DBNull branch like data_compra in the cost insert; the
                    // model's value is passed straight through as DateTime.
                    command.Parameters.Add("@data_validade", SqlDbType.DateTime).Value = model.data_validade;
                    // Incoming and outgoing quantities are written as two separate Decimal
                    // columns; no balance between them is computed here.
                    command.Parameters.Add("@quantidade_entrada", SqlDbType.Decimal).Value = model.quantidade_entrada;
                    command.Parameters.Add("@quantidade_saida", SqlDbType.Decimal).Value = model.quantidade_saida;
                    


                    // Enlisting in Tran lets expiry rows roll back together with the product they
                    // belong to.
                    command.Transaction = Tran;
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception erro)
            {

                throw erro;


            }

            return model;
        }



     }

}
