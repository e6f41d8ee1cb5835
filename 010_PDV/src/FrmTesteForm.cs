/*
 * Edits TesteForm records through TesteFormBll on top of the FrmCadPadraoDetalhes base form, which
 * supplies the new, save and delete buttons. Any change to the id box runs a lookup that clears
 * the inputs and fills in the name. Saving inserts when the id box is empty and updates otherwise.
 * Delete runs only with an id present. Errors surface in message boxes, preferring a message the
 * BLL left in MsgErroException.
 */
using System;
using System.Windows.Forms;
using BLL;
using POJOS;
using DAO;
using UTEIS;

namespace PDV
{
    public partial class FrmTesteForm : FORMSPADRAO.FrmCadPadraoDetalhes
    {
        /// <summary>
        /// One BLL instance serves save, delete and lookup for the life of the form.
        /// </summary>
        TesteFormBll bll = new TesteFormBll();

        public FrmTesteForm()
        {
            InitializeComponent();
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            // With the id box now empty, the next SalvarRegistro takes the insert path.
            UteisForms.limparTextBoxes(this);
            ctl_teste_form_id.Enabled = false;
            ctl_teste_form_nome.Focus();
        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {
            if (SalvarRegistro())
            {
                UteisForms.limparTextBoxes(this);
                // After a successful save the id box is enabled, unlike in btnNovo_Click, so an id
                // can be typed to look a record up.
                ctl_teste_form_id.Enabled = true;
                ctl_teste_form_nome.Focus();
            }
        }

        private Boolean SalvarRegistro()
        {
            POJOS.TesteForm obj = new TesteForm();
            String operacao = null;
            Boolean resultado = false;

            // Answering No skips everything and returns false, so btnSalvar_Click leaves the
            // fields as they are.
            if (MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                try
                {

                    // Empty id text selects insert; any other text selects update, and int.Parse
                    // throws on non-numeric text, which lands in the catch.
                    if (String.IsNullOrEmpty(ctl_teste_form_id.Text))
                    {
                        operacao = "incluir";
                    }
                    else
                    {
                        operacao = "alterar";

                        obj.data_ultima_alteracao = UteisForms.DataServidor();
                        obj.usuario_alteracao_id = ConfigRetaguarda.IdUsuario;
                        obj.teste_form_id = int.Parse(ctl_teste_form_id.Text);

                    }

                    obj.teste_form_nome = ctl_teste_form_nome.Text;
                    // Set on both paths, not only on insert.
                    obj.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;


                    // CHAMA CAMADA BLL PARA SALVAR
                    MsgErroException.MensagemException = "";
                    // MensagemException is emptied just before this call so the catch can tell
                    // whether the BLL stored its own message; base.Name passes the form's Name.
                    resultado = bll.SalvarRegistro(obj, operacao, this, base.Name);

                }
                catch (Exception x)
                {
                    String msg = "";
                    // Example: with MensagemException still empty, the box shows a blank first
                    // line followed by x.Message; if the BLL set a message, only that message is
                    // shown.
                    if (MsgErroException.MensagemException == "")
                    {
                        msg = x.Message;
                    }

                    MessageBox.Show(MsgErroException.MensagemException + "\n" + msg, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);


                }
            }

            // False after No or an exception, otherwise whatever the BLL returned.
            return resultado;

        }

        private void btnExcluir_Click(object sender, EventArgs e)
        {
            if (ctl_teste_form_id.Text != "")
            {
                excluirRegistro();
            }
        }

        private void excluirRegistro()
        {
            try
            {
                if (MessageBox.Show("Confirma a exclusão do Registro " + ctl_teste_form_id.Text + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    POJOS.TesteForm teste = new TesteForm();
                    // Convert.ToInt32 throws on non-numeric text, which is caught below.
                    teste.teste_form_id = Convert.ToInt32(ctl_teste_form_id.Text);
                    teste.teste_form_nome = ctl_teste_form_nome.Text;

                    // Fields are cleared only when the BLL reports success.
                    if (bll.ExcluirRegistro(teste, base.Name))
                    {
                        UteisForms.limparTextBoxes(this);

                    }

                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ctl_teste_form_id_TextChanged(object sender, EventArgs e)
        {
            // Every change to the id text, including each typed digit, triggers a lookup.
            LocalizarRegistro();
        }

        private void LocalizarRegistro()
        {
            // Tag is "0" while the lookup runs and becomes "" only after it finishes without
            // error, so a failed lookup leaves "0".
            ctl_teste_form_id.Tag = "0";

            try
            {
                String Id = ctl_teste_form_id.Text;
                POJOS.TesteForm teste = null;
                
                 // Clearing before the lookup means a record that is not found leaves the name
                 // blank.
                 UteisForms.limparTextBoxes(this);

                teste = bll.LocalizarRegistro(Id);

                if (teste != null)
                {
                    ctl_teste_form_nome.Text = teste.teste_form_nome;
                     
                }

                ctl_teste_form_id.Tag =  "";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

     
    }
}
