/*
 * Builds the product-location list screen. The constructor reads the parameter record, gets this
 * form's stored column text from FormataGradeDAO, and composes sSqlPadrao as a TOP-limited SELECT
 * over produto_localizacao. It then fills al_colunas with a fixed "X" column followed by the
 * stored column layouts, names the id and name columns in campos, and sets
 * FrmProdutoLocalizacaoDetalhe as Formulario. Each activation calls carregaDados with an empty
 * string. The New button routes to the detail form through MenuSistema, and the report button
 * checks the "R" permission before loading every location into a report.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DB;
using System.Windows.Forms;
using System.Data.SqlClient;
using UTEIS;
using POJOS;
using DAO;
using ESTOQUE;

namespace ESTOQUE
{
    public partial class FrmProdutoLocalizacao : FORMSPADRAO.FrmCadPadrao
    {
        public FrmProdutoLocalizacao()
        {
            InitializeComponent();
            carregaGradeLoad();

        }

        private void carregaGradeLoad()
        {
            int vTotalMaximoRegistroPesquisa = 0;
            string vPesquisaInstanea = null;

            using (SqlConnection cn = new ConexaoSql().Open())
            {
                UteisForms uteisForms = new UteisForms(cn);
                Parametro vParametro = UteisForms.carregaParametro();

                vTotalMaximoRegistroPesquisa = vParametro.TotalMaximoRegistroPesquisa;
                vPesquisaInstanea = vParametro.PesquisaInstanea;

                FormataGradeDAO formataGradeDAO = new FormataGradeDAO(cn);

                // The text returned for this form's Name is placed between "SELECT TOP n" and
                // "FROM", so it has to be a select list.
                String sql = formataGradeDAO.RetornaSql(Name);

                // With a limit of 500 and a select list "produto_localizacao_id,
                // nome_localizacao", the result is " SELECT TOP 500 produto_localizacao_id,
                // nome_localizacao   FROM produto_localizacao (NOLOCK) ". NOLOCK lets SQL Server
                // read without shared locks, so uncommitted rows can appear.
                sSqlPadrao = " SELECT TOP "+ ConfiguracaoSistema .TotalMaximoRegistroPesquisa + " "
                           + sql + "   FROM produto_localizacao (NOLOCK) ";
            }

            #region COLUNAS EXTRAS

            // This entry is added before carregaGrade runs, so "X" comes ahead of the stored
            // columns that carregaGrade appends.
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "X";
            formataColunaDataGrid.TamanhoColuna = "30";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            #endregion



            carregaGrade();

            campos.Add("produto_localizacao_id");
            campos.Add("nome_localizacao");

            sColunaTab = "Nome Localização";

            Formulario = new FrmProdutoLocalizacaoDetalhe();
        }

        /// <summary>
        /// Copies each stored FormataGrade row for this screen into a new FormataColunaDataGrid and
        /// appends it to al_colunas in stored order. On failure it shows the full exception text,
        /// and any entries appended before the failure stay in the list.
        /// </summary>
        private void carregaGrade()
        {
            #region FORMATA GRADE

            string Tela = Name;
            try
            {
                ConexaoSql conexaoSql = new ConexaoSql();

                using (SqlConnection cn = conexaoSql.Open())
                {
                    FormataGradeDAO formataGradeDAO = new FormataGradeDAO(cn);

                    List<FormataGrade> formataGrades  = new List<FormataGrade>(formataGradeDAO.TodosRegistros(Tela));

                    foreach (FormataGrade item in formataGrades)
                    {
                        // A fresh instance is needed for each row because formataColunaDataGrid is
                        // a single field. Reusing one object would leave every list entry holding
                        // the last row's values.
                        formataColunaDataGrid = new FormataColunaDataGrid();
                        formataColunaDataGrid.NomeColuna = item.NomeColuna;
                        formataColunaDataGrid.TamanhoColuna = item.TamanhoColuna;
                        formataColunaDataGrid.FormatoColuna = item.FormatoColuna;
                        formataColunaDataGrid.InvisivelColuna = item.InvisivelColuna;
                        formataColunaDataGrid.TravarColuna = item.TravarColuna;
                        formataColunaDataGrid.AlinharColuna = item.AlinharColuna;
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
        #endregion

        private void btnNovo_Click(object sender, EventArgs e)
        {
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmProdutoLocalizacaoDetalhe", "", "RETAGUARDA");
        }

        private void btnRelatorio_Click(object sender, EventArgs e)
        {
            try
            {
                // A user without report permission gets a notice, and no data is read. Exceptions
                // from the check or from the report are shown in an error box.
                if (!UteisForms.Permissoes("R", Name, ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a relatório!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                relatorio();

            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        private void relatorio()
        {
            ArrayList vRelatorio = null;
            vRelatorio = CarregaDados();

            RELATORIOS.RelPadrao relPadrao = new RELATORIOS.RelPadrao(UteisEmpresa.DadosEmpresa, vRelatorio,
                                                                        "rptProdutoLocalizacao.rdlc", "DtsProdutoLocalizacao", string.Empty, string.Empty);
            relPadrao.ShowDialog();
        }

        /// <summary>
        /// Reads all locations through ProdutoLocalizacaoDAO with an empty argument and copies them
        /// into the ArrayList handed to RelPadrao. On any error it shows the message and returns
        /// null, and relatorio passes that null on as the report data.
        /// </summary>
        private ArrayList CarregaDados()
        {
            try
            {
                ConexaoSql conexaoSql = new ConexaoSql();

                using (SqlConnection cn = conexaoSql.Open())
                {
                    ProdutoLocalizacaoDAO cliDAO = new ProdutoLocalizacaoDAO(cn);

                    ArrayList cliLis = new ArrayList();

                    List<ProdutoLocalizacao> clis  = new List<ProdutoLocalizacao>(cliDAO.TodosRegistros(string.Empty));

                    foreach (ProdutoLocalizacao cli in clis)
                    {
                        cliLis.Add(cli);
                    }
                    conexaoSql.Close();

                    return cliLis;
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message);
                return null;
            }
        }

        /// <summary>
        /// Runs carregaDados with an empty string on every activation, including a return from the
        /// detail form.
        /// </summary>
        private void FrmProdutoLocalizacao_Activated(object sender, EventArgs e)
        {
            carregaDados("");
        }

    }
}
