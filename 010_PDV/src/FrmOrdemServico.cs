/*
 * Builds the service order (ordem_servico) search list on FrmCadPadrao, joining each order to
 * pessoa and limiting rows to the current company and to TotalMaximoRegistroPesquisa. The
 * constructor calls InitializeComponent before carregaGradeLoad, since the designer sets
 * this.Name, the key for both the stored SELECT column list and the stored column formats. Results
 * go to the base form's sSqlPadrao, al_colunas and campos, with a FrmOrdemServicoDetalhe as the
 * detail form. The designer hides the report button and wires Activated to a handler here named
 * FrmOrcamento_Activated.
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
    public partial class FrmOrdemServico : FrmCadPadrao
    {
        public FrmOrdemServico()
        {
            InitializeComponent();

            carregaGradeLoad();
        }
        private void carregaGradeLoad()
        {
            // This connection serves only RetornaSql; carregaGrade opens its own connection later.
            using (var conn = new ConexaoSql().Open())
            {
                UteisForms u = new UteisForms(conn);
                string sSqlPadrao =
                      new FormataGradeDAO(conn).RetornaSql(this.Name);

                // For TotalMaximoRegistroPesquisa = 100 and IdEmpresa = 2, the text reads " SELECT
                // TOP 100 <stored columns> FROM ordem_servico O (NOLOCK) INNER JOIN pessoa P ...
                // WHERE o.empresa_id = 2". NOLOCK lets the search read rows that other
                // transactions have not yet committed.
                sSqlPadrao = " SELECT TOP " + ConfiguracaoSistema.TotalMaximoRegistroPesquisa + " " + sSqlPadrao +
                      @"                       FROM ordem_servico O (NOLOCK) 
                      INNER JOIN pessoa P (NOLOCK) ON (P.pessoa_id = O.pessoa_id) 
 WHERE o.empresa_id = " + UteisEmpresa.IdEmpresa;
                this.sSqlPadrao = sSqlPadrao;
            }
            // The "X" column is first in al_colunas because it is added before the stored formats.
            this.formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "X";
            formataColunaDataGrid.TamanhoColuna = "30"; // 130 ou 400
            formataColunaDataGrid.FormatoColuna = ""; // "HH:mm:ss" ou = dd/MM/yyyy";
            formataColunaDataGrid.InvisivelColuna = ""; // "N" = visivel
            formataColunaDataGrid.TravarColuna = ""; // "N"= pode modificar a coluna;
            formataColunaDataGrid.AlinharColuna = "";//"R" DIREITA E "C" CENTRALIZADO;

            this.al_colunas.Add(this.formataColunaDataGrid);

            this.carregaGrade();

            // CARREGA OS CAMPOS DA CONSULTA DE ACORDO COM A ORDEM DA GRADE
            this.campos.Add("O.ordem_servico_id");
            // There are fifteen fields in total, starting with O.ordem_servico_id; both
            // O.nome_cliente and the joined P.nome_pessoa are listed.
            this.campos.Add("O.data_emissao");
            this.campos.Add("O.data_abertura");
            this.campos.Add("O.data_fechamento");
            this.campos.Add("O.nome_cliente");
            this.campos.Add("O.modelo");
            this.campos.Add("O.placa");
            this.campos.Add("O.numero_serie");
            this.campos.Add("O.subtotal");
            this.campos.Add("O.descontos");
            this.campos.Add("O.total");
            this.campos.Add("O.status_ordem_servico");
            this.campos.Add("P.nome_pessoa");
            this.campos.Add("O.defeito_reclamado");
            this.campos.Add("O_pre_venda_id");

            this.sColunaTab = "Cliente";
            // One detail form instance is made per list form, here at construction.
            this.Formulario = new FrmOrdemServicoDetalhe();
        }

        /// <summary>
        /// Each FormataGrade row becomes a fresh FormataColunaDataGrid appended after "X", and the
        /// field is left pointing at the last one. Exceptions show as full text, and construction
        /// continues with the columns loaded before the failure.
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
            // FormPadrao is static, so "PDV" stays set for later readers until something else
            // changes it.
            UteisForms.FormPadrao = "PDV";
            MenuSistema.menuPrincipal("PDV.FrmOrdemServicoDetalhe", "", UteisForms.ModuloSistema);
        }

        private void btnRelatorio_Click(object sender, EventArgs e)
        {
            try
            {
                // Without the "R" right the user gets a message and relatorio never runs. Other
                // exceptions show only their message text.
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
