/*
 * Lists printers together with their sector in the grid inherited from FrmCadPadrao, and opens the
 * detail form for new entries. The constructor builds the query text, then calls carregaGrade,
 * registers the alias-qualified search columns and assigns the detail form.
 */
using System;
using System.Windows.Forms;

using System.Data.SqlClient;
using System.Data.OleDb;

using DB;
using DAO;
using POJOS;
using BLL;
using UTEIS;

namespace FORMS
{
    public partial class FrmImpressora : FORMSPADRAO.FrmCadPadrao
    {
        public FrmImpressora()
        {
            InitializeComponent();
            carregaGradeLoad();
        }

        private void carregaGradeLoad()
        {
            Parametro parametro = UteisForms.carregaParametro();

            string Sql = new FormataGradeDAO().RetornaSql(Name);

            sSqlPadrao = " SELECT TOP " + parametro.TotalMaximoRegistroPesquisa + " " + Sql + "   FROM impressora I (NOLOCK)   INNER JOIN setor S (NOLOCK) ON (S.setor_id = I.setor_id)";
            
            carregaGrade(Name);

            campos.Add("I.impressora_id");
            campos.Add("S.nome_setor");

            sColunaTab = "Impressora";
            nomeDaColuna = "I.impressora_id";

            Formulario = new FrmImpressoraDetalhe();
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            // FormPadrao is set before menuPrincipal, which opens the detail form by its type name
            // with an empty id.
            UTEIS.UteisForms.FormPadrao = "FORMS";
            UTEIS.MenuSistema.menuPrincipal("FORMS.FrmImpressoraDetalhe", "", "RETAGUARDA");
        }

        private void btnRelatorio_Click(object sender, EventArgs e)
        {

        }

    }
}
