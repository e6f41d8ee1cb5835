using System;
using System.Drawing;
using System.Windows.Forms;

namespace FORMSNFCE
{
    /// <summary>
    /// The till's one-field dialogs: a caption, a text box, Enter confirms (DialogResult.OK), Esc cancels and clears.
    /// </summary>
    public class FrmEntradaSimples : Form
    {
        protected FrmEntradaSimples(string titulo, string rotulo, TextBox campo)
        {
            Text = titulo; StartPosition = FormStartPosition.CenterParent; KeyPreview = true; Size = new Size(440, 150);
            campo.Dock = DockStyle.Top; campo.Font = new Font("Arial", 16F);
            Controls.Add(campo);
            Controls.Add(new Label { Text = rotulo, Dock = DockStyle.Top, Height = 40, Font = new Font("Arial", 12F) });
            KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter) { e.SuppressKeyPress = true; DialogResult = DialogResult.OK; Close(); }
                else if (e.KeyCode == Keys.Escape) { campo.Text = ""; DialogResult = DialogResult.Cancel; Close(); }
            };
        }
    }

    /// <summary>Answer a discount club (MercaFacil, CresceVendas) asks for; ctl_coleta is empty when cancelled.</summary>
    public class FrmClubeDescontos : FrmEntradaSimples
    {
        public TextBox ctl_coleta;
        public FrmClubeDescontos(string mensagem, int decimais) : this(new TextBox(), mensagem) { }
        private FrmClubeDescontos(TextBox t, string mensagem) : base("Clube de Descontos", mensagem, t) { ctl_coleta = t; }
    }

    /// <summary>Number of instalments of a sale on credit.</summary>
    public class FrmVendaParcela : FrmEntradaSimples
    {
        public TextBox txtQteParcelas;
        public FrmVendaParcela() : this(new TextBox { Text = "1" }) { }
        private FrmVendaParcela(TextBox t) : base("Parcelas", "Quantidade de parcelas:", t) { txtQteParcelas = t; }
    }

    /// <summary>E-mail the NFC-e is sent to.</summary>
    public class FrmEmail : FrmEntradaSimples
    {
        public TextBox txtEmail;
        public FrmEmail(int IdCliente) : this(new TextBox()) { }
        private FrmEmail(TextBox t) : base("E-mail", "E-mail do cliente:", t) { txtEmail = t; }
    }

    /// <summary>Customer selected for a migration sale (its pessoa_id).</summary>
    public class FrmPesquisaClienteMigracao : FrmEntradaSimples
    {
        public TextBox txtpessoa_id;
        public FrmPesquisaClienteMigracao() : this(new TextBox()) { }
        private FrmPesquisaClienteMigracao(TextBox t) : base("Cliente", "Código do cliente:", t) { txtpessoa_id = t; }
    }

    /// <summary>Salesperson of the sale (ctl_vendedor_id); FrmCaixa stores it in ConfigFrenteCaixa.IdVendedor.</summary>
    public class FrmPesquisaVendedor : FrmEntradaSimples
    {
        public TextBox ctl_vendedor_id;
        public FrmPesquisaVendedor() : this(new TextBox()) { }
        private FrmPesquisaVendedor(TextBox t) : base("Vendedor", "Código do vendedor:", t) { ctl_vendedor_id = t; }
    }

    /// <summary>Discount card of the customer (pessoa_id_cartao_desconto, 0 when none was typed).</summary>
    public class FrmCartaoDesconto : FrmEntradaSimples
    {
        private TextBox campo;
        public int pessoa_id_cartao_desconto { get { int i; return int.TryParse(campo.Text, out i) ? i : 0; } }
        public FrmCartaoDesconto() : this(new TextBox()) { }
        private FrmCartaoDesconto(TextBox t) : base("Cartão Desconto", "Código do cartão (cliente):", t) { campo = t; }
    }
}
