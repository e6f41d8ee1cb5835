/*
 * Builds a list of shelf and product labels and prints it on a roll printer, on A4 sheets or on a
 * thermal printer. Products enter the list one at a time (by id, EAN or search dialog), from all
 * items of an inbound invoice, or from a handheld collector import. Entries are refused when the
 * same product id is already listed. Every path works the same way: it writes a product id into
 * ctl_produto_id, which fires a database lookup that fills the form's display fields. An Etiqueta
 * is then built from those fields, with any active promotion price taking the place of the sale
 * price. The shared listaEtiqueta is rebound to gridEtiquetas after each change, and
 * btnImprimir_Click picks a print routine from the output mode and printer language options.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.SqlClient;
using POJOS;
using DB;
using DAO;
using BLL;
using UTEIS;
using FORMSPADRAO;
using System.Drawing.Printing;

namespace ESTOQUE
{
    public partial class FrmEtiqueta : Form
    {
        /// <summary>
        /// Controls created by InitializeComponent. lblMensagens is the only public one, so other
        /// code can show messages on this form.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.DataGridView gridEtiquetas;
        private System.Windows.Forms.TabControl tabPesquisa;
        private System.Windows.Forms.TabPage tbPageProdutos;
        private System.Windows.Forms.TabPage tbPageNotasFiscais;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.TextBox ctl_ean_principal;
        private System.Windows.Forms.TextBox ctl_nome_produto;
        private System.Windows.Forms.Label lbl_nome_produto;
        private System.Windows.Forms.TextBox ctl_produto_id;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.TextBox ctl_numeronf;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox ctl_nfentrada_id;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button ctl_adicionar;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem incluirToolStripMenuItem;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.TabPage tabPageImpressão;
        private System.Windows.Forms.ComboBox ctl_modelo_etiqueta;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnImprimir;
        private System.Windows.Forms.Label ctl_preco_venda;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label ctl_referencia;
        private System.Windows.Forms.Label lbl_impressora_gondola;
        private System.Windows.Forms.GroupBox gbLinguagem;
        private System.Windows.Forms.RadioButton ctl_pplb;
        private System.Windows.Forms.RadioButton ctl_ppla;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton ctl_impressao_a4;
        private System.Windows.Forms.RadioButton ctl_impressao_bobina;
        private System.Windows.Forms.TabPage tabProdutosAlterados;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.DataGridView gridCarga;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox ctl_quantidade;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.RadioButton ctl_EZPL;
        private System.Windows.Forms.Label ctl_desconto_embalagem;
        private System.Windows.Forms.Label ctl_quantidade_embalagem;
        private System.Windows.Forms.Label ctl_preco_atacado;
        private System.Windows.Forms.ComboBox ctl_impressora_gondola;
        private System.Windows.Forms.RadioButton ctl_impressora_termica;
        private System.Windows.Forms.RadioButton ctl_ZPL;
        private System.Windows.Forms.CheckBox ctl_nao_imprimir_preco;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.TabPage tabComando;
        private System.Windows.Forms.RichTextBox ctl_observacao;
        private System.Windows.Forms.TextBox ctl_tamanho_descricao;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox ctl_descricao_quebra_linha;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label ctl_preco_venda2;
        private System.Windows.Forms.Button btnImportarColetor;
        public System.Windows.Forms.Label lblMensagens;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.ComboBox ctl_secao_id;
        private System.Windows.Forms.Label lblSecao;

        /// <summary>
        /// Text file kept beside the executable for roll-printer label output; the Load handler
        /// passes it to ApagaArquivo before any printing happens.
        /// </summary>
        readonly String ArquivoTXT = Application.StartupPath + @"\gondola.txt";  // arquivo da etiqueta de gondola
        /// <summary>
        /// Product business object shared by the id lookup and the EAN lookup.
        /// </summary>
        readonly ProdutoBll bll = new ProdutoBll();
        /// <summary>
        /// Product ids of the chosen inbound invoice, stored as strings. LocalizarRegistroNFItens
        /// replaces it on every call and button2_Click walks it.
        /// </summary>
        ArrayList ListProdutosNF = new ArrayList();

        /// <summary>
        /// Labels waiting to print and the data source of gridEtiquetas. The reference never
        /// changes, so each rebind in atulizaGradeEtiquetas points the grid back at this same list.
        /// </summary>
        readonly List<POJOS.Etiqueta> listaEtiqueta = new List<POJOS.Etiqueta>();
        /// <summary>
        /// Opens the form with labels supplied by the caller. CarregaLista runs after
        /// InitializeComponent because it needs the controls to exist.
        /// </summary>
        public FrmEtiqueta(List<POJOS.Etiqueta> _lista)
        {
            InitializeComponent();
            CarregaLista(_lista);
        }

        /// <summary>
        /// Opens the form with an empty label list; labels are then added through the tabs.
        /// </summary>
        public FrmEtiqueta()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills the section combo from the secao table, sorted by name. Any error is shown in a
        /// message box and is not rethrown.
        /// </summary>
        private void carregaCombo()
        {
            try
            {
                // The helper returns the combo it filled, and that return value is stored back in
                // the field.
                this.ctl_secao_id = UTEIS.UteisForms.carregaCombo(" SELECT secao_id , nome_secao   FROM secao (NOLOCK) ORDER BY nome_secao" , this.ctl_secao_id, "secao_id", "nome_secao");
                // An index of -1 leaves no section selected after loading.
                this.ctl_secao_id.SelectedIndex = -1;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Every non-empty change of the product id runs a lookup. Code that sets
        /// ctl_produto_id.Text depends on this to fill the display fields before it reads them.
        /// Clearing the box to "" does not start a lookup.
        /// </summary>
        private void ctl_produto_id_TextChanged(object sender, EventArgs e)
        {
            if (ctl_produto_id.Text != "")
            {
                LocalizarRegistro();
            }
        }

        /// <summary>
        /// Resets only these four fields. The second price, wholesale price and pack-discount
        /// labels change only when a lookup finds a product.
        /// </summary>
        private void LimpaCampos()
        {
            ctl_ean_principal.Text = "";
            ctl_referencia.Text = "";
            ctl_preco_venda.Text = "";
            ctl_nome_produto.Text = "";
        }

        /// <summary>
        /// Imports counted products from the collector dialog and adds one label per product that
        /// is not yet listed. The quantity for each label comes from the collector.
        /// </summary>
        private void ImportarDadosColetor()
        {

            if (MessageBox.Show("Desja importar dados do COLETOR  ? ", "Diamante Retaguarda", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Modal dialog; its listaRetorno is read only after ShowDialog returns, and a null
                // return adds nothing.
                FrmBaixarDadosColetor __form = new FrmBaixarDadosColetor(0, "COTACAO");
                __form.ShowDialog();
                ArrayList __lista = __form.listaRetorno;
                if (__lista != null)
                {
                    // Each item is cast to BalancoProduto; CotacaoProduto only carries the id and
                    // quantity into the text boxes.
                    foreach (BalancoProduto _produto in __lista)
                    {
                        CotacaoProduto cotacao = new CotacaoProduto();
                        cotacao.quantidade = _produto.quantidade;
                        cotacao.produto_id = _produto.produto_id;
                        POJOS.Etiqueta etiqueta = null;
                        // Assigning the id fires ctl_produto_id_TextChanged, which looks the
                        // product up and fills the name, EAN and price fields that are read below.
                        ctl_produto_id.Text = cotacao.produto_id.ToString();
                        ctl_quantidade.Text = cotacao.quantidade.ToString();
                        // True means the id is not yet in the list; products already listed are
                        // skipped without any message.
                        if (VerificaProdutoNaGrade(listaEtiqueta, Convert.ToInt32(ctl_produto_id.Text)))
                        {
                            // Captured before any promotion overwrite, so PrecoNormal always holds
                            // the catalogue price. If the lookup found nothing, the price text is
                            // empty and this conversion throws; this method has no catch.
                            decimal _preco_normal = Convert.ToDecimal(ctl_preco_venda.Text);
                            decimal _preco_promocao;
                            _preco_promocao = 0;
                            Promocao _promocao = UTEIS.UteisNFCe.produtoPromocao(Convert.ToInt32(ctl_produto_id.Text));
                            if (_promocao != null)
                            {
                                _preco_promocao = _promocao.Preco;
                            }
                            // A promotion counts only when its price is above zero. The displayed
                            // price is then replaced, e.g. 9.9 becomes "9.90" with the current
                            // culture's separators.
                            if (_preco_promocao > 0)
                            {
                                ctl_preco_venda.Text = _preco_promocao.ToString("##,##0.00");
                            }
                            etiqueta = new Etiqueta();
                            etiqueta.produto_id = Convert.ToInt32(ctl_produto_id.Text);
                            etiqueta.ean_principal = ctl_ean_principal.Text;
                            etiqueta.referencia = ctl_referencia.Text;
                            etiqueta.nome_produto = ctl_nome_produto.Text;
                            etiqueta.PrecoVenda = this.ctl_preco_venda.Text;
                            etiqueta.PrecoVenda2 = this.ctl_preco_venda2.Text;
                            etiqueta.quantidade = Convert.ToInt32(ctl_quantidade.Text);
                            // Unlike ctl_adicionar_Click, this uses the default decimal ToString
                            // with no format pattern.
                            etiqueta.PrecoNormal = _preco_normal.ToString();
                            etiqueta.QuantidadeDesconto = ctl_quantidade_embalagem.Text;
                            etiqueta.DescontoEmbalagem = ctl_desconto_embalagem.Text;
                            etiqueta.PrecoAtacado = ctl_preco_atacado.Text;
                            listaEtiqueta.Add(etiqueta);
                            // Rebinding also clears the input fields, so the next loop pass starts
                            // from empty fields.
                            atulizaGradeEtiquetas();
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Adds every installed printer name to the roll-printer combo. FrmEtiqueta_Load calls this
        /// before carregaConfig.
        /// </summary>
        private void carregaImpressoras()
        {
            foreach (string impressorasInstaladas in PrinterSettings.InstalledPrinters)
            {
                ctl_impressora_gondola.Items.Add(impressorasInstaladas);
            }
        }

        /// <summary>
        /// Applies the saved roll-printer language and printer name from the company's
        /// configuration rows. Parameter names are trimmed before comparison; values must match
        /// exactly.
        /// </summary>
        private void carregaConfig()
        {
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    ConfiguracaoSistemaDAO dao = new ConfiguracaoSistemaDAO(conn);
                    var lista = dao.TodosRegistros(UteisEmpresa.IdEmpresa);
                    foreach (ConfiguracaoSistema config in lista)
                    {
                        // Only PPLA, PPLB, EZPL and ZPL select a language button; any other value
                        // leaves the current choice unchanged.
                        if (config.Parametro.Trim() == "impressora_gondola_liguagem")
                        {
                            string _linguagem = config.ValorParametro;
                            if (_linguagem == "PPLA")
                            {
                                ctl_ppla.Checked = true;
                            }
                            else if (_linguagem == "PPLB")
                            {
                                ctl_pplb.Checked = true;
                            }
                            else if (_linguagem == "EZPL")
                            {
                                ctl_EZPL.Checked = true;
                            }
                            else if (_linguagem == "ZPL")
                            {
                                ctl_ZPL.Checked = true;
                            }
                        }
                        // Sets the combo text directly, so a name that is not among the installed
                        // printers can still show. If several rows match, the last one wins.
                        if (config.Parametro.Trim() == "impressora_gondola")
                        {
                            ctl_impressora_gondola.Text = config.ValorParametro;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Looks the product up by id for the current company and copies its name, codes, prices
        /// and pack-discount values into the display fields.
        /// </summary>
        private void LocalizarRegistro()
        {
            // The Tag is reset to "0" before every lookup.
            ctl_produto_id.Tag = "0";
            try
            {
                string _codigo = ctl_produto_id.Text;
                // Clears any earlier message, such as a promotion notice, before the new product
                // is shown.
                lblMensagens.Text = "";
                POJOS.Produto produto = null;
                // Fields are cleared first, so an id with no product leaves the name, EAN,
                // reference and sale price empty rather than showing the previous product.
                LimpaCampos();
                produto = bll.LocalizarRegistro(_codigo, "produto_id", UteisEmpresa.IdEmpresa, false);
                if (produto != null)
                {
                    this.ctl_nome_produto.Text = produto.nome_produto;
                    this.ctl_ean_principal.Text = produto.ean_principal;
                    this.ctl_referencia.Text = produto.referencia;
                    // Prices use the default decimal ToString; the add paths read these back with
                    // Convert.ToDecimal under the same culture.
                    this.ctl_preco_venda.Text = produto.ProdutoCusto.preco_venda.ToString();
                    this.ctl_preco_venda2.Text = produto.ProdutoCusto.preco_venda2.ToString();
                    this.ctl_preco_atacado.Text = produto.ProdutoCusto.preco_atacado.ToString();
                    this.ctl_quantidade_embalagem.Text = produto.quantidade_desconto.ToString();
                    this.ctl_desconto_embalagem.Text = produto.desconto_por_quantidade.ToString();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Adds the product currently loaded in the fields as one label. The requested quantity
        /// comes from ctl_quantidade. The EAN Return handler also calls this directly with null
        /// arguments.
        /// </summary>
        private void ctl_adicionar_Click(object sender, EventArgs e)
        {
            if (ctl_produto_id.Text != "")
            {
                // VerificaProdutoNaGrade returns true for a new product, so false here means the
                // id is already listed.
                if (!VerificaProdutoNaGrade(listaEtiqueta, Convert.ToInt32(ctl_produto_id.Text)))
                {
                    MessageBox.Show("Produto já adicionado na lista !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    // Parsed from the looked-up price. An id with no product leaves this empty, so
                    // the conversion throws and the exception leaves this handler.
                    decimal _precovenda_normal = Convert.ToDecimal(ctl_preco_venda.Text);
                    decimal _preco_promocao;
                    _preco_promocao = 0;
                    Promocao _promocao = UTEIS.UteisNFCe.produtoPromocao(Convert.ToInt32(ctl_produto_id.Text));
                    if (_promocao != null)
                    {
                        _preco_promocao = _promocao.Preco;
                    }
                    // With a positive promotion price, the label's PrecoVenda becomes the
                    // promotion price and a notice naming the EAN is shown. PrecoNormal keeps the
                    // catalogue price.
                    if (_preco_promocao > 0)
                    {
                        ctl_preco_venda.Text = _preco_promocao.ToString("##,##0.00");
                        lblMensagens.Text = this.ctl_ean_principal.Text + " - Produto em Promoção !";
                    }
                    Etiqueta etiqueta = new Etiqueta();
                    etiqueta.produto_id = Convert.ToInt32(ctl_produto_id.Text);
                    etiqueta.ean_principal = ctl_ean_principal.Text;
                    etiqueta.referencia = ctl_referencia.Text;
                    etiqueta.nome_produto = ctl_nome_produto.Text;
                    // ctl_quantidade must hold an integer; text such as "2,5" throws here.
                    etiqueta.quantidade = Convert.ToInt32(ctl_quantidade.Text);
                    etiqueta.PrecoVenda = this.ctl_preco_venda.Text;
                    // Formatted with grouping and two decimals, e.g. 1234.5 gives 1,234.50 with
                    // the current culture's separators.
                    etiqueta.PrecoNormal = _precovenda_normal.ToString("###,##0.00"); 
                    etiqueta.QuantidadeDesconto = ctl_quantidade_embalagem.Text;
                    etiqueta.DescontoEmbalagem = ctl_desconto_embalagem.Text;
                    etiqueta.PrecoAtacado = ctl_preco_atacado.Text;
                    etiqueta.PrecoVenda2 = this.ctl_preco_venda2.Text;
                    listaEtiqueta.Add(etiqueta);
                    // Rebinds the grid and clears the inputs, ready for the next product.
                    atulizaGradeEtiquetas();
                }
            }
            else
            {
                MessageBox.Show("Selecione um Produto !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Returns true when IdProduto is not yet in Lista, i.e. the product may be added. On an
        /// empty list only id 0 is refused; on a non-empty list the result is false only if some
        /// entry has the same id. With ids 5 and 7 listed, 7 gives false and 9 gives true.
        /// </summary>
        private bool VerificaProdutoNaGrade(List<Etiqueta> Lista, int IdProduto)
        {
            bool novo = true;
            if (Lista.Count == 0)
            {
                if (IdProduto.ToString() == "0")
                {
                    return false;
                }
            }
            else
            {
                foreach (Etiqueta etq in Lista)
                {
                    // Ids are compared through their string forms, which for two ints gives the
                    // same result as comparing the numbers.
                    if (etq.produto_id.ToString() == IdProduto.ToString())
                    {
                        novo = false;
                        break;
                    }
                }
            }
            return novo;
        }

        /// <summary>
        /// F2 opens the product search. Return looks the product up by EAN and, when found, adds it
        /// as a label at once.
        /// </summary>
        private void ctl_ean_principal_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                carregaPesquisaProduto();
            }
            if (e.KeyCode == Keys.Return)
            {
                // Cleared first so that an EAN with no match leaves the id empty and the add step
                // below is skipped.
                ctl_produto_id.Text = "";
                if (ctl_ean_principal.Text == "")
                {
                    return;
                }
                try
                {
                    // The EAN is read as a number and written back zero-padded to 14 digits, e.g.
                    // 7891234567890 becomes 07891234567890. Non-numeric text throws and is
                    // reported by the catch.
                    string _eanPesquisa = Convert.ToDouble(ctl_ean_principal.Text).ToString("00000000000000");
                    POJOS.Produto produto = null;                
                    produto = bll.LocalizarRegistro(_eanPesquisa, "ean_principal" , UteisEmpresa.IdEmpresa,true);
                    if (produto != null)
                    {
                        // Setting the id fires the id lookup, which fills the fields that
                        // ctl_adicionar_Click then reads.
                        ctl_produto_id.Text = produto.produto_id.ToString();
                    }

                    if (ctl_produto_id.Text != "")
                    {
                        ctl_adicionar_Click(null, null);
                        // Focus goes back to the EAN box so the next code can be scanned or typed
                        // right away.
                        ctl_ean_principal.Focus();
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// F2 always opens the search. Return opens it only while the EAN box is empty.
        /// </summary>
        private void ctl_nome_produto_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                carregaPesquisaProduto();
            }
            if (e.KeyCode == Keys.Return)
            {
                if (ctl_ean_principal.Text == "")
                {
                    carregaPesquisaProduto();
                }
            }
        }
        
        
        /// <summary>
        /// Opens the generic search dialog on active products, with the typed name as the starting
        /// filter. The chosen code is then written into ctl_produto_id.
        /// </summary>
        private void carregaPesquisaProduto()
        {
            // Maps the search options offered to the user to the database columns they filter on.
            Hashtable parametros = new Hashtable();
            parametros.Add("Código", "produto_id");
            parametros.Add("EAN", "ean_principal");
            parametros.Add("Descrição", "nome_produto");

            FormataColunaDataGrid coluna = null;
            List<FormataColunaDataGrid> listaRetorno = new List<FormataColunaDataGrid>();
            coluna = new FormataColunaDataGrid();
            coluna.NomeColuna = "Id";
            coluna.TamanhoColuna = "90";
            coluna.FormatoColuna = "";
            coluna.InvisivelColuna = "";
            coluna.TravarColuna = "";
            coluna.AlinharColuna = "X";
            listaRetorno.Add(coluna);

            coluna = new FormataColunaDataGrid();
            coluna.NomeColuna = "EAN";
            coluna.TamanhoColuna = "150";
            coluna.FormatoColuna = "";
            coluna.InvisivelColuna = "";
            coluna.TravarColuna = "";
            coluna.AlinharColuna = "";
            listaRetorno.Add(coluna);

            coluna = new FormataColunaDataGrid();
            coluna.NomeColuna = "Descrição";
            coluna.TamanhoColuna = "400";
            coluna.FormatoColuna = "";
            coluna.InvisivelColuna = "";
            coluna.TravarColuna = "";
            coluna.AlinharColuna = "";
            listaRetorno.Add(coluna);

            // Only rows with inactive flag 'N' are offered.
            string sql = " SELECT produto_id , ean_principal,  nome_produto FROM produto  (NOLOCK)  WHERE inativo = 'N' ";

            FrmPesquisaPadrao formPesq = new FrmPesquisaPadrao("FrmEtiqueta", "detalhe", parametros, this.ctl_nome_produto.Text, "Código Produto", "produto", listaRetorno, sql, "Descrição", "nome_produto",0,"R" , "", true);
            formPesq.ShowDialog();

            // The selection comes back through the static CodigoSelecionado after the modal dialog
            // closes. Writing it into the id box starts the product lookup.
            this.ctl_produto_id.Text = POJOS.ConfiguracaoSistema.CodigoSelecionado ;
            this.ctl_produto_id.Focus();
        }

        /// <summary>
        /// Sets headers, widths and flags for the eleven label grid columns. atulizaGradeEtiquetas
        /// calls it after every rebind, because resetting DataSource rebuilds the columns.
        /// </summary>
        private void formatGridEtiqueta()
        {
            FormataColunaDataGrid coluna = null;
            List<FormataColunaDataGrid> listaRetorno = new List<FormataColunaDataGrid>();
            coluna = new FormataColunaDataGrid();
            coluna.NomeColuna = "Codigo";
            coluna.TamanhoColuna = "90";
            coluna.FormatoColuna = "";
            coluna.InvisivelColuna = "";
            coluna.TravarColuna = "x";
            coluna.AlinharColuna = "X";
            listaRetorno.Add(coluna);

            coluna = new FormataColunaDataGrid();
            coluna.NomeColuna = "EAN";
            coluna.TamanhoColuna = "90";
            coluna.FormatoColuna = "";
            coluna.InvisivelColuna = "";
            coluna.TravarColuna = "x";
            coluna.AlinharColuna = "X";
            listaRetorno.Add(coluna);

            coluna = new FormataColunaDataGrid();
            coluna.NomeColuna = "Referencia";
            coluna.TamanhoColuna = "90";
            coluna.FormatoColuna = "";
            coluna.InvisivelColuna = "";
            coluna.TravarColuna = "x";
            coluna.AlinharColuna = "X";
            listaRetorno.Add(coluna);

            coluna = new FormataColunaDataGrid();
            coluna.NomeColuna = "Descrição do Produto";
            coluna.TamanhoColuna = "300";
            coluna.FormatoColuna = "";
            coluna.InvisivelColuna = "";
            coluna.TravarColuna = "x";
            coluna.AlinharColuna = "";
            listaRetorno.Add(coluna);

            coluna = new FormataColunaDataGrid();
            coluna.NomeColuna = "PreçoVenda";
            coluna.TamanhoColuna = "90";
            coluna.FormatoColuna = "";
            coluna.InvisivelColuna = "";
            coluna.TravarColuna = "x";
            coluna.AlinharColuna = "X";
            listaRetorno.Add(coluna);

            coluna = new FormataColunaDataGrid();
            coluna.NomeColuna = "Quantidade";
            coluna.TamanhoColuna = "90";
            coluna.FormatoColuna = "";
            coluna.InvisivelColuna = "";
            // Quantidade is the only one of the first six columns left with an empty TravarColuna.
            coluna.TravarColuna = "";
            coluna.AlinharColuna = "X";
            listaRetorno.Add(coluna);


            coluna = new FormataColunaDataGrid();
            coluna.NomeColuna = "PrecoNormal";
            coluna.TamanhoColuna = "90";
            coluna.FormatoColuna = "";
            // This and the four descriptors after it set InvisivelColuna.
            coluna.InvisivelColuna = "X";
            coluna.TravarColuna = "";
            coluna.AlinharColuna = "X";
            listaRetorno.Add(coluna);

            coluna = new FormataColunaDataGrid();
            coluna.NomeColuna = "QuantidadeEm";
            coluna.TamanhoColuna = "90";
            coluna.FormatoColuna = "";
            coluna.InvisivelColuna = "X";
            coluna.TravarColuna = "";
            coluna.AlinharColuna = "X";
            listaRetorno.Add(coluna);

            coluna = new FormataColunaDataGrid();
            coluna.NomeColuna = "DescontoEm";
            coluna.TamanhoColuna = "90";
            coluna.FormatoColuna = "";
            coluna.InvisivelColuna = "X";
            coluna.TravarColuna = "X";
            coluna.AlinharColuna = "X";
            listaRetorno.Add(coluna);

            coluna = new FormataColunaDataGrid();
            coluna.NomeColuna = "PrecoAtacado";
            coluna.TamanhoColuna = "90";
            coluna.FormatoColuna = "";
            coluna.InvisivelColuna = "X";
            coluna.TravarColuna = "X";
            coluna.AlinharColuna = "X";
            listaRetorno.Add(coluna);

            coluna = new FormataColunaDataGrid();
            coluna.NomeColuna = "Preco2";
            coluna.TamanhoColuna = "90";
            coluna.FormatoColuna = "";
            coluna.InvisivelColuna = "X";
            coluna.TravarColuna = "X";
            coluna.AlinharColuna = "X";
            listaRetorno.Add(coluna);

            UteisForms.formataGrade1(this.gridEtiquetas, listaRetorno);
        }

        /// <summary>
        /// Removes the label on the grid's current row after confirmation. The row index serves as
        /// the list index because the grid is bound straight to listaEtiqueta.
        /// </summary>
        private void contextMenuStrip1_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Confirma a exclusão do Registro " + ctl_produto_id.Text + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                // With no current row nothing is removed, even after the user has confirmed.
                if (this.gridEtiquetas.CurrentRow == null)
                {
                    return;
                }
                listaEtiqueta.RemoveAt(this.gridEtiquetas.CurrentRow.Index);
                atulizaGradeEtiquetas();
                MessageBox.Show("Registro Excluido !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }



        /// <summary>
        /// Rebinds the grid to listaEtiqueta and resets the inputs. Every add and remove path ends
        /// here.
        /// </summary>
        private void atulizaGradeEtiquetas()
        {
            // A List does not notify the grid of changes, so the source is set to null first;
            // assigning the same reference again would not refresh the rows.
            this.gridEtiquetas.DataSource = null;
            this.gridEtiquetas.DataSource = listaEtiqueta;            
            this.formatGridEtiqueta();
            this.gridEtiquetas.Refresh();

            LimpaCampos();
            // Clearing the id fires its TextChanged handler, but the empty check there skips the
            // lookup.
            this.ctl_produto_id.Text = "";
            this.ctl_produto_id.Focus();

        }

        /// <summary>
        /// Each non-empty change of the invoice id shows that invoice's number; the search dialog
        /// triggers this when it writes the selected id.
        /// </summary>
        private void ctl_nfentrada_id_TextChanged(object sender, EventArgs e)
        {
            if (this.ctl_nfentrada_id.Text != "")
            {
                LocalizarRegistroNF();
            }
        }

        /// <summary>
        /// Loads the inbound invoice by id and shows its number, or clears the number when no
        /// invoice is found. Non-numeric ids throw in int.Parse, and the catch shows the error.
        /// </summary>
        private void LocalizarRegistroNF()
        {
            try
            {
                ConexaoSql conexao = new ConexaoSql();
                using (SqlConnection conn = conexao.Open())
                {
                    NfEntradaDAO dao = new NfEntradaDAO(conn);
                    POJOS.NfEntrada _nf = null;
                    _nf = dao.LocalizarRegistro(int.Parse(ctl_nfentrada_id.Text));
                    if (_nf != null)
                    {
                        ctl_numeronf.Text = _nf.numero_nota.ToString();
                    }
                    else
                    {
                        ctl_numeronf.Text = "";
                    }
                }
                // Called after the using block has already disposed the connection.
                conexao.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(" Erro :: " + ex.Message);
            }
        }

        /// <summary>
        /// Replaces ListProdutosNF with the product ids of every item on the current invoice,
        /// stored as strings. On a failure the list stays as the new empty list, and the error is
        /// shown.
        /// </summary>
        private void LocalizarRegistroNFItens()
        {
            try
            {
                // Assigned before the query runs, so callers always see a fresh list for this
                // call.
                ListProdutosNF = new ArrayList();
                ConexaoSql conexao = new ConexaoSql();
                using (SqlConnection conn = conexao.Open())
                {
                    NfEntradaItensDAO dao = new NfEntradaItensDAO(conn);
                    var lista = dao.TodosRegistros(Convert.ToInt32(ctl_nfentrada_id.Text));
                    foreach (NfEntradaItens item in lista)
                    {
                        ListProdutosNF.Add(item.produto_id.ToString() );
                    }
                }
                conexao.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(" Erro :: " + ex.Message);
            }
        }

        /// <summary>
        /// F2 in the invoice number box opens the invoice search.
        /// </summary>
        private void ctl_numeronf_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                carregaPesquisaNFEntrada();
            }
        }

        /// <summary>
        /// Adds one label per product on the selected invoice, each with quantity 1, and skips
        /// products that are already listed.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Confirma a inclusão do Produtos " + ctl_produto_id.Text + " ? ", "A T E N Ç Ã O  !", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                LocalizarRegistroNFItens();
                if (ListProdutosNF == null)
                {
                    MessageBox.Show("Esta Nota não possui itens !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                POJOS.Etiqueta etiqueta = null;
                // Each id goes through the id box so the lookup fills the fields before they are
                // read. An empty list adds nothing.
                foreach (string _produto_id in ListProdutosNF)
                {
                    ctl_produto_id.Text = _produto_id.ToString();
                    if (VerificaProdutoNaGrade(listaEtiqueta , Convert.ToInt32(ctl_produto_id.Text)))
                    {
                        decimal _preco_normal = Convert.ToDecimal(ctl_preco_venda.Text);
                        decimal _preco_promocao;
                        _preco_promocao = 0;
                        Promocao _promocao = UTEIS.UteisNFCe.produtoPromocao(Convert.ToInt32(ctl_produto_id.Text));
                        if (_promocao != null)
                        {
                            _preco_promocao = _promocao.Preco;
                        }
                        if (_preco_promocao > 0)
                        {
                            ctl_preco_venda.Text = _preco_promocao.ToString("##,##0.00");
                        }
                        etiqueta = new Etiqueta();
                        etiqueta.produto_id = Convert.ToInt32(ctl_produto_id.Text);
                        etiqueta.ean_principal = ctl_ean_principal.Text;
                        etiqueta.referencia = ctl_referencia.Text;
                        etiqueta.nome_produto = ctl_nome_produto.Text;
                        etiqueta.PrecoVenda = this.ctl_preco_venda.Text;
                        etiqueta.PrecoVenda2 = this.ctl_preco_venda2.Text;
                        // Invoice labels always start at one copy, whatever ctl_quantidade holds.
                        etiqueta.quantidade = 1;
                        etiqueta.PrecoNormal = _preco_normal.ToString();
                        etiqueta.QuantidadeDesconto = ctl_quantidade_embalagem.Text;
                        etiqueta.DescontoEmbalagem = ctl_desconto_embalagem.Text;
                        etiqueta.PrecoAtacado = ctl_preco_atacado.Text;
                        listaEtiqueta.Add(etiqueta);
                        atulizaGradeEtiquetas();
                    }
                }
            }
        }

        /// <summary>
        /// Opens the search dialog over inbound invoices joined to their supplier. The chosen
        /// invoice id is written into ctl_nfentrada_id, which then shows the invoice number.
        /// </summary>
        private void carregaPesquisaNFEntrada()
        {
            Hashtable parametros = new Hashtable();
            parametros.Add("ID", "nf_entrada_id");
            parametros.Add("Número NF", "numero_nota");
            parametros.Add("Fornecedor", "nome_pessoa");

            FormataColunaDataGrid coluna = null;
            List<FormataColunaDataGrid> listaRetorno = new List<FormataColunaDataGrid>();
            coluna = new FormataColunaDataGrid();
            coluna.NomeColuna = "ID";
            coluna.TamanhoColuna = "90";
            coluna.FormatoColuna = "";
            coluna.InvisivelColuna = "";
            coluna.TravarColuna = "";
            coluna.AlinharColuna = "X";
            listaRetorno.Add(coluna);

            coluna = new FormataColunaDataGrid();
            coluna.NomeColuna = "Número NF";
            coluna.TamanhoColuna = "400";
            coluna.FormatoColuna = "";
            coluna.InvisivelColuna = "";
            coluna.TravarColuna = "";
            coluna.AlinharColuna = "";
            listaRetorno.Add(coluna);

            coluna = new FormataColunaDataGrid();
            coluna.NomeColuna = "Fornecedor";
            coluna.TamanhoColuna = "400";
            coluna.FormatoColuna = "";
            coluna.InvisivelColuna = "";
            coluna.TravarColuna = "";
            coluna.AlinharColuna = "";
            listaRetorno.Add(coluna);

            // The inner join leaves out invoices whose supplier id has no matching row in pessoa.
            string sql = " SELECT a.nf_entrada_id, a.numero_nota, b.nome_pessoa FROM nf_entrada a INNER JOIN pessoa b ON a.fornecedor_id = b.pessoa_id  ";

            FrmPesquisaPadrao formPesq = new FrmPesquisaPadrao("FrmEtiqueta", "detalhe", parametros, this.ctl_numeronf.Text, "ID", "NumeroNF", listaRetorno, sql, "NumeroNF", "a.numero_nota",0,"R", "", true);
            formPesq.ShowDialog();
            this.ctl_nfentrada_id.Text = POJOS.ConfiguracaoSistema.CodigoSelecionado;
            this.ctl_numeronf.Focus();
        }

        /// <summary>
        /// Chooses the print type from the output options and loads the matching label models: 0
        /// for roll printer, 1 for A4, and 2 otherwise. Only the roll type shows the printer and
        /// language controls.
        /// </summary>
        private void carregaModelosEtiquetas()
        {
            int _tipo = 0;
            if (ctl_impressao_bobina.Checked)
            {
                _tipo = 0;
                lbl_impressora_gondola.Visible = true;
                ctl_impressora_gondola.Visible = true;
                gbLinguagem.Visible = true;
            }
            else if (ctl_impressao_a4.Checked)
            {
                _tipo = 1;
                lbl_impressora_gondola.Visible = false;
                ctl_impressora_gondola.Visible = false;
                gbLinguagem.Visible = false;
            }
            else
            {
                _tipo = 2;
                lbl_impressora_gondola.Visible = false;
                ctl_impressora_gondola.Visible = false;
                gbLinguagem.Visible = false;
            }
            try
            {
                // The type number is added to the filter, so only models saved with that print
                // type are listed.
                this.ctl_modelo_etiqueta = UTEIS.UteisForms.carregaCombo("SELECT etiquetas_modelo_id , nome_etiquetas_modelo  FROM etiquetas_modelo (NOLOCK) WHERE tipo_impressao = "+ _tipo.ToString()  + " ORDER BY nome_etiquetas_modelo", this.ctl_modelo_etiqueta, "etiquetas_modelo_id", "nome_etiquetas_modelo");
                this.ctl_modelo_etiqueta.Update();

                // A default model is chosen only for the roll type and only when a default is set.
                // A non-numeric default throws in Convert.ToInt32.
                if (_tipo == 0)
                {
                    if (POJOS.ConfiguracaoSistema.etiqueta_padrao != "")
                    {
                        this.ctl_modelo_etiqueta.SelectedValue = Convert.ToInt32( POJOS.ConfiguracaoSistema.etiqueta_padrao);
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is passed to the caller; FrmEtiqueta_Load has no catch of its own.
                throw ex;
            }
        }
        /// <summary>
        /// Prepares the form. Printers are listed before the saved settings are applied. Roll
        /// output is checked before the models load, so the roll models and the default model are
        /// the ones shown.
        /// </summary>
        private void FrmEtiqueta_Load(object sender, EventArgs e)
        {
            carregaImpressoras();
            carregaConfig();
            this.ctl_impressao_bobina.Checked = true;
            carregaModelosEtiquetas();
            // Runs before any label is printed in this session.
            ApagaArquivo(this.ArquivoTXT);
            this.CarregaCargaProdutos();
            // For any user other than ADMIN, the command tab is removed and button4 is hidden.
            if (POJOS.ConfigRetaguarda.NomeUsuario != "ADMIN")
            {
                this.tabPesquisa.TabPages.Remove(tabComando);
                button4.Visible = false;
            }
            carregaCombo();
        }

        /// <summary>
        /// Asks for confirmation and then sends the label list to the routine for the chosen
        /// output. For roll output, the checked language picks the routine, and non-empty
        /// ctl_observacao text switches to ImprimePersonaliza with that language's name.
        /// </summary>
        private void btnImprimir_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox.Show("Confirma a Impressão das Etiquetas ? ", "A T E N Ç Ã O  !", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    // Roll output needs a printer name; without one the method stops here after
                    // showing a message.
                    if (ctl_impressao_bobina.Checked && ctl_impressora_gondola.Text == "")
                    {
                        MessageBox.Show("Registro Excluido !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }
                    if (ctl_impressao_bobina.Checked)
                    {
                        // The four language checks are separate ifs, so each checked language runs
                        // its own routine.
                        if (ctl_ppla.Checked)
                        {
                            if (ctl_observacao.Text != "")
                            {
                                ImprimePersonaliza("PPLA");
                            }
                            else
                            {
                                GerarTXT_ppla();
                            }
                        }
                        if (ctl_pplb.Checked)
                        {
                            if (ctl_observacao.Text != "")
                            {
                                ImprimePersonaliza("PPLB");
                            }
                            else
                            {
                                GerarTXT_pplb();
                            }
                        }
                        if (ctl_EZPL.Checked)
                        {
                            if (ctl_observacao.Text != "")
                            {
                                ImprimePersonaliza("EZPL");
                            }
                            else
                            {
                                GerarTXT_EZPL();
                            }
                        }
                        if (ctl_ZPL.Checked)
                        {
                            if (ctl_observacao.Text != "")
                            {
                                ImprimePersonaliza("ZPL");
                            }
                            else
                            {
                                GerarTXT_ZPL();
                            }
                        }
                    }
                    // A4 and thermal output do not use the printer combo or the language options.
                    if (ctl_impressao_a4.Checked)
                    {
                        ImpressaoA4_MOD01();
                    }

                    if (ctl_impressora_termica.Checked)
                    {
                        GerarEtiquetaTermica();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
    }
}
