/*
 * A Windows Forms detail screen creates, edits, looks up and deletes genero_sped records through
 * BLL.GeneroSpedBll. The id box drives loading: each change to its text runs LocalizarRegistro,
 * which clears the boxes and refills code and name from the business layer, so putting an id in
 * the box (from the form's Tag on load) loads that record. Saving runs as an insert when the id is
 * empty and as an update otherwise. F2 in the code box, or the search button, opens the shared
 * search dialog over genero_sped and writes the chosen value back into the code box.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ESTOQUE
{
    public class FrmGeneroSpedDetalhe : FORMSPADRAO.FrmCadPadraoDetalhes
    {
        /// <summary>
        /// One business-layer instance serves save, lookup and delete for the whole life of the
        /// form.
        /// </summary>
        private readonly BLL.GeneroSpedBll bll = new BLL.GeneroSpedBll();
        private PictureBox pictureBox1;
        private Label label2;
        private TextBox ctl_cod_genero_sped;
        private Label lbl_cod_genero_sped;
        private TextBox ctl_genero_sped_id;
        private Label lbl_genero_sped_id;
        private TextBox ctl_nome_genero_sped;
        private Label lbl_nome_genero_sped;
        private IContainer components;
        private ErrorProvider errorProvider1;

        public FrmGeneroSpedDetalhe()
        {
            InitializeComponent();

            RegisterFocusEvents(this.Controls);
            selecionaTexto(this.Controls);
        }

        /// <summary>
        /// Only a successful save clears the screen; on a refusal or an error the typed values stay
        /// for correction. The id box is re-enabled here because the Novo button disables it.
        /// </summary>
        private void btnSalvar_Click(object sender, EventArgs e)
        {
            if (this.SalvarRegistro())
            {
                UTEIS.UteisForms.limparTextBoxes(this);
                ctl_genero_sped_id.Enabled = true;
                ctl_genero_sped_id.Focus();
            }
        }

        /// <summary>
        /// Returns false when the user answers No or when any step throws; otherwise it returns
        /// what the business layer reports. Example: an empty id gives "incluir" and leaves
        /// genero_sped_id unset, while id "7" gives "alterar" with genero_sped_id 7 plus the server
        /// date and the current user as the change stamp.
        /// </summary>
        private bool SalvarRegistro()
        {
            string tipoOperacao = null;

            POJOS.GeneroSped pojo = new POJOS.GeneroSped();

            bool retornoBll = false;

            if (MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning)
                == System.Windows.Forms.DialogResult.Yes)
            {
                try
                {
                    if (string.IsNullOrEmpty(ctl_genero_sped_id.Text))
                    {
                        tipoOperacao = "incluir";
                    }
                    else
                    {
                        tipoOperacao = "alterar";

                        pojo.data_ultima_alteracao = UTEIS.UteisForms.DataServidor();
                        pojo.usuario_alteracao_id = POJOS.ConfigRetaguarda.IdUsuario;

                        // int.Parse throws on text such as "1,5", which the KeyPress filter lets
                        // through; the catch below shows that message.
                        pojo.genero_sped_id = int.Parse(ctl_genero_sped_id.Text);
                    }

                    pojo.cod_genero_sped = ctl_cod_genero_sped.Text;
                    pojo.nome_genero_sped = ctl_nome_genero_sped.Text;
                    pojo.usuario_cadastro_id = POJOS.ConfigRetaguarda.IdUsuario;

                    // The shared message is reset first, so the catch can tell whether the data
                    // layer wrote its own text during this call.
                    DAO.MsgErroException.MensagemException = "";
                    retornoBll = this.bll.SalvarRegistro(pojo, tipoOperacao, this, this.Name);
                }
                catch (Exception ex)
                {
                    string erro = "";

                    // When the data layer left a message, only that message is shown; otherwise
                    // the exception text is shown after an empty first line.
                    if (DAO.MsgErroException.MensagemException == "")
                    {
                        erro = ex.Message;
                    }

                    MessageBox.Show(DAO.MsgErroException.MensagemException + "\n" + erro,
                        "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            return retornoBll;
        }

        private void FrmGeneroSpedDetalhe_Activated(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// With the id box disabled the user cannot type an id into it, so the next save is an
        /// insert as long as the clearing call has emptied the id.
        /// </summary>
        private void btnNovo_Click(object sender, EventArgs e)
        {
            UTEIS.UteisForms.limparTextBoxes(this);
            ctl_genero_sped_id.Enabled = false;
            ctl_cod_genero_sped.Focus();
        }

        private void txtCodGenero_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                carregaPesquisa();
            }
        }

        /// <summary>
        /// Builds the search dialog from a label-to-column filter map, two column layouts (Id and
        /// Descrição) and a query over genero_sped_id and cod_genero_sped, with the current code
        /// text passed in.
        /// </summary>
        private void carregaPesquisa()
        {
            Hashtable _filtro = new Hashtable();

            _filtro.Add("Código", "genero_sped_id");
            _filtro.Add("Descrição", "cod_genero_sped");

            UTEIS.FormataColunaDataGrid _formatacoluna = null;
            List<UTEIS.FormataColunaDataGrid> _listacolunas = new List<UTEIS.FormataColunaDataGrid>();

            _formatacoluna = new UTEIS.FormataColunaDataGrid();
            _formatacoluna.NomeColuna = "Id";
            _formatacoluna.TamanhoColuna = "90";
            _formatacoluna.FormatoColuna = "";
            _formatacoluna.InvisivelColuna = "";
            _formatacoluna.TravarColuna = "";
            _formatacoluna.AlinharColuna = "X";
            _listacolunas.Add(_formatacoluna);

            _formatacoluna = new UTEIS.FormataColunaDataGrid();
            _formatacoluna.NomeColuna = "Descrição";
            _formatacoluna.TamanhoColuna = "200";
            _formatacoluna.FormatoColuna = "";
            _formatacoluna.InvisivelColuna = "";
            _formatacoluna.TravarColuna = "";
            _formatacoluna.AlinharColuna = "";
            _listacolunas.Add(_formatacoluna);

            string SQLPesquisa = "SELECT genero_sped_id , cod_genero_sped "
                    + "FROM genero_sped (NOLOCK) ";


            FORMSPADRAO.FrmPesquisaPadrao f;
            f = new FORMSPADRAO.FrmPesquisaPadrao("FrmGeneroSpedDetalhe", "detalhe", _filtro,
                ctl_cod_genero_sped.Text, "Código Gênero", "genero_sped", _listacolunas,
                SQLPesquisa, "Descrição", "cod_genero_sped", 0, "R", "", true);

            // ShowDialog blocks, so the code box is filled only after the dialog closes, from the
            // shared CodigoSelecionado value.
            f.ShowDialog();

            ctl_cod_genero_sped.Text = POJOS.ConfiguracaoSistema.CodigoSelecionado;
            ctl_cod_genero_sped.Focus();
        }

        /// <summary>
        /// A non-empty Tag is copied into the id box, and that change triggers TextChanged, which
        /// loads the record before the form is shown.
        /// </summary>
        private void FrmGeneroSpedDetalhe_Load(object sender, EventArgs e)
        {
            UTEIS.UteisForms.configurarCampos("genero_sped", this);

            string parametroid = "";
            if (this.Tag != null)
            {
                parametroid = this.Tag.ToString();

                if (parametroid != "")
                {
                    ctl_genero_sped_id.Text = parametroid;
                }
            }
        }

        /// <summary>
        /// Only sets or clears the error icon; e.Cancel is never set, so focus can still leave an
        /// empty code box. txtNome_Validating works the same way for the name.
        /// </summary>
        private void txtCodGenero_Validating(object sender, CancelEventArgs e)
        {
            if (this.ctl_cod_genero_sped.Text.Trim().Length == 0)
            {
                this.errorProvider1.SetError(this.ctl_cod_genero_sped, "Informe o Código do Gênero - Campo obrigatório!");
                return;//cod_genero_sped
            }

            this.errorProvider1.SetError(this.ctl_cod_genero_sped, "");
        }

        private void txtNome_Validating(object sender, CancelEventArgs e)
        {
            if (this.ctl_nome_genero_sped.Text.Trim().Length == 0)
            {
                this.errorProvider1.SetError(this.ctl_nome_genero_sped, "Informe o Nome - Campo obrigatório!");
                return;//nome_genero_sped
            }

            this.errorProvider1.SetError(this.ctl_nome_genero_sped, "");
        }

        private void btnPesquisar_Click(object sender, EventArgs e)
        {
            carregaPesquisa();
        }

        /// <summary>
        /// Deletion is attempted only when an id is present; with an empty id the click does
        /// nothing.
        /// </summary>
        private void btnExcluir_Click(object sender, EventArgs e)
        {
            if (ctl_genero_sped_id.Text != "")
            {
                excluirRegistro();
            }
        }

        private void excluirRegistro()
        {
            if (MessageBox.Show("Confirma a exclusão do Registro " + ctl_genero_sped_id.Text + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Warning)
                == System.Windows.Forms.DialogResult.Yes)
            {
                POJOS.GeneroSped pojo = new POJOS.GeneroSped();

                // Convert.ToInt32 reads the id text and throws on text that is not an integer,
                // such as "1,5".
                pojo.genero_sped_id = Convert.ToInt32(ctl_genero_sped_id.Text);
                pojo.cod_genero_sped = ctl_cod_genero_sped.Text;
                pojo.nome_genero_sped = ctl_nome_genero_sped.Text;
                pojo.usuario_alteracao_id = POJOS.ConfigRetaguarda.IdUsuario;

                // The boxes are cleared only when the business layer reports that the delete
                // succeeded.
                if (bll.ExcluirRegistro(pojo, this.Name))
                {
                    UTEIS.UteisForms.limparTextBoxes(this);
                }
            }
        }

        /// <summary>
        /// The id is captured before the clear, so the lookup uses the text that triggered it. The
        /// id box's Tag holds "0" during the lookup and goes back to "" once it finishes; after an
        /// exception it stays "0".
        /// </summary>
        private void LocalizarRegistro()
        {
            ctl_genero_sped_id.Tag = "0";

            try
            {
                string ID = ctl_genero_sped_id.Text;

                POJOS.GeneroSped pojo = null;

                UTEIS.UteisForms.limparTextBoxes(this);

                pojo = this.bll.LocalizarRegistro(ID);

                // When no record is found, the code and name boxes stay empty after the clear.
                if (pojo != null)
                {
                    ctl_cod_genero_sped.Text = pojo.cod_genero_sped;
                    ctl_nome_genero_sped.Text = pojo.nome_genero_sped;
                }

                ctl_genero_sped_id.Tag = "";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }


        /// <summary>
        /// Runs on every change, including each typed digit and each change made by code, so typing
        /// "12" looks up 1 and then 12.
        /// </summary>
        private void ctl_genero_sped_id_TextChanged(object sender, EventArgs e)
        {
            LocalizarRegistro();
        }

        private void ctl_genero_sped_id_KeyPress(object sender, KeyPressEventArgs e)
        {
            // permite apenas digitar numeros, virgula e backspace
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != (char)','
                && e.KeyChar != (char)8)
            {
                // Marking the key handled drops it, so only the allowed keys reach the box.
                e.Handled = true;
            }
        }

        /// <summary>
        /// The components container holds errorProvider1, so it is released here before the base
        /// form disposes the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup: it attaches the inherited buttons' click handlers, starts the id box
        /// disabled, and limits code and name to 2 and 60 uppercase characters.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.ctl_cod_genero_sped = new System.Windows.Forms.TextBox();
            this.lbl_cod_genero_sped = new System.Windows.Forms.Label();
            this.ctl_genero_sped_id = new System.Windows.Forms.TextBox();
            this.lbl_genero_sped_id = new System.Windows.Forms.Label();
            this.ctl_nome_genero_sped = new System.Windows.Forms.TextBox();
            this.lbl_nome_genero_sped = new System.Windows.Forms.Label();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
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
            this.panel1.Location = new System.Drawing.Point(1, 125);
            // 
            // btnExcluir
            // 
            this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(201, 37);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(19, 20);
            this.pictureBox1.TabIndex = 52;
            this.pictureBox1.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label2.Location = new System.Drawing.Point(186, 39);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(19, 13);
            this.label2.TabIndex = 51;
            this.label2.Text = "F2";
            // 
            // ctl_cod_genero_sped
            // 
            this.ctl_cod_genero_sped.BackColor = System.Drawing.Color.White;
            this.ctl_cod_genero_sped.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_cod_genero_sped.Location = new System.Drawing.Point(147, 53);
            this.ctl_cod_genero_sped.MaxLength = 2;
            this.ctl_cod_genero_sped.Name = "ctl_cod_genero_sped";
            this.ctl_cod_genero_sped.Size = new System.Drawing.Size(73, 20);
            this.ctl_cod_genero_sped.TabIndex = 1;
            this.ctl_cod_genero_sped.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCodGenero_KeyDown);
            this.ctl_cod_genero_sped.Validating += new System.ComponentModel.CancelEventHandler(this.txtCodGenero_Validating);
            // 
            // lbl_cod_genero_sped
            // 
            this.lbl_cod_genero_sped.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_cod_genero_sped.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_cod_genero_sped.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_cod_genero_sped.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lbl_cod_genero_sped.ForeColor = System.Drawing.Color.Black;
            this.lbl_cod_genero_sped.Location = new System.Drawing.Point(12, 53);
            this.lbl_cod_genero_sped.Name = "lbl_cod_genero_sped";
            this.lbl_cod_genero_sped.Size = new System.Drawing.Size(129, 20);
            this.lbl_cod_genero_sped.TabIndex = 49;
            this.lbl_cod_genero_sped.Text = "Código do Gênero";
            this.lbl_cod_genero_sped.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_genero_sped_id
            // 
            this.ctl_genero_sped_id.Enabled = false;
            this.ctl_genero_sped_id.Location = new System.Drawing.Point(147, 19);
            this.ctl_genero_sped_id.Name = "ctl_genero_sped_id";
            this.ctl_genero_sped_id.Size = new System.Drawing.Size(48, 20);
            this.ctl_genero_sped_id.TabIndex = 0;
            this.ctl_genero_sped_id.TextChanged += new System.EventHandler(this.ctl_genero_sped_id_TextChanged);
            this.ctl_genero_sped_id.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_genero_sped_id_KeyPress);
            // 
            // lbl_genero_sped_id
            // 
            this.lbl_genero_sped_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_genero_sped_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_genero_sped_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_genero_sped_id.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_genero_sped_id.Location = new System.Drawing.Point(12, 19);
            this.lbl_genero_sped_id.Name = "lbl_genero_sped_id";
            this.lbl_genero_sped_id.Size = new System.Drawing.Size(129, 20);
            this.lbl_genero_sped_id.TabIndex = 48;
            this.lbl_genero_sped_id.Text = "Código";
            this.lbl_genero_sped_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_nome_genero_sped
            // 
            this.ctl_nome_genero_sped.BackColor = System.Drawing.Color.White;
            this.ctl_nome_genero_sped.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_nome_genero_sped.Location = new System.Drawing.Point(147, 90);
            this.ctl_nome_genero_sped.MaxLength = 60;
            this.ctl_nome_genero_sped.Name = "ctl_nome_genero_sped";
            this.ctl_nome_genero_sped.Size = new System.Drawing.Size(365, 20);
            this.ctl_nome_genero_sped.TabIndex = 2;
            this.ctl_nome_genero_sped.Validating += new System.ComponentModel.CancelEventHandler(this.txtNome_Validating);
            // 
            // lbl_nome_genero_sped
            // 
            this.lbl_nome_genero_sped.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_nome_genero_sped.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_nome_genero_sped.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_nome_genero_sped.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lbl_nome_genero_sped.ForeColor = System.Drawing.Color.Black;
            this.lbl_nome_genero_sped.Location = new System.Drawing.Point(12, 90);
            this.lbl_nome_genero_sped.Name = "lbl_nome_genero_sped";
            this.lbl_nome_genero_sped.Size = new System.Drawing.Size(129, 20);
            this.lbl_nome_genero_sped.TabIndex = 53;
            this.lbl_nome_genero_sped.Text = "Nome";
            this.lbl_nome_genero_sped.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // FrmGeneroSpedDetalhe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(641, 175);
            this.Controls.Add(this.ctl_nome_genero_sped);
            this.Controls.Add(this.lbl_nome_genero_sped);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.ctl_cod_genero_sped);
            this.Controls.Add(this.lbl_cod_genero_sped);
            this.Controls.Add(this.ctl_genero_sped_id);
            this.Controls.Add(this.lbl_genero_sped_id);
            this.Name = "FrmGeneroSpedDetalhe";
            this.Text = "Cadastro de Gênero Sped";
            this.Activated += new System.EventHandler(this.FrmGeneroSpedDetalhe_Activated);
            this.Load += new System.EventHandler(this.FrmGeneroSpedDetalhe_Load);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.lbl_genero_sped_id, 0);
            this.Controls.SetChildIndex(this.ctl_genero_sped_id, 0);
            this.Controls.SetChildIndex(this.lbl_cod_genero_sped, 0);
            this.Controls.SetChildIndex(this.ctl_cod_genero_sped, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.pictureBox1, 0);
            this.Controls.SetChildIndex(this.lbl_nome_genero_sped, 0);
            this.Controls.SetChildIndex(this.ctl_nome_genero_sped, 0);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
