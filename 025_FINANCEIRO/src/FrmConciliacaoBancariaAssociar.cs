/*
 * Shows one imported bank statement transaction and lets the user pick a chart-of-accounts plan
 * for it and, optionally, an open title of the same absolute value. The caller reads the outcome
 * from the public combo and label. The constructor stores the account and value before the layout
 * is built, because the Load query reads both. Load fills the plan combo, clears its selection and
 * lists the company's unpaid titles for this bank account or for no account. A double-click copies
 * the title id into the label and, when the title has a plan, selects that plan. Cancel clears the
 * plan selection.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using DB;
using UTEIS;

namespace FINANCEIRO
{
    /// <summary>
    /// Associa uma transação do extrato (OFX) importado em FrmConciliacaoBancaria a um plano de
    /// contas e, quando houver, ao título em aberto que ela liquida: os títulos listados são os a
    /// receber (crédito) ou a pagar (débito) da empresa com o mesmo valor. O título escolhido fica
    /// em lbl_contas_pagar_receber_id e traz o seu plano de contas; sem plano escolhido
    /// (SelectedIndex -1) a linha do extrato fica como estava.
    /// </summary>
    public class FrmConciliacaoBancariaAssociar : Form
    {
        public ComboBox ctl_plano_conta_id;
        public Label lbl_contas_pagar_receber_id;
        private DataGridView gridTitulos;
        private readonly int idContaBancaria;
        private readonly decimal valor;

        public FrmConciliacaoBancariaAssociar(int IdContaBancaria, string IdTransacao, string Data, string Historico, decimal Valor)
        {
            idContaBancaria = IdContaBancaria;
            valor = Valor;
            InitializeComponent();
            Text = "Associar transação " + IdTransacao;
            // Added after InitializeComponent, so this summary line sits at the top above the plan
            // field and shows the value with two decimals, as in 1,250.00.
            Controls.Add(new Label { Text = Data + "   " + Historico + "   " + Valor.ToString("N2"), Location = new Point(12, 12), Size = new Size(660, 20) });
        }

        private void InitializeComponent()
        {
            ctl_plano_conta_id = CamposTela.Campo(this, "plano_conta_id", "Plano de Contas", new ComboBox(), 0, 40, 400);
            Controls.Add(new Label { Text = "Título", Location = new Point(0, 71), Size = new Size(105, 17), TextAlign = ContentAlignment.MiddleRight });
            lbl_contas_pagar_receber_id = new Label { Name = "lbl_contas_pagar_receber_id", Text = "0", Location = new Point(110, 71), Size = new Size(80, 17) };
            Controls.Add(lbl_contas_pagar_receber_id);
            gridTitulos = new DataGridView { Name = "gridTitulos", Location = new Point(12, 96), Size = new Size(660, 220), ReadOnly = true, AllowUserToAddRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect };
            gridTitulos.CellDoubleClick += gridTitulos_CellDoubleClick;
            Controls.Add(gridTitulos);
            Button confirmar = new Button { Text = "&Confirmar", Location = new Point(480, 326), Size = new Size(90, 30), DialogResult = DialogResult.OK };
            Button cancelar = new Button { Text = "C&ancelar", Location = new Point(580, 326), Size = new Size(90, 30), DialogResult = DialogResult.Cancel };
            cancelar.Click += (s, e) => ctl_plano_conta_id.SelectedIndex = -1;
            Controls.Add(confirmar);
            Controls.Add(cancelar);
            CancelButton = cancelar;
            ClientSize = new Size(685, 365);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Name = "FrmConciliacaoBancariaAssociar";
            Load += FrmConciliacaoBancariaAssociar_Load;
        }

        private void FrmConciliacaoBancariaAssociar_Load(object sender, EventArgs e)
        {
            try
            {
                UteisForms.carregaCombo("SELECT plano_conta_id, descricao_conta FROM plano_conta (NOLOCK) WHERE inativo = 'N' ORDER BY descricao_conta", ctl_plano_conta_id, "plano_conta_id", "descricao_conta");
                // Starts with no plan chosen, so the user must pick one or take it from a title by
                // double-clicking.
                ctl_plano_conta_id.SelectedIndex = -1;
                DataTable titulos = new DataTable();
                // Titles tied to this bank account are listed, and so are titles with no account
                // (NULL or 0). All must be unpaid, belong to the current company and match the
                // value exactly.
                using (SqlConnection conn = new ConexaoSql().Open())
                using (SqlCommand cmd = new SqlCommand("SELECT CP.conta_pagar_receber_id, CP.numero_documento, P.nome_pessoa, CP.data_vencimento, CP.valor, CP.plano_conta_id " +
                    "FROM conta_pagar_receber CP (NOLOCK) LEFT JOIN pessoa P (NOLOCK) ON (P.pessoa_id = CP.pessoa_id) " +
                    "WHERE CP.data_pagamento IS NULL AND CP.receber_pagar = @receber_pagar AND CP.valor = @valor AND CP.empresa_id = @empresa_id " +
                    "AND (CP.conta_bancaria_id = @conta_bancaria_id OR CP.conta_bancaria_id IS NULL OR CP.conta_bancaria_id = 0) ORDER BY CP.data_vencimento", conn))
                {
                    // The sign chooses the side: zero or positive lists receivables ("R") and
                    // negative lists payables ("P"). The match uses the absolute value, so a
                    // -150.00 debit finds payables of 150.00.
                    cmd.Parameters.AddWithValue("@receber_pagar", valor >= 0 ? "R" : "P");
                    cmd.Parameters.AddWithValue("@valor", Math.Abs(valor));
                    cmd.Parameters.AddWithValue("@empresa_id", UteisEmpresa.IdEmpresa);
                    cmd.Parameters.AddWithValue("@conta_bancaria_id", idContaBancaria);
                    using (SqlDataAdapter da = new SqlDataAdapter(cmd)) da.Fill(titulos);
                }
                gridTitulos.DataSource = titulos;
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void gridTitulos_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double-click on the column header gives RowIndex -1 and is ignored.
            if (e.RowIndex < 0) return;
            DataGridViewRow linha = gridTitulos.Rows[e.RowIndex];
            lbl_contas_pagar_receber_id.Text = Convert.ToString(linha.Cells["conta_pagar_receber_id"].Value);
            object plano = linha.Cells["plano_conta_id"].Value;
            // If the title has no plan (null or DBNull), the plan already in the combo is kept.
            if (plano != null && plano != DBNull.Value) ctl_plano_conta_id.SelectedValue = plano;
        }
    }
}
