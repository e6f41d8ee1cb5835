/*
 * Lists order items whose table account and item status are both 'N' in a grid, and lets the user
 * either mark the selected item with status "F" or print it as a ticket on the printer path stored
 * for its product. On load, CarregaComanda runs the query and FormataComanda lays out the columns.
 * Baixar writes the new status and the grid is reloaded, so that item drops out. Printing first
 * loads the account record and then that one item into fields, resets the page counters, and hands
 * a fresh PrintDocument to ImprimeComanda, whose PrintPage handler reads those fields page by
 * page.
 */
#region BIBLIOTECAS

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;

using UTEIS;
using POJOS;
using DAO;
using DB;
#endregion

namespace RESTAURANTE
{

    #region DESENHO
#pragma warning disable CS0414
    public class FrmComanda : Form
    {
        
        #region DECLARAÇÕES

        /// <summary>
        /// Scratch descriptor, replaced by a new instance before each column is added to
        /// al_colunas.
        /// </summary>
        FormataColunaDataGrid formataColunaDataGrid;
        /// <summary>
        /// Column descriptors for the grid, cleared and rebuilt on every reload.
        /// </summary>
        List<FormataColunaDataGrid> al_colunas = new List<FormataColunaDataGrid>();
        /// <summary>
        /// Replaced by brnImprimir_Click before each print, so PrintPage is attached to a document
        /// only once.
        /// </summary>
        PrintDocument oPrintDocument = new PrintDocument();
        /// <summary>
        /// Page counter for the current print job; it must be reset to 0 before printing so page 1
        /// gets the header.
        /// </summary>
        private int PaginaAtual;
        /// <summary>
        /// Set to 0 before each print; when zero, the last PrintPage call stops the job.
        /// </summary>
        private int NovaImpressao;
        /// <summary>
        /// Index of the next row of LeitorContaMesaItens to print. It carries over between pages,
        /// so it must be reset to 0 per job.
        /// </summary>
        private int registro_atual;

        /// <summary>
        /// Account record used by the ticket header and by the item query in DadosContaMesaItens.
        /// </summary>
        ContaMesa rmContaMesa;
        /// <summary>
        /// Rows printed by pdRelatorios_PrintPage, holding nome_produto, quantidade and
        /// observacoes.
        /// </summary>
        DataTable LeitorContaMesaItens;
        #endregion

        #region FUNÇÕES E PROCEDIMENTOS

        public FrmComanda()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Disposes the form directly; Escape and the hidden control box leave this button and the
        /// key as the ways out.
        /// </summary>
        private void btnSair_Click(object sender, EventArgs e)
        {
            this.Dispose();
        }

        /// <summary>
        /// Builds the pending-items query, binds the result to the grid and formats it; query
        /// errors are shown in a message box and the grid keeps its previous data.
        /// </summary>
        private void CarregaComanda()
        {
            string wg_sql = "";


            // Column order here is what the grid cells are read by: 0 account id, 1 item id, 7
            // printer path. With SQL Server, Substring from start 0 with length 9 yields 8
            // characters, so "14:35:07.1234567" becomes "14:35:07".
            wg_sql = " SELECT I.conta_mesa_id,   " +
                            " i.conta_mesa_itens_id ,           " +
                            " Substring(CAST(CAST(i.data_cadastro AS time(7)) AS varchar), 0,9), " +
                            "   M.nome_mesa , C.nome_produto  , I.quantidade , I.observacoes , IMP.caminho_impressora  " +
                            "   FROM conta_mesa_itens I (NOLOCK)   " +
                            "   INNER JOIN conta_mesa M(NOLOCK) ON(M.conta_mesa_id = I.conta_mesa_id)    " +
                            "   INNER JOIN produto C(NOLOCK) ON(C.produto_id = I.cardapio_id) ";

            // With "S", the inner joins keep only products that have a printer assigned; otherwise
            // the left joins keep every item and leave the printer path null when none is set. A
            // product linked to two printers gives two rows either way.
            if(ConfiguracaoSistema.PainelComandaMostrarProdutosImpressora =="S") { 
                wg_sql += "   INNER JOIN cardapio_impressora CI (NOLOCK) ON (CI.cardapio_id = C.produto_id) " +
                "    INNER JOIN impressora IMP (NOLOCK) ON (IMP.impressora_id = CI.impressora_id)  ";
            }else { 
                wg_sql += " LEFT JOIN cardapio_impressora CI (NOLOCK) ON (CI.cardapio_id = C.produto_id) "+
                " LEFT JOIN impressora IMP (NOLOCK) ON (IMP.impressora_id = CI.impressora_id)  ";
            }

            // Only status 'N' is listed, which is why setting "F" in Baixar removes the item on
            // reload.
            wg_sql+="   WHERE M.conta_mesa_status = 'N' " +
                "     AND I.status_pedido = 'N' ";

            

            try
            {
                gridComanda.DataSource = UteisForms.getDataTable(wg_sql);
                FormataComanda();
            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Builds eight descriptors in the same order as the eight SELECT columns and passes them
        /// with font size 16 to the grid formatter. Adding a column to the query needs a matching
        /// entry here in the same place.
        /// </summary>
        private void FormataComanda()
        {
            al_colunas.Clear();

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Conta Mesa Id";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            // "x" marks a flag as set and "" leaves it off; both id columns are hidden but still
            // read by the button handlers.
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);


            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);



            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Hora";
            formataColunaDataGrid.TamanhoColuna = "110";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);



            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Mesa";
            formataColunaDataGrid.TamanhoColuna = "90";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);





            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Cardápio";
            formataColunaDataGrid.TamanhoColuna = "300";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            // Quantity is hidden in the grid, although the printed ticket shows it.
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Quantidade";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Observação";
            formataColunaDataGrid.TamanhoColuna = "500";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Caminho Impressora";
            formataColunaDataGrid.TamanhoColuna = "200";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            // Applied after DataSource is set, so the columns already exist when they are
            // formatted.
            UteisForms.formataGradeTamanhoFonte(gridComanda, al_colunas, 16);
        }

        #endregion

        #region EVENTOS

        private void FrmComanda_Load(object sender, EventArgs e)
        {
            CarregaComanda();
        }

        /// <summary>
        /// KeyPreview is on, so Escape reaches the form even while the grid has focus.
        /// </summary>
        private void FrmComanda_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }

        /// <summary>
        /// Does nothing on an empty grid; otherwise asks for confirmation and acts on the current
        /// row.
        /// </summary>
        private void btnBaixa_Click(object sender, EventArgs e)
        {
            if (gridComanda.RowCount > 0)
            {
                if (MessageBox.Show("Deseja dar baixa nesta comanda? ", "TallaLia!", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    // Cell 1 is conta_mesa_itens_id from the query.
                    Baixar(Convert.ToInt32(gridComanda.CurrentRow.Cells[1].Value.ToString()));

                    MessageBox.Show("Baixa efetuada com sucesso!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // Reload drops the item, since its status is no longer 'N'.
                    CarregaComanda();
                }
                
            }
        }

        /// <summary>
        /// Opens its own connection, sets status_pedido to "F" for the given item id through the
        /// DAO, and shows any error itself instead of throwing.
        /// </summary>
        private void Baixar(int ContaMesaItensId)
        {
                try
                {
                    using (System.Data.SqlClient.SqlConnection wgCon = new ConexaoSql().Open())
                    {
                        ContaMesaItensDAO wgContaMesaItensDAO = new ContaMesaItensDAO(wgCon);

                        ContaMesaItens wgPojoContaMesaItens = new ContaMesaItens();

                        wgPojoContaMesaItens.status_pedido = "F";
                        wgPojoContaMesaItens.conta_mesa_itens_id = ContaMesaItensId;

                        wgContaMesaItensDAO.AtualizarStatusPedido(wgPojoContaMesaItens);
                    }

                }
                catch (Exception ex)
                {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                
                }
            
        }


        /// <summary>
        /// Sends the job to the printer named by Caminho; PrintPage is attached here, so the
        /// document must be new for each call. Errors are shown and not thrown.
        /// </summary>
        private void ImprimeComanda(string Caminho)
        {
            try
            {
                oPrintDocument.PrinterSettings.PrinterName = Caminho;
                oPrintDocument.PrintPage += new PrintPageEventHandler(pdRelatorios_PrintPage);
                oPrintDocument.Print();
                oPrintDocument.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Draws one page: the first page gets the shop, account and title header, then item blocks
        /// fill until the line budget runs out. Each block is name and quantity, plus a notes
        /// heading, the notes and a rule when notes exist, and a blank step.
        /// </summary>
        private void pdRelatorios_PrintPage(object sender, PrintPageEventArgs e)
        {
            float linesPerPage = 0;
            float yPosis = 0;
            int count = 0;

            float leftMargin = 5;

            Pen drawingPen = new Pen(Color.Black, 1);

            Font fonte_NomeEmpresa = null;

            Font fonte_Titulo = null;

            Font fonte = null;

            Font fonteCondensada = new Font("Consolas", 9, FontStyle.Bold);

            fonte_NomeEmpresa = new Font("Consolas", 13, FontStyle.Bold);

            fonte_Titulo = new Font("Consolas", 12, FontStyle.Bold);

            fonteCondensada = new Font("Consolas", 8);

            fonte = new Font("Consolas", 9);

            StringFormat colRight = new StringFormat();
            colRight.Alignment = StringAlignment.Far;
            colRight.LineAlignment = StringAlignment.Far;

            StringFormat colCenter = new StringFormat();
            colCenter.Alignment = StringAlignment.Center;
            colCenter.LineAlignment = StringAlignment.Center;

            count = 0;

            // Incremented before the check, so the first call draws the header.
            PaginaAtual++;

            if (PaginaAtual == 1)
            {
                yPosis = 15;


                e.Graphics.DrawString(UteisEmpresa.NomeEmpresa, fonte_Titulo, Brushes.Black, leftMargin + 4, yPosis, new StringFormat());
                yPosis = yPosis + 15;
                count++;

                e.Graphics.DrawString(UteisEmpresa.Logradouro + " , " + UteisEmpresa.Numero, fonte,
                          Brushes.Black, leftMargin + 4, yPosis, new StringFormat());
                yPosis = yPosis + 15;
                count++;

                e.Graphics.DrawString(UteisEmpresa.Bairro, fonte, Brushes.Black, leftMargin + 4, yPosis, new StringFormat());
                yPosis = yPosis + 15;
                count++;

                e.Graphics.DrawString(UteisEmpresa.Cidade, fonte, Brushes.Black, leftMargin + 4, yPosis, new StringFormat());

                e.Graphics.DrawString(UteisEmpresa.Telefone, fonte, Brushes.Black, leftMargin + 100, yPosis, new StringFormat());
                yPosis = yPosis + 15;
                count++;

                // A row of 47 dashes used as a separator line.
                e.Graphics.DrawString("".PadLeft(47, '-'), fonte, Brushes.Black, leftMargin + 4, yPosis, new StringFormat());
                yPosis = yPosis + 15;
                count++;

                e.Graphics.DrawString("MESA......: " + rmContaMesa.nome_mesa, fonte_Titulo, Brushes.Black, leftMargin + 4, yPosis, new StringFormat());
                yPosis = yPosis + 15;
                count++;

                // Zero-padded to seven digits, e.g. account 42 prints as "0000042".
                e.Graphics.DrawString("CONTA....... : " + rmContaMesa.conta_mesa_id.ToString().PadLeft(7, '0'), fonte, Brushes.Black, leftMargin + 4, yPosis, new StringFormat());
                yPosis = yPosis + 15;
                count++;

                e.Graphics.DrawString("Garçon..... : " + rmContaMesa.vendedor_id.ToString() + " - " + rmContaMesa.nome_vendedor, fonte, Brushes.Black, leftMargin + 4, yPosis, new StringFormat());
                yPosis = yPosis + 15;
                count++;

                e.Graphics.DrawString("Data..... : " + rmContaMesa.data_movimento.ToString(), fonte, Brushes.Black, leftMargin + 4, yPosis, new StringFormat());
                yPosis = yPosis + 15;
                count++;

                e.Graphics.DrawString("".PadLeft(47, '-'), fonte, Brushes.Black, leftMargin + 4, yPosis, new StringFormat());
                yPosis = yPosis + 15;
                count++;

                //Titulo
                e.Graphics.DrawString("***** COMANDA ***** ", fonte_NomeEmpresa, Brushes.Black, leftMargin + 4, yPosis, new StringFormat());
                yPosis = yPosis + 15;
                count++;

                e.Graphics.DrawString("".PadLeft(47, '-'), fonte, Brushes.Black, leftMargin + 4, yPosis, new StringFormat());
                yPosis = yPosis + 15;
                count++;
            }
            else
            {
                // Later pages reserve one line in place of the header.
                count++;
            }
            //------------------------ Cabeçalho ---------------------------


            Rectangle prntArea = e.MarginBounds;

            // Line budget from margin height over body font height, e.g. 900 / 15 gives 60. Lines
            // are still spaced 15 units apart whatever the font.
            linesPerPage = Convert.ToInt32(prntArea.Height / fonte.GetHeight(e.Graphics));

            if (PaginaAtual > 1)
            {
                // Later pages start 30 units down, since yPosis is still 0 here.
                yPosis = yPosis + 30;
            }
            // A block is counted whole, so it can run past the budget by up to four lines before
            // the loop checks again.
            while (count < linesPerPage && LeitorContaMesaItens.Rows.Count > registro_atual)
            {

                string wgNomeProduto = LeitorContaMesaItens.Rows[registro_atual]["nome_produto"].ToString();
                string wgObservacoes = LeitorContaMesaItens.Rows[registro_atual]["observacoes"].ToString();
                decimal wgQuantidade = Convert.ToDecimal(LeitorContaMesaItens.Rows[registro_atual]["quantidade"].ToString());
                
                e.Graphics.DrawString(wgNomeProduto, fonte_Titulo, Brushes.Black, leftMargin + 4, yPosis, new StringFormat());
                yPosis = yPosis + 15;
                count++;

                e.Graphics.DrawString("Quantidade :" + wgQuantidade.ToString("###,##0.00"), fonte_Titulo, Brushes.Black, leftMargin + 4, yPosis, new StringFormat());
                yPosis = yPosis + 15;
                count++;

                // Empty notes print no notes section; a null observacoes value also converts to
                // "".
                if (wgObservacoes != "")
                {
                    e.Graphics.DrawString("--------- OBSERVACOES --------- :", fonte, Brushes.Black, leftMargin + 4, yPosis, new StringFormat());
                    yPosis = yPosis + 15;
                    count++;

                    e.Graphics.DrawString(wgObservacoes, fonte, Brushes.Black, leftMargin + 4, yPosis, new StringFormat());
                    yPosis = yPosis + 15;
                    count++;

                    e.Graphics.DrawString("".PadLeft(47, '-'), fonte, Brushes.Black, leftMargin + 4, yPosis, new StringFormat());
                }                
                // The gap after each block; with notes this also steps past the dash rule drawn at
                // the same height.
                yPosis = yPosis + 15;
                count++;

                registro_atual++;
            }
            // After the header (12 lines) and one block without notes, count is 15; with a budget
            // of 60, 17 > 60 fails, so the job ends on this page.
            if (count + 2 > linesPerPage)
            {
                e.HasMorePages = true;
            }
            else if (NovaImpressao == 0) { e.HasMorePages = false; }
        }

        /// <summary>
        /// Loads the account into rmContaMesa on its own connection; exceptions are swallowed, so
        /// the field keeps its previous value on failure.
        /// </summary>
        private void DadosContaMesa(int IdContaMesa)
        {
            try
            {
                using (System.Data.SqlClient.SqlConnection wgCon = new ConexaoSql().Open())
                {
                    ContaMesaDAO wgContaMesaDAO = new ContaMesaDAO(wgCon);

                    rmContaMesa = wgContaMesaDAO.LocalizarRegistroContaMesaId(IdContaMesa);
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Needs rmContaMesa already loaded, since its id is part of the filter; the result holds
        /// the single selected item.
        /// </summary>
        private void DadosContaMesaItens(int IdContaMesaItens)
        {
            try
            {
                // Both ids are integers formatted into the SQL text.
                string wgsql = "SELECT C.nome_produto , I.quantidade , I.observacoes " +
"" +
" FROM conta_mesa_itens I(NOLOCK) " +
" INNER JOIN produto C (NOLOCK)ON(C.produto_id = I.cardapio_id) " +
" WHERE I.conta_mesa_id = " + rmContaMesa.conta_mesa_id.ToString() + " AND I.conta_mesa_itens_id = " + IdContaMesaItens.ToString() + "";

                LeitorContaMesaItens = UteisForms.getDataTable(wgsql);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// The order matters: the account must be loaded before the item query, and the counters
        /// must be reset before printing.
        /// </summary>
        private void brnImprimir_Click(object sender, EventArgs e)
        {
            if (gridComanda.RowCount > 0)
            {

                int ContaMesaID = Convert.ToInt32(gridComanda.CurrentRow.Cells[0].Value.ToString());
                int IdContaMesaItens = Convert.ToInt32(gridComanda.CurrentRow.Cells[1].Value.ToString());
                // Cell 7 is the printer path. Under the left-join query it can be null, and then
                // ToString gives an empty name.
                string caminho = gridComanda.CurrentRow.Cells[7].Value.ToString();

                DadosContaMesa(ContaMesaID);
                DadosContaMesaItens(IdContaMesaItens);
                PaginaAtual = 0;
                NovaImpressao = 0;
                registro_atual = 0;

                // A new document each time keeps the PrintPage handlers from piling up.
                oPrintDocument = new PrintDocument();

                ImprimeComanda(caminho);
            }
        }

        #endregion

        #region COMPONENTES

        private IContainer components;
        public Panel panel1;
        private Button btnSair;
        private Button brnImprimir;
        private Button btnBaixa;
        private DataGridView gridComanda;

        /// <summary>
        /// Disposes the designer container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid fills the area above a bottom panel holding the three buttons. The form opens
        /// maximized without a control box, and cells use a 26.25 pt font.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle estiloCelula = new DataGridViewCellStyle();
            this.panel1 = new Panel();
            this.btnSair = new Button();
            this.brnImprimir = new Button();
            this.btnBaixa = new Button();
            this.gridComanda = new DataGridView();
            this.panel1.SuspendLayout();
            ((ISupportInitialize)(this.gridComanda)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.panel1.BackColor = SystemColors.ActiveCaption;
            this.panel1.Controls.Add(this.btnSair);
            this.panel1.Controls.Add(this.brnImprimir);
            this.panel1.Controls.Add(this.btnBaixa);
            this.panel1.Location = new Point(0, 477);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(659, 70);
            this.panel1.TabIndex = 2;
            // 
            // btnSair
            // 
            this.btnSair.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnSair.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnSair.ImageAlign = ContentAlignment.BottomCenter;
            this.btnSair.Location = new Point(552, 10);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new Size(95, 48);
            this.btnSair.TabIndex = 43;
            this.btnSair.TabStop = false;
            this.btnSair.Text = "Sair";
            this.btnSair.UseVisualStyleBackColor = true;
            this.btnSair.Click += new EventHandler(this.btnSair_Click);
            // 
            // brnImprimir
            // 
            this.brnImprimir.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.brnImprimir.ImageAlign = ContentAlignment.BottomCenter;
            this.brnImprimir.Location = new Point(136, 10);
            this.brnImprimir.Name = "brnImprimir";
            this.brnImprimir.Size = new Size(95, 48);
            this.brnImprimir.TabIndex = 42;
            this.brnImprimir.TabStop = false;
            this.brnImprimir.Text = "Imprimir";
            this.brnImprimir.UseVisualStyleBackColor = true;
            this.brnImprimir.Click += new EventHandler(this.brnImprimir_Click);
            // 
            // btnBaixa
            // 
            this.btnBaixa.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnBaixa.ImageAlign = ContentAlignment.BottomCenter;
            this.btnBaixa.Location = new Point(12, 10);
            this.btnBaixa.Name = "btnBaixa";
            this.btnBaixa.Size = new Size(95, 48);
            this.btnBaixa.TabIndex = 41;
            this.btnBaixa.TabStop = false;
            this.btnBaixa.Text = "Baixar";
            this.btnBaixa.UseVisualStyleBackColor = true;
            this.btnBaixa.Click += new EventHandler(this.btnBaixa_Click);
            // 
            // gridComanda
            // 
            this.gridComanda.AllowUserToAddRows = false;
            this.gridComanda.AllowUserToDeleteRows = false;
            this.gridComanda.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.gridComanda.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            estiloCelula.Alignment = DataGridViewContentAlignment.MiddleLeft;
            estiloCelula.BackColor = SystemColors.Window;
            estiloCelula.Font = new Font("Microsoft Sans Serif", 26.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            estiloCelula.ForeColor = SystemColors.ControlText;
            estiloCelula.SelectionBackColor = SystemColors.Highlight;
            estiloCelula.SelectionForeColor = SystemColors.HighlightText;
            estiloCelula.WrapMode = DataGridViewTriState.False;
            this.gridComanda.DefaultCellStyle = estiloCelula;
            this.gridComanda.Location = new Point(0, 0);
            this.gridComanda.Name = "gridComanda";
            this.gridComanda.Size = new Size(659, 477);
            this.gridComanda.TabIndex = 3;
            // 
            // FrmComanda
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(659, 551);
            this.ControlBox = false;
            this.Controls.Add(this.gridComanda);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.KeyPreview = true;
            this.Name = "FrmComanda";
            this.WindowState = FormWindowState.Maximized;
            this.Load += new EventHandler(this.FrmComanda_Load);
            this.KeyDown += new KeyEventHandler(this.FrmComanda_KeyDown);
            this.panel1.ResumeLayout(false);
            ((ISupportInitialize)(this.gridComanda)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
#pragma warning restore CS0414
    #endregion
}
