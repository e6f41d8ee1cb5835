/*
 * Asks for a stock location of the current company in a combo preselected with the configured
 * pre-sale location. Confirming closes the form with the selection kept, while Escape or Sair
 * clear the selection to -1 before the form goes away. A caller reading the public txtLocalEstoque
 * can therefore tell a choice from a cancel.
 */
#region

using System;
using System.Windows.Forms;
using BLL;
using DAO;
using DB;
using UTEIS;

#endregion

namespace PDV
{
    public partial class FrmSelecionarLocalEstoque : Form
    {
        public FrmSelecionarLocalEstoque()
        {
            InitializeComponent();
        }

        private void FrmSelecionarLocalEstoque_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // KeyPreview is on, so the form sees Enter before the focused control; focus moves
                // on, but the next block then confirms anyway, so Enter always closes the form.
                SelectNextControl(ActiveControl, !e.Shift, true, true, true);
            }
            if (e.KeyCode == Keys.F12)
            {
                btnConfirmar.PerformClick();
            }
            if (e.KeyCode == Keys.Return)
            {
                btnConfirmar.PerformClick();
            }
            if (e.KeyCode == Keys.Escape)
            {
                // Clearing the index first makes a cancel visible to the caller as no selection.
                txtLocalEstoque.SelectedIndex = -1;                
                btnSair.PerformClick();
            }
        }

        private void carregaLocalEstoque()
        {
            try
            {
                // carregaCombo gets the existing combo, and its result replaces the field; the
                // company id is concatenated into the SQL text.
                txtLocalEstoque = UteisForms.carregaCombo(" SELECT local_estoque_id , nome  " +
                                                          " FROM local_estoque (NOLOCK) WHERE empresa_id = " + UteisEmpresa.IdEmpresa , txtLocalEstoque, "local_estoque_id", "nome");
                // When that id is among the loaded rows, it becomes the initial selection.
                txtLocalEstoque.SelectedValue = POJOS.ConfiguracaoSistema.IdLocalEstoquePreVenda;
            }
            catch (Exception ex)
            {
                // On a load error the message is shown and the form stays open with whatever the
                // combo holds.
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void FrmSelecionarLocalEstoque_Load(object sender, EventArgs e)
        {
            carregaLocalEstoque();
        }

        private void btnConfirmar_Click(object sender, EventArgs e)
        {            
            // The button's DialogResult is OK, so a ShowDialog caller receives OK with the
            // selection intact.
            Close();
        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            txtLocalEstoque.SelectedIndex = -1;
            Dispose();
        }
    }
}
