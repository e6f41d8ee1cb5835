/*
 * Edits one PIS/COFINS credit record on top of the FrmCadPadraoDetalhes base form. On load it sets
 * up the fields and fills the credit combo; if the form's Tag holds a code, it puts that code in
 * the code box. The code box's TextChanged handler then loads the record through the shared BLL.
 * Saving sends "incluir" when the code box is empty and "alterar" when it holds a key. Because the
 * code box drives lookups, every write to its Text reloads the form.
 */
using System;
using System.Windows.Forms;
using DAO;
using FORMSPADRAO;
using POJOS;
using UTEIS;
using BLL;

namespace FISCAL
{
    public partial class FrmCreditoPisCofinsDetalhe : FrmCadPadraoDetalhes
    {
        #region "Instancias"

        /// <summary>
        /// One BLL instance serves lookup, save and delete for the life of the form.
        /// </summary>
        CreditoPisCofinsBll bll = new CreditoPisCofinsBll();
#endregion
        public FrmCreditoPisCofinsDetalhe()
        {
            InitializeComponent();
        }

        private void btnNovo_Click( object sender , EventArgs e )
        {
            
        }

        /// <summary>
        /// Runs on every change of the code box, including the value Load copies from Tag, so each
        /// assignment or keystroke starts a fresh lookup.
        /// </summary>
        private void ctl_tipo_credito_pis_cofins_id_TextChanged( object sender , EventArgs e )
        {
            LocalizarRegistro();
        }

        /// <summary>
        /// Clears the form's text boxes, asks the BLL for the record and copies its fields into the
        /// controls when one is found. With no match the form stays cleared. Exceptions are shown
        /// in a message box and do not propagate.
        /// </summary>
        private void LocalizarRegistro()
        {

            ctl_tipo_credito_pis_cofins_id.Tag = "0";
            try
            {
                // The code is read before the clear below, so it is kept even if the clearing
                // empties this text box.
                string strCodigo = ctl_tipo_credito_pis_cofins_id.Text;
                CreditoPisCofins obj = null;

                UteisForms.limparTextBoxes( this );

                obj = bll.LocalizarRegistro( strCodigo );

                if ( obj != null )
                {
                    ctl_descricao.Text              = obj.descricao;
                    ctl_data_competencia.Text       = obj.data_competencia.ToString();
                    ctl_credito_pis_cofins_id.SelectedValue = obj.credito_pis_cofins_id;
                    ctl_valor_pis.Text              = obj.valor_pis.ToString();
                    ctl_valor_cofins.Text           = obj.valor_cofins.ToString();

                }

            }
            catch ( Exception ex )
            {
                MessageBox.Show( ex.Message , "Aviso" , MessageBoxButtons.OK , MessageBoxIcon.Error );
            }

        }

        /// <summary>
        /// Resets the form for the next entry only after a successful save, and re-enables the code
        /// box that the designer leaves disabled. A declined or failed save keeps the typed values.
        /// </summary>
        private void btnSalvar_Click( object sender , EventArgs e )
        {
            if ( SalvarRegistro() )
            {
                UteisForms.limparTextBoxes( this );

                ctl_tipo_credito_pis_cofins_id.Enabled = true;
                ctl_data_competencia.Focus();
            }
        }

        private bool SalvarRegistro()
        {

            CreditoPisCofins obj = new CreditoPisCofins();
            string Acao = null;
            bool blnRetorno = false;

            if ( MessageBox.Show( "Deseja salvar as informações? " , 
                                  "Salvar informações!" ,
                                  MessageBoxButtons.YesNo , 
                                  MessageBoxIcon.Warning )
                        == DialogResult.Yes )
            {
                Cursor = Cursors.WaitCursor;
                                
                try
                {
                    // An empty code means a new record; otherwise the text is parsed as the key
                    // and the audit fields are set. For example, "12" gives "alterar" with key 12,
                    // while "A1" makes Int32.Parse throw and lands in the catch.
                    if ( string.IsNullOrEmpty( ctl_tipo_credito_pis_cofins_id.Text ) )
                    {
                        Acao = "incluir";
                    }
                    else
                    {
                        Acao = "alterar";
                        obj.data_ultima_alteracao = UteisForms.DataServidor();
                        obj.usuario_alteracao_id = ConfigRetaguarda.IdUsuario;
                        obj.tipo_credito_pis_cofins_id = Int32.Parse ( ctl_tipo_credito_pis_cofins_id.Text );
                    }
                    // The date is checked before the other fields are read. An invalid date
                    // returns false without calling the BLL.
                    if ( UteisForms.IsDate ( ctl_data_competencia.Text  ) == true )
                    {
                        obj.data_competencia = Convert.ToDateTime ( ctl_data_competencia.Text );
                    }
                    else
                    {
                        MessageBox.Show("Data da Competência Inválida !" , "Aviso" ,
                        MessageBoxButtons.OK , MessageBoxIcon.Error );
                        return false;
                    }

                    obj.empresa_id = UteisEmpresa.IdEmpresa;
                    obj.descricao = ctl_descricao.Text;
                    obj.valor_pis = ctl_valor_pis.Value;
                    obj.valor_cofins = ctl_valor_cofins.Value;
                    // The credit id stays 0 unless the combo shows text, in which case it takes
                    // the combo's SelectedValue.
                    obj.credito_pis_cofins_id = 0;
                    if ( ctl_credito_pis_cofins_id.Text != "" )
                    {
                        obj.credito_pis_cofins_id = (int) ctl_credito_pis_cofins_id.SelectedValue;
                    }
                    obj.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;

                    // Clearing the shared message first lets the catch tell whether the BLL
                    // recorded its own message. If the message is still empty, the exception's
                    // text is shown instead.
                    MsgErroException.MensagemException = "";
                    blnRetorno = bll.SalvarRegistro( obj , Acao , this , Name );
                    Cursor = Cursors.Default;
                }
                catch ( Exception ex )
                {
                    string strMsgSuporte = "";

                    if ( MsgErroException.MensagemException == "" )
                    {
                        strMsgSuporte = ex.Message;
                    }
                   
                    Cursor = Cursors.Default;

                    MessageBox.Show( MsgErroException.MensagemException + "\n" + strMsgSuporte , "Aviso" ,
                          MessageBoxButtons.OK , MessageBoxIcon.Error );
                }
            }

            return blnRetorno;

        }

        private void btnExcluir_Click( object sender , EventArgs e )
        {

            if ( ctl_tipo_credito_pis_cofins_id.Text != "")
            {
                excluirRegistro();
            }

        }

        /// <summary>
        /// After confirmation, sends the key and description to the BLL and clears the text boxes
        /// only on success. A non-numeric code makes Convert.ToInt32 throw, and the error is shown
        /// in a message box.
        /// </summary>
        private void excluirRegistro()
        {
            try
            {
                if ( MessageBox.Show( "Confirma a exclusão do Registro " + ctl_tipo_credito_pis_cofins_id.Text + " ? " , "Excluir registro !" ,
                    MessageBoxButtons.YesNo , MessageBoxIcon.Warning ) == DialogResult.Yes )
                {

                    CreditoPisCofins obj = new CreditoPisCofins();
                    obj.tipo_credito_pis_cofins_id = Convert.ToInt32( ctl_tipo_credito_pis_cofins_id.Text );
                    obj.descricao = ctl_descricao.Text;

                    if ( bll.ExcluirRegistro( obj , Name ) == true )
                    {
                        UteisForms.limparTextBoxes( this );
                    }

                }
            }
            catch ( Exception ex )
            {
                MessageBox.Show( ex.Message , "Aviso" , MessageBoxButtons.OK , MessageBoxIcon.Error );
            }

        }

        /// <summary>
        /// The combo is filled before the code is set, so the lookup that the assignment triggers
        /// can select the record's credit item. A null or empty Tag leaves the form as a new
        /// record.
        /// </summary>
        private void FrmCreditoPisCofinsDetalhe_Load( object sender , EventArgs e )
        {
            UteisForms.configurarCampos( "tipo_credito_pis_cofins_apuracao" , this );
            carregaCombo();
            var strCodigo = Tag != null ? Tag.ToString() : "";

            if ( strCodigo != "" )
            {
                ctl_tipo_credito_pis_cofins_id.Text = strCodigo;
            }
            
        }

        /// <summary>
        /// Loads ids from tipo_credito_pis_cofins with "code - name" display text, ordered by code.
        /// The field is then replaced by the control the helper returns. Errors only show a
        /// message.
        /// </summary>
        private void carregaCombo()
        {
            try
            {

                ctl_credito_pis_cofins_id = UteisForms.carregaCombo("SELECT tipo_credito_pis_cofins_id , " +
                        "tipo_credito_pis_cofins + ' - ' + nome_tipo_credito_pis_cofins  AS desc_cred " +
                        "FROM tipo_credito_pis_cofins (NOLOCK) ORDER BY tipo_credito_pis_cofins " ,
                        ctl_credito_pis_cofins_id , "tipo_credito_pis_cofins_id" , "desc_cred" );

                ctl_credito_pis_cofins_id.SelectedValue = -1;

            }
            catch ( Exception ex )
            {
                MessageBox.Show( ex.Message );
            }

        }



    }
}
