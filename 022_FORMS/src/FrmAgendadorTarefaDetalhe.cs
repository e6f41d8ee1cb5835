/*
 * Edits one scheduled-task record, handing all lookup, save and delete work to a single
 * business-layer object. Setting the id box's text, whether typed or assigned on load, refills the
 * other fields from the stored record. Saving checks the date and time, then inserts when the id
 * is empty and updates otherwise; deleting asks for confirmation and sends the id and name. On
 * load, a non-empty form Tag opens that record, and anything else starts a new one.
 */
using System;
using System.Windows.Forms;
using FORMSPADRAO;
using BLL;
using POJOS;

namespace FORMS
{
    public partial class FrmAgendadorTarefaDetalhe : FrmCadPadraoDetalhes
    {
        /// <summary>
        /// Shared by lookup, save and delete, so all three go through the same business-layer
        /// instance.
        /// </summary>
        AgendadorTarefaBll bll = new AgendadorTarefaBll();

        public FrmAgendadorTarefaDetalhe()
        {
            InitializeComponent();
            this.RegisterFocusEvents(this.Controls);
            this.selecionaTexto(this.Controls);           
        }

        private void ctl_agendador_tarefa_id_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Digits, comma and backspace (char 8) get through; setting Handled swallows every
            // other key before it reaches the box.
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar != ',' && e.KeyChar != (char)8)
            {
                e.Handled = true;
            }
        }

        private void ctl_agendador_tarefa_id_TextChanged(object sender, EventArgs e)
        {
            // Runs on every change, including the assignment made in the Load handler, so each
            // keystroke in the id box triggers a new lookup.
            LocalizarRegistro();
        }

        private void LocalizarRegistro()
        {
            // The id box's Tag reads "0" while the lookup runs and becomes "" only if it finishes
            // without an exception; a failure leaves it at "0".
            ctl_agendador_tarefa_id.Tag = "0";
            try
            {
                string codigo = ctl_agendador_tarefa_id.Text;
                AgendadorTarefa pojoRegistro = null;
                // Fields are cleared before the query, so a code with no match leaves the form
                // blank rather than showing the previous record.
                UTEIS.UteisForms.limparTextBoxes(this);

                pojoRegistro = bll.LocalizarRegistro(codigo);

                if (pojoRegistro != null)
                {
                    

                    ctl_nome_tarefa.Text = pojoRegistro.nome_tarefa;
                    ctl_comando.Text = pojoRegistro.comando;
                    ctl_data_tarefa.Text = pojoRegistro.data_tarefa.ToString();
                    ctl_hora_tarefa.Text = pojoRegistro.hora_tarefa.ToString();

                }
                ctl_agendador_tarefa_id.Tag = "";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnExcluir_Click(object sender, EventArgs e)
        {
            // An empty id means no record is loaded, so nothing is offered for deletion.
            if (ctl_agendador_tarefa_id.Text != "")
            {
                excluirRegistro();
            }
        }

        private void excluirRegistro()
        {
            try
            {
                DialogResult result;
                result = MessageBox.Show("Confirma a exclusão do Registro " + ctl_agendador_tarefa_id.Text + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (result == DialogResult.Yes)
                {
                    AgendadorTarefa pojoEntidade = new AgendadorTarefa();
                    // Text that is not a whole number, such as "1,2", makes Convert.ToInt32 throw,
                    // and the catch below shows the message.
                    pojoEntidade.agendador_tarefa_id = Convert.ToInt32(ctl_agendador_tarefa_id.Text);
                    pojoEntidade.nome_tarefa = ctl_nome_tarefa.Text;

                    // The fields are cleared only when the business layer reports success.
                    if (bll.ExcluirRegistro(pojoEntidade, this.Name))
                    {
                        UTEIS.UteisForms.limparTextBoxes(this);
                    }

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {

            // After a successful save the form is cleared and the id box re-enabled so another
            // code can be typed.
            if (SalvarRegistro())
            {
                UTEIS.UteisForms.limparTextBoxes(this);        
                
                ctl_agendador_tarefa_id.Enabled = true;
                ctl_nome_tarefa.Focus();
            }
        }

        private Boolean SalvarRegistro()
        {
            AgendadorTarefa pojoRegistro = new AgendadorTarefa();
            string modo = null;
            bool retorno = false;

            DialogResult result;
            // Answering No skips everything and returns false.
            result = MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

            if (result == DialogResult.Yes)
            {
                try
                {                                 

                   
                    // Both checks run before any field is read, so a bad date or time returns
                    // false without calling the business layer.
                    if (!UTEIS.UteisForms.IsDate(ctl_data_tarefa.Text))
                    {
                        MessageBox.Show("Data Invalida !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                    if (!UTEIS.UteisForms.IsTime(ctl_hora_tarefa.Text))
                    {
                        MessageBox.Show("Hora Invalida !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }


                    // An empty id means a new record; otherwise the record is updated and stamped
                    // with the server date and the current user.
                    if ((String.IsNullOrEmpty(ctl_agendador_tarefa_id.Text)))
                    {
                        modo = "incluir";
                    }
                    else
                    {
                        modo = "alterar";
                        pojoRegistro.data_ultima_alteracao = UTEIS.UteisForms.DataServidor();
                        pojoRegistro.usuario_alteracao_id = ConfigRetaguarda.IdUsuario;
                        pojoRegistro.agendador_tarefa_id = Int32.Parse(ctl_agendador_tarefa_id.Text);
                    }

                    pojoRegistro.nome_tarefa = ctl_nome_tarefa.Text;                    
                    pojoRegistro.comando = ctl_comando.Text;
                    pojoRegistro.data_tarefa = Convert.ToDateTime(ctl_data_tarefa.Text);
                    // A masked entry such as "14:30" parses to a TimeSpan of 14 hours 30 minutes.
                    pojoRegistro.hora_tarefa = TimeSpan.Parse(ctl_hora_tarefa.Text);
                    pojoRegistro.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;

                    // Cleared before the call so the catch can tell whether the data layer left
                    // its own message; if it did, only that message is shown, otherwise the
                    // exception's.
                    DAO.MsgErroException.MensagemException = "";
                    retorno = bll.SalvarRegistro(pojoRegistro, modo, this, this.Name);

                }
                catch (Exception ex)
                {
                    String mensagem = "";
                    if (DAO.MsgErroException.MensagemException == "")
                    {
                        mensagem = ex.Message;
                    }
                    MessageBox.Show(DAO.MsgErroException.MensagemException + "\n" + mensagem, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            return retorno;
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            UTEIS.UteisForms.limparTextBoxes(this);            
            

            // With the id box disabled, the user starts on the name field for a new entry.
            ctl_agendador_tarefa_id.Enabled = false;
            ctl_nome_tarefa.Focus();
        }

        private void FrmAgendadorTarefaDetalhe_Load(object sender, EventArgs e)
        {
            // Runs before the code is set, so field setup is done before the TextChanged lookup
            // fills anything.
            UTEIS.UteisForms.configurarCampos("agendador_tarefa", this);
            String codigo = (this.Tag != null) ? this.Tag.ToString() : "";

            if (codigo != "")
            {
                // Assigning Text fires TextChanged, which loads the record.
                ctl_agendador_tarefa_id.Text = codigo;
            }
            else
            {
                btnNovo_Click(null, null);
            }
        }

       

        private void btnIniciarAgendador_Click(object sender, EventArgs e)
        {

        }
    }
}
