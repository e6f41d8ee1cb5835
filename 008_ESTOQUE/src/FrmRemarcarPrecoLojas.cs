/*
 * Lets the user pick an incoming invoice by id and reprice each of its products per active store
 * in one grid, saving only what changed. CarregarProdutos runs three queries (active stores,
 * distinct invoice products, current store prices) and hands them to MontarGrade, which builds one
 * row per product and one column per store. Store columns start read-only; clicking a store's
 * drawn header checkbox toggles an entry in _lojaCheck and unlocks that column, prefilling it with
 * the suggested price. btnSalvar_Click then compares each unlocked cell with the original price
 * kept in its Tag and sends only the differences to RemarcarPrecoLojasBll.
 */
using BLL;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using UTEIS;

namespace ESTOQUE
{
    public partial class FrmRemarcarPrecoLojas : Form
    {
        /// <summary>
        /// Invoice id used for loading and passed to Salvar. It is set by the constructor or by a
        /// successful parse in CarregarProdutos.
        /// </summary>
        private int _nfEntradaId = 0;
        /// <summary>
        /// Header checkbox state keyed by grid column index, not by empresa_id. A missing key
        /// counts as unchecked. MontarGrade clears it because rebuilding the grid reassigns column
        /// indices.
        /// </summary>
        private readonly Dictionary<int, bool> _lojaCheck = new Dictionary<int, bool>();

        public FrmRemarcarPrecoLojas()
        {
            InitializeComponent();
            // These two handlers are wired here rather than in the designer, and together they
            // turn store column headers into clickable checkboxes.
            gridProdutos.CellPainting += gridProdutos_CellPainting;
            gridProdutos.CellMouseClick += gridProdutos_CellMouseClick;
        }

        /// <summary>
        /// Chaining to this() runs InitializeComponent and the handler wiring first. Loading waits
        /// for the Load event, when the text box can be filled.
        /// </summary>
        public FrmRemarcarPrecoLojas(int nfEntradaId) : this()
        {
            _nfEntradaId = nfEntradaId;
        }

        private void FrmRemarcarPrecoLojas_Load(object sender, EventArgs e)
        {
            // With no id given, the form opens empty and waits for the user to type one.
            if (_nfEntradaId > 0)
            {
                txtNfEntradaId.Text = _nfEntradaId.ToString();
                CarregarProdutos();
            }
        }

        private void txtNfEntradaId_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter loads the invoice. Handled and SuppressKeyPress stop the key from also
            // reaching the text box.
            if (e.KeyCode == Keys.Return)
            {
                CarregarProdutos();
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }

        private void btnCarregar_Click(object sender, EventArgs e)
        {
            CarregarProdutos();
        }

        /// <summary>
        /// Validates the typed id, reads stores, invoice items and per-store prices, and indexes
        /// prices by "produto_empresa" before building the grid. Any exception from a query or
        /// conversion is shown as a message box and leaves the grid as it was.
        /// </summary>
        private void CarregarProdutos()
        {
            try
            {
                int nfEntradaId;
                // Non-numeric, zero and negative ids are rejected before any query runs.
                if (!int.TryParse(txtNfEntradaId.Text.Trim(), out nfEntradaId) || nfEntradaId <= 0)
                {
                    MessageBox.Show("Informe um ID de Nota de Entrada válido.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The field changes only after validation, so a bad entry keeps the previous id.
                _nfEntradaId = nfEntradaId;

                // Lojas ativas (todas as empresas cadastradas)
                string sqlEmpresas = " SELECT empresa_id, nome_empresa FROM empresa (NOLOCK) " +
                                     " WHERE ISNULL(inativa,'N') <> 'S' ORDER BY empresa_id ";
                // A null inativa counts as active; only rows marked 'S' are excluded.
                DataTable dtEmpresas = UteisForms.getDataTable(sqlEmpresas);
                // Returning here leaves the previous grid and the _lojaCheck state untouched.
                if (dtEmpresas.Rows.Count == 0)
                {
                    MessageBox.Show("Nenhuma loja ativa encontrada.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Produtos distintos da nota (base; nao considera quantidade)
                string sqlItens = " SELECT ei.produto_id, " +
                                  "        MAX(p.ean_principal) AS ean_principal, " +
                                  "        MAX(p.nome_produto)  AS nome_produto, " +
                                  "        MAX(ISNULL(ei.preco_venda_sugerido, 0)) AS preco_venda_sugerido " +
                                  " FROM nf_entrada_itens ei (NOLOCK) " +
                                  " INNER JOIN produto p (NOLOCK) ON p.produto_id = ei.produto_id " +
                                  " WHERE ei.nf_entrada_id = " + nfEntradaId + " " +
                                  " GROUP BY ei.produto_id " +
                                  " ORDER BY MAX(p.nome_produto) ";
                // GROUP BY gives one row per product even when the invoice repeats it; MAX picks
                // the values to show, and a null suggested price becomes 0.
                DataTable dtItens = UteisForms.getDataTable(sqlItens);

                // Clearing both rows and columns makes btnSalvar_Click refuse to save, so no
                // earlier invoice's grid can be saved against this one.
                if (dtItens.Rows.Count == 0)
                {
                    gridProdutos.Rows.Clear();
                    gridProdutos.Columns.Clear();
                    lblStatus.Text = "Nenhum produto encontrado para a nota " + nfEntradaId + ".";
                    MessageBox.Show("Nenhum produto encontrado para a nota informada.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // Preços por loja dos produtos da nota (uma única consulta em lote)
                List<string> idsProduto = new List<string>();
                // Both id lists are non-empty here because the earlier returns cover empty stores
                // and empty items, so neither IN list is empty.
                foreach (DataRow dr in dtItens.Rows) idsProduto.Add(dr["produto_id"].ToString());
                List<string> idsEmpresa = new List<string>();
                foreach (DataRow dr in dtEmpresas.Rows) idsEmpresa.Add(dr["empresa_id"].ToString());

                string sqlPrecos =
                    " SELECT produto_id, empresa_id, preco_venda FROM produto_custo (NOLOCK) " +
                    " WHERE produto_id IN (" + string.Join(",", idsProduto) + ") " +
                    "   AND empresa_id IN (" + string.Join(",", idsEmpresa) + ") ";
                // Only product/store pairs that exist in produto_custo come back; missing pairs
                // are shown later as "-".
                DataTable dtPrecos = UteisForms.getDataTable(sqlPrecos);

                // chave "produtoId_empresaId" -> preco_venda
                Dictionary<string, decimal> precos = new Dictionary<string, decimal>();
                foreach (DataRow dr in dtPrecos.Rows)
                {
                    // Example: product 15 at store 3 gives the key "15_3". MontarGrade rebuilds
                    // keys in exactly this format to look them up.
                    string chave = dr["produto_id"]?.ToString() + "_" + dr["empresa_id"]?.ToString();
                    // A null price is stored as zero so the key still exists and the cell can
                    // still be edited; a repeated pair overwrites the earlier value.
                    precos[chave] = dr["preco_venda"] == DBNull.Value ? decimal.Zero : Convert.ToDecimal(dr["preco_venda"]);
                }

                MontarGrade(dtItens, dtEmpresas, precos);
                lblStatus.Text = dtItens.Rows.Count + " produto(s) x " + dtEmpresas.Rows.Count +
                                 " loja(s). Marque o cabeçalho das lojas que deseja remarcar (só as selecionadas são editadas/salvas); " +
                                 "ajuste as células e clique em Salvar.";
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Rebuilds the grid from scratch: a hidden product id, three frozen read-only info
        /// columns, then one column per store whose Tag holds its empresa_id. Rows follow the query
        /// order of dtItens, and every store cell starts read-only whether or not it has a price.
        /// </summary>
        private void MontarGrade(DataTable dtItens, DataTable dtEmpresas, Dictionary<string, decimal> precos)
        {
            gridProdutos.SuspendLayout();
            gridProdutos.Rows.Clear();
            gridProdutos.Columns.Clear();
            // Column indices are reassigned below, so old checkbox states would point at the wrong
            // stores.
            _lojaCheck.Clear();
            // The logged-in company is used only as a fallback source for the suggested price.
            int empresaAtual = UteisEmpresa.IdEmpresa;

            // Chaves ocultas
            DataGridViewTextBoxColumn colProduto = new DataGridViewTextBoxColumn();
            colProduto.Name = "produto_id";
            colProduto.HeaderText = "produto_id";
            colProduto.Visible = false;
            // Frozen columns stay visible while scrolling across many store columns.
            colProduto.Frozen = true;
            gridProdutos.Columns.Add(colProduto);

            DataGridViewTextBoxColumn colEan = new DataGridViewTextBoxColumn();
            colEan.Name = "ean";
            colEan.HeaderText = "EAN";
            colEan.Width = 120;
            colEan.ReadOnly = true;
            colEan.Frozen = true;
            colEan.SortMode = DataGridViewColumnSortMode.NotSortable;
            colEan.DefaultCellStyle.BackColor = Color.WhiteSmoke;
            gridProdutos.Columns.Add(colEan);

            DataGridViewTextBoxColumn colDescricao = new DataGridViewTextBoxColumn();
            colDescricao.Name = "descricao";
            colDescricao.HeaderText = "Descrição";
            colDescricao.Width = 300;
            colDescricao.ReadOnly = true;
            colDescricao.Frozen = true;
            colDescricao.SortMode = DataGridViewColumnSortMode.NotSortable;
            colDescricao.DefaultCellStyle.BackColor = Color.WhiteSmoke;
            gridProdutos.Columns.Add(colDescricao);

            DataGridViewTextBoxColumn colSugerido = new DataGridViewTextBoxColumn();
            colSugerido.Name = "preco_sugerido";
            colSugerido.HeaderText = "Preço Sugerido";
            colSugerido.Width = 100;
            colSugerido.ReadOnly = true;
            colSugerido.Frozen = true;
            colSugerido.SortMode = DataGridViewColumnSortMode.NotSortable;
            colSugerido.DefaultCellStyle.Format = "N2";
            colSugerido.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            colSugerido.DefaultCellStyle.BackColor = Color.LightYellow;
            gridProdutos.Columns.Add(colSugerido);

            // Colunas das lojas (cabeçalho = seleção; demais editáveis condicionadas à seleção)
            foreach (DataRow dre in dtEmpresas.Rows)
            {
                int empresaId = Convert.ToInt32(dre["empresa_id"]);
                DataGridViewTextBoxColumn colLoja = new DataGridViewTextBoxColumn();
                colLoja.Name = "loja_" + empresaId;
                colLoja.HeaderText = dre["nome_empresa"].ToString() + " (" + empresaId + ")";
                colLoja.Width = 130;
                // An int Tag marks a store column. Painting, clicking and saving all test for it,
                // and saving reads the empresa_id from it. The fixed columns keep a null Tag.
                colLoja.Tag = empresaId;
                colLoja.SortMode = DataGridViewColumnSortMode.NotSortable;
                colLoja.DefaultCellStyle.Format = "N2";
                colLoja.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                gridProdutos.Columns.Add(colLoja);
            }

            // Linhas (apenas produtos da nota)
            foreach (DataRow dr in dtItens.Rows)
            {
                int produtoId = Convert.ToInt32(dr["produto_id"]);
                int ri = gridProdutos.Rows.Add();
                DataGridViewRow row = gridProdutos.Rows[ri];

                row.Cells["produto_id"].Value = produtoId;
                row.Cells["ean"].Value = dr["ean_principal"].ToString();
                row.Cells["descricao"].Value = dr["nome_produto"].ToString();

                decimal sugerido = dr["preco_venda_sugerido"] == DBNull.Value ? decimal.Zero
                                     : Convert.ToDecimal(dr["preco_venda_sugerido"]);

                // Preço sugerido na coluna "Preço Sugerido"; na própria loja, se não informado
                if (sugerido <= decimal.Zero &&
                    precos.ContainsKey(produtoId.ToString() + "_" + empresaAtual.ToString()))
                {
                    sugerido = precos[produtoId.ToString() + "_" + empresaAtual.ToString()];
                }
                row.Cells["preco_sugerido"].Value = sugerido;

                // Preencher as colunas de loja (somente leitura até selecionar a coluna)
                foreach (DataRow dre in dtEmpresas.Rows)
                {
                    int empresaId = Convert.ToInt32(dre["empresa_id"]);
                    string chave = produtoId.ToString() + "_" + empresaId.ToString();
                    DataGridViewCell cell = row.Cells["loja_" + empresaId];

                    if (precos.ContainsKey(chave))
                    {
                        decimal preco = precos[chave];
                        cell.Value = preco;
                        cell.Tag = preco; // valor original para comparar na gravação
                        // Even priced cells stay locked until their store header is checked.
                        cell.ReadOnly = true;
                        cell.Style.BackColor = Color.WhiteSmoke;
                    }
                    else
                    {
                        cell.Value = "-"; // produto não cadastrado nesta loja
                        // A null Tag marks the product as not registered in this store.
                        // AplicarSugeridoNaLoja and the save loop both skip such cells, so they
                        // never become editable.
                        cell.Tag = null;
                        cell.ReadOnly = true;
                        cell.Style.BackColor = Color.Gainsboro;
                    }
                }
            }

            gridProdutos.ResumeLayout();
        }

        /// <summary>
        /// Collects the changed cells of checked stores, asks for confirmation, saves through the
        /// business layer, and on success copies the new prices into the cells' Tags.
        /// </summary>
        private void btnSalvar_Click(object sender, EventArgs e)
        {
            try
            {
                if (gridProdutos.Rows.Count == 0 || gridProdutos.Columns.Count == 0)
                {
                    MessageBox.Show("Carregue os produtos de uma nota antes de salvar.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Lojas selecionadas (cabeçalho marcado); só elas são consideradas na gravação.
                int lojasSelecionadas = 0;
                // Counts only true entries; a header checked and then unchecked leaves a false
                // entry behind.
                foreach (var kv in _lojaCheck) if (kv.Value) lojasSelecionadas++;
                if (lojasSelecionadas == 0)
                {
                    MessageBox.Show("Selecione ao menos uma loja (marque o cabeçalho) para remarcar.",
                        "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                List<AlteracaoPrecoLoja> lista = new List<AlteracaoPrecoLoja>();

                foreach (DataGridViewRow row in gridProdutos.Rows)
                {
                    // Skips the placeholder new-row, if one exists.
                    if (row.IsNewRow) continue;

                    int produtoId = Convert.ToInt32(row.Cells["produto_id"].Value);

                    foreach (DataGridViewColumn coluna in gridProdutos.Columns)
                    {
                        // Skips the four fixed columns, whose Tag is null.
                        if (coluna.Tag == null) continue;
                        if (!_lojaCheck.ContainsKey(coluna.Index) || !_lojaCheck[coluna.Index]) continue;

                        DataGridViewCell cell = row.Cells[coluna.Index];
                        // Only cells unlocked by a checked header pass this check.
                        if (cell.ReadOnly) continue;
                        if (cell.Tag == null) continue; // produto não cadastrado nesta loja

                        decimal anterior = Convert.ToDecimal(cell.Tag);
                        decimal novo;
                        // Unparseable text is skipped without warning.
                        if (!TentaConverter(cell.Value, out novo)) continue;
                        // Zero or negative prices are never sent.
                        if (novo <= decimal.Zero) continue;
                        // Example: a new price of 10.004 against an old 10.00 rounds to 10.00 on
                        // both sides and is ignored.
                        if (Math.Round(novo, 2) == Math.Round(anterior, 2)) continue; // sem mudança

                        lista.Add(new AlteracaoPrecoLoja
                        {
                            produto_id = produtoId,
                            empresa_id = Convert.ToInt32(coluna.Tag),
                            preco_novo = novo,
                            preco_anterior = anterior
                        });
                    }
                }

                if (lista.Count == 0)
                {
                    MessageBox.Show("Nenhum preço foi alterado.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                var confirm = MessageBox.Show(
                    "Confirma a gravação de " + lista.Count + " alteração(ões) de preço de venda?",
                    "Diamante Retaguarda", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (confirm != DialogResult.Yes) return;

                // When Salvar returns false, nothing in the grid changes and no message is shown
                // here.
                bool salvou = new RemarcarPrecoLojasBll().Salvar(lista, _nfEntradaId);

                if (salvou)
                {
                    // Atualiza os valores "originais" na grade para refletir o que foi gravado
                    foreach (AlteracaoPrecoLoja a in lista)
                    {
                        foreach (DataGridViewRow row in gridProdutos.Rows)
                        {
                            if (row.IsNewRow) continue;
                            if (Convert.ToInt32(row.Cells["produto_id"].Value) != a.produto_id) continue;
                            // Finds the column by the "loja_" + id name given in MontarGrade.
                            DataGridViewCell cell = row.Cells["loja_" + a.empresa_id];
                            cell.Value = a.preco_novo;
                            cell.Tag = a.preco_novo;
                        }
                    }

                    lblStatus.Text = lista.Count + " preço(s) atualizado(s) com sucesso.";
                    MessageBox.Show("Preços atualizados com sucesso!", "Diamante Retaguarda", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Paints only header cells (row -1) of store columns. It draws the background, a checkbox
        /// at the left edge, and the header text in the remaining width. Setting Handled to true
        /// stops the grid from painting its default header over it.
        /// </summary>
        private void gridProdutos_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Desenha checkbox no cabeçalho das colunas de loja (Tag != null)
            if (e.RowIndex != -1 || e.ColumnIndex < 0) return;
            DataGridViewColumn col = gridProdutos.Columns[e.ColumnIndex];
            if (!(col.Tag is int)) return;

            e.PaintBackground(e.CellBounds, true);

            bool selecionada = _lojaCheck.ContainsKey(e.ColumnIndex) && _lojaCheck[e.ColumnIndex];
            Size checkSize = new Size(14, 14);
            // The checkbox sits 5 px from the left edge and is centred vertically. Example: a 30
            // px header gives a y offset of (30 - 14) / 2 = 8.
            Point checkPos = new Point(e.CellBounds.X + 5, e.CellBounds.Y + (e.CellBounds.Height - checkSize.Height) / 2);
            var estado = selecionada
                ? System.Windows.Forms.VisualStyles.CheckBoxState.CheckedNormal
                : System.Windows.Forms.VisualStyles.CheckBoxState.UncheckedNormal;
            CheckBoxRenderer.DrawCheckBox(e.Graphics, checkPos, estado);

            Rectangle textRect = new Rectangle(e.CellBounds.X + 22, e.CellBounds.Y, e.CellBounds.Width - 24, e.CellBounds.Height);
            TextRenderer.DrawText(e.Graphics, col.HeaderText, e.CellStyle.Font, textRect, e.CellStyle.ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak | TextFormatFlags.EndEllipsis);

            e.Handled = true;
        }

        /// <summary>
        /// Header clicks do not sort because MontarGrade makes every column NotSortable, so a click
        /// only toggles the store's selection here.
        /// </summary>
        private void gridProdutos_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Alterna seleção da loja ao clicar no cabeçalho
            if (e.RowIndex != -1 || e.ColumnIndex < 0) return;
            if (!(gridProdutos.Columns[e.ColumnIndex].Tag is int)) return;

            // A missing key or a false value turns into true, so the first click checks the store.
            bool atual = !_lojaCheck.ContainsKey(e.ColumnIndex) || !_lojaCheck[e.ColumnIndex];
            _lojaCheck[e.ColumnIndex] = atual;
            // The cells change before the header is invalidated, so the header redraw shows the
            // new checkbox state.
            AplicarSugeridoNaLoja(e.ColumnIndex, atual);
            gridProdutos.InvalidateCell(e.ColumnIndex, -1);
        }

        /// <summary>
        /// Checking a store unlocks its priced cells and prefills them with the row's suggested
        /// price. Unchecking restores the price from Tag and locks them again, which discards any
        /// edits made while the store was checked.
        /// </summary>
        private void AplicarSugeridoNaLoja(int columnIndex, bool selecionada)
        {
            foreach (DataGridViewRow row in gridProdutos.Rows)
            {
                if (row.IsNewRow) continue;
                DataGridViewCell cell = row.Cells[columnIndex];
                if (cell.Tag == null) continue;

                if (selecionada)
                {
                    cell.ReadOnly = false;
                    cell.Style.BackColor = Color.White;
                    decimal sugerido = row.Cells["preco_sugerido"].Value == null
                        ? decimal.Zero : Convert.ToDecimal(row.Cells["preco_sugerido"].Value);
                    // A zero suggestion leaves the current value in place, so the cell still
                    // equals its Tag and is not saved unless edited.
                    if (sugerido > decimal.Zero) cell.Value = sugerido;
                }
                else
                {
                    // Restaura o original de Tag e volta a somente leitura
                    cell.Value = Convert.ToDecimal(cell.Tag);
                    cell.ReadOnly = true;
                    cell.Style.BackColor = Color.WhiteSmoke;
                }
            }
        }

        /// <summary>
        /// Returns false for null, blank text, or the "-" placeholder. Otherwise it parses with the
        /// current culture first and then with the invariant culture, so either decimal separator
        /// style can be accepted.
        /// </summary>
        private bool TentaConverter(object valor, out decimal resultado)
        {
            resultado = 0m;
            if (valor == null) return false;
            string texto = valor.ToString().Trim();
            if (texto.Length == 0 || texto == "-") return false;
            return decimal.TryParse(texto, NumberStyles.Any, CultureInfo.CurrentCulture, out resultado)
                || decimal.TryParse(texto, NumberStyles.Any, CultureInfo.InvariantCulture, out resultado);
        }
    }
}
