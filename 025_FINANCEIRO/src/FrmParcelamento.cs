/*
 * Turns one document into one payable or receivable per instalment. The form collects the person,
 * the accounts and the amounts. btnGerar_Click splits the total with ValoresParcelas and fills
 * gridFatura with one row per instalment, and btnGravar_Click passes the whole grid to
 * ContaPagarReceberBll.GravaFatura. The kind of account is copied from the static
 * TipoContaRecebePagar when the form is built, so that field must be set before the constructor
 * runs. That copy then decides the labels, which centre combo is loaded and whether customers or
 * suppliers are searched.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BLL;
using POJOS;
using UTEIS;

namespace FINANCEIRO
{
    /// <summary>
    /// "Gerar Parcelas" das telas de contas a pagar (TipoContaRecebePagar "CP") e a receber ("CR"):
    /// divide um documento em parcelas iguais (a primeira leva a diferença do arredondamento), com
    /// vencimentos a partir do primeiro, de tantos em tantos dias, e grava cada parcela como um
    /// título pelo ContaPagarReceberBll.GravaFatura, numa transação. A grade gridFatura tem as
    /// colunas na ordem que GravaFatura lê.
    /// </summary>
    public class FrmParcelamento : Form
    {
        /// <summary>
        /// Static, so it is shared by every instance. Only the initializer of tipo reads it, so
        /// changing it later does not affect a form that already exists.
        /// </summary>
        public static string TipoContaRecebePagar = "CR";
        private readonly ContaPagarReceberBll bll = new ContaPagarReceberBll();
        /// <summary>
        /// Fixed at construction; every later choice between CR and CP compares against this copy.
        /// </summary>
        private readonly string tipo = TipoContaRecebePagar;
        private TextBox ctl_pessoa_id, txtNome, ctl_numero_documento, txtQuantidade, txtIntervalo, ctl_observacao;
        private ComboBox ctl_plano_conta_id, ctl_centro_id, ctl_tipo_documento_id, ctl_conta_bancaria_id;
        private DateTimePicker ctl_data_emissao, ctl_data_vencimento;
        private MaskedNumber.MaskedNumber ctl_valor;
        private DataGridView gridFatura;

        /// <summary>
        /// btnGerar_Click adds each row's values in this order, index by index. Only indexes 8 to
        /// 11 and 14 (Lançamento, Emissão, Vencimento, Documento, Valor) are made visible.
        /// </summary>
        private static readonly string[] colunas = { "Tipo", "IdPessoa", "IdPlanoConta", "IdCentroReceita", "IdDepartamento", "IdTipoDocumento", "IdNfEntrada", "IdNfSaida",
            "Lançamento", "Emissão", "Vencimento", "Documento", "ValorNota", "ValorDocumento", "Valor", "IdContaBancaria", "IdCentroCusto", "Observação" };

        public FrmParcelamento()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds the controls in code. With tipo "CR" the person field is labelled Cliente and the
        /// centre combo is bound as centro_receita_id; otherwise they are Fornecedor and
        /// centro_custo_id.
        /// </summary>
        private void InitializeComponent()
        {
            bool receber = tipo == "CR";
            ctl_pessoa_id = CamposTela.Campo(this, "pessoa_id", receber ? "Cliente" : "Fornecedor", new TextBox(), 0, 12, 60);
            ctl_pessoa_id.Leave += (s, e) => buscaPessoa();
            txtNome = new TextBox { Name = "txtNome", Location = new Point(180, 12), Width = 330, ReadOnly = true, TabStop = false };
            Controls.Add(txtNome);
            ctl_plano_conta_id = CamposTela.Campo(this, "plano_conta_id", "Plano de Contas", new ComboBox(), 0, 40, 400);
            ctl_centro_id = CamposTela.Campo(this, receber ? "centro_receita_id" : "centro_custo_id", receber ? "Centro Receita" : "Centro Custo", new ComboBox(), 0, 68, 250);
            ctl_tipo_documento_id = CamposTela.Campo(this, "tipo_documento_id", "Tipo Documento", new ComboBox(), 0, 96, 250);
            ctl_conta_bancaria_id = CamposTela.Campo(this, "conta_bancaria_id", "Conta", new ComboBox(), 0, 124, 250);
            ctl_numero_documento = CamposTela.Campo(this, "numero_documento", "Nº Documento", new TextBox(), 0, 152, 120);
            ctl_data_emissao = CamposTela.Campo(this, "data_emissao", "Emissão", new DateTimePicker(), 250, 152, 100);
            ctl_valor = CamposTela.Campo(this, "valor", "Valor Total", CamposTela.Valor(), 0, 180, 100);
            txtQuantidade = CamposTela.Campo(this, "quantidade", "Parcelas", new TextBox { Text = "1" }, 250, 180, 40);
            ctl_data_vencimento = CamposTela.Campo(this, "data_vencimento", "1º Vencimento", new DateTimePicker(), 0, 208, 100);
            txtIntervalo = CamposTela.Campo(this, "intervalo", "Intervalo (dias)", new TextBox { Text = "30" }, 250, 208, 40);
            ctl_observacao = CamposTela.Campo(this, "observacao", "Observação", new TextBox(), 0, 236, 400);
            Button gerar = new Button { Name = "btnGerar", Text = "&Gerar Parcelas", Location = new Point(560, 200), Size = new Size(110, 30) };
            gerar.Click += btnGerar_Click;
            Controls.Add(gerar);
            gridFatura = new DataGridView { Name = "gridFatura", Location = new Point(12, 268), Size = new Size(660, 200), AllowUserToAddRows = false, AllowUserToDeleteRows = true };
            foreach (string c in colunas) gridFatura.Columns.Add(c, c);
            for (int i = 0; i < colunas.Length; i++) gridFatura.Columns[i].Visible = i >= 8 && i <= 11 || i == 14;
            gridFatura.Columns[14].DefaultCellStyle.Format = "N2";
            Controls.Add(gridFatura);
            Button gravar = new Button { Name = "btnGravar", Text = "G&ravar", Location = new Point(480, 478), Size = new Size(90, 30) };
            Button sair = new Button { Name = "btnSair", Text = "Sai&r", Location = new Point(582, 478), Size = new Size(90, 30) };
            gravar.Click += btnGravar_Click;
            sair.Click += (s, e) => Close();
            Controls.Add(gravar);
            Controls.Add(sair);
            ClientSize = new Size(685, 520);
            Name = "FrmParcelamento";
            Text = receber ? "Gerar Parcelas - Contas a Receber" : "Gerar Parcelas - Contas a Pagar";
            Load += FrmParcelamento_Load;
        }

        /// <summary>
        /// Fills the four combos from the database, loading the centre combo from centro_receita or
        /// centro_custo to match tipo. A failure is only shown, and the combos after the failing
        /// one stay empty.
        /// </summary>
        private void FrmParcelamento_Load(object sender, EventArgs e)
        {
            try
            {
                UteisForms.carregaCombo("SELECT plano_conta_id, descricao_conta FROM plano_conta (NOLOCK) WHERE inativo = 'N' AND tipo_conta = 'A' ORDER BY descricao_conta", ctl_plano_conta_id, "plano_conta_id", "descricao_conta");
                if (tipo == "CR")
                    UteisForms.carregaCombo("SELECT centro_receita_id, nome_centro_receita FROM centro_receita (NOLOCK)", ctl_centro_id, "centro_receita_id", "nome_centro_receita");
                else
                    UteisForms.carregaCombo("SELECT centro_custo_id, nome_centro_custo FROM centro_custo (NOLOCK)", ctl_centro_id, "centro_custo_id", "nome_centro_custo");
                UteisForms.carregaCombo("SELECT tipo_documento_id, nome_tipo_documento FROM tipo_documento (NOLOCK)", ctl_tipo_documento_id, "tipo_documento_id", "nome_tipo_documento");
                UteisForms.carregaCombo("SELECT conta_bancaria_id, numero_conta FROM conta_bancaria (NOLOCK) WHERE inativo = 'N' ORDER BY numero_conta", ctl_conta_bancaria_id, "conta_bancaria_id", "numero_conta");
                // The chained assignment clears all four selections, so SelectedValue starts null.
                // Plano de contas must be chosen before generating, and any other combo left blank
                // gives 0 through Id.
                ctl_plano_conta_id.SelectedIndex = ctl_centro_id.SelectedIndex = ctl_tipo_documento_id.SelectedIndex = ctl_conta_bancaria_id.SelectedIndex = -1;
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Resolves the typed code to a name, searching customers for CR and suppliers for CP.
        /// </summary>
        private void buscaPessoa()
        {
            // Cleared first, so an unknown code or a failed lookup leaves the name empty, which
            // btnGerar_Click treats as no person given.
            txtNome.Text = "";
            try
            {
                Pessoa pessoa = bll.LocalizarPessoa(ctl_pessoa_id.Text.Trim(), tipo == "CR" ? "tipo_cliente" : "tipo_fornecedor");
                if (pessoa != null) txtNome.Text = pessoa.nome_pessoa;
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Valor de cada parcela: o total dividido em partes iguais de dois decimais; a primeira
        /// leva a diferença, para a soma dar o total (100,00 em 3: 33,34 + 33,33 + 33,33).
        /// </summary>
        public static decimal[] ValoresParcelas(decimal Total, int Quantidade)
        {
            decimal[] parcelas = new decimal[Quantidade];
            // Quantidade must be at least 1, because zero divides by zero and leaves no first
            // element to adjust. Math.Round on a decimal rounds halves to even.
            decimal parcela = Math.Round(Total / Quantidade, 2);
            for (int i = 0; i < Quantidade; i++) parcelas[i] = parcela;
            // The first instalment can also get less than the others: 200,00 in 3 rounds to 66,67
            // each, which sums to 200,01, so the first becomes 66,66.
            parcelas[0] += Total - parcela * Quantidade;
            return parcelas;
        }

        private static int Id(ComboBox combo)
        {
            // A combo with nothing selected gives id 0.
            return combo.SelectedValue == null ? 0 : Convert.ToInt32(combo.SelectedValue);
        }

        private void btnGerar_Click(object sender, EventArgs e)
        {
            // Cleared before validating, so rejected input leaves no rows to save.
            gridFatura.Rows.Clear();
            // The name is normally filled when the person field loses focus; this covers a code
            // typed without leaving the field.
            if (txtNome.Text == "") buscaPessoa();
            if (txtNome.Text == "" || ctl_plano_conta_id.SelectedValue == null)
            {
                MessageBox.Show("Informe o " + (tipo == "CR" ? "cliente" : "fornecedor") + " e o plano de contas!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // An intervalo of 0 is accepted and puts every due date on the first one. A
            // non-numeric value, fewer than 1 instalment, a negative interval or a total that is
            // not positive stops here.
            if (!int.TryParse(txtQuantidade.Text, out int quantidade) || quantidade < 1 || !int.TryParse(txtIntervalo.Text, out int intervalo) || intervalo < 0 || ctl_valor.Value <= 0)
            {
                MessageBox.Show("Informe o valor, a quantidade de parcelas e o intervalo!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            decimal[] valores = ValoresParcelas(ctl_valor.Value, quantidade);
            // Lançamento comes from the server clock, not the workstation's.
            DateTime hoje = UteisForms.DataServidor().Date;
            string documento = ctl_numero_documento.Text.Trim();
            for (int i = 0; i < quantidade; i++)
            {
                bool receber = tipo == "CR";
                // For CR the centre id goes to IdCentroReceita (index 3) and IdCentroCusto (index
                // 16) gets 0; for CP it is the other way round. Every row carries the full total
                // as ValorNota and its own instalment as ValorDocumento and Valor. With an
                // interval of 30, the due dates fall 0, 30 and 60 days after the first. Document
                // "NF" split in 3 becomes NF-1/3, NF-2/3, NF-3/3; a single instalment keeps "NF".
                gridFatura.Rows.Add(tipo, ctl_pessoa_id.Text.Trim(), Id(ctl_plano_conta_id), receber ? Id(ctl_centro_id) : 0, 0, Id(ctl_tipo_documento_id), 0, 0,
                    hoje, ctl_data_emissao.Value.Date, ctl_data_vencimento.Value.Date.AddDays(intervalo * i),
                    quantidade > 1 ? documento + "-" + (i + 1) + "/" + quantidade : documento,
                    ctl_valor.Value, valores[i], valores[i], Id(ctl_conta_bancaria_id), receber ? 0 : Id(ctl_centro_id), ctl_observacao.Text.Trim());
            }
        }

        /// <summary>
        /// Saves the rows as they now stand, including any the user deleted from the grid.
        /// </summary>
        private void btnGravar_Click(object sender, EventArgs e)
        {
            if (gridFatura.Rows.Count == 0) return;
            // the rights of the list it was opened from (Contas a Receber / Contas a Pagar)
            if (!UteisForms.Permissoes("I", tipo == "CR" ? "FrmContasReceber" : "FrmContasPagar", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (MessageBox.Show("Confirma a gravação das " + gridFatura.Rows.Count + " parcelas ? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes) return;
            try
            {
                // The grid is cleared and the form closed only when GravaFatura returns without an
                // exception; on an error both stay, so the same rows can be saved again.
                bll.GravaFatura(gridFatura);
                gridFatura.Rows.Clear();
                Close();
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
