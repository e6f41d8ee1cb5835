using FORMSPADRAO;
using POJOS;
using System;
using System.Windows.Forms;

namespace FORMS
{
    public partial class FrmGuia : FrmCadPadrao
    {
        public FrmGuia()
        {
            InitializeComponent();
            carregaGradeLoad(); //--Chamado do Metodo para carregar os dados no DataGrid por Filtro
        }

        //----Inicio dos Metodos para atender o FormPesquisaPadrão

        #region Metodos da Interface

        private void carregaGradeLoad()
        {
            Parametro parametro = UTEIS.UteisForms.carregaParametro();
            // The column list is looked up by this.Name, so it follows the designer Name
            // "FrmGuia". TotalMaximoRegistroPesquisa caps the rows returned.
            string sFormataSelect = new DAO.FormataGradeDAO().RetornaSql(this.Name);
            this.sSqlPadrao = " SELECT TOP " + parametro.TotalMaximoRegistroPesquisa.ToString() + " " + sFormataSelect + "   FROM guia (NOLOCK) ";

            base.carregaGrade(this.Name); //--Chamado para o Carregar o nome do grid na super classe
            campos.Add("guia_id");
            campos.Add("nome");
            campos.Add("telefone");
            campos.Add("comissao");

            this.sColunaTab = "Guia";
            this.nomeDaColuna = "nome";
            this.Formulario = new FrmGuiaDetalhe();

        }
        #endregion

        #region Metodos dos Eventos
        private void btnNovo_Click(object sender, EventArgs e)
        {
            UTEIS.UteisForms.FormPadrao = "FORMS";
            // New opens the detail form by its type name through the system menu, not through
            // Formulario.
            UTEIS.MenuSistema.menuPrincipal("FORMS.FrmGuiaDetalhe", "", "RETAGUARDA");
        }

        #endregion

    }
}
