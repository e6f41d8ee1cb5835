/*
 * Handles the product form's sub-tabs for similar products, size and color grid, validity batches,
 * kit items, technical sheet and menu printers, plus recalculation of cost and tax fields. Each
 * save or delete asks for confirmation, checks the tab's required fields, fills a record object
 * from the controls and hands it to bll with an action string and the form's Name. Mode and id
 * fields such as AcaoProdutoSemelhante, IdProdutoSemelhante, AcaoProdutoKit and IdProdutoKit are
 * shared between grid double-clicks, saves and clears, with "S" meaning insert. Most paths parse
 * ctl_produto_id.Text, so a product id must already be on the form. Exceptions are caught and
 * shown in message boxes, and the method then returns its failure value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using FORMSPADRAO;
using UTEIS;
using POJOS;
using BLL;
using DB;
using DAO;
using RELATORIOS;
using ACBrLib.Core.MDFe;
using ACBrLib.MDFe;


namespace ESTOQUE
{
    public partial class FrmProdutoDetalhe : FrmCadPadraoDetalhes
    {

        #region Produto Semelhantes

        /// <summary>
        /// Returns true only when the user answers Yes, validation passes and the BLL save
        /// succeeds. A No answer, a failed validation or any exception leaves the result false, so
        /// the caller does not reload the grid.
        /// </summary>
        private bool SalvaProdutoSemelhante()
        {
            ProdutoSemelhantes produto_semelhantes_ = new ProdutoSemelhantes();
            string acao = null;
            // Starts false so every path that skips the BLL call reports failure.
            bool salvo = false;

            // pergunta se deseja salvar
            var dialog = MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);

            //CASO SIM
            if (dialog == DialogResult.Yes)
            {
                try
                {
                    // valida os campos obrigatórios
                    if (ValidaCampoObrigatorioProdutoSemelhante() == false)
                    {
                        return false;
                    }

                    // verifica se a ação é de incluir ou alterar no objeto
                    if (AcaoProdutoSemelhante == "S")
                    {

                        acao = "incluir";
                    }
                    else
                    {
                        acao = "alterar";
                        // On update, the record id is the one stored by
                        // gridProdutoSemelhante_CellDoubleClick. On insert it stays unset.
                        produto_semelhantes_.produto_semelhantes_id = IdProdutoSemelhante;
                    }

                    // int.Parse throws FormatException on empty or non-numeric text. The Enter
                    // handler rejects empty fields first, and any other parse failure lands in the
                    // catch and returns false.
                    produto_semelhantes_.produto_id = int.Parse(ctl_produto_id.Text);
                    produto_semelhantes_.produto2_id = int.Parse(ctl_produto2_id.Text);



                    // chama o metodo que salva no BD
                    salvo = bll.SalvarRegistroProdutoSemelhante(produto_semelhantes_, acao, this.Name);

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                }
            }
            return salvo;
        }

        /// <summary>
        /// Deletes the similar-product link whose id is in IdProdutoSemelhante, after a Yes/No
        /// prompt that shows that id.
        /// </summary>
        private void excluirRegistroProdutoSemelhante()
        {
            // pergunta se deseja excluir
            var dialog = MessageBox.Show("Confirma a exclusão do Registro " + IdProdutoSemelhante.ToString() + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);

            if (dialog == DialogResult.Yes)
            {
                try
                {
                    ProdutoSemelhantes produto_semelhantes_ = new ProdutoSemelhantes();

                    produto_semelhantes_.produto_semelhantes_id = IdProdutoSemelhante;

                    // chama o metodo excluir

                    if (bll.ExcluirRegistroProdutoSemelhante(produto_semelhantes_, this.Name) == true)
                    {
                        // Only after a successful delete: the grid is reloaded for the current
                        // product first, then the input fields are cleared.
                        CarregaDadosProdutoSemelhante(int.Parse(ctl_produto_id.Text));
                        limpaProdutoSemelhante();

                    }

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                }
            }

        }

        /// <summary>
        /// Loads the clicked row for editing. Cell 0 must hold the link id, which is stored and
        /// used for both the lookup and a later update.
        /// </summary>
        private void gridProdutoSemelhante_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            IdProdutoSemelhante = int.Parse(gridProdutoSemelhante.CurrentRow.Cells[0].Value.ToString());
            // Switches to update mode, so the next Enter in the code box calls the save with
            // "alterar" for this id.
            AcaoProdutoSemelhante = "N";
            try
            {
                ProdutoSemelhantes produto_semelhantes_ = bll.LocalizarRegistroProdutoSemelhante(Convert.ToString(IdProdutoSemelhante), "1");
                if (produto_semelhantes_ != null)
                {
                    // Only the second product id is copied to the form. The main product id is
                    // already shown there.
                    ctl_produto2_id.Text = produto_semelhantes_.produto2_id.ToString();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
            }

        }

        #endregion

        #region Produto Semelhantes



        private void button3_Click(object sender, EventArgs e)
        {
            excluirRegistroProdutoSemelhante();
        }




        private void button6_Click(object sender, EventArgs e)
        {

        }

        private void button5_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// F2 opens the product search. Enter saves the link, but only when both the product and
        /// the similar product ids are filled in. The two key checks are independent, so one press
        /// triggers at most one branch.
        /// </summary>
        private void txtCodigoProdutoSemelhantes_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                carregaPesquisaProdutoSemelhante();
            }
            if (e.KeyCode == Keys.Return)
            {
                if (ctl_produto_id.Text == "")
                {
                    MessageBox.Show("NECESSÁRIO EXISTIR UM PRODUTO.", "Aviso", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                    return;
                }
                if (ctl_produto2_id.Text == "")
                {
                    MessageBox.Show("NECESSÁRIO EXISTIR UM PRODUTO SEMELHANTE.", "Aviso", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                    return;
                }

                // A declined prompt, a failed validation or an error keeps the typed values, so
                // the user can correct them and press Enter again.
                if (SalvaProdutoSemelhante() == true)
                {
                    CarregaDadosProdutoSemelhante(int.Parse(ctl_produto_id.Text));
                    limpaProdutoSemelhante();
                    // Resets to insert mode with id 0, so the next Enter creates a new link
                    // instead of overwriting the one last double-clicked.
                    AcaoProdutoSemelhante = "S";
                    IdProdutoSemelhante = 0;
                    txtCodigoProdutoSemelhantes.Focus();
                }
            }
        }

        /// <summary>
        /// Opens a modal product search and copies ConfiguracaoSistema.CodigoSelecionado into
        /// ctl_produto2_id once the dialog closes. The dialog shares its result only through that
        /// static value, and the copy happens on every close.
        /// </summary>
        private void carregaPesquisaProdutoSemelhante()
        {
            // Maps the search captions shown to the user to the database column each one filters
            // on.
            Hashtable coluna = new Hashtable();
            coluna.Add("Código", "produto_id");
            coluna.Add("EAN", "ean_principal");
            coluna.Add("Descrição", "nome_produto");

            FormataColunaDataGrid formataColuna = null;
            List<FormataColunaDataGrid> listaFormataColuna = new List<FormataColunaDataGrid>();

            // Column layout entries take string options. Widths here are "90", "130" and "400",
            // and only the Id entry sets AlinharColuna, to "X".
            formataColuna = new FormataColunaDataGrid();
            formataColuna.NomeColuna = "Id";
            formataColuna.TamanhoColuna = "90";
            formataColuna.FormatoColuna = "";
            formataColuna.InvisivelColuna = "";
            formataColuna.TravarColuna = "";
            formataColuna.AlinharColuna = "X";
            listaFormataColuna.Add(formataColuna);

            formataColuna = new FormataColunaDataGrid();
            formataColuna.NomeColuna = "EAN";
            formataColuna.TamanhoColuna = "130";
            formataColuna.FormatoColuna = "";
            formataColuna.InvisivelColuna = "";
            formataColuna.TravarColuna = "";
            formataColuna.AlinharColuna = "";
            listaFormataColuna.Add(formataColuna);

            formataColuna = new FormataColunaDataGrid();
            formataColuna.NomeColuna = "Descrição";
            formataColuna.TamanhoColuna = "400";
            formataColuna.FormatoColuna = "";
            formataColuna.InvisivelColuna = "";
            formataColuna.TravarColuna = "";
            formataColuna.AlinharColuna = "";
            listaFormataColuna.Add(formataColuna);

            // Lists every product. The NOLOCK table hint makes SQL Server read without shared
            // locks, so the search does not wait on rows other sessions are writing.
            string query = " SELECT produto_id , ean_principal, nome_produto FROM produto  (NOLOCK) ";
            // The text already typed in txtCodigoProdutoSemelhantes is passed to the dialog
            // together with the caption map, the layout list and the query.
            FrmPesquisaPadrao frm = new FrmPesquisaPadrao("FrmProdutoDetalhe", "detalhe", coluna, txtCodigoProdutoSemelhantes.Text, "Código Produto", "produto", listaFormataColuna, query, "Descrição", "nome_produto", 0, "R", "", true);
            frm.ShowDialog();
            ctl_produto2_id.Text = ConfiguracaoSistema.CodigoSelecionado;
            // Returns focus to the code box, so Enter can save the chosen product right away.
            txtCodigoProdutoSemelhantes.Focus();
        }

        #endregion

        #region Grade

        /// <summary>
        /// Reloads the color combo each time the grid tab is entered, so colors added elsewhere
        /// show up.
        /// </summary>
        private void tabGrade_Enter(object sender, EventArgs e)
        {
            carregaComboCor();
        }
        private void carregaComboCor()
        {
            try
            {
                // carregaCombo returns the filled combo, which is assigned back to the field. The
                // index is then set to -1 so no color starts out selected.
                txtCorGrade = UteisForms.carregaCombo("SELECT cor_id,nome_cor FROM cor (NOLOCK)", txtCorGrade, "cor_id", "nome_cor");
                txtCorGrade.SelectedIndex = -1;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
            }
        }

        private void tabGrade_Leave(object sender, EventArgs e)
        {
            // Clears the color choice on leaving, so the tab starts empty on the next visit.
            txtCorGrade.SelectedIndex = -1;
        }


        private void button7_Click(object sender, EventArgs e)
        {

        }

        private void button8_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Double-clicking a pending color removes it before the grid is generated.
        /// </summary>
        private void listCor_DoubleClick(object sender, EventArgs e)
        {
            listCor.Items.RemoveAt(listCor.SelectedIndex);

        }

        private void listTamanho_DoubleClick(object sender, EventArgs e)
        {
            // Same removal for the pending size list.
            listTamanho.Items.RemoveAt(listTamanho.SelectedIndex);
        }

        /// <summary>
        /// Guards run in order: the product must be flagged for grid stock control, and at least
        /// one color and one size must be pending. Only then does a Yes/No prompt decide whether
        /// the BLL builds the grid from both lists.
        /// </summary>
        private void btnGerarGrade_Click(object sender, EventArgs e)
        {
            if (ctl_estoque_grade.Checked == false)
            {
                MessageBox.Show("Este produto não está definido para Contrar Estoque em Grade !", "Aviso", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return;
            }
           
            if (listCor.Items.Count == 0)
            {
                MessageBox.Show("Não existe nenhuma cor selecionada !", "Aviso", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return;
            }
           
            if (listTamanho.Items.Count == 0)
            {
                MessageBox.Show("Não existe nenhuma tamanho selecionado !", "Aviso", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return;
            }

            try
            {
                var dialogResult = MessageBox.Show("Confirma a geração da grade ? ", "A T E N Ç Ã O", MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                if (dialogResult == DialogResult.Yes)
                {
                    if (bll.GerarGrade(listCor, listTamanho, ctl_produto_id.Text) == true)
                    {
                        // The pending lists are emptied only on success. MontaGrade then rebuilds
                        // the grid and the button states from the database.
                        listTamanho.Items.Clear();
                        listCor.Items.Clear();
                        MontaGrade();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Rebuilds the grid view, the size and color lists and the button states for the current
        /// product. ListaTamanhos and ListaCores are set to null first, so stale lists are dropped
        /// even when a later call throws.
        /// </summary>
        private void MontaGrade()
        {
            try
            {

                this.ListaTamanhos = null;
                this.ListaCores = null;

                // The BLL fills and returns the grid for this product id, and the result is
                // assigned back to the field.
                this.gridProdutoGrade = bll.MontaGrade(ctl_produto_id.Text, gridProdutoGrade, "P");
                this.gridProdutoGrade.Refresh();

                System.Collections.ArrayList itens = new System.Collections.ArrayList();
                listTamanho.Items.Clear();
                // Convert.ToInt32 throws on an empty product id. The catch shows the error, and
                // the buttons keep their previous state.
                itens = bll.CarregaTamanho(Convert.ToInt32(ctl_produto_id.Text));
                this.ListaTamanhos = itens;

                listCor.Items.Clear();
                itens = bll.CarregaCores(Convert.ToInt32(ctl_produto_id.Text));
                this.ListaCores = itens;

                // A grid with rows, say 3, disables Generate and enables Delete and the add-color
                // and add-size buttons. With 0 rows only Generate is enabled, so a grid can't be
                // generated twice.
                if (gridProdutoGrade.RowCount > 0)
                {
                    btnGerarGrade.Enabled = false;
                    btnExcluirGrade.Enabled = true;
                    btnAdiconarCorGrade.Enabled = true;
                    btnAdiconarTamanhoGrade.Enabled = true;
                }
                else
                {
                    btnGerarGrade.Enabled = true;
                    btnExcluirGrade.Enabled = false;
                    btnAdiconarCorGrade.Enabled = false;
                    btnAdiconarTamanhoGrade.Enabled = false;
                }


            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        #endregion

        /// <summary>
        /// When an EAN is typed, it is parsed as a long and passed to UteisForms.getCodigo with 14,
        /// and the result replaces the typed text. The product name is also copied into
        /// ctl_descricao. Non-numeric text raises FormatException, shown as an information box.
        /// </summary>
        private void txtProdutoEan_Leave(object sender, EventArgs e)
        {
            try
            {
                UteisForms x = new UteisForms();

                if (ctl_ean.Text != "")
                {
                    string codigo_barras = UteisForms.getCodigo(long.Parse(ctl_ean.Text), 14);
                    ctl_descricao.Text = ctl_nome_produto.Text;
                    ctl_ean.Text = codigo_barras;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Shows an error-provider mark while the main EAN is blank after trimming, and clears the
        /// mark otherwise. e.Cancel is never set, so focus can still leave the field.
        /// </summary>
        private void txtEanPrinciapl_Validating(object sender, CancelEventArgs e)
        {
            if (ctl_ean_principal.Text.Trim().Length == 0)
            {
                errorProvider1.SetError(ctl_ean_principal, "Informe o Ean Principal - Campo obrigatório!");
            }
            else
            {
                errorProvider1.SetError(ctl_ean_principal, "");
            }
        }

        /// <summary>
        /// Saves a quantity typed in a grid cell. Cell 0 holds the grid row id, and the column name
        /// is the size.
        /// </summary>
        private void gridProdutoGrade_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                string produto_grade_id = gridProdutoGrade.CurrentRow.Cells[0].Value.ToString();
                string nome = gridProdutoGrade.Columns[e.ColumnIndex].Name; // nome da coluna selecionada (tamanho)
                string quantidade = gridProdutoGrade.CurrentRow.Cells[e.ColumnIndex].Value.ToString();

                // Only columns with numeric names are size columns. For example, a double-click on
                // column "38" holding "5" saves quantity 5 for size "38" on that row, and a column
                // with a non-numeric name is ignored.
                if (UteisForms.IsNumeric(nome))
                {
                    bll.GravaQtdeGrade(int.Parse(ctl_produto_id.Text), nome, produto_grade_id, Convert.ToInt32(quantidade), this.Name);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
            }
        }

        //Método p/ calcular custo final sujeito desconto
        private void calculaCustoDesconto(decimal PrecoCusto, decimal Desconto)
        {
            decimal resultado;
            resultado = 0;
            // Net cost after the supplier discount percentage. For example, cost 200 and discount
            // 10 give 200 - 2000/100 = 180, which is written to ctl_custo_fornecedor2.
            resultado = PrecoCusto - (PrecoCusto * Desconto) / 100;
            ctl_custo_fornecedor2.Text = resultado.ToString();
        }

        //Método p/ calcular custo final sem desconto
        private void calculaCustoDesconto2(decimal PrecoCusto, decimal Desconto)
        {
            // Reverses the discount to get the gross cost from the net cost. For example, 180 and
            // 10 give 18000/90 = 200 in ctl_custo_fornecedor1. If either value is 0 or less, the
            // field is left as it is.
            if (PrecoCusto > 0 && Desconto > 0)
            {
                decimal resultado;
                resultado = 0;
                decimal subtraiDesconto;
                subtraiDesconto = 0;

                subtraiDesconto = 100 - Desconto;
                resultado = (PrecoCusto * 100) / subtraiDesconto;
                ctl_custo_fornecedor1.Text = resultado.ToString();
            }
        }

        private void txtDesconto_Leave_1(object sender, EventArgs e)
        {
            // Recomputes the net cost from the current gross cost and discount whenever the
            // discount field loses focus.
            calculaCustoDesconto(ctl_custo_fornecedor1.Value, ctl_desconto.Value);
        }

        /// <summary>
        /// Sums the credit values from ICMS, PIS and COFINS, but leaves ICMS out when
        /// ConfiguracaoSistema.TipoEmpresa is "2". For example, 18 + 1.65 + 7.6 gives 27.25, or
        /// 9.25 for type "2".
        /// </summary>
        private decimal calculaCredito()
        {
            decimal soma = txtValorIcms.Value;
            if (ConfiguracaoSistema.TipoEmpresa == "2")
            {
                soma = 0;
            }
            
            soma = soma + txtValorPis.Value + txtValorCofins.Value;
            return soma;
        }
        
        /// <summary>
        /// Each tax credit field follows the same steps. It computes the tax value from the net
        /// cost and the rate, refreshes the credit total, then calls custoLiquido.
        /// </summary>
        private void txtIcmsCredito_Leave(object sender, EventArgs e)
        {
            // The value is written before calculaCredito runs, so the total picks up the new
            // figure.
            txtValorIcms.Text = UteisForms.calculaValor(ctl_custo_fornecedor2.Value, ctl_icms_credito.Value).ToString();
            txtTotalCreditos.Text = calculaCredito().ToString();
            custoLiquido();
        }

        private void txtPisCredito_Leave(object sender, EventArgs e)
        {
            txtValorPis.Text = UteisForms.calculaValor(ctl_custo_fornecedor2.Value, ctl_pis_credito.Value).ToString();
            txtTotalCreditos.Text = calculaCredito().ToString();
            custoLiquido();
        }

        private void txtCofinsCredito_Leave(object sender, EventArgs e)
        {
            txtValorCofins.Text = UteisForms.calculaValor(ctl_custo_fornecedor2.Value, ctl_cofins_credito.Value).ToString();
            txtTotalCreditos.Text = calculaCredito().ToString();
            custoLiquido();
        }

        /// <summary>
        /// The TextChanged handlers repeat the Leave logic, so totals update while typing as well
        /// as on leaving the field.
        /// </summary>
        private void txtIcmsCredito_TextChanged(object sender, EventArgs e)
        {
            txtValorIcms.Text = UteisForms.calculaValor(ctl_custo_fornecedor2.Value, ctl_icms_credito.Value).ToString();
            txtTotalCreditos.Text = calculaCredito().ToString();
            custoLiquido();
        }

        private void txtPisCredito_TextChanged(object sender, EventArgs e)
        {
            txtValorPis.Text = UteisForms.calculaValor(ctl_custo_fornecedor2.Value, ctl_pis_credito.Value).ToString();
            txtTotalCreditos.Text = calculaCredito().ToString();
            custoLiquido();
        }

        private void txtCofinsCredito_TextChanged(object sender, EventArgs e)
        {
            txtValorCofins.Text = UteisForms.calculaValor(ctl_custo_fornecedor2.Value, ctl_cofins_credito.Value).ToString();
            txtTotalCreditos.Text = calculaCredito().ToString();
            custoLiquido();
        }

        private void txtValorSt_TextChanged(object sender, EventArgs e)
        {
            // Adds seven cost components to get total debits: freight, IPI, expenses, partial
            // advance, insurance, ST and FCP-ST.
            decimal somaDebito = txtValorFrete.Value + txtValorIpi.Value + txtValorDespesas.Value + ctl_valor_antecipacaoparcial.Value + txtValorSeguro.Value + ctl_valor_st.Value + ctl_valor_fcp_st.Value;

            txtTotalDebitos.Text = somaDebito.ToString();
            // The ST percentage is derived from the ST value and the net cost through
            // calculaPorcentagemMVA. custoLiquido then runs with the new totals.
            ctl_percentual_st.Text = UteisForms.calculaPorcentagemMVA(ctl_valor_st.Value, ctl_custo_fornecedor2.Value).ToString();
            custoLiquido();
        } 

        #region "Abas Produto Validade"

        /// <summary>
        /// Resets the validity inputs: both direction checkboxes off, quantity "0.00" and an empty
        /// date.
        /// </summary>
        private void limpaProdutoValidade()
        {
            txtEntrada.Checked = false;
            txtSaida.Checked = false;
            txtQuantidadeValidade.Text = ("0.00");
            ctl_data_validade.Clear();
        }
        /// <summary>
        /// Runs the shared required-field check over every control on the tabValidade page.
        /// </summary>
        private bool ValidaCampoObrigatorioProdutoValidade()
        {
            bool retorno = true;
            if (UteisForms.campoObrigatorio(pgDados.Controls["tabValidade"]) == false)
            {
                retorno = false;
            }

            return retorno;
        }
        /// <summary>
        /// Always inserts a new validity movement. It requires the date and quantity fields and at
        /// least one of Entrada or Saída.
        /// </summary>
        private bool SalvaProdutoProdutoValidade()
        {
            ProdutoValidade produto_validade_ = new ProdutoValidade();
            string acao = null;
            bool salvo = false;

            // pergunta se deseja salvar
            var dialog = MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);

            //CASO SIM
            if (dialog == DialogResult.Yes)
            {
                try
                {
                    // valida os campos obrigatórios
                    if (ValidaCampoObrigatorioProdutoValidade() == false)
                    {
                        return false;
                    }

                    // Without a direction the quantity would not be recorded as either entry or
                    // exit, so the save is refused.
                    if (txtEntrada.Checked == false  && txtSaida.Checked == false)
                   {
                         MessageBox.Show("Prenchimento obrigatório do campo Entrada ou Saída: ", "Atenção", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
 
                       return false;
                    }  

                    acao = "incluir";
                     decimal quantidade_entrada = 0;
                     decimal quantidade_saida = 0;

                    produto_validade_.produto_id = int.Parse(ctl_produto_id.Text);
                    
                    // The quantity goes to the checked direction. For example, with Entrada
                    // checked and 10, entry is 10 and exit is 0. With both checked, both sides get
                    // 10.
                    if(txtSaida.Checked == true)
                     {
                         quantidade_saida = txtQuantidadeValidade.Value;
                     }  

                    if(txtEntrada.Checked == true)
                      {
                          quantidade_entrada = txtQuantidadeValidade.Value;
                      }  
  
                    produto_validade_.quantidade_entrada = quantidade_entrada;
                    produto_validade_.quantidade_saida = quantidade_saida;
                    // Convert.ToDateTime throws on an invalid date, which the catch reports, and
                    // the method returns false.
                    produto_validade_.data_validade = Convert.ToDateTime(ctl_data_validade.Text);
                    // Movements entered by hand have no invoice, so both invoice ids are 0. The
                    // record is marked consolidado "S", with the company and entry stock location
                    // taken from global settings.
                    produto_validade_.nf_entrada_id = 0;
                    produto_validade_.nf_saida_id = 0;
                    produto_validade_.consolidado = "S";
                    produto_validade_.empresa_id = UteisEmpresa.IdEmpresa;
                    produto_validade_.local_estoque_id = Convert.ToInt32(ConfiguracaoSistema.IdLocalEstoqueEntrada);
                    // chama o metodo que salva no BD
                    salvo = bll.SalvarRegistroProdutoValidade(produto_validade_, acao, this.Name);

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                }
            }
            return salvo;
        }
        #endregion




 
        /// <summary>
        /// Reacts to a group choice. Index -1 means nothing is selected.
        /// </summary>
        private void txtGrupo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ctl_grupo_id.SelectedIndex != -1)
            {
                // While a WinForms combo is still binding, SelectedValue can be the DataRowView
                // row instead of the id. Skipping that case keeps the (int) cast from failing.
                if (ctl_grupo_id.SelectedValue.ToString() != "System.Data.DataRowView")
                {
                    // Loads the subgroups of the chosen group. Group margins are loaded only when
                    // the margin source setting is "G".
                    this.carregaComboSubGrupo((int)ctl_grupo_id.SelectedValue);

                    if (ConfiguracaoSistema.margem_grupo_subgrupo == "G")
                    {
                        this.CarregaMargensGrupo((int)ctl_grupo_id.SelectedValue);
                    }

                }
            }
        }

        /// <summary>
        /// Fills the four margin fields from a subgroup, category or group record, depending on
        /// ConfiguracaoSistema.margem_grupo_subgrupo. The same id parameter receives a subgroup id
        /// from the subgroup handler. The connection is opened here and disposed by the using
        /// block.
        /// </summary>
        private void CarregaMargensGrupo(int grupo_id)
        {
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    // "S" reads a subgroup, "C" reads a category, and any other value reads a
                    // group. A record that isn't found leaves the margin fields as they were.
                    if(ConfiguracaoSistema.margem_grupo_subgrupo == "S")
                    {
                        SubGrupoDAO sgda = new SubGrupoDAO(conn);
                        SubGrupo sub_grupo_ = null;

                        sub_grupo_ = sgda.LocalizarRegistro(grupo_id);
                        if (sub_grupo_ != null)
                        {
                            ctl_margem_minima.Text = sub_grupo_.margem_minima.ToString();
                            ctl_margem_maxima.Text = sub_grupo_.margem_maxima.ToString();
                            ctl_margem_padrao.Text = sub_grupo_.margem_padrao.ToString();
                            ctl_margem_bruta_padrao.Text = sub_grupo_.margem_bruta.ToString();
                        }
                    }
                    else if (ConfiguracaoSistema.margem_grupo_subgrupo == "C")
                    {
                        CategoriaDAO cgda = new CategoriaDAO(conn);
                        Categoria categoria_ = null;

                        categoria_ = cgda.LocalizarRegistro(grupo_id);
                        if (categoria_ != null)
                        {
                            ctl_margem_minima.Text = categoria_.margem_minima.ToString();
                            ctl_margem_maxima.Text = categoria_.margem_maxima.ToString();
                            ctl_margem_padrao.Text = categoria_.margem_padrao.ToString();
                            ctl_margem_bruta_padrao.Text = categoria_.margem_bruta.ToString();
                        }
                    }
                    else
                    {
                        GrupoDAO gda = new GrupoDAO(conn);
                        Grupo grupo_ = null;

                        grupo_ = gda.LocalizarRegistro(grupo_id);
                        if (grupo_ != null)
                        {
                            ctl_margem_minima.Text = grupo_.margem_minima.ToString();
                            ctl_margem_maxima.Text = grupo_.margem_maxima.ToString();
                            ctl_margem_padrao.Text = grupo_.margem_padrao.ToString();
                            ctl_margem_bruta_padrao.Text = grupo_.margem_bruta.ToString();
                        }
                    }

                    // TipoMargemLucro "1" makes ctl_margem_lucro1 the editable margin, and any
                    // other value makes ctl_margem_lucro2 editable. Only the enabled field
                    // receives the default.
                    if (ConfiguracaoSistema.TipoMargemLucro == "1")
                    {
                        ctl_margem_lucro1.Enabled = true;
                        ctl_margem_lucro2.Enabled = false;

                        // An empty product id means a new product, so the default margin is
                        // prefilled. A saved product keeps its own margin.
                        if (ctl_produto_id.Text == "")
                        {
                            ctl_margem_lucro1.Text = ctl_margem_padrao.Text;
                        }
                    }
                    else
                    {
                        ctl_margem_lucro1.Enabled = false;
                        ctl_margem_lucro2.Enabled = true;

                        if (ctl_produto_id.Text == "")
                        {
                            ctl_margem_lucro2.Text = ctl_margem_padrao.Text;
                        }
                    }
 
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(" Erro :: " + ex.Message);
            }
        }

        /// <summary>
        /// Same guards as the group handler. It loads the categories for the chosen subgroup, and
        /// loads margins from the subgroup only when the setting is "S".
        /// </summary>
        private void txtSubGrupo_SelectedIndexChanged(object sender, EventArgs e)
        {

            if (ctl_subgrupo_id.SelectedIndex != -1)
            {
                if (ctl_subgrupo_id.SelectedValue.ToString() != "System.Data.DataRowView")
                {
                    this.carregaComboCategoria((int)ctl_subgrupo_id.SelectedValue);

                    if (ConfiguracaoSistema.margem_grupo_subgrupo == "S")
                    {
                        this.CarregaMargensGrupo((int)ctl_subgrupo_id.SelectedValue);
                    }
                }
            }
        }

        /// <summary>
        /// The kit tab's delete button removes the kit item selected in IdProdutoKit.
        /// </summary>
        private void button12_Click(object sender, EventArgs e)
        {
            ExcluirRegistroProdutoKit();
        }

        /// <summary>
        /// An IdProdutoFichaTecnica of 0 means no technical-sheet row is selected, so the method
        /// stops before asking.
        /// </summary>
        private void ExcluirRegistroProdutoFichaTecnica()
        {
            // verifica se tem algum registro selecionado
            if (IdProdutoFichaTecnica == 0)
            {
                MessageBox.Show("NECESSÁRIO SELECIONAR UM REGISTRO PARA EXCLUSÃO.", "Aviso", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                return;
            }

            // pergunta se deseja excluir
            var dialog = MessageBox.Show("Confirma a exclusão do Registro " + IdProdutoFichaTecnica.ToString() + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);

            if (dialog == DialogResult.Yes)
            {
                try
                {
                    ProdutoFichaTecnica produto_ficha_tecnica_ = new ProdutoFichaTecnica();

                    produto_ficha_tecnica_.produto_ficha_tecnica_id = IdProdutoFichaTecnica;

                    // chama o metodo excluir

                    if (bll.ExcluirRegistroProdutoFichaTecnica(produto_ficha_tecnica_, this.Name) == true)
                    {
                        // After a successful delete the sheet grid is reloaded for the current
                        // product, then the inputs are cleared.
                        CarregaDadosProdutoFichaTecnica(int.Parse(ctl_produto_id.Text));
                        limpaProdutoFichaTecnica();

                    }

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                }
            }

        }

        /// <summary>
        /// Takes the id from cell 0 of the current printer grid row instead of from a stored field.
        /// An id of 0 is refused before the prompt.
        /// </summary>
        private void ExcluirRegistroCardapioImpressora()
        {
            // verifica se tem algum registro selecionado
            int codigo = int.Parse(gridCardapioImpressora.CurrentRow.Cells[0].Value.ToString());
            if (codigo == 0)
            {
                MessageBox.Show("NECESSÁRIO SELECIONAR UM REGISTRO PARA EXCLUSÃO.", "Aviso", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                return;
            }

            // pergunta se deseja excluir
            var dialog = MessageBox.Show("Confirma a exclusão do Registro " + codigo.ToString() + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);

            if (dialog == DialogResult.Yes)
            {
                try
                {
                    CardapioImpressora cardapio_ = new CardapioImpressora();

                    cardapio_.cardapio_impressora_id = codigo;

                    // chama o metodo excluir

                    if (bll.ExcluirRegistroCardapioImpressora(cardapio_, this.Name) == true)
                    {
                        // After a delete the printer list is reloaded, and the printer combo and
                        // the hidden id field are cleared, so a later save does not reuse the
                        // removed id.
                        CarregaCardapioImpressora(int.Parse(ctl_produto_id.Text));
                        ctl_impressora_id.SelectedIndex = -1;
                        ctl_cardapio_impressora_id.Text = "";

                    }

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                }
            }

        }
       
        /// <summary>
        /// Deletes the kit item in IdProdutoKit after confirmation.
        /// </summary>
        private void ExcluirRegistroProdutoKit()
        {
            // pergunta se deseja excluir
            var dialog = MessageBox.Show("Confirma a exclusão do Registro " + IdProdutoKit.ToString() + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);

            if (dialog == DialogResult.Yes)
            {
                try
                {
                    ProdutoKit produto_kit_ = new ProdutoKit();

                    produto_kit_.produto_kit_id = IdProdutoKit;

                    // chama o metodo excluir

                    if (bll.ExcluirRegistroProdutoKit(produto_kit_, this.Name) == true)
                    {
                        CarregaDadosProdutoKit(int.Parse(ctl_produto_id.Text));
                        // Totals are recomputed after the grid reload, then the inputs are
                        // cleared.
                        TotalizaProdutoKit();
                       
                        limpaProdutoKit();

                    }

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                }
            }

        } 
        
        /// <summary>
        /// Puts the kit tab back into insert mode and empties every kit input. Focus moves to the
        /// kit EAN field for the next item.
        /// </summary>
        private void limpaProdutoKit()
        {
              AcaoProdutoKit = "S";
              ctl_produto_id_2.Text = "";
              txtCodigoProdutoKit.Clear();
              ctl_quantidade_kit.Clear();
              ctl_desconto_kit.Clear();
              ctl_preco_venda_kit.Clear();
              ctl_ean_kit.Clear();
              txtPrecoVendaPadrao.Checked = false;
              ctl_ean_kit.Focus();
        }

        /// <summary>
        /// Runs the shared required-field check over the tabProdutoKit page.
        /// </summary>
        private bool ValidaCampoObrigatorioProdutoKit()
        {

            bool retorno = true;
            if (UteisForms.campoObrigatorio(pgDados.Controls["tabProdutoKit"]) == false)
            {
                retorno = false;
            }

            return retorno;    
        }

        /// <summary>
        /// Same flow as the similar-product save. It confirms, validates, picks "incluir" or
        /// "alterar" from AcaoProdutoKit, then fills and saves the kit record.
        /// </summary>
        private bool SalvaProdutoProdutoKit()
        {
             ProdutoKit produto_kit_ = new ProdutoKit();
             string acao = null;
             bool salvo = false;

             // pergunta se deseja salvar
             var dialog = MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);                          
             
             //CASO SIM
             if (dialog == DialogResult.Yes)
             {
                 try
                 {
                     // valida os campos obrigatórios
                     if (ValidaCampoObrigatorioProdutoKit() == false)
                     {
                         return false;
                     }
                                         
                     // verifica se a ação é de incluir ou alterar no objeto
                    if (AcaoProdutoKit == "S")
                     {

                         acao = "incluir";
                     }
                     else
                     {
                         acao = "alterar";
                         produto_kit_.produto_kit_id = IdProdutoKit;
                     } 
                   
                    produto_kit_.produto_id = int.Parse(ctl_produto_id.Text);
                    produto_kit_.produto_id_2 = int.Parse(ctl_produto_id_2.Text);
                    // decimal.Parse throws on empty or malformed text in the quantity, discount or
                    // price fields. The catch reports it, and the method returns false.
                    produto_kit_.quantidade_kit = decimal.Parse(ctl_quantidade_kit.Text);
                    produto_kit_.desconto_kit = decimal.Parse(ctl_desconto_kit.Text);
                    produto_kit_.preco_venda_kit = decimal.Parse(ctl_preco_venda_kit.Text);
                    // The checkbox is stored as "S" or "N" in preco_venda_padrao. The else-if
                    // branch covers every unchecked case.
                    if (txtPrecoVendaPadrao.Checked == true)
                    {
                        produto_kit_.preco_venda_padrao = "S";
                    }
                    else if (txtPrecoVendaPadrao.Checked == false)
                    {
                        produto_kit_.preco_venda_padrao = "N";
                    }

                 
                     // chama o metodo que salva no BD
                     salvo = bll.SalvarRegistroProdutoKit(produto_kit_, acao, this.Name);
                     
                 }
                 catch (Exception ex)
                 {
                     MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                 }
             }
             return salvo;
        }

    }
}
