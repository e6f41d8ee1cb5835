/*
 * Lists ANP rows in the inherited grid. carregaGradeLoad sets the base query and columns when the
 * form is built and again on each activation, and New opens the detail form through the system
 * menu.
 */
using DAO;
using System;
using System.Windows.Forms;

namespace ESTOQUE
{
  public partial class FrmANP : FORMSPADRAO.FrmCadPadrao
  {
    public FrmANP()
    {
      InitializeComponent();
      carregaGradeLoad();
    }

    void carregaGradeLoad()
    {
      string sComandoSql = new FormataGradeDAO().RetornaSql(Name);
      // Caps the rows at the configured search maximum; the column list is the grid format stored
      // under this form's Name.
      sSqlPadrao = @" SELECT TOP " + POJOS.ConfiguracaoSistema.TotalMaximoRegistroPesquisa + " "
                                    + sComandoSql
                                    + @"   FROM ANP  (NOLOCK)  ";
      carregaGrade(Name);//carrega padrões da grade
      campos.Add("anp_id");
      campos.Add("codigo_anp");
      campos.Add("nome_anp");

      sColunaTab = "Codigo";
      Formulario = new FrmANPDetalhe();

    }

    private void FrmANP_Activated(object sender, EventArgs e)
    {
      carregaGradeLoad();
    }

    private void btnNovo_Click(object sender, EventArgs e)
    {
      UTEIS.UteisForms.FormPadrao = "ESTOQUE";
      UTEIS.MenuSistema.menuPrincipal("ESTOQUE.FrmANPDetalhe", "", "RETAGUARDA");
    }

  }
}
