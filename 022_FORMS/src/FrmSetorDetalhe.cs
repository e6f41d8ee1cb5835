/*
 * Edits one sector record. A code placed in the code box triggers a lookup through SetorBll that
 * fills the name box. Save asks for confirmation, checks required fields and then inserts when the
 * code is empty or updates when it is filled, through one BLL call. Delete removes the record
 * whose code is shown.
 */
using BLL;
using DAO;
using DB;
using MySql.Data.MySqlClient;
using POJOS;
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using UTEIS;
namespace FORMS
{
    public partial class FrmSetorDetalhe : FORMSPADRAO.FrmCadPadraoDetalhes
    {
        private SetorBll setorBll = new SetorBll();

        public FrmSetorDetalhe()
        {
            InitializeComponent();
            RegisterFocusEvents(this.Controls);
            selecionaTexto(this.Controls);

         
        }

        
        /// <summary>
        /// When the form is opened with a key in Tag, writing it into the code box fires
        /// TextChanged, which loads that record. With no key, the form starts as a blank new
        /// record.
        /// </summary>
        private void FrmSetorDetalhe_Load(object sender, EventArgs e)
        {
           
            UteisForms.configurarCampos("setor", this);
            
            String chave = this.Tag?.ToString() ?? "";

            if (chave != "")
            {
                this.ctl_setor_id.Text = chave;
             
            }
            else
            {
                btnNovo_Click(null, null);
            }
        }

        /// <summary>
        /// Clears the text boxes and disables the code box, so the user cannot type a code for the
        /// new record.
        /// </summary>
        private void btnNovo_Click(object sender, EventArgs e)
        {
            UteisForms.limparTextBoxes(this);
            this.ctl_setor_id.Enabled = false;
        }

        private void ctl_setor_id_TextChanged(object sender, EventArgs e)
        {
            LocalizarRegistro();
        }



        //Localiza o registro quando alterar o código
        private void LocalizarRegistro()
        {
            // Tag is "0" while the lookup runs. It is reset to empty only when the lookup finishes
            // without an exception; after a failure it stays "0".
            this.ctl_setor_id.Tag = "0";

            try
            {
                // The code is read before the boxes are cleared, so the lookup uses the value that
                // triggered it. When no sector matches, the boxes stay cleared.
                string setor_id = ctl_setor_id.Text;
                Setor setor = null;
                UteisForms.limparTextBoxes(this);

                    setor = setorBll.LocalizarRegistro(setor_id);
                   


                    if (setor != null)
                    {
                    this.ctl_nome_setor.Text = setor.nome_setor;
                }
                   
                
                this.ctl_setor_id.Tag = "";
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }               
        }
        
        /// <summary>
        /// After a successful save the form is reset and the code box is enabled again, so a code
        /// can be typed to load another record. A cancelled or failed save keeps the entered
        /// values.
        /// </summary>
        private void btnSalvar_Click(object sender, EventArgs e)
        {

            if (SalvarRegistro())
            {
                UteisForms.limparTextBoxes(this);
                this.ctl_setor_id.Enabled = true;
                this.ctl_nome_setor.Focus();
            }
        }

     

        private bool ValidaCampoObrigatorio()
        {
            bool valida = true;

            if (UteisForms.campoObrigatorio(this) == false)
            {
                valida = false;
            }

            return valida;
        }


        //Salva o registro no banco de dados
        private bool SalvarRegistro()
        {
            // Returns true only when the user confirms, the required fields pass and the BLL
            // reports success. A No answer, a validation failure or any exception gives false.
            Setor setor = new Setor();
            string operacao = null;
            bool op =false;

            if (MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {


                try
                {
                    

                    if (ValidaCampoObrigatorio() == false)
                    {
                        return false;
                    }
                    
                    // An empty code means insert. Otherwise the save is an update, which also
                    // stamps the server date, the current user and the parsed code. A non-numeric
                    // code makes int.Parse throw, and the catch below reports it.
                    if (String.IsNullOrEmpty(ctl_setor_id.Text))
                    {
                       
                        operacao = "incluir";

                    }
                    else
                    {
                        operacao = "alterar";
                        setor.data_ultima_alteracao = UteisForms.DataServidor();
                        setor.usuario_alteracao_id = ConfigRetaguarda.IdUsuario;
                        setor.setor_id = int.Parse(ctl_setor_id.Text);
                    }

                    setor.nome_setor = ctl_nome_setor.Text;
                    setor.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;

                    // Limpa a variável Static antes do 
                    MsgErroException.MensagemException = "";


                    // The shared error message is emptied first so the catch can tell whether the
                    // BLL left its own text. If it did, only that text is shown; otherwise the
                    // exception message follows a newline.
                    op = setorBll.SalvarRegistro(setor, operacao, this, this.Name);
                       
                    
                }
                catch (Exception ex)
                {
                    string MensagemErroGeral = "";

                    if (MsgErroException.MensagemException == "")
                    {
                        MensagemErroGeral = ex.Message;
                    }

                    MessageBox.Show(MsgErroException.MensagemException + "\n" + MensagemErroGeral, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            return op;

        }
      
        
        private void btnExcluir_Click(object sender, EventArgs e)
        {
            if (ctl_setor_id.Text !="")
                excluirRegistro();

        }

        private void excluirRegistro()
        {

            try
            {
                if (MessageBox.Show("Confirma a exclusão do Registro " + ctl_setor_id.Text + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    Setor setor = new Setor();
                    // Convert.ToInt32 throws on text it cannot parse, and the catch shows that
                    // message. The boxes are cleared only when the BLL reports the delete
                    // succeeded.
                    setor.setor_id = Convert.ToInt32(ctl_setor_id.Text);

                    if (setorBll.ExcluirRegistro(setor, this.Name))
                        UteisForms.limparTextBoxes(this);
                        
                   
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void ctl_setor_id_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Accepts only digits, comma and backspace (character 8). Any other key is swallowed
            // by setting Handled.
            if ((!char.IsDigit(e.KeyChar)) && (e.KeyChar != ',') && (e.KeyChar != 8))
            {
                e.Handled = true;
            }
        }
    }

    
}
