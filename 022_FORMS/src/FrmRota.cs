/*
 * Lists route records in a grid and opens the route detail form for new entries. The constructor
 * builds the base listing query from the grid columns configured for this form's name. It then
 * fills the inherited column list with a fixed 30-wide "X" column followed by the configured
 * columns, and sets the search fields and the detail form. Each activation reloads the grid
 * through the inherited carregaDados. The report button checks the user's report permission, loads
 * every route through RotaDAO and shows them in the standard report viewer.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using FORMSPADRAO;
using System.Data.SqlClient;
using UTEIS;
using POJOS;
using RELATORIOS;
using DB;
using BLL;
using DAO;

namespace FORMS
{
    public partial class FrmRota : FrmCadPadrao
    {

        public FrmRota()
        {
            InitializeComponent();
            // Must run after InitializeComponent so that Name is already "FrmRota" when the column
            // configuration and SELECT list are looked up by form name.
            carregaGradeLoad();
        }

        private void carregaGradeLoad()
        {
            using (SqlConnection vConexao = new ConexaoSql().Open() )
            {
                UteisForms uteisForms = new UteisForms(vConexao);
                Parametro parametro = UteisForms.carregaParametro();
                int vtotmax = parametro.TotalMaximoRegistroPesquisa;
                string vPesquisaInstanea = parametro.PesquisaInstanea;

                FormataGradeDAO formataGradeDAO = new FormataGradeDAO(vConexao);

                // The column list returned for this form name goes between "SELECT TOP n" and
                // "FROM rota R". The configured columns must therefore use the R alias.
                string rSQL = formataGradeDAO.RetornaSql(this.Name);

                // The row limit is taken from ConfiguracaoSistema, so a limit of 500 gives "SELECT
                // TOP 500 <columns> FROM rota R".
                sSqlPadrao = " SELECT TOP " + ConfiguracaoSistema.TotalMaximoRegistroPesquisa + " " + rSQL + " FROM rota R                  ";
            }

            // This fixed "X" column is added before carregaGrade runs, so it always comes first in
            // al_colunas, ahead of the configured columns.
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "X";
            formataColunaDataGrid.TamanhoColuna = "30";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            carregaGrade();

            // These fields are the ones the inherited search can filter on. nomeDaColuna picks the
            // name column as the default.
            campos.Add("R.rota_id");
            campos.Add("R.nome_rota");

            sColunaTab = "Rota";
            nomeDaColuna = "R.nome_rota";

            Formulario = new FrmRotaDetalhe();
        }

        private void carregaGrade()
        {
            string pFormulario = Name;

            try
            {
                ConexaoSql ConexaoSql = new ConexaoSql();
                using (SqlConnection vConexao = ConexaoSql.Open())
                {
                    FormataGradeDAO formataGradeDAO = new FormataGradeDAO(vConexao);
                    // Appends one grid column per configuration row stored for this form name, in
                    // the order the DAO returns them. If there are no rows, only the "X" column
                    // remains.
                    foreach (FormataGrade formataGrade in formataGradeDAO.TodosRegistros(pFormulario))
                    {
                        formataColunaDataGrid = new FormataColunaDataGrid();
                        formataColunaDataGrid.NomeColuna = formataGrade.NomeColuna;
                        formataColunaDataGrid.TamanhoColuna = formataGrade.TamanhoColuna;
                        formataColunaDataGrid.FormatoColuna = formataGrade.FormatoColuna;
                        formataColunaDataGrid.InvisivelColuna = formataGrade.InvisivelColuna;
                        formataColunaDataGrid.TravarColuna = formataGrade.TravarColuna;
                        formataColunaDataGrid.AlinharColuna = formataGrade.AlinharColuna;

                        al_colunas.Add(formataColunaDataGrid);
                    }
                    ConexaoSql.Close();
                }
            }
            catch (Exception ex)
            {
                // Any connection or query failure is shown as the full exception text. The
                // constructor then goes on with whatever columns were already added.
                MessageBox.Show(ex.ToString());
            }
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            UteisForms.FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmRotaDetalhe", "", "RETAGUARDA");
        }

        private void btnRelatorio_Click(object sender, EventArgs e)
        {
            try
            {
                // If the report permission is denied, the user sees a message and the report is
                // never built.
                var vPermissaoUsuario = UteisForms.Permissoes("R", Name, ConfigRetaguarda.IdLogin, "R");

                if (!vPermissaoUsuario)
                {
                    MessageBox.Show("Usuário sem acesso a relatório!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                relatorio();
            }

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        private void relatorio()
        {
            ArrayList dadosRelatorio = null;
            // CarregaDados returns null after showing its own message when loading fails, and that
            // value is passed on unchanged to the report.
            dadosRelatorio = CarregaDados();

            RelPadrao rpt = new RelPadrao(UteisEmpresa.DadosEmpresa, dadosRelatorio, "rptRota.rdlc", "DtsRota", "", "");
            rpt.ShowDialog();
        }

        private ArrayList CarregaDados()
        {
            try
            {
                ConexaoSql vConexaoSql = new ConexaoSql();

                using (SqlConnection vConexao = vConexaoSql.Open())
                {
                    RotaDAO rotaDAO = new RotaDAO(vConexao);
                    ArrayList dt = new ArrayList();

                    // An empty filter string is passed, so every route record is collected into
                    // the ArrayList used as the report data source.
                    foreach (Rota rotaTable in rotaDAO.TodosRegistros(""))
                    {
                        dt.Add(rotaTable);
                    }
                    vConexaoSql.Close();
                    return dt;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return null;
            }
        }

        private void FrmRota_Activated(object sender, EventArgs e)
        { 
            // Runs on every activation, such as coming back from the detail window, so the grid is
            // requeried with an empty filter each time.
            carregaDados(""); 
        }
    }
}
