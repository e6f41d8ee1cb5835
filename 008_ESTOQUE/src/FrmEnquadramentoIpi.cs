/*
 * Lists IPI framing records in the inherited search grid and prints them as a report. The
 * constructor builds the base query and fills the inherited grid settings. Each activation calls
 * carregaDados(""), so the grid is reloaded whenever the form regains focus.
 */
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Windows.Forms;
using FORMSPADRAO;
using RELATORIOS;

namespace ESTOQUE
{
    public partial class FrmEnquadramentoIpi : FrmCadPadrao
    {
        public FrmEnquadramentoIpi()
        {
            InitializeComponent();
            carregaGradeLoad();
        }

        private void carregaGradeLoad()
        {
            POJOS.Parametro parametro = UTEIS.UteisForms.carregaParametro();
            string Sql = new DAO.FormataGradeDAO().RetornaSql(Name);
                // The row cap comes from TotalMaximoRegistroPesquisa, and the column list comes
                // from FormataGradeDAO for this form's Name. With a cap of 500, the text is "
                // SELECT TOP 500 <columns>   FROM enquadramento_ipi (NOLOCK) ".
                sSqlPadrao = " SELECT TOP " + parametro.TotalMaximoRegistroPesquisa.ToString() + " " + Sql +
                "   FROM enquadramento_ipi (NOLOCK) ";
            carregaGrade(Name);
            campos.Add("cod_enquadramento_ipi");
            campos.Add("nome_enquadramento_ipi");

            sColunaTab = "Descrição";
            Formulario = new FrmEnquadramentoIpiDetalhe();
        }

        private void btnRelatorio_Click(object sender, EventArgs e)
        {
            try
            {
                // The report is built only when this permission check passes. An exception from
                // the check or the report ends in the message box below.
                if (!UTEIS.UteisForms.Permissoes("R", Name, POJOS.ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a relatório!", "Atenção", MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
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
            ArrayList Dados = null;
            Dados = CarregaDados();

            RelPadrao visualizar = new RelPadrao(UTEIS.UteisEmpresa.DadosEmpresa, Dados,
                "rptEnquadramentoIpi.rdlc", "DtsEnquadramentoIpi", "", "");
            visualizar.ShowDialog();
        }



        private ArrayList CarregaDados()
        {
            try
            {
                var MyCon = new DB.ConexaoSql();
                using (SqlConnection con = MyCon.Open())
                {
                    var dados = new DAO.EnquadramentoIpiDAO(con);
                    ArrayList myReg = new ArrayList();

                    foreach (POJOS.EnquadramentoIpi item in dados.TodosRegistros(""))
                    {
                        myReg.Add(item);
                    }
                    MyCon.Close();
                    return myReg;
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
           
            // FormPadrao is set before menuPrincipal opens the detail form by its type name.
            UTEIS.UteisForms.FormPadrao = "ESTOQUE";
            UTEIS.MenuSistema.menuPrincipal("ESTOQUE.FrmEnquadramentoIpiDetalhe", "", "RETAGUARDA");
        }

        private void FrmEnquadramentoIpi_Activated(object sender, EventArgs e)
        {
            carregaDados("");
        }

       
    }
}
