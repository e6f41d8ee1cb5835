/*
 * Handles several tabs of the product detail form. Product lookups for the technical sheet, kit
 * and "partes boi" tabs open FrmPesquisaPadrao modally and read the chosen code back from the
 * shared static ConfiguracaoSistema.CodigoSelecionado. Double-clicking a kit or partes boi grid
 * row loads that record into the edit fields and switches the tab's action flag to edit ("N");
 * saving partes boi switches it back to insert ("S"). The footer button saves every product in the
 * shared group-change list and resets that shared state before closing. Clicking a stock row fills
 * the movement grid and its totals, and the tax and freight field events cascade through debit
 * totals, net cost and final cost.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using FORMSPADRAO;
using POJOS;
using BLL;
using UTEIS;
using System.IO.Ports;
using System.Collections;
using DAO;
using System.Net.NetworkInformation;
using System.Media;
using MERCAFACIL;
using Produto = POJOS.Produto;
using System.Net.Http;
using Newtonsoft.Json;
using GTINServices;
using MaskedTextBoxNumeric;
using MaskedNumber;
using RELATORIOS;
using Microsoft.VisualBasic;
using System.IO.Compression;

 
namespace ESTOQUE
{
    public partial class FrmProdutoDetalhe : FrmCadPadraoDetalhes
    {
     	

        #region  Aba Ficha Técnica

        /// <summary>
        /// Opens the product search for the technical sheet tab, using the typed product name as
        /// the starting search text. When the dialog closes, whatever
        /// ConfiguracaoSistema.CodigoSelecionado holds is written into the product id field; the
        /// value is not checked here.
        /// </summary>
        private void carregaPesquisaProdutoFichaTecnica()
        {
     
            // Pairs each caption shown by the search form with one of the three columns selected
            // by the query below.
            Hashtable aColunas = new Hashtable()
            {
                {"Código", "produto_id"},
                {"EAN", "ean_principal"},
                {"Descrição", "nome_produto"}
            };

            FormataColunaDataGrid ObjFormataColunaDataGrid = null;
            // Grid formatting entries are added in the same order as the columns of the query: id,
            // EAN, description.
            List<FormataColunaDataGrid> al_colunas = new List<FormataColunaDataGrid>();

            ObjFormataColunaDataGrid = new FormataColunaDataGrid();
            ObjFormataColunaDataGrid.NomeColuna = "Id";
            ObjFormataColunaDataGrid.TamanhoColuna = "90";
            ObjFormataColunaDataGrid.FormatoColuna = "";
            ObjFormataColunaDataGrid.InvisivelColuna = "";
            ObjFormataColunaDataGrid.TravarColuna = "";
            // Only the Id column gets the "X" value for AlinharColuna; EAN and Descrição leave it
            // empty.
            ObjFormataColunaDataGrid.AlinharColuna = "X";
            al_colunas.Add(ObjFormataColunaDataGrid);

      
            ObjFormataColunaDataGrid = new FormataColunaDataGrid();
            ObjFormataColunaDataGrid.NomeColuna = "EAN";
            ObjFormataColunaDataGrid.TamanhoColuna = "130";
            ObjFormataColunaDataGrid.FormatoColuna = "";
            ObjFormataColunaDataGrid.InvisivelColuna = "";
            ObjFormataColunaDataGrid.TravarColuna = "";
            ObjFormataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(ObjFormataColunaDataGrid);

    
            ObjFormataColunaDataGrid = new FormataColunaDataGrid();
            ObjFormataColunaDataGrid.NomeColuna = "Descrição";
            ObjFormataColunaDataGrid.TamanhoColuna = "400";
            ObjFormataColunaDataGrid.FormatoColuna = "";
            ObjFormataColunaDataGrid.InvisivelColuna = "";
            ObjFormataColunaDataGrid.TravarColuna = "";
            ObjFormataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(ObjFormataColunaDataGrid);


            // The query has no WHERE clause; the typed text and the "nome_produto" search column
            // are passed separately to the search form in the constructor call below.
            string consulta = " SELECT produto_id , ean_principal, nome_produto FROM produto  (NOLOCK) ";
   

            FrmPesquisaPadrao objFrmPesquisa = new FrmPesquisaPadrao("FrmProdutoDetalhe", "detalhe", aColunas, ctl_nome_produto_ficha_tecnica.Text, "Código Produto", "produto", al_colunas, consulta, "Descrição", "nome_produto", 0, "R", "", true);

            // ShowDialog blocks until the search form closes, so the next line reads the selection
            // only after the user has finished.
            objFrmPesquisa.ShowDialog();

            ctl_produto_id_ficha_tecnica.Text = ConfiguracaoSistema.CodigoSelecionado;


            // Moves the cursor to the quantity field so the user can type the amount right after
            // choosing the component product.
            ctl_quantidade_ficha_tecnica.Focus();

        }

        #endregion

        #region  Aba Kit

     
        /// <summary>
        /// F2 always opens the kit product search. Enter opens it only while the kit EAN field is
        /// empty, so Enter after an EAN has been filled does not reopen the dialog.
        /// </summary>
        private void txtCodProdutoKit_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                carregaPesquisaProdutoKit();
            }
            if (e.KeyCode == Keys.Return && ctl_ean_kit.Text == "")
            {
                carregaPesquisaProdutoKit();
            }

        }

        /// <summary>
        /// Kit version of the same search. It starts from txtCodigoProdutoKit.Text, writes the
        /// selected code into ctl_produto_id_2 and returns focus to txtCodigoProdutoKit.
        /// </summary>
        private void carregaPesquisaProdutoKit()
        {

            Hashtable aColunas = new Hashtable()
            {
                {"Código", "produto_id"},
                {"EAN", "ean_principal"},
                {"Descrição", "nome_produto"}
            };

            FormataColunaDataGrid ObjFormataColunaDataGrid = null;
            List<FormataColunaDataGrid> al_colunas = new List<FormataColunaDataGrid>();

            ObjFormataColunaDataGrid = new FormataColunaDataGrid();
            ObjFormataColunaDataGrid.NomeColuna = "Id";
            ObjFormataColunaDataGrid.TamanhoColuna = "90";
            ObjFormataColunaDataGrid.FormatoColuna = "";
            ObjFormataColunaDataGrid.InvisivelColuna = "";
            ObjFormataColunaDataGrid.TravarColuna = "";
            ObjFormataColunaDataGrid.AlinharColuna = "X";
            al_colunas.Add(ObjFormataColunaDataGrid);

      
            ObjFormataColunaDataGrid = new FormataColunaDataGrid();
            ObjFormataColunaDataGrid.NomeColuna = "EAN";
            ObjFormataColunaDataGrid.TamanhoColuna = "130";
            ObjFormataColunaDataGrid.FormatoColuna = "";
            ObjFormataColunaDataGrid.InvisivelColuna = "";
            ObjFormataColunaDataGrid.TravarColuna = "";
            ObjFormataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(ObjFormataColunaDataGrid);

       
            ObjFormataColunaDataGrid = new FormataColunaDataGrid();
            ObjFormataColunaDataGrid.NomeColuna = "Descrição";
            ObjFormataColunaDataGrid.TamanhoColuna = "400";
            ObjFormataColunaDataGrid.FormatoColuna = "";
            ObjFormataColunaDataGrid.InvisivelColuna = "";
            ObjFormataColunaDataGrid.TravarColuna = "";
            ObjFormataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(ObjFormataColunaDataGrid);


            string consulta = " SELECT produto_id , ean_principal, nome_produto FROM produto  (NOLOCK) ";
   

            FrmPesquisaPadrao objFrmPesquisa = new FrmPesquisaPadrao("FrmProdutoDetalhe", "detalhe", aColunas, txtCodigoProdutoKit.Text, "Código Produto", "produto", al_colunas, consulta, "Descrição", "nome_produto", 0, "R", "", true);

            objFrmPesquisa.ShowDialog();

            ctl_produto_id_2.Text = ConfiguracaoSistema.CodigoSelecionado;


            txtCodigoProdutoKit.Focus();

        }
        /// <summary>
        /// Loads a kit line for editing. The id comes from the first cell of the current row, and
        /// AcaoProdutoKit is set to "N" before the lookup runs, so the tab is in edit mode even if
        /// the lookup then fails or returns null.
        /// </summary>
        private void gridProdutoKit_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            IdProdutoKit = int.Parse(gridProdutoKit.CurrentRow.Cells[0].Value.ToString());
            AcaoProdutoKit = "N";
            try
            {
                // The id is passed to the BLL as a string; a null result leaves every kit field
                // unchanged.
                ProdutoKit ObjetoProdutoKit = bll.LocalizarRegistroProdutoKit(IdProdutoKit.ToString());
                if (ObjetoProdutoKit != null)
                {
    

                    // The kit's product_id_2 goes into both the visible code box and
                    // ctl_produto_id_2.
                    txtCodigoProdutoKit.Text = ObjetoProdutoKit.produto_id_2.ToString();
                    ctl_produto_id_2.Text = ObjetoProdutoKit.produto_id_2.ToString();
                    ctl_quantidade_kit.Text = ObjetoProdutoKit.quantidade_kit.ToString();
                    ctl_desconto_kit.Text = ObjetoProdutoKit.desconto_kit.ToString();
                    ctl_preco_venda_kit.Text = ObjetoProdutoKit.preco_venda_kit.ToString();

                    // "S" checks the default-price box and "N" clears it. Any other value,
                    // including null, leaves the box in its previous state.
                    if (ObjetoProdutoKit.preco_venda_padrao == "S")
                        txtPrecoVendaPadrao.Checked = true;
                    else if (ObjetoProdutoKit.preco_venda_padrao == "N")
                        txtPrecoVendaPadrao.Checked = false;

                }

            }
            catch (Exception ex)
            {
                // BLL errors are shown to the user and swallowed, so the form stays open with
                // whatever fields were already filled.
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region Botoes Rodape da tela

        /// <summary>
        /// Saves the pending group change. After confirmation, it checks the PIS/COFINS rule, then
        /// calls SalvarRegistro(id, false) for each entry in the shared list. It then clears the
        /// form, the shared list and the group flag before closing.
        /// </summary>
        private void btnAtualizarAlteracaoGrupo_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Deseja alterar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                //Valida se o CST do Pis/Cofins e Natureza de Receita estão preechidas
                if (ctl_tipo_piscofins_id.SelectedValue != null)
                {
                    // A PIS/COFINS type whose value is not 1 requires a revenue nature code. If no
                    // type is selected, this check is skipped entirely.
                    if (Convert.ToInt32(ctl_tipo_piscofins_id.SelectedValue) != 1)
                    {
                        if (ctl_cod_natureza_receita.Text == "")
                        {
                            MessageBox.Show("Cod. da Natureza da Receita é obrigatório para Produtos não Tributados de PIS/COFINS ", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            // Returning here leaves the shared list and the group flag untouched,
                            // so the user can fill in the code and press the button again.
                            return;
                        }
                    }
                }

                // The list comes from UteisForms, not from this form, so the set of products saved
                // is whatever was registered there before this click.
                foreach (ListaAlteracaoGrupo p1 in UteisForms.getlistaAlteradosUteis())
                {
                    SalvarRegistro(p1.Id, false);
                }

                // Clears the text boxes, the photo, the auxiliary tables and the group grid. Focus
                // then goes back to an enabled product id field.
                UteisForms.limparTextBoxes(this);
                ctl_produto_id.Enabled = true;
                ctl_produto_id.Focus();
                ctl_foto.Image = null;
                LimpaTabelasAuxiliares();
                gridAlteracaoGrupo.DataSource = null;
                // The shared list is reset to null and the group flag to "N" here. Without this,
                // the next form to read UteisForms would still see this group change as pending.
                UteisForms.setlistaAlteradosUteis(null);
                UteisForms.setAlteraGrupo("N");
                Close();
            }
        }

        #endregion

        private void txtNcm_Leave(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// TextChanged fires on every edit, including the programmatic assignments made by the
        /// search, by clearing and by grid double-click. Each non-empty change queries the BLL
        /// again.
        /// </summary>
        private void txtCodProdutoPartesBoi_TextChanged(object sender, EventArgs e)
        {
            PesquisaIdProduto();
        }

        /// <summary>
        /// Looks up the typed code as a produto_id within the current company
        /// (UteisEmpresa.IdEmpresa). On a hit it fills the EAN and name; on a miss or an empty box
        /// it leaves them as they are.
        /// </summary>
        private void PesquisaIdProduto()
        {
            if (txtCodProdutoPartesBoi.Text != "")
            {
                try
                {
                    string valor_consulta = txtCodProdutoPartesBoi.Text;

                    Produto objetoPesquisa = null;

                    objetoPesquisa = bll.LocalizarRegistro(valor_consulta, "produto_id", UteisEmpresa.IdEmpresa, false);
                    if (objetoPesquisa != null)
                    {
                        ctl_ean_boi.Text = objetoPesquisa.ean_principal;
                        txtProdutoPartesBoi.Text = objetoPesquisa.nome_produto;
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            
        }

        /// <summary>
        /// Enter opens the partes boi product search only while the EAN field is empty.
        /// </summary>
        private void txtProdutoPartesBoi_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && ctl_ean_boi.Text == "")
            {
                carregaProdutoPartesBoi();
            }


        }

        /// <summary>
        /// Partes boi product search with only id and description columns, the Id column being 100
        /// wide. The code written into txtCodProdutoPartesBoi fires its TextChanged handler, which
        /// then fills the EAN and name through PesquisaIdProduto.
        /// </summary>
        private void carregaProdutoPartesBoi()
        {

            Hashtable aColunas = new Hashtable()
            {
                {"Código", "produto_id"},
                {"Descrição", "nome_produto"}
            };

            FormataColunaDataGrid ObjFormataColunaDataGrid = null;
            List<FormataColunaDataGrid> al_colunas = new List<FormataColunaDataGrid>();

            ObjFormataColunaDataGrid = new FormataColunaDataGrid();
            ObjFormataColunaDataGrid.NomeColuna = "Id";
            ObjFormataColunaDataGrid.TamanhoColuna = "100";
            ObjFormataColunaDataGrid.FormatoColuna = "";
            ObjFormataColunaDataGrid.InvisivelColuna = "";
            ObjFormataColunaDataGrid.TravarColuna = "";
            ObjFormataColunaDataGrid.AlinharColuna = "X";
            al_colunas.Add(ObjFormataColunaDataGrid);

  
            ObjFormataColunaDataGrid = new FormataColunaDataGrid();
            ObjFormataColunaDataGrid.NomeColuna = "Descrição";
            ObjFormataColunaDataGrid.TamanhoColuna = "400";
            ObjFormataColunaDataGrid.FormatoColuna = "";
            ObjFormataColunaDataGrid.InvisivelColuna = "";
            ObjFormataColunaDataGrid.TravarColuna = "";
            ObjFormataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(ObjFormataColunaDataGrid);


            string consulta = " SELECT produto_id , nome_produto FROM produto  (NOLOCK) ";


            FrmPesquisaPadrao objFrmPesquisa = new FrmPesquisaPadrao("FrmProdutoDetalhe", "detalhe", aColunas, txtProdutoPartesBoi.Text, "Código Produto", "produto", al_colunas, consulta, "Descrição", "nome_produto", 0, "R", "", true);

            objFrmPesquisa.ShowDialog();

            txtCodProdutoPartesBoi.Text = ConfiguracaoSistema.CodigoSelecionado;


            txtCodProdutoPartesBoi.Focus();

        }

        #region Aba Outros - Partes Boi

        /// <summary>
        /// Enter on the percentage field saves the line. It requires a main product id and rejects
        /// negative values. Only when SalvaProdutoPartesBoi reports success does it reload the
        /// grid, clear the inputs and return to insert mode with id 0.
        /// </summary>
        private void txtPorcentagem_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (ctl_produto_id.Text == "")
                {
                    MessageBox.Show("Necessário existir um produto principal!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (txtPorcentagem.Value < 0)
                {
                    MessageBox.Show("Porcentagem tem que ser maior que 0(Zero).", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (SalvaProdutoPartesBoi())
                {
                    // Reloads the grid before clearing so it reflects the row just saved, and so
                    // the total shown in txtTotalBoi is current for the next insert check.
                    CarregaDadosProdutoPartesBoi(int.Parse(ctl_produto_id.Text));
                    LimpaProdutoProdutoPartesBoi();
                    // After any successful save, including an edit, the next Enter creates a new
                    // line unless a row is double-clicked again.
                    AcaoProdutoPartesBoi = "S";
                    IdProdutoProdutoPartesBoi = 0;
                }
            }
        }

        /// <summary>
        /// Setting the code to "" fires TextChanged, but PesquisaIdProduto ignores empty text, so
        /// no lookup runs. The percentage is reset to "0".
        /// </summary>
        private void LimpaProdutoProdutoPartesBoi()
        {
            txtCodProdutoPartesBoi.Text = "";
            txtProdutoPartesBoi.Text = "";
            txtPorcentagem.Text = "0";
            ctl_ean_boi.Text = "";
            ctl_ean_boi.Focus();
        }

        /// <summary>
        /// Runs the required-field check on the partes boi group box and returns false when any
        /// required field there fails.
        /// </summary>
        private bool ValidaCampoObrigatorioPartesBoi()
        {
            bool valida = true;


            // The group box is found by control names through the tab page. If either control is
            // renamed, the string indexer of ControlCollection returns null and the validation
            // receives null.
            if (!UteisForms.campoObrigatorio(pgDados.Controls["tabBoi"].Controls["gbPartesBoi"]))
            {
                valida = false;
            }


            return valida;
        }

        /// <summary>
        /// Asks for confirmation, validates, checks the 100% limit and saves through the BLL. It
        /// returns false when the user declines, validation or the limit fails, or an exception
        /// occurs; otherwise it returns the BLL's result.
        /// </summary>
        private bool SalvaProdutoPartesBoi()
        {
          
            ProdutoPartesBoi obProdutoPartesBoi = new ProdutoPartesBoi();
            string acao = null;
            bool retorno = false;
            if (MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                try
                {
                    if (!ValidaCampoObrigatorioPartesBoi())
                    {
                        return false;
                    }

                    if (AcaoProdutoPartesBoi == "S")
                    {
                        acao = "incluir";
                        // On insert, the running total plus the new share must not exceed 100. For
                        // example, a total of 85 with 20 gives 105 and is refused, while 85 with
                        // 15 gives exactly 100 and is allowed.
                        if (txtTotalBoi.Value + txtPorcentagem.Value > 100)
                        {
                            MessageBox.Show("Não é permitido lançar valores que excedam os 100%.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                        
                    }
                    else
                    {
                        // On edit, the record id from the double-clicked row is attached, and only
                        // the new percentage alone is compared with 100. The existing total is not
                        // rechecked here.
                        acao = "alterar";
                        obProdutoPartesBoi.produto_partes_boi_id = IdProdutoProdutoPartesBoi;
                        if (txtPorcentagem.Value > 100)
                        {
                            MessageBox.Show("Não é permitido lançar valores que excedam os 100%.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }

                    }

                    // int.Parse on the main and component codes throws on empty or non-numeric
                    // text. That exception is caught below and shown, leaving retorno false.
                    obProdutoPartesBoi.produto_id = int.Parse(ctl_produto_id.Text);
                    obProdutoPartesBoi.produto_id2 = int.Parse(txtCodProdutoPartesBoi.Text);
                    obProdutoPartesBoi.porcentagem = txtPorcentagem.Value;


                    // The form's Name is passed along with the action string "incluir" or
                    // "alterar".
                    retorno = bll.SalvarRegistroProdutoPartesBoi(obProdutoPartesBoi, acao, this.Name);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            return retorno;
        }


        /// <summary>
        /// Loads a partes boi line for editing and sets the edit flag and id before the lookup.
        /// Writing the component code fires TextChanged, so the EAN and name are refreshed by
        /// PesquisaIdProduto.
        /// </summary>
        private void gridPartesBoi_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            String dados = gridPartesBoi.CurrentRow.Cells[0].Value.ToString();
            IdProdutoProdutoPartesBoi = Convert.ToInt32(dados);
            AcaoProdutoPartesBoi = "N";
            try
            {
                ProdutoPartesBoi obProdutoPartesBoi = bll.LocalizarRegistroProdutoPartesBoi(IdProdutoProdutoPartesBoi.ToString());

                if (obProdutoPartesBoi != null)
                {
                    txtCodProdutoPartesBoi.Text = obProdutoPartesBoi.produto_id2.ToString();
                    txtPorcentagem.Text = obProdutoPartesBoi.porcentagem.ToString();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
        }
        #endregion


        private void gridEstoque_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // "  /  /" is the text of an empty date mask. Movements are loaded only when a product
            // is open and both dates have been typed.
            if (ctl_produto_id.Text != "" && txtDataInicial.Text != "  /  /" && txtDataFinal.Text != "  /  /")
            {
                // Takes the company id from the eighth cell (index 7) and the stock location id
                // from the second cell (index 1) of the clicked stock row. Non-numeric cells make
                // int.Parse throw here, outside any try block.
                localizaMovimentacaoEstoque(int.Parse(gridEstoque.CurrentRow.Cells[7].Value.ToString()), int.Parse(gridEstoque.CurrentRow.Cells[1].Value.ToString()),
                    int.Parse(ctl_produto_id.Text), Convert.ToDateTime(txtDataInicial.Text), Convert.ToDateTime(txtDataFinal.Text));
            }

        }

        /// <summary>
        /// Binds the movements for the company, location, product and date range, then formats the
        /// grid and totals it. Both later steps read the bound rows, so they must run after the
        /// DataSource is assigned.
        /// </summary>
        private void localizaMovimentacaoEstoque(int empresa_id, int IdLocalEstoque, int IdProduto, DateTime DataInicial, DateTime DataFinal)
        {
            try
            {

                gridMovimentaEstoque.DataSource =
                   bll.LocalizaMovimentacaoEstoqueNovo(empresa_id, IdLocalEstoque, IdProduto, DataInicial, DataFinal);
    
                formataGridMovimentaEstoque();
                TotalizaEntradasSaidas();



            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }


        }

        /// <summary>
        /// Rebuilds the eleven column settings of the movement grid. Clear is needed because
        /// al_colunasMovimentaEstoque is a field reused across calls; without it, entries would
        /// pile up on each stock click.
        /// </summary>
        private void formataGridMovimentaEstoque()
        {
            al_colunasMovimentaEstoque.Clear();

            formataColunaDataGrid = new FormataColunaDataGrid();

            formataColunaDataGrid.NomeColuna = "Data Op.";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            // Every column of this grid gets TravarColuna "x".
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasMovimentaEstoque.Add(formataColunaDataGrid);


            formataColunaDataGrid = new FormataColunaDataGrid();

            formataColunaDataGrid.NomeColuna = "Hora";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasMovimentaEstoque.Add(formataColunaDataGrid);

   
            formataColunaDataGrid = new FormataColunaDataGrid();

            formataColunaDataGrid.NomeColuna = "Operação";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasMovimentaEstoque.Add(formataColunaDataGrid);


            formataColunaDataGrid = new FormataColunaDataGrid();

            formataColunaDataGrid.NomeColuna = "Histórico";
            formataColunaDataGrid.TamanhoColuna = "250"; 
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasMovimentaEstoque.Add(formataColunaDataGrid);


            formataColunaDataGrid = new FormataColunaDataGrid();

            formataColunaDataGrid.NomeColuna = "Estoque Anterior";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            // AlinharColuna "x" is set only on the three quantity columns: Estoque Anterior, Qtde.
            // and Est. Atual.
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasMovimentaEstoque.Add(formataColunaDataGrid);


            formataColunaDataGrid = new FormataColunaDataGrid();

            formataColunaDataGrid.NomeColuna = "Qtde.";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasMovimentaEstoque.Add(formataColunaDataGrid);


            formataColunaDataGrid = new FormataColunaDataGrid();

            formataColunaDataGrid.NomeColuna = "Est. Atual";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasMovimentaEstoque.Add(formataColunaDataGrid);

        
            formataColunaDataGrid = new FormataColunaDataGrid();

            formataColunaDataGrid.NomeColuna = "Data Doc.";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasMovimentaEstoque.Add(formataColunaDataGrid);


            formataColunaDataGrid = new FormataColunaDataGrid();

            formataColunaDataGrid.NomeColuna = "Usuario";
            formataColunaDataGrid.TamanhoColuna = "200";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasMovimentaEstoque.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();

            formataColunaDataGrid.NomeColuna = "nf_saida_id";
            formataColunaDataGrid.TamanhoColuna = "60";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasMovimentaEstoque.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();

            formataColunaDataGrid.NomeColuna = "nf_entrada_id";
            formataColunaDataGrid.TamanhoColuna = "60";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasMovimentaEstoque.Add(formataColunaDataGrid);

            // The list is handed to UteisForms.formataGrade1 together with the already bound grid.
            UteisForms.formataGrade1(gridMovimentaEstoque, al_colunasMovimentaEstoque);
        }


        /// <summary>
        /// Sums the fifth cell (index 4) of each movement row. Positive values count as entries,
        /// and zero or negative values as exits, so exits stay negative. For example, rows 10, -3,
        /// 5 and -2 show entries 15.00 and exits -5.00.
        /// </summary>
        private void TotalizaEntradasSaidas()
        {
            decimal totalentrada = 0;
            decimal totalsaida = 0;

            if (gridMovimentaEstoque.Rows.Count > 0)
            {
                for (int x = 0; x <= gridMovimentaEstoque.Rows.Count - 1; x++)
                {
                    // Convert.ToDecimal turns a null cell value into 0, which then adds nothing to
                    // the exits total.
                    decimal valor = Convert.ToDecimal(gridMovimentaEstoque.Rows[x].Cells[4].Value);

                    if (valor > 0)
                    {
                        totalentrada = totalentrada + valor;
                    }
                    else
                    {
                        totalsaida = totalsaida + valor;
                    }
                }
            }
            // Both totals are shown with two decimal places, and 0 becomes "0.00" when the grid is
            // empty.
            ctl_total_entradas.Text = totalentrada.ToString("#####0.00");
            ctl_total_saidas.Text = totalsaida.ToString("######0.00");

        }

        /// <summary>
        /// Credit ST value computed from the ICMS base and the credit MVA rate. The Leave and
        /// TextChanged handlers run the same formula, so the value follows both typing and leaving
        /// the field.
        /// </summary>
        private void txtIcmsCredMVA_Leave(object sender, EventArgs e)
        {
            //MVA
            txtValorCreditoSt.Text = UteisForms.calculaValor(txtBaseIcms.Value, ctl_Icms_Credito_Mva.Value).ToString();
        }

        private void txtIcmsCredMVA_TextChanged(object sender, EventArgs e)
        {
            //MVA
            txtValorCreditoSt.Text = UteisForms.calculaValor(txtBaseIcms.Value, ctl_Icms_Credito_Mva.Value).ToString();
        }

        /// <summary>
        /// ST calculation base computed from the ICMS base and the MVA percentage; the MVA Leave
        /// and TextChanged handlers both recompute it.
        /// </summary>
        private void txtMva_Leave(object sender, EventArgs e)
        {
            ctl_Base_Calculo_St_Mva.Text = UteisForms.calculaBaseSt(txtBaseIcms.Value, txtMva.Value).ToString();
        }

        private void txtMva_TextChanged_1(object sender, EventArgs e)
        {
            ctl_Base_Calculo_St_Mva.Text = UteisForms.calculaBaseSt(txtBaseIcms.Value, txtMva.Value).ToString();
        }

        /// <summary>
        /// Recomputes the debit ST value, then the ST MVA value. The MVA value is derived from both
        /// rates, the MVA percentage, the ICMS base and the ST base.
        /// </summary>
        private void txtIcmsDebMVA_Leave(object sender, EventArgs e)
        {
            txtValorDebitoSt.Text = UteisForms.calculaValor(ctl_Base_Calculo_St_Mva.Value, ctl_Icms_Debito_Mva.Value).ToString();
            ctl_Valor_St_Mva.Text = UteisForms.calculaMVA(ctl_Icms_Credito_Mva.Value, ctl_Icms_Debito_Mva.Value, txtMva.Value, txtBaseIcms.Value, ctl_Base_Calculo_St_Mva.Value).ToString();

            // Only a non-zero ST MVA value overwrites the ST percentage and ST value; a zero
            // result leaves their previous contents. In both cases the net cost is recalculated at
            // the end.
            if (ctl_Valor_St_Mva.Value != 0)
            {
                ctl_percentual_st.Text = UteisForms.calculaPorcentagemMVA(ctl_Valor_St_Mva.Value, ctl_custo_fornecedor2.Value).ToString();

                ctl_valor_st.Text = ctl_Valor_St_Mva.Value.ToString();

            }
            custoLiquido();

        }

        private void txtIcmsDebMVA_TextChanged(object sender, EventArgs e)
        {
            txtValorDebitoSt.Text = UteisForms.calculaValor(ctl_Base_Calculo_St_Mva.Value, ctl_Icms_Debito_Mva.Value).ToString();
            ctl_Valor_St_Mva.Text = UteisForms.calculaMVA(ctl_Icms_Credito_Mva.Value, ctl_Icms_Debito_Mva.Value, txtMva.Value, txtBaseIcms.Value, ctl_Base_Calculo_St_Mva.Value).ToString();

            if (ctl_Valor_St_Mva.Value != 0)
            {
                ctl_percentual_st.Text = UteisForms.calculaPorcentagemMVA(ctl_Valor_St_Mva.Value, ctl_custo_fornecedor2.Value).ToString();

                ctl_valor_st.Text = ctl_Valor_St_Mva.Value.ToString();
            }
            custoLiquido();
        }

        /// <summary>
        /// Computes the net cost from the supplier cost, replaced by the average cost when the
        /// system setting is "S", plus total credits, total debits and bonus. It then chains into
        /// calculaCustoFinal, so the final cost always follows the net cost.
        /// </summary>
        private void custoLiquido()
        {

            decimal CustoFornecedor = ctl_custo_fornecedor2.Value;

            if (ConfiguracaoSistema.calcular_preco_venda_com_base_custo_medio == "S")
            {
                CustoFornecedor = ctl_custo_medio.Value;
            }

            ctl_custo_liquido.Text = UteisForms.calculaCustoLiquido
                       (CustoFornecedor, txtTotalCreditos.Value, txtTotalDebitos.Value,ctl_valor_bonificacao.Value).ToString();

            calculaCustoFinal();
        }
        /// <summary>
        /// Chooses ctl_margem_lucro1 when TipoMargemLucro is "1" and ctl_margem_lucro2 otherwise.
        /// The sales incidence call always receives ctl_margem_lucro2, while calculaCustoFinal
        /// receives the chosen margin.
        /// </summary>
        private void calculaCustoFinal()
        {
            decimal margemlucro = 0;

            if (ConfiguracaoSistema.TipoMargemLucro == "1")
            {
                margemlucro = ctl_margem_lucro1.Value;
            }
            else
            {
                margemlucro = ctl_margem_lucro2.Value;
            }

            decimal custofinal = UteisForms.calculaIncidenciaVenda(ctl_despesa_operacional.Value, txtIcms.Value, ctl_pis_debito.Value, ctl_cofins_debito.Value,
                ctl_ir_debito.Value, ctl_cs_debito.Value, ctl_comissao_debito.Value, ctl_simples_nacional.Value, 0, ctl_margem_lucro2.Value, ConfiguracaoSistema.TipoMargemLucro);

            // Reads ctl_custo_liquido.Value, so it relies on custoLiquido having written that
            // field just before.
            ctl_custo_final.Text = UteisForms.calculaCustoFinal(ctl_markup.Value, ctl_custo_liquido.Value, ctl_preco_venda.Value,
                custofinal, margemlucro, ConfiguracaoSistema.TipoMargemLucro).ToString();

        }



        #region Calcula Custo Líquido


        /// <summary>
        /// Freight amount from supplier cost and freight rate, then total debits, then net cost.
        /// The amount must be updated first because calculaDebito reads txtValorFrete.
        /// </summary>
        private void txtFrete_TextChanged(object sender, EventArgs e)
        {
            txtValorFrete.Text = UteisForms.calculaValor(ctl_custo_fornecedor2.Value, ctl_valor_frete.Value).ToString();
            txtTotalDebitos.Text = calculaDebito().ToString();
            custoLiquido();
        }

        private void txtFrete_Leave(object sender, EventArgs e)
        {
            txtValorFrete.Text = UteisForms.calculaValor(ctl_custo_fornecedor2.Value, ctl_valor_frete.Value).ToString();
            txtTotalDebitos.Text = calculaDebito().ToString();
            custoLiquido();
        }

        /// <summary>
        /// Total debits are the sum of eight amounts: freight, IPI, expenses, partial advance,
        /// insurance, ST, financial expense and FCP ST. For example, freight 2 and IPI 5 with all
        /// others 0 gives 7.
        /// </summary>
        private decimal calculaDebito()
        {
            return txtValorFrete.Value + txtValorIpi.Value + txtValorDespesas.Value +
                   ctl_valor_antecipacaoparcial.Value + txtValorSeguro.Value + ctl_valor_st.Value + txtValorDespFinanceira.Value + ctl_valor_fcp_st.Value;
        }

        /// <summary>
        /// Same chain for IPI: amount from supplier cost and IPI rate, then debits, then net cost.
        /// </summary>
        private void txtIpi_TextChanged(object sender, EventArgs e)
        {
            txtValorIpi.Text = UteisForms.calculaValor(ctl_custo_fornecedor2.Value, ctl_valor_ipi.Value).ToString();
            txtTotalDebitos.Text = calculaDebito().ToString();
            custoLiquido();
        }

        private void txtIpi_Leave(object sender, EventArgs e)
        {
            txtValorIpi.Text = UteisForms.calculaValor(ctl_custo_fornecedor2.Value, ctl_valor_ipi.Value).ToString();
            txtTotalDebitos.Text = calculaDebito().ToString();
            custoLiquido();
        }

        /// <summary>
        /// Same chain for expenses: amount from supplier cost and expense rate, then debits, then
        /// net cost.
        /// </summary>
        private void txtDespesas_TextChanged(object sender, EventArgs e)
        {
            txtValorDespesas.Text = UteisForms.calculaValor(ctl_custo_fornecedor2.Value, ctl_valor_despesas.Value).ToString();
            txtTotalDebitos.Text = calculaDebito().ToString();
            custoLiquido();
        }

        private void txtDespesas_Leave(object sender, EventArgs e)
        {
            txtValorDespesas.Text = UteisForms.calculaValor(ctl_custo_fornecedor2.Value, ctl_valor_despesas.Value).ToString();
            txtTotalDebitos.Text = calculaDebito().ToString();
            custoLiquido();
        }

        /// <summary>
        /// Same chain for insurance: amount from supplier cost and insurance rate, then debits,
        /// then net cost.
        /// </summary>
        private void txtSeguro_TextChanged(object sender, EventArgs e)
        {
            txtValorSeguro.Text = UteisForms.calculaValor(ctl_custo_fornecedor2.Value, ctl_valor_seguro.Value).ToString();
            txtTotalDebitos.Text = calculaDebito().ToString();
            custoLiquido();
        }

        private void txtSeguro_Leave(object sender, EventArgs e)
        {
            txtValorSeguro.Text = UteisForms.calculaValor(ctl_custo_fornecedor2.Value, ctl_valor_seguro.Value).ToString();
            txtTotalDebitos.Text = calculaDebito().ToString();
            custoLiquido();
        }
        #endregion

        #region Formulas MarkUp
        /// <summary>
        /// Computes the markup from the sales incidence. With TipoMargemLucro "1",
        /// ctl_margem_lucro2 is added to the incidence before the markup is computed; with any
        /// other type, the incidence is used alone.
        /// </summary>
        private void calculaMarkup()
        {
            decimal custofinal = UteisForms.calculaIncidenciaVenda(ctl_despesa_operacional.Value, txtIcms.Value, ctl_pis_debito.Value, ctl_cofins_debito.Value,
               ctl_ir_debito.Value, ctl_cs_debito.Value, ctl_comissao_debito.Value, ctl_simples_nacional.Value, 0, ctl_margem_lucro2.Value, ConfiguracaoSistema.TipoMargemLucro);

            if (ConfiguracaoSistema.TipoMargemLucro == "1")//%Lucro s/Venda
            {
                ctl_markup.Text = UteisForms.calculaMarkup(custofinal + ctl_margem_lucro2.Value).ToString();
            }
            else
            {   //Markup %Lucro sobre o custo
                ctl_markup.Text = UteisForms.calculaMarkup(custofinal).ToString();
            }
        }
        #endregion

    }//fim classe
} //fim namespace
