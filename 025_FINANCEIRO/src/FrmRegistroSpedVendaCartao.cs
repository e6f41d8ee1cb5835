/*
 * Builds the list screen for registro_1600 rows. The constructor loads the grid setup: a base
 * query joined to pessoa, the grid columns, the list of query fields, a default column, and the
 * detail form to open. The fixed "X" column is added before the saved layout columns, so it always
 * comes first in al_colunas. Novo opens the detail form through the system menu instead of
 * Formulario.
 */
using System;
using System.Windows.Forms;

namespace FINANCEIRO
{
    public partial class FrmRegistroSpedVendaCartao : FORMSPADRAO.FrmCadPadrao
    {
        public FrmRegistroSpedVendaCartao()
        {
            InitializeComponent();
            // Runs during construction, after InitializeComponent, so the query and columns are
            // ready before the form is shown.
            carregaGradeLoad();
        }

        private void carregaGradeLoad()
        {
            using (var ctx = new DB.ConexaoSql().Open())
            {
                DAO.FormataGradeDAO formataGradeDAO = new DAO.FormataGradeDAO(ctx);
                var ufuteisForms = new UTEIS.UteisForms(ctx);

                string graCampo = formataGradeDAO.RetornaSql("FrmRegistroSpedVendaCartao");

                // The select list comes from RetornaSql for this form's name, and the row cap from
                // TotalMaximoRegistroPesquisa; a setting of 500 gives "SELECT TOP 500 <fields>
                // FROM registro_1600 ...". The query has no WHERE clause here.
                sSqlPadrao = " SELECT TOP "+ POJOS.ConfiguracaoSistema.TotalMaximoRegistroPesquisa +" "+ graCampo  +
                             "   FROM registro_1600 (NOLOCK) a " +
                             "   INNER JOIN pessoa b on (b.pessoa_id = a.fornecedor_id)";
            }

            // This 30-wide "X" column is added before carregaGrade runs, which puts it ahead of
            // every saved column.
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "X";
            formataColunaDataGrid.TamanhoColuna = "30";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            
            al_colunas.Add(formataColunaDataGrid);

            carregaGrade();

            campos.Add("a.registro_1600_id");
            campos.Add("a.data_movimento");
            campos.Add("b.administradora");
            campos.Add("a.valor_debito");
            campos.Add("b.valor_credito");

            // The label "Data" is paired with a.data_movimento as the default column.
            sColunaTab = "Data";
            nomeDaColuna = "a.data_movimento";

            Formulario = new FrmRegistroSpedVendaCartaoDetalhe();
        }

        private void carregaGrade()
        {
            string frm = "FrmRegistroSpedVendaCartao";
            try
            {
                DB.ConexaoSql objDataBase = new DB.ConexaoSql();
                using (System.Data.SqlClient.SqlConnection ctx = objDataBase.Open())
                {
                    DAO.FormataGradeDAO objGradeDAO = new DAO.FormataGradeDAO(ctx);
                    // Each saved FormataGrade row for this form name becomes one column, copied
                    // field by field; frm must match the name passed to RetornaSql above.
                    foreach (POJOS.FormataGrade item in objGradeDAO.TodosRegistros(frm))
                    {
                        formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
                        formataColunaDataGrid.NomeColuna = item.NomeColuna;
                        formataColunaDataGrid.TamanhoColuna = item.TamanhoColuna;
                        formataColunaDataGrid.FormatoColuna = item.FormatoColuna;
                        formataColunaDataGrid.InvisivelColuna = item.InvisivelColuna;
                        formataColunaDataGrid.TravarColuna = item.TravarColuna;
                        formataColunaDataGrid.AlinharColuna = item.AlinharColuna;
                        
                        al_colunas.Add(formataColunaDataGrid);
                    }
                    objDataBase.Close();
                }
            }
            catch (Exception ex)
            {
                // The error is shown and loading goes on, so the grid keeps only the columns added
                // before the failure.
                MessageBox.Show(ex.ToString());
            } 
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {

            
            // FormPadrao is set before menuPrincipal is called, which opens the detail form by its
            // full type name.
            UTEIS.UteisForms.FormPadrao = "FINANCEIRO";
            UTEIS.MenuSistema.menuPrincipal("FINANCEIRO.FrmRegistroSpedVendaCartaoDetalhe", "", "RETAGUARDA");

            
        }

    }
 }
