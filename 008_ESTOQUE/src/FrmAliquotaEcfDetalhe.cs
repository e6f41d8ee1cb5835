/*
 * Edits one ICMS rate record: it fills the CST and CFOP combos, shows the record whose key is in
 * ctl_aliquota_ecf_id, and saves or deletes it through AliquotaEcfBll. Any write to the key box,
 * whether from the form's Tag on load, from the search dialog or from typing, fires TextChanged,
 * which clears the fields and reloads them from the lookup. Saving checks that the CST and the
 * base reduction agree, asks for confirmation, then inserts when the key is empty or updates
 * otherwise. The final rate box is recomputed whenever the full rate or the reduction text
 * changes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using POJOS;
using DAO;
using BLL;
using UTEIS;
using FORMSPADRAO;
using MaskedNumber;

namespace ESTOQUE
{
   public partial class FrmAliquotaEcfDetalhe : FrmCadPadraoDetalhes
   {
       /// <summary>
       /// Business layer used for lookup, save and delete of the record shown.
       /// </summary>
       readonly AliquotaEcfBll bll = new AliquotaEcfBll();

       #region CONSTRUTOR DO FORMULÁRIO
       public FrmAliquotaEcfDetalhe()
       {
           InitializeComponent();
           RegisterFocusEvents(Controls);
           selecionaTexto(Controls);
       }

       #endregion

       #region EVENTO LOAD

       private void FrmAliquotaEcfDetalhe_Load(object sender, EventArgs e)
       {
           // The combos are filled before any key is assigned, so the SelectedValue writes in
           // LocalizarRegistro have items to match.
           carregaCombo();
           UteisForms.configurarCampos("aliquota_ecf", this);

           // Tag carries the key of the record to open; null or empty opens a blank form. Writing
           // the key fires ctl_aliquota_ecf_id_TextChanged, which loads the record.
           String pk = Tag == null ? "" : Tag.ToString();
           if (pk != "")
           {
              ctl_aliquota_ecf_id.Text = pk;
           }
       }

       #endregion 

       #region CARREGAR COMBOS
       private void carregaCombo()
       {
           try
           {
               // Value member is cod_cst and display is "code - name". SelectedIndex -1 leaves
               // nothing chosen, which SalvarRegistro rejects.
               ctl_cod_cst = UteisForms.carregaCombo("select cod_cst, cod_cst + ' - ' + nome_cst as nome_cst  from cst (NOLOCK)", ctl_cod_cst, "cod_cst", "nome_cst");
               ctl_cod_cst.SelectedIndex = -1;

               // Both CFOP combos use the same query, which keeps only codes whose integer value
               // is above 5000. For example, 5102 is listed and 1102 is not.
               ctl_cfop_venda = UteisForms.carregaCombo("select cfop , cfop + ' - ' + nome_cfop as nome_cfop from cfop (NOLOCK) WHERE CAST(cfop.CFOP AS INTEGER) > 5000 ORDER BY CFOP", ctl_cfop_venda, "cfop", "nome_cfop");                
               ctl_cfop_venda.SelectedIndex = -1;

               ctl_cfop_venda_nfe = UteisForms.carregaCombo("select cfop , cfop + ' - ' + nome_cfop as nome_cfop from cfop (NOLOCK) WHERE CAST(cfop.CFOP AS INTEGER) > 5000 ORDER BY CFOP", ctl_cfop_venda_nfe, "cfop", "nome_cfop");
               ctl_cfop_venda_nfe.SelectedIndex = -1;               
           }
           catch (Exception ex)
           {
               // Any load failure is only shown, so the form stays open with whatever combos were
               // filled before the error.
               MessageBox.Show(ex.Message);
           }
       }
       #endregion

       #region ATIVIDADES DO DETALHE
       private void txtCodigo_KeyPress(object sender, KeyPressEventArgs e)
       {
           // Only digits, the comma and character 8 (backspace) reach the box; every other key is
           // swallowed by setting Handled.
           if (!char.IsDigit(e.KeyChar) &&
               e.KeyChar != Convert.ToChar(',') &&
               e.KeyChar != Convert.ToChar(8))
           {
               e.Handled = true;
           }
       }
       #endregion

       #region MÉTODOS CONTROLES DE SAÍDA
       private void cmbCst_Validating(object sender, System.ComponentModel.CancelEventArgs e)
       {
           // e.Cancel is never set, so the error icon only flags the empty field and focus can
           // still leave it. The other Validating handlers below work the same way.
           if (ctl_cod_cst.Text.Trim().Length == 0)
           {
               errorProvider1.SetError(ctl_cod_cst, "Informe o Código do CST - Campo obrigatório!");
           }
           else
           {
               errorProvider1.SetError(ctl_cod_cst, "");
           }
       }

       private void txtCodAliquota_Validating(object sender, System.ComponentModel.CancelEventArgs e)
       {
           if (ctl_cod_aliquota_ecf.Text.Trim().Length == 0)
           {
               errorProvider1.SetError(ctl_cod_aliquota_ecf, "Informe o Código da Alíquota - Campo obrigatório!");
           }
           else
           {
               errorProvider1.SetError(ctl_cod_aliquota_ecf, "");
           }
       }

       private void txtNome_Validating(object sender, CancelEventArgs e)
       {
           if (ctl_nome_aliquota_ecf.Text.Trim().Length == 0)
           {
               errorProvider1.SetError(ctl_nome_aliquota_ecf, "Informe o Nome da Alíquota ECF - Campo obrigatório!");
           }
           else
           {
               errorProvider1.SetError(ctl_nome_aliquota_ecf, "");
           }
       }

       private void txtIcms_Validating(object sender, System.ComponentModel.CancelEventArgs e)
       {
           if (ctl_icms.Text.Trim().Length == 0)
           {
               errorProvider1.SetError(ctl_icms, "Informe o valor da Alíquota - Campo obrigatório!");
           }
           else
           {
               errorProvider1.SetError(ctl_icms, "");
           }
       }
       #endregion

       #region EVENTOS DOS BOTÕES
       private void FrmAliquotaEcfDetalhe_Activated(object sender, EventArgs e)
       {
       }

       private void btnNovo_Click(object sender, EventArgs e)
       {
           UteisForms.limparTextBoxes(this);
           // The key box stays disabled, and SalvarRegistro treats an empty key as an insert.
           ctl_aliquota_ecf_id.Enabled = false;
           ctl_cod_cst.Focus();
       }

       private void btnSalvar_Click(object sender, EventArgs e)
       {
           // Only after a successful save is the form cleared and the key box re-enabled for the
           // next lookup.
           if (SalvarRegistro())
           {
               UteisForms.limparTextBoxes(this);
               ctl_aliquota_ecf_id.Enabled = true;
               ctl_aliquota_ecf_id.Focus();
           }
       }

       #endregion

       #region MÉTODO PARA SALVAR O REGISTRO
       private bool SalvarRegistro()
       {
           AliquotaEcf aliquota = new AliquotaEcf();
           string tipoSalvar = null;
           Boolean retorno = false;

           // This check must come first, because the CST rules and the field copy below call
           // SelectedValue.ToString() and need a selection.
           if (ctl_cod_cst.SelectedIndex == -1)
           {
               MessageBox.Show("Informe um CST !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
               return false;
           }

           //relaciona Cst com redução de base
           if (ctl_reducao_base_calculo.Value > 0)
           {
               if (ctl_cod_cst.SelectedValue.ToString() != "020" && ctl_cod_cst.SelectedValue.ToString() != "070" )
               {
                   MessageBox.Show("CST incompatível com Redução de Base !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                   return false;
               }
           }
           else
           {
               if (ctl_cod_cst.SelectedValue.ToString() == "020" || ctl_cod_cst.SelectedValue.ToString() == "070")
               {
                   MessageBox.Show("CST necessita de Redução de Base !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                   return false;
               }
           }
           

           // If the user answers No, nothing is written and retorno stays false.
           if (MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
           {
               try
               {
                   // An empty key means insert. Otherwise it is an update, and only then are the
                   // change timestamp, the changing user and the parsed key filled in.
                   if (string.IsNullOrEmpty(ctl_aliquota_ecf_id.Text))
                   {
                       tipoSalvar = "incluir";
                   }
                   else
                   {
                       tipoSalvar = "alterar";
                       aliquota.data_ultima_alteracao = UteisForms.DataServidor();
                       aliquota.usuario_alteracao_id = ConfigRetaguarda.IdUsuario;                       
                       aliquota.aliquota_ecf_id = int.Parse(ctl_aliquota_ecf_id.Text);
                   }
                   aliquota.cbenef = ctl_cbenef.Text;
                   aliquota.reducao_base_calculo = ctl_reducao_base_calculo.Value;
                   aliquota.cod_cst = ctl_cod_cst.SelectedValue.ToString();
                   aliquota.nome_aliquota_ecf = ctl_nome_aliquota_ecf.Text;
                   aliquota.cod_aliquota_ecf = ctl_cod_aliquota_ecf.Text;
                   aliquota.icms = Convert.ToDecimal(ctl_icms.Text);
                   aliquota.cfop_venda = ctl_cfop_venda.SelectedValue.ToString();
                   aliquota.cfop_venda_nfe = ctl_cfop_venda_nfe.SelectedValue.ToString();
                   aliquota.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;

                   // The shared message is reset before the call so the catch block can tell
                   // whether the business layer supplied its own text. If it did, only that text
                   // is shown; if not, ex.Message is shown.
                   MsgErroException.MensagemException = "";

                   // The business layer's result is returned, and btnSalvar_Click clears the form
                   // only when it is true.
                   retorno = bll.SalvarRegistro(aliquota, tipoSalvar, this, Name);

               }
               catch (Exception ex)
               {
                   String erroBll = "";
                   if (MsgErroException.MensagemException == "")
                   {
                       erroBll = ex.Message;
                   }
                   MessageBox.Show(MsgErroException.MensagemException + "\n" + erroBll, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
               }
           }
           return retorno;
       }
       #endregion

       #region BOTÕES DE PESQUISAS
       private void txtCodAliquota_KeyDown(object sender, KeyEventArgs e)
       {
           // F2 in the rate code box opens the same search as the search button.
           if (e.KeyCode == Keys.F2)
           {
               carregaPesquisa();
           }
       }

       private void carregaPesquisa()
       {
           // Maps the search field labels to the aliquota_ecf columns they filter.
           Hashtable hs = new Hashtable
           {
               {"Código", "aliquota_ecf_id"},
               {"Código Alíquota", "cod_aliquota_ecf"}
           };

           // Column layout for the result grid: Id is 90 wide and Código Alíquota is 200 wide.
           FormataColunaDataGrid formataGrid = new FormataColunaDataGrid();
           List<FormataColunaDataGrid> formataColunaGrid = new List<FormataColunaDataGrid>();

           formataGrid = new FormataColunaDataGrid();
           formataGrid.NomeColuna = "Id";
           formataGrid.TamanhoColuna = "90";
           formataGrid.FormatoColuna = "";
           formataGrid.InvisivelColuna = "";
           formataGrid.TravarColuna = "";
           formataGrid.AlinharColuna = "X";
           formataColunaGrid.Add(formataGrid);

           formataGrid = new FormataColunaDataGrid();
           formataGrid.NomeColuna = "Código Alíquota";
           formataGrid.TamanhoColuna = "200";
           formataGrid.FormatoColuna = "";
           formataGrid.InvisivelColuna = "";
           formataGrid.TravarColuna = "";
           formataGrid.AlinharColuna = "";
           formataColunaGrid.Add(formataGrid);

           string sql =
               " SELECT aliquota_ecf_id , cod_aliquota_ecf " +
               " FROM aliquota_ecf  (NOLOCK) " ;

           // The current rate code text is passed to the dialog as the starting value, and the
           // dialog is shown modally.
           FrmPesquisaPadrao pesquisa = new FrmPesquisaPadrao("FrmAliquotaEcfDetalhe", "detalhe", hs, ctl_cod_aliquota_ecf.Text, "Código Alíquota", "aliquota_ecf",
                                                              "", "", "", "", "txtCodAliquota", "TextBox", formataColunaGrid, sql, "Código Alíquota",
                                                              "cod_aliquota_ecf", 0, "R", true);
           pesquisa.ShowDialog();

           // A non-empty shared selection is written into the key box, which fires TextChanged and
           // loads that record. Focus then returns to the code box either way.
           if (ConfiguracaoSistema.CodigoSelecionado != "")
           {
              ctl_aliquota_ecf_id.Text = ConfiguracaoSistema.CodigoSelecionado;
           }
           ctl_cod_aliquota_ecf.Focus();
       }

       private void btnPesquisar_Click(object sender, EventArgs e)
       {
           carregaPesquisa();
       }

       private void txtCfop_Validating(object sender, System.ComponentModel.CancelEventArgs e)
       {
           if (ctl_cfop_venda.Text.Trim().Length == 0)
           {
               errorProvider1.SetError(ctl_cfop_venda, "Informe o CFOP - Campo obrigatório!");
           }
           else
           {
               errorProvider1.SetError(ctl_cfop_venda, "");
           }
       }
       #endregion

       #region EVENTOS DO CONTROLE
       private void ctl_aliquota_ecf_id_TextChanged(object sender, EventArgs e)
       {
           // This runs on every change, including each keystroke and every programmatic write, so
           // each change triggers a fresh lookup.
           LocalizarRegistro();
       }

       private void LocalizarRegistro()
       {
           // Tag is "0" while the lookup runs and becomes "" only when it finishes without an
           // exception, so a failed lookup leaves "0".
           this.ctl_aliquota_ecf_id.Tag = "0";
           try
           {
              string id = ctl_aliquota_ecf_id.Text;
              AliquotaEcf aliquota = null;

              // The fields are cleared before the lookup, so a key with no record (null result)
              // leaves them empty.
              UteisForms.limparTextBoxes(this);

              aliquota = bll.LocalizarRegistro(id);
             
              if (aliquota != null)
               {
                   ctl_cod_cst.SelectedValue = aliquota.cod_cst;
                   ctl_cod_aliquota_ecf.Text = aliquota.cod_aliquota_ecf;
                   ctl_nome_aliquota_ecf.Text = aliquota.nome_aliquota_ecf;
                   // The full rate is set before the reduction, so the recalculation fired by the
                   // reduction text uses the loaded rate.
                   ctl_icms.Text = aliquota.icms.ToString();
                   ctl_cfop_venda.SelectedValue = Convert.ToUInt32(aliquota.cfop_venda);
                   ctl_cfop_venda_nfe.SelectedValue = Convert.ToUInt32(aliquota.cfop_venda_nfe);
                   ctl_reducao_base_calculo.Text = aliquota.reducao_base_calculo.ToString();
                   ctl_cbenef.Text = aliquota.cbenef.ToString();                  
               }
               this.ctl_aliquota_ecf_id.Tag = "";
           }
           catch (Exception er)
           {
               MessageBox.Show(er.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
           }
       }
       #endregion

       #region EXCLUIR O REGISTRO
       private void btnExcluir_Click(object sender, EventArgs e)
       {
           // Delete is offered only when a key is loaded. The empty-key case does nothing.
           if (ctl_aliquota_ecf_id.Text != "")
           {
               excluirRegistro();
           }
       }

       private void excluirRegistro()
       {
           try
           {
               // Only the key, the name and the acting user are sent. The fields are cleared only
               // when the business layer reports success.
               if (MessageBox.Show("Confirma a exclusão do Registro " + ctl_aliquota_ecf_id.Text + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
               {
                   AliquotaEcf aliquota = new AliquotaEcf();
                   aliquota.aliquota_ecf_id = Convert.ToInt32(ctl_aliquota_ecf_id.Text);
                   aliquota.nome_aliquota_ecf = ctl_nome_aliquota_ecf.Text;
                   aliquota.usuario_alteracao_id =  ConfigRetaguarda.IdUsuario;
                   
                   if (bll.ExcluirRegistro(aliquota, Name))
                   {
                       UteisForms.limparTextBoxes(this);
                   }
               }
           }
           catch (Exception er)
           {
               MessageBox.Show(er.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
           }
       }
       #endregion

       private void ctl_reducao_base_calculo_TextChanged(object sender, EventArgs e)
       {
           CalculaICMSReduzido();
       }

       /// <summary>
       /// Final rate = full rate − full rate × reduction / 100. For example, 18 with a 20 reduction
       /// gives 18 − 3.6 = 14.4. With no reduction, the full rate text is copied unchanged.
       /// </summary>
       private void CalculaICMSReduzido()
       {
           if (ctl_reducao_base_calculo.Value > 0)
           {
               ctl_aliquota_reduzida.Text = (ctl_icms.Value - ((ctl_icms.Value * ctl_reducao_base_calculo.Value) / 100)).ToString();
           }
           else
           {
               ctl_aliquota_reduzida.Text = ctl_icms.Text;
           }
       }

       private void ctl_icms_TextChanged(object sender, EventArgs e)
       {
           // Both the full rate and the reduction handlers call this, so editing either one keeps
           // the final rate current.
           CalculaICMSReduzido();
       }
   }
}
