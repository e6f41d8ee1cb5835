/*
 * Lets the user pick a sale type from a list filled from the tipo_venda table when the form loads.
 * The confirm button, a double-click on the list, or Enter on the list all store the chosen id in
 * the static IdTipoVenda and then dispose the form, so callers read that field afterwards.
 */
using System;

#region

using System.Windows.Forms;
using DAO;
using DB;
using UTEIS;

#endregion

namespace PDV
{
    public partial class FrmRefazerTipoVenda : Form
    {
        /// <summary>
        /// Static, so it outlives the form; the constructor does not reset it, and it keeps the
        /// last confirmed id until the next confirm.
        /// </summary>
        public static int IdTipoVenda;

        public FrmRefazerTipoVenda()
        {

            InitializeComponent();
            
            
           
        }
        private void btnConfirmar_Click(object sender, EventArgs e)
        {

            // SelectedValue yields the tipo_venda_id column because CarregaCombo sets ValueMember
            // to it.
            IdTipoVenda = (int)ListaTipoVenda.SelectedValue;

            Dispose();
          

            
        }

        private void FrmRefazerTipoVenda_Load(object sender, EventArgs e)
        {
            CarregaCombo();
        }


        private void CarregaCombo()
        {
            try
            {
                ConexaoSql conSql = new ConexaoSql();
                using (System.Data.SqlClient.SqlConnection conn = conSql.Open())
                {
                    TipoVendaDAO dao = new TipoVendaDAO(conn);

                    // The DataTable stays bound after the using block closes the connection; the
                    // list shows nome_tipo_venda and returns tipo_venda_id.
                    ListaTipoVenda.DataSource = dao.getDataTable(" SELECT tipo_venda_id, nome_tipo_venda FROM tipo_venda (NOLOCK) ");
                    ListaTipoVenda.ValueMember = "tipo_venda_id";
                    ListaTipoVenda.DisplayMember = "nome_tipo_venda";
                    ListaTipoVenda.Update();
                }
                conSql.Close();
            }
            catch (Exception ex)
            {
                throw ex;

            }
        }

        private void ListaTipoVenda_DoubleClick(object sender, EventArgs e)
        {
            // Null sender and args are fine because the handler reads neither.
            btnConfirmar_Click(null, null);
        }

        private void ListaTipoVenda_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                btnConfirmar_Click(null, null);
            }
        }


    }
}
