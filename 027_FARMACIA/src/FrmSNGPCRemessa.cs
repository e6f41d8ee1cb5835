using System;
using FORMSPADRAO;

namespace FARMACIA
{
    /// <summary>
    /// List of the SNGPC deliveries (sngpc_remessa): the inventory and movement files sent to
    /// ANVISA with their period and delivery date. Novo opens FrmSNGPCRemessaDetalhe to generate
    /// the movement file of the next period; a row opens the same screen with its id.
    /// </summary>
    public partial class FrmSNGPCRemessa : FrmCadPadrao
    {
        string _nomeForm = "FrmSNGPCRemessa";

        public FrmSNGPCRemessa()
        {
            InitializeComponent();
            carregaGradeLoad();
        }

        private void carregaGradeLoad()
        {
            var formataGradeDao = new DAO.FormataGradeDAO();
            string sql = formataGradeDao.RetornaSql(_nomeForm);
            this.sSqlPadrao = " SELECT TOP " + POJOS.ConfiguracaoSistema.TotalMaximoRegistroPesquisa + " " + sql +
                          " FROM SNGPC_REMESSA A(NOLOCK) ";
            this.carregaGrade(this._nomeForm);
            this.campos.Add("a.sngpc_remessa_id");
            this.campos.Add("a.tipo");
            this.campos.Add("a.nome_arquivo");
            this.campos.Add("a.data_inicial");
            this.campos.Add("a.data_final");
            this.campos.Add("a.data_entrega");
            this.sColunaTab = "Id";
            this.nomeDaColuna = "sngpc_remessa_id";
            Formulario = new FrmSNGPCRemessaDetalhe();
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            UTEIS.UteisForms.FormPadrao = "FARMACIA";
            UTEIS.MenuSistema.menuPrincipal("FARMACIA.FrmSNGPCRemessaDetalhe", "", "RETAGUARDA");
        }

        /// <summary>Reloads the list when the screen comes back, so a delivery recorded in the detail shows.</summary>
        private void FrmSNGPCRemessa_Activated(object sender, EventArgs e)
        {
            this.carregaDados("");
        }
    }
}
