/*
 * Checks that the supplier cost of each item on an incoming invoice matches the cost in the
 * caller's purchase order grid before the order counts as validated. The user fills
 * ctl_nfentrada_id directly or through the F2 search on the invoice number field, and the invoice
 * number is then loaded. Confirmar reads the invoice items into ListProdutosNF, and ValidarBaixa
 * compares them with the grid rows by produto_id. Each mismatch is counted and written to a log
 * file. Only a run with no mismatches sets PedidoValidado and closes the form, so the caller reads
 * PedidoValidado after the dialog ends.
 */
using DAO;
using DB;
using FORMSPADRAO;
using ESTOQUE.Properties;
using POJOS;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;
using UTEIS;

namespace ESTOQUE
{
    public partial class FrmPedidoCompraValidarBaixa : Form
    {
        /// <summary>
        /// Holds the invoice items from the latest Confirmar click and is rebuilt on each click;
        /// ValidarBaixa walks through it.
        /// </summary>
        ArrayList ListProdutosNF;
        /// <summary>
        /// The log file sits beside the executable and is deleted at the start of each validation,
        /// so it lists only the current run's mismatches.
        /// </summary>
        readonly string LogValidacaoPedidoCompra = Application.StartupPath + "\\LogValidaPedCompra.txt";
        /// <summary>
        /// The caller's grid must have produto_id, preco_custo_fornecedor, quantidade and
        /// quantidade_embalagem columns, because ValidarBaixa reads them by name.
        /// </summary>
        DataGridView _grid_origem;
        int tErro = 0;
        /// <summary>
        /// Stays false unless a validation finds zero mismatches.
        /// </summary>
        public bool PedidoValidado;

        public FrmPedidoCompraValidarBaixa(DataGridView grid_origem)
        {
            InitializeComponent();
            _grid_origem = grid_origem;
        }

        private void ctl_nfentrada_id_TextChanged(object sender, EventArgs e)
        {
            if (ctl_nfentrada_id.Text != "")
            {
                LocalizarRegistroNF();
            }
        }
        private void LocalizarRegistroNF()
        {
            try
            {
                ConexaoSql conexao = new ConexaoSql();
                using (SqlConnection cn = conexao.Open())
                {
                    NfEntradaDAO nfEntrada = new NfEntradaDAO(cn);
                    NfEntrada _nfEntrada = null;
                    // Non-numeric text makes int.Parse throw inside the try, which shows an error
                    // message; an unknown id clears the invoice number field.
                    _nfEntrada = nfEntrada.LocalizarRegistro(int.Parse(ctl_nfentrada_id.Text));
                    if (_nfEntrada != null)
                    {
                        ctl_numeronf.Text = _nfEntrada.numero_nota .ToString();                        
                    }
                    else
                    {
                        ctl_numeronf.Text = "";                        
                    }
                }
                conexao.Close();
            }
            catch (Exception err)
            {
                MessageBox.Show(" Erro :: " + err.Message);
            }
        }
        private void LocalizarRegistroNFItens()
        {
            try
            {
                // The list is replaced before loading, so a failed query leaves it empty. With an
                // empty id, Convert.ToInt32 throws, an error message appears, and Confirmar then
                // reports that the invoice has no items.
                ListProdutosNF = new ArrayList();
                ConexaoSql conexao = new ConexaoSql();
                using (SqlConnection cn = conexao.Open())
                {
                    NfEntradaItensDAO produto = new NfEntradaItensDAO(cn);
                    foreach (var item in produto.TodosRegistros(Convert.ToInt32(ctl_nfentrada_id.Text)))
                    {
                        ListProdutosNF.Add(item);                        
                    }                   
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(" Erro :: " + err.Message);
            }
        }

        private void ctl_numeronf_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                carregaPesquisaNFEntrada();
            }
        }
        private void carregaPesquisaNFEntrada()
        {
            // camposRetorno maps captions to returned fields, and the seven column formats follow
            // the seven columns of selectTodas in order.
            Hashtable camposRetorno = new Hashtable();
            camposRetorno.Add("ID", "nf_entrada_id");
            camposRetorno.Add("Número NF", "numero_nota");
            camposRetorno.Add("Fornecedor", "nome_pessoa");            

            //Formatar grid
            UTEIS.FormataColunaDataGrid coluna = null;
            List<UTEIS.FormataColunaDataGrid> colunas = new List<UTEIS.FormataColunaDataGrid>();

            coluna = new UTEIS.FormataColunaDataGrid();
            coluna.NomeColuna = "ID";
            coluna.TamanhoColuna = "90";
            coluna.FormatoColuna = "";
            coluna.InvisivelColuna = "";
            coluna.TravarColuna = "";
            coluna.AlinharColuna = "X";
            colunas.Add(coluna);

            coluna = new UTEIS.FormataColunaDataGrid();
            coluna.NomeColuna = "Número NF";
            coluna.TamanhoColuna = "100";
            coluna.FormatoColuna = "";
            coluna.InvisivelColuna = "";
            coluna.TravarColuna = "";
            coluna.AlinharColuna = "";
            colunas.Add(coluna);

            coluna = new UTEIS.FormataColunaDataGrid();
            coluna.NomeColuna = "Mod";
            coluna.TamanhoColuna = "30";
            coluna.FormatoColuna = "";
            coluna.InvisivelColuna = "";
            coluna.TravarColuna = "";
            coluna.AlinharColuna = "";
            colunas.Add(coluna);

            coluna = new UTEIS.FormataColunaDataGrid();
            coluna.NomeColuna = "Fornecedor";
            coluna.TamanhoColuna = "250";
            coluna.FormatoColuna = "";
            coluna.InvisivelColuna = "";
            coluna.TravarColuna = "x";
            coluna.AlinharColuna = "";
            colunas.Add(coluna);

            coluna = new UTEIS.FormataColunaDataGrid();
            coluna.NomeColuna = "ChaveNfe";
            coluna.TamanhoColuna = "200";
            coluna.FormatoColuna = "";
            coluna.InvisivelColuna = "";
            coluna.TravarColuna = "x";
            coluna.AlinharColuna = "";
            colunas.Add(coluna);

            coluna = new UTEIS.FormataColunaDataGrid();
            coluna.NomeColuna = "Data Emissao";
            coluna.TamanhoColuna = "100";
            coluna.FormatoColuna = "";
            coluna.InvisivelColuna = "";
            coluna.TravarColuna = "x";
            coluna.AlinharColuna = "";
            colunas.Add(coluna);

            coluna = new UTEIS.FormataColunaDataGrid();
            coluna.NomeColuna = "Valor Nf";
            coluna.TamanhoColuna = "100";
            coluna.FormatoColuna = "N2";
            coluna.InvisivelColuna = "";
            coluna.TravarColuna = "x";
            coluna.AlinharColuna = "x";
            colunas.Add(coluna);

            string selectTodas = " SELECT a.nf_entrada_id, a.numero_nota, a.modelo, b.nome_pessoa, a.chavenfe, a.data_emissao, a.valor_nf " +
            " FROM nf_entrada a INNER JOIN pessoa b ON a.fornecedor_id = b.pessoa_id  ";

            FrmPesquisaPadrao carregaProduto = new FrmPesquisaPadrao("FrmEtiqueta", "detalhe", camposRetorno, ctl_numeronf.Text, "ID", "NumeroNF",
                                                                     colunas, selectTodas, "NumeroNF", "a.numero_nota", 0, "R", "", true);
            carregaProduto.ShowDialog();
            // The chosen id goes into ctl_nfentrada_id, whose TextChanged handler then fills in
            // the invoice number. An empty selection sets empty text, which the handler ignores,
            // so the number field keeps its value.
            ctl_nfentrada_id.Text = POJOS.ConfiguracaoSistema.CodigoSelecionado;  
            ctl_numeronf.Focus();
        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Returns the number of invoice items whose supplier cost differs from the order grid; a
        /// nonzero count also shows a message and opens the log.
        /// </summary>
        private int ValidarBaixa()
        {
            tErro = 0;
            try
            {
                if (File.Exists(LogValidacaoPedidoCompra))
                {
                    File.Delete(LogValidacaoPedidoCompra);
                }

               
                foreach (NfEntradaItens _NF in ListProdutosNF)
                {
                    int _ID = _NF.produto_id;
                    decimal _PrecoCsto = _NF.preco_custo_fornecedor;

                    decimal _PrecoPedido = 0;
                    // The grid price is read from each row before the id test, so the loop stops
                    // holding the matching row's price. If no row matches, the comparison uses the
                    // last row's price, or 0 when the grid has no rows.
                    foreach (DataGridViewRow item in _grid_origem.Rows)
                    {
                        decimal _qtdeProd = Convert.ToDecimal(item.Cells["quantidade"].Value);
                        decimal _qtdeEmb = Convert.ToDecimal(item.Cells["quantidade_embalagem"].Value);
                        object _ID_Atual = item.Cells["produto_id"].Value;
                        _PrecoPedido = Convert.ToDecimal(item.Cells["preco_custo_fornecedor"].Value.ToString());
                        if (Convert.ToInt32(_ID_Atual.ToString()) == _ID)
                        {
                            break;
                        }
                    }
                    // The costs are compared as exact decimals, so 10.50 equals 10.5, but a
                    // difference of even one cent adds one error for that invoice item.
                    if (_PrecoCsto != _PrecoPedido)
                    {
                        tErro = tErro + 1;
                        // Each mismatch adds one line with the product id, the EAN and both costs.
                        UteisForms.ArquivoLog(LogValidacaoPedidoCompra, "ProdID = " + _NF.produto_id.ToString() + " EAN : " + _NF.ean_principal + " Custo NF: "+_PrecoCsto+ " Custo Pd: "+_PrecoPedido+" - Preço de Custo diverge do pedido !");
                    }
                }

                if (tErro>0)
                {
                    MessageBox.Show("Total de erros na Validação  "+tErro.ToString() , "A T E N Ç Ã O ");
                    UteisForms.AbreArquivoLog(LogValidacaoPedidoCompra);
                }

            }
            catch (Exception)
            {
                throw;
            }

            return tErro;
        }

        private void btnConfirmar_Click(object sender, EventArgs e)
        {
            LocalizarRegistroNFItens();
            // An invoice with no items is refused before validation, and PedidoValidado stays
            // false.
            if (ListProdutosNF==null || ListProdutosNF.Count==0)
            {
                MessageBox.Show("Esta Nota não possui itens !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            else
            {
                // When there are mismatches the form stays open, so the user can pick another
                // invoice or leave with Sair.
                if (ValidarBaixa()==0)
                {
                    PedidoValidado = true;
                    this.Close();
                }
            }
        }
    }
}
