/*
 * Sets up the sector listing on the shared registration base form. The constructor builds a base
 * query over the setor table. The query is capped at the configured maximum row count and selects
 * the grid columns stored under this form's name. It then registers the search fields and the
 * detail form used for editing. The New button opens that detail form through the system menu.
 */
using DAO;
using DB;
using POJOS;
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using UTEIS;

namespace FORMS
{        
    public partial class FrmSetor : FORMSPADRAO.FrmCadPadrao
    {
        #region Carregar Grade
        public FrmSetor()
        {
            
            InitializeComponent();
             carregaGradeLoad();
        }

        private void carregaGradeLoad()
        {
            Parametro pp = UTEIS.UteisForms.carregaParametro();

            string colunas = new FormataGradeDAO().RetornaSql(this.Name);

            // The row with setor_id 0 is kept out of the list.
            sSqlPadrao = " SELECT TOP " + pp.TotalMaximoRegistroPesquisa.ToString() + " " + colunas + "" +
                "   FROM setor " +
                "  " +
                "   WHERE  setor_id NOT IN (0) ";

            carregaGrade(this.Name);         //carrega formulario

             campos.Add("setor_id");
             campos.Add("nome_setor");

             sColunaTab = "Setor";
             nomeDaColuna = "nome_setor";

             Formulario = new FrmSetorDetalhe();

        }

        #endregion
    


        private void btnNovo_Click(object sender, EventArgs e)
        {
            UTEIS.UteisForms.FormPadrao = "FORMS"; //Form onde esta o Caminho absoluto ExecutaForm
            UTEIS.MenuSistema.menuPrincipal("FORMS.FrmSetorDetalhe", "", "RETAGUARDA");
        }

    }
}
