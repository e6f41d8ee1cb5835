/*
 * Implements part of a Windows Forms service-order detail screen: a product search dialog, item
 * pricing checks, order deletion and close handling, and spreading a header discount across the
 * order's items. The product search builds a SQL query from the company, the chosen stock location
 * and the part/service checkboxes, then reads the picked code back from the static
 * ConfiguracaoSistema.CodigoSelecionado. Prorating a discount opens one connection and transaction
 * in RatearDesconto, stored in the form fields conn_TRAN, tran and rmOrdemServicoItemDAO;
 * AtualizaDesconto and atualizaDesconto write item discounts through those fields, so they must
 * run only after RatearDesconto sets them. Several handlers blank a text field and then restore
 * it, so its TextChanged handler reloads the record or product even when the value is unchanged.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using FORMSPADRAO;
using UTEIS;
using BLL;
using POJOS;
using System.Drawing.Printing;
using DAO;
using DB;
using System.Data.SqlClient;


namespace PDV
{
    public partial class FrmOrdemServicoDetalhe : FrmCadPadraoDetalhes
    {
        //Carrega a Busca do Produto tabela
        private void carregaPesquisaProdutoTabela()
        {
            // Maps each caption shown in the search grid to the SQL column expression behind it,
            // and is passed to FrmPesquisaPadraoDetalhe. The computed columns (stock and price)
            // have grid formatting below but no entry in this map.
            System.Collections.Hashtable cc_colunas = new System.Collections.Hashtable();
            
            cc_colunas.Add("Código", "p.produto_id");
            cc_colunas.Add("Ean", "p.ean_principal");
            cc_colunas.Add("Referência", "p.referencia");
            cc_colunas.Add("Descrição", "p.nome_produto");
            cc_colunas.Add("Unidade", "U.nome_unidade_medida");
            cc_colunas.Add("Localização", "PL.nome_localizacao");
            cc_colunas.Add("Local Estoque", "le.nome");           
            cc_colunas.Add("obs", "p.observacao");           

            // Each FormataColunaDataGrid describes one grid column: caption, width, .NET format
            // string, and "x" flags for locking and alignment. The formataColunaDataGridPesquisa
            // field is reused for every column, and each instance is appended to
            // al_colunasPesquisa in the order shown.
            formataColunaDataGridPesquisa = new FormataColunaDataGrid
            {
                NomeColuna = "Código",
                TamanhoColuna = "70",
                FormatoColuna = "",
                InvisivelColuna = "",
                TravarColuna = "x",
                AlinharColuna = "x"
            };
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid
            {
                NomeColuna = "Ean",
                TamanhoColuna = "110",
                FormatoColuna = "",
                InvisivelColuna = "",
                TravarColuna = "x",
                AlinharColuna = ""
            };
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid
            {
                NomeColuna = "Referência",
                TamanhoColuna = "100",
                FormatoColuna = "",
                InvisivelColuna = "",
                TravarColuna = "x",
                AlinharColuna = ""
            };
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid
            {
                NomeColuna = "Descrição",
                TamanhoColuna = "250",
                FormatoColuna = "",
                InvisivelColuna = "",
                TravarColuna = "x",
                AlinharColuna = ""
            };
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid
            {
                NomeColuna = "Unidade",
                TamanhoColuna = "100",
                FormatoColuna = "",
                InvisivelColuna = "",
                TravarColuna = "x",
                AlinharColuna = ""
            };
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid
            {
                NomeColuna = "Estoque",
                TamanhoColuna = "80",
                FormatoColuna = "",
                InvisivelColuna = "",
                TravarColuna = "x",
                AlinharColuna = "x"
            };
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

             // "N2" shows the computed sale price with two decimal places.
             formataColunaDataGridPesquisa = new FormataColunaDataGrid
            {
                NomeColuna = "Pr. Venda",
                TamanhoColuna = "80",
                FormatoColuna = "N2",
                InvisivelColuna = "",
                TravarColuna = "x",
                AlinharColuna = "x"
            };
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid
            {
                NomeColuna = "Local Estoque",
                TamanhoColuna = "200",
                FormatoColuna = "",
                InvisivelColuna = "",
                TravarColuna = "x",
                AlinharColuna = ""
            };
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid
            {
                NomeColuna = "Localização",
                TamanhoColuna = "120",
                FormatoColuna = "",
                InvisivelColuna = "",
                TravarColuna = "x",
                AlinharColuna = ""
            };
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

             formataColunaDataGridPesquisa = new FormataColunaDataGrid
            {
                NomeColuna = "OBS",
                TamanhoColuna = "1000",
                FormatoColuna = "",
                InvisivelColuna = "",
                TravarColuna = "x",
                AlinharColuna = ""
            };
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);


            //Guarda a pesquisa
            String cc_Sql2 = @"	SELECT TOP " + ConfiguracaoSistema.TotalMaximoRegistroPesquisa + @" p.produto_id , p.ean_principal, p.referencia , p.nome_produto , U.nome_unidade_medida  , PE.quantidade - PE.quantidade_reservada AS estoque ,  pc.preco_venda +  cast(((pc.preco_venda * " + PercentualTabelaPreco.ToString().Replace(",", ".") + @") / 100) AS NUMERIC(12,2)) as PrecoVenda  ,  
		 le.nome ,  PL.nome_localizacao, P.OBSERVACAO 
	 FROM produto p 
		INNER JOIN unidade_medida U (NOLOCK) ON (U.unidade_medida_id = P.unidade_medida_id)
		INNER JOIN produto_custo PC (NOLOCK) ON (PC.produto_id = p.produto_id)
		INNER JOIN produto_estoque Pe (NOLOCK) ON (PE.produto_id = P.produto_id)     
       INNER JOIN produto_localizacao PL (NOLOCK) ON (PL.produto_localizacao_id = P.produto_localizacao_id)    
       INNER JOIN local_estoque LE (NOLOCK) ON (LE.local_estoque_id = PE.local_estoqueid)
WHERE PC.empresa_id = " + UteisEmpresa.IdEmpresa + @" and  P.produto_uso = 'N' AND P.inativo = 'N' AND LE.local_estoque_id = " + txtLocalEstoque.SelectedValue;

            // The query above computes stock as quantidade minus quantidade_reservada. The price
            // is preco_venda plus PercentualTabelaPreco percent of it, cast to NUMERIC(12,2). For
            // example, 100 with 10 gives 100 + 10.00 = 110.00. The percentage's decimal comma is
            // replaced with a dot so SQL reads it as a number. The checkboxes then add SPED type
            // filters: "peça" excludes type '09' and "serviço" keeps only '09'. If both are
            // checked, the two conditions together match no rows; if neither is checked, both
            // kinds are listed.
            if (ctl_peca.Checked == true)
            {
                cc_Sql2 = cc_Sql2 + @"  AND P.cod_tipo_produto_sped  <> '09'";
            }

            if (ctl_servico.Checked == true)
            {
                cc_Sql2 = cc_Sql2 + @"  AND P.cod_tipo_produto_sped  = '09' ";
            }                  


            // The dialog is modal. When it closes, the code it stored in the static
            // ConfiguracaoSistema.CodigoSelecionado is copied into the product id field, and focus
            // returns to the product text box.
            var frmPesquisa = new FrmPesquisaPadraoDetalhe("FrmOrdemServicoDetalhe", "detalhe", cc_colunas, txtProduto.Text,
                "Código", "produto", al_colunasPesquisa, cc_Sql2, "Descrição", "P.nome_produto", 0, "R", "estoque", true);
            frmPesquisa.ShowDialog();
            
            ctl_produto_id.Text = ConfiguracaoSistema.CodigoSelecionado;
            txtProduto.Focus();
        }

        private void btnGerarEntrega_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// When the configuration forbids selling below the minimum and the typed price is under
        /// PrecoMinimo, the price is reset to "0" and focus is kept on the field. The early return
        /// skips the explicit calculaTotal call on that path.
        /// </summary>
        private void txtPrecoVendido_Leave(object sender, EventArgs e)
        {
            //Verifica se o Usuário pode vender Abaixo do Preço Mínimo.
            if (ConfiguracaoSistema.PermiteVenderAbaixoPrecoMinimo == "N")
            {
                if (ctl_preco_vendido.Value < PrecoMinimo)
                {
                    MessageBox.Show("Preço abaixo do Mínimo não permitido.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    ctl_preco_vendido.Text = "0";
                    ctl_preco_vendido.Focus();
                    return;
                }
            }

            this.calculaTotal();
        }

        /// <summary>
        /// Ctrl+Q opens the cubage calculation, but only for items measured in M3 or M2; the unit
        /// is compared in upper case, so "m2" also qualifies. A rejected Ctrl+Q returns before
        /// recalculating. Every other key, and a successful cubage, ends in calculaTotal.
        /// </summary>
        private void txtQuantidade_KeyDown(object sender, KeyEventArgs e)
        {

            if (e.Control)
            {
                if (e.KeyCode.ToString() == "Q")
                {
                    if ((this.lbl_unidade_medida.Text.ToUpper() != "M3") && (this.lbl_unidade_medida.Text.ToUpper() != "M2"))
                    {
                        MessageBox.Show("Permmitido somente para unidade M3/M2", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    else
                    {
                        CalcularCubagem();
                    }
                }
            }


            this.calculaTotal();
        }

        /// <summary>
        /// Every change to the order id reloads the record. RatearDesconto and btnPesquisar_Click
        /// rely on this by writing into this field.
        /// </summary>
        private void ctl_ordem_servico_id_TextChanged(object sender, EventArgs e)
        {
            LocalizarRegistro();
        }

        /// <summary>
        /// Orders whose status label reads "Fechada" cannot be deleted. For other loaded orders,
        /// the stock reservation of the grid items must be reversed successfully before
        /// ExcluirRegistro is reached.
        /// </summary>
        private void btnExcluir_Click(object sender, EventArgs e)
        {

            if (lblSituacaoOrcamento.Text == "Fechada")
            {
                MessageBox.Show("Ordem de Serviço Finalizada", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if(ctl_ordem_servico_id.Text != "")
            {
                if( bll.EstornarReserva(gridOrcamentoItem) == true )
                {
                    ExcluirRegistro();
                }

                
            }

            
        }

        /// <summary>
        /// Only ordem_servico_id is filled in the model passed to the BLL, together with the form
        /// name. After a successful delete, the text boxes and grid are cleared and the form is
        /// reset through btnNovo_Click. A non-numeric id makes Convert.ToInt32 throw, and that
        /// error is shown by the catch below.
        /// </summary>
        private void ExcluirRegistro()
        {
            try
            {
                if (MessageBox.Show("Confirma a exclusão do Registro " + ctl_ordem_servico_id.Text + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {

                    OrdemServico model = new OrdemServico();
                    model.ordem_servico_id = Convert.ToInt32(ctl_ordem_servico_id.Text);

                    if (bll.ExcluirRegistro(model, this.Name))
                    {
                        UTEIS.UteisForms.limparTextBoxes(this);
                        gridOrcamentoItem.DataSource = null;
                        btnNovo_Click(null, null);

                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
        }

        private void ctl_pessoa_id_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Accepts only digits and backspace (character 8); setting Handled to true drops any
            // other typed key.
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar != 8)
            {
                e.Handled = true;
            }            
        }

        private void ctl_vendedor_id_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same digit-and-backspace filter as for the customer id.
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar != 8)
            {
                e.Handled = true;
            }
        }

        private void btnImprimir_Click(object sender, EventArgs e)
        {
            
        }
        
        private void ctl_ean_Leave(object sender, EventArgs e)
        {
            // Resolves the typed EAN to a product whenever the field loses focus.
            PesquisaEan();
        }

        /// <summary>
        /// Pads the EAN with leading zeros to 14 characters, for example "12345" becomes
        /// "00000000012345", and writes the padded value back to the field. The product id is
        /// blanked before the looked-up id is assigned, so its TextChanged handler runs even when
        /// the same product is found again. An empty EAN only clears the product id, and lookup
        /// errors are shown to the user.
        /// </summary>
        private void PesquisaEan()
        {
            
            if (ctl_ean.Text != "")
            {
                ctl_ean.Text = ctl_ean.Text.PadLeft(14, '0');
                try
                {                    
                    String ean = ctl_ean.Text.PadLeft(14, '0');
                    ctl_produto_id.Text = "";
                    ctl_produto_id.Text = UTEIS.UteisForms.RetornaProdutoId(ean).ToString();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                ctl_produto_id.Text = "";
            }
            

            
        }

        private void txtObservacao_Leave(object sender, EventArgs e)
        {
            // Leaving the observation field sends focus back to the EAN field, ready for the next
            // item.
            ctl_ean.Focus();
        }

        private void gridOrcamentoItem_KeyDown(object sender, KeyEventArgs e)
        {
            // The Delete key in the items grid removes an item through the same ExcluirItem path
            // as the delete-item button.
            if (e.KeyCode == Keys.Delete)
            {
                ExcluirItem();
            }
        }

        /// <summary>
        /// Handles closing a loaded order whose grid has no items. For a saved order (id other than
        /// "0"), the user is asked whether to delete the item-less header. Answering No cancels the
        /// close. Answering Yes deletes the header, and e.Cancel is explicitly cleared only when
        /// that delete reports success. An id of "0" closes without asking.
        /// </summary>
        private void FrmOrdemServicoDetalhe_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (ctl_ordem_servico_id.Text != "")
            {
                if (gridOrcamentoItem.RowCount == 0)
                {
                    if (ctl_ordem_servico_id.Text != "0")
                    {
                        if (MessageBox.Show("Foram excluídos todos os ítens , Confirma a Exclusão do cabeçalho da nota? ", "Diamante Retaguarda", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                        {                            
                            OrdemServico model = new OrdemServico();
                            model.ordem_servico_id = Convert.ToInt32(ctl_ordem_servico_id.Text);
                            
                            if (bll.ExcluirRegistroCabecalhoSemItens(model, this.Name))
                            {
                                e.Cancel = false;
                            }
                        }
                        else
                        {
                            e.Cancel = true;
                        }
                    }
                    else
                    {
                        e.Cancel = false;
                    }
                }
            }

        }

        /// <summary>
        /// Recomputes the discount percentage from the subtotal and discount value, but only while
        /// both are positive; otherwise the percentage field is left as it was.
        /// </summary>
        private void ctl_descontos_TextChanged(object sender, EventArgs e)
        {
            if (ctl_subtotal.Value > 0)
            {
                if (ctl_descontos.Value > 0)
                {
                    ctl_pecentual_desconto.Text = UteisForms.calculaPercentual(ctl_subtotal.Value, ctl_descontos.Value).ToString();
                }
            }
        }

        private void lbl_descontos_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Shows the grid row count. AtualizaDesconto reads this label to recognise the last item,
        /// so it has to be current before a discount is prorated.
        /// </summary>
        private void totalRegistros()
        {
            lblTotalRegistro.Text = gridOrcamentoItem.RowCount.ToString();
        }

        /// <summary>
        /// Opens the print screen for the loaded order, passing "OS" as the document type.
        /// </summary>
        private void btnImprimir_Click_1(object sender, EventArgs e)
        {
            if (ctl_ordem_servico_id.Text != "")
            {
                FrmImpressaoOrcamentoPreVenda frmImpressao = new FrmImpressaoOrcamentoPreVenda(Convert.ToInt32(ctl_ordem_servico_id.Text), "OS");
                frmImpressao.ShowDialog();
            }
        }

        /// <summary>
        /// Unlocks the order id field so an id can be typed in directly; the TextChanged handler
        /// then loads it.
        /// </summary>
        private void pictureBox2_Click(object sender, EventArgs e)
        {
            ctl_ordem_servico_id.Enabled = true;
            ctl_ordem_servico_id.Focus();
        }

        /// <summary>
        /// The search form returns its choice through the static OrdemServicoBLL.ordem_servico_id.
        /// Only a positive id is written to the id field, and writing it triggers
        /// LocalizarRegistro.
        /// </summary>
        private void btnPesquisar_Click(object sender, EventArgs e)
        {
            FrmOrdemServicoPesquisa frmPesquisa = new FrmOrdemServicoPesquisa();
            frmPesquisa.ShowDialog();

            if (BLL.OrdemServicoBLL.ordem_servico_id > 0)
            {
                ctl_ordem_servico_id.Text = BLL.OrdemServicoBLL.ordem_servico_id.ToString();
            }
        }

        /// <summary>
        /// Requires the "Ordem de Serviço - Editar" permission for the logged-in user. On success,
        /// only the status label changes to "Aberto", which is enough to let btnExcluir_Click
        /// proceed.
        /// </summary>
        private void editarOrcçamentoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            
            if (UteisForms.VerificarPermissao(ConfigFrenteCaixa.IdLogin, "Ordem de Serviço - Editar", "PDV") == false)
            {
                return;
            }

            MessageBox.Show("a Ordem de Serviço foi reaberta ! ", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);

            this.lblSituacaoOrcamento.Text = "Aberto";
        }

        /// <summary>
        /// Enter on the discount value starts the prorating, as long as an order is loaded and the
        /// value is not negative. A zero value also goes through and clears the item discounts. The
        /// configured maximum is read with "%" stripped, so "10%" becomes 10. A percentage above
        /// that limit needs the "Desconto Excedido" permission.
        /// </summary>
        private void ctl_descontos_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (ctl_ordem_servico_id.Text != "")
                {
                    if (ctl_descontos.Value >= 0)
                    {
                        decimal desconto;
                        desconto = new Decimal();
                        desconto = Convert.ToDecimal(ConfiguracaoSistema.desconto_maximo_pre_venda_orcamento.Replace("%", ""));
                        if (ctl_pecentual_desconto.Value > desconto)
                        {
                            VerificaPermissaoDesconto();
                            return;
                        }
                        else
                        {
                            RatearDesconto();
                        }

                    }
                }
            }
        }

        /// <summary>
        /// If the current login lacks "Desconto Excedido", another user must log in through
        /// FrmLogin. An empty login id aborts. If that second user also lacks the permission,
        /// nothing happens and no message is shown. A user who has the permission goes straight to
        /// RatearDesconto.
        /// </summary>
        private void VerificaPermissaoDesconto()
        {
            if (UteisForms.VerificarPermissao(ConfigFrenteCaixa.IdLogin, "Desconto Excedido", "PDV") == false)
            {
                FrmLogin frm = new FrmLogin();
                frm.ShowDialog();

                if (frm.txtIdLogin.Text == "")
                {
                    return;
                }

                if (UteisForms.VerificarPermissao(Convert.ToInt32(frm.txtIdLogin.Text), "Desconto Excedido", "PDV"))
                {
                    RatearDesconto();
                }
                

            }
            else
            {
                RatearDesconto();
            }
        }

        /// <summary>
        /// Runs the whole prorating inside one ReadCommitted transaction on conn_TRAN. The DAOs and
        /// tran are stored in form fields so that AtualizaDesconto and atualizaDesconto can write
        /// through them. The header is updated with "A" inside the transaction; AtualizaCabecalho
        /// runs only after the commit.
        /// </summary>
        private void RatearDesconto()
        {

            decimal ValorDesconto = 0;
            try
            {

                conexaoSQL_TRAN = new ConexaoSql();
                using (conn_TRAN = conexaoSQL_TRAN.Open())
                {

                    rmOrdemServicoItemDAO = new OrdemServicoItemDAO(conn_TRAN);

                    rmOrdemServicoDAO = new OrdemServicoDAO(conn_TRAN);

                    tran = conn_TRAN.BeginTransaction(IsolationLevel.ReadCommitted);

                    // A zero discount passes a rate of 0, which sets every item's discount back to
                    // zero.
                    if (ctl_descontos.Value == 0)
                    {
                        ValorDesconto = 0;
                        if (AtualizaDesconto(ValorDesconto) == false)
                        {
                            tran.Rollback(); return;
                        }
                    }


                    if (ctl_descontos.Value > 0)
                    {
                        // The rate comes from calculaRateio applied to the discount value and the
                        // subtotal, and is then applied to each item.
                        ValorDesconto = UteisForms.calculaRateio(ctl_descontos.Value, ctl_subtotal.Value);

                        if (AtualizaDesconto(ValorDesconto) == false)
                        {
                            tran.Rollback(); return;
                        }

                    }

                    //ATUALIZO O CABEÇALHO
                    carregaOrcamentoItens(Convert.ToInt32(ctl_ordem_servico_id.Text));

                    AtualizaRegistro("A", rmOrdemServicoDAO , tran);

                    tran.Commit();

                    AtualizaCabecalho(Convert.ToInt32(ctl_ordem_servico_id.Text));

                    MessageBox.Show("Desconto rateado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    // Blanking the id and writing it back forces the TextChanged reload, so the
                    // screen shows the newly saved discounts.
                    String numeroNota = ctl_ordem_servico_id.Text;
                    ctl_ordem_servico_id.Text = "";
                    ctl_ordem_servico_id.Text = numeroNota;
                    numeroNota = "";

                }

            }
            catch (Exception ex)
            {
                MessageBox.Show("Ocorreu um erro durante o fechamento da nota !\n" + ex.Message.ToString(), "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }


        }
               

        /// <summary>
        /// Reads the order's items on a separate connection, outside the transaction, and writes
        /// each item's discount through the transaction fields set by RatearDesconto. Each item's
        /// discount is calculaValor of the rate over quantity times sale price. A running total is
        /// kept, and whatever is left between ctl_descontos and that total is added to the last
        /// item, so the item discounts add up to the header value. For example, if a 10.00 discount
        /// comes out as 3.33 on each of three items, the last item gets 3.34.
        /// </summary>
        private bool AtualizaDesconto(decimal Percentual)
        {
            Boolean retorno = true;
            try
            {

                Decimal resultado;
                resultado = new Decimal();

                Decimal valorItem;
                valorItem = new Decimal();

                decimal percentual_desconto;
                percentual_desconto = 0;


                Decimal percentual_desconto_todos;
                percentual_desconto_todos = 0;
         

                using (var SqlConnection1 = new ConexaoSql().Open())
                {

                    OrdemServicoItemDAO rmOrdemServicoItemDAO = new OrdemServicoItemDAO(SqlConnection1);

                    int contador = 0;
                    foreach (var model in rmOrdemServicoItemDAO.TodosRegistros(Convert.ToInt32(ctl_ordem_servico_id.Text) , null ))
                    {
                        contador++;

                        valorItem = model.quantidade * model.preco_vendido ;

                        resultado = UteisForms.calculaValor(Percentual, valorItem);

                        percentual_desconto_todos = percentual_desconto_todos + resultado;

                        percentual_desconto = ctl_descontos.Value - percentual_desconto_todos;

                        // The last item is recognised by comparing the loop counter with the row
                        // count in lblTotalRegistro. If that label does not match the number of
                        // rows the DAO returns, no item receives the remainder.
                        if (Convert.ToInt32(lblTotalRegistro.Text) == contador)
                        {
                            resultado = resultado + percentual_desconto;
                        }

                        OrdemServicoItem rmOrdemServicoItem = new OrdemServicoItem();
                        rmOrdemServicoItem.valor_desconto = resultado;
                        rmOrdemServicoItem.percentual_desconto = Percentual;
                        rmOrdemServicoItem.ordem_servico_item_id = model.ordem_servico_item_id;

                        atualizaDesconto(rmOrdemServicoItem);
                    }

                }

            }
            catch (Exception ex)
            {
                throw ex;
            }


            return retorno;
        }

        /// <summary>
        /// Writes one item's discount value and rate through the form's shared item DAO and its
        /// open transaction, so the change is committed or lost together with the rest of
        /// RatearDesconto.
        /// </summary>
        private void atualizaDesconto(OrdemServicoItem model)
        {

            try
            {
                this.rmOrdemServicoItemDAO.AtualizarDesconto(model, this.tran);


            }
            catch (Exception ex)
            {
                throw ex;

            }

        }

        /// <summary>
        /// Clears the item fields and moves focus to the EAN field so a new item can be entered.
        /// </summary>
        private void btnNovoItem_Click(object sender, EventArgs e)
        {
            limpaDadosItens();
            ctl_ean.Focus();
        }

        private void btnExcluirItem_Click(object sender, EventArgs e)
        {
            ExcluirItem();
        }

        private void ctl_pecentual_desconto_TextChanged(object sender, EventArgs e)
        {
            if (ctl_pecentual_desconto.Value > 0 )
            {
                if (ctl_total_orcamento.Value > 0)
                {
                   
                }
            }
            
        }

        /// <summary>
        /// When the discount value field is left, the percentage is recomputed from the subtotal so
        /// the two fields stay in step.
        /// </summary>
        private void ctl_descontos_Leave(object sender, EventArgs e)
        {
            ctl_pecentual_desconto.Text = UteisForms.calculaPercentual(ctl_subtotal.Value, ctl_descontos.Value).ToString();
        }

        /// <summary>
        /// When the percentage field is left, the discount value is recomputed from the subtotal
        /// and the percentage.
        /// </summary>
        private void ctl_pecentual_desconto_Leave(object sender, EventArgs e)
        {
            ctl_descontos.Text = UteisForms.calculaValor(ctl_subtotal.Value, ctl_pecentual_desconto.Value).ToString();
        }

        /// <summary>
        /// Recalculates the item total whenever the quantity changes.
        /// </summary>
        private void ctl_quantidade_TextChanged(object sender, EventArgs e)
        {
            this.calculaTotal();
        }

        /// <summary>
        /// Recalculates the item total whenever the sale price changes.
        /// </summary>
        private void ctl_preco_vendido_TextChanged(object sender, EventArgs e)
        {
            this.calculaTotal();
        }

        private void ctl_total_item_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter on the item total saves the item.
            if (e.KeyCode == Keys.Return)
            {
                SalvarItem();
            }
        }

        private void ctl_vendedor_id_Leave(object sender, EventArgs e)
        {
            // A filled vendor id with an empty name is treated as not found: an error is shown,
            // the id is cleared and focus returns to it.
            if (ctl_vendedor_id.Text != "")
            {
                if (txtVendedor.Text == "")
                {
                    MessageBox.Show("Registro não Encontrado!", "Atenção", MessageBoxButtons.OK , MessageBoxIcon.Error);
                    ctl_vendedor_id.Clear();
                    ctl_vendedor_id.Focus();
                }
            }           
        }

        private void ctl_pessoa_id_Leave(object sender, EventArgs e)
        {
            if (ctl_pessoa_id.Text != "")
            {
                // Same not-found check as for the vendor, except that customer id "0" is accepted
                // with an empty name.
                if (txtPessoa.Text == "" && ctl_pessoa_id.Text != "0")
                {
                    MessageBox.Show("Registro não Encontrado!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    ctl_pessoa_id.Clear();
                    ctl_pessoa_id.Focus();
                }
            }
        }

        private void txtLocalEstoque_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Blanking and restoring the product id forces its TextChanged handler to run again
            // for the newly chosen stock location.
            if ( ctl_produto_id.Text != "")
            {
                //recarregar a  estoque  local
               String produto = ctl_produto_id.Text;
                ctl_produto_id.Text = "";
               ctl_produto_id.Text = produto;
                
            }
        }

        private void ctl_kilometragem_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The mileage field accepts only digits and backspace.
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar != 8)
            {
                e.Handled = true;
            }
        }

        private void ctl_tecnico_id_TextChanged(object sender, EventArgs e)
        {
            // Any non-empty technician id looks the person up with the "T" type.
            if (this.ctl_tecnico_id.Text != "")
            {
                buscaPessoa(Convert.ToInt32(this.ctl_tecnico_id.Text), "T");
              
            }
        }

        private void ctl_nome_tecnico_KeyDown(object sender, KeyEventArgs e)
        {
            // F2 always opens the search with 1. Enter opens it only when no technician id is set;
            // otherwise it switches to the first item tab and focuses the product id.
            if (e.KeyCode == Keys.F2)
            {
                carregaPesquisaVendedor(1);
            }

            if (e.KeyCode == Keys.Return)
            {
                if ( ctl_tecnico_id.Text == "")
                {
                    carregaPesquisaVendedor(1);
                    return;
                }

                tabLancamentoItem.SelectedTab = tabPageLancamento1;
                ctl_produto_id.Focus();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Standard Windows Forms disposal: the components container is disposed only when
            // disposing is true and it was created, and the base class then disposes the form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
