/*
 * Edits one CFOP return pairing (an entry CFOP and an exit CFOP) and sends it to CfopDevolucaoBll
 * to save, look up or delete. On load, both combo boxes are filled from the cfop table. If the
 * form's Tag holds a value, it is written into the code box. Any change to the code box's text
 * runs LocalizarRegistro, which refills the combos from the stored record. On save, an empty code
 * box means include and a filled one means alter; after a successful save the fields are cleared
 * and the code box is enabled for the next code.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using BLL;
using DAO;
using POJOS;
using UTEIS;
namespace ESTOQUE {
    public partial class FrmCfopDevolucaoDetalhe : FORMSPADRAO.FrmCadPadraoDetalhes {
        readonly CfopDevolucaoBll bll = new CfopDevolucaoBll();
        public FrmCfopDevolucaoDetalhe() {
            InitializeComponent();
            RegisterFocusEvents(Controls);
            selecionaTexto(Controls);
        }

        private void btnSalvar_Click(object sender, EventArgs e) {
            // Fields are cleared and the code box re-enabled only when the save reports success,
            // so a refused or failed save leaves the input on screen.
            if (SalvarRegistro()) {
                UteisForms.limparTextBoxes(this);
                ctl_cfop_devolucao_id.Enabled = true;
                ctl_cfop_devolucao_id.Focus();
            }
        }

        private bool SalvarRegistro() {

            CfopDevolucao obj = new CfopDevolucao();
            string status = null;
            bool salva = false;

            DialogResult result1 = MessageBox.Show("Deseja salvar as informações? ",
                                                   "Salvar informações!",
                                                   MessageBoxButtons.YesNo,
                                                   MessageBoxIcon.Exclamation);

            if (result1 == DialogResult.Yes) {
                try {
               
                    // With no code, no id is set and the record is included. With a code, the
                    // record is altered and carries the change date, the changing user and the
                    // parsed id. A code that is not a whole number makes int.Parse throw, which
                    // lands in the catch below.
                    if (string.IsNullOrEmpty(ctl_cfop_devolucao_id.Text)) {
                        status = "incluir";
                    } else {

                        status = "alterar";
                        obj.data_ultima_alteracao = UteisForms.DataServidor();
                        obj.usuario_alteracao_id = ConfigRetaguarda.IdUsuario;
                        obj.cfop_devolucao_id = int.Parse(ctl_cfop_devolucao_id.Text);
                    }
                    
                    obj.cfop_entrada = ctl_cfop_entrada.Text;
                    obj.cfop_saida = ctl_cfop_saida.Text;
                    obj.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;
                    // Reset before the call so the catch can tell whether the save path left its
                    // own message.
                    MsgErroException.MensagemException = "";

                    salva = bll.SalvarRegistro(obj, status, this, Name);
                } catch (Exception ex) {
                    string mensErro = "";
                    // The exception's text is added only when no stored message was set, e.g.
                    // stored "" plus ex.Message "timeout" shows a blank line and then "timeout".
                    if(MsgErroException.MensagemException == "")
                        mensErro = ex.Message;
                    MessageBox.Show(MsgErroException.MensagemException+"\n"+mensErro, 
                                     "Aviso", 
                                     MessageBoxButtons.OK, 
                                     MessageBoxIcon.Stop);
                }

            }
            // False when the user answers No or when the save throws.
            return salva;
        }

        private void FrmCfopDevolucaoDetalhe_Activated(object sender, EventArgs e) {

        }

        private void btnNovo_Click(object sender, EventArgs e) {
            UteisForms.limparTextBoxes(this);
            // The code box stays disabled, so a new record cannot be given a typed code and the
            // save can take the include path.
            ctl_cfop_devolucao_id.Enabled = false;
            ctl_cfop_entrada.Focus();
        }

        private void FrmCfopDevolucaoDetalhe_Load(object sender, EventArgs e) {
            carregaCombo();
            UteisForms.configurarCampos("cfop_devolucao", this);

            // A null Tag becomes "", which leaves the code box untouched; any other value is
            // written in and triggers a lookup through TextChanged.
            string status = this.Tag?.ToString() ?? "";

            if (status != "") {
                ctl_cfop_devolucao_id.Text = status;
            }

        }

        private void carregaCombo() {
            try {
                // Both fields are replaced by what carregaCombo returns; every cfop row supplies
                // both the shown text and the value.
                ctl_cfop_entrada = UteisForms.carregaCombo("select cfop  from cfop (NOLOCK)", ctl_cfop_entrada, "cfop", "cfop");
                ctl_cfop_saida = UteisForms.carregaCombo("select cfop from cfop (NOLOCK)", ctl_cfop_saida, "cfop", "cfop");
          
            } catch (Exception ex) {
                MessageBox.Show(ex.Message);
            }
        }

        private void txtCfopEntrada_Validating(object sender, CancelEventArgs e) {
            // Empty or whitespace-only text sets the required-field error; any other text clears
            // it.
            if (ctl_cfop_entrada.Text.Trim().Length == 0) {
                errorProvider1.SetError(ctl_cfop_entrada, "Informe o CFOP de Entrada - Campo obrigatório!");
            } else {
                errorProvider1.SetError(ctl_cfop_entrada, "");
            }
        }

        private void txtCfopSaida_Validating(object sender, CancelEventArgs e) {
            if (ctl_cfop_saida.Text.Trim().Length == 0) {
                errorProvider1.SetError(ctl_cfop_saida, "Informe o CFOP de Sáida - Campo obrigatório!");
            } else {
                errorProvider1.SetError(ctl_cfop_saida, "");
            }
        }

        private void LocalizarRegistro() {

            // The Tag reads "0" while the lookup runs and "" after it; if the lookup throws, it
            // stays "0".
            ctl_cfop_devolucao_id.Tag = "0";
            try {
                string id = ctl_cfop_devolucao_id.Text;
                CfopDevolucao obj = null;
                
                UteisForms.limparTextBoxes(this);
                // The combos are filled only when a record comes back.
                obj = bll.LocalizarRegistro(id);

                if (obj != null) {

                    ctl_cfop_entrada.Text = obj.cfop_entrada;
                    ctl_cfop_saida.Text = obj.cfop_saida;
                }
                ctl_cfop_devolucao_id.Tag = "";

            } catch (Exception ex) {
                MessageBox.Show(ex.Message);
            }
        }

        private void ctl_cfop_devolucao_id_TextChanged(object sender, EventArgs e) {
            // This runs on every text change, so typing "12" looks up "1" and then "12".
            LocalizarRegistro();
        }

        private void ctl_cfop_devolucao_id_KeyPress(object sender, KeyPressEventArgs e) {
            // Only digits, comma and backspace (char 8) get through; any other key is swallowed.
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar != Convert.ToChar(",") && e.KeyChar != Convert.ToChar(8)) {
                e.Handled = true;
            }
        }

        private void btnExcluir_Click(object sender, EventArgs e) {
            if (ctl_cfop_devolucao_id.Text != "")
                excluirRegistro();
        }

        private void excluirRegistro() {
            try {

                DialogResult result1 = MessageBox.Show("Confirma a exclusão do Registro " + ctl_cfop_devolucao_id.Text + " ? ",
                                                       "Excluir registro !",
                                                        MessageBoxButtons.YesNo,
                                                        MessageBoxIcon.Exclamation);
                if (result1 == DialogResult.Yes) {
                    CfopDevolucao obj = new CfopDevolucao();

                    // A code that is not a whole number makes Convert.ToInt32 throw; the message
                    // is shown and nothing is deleted.
                    obj.cfop_devolucao_id  = Convert.ToInt32(ctl_cfop_devolucao_id.Text);
                    obj.cfop_entrada = ctl_cfop_entrada.Text; 
                    obj.usuario_alteracao_id = POJOS.ConfigRetaguarda.IdUsuario;

                    bll.ExcluirRegistro(obj, Name);

                    // Clearing happens only after ExcluirRegistro returns without throwing.
                    UteisForms.limparTextBoxes(this);
                }


            } catch (Exception ex) {
                MessageBox.Show(ex.Message,
                                "Aviso",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Stop);
            }
        }
    }
}
