/*
 * Handles product entry on the pre-sale detail form: price checks, product search dialogs,
 * scale-label barcodes and bank lookup. Two search builders each put together a column map, grid
 * column descriptors and a SQL query, then open FrmPesquisaPadraoDetalhe. When the dialog closes
 * they read the chosen product code from ConfiguracaoSistema.CodigoSelecionado into
 * ctl_produto_id. The price-field leave handler first enforces the minimum price, through a config
 * flag or a permission check with an optional second login. Only then does it check stock and
 * recalculate the total. Scale labels are turned into a product code and a quantity, and
 * buscaBanco selects a bank in txtBanco from its numeric code.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Collections;
using Microsoft.VisualBasic;
using POJOS;
using FORMSPADRAO;
using DAO;
using BLL;
using DB;
using UTEIS;


namespace PDV
{
    public partial class FrmPreVendaDetalhe : FrmCadPadraoDetalhes
    {
        #region CONTROLE
        /// <summary>
        /// Returns false only when the price is below PrecoMinimo and neither the logged-in user
        /// nor a second login made in the dialog has the permission to sell below the minimum. In
        /// that case the price field is reset to the minimum and focused. In every other case it
        /// returns true.
        /// </summary>
        private bool ValidaPrecoMinimo()
        { 

            // Equal to the minimum passes: only a strictly lower price needs permission.
            if(ctl_preco_venda.Value < this.PrecoMinimo)
            {
                // Checks the current login (ConfigFrenteCaixa.IdLogin) first, so a user who
                // already holds the permission never sees the login dialog.
                if(!UteisForms.VerificarPermissao(ConfigFrenteCaixa.IdLogin, "Pré-Venda - Vender abaixo do Minimo", "PDV"))
                {
                    // The dialog is modal, so its login id field is read only after it closes.
                    FORMSPADRAO.FrmLogin frmLogin = new FORMSPADRAO.FrmLogin();
                    frmLogin.ShowDialog();

                    // An empty id means nobody logged in, which is treated the same as a refusal.
                    // Without this check, Convert.ToInt32 on the next branch would throw on the
                    // empty text.
                    if(frmLogin.txtIdLogin.Text == "")
                    {
                        ctl_preco_venda.Text = this.PrecoMinimo.ToString();
                        ctl_preco_venda.Focus();
                        return false;
                    }
                    else if(!UteisForms.VerificarPermissao(Convert.ToInt32(frmLogin.txtIdLogin.Text), "Pré-Venda - Vender abaixo do Minimo", "PDV"))
                    {
                        // The second login exists but lacks the permission. If it did hold the
                        // permission, control falls through to return true and the lower price
                        // stays.
                        ctl_preco_venda.Text = this.PrecoMinimo.ToString();
                        ctl_preco_venda.Focus();
                        return false;
                    }
                }
            }

            // Reached when the price is at or above the minimum, when the current user has the
            // permission, or when the second login granted it.
            return true;
        }
        /// <summary>
        /// Opens the product search with the full price list (five sale prices, wholesale and
        /// special). It searches by reference when ctl_ean starts with "@" and by description
        /// otherwise. Afterwards it copies the chosen code into ctl_produto_id and focuses
        /// txtProduto.
        /// </summary>
        void carregaPesquisaProduto()
        {

            // Maps the grid caption to the SQL column the search dialog can filter on. Only the
            // text columns are listed; stock and price captions have no entry.
            Hashtable coluna_select = new Hashtable();
            coluna_select.Add("Código", "p.produto_id");
            coluna_select.Add("Ean", "p.ean_principal");
            coluna_select.Add("Referência", "p.referencia");
            coluna_select.Add("Descrição", "p.nome_produto");
            coluna_select.Add("Unidade", "U.nome_unidade_medida");
            coluna_select.Add("Localização", "PL.nome_localizacao");
            coluna_select.Add("Local Estoque", "le.nome");
            coluna_select.Add("obs", "P.observacao");


            // Criando colunas para o DataGrid
            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            // The sixteen descriptors are added in the same order as the sixteen columns of the
            // SELECT below, so each caption lines up with its result column. They are appended to
            // the shared al_colunasPesquisa field, which this method does not clear first.
            formataColunaDataGridPesquisa.NomeColuna = "Código";
            formataColunaDataGridPesquisa.TamanhoColuna = "70";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "X";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            // Criando colunas para o DataGrid
            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Ean";
            formataColunaDataGridPesquisa.TamanhoColuna = "110";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);


            // Criando colunas para o DataGrid
            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Referência";
            formataColunaDataGridPesquisa.TamanhoColuna = "100";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);


            // Criando colunas para o DataGrid
            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Descrição";
            formataColunaDataGridPesquisa.TamanhoColuna = "250";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            // Criando colunas para o DataGrid
            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Unidade";
            formataColunaDataGridPesquisa.TamanhoColuna = "100";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);


            // Criando colunas para o DataGrid
            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Estoque";
            formataColunaDataGridPesquisa.TamanhoColuna = "80";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "x";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);


            // Criando colunas para o DataGrid
            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            // The price columns from here on use the "N2" format, showing two decimal places (e.g.
            // 12.5 as 12.50), except Pr. Venda5 and Pr. Atacado, which have no format string.
            formataColunaDataGridPesquisa.NomeColuna = "Pr. Venda";
            formataColunaDataGridPesquisa.TamanhoColuna = "80";
            formataColunaDataGridPesquisa.FormatoColuna = "N2";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "x";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            // Criando colunas para o DataGrid
            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Pr. Venda2";
            formataColunaDataGridPesquisa.TamanhoColuna = "80";
            formataColunaDataGridPesquisa.FormatoColuna = "N2";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "x";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            // Criando colunas para o DataGrid
            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Pr. Venda3";
            formataColunaDataGridPesquisa.TamanhoColuna = "80";
            formataColunaDataGridPesquisa.FormatoColuna = "N2";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "x";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            // Criando colunas para o DataGrid
            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Pr. Venda4";
            formataColunaDataGridPesquisa.TamanhoColuna = "80";
            formataColunaDataGridPesquisa.FormatoColuna = "N2";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "x";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            // Criando colunas para o DataGrid
            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Pr. Venda5";
            formataColunaDataGridPesquisa.TamanhoColuna = "80";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            // Criando colunas para o DataGrid
            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Pr. Atacado";
            formataColunaDataGridPesquisa.TamanhoColuna = "80";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);


            // Criando colunas para o DataGrid
            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Pr. Especial";
            formataColunaDataGridPesquisa.TamanhoColuna = "80";
            formataColunaDataGridPesquisa.FormatoColuna = "N2";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "x";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            // Criando colunas para o DataGrid
            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            // The location and observation descriptors carry no flags. Their captions match the
            // "Local Estoque", "Localização" and "obs" keys of coluna_select.
            formataColunaDataGridPesquisa.NomeColuna = "Local Estoque";
            formataColunaDataGridPesquisa.TamanhoColuna = "200";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            // Criando colunas para o DataGrid
            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Localização";
            formataColunaDataGridPesquisa.TamanhoColuna = "120";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            // Criando colunas para o DataGrid
            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            // The width of 2000 leaves room for long observation text in the last grid column.
            formataColunaDataGridPesquisa.NomeColuna = "obs";
            formataColunaDataGridPesquisa.TamanhoColuna = "2000";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            // The selected stock location is put straight into the SQL text, so an empty selection
            // is first replaced by the pre-sale default location from ConfiguracaoSistema.
            if(txtLocalEstoque.SelectedValue == null)
	        {
                txtLocalEstoque.SelectedValue = ConfiguracaoSistema.IdLocalEstoquePreVenda;
	        }

            string apo = "";
            // Products without free stock are hidden only when both config flags are "N". Free
            // stock is quantity minus reserved quantity, so 10 on hand with 10 reserved is 0 and
            // is filtered out.
            if (ConfiguracaoSistema.ProdutoSemEstoquePreVenda == "N" && ConfiguracaoSistema.pdv_mostrar_produtos_sem_estoque == "N")
            {
                apo = "  AND PE.quantidade - PE.quantidade_reservada > 0 ";
            }
            // TOP caps the rows at the configured maximum. The WHERE has two branches: non-kit
            // products (produto_kit = 'N') get the optional stock filter in apo, while kits
            // (produto_kit = 'S') are listed whatever their stock. Both branches require the
            // current company, produto_uso = 'N', an active product and the chosen stock location.
            // The inner joins also drop products missing a unit, cost, stock, location or
            // stock-location row.
            string sql = "SELECT TOP " + ConfiguracaoSistema.TotalMaximoRegistroPesquisa +
                        " p.produto_id , p.ean_principal, p.referencia , p.nome_produto , U.nome_unidade_medida , PE.quantidade - PE.quantidade_reservada AS estoque ," +
                        " PC.preco_venda ,    Pc.preco_venda2 , PC.preco_venda3, PC.preco_venda4 , PC.preco_venda5 , PC.preco_atacado , PC.preco_especial ," +
                        " le.nome ,  PL.nome_localizacao, P.OBSERVACAO   " +
                        " FROM produto P " +
                        " INNER JOIN unidade_medida U (NOLOCK) ON (U.unidade_medida_id = P.unidade_medida_id) " +
                        " INNER JOIN produto_custo PC (NOLOCK) ON (PC.produto_id = P.produto_id) " +
                        " INNER JOIN produto_estoque Pe (NOLOCK) ON (PE.produto_id = P.produto_id) " +
                        " INNER JOIN produto_localizacao PL (NOLOCK) ON (PL.produto_localizacao_id = P.produto_localizacao_id) " +
                        " INNER JOIN local_estoque LE (NOLOCK) ON (LE.local_estoque_id = PE.local_estoqueid) " +
                        " WHERE  ( " +
                        " ( P.produto_kit = 'N' " +
                        " AND (PC.empresa_id = " + UteisEmpresa.IdEmpresa + " and P.produto_uso = 'N' AND P.inativo = 'N' AND LE.local_estoque_id = " + txtLocalEstoque.SelectedValue +
                        " " + apo + " ))" +
                        " OR " +
                        " ( P.produto_kit = 'S'" +
                        "   AND (PC.empresa_id = " + UteisEmpresa.IdEmpresa + " and P.produto_uso = 'N' AND P.inativo = 'N' AND LE.local_estoque_id = " + txtLocalEstoque.SelectedValue + "))" +
                        " ) ";

            // An empty ctl_ean goes straight to the description search. Otherwise the first
            // character decides the search mode.
            if (ctl_ean.Text.Length > 0)
            {
                // A leading "@" asks for a reference search, e.g. "@AB12" opens the dialog on
                // reference AB12.
                if (ctl_ean.Text.Substring(0, 1) == "@")
                {
                    // Replace removes every "@" in the text, not just the first, before it becomes
                    // the initial filter. The search column is the reference column
                    // "P.referencia".
                    FrmPesquisaPadraoDetalhe frmPesquisa = new FrmPesquisaPadraoDetalhe(
                            "FrmPreVendaDetalhe",
                            "detalhe",
                            coluna_select,
                            ctl_ean.Text.Replace("@", ""),
                            "Código",
                            "produto",
                            al_colunasPesquisa,
                            sql,
                            "Referencia",
                            "P.referencia",
                            0,
                            "R",
                            "estoque",
                            true
                            );
                    frmPesquisa.ShowDialog();
                }
                else
                {
                    // Without the "@" prefix the search runs on the description and starts from
                    // txtProduto.Text, not from the barcode text.
                    FrmPesquisaPadraoDetalhe frmPesquisa = new FrmPesquisaPadraoDetalhe(
                           "FrmPreVendaDetalhe",
                           "detalhe",
                           coluna_select,
                           txtProduto.Text,
                           "Código",
                           "produto",
                           al_colunasPesquisa,
                           sql,
                           "Descrição",
                           "P.nome_produto",
                           0,
                           "R",
                           "estoque",
                           true
                           );
                    frmPesquisa.ShowDialog();
                }
            }
            else
            {

                // Same description search as the non-"@" branch, used when no barcode text was
                // typed.
                FrmPesquisaPadraoDetalhe frmPesquisa = new FrmPesquisaPadraoDetalhe(
                              "FrmPreVendaDetalhe",
                              "detalhe",
                              coluna_select,
                              txtProduto.Text,
                              "Código",
                              "produto",
                              al_colunasPesquisa,
                              sql,
                              "Descrição",
                              "P.nome_produto",
                              0,
                              "R",
                              "estoque",
                              true
                              );
                frmPesquisa.ShowDialog();

            }

            // ShowDialog blocks, so this runs after the dialog closes and picks up whatever code
            // it left in ConfiguracaoSistema.CodigoSelecionado.
            ctl_produto_id.Text = ConfiguracaoSistema.CodigoSelecionado;

            // Focus returns to the product field whether or not a product was picked.
            txtProduto.Focus();

        }

        /// <summary>
        /// Opens a product search that shows a single price, adjusted by PercentualTabelaPreco.
        /// Non-kit and kit products are filtered the same way. The chosen code is copied into
        /// ctl_produto_id afterwards.
        /// </summary>
        void carregaPesquisaProdutoTabela()
        {
            // Same caption-to-column map as the full price search, so the same text columns can be
            // filtered.
            Hashtable coluna_select = new Hashtable();
            coluna_select.Add("Código", "p.produto_id");
            coluna_select.Add("Ean", "p.ean_principal");
            coluna_select.Add("Referência", "p.referencia");
            coluna_select.Add("Descrição", "p.nome_produto");
            coluna_select.Add("Unidade", "U.nome_unidade_medida");
            coluna_select.Add("Localização", "PL.nome_localizacao");
            coluna_select.Add("Local Estoque", "le.nome");
            coluna_select.Add("obs", "P.observacao");


            // Criando colunas para o DataGrid
            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            // Ten descriptors here match the ten columns of this SELECT, with one price column
            // instead of seven. They are appended to al_colunasPesquisa the same way.
            formataColunaDataGridPesquisa.NomeColuna = "Código";
            formataColunaDataGridPesquisa.TamanhoColuna = "70";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "x";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            // Criando colunas para o DataGrid
            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Ean";
            formataColunaDataGridPesquisa.TamanhoColuna = "110";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);


            // Criando colunas para o DataGrid
            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Referência";
            formataColunaDataGridPesquisa.TamanhoColuna = "100";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);


            // Criando colunas para o DataGrid
            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Descrição";
            formataColunaDataGridPesquisa.TamanhoColuna = "250";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            // Criando colunas para o DataGrid
            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Unidade";
            formataColunaDataGridPesquisa.TamanhoColuna = "100";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);


            // Criando colunas para o DataGrid
            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Estoque";
            formataColunaDataGridPesquisa.TamanhoColuna = "80";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "x";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);


            // Criando colunas para o DataGrid
            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            // This caption shows the computed PrecoVenda column, formatted to two decimals.
            formataColunaDataGridPesquisa.NomeColuna = "Pr. Venda";
            formataColunaDataGridPesquisa.TamanhoColuna = "80";
            formataColunaDataGridPesquisa.FormatoColuna = "N2";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "x";
            formataColunaDataGridPesquisa.AlinharColuna = "x";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            // Criando colunas para o DataGrid
            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Local Estoque";
            formataColunaDataGridPesquisa.TamanhoColuna = "200";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            // Criando colunas para o DataGrid
            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Localização";
            formataColunaDataGridPesquisa.TamanhoColuna = "120";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            // Criando colunas para o DataGrid
            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "OBS";
            formataColunaDataGridPesquisa.TamanhoColuna = "2000";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            // The price is preco_venda plus PercentualTabelaPreco percent of it, cast to
            // NUMERIC(12,2). For example, 10.00 at 15 gives 10.00 + 1.50 = 11.50, and at -10 gives
            // 9.00. The comma is replaced with a dot because the decimal's ToString can use a
            // comma under the current culture, and SQL needs a dot. Unlike the other search, the
            // stock location is not defaulted here when nothing is selected.
            string sql = "\tSELECT TOP " + ConfiguracaoSistema.TotalMaximoRegistroPesquisa + " p.produto_id , p.ean_principal, p.referencia , p.nome_produto , U.nome_unidade_medida " +
                        " , PE.quantidade - PE.quantidade_reservada AS estoque " +
                        ",  pc.preco_venda +  cast(((pc.preco_venda * " + PercentualTabelaPreco.ToString().Replace(",", ".") + ") / 100) AS NUMERIC(12,2)) as PrecoVenda" +
                        "  ,   " +
                        "\t\t le.nome ,  PL.nome_localizacao, P.OBSERVACAO " +
                        "\t FROM produto p " +
                        "  " +
                        "\t\tINNER JOIN unidade_medida U (NOLOCK) ON (U.unidade_medida_id = P.unidade_medida_id)  " +
                        "\t\tINNER JOIN produto_custo PC (NOLOCK) ON (PC.produto_id = p.produto_id)  " +
                        "\t\tINNER JOIN produto_estoque Pe (NOLOCK) ON (PE.produto_id = P.produto_id) " +
                        "       INNER JOIN produto_localizacao PL (NOLOCK) ON (PL.produto_localizacao_id = P.produto_localizacao_id)" +
                        "       INNER JOIN local_estoque LE (NOLOCK) ON (LE.local_estoque_id = PE.local_estoqueid)" +
                        "  WHERE PC.empresa_id = " + UteisEmpresa.IdEmpresa + " and P.produto_uso = 'N' AND P.inativo = 'N' AND LE.local_estoque_id = " + txtLocalEstoque.SelectedValue;

            // Here the stock filter is appended to the whole WHERE, so kits are hidden too when
            // they have no free stock.
            if (ConfiguracaoSistema.ProdutoSemEstoquePreVenda == "N"  && ConfiguracaoSistema.pdv_mostrar_produtos_sem_estoque == "N")
            {
                sql += "  AND PE.quantidade - PE.quantidade_reservada > 0 ";
            }

            // This search always runs on the description, starting from txtProduto.Text, with no
            // "@" reference mode.
            FrmPesquisaPadraoDetalhe frmPesquisa = new FrmPesquisaPadraoDetalhe(
                "FrmPreVendaDetalhe",
                "detalhe",
                coluna_select,
                txtProduto.Text,
                "Código",
                "produto",
                al_colunasPesquisa,
                sql,
                "Descrição",
                "P.nome_produto",
                0,
                "R",
                "estoque",
                true
                );
            frmPesquisa.ShowDialog();

            // Read after the modal dialog closes, as in carregaPesquisaProduto.
            ctl_produto_id.Text = ConfiguracaoSistema.CodigoSelecionado;

            txtProduto.Focus();
        }

        /// <summary>
        /// Treats an unknown 13-digit barcode starting with "2" as a scale label. It extracts the
        /// product code, loads that product through PesquisaEan, and sets the quantity from the
        /// weight or total price printed on the label. Any exception is caught and ignored, leaving
        /// the fields as they were.
        /// </summary>
        void VerificaCodigoBalanca()
        {
            string codigo_tratado = "";
            string codigo_etiqueta = "";
            decimal valor_etiqueta = 0;
            try
            {
                // se o produto existir, cai fora sem fazer nada //
                if (UteisForms.RetornaProdutoId(ctl_ean.Text.PadLeft(14, '0')).ToString() != "-1")
                {
                    // A barcode that already matches a product (the lookup returns something other
                    // than -1 after padding to 14 digits) is left untouched.
                    return;
                }

                // se o produto não existir e iniciar por 2, pode ser codigo do produto da balança, então faz os testes //
                if (ctl_ean.Text.Length == 13 && ctl_ean.Text.Substring(0, 1) == "2")
                {
                    // The number of digits after the leading "2" that hold the product code comes
                    // from the front-desk config. A length that runs past the text makes Substring
                    // throw, which the empty catch absorbs.
                    int tamanho_codigo = Convert.ToInt32(ConfigFrenteCaixa.EtiquetaTamanhoCodigo);

                    // For label "2001230015009" with a code length of 5, digits 1 to 5 are
                    // "00123", giving code 123. Parsing as a number drops the leading zeros.
                    double cod_convertido = Convert.ToDouble(ctl_ean.Text.Substring(1, tamanho_codigo));
                    codigo_etiqueta = ctl_ean.Text;
                    // A code of 0 only fills codigo_tratado; ctl_ean, the product and the quantity
                    // are left unchanged.
                    if (cod_convertido == 0)
                    {
                        codigo_tratado = ctl_ean.Text.PadLeft(14, '0');
                    }
                    else
                    {
                        // The code is re-padded to 14 digits (123 becomes "00000000000123") and
                        // written back to ctl_ean before the lookup.
                        codigo_tratado = cod_convertido.ToString("00000000000000");
                        ctl_ean.Text = codigo_tratado;

                        // The quantity is set only after this call, and the "Total" branch reads
                        // ctl_preco_venda after it has run.
                        PesquisaEan();
                        if (ConfigFrenteCaixa.EtiquetaTotalPeso == "Total")
                        {
                            // In "Total" mode, digits 7 to 9 are the whole part and digits 10 to
                            // 11 the decimals of the label's total value. For "2001230015009" that
                            // is "015" and "00", giving "015,00". The comma only parses as a
                            // decimal separator under a culture that uses it, and the last digit
                            // is never read.
                            valor_etiqueta = Convert.ToDecimal(codigo_etiqueta.Substring(7, 3) + "," + codigo_etiqueta.Substring(10, 2));

                            // The quantity is the label's total divided by the unit price, e.g.
                            // 15.00 / 6.00 = 2.5. A zero price throws, and the catch below absorbs
                            // it.
                            ctl_quantidade.Text = ((valor_etiqueta) / Convert.ToDecimal(ctl_preco_venda.Text)).ToString();
                        }
                        else
                        {
                            // In any other mode the label holds the weight: two whole digits (7 to
                            // 8) and three decimals (9 to 11). For "2001230015009" that is
                            // "01,500", a quantity of 1.5.
                            valor_etiqueta = Convert.ToDecimal(codigo_etiqueta.Substring(7, 2) + "," + codigo_etiqueta.Substring(9, 3));

                            ctl_quantidade.Text = valor_etiqueta.ToString();
                        }

                    }
                }
            }

            catch (Exception)
            {


            }
        }
        /// <summary>
        /// Runs when the sale price field loses focus. It enforces the minimum price first and only
        /// then checks stock and recalculates the total. An early return skips both.
        /// </summary>
        private void txtPrecoVendido_Leave(object sender, EventArgs e)
        {
            // With the flag at "N" nobody may sell below the minimum. Any other value allows it
            // for users with the permission, checked through ValidaPrecoMinimo.
            if(POJOS.ConfiguracaoSistema.PermiteVenderAbaixoPrecoMinimo == "N")
            {
                // Equal to the minimum is accepted; only a strictly lower price is refused.
                if (ctl_preco_venda.Value < PrecoMinimo)
                {
                    MessageBox.Show("Preço de Venda abaixo do Preço Mínimo .", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // The price is forced back to the minimum and focus returned, so the user
                    // cannot leave the field with a lower value.
                    ctl_preco_venda.Text = PrecoMinimo.ToString();
                    ctl_preco_venda.Focus();

                    return;
                }
            }
            else
            {
                // ValidaPrecoMinimo has already reset and focused the price when it returns false,
                // so this handler only stops.
                if (!ValidaPrecoMinimo())
                {
                    return;
                }
            }
           
            // The quantity is checked against stock only after the price is settled. calculaTotal
            // runs only when the stock check passes.
            if (validaEstoque(ctl_quantidade.Value))
            {
                calculaTotal();
            }
            else
            {
                // On a failed stock check the quantity is reset to 1 and focused instead of
                // recalculating the total.
                ctl_quantidade.Text = "1";
                ctl_quantidade.Focus();
            }
        }
        #endregion CONTROLE

        #region BUSCA BANCO
        /// <summary>
        /// Selects in txtBanco the bank whose code is CodBanco, or the first item when no bank
        /// matches. Null, empty and non-numeric codes leave the selection as it was.
        /// </summary>
        private void buscaBanco(string CodBanco)
        {
            if (CodBanco != null && CodBanco != "")
            {
                // A non-numeric code returns before any connection is opened.
                if (!UteisForms.IsNumeric(CodBanco))
                {
                    return;
                }

                try
                {
                    ConexaoSql banco = new ConexaoSql();
                    // The using block disposes the connection when the lookup ends, including when
                    // it throws.
                    using (SqlConnection Conn = banco.Open())
                    {
                        BancoDAO objbanco = new BancoDAO(Conn);
                        Banco BancoPOJO = null;
                        // The lookup receives the code as typed, and a null result means no bank
                        // has that code.
                        BancoPOJO = objbanco.RetornaIdBanco(CodBanco);
                        if (BancoPOJO != null)
                        {
                            // The combo is selected by the bank's id (banco_id), not by the typed
                            // code.
                            txtBanco.SelectedValue = BancoPOJO.banco_id;
                        }
                        else
                        {
                            // An unknown code falls back to index 0, so an earlier selection does
                            // not linger.
                            txtBanco.SelectedIndex = 0;
                        }
                    }
                    // Called after the using block has already disposed the connection. It is
                    // skipped when the lookup throws, since control jumps to the catch.
                    banco.Close();
                }
                catch (Exception ex)
                {
                    // Errors are written to the error log with the method name and message and
                    // then shown to the user, so the form stays open.
                    UteisForms.ArquivoLogErros("FrmFechamentoCupom", "buscaBanco  ", ex.Message);
                    MessageBox.Show("Erro :  " + ex.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            }
        }

        #endregion BUSCA BANCO
    }
}
