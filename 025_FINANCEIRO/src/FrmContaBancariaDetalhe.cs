/*
 * Edits one bank account through ContaBancariaBll. Load configures the fields and fills the bank
 * and plan combos, then either writes the Tag id into the code box or clears the form for a new
 * account. Writing the code fires TextChanged, which looks up the record and fills the screen.
 * Save reads every field into a new object, stamps the user, server date and company, and inserts
 * when the id is 0 or updates otherwise. On success it writes the id back into the code box, which
 * reloads the record. Delete reads the screen and clears it after success.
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
    /// Cadastro de uma conta bancária, aberto por FrmContaBancaria com o id da linha em Tag (vazio:
    /// conta nova): a conta, o plano de contas em que ela se movimenta e os dados de cobrança
    /// (cedente, carteira, remessa) que os boletos da conta usam.
    /// </summary>
    public partial class FrmContaBancariaDetalhe : FORMSPADRAO.FrmCadPadraoDetalhes
    {
        private ContaBancariaBll bll = new ContaBancariaBll();
        private TextBox ctl_conta_bancaria_id;
        private ComboBox ctl_banco_id, ctl_plano_conta_id;

        public FrmContaBancariaDetalhe()
        {
            InitializeComponent();
            RegisterFocusEvents(Controls);
            selecionaTexto(Controls);
        }

        private void InitializeComponent()
        {
            ctl_conta_bancaria_id = CamposTela.Campo(this, "conta_bancaria_id", "Código", new TextBox(), 10, 15, 60);
            ctl_conta_bancaria_id.TextChanged += ctl_conta_bancaria_id_TextChanged;
            ctl_banco_id = CamposTela.Campo(this, "banco_id", "Banco", new ComboBox(), 10, 41, 300);
            ctl_plano_conta_id = CamposTela.Campo(this, "plano_conta_id", "Plano de Contas", new ComboBox(), 10, 67, 300);
            CamposTela.Campo(this, "numero_conta", "Nº Conta", new TextBox(), 10, 93, 100);
            CamposTela.Campo(this, "digito_conta", "Dígito", new TextBox(), 230, 93, 30);
            CamposTela.Campo(this, "agencia", "Agência", new TextBox(), 10, 119, 100);
            CamposTela.Campo(this, "digito_agencia", "Dígito", new TextBox(), 230, 119, 30);
            CamposTela.Campo(this, "operacao_conta", "Operação", new TextBox(), 10, 145, 60);
            CamposTela.Campo(this, "listar_fluxocaixa", "Fluxo de Caixa", new CheckBox(), 10, 171, 20);
            CamposTela.Campo(this, "listar_dre", "DRE", new CheckBox(), 150, 171, 20);
            CamposTela.Campo(this, "inativo", "Inativa", new CheckBox(), 290, 171, 20);
            // boleto da conta (cedente, carteira, remessa) lido pelo gerenciador de boletos
            CamposTela.Campo(this, "codigo_cedente", "Cód. Cedente", new TextBox(), 430, 15, 100);
            CamposTela.Campo(this, "digito_cedente", "Dígito", new TextBox(), 650, 15, 30);
            CamposTela.Campo(this, "convenio", "Convênio", new TextBox(), 430, 41, 100);
            CamposTela.Campo(this, "carteira", "Carteira", new TextBox(), 650, 41, 40);
            CamposTela.Campo(this, "variacao_carteira", "Variação", new TextBox(), 430, 67, 40);
            CamposTela.Campo(this, "codigo_transmissao", "Cód. Transmissão", new TextBox(), 650, 67, 100);
            CamposTela.Campo(this, "CNAB", "CNAB (240/400)", new TextBox(), 430, 93, 40);
            CamposTela.Campo(this, "layout_boleto", "Layout Boleto", new TextBox(), 650, 93, 40);
            CamposTela.Campo(this, "numero_remessa", "Nº Remessa", new TextBox(), 430, 119, 60);
            CamposTela.Campo(this, "digito_inicial_nosso_numero", "Início N. Número", new TextBox(), 650, 119, 60);
            CamposTela.Campo(this, "percentual_juros_mora", "Juros Mora (%)", CamposTela.Valor(), 430, 145, 60);
            CamposTela.Campo(this, "valor_multa", "Multa", CamposTela.Valor(), 650, 145, 60);
            CamposTela.Campo(this, "quantidade_dias_multa", "Dias p/ Multa", new TextBox(), 430, 171, 40);
            CamposTela.Campo(this, "percentual_desconto", "Desconto (%)", CamposTela.Valor(), 650, 171, 60);
            CamposTela.Campo(this, "quantidade_dias_desconto", "Dias Desconto", new TextBox(), 430, 197, 40);
            CamposTela.Campo(this, "dias_protestar", "Dias Protesto", new TextBox(), 650, 197, 40);
            CamposTela.Campo(this, "baixar_boleto_dias", "Baixar após (dias)", new TextBox(), 430, 223, 40);
            CamposTela.Campo(this, "instrucao_1", "Instrução 1", new TextBox(), 10, 223, 300);
            CamposTela.Campo(this, "instrucao_2", "Instrução 2", new TextBox(), 10, 249, 300);
            CamposTela.Campo(this, "caminho_remessa", "Pasta Remessa", new TextBox(), 10, 275, 300);
            CamposTela.Campo(this, "caminho_retorno", "Pasta Retorno", new TextBox(), 430, 275, 300);
            btnNovo.Click += btnNovo_Click;
            btnSalvar.Click += btnSalvar_Click;
            btnExcluir.Click += btnExcluir_Click;
            btnPesquisar.Visible = false;
            ClientSize = new Size(880, 360);
            Name = "FrmContaBancariaDetalhe";
            Text = "Conta Bancária";
            Load += FrmContaBancariaDetalhe_Load;
        }

        private void FrmContaBancariaDetalhe_Load(object sender, EventArgs e)
        {
            UteisForms.configurarCampos("conta_bancaria", this);
            UteisForms.carregaCombo("SELECT banco_id, nome_banco FROM banco (NOLOCK) ORDER BY nome_banco", ctl_banco_id, "banco_id", "nome_banco");
            UteisForms.carregaCombo("SELECT plano_conta_id, descricao_conta FROM plano_conta (NOLOCK) WHERE inativo = 'N' ORDER BY descricao_conta", ctl_plano_conta_id, "plano_conta_id", "descricao_conta");
            string id = Tag?.ToString() ?? "";
            // The combos are already filled at this point, before the record is loaded into the
            // screen through TextChanged.
            if (id != "") ctl_conta_bancaria_id.Text = id;
            else btnNovo_Click(null, null);
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            UteisForms.limparTextBoxes(this);
            // The code stays disabled for a new account until a save assigns an id and enables it
            // again.
            ctl_conta_bancaria_id.Enabled = false;
        }

        private void ctl_conta_bancaria_id_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // This runs on every text change, including partial typing and the clearing done
                // by Novo. A null result leaves the fields unchanged.
                ContaBancaria obj = bll.LocalizarRegistro(ctl_conta_bancaria_id.Text);
                if (obj != null) CamposTela.Preencher(this, obj);
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes) return;
            try
            {
                ContaBancaria obj = new ContaBancaria();
                CamposTela.Ler(this, obj);
                obj.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;
                obj.usuario_alteracao_id = ConfigRetaguarda.IdUsuario;
                obj.data_ultima_alteracao = UteisForms.DataServidor();
                obj.empresa_id = UteisEmpresa.IdEmpresa;
                // Cleared before the save, so the catch shows only the message set during this
                // attempt.
                DAO.MsgErroException.MensagemException = "";
                // After Ler, an id of 0 means the code box was empty, so the record is included;
                // any other id alters it.
                if (bll.SalvarRegistro(obj, obj.conta_bancaria_id == 0 ? "incluir" : "alterar", this, Name))
                {
                    ctl_conta_bancaria_id.Enabled = true;
                    // Writing the id fires TextChanged, which reloads the saved account from the
                    // BLL.
                    ctl_conta_bancaria_id.Text = obj.conta_bancaria_id.ToString();
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(DAO.MsgErroException.MensagemException + "\n" + erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnExcluir_Click(object sender, EventArgs e)
        {
            // A new, unsaved account has an empty code, so there is nothing to delete.
            if (ctl_conta_bancaria_id.Text == "") return;
            if (MessageBox.Show("Confirma a exclusão do Registro " + ctl_conta_bancaria_id.Text + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes) return;
            try
            {
                ContaBancaria obj = new ContaBancaria();
                CamposTela.Ler(this, obj);
                obj.usuario_alteracao_id = ConfigRetaguarda.IdUsuario;
                if (bll.ExcluirRegistro(obj, Name)) btnNovo_Click(null, null);
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
