/*
 * Lists the current company's quotation records in a grid form that inherits from FrmCadPadrao,
 * and opens the quotation detail form for new entries. The constructor builds the base SELECT from
 * the column list stored for this form's Name, caps it at the configured maximum row count, and
 * passes the form name to the inherited carregaGrade. It then sets the key column fields and the
 * detail form.
 */
using System;
using System.Windows.Forms;
using UTEIS;
using POJOS;
using DAO;

namespace ESTOQUE
{
    public partial class FrmCotacao : FORMSPADRAO.FrmCadPadrao
    {
        public FrmCotacao()
        {
            InitializeComponent();
            carregaGradeLoad();
        }

        void carregaGradeLoad()
        {
            //Formata grade.
            FormataGradeDAO formataGradeDAO = new FormataGradeDAO();
            string sqlGradeFormatada = formataGradeDAO.RetornaSql(Name);
            // Example: with a maximum of 500 and company id 3, this gives " SELECT TOP 500
            // <columns>   FROM cotacao       WHERE  empresa_id  = 3".
            this.sSqlPadrao = " SELECT TOP " + ConfiguracaoSistema.TotalMaximoRegistroPesquisa.ToString() + " "
                                  + sqlGradeFormatada + "   FROM cotacao     "
                                  + "  WHERE  empresa_id  = " + UteisEmpresa.IdEmpresa.ToString();
            carregaGrade(Name);
            campos.Add("cotacao_id");
            campos.Add("data_cadastro");
            this.sColunaTab = "Id";
            this.nomeDaColuna = "cotacao_id";
             this.Formulario = new FrmCotacaoDetalhe();
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {

            UteisForms.FormPadrao = "ESTOQUE";
            // The detail form is opened by its type name through the menu dispatcher, and
            // FormPadrao is set before the call.
            MenuSistema.menuPrincipal("ESTOQUE.FrmCotacaoDetalhe", "", "RETAGUARDA");
        }

        private void btnRelatorio_Click(object sender, EventArgs e)
        {
           
        }
    }
}
