/*
 * Runs the product and stock parts of the quote detail screen. It sets up grid columns, opens a
 * modal product search whose SQL depends on the sale type's price mode, checks typed prices and
 * quantities against the minimum price and the available stock, and deletes a quote once its
 * reservations are reversed and permission is checked. Key events lead to PesquisarProduto, which
 * loads the sale type data and then picks a table-priced query or a multi-price query. Both
 * searches hand the chosen product back through ConfiguracaoSistema.CodigoSelecionado into
 * ctl_produto_id. Several branches switch on "S"/"N" strings read from ConfiguracaoSistema.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using UTEIS;
using POJOS;
using BLL;
using POJOS.Resources;
using System.Runtime.Remoting.Contexts;
namespace PDV
{
    public partial class FrmOrcamentoDetalhe : FORMSPADRAO.FrmCadPadraoDetalhes
    {
        /// <summary>
        /// Builds the eight column descriptors for gridLocalEstoque and hands them to
        /// UteisForms.formataGrade1 in list order. The flag properties are strings that are either
        /// "x" or empty, not booleans. The three id columns and "Qtde. Ped." set InvisivelColuna to
        /// "x", and the other columns leave it empty.
        /// </summary>
        private void formataProdutoEstoque()
        {
            // Clearing the shared list first means a repeated call rebuilds the grid with eight
            // descriptors instead of appending a second set.
            al_colunasProdutoEstoque.Clear();

            // The formataColunaDataGrid field is reused as a cursor, but each block assigns a
            // fresh instance before adding it, so the list holds separate objects.
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Código";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasProdutoEstoque.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id. Produto";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasProdutoEstoque.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id. Local";
            formataColunaDataGrid.TamanhoColuna = "60";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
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

            // The grid is formatted only after all eight descriptors are in the list.
            UteisForms.formataGrade1(gridLocalEstoque, al_colunasProdutoEstoque);
        }

        /// <summary>
        /// Leaving the stock-location tab empties its product fields and grid, so old stock figures
        /// are not shown when the tab is opened again.
        /// </summary>
        private void tabLocalEstoque_Leave(object sender, EventArgs e)
        {
            LimpaLocalEstoque();
        }

        private void LimpaLocalEstoque()
        {
            txtCodProdutoEstoque.Clear();
            txtProdutoEstoque.Clear();
            // Setting DataSource to null unbinds the grid and removes its rows.
            gridLocalEstoque.DataSource = null;
        }

        private void gridValidade_CellDoubleClick(object sender, DataGridViewCellEventArgs e)

        {
           
        }

        /// <summary>
        /// F2 always opens the product search and shows any exception in a message box. Enter opens
        /// the same search, but only while ctl_produto_id is still empty, so once a product code is
        /// filled in, Enter does nothing here.
        /// </summary>
        void txtProduto_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                try
                {
                    PesquisarProduto();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            if (e.KeyCode == Keys.Enter && (ctl_produto_id.Text == ""))
            {
                PesquisarProduto();
            }
        }

        /// <summary>
        /// Picks which product search to open from the sale type. CarregaDadosTipoVenda runs first
        /// because TipoPreco and IdTabelPreco are read right after it returns.
        /// </summary>
        private void PesquisarProduto()
        {
            // Sale type 1 is used when the sale-type combo has no text. Otherwise its
            // SelectedValue is cast to int.
            Int32 Id = 1;
            if (ctl_tipo_venda_id.Text != "")
            {
                Id = (int)ctl_tipo_venda_id.SelectedValue;
            }

            CarregaDadosTipoVenda(Id);
            // An empty TipoPreco selects the table-priced search. Its percentage is fetched just
            // before the search is built, because the query string embeds it.
            if (TipoPreco == "")
            {
                this.PercentualTabelaPreco = bll.BuscaTabelaPreco(IdTabelPreco);
                this.carregaPesquisaProdutoTabela();
                return;
            }
            // Any non-empty TipoPreco opens the search that lists all stored price columns instead
            // of a computed one.
            this.carregaPesquisaProduto();
        }

        /// <summary>
        /// Opens the product search with one computed sale price. The price is the base price plus
        /// PercentualTabelaPreco percent, and it is built into the SQL text. The search dialog is
        /// modal, so the chosen product code is read only after it closes.
        /// </summary>
        private void carregaPesquisaProdutoTabela()
        {

            // Maps the search field labels to the SQL column expressions they refer to.
            // Hashtable.Add throws on a duplicate key, so each label can appear once.
            Hashtable consultaCampos = new Hashtable();
            consultaCampos.Add("Código", "p.produto_id");
            consultaCampos.Add("Ean", "p.ean_principal");
            consultaCampos.Add("Referência", "p.referencia");
            consultaCampos.Add("Descrição", "p.nome_produto");
            consultaCampos.Add("Unidade", "U.nome_unidade_medida");
            consultaCampos.Add("Localização", "PL.nome_localizacao");
            consultaCampos.Add("Local Estoque", "le.nome");
            consultaCampos.Add("obs", "p.observacao");

            // The ten descriptors appear in the same order as the ten columns the query selects:
            // code, EAN, reference, name, unit, stock, computed price, stock location, location,
            // notes.
            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Código";
            formataColunaDataGridPesquisa.TamanhoColuna = "70";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "x";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Ean";
            formataColunaDataGridPesquisa.TamanhoColuna = "110";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Referência";
            formataColunaDataGridPesquisa.TamanhoColuna = "100";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Descrição";
            formataColunaDataGridPesquisa.TamanhoColuna = "250";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Unidade";
            formataColunaDataGridPesquisa.TamanhoColuna = "100";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Estoque";
            formataColunaDataGridPesquisa.TamanhoColuna = "80";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "x";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Pr. Venda";
            formataColunaDataGridPesquisa.TamanhoColuna = "80";
            // "N2" is the .NET numeric format string for two decimal places, given to the price
            // column.
            formataColunaDataGridPesquisa.FormatoColuna = "N2";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "x";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Local Estoque";
            formataColunaDataGridPesquisa.TamanhoColuna = "200";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);


            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Localização";
            formataColunaDataGridPesquisa.TamanhoColuna = "120";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);


            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "OBS";
            formataColunaDataGridPesquisa.TamanhoColuna = "1000";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            // Stock is quantity minus reserved quantity, for example 20 - 3 = 17. Price: with
            // preco_venda 10.00 and a percentage of 5, the SQL adds cast((10.00 * 5) / 100 AS
            // NUMERIC(12,2)) = 0.50, giving 10.50. Replace(",", ".") turns a comma decimal
            // separator from the current culture, as in 5,5, into the 5.5 form SQL reads as one
            // number. The inner joins drop any product that lacks a unit, cost, stock, location or
            // stock-location row.
            string sql = "\tSELECT TOP " + ConfiguracaoSistema.TotalMaximoRegistroPesquisa + " p.produto_id , p.ean_principal, p.referencia , p.nome_produto , U.nome_unidade_medida " +
                 " , PE.quantidade - PE.quantidade_reservada AS estoque " +
                 ",  pc.preco_venda +  cast(((pc.preco_venda * " + PercentualTabelaPreco.ToString().Replace(",", ".") + ") / 100) AS NUMERIC(12,2)) as PrecoVenda " +
                 " ,   \t\t le.nome " +
                 ",  PL.nome_localizacao, P.OBSERVACAO " +
                 "\t FROM produto p   " +
                 "\t\tINNER JOIN unidade_medida U (NOLOCK) ON (U.unidade_medida_id = P.unidade_medida_id)  " +
                 "\t\tINNER JOIN produto_custo PC (NOLOCK) ON (PC.produto_id = p.produto_id)  " +
                 "\t\tINNER JOIN produto_estoque Pe (NOLOCK) ON (PE.produto_id = P.produto_id)        " +
                 "INNER JOIN produto_localizacao PL (NOLOCK) ON (PL.produto_localizacao_id = P.produto_localizacao_id)       " +
                 "INNER JOIN local_estoque LE (NOLOCK) ON (LE.local_estoque_id = PE.local_estoqueid)  " +
                 "WHERE PC.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() +
                 " and  P.produto_uso = 'N' AND P.inativo = 'N' AND LE.local_estoque_id = " + txtLocalEstoque.SelectedValue?.ToString();


            // The dialog gets the label-to-column map, the text already typed in txtProduto as the
            // starting filter, the column descriptors and the SQL.
            FORMSPADRAO.FrmPesquisaPadraoDetalhe frmPesquisa = new FORMSPADRAO.FrmPesquisaPadraoDetalhe("FrmOrcamentoDetalhe", "detalhe",
               consultaCampos, this.txtProduto.Text, "Código", "produto",
               al_colunasPesquisa,
               sql,
                "Descrição", "P.nome_produto",
               0, "R", "estoque", true
                );
            // ShowDialog blocks until the search window closes, so the next line sees whatever
            // code the dialog left in ConfiguracaoSistema.CodigoSelecionado.
            frmPesquisa.ShowDialog();
            // The selection comes back through a static setting, not through the dialog object.
            // Writing it to ctl_produto_id lets that field's own handlers load the product.
            ctl_produto_id.Text = ConfiguracaoSistema.CodigoSelecionado;
            ctl_produto_id.Focus();
        }


        /// <summary>
        /// Opens the product search with all stored price columns side by side: base, 2 to 5,
        /// wholesale and special. Its filters match the table-priced search, but no percentage is
        /// applied. Unlike that search, it puts focus back on txtProduto instead of ctl_produto_id.
        /// </summary>
        private void carregaPesquisaProduto()
        {

            // Same label-to-column map as the table-priced search, except the notes label here is
            // "Obs".
            Hashtable consultaCampos = new Hashtable();
            consultaCampos.Add("Código", "p.produto_id");
            consultaCampos.Add("Ean", "p.ean_principal");
            consultaCampos.Add("Referência", "p.referencia");
            consultaCampos.Add("Descrição", "p.nome_produto");
            consultaCampos.Add("Unidade", "U.nome_unidade_medida");
            consultaCampos.Add("Localização", "PL.nome_localizacao");
            consultaCampos.Add("Local Estoque", "le.nome");
            consultaCampos.Add("Obs", "p.observacao");


            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Código";
            formataColunaDataGridPesquisa.TamanhoColuna = "70";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "x";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Ean";
            formataColunaDataGridPesquisa.TamanhoColuna = "110";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Referência";
            formataColunaDataGridPesquisa.TamanhoColuna = "100";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Descrição";
            formataColunaDataGridPesquisa.TamanhoColuna = "250";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Unidade";
            formataColunaDataGridPesquisa.TamanhoColuna = "100";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Estoque";
            formataColunaDataGridPesquisa.TamanhoColuna = "80";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "x";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Pr. Venda";
            formataColunaDataGridPesquisa.TamanhoColuna = "80";
            formataColunaDataGridPesquisa.FormatoColuna = "N2";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "x";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            // The sixteen descriptors in this method follow the SELECT order. The four "Pr.
            // Venda2" to "Pr. Venda5" entries line up with preco_venda2 to preco_venda5.
            formataColunaDataGridPesquisa.NomeColuna = "Pr. Venda2";
            formataColunaDataGridPesquisa.TamanhoColuna = "80";
            formataColunaDataGridPesquisa.FormatoColuna = "N2";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "x";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Pr. Venda3";
            formataColunaDataGridPesquisa.TamanhoColuna = "80";
            formataColunaDataGridPesquisa.FormatoColuna = "N2";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "x";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Pr. Venda4";
            formataColunaDataGridPesquisa.TamanhoColuna = "80";
            formataColunaDataGridPesquisa.FormatoColuna = "N2";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "x";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Pr. Venda5";
            formataColunaDataGridPesquisa.TamanhoColuna = "80";
            formataColunaDataGridPesquisa.FormatoColuna = "N2";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "x";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);


            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Pr. Atacado";
            formataColunaDataGridPesquisa.TamanhoColuna = "80";
            formataColunaDataGridPesquisa.FormatoColuna = "N2";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "x";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Pr. Especial";
            formataColunaDataGridPesquisa.TamanhoColuna = "80";
            formataColunaDataGridPesquisa.FormatoColuna = "N2";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "x";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Local Estoque";
            formataColunaDataGridPesquisa.TamanhoColuna = "200";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);


            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Localização";
            formataColunaDataGridPesquisa.TamanhoColuna = "120";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);


            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Obs";
            formataColunaDataGridPesquisa.TamanhoColuna = "1000";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);



            // The result is limited to TotalMaximoRegistroPesquisa rows and filtered to the
            // current company (UteisEmpresa.IdEmpresa), products whose produto_uso and inativo are
            // both 'N', and the stock location chosen in txtLocalEstoque. Stock is again quantity
            // minus reserved.
            string sql = "SELECT TOP " + ConfiguracaoSistema.TotalMaximoRegistroPesquisa + "  p.produto_id , p.ean_principal, p.referencia , p.nome_produto , U.nome_unidade_medida " +
                                ", PE.quantidade - PE.quantidade_reservada AS estoque " +
                                ", PC.preco_venda , " +
                                "   Pc.preco_venda2 , PC.preco_venda3, PC.preco_venda4 , PC.preco_venda5 , PC.preco_atacado , PC.preco_especial , le.nome " +
                                ",  PL.nome_localizacao, p.observacao " +
                               "   FROM produto P" +
                               "  INNER JOIN unidade_medida U (NOLOCK) ON (U.unidade_medida_id = P.unidade_medida_id)" +
                               "  INNER JOIN produto_custo PC (NOLOCK) ON (PC.produto_id = P.produto_id)" +
                               "  INNER JOIN produto_estoque Pe (NOLOCK) ON (PE.produto_id = P.produto_id)" +
                               "  INNER JOIN produto_localizacao PL (NOLOCK) ON (PL.produto_localizacao_id = P.produto_localizacao_id)" +
                               "  INNER JOIN local_estoque LE (NOLOCK) ON (LE.local_estoque_id = PE.local_estoqueid)  " +
                               " WHERE PC.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() +
                               " and  P.produto_uso = 'N' AND P.inativo = 'N' AND LE.local_estoque_id = " + txtLocalEstoque.SelectedValue?.ToString();


            // Uses the same dialog arguments as the table-priced search, so only the SQL and the
            // column set differ between the two searches.
            FORMSPADRAO.FrmPesquisaPadraoDetalhe frmPesquisa = new FORMSPADRAO.FrmPesquisaPadraoDetalhe("FrmOrcamentoDetalhe", "detalhe",
               consultaCampos, this.txtProduto.Text, "Código", "produto",
               al_colunasPesquisa,
               sql,
                "Descrição", "P.nome_produto",
               0, "R", "estoque", true
                );
            frmPesquisa.ShowDialog();
            // Takes the selected code from the shared setting once the modal dialog has closed.
            ctl_produto_id.Text = ConfiguracaoSistema.CodigoSelecionado;
            txtProduto.Focus();

        }

        private void btnGerarEntrega_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// When the setting PermiteVenderAbaixoPrecoMinimo is "N", a sold price below PrecoMinimo
        /// is rejected. For example, with a minimum of 8.00, typing 7.50 shows the warning, resets
        /// the field to 0 and returns focus to it. Any other setting value skips the check.
        /// </summary>
        private void txtPrecoVendido_Leave(Object sender, EventArgs e)
        {
            if (ConfiguracaoSistema.PermiteVenderAbaixoPrecoMinimo == "N")
            {
                if (ctl_preco_vendido.Value < PrecoMinimo)
                {
                    MessageBox.Show("Preço abaixo do Mínimo não permitido.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    // The early return skips calculaTotal, so the total is not recomputed with the
                    // rejected price.
                    this.ctl_preco_vendido.Text = "0";
                    ctl_preco_vendido.Focus();
                    return;
                }
            }
            // Reached when the price is allowed, or when the check is turned off, and refreshes
            // the line total.
            calculaTotal();
        }
        /// <summary>
        /// On Enter, cubage may adjust the quantity, then the quantity is checked against stock.
        /// Ctrl+Q runs cubage on request. For every key that does not hit the early return,
        /// calculaTotal runs at the end, in addition to the call inside the Enter branch.
        /// </summary>
        private void txtQuantidade_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Automatic cubage needs both the "S" setting and a unit of M3, M2 or ML. ToUpper
                // makes the unit match case-insensitive.
                if (ConfiguracaoSistema.cubagem_automatica == "S")
                {
                    if (lbl_unidade_medida.Text.ToUpper() == "M3" || lbl_unidade_medida.Text.ToUpper() == "M2" || lbl_unidade_medida.Text.ToUpper() == "ML")
                    {
                        CalcularCubagem();
                    }
                }

                // The stock check runs after any cubage, so it sees the quantity CalcularCubagem
                // leaves in ctl_quantidade.
                if (validaEstoque(ctl_quantidade.Value))
                {
                    this.calculaTotal();
                }
                else
                {
                    // When stock is short, the quantity falls back to 1 and focus returns to it
                    // for correction.
                    this.ctl_quantidade.Text = "1";
                    this.ctl_quantidade.Focus();
                }
            }
            // Ctrl+Q compares the key name from Keys.ToString() with "Q". Units other than M3, M2
            // or ML get a message, and the return skips the final calculaTotal.
            if (e.Control)
            {
                if (e.KeyCode.ToString() == "Q")
                {
                    if (lbl_unidade_medida.Text.ToUpper() != "M3" && lbl_unidade_medida.Text.ToUpper() != "M2" && lbl_unidade_medida.Text.ToUpper() != "ML")
                    {
                        MessageBox.Show("Permmitido somente para unidade M3/M2/ML", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    this.CalcularCubagem();
                }
            }
            calculaTotal();
        }

        /// <summary>
        /// Returns false and warns only when the setting ProdutoSemEstoqueOrcamento is "N", the
        /// product is not a kit or a kit of inputs, and the stock figure is below the requested
        /// quantity. With stock 5, a quantity of 6 fails and a quantity of 5 passes, because equal
        /// amounts are allowed. In every other case it returns true.
        /// </summary>
        private bool validaEstoque(decimal Quantidade)
        {
            if (ConfiguracaoSistema.ProdutoSemEstoqueOrcamento == "N" &&
                 ProdutoKit == "N" && Produto_kit_insumos == "N" && txtEstoque.Value < Quantidade)
            {
                MessageBox.Show("Estoque Insuficiente!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Runs on every text change. Typing 123 looks up 1, then 12, then 123.
        /// </summary>
        void ctl_orcamento_id_TextChanged(object sender, EventArgs e)
        {
            LocalizarRegistro();
        }

        /// <summary>
        /// A quote whose status label reads "Fechada" cannot be deleted.
        /// </summary>
        void btnExcluir_Click(object sender, EventArgs e)
        {
            if (lblSituacaoOrcamento.Text == "Fechada")
            {
                MessageBox.Show("Orçamento Finalizado", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // The && short-circuits, so reservations are not reversed when no quote id is loaded.
            // Deletion is attempted only if reversing the reservations on the item grid returns
            // true.
            if (ctl_orcamento_id.Text != "" && bll.EstornarReserva(gridOrcamentoItem))
            {
                ExcluirRegistro();
            }
        }

        #region Excluir Registro
        /// <summary>
        /// Asks for confirmation, checks the delete permission and, when the current login lacks
        /// it, asks for another login before deleting through bll. Any exception, including a
        /// non-numeric id in Convert.ToInt32, ends up in the message box at the bottom.
        /// </summary>
        new private void ExcluirRegistro()
        {
            try
            {
                if (MessageBox.Show("Confirma a exclusão do Registro " + ctl_orcamento_id.Text
                                    + " ? ", "Excluir registro !", MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {

                    // These defaults identify the user for the delete call unless another login
                    // authorises it below.
                    int idLogin = ConfigRetaguarda.IdLogin;
                    int IdPessoa = ConfigRetaguarda.IdUsuario;

                    // The check uses ConfigFrenteCaixa.IdLogin with the permission name "Orçamento
                    // - Excluir" in module "PDV".
                    if (!UteisForms.VerificarPermissao(ConfigFrenteCaixa.IdLogin, "Orçamento - Excluir", "PDV"))
                    {

                        // A modal login lets another user authorise the delete. An empty login id
                        // after it closes ends the delete without a message.
                        FORMSPADRAO.FrmLogin frm = new FORMSPADRAO.FrmLogin();
                        frm.ShowDialog();
                        if (frm.txtIdLogin.Text == "") { return; }
                        // The new login's ids replace the defaults, so the delete is recorded
                        // under IdPessoa of whoever authorised it.
                        idLogin = Convert.ToInt32(frm.txtIdLogin.Text);
                        IdPessoa = Convert.ToInt32(frm.txtIdPessoa.Text);
                        // The delete stops without a message when the new login also lacks the
                        // permission.
                        if (!UteisForms.VerificarPermissao(idLogin, "Orçamento - Excluir", "PDV")) { return; }
                    }

                    // Only orcamento_id is set on the object passed to bll.ExcluirRegistro,
                    // together with the form name and the person id.
                    Orcamento orcamento = new Orcamento();
                    orcamento.orcamento_id = Convert.ToInt32(ctl_orcamento_id.Text);
                    if (bll.ExcluirRegistro(orcamento, this.Name, IdPessoa))
                    {
                        // After a successful delete the form is cleared, the item grid is unbound
                        // and btnNovo_Click runs, so the screen starts a new quote. A false result
                        // leaves the screen as it was.
                        UteisForms.limparTextBoxes(this);
                        this.gridOrcamentoItem.DataSource = null;
                        btnNovo_Click(null, null);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        #endregion
        /// <summary>
        /// Lets only digits (char.IsDigit) and Backspace through. Setting Handled drops any other
        /// key.
        /// </summary>
        void ctl_pessoa_id_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != ((char)Keys.Back))
            {
                // inValido!!!, ignora o caracter....
                e.Handled = true;
            }

        }
        /// <summary>
        /// Uses the same digit-and-Backspace filter as the customer id field.
        /// </summary>
        void ctl_vendedor_id_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != ((char)Keys.Back))
            {
                // inValido!!!, ignora o caracter....
                e.Handled = true;
            }

        }


        void btnImprimir_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Leaving the EAN field triggers PesquisaEan, so the barcode lookup runs when focus moves
        /// on, not on Enter.
        /// </summary>
        void ctl_ean_Leave(object sender, EventArgs e)
        {
            PesquisaEan();
        }
    }
}
