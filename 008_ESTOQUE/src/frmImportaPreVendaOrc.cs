/*
 * Lists either orçamentos or pré-vendas in a grid and generates an outgoing invoice (NfSaida) for
 * each row the user checks. The business object bll does all data access. On load, the form fills
 * the model combo, sets both period dates to the server date and loads orçamentos. The two radio
 * buttons choose which list is shown. Typing in the search box, or pressing Enter in the final
 * date, reloads whichever list is checked. The "Gerar NF." button reads the checked rows and the
 * Dados fields, then hands each row to bll.gerarNf with "O" or "P".
 */
using BLL;
using DB;
using POJOS;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using UTEIS;

namespace ESTOQUE
{
    /// <summary>
    /// Windows Forms screen whose layout is built in InitializeComponent at the end of the class,
    /// with its event handlers in the methods above it.
    /// </summary>
    public class FrmImportaPreVendaOrc : Form
    {
        /// <summary>
        /// Single business-layer instance shared by every load, lookup and invoice call on this
        /// form.
        /// </summary>
        readonly ImportaPreVendaOrcBll bll = new ImportaPreVendaOrcBll();
       /// <summary>
       /// Column layout list handed to UteisForms.formataGrade1; formataResultado rebuilds it from
       /// scratch on every reload.
       /// </summary>
       readonly List<FormataColunaDataGrid> al_colunasResulatdo = new List<FormataColunaDataGrid>();
        FormataColunaDataGrid formataColunaDataGridPesquisa;
        readonly ConexaoSql conexaoSQL = new ConexaoSql();
        /// <summary>
        /// Overwritten with the result of bll.buscaPessoa for each row processed in
        /// btnImportarTxt_Click.
        /// </summary>
        string UfCliente = ("");
       
        public FrmImportaPreVendaOrc()
        {
            this.InitializeComponent();          
        }

        /// <summary>
        /// The order matters: the dates and search column must be set before CarregaOrcamento,
        /// because that call reads them. Orçamentos are loaded first because the designer leaves
        /// the Orçamento radio button checked.
        /// </summary>
        private void FrmImportaPreVendaOrc_Load(object sender, EventArgs e)
        {            
            carregaCombo();
            // Both dates get the same server date, so the first list covers a single day until the
            // user widens the period.
            this.txtDataInicial.Text = UteisForms.DataServidor().ToString();
            this.txtDataFinal.Text = UteisForms.DataServidor().ToString();
            // Index 0 is "Cliente", so the first query searches by client; the index, not the item
            // text, is what the business layer receives.
            this.txtNomeColuna.SelectedIndex = 0;
            CarregaOrcamento();
        }

        /// <summary>
        /// Passes the raw date texts, the search text and the search column index as a string (for
        /// example "1" for "Cód. Orçamento") to the business layer. It binds the result to the
        /// grid, then reapplies the column layout. On any exception it shows the message and leaves
        /// the grid as it was.
        /// </summary>
        private void CarregaOrcamento()
        {
            try
            {
                this.gridResultado.DataSource = bll.CarregaOrcamentos(this.txtDataInicial.Text, this.txtDataFinal.Text, this.txtConsulta.Text, this.txtNomeColuna.SelectedIndex.ToString());
                formataResultado();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso",
                MessageBoxButtons.OK,
                MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same as CarregaOrcamento, with the same four filter arguments, but queries pré-vendas
        /// instead.
        /// </summary>
        private void CarregaPreVenda()
        {
            
            try
            {
                this.gridResultado.DataSource = bll.CarregaPreVenda(this.txtDataInicial.Text, this.txtDataFinal.Text, this.txtConsulta.Text, this.txtNomeColuna.SelectedIndex.ToString());
                formataResultado();
                
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso",
                MessageBoxButtons.OK,
                MessageBoxIcon.Error);
            }
        }

        private void carregaCombo()
        {
            try
            {
                // Limits the combo to fiscal document types 13, 14 and 18. The value is the id and
                // the display text is code + " - " + name. btnImportarTxt_Click later takes the
                // first two characters of this display text as the model.
                this.txtModelo = UteisForms.carregaCombo("SELECT tipo_documento_fiscal_id , cod_tipo_documento_fiscal + ' - ' + nome_tipo_documento_fiscal AS descricao  FROM tipo_documento_fiscal  (NOLOCK) WHERE tipo_documento_fiscal_id in (13 , 14 , 18)", this.txtModelo, "tipo_documento_fiscal_id", "descricao");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        //metodo para formatar os campos do datagrid
        void formataResultado()
        {
            // Cleared first because each reload appends all eleven entries again; without this the
            // list would keep growing across reloads.
            al_colunasResulatdo.Clear();
            // A new object is created for every entry, because the list holds references. Reusing
            // one instance would leave every entry with the last column's settings.
            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            // The first entry, for the checkbox column, is the only one whose TravarColuna stays
            // empty; every data column below gets "x".
            formataColunaDataGridPesquisa.NomeColuna = "X";
            formataColunaDataGridPesquisa.TamanhoColuna = "30";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasResulatdo.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Código";
            formataColunaDataGridPesquisa.TamanhoColuna = "90";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasResulatdo.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Emissão";
            formataColunaDataGridPesquisa.TamanhoColuna = "100";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasResulatdo.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Cód. Cliente";
            formataColunaDataGridPesquisa.TamanhoColuna = "100";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasResulatdo.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Cliente";
            formataColunaDataGridPesquisa.TamanhoColuna = "200";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasResulatdo.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Vendedor";
            formataColunaDataGridPesquisa.TamanhoColuna = "200";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasResulatdo.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Sub. Total";
            formataColunaDataGridPesquisa.TamanhoColuna = "100";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasResulatdo.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Acréscimos";
            formataColunaDataGridPesquisa.TamanhoColuna = "100";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasResulatdo.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Desconto";
            formataColunaDataGridPesquisa.TamanhoColuna = "100";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasResulatdo.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Total";
            formataColunaDataGridPesquisa.TamanhoColuna = "100";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasResulatdo.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Status";
            formataColunaDataGridPesquisa.TamanhoColuna = "100";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasResulatdo.Add(formataColunaDataGridPesquisa);

            // Applies the eleven entries to the grid. The order lines up with the cell indexes
            // read on import: 1 code, 2 issue date, 3 client code.
            UteisForms.formataGrade1(this.gridResultado, al_colunasResulatdo);
        }
    

        ///evento para carregar a gride conforme filtro
        private void txtOrcamento_Click(object sender, EventArgs e)
        {
            // The grid is emptied before loading, so if the new query throws, the previous list's
            // rows do not stay on screen under the other radio choice.
            this.gridResultado.DataSource = null;
            CarregaOrcamento();
        }

        private void txtPreVenda_Click(object sender, EventArgs e)
        {
            this.gridResultado.DataSource = null;
            CarregaPreVenda();
        }

        /// <summary>
        /// Runs a full query on every keystroke. The two radio buttons share a group box and
        /// exclude each other, so only one of the two loads runs.
        /// </summary>
        private void txtConsulta_TextChanged(object sender, EventArgs e)
        {
            if (this.txtPreVenda.Checked == true)
            {
                CarregaPreVenda();
            }
            if (this.txtOrcamento.Checked == true)
            {
                CarregaOrcamento();
            }
        }

        /// <summary>
        /// Only Enter triggers a reload; the initial date has no key handler, so a change there
        /// takes effect on the next reload.
        /// </summary>
        private void txtDataFinal_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (this.txtPreVenda.Checked == true)
                {
                    CarregaPreVenda();
                }
                if (this.txtOrcamento.Checked == true)
                {
                    CarregaOrcamento();
                }
            }
        }

        /// <summary>
        /// Walks the grid by index and handles a row only when its checkbox cell is non-null and
        /// true. A cell the user never touched is null, which is why that check comes before the
        /// bool cast.
        /// </summary>
        private void btnImportarTxt_Click(object sender, EventArgs e)
        {
                       
            for (int rows = 0; rows < this.gridResultado.Rows.Count; rows++)
            {
                if (this.gridResultado.Rows[rows].Cells[0].Value != null)
                {
                    if ((bool)this.gridResultado.Rows[rows].Cells[0].Value == true)
                    {
                        NfSaida nfSaida = new NfSaida();
                        // The document number comes from the "Código" cell (index 1); the issue
                        // date and client id come from cells 2 and 3.
                        int numero = Convert.ToInt32(this.gridResultado.Rows[rows].Cells[1].Value.ToString());
                        nfSaida.data_emissao = Convert.ToDateTime(this.gridResultado.Rows[rows].Cells[2].Value.ToString());
                        nfSaida.pessoa_id = Convert.ToInt32(this.gridResultado.Rows[rows].Cells[3].Value.ToString());
                        nfSaida.serie = txtSerie.Text;
                        nfSaida.subserie = txtSubSerie.Text;

                        // With no model selected the text is empty and the model is sent as an
                        // empty string. Otherwise Substring(0, 2) keeps the leading code; for
                        // example, a display text starting "AB - " gives "AB".
                        if (this.txtModelo.Text == "")
                        {
                            nfSaida.modelo = "";
                        }
                        else
                        {
                            nfSaida.modelo = this.txtModelo.Text.Substring(0, 2);
                        }

                        try
                        {
                            // A failure here shows a message but does not skip the row; processing
                            // still goes on to gerarNf below.
                            UfCliente = bll.buscaPessoa(nfSaida.pessoa_id.ToString());
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message, "Aviso",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                        }

                        
                        try
                        {
                            // "O" is sent when the Orçamento radio button is checked and "P" when
                            // Pré Venda is checked.
                            String orcamentoOuPreVenda = "";

                            if (this.txtOrcamento.Checked == true)
                            {
                                orcamentoOuPreVenda = "O";
                            }

                            if (this.txtPreVenda.Checked == true)
                            {
                                orcamentoOuPreVenda = "P";
                            }

                            // The form's Name is passed along with the invoice, the number and the
                            // flag. Only a true result reloads the list and clears the Dados
                            // fields; false does nothing visible.
                            if (bll.gerarNf(nfSaida, this.Name, numero, orcamentoOuPreVenda) == true)
                            {

                                if (this.txtPreVenda.Checked == true)
                                {
                                    CarregaPreVenda();
                                }
                                if (this.txtOrcamento.Checked == true)
                                {
                                    CarregaOrcamento();
                                }

                                // This runs inside the loop, so any row handled later in the same
                                // pass reads the cleared series, subseries and model values.
                                limpaDados();
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message, "Aviso",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Resets the three Dados inputs that feed NfSaida.serie, subserie and modelo.
        /// </summary>
        private void limpaDados()
        {
           txtModelo.SelectedValue = -1;
            txtSerie.Clear();
            txtSubSerie.Clear();
        }



        #region Declaração das variaveis

        /// <summary>
        /// InitializeComponent never assigns this field, so it stays null and the check in Dispose
        /// skips it.
        /// </summary>
        private IContainer components;
        private DataGridView gridResultado;
        private GroupBox groupBox15;
        private Label label113;
        private Label label112;
        private MaskedTextBox txtDataFinal;
        private MaskedTextBox txtDataInicial;
        private GroupBox groupBox1;
        private TextBox txtConsulta;
        private ComboBox txtNomeColuna;
        private GroupBox groupBox5;
        private RadioButton txtPreVenda;
        private RadioButton txtOrcamento;
        private GroupBox groupBox2;
        private Label label1;
        private ComboBox txtModelo;
        private TextBox txtSerie;
        private Label label7;
        private Button btnImportarTxt;
        private DataGridViewCheckBoxColumn selecionar;
        private Label label30;
        private TextBox txtSubSerie;
        #endregion

        /// <summary>
        /// Standard form disposal: releases the component container when disposing, then lets the
        /// base Form release its controls.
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
        /// Builds the layout and wires the Load, Click, TextChanged and KeyDown handlers. The grid
        /// gets one unbound checkbox column, "selecionar", before any data is bound, so bound
        /// columns follow it and the checkbox stays at index 0. AllowUserToAddRows is false, so
        /// Rows.Count counts only data rows in the import loop. Both date boxes use the mask
        /// 00/00/0000.
        /// </summary>
        private void InitializeComponent()
        {
            this.gridResultado = new System.Windows.Forms.DataGridView();
            this.selecionar = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.groupBox15 = new System.Windows.Forms.GroupBox();
            this.label113 = new System.Windows.Forms.Label();
            this.label112 = new System.Windows.Forms.Label();
            this.txtDataFinal = new System.Windows.Forms.MaskedTextBox();
            this.txtDataInicial = new System.Windows.Forms.MaskedTextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtConsulta = new System.Windows.Forms.TextBox();
            this.txtNomeColuna = new System.Windows.Forms.ComboBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.txtPreVenda = new System.Windows.Forms.RadioButton();
            this.txtOrcamento = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label30 = new System.Windows.Forms.Label();
            this.txtSubSerie = new System.Windows.Forms.TextBox();
            this.btnImportarTxt = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txtModelo = new System.Windows.Forms.ComboBox();
            this.txtSerie = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.gridResultado)).BeginInit();
            this.groupBox15.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridResultado
            // 
            this.gridResultado.AllowUserToAddRows = false;
            this.gridResultado.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridResultado.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.selecionar});
            this.gridResultado.Location = new System.Drawing.Point(19, 78);
            this.gridResultado.Name = "gridResultado";
            this.gridResultado.Size = new System.Drawing.Size(956, 430);
            this.gridResultado.TabIndex = 115;
            // 
            // selecionar
            // 
            this.selecionar.HeaderText = "x";
            this.selecionar.Name = "selecionar";
            // 
            // groupBox15
            // 
            this.groupBox15.Controls.Add(this.label113);
            this.groupBox15.Controls.Add(this.label112);
            this.groupBox15.Controls.Add(this.txtDataFinal);
            this.groupBox15.Controls.Add(this.txtDataInicial);
            this.groupBox15.Location = new System.Drawing.Point(811, 7);
            this.groupBox15.Name = "groupBox15";
            this.groupBox15.Size = new System.Drawing.Size(164, 67);
            this.groupBox15.TabIndex = 113;
            this.groupBox15.TabStop = false;
            this.groupBox15.Text = "Período";
            // 
            // label113
            // 
            this.label113.AutoSize = true;
            this.label113.Location = new System.Drawing.Point(84, 15);
            this.label113.Name = "label113";
            this.label113.Size = new System.Drawing.Size(29, 13);
            this.label113.TabIndex = 102;
            this.label113.Text = "Final";
            // 
            // label112
            // 
            this.label112.AutoSize = true;
            this.label112.Location = new System.Drawing.Point(9, 16);
            this.label112.Name = "label112";
            this.label112.Size = new System.Drawing.Size(34, 13);
            this.label112.TabIndex = 101;
            this.label112.Text = "Inicial";
            // 
            // txtDataFinal
            // 
            this.txtDataFinal.Location = new System.Drawing.Point(87, 31);
            this.txtDataFinal.Mask = "00/00/0000";
            this.txtDataFinal.Name = "txtDataFinal";
            this.txtDataFinal.Size = new System.Drawing.Size(69, 20);
            this.txtDataFinal.TabIndex = 100;
            this.txtDataFinal.ValidatingType = typeof(System.DateTime);
            this.txtDataFinal.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDataFinal_KeyDown);
            // 
            // txtDataInicial
            // 
            this.txtDataInicial.Location = new System.Drawing.Point(12, 31);
            this.txtDataInicial.Mask = "00/00/0000";
            this.txtDataInicial.Name = "txtDataInicial";
            this.txtDataInicial.Size = new System.Drawing.Size(69, 20);
            this.txtDataInicial.TabIndex = 99;
            this.txtDataInicial.ValidatingType = typeof(System.DateTime);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtConsulta);
            this.groupBox1.Controls.Add(this.txtNomeColuna);
            this.groupBox1.Location = new System.Drawing.Point(246, 7);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(559, 65);
            this.groupBox1.TabIndex = 112;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Procurar por";
            // 
            // txtConsulta
            // 
            this.txtConsulta.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtConsulta.Location = new System.Drawing.Point(152, 23);
            this.txtConsulta.Name = "txtConsulta";
            this.txtConsulta.Size = new System.Drawing.Size(390, 20);
            this.txtConsulta.TabIndex = 1;
            this.txtConsulta.TextChanged += new System.EventHandler(this.txtConsulta_TextChanged);
            // 
            // txtNomeColuna
            // 
            this.txtNomeColuna.FormattingEnabled = true;
            this.txtNomeColuna.Items.AddRange(new object[] {
            "Cliente",
            "Cód. Orçamento",
            "Vendedor",
            "Status"});
            this.txtNomeColuna.Location = new System.Drawing.Point(12, 23);
            this.txtNomeColuna.Name = "txtNomeColuna";
            this.txtNomeColuna.Size = new System.Drawing.Size(137, 21);
            this.txtNomeColuna.TabIndex = 0;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.txtPreVenda);
            this.groupBox5.Controls.Add(this.txtOrcamento);
            this.groupBox5.Location = new System.Drawing.Point(19, 7);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(221, 65);
            this.groupBox5.TabIndex = 116;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Status";
            // 
            // txtPreVenda
            // 
            this.txtPreVenda.AutoSize = true;
            this.txtPreVenda.Location = new System.Drawing.Point(99, 32);
            this.txtPreVenda.Name = "txtPreVenda";
            this.txtPreVenda.Size = new System.Drawing.Size(75, 17);
            this.txtPreVenda.TabIndex = 1;
            this.txtPreVenda.Text = "Pré Venda";
            this.txtPreVenda.UseVisualStyleBackColor = true;
            this.txtPreVenda.Click += new System.EventHandler(this.txtPreVenda_Click);
            // 
            // txtOrcamento
            // 
            this.txtOrcamento.AutoSize = true;
            this.txtOrcamento.Checked = true;
            this.txtOrcamento.Location = new System.Drawing.Point(16, 32);
            this.txtOrcamento.Name = "txtOrcamento";
            this.txtOrcamento.Size = new System.Drawing.Size(77, 17);
            this.txtOrcamento.TabIndex = 0;
            this.txtOrcamento.TabStop = true;
            this.txtOrcamento.Text = "Orçamento";
            this.txtOrcamento.UseVisualStyleBackColor = true;
            this.txtOrcamento.Click += new System.EventHandler(this.txtOrcamento_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label30);
            this.groupBox2.Controls.Add(this.txtSubSerie);
            this.groupBox2.Controls.Add(this.btnImportarTxt);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.txtModelo);
            this.groupBox2.Controls.Add(this.txtSerie);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Location = new System.Drawing.Point(19, 514);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(956, 64);
            this.groupBox2.TabIndex = 117;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Dados";
            // 
            // label30
            // 
            this.label30.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label30.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label30.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label30.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label30.ForeColor = System.Drawing.Color.Black;
            this.label30.Location = new System.Drawing.Point(298, 16);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(38, 20);
            this.label30.TabIndex = 122;
            this.label30.Text = "Sub-S";
            this.label30.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtSubSerie
            // 
            this.txtSubSerie.Location = new System.Drawing.Point(298, 37);
            this.txtSubSerie.Name = "txtSubSerie";
            this.txtSubSerie.Size = new System.Drawing.Size(34, 20);
            this.txtSubSerie.TabIndex = 121;
            // 
            // btnImportarTxt
            // 
            this.btnImportarTxt.Location = new System.Drawing.Point(356, 16);
            this.btnImportarTxt.Name = "btnImportarTxt";
            this.btnImportarTxt.Size = new System.Drawing.Size(93, 39);
            this.btnImportarTxt.TabIndex = 103;
            this.btnImportarTxt.Text = "Gerar NF.";
            this.btnImportarTxt.UseVisualStyleBackColor = true;
            this.btnImportarTxt.Click += new System.EventHandler(this.btnImportarTxt_Click);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(258, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(34, 20);
            this.label1.TabIndex = 102;
            this.label1.Text = "Série";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtModelo
            // 
            this.txtModelo.FormattingEnabled = true;
            this.txtModelo.Location = new System.Drawing.Point(21, 37);
            this.txtModelo.Name = "txtModelo";
            this.txtModelo.Size = new System.Drawing.Size(231, 21);
            this.txtModelo.TabIndex = 99;
            // 
            // txtSerie
            // 
            this.txtSerie.Location = new System.Drawing.Point(258, 37);
            this.txtSerie.Name = "txtSerie";
            this.txtSerie.Size = new System.Drawing.Size(34, 20);
            this.txtSerie.TabIndex = 100;
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(22, 14);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(52, 20);
            this.label7.TabIndex = 101;
            this.label7.Text = "Modelo";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FrmImportaPreVendaOrc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(994, 585);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.gridResultado);
            this.Controls.Add(this.groupBox15);
            this.Controls.Add(this.groupBox1);
            this.Name = "FrmImportaPreVendaOrc";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Importação de Pré Venda | Orçamento";
            this.Load += new System.EventHandler(this.FrmImportaPreVendaOrc_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridResultado)).EndInit();
            this.groupBox15.ResumeLayout(false);
            this.groupBox15.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

    }
}
