/*
 * Lists loss-control records for the current company in the inherited grid form, and opens the
 * loss detail or loss report form through the main menu. The constructor runs InitializeComponent
 * and then carregaGradeLoad, which fills the inherited fields sSqlPadrao, campos, sColunaTab,
 * nomeDaColuna and Formulario.
 */
using FORMSPADRAO;
using System;
using System.Windows.Forms;

namespace ESTOQUE
{
    public partial class FrmControlePerda : FrmCadPadrao
    {
        public FrmControlePerda()
        {
            InitializeComponent();
            carregaGradeLoad();
        }
        private void carregaGradeLoad()
        {
            DAO.FormataGradeDAO fg = new DAO.FormataGradeDAO();

            string sql = fg.RetornaSql(this.Name);

            // The column list comes from RetornaSql, keyed by this form's Name, and TOP caps the
            // rows at the configured maximum. Rows are filtered to the current company id, which
            // is concatenated into the query text.
            sSqlPadrao = " SELECT TOP " + POJOS.ConfiguracaoSistema.TotalMaximoRegistroPesquisa + " " + sql +" " +
                         "   FROM controle_perda (nolock) CP " +
                         "   INNER JOIN produto P (nolock) on cp.produto_id = P.produto_id  " +
                         "   INNER JOIN pessoa PS (nolock) on cp.fornecedor_id = PS.pessoa_id " +
                         "    WHERE  CP.empresa_id  = " + UTEIS.UteisEmpresa.IdEmpresa.ToString();


            carregaGrade(this.Name);
            // These entries use the CP, P and PS aliases from the joins above.
            campos.Add("CP.controle_perda_id");
            campos.Add("CP.data");
            campos.Add("CP.quantidade");
            campos.Add("CP.observacao");
            campos.Add("P.ean_principal");
            campos.Add("P.nome_produto");
            campos.Add("PS.nome_pessoa");

            sColunaTab    = "Id";
            nomeDaColuna = "data";
            Formulario    = new FrmControlePerdaDetalhe();

        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            // FormPadrao is set first, and then menuPrincipal opens the form by its full type
            // name.
            UTEIS.UteisForms.FormPadrao = "ESTOQUE";

            UTEIS.MenuSistema.menuPrincipal("ESTOQUE.FrmControlePerdaDetalhe", "", "RETAGUARDA");
        }

        private void btnRelatorio_Click(object sender, EventArgs e)
        {
            UTEIS.UteisForms.FormPadrao = "ESTOQUE";

            UTEIS.MenuSistema.menuPrincipal("ESTOQUE.FrmRelatorioPerda", "", "RETAGUARDA");
        }

    }
}
