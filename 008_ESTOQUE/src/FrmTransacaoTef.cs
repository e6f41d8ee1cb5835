/*
 * Lists TEF card transactions for a date range, optionally narrowed to one terminal, and lets the
 * user reprint a stored customer receipt or open a report of the listed rows. On load both date
 * boxes get the server date, the terminal combo is filled and left unselected, and Pesquisa runs
 * once with no terminal filter. Pesquisa builds a SELECT joining transacao_tef to terminal, binds
 * the result to gridDados and then FormataDados applies the column layout. Reprinting goes through
 * a PrintDocument whose page handler reads the text from the shared Impressao field, and the
 * report turns every grid row into a TransacaoTef object for RelPadrao.
 */
using FORMSPADRAO;
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using UTEIS;
using POJOS;
using BLL;
using DB;
using System.Data.SqlClient;
using System.Data;
using DAO;
using RELATORIOS;
using System.Drawing.Printing;

namespace ESTOQUE
{
    public partial class FrmTransacaoTef : Form
    {
        /// <summary>
        /// Scratch reference: each block in FormataDados assigns a new instance before filling it,
        /// so every entry added to al_colunas is a distinct object.
        /// </summary>
        FormataColunaDataGrid formataColunaDataGrid;
        /// <summary>
        /// Column settings passed to formataGrade1, added in the same order as the SELECT columns
        /// (eleven of each); adding a column to the query needs a matching entry at the same
        /// position to keep the two lists parallel.
        /// </summary>
        readonly List<FormataColunaDataGrid> al_colunas = new List<FormataColunaDataGrid>();

        public FrmTransacaoTef()
        {
            InitializeComponent();
        }


        /// <summary>
        /// The dates come from the server rather than the local clock. The combo is loaded before
        /// the first search so its Text is still empty and Pesquisa adds no terminal condition.
        /// </summary>
        private void FrmTransacaoTef_Load(object sender, EventArgs e)
        {
            ctl_data_inicial.Text = UteisForms.DataServidor().ToString();
            ctl_data_final.Text = UteisForms.DataServidor().ToString();

            carregaCombo();

            Pesquisa();
        }


        /// <summary>
        /// Passes the query plus the column names terminal_id and nome_terminal to
        /// UteisForms.carregaCombo and keeps the combo it returns. A failure is only reported in a
        /// message box, and the form stays open.
        /// </summary>
        private void carregaCombo()
        {
            try
            {
                //TERMINAIS
                ctl_terminal_id = UteisForms.carregaCombo(" SELECT terminal_id , nome_terminal  FROM terminal (NOLOCK) ", ctl_terminal_id, "terminal_id", "nome_terminal");
                // Clearing the selection can raise SelectedIndexChanged; that handler ignores it
                // because the combo Text is then empty.
                ctl_terminal_id.SelectedIndex = -1;
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }



        /// <summary>
        /// Resets the terminal choice and searches again with the dates currently in the boxes.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            ctl_terminal_id.SelectedValue = -1;
            Pesquisa();
        }

        /// <summary>
        /// Both dates are validated before any query is built; on an invalid date the method
        /// returns early and the grid keeps its previous rows.
        /// </summary>
        private void Pesquisa()
        {

            try
            {
                string strCondicao = "";
                if (!UteisForms.IsDate(ctl_data_inicial.Text))
                {
                    MessageBox.Show("Data inicial inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;                
                }
                if (!UteisForms.IsDate(ctl_data_final.Text))
                {
                    MessageBox.Show("Data final inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // Single quotes in the date text are doubled before the text is placed between
                // quotes in the BETWEEN clause.
                strCondicao = " SELECT TEF.data_transacao , TEF.hora_transacao  ,T.nome_terminal , TEF.numcupom ,  TEF.nsu_host , TEF.valor , TEF.cod_bandeira , " +
                              "        TEF.status_transacao , TEF.nome_rede , TEF.cod_autorizacao , TEF.comprovante_cliente " +
                              "   FROM transacao_tef TEF (NOLOCK) " +
                              "   INNER JOIN terminal T(NOLOCK) ON(T.terminal_id = TEF.terminal_id) " +
                              "   WHERE TEF.data_transacao BETWEEN '" + ctl_data_inicial.Text.Replace("'", "''") + "' AND '" + ctl_data_final.Text.Replace("'", "''") + "'";
             
              // The terminal condition is added only when the combo shows text, and then its
              // SelectedValue is appended as the terminal_id.
              if (ctl_terminal_id.Text != "")
              {
                    strCondicao = strCondicao + " AND TEF.terminal_id = " + ctl_terminal_id.SelectedValue;
                }

                // Rows come back ordered by status_transacao, so transactions with the same status
                // sit together. Formatting runs after binding because it works on the columns the
                // new table creates.
                gridDados.DataSource = UteisForms.getDataTable(strCondicao + " ORDER BY TEF.status_transacao ");
                FormataDados();
            }
            catch (Exception erro)
            {
                // Errors from the query or from formatting are shown in a message box instead of
                // propagating to the caller.
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Rebuilds the layout from scratch on every search; clearing first keeps the list from
        /// growing by eleven entries per call. The flags use "x" for on and "" for off: every
        /// column gets TravarColuna, only NSU gets AlinharColuna, and only Data has a format ("d",
        /// the short date pattern).
        /// </summary>
        private void FormataDados()
        {
            al_colunas.Clear();
                //Data
                formataColunaDataGrid = new FormataColunaDataGrid();
                formataColunaDataGrid.NomeColuna = "Data";
                formataColunaDataGrid.TamanhoColuna = "80";
                formataColunaDataGrid.FormatoColuna = "d";
                formataColunaDataGrid.InvisivelColuna = "";
                formataColunaDataGrid.TravarColuna = "x";
                formataColunaDataGrid.AlinharColuna = "";
                al_colunas.Add(formataColunaDataGrid);

                //Hora
                formataColunaDataGrid = new FormataColunaDataGrid();
                formataColunaDataGrid.NomeColuna = "Hora";
                formataColunaDataGrid.TamanhoColuna = "80";
                formataColunaDataGrid.FormatoColuna = "";
                formataColunaDataGrid.InvisivelColuna = "";
                formataColunaDataGrid.TravarColuna = "x";
                formataColunaDataGrid.AlinharColuna = "";
                al_colunas.Add(formataColunaDataGrid);

                //terminal
                formataColunaDataGrid = new FormataColunaDataGrid();
                formataColunaDataGrid.NomeColuna = "Terminal";
                formataColunaDataGrid.TamanhoColuna = "150";
                formataColunaDataGrid.FormatoColuna = "";
                formataColunaDataGrid.InvisivelColuna = "";
                formataColunaDataGrid.TravarColuna = "x";
                formataColunaDataGrid.AlinharColuna = "";
                al_colunas.Add(formataColunaDataGrid);

                //NuM Cupom
                formataColunaDataGrid = new FormataColunaDataGrid();
                formataColunaDataGrid.NomeColuna = "Nº Cupom";
                formataColunaDataGrid.TamanhoColuna = "70";
                formataColunaDataGrid.FormatoColuna = "";
                formataColunaDataGrid.InvisivelColuna = "";
                formataColunaDataGrid.TravarColuna = "x";
                formataColunaDataGrid.AlinharColuna = "";
                al_colunas.Add(formataColunaDataGrid);

                //Nsu
                formataColunaDataGrid = new FormataColunaDataGrid();
                formataColunaDataGrid.NomeColuna = "NSU";
                formataColunaDataGrid.TamanhoColuna = "70";
                formataColunaDataGrid.FormatoColuna = "";
                formataColunaDataGrid.InvisivelColuna = "";
                formataColunaDataGrid.TravarColuna = "x";
                formataColunaDataGrid.AlinharColuna = "x";
                al_colunas.Add(formataColunaDataGrid);

                //Valor
                formataColunaDataGrid = new FormataColunaDataGrid();
                formataColunaDataGrid.NomeColuna = "Valor";
                formataColunaDataGrid.TamanhoColuna = "80";
                formataColunaDataGrid.FormatoColuna = "";
                formataColunaDataGrid.InvisivelColuna = "";
                formataColunaDataGrid.TravarColuna = "x";
                formataColunaDataGrid.AlinharColuna = "";
                al_colunas.Add(formataColunaDataGrid);

                //Cod Bandeira
                formataColunaDataGrid = new FormataColunaDataGrid();
                formataColunaDataGrid.NomeColuna = "Cód. Bandeira.";
                formataColunaDataGrid.TamanhoColuna = "80";
                formataColunaDataGrid.FormatoColuna = "";
                formataColunaDataGrid.InvisivelColuna = "";
                formataColunaDataGrid.TravarColuna = "x";
                formataColunaDataGrid.AlinharColuna = "";
                al_colunas.Add(formataColunaDataGrid);

                //Status
                formataColunaDataGrid = new FormataColunaDataGrid();
                formataColunaDataGrid.NomeColuna = "Status";
                formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
                formataColunaDataGrid.InvisivelColuna = "";
                formataColunaDataGrid.TravarColuna = "x";
                formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

                //Nome Rede
                formataColunaDataGrid = new FormataColunaDataGrid();
                formataColunaDataGrid.NomeColuna = "Rede";
                formataColunaDataGrid.TamanhoColuna = "150";
                formataColunaDataGrid.FormatoColuna = "";
                formataColunaDataGrid.InvisivelColuna = "";
                formataColunaDataGrid.TravarColuna = "x";
                formataColunaDataGrid.AlinharColuna = "";
                al_colunas.Add(formataColunaDataGrid);

                //Cod de autorizacao
                formataColunaDataGrid = new FormataColunaDataGrid();
                formataColunaDataGrid.NomeColuna = "Cód. Autorização";
                formataColunaDataGrid.TamanhoColuna = "150";
                formataColunaDataGrid.FormatoColuna = "";
                formataColunaDataGrid.InvisivelColuna = "";
                formataColunaDataGrid.TravarColuna = "x";
                formataColunaDataGrid.AlinharColuna = "";
                al_colunas.Add(formataColunaDataGrid);

                //Comprovante do cliente
                formataColunaDataGrid = new FormataColunaDataGrid();
                formataColunaDataGrid.NomeColuna = "Comprovante";
                formataColunaDataGrid.TamanhoColuna = "200";
                formataColunaDataGrid.FormatoColuna = "";
                // The receipt column is hidden but stays in the bound row, which is where
                // btnComprovante reads comprovante_cliente from.
                formataColunaDataGrid.InvisivelColuna = "x";
                formataColunaDataGrid.TravarColuna = "x";
                formataColunaDataGrid.AlinharColuna = "";
                al_colunas.Add(formataColunaDataGrid);

                UteisForms.formataGrade1(gridDados, al_colunas);
        }

        /// <summary>
        /// Pressing Enter in the final date box runs the search without a separate button.
        /// </summary>
        private void ctl_data_final_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                Pesquisa();
            }
        }


        #region Botoes_Campo

        /// <summary>
        /// Searches on every real selection change. The Text check skips the cleared state; the
        /// DataRowView check skips the moment during binding when SelectedValue holds the row
        /// object instead of the terminal_id value.
        /// </summary>
        private void ctl_terminal_id_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((ctl_terminal_id.Text != "") && (ctl_terminal_id.SelectedValue.ToString() != "System.Data.DataRowView"))
            {
                Pesquisa();
            }
        }


        /// <summary>
        /// Only rows whose status_transacao is "F" can be reprinted; any other value shows a
        /// message and stops. After the user confirms, the hidden receipt text of the current row
        /// is printed and then success is announced.
        /// </summary>
        private void btnComprovante_Click(object sender, EventArgs e)
        {
            if (gridDados.CurrentRow.Cells["status_transacao"].Value.ToString() != "F")
            {
                MessageBox.Show("Status não Fechado", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }


            if (MessageBox.Show("Deseja realmente REIMPRIMIR este comprovante TEF? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
               imprimeComprovanteTEF(gridDados.CurrentRow.Cells["comprovante_cliente"].Value.ToString());             
               MessageBox.Show("Comprovante Impresso com sucesso.", "Informação do Sistema", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

        }

        /// <summary>
        /// Shared between imprimeComprovanteTEF and the PrintPage handler, which receives only the
        /// PrintDocument; it has to be set before Print is called.
        /// </summary>
        string Impressao = "";
            private void imprimeComprovanteTEF(string ComprovanteCliente)
            {
                using (PrintDocument pd = new PrintDocument())
                {
                    Impressao = ComprovanteCliente;

                    // A new PrintDocument is created per reprint, gets this handler, prints to the
                    // default printer and is disposed by the using block.
                    pd.PrintPage += printDocument_PrintPage;
                    pd.Print();
                }
            }

            /// <summary>
            /// Draws the whole receipt once in a rectangle starting at the page origin and sized to
            /// the printable area. DrawString wraps the text to that width and clips what does not
            /// fit, and HasMorePages is never set, so one page is printed.
            /// </summary>
            private void printDocument_PrintPage(object sender, PrintPageEventArgs e)
            {
                PrintDocument printDocument = sender as PrintDocument;
                if (printDocument != null)
                {

                    using (Font fnt = new Font("Times New Roman", 9))
                    {
                        using (SolidBrush brush = new SolidBrush(Color.Black))
                        {
                            e.Graphics.DrawString(
                          Impressao,
                          fnt,
                          brush,
                          new RectangleF(
                            0,
                            0,
                            printDocument.DefaultPageSettings.PrintableArea.Width,
                            printDocument.DefaultPageSettings.PrintableArea.Height));
                        }
                    }
                }
            }


        #region relatorios e pdf     
        private void btnRelatorio_Click(object sender, EventArgs e)
        {
            Imprime();
        }
        #endregion 

        /// <summary>
        /// Walks every grid row (AllowUserToAddRows is false, so there is no empty new-row) and
        /// copies nine cells into a TransacaoTef; hora_transacao and comprovante_cliente are not
        /// carried into the report.
        /// </summary>
        private void Imprime()
        {

            TransacaoTef objTransacaoTef = null;

            ArrayList lst = new ArrayList();

            foreach (DataGridViewRow row in gridDados.Rows)
            {
                Object data_transacao = row.Cells["data_transacao"].Value;
                Object nome_terminal = row.Cells["nome_terminal"].Value;
                Object numcupom = row.Cells["numcupom"].Value;
                Object nsu_host = row.Cells["nsu_host"].Value;
                Object valor = row.Cells["valor"].Value;
                Object cod_bandeira = row.Cells["cod_bandeira"].Value;
                Object status_transacao = row.Cells["status_transacao"].Value;
                Object nome_rede = row.Cells["nome_rede"].Value;
                Object cod_autorizacao = row.Cells["cod_autorizacao"].Value;
          

                DateTime dtData_transacao = Convert.ToDateTime(data_transacao);
                string NomeTerminal = nome_terminal.ToString();
                // The cupom number goes through ToString before Convert.ToInt32, so a cell that is
                // not a whole number throws here.
                int Numcupom = Convert.ToInt32(numcupom.ToString());


                string strNsu_host = nsu_host.ToString();
                Decimal intValor = Convert.ToDecimal(valor);
                string strCod_bandeira = cod_bandeira.ToString();
                string strStatus_transacao = status_transacao.ToString();

                string strNome_rede = nome_rede.ToString();
                string strCod_autorizacao = cod_autorizacao.ToString();
               
                objTransacaoTef = new TransacaoTef();
                objTransacaoTef.DataTransacao = dtData_transacao;
                objTransacaoTef.NomeTerminal = NomeTerminal;
                objTransacaoTef.NumCupom = Numcupom;
                objTransacaoTef.NsuHost = strNsu_host;
                objTransacaoTef.Valor = intValor;
                objTransacaoTef.CodBandeira = strCod_bandeira;
                objTransacaoTef.StatusTransacao = strStatus_transacao;
                objTransacaoTef.NomeRede = strNome_rede;
                objTransacaoTef.CodAutorizacao = strCod_autorizacao;

                lst.Add(objTransacaoTef);
            }

            // With an empty grid the list stays empty and no report opens.
            if (lst.Count > 0)
            {
                // The title is set on the static UteisForms before RelPadrao is created.
                UteisForms.TituloRelatorio = "Transações TEF";

                // Sends the company data and the list to the rptTransacoesTef.rdlc layout under
                // the dataset name DtsTransacoesTef, then shows it modally.
                RelPadrao objrel = new RelPadrao(UteisEmpresa.DadosEmpresa, lst, "rptTransacoesTef.rdlc", "DtsTransacoesTef", "", "");
                objrel.ShowDialog();
            }

        }

        #endregion

    }
}
