/*
 * Writes an edited product back to SQL Server as three UPDATE statements run one after another on
 * the shared _connection: first the main produto row, then its produto_custo pricing rows, then
 * its produto_medicamento row, all keyed by model.produto_id. The global ConexaoSql.SetarConexao
 * value picks which SQL text is used for the produto row and what is bound for two date columns.
 * The ProdutoCusto.alterar_preco_todas_lojas flag decides how many pricing rows change. An
 * optional SqlTransaction is attached to every command so the caller can commit or roll back all
 * three together. Any exception is reported through MsgErroException.GeraMsgException and then
 * thrown again.
 */
namespace DAO
{
    #region Importações

    using System;
    using System.Data;
    using global::POJOS;
    using global::MySql.Data.MySqlClient;
    using global::System.Windows.Forms;
    using System.Data.SqlClient;
    using global::DB;



    #endregion

    public partial class ProdutoDAO
    {
        /// <summary>
        /// Atualiza determinado registro no SQL DataBase usando determinada conexão do DataBase
        /// </summary>
        /// <param name="model">Recebe a classe Produto com todas as propriedades preenchidas</param>
        public void AtualizarRegistro(Produto model, SqlTransaction Tran = null)
        {
            // The three commands run strictly in order: produto, then produto_custo, then
            // produto_medicamento. When Tran is null, each UPDATE commits on its own. A failure in
            // a later step then leaves the earlier ones stored; for example, a null
            // model.ProdutoCusto is first read only after the produto row has been written.
            // Passing Tran lets the caller roll back all three. Nothing here opens or closes
            // _connection, so it must already be open when this method is called.
            try
            {
                #region SQL

                // Criando o objeto command e passando a conexão com o banco de dados, assim podemos interagir com o banco SQL
                using (SqlCommand select = _connection.CreateCommand())
                {
                    // Setando como ele vai fazer a interação com o Banco SQL se pelo nome do StoreProcedure ou pelo código SQL
                    select.CommandType = CommandType.Text;
                    // Mode "1" sets three extra columns: envio_mixfiscal is forced to the literal
                    // 'N', data_ultima_alteracao takes @data_ultima_alteracao, and carga_produto
                    // takes @carga_produto. Every other value of SetarConexao, including null or
                    // empty, takes the else branch. That branch lists the same remaining columns
                    // in a different order and leaves those three columns untouched. The
                    // parameters for both variants are added below whichever text is chosen.
                    if (ConexaoSql.SetarConexao == "1")
                    {
                        // Setando o conteúdo a ser executado no Banco SQL
                        select.CommandText =


                      " UPDATE produto"
                    + "    SET categoria_id = @categoria_id , "
                    + " envio_mixfiscal = 'N',"
                    + " grupo_tributacao_id = @grupo_tributacao_id, "
                    + " ncm = @ncm , "
                    + " nome_produto = @nome_produto , "
                    + " ean_principal = @ean_principal , "
                    + " cod_genero_sped = @cod_genero_sped , "
                    + " cod_tipo_produto_sped = @cod_tipo_produto_sped , "
                    + " trunca_arredonda = @trunca_arredonda , "
                    + " IPPT = @IPPT , "
                    + " referencia = @referencia , "
                    + " unidade_medida_id = @unidade_medida_id , "
                    + " fornecedor_id = @fornecedor_id, "
                    + " fabricante_id = @fabricante_id , "
                    + " caminhoFoto = @caminhoFoto , "
                    + " foto = @foto , "
                    + " produto_localizacao_id = @produto_localizacao_id , "
                    + " validade_balanca = @validade_balanca , "
                    + " peso = @peso , "
                    + " observacao = @observacao , "
                    + " estoque_minimo = @estoque_minimo , "
                    + " estoque_ideal = @estoque_ideal , "
                    + " data_ultima_alteracao = @data_ultima_alteracao , "
                    + " usuario_alteracao_id = @usuario_alteracao_id , "
                    + "  inativo = @inativo, "
                    + " produto_uso = @produto_uso, "
                    + "  produto_notavel = @produto_notavel, "
                    + "  departamento_id = @departamento_id, "
                    + "  produto_balanca = @produto_balanca, "
                    + "  produto_acabado = @produto_acabado , "
                    + "  produto_kit = @produto_kit , "
                    + "  produto_anvisa = @produto_anvisa , "
                    +
                    "  permitir_alteracao_pv_pdv = @permitir_alteracao_pv_pdv, "
                    +
                    "  permitir_alteracao_descricao_pdv = @permitir_alteracao_descricao_pdv , "
                    + "  nao_listar_tabela_preco = @nao_listar_tabela_preco , "
                    + "custo_medio = @custo_medio , "
                    + "    pauta_fiscal = @pauta_fiscal, "
                    + "    secao_id = @secao_id , "
                    + "    grupo_id = @grupo_id , "
                    + "    subgrupo_id = @subgrupo_id, "
                    + "    ncm_excecao = @ncm_excecao , "
                    + "    unidade_medida_ult_compra_id = @unidade_medida_ult_compra_id , "
                    + "    carga_produto = @carga_produto , "
                    + "     aliquota_FCP = @aliquota_FCP , "
                    + "     desconto_maximo_venda = @desconto_maximo_venda , "
                    + "     enquadramento_ipi = @enquadramento_ipi , "
                    + "     tipo_ipi_id = @tipo_ipi_id , "
                    + "     brinde = @brinde , "
                    + "    desconto_por_quantidade = @desconto_por_quantidade , "
                    + "    quantidade_desconto = @quantidade_desconto , "
                    + "    cest = @cest   , "
                    + "    codigo_anp = @codigo_anp   , "
                    + "    estoque_grade = @estoque_grade   , "
                    + "    metro_cubico = @metro_cubico  , "
                    + "    largura = @largura   , "
                    + "    altura = @altura , "
                    + "    comprimento = @comprimento   , "
                    + "    tipo_desconto_por_quantidade = @tipo_desconto_por_quantidade   , "
                    + "    quantidade_limite_desconto_por_quantidade = @quantidade_limite_desconto_por_quantidade   , "
                    + "    familia_preco_id = @familia_preco_id   , "
                    + "    data_validade = @data_validade , "
                    + "    cfop_entrada = @cfop_entrada   , "
                    + "    cst_entrada = @cst_entrada   , "
                    + "    cbenef = @cbenef, "
                    + "    cod_ajuste_cbenef = @cod_ajuste_cbenef, "
                    +
                    "    aliquota_icms_desoneracao = @aliquota_icms_desoneracao, "
                    + "    motivo_desoneracao = @motivo_desoneracao, "
                    + "    margem_padrao = @margem_padrao   , "
                    +
                    "    baixar_materia_prima_venda = @baixar_materia_prima_venda, "
                    + "    produto_kit_insumos = @produto_kit_insumos, "
                    + "    gtin_valido = @gtin_valido, "
                    +
                    "    replicar_preco_custo_para_kit = @replicar_preco_custo_para_kit, "
                    + " tamanho = @tamanho, "
                    + " ler_peso = @ler_peso"
                    + "    WHERE produto_id = @produto_id ";
                    }
                    else
                    {
                        // Setando o conteúdo a ser executado no Banco SQL
                        select.CommandText = " UPDATE produto"
                    + "    SET categoria_id = @categoria_id , "
                    + " grupo_tributacao_id = @grupo_tributacao_id, "
                    + " ncm = @ncm , "
                    + " nome_produto = @nome_produto , "
                    + " ean_principal = @ean_principal , "
                    + " cod_genero_sped = @cod_genero_sped , "
                    + " cod_tipo_produto_sped = @cod_tipo_produto_sped , "
                    + " trunca_arredonda = @trunca_arredonda , "
                    + " IPPT = @IPPT , "
                    + " referencia = @referencia , "
                    + " unidade_medida_id = @unidade_medida_id , "
                    + " fornecedor_id = @fornecedor_id, "
                    + " fabricante_id = @fabricante_id , "
                    + " caminhoFoto = @caminhoFoto , "
                    + " foto = @foto , "
                    + " produto_localizacao_id = @produto_localizacao_id , "
                    + " validade_balanca = @validade_balanca , "
                    + " peso = @peso , "
                    + " observacao = @observacao , "
                    + " estoque_minimo = @estoque_minimo , "
                    + " estoque_ideal = @estoque_ideal , "
                    + " usuario_alteracao_id = @usuario_alteracao_id , "
                    + "  inativo = @inativo, "
                    + " produto_uso = @produto_uso, "
                    + "  produto_notavel = @produto_notavel, "
                    + "  departamento_id = @departamento_id, "
                    + "  produto_balanca = @produto_balanca, "
                    + "  produto_acabado = @produto_acabado , "
                    + "  produto_kit = @produto_kit , "
                    + "  produto_anvisa = @produto_anvisa , "
                    +
                    "  permitir_alteracao_pv_pdv = @permitir_alteracao_pv_pdv, "
                    +
                    "  permitir_alteracao_descricao_pdv = @permitir_alteracao_descricao_pdv , "
                    + "  nao_listar_tabela_preco = @nao_listar_tabela_preco , "
                    + "custo_medio = @custo_medio , "
                    + "    pauta_fiscal = @pauta_fiscal, "
                    + "    secao_id = @secao_id , "
                    + "    grupo_id = @grupo_id , "
                    + "    subgrupo_id = @subgrupo_id, "
                    + "    ncm_excecao = @ncm_excecao , "
                    + "    unidade_medida_ult_compra_id = @unidade_medida_ult_compra_id , "
                    +
                    "     aliquota_FCP = @aliquota_FCP , "
                    + "     desconto_maximo_venda = @desconto_maximo_venda , "
                    + "     enquadramento_ipi = @enquadramento_ipi , "
                    + "     tipo_ipi_id = @tipo_ipi_id , "
                    + "     brinde = @brinde , "
                    + "    desconto_por_quantidade = @desconto_por_quantidade , "
                    + "    quantidade_desconto = @quantidade_desconto , "
                    + "    cest = @cest   , "
                    + "    codigo_anp = @codigo_anp   , "
                    + "    estoque_grade = @estoque_grade   , "
                    +
                    "    margem_padrao = @margem_padrao   , "
                    + "    metro_cubico = @metro_cubico  , "
                    + "    largura = @largura   , "
                    + "    altura = @altura , "
                    + "    tipo_desconto_por_quantidade = @tipo_desconto_por_quantidade   , "
                    + "    quantidade_limite_desconto_por_quantidade = @quantidade_limite_desconto_por_quantidade   , "
                    + "    cfop_entrada = @cfop_entrada   , "
                    + "    cst_entrada = @cst_entrada   , "
                    + "    comprimento = @comprimento   , "
                    + "    familia_preco_id = @familia_preco_id   , "
                    + "    data_validade = @data_validade , "
                    + "    cbenef = @cbenef, "
                    + "    cod_ajuste_cbenef = @cod_ajuste_cbenef, "
                    +
                    "    aliquota_icms_desoneracao = @aliquota_icms_desoneracao, "
                    +
                    "    motivo_desoneracao = @motivo_desoneracao, "
                    +
                    "    baixar_materia_prima_venda = @baixar_materia_prima_venda, "
                    + "    produto_kit_insumos = @produto_kit_insumos, "
                    + "    gtin_valido = @gtin_valido, "
                    +
                    "    replicar_preco_custo_para_kit = @replicar_preco_custo_para_kit, "
                    + " tamanho = @tamanho, "
                    + " ler_peso = @ler_peso"
                    + "    WHERE produto_id = @produto_id ";
                    }

                    // Parameters are matched by name, so the order of these Add calls need not
                    // follow either SET list. Every @name the chosen text uses must be added
                    // exactly once; a missing or repeated name makes execution fail. Names the
                    // else-branch text does not reference, such as @carga_produto, are still sent
                    // and simply go unread.
                    select.Parameters.Add("@replicar_preco_custo_para_kit",
                        SqlDbType.NVarChar).Value =
                        model.replicar_preco_custo_para_kit;
                    select.Parameters.Add("@tamanho", SqlDbType.NVarChar).Value
                        = model.tamanho;
                    // gtin_valido is stored exactly as the model gives it; nothing here re-checks
                    // it against ean_principal.
                    select.Parameters.Add("@gtin_valido", SqlDbType.NVarChar).
                        Value = model.gtin_valido;
                    // baixar_materia_prima_venda, produto_kit_insumos and
                    // replicar_preco_custo_para_kit appear in both SET variants, so they are
                    // written in every mode.
                    select.Parameters.Add("@baixar_materia_prima_venda",
                        SqlDbType.NVarChar).Value =
                        model.baixar_materia_prima_venda;
                    select.Parameters.Add("@produto_kit_insumos",
                        SqlDbType.NVarChar).Value = model.produto_kit_insumos;
                    // motivo_desoneracao and aliquota_icms_desoneracao are bound independently,
                    // and no rule here ties a reason to a nonzero rate or the reverse.
                    select.Parameters.Add("@motivo_desoneracao",
                        SqlDbType.NVarChar).Value = model.motivo_desoneracao;
                    // Rates and quantities go as SqlDbType.Decimal. The model values are passed
                    // through unconverted, so SqlClient converts them when the command executes,
                    // and a value it cannot convert fails at ExecuteNonQuery rather than here.
                    select.Parameters.Add("@aliquota_icms_desoneracao",
                        SqlDbType.Decimal).Value =
                        model.aliquota_icms_desoneracao;
                    select.Parameters.Add("@cod_ajuste_cbenef",
                        SqlDbType.NVarChar).Value = model.cod_ajuste_cbenef;
                    select.Parameters.Add("@departamento_id ", SqlDbType.Int).
                        Value = model.departamento_id;
                    select.Parameters.Add("@cbenef", SqlDbType.NVarChar).Value =
                        model.cbenef;
                    // cfop_entrada and cst_entrada are sent as text, so any leading zeros the
                    // model's strings hold are kept as written.
                    select.Parameters.Add("@cfop_entrada", SqlDbType.NVarChar).
                        Value = model.cfop_entrada;
                    select.Parameters.Add("@cst_entrada", SqlDbType.NVarChar).
                        Value = model.cst_entrada;
                    select.Parameters.Add("@tipo_desconto_por_quantidade",
                        SqlDbType.NVarChar).Value =
                        model.tipo_desconto_por_quantidade;
                    select.Parameters.Add("@quantidade_limite_desconto_por_quantidade",
                        SqlDbType.Decimal).Value =
                        model.quantidade_limite_desconto_por_quantidade;
                    select.Parameters.Add("@familia_preco_id", SqlDbType.Int).
                        Value = model.familia_preco_id;
                    // metro_cubico is written as given. It is not recomputed here from altura,
                    // largura and comprimento, so keeping the four consistent is left to the
                    // caller.
                    select.Parameters.Add("@metro_cubico", SqlDbType.Decimal).
                        Value = model.metro_cubico;
                    select.Parameters.Add("@altura", SqlDbType.Decimal).Value =
                        model.altura;
                    select.Parameters.Add("@largura", SqlDbType.Decimal).Value =
                        model.largura;
                    select.Parameters.Add("@comprimento", SqlDbType.Decimal).
                        Value = model.comprimento;
                    // estoque_grade and codigo_anp are plain text columns written in both modes.
                    select.Parameters.Add("@estoque_grade", SqlDbType.NVarChar).
                        Value = model.estoque_grade;
                    select.Parameters.Add("@codigo_anp", SqlDbType.NVarChar).
                        Value = model.codigo_anp;

                    // Section, group and subgroup ids are written separately. Nothing here checks
                    // that the subgroup belongs to the group or the group to the section.
                    select.Parameters.Add("@secao_id", SqlDbType.Int).Value =
                        model.secao_id;
                    // @carga_produto is always the literal "S", never a model value. In mode "1"
                    // every save therefore sets carga_produto to 'S'; in other modes the SET list
                    // has no carga_produto and this value goes unused.
                    select.Parameters.Add("@carga_produto", SqlDbType.NVarChar).
                        Value = "S";
                    select.Parameters.Add("@brinde", SqlDbType.NVarChar).Value =
                        model.brinde;
                    // enquadramento_ipi and tipo_ipi_id are both bound as Int and written side by
                    // side without any cross-check.
                    select.Parameters.Add("@enquadramento_ipi", SqlDbType.Int).
                        Value = model.enquadramento_ipi;
                    select.Parameters.Add("@tipo_ipi_id", SqlDbType.Int).Value =
                        model.tipo_ipi_id;
                    // The quantity-discount settings are four independent columns: tipo,
                    // quantidade_desconto, desconto_por_quantidade and the limit. None of them is
                    // cleared when the discount is zero, so earlier values stay stored unless the
                    // model resets them.
                    select.Parameters.Add("@quantidade_desconto",
                        SqlDbType.Decimal).Value = model.quantidade_desconto;
                    select.Parameters.Add("@desconto_por_quantidade",
                        SqlDbType.Decimal).Value =
                        model.desconto_por_quantidade;
                    select.Parameters.Add("@desconto_maximo_venda",
                        SqlDbType.Decimal).Value = model.desconto_maximo_venda;
                    select.Parameters.Add("@aliquota_FCP", SqlDbType.Decimal).
                        Value = model.aliquota_FCP;
                    // ncm_excecao is stored apart from ncm; the pair is not validated together
                    // here.
                    select.Parameters.Add("@ncm_excecao", SqlDbType.NVarChar).
                        Value = model.ncm_excecao;
                    select.Parameters.Add("@unidade_medida_ult_compra_id",
                        SqlDbType.Int).Value =
                        model.unidade_medida_ult_compra_id;
                    // margem_padrao is in both SET variants, though at a different position in
                    // each; that does not matter because binding is by name.
                    select.Parameters.Add("@margem_padrao", SqlDbType.Decimal).
                        Value = model.margem_padrao;
                    select.Parameters.Add("@cest", SqlDbType.NVarChar).Value =
                        model.cest;
                    // ler_peso closes both SET lists, which is why neither variant has a trailing
                    // comma before the WHERE clause.
                    select.Parameters.Add("@ler_peso", SqlDbType.NVarChar).Value
                        = model.ler_peso;
                    select.Parameters.Add("@grupo_id", SqlDbType.Int).Value =
                        model.grupo_id;
                    select.Parameters.Add("@subgrupo_id", SqlDbType.Int).Value =
                        model.subgrupo_id;
                    // categoria_id and grupo_tributacao_id are written as given without any
                    // lookup, so a bad id is accepted here and only a database constraint could
                    // reject it.
                    select.Parameters.Add("@categoria_id", SqlDbType.Int).Value
                        = model.categoria_id;
                    select.Parameters.Add("@grupo_tributacao_id", SqlDbType.Int).
                        Value = model.grupo_tributacao_id;
                    select.Parameters.Add("@ncm", SqlDbType.NVarChar).Value =
                        model.ncm;
                    // nome_produto is NVarChar with no declared size, so SqlClient sizes the
                    // parameter from the string. The column's own length limit still applies when
                    // the statement runs.
                    select.Parameters.Add("@nome_produto", SqlDbType.NVarChar).
                        Value = model.nome_produto;
                    select.Parameters.Add("@ean_principal", SqlDbType.NVarChar).
                        Value = model.ean_principal;
                    // The two SPED code fields are text and are copied verbatim from the model.
                    select.Parameters.Add("@cod_genero_sped",
                        SqlDbType.NVarChar).Value = model.cod_genero_sped;
                    select.Parameters.Add("@cod_tipo_produto_sped",
                        SqlDbType.NVarChar).Value = model.cod_tipo_produto_sped;
                    select.Parameters.Add("@trunca_arredonda", SqlDbType.NVarChar).
                        Value = model.trunca_arredonda;
                    select.Parameters.Add("@IPPT", SqlDbType.NVarChar).Value =
                        model.IPPT;
                    select.Parameters.Add("@referencia", SqlDbType.NVarChar).
                        Value = model.referencia;
                    // unidade_medida_id, fornecedor_id and fabricante_id are bound as Int straight
                    // from the model.
                    select.Parameters.Add("@unidade_medida_id", SqlDbType.Int).
                        Value = model.unidade_medida_id;
                    select.Parameters.Add("@fornecedor_id", SqlDbType.Int).Value
                        = model.fornecedor_id;
                    select.Parameters.Add("@fabricante_id", SqlDbType.Int).Value
                        = model.fabricante_id;

                    select.Parameters.Add("@produto_localizacao_id",
                        SqlDbType.Int).Value = model.produto_localizacao_id;
                    // validade_balanca is an Int and peso a Decimal; both are written whether or
                    // not produto_balanca marks the item as a scale product.
                    select.Parameters.Add("@validade_balanca", SqlDbType.Int).
                        Value = model.validade_balanca;
                    select.Parameters.Add("@peso", SqlDbType.Decimal).Value =
                        model.peso;
                    select.Parameters.Add("@observacao", SqlDbType.NVarChar).Value
                        = model.observacao;
                    // estoque_minimo and estoque_ideal are stored independently; no check here
                    // that the minimum does not exceed the ideal.
                    select.Parameters.Add("@estoque_minimo", SqlDbType.Decimal).
                        Value = model.estoque_minimo;
                    select.Parameters.Add("@estoque_ideal", SqlDbType.Decimal).
                        Value = model.estoque_ideal;
                    // The yes/no style flags from here on are sent as NVarChar text, so whatever
                    // text the model carries is what the columns receive.
                    select.Parameters.Add("@inativo", SqlDbType.NVarChar).Value =
                        model.inativo;
                    select.Parameters.Add("@produto_notavel", SqlDbType.NVarChar).
                        Value = model.produto_notavel;
                    select.Parameters.Add("@produto_uso", SqlDbType.NVarChar).
                        Value = model.produto_uso;
                    select.Parameters.Add("@produto_balanca", SqlDbType.NVarChar).
                        Value = model.produto_balanca;
                    select.Parameters.Add("@produto_acabado", SqlDbType.NVarChar).
                        Value = model.produto_acabado;
                    select.Parameters.Add("@produto_kit", SqlDbType.NVarChar).
                        Value = model.produto_kit;
                    select.Parameters.Add("@produto_anvisa", SqlDbType.NVarChar).
                        Value = model.produto_anvisa;
                    // The two PDV permission flags are written in every mode from the model's
                    // current values.
                    select.Parameters.Add("@permitir_alteracao_pv_pdv",
                        SqlDbType.NVarChar).Value =
                        model.permitir_alteracao_pv_pdv;
                    select.Parameters.Add("@permitir_alteracao_descricao_pdv",
                        SqlDbType.NVarChar).Value =
                        model.permitir_alteracao_descricao_pdv;
                    select.Parameters.Add("@nao_listar_tabela_preco",
                        SqlDbType.NVarChar).Value =
                        model.nao_listar_tabela_preco;
                    // custo_medio lives on the produto row, while the detailed cost chain goes to
                    // produto_custo in the next step; the two are not reconciled here.
                    select.Parameters.Add("@custo_medio", SqlDbType.Decimal).
                        Value = model.custo_medio;
                    select.Parameters.Add("@pauta_fiscal", SqlDbType.Decimal).
                        Value = model.pauta_fiscal;
                    // data_validade is nullable. With a value it is sent as DateTime; otherwise
                    // DBNull.Value is bound explicitly. SqlClient treats a parameter whose Value
                    // is null as not supplied, and the UPDATE would then fail. The same pattern is
                    // used for the other optional values below.
                    if (model.data_validade.HasValue == true)
                    {
                        select.Parameters.Add("@data_validade", SqlDbType.DateTime).
                            Value = model.data_validade;
                    }
                    else
                    {
                        select.Parameters.Add("@data_validade", SqlDbType.DateTime).
                            Value = DBNull.Value;
                    }

                    // caminhoFoto is always bound to DBNull.Value, so each save sets the stored
                    // path to NULL in both modes, whatever the model holds. Only the image bytes
                    // in foto carry data.
                    select.Parameters.Add("@caminhoFoto", SqlDbType.NVarChar).
                        Value = DBNull.Value;
                    // foto goes as SqlDbType.Image. A null model.foto writes NULL, so saving a
                    // product whose model has no image removes any image already stored.
                    if (model.foto != null)
                    {
                        select.Parameters.Add("@foto", SqlDbType.Image).Value =
                            model.foto;
                    }
                    else
                    {
                        select.Parameters.Add("@foto", SqlDbType.Image).Value =
                            DBNull.Value;
                    }

                    // This branch mirrors the SQL choice above: only mode "1" references
                    // @data_ultima_alteracao. For example, in mode "1" with data_ultima_alteracao
                    // null the column becomes NULL. In any other mode DBNull is bound here, but
                    // the column is not in the SET list, so its stored value stays.
                    if (ConexaoSql.SetarConexao == "1")
                    {
                        if (model.data_ultima_alteracao.HasValue == true)
                        {
                            select.Parameters.Add("@data_ultima_alteracao",
                                SqlDbType.DateTime).Value =
                                model.data_ultima_alteracao;
                        }
                        else
                        {
                            select.Parameters.Add("@data_ultima_alteracao",
                                SqlDbType.DateTime).Value = DBNull.Value;
                        }

                    }
                    else
                    {
                        // Nothing in the else-branch SQL reads this parameter.
                        select.Parameters.Add("@data_ultima_alteracao",
                            SqlDbType.DateTime).Value = System.DBNull.Value;
                    }
                    select.Parameters.Add("@usuario_alteracao_id", SqlDbType.Int).
                        Value = model.usuario_alteracao_id;
                    // produto_id is the only key in the WHERE clause. The row count returned by
                    // ExecuteNonQuery is discarded below. An id with no matching row therefore
                    // updates nothing, raises no error, and the following statements still run.
                    select.Parameters.Add("@produto_id", SqlDbType.Int).Value =
                        model.produto_id;


                    // Passando se alguma transation vai estar instanciando esse executesql
                    if (Tran != null)
                        select.Transaction = Tran;
                    // Fazendo a execução do SQl no banco de dados principal da empresa
                    select.ExecuteNonQuery();
                }
                #endregion

                // The second step copies pricing and tax-cost values from model.ProdutoCusto into
                // produto_custo. model.ProdutoCusto is dereferenced without a null check, so it
                // must be set even when only product data changed.
                using (SqlCommand selectProdutoCusto = _connection.CreateCommand())
                {
                    // Setando como ele vai fazer a interação com o Banco SQL se pelo nome do StoreProcedure ou pelo código SQL
                    selectProdutoCusto.CommandType = CommandType.Text;
                    // The SET list is built without a WHERE clause; the clause is appended next
                    // according to the store-scope flag. Every listed column is overwritten with
                    // the model's value, so a field the caller did not load is written as whatever
                    // default the model holds.
                    string SQLProdutoCusto = " UPDATE produto_custo" +
                        "    SET data_compra = @data_compra, " +
                        " qte_emb = @qte_emb , " +
                        " quantidade = @quantidade , " +
                        " nf_entrada_id = @nf_entrada_id , " +
                        " custo_fornecedor1 = @custo_fornecedor1 , " +
                        " desconto= @desconto , " +
                        " custo_fornecedor2 = @custo_fornecedor2 , " +
                        " icms_credito = @icms_credito , " +
                        " pis_credito = @pis_credito , " +
                        " cofins_credito= @cofins_credito , " +
                        " valor_frete = @valor_frete , " +
                        " valor_ipi = @valor_ipi , " +
                        " valor_despesas = @valor_despesas , " +
                        " valor_seguro = @valor_seguro , " +
                        " valor_antecipacaoparcial= @valor_antecipacaoparcial , " +
                        " valor_st = @valor_st , " +
                        " valor_bonificacao = @valor_bonificacao , " +
                        " custo_liquido = @custo_liquido , " +
                        " despesa_operacional= @despesa_operacional , " +
                        " simples_nacional = @simples_nacional , " +
                        " icms_debito = @icms_debito , " +
                        " ipi_debito = @ipi_debito," +
                        " iss_debito = @iss_debito , " +
                        " pis_debito = @pis_debito , " +
                        " cofins_debito = @cofins_debito , " +
                        " ir_debito = @ir_debito , " +
                        " cs_debito = @cs_debito , " +
                        " comissao_debito = @comissao_debito , " +
                        " custo_final = @custo_final , " +
                        " margem_lucro1 = @margem_lucro1 , " +
                        " margem_lucro2= @margem_lucro2 , " +
                        " markup= @markup , " +
                        " preco_venda= @preco_venda, " +
                        " preco_venda2= @preco_venda2, " +
                        " preco_venda3= @preco_venda3, " +
                        " preco_venda4= @preco_venda4, " +
                        " preco_venda5= @preco_venda5, " +
                        " preco_minimo = @preco_minimo , " +
                        " preco_atacado = @preco_atacado, " +
                        " valor_fcp_st = @valor_fcp_st, " +
                        " mva= @mva , " +
                        " reducao_base_calculo = @reducao_base_calculo, " +
                        "  preco_especial = @preco_especial , " +
                        " Icms_Credito_Mva = @Icms_Credito_Mva   " +
                        ", Icms_Debito_Mva   = @Icms_Debito_Mva " +
                        ",   Base_Calculo_St_Mva    = @Base_Calculo_St_Mva , " +
                        "     despesa_financeira = @despesa_financeira , " +
                        " cod_natureza_receita = @cod_natureza_receita , " +
                        " tipo_piscofins_id = @tipo_piscofins_id , " +
                        " aliquota_ecf_id = @aliquota_ecf_id , " +
                        " cst_pis_cofins_entrada = @cst_pis_cofins_entrada , " +
                        " cst_pis_cofins_saida = @cst_pis_cofins_saida , " +
                        " Valor_St_Mva  = @Valor_St_Mva  ";

                    // alterar_preco_todas_lojas decides how many produto_custo rows receive these
                    // values. Example: product 10 has cost rows for empresa_id 1, 2 and 3. With
                    // the flag true, all three rows get identical costs, margins and prices. With
                    // it false and ProdutoCusto.empresa_id set to 2, only that company's row
                    // changes.
                    if (model.ProdutoCusto.alterar_preco_todas_lojas == true)
                    {
                        SQLProdutoCusto += " WHERE produto_id = @produto_id ";
                    }
                    else
                    {
                        // The company filter uses ProdutoCusto.empresa_id from the model, so the
                        // model must carry the company whose row is meant.
                        SQLProdutoCusto += " WHERE produto_id = @produto_id and empresa_id=@empresa_id";
                    }
                    selectProdutoCusto.CommandText = SQLProdutoCusto;
                    // Like the produto timestamp, data_compra depends on the mode, but here the
                    // column is in the SET list for every mode. Outside mode "1" it is bound to
                    // DBNull.Value, so each save sets it to NULL even when the model has a
                    // purchase date.
                    if (ConexaoSql.SetarConexao == "1")
                    {
                        if (model.ProdutoCusto.data_compra.HasValue == true)
                        {
                            selectProdutoCusto.Parameters.Add("@data_compra",
                                SqlDbType.DateTime).Value =
                                model.ProdutoCusto.data_compra;
                        }
                        else
                        {
                            selectProdutoCusto.Parameters.Add("@data_compra",
                                SqlDbType.DateTime).Value = DBNull.Value;
                        }
                    }
                    else
                    {
                        selectProdutoCusto.Parameters.Add("@data_compra",
                            SqlDbType.DateTime).Value = DBNull.Value;
                    }
                    // Unlike data_compra, the cost values from here on are bound as they stand,
                    // with no DBNull mapping.
                    selectProdutoCusto.Parameters.Add("@valor_fcp_st",
                        SqlDbType.Decimal).Value = model.ProdutoCusto.valor_fcp_st;
                    // The entry and exit PIS/COFINS CST codes are text and are stored together
                    // with tipo_piscofins_id and cod_natureza_receita, with no cross-check between
                    // them here.
                    selectProdutoCusto.Parameters.Add("@cst_pis_cofins_entrada",
                        SqlDbType.NVarChar).Value =
                        model.ProdutoCusto.cst_pis_cofins_entrada;
                    selectProdutoCusto.Parameters.Add("@cst_pis_cofins_saida",
                        SqlDbType.NVarChar).Value =
                        model.ProdutoCusto.cst_pis_cofins_saida;
                    selectProdutoCusto.Parameters.Add("@tipo_piscofins_id",
                        SqlDbType.Decimal).Value =
                        model.ProdutoCusto.tipo_piscofins_id;
                    selectProdutoCusto.Parameters.Add("@aliquota_ecf_id",
                        SqlDbType.Decimal).Value =
                        model.ProdutoCusto.aliquota_ecf_id;
                    selectProdutoCusto.Parameters.Add("@cod_natureza_receita",
                        SqlDbType.NVarChar).Value =
                        model.ProdutoCusto.cod_natureza_receita;
                    selectProdutoCusto.Parameters.Add("@despesa_financeira",
                        SqlDbType.Decimal).Value =
                        model.ProdutoCusto.despesa_financeira;
                    // qte_emb and quantidade are Decimal in this table, so fractional package
                    // sizes and quantities pass through unchanged.
                    selectProdutoCusto.Parameters.Add("@qte_emb",
                        SqlDbType.Decimal).Value = model.ProdutoCusto.qte_emb;
                    selectProdutoCusto.Parameters.Add("@quantidade",
                        SqlDbType.Decimal).Value = model.ProdutoCusto.quantidade;
                    // nf_entrada_id is copied from the model as is; this method does not look up
                    // or validate the entry invoice.
                    selectProdutoCusto.Parameters.Add("@nf_entrada_id",
                        SqlDbType.Int).Value =
                        model.ProdutoCusto.nf_entrada_id;
                    // The cost chain is stored exactly as the model computed it: supplier cost,
                    // discount, tax credits, freight, IPI, expenses, insurance, partial advance,
                    // ST, bonus, and the resulting liquid and final cost. Nothing here
                    // recalculates custo_liquido or custo_final from the parts, so the caller must
                    // keep them consistent before saving.
                    selectProdutoCusto.Parameters.Add("@custo_fornecedor1",
                        SqlDbType.Decimal).Value =
                        model.ProdutoCusto.custo_fornecedor1;
                    selectProdutoCusto.Parameters.Add("@desconto",
                        SqlDbType.Decimal).Value = model.ProdutoCusto.desconto;
                    selectProdutoCusto.Parameters.Add("@custo_fornecedor2",
                        SqlDbType.Decimal).Value =
                        model.ProdutoCusto.custo_fornecedor2;
                    selectProdutoCusto.Parameters.Add("@icms_credito",
                        SqlDbType.Decimal).Value =
                        model.ProdutoCusto.icms_credito;
                    selectProdutoCusto.Parameters.Add("@pis_credito",
                        SqlDbType.Decimal).Value =
                        model.ProdutoCusto.pis_credito;
                    selectProdutoCusto.Parameters.Add("@cofins_credito",
                        SqlDbType.Decimal).Value =
                        model.ProdutoCusto.cofins_credito;
                    selectProdutoCusto.Parameters.Add("@valor_frete",
                        SqlDbType.Decimal).Value =
                        model.ProdutoCusto.valor_frete;
                    selectProdutoCusto.Parameters.Add("@valor_ipi",
                        SqlDbType.Decimal).Value = model.ProdutoCusto.valor_ipi;
                    selectProdutoCusto.Parameters.Add("@valor_despesas",
                        SqlDbType.Decimal).Value =
                        model.ProdutoCusto.valor_despesas;
                    selectProdutoCusto.Parameters.Add("@valor_seguro",
                        SqlDbType.Decimal).Value =
                        model.ProdutoCusto.valor_seguro;
                    selectProdutoCusto.Parameters.Add("@valor_antecipacaoparcial",
                        SqlDbType.Decimal).Value =
                        model.ProdutoCusto.valor_antecipacaoparcial;
                    selectProdutoCusto.Parameters.Add("@valor_st",
                        SqlDbType.Decimal).Value = model.ProdutoCusto.valor_st;
                    selectProdutoCusto.Parameters.Add("@valor_bonificacao",
                        SqlDbType.Decimal).Value =
                        model.ProdutoCusto.valor_bonificacao;
                    selectProdutoCusto.Parameters.Add("@custo_liquido",
                        SqlDbType.Decimal).Value =
                        model.ProdutoCusto.custo_liquido;
                    selectProdutoCusto.Parameters.Add("@despesa_operacional",
                        SqlDbType.Decimal).Value =
                        model.ProdutoCusto.despesa_operacional;
                    selectProdutoCusto.Parameters.Add("@simples_nacional",
                        SqlDbType.Decimal).Value =
                        model.ProdutoCusto.simples_nacional;
                    // The debit values (ICMS, IPI, ISS, PIS, COFINS, IR, CS and commission) are
                    // stored beside the credits above. Their combination is not checked against
                    // custo_final here.
                    selectProdutoCusto.Parameters.Add("@icms_debito",
                        SqlDbType.Decimal).Value =
                        model.ProdutoCusto.icms_debito;
                    selectProdutoCusto.Parameters.Add("@ipi_debito",
                        SqlDbType.Decimal).Value = model.ProdutoCusto.ipi_debito;
                    selectProdutoCusto.Parameters.Add("@iss_debito",
                        SqlDbType.Decimal).Value = model.ProdutoCusto.iss_debito;
                    selectProdutoCusto.Parameters.Add("@pis_debito",
                        SqlDbType.Decimal).Value = model.ProdutoCusto.pis_debito;
                    selectProdutoCusto.Parameters.Add("@cofins_debito",
                        SqlDbType.Decimal).Value =
                        model.ProdutoCusto.cofins_debito;
                    selectProdutoCusto.Parameters.Add("@ir_debito",
                        SqlDbType.Decimal).Value = model.ProdutoCusto.ir_debito;
                    selectProdutoCusto.Parameters.Add("@cs_debito",
                        SqlDbType.Decimal).Value = model.ProdutoCusto.cs_debito;
                    selectProdutoCusto.Parameters.Add("@comissao_debito",
                        SqlDbType.Decimal).Value =
                        model.ProdutoCusto.comissao_debito;
                    selectProdutoCusto.Parameters.Add("@custo_final",
                        SqlDbType.Decimal).Value =
                        model.ProdutoCusto.custo_final;
                    // Margins, markup and the five sale prices are likewise written as given.
                    // preco_venda is not derived from custo_final and margem_lucro1 in this
                    // method.
                    selectProdutoCusto.Parameters.Add("@margem_lucro1",
                        SqlDbType.Decimal).Value =
                        model.ProdutoCusto.margem_lucro1;
                    selectProdutoCusto.Parameters.Add("@margem_lucro2",
                        SqlDbType.Decimal).Value =
                        model.ProdutoCusto.margem_lucro2;
                    selectProdutoCusto.Parameters.Add("@markup",
                        SqlDbType.Decimal).Value = model.ProdutoCusto.markup;
                    selectProdutoCusto.Parameters.Add("@preco_venda",
                        SqlDbType.Decimal).Value =
                        model.ProdutoCusto.preco_venda;
                    selectProdutoCusto.Parameters.Add("@preco_venda2",
                        SqlDbType.Decimal).Value =
                        model.ProdutoCusto.preco_venda2;
                    selectProdutoCusto.Parameters.Add("@preco_venda3",
                        SqlDbType.Decimal).Value =
                        model.ProdutoCusto.preco_venda3;
                    selectProdutoCusto.Parameters.Add("@preco_venda4",
                        SqlDbType.Decimal).Value =
                        model.ProdutoCusto.preco_venda4;
                    selectProdutoCusto.Parameters.Add("@preco_venda5",
                        SqlDbType.Decimal).Value =
                        model.ProdutoCusto.preco_venda5;
                    // preco_minimo, preco_atacado and preco_especial are independent columns;
                    // nothing here compares them with preco_venda.
                    selectProdutoCusto.Parameters.Add("@preco_minimo",
                        SqlDbType.Decimal).Value =
                        model.ProdutoCusto.preco_minimo;
                    selectProdutoCusto.Parameters.Add("@preco_atacado",
                        SqlDbType.Decimal).Value =
                        model.ProdutoCusto.preco_atacado;
                    // mva and reducao_base_calculo are stored along with the four MVA-based ICMS
                    // and ST values that follow, without recomputing any of them.
                    selectProdutoCusto.Parameters.Add("@mva", SqlDbType.Decimal).
                        Value = model.ProdutoCusto.mva;
                    selectProdutoCusto.Parameters.Add("@reducao_base_calculo",
                        SqlDbType.Decimal).Value =
                        model.ProdutoCusto.reducao_base_calculo;
                    selectProdutoCusto.Parameters.Add("@preco_especial",
                        SqlDbType.Decimal).Value =
                        model.ProdutoCusto.preco_especial;
                    selectProdutoCusto.Parameters.Add("@Icms_Credito_Mva",
                        SqlDbType.Decimal).Value =
                        model.ProdutoCusto.Icms_Credito_Mva;
                    selectProdutoCusto.Parameters.Add("@Icms_Debito_Mva",
                        SqlDbType.Decimal).Value =
                        model.ProdutoCusto.Icms_Debito_Mva;
                    selectProdutoCusto.Parameters.Add("@Base_Calculo_St_Mva",
                        SqlDbType.Decimal).Value =
                        model.ProdutoCusto.Base_Calculo_St_Mva;
                    selectProdutoCusto.Parameters.Add("@Valor_St_Mva",
                        SqlDbType.Decimal).Value =
                        model.ProdutoCusto.Valor_St_Mva;
                    // @produto_id is taken from the product model, not from ProdutoCusto, so both
                    // steps always target the same product.
                    selectProdutoCusto.Parameters.Add("@produto_id",
                        SqlDbType.Int).Value = model.produto_id;

                    // @empresa_id is added in both scopes. When the WHERE clause omits it,
                    // SqlClient still declares it and nothing reads it.
                    selectProdutoCusto.Parameters.Add("@empresa_id", SqlDbType.Int).
                        Value = model.ProdutoCusto.empresa_id;


                    // Passando se alguma transation vai estar instanciando esse executesql
                    if (Tran != null)
                        selectProdutoCusto.Transaction = Tran;
                    // Fazendo a execução do SQl no banco de dados principal da empresa
                    selectProdutoCusto.ExecuteNonQuery();
                }

                #region SQL

                // Criando o objeto command e passando a conexão com o banco de dados, assim podemos interagir com o banco SQL
                using (SqlCommand selectProdutoMedicamento = _connection.CreateCommand())
                {
                    // Setando como ele vai fazer a interação com o Banco SQL se pelo nome do StoreProcedure ou pelo código SQL
                    selectProdutoMedicamento.CommandType = CommandType.Text;

                    // Setando o conteúdo a ser executado no Banco SQL
                    selectProdutoMedicamento.CommandText = " UPDATE produto_medicamento" +
                        "   SET registro_ms = @registro_ms, " +
                        " classe_terapeutica = @classe_terapeutica , " +
                        " laboratorio_id= @laboratorio_id, " +
                        " unidade_medida_id = @unidade_medida_id , " +
                        " principio_ativo = @principio_ativo , " +
                        " substancia_id = @substancia_id , " +
                        " qte_emb = @qte_emb , " +
                        " valor_comprimido = @valor_comprimido , " +
                        " uso_medicamento =@uso_medicamento , farmacia_popular = @farmacia_popular " +
                        "  WHERE produto_id = @produto_id ";

                    // The third step copies medication fields from model.ProdutoMedicamento, which
                    // is dereferenced unconditionally. It must therefore be non-null even for
                    // products that are not medicines. If the product has no produto_medicamento
                    // row, the UPDATE matches nothing and no row is created here.
                    selectProdutoMedicamento.Parameters.Add("@registro_ms",
                        SqlDbType.NVarChar).Value =
                        model.ProdutoMedicamento.registro_ms;
                    selectProdutoMedicamento.Parameters.Add("@classe_terapeutica",
                        SqlDbType.NVarChar).Value =
                        model.ProdutoMedicamento.classe_terapeutica;
                    selectProdutoMedicamento.Parameters.Add("@laboratorio_id",
                        SqlDbType.Int).Value =
                        model.ProdutoMedicamento.laboratorio_id;
                    // This @unidade_medida_id belongs to this command only. It carries
                    // ProdutoMedicamento.unidade_medida_id, which is separate from the product's
                    // own unit bound in the first command.
                    selectProdutoMedicamento.Parameters.Add("@unidade_medida_id",
                        SqlDbType.Int).Value =
                        model.ProdutoMedicamento.unidade_medida_id;
                    selectProdutoMedicamento.Parameters.Add("@principio_ativo",
                        SqlDbType.NVarChar).Value =
                        model.ProdutoMedicamento.principio_ativo;
                    // substancia_id is bound as Decimal and laboratorio_id as Int; both are
                    // written as given without any lookup.
                    selectProdutoMedicamento.Parameters.Add("@substancia_id",
                        SqlDbType.Decimal).Value =
                        model.ProdutoMedicamento.substancia_id;
                    // qte_emb is an Int here, while the produto_custo command above binds its own
                    // qte_emb as Decimal; each command has its own parameter collection.
                    selectProdutoMedicamento.Parameters.Add("@qte_emb",
                        SqlDbType.Int).Value = model.ProdutoMedicamento.qte_emb;
                    selectProdutoMedicamento.Parameters.Add("@valor_comprimido",
                        SqlDbType.Decimal).Value =
                        model.ProdutoMedicamento.valor_comprimido;
                    selectProdutoMedicamento.Parameters.Add("@uso_medicamento",
                        SqlDbType.Int).Value =
                        model.ProdutoMedicamento.uso_medicamento;
                    // farmacia_popular is text and is written on every save, in every mode.
                    selectProdutoMedicamento.Parameters.Add("@farmacia_popular",
                        SqlDbType.NVarChar).Value =
                        model.ProdutoMedicamento.farmacia_popular;
                    // Uses the same produto_id key as the first two statements.
                    selectProdutoMedicamento.Parameters.Add("@produto_id",
                        SqlDbType.Int).Value = model.produto_id;
                    // With a transaction, this is the last statement to run inside it. The method
                    // never commits, so the caller decides whether all three updates persist.
                    if (Tran != null)
                        selectProdutoMedicamento.Transaction = Tran;
                    // Fazendo a execução do SQl no banco de dados principal da empresa
                    selectProdutoMedicamento.ExecuteNonQuery();
                }
                #endregion

            }
            catch (Exception ex)
            {
                // The method name and the exception message are reported before the exception
                // leaves the method. With Tran set, any statement that already ran is undone only
                // if the caller rolls back.
                MsgErroException.GeraMsgException(
                    "Metodo : ProdutoDAO.AtualizarRegistro\n Erro :" +
                    ex.Message);
                // The caught exception object itself is thrown again, so callers handling it get
                // the original type and message.
                throw ex;
            }

        }

    }
}
