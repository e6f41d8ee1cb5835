/*
 * Configures the base list form for the banco table: it builds the grid's SQL and column layout,
 * names the fields and the detail form for the base class, and offers a permission-checked report.
 * The constructor runs InitializeComponent before carregaGradeLoad because the layout queries are
 * keyed on this.Name, which the designer sets. carregaGradeLoad writes sSqlPadrao and the first
 * al_colunas entry, then carregaGrade appends the stored formats to the same list. Each activation
 * reruns the base carregaDados, and the report path goes btnRelatorio_Click, relatorio,
 * CarregaDados.
 */
using DAO;
using DB;
using FORMSPADRAO;
using POJOS;
using RELATORIOS;
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Windows.Forms;
using UTEIS;

namespace FINANCEIRO
{
    public partial class FrmBanco : FORMSPADRAO.FrmCadPadrao
    {
        public FrmBanco()
        {
            InitializeComponent();
            carregaGradeLoad();
        }
        private void carregaGradeLoad()
        {
            using (SqlConnection ConexaoAberta = new ConexaoSql().Open())
            {
                UteisForms formpadrao = new UteisForms(ConexaoAberta);
                Parametro _param = UteisForms.carregaParametro();
                int TotalPesquisa = _param.TotalMaximoRegistroPesquisa;
                string PesquisaInstanea = _param.PesquisaInstanea;
                String StringColum = new FormataGradeDAO(ConexaoAberta).RetornaSql(this.Name);

                // The row cap comes from ConfiguracaoSistema and the column list from
                // FormataGradeDAO.RetornaSql for this form's name; with a cap of 500 and a list of
                // "banco_id, nome_banco" the text becomes " SELECT TOP 500 banco_id, nome_banco
                // FROM banco (NOLOCK) ".
                sSqlPadrao = " SELECT TOP " + ConfiguracaoSistema.TotalMaximoRegistroPesquisa + " " + StringColum + "  FROM banco (NOLOCK) ";
            }
            // Added before carregaGrade runs, so this 30-wide X column is the first entry of
            // al_colunas, ahead of the stored layout.
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "X";
            formataColunaDataGrid.TamanhoColuna = "30";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            carregaGrade();
            // These values and the detail form instance go into members declared in FrmCadPadrao.
            campos.Add("banco_id");
            campos.Add("nome_banco");
            campos.Add("codbanco");
            sColunaTab = "Banco";
            nomeDaColuna = "nome_banco";
            Formulario = new FrmBancoDetalhe();
        }
        private void carregaGrade()
        {
            // This local Formulario holds the form name and hides the inherited Formulario field
            // inside this method.
            string Formulario = this.Name;
            try
            {
                ConexaoSql conexaoSql = new ConexaoSql();
                using (var Conexao = conexaoSql.Open())
                {
                    FormataGradeDAO formataGradeDAO = new FormataGradeDAO(Conexao);
                    // One column format per stored row for this form name, appended in the order
                    // the DAO returns them.
                    foreach (FormataGrade item in formataGradeDAO.TodosRegistros(Formulario))
                    {
                        formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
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
                // On failure the full exception text is shown, and any columns added before the
                // error stay in al_colunas.
                MessageBox.Show(ex.ToString());
            }
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            UteisForms.FormPadrao = "FINANCEIRO";
            // The detail form is opened through the menu helper by its full type name.
            MenuSistema.menuPrincipal("FINANCEIRO.FrmBancoDetalhe", "", "RETAGUARDA");
        }
        private void btnRelatorio_Click(object sender, EventArgs e)
        {
            try
            {
                // Report access is checked for the logged-in user on this form's name; without it
                // only an information message appears.
                if (UteisForms.Permissoes("R", this.Name, ConfigRetaguarda.IdLogin, "R"))
                {
                    relatorio();
                }
                else
                {
                    MessageBox.Show("Usuário sem acesso a relatório!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private void relatorio()
        {
            ArrayList Al = null;

            // If loading failed, CarregaDados has already shown the error and Al is null here.
            Al = CarregaDados();
            RelPadrao VendasRPT = new RelPadrao(UteisEmpresa.DadosEmpresa, Al, "rptBanco.rdlc", "DtsBanco", "", "");
            VendasRPT.ShowDialog();
        }
        private ArrayList CarregaDados()
        {
            try
            {
                ConexaoSql connDB = new ConexaoSql();

                using (SqlConnection ConexaoAberta = connDB.Open())
                {
                    BancoDAO bancoDAO = new BancoDAO(ConexaoAberta);
                    ArrayList Al = new ArrayList();
                    // Copies each Banco the DAO returns into the untyped ArrayList that relatorio
                    // hands to RelPadrao.
                    foreach (Banco s in bancoDAO.TodosRegistros(""))
                    {
                        Al.Add(s);
                    }
                    connDB.Close();
                    return Al;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return null;
            }
        }

        private void FrmBanco_Activated(object sender, EventArgs e)
        {
            // Runs on every activation, including when focus comes back from the detail form, and
            // calls the base carregaDados with an empty argument each time.
            base.carregaDados("");
        }
    }
}
