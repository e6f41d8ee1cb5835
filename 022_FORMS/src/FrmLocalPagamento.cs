/*
 * Lists payment locations in the grid inherited from FrmCadPadrao. al_colunas starts with a fixed
 * "X" column and then receives the columns stored for this form's Name. Search fields and the
 * detail form are registered next. Each activation reloads the data through the base carregaDados.
 * The report button checks the "R" permission, then hands an ArrayList of LocalPagamento objects
 * to RelPadrao.
 */
using DAO;
using DB;
using FORMSPADRAO;
using POJOS;
using RELATORIOS;
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Windows.Forms;
using UTEIS;

namespace FORMS
{
    public partial class FrmLocalPagamento : FrmCadPadrao
    {
        public FrmLocalPagamento()
        {
            InitializeComponent();
            carregaGradeLoad();
        }

        private void carregaGradeLoad()
        {
            using (SqlConnection con = new ConexaoSql().Open())
            {
                UteisForms uteisForms = new UteisForms(con);
                Parametro parametro = UteisForms.carregaParametro();

                int totalMaximoRegistroPesquisa = parametro.TotalMaximoRegistroPesquisa;
                string pesquisaInstanea = parametro.PesquisaInstanea;

                string Sql = new FormataGradeDAO(con).RetornaSql(Name);

                // The TOP value comes from ConfiguracaoSistema. With 200, the query reads "SELECT
                // TOP 200 <columns> FROM local_pagamento".
                sSqlPadrao = " SELECT TOP " + ConfiguracaoSistema.TotalMaximoRegistroPesquisa + " " + Sql + " FROM local_pagamento ";
            }

            // The fixed "X" column, 30 wide, is added before carregaGrade runs, so it always comes
            // first in al_colunas.
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "X";
            formataColunaDataGrid.TamanhoColuna = "30";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            carregaGrade();

            campos.Add("local_pagamento_id");
            campos.Add("nome_local_pagamento");

            sColunaTab = "Nome";
            nomeDaColuna = "nome_local_pagamento";

            Formulario = new FrmLocalPagamentoDetalhe();
        }

        private void carregaGrade()
        {
            string operacao = Name;
            try
            {
                ConexaoSql factoryConexao = new ConexaoSql();
                using (SqlConnection con = factoryConexao.Open())
                {
                    FormataGradeDAO formataGradeDAO = new FormataGradeDAO(con);

                    // Each stored FormataGrade row is copied field by field into a new
                    // FormataColunaDataGrid and appended in the order returned. If an error
                    // occurs, the full exception text is shown, and the columns added so far are
                    // kept.
                    ArrayList arrayColunasGrid = new ArrayList(new System.Collections.Generic.List<POJOS.FormataGrade>(formataGradeDAO.TodosRegistros(operacao)));
                    foreach (FormataGrade formataGrade in arrayColunasGrid)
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
                    factoryConexao.Close();
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
            }

        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            UTEIS.UteisForms.FormPadrao = "FORMS";
            UTEIS.MenuSistema.menuPrincipal("FORMS.FrmLocalPagamentoDetalhe", "", "RETAGUARDA");
        }

        private void btnRelatorio_Click(object sender, EventArgs e)
        {
            try
            {

                // Without report permission the user gets a message and no report is built.
                if (!UteisForms.Permissoes("R", Name, POJOS.ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a relatório!", "Atenção", MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                    return;
                }

                relatorio();
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        private void relatorio()
        {
            ArrayList alLocalPagamento = null;
            alLocalPagamento = CarregaDados();
            // RelPadrao receives the company data, the list, the report file
            // "rptLocalPagamento.rdlc" and the dataset name "DtsLocalPagamento".
            RelPadrao relatorio = new RelPadrao(UteisEmpresa.DadosEmpresa, alLocalPagamento, "rptLocalPagamento.rdlc",
                                                "DtsLocalPagamento", "", "");

            relatorio.ShowDialog();
        }

        private ArrayList CarregaDados()
        {
            try
            {
                ConexaoSql conFactory = new ConexaoSql();
                using (SqlConnection sqlConnection = conFactory.Open())
                {
                    LocalPagamentoDAO localPagamentoDAO = new LocalPagamentoDAO(sqlConnection);

                    ArrayList al = new ArrayList();
                    foreach (LocalPagamento localPagamento in localPagamentoDAO.TodosRegistros(""))
                    {
                        al.Add(localPagamento);
                    }

                    conFactory.Close();

                    return al;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                // On error the message is shown and null is returned to relatorio.
                return null;
            }
          
        }

        private void FrmLocalPagamento_Activated(object sender, EventArgs e)
        {
            // This calls the base class's carregaDados, not CarregaDados above, because C# names
            // are case-sensitive. Activated fires every time the form regains focus, for example
            // after the detail form closes, so the grid is refreshed then.
            carregaDados("");
        }
    }
}
