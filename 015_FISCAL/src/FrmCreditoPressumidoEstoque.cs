/*
 * Lists credito_pressumido_estoque rows for the current company in the base form's grid, with
 * FrmCreditoPressumidoEstoqueDetalhe as the detail form. The constructor builds the query and grid
 * settings once, and each activation reloads the data.
 */
using System;
using System.Windows.Forms;
using POJOS;
using BLL;
using DAO;
using UTEIS;

namespace FISCAL
{
    public partial class FrmCreditoPressumidoEstoque : FORMSPADRAO.FrmCadPadrao
    {
        public FrmCreditoPressumidoEstoque()
        {
            InitializeComponent();
            carregaGradeLoad();
            
        }

        /// <summary>
        /// Carregar registros na inicialização do formulário
        /// </summary>
        private void carregaGradeLoad()
        {
            string sCampos = new FormataGradeDAO().RetornaSql(this.Name);

            // With a limit of 100 and company 3 this yields SELECT TOP 100 <grid columns> FROM
            // credito_pressumido_estoque (NOLOCK) WHERE empresa_id = 3; it is set before
            // carregaGrade runs.
            sSqlPadrao = " SELECT TOP " + ConfiguracaoSistema.TotalMaximoRegistroPesquisa + " " + sCampos +
                "  FROM credito_pressumido_estoque (NOLOCK)   WHERE empresa_id = " + 
                UteisEmpresa.IdEmpresa.ToString();

            carregaGrade(this.Name);

            campos.Add("credito_pressumido_estoque_id");
            campos.Add("data_credito");
            sColunaTab = "Cod. Crédito";

            Formulario = new FrmCreditoPressumidoEstoqueDetalhe();
          
        }


        /// <summary>
		/// Clicar no Botao Novo
		/// </summary>
		private void btnNovo_Click(object sender, EventArgs e)
		{
            UteisForms.FormPadrao = "FISCAL";
            // The detail form is opened by its full type name after FormPadrao is set to FISCAL.
            MenuSistema.menuPrincipal("FISCAL.FrmCreditoPressumidoEstoqueDetalhe", "", "RETAGUARDA");
        }

        private void FrmCreditoPressumidoEstoque_Activated(object sender, EventArgs e)
        {
            carregaDados("");
        }

        
    }
}
