/*
 * Lists company rows from the empresa table in the grid inherited from FrmCadPadrao. The
 * constructor builds the query, column layout, field list and FrmEmpresaDetalhe detail form. The
 * SELECT list and column formats come from FormataGradeDAO, keyed by this form's name, with a
 * fixed "X" column placed first. Relatório checks the read permission, loads every company through
 * EmpresaDAO and shows them in RelPadrao with the rptEmpresa.rdlc layout. On load, the title
 * becomes "Fazenda" when the system is "FAZENDA".
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DB;
using POJOS;
using System.Data.SqlClient;
using UTEIS;
using DAO;
using FORMSPADRAO;
using System.Collections;

namespace FORMS
{
    public partial class FrmEmpresa : FrmCadPadrao
    {
        public FrmEmpresa()
        {
            InitializeComponent();

            // Runs after InitializeComponent, so this.Name is already "FrmEmpresa" when the stored
            // SELECT list and formats are looked up.
            carregaGradeLoad();

        }
        private void carregaGradeLoad()
        {
            using (SqlConnection conexao = new ConexaoSql().Open())
            {
                UteisForms utefoms = new UteisForms(conexao);

                String sStringSelect = new FormataGradeDAO(conexao).RetornaSql(this.Name);

                // There is no WHERE clause, so every company row is listed up to the configured
                // TOP limit. NOLOCK reads without waiting on locks held by other transactions.
                sSqlPadrao =
                    " SELECT TOP " + ConfiguracaoSistema.TotalMaximoRegistroPesquisa + " " + sStringSelect +
                    "   FROM empresa (NOLOCK) ";
            }

            // Added before carregaGrade so this 30-wide "X" column comes ahead of every stored
            // column.
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "X";
            formataColunaDataGrid.TamanhoColuna = "30";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";

            al_colunas.Add(formataColunaDataGrid);

            carregaGrade();

            // These names are unqualified because the query reads the empresa table alone.
            campos.Add("empresa_id");
            campos.Add("nome_empresa");
            campos.Add("razao_social");
            campos.Add("cnpj");
            campos.Add("logradouro");
            campos.Add("numero");
            campos.Add("complemento");
            campos.Add("referencia");
            campos.Add("bairro");
            campos.Add("cep");
            campos.Add("codibge");
            campos.Add("email");
            campos.Add("telefone");
            campos.Add("ie");
            campos.Add("im");
            campos.Add("cnae");

            sColunaTab = "Nome Empresa";
            nomeDaColuna = "nome_empresa";

            //Define Formulario                            
            Formulario = new FrmEmpresaDetalhe();
        }

        private void carregaGrade()
        {

            String nameTela = this.Name;
            try
            {
                ConexaoSql conexaoSql = new ConexaoSql();
                using (SqlConnection conexao = conexaoSql.Open())
                {
                    // One FormataColunaDataGrid is appended for each stored row for this screen,
                    // in DAO order. An error shows the full exception text and keeps the columns
                    // added so far.
                    List<FormataGrade> al_ExigenciaNfe = new List<FormataGrade>(new FormataGradeDAO(conexao).TodosRegistros(nameTela));

                    foreach (FormataGrade pojo in al_ExigenciaNfe)
                    {
                        formataColunaDataGrid = new FormataColunaDataGrid();
                        formataColunaDataGrid.NomeColuna = pojo.NomeColuna;
                        formataColunaDataGrid.TamanhoColuna = pojo.TamanhoColuna;
                        formataColunaDataGrid.FormatoColuna = pojo.FormatoColuna;
                        formataColunaDataGrid.InvisivelColuna = pojo.InvisivelColuna;
                        formataColunaDataGrid.TravarColuna = pojo.TravarColuna;
                        formataColunaDataGrid.AlinharColuna = pojo.AlinharColuna;

                        al_colunas.Add(formataColunaDataGrid);
                    }

                    conexaoSql.Close();
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }

        }

        private void btnNovo_Click(object sender, EventArgs e)
        {

            UteisForms.FormPadrao = "FORMS";
            // Opens the detail form through the menu under the "RETAGUARDA" module, with
            // FormPadrao matching the "FORMS" namespace of the name passed.
            MenuSistema.menuPrincipal("FORMS.FrmEmpresaDetalhe", "", "RETAGUARDA");


        }

        private void FrmEmpresa_Activated(object sender, EventArgs e)
        {


        }

        private void btnRelatorio_Click(object sender, EventArgs e)
        {
            try
            {

                // Without read permission the method returns before any data is loaded.
                if (!UteisForms.Permissoes("R", this.Name, ConfigRetaguarda.IdLogin, "R"))
                {

                    MessageBox.Show("Usuário sem acesso a relatório!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;

                }

                // Exceptions from loading or showing the report are caught below and shown in an
                // error box.
                relatorio();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }

        }

        private void relatorio()
        {
            /// < Dados específicos para cada tipo de relatóro

            ArrayList arList = null;

            arList = CarregaDados();

            // The company data, the list and the "DtsEmpresa" name go to RelPadrao together with
            // the rptEmpresa.rdlc layout. ShowDialog blocks until the report is closed.
            RELATORIOS.RelPadrao frm = new RELATORIOS.RelPadrao(UteisEmpresa.DadosEmpresa, arList, "rptEmpresa.rdlc", "DtsEmpresa", "", "");
            frm.ShowDialog();
        }

        private ArrayList CarregaDados()
        {

            try
            {
                ConexaoSql conexaoSql = new ConexaoSql();
                using (SqlConnection conexaoSQL = conexaoSql.Open())
                {
                    EmpresaDAO dao = new EmpresaDAO(conexaoSQL);
                    ArrayList arList = new ArrayList();

                    foreach (Empresa tabela in dao.TodosRegistros(""))
                    {
                        arList.Add(tabela);
                    }

                    conexaoSql.Close();

                    return arList;
                }

            }
            catch (Exception e)
            {
                // On failure the message is shown and relatorio receives null instead of a list.
                MessageBox.Show(e.Message);
                return null;
            }
        }

        private void FrmEmpresa_Load(object sender, EventArgs e)
        {
            // Overrides the designer title, so the same form reads "Fazenda" when
            // UteisForms.Sistema is "FAZENDA" and "Empresa" otherwise.
            if (UteisForms.Sistema == "FAZENDA")
                this.Text = "Fazenda";
            else
                this.Text = "Empresa";
                      
        }

    }
}
