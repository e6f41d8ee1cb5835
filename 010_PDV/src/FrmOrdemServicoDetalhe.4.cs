/*
 * Handles lookups and item editing on the service-order detail form. Two searches (budgets and
 * products) each fill a filter map and a list of column layouts, build SQL text, and open the
 * modal FrmPesquisaPadrao; the chosen code comes back through the static
 * ConfiguracaoSistema.CodigoSelecionado once the dialog closes. Double-clicking a grid row loads
 * that item into the edit fields through bll.CarregaItens, and deleting an item goes through
 * bll.ExcluirItem and then reloads the grid and header. The form-level fields
 * formataColunaDataGridPesquisa and al_colunasPesquisa are reused by each search, and the label
 * text "Fechada" blocks editing and deleting.
 */
using AutoUpdaterDotNET;
using BLL;
using DAO;
using FORMS;
using FORMSPADRAO;
using MaskedNumber;
using Microsoft.VisualBasic;
using POJOS;
using RELATORIOS;
using System;
using System.Collections;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using UTEIS;

namespace PDV
{
    public partial class FrmOrdemServicoDetalhe : FrmCadPadraoDetalhes
    {
        /// <summary>
        /// Sets up and opens the budget search: four filter choices, eight result columns in the
        /// same order as the SELECT list, then the modal dialog; afterwards a numeric selection is
        /// written into ctl_pessoa_id and focus moves there.
        /// </summary>
        private void carregaPesquisaOrcamento()
        {
            // Each key is the label offered for filtering and each value is the column expression
            // from the query below that it pairs with, e.g. "Cliente" goes with P.NOME_PESSOA and
            // "Status" with o.status_orcamento.
            System.Collections.Hashtable he_desc_filtro = new System.Collections.Hashtable();
            he_desc_filtro.Add("Código", "O.orcamento_id");
            he_desc_filtro.Add("Emissão", "O.data_emissao");
            he_desc_filtro.Add("Cliente", "P.NOME_PESSOA");
            he_desc_filtro.Add("Status", "o.status_orcamento");

            // Each FormataColunaDataGrid describes one result column and is added in SELECT order,
            // so the first layout ("Id. Orçamento", width "90") matches O.orcamento_id and the
            // eighth ("Status") matches o.status_orcamento. Every property is a string, width
            // included.
            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Id. Orçamento";
            formataColunaDataGridPesquisa.TamanhoColuna = "90";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "X";

            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Emissão";
            formataColunaDataGridPesquisa.TamanhoColuna = "100";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";

            
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Cliente";
            formataColunaDataGridPesquisa.TamanhoColuna = "200";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";

            
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Sub. Total";
            formataColunaDataGridPesquisa.TamanhoColuna = "100";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";

            

            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);


            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Acréscimos";
            formataColunaDataGridPesquisa.TamanhoColuna = "100";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";

            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Desconto";
            formataColunaDataGridPesquisa.TamanhoColuna = "100";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";

            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Total";
            formataColunaDataGridPesquisa.TamanhoColuna = "100";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";

            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Status";
            formataColunaDataGridPesquisa.TamanhoColuna = "100";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";

            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);


            // INNER JOIN with pessoa means a budget whose pessoa_id has no matching pessoa row is
            // not listed. This text has no WHERE clause of its own.
            string sql = "  SELECT  O.orcamento_id , O.data_emissao , P.NOME_PESSOA , O.subtotal  , O.acrescimos , O.descontos , O.total_orcamento , o.status_orcamento  FROM orcamento O " +
                         "       INNER JOIN pessoa P ON (P.pessoa_id = O.pessoa_id) ";
            
            // Receives the filter map, the current order id text, the column layouts, the SQL and
            // "O.orcamento_id" as the column paired with the "Id. Orçamento" label.
            FrmPesquisaPadrao oSearch = new FrmPesquisaPadrao("FrmOrdemServicoDetalhe", "detalhe", he_desc_filtro , ctl_ordem_servico_id.Text, "Id. Orçamento", "orcamento" , "Dados" , "tabDadosOrcamento", "", "" , "ctl_orcamento_id", "TextBox", al_colunasPesquisa, sql , "Id. Orçamento", "O.orcamento_id" , 0 , "R", true);
         
            // ShowDialog is modal, so the next line runs only after the dialog closes. The
            // selection is not returned by this call; it is read from
            // ConfiguracaoSistema.CodigoSelecionado.
            oSearch.ShowDialog();
            // Only a numeric code is copied, so an empty or non-numeric CodigoSelecionado leaves
            // ctl_pessoa_id as it was.
            if (UteisForms.IsNumeric(ConfiguracaoSistema.CodigoSelecionado))
            {
                ctl_pessoa_id.Text = ConfiguracaoSistema.CodigoSelecionado;
            }

            ctl_pessoa_id.Focus();

        }

        /// <summary>
        /// Choosing the discount option recomputes the totals with calculaTotal, so they follow the
        /// newly chosen mode.
        /// </summary>
        private void txtDesconto_Click(object sender, EventArgs e)
        {
            calculaTotal();
        }

        /// <summary>
        /// Same as the discount option: choosing surcharge runs calculaTotal again.
        /// </summary>
        private void txtAcrescimo_Click(object sender, EventArgs e)
        {
            calculaTotal();
        }

        /// <summary>
        /// Loads the double-clicked grid row into the edit fields. Rows are read by fixed cell
        /// positions: 0 is the item id, 3 the text placed in ctl_ean, 5 the quantity and 11 the
        /// reserve flag.
        /// </summary>
        private void gridOrcamentoItem_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A closed order ("Fechada") cannot be edited; the user is warned and nothing is
            // loaded.
            if (lblSituacaoOrcamento.Text == "Fechada")
            {
                MessageBox.Show("Ordem de Serviço Finalizada", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (gridOrcamentoItem.RowCount > 0)
            {
                // The quantity and reserve flag the row had before editing are kept in form-level
                // fields, set before carregaItens overwrites the edit fields. Convert.ToDecimal
                // throws if cell 5 is not a number.
                QuantidadeAnterior = 0;
                ReservarEstoqueAnterior = "N";
                QuantidadeAnterior = Convert.ToDecimal(gridOrcamentoItem.CurrentRow.Cells[5].Value.ToString());
                ReservarEstoqueAnterior = gridOrcamentoItem.CurrentRow.Cells[11].Value.ToString();
                ctl_ean.Text = gridOrcamentoItem.CurrentRow.Cells[3].Value.ToString();
                // The item id in cell 0 drives the database load; ctl_ean is filled from the grid
                // text beforehand.
                carregaItens(Convert.ToInt32(gridOrcamentoItem.CurrentRow.Cells[0].Value.ToString()));
                ctl_ean.Focus();
            }
        }

        

        /// <summary>
        /// Fetches one item by id through bll.CarregaItens and copies it into the edit controls.
        /// The item id box is emptied first and filled last, so if no item is returned it stays
        /// empty while the other fields keep their earlier values.
        /// </summary>
        private void carregaItens(int IdOrcamentoItens)
        {
            OrdemServicoItem OrdemServicoItem = bll.CarregaItens(IdOrcamentoItens);
            ctl_ordem_servico_item_id.Text = "";
            if (OrdemServicoItem != null)
            {
                ctl_produto_id.Text = OrdemServicoItem.produto_id.ToString();
                ctl_quantidade.Text = OrdemServicoItem.quantidade.ToString();
                ctl_preco_custo.Text = OrdemServicoItem.preco_custo.ToString();
                ctl_preco_venda.Text = OrdemServicoItem.preco_venda.ToString();
                ctl_preco_vendido.Text = OrdemServicoItem.preco_vendido.ToString();
                ctl_total_item.Text = OrdemServicoItem.total_item.ToString();

                // Only "P" marks a part; any other value, null included, selects service.
                if (OrdemServicoItem.peca_servico == "P")
                {
                    ctl_peca.Checked = true;
                    ctl_servico.Checked = false;

                }
                else
                {
                    ctl_peca.Checked = false;
                    ctl_servico.Checked = true;

                }
                ctl_tecnico_id.Text = OrdemServicoItem.tecnico_id.ToString();

                // Discount fields are reset to "0" first, so an item with no discount does not
                // show the figures of the item loaded before it.
                txtDescAcres.Text = "0";
                txtPerDescAcre.Text = "0";
                // Discount values are shown only when valor_desconto is above zero, and then the
                // discount option is ticked; e.g. 5.00 off at 10 percent fills "5.00" and "10".
                if (OrdemServicoItem.valor_desconto > 0)
                {
                    txtDesconto.Checked = true;
                    txtDescAcres.Text = OrdemServicoItem.valor_desconto.ToString();
                    txtPerDescAcre.Text = OrdemServicoItem.percentual_desconto.ToString();
                }
                ctl_observacao.Text = OrdemServicoItem.observacao;
                // Setting the item id here, after all fields are filled, marks the edit fields as
                // holding an existing item.
                ctl_ordem_servico_item_id.Text = IdOrcamentoItens.ToString();
                // The reserve box is ticked only for "S"; this method does not untick it for other
                // values.
                if (OrdemServicoItem.reservar_estoque == "S")
                {
                    ctl_reservar_estoque.Checked = true;
                }

            }
        }

        /// <summary>
        /// The menu entry deletes the selected grid item through ExcluirItem.
        /// </summary>
        private void tsmAssociarProduto_Click(object sender, EventArgs e)
        {
            ExcluirItem();
            
        }

        /// <summary>
        /// Deletes the selected grid item after confirmation, then reloads items, record state and
        /// header from the order id in ctl_ordem_servico_id.
        /// </summary>
        private void ExcluirItem()
        {
            // A closed order cannot lose items; the user is warned and nothing is deleted.
            if (lblSituacaoOrcamento.Text == "Fechada")
            {
                MessageBox.Show("Ordem de Serviço Finalizada", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // An empty grid has no current row, so the method returns before reading CurrentRow.
            if (gridOrcamentoItem.RowCount == 0)
            {
                return;
            }

            // Cell 0 gives the item id to delete and cell 3 the text shown in the confirmation
            // prompt.
            int id = Convert.ToInt32(gridOrcamentoItem.CurrentRow.Cells[0].Value.ToString());
            string produto = gridOrcamentoItem.CurrentRow.Cells[3].Value.ToString();

            if (MessageBox.Show("Deseja realmente excluir o produto : " + produto + " ? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                try
                {
                    // Only ordem_servico_item_id is set on the object passed to bll.ExcluirItem,
                    // together with the form name.
                    OrdemServicoItem orcamentoItem = new OrdemServicoItem();
                    orcamentoItem.ordem_servico_item_id = id;
                    if (bll.ExcluirItem(orcamentoItem, this.Name) == true)
                    {
                        // Convert.ToInt32 throws if the order id box is empty or not numeric; the
                        // catch below shows that message.
                        IdOrcamento = Convert.ToInt32(ctl_ordem_servico_id.Text);
                        carregaOrcamentoItens(IdOrcamento);
                        // After a successful delete the item grid is reloaded, AtualizaRegistro is
                        // called with "A" and two nulls, and the header is refreshed from the same
                        // order id.
                        AtualizaRegistro("A", null, null);
                        AtualizaCabecalho(IdOrcamento);
                        
                        // A TextBox raises TextChanged only when its text actually changes, so
                        // clearing first and then writing back the same id makes the change event
                        // fire even though the value is the same.
                        ctl_ordem_servico_id.Clear();
                        ctl_ordem_servico_id.Text = IdOrcamento.ToString();
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from the delete or the refreshes is shown as a message; steps
                    // already run before the failure are not undone here.
                    MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

      

        /// <summary>
        /// Prepares the form for a new order. If the current order has an id other than "" or "0"
        /// and no items, the user may delete that empty header first.
        /// </summary>
        private void btnNovo_Click(object sender, EventArgs e)
        {
            // manter stays true when the user declines or the header delete succeeds; only a
            // delete reporting false leaves the form untouched.
            bool manter = true;
            if (ctl_ordem_servico_id.Text != "" && ctl_ordem_servico_id.Text != "0" && gridOrcamentoItem.RowCount == 0)
            {
                if (MessageBox.Show("Nota sem itens , Confirma a Exclusão do cabeçalho da nota? ", "Diamante Retaguarda", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    OrdemServico orcamento = new OrdemServico();
                    orcamento.ordem_servico_id = Convert.ToInt32(ctl_ordem_servico_id.Text);
                    if (bll.ExcluirRegistroCabecalhoSemItens(orcamento, this.Name))
                    {
                        manter = true;
                    }
                    else
                    {
                        manter = false;
                    }
                }
            }

            if (manter)
            {
                // Clears the text boxes, then fills defaults: server date for emission and entry,
                // "Aberto" status, quantity "1", first sale type and the configured pre-sale stock
                // location.
                UteisForms.limparTextBoxes(this);
                // Both dates come from UteisForms.DataServidor rather than the local clock.
                ctl_data_emissao.Text = UteisForms.DataServidor().ToString();
                ctl_data_entrada.Text = UteisForms.DataServidor().ToString();
                ctl_tipo_venda_id.Enabled = true;
                txtDesconto.Checked = true;
                ctl_vendedor_id.Focus();
                lblSituacaoOrcamento.Text = "Aberto";

                // Unbinding the grid removes the items of the previous order from view.
                gridOrcamentoItem.DataSource = null;
                ctl_quantidade.Text = "1";
                ctl_tipo_venda_id.SelectedIndex = 0;
                txtDesconto.Checked = true;
                txtLocalEstoque.SelectedValue = ConfiguracaoSistema.IdLocalEstoquePreVenda;

                // When the client or salesperson is fixed in configuration, the matching id field
                // is set to "0" after the clear.
                if (ConfiguracaoSistema.fixar_cliente == "S")
                {
                    ctl_pessoa_id.Text = "0";
                }

                if (ConfiguracaoSistema.fixar_vendedor == "S")
                {
                    ctl_vendedor_id.Text = "0";
                }
                // New orders start in service mode, which the product search at 563 uses to list
                // only SPED type '09'.
                ctl_servico.Checked = true;
                ctl_vendedor_id.Enabled = true;
                txtVendedor.Enabled = true;

            }
        }

        

        /// <summary>
        /// Numeric text longer than six characters runs BuscaProduto("E") on each change; e.g.
        /// typing "7891234" triggers it at the seventh digit and again for each further digit,
        /// while "123456" or "ABC1234567" do not.
        /// </summary>
        private void txtProduto_TextChanged(object sender, EventArgs e)
        {
            string produto = txtProduto.Text;
            if (UteisForms.IsNumeric(produto))
            {
                if (produto.Length > 6)
                {
                    BuscaProduto("E");
                }
            }
        }

        private void localEstoqueToolStripMenuItem_Click(object sender, EventArgs e)
        {
            
        }

    

        private void tabLocalEstoque_Leave(object sender, EventArgs e)
        {
        }

        private void gridValidade_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            
        }

        /// <summary>
        /// F2 always opens the product search, with any exception shown as a message; Enter opens
        /// it only while no product is chosen (ctl_produto_id empty).
        /// </summary>
        private void txtProduto_KeyDown(object sender, KeyEventArgs e)
        {

            if (e.KeyCode == Keys.F2)
            {
                try
                {
                    PesquisarProduto();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            if (e.KeyCode == Keys.Return && ctl_produto_id.Text == "")
            {
                PesquisarProduto();
            }
        }

        /// <summary>
        /// Picks which product search to open from the sale type. With no sale type text, type 1 is
        /// used; otherwise SelectedValue is cast to int.
        /// </summary>
        private void PesquisarProduto()
        {
            int IdTipoVenda = 1;
            if (ctl_tipo_venda_id.Text != "")
            {
                IdTipoVenda = (int)ctl_tipo_venda_id.SelectedValue;
            }
            // TipoPreco, PercentualTabelaPreco and IdTabelPreco are read after
            // CarregaDadosTipoVenda has run for the chosen type.
            CarregaDadosTipoVenda(IdTipoVenda);
            // An empty TipoPreco leads to the price-table search, with the table percentage loaded
            // through bll.BuscaTabelaPreco first; any other value opens the plain product search.
            if (TipoPreco == "")
            {
                PercentualTabelaPreco = bll.BuscaTabelaPreco(IdTabelPreco);
                carregaPesquisaProdutoTabela();
            }
            else
            {
                carregaPesquisaProduto();
            }
        }

       

        /// <summary>
        /// Builds the product search: eight filter choices, sixteen result columns matching the
        /// sixteen SELECT columns in order, and SQL limited by company, stock location, part or
        /// service mode and optionally available stock.
        /// </summary>
        private void carregaPesquisaProduto()
        {
            // Filter labels pair with columns of the query, e.g. "Ean" with p.ean_principal and
            // "Local Estoque" with le.nome.
            System.Collections.Hashtable he_desc_filtro = new System.Collections.Hashtable();
            he_desc_filtro.Add("Código", "p.produto_id");
            he_desc_filtro.Add("Ean", "p.ean_principal");
            he_desc_filtro.Add("Referência", "p.referencia");
            he_desc_filtro.Add("Descrição", "p.nome_produto");
            he_desc_filtro.Add("Unidade", "U.nome_unidade_medida");
            he_desc_filtro.Add("Localização", "PL.nome_localizacao");
            he_desc_filtro.Add("Local Estoque", "le.nome");
            he_desc_filtro.Add("obs", "P.observacao");

            // Layouts follow SELECT order: Código, Ean, Referência, Descrição, Unidade, Estoque,
            // five sale prices, wholesale, special, stock location, localização, obs.
            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Código";
            formataColunaDataGridPesquisa.TamanhoColuna = "70";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "X";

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
            // "N2" is the standard .NET two-decimal number format, e.g. 12.5 shows as 12.50 with
            // the culture's separator; it is set on Pr. Venda to Pr. Venda4 and Pr. Especial, not
            // on Pr. Venda5 or Pr. Atacado.
            formataColunaDataGridPesquisa.FormatoColuna = "N2";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "x";

            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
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
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";

            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Pr. Atacado";
            formataColunaDataGridPesquisa.TamanhoColuna = "80";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";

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
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";

            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Localização";
            formataColunaDataGridPesquisa.TamanhoColuna = "120";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";

            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "obs";
            formataColunaDataGridPesquisa.TamanhoColuna = "2000";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna =  "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            // The WHERE clause needs a stock location id; without this fallback the ?. below would
            // give an empty string and the query would end after "=".
            if(txtLocalEstoque.SelectedValue == null)
            {
                txtLocalEstoque.SelectedValue = ConfiguracaoSistema.IdLocalEstoquePreVenda;
            }

            // TOP limits rows to the configured maximum. Estoque is quantity minus reserved, e.g.
            // 10 on hand with 3 reserved shows 7. Only the current company's cost row, produto_uso
            // 'N' and inativo 'N' products in the chosen location are listed; the INNER JOINs also
            // drop products without unit, cost, stock, localização or location rows.
            string sql = "SELECT TOP " + ConfiguracaoSistema.TotalMaximoRegistroPesquisa + " p.produto_id , p.ean_principal, p.referencia , p.nome_produto , U.nome_unidade_medida , PE.quantidade - PE.quantidade_reservada AS estoque , PC.preco_venda ,    Pc.preco_venda2 , PC.preco_venda3, PC.preco_venda4 , PC.preco_venda5 , PC.preco_atacado , PC.preco_especial , le.nome ,  PL.nome_localizacao, P.OBSERVACAO " +
                            "   FROM produto P  INNER JOIN unidade_medida U (NOLOCK) ON (U.unidade_medida_id = P.unidade_medida_id)  INNER JOIN produto_custo PC (NOLOCK) ON (PC.produto_id = P.produto_id)  INNER JOIN produto_estoque Pe (NOLOCK) ON (PE.produto_id = P.produto_id)  INNER JOIN produto_localizacao PL (NOLOCK) ON (PL.produto_localizacao_id = P.produto_localizacao_id)  INNER JOIN local_estoque LE (NOLOCK) ON (LE.local_estoque_id = PE.local_estoqueid) " +
                            " WHERE PC.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() +" and  P.produto_uso = 'N' AND P.inativo = 'N' AND LE.local_estoque_id = " +  txtLocalEstoque.SelectedValue?.ToString();

            // Part mode excludes SPED product type '09'.
            if (ctl_peca.Checked)
            {
                sql += "  AND P.cod_tipo_produto_sped  <> '09'";
            }

            // Service mode lists only SPED product type '09'; if neither option is ticked, no type
            // filter is added.
            if (ctl_servico.Checked)
            {
                sql += "  AND P.cod_tipo_produto_sped  = '09' ";
            }
            
            // When configuration disallows products without stock, part searches keep only rows
            // with available stock above zero; e.g. 3 on hand with 3 reserved gives 0 and is left
            // out. Service searches are never filtered by stock here.
            if (ConfiguracaoSistema.ProdutoSemEstoquePreVenda == "N" && ctl_peca.Checked)
            {
                sql += "  AND PE.quantidade - PE.quantidade_reservada > 0 ";
            }
            
            

            // This overload receives the product text typed so far as the starting filter and
            // pairs "Descrição" with P.nome_produto.
            FrmPesquisaPadrao oSearch = new FrmPesquisaPadrao("FrmOrdemServicoDetalhe", "detalhe", he_desc_filtro, txtProduto.Text, "Código", "produto", al_colunasPesquisa, sql, "Descrição", "P.nome_produto", 0, "R" , "" , true);
            oSearch.ShowDialog();
            // The selected code is copied as is, with no numeric check, and focus moves to the
            // product id field.
            ctl_produto_id.Text = ConfiguracaoSistema.CodigoSelecionado;
            ctl_produto_id.Focus();

        }
    }
}
