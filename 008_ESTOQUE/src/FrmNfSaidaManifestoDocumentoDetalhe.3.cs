/*
 * Handles data entry for a manifest document's header and its child sections (CT-e key, route
 * state, loading and unloading points, vehicle, driver and contracting party) on a detail form.
 * Pressing Enter in certain fields first checks SituacaoNota, then calls SalvarRegistro with a
 * section name. SalvarRegistro validates that section's fields, builds the header object and six
 * child objects, and hands them all to the BLL layer's SalvaNota in one call. After a successful
 * save, the form clears its text boxes and restores the manifest id from the IdManifesto field, so
 * later sections are saved against the same header. Code boxes for municipality, vehicle and
 * driver look up a display name on every text change, F2 or Enter opens a modal search whose pick
 * comes back through ConfiguracaoSistema.CodigoSelecionado, and leaving a code box whose name
 * stayed empty rejects the code.
 */
namespace ESTOQUE
{
    #region Bibliotecas
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Windows.Forms;

    using FORMSPADRAO;

    using UTEIS;

    using POJOS;

    using BLL;

    using DAO;
    #endregion
    public partial class FrmNfSaidaManifestoDocumentoDetalhe : FrmCadPadraoDetalhes
    {

        /// <summary>
        /// Saves either the whole manifest with its child sections (Tipo 0) or only the header
        /// number (Tipo 1), and returns true only when the BLL call reports success. Situacao picks
        /// which section's required fields are checked: "" checks all of them, while "Cte",
        /// "Percurso", "Carregamento", "Descarregamento", "Motorista" or "Veiculo" checks only that
        /// one. It returns false without saving when the generic required-field check fails, the
        /// user answers No, a section check fails or an exception is caught. A Tipo other than 0 or
        /// 1 saves nothing and returns false.
        /// </summary>
        private bool SalvarRegistro(int Tipo, string Situacao)
        {

            // The form-wide required-field check runs before the confirmation dialog, so the user
            // is never asked to confirm while marked fields are missing.
            if (!ValidaCampoObrigatorio())
                return false;

            // A single header object is filled here and passed to SalvaNota or AlterarCabecalho,
            // depending on Tipo.
            POJOS.NfSaidaManifestoDocumento obj = new NfSaidaManifestoDocumento();

            // acao tells the BLL layer whether the header row is new ("incluir") or an update
            // ("alterar"); each child section below uses the same two words in its own acao
            // variable.
            string acao = null;

            // Stays false unless SalvaNota or AlterarCabecalho returns true, so every early
            // return, a No answer and a caught exception all report failure to the caller.
            bool gravou = false;

            // Answering No skips the whole try block and falls through to return gravou, which is
            // still false.
            if (MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {

                try
                {

                    
                   

                    // An empty hidden id box means the header has not been stored yet. Only the
                    // update path stamps the server date, the current user and the parsed id.
                    // Int32.Parse throws on non-numeric text, and the catch below reports it.
                    if (String.IsNullOrEmpty(ctl_nf_saida_manifesto_documento_id.Text))
                        acao = "incluir";

                    else
                    {
                        acao = "alterar";
                        obj.data_ultima_alteracao = UteisForms.DataServidor();
                        obj.usuario_alteracao_id = ConfigRetaguarda.IdUsuario;
                        obj.nf_saida_manifesto_documento_id = Int32.Parse(ctl_nf_saida_manifesto_documento_id.Text);
                        

                    }

                    // These header fields are copied on every save, whatever Situacao is.
                    // Convert.ToDateTime and Convert.ToInt32 throw on text they cannot parse, for
                    // example an empty qCTe box, and that exception ends the save in the catch
                    // block.
                    obj.modelo           = (ctl_modelo.Text);
                    obj.serie            = (ctl_serie.Text);
                    obj.dhEmi            = (Convert.ToDateTime(ctl_dhEmi.Text));
                    obj.UFIni            = (ctl_UFIni.Text);
                    obj.UFFim            = (ctl_UFFim.Text);
                    obj.vCarga           = (ctl_vCarga.Value);
                    obj.qCarga           = (ctl_qCarga.Value);
                    obj.qCTe             = Convert.ToInt32(ctl_qCTe.Text);
                    obj.qNFe             = Convert.ToInt32(ctl_qNFe.Text);
                    obj.vCarga           = ctl_vCarga.Value;

                   

                    // Only combo positions 1 and 2 set tpEmit, to 1 and 2. Position 0 or no
                    // selection leaves whatever value a new object starts with.
                    if (ctl_tpEmit.SelectedIndex == 1)
                    {
                        obj.tpEmit = 1;
                    }
                    else if (ctl_tpEmit.SelectedIndex == 2)
                    {
                        obj.tpEmit = 2;
                    }

                    // Position 1 gives cUnid "01" and position 2 gives "02"; any other position
                    // leaves cUnid unset on the object.
                    if (ctl_cUnid.SelectedIndex == 1)
                    {
                        obj.cUnid = "01";
                    }
                    else if (ctl_cUnid.SelectedIndex == 2)
                    {
                        obj.cUnid = "02";
                    }

                  


                    // With a product code, the product id and the position of the tipo_carga combo
                    // are saved. Without one, both become 0, except when cUnid position 1 is
                    // chosen, which makes the product required and stops the save.
                    if (ctl_produto_id.Text != "")
                    {
                        obj.produto_id        = Convert.ToInt32(ctl_produto_id.Text);
                        obj.tipo_carga        = ctl_tipo_carga.SelectedIndex;

                    }
                    else
                    {
                        if (ctl_cUnid.SelectedIndex == 1)
                        {
                            MessageBox.Show("Produto Predominante campo obrigatório! ", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return false;
                        }
                       
                        obj.produto_id = 0;
                        obj.tipo_carga = 0;
                    }


                    // The registering user and the company are set on every save, and the three
                    // XML fields are reset to empty strings on both include and update.
                    obj.usuario_cadastro_id   = POJOS.ConfigRetaguarda.IdUsuario;
                    obj.empresa_id            = UteisEmpresa.IdEmpresa;
                    obj.xml_envio             = "";
                    obj.xml_cancelamento      = "";
                    obj.xml_retorno           = "";
                    

                    // Cleared just before the section checks and the BLL call, so the catch block
                    // can tell whether the lower layers stored their own message during this
                    // attempt.
                    MsgErroException.MensagemException = "";

                    // Tipo 0 is the full save used by the Enter handlers below.
                    if (Tipo == 0)
                    {

                        // Each of these blocks runs when Situacao is empty or names its section. A
                        // per-section save checks only that section's fields, while an empty
                        // Situacao checks all of them in this order and stops at the first one
                        // missing.
                        if (Situacao == "" || Situacao == "Cte")
                        {
                            if (ctl_chCTe.Text == "")
                            {
                                MessageBox.Show("Chave é campo obrigatório! ", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                return false;
                            }
                        }


                        if (Situacao == "" || Situacao == "Percurso")
                        {
                            if (clt_UFPer.Text == "")
                            {
                                MessageBox.Show("Estado é campo obrigatório! ", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                return false;
                            }

                        }


                        if (Situacao == "" || Situacao == "Carregamento")
                        {
                            if (ctl_cep_carregamento.Text == "")
                            {
                                MessageBox.Show("Cep carregamento é campo obrigatório! ", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                return false;
                            }
                            if (ctl_cMunCarrega.Text == "")
                            {
                                MessageBox.Show("Município é campo obrigatório! ", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                return false;
                            }
                            // The start date must parse as a date, not merely be non-empty.
                            if(!UteisForms.IsDate(ctl_dhIniViagem.Text))
                            {
                                MessageBox.Show("Data é campo obrigatório! ", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                return false;
                            }

                        }

                        if (Situacao == "" || Situacao == "Descarregamento")
                        {

                            if (ctl_cep_descarregamento.Text == "")
                            {
                                MessageBox.Show("Cep Descarregamento é campo obrigatório! ", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                return false;
                            }

                            if (ctl_cMunDescarga.Text == "")
                            {
                                MessageBox.Show("Município é campo obrigatório! ", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                return false;
                            }
                        }

                        if (Situacao == "" || Situacao == "Motorista")
                        {
                            if (ctl_motorista_id.Text == "")
                            {
                                MessageBox.Show("Motorista é campo obrigatório! ", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                return false;
                            }

                        }

                        // For Situacao "Veiculo", the check is that the contratante grid has at
                        // least one row, not that the vehicle box is filled.
                        if (Situacao == "" || Situacao == "Veiculo")
                        {
                            if (gridManifestacaoContratantes.RowCount == 0)
                            {
                                MessageBox.Show("Informe um Contratante ! ", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                return false;
                            }
                        }


                        // The vehicle id itself is required only on a full save with an empty
                        // Situacao.
                        if (Situacao == "" )
                        {
                            if (ctl_veiculo_id.Text == "")
                            {
                                MessageBox.Show("Veículo é campo obrigatório! ", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                return false;
                            }

                        }

                        #region CTE
                        // Each child section below follows the same pattern: a new object,
                        // "incluir" when its hidden id box is empty, otherwise "alterar" with the
                        // id parsed from that box, then its values copied from the form. All six
                        // objects are built on every Tipo 0 save, whatever Situacao is; Situacao
                        // is passed to SalvaNota alongside them.
                        POJOS.NfSaidaManifestoDocumentoCte pojoCte = new NfSaidaManifestoDocumentoCte();
                        string acaoCte = "";

                        // The CT-e row id is read with Convert.ToInt32, so non-numeric text throws
                        // and is reported by the catch block.
                        if (String.IsNullOrEmpty(ctl_nf_saida_manifesto_documento_cte_id.Text))
                            acaoCte = "incluir";

                        else
                        {
                            acaoCte = "alterar";
                            pojoCte.nf_saida_manifesto_documento_cte_id = Convert.ToInt32(ctl_nf_saida_manifesto_documento_cte_id.Text);
                        }

                        pojoCte.chCTe                  = ctl_chCTe.Text;
                        #endregion

                        #region Percurso
                        POJOS.NfSaidaManifestoDocumentoPercurso pojoPercurso = new NfSaidaManifestoDocumentoPercurso();
                        string acaoPercurso = "";

                        if (String.IsNullOrEmpty(ctl_nf_saida_manifesto_documento_percurso_id.Text))
                            acaoPercurso = "incluir";
                        
                        else
                        {
                            acaoPercurso = "alterar";
                            pojoPercurso.nf_saida_manifesto_documento_percurso_id = Convert.ToInt32(ctl_nf_saida_manifesto_documento_percurso_id.Text);
                        }

                        pojoPercurso.UFPer               = clt_UFPer.Text;
                        #endregion

                        #region Carregamento
                        // Loading carries the municipality code, the CEP and, when valid, the trip
                        // start date.
                        POJOS.NfSaidaManifestoDocumentoCarregamento pojoCarregamento = new NfSaidaManifestoDocumentoCarregamento();
                        string acaoCarregamento = "";

                        if (String.IsNullOrEmpty(ctl_nf_saida_manifesto_documento_carregamento_id.Text))
                            acaoCarregamento = "incluir";

                        else
                        {
                            acaoCarregamento = "alterar";
                            pojoCarregamento.nf_saida_manifesto_documento_carregamento_id = Convert.ToInt32(ctl_nf_saida_manifesto_documento_carregamento_id.Text);
                        }

                        pojoCarregamento.cMunCarrega     = ctl_cMunCarrega.Text;
                        pojoCarregamento.cep             = ctl_cep_carregamento.Text;

                        // Guarded because only Carregamento and full saves validate the date; for
                        // other sections the box may be empty, and Convert.ToDateTime would throw
                        // on it. When the text is not a date, dhIniViagem keeps the object's
                        // default value.
                        if (UteisForms.IsDate(ctl_dhIniViagem.Text))
                        {
                            pojoCarregamento.dhIniViagem     = Convert.ToDateTime(ctl_dhIniViagem.Text);
                            
                        }
                            #endregion

                        #region Descarregamento
                        POJOS.NfSaidaManifestoDocumentoDescarregamento pojoDescarregamento = new NfSaidaManifestoDocumentoDescarregamento();
                        string acaoDescarregamento = "";

                        if (String.IsNullOrEmpty(ctl_nf_saida_manifesto_documento_descarregamento_id.Text))
                            acaoDescarregamento = "incluir";

                        else
                        {
                            acaoDescarregamento = "alterar";
                            pojoDescarregamento.nf_saida_manifesto_documento_descarregamento_id = Convert.ToInt32(ctl_nf_saida_manifesto_documento_descarregamento_id.Text);
                        }

                        pojoDescarregamento.cMunDescarga = ctl_cMunDescarga.Text;
                        pojoDescarregamento.cep          = ctl_cep_descarregamento.Text;
                        #endregion

                        #region Veiculo
                        POJOS.NfSaidaManifestoDocumentoVeiculo pojoVeiculo = new NfSaidaManifestoDocumentoVeiculo();
                        string acaoVeiculo = "";

                        if (String.IsNullOrEmpty(ctl_nf_saida_manifesto_documento_veiculo_id.Text))
                            acaoVeiculo = "incluir";

                        else
                        {
                            acaoVeiculo = "alterar";
                            pojoVeiculo.nf_saida_manifesto_documento_veiculo_id = Convert.ToInt32(ctl_nf_saida_manifesto_documento_veiculo_id.Text);
                        }
                        // Optional ids are converted only when the box has text, because
                        // Convert.ToInt32 throws on an empty string; an empty box leaves the id at
                        // the object's default.
                        if (ctl_veiculo_id.Text != "")
                        {
                            pojoVeiculo.veiculo_id = Convert.ToInt32(ctl_veiculo_id.Text);
                        }
                        // The two checks run in order, so if both boxes are checked, the reboque
                        // value 0 overwrites the tracao value 1. If neither is checked,
                        // tipo_veiculo keeps its default.
                        if (ctl_tracao.Checked == true)
                        {
                            pojoVeiculo.tipo_veiculo = 1;
                        }


                        if (ctl_reboque.Checked == true)
                        {
                            pojoVeiculo.tipo_veiculo = 0;
                           
                        }
                        #endregion

                        #region Motorista
                        POJOS.NfSaidaManifestoDocumentoMotorista pojoMotorista = new NfSaidaManifestoDocumentoMotorista();
                        string acaoMotorista = "";

                        if (String.IsNullOrEmpty(ctl_nf_saida_manifesto_documento_motorista_id.Text))
                            acaoMotorista = "incluir";

                        else
                        {
                            acaoMotorista = "alterar";
                            pojoMotorista.nf_saida_manifesto_documento_motorista_id = Convert.ToInt32(ctl_nf_saida_manifesto_documento_motorista_id.Text);
                        }
                    
                        // As with the vehicle, an empty driver box leaves motorista_id at its
                        // default instead of throwing.
                        if (ctl_motorista_id.Text != "")
                        {
                            pojoMotorista.motorista_id       = Convert.ToInt32(ctl_motorista_id.Text);
                        }
                       
                        #endregion

                        #region Contratante
                        POJOS.NfSaidaManifestoDocumentoContratante pojoContratante = new NfSaidaManifestoDocumentoContratante();
                        string acaoContratante = "";

                        if (String.IsNullOrEmpty(ctl_nf_saida_manifesto_documento_contratante_id.Text))
                            acaoContratante = "incluir";

                        else
                        {
                            acaoContratante = "alterar";
                            pojoContratante.nf_saida_manifesto_documento_contratante_id = Convert.ToInt32(ctl_nf_saida_manifesto_documento_contratante_id.Text);
                        }

                        // The contratante id comes from a single box on the form, not from the
                        // rows of the contratante grid checked above.
                        if (ctl_contratante_id.Text != "")
                        {
                            pojoContratante.contratante_id   = Convert.ToInt32(ctl_contratante_id.Text);
                        }
                    
                        #endregion


                        // One call carries the header and all six child objects with their include
                        // or update flags, plus the form Name and Situacao.
                        gravou = bll.SalvaNota(obj, pojoCte, pojoPercurso, acao, acaoCte, acaoPercurso, Name, Situacao, pojoCarregamento, acaoCarregamento, pojoDescarregamento, acaoDescarregamento, pojoMotorista, acaoMotorista, pojoVeiculo, acaoVeiculo, pojoContratante, acaoContratante);

                        // IdManifesto is read from obj after the call. The Enter handlers copy it
                        // back into the id box once the form's text boxes are cleared, so the next
                        // section is saved against the same header.
                        IdManifesto = obj.nf_saida_manifesto_documento_id;
                    }
                    else if (Tipo == 1)
                    {

                        // Tipo 1 only updates the header: the MDF number and the existing id must
                        // both be numeric, or Convert.ToInt32 throws and the catch shows the
                        // error. The other header fields assigned above go into AlterarCabecalho
                        // with obj.
                        obj.nMDF = Convert.ToInt32(ctl_nMDF.Text);
                        obj.nf_saida_manifesto_documento_id = Convert.ToInt32(ctl_nf_saida_manifesto_documento_id.Text);

                        gravou = bll.AlterarCabecalho(obj, Name);
                    }
                }
                catch (Exception ex)
                {
                    // When the lower layers stored a message, only that message is shown, followed
                    // by a newline. When they did not (empty or null), the exception's own message
                    // is shown after a leading newline.
                    String msgErro = "";

                    if (MsgErroException.MensagemException == "" || MsgErroException.MensagemException == null)
                        msgErro = ex.Message;

                    MessageBox.Show(MsgErroException.MensagemException + "\n" + msgErro, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }


            }
            return gravou;
        }


        /// <summary>
        /// Returns false when UteisForms.campoObrigatorio reports a missing required field on this
        /// form, otherwise true.
        /// </summary>
        private bool ValidaCampoObrigatorio()
        {
            bool retorno = true;

            if (UteisForms.campoObrigatorio(this) == false)
                retorno = false;


            return retorno;
        }


        /// <summary>
        /// Enter saves only the CT-e section. The SituacaoNota check comes first, and a false
        /// result ends the handler before anything is validated or saved.
        /// </summary>
        private void ctl_chCTe_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (!SituacaoNota())
                    return;

                if (SalvarRegistro(0, "Cte") == true)
                {
                    // After a successful save, the text boxes are cleared, the manifest id is put
                    // back from IdManifesto, IdManifesto is reset to 0, and focus returns to the
                    // enabled id box. The same sequence closes each of the five Enter save
                    // handlers in this file.
                    UteisForms.limparTextBoxes(this);
                    ctl_nf_saida_manifesto_documento_id.Text = "";
                    ctl_nf_saida_manifesto_documento_id.Text = IdManifesto.ToString();
                    IdManifesto = 0;
                    ctl_nf_saida_manifesto_documento_id.Enabled = true;
                    ctl_nf_saida_manifesto_documento_id.Focus();
                }
            }
        }

        /// <summary>
        /// Same flow as the CT-e handler, saving only the Percurso section, which requires the
        /// state box.
        /// </summary>
        private void clt_UFPer_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (!SituacaoNota())
                    return;

                if (SalvarRegistro(0, "Percurso") == true)
                {
                    UteisForms.limparTextBoxes(this);
                    ctl_nf_saida_manifesto_documento_id.Text = "";
                    ctl_nf_saida_manifesto_documento_id.Text = IdManifesto.ToString();
                    IdManifesto = 0;
                    ctl_nf_saida_manifesto_documento_id.Enabled = true;
                    ctl_nf_saida_manifesto_documento_id.Focus();
                }
            }
        }

        /// <summary>
        /// Same flow, saving only the Carregamento section, which also requires the CEP, the
        /// municipality code and a valid trip start date.
        /// </summary>
        private void ctl_dhIniViagem_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (!SituacaoNota())
                    return;

                if (SalvarRegistro(0, "Carregamento") == true)
                {
                    UteisForms.limparTextBoxes(this);
                    ctl_nf_saida_manifesto_documento_id.Text = "";
                    ctl_nf_saida_manifesto_documento_id.Text = IdManifesto.ToString();
                    ctl_nf_saida_manifesto_documento_id.Enabled = true;
                    IdManifesto = 0;
                    ctl_nf_saida_manifesto_documento_id.Focus();
                }
            }
        }

        /// <summary>
        /// Enter opens the unloading municipality search only while the code box is still empty, so
        /// Enter on an already resolved name does nothing; F2 opens it every time.
        /// </summary>
        private void ctl_nome_municipio_desgarrega_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter && ctl_cMunDescarga.Text == "")
            {
                carregaPesquisaMunicipio("D");
            }
            if (e.KeyCode == Keys.F2)
            {
                carregaPesquisaMunicipio("D");
            }
        }

        /// <summary>
        /// Enter saves the Veiculo section, which in SalvarRegistro requires at least one
        /// contratante row; F2 opens the vehicle search instead.
        /// </summary>
        private void ctl_nome_veiculo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (!SituacaoNota())
                    return;

                if (SalvarRegistro(0, "Veiculo") == true)
                {
                    UteisForms.limparTextBoxes(this);
                    ctl_nf_saida_manifesto_documento_id.Text = "";
                    ctl_nf_saida_manifesto_documento_id.Text = IdManifesto.ToString();
                    ctl_nf_saida_manifesto_documento_id.Enabled = true;
                    IdManifesto = 0;
                    ctl_nf_saida_manifesto_documento_id.Focus();
                }
            }
            if (e.KeyCode == Keys.F2)
            {
                carregaPesquisaVeiculo();
            }
        }

        /// <summary>
        /// Enter saves the Motorista section, which requires a driver id; F2 opens the driver
        /// search.
        /// </summary>
        private void ctl_nome_motorista_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (!SituacaoNota())
                    return;

               

                if (SalvarRegistro(0, "Motorista") == true)
                {
                    UteisForms.limparTextBoxes(this);
                    ctl_nf_saida_manifesto_documento_id.Text = "";
                    ctl_nf_saida_manifesto_documento_id.Text = IdManifesto.ToString();
                    ctl_nf_saida_manifesto_documento_id.Enabled = true;
                    IdManifesto = 0;
                    ctl_nf_saida_manifesto_documento_id.Focus();
                }
            }
            if (e.KeyCode == Keys.F2)
            {
                carregaPesquisaMotorista();
            }
        }

        /// <summary>
        /// Does nothing until the manifest has an id. After confirmation, the MDF number and series
        /// are placed in FrmGerenciadorMdfe's static NumeroNota and SerieNota before menuPrincipal
        /// opens that form by name, and this form is then disposed.
        /// </summary>
        private void btnMdfe_Click(object sender, EventArgs e)
        {
            if (ctl_nf_saida_manifesto_documento_id.Text != "")
            {
                if (MessageBox.Show("Deseja Transmitir a NFe? ", "Diamante Retaguarda", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    FrmGerenciadorMdfe.NumeroNota = ctl_nMDF.Text;
                    FrmGerenciadorMdfe.SerieNota = ctl_serie.Text;
                    UteisForms.FormPadrao = "ESTOQUE";
                    UTEIS.MenuSistema.menuPrincipal("ESTOQUE.FrmGerenciadorMdfe", "", "RETAGUARDA");
                    Dispose();
                }
            }
        }


        /// <summary>
        /// Lets through only digits, commas and the backspace character (code 8); any other key is
        /// swallowed by setting Handled. The same filter is used on the unloading code, vehicle id
        /// and driver id boxes.
        /// </summary>
        private void ctl_cMunCarrega_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar != ',' && e.KeyChar != 8)
            {
                e.Handled = true;
            }
        }


        /// <summary>
        /// A code with no name beside it means the lookup in TextChanged found no city, so the code
        /// is cleared and focus kept here. Clear also fires TextChanged, which empties the name
        /// box.
        /// </summary>
        private void ctl_cMunCarrega_Leave(object sender, EventArgs e)
        {
            if (ctl_cMunCarrega.Text != "" && ctl_municipio.Text == "")
            {
                MessageBox.Show("Registro não Encontrado!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ctl_cMunCarrega.Clear();
                ctl_cMunCarrega.Focus();
            }
        }

        /// <summary>
        /// Looks up the city on every change, so each typed digit queries the BLL layer; clearing
        /// the box clears the name.
        /// </summary>
        private void ctl_cMunCarrega_TextChanged(object sender, EventArgs e)
        {
            if (ctl_cMunCarrega.Text != "")
            {
                BuscaMunicipio(ctl_cMunCarrega.Text, "C");
            }
            else
            {
                ctl_municipio.Text = "";
            }
        }

        /// <summary>
        /// Tipo "C" writes the found city name to the loading name box and "D" writes it to the
        /// unloading one. A code with no match leaves the name box as it was, and an exception is
        /// logged to the error file and shown.
        /// </summary>
        private void BuscaMunicipio(string CodIbge, string Tipo)
        {
            try
            {
                CidadeBll objBll = new CidadeBll();
                Cidade obj       = new Cidade();

                obj = objBll.LocalizarRegistro(CodIbge);

                if (obj != null)
                {
                    if (Tipo == "C")
                    {
                        ctl_municipio.Text = obj.nome_cidade;
                    }
                    if (Tipo == "D")
                    {
                        ctl_nome_municipio_desgarrega.Text = obj.nome_cidade;
                    }

                }


            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("FrmNfSaidaDetalhes", "BuscaPessoa", ex.Message);
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// F2 always opens the loading municipality search; Enter opens it only while the code box
        /// is empty.
        /// </summary>
        private void ctl_municipio_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                carregaPesquisaMunicipio("C");
            }
            if (e.KeyCode == Keys.Enter && ctl_cMunCarrega.Text == "")
            {
                carregaPesquisaMunicipio("C");
            }
        }

        /// <summary>
        /// Opens the standard search dialog over the cidade table and copies the chosen code into
        /// the loading ("C") or unloading ("D") code box; any other Tipo opens nothing. Writing the
        /// code fires that box's TextChanged, which fills in the city name.
        /// </summary>
        private void carregaPesquisaMunicipio(string Tipo)
        {
            // listaCampo maps each caption shown to the user to its column in the query, and each
            // FormataColunaDataGrid gives one grid column its caption and width. IBGE is the only
            // column given "X" for AlinharColuna.
            System.Collections.Hashtable listaCampo = new Hashtable();

            UTEIS.FormataColunaDataGrid colunaDataGrid = null;
            List<UTEIS.FormataColunaDataGrid> ListacolunaDataGrid = new List<FormataColunaDataGrid>();

            listaCampo.Add("IBGE", "cod_cidade");
            listaCampo.Add("Cidade", "nome_cidade");
            listaCampo.Add("Estado", "estado");


            colunaDataGrid = new FormataColunaDataGrid();
            colunaDataGrid.NomeColuna = "IBGE";
            colunaDataGrid.TamanhoColuna = "90";
            colunaDataGrid.FormatoColuna = "";
            colunaDataGrid.InvisivelColuna = "";
            colunaDataGrid.TravarColuna = "";
            colunaDataGrid.AlinharColuna = "X";
            ListacolunaDataGrid.Add(colunaDataGrid);

            colunaDataGrid = new FormataColunaDataGrid();
            colunaDataGrid.NomeColuna = "Cidade";
            colunaDataGrid.TamanhoColuna = "300";
            colunaDataGrid.FormatoColuna = "";
            colunaDataGrid.InvisivelColuna = "";
            colunaDataGrid.TravarColuna = "";
            colunaDataGrid.AlinharColuna = "";
            ListacolunaDataGrid.Add(colunaDataGrid);

            colunaDataGrid = new FormataColunaDataGrid();
            colunaDataGrid.NomeColuna = "Estado";
            colunaDataGrid.TamanhoColuna = "70";
            colunaDataGrid.FormatoColuna = "";
            colunaDataGrid.InvisivelColuna = "";
            colunaDataGrid.TravarColuna = "";
            colunaDataGrid.AlinharColuna = "";

            ListacolunaDataGrid.Add(colunaDataGrid);


            // The query lists every city. The current text of the matching name box is passed to
            // the dialog with it.
            string sqlPopulaGrid = " SELECT cod_cidade , nome_cidade , estado FROM cidade (NOLOCK) ";


            if (Tipo == "C")
            {
                FORMSPADRAO.FrmPesquisaPadrao tela = new FORMSPADRAO.FrmPesquisaPadrao("FrmNfSaidaManifestoDocumentoDetalhe", "detalhe", listaCampo,
               ctl_municipio.Text, "IBGE", "cidade",
                   ListacolunaDataGrid, sqlPopulaGrid, "Cidade", "nome_cidade", 0, "R", "", true);

                // ShowDialog blocks until the search closes, so CodigoSelecionado is read only
                // after the user has picked a row or left.
                tela.ShowDialog();

                // The chosen code comes back through the static
                // ConfiguracaoSistema.CodigoSelecionado, not from the dialog object.
                ctl_cMunCarrega.Text = POJOS.ConfiguracaoSistema.CodigoSelecionado;
                ctl_cMunCarrega.Focus();
            }
            if (Tipo == "D")
            {
                FORMSPADRAO.FrmPesquisaPadrao tela = new FORMSPADRAO.FrmPesquisaPadrao("FrmNfSaidaManifestoDocumentoDetalhe", "detalhe", listaCampo,
                ctl_nome_municipio_desgarrega.Text, "IBGE", "cidade",
                    ListacolunaDataGrid, sqlPopulaGrid, "Cidade", "nome_cidade", 0, "R", "", true);

                tela.ShowDialog();

                ctl_cMunDescarga.Text = POJOS.ConfiguracaoSistema.CodigoSelecionado;
                ctl_cMunDescarga.Focus();

            }
        }


        /// <summary>
        /// Same pattern over the veiculo table with code and name columns. The picked code goes to
        /// ctl_veiculo_id, whose TextChanged then loads the vehicle name.
        /// </summary>
        private void carregaPesquisaVeiculo()
        {
            System.Collections.Hashtable listaCampo = new Hashtable();

            UTEIS.FormataColunaDataGrid colunaDataGrid = null;
            List<UTEIS.FormataColunaDataGrid> ListacolunaDataGrid = new List<FormataColunaDataGrid>();

            listaCampo.Add("Código", "veiculo_id");
            listaCampo.Add("Veículo", "nome_veiculo");

            colunaDataGrid = new FormataColunaDataGrid();
            colunaDataGrid.NomeColuna = "Código";
            colunaDataGrid.TamanhoColuna = "90";
            colunaDataGrid.FormatoColuna = "";
            colunaDataGrid.InvisivelColuna = "";
            colunaDataGrid.TravarColuna = "";
            colunaDataGrid.AlinharColuna = "X";
            ListacolunaDataGrid.Add(colunaDataGrid);

            colunaDataGrid = new FormataColunaDataGrid();
            colunaDataGrid.NomeColuna = "Veículo";
            colunaDataGrid.TamanhoColuna = "300";
            colunaDataGrid.FormatoColuna = "";
            colunaDataGrid.InvisivelColuna = "";
            colunaDataGrid.TravarColuna = "";
            colunaDataGrid.AlinharColuna = "";

            ListacolunaDataGrid.Add(colunaDataGrid);


            string sqlPopulaGrid = " SELECT veiculo_id , nome_veiculo FROM veiculo (NOLOCK) ";



            FORMSPADRAO.FrmPesquisaPadrao tela = new FORMSPADRAO.FrmPesquisaPadrao("FrmNfSaidaManifestoDocumentoDetalhe", "detalhe", listaCampo,
            ctl_nome_veiculo.Text, "Veículo", "veiculo",
               ListacolunaDataGrid, sqlPopulaGrid, "Veículo", "nome_veiculo", 0, "R", "", true);

            // The dialog is modal, so the id box below is written only after the search window
            // closes.
            tela.ShowDialog();

            ctl_veiculo_id.Text = POJOS.ConfiguracaoSistema.CodigoSelecionado;
            ctl_veiculo_id.Focus();
          
        }

        /// <summary>
        /// Same pattern over the motorista table with code, CPF and name columns. The pick goes to
        /// ctl_motorista_id, whose TextChanged loads the driver name.
        /// </summary>
        private void carregaPesquisaMotorista()
        {
            System.Collections.Hashtable listaCampo = new Hashtable();

            UTEIS.FormataColunaDataGrid colunaDataGrid = null;
            List<UTEIS.FormataColunaDataGrid> ListacolunaDataGrid = new List<FormataColunaDataGrid>();

            listaCampo.Add("Código", "motorista_id");
            listaCampo.Add("CPF", "cpf");
            listaCampo.Add("Motorista", "nome_motorista");

            colunaDataGrid = new FormataColunaDataGrid();
            colunaDataGrid.NomeColuna = "Código";
            colunaDataGrid.TamanhoColuna = "90";
            colunaDataGrid.FormatoColuna = "";
            colunaDataGrid.InvisivelColuna = "";
            colunaDataGrid.TravarColuna = "";
            colunaDataGrid.AlinharColuna = "X";
            ListacolunaDataGrid.Add(colunaDataGrid);

            colunaDataGrid = new FormataColunaDataGrid();
            colunaDataGrid.NomeColuna = "CPF";
            colunaDataGrid.TamanhoColuna = "120";
            colunaDataGrid.FormatoColuna = "";
            colunaDataGrid.InvisivelColuna = "";
            colunaDataGrid.TravarColuna = "";
            colunaDataGrid.AlinharColuna = "";
            ListacolunaDataGrid.Add(colunaDataGrid);

            colunaDataGrid = new FormataColunaDataGrid();
            colunaDataGrid.NomeColuna = "Motorista";
            colunaDataGrid.TamanhoColuna = "300";
            colunaDataGrid.FormatoColuna = "";
            colunaDataGrid.InvisivelColuna = "";
            colunaDataGrid.TravarColuna = "";
            colunaDataGrid.AlinharColuna = "";

            ListacolunaDataGrid.Add(colunaDataGrid);


            string sqlPopulaGrid = " SELECT motorista_id , cpf , nome_motorista  FROM motorista (NOLOCK) ";


            
            FORMSPADRAO.FrmPesquisaPadrao tela = new FORMSPADRAO.FrmPesquisaPadrao("FrmNfSaidaManifestoDocumentoDetalhe", "detalhe", listaCampo,
            ctl_nome_motorista.Text, "Motorista", "motorista",
                ListacolunaDataGrid, sqlPopulaGrid, "Motorista", "nome_motorista", 0, "R", "", true);

            tela.ShowDialog();

            ctl_motorista_id.Text = POJOS.ConfiguracaoSistema.CodigoSelecionado;
            ctl_motorista_id.Focus();

            
        }



        /// <summary>
        /// Unloading counterpart of the loading code handler: each change looks up the city with
        /// Tipo "D", and an empty box clears the name.
        /// </summary>
        private void ctl_cMunDescarga_TextChanged(object sender, EventArgs e)
        {
            if (ctl_cMunDescarga.Text != "")
            {
                BuscaMunicipio(ctl_cMunDescarga.Text, "D");
            }
            else
            {
                ctl_nome_municipio_desgarrega.Text = "";
            }
        }

        /// <summary>
        /// Rejects an unloading code whose lookup left the name empty, clearing the code and
        /// keeping focus here.
        /// </summary>
        private void ctl_cMunDescarga_Leave(object sender, EventArgs e)
        {
            if (ctl_cMunDescarga.Text != "" && ctl_nome_municipio_desgarrega.Text == "")
            {
                MessageBox.Show("Registro não Encontrado!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ctl_cMunDescarga.Clear();
                ctl_cMunDescarga.Focus();
            }
        }


        private void ctl_cMunDescarga_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar != ',' && e.KeyChar != 8)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Same rejection for a vehicle id with no name found. Clearing the box fires TextChanged,
        /// which empties the name.
        /// </summary>
        private void ctl_veiculo_id_Leave(object sender, EventArgs e)
        {
            if (ctl_veiculo_id.Text != "" && ctl_nome_veiculo.Text == "")
            {
                MessageBox.Show("Registro não Encontrado!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ctl_veiculo_id.Clear();
                ctl_veiculo_id.Focus();
            }
        }

        private void ctl_veiculo_id_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar != ',' && e.KeyChar != 8)
            {
                e.Handled = true;
            }
        }


        /// <summary>
        /// Looks up the vehicle on each change; an empty box clears the name.
        /// </summary>
        private void ctl_veiculo_id_TextChanged(object sender, EventArgs e)
        {
            if (ctl_veiculo_id.Text != "")
            {
                BuscaVeiculo(ctl_veiculo_id.Text);
            }
            else
            {
                ctl_nome_veiculo.Text = "";
            }
        }

        /// <summary>
        /// Fills the vehicle name when a record is found. No match leaves the name box unchanged,
        /// and an exception is logged and shown.
        /// </summary>
        private void BuscaVeiculo(string IdVeiculo)
        {
            try
            {
                BLL.VeiculoBll objBll    = new BLL.VeiculoBll();
                POJOS.Veiculo obj        = new POJOS.Veiculo();
                
               obj = objBll.LocalizarRegistro(IdVeiculo);

                if (obj != null)
                {
                    ctl_nome_veiculo.Text = obj.nome_veiculo;

                }


            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("FrmNfSaidaDetalhes", "BuscaPessoa", ex.Message);
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Looks up the driver on each change; an empty box clears the driver name.
        /// </summary>
        private void ctl_motorista_id_TextChanged(object sender, EventArgs e)
        {
            if (ctl_motorista_id.Text != "")
            {
                BuscaMotorista(ctl_motorista_id.Text);
            }
            else
            {
                ctl_nome_motorista.Text = "";
            }
        }


        /// <summary>
        /// Fills the driver name when a record is found. No match leaves the name box unchanged,
        /// and an exception is logged and shown.
        /// </summary>
        private void BuscaMotorista(string IdMotorista)
        {
            try
            {
                BLL.MotoristaBll objBll = new BLL.MotoristaBll();
                POJOS.Motorista obj = new POJOS.Motorista();

                obj = objBll.LocalizarRegistro(IdMotorista);

                if (obj != null)
                {
                    ctl_nome_motorista.Text = obj.nome_motorista;
                }


            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("FrmNfSaidaDetalhes", "BuscaPessoa", ex.Message);
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Rejects a driver id whose lookup left the name empty, clearing the id and keeping focus
        /// here.
        /// </summary>
        private void ctl_motorista_id_Leave(object sender, EventArgs e)
        {
            if (ctl_motorista_id.Text != "" && ctl_nome_motorista.Text == "")
            {
                MessageBox.Show("Registro não Encontrado!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ctl_motorista_id.Clear();
                ctl_motorista_id.Focus();
            }
        }

        private void ctl_motorista_id_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar != ',' && e.KeyChar != 8)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Looks up the model through BuscaModelo on every change; an empty box clears the model
        /// label.
        /// </summary>
        private void ctl_modelo_TextChanged(object sender, EventArgs e)
        {
            if (ctl_modelo.Text != "")
            {
                BuscaModelo(ctl_modelo.Text);
            }
            else
            {
                lbl_nome_modelo.Text = "";
            }
        }


    } //Classe
}
