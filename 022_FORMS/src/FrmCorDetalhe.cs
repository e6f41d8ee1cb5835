/*
 * Edits one cor record, driven by the id box: each change to its text runs LocalizarRegistro,
 * which clears the text boxes and fills name and reference from CorBll. The id reaches that box
 * from the form's Tag on Load, from the search dialog opened by F2 or the search button, or by
 * typing. Saving sends a Cor to CorBll as "incluir" when the id is empty and "alterar" otherwise.
 * Deleting sends the id and name to CorBll.ExcluirRegistro. Name and reference are required
 * fields, flagged through errorProvider1 without blocking focus.
 */
using UTEIS;
using System;
using System.Windows.Forms;
using POJOS;
using DAO;
using System.Data.SqlClient;
using DB;
using BLL;
using FORMSPADRAO;
using System.Collections;
using System.Collections.Generic;

namespace FORMS
{
    public class FrmCorDetalhe : FrmCadPadraoDetalhes
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox ctl_nome_cor;
        private System.Windows.Forms.Label lbl_nome_cor;
        private System.Windows.Forms.TextBox ctl_ref_cor;
        private System.Windows.Forms.Label lbl_ref_cor;
        private System.Windows.Forms.TextBox ctl_cor_id;
        private System.Windows.Forms.Label lbl_cor_id;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label6;
        /// <summary>
        /// One CorBll instance, created with the form, serves SalvarRegistro, LocalizarRegistro and
        /// excluirRegistro.
        /// </summary>
        private CorBll bll = new CorBll();

        public FrmCorDetalhe()
        {
            InitializeComponent();
            // Both helpers walk base.Controls, so they must come after InitializeComponent has
            // added the text boxes.
            base.RegisterFocusEvents(base.Controls);
            base.selecionaTexto(base.Controls);
        }
        private void FrmCorDetalhe_Load(object sender, EventArgs e)
        {
            UTEIS.UteisForms.configurarCampos("cor", this);

            // A null Tag counts as no id. Any other Tag becomes the id text, which fires
            // TextChanged and loads the record through LocalizarRegistro.
            string lID = (this.Tag == null) ? "" : this.Tag.ToString();
            if (lID != "")
            {

                this.ctl_cor_id.Text = lID;

            }
        }
        private void FrmCorDetalhe_Activated(object sender, EventArgs e)
        {
        }
        private void btnNovo_Click(object sender, EventArgs e)
        {
            FormsUteis.limparTextBoxes(this);
            // Disabling the id box stops the user from typing an id; an empty id later makes
            // SalvarRegistro choose "incluir".
            ctl_cor_id.Enabled = false;
            ctl_nome_cor.Focus();
        }


        private void btnSalvar_Click(object sender, EventArgs e)
        {
            if (this.SalvarRegistro() == true)
            {
                FORMSPADRAO.FormsUteis.limparTextBoxes(this);
                // After a successful save the boxes are cleared, and the id box is re-enabled and
                // focused for the next lookup.
                this.ctl_cor_id.Enabled = true;
                this.ctl_cor_id.Focus();
            }
        }
        private Boolean SalvarRegistro()
        {
            POJOS.Cor c = new POJOS.Cor();

            string acao = null;
            Boolean gravou = false;

            MessageBox.Show(ctl_nome_cor.Text);
            // Nothing is built or sent unless the user answers Yes; on No the method returns
            // false.
            if (MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                try
                {


                    //SE O CAMPO ESTIVER EM BRANCO INCLUI SENÃO ALTERA

                    if (string.IsNullOrEmpty(ctl_cor_id.Text))
                    {
                        acao = "incluir";
                    }
                    else
                    {
                        // An update stamps the server date and the current user, and the id text
                        // must parse as an int. "12" gives cor_id 12, while text that int.Parse
                        // rejects throws and ends in the catch block with gravou still false.
                        acao = "alterar";
                        c.data_ultima_alteracao = UteisForms.DataServidor();
                        c.usuario_alteracao_id = POJOS.ConfigRetaguarda.IdUsuario;
                        c.cor_id = int.Parse(ctl_cor_id.Text);
                    }

                    c.nome_cor = this.ctl_nome_cor.Text;

                    c.ref_cor = this.ctl_ref_cor.Text;

                    // usuario_cadastro_id is set on both insert and update.
                    c.usuario_cadastro_id = POJOS.ConfigRetaguarda.IdUsuario;

                    // Cleared before the call so that the catch block can tell whether a message
                    // was produced during this save.
                    MsgErroException.MensagemException = "";


                    // CorBll receives the form and its name along with the action, and its result
                    // becomes the return value.
                    gravou = bll.SalvarRegistro(c, acao, this, this.Name);

                }
    catch (Exception erro)
                {
                    string scaptura = "";
                    // When CorBll left a message, only that message is shown; otherwise the box
                    // shows an empty first line followed by erro.Message.
                    if (MsgErroException.MensagemException == "")
                    {
                        scaptura = erro.Message;
                    }
                    MessageBox.Show(MsgErroException.MensagemException + "\n" + scaptura, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            return gravou;
        }

        /// <summary>
        /// Opens FrmPesquisaPadrao over cor with a Hashtable from caption to column, a two-column
        /// layout, a base SELECT and the current name text. After the modal dialog closes,
        /// ConfiguracaoSistema.CodigoSelecionado is written into the id box, which runs
        /// LocalizarRegistro when the text changes.
        /// </summary>
        private void carregaPesquisa()
        {

            //passa os campos que deseja que seja pesquisado
            Hashtable al = new Hashtable();

            // Hashtable.Add throws on a duplicate key, so each caption here must be unique.
            al.Add("Código", "cor_id");
            al.Add("Descriçao", "nome_cor");

            FormataColunaDataGrid PFormataColunaDataGrid = null;

            // passo o parametro de como a grade deve ser formatada o Nome da coluna, tamanho e se é invisivel ou não



            List<FormataColunaDataGrid> PFormataColunaDataGrids = new List<FormataColunaDataGrid>();

            PFormataColunaDataGrid = new FormataColunaDataGrid();
            PFormataColunaDataGrid.NomeColuna = "Id";
            PFormataColunaDataGrid.TamanhoColuna = "90";
            PFormataColunaDataGrid.FormatoColuna = "";
            PFormataColunaDataGrid.InvisivelColuna = "";
            PFormataColunaDataGrid.TravarColuna = "";
            PFormataColunaDataGrid.AlinharColuna = "X";
            PFormataColunaDataGrids.Add(PFormataColunaDataGrid);

            PFormataColunaDataGrid = new FormataColunaDataGrid();
            PFormataColunaDataGrid.NomeColuna = "Descriçao";
            PFormataColunaDataGrid.TamanhoColuna = "200";
            PFormataColunaDataGrid.FormatoColuna = "";
            PFormataColunaDataGrid.InvisivelColuna = "";
            PFormataColunaDataGrid.TravarColuna = "";
            PFormataColunaDataGrid.AlinharColuna = "";
            PFormataColunaDataGrids.Add(PFormataColunaDataGrid);

            //PASSA A STRING SQL
            string sSql = "SELECT cor_id , nome_cor "
                            + "FROM cor (NOLOCK) ";

            // FIM DO SQL



            FrmPesquisaPadrao PesquisaPadrao = new FrmPesquisaPadrao("FrmCorDetalhe", "detalhe", al, ctl_nome_cor.Text, "Nome", "cor", PFormataColunaDataGrids, sSql, "Descrição", "nome_cor", 0, "R", "", true);

            PesquisaPadrao.ShowDialog();
            this.ctl_cor_id.Text = POJOS.ConfiguracaoSistema.CodigoSelecionado;
            ctl_nome_cor.Focus();

        }

        private void btnPesquisar_Click(object sender, EventArgs e)
        {
            this.carregaPesquisa();
        }



        private void ctl_cor_id_TextChanged(object sender, EventArgs e)
        {
            this.LocalizarRegistro();
        }
        private void LocalizarRegistro()
        {
            // Tag holds "0" for the whole lookup and is reset to "" only when the lookup finishes
            // without an exception; a failure leaves "0".
            ctl_cor_id.Tag = "0";
            try
            {
                String id = this.ctl_cor_id.Text;

                Cor c = null;

                UTEIS.UteisForms.limparTextBoxes(this);

                // The raw id text is passed unparsed, so empty or partial input is handled by
                // CorBll. On a null result, name and reference are left as limparTextBoxes set
                // them.
                c = this.bll.LocalizarRegistro(id);

                if (c != null)
                {
                    this.ctl_nome_cor.Text = c.nome_cor;
                    this.ctl_ref_cor.Text = c.ref_cor;
                }
                this.ctl_cor_id.Tag = "";
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message);
            }
        }


        private void ctl_nome_cor_KeyDown(object sender, KeyEventArgs e)
        {
            // F2 in the name box opens the same search as the search button; label6 shows the F2
            // hint.
            if (e.KeyCode == Keys.F2)
            {
                this.carregaPesquisa();
            }
        }
        private void btnExcluir_Click(object sender, EventArgs e)
        {

            // Deletion is offered only when an id is present.
            if (ctl_cor_id.Text != "")
            {
                this.excluirRegistro();
            }
        }
        private void excluirRegistro()
        {
            try
            {

                if (MessageBox.Show("Confirma a exclusão do Registro " + this.ctl_cor_id.Text + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    POJOS.Cor c = new POJOS.Cor();

                    // Convert.ToInt32 throws on text such as "1,5", which the id box accepts
                    // because it allows commas, and the catch block then shows the message.
                    c.cor_id = Convert.ToInt32(this.ctl_cor_id.Text);

                    c.nome_cor = this.ctl_nome_cor.Text;



                    c.usuario_alteracao_id = POJOS.ConfigRetaguarda.IdUsuario;


                    Boolean gravou = this.bll.ExcluirRegistro(c, this.Name);

                    // The boxes are cleared only when CorBll reports success.
                    if (gravou == true)
                    {
                        UteisForms.limparTextBoxes(this);
                    }



                }

            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message);
            }
        }

        private void ctl_ref_cor_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Whitespace-only text counts as empty. e.Cancel is never set, so the error icon
            // appears but focus can still leave the box.
            if (ctl_ref_cor.Text.Trim().Length == 0)
            {
                this.errorProvider1.SetError(ctl_ref_cor, "Informe a Referência - Campo obrigatório!");
            }
            else
            {
                this.errorProvider1.SetError(ctl_ref_cor, "");
            }
        }

        private void ctl_nome_cor_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (ctl_nome_cor.Text.Trim().Length == 0)
            {
                this.errorProvider1.SetError(ctl_nome_cor, "Informe a Cor - Campo obrigatório!");
            }
            else
            {
                this.errorProvider1.SetError(ctl_nome_cor, "");
            }
        }

        private void ctl_cor_id_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Lets through digits, comma and backspace (char 8). Any other key, for example 'a',
            // is marked handled and is not entered.
            if ((!Char.IsDigit(e.KeyChar)) & (e.KeyChar != ',') & (e.KeyChar != (char)8)) e.Handled = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ctl_nome_cor = new System.Windows.Forms.TextBox();
            this.lbl_nome_cor = new System.Windows.Forms.Label();
            this.ctl_ref_cor = new System.Windows.Forms.TextBox();
            this.lbl_ref_cor = new System.Windows.Forms.Label();
            this.ctl_cor_id = new System.Windows.Forms.TextBox();
            this.lbl_cor_id = new System.Windows.Forms.Label();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label6 = new System.Windows.Forms.Label();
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
            this.panel1.Location = new System.Drawing.Point(1, 124);
            // 
            // btnExcluir
            // 
            this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
            // 
            // ctl_nome_cor
            // 
            this.ctl_nome_cor.BackColor = System.Drawing.Color.White;
            this.ctl_nome_cor.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_nome_cor.Location = new System.Drawing.Point(167, 43);
            this.ctl_nome_cor.MaxLength = 60;
            this.ctl_nome_cor.Name = "ctl_nome_cor";
            this.ctl_nome_cor.Size = new System.Drawing.Size(365, 20);
            this.ctl_nome_cor.TabIndex = 1;
            this.ctl_nome_cor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_nome_cor_KeyDown);
            this.ctl_nome_cor.Validating += new System.ComponentModel.CancelEventHandler(this.ctl_nome_cor_Validating);
            // 
            // lbl_nome_cor
            // 
            this.lbl_nome_cor.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_nome_cor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_nome_cor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_nome_cor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_nome_cor.ForeColor = System.Drawing.Color.Black;
            this.lbl_nome_cor.Location = new System.Drawing.Point(32, 43);
            this.lbl_nome_cor.Name = "lbl_nome_cor";
            this.lbl_nome_cor.Size = new System.Drawing.Size(129, 20);
            this.lbl_nome_cor.TabIndex = 37;
            this.lbl_nome_cor.Text = "Cor";
            this.lbl_nome_cor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_ref_cor
            // 
            this.ctl_ref_cor.BackColor = System.Drawing.Color.White;
            this.ctl_ref_cor.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_ref_cor.Location = new System.Drawing.Point(167, 77);
            this.ctl_ref_cor.MaxLength = 20;
            this.ctl_ref_cor.Name = "ctl_ref_cor";
            this.ctl_ref_cor.Size = new System.Drawing.Size(167, 20);
            this.ctl_ref_cor.TabIndex = 2;
            this.ctl_ref_cor.Validating += new System.ComponentModel.CancelEventHandler(this.ctl_ref_cor_Validating);
            // 
            // lbl_ref_cor
            // 
            this.lbl_ref_cor.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_ref_cor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_ref_cor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_ref_cor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_ref_cor.ForeColor = System.Drawing.Color.Black;
            this.lbl_ref_cor.Location = new System.Drawing.Point(32, 77);
            this.lbl_ref_cor.Name = "lbl_ref_cor";
            this.lbl_ref_cor.Size = new System.Drawing.Size(129, 20);
            this.lbl_ref_cor.TabIndex = 35;
            this.lbl_ref_cor.Text = "Referência";
            this.lbl_ref_cor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_cor_id
            // 
            this.ctl_cor_id.Enabled = false;
            this.ctl_cor_id.Location = new System.Drawing.Point(167, 9);
            this.ctl_cor_id.Name = "ctl_cor_id";
            this.ctl_cor_id.Size = new System.Drawing.Size(48, 20);
            this.ctl_cor_id.TabIndex = 0;
            this.ctl_cor_id.TextChanged += new System.EventHandler(this.ctl_cor_id_TextChanged);
            this.ctl_cor_id.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_cor_id_KeyPress);
            // 
            // lbl_cor_id
            // 
            this.lbl_cor_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_cor_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_cor_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_cor_id.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_cor_id.Location = new System.Drawing.Point(32, 9);
            this.lbl_cor_id.Name = "lbl_cor_id";
            this.lbl_cor_id.Size = new System.Drawing.Size(129, 20);
            this.lbl_cor_id.TabIndex = 34;
            this.lbl_cor_id.Text = "Código";
            this.lbl_cor_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(511, 27);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(19, 17);
            this.pictureBox1.TabIndex = 39;
            this.pictureBox1.TabStop = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label6.Location = new System.Drawing.Point(496, 30);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(19, 13);
            this.label6.TabIndex = 38;
            this.label6.Text = "F2";
            // 
            // FrmCorDetalhe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(641, 174);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.ctl_nome_cor);
            this.Controls.Add(this.lbl_nome_cor);
            this.Controls.Add(this.ctl_ref_cor);
            this.Controls.Add(this.lbl_ref_cor);
            this.Controls.Add(this.ctl_cor_id);
            this.Controls.Add(this.lbl_cor_id);
            this.Name = "FrmCorDetalhe";
            this.Text = "Cor";
            this.Activated += new System.EventHandler(this.FrmCorDetalhe_Activated);
            this.Load += new System.EventHandler(this.FrmCorDetalhe_Load);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.lbl_cor_id, 0);
            this.Controls.SetChildIndex(this.ctl_cor_id, 0);
            this.Controls.SetChildIndex(this.lbl_ref_cor, 0);
            this.Controls.SetChildIndex(this.ctl_ref_cor, 0);
            this.Controls.SetChildIndex(this.lbl_nome_cor, 0);
            this.Controls.SetChildIndex(this.ctl_nome_cor, 0);
            this.Controls.SetChildIndex(this.label6, 0);
            this.Controls.SetChildIndex(this.pictureBox1, 0);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
