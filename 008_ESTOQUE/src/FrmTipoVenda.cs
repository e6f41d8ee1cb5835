/*
 * Lists tipo_venda records in the standard FrmCadPadrao grid and opens FrmTipoVendaDetalhe for new
 * or chosen ones, reloading the grid on each activation.
 */
using System;
using System.Windows.Forms;

namespace ESTOQUE
{
    public partial class FrmTipoVenda : FORMSPADRAO.FrmCadPadrao
    {
        public FrmTipoVenda()
        {
            InitializeComponent();
            carregaGradeLoad();
        }

        private void carregaGradeLoad()
        {
            POJOS.Parametro param = UTEIS.UteisForms.carregaParametro();
            var strSql = new DAO.FormataGradeDAO().RetornaSql(Name);
            // The base query is capped by the row limit from carregaParametro and always excludes
            // tipo_venda_id 1 from the list.
            sSqlPadrao = " SELECT TOP " + param.TotalMaximoRegistroPesquisa.ToString() + " " + strSql + "   FROM tipo_venda (NOLOCK) WHERE tipo_venda_id NOT IN (1) ";

            carregaGrade(Name);

            campos.Add("tipo_venda_id");
            campos.Add("nome_tipo_venda");
            sColunaTab = "Descriçaõ";
            nomeDaColuna = "nome_tipo_venda";
            Formulario = new FrmTipoVendaDetalhe();
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            UTEIS.UteisForms.FormPadrao = "ESTOQUE";
            // Unlike the other list forms, the module name here comes from
            // UteisForms.ModuloSistema instead of a fixed string.
            UTEIS.MenuSistema.menuPrincipal("ESTOQUE.FrmTipoVendaDetalhe", "", UTEIS.UteisForms.ModuloSistema);
        }

        private void FrmTipoVenda_Activated(object sender, EventArgs e)
        {
            carregaDados("");
        }
    }
}
