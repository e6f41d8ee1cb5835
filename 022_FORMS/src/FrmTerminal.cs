/*
 * Sets up the terminal listing on the shared registration base form and prints it as a report.
 * Construction reads system parameters and the stored grid columns over one SQL Server connection.
 * It builds a base query over terminals joined to their configuration for the current company,
 * adds a fixed X column followed by the stored column formats, and registers search fields and the
 * terminal detail form. Report, after a permission check, loads every terminal through TerminalDAO
 * and shows them in a modal report viewer.
 */
using DAO;
using DB;
using POJOS;
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Windows.Forms;
using UTEIS;

namespace FORMS
{        
    public partial class FrmTerminal : FORMSPADRAO.FrmCadPadrao
    {
        #region Carregar Grade
        public FrmTerminal()
        {
            
            InitializeComponent();

            carregaGradeLoad();
        }

        private void carregaGradeLoad()
        {
            
            using (SqlConnection conSql = new ConexaoSql().Open())
            {
                UteisForms uteisForms = new UteisForms(conSql);
                
                Parametro pp = UteisForms.carregaParametro();

                int maximoRegistros = pp.TotalMaximoRegistroPesquisa;

                string pesquisaInstantanea = pp.PesquisaInstanea;

                string colunas = new FormataGradeDAO(conSql).RetornaSql(this.Name);

                // The inner join drops terminals that have no configuration row. NOLOCK reads
                // without shared locks and can return uncommitted rows. The company filter uses
                // the current UteisEmpresa.IdEmpresa.
                sSqlPadrao = " SELECT TOP " + ConfiguracaoSistema.TotalMaximoRegistroPesquisa + " " + colunas + "" +
                    "   FROM terminal a (NOLOCK) " +
                    "   INNER JOIN terminal_configuracao b (NOLOCK) ON (a.terminal_id = b.terminal_id) " +
                    "     WHERE empresa_id = " + UteisEmpresa.IdEmpresa.ToString();
            }

            // The X column, 30 wide, is added before carregaGrade appends the stored formats, so
            // it stays first.
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "X";
            formataColunaDataGrid.TamanhoColuna = "30";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            carregaGrade();         //carrega formulario

            campos.Add("terminal_id");
            campos.Add("nome_terminal");
            campos.Add("tipo_terminal");
            campos.Add("caminho local db");
            campos.Add("serie");
            campos.Add("nome Computador");
            sColunaTab = "TerminalId";
            nomeDaColuna = "terminal_id";

            Formulario = new FrmTerminalDetalhe();

        }

        /// <summary>
        /// Loads columns the same way as the technician list: one new format object per stored row,
        /// since al_colunas holds references. Errors appear in a message box with the full
        /// exception text.
        /// </summary>
        private void carregaGrade()
        {
            string Nomeformulario = this.Name;

            try
            {
                ConexaoSql ConSql = new ConexaoSql();

                using (SqlConnection conn = ConSql.Open())
                {
                    foreach (FormataGrade formatagrid in (new FormataGradeDAO(conn).TodosRegistros(Nomeformulario)))
                    {
                        formataColunaDataGrid = new FormataColunaDataGrid();
                        formataColunaDataGrid.NomeColuna = formatagrid.NomeColuna;
                        formataColunaDataGrid.TamanhoColuna = formatagrid.TamanhoColuna;
                        formataColunaDataGrid.FormatoColuna = formatagrid.FormatoColuna;
                        formataColunaDataGrid.InvisivelColuna = formatagrid.InvisivelColuna;
                        formataColunaDataGrid.TravarColuna = formatagrid.TravarColuna;
                        formataColunaDataGrid.AlinharColuna = formatagrid.AlinharColuna;
                        al_colunas.Add(formataColunaDataGrid);
                    }
                    ConSql.Close();
                }

            }
            catch (Exception er)
            {
                MessageBox.Show(er.ToString());
            }

        }
        #endregion

        private void btnNovo_Click(object sender, EventArgs e)
        {
            UteisForms.FormPadrao = "FORMS"; //Form onde esta o Caminho absoluto ExecutaForm
            UTEIS.MenuSistema.menuPrincipal("FORMS.FrmTerminalDetalhe", "", "RETAGUARDA");
        }

        /// <summary>
        /// Runs carregaDados("") on every activation, not only on the first showing.
        /// </summary>
        private void FrmTerminal_Activated(object sender, EventArgs e)
        {
            carregaDados("");
        }

   
        private void btnRelatorio_Click(object sender, EventArgs e)
        {
            try
            {
                // Without report permission, a message is shown and nothing loads. Exceptions from
                // the report are shown as warnings.
                if (UteisForms.Permissoes("R", this.Name, ConfigRetaguarda.IdLogin, "R") == false)
                {
                    MessageBox.Show("Usuário sem acesso a relatório!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                relatorio();
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

        }

        private void relatorio()
        {
            ArrayList conteudo = null;
            conteudo = CarregaDados();

            // The terminal list is bound to data set DtsTerminal of rptTerminal.rdlc, alongside
            // the company data. ShowDialog blocks until the viewer closes.
            RELATORIOS.RelPadrao rp = new RELATORIOS.RelPadrao(UteisEmpresa.DadosEmpresa, conteudo, "rptTerminal.rdlc", "DtsTerminal","","");

            rp.ShowDialog();
        }


        private ArrayList CarregaDados()
        {

            try
            {
                ConexaoSql conSql = new ConexaoSql();

                using (SqlConnection con = conSql.Open())
                {
                    TerminalDAO terminalDAO = new TerminalDAO(con);
                    ArrayList registros = new ArrayList();

                    foreach (Terminal terminal in terminalDAO.TodosRegistros(""))
                    {
                        registros.Add(terminal);
                    }
                    conSql.Close();

                    return registros;
                }

            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message);
                return null;
            }


        }
    }
}
