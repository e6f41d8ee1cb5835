/*
 * Edits one printer record: its sector, picked from the setor table; its path, picked from the
 * printers installed on this machine; and its description. Load fills both combos and then either
 * copies the id from Tag into the id box, whose TextChanged runs LocalizarRegistro, or clears the
 * form for a new entry. Save and delete ask for confirmation, build an Impressora and pass it to
 * ImpressoraBll together with the form Name. Whether the save inserts or updates depends only on
 * whether the id box is empty.
 */
using System;
using System.Windows.Forms;

using System.Data.SqlClient;

using DB;
using DAO;
using POJOS;
using BLL;
using UTEIS;

namespace FORMS
{
    public partial class FrmImpressoraDetalhe : FORMSPADRAO.FrmCadPadraoDetalhes
    {
        /// <summary>
        /// A single BLL instance serves the lookup, the save and the delete.
        /// </summary>
        ImpressoraBll impressoraBll = new ImpressoraBll();

        public FrmImpressoraDetalhe()
        {
            InitializeComponent();

            RegisterFocusEvents(this.Controls);
            selecionaTexto(this.Controls);
        }

        private void FrmImpressoraDetalhe_Load(object sender, EventArgs e)
        {
            UteisForms.configurarCampos("impressora", this);

            // The combos are filled before the id is set, because LocalizarRegistro assigns
            // ctl_setor_id.SelectedValue and needs the sector list to be loaded already.
            carregaCombo();
            carregaImpressoras();

            // A null Tag becomes "", which takes the new-record path.
            string Id = Tag?.ToString() ?? "";

            if (Id != "")
            {
                ctl_impressora_id.Text = Id;
            }
            else
            {
                btnNovo_Click(null,null);
            }
        }


        private void carregaImpressoras()
        {
            try
            {
                // Names are appended to the combo, so each extra call would add duplicates.
                foreach (string printer in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
                {
                    ctl_caminho_impressora.Items.Add(printer);
                }
            }
            catch (Exception)
            {

                throw;
            }
        }
        private void carregaCombo()
        {
            try
            {
                // setor_id is bound as the value and nome_setor as the displayed text. The index
                // is then set to -1 so no sector is preselected.
                ctl_setor_id = UTEIS.UteisForms.carregaCombo(" SELECT setor_id , nome_setor FROM setor (NOLOCK) ", ctl_setor_id, "setor_id", "nome_setor");
                ctl_setor_id.SelectedIndex = -1;

            }
            catch (Exception err)
            {
                System.Windows.Forms.MessageBox.Show(err.Message, "Aviso",
                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            // Disabling the id box keeps it empty, which makes the next save choose "incluir".
            UTEIS.UteisForms.limparTextBoxes(this);
            ctl_impressora_id.Enabled = false;
            ctl_caminho_impressora.Focus();
        }

        private void ctl_impressora_id_TextChanged(object sender, EventArgs e)
        {
            LocalizarRegistro();
        }
        private void LocalizarRegistro()
        {
            // Tag stays "0" while the lookup runs and becomes "" once it finishes. If an exception
            // occurs it remains "0".
            ctl_impressora_id.Tag = "0";
            Impressora impressora = null;

            try
            {
                
                // The id is read before the boxes are cleared, so the clearing cannot change the
                // value being looked up.
                string registro = ctl_impressora_id.Text;

                UTEIS.UteisForms.limparTextBoxes(this);

                impressora = impressoraBll.LocalizarRegistro(registro);

                // When no printer matches, the fields stay blank after the clear above.
                if (impressora != null)
                {
                    ctl_setor_id.SelectedValue = impressora.setor_id;
                    ctl_caminho_impressora.Text = impressora.caminho_impressora;
                    ctl_nome_impressora.Text = impressora.nome_impressora;
                }

                ctl_impressora_id.Tag = "";

            }
            catch (Exception err)
            {
                System.Windows.Forms.MessageBox.Show(err.Message, "Aviso",
                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        private void ctl_impressora_id_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits, comma and backspace (char 8) are accepted. Every other key is
            // swallowed.
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != ',' && e.KeyChar != (char)8)
            {
                e.Handled = true;
            }
        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {
            if (SalvarRegistro())
            {
                UTEIS.UteisForms.limparTextBoxes(this);
                // After a successful save the id box is enabled again, so another id can be typed
                // to load a record.
                ctl_impressora_id.Enabled = true;
                ctl_caminho_impressora.Focus();
            }
        }
        private bool ValidaCampoObrigatorio()
        {
            bool campoOK = true;

            if (!UteisForms.campoObrigatorio(this))
                campoOK = false;
            
            return campoOK;
        }

        private bool SalvarRegistro()
        {
            Impressora impressora = new Impressora();
            string acao = null;

            bool executou = false;

            // If the user answers No, nothing is validated or sent, and the method returns false.
            if (System.Windows.Forms.MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!",
                 MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                try
                {
                    if (!ValidaCampoObrigatorio())
                        return false;

                    // An empty id means insert. Otherwise the server date, the current user and
                    // the parsed id are added for the update.
                    if (string.IsNullOrEmpty(ctl_impressora_id.Text))
                        acao = "incluir";
                    else
                    {
                        acao = "alterar";
                        impressora.data_ultima_alteracao = UteisForms.DataServidor();
                        impressora.usuario_alteracao_id = ConfigRetaguarda.IdUsuario;
                        impressora.impressora_id = int.Parse(ctl_impressora_id.Text);
                    }

                    impressora.setor_id = 0;
                    // Blank sector text stores setor_id 0. Otherwise the selected combo value is
                    // cast to int.
                    if (ctl_setor_id.Text != "")
                        impressora.setor_id = (int)ctl_setor_id.SelectedValue;

                    
                    impressora.caminho_impressora = ctl_caminho_impressora.Text;
                    impressora.nome_impressora = ctl_nome_impressora.Text;
                    impressora.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;

                    // The message is cleared before the call, so the catch block can tell whether
                    // the BLL filled it. When it is still empty, the exception's own message is
                    // shown instead.
                    MsgErroException.MensagemException = "";
                    executou = impressoraBll.SalvarRegistro(impressora, acao, this, Name);
                }
                catch (Exception e)
                {
                    string sErro = "";

                    if (MsgErroException.MensagemException == "")
                        sErro = e.Message;

                    System.Windows.Forms.MessageBox.Show(MsgErroException.MensagemException + "\n" + sErro, "Aviso",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            return executou;
        }
 
        private void btnExcluir_Click(object sender, EventArgs e)
        {

            if (ctl_impressora_id.Text != "")
                excluirRegistro();
        }

        private void excluirRegistro()
        {
            try
            {
                if (System.Windows.Forms.MessageBox.Show("Confirma a exclusão do Registro " + ctl_impressora_id.Text + " ? ", "Excluir registro !",
                 MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {

                    Impressora impressora = new Impressora();
                    impressora.impressora_id = Convert.ToInt32(ctl_impressora_id.Text);

                    // The fields are cleared only when the BLL reports success.
                    if (impressoraBll.ExcluirRegistro(impressora, Name))
                        UTEIS.UteisForms.limparTextBoxes(this);
                }
            }
            catch (Exception err)
            {
                System.Windows.Forms.MessageBox.Show(err.Message, "Aviso",
                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        private void lbl_caminho_impressora_Click(object sender, EventArgs e)
        {

        }
    }

}
