/*
 * Reads a semicolon-separated text file of stock-count lines (barcode; quantity; optional cost),
 * matches each barcode to a registered product, and shows the matched rows in a grid with the item
 * count and total value. The user can edit cost and quantity in the grid and then save every row
 * into the count whose id was passed to the constructor. Import runs from the button handler
 * through importaTxt, which calls insereListaProdutos for each line; that method fills the shared
 * lista, which carregaDados binds, formats and totals. Barcodes with no match are written to a log
 * file and counted in tErro. Saving reads the grid rows rather than lista, so edits made in the
 * grid are what get stored.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Collections;
using System.IO;
using POJOS;
using BLL;
using DAO;
using ZXing;

namespace ESTOQUE
{
    public partial class FrmImportarBalanco : Form
    {
        /// <summary>
        /// The log sits in the application folder and is deleted at the start of each import, so it
        /// only lists the misses from the latest file.
        /// </summary>
        private readonly string LogErroImportacaoBalanco = Application.StartupPath + "\\LogErroImportacaoBalanco.txt";

        private readonly BalancoBll bll = new BalancoBll();
        private readonly ProdutoBll bllProduto = new ProdutoBll();
        /// <summary>
        /// Counts the lines of the current import that matched no product. importaTxt resets it to
        /// zero and insereListaProdutos increments it.
        /// </summary>
        int tErro = 0;
        /// <summary>
        /// Set once in the constructor and written into every row that salvaProduto stores.
        /// </summary>
        private readonly int idBalanco;

        /// <summary>
        /// A scratch object that formataGridDadosProduto replaces for each column before adding it
        /// to al_colunas.
        /// </summary>
        private UTEIS.FormataColunaDataGrid formataColunaDataGrid;
        private readonly List<UTEIS.FormataColunaDataGrid> al_colunas = new List<UTEIS.FormataColunaDataGrid>();
        /// <summary>
        /// Rebuilt by each import and filled by insereListaProdutos, so it must exist before the
        /// read loop starts. salvaProduto sets it to null to clear the grid.
        /// </summary>
        private ArrayList lista;


        public FrmImportarBalanco(int _idBalanco)
        {
            InitializeComponent();
            ctl_balanco_id.Text = _idBalanco.ToString();
            idBalanco = _idBalanco;
        }

        private void ctl_sair_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// A missing file is silently ignored. Each line must have at least two fields. A line with
        /// fewer throws on strSeparado[1], and the catch below then ends the import without loading
        /// the grid.
        /// </summary>
        private void importaTxt(string Caminho)
        {
            int i = 0;
            tErro = 0;

            lista = new ArrayList();

            if (File.Exists(LogErroImportacaoBalanco))
            {
                File.Delete(LogErroImportacaoBalanco);
            }
        
            if (File.Exists(Caminho))
            {
                try
                {

                    using (StreamReader sr = new StreamReader(Caminho, Encoding.Default))
                    {

                        Application.DoEvents();

                        String linha;
                        while ((linha = sr.ReadLine()) != null)
                        {
                            toolStripStatusLabel1.Text = "Importando ... " + i.ToString();

                            string[] strSeparado = linha.Split(';'); // separa por ";"

                            // A third field is taken as the cost. Otherwise "0" is passed, which
                            // insereListaProdutos treats as "use the registered cost". For
                            // example, "7891234567890;12" gives quantity 12 at the product's own
                            // cost.
                            if (strSeparado.Length > 2)
                                insereListaProdutos(strSeparado[0].ToString().Trim(), strSeparado[1].ToString().Trim(), strSeparado[2].ToString().Trim());
                            else
                                insereListaProdutos(strSeparado[0].ToString().Trim(), strSeparado[1].ToString().Trim(), "0");

                          i++;

                        }//while

                    }
                    // Runs after the reader is closed, so the log is complete before it is opened
                    // for the user.
                    if (tErro > 0)
                    {
                        MessageBox.Show("Total de Produtos não encontrados na importação " + tErro.ToString(), "A T E N Ç Ã O ");
                        UTEIS.UteisForms.AbreArquivoLog(LogErroImportacaoBalanco);
                    }

                    // The grid is loaded even when some lines failed, showing only the matched
                    // products.
                    carregaDados(lista);

                }
                catch (Exception ex)
                {
                    MessageBox.Show("Ocorreu um erro durante a importação do arquivo \n" + ex.Message, "A T E N Ç Ã O ");
                }
            }
        }

        /// <summary>
        /// Returns the product id for a barcode, or 0 when none is found or the input cannot be
        /// converted. The caller treats 0 as "not found". A conversion error shows a message box,
        /// and the line is then logged as not found.
        /// </summary>
        private int RetornaIdProduto(string EAN)
        {
            int idProduto = 0;
            try

            {
                // Normalises the code to 14 digits with leading zeros before the lookup, so
                // "7891234567890" becomes "07891234567890". Text that is not numeric throws here.
                string codBarras = Convert.ToDouble(EAN).ToString("00000000000000");
                Produto ProdutoBarras = null;

                ProdutoBarras = bllProduto.LocalizarRegistro(codBarras, "ean_principal", UTEIS.UteisEmpresa.IdEmpresa, false);

                if (ProdutoBarras != null)
                {
                    idProduto = ProdutoBarras.produto_id;
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return idProduto;
        }

        /// <summary>
        /// Uses two lookups: RetornaIdProduto gets the id from the barcode, then the balance layer
        /// loads the full product for its name, barcode and net cost. Only matched products are
        /// appended to lista. An exception shows a message but is not counted in tErro and is not
        /// logged.
        /// </summary>
        private void insereListaProdutos(string Codigo, string Quantidade, string PrecoCusto)
        {
            string descricao = "";
            string CodBarra = "";
            int idProduto = 0;
            decimal VlrCusto = 0;
            decimal qtde = 0;
            decimal subTotal = 0;

            try
            {
                idProduto = RetornaIdProduto(Codigo);

                if (idProduto == 0)
                {
                    UTEIS.UteisForms.ArquivoLog(LogErroImportacaoBalanco, "Produto não Localizado: " + Codigo.ToString() + " Quantidade: " + Quantidade.ToString());
                    tErro++;
                    return;
                }

                BalancoImportacao ProdutoBalanco = null;

                Produto ProdutoRetorno = bll.LocalizarRegistroProduto(idProduto.ToString());

                if (ProdutoRetorno != null)
                {
                    descricao = ProdutoRetorno.nome_produto;
                    // Both "0" and an empty third field fall back to the product's registered net
                    // cost.
                    if (PrecoCusto == "0" || PrecoCusto == "")
                    {
                        VlrCusto = ProdutoRetorno.ProdutoCusto.custo_liquido;
                    }
                    else
                    {
                        VlrCusto = Convert.ToDecimal(PrecoCusto);
                    }
                    qtde = Convert.ToDecimal(Quantidade);
                    CodBarra = ProdutoRetorno.ean_principal.ToString();
                    // For example, a cost of 2.50 and a quantity of 4 give a row total of 10.00.
                    subTotal = VlrCusto * qtde;

                    ProdutoBalanco = new BalancoImportacao();
                    ProdutoBalanco.produto_id = idProduto;
                    ProdutoBalanco.ean = CodBarra;
                    ProdutoBalanco.nome_produto = descricao;
                    ProdutoBalanco.quantidade = qtde;
                    ProdutoBalanco.preco_custo = VlrCusto;
                    ProdutoBalanco.Total = subTotal;

                    lista.Add(ProdutoBalanco);
                }
                else
                {
                    UTEIS.UteisForms.ArquivoLog(LogErroImportacaoBalanco, "Produto não Localizado: " + Codigo.ToString() + " Quantidade: " + Quantidade.ToString());
                    tErro++;

                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }


        }

        /// <summary>
        /// Binding null clears the grid. The formatting and totals steps then run on whatever rows
        /// are left, so the labels return to zero after a save.
        /// </summary>
        private void carregaDados(ArrayList lista)
        {
            gridProdutoPromocao.DataSource = lista;

            formataGridDadosProduto();

            CalculaTotais();

        }

        /// <summary>
        /// Builds six column settings and passes them in this order to formataGrade1. The list is
        /// cleared afterwards so that repeated loads do not add the same columns again.
        /// </summary>
        private void formataGridDadosProduto()
        {
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "CodProd";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            this.al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Cod.Barra";
            formataColunaDataGrid.TamanhoColuna = "120";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            this.al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Descrição do Produto";
            formataColunaDataGrid.TamanhoColuna = "250";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            this.al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Preço Custo ";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            this.al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Quantidade ";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            this.al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Total ";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            this.al_colunas.Add(formataColunaDataGrid);

            UTEIS.UteisForms.formataGrade1(gridProdutoPromocao, this.al_colunas);
            this.al_colunas.Clear();

        }

        /// <summary>
        /// The dialog opens in the configured folder. The import only starts after the user picks a
        /// .txt file and confirms with Yes.
        /// </summary>
        private void ctl_importar_txt_Click(object sender, EventArgs e)
        {
            try
            {
                string Caminho;
                Caminho = POJOS.ConfiguracaoSistema.caminho_balanco;

                openFileDialog1.InitialDirectory = Caminho;
                openFileDialog1.Filter = "txt files (*.txt)|*.txt";
                openFileDialog1.FilterIndex = 1;
                openFileDialog1.FileName = ""; // Limpa o nome do arquivo  
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    Caminho = openFileDialog1.FileName;
                    if (MessageBox.Show("Confirma a importação do arquivo " + Caminho + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    {
                        importaTxt(Caminho);
                    }
                }//openfiledialog
            }


            catch (Exception)
            {
                throw;
            };
        }

        /// <summary>
        /// Recounts everything from the grid rather than from lista, so edited cells are included.
        /// AllowUserToAddRows is off, so no blank new row is counted. An empty grid shows 0 items
        /// and a zero value.
        /// </summary>
        private void CalculaTotais()
        {
            decimal vlrTotInventario = 0;
            decimal Total = 0;
            int totalLinhas = 0;

            foreach (DataGridViewRow dr in gridProdutoPromocao.Rows)
            {
                totalLinhas = totalLinhas + 1;
                // Reads the bound "total" column. Convert.ToDecimal turns a null or empty value
                // into 0.
                Total = Convert.ToDecimal(dr.Cells["total"].Value);
                vlrTotInventario = vlrTotInventario + Total;

            }

            lbl_total_inventario.Text = vlrTotInventario.ToString("##,###,##0.00");
            lbl_total_itens.Text = totalLinhas.ToString();

        }

        /// <summary>
        /// Recomputes the edited row's total from the cells at positions 3 (cost) and 4 (quantity)
        /// and writes it to position 5. This depends on the columns staying in that order. For
        /// example, a cost of 3.00 with a quantity of 5 gives 15.00, and the grand totals are then
        /// refreshed.
        /// </summary>
        private void gridProdutoPromocao_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            decimal custoTabela = Convert.ToDecimal(gridProdutoPromocao.CurrentRow.Cells[3].Value);
            decimal qtde = Convert.ToDecimal(gridProdutoPromocao.CurrentRow.Cells[4].Value);

            decimal vlrSubTotal = custoTabela * qtde;

            gridProdutoPromocao.CurrentRow.Cells[5].Value = vlrSubTotal.ToString("#######0.00");

            CalculaTotais();
        }

        /// <summary>
        /// Checks the count id and the item label before asking for confirmation. Nothing is
        /// written unless the user answers Yes.
        /// </summary>
        private void ctl_salvar_Click(object sender, EventArgs e)
        {
            if (ctl_balanco_id.Text == "")
            {
                MessageBox.Show("Selecione um Balanço !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (lbl_total_itens.Text == "")
            {
                MessageBox.Show("não existe dados a serem importados !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                salvaProduto();
            }


        }

        /// <summary>
        /// Stores each grid row as a new ("incluir") product of the count, using the cost,
        /// quantity, the id given to the constructor and the current user. Cells are read by name,
        /// so the bound property names must stay quantidade, produto_id and preco_custo. If a row
        /// fails, the loop stops there: the rows before it remain saved and the form stays open
        /// showing the message.
        /// </summary>
        private void salvaProduto()
        {
            int produto_id = 0;
            decimal quantidade = 0;
            decimal preco_custo = 0;
            string acao = null;

            BalancoProduto Produto = null;
            try
            {

                foreach (DataGridViewRow dr in gridProdutoPromocao.Rows)
                {
                    var vlrqtde = dr.Cells["quantidade"].Value;
                    var prdId = dr.Cells["produto_id"].Value;
                    object vlrCusto = dr.Cells["preco_custo"].Value;

                    quantidade = Convert.ToDecimal(vlrqtde);
                    produto_id = Convert.ToInt32(prdId);
                    preco_custo = Convert.ToDecimal(vlrCusto);

                    acao = "incluir";

                    Produto = new BalancoProduto();
                    Produto.balanco_id = Convert.ToInt32(idBalanco);
                    Produto.produto_id = produto_id;
                    Produto.preco_custo = preco_custo;
                    Produto.quantidade = quantidade;
                    Produto.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;

                    bll.SalvarRegistroProduto(Produto, acao,this.Name);

                }
                // Clears the shared list and the grid before the success message and before
                // closing the form.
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
    }
}
