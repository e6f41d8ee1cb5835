/*
 * Loads bank transactions from an OFX file into a grid and lets the user link each one to an
 * account-plan entry. The import button, or a retry with a repaired file, reads the file through
 * UteisForms.LerArquivoOFX, binds the resulting list to gridMovimentacao and then applies column
 * formatting. Double-clicking a row opens FrmConciliacaoBancariaAssociar for the selected bank
 * account and copies its choice back into the row. Row painting turns rows blue once column 6
 * holds a value and red while it is still null.
 */
using POJOS;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using UTEIS;

namespace FINANCEIRO
{
    public partial class FrmConciliacaoBancaria : Form
    {
        #region "Construcao"
        public FrmConciliacaoBancaria()
        {
            InitializeComponent();

            // Filled from the constructor, so the account list is in place before the user can
            // double-click a row, whose handler reads the selected account id.
            carregaCombo();
        }

        void carregaCombo()
        {
            try
            {
                // The helper's returned combo is stored back in the field. A failure only shows a
                // message, and the form still opens with an empty list.
                ctl_conta_bancaria_id = UteisForms.carregaCombo("SELECT conta_bancaria_id, numero_conta  FROM conta_bancaria (NOLOCK)", ctl_conta_bancaria_id, "conta_bancaria_id", "numero_conta");
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message);
            }
            finally
            {
            }
        }
        #endregion

        #region "Saida do Form"
        private void btnSair_Click(object sender, EventArgs e)
        {
            // Disposing the form closes it and releases the designer's components.
            this.Dispose();
        }
        #endregion

        #region "Movimentacao"
        void formataMovimentacao()
        {
            // Each entry pairs a column name with a width and with "x"/"" flag strings. The whole
            // list is handed to UteisForms.formataGrade1 in one call at the end.
            List<FormataColunaDataGrid> formata = new List<FormataColunaDataGrid>();
            FormataColunaDataGrid colunas = null;
            formata.Clear();

            //add as colunas que serão formatadas na tela
            colunas = new FormataColunaDataGrid();
            colunas.NomeColuna = "IdTransação";
            colunas.TamanhoColuna = "130";
            colunas.FormatoColuna = "";
            colunas.InvisivelColuna = "";
            colunas.TravarColuna = "x";
            colunas.AlinharColuna = "";
            formata.Add(colunas);

            colunas = new FormataColunaDataGrid();
            colunas.NomeColuna = "Data";
            colunas.TamanhoColuna = "80";
            colunas.FormatoColuna = "";
            colunas.InvisivelColuna = "";
            colunas.TravarColuna = "x";
            colunas.AlinharColuna = "";
            formata.Add(colunas);

            colunas = new FormataColunaDataGrid();
            colunas.NomeColuna = "Histórico";
            colunas.TamanhoColuna = "350";
            colunas.FormatoColuna = "";
            colunas.InvisivelColuna = "";
            colunas.TravarColuna = "x";
            colunas.AlinharColuna = "";
            formata.Add(colunas);

            colunas = new FormataColunaDataGrid();
            colunas.NomeColuna = "Valor";
            colunas.TamanhoColuna = "100";
            // N2 shows the amount with two decimals, e.g. 1234.5 as 1,234.50 under an en-US
            // culture.
            colunas.FormatoColuna = "N2";
            colunas.InvisivelColuna = "";
            colunas.TravarColuna = "x";
            colunas.AlinharColuna = "x";
            formata.Add(colunas);

            colunas = new FormataColunaDataGrid();
            colunas.NomeColuna = "IdContaPagarReceber";
            colunas.TamanhoColuna = "80";
            colunas.FormatoColuna = "";
            colunas.InvisivelColuna = "";
            colunas.TravarColuna = "x";
            colunas.AlinharColuna = "";
            formata.Add(colunas);

            colunas = new FormataColunaDataGrid();
            colunas.NomeColuna = "Id. Plano Contas";
            colunas.TamanhoColuna = "80";
            colunas.FormatoColuna = "";
            // The three "Id." entries share this flag set while the other columns leave it empty.
            colunas.InvisivelColuna = "x";
            colunas.TravarColuna = "x";
            colunas.AlinharColuna = "";
            formata.Add(colunas);

            colunas = new FormataColunaDataGrid();
            colunas.NomeColuna = "Plano de Contas";
            colunas.TamanhoColuna = "200";
            colunas.FormatoColuna = "";
            colunas.InvisivelColuna = "";
            colunas.TravarColuna = "x";
            colunas.AlinharColuna = "";
            formata.Add(colunas);
            
            colunas = new FormataColunaDataGrid();
            colunas.NomeColuna = "Id. CentroReceita";
            colunas.TamanhoColuna = "80";
            colunas.FormatoColuna = "";
            colunas.InvisivelColuna = "x";
            colunas.TravarColuna = "x";
            colunas.AlinharColuna = "";
            formata.Add(colunas);

            colunas = new FormataColunaDataGrid();
            colunas.NomeColuna = "Id. Historico";
            colunas.TamanhoColuna = "80";
            colunas.FormatoColuna = "";
            colunas.InvisivelColuna = "x";
            colunas.TravarColuna = "x";
            colunas.AlinharColuna = "";
            formata.Add(colunas);

            UteisForms.formataGrade1(gridMovimentacao, formata);
        }

        private void btnImportar_Click(object sender, EventArgs e)
        {
            // An empty path makes ImportarArquivo show the file dialog instead of reading a given
            // file.
            ImportarArquivo("");
        }

        void ImportarArquivo(string caminho)
        {
            string pasta = "";
            try
            {
                // pasta is set only in this dialog branch. A retry with a repaired path leaves it
                // "", so a second failure skips the repair step and ends at the error message,
                // allowing at most one retry.
                if (caminho == "")
                {
                    pasta = Application.StartupPath;

                    openFileDialog1.InitialDirectory = pasta;
                    openFileDialog1.Filter = "Money 2000 (*.ofx)|*.ofx";
                    openFileDialog1.FilterIndex = 1;
                    openFileDialog1.FileName = "";

                    if (openFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        pasta = openFileDialog1.FileName;

                        // Cancelling either the file dialog or this confirmation leaves the grid
                        // unchanged.
                        if (MessageBox.Show("Confirma a importação do arquivo ? ", " A T E N Ç Ã O !", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                        {
                            List<ConciliacaoBancaria> lista = UteisForms.LerArquivoOFX(pasta);

                            // An empty list also leaves the grid unchanged, so earlier data stays
                            // on screen.
                            if (lista.Count > 0)
                            {
                                carregaDados(lista);
                            }
                        }
                    }
                }
                else
                {
                    List<ConciliacaoBancaria> lista = UteisForms.LerArquivoOFX(caminho);

                    if (lista.Count > 0)
                    {
                        carregaDados(lista);
                    }
                }
            }
            catch (Exception Ex)
            {
                if (pasta != "")
                {
                    // Checked before DATE, so a message containing both words is handled by the
                    // version repair.
                    if (Ex.Message.ToUpper().Contains("SUPPORT"))
                    {
                        // chama rotina paracorrigir a linha na linha da versão no arquIVO deimportação
                        string Corrigido = UteisForms.CorrigirArquivoOFXVersao(pasta);

                        // The repaired file comes back through the else branch, reusing the same
                        // read-and-bind path.
                        ImportarArquivo(Corrigido); 

                        return;
                    }
                    if (Ex.Message.ToUpper().Contains("DATE"))
                    {
                        // chama rotina para corrigir a linha na linha da data no arquIVO deimportação
                        string Corrigido = UteisForms.CorrigirArquivoOFX(pasta);

                        ImportarArquivo(Corrigido);

                        return;
                    }
                }

                // Reached for any other error, for a second failure after a repair, or when no
                // file was chosen.
                MessageBox.Show("Versão do Arquivo não suportada.\nVersão suportada acima da VERSION:100\nErro:" + Ex.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
            }
        }

        private void carregaDados(List<ConciliacaoBancaria> lista)
        {
            // Formatting follows binding because the grid's columns only exist once the data
            // source is set.
            gridMovimentacao.DataSource = lista;
            formataMovimentacao();
        }

        private void gridMovimentacao_DoubleClick(object sender, EventArgs e)
        {
            if (gridMovimentacao.CurrentRow == null)
                return;

            // Cells are read by position, so these indexes depend on the order of the bound list's
            // columns.
            string jaConciliada = gridMovimentacao.CurrentRow.Cells[0].Value.ToString();
            string historico = gridMovimentacao.CurrentRow.Cells[1].Value.ToString();
            string data = gridMovimentacao.CurrentRow.Cells[2].Value.ToString();
            // The cell text is parsed with the current culture's decimal format.
            decimal valor = Convert.ToDecimal(gridMovimentacao.CurrentRow.Cells[3].Value.ToString());

            // Convert.ToInt32 turns a null SelectedValue into 0 when no account is selected.
            FrmConciliacaoBancariaAssociar consAssoc = new FrmConciliacaoBancariaAssociar(Convert.ToInt32(ctl_conta_bancaria_id.SelectedValue), jaConciliada, data, historico, valor);
            consAssoc.ShowDialog();

            // A plan selection left at -1 counts as a cancelled association, so the row stays as
            // it was.
            if (consAssoc.ctl_plano_conta_id.SelectedIndex != -1)
            {
                gridMovimentacao.CurrentRow.Cells[4].Value = consAssoc.lbl_contas_pagar_receber_id.Text; // IdContaPagarReceber
                // Filling column 6 is what makes RowPrePaint show this row in blue.
                gridMovimentacao.CurrentRow.Cells[6].Value = consAssoc.ctl_plano_conta_id.Text.ToString();
            }
        }

        private void gridMovimentacao_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            // Although the event is raised for a single row, this loop recolors every row in the
            // grid each time.
            foreach (DataGridViewRow linha in gridMovimentacao.Rows)
            {
                // A null column 6 means the transaction is not yet associated, so the row is drawn
                // in red.
                if (linha.Cells[6].Value == null)
                {
                    linha.DefaultCellStyle.ForeColor = System.Drawing.Color.Red;
                }
                else
                {
                    linha.DefaultCellStyle.ForeColor = System.Drawing.Color.Blue;
                }
            }
        }
        #endregion
    }
}
