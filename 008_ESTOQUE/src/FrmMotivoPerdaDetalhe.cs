/*
 * Edits one motivo_perda record: loading it by id, saving it as new or changed, deleting it, and
 * finding it through an F2 search dialog. All data work goes through one MotivoPerdaBll instance.
 * The id box drives the form, since any change to its text runs LocalizarRegistro to refill the
 * description and inactive flag. An empty id means insert when saving, and a filled id means
 * update.
 */
namespace ESTOQUE
{
    using BLL;
    using DAO;
    using DB;
    using FORMSPADRAO;
    using Newtonsoft.Json;
    using POJOS;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using UTEIS;

    public class FrmMotivoPerdaDetalhe : FrmCadPadraoDetalhes
    {
        private IContainer components;
        private TextBox ctl_descricao;
        private Label lbl_descricao;
        private TextBox ctl_motivo_perda_id;
        private Label lbl_motivo_perda_id;
        private CheckBox ctl_inativo;
        private ErrorProvider errorProvider1;
        private Label label6;
        private PictureBox pictureBox1;
        private MotivoPerdaBll bll = new MotivoPerdaBll();

        /// <summary>
        /// The focus and text-selection setup runs after InitializeComponent so it sees the
        /// controls that were added.
        /// </summary>
        public FrmMotivoPerdaDetalhe()
        {
            this.InitializeComponent();
            base.RegisterFocusEvents(base.Controls);
            base.selecionaTexto(base.Controls);
        }

        /// <summary>
        /// A non-empty Tag is taken as the id to open and is written to the id box, whose
        /// TextChanged handler loads the record. With no Tag, the form starts in new-record mode.
        /// </summary>
        private void FrmMotivoPerdaDetalhe_Load(object sender, EventArgs e)
        {
            UteisForms.configurarCampos("motivo_perda", this);
            string str = base.Tag?.ToString() ?? "";
            if (str != "")
            {
                this.ctl_motivo_perda_id.Text = str;
            }
            else
            {
                this.btnNovo_Click(null, null);
            }
        }

        /// <summary>
        /// Lets through only digits, comma and backspace. A comma can still reach save or delete,
        /// where parsing text like "1,2" throws and the catch shows the error.
        /// </summary>
        private void ctl_motivo_perda_id_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsDigit(e.KeyChar) && (e.KeyChar != ',') && (e.KeyChar != '\b'))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Only sets or clears the error mark and never sets e.Cancel, so SalvarRegistro repeats
        /// the check.
        /// </summary>
        private void ctl_descricao_Validating(object sender, CancelEventArgs e)
        {
            if (this.ctl_descricao.Text.Trim().Length == 0)
            {
                this.errorProvider1.SetError(this.ctl_descricao, "Informe a Descrição - Campo obrigatório!");
            }
            else
            {
                this.errorProvider1.SetError(this.ctl_descricao, "");
            }
        }

        /// <summary>
        /// The id box is disabled so nothing can be typed into it. SalvarRegistro chooses "incluir"
        /// only when the id text is empty.
        /// </summary>
        private void btnNovo_Click(object sender, EventArgs e)
        {
            UteisForms.limparTextBoxes(this);
            this.ctl_motivo_perda_id.Enabled = false;
            this.ctl_inativo.Checked = false;
            this.ctl_descricao.Focus();
        }

        /// <summary>
        /// The form is cleared and the id box re-enabled only after a successful save. On failure
        /// the entries stay as they are for correction.
        /// </summary>
        private void btnSalvar_Click(object sender, EventArgs e)
        {
            if (this.SalvarRegistro())
            {
                UteisForms.limparTextBoxes(this);
                this.ctl_motivo_perda_id.Enabled = true;
                this.ctl_descricao.Focus();
            }
        }

        /// <summary>
        /// Returns true only when the BLL reports success; an empty description, a No answer or an
        /// exception gives false. Example: id "7" gives "alterar" with motivo_perda_id 7, while an
        /// empty id gives "incluir".
        /// </summary>
        private bool SalvarRegistro()
        {
            MotivoPerda objeto = new MotivoPerda();
            string sOperacao = null;
            bool flag = false;
            if (this.ctl_descricao.Text.Trim().Length == 0)
            {
                MessageBox.Show("Informe a Descrição - Campo obrigatório!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                this.ctl_descricao.Focus();
                return false;
            }
            if (MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                try
                {
                    if (string.IsNullOrEmpty(this.ctl_motivo_perda_id.Text))
                    {
                        sOperacao = "incluir";
                    }
                    else
                    {
                        sOperacao = "alterar";
                        objeto.motivo_perda_id = int.Parse(this.ctl_motivo_perda_id.Text);
                    }
                    objeto.descricao = this.ctl_descricao.Text;
                    // Stored as "S" or "N", the same pair LocalizarRegistro reads back.
                    objeto.inativo = this.ctl_inativo.Checked ? "S" : "N";
                    // Cleared so the catch can tell a message left by the BLL apart from a plain
                    // exception. When the BLL left one, exception.Message is not added.
                    MsgErroException.MensagemException = "";
                    flag = this.bll.SalvarRegistro(objeto, sOperacao, this, base.Name);
                }
                catch (Exception exception)
                {
                    string str2 = "";
                    if (MsgErroException.MensagemException == "")
                    {
                        str2 = exception.Message;
                    }
                    MessageBox.Show(MsgErroException.MensagemException + "\n" + str2, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            return flag;
        }

        private void ctl_descricao_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                this.carregaPesquisa();
            }
        }

        /// <summary>
        /// Opens the shared search over motivo_perda, starting from the typed description.
        /// Afterwards, a numeric CodigoSelecionado goes into the id box, which loads that record
        /// through TextChanged; any other value leaves the form unchanged.
        /// </summary>
        private void carregaPesquisa()
        {
            Hashtable hashtable = new Hashtable();
            hashtable.Add("Código", "motivo_perda_id");
            hashtable.Add("Descrição", "descricao");
            List<FormataColunaDataGrid> formatacao = new List<FormataColunaDataGrid>();
            FormataColunaDataGrid item = new FormataColunaDataGrid
            {
                NomeColuna = "Id",
                TamanhoColuna = "90",
                FormatoColuna = "",
                InvisivelColuna = "",
                TravarColuna = "",
                AlinharColuna = "X"
            };
            formatacao.Add(item);
            item = new FormataColunaDataGrid
            {
                NomeColuna = "Descrição",
                TamanhoColuna = "200",
                FormatoColuna = "",
                InvisivelColuna = "",
                TravarColuna = "",
                AlinharColuna = ""
            };
            formatacao.Add(item);
            string strSql = " SELECT motivo_perda_id , descricao FROM motivo_perda (NOLOCK) ";
            new FrmPesquisaPadrao("FrmMotivoPerdaDetalhe", "detalhe", hashtable, this.ctl_descricao.Text, "Descrição", "motivo_perda", "", "", "", "", "ctl_motivo_perda_id", "TextBox", formatacao, strSql, "Descrição", "descricao", 0, "R", true).ShowDialog();
            if (UteisForms.IsNumeric(ConfiguracaoSistema.CodigoSelecionado))
            {
                this.ctl_motivo_perda_id.Text = ConfiguracaoSistema.CodigoSelecionado;
            }
            this.ctl_descricao.Focus();
        }

        private void btnPesquisar_Click(object sender, EventArgs e)
        {
            this.carregaPesquisa();
        }

        private void ctl_motivo_perda_id_TextChanged(object sender, EventArgs e)
        {
            this.LocalizarRegistro();
        }

        /// <summary>
        /// The id is read before limparTextBoxes runs, so the lookup uses the value that fired the
        /// change. Tag stays "0" if an exception is thrown and becomes "" only when the lookup
        /// finishes.
        /// </summary>
        private void LocalizarRegistro()
        {
            this.ctl_motivo_perda_id.Tag = "0";
            try
            {
                string str = this.ctl_motivo_perda_id.Text;
                MotivoPerda objeto = null;
                UteisForms.limparTextBoxes(this);
                objeto = this.bll.LocalizarRegistro(str);
                if (objeto != null)
                {
                    this.ctl_descricao.Text = objeto.descricao;
                    this.ctl_inativo.Checked = objeto.inativo == "S";
                }
                this.ctl_motivo_perda_id.Tag = "";
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void btnExcluir_Click(object sender, EventArgs e)
        {
            if (this.ctl_motivo_perda_id.Text != "")
            {
                this.excluirRegistro();
            }
        }

        /// <summary>
        /// Sends the id and description to the BLL after confirmation. The form is cleared only on
        /// success, and any conversion or BLL exception is shown.
        /// </summary>
        private void excluirRegistro()
        {
            try
            {
                if (MessageBox.Show("Confirma a exclusão do Registro " + this.ctl_motivo_perda_id.Text + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    MotivoPerda objeto = new MotivoPerda
                    {
                        motivo_perda_id = Convert.ToInt32(this.ctl_motivo_perda_id.Text),
                        descricao = this.ctl_descricao.Text
                    };
                    if (this.bll.ExcluirRegistro(objeto, base.Name))
                    {
                        UteisForms.limparTextBoxes(this);
                    }
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The id box starts disabled with Tag "0". The description box forces upper case and is
        /// limited to 100 characters.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.ctl_descricao = new TextBox();
            this.lbl_descricao = new Label();
            this.ctl_motivo_perda_id = new TextBox();
            this.lbl_motivo_perda_id = new Label();
            this.ctl_inativo = new CheckBox();
            this.errorProvider1 = new ErrorProvider(this.components);
            this.label6 = new Label();
            this.pictureBox1 = new PictureBox();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.errorProvider1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.pictureBox1).BeginInit();
            base.SuspendLayout();
            this.btnPesquisar.Click += new EventHandler(this.btnPesquisar_Click);
            this.btnNovo.Click += new EventHandler(this.btnNovo_Click);
            this.btnSalvar.Click += new EventHandler(this.btnSalvar_Click);
            this.panel1.Location = new Point(1, 0x62);
            this.btnExcluir.Click += new EventHandler(this.btnExcluir_Click);
            this.ctl_descricao.BackColor = Color.White;
            this.ctl_descricao.CharacterCasing = CharacterCasing.Upper;
            this.ctl_descricao.Location = new Point(0x54, 0x31);
            this.ctl_descricao.MaxLength = 100;
            this.ctl_descricao.Name = "ctl_descricao";
            this.ctl_descricao.Size = new Size(0x16d, 20);
            this.ctl_descricao.TabIndex = 0x1f;
            this.ctl_descricao.KeyDown += new KeyEventHandler(this.ctl_descricao_KeyDown);
            this.ctl_descricao.Validating += new CancelEventHandler(this.ctl_descricao_Validating);
            this.lbl_descricao.BackColor = SystemColors.ControlLight;
            this.lbl_descricao.BorderStyle = BorderStyle.FixedSingle;
            this.lbl_descricao.FlatStyle = FlatStyle.Flat;
            this.lbl_descricao.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lbl_descricao.ForeColor = Color.Black;
            this.lbl_descricao.Location = new Point(15, 0x31);
            this.lbl_descricao.Name = "lbl_descricao";
            this.lbl_descricao.Size = new Size(0x3f, 20);
            this.lbl_descricao.TabIndex = 0x21;
            this.lbl_descricao.Text = "Descrição";
            this.lbl_descricao.TextAlign = ContentAlignment.MiddleRight;
            this.ctl_motivo_perda_id.Enabled = false;
            this.ctl_motivo_perda_id.Location = new Point(0x54, 12);
            this.ctl_motivo_perda_id.Name = "ctl_motivo_perda_id";
            this.ctl_motivo_perda_id.Size = new Size(0x30, 20);
            this.ctl_motivo_perda_id.TabIndex = 30;
            this.ctl_motivo_perda_id.Tag = "0";
            this.ctl_motivo_perda_id.TextChanged += new EventHandler(this.ctl_motivo_perda_id_TextChanged);
            this.ctl_motivo_perda_id.KeyPress += new KeyPressEventHandler(this.ctl_motivo_perda_id_KeyPress);
            this.lbl_motivo_perda_id.BackColor = SystemColors.ControlLight;
            this.lbl_motivo_perda_id.BorderStyle = BorderStyle.FixedSingle;
            this.lbl_motivo_perda_id.FlatStyle = FlatStyle.Flat;
            this.lbl_motivo_perda_id.ImageAlign = ContentAlignment.BottomRight;
            this.lbl_motivo_perda_id.Location = new Point(15, 12);
            this.lbl_motivo_perda_id.Name = "lbl_motivo_perda_id";
            this.lbl_motivo_perda_id.Size = new Size(0x3f, 20);
            this.lbl_motivo_perda_id.TabIndex = 0x20;
            this.lbl_motivo_perda_id.Text = "Código";
            this.lbl_motivo_perda_id.TextAlign = ContentAlignment.MiddleRight;
            this.ctl_inativo.AutoSize = true;
            this.ctl_inativo.Location = new Point(0x54, 0x4b);
            this.ctl_inativo.Name = "ctl_inativo";
            this.ctl_inativo.Size = new Size(0x3a, 0x11);
            this.ctl_inativo.TabIndex = 0x22;
            this.ctl_inativo.Text = "Inativo";
            this.ctl_inativo.UseVisualStyleBackColor = true;
            this.errorProvider1.ContainerControl = this;
            this.label6.AutoSize = true;
            this.label6.FlatStyle = FlatStyle.Flat;
            this.label6.Location = new Point(0x19d, 0x1f);
            this.label6.Name = "label6";
            this.label6.Size = new Size(0x13, 13);
            this.label6.TabIndex = 0x23;
            this.label6.Text = "F2";
            this.pictureBox1.Location = new Point(430, 0x1d);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(0x13, 0x11);
            this.pictureBox1.TabIndex = 0x24;
            this.pictureBox1.TabStop = false;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x27d, 0x94);
            base.Controls.Add(this.ctl_inativo);
            base.Controls.Add(this.pictureBox1);
            base.Controls.Add(this.label6);
            base.Controls.Add(this.ctl_descricao);
            base.Controls.Add(this.lbl_descricao);
            base.Controls.Add(this.ctl_motivo_perda_id);
            base.Controls.Add(this.lbl_motivo_perda_id);
            base.Name = "FrmMotivoPerdaDetalhe";
            this.Text = "Motivo de Perdas";
            base.Load += new EventHandler(this.FrmMotivoPerdaDetalhe_Load);
            base.Controls.SetChildIndex(this.panel1, 0);
            base.Controls.SetChildIndex(this.lbl_motivo_perda_id, 0);
            base.Controls.SetChildIndex(this.ctl_motivo_perda_id, 0);
            base.Controls.SetChildIndex(this.lbl_descricao, 0);
            base.Controls.SetChildIndex(this.ctl_descricao, 0);
            base.Controls.SetChildIndex(this.label6, 0);
            base.Controls.SetChildIndex(this.pictureBox1, 0);
            base.Controls.SetChildIndex(this.ctl_inativo, 0);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.errorProvider1).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.pictureBox1).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
