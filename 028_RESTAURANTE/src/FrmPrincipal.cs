/*
 * Builds the main window entirely in code: a left panel with the table name box and one button per
 * screen, and a grid of open accounts filling the rest. Buttons, and the function keys of the
 * entries that have one, run their action through Executar, which shows any exception as a message
 * and reloads the grid afterwards. Picking a row copies its table name into the box, and the
 * screens are opened with that box's text, so a typed name works even when no row matches it.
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

namespace RESTAURANTE
{
    /// <summary>
    /// The window the login opens (through FrmSplash): the tables with an open account
    /// (conta_mesa_status 'N') and the restaurant's screens, each opened for the table typed or
    /// picked in the list. The list is read again whenever a screen closes.
    /// </summary>
    public class FrmPrincipal : Form
    {
        /// <summary>
        /// Its columns come from the anonymous type's property names in CarregaContas, so the
        /// "Conta", "Mesa", "Subtotal" and "IdGarcom" lookups elsewhere depend on those names.
        /// </summary>
        private DataGridView gridContas;
        private TextBox ctl_nome_mesa;

        public FrmPrincipal()
        {
            // The restaurant opens no till: its movement day (new accounts, the invoice date, the account search) is the server's date.
            if (ConfigFrenteCaixa.DataMovimento == null) ConfigFrenteCaixa.DataMovimento = UteisForms.DataServidor().Date;
            Text = "Restaurante - " + UteisEmpresa.NomeEmpresa + " - " + ConfigRetaguarda.NomeUsuario;
            Name = "FrmPrincipal";
            ClientSize = new Size(900, 560);
            StartPosition = FormStartPosition.CenterScreen;
            KeyPreview = true;

            Panel painel = new Panel { Dock = DockStyle.Left, Width = 210, Name = "painel" };
            painel.Controls.Add(new Label { Text = "Mesa:", Location = new Point(8, 10), AutoSize = true });
            ctl_nome_mesa = new TextBox { Name = "ctl_nome_mesa", Location = new Point(8, 28), Size = new Size(194, 20) };
            painel.Controls.Add(ctl_nome_mesa);
            // Each entry holds the button text, its shortcut (Keys.None for none) and the action;
            // the list order also sets each button's vertical position.
            var botoes = new List<Tuple<string, Keys, Action>>
            {
                Tuple.Create<string, Keys, Action>("F2 - Lançar na Mesa", Keys.F2, () => Abrir(new FrmLancamentoComanda(Mesa(), VendedorSelecionado()))),
                Tuple.Create<string, Keys, Action>("F3 - Delivery", Keys.F3, () => Abrir(new FrmLancamentoComandaDelivery(Mesa(), ""))),
                Tuple.Create<string, Keys, Action>("F4 - Fechar Conta", Keys.F4, FecharConta),
                Tuple.Create<string, Keys, Action>("F5 - Fechar Conta Mista", Keys.F5, () => Abrir(new FrmFecharContaMista(Mesa()))),
                Tuple.Create<string, Keys, Action>("F6 - Transferência", Keys.F6, () => Abrir(new FrmTransferencia(Mesa()))),
                Tuple.Create<string, Keys, Action>("F7 - Pesquisar Contas", Keys.F7, () => Abrir(new FrmPesquisarContas())),
                Tuple.Create<string, Keys, Action>("F8 - Comandas", Keys.F8, () => Abrir(new FrmComanda())),
                Tuple.Create<string, Keys, Action>("F9 - Cancelar NFC-e em Aberto", Keys.F9, () => Abrir(new FrmCancelamentoNfceAberto())),
                Tuple.Create<string, Keys, Action>("F10 - Vendas / Notas Fiscais", Keys.F10, () => Abrir(new FrmVendasNotasFiscais(0))),
                Tuple.Create<string, Keys, Action>("F11 - Comissão Garçom", Keys.F11, () => Abrir(new FrmVendasNotasFiscais(1))),
                Tuple.Create<string, Keys, Action>("F12 - Comissão Guia", Keys.F12, () => Abrir(new FrmVendasNotasFiscais(2))),
                Tuple.Create<string, Keys, Action>("Atualizar", Keys.None, CarregaContas),
                Tuple.Create<string, Keys, Action>("Sair", Keys.None, Close),
            };
            for (int i = 0; i < botoes.Count; i++)
            {
                // A fresh local each pass, so every lambda below captures its own entry; capturing
                // i instead would leave all of them reading the final index.
                var b = botoes[i];
                // Buttons are 32 pixels tall and stepped 36 apart from y 58, so the entry at index
                // 2 starts at y 130.
                Button botao = new Button { Name = "btn" + i, Text = b.Item1, Location = new Point(8, 58 + i * 36), Size = new Size(194, 32), TextAlign = ContentAlignment.MiddleLeft };
                botao.Click += (s, e) => Executar(b.Item3);
                painel.Controls.Add(botao);
                if (b.Item2 != Keys.None)
                    KeyDown += (s, e) => { if (e.KeyCode == b.Item2) { e.Handled = true; Executar(b.Item3); } };
            }

            gridContas = new DataGridView
            {
                Name = "gridContas", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false, RowHeadersVisible = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
            gridContas.SelectionChanged += (s, e) => { if (gridContas.CurrentRow != null) ctl_nome_mesa.Text = gridContas.CurrentRow.Cells["Mesa"].Value.ToString(); };
            // Header double-clicks report RowIndex -1 and are ignored.
            gridContas.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) Executar(() => Abrir(new FrmLancamentoComanda(Mesa(), VendedorSelecionado()))); };
            // Added before the panel because docking is applied from the last added control
            // backwards: the panel takes the left strip first and the grid fills what remains.
            Controls.Add(gridContas);
            Controls.Add(painel);

            Load += (s, e) => CarregaContas();
            // The hidden login is the application's main form, so closing this window ends the program.
            FormClosed += (s, e) => Application.Exit();
        }

        /// <summary>Open accounts of every table, with the waiter, the customer and the totals.</summary>
        private void CarregaContas()
        {
            List<ContaMesa> contas;
            using (SqlConnection conexao = new ConexaoSql().Open())
            {
                // ToList reads every row while the connection is still open.
                contas = new ContaMesaDAO(conexao).TodosRegistros(" WHERE C.conta_mesa_status = 'N' ORDER BY C.nome_mesa ").ToList();
            }
            // tipo_mesa "D" shows as Delivery and any other value as Mesa.
            gridContas.DataSource = contas.Select(c => new
            {
                Conta = c.conta_mesa_id, Mesa = c.nome_mesa, Tipo = c.tipo_mesa == "D" ? "Delivery" : "Mesa", Garcom = c.nome_vendedor, IdGarcom = c.vendedor_id,
                Cliente = c.nome_pessoa, Pessoas = c.quantidade_pessoas, Abertura = c.data_cadastro, Subtotal = c.subtotal, Total = c.valor_total
            }).ToList();
            // Hidden but kept, because VendedorSelecionado reads the waiter id from it.
            gridContas.Columns["IdGarcom"].Visible = false;
            // Two decimals with group separators in the current culture.
            gridContas.Columns["Subtotal"].DefaultCellStyle.Format = "N2";
            gridContas.Columns["Total"].DefaultCellStyle.Format = "N2";
        }

        /// <summary>
        /// Empty when nothing was typed, and the screens then get an empty name.
        /// </summary>
        private string Mesa() => ctl_nome_mesa.Text.Trim();

        private string VendedorSelecionado()
        {
            // The waiter goes along only when the selected row is the typed table: with row "10"
            // selected and "12" typed, the result is "", so a new screen does not inherit another
            // table's waiter.
            return gridContas.CurrentRow != null && gridContas.CurrentRow.Cells["Mesa"].Value.ToString() == Mesa() ? gridContas.CurrentRow.Cells["IdGarcom"].Value.ToString() : "";
        }

        private void FecharConta()
        {
            // Unlike the other actions, closing needs a selected row, since the account id and
            // subtotal come from the grid rather than from the typed name.
            if (gridContas.CurrentRow == null)
            {
                MessageBox.Show("Selecione a conta da mesa.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            DataGridViewRow linha = gridContas.CurrentRow;
            Abrir(new FrmFechamentoConta(Convert.ToInt32(linha.Cells["Conta"].Value), linha.Cells["Mesa"].Value.ToString(), Convert.ToDecimal(linha.Cells["Subtotal"].Value)));
        }

        private void Abrir(Form tela)
        {
            tela.ShowDialog(this);
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
            tela.Dispose();
        }

        private void Executar(Action acao)
        {
            try
            {
                acao();
                // Skips the reload when the action has closed and disposed this window, as Sair
                // can.
                if (!IsDisposed) CarregaContas();
            }
            catch (Exception ex)
            {
                // Covers failures in a screen's constructor, in the screen itself and in the
                // reload; if the reload fails, the grid keeps its previous rows.
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
