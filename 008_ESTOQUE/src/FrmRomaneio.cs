/*
 * Sets up the romaneio list on the shared base form and opens the related screens. The constructor
 * builds the base query from the column list stored for this form's Name, limits it to the
 * configured maximum row count and to the current company, then has the base class load the grid
 * and registers the fields and the form it uses.
 */
using DAO;
using System;
using System.Windows.Forms;
using POJOS;
using UTEIS;
namespace ESTOQUE
{
    public partial class FrmRomaneio : FORMSPADRAO.FrmCadPadrao
    {
        public FrmRomaneio()
        {
            InitializeComponent();
            carregaGradeLoad();
        }

        private void carregaGradeLoad()
        {
            Parametro rmParametro = UteisForms.carregaParametro();
            string strSQL = new FormataGradeDAO().RetornaSql(Name);
            // For example, a maximum of 500 and company 2 give SELECT TOP 500 <columns> FROM
            // romaneio (NOLOCK) WHERE empresa_id = 2.
            sSqlPadrao = " SELECT TOP " + rmParametro.TotalMaximoRegistroPesquisa.ToString() + " " + strSQL +
            "   FROM romaneio (NOLOCK)  WHERE empresa_id = " + UteisEmpresa.IdEmpresa.ToString() ; 


            carregaGrade(Name);

            //campos da grade
            campos.Add("romaneio_id");
            campos.Add("data_cadastro");
            campos.Add("observacao");

            sColunaTab = "Romaneio";
            Formulario = new FrmRomaneioGerado();

        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmRomaneioDetalhe", "", "RETAGUARDA");
        }
        private void btnRelatorio_Click(object sender, EventArgs e)
        {
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmRomaneioRelatorio2", "", ConfigFrenteCaixa.Modulo);

        }

        private void btnExcluir_Click(object sender, EventArgs e)
        {

        }

        private void FrmRomaneio_Activated(object sender, EventArgs e)
        {

        }
    }
}
