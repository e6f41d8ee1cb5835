/*
 * Form that edits one sale type: its name, either a fixed price level or a price table, and the
 * payment forms linked to it. Setting the code box's text runs a database lookup that fills the
 * fields and binds the payment grid. Adding or removing a payment form rebuilds the shared
 * ListaFormaPagamento and rebinds the grid to it. The grid's column positions (0 link id, 1 sale
 * type id, 2 payment form id, 3 name) are relied on throughout. Save and delete go through
 * TipoVendaBll, and the save receives the grid itself.
 */
using BLL;
using FORMSPADRAO;
using POJOS;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using UTEIS;

namespace ESTOQUE
{
    public class FrmTipoVendaDetalhe : FrmCadPadraoDetalhes
    {

        /// <summary>
        /// Scratch column spec, replaced for each column that FormataTipoVendaFormaPagamento
        /// builds.
        /// </summary>
        FormataColunaDataGrid formataColunaDataGrid;
        TipoVendaBll bll = new TipoVendaBll();
        /// <summary>
        /// Column specs for the payment grid, cleared and rebuilt in full on every format call.
        /// </summary>
        readonly List<FormataColunaDataGrid> al_colunasTipoVendaFormaPagamento = new List<FormataColunaDataGrid>();
        /// <summary>
        /// Working list that the grid is rebound to after an add or remove. It must already hold
        /// the saved rows, or a rebind would drop them from view.
        /// </summary>
        ArrayList ListaFormaPagamento = new ArrayList();

        /// <summary>
        /// Scratch item reused by the add and remove paths for each row they build.
        /// </summary>
        TipoVendaFormaPagamento rmVendaFormaPagamento;
        private IContainer components;
        private TextBox ctl_nome_tipo_venda;
        private Label lbl_nome_tipo_venda;
        private TextBox ctl_tipo_venda_id;
        private Label lbl_tipo_venda_id;
        private GroupBox groupBox1;
        private RadioButton ctl_tipo_preco;
        private RadioButton ctl_tabela_preco;
        private GroupBox gbTabelaPreco;
        private ComboBox ctl_tabela_preco_id;
        private GroupBox gbTipoPreco;
        private RadioButton ctl_preco_5;
        private RadioButton ctl_preco_3;
        private RadioButton ctl_preco_4;
        private RadioButton ctl_preco_2;
        private RadioButton ctl_preco_1;
        private GroupBox groupBox2;
        private Button button2;
        private ComboBox ctl_forma_pagamento_id;
        private Label label3;
        private DataGridView gridTipoVendaFormaPagamento;
        public ContextMenuStrip contextMenuStrip1;
        public ToolStripMenuItem incluirToolStripMenuItem;
        private RadioButton ctl_especial;
        private RadioButton ctl_atacado;

        public FrmTipoVendaDetalhe()
        {
            InitializeComponent();
            RegisterFocusEvents(Controls);
            selecionaTexto(Controls);
        }
     
       
        /// <summary>
        /// Fires on every text change of the code box, including the assignment done on form load.
        /// </summary>
        private void ctl_tipo_venda_id_TextChanged(object sender, EventArgs e)
        {
            LocalizarRegistro();
        }
        /// <summary>
        /// Fills the form from the record whose code is in ctl_tipo_venda_id. If no record is
        /// found, the fields are left cleared.
        /// </summary>
        private void LocalizarRegistro()
        {
            // Tag is "0" while loading and reset to "" only when the lookup finishes without an
            // exception. After a failure it stays "0".
            ctl_tipo_venda_id.Tag = "0";
            try
            {
                string ID = ctl_tipo_venda_id.Text;

                TipoVenda pLocaliza = null;
                UteisForms.limparTextBoxes(this);

                pLocaliza = bll.LocalizarRegistro(ID);

                if (pLocaliza != null)
                {
                    ctl_nome_tipo_venda.Text = pLocaliza.nome_tipo_venda;

                    // tipo_venda "0" means a fixed price level. tipo_preco "1" to "5" select Preço
                    // 1 to 5, "6" selects Atacado and "7" selects Especial, the same codes
                    // SalvarRegistro writes.
                    if (pLocaliza.tipo_venda == "0")
                    {
                        ctl_tipo_preco.Checked = true;
                        if (pLocaliza.tipo_preco == "1") { ctl_preco_1.Checked = true; }
                        if (pLocaliza.tipo_preco == "2") { ctl_preco_2.Checked = true; }
                        if (pLocaliza.tipo_preco == "3") { ctl_preco_3.Checked = true; }
                        if (pLocaliza.tipo_preco == "4") { ctl_preco_4.Checked = true; }
                        if (pLocaliza.tipo_preco == "5") { ctl_preco_5.Checked = true; }
                        if (pLocaliza.tipo_preco == "6") { ctl_atacado.Checked = true; }
                        if (pLocaliza.tipo_preco == "7") { ctl_especial.Checked = true; }
                    }
                    else if (pLocaliza.tipo_venda == "1")
                    {
                        ctl_tabela_preco.Checked = true;
                        // This only matches if carregaCombo has already filled the table combo,
                        // which the Load handler does before setting the code.
                        ctl_tabela_preco_id.SelectedValue = pLocaliza.tabela_preco_id;

                    }

                    CarregaDadosFormaPagamento(pLocaliza.tipo_venda_id);
                }

                ctl_tipo_venda_id.Tag = "";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Binds the grid to the payment forms saved for a sale type. The select's column order
        /// gives the cell indexes (0 to 3) used by the duplicate check and the remove action.
        /// </summary>
        private void CarregaDadosFormaPagamento(int IdVenda)
        {
            string _sql = " SELECT T.tipo_venda_forma_pagamento_id , T.tipo_venda_id , T.forma_pagamento_id , F.nome_forma_pagamento " +
                          " FROM tipo_venda_forma_pagamento T(NOLOCK) " +
                          " INNER JOIN forma_pagamento F(NOLOCK) ON (F.forma_pagamento_id = T.forma_pagamento_id) " +
                          " WHERE T.tipo_venda_id  = " + IdVenda.ToString();

            try
            {
                gridTipoVendaFormaPagamento.DataSource = bll.CarregaDadosTipoVendaFormaPagamento(_sql);
                FormataTipoVendaFormaPagamento();
                // The list is reloaded only when rows were found. With no rows,
                // ListaFormaPagamento keeps whatever it held before.
                if (gridTipoVendaFormaPagamento.RowCount > 0)
                {
                    // The grid stays bound to the query result, and this list is loaded
                    // separately. A later add or remove rebinds the grid to the list, so the list
                    // must carry the saved rows.
                    CarregaListaFormaPagamento(IdVenda);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private void CarregaListaFormaPagamento(int IdVenda)
        {
            try
            {
                ListaFormaPagamento = bll.CarregaListaFormaPagamento(IdVenda);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The caller passes the record code in the form's Tag. A non-empty code is written to the
        /// code box, and its TextChanged handler loads the record. An empty or null Tag starts a
        /// new record instead.
        /// </summary>
        private void FrmTipoVendaDetalhe_Load(object sender, EventArgs e)
        {
            // Combos are loaded first so a record loaded right after can select its price table.
            carregaCombo();
            UteisForms.configurarCampos("tipo_venda", this);
            string ID = (Tag == null ? "" : Tag.ToString());
            if (ID != "")
            {
                ctl_tipo_venda_id.Text = ID;
            }
            else
            {
                btnNovo_Click(null, null);
            }
        }
        /// <summary>
        /// Both group boxes are moved to the same point (12,128), so the visible one takes the
        /// single slot below the sale type choice.
        /// </summary>
        private void TipoPreco()
        {
            gbTipoPreco.Visible = true;
            gbTipoPreco.Location = new Point(12, 128);
            gbTabelaPreco.Visible = false;
        }
        private void TabelaPreco()
        {
            gbTabelaPreco.Visible = true;
            gbTabelaPreco.Location = new Point(12, 128);
            gbTipoPreco.Visible = false;
        }
        private void ctl_tipo_preco_CheckedChanged(object sender, EventArgs e)
        {
            TipoPreco();
        }
        private void ctl_tabela_preco_CheckedChanged(object sender, EventArgs e)
        {
            TabelaPreco();
        }
        /// <summary>
        /// Fills both combos from the database with id as value and name as display text. A failure
        /// is reported and leaves the combos as they were.
        /// </summary>
        private void carregaCombo()
        {
            try
            {
                ctl_forma_pagamento_id = UteisForms.carregaCombo(" SELECT  forma_pagamento_id , nome_forma_pagamento " +
                                                                " FROM  forma_pagamento (NOLOCK) ", ctl_forma_pagamento_id,
                                                                "forma_pagamento_id", "nome_forma_pagamento");
                // Starts the payment combo with nothing selected, so the add button requires an
                // explicit choice.
                ctl_forma_pagamento_id.SelectedIndex = -1;

                ctl_tabela_preco_id = UteisForms.carregaCombo(" SELECT tabela_preco_id , nome " +
                                                       " FROM tabela_preco  (NOLOCK) ", ctl_tabela_preco_id,
                                                         "tabela_preco_id", "nome");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            InsereFormaPagamento();
        }
        /// <summary>
        /// Appends the chosen payment form to the working list as a new link, with ids 0 for both
        /// the link and the sale type. Duplicates are rejected.
        /// </summary>
        private void InsereFormaPagamento()
        {
            if (ctl_forma_pagamento_id.Text == "" || ctl_forma_pagamento_id.SelectedValue == null)
            {
                MessageBox.Show("Forma de Pagamento obrigatório!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (ValidaSaidaPagamento((int)ctl_forma_pagamento_id.SelectedValue))
            {
                // Clearing DataSource first makes the grid rebind to the ArrayList, which raises
                // no change events of its own.
                gridTipoVendaFormaPagamento.DataSource = null;

                rmVendaFormaPagamento = new TipoVendaFormaPagamento();
                rmVendaFormaPagamento.tipo_venda_forma_pagamento_id = 0;
                rmVendaFormaPagamento.tipo_venda_id = 0;
                rmVendaFormaPagamento.forma_pagamento_id = (int)ctl_forma_pagamento_id.SelectedValue;
                rmVendaFormaPagamento.nome_forma_pagamento = ctl_forma_pagamento_id.Text;

                ListaFormaPagamento.Add(rmVendaFormaPagamento);
                gridTipoVendaFormaPagamento.DataSource = ListaFormaPagamento;
                FormataTipoVendaFormaPagamento();
            }
            // Clears the combo choice whether or not the item was added.
            ctl_forma_pagamento_id.SelectedValue = -1;
        }


        /// <summary>
        /// Returns false, after warning the user, if any grid row already has this payment form id
        /// in cell 2. For example, adding id 3 when a row holds 3 is refused.
        /// </summary>
        private bool ValidaSaidaPagamento(int IdFormaPagamento)
        {
            if (gridTipoVendaFormaPagamento.RowCount > 0)
            {
                for (int i = 0; i <= gridTipoVendaFormaPagamento.Rows.Count - 1; i++)
                {
                    if (Convert.ToInt32(gridTipoVendaFormaPagamento.Rows[i].Cells[2].Value.ToString()) == IdFormaPagamento)
                    {
                        MessageBox.Show("Forma pagamento já exite.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Builds four column specs in the grid's cell order and passes them to
        /// UteisForms.formataGrade1. The first three carry "x" in InvisivelColuna and the name
        /// column does not.
        /// </summary>
        private void FormataTipoVendaFormaPagamento()
        {
            al_colunasTipoVendaFormaPagamento.Clear();
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Código";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasTipoVendaFormaPagamento.Add(formataColunaDataGrid);
            //
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id.";
            formataColunaDataGrid.TamanhoColuna = "50";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasTipoVendaFormaPagamento.Add(formataColunaDataGrid);
            //
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id. Forma";
            formataColunaDataGrid.TamanhoColuna = "50";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasTipoVendaFormaPagamento.Add(formataColunaDataGrid);
            //
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Forma de Pagamento";
            formataColunaDataGrid.TamanhoColuna = "180";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasTipoVendaFormaPagamento.Add(formataColunaDataGrid);
            UteisForms.formataGrade1(gridTipoVendaFormaPagamento, al_colunasTipoVendaFormaPagamento);
        }

        /// <summary>
        /// Handler for the menu item labelled "Remover". It rebuilds the working list from every
        /// grid row except those whose payment form id equals the current row's, then rebinds the
        /// grid.
        /// </summary>
        private void incluirToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // With no current row this throws, and the catch below shows the message.
                string IdTipoCentro = gridTipoVendaFormaPagamento.CurrentRow.Cells[2].Value.ToString();
                string Descricao = gridTipoVendaFormaPagamento.CurrentRow.Cells[3].Value.ToString();

                ListaFormaPagamento = new ArrayList();
                if (gridTipoVendaFormaPagamento.RowCount > 0)
                {
                    for (int i = 0; i <= gridTipoVendaFormaPagamento.Rows.Count - 1; i++)
                    {

                        // Matching is by payment form id, not by row. Since duplicates are refused
                        // on add, one row is dropped.
                        if (IdTipoCentro != gridTipoVendaFormaPagamento.Rows[i].Cells[2].Value.ToString())
                        {
                            rmVendaFormaPagamento = new TipoVendaFormaPagamento();
                            // Rows that were kept carry their stored link and sale type ids; rows
                            // added in this session still have 0.
                            rmVendaFormaPagamento.tipo_venda_forma_pagamento_id = Convert.ToInt32(gridTipoVendaFormaPagamento.Rows[i].Cells[0].Value.ToString());
                            rmVendaFormaPagamento.tipo_venda_id = Convert.ToInt32(gridTipoVendaFormaPagamento.Rows[i].Cells[1].Value.ToString());
                            rmVendaFormaPagamento.forma_pagamento_id = Convert.ToInt32(gridTipoVendaFormaPagamento.Rows[i].Cells[2].Value.ToString());
                            rmVendaFormaPagamento.nome_forma_pagamento = gridTipoVendaFormaPagamento.Rows[i].Cells[3].Value.ToString();

                            ListaFormaPagamento.Add(rmVendaFormaPagamento);
                        }
                    }
                    gridTipoVendaFormaPagamento.DataSource = null;
                    gridTipoVendaFormaPagamento.DataSource = ListaFormaPagamento;
                    FormataTipoVendaFormaPagamento();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        // Botoes

        private void btnSalvar_Click(object sender, EventArgs e)
        {
            // In price table mode an empty table combo blocks the save before any confirmation is
            // shown.
            if (ctl_tabela_preco.Checked == true && ctl_tabela_preco_id.Text == "")
            {
                MessageBox.Show("Tabela de Preço é obrigatório!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // After a successful save the form returns to lookup mode: the code box is enabled and
            // the grid and working list are emptied.
            if (SalvarRegistro())
            {
                UteisForms.limparTextBoxes(this);
                ctl_tipo_venda_id.Enabled = true;
                ctl_tipo_venda_id.Focus();
                gridTipoVendaFormaPagamento.DataSource = null;
                ListaFormaPagamento = new ArrayList();
            }
        }
        private bool ValidaCampoObrigatorio()
        {
            bool ret = true;

            if (!UteisForms.campoObrigatorio(this))
            {
                ret = false;
            }
            return ret;
        }
        /// <summary>
        /// Returns true only if the user confirms, the required fields pass and
        /// TipoVendaBll.SalvarRegistro reports success. Answering No returns false with nothing
        /// saved.
        /// </summary>
        private bool SalvarRegistro()
        {
            TipoVenda rm = new TipoVenda();
            string _tpOperacao = null;
            Boolean _certo = false;

            if (MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!",
                 MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                try
                {
                    if (!ValidaCampoObrigatorio())
                    {
                        return false;
                    }
                    // An empty code means insert. Otherwise it is an update that also records the
                    // server date, the user and the parsed code.
                    if (String.IsNullOrEmpty(ctl_tipo_venda_id.Text))
                    {
                        _tpOperacao = "incluir";
                    }
                    else
                    {
                        _tpOperacao = "alterar";
                        rm.data_ultima_alteracao = UteisForms.DataServidor();
                        rm.usuario_alteracao_id = ConfigRetaguarda.IdUsuario;
                        rm.tipo_venda_id = int.Parse(ctl_tipo_venda_id.Text);
                    }
                    rm.nome_tipo_venda = ctl_nome_tipo_venda.Text;
                    // Defaults cover the case where neither mode radio is checked: empty type
                    // codes and table id 0.
                    rm.tipo_preco = "";
                    rm.tabela_preco_id = 0;
                    rm.tipo_venda = "";
                    if (ctl_tipo_preco.Checked == true)
                    {
                        rm.tipo_venda = "0";
                        if (ctl_preco_1.Checked == true) { rm.tipo_preco = "1"; }
                        if (ctl_preco_2.Checked == true) { rm.tipo_preco = "2"; }
                        if (ctl_preco_3.Checked == true) { rm.tipo_preco = "3"; }
                        if (ctl_preco_4.Checked == true) { rm.tipo_preco = "4"; }
                        if (ctl_preco_5.Checked == true) { rm.tipo_preco = "5"; }
                        if (ctl_atacado.Checked == true) { rm.tipo_preco = "6"; }
                        if (ctl_especial.Checked == true) { rm.tipo_preco = "7"; }
                    }
                    if (ctl_tabela_preco.Checked == true)
                    {
                        rm.tipo_venda = "1";
                        // The cast throws if the combo text matches no item; the catch below
                        // reports it.
                        rm.tabela_preco_id = (int)ctl_tabela_preco_id.SelectedValue;
                    }

                    rm.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;
                    // Cleared so the catch can tell whether the data layer stored its own message
                    // during this save.
                    DAO.MsgErroException.MensagemException = "";
                    _certo = bll.SalvarRegistro(rm,
                                      _tpOperacao,
                                      this,
                                      Name,
                                      gridTipoVendaFormaPagamento);
                }
                catch (Exception ex)
                {
                    string msg = "";
                    if (DAO.MsgErroException.MensagemException == "")
                    {
                        msg = ex.Message;
                    }
                    // A stored data layer message is shown in place of the exception text.
                    // ex.Message is used only when none was stored.
                    MessageBox.Show(DAO.MsgErroException.MensagemException + "\n" + msg, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            return _certo;
        }
        private void btnExcluir_Click(object sender, EventArgs e)
        {
            if (ctl_tipo_venda_id.Text != "")
            {
                excluirRegistro();
            }
        }
        /// <summary>
        /// Asks for confirmation, then deletes by code through TipoVendaBll.ExcluirRegistro and
        /// clears the fields on success. A non-numeric code throws in Convert.ToInt32 and is
        /// reported.
        /// </summary>
        private void excluirRegistro()
        {
            try
            {
                if (System.Windows.Forms.MessageBox.Show("Confirma a exclusão do Registro " + ctl_tipo_venda_id.Text + " ? ", "Excluir registro !",
                              MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    POJOS.TipoVenda rm = new POJOS.TipoVenda();
                    rm.tipo_venda_id = Convert.ToInt32(ctl_tipo_venda_id.Text);
                    rm.nome_tipo_venda = ctl_nome_tipo_venda.Text;
                    rm.usuario_alteracao_id = POJOS.ConfigRetaguarda.IdUsuario;



                    if (bll.ExcluirRegistro(rm, this.Name))
                         UteisForms.limparTextBoxes(this);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Prepares an empty insert: the code box is disabled so SalvarRegistro sees an empty code.
        /// The grid and the working list are reset together so no links from the previous record
        /// carry over.
        /// </summary>
        private void btnNovo_Click(object sender, EventArgs e)
        {
            UteisForms.limparTextBoxes(this);
            ctl_tipo_venda_id.Enabled = false;
            ctl_nome_tipo_venda.Focus();
            gridTipoVendaFormaPagamento.DataSource = null;
            ListaFormaPagamento = new ArrayList();
        }


        /// <summary>
        /// Disposes the designer container, which owns the context menu, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds the controls and wires the events. Among them, TextChanged on the code box
        /// triggers the lookup, and the grid's context menu item "Remover" calls
        /// incluirToolStripMenuItem_Click. panel1 and the Novo, Salvar and Excluir buttons come
        /// from the base form.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ctl_nome_tipo_venda = new System.Windows.Forms.TextBox();
            this.lbl_nome_tipo_venda = new System.Windows.Forms.Label();
            this.ctl_tipo_venda_id = new System.Windows.Forms.TextBox();
            this.lbl_tipo_venda_id = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ctl_tipo_preco = new System.Windows.Forms.RadioButton();
            this.ctl_tabela_preco = new System.Windows.Forms.RadioButton();
            this.gbTabelaPreco = new System.Windows.Forms.GroupBox();
            this.ctl_tabela_preco_id = new System.Windows.Forms.ComboBox();
            this.gbTipoPreco = new System.Windows.Forms.GroupBox();
            this.ctl_especial = new System.Windows.Forms.RadioButton();
            this.ctl_atacado = new System.Windows.Forms.RadioButton();
            this.ctl_preco_5 = new System.Windows.Forms.RadioButton();
            this.ctl_preco_3 = new System.Windows.Forms.RadioButton();
            this.ctl_preco_4 = new System.Windows.Forms.RadioButton();
            this.ctl_preco_2 = new System.Windows.Forms.RadioButton();
            this.ctl_preco_1 = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.gridTipoVendaFormaPagamento = new System.Windows.Forms.DataGridView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.incluirToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ctl_forma_pagamento_id = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.button2 = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.gbTabelaPreco.SuspendLayout();
            this.gbTipoPreco.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridTipoVendaFormaPagamento)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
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
            this.panel1.Location = new System.Drawing.Point(1, 499);
            // 
            // btnExcluir
            // 
            this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
            // 
            // ctl_nome_tipo_venda
            // 
            this.ctl_nome_tipo_venda.BackColor = System.Drawing.Color.White;
            this.ctl_nome_tipo_venda.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_nome_tipo_venda.Location = new System.Drawing.Point(82, 39);
            this.ctl_nome_tipo_venda.MaxLength = 60;
            this.ctl_nome_tipo_venda.Name = "ctl_nome_tipo_venda";
            this.ctl_nome_tipo_venda.Size = new System.Drawing.Size(365, 20);
            this.ctl_nome_tipo_venda.TabIndex = 31;
            // 
            // lbl_nome_tipo_venda
            // 
            this.lbl_nome_tipo_venda.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_nome_tipo_venda.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_nome_tipo_venda.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_nome_tipo_venda.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_nome_tipo_venda.ForeColor = System.Drawing.Color.Black;
            this.lbl_nome_tipo_venda.Location = new System.Drawing.Point(12, 39);
            this.lbl_nome_tipo_venda.Name = "lbl_nome_tipo_venda";
            this.lbl_nome_tipo_venda.Size = new System.Drawing.Size(64, 20);
            this.lbl_nome_tipo_venda.TabIndex = 33;
            this.lbl_nome_tipo_venda.Text = "Descrição";
            this.lbl_nome_tipo_venda.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_tipo_venda_id
            // 
            this.ctl_tipo_venda_id.Enabled = false;
            this.ctl_tipo_venda_id.Location = new System.Drawing.Point(82, 14);
            this.ctl_tipo_venda_id.Name = "ctl_tipo_venda_id";
            this.ctl_tipo_venda_id.Size = new System.Drawing.Size(48, 20);
            this.ctl_tipo_venda_id.TabIndex = 30;
            this.ctl_tipo_venda_id.Tag = "0";
            this.ctl_tipo_venda_id.TextChanged += new System.EventHandler(this.ctl_tipo_venda_id_TextChanged);
            // 
            // lbl_tipo_venda_id
            // 
            this.lbl_tipo_venda_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_tipo_venda_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_tipo_venda_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_tipo_venda_id.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_tipo_venda_id.Location = new System.Drawing.Point(10, 13);
            this.lbl_tipo_venda_id.Name = "lbl_tipo_venda_id";
            this.lbl_tipo_venda_id.Size = new System.Drawing.Size(66, 20);
            this.lbl_tipo_venda_id.TabIndex = 32;
            this.lbl_tipo_venda_id.Text = "Código";
            this.lbl_tipo_venda_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ctl_tipo_preco);
            this.groupBox1.Controls.Add(this.ctl_tabela_preco);
            this.groupBox1.Location = new System.Drawing.Point(12, 75);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(210, 47);
            this.groupBox1.TabIndex = 34;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Tipo de Venda";
            // 
            // ctl_tipo_preco
            // 
            this.ctl_tipo_preco.AutoSize = true;
            this.ctl_tipo_preco.Checked = true;
            this.ctl_tipo_preco.Location = new System.Drawing.Point(4, 19);
            this.ctl_tipo_preco.Name = "ctl_tipo_preco";
            this.ctl_tipo_preco.Size = new System.Drawing.Size(92, 17);
            this.ctl_tipo_preco.TabIndex = 2;
            this.ctl_tipo_preco.TabStop = true;
            this.ctl_tipo_preco.Text = "Tipo de Preço";
            this.ctl_tipo_preco.UseVisualStyleBackColor = true;
            this.ctl_tipo_preco.CheckedChanged += new System.EventHandler(this.ctl_tipo_preco_CheckedChanged);
            // 
            // ctl_tabela_preco
            // 
            this.ctl_tabela_preco.AutoSize = true;
            this.ctl_tabela_preco.Location = new System.Drawing.Point(102, 19);
            this.ctl_tabela_preco.Name = "ctl_tabela_preco";
            this.ctl_tabela_preco.Size = new System.Drawing.Size(89, 17);
            this.ctl_tabela_preco.TabIndex = 0;
            this.ctl_tabela_preco.Text = "Tabela Preço";
            this.ctl_tabela_preco.UseVisualStyleBackColor = true;
            this.ctl_tabela_preco.CheckedChanged += new System.EventHandler(this.ctl_tabela_preco_CheckedChanged);
            // 
            // gbTabelaPreco
            // 
            this.gbTabelaPreco.Controls.Add(this.ctl_tabela_preco_id);
            this.gbTabelaPreco.Location = new System.Drawing.Point(228, 75);
            this.gbTabelaPreco.Name = "gbTabelaPreco";
            this.gbTabelaPreco.Size = new System.Drawing.Size(360, 42);
            this.gbTabelaPreco.TabIndex = 155;
            this.gbTabelaPreco.TabStop = false;
            this.gbTabelaPreco.Text = "Tabela de Preço";
            this.gbTabelaPreco.Visible = false;
            // 
            // ctl_tabela_preco_id
            // 
            this.ctl_tabela_preco_id.FormattingEnabled = true;
            this.ctl_tabela_preco_id.Location = new System.Drawing.Point(17, 15);
            this.ctl_tabela_preco_id.Name = "ctl_tabela_preco_id";
            this.ctl_tabela_preco_id.Size = new System.Drawing.Size(334, 21);
            this.ctl_tabela_preco_id.TabIndex = 216;
            // 
            // gbTipoPreco
            // 
            this.gbTipoPreco.Controls.Add(this.ctl_especial);
            this.gbTipoPreco.Controls.Add(this.ctl_atacado);
            this.gbTipoPreco.Controls.Add(this.ctl_preco_5);
            this.gbTipoPreco.Controls.Add(this.ctl_preco_3);
            this.gbTipoPreco.Controls.Add(this.ctl_preco_4);
            this.gbTipoPreco.Controls.Add(this.ctl_preco_2);
            this.gbTipoPreco.Controls.Add(this.ctl_preco_1);
            this.gbTipoPreco.Location = new System.Drawing.Point(12, 128);
            this.gbTipoPreco.Name = "gbTipoPreco";
            this.gbTipoPreco.Size = new System.Drawing.Size(576, 42);
            this.gbTipoPreco.TabIndex = 154;
            this.gbTipoPreco.TabStop = false;
            this.gbTipoPreco.Text = "Tipo Preço";
            // 
            // ctl_especial
            // 
            this.ctl_especial.AutoSize = true;
            this.ctl_especial.Location = new System.Drawing.Point(421, 19);
            this.ctl_especial.Name = "ctl_especial";
            this.ctl_especial.Size = new System.Drawing.Size(65, 17);
            this.ctl_especial.TabIndex = 7;
            this.ctl_especial.Text = "Especial";
            this.ctl_especial.UseVisualStyleBackColor = true;
            // 
            // ctl_atacado
            // 
            this.ctl_atacado.AutoSize = true;
            this.ctl_atacado.Location = new System.Drawing.Point(350, 19);
            this.ctl_atacado.Name = "ctl_atacado";
            this.ctl_atacado.Size = new System.Drawing.Size(65, 17);
            this.ctl_atacado.TabIndex = 6;
            this.ctl_atacado.Text = "Atacado";
            this.ctl_atacado.UseVisualStyleBackColor = true;
            // 
            // ctl_preco_5
            // 
            this.ctl_preco_5.AutoSize = true;
            this.ctl_preco_5.Location = new System.Drawing.Point(282, 19);
            this.ctl_preco_5.Name = "ctl_preco_5";
            this.ctl_preco_5.Size = new System.Drawing.Size(62, 17);
            this.ctl_preco_5.TabIndex = 4;
            this.ctl_preco_5.Text = "Preço 5";
            this.ctl_preco_5.UseVisualStyleBackColor = true;
            // 
            // ctl_preco_3
            // 
            this.ctl_preco_3.AutoSize = true;
            this.ctl_preco_3.Location = new System.Drawing.Point(139, 19);
            this.ctl_preco_3.Name = "ctl_preco_3";
            this.ctl_preco_3.Size = new System.Drawing.Size(62, 17);
            this.ctl_preco_3.TabIndex = 3;
            this.ctl_preco_3.Text = "Preço 3";
            this.ctl_preco_3.UseVisualStyleBackColor = true;
            // 
            // ctl_preco_4
            // 
            this.ctl_preco_4.AutoSize = true;
            this.ctl_preco_4.Location = new System.Drawing.Point(214, 19);
            this.ctl_preco_4.Name = "ctl_preco_4";
            this.ctl_preco_4.Size = new System.Drawing.Size(62, 17);
            this.ctl_preco_4.TabIndex = 2;
            this.ctl_preco_4.Text = "Preço 4";
            this.ctl_preco_4.UseVisualStyleBackColor = true;
            // 
            // ctl_preco_2
            // 
            this.ctl_preco_2.AutoSize = true;
            this.ctl_preco_2.Location = new System.Drawing.Point(80, 19);
            this.ctl_preco_2.Name = "ctl_preco_2";
            this.ctl_preco_2.Size = new System.Drawing.Size(62, 17);
            this.ctl_preco_2.TabIndex = 1;
            this.ctl_preco_2.Text = "Preço 2";
            this.ctl_preco_2.UseVisualStyleBackColor = true;
            // 
            // ctl_preco_1
            // 
            this.ctl_preco_1.AutoSize = true;
            this.ctl_preco_1.Checked = true;
            this.ctl_preco_1.Location = new System.Drawing.Point(19, 19);
            this.ctl_preco_1.Name = "ctl_preco_1";
            this.ctl_preco_1.Size = new System.Drawing.Size(62, 17);
            this.ctl_preco_1.TabIndex = 0;
            this.ctl_preco_1.TabStop = true;
            this.ctl_preco_1.Text = "Preço 1";
            this.ctl_preco_1.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.gridTipoVendaFormaPagamento);
            this.groupBox2.Controls.Add(this.ctl_forma_pagamento_id);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.button2);
            this.groupBox2.Location = new System.Drawing.Point(13, 189);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(612, 304);
            this.groupBox2.TabIndex = 158;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Forma de Pagamento";
            // 
            // gridTipoVendaFormaPagamento
            // 
            this.gridTipoVendaFormaPagamento.AllowUserToAddRows = false;
            this.gridTipoVendaFormaPagamento.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridTipoVendaFormaPagamento.ContextMenuStrip = this.contextMenuStrip1;
            this.gridTipoVendaFormaPagamento.Location = new System.Drawing.Point(6, 49);
            this.gridTipoVendaFormaPagamento.Name = "gridTipoVendaFormaPagamento";
            this.gridTipoVendaFormaPagamento.Size = new System.Drawing.Size(600, 246);
            this.gridTipoVendaFormaPagamento.TabIndex = 162;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.incluirToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(122, 26);
            // 
            // incluirToolStripMenuItem
            // 
            this.incluirToolStripMenuItem.Name = "incluirToolStripMenuItem";
            this.incluirToolStripMenuItem.Size = new System.Drawing.Size(121, 22);
            this.incluirToolStripMenuItem.Text = "Remover";
            this.incluirToolStripMenuItem.Click += new System.EventHandler(this.incluirToolStripMenuItem_Click);
            // 
            // ctl_forma_pagamento_id
            // 
            this.ctl_forma_pagamento_id.FormattingEnabled = true;
            this.ctl_forma_pagamento_id.Location = new System.Drawing.Point(281, 22);
            this.ctl_forma_pagamento_id.Name = "ctl_forma_pagamento_id";
            this.ctl_forma_pagamento_id.Size = new System.Drawing.Size(290, 21);
            this.ctl_forma_pagamento_id.TabIndex = 161;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(163, 25);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(108, 13);
            this.label3.TabIndex = 160;
            this.label3.Text = "Forma de Pagamento";
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(577, 21);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(27, 22);
            this.button2.TabIndex = 158;
            this.button2.Text = "+";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // FrmTipoVendaDetalhe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(637, 549);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.gbTabelaPreco);
            this.Controls.Add(this.gbTipoPreco);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.ctl_nome_tipo_venda);
            this.Controls.Add(this.lbl_nome_tipo_venda);
            this.Controls.Add(this.ctl_tipo_venda_id);
            this.Controls.Add(this.lbl_tipo_venda_id);
            this.Name = "FrmTipoVendaDetalhe";
            this.Text = "Tipo de Venda";
            this.Load += new System.EventHandler(this.FrmTipoVendaDetalhe_Load);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.lbl_tipo_venda_id, 0);
            this.Controls.SetChildIndex(this.ctl_tipo_venda_id, 0);
            this.Controls.SetChildIndex(this.lbl_nome_tipo_venda, 0);
            this.Controls.SetChildIndex(this.ctl_nome_tipo_venda, 0);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.gbTipoPreco, 0);
            this.Controls.SetChildIndex(this.gbTabelaPreco, 0);
            this.Controls.SetChildIndex(this.groupBox2, 0);
            this.panel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gbTabelaPreco.ResumeLayout(false);
            this.gbTipoPreco.ResumeLayout(false);
            this.gbTipoPreco.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridTipoVendaFormaPagamento)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
