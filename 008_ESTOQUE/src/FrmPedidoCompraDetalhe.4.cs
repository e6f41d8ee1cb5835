/*
 * Backs the purchase-order detail form in two parts: one turns the order header fields and the
 * item grid into object lists and handles the print and write-off (Baixar) buttons; the other is a
 * purchase-suggestion tab. On that tab, retornaFiltro2 adds WHERE clauses to a query that
 * PesquisarSugestao builds over a recent window of days. CarregaDadosEstoqueMinimoPrevisao turns
 * the results into suggested quantities, and they are shown in gridItensNota. The user then ticks
 * rows, and GerarPedido saves each ticked row as an order item inside one transaction. The
 * connection, transaction and DAO objects used there are form fields, not locals. The Filtro text
 * is also shared, built up while the query is assembled.
 */
using FORMSPADRAO;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using UTEIS;
using IWshRuntimeLibrary;
using POJOS;
using BLL;
using DAO;
using DB;
using RELATORIOS;
using System.Data.SqlClient;
using Newtonsoft.Json;
using System.Drawing.Imaging;
using ESTOQUE.gtin;

namespace ESTOQUE
{
    public partial class FrmPedidoCompraDetalhe : FrmCadPadraoDetalhes
    {
        /// <summary>
        /// Builds a list holding a single PedidoCompra read from the header controls. Any
        /// conversion failure is caught, its message is shown and null is returned, so callers must
        /// handle null. For example, an empty txtCodigo makes Convert.ToInt32("") throw a
        /// FormatException, and the method returns null.
        /// </summary>
        private ArrayList CarregaCabecalho()
        {
            try
            {
                //carrega os dados do pedido de compra
                ArrayList lsPedidoCompra = new ArrayList();

                PedidoCompra rmPedidoCompra = new PedidoCompra();

                // Both codes must be numeric text, or the whole header load fails into the catch.
                rmPedidoCompra.IdPedidoCompra = System.Convert.ToInt32(txtCodigo.Text);
                rmPedidoCompra.IdFornecedor = System.Convert.ToInt32(txtCodFornecedor.Text);
                rmPedidoCompra.Pessoa = txtFornecedor.Text;
                rmPedidoCompra.Comprador = lbl_comprador.Text;
                rmPedidoCompra.Representante = txtRepresentante.Text;
                rmPedidoCompra.FormaPagamento = txtFormaPagamento.Text;
                rmPedidoCompra.CondicaoPagamento = txtCondicaoPagamento.Text;
                rmPedidoCompra.Observacao = txtObservacao.Text;
                // Both dates are parsed with the current culture, so the text must follow the
                // machine's date format.
                rmPedidoCompra.DataEmissao = Convert.ToDateTime(txtEmissao.Text);
                rmPedidoCompra.DataPrevisaoEntrega = Convert.ToDateTime(txtPrevisao.Text); 
                // The order total is taken from the total control as it stands; it is not summed
                // again from the items here.
                rmPedidoCompra.ValorPedidoCompra = ctl_total_pedido.Value;

                lsPedidoCompra.Add(rmPedidoCompra);

                return lsPedidoCompra;
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
                return null;
            }
        }

        /// <summary>
        /// Makes one PedidoCompraItem per grid row, reading cells by column name. A missing column
        /// name or an empty cell (null.ToString()) throws. The catch then discards every item
        /// already built and returns null, never a partial list.
        /// </summary>
        private ArrayList CarregaItensRel()
        {
            try
            {
                ArrayList lsPedidoCompraItem = new ArrayList();

                // Each value is first turned into text and then converted, so numeric cells must
                // hold text that parses with the current culture.
                foreach (DataGridViewRow drv in gridItensPedido.Rows)
                {
                    object ean_principal = drv.Cells["ean_principal"].Value;
                    Object nome_produto = drv.Cells["nome_produto"].Value;
                    Object Quantida = drv.Cells["quantidade"].Value;
                    Object QuantidadeEmb = drv.Cells["quantidade_embalagem"].Value;
                    Object produto_id = drv.Cells["produto_id"].Value;
                    Object Lote = drv.Cells["sigla_entrada"].Value;
                    Object ValorTotal = drv.Cells["Total"].Value;
                    Object PrecoCustoFornecedor = drv.Cells["preco_custo_fornecedor"].Value;

                    PedidoCompraItem rmPedidoCompraItem = new PedidoCompraItem();

                    rmPedidoCompraItem.IdProduto = System.Convert.ToInt32(produto_id.ToString());
                    rmPedidoCompraItem.EAN = ean_principal.ToString();
                    rmPedidoCompraItem.NomeProduto = nome_produto.ToString();
                    // The unit abbreviation column sigla_entrada is what ends up in the item's
                    // Lote property.
                    rmPedidoCompraItem.Lote = Lote.ToString();
                    rmPedidoCompraItem.Quantidade = System.Convert.ToDecimal(Quantida.ToString());
                    rmPedidoCompraItem.QuantidadeEmb = System.Convert.ToDecimal(QuantidadeEmb.ToString());
                    rmPedidoCompraItem.PrecoCustoFornecedor = System.Convert.ToDecimal(PrecoCustoFornecedor.ToString());
                    rmPedidoCompraItem.ValorTotal = System.Convert.ToDecimal(ValorTotal.ToString());

                    lsPedidoCompraItem.Add(rmPedidoCompraItem);
                }

                return lsPedidoCompraItem;
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
                return null;
            }
        }

        /// <summary>
        /// Clears the item entry fields through LimpaDados and moves the cursor to the barcode box,
        /// ready for the next item.
        /// </summary>
        private void btnNovoItem_Click(object sender, EventArgs e)
        {
            LimpaDados();
            ctl_ean.Focus();
        }

        private void btnImprimir_Click(object sender, EventArgs e)
        {
            // An empty order code means no order is loaded, so printing stops before
            // Imprimir("PEDIDO") is called.
            if (txtCodigo.Text == "")
            {
                MessageBox.Show("Não existe nenhum pedido Aberto !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            Imprimir("PEDIDO");
        }

        /// <summary>
        /// The checks run in a fixed order: an order is loaded, the write-off date is valid, the
        /// issue date is not after it, and the status label reads neither "Aberto" nor "Baixado".
        /// Only after all of them does the confirmation dialog appear.
        /// </summary>
        private void btnBaixar_Click(object sender, EventArgs e)
        {
            if (txtCodigo.Text == "")
            {
                MessageBox.Show("Não existe nenhum pedido Aberto !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            // Only the write-off date is checked with IsDate; the issue date below is converted
            // directly.
            if(!UteisForms.IsDate(txtEntrega.Text.Trim()))
            {
                MessageBox.Show("Data de Baixa é obrigatório!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            // The comparison is strict, so a write-off dated the same day as issue passes; one
            // dated a day earlier is rejected.
            if (Convert.ToDateTime(txtEmissao.Text) > DateTime.Parse(txtEntrega.Text))
            {
                MessageBox.Show("Data de emissão não pode ser maior que a data de Baixa!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            // Status is read from the label's exact text, so these checks depend on that text
            // matching character for character.
            if (lblSituacaoNota.Text == "Aberto")
            {
                MessageBox.Show("Pedido ainda não foi finalizado", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (lblSituacaoNota.Text == "Baixado")
            {
                MessageBox.Show("Pedido já Baixado", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            DialogResult resultado;
            //mensagem de confirmação da baixa do pedido
            resultado = MessageBox.Show("Deseja Baixar o Pedido ? ", "Diamante Retaguarda", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (resultado == DialogResult.Yes)
            {
                //Baixar 
                BaixarPedido();
            }
            // This runs whether the user answered Yes or No, so the form is reset after the dialog
            // either way.
            btnNovo_Click(null, null);
        }

        /// <summary>
        /// Cascading combo: choosing a group enables the subgroup combo and reloads it with the
        /// group's id. While a bound combo is still being filled, SelectedValue can be the
        /// DataRowView itself, and its ToString gives the type name; the check skips that moment.
        /// </summary>
        private void ctl_grupo_id_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ctl_grupo_id.Text != "" && ctl_grupo_id.SelectedIndex != -1 && ctl_grupo_id.SelectedValue.ToString() != "System.Data.DataRowView")
            {
                ctl_subgrupo_id.Enabled = true;
                carregaComboSubGrupo(ctl_grupo_id.SelectedValue.ToString());
            }
        }

        /// <summary>
        /// Same guard as for the group combo; a valid subgroup enables the category combo and loads
        /// the categories for that subgroup.
        /// </summary>
        private void ctl_subgrupo_id_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ctl_subgrupo_id.Text != "" && ctl_subgrupo_id.SelectedIndex != -1 && ctl_subgrupo_id.SelectedValue.ToString() != "System.Data.DataRowView")
            {
                ctl_categoria_id.Enabled = true;
                carregaComboCategoria(ctl_subgrupo_id.SelectedValue.ToString());
            }
        }
    
        /// <summary>
        /// Returns " AND ..." clauses for each filter control that has text. Alongside each clause
        /// it appends a readable "Label : value" line to the Filtro field, which is added to here
        /// and never reset. For example, group value 12 and supplier text "0045" give " AND
        /// P.grupo_id = 12 AND P.fornecedor_id  = 45".
        /// </summary>
        private string retornaFiltro2()
        {
            string sFiltro = "";

            // The check is on Text, but the value comes from SelectedValue, so a combo whose text
            // is set with no selected item would make ToString throw.
            if (ctl_secao_id.Text != "")
            {
                sFiltro = sFiltro + " AND P.secao_id  = " + ctl_secao_id.SelectedValue.ToString();
                Filtro = Filtro + "Seção : " + ctl_secao_id.Text + "\n";
            }

            if (ctl_grupo_id.Text != "")
            {
                sFiltro = sFiltro + " AND P.grupo_id = " + ctl_grupo_id.SelectedValue.ToString();
                Filtro = Filtro + "Grupo : " + ctl_grupo_id.Text + "\n";
            }

            if (ctl_subgrupo_id.Text != "")
            {
                sFiltro = sFiltro + " AND  P.subgrupo_id = " + ctl_subgrupo_id.SelectedValue.ToString();
                Filtro = Filtro + "Sub Grupo : " + ctl_subgrupo_id.Text + "\n";
            }

            if (ctl_categoria_id.Text != "")
            {
                sFiltro = sFiltro + " AND P.categoria_id = " + ctl_categoria_id.SelectedValue.ToString();
                Filtro = Filtro + "Categoria : " + ctl_categoria_id.Text + "\n";
            }

            if (ctl_fabricante_id.Text != "")
            {
                // The manufacturer and supplier come from typed codes; Convert.ToInt32 makes them
                // numbers, and non-numeric text throws. Their readable names come from the labels
                // that BuscaPessoa fills.
                sFiltro = sFiltro + " AND P.fabricante_id  = " + Convert.ToInt32(ctl_fabricante_id.Text).ToString();
                Filtro = Filtro + "Fabricante : " + lblFabricante.Text + "\n";
            }

            if (ctl_fornecedor_id.Text != "")
            {
                sFiltro = sFiltro + " AND P.fornecedor_id  = " + Convert.ToInt32(ctl_fornecedor_id.Text).ToString();
                Filtro = Filtro + "Fornecedor : " + lblFornecedor.Text + "\n";
            }

            if (ctl_localizacao_id.Text != "")
            {
                sFiltro = sFiltro + " AND P.produto_localizacao_id  = " + ctl_localizacao_id.SelectedValue.ToString(); ;
                Filtro = Filtro + "Localizacao : " + ctl_localizacao_id.Text + "\n";
            }

            return sFiltro;
        }

        /// <summary>
        /// Describes the suggestion grid's columns, one FormataColunaDataGrid per column listed in
        /// display order, and passes the list to UteisForms.formataGrade2. Widths and formats are
        /// text ("N2" for two-decimal numbers), and the Invisivel, Travar and Alinhar options are
        /// set to "x" or left empty for formataGrade2 to read.
        /// </summary>
        private void formataItens()
        {
            FormataColunaDataGrid rmFormataColunNota = null;
            List<FormataColunaDataGrid> lsFormataColunNota = new List<FormataColunaDataGrid>();

            lsFormataColunNota.Clear();

            //seleção
            rmFormataColunNota = new FormataColunaDataGrid();
            // The first entry is the tick-box column X, whose cell 0 is what GerarPedido,
            // button1_Click and the row painting read.
            rmFormataColunNota.NomeColuna = "X";
            rmFormataColunNota.TamanhoColuna = "30";
            rmFormataColunNota.FormatoColuna = "";
            rmFormataColunNota.InvisivelColuna = "";
            rmFormataColunNota.TravarColuna = "";
            rmFormataColunNota.AlinharColuna = "";
            lsFormataColunNota.Add(rmFormataColunNota);

            //codigo do produto
            rmFormataColunNota = new FormataColunaDataGrid();
            rmFormataColunNota.NomeColuna = "ProdutoId";
            rmFormataColunNota.TamanhoColuna = "80";
            rmFormataColunNota.FormatoColuna = "";
            // ProdutoId is the only entry with InvisivelColuna set.
            rmFormataColunNota.InvisivelColuna = "x";
            rmFormataColunNota.TravarColuna = "x";
            rmFormataColunNota.AlinharColuna = "";
            lsFormataColunNota.Add(rmFormataColunNota);

            //codigo de barras
            rmFormataColunNota = new FormataColunaDataGrid();
            rmFormataColunNota.NomeColuna = "EAN";
            rmFormataColunNota.TamanhoColuna = "100";
            rmFormataColunNota.FormatoColuna = "";
            rmFormataColunNota.InvisivelColuna = "";
            rmFormataColunNota.TravarColuna = "x";
            rmFormataColunNota.AlinharColuna = "";
            lsFormataColunNota.Add(rmFormataColunNota);

            //nome do produto
            rmFormataColunNota = new FormataColunaDataGrid();
            rmFormataColunNota.NomeColuna = "Descrição";
            rmFormataColunNota.TamanhoColuna = "250";
            rmFormataColunNota.FormatoColuna = "";
            rmFormataColunNota.InvisivelColuna = "";
            rmFormataColunNota.TravarColuna = "x";
            rmFormataColunNota.AlinharColuna = "";
            lsFormataColunNota.Add(rmFormataColunNota);
         

            //TP CUSTO
            rmFormataColunNota = new FormataColunaDataGrid();
            rmFormataColunNota.NomeColuna = "Ult.Pr.Custo";
            rmFormataColunNota.TamanhoColuna = "100";
            rmFormataColunNota.FormatoColuna = "N2";
            rmFormataColunNota.InvisivelColuna = "";
            rmFormataColunNota.TravarColuna = "x";
            rmFormataColunNota.AlinharColuna = "x";
            lsFormataColunNota.Add(rmFormataColunNota);

            rmFormataColunNota = new FormataColunaDataGrid();
            rmFormataColunNota.NomeColuna = "Dt.Compra";
            rmFormataColunNota.TamanhoColuna = "90";
            rmFormataColunNota.FormatoColuna = "";
            rmFormataColunNota.InvisivelColuna = "";
            rmFormataColunNota.TravarColuna = "";
            rmFormataColunNota.AlinharColuna = "";
            lsFormataColunNota.Add(rmFormataColunNota);

            rmFormataColunNota = new FormataColunaDataGrid();
            rmFormataColunNota.NomeColuna = "Ult.Quant";
            rmFormataColunNota.TamanhoColuna = "70";
            rmFormataColunNota.FormatoColuna = "";
            rmFormataColunNota.InvisivelColuna = "";
            rmFormataColunNota.TravarColuna = "x";
            rmFormataColunNota.AlinharColuna = "x";
            lsFormataColunNota.Add(rmFormataColunNota);

            rmFormataColunNota = new FormataColunaDataGrid();
            rmFormataColunNota.NomeColuna = "Fornecedor";
            rmFormataColunNota.TamanhoColuna = "200";
            rmFormataColunNota.FormatoColuna = "";
            rmFormataColunNota.InvisivelColuna = "";
            rmFormataColunNota.TravarColuna = "x";
            rmFormataColunNota.AlinharColuna = "";
            lsFormataColunNota.Add(rmFormataColunNota);

            rmFormataColunNota = new FormataColunaDataGrid();
            rmFormataColunNota.NomeColuna = "Est.Atual";
            rmFormataColunNota.TamanhoColuna = "100";
            rmFormataColunNota.FormatoColuna = "N2";
            rmFormataColunNota.InvisivelColuna = "";
            rmFormataColunNota.TravarColuna = "x";
            rmFormataColunNota.AlinharColuna = "x";
            lsFormataColunNota.Add(rmFormataColunNota);

             rmFormataColunNota = new FormataColunaDataGrid();
            rmFormataColunNota.NomeColuna = "Qte.Ped.";
            rmFormataColunNota.TamanhoColuna = "100";
            rmFormataColunNota.FormatoColuna = "N2";
            rmFormataColunNota.InvisivelColuna = "";
            rmFormataColunNota.TravarColuna = "x";
            rmFormataColunNota.AlinharColuna = "x";
            lsFormataColunNota.Add(rmFormataColunNota);

            rmFormataColunNota = new FormataColunaDataGrid();
            rmFormataColunNota.NomeColuna = "MGD";
            rmFormataColunNota.TamanhoColuna = "100";
            rmFormataColunNota.FormatoColuna = "N2";
            rmFormataColunNota.InvisivelColuna = "";
            rmFormataColunNota.TravarColuna = "x";
            rmFormataColunNota.AlinharColuna = "x";
            lsFormataColunNota.Add(rmFormataColunNota);

            rmFormataColunNota = new FormataColunaDataGrid();
            rmFormataColunNota.NomeColuna = "Cobertura";
            rmFormataColunNota.TamanhoColuna = "100";
            rmFormataColunNota.FormatoColuna = "N2";
            rmFormataColunNota.InvisivelColuna = "";
            rmFormataColunNota.TravarColuna = "x";
            rmFormataColunNota.AlinharColuna = "x";
            lsFormataColunNota.Add(rmFormataColunNota);

            rmFormataColunNota = new FormataColunaDataGrid();
            rmFormataColunNota.NomeColuna = "Qte. Sug.";
            rmFormataColunNota.TamanhoColuna = "100";
            rmFormataColunNota.FormatoColuna = "N2";
            rmFormataColunNota.InvisivelColuna = "";
            // Unlike the other numeric columns, TravarColuna is left empty here, as it is for X
            // and Dt.Compra.
            rmFormataColunNota.TravarColuna = "";
            rmFormataColunNota.AlinharColuna = "x";
            lsFormataColunNota.Add(rmFormataColunNota);


            UteisForms.formataGrade2(gridItensNota, lsFormataColunNota);
        }
  
        private void carregaItensSugestao(ArrayList lista)
        {
            // Binding comes first because the grid's columns only exist once DataSource is set;
            // formatting is applied after that.
            gridItensNota.DataSource = lista;

            formataItens();
        }

        private void btnFiltrarSugestao_Click(object sender, EventArgs e)
        {
            // When the supplier-purchase source is chosen, the query filters on supplier, so a
            // supplier code is required.
            if ((ctl_fornecedor_id.Text == "") && (ctl_origem_compra.Checked == true))
            {
                MessageBox.Show("É obrigatório informar um Fornecedor !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            PesquisarSugestao();
        }

        /// <summary>
        /// Builds and runs the suggestion query. Its window runs from the server date minus ctl_MGD
        /// days up to the server date, so with ctl_MGD at 30 it covers the last 30 days. The
        /// checkbox chooses between two base queries, and the result is shown in the grid or
        /// reported as empty.
        /// </summary>
        private void PesquisarSugestao()
        {
            try
            {
                string dtInicial, dtFinal, SQLVendaCliente, SQLEstoque, strsql;

                // The date comes from UteisForms.DataServidor rather than the local clock, and it
                // is read again below for the end of the window.
                DateTime data1 = UteisForms.DataServidor();
                data1 = data1.AddDays(-Convert.ToInt32(ctl_MGD.Text));
                // Both ends of the window go into the SQL as quoted text in the current culture's
                // short date format.
                dtInicial = data1.ToShortDateString();

                data1 = UteisForms.DataServidor();
               
                dtFinal = data1.ToShortDateString();

                // This subquery sums the quantity of outgoing invoice items for the product within
                // the window. It leaves out invoices with status_sefaz 3 or 101 and keeps items
                // whose CFOP, cast to integer, is above 5000; ISNULL turns no sales into 0.
                SQLVendaCliente = " ISNULL((select SUM(NI.quantidade) from nf_saida_itens (nolock)NI  INNER JOIN nf_saida(NOLOCK) NS ON NI.nf_saida_id = NS.nf_saida_id  WHERE NI.produto_id = P.produto_id and NS.data_saida BETWEEN '" + dtInicial + "' AND '" + dtFinal + "' AND NS.status_sefaz NOT IN(3, 101) AND CAST(NI.CFOP AS INTEGER) > 5000) ,0)   ";
                // Stock per product is quantity minus reserved quantity, summed over the stock
                // locations of the current company.
                SQLEstoque = " (select sum(E2.quantidade - E2.quantidade_reservada) from produto_estoque E2 (NOLOCK)  INNER JOIN local_estoque L2(NOLOCK) ON(L2.local_estoque_id = E2.local_estoqueid)  where p.produto_id = E2.produto_id and L2.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + " ) as estoque ";

                strsql = "";

                // Supplier source: selects the incoming-invoice items from the chosen supplier for
                // this company with an entry date inside the window, along with the stock and
                // sales subqueries.
                if (ctl_origem_compra.Checked == true)
                {
                    //origem Fornecedor                
                    strsql = "SELECT  NE.nf_entrada_id , NE.data_entrada ,  NE.numero_nota ,  P.produto_id, P.nome_produto, I.quantidade_unitaria, I.preco_custo_fornecedor , I.preco_custo_liquido, I.margem_lucro , P.estoque_minimo,  " + SQLEstoque + ", " + SQLVendaCliente + ", 0 as quantidade_compra, I.preco_custo_fornecedor as custo_fornecedor FROM nf_entrada_itens I (NOLOCK)    INNER JOIN nf_entrada NE(NOLOCK) ON(NE.nf_entrada_id = I.nf_entrada_id )    INNER JOIN produto P(NOLOCK) ON(I.produto_id = P.produto_id )    WHERE NE.empresaid = " + UteisEmpresa.IdEmpresa.ToString() + " AND  NE.data_entrada BETWEEN '" + dtInicial + "'  AND '" + dtFinal + "'  AND  NE.fornecedor_id = " + Convert.ToInt32(ctl_fornecedor_id.Text).ToString();
                }


                // Stock source: selects every product that is not inactive and has produto_uso
                // 'N'. It brings stock minus reserved and the pending order quantity, both summed
                // over this company's locations, plus the sales sum for the window.
                if (ctl_origem_compra.Checked == false)
                {
                    //origem entrada final  
                    strsql = " SELECT P.produto_id , P.ean_principal , P.nome_produto , U.sigla_saida  , c.quantidade, c.data_compra, C.custo_fornecedor2,  P.estoque_minimo  ,  f.nome_pessoa,  SUM(E.quantidade - E.quantidade_reservada) AS quantidade, SUM(E.quantidade_pedido) AS pedido  ,    ISNULL((select SUM(NI.quantidade) from nf_saida_itens (nolock)NI INNER JOIN nf_saida(NOLOCK) NS ON NI.nf_saida_id = NS.nf_saida_id  where NI.produto_id = P.produto_id and NS.data_saida BETWEEN '" + dtInicial + "' AND '" + dtFinal + "' AND NS.status_sefaz NOT IN(3, 101) AND CAST(NI.CFOP AS INTEGER) > 5000) ,0)  FROM produto_estoque E(NOLOCK)  INNER JOIN produto P(NOLOCK) ON(P.produto_id = E.produto_id)  INNER JOIN produto_custo C(NOLOCK) ON(C.produto_id = E.produto_id)  INNER JOIN unidade_medida U(NOLOCK) ON(U.unidade_medida_id = P.unidade_medida_id)  LEFT JOIN pessoa F(NOLOCK) ON(P.fornecedor_id = F.pessoa_id)   INNER JOIN local_estoque L(NOLOCK)ON(L.local_estoque_id = E.local_estoqueid)  WHERE C.empresa_id = "+ UteisEmpresa.IdEmpresa.ToString() + "  and P.inativo = 'N' AND P.produto_uso = 'N'  and L.empresa_id = " + UteisEmpresa.IdEmpresa.ToString();

                    Filtro = "";
                    // Filtro restarts with the coverage days and the ctl_MGD days, and
                    // retornaFiltro2 then appends the filter lines to it.
                    Filtro = "Qte. Dias de Cobertura de Estoque : " + ctl_dias_cobertura.Text + "  - Qte. Dias (Media Venda Diária) : " + ctl_MGD.Text + "\n";
                }

                ArrayList rmsugestao = null;

                string sFGroup;
                // GROUP BY and ORDER BY are appended last, because the filter clauses are WHERE
                // conditions and must come before them.
                sFGroup = " GROUP BY P.produto_id , P.ean_principal , P.nome_produto , U.sigla_saida  , c.quantidade, c.data_compra, C.custo_fornecedor2,  P.estoque_minimo  , f.nome_pessoa    " +
                      " ORDER BY P.nome_produto ";

                rmsugestao = null;

                strsql = strsql + retornaFiltro2() + sFGroup;
                // On failure CarregaDadosEstoqueMinimoPrevisao shows its own message and returns
                // null. Reading Count below then throws, and this method's catch shows a second
                // message.
                rmsugestao = CarregaDadosEstoqueMinimoPrevisao(strsql);


                // The list only contains products that received a positive suggestion, so an empty
                // result can also mean nothing needs buying.
                if (rmsugestao.Count > 0)
                {
                    carregaItensSugestao(rmsugestao);
                }
                else
                {
                    MessageBox.Show("Não existe dados no periodo informado !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Runs the query through ProdutoDAO and keeps only the products that need restocking. MGD
        /// is divided by the ctl_MGD days to get a daily figure, and multiplied by the coverage
        /// days to get the target. For example: MGD 90 over 30 days is 3 a day; 15 coverage days
        /// give 45; stock 20 plus 10 pending is 30, so 15 is suggested.
        /// </summary>
        private ArrayList CarregaDadosEstoqueMinimoPrevisao(string Sql)
        {
            try
            {
                ConexaoSql banco = new ConexaoSql();

                using (SqlConnection conn = banco.Open())
                {


                    ProdutoDAO produtoDAO = new ProdutoDAO(conn);
                    //Carrega Estoques Minimos 
                    ArrayList lista = new ArrayList();

                    foreach (POJOS.SugestaoCompra rmSucCompra in produtoDAO.RelatorioSugestaoComprasPrevisaoCompras(Sql))
                    {
                        // Decimal division by an integer; a ctl_MGD of 0 throws
                        // DivideByZeroException, and the catch turns that into a message and a
                        // null list.
                        rmSucCompra.MGD = rmSucCompra.MGD / Convert.ToInt32(ctl_MGD.Text);

                        decimal estoque_cobertura = rmSucCompra.MGD * Convert.ToInt32(ctl_dias_cobertura.Text);
                     

                        // A product is kept only when the target exceeds stock plus pending and is
                        // positive. The second test drops products with no daily figure, whose
                        // target is 0.
                        if (estoque_cobertura > (rmSucCompra.estoque_atual + rmSucCompra.quantidade_pedido) && estoque_cobertura > 0)
                        {
                            decimal quantSugerida;


                            quantSugerida = estoque_cobertura - (rmSucCompra.estoque_atual + rmSucCompra.quantidade_pedido);
                            rmSucCompra.estoque_ideal = estoque_cobertura;
                            rmSucCompra.Quantidade_Sugerida = quantSugerida;

                            PrevisaoCompra rmPrevisao = new PrevisaoCompra();

                            rmPrevisao.produto_id = rmSucCompra.produto_id;
                            rmPrevisao.EAN = rmSucCompra.EAN;
                            rmPrevisao.nome_produto = rmSucCompra.nome_produto;
                            rmPrevisao.preco_custo = rmSucCompra.PrecoCusto;
                            rmPrevisao.Quantidade_Ultima_Compra = rmSucCompra.Quantidade_Ultima_Compra;
                            rmPrevisao.data_compra = rmSucCompra.data_compra;
                            rmPrevisao.NomeFornecedor = rmSucCompra.NomeFornecedor;
                            rmPrevisao.estoque_atual = rmSucCompra.estoque_atual;
                            rmPrevisao.quantidade_pedido = rmSucCompra.quantidade_pedido;

                            rmPrevisao.estoque_cobertura = estoque_cobertura;
                            rmPrevisao.MGD = rmSucCompra.MGD;

                            // When the rounding box is ticked, the suggested quantity is rounded
                            // to 0 decimal places through UteisForms.ArredonaDecimal; the target
                            // and the daily figure keep their decimals.
                            if (ctl_arredonar_quantidade_sugerida.Checked)
                            {
                                rmPrevisao.quantidade_sugerida = UteisForms.ArredonaDecimal(rmSucCompra.Quantidade_Sugerida, 0);
                            }
                            else
                            {
                                rmPrevisao.quantidade_sugerida = rmSucCompra.Quantidade_Sugerida;
                            }
                            lista.Add(rmPrevisao);
                        }
                    }

                    // The connection is closed explicitly, and leaving the using block then
                    // disposes it.
                    banco.Close();

                    return lista;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Runs on every text change, so each keystroke looks the code up again; an empty box just
        /// clears the manufacturer label.
        /// </summary>
        private void ctl_fabricante_id_TextChanged(object sender, EventArgs e)
        {
            if (ctl_fabricante_id.Text != "")
                BuscaPessoa(ctl_fabricante_id.Text, "FA");
            else
                lblFabricante.Text = "";
        }

        /// <summary>
        /// Same as the manufacturer box, with "FO", filling lblFornecedor.
        /// </summary>
        private void ctl_fornecedor_id_TextChanged(object sender, EventArgs e)
        {
            if (ctl_fornecedor_id.Text != "")
                BuscaPessoa(ctl_fornecedor_id.Text, "FO");
            else
                lblFornecedor.Text = "";
        }

        /// <summary>
        /// Looks up a person by id and shows the name in the label for the given type. Tipo "FO" or
        /// "FA" picks the flag column name passed to LocalizarRegistroTipoPessoa. When nothing is
        /// found the matching label is cleared, and a non-numeric id throws into the catch, which
        /// shows a message.
        /// </summary>
        private void BuscaPessoa(string IdPessoa, string Tipo)
        {
            string ID = "";

            try
            {
                if (Tipo == "FO")
                {
                    ID = "tipo_fornecedor";
                }

                if (Tipo == "FA")
                {
                    ID = "tipo_fabricante";
                }

                ConexaoSql Banco = new ConexaoSql();

                using (SqlConnection conn = Banco.Open())
                {
                    PessoaDAO EndecoDAO = new PessoaDAO(conn);

                    Pessoa listEndereco = null;

                    // For any Tipo other than "FO" or "FA", ID stays empty and neither label is
                    // touched afterwards.
                    listEndereco = EndecoDAO.LocalizarRegistroTipoPessoa(System.Convert.ToInt32(IdPessoa), ID);

                    if (listEndereco != null)
                    {
                        if (Tipo == "FO")
                        {
                            lblFornecedor.Text = listEndereco.nome_pessoa;
                        }

                        if (Tipo == "FA")
                        {
                            lblFabricante.Text = listEndereco.nome_pessoa;
                        }
                    }
                    else
                    {
                        if (Tipo == "FA")
                        {
                            lblFabricante.Text = "";
                        }

                        if (Tipo == "FO")
                        {
                            lblFornecedor.Text = "";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
        }

        /// <summary>
        /// F2 opens the person search with manufacturers as the filter.
        /// </summary>
        private void ctl_fabricante_id_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                CarregaPesquisaFornecedor("FA");

            }
        }

        private void ctl_fornecedor_id_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                CarregaPesquisaFornecedor("FO");

            }
        }

        /// <summary>
        /// Opens the shared search dialog over people whose flag column for Tipo is 'S'. The
        /// hashtable maps each heading to a column, and the format list gives the widths. After the
        /// modal dialog closes, the code reads the choice from the static
        /// ConfiguracaoSistema.CodigoSelecionado and writes it into the matching box.
        /// </summary>
        private void CarregaPesquisaFornecedor(string Tipo)
        {
            string ID = "";

            Hashtable ht = new Hashtable();

            ht.Add("Código", "pessoa_id");
            ht.Add("Nome", "nome_pessoa");
            ht.Add("Razão Social", "razao_social");

            FormataColunaDataGrid rmFormatarColuna = null;
            List<FormataColunaDataGrid> lsFormatarColuna = new List<FormataColunaDataGrid>();

            rmFormatarColuna = new FormataColunaDataGrid();
            rmFormatarColuna.NomeColuna = "Código";
            rmFormatarColuna.TamanhoColuna = "90";
            rmFormatarColuna.FormatoColuna = "";
            rmFormatarColuna.InvisivelColuna = "";
            rmFormatarColuna.TravarColuna = "";
            rmFormatarColuna.AlinharColuna = "X";

            lsFormatarColuna.Add(rmFormatarColuna);

            rmFormatarColuna = new FormataColunaDataGrid();
            rmFormatarColuna.NomeColuna = "Nome";
            rmFormatarColuna.TamanhoColuna = "130";
            rmFormatarColuna.FormatoColuna = "";
            rmFormatarColuna.InvisivelColuna = "";
            rmFormatarColuna.TravarColuna = "";
            rmFormatarColuna.AlinharColuna = "";
            lsFormatarColuna.Add(rmFormatarColuna);

            rmFormatarColuna = new FormataColunaDataGrid();
            rmFormatarColuna.NomeColuna = "Razão Social";
            rmFormatarColuna.TamanhoColuna = "400";
            rmFormatarColuna.FormatoColuna = "";
            rmFormatarColuna.InvisivelColuna = "";
            rmFormatarColuna.TravarColuna = "";
            rmFormatarColuna.AlinharColuna = "";
            lsFormatarColuna.Add(rmFormatarColuna);

            if (Tipo == "FO")
            {
                ID = "tipo_fornecedor";
            }

            if (Tipo == "FA")
            {
                ID = "tipo_fabricante";
            }

            // Tipo decides the flag column. For any other value neither dialog branch below runs,
            // so this query is not used.
            string sql = " SELECT pessoa_id , nome_pessoa, razao_social FROM pessoa (NOLOCK)  WHERE "+ ID +" = 'S' ";

            if (Tipo == "FO")
            {
                FrmPesquisaPadrao frmConsultaProduto = new FrmPesquisaPadrao("FrmSugestaoCompras", "detalhe", ht,
                ctl_fornecedor_id.Text, "Nome", "pessoa", "", "", "", "gbFiltro", "ctl_fornecedor_id",
                "TextBox", lsFormatarColuna, sql, "Nome", "nome_pessoa", 0, "R", true);

                frmConsultaProduto.ShowDialog();

                // An empty selection leaves the box as it was. A new code raises TextChanged,
                // which runs BuscaPessoa and fills the supplier label.
                if (ConfiguracaoSistema.CodigoSelecionado != "")
                {
                    ctl_fornecedor_id.Text = ConfiguracaoSistema.CodigoSelecionado;
                }
                ctl_fornecedor_id.Focus();
            }

            if (Tipo == "FA")
            {
                FrmPesquisaPadrao frmConsultaProduto = new FrmPesquisaPadrao("FrmSugestaoCompras", "detalhe", ht,
                ctl_fabricante_id.Text, "Nome", "pessoa", "", "", "", "gbFiltro", "ctl_fabricante_id",
                "TextBox", lsFormatarColuna, sql, "Nome", "nome_pessoa", 0, "R", true);

                frmConsultaProduto.ShowDialog();

                // Same handling as for the supplier; a new code fills lblFabricante through
                // ctl_fabricante_id_TextChanged.
                if (ConfiguracaoSistema.CodigoSelecionado != "")
                {
                    ctl_fabricante_id.Text = ConfiguracaoSistema.CodigoSelecionado;
                }
                ctl_fabricante_id.Focus();
            }
        }
    
        private void button2_Click(object sender, EventArgs e)
        {
           ctl_secao_id.SelectedIndex = -1;
        }

        /// <summary>
        /// Clearing the group also clears subgroup and category, since their lists were loaded from
        /// the group.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            ctl_grupo_id.SelectedIndex= -1;
            LimpaSubGrupo();
            LimpaCategoria();
        }

        /// <summary>
        /// Clears subgroup and category, leaving the group selected.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            LimpaSubGrupo();
            LimpaCategoria();
        }

        private void button5_Click(object sender, EventArgs e)
        {
            LimpaCategoria();
        }

        private void button11_Click(object sender, EventArgs e)
        {
            // Unlike the other clear buttons, this one sets SelectedValue instead of
            // SelectedIndex.
            ctl_localizacao_id.SelectedValue = -1;
        }

        /// <summary>
        /// Emptying the code also raises TextChanged, which clears the label; the label is cleared
        /// here directly as well.
        /// </summary>
        private void button8_Click(object sender, EventArgs e)
        {
            ctl_fabricante_id.Text = "";
            lblFabricante.Text = "";
        }

        private void button9_Click(object sender, EventArgs e)
        {
            ctl_fornecedor_id.Text = "";
            lblFornecedor.Text = "";
        }

        /// <summary>
        /// ValidacoesNota must pass before any suggestion row is turned into an order item.
        /// </summary>
        private void btnGerarPedido_Click(object sender, EventArgs e)
        {
            if (!ValidacoesNota())
            {
                return;
            }
          
            GerarPedido();
        }

        /// <summary>
        /// Opens a connection and a transaction in form fields, then saves each ticked row of
        /// gridItensNota as an order item. The first successful SalvarRegistro gives IdNota, which
        /// is written to txtCodigo before the entry fields are cleared. The commit happens only
        /// when at least one row was processed, and any exception is rethrown to the caller.
        /// </summary>
        private void GerarPedido()
        {
            Int32 RowAfetadas = 0;

            try
            {
                conexaoSQL = new ConexaoSql();

                using (conn = conexaoSQL.Open())
                {
                    // These objects are assigned to fields rather than locals, so other methods of
                    // the form can reach the same connection and transaction.
                    rmUteisEstoque = new UteisEstoque(conn);
                    rmPedidoCompraItemDAO = new PedidoCompraItemDAO(conn);
                    rmPedidoCompraDAO = new PedidoCompraDAO(conn);

                    tran = conn.BeginTransaction();

                    foreach (DataGridViewRow drv in gridItensNota.Rows)
                    {

                        // A tick-box cell that was never touched holds null, so those rows are
                        // skipped before the cast.
                        if (drv.Cells[0].Value != null)
                        {                           
                            bool aplicar = (Boolean)drv.Cells[0].Value;
                            if (aplicar)
                            {
                                Object produto_id = drv.Cells["produto_id"].Value;
                                Object quantidade = drv.Cells["quantidade_sugerida"].Value;
                                Object custo = drv.Cells["preco_custo"].Value;

                                // The row's product, suggested quantity and cost are written into
                                // the same entry controls used to type in an item by hand, with
                                // unit fixed at "1", before the save calls.
                                ctl_produto_id.Text = produto_id.ToString();
                                ctl_quantidade.Text = quantidade.ToString();
                                txtUnidade.Text = "1";
                                ctl_preco_custo.Text = custo.ToString();

                                // The counter goes up before saving, so it counts ticked rows
                                // processed, whether or not SalvarRegistro returned true.
                                RowAfetadas = RowAfetadas + 1;

                                if (SalvarRegistro(1))
                                {
                                    SalvarRegistroItem();
                                    // txtCodigo gets the saved order's id, and its TextChanged
                                    // handler is called directly with null arguments.
                                    txtCodigo.Text = IdNota.ToString();
                                    txtCodigo_TextChanged(null, null);
                                    LimpaDados();
                                    ctl_ean.Focus();
                                }                               
                            }                           
                        }
                    }

                    // With no ticked rows there is no commit; leaving the using disposes the
                    // connection, which ends the open transaction without committing it.
                    if (RowAfetadas == 0)
                    {
                        MessageBox.Show("Nenhum produto foi gerado no Pedido !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }
                    else
                    {
                        tran.Commit();
                        MessageBox.Show("Pedido gerado com " + RowAfetadas.ToString() + " itens. ", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        // After the commit the tab control switches to tabPedido and the barcode
                        // box gets focus.
                        PedidoCompra.SelectedTab = tabPedido;
                        ctl_ean.Focus();
                    }                 
                }

                
            }
            catch (Exception)
            {
                
                throw;
            }
        }

        /// <summary>
        /// Same flow as GerarPedido, but the source is the static list
        /// ConfigRetaguarda.listaCompraFornecedorPedido, and every entry is added without any tick.
        /// Quantity comes from quantidade_unitaria and cost from preco_custo_fornecedor. An empty
        /// list shows the warning and commits nothing.
        /// </summary>
        private void GerarPedidoPorCompra()
        {
            Int32 RowAfetadas = 0;

            try
            {
                conexaoSQL = new ConexaoSql();

                using (conn = conexaoSQL.Open())
                {
                    rmUteisEstoque = new UteisEstoque(conn);
                    rmPedidoCompraItemDAO = new PedidoCompraItemDAO(conn);
                    rmPedidoCompraDAO = new PedidoCompraDAO(conn);

                    tran = conn.BeginTransaction();



                    foreach (NfEntradaItens drv in ConfigRetaguarda.listaCompraFornecedorPedido)
                    {
               
                        ctl_produto_id.Text = drv.produto_id.ToString();
                        ctl_quantidade.Text = drv.quantidade_unitaria.ToString();
                        txtUnidade.Text = "1";
                        ctl_preco_custo.Text = drv.preco_custo_fornecedor.ToString();

                        RowAfetadas = RowAfetadas + 1;

                        if (SalvarRegistro(1))
                        {
                            SalvarRegistroItem();
                            txtCodigo.Text = IdNota.ToString();
                            txtCodigo_TextChanged(null, null);
                            LimpaDados();
                            ctl_ean.Focus();
                           
                        }
                    }

                    if (RowAfetadas == 0)
                    {
                        MessageBox.Show("Nenhum produto foi gerado no Pedido !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }
                    else
                    {
                        tran.Commit();
                        MessageBox.Show("Pedido gerado com " + RowAfetadas.ToString() + " itens. ", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        PedidoCompra.SelectedTab = tabPedido;
                        ctl_ean.Focus();
                    }
                }


            }
            catch (Exception)
            {

                throw;
            }
        }

        /// <summary>
        /// Selects every row by setting its tick-box cell to true, so GerarPedido will process them
        /// all.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
           
            try
            {
                if (gridItensNota.RowCount != 0)
                {
                    foreach (DataGridViewRow drv in gridItensNota.Rows)
                    {                       
                        drv.Cells[0].Value = true;
                    }
                }
            }
            catch (Exception)
            {
                
                throw;
            }
        }

        /// <summary>
        /// Although the event is raised for one row at a time, the handler recolours every row on
        /// each call. Ticked rows are yellow, unticked rows white, and rows whose cell is still
        /// null keep their colour.
        /// </summary>
        private void gridItensNota_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            try
            {
                foreach (DataGridViewRow drv in gridItensNota.Rows)
                {
                    if (drv.Cells[0].Value != null)
                    {
                        // A tick-box cell holding something other than a bool makes the cast
                        // throw, and the catch rethrows it.
                        if ((bool)drv.Cells[0].Value)
                        {
                            drv.DefaultCellStyle.BackColor = Color.Yellow;
                        }
                        else
                            if (((bool)drv.Cells[0].Value) == false)
                            {
                                drv.DefaultCellStyle.BackColor = Color.White;
                                
                            }
                    }
               
                }
            }
            catch (Exception)
            {
                
                throw;
            }
          
        }
    }
}
