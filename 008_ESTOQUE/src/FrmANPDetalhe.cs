/*
 * Edits one ANP record through ANPBLL. Any change to ctl_anp_id, whether typed or passed in Tag on
 * load, triggers a lookup that fills the code and name. Save inserts when the id is empty and
 * updates otherwise, and Delete removes the shown id.
 */
using DAO;
using System;
using System.Windows.Forms;

namespace ESTOQUE
{
  public partial class FrmANPDetalhe : FORMSPADRAO.FrmCadPadraoDetalhes
  {
    private readonly BLL.ANPBLL bll = new BLL.ANPBLL();

    public FrmANPDetalhe()
    {
      InitializeComponent();
      RegisterFocusEvents(Controls);
      selecionaTexto(Controls);
    }

    private void FrmANPDetalhe_Load(object sender, EventArgs e)
    {
      UTEIS.UteisForms.configurarCampos("anp", this);
      // An id passed in Tag is written to ctl_anp_id, and that box's TextChanged event runs the
      // lookup.
      string Ids = Tag?.ToString() ?? "";
      if (Ids != "")
      {
        ctl_anp_id.Text = Ids;
      }
    }

    #region VALIDA_TEXTBOX

    private void ctl_anp_id_KeyPress(object sender, KeyPressEventArgs e)
    {
      // The id box accepts digits, Backspace and comma; any other key is swallowed.
      if (!Char.IsDigit(e.KeyChar) && e.KeyChar != Convert.ToChar(Keys.Back) && e.KeyChar != ',')
      {
        e.Handled = true;
      }
    }

    private void ctl_codigo_anp_KeyPress(object sender, KeyPressEventArgs e)
    {
      // Only digits pass here; with the designer's MaxLength of 2, the code holds at most two
      // digits, such as "07".
      if (!Char.IsDigit(e.KeyChar))
      {
        e.Handled = true;
      }
    }

    #endregion VALIDA_TEXTBOX

    #region LOCALIZA_REGISTRO

    private void ctl_anp_id_TextChanged(object sender, EventArgs e)
    {
      LocalizarRegistro();
    }

    private void LocalizarRegistro()
    {
      // Tag stays "0" if the lookup throws, and is cleared to "" only after a lookup finishes.
      ctl_anp_id.Tag = "0";
      try
      {
        string Ids = ctl_anp_id.Text;
        POJOS.ANP obj = null;

        // The fields are cleared before the lookup and filled only when a record is returned.
        UTEIS.UteisForms.limparTextBoxes(this);

        obj = bll.LocalizarRegistro(Ids);
        if (obj != null)
        {
          ctl_codigo_anp.Text = obj.codigo_anp;
          ctl_nome_anp.Text = obj.nome_anp;
        }
        ctl_anp_id.Tag = "";
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }
    #endregion LOCALIZA_REGISTRO

    #region BOTOES

    private void btnNovo_Click(object sender, EventArgs e)
    {
      UTEIS.UteisForms.limparTextBoxes(this);
      ctl_anp_id.Enabled = false;
      ctl_codigo_anp.Focus();
    }

    private void btnSalvar_Click(object sender, EventArgs e)
    {
      if (SalvarRegistro())
      {
        UTEIS.UteisForms.limparTextBoxes(this);
        ctl_anp_id.Enabled = true;
        ctl_codigo_anp.Focus();
      }
    }

    private bool SalvarRegistro()
    {
      POJOS.ANP obj = new POJOS.ANP();
      string tipoOperacao = null;
      bool Retorno = false;
      if (MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
      {
        try
        {
          // An empty id means a new record ("incluir"). Otherwise the id is parsed and the record
          // is updated ("alterar"), so a non-numeric id throws here and lands in the catch.
          if (string.IsNullOrEmpty(ctl_anp_id.Text))
          {
            tipoOperacao = "incluir";
          }
          else
          {
            tipoOperacao = "alterar";
            obj.anp_id = Int32.Parse(ctl_anp_id.Text);
          }
          obj.codigo_anp = ctl_codigo_anp.Text;
          obj.nome_anp = ctl_nome_anp.Text;

          // This is reset before the save so the catch can tell whether the BLL left its own
          // message; if it did, that message is shown, otherwise the exception's own message is.
          MsgErroException.MensagemException = "";
          Retorno = bll.SalvarRegistro(obj, tipoOperacao, this, this.Name);
        }
        catch (Exception er)
        {
          string msgEr = "";
          if (MsgErroException.MensagemException == "") { msgEr = er.Message; };
          MessageBox.Show(MsgErroException.MensagemException + "\n" + msgEr, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
      }
      // Stays false when the user declines or the save throws; otherwise it holds the BLL's
      // result.
      return Retorno;
    }

    private void btnExcluir_Click(object sender, EventArgs e)
    {
      // Delete does nothing while no id is shown.
      if (ctl_anp_id.Text != "")
      {
        excluirRegistro();
      }
    }

    private void excluirRegistro()
    {
      try
      {
        if (MessageBox.Show("Confirma a exclusão do Registro " + ctl_anp_id.Text + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
        {
          POJOS.ANP obj = new POJOS.ANP();
          obj.anp_id = Convert.ToInt32(ctl_anp_id.Text);
          obj.codigo_anp = ctl_codigo_anp.Text;
          if (bll.ExcluirRegistro(obj, this.Name))
          {
            UTEIS.UteisForms.limparTextBoxes(this);
          }
        }
      }
      catch (Exception er)
      {
        MessageBox.Show(er.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    #endregion BOTOES
  }
}
