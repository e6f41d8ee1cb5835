/*
 * Edits one payment location, made up of an id and a name. Load copies the id from Tag into the id
 * box, or clears the form for a new entry. ctl_local_pagamento_id_TextChanged runs the lookup
 * whenever that box holds text. Save and delete ask for confirmation, build a LocalPagamento and
 * call LocalPagamentoBll together with the form Name. An empty id box means insert, and any other
 * value means update.
 */
using POJOS;
using BLL;
using System;
using System.Windows.Forms;
using UTEIS;
using DAO;
using DB;
using System.Data.SqlClient;

namespace FORMS
{
    public partial class FrmLocalPagamentoDetalhe : FORMSPADRAO.FrmCadPadraoDetalhes
    {
        /// <summary>
        /// Holds the result of the latest lookup. It is null when nothing was found or the id box
        /// is empty.
        /// </summary>
        private LocalPagamento _localPagamento = new LocalPagamento();
        LocalPagamentoBll localPagamentoBll = new LocalPagamentoBll();

        public FrmLocalPagamentoDetalhe()
        {
            InitializeComponent();

            RegisterFocusEvents(this.Controls);
            selecionaTexto(this.Controls);
        }

        private void FrmLocalPagamentoDetalhe_Load(object sender, EventArgs e)
        {
            UteisForms.configurarCampos("local_pagamento", this);

            // A null Tag becomes "", which leads to the new-record path below.
            string Id = Tag?.ToString() ?? "";

            if (Id != "")
            {
                ctl_local_pagamento_id.Text = Id;
                // Returning here skips btnNovo_Click, so the record loaded from the id is not
                // cleared.
                return;
            }

            btnNovo_Click(null, null);
        }

        private void localizaCadastroLocalPagamento()
        {
            // Tag is "0" during the lookup and "" after it. It stays "0" if an exception is
            // caught.
            ctl_local_pagamento_id.Tag = "0";
            try
            {
                // The id is captured before the boxes are cleared, so the clearing cannot change
                // the value looked up.
                string id = ctl_local_pagamento_id.Text;

                UteisForms.limparTextBoxes(this);

                _localPagamento = localPagamentoBll.LocalizarRegistro(id);

                // When the BLL returns null, the name box stays blank.
                if (_localPagamento != null)
                {
                        ctl_nome_local_pagamento.Text = _localPagamento.nome_local_pagamento;
                }
                ctl_local_pagamento_id.Tag = "";
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "Aviso",
                MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

        }

        private void btnExcluir_Click(object sender, EventArgs e)
        {
            if (ctl_local_pagamento_id.Text != "")
                excluirRegistro();

        }

        private void excluirRegistro()
        {
            try
            {
                // Deletion happens only after the user confirms.
                if (MessageBox.Show("Confirma a exclusão do Registro " + ctl_local_pagamento_id.Text.ToString() + " ? ", "Excluir registro !",
                 MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    LocalPagamento localPagamento = new LocalPagamento();
                    localPagamento.local_pagamento_id = Convert.ToInt32(ctl_local_pagamento_id.Text);

                    // The fields are cleared only when the BLL reports that the delete succeeded.
                    if (localPagamentoBll.ExcluirRegistro(localPagamento, Name))
                    UteisForms.limparTextBoxes(this);
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "Aviso",
                MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

        }
        private void btnSalvar_Click(object sender, EventArgs e)
        {
            if (SalvarLocalPagamento())
            {
                UteisForms.limparTextBoxes(this);
                // After a successful save the id box is enabled again, so another id can be typed.
                ctl_local_pagamento_id.Enabled = true;
                ctl_nome_local_pagamento.Focus();
            }
        }
        private bool ValidaCampoObrigatorio()
        {
            if (!UteisForms.campoObrigatorio(this))
                return false;

            return true;
        }

         private bool SalvarLocalPagamento()
         {
            LocalPagamento localPagamento = new LocalPagamento();
            string acao = null;

            bool executou = false;

            // If the user answers No, the method returns false without validating.
            if (MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!",
                 MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                try
                {
                    if (!ValidaCampoObrigatorio())
                        return false;

                    // An empty id means insert. Otherwise the server date, the current user and
                    // the converted id are set for the update.
                    if (string.IsNullOrEmpty(ctl_local_pagamento_id.Text))
                        acao = "incluir";
                    else
                    {
                        acao = "alterar";
                        localPagamento.data_ultima_alteracao = UteisForms.DataServidor();
                        localPagamento.usuario_alteracao_id = ConfigRetaguarda.IdUsuario;
                        localPagamento.local_pagamento_id = Convert.ToInt32(ctl_local_pagamento_id.Text);
                    }

                    localPagamento.nome_local_pagamento = ctl_nome_local_pagamento.Text;
                    localPagamento.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;

                    // The message is cleared before the call, so the catch block shows the BLL's
                    // message when one was set and the exception's message otherwise.
                    MsgErroException.MensagemException = "";
                    executou = localPagamentoBll.SalvarRegistro(localPagamento, acao, this, Name);
                }
                catch (Exception e)
                {
                    string sErro = "";

                    if (MsgErroException.MensagemException == "")
                        sErro = e.Message;

                    MessageBox.Show(MsgErroException.MensagemException + "\n" + sErro, "Aviso",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            return executou;

        }

        private void ctl_local_pagamento_id_TextChanged(object sender, EventArgs e)
        {
            try
            {
                using (SqlConnection SqlConnection = new ConexaoSql().Open())
                {
                    // The previous result is dropped first, so an emptied id box leaves
                    // _localPagamento null instead of pointing to an old record.
                    _localPagamento = null;

                    if (ctl_local_pagamento_id.Text != "")
                        localizaCadastroLocalPagamento();
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "Erro",
                MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

        }
        private void ctl_local_pagamento_id_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits, comma and backspace (char 8) are accepted.
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar != ',' && e.KeyChar != (char)8)
            {
                e.Handled = true;
            }
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            UteisForms.limparTextBoxes(this);
            // Disabling the id box keeps it empty, so the next save chooses "incluir".
            ctl_local_pagamento_id.Enabled = false;
            ctl_nome_local_pagamento.Focus();
        }
    }
}
