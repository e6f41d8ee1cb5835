/*
 * Edits one department record in a detail form. The code box drives the form: setting its text,
 * whether from the Tag on load or from the search dialog, fires LocalizarRegistro, which fills in
 * the name through DepartamentoBll. A save inserts when the code box is empty and updates when it
 * holds a code. Novo clears the form and locks the code box so the next save is an insert. Salvar
 * and Excluir ask the user to confirm before calling the BLL, and clear the fields only when it
 * reports success.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using BLL;
using DB;
using DAO;
using POJOS;
using UTEIS;
using FORMSPADRAO;
using System.Drawing;
using System.Data.SqlClient;

namespace FORMS
{
    public class FrmDepartamentoDetalhe : FrmCadPadraoDetalhes
    {
        private IContainer components;

        private TextBox ctl_nome_departamento;

        private Label lbl_nome_departamento;

        /// <summary>
        /// Holds the record key. Empty means the next save inserts, and any text means it updates
        /// that code. Every change to its text reloads the record through the TextChanged handler.
        /// </summary>
        private TextBox ctl_departamento_id;

        private Label lbl_departamento_id;

        private ErrorProvider errorProvider1;
        private PictureBox pictureBox1;
        private Label label2;

        /// <summary>
        /// A single business-layer instance is shared by save, delete and lookup for the life of
        /// the form.
        /// </summary>
        private DepartamentoBll bll = new DepartamentoBll();

        public FrmDepartamentoDetalhe()
        {
            InitializeComponent();
            // These calls come after InitializeComponent because the controls they walk are only
            // added to Controls there.
            base.RegisterFocusEvents((Control.ControlCollection)Controls);
            base.selecionaTexto((Control.ControlCollection)Controls);
        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {
            // Fields are cleared only when the save reports success, so a declined, refused or
            // failed save keeps the user's input.
            if (SalvarRegistro())
            {
                FormsUteis.limparTextBoxes((Control)this);
                // Re-enables the code box that Novo disables, so the user can type the next code
                // to load.
                this.ctl_departamento_id.Enabled = true;
                this.ctl_departamento_id.Focus();
            }
        }

        private bool SalvarRegistro()
        {
            Departamento pojo = new Departamento();
            string sOperacao = null;
            bool bRetorno = false;

            // Declining the prompt skips everything and returns false, so btnSalvar_Click leaves
            // the form as it is.
            if (MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                try
                {
                    ///Verifica se vai ser Incluir ou alterar
                    if (string.IsNullOrEmpty(this.ctl_departamento_id.Text))
                    {
                        sOperacao = "incluir";
                    }
                    else
                    {
                        sOperacao = "alterar";
                        //Carrega DataUltimaAlteracao se for Alteração
                        pojo.data_ultima_alteracao = UteisForms.DataServidor();
                        pojo.usuario_alteracao_id = ConfigRetaguarda.IdUsuario;

                        // int.Parse throws on non-numeric text such as "12a". The catch below
                        // shows the message and the method returns false.
                        pojo.departamento_id = int.Parse(this.ctl_departamento_id.Text);
                    }

                    // Carrega os campos de acordo com a tabela


                    pojo.nome_departamento = this.ctl_nome_departamento.Text;

                    //Carrega usuário cadastro se for Inclusão ou usuário alteração se for alteração
                    pojo.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;

                     // The BLL receives the operation string and this form, and its boolean result
                     // decides whether btnSalvar_Click clears the form.
                     bRetorno =  bll.SalvarRegistro(pojo, sOperacao, this, this.Name);

                }
                catch (Exception ex)
                {
                    // Any exception, including a parse failure, ends here with bRetorno still
                    // false.
                    MessageBox.Show(ex.Message);
                }
            }
            return bRetorno;
        }


        private void FrmDepartamentoDetalhe_Activated(object sender, EventArgs e)
        {
        }


        private void btnNovo_Click(object sender, EventArgs e)
        {
            FormsUteis.limparTextBoxes((Control)this);
            // With the fields cleared and the code box disabled, the code stays empty, which
            // SalvarRegistro reads as an insert.
            this.ctl_departamento_id.Enabled = false;
            this.ctl_nome_departamento.Focus();
        }


        private void carregaPesquisa()
        {
            // Maps the captions shown in the search dialog to database column names, for example
            // "Código" to departamento_id.
            Hashtable htColunaNomes = new Hashtable();
            htColunaNomes.Add("Código", "departamento_id");
            htColunaNomes.Add("Nome", "nome_departamento");


            FormataColunaDataGrid formataColunaDataGrid = null;



            // Column layouts in display order: the Id column is 90 wide with AlinharColuna "X",
            // then Nome is 200 wide.
            List<FormataColunaDataGrid> al_colunas = new List<FormataColunaDataGrid>();
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id";
            formataColunaDataGrid.TamanhoColuna = "90";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "X";

            al_colunas.Add(formataColunaDataGrid);


            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Nome";
            formataColunaDataGrid.TamanhoColuna = "200";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";

            al_colunas.Add(formataColunaDataGrid);


            string sSql = "SELECT departamento_id , nome_departamento FROM departamento (NOLOCK) ";

            // The current name text is passed along with the captions, the layouts and the query
            // above.
            FrmPesquisaPadrao modalFrmPesquisa = new FrmPesquisaPadrao("FrmDepartamentoDetalhe", "detalhe", htColunaNomes, ctl_nome_departamento.Text, "Nome", "departamento", al_colunas, sSql, "Nome", "nome_departamento", 0, "R", "",true);
            // ShowDialog blocks until the search closes. The selected code is then written to the
            // code box, which fires TextChanged, so picking code 7 sets "7" and LocalizarRegistro
            // fills in that department's name.
            modalFrmPesquisa.ShowDialog();

            //Localizar Resultado da Pesquisa
            ctl_departamento_id.Text = ConfiguracaoSistema.CodigoSelecionado;

            ctl_nome_departamento.Focus();


        }


        private void FrmDepartamentoDetalhe_Load(object sender, EventArgs e)
        {

            UteisForms.configurarCampos("departamento", (Control)this);

            // The opener may pass a code in Tag. A null Tag becomes "", which leaves the form
            // blank for a new entry.
            String vCodigoDetalhe = this.Tag?.ToString() ?? "";

            if (vCodigoDetalhe != "")
            {
                // Setting the text triggers the TextChanged lookup, so a Tag of 3 opens the form
                // with department 3 loaded.
                this.ctl_departamento_id.Text = vCodigoDetalhe;
            }
        }

        private void btnPesquisar_Click(object sender, EventArgs e)
        {
            carregaPesquisa();
        }

        private void ctl_nome_departamento_KeyDown(object sender, KeyEventArgs e)
        {
            // F2 in the name box opens the same search as the Pesquisar button, matching the "F2"
            // label drawn beside the field.
            if (e.KeyCode == Keys.F2)
            {
                carregaPesquisa();
            }
        }

        private void ctl_nome_departamento_Validating(object sender, CancelEventArgs e)
        {
            // Only flags the field through the ErrorProvider. e.Cancel is never set, so focus can
            // still leave an empty name. Because of Trim, a name made only of spaces counts as
            // empty.
            if (ctl_nome_departamento.Text.Trim().Length == 0)
            {
                errorProvider1.SetError(ctl_nome_departamento, "Informe o Departamento - Campo obrigatório!");

            }
            else
            {
                errorProvider1.SetError(ctl_nome_departamento, "");
            }
        }

        private void btnExcluir_Click(object sender, EventArgs e)
        {
            // With no code loaded there is nothing to delete, so the click does nothing.
            if (ctl_departamento_id.Text != "")
            {
                excluirRegistro();
            }

        }

        private void excluirRegistro()
        {
            Departamento pojo = new Departamento();

            try
            {
                // The prompt shows the code that will be deleted. Declining leaves the record and
                // the form unchanged.
                if (MessageBox.Show("Confirma a exclusão do Registro " + ctl_departamento_id.Text + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    // Convert.ToInt32 throws on non-numeric text, and the catch below shows the
                    // message.
                    pojo.departamento_id = Convert.ToInt32(ctl_departamento_id.Text);


                    pojo.nome_departamento = ctl_nome_departamento.Text;


                    pojo.usuario_alteracao_id = POJOS.ConfigRetaguarda.IdUsuario;

                    // The form is cleared only when the BLL reports that the delete succeeded.
                    if (bll.ExcluirRegistro(pojo, this.Name))
                    {
                        UteisForms.limparTextBoxes((Control)this);
                    }

                }


            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void ctl_departamento_id_TextChanged(object sender, EventArgs e)
        {
            LocalizarRegistro();
        }

        private void LocalizarRegistro()
        {
            //Marca o formulário como carregando para não gerar problema de salvar
            //durante o carregamento do registro
            ctl_departamento_id.Tag = "0";

            try
            {
                // The code is captured before the form is cleared, so the lookup below still uses
                // the value that triggered this call.
                string sCodigoLocalizar = ctl_departamento_id.Text;

                Departamento voTabela = null;

                UteisForms.limparTextBoxes((Control)this);

                // When nothing matches, voTabela is null and the name field stays empty after the
                // clear.
                voTabela = bll.LocalizarRegistro(sCodigoLocalizar);

                //Define os Valores nos ocmponentes
                if (voTabela != null)
                {
                    ctl_nome_departamento.Text = voTabela.nome_departamento;


                }


                //Marca o formulario como novo para que haja a inclusão ou a alteração
                ctl_departamento_id.Tag = ("");



            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides the layout, this wires the inherited toolbar buttons to this form's handlers. It
        /// also starts the code box disabled, so typing goes to the name until a successful save
        /// re-enables the box.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ctl_nome_departamento = new System.Windows.Forms.TextBox();
            this.lbl_nome_departamento = new System.Windows.Forms.Label();
            this.ctl_departamento_id = new System.Windows.Forms.TextBox();
            this.lbl_departamento_id = new System.Windows.Forms.Label();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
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
            this.panel1.Location = new System.Drawing.Point(1, 95);
            // 
            // btnExcluir
            // 
            this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
            // 
            // ctl_nome_departamento
            // 
            this.ctl_nome_departamento.BackColor = System.Drawing.Color.White;
            this.ctl_nome_departamento.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_nome_departamento.Location = new System.Drawing.Point(163, 57);
            this.ctl_nome_departamento.MaxLength = 60;
            this.ctl_nome_departamento.Name = "ctl_nome_departamento";
            this.ctl_nome_departamento.Size = new System.Drawing.Size(365, 20);
            this.ctl_nome_departamento.TabIndex = 44;
            this.ctl_nome_departamento.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_nome_departamento_KeyDown);
            this.ctl_nome_departamento.Validating += new System.ComponentModel.CancelEventHandler(this.ctl_nome_departamento_Validating);
            // 
            // lbl_nome_departamento
            // 
            this.lbl_nome_departamento.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_nome_departamento.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_nome_departamento.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_nome_departamento.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_nome_departamento.ForeColor = System.Drawing.Color.Black;
            this.lbl_nome_departamento.Location = new System.Drawing.Point(28, 57);
            this.lbl_nome_departamento.Name = "lbl_nome_departamento";
            this.lbl_nome_departamento.Size = new System.Drawing.Size(129, 20);
            this.lbl_nome_departamento.TabIndex = 43;
            this.lbl_nome_departamento.Text = "Departamento";
            this.lbl_nome_departamento.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_departamento_id
            // 
            this.ctl_departamento_id.Enabled = false;
            this.ctl_departamento_id.Location = new System.Drawing.Point(163, 23);
            this.ctl_departamento_id.Name = "ctl_departamento_id";
            this.ctl_departamento_id.Size = new System.Drawing.Size(48, 20);
            this.ctl_departamento_id.TabIndex = 39;
            this.ctl_departamento_id.TextChanged += new System.EventHandler(this.ctl_departamento_id_TextChanged);
            // 
            // lbl_departamento_id
            // 
            this.lbl_departamento_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_departamento_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_departamento_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_departamento_id.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_departamento_id.Location = new System.Drawing.Point(28, 23);
            this.lbl_departamento_id.Name = "lbl_departamento_id";
            this.lbl_departamento_id.Size = new System.Drawing.Size(129, 20);
            this.lbl_departamento_id.TabIndex = 40;
            this.lbl_departamento_id.Text = "Código";
            this.lbl_departamento_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(510, 42);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(19, 20);
            this.pictureBox1.TabIndex = 46;
            this.pictureBox1.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label2.Location = new System.Drawing.Point(495, 44);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(19, 13);
            this.label2.TabIndex = 45;
            this.label2.Text = "F2";
            // 
            // FrmDepartamentoDetalhe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(656, 145);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.ctl_nome_departamento);
            this.Controls.Add(this.lbl_nome_departamento);
            this.Controls.Add(this.ctl_departamento_id);
            this.Controls.Add(this.lbl_departamento_id);
            this.Name = "FrmDepartamentoDetalhe";
            this.Text = "Cadastro de Departamento";
            this.Activated += new System.EventHandler(this.FrmDepartamentoDetalhe_Activated);
            this.Load += new System.EventHandler(this.FrmDepartamentoDetalhe_Load);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.lbl_departamento_id, 0);
            this.Controls.SetChildIndex(this.ctl_departamento_id, 0);
            this.Controls.SetChildIndex(this.lbl_nome_departamento, 0);
            this.Controls.SetChildIndex(this.ctl_nome_departamento, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.pictureBox1, 0);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
