/*
 * Edits one CEST record, with loading driven by the code box and with new, save and delete driven
 * by the buttons inherited from the base detail form, all going through one CestBll instance.
 * Whenever ctl_cest_id's text changes, TextChanged clears the text boxes and refills them from the
 * record looked up by that code. On load the category combo is filled first, and only then is the
 * code passed in the form's Tag assigned, so the lookup can select a category already in the list.
 * With no Tag the form opens blank for a new record. Saving inserts or updates depending on
 * whether the code box is empty, and a successful save or delete clears the form.
 */
using System;
using System.Windows.Forms;
using BLL;
using UTEIS;
using POJOS;
using System.Data.SqlClient;

namespace ESTOQUE
{
    public class FrmCestDetalhe : FORMSPADRAO.FrmCadPadraoDetalhes
    {
        /// <summary>
        /// Container owning non-control components such as errorProvider1; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private ComboBox ctl_categoria;
        private TextBox ctl_ncm;
        private Label lbl_ncm;
        private TextBox ctl_cest;
        private Label lbl_cest;
        private TextBox ctl_descricao;
        private Label lbl_descricao;
        private TextBox ctl_cest_id;
        private Label lbl_categoria;
        private Label lbl_cest_id;
        private TextBox ctl_item;
        private Label lbl_item;
        /// <summary>
        /// Shows the required-field icon beside the description box; set and cleared by
        /// txtNome_Validating.
        /// </summary>
        private ErrorProvider errorProvider1;
        private MaskedTextBox ctl_data_vigencia_final;
        private Label lbl_data_vigencia_final;
        /// <summary>
        /// Both date boxes use the 00/00/0000 mask; SalvarRegistro stores null for any text that
        /// UteisForms.IsDate rejects.
        /// </summary>
        private MaskedTextBox ctl_data_vigencia_inicial;
        private Label lbl_data_vigencia_inicial;
        /// <summary>
        /// One business-layer instance shared by lookup, save and delete.
        /// </summary>
        readonly CestBll bll = new CestBll();
        public FrmCestDetalhe()
        {
            InitializeComponent();
            // Called after InitializeComponent so these base-form helpers see the controls the
            // designer just created.
            RegisterFocusEvents(Controls);
            selecionaTexto(Controls);
        }

        #region Metodos Privados

        ///<summary>Localiza Registro</summary>
        private void LocalizarRegistro()
        {
            // Tag is "0" while the lookup runs and is reset to "" only when it finishes without an
            // exception; if it throws, Tag stays "0".
            ctl_cest_id.Tag = "0";
            try
            {
                // Read before the text boxes are cleared, because ctl_cest_id is itself a TextBox.
                string pId = ctl_cest_id.Text;
                POJOS.Cest clsCest = null;

                UteisForms.limparTextBoxes(this);

                // A null result leaves every field blank, so an unknown code shows an empty form
                // rather than an error.
                clsCest = bll.LocalizarRegistro(pId);
                if (clsCest != null)
                {
                    ctl_cest.Text = clsCest.cest;
                    ctl_ncm.Text = clsCest.ncm;
                    ctl_descricao.Text = clsCest.descricao;
                    ctl_item.Text = clsCest.item;
                    // Depends on carregaCategoria having filled the combo first, which Load
                    // guarantees.
                    ctl_categoria.SelectedValue = clsCest.categoria;
                }

                ctl_cest_id.Tag = "";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void FrmCestDetalhe_Activated(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Blanks the form and locks the code box, so the next save takes the insert path (empty
        /// code); Load also calls this when no code was passed.
        /// </summary>
        private void btnNovo_Click(object sender, EventArgs e)
        {
            UteisForms.limparTextBoxes(this);
            ctl_cest_id.Enabled = false;
            ctl_descricao.Focus();
        }

        private void txtNome_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Only flags the field; e.Cancel is never set, so focus can still leave an empty
            // description and nothing here blocks saving.
            if (ctl_descricao.Text.Trim().Length == 0)
            {
                errorProvider1.SetError(ctl_descricao, "Informe a Descrição - Campo obrigatório!");
                return;
            }
            else
            {
                errorProvider1.SetError(ctl_descricao, "");
            }
        }

        ///<summary>Salvar Registro</summary>
        private bool SalvarRegistro()
        {
            Cest clsCest = new Cest();
            string _TipoSalvar = null;
            // Stays false when the user declines the prompt or the save throws; otherwise it
            // carries bll.SalvarRegistro's result.
            bool Ok = false;

            if (MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == System.Windows.Forms.DialogResult.Yes)
            {
                // An empty code means a new record: a blank box gives "incluir", while "15" gives
                // "alterar" with cest_id 15 plus the server date and current user as the
                // last-change stamp.
                if (string.IsNullOrEmpty(ctl_cest_id.Text))
                {
                    _TipoSalvar = "incluir";
                }
                else
                {
                    _TipoSalvar = "alterar";
                    clsCest.data_ultima_alteracao = UteisForms.DataServidor();
                    clsCest.usuario_alteracao_id = ConfigRetaguarda.IdUsuario;
                    clsCest.cest_id = Int32.Parse(ctl_cest_id.Text);
                }

                // An unparsable date is stored as null instead of being rejected.
                if (UteisForms.IsDate(ctl_data_vigencia_inicial.Text))
                {
                    clsCest.data_vigencia_inicial = Convert.ToDateTime(ctl_data_vigencia_inicial.Text);
                }
                else
                {
                    clsCest.data_vigencia_inicial = null;
                }

                if (UteisForms.IsDate(ctl_data_vigencia_final.Text))
                {
                    clsCest.data_vigencia_final = Convert.ToDateTime(ctl_data_vigencia_final.Text);
                }
                else
                {
                    clsCest.data_vigencia_final = null;
                }


                clsCest.cest = ctl_cest.Text;
                clsCest.ncm = ctl_ncm.Text;
                clsCest.descricao = ctl_descricao.Text;
                clsCest.item = ctl_item.Text;
                clsCest.categoria = ctl_categoria.SelectedValue.ToString();
                // The creating user is stamped on both paths; the update path also sets
                // usuario_alteracao_id above.
                clsCest.usuario_cadastro_id = POJOS.ConfigRetaguarda.IdUsuario;

                // Cleared before the call so a message read in the catch belongs to this save.
                DAO.MsgErroException.MensagemException = "";


                try
                {
                    Ok = bll.SalvarRegistro(clsCest, _TipoSalvar, this, this.Name);

                }
                catch (Exception ex)
                {
                    string mensagemErro = "";
                    // If the DAO layer left a message, only that is shown; otherwise the exception
                    // text is used.
                    if (DAO.MsgErroException.MensagemException == "")
                    {
                        mensagemErro = ex.Message;
                    }

                    MessageBox.Show(DAO.MsgErroException.MensagemException + "\n" + mensagemErro, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }

            }
            return Ok;
        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {
            // After a successful save the code box is re-enabled and focused, ready for the next
            // code to load.
            if (SalvarRegistro())
            {
                UteisForms.limparTextBoxes(this);
                ctl_cest_id.Enabled = true;
                ctl_cest_id.Focus();
            }
        }

        ///<summary>Carrega Load </summary>
        private void FrmCestDetalhe_Load(object sender, EventArgs e)
        {
            // Filled before the code is assigned below, because assigning the code triggers the
            // lookup that sets SelectedValue.
            carregaCategoria();
            UteisForms.configurarCampos("cest", this);

            // The caller passes the record code through the form's Tag; null or empty opens a
            // blank new record.
            String _CodChave = this.Tag?.ToString() ?? "";
            if (_CodChave != "")
            {
                // Assigning Text fires ctl_cest_id_TextChanged, which loads the record.
                ctl_cest_id.Text = _CodChave;
            }
            else
            {
                btnNovo_Click(null, null);
            }

            ctl_descricao.Focus();
        }

        /// <summary>Carregar combo Categoria</summary>
        private void carregaCategoria()
        {
            try
            {
                // GROUP BY yields each distinct category once, sorted; NOLOCK reads without
                // waiting on row locks.
                string strSQL = "SELECT " +
                                "    categoria " +
                                "  FROM  cest (NOLOCK)" +
                                " group by " +
                                "  categoria " +
                                " order by categoria";

                // The field is replaced by what carregaCombo returns, with categoria as both the
                // display text and the value.
                ctl_categoria = UteisForms.carregaCombo(strSQL,
                                                                ctl_categoria,
                                                                "categoria",
                                                                "categoria");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btnExcluir_Click(object sender, EventArgs e)
        {
            // Does nothing without a code, so a record that was never saved can't be deleted.
            if (ctl_cest_id.Text != "")
            {
                excluirRegistro();
            }
        }

        private void excluirRegistro()
        {
            if (MessageBox.Show("Confirma a exclusão do Registro " + ctl_cest_id.Text + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == System.Windows.Forms.DialogResult.Yes)
            {
                Cest clsCest = new Cest();
                // Only the id, the cest code and the deleting user are sent; the form is cleared
                // once ExcluirRegistro returns, and its result isn't checked.
                clsCest.cest_id = Convert.ToInt32(ctl_cest_id.Text);
                clsCest.cest = ctl_cest.Text;
                

                clsCest.usuario_alteracao_id = POJOS.ConfigRetaguarda.IdUsuario;

                bll.ExcluirRegistro(clsCest, this.Name);
                UteisForms.limparTextBoxes(this);

            }
        }

        //Apenas Números

        private void ctl_cest_id_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Lets through digits, comma and backspace (char code 8); every other key is
            // swallowed.
            if (!char.IsDigit(e.KeyChar) && (e.KeyChar != ',' && e.KeyChar != 8))
                e.Handled = true;
        }

        #endregion

        ///<summary>Carregar registro na Troca</summary>
        private void ctl_cest_id_TextChanged(object sender, EventArgs e)
        {
            // Runs on every change, typed or assigned in code, so each keystroke in the code box
            // starts a new lookup.
            LocalizarRegistro();
        }

        ///<summary>Dispose </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases components, which owns errorProvider1, before the base form disposes its
            // controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        ///<summary>InitializeComponent </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ctl_categoria = new System.Windows.Forms.ComboBox();
            this.ctl_ncm = new System.Windows.Forms.TextBox();
            this.lbl_ncm = new System.Windows.Forms.Label();
            this.ctl_cest = new System.Windows.Forms.TextBox();
            this.lbl_cest = new System.Windows.Forms.Label();
            this.ctl_descricao = new System.Windows.Forms.TextBox();
            this.lbl_descricao = new System.Windows.Forms.Label();
            this.ctl_cest_id = new System.Windows.Forms.TextBox();
            this.lbl_categoria = new System.Windows.Forms.Label();
            this.lbl_cest_id = new System.Windows.Forms.Label();
            this.ctl_item = new System.Windows.Forms.TextBox();
            this.lbl_item = new System.Windows.Forms.Label();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.ctl_data_vigencia_inicial = new System.Windows.Forms.MaskedTextBox();
            this.lbl_data_vigencia_inicial = new System.Windows.Forms.Label();
            this.ctl_data_vigencia_final = new System.Windows.Forms.MaskedTextBox();
            this.lbl_data_vigencia_final = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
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
            this.panel1.Location = new System.Drawing.Point(1, 225);
            this.panel1.Size = new System.Drawing.Size(777, 53);
            // 
            // btnSair
            // 
            this.btnSair.Location = new System.Drawing.Point(668, 3);
            // 
            // btnExcluir
            // 
            this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
            // 
            // ctl_categoria
            // 
            this.ctl_categoria.FormattingEnabled = true;
            this.ctl_categoria.Location = new System.Drawing.Point(156, 135);
            this.ctl_categoria.Name = "ctl_categoria";
            this.ctl_categoria.Size = new System.Drawing.Size(609, 21);
            this.ctl_categoria.TabIndex = 5;
            // 
            // ctl_ncm
            // 
            this.ctl_ncm.BackColor = System.Drawing.Color.White;
            this.ctl_ncm.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_ncm.Location = new System.Drawing.Point(156, 86);
            this.ctl_ncm.MaxLength = 8;
            this.ctl_ncm.Name = "ctl_ncm";
            this.ctl_ncm.Size = new System.Drawing.Size(93, 20);
            this.ctl_ncm.TabIndex = 3;
            // 
            // lbl_ncm
            // 
            this.lbl_ncm.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_ncm.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_ncm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_ncm.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_ncm.ForeColor = System.Drawing.Color.Black;
            this.lbl_ncm.Location = new System.Drawing.Point(21, 86);
            this.lbl_ncm.Name = "lbl_ncm";
            this.lbl_ncm.Size = new System.Drawing.Size(129, 20);
            this.lbl_ncm.TabIndex = 45;
            this.lbl_ncm.Text = "Ncm";
            this.lbl_ncm.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_cest
            // 
            this.ctl_cest.BackColor = System.Drawing.Color.White;
            this.ctl_cest.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_cest.Location = new System.Drawing.Point(156, 60);
            this.ctl_cest.MaxLength = 7;
            this.ctl_cest.Name = "ctl_cest";
            this.ctl_cest.Size = new System.Drawing.Size(93, 20);
            this.ctl_cest.TabIndex = 2;
            // 
            // lbl_cest
            // 
            this.lbl_cest.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_cest.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_cest.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_cest.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_cest.ForeColor = System.Drawing.Color.Black;
            this.lbl_cest.Location = new System.Drawing.Point(21, 60);
            this.lbl_cest.Name = "lbl_cest";
            this.lbl_cest.Size = new System.Drawing.Size(129, 20);
            this.lbl_cest.TabIndex = 44;
            this.lbl_cest.Text = "Cest";
            this.lbl_cest.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_descricao
            // 
            this.ctl_descricao.BackColor = System.Drawing.Color.White;
            this.ctl_descricao.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_descricao.Location = new System.Drawing.Point(156, 35);
            this.ctl_descricao.MaxLength = 1000;
            this.ctl_descricao.Name = "ctl_descricao";
            this.ctl_descricao.Size = new System.Drawing.Size(609, 20);
            this.ctl_descricao.TabIndex = 1;
            this.ctl_descricao.Validating += new System.ComponentModel.CancelEventHandler(this.txtNome_Validating);
            // 
            // lbl_descricao
            // 
            this.lbl_descricao.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_descricao.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_descricao.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_descricao.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_descricao.ForeColor = System.Drawing.Color.Black;
            this.lbl_descricao.Location = new System.Drawing.Point(21, 35);
            this.lbl_descricao.Name = "lbl_descricao";
            this.lbl_descricao.Size = new System.Drawing.Size(129, 20);
            this.lbl_descricao.TabIndex = 43;
            this.lbl_descricao.Text = "Descrição";
            this.lbl_descricao.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_cest_id
            // 
            this.ctl_cest_id.Enabled = false;
            this.ctl_cest_id.Location = new System.Drawing.Point(156, 9);
            this.ctl_cest_id.Name = "ctl_cest_id";
            this.ctl_cest_id.Size = new System.Drawing.Size(48, 20);
            this.ctl_cest_id.TabIndex = 0;
            this.ctl_cest_id.TextChanged += new System.EventHandler(this.ctl_cest_id_TextChanged);
            this.ctl_cest_id.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_cest_id_KeyPress);
            // 
            // lbl_categoria
            // 
            this.lbl_categoria.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_categoria.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_categoria.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_categoria.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_categoria.ForeColor = System.Drawing.Color.Black;
            this.lbl_categoria.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbl_categoria.Location = new System.Drawing.Point(21, 136);
            this.lbl_categoria.Name = "lbl_categoria";
            this.lbl_categoria.Size = new System.Drawing.Size(129, 20);
            this.lbl_categoria.TabIndex = 41;
            this.lbl_categoria.Text = "Categoria";
            this.lbl_categoria.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_cest_id
            // 
            this.lbl_cest_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_cest_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_cest_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_cest_id.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_cest_id.Location = new System.Drawing.Point(21, 9);
            this.lbl_cest_id.Name = "lbl_cest_id";
            this.lbl_cest_id.Size = new System.Drawing.Size(129, 20);
            this.lbl_cest_id.TabIndex = 42;
            this.lbl_cest_id.Text = "Código";
            this.lbl_cest_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_item
            // 
            this.ctl_item.BackColor = System.Drawing.Color.White;
            this.ctl_item.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_item.Location = new System.Drawing.Point(156, 112);
            this.ctl_item.MaxLength = 10;
            this.ctl_item.Name = "ctl_item";
            this.ctl_item.Size = new System.Drawing.Size(93, 20);
            this.ctl_item.TabIndex = 4;
            // 
            // lbl_item
            // 
            this.lbl_item.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_item.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_item.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_item.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_item.ForeColor = System.Drawing.Color.Black;
            this.lbl_item.Location = new System.Drawing.Point(21, 112);
            this.lbl_item.Name = "lbl_item";
            this.lbl_item.Size = new System.Drawing.Size(129, 20);
            this.lbl_item.TabIndex = 47;
            this.lbl_item.Text = "Item";
            this.lbl_item.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // ctl_data_vigencia_inicial
            // 
            this.ctl_data_vigencia_inicial.Location = new System.Drawing.Point(156, 162);
            this.ctl_data_vigencia_inicial.Mask = "00/00/0000";
            this.ctl_data_vigencia_inicial.Name = "ctl_data_vigencia_inicial";
            this.ctl_data_vigencia_inicial.Size = new System.Drawing.Size(69, 20);
            this.ctl_data_vigencia_inicial.TabIndex = 264;
            this.ctl_data_vigencia_inicial.ValidatingType = typeof(System.DateTime);
            // 
            // lbl_data_vigencia_inicial
            // 
            this.lbl_data_vigencia_inicial.BackColor = System.Drawing.Color.Transparent;
            this.lbl_data_vigencia_inicial.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_data_vigencia_inicial.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_data_vigencia_inicial.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_data_vigencia_inicial.ForeColor = System.Drawing.Color.Black;
            this.lbl_data_vigencia_inicial.Location = new System.Drawing.Point(21, 162);
            this.lbl_data_vigencia_inicial.Name = "lbl_data_vigencia_inicial";
            this.lbl_data_vigencia_inicial.Size = new System.Drawing.Size(129, 19);
            this.lbl_data_vigencia_inicial.TabIndex = 263;
            this.lbl_data_vigencia_inicial.Text = "Vigência Inicio:";
            this.lbl_data_vigencia_inicial.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_data_vigencia_final
            // 
            this.ctl_data_vigencia_final.Location = new System.Drawing.Point(156, 188);
            this.ctl_data_vigencia_final.Mask = "00/00/0000";
            this.ctl_data_vigencia_final.Name = "ctl_data_vigencia_final";
            this.ctl_data_vigencia_final.Size = new System.Drawing.Size(69, 20);
            this.ctl_data_vigencia_final.TabIndex = 266;
            this.ctl_data_vigencia_final.ValidatingType = typeof(System.DateTime);
            // 
            // lbl_data_vigencia_final
            // 
            this.lbl_data_vigencia_final.BackColor = System.Drawing.Color.Transparent;
            this.lbl_data_vigencia_final.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_data_vigencia_final.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_data_vigencia_final.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_data_vigencia_final.ForeColor = System.Drawing.Color.Black;
            this.lbl_data_vigencia_final.Location = new System.Drawing.Point(21, 188);
            this.lbl_data_vigencia_final.Name = "lbl_data_vigencia_final";
            this.lbl_data_vigencia_final.Size = new System.Drawing.Size(129, 19);
            this.lbl_data_vigencia_final.TabIndex = 265;
            this.lbl_data_vigencia_final.Text = "Vigência Final:";
            this.lbl_data_vigencia_final.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FrmCestDetalhe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(777, 275);
            this.Controls.Add(this.ctl_data_vigencia_final);
            this.Controls.Add(this.lbl_data_vigencia_final);
            this.Controls.Add(this.ctl_data_vigencia_inicial);
            this.Controls.Add(this.lbl_data_vigencia_inicial);
            this.Controls.Add(this.ctl_item);
            this.Controls.Add(this.lbl_item);
            this.Controls.Add(this.ctl_categoria);
            this.Controls.Add(this.ctl_ncm);
            this.Controls.Add(this.lbl_ncm);
            this.Controls.Add(this.ctl_cest);
            this.Controls.Add(this.lbl_cest);
            this.Controls.Add(this.ctl_descricao);
            this.Controls.Add(this.lbl_descricao);
            this.Controls.Add(this.ctl_cest_id);
            this.Controls.Add(this.lbl_categoria);
            this.Controls.Add(this.lbl_cest_id);
            this.Name = "FrmCestDetalhe";
            this.Text = "Cadastro de CEST";
            this.Activated += new System.EventHandler(this.FrmCestDetalhe_Activated);
            this.Load += new System.EventHandler(this.FrmCestDetalhe_Load);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.lbl_cest_id, 0);
            this.Controls.SetChildIndex(this.lbl_categoria, 0);
            this.Controls.SetChildIndex(this.ctl_cest_id, 0);
            this.Controls.SetChildIndex(this.lbl_descricao, 0);
            this.Controls.SetChildIndex(this.ctl_descricao, 0);
            this.Controls.SetChildIndex(this.lbl_cest, 0);
            this.Controls.SetChildIndex(this.ctl_cest, 0);
            this.Controls.SetChildIndex(this.lbl_ncm, 0);
            this.Controls.SetChildIndex(this.ctl_ncm, 0);
            this.Controls.SetChildIndex(this.ctl_categoria, 0);
            this.Controls.SetChildIndex(this.lbl_item, 0);
            this.Controls.SetChildIndex(this.ctl_item, 0);
            this.Controls.SetChildIndex(this.lbl_data_vigencia_inicial, 0);
            this.Controls.SetChildIndex(this.ctl_data_vigencia_inicial, 0);
            this.Controls.SetChildIndex(this.lbl_data_vigencia_final, 0);
            this.Controls.SetChildIndex(this.ctl_data_vigencia_final, 0);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
