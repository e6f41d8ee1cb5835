/*
 * Search window for service orders: it lists orders from ordem_servico within a date range for the
 * current company, filtered by the status radio buttons and by a prefix search on a chosen column,
 * and shows the items of the clicked order in a second grid. CarregaGrade rebuilds and runs the
 * list query from the current state of the controls, and most input events rerun it. Clicking a
 * column header changes which column the text search uses, through two labels that CarregaGrade
 * reads. Double-clicking a row stores its id in a static OrdemServicoBLL field and closes the
 * form.
 */
using BLL;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using UTEIS;

namespace PDV
{
    public class FrmOrdemServicoPesquisa : Form
    {
        private OrdemServicoBLL bll = new OrdemServicoBLL();

        /// <summary>
        /// Column layout for gridOrcamentos. formataOrcamento clears it and refills it each time it
        /// runs, so entries never pile up across calls.
        /// </summary>
        private List<FormataColunaDataGrid> al_colunasOrcamento = new List<FormataColunaDataGrid>();

        /// <summary>
        /// Scratch slot that formataOrcamento reuses. Every entry gets a new instance, so each list
        /// element is a separate object even though this one field is reassigned.
        /// </summary>
        private FormataColunaDataGrid formataColunaDataGridPesquisa;

        private IContainer components;

        private DataGridView gridOrcamentos;

        private GroupBox groupBox5;

        private RadioButton txtAbertos;

        private RadioButton txtFechados;

        private RadioButton txtTodos;

        private GroupBox groupBox15;

        private MaskedTextBox txtDataFinal;

        private MaskedTextBox txtDataInicial;

        private GroupBox groupBox1;

        private TextBox txtConsulta;

        private DataGridView gridItensNF;

        /// <summary>
        /// Holds the header text of the column chosen for the text search. CarregaGrade compares it
        /// against "Vendedor" and skips the text filter when it is empty.
        /// </summary>
        private Label lblCampoPesquisa;

        /// <summary>
        /// Hidden label that holds the SQL column name used in the LIKE filter and the ORDER BY. It
        /// is set on load and by gridOrcamentos_ColumnHeaderMouseClick.
        /// </summary>
        private Label lblCampoTabela;

        private Button btnImprimir;

        public FrmOrdemServicoPesquisa()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds the order-list query step by step from the controls and binds the result to
        /// gridOrcamentos. The base query joins pessoa twice, as P on pessoa_id and as V on
        /// vendedor_id, and filters on data_emissao using the two date boxes' text as given. The
        /// company id is also fixed in the WHERE clause.
        /// </summary>
        private void CarregaGrade()
        {
            string text = "  SELECT  O.ordem_servico_id , O.data_emissao ,  O.data_abertura ,  O.data_fechamento ,  O.NOME_CLIENTE , O.modelo , O.placa,  O.numero_serie , O.subtotal  , O.descontos , O.total , o.status_ordem_servico, v.NOME_PESSOA  , o.observacao  FROM ordem_servico (NOLOCK) O     INNER JOIN pessoa P (NOLOCK) ON (P.pessoa_id = O.pessoa_id)     INNER JOIN pessoa V (NOLOCK) ON (V.pessoa_id = O.vendedor_id)  WHERE data_emissao BETWEEN '" + txtDataInicial.Text + "' AND '" + txtDataFinal.Text + "' and o.empresa_id = " + UteisEmpresa.IdEmpresa;
            // The company clause is appended only when this system setting equals "N".
            if (POJOS.ConfiguracaoSistema.pre_venda_mostrar_todas_empresas == "N")
            {
                text = text + " AND o.empresa_id = " + UteisEmpresa.IdEmpresa;
            }
            if (txtAbertos.Checked)
            {
                text += " AND o.status_ordem_servico = 'A' ";
            }
            if (txtFechados.Checked)
            {
                text += " AND o.status_ordem_servico = 'F' ";
            }
            // A text filter is applied only when both the typed text and the chosen field are
            // non-empty. Otherwise the list falls back to newest-first by order id.
            if (txtConsulta.Text != "" && lblCampoPesquisa.Text != "")
            {
                // Doubling single quotes keeps the SQL literal intact. For example, D'AVILA
                // becomes D''AVILA.
                string consulta = txtConsulta.Text.Replace("'", "''");
                // The seller column gets its own branch. Both P and V come from pessoa, so an
                // unqualified NOME_PESSOA taken from the grid column name would match both
                // aliases.
                if (lblCampoPesquisa.Text == "Vendedor")
                {
                    // A prefix match: typing "JO" produces LIKE 'JO%'. The results are then sorted
                    // by the searched column.
                    text = text + " AND V.nome_pessoa LIKE '" + consulta + "%' order by  V.nome_pessoa";
                }
                else
                {
                    // The column name taken from the clicked header is inserted as is, both as the
                    // filter target and as the sort key. On load it is O.nome_cliente.
                    text = text + " AND " + lblCampoTabela.Text + "  LIKE '" + consulta + "%' order by  " + lblCampoTabela.Text;
                }
            }
            else
            {
                text += " order by O.ordem_servico_id desc ";
            }
            try
            {
                // A failing query leaves the previous DataSource in place and only shows the error
                // text.
                gridOrcamentos.DataSource = UteisForms.getDataTable(text);
            }
            catch (Exception ex)
            {
                MessageBox.Show(" Erro :: " + ex.Message);
            }
        }

        /// <summary>
        /// Describes the 14 list columns in the same order as the SELECT in CarregaGrade, from
        /// ordem_servico_id through observacao, and hands them to formataGrade1. It must run after
        /// the grid has been bound, so that the columns exist.
        /// </summary>
        private void formataOrcamento()
        {
            al_colunasOrcamento.Clear();
            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Id. OS";
            formataColunaDataGridPesquisa.TamanhoColuna = "90";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "x";
            al_colunasOrcamento.Add(formataColunaDataGridPesquisa);
            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Emissão";
            formataColunaDataGridPesquisa.TamanhoColuna = "100";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasOrcamento.Add(formataColunaDataGridPesquisa);
            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Abertura";
            formataColunaDataGridPesquisa.TamanhoColuna = "100";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasOrcamento.Add(formataColunaDataGridPesquisa);
            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Fechamento";
            formataColunaDataGridPesquisa.TamanhoColuna = "100";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasOrcamento.Add(formataColunaDataGridPesquisa);
            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Cliente";
            formataColunaDataGridPesquisa.TamanhoColuna = "300";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasOrcamento.Add(formataColunaDataGridPesquisa);
            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Modelo";
            formataColunaDataGridPesquisa.TamanhoColuna = "100";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasOrcamento.Add(formataColunaDataGridPesquisa);
            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Placa";
            formataColunaDataGridPesquisa.TamanhoColuna = "80";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasOrcamento.Add(formataColunaDataGridPesquisa);
            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Numero Serie";
            formataColunaDataGridPesquisa.TamanhoColuna = "80";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasOrcamento.Add(formataColunaDataGridPesquisa);
            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            // The three money columns (subtotal, descontos, total) are the only ones here with
            // format N2 and a non-empty AlinharColuna.
            formataColunaDataGridPesquisa.NomeColuna = "Sub. Total";
            formataColunaDataGridPesquisa.TamanhoColuna = "100";
            formataColunaDataGridPesquisa.FormatoColuna = "N2";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "x";
            al_colunasOrcamento.Add(formataColunaDataGridPesquisa);
            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Desconto";
            formataColunaDataGridPesquisa.TamanhoColuna = "100";
            formataColunaDataGridPesquisa.FormatoColuna = "N2";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "x";
            al_colunasOrcamento.Add(formataColunaDataGridPesquisa);
            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Total";
            formataColunaDataGridPesquisa.TamanhoColuna = "100";
            formataColunaDataGridPesquisa.FormatoColuna = "N2";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "x";
            al_colunasOrcamento.Add(formataColunaDataGridPesquisa);
            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Status";
            formataColunaDataGridPesquisa.TamanhoColuna = "100";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasOrcamento.Add(formataColunaDataGridPesquisa);
            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Vendedor";
            formataColunaDataGridPesquisa.TamanhoColuna = "200";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasOrcamento.Add(formataColunaDataGridPesquisa);
            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Observação";
            formataColunaDataGridPesquisa.TamanhoColuna = "400";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasOrcamento.Add(formataColunaDataGridPesquisa);
            UteisForms.formataGrade1(gridOrcamentos, al_colunasOrcamento);
        }

        /// <summary>
        /// Seeds both dates with the server date and makes the client name the default search
        /// column. The grid is loaded first and then formatted, because formatting acts on the
        /// bound columns.
        /// </summary>
        private void FrmOrcamentoPesquisa_Load(object sender, EventArgs e)
        {
            txtDataInicial.Text = UteisForms.DataServidor().ToString();
            txtDataFinal.Text = UteisForms.DataServidor().ToString();
            lblCampoPesquisa.Text = "Nome";
            lblCampoTabela.Text = "O.nome_cliente ";
            CarregaGrade();
            formataOrcamento();
        }

        /// <summary>
        /// Clicking empty form area reruns the search with the current filters.
        /// </summary>
        private void FrmOrcamentoPesquisa_Click(object sender, EventArgs e)
        {
            CarregaGrade();
        }

        private void txtFechados_Click(object sender, EventArgs e)
        {
            CarregaGrade();
        }

        private void txtAbertos_Click(object sender, EventArgs e)
        {
            CarregaGrade();
        }

        /// <summary>
        /// The query reruns on every keystroke. txtConsulta forces upper case, so the LIKE pattern
        /// is always upper case.
        /// </summary>
        private void txtConsulta_TextChanged(object sender, EventArgs e)
        {
            CarregaGrade();
        }

        /// <summary>
        /// Enter on the end date reloads the grid. With KeyPreview set, the form's KeyDown also
        /// sees this Enter and moves focus on.
        /// </summary>
        private void txtDataFinal_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                CarregaGrade();
            }
        }

        /// <summary>
        /// Cells[0] is ordem_servico_id, the first SELECT column. The id is handed back through a
        /// static field of OrdemServicoBLL rather than a return value, and then the form closes.
        /// </summary>
        private void gridOrcamentos_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (gridOrcamentos.RowCount > 0)
            {
                OrdemServicoBLL.ordem_servico_id = Convert.ToInt32(gridOrcamentos.CurrentRow.Cells[0].Value.ToString());
                Close();
            }
        }

        private void txtTodos_Click(object sender, EventArgs e)
        {
            CarregaGrade();
        }

        /// <summary>
        /// On each row pre-paint, this loops over every row. Rows with status "F" get black text;
        /// every other status gets a fixed pale background with red text.
        /// </summary>
        private void gridOrcamentos_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            foreach (DataGridViewRow item in (IEnumerable)gridOrcamentos.Rows)
            {
                if (item.Cells["status_ordem_servico"].Value.ToString() == "F")
                {
                    item.DefaultCellStyle.ForeColor = Color.Black;
                    continue;
                }
                item.DefaultCellStyle.BackColor = Color.FromArgb(255, 255, 192);
                item.DefaultCellStyle.ForeColor = Color.Red;
            }
        }

        /// <summary>
        /// KeyPreview makes this run before the focused control's own handler. Enter moves focus to
        /// the next control and Shift+Enter to the previous one, wrapping around; Escape closes the
        /// form.
        /// </summary>
        private void FrmOrcamentoPesquisa_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                SelectNextControl(ActiveControl, !e.Shift, true, true, true);
            }
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }

        /// <summary>
        /// Clears the items grid first and then loads the items of the current row's order. When
        /// the grid is empty, nothing changes.
        /// </summary>
        private void gridOrcamentos_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (gridOrcamentos.RowCount > 0)
            {
                int idNfSaida = 0;
                gridItensNF.DataSource = null;
                idNfSaida = Convert.ToInt32(gridOrcamentos.CurrentRow.Cells[0].Value.ToString());
                CarregaItens2(idNfSaida);
            }
        }

        /// <summary>
        /// Lists the items of one order, joined to produto for EAN and name. The computed total is
        /// total_item minus valor_desconto, so 100.00 with a 5.00 discount shows 95.00. The grid is
        /// formatted after binding.
        /// </summary>
        private void CarregaItens2(int IdNfSaida)
        {
            string text = "";
            text = "SELECT i.ordem_servico_id , P.ean_principal , P.nome_produto ,  I.quantidade ,  I.preco_vendido , I.total_item , I.valor_desconto ,  ((I.total_item - I.valor_desconto) ) as total  FROM ordem_servico_item I (NOLOCK) INNER JOIN produto P(NOLOCK) ON(P.produto_id = I.produto_id)  WHERE I.ordem_servico_id = " + IdNfSaida;
            gridItensNF.DataSource = UteisForms.getDataTable(text);
            formataItens2();
        }

        /// <summary>
        /// Builds a new layout list of eight entries, matching the eight SELECT columns in
        /// CarregaItens2. Only the first one, the order id, has InvisivelColuna set to "x".
        /// </summary>
        private void formataItens2()
        {
            FormataColunaDataGrid formataColunaDataGrid = null;
            List<FormataColunaDataGrid> list = new List<FormataColunaDataGrid>();
            list.Clear();
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            list.Add(formataColunaDataGrid);
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "EAN";
            formataColunaDataGrid.TamanhoColuna = "110";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            list.Add(formataColunaDataGrid);
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Descrição";
            formataColunaDataGrid.TamanhoColuna = "300";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            list.Add(formataColunaDataGrid);
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Quantidade";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            list.Add(formataColunaDataGrid);
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Preço";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            list.Add(formataColunaDataGrid);
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "SubTotal";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            list.Add(formataColunaDataGrid);
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Desc.";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            list.Add(formataColunaDataGrid);
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Total";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            list.Add(formataColunaDataGrid);
            UteisForms.formataGrade1(gridItensNF, list);
        }

        /// <summary>
        /// Picks the search column. The column's Name, which is the bound data column name, becomes
        /// the SQL target, and its HeaderText becomes the visible caption. The grid is not reloaded
        /// here; the next search event uses the new column.
        /// </summary>
        private void gridOrcamentos_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            string name = gridOrcamentos.Columns[e.ColumnIndex].Name;
            string headerText = gridOrcamentos.Columns[e.ColumnIndex].HeaderText;
            lblCampoTabela.Text = name;
            lblCampoPesquisa.Text = headerText;
        }

        /// <summary>
        /// Takes the selected order's id from the first cell and opens the print window modally
        /// with the kind "OS". When the grid has no rows, the id stays empty and a warning is shown
        /// instead.
        /// </summary>
        private void btnImprimir_Click(object sender, EventArgs e)
        {
            string text = "";
            if (gridOrcamentos.RowCount > 0)
            {
                // The items grid is cleared whenever a row exists, before the print window opens.
                gridItensNF.DataSource = null;
                text = gridOrcamentos.CurrentRow.Cells[0].Value.ToString();
            }
            if (text != "")
            {
                int iD_PEDIDO = Convert.ToInt32(text);
                string text2 = "";
                text2 = "OS";
                FrmImpressaoOrcamentoPreVenda frmImpressaoOrcamentoPreVenda = new FrmImpressaoOrcamentoPreVenda(iD_PEDIDO, text2);
                frmImpressaoOrcamentoPreVenda.ShowDialog();
            }
            else
            {
                MessageBox.Show("Selecione uma Pré-Venda !", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Disposes the designer component container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            gridOrcamentos = new System.Windows.Forms.DataGridView();
            groupBox5 = new System.Windows.Forms.GroupBox();
            txtAbertos = new System.Windows.Forms.RadioButton();
            txtFechados = new System.Windows.Forms.RadioButton();
            txtTodos = new System.Windows.Forms.RadioButton();
            groupBox15 = new System.Windows.Forms.GroupBox();
            txtDataFinal = new System.Windows.Forms.MaskedTextBox();
            txtDataInicial = new System.Windows.Forms.MaskedTextBox();
            groupBox1 = new System.Windows.Forms.GroupBox();
            lblCampoTabela = new System.Windows.Forms.Label();
            lblCampoPesquisa = new System.Windows.Forms.Label();
            txtConsulta = new System.Windows.Forms.TextBox();
            gridItensNF = new System.Windows.Forms.DataGridView();
            btnImprimir = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)gridOrcamentos).BeginInit();
            groupBox5.SuspendLayout();
            groupBox15.SuspendLayout();
            groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridItensNF).BeginInit();
            SuspendLayout();
            gridOrcamentos.AllowUserToAddRows = false;
            gridOrcamentos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            gridOrcamentos.Location = new System.Drawing.Point(12, 60);
            gridOrcamentos.Name = "gridOrcamentos";
            gridOrcamentos.Size = new System.Drawing.Size(956, 258);
            gridOrcamentos.TabIndex = 107;
            gridOrcamentos.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(gridOrcamentos_CellClick);
            gridOrcamentos.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(gridOrcamentos_CellDoubleClick);
            gridOrcamentos.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(gridOrcamentos_ColumnHeaderMouseClick);
            gridOrcamentos.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(gridOrcamentos_RowPrePaint);
            groupBox5.Controls.Add(txtAbertos);
            groupBox5.Controls.Add(txtFechados);
            groupBox5.Controls.Add(txtTodos);
            groupBox5.Location = new System.Drawing.Point(747, 5);
            groupBox5.Name = "groupBox5";
            groupBox5.Size = new System.Drawing.Size(221, 49);
            groupBox5.TabIndex = 106;
            groupBox5.TabStop = false;
            groupBox5.Text = "Status";
            txtAbertos.AutoSize = true;
            txtAbertos.Location = new System.Drawing.Point(154, 22);
            txtAbertos.Name = "txtAbertos";
            txtAbertos.Size = new System.Drawing.Size(61, 17);
            txtAbertos.TabIndex = 2;
            txtAbertos.Text = "Abertos";
            txtAbertos.UseVisualStyleBackColor = true;
            txtAbertos.Click += new System.EventHandler(txtAbertos_Click);
            txtFechados.AutoSize = true;
            txtFechados.Location = new System.Drawing.Point(76, 22);
            txtFechados.Name = "txtFechados";
            txtFechados.Size = new System.Drawing.Size(72, 17);
            txtFechados.TabIndex = 1;
            txtFechados.Text = "Fechados";
            txtFechados.UseVisualStyleBackColor = true;
            txtFechados.Click += new System.EventHandler(txtFechados_Click);
            txtTodos.AutoSize = true;
            txtTodos.Checked = true;
            txtTodos.Location = new System.Drawing.Point(15, 22);
            txtTodos.Name = "txtTodos";
            txtTodos.Size = new System.Drawing.Size(55, 17);
            txtTodos.TabIndex = 0;
            txtTodos.TabStop = true;
            txtTodos.Text = "Todos";
            txtTodos.UseVisualStyleBackColor = true;
            txtTodos.Click += new System.EventHandler(txtTodos_Click);
            groupBox15.Controls.Add(txtDataFinal);
            groupBox15.Controls.Add(txtDataInicial);
            groupBox15.Location = new System.Drawing.Point(577, 5);
            groupBox15.Name = "groupBox15";
            groupBox15.Size = new System.Drawing.Size(164, 49);
            groupBox15.TabIndex = 105;
            groupBox15.TabStop = false;
            groupBox15.Text = "Período";
            txtDataFinal.Location = new System.Drawing.Point(87, 21);
            txtDataFinal.Mask = "00/00/0000";
            txtDataFinal.Name = "txtDataFinal";
            txtDataFinal.Size = new System.Drawing.Size(69, 20);
            txtDataFinal.TabIndex = 100;
            txtDataFinal.ValidatingType = typeof(System.DateTime);
            txtDataFinal.KeyDown += new System.Windows.Forms.KeyEventHandler(txtDataFinal_KeyDown);
            txtDataInicial.Location = new System.Drawing.Point(12, 21);
            txtDataInicial.Mask = "00/00/0000";
            txtDataInicial.Name = "txtDataInicial";
            txtDataInicial.Size = new System.Drawing.Size(69, 20);
            txtDataInicial.TabIndex = 99;
            txtDataInicial.ValidatingType = typeof(System.DateTime);
            groupBox1.Controls.Add(lblCampoTabela);
            groupBox1.Controls.Add(lblCampoPesquisa);
            groupBox1.Controls.Add(txtConsulta);
            groupBox1.Location = new System.Drawing.Point(12, 3);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(559, 51);
            groupBox1.TabIndex = 104;
            groupBox1.TabStop = false;
            groupBox1.Text = "Procurar por";
            lblCampoTabela.AutoSize = true;
            lblCampoTabela.Location = new System.Drawing.Point(279, 19);
            lblCampoTabela.Name = "lblCampoTabela";
            lblCampoTabela.Size = new System.Drawing.Size(0, 13);
            lblCampoTabela.TabIndex = 9;
            lblCampoTabela.Visible = false;
            lblCampoPesquisa.AutoSize = true;
            lblCampoPesquisa.Location = new System.Drawing.Point(15, 26);
            lblCampoPesquisa.Name = "lblCampoPesquisa";
            lblCampoPesquisa.Size = new System.Drawing.Size(35, 13);
            lblCampoPesquisa.TabIndex = 8;
            lblCampoPesquisa.Text = "Nome";
            txtConsulta.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            txtConsulta.Location = new System.Drawing.Point(152, 23);
            txtConsulta.Name = "txtConsulta";
            txtConsulta.Size = new System.Drawing.Size(390, 20);
            txtConsulta.TabIndex = 1;
            txtConsulta.TextChanged += new System.EventHandler(txtConsulta_TextChanged);
            gridItensNF.AllowUserToAddRows = false;
            gridItensNF.AllowUserToDeleteRows = false;
            gridItensNF.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            gridItensNF.Location = new System.Drawing.Point(12, 324);
            gridItensNF.Name = "gridItensNF";
            gridItensNF.Size = new System.Drawing.Size(956, 232);
            gridItensNF.TabIndex = 113;
            btnImprimir.Location = new System.Drawing.Point(862, 562);
            btnImprimir.Name = "btnImprimir";
            btnImprimir.Size = new System.Drawing.Size(106, 19);
            btnImprimir.TabIndex = 119;
            btnImprimir.Text = "Imprimir";
            btnImprimir.UseVisualStyleBackColor = true;
            btnImprimir.Click += new System.EventHandler(btnImprimir_Click);
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(994, 585);
            Controls.Add(btnImprimir);
            Controls.Add(gridItensNF);
            Controls.Add(gridOrcamentos);
            Controls.Add(groupBox5);
            Controls.Add(groupBox15);
            Controls.Add(groupBox1);
            KeyPreview = true;
            Name = "FrmOrdemServicoPesquisa";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Pesquisa de Ordem de Serviço";
            Load += new System.EventHandler(FrmOrcamentoPesquisa_Load);
            Click += new System.EventHandler(FrmOrcamentoPesquisa_Click);
            KeyDown += new System.Windows.Forms.KeyEventHandler(FrmOrcamentoPesquisa_KeyDown);
            ((System.ComponentModel.ISupportInitialize)gridOrcamentos).EndInit();
            groupBox5.ResumeLayout(false);
            groupBox5.PerformLayout();
            groupBox15.ResumeLayout(false);
            groupBox15.PerformLayout();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)gridItensNF).EndInit();
            ResumeLayout(false);
        }
    }
}
