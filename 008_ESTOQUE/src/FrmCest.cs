/*
 * Lists CEST records in a grid and opens a detail form and a report from it, on top of the
 * FrmCadPadrao base. The constructor builds the base state in one pass: a SELECT limited by the
 * system's maximum search count, the grid columns in al_colunas, the searchable field names in
 * campos, and the FrmCestDetalhe detail form. Each time the form is activated, it passes an empty
 * filter to the base carregaDados. The report path checks the user's report permission, loads
 * every Cest record into an ArrayList and shows it in RelPadrao with rptCest.rdlc.
 */
using System;
using System.Windows.Forms;
using DB;
using DAO;
using UTEIS;
using POJOS;
using System.Data.SqlClient;

namespace ESTOQUE
{
    public partial class FrmCest : FORMSPADRAO.FrmCadPadrao
    {
        public FrmCest()
        {
            InitializeComponent();

            carregaGradeLoad();

        }

        /// <summary>
        /// Fills the base fields the grid needs while one connection is held open; carregaGrade
        /// opens a second connection inside it.
        /// </summary>
        private void carregaGradeLoad()
        {
            using (SqlConnection cn = new ConexaoSql().Open())
            {
                // The UteisForms instance is created with the open connection before
                // carregaParametro is called, and is not kept.
                new UteisForms(cn);

                Parametro parametro = UteisForms.carregaParametro();
                int totalMaxRegistroPesquisa = parametro.TotalMaximoRegistroPesquisa;
                string pesquisaInstantanea = parametro.PesquisaInstanea;
                FormataGradeDAO formataGradeDAO = new FormataGradeDAO(cn);
                string Fields;
                Fields = formataGradeDAO.RetornaSql(this.Name);
                // The column list comes from the grid layout stored for this form's name. For
                // example, with a limit of 500 and Fields "cest_id, cest", this gives " SELECT TOP
                // 500 cest_id, cest FROM  cest (NOLOCK) ".
                sSqlPadrao = " SELECT TOP " + ConfiguracaoSistema.TotalMaximoRegistroPesquisa + " " + Fields + " FROM  cest (NOLOCK) ";

                // This fixed "X" column, 30 wide, is added before carregaGrade runs, so it always
                // comes first in al_colunas, ahead of the stored columns.
                formataColunaDataGrid = new FormataColunaDataGrid();
                formataColunaDataGrid.NomeColuna = "X";
                formataColunaDataGrid.TamanhoColuna = "30";
                formataColunaDataGrid.FormatoColuna = "";
                formataColunaDataGrid.InvisivelColuna = "";
                formataColunaDataGrid.TravarColuna = "";
                formataColunaDataGrid.AlinharColuna = "";
                al_colunas.Add(formataColunaDataGrid);

                carregaGrade();

                // These names must match the columns of the cest table, because the base form
                // searches on them.
                campos.Add("cest_id");
                campos.Add("cest");
                campos.Add("descricao");
                campos.Add("ncm");
                campos.Add("item");
                campos.Add("categoria");
                sColunaTab = "Cest";
                nomeDaColuna = "cest";

                Formulario = new FrmCestDetalhe();
            }
        }

        /// <summary>
        /// Appends one grid column for each layout row stored under this form's name. If a load
        /// fails, the full exception text is shown and the columns added so far remain.
        /// </summary>
        private void carregaGrade()
        {
            string sForm = this.Name;
            try
            {
                ConexaoSql conSql = new ConexaoSql();
                using (SqlConnection cn = conSql.Open())
                {
                    FormataGradeDAO formataGradeDAO = new FormataGradeDAO(cn);
                    foreach (FormataGrade formata in formataGradeDAO.TodosRegistros(sForm))
                    {
                        // Monta coluna
                        formataColunaDataGrid = new FormataColunaDataGrid();
                        formataColunaDataGrid.NomeColuna = formata.NomeColuna;
                        formataColunaDataGrid.TamanhoColuna = formata.TamanhoColuna;
                        formataColunaDataGrid.FormatoColuna = formata.FormatoColuna;
                        formataColunaDataGrid.InvisivelColuna = formata.InvisivelColuna;
                        formataColunaDataGrid.TravarColuna = formata.TravarColuna;
                        formataColunaDataGrid.AlinharColuna = formata.AlinharColuna;
                        al_colunas.Add(formataColunaDataGrid);
                    }
                    conSql.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {

            // FormPadrao is set before menuPrincipal is called, so it is already in place when the
            // detail form is opened by its type name.
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmCestDetalhe", "", "RETAGUARDA");
        }

        private void btnRelatorio_Click(object sender, EventArgs e)
        {
            try
            {
                // The report opens only if Permissoes grants "R" access on this form to the
                // logged-in user; otherwise a notice is shown.
                if (UteisForms.Permissoes("R", this.Name, ConfigRetaguarda.IdLogin, "R"))
                {
                    relatorio();
                }
                else
                {
                    MessageBox.Show("Usuário sem acesso a relatório!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }



        }

        private void relatorio()
        {
            // Chama o arrayList que vai trocar a consulta sql pelo método.
            System.Collections.ArrayList arrayList = null;
            arrayList = CarregaDados();

            // Envia o arrayList, o nomeDoReport, o nomeDoDataSet e os parâmetros da impressão.
            RELATORIOS.RelPadrao rc = new RELATORIOS.RelPadrao(UteisEmpresa.DadosEmpresa, arrayList, "rptCest.rdlc", "DtsCest", "", "");

            // Chama o report.
            rc.ShowDialog();
        }

        /// <summary>
        /// Reads all CEST records, with an empty filter, into an ArrayList for the report. If an
        /// error occurs, it shows the message and returns null.
        /// </summary>
        private System.Collections.ArrayList CarregaDados()
        {
            try
            {

                // Instância a conexão
                ConexaoSql con = new ConexaoSql();
                using (SqlConnection cn = con.Open())
                {

                    // Instancia o DAO
                    CestDAO cestDAO = new CestDAO(cn);
                    System.Collections.ArrayList arrayList = new System.Collections.ArrayList();
                    //Chama o método para carregar a classe com os dados
                    foreach (Cest cest in cestDAO.TodosRegistros(""))
                    {
                        // Envia o objeto para o ArrayList
                        arrayList.Add(cest);
                    }
                    con.Close();

                    // Retorna o ArrayList
                    return arrayList;
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
                return null;
            }
        }

        /// <summary>
        /// Reloads the grid each time the form gains focus, so records saved in the detail form
        /// appear when the user returns.
        /// </summary>
        private void FrmCest_Activated(object sender, EventArgs e)
        {
            carregaDados("");
        }
    }
}
