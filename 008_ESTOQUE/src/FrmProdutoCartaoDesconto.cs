/*
 * Sets up a list form for discount-card products on top of the base register form FrmCadPadrao,
 * whose inherited fields hold the query, the grid column formats and the searchable fields. The
 * constructor builds sSqlPadrao from a column list stored for this form's name, then fills the
 * column formats, field names, default search column and detail form. The New button opens the
 * detail form through the system menu.
 */
using DAO;
using DB;
using POJOS;
using System;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Data.SqlClient;
using UTEIS;
using MaskedNumber;
using BLL;
using FORMSPADRAO;

namespace ESTOQUE
{
    public partial class FrmProdutoCartaoDesconto : FrmCadPadrao
    {
        public FrmProdutoCartaoDesconto()
        {
            InitializeComponent();
            carregaGradeLoad();

        }

        private void carregaGradeLoad()
        {
            using (SqlConnection cn = new ConexaoSql().Open())
            {
                var colunasSql = new FormataGradeDAO(cn).RetornaSql("FrmProdutoCartaoDesconto");
                // The row count is capped by ConfiguracaoSistema.TotalMaximoRegistroPesquisa, and
                // the PP and P aliases must match those used in the campos entries added below.
                sSqlPadrao = @" SELECT TOP " + ConfiguracaoSistema.TotalMaximoRegistroPesquisa + @" " + colunasSql + @"
                   FROM produto_cartao_desconto PP
        INNER JOIN produto P ON (P.produto_id = pp.produto_id)";

            }

            // This fixed 30-wide "X" column is added before the stored formats, so it is always
            // the first entry in al_colunas.
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "X";
            formataColunaDataGrid.TamanhoColuna = "30";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

           
            // This appends one format per stored record after "X"; with no records only "X"
            // remains.
            carregaGrade();
            campos.Add("PP.produto_cartao_desconto_id");
            campos.Add("PP.produto_id");
            campos.Add("P.nome_produto");
            campos.Add("PP.quantidade_maxima");
            campos.Add("PP.percentual_desconto");


            // sColunaTab is the grid label and nomeDaColuna the SQL column it maps to.
            sColunaTab = "Nome Produto";
            nomeDaColuna = "P.nome_produto";
            Formulario = new FrmProdutoCartaoDescontoDetalhe(); //passa o nome do form de  destino 
        }
        private void carregaGrade()
        {
            string colunaFormulario = "FrmProdutoCartaoDesconto";
            try
            {
                ConexaoSql d = new ConexaoSql();
                using (SqlConnection cn = d.Open())
                {
                    foreach (FormataGrade a in new FormataGradeDAO(cn).TodosRegistros(colunaFormulario))
                    {
                        formataColunaDataGrid = new FormataColunaDataGrid();
                        formataColunaDataGrid.NomeColuna = a.NomeColuna;
                        formataColunaDataGrid.TamanhoColuna = a.TamanhoColuna;
                        formataColunaDataGrid.FormatoColuna = a.FormatoColuna;
                        formataColunaDataGrid.InvisivelColuna = a.InvisivelColuna;
                        formataColunaDataGrid.TravarColuna = a.TravarColuna;
                        formataColunaDataGrid.AlinharColuna = a.AlinharColuna;
                        al_colunas.Add(formataColunaDataGrid);
                    }

                    d.Close();
                }
            }
            catch (Exception ex)
            {
                // A load failure shows the full exception text, and the form keeps any columns
                // already added.
                MessageBox.Show(ex.ToString());
            }
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            UteisForms.FormPadrao = "ESTOQUE";
            // The detail form is opened by its qualified type name after UteisForms.FormPadrao is
            // set.
            MenuSistema.menuPrincipal("ESTOQUE.FrmProdutoCartaoDescontoDetalhe", "", "RETAGUARDA");
        }
    }
}
