/*
 * Lists accounting cost centers in the standard search grid and opens the detail form for new
 * ones. The constructor builds the base query from the grid columns saved for this form's name,
 * limited by the parameter's maximum row count, and each activation reloads the rows with an empty
 * filter.
 */
using System;
using System.Windows.Forms;
using UTEIS;


namespace FISCAL
{
    public partial class FrmCentroCustoContabil : FORMSPADRAO.FrmCadPadrao
    {
        
        public FrmCentroCustoContabil()
        {
            InitializeComponent();

            carregaGradeLoad();
        }
        
        void carregaGradeLoad()
        {
            POJOS.Parametro cP = UTEIS.UteisForms.carregaParametro();

            DAO.FormataGradeDAO DaoGrade = new DAO.FormataGradeDAO();
            string CamposGrade = DaoGrade.RetornaSql(this.Name);

            // TOP takes the configured row limit and the column list comes from the saved grid
            // layout for this form.
            sSqlPadrao = " SELECT TOP " + cP.TotalMaximoRegistroPesquisa + " " + CamposGrade +
                         " FROM  centro_custo_contabil (NOLOCK) " ;

            carregaGrade(this.Name);


            campos.Add("centro_custo_contabil_id");
            campos.Add("cod_ccus");
            campos.Add("nome_centro_custo_contabil");    

            
            sColunaTab = "Centro de Custo Contábil";
            Formulario = new FrmCentroCustoContabilDetalhe();
        }

       

        void btnNovo_Click(object sender, EventArgs e)
        {
            // The module is set first, then the detail form is opened through the system menu by
            // its full type name.
            UTEIS.UteisForms.FormPadrao = "FISCAL";
            UTEIS.MenuSistema.menuPrincipal("FISCAL.FrmCentroCustoContabilDetalhe", "", "RETAGUARDA");
        }

        void FrmCentroCustoContabil_Activated(object sender, EventArgs e)
        {
            carregaDados("");
        }
    }
}
