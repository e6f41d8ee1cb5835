/*
 * Shows the store's e-commerce orders in a grid so the operator can pick one for the till. The
 * list is fetched after the window appears. Enter on a row stores that order's Id in
 * ConfigFrenteCaixa.PedidoIdMercaFacil and closes the form. Esc closes without touching the value
 * already stored there.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MERCAFACIL;
using POJOS;

namespace GERENCIADOR_MERCAFACIL
{
    /// <summary>
    /// MercaFacil e-commerce orders (Ctrl+U at the till): lists the store's orders; Enter picks one
    /// (ConfigFrenteCaixa.PedidoIdMercaFacil). The list answer carries no items, so ListaItensMercaFacil stays empty. Esc picks nothing.
    /// </summary>
    public class FormPedidos : Form
    {
        private DataGridView grade = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };

        public FormPedidos()
        {
            Text = "Pedidos MercaFacil"; StartPosition = FormStartPosition.CenterScreen; Size = new Size(640, 420); KeyPreview = true;
            Controls.Add(grade);
            KeyDown += (s, e) =>
            {
                // KeyPreview sends keys here before the grid, and SuppressKeyPress stops Enter
                // from also moving the grid to the next row. The cast holds because DataSource is
                // the response's Pedidos list.
                if (e.KeyCode == Keys.Escape) Close();
                else if (e.KeyCode == Keys.Enter && grade.CurrentRow != null) { e.SuppressKeyPress = true; Escolher((Pedido)grade.CurrentRow.DataBoundItem); }
            };
            Shown += (s, e) =>
            {
                // An error from building the client or fetching the list is shown, and the form
                // stays open with an empty grid; a null response also leaves the grid empty.
                try
                {
                    var cliente = new MercaFacilClient(ConfiguracaoSistema.token_mercafacil, ConfiguracaoSistema.secret_key_mercafacil, ConfiguracaoSistema.url_mercafacil_ecomerce);
                    ResponseListaPedidos resposta = cliente.pedidos.ListaPedidos();
                    grade.DataSource = resposta != null ? resposta.Pedidos : null;
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Pedidos MercaFacil : " + ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            };
        }

        private void Escolher(Pedido pedido)
        {
            ConfigFrenteCaixa.PedidoIdMercaFacil = pedido.Id;
            Close();
        }
    }
}
