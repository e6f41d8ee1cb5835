/*
 * Windows Forms detail screen for one "marca" record: it loads a record by code, saves it as an
 * insert or an update, deletes it, and opens a search dialog. Any write to the code box's text
 * fires TextChanged, which runs LocalizarRegistro; the caller's Tag and the search dialog both
 * load a record through that path. All data access goes through one MarcaBLL instance. Error text
 * from the business layer comes back in the static MsgErroException.MensagemException, which is
 * reset before each save.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using BLL;
using DAO;
using MySql.Data.MySqlClient;
using POJOS;
using UTEIS;

#endregion

namespace FORMS
{
    public class FrmMarcaDetalhe : FORMSPADRAO.FrmCadPadraoDetalhes
    {
        #region Atributos

        /// <summary>
        /// Shared by SalvarRegistro, LocalizarRegistro and excluirRegistro, so all three use the
        /// same business-layer instance.
        /// </summary>
        private readonly MarcaBLL bll = new MarcaBLL();
        private System.ComponentModel.IContainer components;
        private TextBox ctl_nome_marca;
        private Label lbl_nome_cargo;
        private TextBox ctl_marca_id;
        private Label lbl_cargo_id;
        private ErrorProvider errorProvider1;
        private Label label6;
        private PictureBox pictureBox1;

        #endregion

        #region Construtores

        public FrmMarcaDetalhe()
        {
            InitializeComponent();
            // Called after InitializeComponent so that the Controls collection these helpers walk
            // already holds every box.
            RegisterFocusEvents(Controls);
            selecionaTexto(Controls);
        }

        #endregion

        /// <summary>
        /// Formulario de detalhe
        /// </summary>

        #region Métodos

        private void FrmMarcaDetalhe_Load(object sender, EventArgs e)
        {
            UteisForms.configurarCampos("marca", this);

            // Tag carries the code to open, and null or empty means a new record. For example, Tag
            // 7 sets the code text to "7", and TextChanged then loads that record's name.
            var parameter = Tag == null ? "" : Tag.ToString();
            if (parameter != "")
            {
                ctl_marca_id.Text = parameter;
            }
            else
            {
                btnNovo_Click(null, null);
            }
        }

        private void ctl_marca_id_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Char 8 is Backspace. Any other key that is not a digit or a comma is dropped by
            // marking it handled.
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != ',' && e.KeyChar != 8)
            {
                e.Handled = true;
            }
        }

        private void ctl_nome_marca_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Only shows an error icon. e.Cancel is never set, so focus can still leave an empty
            // name box.
            if (ctl_nome_marca.Text.Trim().Length == 0)
            {
                errorProvider1.SetError(ctl_nome_marca, "Informe a Descrição - Campo obrigatório!");
            }
            else
            {
                // An empty message clears the icon.
                errorProvider1.SetError(ctl_nome_marca, "");
            }
        }

        private void FrmCargoDetalhe_Activated(object sender, EventArgs e)
        {
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            UteisForms.limparTextBoxes(this);
            // With the code box disabled and cleared, a later save sees an empty id and chooses
            // "incluir".
            ctl_marca_id.Enabled = false;
            ctl_nome_marca.Focus();
        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {
            if (SalvarRegistro())
            {
                UteisForms.limparTextBoxes(this);
                ctl_marca_id.Enabled = true;
                ctl_nome_marca.Focus();
            }
        }

        private bool SalvarRegistro()
        {
            var m = new Marca();
            string oper = null;
            var ret = false;
            // Any answer but Yes returns false before the business layer is called.
            var resultado = MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!",
                MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
            if (resultado != DialogResult.Yes) return false;
            try
            {
                // An empty code means insert. Otherwise the text is parsed for an update, and
                // int.Parse throws on non-numeric text, which the catch below reports.
                if (string.IsNullOrEmpty(ctl_marca_id.Text))
                {
                    oper = "incluir";
                }
                else
                {
                    oper = "alterar";
                    m.marca_id = int.Parse(ctl_marca_id.Text);
                }

                m.nome_marca = ctl_nome_marca.Text;
                // Reset here so the catch can tell whether the business layer wrote its own
                // message during this save.
                MsgErroException.MensagemException = "";
                ret = bll.SalvarRegistro(m, oper, this, Name);
            }
            catch (Exception f)
            {
                var msg = "";
                // If the business layer left a message, only that is shown. If not, the
                // exception's own text appears on the line after an empty first line.
                if (MsgErroException.MensagemException == "")
                    msg = f.Message;
                MessageBox.Show(MsgErroException.MensagemException + "\n" + msg, "Aviso", MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }

            // Stays false when the save throws.
            return ret;
        }

        private void ctl_nome_marca_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                carregaPesquisa();
            }
        }

        private void carregaPesquisa()
        {
            // Maps display captions to column names for the search dialog.
            var datalhes = new Hashtable();
            datalhes.Add("Código", "marca_id");
            datalhes.Add("Descrição", "nome_marca");

            //formata a grid
            FormataColunaDataGrid formatagrid;
            var formatagrids = new List<FormataColunaDataGrid>();

            formatagrid = new FormataColunaDataGrid();
            formatagrid.NomeColuna = "Id";
            formatagrid.TamanhoColuna = "90";
            formatagrid.FormatoColuna = "";
            formatagrid.InvisivelColuna = "";
            formatagrid.TravarColuna = "";
            formatagrid.AlinharColuna = "X";
            formatagrids.Add(formatagrid);

            formatagrid = new FormataColunaDataGrid();
            formatagrid.NomeColuna = "Descrição";
            formatagrid.TamanhoColuna = "200";
            formatagrid.FormatoColuna = "";
            formatagrid.InvisivelColuna = "";
            formatagrid.TravarColuna = "";
            formatagrid.AlinharColuna = "";
            formatagrids.Add(formatagrid);

            // This query is handed to the search dialog, which supplies the rows it lists.
            var sqlpesquisa = " SELECT marca_id , nome_marca FROM marca  (NOLOCK) ";

            // The current name text is passed as one of the dialog's arguments, next to the target
            // control name "ctl_marca_id".
            var frmpesquisapadrao = new FORMSPADRAO.FrmPesquisaPadrao(
                "FrmMarcaDetalhe"
                , "detalhe"
                , datalhes
                , ctl_nome_marca.Text
                , "Descrição"
                , "marca"
                , ""
                , ""
                , ""
                , ""
                , "ctl_marca_id"
                , "TextBox"
                , formatagrids
                , sqlpesquisa
                , "Descrição"
                , "nome_marca"
                , 0
                , "R"
                , true
            );

            frmpesquisapadrao.ShowDialog();
            // The dialog is modal, so the choice is read only after it closes, from the static
            // CodigoSelecionado. A numeric code is written to the code box, and that write loads
            // the record through TextChanged.
            if (UteisForms.IsNumeric(ConfiguracaoSistema.CodigoSelecionado))
                ctl_marca_id.Text = ConfiguracaoSistema.CodigoSelecionado;
            ctl_nome_marca.Focus();
        }
        //fim do metodo

        private void btnPesquisar_Click(object sender, EventArgs e)
        {
            carregaPesquisa();
        }

        private void ctl_marca_id_TextChanged(object sender, EventArgs e)
        {
            LocalizarRegistro();
        }

        private void LocalizarRegistro()
        {
            // Tag is "0" while the lookup runs and becomes "" only if the lookup finishes without
            // an exception.
            ctl_marca_id.Tag = "0";

            try
            {
                var id = ctl_marca_id.Text;
                Marca m = null;
                // The boxes are cleared before the lookup, so a code with no match leaves the name
                // empty.
                UteisForms.limparTextBoxes(this);
                m = bll.LocalizarRegistro(id);
                if (m != null)
                {
                    ctl_nome_marca.Text = m.nome_marca;
                }

                ctl_marca_id.Tag = "";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnExcluir_Click(object sender, EventArgs e)
        {
            // Does nothing when no code is loaded.
            if (ctl_marca_id.Text != "")
            {
                excluirRegistro();
            }
        }

        private void excluirRegistro()
        {
            try
            {
                var r = MessageBox.Show("Confirma a exclusão do Registro " + ctl_marca_id.Text + " ? ",
                    "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                if (r == DialogResult.Yes)
                {
                    var m = new Marca();
                    // Convert.ToInt32 throws on non-numeric text, and the catch shows that
                    // message.
                    m.marca_id = Convert.ToInt32(ctl_marca_id.Text);
                    m.nome_marca = ctl_nome_marca.Text;
                    // The boxes are cleared only when the business layer reports success.
                    if (bll.ExcluirRegistro(m, Name))
                        UteisForms.limparTextBoxes(this);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
        }

        #endregion

        #region Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components owns errorProvider1, so disposing it releases the provider too.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Connects the inherited buttons and the Load event to this form's handlers. It also
        /// starts the code box disabled, with Tag "0", and makes the name box upper-case with a
        /// 60-character limit.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ctl_nome_marca = new System.Windows.Forms.TextBox();
            this.lbl_nome_cargo = new System.Windows.Forms.Label();
            this.ctl_marca_id = new System.Windows.Forms.TextBox();
            this.lbl_cargo_id = new System.Windows.Forms.Label();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.label6 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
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
            this.panel1.Location = new System.Drawing.Point(1, 98);
            // 
            // btnExcluir
            // 
            this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
            // 
            // ctl_nome_marca
            // 
            this.ctl_nome_marca.BackColor = System.Drawing.Color.White;
            this.ctl_nome_marca.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_nome_marca.Location = new System.Drawing.Point(84, 49);
            this.ctl_nome_marca.MaxLength = 60;
            this.ctl_nome_marca.Name = "ctl_nome_marca";
            this.ctl_nome_marca.Size = new System.Drawing.Size(365, 20);
            this.ctl_nome_marca.TabIndex = 31;
            this.ctl_nome_marca.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_nome_marca_KeyDown);
            this.ctl_nome_marca.Validating += new System.ComponentModel.CancelEventHandler(this.ctl_nome_marca_Validating);
            // 
            // lbl_nome_cargo
            // 
            this.lbl_nome_cargo.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_nome_cargo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_nome_cargo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_nome_cargo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_nome_cargo.ForeColor = System.Drawing.Color.Black;
            this.lbl_nome_cargo.Location = new System.Drawing.Point(15, 49);
            this.lbl_nome_cargo.Name = "lbl_nome_cargo";
            this.lbl_nome_cargo.Size = new System.Drawing.Size(63, 20);
            this.lbl_nome_cargo.TabIndex = 33;
            this.lbl_nome_cargo.Text = "Descrição";
            this.lbl_nome_cargo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_marca_id
            // 
            this.ctl_marca_id.Enabled = false;
            this.ctl_marca_id.Location = new System.Drawing.Point(84, 12);
            this.ctl_marca_id.Name = "ctl_marca_id";
            this.ctl_marca_id.Size = new System.Drawing.Size(48, 20);
            this.ctl_marca_id.TabIndex = 30;
            this.ctl_marca_id.Tag = "0";
            this.ctl_marca_id.TextChanged += new System.EventHandler(this.ctl_marca_id_TextChanged);
            this.ctl_marca_id.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_marca_id_KeyPress);
            // 
            // lbl_cargo_id
            // 
            this.lbl_cargo_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_cargo_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_cargo_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_cargo_id.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_cargo_id.Location = new System.Drawing.Point(15, 12);
            this.lbl_cargo_id.Name = "lbl_cargo_id";
            this.lbl_cargo_id.Size = new System.Drawing.Size(63, 20);
            this.lbl_cargo_id.TabIndex = 32;
            this.lbl_cargo_id.Text = "Código";
            this.lbl_cargo_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label6.Location = new System.Drawing.Point(413, 31);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(19, 13);
            this.label6.TabIndex = 35;
            this.label6.Text = "F2";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(430, 29);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(19, 17);
            this.pictureBox1.TabIndex = 36;
            this.pictureBox1.TabStop = false;
            // 
            // FrmMarcaDetalhe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(637, 148);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.ctl_nome_marca);
            this.Controls.Add(this.lbl_nome_cargo);
            this.Controls.Add(this.ctl_marca_id);
            this.Controls.Add(this.lbl_cargo_id);
            this.Name = "FrmMarcaDetalhe";
            this.Text = "Marca";
            this.Activated += new System.EventHandler(this.FrmCargoDetalhe_Activated);
            this.Load += new System.EventHandler(this.FrmMarcaDetalhe_Load);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.lbl_cargo_id, 0);
            this.Controls.SetChildIndex(this.ctl_marca_id, 0);
            this.Controls.SetChildIndex(this.lbl_nome_cargo, 0);
            this.Controls.SetChildIndex(this.ctl_nome_marca, 0);
            this.Controls.SetChildIndex(this.label6, 0);
            this.Controls.SetChildIndex(this.pictureBox1, 0);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
