/*
 * Lists substance records in the inherited search grid and opens the detail form for new or chosen
 * records. The constructor builds everything once: carregaGradeLoad composes sSqlPadrao from the
 * select list that FormataGradeDAO stores for this form's name, adds a fixed "X" column, and then
 * carregaGrade appends one column per stored layout row. Each activation calls the inherited
 * carregaDados with an empty string. The report button checks the "R" permission, then loads every
 * substance through SubstanciaDAO and hands the list to RelPadrao.
 */
using System;
using System.Windows.Forms;
using DB;
using DAO;
using POJOS;
using UTEIS;
using System.Collections;
using System.Linq;
using BLL;
using RELATORIOS;
using System.Data.SqlClient;

namespace ESTOQUE
{
    public partial class FrmSubstancia : FORMSPADRAO.FrmCadPadrao
    {
        public FrmSubstancia()
        {
            InitializeComponent();
            // Runs right after InitializeComponent, so the query text, columns and detail form
            // exist before the Activated handler first calls carregaDados.
            carregaGradeLoad();
        }
        private void carregaGradeLoad()
        {
            using (SqlConnection cn = new ConexaoSql().Open())
            {
                UteisForms uteisForms = new UteisForms(cn);
                Parametro parametro = UteisForms.carregaParametro();
                int i = parametro.TotalMaximoRegistroPesquisa;
                string j = parametro.PesquisaInstanea;
                // The select list is looked up by this.Name, which the designer sets to
                // "FrmSubstancia", so renaming the form changes which stored layout is read.
                string sFormata = new FormataGradeDAO(cn).RetornaSql(this.Name);
                // With a cap of 500 and a select list "substancia_id, nome_substancia", the text
                // becomes " SELECT TOP 500 substancia_id, nome_substancia  FROM substancia".
                sSqlPadrao = " SELECT TOP " + ConfiguracaoSistema.TotalMaximoRegistroPesquisa + " " + sFormata + " " +
                    " FROM substancia";
            }
            // The "X" column goes into al_colunas before any stored column, so it stays first; its
            // other settings are empty strings.
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "X";
            formataColunaDataGrid.TamanhoColuna = "30";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);
            // Must follow the "X" column, because carregaGrade only appends.
            carregaGrade();
            //**** nomes dos campos que serao passados para o formulario de detalhe
            campos.Add("substancia_id");
            campos.Add("nome_substancia");


            // Pairs the grid caption "Nome" with the column nome_substancia for the inherited
            // search.
            sColunaTab = "Nome";
            nomeDaColuna = "nome_substancia";


            // One detail form instance is created here and kept in Formulario.
            Formulario = new FrmSubstanciaDetalhe();
        }

        private void carregaGrade()
        {
            string nomeForm = this.Name;

            try
            {
                ConexaoSql cx = new ConexaoSql();

                using (SqlConnection cn = cx.Open())
                {
                    //carregar do banco
                    FormataGradeDAO formataGradeDAO = new FormataGradeDAO(cn);
                    ArrayList registros = new ArrayList(formataGradeDAO.TodosRegistros(nomeForm).ToList());
                    foreach (FormataGrade formataGrade in registros)
                    {

                        formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
                        formataColunaDataGrid.NomeColuna = formataGrade.NomeColuna;
                        formataColunaDataGrid.TamanhoColuna = formataGrade.TamanhoColuna;
                        formataColunaDataGrid.FormatoColuna = formataGrade.FormatoColuna;
                        formataColunaDataGrid.InvisivelColuna = formataGrade.InvisivelColuna;
                        formataColunaDataGrid.TravarColuna = formataGrade.TravarColuna;
                        formataColunaDataGrid.AlinharColuna = formataGrade.AlinharColuna;
                        al_colunas.Add(formataColunaDataGrid);
                    }

                    cx.Close();
                }
            }
            catch (Exception x)
            {
                MessageBox.Show(x.ToString());
            }
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            UTEIS.UteisForms.FormPadrao = "ESTOQUE";
            UTEIS.MenuSistema.menuPrincipal("ESTOQUE.FrmSubstanciaDetalhe", "", "RETAGUARDA");
        }

        private void FrmSubstancia_Activated(object sender, EventArgs e)
        {
            // Runs on every activation, not just the first.
            carregaDados("");
        }

        private void btnRelatorio_Click(object sender, EventArgs e)
        {
            try
            {
                // A false answer for the logged-in IdLogin stops before any data is read.
                if (UteisForms.Permissoes("R", this.Name, ConfigRetaguarda.IdLogin, "R") == false)
                {
                    MessageBox.Show("Usuário sem acesso a relatório!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                relatorio();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void relatorio()
        {
            //Carrega Dados de acordo com o filtro
            ArrayList filtro = null;
            filtro = CarregaDados();

            //Chama Relatório
            RelPadrao rel = new RelPadrao(UTEIS.UteisEmpresa.DadosEmpresa, filtro, "rptSubstancia.rdlc", "DtsSubstancia", "", "");
            // RelPadrao gets the company data, the list, the layout "rptSubstancia.rdlc" and the
            // data set name "DtsSubstancia"; if CarregaDados failed, it has already shown the
            // error and the list passed here is null.
            rel.ShowDialog();
        }


        private ArrayList CarregaDados()
        {
            try
            {
                //*** instanciar objeto de conexão com o banco de dados
                ConexaoSql cx = new ConexaoSql();

                using (SqlConnection cn = cx.Open())
                {
                    SubstanciaDAO entidadeDAO = new SubstanciaDAO(cn);
                    ArrayList registros = new ArrayList();
                    foreach (Substancia produtoCarregado in entidadeDAO.TodosRegistros(""))
                    {
                        registros.Add(produtoCarregado);
                    }

                    cx.Close();
                    return registros;
                }
            }
            catch (Exception x)
            {
                MessageBox.Show(x.Message);
                return null;
            }
        }
    }
}
