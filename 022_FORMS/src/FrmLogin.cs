/*
 * Sets up a searchable grid of logins joined to their people. The constructor builds the base
 * query and the column list: a fixed 30-wide "X" column first, then the columns stored for this
 * form's name. It also names the fields, search column and detail form the grid uses. Logins with
 * pessoa_id 0 are hidden by default, and F6 lifts that filter and rebuilds. New opens the login
 * detail form through the menu, and Report runs only for users with report permission.
 */
namespace FORMS
{
    using System;
    using System.Windows.Forms;

    using UTEIS;
    using DB;
    using System.Data.SqlClient;
    using FORMSPADRAO;
    using FORMS.Procedimentos;
    using POJOS;
    using DAO;
    using POJOS;
    using RELATORIOS;


    public partial class FrmLogin : FORMSPADRAO.FrmCadPadrao
    {
        /// <summary>
        /// Starts false, so the pessoa_id filter applies. Only F6 sets it, and nothing here resets
        /// it.
        /// </summary>
        private bool mostrarTudo;

        public FrmLogin()
        {

            InitializeComponent();
            this.carregaGradeLoad();

        }

        private void carregaGradeLoad()
        {
            using (SqlConnection cn = new ConexaoSql().Open())
            {
                UteisForms uteisForms = new UteisForms(cn);
                Parametro linhaParametro = UteisForms.carregaParametro();

                int totalGrade = linhaParametro.TotalMaximoRegistroPesquisa;
                string pesquisaInstantanea = linhaParametro.PesquisaInstanea;

                // The SELECT column list comes from the stored grid setup for this form's name.
                var sql = new DAO.FormataGradeDAO(cn).RetornaSql(this.Name);
                var erp = "";
                if (!mostrarTudo)
                {
                    erp = " WHERE   L.pessoa_id <> 0 ";
                }

                // Example: with a limit of 500 and columns "L.login_id, P.nome_pessoa", this gives
                // " SELECT TOP 500 L.login_id, P.nome_pessoa FROM login L (NOLOCK) INNER JOIN
                // pessoa P ON ... WHERE L.pessoa_id <> 0". When mostrarTudo is set, the WHERE part
                // is empty.
                sSqlPadrao = " SELECT TOP " + ConfiguracaoSistema.TotalMaximoRegistroPesquisa + " " + sql + "   FROM login L (NOLOCK) INNER JOIN pessoa P ON (P.pessoa_id = L.pessoa_id)  " + erp;
            }

            // The "X" column is added before carregaGrade appends the stored columns, so it sits
            // first in the list.
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "X";
            formataColunaDataGrid.TamanhoColuna = "30";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";

            al_colunas.Add(formataColunaDataGrid);

            carregaGrade();

            campos.Add("l.login_id");
            campos.Add("P.nome_pessoa");
            campos.Add("L.nome_login");
            campos.Add("L.erp");
            campos.Add("L.nfec");
            campos.Add("L.supervisor");
            campos.Add("L.operador");
            campos.Add("L.administrador");
            sColunaTab = "Funcionário";
            nomeDaColuna = "P.nome_pessoa";
            // The detail form is set as the editor for rows in this grid.
            Formulario = new FrmLoginDetalhe();
        }

        private void carregaGrade()
        {
            string nomeFormulario = this.Name;
            try
            {
                ConexaoSql cp = new ConexaoSql();
                using (SqlConnection cn = cp.Open())
                {
                    // Each stored FormataGrade row for this form becomes one grid column with the
                    // same width, format, visibility, lock and alignment values.
                    var lista = new FormataGradeDAO(cn).TodosRegistros(nomeFormulario);
                    foreach (FormataGrade registro in lista)
                    {
                        formataColunaDataGrid = new FormataColunaDataGrid();
                        formataColunaDataGrid.NomeColuna = registro.NomeColuna;
                        formataColunaDataGrid.TamanhoColuna = registro.TamanhoColuna;
                        formataColunaDataGrid.FormatoColuna = registro.FormatoColuna;
                        formataColunaDataGrid.InvisivelColuna = registro.InvisivelColuna;
                        formataColunaDataGrid.TravarColuna = registro.TravarColuna;
                        formataColunaDataGrid.AlinharColuna = registro.AlinharColuna;

                        al_colunas.Add(formataColunaDataGrid);
                    }
                    cp.Close();
                }
            }
            catch (Exception ex)
            {
                // Any failure shows the full exception text. Columns added before the error stay
                // in the list.
                MessageBox.Show(ex.ToString());
            }

        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            // FormPadrao is set before menuPrincipal so the detail form is resolved in the FORMS
            // area.
            UteisForms.FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmLoginDetalhe", "", "RETAGUARDA");
        }

        private void btnRelatorio_Click(object sender, EventArgs e)
        {
            try
            {
                // Report access is checked for the current login and this form's name. A denial
                // shows a message and stops before relatorio runs.
                if (!UteisForms.Permissoes("R", this.Name, ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a relatório!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                relatorio();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }

        }

        private void FrmLogin_Activated(object sender, EventArgs e)
        {

        }

        private void FrmLogin_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F6)
            {
                // The flag is set before the reload so the rebuilt query drops the pessoa_id
                // filter.
                mostrarTudo = true;
                carregaGradeLoad();
            }
        }
    }
}
