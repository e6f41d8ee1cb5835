/*
 * Edits one activity branch record: the code box selects the record, and the description box holds
 * the only editable field. Any change to the code text, whether typed, passed in through Tag on
 * load, or returned by the F2 search dialog, triggers LocalizarRegistro, which loads the
 * description through the business layer. On save, an empty code means a new record and a filled
 * one means an update. Delete needs a code and a confirmation before it calls the business layer.
 */
using DB;
using POJOS;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using UTEIS;

namespace FORMS
{
    public partial class FrmRamoAtividadeDetalhe : FORMSPADRAO.FrmCadPadraoDetalhes
    {
        public FrmRamoAtividadeDetalhe()
        {
            InitializeComponent();

            RegisterFocusEvents(Controls);
            selecionaTexto(Controls);
        }

        private void FrmRamoAtividadeDetalhe_Load(object sender, EventArgs e)
        {
            // Field settings are applied for the ramo_atividade table. A non-empty Tag is written
            // to the code box, and its TextChanged event then loads that record.
            UteisForms.configurarCampos("ramo_atividade", this);
            //verifica se existe algum parametro passado na tela.
            var recebe = Tag?.ToString() ?? "";
            if (recebe != "")
            {
                this.ctl_ramo_atividade_id.Text = recebe;
            }
        }

        private void ctl_ramo_atividade_id_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits, commas and backspace (char 8) are accepted; every other key is
            // swallowed.
            if (!char.IsDigit(e.KeyChar) & e.KeyChar != ',' & e.KeyChar != (char)8)
            {
                e.Handled = true;
            }
        }

        private void ctl_nome_ramo_atividade_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Shows or clears an error icon for an empty description. The event is never
            // cancelled, so focus can still leave the box.
            if (ctl_nome_ramo_atividade.Text.Trim().Length == 0)
            {
                errorProvider1.SetError(ctl_nome_ramo_atividade, "Informe a Descrição - Campo obrigatório!");
            }
            else
            {
                errorProvider1.SetError(ctl_nome_ramo_atividade, "");
            }
        }

        private void FrmRamoAtividadeDetalhe_Activated(object sender, System.EventArgs e)
        {
            
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            UteisForms.limparTextBoxes(this);
            // The code box is disabled so a new record is entered with an empty code, which
            // SalvarRegistro treats as an insert.
            ctl_ramo_atividade_id.Enabled = false;
            ctl_nome_ramo_atividade.Focus();
        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {
            if (SalvarRegistro() == true)
            {
                UteisForms.limparTextBoxes(this);
                // After a successful save, the code box is enabled again so a record can be looked
                // up.
                ctl_ramo_atividade_id.Enabled = true;
                ctl_nome_ramo_atividade.Focus();
            }
        }

        /// <summary>
        /// Returns false when the user declines or an exception is caught; otherwise it returns the
        /// business layer's result.
        /// </summary>
        private bool SalvarRegistro()
        {
            POJOS.RamoAtividade rm = new POJOS.RamoAtividade();
            string acao = null;

            if (MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                try
                {
                    // An empty code means an insert. A filled code means an update, which adds the
                    // change date, the user and the parsed id; int.Parse throws on non-numeric
                    // text, and that is caught below.
                    if (string.IsNullOrEmpty(ctl_ramo_atividade_id.Text))
                    {
                        acao = "incluir";
                    }
                    else
                    {
                        acao = "alterar";
                        rm.data_ultima_alteracao = UteisForms.DataServidor();
                        rm.usuario_alteracao_id = ConfigRetaguarda.IdUsuario;
                        rm.ramo_atividade_id = int.Parse(ctl_ramo_atividade_id.Text);
                    }

                    rm.nome_ramo_atividade = ctl_nome_ramo_atividade.Text;
                    // The registering user is set on both inserts and updates.
                    rm.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;

                    return bll.SalvarRegistro(rm, acao, this, Name);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            return false;
        }

        BLL.RamoAtividadeBll bll = new BLL.RamoAtividadeBll();
        private void ctl_nome_ramo_atividade_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                carregaPesquisa();
            }
        }

        /// <summary>
        /// Opens the standard search dialog on ramo_atividade, seeded with the current description.
        /// Captions are mapped to columns, and both columns are formatted as 90 and 200 wide. The
        /// query uses a NOLOCK table hint.
        /// </summary>
        private void carregaPesquisa()
        {
            Hashtable t = new System.Collections.Hashtable();
            t.Add("Código", "ramo_atividade_id");
            t.Add("Descrição", "nome_ramo_atividade");

            FormataColunaDataGrid fmc = null;
            List<FormataColunaDataGrid> Listformat = new List<FormataColunaDataGrid>();

            //para a coluna de codigo
            fmc = new FormataColunaDataGrid();
            fmc.NomeColuna = "Id";
            fmc.TamanhoColuna = "90";
            fmc.FormatoColuna = "";
            fmc.InvisivelColuna = "";
            fmc.TravarColuna = "";
            fmc.AlinharColuna = "X";
            Listformat.Add(fmc);
            // para a coluna 2
            fmc = new FormataColunaDataGrid();
            fmc.NomeColuna = "Descrição";
            fmc.TamanhoColuna = "200";
            fmc.FormatoColuna = "";
            fmc.InvisivelColuna = "";
            fmc.TravarColuna = "";
            fmc.AlinharColuna = "";
            Listformat.Add(fmc);

            string sSQL = " SELECT ramo_atividade_id , nome_ramo_atividade FROM ramo_atividade " +
                " (NOLOCK) ";

            FORMSPADRAO.FrmPesquisaPadrao listDialog = new FORMSPADRAO.FrmPesquisaPadrao("FrmRamoAtividadeDetalhe",
                                                                                         "detalhe", t, ctl_nome_ramo_atividade.Text,
                                                                                         "Descrição", "ramo_atividade", "", "", "",
                                                                                         "", "ctl_ramo_atividade_id", "TextBox", Listformat,
                                                                                         sSQL, "Descrição", "nome_ramo_atividade", 0, "R",true);
            // The dialog is modal. Its choice is read afterwards from
            // ConfiguracaoSistema.CodigoSelecionado and used only if it is numeric; setting the
            // code text then loads the record.
            listDialog.ShowDialog();

            if (UteisForms.IsNumeric(ConfiguracaoSistema.CodigoSelecionado) == true)
                ctl_ramo_atividade_id.Text = ConfiguracaoSistema.CodigoSelecionado;

            ctl_nome_ramo_atividade.Focus();
        }

        private void btnPesquisar_Click(object sender, EventArgs e)
        {
            carregaPesquisa();
        }
        private void ctl_ramo_atividade_id_TextChanged(object sender, EventArgs e)
        {
            LocalizarRegistro();
        }

        /// <summary>
        /// Tag is "0" while a lookup is in progress and becomes "" only after it completes; a
        /// caught exception leaves it at "0".
        /// </summary>
        private void LocalizarRegistro()
        {
            ctl_ramo_atividade_id.Tag = "0";
            try
            {
                // The code is captured before the text boxes are cleared. If no record is found,
                // the description stays empty.
                string codigo = ctl_ramo_atividade_id.Text;
                RamoAtividade rm = null;

                UteisForms.limparTextBoxes(this);

                rm = bll.LocalizarRegistro(codigo);
                if (rm != null)
                {
                    ctl_nome_ramo_atividade.Text = rm.nome_ramo_atividade;
                }
                ctl_ramo_atividade_id.Tag = "";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnExcluir_Click(object sender, EventArgs e)
        {
            if (ctl_ramo_atividade_id.Text != "")
            {
                excluirRegistro();
            }
        }

        private void excluirRegistro()
        {
            try
            {
                if (MessageBox.Show("Confirma a exclusão do Registro " + ctl_ramo_atividade_id.Text + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    POJOS.RamoAtividade rm = new POJOS.RamoAtividade();
                    // Convert.ToInt32 throws on non-numeric text, and the catch below reports it.
                    rm.ramo_atividade_id = System.Convert.ToInt32(ctl_ramo_atividade_id.Text);
                    rm.nome_ramo_atividade = ctl_nome_ramo_atividade.Text;

                    // The text boxes are cleared only when the business layer reports that the
                    // delete succeeded.
                    if (bll.ExcluirRegistro(rm, this.Name))
                    {
                        UteisForms.limparTextBoxes(this);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
