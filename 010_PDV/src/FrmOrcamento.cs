/*
 * Builds the budget (orcamento) search list on FrmCadPadrao by filling the base form's shared
 * members: the query in sSqlPadrao, column formats in al_colunas, the field list in campos and the
 * detail form in Formulario. InitializeComponent must run first, because this.Name, set by the
 * designer, selects the stored column layout. The New button opens the detail screen by its type
 * name, and the report button checks the "R" right before calling relatorio.
 */
using System;
using System.Windows.Forms;
using FORMSPADRAO;
using DB;
using System.Data.SqlClient;
using UTEIS;
using DAO;
using POJOS;

namespace PDV
{
    public partial class FrmOrcamento : FrmCadPadrao
    {
        public FrmOrcamento()
        {
            InitializeComponent();

            carregaGradeLoad();
        }
        private void carregaGradeLoad()
        {
            using (var conn = new ConexaoSql().Open())
            {
                UteisForms u = new UteisForms(conn);
                string sSqlPadrao =
                      new FormataGradeDAO(conn).RetornaSql(this.Name);

                // With TotalMaximoRegistroPesquisa = 200 and stored columns "O.orcamento_id,
                // P.nome_pessoa", the text becomes " SELECT TOP 200 O.orcamento_id, P.nome_pessoa
                // FROM orcamento O (NOLOCK) INNER JOIN pessoa ... WHERE o.empresa_id = 3". The
                // inner join drops budgets that have no matching pessoa row.
                sSqlPadrao = " SELECT TOP " + ConfiguracaoSistema.TotalMaximoRegistroPesquisa + " " + sSqlPadrao +
                      @"                       FROM orcamento O (NOLOCK) 
                       INNER JOIN pessoa P (NOLOCK) ON (P.pessoa_id = O.pessoa_id)
 WHERE o.empresa_id = " + UteisEmpresa.IdEmpresa;
                // The local variable shadows the field, so this. is what stores the query on the
                // base form.
                this.sSqlPadrao = sSqlPadrao;
            }
            // The fixed "X" entry goes into al_colunas before carregaGrade runs, so it comes
            // before every stored column.
            this.formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "X";
            formataColunaDataGrid.TamanhoColuna = "30"; // 130 ou 400
            formataColunaDataGrid.FormatoColuna = ""; // "HH:mm:ss" ou = dd/MM/yyyy";
            formataColunaDataGrid.InvisivelColuna = ""; // "N" = visivel
            formataColunaDataGrid.TravarColuna = ""; // "N"= pode modificar a coluna;
            formataColunaDataGrid.AlinharColuna = "";//"R" DIREITA E "C" CENTRALIZADO;

            this.al_colunas.Add(this.formataColunaDataGrid);

            this.carregaGrade();
            //CAMPOS
            this.campos.Add("O.orcamento_id");
            this.campos.Add("P.NOME_PESSOA");
            this.campos.Add("O.data_emissao");
            this.campos.Add("O.subtotal");
            this.campos.Add("O.acrescimos");
            this.campos.Add("O.descontos");
            this.campos.Add("O.total_orcamento");

            this.sColunaTab = "Cliente";
            this.Formulario = new FrmOrcamentoDetalhe();
        }

        /// <summary>
        /// Each stored row gets its own FormataColunaDataGrid, so the list entries are separate
        /// objects. Any failure is shown as the full exception text, and the constructor carries on
        /// with the columns added so far.
        /// </summary>
        private void carregaGrade()
        {
            string t_formulario = this.Name;
            try
            {
                ConexaoSql con = new ConexaoSql();
                using (SqlConnection sqlCon = con.Open())
                {
                    FormataGradeDAO formataGradeDAO = new FormataGradeDAO(sqlCon);

                    foreach (POJOS.FormataGrade dado in formataGradeDAO.TodosRegistros(t_formulario))
                    {
                        this.formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();

                        this.formataColunaDataGrid.NomeColuna = dado.NomeColuna;
                        this.formataColunaDataGrid.TamanhoColuna = dado.TamanhoColuna;
                        this.formataColunaDataGrid.FormatoColuna = dado.FormatoColuna;
                        this.formataColunaDataGrid.InvisivelColuna = dado.InvisivelColuna;
                        this.formataColunaDataGrid.TravarColuna = dado.TravarColuna;
                        this.formataColunaDataGrid.AlinharColuna = dado.AlinharColuna;

                        this.al_colunas.Add(this.formataColunaDataGrid);
                    }
                    con.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }

        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            UteisForms.FormPadrao = "PDV";
            MenuSistema.menuPrincipal("PDV.FrmOrcamentoDetalhe", "", UteisForms.ModuloSistema);
        }

        /// <summary>
        /// A user without the "R" right gets an information message and no report. Errors from the
        /// check or from the report show only their message.
        /// </summary>
        private void btnRelatorio_Click(object sender, EventArgs e)
        {
            try
            {
                if (!UteisForms.Permissoes("R", this.Name, ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a relatório!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                relatorio();
            }
            catch (Exception aux)
            {
                System.Windows.Forms.MessageBox.Show(aux.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void FrmOrcamento_Activated(object sender, EventArgs e)
        {

        }
    }
}
