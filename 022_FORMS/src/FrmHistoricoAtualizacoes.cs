/*
 * Lists update-history entries in a grid. Each entry can be opened in a reading dialog. Tipo "0"
 * lists only entries with visto = 'N'; any other Tipo lists up to 100 entries with no filter.
 * After the reading dialog closes, the list is queried again and reformatted.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using UTEIS;

namespace FORMS
{
    public partial class FrmHistoricoAtualizacoes : Form
    {
        FormataColunaDataGrid formataColunaDataGrid;
        List<FormataColunaDataGrid> al_colunas = new List<FormataColunaDataGrid>();
        /// <summary>
        /// Chosen by the caller and fixed for the life of the form. It selects which query
        /// CarregaHistoricoAtualizacoes runs.
        /// </summary>
        private string _Tipo = "";
        public FrmHistoricoAtualizacoes(string Tipo)
        {
            InitializeComponent();
            _Tipo = Tipo;
        }

        private void CarregaHistoricoAtualizacoes()
        {
            String sSql = "";
            if (_Tipo == "0")
                sSql = " SELECT historico_atualizacoes_id , descricao FROM historico_atualizacoes (NOLOCK)  WHERE visto = 'N' ";
            else
            {
                sSql = " SELECT TOP 100 historico_atualizacoes_id , descricao FROM historico_atualizacoes (NOLOCK) ";

            }
            // The grid is rebound to a fresh table on every load, so the column layout has to be
            // applied again each time.
            gridHistoricoAtualizacoes.DataSource = UteisForms.getDataTable(sSql);

            FormataHistoricoAtualizacoes();
        }
        private void FormataHistoricoAtualizacoes()
        {

            // The list is cleared first so that repeated reloads do not pile up duplicate column
            // descriptors.
            al_colunas.Clear();
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "historico_atualizacoes_id";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            // "x" marks a flag as on. The id column is hidden and locked, and the description
            // column is locked but visible.
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Descrição";
            formataColunaDataGrid.TamanhoColuna ="1000";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            UteisForms.formataGrade1(gridHistoricoAtualizacoes, al_colunas);

        }

        private void FrmHistoricoAtualizacoes_Load(object sender, EventArgs e)
        {
            CarregaHistoricoAtualizacoes();
            gridHistoricoAtualizacoes.Focus();

        }

        private void btnTranferir_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FrmHistoricoAtualizacoes_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // The form previews keys, so Return moves focus to the next control and
                // Shift+Return moves it back. Escape closes the form just as the Sair button does.
                SelectNextControl(ActiveControl, !e.Shift, true, true, true);
            }
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }

        private void gridHistoricoAtualizacoes_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            LerHistoricoAtualizacoes();
        }

        private void LerHistoricoAtualizacoes()
        {
            // An empty grid has no current row, so nothing opens.
            if (this.gridHistoricoAtualizacoes.RowCount > 0)
            {
                // Cell 1 supplies the description text and cell 0 supplies the id, which is parsed
                // to an integer.
                FrmLerHistoricoAtualizacoes frm = new FrmLerHistoricoAtualizacoes(gridHistoricoAtualizacoes.CurrentRow.Cells[1].Value.ToString() , Convert.ToInt32(gridHistoricoAtualizacoes.CurrentRow.Cells[0].Value.ToString()));
                frm.ShowDialog();
                // Reloads after the modal dialog closes, so the grid shows any change made while
                // reading.
                CarregaHistoricoAtualizacoes();
            }
        }

        private void gridHistoricoAtualizacoes_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                LerHistoricoAtualizacoes();
            }
        }

       
    }
}
