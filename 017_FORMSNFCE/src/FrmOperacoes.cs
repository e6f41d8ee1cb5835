/*
 * Builds a two-column grid with one numbered button per entry of a label and form-factory table. A
 * button or a two-digit number opens that form modally. After the form closes, the menu reports
 * the option's name through SetarMensagem and closes itself. Typed digits are gathered in two
 * captured local variables that survive between key presses.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using POJOS;

namespace FORMSNFCE
{
    /// <summary>
    /// Till operations menu (F5): each button, or its number key, opens one of the till's screens for cash day and shift,
    /// cash movements, cancellations, receipts, TEF, PIX, the POS manager and the theme; the menu closes after
    /// the screen so the till reloads its cash day, shift and operator. Esc closes.
    /// </summary>
    public class FrmOperacoes : Form
    {
        /// <summary>
        /// Optional callback; when set, it receives the label of the option that was opened.
        /// </summary>
        public FrmCaixa.DelegateMensagem SetarMensagem;

        public FrmOperacoes()
        {
            Text = "Operações do Caixa"; StartPosition = FormStartPosition.CenterParent; KeyPreview = true;
            FormBorderStyle = FormBorderStyle.FixedDialog; MaximizeBox = false; MinimizeBox = false;
            var grade = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(8) };
            grade.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            grade.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            // Each entry pairs a label with a factory, so a screen's form is built only when its
            // option is chosen.
            var itens = new Tuple<string, Func<Form>>[]
            {
                Tuple.Create<string, Func<Form>>("Abertura do Caixa", () => new FrmCaixaAbertura()),
                Tuple.Create<string, Func<Form>>("Abertura de Turno", () => new FrmAberturaTurno()),
                Tuple.Create<string, Func<Form>>("Fechamento de Turno", () => new FORMS.FrmFechamentoTurno()),
                Tuple.Create<string, Func<Form>>("Fechamento do Caixa", () => new FrmFechamentoCaixa()),
                Tuple.Create<string, Func<Form>>("Sangria / Suprimento / Recebimento", () => new FrmSangriaSuprimentoRecebimento()),
                Tuple.Create<string, Func<Form>>("Cancelamento de NFC-e", () => new FrmCancelamentoNfec()),
                Tuple.Create<string, Func<Form>>("Cancelamento de NFC-e em Aberto", () => new FrmCancelamentoNfceAberto()),
                Tuple.Create<string, Func<Form>>("Cancelamento de Pré-Venda", () => new FrmCancelamentoPV()),
                Tuple.Create<string, Func<Form>>("Comprovantes", () => new FrmComprovantes()),
                Tuple.Create<string, Func<Form>>("TEF - Funções Administrativas", () => new FrmTEFTransacao(2, 0)),
                Tuple.Create<string, Func<Form>>("PIX", () => new FrmPIX(0, 0)),
                Tuple.Create<string, Func<Form>>("Gerenciador POS", () => new FrmGerenciadorPOS()),
                Tuple.Create<string, Func<Form>>("Pedidos Quero Delivery", () => new FrmPedidosQuero()),
                Tuple.Create<string, Func<Form>>("Tema Visual", () => new FrmSelecionarTema()),
            };
            for (int i = 0; i < itens.Length; i++)
            {
                // The entry is copied into a local inside the loop because a for loop variable is
                // shared across iterations. A click handler that read itens[i] would see the index
                // value left after the loop ended.
                var item = itens[i];
                // Labels are numbered from 1 with two digits, "01" to "14", matching what the
                // number keys expect.
                var botao = new Button { Text = (i + 1).ToString("00") + " - " + item.Item1, Dock = DockStyle.Fill, Height = 44, Font = new Font("Arial", 11F), TextAlign = ContentAlignment.MiddleLeft };
                botao.Click += (s, e) => Abrir(item.Item1, item.Item2);
                grade.Controls.Add(botao);
            }
            Controls.Add(grade);
            // The height fits two buttons per row: (14 + 1) / 2 = 7 rows, so 30 + 50 × 7 = 380
            // pixels.
            ClientSize = new Size(640, 30 + 50 * ((itens.Length + 1) / 2));
            // The typed digits and the time of the last digit are captured by the KeyDown handler
            // and persist between key presses.
            string digitado = "";
            DateTime ultimaTecla = DateTime.MinValue;
            KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Escape) Close();
                else if (e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9 || e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9)
                {
                    // the two digits of an option are typed together; a pause starts a new option
                    if ((DateTime.Now - ultimaTecla).TotalSeconds > 2) digitado = "";
                    ultimaTecla = DateTime.Now;
                    // NumPad0 to NumPad9 have higher key codes than D0 to D9, so one comparison
                    // chooses the offset: NumPad3 gives "3", D7 gives "7".
                    digitado += ((e.KeyCode >= Keys.NumPad0 ? e.KeyCode - Keys.NumPad0 : e.KeyCode - Keys.D0)).ToString();
                    if (digitado.Length == 2)
                    {
                        // The two digits map to a zero-based index: "05" opens the fifth option.
                        // "00" gives -1 and "15" or above falls outside the 14 entries, so both
                        // are dropped without a message.
                        int n = Convert.ToInt32(digitado) - 1;
                        digitado = "";
                        if (n >= 0 && n < itens.Length) Abrir(itens[n].Item1, itens[n].Item2);
                    }
                }
            };
        }

        private void Abrir(string nome, Func<Form> criar)
        {
            try
            {
                // The form is shown modally over the menu and disposed once it closes.
                using (Form frm = criar()) frm.ShowDialog(this);
                // The message and the menu's own closing happen only when creating and showing the
                // form raise no error.
                if (SetarMensagem != null) SetarMensagem(nome);
                // back to the till, which reloads the cash day, shift and operator after this menu closes
                Close();
            }
            catch (Exception ex)
            {
                // On an error the menu stays open, so the operator can pick again.
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
