/*
 * Loads one ContaPagarReceber record by id, lets the user edit its document data, combos,
 * observation and boleto flags, and saves it through ContaPagarReceberBll. The constructor fills
 * the three combos and then sets the id text, which fires TextChanged and runs LocalizarRegistro
 * to fill the controls and keep the original value, due date and printed flag. Salvar validates
 * the document group, builds a new record from the controls, writes a log text listing the changes
 * against those originals, and passes both to EditarRegistro. The form disposes itself after a
 * successful save or on cancel.
 */
using System;
using System.Windows.Forms;
using BLL;
using POJOS;
using DAO;
using UTEIS;
using MaskedNumber;

namespace FINANCEIRO
{
    public partial class FrmAlterarDadosFinanceiro : Form
    {
        /// <summary>
        /// Originals captured by LocalizarRegistro and compared in Salvar only to build the change
        /// log text.
        /// </summary>
        private decimal ValorDocumento;
        /// <summary>
        /// Starts as a non-null default so DataVencimento.Value has a value before any record is
        /// loaded.
        /// </summary>
        DateTime? DataVencimento = default(DateTime);
        string BoletoImpresso = "";
        readonly ContaPagarReceberBll bll = new ContaPagarReceberBll();

        /// <summary>
        /// Only "R" keeps the revenue-center label and combo visible (see the Load handler).
        /// </summary>
        string tipo = "";

        /// <summary>
        /// Login id passed on to EditarRegistro together with the log text.
        /// </summary>
        int _IdLogin;
        public FrmAlterarDadosFinanceiro(int id, int IdLogin, string _tipo)
        {
            InitializeComponent();
            tipo = _tipo;
            // Combos must be loaded before the id is set: setting the id text fires
            // LocalizarRegistro, which assigns SelectedValue on these combos. The id is still
            // empty here, so carregaCombo clears all three selections.
            carregaCombo();
            ctl_conta_pagar_receber_id.Text = id.ToString();
            _IdLogin = IdLogin;
        }

        private void btnConfirmar_Click(object sender, EventArgs e)
        {
            // The result of Salvar is not used; on failure the form stays open for another try.
            if (MessageBox.Show("Deseja alterar os dados do documento ? ", "Atenção!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                Salvar();
            }
        }

        private Boolean Salvar()
        {
            var contapagarreceber = new ContaPagarReceber();
            String oper = null;
            Boolean resultado = false;
            try
            {


                // Only the controls inside gbDocumentos are checked; the combos are outside that
                // group.
                if(!ValidaCampoObrigatorio())
                {
                    return false;
                }

                oper = "alterar";

                // A non-numeric id throws here and is reported by the catch block.
                contapagarreceber.conta_pagar_receber_id = Int32.Parse(ctl_conta_pagar_receber_id.Text);


                // With no selection, SelectedValue is null and the unboxing cast throws, which the
                // catch block reports.
                contapagarreceber.plano_conta_id = (Int32)ctl_plano_conta_id.SelectedValue;
                contapagarreceber.tipo_documento_id = (int)ctl_tipo_documento_id.SelectedValue;
                contapagarreceber.observacao = ctl_observacao.Text;

                // A blank or invalid masked date is stored as null rather than raising an error.
                if (UteisForms.IsDate(ctl_data_vencimento.Text))
                    contapagarreceber.data_vencimento = Convert.ToDateTime(ctl_data_vencimento.Text);
                else
                    contapagarreceber.data_vencimento = null;

                // The flags are stored as "S" or "N"; exactly one of these two ifs applies.
                if (ctl_boleto_impresso.Checked)
                    contapagarreceber.boleto_impresso = "S";

                if (!ctl_boleto_impresso.Checked)
                    contapagarreceber.boleto_impresso = "N";

                if (!ctl_boleto_enviado.Checked)
                    contapagarreceber.boleto_enviado = "N";
                else
                    contapagarreceber.boleto_enviado = "S";


                

                // An empty combo text stores 0 instead of reading SelectedValue.
                if(ctl_centro_receita_id.Text != "")
                {
                    contapagarreceber.centro_receita_id = (int)ctl_centro_receita_id.SelectedValue;
                }else
                {
                    contapagarreceber.centro_receita_id = 0;
                }

                contapagarreceber.numero_documento = ctl_numero_documento.Text;
                // The same amount is written to valor and valor_atualizado as well.
                contapagarreceber.valor_documento = ctl_valor_documento.Value;
                contapagarreceber.valor = contapagarreceber.valor_documento;
                contapagarreceber.valor_atualizado = contapagarreceber.valor_documento;
                

                String MensagemLog = "";
                // Each changed field appends its own sentence; if nothing tracked changed, an
                // empty log text is passed on.
                if (ValorDocumento != ctl_valor_documento.Value)
                    MensagemLog = " Valor do Documento foi alterado : (Original) " + ValorDocumento.ToString() + " (Alterado) " + ctl_valor_documento.Text.ToString();

                // Compares the original date's short string form with the masked text as typed.
                if (DataVencimento.Value.ToShortDateString().ToString() != ctl_data_vencimento.Text)
                    MensagemLog = MensagemLog + " Data de Vencimento foi alterada : (Original) " + DataVencimento.ToString() + " (Alterado) " + ctl_data_vencimento.Text.ToString();
                

                if (BoletoImpresso != contapagarreceber.boleto_impresso)
                    MensagemLog = MensagemLog + " Boleto Impresso : (Original) " + BoletoImpresso + " (Alterado) " + contapagarreceber.boleto_impresso;


                // Cleared first so the catch block can tell whether the BLL stored its own message
                // during this call.
                MsgErroException.MensagemException = "";
                resultado = bll.EditarRegistro(contapagarreceber, oper, this, this.Name, MensagemLog, _IdLogin);
                if (resultado)
                {
                    Dispose();
                }
            }
            catch (Exception ex)
            {
                String erroException = "";
                // When the BLL supplied a message, the exception's own message is left out of the
                // dialog.
                if (MsgErroException.MensagemException == "")
                    erroException = ex.Message;

                MessageBox.Show(MsgErroException.MensagemException + "\n" + erroException, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }



            return resultado;
        }

        /// <summary>
        /// Each call returns the combo, which is assigned back to the field; the selection is
        /// cleared only when no id is set yet.
        /// </summary>
        private void carregaCombo()
        {
            ctl_tipo_documento_id = UteisForms.carregaCombo(" SELECT tipo_documento_id , nome_tipo_documento   FROM tipo_documento (NOLOCK) ", ctl_tipo_documento_id, "tipo_documento_id", "nome_tipo_documento");

            if (ctl_conta_pagar_receber_id.Text == "")
                ctl_tipo_documento_id.SelectedIndex = -1;

            ctl_plano_conta_id = UteisForms.carregaCombo(" SELECT plano_conta_id, descricao_conta  FROM plano_conta (NOLOCK) WHERE inativo = 'N'  AND tipo_conta = 'A'  ORDER BY descricao_conta ", ctl_plano_conta_id, "plano_conta_id", "descricao_conta");
            if (ctl_conta_pagar_receber_id.Text == "")
                ctl_plano_conta_id.SelectedIndex = -1;

            ctl_centro_receita_id = UteisForms.carregaCombo(" select  centro_receita_id , nome_centro_receita from centro_receita (NOLOCK) ", ctl_centro_receita_id,"centro_receita_id","nome_centro_receita");
            if (ctl_conta_pagar_receber_id.Text == "")
                ctl_centro_receita_id.SelectedIndex = -1;


        }

        private Boolean ValidaCampoObrigatorio()
        {
            Boolean ret = true;
            // The group is found by its Name string, so renaming gbDocumentos in the designer
            // breaks this lookup.
            if( !UteisForms.campoObrigatorio(this.Controls["gbDocumentos"]) )
            {
                ret = false;
            }

            return ret;
        }
              

        private void ctl_conta_pagar_receber_id_TextChanged(object sender, EventArgs e)
        {
            LocalizarRegistro();
        }

        private void LocalizarRegistro()
        {
            // Tag stays "0" while loading and becomes "" only after a load that threw nothing.
            ctl_conta_pagar_receber_id.Tag = "0";
            try
            {
                // The id is read before limparTextBoxes runs.
                var contapagarreceberid = ctl_conta_pagar_receber_id.Text;
                ContaPagarReceber contapagarreceber = null;
                UteisForms.limparTextBoxes(this);
                // When no record is found, the controls stay cleared and the original values keep
                // their previous contents.
                contapagarreceber = bll.LocalizarRegistro(contapagarreceberid);

                if (contapagarreceber != null)
                {
                    ctl_numero_documento.Text = contapagarreceber.numero_documento;
                    ctl_data_emissao.Text = contapagarreceber.data_emissao.ToString();
                    ctl_data_vencimento.Text = contapagarreceber.data_vencimento.ToString();
                    ctl_valor_documento.Text = contapagarreceber.valor_documento.ToString();
                    ctl_tipo_documento_id.SelectedValue = contapagarreceber.tipo_documento_id;
                    ctl_plano_conta_id.SelectedValue = contapagarreceber.plano_conta_id;
                    ctl_observacao.Text = contapagarreceber.observacao;
                    ctl_centro_receita_id.SelectedValue = contapagarreceber.centro_receita_id;
                    ValorDocumento = contapagarreceber.valor_documento;
                    DataVencimento = contapagarreceber.data_vencimento;
                    BoletoImpresso = contapagarreceber.boleto_impresso;

                    // A value other than "S" or "N" leaves the printed checkbox as it was; for the
                    // sent flag anything but "N" checks it.
                    if (contapagarreceber.boleto_impresso == "S")
                        ctl_boleto_impresso.Checked = true;

                    if (contapagarreceber.boleto_impresso == "N")
                        ctl_boleto_impresso.Checked = false;

                    if (contapagarreceber.boleto_enviado == "N")
                        ctl_boleto_enviado.Checked = false;
                    else
                        ctl_boleto_enviado.Checked = true;
                }
                ctl_conta_pagar_receber_id.Tag = "";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            // Closes without saving.
            Dispose();
        }

        private void FrmAlterarDadosFinanceiro_Load(object sender, EventArgs e)
        {
            // For any tipo other than "R" the revenue center is hidden; Salvar still reads the
            // combo's text.
            if(tipo != "R")
            {
                lbl_centro_receita_id.Visible = false;
                ctl_centro_receita_id.Visible = false;
            }
        }
    }   
} 
