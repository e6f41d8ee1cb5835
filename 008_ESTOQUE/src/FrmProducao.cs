using FORMSPADRAO;
using System;

namespace ESTOQUE
{
    /// <summary>
    /// List of the productions (producao) of the current company: date, note and status
    /// (A open, F closed). Novo opens FrmProducaoDetalhe for a new production; a row opens the
    /// same screen with its id, where items are added and the production is finalised. Relatório
    /// opens the report of the closed productions of a period (FrmProducaoRelatorio).
    /// </summary>
    public partial class FrmProducao : FrmCadPadrao
    {
        public FrmProducao()
        {
            InitializeComponent();
            carregaGradeLoad();
        }

        private void carregaGradeLoad()
        {
            string sql = new DAO.FormataGradeDAO().RetornaSql(Name);
            sSqlPadrao = " SELECT TOP " + POJOS.ConfiguracaoSistema.TotalMaximoRegistroPesquisa + " " + sql +
                         "   FROM producao (NOLOCK) WHERE empresa_id = " + UTEIS.UteisEmpresa.IdEmpresa.ToString();
            carregaGrade(Name);
            campos.Add("producao_id");
            campos.Add("data_producao");
            campos.Add("observacao");
            campos.Add("status_producao");
            sColunaTab = "Id";
            nomeDaColuna = "producao_id";
            Formulario = new FrmProducaoDetalhe();
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            UTEIS.UteisForms.FormPadrao = "ESTOQUE";
            UTEIS.MenuSistema.menuPrincipal("ESTOQUE.FrmProducaoDetalhe", "", "RETAGUARDA");
        }

        private void btnRelatorio_Click(object sender, EventArgs e)
        {
            UTEIS.UteisForms.FormPadrao = "ESTOQUE";
            UTEIS.MenuSistema.menuPrincipal("ESTOQUE.FrmProducaoRelatorio", "", "RETAGUARDA");
        }

        /// <summary>Reloads the list when the screen comes back, so a production saved or closed in the detail shows.</summary>
        private void FrmProducao_Activated(object sender, EventArgs e)
        {
            carregaDados(txtPesquisa.Text);
        }
    }
}
