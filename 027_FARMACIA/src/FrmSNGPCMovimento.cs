/*
 * Lists SNGPC movements, joined with their product names, in the standard grid of FrmCadPadrao.
 * The constructor builds the base query from the column list stored for this form, loads the grid,
 * registers the field names and sets FrmSNGPCMovimentoDetalhe as the detail form.
 */
using System;
using FORMSPADRAO;

namespace FARMACIA
{
    public partial class FrmSNGPCMovimento : FrmCadPadrao
    {
        string _nomeForm = "FrmSNGPCMovimento";

        #region -------------- Eventos da tela -------------------

        public FrmSNGPCMovimento()
        {
            InitializeComponent();
            carregaGradeLoad();
        }

        private void carregaGradeLoad()
        {
            //PEGA O SQL DO BANCO
            var formataGradeDao = new DAO.FormataGradeDAO();
            string sql = formataGradeDao.RetornaSql(_nomeForm);

            // The row cap comes from TotalMaximoRegistroPesquisa; with a cap of 500 and a stored
            // list "a.x, b.y", the query begins " SELECT TOP 500 a.x, b.y FROM SNGPC_movimento
            // A(NOLOCK) ...".
            this.sSqlPadrao = " SELECT TOP " + POJOS.ConfiguracaoSistema.TotalMaximoRegistroPesquisa + " " + sql + 
                          " FROM SNGPC_movimento A(NOLOCK)  INNER JOIN PRODUTO B (NOLOCK) ON A.PRODUTO_ID = B.PRODUTO_ID ";

            this.carregaGrade(this._nomeForm);



            //CARREGA CAMPOS DA GRADE
            this.campos.Add("a.sngpc_movimento_id");
            // Field names use the a and b aliases of the join in sSqlPadrao, so they must stay in
            // step with it.
            this.campos.Add("a.data_movimento");
            this.campos.Add("a.nf_saida_id");
            this.campos.Add("a.pre_venda_id");
            this.campos.Add("a.produto_id");
            this.campos.Add("b.nome_produto");
            this.campos.Add("a.quantidade");
            this.campos.Add("a.nome_paciente");

            //DEFINIÇÃO DOS TITULOS E NOME DAS COLUNAS
            this.sColunaTab = "Id";
            this.nomeDaColuna = "sngpc_movimento_id";
         

            // PRECISA PASSAR O NOME DO FORMULARIO A INSTANCIAR.
            Formulario = new FrmSNGPCMovimentoDetalhe();
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            UTEIS.UteisForms.FormPadrao = "FARMACIA";
            // Opens the detail form by its type name through the system menu, not through
            // Formulario.
            UTEIS.MenuSistema.menuPrincipal("FARMACIA.FrmSNGPCMovimentoDetalhe",""  ,"RETAGUARDA");
        }
        
        #endregion
    }
}
