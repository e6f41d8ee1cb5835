/*
 * Builds, in code, a dialog with two read-only grids: the first is filled from the list of items
 * short of stock (code, name, quantity ordered, quantity in stock), the second from the items that
 * have stock (code, name, quantity ordered). The operator's choice goes back through the static
 * GerouNota, which the constructor resets to "N" and only the Continue button sets to "S" while
 * closing with OK. Back, Esc or the window's close box leave it at "N".
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using POJOS;

namespace PDV
{
    /// <summary>
    /// Mostra os produtos da pré-venda sem estoque suficiente no local escolhido (pedido x estoque)
    /// e os que têm estoque. GerouNota = "S" quando o operador segue com a venda assim mesmo,
    /// "N" quando volta para corrigir; quem chama lê o campo estático ao fechar.
    /// </summary>
    public class FrmDivergenciaPreVendaEstoque : Form
    {
        /// <summary>
        /// Static, so it outlives the dialog and is shared by every instance; the caller reads it
        /// after ShowDialog returns.
        /// </summary>
        public static string GerouNota = "N";

        public FrmDivergenciaPreVendaEstoque(ArrayList ListaSemEstoque, ArrayList ListaComEstoque, int IdPreVenda)
        {
            // Reset on each construction, or an "S" left by an earlier dialog would read as a
            // choice to continue.
            GerouNota = "N";
            Text = "Divergência de Estoque - Pré-Venda " + IdPreVenda;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(620, 420);
            DataGridView gridSem = Grade(new Point(12, 30), "gridSemEstoque");
            DataGridView gridCom = Grade(new Point(12, 215), "gridComEstoque");
            gridSem.Columns.Add("produto_id", "Código");
            gridSem.Columns.Add("nome_produto", "Produto");
            gridSem.Columns.Add("quantidade_pedida", "Pedido");
            gridSem.Columns.Add("quantidade_estoque", "Estoque");
            // The foreach casts each element to PreVendaProdutoSemEstoque; an element of another
            // type throws InvalidCastException here, before the dialog is shown.
            foreach (PreVendaProdutoSemEstoque p in ListaSemEstoque)
                gridSem.Rows.Add(p.produto_id, p.NomeProduto, p.quantidade_pedida, p.quantidade_estoque);
            gridCom.Columns.Add("produto_id", "Código");
            gridCom.Columns.Add("nome_produto", "Produto");
            gridCom.Columns.Add("quantidade_pedida", "Pedido");
            // Same cast rule for the in-stock list, which has no stock column.
            foreach (PreVendaProdutoComEstoque p in ListaComEstoque)
                gridCom.Rows.Add(p.produto_id, p.NomeProduto, p.quantidade_pedida);
            Button btnContinuar = new Button { Name = "btnContinuar", Text = "Continuar a venda", Location = new Point(352, 385), Width = 130 };
            Button btnVoltar = new Button { Name = "btnVoltar", Text = "Voltar", Location = new Point(488, 385), Width = 120, DialogResult = DialogResult.Cancel };
            // Setting DialogResult on a modal form closes it, so this one click records the choice
            // and ends ShowDialog.
            btnContinuar.Click += (s, e) => { GerouNota = "S"; DialogResult = DialogResult.OK; };
            Controls.Add(new Label { Text = "Produtos sem estoque suficiente", Location = new Point(12, 10), AutoSize = true, ForeColor = Color.Red });
            Controls.Add(new Label { Text = "Produtos com estoque", Location = new Point(12, 195), AutoSize = true });
            Controls.AddRange(new Control[] { gridSem, gridCom, btnContinuar, btnVoltar });
            // Esc clicks Back, which closes with Cancel and leaves GerouNota at "N".
            CancelButton = btnVoltar;
        }

        /// <summary>
        /// Both grids share these settings: read-only, no blank new-row line, and columns stretched
        /// to fill the 596-pixel width.
        /// </summary>
        private static DataGridView Grade(Point local, string nome)
        {
            return new DataGridView
            {
                Name = nome, Location = local, Size = new Size(596, 160), ReadOnly = true, AllowUserToAddRows = false,
                RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
        }
    }
}
