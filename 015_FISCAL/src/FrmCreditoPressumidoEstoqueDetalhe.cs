/*
 * Edits one presumed stock credit record. The record id can arrive in the form's Tag, and any
 * change to the id field triggers a lookup through the business layer that refills every field.
 * Save sends an insert when the id is empty and an update otherwise. Delete removes the record by
 * id. Typing a positive total stock value copies it into the credit base, loads the PIS and COFINS
 * rates from the system configuration and sets the monthly base to one twelfth of the base. The
 * credit amounts are only computed in the two rate handlers, from whatever monthly base the form
 * holds when a rate's text changes.
 */
using BLL;
using DAO;
using POJOS;
using System;
using System.Windows.Forms;
using UTEIS;

namespace FISCAL
{
    public partial class FrmCreditoPressumidoEstoqueDetalhe : FORMSPADRAO.FrmCadPadraoDetalhes
    {

        CreditoPressumidoEstoqueBll bll = new CreditoPressumidoEstoqueBll();

        public FrmCreditoPressumidoEstoqueDetalhe()
        {
            InitializeComponent();
        }

        private void FrmCreditoPressumidoEstoqueDetalhe_Load(object sender, EventArgs e)
        {
            UteisForms.configurarCampos("credito_pressumido_estoque", this);
            // A null Tag becomes an empty string, so opening the form without an id leaves it
            // blank for a new entry.
            String pesquisa = this.Tag?.ToString() ?? "";

            if (pesquisa != "")
            {
                // Setting the text fires the id field's TextChanged handler, which is what
                // actually loads the record.
                ctl_credito_pressumido_estoque_id.Text = pesquisa;
            }
        }

        private void ctl_credito_pressumido_estoque_id_TextChanged(object sender, EventArgs e)
        {
            LocalizarRegistro();
        }
    
        void LocalizarRegistro()
        {
            // Resets the Tag to the same "0" the designer gives the id field, before each lookup.
            ctl_credito_pressumido_estoque_id.Tag = "0";
            try
            {
                String pesquisa = ctl_credito_pressumido_estoque_id.Text;
                CreditoPressumidoEstoque obj = null;
                // Fields are cleared before the lookup, so when no record matches (obj is null)
                // the form stays empty rather than showing the previous record.
                UteisForms.limparTextBoxes(this);
                obj = bll.LocalizarRegistro(pesquisa);
                if (obj != null)
                {
                    ctl_data_credito.Text = obj.data_credito.ToString();
                    ctl_valor_total_estoque.Text = obj.valor_total_estoque.ToString();
                    ctl_base_calculo_credito.Text = obj.base_calculo_credito.ToString();
                    ctl_base_calculo_credito_mensal.Text = obj.base_calculo_credito_mensal.ToString();
                    ctl_aliquota_pis.Text = obj.aliquota_pis.ToString();
                    ctl_valor_credito_pis.Text = obj.valor_credito_pis.ToString();
                    ctl_aliquota_cofins.Text = obj.aliquota_cofins.ToString();
                    ctl_valor_credito_cofins.Text = obj.valor_credito_cofins.ToString();
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    
        private void btnSalvar_Click(object sender, EventArgs e)
        {
            if (SalvarRegistro())
            {
                // Runs only after a successful save. It clears the form and re-enables the id
                // field for the next entry.
                UteisForms.limparTextBoxes(this);
                ctl_credito_pressumido_estoque_id.Enabled = true;
                ctl_data_credito.Focus();
            }
        }

        bool SalvarRegistro()
        {
            CreditoPressumidoEstoque creditopressumidoestoque = new CreditoPressumidoEstoque();
            String opcao = null;
            bool retorno = false;
            if (MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                this.Cursor = Cursors.WaitCursor;
                try
                {

                    // An empty id means insert. Otherwise it is an update that carries the audit
                    // date, the user and the parsed id, and int.Parse throws on a non-numeric id,
                    // which the catch below reports.
                    if (string.IsNullOrEmpty(ctl_credito_pressumido_estoque_id.Text))
                    {
                        opcao = "incluir";
                    }
                    else
                    {
                        opcao = "alterar";
                        creditopressumidoestoque.data_ultima_alteracao = UteisForms.DataServidor();
                        creditopressumidoestoque.usuario_alteracao_id = ConfigRetaguarda.IdUsuario;
                        creditopressumidoestoque.credito_pressumido_estoque_id = int.Parse(ctl_credito_pressumido_estoque_id.Text);
                    }
                    // The date is checked before any value is copied. An invalid date returns
                    // false without calling the business layer.
                    if (UteisForms.IsDate(ctl_data_credito.Text))
                    {
                        creditopressumidoestoque.data_credito = Convert.ToDateTime(ctl_data_credito.Text);
                    }
                    else
                    {
                        MessageBox.Show("Data da Crédito Inválida !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    creditopressumidoestoque.empresa_id = UteisEmpresa.IdEmpresa;
                    creditopressumidoestoque.valor_total_estoque = ctl_valor_total_estoque.Value;
                    creditopressumidoestoque.base_calculo_credito = ctl_base_calculo_credito.Value;
                    creditopressumidoestoque.base_calculo_credito_mensal = ctl_base_calculo_credito_mensal.Value;
                    creditopressumidoestoque.aliquota_pis = ctl_aliquota_pis.Value;
                    creditopressumidoestoque.valor_credito_pis = ctl_valor_credito_pis.Value;
                    creditopressumidoestoque.aliquota_cofins = ctl_aliquota_cofins.Value;
                    creditopressumidoestoque.valor_credito_cofins = ctl_valor_credito_cofins.Value;
                    creditopressumidoestoque.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;
                    // Cleared so the catch can tell whether the business layer set its own
                    // message. If it did, ex.Message is left out of the dialog. If not, only
                    // ex.Message is shown, after an empty first line.
                    MsgErroException.MensagemException = "";
                    // The operation string, the form and its name go to the business layer, which
                    // decides the result returned to btnSalvar_Click.
                    retorno = bll.SalvarRegistro(creditopressumidoestoque, opcao, this, this.Name);
                    this.Cursor = Cursors.Default;
                }
                catch (Exception ex)
                {
                    string msgErro = "";
                    if (MsgErroException.MensagemException == "")
                    {
                        msgErro = ex.Message;
                    }
                    this.Cursor = Cursors.Default;
                    MessageBox.Show(MsgErroException.MensagemException + "\n" + msgErro, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            return retorno;
        }
    
        private void btnExcluir_Click(object sender, EventArgs e)
        {
            // Deletion is only offered when an id is shown, so an unsaved entry cannot be deleted.
            if (ctl_credito_pressumido_estoque_id.Text != "")
            {
                excluirRegistro();
            }
        }

        void excluirRegistro()
        {
            try
            {
                if (MessageBox.Show("Confirma a exclusão do Registro " + ctl_credito_pressumido_estoque_id.Text + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == System.Windows.Forms.DialogResult.Yes)
                {
                    POJOS.CreditoPressumidoEstoque credito_pressumido_estoque = new POJOS.CreditoPressumidoEstoque();
                    // Convert.ToInt32 throws on non-numeric text, and the catch below shows that
                    // message.
                    credito_pressumido_estoque.credito_pressumido_estoque_id = Convert.ToInt32(ctl_credito_pressumido_estoque_id.Text);
                    if (bll.ExcluirRegistro(credito_pressumido_estoque, this.Name))
                    {
                        UteisForms.limparTextBoxes(this);
                    }
                }


            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ctl_valor_total_estoque_TextChanged(object sender, EventArgs e)
        {
            // Zero or negative totals leave the derived fields as they are. For example, a total
            // of 12000,00 gives a base of 12000,00 and a monthly base of 1000.
            if (ctl_valor_total_estoque.Value > 0)
            {

                ctl_base_calculo_credito.Text = ctl_valor_total_estoque.Text;
                // Changing these texts fires the rate handlers right away, before the monthly base
                // below is recomputed.
                ctl_aliquota_cofins.Text = ConfiguracaoSistema.AliquotaCofins.ToString();
                ctl_aliquota_pis.Text = ConfiguracaoSistema.AliquotaPis.ToString();

                // The monthly base is the full base spread over twelve months.
                ctl_base_calculo_credito_mensal.Text = (ctl_base_calculo_credito.Value / 12).ToString();

            }
        }

        private void ctl_aliquota_pis_TextChanged(object sender, EventArgs e)
        {
            if (ctl_aliquota_pis.Value > 0 && ctl_base_calculo_credito_mensal.Value > 0)
            {

                // The rate is held as a percentage, hence the division by 100. For example, a
                // monthly base of 1000 at a rate of 2 gives a PIS credit of 20.
                ctl_valor_credito_pis.Text = (ctl_base_calculo_credito_mensal.Value * ctl_aliquota_pis.Value / 100).ToString();

            }
        }

        private void ctl_aliquota_cofins_TextChanged(object sender, EventArgs e)
        {
            // Both the rate and the monthly base must be positive. Otherwise the COFINS credit
            // keeps its previous value.
            if (ctl_aliquota_cofins.Value > 0 && ctl_base_calculo_credito_mensal.Value > 0)
            {

                ctl_valor_credito_cofins.Text = (ctl_base_calculo_credito_mensal.Value * ctl_aliquota_cofins.Value / 100).ToString();

            }
        }
    }
}
