using System;
using System.Windows.Forms;

namespace ESTOQUE
{
    partial class FrmProdutoDetalhe
    {
        /// <summary>
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void formataGridDadosProdutoPesquisa()
        {
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id";
            formataColunaDataGrid.TamanhoColuna = "40";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Nome Promoção";
            formataColunaDataGrid.TamanhoColuna = "250";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "DataInicial";
            formataColunaDataGrid.TamanhoColuna = "90";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "DataFinal";
            formataColunaDataGrid.TamanhoColuna = "90";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Preço";
            formataColunaDataGrid.TamanhoColuna = "90";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Dom";
            formataColunaDataGrid.TamanhoColuna = "40";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Seg";
            formataColunaDataGrid.TamanhoColuna = "40";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Ter";
            formataColunaDataGrid.TamanhoColuna = "40";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Qua";
            formataColunaDataGrid.TamanhoColuna = "40";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Qui";
            formataColunaDataGrid.TamanhoColuna = "40";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Sex";
            formataColunaDataGrid.TamanhoColuna = "40";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Sab";
            formataColunaDataGrid.TamanhoColuna = "40";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "QteMax";
            formataColunaDataGrid.TamanhoColuna = "50";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            UTEIS.UteisForms.formataGrade1(this.gridProdutosConsulta, al_colunas);
            al_colunas.Clear();
        }

        private void formataGridSimularPartesBoi()
        {
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Código";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasProdutoPartesBoi.Add(formataColunaDataGrid);
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Código Produto Pincipal";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasProdutoPartesBoi.Add(formataColunaDataGrid);
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Código Produto";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasProdutoPartesBoi.Add(formataColunaDataGrid);
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Descrição";
            formataColunaDataGrid.TamanhoColuna = "250";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasProdutoPartesBoi.Add(formataColunaDataGrid);
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "% Rend.";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasProdutoPartesBoi.Add(formataColunaDataGrid);
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Quant.";
            formataColunaDataGrid.TamanhoColuna = "90";
            formataColunaDataGrid.FormatoColuna = "N3";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasProdutoPartesBoi.Add(formataColunaDataGrid);
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Total Venda";
            formataColunaDataGrid.TamanhoColuna = "90";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "X";
            al_colunasProdutoPartesBoi.Add(formataColunaDataGrid);
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "% Venda";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasProdutoPartesBoi.Add(formataColunaDataGrid);
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Custo";
            formataColunaDataGrid.TamanhoColuna = "90";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasProdutoPartesBoi.Add(formataColunaDataGrid);
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Lucro";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasProdutoPartesBoi.Add(formataColunaDataGrid);
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Margem";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasProdutoPartesBoi.Add(formataColunaDataGrid);
            UTEIS.UteisForms.formataGrade1(gridSimularParteBoi, al_colunasProdutoPartesBoi);
            this.al_colunasProdutoPartesBoi.Clear();
        }

        private void carregaDadosProdutoPartesBoiSimular(int IdProduto)
        {
            try
            {
                using (System.Data.SqlClient.SqlConnection cn = new DB.ConexaoSql().Open())
                {
                    DAO.ProdutoPartesBoiDAO produtoPartesBoiDAO = new DAO.ProdutoPartesBoiDAO(cn);

                    decimal vendaTotal = produtoPartesBoiDAO.RetornaTotalVendasParteBoi(IdProduto, txtQuantidade.Value, UTEIS.UteisEmpresa.IdEmpresa);
                    if (vendaTotal == 0)
                        vendaTotal = txtTotal.Value;
                    this.gridSimularParteBoi.DataSource = produtoPartesBoiDAO.getDataTableSemPerda(IdProduto, txtQuantidade.Value, UTEIS.UteisEmpresa.IdEmpresa, vendaTotal, txtTotal.Value);
                    TotalizaSimularParteBoi();

                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnSimularPartesBoi_Click(object sender, EventArgs e)
        {
            if (txtTotal.Value == 0 || txtQuantidade.Value == 0)
            {
                MessageBox.Show("Informe o Total e Quantidade ! ", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            SimularParteBoi();
        }

        private void button38_Click(object sender, EventArgs e)
        {
            txtLocalEstoque.SelectedIndex = -1;
        }

        private void ctl_desconto_por_quantidade_Leave(object sender, EventArgs e)
        {
            ctl_valor_desconto_por_quantidade.Text = UTEIS.UteisForms.calculaValor(this.ctl_preco_venda.Value, this.ctl_desconto_por_quantidade.Value).ToString();
        }

        private void btn_consulta_base_north_Click(object sender, EventArgs e)
        {
            try
            {
                RecuperaDadosNorth();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }

        private void button39_Click(object sender, EventArgs e)
        {
            ctl_tamanho.SelectedIndex = -1;
        }

        private void ctl_tamanho_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void ctl_valor_fcp_st_Leave(object sender, EventArgs e)
        {
            decimal vTotalDebitos = txtValorFrete.Value + txtValorIpi.Value + txtValorDespesas.Value + ctl_valor_antecipacaoparcial.Value + txtValorSeguro.Value + ctl_valor_st.Value + ctl_valor_fcp_st.Value;
            txtTotalDebitos.Text = (vTotalDebitos).ToString();
            this.ctl_percentual_st.Text = UTEIS.UteisForms.calculaPorcentagemMVA(this.ctl_valor_st.Value, this.ctl_custo_fornecedor2.Value).ToString();
            custoLiquido();
        }

        private void gridProdutosConsulta_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (gridProdutosConsulta.RowCount > 0)
            {
                //Chama o Frm de edição passando os parâmetros necessário para a função
                string iCodigo = gridProdutosConsulta.CurrentRow.Cells[0].Value.ToString();
                Form formPrincipal = null;

                formPrincipal = new FrmPromocaoDetalhe();

                UTEIS.MenuSistema.menuPrincipal("ESTOQUE." + formPrincipal.Name, iCodigo + "", "RETAGUARDA");

            }
        }
    }
}
