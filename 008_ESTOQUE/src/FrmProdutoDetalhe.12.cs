/*
 * Product detail screen handlers for unit-of-measure lookup and registration, opening invoice
 * screens from the stock and history grids, stock reprocessing, fiscal code entry checks, the
 * product's technical sheet (component products with quantities per yield), printer assignment and
 * the colour/size grid. Many methods read and write the form's controls directly, hand persistence
 * to bll, DAO or UTEIS helpers, and catch exceptions to show them in a message box. The
 * technical-sheet editor keeps its mode in AcaoProdutoFichaTecnica ("S" insert, otherwise alter)
 * together with IdProdutoFichaTecnica: a grid double-click switches to alter, and each successful
 * save from the quantity box resets to insert. Unit lookup falls through to registration, which
 * reloads both unit combos before selecting the new unit. The colour/size grid collects pending
 * entries in listCor and listTamanho, sends them to bll, then clears them and rebuilds through
 * MontaGrade.
 */
using POJOS;
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Resources;

namespace ESTOQUE
{
    public partial class FrmProdutoDetalhe : FORMSPADRAO.FrmCadPadraoDetalhes
    {
        #region "UNIDADE MEDIDA"
        /// <summary>
        /// Looks up a unit by entry sigla, exit sigla and package quantity. A match fills
        /// txtUnidade and selects the unit in the last-purchase combo; no match offers to register
        /// it. Any exception raised in here, including one rethrown by CadastrarUnidade, is logged
        /// and shown rather than passed up.
        /// </summary>
        private void LocalizaUnidadeMedida(string SiglaEntrada, string SiglaSaida, decimal QtdeEmb)
        {
            try
            {
                DB.ConexaoSql banco = new DB.ConexaoSql();
                // The connection serves only the lookup and is disposed at the end of the using
                // block; CadastrarUnidade opens a connection of its own.
                using (var conn = banco.Open())
                {
                    DAO.UnidadeMedidaDAO daoUni = new DAO.UnidadeMedidaDAO(conn);
                    POJOS.UnidadeMedida pojoUni = null;

                    pojoUni = daoUni.LocalizaUnidadeMedida(SiglaEntrada, SiglaSaida, QtdeEmb);
                    if (pojoUni != null)
                    {
                        txtUnidade.Text = pojoUni.unidade_medida_id.ToString();
                        // The combo's value member is unidade_medida_id (as loaded by
                        // CarregaUnidadeMedida), so the id picks the matching entry only if that
                        // unit is among the loaded items.
                        ctl_unidade_medida_ult_compra_id.SelectedValue = pojoUni.unidade_medida_id;
                    }
                    else
                    {
                        string Nome;
                        // The name is entry sigla, " C/ ", quantity, exit sigla: entry CX,
                        // quantity 12 and exit UN give "CX C/ 12 UN". It is shown in the prompt
                        // and becomes nome_unidade_medida if the user registers the unit.
                        Nome = SiglaEntrada + " C/ " + QtdeEmb.ToString() + " " + SiglaSaida;
                        if (MessageBox.Show(" Unidade " + Nome + " não existe!\n Deseja cadastrar? ",
                                                    "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            // This call sits inside the try above, so an exception that
                            // CadastrarUnidade logs and rethrows ends up in this method's catch as
                            // well.
                            CadastrarUnidade(Nome, SiglaEntrada, SiglaSaida, QtdeEmb);
                        }
                        else
                        {
                            // Declining clears the unit fields and puts the package quantity back
                            // to 1.
                            LimpaDadosUnidade();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The log call is given the fixed labels shown, so errors from here are filed
                // under those labels and not under this method's name.
                UTEIS.UteisForms.ArquivoLogErros("FrmNfEntradaItens", "CarregaUnidade  ", ex.Message);
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Inserts a unit with the built name, QtdeEmb as fator_conversao_entrada and 1 as
        /// fator_conversao_saida, the exit sigla as its description, then reloads the combos and
        /// selects the new unit. Exceptions are passed to GeraMsgException and rethrown to
        /// LocalizaUnidadeMedida.
        /// </summary>
        private void CadastrarUnidade(string Descricao, string SiglaEntrada, string SiglaSaida, decimal QtdeEmb)
        {
            try
            {
                DB.ConexaoSql banco = new DB.ConexaoSql();
                using (var conn = banco.Open())
                {
                    DAO.UnidadeMedidaDAO daoMarca = new DAO.UnidadeMedidaDAO(conn);
                    POJOS.UnidadeMedida pojoMarca = new POJOS.UnidadeMedida();
                    pojoMarca.descricao_unidade_medida = SiglaSaida;
                    pojoMarca.nome_unidade_medida = Descricao;
                    pojoMarca.fator_conversao_entrada = QtdeEmb;
                    pojoMarca.fator_conversao_saida = 1;
                    pojoMarca.sigla_entrada = SiglaEntrada;
                    pojoMarca.sigla_saida = SiglaSaida;
                    // venda_fracionada and operador are fixed to "S" and "*" for every unit
                    // registered from this screen.
                    pojoMarca.venda_fracionada = "S";
                    pojoMarca.operador = "*";
                    // The registering user comes from the shared ConfigRetaguarda.IdUsuario.
                    pojoMarca.usuario_cadastro_id = POJOS.ConfigRetaguarda.IdUsuario;
                    daoMarca.InserirRegistro(pojoMarca);

                    txtUnidade.Text = "";
                    // The id shown is whatever unidade_medida_id holds on this same object after
                    // InserirRegistro returns.
                    txtUnidade.Text = pojoMarca.unidade_medida_id.ToString();
                    // The reload has to come before the SelectedValue assignment: the new unit is
                    // not among the combo items until the query runs again, and the reload itself
                    // clears the selection.
                    CarregaUnidadeMedida();
                    ctl_unidade_medida_ult_compra_id.SelectedValue = pojoMarca.unidade_medida_id;
                    // The first combo displays sigla_saida, so its text is set to the exit sigla
                    // instead of being selected by id.
                    ctl_unidade_medida_id.Text = SiglaSaida;
                }
                banco.Close();
            }
            catch (Exception ex)
            {
                DAO.MsgErroException.GeraMsgException("Metodo : UnidadeMedidaBll.SalvarRegistro" + "\n" + " Erro :" + ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Fills two combos from unidade_medida: ctl_unidade_medida_id with only the units whose
        /// fator_conversao_entrada is 1, shown by sigla_saida in sigla order, and
        /// ctl_unidade_medida_ult_compra_id with every unit, shown by nome_unidade_medida.
        /// carregaCombo returns a combo, which is assigned back to the same field.
        /// </summary>
        private void CarregaUnidadeMedida()
        {
            ctl_unidade_medida_id = UTEIS.UteisForms.carregaCombo(
                " SELECT unidade_medida_id , sigla_saida" + " " +
                "  FROM unidade_medida (NOLOCK) where fator_conversao_entrada = 1 ORDER BY sigla_saida "
                , ctl_unidade_medida_id, "unidade_medida_id", "sigla_saida");

            ctl_unidade_medida_ult_compra_id = UTEIS.UteisForms.carregaCombo(
                " SELECT unidade_medida_id , nome_unidade_medida" + " " +
                "  FROM unidade_medida (NOLOCK) "
                , ctl_unidade_medida_ult_compra_id, "unidade_medida_id", "nome_unidade_medida");
            // Leaves the last-purchase combo with no selection after loading, so any caller that
            // wants a unit shown must set SelectedValue afterwards.
            ctl_unidade_medida_ult_compra_id.SelectedIndex = -1;
        }

        /// <summary>
        /// Clears the unit id and both siglas and resets the package quantity to its default "1".
        /// </summary>
        private void LimpaDadosUnidade()
        {
            txtUnidade.Text = "";
            ctl_sigla_entrada.Text = "";
            ctl_sigla_saida.Text = "";
            txtQtdeEmb.Text = "1";
        }

        #endregion
         
        /// <summary>
        /// Opens the invoice behind a stock movement row. Column 9 holds the outgoing invoice id
        /// and column 10 the incoming one, with "0" meaning none. A row with incoming "0" and a
        /// non-empty outgoing id opens the outgoing-invoice screen; outgoing "0" with a non-empty
        /// incoming id opens the incoming one.
        /// </summary>
        private void gridMovimentaEstoque_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // With an empty grid there is no current row to read cells from.
            if (gridMovimentaEstoque.RowCount > 0)
            {
                string nNfSaidaId = gridMovimentaEstoque.CurrentRow.Cells[9].Value.ToString();
                string nNfEntradaId = gridMovimentaEstoque.CurrentRow.Cells[10].Value.ToString();
                if (nNfEntradaId == "0" & nNfSaidaId != "")
                {
                    // Only the form's Name is used here, to build the "ESTOQUE."-prefixed name
                    // handed to menuPrincipal together with the invoice id and "RETAGUARDA".
                    Form formNfSaida = new FrmNfSaidaDetalhe();
                    UTEIS.MenuSistema.menuPrincipal("ESTOQUE." + formNfSaida.Name, nNfSaidaId, "RETAGUARDA");
                }
                if (nNfSaidaId == "0" & nNfEntradaId != "")
                {
                    Form formNfEntrda = new FrmNfEntradaDetalhe();
                    UTEIS.MenuSistema.menuPrincipal("ESTOQUE." + formNfEntrda.Name, nNfEntradaId, "RETAGUARDA");
                }
            }
        }
        /// <summary>
        /// Opens the incoming invoice whose id is in column 1 of the selected purchase-history row.
        /// </summary>
        private void gridHistoricoCompra_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (gridHistoricoCompra.RowCount > 0)
            {
                string nNfEntrda = gridHistoricoCompra.CurrentRow.Cells[1].Value.ToString();
                Form formNfEntrda = new FrmNfEntradaDetalhe();
                UTEIS.MenuSistema.menuPrincipal("ESTOQUE." + formNfEntrda.Name, nNfEntrda, "RETAGUARDA");
            }
        }
        /// <summary>
        /// Opens the outgoing invoice whose id is in column 1 of the selected sales-history row,
        /// the same column processarEstoqueToolStripMenuItem_Click reads.
        /// </summary>
        private void gridHistoricoVenda_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (gridHistoricoVenda.RowCount > 0)
            {
                string nNfSaida = gridHistoricoVenda.CurrentRow.Cells[1].Value.ToString();
                Form formNfSaida = new FrmNfSaidaDetalhe();
                UTEIS.MenuSistema.menuPrincipal("ESTOQUE." + formNfSaida.Name, nNfSaida, "RETAGUARDA");
            }
        }

        /// <summary>
        /// On leaving the kit EAN box, left-pads the code with zeros to 14 characters and writes it
        /// back ("123" becomes "00000000000123"). It then looks up the product with that
        /// ean_principal in the current company and puts its id into ctl_produto_id_2; no match
        /// leaves that box as it was. An empty box skips all of this.
        /// </summary>
        private void ctl_ean_kit_Leave(object sender, EventArgs e)
        {
            if (ctl_ean_kit.Text != "")
            {
                ctl_ean_kit.Text = ctl_ean_kit.Text.PadLeft(14, '0');
                try
                {
                    string ean;
                    ean = ctl_ean_kit.Text.PadLeft(14, '0');
                    POJOS.Produto pojoProduto = null;
                    pojoProduto = bll.LocalizarRegistro(ean, "ean_principal", UTEIS.UteisEmpresa.IdEmpresa, false);
                    if (pojoProduto != null)
                    {
                        ctl_produto_id_2.Text = pojoProduto.produto_id.ToString();
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        /// <summary>
        /// Only a user whose name is exactly "ADMIN" may reprocess (the comparison is
        /// case-sensitive); anyone else is refused before the confirmation prompt.
        /// </summary>
        private void btnReprocessarEstoque_Click(object sender, EventArgs e)
        {
            if (POJOS.ConfigRetaguarda.NomeUsuario != "ADMIN")
            {
                MessageBox.Show("Usuário não autorizado !", "Aviso", MessageBoxButtons.OK,MessageBoxIcon.Error);
                return;
            }

            if (MessageBox.Show("Confirma o Reprocessamento do Estoque do Produto " + ctl_produto_id.Text + " ? ",
                "A T E N Ç Ã O !", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                 ReprocessaESTOQUE();
            }
        }

        /// <summary>
        /// Reprocesses the current product's stock from the last balance date, reporting the bool
        /// from UteisReprocessa.ReprocessaEstoque. A product id text that Convert.ToInt32 cannot
        /// parse throws and is shown by the catch.
        /// </summary>
        private void ReprocessaESTOQUE ()
        {
            try
            {
                string DataBalanco = UTEIS.UteisForms.RetornaDataUltimoBalanco();
                // An empty date is not announced but is still passed on to ReprocessaEstoque
                // unchanged.
                if (DataBalanco != "")
                {
                    MessageBox.Show("Data do Ultimo Balanço: " + DataBalanco, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                // The cursor goes back to default both after the call and in the catch, so an
                // exception does not leave the wait cursor on.
                this.Cursor = Cursors.WaitCursor;
                bool result = UTEIS.UteisReprocessa.ReprocessaEstoque(Convert.ToInt32 (ctl_produto_id.Text), DataBalanco);
                this.Cursor = Cursors.Default;
                if (result)
                {
                    MessageBox.Show("Estoque rerocessado com Sucesso !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show("ocorreu um erro ao reprocessar o estoque !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The balance is recomputed whenever either total changes.
        /// </summary>
        private void ctl_total_entradas_TextChanged(object sender, EventArgs e)
        {
            CalculaSaldoEstoque();
        }

        /// <summary>
        /// Balance is entries minus the outgoing total with every "-" stripped, so a signed or
        /// unsigned outgoing total gives the same result: entries "10" with outgoing "-3" or "3"
        /// gives 7, shown as 7.000 (three decimals, separator per current culture). Text that
        /// Convert.ToDecimal cannot parse, such as an empty box, is rethrown to the TextChanged
        /// handler.
        /// </summary>
        private void CalculaSaldoEstoque()
        {
            try
            {
                ctl_saldo_estoque.Text = (Convert.ToDecimal(ctl_total_entradas.Text) - Convert.ToDecimal (ctl_total_saidas.Text.Replace("-", ""))).ToString("#####0.000");
            }
            catch (Exception)
            {
                throw;
            }
        }

        private void ctl_total_saidas_TextChanged(object sender, EventArgs e)
        {
            CalculaSaldoEstoque();
        }

        private void FrmProdutoDetalhe_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F5)
            {
                // F5 toggles the FENRETEC label: if it holds any text, the text is cleared; if it is
                // empty, it is set.
                if (ctl_habilitar_fenretec.Text != "")
                {
                    ctl_habilitar_fenretec.Text = "";
                    return;
                }
                ctl_habilitar_fenretec.Text = "Desabilitar (FENRETEC)";
            }
        }

        private void ctl_sigla_saida_Leave(object sender, EventArgs e)
        {
            VerificaUnMedida();
        }

        /// <summary>
        /// Sets the colour of every row on each call, not just the row being painted: rows whose
        /// column 7 is "S" get black text, any other value red. Column 7 is the flag
        /// processarEstoqueToolStripMenuItem_Click checks, where "N" allows processing. A null cell
        /// in column 7 makes ToString throw.
        /// </summary>
        private void gridHistoricoVenda_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            foreach (DataGridViewRow row in gridHistoricoVenda.Rows)
            {
                if (row.Cells[7].Value.ToString() == "S")
                {
                    row.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
                }
                else
                {
                    row.DefaultCellStyle.ForeColor = System.Drawing.Color.Red;
                }
            }
        }

        /// <summary>
        /// After confirmation, processes stock for the selected sales-history invoice: column 1
        /// gives the invoice id, column 7 the processed flag and column 6 the CFOP. CFOP 5929 is
        /// refused before anything runs; only flag "N" reprocesses and reloads the history, and any
        /// other flag is reported as already processed.
        /// </summary>
        private void processarEstoqueToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Deseja Processar Estoque ? ",
                                          "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                try
                {
                    // int.Parse runs before the CFOP check, so a non-numeric id fails even on a
                    // 5929 row; the error is shown by the catch.
                    int nIdNfSaida = int.Parse(gridHistoricoVenda.CurrentRow.Cells[1].Value.ToString());
                    string Proc = gridHistoricoVenda.CurrentRow.Cells[7].Value.ToString();
                    if (gridHistoricoVenda.CurrentRow.Cells[6].Value.ToString() == "5929")
                    {
                        MessageBox.Show("CFOP 5929 não pode dar baixa em Estoque !",
                                "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    if (Proc == "N")
                    {
                        UTEIS.UteisReprocessa.ReprocessaEstoqueNaoConsolidadoNFSaida(nIdNfSaida);
                        MessageBox.Show("Estoque rerocessado com Sucesso !",
                                    "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        // Reloading refreshes the grid and, with it, the colour coding from column
                        // 7.
                        CarregaHistoricoVenda();
                    }
                    else
                    {
                        MessageBox.Show("Estoque já processado !",
                                    "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                catch (Exception ex)
                {
                    this.Cursor = Cursors.Default;
                    MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        #region fiscal
        /// <summary>
        /// Accepts only digits, comma and Backspace; any other key is marked handled and never
        /// reaches the box. The next four KeyPress handlers apply the same filter to the other CFOP
        /// and CST boxes.
        /// </summary>
        private void ctl_cfop_entrada_KeyPress(object sender, KeyPressEventArgs e)
        {
            //Não deixa digitar letra
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != ',' && e.KeyChar != (char)Keys.Back)
            {
                e.Handled = true;
            }
        }

        private void ctl_cfop_saida_nfe_KeyPress(object sender, KeyPressEventArgs e)
        {
            //Não deixa digitar letra
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != ',' && e.KeyChar != (char)Keys.Back)
            {
                e.Handled = true;
            }
        }

        private void ctl_cfop_saida_nfce_KeyPress(object sender, KeyPressEventArgs e)
        {
            //Não deixa digitar letra
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != ',' && e.KeyChar != (char)Keys.Back)
            {
                e.Handled = true;
            }
        }

        private void ctl_cst_saida_KeyPress(object sender, KeyPressEventArgs e)
        {
            //Não deixa digitar letra
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != ',' && e.KeyChar != (char)Keys.Back)
            {
                e.Handled = true;
            }
        }

        private void ctl_cst_entrada_KeyPress(object sender, KeyPressEventArgs e)
        {
            //Não deixa digitar letra
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != ',' && e.KeyChar != (char)Keys.Back)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// When left non-empty, the exit CST is checked through BuscaCst; an unknown code is
        /// cleared and reported, but focus is not sent back, unlike the entry CST and entry CFOP
        /// handlers.
        /// </summary>
        private void ctl_cst_saida_Leave(object sender, EventArgs e)
        {
            if (ctl_cst_saida.Text != "")
            {
                if (!UTEIS.UteisForms.BuscaCst(ctl_cst_saida.Text))
                {
                    ctl_cst_saida.Text = "";
                    MessageBox.Show("CST Saida Inexistente!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Unknown entry CST is cleared and focus is returned to the box before the message.
        /// </summary>
        private void ctl_cst_entrada_Leave(object sender, EventArgs e)
        {
            if (ctl_cst_entrada.Text != "")
            {
                if (!UTEIS.UteisForms.BuscaCst(ctl_cst_entrada.Text))
                {
                    ctl_cst_entrada.Text = "";
                    ctl_cst_entrada.Focus();
                    MessageBox.Show("CST Inexistente!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Unknown entry CFOP is cleared, refocused and reported.
        /// </summary>
        private void ctl_cfop_entrada_Leave(object sender, EventArgs e)
        {
            if (ctl_cfop_entrada.Text != "")
            {
                if (!UTEIS.UteisForms.BuscaCfop(ctl_cfop_entrada.Text))
                {
                    ctl_cfop_entrada.Text = "";
                    ctl_cfop_entrada.Focus();
                    MessageBox.Show("CFOP Inexistente!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// For the NF-e exit CFOP an unknown code is reported and refocused but kept in the box.
        /// Separately, a code whose first character is not 5 or 6 gets its own message, so a code
        /// failing both checks shows both messages.
        /// </summary>
        private void ctl_cfop_saida_nfe_Leave(object sender, EventArgs e)
        {
            if (ctl_cfop_saida_nfe.Text != "")
            {
                if (!UTEIS.UteisForms.BuscaCfop(ctl_cfop_saida_nfe.Text))
                {
                    ctl_cfop_saida_nfe.Focus();
                    MessageBox.Show("CFOP Inexistente!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // The enclosing non-empty check guarantees at least one character for Substring(0,
                // 1).
                if (ctl_cfop_saida_nfe.Text.Substring(0, 1) != "5" && ctl_cfop_saida_nfe.Text.Substring(0, 1) != "6")
                {
                    ctl_cfop_saida_nfe.Focus();
                    MessageBox.Show("CFOP Inválido p/ Saida \nCFOP de Saida inicia com 5 ou 6 !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Same two checks as the NF-e exit CFOP, applied to the NFC-e exit CFOP.
        /// </summary>
        private void ctl_cfop_saida_nfce_Leave(object sender, EventArgs e)
        {
            if (ctl_cfop_saida_nfce.Text != "")
            {
                if (!UTEIS.UteisForms.BuscaCfop(ctl_cfop_saida_nfce.Text))
                {
                    ctl_cfop_saida_nfce.Focus();
                    MessageBox.Show("CFOP Inexistente!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                if (ctl_cfop_saida_nfce.Text.Substring(0, 1) != "5" && ctl_cfop_saida_nfce.Text.Substring(0, 1) != "6")
                {
                    ctl_cfop_saida_nfce.Focus();
                    MessageBox.Show("CFOP Inválido p/ Saida \nCFOP de Saida inicia com 5 ou 6 !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        #endregion

        private void ctl_aliquota_ecf_id_Click(object sender, EventArgs e)
        {
        }

        private void btnAplicarPadraoCFOPCST_Click(object sender, EventArgs e)
        {
        }

        private void ctl_ean_principal_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        #region FICHA TÉCNICA
        /// <summary>
        /// Pads and looks up the EAN as the kit box does, but fills the technical-sheet component
        /// id and restores ctl_rendimento from _Rendimento, the yield stored by the last successful
        /// save, so consecutive components keep the same yield.
        /// </summary>
        private void ctl_ean_ficha_tecnica_Leave(object sender, EventArgs e)
        {
            if (ctl_ean_ficha_tecnica.Text != "")
            {
                ctl_ean_ficha_tecnica.Text = ctl_ean_ficha_tecnica.Text.PadLeft(14, '0');
                try
                {
                    string ean;
                    ean = ctl_ean_ficha_tecnica.Text.PadLeft(14, '0');
                    POJOS.Produto pojoProduto = null;
                    pojoProduto = bll.LocalizarRegistro(ean, "ean_principal", UTEIS.UteisEmpresa.IdEmpresa, false);
                    if (pojoProduto != null)
                    {
                        ctl_produto_id_ficha_tecnica.Text = pojoProduto.produto_id.ToString();
                        ctl_rendimento.Text = _Rendimento.ToString();
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Looks up only when the id box is non-empty, so clearing it in limpaProdutoFichaTecnica
        /// leads to no lookup from here.
        /// </summary>
        private void ctl_produti_id_ficha_tecnica_TextChanged(object sender, EventArgs e)
        {
            if (ctl_produto_id_ficha_tecnica.Text != "")
            {
                LocalizarProdutoFichaTecnica();
            }
        }
        /// <summary>
        /// Fills name, EAN and the unit label from the product with that id. lbl_siga_ficha_tecnica
        /// later decides in SalvaProdutoFichaTecnica whether the quantity goes through the "KG"
        /// rounding path. No match leaves the fields unchanged.
        /// </summary>
        private void LocalizarProdutoFichaTecnica()
        {
            try
            {
                string chave = ctl_produto_id_ficha_tecnica.Text;
                POJOS.Produto pojo = new POJOS.Produto();
                pojo = bll.LocalizarRegistro(chave, "produto_id", UTEIS.UteisEmpresa.IdEmpresa, false);
                if (pojo != null)
                {
                    ctl_nome_produto_ficha_tecnica.Text = pojo.nome_produto;
                    ctl_ean_ficha_tecnica.Text = pojo.ean_principal;
                    lbl_siga_ficha_tecnica.Text = pojo.UnidadeMedida;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Enter in the quantity box saves one component after checks in this order: component
        /// differs from the main product, main product present, main product marked acabado,
        /// component present. The first check compares raw texts, so two empty boxes also trip it
        /// before the missing-product message.
        /// </summary>
        private void ctl_quantidade_ficha_tecnica_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (ctl_produto_id.Text == ctl_produto_id_ficha_tecnica.Text)
                {
                    MessageBox.Show("O produto de Ficha Técnica não pode ser inserido como Produto dependente !",
                                    "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                if (ctl_produto_id.Text == "")
                {
                    MessageBox.Show("NECESSÁRIO EXISTIR UM PRODUTO.",
                                    "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                if (!ctl_produto_acabado.Checked)
                {
                    MessageBox.Show("Este Produto não é Acabado.",
                                    "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                if (ctl_produto_id_ficha_tecnica.Text == "")
                {
                    MessageBox.Show("NECESSÁRIO EXISTIR UM PRODUTO PARA MONTAR A FICHA TÉCNICA.",
                                   "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // After a successful save the yield is kept for the next component, the grid is
                // reloaded for the main product, the entry boxes are cleared and the editor goes
                // back to insert with id 0. A declined or failed save leaves everything as typed.
                if (SalvaProdutoFichaTecnica())
                {
                    _Rendimento = ctl_rendimento.Value;

                    CarregaDadosProdutoFichaTecnica(int.Parse(ctl_produto_id.Text));

                    limpaProdutoFichaTecnica();

                    AcaoProdutoFichaTecnica = "S";
                    IdProdutoFichaTecnica = 0;
                }
            }
        }


        #region "GRID FICHA TÉCNICA"

        /// <summary>
        /// Rebinds the component grid to bll.CarregaDadosProdutoFichaTecnica. Formatting and
        /// CarregaValoresFichaTecnica run only when rows came back, so an empty result leaves a
        /// bare grid.
        /// </summary>
        private void CarregaDadosProdutoFichaTecnica(int IdProduto)
        {
            try
            {
                // Setting DataSource to null first detaches the previous list before the new one
                // is bound.
                gridProdutoFichaTecnica.DataSource = null;
                gridProdutoFichaTecnica.DataSource = bll.CarregaDadosProdutoFichaTecnica(IdProduto);
                if (gridProdutoFichaTecnica.RowCount > 0)
                {
                    formataGridProdutoFichaTecnica();
                    CarregaValoresFichaTecnica();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Clears the component entry boxes and puts focus on the EAN box for the next entry;
        /// ctl_rendimento is left as is, keeping the yield.
        /// </summary>
        private void limpaProdutoFichaTecnica()
        {
            ctl_produto_id_ficha_tecnica.Text = "";
            ctl_nome_produto_ficha_tecnica.Clear();
            ctl_quantidade_ficha_tecnica.Clear();
            ctl_ean_ficha_tecnica.Clear();
            ctl_ean_ficha_tecnica.Focus();
        }
        #endregion

        /// <summary>
        /// True unless campoObrigatorio reports a missing required field on the tabFichaTecnica
        /// page of pgDados.
        /// </summary>
        private bool ValidaCampoObrigatorioFichaTecnica()
        {
            bool valida = true;

            if (UTEIS.UteisForms.campoObrigatorio(this.pgDados.Controls["tabFichaTecnica"]) == false)
                valida = false;

            return valida;
        }

        /// <summary>
        /// Asks for confirmation, then saves one component line. It returns false when the user
        /// declines, when required fields are missing, or on any exception (which is shown);
        /// otherwise it returns what SalvarRegistroFichaTecnica returns.
        /// </summary>
        private bool SalvaProdutoFichaTecnica()
        {
            POJOS.ProdutoFichaTecnica pojo = new POJOS.ProdutoFichaTecnica();
            string acao = null;
            bool tipoRetorno = false;

            if (MessageBox.Show("Deseja salvar as informações? ",
                          "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                try
                {
                    
                    if (ValidaCampoObrigatorioFichaTecnica() == false)
                        return false;

                    // "S" inserts; any other value alters the row whose id is in
                    // IdProdutoFichaTecnica, set by gridProdutoFichaTecnica_CellDoubleClick.
                    if (AcaoProdutoFichaTecnica == "S")
                    {
                        acao = "incluir";
                    }
                    else
                    {
                        acao = "alterar";
                        pojo.produto_ficha_tecnica_id = IdProdutoFichaTecnica;
                    }

                    pojo.produto_id = int.Parse(ctl_produto_id.Text);
                    pojo.produto_id_2 = int.Parse(ctl_produto_id_ficha_tecnica.Text);

                    // The stored quantity is quantity divided by yield. For a "KG" label (any
                    // letter case) the quotient goes through ArredonaDecimal with 3; other units
                    // keep the full quotient, e.g. 5 over yield 2 stores 2.5. A yield of 0 raises
                    // DivideByZeroException, which the catch shows, and the method returns false.
                    if (lbl_siga_ficha_tecnica.Text.ToUpper() == "KG")
                    {
                        pojo.quantidade = UTEIS.UteisForms.ArredonaDecimal(ctl_quantidade_ficha_tecnica.Value / ctl_rendimento.Value, 3);
                    }
                    else
                    {
                        // This branch parses the box's Text rather than its Value, so the current
                        // culture's decimal separator applies.
                        pojo.quantidade = decimal.Parse(ctl_quantidade_ficha_tecnica.Text) / ctl_rendimento.Value;
                    }

                    tipoRetorno = bll.SalvarRegistroFichaTecnica(pojo, acao, this.Name);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            return tipoRetorno;
        }

        #endregion

        #region "FICHA IMPRESSORA PEDIDOS"

        /// <summary>
        /// Same confirm, validate and save pattern as SalvaProdutoFichaTecnica, linking the printer
        /// selected in ctl_impressora_id to this product as cardapio_id. An empty
        /// ctl_cardapio_impressora_id means insert; otherwise that id is altered. The
        /// required-field check used is the technical-sheet tab's.
        /// </summary>
        private bool SalvaProdutoImpressoraCardapio()
        {
            POJOS.CardapioImpressora pojo = new POJOS.CardapioImpressora();
            string acao = null;
            bool tipoRetorno = false;

            if (MessageBox.Show("Deseja salvar as informações? ",
                          "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                try
                {
                    
                    if (ValidaCampoObrigatorioFichaTecnica() == false)
                        return false;

                    if (ctl_cardapio_impressora_id.Text == "")
                    {
                        acao = "incluir";
                    }
                    else
                    {
                        acao = "alterar";
                        pojo.cardapio_impressora_id = Convert.ToInt32(ctl_cardapio_impressora_id.Text);
                    }

                    pojo.cardapio_id = int.Parse(ctl_produto_id.Text);
                    // The unboxing cast throws when nothing is selected or the value is not a
                    // boxed int; the catch shows the error and the method returns false.
                    pojo.impressora_id = (int)ctl_impressora_id.SelectedValue;
                    
                    tipoRetorno = bll.SalvarRegistroCardapioImpressora(pojo, acao, this.Name);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            return tipoRetorno;
        }
        #endregion

        /// <summary>
        /// Switches the editor to alter mode for the row id in column 0 and loads that row's
        /// component id and stored quantity into the entry boxes, so the next Enter in the quantity
        /// box saves an alteration. Mode and id are set before the lookup, so they stay set even if
        /// loading fails.
        /// </summary>
        private void gridProdutoFichaTecnica_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            IdProdutoFichaTecnica = Int32.Parse(gridProdutoFichaTecnica.CurrentRow.Cells[0].Value.ToString());
            AcaoProdutoFichaTecnica = "N";

            //Processo para alterar o produto e quantidade do item
            try
            {
                POJOS.ProdutoFichaTecnica pojo = bll.LocalizarRegistroProdutoFichaTecnica(IdProdutoFichaTecnica.ToString());
                if (pojo != null)
                {
                    ctl_produto_id_ficha_tecnica.Text = pojo.produto_id_2.ToString();
                    ctl_quantidade_ficha_tecnica.Text = pojo.quantidade.ToString();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// F2 always opens the product search; Enter opens it only while the EAN box is empty.
        /// </summary>
        private void ctl_nome_produto_ficha_tecnica_KeyDown(object sender, KeyEventArgs e)
        {
            //Tela de pesquisa de produtos
            if (e.KeyCode == Keys.F2)
            {
                carregaPesquisaProdutoFichaTecnica();
            }
            if (e.KeyCode == Keys.Enter)
            {
                if (ctl_ean_ficha_tecnica.Text == "")
                {
                    carregaPesquisaProdutoFichaTecnica();
                }
            }
        }

        private void ctl_aliquota_ecf_id_Click_1(object sender, EventArgs e)
        {
            buscaAliquotaNoClick = true;
        }

        #region "GRADE GRID"

        /// <summary>
        /// After confirmation, deletes the whole colour/size grid of the current product; on
        /// success both pending lists are cleared and MontaGrade rebuilds the display.
        /// </summary>
        private void btnExcluirGrade_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox.Show("Tem certeza que deseja EXCLUIR a grade ? ",
                        "A T E N Ç Ã O", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    POJOS.ProdutoGrade pojo = new POJOS.ProdutoGrade();
                    pojo.IdProduto = Convert.ToInt32(ctl_produto_id.Text);
                    if (bll.ExcluirGrade(pojo))
                    {
                        listTamanho.Items.Clear();
                        listCor.Items.Clear();
                        MontaGrade();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Needs at least one pending colour in listCor. After confirmation, bll.AdicionarCorGrade
        /// receives the pending colours, ListaTamanhos and the product id; on success both pending
        /// lists are cleared and the grid is rebuilt.
        /// </summary>
        private void btnAdiconarCorGrade_Click(object sender, EventArgs e)
        {
            if (listCor.Items.Count == 0)
            {
                MessageBox.Show("Não existe nenhuma cor selecionada !",
                                "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            try
            {
                if (MessageBox.Show("Deseja acionar uma cor na grade ? ",
                        "A T E N Ç Ã O", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    if (bll.AdicionarCorGrade(listCor, ListaTamanhos, ctl_produto_id.Text))
                    {
                        listTamanho.Items.Clear();
                        listCor.Items.Clear();
                        MontaGrade();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Mirror of the colour button: pending sizes in listTamanho go to
        /// bll.AdicionarTamanhoGrade together with ListaCores and the product id.
        /// </summary>
        private void btnAdiconarTamanhoGrade_Click(object sender, EventArgs e)
        {
            if (listTamanho.Items.Count == 0)
            {
                MessageBox.Show("Não existe nenhum tamanho selecionado !",
                                "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            try
            {
                if (MessageBox.Show("Deseja acionar uma tamanho na grade ? ",
                        "A T E N Ç Ã O", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    if (bll.AdicionarTamanhoGrade(ListaCores, listTamanho, ctl_produto_id.Text))
                    {
                        listTamanho.Items.Clear();
                        listCor.Items.Clear();
                        MontaGrade();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Queues the colour chosen in txtCorGrade into listCor unless ListaCores already holds the
        /// same text, then clears the selection for the next pick. Nothing is saved until
        /// btnAdiconarCorGrade_Click.
        /// </summary>
        private void btnIncluirCor_Click(object sender, EventArgs e)
        {
            if (txtCorGrade.SelectedValue == null)
            {
                MessageBox.Show("NECESSÁRIO EXISTIR UMA COR.",
                                "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (ListaCores.Contains(txtCorGrade.Text) == false)
            {
                listCor.Items.Add(txtCorGrade.Text);
                txtCorGrade.SelectedIndex = -1;
            }
            else
            {
                MessageBox.Show("COR : " + txtCorGrade.Text + " EXISTENTE.",
                                "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        #endregion
    }
}
