/*
 * Edits one NCM record: its code, description and start and end of validity. Every change of the
 * code box runs a lookup through NcmBll and fills the other boxes when a record matches, so the
 * load handler and the search dialog both load a record just by setting that box's text. Save and
 * delete each ask for confirmation, build an Ncm from the boxes and pass it to NcmBll with the
 * form name; on success the boxes are cleared. Errors are caught and shown in message boxes rather
 * than thrown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using BLL;
using POJOS;
using DAO;
using UTEIS;
using System.Drawing;
using MaskedNumber;
using DB;
using System.Data.SqlClient;

namespace ESTOQUE
{
    public class FrmNcmDetalhe : FORMSPADRAO.FrmCadPadraoDetalhes
    {
        public FrmNcmDetalhe()
        {
            InitializeComponent();
            // These base helpers receive the control collection InitializeComponent has just
            // filled, so they must come after it.
            base.RegisterFocusEvents(Controls);
            base.selecionaTexto(Controls);
        }

        /// <summary>
        /// Business layer shared by lookup, save and delete.
        /// </summary>
        NcmBll bll = new NcmBll();

        private void FrmNcmNaoTributadoDetalhe_Load(object sender, EventArgs e)
        {
            #region Foca no campo e configura cadastro de campos formatados
            UteisForms.configurarCampos("ncm", this);
            // The Tag carries an id from the caller; a missing or empty Tag leaves the code box
            // empty, and a non-numeric one makes Convert.ToInt32 throw.
            string token = (this.Tag != null ? this.Tag.ToString() : "");
            if (token != "")
            {
                // Setting the text fires TextChanged, which runs LocalizarRegistro for this code
                // and loads the record.
                this.ctl_cod_ncm.Text = UteisForms.getCodigo(Convert.ToInt32(token), 8);//COD_BARRA
            }
            #endregion

        }

        #region NCM NÃO TRIBUTÁDO SALVAR REGISTRO
        /// <summary>
        /// Returns true only when the user answers Yes and NcmBll.SalvarRegistro reports success; a
        /// No answer or any exception returns false.
        /// </summary>
        private Boolean SalvarRegistro()
        {
            Ncm Ncm = new Ncm();
            Boolean salvar = false;
            if (MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                try
                {
                    
                    Ncm.data_ultima_alteracao = UteisForms.DataServidor();
                    Ncm.cod_ncm = ctl_cod_ncm.Text;
                    Ncm.nome_ncm = ctl_nome_ncm.Text;
                    // Convert.ToDateTime parses the masked text with the current culture; a blank
                    // or partial date such as "  /  /" throws, and the catch below reports it.
                    Ncm.vigencia_inicio = Convert.ToDateTime(ctl_vigenciainicio.Text);
                    Ncm.vigencia_fim = Convert.ToDateTime(ctl_vigenciafim.Text);
                    Ncm.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;
                    // Cleared before the call so a message left by an earlier failure is not shown
                    // for this one; the business layer may fill it when it rejects the record.
                    MsgErroException.MensagemException = "";
                    salvar = bll.SalvarRegistro(Ncm, "", this, this.Name);
                }
                catch (Exception erro)
                { string erroCatch = "";
                    // When the business layer left a message only that is shown; otherwise the
                    // exception's own message is used.
                    if(MsgErroException.MensagemException == "")
                        erroCatch = erro.Message; 
                    MessageBox.Show(MsgErroException.MensagemException+"\n"+erroCatch, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error); 
                }
            }
            return salvar;
        }
        #endregion

        #region NCM NÃO TRIBUTÁDO EXIBE O REFERENTE AO CODIGO
        private void FrmNcmNaoTributadoDetalhe_Activated(object sender, EventArgs e)
        {

        }
        #endregion

        #region NCM NÃO TRIBUTÁDO LIMPA
        private void btnNovo_Click(object sender, EventArgs e)
        {
            UteisForms.limparTextBoxes(this);
            this.ctl_cod_ncm.Focus();
        }
        #endregion

        #region NCM NÃO TRIBUTÁDO SALVAR 
        private void btnSalvar_Click(object sender, EventArgs e)
        {
            // Boxes are cleared and the code box refocused only after a successful save, so a
            // failed save keeps the typed values for correction.
            if (SalvarRegistro())
            {
                UteisForms.limparTextBoxes(this);
                this.ctl_cod_ncm.Focus();
            }
        }
        #endregion

        #region NCM NÃO TRIBUTÁDO PESQUISA
        /// <summary>
        /// Opens the shared search dialog in detail mode over ncm_id and cod_ncm, seeded with the
        /// current code text, then copies the chosen code back into the code box.
        /// </summary>
        private void carregaPesquisa()
        {
            #region PESQUISA PADRAO
            Hashtable ht_pesquisa = new Hashtable();
            // Keys are the labels the user picks from, values the column names searched.
            ht_pesquisa.Add("Código", "ncm_id");
            ht_pesquisa.Add("NCM", "cod_ncm");

            #region FORMATAÇÃO DA GRADE DATABASE
            FormataColunaDataGrid formataColunaDataGrid = null;
            List<FormataColunaDataGrid> al_colunas = new List<FormataColunaDataGrid>();
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            // Two display formats, one for each column of the SELECT below, in the same order.
            formataColunaDataGrid.NomeColuna = "Id";
            formataColunaDataGrid.TamanhoColuna = "90";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "X";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Descriçao";
            formataColunaDataGrid.TamanhoColuna = "200";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);
            #endregion

            #region SQL DA PESQUISA
            string sql = "SELECT ncm_id , cod_ncm FROM ncm (NOLOCK) ";//FROM
            #endregion

            FORMSPADRAO.FrmPesquisaPadrao tgmpi = new FORMSPADRAO.FrmPesquisaPadrao(
                "FrmNcmDetalhe",//NOME DO FORMULARIO DETALHE
                "detalhe",//MODO PESQUISA DETALHE OU GRADE
                ht_pesquisa,//COLUNAS PARA PESQUISA,
                this.ctl_cod_ncm.Text,
                "NCM",//DESCRIÇÃO TELA
                "unidade",//EXIBIR 
                al_colunas,//FORMATAÇÃO DAS COLUNAS,
                sql,//SQL PRINCIPAL
                "NCM",//TITULO DO FORMULARIO DETALHE EX.: FrmNcmDetalhe
                "cod_ncm",//nome cx pesquisa
                0,//indice
                "R",//M - modal ou R - responsivo,
                "",
                true
                );
            tgmpi.ShowDialog();
            // The selection comes back through ConfiguracaoSistema.CodigoSelecionado; when it
            // differs from the current text, assigning it fires TextChanged and loads that record.
            this.ctl_cod_ncm.Text = ConfiguracaoSistema.CodigoSelecionado;
            this.ctl_cod_ncm.Focus();
            #endregion
        }
        #endregion

        #region NCM NÃO TRIBUTÁDO PESQUISA
        private void btnPesquisar_Click(object sender, EventArgs e)
        {
            carregaPesquisa();
        }
        #endregion

        #region NCM NÃO TRIBUTÁDO EXCLUIR
        private void btnExcluir_Click(object sender, EventArgs e)
        {
            // With no code typed there is nothing to delete, so no confirmation is asked.
            if (ctl_cod_ncm.Text != "")
            {
                excluirRegistro();
            }

        }

        private void excluirRegistro()
        {
            if (MessageBox.Show("Confirma a exclusão do Registro " + ctl_cod_ncm.Text + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                try
                {
                    // The record sent for deletion carries the code, the description and the id of
                    // the user making the change; the dates are left unset.
                    Ncm Ncm = new Ncm();
                    Ncm.cod_ncm = ctl_cod_ncm.Text;
                    Ncm.nome_ncm = ctl_nome_ncm.Text;
                    Ncm.usuario_alteracao_id = POJOS.ConfigRetaguarda.IdUsuario;

                    if (bll.ExcluirRegistro(Ncm, this.Name))
                    {
                        // Boxes are cleared only when the business layer reports that the delete
                        // succeeded.
                        UteisForms.limparTextBoxes(this);
                    }
                }
                catch (Exception x)
                {
                    MessageBox.Show(x.Message);
                }
            }
        }
        #endregion

        #region NCM NÃO TRIBUTÁDO LOCALIZAR
        /// <summary>
        /// The lookup runs on every change, so each partial code typed is also queried.
        /// </summary>
        private void ctl_cod_ncm_TextChanged(object sender, EventArgs e)
        {
            LocalizarRegistro();
        }

        /// <summary>
        /// Clears the form's text boxes, then asks NcmBll for the code that was typed and fills
        /// code, description and both dates when a record comes back; with no match the boxes stay
        /// empty.
        /// </summary>
        private void LocalizarRegistro()
        {
            //cancela a tag
            ctl_cod_ncm.Tag = "0";
            try
            {
                // The code is read into cod before the boxes are cleared, since clearing would
                // otherwise lose it.
                string cod = ctl_cod_ncm.Text;
                Ncm Ncm = null;
                UteisForms.limparTextBoxes(this);//LIMPA OS TXT, PARA EVITAR DE EDITAR COM DADOS ANTIGOS
                Ncm = bll.LocalizarRegistro(cod);
                if (Ncm != null)
                {
                    ctl_cod_ncm.Text = Ncm.cod_ncm;
                    ctl_nome_ncm.Text = Ncm.nome_ncm;
                    ctl_vigenciainicio.Text = Ncm.vigencia_inicio.ToString();
                    ctl_vigenciafim.Text = Ncm.vigencia_fim.ToString();
                }
                // The Tag stays "0" if the lookup throws, and becomes empty only after a completed
                // lookup.
                ctl_cod_ncm.Tag = "";
            }
            catch (Exception x)
            {
                MessageBox.Show(x.Message);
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
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Holds at most 8 upper-case characters, the same width passed to getCodigo on load.
        /// </summary>
        private TextBox ctl_cod_ncm;
        private Label lbl_cod_ncm;
        private TextBox ctl_nome_ncm;
        private Label lbl_nome_ncm;
        private ErrorProvider errorProvider1;
        private Label lbl_vigenciafim;
        private Label lbl_vigenciainicio;
        /// <summary>
        /// Both date boxes use the mask 00/00/0000 and validate as DateTime; SalvarRegistro parses
        /// their text directly.
        /// </summary>
        private MaskedTextBox ctl_vigenciafim;
        private MaskedTextBox ctl_vigenciainicio;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ctl_cod_ncm = new System.Windows.Forms.TextBox();
            this.lbl_cod_ncm = new System.Windows.Forms.Label();
            this.ctl_nome_ncm = new System.Windows.Forms.TextBox();
            this.lbl_nome_ncm = new System.Windows.Forms.Label();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.lbl_vigenciafim = new System.Windows.Forms.Label();
            this.lbl_vigenciainicio = new System.Windows.Forms.Label();
            this.ctl_vigenciainicio = new System.Windows.Forms.MaskedTextBox();
            this.ctl_vigenciafim = new System.Windows.Forms.MaskedTextBox();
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
            this.panel1.Location = new System.Drawing.Point(1, 144);
            // 
            // btnExcluir
            // 
            this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
            // 
            // ctl_cod_ncm
            // 
            this.ctl_cod_ncm.BackColor = System.Drawing.Color.White;
            this.ctl_cod_ncm.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_cod_ncm.Location = new System.Drawing.Point(164, 23);
            this.ctl_cod_ncm.MaxLength = 8;
            this.ctl_cod_ncm.Name = "ctl_cod_ncm";
            this.ctl_cod_ncm.Size = new System.Drawing.Size(67, 20);
            this.ctl_cod_ncm.TabIndex = 1;
            this.ctl_cod_ncm.TextChanged += new System.EventHandler(this.ctl_cod_ncm_TextChanged);
            // 
            // lbl_cod_ncm
            // 
            this.lbl_cod_ncm.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_cod_ncm.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_cod_ncm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_cod_ncm.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_cod_ncm.ForeColor = System.Drawing.Color.Black;
            this.lbl_cod_ncm.Location = new System.Drawing.Point(29, 23);
            this.lbl_cod_ncm.Name = "lbl_cod_ncm";
            this.lbl_cod_ncm.Size = new System.Drawing.Size(129, 20);
            this.lbl_cod_ncm.TabIndex = 37;
            this.lbl_cod_ncm.Text = "NCM";
            this.lbl_cod_ncm.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_nome_ncm
            // 
            this.ctl_nome_ncm.BackColor = System.Drawing.Color.White;
            this.ctl_nome_ncm.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_nome_ncm.Location = new System.Drawing.Point(164, 55);
            this.ctl_nome_ncm.MaxLength = 60;
            this.ctl_nome_ncm.Name = "ctl_nome_ncm";
            this.ctl_nome_ncm.Size = new System.Drawing.Size(365, 20);
            this.ctl_nome_ncm.TabIndex = 2;
            // 
            // lbl_nome_ncm
            // 
            this.lbl_nome_ncm.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_nome_ncm.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_nome_ncm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_nome_ncm.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_nome_ncm.ForeColor = System.Drawing.Color.Black;
            this.lbl_nome_ncm.Location = new System.Drawing.Point(29, 55);
            this.lbl_nome_ncm.Name = "lbl_nome_ncm";
            this.lbl_nome_ncm.Size = new System.Drawing.Size(129, 20);
            this.lbl_nome_ncm.TabIndex = 36;
            this.lbl_nome_ncm.Text = "Descrição";
            this.lbl_nome_ncm.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // lbl_vigenciafim
            // 
            this.lbl_vigenciafim.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_vigenciafim.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_vigenciafim.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_vigenciafim.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_vigenciafim.ForeColor = System.Drawing.Color.Black;
            this.lbl_vigenciafim.Location = new System.Drawing.Point(325, 88);
            this.lbl_vigenciafim.Name = "lbl_vigenciafim";
            this.lbl_vigenciafim.Size = new System.Drawing.Size(129, 20);
            this.lbl_vigenciafim.TabIndex = 70;
            this.lbl_vigenciafim.Text = "Fim Vigência";
            this.lbl_vigenciafim.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_vigenciainicio
            // 
            this.lbl_vigenciainicio.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_vigenciainicio.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_vigenciainicio.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_vigenciainicio.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_vigenciainicio.ForeColor = System.Drawing.Color.Black;
            this.lbl_vigenciainicio.Location = new System.Drawing.Point(29, 88);
            this.lbl_vigenciainicio.Name = "lbl_vigenciainicio";
            this.lbl_vigenciainicio.Size = new System.Drawing.Size(129, 20);
            this.lbl_vigenciainicio.TabIndex = 69;
            this.lbl_vigenciainicio.Text = "Ínicio Vigência";
            this.lbl_vigenciainicio.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_vigenciainicio
            // 
            this.ctl_vigenciainicio.Location = new System.Drawing.Point(162, 89);
            this.ctl_vigenciainicio.Mask = "00/00/0000";
            this.ctl_vigenciainicio.Name = "ctl_vigenciainicio";
            this.ctl_vigenciainicio.Size = new System.Drawing.Size(69, 20);
            this.ctl_vigenciainicio.TabIndex = 147;
            this.ctl_vigenciainicio.ValidatingType = typeof(System.DateTime);
            // 
            // ctl_vigenciafim
            // 
            this.ctl_vigenciafim.Location = new System.Drawing.Point(460, 88);
            this.ctl_vigenciafim.Mask = "00/00/0000";
            this.ctl_vigenciafim.Name = "ctl_vigenciafim";
            this.ctl_vigenciafim.Size = new System.Drawing.Size(69, 20);
            this.ctl_vigenciafim.TabIndex = 148;
            this.ctl_vigenciafim.ValidatingType = typeof(System.DateTime);
            // 
            // FrmNcmDetalhe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(647, 194);
            this.Controls.Add(this.ctl_vigenciafim);
            this.Controls.Add(this.ctl_vigenciainicio);
            this.Controls.Add(this.lbl_vigenciafim);
            this.Controls.Add(this.lbl_vigenciainicio);
            this.Controls.Add(this.ctl_cod_ncm);
            this.Controls.Add(this.lbl_cod_ncm);
            this.Controls.Add(this.ctl_nome_ncm);
            this.Controls.Add(this.lbl_nome_ncm);
            this.Name = "FrmNcmDetalhe";
            this.Text = "NCM";
            this.Activated += new System.EventHandler(this.FrmNcmNaoTributadoDetalhe_Activated);
            this.Load += new System.EventHandler(this.FrmNcmNaoTributadoDetalhe_Load);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.lbl_nome_ncm, 0);
            this.Controls.SetChildIndex(this.ctl_nome_ncm, 0);
            this.Controls.SetChildIndex(this.lbl_cod_ncm, 0);
            this.Controls.SetChildIndex(this.ctl_cod_ncm, 0);
            this.Controls.SetChildIndex(this.lbl_vigenciainicio, 0);
            this.Controls.SetChildIndex(this.lbl_vigenciafim, 0);
            this.Controls.SetChildIndex(this.ctl_vigenciainicio, 0);
            this.Controls.SetChildIndex(this.ctl_vigenciafim, 0);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
