/*
 * Lists drivers in a grid built on FrmCadPadrao. The constructor builds the designer layout, then
 * carregaGradeLoad composes the query and column settings for the motorista table. The Novo button
 * opens the detail form through the system menu.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using UTEIS;

namespace FORMS
{
    public partial class FrmMotorista : FORMSPADRAO.FrmCadPadrao
    {
        private IContainer components = null;

        public FrmMotorista()
        {
            InitializeComponent();

            // Comandos para o DataGrid
            //
            carregaGradeLoad();
        }

        // carregaGradeLoad
        //
        private void carregaGradeLoad()
        {
            string s_nomeForm = "FrmMotorista";
            string x;

            // The SELECT column list comes from the grid format stored under this form name, and
            // the same name is passed to carregaGrade below.
            x = new DAO.FormataGradeDAO().RetornaSql(s_nomeForm);

            // TOP caps the rows at the configured maximum; e.g. with a maximum of 500 this reads "
            // SELECT TOP 500 <columns>   FROM motorista  ".
            sSqlPadrao = " SELECT TOP " + POJOS.ConfiguracaoSistema.TotalMaximoRegistroPesquisa + " "
                            + x
                            + "   FROM motorista  ";

            carregaGrade(s_nomeForm);

            campos.Add("motorista_id");
            campos.Add("nome_motorista");
            campos.Add("cpf");
            campos.Add("telefone");
            // nomeDaColuna pairs the grid's "Nome" caption with the nome_motorista column.
            sColunaTab = "Nome";
            nomeDaColuna = "nome_motorista";
            Formulario = new FORMS.FrmMotoristaDetalhe();
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            UteisForms.FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmMotoristaDetalhe", "", "RETAGUARDA");
        }

        private void btnRelatorio_Click(object sender, EventArgs e)
        {
        }
    }
}
