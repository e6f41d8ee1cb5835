/*
 * Provides a detail form for creating, editing and deleting a NaturezaReceitaSped record tied to a
 * PIS/COFINS type. On load the form either copies its Tag into the hidden id text box, whose
 * TextChanged handler fetches the record through the BLL and fills the controls, or clears the
 * fields for a new entry. Saving builds a record from the controls and hands it to the BLL with
 * "incluir" when the hidden id is empty and "alterar" otherwise. The static TipoPisCofinsId
 * carries the last saved type so the combo keeps that selection after the fields are cleared.
 */
using System;
using System.Windows.Forms;
using DAO;
using POJOS;
using UTEIS;
using BLL;

namespace ESTOQUE
{
    public partial class FrmTipoPisCofinsNaturezareceitaDetalhe : FORMSPADRAO.FrmCadPadraoDetalhes
    {
        /// <summary>
        /// Static, so one value is shared by every instance of this form; it is written after a
        /// successful save and set to -1 when the form closes.
        /// </summary>
        public static int TipoPisCofinsId { get; set; }
        /// <summary>
        /// Every lookup, save and delete on this form goes through this single BLL instance.
        /// </summary>
        private readonly TipoPisCofinsNaturezareceitaBll bll = new TipoPisCofinsNaturezareceitaBll();

        public FrmTipoPisCofinsNaturezareceitaDetalhe()
        {
            InitializeComponent();
            // These run after InitializeComponent so they act on the controls it has just created.
            RegisterFocusEvents(Controls);
            selecionaTexto(Controls);
        }

        private void FrmTipoPisCofinsNaturezareceitaDetalhe_Load(object sender, EventArgs e)
        {
            UteisForms.configurarCampos("natureza_receita_sped", this);

            // The combo is filled before the id is set below, so that the SelectedValue assigned
            // in LocalizarRegistro can match an existing item.
            carregaCombo();

            // A null Tag becomes "", so a form opened without a Tag starts as a new entry.
            string tag = Tag?.ToString() ?? "";
            if (tag != "")
            {
                // Assigning the text raises TextChanged, which loads the record through
                // LocalizarRegistro.
                ctl_natureza_receita_sped_id.Text = tag;
            }
            else
            {
                btnNovo_Click(null, null);
            }
        }

        private void carregaCombo()
        {
            try
            {
                // The combo field is replaced by whatever carregaCombo returns. If that call
                // fails, the message is shown and the combo is left as it was.
                ctl_tipo_pis_cofins_id = UteisForms.carregaCombo("SELECT tipo_piscofins_id , nome_tipo  FROM  tipo_piscofins (NOLOCK) ORDER BY nome_tipo", ctl_tipo_pis_cofins_id, "tipo_piscofins_id", "nome_tipo");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }


        private void FrmTipoPisCofinsNaturezareceitaDetalhe_Activated(object sender, EventArgs e)
        {
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            UteisForms.limparTextBoxes(this);
            ctl_codigo_natureza_receita.Focus();
        }

        private void ctl_natureza_receita_sped_id_TextChanged(object sender, EventArgs e)
        {
            // Every change to the hidden id runs a fresh lookup, including changes made by code.
            LocalizarRegistro();
        }

        private void LocalizarRegistro()
        {
            // Tag is "0" while the lookup runs and is reset to "" afterwards; if an exception is
            // thrown, it stays "0".
            ctl_natureza_receita_sped_id.Tag = "0";
            try
            {
                string id = ctl_natureza_receita_sped_id.Text;
                NaturezaReceitaSped obj = null;
                // The fields are cleared before the lookup, so an id with no matching record
                // leaves an empty form.
                UteisForms.limparTextBoxes(this);

                obj = bll.LocalizarRegistro(id);

                if (obj != null)
                {
                    ctl_tipo_pis_cofins_id.SelectedValue = obj.tipo_pis_cofins_id;
                    ctl_codigo_natureza_receita.Text = obj.codigo_natureza_receita;
                    ctl_nome_natureza_receita.Text = obj.nome_natureza_receita;
                    // If the dates are nullable and empty, ToString yields "", which leaves the
                    // date mask blank.
                    ctl_data_inicial.Text = obj.data_inicial.ToString();
                    ctl_data_final.Text = obj.data_final.ToString();
                    ctl_ncm.Text = obj.ncm;
                    ctl_ncm_excecao.Text = obj.ncm_excecao;
                    ctl_aliquota_cofins_quantidade.Text = obj.aliquota_cofins_quantidade.ToString();
                    ctl_aliquota_cofins_percentual.Text = obj.aliquota_cofins_percentual.ToString();
                    ctl_aliquota_pis_quantidade.Text = obj.aliquota_pis_quantidade.ToString();
                    ctl_aliquota_pis_percentual.Text = obj.aliquota_pis_percentual.ToString();
                }

                ctl_natureza_receita_sped_id.Tag = "";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {
            if (this.SalvarRegistro())
            {

                // The selected type is read before the fields are cleared and then put back, so
                // consecutive entries keep the same PIS/COFINS type.
                TipoPisCofinsId = (int)ctl_tipo_pis_cofins_id.SelectedValue;

                UteisForms.limparTextBoxes(this);

                ctl_tipo_pis_cofins_id.SelectedValue = TipoPisCofinsId;
                ctl_codigo_natureza_receita.Focus();

            }
        }

        private bool SalvarRegistro()
        {
            NaturezaReceitaSped obj = new NaturezaReceitaSped();
            string acao = null;
            bool retorno = false;

            // Answering No skips everything below and returns false.
            if (MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                try
                {
                    // An empty hidden id means insert; otherwise this is an update of the parsed
                    // id. Non-numeric text makes int.Parse throw, which is caught below.
                    if (string.IsNullOrEmpty(ctl_natureza_receita_sped_id.Text))
                    {

                        acao = "incluir";
                    }
                    else
                    {
                        acao = "alterar";
                        obj.natureza_receita_sped_id = int.Parse(ctl_natureza_receita_sped_id.Text);
                    }

                    // With no type selected, -1 is sent as the type id.
                    if (this.ctl_tipo_pis_cofins_id.Text != "")
                    {
                        obj.tipo_pis_cofins_id = (int)this.ctl_tipo_pis_cofins_id.SelectedValue;
                    }
                    else
                    {
                        obj.tipo_pis_cofins_id = -1;
                    }

                    obj.codigo_natureza_receita = ctl_codigo_natureza_receita.Text;
                    obj.nome_natureza_receita = ctl_nome_natureza_receita.Text;

                    // Text that UteisForms.IsDate rejects is saved as a null date instead of
                    // failing.
                    if (!UteisForms.IsDate(ctl_data_final.Text))
                    {
                        obj.data_final = null;
                    }
                    else
                    {
                        obj.data_final = Convert.ToDateTime(ctl_data_final.Text);
                    }

                    if (!UteisForms.IsDate(ctl_data_inicial.Text))
                    {
                        obj.data_inicial = null;
                    }
                    else
                    {
                        obj.data_inicial = Convert.ToDateTime(ctl_data_inicial.Text);
                    }

                    obj.ncm = this.ctl_ncm.Text;
                    obj.ncm_excecao = this.ctl_ncm_excecao.Text;
                    // An empty quantity is saved as 0. Non-numeric text makes Convert.ToInt32
                    // throw, which the catch reports.
                    if (ctl_aliquota_cofins_quantidade.Text == "")
                    {
                        obj.aliquota_cofins_quantidade = 0;
                    }
                    else
                    {
                        obj.aliquota_cofins_quantidade = Convert.ToInt32(ctl_aliquota_cofins_quantidade.Text);
                    }
                    obj.aliquota_cofins_percentual = ctl_aliquota_cofins_percentual.Value;
                    if (ctl_aliquota_pis_quantidade.Text == "")
                    {
                        obj.aliquota_pis_quantidade = 0;
                    }
                    else
                    {
                        obj.aliquota_pis_quantidade = Convert.ToInt32(ctl_aliquota_pis_quantidade.Text);
                    }

                    obj.aliquota_pis_percentual = ctl_aliquota_pis_percentual.Value;
                    obj.unidade = this.ctl_unidade.Text;
                    // Records saved from this form are always marked "N".
                    obj.importada = "N";

                    // Cleared before the save so the catch can tell whether the data layer set its
                    // own message. If it did, that message is shown alone, for example "X\n"; if
                    // not, "\n" followed by ex.Message is shown.
                    DAO.MsgErroException.MensagemException = "";

                    retorno = bll.SalvarRegistro(obj, acao, this, this.Name);

                }
                catch (Exception ex)
                {
                    string erroException = "";
                    if (DAO.MsgErroException.MensagemException == "")
                    {
                        erroException = ex.Message;
                    }

                    MessageBox.Show(DAO.MsgErroException.MensagemException + "\n" + erroException, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            // False when the user declines or an exception occurs; otherwise this is the BLL's
            // result.
            return retorno;
        }


        private void btnExcluir_Click(object sender, EventArgs e)
        {
            // Deletion is offered only while a record is loaded, that is, when the hidden id is
            // non-empty.
            if (ctl_natureza_receita_sped_id.Text != "")
            {
                excluirRegistro();
            }
        }

        private void excluirRegistro()
        {
            try
            {
                if (MessageBox.Show("Confirma a exclusão do Registro " + ctl_natureza_receita_sped_id.Text + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    NaturezaReceitaSped obj = new NaturezaReceitaSped();
                    // A non-numeric id makes Convert.ToInt32 throw, and the catch below shows the
                    // error.
                    obj.natureza_receita_sped_id = Convert.ToInt32(ctl_natureza_receita_sped_id.Text);
                    obj.nome_natureza_receita = ctl_nome_natureza_receita.Text;


                    if (bll.ExcluirRegistro(obj, this.Name))
                    {
                        // The form is cleared only when the BLL reports that the delete succeeded.
                        UteisForms.limparTextBoxes(this);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void FrmTipoPisCofinsNaturezareceitaDetalhe_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Resets the shared type so the next instance does not start with this instance's
            // selection.
            TipoPisCofinsId = -1;
        }
    }
}
