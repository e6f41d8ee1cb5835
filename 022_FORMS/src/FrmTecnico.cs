/*
 * Sets up a listing of people whose tipo_vendedor is 'S' on the shared registration base form.
 * Construction reads the stored grid columns over a SQL Server connection and builds a base query
 * joining each person to related rows. It then lays out the grid columns, registers search fields
 * and sets the person detail form as editor. Report checks permission before opening the shared
 * person report.
 */
using DAO;
using DB;
using POJOS;
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using UTEIS;

namespace FORMS
{
    public partial class FrmTecnico : FORMSPADRAO.FrmCadPadrao
    {
        #region Carregar Grade
        public FrmTecnico()
        {

            InitializeComponent();
            carregaGradeLoad();

        }

        private void carregaGradeLoad()
        {


            using (SqlConnection comS = new ConexaoSql().Open())
            {
                UteisForms.setTipo("Tecnico");
                UteisForms fs = new UteisForms(comS);

                string colunas = new FormataGradeDAO(comS).RetornaSql(this.Name);

                // Every join is INNER, so a person is left out when they lack any address,
                // document, contact, information, sales or company row, or when their address IBGE
                // code has no city. Person 0 is excluded too.
                sSqlPadrao = " SELECT TOP " + ConfiguracaoSistema.TotalMaximoRegistroPesquisa + " " + colunas + "" +
                    "   FROM pessoa P " +
                    "                           INNER JOIN pessoa_endereco PE ON (PE.pessoa_id = P.pessoa_id) " +
                    "                            INNER JOIN pessoa_documento PD  ON (PD.pessoa_id = P.pessoa_id) " +
                    "                           INNER JOIN pessoa_contato PC  ON (PC.pessoa_id = P.pessoa_id) " +
                    "                            INNER JOIN pessoa_informacao PI  ON (PI.pessoa_id = P.pessoa_id) " +
                    "                         INNER JOIN cidade C ON (C.cod_cidade = PE.codibge) " +
                    "                         INNER JOIN pessoa_venda PV   ON (PV.pessoa_id = P.pessoa_id) " +
                    "                           INNER JOIN empresa E ON (E.empresa_id = P.empresa_id) " +
                    "                           WHERE P.tipo_vendedor = 'S' " +
                    "                               and P.pessoa_id <> 0 " +
                    "";

            }


            // A fixed column named X, 30 wide, is added before the stored formats, so it always
            // comes first in al_colunas.
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "X";
            formataColunaDataGrid.TamanhoColuna = "30";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            carregaGrade();         //carrega formulario

           


            // Search fields are written with the table aliases of the query above.
            campos.Add("P.pessoa_id");
            campos.Add("P.nome_pessoa");
            campos.Add("PC.telefone_residencial");
            campos.Add("pc.telefone_celular");
            campos.Add("PD.cpfcnpj");
            campos.Add("PD.rg");
            campos.Add("c.nome_cidade");
            campos.Add("c.estado");

            sColunaTab = "Nome";
            nomeDaColuna = "P.nome_pessoa";

            Formulario = new FORMSPADRAO.FrmPessoaDetalhe();

        }


        /// <summary>
        /// Appends one column format per row stored under this form's name, after the X column. A
        /// new object is made on each pass because al_colunas keeps references; reusing one object
        /// would make every entry show the last row. Errors are shown in full and keep any columns
        /// already added.
        /// </summary>
        private void carregaGrade()
        {
            string Nomeformulario = this.Name;

            try
            {
                ConexaoSql ConSql = new ConexaoSql();

                using (SqlConnection conn = ConSql.Open())
                {
                    foreach (FormataGrade formatagrid in (new FormataGradeDAO(conn).TodosRegistros(Nomeformulario)))
                    {
                        formataColunaDataGrid = new FormataColunaDataGrid();
                        formataColunaDataGrid.NomeColuna = formatagrid.NomeColuna;
                        formataColunaDataGrid.TamanhoColuna =  formatagrid.TamanhoColuna;
                        formataColunaDataGrid.FormatoColuna = formatagrid.FormatoColuna;
                        formataColunaDataGrid.InvisivelColuna = formatagrid.InvisivelColuna;
                        formataColunaDataGrid.TravarColuna = formatagrid.TravarColuna;
                        formataColunaDataGrid.AlinharColuna =  formatagrid.AlinharColuna;
                        al_colunas.Add(formataColunaDataGrid);
                    }
                    ConSql.Close();
                }

            }
            catch (Exception er)
            {
                MessageBox.Show(er.ToString());
            }
        }
        #endregion

        private void btnNovo_Click(object sender, EventArgs e)
        {
            // New runs the detail form from FORMSPADRAO and in the current system module, rather
            // than from FORMS and RETAGUARDA.
            UteisForms.FormPadrao = "FORMSPADRAO"; //Form onde esta o Caminho absoluto ExecutaForm
            UTEIS.MenuSistema.menuPrincipal("FORMSPADRAO.FrmPessoaDetalhe", "", UteisForms.ModuloSistema);


        }

        private void FrmTecnico_Activated(object sender, EventArgs e)
        {
        }

        private void FrmTecnico_Load(object sender, EventArgs e)
        {
        }


        private void btnRelatorio_Click(object sender, EventArgs e)
        {
            // The report title and person type are stored in static fields before the permission
            // check, so they stay set even when access is denied.
            UteisForms.TituloRelatorio = "Tecnicos";
            UteisForms.TipoPessoaRelatorio = "tipo_tecnico";

            if (UteisForms.Permissoes("R", this.Name, ConfigRetaguarda.IdLogin, "R") == false)
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // The report form is in FORMS, so FormPadrao is switched to match before the menu
            // opens it.
            UteisForms.FormPadrao = "FORMS"; //Form onde esta o Caminho absoluto ExecutaForm
            MenuSistema.menuPrincipal("FORMS.FrmPessoaRelatorio", "", "RETAGUARDA");
        }

    }
}
