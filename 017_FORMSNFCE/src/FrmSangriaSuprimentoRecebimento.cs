/*
 * Windows Forms dialog that records one cash movement for the current till shift: a sangria,
 * suprimento, recebimento, devolução or vale crédito. Choosing an operation reloads the
 * payment-method list, and for vale crédito it shows the client box, which F2 fills through a
 * search dialog. Confirm (or F12) runs SalvarDados. For a sangria it first works out the available
 * balance into saldo_caixa, then asks for confirmation and checks the value. gravaCaixaMovimento
 * then inserts the signed movement, after which the form writes an audit row, prints a receipt
 * through PrintDocument and may open the cash drawer.
 */
using BLL;
using DB;
using DAO;
using POJOS;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using UTEIS;
using FORMSPADRAO;
using MaskedNumber;

namespace FORMSNFCE
{
    public class FrmSangriaSuprimentoRecebimento : Form
    {
        /// <summary>
        /// Available balance for the selected payment method; SalvarDados fills it only for
        /// SANGRIA, right before gravaCaixaMovimento compares the requested value against it, and
        /// resets it to 0 for every other operation.
        /// </summary>
        private decimal saldo_caixa = new decimal(0);
        PessoaBll bll = new PessoaBll();
        ReimprimeFechamentoTurnoBll bllCaixa = new ReimprimeFechamentoTurnoBll();
        private FormataColunaDataGrid formataColunaDataGrid;
        private List<FormataColunaDataGrid> al_colunasNfSaidaPagamento = new List<FormataColunaDataGrid>();
        private List<FormataColunaDataGrid> al_colunasFaturaNova = new List<FormataColunaDataGrid>();
        /// <summary>
        /// Column layout handed to the client search dialog; carregaCliente appends four entries to
        /// it on each call without clearing it first.
        /// </summary>
        private List<FormataColunaDataGrid> al_colunasPesquisa = new List<FormataColunaDataGrid>();
        private FormataColunaDataGrid formataColunaDataGridPesquisa;
        private List<FormataColunaDataGrid> al_colunasCheque = new List<FormataColunaDataGrid>();
        private List<FormataColunaDataGrid> al_colunasVendaCartao = new List<FormataColunaDataGrid>();
        private PermissaoNFEC rmPemissao = new PermissaoNFEC();
        /// <summary>
        /// Replaced with a new PrintDocument before each receipt, because ImprimeFechamento
        /// attaches the PrintPage handler with += on whatever instance is current.
        /// </summary>
        private PrintDocument oPrintDocument = new PrintDocument();
        /// <summary>
        /// Incremented once per printed page by pdRelatorios_PrintPage.
        /// </summary>
        private int paginaAtual = 1;
        /// <summary>
        /// Starts at 0 and is copied into every movement row and used as the user id of every audit
        /// row written by this form.
        /// </summary>
        private int IdSupervisor = 0;
        /// <summary>
        /// Payment-method id set by the F-key shortcut or by Enter in listaFormaPagamento_KeyDown;
        /// the saved movement takes its method from listaFormaPagamento.SelectedValue instead.
        /// </summary>
        private int IdFormaPagamento;
        private IContainer components = (IContainer)null;
        private GroupBox groupBox1;
        private MaskedNumber.MaskedNumber txtValor;
        private Label label1;
        private RichTextBox txtObservacao;
        private Label label2;
        private Label label3;
        private GroupBox groupBox5;
        public ComboBox txtOperacao;
        private Label label4;
        public ComboBox listaFormaPagamento;
        private Button botaoConfirma;
        private Button button1;
        private GroupBox gbCliente;
        private Label label5;
        private Label ctl_nome_cliente;
        private TextBox ctl_pessoa_id;

        public FrmSangriaSuprimentoRecebimento()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// KeyPreview is on, so this handler sees keys before the focused control does. Enter moves
        /// focus forward (Shift+Enter moves it back), Escape closes, F2 opens the client search and
        /// F12 confirms.
        /// </summary>
        private void FrmSangriaSuprimentoRecebimento_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
             this.carregaCliente();
            switch (e.KeyCode)
            {
                case Keys.Return:
                    this.SelectNextControl(this.ActiveControl, !e.Shift, true, true, true);
                    break;
                case Keys.Escape:
                    this.Close();
                    break;
            }
            string tecla = e.KeyCode.ToString();
            // Any key whose name starts with "F" is matched against the first three characters of
            // each payment-method name, trimmed. For example, a hypothetical name "F3 DINHEIRO"
            // gives "F3", which matches the F3 key. The matching id is stored and focus jumps to
            // the value field; the combo's selection itself is not changed.
            if (tecla.Substring(0, 1) == "F")
            {
                foreach (DataRowView dataRowView in (IEnumerable)this.listaFormaPagamento.Items)
                {
                    if (dataRowView["nome_forma_pagamento2"].ToString().Substring(0, 3).Trim() == tecla)
                    {
                        this.IdFormaPagamento = Convert.ToInt32(dataRowView["forma_pagamento_id"].ToString());
                        this.txtValor.Focus();
                        break;
                    }
                }
            }
            // F12 also passes through the F-key loop above before the confirm runs, so a payment
            // method labelled with "F12" would be picked up first.
            if (e.KeyCode == Keys.F12)
                this.botaoConfirma_Click((object)null, (EventArgs)null);
            if (e.KeyCode == Keys.Escape)
                this.Dispose();
        }

        private void FrmSangriaSuprimentoRecebimento_Load(object sender, EventArgs e) => this.listaFormaPagamento.Focus();

        /// <summary>
        /// Builds the payment-method query from the chosen operation and binds it to the combo. The
        /// first query is the fallback for any text not tested below, so VALE CREDITO uses the same
        /// list as RECEBIMENTO and DEVOLUÇÃO. SANGRIA also accepts any method whose name starts
        /// with "DINHEIRO".
        /// </summary>
        private void carregaListaPagamento()
        {
            string query = "SELECT forma_pagamento_id , nome_forma_pagamento as nome_forma_pagamento2 FROM forma_pagamento where  forma_pagamento_id in(1,4,5,7) ";
            if (this.txtOperacao.Text == "SANGRIA")
                query = "SELECT forma_pagamento_id , nome_forma_pagamento as nome_forma_pagamento2 FROM forma_pagamento where  forma_pagamento_id in(1,7) OR nome_forma_pagamento like 'DINHEIRO%'  ";
            if (this.txtOperacao.Text == "SUPRIMENTO")
                query = "SELECT forma_pagamento_id , nome_forma_pagamento as nome_forma_pagamento2 FROM forma_pagamento where  forma_pagamento_id in(1) ";
            if (this.txtOperacao.Text == "DEVOLUÇÃO" || this.txtOperacao.Text == "RECEBIMENTO")
                query = "SELECT forma_pagamento_id , nome_forma_pagamento as nome_forma_pagamento2 FROM forma_pagamento where  forma_pagamento_id in(1,4,5,7) ";
            ConexaoSql conexaoSql = new ConexaoSql();
            using (SqlConnection conn = conexaoSql.Open())
            {
                FormaPagamentoDAO formaPagamentoDao = new FormaPagamentoDAO(conn);
                this.listaFormaPagamento.DataSource = formaPagamentoDao.getDataTable(query);
                // ValueMember and DisplayMember name the columns returned by the query, so
                // SelectedValue yields forma_pagamento_id, which SalvarDados and
                // gravaCaixaMovimento cast to int.
                this.listaFormaPagamento.ValueMember = "forma_pagamento_id";
                this.listaFormaPagamento.DisplayMember = "nome_forma_pagamento2";
                this.listaFormaPagamento.Update();
                conexaoSql.Close();
            }
        }

        /// <summary>
        /// Resets the value and note fields and returns focus to the payment list; the operation
        /// and client fields are left unchanged.
        /// </summary>
        private void limpaDados()
        {
            this.txtValor.Text = "0";
            this.txtObservacao.Clear();
            this.listaFormaPagamento.Focus();
        }

        /// <summary>
        /// Maps the chosen operation to a type code and a signed value, then inserts one
        /// CaixaMovimento row. SANGRIA is stored as tipo 3 and DEVOLUÇÃO as tipo 10, both with
        /// negated values. SUPRIMENTO is tipo 1, RECEBIMENTO tipo 4 and VALE CREDITO tipo 11, all
        /// kept positive. Any other text leaves tipo at 0. The method returns false after a
        /// validation message or a caught exception, and true once the insert completes.
        /// </summary>
        private bool gravaCaixaMovimento()
        {
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    CaixaMovimentoDAO caixaMovimentoDao = new CaixaMovimentoDAO(conn);
                    CaixaMovimento caixaMovimento = new CaixaMovimento();
                    int tipo = 0;
                    Decimal valor = this.txtValor.Value;
                    if (this.txtOperacao.Text == "SANGRIA")
                    {
                        // saldo_caixa must already have been filled by SalvarDados. For example,
                        // with a balance of 130, a sangria of 150 is refused, while one of 100 is
                        // stored as -100.
                        if (valor > this.saldo_caixa)
                        {
                            MessageBox.Show("O Valor da Sangria não pode ser Superior ao Saldo do Caixa !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return false;
                        }
                        tipo = 3;
                        valor = valor * new Decimal(-1);
                    }
                    if (this.txtOperacao.Text == "SUPRIMENTO")
                        tipo = 1;
                    if (this.txtOperacao.Text == "RECEBIMENTO")
                        tipo = 4;
                    if (this.txtOperacao.Text == "DEVOLUÇÃO")
                    {
                        tipo = 10;
                        valor = valor * new Decimal(-1);
                    }
                    // A vale crédito needs a non-empty, non-zero client id. Its Pessoa_ValeCredito
                    // record is saved first, and if that save fails the method returns before any
                    // cash movement is written.
                    if (this.txtOperacao.Text == "VALE CREDITO")
                    {
                        tipo = 11;
                        if (this.ctl_pessoa_id.Text != "")
                        {
                            if (Convert.ToInt32(this.ctl_pessoa_id.Text) == 0)
                            {
                                MessageBox.Show("É necessário informar o Cliente .", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return false;
                            }
                            if (!this.SalvarRegistroDadosValeCredito())
                            {
                                return false;
                            }
                        }
                        else
                        {
                            MessageBox.Show("É necessário informar o Cliente .", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return false;
                        }
                    }
                    caixaMovimento = new CaixaMovimento();
                    caixaMovimento.IdCaixaTurnos = POJOS.ConfigFrenteCaixa.IdCaixaTurnos;
                    caixaMovimento.IdOperador = POJOS.ConfigFrenteCaixa.IdOperador;
                    caixaMovimento.IdSupervisor = this.IdSupervisor;
                    // If the selected value is 0, method id 1 is stored instead.
                    caixaMovimento.IdFormaPagamento = (int)this.listaFormaPagamento.SelectedValue != 0 ? (int)this.listaFormaPagamento.SelectedValue : 1;
                    caixaMovimento.Valor = valor;
                    caixaMovimento.Observacao = this.txtObservacao.Text;
                    caixaMovimento.Tipo = tipo;
                    caixaMovimento.serie = "";
                    caixaMovimento.modelo = "";
                    caixaMovimento.numero_nota = 0;
                    // The row is marked synchronised ("S") only when Tipo_ConexaoBanco is 1;
                    // otherwise it is marked "N".
                    caixaMovimento.sincronizado = POJOS.ConfigFrenteCaixa.Tipo_ConexaoBanco != 1 ? "N" : "S";
                    caixaMovimentoDao.InserirRegistro(caixaMovimento, (SqlTransaction)null);
                    // A copy goes to the local database only when the local DB is enabled and
                    // Tipo_ConexaoBanco is 1; that copy is written after the main insert.
                    if (POJOS.ConfigFrenteCaixa.HabilitarLocalDB == "S" && POJOS.ConfigFrenteCaixa.Tipo_ConexaoBanco == 1)
                        UteisNFCe.gravaCaixaMovimento_localDb(caixaMovimento);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Stores the selected method id when Enter is pressed in the payment combo.
        /// </summary>
        private void listaFormaPagamento_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return)
                return;
            this.IdFormaPagamento = (int)this.listaFormaPagamento.SelectedValue;
        }

        /// <summary>
        /// Builds the client credit record with the positive typed value, the server's date, the
        /// terminal id and "N" for synchronisation, then saves it in "incluir" mode through
        /// PessoaBll. Returns the BLL's result, or false if an exception is caught and shown.
        /// </summary>
        private bool SalvarRegistroDadosValeCredito()
        {
            Pessoa_ValeCredito pessoaValeCredito = new Pessoa_ValeCredito();
            string str = (string)null;
            bool flag = false;
            try
            {
                str = "incluir";
                pessoaValeCredito.pessoa_id = int.Parse(this.ctl_pessoa_id.Text);
                pessoaValeCredito.data_movimento = new DateTime?(Convert.ToDateTime(UteisForms.DataServidor().ToString()));
                pessoaValeCredito.valor = this.txtValor.Value;
                pessoaValeCredito.sincronizado = "N";
                pessoaValeCredito.terminal_id = POJOS.ConfigFrenteCaixa.IdTerminal;
                pessoaValeCredito.observacao = this.txtObservacao.Text;
                flag = this.bll.SalvarRegistroDadosValeCredito(pessoaValeCredito, str, (Form)this, this.Name);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return flag;
        }

        /// <summary>
        /// Enter in the value field sends focus back to the payment combo.
        /// </summary>
        private void txtValor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return)
                return;
            this.listaFormaPagamento.Focus();
        }

    
        /// <summary>
        /// Opens the shared search dialog limited to active customers (tipo_cliente 'S', inativo
        /// 'N') that have a non-empty IBGE code on their address. The hashtable maps each
        /// searchable label to its SQL column.
        /// </summary>
        private void carregaCliente()
        {
            
            Hashtable hashtable = new Hashtable()
      {
        {
          (object) "Código",
          (object) "P.pessoa_id"
        },
        {
          (object) "Nome",
          (object) "P.nome_pessoa"
        },
        {
          (object) "Razão Social",
          (object) "P.razao_social"
        },
        {
          (object) "CPF|CNPJ",
          (object) "PD.cpfcnpj"
        }
      };
            this.formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            this.formataColunaDataGridPesquisa.NomeColuna = "Código";
            this.formataColunaDataGridPesquisa.TamanhoColuna = "90";
            this.formataColunaDataGridPesquisa.FormatoColuna = "";
            this.formataColunaDataGridPesquisa.InvisivelColuna = "";
            this.formataColunaDataGridPesquisa.TravarColuna = "";
            this.formataColunaDataGridPesquisa.AlinharColuna = "X";
            this.al_colunasPesquisa.Add(this.formataColunaDataGridPesquisa);
            this.formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            this.formataColunaDataGridPesquisa.NomeColuna = "Nome";
            this.formataColunaDataGridPesquisa.TamanhoColuna = "200";
            this.formataColunaDataGridPesquisa.FormatoColuna = "";
            this.formataColunaDataGridPesquisa.InvisivelColuna = "";
            this.formataColunaDataGridPesquisa.TravarColuna = "";
            this.formataColunaDataGridPesquisa.AlinharColuna = "";
            this.al_colunasPesquisa.Add(this.formataColunaDataGridPesquisa);
            this.formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            this.formataColunaDataGridPesquisa.NomeColuna = "Razão Social";
            this.formataColunaDataGridPesquisa.TamanhoColuna = "200";
            this.formataColunaDataGridPesquisa.FormatoColuna = "";
            this.formataColunaDataGridPesquisa.InvisivelColuna = "";
            this.formataColunaDataGridPesquisa.TravarColuna = "";
            this.formataColunaDataGridPesquisa.AlinharColuna = "";
            this.al_colunasPesquisa.Add(this.formataColunaDataGridPesquisa);
            this.formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            this.formataColunaDataGridPesquisa.NomeColuna = "CPF|CNPJ";
            this.formataColunaDataGridPesquisa.TamanhoColuna = "120";
            this.formataColunaDataGridPesquisa.FormatoColuna = "";
            this.formataColunaDataGridPesquisa.InvisivelColuna = "";
            this.formataColunaDataGridPesquisa.TravarColuna = "";
            this.formataColunaDataGridPesquisa.AlinharColuna = "";
            this.al_colunasPesquisa.Add(this.formataColunaDataGridPesquisa);
            string SelectSql = "SELECT P.pessoa_id  , P.nome_pessoa , P.razao_social , PD.cpfcnpj " +
                "FROM pessoa P (NOLOCK)   INNER JOIN pessoa_documento PD (nolock) ON (PD.pessoa_id = P.pessoa_id) " +
                "   INNER JOIN pessoa_endereco PE (nolock) ON (PE.pessoa_id = P.pessoa_id)   WHERE P.tipo_cliente = 'S' AND P.inativo = 'N' " +
                "AND PE.codibge <> '' ";

            FrmPesquisaPadrao frmPesquisaPadrao = new FrmPesquisaPadrao("FrmSangriaSuprimentoRecebimento", "detalhe", hashtable, this.ctl_nome_cliente.Text, "Código", "pessoa", "", "", "", "gbCliente", "ctl_pessoa_id", "TextBox", this.al_colunasPesquisa, SelectSql, "Razão Social", "P.nome_pessoa", 0, "R", true);
            frmPesquisaPadrao.ShowDialog();
            // The search dialog reports its choice through ConfiguracaoSistema.CodigoSelecionado.
            // Writing that code into ctl_pessoa_id fires ctl_pessoa_id_TextChanged, which loads
            // the client's name.
            if (ConfiguracaoSistema.CodigoSelecionado != "")
                this.ctl_pessoa_id.Text = ConfiguracaoSistema.CodigoSelecionado;
        }

        /// <summary>
        /// Enter in the note field moves focus to the confirm button.
        /// </summary>
        private void txtObservacao_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return)
                return;
            this.botaoConfirma.Focus();
        }

        /// <summary>
        /// Drives the whole save: it computes the balance for a sangria, asks for confirmation,
        /// checks the value, writes the movement, audits it, prints and finally closes the form.
        /// Any exception clears the fields and closes the form before the message is shown.
        /// </summary>
        private void SalvarDados()
        {
            try
            {
                // The balance starts from the shift totals for the selected method. It adds the
                // tipo 2 and suprimento sums and subtracts the negated sangria, devolução and tipo
                // 6 sums; tipo 6 is always read for method 1. For example, with totals of 100,
                // tipo 2 of 20, suprimento of 50, sangria of -30, devolução of -10 and tipo 6 of
                // 0, the result is 100 + 20 + 50 - (30 + 10 + 0) = 130.
                this.saldo_caixa = new Decimal(0);
                if (this.txtOperacao.Text == "SANGRIA")
                {
                    CaixaFechamento valorPorFormaPagamento = this.bllCaixa.RetornaTotalVendaFormaPagamento(POJOS.ConfigFrenteCaixa.IdCaixaTurnos, (int)this.listaFormaPagamento.SelectedValue);
                    if (valorPorFormaPagamento != null)
                        this.saldo_caixa = valorPorFormaPagamento.valor_movimento + valorPorFormaPagamento.valor_conferido;
                    Decimal saldoSangria = this.bllCaixa.RetornaSaldoPorOperacaoFormaPagamento(POJOS.ConfigFrenteCaixa.IdCaixaTurnos, 3, (int)this.listaFormaPagamento.SelectedValue);
                    Decimal saldoDevolucao = this.bllCaixa.RetornaSaldoPorOperacaoFormaPagamento(POJOS.ConfigFrenteCaixa.IdCaixaTurnos, 10, (int)this.listaFormaPagamento.SelectedValue);
                    Decimal saldoTipo2 = this.bllCaixa.RetornaSaldoPorOperacaoFormaPagamento(POJOS.ConfigFrenteCaixa.IdCaixaTurnos, 2, (int)this.listaFormaPagamento.SelectedValue);
                    Decimal saldoSuprimento = this.bllCaixa.RetornaSaldoPorOperacaoFormaPagamento(POJOS.ConfigFrenteCaixa.IdCaixaTurnos, 1, (int)this.listaFormaPagamento.SelectedValue);
                    Decimal saldoTipo6 = this.bllCaixa.RetornaSaldoPorOperacaoFormaPagamento(POJOS.ConfigFrenteCaixa.IdCaixaTurnos, 6, 1);
                    this.saldo_caixa = this.saldo_caixa + saldoTipo2 + saldoSuprimento - (saldoSangria * new Decimal(-1) + saldoDevolucao * new Decimal(-1) + saldoTipo6 * new Decimal(-1));
                }
                if (MessageBox.Show("Confirmar as Informações ? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) != DialogResult.Yes)
                    return;
                // Zero or negative input is rejected here. The sign used for storage is applied
                // later, inside gravaCaixaMovimento.
                if (this.txtValor.Value <= Decimal.Zero)
                {
                    MessageBox.Show("Valor tem que ser maior que 0 (Zero).", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    this.txtValor.Focus();
                }
                else
                {
                    // If the insert fails or is refused, the method stops without auditing,
                    // printing or closing, so the operator can correct the input.
                    if (!this.gravaCaixaMovimento())
                        return;

                    string operacao = "";
                    operacao = this.txtOperacao.Text;
                    // The audit description joins the operation name, "R$", the value text as
                    // typed and the operator's name.
                    this.auditoria(this.IdSupervisor, operacao, operacao+" R$ " + this.txtValor.Text + " Operador : " + POJOS.ConfigFrenteCaixa.NomeOperador);
                    MessageBox.Show("Operação realizada com sucesso.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    this.oPrintDocument = new PrintDocument();
                    // When PerguntarImpressaoPreVenda is "N", the operator is asked whether to
                    // print, with "No" as the default; for any other setting the receipt prints
                    // without asking.
                    if (POJOS.ConfiguracaoSistema.PerguntarImpressaoPreVenda == "N")
                    {
                        if (MessageBox.Show("Deseja imprimir Comprovante ? ", "Diamante", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                            this.ImprimeFechamento();
                    }
                    else
                        this.ImprimeFechamento();
                    // Only a vale crédito offers a second copy. It uses a fresh PrintDocument so
                    // that the receipt page is drawn by a single handler.
                    if (this.txtOperacao.Text == "VALE CREDITO" && MessageBox.Show("Deseja imprimir segunda via ?", "Diamante", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        this.oPrintDocument = new PrintDocument();
                        this.ImprimeFechamento();
                    }
                    // The drawer opens after printing, and only when HabilitarGaveta is "S".
                    if (POJOS.ConfigFrenteCaixa.HabilitarGaveta == "S")
                    {
                        UteisNFCe.Abrir_Gaveta(POJOS.ConfigFrenteCaixa.PortaImpressora, POJOS.ConfigFrenteCaixa.ModeloImpressora);
                        MessageBox.Show("Gaveta Aberta!", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    this.limpaDados();
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                this.limpaDados();
                this.Close();
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Inserts one audit row stamped with the server's date and this form's name. Errors are
        /// shown, not thrown, so SalvarDados carries on to printing even if the audit fails.
        /// </summary>
        private void auditoria(int IdUsuario, string Operacao, string Descricao)
        {
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    AuditoriaDAO auditoriaDao = new AuditoriaDAO(conn);
                    Auditoria auditoria1 = new Auditoria();
                    Auditoria auditoria = new Auditoria();
                    auditoria.usuario_id = IdUsuario;
                    auditoria.data_cadastro = new DateTime?(UteisForms.DataServidor());
                    auditoria.nome_form = this.Name;
                    auditoria.operacao = Operacao;
                    auditoria.descricao = Descricao;
                    auditoria1 = auditoriaDao.InserirRegistro(auditoria, (SqlTransaction)null);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(" Erro :: " + ex.Message);
            }
        }

        /// <summary>
        /// Draws the whole receipt on one page in a fixed layout, moving down 20 units per line.
        /// The header holds the company data, then the operation title, terminal, operator, date
        /// and time, the client for a vale crédito, and the method and value. Signature lines for
        /// cashier and supervisor follow, then AvancaLinhas dots to feed paper.
        /// </summary>
        private void pdRelatorios_PrintPage(object sender, PrintPageEventArgs e)
        {
            float margemEsquerda = 5f;
            Font fonteTitulo = new Font("Consolas", 13f, FontStyle.Bold);
            Font fonteEmpresa = new Font("Consolas", 12f, FontStyle.Bold);
            Font fonteTexto = new Font("Consolas", 9f);
            StringFormat formatoCentro = new StringFormat();
            formatoCentro.Alignment = StringAlignment.Center;
            formatoCentro.LineAlignment = StringAlignment.Center;
            StringFormat format = new StringFormat();
            int linhasImpressas = 0;
            float posicaoY = 20f;
            e.Graphics.DrawString(new string('=', 47), fonteTexto, Brushes.Black, margemEsquerda + 4f, posicaoY, format);
            posicaoY += 20f;
            e.Graphics.DrawString(UteisEmpresa.NomeEmpresa, fonteEmpresa, Brushes.Black, margemEsquerda + 4f, posicaoY, format);
            posicaoY += 20f;
            e.Graphics.DrawString(UteisEmpresa.Logradouro + " , " + UteisEmpresa.Numero, fonteTexto, Brushes.Black, margemEsquerda + 4f, posicaoY, format);
            posicaoY += 20f;
            e.Graphics.DrawString(UteisEmpresa.Bairro, fonteTexto, Brushes.Black, margemEsquerda + 4f, posicaoY, format);
            posicaoY += 20f;
            e.Graphics.DrawString(UteisEmpresa.Cidade + " Tel.:" + UteisEmpresa.Telefone, fonteTexto, Brushes.Black, margemEsquerda + 4f, posicaoY, format);
            posicaoY += 20f;
            e.Graphics.DrawString(new string('=', 47), fonteTexto, Brushes.Black, margemEsquerda + 4f, posicaoY, format);
            posicaoY += 30f;
            // Titles use center alignment around x = 130, so their text is centred on that point
            // rather than starting there.
            e.Graphics.DrawString(this.txtOperacao.Text, fonteTitulo, Brushes.Black, margemEsquerda + 125f, posicaoY, formatoCentro);
            posicaoY += 30f;
            e.Graphics.DrawString("TERMINAL : " + POJOS.ConfigFrenteCaixa.IdTerminal.ToString(), fonteTexto, Brushes.Black, margemEsquerda + 4f, posicaoY, format);
            posicaoY += 20f;
            e.Graphics.DrawString("OPERADOR : " + POJOS.ConfigFrenteCaixa.IdOperador.ToString() + " - " + POJOS.ConfigFrenteCaixa.NomeOperador.ToString(), fonteTexto, Brushes.Black, margemEsquerda + 4f, posicaoY, format);
            posicaoY += 20f;
            // Only the first ten characters of the server date's string form and the first eight
            // of the time's are printed.
            e.Graphics.DrawString("DATA.... : " + UteisForms.DataServidor().ToString().Substring(0, 10), fonteTexto, Brushes.Black, margemEsquerda + 4f, posicaoY, format);
            posicaoY += 20f;
            e.Graphics.DrawString("HORA.....: " + UteisForms.HoraServidor().ToString().Substring(0, 8), fonteTexto, Brushes.Black, margemEsquerda + 4f, posicaoY, format);
            if (this.txtOperacao.Text == "VALE CREDITO")
            {
                posicaoY += 20f;
                e.Graphics.DrawString("CLIENTE : " + this.ctl_pessoa_id.Text + " - " + this.ctl_nome_cliente.Text, fonteTexto, Brushes.Black, margemEsquerda + 4f, posicaoY, format);
            }
            posicaoY += 20f;
            e.Graphics.DrawString(new string('=', 47), fonteTexto, Brushes.Black, margemEsquerda + 4f, posicaoY, format);
            posicaoY += 30f;
            e.Graphics.DrawString("VALOR", fonteTitulo, Brushes.Black, margemEsquerda + 125f, posicaoY, formatoCentro);
            posicaoY += 20f;
            e.Graphics.DrawString(this.listaFormaPagamento.Text + "   " + this.txtValor.Value.ToString(), fonteTexto, Brushes.Black, margemEsquerda + 4f, posicaoY, format);
            posicaoY += 20f;
            e.Graphics.DrawString("Observacao: " + this.txtObservacao.Text, fonteTexto, Brushes.Black, margemEsquerda + 4f, posicaoY, format);
            posicaoY += 20f;
            e.Graphics.DrawString(new string('=', 47), fonteTexto, Brushes.Black, margemEsquerda + 4f, posicaoY, format);
            posicaoY += 60f;
            e.Graphics.DrawString("________________________________________", fonteTexto, Brushes.Black, margemEsquerda + 125f, posicaoY, formatoCentro);
            posicaoY += 20f;
            e.Graphics.DrawString("VISTO DO CAIXA", fonteTexto, Brushes.Black, margemEsquerda + 125f, posicaoY, formatoCentro);
            posicaoY += 60f;
            e.Graphics.DrawString("________________________________________", fonteTexto, Brushes.Black, margemEsquerda + 125f, posicaoY, formatoCentro);
            posicaoY += 20f;
            e.Graphics.DrawString("VISTO DO SUPERVISOR", fonteTexto, Brushes.Black, margemEsquerda + 125f, posicaoY, formatoCentro);
            for (int index = 0; index < POJOS.ConfigFrenteCaixa.AvancaLinhas; ++index)
            {
                posicaoY += 20f;
                e.Graphics.DrawString(".", fonteTexto, Brushes.Black, margemEsquerda + 4f, posicaoY, format);
            }
            // linhasPorPagina is the margin height divided by the text font's height, minus 9.
            // linhasImpressas is that font height plus 1. For example, a font height of 14 and a
            // margin height of 1000 give 62 against 15, so HasMorePages is false.
            float linhasPorPagina = (float)Convert.ToInt32(e.MarginBounds.Height / fonteTexto.GetHeight(e.Graphics) - 9f);
            linhasImpressas += Convert.ToInt32(fonteTexto.GetHeight(e.Graphics));
            ++linhasImpressas;
            ++this.paginaAtual;
            if (linhasImpressas > linhasPorPagina)
                e.HasMorePages = true;
            else
                e.HasMorePages = false;
        }

        /// <summary>
        /// Attaches the page handler, selects the configured default printer and prints
        /// synchronously. Callers must supply a new PrintDocument each time, or handlers build up
        /// on the same instance.
        /// </summary>
        private void ImprimeFechamento()
        {
            this.oPrintDocument.PrintPage += new PrintPageEventHandler(this.pdRelatorios_PrintPage);
            this.oPrintDocument.PrinterSettings.PrinterName = POJOS.ConfigFrenteCaixa.ImpressoraPadrao;
            this.oPrintDocument.Print();
        }

        /// <summary>
        /// Looks up the name of the method in IdFormaPagamento. It returns an empty string when no
        /// record is found or when an error is caught and shown.
        /// </summary>
        private string FormaPagamento()
        {
            string nomeFormaPagamento = "";
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    FormaPagamentoDAO formaPagamentoDao = new FormaPagamentoDAO(conn);
                    POJOS.FormaPagamento formaPagamento = formaPagamentoDao.LocalizarRegistro(this.IdFormaPagamento, (SqlTransaction)null);
                    if (formaPagamento != null)
                        nomeFormaPagamento = formaPagamento.nome_forma_pagamento;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return nomeFormaPagamento;
        }

        private void txtObservacao_TextChanged(object sender, EventArgs e)
        {
        }

        private void txtSenhaSupervisor_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Enter or Tab in the operation combo moves focus to the value field.
        /// </summary>
        private void txtOperacao_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
             this.txtValor.Focus();
            if (e.KeyCode != Keys.Tab)
                return;
            this.txtValor.Focus();
        }

        /// <summary>
        /// Enter in the payment combo moves focus to the note field.
        /// </summary>
        private void listaFormaPagamento_KeyDown_1(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return)
                return;
            this.txtObservacao.Focus();
        }

        /// <summary>
        /// Each change of operation reloads the payment list. Index 4 is "VALE CREDITO" in the item
        /// order set in InitializeComponent, and only it shows the client box. Any other choice
        /// hides the box and clears the client id and name.
        /// </summary>
        private void txtOperacao_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.carregaListaPagamento();
            if (this.txtOperacao.SelectedIndex == 4)
            {
                this.gbCliente.Visible = true;
            }
            else
            {
                this.gbCliente.Visible = false;
                this.ctl_pessoa_id.Text = "";
                this.ctl_nome_cliente.Text = "";
            }
        }

        /// <summary>
        /// An empty operation blocks the save; F12 reaches this method too, through the form's
        /// KeyDown handler.
        /// </summary>
        private void botaoConfirma_Click(object sender, EventArgs e)
        {
            if (this.txtOperacao.Text == "")
            {
                MessageBox.Show("Escolha a Operação !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else
                this.SalvarDados();
        }

        /// <summary>
        /// The exit button disposes the form directly instead of calling Close.
        /// </summary>
        private void button1_Click(object sender, EventArgs e) => this.Dispose();

        /// <summary>
        /// The id box is hidden and filled by carregaCliente; a non-empty id triggers the name
        /// lookup.
        /// </summary>
        private void ctl_pessoa_id_TextChanged(object sender, EventArgs e)
        {
            if (this.ctl_pessoa_id.Text != "")
                this.dadosCliente(Convert.ToInt32(this.ctl_pessoa_id.Text));
        }

        /// <summary>
        /// Loads the Pessoa record by primary key and shows its name; if no record is found, the
        /// name label keeps its previous text. Exceptions are rethrown to the caller.
        /// </summary>
        private void dadosCliente(int _IdCliente)
        {
            try
            {
                ConexaoSql conexaoSql = new ConexaoSql();
                using (SqlConnection conn = conexaoSql.Open())
                {
                    PessoaDAO pessoaDao = new PessoaDAO(conn);
                    Pessoa registro = pessoaDao.LocalizarRegistro(new object[1]
                    {
            (object) _IdCliente
                    });
                    if (registro != null)
                        this.ctl_nome_cliente.Text = registro.nome_pessoa;
                }
                conexaoSql.Close();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Releases the designer's component container before the base Form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the order of txtOperacao's items fixes the index tested in
        /// txtOperacao_SelectedIndexChanged. KeyPreview routes keys to the form's handler, and the
        /// client box starts hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtOperacao = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtObservacao = new System.Windows.Forms.RichTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.listaFormaPagamento = new System.Windows.Forms.ComboBox();
            this.txtValor = new MaskedNumber.MaskedNumber();
            this.botaoConfirma = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.gbCliente = new System.Windows.Forms.GroupBox();
            this.ctl_pessoa_id = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.ctl_nome_cliente = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.gbCliente.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.SystemColors.Control;
            this.groupBox1.Controls.Add(this.txtOperacao);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(50, 66);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(416, 64);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Operação";
            // 
            // txtOperacao
            // 
            this.txtOperacao.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.txtOperacao.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtOperacao.FormattingEnabled = true;
            this.txtOperacao.Items.AddRange(new object[] {
            "SANGRIA",
            "SUPRIMENTO",
            "RECEBIMENTO",
            "DEVOLUÇÃO",
            "VALE CREDITO"});
            this.txtOperacao.Location = new System.Drawing.Point(12, 19);
            this.txtOperacao.Name = "txtOperacao";
            this.txtOperacao.Size = new System.Drawing.Size(385, 24);
            this.txtOperacao.TabIndex = 0;
            this.txtOperacao.SelectedIndexChanged += new System.EventHandler(this.txtOperacao_SelectedIndexChanged);
            this.txtOperacao.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtOperacao_KeyDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(16, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(75, 20);
            this.label1.TabIndex = 302;
            this.label1.Text = "Valor R$:";
            // 
            // txtObservacao
            // 
            this.txtObservacao.Location = new System.Drawing.Point(5, 97);
            this.txtObservacao.Name = "txtObservacao";
            this.txtObservacao.Size = new System.Drawing.Size(407, 65);
            this.txtObservacao.TabIndex = 2;
            this.txtObservacao.Text = "";
            this.txtObservacao.TextChanged += new System.EventHandler(this.txtObservacao_TextChanged);
            this.txtObservacao.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtObservacao_KeyDown);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 81);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 13);
            this.label2.TabIndex = 304;
            this.label2.Text = "Observação";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(29, 9);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(451, 31);
            this.label3.TabIndex = 321;
            this.label3.Text = "Sangria/Suprimento/Recebimento";
            // 
            // groupBox5
            // 
            this.groupBox5.BackColor = System.Drawing.SystemColors.Control;
            this.groupBox5.Controls.Add(this.label4);
            this.groupBox5.Controls.Add(this.listaFormaPagamento);
            this.groupBox5.Controls.Add(this.label1);
            this.groupBox5.Controls.Add(this.txtObservacao);
            this.groupBox5.Controls.Add(this.txtValor);
            this.groupBox5.Controls.Add(this.label2);
            this.groupBox5.Location = new System.Drawing.Point(50, 145);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(418, 168);
            this.groupBox5.TabIndex = 1;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Entre com os Dados";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(32, 53);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(59, 20);
            this.label4.TabIndex = 306;
            this.label4.Text = "Forma:";
            // 
            // listaFormaPagamento
            // 
            this.listaFormaPagamento.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.listaFormaPagamento.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listaFormaPagamento.FormattingEnabled = true;
            this.listaFormaPagamento.Location = new System.Drawing.Point(97, 53);
            this.listaFormaPagamento.Name = "listaFormaPagamento";
            this.listaFormaPagamento.Size = new System.Drawing.Size(300, 24);
            this.listaFormaPagamento.TabIndex = 1;
            this.listaFormaPagamento.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listaFormaPagamento_KeyDown_1);
            // 
            // txtValor
            // 
            this.txtValor.CustomFormat = "0:0";
            this.txtValor.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.txtValor.Format = MaskedNumberFormat.Integer;
            this.txtValor.Location = new System.Drawing.Point(97, 20);
            this.txtValor.Name = "txtValor";
            this.txtValor.Size = new System.Drawing.Size(119, 27);
            this.txtValor.TabIndex = 0;
            this.txtValor.Text = "0,00";
            this.txtValor.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtValor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtValor_KeyDown);
            // 
            // botaoConfirma
            // 
            this.botaoConfirma.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.botaoConfirma.ForeColor = System.Drawing.Color.Black;
            this.botaoConfirma.Location = new System.Drawing.Point(55, 375);
            this.botaoConfirma.Name = "botaoConfirma";
            this.botaoConfirma.Size = new System.Drawing.Size(170, 47);
            this.botaoConfirma.TabIndex = 3;
            this.botaoConfirma.TabStop = false;
            this.botaoConfirma.Text = "&Confirma (F12)";
            this.botaoConfirma.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.botaoConfirma.Click += new System.EventHandler(this.botaoConfirma_Click);
            // 
            // button1
            // 
            this.button1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.button1.ForeColor = System.Drawing.Color.Black;
            this.button1.Location = new System.Drawing.Point(296, 375);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(170, 47);
            this.button1.TabIndex = 4;
            this.button1.TabStop = false;
            this.button1.Text = "&Sair (ESC)";
            this.button1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // gbCliente
            // 
            this.gbCliente.BackColor = System.Drawing.SystemColors.Control;
            this.gbCliente.Controls.Add(this.ctl_pessoa_id);
            this.gbCliente.Controls.Add(this.label5);
            this.gbCliente.Controls.Add(this.ctl_nome_cliente);
            this.gbCliente.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbCliente.ForeColor = System.Drawing.Color.Red;
            this.gbCliente.Location = new System.Drawing.Point(50, 319);
            this.gbCliente.Name = "gbCliente";
            this.gbCliente.Size = new System.Drawing.Size(416, 50);
            this.gbCliente.TabIndex = 322;
            this.gbCliente.TabStop = false;
            this.gbCliente.Text = "Nome Cliente";
            this.gbCliente.Visible = false;
            // 
            // ctl_pessoa_id
            // 
            this.ctl_pessoa_id.Location = new System.Drawing.Point(322, 22);
            this.ctl_pessoa_id.Name = "ctl_pessoa_id";
            this.ctl_pessoa_id.Size = new System.Drawing.Size(59, 20);
            this.ctl_pessoa_id.TabIndex = 3;
            this.ctl_pessoa_id.Visible = false;
            this.ctl_pessoa_id.TextChanged += new System.EventHandler(this.ctl_pessoa_id_TextChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(106, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(84, 13);
            this.label5.TabIndex = 2;
            this.label5.Text = "F2 - Pesquisa";
            // 
            // ctl_nome_cliente
            // 
            this.ctl_nome_cliente.AutoSize = true;
            this.ctl_nome_cliente.Location = new System.Drawing.Point(17, 25);
            this.ctl_nome_cliente.Name = "ctl_nome_cliente";
            this.ctl_nome_cliente.Size = new System.Drawing.Size(0, 13);
            this.ctl_nome_cliente.TabIndex = 1;
            // 
            // FrmSangriaSuprimentoRecebimento
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ClientSize = new System.Drawing.Size(512, 454);
            this.ControlBox = false;
            this.Controls.Add(this.gbCliente);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.botaoConfirma);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.KeyPreview = true;
            this.Name = "FrmSangriaSuprimentoRecebimento";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.FrmSangriaSuprimentoRecebimento_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmSangriaSuprimentoRecebimento_KeyDown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.gbCliente.ResumeLayout(false);
            this.gbCliente.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
