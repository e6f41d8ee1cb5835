/*
 * Detail form for viewing, creating, editing and deleting one IPI type record, made of a
 * description and four codes picked from combo boxes. On load the combos are filled from the
 * database, and an id passed in through Tag is placed in the id box. Any change to the id box runs
 * a lookup through the shared bll instance, which clears the form and refills it from the record
 * it finds. Saving and deleting build a POJOS.TipoIpi from the controls and hand it to the same
 * bll, then clear the form when the call reports success.
 */
using BLL;
using System;
using System.Windows.Forms;
using UTEIS;

namespace ESTOQUE
{
    public partial class FrmTipoIpiDetalhe : FORMSPADRAO.FrmCadPadraoDetalhes
    {
        /// <summary>
        /// One business-layer instance serves lookup, delete and save for the life of the form.
        /// </summary>
        readonly TipoIpibLL bll = new TipoIpibLL();

        public FrmTipoIpiDetalhe()
        {
            InitializeComponent();
            this.RegisterFocusEvents(this.Controls);

            this.selecionaTexto(Controls);
        }

        private void FrmTipoIpiDetalhe_Load(object sender, EventArgs e)
        {

            UteisForms.configurarCampos("tipo_ipi", this);
            carregaCombo();

            // A null Tag is treated like an empty one, and the form then opens with no record
            // loaded.
            string id = this.Tag == null ? "" : this.Tag.ToString();
            if (id != "")
            {
                // Setting Text raises TextChanged, which loads the record. Combos are filled
                // first, so the SelectedValue assignments in LocalizarRegistro can find their
                // items.
                ctl_tipo_ipi_id.Text = id;

            }

        }

        private void carregaCombo()
        {
            try
            {
                // The helper's return value replaces the field. Each item shows the code, " - ",
                // then the name. The entry combo lists only rows of tipo 'E', and the exit combo
                // below lists only rows of tipo 'S'.
                ctl_cod_cst_ipi_entrada = UteisForms.carregaCombo(@" SELECT cod_cst_ipi , CAST(cod_cst_ipi AS nvarchar) + ' - ' + nome_ipi  AS  nome_ipi  FROM cst_ipi  (NOLOCK) WHERE tipo = 'E'", ctl_cod_cst_ipi_entrada, "cod_cst_ipi", "nome_ipi");
                // Setting -1 leaves no entry preselected, as long as -1 matches no code.
                ctl_cod_cst_ipi_entrada.SelectedValue = -1;

                ctl_cod_cst_ipi_saida = UteisForms.carregaCombo(@" SELECT cod_cst_ipi , CAST(cod_cst_ipi AS nvarchar) + ' - ' + nome_ipi  AS  nome_ipi  FROM cst_ipi  (NOLOCK) WHERE tipo = 'S'", ctl_cod_cst_ipi_saida, "cod_cst_ipi", "nome_ipi");
                ctl_cod_cst_ipi_saida.SelectedValue = -1;

                // Both framing combos run the same query, so the initial and final lists hold the
                // same entries.
                ctl_cod_enquadramento_ipi_inicial = UteisForms.carregaCombo(@" SELECT cod_enquadramento_ipi ,CAST(cod_enquadramento_ipi AS nvarchar) + ' - ' + nome_enquadramento_ipi AS nome_enquadramento_ipi FROM enquadramento_ipi (NOLOCK)", ctl_cod_enquadramento_ipi_inicial, "cod_enquadramento_ipi", "nome_enquadramento_ipi");
                ctl_cod_enquadramento_ipi_inicial.SelectedValue = -1;

                ctl_cod_enquadramento_ipi_final = UteisForms.carregaCombo(@" SELECT cod_enquadramento_ipi ,CAST(cod_enquadramento_ipi AS nvarchar) + ' - ' + nome_enquadramento_ipi AS nome_enquadramento_ipi FROM enquadramento_ipi (NOLOCK)", ctl_cod_enquadramento_ipi_final, "cod_enquadramento_ipi", "nome_enquadramento_ipi");
                ctl_cod_enquadramento_ipi_final.SelectedValue = -1;

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void FrmTipoIpiDetalhe_Activated(object sender, EventArgs e)
        {

        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            UteisForms.limparTextBoxes(this);
            ctl_nome_tipo_ipi.Focus();
        }

        private void ctl_tipo_ipi_id_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits, comma and backspace get through. Any other typed key is marked handled
            // and dropped.
            if (!char.IsDigit(e.KeyChar) && (e.KeyChar != ',') && (e.KeyChar != (char)Keys.Back))
            {
                e.Handled = true;
            }

        }

        private void ctl_tipo_ipi_id_TextChanged(object sender, EventArgs e)
        {

            // This runs on every change, so each keystroke in the id box starts a new lookup.
            LocalizarRegistro();
        }

        private void LocalizarRegistro()
        {
            // Tag is "0" while the lookup runs. It goes back to "" only if the lookup finishes
            // without an exception.
            this.ctl_tipo_ipi_id.Tag = "0";
            try
            {
                // The id is read before the form is cleared, and that value is what gets looked
                // up.
                string pId = ctl_tipo_ipi_id.Text;
                POJOS.TipoIpi tipoIpi = null;

                UteisForms.limparTextBoxes(this);
                tipoIpi = bll.LocalizarRegistro(pId);
                // When no record is found, the fields stay cleared.
                if (tipoIpi != null)
                {
                    ctl_nome_tipo_ipi.Text = tipoIpi.nome_tipo_ipi;

                    ctl_cod_cst_ipi_entrada.SelectedValue = tipoIpi.cod_cst_ipi_entrada;
                    ctl_cod_cst_ipi_saida.SelectedValue = tipoIpi.cod_cst_ipi_saida;

                    ctl_cod_enquadramento_ipi_inicial.SelectedValue = tipoIpi.cod_enquadramento_ipi_inicial;
                    ctl_cod_enquadramento_ipi_final.SelectedValue = tipoIpi.cod_enquadramento_ipi_final;


                }

                ctl_tipo_ipi_id.Tag = "";

            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.Message);
            }
        }

        private void btnExcluir_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Confirma a exclusão do Registro " + UTEIS.UteisForms.strDescricao + " ? ",
                                    "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes
                    )
            {
                // The confirmation appears even with no id, but deletion runs only when the id box
                // has text.
                if (ctl_tipo_ipi_id.Text != "")
                {
                    excluirRegistro();
                }
            }
        }

        private void excluirRegistro()
        {
            try
            {
                POJOS.TipoIpi tipoIpi = new POJOS.TipoIpi();

                // A value that will not convert throws here, and the catch shows the message.
                tipoIpi.tipo_ipi_id = Convert.ToInt32(ctl_tipo_ipi_id.Text);
                tipoIpi.nome_tipo_ipi = ctl_nome_tipo_ipi.Text;

                if (bll.ExcluirRegistro(tipoIpi, this.Name) == true)
                {
                    UteisForms.limparTextBoxes(this);
                }
            }

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {

            // The form is cleared only after a save reported as successful.
            if (SalvarRegistro() == true)
            {

                UteisForms.limparTextBoxes(this);
                ctl_nome_tipo_ipi.Focus();
            }

        }


        private bool ValidaCampoObrigatorio()
        {
            bool ret = true;
            if (UteisForms.campoObrigatorio(this) == false)
                ret = false;


            return ret;
        }

        private bool SalvarRegistro()
        {
            POJOS.TipoIpi tipoIpi = new POJOS.TipoIpi();
            string acao = null;
            bool ret = false;

            if (MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {

                try
                {
                    // A failed required-field check returns false without a message from this
                    // method.
                    if (ValidaCampoObrigatorio() == false) return false;

                    // An empty id box means insert. Any text means update, and int.Parse throws on
                    // non-numeric text.
                    if (string.IsNullOrEmpty(ctl_tipo_ipi_id.Text))
                    {
                        acao = "incluir";
                    }
                    else
                    {
                        acao = "alterar";
                        tipoIpi.tipo_ipi_id = int.Parse(ctl_tipo_ipi_id.Text);

                    }

                    tipoIpi.nome_tipo_ipi = ctl_nome_tipo_ipi.Text;
                    // A combo with nothing selected gives a null SelectedValue. The (int) cast
                    // then throws, and the catch handles it.
                    tipoIpi.cod_cst_ipi_entrada = (int)ctl_cod_cst_ipi_entrada.SelectedValue;
                    tipoIpi.cod_cst_ipi_saida = (int)ctl_cod_cst_ipi_saida.SelectedValue;

                    tipoIpi.cod_enquadramento_ipi_inicial = (int)ctl_cod_enquadramento_ipi_inicial.SelectedValue;
                    tipoIpi.cod_enquadramento_ipi_final = (int)ctl_cod_enquadramento_ipi_final.SelectedValue;

                    tipoIpi.tipo_ipi_id = 0;
                    // This is cleared before saving, so the catch cannot show a message left over
                    // from an earlier failure.
                    DAO.MsgErroException.MensagemException = "";

                    ret = bll.SalvarRegistro(tipoIpi, acao, this, this.Name);

                }
                catch (Exception ex)
                {
                    string erro = "";
                    // When the data layer recorded its own message, only that message is shown.
                    // Otherwise the exception text follows a blank first line.
                    if (DAO.MsgErroException.MensagemException == "")
                    {
                        erro = ex.Message;
                    }
                    MessageBox.Show(DAO.MsgErroException.MensagemException + "\n" + erro, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            }

            // The result is false when the user declines, validation fails, or an exception is
            // caught. Otherwise it is whatever bll.SalvarRegistro returned.
            return ret;
        }

    }
}
