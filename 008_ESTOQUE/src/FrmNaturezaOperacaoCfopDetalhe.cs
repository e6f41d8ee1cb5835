/*
 * Edits one link between an operation nature and a CFOP code, chosen through a combo of natures
 * and a CFOP text box. Typing a CFOP fills its description from the CFOP table. Save first checks
 * that the CFOP's leading digit fits the nature's entry/exit type, then decides between insert and
 * update by looking the pair up. The static natureza_operacao_id preselects the combo when the
 * form opens and is reset to -1 when it closes. A backslash-separated Tag opens an existing pair.
 */
using BLL;
using System;
using System.Windows.Forms;
using DAO;
using POJOS;
using UTEIS;
using FORMSPADRAO;

namespace ESTOQUE
{
    public partial class FrmNaturezaOperacaoCfopDetalhe : FORMSPADRAO.FrmCadPadraoDetalhes
    {
        /// <summary>
        /// Handles lookup, type check, save and delete for nature/CFOP pairs; bllCFOP only resolves
        /// CFOP descriptions.
        /// </summary>
        readonly NaturezaOperacaoCfopBll bll = new NaturezaOperacaoCfopBll();
        readonly CfopBll bllCFOP = new CfopBll();
        /// <summary>
        /// Set by VerificaAcao just before each save: 1 when the pair already exists, 0 otherwise.
        /// </summary>
        private int operacao = 0;
        

        /// <summary>
        /// Static, so a value set before the form opens is shared by every instance; carregaCombo
        /// uses it as the initial combo selection.
        /// </summary>
        public static int natureza_operacao_id { get; set; }

        public FrmNaturezaOperacaoCfopDetalhe()
        {
            InitializeComponent();
        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {

            

             // Fields are cleared only when SalvaCfop returns true, so a failed or rejected save
             // leaves the input in place.
             if (SalvaCfop())
             {
               
               ctl_nome_cfop.Clear();
               ctl_cfop.Clear();
               ctl_cfop.Focus();
             }
            

        }

        /// <summary>
        /// Returns whatever bll.SalvarRegistro returns, or false when the CFOP check rejects the
        /// pair or an exception is caught.
        /// </summary>
        private bool SalvaCfop()
        {
            NaturezaOperacaoCfop _objetoContaContabil = new NaturezaOperacaoCfop();
            string acao = null;
            bool erro = false;
            try
            {
                // CfopErrado returns true when the CFOP is acceptable, so false here means
                // incompatible.
                if (CfopErrado(ctl_cfop.Text) == false)
                {
                    return false;
                }
                else
                {
                    // Must run before the object is built, because it refreshes operacao, which
                    // chooses "alterar" or "incluir".
                    VerificaAcao();
                    if (operacao == 1)
                    {
                        acao = "alterar";
                    }
                    else
                    {
                        acao ="incluir";
                    }
                    _objetoContaContabil.nome_cfop = ctl_nome_cfop.Text;
                    _objetoContaContabil.cfop = ctl_cfop.Text;
                    // The direct cast throws if no nature is selected; the catch below reports it.
                    _objetoContaContabil.natureza_operacao_id = (int)ctl_natureza_operacao_id.SelectedValue;
                    // Cleared so the catch can tell whether the BLL left its own message or only
                    // the raw exception text applies.
                    MsgErroException.MensagemException = "";
                    // The form name with "Cfop" removed, "FrmNaturezaOperacaoDetalhe", is passed
                    // to the BLL.
                    erro = bll.SalvarRegistro(_objetoContaContabil, acao, this, this.Name.Replace("Cfop", ""));
                }
            }
            catch (Exception ex)
            {
                string _Mensagem = "";
                if (MsgErroException.MensagemException == "")
                {
                    _Mensagem = ex.Message;
                }
                MessageBox.Show(MsgErroException.MensagemException + "\n" + _Mensagem, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return erro;
        }

        /// <summary>
        /// Returns true when the CFOP is allowed. For type "E", a CFOP starting with 5, 6 or 7 is
        /// refused; for type "S", one starting with 1, 2 or 3 is refused. Example: "5102" under an
        /// "E" nature shows the message and returns false. Other types accept any CFOP. Empty text
        /// makes Substring throw, and the exception is rethrown to SalvaCfop's catch.
        /// </summary>
        private Boolean CfopErrado(string Cfop)
        {
            try
            {
                string TipoNaturezaSelected = bll.TipoNatureza(Convert.ToInt32(ctl_natureza_operacao_id.SelectedValue));

                if (TipoNaturezaSelected == "E")
                {
                    if (Cfop.Substring(0, 1) == "5" || Cfop.Substring(0, 1) == "6" || Cfop.Substring(0, 1) == "7")
                    {
                        MessageBox.Show("CFOP: " + Cfop + " incompatível com o tipo de Natureza de Operação : " + TipoNaturezaSelected,
                                        "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }

                if (TipoNaturezaSelected == "S")
                {
                    if (Cfop.Substring(0, 1) == "1" || Cfop.Substring(0, 1) == "2" || Cfop.Substring(0, 1) == "3")
                    {
                        MessageBox.Show("CFOP: " + Cfop + " incompatível com o tipo de Natureza de Operação : " + TipoNaturezaSelected,
                        "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return true;
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            UteisForms.limparTextBoxes(this);

            ctl_cfop.Focus();
        }

        private void btnExcluir_Click(object sender, EventArgs e)
        {
           // UteisForms.strDescricao supplies the text shown in the confirmation.
           if (MessageBox.Show("Confirma a exclusão do Registro " + UteisForms.strDescricao + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                excluirRegistro();
            }
        }

        private void excluirRegistro()
        {

            try
            {
                    NaturezaOperacaoCfop _objetoContaContabil = new NaturezaOperacaoCfop();
                    // The nature id and CFOP text together identify the row to delete.
                    _objetoContaContabil.natureza_operacao_id = Convert.ToInt32(ctl_natureza_operacao_id.SelectedValue);
                    _objetoContaContabil.cfop = ctl_cfop.Text;

                    if (bll.ExcluirRegistro(_objetoContaContabil,this.Name.Replace("Cfop","")))
                    {
                        UteisForms.limparTextBoxes(this);
                    }

            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void FrmCfopDetalhe_Load(object sender, EventArgs e)
        {


            // Configures the fields before the combo is loaded and any Tag record is shown.
            UteisForms.configurarCampos("cfop", this);
            carregaCombo();
            // The Tag holds "nature\cfop..." when an existing pair is opened. Example: "VENDA\5102
            // VENDA" gives nature "VENDA" and CFOP "5102", because only the first four characters
            // after the backslash are kept.
            string _tag = this.Tag?.ToString() ?? "";
            if (_tag != "")
            {
                string[] words = _tag.Split('\\');

                string _natureza = words[0].ToString().Trim();
                string _cfop = words[1].ToString().Substring(0, 4).Trim();


                // The combo is a DropDownList, so setting Text picks the item with that display
                // name.
                ctl_natureza_operacao_id.Text = _natureza;
                // Setting the text fires cfop_TextChanged, which fills the description from the
                // CFOP table. LocalizarRegistro then overwrites it with the stored pair's values.
                ctl_cfop.Text = _cfop;
                LocalizarRegistro();
            }
        }

        private void carregaCombo()
        {
            try
            {
                // The helper returns the combo, and it is stored back into the field. It binds
                // natureza_operacao_id as the value and nome_natureza as the display text.
                this.ctl_natureza_operacao_id = UteisForms.carregaCombo("SELECT natureza_operacao_id , nome_natureza FROM natureza_operacao (NOLOCK) ORDER BY nome_natureza ", this.ctl_natureza_operacao_id, "natureza_operacao_id", "nome_natureza");
                // Preselects the nature passed in through the static property.
                ctl_natureza_operacao_id.SelectedValue = natureza_operacao_id;
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }

        }


        /// <summary>
        /// Runs on every keystroke, so each partial code triggers a CFOP lookup.
        /// </summary>
        private void cfop_TextChanged(object sender, EventArgs e)
        {
            LocalizarRegistroCfop();
        }

        private void LocalizarRegistro()
        {
            this.ctl_cfop.Tag = "0";
            try
            {
                string _localizar = ctl_cfop.Text;


                NaturezaOperacaoCfop _objetoContaContabil = null;

              
                // Looks up the pair by CFOP text and selected nature. A null result clears the
                // description.
                _objetoContaContabil = bll.LocalizarRegistro(_localizar, (int)ctl_natureza_operacao_id.SelectedValue);


                if (_objetoContaContabil != null)
                {
                    ctl_nome_cfop.Text = _objetoContaContabil.nome_cfop;
                    ctl_natureza_operacao_id.SelectedValue = _objetoContaContabil.natureza_operacao_id;
                }
                else
                {
                    ctl_nome_cfop.Text = "";
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }

        private void VerificaAcao()
        {
            this.ctl_cfop.Tag = "0";
            try
            {
                string _localizar = ctl_cfop.Text;


                NaturezaOperacaoCfop _objetoContaContabil = null;


                // Only checks whether the pair exists. If the lookup throws, the message is shown
                // and operacao keeps its previous value.
                _objetoContaContabil = bll.LocalizarRegistro(_localizar, (int)ctl_natureza_operacao_id.SelectedValue);


                if (_objetoContaContabil != null)
                {
                    operacao = 1;
                }
                else
                {
                    operacao = 0;
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }

        private void LocalizarRegistroCfop()
        {
            this.ctl_cfop.Tag = "0";
            try
            {
                string _localizar = ctl_cfop.Text;

                POJOS.Cfop _objetoContaCfop = null;

                // Looks up the code alone in the CFOP table, without regard to nature.
                _objetoContaCfop = bllCFOP.LocalizarRegistro(_localizar);

                if (_objetoContaCfop != null)
                {
                    ctl_nome_cfop.Text = _objetoContaCfop.nome_cfop;
                }
                else
                {
                    ctl_nome_cfop.Text = "";
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }

        private void FrmCfopDetalhe_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Resets the shared static value so a later opening does not inherit this selection.
            natureza_operacao_id = -1;
        }

             private void ctl_plano_conta_contabil_id_TextChanged(object sender, EventArgs e)
        {

        }
        
        

        private void ctl_cod_cta_Leave(object sender, EventArgs e)
        {

        }

        private void ctl_nome_cta_KeyDown(object sender, KeyEventArgs e)
        {

        }

        private void ctl_natureza_operacao_id_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ctl_natureza_operacao_id.SelectedValue != null)
            {
                // Mirrors the selected nature id into the read-only box. The check skips the
                // moments while the combo has no selection.
                ctl_natureza_id.Text = ctl_natureza_operacao_id.SelectedValue.ToString();
            }

        }
    }


}
