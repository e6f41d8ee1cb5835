/*
 * Builds the bill closing screen in code: local helpers create, place and return each control, and
 * the handlers are attached only once every control exists.
 */
using System.Drawing;
using System.Windows.Forms;

namespace RESTAURANTE
{
    // The designer of the bill closing screen, missing from the pieces: every control the other
    // pieces use, laid out plainly (the bill's totals on the left, the payment tabs on the right),
    // with the handlers the pieces hold wired to them.
    public partial class FrmFechamentoConta
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            SuspendLayout();
            MaskedNumber.MaskedNumber N(string nome, Control pai, int x, int y, string rotulo, bool leitura = false)
            {
                pai.Controls.Add(new Label { Text = rotulo, Location = new Point(x, y + 3), AutoSize = true });
                var m = new MaskedNumber.MaskedNumber { Name = nome, Location = new Point(x + 130, y), Size = new Size(100, 20), ReadOnly = leitura, TextAlign = HorizontalAlignment.Right, Text = "0,00" };
                pai.Controls.Add(m);
                return m;
            }
            T C<T>(T c, string nome, Control pai, int x, int y, int w, int h, string texto = null) where T : Control
            {
                c.Name = nome; c.Location = new Point(x, y); c.Size = new Size(w, h);
                if (texto != null) c.Text = texto;
                pai.Controls.Add(c);
                return c;
            }
            Label L(Label l, string nome, Control pai, int x, int y, string texto) { l.AutoSize = true; return C(l, nome, pai, x, y, 0, 0, texto); }
            DataGridView G(string nome, Control pai, int x, int y, int w, int h) =>
                C(new DataGridView { AllowUserToAddRows = false, ReadOnly = true, RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect }, nome, pai, x, y, w, h);

            // the bill: subtotal, service fee, cover charge, tip, discount, what was already paid and the total
            GroupBox conta = C(new GroupBox(), "grpConta", this, 8, 8, 250, 470, "Conta");
            lblSubTotal = N("lblSubTotal", conta, 8, 20, "SubTotal", true);
            ctl_percentual_servico = N("ctl_percentual_servico", conta, 8, 46, "% Serviço");
            ctl_taxa_servico = N("ctl_taxa_servico", conta, 8, 72, "Taxa de Serviço", true);
            ctl_valor_couvert = N("ctl_valor_couvert", conta, 8, 98, "Couvert");
            ctl_valor_gorjeta = N("ctl_valor_gorjeta", conta, 8, 124, "Gorjeta");
            ctl_percentual_desconto = N("ctl_percentual_desconto", conta, 8, 150, "% Desconto");
            ctl_valor_desconto = N("ctl_valor_desconto", conta, 8, 176, "Desconto", true);
            ctl_consumacao_minima = N("ctl_consumacao_minima", conta, 8, 202, "Consumação Mínima", true);
            ctl_adiantamento = N("ctl_adiantamento", conta, 8, 228, "Adiantamento", true);
            ctl_valor_vale_credito = N("ctl_valor_vale_credito", conta, 8, 254, "Vale Crédito", true);
            ctl_valor_cartao_fidelidade = N("ctl_valor_cartao_fidelidade", conta, 8, 280, "Cartão Fidelidade", true);
            ctl_total = N("ctl_total", conta, 8, 306, "Total", true);
            ctl_total_pagar = N("ctl_total_pagar", conta, 8, 332, "Total a Pagar", true);
            gridAdiantamento = G("gridAdiantamento", conta, 8, 360, 234, 100);

            // the customer (Ctrl+P / F2)
            lbl_pessoa_id = L(new Label(), "lbl_pessoa_id", this, 8, 486, "0");
            lbl_nome_pessoa = L(new Label(), "lbl_nome_pessoa", this, 40, 486, "");
            lbl_CfpCnpj = L(new Label(), "lbl_CfpCnpj", this, 8, 504, "");

            Pagamento = C(new TabControl(), "Pagamento", this, 266, 8, 560, 470);
            tabFormaPagamento = new TabPage { Name = "tabFormaPagamento", Text = "Forma de Pagamento" };
            tabFatura = new TabPage { Name = "tabFatura", Text = "Fatura" };
            tabCheque = new TabPage { Name = "tabCheque", Text = "Cheque" };
            tabCartao = new TabPage { Name = "tabCartao", Text = "Cartão" };
            Pagamento.TabPages.AddRange(new[] { tabFormaPagamento, tabFatura, tabCheque, tabCartao });

            // payment methods: method, amount paid (Enter adds it), the payments, the change
            L(new Label(), "label12", tabFormaPagamento, 8, 8, "Forma de Pagamento");
            ctl_forma_pagamento = C(new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, "ctl_forma_pagamento", tabFormaPagamento, 8, 26, 300, 21);
            txtValorPago = N("txtValorPago", tabFormaPagamento, 320, 8, "Valor Pago");
            txtValorPago.Location = new Point(320, 26);
            lblFormaPagamento = L(new Label { Visible = false }, "lblFormaPagamento", tabFormaPagamento, 440, 30, "0");
            gridSaidaPagamento = G("gridSaidaPagamento", tabFormaPagamento, 8, 56, 536, 230);
            groupBox4 = C(new GroupBox(), "groupBox4", tabFormaPagamento, 8, 292, 536, 110, "Totais");
            label73 = L(new Label(), "label73", groupBox4, 8, 22, "Total");
            txtTotal = C(new MaskedNumber.MaskedNumber { ReadOnly = true, TextAlign = HorizontalAlignment.Right, Text = "0,00" }, "txtTotal", groupBox4, 120, 20, 100, 20);
            label74 = L(new Label(), "label74", groupBox4, 8, 48, "Total a Pagar");
            txtTotalPagar = C(new MaskedNumber.MaskedNumber { ReadOnly = true, TextAlign = HorizontalAlignment.Right, Text = "0,00" }, "txtTotalPagar", groupBox4, 120, 46, 100, 20);
            label75 = L(new Label(), "label75", groupBox4, 8, 74, "Restante");
            txtRestante = C(new MaskedNumber.MaskedNumber { ReadOnly = true, TextAlign = HorizontalAlignment.Right, Text = "0,00" }, "txtRestante", groupBox4, 120, 72, 100, 20);
            L(new Label(), "lblTituloTroco", groupBox4, 260, 22, "Troco");
            lblTroco = L(new Label { Font = new Font(Font.FontFamily, 14F, FontStyle.Bold) }, "lblTroco", groupBox4, 260, 44, "0,00");

            // invoices (fatura): terms, instalments, amount, generated instalments
            label60 = L(new Label(), "label60", tabFatura, 8, 8, "Condição de Pagamento");
            txtCondicaoPagamento = C(new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, "txtCondicaoPagamento", tabFatura, 8, 26, 250, 21);
            label33 = L(new Label(), "label33", tabFatura, 270, 8, "Parcelas");
            txtQuantidadeParcelas = C(new TextBox(), "txtQuantidadeParcelas", tabFatura, 270, 26, 60, 20);
            txtValorFatura = C(new MaskedNumber.MaskedNumber { TextAlign = HorizontalAlignment.Right, Text = "0,00" }, "txtValorFatura", tabFatura, 340, 26, 100, 20);
            btnGerar = C(new Button(), "btnGerar", tabFatura, 450, 24, 90, 24, "Gerar");
            gridFatura = G("gridFatura", tabFatura, 8, 56, 536, 340);

            // cheques: terms, issuer, bank data, amount, the cheques
            label76 = L(new Label(), "label76", tabCheque, 8, 8, "Condição de Pagamento");
            txtCondicaoCheque = C(new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, "txtCondicaoCheque", tabCheque, 8, 26, 200, 21);
            label61 = L(new Label(), "label61", tabCheque, 220, 8, "Quantidade");
            txtQuantidadeCheque = C(new TextBox(), "txtQuantidadeCheque", tabCheque, 220, 26, 60, 20);
            txtValorCheque = C(new MaskedNumber.MaskedNumber { TextAlign = HorizontalAlignment.Right, Text = "0,00" }, "txtValorCheque", tabCheque, 290, 26, 100, 20);
            button3 = C(new Button(), "button3", tabCheque, 400, 24, 90, 24, "Gerar");
            groupBox1 = C(new GroupBox(), "groupBox1", tabCheque, 8, 54, 536, 130, "Emitente");
            label69 = L(new Label(), "label69", groupBox1, 8, 20, "Código");
            txtCodEmitente = C(new TextBox(), "txtCodEmitente", groupBox1, 8, 38, 70, 20);
            pictureBox3 = C(new PictureBox(), "pictureBox3", groupBox1, 82, 38, 20, 20);
            label68 = L(new Label(), "label68", groupBox1, 108, 20, "Emitente");
            txtEmitente = C(new TextBox(), "txtEmitente", groupBox1, 108, 38, 300, 20);
            label72 = L(new Label(), "label72", groupBox1, 8, 66, "Banco");
            txtBanco = C(new ComboBox(), "txtBanco", groupBox1, 8, 84, 180, 21);
            label71 = L(new Label(), "label71", groupBox1, 196, 66, "Agência");
            txtAgencia = C(new TextBox(), "txtAgencia", groupBox1, 196, 84, 80, 20);
            label70 = L(new Label(), "label70", groupBox1, 284, 66, "Conta");
            txtContaEmitente = C(new TextBox(), "txtContaEmitente", groupBox1, 284, 84, 120, 20);
            label67 = L(new Label(), "label67", groupBox1, 412, 66, "");
            label62 = L(new Label(), "label62", tabCheque, 8, 190, "Conta Bancária");
            txtContaBancaria = C(new ComboBox(), "txtContaBancaria", tabCheque, 8, 208, 250, 21);
            label63 = L(new Label(), "label63", tabCheque, 270, 190, "Departamento");
            txtDepartamento = C(new ComboBox(), "txtDepartamento", tabCheque, 270, 208, 250, 21);
            gridCheque = G("gridCheque", tabCheque, 8, 236, 536, 160);

            // cards: brand, NSU, instalments, amount, the card sales
            label14 = L(new Label(), "label14", tabCartao, 8, 8, "Bandeira");
            txtBandeira = C(new ComboBox(), "txtBandeira", tabCartao, 8, 26, 180, 21);
            label13 = L(new Label(), "label13", tabCartao, 196, 8, "NSU");
            txtNsu = C(new TextBox(), "txtNsu", tabCartao, 196, 26, 100, 20);
            label15 = L(new Label(), "label15", tabCartao, 304, 8, "Parcelas");
            txtQtdeCartaoCredito = C(new TextBox(), "txtQtdeCartaoCredito", tabCartao, 304, 26, 50, 20);
            label16 = L(new Label(), "label16", tabCartao, 362, 8, "Valor");
            txtValorVendaCartao = C(new MaskedNumber.MaskedNumber { TextAlign = HorizontalAlignment.Right, Text = "0,00" }, "txtValorVendaCartao", tabCartao, 362, 26, 90, 20);
            button1 = C(new Button(), "button1", tabCartao, 460, 24, 80, 24, "Incluir");
            txtValorCartaoCredito = C(new MaskedNumber.MaskedNumber { ReadOnly = true, TextAlign = HorizontalAlignment.Right, Text = "0,00" }, "txtValorCartaoCredito", tabCartao, 444, 400, 100, 20);
            gridVendaCartao = G("gridVendaCartao", tabCartao, 8, 56, 536, 336);

            btnFechar = C(new Button(), "btnFechar", this, 620, 486, 100, 30, "Fechar Conta");
            btnCancelar = C(new Button(), "btnCancelar", this, 726, 486, 100, 30, "Cancelar");

            ctl_percentual_servico.TextChanged += ctl_percentual_servico_TextChanged;
            ctl_percentual_servico.Leave += ctl_percentual_servico_Leave;
            ctl_percentual_desconto.TextChanged += ctl_percentual_desconto_TextChanged;
            ctl_percentual_desconto.Leave += ctl_percentual_desconto_Leave;
            ctl_valor_couvert.Leave += ctl_valor_couvert_Leave;
            ctl_valor_gorjeta.Leave += ctl_valor_gorjeta_Leave;
            ctl_total.TextChanged += ctl_total_TextChanged;
            // the remaining amount follows the amount to pay and the payments entered (LancamentoPagamento resets txtTotal to fire it)
            txtTotalPagar.TextChanged += ctl_total_TextChanged;
            txtTotal.TextChanged += ctl_total_TextChanged;
            ctl_forma_pagamento.Enter += ctl_forma_pagamento_Enter;
            ctl_forma_pagamento.KeyDown += ctl_forma_pagamento_KeyDown;
            ctl_forma_pagamento.Leave += ctl_forma_pagamento_Leave;
            txtValorPago.KeyDown += txtValorPago_KeyDown;
            txtValorPago.TextChanged += txtValorPago_TextChanged;
            btnGerar.Click += btnGerar_Click;
            button1.Click += button1_Click;
            btnFechar.Click += btnFechar_Click;
            btnCancelar.Click += btnCancelar_Click;

            ClientSize = new Size(834, 524);
            KeyPreview = true;
            Name = "FrmFechamentoConta";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Fechamento de Conta";
            KeyDown += FrmFechamentoConta_KeyDown;
            Load += FrmFechamentoConta_Load;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
