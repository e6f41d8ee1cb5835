/*
 * Edits a single route record: its name and an optional seller picked from a combo of people
 * marked as sellers. Typing or assigning a code in the code box triggers a lookup that refills the
 * form through RotaBll. Saving chooses insert or update by whether the code box is empty, and
 * deleting needs a code and a confirmation. F2 in the name box opens the standard search dialog,
 * whose chosen code is written back into the code box and so starts the lookup. A code passed in
 * the form's Tag is loaded the same way on Load.
 */
using FORMSPADRAO;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using POJOS;
using DAO;
using UTEIS;
using BLL;
using DB;

namespace FORMS
{
    public partial class FrmRotaDetalhe : FrmCadPadraoDetalhes
    {
        RotaBll bll = new RotaBll();  

        public FrmRotaDetalhe()
        {
            InitializeComponent();

            RegisterFocusEvents(Controls);
            selecionaTexto(Controls);
        }

        private void FrmRotaDetalhe_Load(object sender, EventArgs e)
        {
            UteisForms.configurarCampos("rota", this);

            // The combo is filled before the Tag code is assigned. The lookup that follows can
            // then select the record's seller by SelectedValue.
            carregaCombo();

            string vParametroinforme = Tag?.ToString() ?? "";

            if (vParametroinforme != "")
            {
                // Setting Text raises ctl_rota_id_TextChanged, which runs LocalizarRegistro and
                // loads the record for this code.
                ctl_rota_id.Text = Convert.ToString(vParametroinforme);
            }
        }

        private void carregaCombo()
        {
            string sCombopessoa_id = "SELECT  P.pessoa_id , P.nome_pessoa FROM pessoa P (nolock)       INNER JOIN pessoa_venda PV (nolock) ON (PV.pessoa_id = P.pessoa_id)     WHERE P.tipo_vendedor = 'S'";
            try
            {
                // The query keeps only people with tipo_vendedor = 'S' who also have a
                // pessoa_venda row. It binds pessoa_id as the value and nome_pessoa as the shown
                // text.
                ctl_pessoa_id = UteisForms.carregaCombo(sCombopessoa_id, ctl_pessoa_id, "pessoa_id", "nome_pessoa");

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void FrmRotaDetalhe_Activated(object sender, EventArgs e)
        {
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            FormsUteis.limparTextBoxes(this);
            ctl_rota_id.Enabled = false;
            ctl_nome_rota.Focus();
        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {
            if (SalvarRegistro())
            {
                FormsUteis.limparTextBoxes(this);
                // After a successful save the code box is enabled and focused, ready for the next
                // lookup.
                ctl_rota_id.Enabled = true;
                ctl_rota_id.Focus();
            }
          
        }

        private bool SalvarRegistro()
        {
            Rota pRota = new Rota();
            string vAcao = null;
            bool retornaSalvamento = false;

            if (MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                try
                {
                    // An empty code means a new record ("incluir"). Otherwise the record is an
                    // update ("alterar") and gets the server date, the current user and the parsed
                    // code. A non-numeric code makes int.Parse throw, which is caught below, and
                    // false is returned.
                    if (String.IsNullOrEmpty(ctl_rota_id.Text))
                    {
                        vAcao = "incluir";
                    }
                    else
                    {
                        vAcao = "alterar";
                        pRota.data_ultima_alteracao = UteisForms.DataServidor();
                        pRota.usuario_alteracao_id = ConfigRetaguarda.IdUsuario;
                        pRota.rota_id = int.Parse(ctl_rota_id.Text);
                    }

                    // A blank combo text, such as the empty first item, stores pessoa_id 0.
                    // Otherwise the bound pessoa_id of the chosen seller is used.
                    if (ctl_pessoa_id.Text != "")
                    {
                        pRota.pessoa_id = (int)ctl_pessoa_id.SelectedValue;
                    }
                    else
                    {
                        pRota.pessoa_id = 0;
                    }

                    pRota.nome_rota = ctl_nome_rota.Text;
                    pRota.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;
                    retornaSalvamento = bll.SalvarRegistro(pRota, vAcao, this, Name);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            // Stays false when the user answers No, when an exception is caught, or when RotaBll
            // reports failure.
            return retornaSalvamento;
        }

        private void carregaPesquisa()
        {
            // The keys are the search options shown to the user, and the values are the rota
            // columns they search.
            Hashtable consulta = new Hashtable();
            consulta.Add("Código", "rota_id");
            consulta.Add("Descrição", "nome_rota");

            FormataColunaDataGrid objFormataDataGrid = null;
            List<FormataColunaDataGrid> colunas = new List<FormataColunaDataGrid>();

            objFormataDataGrid = new FormataColunaDataGrid();
            objFormataDataGrid.NomeColuna = "Id";
            objFormataDataGrid.TamanhoColuna = "90";
            objFormataDataGrid.FormatoColuna = "";
            objFormataDataGrid.InvisivelColuna = "";
            objFormataDataGrid.TravarColuna = "";
            objFormataDataGrid.AlinharColuna = "X";
            colunas.Add(objFormataDataGrid);

            objFormataDataGrid = new FormataColunaDataGrid();
            objFormataDataGrid.NomeColuna = "Descriçao";
            objFormataDataGrid.TamanhoColuna = "200";
            objFormataDataGrid.FormatoColuna = "";
            objFormataDataGrid.InvisivelColuna = "";
            objFormataDataGrid.TravarColuna = "";
            objFormataDataGrid.AlinharColuna = ""; 
            colunas.Add(objFormataDataGrid);

            string vSql = "SELECT rota_id , nome_rota FROM rota (NOLOCK) ";

            // The current name text is passed as the starting search value, and the dialog is
            // shown modally.
            FrmPesquisaPadrao frmPesquisa = new FrmPesquisaPadrao("FrmRotaDetalhe", "detalhe", consulta, ctl_nome_rota.Text, "Descrição", "rota", "", "", "", "", "ctl_rota_id", "TextBox", colunas, vSql, "Descrição", "nome_rota", 0, "R", true);
            frmPesquisa.ShowDialog();

            // The dialog leaves its result in ConfiguracaoSistema.CodigoSelecionado. Only a
            // numeric value is copied into the code box, which then starts the record lookup.
            if (UteisForms.IsNumeric(ConfiguracaoSistema.CodigoSelecionado))
            {
                ctl_rota_id.Text = ConfiguracaoSistema.CodigoSelecionado;
            }

            ctl_nome_rota.Focus();
        }

        private void ctl_nome_rota_Validating(object sender, CancelEventArgs e)
        {
            // A blank or whitespace-only name only sets the error icon. e.Cancel is never set, so
            // focus can still leave the field.
            if (ctl_nome_rota.Text.Trim().Length == 0)
            {
                errorProvider1.SetError(ctl_nome_rota, "Informe a descrição - Campo obrigatório!");
                return;
            }
            else
                errorProvider1.SetError(ctl_nome_rota, "");
        }

        private void ctl_nome_rota_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                carregaPesquisa();
            }
        }

        private void btnExcluir_Click(object sender, EventArgs e)
        {
            // Without a code there is no record to delete, so the click does nothing.
            if (ctl_rota_id.Text != "")
            {
                excluirRegistro();
            }
        }

        private void excluirRegistro()
        {
            try
            {
                if (MessageBox.Show("Confirma a exclusão do Registro " + ctl_rota_id.Text + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    Rota pRota = new Rota();
                    pRota.rota_id = Convert.ToInt32(ctl_rota_id.Text);
                    pRota.nome_rota = ctl_nome_rota.Text;
                    pRota.usuario_alteracao_id = ConfigRetaguarda.IdUsuario;

                    // The form is cleared only when RotaBll reports that the deletion succeeded.
                    if (bll.ExcluirRegistro(pRota, Name))
                    {
                        UteisForms.limparTextBoxes(this);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void ctl_rota_id_TextChanged(object sender, EventArgs e)
        {
            LocalizarRegistro();
        }

        /// <summary>
        /// Fills the form with the record matching the current code, or leaves the fields cleared
        /// if nothing is found.
        /// </summary>
        private void LocalizarRegistro()
        {
            // Tag is "0" while the lookup runs and "" once it finishes. If an exception is thrown,
            // Tag stays "0".
            ctl_rota_id.Tag = "0";

            try
            {
                // The code is read before limparTextBoxes clears the form, so the lookup key
                // survives the clearing.
                string vTextoLocalizar = ctl_rota_id.Text;
                Rota vRegistro = null;
                UteisForms.limparTextBoxes(this);

                vRegistro = bll.LocalizarRegistro(vTextoLocalizar);

                if (vRegistro != null)
                {
                    ctl_pessoa_id.SelectedValue = vRegistro.pessoa_id;
                    ctl_nome_rota.Text = vRegistro.nome_rota;
                }

                ctl_rota_id.Tag = "";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
}
}
