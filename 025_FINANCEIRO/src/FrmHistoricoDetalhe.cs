/*
 * Edits a single historico record. The code box drives lookups, and save, delete and search act on
 * what the two boxes hold. Putting a code into ctl_historico_id, either from the Tag given at load
 * or from a search pick, raises its TextChanged handler, which reloads the name through
 * HistoricoBll. SalvarRegistro picks insert or update by whether the code box is empty. Save and
 * delete both ask for confirmation and show failures in a message box instead of throwing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using UTEIS;
using POJOS;
using DAO;
using BLL;
using System.Data.SqlClient;
using FORMSPADRAO;

namespace FINANCEIRO
{
    public class FrmHistoricoDetalhe : FrmCadPadraoDetalhes
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// One HistoricoBll instance serves lookup, save and delete for the life of the form.
        /// </summary>
        HistoricoBll bll = new HistoricoBll();
        #region Metodos
        public FrmHistoricoDetalhe()
        {
            InitializeComponent();
         
            RegisterFocusEvents(Controls);
            selecionaTexto(Controls);            
        }

       
        /// <summary>
        /// A non-empty form Tag is taken as the record code. Writing it into ctl_historico_id
        /// raises TextChanged, which loads that record.
        /// </summary>
        private void FrmHistoricoDetalhe_Load(object sender, EventArgs e)
        {
            UteisForms.configurarCampos("convenio", this);
            String sCodigo = (this.Tag == null) ? "" : this.Tag.ToString();
            if (sCodigo != "") {
                this.ctl_historico_id.Text = sCodigo; 
            }
        }

        private void FrmHistoricoDetalhe_Activated(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Prepares a new record: with the code box empty and disabled, the next save counts as an
        /// insert.
        /// </summary>
        private void btnNovo_Click(object sender, EventArgs e)
        {
            FormsUteis.limparTextBoxes(this);
            ctl_historico_id.Enabled = false;
            ctl_nome_historico.Focus();
        }

        /// <summary>
        /// Returns true only when the user confirms and HistoricoBll.SalvarRegistro reports
        /// success; a "No" answer or any exception leaves it false. An empty code means "incluir".
        /// Any other text means "alterar", which also stamps the server date, the user and the
        /// parsed id. Int32.Parse throws on non-numeric text, and that lands in the catch.
        /// </summary>
        private bool SalvarRegistro()
        {
            Historico entity = new Historico();

            string sAcao = null;
            Boolean blSalvo = false;

            if (MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                try
                {
                    if (string.IsNullOrEmpty(this.ctl_historico_id.Text))
                    {
                        sAcao = "incluir";
                    }
                    else
                    {
                        sAcao = "alterar";
                        entity.data_ultima_alteracao = UteisForms.DataServidor();
                        entity.usuario_alteracao_id = ConfigRetaguarda.IdUsuario;
                        entity.historico_id = Int32.Parse(this.ctl_historico_id.Text);
                    }
                    entity.nome_historico = this.ctl_nome_historico.Text;
                    
                    // Set for both actions, not only on insert.
                    entity.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;

                    // Cleared before the call so the catch can tell whether the business layer
                    // left its own message.
                    MsgErroException.MensagemException = "";
                    blSalvo = bll.SalvarRegistro(entity, sAcao, this, this.Name);                    
                }
                catch (Exception ex)
                {
                    string sErro = "";
                    // When the business layer left a message, only that message is shown and
                    // ex.Message is dropped. Otherwise the shown text is a newline followed by
                    // ex.Message.
                    if (MsgErroException.MensagemException == "")
                    {
                        sErro = ex.Message;
                    }
                    MessageBox.Show(MsgErroException.MensagemException + "\n" + sErro , "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            return blSalvo;
        }

        /// <summary>
        /// After a successful save, the boxes are cleared and the code box is enabled and focused
        /// so another code can be typed.
        /// </summary>
        private void btnSalvar_Click(object sender, EventArgs e)
        {
            if (this.SalvarRegistro())
            {
                FormsUteis.limparTextBoxes(this);
                ctl_historico_id.Enabled = true;
                ctl_historico_id.Focus();
            }
        }

        /// <summary>
        /// Opens the shared search dialog over historico, with headings mapped to columns in
        /// ho_colunasEx, two grid columns, and the typed name as the starting text.
        /// CodigoSelecionado is cleared before the dialog so a code left by an earlier search is
        /// not taken as a pick. A picked code is written to ctl_historico_id, whose TextChanged
        /// loads the record.
        /// </summary>
        private void carregaPesquisa()
        {
            Hashtable ho_colunasEx = new Hashtable();
            ho_colunasEx.Add("Código", "historico_id");
            ho_colunasEx.Add("Histórico", "nome_historico");

            FormataColunaDataGrid formataColunaDataGrid = null;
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
            formataColunaDataGrid.NomeColuna = "Descrição";
            formataColunaDataGrid.TamanhoColuna = "200";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);
            

            string sSql = "SELECT historico_id" +
                                 " , nome_historico" +
                          " FROM historico (NOLOCK) ";

            ConfiguracaoSistema.CodigoSelecionado = "";

            FrmPesquisaPadrao fp = new FrmPesquisaPadrao("FrmHistoricoDetalhe", "detalhe"
                                               , ho_colunasEx, ctl_nome_historico.Text
                                               , "Histórico", "historico",
                "", "", "", "", "ctl_historico_id", "TextBox", al_colunas, sSql, "Descrição", "nome_historico", 0, "R", true);
            fp.ShowDialog();
            if (POJOS.ConfiguracaoSistema.CodigoSelecionado != "")
            {
                ctl_historico_id.Text = POJOS.ConfiguracaoSistema.CodigoSelecionado;
            }
            ctl_nome_historico.Focus();
        }

        private void btnPesquisar_Click(object sender, EventArgs e)
        {
            carregaPesquisa();
        }

        /// <summary>
        /// F2 in the name box opens the same search as the button, as the "F2" label beside the box
        /// shows.
        /// </summary>
        private void ctl_nome_historico_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                carregaPesquisa();
            }
        }

        /// <summary>
        /// Only sets or clears the error icon. e.Cancel is never set, so focus still leaves an
        /// empty name box.
        /// </summary>
        private void ctl_nome_historico_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (ctl_nome_historico.Text.Trim().Length == 0)
            {
                this.errorProvider1.SetError(ctl_nome_historico, "Informe o Nome - Campo obrigatório!");
            }
            else {
                this.errorProvider1.SetError(ctl_nome_historico, "");
            }
        }

        private void ctl_historico_id_TextChanged(object sender, EventArgs e)
        {
            LocalizarRegistro();
        }

        /// <summary>
        /// The id is read before the boxes are cleared, so the lookup uses the code that raised the
        /// event; if no record matches, the boxes stay cleared. The code box's Tag is "0" while the
        /// lookup runs and "" after it, and it stays "0" when an exception is shown.
        /// </summary>
        private void LocalizarRegistro()
        {
            this.ctl_historico_id.Tag = "0";
            try
            {

                String sId = this.ctl_historico_id.Text;
                Historico entity = null;

                UteisForms.limparTextBoxes(this);

                entity = bll.LocalizarRegistro(sId);

                if (entity != null)
                {
                    this.ctl_nome_historico.Text = entity.nome_historico;
                }

                this.ctl_historico_id.Tag = "";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        
        /// <summary>
        /// Delete runs only when a code is present.
        /// </summary>
        private void btnExcluir_Click(object sender, EventArgs e)
        {
            if (this.ctl_historico_id.Text != "")
            {
                excluirRegistro();
            }
        }

        /// <summary>
        /// Asks for confirmation before deleting. Convert.ToInt32 throws on non-numeric text, which
        /// ends in the catch. The boxes are cleared only when ExcluirRegistro returns true.
        /// </summary>
        private void excluirRegistro()
        {
            try
            {
                if (MessageBox.Show("Confirma a exclusão do Registro " + this.ctl_historico_id.Text + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    POJOS.Historico entity = new POJOS.Historico();
                    entity.historico_id = Convert.ToInt32(this.ctl_historico_id.Text);
                    entity.nome_historico = this.ctl_nome_historico.Text;                    

                    entity.usuario_alteracao_id = ConfigRetaguarda.IdUsuario;
                    if (bll.ExcluirRegistro(entity, this.Name))
                    {
                        UteisForms.limparTextBoxes(this);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        #endregion

        #region Designer


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// ctl_historico_id starts disabled. ctl_nome_historico upper-cases its input and accepts
        /// at most 60 characters.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label59 = new System.Windows.Forms.Label();
            this.ctl_nome_historico = new System.Windows.Forms.TextBox();
            this.lbl_nome_historico = new System.Windows.Forms.Label();
            this.ctl_historico_id = new System.Windows.Forms.TextBox();
            this.lbl_historico_id = new System.Windows.Forms.Label();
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
            this.panel1.Location = new System.Drawing.Point(1, 66);
            // 
            // btnExcluir
            // 
            this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(427, 16);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(19, 17);
            this.pictureBox1.TabIndex = 101;
            this.pictureBox1.TabStop = false;
            // 
            // label59
            // 
            this.label59.AutoSize = true;
            this.label59.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label59.Location = new System.Drawing.Point(412, 17);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(19, 13);
            this.label59.TabIndex = 100;
            this.label59.Text = "F2";
            // 
            // ctl_nome_historico
            // 
            this.ctl_nome_historico.BackColor = System.Drawing.Color.White;
            this.ctl_nome_historico.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_nome_historico.Location = new System.Drawing.Point(147, 34);
            this.ctl_nome_historico.MaxLength = 60;
            this.ctl_nome_historico.Name = "ctl_nome_historico";
            this.ctl_nome_historico.Size = new System.Drawing.Size(298, 20);
            this.ctl_nome_historico.TabIndex = 97;
            this.ctl_nome_historico.Validating += new System.ComponentModel.CancelEventHandler(this.ctl_nome_historico_Validating);
            // 
            // lbl_nome_historico
            // 
            this.lbl_nome_historico.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_nome_historico.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_nome_historico.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_nome_historico.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_nome_historico.ForeColor = System.Drawing.Color.Black;
            this.lbl_nome_historico.Location = new System.Drawing.Point(12, 34);
            this.lbl_nome_historico.Name = "lbl_nome_historico";
            this.lbl_nome_historico.Size = new System.Drawing.Size(129, 20);
            this.lbl_nome_historico.TabIndex = 99;
            this.lbl_nome_historico.Text = "Descrição";
            this.lbl_nome_historico.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_historico_id
            // 
            this.ctl_historico_id.Enabled = false;
            this.ctl_historico_id.Location = new System.Drawing.Point(147, 9);
            this.ctl_historico_id.Name = "ctl_historico_id";
            this.ctl_historico_id.Size = new System.Drawing.Size(48, 20);
            this.ctl_historico_id.TabIndex = 96;
            this.ctl_historico_id.TextChanged += new System.EventHandler(this.ctl_historico_id_TextChanged);
            // 
            // lbl_historico_id
            // 
            this.lbl_historico_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_historico_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_historico_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_historico_id.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_historico_id.Location = new System.Drawing.Point(12, 9);
            this.lbl_historico_id.Name = "lbl_historico_id";
            this.lbl_historico_id.Size = new System.Drawing.Size(129, 20);
            this.lbl_historico_id.TabIndex = 98;
            this.lbl_historico_id.Text = "Código";
            this.lbl_historico_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // FrmHistoricoDetalhe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(642, 116);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label59);
            this.Controls.Add(this.ctl_nome_historico);
            this.Controls.Add(this.lbl_nome_historico);
            this.Controls.Add(this.ctl_historico_id);
            this.Controls.Add(this.lbl_historico_id);
            this.Name = "FrmHistoricoDetalhe";
            this.Text = "Histórico";
            this.Activated += new System.EventHandler(this.FrmHistoricoDetalhe_Activated);
            this.Load += new System.EventHandler(this.FrmHistoricoDetalhe_Load);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.lbl_historico_id, 0);
            this.Controls.SetChildIndex(this.ctl_historico_id, 0);
            this.Controls.SetChildIndex(this.lbl_nome_historico, 0);
            this.Controls.SetChildIndex(this.ctl_nome_historico, 0);
            this.Controls.SetChildIndex(this.label59, 0);
            this.Controls.SetChildIndex(this.pictureBox1, 0);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private PictureBox pictureBox1;
        private Label label59;
        private TextBox ctl_nome_historico;
        private Label lbl_nome_historico;
        private TextBox ctl_historico_id;
        private Label lbl_historico_id;
        private ErrorProvider errorProvider1;
       

        #endregion
    }
}
