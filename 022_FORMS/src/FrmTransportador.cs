/*
 * Lists people marked as transport companies in the inherited grid form FrmCadPadrao. The
 * constructor sets the type "Transportador", builds a SELECT that joins pessoa with its address,
 * document, contact and city rows, and loads the column layout by form name. It also fills the
 * inherited field list and sets FrmPessoaDetalhe as the detail form. The New button opens that
 * person form by name. The report button sets static title and person-type values, checks the "R"
 * permission, and opens FrmPessoaRelatorio.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace FORMS
{
    public partial class FrmTransportador : FORMSPADRAO.FrmCadPadrao
    {
        /// <summary>
        /// InitializeComponent sets this.Name, which carregaGradeLoad uses as the layout key.
        /// </summary>
        public FrmTransportador()
        {
            InitializeComponent();
            carregaGradeLoad();
        }

        private void carregaGradeLoad()
        {
            UTEIS.UteisForms.setTipo("Transportador");
            

            //carrega o parametro de pesquisa instanea
            var parametro = UTEIS.UteisForms.carregaParametro();
            var _TotalMaximoRegistroPesquisa = parametro.TotalMaximoRegistroPesquisa;

            var sqlFormata = new DAO.FormataGradeDAO();
            string strSqlFormata = sqlFormata.RetornaSql(this.Name);
            
            // With a limit of 200, the query starts " SELECT TOP 200 ". Because all joins are
            // INNER, a transport company with no address, document, contact or matching city row
            // is left out. One with several such rows appears once for each combination.
            sSqlPadrao = " SELECT TOP " + _TotalMaximoRegistroPesquisa.ToString() + " " + strSqlFormata + "" +
                                        "   FROM pessoa P                                                                                " +
                                        "INNER JOIN pessoa_endereco PE ON (PE.pessoa_id = P.pessoa_id)                             " +
                                        "INNER JOIN pessoa_documento PD  ON (PD.pessoa_id = P.pessoa_id)                           " +
                                        "INNER JOIN pessoa_contato PC  ON (PC.pessoa_id = P.pessoa_id)                             " +
                                        "INNER JOIN cidade C ON (C.cod_cidade = PE.codibge)                                        " +
                                        "WHERE P.tipo_transportador = 'S'     and P.pessoa_id <> 0  ";

           
            // carregaGrade is inherited here and receives the form name explicitly.
            carregaGrade(this.Name);
            // These entries use the aliases from the SQL above (P, PC, PD, C), so they must change
            // together with it.
            campos.Add("P.pessoa_id");
            campos.Add("P.nome_pessoa");
            campos.Add("P.razao_social");
            campos.Add("PC.telefone_comercial");
            campos.Add("pc.telefone_celular");
            campos.Add("PD.cpfcnpj");
            campos.Add("PD.ie");
            campos.Add("c.nome_cidade");
            campos.Add("c.estado");
            sColunaTab = "Nome";
            nomeDaColuna = "P.nome_pessoa";

            // Formulario de detalhe especifica do form
            Formulario = new FORMSPADRAO.FrmPessoaDetalhe();
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            // The "FORMSPADRAO" prefix matches the namespace of FrmPessoaDetalhe, the same form
            // used as Formulario.
            UTEIS.UteisForms.FormPadrao = "FORMSPADRAO";
            UTEIS.MenuSistema.menuPrincipal("FORMSPADRAO.FrmPessoaDetalhe", "", "RETAGUARDA");
        }

        private void FrmTransportador_Activated(object sender, EventArgs e)
        {
        }

        private void btnRelatorio_Click(object sender, EventArgs e)
        {
            // Este é o titulo do Form de relatorio

            UTEIS.UteisForms.TituloRelatorio                = "Transportador";
            // These static values are written before the permission check, so they are set even
            // when access is denied.
            UTEIS.UteisForms.TipoPessoaRelatorio            = "tipo_transportador";

            // Coloca o programador qual form que deve usar
            if (UTEIS.UteisForms.Permissoes("R", this.Name, POJOS.ConfigRetaguarda.IdLogin, "R") == false)
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                UTEIS.UteisForms.FormPadrao = "FORMS";
                UTEIS.MenuSistema.menuPrincipal("FORMS.FrmPessoaRelatorio", "", "RETAGUARDA");
            }
        }
    }
}
