/*
 * Runs a WinForms detail form for creating, loading, editing and deleting chart-of-accounts
 * records through PlanoContaBll. A record is loaded by writing its id into the id text box, either
 * on load from the form's Tag or by pressing Enter in the account-code box. The TextChanged
 * handler then runs LocalizarRegistro, which fills the controls from the business layer. On save,
 * SalvarRegistro maps the radio buttons and check boxes to single-letter codes and builds a new
 * account code from the chosen parent. The static CodPai and Acao properties are shared by every
 * instance of the form and steer what happens after a save and how a record is loaded.
 */
using BLL;
using System.Drawing;

namespace FORMS
{
    using FORMSPADRAO;
    using POJOS;
    using System;
    using System.Windows.Forms;
    using UTEIS;

    public class FrmPlanoContaDetalhe : FrmCadPadraoDetalhes
    {
        private System.ComponentModel.IContainer components;
        private CheckBox ctl_fluxocaixa_conta;
        private GroupBox gbTipoDespesa;
        private RadioButton ctl_fixa;
        private RadioButton ctl_variavel;
        private GroupBox gbClassificacao;
        private RadioButton ctl_despesa;
        private RadioButton ctl_receita;
        private GroupBox gbTipo;
        private RadioButton ctl_sintetico;
        private RadioButton ctl_analitico;
        private Label lbl_codpai_conta;
        /// <summary>
        /// Upper-cases its input; pressing Enter with text in it resolves the code to an id and
        /// loads that record.
        /// </summary>
        private TextBox ctl_cod_conta;
        private Label lbl_cod_conta;
        private Label lbl_descricao_conta;
        private Label lbl_plano_conta_id;
        private TextBox ctl_descricao_conta;
        /// <summary>
        /// Disabled in the designer, and its TextChanged event drives every record load, so any
        /// code writing its Text triggers a lookup.
        /// </summary>
        private TextBox ctl_plano_conta_id;
        /// <summary>
        /// DropDownList filled by carregaCombo with synthetic accounts only, valued by cod_conta
        /// and showing "code - description".
        /// </summary>
        private ComboBox ctl_codpai_conta;
        private RadioButton ctl_movimentacao;
        private CheckBox ctl_inativo;

        /// <summary>
        /// Static, so it is shared by all instances of the form; btnSalvar_Click uses it to
        /// reselect the same parent after clearing the fields.
        /// </summary>
        public static string CodPai
        {
            get;
            set;
        }
        /// <summary>
        /// Static; when it equals "I", LocalizarRegistro takes its first branch instead of the
        /// plain edit fill.
        /// </summary>
        public static string Acao
        {
            get;
            set;
        }

        BLL.PlanoContaBll bll = new PlanoContaBll();
        /// <summary>
        /// Receives the selected parent's tipo_conta in ctl_codpai_conta_SelectedIndexChanged.
        /// </summary>
        String TipoConta = "";

        public FrmPlanoContaDetalhe()
        {
            InitializeComponent();
            // Runs after InitializeComponent so that the control collection passed in is already
            // populated.
            RegisterFocusEvents(Controls);
            selecionaTexto(Controls);
        }

        private void FrmPlanoContaDetalhe_Load(object sender, EventArgs e)
        {
            UteisForms.configurarCampos("plano_conta", this);
            lbl_cod_conta.ForeColor = Color.Black;
            // Carrega os valores
            carregaCombo();


            // A non-empty Tag is taken as the id of an existing record; an empty or null Tag opens
            // the form blank for a new entry.
            string idRegistro = Tag?.ToString() ?? "";
            if (idRegistro != "")
            {

                // Writing the id fires ctl_plano_conta_id_TextChanged, which performs the actual
                // load.
                ctl_plano_conta_id.Text = idRegistro;
            }
            else
            {
                btnNovo_Click(null, null);
            }

        }


        #region FUNCOES E PROCEDIMENTOS


        private void carregaCombo()
        {
            try
            {
                // Carrega os valores
                ctl_codpai_conta = UteisForms.carregaCombo("SELECT cod_conta , cod_conta + ' - ' + descricao_conta AS descricao_conta FROM plano_conta  (NOLOCK)  WHERE tipo_conta = 'S' ORDER BY cod_conta", ctl_codpai_conta, "cod_conta", "descricao_conta");

            }
            catch (Exception ex)
            {
                // A failed query is reported and the combo stays as it was, so the form still
                // opens.
                MessageBox.Show(ex.Message);
            }

        }

        private void FrmPlanoContaDetalhe_Activated(object sender, EventArgs e)
        {

        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            // Clears the text boxes and puts focus on the description, ready for a new record; the
            // id box is then empty, so a later save inserts.
            UteisForms.limparTextBoxes(this);
            ctl_descricao_conta.Focus();

        }

        private void LimpaCampos()
        {
            //limpar textBox
            ctl_descricao_conta.Clear();
            // Uses -1 to deselect the parent combo.
            ctl_codpai_conta.SelectedValue = -1;
            ctl_cod_conta.Clear();
            ctl_plano_conta_id.Clear();
        }

        private void TravaCampos()
        {
            ctl_plano_conta_id.Enabled = false;
            ctl_descricao_conta.Enabled = false;
            ctl_cod_conta.Enabled = false;
            ctl_codpai_conta.Enabled = false;
            gbTipoDespesa.Enabled = false;
            gbTipo.Enabled = false;
            gbClassificacao.Enabled = false;
            ctl_fluxocaixa_conta.Enabled = false;
            
        }

        private void DesTravaCampos()
        {

            ctl_plano_conta_id.Enabled = true;
            ctl_descricao_conta.Enabled = true;
            // The code and parent fields stay locked even in the unlocking routine, because the
            // code is derived on save and is not typed.
            ctl_cod_conta.Enabled = false;
            ctl_codpai_conta.Enabled = false;

            // The account-type group can be chosen only under a parent; without a parent it stays
            // disabled and keeps its current choice, which defaults to synthetic.
            if (ctl_codpai_conta.Text == "")
            {

                gbTipo.Enabled = false;
            }
            else if (ctl_codpai_conta.Text != "")
            {
                gbTipo.Enabled = true;
            }

            gbClassificacao.Enabled = true;
            ctl_fluxocaixa_conta.Enabled = true;
           
        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {
            // SalvarRegistro returns false when the user declines, when an exception occurs, or
            // when the business layer rejects the save; nothing is cleared in those cases.
            if (SalvarRegistro() == true)
            {
                if (ctl_codpai_conta.Text != "")
                {
                    // The parent is captured before the text boxes are cleared so it can be
                    // restored afterwards, letting several children be entered under the same
                    // parent in a row.
                    CodPai = ctl_codpai_conta.SelectedValue.ToString();
                }

                // Limapr TextBox
                UteisForms.limparTextBoxes(this);
                if (CodPai != null)
                {
                    //Repassa o valor do Combox para o pai
                    ctl_codpai_conta.SelectedValue = CodPai;
                    // Reset to an empty string rather than null after restoring.
                    CodPai = "";
                }
                ctl_descricao_conta.Focus();

            }
        }

        private bool SalvarRegistro()
        {
            POJOS.PlanoConta item = new PlanoConta();
            string funcao = null;
            bool retorno = false;

            // Nothing is built or sent unless the user answers Yes; otherwise retorno stays false.
            if (MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == System.Windows.Forms.DialogResult.Yes)
            {

                try
                {
                    // Each flag starts empty, so an unchecked radio group would send an empty
                    // string for that field.
                    string tipo_conta = "";
                    string classificao_conta = "";
                    string tipo_despesa = "";
                    string fluxocaixa_conta = "";

                    //tipo de conta S = sintenico e A = analitico
                    if (ctl_sintetico.Checked == true)
                    {
                        tipo_conta = "S";
                    }
                    else if (ctl_analitico.Checked == true)
                    {
                        tipo_conta = "A";
                    }


                    //tipo de classificação D = despesa e R receita
                    if (ctl_receita.Checked == true)
                    {
                        classificao_conta = "R";
                    }
                    else if (ctl_despesa.Checked == true)
                    {
                        classificao_conta = "D";
                    }
                    else if (ctl_movimentacao.Checked == true)
                    {
                        classificao_conta = "M";
                    }

                    if (ctl_fixa.Checked == true)
                    {

                        tipo_despesa = "F";
                    }
                    else if (ctl_variavel.Checked == true)
                    {
                        tipo_despesa = "V";
                    }
                    // The fixed/variable flag is kept only for expense ("D") accounts; receipts
                    // and movements are saved with an empty expense type.
                    if(classificao_conta != "D")
                    {
                        tipo_despesa = "";
                    }
                  

                
                    if (ctl_fluxocaixa_conta.Checked == true)
                    {
                        fluxocaixa_conta = "S";
                    }
                    else
                    {
                        fluxocaixa_conta = "N";

                    }

                    string inativo_conta = "N";

                    if (ctl_inativo.Checked)
                    {
                        inativo_conta =  "S";

                    }
                    else
                    {
                        inativo_conta = "N";
                    }


                    ///inclui registro caso PlanoContaId estiver vazio
                    if (string.IsNullOrEmpty(ctl_plano_conta_id.Text))
                    {
                        funcao = "incluir";

                    }
                    ///altera registro caso PlanoContaId possuir algum valor
                    else
                    {
                        funcao = "alterar";
                        item.data_ultima_alteracao = UteisForms.DataServidor();
                        item.usuario_alteracao_id = ConfigRetaguarda.IdUsuario;
                        item.plano_conta_id = int.Parse(ctl_plano_conta_id.Text);
                    }

                    item.descricao_conta = ctl_descricao_conta.Text;
                    item.tipo_conta = tipo_conta;
                    item.classificao_conta = classificao_conta;
                    // The opening balance is always sent as 0, including on updates.
                    item.saldo_inicial_conta = 0;
                    item.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;
                    item.fluxocaixa_conta = fluxocaixa_conta;
                    item.inativo = inativo_conta;
                    item.tipodespesa_conta = tipo_despesa;
                  

                    // New top-level account: there is no parent, so the code comes entirely from
                    // CodigoConta with an empty parent and 2 as the second argument.
                    if (ctl_codpai_conta.Text == "" && ctl_plano_conta_id.Text == "")
                    {
                        item.cod_conta = bll.CodigoConta(ctl_codpai_conta.Text, 2);
                        item.codpai_conta = "";
                    }
                    // New child account: the code is the trimmed parent code, a dot, and
                    // CodigoConta's result for that parent with 3; e.g. parent "1.01" and a result
                    // of "005" give "1.01.005".
                    if (ctl_codpai_conta.Text != "" && ctl_plano_conta_id.Text == "")
                    {
                        item.codpai_conta = ctl_codpai_conta.SelectedValue.ToString();
                        item.cod_conta = item.codpai_conta.Trim() + "." + bll.CodigoConta(item.codpai_conta, 3);
                    }

                    // Existing record: the stored code in the text box is kept and only the parent
                    // is re-read from the combo.
                    if (ctl_plano_conta_id.Text != "")
                    {
                        item.codpai_conta = ctl_codpai_conta.SelectedValue.ToString();
                        item.cod_conta = ctl_cod_conta.Text;
                    }

                    //atualizar a cod_conta na tela
                    ctl_cod_conta.Text = item.cod_conta;
                    retorno = bll.SalvarRegistro(item, funcao, this, Name);

                }
                catch (Exception ex)
                {
                    // Any exception, including a non-numeric id or a missing parent selection, is
                    // shown here, and the method returns false.
                    MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            return retorno;

        }

        private void ctl_codpai_conta_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ctl_codpai_conta.SelectedIndex != -1)
            {
                // While a DataTable is being bound, WinForms can report the DataRowView itself as
                // SelectedValue; those transitional events are skipped.
                if (ctl_codpai_conta.SelectedValue.ToString() != "System.Data.DataRowView")
                {
                    try
                    {
                        // Resolves the parent code to its id and loads the parent record, so a
                        // child inherits the parent's classification.
                        int Id = PlanoContaBll.PlanoContaId(ctl_codpai_conta.SelectedValue.ToString());

                        POJOS.PlanoConta item = new POJOS.PlanoConta();
                        item = bll.LocalizarRegistro(Id.ToString());
                        if (item != null)
                        {
                            //comando para marcar checkBox da Classificação Conta
                            if (item.classificao_conta == "R")
                            {
                                ctl_receita.Checked = true;
                            }
                            if (item.classificao_conta == "M")
                            {
                                ctl_movimentacao.Checked = true;
                            }
                            if (item.classificao_conta == "D")
                            {
                                ctl_despesa.Checked = true;
                            }

                            // The classification group is locked after copying the parent's value,
                            // so a child cannot differ from its parent there.
                            gbClassificacao.Enabled = false;
                            TipoConta = item.tipo_conta;
                        }
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                }
            }
        }

        private void ctl_plano_conta_id_TextChanged(object sender, EventArgs e)
        {
            LocalizarRegistro();
        }

        private void LocalizarRegistro()
        {
            // The Tag is "0" while the lookup runs and is set back to "" only on success; an
            // exception leaves it at "0".
            ctl_plano_conta_id.Tag = "0";
            try
            {
                // The id is read before the text boxes are cleared, so the lookup still uses the
                // value that triggered it.
                string localizar = ctl_plano_conta_id.Text;
                POJOS.PlanoConta item = null;
                UteisForms.limparTextBoxes(this);
                // A null result leaves the form cleared, apart from the controls that are not text
                // boxes.
                item = bll.LocalizarRegistro(localizar);

                if (item != null)
                {
                    if (Acao == "I")
                    {
                        //comando para marcar checkBox Tipo Conta
                          if(item.tipo_conta == "S")
                        {
                            ctl_sintetico.Checked = true;
                        }
                        else if(item.tipo_conta == "A")
                        {
                            ctl_analitico.Checked = true;
                        }
                        //comando para marcar checkBox Classificão da Conta
                        if (item.classificao_conta == "R")
                        {
                            ctl_receita.Checked = true;
                        }
                        else if (item.classificao_conta == "D")
                        {
                            ctl_despesa.Checked = true;
                        }
                        else if (item.classificao_conta == "M")
                        {
                            ctl_movimentacao.Checked = true;
                        }
                       
                        // The expense-type group is usable only for expense accounts, and a record
                        // with no expense type falls back to fixed.
                        if (item.classificao_conta == "D")
                        {
                            gbTipoDespesa.Enabled = true;
                        }
                        else
                        {
                            gbTipoDespesa.Enabled = false;
                        }
                        if (item.tipodespesa_conta == "F")
                        {
                            ctl_fixa.Checked = true;
                        }
                        else if (item.tipodespesa_conta == "V")
                        {
                            ctl_variavel.Checked = true;
                        }
                        else if(item.tipodespesa_conta == "")
                        {
                            ctl_fixa.Checked = true;
                        }

                        //comando para marcar checkBox Fluxo de Caixa 
                        if (item.fluxocaixa_conta == "S")
                        {
                            ctl_fluxocaixa_conta.Checked = true;

                        }
                        else if (item.fluxocaixa_conta == "N")
                        {
                            ctl_fluxocaixa_conta.Checked = false;
                        }


                        carregaCombo();

                        // This branch sets the combo text to the loaded account's own code rather
                        // than its parent code. It also leaves the description and code boxes
                        // empty from the earlier clear.
                        ctl_codpai_conta.Text = item.cod_conta;

                        gbClassificacao.Enabled = true;

                        gbTipo.Enabled = true;

                        ctl_fluxocaixa_conta.Enabled = true;
                       

                        ctl_codpai_conta.Visible = true;

                        ctl_descricao_conta.Enabled = true;

                        // The classification group stays enabled, but each of its radio buttons is
                        // disabled, so the loaded value shows and cannot be changed.
                        ctl_receita.Enabled = false;

                        ctl_despesa.Enabled = false;
                        ctl_movimentacao.Enabled = false;

                        ctl_descricao_conta.Focus();


                    }
                    else
                    {

                        //carrega o combo com a inf.
                        carregaCombo();
                        // Selecting the parent fires ctl_codpai_conta_SelectedIndexChanged, which
                        // copies the parent's classification and locks that group. The record's
                        // own classification is applied after this line, so it overrides the
                        // parent's.
                        ctl_codpai_conta.SelectedValue = item.codpai_conta;
                        ctl_descricao_conta.Text = item.descricao_conta;
                        ctl_cod_conta.Text = item.cod_conta;
                      
                        //comando para marcar checkBox Tipo Conta
                        if (item.tipo_conta == "S")
                        {
                            ctl_sintetico.Checked = true;
                        }
                        if (item.tipo_conta == "A")
                        {
                            ctl_analitico.Checked = true;
                        }

                        //comando para marcar checkBox da Classificação Conta
                        if (item.classificao_conta == "M")
                        {
                            ctl_movimentacao.Checked = true;
                        }
                        if (item.classificao_conta == "D")
                        {
                            ctl_despesa.Checked = true;
                        }
                        if (item.classificao_conta == "R")
                        {
                            ctl_receita.Checked = true;
                        }
                        
                        //comando para marcar checkBox Tipo Despesa
                        if (item.tipodespesa_conta == "V")
                        {
                            ctl_variavel.Checked = true;
                        }
                        if (item.tipodespesa_conta == "F")
                        {
                            ctl_fixa.Checked = true;
                        }

                        //comando para marcar checkBox Fluxo de Caixa 
                        if (item.fluxocaixa_conta == "S")
                        {
                            ctl_fluxocaixa_conta.Checked = true;
                           
                        }
                        else
                        {
                            ctl_fluxocaixa_conta.Checked = false;
                        }
                        

                    }

                }

                ctl_plano_conta_id.Tag = "";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void btnExcluir_Click(object sender, EventArgs e)
        {
            // Deletion is offered only when a record is loaded, which is when the id box is
            // non-empty.
            if (ctl_plano_conta_id.Text != "")
            {
                excluirRegistro();
            }
        }

        private void excluirRegistro()
        {
            try
            {
                if (MessageBox.Show("Confirma a exclusão do Registro " + ctl_plano_conta_id.Text + " ? ",
                    "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation)
                    == System.Windows.Forms.DialogResult.Yes)
                {
                    POJOS.PlanoConta item = new POJOS.PlanoConta();
                    // Besides the id, the description and code are sent to the business layer with
                    // the form name; Convert.ToInt32 throws on non-numeric text, and that is
                    // caught below.
                    item.plano_conta_id = Convert.ToInt32(ctl_plano_conta_id.Text);
                    item.descricao_conta = ctl_descricao_conta.Text;
                    item.cod_conta = ctl_cod_conta.Text;

                    ///excluir dos dados
                    bool retorno = bll.ExcluirRegistro(item, Name);
                    ///limpar textBox se deletar
                    if (retorno == true)
                    {
                        // The fields are cleared only after a successful delete; on failure the
                        // record stays on screen.
                        UteisForms.limparTextBoxes(this);
                    }
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void ctl_cod_conta_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        /// <summary>
        /// Turns a typed account code into its id and writes the id into the id box; that write
        /// fires TextChanged, which runs LocalizarRegistro to fill the rest of the form.
        /// </summary>
        private void LocalizarCodConta()
        {
            int Id = 0;
            try
            {
                Id = PlanoContaBll.PlanoContaId(ctl_cod_conta.Text);

                POJOS.PlanoConta item = new POJOS.PlanoConta();
                ctl_plano_conta_id.Text = Id.ToString();

            }
            catch (Exception ex)
            {

                // A code that cannot be resolved throws, the message is shown, and the id box is
                // left unchanged.
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        #endregion

        private void ctl_cod_conta_KeyDown(object sender, KeyEventArgs e)
        {
            // The lookup runs only on Enter and only with a non-empty code, so typing alone never
            // triggers database calls.
            if (e.KeyCode == Keys.Enter)
            {
                if (ctl_cod_conta.Text != "")
                {
                    LocalizarCodConta();

                }
            }
        }

        #region Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit Dispose call; the base
            // class then releases the form's own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ctl_fluxocaixa_conta = new System.Windows.Forms.CheckBox();
            this.gbTipoDespesa = new System.Windows.Forms.GroupBox();
            this.ctl_fixa = new System.Windows.Forms.RadioButton();
            this.ctl_variavel = new System.Windows.Forms.RadioButton();
            this.gbClassificacao = new System.Windows.Forms.GroupBox();
            this.ctl_movimentacao = new System.Windows.Forms.RadioButton();
            this.ctl_despesa = new System.Windows.Forms.RadioButton();
            this.ctl_receita = new System.Windows.Forms.RadioButton();
            this.gbTipo = new System.Windows.Forms.GroupBox();
            this.ctl_sintetico = new System.Windows.Forms.RadioButton();
            this.ctl_analitico = new System.Windows.Forms.RadioButton();
            this.lbl_codpai_conta = new System.Windows.Forms.Label();
            this.ctl_cod_conta = new System.Windows.Forms.TextBox();
            this.lbl_cod_conta = new System.Windows.Forms.Label();
            this.lbl_descricao_conta = new System.Windows.Forms.Label();
            this.lbl_plano_conta_id = new System.Windows.Forms.Label();
            this.ctl_descricao_conta = new System.Windows.Forms.TextBox();
            this.ctl_plano_conta_id = new System.Windows.Forms.TextBox();
            this.ctl_codpai_conta = new System.Windows.Forms.ComboBox();
            this.ctl_inativo = new System.Windows.Forms.CheckBox();
            this.panel1.SuspendLayout();
            this.gbTipoDespesa.SuspendLayout();
            this.gbClassificacao.SuspendLayout();
            this.gbTipo.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnNovo
            // 
            this.btnNovo.Click += new System.EventHandler(this.btnNovo_Click);
            // 
            // btnSalvar
            // 
            this.btnSalvar.Click += new System.EventHandler(this.btnSalvar_Click);
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(1, 283);
            // 
            // btnExcluir
            // 
            this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
            // 
            // ctl_fluxocaixa_conta
            // 
            this.ctl_fluxocaixa_conta.AutoSize = true;
            this.ctl_fluxocaixa_conta.Location = new System.Drawing.Point(488, 131);
            this.ctl_fluxocaixa_conta.Name = "ctl_fluxocaixa_conta";
            this.ctl_fluxocaixa_conta.Size = new System.Drawing.Size(137, 17);
            this.ctl_fluxocaixa_conta.TabIndex = 30;
            this.ctl_fluxocaixa_conta.Text = "Exibir no Fluxo de caixa";
            this.ctl_fluxocaixa_conta.UseVisualStyleBackColor = true;
            // 
            // gbTipoDespesa
            // 
            this.gbTipoDespesa.Controls.Add(this.ctl_fixa);
            this.gbTipoDespesa.Controls.Add(this.ctl_variavel);
            this.gbTipoDespesa.Location = new System.Drawing.Point(125, 235);
            this.gbTipoDespesa.Name = "gbTipoDespesa";
            this.gbTipoDespesa.Size = new System.Drawing.Size(160, 37);
            this.gbTipoDespesa.TabIndex = 29;
            this.gbTipoDespesa.TabStop = false;
            this.gbTipoDespesa.Text = "Tipo de Despesa";
            // 
            // ctl_fixa
            // 
            this.ctl_fixa.AutoSize = true;
            this.ctl_fixa.Checked = true;
            this.ctl_fixa.Location = new System.Drawing.Point(10, 14);
            this.ctl_fixa.Name = "ctl_fixa";
            this.ctl_fixa.Size = new System.Drawing.Size(44, 17);
            this.ctl_fixa.TabIndex = 2;
            this.ctl_fixa.TabStop = true;
            this.ctl_fixa.Text = "Fixa";
            this.ctl_fixa.UseVisualStyleBackColor = true;
            // 
            // ctl_variavel
            // 
            this.ctl_variavel.AutoSize = true;
            this.ctl_variavel.Location = new System.Drawing.Point(82, 14);
            this.ctl_variavel.Name = "ctl_variavel";
            this.ctl_variavel.Size = new System.Drawing.Size(63, 17);
            this.ctl_variavel.TabIndex = 0;
            this.ctl_variavel.Text = "Variável";
            this.ctl_variavel.UseVisualStyleBackColor = true;
            // 
            // gbClassificacao
            // 
            this.gbClassificacao.Controls.Add(this.ctl_movimentacao);
            this.gbClassificacao.Controls.Add(this.ctl_despesa);
            this.gbClassificacao.Controls.Add(this.ctl_receita);
            this.gbClassificacao.Location = new System.Drawing.Point(125, 180);
            this.gbClassificacao.Name = "gbClassificacao";
            this.gbClassificacao.Size = new System.Drawing.Size(303, 44);
            this.gbClassificacao.TabIndex = 28;
            this.gbClassificacao.TabStop = false;
            this.gbClassificacao.Text = "Classificação";
            // 
            // ctl_movimentacao
            // 
            this.ctl_movimentacao.AutoSize = true;
            this.ctl_movimentacao.Location = new System.Drawing.Point(164, 18);
            this.ctl_movimentacao.Name = "ctl_movimentacao";
            this.ctl_movimentacao.Size = new System.Drawing.Size(95, 17);
            this.ctl_movimentacao.TabIndex = 2;
            this.ctl_movimentacao.Text = "Movimentação";
            this.ctl_movimentacao.UseVisualStyleBackColor = true;
            // 
            // ctl_despesa
            // 
            this.ctl_despesa.AutoSize = true;
            this.ctl_despesa.Location = new System.Drawing.Point(82, 19);
            this.ctl_despesa.Name = "ctl_despesa";
            this.ctl_despesa.Size = new System.Drawing.Size(67, 17);
            this.ctl_despesa.TabIndex = 1;
            this.ctl_despesa.Text = "Despesa";
            this.ctl_despesa.UseVisualStyleBackColor = true;
            // 
            // ctl_receita
            // 
            this.ctl_receita.AutoSize = true;
            this.ctl_receita.Checked = true;
            this.ctl_receita.Cursor = System.Windows.Forms.Cursors.No;
            this.ctl_receita.Location = new System.Drawing.Point(10, 19);
            this.ctl_receita.Name = "ctl_receita";
            this.ctl_receita.Size = new System.Drawing.Size(62, 17);
            this.ctl_receita.TabIndex = 0;
            this.ctl_receita.TabStop = true;
            this.ctl_receita.Text = "Receita";
            this.ctl_receita.UseVisualStyleBackColor = true;
            // 
            // gbTipo
            // 
            this.gbTipo.Controls.Add(this.ctl_sintetico);
            this.gbTipo.Controls.Add(this.ctl_analitico);
            this.gbTipo.Location = new System.Drawing.Point(125, 122);
            this.gbTipo.Name = "gbTipo";
            this.gbTipo.Size = new System.Drawing.Size(160, 49);
            this.gbTipo.TabIndex = 27;
            this.gbTipo.TabStop = false;
            this.gbTipo.Text = "Tipo da Conta";
            // 
            // ctl_sintetico
            // 
            this.ctl_sintetico.AutoSize = true;
            this.ctl_sintetico.Checked = true;
            this.ctl_sintetico.Location = new System.Drawing.Point(14, 19);
            this.ctl_sintetico.Name = "ctl_sintetico";
            this.ctl_sintetico.Size = new System.Drawing.Size(66, 17);
            this.ctl_sintetico.TabIndex = 2;
            this.ctl_sintetico.TabStop = true;
            this.ctl_sintetico.Text = "Sintético";
            this.ctl_sintetico.UseVisualStyleBackColor = true;
            // 
            // ctl_analitico
            // 
            this.ctl_analitico.AutoSize = true;
            this.ctl_analitico.Location = new System.Drawing.Point(86, 18);
            this.ctl_analitico.Name = "ctl_analitico";
            this.ctl_analitico.Size = new System.Drawing.Size(65, 17);
            this.ctl_analitico.TabIndex = 0;
            this.ctl_analitico.Text = "Analitico";
            this.ctl_analitico.UseVisualStyleBackColor = true;
            // 
            // lbl_codpai_conta
            // 
            this.lbl_codpai_conta.AutoSize = true;
            this.lbl_codpai_conta.Location = new System.Drawing.Point(30, 16);
            this.lbl_codpai_conta.Name = "lbl_codpai_conta";
            this.lbl_codpai_conta.Size = new System.Drawing.Size(61, 13);
            this.lbl_codpai_conta.TabIndex = 25;
            this.lbl_codpai_conta.Text = "Código Pai:";
            this.lbl_codpai_conta.Visible = false;
            // 
            // ctl_cod_conta
            // 
            this.ctl_cod_conta.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_cod_conta.Location = new System.Drawing.Point(125, 65);
            this.ctl_cod_conta.Name = "ctl_cod_conta";
            this.ctl_cod_conta.Size = new System.Drawing.Size(337, 20);
            this.ctl_cod_conta.TabIndex = 24;
            this.ctl_cod_conta.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_cod_conta_KeyDown);
            // 
            // lbl_cod_conta
            // 
            this.lbl_cod_conta.AutoSize = true;
            this.lbl_cod_conta.Location = new System.Drawing.Point(30, 68);
            this.lbl_cod_conta.Name = "lbl_cod_conta";
            this.lbl_cod_conta.Size = new System.Drawing.Size(89, 13);
            this.lbl_cod_conta.TabIndex = 23;
            this.lbl_cod_conta.Text = "Código da Conta:";
            // 
            // lbl_descricao_conta
            // 
            this.lbl_descricao_conta.AutoSize = true;
            this.lbl_descricao_conta.Location = new System.Drawing.Point(30, 94);
            this.lbl_descricao_conta.Name = "lbl_descricao_conta";
            this.lbl_descricao_conta.Size = new System.Drawing.Size(58, 13);
            this.lbl_descricao_conta.TabIndex = 22;
            this.lbl_descricao_conta.Text = "Descrição:";
            // 
            // lbl_plano_conta_id
            // 
            this.lbl_plano_conta_id.AutoSize = true;
            this.lbl_plano_conta_id.Location = new System.Drawing.Point(30, 39);
            this.lbl_plano_conta_id.Name = "lbl_plano_conta_id";
            this.lbl_plano_conta_id.Size = new System.Drawing.Size(43, 13);
            this.lbl_plano_conta_id.TabIndex = 21;
            this.lbl_plano_conta_id.Text = "Código:";
            // 
            // ctl_descricao_conta
            // 
            this.ctl_descricao_conta.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_descricao_conta.Location = new System.Drawing.Point(125, 91);
            this.ctl_descricao_conta.MaxLength = 100;
            this.ctl_descricao_conta.Name = "ctl_descricao_conta";
            this.ctl_descricao_conta.Size = new System.Drawing.Size(337, 20);
            this.ctl_descricao_conta.TabIndex = 20;
            // 
            // ctl_plano_conta_id
            // 
            this.ctl_plano_conta_id.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.ctl_plano_conta_id.Enabled = false;
            this.ctl_plano_conta_id.Location = new System.Drawing.Point(125, 39);
            this.ctl_plano_conta_id.Name = "ctl_plano_conta_id";
            this.ctl_plano_conta_id.Size = new System.Drawing.Size(80, 20);
            this.ctl_plano_conta_id.TabIndex = 19;
            this.ctl_plano_conta_id.TextChanged += new System.EventHandler(this.ctl_plano_conta_id_TextChanged);
            // 
            // ctl_codpai_conta
            // 
            this.ctl_codpai_conta.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctl_codpai_conta.FormattingEnabled = true;
            this.ctl_codpai_conta.Location = new System.Drawing.Point(125, 12);
            this.ctl_codpai_conta.Name = "ctl_codpai_conta";
            this.ctl_codpai_conta.Size = new System.Drawing.Size(449, 21);
            this.ctl_codpai_conta.TabIndex = 32;
            this.ctl_codpai_conta.SelectedIndexChanged += new System.EventHandler(this.ctl_codpai_conta_SelectedIndexChanged);
            // 
            // ctl_inativo
            // 
            this.ctl_inativo.AutoSize = true;
            this.ctl_inativo.Location = new System.Drawing.Point(488, 154);
            this.ctl_inativo.Name = "ctl_inativo";
            this.ctl_inativo.Size = new System.Drawing.Size(58, 17);
            this.ctl_inativo.TabIndex = 33;
            this.ctl_inativo.Text = "Inativo";
            this.ctl_inativo.UseVisualStyleBackColor = true;
            // 
            // FrmPlanoContaDetalhe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(637, 333);
            this.Controls.Add(this.ctl_inativo);
            this.Controls.Add(this.ctl_codpai_conta);
            this.Controls.Add(this.ctl_fluxocaixa_conta);
            this.Controls.Add(this.gbTipoDespesa);
            this.Controls.Add(this.gbClassificacao);
            this.Controls.Add(this.gbTipo);
            this.Controls.Add(this.lbl_codpai_conta);
            this.Controls.Add(this.ctl_cod_conta);
            this.Controls.Add(this.lbl_cod_conta);
            this.Controls.Add(this.lbl_descricao_conta);
            this.Controls.Add(this.lbl_plano_conta_id);
            this.Controls.Add(this.ctl_descricao_conta);
            this.Controls.Add(this.ctl_plano_conta_id);
            this.Name = "FrmPlanoContaDetalhe";
            this.Text = "FrmPlanoContaDetalhe";
            this.Activated += new System.EventHandler(this.FrmPlanoContaDetalhe_Activated);
            this.Load += new System.EventHandler(this.FrmPlanoContaDetalhe_Load);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.ctl_plano_conta_id, 0);
            this.Controls.SetChildIndex(this.ctl_descricao_conta, 0);
            this.Controls.SetChildIndex(this.lbl_plano_conta_id, 0);
            this.Controls.SetChildIndex(this.lbl_descricao_conta, 0);
            this.Controls.SetChildIndex(this.lbl_cod_conta, 0);
            this.Controls.SetChildIndex(this.ctl_cod_conta, 0);
            this.Controls.SetChildIndex(this.lbl_codpai_conta, 0);
            this.Controls.SetChildIndex(this.gbTipo, 0);
            this.Controls.SetChildIndex(this.gbClassificacao, 0);
            this.Controls.SetChildIndex(this.gbTipoDespesa, 0);
            this.Controls.SetChildIndex(this.ctl_fluxocaixa_conta, 0);
            this.Controls.SetChildIndex(this.ctl_codpai_conta, 0);
            this.Controls.SetChildIndex(this.ctl_inativo, 0);
            this.panel1.ResumeLayout(false);
            this.gbTipoDespesa.ResumeLayout(false);
            this.gbTipoDespesa.PerformLayout();
            this.gbClassificacao.ResumeLayout(false);
            this.gbClassificacao.PerformLayout();
            this.gbTipo.ResumeLayout(false);
            this.gbTipo.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
