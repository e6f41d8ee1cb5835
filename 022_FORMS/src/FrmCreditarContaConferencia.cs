using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using DAO;
using DB;
using UTEIS;

namespace FORMS
{
    /// <summary>
    /// Crediting of the counted cash at the close of a cash count: the bank account, chart of
    /// accounts entry, revenue centre and value to credit. The caller reads the combos and
    /// ValorCredito once Fechou is "S" (confirmed); leaving the window any other way keeps "N".
    /// The lists start on the cash-count accounts of the system configuration, and the value can
    /// only be changed when alterar_valor_conferencia_caixa is "S".
    /// </summary>
    public partial class FrmCreditarContaConferencia : Form
    {
        public static string Fechou = "N";

        public decimal ValorCredito { get; private set; }

        public FrmCreditarContaConferencia(decimal Valor)
        {
            Fechou = "N";
            ValorCredito = Valor;
            InitializeComponent();
            ctl_valor_credito.Text = Valor.ToString();
        }

        private void FrmCreditarContaConferencia_Load(object sender, EventArgs e)
        {
            ctl_conta_bancaria_id = UteisForms.carregaCombo("SELECT conta_bancaria_id, numero_conta FROM conta_bancaria (NOLOCK) WHERE conta_bancaria_id <> 0", ctl_conta_bancaria_id, "conta_bancaria_id", "numero_conta");
            ctl_plano_conta_id = UteisForms.carregaCombo("SELECT plano_conta_id, descricao_conta FROM plano_conta (NOLOCK) WHERE inativo = 'N' ORDER BY descricao_conta", ctl_plano_conta_id, "plano_conta_id", "descricao_conta");
            ctl_centro_receita_custo_id = UteisForms.carregaCombo("SELECT centro_receita_id, nome_centro_receita FROM centro_receita (NOLOCK)", ctl_centro_receita_custo_id, "centro_receita_id", "nome_centro_receita");

            using (SqlConnection conexao = new ConexaoSql().Open())
            {
                ConfiguracaoSistemaDAO dao = new ConfiguracaoSistemaDAO(conexao);
                Selecionar(ctl_conta_bancaria_id, dao.LocalizarRegistro("conta_bancaria_conferencia_caixa", UteisEmpresa.IdEmpresa));
                Selecionar(ctl_plano_conta_id, dao.LocalizarRegistro("plano_conta_conferencia_caixa", UteisEmpresa.IdEmpresa));
                Selecionar(ctl_centro_receita_custo_id, dao.LocalizarRegistro("centro_receita_conferencia_caixa", UteisEmpresa.IdEmpresa));
                POJOS.ConfiguracaoSistema alterar = dao.LocalizarRegistro("alterar_valor_conferencia_caixa", UteisEmpresa.IdEmpresa);
                ctl_valor_credito.Enabled = alterar != null && alterar.ValorParametro == "S";
            }
        }

        private static void Selecionar(ComboBox combo, POJOS.ConfiguracaoSistema parametro)
        {
            if (parametro != null && int.TryParse(parametro.ValorParametro, out int id))
                combo.SelectedValue = id;
            else
                combo.SelectedIndex = -1;
        }

        private void btnConfirmar_Click(object sender, EventArgs e)
        {
            if (ctl_conta_bancaria_id.SelectedValue == null || ctl_plano_conta_id.SelectedValue == null || ctl_centro_receita_custo_id.SelectedValue == null)
            {
                MessageBox.Show("Informe a conta bancária, o plano de contas e o centro de receitas.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            ValorCredito = ctl_valor_credito.Value;
            Fechou = "S";
            Close();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
