/*
 * One form with two panels at the same position. When ContaPagarReceberDAO.listaChequesEmitidos
 * holds cheques at load, the deposit panel shows them in a grid with their summed total, and
 * btnCompensar_Click hands them to ContaPagarReceberBll.ChequesRecebidos. Otherwise the cheque
 * panel edits one record, loaded by setting the code box. The loaded record is kept in carregado,
 * which decides insert versus update, blocks saving a compensated cheque and is the object
 * deleted. Closing the form sets the static list to null, so the next opening starts in record
 * mode.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using BLL;
using DAO;
using POJOS;
using UTEIS;

namespace FINANCEIRO
{
    /// <summary>
    /// Cheques recebidos (títulos CHR a receber). Aberta por FrmChequesRecebidos de dois modos:
    /// com cheques marcados em ContaPagarReceberDAO.listaChequesEmitidos, compensa/deposita os
    /// cheques na conta escolhida (ContaPagarReceberBll.ChequesRecebidos, pessoa_id -1 = depósito);
    /// sem eles, é o cadastro de um cheque, o de id em Tag ou um novo.
    /// </summary>
    public partial class FrmChequesRecebidosDetalhe : FORMSPADRAO.FrmCadPadraoDetalhes
    {
        private readonly ContaPagarReceberBll bll = new ContaPagarReceberBll();
        private Panel pnlCheque, pnlDeposito;
        private TextBox ctl_conta_pagar_receber_id;
        /// <summary>
        /// CamposTela is only called on pnlCheque, so the deposit controls never move values into
        /// or out of a ContaPagarReceber.
        /// </summary>
        private ComboBox ctl_banco_id, ctl_plano_conta_id, ctl_conta_deposito_id, ctl_plano_deposito_id;
        private DateTimePicker ctl_data_deposito;
        private TextBox ctl_observacao_deposito;
        private MaskedNumber.MaskedNumber txtTotal;
        private DataGridView gridCheques;
        /// <summary>
        /// Record last loaded by the code box; null means a new cheque. Saving updates this same
        /// object, so properties with no field on screen keep their loaded values.
        /// </summary>
        private ContaPagarReceber carregado;

        public FrmChequesRecebidosDetalhe()
        {
            InitializeComponent();
            RegisterFocusEvents(Controls);
            selecionaTexto(Controls);
        }

        private void InitializeComponent()
        {
            pnlCheque = new Panel { Name = "pnlCheque", Location = new Point(0, 0), Size = new Size(700, 250) };
            ctl_conta_pagar_receber_id = CamposTela.Campo(pnlCheque, "conta_pagar_receber_id", "Código", new TextBox(), 10, 12, 60);
            ctl_conta_pagar_receber_id.TextChanged += ctl_conta_pagar_receber_id_TextChanged;
            CamposTela.Campo(pnlCheque, "pessoa_id", "Cliente (cód.)", new TextBox(), 10, 38, 60);
            CamposTela.Campo(pnlCheque, "emitente_id", "Emitente (cód.)", new TextBox(), 250, 38, 60);
            ctl_banco_id = CamposTela.Campo(pnlCheque, "banco_id", "Banco", new ComboBox(), 10, 64, 250);
            CamposTela.Campo(pnlCheque, "agencia", "Agência", new TextBox(), 10, 90, 80);
            CamposTela.Campo(pnlCheque, "conta_emitente", "Conta", new TextBox(), 250, 90, 100);
            CamposTela.Campo(pnlCheque, "numero_documento", "Nº Cheque", new TextBox(), 10, 116, 100);
            CamposTela.Campo(pnlCheque, "valor", "Valor", CamposTela.Valor(), 250, 116, 100);
            CamposTela.Campo(pnlCheque, "data_emissao", "Emissão", new DateTimePicker(), 10, 142, 100);
            CamposTela.Campo(pnlCheque, "data_vencimento", "Bom para", new DateTimePicker(), 250, 142, 100);
            ctl_plano_conta_id = CamposTela.Campo(pnlCheque, "plano_conta_id", "Plano de Contas", new ComboBox(), 10, 168, 350);
            CamposTela.Campo(pnlCheque, "observacao", "Observação", new TextBox(), 10, 194, 350);

            pnlDeposito = new Panel { Name = "pnlDeposito", Location = new Point(0, 0), Size = new Size(700, 250), Visible = false };
            gridCheques = new DataGridView { Name = "gridCheques", Location = new Point(10, 10), Size = new Size(680, 130), ReadOnly = true, AllowUserToAddRows = false };
            pnlDeposito.Controls.Add(gridCheques);
            ctl_conta_deposito_id = CamposTela.Campo(pnlDeposito, "conta_deposito_id", "Depositar na conta", new ComboBox(), 0, 148, 250);
            ctl_plano_deposito_id = CamposTela.Campo(pnlDeposito, "plano_deposito_id", "Plano de Contas", new ComboBox(), 0, 174, 250);
            ctl_data_deposito = CamposTela.Campo(pnlDeposito, "data_deposito", "Data", new DateTimePicker(), 0, 200, 100);
            ctl_observacao_deposito = CamposTela.Campo(pnlDeposito, "observacao_deposito", "Observação", new TextBox { Text = "Depósito Cheques Recebidos" }, 0, 226, 250);
            txtTotal = CamposTela.Campo(pnlDeposito, "total", "Total", CamposTela.Valor(), 380, 148, 100);
            txtTotal.Enabled = false;
            Button compensar = new Button { Name = "btnCompensar", Text = "&Compensar", Location = new Point(590, 200), Size = new Size(100, 39) };
            compensar.Click += btnCompensar_Click;
            pnlDeposito.Controls.Add(compensar);

            Controls.Add(pnlCheque);
            Controls.Add(pnlDeposito);
            btnNovo.Click += btnNovo_Click;
            btnSalvar.Click += btnSalvar_Click;
            btnExcluir.Click += btnExcluir_Click;
            btnPesquisar.Visible = false;
            ClientSize = new Size(700, 310);
            Name = "FrmChequesRecebidosDetalhe";
            Text = "Cheques Recebidos";
            Load += FrmChequesRecebidosDetalhe_Load;
            FormClosed += (s, e) => ContaPagarReceberDAO.listaChequesEmitidos = null;
        }

        private void FrmChequesRecebidosDetalhe_Load(object sender, EventArgs e)
        {
            try
            {
                // configurarCampos gets only pnlCheque, the panel holding the conta_pagar_receber
                // fields.
                UteisForms.configurarCampos("conta_pagar_receber", pnlCheque);
                UteisForms.carregaCombo("SELECT banco_id, nome_banco FROM banco (NOLOCK) ORDER BY nome_banco", ctl_banco_id, "banco_id", "nome_banco");
                UteisForms.carregaCombo("SELECT plano_conta_id, descricao_conta FROM plano_conta (NOLOCK) WHERE inativo = 'N' ORDER BY descricao_conta", ctl_plano_conta_id, "plano_conta_id", "descricao_conta");
                UteisForms.carregaCombo("SELECT conta_bancaria_id, numero_conta FROM conta_bancaria (NOLOCK) WHERE inativo = 'N' ORDER BY numero_conta", ctl_conta_deposito_id, "conta_bancaria_id", "numero_conta");
                UteisForms.carregaCombo("SELECT plano_conta_id, descricao_conta FROM plano_conta (NOLOCK) WHERE inativo = 'N' ORDER BY descricao_conta", ctl_plano_deposito_id, "plano_conta_id", "descricao_conta");
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // A combo-loading error is shown but does not stop the mode choice that follows.
            ArrayList selecionados = ContaPagarReceberDAO.listaChequesEmitidos;
            if (selecionados != null && selecionados.Count > 0)
            {
                // Deposit mode: the record buttons are hidden, so only Compensar can act.
                pnlCheque.Visible = false;
                pnlDeposito.Visible = true;
                btnNovo.Visible = btnSalvar.Visible = btnExcluir.Visible = false;
                gridCheques.DataSource = selecionados;
                decimal total = 0;
                // Sums the selected cheques, so 100 and 250.5 give 350.5, shown with two decimals
                // in the disabled txtTotal and later sent as TotalPagamento.
                foreach (ContaPagarReceberCheques cheque in selecionados) total += cheque.ValorDocumento;
                txtTotal.Text = total.ToString("N2");
                // Nothing is preselected, so the null check in btnCompensar_Click makes the user
                // choose both the account and the plan.
                ctl_conta_deposito_id.SelectedIndex = ctl_plano_deposito_id.SelectedIndex = -1;
                return;
            }
            string id = Tag?.ToString() ?? "";
            if (id != "") ctl_conta_pagar_receber_id.Text = id;
            else btnNovo_Click(null, null);
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            UteisForms.limparTextBoxes(pnlCheque);
            // Dropping the loaded record makes the next save an insert.
            carregado = null;
            ctl_conta_pagar_receber_id.Enabled = false;
        }

        private void ctl_conta_pagar_receber_id_TextChanged(object sender, EventArgs e)
        {
            try
            {
                ContaPagarReceber obj = bll.LocalizarRegistro(ctl_conta_pagar_receber_id.Text);
                if (obj == null) return;
                // Set before filling, so save and delete act on the object just shown.
                carregado = obj;
                CamposTela.Preencher(pnlCheque, obj);
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {
            // A cheque that already has a payment date is refused before any prompt.
            if (carregado != null && carregado.data_pagamento != null)
            {
                MessageBox.Show("Cheque já compensado!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes) return;
            try
            {
                bool novo = carregado == null;
                ContaPagarReceber obj = carregado ?? new ContaPagarReceber();
                // Ler overwrites the properties that have a ctl_ field in pnlCheque; on a new
                // object, text properties without a field become "".
                CamposTela.Ler(pnlCheque, obj);
                // Defaults apply only to a new cheque: an open CHR receivable whose document,
                // invoice and updated values all start equal to the typed valor.
                if (novo)
                {
                    obj.tipo = "CHR";
                    obj.receber_pagar = "R";
                    obj.situacao = "A";
                    obj.tipo_documento_id = 2;
                    obj.data_lancamento = UteisForms.DataServidor();
                    obj.valor_documento = obj.valor_nota = obj.valor_atualizado = obj.valor;
                    obj.conciliado = obj.cheque_devolvido = obj.sincronizado = "N";
                    obj.empresa_id = UteisEmpresa.IdEmpresa;
                }
                DAO.MsgErroException.MensagemException = "";
                if (bll.SalvarRegistro(obj, null, novo ? "incluir" : "alterar", this, Name, true))
                {
                    ctl_conta_pagar_receber_id.Enabled = true;
                    // Writing the id back re-fires TextChanged, which reloads the record and, when
                    // it is found, sets carregado, so a second save is an update.
                    ctl_conta_pagar_receber_id.Text = obj.conta_pagar_receber_id.ToString();
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(DAO.MsgErroException.MensagemException + "\n" + erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnExcluir_Click(object sender, EventArgs e)
        {
            // Deletes the loaded object as loaded, whatever unsaved edits the screen holds.
            if (carregado == null) return;
            if (MessageBox.Show("Confirma a exclusão do Registro " + carregado.conta_pagar_receber_id + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes) return;
            try
            {
                if (bll.ExcluirRegistro(carregado, Name)) btnNovo_Click(null, null);
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnCompensar_Click(object sender, EventArgs e)
        {
            // Both combos start unselected, so this check fails until the user picks each one.
            if (ctl_conta_deposito_id.SelectedValue == null || ctl_plano_deposito_id.SelectedValue == null)
            {
                MessageBox.Show("Informe a conta e o plano de contas do depósito!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (MessageBox.Show("Deseja efetuar a compensação? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes) return;
            try
            {
                ContaPagarReceberDadosPagRec dados = new ContaPagarReceberDadosPagRec
                {
                    Conta_bancaria_id = Convert.ToInt32(ctl_conta_deposito_id.SelectedValue),
                    plano_conta_id = Convert.ToInt32(ctl_plano_deposito_id.SelectedValue),
                    pessoa_id = -1,
                    NomePessoa = "",
                    Data = ctl_data_deposito.Value.Date,
                    Observacao = ctl_observacao_deposito.Text,
                    TotalPagamento = txtTotal.Value
                };
                // On a false result the form stays open with the grid and the list untouched.
                if (!bll.ChequesRecebidos(gridCheques, dados, Name)) return;
                gridCheques.DataSource = null;
                // The shared list is emptied and PagamentoDAO.IdPagamento reset to 0 before Close;
                // the FormClosed handler then sets the list to null.
                ContaPagarReceberDAO.listaChequesEmitidos.Clear();
                PagamentoDAO.IdPagamento = 0;
                Close();
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
