/*
 * Edits one IPI framing record keyed by its numeric code. Every change to the code box runs a
 * lookup through EnquadramentoIpiBll that fills the description when a record is found. Save and
 * delete pass the code, converted to int, to the same BLL. A code passed in the form's Tag is put
 * into the code box on load, which starts that lookup.
 */
using System;
using System.Windows.Forms;
using BLL;
using DAO;
using FORMSPADRAO;
using POJOS;
using UTEIS;

namespace ESTOQUE
{
    public partial class FrmEnquadramentoIpiDetalhe : FrmCadPadraoDetalhes
    {
        readonly EnquadramentoIpiBll bll = new EnquadramentoIpiBll();
        public FrmEnquadramentoIpiDetalhe()
        {
            InitializeComponent();
            RegisterFocusEvents(Controls);
            selecionaTexto(Controls);
        }
        private void FrmEnquadramentoIpiDetalhe_Load(object sender, EventArgs e)
        {
            UteisForms.configurarCampos("enquadramento_ipi",this );

            // A null Tag becomes "", which leaves the code box untouched.
            var pesquisa = Tag?.ToString() ?? "";
            if (pesquisa != "")
            {
                ctl_cod_enquadramento_ipi.Text = pesquisa;
            }
        }


        private void FrmEnquadramentoIpiDetalhe_Activated(object sender, EventArgs e)
        {
          
        }
        private void btnNovo_Click(object sender, EventArgs e)
        {
            UteisForms.limparTextBoxes(this);
            ctl_cod_enquadramento_ipi.Focus();
        }

        private void ctl_cod_enquadramento_ipi_TextChanged(object sender, EventArgs e)
        {
            LocalizarRegistro();
        }

        private  void LocalizarRegistro()
        {
            // Tag holds "0" while the lookup runs and is set to "" only if it finishes without an
            // exception, so a failed lookup leaves "0".
            ctl_cod_enquadramento_ipi.Tag = "0";
            try
            {
                string codigo = ctl_cod_enquadramento_ipi.Text;
                EnquadramentoIpi enquadramento_ipi = null;
                UteisForms.limparTextBoxes(this);

                enquadramento_ipi = (bll.LocalizarRegistro(codigo));

                // The lookup result writes only the description, and only when a record comes
                // back.
                if (enquadramento_ipi != null)
                {
                    ctl_nome_enquadramento_ipi.Text = enquadramento_ipi.nome_enquadramento_ipi;
                }

                ctl_cod_enquadramento_ipi.Tag = "";
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message);
            }
        }

        private bool ValidaCampoObrigatorio()
        {
            var validaDados = true;

            if (!UteisForms.campoObrigatorio(this))
            {
                validaDados = false;
            }

            return validaDados;
        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {
            // The form is cleared and the code box refocused only after a successful save.
            if (SalvarRegistro())
            {
                UteisForms.limparTextBoxes(this);
                ctl_cod_enquadramento_ipi.Focus();
            }
        }

        private bool SalvarRegistro()
        {
            EnquadramentoIpi enquadramento_ipi = new EnquadramentoIpi();

            var retorno = false;
            try
            {
                if (!ValidaCampoObrigatorio()) return false;

                // A non-numeric code such as "A1" makes Convert.ToInt32 throw; the catch reports
                // it and the method returns false.
                enquadramento_ipi.cod_enquadramento_ipi = Convert.ToInt32(ctl_cod_enquadramento_ipi.Text);
                enquadramento_ipi.nome_enquadramento_ipi = ctl_nome_enquadramento_ipi.Text;
                // Cleared before saving so the catch can tell whether the BLL left its own
                // message. If it did, only that message is shown; otherwise the exception message
                // is shown.
                MsgErroException.MensagemException = "";

                retorno = bll.SalvarRegistro((EnquadramentoIpi) enquadramento_ipi, "",  this, Name);
            }
            catch (Exception ex)
            {
                string aviso = "";
                if (MsgErroException.MensagemException == "")
                {
                    aviso = ex.Message;
                }

                MessageBox.Show(MsgErroException.MensagemException + "\n" + aviso, "Aviso", MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }

            return retorno;
        }


        private void excluirRegistro()
        {
            try
            {
                var enquadramento_ipi = new EnquadramentoIpi();
                // This uses the same conversion as SalvarRegistro, so a non-numeric code ends in
                // the catch's message box.
                enquadramento_ipi.cod_enquadramento_ipi = Convert.ToInt32(ctl_cod_enquadramento_ipi.Text);
                if (bll.ExcluirRegistro(enquadramento_ipi, Name))
                {
                  UteisForms.limparTextBoxes(this);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnExcluir_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Confirma a exclusão do Registro " + UteisForms.strDescricao + " ? ", "Excluir registro !",
                MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                excluirRegistro();
            }
        }
    }
}
