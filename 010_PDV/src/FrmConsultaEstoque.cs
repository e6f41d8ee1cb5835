/*
 * Shows a product's stock per stock location in a grid, optionally limited to one company chosen
 * in a combo. A product code reaches ctl_produto_id from the constructor, from the search dialog
 * or from typing. Each change of that text runs buscaProduto, which looks the product up through
 * bll, shows its name and then calls carregaProdutoEstoque to fill and format the grid. Changing
 * the company does not reload anything by itself; btnBuscar reloads with the current company
 * choice. The search dialog passes the chosen code back through the static
 * ConfiguracaoSistema.CodigoSelecionado.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using POJOS;
using BLL;
using UTEIS;
using DAO;
using FORMSPADRAO;

namespace PDV
{
    public partial class FrmConsultaEstoque : Form
    {
        /// <summary>
        /// Column descriptors for the search dialog; the same list is cleared and refilled on every
        /// search rather than replaced.
        /// </summary>
        List<FormataColunaDataGrid> al_colunasPesquisa = new List<FormataColunaDataGrid>();
        /// <summary>
        /// Column descriptors for the stock grid; formataProdutoEstoque builds a new list on each
        /// call.
        /// </summary>
        List<FormataColunaDataGrid> al_colunasProdutoEstoque = new List<FormataColunaDataGrid>();

        /// <summary>
        /// Scratch references, reassigned to a fresh descriptor before each column is added to its
        /// list.
        /// </summary>
        FormataColunaDataGrid formataColunaDataGrid;
        FormataColunaDataGrid formataColunaDataGridPesquisa;

        ProdutoBll produtoBll = new ProdutoBll();                
        /// <summary>
        /// Serves both the product lookup in buscaProduto and the stock query in
        /// carregaProdutoEstoque.
        /// </summary>
        PreVendaBll bll = new PreVendaBll();

        public FrmConsultaEstoque(string _codigoPRODUTO)
        {
            InitializeComponent();

            // Setting Text here raises TextChanged whenever the code is not empty, so the product
            // lookup and stock load run before Load. The company combo is still unfilled at that
            // point, so this first load takes the no-company branch.
            ctl_produto_id.Text = _codigoPRODUTO;
        }

        private void carregaEmpresas()
        {
            // The combo reference is replaced by whatever carregaCombo returns, filled with
            // empresa_id as value and razao_social as display text.
            txtEmpresa = UteisForms.carregaCombo(" SELECT empresa_id , razao_social FROM empresa (NOLOCK) ", txtEmpresa, "empresa_id", "razao_social");
            // Starts with no company selected, so searches pass company 0 until the user picks
            // one.
            txtEmpresa.SelectedIndex = -1;
        }

        /// <summary>
        /// Rebinds the grid to the stock rows for IdProduto, filtered by the selected company, or
        /// with 0 as the company id when none is selected. Any exception from the query is shown in
        /// a message box and leaves the grid as the failed step left it.
        /// </summary>
        private void carregaProdutoEstoque(int IdProduto)
        {

            try
            {
                if (txtEmpresa.SelectedValue != null)
                {
                    // Skips the load when SelectedValue is the bound row object rather than the
                    // id, which a data-bound combo can report before its value member is in
                    // effect.
                    if (txtEmpresa.SelectedValue.ToString() != "System.Data.DataRowView")
                    {
                        // Clearing DataSource first makes the grid drop its old columns before the
                        // new result is bound.
                        gridLocalEstoque.DataSource = null;
                        gridLocalEstoque.DataSource = bll.CarregaProdutoEstoque(IdProduto, (int)txtEmpresa.SelectedValue);

                        // Formatting only runs when rows came back, so an empty result keeps the
                        // grid's default columns.
                        if (gridLocalEstoque.RowCount > 0)
                        {
                            formataProdutoEstoque();
                        }
                    }
                }
                else
                {
                    gridLocalEstoque.DataSource = null;
                    // A cleared combo, via button16 or the initial state, takes this branch and
                    // queries with company 0.
                    gridLocalEstoque.DataSource = bll.CarregaProdutoEstoque(IdProduto, 0);

                    if (gridLocalEstoque.RowCount > 0)
                    {
                        formataProdutoEstoque();
                    }
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Builds seven column descriptors and hands them to formataGrade1 to apply widths,
        /// visibility and locking to the grid. "Id. Local" and "Qtde. Ped." carry InvisivelColuna
        /// "x" and the other five leave it blank; all seven set TravarColuna to "x".
        /// </summary>
        private void formataProdutoEstoque()
        {
            al_colunasProdutoEstoque = new List<FormataColunaDataGrid>();
            al_colunasProdutoEstoque.Clear();

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Empresa";
            formataColunaDataGrid.TamanhoColuna = "300";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasProdutoEstoque.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id. Local";
            formataColunaDataGrid.TamanhoColuna = "60";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasProdutoEstoque.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Local Estoque";
            formataColunaDataGrid.TamanhoColuna = "300";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasProdutoEstoque.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Qtde.";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasProdutoEstoque.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Qtde. Res.";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasProdutoEstoque.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Qtde. Ped.";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasProdutoEstoque.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Saldo";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasProdutoEstoque.Add(formataColunaDataGrid);

            // formata grid
            UteisForms.formataGrade1(gridLocalEstoque, al_colunasProdutoEstoque);
        }
        
        /// <summary>
        /// Filling the companies here happens after the constructor's code assignment, so the
        /// company filter only affects later loads.
        /// </summary>
        private void FrmConsultaEstoque_Load(object sender, EventArgs e)
        {
            carregaEmpresas();
        }

        /// <summary>
        /// Empty, so picking a company changes nothing until btnBuscar is pressed.
        /// </summary>
        private void txtEmpresa_SelectedIndexChanged(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Reacts to every text change, including assignments from the constructor and from the
        /// search dialog, not just typing.
        /// </summary>
        private void ctl_produto_id_TextChanged(object sender, EventArgs e)
        {
            if (ctl_produto_id.Text != "")
            {
                buscaProduto(ctl_produto_id.Text, "C");
            }
        }

        /// <summary>
        /// Empty or non-numeric text returns without touching the name or grid. A found product
        /// sets the name and reloads stock; a missing one only clears the name, so the grid keeps
        /// the previous product's rows. Tipo is passed straight to BuscaProduto.
        /// </summary>
        private void buscaProduto(string IdProduto, string Tipo)
        {
            if (!string.IsNullOrEmpty(IdProduto))
            {
                if (!UteisForms.IsNumeric(IdProduto))
                    return;

                try
                {
                    Produto prod = bll.BuscaProduto(IdProduto, Tipo);
                    if (prod != null)
                    {
                        txtProduto.Text = prod.nome_produto;
                        // Parses ctl_produto_id.Text rather than the IdProduto parameter; the only
                        // caller passes that same text. The call sits inside the try, so a numeric
                        // string beyond int range, such as 3000000000 if IsNumeric accepts it,
                        // ends in the message box below.
                        carregaProdutoEstoque(Convert.ToInt32(ctl_produto_id.Text));
                    }
                    else
                    {
                        txtProduto.Text = "";
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
       
        /// <summary>
        /// Clears the company selection so the next search uses company 0; it does not reload the
        /// grid itself.
        /// </summary>
        private void button16_Click(object sender, EventArgs e)
        {
            txtEmpresa.SelectedIndex = -1;
        }

        /// <summary>
        /// Reloads stock for the current code with the current company choice, which is how a
        /// company change takes effect. An empty code does nothing.
        /// </summary>
        private void btnBuscar_Click(object sender, EventArgs e)
        {
            if (ctl_produto_id.Text != "")
            {
                carregaProdutoEstoque(Convert.ToInt32(ctl_produto_id.Text));
            }
        }

        /// <summary>
        /// F2 always opens the product search; Enter opens it only when no product code is set, so
        /// Enter on a loaded product does nothing.
        /// </summary>
        private void txtProduto_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                carregaPesquisaProduto();
            }

            //pesquisa produto
            if (e.KeyCode == Keys.Enter && ctl_produto_id.Text == "")
            {
                carregaPesquisaProduto();
            }
        }

        /// <summary>
        /// Opens the product search dialog and, after it closes, copies the selected code into
        /// ctl_produto_id so the usual lookup and stock load follow.
        /// </summary>
        private void carregaPesquisaProduto()
        {
            // Maps each caption shown by the dialog to its SQL column expression; the captions
            // match the NomeColuna values used below.
            Hashtable ht = new Hashtable();

           
            ht.Add("Código", "p.produto_id");
            ht.Add("Ean", "p.ean_principal");
            ht.Add("Referência", "p.referencia");
            ht.Add("Descrição", "p.nome_produto");
            ht.Add("Unidade", "U.nome_unidade_medida");
            ht.Add("Localização", "PL.nome_localizacao");
            ht.Add("Local Estoque", "le.nome");
            

            // Fifteen descriptors follow in the same order as the fifteen columns the SELECT
            // returns, from produto_id to nome_localizacao. Only "Código" sets AlinharColuna.
            al_colunasPesquisa.Clear();

            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Código";
            formataColunaDataGridPesquisa.TamanhoColuna = "70";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "X";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Ean";
            formataColunaDataGridPesquisa.TamanhoColuna = "110";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Referência";
            formataColunaDataGridPesquisa.TamanhoColuna = "100";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Descrição";
            formataColunaDataGridPesquisa.TamanhoColuna = "250";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Unidade";
            formataColunaDataGridPesquisa.TamanhoColuna = "100";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Estoque";
            formataColunaDataGridPesquisa.TamanhoColuna = "80";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Pr. Venda";
            formataColunaDataGridPesquisa.TamanhoColuna = "80";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Pr. Venda2";
            formataColunaDataGridPesquisa.TamanhoColuna = "80";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Pr. Venda3";
            formataColunaDataGridPesquisa.TamanhoColuna = "80";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Pr. Venda4";
            formataColunaDataGridPesquisa.TamanhoColuna = "80";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Pr. Venda5";
            formataColunaDataGridPesquisa.TamanhoColuna = "80";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Pr. Atacado";
            formataColunaDataGridPesquisa.TamanhoColuna = "80";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Pr. Especial";
            formataColunaDataGridPesquisa.TamanhoColuna = "80";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Local Estoque";
            formataColunaDataGridPesquisa.TamanhoColuna = "200";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Localização";
            formataColunaDataGridPesquisa.TamanhoColuna = "120";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);
            // Row count is capped by TotalMaximoRegistroPesquisa and results are limited to active
            // products in the IdLocalEstoqueSaida location. Available stock is quantidade minus
            // quantidade_reservada, for example 10 - 3 = 7. The inner joins drop any product
            // missing a unit, cost, stock, localization or location row.
            string SValores = "SELECT TOP " + POJOS.ConfiguracaoSistema.TotalMaximoRegistroPesquisa + " p.produto_id , p.ean_principal, p.referencia , p.nome_produto , U.nome_unidade_medida , PE.quantidade - PE.quantidade_reservada AS estoque , PC.preco_venda ,   " +
                        "  Pc.preco_venda2 , PC.preco_venda3, PC.preco_venda4 , PC.preco_venda5 , PC.preco_atacado , PC.preco_especial , le.nome ,  PL.nome_localizacao  " +
                        "  FROM produto P " +
                        "  INNER JOIN unidade_medida U (NOLOCK) ON (U.unidade_medida_id = P.unidade_medida_id) " +
                        "  INNER JOIN produto_custo PC (NOLOCK) ON (PC.produto_id = P.produto_id) " +
                        "  INNER JOIN produto_estoque Pe (NOLOCK) ON (PE.produto_id = P.produto_id) " +
                        "  INNER JOIN produto_localizacao PL (NOLOCK) ON (PL.produto_localizacao_id = P.produto_localizacao_id) " +
                        "  INNER JOIN local_estoque LE (NOLOCK) ON (LE.local_estoque_id = PE.local_estoqueid) " +
                        "  WHERE P.inativo = 'N' AND LE.local_estoque_id = " + ConfiguracaoSistema.IdLocalEstoqueSaida.ToString();

            // With this setting at "N" only positive available stock is listed; a row with 5 - 5 =
            // 0 is left out.
            if (ConfiguracaoSistema.ProdutoSemEstoquePreVenda == "N")
            {
                SValores += "  AND PE.quantidade - PE.quantidade_reservada > 0 ";
            }


            // The current product text is passed in as the initial search term, with "Descrição"
            // mapped to P.nome_produto.
            FrmPesquisaPadraoDetalhe myDetalhe = new FrmPesquisaPadraoDetalhe("FrmConsultaEstoque", "detalhe", ht, txtProduto.Text, "Código", "produto", al_colunasPesquisa,
                SValores, "Descrição", "P.nome_produto", 0, "R", "estoque",true);
            // Modal call; the lines after it run only once the dialog closes.
            myDetalhe.ShowDialog();

            // Writing the code back raises TextChanged, which runs buscaProduto. An empty
            // selection is skipped by the handler, and a code equal to the current text raises no
            // event, so nothing reloads.
            ctl_produto_id.Text = POJOS.ConfiguracaoSistema.CodigoSelecionado;
            ctl_produto_id.Focus();
        }

 
    }
}
