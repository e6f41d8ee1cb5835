/*
 * Edits one stock location. Typing, picking or receiving a code in ctl_local_estoque_id triggers a
 * lookup that fills the name and IdLocalEstoque. Saving chooses insert or update depending on
 * whether the code box is empty, and hands a LocalEstoque to LocalEstoqueBll. After an insert, and
 * when "Reprocessar" is clicked, a BackgroundWorker runs gerarLocalEstoqueProdutos for
 * IdLocalEstoque. Meanwhile a timer shows the progress message and the elapsed server time in the
 * status strip. Pressing F2 in the name box opens a search, and Delete removes the record whose
 * code is shown.
 */
#region Referências

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Windows.Forms;
using BLL;
using DAO;
using DB;
using FORMSPADRAO;
using POJOS;
using UTEIS;

#endregion

namespace ESTOQUE
{
    public class FrmLocalEstoqueDetalhe : FrmCadPadraoDetalhes
    {        
        /// <summary>
        /// The start, latest and elapsed times all come from the server clock, not the local
        /// machine.
        /// </summary>
        TimeSpan? vInicio = null;
        TimeSpan? vFim = null;
        TimeSpan? vTempo = null;      
        /// <summary>
        /// Id handed to the background job; set by saving and by lookups, and reset to 0 after a
        /// save.
        /// </summary>
        int IdLocalEstoque;
        /// <summary>
        /// Holds "incluir" or "alterar", set in SalvarRegistro and read by btnSalvar_Click.
        /// </summary>
        string _acao;        

        private readonly LocalEstoqueBll bll = new LocalEstoqueBll();
        /// <summary>
        /// One instance is shared by every save on this form, so fields set only on the update path
        /// keep their last values on a later insert.
        /// </summary>
        private readonly LocalEstoque rmLocalEstoque = new LocalEstoque();

        #region CODIGO DESIGNER

        private System.ComponentModel.IContainer components = null;
        private TextBox ctl_nome;
        private Label lbl_nome;
        private TextBox ctl_local_estoque_id;
        private Label lbl_local_estoque_id;
        private ErrorProvider errorProvider1;
        private PictureBox pictureBox1;
        private Label label3;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        internal StatusStrip statusStrip1;
        private ToolStripStatusLabel MensagemProcessada;
        private ToolStripStatusLabel MensagemHora;
        private Button btnCancelarVenda;
        private Timer timer1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides layout, this wires the behaviour: a code change runs the lookup, a key filter
        /// applies to the code box, F2 and required-field checks apply to the name box, and the
        /// worker and timer handlers are attached.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmLocalEstoqueDetalhe));
            this.ctl_nome = new System.Windows.Forms.TextBox();
            this.lbl_nome = new System.Windows.Forms.Label();
            this.ctl_local_estoque_id = new System.Windows.Forms.TextBox();
            this.lbl_local_estoque_id = new System.Windows.Forms.Label();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label3 = new System.Windows.Forms.Label();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.MensagemProcessada = new System.Windows.Forms.ToolStripStatusLabel();
            this.MensagemHora = new System.Windows.Forms.ToolStripStatusLabel();
            this.btnCancelarVenda = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnPesquisar
            // 
            this.btnPesquisar.Location = new System.Drawing.Point(191, 0);
            // 
            // btnNovo
            // 
            this.btnNovo.Location = new System.Drawing.Point(-1, 0);
            this.btnNovo.Click += new System.EventHandler(this.btnNovo_Click);
            // 
            // btnSalvar
            // 
            this.btnSalvar.Location = new System.Drawing.Point(92, 0);
            this.btnSalvar.Click += new System.EventHandler(this.btnSalvar_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnCancelarVenda);
            this.panel1.Location = new System.Drawing.Point(0, 132);
            this.panel1.Size = new System.Drawing.Size(794, 48);
            this.panel1.Controls.SetChildIndex(this.btnSalvar, 0);
            this.panel1.Controls.SetChildIndex(this.btnNovo, 0);
            this.panel1.Controls.SetChildIndex(this.btnPesquisar, 0);
            this.panel1.Controls.SetChildIndex(this.btnSair, 0);
            this.panel1.Controls.SetChildIndex(this.btnExcluir, 0);
            this.panel1.Controls.SetChildIndex(this.btnAuditoria, 0);
            this.panel1.Controls.SetChildIndex(this.btnCancelarVenda, 0);
            // 
            // btnSair
            // 
            this.btnSair.Location = new System.Drawing.Point(610, 0);
            // 
            // btnExcluir
            // 
            this.btnExcluir.Location = new System.Drawing.Point(285, 0);
            this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
            // 
            // btnAuditoria
            // 
            this.btnAuditoria.Location = new System.Drawing.Point(384, 0);
            // 
            // ctl_nome
            // 
            this.ctl_nome.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_nome.Location = new System.Drawing.Point(168, 62);
            this.ctl_nome.Name = "ctl_nome";
            this.ctl_nome.Size = new System.Drawing.Size(375, 20);
            this.ctl_nome.TabIndex = 67;
            this.ctl_nome.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_nome_KeyDown);
            this.ctl_nome.Validating += new System.ComponentModel.CancelEventHandler(this.ctl_nome_Validating);
            // 
            // lbl_nome
            // 
            this.lbl_nome.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_nome.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_nome.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_nome.ForeColor = System.Drawing.Color.Black;
            this.lbl_nome.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.lbl_nome.Location = new System.Drawing.Point(51, 62);
            this.lbl_nome.Name = "lbl_nome";
            this.lbl_nome.Size = new System.Drawing.Size(111, 20);
            this.lbl_nome.TabIndex = 68;
            this.lbl_nome.Text = "Nome";
            this.lbl_nome.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_local_estoque_id
            // 
            this.ctl_local_estoque_id.Enabled = false;
            this.ctl_local_estoque_id.Location = new System.Drawing.Point(168, 17);
            this.ctl_local_estoque_id.Name = "ctl_local_estoque_id";
            this.ctl_local_estoque_id.Size = new System.Drawing.Size(48, 20);
            this.ctl_local_estoque_id.TabIndex = 65;
            this.ctl_local_estoque_id.TextChanged += new System.EventHandler(this.ctl_local_estoque_id_TextChanged);
            this.ctl_local_estoque_id.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_local_estoque_id_KeyPress);
            // 
            // lbl_local_estoque_id
            // 
            this.lbl_local_estoque_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_local_estoque_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_local_estoque_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_local_estoque_id.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.lbl_local_estoque_id.Location = new System.Drawing.Point(51, 16);
            this.lbl_local_estoque_id.Name = "lbl_local_estoque_id";
            this.lbl_local_estoque_id.Size = new System.Drawing.Size(111, 20);
            this.lbl_local_estoque_id.TabIndex = 66;
            this.lbl_local_estoque_id.Text = "Código";
            this.lbl_local_estoque_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(549, 46);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(19, 17);
            this.pictureBox1.TabIndex = 79;
            this.pictureBox1.TabStop = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label3.Location = new System.Drawing.Point(524, 46);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(19, 13);
            this.label3.TabIndex = 78;
            this.label3.Text = "F2";
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MensagemProcessada,
            this.MensagemHora});
            this.statusStrip1.Location = new System.Drawing.Point(0, 183);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(705, 22);
            this.statusStrip1.TabIndex = 236;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // MensagemProcessada
            // 
            this.MensagemProcessada.Name = "MensagemProcessada";
            this.MensagemProcessada.Size = new System.Drawing.Size(0, 17);
            // 
            // MensagemHora
            // 
            this.MensagemHora.Name = "MensagemHora";
            this.MensagemHora.Size = new System.Drawing.Size(0, 17);
            // 
            // btnCancelarVenda
            // 
            this.btnCancelarVenda.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancelarVenda.Image = ((System.Drawing.Image)(resources.GetObject("btnCancelarVenda.Image")));
            this.btnCancelarVenda.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnCancelarVenda.Location = new System.Drawing.Point(483, 0);
            this.btnCancelarVenda.Name = "btnCancelarVenda";
            this.btnCancelarVenda.Size = new System.Drawing.Size(94, 38);
            this.btnCancelarVenda.TabIndex = 321;
            this.btnCancelarVenda.TabStop = false;
            this.btnCancelarVenda.Text = "Reprocessar";
            this.btnCancelarVenda.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.btnCancelarVenda.UseVisualStyleBackColor = true;
            this.btnCancelarVenda.Click += new System.EventHandler(this.btnCancelarVenda_Click);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // FrmLocalEstoqueDetalhe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(705, 205);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.ctl_nome);
            this.Controls.Add(this.lbl_nome);
            this.Controls.Add(this.ctl_local_estoque_id);
            this.Controls.Add(this.lbl_local_estoque_id);
            this.Name = "FrmLocalEstoqueDetalhe";
            this.Text = "Local de Estoque";
            this.Activated += new System.EventHandler(this.FrmLocalEstoqueDetalhe_Activated);
            this.Load += new System.EventHandler(this.FrmLocalEstoqueDetalhe_Load);
            this.Controls.SetChildIndex(this.lbl_local_estoque_id, 0);
            this.Controls.SetChildIndex(this.ctl_local_estoque_id, 0);
            this.Controls.SetChildIndex(this.lbl_nome, 0);
            this.Controls.SetChildIndex(this.ctl_nome, 0);
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this.pictureBox1, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.statusStrip1, 0);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    
        #endregion

        public FrmLocalEstoqueDetalhe()
        {
            InitializeComponent();

            // Both base-form helpers run only after InitializeComponent has created the controls
            // they go through.
            RegisterFocusEvents(this.Controls);
            selecionaTexto(this.Controls);
        }

        private void FrmLocalEstoqueDetalhe_Activated(object sender, EventArgs e)
        {            
        }

        /// <summary>
        /// Clears the fields and locks the code box, leaving it empty so the next save takes the
        /// insert path.
        /// </summary>
        private void btnNovo_Click(object sender, EventArgs e)
        {
            UteisForms.limparTextBoxes(this);

            // Caso a mesma tenha resíduo de código de um carregamento anterior, será limpo aqui
            ctl_local_estoque_id.Enabled = false;
            ctl_nome.Focus();
        }

        /// <summary>
        /// After a successful save, an insert starts the product job. The form then resets,
        /// re-enabling the code box so another code can be typed.
        /// </summary>
        private void btnSalvar_Click(object sender, EventArgs e)
        {
            if (SalvarRegistro())
            {
                if (_acao == "incluir")
                {
                   iniciarLocalEstoque();
                }

                UteisForms.limparTextBoxes(this);
                ctl_local_estoque_id.Enabled = true;
                ctl_local_estoque_id.Focus();
                IdLocalEstoque = 0;
                _acao = "";
            }
        }

        /// <summary>
        /// Returns true only when the user answers Yes and the BLL save succeeds, and returns false
        /// after any exception. An empty code means insert; otherwise the code is parsed and the
        /// change date and user are recorded for the update. A code such as "1,2", which the key
        /// filter allows, makes int.Parse throw, and this catch handles it.
        /// </summary>
        private bool SalvarRegistro()
        {
            bool retorno = false;
            if (MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                try
                {
                    if (string.IsNullOrEmpty(ctl_local_estoque_id.Text))
                    {
                        _acao = "incluir";
                    }
                    else
                    {
                        _acao = "alterar";
                        //Atribuição da data e hora de alteração e usuário que alterou
                        rmLocalEstoque.data_ultima_alteracao = UteisForms.DataServidor();
                        rmLocalEstoque.usuario_alteracao_id = Convert.ToInt32(ConfigRetaguarda.IdUsuario);
                        rmLocalEstoque.local_estoque_id = int.Parse(ctl_local_estoque_id.Text);
                    }
                    rmLocalEstoque.nome = ctl_nome.Text;
                    rmLocalEstoque.empresa_id = UteisEmpresa.IdEmpresa;                   
                    rmLocalEstoque.usuario_cadastro_id = Convert.ToInt32(ConfigRetaguarda.IdUsuario);

                    // Cleared first so a message left by an earlier call is not shown again. The
                    // catch appends ex.Message only when the BLL left no message of its own.
                    MsgErroException.MensagemException = ""; //Zera a variável antes de enviar
                    retorno = bll.SalvarRegistro(rmLocalEstoque, _acao, this, this.Name);
                    // Keeps the saved record's id for the background job started next.
                    IdLocalEstoque = rmLocalEstoque.local_estoque_id;
                    
                }
                catch(Exception ex)
                {
                    string sMensagem = "";
                    if(MsgErroException.MensagemException == "")
                    {
                        sMensagem = ex.Message;
                    }
                    MessageBox.Show(MsgErroException.MensagemException + "\n" + sMensagem, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            return retorno;
        }

        /// <summary>
        /// Start and end are both set to the current server time, so elapsed time begins at zero.
        /// RunWorkerAsync throws InvalidOperationException if the worker is still busy.
        /// </summary>
        private void iniciarLocalEstoque()
        {
            timer1.Enabled = true;
            vInicio = UteisForms.HoraServidor();
            vFim = UteisForms.HoraServidor();
            vTempo = vFim - vInicio;

            backgroundWorker1.RunWorkerAsync();
        }

        #region CARREGA FORMULÁRIO

        /// <summary>
        /// Abre a pesquisa de locais de estoque (F2) e carrega o código selecionado no formulário
        /// </summary>
        private void carregaPesquisa()
        {
            // Maps the search captions to the column names they filter on.
            Hashtable ht = new Hashtable();
            ht.Add("Código", "local_estoque_id");
            ht.Add("Descrição", "nome");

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

            string strSql = "SELECT local_estoque_id , nome   FROM local_estoque (NOLOCK) ";
            // Opens a modal search filtered by the text already in the name box.
            FrmPesquisaPadrao pesquisa = new FrmPesquisaPadrao("FrmLocalEstoqueDetalhe", "detalhe", ht, ctl_nome.Text, "Descrição", "local_estoque", al_colunas, strSql, "Descrição", "nome", 0, "R", "", true);
            pesquisa.ShowDialog();
            // Writing the chosen code fires TextChanged, so LocalizarRegistro loads that record.
            ctl_local_estoque_id.Text = ConfiguracaoSistema.CodigoSelecionado;
            ctl_nome.Focus();
        }

        #endregion

        private void FrmLocalEstoqueDetalhe_Load(object sender, EventArgs e)
        {
            UteisForms.configurarCampos("local_estoque", this);
            // A caller can pass a code in Tag. For example, Tag "5" puts 5 in the code box, which
            // triggers the lookup.
            string valor = this.Tag?.ToString() ?? "";
            if (valor != "")
            {
                ctl_local_estoque_id.Text = valor;
            }
        }

        #region BACKGROUND
        /// <summary>
        /// Runs on a worker thread. Cancellation is checked only after gerarLocalEstoqueProdutos
        /// returns, and any exception it throws reaches RunWorkerCompleted as e.Error.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            bll.gerarLocalEstoqueProdutos(IdLocalEstoque); //gerar local nos produtos
            if (backgroundWorker1.CancellationPending)
            {
                e.Cancel = true; //Finaliza tarefa se for cancelado pelo Usuário
                return;
            }
        }
        /// <summary>
        /// Runs on the UI thread and stops the timer in each branch. The status message is cleared
        /// only on success, and the last elapsed time stays visible.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {           
            if (e.Cancelled)
            {
                timer1.Enabled = false; // Desligar o timer utiliado para demonstrar o tempo do processo
                MensagemProcessada.Text = "Processo cancelado pelo Usuário!";
            }
            else if (e.Error != null)  //Sefor diferente de null significa que aconteceu um ero durante a execução.
            {
                timer1.Enabled = false; // Desligar o timer utiliado para demonstrar o tempo do processo
                MensagemProcessada.Text = "Aconteceu um erro durante a execução do processo!";         
            }
            else
            {
                MessageBox.Show("Tarefa Concluida com sucesso", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                MensagemProcessada.Text = "";
                timer1.Enabled = false; // Desligar o timer utiliado para demonstrar o tempo do processo
            }   
        }
        #endregion

        #region EXCLUIR
        private void btnExcluir_Click(object sender, EventArgs e)
        {
            // Deletion is attempted only when a code is shown.
            if (ctl_local_estoque_id.Text != "")
            {
                excluirRegistro();
            }
        }
        private void excluirRegistro()
        {
            if (MessageBox.Show("Confirma a exclusão do Registro " + ctl_nome.Text + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                try
                {
                    // A fresh object is used here so the delete does not change the instance
                    // shared by saves.
                    LocalEstoque rmLocalEstoque = new LocalEstoque(); //Usado aqui para poder excluir no mesmo formulário

                    rmLocalEstoque.local_estoque_id = Convert.ToInt32(ctl_local_estoque_id.Text);
                    rmLocalEstoque.nome = ctl_nome.Text;
                    rmLocalEstoque.usuario_alteracao_id = Convert.ToInt32(ConfigRetaguarda.IdUsuario);

                    bool retorno = bll.ExcluirRegistro(rmLocalEstoque, this.Name);
                    if (retorno)
                    {
                        UteisForms.limparTextBoxes(this);
                    }                    
                }
                catch(Exception ex)
                {
                    MessageBox.Show(ex.Message, "Gestor Exemplo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        #endregion

        #region LOCALIZAR REGISTRO
        private void ctl_local_estoque_id_TextChanged(object sender, EventArgs e)
        {
            // This fires on every change, including each keystroke and each code set from code, so
            // each one runs a lookup.
            LocalizarRegistro();
        }

        private void LocalizarRegistro()
        {
            // Tag is "0" during the lookup and returns to "" only when the lookup ends without an
            // exception.
            ctl_local_estoque_id.Tag = "0";
            try
            {
                // The code is read before limparTextBoxes runs. If nothing is found the name stays
                // blank and IdLocalEstoque keeps its previous value.
                var codigo = ctl_local_estoque_id.Text;
                LocalEstoque rmLocalEstoque = new LocalEstoque();
                UteisForms.limparTextBoxes(this);

                rmLocalEstoque = bll.LocalizarRegistro(codigo);

                if (rmLocalEstoque != null)
                {
                    ctl_nome.Text = rmLocalEstoque.nome;
                    IdLocalEstoque = rmLocalEstoque.local_estoque_id;
                }

                ctl_local_estoque_id.Tag = "";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        #endregion       

        #region ATALHOS DE FUNÇÃO NO FORMULÁRIO

        private void ctl_nome_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                carregaPesquisa();
            }
        }

        #endregion       

        #region VALIDANDO CAMPOS 

        /// <summary>
        /// Only shows or clears the error icon; e.Cancel is not set, so focus may still leave an
        /// empty name.
        /// </summary>
        private void ctl_nome_Validating(object sender, CancelEventArgs e)
        {
            if (ctl_nome.Text.Trim().Length == 0)
            {
                errorProvider1.SetError(ctl_nome, "Informe o Nome - Campo obrigatório!");                
            }
            else
            {
                errorProvider1.SetError(ctl_nome, "");
            }
        }
        #endregion

        #region VALIDANDO SOMENTE NÚMERO 

        private void ctl_local_estoque_id_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Lets through digits, commas and backspace (char 8) and swallows every other typed
            // key; pasted text does not pass through KeyPress.
            if (!Char.IsDigit(e.KeyChar) && (e.KeyChar != ',') && (e.KeyChar != (char)8))
            {
                e.Handled = true;
            }
        }
        #endregion

        /// <summary>
        /// Reruns the product job for the current IdLocalEstoque and first clears the shared
        /// progress message. An error, such as the worker still running, is shown here.
        /// </summary>
        private void btnCancelarVenda_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                try
                {
                    UteisForms._MensagemProcessamento = "";
                    iniciarLocalEstoque();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Gestor Exemplo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            //Mensagem no StatusStrip mostrando o andamento
            vFim = UteisForms.HoraServidor();
            // The elapsed time is the server time now minus the start. For example,
            // 00:01:05.1234567 is cut to its first 8 characters, "00:01:05".
            vTempo = vFim - vInicio;
            // Shows the progress text that the job writes to the shared UteisForms field.
            MensagemProcessada.Text = UteisForms._MensagemProcessamento;
            MensagemHora.Text = "   Tempo decorrido :  " + vTempo.ToString().Substring(0, 8);
        }
    }
}
