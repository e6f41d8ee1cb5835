/*
 * Builds the promotion list screen. The constructor composes sSqlPadrao as a TOP-limited SELECT
 * over promocao, using the column text stored for this form. When a system flag asks for it, the
 * query is restricted to the current company. It then fills al_colunas with an "X" column followed
 * by the stored layouts, names eleven columns in campos (promocao_id through the seven weekday
 * flags), and sets FrmPromocaoDetalhe as Formulario. Activation calls carregaDados with an empty
 * string, New routes through MenuSistema, and the report button checks the "R" permission before
 * loading every promotion into rptPromocao.rdlc.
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
    public partial class FrmPromocao : FORMSPADRAO.FrmCadPadrao
    {
        public FrmPromocao()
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

                String sql = formataGradeDAO.RetornaSql(Name);

                // The company filter is built up front but appended only when
                // separar_promocao_semanal is "S".
                string clausula_separar_promocao_semanal = "   WHERE empresa_id = " + UteisEmpresa.IdEmpresa.ToString();

                string clausula1 = " SELECT TOP " + ConfiguracaoSistema.TotalMaximoRegistroPesquisa + " " +
                            sql + " FROM promocao (NOLOCK) ";

                // With a limit of 500, IdEmpresa 3 and the flag "S", the query ends "FROM promocao
                // (NOLOCK)    WHERE empresa_id = 3". Any other flag value, null included, leaves
                // out the WHERE clause, so rows of every empresa_id are listed.
                if (ConfiguracaoSistema.separar_promocao_semanal == "S")
                {
                    sSqlPadrao = clausula1 + clausula_separar_promocao_semanal;
                }
                else
                {
                    sSqlPadrao = clausula1;
                }

                                    
            }

            #region COLUNAS EXTRAS

            // This entry is added before carregaGrade runs, so "X" precedes the stored columns in
            // al_colunas.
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

            campos.Add("promocao_id");
            campos.Add("nome_promocao");
            campos.Add("data_inicial");
            campos.Add("data_final");
            campos.Add("domingo");
            campos.Add("segunda");
            campos.Add("terca");
            campos.Add("quarta");
            campos.Add("quinta");
            campos.Add("sexta");

            campos.Add("sabado");

            // sColunaTab holds the header text "Nome", and nomeDaColuna holds the matching column,
            // nome_promocao.
            sColunaTab = "Nome";
            nomeDaColuna = "nome_promocao";
            Formulario = new FrmPromocaoDetalhe();
        }

        /// <summary>
        /// Copies each stored FormataGrade row for this screen into a new FormataColunaDataGrid and
        /// appends it to al_colunas in stored order. A failure shows the full exception text, and
        /// entries appended before it remain.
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
                        // A new instance is needed for each row because formataColunaDataGrid is
                        // one shared field. Reusing it would leave every entry holding the last
                        // row's values.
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

        /// <summary>
        /// Sets FormPadrao to "ESTOQUE", then passes the detail form's fully qualified type name to
        /// MenuSistema.menuPrincipal.
        /// </summary>
        private void btnNovo_Click(object sender, EventArgs e)
        {
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmPromocaoDetalhe", "", "RETAGUARDA");
        }

        /// <summary>
        /// Runs carregaDados with an empty string on every activation, including a return from the
        /// detail form.
        /// </summary>
        private void FrmPromocao_Activated(object sender, EventArgs e)
        {
            carregaDados("");
        }

        private void btnRelatorio_Click(object sender, EventArgs e)
        {
            try
            {
                // A user without report permission gets a notice, and no data is read. Any
                // exception from the check or the report appears in an error box.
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
                                                                        "rptPromocao.rdlc", "DtsPromocao", string.Empty, string.Empty);
            relPadrao.ShowDialog();
        }

        /// <summary>
        /// Reads every promotion through PromocaoDAO with an empty argument and copies them into
        /// the ArrayList that RelPadrao receives. On error it shows the message and returns null,
        /// and relatorio passes that null on as the report data.
        /// </summary>
        private ArrayList CarregaDados()
        {
            try
            {
                ConexaoSql conexaoSql = new ConexaoSql();

                using (SqlConnection cn = conexaoSql.Open())
                {
                    PromocaoDAO cliDAO = new PromocaoDAO(cn);

                    ArrayList cliLis = new ArrayList();

                    List<Promocao> clis  = new List<Promocao>(cliDAO.TodosRegistros(string.Empty));

                    foreach (Promocao cli in clis)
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

    }
}
