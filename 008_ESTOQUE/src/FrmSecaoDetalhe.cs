/*
 * Edits one section record, keyed by the code box ctl_secao_id. Any change to the code text runs
 * LocalizarRegistro, which clears the boxes and fills the name through SecaoBll. The code can come
 * from Tag on load, from the search dialog through ConfiguracaoSistema.CodigoSelecionado, or from
 * typing, and each path reaches the lookup through TextChanged. Saving asks for confirmation and
 * chooses insert or update by whether the code box is empty. Novo clears the boxes and disables
 * the code box so the next save inserts, and delete asks for confirmation before calling the BLL.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices.ComTypes;
using System.Windows.Forms;
using BLL;
using FORMSPADRAO;
using POJOS;
using UTEIS;

namespace ESTOQUE
{
    public class FrmSecaoDetalhe : FrmCadPadraoDetalhes
    {
        private System.ComponentModel.IContainer components;
        private TextBox ctl_nome_secao;
        private Label lbl_nome_secao;
        private TextBox ctl_secao_id;
        private Label lbl_secao_id;
        private ErrorProvider errorProvider1;
        /// <summary>
        /// A single SecaoBll instance serves lookup, save and delete for the life of the form.
        /// </summary>
        readonly SecaoBll bll = new SecaoBll();

        public FrmSecaoDetalhe()
        {
            InitializeComponent();

            RegisterFocusEvents(Controls);
            selecionaTexto(Controls);
        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {
            // Only a confirmed and successful save clears the form and re-enables the code box for
            // the next lookup.
            if (SalvarRegistro())
            {
                UteisForms.limparTextBoxes(this);
                ctl_secao_id.Enabled = true;
                ctl_secao_id.Focus();
            }
        }

        private bool SalvarRegistro()
        {
            var secao = new Secao();
            var inclui = (string)null;
            bool gravo = false;
            // Answering No skips the save entirely and returns false, so the caller leaves the
            // form untouched.
            DialogResult resultado = MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
            if (resultado == DialogResult.Yes)
            {
                try
                {
                    // An empty code means a new record ("incluir"). Otherwise the record is
                    // updated ("alterar") with the server date and the current user. int.Parse
                    // throws on non-numeric text, and the catch below reports that error.
                    if (string.IsNullOrEmpty(ctl_secao_id.Text))
                    {
                        inclui = "incluir";
                    }
                    else
                    {
                        inclui = "alterar";
                        secao.data_ultima_alteracao = UteisForms.DataServidor();
                        secao.usuario_alteracao_id = ConfigRetaguarda.IdUsuario;
                        secao.secao_id = int.Parse(ctl_secao_id.Text);
                    }

                    secao.nome_secao = ctl_nome_secao.Text;
                    // usuario_cadastro_id is filled in both modes.
                    secao.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;
                    // The shared DAO message is cleared first so the catch can tell whether this
                    // save set it.
                    DAO.MsgErroException.MensagemException = "";
                    gravo = bll.SalvarRegistro(secao, inclui, this, Name);
                }
                catch (Exception e)
                {
                    string sExceptionAux = "";
                    // If the DAO left a message, that message is shown alone. Otherwise the text
                    // is "" + "\n" + the exception message, so the exception's message appears
                    // after an empty first line.
                    if (DAO.MsgErroException.MensagemException == "")
                    {
                        sExceptionAux = e.Message;  
                    }
                    MessageBox.Show(DAO.MsgErroException.MensagemException + "\n" + sExceptionAux, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
               
            }
            return gravo;
        }

        private void FrmSecaoDetalhe_Activated(object sender, EventArgs e)
        {
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            UteisForms.limparTextBoxes(this);
            // Disabling the code box keeps it empty, so SalvarRegistro takes the insert path.
            ctl_secao_id.Enabled = false;
            ctl_nome_secao.Focus();
        }

        private void carregaPesquisa()
        {
            // The keys are captions offered to the search dialog, and the values are the matching
            // secao columns.
            Hashtable htPesquisa = new Hashtable();
            htPesquisa.Add("Código", "secao_id");
            htPesquisa.Add("Descrição", "nome_secao");

            FormataColunaDataGrid formataColunaDataGrid = null;
            System.Collections.Generic.List<FormataColunaDataGrid> alcolunas = new System.Collections.Generic.List<FormataColunaDataGrid>();
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id";
            formataColunaDataGrid.TamanhoColuna = "90";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "X";
            alcolunas.Add(formataColunaDataGrid);
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Descrição";
            formataColunaDataGrid.TamanhoColuna = "200";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            alcolunas.Add(formataColunaDataGrid);

            string sSql = "SELECT secao_id , nome_secao FROM secao (NOLOCK) ";

            // The dialog opens modally, seeded with the current name text, and receives
            // ctl_secao_id as the control name.
            FrmPesquisaPadrao FrmPesquisa = new FrmPesquisaPadrao("FrmSecaoDetalhe", "detalhe", htPesquisa, ctl_nome_secao.Text, "Seção", "secao", "", "", "", "", "ctl_secao_id", "TextBox", alcolunas, sSql, "Descrição", "nome_secao", 0, "R", true);
            FrmPesquisa.ShowDialog();

            // An empty CodigoSelecionado leaves the code unchanged. A new value written to the
            // code box raises TextChanged, which loads the name.
            if (ConfiguracaoSistema.CodigoSelecionado != "")
            {
                ctl_secao_id.Text = ConfiguracaoSistema.CodigoSelecionado;
            }
            ctl_nome_secao.Focus();
        }

        private void FrmSecaoDetalhe_Load(object sender, EventArgs e)
        {

            UteisForms.configurarCampos("secao", this);

            // A null Tag is treated as empty. A code passed in Tag is written to the box, and that
            // box's TextChanged triggers the lookup.
            var codigo = Tag?.ToString() ?? "";
            if (codigo != "")
            {
                ctl_secao_id.Text = codigo;
            }
        }


        private void btnPesquisar_Click(object sender, EventArgs e)
        {
            carregaPesquisa();

        }

        private void ctl_secao_id_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Lets through digits, comma and backspace (char 8); any other typed key is swallowed.
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != ',' && e.KeyChar != 8)
            {
                e.Handled = true;
            }
        }

        private void ctl_secao_id_TextChanged(object sender, EventArgs e)
        {
            LocalizarRegistro();
        }

        private void LocalizarRegistro()
        {
            // Tag stays "0" while the lookup runs and is reset to "" only if the lookup finishes
            // without throwing.
            this.ctl_secao_id.Tag = "0";
            try
            {
                // The code is read before limparTextBoxes runs so the lookup uses the value that
                // was entered.
                var norigem = this.ctl_secao_id.Text;
                Secao secaoLocalizarBuscar = null;
                
                UteisForms.limparTextBoxes(this);
                secaoLocalizarBuscar = bll.LocalizarRegistro(norigem);
                // When no section matches, the boxes stay cleared.
                if (secaoLocalizarBuscar != null)
                {
                    ctl_nome_secao.Text = secaoLocalizarBuscar.nome_secao;
                }

                ctl_secao_id.Tag = "";

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btnExcluir_Click(object sender, EventArgs e)
        {
            // Delete runs only when a code is present.
            if (ctl_secao_id.Text != "")
            {
                excluirRegistro();
            }
        }

        private void excluirRegistro()
        {
            try
            {
                if (MessageBox.Show("Confirma a exclusão do Registro " + ctl_secao_id.Text + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    Secao secao = new Secao();
                    // Convert.ToInt32 throws on non-numeric text, and the catch below reports that
                    // error.
                    secao.secao_id = Convert.ToInt32(ctl_secao_id.Text);
                    secao.nome_secao = ctl_nome_secao.Text;
                    secao.usuario_alteracao_id = ConfigRetaguarda.IdUsuario;
                    var resultado = bll.ExcluirRegistro(secao, Name);
                    // The form is cleared only when the BLL reports success.
                    if (resultado)
                        UteisForms.limparTextBoxes(this);
                }
            }
            catch (Exception exAux)
            {
                // SQL Server reports a delete blocked by a reference constraint with a message
                // containing "DELETE". Such an error is shown as a section still linked to
                // products, and other errors show their raw message.
                if (exAux.Message.Contains("DELETE"))
                {
                    MessageBox.Show("Existem produtos vinculados a esta seção !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                MessageBox.Show(exAux.Message);
            }
        }

        private void ctl_nome_secao_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // This only sets or clears the error icon. e.Cancel is never set, so focus can still
            // leave an empty name.
            if (ctl_nome_secao.Text.Trim().Length == 0)
            {
                errorProvider1.SetError(ctl_nome_secao, "Informe o Departamento - Campo obrigatório!");
            }
            else
            {
                errorProvider1.SetError(ctl_nome_secao, "");
            }
        }

        /// <summary>
        /// dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// ctl_secao_id starts disabled, and ctl_nome_secao upper-cases input with a 60-character
        /// limit. Each SetChildIndex(..., 0) brings its control to the front, so ctl_nome_secao
        /// ends on top.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ctl_nome_secao = new System.Windows.Forms.TextBox();
            this.lbl_nome_secao = new System.Windows.Forms.Label();
            this.ctl_secao_id = new System.Windows.Forms.TextBox();
            this.lbl_secao_id = new System.Windows.Forms.Label();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.panel1.SuspendLayout();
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
            this.panel1.Location = new System.Drawing.Point(1, 85);
            this.panel1.Size = new System.Drawing.Size(673, 53);
            // 
            // btnSair
            // 
            this.btnSair.Location = new System.Drawing.Point(515, 3);
            // 
            // btnExcluir
            // 
            this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
            // 
            // ctl_nome_secao
            // 
            this.ctl_nome_secao.BackColor = System.Drawing.Color.White;
            this.ctl_nome_secao.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_nome_secao.Location = new System.Drawing.Point(150, 46);
            this.ctl_nome_secao.MaxLength = 60;
            this.ctl_nome_secao.Name = "ctl_nome_secao";
            this.ctl_nome_secao.Size = new System.Drawing.Size(365, 20);
            this.ctl_nome_secao.TabIndex = 50;
            this.ctl_nome_secao.Validating += new System.ComponentModel.CancelEventHandler(this.ctl_nome_secao_Validating);
            // 
            // lbl_nome_secao
            // 
            this.lbl_nome_secao.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_nome_secao.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_nome_secao.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_nome_secao.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_nome_secao.ForeColor = System.Drawing.Color.Black;
            this.lbl_nome_secao.Location = new System.Drawing.Point(15, 46);
            this.lbl_nome_secao.Name = "lbl_nome_secao";
            this.lbl_nome_secao.Size = new System.Drawing.Size(129, 20);
            this.lbl_nome_secao.TabIndex = 49;
            this.lbl_nome_secao.Text = "Seção";
            this.lbl_nome_secao.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_secao_id
            // 
            this.ctl_secao_id.Enabled = false;
            this.ctl_secao_id.Location = new System.Drawing.Point(150, 12);
            this.ctl_secao_id.Name = "ctl_secao_id";
            this.ctl_secao_id.Size = new System.Drawing.Size(48, 20);
            this.ctl_secao_id.TabIndex = 47;
            this.ctl_secao_id.TextChanged += new System.EventHandler(this.ctl_secao_id_TextChanged);
            this.ctl_secao_id.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_secao_id_KeyPress);
            // 
            // lbl_secao_id
            // 
            this.lbl_secao_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_secao_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_secao_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_secao_id.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_secao_id.Location = new System.Drawing.Point(15, 12);
            this.lbl_secao_id.Name = "lbl_secao_id";
            this.lbl_secao_id.Size = new System.Drawing.Size(129, 20);
            this.lbl_secao_id.TabIndex = 48;
            this.lbl_secao_id.Text = "Código";
            this.lbl_secao_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // FrmSecaoDetalhe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(614, 135);
            this.Controls.Add(this.ctl_nome_secao);
            this.Controls.Add(this.lbl_nome_secao);
            this.Controls.Add(this.ctl_secao_id);
            this.Controls.Add(this.lbl_secao_id);
            this.Name = "FrmSecaoDetalhe";
            this.Text = "Cadastro de Seção";
            this.Activated += new System.EventHandler(this.FrmSecaoDetalhe_Activated);
            this.Load += new System.EventHandler(this.FrmSecaoDetalhe_Load);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.lbl_secao_id, 0);
            this.Controls.SetChildIndex(this.ctl_secao_id, 0);
            this.Controls.SetChildIndex(this.lbl_nome_secao, 0);
            this.Controls.SetChildIndex(this.ctl_nome_secao, 0);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
