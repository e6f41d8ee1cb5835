using System;
using FORMSPADRAO;

namespace FARMACIA
{
    /// <summary>
    /// List of the Farmácia Popular prescriptions (farmacia_popular): the customer's CPF, the
    /// prescriber's CRM and the prescription date. Novo opens FrmFarmaciaPopularDetalhe for a new
    /// one; a row opens it with its id.
    /// </summary>
    public partial class FrmFarmaciaPopular : FrmCadPadrao
    {
        string _nomeForm = "FrmFarmaciaPopular";

        public FrmFarmaciaPopular()
        {
            InitializeComponent();
            carregaGradeLoad();
        }

        private void carregaGradeLoad()
        {
            var formataGradeDao = new DAO.FormataGradeDAO();
            string sql = formataGradeDao.RetornaSql(_nomeForm);
            this.sSqlPadrao = " SELECT TOP " + POJOS.ConfiguracaoSistema.TotalMaximoRegistroPesquisa + " " + sql +
                          " FROM FARMACIA_POPULAR A(NOLOCK) ";
            this.carregaGrade(this._nomeForm);
            this.campos.Add("a.farmacia_popular_id");
            this.campos.Add("a.data_prescricao");
            this.campos.Add("a.cpf");
            this.campos.Add("a.crm");
            this.campos.Add("a.uf_crm");
            this.campos.Add("a.nf_saida_id");
            this.sColunaTab = "Id";
            this.nomeDaColuna = "farmacia_popular_id";
            Formulario = new FrmFarmaciaPopularDetalhe();
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            UTEIS.UteisForms.FormPadrao = "FARMACIA";
            UTEIS.MenuSistema.menuPrincipal("FARMACIA.FrmFarmaciaPopularDetalhe", "", "RETAGUARDA");
        }

        private void FrmFarmaciaPopular_Activated(object sender, EventArgs e)
        {
            this.carregaDados("");
        }
    }
}
