/*
 * Detail form for a single cargo record. It loads the record by id, edits its description, saves
 * it as an insert or an update, deletes it, and opens a search dialog, all through the one
 * CargoBll instance. Any code written into ctl_cargo_id, whether from the form's Tag on load or
 * from the search dialog, raises TextChanged, which runs LocalizarRegistro to fill the
 * description. On save, an empty id box means insert ("incluir") and a filled one means update
 * ("alterar"). ctl_cargo_id.Tag holds "0" while a lookup runs and "" once it finishes without an
 * exception.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;

namespace FORMS
{
    public partial class FrmCargoDetalhe : FORMSPADRAO.FrmCadPadraoDetalhes
    {
        /// <summary>
        /// Shared by lookup, save and delete, so every operation on this form goes through the same
        /// business object.
        /// </summary>
        BLL.CargoBll bll = new BLL.CargoBll();

        /// <summary>
        /// InitializeComponent must run first, because RegisterFocusEvents and selecionaTexto walk
        /// this.Controls, which it fills.
        /// </summary>
        public FrmCargoDetalhe()
        {
            InitializeComponent();
            this.RegisterFocusEvents(this.Controls);
            selecionaTexto(this.Controls);
        }

        /// <summary>
        /// configurarCampos runs before any value is loaded. A Tag of 5 becomes "5" in the id box,
        /// and that change starts the lookup through TextChanged.
        /// </summary>
        private void FrmCargoDetalhe_Load(object sender, EventArgs e)
        {
            UTEIS.UteisForms.configurarCampos("cargo", this);
            String id = (Tag != null) ? Tag.ToString() : "";

            // A null Tag, or one whose ToString is empty, takes the new-record path instead of a
            // lookup.
            if (id != "")
            {
                ctl_cargo_id.Text = id;
            }
            else
            {
                btnNovo_Click(null, null);
            }
        }

        /// <summary>
        /// Key filter for the id box. It accepts digits, (char)44 (comma) and (char)8 (backspace)
        /// and marks every other key as handled, so that key is dropped.
        /// </summary>
        private void ctl_cargo_id_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar != (char)44 && e.KeyChar != (char)8)
                e.Handled = true;
        }

        /// <summary>
        /// Text that is only spaces counts as empty because of Trim. e.Cancel is never set, so the
        /// error icon shows but focus can still leave the box.
        /// </summary>
        private void ctl_nome_cargo_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (ctl_nome_cargo.Text.Trim().Length == 0)
            {
                errorProvider1.SetError(ctl_nome_cargo, "Informe a Descrição - Campo obrigatório!");
            }
            else
            {
                errorProvider1.SetError(ctl_nome_cargo, "");
            }
        }

        private void FrmCargoDetalhe_Activated(object sender, EventArgs e)
        {
           
        }

        /// <summary>
        /// Clears the boxes and disables the id box, which leaves the id empty so the next save
        /// inserts.
        /// </summary>
        private void btnNovo_Click(object sender, EventArgs e)
        {
            UTEIS.UteisForms.limparTextBoxes(this);
            ctl_cargo_id.Enabled = false;
            ctl_nome_cargo.Focus();
        }

        /// <summary>
        /// Only a save that returns true clears the form and re-enables the id box, so a code can
        /// then be typed to load the next record.
        /// </summary>
        private void btnSalvar_Click(object sender, EventArgs e)
        {
            if (SalvarRegistro())
            {
                UTEIS.UteisForms.limparTextBoxes(this);
                ctl_cargo_id.Enabled = true;
                ctl_nome_cargo.Focus();
            }
        }
        /// <summary>
        /// Returns false when the user answers No or an exception is caught; otherwise it returns
        /// what bll.SalvarRegistro reports.
        /// </summary>
        private bool SalvarRegistro()
        {
            POJOS.Cargo pojoCargo = new POJOS.Cargo();
            string opcao = null;
            bool retorno = false;

            if (System.Windows.Forms.MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!",
                             System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
            {
                try
                {
                    // Only the update path sets the audit fields and the key. Text that
                    // Int32.Parse cannot read throws, and the catch below reports it.
                    if (string.IsNullOrEmpty(ctl_cargo_id.Text))
                    {
                        opcao = "incluir";
                    }
                    else
                    {
                        opcao = "alterar";
                        pojoCargo.data_ultima_alteracao = UTEIS.UteisForms.DataServidor();
                        pojoCargo.usuario_alteracao_id = POJOS.ConfigRetaguarda.IdUsuario;
                        pojoCargo.cargo_id = Int32.Parse(ctl_cargo_id.Text);
                       
                    }
                    pojoCargo.nome_cargo = ctl_nome_cargo.Text;

                    // The registering user id is set on both the insert and the update path.
                    pojoCargo.usuario_cadastro_id = POJOS.ConfigRetaguarda.IdUsuario;
                    // Resets the shared message before the call, so the catch can tell whether the
                    // data layer left its own message.
                    DAO.MsgErroException.MensagemException = "";
                    retorno = bll.SalvarRegistro(pojoCargo, opcao, this, this.Name);
                }
                catch (Exception ex)
                {
                    // ex.Message is added only when the data layer left no message. For example,
                    // an empty MensagemException with "Timeout" shows "\nTimeout".
                    String erro = "";
                    if (DAO.MsgErroException.MensagemException == "")
                    {
                        erro = ex.Message;
                    }
                    System.Windows.Forms.MessageBox.Show(DAO.MsgErroException.MensagemException + "\n" + erro, "Aviso", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }

            }
            return retorno;
        }

        /// <summary>
        /// F2 in the description box opens the same search as the search button; the designer's
        /// "F2" label sits beside this box.
        /// </summary>
        private void ctl_nome_cargo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.F2)
            {
                carregaPesquisa();

            }
        }

        /// <summary>
        /// Builds the search dialog: a map from shown label to column name, two grid column formats
        /// (Id 90 wide, Descrição 200 wide), and the query. The current description text is passed
        /// as the starting search text. After the modal dialog closes, the code read from
        /// ConfiguracaoSistema.CodigoSelecionado goes into the id box, and a changed value starts a
        /// lookup through TextChanged.
        /// </summary>
        private void carregaPesquisa()
        {
            Hashtable hashCampoPesquisa = new Hashtable();
            hashCampoPesquisa.Add("Código", "cargo_id");
            hashCampoPesquisa.Add("Descrição", "nome_cargo");

            UTEIS.FormataColunaDataGrid formataColunaPesquisa = null;
            List<UTEIS.FormataColunaDataGrid> colunasPesquisa = new List<UTEIS.FormataColunaDataGrid>();


            formataColunaPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaPesquisa.NomeColuna = "Id";
            formataColunaPesquisa.TamanhoColuna = "90";
            formataColunaPesquisa.FormatoColuna = "";
            formataColunaPesquisa.InvisivelColuna = "";
            formataColunaPesquisa.TravarColuna = "";
            formataColunaPesquisa.AlinharColuna = "X";
            colunasPesquisa.Add(formataColunaPesquisa);

            formataColunaPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaPesquisa.NomeColuna = "Descrição";
            formataColunaPesquisa.TamanhoColuna = "200";
            formataColunaPesquisa.FormatoColuna = "";
            formataColunaPesquisa.InvisivelColuna = "";
            formataColunaPesquisa.TravarColuna = "";
            formataColunaPesquisa.AlinharColuna = "";
            colunasPesquisa.Add(formataColunaPesquisa);

            string sqlPesquisa = " SELECT cargo_id , nome_cargo FROM cargo  (NOLOCK) ";

            FORMSPADRAO.FrmPesquisaPadrao frmPesquisa = new FORMSPADRAO.FrmPesquisaPadrao("FrmCargoDetalhe", "detalhe", hashCampoPesquisa, ctl_nome_cargo.Text, "Descrição", "cargo", colunasPesquisa, sqlPesquisa, "Descrição", "nome_cargo", 0, "R", "", true);
            frmPesquisa.ShowDialog();

            ctl_cargo_id.Text = POJOS.ConfiguracaoSistema.CodigoSelecionado;
            ctl_nome_cargo.Focus();
        }

        private void btnPesquisar_Click(object sender, EventArgs e)
        {
            carregaPesquisa();
        }

        /// <summary>
        /// Runs on every change of the id text, so each typed digit starts its own lookup.
        /// </summary>
        private void ctl_cargo_id_TextChanged(object sender, EventArgs e)
        {
            LocalizarRegistro();
        }
        /// <summary>
        /// The id is read before the boxes are cleared so the lookup uses the value that raised the
        /// change. A null result leaves the description empty. After an exception, Tag stays "0"
        /// because the step that sets "" is skipped.
        /// </summary>
        private void LocalizarRegistro()
        {
            ctl_cargo_id.Tag = "0";
            try
            {
                String idCargo = ctl_cargo_id.Text;
                POJOS.Cargo pojoCargo = null;
                UTEIS.UteisForms.limparTextBoxes(this);
                pojoCargo = bll.LocalizarRegistro(idCargo);

                if (pojoCargo != null)
                {
                    ctl_nome_cargo.Text = pojoCargo.nome_cargo;
                }
                ctl_cargo_id.Tag = "";
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Aviso", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Delete is ignored while the id box is empty.
        /// </summary>
        private void btnExcluir_Click(object sender, EventArgs e)
        {
            if (ctl_cargo_id.Text != "")
            {
                excluirRegistro();
            }
        }
        /// <summary>
        /// The confirmation names the id. The cargo built here carries the id and description to
        /// ExcluirRegistro, and the boxes are cleared only when it returns true. A conversion or
        /// data error is shown as a message.
        /// </summary>
        private void excluirRegistro()
        {
            try
            {
                if (System.Windows.Forms.MessageBox.Show("Confirma a exclusão do Registro " + ctl_cargo_id.Text + " ? ", "Excluir registro !",
                                System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
                {
                    POJOS.Cargo pojoCargo = new POJOS.Cargo();
                    pojoCargo.cargo_id = Convert.ToInt32(ctl_cargo_id.Text);
                    pojoCargo.nome_cargo = ctl_nome_cargo.Text;
                    if (bll.ExcluirRegistro(pojoCargo, this.Name))
                    {
                        UTEIS.UteisForms.limparTextBoxes(this);
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Aviso", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {

        }
    }
}
