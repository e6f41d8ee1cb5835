/*
 * Sets up a search grid that lists acompanhamento rows joined to their grupo. The row count is
 * capped at a limit read from the parameter record. The base grid is given the columns to search,
 * the column to order by and the detail form to open. The New button opens the detail form through
 * the system menu instead.
 */
using FORMSPADRAO;
using DAO;
using BLL;
using POJOS;
using System;
using System.Windows.Forms;
using UTEIS;

namespace FORMS
{
    public partial class FrmAcompanhamento : FrmCadPadrao
    {
        public FrmAcompanhamento()
        {
            InitializeComponent();

            carregaGradeLoad();
        }

        private void carregaGradeLoad()
        {
            // pegar parametro
            Parametro pParametro = UteisForms.carregaParametro();

            // senteza de pesquisa para grid

            string campo = new FormataGradeDAO().RetornaSql(this.Name);

            // The TOP limit comes from the loaded parameter, so a limit of 200 gives " SELECT TOP
            // 200 " followed by the column list that FormataGradeDAO returns for this form's name.
            sSqlPadrao = " SELECT TOP " + pParametro.TotalMaximoRegistroPesquisa.ToString() + " " +
                campo +
            "   FROM acompanhamento A (NOLOCK) " +
            "   INNER JOIN grupo G (NOLOCK) ON (G.grupo_id = A.grupo_id)"
                ;

            // carrega a grade padrao
            base.carregaGrade(this.Name);

            campos.Add("A.acompanhamento_id");
            campos.Add("A.nome_acompanhamento");
            campos.Add("G.nome_grupo");

            // coluna na tabela que sera pesquisada
            sColunaTab = "Acompanhamento";

            // nome da coluna para ordenacao
            nomeDaColuna = "A.nome_acompanhamento";

            Formulario = new FrmAcompanhamentoDetalhe();
        }


        private void btnNovo_Click(object sender, EventArgs e)
        {
            UteisForms.FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmAcompanhamentoDetalhe", "", "RETAGUARDA");
        }
    }
}
