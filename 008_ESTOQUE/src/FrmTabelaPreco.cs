/*
 * Lists price table records in the inherited search grid and opens the detail form for new or
 * chosen ones. The constructor builds the query text from the select list stored for this form's
 * name, adds a fixed "X" column, and then appends one column per stored layout row. The fields
 * passed to the detail form are tabela_preco_id, nome and percentual. The report button checks the
 * "R" permission, then loads every price table through TabelaPrecoDAO and hands the list to
 * RelPadrao.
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

namespace ESTOQUE
{
    public partial class FrmTabelaPreco : FORMSPADRAO.FrmCadPadrao
    {
        public FrmTabelaPreco()
        {
            InitializeComponent();
            // Runs right after InitializeComponent, so the query, columns and detail form exist
            // before the form is shown.
            carregaGradeLoad();
        }
        private void carregaGradeLoad()
        {
            
            using (System.Data.SqlClient.SqlConnection cn = new ConexaoSql().Open())
            {
                UteisForms uteisForms = new UteisForms(cn);
                Parametro parametro = UteisForms.carregaParametro();
                int i = parametro.TotalMaximoRegistroPesquisa;
                string j = parametro.PesquisaInstanea;
                // The select list is keyed by this.Name, "FrmTabelaPreco", so renaming the form
                // changes which stored layout is read.
                string sFormata = new FormataGradeDAO(cn).RetornaSql(this.Name);
                // With a cap of 500 and a select list "tabela_preco_id, nome", the text becomes "
                // SELECT TOP 500 tabela_preco_id, nome   FROM tabela_preco  (NOLOCK) "; the SQL
                // Server NOLOCK hint reads without shared locks and can return uncommitted rows.
                sSqlPadrao = " SELECT TOP " + ConfiguracaoSistema.TotalMaximoRegistroPesquisa + " " + sFormata + "  " +
                    " FROM tabela_preco  (NOLOCK) ";

            }
            // Added before any stored column, so "X" stays first in al_colunas.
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
            campos.Add("tabela_preco_id");
            campos.Add("nome");
            campos.Add("percentual");
          

            // Pairs the grid caption "Nome" with the column nome for the inherited search.
            sColunaTab = "Nome";
            nomeDaColuna = "nome";
           

            Formulario = new FrmTabelaPrecoDetalhe();
        }
       
        /// <summary>
        /// Copies each FormataGrade row stored for this form into a new FormataColunaDataGrid and
        /// appends it to al_colunas in the order returned; on an exception the full exception text
        /// is shown and columns already added stay in the list.
        /// </summary>
        private void carregaGrade()
        {
            string nomeForm = this.Name;

            try
            {
                ConexaoSql cx = new ConexaoSql();

                using (System.Data.SqlClient.SqlConnection cn = cx.Open())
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
            // The detail form is opened by its type name through the menu helper, after FormPadrao
            // is set to "ESTOQUE".
            UTEIS.MenuSistema.menuPrincipal("ESTOQUE.FrmTabelaPrecoDetalhe", "", "RETAGUARDA");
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
            RelPadrao rel = new RelPadrao(UTEIS.UteisEmpresa.DadosEmpresa,filtro, "rptTabelaPreco.rdlc", "DtsTabelaPreco", "", "");
            // RelPadrao gets the company data, the list, "rptTabelaPreco.rdlc" and
            // "DtsTabelaPreco"; if CarregaDados failed, it has already shown the error and the
            // list is null.
            rel.ShowDialog();
        }

        private ArrayList CarregaDados()
        {
            try
            {
                //*** instanciar objeto de conexão com o banco de dados
                ConexaoSql cx = new ConexaoSql();

                using (System.Data.SqlClient.SqlConnection cn = cx.Open())
                {

                    TabelaPrecoDAO entidadeDAO = new TabelaPrecoDAO(cn);
                    ArrayList registros = new ArrayList();
                    foreach (POJOS.TabelaPreco produtoCarregado in entidadeDAO.TodosRegistros(""))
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
