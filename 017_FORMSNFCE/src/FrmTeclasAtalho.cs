/*
 * Shows a fixed set of text lines in a list box. The public constructors and the subclass only
 * choose the title and the lines, and the protected constructor builds the form.
 */
using System.Drawing;
using System.Windows.Forms;

namespace FORMSNFCE
{
    /// <summary>
    /// List of the till's shortcut keys, as FrmCaixa's KeyDown handles them. Any key closes it.
    /// </summary>
    public class FrmTeclasAtalho : Form
    {
        /// <summary>
        /// The parameterless constructor gives the till's list.
        /// </summary>
        public FrmTeclasAtalho() : this("Teclas de Atalho - Caixa", new[]
        {
            "F1  Troca de operador", "F2  Lê o peso da balança", "F3  Cancela item", "F4  Desconto / acréscimo no item",
            "F5  Operações do caixa", "F6  Emissão normal / contingência", "F7  Pesquisa de produto", "F8  Importa venda (txt)",
            "F9  Importa pré-venda / orçamento", "F10 Recebimento", "F11 Vale funcionário", "F12 Banco online / offline",
            "Ctrl+A  Arquiva a venda", "Ctrl+X  Recupera venda arquivada", "Ctrl+R  Recarrega a venda", "Ctrl+L  Cliente",
            "Ctrl+I  Vendedor", "Ctrl+G  Gera pré-venda", "Ctrl+K  Saldos de vale crédito / fidelidade", "Ctrl+J  Cartão desconto",
            "Ctrl+T  Informações do banco local", "Ctrl+H  Teclas de atalho"
        }) { }

        /// <summary>The keys of another screen: 1 = the restaurant's bill closing (FrmFechamentoConta's KeyDown).</summary>
        public FrmTeclasAtalho(int Tela) : this("Teclas de Atalho - Fechamento de Conta", new[]
        {
            "F2  Cliente", "Ctrl+L  Cliente", "Ctrl+P  CPF / CNPJ", "Ctrl+O  Saldo de vale crédito", "Ctrl+G  Saldo do cartão fidelidade",
            "Ctrl+H  Teclas de atalho", "Esc  Sair"
        }) { }

        /// <summary>
        /// Protected so subclasses can supply their own title and lines through this single
        /// constructor.
        /// </summary>
        protected FrmTeclasAtalho(string titulo, string[] linhas)
        {
            // TopMost keeps the list above the screen that opened it.
            Text = titulo; StartPosition = FormStartPosition.CenterScreen; KeyPreview = true; Size = new Size(480, 460); TopMost = true;
            var lista = new ListBox { Dock = DockStyle.Fill, Font = new Font("Courier New", 11F) };
            lista.Items.AddRange(linhas);
            Controls.Add(lista);
            // KeyPreview lets the form see every key before the list box, so arrow keys close the
            // form instead of scrolling.
            KeyDown += (s, e) => Close();
        }
    }

    /// <summary>Shortcut keys of the coupon closing screen (FrmFechamentoCupom).</summary>
    public class FrmTeclasAtalhoFechamentoCupom : FrmTeclasAtalho
    {
        /// <summary>
        /// Lines for the coupon closing screen, passed to the shared constructor.
        /// </summary>
        public FrmTeclasAtalhoFechamentoCupom() : base("Teclas de Atalho - Fechamento", new[]
        {
            "Ctrl+H  Teclas de atalho", "Ctrl+L  Cliente", "Esc  Volta à venda"
        }) { }
    }
}
