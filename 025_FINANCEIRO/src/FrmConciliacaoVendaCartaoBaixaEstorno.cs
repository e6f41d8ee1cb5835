/*
 * Collects the bank account, plan and center for a card-sales settlement (tipo other than "1") or
 * reversal ("1"), plus the date and received value for a settlement. tipo is stored before
 * InitializeComponent because the center label, the title and the enabled date/value fields depend
 * on it. Load fills the three combos and clears their selection. Confirm validates the input,
 * copies the value into valor_digitado and sets Fechou to "S" before closing with OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using UTEIS;

namespace FINANCEIRO
{
    /// <summary>
    /// Pede a FrmConciliacaoVendaCartao a conta, o plano de contas e o centro do lançamento da
    /// baixa (tipo "0": centro de receita, data e valor recebido, que começa no líquido das vendas
    /// marcadas) ou do estorno (tipo "1": centro de custo). Fechou fica "S" só quando confirmada
    /// com tudo escolhido.
    /// </summary>
    public class FrmConciliacaoVendaCartaoBaixaEstorno : Form
    {
        /// <summary>
        /// Static, so it is shared by every instance. The constructor resets it to "N" so an
        /// earlier confirmation does not carry over to a new dialog.
        /// </summary>
        public static string Fechou = "N";
        public ComboBox ctl_conta_bancaria_id, ctl_plano_conta_id, ctl_centro_receita_custo_id;
        public MaskedTextBox ctl_data_pagamento;
        public decimal valor_digitado;
        private MaskedNumber.MaskedNumber ctl_valor;
        private readonly string tipo;

        public FrmConciliacaoVendaCartaoBaixaEstorno(string Tipo, decimal Valor)
        {
            tipo = Tipo;
            valor_digitado = Valor;
            Fechou = "N";
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            ctl_conta_bancaria_id = CamposTela.Campo(this, "conta_bancaria_id", "Conta", new ComboBox(), 0, 12, 250);
            ctl_plano_conta_id = CamposTela.Campo(this, "plano_conta_id", "Plano de Contas", new ComboBox(), 0, 40, 250);
            ctl_centro_receita_custo_id = CamposTela.Campo(this, "centro_receita_custo_id", tipo == "1" ? "Centro Custo" : "Centro Receita", new ComboBox(), 0, 68, 250);
            ctl_data_pagamento = CamposTela.Campo(this, "data_pagamento", "Data Baixa", new MaskedTextBox { Mask = "00/00/0000", ValidatingType = typeof(DateTime) }, 0, 96, 90);
            ctl_valor = CamposTela.Campo(this, "valor", "Valor", CamposTela.Valor(), 0, 124, 90);
            ctl_data_pagamento.Text = DateTime.Today.ToString("dd/MM/yyyy");
            ctl_valor.Text = valor_digitado.ToString("N2");
            // o estorno lança na data do servidor o líquido das vendas estornadas
            ctl_data_pagamento.Enabled = ctl_valor.Enabled = tipo != "1";
            Button confirmar = new Button { Text = "&Confirmar", Location = new Point(110, 160), Size = new Size(90, 30) };
            Button cancelar = new Button { Text = "C&ancelar", Location = new Point(210, 160), Size = new Size(90, 30), DialogResult = DialogResult.Cancel };
            confirmar.Click += btnConfirmar_Click;
            Controls.Add(confirmar);
            Controls.Add(cancelar);
            CancelButton = cancelar;
            ClientSize = new Size(380, 205);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Name = "FrmConciliacaoVendaCartaoBaixaEstorno";
            Text = tipo == "1" ? "Estorno de Vendas Cartão" : "Baixa de Vendas Cartão";
            Load += (s, e) => carregaCombos();
        }

        private void carregaCombos()
        {
            try
            {
                UteisForms.carregaCombo("SELECT conta_bancaria_id, numero_conta FROM conta_bancaria (NOLOCK) WHERE inativo = 'N' ORDER BY numero_conta", ctl_conta_bancaria_id, "conta_bancaria_id", "numero_conta");
                UteisForms.carregaCombo("SELECT plano_conta_id, descricao_conta FROM plano_conta (NOLOCK) WHERE inativo = 'N' ORDER BY descricao_conta", ctl_plano_conta_id, "plano_conta_id", "descricao_conta");
                if (tipo == "1")
                    UteisForms.carregaCombo("SELECT centro_custo_id, nome_centro_custo FROM centro_custo (NOLOCK)", ctl_centro_receita_custo_id, "centro_custo_id", "nome_centro_custo");
                else
                    UteisForms.carregaCombo("SELECT centro_receita_id, nome_centro_receita FROM centro_receita (NOLOCK)", ctl_centro_receita_custo_id, "centro_receita_id", "nome_centro_receita");
                // The chained assignment clears all three combos so nothing is preselected.
                ctl_conta_bancaria_id.SelectedIndex = ctl_plano_conta_id.SelectedIndex = ctl_centro_receita_custo_id.SelectedIndex = -1;
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnConfirmar_Click(object sender, EventArgs e)
        {
            // SelectedValue is null while nothing is chosen, so all three must be picked for both
            // types.
            if (ctl_conta_bancaria_id.SelectedValue == null || ctl_plano_conta_id.SelectedValue == null || ctl_centro_receita_custo_id.SelectedValue == null)
            {
                MessageBox.Show("Informe a conta, o plano de contas e o centro!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // A reversal skips the date and value checks because those fields are disabled. A
            // settlement needs a valid date and a value greater than zero.
            if (tipo != "1" && (!UteisForms.IsDate(ctl_data_pagamento.Text) || ctl_valor.Value <= 0))
            {
                MessageBox.Show("Informe a data e o valor da baixa!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // For a reversal the field cannot be edited, so this is the initial value as shown
            // with two decimals.
            valor_digitado = ctl_valor.Value;
            Fechou = "S";
            DialogResult = DialogResult.OK;
        }
    }
}
