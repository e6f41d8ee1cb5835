/*
 * Lists supplier product exchange records whose data_baixa is null, on top of a standard
 * registration form base. The constructor builds the grid query and the column layout once. It
 * reads the stored column SQL for this form's name, adds a TOP limit, and appends the joins and
 * the null-data_baixa filter. It then puts a fixed 30-wide "X" column ahead of the stored column
 * formats, registers the search fields and sets the detail form. Each activation reloads the grid
 * with an empty filter, and the two buttons open the detail screen or print a report.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using DAO;
using DB;
using FORMSPADRAO;
using POJOS;
using UTEIS;
using RELATORIOS;
namespace ESTOQUE
{
    public partial class FrmTrocaProdutoFornecedor : FrmCadPadrao
    {
        public FrmTrocaProdutoFornecedor()
        {
            InitializeComponent();
            // Runs before the form is first shown, so sSqlPadrao and al_colunas are ready when
            // Activated calls carregaDados.
            carregaGradeLoad();
        }
        private void carregaGradeLoad() {
            using (SqlConnection vConn = new ConexaoSql().Open()) {
                var uteisForms = new UteisForms(vConn);
                Parametro parametro = UteisForms.carregaParametro();
                int totalRegitro = parametro.TotalMaximoRegistroPesquisa;
                string pesquisaInstantanea = parametro.PesquisaInstanea;
                string sSqlPadrao = new FormataGradeDAO(vConn).RetornaSql(this.Name);
                // The TOP value comes from ConfiguracaoSistema, not from the parameter read above.
                // The stored column text sits directly before tf.usuario_alteracao_id, so it must
                // end with a comma for the SELECT to parse; with a limit of 100 the query starts
                // "SELECT TOP 100 ".
                this.sSqlPadrao = " SELECT TOP " + ConfiguracaoSistema.TotalMaximoRegistroPesquisa + " " + sSqlPadrao +
                " tf.usuario_alteracao_id " +
                "   FROM troca_produto_fornecedor tf (NOLOCK) " +
                "   INNER JOIN pessoa f ON (f.pessoa_id = tf.fornecedor_id )  " +
                "  INNER JOIN produto p ON (p.produto_id = tf.produto_id) WHERE  tf.data_baixa IS NULL ";

            }
            // Added before carregaGrade runs, so "X" stays the first entry in al_colunas.
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "X";
            formataColunaDataGrid.TamanhoColuna = "30";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            carregaGrade();
            campos.Add("tf.troca_produto_fornecedor_id");
            campos.Add("tf.fornecedor_id");
            campos.Add("f.nome_pessoa");
            campos.Add("tf.data_lancamento");
            campos.Add("tf.data_baixa");
            campos.Add("tf.produto_id");
            campos.Add("p.nome_produto");
            campos.Add("tf.quantidade");
            campos.Add("tf.preco_custo");
            campos.Add("tf.observacao");
            sColunaTab = "Código Fornecedor";

            Formulario = new FrmTrocaProdutoFornecedorDetalhe();
        }

        /// <summary>
        /// Opens its own connection and adds one column format per stored row for this form's name.
        /// On error it shows the full exception text and keeps any columns already added.
        /// </summary>
        private void carregaGrade()
        {
            string vName = this.Name;
            try
            {
                ConexaoSql conexaoSql = new ConexaoSql();
                using (SqlConnection vConn = conexaoSql.Open())
                {
                    foreach (FormataGrade vO in new FormataGradeDAO(vConn).TodosRegistros(vName))
                    {
                        formataColunaDataGrid = new FormataColunaDataGrid();
                        formataColunaDataGrid.NomeColuna = vO.NomeColuna;
                        formataColunaDataGrid.TamanhoColuna = vO.TamanhoColuna;
                        formataColunaDataGrid.FormatoColuna = vO.FormatoColuna;
                        formataColunaDataGrid.InvisivelColuna = vO.InvisivelColuna;
                        formataColunaDataGrid.TravarColuna = vO.TravarColuna;
                        formataColunaDataGrid.AlinharColuna = vO.AlinharColuna;
                        al_colunas.Add(formataColunaDataGrid);
                    }
                    conexaoSql.Close();
                }
            }
            catch (Exception et)
            {
                MessageBox.Show(et.ToString());
            }
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            UteisForms.FormPadrao = ("ESTOQUE");
            // The detail form is opened by its full type name through the main menu, after the
            // default module is set.
            MenuSistema.menuPrincipal("ESTOQUE.FrmTrocaProdutoFornecedorDetalhe", "", "RETAGUARDA");
        }

        private void btnRelatorio_Click(object sender, EventArgs e)
        {

            try
            {
                // Proceeds only if the current login holds report permission for this form;
                // otherwise it shows a notice and returns.
                if (!UteisForms.Permissoes("R", this.Name, ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a relatório!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                relatorio();
              
            }
            catch (Exception vErro)
            {
                MessageBox.Show(vErro.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        private void FrmTrocaProdutoFornecedor_Activated(object sender, EventArgs e)
        {
            // Reloads on every activation, so the list reflects changes once focus returns from
            // the detail screen.
            carregaDados("");
        }
    }
}
