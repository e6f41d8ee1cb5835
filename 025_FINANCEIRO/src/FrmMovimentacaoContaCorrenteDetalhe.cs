/*
 * Edits one manual movement in conta_movimentacao, working directly with ContaMovimentacaoDAO.
 * Load fills the five combos and then writes the Tag id into the code box or starts a new entry.
 * TextChanged parses the id, loads the record into carregada, fills the screen and enables Save
 * and Delete only when the entry is not linked to a payment, title or incoming or outgoing
 * invoice. carregada is the state shared by all the handlers: null means the next save inserts,
 * and an object means it updates or deletes that record. Save and delete each run in their own
 * transaction. An audit row is written after the commit, and a successful save reloads the entry
 * by writing its id back.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using DAO;
using DB;
using POJOS;
using UTEIS;

namespace FINANCEIRO
{
    /// <summary>
    /// Lançamento manual na conta corrente (conta_movimentacao), aberto por
    /// FrmMovimentacaoContaCorrente com o id da linha em Tag (vazio: lançamento novo). Um
    /// lançamento é débito ou crédito; os que vieram de um pagamento, título ou nota são só
    /// consultados aqui (acerta-se pelo estorno do pagamento).
    /// </summary>
    public partial class FrmMovimentacaoContaCorrenteDetalhe : FORMSPADRAO.FrmCadPadraoDetalhes
    {
        private TextBox ctl_conta_movimentacao_id;
        private ComboBox ctl_conta_bancaria_id, ctl_plano_conta_id, ctl_centro_receita_id, ctl_centro_custo_id, ctl_historico_id;
        private MaskedNumber.MaskedNumber ctl_valor_debito, ctl_valor_credito;
        /// <summary>
        /// Holds the record loaded for the current code, or null for a new entry. Save, delete and
        /// Novo all depend on it.
        /// </summary>
        private ContaMovimentacao carregada;

        public FrmMovimentacaoContaCorrenteDetalhe()
        {
            InitializeComponent();
            RegisterFocusEvents(Controls);
            selecionaTexto(Controls);
        }

        private void InitializeComponent()
        {
            ctl_conta_movimentacao_id = CamposTela.Campo(this, "conta_movimentacao_id", "Lançamento", new TextBox(), 10, 15, 60);
            ctl_conta_movimentacao_id.TextChanged += ctl_conta_movimentacao_id_TextChanged;
            ctl_conta_bancaria_id = CamposTela.Campo(this, "conta_bancaria_id", "Conta", new ComboBox(), 10, 41, 200);
            CamposTela.Campo(this, "data_lancamento", "Data", new DateTimePicker(), 330, 41, 100);
            ctl_plano_conta_id = CamposTela.Campo(this, "plano_conta_id", "Plano de Contas", new ComboBox(), 10, 67, 420);
            ctl_centro_receita_id = CamposTela.Campo(this, "centro_receita_id", "Centro Receita", new ComboBox(), 10, 93, 200);
            ctl_centro_custo_id = CamposTela.Campo(this, "centro_custo_id", "Centro Custo", new ComboBox(), 330, 93, 200);
            ctl_historico_id = CamposTela.Campo(this, "historico_id", "Histórico", new ComboBox(), 10, 119, 420);
            CamposTela.Campo(this, "observacao", "Observação", new TextBox(), 10, 145, 420);
            ctl_valor_debito = CamposTela.Campo(this, "valor_debito", "Débito", CamposTela.Valor(), 10, 171, 100);
            ctl_valor_credito = CamposTela.Campo(this, "valor_credito", "Crédito", CamposTela.Valor(), 330, 171, 100);
            btnNovo.Click += btnNovo_Click;
            btnSalvar.Click += btnSalvar_Click;
            btnExcluir.Click += btnExcluir_Click;
            btnPesquisar.Visible = false;
            ClientSize = new Size(680, 250);
            Name = "FrmMovimentacaoContaCorrenteDetalhe";
            Text = "Movimentação Conta Corrente";
            Load += FrmMovimentacaoContaCorrenteDetalhe_Load;
        }

        private void FrmMovimentacaoContaCorrenteDetalhe_Load(object sender, EventArgs e)
        {
            try
            {
                UteisForms.carregaCombo("SELECT conta_bancaria_id, numero_conta FROM conta_bancaria (NOLOCK) WHERE inativo = 'N' ORDER BY numero_conta", ctl_conta_bancaria_id, "conta_bancaria_id", "numero_conta");
                UteisForms.carregaCombo("SELECT plano_conta_id, descricao_conta FROM plano_conta (NOLOCK) WHERE inativo = 'N' ORDER BY descricao_conta", ctl_plano_conta_id, "plano_conta_id", "descricao_conta");
                UteisForms.carregaCombo("SELECT centro_receita_id, nome_centro_receita FROM centro_receita (NOLOCK)", ctl_centro_receita_id, "centro_receita_id", "nome_centro_receita");
                UteisForms.carregaCombo("SELECT centro_custo_id, nome_centro_custo FROM centro_custo (NOLOCK)", ctl_centro_custo_id, "centro_custo_id", "nome_centro_custo");
                UteisForms.carregaCombo("SELECT historico_id, nome_historico FROM historico (NOLOCK)", ctl_historico_id, "historico_id", "nome_historico");
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // This runs even if a combo failed to load, so the entry can still be opened.
            string id = Tag?.ToString() ?? "";
            if (id != "") ctl_conta_movimentacao_id.Text = id;
            else btnNovo_Click(null, null);
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            UteisForms.limparTextBoxes(this);
            // Clearing it makes the next save an insert.
            carregada = null;
            ctl_conta_movimentacao_id.Enabled = false;
            // Re-enabled here because loading a generated entry may have disabled them.
            btnSalvar.Enabled = btnExcluir.Enabled = true;
        }

        private void ctl_conta_movimentacao_id_TextChanged(object sender, EventArgs e)
        {
            // Empty or non-numeric text, such as during Novo's clearing, returns early and leaves
            // carregada as it was.
            if (!int.TryParse(ctl_conta_movimentacao_id.Text, out int id)) return;
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                    carregada = new ContaMovimentacaoDAO(conn).LocalizarRegistro(id);
                // If the id is not found, carregada becomes null and the screen keeps its previous
                // values.
                if (carregada == null) return;
                CamposTela.Preencher(this, carregada);
                // lançamentos gerados por pagamento, título ou nota só se desfazem pelo estorno
                bool manual = carregada.pagamento_id == 0 && carregada.conta_pagar_receber_id == 0 && carregada.nf_entrada_id == 0 && carregada.nf_saida_id == 0;
                btnSalvar.Enabled = btnExcluir.Enabled = manual;
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {
            if (!UteisForms.campoObrigatorio(this)) return;
            // The two centers are optional; the account, plan and history must each have an item
            // selected.
            if (ctl_conta_bancaria_id.SelectedIndex < 0 || ctl_plano_conta_id.SelectedIndex < 0 || ctl_historico_id.SelectedIndex < 0)
            {
                MessageBox.Show("Informe a conta, o plano de contas e o histórico!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Exactly one side must be positive. A debit of 50 with a credit of 0 passes, while
            // both 0 or both positive are rejected.
            if ((ctl_valor_debito.Value > 0) == (ctl_valor_credito.Value > 0))
            {
                MessageBox.Show("Informe o valor a débito ou a crédito!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            bool novo = carregada == null;
            // The permission checked depends on whether the entry is new (include) or existing
            // (alter).
            if (!UteisForms.Permissoes(novo ? "I" : "A", Name, ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show(novo ? "Usuário sem acesso a incluir dados!" : "Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes) return;
            try
            {
                // An existing entry is updated through the loaded object instead of a fresh one.
                ContaMovimentacao obj = carregada ?? new ContaMovimentacao();
                CamposTela.Ler(this, obj);
                obj.empresa_id = UteisEmpresa.IdEmpresa;
                // The competence date is always set to the launch date.
                obj.data_competencia = obj.data_lancamento;
                // An update keeps the original creator; only a new entry takes the current user.
                obj.usuario_cadastro_id = novo ? ConfigRetaguarda.IdUsuario : obj.usuario_cadastro_id;
                obj.IdUsuarioAlteracao = ConfigRetaguarda.IdUsuario;
                obj.data_ultima_alteracao = UteisForms.DataServidor();
                using (SqlConnection conn = new ConexaoSql().Open())
                using (SqlTransaction tran = conn.BeginTransaction())
                {
                    ContaMovimentacaoDAO dao = new ContaMovimentacaoDAO(conn);
                    if (novo) dao.InserirRegistro(obj, tran); else dao.AtualizarRegistro(obj, tran);
                    // If the DAO throws, the transaction is disposed without commit and rolled
                    // back, and the catch shows the error.
                    tran.Commit();
                }
                // The audit is written after the commit and outside the transaction. It records
                // credit minus debit, so a 50.00 debit is logged as -50.00.
                AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Movimentação Conta Corrente", (novo ? "Inseriu" : "Alterou") + " o lançamento : " + obj.conta_movimentacao_id + " valor : " + (obj.valor_credito - obj.valor_debito).ToString("N2"), Name, novo ? "0" : "1", UteisEmpresa.IdEmpresa);
                MessageBox.Show("Lançamento : " + obj.conta_movimentacao_id + " gravado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                ctl_conta_movimentacao_id.Enabled = true;
                // Writing the id fires TextChanged, which reloads the entry and refreshes
                // carregada with the saved record.
                ctl_conta_movimentacao_id.Text = obj.conta_movimentacao_id.ToString();
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnExcluir_Click(object sender, EventArgs e)
        {
            // Nothing has been loaded, so there is nothing to delete.
            if (carregada == null) return;
            if (!UteisForms.Permissoes("D", Name, ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (MessageBox.Show("Confirma a exclusão do lançamento " + carregada.conta_movimentacao_id + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes) return;
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                using (SqlTransaction tran = conn.BeginTransaction())
                {
                    new ContaMovimentacaoDAO(conn).ExcluirRegistro(carregada, tran);
                    tran.Commit();
                }
                AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Movimentação Conta Corrente", "Excluiu o lançamento : " + carregada.conta_movimentacao_id, Name, "2", UteisEmpresa.IdEmpresa);
                // Clears the screen and carregada after the deletion is committed and audited.
                btnNovo_Click(null, null);
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
