/*
 * Lists the current company's cash-register shift closings in the search grid inherited from
 * FrmCadPadrao, and the report button opens the shift-closing form. carregaGradeLoad builds the
 * query, the column formats and the displayed fields; it runs from the constructor and again on
 * every activation.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using BLL;
using UTEIS;
using DB;
using POJOS;
using FORMSPADRAO;

namespace FORMS
{
    public partial class FrmReimprimeFechamentoTurno : FrmCadPadrao
    {
        public FrmReimprimeFechamentoTurno()
        {
            InitializeComponent();
            carregaGradeLoad();
        }

        /// <summary>
        /// The SELECT list comes from FormataGradeDAO for this form's name and is joined over the
        /// shift, opening/closing and person tables, capped by
        /// ConfiguracaoSistema.TotalMaximoRegistroPesquisa.
        /// </summary>
        private void carregaGradeLoad()
        {
            // monta a pesquisa
            using (SqlConnection conn = new ConexaoSql().Open())
            {
                UteisForms uteisForms = new UteisForms(conn);

                var filtroColunaCampo = new DAO.FormataGradeDAO(conn).RetornaSql(this.Name);

                // query principal
                sSqlPadrao = " SELECT TOP " + ConfiguracaoSistema.TotalMaximoRegistroPesquisa + " " + filtroColunaCampo + " FROM caixa_turnos C " +
                             "   INNER JOIN caixa_abertura_fechamento CA ON(CA.caixa_abertura_fechamento_id = C.caixa_abertura_fechamento_id) " +
                             "   INNER JOIN pessoa L ON(L.pessoa_id = C.operador_id) " +
                             "   WHERE CA.empresa_id = " + UteisEmpresa.IdEmpresa;
            }

            // A fixed "X" column 30 wide is added before the formats loaded from the database, so
            // it comes first in al_colunas.
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "X";
            formataColunaDataGrid.TamanhoColuna = "30";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";

            al_colunas.Add(formataColunaDataGrid);

            carregaGrade();

            // Colunas para exibição
            campos.Add("c.caixa_turnos_id");
            campos.Add("CA.data_movimento");
            campos.Add("C.turno");
            campos.Add("L.nome_pessoa");
            campos.Add("CA.data_fechamento");
            campos.Add("CA.terminal_id");
            campos.Add("C.conferido");
            campos.Add("C.total_caixa");
            campos.Add("C.total_conferido");
            campos.Add("diferenca");

            sColunaTab = "Id. Caixa Turno"; 
            nomeDaColuna = "c.caixa_turnos_id";

            // sColunaTab pairs its caption with nomeDaColuna, the id field of the query, and
            // Formulario receives a new FrmReimprimeFechamentoTurnoDetalhe on each call.
            Formulario = new FrmReimprimeFechamentoTurnoDetalhe();
        }

        /// <summary>
        /// Appends one FormataColunaDataGrid for each FormataGrade row stored under this form's
        /// name; any error is shown in full in a message box rather than thrown.
        /// </summary>
        private void carregaGrade()
        {
            string sNomeTela = this.Name;

            try
            {
                ConexaoSql conexaoSQL = new ConexaoSql();

                using (SqlConnection conn = conexaoSQL.Open())
                {
                    foreach (FormataGrade formataGrade in new DAO.FormataGradeDAO(conn).TodosRegistros(sNomeTela))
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

                    conexaoSQL.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        private void btnRelatorio_Click(object sender, EventArgs e)
        {
            // Opening the report requires permission "R" for this form and the logged-in user;
            // without it nothing opens.
            if (!UteisForms.Permissoes("R", this.Name, ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // FormPadrao is set before menuPrincipal opens FORMS.FrmFechamentoTurno.
            UteisForms.FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmFechamentoTurno", "", "RETAGUARDA");
        }

        /// <summary>
        /// Rebuilding on every activation reloads the query and column settings each time the
        /// window becomes active.
        /// </summary>
        private void FrmReimprimeFechamentoTurno_Activated(object sender, EventArgs e)
        {
            carregaGradeLoad();
        }
    }
}
