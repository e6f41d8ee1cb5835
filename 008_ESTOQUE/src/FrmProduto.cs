/*
 * Configures a product search list on top of FrmCadPadrao by filling the state that base form
 * holds. On construction it builds the search SQL from a per-form column list stored in the
 * database and, when that list contains the plain stock column, swaps it for a per-company stock
 * subquery. It also registers column formats, search fields, the default search column and the
 * detail form. The buttons set static values in UteisForms before opening the product detail form,
 * either empty or for a group change. Another button opens a report form after a read permission
 * check.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using FORMSPADRAO;
using ESTOQUE;
using BLL;
using DAO;
using UTEIS;
using DB;
using System.Collections.Generic;
using MaskedNumber;
using POJOS;


namespace ESTOQUE
{
    public partial class FrmProduto : FrmCadPadrao
    {
        public FrmProduto()
        {
            InitializeComponent();
            // Runs after InitializeComponent, so the SQL, column formats and search fields are set
            // up while the form is being built.
            carregaGradeLoad();
        }

        private void carregaGradeLoad()
        {
            ConexaoSql cn = new ConexaoSql();
            using (SqlConnection con = cn.Open())
            {
                UteisForms UF = new UteisForms(con);
                int orderByLimit = Convert.ToInt32(ConfiguracaoSistema.TotalMaximoRegistroPesquisa);


                FormataGradeDAO grade = new FormataGradeDAO(con);
                // The SELECT column list comes from the database and is keyed by this form's Name,
                // so changing Name changes the columns and their formats.
                String SelectGrade = grade.RetornaSql(Name);

                string sSqlEstoque = "";

                // The row cap comes from configuration, so a setting of 500 yields "SELECT TOP 500
                // ...". The WHERE keeps only cost rows of the current company.
                this.sSqlPadrao =

                "                                                                                                  " +
                "                                                                                                  " +
                " SELECT TOP " + ConfiguracaoSistema.TotalMaximoRegistroPesquisa + " "+ SelectGrade +"     " +
                "   FROM produto p (NOLOCK)                                                                        " +
                "   INNER  JOIN produto_custo pc (NOLOCK) ON ( pc.produto_id = p.produto_id)                       " +
                "   INNER  JOIN secao S (NOLOCK) ON (S.secao_id =  p.secao_id)                                     " +
                "   INNER  JOIN unidade_medida UN (NOLOCK) ON (UN.unidade_medida_id=  p.unidade_medida_id)         " +
                "   INNER  JOIN aliquota_ecf AL (NOLOCK) ON (AL.aliquota_ecf_id=  PC.aliquota_ecf_id)              " +
                "   INNER  JOIN grupo GR (NOLOCK) ON (GR.grupo_id =  p.grupo_id)                                   " +
                "   INNER  JOIN produto_localizacao PL (NOLOCK) ON (PL.produto_localizacao_id= p.produto_localizacao_id)                                   " +
                "  INNER  JOIN tipo_piscofins TP (NOLOCK) ON ( TP.tipo_piscofins_id =  PC.tipo_piscofins_id)                                   " +
                "  LEFT JOIN subgrupo SG (NOLOCK) ON (SG.subgrupo_id =  p.subgrupo_id)                            " +
                "   LEFT JOIN categoria CA (NOLOCK) ON (CA.categoria_id =  p.categoria_id)                         " +
                "   LEFT JOIN PESSOA PE(NOLOCK) ON(PE.pessoa_id =   p.fornecedor_id)                               " +
                "  WHERE PC.empresa_id = " + UteisEmpresa.IdEmpresa.ToString();


                // Correlated subquery: each product's available stock is the sum of quantity minus
                // reserved over the current company's locations. Rows of 10 with 2 reserved and 5
                // with 0 reserved give 13. A product with no stock rows gets NULL.
                sSqlEstoque = " (select sum(E2.quantidade - E2.quantidade_reservada) from produto_estoque E2 (NOLOCK) " +
                              "  INNER JOIN local_estoque L2(NOLOCK) ON(L2.local_estoque_id = E2.local_estoqueid) " +
                              " where p.produto_id = E2.produto_id and L2.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + " ) as quantidade ";

                // Same subquery without an alias, so it can be added to the search field list as a
                // bare expression.
                string sSqlEstoqueLocalizacao = " (select sum(E2.quantidade - E2.quantidade_reservada) from produto_estoque E2 (NOLOCK) " +
                              "  INNER JOIN local_estoque L2(NOLOCK) ON(L2.local_estoque_id = E2.local_estoqueid) " +
                              " where p.produto_id = E2.produto_id and L2.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + " ) ";

                // The Replace only works if the stored column list contains exactly "E.quantidade
                // - E.quantidade_reservada AS quantidade". With any other spacing or wording the
                // query stays as it was.
                String sSqlPadraoSub = this.sSqlPadrao.Replace("E.quantidade - E.quantidade_reservada AS quantidade",
                                                               sSqlEstoque);
                this.sSqlPadrao = sSqlPadraoSub;


                // The "X" column, 30 wide, is added before carregaGrade appends the stored
                // columns, so it is always the first entry in al_colunas.
                formataColunaDataGrid = new FormataColunaDataGrid();
                formataColunaDataGrid.NomeColuna = "X";
                formataColunaDataGrid.TamanhoColuna = "30";
                formataColunaDataGrid.FormatoColuna = "";
                formataColunaDataGrid.InvisivelColuna = "";
                formataColunaDataGrid.TravarColuna = "";
                formataColunaDataGrid.AlinharColuna = "";

                this.al_colunas.Add(formataColunaDataGrid);

                carregaGrade();


                // Each entry is a SQL expression over the aliases in the FROM clause above.
                // Renaming an alias there means updating these entries too.
                this.campos.Add("p.produto_acabado");
                this.campos.Add("p.produto_id");
                this.campos.Add("p.nome_produto");
                this.campos.Add("p.tipo_piscofins_id");
                this.campos.Add("TP.nome_tipo");
                this.campos.Add("p.ean_principal");
                this.campos.Add("p.cest");
                this.campos.Add("UN.sigla_saida");
                this.campos.Add("GR.nome_grupo");
                this.campos.Add("SG.nome_subgrupo");
                this.campos.Add("CA.nome_categoria");
                this.campos.Add("S.nome_secao");
                this.campos.Add("p.ncm ");
                this.campos.Add("p.referencia");
                this.campos.Add("UN.nome_unidade_medida");
                this.campos.Add("AL.cod_aliquota_ecf");
                this.campos.Add("PL.nome_localizacao");
                this.campos.Add("p.nome_tipo");
                this.campos.Add("p.cod_natureza_receita");
                // Stock is listed by its subquery text, because no stock column exists under a
                // plain name.
                this.campos.Add(sSqlEstoqueLocalizacao);
                this.campos.Add("p.estoque_minimo");
                this.campos.Add("p.estoque_ideal");
                this.campos.Add("pc.data_compra");
                this.campos.Add("pc.custo_fornecedor2");
                this.campos.Add("pc.custo_liquido");
                this.campos.Add("pc.custo_final");
                this.campos.Add("pc.preco_venda");
                this.campos.Add("p.produto_kit");
                this.campos.Add("PE.nome_pessoa");

                // Sets the default search column's label and its expression, along with the form
                // used to show a product's details.
                this.sColunaTab = "Descrição";
                this.nomeDaColuna = "p.nome_produto";
                this.Formulario = new FrmProdutoDetalhe();
            }
        }

        /// <summary>
        /// Opens its own connection and, for each stored format row of this form, copies six
        /// properties into a new column format that is appended to al_colunas. Any exception is
        /// shown in full in a message box and is not rethrown. Columns appended before the failure
        /// are kept.
        /// </summary>
        private void carregaGrade()
        {
            string descricao = this.Name;
            try
            {
                ConexaoSql cn = new ConexaoSql();
                using (SqlConnection con = cn.Open())
                {
                    FormataGradeDAO database = new FormataGradeDAO(con);
                    List<FormataGrade> list = new List<FormataGrade>(database.TodosRegistros(descricao));

                    foreach (FormataGrade formataGrade in list)
                    {
                        formataColunaDataGrid = new FormataColunaDataGrid();
                        formataColunaDataGrid.NomeColuna = formataGrade.NomeColuna;
                        formataColunaDataGrid.TamanhoColuna = formataGrade.TamanhoColuna;
                        formataColunaDataGrid.FormatoColuna = formataGrade.FormatoColuna;
                        formataColunaDataGrid.InvisivelColuna = formataGrade.InvisivelColuna;
                        formataColunaDataGrid.TravarColuna = formataGrade.TravarColuna;
                        formataColunaDataGrid.AlinharColuna = formataGrade.AlinharColuna;

                        this.al_colunas.Add(formataColunaDataGrid);
                    }

                    cn.Close();

                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            //Menu principal
            UteisForms.FormPadrao = "ESTOQUE";
            // Opens the detail form through the main menu, with no extra argument.
            MenuSistema.menuPrincipal("ESTOQUE.FrmProdutoDetalhe", "", "RETAGUARDA");
        }

        private void btnAlteracaoGrupo_Click(object sender, EventArgs e)
        {
        }

        private void btnRelatorio_Click(object sender, EventArgs e)
        {
            // The title is set before the permission check, so it stays changed even when access
            // is refused.
            UteisForms.TituloRelatorio = "Relatório de Produtos";
  
            // Without read permission for this form, the user is told and no report form is
            // created.
            if (!UTEIS.UteisForms.Permissoes("R", "FrmProduto", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }


            FrmProdutoRelatorio form = new FrmProdutoRelatorio("Produto");
            // The report form becomes an MDI child of the form that MenuSistema returns for
            // "RETAGUARDA", then opens through AbreFormParametrizado.
            form.MdiParent = MenuSistema.RetornaFormularioPai("RETAGUARDA");
            MenuSistema.AbreFormParametrizado("ESTOQUE.FrmProdutoRelatorio", form);


        }


        private void btnAlteracaoGrupo_Click_1(object sender, EventArgs e)
        {
            // Stores the changed-rows list and the group-change flag "S" in UteisForms before the
            // detail form opens. Otherwise the steps match btnNovo_Click.
            UteisForms.setlistaAlteradosUteis(listaAlterados);
            UteisForms.setAlteraGrupo("S");
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmProdutoDetalhe", "", "RETAGUARDA");
        }

        private void btnBaixarSelecionados_Click(object sender, EventArgs e)
        {
        }

        private void FrmProduto_Activated(object sender, EventArgs e)
        {
        }

        private void FrmProduto_Load(object sender, EventArgs e)
        {
            // Delegates to the inherited carregaDados with an empty string.
            base.carregaDados("");
        }

       
    }
}
