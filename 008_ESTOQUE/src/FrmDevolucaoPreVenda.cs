/*
 * Buscar loads the sale note of a pre-sale and its still returnable items into itens and into the
 * grid, one row each in the same order, so grid row r always describes itens[r]. Devolver reads
 * the typed quantity of a row, and Totalizar turns those quantities into the credit total.
 * Confirmar writes the return, its items, the stock entries, the returned flag on the note and the
 * credit inside one transaction. It uses the nota and itens that the last Buscar left.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DAO;
using DB;
using POJOS;
using UTEIS;

namespace ESTOQUE
{
    /// <summary>
    /// Return of goods of a finished pre-sale, opened from the till (F-key "Devoluções"): the
    /// operator gives the pre-sale number, types the quantity returned of each item of its sale
    /// note and the destination of the credit (store credit or cash). The return is written to
    /// devolucao/devolucao_itens (as FrmDevolucaoDetalhe reads it), the goods go back to stock
    /// (operation 17, an entry for a sale CFOP), the sale note is marked returned and the credit is
    /// a pessoa_vale_credito row or a cash movement of type 10 (devolução) with a negative value.
    /// </summary>
    public class FrmDevolucaoPreVenda : Form
    {
        /// <summary>
        /// Only column 4 of the grid is edited; the other columns show the sold item.
        /// </summary>
        private readonly TextBox txtPreVenda = new TextBox { Location = new Point(12, 28), Width = 100 };
        private readonly Label lblCliente = new Label { Location = new Point(210, 31), AutoSize = true };
        private readonly ComboBox cbDestino = new ComboBox { Location = new Point(12, 382), Width = 200, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly Label lblTotal = new Label { Location = new Point(230, 386), AutoSize = true, Font = new Font(FontFamily.GenericSansSerif, 10, FontStyle.Bold) };
        private readonly DataGridView grid = new DataGridView { Location = new Point(12, 60), Size = new Size(680, 300), AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
        /// <summary>
        /// Null until a search finds a note. Confirmar refuses to run while it is null.
        /// </summary>
        private NfSaida nota;
        private List<NfSaidaItens> itens = new List<NfSaidaItens>();

        public FrmDevolucaoPreVenda()
        {
            Text = "Devolução - Pré-Venda";
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(704, 420);
            KeyPreview = true;
            Controls.Add(new Label { Text = "Pré-Venda", Location = new Point(12, 10), AutoSize = true });
            Controls.Add(new Label { Text = "Destino do crédito", Location = new Point(12, 366), AutoSize = true });
            Button buscar = new Button { Text = "Buscar", Location = new Point(120, 26) };
            Button confirmar = new Button { Text = "Confirmar", Location = new Point(520, 380) };
            Button sair = new Button { Text = "Sair", Location = new Point(610, 380) };
            Controls.AddRange(new Control[] { txtPreVenda, buscar, lblCliente, grid, cbDestino, lblTotal, confirmar, sair });
            cbDestino.Items.AddRange(new object[] { "VALE CREDITO", "DEVOLVER DINHEIRO" });
            cbDestino.SelectedIndex = 0;
            grid.Columns.Add("produto", "Produto");
            grid.Columns.Add("nome", "Descrição");
            grid.Columns.Add("vendida", "Qtde. vendida");
            grid.Columns.Add("unitario", "Unitário");
            grid.Columns.Add("devolver", "Qtde. a devolver");
            // Only the fifth column (index 4, the quantity to return) can be typed into.
            for (int c = 0; c < 4; c++) grid.Columns[c].ReadOnly = true;
            grid.Columns[1].FillWeight = 250;
            // The total is refreshed after each cell edit.
            grid.CellEndEdit += (s, e) => Totalizar();
            buscar.Click += (s, e) => Buscar();
            confirmar.Click += (s, e) => Confirmar();
            sair.Click += (s, e) => Close();
            // Enter in the pre-sale box runs the search. SuppressKeyPress keeps the text box from
            // handling the key itself.
            txtPreVenda.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) { e.SuppressKeyPress = true; Buscar(); } };
            // KeyPreview lets the form see Esc whichever control has focus.
            KeyDown += (s, e) => { if (e.KeyCode == Keys.Escape) Close(); };
        }

        /// <summary>
        /// Clears the previous search before anything else. An invalid number, a missing note or an
        /// error therefore leaves an empty grid and a null note, which Confirmar rejects.
        /// </summary>
        private void Buscar()
        {
            grid.Rows.Clear();
            itens.Clear();
            nota = null;
            lblCliente.Text = "";
            Totalizar();
            int id;
            // Text that is not an integer just leaves the cleared screen.
            if (!int.TryParse(txtPreVenda.Text.Trim(), out id)) return;
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    nota = new NfSaidaDAO(conn).LocalizarPreVenda(id);
                    if (nota == null) { MessageBox.Show("Pré-venda sem nota de venda.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information); return; }
                    // The quantity still returnable: sold minus what earlier returns took back.
                    itens = new NfSaidaItensDAO(conn).TodosRegistros_estorno(nota.nf_saida_id, null).Where(i => i.quantidade > 0).ToList();
                }
                lblCliente.Text = "Nota " + nota.numero_nota + " - " + (nota.Pessoa ?? "");
                foreach (NfSaidaItens i in itens)
                    grid.Rows.Add(i.produto_id, i.NomeProduto, i.quantidade.ToString("N3"), Unitario(i).ToString("N2"), "");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>The unit price the customer paid: the item's total over its quantity.</summary>
        private static decimal Unitario(NfSaidaItens i)
        {
            // A zero quantity falls back to preco_venda instead of dividing by zero. For example,
            // valor_total 10.00 over quantidade 3 gives 3.33.
            return i.quantidade == 0 ? i.preco_venda : Math.Round(i.valor_total / i.quantidade, 2);
        }

        /// <summary>
        /// An empty or unreadable cell counts as 0 through TryParse. The value is clamped to
        /// 0..still-returnable quantity: 5 typed against 3 gives 3, and -2 gives 0. The cell keeps
        /// showing what was typed.
        /// </summary>
        private decimal Devolver(int linha)
        {
            decimal q;
            decimal.TryParse(Convert.ToString(grid.Rows[linha].Cells[4].Value), out q);
            return Math.Min(Math.Max(q, 0), itens[linha].quantidade);
        }

        private decimal Totalizar()
        {
            decimal total = 0;
            // Each line is rounded to cents before being added, the same rounding used for each
            // item's valor_total. The header value therefore equals the sum of the items: 2 × 3.33
            // = 6.66 per line.
            for (int r = 0; r < itens.Count; r++) total += Math.Round(Devolver(r) * Unitario(itens[r]), 2);
            lblTotal.Text = "Total: " + total.ToString("N2");
            return total;
        }

        private void Confirmar()
        {
            // The total is recomputed from the grid, so the saved values are the clamped
            // quantities.
            decimal total = Totalizar();
            if (nota == null || total <= 0) { MessageBox.Show("Informe as quantidades a devolver.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information); return; }
            bool dinheiro = cbDestino.Text == "DEVOLVER DINHEIRO";
            // Cash can only go out through an open till shift.
            if (dinheiro && ConfigFrenteCaixa.IdCaixaTurnos <= 0) { MessageBox.Show("Não há caixa aberto para devolver dinheiro.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information); return; }
            // A store credit needs the sale's customer to hold it.
            if (!dinheiro && nota.pessoa_id <= 0) { MessageBox.Show("A venda não tem cliente para o vale crédito.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information); return; }
            // The till operator is used when there is one, otherwise the back-office login.
            int usuario = ConfigFrenteCaixa.IdOperador > 0 ? ConfigFrenteCaixa.IdOperador : ConfigRetaguarda.IdLogin;
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    // Every write below uses this transaction. Any failure rolls all of them back
                    // and rethrows to the outer catch, which logs the error and keeps the form
                    // open.
                    SqlTransaction tran = conn.BeginTransaction();
                    try
                    {
                        DevolucaoDAO dao = new DevolucaoDAO(conn);
                        // Cash is stored as destination 3 and store credit as 2. The returned
                        // object supplies devolucao_id for the items, histories and notes below.
                        Devolucao dev = dao.InserirRegistro(new Devolucao { nf_saida_id_origem = nota.nf_saida_id, destino_credito = dinheiro ? 3 : 2, valor = total, usuario_cadastro_id = usuario, empresa_id = UteisEmpresa.IdEmpresa }, tran);
                        UteisEstoque estoque = new UteisEstoque(conn);
                        for (int r = 0; r < itens.Count; r++)
                        {
                            decimal q = Devolver(r);
                            // Rows with nothing to return write neither an item nor a stock
                            // movement.
                            if (q <= 0) continue;
                            NfSaidaItens i = itens[r];
                            // InserirRegistro_itens stores nf_saida_id_origem as the origin item's id.
                            dao.InserirRegistro_itens(new DevolucaoItens { devolucao_id = dev.devolucao_id, nf_saida_id_origem = i.nf_saida_itens_id, produto_id = i.produto_id, quantidade = q, preco_venda = Unitario(i), valor_total = Math.Round(q * Unitario(i), 2) }, tran);
                            // The stock entry goes to the item's own stock location, under
                            // operation 17 with the item's CFOP, and uses preco_venda as the cost.
                            estoque.atualizaEstoque(new MovimentaEstoque { IdEmpresa = UteisEmpresa.IdEmpresa, IdLocalEstoque = i.local_estoque_id, IdProduto = i.produto_id, IdOperacaoMovimentaEstoque = 17, IdOperacaoEstorno = 17, Quantidade = q, PrecoCusto = i.preco_venda, Historico = "Devolução Nº " + dev.devolucao_id + " - IdNota: " + nota.nf_saida_id, IdUsuarioCadastro = usuario, IdNfItens = i.nf_saida_itens_id, CFOP = i.cfop, data_movimento = UteisForms.DataServidor() }, tran);
                        }
                        // Marks the whole note as returned, even when only some items came back.
                        new NfSaidaDAO(conn).AtualizarNotaDevolvida(nota.nf_saida_id, "S", tran);
                        // A cash refund is a till movement with the total negated, in payment form
                        // 1.
                        if (dinheiro)
                            new CaixaMovimentoDAO(conn).InserirRegistro(new CaixaMovimento { IdCaixaTurnos = ConfigFrenteCaixa.IdCaixaTurnos, IdOperador = ConfigFrenteCaixa.IdOperador, IdSupervisor = ConfigFrenteCaixa.IdOperador, IdFormaPagamento = 1, Valor = -total, Observacao = "DEVOLUÇÃO Nº : " + dev.devolucao_id, Tipo = 10, sincronizado = "S", serie = "", modelo = "", IdTerminal = ConfigFrenteCaixa.IdTerminal }, tran);
                        else
                            new Pessoa_ValeCreditoDAO(conn).InserirRegistro(new Pessoa_ValeCredito { pessoa_id = nota.pessoa_id, nf_saida_id = nota.nf_saida_id, valor = total, data_movimento = UteisForms.DataServidor(), usuario_cadastro_id = usuario, sincronizado = "N", terminal_id = ConfigFrenteCaixa.IdTerminal, empresa_id = UteisEmpresa.IdEmpresa, observacao = "DEVOLUÇÃO Nº : " + dev.devolucao_id }, tran);
                        // Committed only after every row and the credit are written. The form
                        // closes only on success.
                        tran.Commit();
                        MessageBox.Show("Devolução Nº " + dev.devolucao_id + " gravada: " + total.ToString("N2") + (dinheiro ? " em dinheiro." : " em vale crédito."), "Devolução", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Close();
                    }
                    catch
                    {
                        tran.Rollback();
                        throw;
                    }
                }
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("FrmDevolucaoPreVenda", "Confirmar", ex.Message);
                MessageBox.Show(ex.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
    }
}
