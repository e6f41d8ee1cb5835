/*
 * Lists activity branches in the shared registration grid and offers a report of them. The
 * constructor builds the base query and grid settings once, and each activation reloads the grid.
 * The report path checks the user's report permission, copies every row from the DAO into an
 * ArrayList and hands it to the standard report viewer.
 */
using DB;
using POJOS;
using RELATORIOS;
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Windows.Forms;
using UTEIS;

namespace FORMS
{
    public partial class FrmRamoAtividade : FORMSPADRAO.FrmCadPadrao
    {
        public FrmRamoAtividade()
        {
            InitializeComponent();
            carregaGradeLoad();
        }

        /// <summary>
        /// Sets the base-class state that the grid relies on. The SELECT is capped by a configured
        /// maximum: a value of 100 yields " SELECT TOP 100 &lt;columns&gt; FROM ramo_atividade ",
        /// where the column list comes from FormataGradeDAO for this form's Name. The detail form
        /// is also stored for the base class to open.
        /// </summary>
        void carregaGradeLoad()
        {
            Parametro parametro = UteisForms.carregaParametro();

            string strSQL = new DAO.FormataGradeDAO().RetornaSql(Name);

            sSqlPadrao = " SELECT TOP " + parametro.TotalMaximoRegistroPesquisa.ToString() + " " + strSQL + "   FROM ramo_atividade  ";

            carregaGrade(Name);//carrega parametros de formatação do grid

            campos.Add("ramo_atividade_id");
            campos.Add("nome_ramo_atividade");
            sColunaTab = "Descrição";
            nomeDaColuna = "nome_ramo_atividade";
            Formulario = new FrmRamoAtividadeDetalhe();
        }

        private void btnRelatorio_Click(object sender, EventArgs e)
        {
            try
            {
                // A false permission result stops here with a message; exceptions from the check
                // or from the report are shown as errors.
                if (UteisForms.Permissoes("R", Name, ConfigRetaguarda.IdLogin, "R") == false)
                {
                    MessageBox.Show("Usuário sem acesso a relatório!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                else
                {
                    relatorio();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void relatorio()
        {
            ArrayList dados = null;

            dados = CarregaDados();

            RelPadrao rel = new RelPadrao(UteisEmpresa.DadosEmpresa, dados, "rptRamoAtividade.rdlc", "DtsRamoAtividade", "", "");
            rel.ShowDialog();
        }
        /// <summary>
        /// Reads all rows with an empty filter and returns them as an ArrayList; on failure it
        /// shows the message and returns null.
        /// </summary>
        private ArrayList CarregaDados()
        {
            try
            {
                ConexaoSql cm = new ConexaoSql();
                using (SqlConnection cn = cm.Open())
                {
                    DAO.RamoAtividadeDAO dao = new DAO.RamoAtividadeDAO(cn);
                    ArrayList dados = new ArrayList();
                    foreach (RamoAtividade rm in dao.TodosRegistros(""))
                    {
                        dados.Add(rm);
                    }

                    cm.Close();
                    return dados;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return null;
            }
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            // This form sets "FORMS" before opening its detail form, whereas the chart-of-accounts
            // form sets "FORMSPADRAO".
            UTEIS.UteisForms.FormPadrao = "FORMS";
            UTEIS.MenuSistema.menuPrincipal("FORMS." + "FrmRamoAtividadeDetalhe", "", "RETAGUARDA");
        }

        private void FrmRamoAtividade_Activated(object sender, EventArgs e)
        {
            // The empty argument reloads the grid without a filter each time the form is
            // activated.
            carregaDados("");
        }
    }
}
