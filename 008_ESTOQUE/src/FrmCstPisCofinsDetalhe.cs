/*
 * Edits one CST PIS/COFINS record: its code, its description and an optional chart-of-accounts
 * entry picked from a combo. Typing an id into ctl_cst_piscofins_id fires TextChanged, which calls
 * LocalizarRegistro to fill the other fields. On Load, a non-empty Tag is copied into that box, so
 * the record opens straight away. SalvarRegistro inserts when the id box is empty and updates
 * otherwise. The shared bll instance handles lookup, save and delete. F2 in the code box, or the
 * search button, opens a modal search that writes the chosen code back into ctl_cod_cst.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Windows.Forms;
using DAO;
using DB;
using BLL;
using POJOS;
using UTEIS;
using System.Drawing;
using FORMSPADRAO;

namespace ESTOQUE
{
    /// <summary>
    /// Implementa o formulário FrmCstPisCofinsDetalhe.cs
    /// </summary>
    public class FrmCstPisCofinsDetalhe : FrmCadPadraoDetalhes
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox ctl_descricao_cst;
        private System.Windows.Forms.TextBox ctl_cst_piscofins_id;
        private System.Windows.Forms.Label lbl_descricao_cst;
        private System.Windows.Forms.Label lbl_cst_piscofins;
        private System.Windows.Forms.TextBox ctl_cod_cst;
        private System.Windows.Forms.Label lbl_cod_cst;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.GroupBox gbPlanoContaContabil;
        private System.Windows.Forms.ComboBox ctl_plano_conta_contabil_id;

        /// <summary>
        /// The single business-layer object used for lookup, save and delete.
        /// </summary>
        private readonly CstPisCofinsBll bll = new CstPisCofinsBll();

        #region "Construtocr Padrão"

        /// <summary>
        /// RegisterFocusEvents and selecionaTexto run after InitializeComponent, so every designer
        /// control is already in this.Controls when they walk it.
        /// </summary>
        public FrmCstPisCofinsDetalhe() : base()
        {
            InitializeComponent();
            RegisterFocusEvents(this.Controls);
            selecionaTexto(this.Controls);
        }

        #endregion "Construtocr Padrão"

        #region "EVENTOS"

        private void FrmCstPisCofinsDetalhe_Activated(object sender, EventArgs e)
        {
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            //funcao que limpa todos os textBox
            UteisForms.limparTextBoxes(this);
            // With the id box disabled and cleared, SalvarRegistro sees an empty id and takes the
            // "incluir" path.
            ctl_cst_piscofins_id.Enabled = false;
            ctl_cod_cst.Focus();
        }

        //F2
        private void btnSalvar_Click(object sender, EventArgs e)
        {
            // SalvarRegistro returns false when the user answers No. It rethrows on error, so the
            // fields are cleared only after a successful save.
            if (SalvarRegistro())
            {
                //funcao que limpa todos os textBox
                UteisForms.limparTextBoxes(this);
                // Re-enables the id box so the user can type an id and load another record.
                ctl_cst_piscofins_id.Enabled = true;
                ctl_cst_piscofins_id.Focus();
            }
        }

        private bool SalvarRegistro()
        {
            CstPisCofins CstPisCofins = new CstPisCofins();

            string cAcao = null;
            bool retorno = false;
            int cIdPlanoConta = 0;
            if (
                MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo,
                                MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                try
                {
                    // An empty id means insert. Any other text means update: the alteration date
                    // (from the server), the user and the parsed id are filled in. Text that is
                    // not an integer makes int.Parse throw, which ends in the catch below.
                    if (String.IsNullOrEmpty(ctl_cst_piscofins_id.Text))
                        cAcao = "incluir";
                    else
                    {
                        cAcao = "alterar";
                        CstPisCofins.data_ultima_alteracao = UteisForms.DataServidor();
                        CstPisCofins.usuario_alteracao_id = POJOS.ConfigRetaguarda.IdUsuario;
                        CstPisCofins.cst_piscofins_id = int.Parse(ctl_cst_piscofins_id.Text);
                    }

                    CstPisCofins.cod_cst = ctl_cod_cst.Text;
                    CstPisCofins.descricao_cst = ctl_descricao_cst.Text;
                    // usuario_cadastro_id is set on both insert and update.
                    CstPisCofins.usuario_cadastro_id = POJOS.ConfigRetaguarda.IdUsuario;
                    // When the combo shows no text, cIdPlanoConta keeps 0. So a record with no
                    // account is saved with plano_conta_contabil_id = 0.
                    if (ctl_plano_conta_contabil_id.Text != "")
                    {
                        cIdPlanoConta = (int) ctl_plano_conta_contabil_id.SelectedValue;
                    }

                    CstPisCofins.plano_conta_contabil_id = cIdPlanoConta;
                    // Reset before the call so the catch can tell whether the business or data
                    // layer stored a message during this save.
                    MsgErroException.MensagemException = "";
                    retorno = bll.SalvarRegistro(CstPisCofins, cAcao, this, this.Name);
                }
                catch (Exception ex)
                {
                    string MensagemException = "";
                    // If no layer message was stored, ex.Message is shown. If one was, only that
                    // message is shown, followed by an empty line. For example, a stored "X"
                    // displays as "X\n".
                    if (DAO.MsgErroException.MensagemException == "")
                    {
                        MensagemException = ex.Message;
                    }
                    MessageBox.Show(DAO.MsgErroException.MensagemException + "\n" + MensagemException, "Aviso",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Rethrows after the message, so btnSalvar_Click does not clear the fields.
                    throw;
                }
            }
            return retorno;
        }

        /// <summary>
        /// Carrega a tela de pesquisa para o usuário selecionar o registro
        /// </summary>
        private void carregaPesquisa()
        {


            // Maps each search label to the cst_piscofins column it searches.
            Hashtable ht = new Hashtable();
            ht.Add("Código", "cst_piscofins_id");
            ht.Add("Código CST", "cod_cst");

            // Inicializa as variáveis do cabeçalho do grid
            FormataColunaDataGrid formataColunaDataGrid = null;
            // Two grid columns: "Id" 90 wide and "Código" 200 wide, matching the two columns in
            // cSql.
            List<FormataColunaDataGrid> colunas = new List<FormataColunaDataGrid>();

            // Id
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id";
            formataColunaDataGrid.TamanhoColuna = "90";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "X";
            colunas.Add(formataColunaDataGrid);
            // codigo pessoa
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Código";
            formataColunaDataGrid.TamanhoColuna = "200";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            colunas.Add(formataColunaDataGrid);


            String cSql = "SELECT cst_piscofins_id , cod_cst " +
                          "  FROM cst_piscofins (NOLOCK) ";
            var frmPes = new FrmPesquisaPadrao("FrmCstPisCofinsDetalhe", "detalhe", ht, ctl_cod_cst.Text,
                              /*label*/
                              "Código CST",
                              "cst_piscofins", colunas, cSql, "Código CST"
                              /*tabela*/
                              ,
                              "cod_cst" /*Parâmetro*/, 0, "R", "", true);
            // Modal; the next line runs only after the search window closes. Then
            // ConfiguracaoSistema.CodigoSelecionado is copied into the code box.
            frmPes.ShowDialog();

            //se precisar preencher campos relacionados aos codigos digitados
            ctl_cod_cst.Text = ConfiguracaoSistema.CodigoSelecionado;
            ctl_cod_cst.Focus();
        }

        /// <summary>
        /// Chama o formulario de pesquisa com F2
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void txtCodCst_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                carregaPesquisa();
            }
        }

        /// <summary>
        /// e.Cancel is never set, so focus can leave an empty field. The only effect is the error
        /// icon, which the last line clears once text is present.
        /// </summary>
        private void txtCodCst_Validating(object sender, CancelEventArgs e)
        {
            // Se o campo nome estiver vazio
            if (ctl_cod_cst.Text.Trim().Length == 0)
            {
                //Mensagem na label
                errorProvider1.SetError(ctl_cod_cst, "Informe o Código CST - Campo obrigatório!");
                return;
            }
            //limpa a label
            errorProvider1.SetError(ctl_cod_cst, "");
        }

        private void btnPesquisar_Click(object sender, EventArgs e)
        {
            carregaPesquisa();
        }

        /// <summary>
        /// Same rule as the code field: the description gets an error icon while it is blank,
        /// without blocking focus.
        /// </summary>
        private void txtDescricaoCst_Validating(object sender, CancelEventArgs e)
        {
            // Se o campo nome estiver vazio
            if (ctl_descricao_cst.Text.Trim().Length == 0)
            {
                //Mensagem na label
                errorProvider1.SetError(ctl_descricao_cst, "Informe a Descrição CST - Campo obrigatório!");
                return;
            }
            //limpa a label
            errorProvider1.SetError(ctl_descricao_cst, "");
        }

        #endregion "EVENTOS"

        #region "Métodos"

        /// <summary>
        /// Fires on every text change, including programmatic ones, so each typed digit triggers a
        /// new lookup.
        /// </summary>
        private void ctl_cst_piscofins_id_TextChanged(object sender, EventArgs e)
        {
            LocalizarRegistro();
        }

        /// <summary>
        /// Localiza o registro digitado no campo
        /// </summary>
        private void LocalizarRegistro()
        {
            // Tag holds "0" while the lookup runs and is set to "" only when it finishes without
            // an exception. After an error it stays "0".
            ctl_cst_piscofins_id.Tag = "0";
            try
            {
                // The id is read before the text boxes are cleared, so the lookup uses the value
                // that was typed.
                String codigo = ctl_cst_piscofins_id.Text;
                CstPisCofins cst = null;

                // Clearing first means an id with no match leaves the other fields blank instead
                // of showing the previous record.
                UteisForms.limparTextBoxes(this);

                cst = bll.LocalizarRegistro(codigo);
                if (cst != null)
                {
                    // The combo is reloaded before SelectedValue is assigned, so the stored
                    // account id can match a loaded item.
                    carregaCombo();
                    //seta os campos
                    ctl_cod_cst.Text = cst.cod_cst;
                    ctl_descricao_cst.Text = cst.descricao_cst;
                    ctl_plano_conta_contabil_id.SelectedValue = cst.plano_conta_contabil_id;
                }

                ctl_cst_piscofins_id.Tag = "";
            }
            catch (Exception EX)
            {
                MessageBox.Show(EX.Message);
            }
        }

        /// <summary>
        /// Esse método bloqueia a digitação de letras e aceita apenas números
        /// </summary>

        private void ctl_cst_piscofins_id_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Lets through digits, Backspace and the comma (code 44). Setting Handled drops any
            // other key.
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != (char) Keys.Back && e.KeyChar != 44)
            {
                e.Handled = true;
            }
        }

        private void FrmCstPisCofinsDetalhe_Load(object sender, EventArgs e)
        {
            // configurarCampos receives the table name "cst_piscofins" together with this form.
            UteisForms.configurarCampos("cst_piscofins", this);

            carregaCombo();
            // A non-empty Tag is written to the id box. That fires TextChanged and loads the
            // record through LocalizarRegistro.
            string codigo = Tag?.ToString() ?? "";
            if (!codigo.Equals(""))
            {
                ctl_cst_piscofins_id.Text = codigo;
            }
            else
            {
                // For a new record the combo gets -1 as its selected value, since no record was
                // loaded.
                ctl_plano_conta_contabil_id.SelectedValue = -1;
            }
        }

        private void carregaCombo()
        {
            try
            {
                // The display text joins code and name, e.g. "1.1" and "CAIXA" give "1.1 - CAIXA".
                // In SQL Server, if either column is NULL, the joined text is NULL.
                string sql = "SELECT plano_conta_contabil_id , cod_cta + ' - ' + nome_cta as nome_cta " +
                             " FROM plano_conta_contabil (NOLOCK) ";
                // The combo returned by UteisForms.carregaCombo is assigned back to the field.
                this.ctl_plano_conta_contabil_id = UteisForms.carregaCombo(sql, ctl_plano_conta_contabil_id,
                                                                           "plano_conta_contabil_id", "nome_cta");
            }
            catch (Exception EX)
            {
                MessageBox.Show(EX.Message);
            }
        }
        #endregion "Métodos"


        /// <summary>
        /// deleta o registro do banco de dados
        /// </summary>
        private void btnExcluir_Click(object sender, EventArgs e)
        {
            // Nothing happens when no record id is loaded.
            if (ctl_cst_piscofins_id.Text != "")
            {
                excluirRegistro();
            }
        }

        private void excluirRegistro()
        {
            if (
                MessageBox.Show("Confirma a exclusão do Registro " + ctl_cst_piscofins_id.Text + " ? ",
                                "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) ==
                DialogResult.Yes)
            {
                CstPisCofins cp = new CstPisCofins();
                // Only id, code, description and user are sent for the delete.
                cp.cst_piscofins_id = Convert.ToInt32(ctl_cst_piscofins_id.Text);
                cp.descricao_cst = ctl_descricao_cst.Text;
                cp.cod_cst = ctl_cod_cst.Text;
                cp.usuario_alteracao_id = POJOS.ConfigRetaguarda.IdUsuario;

                // The fields are cleared only when ExcluirRegistro reports success.
                if (bll.ExcluirRegistro(cp, this.Name))
                {
                    //funcao que limpa todos os textBox
                    UteisForms.limparTextBoxes(this);
                }
            }
        }

        #region "Região Dispose"

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion "Região Dispose"

        #region "INITIALIZE"

        /// <summary>
        /// Realiza a inicialização do formulário
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label3 = new System.Windows.Forms.Label();
            this.ctl_descricao_cst = new System.Windows.Forms.TextBox();
            this.ctl_cst_piscofins_id = new System.Windows.Forms.TextBox();
            this.lbl_descricao_cst = new System.Windows.Forms.Label();
            this.lbl_cst_piscofins = new System.Windows.Forms.Label();
            this.ctl_cod_cst = new System.Windows.Forms.TextBox();
            this.lbl_cod_cst = new System.Windows.Forms.Label();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.gbPlanoContaContabil = new System.Windows.Forms.GroupBox();
            this.ctl_plano_conta_contabil_id = new System.Windows.Forms.ComboBox();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.gbPlanoContaContabil.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnPesquisar
            // 
            this.btnPesquisar.Click += new System.EventHandler(this.btnPesquisar_Click);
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
            this.panel1.Location = new System.Drawing.Point(1, 202);
            // 
            // btnExcluir
            // 
            this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(204, 31);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(19, 17);
            this.pictureBox1.TabIndex = 48;
            this.pictureBox1.TabStop = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label3.Location = new System.Drawing.Point(189, 31);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(19, 13);
            this.label3.TabIndex = 47;
            this.label3.Text = "F2";
            // 
            // ctl_descricao_cst
            // 
            this.ctl_descricao_cst.BackColor = System.Drawing.Color.White;
            this.ctl_descricao_cst.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_descricao_cst.Location = new System.Drawing.Point(141, 81);
            this.ctl_descricao_cst.MaxLength = 60;
            this.ctl_descricao_cst.Name = "ctl_descricao_cst";
            this.ctl_descricao_cst.Size = new System.Drawing.Size(363, 20);
            this.ctl_descricao_cst.TabIndex = 44;
            this.ctl_descricao_cst.Validating += new System.ComponentModel.CancelEventHandler(this.txtDescricaoCst_Validating);
            // 
            // ctl_cst_piscofins_id
            // 
            this.ctl_cst_piscofins_id.Enabled = false;
            this.ctl_cst_piscofins_id.Location = new System.Drawing.Point(141, 12);
            this.ctl_cst_piscofins_id.Name = "ctl_cst_piscofins_id";
            this.ctl_cst_piscofins_id.Size = new System.Drawing.Size(48, 20);
            this.ctl_cst_piscofins_id.TabIndex = 43;
            this.ctl_cst_piscofins_id.TextChanged += new System.EventHandler(this.ctl_cst_piscofins_id_TextChanged);
            this.ctl_cst_piscofins_id.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_cst_piscofins_id_KeyPress);
            // 
            // lbl_descricao_cst
            // 
            this.lbl_descricao_cst.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_descricao_cst.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_descricao_cst.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_descricao_cst.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_descricao_cst.ForeColor = System.Drawing.Color.Black;
            this.lbl_descricao_cst.Location = new System.Drawing.Point(24, 80);
            this.lbl_descricao_cst.Name = "lbl_descricao_cst";
            this.lbl_descricao_cst.Size = new System.Drawing.Size(111, 20);
            this.lbl_descricao_cst.TabIndex = 45;
            this.lbl_descricao_cst.Text = "Descrição CST";
            this.lbl_descricao_cst.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_cst_piscofins
            // 
            this.lbl_cst_piscofins.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_cst_piscofins.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_cst_piscofins.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_cst_piscofins.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.lbl_cst_piscofins.Location = new System.Drawing.Point(24, 11);
            this.lbl_cst_piscofins.Name = "lbl_cst_piscofins";
            this.lbl_cst_piscofins.Size = new System.Drawing.Size(111, 20);
            this.lbl_cst_piscofins.TabIndex = 46;
            this.lbl_cst_piscofins.Text = "Código";
            this.lbl_cst_piscofins.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_cod_cst
            // 
            this.ctl_cod_cst.Location = new System.Drawing.Point(141, 46);
            this.ctl_cod_cst.Name = "ctl_cod_cst";
            this.ctl_cod_cst.Size = new System.Drawing.Size(82, 20);
            this.ctl_cod_cst.TabIndex = 49;
            this.ctl_cod_cst.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCodCst_KeyDown);
            this.ctl_cod_cst.Validating += new System.ComponentModel.CancelEventHandler(this.txtCodCst_Validating);
            // 
            // lbl_cod_cst
            // 
            this.lbl_cod_cst.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_cod_cst.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_cod_cst.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_cod_cst.ForeColor = System.Drawing.Color.Black;
            this.lbl_cod_cst.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.lbl_cod_cst.Location = new System.Drawing.Point(24, 45);
            this.lbl_cod_cst.Name = "lbl_cod_cst";
            this.lbl_cod_cst.Size = new System.Drawing.Size(111, 20);
            this.lbl_cod_cst.TabIndex = 50;
            this.lbl_cod_cst.Text = "Código Cst";
            this.lbl_cod_cst.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // gbPlanoContaContabil
            // 
            this.gbPlanoContaContabil.Controls.Add(this.ctl_plano_conta_contabil_id);
            this.gbPlanoContaContabil.Location = new System.Drawing.Point(18, 119);
            this.gbPlanoContaContabil.Name = "gbPlanoContaContabil";
            this.gbPlanoContaContabil.Size = new System.Drawing.Size(617, 63);
            this.gbPlanoContaContabil.TabIndex = 121;
            this.gbPlanoContaContabil.TabStop = false;
            this.gbPlanoContaContabil.Text = "Plano de Conta Contábil";
            // 
            // ctl_plano_conta_contabil_id
            // 
            this.ctl_plano_conta_contabil_id.FormattingEnabled = true;
            this.ctl_plano_conta_contabil_id.Location = new System.Drawing.Point(6, 22);
            this.ctl_plano_conta_contabil_id.Name = "ctl_plano_conta_contabil_id";
            this.ctl_plano_conta_contabil_id.Size = new System.Drawing.Size(601, 21);
            this.ctl_plano_conta_contabil_id.TabIndex = 109;
            // 
            // FrmCstPisCofinsDetalhe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(657, 252);
            this.Controls.Add(this.gbPlanoContaContabil);
            this.Controls.Add(this.ctl_cod_cst);
            this.Controls.Add(this.lbl_cod_cst);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.ctl_descricao_cst);
            this.Controls.Add(this.ctl_cst_piscofins_id);
            this.Controls.Add(this.lbl_descricao_cst);
            this.Controls.Add(this.lbl_cst_piscofins);
            this.Name = "FrmCstPisCofinsDetalhe";
            this.Text = "Cadastro de CST PIS COFINS";
            this.Activated += new System.EventHandler(this.FrmCstPisCofinsDetalhe_Activated);
            this.Load += new System.EventHandler(this.FrmCstPisCofinsDetalhe_Load);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.lbl_cst_piscofins, 0);
            this.Controls.SetChildIndex(this.lbl_descricao_cst, 0);
            this.Controls.SetChildIndex(this.ctl_cst_piscofins_id, 0);
            this.Controls.SetChildIndex(this.ctl_descricao_cst, 0);
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this.pictureBox1, 0);
            this.Controls.SetChildIndex(this.lbl_cod_cst, 0);
            this.Controls.SetChildIndex(this.ctl_cod_cst, 0);
            this.Controls.SetChildIndex(this.gbPlanoContaContabil, 0);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.gbPlanoContaContabil.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
