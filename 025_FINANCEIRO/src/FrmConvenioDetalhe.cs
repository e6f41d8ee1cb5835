/*
 * Edits one convenio record, with a read-only code field and an upper-case name field, on top of
 * the shared FrmCadPadraoDetalhes form. Any change to the code text runs LocalizarRegistro, which
 * asks ConvenioBll for the record and fills in the name. The change can come from the caller's Tag
 * on load, from the search dialog or from typing. Save chooses insert or update by whether the
 * code is empty, then passes the record to ConvenioBll. Delete also goes through ConvenioBll after
 * a confirmation. New, a successful save and a successful delete all clear the text boxes.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using BLL;
using DAO;
using DB;
using POJOS;
using System.Collections;
using UTEIS;

using System.Collections.Generic; 
using System.ComponentModel;
using System.Drawing;
using FORMSPADRAO;


namespace FINANCEIRO
{
	public class FrmConvenioDetalhe : FrmCadPadraoDetalhes
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TextBox ctl_nome_convenio;
		private System.Windows.Forms.TextBox ctl_convenio_id;
		private System.Windows.Forms.Label lbl_nome_convenio;
		private System.Windows.Forms.Label lbl_convenio_id;
		private System.Windows.Forms.ErrorProvider errorProvider1;
		private System.Windows.Forms.ToolTip toolTip1;
		/// <summary>
		/// The single business object used for lookup, save and delete on this form.
		/// </summary>
		private ConvenioBll bll = new ConvenioBll();

		public FrmConvenioDetalhe()
		{
			this.InitializeComponent();
			// Both helpers walk this.Controls, so they must run after InitializeComponent has
			// added the controls.
			RegisterFocusEvents(this.Controls);  
            selecionaTexto(this.Controls);
		}
		
		/// <summary>
		/// Clearing the code leaves it empty, which makes the next save an insert. Disabling the
		/// code field keeps the user from typing one.
		/// </summary>
		private void btnNovo_Click(object sender, System.EventArgs e)
		{
			FORMSPADRAO.FormsUteis.limparTextBoxes(this);
			this.ctl_convenio_id.Enabled = false;
			this.ctl_nome_convenio.Focus();
		}
		
		private void btnSalvar_Click(object sender, System.EventArgs e)
		{ 

            if (UteisForms.campoObrigatorio(this))
            {
                // On success the form is reset, and the code field is enabled so another record
                // can be typed in.
                if (this.SalvarRegistro())
                {
                    FormsUteis.limparTextBoxes(this);
                    ctl_convenio_id.Enabled = true;
                    ctl_convenio_id.Focus();
                }
            }
		}
		
		/// <summary>
		/// Returns true only when the user confirms and ConvenioBll reports success. It returns
		/// false on No or on any exception.
		/// </summary>
		private bool SalvarRegistro()
		{
			POJOS.Convenio novoConvenio = new POJOS.Convenio();
			string metodo = null;
            bool res = false; 

            if (MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!",  MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes )
            {
                try
                {
                    // An empty code means a new record. Any other text means an update of that id.
                    if (string.IsNullOrEmpty(this.ctl_convenio_id.Text))
                    {
                        metodo = "incluir";
                    }
                    else
                    {
                        metodo = "alterar";
                        novoConvenio.data_ultima_alteracao =  UteisForms.DataServidor() ;
                        novoConvenio.usuario_alteracao_id = POJOS.ConfigRetaguarda.IdUsuario;
                        // Text that is not a whole number, such as "1,5", makes int.Parse throw,
                        // and the catch below shows the error.
                        novoConvenio.convenio_id = int.Parse(this.ctl_convenio_id.Text);
                    }

                    novoConvenio.nome_convenio = ctl_nome_convenio.Text;
                    novoConvenio.usuario_alteracao_id = POJOS.ConfigRetaguarda.IdUsuario;

                    MsgErroException.MensagemException = ""; // Para limpar qualquer coisa que tenha ficado de erros anteriores
                    res = this.bll.SalvarRegistro(novoConvenio, metodo, this, this.Name);
                }
                catch (Exception er)
                {
                    string msg_excecao = "";
                    // When the business layer has left its own message, only that is shown.
                    // Otherwise the exception's message is shown instead.
                    if (MsgErroException.MensagemException =="")
                    {
                        msg_excecao = er.Message;
                    }
                    MessageBox.Show(MsgErroException.MensagemException + "\n" + msg_excecao, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            return res;
		}
		
		private void FrmConvenioDetalhe_Load(object sender, System.EventArgs e)
		{
             UTEIS.UteisForms.configurarCampos("convenio", this);
             // The caller passes the record key in Tag. With no key the form opens in new-record
             // mode.
             string chaveTag = this.Tag != null ?this.Tag.ToString() : "";
             if (chaveTag != "")
             {
                 // Setting the text fires TextChanged, which loads the record through
                 // LocalizarRegistro.
                 ctl_convenio_id.Text = chaveTag;          
             }
             else
             {
                 btnNovo_Click(null, null);
             }


		}
		
		private void FrmConvenioDetalhe_Activated(object sender, System.EventArgs e)
		{
		}

        private void txtCodigo_TextChanged(object sender, EventArgs e)
        {
            LocalizarRegistro();
        }
        private void LocalizarRegistro()
        {
            // Tag holds "0" while the lookup runs. It is reset to "" only if the lookup finishes
            // without an exception.
            this.ctl_convenio_id.Tag = "0";
            try
            {
                // The id is read before the text boxes are cleared on the next step.
                string Id = ctl_convenio_id.Text;
                POJOS.Convenio convenio = null;

                UteisForms.limparTextBoxes(this);
                convenio = bll.LocalizarRegistro(Id);

                // When no record is found, the fields stay cleared.
                if (convenio != null)
                {
                    ctl_nome_convenio.Text = convenio.nome_convenio;                                                          
                }
               
                ctl_convenio_id.Tag = "";
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message);
            }
             
        }



        /// <summary>
        /// Opens the shared search dialog over the convenio table, seeded with the current name
        /// text. Any chosen code is copied back into the code field.
        /// </summary>
        private void carregaPesquisa()
        {
            // Maps each search option label shown to the user to the column it filters.
            Hashtable al_radio = new Hashtable();
            al_radio.Add("Código", "convenio_id");
            al_radio.Add("Descrição", "nome_convenio");

            FormataColunaDataGrid formataColunaDataGrid_ = null;
            List<FormataColunaDataGrid> al_colunasLista_ = new List<FormataColunaDataGrid>();
            formataColunaDataGrid_ = new FormataColunaDataGrid();
            formataColunaDataGrid_.NomeColuna = "Id";
            formataColunaDataGrid_.TamanhoColuna = "90";
            formataColunaDataGrid_.FormatoColuna = "";
            formataColunaDataGrid_.InvisivelColuna = "";
            formataColunaDataGrid_.TravarColuna = "";
            formataColunaDataGrid_.AlinharColuna = "X";
            al_colunasLista_.Add(formataColunaDataGrid_);

            formataColunaDataGrid_ = new FormataColunaDataGrid();
            formataColunaDataGrid_.NomeColuna = "Descrição";
            formataColunaDataGrid_.TamanhoColuna = "200";
            formataColunaDataGrid_.FormatoColuna = "";
            formataColunaDataGrid_.InvisivelColuna = "";
            formataColunaDataGrid_.TravarColuna = "";
            formataColunaDataGrid_.AlinharColuna = "";
            al_colunasLista_.Add(formataColunaDataGrid_);

            // NOLOCK is a SQL Server table hint that reads without taking shared locks.
            string sSql_ = "SELECT convenio_id , nome_convenio FROM convenio (NOLOCK) ";
            FrmPesquisaPadrao frmPesq_ = new FrmPesquisaPadrao("FrmConvenioDetalhe", "detalhe", al_radio, this.ctl_nome_convenio.Text, "Convênio", "convenio", "", "", "", "", "txtCodigo", "TextBox", al_colunasLista_, sSql_, "Descrição", "nome_convenio", 0, "R", true);
            frmPesq_.ShowDialog();

            // The dialog reports its choice through this shared static value. An empty value means
            // nothing was picked, and the current code is kept.
            if (POJOS.ConfiguracaoSistema.CodigoSelecionado != "")
            {
                // Setting the code fires TextChanged, which loads the chosen record.
                this.ctl_convenio_id.Text = POJOS.ConfiguracaoSistema.CodigoSelecionado;
            }
            ctl_nome_convenio.Focus();

        }

        private void btnPesquisar_Click(object sender, EventArgs e)
        {
            this.carregaPesquisa();
        }

 
        private void ctl_convenio_id_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits, comma and backspace (char 8) reach the code box; every other key is
            // swallowed.
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar != ',' && e.KeyChar != (char)8)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// This only shows or clears the error icon; e.Cancel is never set, so focus can still
        /// leave the field.
        /// </summary>
        private void ctl_nome_convenio_Validating(object sender, CancelEventArgs e)
        {
            if (ctl_nome_convenio.Text.Trim().Length == 0)
            {
                errorProvider1.SetError(this.ctl_nome_convenio, "Informe o nome do convênio - Campo obrigatório!");
            }
            else
            {
                errorProvider1.SetError(this.ctl_nome_convenio, "");

            }
        }

        private void btnExcluir_Click(object sender, EventArgs e)
        {
        // With no code loaded there is nothing to delete, and the click does nothing.
        if (ctl_convenio_id.Text != "")
            {
                this.excluirRegistro();
            }
        }
        private void excluirRegistro()
        {
            try
            {
                if (MessageBox.Show("Confirma a exclusão do Registro " + ctl_convenio_id.Text + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    POJOS.Convenio convenio = new POJOS.Convenio();
                    // Non-numeric code text makes Convert.ToInt32 throw, and the catch below shows
                    // the error.
                    convenio.convenio_id = Convert.ToInt32(ctl_convenio_id.Text);
                    convenio.nome_convenio = ctl_nome_convenio.Text;
                    convenio.usuario_alteracao_id = POJOS.ConfigRetaguarda.IdUsuario;

                        // The text boxes are cleared only when the business layer reports the
                        // delete succeeded.
                        if (this.bll.ExcluirRegistro(convenio, this.Name))
                            {
                    UteisForms.limparTextBoxes(this);
                }
                  }               
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message);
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
        /// The code box starts disabled and has TextChanged wired to the lookup. The name box is
        /// forced to upper case and validated when focus leaves it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ctl_nome_convenio = new System.Windows.Forms.TextBox();
            this.ctl_convenio_id = new System.Windows.Forms.TextBox();
            this.lbl_nome_convenio = new System.Windows.Forms.Label();
            this.lbl_convenio_id = new System.Windows.Forms.Label();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnPesquisar
            // 
            this.btnPesquisar.Location = new System.Drawing.Point(312, 10);
            this.btnPesquisar.Click += new System.EventHandler(this.btnPesquisar_Click);
            // 
            // btnNovo
            // 
            this.btnNovo.Location = new System.Drawing.Point(15, 10);
            this.btnNovo.Click += new System.EventHandler(this.btnNovo_Click);
            // 
            // btnSalvar
            // 
            this.btnSalvar.Location = new System.Drawing.Point(114, 10);
            this.btnSalvar.Click += new System.EventHandler(this.btnSalvar_Click);
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(-3, 89);
            this.panel1.Size = new System.Drawing.Size(664, 57);
            // 
            // btnSair
            // 
            this.btnSair.Location = new System.Drawing.Point(510, 10);
            // 
            // btnExcluir
            // 
            this.btnExcluir.Location = new System.Drawing.Point(213, 10);
            this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
            // 
            // btnAuditoria
            // 
            this.btnAuditoria.Location = new System.Drawing.Point(411, 10);
            // 
            // ctl_nome_convenio
            // 
            this.ctl_nome_convenio.BackColor = System.Drawing.Color.White;
            this.ctl_nome_convenio.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_nome_convenio.Location = new System.Drawing.Point(81, 47);
            this.ctl_nome_convenio.MaxLength = 5;
            this.ctl_nome_convenio.Name = "ctl_nome_convenio";
            this.ctl_nome_convenio.Size = new System.Drawing.Size(439, 20);
            this.ctl_nome_convenio.TabIndex = 1;
            this.toolTip1.SetToolTip(this.ctl_nome_convenio, "Convênio");
            this.ctl_nome_convenio.Validating += new System.ComponentModel.CancelEventHandler(this.ctl_nome_convenio_Validating);
            // 
            // ctl_convenio_id
            // 
            this.ctl_convenio_id.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.ctl_convenio_id.Enabled = false;
            this.ctl_convenio_id.ForeColor = System.Drawing.Color.Black;
            this.ctl_convenio_id.Location = new System.Drawing.Point(81, 21);
            this.ctl_convenio_id.Name = "ctl_convenio_id";
            this.ctl_convenio_id.Size = new System.Drawing.Size(48, 20);
            this.ctl_convenio_id.TabIndex = 0;
            this.toolTip1.SetToolTip(this.ctl_convenio_id, "Código");
            this.ctl_convenio_id.TextChanged += new System.EventHandler(this.txtCodigo_TextChanged);
            this.ctl_convenio_id.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_convenio_id_KeyPress);
            // 
            // lbl_nome_convenio
            // 
            this.lbl_nome_convenio.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_nome_convenio.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_nome_convenio.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_nome_convenio.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_nome_convenio.ForeColor = System.Drawing.Color.Black;
            this.lbl_nome_convenio.Location = new System.Drawing.Point(12, 47);
            this.lbl_nome_convenio.Name = "lbl_nome_convenio";
            this.lbl_nome_convenio.Size = new System.Drawing.Size(63, 20);
            this.lbl_nome_convenio.TabIndex = 12;
            this.lbl_nome_convenio.Text = "Convênio:";
            this.lbl_nome_convenio.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_convenio_id
            // 
            this.lbl_convenio_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_convenio_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_convenio_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_convenio_id.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.lbl_convenio_id.Location = new System.Drawing.Point(12, 21);
            this.lbl_convenio_id.Name = "lbl_convenio_id";
            this.lbl_convenio_id.Size = new System.Drawing.Size(63, 20);
            this.lbl_convenio_id.TabIndex = 13;
            this.lbl_convenio_id.Text = "Código";
            this.lbl_convenio_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // toolTip1
            // 
            this.toolTip1.IsBalloon = true;
            // 
            // FrmConvenioDetalhe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(603, 142);
            this.Controls.Add(this.ctl_nome_convenio);
            this.Controls.Add(this.ctl_convenio_id);
            this.Controls.Add(this.lbl_nome_convenio);
            this.Controls.Add(this.lbl_convenio_id);
            this.Name = "FrmConvenioDetalhe";
            this.Text = "Cadastro de Convênio";
            this.Activated += new System.EventHandler(this.FrmConvenioDetalhe_Activated);
            this.Load += new System.EventHandler(this.FrmConvenioDetalhe_Load);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.lbl_convenio_id, 0);
            this.Controls.SetChildIndex(this.lbl_nome_convenio, 0);
            this.Controls.SetChildIndex(this.ctl_convenio_id, 0);
            this.Controls.SetChildIndex(this.ctl_nome_convenio, 0);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
