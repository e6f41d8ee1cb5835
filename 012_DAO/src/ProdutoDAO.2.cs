/*
 * Inserts a new product into the produto table and then writes its dependent rows: one
 * produto_custo row for each company returned by CarregaListaEmpresa, and one produto_medicamento
 * row. How the product key is produced depends on two static settings in DB.ConexaoSql. With
 * SetarConexao "1", the database either generates the key and it is read back through
 * SCOPE_IDENTITY, or, when DesativarAutoIncrementoPM is set, the key comes from the model under
 * IDENTITY_INSERT. With any other setting the model's produto_id is always sent. The key is
 * written back into the model and its ProdutoCusto and ProdutoMedicamento children before their
 * inserts, so the three statements must run in this order on the shared _connection and the
 * optional transaction.
 */
using System;
using System.Data.SqlClient;
using POJOS;
using System.Data;
using System.Windows.Forms;



namespace DAO
{
/// classe : ProdutoDAO
    /// <summary>
    /// Classe controller de acesso ao banco de dados para os registros de produtos
    /// </summary>

  public  partial class ProdutoDAO
 {
 #region IProduto Members
        /// <summary>
        /// Metodo InsereRegistro
        /// </summary>
        /// <param name="model">Objeto Produto</param>
        /// <returns>Objeto Produto</returns>
        public Produto InserirRegistro(Produto model, SqlTransaction Tran = null)
        {
            // First statement of the batch. It lets the INSERT supply an explicit produto_id,
            // which SQL Server only accepts for an identity column while IDENTITY_INSERT is ON for
            // that table. It stays in the batch only when SetarConexao is "1" and
            // DesativarAutoIncrementoPM is set. Callers must pass a model whose ProdutoCusto and
            // ProdutoMedicamento can be dereferenced, an open _connection, and, if a transaction
            // is given, one that belongs to that same connection.
            string ComandosSql = "SET IDENTITY_INSERT[dbo].[produto] ON ";
            // Last statement, appended after the INSERT, so IDENTITY_INSERT is switched back off
            // within the same batch. SQL Server allows only one table per session to have it ON at
            // a time, and the connection is shared by the later commands. In the generated-key
            // path this variable is reused to carry the SCOPE_IDENTITY assignment instead.
            string ComandosSql2 = "SET IDENTITY_INSERT[dbo].[produto] OFF ";

            // Both fragments start empty, so by default the column list and the VALUES list leave
            // produto_id out and the database chooses the key. They are filled only in the
            // explicit-key case. Each ends in its own comma so it can sit directly in front of
            // categoria_id and @categoria_id.
            string produto_id = "";
            string id = "";

            try
            {

                // The product insert has its own command. The cost and medication inserts below
                // create separate commands on the same _connection, so all of them run in one
                // session and, when Tran is given, in one transaction.
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // Always replaced by one of the two branches below before it is assigned to
                    // CommandText.
                    string query = "";

                    // The setting is compared as a string, so only exactly "1" selects this
                    // branch. Any other value, including null, falls to the branch that always
                    // sends produto_id explicitly.
                    if (DB.ConexaoSql.SetarConexao == "1")
                    {
                        // Within setting "1", this flag chooses between a key taken from the model
                        // and a key generated by the database.
                        if (DB.ConexaoSql.DesativarAutoIncrementoPM)
                        {
                            // Explicit-key case: produto_id joins the column list, @id joins the
                            // VALUES list, and the IDENTITY_INSERT ON/OFF pair stays wrapped
                            // around the INSERT.
                            produto_id = "produto_id , ";
                            id = "@id , ";
                        }
                        else
                        {
                            // Generated-key case: no IDENTITY_INSERT wrapper is needed, and the
                            // closing text becomes an assignment that copies the new identity into
                            // @id. SCOPE_IDENTITY returns the last identity produced in the
                            // current scope, so a value created by a trigger on produto is not
                            // picked up.
                            ComandosSql = "";
                            ComandosSql2 = " SET @id = SCOPE_IDENTITY()";
                        }

                        // The batch is the prefix, the fixed column and value lists, and the
                        // suffix joined together. With the flag set it reads SET
                        // IDENTITY_INSERT[dbo].[produto] ON INSERT INTO produto (produto_id ,
                        // categoria_id, ...) VALUES (@id , @categoria_id, ...) SET
                        // IDENTITY_INSERT[dbo].[produto] OFF. With the flag clear it reads INSERT
                        // INTO produto ( categoria_id, ...) VALUES ( @categoria_id, ...) SET @id =
                        // SCOPE_IDENTITY(). The lists pair up by position, so a new column needs
                        // its name and its placeholder at matching positions here and in the other
                        // branch, plus a parameter below.
                        query = ComandosSql + " INSERT INTO produto "+ 
                                                            " ("+ produto_id + 
                                                             " categoria_id,  "+ 
                                                              " grupo_tributacao_id,   "+
                                                               "ncm,  "+
                                 "nome_produto,"+ 
                                 "ean_principal,"+ 
                                 "cod_genero_sped,"+ 
                                 "cod_tipo_produto_sped,"+ 
                                 "trunca_arredonda,"+ 
                                 "IPPT,"+ 
                                 "referencia,"+ 
                                 "unidade_medida_id,"+ 
                                 "fornecedor_id,"+ 
                                 "fabricante_id,"+ 
                                 "caminhoFoto,"+ 
                                 "foto,"+ 
                                 "produto_localizacao_id,"+ 
                                 "validade_balanca,"+ 
                                 "peso,"+ 
                                 "observacao,"+ 
                                 "estoque_minimo,"+ 
                                 "estoque_ideal ,"+ 
                                 "inativo ,"+ 
                                 "produto_uso ,  "+   
                                 "produto_balanca ,  "+   
                                 "produto_acabado ,  "+   
                                 "produto_kit ,  "+   
                                 "produto_anvisa ,  "+   
                                 "permitir_alteracao_pv_pdv,  "+   
                                 "permitir_alteracao_descricao_pdv ,  "+   
                                 "nao_listar_tabela_preco, "+
                                 "custo_medio ,   "+   
                                 "pauta_fiscal , "+
                                 "secao_id , " +
                                " grupo_id,"+
                                " subgrupo_id ,"+
                                " ncm_excecao ,"+
                                " unidade_medida_ult_compra_id,"+
                                 " carga_produto ,  "+
                                " aliquota_FCP ,  "+
                                 "desconto_maximo_venda, "+
                                 " tipo_ipi_id , "+
                                 "enquadramento_ipi , "+
                                 "brinde , "+
                                 "desconto_por_quantidade , "+
                                  "quantidade_desconto , "+
                                  "cest , "+
                                "codigo_anp, "+
                                "estoque_grade,"+
                                "ler_peso,  "+
                                 "metro_cubico,  "+
                                "altura,  "+
                                "largura,  "+
                                "comprimento ,"+
                                "familia_preco_id,"+
                                "data_validade,"+
                                "tipo_desconto_por_quantidade,"+
                                "cfop_entrada,"+
                                "cst_entrada,"+
                                "quantidade_limite_desconto_por_quantidade,"+
                                "produto_notavel,"+
                                " departamento_id,"+
                                " cbenef,"+
                                " cod_ajuste_cbenef,"+
                                " aliquota_icms_desoneracao, "+
                                "baixar_materia_prima_venda,"+
                                "produto_kit_insumos, "+
                                "gtin_valido,"+
                                "tamanho,"+
                                "margem_padrao, " +
                                "replicar_preco_custo_para_kit, " +
                                "motivo_desoneracao " +
                                "  )   "+
                                "VALUES  ("+
                                id+ 
                                " @categoria_id, "+ 
                                 "@grupo_tributacao_id,"+
                                 "@ncm, "+
                                "@nome_produto, "+
                                "@ean_principal, "+
                                "@cod_genero_sped, "+
                                "@cod_tipo_produto_sped, "+
                                "@trunca_arredonda, "+
                                "@IPPT, "+
                                "@referencia, "+
                                "@unidade_medida_id, "+
                                "@fornecedor_id, "+
                                "@fabricante_id, "+
                                "@caminhoFoto, "+
                                "@foto, "+
                                "@produto_localizacao_id, "+
                                "@validade_balanca, "+
                                "@peso, "+
                                "@observacao, "+
                                "@estoque_minimo, "+
                                "@estoque_ideal , "+
                                "@inativo , "+
                                "@produto_uso ,  "+
                                  "@produto_balanca ,  "+
                                  "@produto_acabado ,  "+
                                  "@produto_kit ,  "+
                                  "@produto_anvisa ,  "+
                                  "@permitir_alteracao_pv_pdv,  "+
                                  "@permitir_alteracao_descricao_pdv ,  "+
                                  "@nao_listar_tabela_preco, "+
                                  "@custo_medio ,   "+
                                  "@pauta_fiscal , "+
                                  "@secao_id , " +
                                  " @grupo_id ,"+
                                  "@subgrupo_id ,"+
                                  "@ncm_excecao ,"+
                                  "@unidade_medida_ult_compra_id," +
                                  "@carga_produto ,  "+
                                  "@aliquota_FCP ,  "+
                                 "@desconto_maximo_venda,"+
                                  "@tipo_ipi_id , "+
                                  "@enquadramento_ipi , "+
                                  "@brinde , "+
                                  "@desconto_por_quantidade , " +
                                  " @quantidade_desconto , " +
                                  " @cest , " +
                                  " @codigo_anp , " +
                                  "@estoque_grade , "+
                                  "@ler_peso,  "+
                                  "@metro_cubico,  "+
                                  "@altura,  "+
                                  "@largura,  "+
                                  "@comprimento,  "+
                                  "@familia_preco_id,"+
                                  "@data_validade," +
                                  "@tipo_desconto_por_quantidade,"+
                                  "@cfop_entrada,"+
                                  "@cst_entrada,"+
                                  "@quantidade_limite_desconto_por_quantidade,"+
                                  "@produto_notavel,"+
                                  "@departamento_id,"+
                                  "@cbenef,"+
                                  "@cod_ajuste_cbenef,"+
                                  "@aliquota_icms_desoneracao,"+
                                  "@baixar_materia_prima_venda," +
                                  "@produto_kit_insumos,"+
                                  "@gtin_valido,"+
                                  "@tamanho,"+
                                  "@margem_padrao,"+
                                  "@replicar_preco_custo_para_kit, "+
                                  "@motivo_desoneracao  " +
                                  "  )   " + ComandosSql2 + "";
                    }
                    else
                    {
                        // Any other setting always writes produto_id from the model as @id, with
                        // no IDENTITY_INSERT wrapper and no SCOPE_IDENTITY read. The caller must
                        // therefore fill model.produto_id with a key the table accepts. This
                        // column list has no carga_produto. The remaining columns and their order
                        // match the first branch, and names and placeholders must again stay
                        // aligned by position.
                        query = " INSERT INTO produto " +
                                                            " (produto_id, " +
                                                             " categoria_id,  " +
                                                              " grupo_tributacao_id,   " +
                                                               "ncm,  " +
                                 "nome_produto," +
                                 "ean_principal," +
                                 "cod_genero_sped," +
                                 "cod_tipo_produto_sped," +
                                 "trunca_arredonda," +
                                 "IPPT," +
                                 "referencia," +
                                 "unidade_medida_id," +
                                 "fornecedor_id," +
                                 "fabricante_id," +
                                 "caminhoFoto," +
                                 "foto," +
                                 "produto_localizacao_id," +
                                 "validade_balanca," +
                                 "peso," +
                                 "observacao," +
                                 "estoque_minimo," +
                                 "estoque_ideal ," +
                                 "inativo ," +
                                 "produto_uso ,  " +
                                 "produto_balanca ,  " +
                                 "produto_acabado ,  " +
                                 "produto_kit ,  " +
                                 "produto_anvisa ,  " +
                                 "permitir_alteracao_pv_pdv,  " +
                                 "permitir_alteracao_descricao_pdv ,  " +
                                 "nao_listar_tabela_preco, " +
                                 "custo_medio ,   " +
                                 "pauta_fiscal , " +
                                 "secao_id , " +
                                " grupo_id," +
                                " subgrupo_id ," +
                                " ncm_excecao ," +
                                    " unidade_medida_ult_compra_id," +
                                 " aliquota_FCP ,  " +
                                 "desconto_maximo_venda, " +
                                 " tipo_ipi_id , " +
                                 "enquadramento_ipi , " +
                                 "brinde , " +
                                 "desconto_por_quantidade , " +
                                  "quantidade_desconto , " +
                                  "cest , " +
                                "codigo_anp, " +
                                "estoque_grade," +
                                
                                "ler_peso,  " +
                                 "metro_cubico,  " +
                                "altura,  " +
                                "largura,  " +
                                "comprimento," +
                                "familia_preco_id," +
                                "data_validade," +
                                "tipo_desconto_por_quantidade," +
                                "cfop_entrada," +
                                "cst_entrada," +
                                "quantidade_limite_desconto_por_quantidade," +
                                "produto_notavel," +
                                " departamento_id," +
                                " cbenef," +
                                " cod_ajuste_cbenef," +
                                " aliquota_icms_desoneracao, " +
                                "baixar_materia_prima_venda," +
                                "produto_kit_insumos ," +
                                 "gtin_valido," +
                                "tamanho," + 
                                "margem_padrao,"+
                                "replicar_preco_custo_para_kit,"+
                                "motivo_desoneracao " +

                                  " )   " +
                                "VALUES  (" +
                                "@id, " +
                                " @categoria_id, " +
                                 "@grupo_tributacao_id," +
                                 "@ncm, " +
                                "@nome_produto, " +
                                "@ean_principal, " +
                                "@cod_genero_sped, " +
                                "@cod_tipo_produto_sped, " +
                                "@trunca_arredonda, " +
                                "@IPPT, " +
                                "@referencia, " +
                                "@unidade_medida_id, " +
                                "@fornecedor_id, " +
                                "@fabricante_id, " +
                                "@caminhoFoto, " +
                                "@foto, " +
                                "@produto_localizacao_id, " +
                                "@validade_balanca, " +
                                "@peso, " +
                                "@observacao, " +
                                "@estoque_minimo, " +
                                "@estoque_ideal , " +
                                "@inativo , " +
                                "@produto_uso ,  " +
                                  "@produto_balanca ,  " +
                                  "@produto_acabado ,  " +
                                  "@produto_kit ,  " +
                                  "@produto_anvisa ,  " +
                                  "@permitir_alteracao_pv_pdv,  " +
                                  "@permitir_alteracao_descricao_pdv ,  " +
                                  "@nao_listar_tabela_preco, " +
                                  "@custo_medio ,   " +
                                  "@pauta_fiscal , " +
                                  "@secao_id , " +
                                  " @grupo_id ," +
                                  "@subgrupo_id ," +
                                  "@ncm_excecao ," +
                                    "@unidade_medida_ult_compra_id," +
                                  "@aliquota_FCP ,  " +
                                 "@desconto_maximo_venda," +
                                  "@tipo_ipi_id , " +
                                  "@enquadramento_ipi , " +
                                  "@brinde , " +
                                  "@desconto_por_quantidade , " +
                                  " @quantidade_desconto , " +
                                  " @cest , " +
                                  " @codigo_anp , " +
                                  "@estoque_grade , " +
                                 
                                  "@ler_peso,  " +
                                  "@metro_cubico,  " +
                                  "@altura,  " +
                                  "@largura,  " +
                                  "@comprimento,  " +
                                  "@familia_preco_id," +
                                  "@data_validade," +
                                  "@tipo_desconto_por_quantidade," +
                                  "@cfop_entrada," +
                                  "@cst_entrada," +
                                  "@quantidade_limite_desconto_por_quantidade," +
                                  "@produto_notavel," +
                                  "@departamento_id," +
                                  "@cbenef," +
                                  "@cod_ajuste_cbenef," +
                                  "@aliquota_icms_desoneracao," +
                                  "@baixar_materia_prima_venda," +
                                  "@produto_kit_insumos , " +
                                  "@gtin_valido," +
                                  "@tamanho," +
                                  "@margem_padrao," +
                                  "@replicar_preco_custo_para_kit," +
                                  "@motivo_desoneracao " +
                                  "  )  ";
                    }
                    // Parameters are added in an order unrelated to the column list. SqlClient
                    // matches them to placeholders by name, so the order here does not matter, but
                    // every placeholder in the chosen query text needs a parameter with exactly
                    // that name.
                    cmd.CommandText = query;
                    // Values are taken from the model as they are. The SqlDbType only fixes how
                    // SqlClient sends each one: Decimal for prices, measures and quantities, Int
                    // for ids, and NVarChar for text fields.
                    cmd.Parameters.Add("@tamanho", SqlDbType.NVarChar).Value = model.tamanho;
                    cmd.Parameters.Add("@replicar_preco_custo_para_kit", SqlDbType.NVarChar).Value = model.replicar_preco_custo_para_kit;
                    cmd.Parameters.Add("@gtin_valido", SqlDbType.NVarChar).Value = model.gtin_valido;
                    cmd.Parameters.Add("@produto_kit_insumos", SqlDbType.NVarChar).Value = model.produto_kit_insumos;
                    cmd.Parameters.Add("@baixar_materia_prima_venda", SqlDbType.NVarChar).Value = model.baixar_materia_prima_venda;
                    cmd.Parameters.Add("@motivo_desoneracao", SqlDbType.NVarChar).Value = model.motivo_desoneracao;
                    cmd.Parameters.Add("@aliquota_icms_desoneracao", SqlDbType.Decimal).Value = model.aliquota_icms_desoneracao;
                    cmd.Parameters.Add("@cod_ajuste_cbenef", SqlDbType.NVarChar).Value = model.cod_ajuste_cbenef;
                    cmd.Parameters.Add("@cbenef", SqlDbType.NVarChar).Value = model.cbenef;
                    cmd.Parameters.Add("@departamento_id ", SqlDbType.Int).Value = model.departamento_id;
                    cmd.Parameters.Add("@produto_notavel", SqlDbType.NVarChar).Value = model.produto_notavel;
                    cmd.Parameters.Add("@cfop_entrada", SqlDbType.NVarChar).Value = model.cfop_entrada;
                    cmd.Parameters.Add("@cst_entrada", SqlDbType.NVarChar).Value = model.cst_entrada;
                    cmd.Parameters.Add("@tipo_desconto_por_quantidade", SqlDbType.NVarChar).Value = model.tipo_desconto_por_quantidade;
                    cmd.Parameters.Add("@quantidade_limite_desconto_por_quantidade", SqlDbType.Decimal).Value = model.quantidade_limite_desconto_por_quantidade;
                    cmd.Parameters.Add("@familia_preco_id", SqlDbType.Int).Value = model.familia_preco_id;
                    cmd.Parameters.Add("@metro_cubico", SqlDbType.Decimal).Value = model.metro_cubico;
                    cmd.Parameters.Add("@altura", SqlDbType.Decimal).Value = model.altura;
                    cmd.Parameters.Add("@largura", SqlDbType.Decimal).Value = model.largura;
                    cmd.Parameters.Add("@comprimento", SqlDbType.Decimal).Value = model.comprimento;
                    cmd.Parameters.Add("@estoque_grade", SqlDbType.NVarChar).Value = model.estoque_grade;
                    cmd.Parameters.Add("@codigo_anp", SqlDbType.NVarChar).Value = model.codigo_anp;
                    // carga_produto is not read from the model. Every product inserted under
                    // setting "1" gets the fixed text "S" in that column.
                    cmd.Parameters.Add("@carga_produto", SqlDbType.NVarChar).Value ="S";
                    cmd.Parameters.Add("@brinde", SqlDbType.NVarChar).Value = model.brinde;
                    cmd.Parameters.Add("@enquadramento_ipi", SqlDbType.Int).Value = model.enquadramento_ipi;
                    cmd.Parameters.Add("@tipo_ipi_id", SqlDbType.Int).Value = model.tipo_ipi_id;
                    cmd.Parameters.Add("@quantidade_desconto", SqlDbType.Decimal).Value = model.quantidade_desconto;
                    cmd.Parameters.Add("@desconto_por_quantidade", SqlDbType.Decimal).Value = model.desconto_por_quantidade;
                    cmd.Parameters.Add("@desconto_maximo_venda", SqlDbType.Decimal).Value = model.desconto_maximo_venda;
                    cmd.Parameters.Add("@aliquota_FCP", SqlDbType.Decimal).Value = model.aliquota_FCP;
                    cmd.Parameters.Add("@categoria_id", SqlDbType.Int).Value = model.categoria_id;
                    cmd.Parameters.Add("@grupo_tributacao_id", SqlDbType.Int).Value = model.grupo_tributacao_id;
                    cmd.Parameters.Add("@ncm", SqlDbType.NVarChar).Value = model.ncm;
                    cmd.Parameters.Add("@nome_produto", SqlDbType.NVarChar).Value = model.nome_produto;
                    cmd.Parameters.Add("@ean_principal", SqlDbType.NVarChar).Value = model.ean_principal;
                    cmd.Parameters.Add("@IPPT", SqlDbType.NVarChar).Value = model.IPPT;
                    cmd.Parameters.Add("@cod_tipo_produto_sped", SqlDbType.NVarChar).Value = model.cod_tipo_produto_sped;
                    cmd.Parameters.Add("@trunca_arredonda", SqlDbType.NVarChar).Value = model.trunca_arredonda;
                    cmd.Parameters.Add("@cod_genero_sped", SqlDbType.NVarChar).Value = model.cod_genero_sped;
                    cmd.Parameters.Add("@referencia", SqlDbType.NVarChar).Value = model.referencia;
                    cmd.Parameters.Add("@unidade_medida_id", SqlDbType.Int).Value = model.unidade_medida_id;
                    cmd.Parameters.Add("@fornecedor_id", SqlDbType.Int).Value = model.fornecedor_id;
                    cmd.Parameters.Add("@fabricante_id", SqlDbType.Int).Value = model.fabricante_id;
                    cmd.Parameters.Add("@inativo", SqlDbType.NVarChar).Value = model.inativo;
                    cmd.Parameters.Add("@produto_uso", SqlDbType.NVarChar).Value = model.produto_uso;
                    cmd.Parameters.Add("@produto_balanca", SqlDbType.NVarChar).Value = model.produto_balanca;
                    cmd.Parameters.Add("@produto_acabado", SqlDbType.NVarChar).Value = model.produto_acabado;
                    cmd.Parameters.Add("@produto_kit", SqlDbType.NVarChar).Value = model.produto_kit;
                    cmd.Parameters.Add("@produto_anvisa", SqlDbType.NVarChar).Value = model.produto_anvisa;
                    cmd.Parameters.Add("@permitir_alteracao_pv_pdv", SqlDbType.NVarChar).Value = model.permitir_alteracao_pv_pdv;
                    cmd.Parameters.Add("@permitir_alteracao_descricao_pdv", SqlDbType.NVarChar).Value = model.permitir_alteracao_descricao_pdv;
                    cmd.Parameters.Add("@nao_listar_tabela_preco", SqlDbType.NVarChar).Value = model.nao_listar_tabela_preco;
                    cmd.Parameters.Add("@custo_medio", SqlDbType.Decimal).Value = model.custo_medio;
                    cmd.Parameters.Add("@pauta_fiscal", SqlDbType.Decimal).Value = model.pauta_fiscal;
                    cmd.Parameters.Add("@ler_peso", SqlDbType.NVarChar).Value = model.ler_peso;
                    // caminhoFoto is always stored as NULL, whatever the model holds; only foto
                    // carries image data.
                    cmd.Parameters.Add("@caminhoFoto", SqlDbType.NVarChar).Value = DBNull.Value;

                    // A missing image is sent as DBNull.Value, which SqlClient writes as SQL NULL.
                    // A parameter whose Value is plain null is not sent as NULL, so the explicit
                    // branch is needed.
                    if (model.foto != null)
                    {
                        cmd.Parameters.Add("@foto", SqlDbType.Image).Value = model.foto;
                    }
                    else
                    {
                        cmd.Parameters.Add("@foto", SqlDbType.Image).Value = DBNull.Value;
                    }
                    cmd.Parameters.Add("@produto_localizacao_id", SqlDbType.Int).Value = model.produto_localizacao_id;
                    cmd.Parameters.Add("@validade_balanca", SqlDbType.Int).Value = model.validade_balanca;
                    cmd.Parameters.Add("@peso", SqlDbType.Decimal).Value = model.peso;
                    cmd.Parameters.Add("@observacao", SqlDbType.NVarChar).Value = model.observacao;
                    cmd.Parameters.Add("@estoque_minimo", SqlDbType.Decimal).Value = model.estoque_minimo;
                    cmd.Parameters.Add("@estoque_ideal", SqlDbType.Decimal).Value = model.estoque_ideal;
                    /*Secao, grupo e subgrupo*/
                    cmd.Parameters.Add("@secao_id", SqlDbType.Int).Value = model.secao_id;
                    cmd.Parameters.Add("@grupo_id", SqlDbType.Int).Value = model.grupo_id;
                    cmd.Parameters.Add("@subgrupo_id", SqlDbType.Int).Value = model.subgrupo_id;
                    cmd.Parameters.Add("@ncm_excecao", SqlDbType.NVarChar).Value = model.ncm_excecao;
                    cmd.Parameters.Add("@unidade_medida_ult_compra_id", SqlDbType.Int).Value = model.unidade_medida_ult_compra_id;
                    cmd.Parameters.Add("@margem_padrao", SqlDbType.Decimal).Value = model.margem_padrao;
                    cmd.Parameters.Add("@cest", SqlDbType.NVarChar).Value = model.cest;

                    // Same null handling for data_validade: a missing value becomes SQL NULL
                    // instead of leaving the parameter unset.
                    if (model.data_validade != null)
                    {
                        cmd.Parameters.Add("@data_validade", SqlDbType.DateTime).Value = model.data_validade;
                    }
                    else
                    {
                        cmd.Parameters.Add("@data_validade", SqlDbType.DateTime).Value = DBNull.Value;
                    }


                    // @id is set up to match the query text chosen at the top, in the same three
                    // cases: an explicit key under setting "1" with the flag set, an output
                    // parameter under setting "1" without it, and an explicit key under any other
                    // setting.
                    if (DB.ConexaoSql.SetarConexao == "1")
                    {
                        if (DB.ConexaoSql.DesativarAutoIncrementoPM)
                        {
                            // The key is sent as NVarChar. SqlClient turns the model value into
                            // text, and SQL Server converts it back to the column's type during
                            // the insert.
                            cmd.Parameters.Add("@id", SqlDbType.NVarChar).Value = model.produto_id;
                        }
                        else
                        {
                            // AddWithValue with 0 creates an Int parameter, and the Output
                            // direction lets the SET @id = SCOPE_IDENTITY() at the end of the
                            // batch return the new key. For example, if the database assigns 57,
                            // the parameter holds 57 after execution and model.produto_id becomes
                            // 57.
                            cmd.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                        }
                    }
                    else
                    {
                        // Explicit key again, with no IDENTITY_INSERT around it, so the table
                        // under this setting must accept a supplied produto_id directly.
                        cmd.Parameters.Add("@id", SqlDbType.NVarChar).Value = model.produto_id;
                    }
                    // The command joins Tran only when one is given. Without it each statement in
                    // this method commits on its own, so a failure in a later insert leaves the
                    // product row already written.
                    if (Tran != null)
                    {
                        cmd.Transaction = Tran;
                    }
                    // Runs the whole batch in one round trip, including the IDENTITY_INSERT OFF or
                    // the SCOPE_IDENTITY assignment that follows the INSERT.
                    cmd.ExecuteNonQuery();
                    // The key is read back from @id in every case. In the explicit cases it is the
                    // value the caller supplied, converted to int; in the generated case it is the
                    // new identity. It must be set here because the cost and medication rows below
                    // take their produto_id from the model.
                    model.produto_id = Convert.ToInt32(cmd.Parameters["@id"].Value);
                }
                // Writes one produto_custo row per Empresa returned by CarregaListaEmpresa. Every
                // row has the same cost and price values from model.ProdutoCusto, and only
                // empresa_id changes. For example, three companies give three rows for the new
                // product, and an empty list gives none.
                foreach (Empresa item in CarregaListaEmpresa())
                {
                    // A fresh command on each pass avoids adding the same parameter names twice to
                    // one collection. It still uses _connection, so these rows share the session
                    // and transaction of the product insert.
                    using (SqlCommand cmd2 = _connection.CreateCommand())
                    {
                        cmd2.CommandType = CommandType.Text;
                        // Column names and VALUES placeholders pair up by position. A new cost
                        // column needs its name, its placeholder at the same position, and a
                        // parameter below.
                        cmd2.CommandText = " INSERT INTO produto_custo "+ 
                                                        " (produto_id , "+ 
                                                         " empresa_id,"+
                                                         " data_compra, "+
                                                          " qte_emb, "+
                                                          " quantidade, "+
                                                         "nf_entrada_id, "+ 
                                     "custo_fornecedor1, "+ 
                                     "desconto, "+ 
                                     "custo_fornecedor2, "+ 
                                     "icms_credito, "+ 
                                     "pis_credito, "+ 
                                     "cofins_credito, "+ 
                                     "valor_frete, "+ 
                                     "valor_ipi, "+ 
                                     "valor_despesas, "+ 
                                     "valor_seguro, "+ 
                                     "valor_antecipacaoparcial, "+ 
                                     "valor_st, "+ 
                                     "valor_bonificacao, "+ 
                                     "custo_liquido, "+ 
                                     "despesa_operacional, "+ 
                                     "simples_nacional, "+ 
                                     "icms_debito, "+ 
                                     "ipi_debito, "+ 
                                     "iss_debito, "+ 
                                     "pis_debito, "+ 
                                     "cofins_debito, "+ 
                                     "ir_debito, "+ 
                                     "cs_debito, "+ 
                                     "comissao_debito, "+ 
                                     "custo_final, "+ 
                                     "margem_lucro1, "+ 
                                     "margem_lucro2, "+ 
                                     "markup, "+ 
                                     "preco_venda, "+ 
                                     "preco_venda2, "+ 
                                     "preco_venda3, "+ 
                                     "preco_venda4, "+ 
                                     "preco_venda5, "+ 
                                     "preco_minimo, "+ 
                                     "preco_atacado, "+ 
                                     "mva, "+ 
                                     "reducao_base_calculo , "+ 
                                     "preco_especial , "+
                                     "Icms_Credito_Mva, "+ 
                                     "Icms_Debito_Mva, "+ 
                                     "Base_Calculo_St_Mva , "+ 
                                      "despesa_financeira ,  "+ 
                                      " tipo_piscofins_id,"+
                                      " aliquota_ecf_id,"+
                                      " cod_natureza_receita,"+
                                      " cst_pis_cofins_entrada,"+
                                      " cst_pis_cofins_saida,"+
                                       "valor_fcp_st,"+
                                      "Valor_St_Mva )"+ 
                                     "VALUES (@produto_id , "+ 
                                      " @empresa_id,"+
                                     " @data_compra , "+
                                     " @qte_emb , "+
                                     " @quantidade , "+
                                     " @nf_entrada_id , "+ 
                                     " @custo_fornecedor1 , "+ 
                                     " @desconto , "+ 
                                     " @custo_fornecedor2 , "+ 
                                     " @icms_credito , "+ 
                                     " @pis_credito , "+ 
                                     " @cofins_credito , "+ 
                                     " @valor_frete , "+ 
                                     " @valor_ipi , "+ 
                                     " @valor_despesas , "+ 
                                     " @valor_seguro , "+ 
                                     " @valor_antecipacaoparcial , "+ 
                                     " @valor_st , "+ 
                                     " @valor_bonificacao , "+ 
                                     " @custo_liquido , "+ 
                                     " @despesa_operacional , "+ 
                                     " @simples_nacional , "+ 
                                     " @icms_debito , "+ 
                                     " @ipi_debito , "+ 
                                     " @iss_debito , "+ 
                                     " @pis_debito , "+ 
                                     " @cofins_debito , "+ 
                                     " @ir_debito , "+ 
                                     " @cs_debito , "+ 
                                     " @comissao_debito , "+ 
                                     " @custo_final , "+ 
                                     " @margem_lucro1 , "+ 
                                     " @margem_lucro2 , "+ 
                                     " @markup , "+ 
                                     " @preco_venda , "+ 
                                     " @preco_venda2 , "+ 
                                     " @preco_venda3 , "+ 
                                     " @preco_venda4 , "+ 
                                     " @preco_venda5 , "+ 
                                     " @preco_minimo , "+ 
                                     " @preco_atacado , "+ 
                                     " @mva , "+ 
                                     " @reducao_base_calculo , "+ 
                                     " @preco_especial , "+ 
                                     " @Icms_Credito_Mva, "+ 
                                     " @Icms_Debito_Mva, "+ 
                                     " @Base_Calculo_St_Mva , "+ 
                                     "  @despesa_financeira , "+
                                     "  @tipo_piscofins_id,"+
                                      "@aliquota_ecf_id,"+
                                      " @cod_natureza_receita," +
                                      " @cst_pis_cofins_entrada,"+
                                      " @cst_pis_cofins_saida,"+
                                      "@valor_fcp_st,"+
                                      "@Valor_St_Mva ) ";

                        // Copies the resolved key into the child object so the caller's
                        // ProdutoCusto carries it after return. This runs on every pass, so
                        // ProdutoCusto must not be null whenever at least one company is listed.
                        model.ProdutoCusto.produto_id = model.produto_id;
                        cmd2.Parameters.Add("@valor_fcp_st", SqlDbType.Decimal).Value = model.ProdutoCusto.valor_fcp_st;
                        cmd2.Parameters.Add("@produto_id", SqlDbType.Int).Value = model.produto_id;
                        // empresa_id is the only value that differs between iterations.
                        cmd2.Parameters.Add("@empresa_id", SqlDbType.Int).Value = item.empresa_id;
                        cmd2.Parameters.Add("@cod_natureza_receita", SqlDbType.NVarChar).Value = model.ProdutoCusto.cod_natureza_receita;
                        // data_compra comes from the model only under setting "1". Under any other
                        // setting every cost row is inserted with NULL data_compra, whatever the
                        // model holds.
                        if (DB.ConexaoSql.SetarConexao == "1")
                        {
                            // A null date is sent as DBNull.Value so that SQL NULL is stored.
                            if (model.ProdutoCusto.data_compra != null)
                            {
                                cmd2.Parameters.Add("@data_compra", SqlDbType.DateTime).Value = model.ProdutoCusto.data_compra;
                            }
                            else
                            {
                                cmd2.Parameters.Add("@data_compra", SqlDbType.DateTime).Value = DBNull.Value;
                            }
                        }
                        else
                        {
                            cmd2.Parameters.Add("@data_compra", SqlDbType.DateTime).Value = DBNull.Value;
                        }
                        // The PIS/COFINS and ECF fields are copied into every company's row alike,
                        // with the same values for each.
                        cmd2.Parameters.Add("@cst_pis_cofins_entrada", SqlDbType.NVarChar).Value = model.ProdutoCusto.cst_pis_cofins_entrada;
                        cmd2.Parameters.Add("@cst_pis_cofins_saida", SqlDbType.NVarChar).Value = model.ProdutoCusto.cst_pis_cofins_saida;
                        cmd2.Parameters.Add("@aliquota_ecf_id", SqlDbType.Int).Value = model.ProdutoCusto.aliquota_ecf_id;
                        cmd2.Parameters.Add("@tipo_piscofins_id", SqlDbType.Int).Value = model.ProdutoCusto.tipo_piscofins_id;
                        cmd2.Parameters.Add("@qte_emb", SqlDbType.Decimal).Value = model.ProdutoCusto.qte_emb;
                        cmd2.Parameters.Add("@quantidade", SqlDbType.Decimal).Value = model.ProdutoCusto.quantidade;
                        cmd2.Parameters.Add("@nf_entrada_id", SqlDbType.Decimal).Value = model.ProdutoCusto.nf_entrada_id;
                        cmd2.Parameters.Add("@custo_fornecedor1", SqlDbType.Decimal).Value = model.ProdutoCusto.custo_fornecedor1;
                        cmd2.Parameters.Add("@desconto", SqlDbType.Decimal).Value = model.ProdutoCusto.desconto;
                        cmd2.Parameters.Add("@custo_fornecedor2", SqlDbType.Decimal).Value = model.ProdutoCusto.custo_fornecedor2;
                        cmd2.Parameters.Add("@icms_credito", SqlDbType.Decimal).Value = model.ProdutoCusto.icms_credito;
                        cmd2.Parameters.Add("@pis_credito", SqlDbType.Decimal).Value = model.ProdutoCusto.pis_credito;
                        cmd2.Parameters.Add("@cofins_credito", SqlDbType.Decimal).Value = model.ProdutoCusto.cofins_credito;
                        cmd2.Parameters.Add("@valor_frete", SqlDbType.Decimal).Value = model.ProdutoCusto.valor_frete;
                        cmd2.Parameters.Add("@valor_ipi", SqlDbType.Decimal).Value = model.ProdutoCusto.valor_ipi;
                        cmd2.Parameters.Add("@valor_despesas", SqlDbType.Decimal).Value = model.ProdutoCusto.valor_despesas;
                        cmd2.Parameters.Add("@valor_seguro", SqlDbType.Decimal).Value = model.ProdutoCusto.valor_seguro;
                        cmd2.Parameters.Add("@valor_antecipacaoparcial", SqlDbType.Decimal).Value = model.ProdutoCusto.valor_antecipacaoparcial;
                        cmd2.Parameters.Add("@valor_st", SqlDbType.Decimal).Value = model.ProdutoCusto.valor_st;
                        cmd2.Parameters.Add("@valor_bonificacao", SqlDbType.Decimal).Value = model.ProdutoCusto.valor_bonificacao;
                        cmd2.Parameters.Add("@custo_liquido", SqlDbType.Decimal).Value = model.ProdutoCusto.custo_liquido;
                        cmd2.Parameters.Add("@despesa_operacional", SqlDbType.Decimal).Value = model.ProdutoCusto.despesa_operacional;
                        cmd2.Parameters.Add("@simples_nacional", SqlDbType.Decimal).Value = model.ProdutoCusto.simples_nacional;
                        cmd2.Parameters.Add("@icms_debito", SqlDbType.Decimal).Value = model.ProdutoCusto.icms_debito;
                        cmd2.Parameters.Add("@ipi_debito", SqlDbType.Decimal).Value = model.ProdutoCusto.ipi_debito;
                        cmd2.Parameters.Add("@iss_debito", SqlDbType.Decimal).Value = model.ProdutoCusto.iss_debito;
                        cmd2.Parameters.Add("@pis_debito", SqlDbType.Decimal).Value = model.ProdutoCusto.pis_debito;
                        cmd2.Parameters.Add("@cofins_debito", SqlDbType.Decimal).Value = model.ProdutoCusto.cofins_debito;
                        cmd2.Parameters.Add("@ir_debito", SqlDbType.Decimal).Value = model.ProdutoCusto.ir_debito;
                        cmd2.Parameters.Add("@cs_debito", SqlDbType.Decimal).Value = model.ProdutoCusto.cs_debito;
                        cmd2.Parameters.Add("@comissao_debito", SqlDbType.Decimal).Value = model.ProdutoCusto.comissao_debito;
                        cmd2.Parameters.Add("@custo_final", SqlDbType.Decimal).Value = model.ProdutoCusto.custo_final;
                        cmd2.Parameters.Add("@margem_lucro1", SqlDbType.Decimal).Value = model.ProdutoCusto.margem_lucro1;
                        cmd2.Parameters.Add("@margem_lucro2", SqlDbType.Decimal).Value = model.ProdutoCusto.margem_lucro2;
                        cmd2.Parameters.Add("@markup", SqlDbType.Decimal).Value = model.ProdutoCusto.markup;
                        cmd2.Parameters.Add("@preco_venda", SqlDbType.Decimal).Value = model.ProdutoCusto.preco_venda;
                        cmd2.Parameters.Add("@preco_venda2", SqlDbType.Decimal).Value = model.ProdutoCusto.preco_venda2;
                        cmd2.Parameters.Add("@preco_venda3", SqlDbType.Decimal).Value = model.ProdutoCusto.preco_venda3;
                        cmd2.Parameters.Add("@preco_venda4", SqlDbType.Decimal).Value = model.ProdutoCusto.preco_venda4;
                        cmd2.Parameters.Add("@preco_venda5", SqlDbType.Decimal).Value = model.ProdutoCusto.preco_venda5;
                        cmd2.Parameters.Add("@preco_minimo", SqlDbType.Decimal).Value = model.ProdutoCusto.preco_minimo;
                        cmd2.Parameters.Add("@preco_atacado", SqlDbType.Decimal).Value = model.ProdutoCusto.preco_atacado;
                        cmd2.Parameters.Add("@mva", SqlDbType.Decimal).Value = model.ProdutoCusto.mva;
                        cmd2.Parameters.Add("@reducao_base_calculo", SqlDbType.Decimal).Value = model.ProdutoCusto.reducao_base_calculo;
                        cmd2.Parameters.Add("@preco_especial", SqlDbType.Decimal).Value = model.ProdutoCusto.preco_especial;
                        cmd2.Parameters.Add("@Icms_Credito_Mva", SqlDbType.Decimal).Value = model.ProdutoCusto.Icms_Credito_Mva;
                        cmd2.Parameters.Add("@Icms_Debito_Mva", SqlDbType.Decimal).Value = model.ProdutoCusto.Icms_Debito_Mva;
                        cmd2.Parameters.Add("@Base_Calculo_St_Mva", SqlDbType.Decimal).Value = model.ProdutoCusto.Base_Calculo_St_Mva;
                        cmd2.Parameters.Add("@despesa_financeira", SqlDbType.Decimal).Value = model.ProdutoCusto.despesa_financeira;
                        cmd2.Parameters.Add("@Valor_St_Mva", SqlDbType.Decimal).Value = model.ProdutoCusto.Valor_St_Mva;
                        // Joins the same optional transaction as the product insert, so with Tran
                        // given, the caller can roll back a failed company row together with the
                        // product row.
                        if (Tran != null)
                        {
                            cmd2.Transaction = Tran;
                        }
                        // Runs once per company inside the loop. If one company's insert throws,
                        // the remaining companies are skipped and control passes to the catch
                        // below.
                        cmd2.ExecuteNonQuery();
                    }
                }
                // Exactly one produto_medicamento row is written per product, after all cost rows,
                // using the key set above. No field of the model is checked before this insert, so
                // it runs for every product that gets this far.
                using (SqlCommand cmd3 = _connection.CreateCommand())
                {
                    cmd3.CommandType = CommandType.Text;
                    // As with the cost row, column names and placeholders pair up by position and
                    // need matching parameters.
                    cmd3.CommandText = " INSERT INTO produto_medicamento "+ 
                                                        "(produto_id, "+ 
                                                         "registro_ms,"+ 
                                                          "classe_terapeutica,"+ 
                                                          "laboratorio_id,"+ 
                                                          "unidade_medida_id,"+ 
                                                           "principio_ativo,"+ 
                                                           "substancia_id,"+ 
                                                             "qte_emb,"+ 
                                                              "valor_comprimido,"+ 
                                                              "uso_medicamento ,"+
                                                              "farmacia_popular ) " +
                        "VALUES  ("+ 
                                 "@produto_id,"+ 
                                 "@registro_ms,"+ 
                                 "@classe_terapeutica,"+ 
                                 "@laboratorio_id,"+ 
                                 "@unidade_medida_id,"+ 
                                 "@principio_ativo,"+ 
                                 "@substancia_id,"+ 
                                 "@qte_emb,"+ 
                                 "@valor_comprimido,"+ 
                                 "@uso_medicamento , @farmacia_popular )";

                    // The key is copied into ProdutoMedicamento so the caller sees it after
                    // return, which also means this object must not be null.
                    model.ProdutoMedicamento.produto_id = model.produto_id;
                    // Read back from the child just updated, so it always equals model.produto_id.
                    cmd3.Parameters.Add("@produto_id", SqlDbType.Int).Value = model.ProdutoMedicamento.produto_id;
                    cmd3.Parameters.Add("@registro_ms", SqlDbType.NVarChar).Value = model.ProdutoMedicamento.registro_ms;
                    cmd3.Parameters.Add("@classe_terapeutica", SqlDbType.NVarChar).Value = model.ProdutoMedicamento.classe_terapeutica;
                    cmd3.Parameters.Add("@laboratorio_id", SqlDbType.Int).Value = model.ProdutoMedicamento.laboratorio_id;
                    cmd3.Parameters.Add("@unidade_medida_id", SqlDbType.Int).Value = model.ProdutoMedicamento.unidade_medida_id;
                    cmd3.Parameters.Add("@principio_ativo", SqlDbType.NVarChar).Value = model.ProdutoMedicamento.principio_ativo;
                    cmd3.Parameters.Add("@substancia_id", SqlDbType.Decimal).Value = model.ProdutoMedicamento.substancia_id;
                    cmd3.Parameters.Add("@qte_emb", SqlDbType.Int).Value = model.ProdutoMedicamento.qte_emb;
                    cmd3.Parameters.Add("@valor_comprimido", SqlDbType.Decimal).Value = model.ProdutoMedicamento.valor_comprimido;
                    cmd3.Parameters.Add("@uso_medicamento", SqlDbType.Int).Value = model.ProdutoMedicamento.uso_medicamento;
                    cmd3.Parameters.Add("@farmacia_popular", SqlDbType.NVarChar).Value = model.ProdutoMedicamento.farmacia_popular;


                    if (DB.ConexaoSql.SetarConexao == "1")
                    {
                        cmd3.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;

                    }
                    else
                    {
                        cmd3.Parameters.Add("@id", SqlDbType.Int).Value = model.produto_id;
                    }
                    // Same optional transaction as the other statements in this method.
                    if (Tran != null)
                    {
                        cmd3.Transaction = Tran;
                    }
                    // Last statement of the method; once it completes, the product, its cost rows
                    // and its medication row have all been written.
                    cmd3.ExecuteNonQuery();
                    // Clears the explicit-key flag after a successful run, so the flag affects a
                    // single call. A caller that wants to supply its own key under setting "1"
                    // must set it again before each insert. The reset is on the success path only:
                    // if any statement above throws, the flag keeps whatever value it had.
                    DB.ConexaoSql.DesativarAutoIncrementoPM = false;
                }
            }
            catch (Exception ex)
            {
                // Reports the failure through MsgErroException.GeraMsgException with the method
                // label and the exception message, then rethrows. The caller still sees the
                // exception and can roll back Tran.
                MsgErroException.GeraMsgException("Metodo : ProdutoDAO.InsereRegistro\n Erro :" + ex.Message);
                throw ex;
            }
            // Returns the same model instance that was passed in, now holding the resolved
            // produto_id in itself, in ProdutoCusto and in ProdutoMedicamento.
            return model;
        }
        #endregion
    }
}
