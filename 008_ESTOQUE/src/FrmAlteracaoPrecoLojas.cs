/*
 * Lets the user review and change one product's sale price across the active stores. The
 * constructor that takes product data stores the ids and fills the header labels. On Load,
 * CarregarLojas reads the stores and their current prices, and MontarGrade builds the grid. Each
 * preco_novo cell's Tag holds the price read from the database, or null when the store has no
 * price row, and every later step relies on that: AplicarSelecao unlocks or restores the cell as a
 * row is ticked, btnAplicarTodas ticks every store that has a Tag, and btnSalvar collects ticked
 * rows with a changed, valid price and hands them to AlteracaoPrecoLojasBll.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using UTEIS;

namespace ESTOQUE
{
    /// <summary>
    /// Altera o preço de venda de um produto nas lojas da rede.
    /// </summary>
    public partial class FrmAlteracaoPrecoLojas : Form
    {
        /// <summary>
        /// Product id used in the price query and copied into every record sent on save; the
        /// parameterless constructor leaves it at 0, which makes CarregarLojas stop with a warning.
        /// </summary>
        private int _produtoId;
        /// <summary>
        /// Only forwarded to Salvar along with the store list; nothing else on this form reads it.
        /// </summary>
        private int _familiaPrecoId;

        public FrmAlteracaoPrecoLojas()
        {
            InitializeComponent();

            // Permite marcar / desmarcar um preço clique a clique (aplica preço a mais de uma loja)
            gridLojas.CurrentCellDirtyStateChanged += new EventHandler(gridLojas_CurrentCellDirtyStateChanged);
            // The two handlers work as a pair: the dirty-state handler commits the checkbox edit
            // so that CellValueChanged fires on the click itself.
            gridLojas.CellValueChanged += new DataGridViewCellEventHandler(gridLojas_CellValueChanged);
        }

        /// <summary>
        /// Chains to the parameterless constructor first so the controls exist before the labels
        /// and the price box are filled; precoDigitado is shown with two decimals, e.g. 12.5
        /// becomes "12,50" under a comma-decimal culture.
        /// </summary>
        public FrmAlteracaoPrecoLojas(int produtoId, string ean, string nomeProduto, int familiaPrecoId, decimal precoDigitado)
            : this()
        {
            _produtoId = produtoId;
            _familiaPrecoId = familiaPrecoId;

            lblCodigoValor.Text = produtoId.ToString();
            lblEanValor.Text = ean;
            lblDescricaoValor.Text = nomeProduto;
            ctl_valor.Text = precoDigitado.ToString("N2");
        }

        private void FrmAlteracaoPrecoLojas_Load(object sender, EventArgs e)
        {
            // Runs after the constructor, so the ids are already set when the grid is loaded.
            CarregarLojas();
        }

        /// <summary>
        /// Carrega todas as lojas ativas e os preços atuais do produto em cada uma.
        /// </summary>
        private void CarregarLojas()
        {
            try
            {
                if (_produtoId <= 0)
                {
                    MessageBox.Show("Produto não informado.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Stores with inativa = 'S' are left out, and a null flag counts as active;
                // ordering by id fixes the grid's row order.
                var dtEmpresas = UteisForms.getDataTable(" SELECT empresa_id, nome_empresa FROM empresa (NOLOCK) " +
                                                         " WHERE ISNULL(inativa,'N') <> 'S' ORDER BY empresa_id ");
                if (dtEmpresas.Rows.Count == 0)
                {
                    MessageBox.Show("Nenhuma loja ativa encontrada.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // preço atual do produto em cada loja
                var dtPrecos = UteisForms.getDataTable(" SELECT empresa_id, preco_venda FROM produto_custo (NOLOCK) " +
                                                       " WHERE produto_id = " + _produtoId);
                // Maps store id to current price. A null preco_venda becomes 0, so that store
                // still counts as having the product and can be edited. A repeated store id keeps
                // the last row read.
                var precos = new Dictionary<int, decimal>();
                foreach (DataRow r in dtPrecos.Rows)
                {
                    int empId = Convert.ToInt32(r["empresa_id"]);
                    precos[empId] = r["preco_venda"] == DBNull.Value ? 0m : Convert.ToDecimal(r["preco_venda"]);
                }

                MontarGrade(dtEmpresas, precos);

                lblStatus.Text = dtEmpresas.Rows.Count + " loja(s). Marque as lojas que deseja alterar (só as marcadas são gravadas) e ajuste o preço de cada uma.";
            }
            catch (Exception ex)
            {
                // Any failure in the queries or in building the grid is only reported to the user.
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Rebuilds the grid from scratch, clearing rows and columns first, so a second call never
        /// duplicates columns. Cells are looked up by column Name everywhere else, so these names
        /// must stay in step with AplicarSelecao and btnSalvar.
        /// </summary>
        private void MontarGrade(DataTable dtEmpresas, Dictionary<int, decimal> precos)
        {
            gridLojas.SuspendLayout();
            gridLojas.Rows.Clear();
            gridLojas.Columns.Clear();

            var colSel = new DataGridViewCheckBoxColumn();
            colSel.Name = "sel";
            colSel.HeaderText = "Alterar";
            colSel.Width = 55;
            colSel.SortMode = DataGridViewColumnSortMode.NotSortable;
            gridLojas.Columns.Add(colSel);

            var colId = new DataGridViewTextBoxColumn();
            // Hidden column carrying the store id that btnSalvar and the post-save refresh match
            // against.
            colId.Name = "empresa_id";
            colId.HeaderText = "empresa_id";
            colId.Visible = false;
            gridLojas.Columns.Add(colId);

            var colLoja = new DataGridViewTextBoxColumn();
            colLoja.Name = "loja";
            colLoja.HeaderText = "Loja";
            colLoja.Width = 380;
            colLoja.ReadOnly = true;
            colLoja.SortMode = DataGridViewColumnSortMode.NotSortable;
            colLoja.DefaultCellStyle.BackColor = System.Drawing.Color.WhiteSmoke;
            gridLojas.Columns.Add(colLoja);

            var colAtual = new DataGridViewTextBoxColumn();
            colAtual.Name = "preco_atual";
            colAtual.HeaderText = "Preço Atual";
            colAtual.Width = 110;
            colAtual.ReadOnly = true;
            colAtual.SortMode = DataGridViewColumnSortMode.NotSortable;
            colAtual.DefaultCellStyle.Format = "N2";
            colAtual.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            colAtual.DefaultCellStyle.BackColor = System.Drawing.Color.WhiteSmoke;
            gridLojas.Columns.Add(colAtual);

            // The only column whose cells can become editable, and only while the row is ticked.
            var colNovo = new DataGridViewTextBoxColumn();
            colNovo.Name = "preco_novo";
            colNovo.HeaderText = "Novo Preço";
            colNovo.Width = 110;
            colNovo.SortMode = DataGridViewColumnSortMode.NotSortable;
            colNovo.DefaultCellStyle.Format = "N2";
            colNovo.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            gridLojas.Columns.Add(colNovo);

            foreach (DataRow rEmp in dtEmpresas.Rows)
            {
                int empId = Convert.ToInt32(rEmp["empresa_id"]);
                int idx = gridLojas.Rows.Add();
                DataGridViewRow row = gridLojas.Rows[idx];

                row.Cells["empresa_id"].Value = empId;
                row.Cells["loja"].Value = rEmp["nome_empresa"].ToString() + " (" + empId + ")";

                var cSel = row.Cells["sel"];
                var cNovo = row.Cells["preco_novo"];

                // A store with a price row starts with the new price equal to the current one and
                // with its Tag set to that price, locked until ticked. Example: a stored 9.90
                // shows as 9,90 in both price columns and the Tag is 9.90.
                if (precos.ContainsKey(empId))
                {
                    decimal precoAtual = precos[empId];
                    row.Cells["preco_atual"].Value = precoAtual;
                    cNovo.Value = precoAtual;
                    cNovo.Tag = precoAtual;
                    cNovo.ReadOnly = true;
                    cNovo.Style.BackColor = System.Drawing.Color.WhiteSmoke;
                }
                else
                {
                    // loja sem o produto: não pode ser alterada por aqui
                    row.Cells["preco_atual"].Value = "-";
                    cNovo.Value = "-";
                    // A null Tag is what marks this row as unusable for AplicarSelecao,
                    // btnAplicarTodas and btnSalvar.
                    cNovo.Tag = null;
                    cNovo.ReadOnly = true;
                    cNovo.Style.BackColor = System.Drawing.Color.Gainsboro;
                    cSel.Value = false;
                    cSel.ReadOnly = true;
                    cSel.Style.BackColor = System.Drawing.Color.Gainsboro;
                }
            }

            gridLojas.ResumeLayout();
        }

        private void gridLojas_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Commita o clique da checkbox imediatamente, para aplicar o preço na hora
            if (gridLojas.IsCurrentCellDirty && gridLojas.CurrentCell is DataGridViewCheckBoxCell)
            {
                gridLojas.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        private void gridLojas_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Header-row events (index -1) are ignored, as are changes in any column other than
            // the checkbox, including edits to preco_novo itself.
            if (e.RowIndex < 0)
            {
                return;
            }

            if (gridLojas.Columns[e.ColumnIndex].Name != "sel")
            {
                return;
            }

            AplicarSelecao(gridLojas.Rows[e.RowIndex]);
        }

        /// <summary>
        /// Marcando a loja, preenche o preço com o valor digitado (se houver) e libera o campo para edição.
        /// Desmarcando, volta ao preço atual e trava o campo (não será gravado).
        /// </summary>
        private void AplicarSelecao(DataGridViewRow row)
        {
            var cNovo = row.Cells["preco_novo"];

            if (cNovo.Tag == null)
            {
                return; // loja sem o produto cadastrado
            }

            // A null checkbox value, as on rows never clicked, counts as unticked.
            bool selecionado = row.Cells["sel"].Value != null && Convert.ToBoolean(row.Cells["sel"].Value);

            if (selecionado)
            {
                cNovo.ReadOnly = false;
                cNovo.Style.BackColor = System.Drawing.Color.White;

                // Only a positive value from the price box overwrites the cell. With 0 the cell
                // keeps what it had, such as the current price, and the user types the new price
                // in the grid.
                decimal precoDigitado = this.ctl_valor.Value;
                if (precoDigitado > 0)
                {
                    cNovo.Value = precoDigitado;
                }
            }
            else
            {
                // Unticking discards any typed value and restores the price kept in the Tag, so
                // the row would be treated as unchanged.
                cNovo.Value = Convert.ToDecimal(cNovo.Tag);
                cNovo.ReadOnly = true;
                cNovo.Style.BackColor = System.Drawing.Color.WhiteSmoke;
            }
        }

        /// <summary>
        /// Requires a positive price, then ticks every store that has the product and writes the
        /// box value into each; stores with a null Tag are skipped and stay locked.
        /// </summary>
        private void btnAplicarTodas_Click(object sender, EventArgs e)
        {
            if (this.ctl_valor.Value <= 0)
            {
                MessageBox.Show("Informe o preço a aplicar.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            foreach (DataGridViewRow row in gridLojas.Rows)
            {
                if (row.IsNewRow || row.Cells["preco_novo"].Tag == null)
                {
                    continue;
                }

                row.Cells["sel"].Value = true;
                // Called directly so the price is written to each row within this loop.
                AplicarSelecao(row);
            }
        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {
            try
            {
                if (gridLojas.Rows.Count == 0)
                {
                    MessageBox.Show("Nenhuma loja carregada.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Commits any edit still open in the grid, so a price that was typed but not yet
                // confirmed is the one read below.
                gridLojas.EndEdit();

                var lojas = new List<BLL.AlteracaoPrecoLoja>();
                // Ticked rows are counted separately from valid changes, so the two warnings below
                // can tell "nothing ticked" apart from "ticked but nothing changed".
                int marcadas = 0;

                foreach (DataGridViewRow row in gridLojas.Rows)
                {
                    if (row.IsNewRow)
                    {
                        continue;
                    }

                    bool selecionado = row.Cells["sel"].Value != null && Convert.ToBoolean(row.Cells["sel"].Value);
                    if (!selecionado)
                    {
                        continue;
                    }

                    marcadas++;

                    var cNovo = row.Cells["preco_novo"];
                    if (cNovo.Tag == null)
                    {
                        continue;
                    }

                    decimal precoAnterior = Convert.ToDecimal(cNovo.Tag);
                    decimal precoNovo;

                    // A blank, "-", unparseable or non-positive price leaves the row out without
                    // any message.
                    if (!TentaConverter(cNovo.Value, out precoNovo) || precoNovo <= 0)
                    {
                        continue; // marcada porém sem preço válido: ignora
                    }

                    // Prices are compared at two decimals, so 12.5 against a stored 12.50 counts
                    // as no change and is not sent.
                    if (Math.Round(precoNovo, 2) == Math.Round(precoAnterior, 2))
                    {
                        continue; // sem alteração
                    }

                    // Each record carries both prices: the new one as parsed, and the previous one
                    // from the Tag.
                    lojas.Add(new BLL.AlteracaoPrecoLoja
                    {
                        produto_id = _produtoId,
                        empresa_id = Convert.ToInt32(row.Cells["empresa_id"].Value),
                        preco_novo = precoNovo,
                        preco_anterior = precoAnterior
                    });
                }

                if (marcadas == 0)
                {
                    MessageBox.Show("Marque ao menos uma loja para alterar.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (lojas.Count == 0)
                {
                    MessageBox.Show("Nenhum preço foi alterado.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // Nothing is written unless the user answers Yes; the count shown is of changed
                // stores, not of ticked ones.
                if (MessageBox.Show("Confirma a gravação do preço de venda em " + lojas.Count + " loja(s)?",
                    "Diamante Retaguarda", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }

                var rep = new BLL.AlteracaoPrecoLojasBll();
                // When Salvar returns false, the grid is left as it is and this form shows no
                // message.
                if (rep.Salvar(_produtoId, _familiaPrecoId, lojas))
                {
                    // atualiza o "preço atual" na grade
                    foreach (var l in lojas)
                    {
                        // Every saved store's row gets the new price in all three places,
                        // including the Tag, so saving the same value again counts as no change.
                        foreach (DataGridViewRow row in gridLojas.Rows)
                        {
                            if (row.IsNewRow)
                            {
                                continue;
                            }
                            if (Convert.ToInt32(row.Cells["empresa_id"].Value) == l.empresa_id)
                            {
                                row.Cells["preco_atual"].Value = l.preco_novo;
                                row.Cells["preco_novo"].Value = l.preco_novo;
                                row.Cells["preco_novo"].Tag = l.preco_novo;
                            }
                        }
                    }

                    lblStatus.Text = lojas.Count + " preço(s) atualizado(s) com sucesso.";
                    MessageBox.Show("Preços atualizados com sucesso!", "Diamante Retaguarda", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnFechar_Click(object sender, EventArgs e)
        {
            Close();
        }

        // --- Utilitários ---
        private bool TentaConverter(object valor, out decimal resultado)
        {
            // resultado is 0 on every false return.
            resultado = 0m;

            if (valor == null)
            {
                return false;
            }

            string texto = valor.ToString().Trim();
            // "-" is the placeholder that MontarGrade writes for stores without the product.
            if (texto.Length == 0 || texto == "-")
            {
                return false;
            }

            // The current culture is tried first, so "12,50" under a comma-decimal culture reads
            // as 12.50; only if that fails is the invariant culture tried, where "12.50" parses.
            // NumberStyles.Any also accepts currency symbols and thousands separators.
            return decimal.TryParse(texto, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out resultado)
                || decimal.TryParse(texto, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out resultado);
        }
    }
}
