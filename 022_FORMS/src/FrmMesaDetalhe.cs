/*
 * Edits one table record (Mesa). On load the form fills the sector combo and, if Tag holds an id,
 * writes it into the disabled id box; that box's TextChanged handler looks the record up through
 * MesaBll and fills the fields, while an empty Tag starts a blank entry. Save builds a Mesa from
 * the fields and passes it to MesaBll, and delete sends only the id. Because the id box drives
 * both loading and the insert-or-update choice, filling or clearing it changes which path save
 * takes.
 */
using System;
using System.Windows.Forms;
using MaskedNumber;
using RELATORIOS;
using UTEIS;
using DAO;
using POJOS;


namespace FORMS
{
    public partial class FrmMesaDetalhe : FORMSPADRAO.FrmCadPadraoDetalhes
    {

        /// <summary>
        /// Single business-layer instance shared by lookup, save and delete.
        /// </summary>
        BLL.MesaBll Bll = new BLL.MesaBll();

        public FrmMesaDetalhe()
        {          
            InitializeComponent();
            RegisterFocusEvents(Controls);
            selecionaTexto(Controls);
        }

        private void FrmMesaDetalhe_Load(object sender, EventArgs e)
        {
            UteisForms.configurarCampos("mesa", this);
            CarregaCombo();

            // A Tag of "7" sets the id box to "7", which fires ctl_mesa_id_TextChanged and loads
            // record 7.
            String Id = Tag != null ?  Tag.ToString() : "";

            if (Id != "")
            {
                ctl_mesa_id.Text = Id;
            }
            else
            {
                btnNovo_Click(null, null);
            }

        }


        private void CarregaCombo()
        {
            try
            {
                // The returned combo is assigned back to the field, so later code uses whatever
                // instance carregaCombo gives back.
                ctl_setor_id = UteisForms.carregaCombo(" SELECT setor_id , nome_setor FROM setor (NOLOCK) ", ctl_setor_id, "setor_id", "nome_setor");
                // Leaves no sector selected until the user picks one or a loaded record sets it.
                ctl_setor_id.SelectedIndex = -1;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }       

        private void btnNovo_Click(object sender, EventArgs e)
        {
            UteisForms.limparTextBoxes(this);
            ctl_mesa_id.Enabled = false;
            ctl_nome_mesa.Focus();
        }

        private void ctl_mesa_id_TextChanged(object sender, EventArgs e)
        {
            LocalizarRegistro();
        }

        private void LocalizarRegistro()
        {

            // Tag stays "0" while the lookup runs and becomes "" only after it completes; an
            // exception leaves it at "0".
            ctl_mesa_id.Tag = "0";

            try
            {

                string id = ctl_mesa_id.Text;
                Mesa Pojo = null;

                // Fields are cleared first, so when no record is found the form stays blank.
                UteisForms.limparTextBoxes(this);

                Pojo = Bll.LocalizarRegistro(id);

                if (Pojo != null)
                {
                    ctl_nome_mesa.Text = Pojo.nome_mesa;
                    ctl_setor_id.SelectedValue = Pojo.setor_id;
                    ctl_consumacao_minina.Text = Pojo.consumacao_minina.ToString();
                    ctl_taxa_servico.Text = Pojo.taxa_servico.ToString();
                    ctl_couvert.Text = Pojo.couvert.ToString();
                    // Only "S" checks the box; any other stored value, including null, leaves it
                    // unchecked.
                    if (Pojo.atendimento_balcao == "S")
                    {
                        ctl_atendimento_balcao.Checked = true;
                    }
                    else
                    {
                        ctl_atendimento_balcao.Checked = false;
                    }
                }

                ctl_mesa_id.Tag = "";
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ctl_mesa_id_KeyPress(object sender, KeyPressEventArgs e)
        {

            // Lets through digits, comma and backspace (Keys.Back cast to char is 8); every other
            // key is swallowed.
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != ',' && e.KeyChar != (char)System.Windows.Forms.Keys.Back)
            {
                e.Handled = true;
            }

        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {
            if (SalvarRegistro())
            {
                UteisForms.limparTextBoxes(this);
                // Re-enables the id box after a successful save.
                ctl_mesa_id.Enabled = true;
                ctl_setor_id.Focus();
            }

        }

        private Boolean ValidaCampoObrigatorio()
        {

            Boolean Salvar = true;

            if (!UteisForms.campoObrigatorio(this))
            {
                Salvar = false;
            }

            return Salvar;
        }


        private Boolean SalvarRegistro()
        {

            Mesa Pojo = new Mesa();

            String Acao = null;           
            bool resposta = false;

            // Answering No returns false without validating or saving anything.
            if (MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                try
                {

                    if (!ValidaCampoObrigatorio())
                    {
                        return false;
                    }

                    // An empty id box means a new record; otherwise the typed id selects an update
                    // and the audit fields are filled.
                    if (String.IsNullOrEmpty(ctl_mesa_id.Text))
                    {
                        Acao = "incluir";
                    }
                    else
                    {
                        Acao = "alterar";
                        Pojo.data_ultima_alteracao = UteisForms.DataServidor();
                        Pojo.usuario_alteracao_id = POJOS.ConfigRetaguarda.IdUsuario;
                        Pojo.mesa_id = int.Parse(ctl_mesa_id.Text);
                    }

                    // Defaults to 0 when no sector text is shown; otherwise the selected value is
                    // cast to int.
                    Pojo.setor_id = 0;
                    if (ctl_setor_id.Text != "")
                    {
                        Pojo.setor_id = (int)ctl_setor_id.SelectedValue;
                    }
                    Pojo.consumacao_minina = ctl_consumacao_minina.Value;
                    Pojo.taxa_servico = ctl_taxa_servico.Value;
                    Pojo.couvert = ctl_couvert.Value;
                    if (ctl_atendimento_balcao.Checked)
                    {
                        Pojo.atendimento_balcao = "S";
                    }
                    else
                    {
                        Pojo.atendimento_balcao = "N";
                    }
                    Pojo.nome_mesa = ctl_nome_mesa.Text;
                    // Status, creation flag and type are always written with these fixed values,
                    // whatever the record held before.
                    Pojo.status_mesa = "L";
                    Pojo.mesa_criada = "N";
                    Pojo.tipo = "M";

                    Pojo.usuario_cadastro_id = POJOS.ConfigRetaguarda.IdUsuario;

                    // Reset so the catch block can tell whether the business layer stored its own
                    // message during this call.
                    MsgErroException.MensagemException = "";

                    resposta = Bll.SalvarRegistro(Pojo, Acao, this, Name);

                }
                catch (Exception ex)
                {
                    String MenExp = "";
                    // When the business layer stored a message, it is shown on its own; otherwise
                    // the exception text follows an empty first line.
                    if (MsgErroException.MensagemException == "")
                    {
                        MenExp = ex.Message;
                    }
                    MessageBox.Show(MsgErroException.MensagemException + "\n" + MenExp, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            // Stays false when the user declines, validation fails or an exception is caught.
            return resposta;
        }

        private void btnExcluir_Click(object sender, EventArgs e)
        {

            // Delete does nothing while the id box is empty.
            if (ctl_mesa_id.Text != "")
            {
                excluirRegistro();
            }

        }

        private void excluirRegistro()
        {
            try
            {
                if (MessageBox.Show("Confirma a exclusão do Registro " + ctl_mesa_id.Text + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {

                    Mesa Pojo = new Mesa();
                    // Only the id is filled, since delete needs nothing else from the record.
                    Pojo.mesa_id = Convert.ToInt32(ctl_mesa_id.Text);
                    
                    if (Bll.ExcluirRegistro(Pojo, Name))
                    {
                        // Fields are cleared only when the business layer reports that the delete
                        // succeeded.
                        UteisForms.limparTextBoxes(this);
                    }

                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
