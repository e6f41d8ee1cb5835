/*
 * Lists document types in a grid inherited from a standard registration form and prints them as a
 * report. The constructor runs carregaGradeLoad, which builds the grid's base query from a
 * per-screen column list stored in the database. It places a fixed "X" column ahead of the
 * configured column formats and sets the fields the base form uses for searching and for its
 * detail form. The report button checks the login's report permission before loading document
 * types into a report viewer. Each activation of the form calls carregaDados with an empty
 * argument.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using DAO;
using DB;
using UTEIS;
using POJOS;
using FORMSPADRAO;
using BLL;
using System.Data.SqlClient;

namespace FINANCEIRO
{
    public partial class FrmTipoDocumento : FORMSPADRAO.FrmCadPadrao
    {
        public FrmTipoDocumento()
        {
            InitializeComponent();
            // Must run after InitializeComponent, since it reads this.Name, which the designer
            // sets.
            carregaGradeLoad();
        }

        private void carregaGradeLoad()
        {
            using (SqlConnection vConn = new ConexaoSql().Open())
            {
                new UteisForms(vConn);
                Parametro parametro = UteisForms.carregaParametro();
                int totreg = parametro.TotalMaximoRegistroPesquisa;
                string pesquisainstanea = parametro.PesquisaInstanea;
                String TELA = this.Name;
                // The column list is keyed by the form's Name, and the row limit comes from
                // ConfiguracaoSistema.TotalMaximoRegistroPesquisa; with a limit of 500 the query
                // starts "SELECT TOP 500" followed by the stored column list.
                String SqlGrade = new FormataGradeDAO(vConn).RetornaSql(TELA);
                sSqlPadrao = " SELECT TOP " + ConfiguracaoSistema.TotalMaximoRegistroPesquisa + " " + SqlGrade + "  FROM tipo_documento ";
            }
            
            // The fixed "X" column, 30 wide, is added before carregaGrade runs, so it is always
            // the first entry in al_colunas.
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "X";
            formataColunaDataGrid.TamanhoColuna = "30";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);
            carregaGrade();

            // Sets the field list, column caption and column name used by the base form, plus the
            // detail form used for editing.
            campos.Add("tipo_documento_id");
            campos.Add("nome_tipo_documento");
            sColunaTab = "Descrição";
            nomeDaColuna = "nome_tipo_documento";
            Formulario = new FrmTipoDocumentoDetalhe();
        }

        private void carregaGrade()
        {
            // Formats are looked up by the same screen name that carregaGradeLoad uses for the
            // SQL, adding one al_colunas entry per stored row.
            String Tela = this.Name;
            try
            {
                ConexaoSql MySql = new ConexaoSql();
                using (SqlConnection cn = MySql.Open())
                {
                    FormataGradeDAO Dao = new FormataGradeDAO(cn);
                    foreach (FormataGrade rs in Dao.TodosRegistros(Tela))
                    {
                        formataColunaDataGrid = new FormataColunaDataGrid();
                        formataColunaDataGrid.NomeColuna = rs.NomeColuna;
                        formataColunaDataGrid.TamanhoColuna = rs.TamanhoColuna;
                        formataColunaDataGrid.FormatoColuna = rs.FormatoColuna;
                        formataColunaDataGrid.InvisivelColuna = rs.InvisivelColuna;
                        formataColunaDataGrid.TravarColuna = rs.TravarColuna;
                        formataColunaDataGrid.AlinharColuna = rs.AlinharColuna;
                        al_colunas.Add(formataColunaDataGrid);
                    }

                    MySql.Close();
                }
            }
            catch (Exception ex)
            {
                // Errors show the full exception text, and carregaGradeLoad then continues with
                // the remaining setup.
                MessageBox.Show(ex.ToString());
            }

        }
        
        private void btnNovo_Click(object sender, EventArgs e)
        {
            // Sets FormPadrao before asking the menu to open the detail form by its full type
            // name.
            UteisForms.FormPadrao = "FINANCEIRO";
            MenuSistema.menuPrincipal("FINANCEIRO.FrmTipoDocumentoDetalhe", "", "RETAGUARDA");
        }

        private void btnRelatorio_Click(object sender, EventArgs e)
        {
            try
            {
                // Without report permission for this screen, the method returns before any data is
                // loaded.
                if (UteisForms.Permissoes("R", this.Name, ConfigRetaguarda.IdLogin,"R") == false)
                {
                    MessageBox.Show("Usuário sem acesso a relatório!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                relatorio();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        private void relatorio()
        {

            ArrayList array = null;

            array = CarregaDados();
            // Empty strings are passed for both the filter text and the last argument, since this
            // report has no filters.
            RELATORIOS.RelPadrao rel = new RELATORIOS.RelPadrao(UteisEmpresa.DadosEmpresa, array, "rptTipoDocumento.rdlc", "DtsTipoDocumento", "", "");
            rel.ShowDialog();
        }

        private ArrayList CarregaDados()
        {
            try
            {

                ConexaoSql MySql = new ConexaoSql();
                using (SqlConnection cn = MySql.Open())
                {
                    TipoDocumentoDAO Dao = new TipoDocumentoDAO(cn);
                    ArrayList array = new ArrayList();

                    // Every object the DAO returns for an empty argument is copied into the list
                    // handed to the report.
                    foreach (TipoDocumento Objeto in Dao.TodosRegistros(""))
                    {
                        array.Add(Objeto);
                    }
                    MySql.Close();
                    return array;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return null;
            }
        }

        private void FrmTipoDocumento_Activated(object sender, EventArgs e)
        {
            // Runs on every activation, so returning to this form from another window triggers the
            // load again.
            carregaDados("");
        }
    }
}
