/*
 * Edits one phone-book contact (name, business, home and mobile phones, WhatsApp, email) and talks
 * to the database only through AgendaTelefonicaBLL. The form's Tag carries the id of the record to
 * open: Load writes it into the id box, and that box's TextChanged handler runs LocalizarRegistro,
 * which clears the fields and fills them from the lookup. Save and delete build an
 * AgendaTelefonica from the text boxes and pass it to the same BLL instance. Each ends by clearing
 * the boxes if the BLL reports success.
 */
using BLL;
using DAO;
using FORMSPADRAO;
using POJOS;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using UTEIS;

namespace FORMS
{
    public partial class FrmAgendaTelefonicaDetalhe : FrmCadPadraoDetalhes
    {
        /// <summary>
        /// One BLL instance serves lookup, save and delete for the life of the form.
        /// </summary>
        AgendaTelefonicaBLL bll = new AgendaTelefonicaBLL();

        public FrmAgendaTelefonicaDetalhe()
        {
            InitializeComponent();
            // Runs after InitializeComponent, so every designer control already sits in Controls
            // when these helpers walk it.
            RegisterFocusEvents(Controls);
            selecionaTexto(this.Controls);
        }

        private void FrmAgendaTelefonicaDetalhe_Load(object sender, EventArgs e)
        {

            UteisForms.configurarCampos("agenda_telefonica", this);

            // VERIFICA SE FOI ABERTO COM REGISTROS
            string registroId = Tag?.ToString() ?? "";
            // A non-empty Tag, such as "15", is written to the id box. This fires its TextChanged
            // handler, which loads record 15. No Tag means the form opens blank for a new entry.
            if (registroId != "")
            {
                ctl_agenda_telefonica_id.Text = registroId;
            }
            else
            {
                btnNovo_Click(null, null);
            }
        }

        private void ctl_agenda_telefonica_id_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits, comma and backspace (char code 8) get through; any other key is
            // swallowed by setting Handled.
            if (!(char.IsDigit(e.KeyChar)) && e.KeyChar != ',' && e.KeyChar != 8)
            {
                e.Handled = true;
            }
        }

        private void ctl_nome_agenda_telefonica_Validating(object sender, CancelEventArgs e)
        {

        }
        
        private void FrmAgendaTelefonicaDetalhe_Activated(object sender, EventArgs e)
        {
           
        }

        /// <summary>
        /// Also used by Load with null arguments, so it must not read sender or e.
        /// </summary>
        private void btnNovo_Click(object sender, EventArgs e)
        {
            UteisForms.limparTextBoxes(this);
            ctl_agenda_telefonica_id.Enabled = false;
            ctl_nome_agenda_telefonica.Focus();
        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {
            if (SalvarRegistro())
            {
                UteisForms.limparTextBoxes(this);
                // The id box stays disabled after Novo but is re-enabled after a successful save.
                ctl_agenda_telefonica_id.Enabled = true;
                ctl_nome_agenda_telefonica.Focus();
            }
        }

        private bool SalvarRegistro()
        {
            AgendaTelefonica pojo = new AgendaTelefonica();
            string acao = null;
            bool salvo = false;

            if (MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) ==
                System.Windows.Forms.DialogResult.Yes)
            {
                try
                {
                    // An empty id means the record is new and gets inserted; any other text is
                    // parsed as the key of the row to update. Text that is not a whole number
                    // makes Int32.Parse throw, and the catch below reports it.
                    if (string.IsNullOrEmpty(ctl_agenda_telefonica_id.Text))
                    {
                        acao = "incluir";
                    }
                    else
                    {
                        acao = "alterar";
                        pojo.agenda_telefonica_id = Int32.Parse(ctl_agenda_telefonica_id.Text);
                    }
                   
                    pojo.nome_agenda_telefonica = ctl_nome_agenda_telefonica.Text;
                    pojo.telefone_comercial = ctl_telefone_comercial.Text;
                    pojo.telefone_residencial = ctl_telefone_residencial.Text;
                    pojo.telefone_celular = ctl_telefone_celular.Text;
                    pojo.whatsapp = ctl_whatsapp.Text;
                    pojo.email = ctl_email.Text;

                    // Reset before the call, so the catch can tell whether the BLL stored its own
                    // message. If it did, that message is shown. If it is still empty, the
                    // exception's own text is shown instead.
                    MsgErroException.MensagemException = "";

                    salvo = bll.SalvarRegistro(pojo, acao, this, this.Name);

                }
                catch (Exception ex)
                {
                    string erro = "";
                    if (MsgErroException.MensagemException == "") { erro = ex.Message; }
                    MessageBox.Show(MsgErroException.MensagemException + "\n" + erro, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);

                }
            }
            // Stays false when the user answers No or when saving throws, so btnSalvar_Click keeps
            // the typed values on screen.
            return salvo;

        }

        private void ctl_nome_AgendaTelefonica_KeyDown(object sender, KeyEventArgs e)
        {

        }

        private void btnPesquisar_Click(object sender, EventArgs e)
        {
        }

        private void ctl_agenda_telefonica_id_TextChanged(object sender, EventArgs e)
        {
            LocalizarRegistro();
        }
        private void LocalizarRegistro()
        {
            // Tag is "0" while the lookup runs and becomes "" only when it finishes without an
            // exception; after a failure it stays "0".
            ctl_agenda_telefonica_id.Tag = "0";
          
            try
            {
                string agenda_telefonica_id = ctl_agenda_telefonica_id.Text;
                AgendaTelefonica pojo = null;

                // Fields are cleared before the lookup, so an unknown id leaves the form blank
                // instead of showing the previous contact.
                UteisForms.limparTextBoxes(this);

                pojo = bll.LocalizarRegistro(agenda_telefonica_id);

                if (pojo != null)
                {
                    ctl_nome_agenda_telefonica.Text = pojo.nome_agenda_telefonica;
                    ctl_nome_agenda_telefonica.Text = pojo.nome_agenda_telefonica;
                    ctl_telefone_comercial.Text = pojo.telefone_comercial;
                    ctl_telefone_residencial.Text = pojo.telefone_residencial;
                    ctl_telefone_celular.Text = pojo.telefone_celular;
                    ctl_whatsapp.Text = pojo.whatsapp;
                    ctl_email.Text = pojo.email;

                }
                ctl_agenda_telefonica_id.Tag = "";



            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error); 
            }
        }

        private void btnExcluir_Click(object sender, EventArgs e)
        {
            // An empty id means there is nothing to delete, so no confirmation is shown.
            if (ctl_agenda_telefonica_id.Text != "")
            {
                excluirRegistro();
            }
        }

        private void excluirRegistro()
        {
            try
            {
                if (MessageBox.Show("Confirma a exclusão do Registro " + ctl_agenda_telefonica_id.Text + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == System.Windows.Forms.DialogResult.Yes)
                {

                    AgendaTelefonica pojo = new AgendaTelefonica();
                    // The name is sent with the id for the BLL's use; the boxes are cleared only
                    // when ExcluirRegistro returns true.
                    pojo.agenda_telefonica_id = Convert.ToInt32(ctl_agenda_telefonica_id.Text);
                    pojo.nome_agenda_telefonica = ctl_nome_agenda_telefonica.Text;
                   
                    if (bll.ExcluirRegistro(pojo, this.Name)) { UteisForms.limparTextBoxes(this); }

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error); 
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
        }
    }
}
