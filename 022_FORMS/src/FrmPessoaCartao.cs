/*
 * Lists person cards in a grid built on FrmCadPadrao, joining each card to its person and contact
 * rows. carregaGradeLoad builds the query inside its own connection and adds a fixed 30-wide "X"
 * column. It then calls the local carregaGrade to append the stored column formats for this form,
 * so "X" comes first in al_colunas. The Novo button opens the detail form through the system menu.
 */
using BLL;
using DB;
using FORMSPADRAO;
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Windows.Forms;
using UTEIS;

namespace FORMS
{
    public partial class FrmPessoaCartao : FrmCadPadrao
    {
        private IContainer components = null;

        public FrmPessoaCartao()
        {
            InitializeComponent();

            // Comandos para o DataGrid
            //
            carregaGradeLoad();
        }

        // carregaGradeLoad
        //
        private void carregaGradeLoad()
        {
            // The connection is opened only to read the grid column list, and it is disposed when
            // the using block ends.
            using (SqlConnection Conexao = new ConexaoSql().Open())
            {
                String xSql = new DAO.FormataGradeDAO(Conexao).RetornaSql("FrmPessoaCartao");

                // Rows whose pessoa_id is 0 are excluded. Because of the inner join with
                // pessoa_contato, a person with several contact rows appears once per contact.
                sSqlPadrao = " SELECT TOP "
                + POJOS.ConfiguracaoSistema.TotalMaximoRegistroPesquisa
                + " " + xSql + "   FROM pessoa_cartao PC "
                + "                        INNER JOIN pessoa P ON (P.pessoa_id = PC.pessoa_id)"
                + "          INNER JOIN pessoa_contato PC2 ON (PC2.pessoa_id = PC.pessoa_id)"
                + "          WHERE P.pessoa_id <> 0   ";
            }

            #region Coluna Desativar pessoa

            // This column is added before carregaGrade runs, so it comes before the stored
            // columns; all its other settings are given as empty strings.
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

            campos.Add("P.pessoa_id");
            campos.Add("P.nome_pessoa");

            campos.Add("PC2.WHATSAPP");

            campos.Add("PC.codigo_cartao");
            
            sColunaTab = "Nome";
            nomeDaColuna = "P.nome_pessoa";
            Formulario = new FrmPessoaCartaoDetalhe();
        }

        /// <summary>
        /// Reads each stored column format for "FrmPessoaCartao" and appends a copy to al_colunas.
        /// Any exception is shown with its full text, and the columns already added stay in place.
        /// </summary>
        private void carregaGrade()
        {
            String form = "FrmPessoaCartao";
            try
            {
                ConexaoSql Con = new ConexaoSql();

                using (SqlConnection Conexao = Con.Open())
                {
                    foreach (POJOS.FormataGrade formataGrade in new DAO.FormataGradeDAO(Conexao).TodosRegistros(form))
                    {
                        formataColunaDataGrid = new FormataColunaDataGrid();

                        formataColunaDataGrid.NomeColuna = formataGrade.NomeColuna;
                        formataColunaDataGrid.TamanhoColuna = formataGrade.TamanhoColuna;
                        formataColunaDataGrid.FormatoColuna = formataGrade.FormatoColuna;
                        formataColunaDataGrid.InvisivelColuna = formataGrade.InvisivelColuna;
                        formataColunaDataGrid.TravarColuna = formataGrade.TravarColuna;
                        formataColunaDataGrid.AlinharColuna = formataGrade.AlinharColuna;

                        al_colunas.Add(formataColunaDataGrid);
                    }
                    // Close runs before the using block disposes the connection. If the loop
                    // throws, Close is skipped but the using still disposes the connection.
                    Con.Close();
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
            }
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            UteisForms.FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmPessoaCartaoDetalhe", "", "RETAGUARDA");
        }
    }
}
