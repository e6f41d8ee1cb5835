/*
 * A dialog lists the payment records of one cashier shift for one payment method and lets the user
 * tick rows, keep only the ticked rows, or tick every row, while showing how many rows are visible
 * and the sum of their values. The constructor stores the shift and method ids. On Load, pesquisa
 * queries caixa_forma_pagamentos, binds the result to gridNfEC, formats the columns and updates
 * the count. The filter and mark-all buttons recompute lblValorTotal from the valor cell of every
 * remaining row. Salvar and Sair only close the form, leaving the result in the public lblStatus
 * and lblValorTotal labels.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using UTEIS;
using BLL;

namespace ESTOQUE
{
    public class FrmConferenciaCaixaSelecionar : Form
    {
        readonly List<FormataColunaDataGrid> al_colunas = new List<FormataColunaDataGrid>();
        readonly List<FormataColunaDataGrid> al_colunasPesquisa = new List<FormataColunaDataGrid>();
        readonly NfSaidaBll bll = new NfSaidaBll();
        FormataColunaDataGrid formataColunaDataGrid;
        FormataColunaDataGrid formataColunaDataGridPesquisa;
        /// <summary>
        /// Shift and payment-method ids set once by the constructor and used only to filter the
        /// query in pesquisa.
        /// </summary>
        int _IdTurnos, _IdForma;

        private IContainer components;
        private Label lblQuatidade;
        private Label label1;
        public Button btnSair;
        public Button btnSalvar;
        private DataGridView gridNfEC;
        private DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn1;
        private Button button1;
        private ToolTip toolTip1;
        private Button button2;
        private Label label2;
        public Label lblValorTotal;
        public Label lblStatus;

        /// <summary>
        /// InitializeComponent sets lblStatus to "N", and the constructor then blanks it, so a form
        /// closed with Sair leaves lblStatus empty.
        /// </summary>
        public FrmConferenciaCaixaSelecionar(int IdTurnos, int IdForma)
        {
            _IdTurnos = IdTurnos;
            _IdForma = IdForma;

            InitializeComponent();
            lblStatus.Text = "";
        }

        private void pesquisa()
        {
            // The ids are ints placed straight into the SQL text. The alias valor is the column
            // name that CalculaTotal looks up, so the two must change together.
            string sql = string.Format($@"select 
                                nf_saida_id ,  
                                valor_forma_pagamentos as valor 
                            FROM 
                                caixa_forma_pagamentos (nolock) 
                            where 
                                caixa_turnos_id = {_IdTurnos} and 
                                forma_pagamento_id={_IdForma}");
            sql += "   ORDER BY caixa_forma_pagamentos_id ";


            try
            {
                // Clearing the source first drops the previously generated columns before the new
                // table is bound.
                gridNfEC.DataSource = null;
                gridNfEC.DataSource = UteisForms.getDataTable(sql);
                formataPreVenda();
                TotalItens();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void TotalItens()
        {
            // RowCount needs no correction for a new-row placeholder because AllowUserToAddRows is
            // false.
            lblQuatidade.Text = gridNfEC.RowCount.ToString();
        }


        /// <summary>
        /// Adds the valor cell of every row in the grid, ticked or not, with a null cell counting
        /// as 0. For example, rows of 10.50 and 4.25 return 14.75.
        /// </summary>
        private decimal CalculaTotal()
        {
            decimal soma;
            soma = 0;
            foreach (DataGridViewRow dgvRow in gridNfEC.Rows)
            {

                object obj;
                obj = dgvRow.Cells["valor"].Value;
                soma += Convert.ToDecimal(obj);

            }
            return soma;
        }


        /// <summary>
        /// The lists are cleared first so repeated calls do not stack duplicate specs. The three
        /// entries follow the grid's column order: the designer checkbox column, then the two
        /// columns generated from the query.
        /// </summary>
        private void formataPreVenda()
        {
            formataColunaDataGrid = null;
            formataColunaDataGridPesquisa = null;
            al_colunas.Clear();
            al_colunasPesquisa.Clear();
           

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "X";
            formataColunaDataGrid.TamanhoColuna = "30";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);


            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "IdNota";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);


            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor";
            formataColunaDataGrid.TamanhoColuna = "80";
            // N2 shows the value with two decimal places.
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunas.Add(formataColunaDataGrid);

            
            UteisForms.formataGrade1(gridNfEC, al_colunas);
        }

       
        private void FrmNfSaidaGeraNota55_Load(object sender, EventArgs e)
        {
            pesquisa();
        }

        

        private void btnSalvar_Click(object sender, EventArgs e)
        {
            lblStatus.Text = "Ok";
            // The label is parsed with the current culture. It still holds "0" until the filter or
            // mark-all button runs, and lblStatus has already been set to "Ok" when this warning
            // returns without closing.
            if (Convert.ToDecimal(lblValorTotal.Text) == 0)
            {
                MessageBox.Show("Favor selecionar algum registro!", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            this.Close();
            
        }
       


        private void btnSair_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void FrmNfSaidaGeraNota55_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {

                // Enter moves focus to the next control and Shift+Enter to the previous one. This
                // fires for every control because KeyPreview is true.
                SelectNextControl(ActiveControl, !e.Shift, true, true, true);
            }
        }

        
        private void button1_Click(object sender, EventArgs e)
        {
            
            // Once the grid is filtered, the count and the total are recomputed so they describe
            // only the rows left.
            UteisForms.FiltarSelecionadosGrade(gridNfEC);
            TotalItens();
            lblValorTotal.Text = CalculaTotal().ToString("##,##0.00");
        }

        private void btnFiltarSelecionados_Click(object sender, EventArgs e)
        {
        }

        private void gridNfEC_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            // Each row paint recolours the whole grid from the checkbox in column 0: yellow when
            // ticked, white when unticked. Rows never ticked hold null and keep their current
            // colour.
            foreach (DataGridViewRow dataGridViewRow in gridNfEC.Rows)
            {
                if (dataGridViewRow.Cells[0].Value != null)
                {
                    if ((bool)(dataGridViewRow.Cells[0].Value) == true)
                    {
                        dataGridViewRow.DefaultCellStyle.BackColor = System.Drawing.Color.Yellow;
                    }
                    else if ((bool)(dataGridViewRow.Cells[0].Value) == false)
                    {
                        dataGridViewRow.DefaultCellStyle.BackColor = System.Drawing.Color.White;
                    }
                }
            }
        }

       

        
        /// <summary>
        /// Ticks every row, so the total shown afterwards equals the sum of every row in the grid.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            try
            {
                 if (gridNfEC.RowCount > 0)
                {
                    foreach (DataGridViewRow dataGridViewRow in gridNfEC.Rows)
                    {
                        
                        dataGridViewRow.Cells[0].Value = true;
                       
                    }
                }
                TotalItens();
                lblValorTotal.Text = CalculaTotal().ToString("##,##0.00");
            }
            catch (Exception)
            {

                throw;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: every button and label is anchored to the bottom edge, while the grid
        /// stretches with the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmConferenciaCaixaSelecionar));
            this.lblQuatidade = new Label();
            this.label1 = new Label();
            this.btnSair = new Button();
            this.btnSalvar = new Button();
            this.gridNfEC = new DataGridView();
            this.dataGridViewCheckBoxColumn1 = new DataGridViewCheckBoxColumn();
            this.button1 = new Button();
            this.toolTip1 = new ToolTip(this.components);
            this.button2 = new Button();
            this.label2 = new Label();
            this.lblValorTotal = new Label();
            this.lblStatus = new Label();
            ((ISupportInitialize)(this.gridNfEC)).BeginInit();
            this.SuspendLayout();
            // 
            // lblQuatidade
            // 
            this.lblQuatidade.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lblQuatidade.AutoSize = true;
            this.lblQuatidade.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblQuatidade.Location = new Point(144, 477);
            this.lblQuatidade.Name = "lblQuatidade";
            this.lblQuatidade.Size = new Size(17, 17);
            this.lblQuatidade.TabIndex = 1624;
            this.lblQuatidade.Text = "0";
            // 
            // label1
            // 
            this.label1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Microsoft Sans Serif", 9.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new Point(12, 477);
            this.label1.Name = "label1";
            this.label1.Size = new Size(103, 16);
            this.label1.TabIndex = 1623;
            this.label1.Text = "Total Registros:";
            // 
            // btnSair
            // 
            this.btnSair.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnSair.Image = ((Image)(resources.GetObject("btnSair.Image")));
            this.btnSair.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnSair.Location = new Point(517, 477);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new Size(42, 39);
            this.btnSair.TabIndex = 1629;
            this.btnSair.TabStop = false;
            this.btnSair.TextAlign = ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.btnSair, "Sair");
            this.btnSair.UseVisualStyleBackColor = true;
            this.btnSair.Click += new EventHandler(this.btnSair_Click);
            // 
            // btnSalvar
            // 
            this.btnSalvar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnSalvar.Image = ((Image)(resources.GetObject("btnSalvar.Image")));
            this.btnSalvar.ImageAlign = ContentAlignment.BottomLeft;
            this.btnSalvar.Location = new Point(469, 477);
            this.btnSalvar.Name = "btnSalvar";
            this.btnSalvar.Size = new Size(42, 39);
            this.btnSalvar.TabIndex = 1628;
            this.btnSalvar.TabStop = false;
            this.btnSalvar.TextAlign = ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.btnSalvar, "Salvar");
            this.btnSalvar.UseVisualStyleBackColor = true;
            this.btnSalvar.Click += new EventHandler(this.btnSalvar_Click);
            // 
            // gridNfEC
            // 
            this.gridNfEC.AllowUserToAddRows = false;
            this.gridNfEC.AllowUserToDeleteRows = false;
            this.gridNfEC.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.gridNfEC.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridNfEC.Columns.AddRange(new DataGridViewColumn[] {
            this.dataGridViewCheckBoxColumn1});
            this.gridNfEC.Cursor = Cursors.Default;
            this.gridNfEC.Location = new Point(5, 11);
            this.gridNfEC.Name = "gridNfEC";
            this.gridNfEC.Size = new Size(549, 456);
            this.gridNfEC.TabIndex = 1639;
            this.gridNfEC.RowPrePaint += new DataGridViewRowPrePaintEventHandler(this.gridNfEC_RowPrePaint);
            // 
            // dataGridViewCheckBoxColumn1
            // 
            this.dataGridViewCheckBoxColumn1.HeaderText = "x";
            this.dataGridViewCheckBoxColumn1.Name = "dataGridViewCheckBoxColumn1";
            // 
            // button1
            // 
            this.button1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.button1.Image = ((Image)(resources.GetObject("button1.Image")));
            this.button1.ImageAlign = ContentAlignment.BottomLeft;
            this.button1.Location = new Point(366, 477);
            this.button1.Name = "button1";
            this.button1.Size = new Size(42, 39);
            this.button1.TabIndex = 1644;
            this.button1.TextAlign = ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.button1, "Filtrar");
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.button2.Image = ((Image)(resources.GetObject("button2.Image")));
            this.button2.ImageAlign = ContentAlignment.BottomLeft;
            this.button2.Location = new Point(318, 477);
            this.button2.Name = "button2";
            this.button2.Size = new Size(42, 39);
            this.button2.TabIndex = 1645;
            this.button2.TextAlign = ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.button2, "Marcar Todos");
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            // 
            // label2
            // 
            this.label2.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Microsoft Sans Serif", 9.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new Point(12, 500);
            this.label2.Name = "label2";
            this.label2.Size = new Size(157, 16);
            this.label2.TabIndex = 1646;
            this.label2.Text = "Valor Total Selecionado:";
            // 
            // lblValorTotal
            // 
            this.lblValorTotal.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lblValorTotal.AutoSize = true;
            this.lblValorTotal.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblValorTotal.Location = new Point(192, 499);
            this.lblValorTotal.Name = "lblValorTotal";
            this.lblValorTotal.Size = new Size(17, 17);
            this.lblValorTotal.TabIndex = 1647;
            this.lblValorTotal.Text = "0";
            // 
            // lblStatus
            // 
            this.lblStatus.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lblStatus.AutoSize = true;
            this.lblStatus.Font = new Font("Microsoft Sans Serif", 9.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblStatus.Location = new Point(275, 500);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new Size(18, 16);
            this.lblStatus.TabIndex = 1648;
            this.lblStatus.Text = "N";
            // 
            // FrmConferenciaCaixaSelecionar
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(561, 528);
            this.ControlBox = false;
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.lblValorTotal);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.gridNfEC);
            this.Controls.Add(this.btnSair);
            this.Controls.Add(this.btnSalvar);
            this.Controls.Add(this.lblQuatidade);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmConferenciaCaixaSelecionar";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Load += new EventHandler(this.FrmNfSaidaGeraNota55_Load);
            this.KeyDown += new KeyEventHandler(this.FrmNfSaidaGeraNota55_KeyDown);
            ((ISupportInitialize)(this.gridNfEC)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
