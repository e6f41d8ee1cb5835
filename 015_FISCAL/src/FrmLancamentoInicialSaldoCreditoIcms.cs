using BLL;
using POJOS;
using System;
using System.Windows.Forms;
using UTEIS;

namespace FISCAL
{
    /// <summary>
    /// One-time entry of the company's ICMS credit balance. It is stored in sped_fiscal_saldo_icms,
    /// where the SPED Fiscal E110 reads it as VL_SLD_CREDOR_ANT of every later period. The balance
    /// is dated at the first day of its month, so it must be the month before the first file
    /// generated here: a file for that same month would delete it.
    /// </summary>
    public partial class FrmLancamentoInicialSaldoCreditoIcms : Form
    {
        SpedFiscalBll bll = new SpedFiscalBll();

        public FrmLancamentoInicialSaldoCreditoIcms()
        {
            InitializeComponent();
        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {
            string data = "01/" + ctl_data_competencia.Text;
            if (!ctl_data_competencia.MaskCompleted || UteisForms.IsDate(data) == false)
            {
                MessageBox.Show("Competência inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                ctl_data_competencia.Focus();
                return;
            }

            if (ctl_valor.Value <= 0)
            {
                MessageBox.Show("Informe o valor do saldo credor!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                ctl_valor.Focus();
                return;
            }

            try
            {
                // Only the first balance is entered here; later ones come from the SPED Fiscal.
                if (bll.ExisteSaldos(UteisEmpresa.IdEmpresa))
                {
                    MessageBox.Show("Já existe saldo de crédito de ICMS lançado para a empresa!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (MessageBox.Show("Confirma o lançamento do saldo inicial?", "Atenção!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }

                SpedFiscalSaldoIcms obj = new SpedFiscalSaldoIcms();
                obj.empresa_id = UteisEmpresa.IdEmpresa;
                obj.data_competencia = Convert.ToDateTime(data);
                obj.valor = ctl_valor.Value;
                bll.InsereSaldoIcmsSpedFiscal(obj);

                MessageBox.Show("Saldo inicial lançado com sucesso!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
