/*
 * Windows Forms detail screen for one stock transfer, moving products from a source company and
 * stock location to a destination company and stock location. The header is loaded and saved
 * through TransferenciaBLL, and items are entered on the Produtos tab. Each item is checked
 * against the source stock plus quantities already placed in other open transfers, then saved
 * through TransferenciaItensBLL along with a validity output row. Finalizing opens one connection
 * and transaction, kept in the conn_TRAN and tran fields. Inside it, every gridEstoque row is
 * posted as a source and a destination stock movement, validity rows are consolidated, and the
 * status is set to "F". The status label text "Fechado" is what blocks further edits.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using UTEIS;
using POJOS;
using BLL;
using DAO;
using System.Data.SqlClient;
using DB;

namespace ESTOQUE
{
    public partial class FrmTransferenciaDetalhe : FORMSPADRAO.FrmCadPadraoDetalhes
    {
        /// <summary>
        /// Stateless-looking business objects, one each for the transfer header, its items and
        /// product lookups. They are created once per form and reused by every handler.
        /// </summary>
        TransferenciaBLL bll = new TransferenciaBLL();
        TransferenciaItensBLL bllItens = new TransferenciaItensBLL();
        ProdutoBll bllProduto = new ProdutoBll();
        /// <summary>
        /// Column specs for gridEstoque. FormaEstoque clears this list before refilling it, so
        /// repeated refreshes don't pile up entries.
        /// </summary>
        List<FormataColunaDataGrid> al_colunas = new List<FormataColunaDataGrid>();
        /// <summary>
        /// Column specs for gridValidade. formataGridProdutoValidade clears the list both before
        /// and after applying it.
        /// </summary>
        List<FormataColunaDataGrid> al_colunasProdutoValidade = new List<FormataColunaDataGrid>();
        /// <summary>
        /// Scratch field that the grid-formatting methods overwrite for each column spec they
        /// build.
        /// </summary>
        UTEIS.FormataColunaDataGrid formataColunaDataGrid;
        /// <summary>
        /// Assigned only in FinalizarNota, so it is null until the first finalize and afterwards
        /// keeps the last transaction object. The DAO and stock helpers called during finalization
        /// all receive this same field.
        /// </summary>
        SqlTransaction tran = null;
        /// <summary>
        /// Opened in FinalizarNota and disposed by its using block. AtualizaProdutoValidade,
        /// atualizaEstoqueBaixa, atualizaEstoqueEntrada and atualizastatus build their DAOs on
        /// conn_TRAN, so they only work while that block is running.
        /// </summary>
        private DB.ConexaoSql conexaoSQL_TRAN;
        private SqlConnection conn_TRAN;
        public FrmTransferenciaDetalhe()
        {
            InitializeComponent();
        }
        private void carregaEmpresas()
        {
            // Both company combos use the same query and start on the logged-in company. Assigning
            // SelectedValue raises SelectedIndexChanged, which loads the matching stock-location
            // combo.
            txtEmpresaOrigem = UteisForms.carregaCombo(" SELECT empresa_id , razao_social FROM empresa (NOLOCK) ", txtEmpresaOrigem, "empresa_id", "razao_social");
            txtEmpresaOrigem.SelectedValue = UteisEmpresa.IdEmpresa;
            txtEmpresaDestino = UteisForms.carregaCombo(" SELECT empresa_id , razao_social FROM empresa (NOLOCK) ", txtEmpresaDestino, "empresa_id", "razao_social");
            txtEmpresaDestino.SelectedValue = UteisEmpresa.IdEmpresa;
        }
        private void carregaLocalEstoqueOrigem()
        {
            // While a ComboBox is being data-bound, SelectedValue can briefly return the
            // DataRowView itself instead of the key. Comparing its ToString to that type name
            // skips this transient state, which would otherwise put the row-view text into the
            // WHERE clause.
            if (txtEmpresaOrigem.SelectedValue.ToString() != "System.Data.DataRowView")
            {
                txtLocalEstoqueOrigem = UteisForms.carregaCombo(" SELECT local_estoque_id , nome  FROM local_estoque (NOLOCK) WHERE empresa_id = " + txtEmpresaOrigem.SelectedValue?.ToString(), txtLocalEstoqueOrigem, "local_estoque_id", "nome");
            }
        }
        private void carregaLocalEstoqueDestino()
        {
            // Same transient-binding guard as the origin combo, here for the destination company.
            if (txtEmpresaDestino.SelectedValue.ToString() != "System.Data.DataRowView")
            {
                txtLocalEstoqueDestino = UteisForms.carregaCombo(" SELECT local_estoque_id , nome  FROM local_estoque (NOLOCK) WHERE empresa_id = " + txtEmpresaDestino.SelectedValue?.ToString(), txtLocalEstoqueDestino, "local_estoque_id", "nome");

            }
        }
        private void FrmTransferenciaDetalhe_Load(object sender, EventArgs e)
        {
            carregaEmpresas();
            // The date defaults to the server date rather than the local clock. It is overwritten
            // later if an existing transfer is loaded.
            ctl_data_transferencia.Text = UteisForms.DataServidor().ToString();

            // A caller opens an existing transfer by putting its id in the form's Tag. A null or
            // empty Tag starts a new transfer instead.
            string id = (Tag?.ToString() ?? "");

            if (id != "")
            {
                // Assigning the text already raises ctl_transferencia_id_TextChanged, which runs
                // LocalizarRegistro. The explicit call that follows runs the same lookup again.
                this.ctl_transferencia_id.Text = id;
                LocalizarRegistro();
            }
            else
            {
                btnNovo_Click(null, null);
            }
            // With the validity feature switched off ("N"), the validity grid is hidden.
            // txtCodProduto_TextChanged also skips filling it in that case.
            if (POJOS.ConfiguracaoSistema.ValidadeProduto == "N")
            {
                gridValidade.Visible = false;
            }
        }
        private void btnNovo_Click(object sender, EventArgs e)
        {
            UteisForms.limparTextBoxes(this);
            lbl_validade.Text = "";
            lbl_qtde_atual.Text = "0";

            // The id box is disabled, so the next save sees an empty id and SalvarRegistro chooses
            // "incluir".
            ctl_transferencia_id.Enabled = false;
            ctl_data_transferencia.Text = UteisForms.DataServidor().ToString();
            // Re-selecting the logged-in company on both sides fires the SelectedIndexChanged
            // handlers, which reload both stock-location lists.
            txtEmpresaOrigem.SelectedValue = UteisEmpresa.IdEmpresa;
            txtEmpresaDestino.SelectedValue = UteisEmpresa.IdEmpresa;
            gridEstoque.DataSource = null;
            ctl_data_transferencia.Focus();
        }
        private void LocalizarRegistro()
        {
            // The Tag is "0" while values are being applied and returns to "" once loading
            // finishes. If an exception is thrown, the catch leaves it at "0".
            ctl_transferencia_id.Tag = "0";

            try
            {
                string Id = ctl_transferencia_id.Text;
                POJOS.Transferencia transferencia = null;
                transferencia = bll.LocalizarRegistro(Id);
                if (transferencia != null)
                {
                    this.ctl_data_transferencia.Text = transferencia.data_transferencia.ToString();
                    // Companies must be set before locations. Selecting a company reloads its
                    // location combo through SelectedIndexChanged, which would discard any
                    // location chosen earlier.
                    txtEmpresaOrigem.SelectedValue = transferencia.empresa_origem_id;
                    txtEmpresaDestino.SelectedValue = transferencia.empresa_destino_id;
                    txtLocalEstoqueOrigem.SelectedValue = transferencia.local_estoque_origem_id;
                    txtLocalEstoqueDestino.SelectedValue = transferencia.local_estoque_destino_id;
                    // Any status other than "A" is shown as "Fechado". Every editing path compares
                    // the label to that exact text, so the label doubles as the form's lock flag.
                    if(transferencia.status_transferencia == "A")
                    {
                        lbl_status_transferencia.Text = "Aberto";

                    }
                    else
                    {
                        lbl_status_transferencia.Text = "Fechado";

                    }

                    // Loads the item grid. ProcessarBaixa, ProcessarEntrada and CarregaDados all
                    // read gridEstoque, so finalizing and printing depend on this refresh.
                    Pesquisa();

                }
                ctl_transferencia_id.Tag = "";
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message);
            }
        }
        private void btnExcluir_Click(object sender, EventArgs e)
        {

            // A closed transfer cannot be deleted. The check relies on the label text set by
            // LocalizarRegistro.
            if (lbl_status_transferencia.Text == "Fechado")
            {
                MessageBox.Show("Transferência fechada !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            if (ctl_transferencia_id.Text == "")
            {
                MessageBox.Show("Tem que existir uma transferencia !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            if (ctl_transferencia_id.Text != "")
            {
                excluirRegistro();
            }
        }
        private void excluirRegistro()
        {
            try
            {
                DialogResult dialog;
                dialog = MessageBox.Show("Confirma a exclusão do Registro " + ctl_transferencia_id.Text + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                if (dialog == DialogResult.Yes)
                {
                    POJOS.Transferencia obj = new POJOS.Transferencia();
                    // Only the id and date are filled; they are all bll.ExcluirRegistro receives
                    // for the deletion.
                    obj.transferencia_id = Convert.ToInt32(ctl_transferencia_id.Text);
                    obj.data_transferencia = Convert.ToDateTime(ctl_data_transferencia.Text);

                    // Validity rows are removed only after the header deletion succeeds. A false
                    // result leaves the screen and the validity rows untouched.
                    if (bll.ExcluirRegistro(obj, Name))
                    {
                        // Must run before limparTextBoxes, because ExcluirProdutoValidade reads
                        // the transfer id from ctl_transferencia_id.
                        ExcluirProdutoValidade(Convert.ToInt32(ctl_transferencia_id.Text));
                        gridValidade.DataSource = null;
                        gridEstoque.DataSource = null;
                        UteisForms.limparTextBoxes(this);

                    }
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        private void btnSalvar_Click(object sender, EventArgs e)
        {
            if (lbl_status_transferencia.Text == "Fechado")
            {
                MessageBox.Show("Transferência fechada !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // Compares display text, and rejects only when both the company and the location
            // match. For example, the same company with locations "A" and "B" is accepted, while
            // the same company and the same location "A" is refused.
            if (txtEmpresaOrigem.Text == txtEmpresaDestino.Text && txtLocalEstoqueOrigem.Text == txtLocalEstoqueDestino.Text)
            {
                MessageBox.Show("O Destino não pode ser igual a Origem !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // The id is kept across the text-box reset and the box is re-enabled, so the saved
            // transfer stays identified on screen. The designer hides btnSalvar, and SalvaCab
            // repeats these checks for the item-entry path.
            if (SalvarRegistro())
            {
                string i = ctl_transferencia_id.Text;
                UteisForms.limparTextBoxes(this);
                ctl_transferencia_id.Enabled = true;
                ctl_transferencia_id.Text = i;
                ctl_data_transferencia.Focus();
            }

        }
        /// <summary>
        /// Saves the header the same way as btnSalvar_Click, but without clearing the text boxes.
        /// The product and quantity already typed on the Produtos tab therefore survive, and
        /// ctl_quantidade_KeyDown can go on to save the item.
        /// </summary>
        private bool SalvaCab()
        {
            bool executou = false;
            if (lbl_status_transferencia.Text == "Fechado")
            {
                MessageBox.Show("Transferência fechada !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            if (txtEmpresaOrigem.Text == txtEmpresaDestino.Text && txtLocalEstoqueOrigem.Text == txtLocalEstoqueDestino.Text)
            {
                MessageBox.Show("O Destino não pode ser igual a Origem !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            if (SalvarRegistro())
            {
                string i = ctl_transferencia_id.Text;
                ctl_transferencia_id.Enabled = true;
                ctl_transferencia_id.Text = i;
                ctl_data_transferencia.Focus();
                executou = true;
            }
            return executou;

        }

        private bool SalvarRegistro()
        {
            POJOS.Transferencia entidade = new POJOS.Transferencia();
            string operacao = null;
            bool executou = false;

            DialogResult dialog;
            // Answering No skips everything and returns false. Callers then take that as a failed
            // save and stop.
            dialog = MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);

            if (dialog == DialogResult.Yes)
            {
                try
                {
                    if (UteisForms.IsDate(ctl_data_transferencia.Text) == false)
                    {

                        MessageBox.Show("data invalida !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return false;
                    }

                    // An empty id means a new header; anything else is parsed and sent as an
                    // update of that id.
                    if (string.IsNullOrEmpty(ctl_transferencia_id.Text))
                    {
                        operacao = "incluir";
                    }
                    else
                    {
                        operacao = "alterar";
                        entidade.transferencia_id = Int32.Parse(ctl_transferencia_id.Text);
                    }

                    entidade.data_transferencia = Convert.ToDateTime(ctl_data_transferencia.Text);
                    entidade.empresa_id = UteisEmpresa.IdEmpresa;
                    // The four casts need a selected item in each combo. With no selection,
                    // SelectedValue is null and the cast throws, which the catch below reports.
                    entidade.empresa_origem_id = (int)txtEmpresaOrigem.SelectedValue;
                    entidade.empresa_destino_id = (int)txtEmpresaDestino.SelectedValue;
                    entidade.local_estoque_origem_id = (int)txtLocalEstoqueOrigem.SelectedValue;
                    entidade.local_estoque_destino_id = (int)txtLocalEstoqueDestino.SelectedValue;
                    // Every save writes the status as open ("A"). Only atualizastatus, during
                    // finalization, writes "F".
                    entidade.status_transferencia = "A";
                    entidade.usuario_cadastro_id = POJOS.ConfigRetaguarda.IdUsuario;

                    // Cleared before the call, so the catch can tell whether the BLL recorded its
                    // own message or only the exception text should be shown.
                    MsgErroException.MensagemException = "";
                    executou = bll.SalvarRegistro(entidade, operacao, this, Name);
                    // Reads the id back from the entity; for an insert this is whatever
                    // bll.SalvarRegistro left in transferencia_id. Changing the text raises
                    // TextChanged, which reloads the header and the item grid from the database.
                    ctl_transferencia_id.Text = entidade.transferencia_id.ToString();
                }
                catch (Exception x)
                {
                    string msgErro = "";
                    // When the BLL supplied a message, that message is shown alone; otherwise the
                    // exception text is shown after an empty first line.
                    if (MsgErroException.MensagemException == "")
                    {
                        msgErro = x.Message;
                    }
                    MessageBox.Show(MsgErroException.MensagemException + "\n" + msgErro, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }

            }

            return executou;

        }
        private void txtEmpresaOrigem_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Empty text, as seen while the combo is being bound, skips the reload.
            if (txtEmpresaOrigem.Text != "")
            {
                carregaLocalEstoqueOrigem();
            }
        }
        private void txtEmpresaDestino_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (txtEmpresaDestino.Text != "")
            {
                carregaLocalEstoqueDestino();
            }
        }
        private void ctl_transferencia_id_TextChanged(object sender, EventArgs e)
        {
            // Every non-empty change triggers a database lookup, including each keystroke. Typing
            // "12" looks up transfer 1 and then transfer 12.
            if (ctl_transferencia_id.Text != "")
            {
                LocalizarRegistro();

            }
        }
        /// <summary>
        /// Reached directly by typing, and also indirectly from ctl_ean_KeyDown and
        /// carregaPesquisaProduto, which both set this text box. All product selection therefore
        /// funnels through here.
        /// </summary>
        private void txtCodProduto_TextChanged(object sender, EventArgs e)
        {
            if (txtCodProduto.Text != "")
            {
                buscaProduto(txtCodProduto.Text);
                gridValidade.DataSource = null;
                if (POJOS.ConfiguracaoSistema.ValidadeProduto == "S")
                {
                    // The text is converted to an integer here, so a non-numeric product code
                    // throws at this point.
                    CarregaDadosProdutoValidade(Convert.ToInt32(txtCodProduto.Text));
                    formataGridProdutoValidade();
                }
            }
        }
        private bool AtualizaProdutoValidade()
        {
            // Either returns true or rethrows. A failure therefore reaches FinalizarNota's catch,
            // not its rollback branch.
            bool executou = true;
            try
            {
                ProdutoValidadeDAO produtoValidadeDao = new ProdutoValidadeDAO(this.conn_TRAN);
                // Runs on conn_TRAN inside tran, so consolidation commits or rolls back together
                // with the stock movements. The transfer id goes in the same slot as
                // ExcluirProdutoValidade's id, and "S" is the same flag SalvarProdutoValidadeSaida
                // writes.
                produtoValidadeDao.AtualizarConsolidaEstoque(Convert.ToInt32(ctl_transferencia_id.Text), "S", tran);
            }
            catch (Exception erro)
            {
                executou = false;
                throw erro;
            }
            return executou;
        }
        private void buscaProduto(string IdProduto)
        {
            try
            {
                ctl_quantidade.ReadOnly = false;
                // The product is looked up by "produto_id" within the logged-in company. A null
                // result leaves every field unchanged.
                POJOS.Produto produto = bllProduto.LocalizarRegistro(IdProduto, "produto_id", UteisEmpresa.IdEmpresa, false);
                if (produto != null)
                {
                    ctl_nome_produto.Text = produto.nome_produto;
                    ctl_ean.Text = produto.ean_principal;

                    int codProduto = Convert.ToInt32(IdProduto);


                    // Stock is measured at the selected source location and formatted with
                    // "##,###,##0.00". Under a comma-decimal culture, 1234.5 shows as "1.234,50".
                    // ctl_quantidade_KeyDown parses this label back with Convert.ToDecimal as the
                    // upper limit.
                    lbl_qtde_atual.Text = bllProduto.ValorEstoque(codProduto, Convert.ToInt32(txtLocalEstoqueOrigem.SelectedValue)).ToString("##,###,##0.00");

                    if (POJOS.ConfiguracaoSistema.ValidadeProduto == "S")
                    {

                        // With validity tracking on, the limit shown is not total stock but the
                        // quantity of the oldest validity record at the source. Its date goes into
                        // lbl_validade, which SalvarRegistroItem and SalvarProdutoValidadeSaida
                        // both read.
                        POJOS.ProdutoValidade produtoValidade = bllProduto.RetornaProdutoValidadeMaisAntigo(codProduto.ToString(), Convert.ToInt32(txtLocalEstoqueOrigem.SelectedValue));
                        if (produtoValidade != null)
                        {
                            lbl_qtde_atual.Text = produtoValidade.quantidade_saida.ToString("##,###,##0.00");
                            lbl_validade.Text = UteisForms.formataData(produtoValidade.data_validade.ToString());
                        }

                    }


                }

            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        private void ctl_ean_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Return triggers a lookup, so the ctl_ean.Text assignments in buscaProduto don't
            // start another one.
            if (e.KeyCode == Keys.Return)
            {
                if (ctl_ean.Text == "")
                {
                    return;
                }

                try
                {
                    // The barcode is converted to a number and left-padded to 14 digits before the
                    // lookup. "7891234" becomes "00000007891234". Non-numeric text throws
                    // FormatException, which is shown below.
                    string codBarra = (Convert.ToDouble(ctl_ean.Text)).ToString("00000000000000");
                    POJOS.Produto produto = null;
                    produto = bllProduto.LocalizarRegistro(codBarra, "ean_principal", UteisEmpresa.IdEmpresa, false);
                    if (produto != null)
                    {
                        // Setting the code raises txtCodProduto_TextChanged, which loads the name,
                        // stock and validity data.
                        txtCodProduto.Text = produto.produto_id.ToString();
                    }

                }
                catch (Exception erro)
                {
                    MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }

            }
        }
        private void ctl_nome_produto_KeyDown(object sender, KeyEventArgs e)
        {
            // F2 always opens the product search. Return opens it only when no barcode is entered
            // and a name fragment is present, and that fragment becomes the initial search text.
            if (e.KeyCode == Keys.F2)
            {
                carregaPesquisaProduto();
            }
            if ((e.KeyCode == Keys.Return) && (ctl_ean.Text == "" && (ctl_nome_produto.Text != "")))
            {
                carregaPesquisaProduto();
            }
        }
        private void formataGridProdutoValidade()
        {
            // The three specs are applied in order to gridValidade's columns, so their order must
            // match the columns returned by bllProduto.carregaDadosProdutoValidade.
            al_colunasProdutoValidade.Clear();
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Local Est.";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            this.al_colunasProdutoValidade.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();

            formataColunaDataGrid.NomeColuna = "Data Validade";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "d";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            this.al_colunasProdutoValidade.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Saldo";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            this.al_colunasProdutoValidade.Add(formataColunaDataGrid);

            UteisForms.formataGrade1(gridValidade, al_colunasProdutoValidade);
            // Cleared again after formatting, so the shared list holds nothing between calls.
            al_colunasProdutoValidade.Clear();
        }

        private bool SalvarProdutoValidadeSaida(int idItem)
        {
            bool executou = true;

            try
            {
                // Uses its own connection, not conn_TRAN, so this write is committed independently
                // of any transaction on the form.
                using (var conn = new ConexaoSql().Open())
                {
                    //Exclui produto validade
                    ProdutoValidadeDAO produtoValidadeDAO = new ProdutoValidadeDAO(conn);
                    // Removes any previous "S" validity row for this transfer and item before
                    // inserting. Saving the same item twice therefore leaves one row, not two.
                    produtoValidadeDAO.ExcluirItem(Convert.ToInt32(ctl_transferencia_id.Text), idItem, "S", null);

                    POJOS.ProdutoValidade produtoValidade = new ProdutoValidade();
                    // A row is inserted only when lbl_validade holds a date, which buscaProduto
                    // sets from the oldest validity record. Products without one get the deletion
                    // but no new row.
                    if (UteisForms.IsDate(lbl_validade.Text))
                    {
                        produtoValidade.item_id = idItem;
                        produtoValidade.produto_id = Convert.ToInt32(txtCodProduto.Text);
                        produtoValidade.nf_entrada_id = 0;
                        // The transfer id is stored in nf_saida_id with nf_entrada_id set to 0,
                        // and consolidado is "N". AtualizaProdutoValidade later consolidates these
                        // rows when the transfer is finalized.
                        produtoValidade.nf_saida_id = Convert.ToInt32(ctl_transferencia_id.Text);
                        produtoValidade.quantidade_entrada = 0;
                        produtoValidade.quantidade_saida = ctl_quantidade.Value;
                        produtoValidade.data_validade = Convert.ToDateTime(lbl_validade.Text);
                        produtoValidade.lote = "";
                        produtoValidade.consolidado = "N";

                        // With no source location selected, the configured default entry location
                        // is used as the fallback.
                        if (txtLocalEstoqueOrigem.SelectedValue == null)
                        {
                            produtoValidade.local_estoque_id = Convert.ToInt32(POJOS.ConfiguracaoSistema.IdLocalEstoqueEntrada);
                        }
                        else
                        {
                            produtoValidade.local_estoque_id = (int)txtLocalEstoqueOrigem.SelectedValue;
                        }

                        produtoValidade.empresa_id = UteisEmpresa.IdEmpresa;

                        produtoValidadeDAO.InserirRegistro(produtoValidade, null);
                    }

                }

            }
            catch (Exception erro)
            {
                executou = false;
                throw erro;
            }

            return executou;
        }
        private void carregaPesquisaProduto()
        {
            // Maps each search-field caption shown by the dialog to the database column it filters
            // on.
            System.Collections.Hashtable campos = new Hashtable();
            campos.Add("Código", "produto_id");
            campos.Add("Descrição", "nome_produto");

            UTEIS.FormataColunaDataGrid formataColunaDataGrid = null;

            // This local list shadows the al_colunas field. Its three specs match, in order, the
            // three columns of the query below.
            List<UTEIS.FormataColunaDataGrid> al_colunas = new List<UTEIS.FormataColunaDataGrid>();
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id";
            formataColunaDataGrid.TamanhoColuna = "90";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "X";
            al_colunas.Add(formataColunaDataGrid);


            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "EAN";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";

            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Descrição";
            formataColunaDataGrid.TamanhoColuna = "400";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            string consulta = " SELECT produto_id , ean_principal , nome_produto FROM produto  (NOLOCK) ";

            FORMSPADRAO.FrmPesquisaPadrao frmProdutos = new FORMSPADRAO.FrmPesquisaPadrao("FrmTransferenciaDetalhe", "detalhe", campos, ctl_nome_produto.Text, "Código Produto", "produto", al_colunas, consulta, "Descrição", "nome_produto", 0, "R", "", true);
            // Modal call; the chosen product id comes back through the static
            // POJOS.ConfiguracaoSistema.CodigoSelecionado rather than a return value.
            frmProdutos.ShowDialog();

            // Whatever value CodigoSelecionado holds after the dialog closes is assigned here. An
            // empty value loads nothing, because txtCodProduto_TextChanged ignores empty text.
            txtCodProduto.Text = POJOS.ConfiguracaoSistema.CodigoSelecionado;
            ctl_nome_produto.Focus();
        }
        private void ctl_quantidade_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Short-circuit: SalvaCab runs only when there is no header yet. The first item
                // entered on a new transfer therefore creates the header, and a refused or
                // cancelled save stops the item.
                if (ctl_transferencia_id.Text == "" && (SalvaCab() == false))
                {
                    return;
                }

                if (lbl_status_transferencia.Text == "Fechado")
                {
                    MessageBox.Show("Transferência fechada !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                // Re-checked after SalvaCab, because the header save can succeed while still
                // leaving the id text empty.
                if (ctl_transferencia_id.Text == "")
                {
                    MessageBox.Show("Tem que existir uma transferencia !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                decimal qtdeDigitada = ctl_quantidade.Value;
                // The source location is cast directly, so it must be selected here. The BLL
                // returns the quantity of this product already placed in open transfers at that
                // location.
                decimal qtdeOutrosLancamentos = RetornaQuantidadeOutrosLancamentos(Convert.ToInt32(txtCodProduto.Text), (int)txtLocalEstoqueOrigem.SelectedValue);
                // Rejects when the typed quantity plus other open quantities exceeds the label
                // value. With a current stock of 10, typed 4 and 7 elsewhere, the total is 11 > 10
                // and the item is refused. A total of exactly 10 is allowed.
                if ((qtdeDigitada + qtdeOutrosLancamentos) > Convert.ToDecimal(lbl_qtde_atual.Text))
                {
                    MessageBox.Show("Quantidade superior ao Estoque Atual! " +
                        "\nQte. Lançada: " + qtdeDigitada.ToString() +
                        "\nQte. Lançada em outras Transferências (em aberto): " + qtdeOutrosLancamentos.ToString() +
                        "\nEstoque Atual: " + lbl_qtde_atual.Text, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (SalvarRegistroItem())
                {
                    // After a successful save the grid is reloaded from the database, the item
                    // fields are cleared, and focus returns to the barcode box for the next scan.
                    Pesquisa();
                    limpaDadosItem();
                    gridValidade.DataSource = null;
                    ctl_ean.Focus();
                }
            }

        }
        /// <summary>
        /// Sums the quantity of every gridEstoque row for the given product. Rows (5, 2), (7, 1)
        /// and (5, 3) give 5 for product 5. A null cell would throw at ToString.
        /// </summary>
        private decimal RetornaQuantidade(int ProdutoId)
        {

            decimal consumoTotal;
            consumoTotal = 0;

            foreach (DataGridViewRow item in this.gridEstoque.Rows)
            {
                object produtoId = item.Cells["produto_id"].Value;
                object quatidade = item.Cells["quantidade"].Value;
                if (Convert.ToInt32(produtoId.ToString()) == ProdutoId)
                {
                    consumoTotal += Convert.ToDecimal(quatidade.ToString());

                }
            }
            return consumoTotal;

        }
        private decimal RetornaQuantidadeOutrosLancamentos(int ProdutoId, int localEstoque)
        {
           return this.bllItens.RetornaQuantidadeLancada(ProdutoId.ToString(), localEstoque);
        }
        private void Pesquisa()
        {
            try
            {
                // The column order is fixed by the other methods: ExcluirItem reads cell 0 as the
                // item id, and ProcessarBaixa and ProcessarEntrada read cell 1 as the product and
                // cell 4 as the quantity. CarregaDados reads the remaining columns by name.
                string consulta = " SELECT b.transferencia_itens_id, P.produto_id , P.ean_principal , P.nome_produto , b.quantidade " +
                                  " FROM transferencia_itens b (NOLOCK) " +
                                  " INNER JOIN produto P(NOLOCK) ON(P.produto_id = b.produto_id) " +
                                  " WHERE b.transferencia_id = " + Convert.ToInt32(this.ctl_transferencia_id.Text).ToString() + " ORDER BY  b.transferencia_itens_id  ";

                gridEstoque.DataSource = UteisForms.getDataTable(consulta);
                FormaEstoque();

            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.ToString());
            }

        }
        private void FormaEstoque()
        {
            // Five specs matching, in order, the five query columns of Pesquisa.
            al_colunas.Clear();
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "id";
            formataColunaDataGrid.TamanhoColuna = "120";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            this.al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Codigo";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            this.al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "EAN";
            formataColunaDataGrid.TamanhoColuna = "120";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            this.al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Descrição";
            formataColunaDataGrid.TamanhoColuna = "250";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            this.al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Qtde ";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            this.al_colunas.Add(formataColunaDataGrid);

            UteisForms.formataGrade1(gridEstoque, al_colunas);

        }
        private bool SalvarRegistroItem()
        {
            POJOS.TransferenciaItens entidade = new POJOS.TransferenciaItens();
            string operacao = null;
            bool executou = false;

            try
            {
                // The validity date comes from the label that buscaProduto fills. If the label
                // doesn't parse as a date, the item is saved with a null date.
                if (UteisForms.IsDate(lbl_validade.Text))
                {
                    entidade.data_validade = Convert.ToDateTime(lbl_validade.Text);
                }
                else
                {
                    entidade.data_validade = null;
                }

                if (ctl_transferencia_id.Text == "")
                {
                    MessageBox.Show("tem q existir uma transfência aberta !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }

                if (txtCodProduto.Text == "")
                {
                    MessageBox.Show("informe o produto !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }

                // Zero is rejected here. Any non-zero value has already passed the stock check in
                // ctl_quantidade_KeyDown.
                if (ctl_quantidade.Value == 0)
                {
                    MessageBox.Show("Quantidade Invalida !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
                if (UteisForms.IsDate(ctl_data_transferencia.Text) == false)
                {

                    MessageBox.Show("data invalida !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }

                // An empty item-id label means insert; otherwise the label is parsed and that item
                // is updated.
                if (string.IsNullOrEmpty(ctl_transferencia_itens_id.Text))
                {
                    operacao = "incluir";
                }
                else
                {
                    operacao = "alterar";
                    entidade.transferencia_itens_id = Int32.Parse(ctl_transferencia_itens_id.Text);
                }

                entidade.transferencia_id = Int32.Parse(this.ctl_transferencia_id.Text);
                entidade.produto_id = Convert.ToInt32(txtCodProduto.Text);
                entidade.quantidade = ctl_quantidade.Value;

                MsgErroException.MensagemException = "";
                executou = bllItens.SalvarRegistro(entidade, operacao, this, Name);

                // Uses the item id the BLL left on the entity. If this step throws, the catch
                // shows the message, but executou already holds the item save result that the
                // caller acts on.
                SalvarProdutoValidadeSaida(entidade.transferencia_itens_id);
            }
            catch (Exception x)
            {
                string msgErro = "";
                if (MsgErroException.MensagemException == "")
                {
                    msgErro = x.Message;
                }
                MessageBox.Show(MsgErroException.MensagemException + "\n" + msgErro, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            return executou;
        }
        private void excluirToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ExcluirItem();
        }
        private void ExcluirItem()
        {
            DialogResult dialog;
            dialog = MessageBox.Show("Confirma a exclusão do Registro do Item ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
            if (dialog == DialogResult.Yes)
            {
                try
                {
                    // Cell 0 is transferencia_itens_id from Pesquisa's query. With no current row,
                    // CurrentRow is null and the resulting exception is shown by the catch.
                    int Id = int.Parse(gridEstoque.CurrentRow.Cells[0].Value.ToString());

                    POJOS.TransferenciaItens entidade = new POJOS.TransferenciaItens();
                    entidade.transferencia_itens_id = Id;

                    if (bllItens.ExcluirRegistro(entidade, Name))
                    {
                        limpaDadosItem();
                        Pesquisa();
                    }
                }
                catch (Exception erro)
                {
                    MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }
        private void limpaDadosItem()
        {
            txtCodProduto.Clear();
            ctl_ean.Clear();
            ctl_nome_produto.Clear();
            ctl_quantidade.Clear();
            ctl_transferencia_itens_id.Text = "";
            lbl_validade.Text = "";
            // Resets the stock limit to "0", so a later quantity entry without a reloaded product
            // can't pass the check against the previous product's stock.
            lbl_qtde_atual.Text = "0";
        }
        private bool ProcessarBaixa()
        {
            bool executou = true;
            try
            {
                // One stock movement per grid row. Two rows for the same product are posted
                // separately, not merged.
                for (int x = 0; x < gridEstoque.Rows.Count; x++)
                {
                    if (gridEstoque.RowCount > 0)
                    {
                        // Reads by position: cell 1 is produto_id and cell 4 is quantidade,
                        // following the column order of Pesquisa's query.
                        var produtoid = int.Parse(gridEstoque.Rows[x].Cells[1].Value.ToString());
                        int idEstoque = (int)txtLocalEstoqueOrigem.SelectedValue;

                        decimal Quantidade = Convert.ToDecimal(gridEstoque.Rows[x].Cells[4].Value.ToString());

                        decimal precoCusto = 0;
                        decimal qtdeA = 0;
                        string historico = "";
                        int id_nf_itens = 0;
                        // Cost and previous quantity are 0, the operation code is 20 and the CFOP
                        // is "5102". The history text carries the transfer id, so each movement
                        // can be traced back to this transfer.
                        int operacao = 20;
                        int operacaoEstorno = 0;
                        string cfop = "5102";

                        historico = "Transferencia id : " + this.ctl_transferencia_id.Text;

                        executou = atualizaEstoqueBaixa(produtoid, idEstoque, Quantidade, precoCusto, historico, id_nf_itens, qtdeA, operacao, operacaoEstorno, cfop);

                    }

                }
                // Any exception from a row propagates out, so reaching this line means every row
                // was posted.
                executou = true;
            }
            catch (Exception x)
            {
                throw x;
            }

            return executou;
        }
        private bool atualizaEstoqueBaixa(int IdProduto, int IdLocalEstoque, decimal Quantidade, decimal PrecoCusto, string Historico,
                                      int IdNfItens, decimal QuantidadeAnterior, int Operacao, int IdOperacaoEstorno, string CFOP)
        {


            bool executou = true;


            try
            {
                UteisEstoque uteisEstoque = new UteisEstoque(this.conn_TRAN);

                POJOS.MovimentaEstoque entidade = new POJOS.MovimentaEstoque();

                // The source side is posted under the source company and the location passed in,
                // inside tran on conn_TRAN. IdNfItens is set to 0 whatever value the IdNfItens
                // parameter holds.
                entidade.IdEmpresa = (int)txtEmpresaOrigem.SelectedValue;
                entidade.IdLocalEstoque = IdLocalEstoque;
                entidade.IdProduto = IdProduto;
                entidade.IdOperacaoMovimentaEstoque = Operacao;
                entidade.Quantidade = Quantidade;
                entidade.PrecoCusto = PrecoCusto;
                entidade.Historico = Historico;
                entidade.IdUsuarioCadastro = ConfigRetaguarda.IdUsuario;
                entidade.IdNfItens = 0;
                entidade.QuantidadeAnterior = QuantidadeAnterior;
                entidade.IdOperacaoEstorno = IdOperacaoEstorno;
                entidade.CFOP = CFOP;
                // The movement date is the transfer date typed on the form, not the server time.
                entidade.data_movimento = Convert.ToDateTime(ctl_data_transferencia.Text);
                entidade.nf_entrada_id = 0;
                uteisEstoque.atualizaEstoque(entidade, tran);

            }
            catch (Exception x)
            {
                executou = false;
                throw x;
            }




            return executou;

        }
        private bool ProcessarEntrada()
        {
            bool executou = true;
            try
            {
                for (int x = 0; x < gridEstoque.Rows.Count; x++)
                {
                    if (gridEstoque.RowCount > 0)
                    {
                        var produtoid = int.Parse(gridEstoque.Rows[x].Cells[1].Value.ToString());
                        // Same rows and positions as ProcessarBaixa, but posted to the destination
                        // location with CFOP "1102". The shown code differs from the source side
                        // only in company, location and CFOP.
                        int idEstoque = (int)txtLocalEstoqueDestino.SelectedValue;

                        decimal Quantidade = Convert.ToDecimal(gridEstoque.Rows[x].Cells[4].Value.ToString());

                        decimal precoCusto = 0;
                        decimal qtdeA = 0;
                        string historico = "";
                        int id_nf_itens = 0;
                        int operacao = 20;
                        int operacaoEstorno = 0;
                        string cfop = "1102";
                        historico = "Transferencia id : " + this.ctl_transferencia_id.Text;

                        executou = atualizaEstoqueEntrada(produtoid, idEstoque, Quantidade, precoCusto, historico, id_nf_itens, qtdeA, operacao, operacaoEstorno, cfop);

                    }

                }
                executou = true;
            }
            catch (Exception x)
            {
                throw x;
            }

            return executou;
        }
        private bool atualizaEstoqueEntrada(int IdProduto, int IdLocalEstoque, decimal Quantidade, decimal PrecoCusto, string Historico,
                                       int IdNfItens, decimal QuantidadeAnterior, int Operacao, int IdOperacaoEstorno, string CFOP)
        {
            bool executou = true;

            try
            {
                UteisEstoque uteisEstoque = new UteisEstoque(this.conn_TRAN);

                POJOS.MovimentaEstoque entidade = new POJOS.MovimentaEstoque();

                // The destination side is posted under the destination company. Every other field
                // is built exactly as in atualizaEstoqueBaixa.
                entidade.IdEmpresa = (int)txtEmpresaDestino.SelectedValue;
                entidade.IdLocalEstoque = IdLocalEstoque;
                entidade.IdProduto = IdProduto;
                entidade.IdOperacaoMovimentaEstoque = Operacao;
                entidade.Quantidade = Quantidade;
                entidade.PrecoCusto = PrecoCusto;
                entidade.Historico = Historico;
                entidade.IdUsuarioCadastro = ConfigRetaguarda.IdUsuario;
                entidade.IdNfItens = 0;
                entidade.QuantidadeAnterior = QuantidadeAnterior;
                entidade.IdOperacaoEstorno = IdOperacaoEstorno;
                entidade.CFOP = CFOP;
                entidade.data_movimento = Convert.ToDateTime(ctl_data_transferencia.Text);
                entidade.nf_entrada_id = 0;
                uteisEstoque.atualizaEstoque(entidade, tran);
            }
            catch (Exception x)
            {
                executou = false;
                throw x;
            }
            return executou;

        }
        private bool atualizastatus()
        {


            bool executou = true;


            try
            {



                TransferenciaDAO transferenciaDAO = new TransferenciaDAO(this.conn_TRAN);


                POJOS.Transferencia entidade = new POJOS.Transferencia();

                entidade.transferencia_id = (Convert.ToInt32(this.ctl_transferencia_id.Text));
                // "F" is the value that LocalizarRegistro shows as "Fechado", which blocks further
                // edits. It is written inside tran, so a failed finalization does not mark the
                // transfer closed.
                entidade.status_transferencia = "F";

                transferenciaDAO.AtualizarStatus(entidade, tran);

            }
            catch (Exception x)
            {
                executou = false;
                throw x;
            }



            return executou;

        }
        private void FinalizarNota()
        {
            try
            {
                this.conexaoSQL_TRAN = new DB.ConexaoSql();
                // The connection is stored in a field so the helper methods can build DAOs on it.
                // The using block disposes it on every exit, including the early returns.
                this.conn_TRAN = this.conexaoSQL_TRAN.Open();
                using (this.conn_TRAN)
                {

                    // All writes below share this one ReadCommitted transaction. If an exception
                    // escapes before Commit, the connection is disposed with the transaction
                    // uncommitted, and SQL Server rolls it back.
                    tran = this.conn_TRAN.BeginTransaction(IsolationLevel.ReadCommitted);

                    // The order is source movements, destination movements, validity consolidation
                    // and then the status change. The quantities come from gridEstoque, so the
                    // grid must already hold this transfer's items.
                    if (!ProcessarBaixa())
                    {
                        tran.Rollback();
                        return;
                    }


                    if (!ProcessarEntrada())
                    {
                        tran.Rollback();
                        return;
                    }

                    //Consolida produto validade e atualiza dados de estoque
                    if (!AtualizaProdutoValidade())
                    {
                        tran.Rollback();
                        return;
                    }

                    if (!atualizastatus())
                    {
                        tran.Rollback();
                        return;
                    }




                    // Commit happens only after all four steps return true, making the transfer's
                    // stock effect all-or-nothing.
                    tran.Commit();
                }

                MessageBox.Show("Nota Finalizada com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // On success the form is reset to a blank new transfer.
                btnNovo_Click(null, null);

            }
            catch (Exception ex)
            {
                MessageBox.Show("Ocorreu um erro durante o fechamento da nota !" + "\n" + ex.Message.ToString(), "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        private void btnFinalizarProducao_Click(object sender, EventArgs e)
        {

            if (lbl_status_transferencia.Text == "Fechado")
            {
                MessageBox.Show("Transferência fechada !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            if (ctl_transferencia_id.Text == "")
            {
                MessageBox.Show("Tem que existir uma transferencia !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            DialogResult resultado;
            // Finalization runs only after explicit confirmation. A closed status or missing id is
            // refused before the dialog appears.
            resultado = MessageBox.Show("Deseja finalizar a Transferência ? ", "Diamante Retaguarda", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
            if (resultado == DialogResult.Yes)
            {
                FinalizarNota();
            }
        }
        private bool ExcluirProdutoValidade(int idItem)
        {
            bool executou = true;

            try
            {
                using (var conn = new ConexaoSql().Open())
                {
                    //Exclui produto validade
                    ProdutoValidadeDAO produtoValidadeDAO = new ProdutoValidadeDAO(conn);
                    // Deletes the "S" validity rows using the transfer id read from
                    // ctl_transferencia_id, not the idItem argument. It opens its own connection.
                    produtoValidadeDAO.ExcluirRegistro(Convert.ToInt32(ctl_transferencia_id.Text), "S", tran);
                }

            }
            catch (Exception erro)
            {
                executou = false;
                throw erro;
            }

            return executou;
        }
        private void btnImprimir_Click(object sender, EventArgs e)
        {
            if (ctl_transferencia_id.Text == "")
            {
                MessageBox.Show("Necessário Existir uma transferência!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            Imprimir();
        }
        private void Imprimir()
        {
            string Cabecalho = "";

            // Builds a multi-line text header from the current screen values; the padding in the
            // captions lines up the colons.
            Cabecalho = "Número Transferência: " + ctl_transferencia_id.Text + "\n";
            Cabecalho += "Data Transferência : " + ctl_data_transferencia.Text + "\n";
            Cabecalho += "Empresa Origem     : " + txtEmpresaOrigem.Text + "  -   Empresa Destino    : " + txtEmpresaDestino.Text + "\n";
            Cabecalho += "L.Estoque Origem   : " + txtLocalEstoqueOrigem.Text + "   -  L.Estoque Destino  : " + txtLocalEstoqueDestino.Text + "\n";
            ArrayList dados = null;
            // The report rows come from gridEstoque, so the printout shows what the grid currently
            // holds.
            dados = CarregaDados();
            // "rptTransferencia.rdlc" and "DtsTransferencia" must match the report file and the
            // dataset name declared in it, or the report viewer finds no data source.
            RELATORIOS.RelPadrao objrel = new RELATORIOS.RelPadrao(UteisEmpresa.DadosEmpresa, dados,
                                                                          "rptTransferencia.rdlc", "DtsTransferencia", Cabecalho, "");
            objrel.ShowDialog();

        }
        private void CarregaDadosProdutoValidade(int IdProduto)
        {
            using (var conn = new DB.ConexaoSql().Open())
            {
                var produtoDAO = new ProdutoValidadeDAO(conn);
                try
                {
                    // The grid is filled from bllProduto for the given product; failures are shown
                    // in a dialog instead of being thrown.
                    this.gridValidade.DataSource = this.bllProduto.carregaDadosProdutoValidade(IdProduto);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }

            }
        }
        private ArrayList CarregaDados()
        {
            POJOS.TransferenciaItens tranItens = null;
            ArrayList arConta = new ArrayList();

            // Items are reported in grid order, which Pesquisa sorts by transferencia_itens_id.
            foreach (DataGridViewRow dgConta in gridEstoque.Rows)
            {
                object ean = dgConta.Cells["ean_principal"].Value;
                object nomeproduto = dgConta.Cells["nome_produto"].Value;
                object qtde = dgConta.Cells["quantidade"].Value;


                // A NULL column reaches the cell as DBNull, whose ToString is empty. A missing EAN
                // prints blank, while an empty quantity makes Convert.ToDecimal throw.
                string EAN = ean.ToString();
                string nomeProduto = nomeproduto.ToString();
                decimal qtdeCompra = Convert.ToDecimal(qtde.ToString());


                tranItens = new POJOS.TransferenciaItens();
                tranItens.EAN = EAN;
                tranItens.nome_produto = nomeProduto;
                tranItens.quantidade = qtdeCompra;

                arConta.Add(tranItens);
            }

            return arConta;
        }
    }
}
