/*
 * Sets up the contact-list search grid over agenda_telefonica, capping rows at the system-wide
 * limit in ConfiguracaoSistema. It adds the id, name, phone, WhatsApp and e-mail columns, searches
 * "Nome" and orders by nome_agenda_telefonica. FrmAgendaTelefonicaDetalhe is the detail form. The
 * New button opens that detail form through the system menu.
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
    public partial class FrmAgendaTelefonica : FrmCadPadrao
    {
        public FrmAgendaTelefonica()
        {
            InitializeComponent();

            carregaGradeLoad();
        }

        private void carregaGradeLoad()
        {
            // senteza de pesquisa para grid
            string campo = new FormataGradeDAO().RetornaSql(this.Name);
            // The FROM clause has no join, so the column list returned for this form name is read
            // from agenda_telefonica alone.
            sSqlPadrao = " SELECT TOP " + ConfiguracaoSistema.TotalMaximoRegistroPesquisa + " " +
                campo +
            "   FROM agenda_telefonica (NOLOCK) "
                ;

            // carrega a grade padrao
            base.carregaGrade(this.Name);

            campos.Add("agenda_telefonica_id");
            campos.Add("agenda_telefonica");
            campos.Add("telefone_comercial");
            campos.Add("telefone_residencial");
            campos.Add("telefone_celular");
            campos.Add("whatsapp");
            campos.Add("email");

            // coluna na tabela que sera pesquisada
            sColunaTab = "Nome";

            // nome da coluna para ordenacao
            nomeDaColuna = "nome_agenda_telefonica";

            Formulario = new FrmAgendaTelefonicaDetalhe();
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            UteisForms.FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmAgendaTelefonicaDetalhe", "", "RETAGUARDA");
        }
    }
}
