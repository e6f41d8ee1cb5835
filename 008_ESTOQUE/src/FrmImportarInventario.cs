/*
 * Imports a semicolon-separated count file into an inventory, shows the matched products in a grid
 * and then saves each row to the inventory passed to the constructor. The Importar button picks a
 * file and starts a BackgroundWorker. Its DoWork asks for confirmation and runs importaTxt, which
 * sends each line to insereListaProdutos; that method resolves the code through RetornaIdProduto
 * and appends an InventarioImportacao to the shared lista, logging lines it cannot match. A timer
 * copies the worker's progress text into the status bar. RunWorkerCompleted binds lista to the
 * grid and re-enables the buttons, and Salvar writes every grid row through InventarioBll.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using BLL;
using POJOS;
using UTEIS;

namespace ESTOQUE
{
    public class FrmImportarInventario : Form
    {

        //----
        #region DECLARAÇÃO DE CLASSES A SER UTILIZADA

        private readonly string LogErroImportacaoInventario = Application.StartupPath + "\\LogErroImportacaoInventario.txt";
        /// <summary>
        /// Scratch column spec, replaced by a new instance for each column that
        /// formataGridDadosProduto adds to al_colunas.
        /// </summary>
        private FormataColunaDataGrid formataColunaDataGrid;
        private InventarioBll bll = new InventarioBll();
        private ProdutoBll bllProduto = new ProdutoBll();

        /// <summary>
        /// Column specs for one formatting pass; cleared after each pass so that reloading the grid
        /// does not stack duplicate specs.
        /// </summary>
        private List<FormataColunaDataGrid> al_colunas = new List<FormataColunaDataGrid>();
        /// <summary>
        /// Count of lines not matched to a product in the current import, reset by importaTxt and
        /// read by RunWorkerCompleted to choose its message.
        /// </summary>
        private int tErros = 0;
        /// <summary>
        /// Inventory that every saved row is attached to; salvaProduto uses this field, not the
        /// text box.
        /// </summary>
        private readonly int IdInventario;
        /// <summary>
        /// Written on the worker thread and read by timer1_Tick, so the status bar is only updated
        /// from the UI thread.
        /// </summary>
        private string MensagemProcesando = "";
        /// <summary>
        /// Rebuilt by each import, filled on the worker thread, bound to the grid only after the
        /// worker completes, and set to null after a save.
        /// </summary>
        private ArrayList lista;
        /// <summary>
        /// Set from the file dialog before the worker starts; DoWork reads it.
        /// </summary>
        private string caminhoArquivo = "";
        #endregion
        //----

        public FrmImportarInventario(int _IdInventario)
        {
            // Must run first: the controls stay null until InitializeComponent creates them.
            InitializeComponent();
            ctl_inventario_id.Text = _IdInventario.ToString();
            IdInventario = _IdInventario;
        }

        //----
        #region EVENTOS DO FORMULÁRIO

        private void ctl_sair_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Runs on the worker thread. It reads the file with the system default encoding and sends
        /// each line to insereListaProdutos, which fills lista and tErros.
        /// </summary>
        private void importaTxt(string Caminho)
        {
            try
            {
                int cont = 0;
                // Both are reset here so that running the import again starts from an empty result
                // and a zero error count.
                tErros = 0;
                lista = new ArrayList();

                // Deleting the old log leaves only this run's misses in it for AbreArquivoLog to
                // show.
                if (File.Exists(LogErroImportacaoInventario))
                {
                    File.Delete(LogErroImportacaoInventario);
                }

                // A path that does not exist, such as one left over after the dialog was
                // cancelled, reads nothing and leaves lista empty.
                if (File.Exists(Caminho))
                {
                    try
                    {
                        using (StreamReader sr = new StreamReader(Caminho, Encoding.Default))
                        {
                            Application.DoEvents();
                            string linha;
                            while ((linha = sr.ReadLine()) != null)
                            {
                                // Field choice by count: "789;12;a;b;5.50;c" has 6 fields, so it
                                // uses code 789, qty 12 and cost 5.50 (field 4). "789;12;2.10"
                                // uses field 2 as cost. "789;12" gets cost "0.00", which later
                                // falls back to the supplier cost. A line without ';' has no
                                // aDados[1] and throws.
                                string[] aDados = linha.Split(';');
                                MensagemProcesando = "Importando ... Produto : " + aDados[0].ToString().Trim() + "    " + cont.ToString();
                                if (aDados.Length > 5)
                                {
                                    insereListaProdutos(aDados[0].ToString().Trim(), aDados[1].ToString().Trim(), aDados[4].ToString().Trim());
                                }
                                else if (aDados.Length > 2)
                                {
                                    insereListaProdutos(aDados[0].ToString().Trim(), aDados[1].ToString().Trim(), aDados[2].ToString().Trim());
                                }
                                else
                                {
                                    insereListaProdutos(aDados[0].ToString().Trim(), aDados[1].ToString().Trim(), "0.00");
                                }

                                cont++;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception from a line, including a failed number conversion in the
                        // methods below, lands here. Reading stops at that line, but rows already
                        // added to lista are kept.
                        MessageBox.Show("Ocorreu um erro durante a importação do arquivo \n" + ex.Message.ToString(), "A T E N Ç Ã O ");
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

        }

        /// <summary>
        /// Normalises the code to 14 zero-padded digits before the lookup: "789123" becomes
        /// "00000000789123". It returns 0 when no product of the current company has that
        /// ean_principal. Non-numeric text throws FormatException.
        /// </summary>
        private int RetornaIdProduto(string EAN)
        {
            int returnValue = 0;

            try
            {
                string Ean1 = Convert.ToDouble(EAN).ToString("00000000000000");

                Produto p = null;
                p = bllProduto.LocalizarRegistro(Ean1, "ean_principal", UteisEmpresa.IdEmpresa, false);
                if (p != null)
                {
                    returnValue = p.produto_id;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return returnValue;
        }

        /// <summary>
        /// Adds one preview row or logs a miss; a miss increments tErros and adds no row.
        /// </summary>
        private void insereListaProdutos(string Codigo, string Quantidade, string PrecoCusto)
        {
            string Desc = "";
            string Cod1 = "";
            int produto_id = 0;
            decimal cPrecoCusto = 0;
            decimal cQuantidade = 0;
            decimal Total = 0;

            try
            {
                produto_id = RetornaIdProduto(Codigo);
                // A result of 0 means RetornaIdProduto found no product.
                if (produto_id == 0)
                {
                    UteisForms.ArquivoLog(LogErroImportacaoInventario, "Produto não Localizado: " + Codigo.ToString() + " Quantidade: " + Quantidade.ToString());
                    tErros++;
                    return;
                }

                InventarioImportacao ip = null;
                // A second lookup by id through the inventory BLL supplies the name, stored EAN
                // and supplier cost.
                Produto p = bll.LocalizarRegistroProduto(produto_id.ToString());
                if (p != null)
                {
                    Desc = p.nome_produto;
                    // The file's cost and quantity are parsed with the current culture. A zero
                    // cost is replaced by custo_fornecedor1: with file cost 0.00, supplier cost
                    // 3.20 and qty 10, Total is 32.00.
                    cPrecoCusto = Convert.ToDecimal(PrecoCusto);
                    if (cPrecoCusto == 0)
                        cPrecoCusto = p.ProdutoCusto.custo_fornecedor1;

                    cQuantidade = Convert.ToDecimal(Quantidade);
                    // The grid shows the product's stored EAN, not the text from the file.
                    Cod1 = p.ean_principal.ToString();
                    Total = cPrecoCusto * cQuantidade;

                    ip = new InventarioImportacao();
                    ip.produto_id = produto_id;
                    ip.ean = Cod1;
                    ip.nome_produto = Desc;                   
                    ip.quantidade = cQuantidade;
                    ip.preco_custo = cPrecoCusto;
                    ip.Total = Total;
                    lista.Add(ip);

                }
                else
                {
                    UteisForms.ArquivoLog(LogErroImportacaoInventario, "Produto não Localizado: " + Codigo.ToString() + " Quantidade: " + Quantidade.ToString());
                    tErros++;
                }


            }
            catch (Exception ex)
            {
                throw ex;
            }


        }


        #endregion

        #region MÉTODOS
        /// <summary>
        /// Binding null clears the grid, after which CalculaTotais shows 0 items and a zero total.
        /// </summary>
        private void carregaDados(ArrayList lista)
        {
            gridProdutoInventario.DataSource = lista;
            formataGridDadosProduto();


            CalculaTotais();
        }
        /// <summary>
        /// Builds six column specs in the grid's column order and applies them through
        /// UteisForms.formataGrade1.
        /// </summary>
        private void formataGridDadosProduto()
        {
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "CodProd";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Cod.Barra";
            formataColunaDataGrid.TamanhoColuna = "120";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Descrição do Produto";
            formataColunaDataGrid.TamanhoColuna = "250";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Preço Custo ";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Quantidade ";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Total ";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            UteisForms.formataGrade1(gridProdutoInventario, al_colunas);
            // Cleared after use because al_colunas is a field that persists between calls.
            al_colunas.Clear();

        }
        #endregion

        /// <summary>
        /// Buttons stay disabled until RunWorkerCompleted re-enables them, so a second import or a
        /// save cannot start while the worker runs.
        /// </summary>
        private void ctl_importar_txt_Click(object sender, EventArgs e)
        {
            timer1.Enabled = true;
            ctl_importar_txt.Enabled = false;
            ctl_salvar.Enabled = false;
            ctl_sair.Enabled = false;

            this.caminhoArquivo = "";
            // The dialog result is not checked. On cancel, FileName keeps its previous value, and
            // the confirmation in DoWork and File.Exists in importaTxt decide what follows.
            openFileDialog1.ShowDialog(this);
            caminhoArquivo = openFileDialog1.FileName;

            // Run the BackgroundWorker.
            backgroundWorker1.RunWorkerAsync();
        }

        /// <summary>
        /// Counts the grid rows and sums their "total" cells. For rows of 32.00 and 15.50 it shows
        /// 2 items and 47.50, with separators from the current culture.
        /// </summary>
        private void CalculaTotais()
        {
            Decimal Total = 0;
            Decimal Valor = 0;
            int Qtd = 0;
            foreach (DataGridViewRow var in gridProdutoInventario.Rows)
            {
                Qtd += 1;
                Valor = Convert.ToDecimal(var.Cells["total"].Value);
                Total += Valor;
            }

            lbl_total_inventario.Text = Total.ToString("##,###,##0.00");
            lbl_total_itens.Text = Qtd.ToString();
        }
        /// <summary>
        /// Uses column positions 3, 4 and 5 rather than names, so it relies on the bound column
        /// order. A price of 2.50 and qty 4 gives "10.00", stored as text, which CalculaTotais
        /// converts back to a number.
        /// </summary>
        private void gridProdutoPromocao_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            Decimal cPreco = Convert.ToDecimal(gridProdutoInventario.CurrentRow.Cells[3].Value);
            Decimal cQtd = Convert.ToDecimal(gridProdutoInventario.CurrentRow.Cells[4].Value);

            Decimal Total = cPreco * cQtd;
            gridProdutoInventario.CurrentRow.Cells[5].Value = Total.ToString("#######0.00");
            CalculaTotais();
        }
        /// <summary>
        /// Requires an inventory id and a non-empty item count label, then asks for confirmation
        /// before salvaProduto.
        /// </summary>
        private void ctl_salvar_Click(object sender, EventArgs e)
        {
            if (ctl_inventario_id.Text == "")
            {
                MessageBox.Show("Selecione um Balanço !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (lbl_total_itens.Text == "")
            {
                MessageBox.Show("não existe dados a serem importados !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!",
                MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == System.Windows.Forms.DialogResult.Yes)
            {
                salvaProduto();
            }


        }
        /// <summary>
        /// Each grid row is saved with its own SalvarRegistroProduto call using the "incluir"
        /// command. If a call throws, the error is shown and the form stays open; rows saved before
        /// that point are not undone here.
        /// </summary>
        private void salvaProduto()
        {
            int vProdutoId = 0;
            Decimal vQtd = 0;
            Decimal vPrecoCusto = 0;
            string vComando=null;
            InventarioProduto vProdutoInventario = null;
            try
            {
                foreach (DataGridViewRow var in gridProdutoInventario.Rows)
                {
                    object varquantidade = var.Cells["quantidade"].Value;
                    object varproduto_id = var.Cells["produto_id"].Value;
                    object varprecocusto = var.Cells["preco_custo"].Value;

                    vQtd = Convert.ToDecimal(varquantidade);
                    vProdutoId = Convert.ToInt32(varproduto_id);
                    vPrecoCusto = Convert.ToDecimal(varprecocusto);
                   
                    vComando = "incluir";

                    vProdutoInventario = new InventarioProduto();
                    // The inventory id comes from the constructor, so every row goes to the same
                    // inventory.
                    vProdutoInventario.inventario_id = Convert.ToInt32(IdInventario);
                    vProdutoInventario.produto_id = vProdutoId;
                    vProdutoInventario.preco_custo = vPrecoCusto;
                    vProdutoInventario.quantidade = vQtd;
                    vProdutoInventario.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;

                    bll.SalvarRegistroProduto(vProdutoInventario, vComando, this.Name);
                }

                // Clearing lista and rebinding empties the grid before the form closes.
                lista = null;
                carregaDados(lista);
                MessageBox.Show("Importação concluida com sucesso !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Runs on the UI thread while the timer is enabled and mirrors the text the worker last
        /// wrote.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            toolStripStatusLabel1.Text = MensagemProcesando;
        }

        /// <summary>
        /// Runs on the worker thread. Only a Yes on the confirmation starts importaTxt; a No ends
        /// the worker with an empty or previous lista.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                timer1.Enabled = true;
                if (MessageBox.Show("Confirma a importação do arquivo " + caminhoArquivo + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == System.Windows.Forms.DialogResult.Yes)
                {
                    importaTxt(caminhoArquivo);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }


        }

        /// <summary>
        /// Checks run in order: cancelled, then error, then the error count. Only the last path
        /// rebinds the grid.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                this.timer1.Enabled = false;
                MensagemProcesando = "Processo cancelado pelo Usuário!";
                return;
            }

            if (e.Error != null)
            {
                this.timer1.Enabled = false;
                MensagemProcesando = "Aconteceu um erro durante a execução do processo!";
                ctl_importar_txt.Enabled = true;
                ctl_salvar.Enabled = true;
                ctl_sair.Enabled = true;
                return;
            }

            // A non-zero count opens the log that insereListaProdutos wrote, so the user can see
            // which codes were not found.
            if (tErros > 0)
            {
                MessageBox.Show("Operaçaõ concluída com erro(s)!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                UteisForms.AbreArquivoLog(LogErroImportacaoInventario);
            }
            else
            {
                MessageBox.Show("Tarefa Concluida com sucesso", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            MensagemProcesando = "";
            ctl_importar_txt.Enabled = true;
            ctl_salvar.Enabled = true;
            ctl_sair.Enabled = true;
            timer1.Enabled = false;
            // Binds the list only after the worker has finished filling it.
            carregaDados(lista);
        }

        #region DESIGNER

        /// <summary>
        /// Owns timer1, which is created with this container, so Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button ctl_sair;
        private System.Windows.Forms.Button ctl_salvar;
        private System.Windows.Forms.Button ctl_importar_txt;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage TabPagProdutos;
        private System.Windows.Forms.Label lbl_total_itens;
        private System.Windows.Forms.Label lbl_total_inventario;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DataGridView gridProdutoInventario;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.TextBox ctl_inventario_id;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Timer timer1;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;

        /// <summary>
        /// Disposes the components container before the base form's own cleanup.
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
        /// Layout and event wiring for the buttons, grid, timer and worker. The grid has
        /// AllowUserToAddRows false, so CalculaTotais and salvaProduto see only data rows.
        /// ControlBox is false, so the form closes only through Sair or after a save.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmImportarInventario));
            this.ctl_sair = new System.Windows.Forms.Button();
            this.ctl_salvar = new System.Windows.Forms.Button();
            this.ctl_importar_txt = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.TabPagProdutos = new System.Windows.Forms.TabPage();
            this.lbl_total_itens = new System.Windows.Forms.Label();
            this.lbl_total_inventario = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.gridProdutoInventario = new System.Windows.Forms.DataGridView();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.ctl_inventario_id = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.tabControl1.SuspendLayout();
            this.TabPagProdutos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridProdutoInventario)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ctl_sair
            // 
            this.ctl_sair.Image = ((System.Drawing.Image)(resources.GetObject("ctl_sair.Image")));
            this.ctl_sair.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ctl_sair.Location = new System.Drawing.Point(722, 544);
            this.ctl_sair.Name = "ctl_sair";
            this.ctl_sair.Size = new System.Drawing.Size(93, 39);
            this.ctl_sair.TabIndex = 50;
            this.ctl_sair.TabStop = false;
            this.ctl_sair.Text = "Sair";
            this.ctl_sair.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ctl_sair.UseVisualStyleBackColor = true;
            this.ctl_sair.Click += new System.EventHandler(this.ctl_sair_Click);
            // 
            // ctl_salvar
            // 
            this.ctl_salvar.Image = ((System.Drawing.Image)(resources.GetObject("ctl_salvar.Image")));
            this.ctl_salvar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ctl_salvar.Location = new System.Drawing.Point(115, 544);
            this.ctl_salvar.Name = "ctl_salvar";
            this.ctl_salvar.Size = new System.Drawing.Size(93, 39);
            this.ctl_salvar.TabIndex = 49;
            this.ctl_salvar.TabStop = false;
            this.ctl_salvar.Text = "Salvar";
            this.ctl_salvar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ctl_salvar.UseVisualStyleBackColor = true;
            this.ctl_salvar.Click += new System.EventHandler(this.ctl_salvar_Click);
            // 
            // ctl_importar_txt
            // 
            this.ctl_importar_txt.Image = ((System.Drawing.Image)(resources.GetObject("ctl_importar_txt.Image")));
            this.ctl_importar_txt.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ctl_importar_txt.Location = new System.Drawing.Point(16, 544);
            this.ctl_importar_txt.Name = "ctl_importar_txt";
            this.ctl_importar_txt.Size = new System.Drawing.Size(93, 39);
            this.ctl_importar_txt.TabIndex = 48;
            this.ctl_importar_txt.TabStop = false;
            this.ctl_importar_txt.Text = "Importar";
            this.ctl_importar_txt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ctl_importar_txt.UseVisualStyleBackColor = true;
            this.ctl_importar_txt.Click += new System.EventHandler(this.ctl_importar_txt_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.TabPagProdutos);
            this.tabControl1.Location = new System.Drawing.Point(12, 36);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(807, 494);
            this.tabControl1.TabIndex = 47;
            // 
            // TabPagProdutos
            // 
            this.TabPagProdutos.Controls.Add(this.lbl_total_itens);
            this.TabPagProdutos.Controls.Add(this.lbl_total_inventario);
            this.TabPagProdutos.Controls.Add(this.label3);
            this.TabPagProdutos.Controls.Add(this.label2);
            this.TabPagProdutos.Controls.Add(this.gridProdutoInventario);
            this.TabPagProdutos.Location = new System.Drawing.Point(4, 22);
            this.TabPagProdutos.Name = "TabPagProdutos";
            this.TabPagProdutos.Padding = new System.Windows.Forms.Padding(3);
            this.TabPagProdutos.Size = new System.Drawing.Size(799, 468);
            this.TabPagProdutos.TabIndex = 0;
            this.TabPagProdutos.Text = "Produtos";
            this.TabPagProdutos.UseVisualStyleBackColor = true;
            // 
            // lbl_total_itens
            // 
            this.lbl_total_itens.AutoSize = true;
            this.lbl_total_itens.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_total_itens.Location = new System.Drawing.Point(155, 440);
            this.lbl_total_itens.Name = "lbl_total_itens";
            this.lbl_total_itens.Size = new System.Drawing.Size(17, 17);
            this.lbl_total_itens.TabIndex = 99;
            this.lbl_total_itens.Text = "0";
            // 
            // lbl_total_inventario
            // 
            this.lbl_total_inventario.AutoSize = true;
            this.lbl_total_inventario.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_total_inventario.Location = new System.Drawing.Point(674, 440);
            this.lbl_total_inventario.Name = "lbl_total_inventario";
            this.lbl_total_inventario.Size = new System.Drawing.Size(40, 17);
            this.lbl_total_inventario.TabIndex = 98;
            this.lbl_total_inventario.Text = "0,00";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(429, 440);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(193, 17);
            this.label3.TabIndex = 97;
            this.label3.Text = "Valor Total do Inventário:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(16, 440);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(113, 17);
            this.label2.TabIndex = 96;
            this.label2.Text = "Total de Itens:";
            // 
            // gridProdutoInventario
            // 
            this.gridProdutoInventario.AllowUserToAddRows = false;
            this.gridProdutoInventario.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridProdutoInventario.Location = new System.Drawing.Point(6, 6);
            this.gridProdutoInventario.Name = "gridProdutoInventario";
            this.gridProdutoInventario.Size = new System.Drawing.Size(777, 414);
            this.gridProdutoInventario.TabIndex = 95;
            this.gridProdutoInventario.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridProdutoPromocao_CellEndEdit);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 588);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(839, 22);
            this.statusStrip1.TabIndex = 51;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(0, 17);
            // 
            // ctl_inventario_id
            // 
            this.ctl_inventario_id.Enabled = false;
            this.ctl_inventario_id.Location = new System.Drawing.Point(738, 10);
            this.ctl_inventario_id.Name = "ctl_inventario_id";
            this.ctl_inventario_id.Size = new System.Drawing.Size(48, 20);
            this.ctl_inventario_id.TabIndex = 52;
            this.ctl_inventario_id.Tag = "0";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(657, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(75, 13);
            this.label1.TabIndex = 53;
            this.label1.Text = "Inventário Id. :";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // FrmImportarInventario
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(839, 610);
            this.ControlBox = false;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ctl_inventario_id);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.ctl_sair);
            this.Controls.Add(this.ctl_salvar);
            this.Controls.Add(this.ctl_importar_txt);
            this.Controls.Add(this.tabControl1);
            this.KeyPreview = true;
            this.Name = "FrmImportarInventario";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Importar Inventário";
            this.tabControl1.ResumeLayout(false);
            this.TabPagProdutos.ResumeLayout(false);
            this.TabPagProdutos.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridProdutoInventario)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
