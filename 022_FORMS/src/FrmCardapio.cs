using System;
using System.Windows.Forms;

namespace FORMS
{
    public partial class FrmCardapio : FORMSPADRAO.FrmCadPadrao
    {
        public FrmCardapio()
        {
            InitializeComponent();
            carregaGradeLoad();
            

        }
        private void carregaGradeLoad()
        {
            //Carrega os campos da configuração, caso não exista configuração carrega os campos com query padrão.
            POJOS.Parametro par = UTEIS.UteisForms.carregaParametro();
            // Called after InitializeComponent because this.Name is only set there; before it, the
            // lookup would use an empty or default name.
            string tComando = new DAO.FormataGradeDAO().RetornaSql(this.Name);
            //Aqui é a query padrão de pesquisa
            sSqlPadrao = " SELECT TOP " + par.TotalMaximoRegistroPesquisa.ToString() + " " + tComando +
                       @"   FROM cardapio C (NOLOCK)
                  INNER JOIN grupo G (NOLOCK) ON (G.grupo_id = C.grupo_id)
                  INNER  JOIN unidade_medida UN (NOLOCK) ON (UN.unidade_medida_id=  C.unidade_medida_id) 
                ";
            

            // Runs after sSqlPadrao is built, so the grid loads with this query already set.
            this.carregaGrade(this.Name); //Chama a função para carregar as configurações dos campos.

            //Aqui são os campos que não deseja aparecer no grid durante a pesquisa
            campos.Add("C.cardapio_id");
            // Hidden columns are listed by their SQL aliases (C., UN., G.) from the query joins;
            // renaming an alias needs the same change here.
            campos.Add("UN.nome_unidade_medida");
            campos.Add("G.nome_grupo");

            sColunaTab = "Acompanhamento";

            Formulario = new FrmCardapioDetalhe(); //Aqui dentro é passado o formulario de detalhe. Serve para o direcionamento na hora de dar duplo click.
            
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            // Must be set before menuPrincipal so the detail form is resolved in this namespace.
            UTEIS.UteisForms.FormPadrao = "FORMS"; //Coloque aqui o nome do namespace do projeto onde esta o forms de detalhe
            UTEIS.MenuSistema.menuPrincipal("FORMS.FrmCardapioDetalhe", "", "RETAGUARDA");
        }
    }
}
