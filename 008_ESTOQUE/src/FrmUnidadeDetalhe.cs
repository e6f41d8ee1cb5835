/*
 * A Windows Forms detail screen for creating, loading, editing and deleting unit-of-measure
 * records through UnidadeMedidaBll. Typing a code into the id box fires TextChanged, which clears
 * the form and fills it from the record the BLL returns. Saving copies the fields into a
 * UnidadeMedida and sends it as "incluir" when the id box is empty, or as "alterar" otherwise. The
 * name field is rebuilt from entry code, package quantity and exit code both when the operator
 * changes and just before saving. The buttons and panel1 are inherited from the base detail form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text.RegularExpressions; //para uso de expressões regulares
using BLL;
using POJOS;
using DAO;
namespace ESTOQUE
{
    public class FrmUnidadeDetalhe : FORMSPADRAO.FrmCadPadraoDetalhes
    {
        private IContainer components;
        private TextBox ctl_fator_conversao_saida;
        private Label lbl_fator_conversao_saida;
        private TextBox ctl_nome_unidade_medida;
        private Label lbl_nome_unidade_medida;
        private TextBox ctl_unidade_medida_id;
        private Label lbl_unidade_medida_id;
        private ErrorProvider errorProvider1;
        private PictureBox pictureBox1;
        private Label label6;
        private GroupBox grpFatorConversao;
        private ComboBox ctl_operador;
        private Label lbl_operador;
        private TextBox ctl_sigla_saida;
        private Label lbl_sigla_saida;
        private TextBox ctl_sigla_entrada;
        private Label lbl_sigla_entrada;
        private Label lbl_fator_conversao_entrada;
        private MaskedNumber.MaskedNumber ctl_fator_conversao_entrada;
        private CheckBox ctl_venda_fracionada;
        private TextBox ctl_descricao_unidade_medida;
        private Label lbl_descricao_unidade_medida;
        /// <summary>
        /// One BLL instance is shared by save, lookup and delete.
        /// </summary>
        private readonly UnidadeMedidaBll bll = new UnidadeMedidaBll();

        public FrmUnidadeDetalhe()
        {
            InitializeComponent();
            // Both helpers receive the top-level control collection, so they must run after
            // InitializeComponent has filled it.
            RegisterFocusEvents(this.Controls);
            selecionaTexto(this.Controls);
        }

        private void FrmUnidadeDetalhe_Load(object sender, EventArgs e)
        {
            UTEIS.UteisForms.configurarCampos("unidade_medida", this);
            // A null Tag becomes "", so no lookup happens; a non-empty Tag is written to the id
            // box, whose TextChanged handler then loads that record.
            string dados = this.Tag?.ToString() ?? "";

            if (dados != "")
            {
                ctl_unidade_medida_id.Text = dados;

            }
        }

        private void FrmUnidadeDetalhe_Activated(object sender, EventArgs e)
        {

        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            UTEIS.UteisForms.limparTextBoxes(this);
            // The id box is disabled so it stays empty, which makes SalvarRegistro choose
            // "incluir".
            ctl_unidade_medida_id.Enabled = false;
            ctl_nome_unidade_medida.Focus();
        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {
            // On success the form is reset and the id box is enabled again, ready for the next
            // lookup.
            if (SalvarRegistro() == true)
            {
                UTEIS.UteisForms.limparTextBoxes(this);
                ctl_unidade_medida_id.Enabled = true;
                ctl_unidade_medida_id.Focus();
            }

        }

        /// <summary>
        /// Returns true only when the user confirms and the BLL reports success. It returns false
        /// when the user answers No, when the fractional-sale rule rejects the input, or when any
        /// exception is caught.
        /// </summary>
        private bool SalvarRegistro()
        {
            UnidadeMedida unidade = new UnidadeMedida();
            string Operacao = null;
            bool valor = false;

            DialogResult resultado = MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            if (resultado == DialogResult.Yes)
            {
                try
                {
                    if (ctl_venda_fracionada.Checked == true) {
                       // The exit box upper-cases its input, so a typed "un" also matches here.
                       if (ctl_sigla_saida.Text == "UN" || ctl_sigla_saida.Text == "PC") {
                            MessageBox.Show("Esta Sigla não pode ser Venda Fracionada !","Aviso",MessageBoxButtons.OK,MessageBoxIcon.Error);
                            return false;
                        
                        }
                   }
                    // A non-empty id means an update, so the audit fields are filled in; int.Parse
                    // throws on non-numeric text, and the catch below reports it.
                    if (String.IsNullOrEmpty(ctl_unidade_medida_id.Text) == true)
                    {
                        Operacao = "incluir";
                    }
                    else
                    {
                        Operacao = "alterar";
                        unidade.data_ultima_alteracao = UTEIS.UteisForms.DataServidor();
                        unidade.usuario_alteracao_id = ConfigRetaguarda.IdUsuario;
                        unidade.unidade_medida_id = int.Parse(ctl_unidade_medida_id.Text);
                    }

                    string operador = "";

                    // Index 0 is "Multiplica" and index 1 is "Divide"; with no selection (index
                    // -1), operador stays "".
                    if (ctl_operador.SelectedIndex == 0) { operador = "*"; }
                    else if (ctl_operador.SelectedIndex == 1) { operador = "/"; }

                    // Example: entry "CX", quantity "12,00" and exit "UN" give "CX C/ 12,00 UN",
                    // which overwrites anything typed in the name box.
                    ctl_nome_unidade_medida.Text = ctl_sigla_entrada.Text + " C/ " +ctl_fator_conversao_entrada.Text + " " + ctl_sigla_saida.Text;
     
                    //atribuindo variáveis do objeto de saída que estão vindo da classe de tela
                    unidade.nome_unidade_medida = ctl_nome_unidade_medida.Text;
                    unidade.descricao_unidade_medida = ctl_descricao_unidade_medida.Text;
                    // Convert.ToDecimal parses with the current culture, so the comma in "12,00"
                    // is read as the decimal separator only under a comma-decimal culture.
                    unidade.fator_conversao_entrada = Convert.ToDecimal(ctl_fator_conversao_entrada.Text);
                    // The exit factor is stored as 1 every time, whatever the hidden exit-factor
                    // box holds.
                    unidade.fator_conversao_saida = 1;
                    unidade.sigla_entrada = ctl_sigla_entrada.Text;
                    unidade.sigla_saida =  ctl_sigla_saida.Text;
                    unidade.operador = operador;

                    unidade.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;
                    if (ctl_venda_fracionada.Checked)
                    {
                        unidade.venda_fracionada = "S";
                    }  else
                    {
                        unidade.venda_fracionada = "N";
                    }

                    // This is cleared before the call so the catch can tell whether the BLL set
                    // its own message; if it is still empty, the exception's message is shown
                    // instead.
                    MsgErroException.MensagemException = "";
                    valor = bll.SalvarRegistro(unidade, Operacao, this, this.Name);
                }
                catch (Exception ex)
                {
                    string msg = "";
                    if (MsgErroException.MensagemException == "") { msg = ex.Message; }
                    MessageBox.Show(MsgErroException.MensagemException + "\n" + msg, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            return valor;

        }

        private void ctl_operador_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Text is "" when nothing is selected, so the name is rebuilt only after a real
            // choice.
            if (ctl_operador.Text != "")
            {
                ctl_nome_unidade_medida.Text =
                    ctl_sigla_entrada.Text + " C/ " + ctl_fator_conversao_entrada.Text + " " + ctl_sigla_saida.Text;
            }
        }

        private void ctl_nome_unidade_medida_Validating(object sender, CancelEventArgs e)
        {
            // Only the error icon is set; e.Cancel is never set, so focus can still leave an empty
            // field.
            if (ctl_nome_unidade_medida.Text.Trim().Length == 0)
            {
                errorProvider1.SetError(ctl_nome_unidade_medida, "Informe a Descrição - Campo obrigatório!");
            }
            else
            {
                errorProvider1.SetError(ctl_nome_unidade_medida, "");
            }
        }

        private void ctl_unidade_medida_id_TextChanged(object sender, EventArgs e)
        {
            //localiza a unidade pelo codigo informado
            LocalizarRegistro();
        }

        private void LocalizarRegistro()
        {
            // Tag reads "0" while a lookup runs and "" after it finishes. If an exception is
            // thrown, Tag is left at "0".
            ctl_unidade_medida_id.Tag = "0";
            try
            {
                // The id is copied before the form is cleared, so the lookup uses the value that
                // fired the event.
                string id = ctl_unidade_medida_id.Text;
                UnidadeMedida unidade = null;
                UTEIS.UteisForms.limparTextBoxes(this);
                //chama o método de localizar registro do BLL que retorna um objeto contendo os dados da unidade
                unidade = bll.LocalizarRegistro(id);
                // When no record is found, the fields stay as limparTextBoxes left them.
                if (unidade != null)
                {
                    //atribui os dados dos campos do objeto para os campos da tela
                    ctl_nome_unidade_medida.Text = unidade.nome_unidade_medida;
                    ctl_descricao_unidade_medida.Text = unidade.descricao_unidade_medida;
                    ctl_fator_conversao_entrada.Text = unidade.fator_conversao_entrada.ToString();
                    ctl_fator_conversao_saida.Text = unidade.fator_conversao_saida.ToString();
                    ctl_sigla_entrada.Text = unidade.sigla_entrada;
                    ctl_sigla_saida.Text = unidade.sigla_saida;
                    // An operator other than "*" or "/" leaves the combo's current selection
                    // unchanged.
                    if (unidade.operador == "*") { ctl_operador.SelectedIndex = 0; }
                    else if (unidade.operador == "/") { ctl_operador.SelectedIndex = 1;}

                    // Only "S" checks the box; any other stored value unchecks it.
                    if (unidade.venda_fracionada == "S") { ctl_venda_fracionada.Checked = true; } else { ctl_venda_fracionada.Checked = false; }
                }
                ctl_unidade_medida_id.Tag = "";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btnExcluir_Click(object sender, EventArgs e)
        {
            // Delete runs only when a code is present.
            if (ctl_unidade_medida_id.Text != "")
            {
                excluirRegistro();
            }
        }

        private void excluirRegistro()
        {
            try
            {
                DialogResult resultado = MessageBox.Show("Confirma a exclusão do Registro " + ctl_unidade_medida_id.Text + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

                if (resultado == DialogResult.Yes)
                {
                    UnidadeMedida unidade = new UnidadeMedida();
                    // Convert.ToInt32 throws on non-numeric text; the catch below shows that
                    // message.
                    unidade.unidade_medida_id = Convert.ToInt32(ctl_unidade_medida_id.Text);
                    unidade.nome_unidade_medida = ctl_nome_unidade_medida.Text;
                    unidade.usuario_alteracao_id = ConfigRetaguarda.IdUsuario;

                    // The fields are cleared only when the BLL reports the deletion succeeded.
                    if (bll.ExcluirRegistro(unidade, this.Name))
                    {
                        UTEIS.UteisForms.limparTextBoxes(this);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void ctl_unidade_medida_id_KeyPress(object sender, KeyPressEventArgs e)
        {
            //para não colocar letras
            if ((!char.IsDigit(e.KeyChar)) && (e.KeyChar != (char)44) && (e.KeyChar != (char)8))
            {
                // Any key other than a digit, a comma (code 44) or backspace (code 8) is
                // discarded.
                e.Handled = true;
            }
        }

        #region Designer generated code
        protected override void Dispose(bool disposing)
        {
            // components holds only the ErrorProvider created with it, so it is disposed only on
            // an explicit Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Wires every event handler used above. The hidden exit-factor box starts at "1". The id
        /// and name boxes start disabled. The operator list is DropDownList, so only its two items
        /// can be chosen.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ctl_fator_conversao_saida = new System.Windows.Forms.TextBox();
            this.lbl_fator_conversao_saida = new System.Windows.Forms.Label();
            this.ctl_nome_unidade_medida = new System.Windows.Forms.TextBox();
            this.lbl_nome_unidade_medida = new System.Windows.Forms.Label();
            this.ctl_unidade_medida_id = new System.Windows.Forms.TextBox();
            this.lbl_unidade_medida_id = new System.Windows.Forms.Label();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label6 = new System.Windows.Forms.Label();
            this.grpFatorConversao = new System.Windows.Forms.GroupBox();
            this.ctl_venda_fracionada = new System.Windows.Forms.CheckBox();
            this.ctl_fator_conversao_entrada = new MaskedNumber.MaskedNumber();
            this.ctl_operador = new System.Windows.Forms.ComboBox();
            this.lbl_operador = new System.Windows.Forms.Label();
            this.ctl_sigla_saida = new System.Windows.Forms.TextBox();
            this.lbl_sigla_saida = new System.Windows.Forms.Label();
            this.ctl_sigla_entrada = new System.Windows.Forms.TextBox();
            this.lbl_sigla_entrada = new System.Windows.Forms.Label();
            this.lbl_fator_conversao_entrada = new System.Windows.Forms.Label();
            this.ctl_descricao_unidade_medida = new System.Windows.Forms.TextBox();
            this.lbl_descricao_unidade_medida = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.grpFatorConversao.SuspendLayout();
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
            this.panel1.Location = new System.Drawing.Point(1, 221);
            // 
            // btnExcluir
            // 
            this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
            // 
            // ctl_fator_conversao_saida
            // 
            this.ctl_fator_conversao_saida.BackColor = System.Drawing.Color.White;
            this.ctl_fator_conversao_saida.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_fator_conversao_saida.Location = new System.Drawing.Point(454, 9);
            this.ctl_fator_conversao_saida.MaxLength = 10;
            this.ctl_fator_conversao_saida.Name = "ctl_fator_conversao_saida";
            this.ctl_fator_conversao_saida.Size = new System.Drawing.Size(48, 20);
            this.ctl_fator_conversao_saida.TabIndex = 5;
            this.ctl_fator_conversao_saida.Text = "1";
            this.ctl_fator_conversao_saida.Visible = false;
            // 
            // lbl_fator_conversao_saida
            // 
            this.lbl_fator_conversao_saida.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_fator_conversao_saida.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_fator_conversao_saida.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_fator_conversao_saida.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_fator_conversao_saida.ForeColor = System.Drawing.Color.Black;
            this.lbl_fator_conversao_saida.Location = new System.Drawing.Point(319, 9);
            this.lbl_fator_conversao_saida.Name = "lbl_fator_conversao_saida";
            this.lbl_fator_conversao_saida.Size = new System.Drawing.Size(129, 20);
            this.lbl_fator_conversao_saida.TabIndex = 41;
            this.lbl_fator_conversao_saida.Text = "Saída";
            this.lbl_fator_conversao_saida.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbl_fator_conversao_saida.Visible = false;
            // 
            // ctl_nome_unidade_medida
            // 
            this.ctl_nome_unidade_medida.BackColor = System.Drawing.Color.White;
            this.ctl_nome_unidade_medida.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_nome_unidade_medida.Enabled = false;
            this.ctl_nome_unidade_medida.Location = new System.Drawing.Point(171, 55);
            this.ctl_nome_unidade_medida.MaxLength = 60;
            this.ctl_nome_unidade_medida.Name = "ctl_nome_unidade_medida";
            this.ctl_nome_unidade_medida.Size = new System.Drawing.Size(365, 20);
            this.ctl_nome_unidade_medida.TabIndex = 1;
            this.ctl_nome_unidade_medida.Validating += new System.ComponentModel.CancelEventHandler(this.ctl_nome_unidade_medida_Validating);
            // 
            // lbl_nome_unidade_medida
            // 
            this.lbl_nome_unidade_medida.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_nome_unidade_medida.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_nome_unidade_medida.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_nome_unidade_medida.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_nome_unidade_medida.ForeColor = System.Drawing.Color.Black;
            this.lbl_nome_unidade_medida.Location = new System.Drawing.Point(36, 55);
            this.lbl_nome_unidade_medida.Name = "lbl_nome_unidade_medida";
            this.lbl_nome_unidade_medida.Size = new System.Drawing.Size(129, 20);
            this.lbl_nome_unidade_medida.TabIndex = 40;
            this.lbl_nome_unidade_medida.Text = "Descrição";
            this.lbl_nome_unidade_medida.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_unidade_medida_id
            // 
            this.ctl_unidade_medida_id.Enabled = false;
            this.ctl_unidade_medida_id.Location = new System.Drawing.Point(171, 19);
            this.ctl_unidade_medida_id.Name = "ctl_unidade_medida_id";
            this.ctl_unidade_medida_id.Size = new System.Drawing.Size(48, 20);
            this.ctl_unidade_medida_id.TabIndex = 0;
            this.ctl_unidade_medida_id.TextChanged += new System.EventHandler(this.ctl_unidade_medida_id_TextChanged);
            this.ctl_unidade_medida_id.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_unidade_medida_id_KeyPress);
            // 
            // lbl_unidade_medida_id
            // 
            this.lbl_unidade_medida_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_unidade_medida_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_unidade_medida_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_unidade_medida_id.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_unidade_medida_id.Location = new System.Drawing.Point(36, 19);
            this.lbl_unidade_medida_id.Name = "lbl_unidade_medida_id";
            this.lbl_unidade_medida_id.Size = new System.Drawing.Size(129, 20);
            this.lbl_unidade_medida_id.TabIndex = 38;
            this.lbl_unidade_medida_id.Text = "Código";
            this.lbl_unidade_medida_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(516, 39);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(19, 17);
            this.pictureBox1.TabIndex = 43;
            this.pictureBox1.TabStop = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label6.Location = new System.Drawing.Point(501, 40);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(19, 13);
            this.label6.TabIndex = 42;
            this.label6.Text = "F2";
            // 
            // grpFatorConversao
            // 
            this.grpFatorConversao.Controls.Add(this.ctl_venda_fracionada);
            this.grpFatorConversao.Controls.Add(this.ctl_fator_conversao_entrada);
            this.grpFatorConversao.Controls.Add(this.ctl_operador);
            this.grpFatorConversao.Controls.Add(this.lbl_operador);
            this.grpFatorConversao.Controls.Add(this.ctl_sigla_saida);
            this.grpFatorConversao.Controls.Add(this.lbl_sigla_saida);
            this.grpFatorConversao.Controls.Add(this.ctl_sigla_entrada);
            this.grpFatorConversao.Controls.Add(this.lbl_sigla_entrada);
            this.grpFatorConversao.Controls.Add(this.lbl_fator_conversao_entrada);
            this.grpFatorConversao.Location = new System.Drawing.Point(36, 125);
            this.grpFatorConversao.Name = "grpFatorConversao";
            this.grpFatorConversao.Size = new System.Drawing.Size(500, 90);
            this.grpFatorConversao.TabIndex = 52;
            this.grpFatorConversao.TabStop = false;
            this.grpFatorConversao.Text = "Fator de Conversão";
            // 
            // ctl_venda_fracionada
            // 
            this.ctl_venda_fracionada.AutoSize = true;
            this.ctl_venda_fracionada.Location = new System.Drawing.Point(357, 69);
            this.ctl_venda_fracionada.Name = "ctl_venda_fracionada";
            this.ctl_venda_fracionada.Size = new System.Drawing.Size(113, 17);
            this.ctl_venda_fracionada.TabIndex = 58;
            this.ctl_venda_fracionada.Text = "Venda Fracionada";
            this.ctl_venda_fracionada.UseVisualStyleBackColor = true;
            // 
            // ctl_fator_conversao_entrada
            // 
            this.ctl_fator_conversao_entrada.CustomFormat = "0:0";
            this.ctl_fator_conversao_entrada.Format = MaskedNumber.MaskedNumberFormat.Mask;
            this.ctl_fator_conversao_entrada.Location = new System.Drawing.Point(147, 42);
            this.ctl_fator_conversao_entrada.Name = "ctl_fator_conversao_entrada";
            this.ctl_fator_conversao_entrada.Size = new System.Drawing.Size(76, 20);
            this.ctl_fator_conversao_entrada.TabIndex = 3;
            this.ctl_fator_conversao_entrada.Text = "0,00";
            this.ctl_fator_conversao_entrada.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ctl_operador
            // 
            this.ctl_operador.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctl_operador.FormattingEnabled = true;
            this.ctl_operador.Items.AddRange(new object[] {
            "Multiplica",
            "Divide"});
            this.ctl_operador.Location = new System.Drawing.Point(355, 42);
            this.ctl_operador.Name = "ctl_operador";
            this.ctl_operador.Size = new System.Drawing.Size(129, 21);
            this.ctl_operador.TabIndex = 5;
            this.ctl_operador.SelectedIndexChanged += new System.EventHandler(this.ctl_operador_SelectedIndexChanged);
            // 
            // lbl_operador
            // 
            this.lbl_operador.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_operador.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_operador.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_operador.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_operador.ForeColor = System.Drawing.Color.Black;
            this.lbl_operador.Location = new System.Drawing.Point(355, 20);
            this.lbl_operador.Name = "lbl_operador";
            this.lbl_operador.Size = new System.Drawing.Size(129, 20);
            this.lbl_operador.TabIndex = 57;
            this.lbl_operador.Text = "Operador";
            this.lbl_operador.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_sigla_saida
            // 
            this.ctl_sigla_saida.BackColor = System.Drawing.Color.White;
            this.ctl_sigla_saida.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_sigla_saida.Location = new System.Drawing.Point(229, 42);
            this.ctl_sigla_saida.MaxLength = 3;
            this.ctl_sigla_saida.Name = "ctl_sigla_saida";
            this.ctl_sigla_saida.Size = new System.Drawing.Size(39, 20);
            this.ctl_sigla_saida.TabIndex = 4;
            // 
            // lbl_sigla_saida
            // 
            this.lbl_sigla_saida.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_sigla_saida.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_sigla_saida.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_sigla_saida.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_sigla_saida.ForeColor = System.Drawing.Color.Black;
            this.lbl_sigla_saida.Location = new System.Drawing.Point(229, 20);
            this.lbl_sigla_saida.Name = "lbl_sigla_saida";
            this.lbl_sigla_saida.Size = new System.Drawing.Size(91, 20);
            this.lbl_sigla_saida.TabIndex = 56;
            this.lbl_sigla_saida.Text = "Un.Medida Saida";
            this.lbl_sigla_saida.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_sigla_entrada
            // 
            this.ctl_sigla_entrada.BackColor = System.Drawing.Color.White;
            this.ctl_sigla_entrada.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_sigla_entrada.Location = new System.Drawing.Point(90, 42);
            this.ctl_sigla_entrada.MaxLength = 3;
            this.ctl_sigla_entrada.Name = "ctl_sigla_entrada";
            this.ctl_sigla_entrada.Size = new System.Drawing.Size(39, 20);
            this.ctl_sigla_entrada.TabIndex = 2;
            // 
            // lbl_sigla_entrada
            // 
            this.lbl_sigla_entrada.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_sigla_entrada.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_sigla_entrada.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_sigla_entrada.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_sigla_entrada.ForeColor = System.Drawing.Color.Black;
            this.lbl_sigla_entrada.Location = new System.Drawing.Point(25, 20);
            this.lbl_sigla_entrada.Name = "lbl_sigla_entrada";
            this.lbl_sigla_entrada.Size = new System.Drawing.Size(104, 20);
            this.lbl_sigla_entrada.TabIndex = 55;
            this.lbl_sigla_entrada.Text = "Un.Medida Entrada";
            this.lbl_sigla_entrada.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_fator_conversao_entrada
            // 
            this.lbl_fator_conversao_entrada.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_fator_conversao_entrada.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_fator_conversao_entrada.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_fator_conversao_entrada.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_fator_conversao_entrada.ForeColor = System.Drawing.Color.Black;
            this.lbl_fator_conversao_entrada.Location = new System.Drawing.Point(135, 20);
            this.lbl_fator_conversao_entrada.Name = "lbl_fator_conversao_entrada";
            this.lbl_fator_conversao_entrada.Size = new System.Drawing.Size(88, 20);
            this.lbl_fator_conversao_entrada.TabIndex = 54;
            this.lbl_fator_conversao_entrada.Text = "Qte. Embalagem";
            this.lbl_fator_conversao_entrada.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_descricao_unidade_medida
            // 
            this.ctl_descricao_unidade_medida.BackColor = System.Drawing.Color.White;
            this.ctl_descricao_unidade_medida.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_descricao_unidade_medida.Location = new System.Drawing.Point(170, 81);
            this.ctl_descricao_unidade_medida.MaxLength = 60;
            this.ctl_descricao_unidade_medida.Name = "ctl_descricao_unidade_medida";
            this.ctl_descricao_unidade_medida.Size = new System.Drawing.Size(365, 20);
            this.ctl_descricao_unidade_medida.TabIndex = 53;
            // 
            // lbl_descricao_unidade_medida
            // 
            this.lbl_descricao_unidade_medida.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_descricao_unidade_medida.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_descricao_unidade_medida.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_descricao_unidade_medida.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_descricao_unidade_medida.ForeColor = System.Drawing.Color.Black;
            this.lbl_descricao_unidade_medida.Location = new System.Drawing.Point(35, 81);
            this.lbl_descricao_unidade_medida.Name = "lbl_descricao_unidade_medida";
            this.lbl_descricao_unidade_medida.Size = new System.Drawing.Size(129, 20);
            this.lbl_descricao_unidade_medida.TabIndex = 54;
            this.lbl_descricao_unidade_medida.Text = "Nome";
            this.lbl_descricao_unidade_medida.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FrmUnidadeDetalhe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(642, 271);
            this.Controls.Add(this.ctl_descricao_unidade_medida);
            this.Controls.Add(this.lbl_descricao_unidade_medida);
            this.Controls.Add(this.grpFatorConversao);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.ctl_fator_conversao_saida);
            this.Controls.Add(this.lbl_fator_conversao_saida);
            this.Controls.Add(this.ctl_nome_unidade_medida);
            this.Controls.Add(this.lbl_nome_unidade_medida);
            this.Controls.Add(this.ctl_unidade_medida_id);
            this.Controls.Add(this.lbl_unidade_medida_id);
            this.Name = "FrmUnidadeDetalhe";
            this.Text = "Unidade";
            this.Activated += new System.EventHandler(this.FrmUnidadeDetalhe_Activated);
            this.Load += new System.EventHandler(this.FrmUnidadeDetalhe_Load);
            this.Controls.SetChildIndex(this.lbl_unidade_medida_id, 0);
            this.Controls.SetChildIndex(this.ctl_unidade_medida_id, 0);
            this.Controls.SetChildIndex(this.lbl_nome_unidade_medida, 0);
            this.Controls.SetChildIndex(this.ctl_nome_unidade_medida, 0);
            this.Controls.SetChildIndex(this.lbl_fator_conversao_saida, 0);
            this.Controls.SetChildIndex(this.ctl_fator_conversao_saida, 0);
            this.Controls.SetChildIndex(this.label6, 0);
            this.Controls.SetChildIndex(this.pictureBox1, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.grpFatorConversao, 0);
            this.Controls.SetChildIndex(this.lbl_descricao_unidade_medida, 0);
            this.Controls.SetChildIndex(this.ctl_descricao_unidade_medida, 0);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.grpFatorConversao.ResumeLayout(false);
            this.grpFatorConversao.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
