/*
 * Lists stock transfers between companies and stock locations in the grid inherited from
 * FrmCadPadrao. The constructor builds the base query from a field list stored under this form's
 * Name, capped at TotalMaximoRegistroPesquisa rows, and joins each transfer to its origin and
 * destination company and stock location. It then fills al_colunas with a checkbox column followed
 * by the stored column formats, and registers the searchable fields, the id column and the detail
 * form. The New button opens FrmTransferenciaDetalhe through the system menu.
 */
using System;
using System.Windows.Forms;

namespace ESTOQUE
{
    public partial class FrmTransferencia : FORMSPADRAO.FrmCadPadrao
    {
        public FrmTransferencia()
        {
            InitializeComponent();
            carregaGradeLoad();
        }

        private void carregaGradeLoad()
        {
            using (var cDatabase = new DB.ConexaoSql().Open())
            {
                new UTEIS.UteisForms(cDatabase);
                // Both the field list here and the column formats in carregaGrade are looked up by
                // this form's Name, so they come from the same stored configuration.
                string sTabelaFormatacaoGrade = Name;
                string fields = new DAO.FormataGradeDAO(cDatabase).RetornaSql(sTabelaFormatacaoGrade);
                string topRecords = POJOS.ConfiguracaoSistema.TotalMaximoRegistroPesquisa;


                // The stored fields go between TOP and FROM, so they must use the aliases declared
                // here: a for the transfer, e1/e2 for origin and destination company, la/lb for
                // origin and destination location.
                sSqlPadrao = " SELECT TOP " + topRecords + " " + fields + " FROM " +
                             " transferencia a (NOLOCK) " +
                             " INNER JOIN empresa e1 on a.empresa_origem = e1.empresa_id " +
                             " INNER JOIN empresa e2 on a.empresa_destino = e2.empresa_id " +
                             " INNER JOIN local_estoque la on a.local_estoque_origem = la.local_estoque_id " +
                             " INNER JOIN local_estoque lb on a.local_estoque_destino = lb.local_estoque_id ";

                //adiciona check box
                formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
                formataColunaDataGrid.NomeColuna = "X";
                formataColunaDataGrid.TamanhoColuna = "30";
                formataColunaDataGrid.FormatoColuna = "";
                formataColunaDataGrid.InvisivelColuna = "";
                formataColunaDataGrid.TravarColuna = "";
                formataColunaDataGrid.AlinharColuna = "";
                al_colunas.Add(formataColunaDataGrid);

                carregaGrade();
                // Field names the inherited search can use; sColunaTab and nomeDaColuna pair the
                // caption "Id" with the transferencia_id field.
                campos.Add("transferencia_id");
                campos.Add("data_transferencia");
                campos.Add("nome_empresa_origem");
                campos.Add("nome_empresa_destino");
                campos.Add("nome_local_origem");
                campos.Add("nome_local_destino");
                sColunaTab = "Id";
                nomeDaColuna = "transferencia_id";
                Formulario = new FrmTransferenciaDetalhe();
            }
        }

        /// <summary>
        /// Opens its own connection, separate from the one held by carregaGradeLoad, and appends
        /// one format entry per stored record for this form's Name. Errors show the full exception
        /// text.
        /// </summary>
        private void carregaGrade()
        {
            string sTabelaFormatacaoGrade = Name;
            try
            {
                DB.ConexaoSql cConexaoBanco = new DB.ConexaoSql();
                using (var cDatabase = cConexaoBanco.Open())

                {
                    foreach (POJOS.FormataGrade o in new DAO.FormataGradeDAO(cDatabase).TodosRegistros(sTabelaFormatacaoGrade))
                    {
                        formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
                        formataColunaDataGrid.NomeColuna = o.NomeColuna;
                        formataColunaDataGrid.TamanhoColuna = o.TamanhoColuna;
                        formataColunaDataGrid.FormatoColuna = o.FormatoColuna;
                        formataColunaDataGrid.InvisivelColuna = o.InvisivelColuna;
                        formataColunaDataGrid.TravarColuna = o.TravarColuna;
                        formataColunaDataGrid.AlinharColuna = o.AlinharColuna;
                        al_colunas.Add(formataColunaDataGrid);
                    }
                    cConexaoBanco.Close();
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.ToString());
            }
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            // FormPadrao is set to "ESTOQUE" before menuPrincipal is asked to open the detail form
            // under "RETAGUARDA".
            UTEIS.UteisForms.FormPadrao = ("ESTOQUE");
            UTEIS.MenuSistema.menuPrincipal("ESTOQUE.FrmTransferenciaDetalhe", "", "RETAGUARDA");
        }
    }
}
