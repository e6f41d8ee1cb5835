/*
 * Button handlers for the purchase order detail form: printing a blind conference report, building
 * an order from a supplier search, and importing collector data into an order. The supplier search
 * hands its results back through the static ConfigRetaguarda.listaCompraFornecedorPedido list. The
 * collector import saves the order header and then each item inside one transaction on a single
 * connection. It then reloads the saved order into the code box.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using DAO;
using POJOS;
using FORMSPADRAO;
using DB;
using UTEIS;
using System.Data.SqlClient;

namespace ESTOQUE
{
    public partial class FrmPedidoCompraDetalhe : FORMSPADRAO.FrmCadPadraoDetalhes
    {
        #region MetodosEventos
        private void btnConferenciaCega_Click(object sender, EventArgs e)
        {
            // An empty code box means no order is open, so the report is not printed.
            if (txtCodigo.Text == "")
            {
                MessageBox.Show("Não existe nenhum pedido Aberto !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            Imprimir("CONFCEGA");
        }
        private void btnBuscaPorForncedor_Click(object sender, EventArgs e)
        {
            // Clearing the shared list before the search stops entries left from an earlier search
            // from triggering order generation.
            ConfigRetaguarda.listaCompraFornecedorPedido = new List<NfEntradaItens>();

            FrmPedidoCompraPesquisaFornecedor f = new FrmPedidoCompraPesquisaFornecedor(txtCodFornecedor.Text);
            if (txtFormaPagamento.SelectedValue == null)
            {
                MessageBox.Show("Informe a forma de pagamento !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (txtCodFornecedor.Text == "")
            {
                MessageBox.Show("Informe o Fornecedor !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            f.ShowDialog();
            // The order is generated only when the dialog put at least one entry into the shared
            // list.
            if (ConfigRetaguarda.listaCompraFornecedorPedido.Count > 0)
            {
                GerarPedidoPorCompra();
            }
        }
        private void btnImportarColetor_Click(object sender, EventArgs e)
        {
            DialogResult resposta = MessageBox.Show("Desja importar dados do COLETOR  ? ", "Diamante Retaguarda", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (resposta == DialogResult.Yes)
            {
                FrmBaixarDadosColetor frm = new FrmBaixarDadosColetor(0, "COTACAO");
                frm.ShowDialog();
                ArrayList coletor = frm.listaRetorno;

                // A null listaRetorno means the collector returned nothing, so no connection or
                // transaction is opened.
                if (coletor != null)
                {
                    conexaoSQL = new ConexaoSql();
                    using (conn = conexaoSQL.Open())
                    {

                        // All three helpers are built on the same open connection on which the
                        // transaction below begins.
                        rmUteisEstoque = new UteisEstoque(conn);
                        rmPedidoCompraItemDAO = new PedidoCompraItemDAO(conn);
                        rmPedidoCompraDAO = new PedidoCompraDAO(conn);
                        tran = conn.BeginTransaction();

                        // Items are saved only when the header save with argument 2 returns true.
                        if (SalvarRegistro(2) == true)
                        {
                            foreach (BalancoProduto item in coletor)
                            {
                                CotacaoProduto cot = new CotacaoProduto();
                                cot.quantidade = item.quantidade;
                                cot.produto_id = item.produto_id;

                                // Each item's product id and quantity are written into the item
                                // controls just before each SalvarRegistroItem call.
                                ctl_produto_id.Text = item.produto_id.ToString();
                                ctl_quantidade.Text = item.quantidade.ToString();
                                SalvarRegistroItem();
                            }


                        }
                        tran.Commit();


                        txtCodigo.Text = IdNota.ToString();
                        txtCodigo_TextChanged(null, null);

                    }
                }
                // Clearing and then restoring the code changes the text twice, so TextChanged is
                // raised even though the final value is the same; assigning the same text once
                // would raise no event.
                string codigo = txtCodigo.Text;
                txtCodigo.Text = "";
                txtCodigo.Text = codigo.ToString();
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
