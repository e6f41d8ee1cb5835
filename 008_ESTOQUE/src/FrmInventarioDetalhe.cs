/*
 * Edits one inventory header (date and description) and its product lines. The form's Tag decides
 * the mode on load: a code is written into ctl_inventario_id, whose TextChanged handler looks up
 * the header and fills the grid and totals; otherwise the form starts in new-record mode. Products
 * are entered in a chain: Enter in the barcode box finds the product code, writing that code
 * triggers the name and cost lookup, and Enter in the quantity box inserts the line and reloads
 * the grid. The text of ctl_inventario_id serves as the current inventory key for saving,
 * deleting, importing and reloading, and the loaded grid rows feed both printing and the text
 * export.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using UTEIS;
using POJOS;
using BLL;
using MaskedNumber;
using System.Collections.Generic;
using System.IO;

namespace ESTOQUE
{
    public partial class FrmInventarioDetalhe : FORMSPADRAO.FrmCadPadraoDetalhes
    {
        /// <summary>
        /// Business object for inventory headers and lines; it also serves the product lookup by
        /// code in buscaProduto.
        /// </summary>
        readonly InventarioBll bll = new InventarioBll();
        /// <summary>
        /// Used only for the barcode lookup in ctl_ean_KeyDown.
        /// </summary>
        readonly ProdutoBll bllProduto = new ProdutoBll();
        /// <summary>
        /// Column descriptors that formataGridDadosProduto fills and then empties again after each
        /// use, so it holds entries only while a grid is being formatted.
        /// </summary>
        readonly List<FormataColunaDataGrid> al_colunas = new List<FormataColunaDataGrid>();
        /// <summary>
        /// Scratch holder reused for each descriptor before it is added to al_colunas.
        /// </summary>
        FormataColunaDataGrid formataColunaDataGrid;

        public FrmInventarioDetalhe()
        {
            // The controls have to exist before the base-class helpers below walk the Controls
            // collection to hook focus and text-selection behaviour.
            this.InitializeComponent();
            RegisterFocusEvents(Controls);
            selecionaTexto(Controls);
        }

        private void FrmInventarioDetalhe_Load(object sender, System.EventArgs e)
        {
            UteisForms.configurarCampos("inventario", this);
            // A null Tag becomes an empty string, so a form opened without a code goes down the
            // new-record branch.
            string codigo = this.Tag?.ToString() ?? "";
            if (codigo != "")
            {
                // Assigning the code raises ctl_inventario_id_TextChanged, which loads the header
                // and the product grid.
                this.ctl_inventario_id.Text = codigo;
            }
            else
            {
                btnNovo_Click(null, null);
            }
        }

        #region "Acoes Cadastro"

        private void ctl_inventario_id_KeyPress(object sender, KeyPressEventArgs e)
        {

            // Lets through digits, the comma and backspace; any other key is marked handled so it
            // never reaches the text box.
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != ',' && e.KeyChar != '\b')
            {
                e.Handled = true;
            }
        }

        private void btnNovo_Click(object sender, System.EventArgs e)
        {

            // After clearing, the id box is disabled so an empty id makes SalvarRegistro choose
            // the "incluir" operation.
            UteisForms.limparTextBoxes(this);
            this.ctl_inventario_id.Enabled = false;
            ctl_data_inventario.Focus();
        }

        private void btnSalvar_Click(object sender, System.EventArgs e)
        {
            // The fields are reset only when the save reports success; on failure or refusal the
            // typed values stay for correction.
            if (SalvarRegistro())
            {
                UteisForms.limparTextBoxes(this);
                this.ctl_inventario_id.Enabled = true;
                ctl_data_inventario.Focus();
            }
        }

        private bool SalvarRegistro()
        {
            Inventario reg = new Inventario();
            string operacao = null;
            bool resultado = false;


            // Nothing is saved and false is returned when the user answers No.
            if (MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                this.Cursor = Cursors.WaitCursor;
                try
                {

                    // An empty id means a new header ("incluir"); a filled id means an update
                    // ("alterar"), which also stamps the server time, the current user and the
                    // parsed id.
                    if (string.IsNullOrEmpty(ctl_inventario_id.Text))
                    {
                        operacao = "incluir";
                    }
                    else
                    {
                        operacao = "alterar";

                        reg.data_ultima_alteracao = UteisForms.DataServidor();
                        reg.usuario_alteracao_id = ConfigRetaguarda.IdUsuario;
                        reg.inventario_id = Int32.Parse(ctl_inventario_id.Text);
                    }

                    // An invalid date stops the save with a warning and returns false before the
                    // business layer is called.
                    if (UteisForms.IsDate(ctl_data_inventario.Text))
                    {
                        reg.data_inventario = Convert.ToDateTime(ctl_data_inventario.Text);
                    }
                    else
                    {
                        MessageBox.Show("Data do Balanço Inválida !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return false;
                    }

                    reg.empresa_id = UteisEmpresa.IdEmpresa;
                    reg.nome_inventario = ctl_nome_inventario.Text;
                    reg.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;

                    // Cleared before the call so the catch block can tell whether the data layer
                    // stored its own message during this save.
                    DAO.MsgErroException.MensagemException = "";

                    // The result of this call is what btnSalvar_Click checks before clearing the
                    // form.
                    resultado = bll.SalvarRegistro(reg, operacao, this, this.Name);



                    this.Cursor = Cursors.Default;



                }
                catch (Exception exc)
                {
                    string erroInterno = "";
                    // When the data layer left no message, the exception text is shown instead;
                    // when it did, only that message appears, followed by an empty line.
                    if (DAO.MsgErroException.MensagemException == "")
                    {
                        erroInterno = exc.Message;
                    }

                    this.Cursor = Cursors.Default;
                    MessageBox.Show(DAO.MsgErroException.MensagemException + "\n" + erroInterno, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            return resultado;
        }

        #endregion

        #region "Metodos de Acesso a Base de Dados"

        private void btnExcluir_Click(object sender, System.EventArgs e)
        {
            // Deletion is offered only when a header is loaded.
            if (this.ctl_inventario_id.Text != "")
            {
                excluirRegistro();
            }
        }

        private void excluirRegistro()
        {
            try
            {
                if (MessageBox.Show("Confirma a exclusão do Registro " + this.ctl_inventario_id.Text + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    Inventario registro = new Inventario();
                    // A non-numeric id makes Convert.ToInt32 throw, and the catch below shows the
                    // message.
                    registro.inventario_id = Convert.ToInt32(this.ctl_inventario_id.Text);
                    registro.nome_inventario = ctl_nome_inventario.Text;

                    if (bll.ExcluirRegistro(registro, this.Name))
                    {
                        // Fields are cleared only when the business layer reports that the delete
                        // succeeded.
                        UteisForms.limparTextBoxes(this);
                    }

                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ctl_inventario_id_TextChanged(object sender, System.EventArgs e)
        {
            // Runs on every change to the id text, both typed and assigned in code, such as the
            // assignment in FrmInventarioDetalhe_Load.
            LocalizarRegistro();
        }

        private void LocalizarRegistro()
        {

            // The Tag stays "0" while the lookup runs and is set to "" only after it completes, so
            // an exception in between leaves it at "0".
            ctl_inventario_id.Tag = "0";

            try
            {

                // The id is read before the text boxes are cleared, so the lookup uses the value
                // that raised the event.
                string strRegistro = this.ctl_inventario_id.Text;

                Inventario reg = null;

                UteisForms.limparTextBoxes(this);



                reg = bll.LocalizarRegistro(strRegistro);

                // When no header matches, the boxes remain cleared and no message is shown.
                if (reg != null)
                {
                    ctl_nome_inventario.Text = reg.nome_inventario;
                    ctl_data_inventario.Text = reg.data_inventario.ToString();
                }

                ctl_inventario_id.Tag = "";

                // The grid loads only when the id box still holds text at this point; a
                // non-numeric value throws and reaches the catch below.
                if (this.ctl_inventario_id.Text != "")
                {
                    carregaDados(Convert.ToInt32(this.ctl_inventario_id.Text));
                }

            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        private void carregaDados(int IdInventario)
        {
            // Grid rows and both totals are read again from the business layer for the given
            // inventory, so every reload reflects what is stored.
            gridInventario.DataSource = bll.carregaDadosProduto(IdInventario);
            lbl_total_itens.Text = bll.TotalItens(IdInventario).ToString();
            // The pattern gives grouped thousands, two decimals and at least one integer digit,
            // with separators from the current culture: 1234.5 shows as 1.234,50 under a
            // comma-decimal culture and 1,234.50 under a point-decimal one, and 0.5 shows as 0,50
            // or 0.50.
            lbl_total_inventario.Text = bll.TotalInevntario(IdInventario).ToString("##,###,##0.00");
            formataGridDadosProduto();
        }

        #region " Formata Grid Resultado "

        /// <summary>
        /// Builds seven descriptors (code, barcode, description, unit, cost, quantity, total) in
        /// that order and hands them to the shared grid formatter.
        /// </summary>
        private void formataGridDadosProduto()
        {
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "CodProduto";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Cod.Barra";
            formataColunaDataGrid.TamanhoColuna = "120";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Descrição do Produto";
            formataColunaDataGrid.TamanhoColuna = "250";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Unidade";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Preço Custo ";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Quantidade ";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Total ";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            // Clearing afterwards matters because al_colunas is a field and this method runs on
            // every reload; without the clear the list would grow by seven entries each time.
            UteisForms.formataGrade1(this.gridInventario, al_colunas);
            al_colunas.Clear();
        }
        #endregion

        private void txtCodProduto_TextChanged(object sender, EventArgs e)
        {
            // Any non-empty change triggers a lookup, including each keystroke and the codes
            // assigned by the barcode lookup and the search window.
            if (txtCodProduto.Text != "")
            {
                buscaProduto(txtCodProduto.Text);
            }
        }

        private void buscaProduto(string IdProduto)
        {
            try
            {
                // On a match the description and the net cost from the product's cost record fill
                // the entry fields.
                Produto reg = bll.LocalizarRegistroProduto(IdProduto);
                if (reg != null)
                {
                    ctl_nome_produto.Text = reg.nome_produto;
                    ctl_preco_custo.Text = reg.ProdutoCusto.custo_liquido.ToString();
                }
                else
                {
                    MessageBox.Show("PRODUTO COM O CÓDIGO: " + txtCodProduto.Text + " NÃO EXISTE.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    // Clearing the code raises TextChanged again, but the empty text skips the
                    // lookup, so the failure message appears only once.
                    txtCodProduto.Text = "";
                    ctl_nome_produto.Text = "";
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        private void ctl_ean_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {

                // An empty barcode on Enter does nothing.
                if (ctl_ean.Text == "")
                {
                    return;
                };


                try
                {
                    // The barcode is parsed as a number and padded to 14 digits, so
                    // "7891234567890" becomes "07891234567890"; text that is not numeric throws
                    // and is reported by the catch.
                    string EAN = Convert.ToDouble(ctl_ean.Text).ToString("00000000000000");

                    Produto reg = null;

                    // The padded value is matched against the ean_principal column for the current
                    // company.
                    reg = bllProduto.LocalizarRegistro(EAN, "ean_principal", UteisEmpresa.IdEmpresa, false);

                    if (reg != null)
                    {
                        // Writing the code starts txtCodProduto_TextChanged, which fills the
                        // description and cost; an unknown barcode leaves every field as it is.
                        txtCodProduto.Text = reg.produto_id.ToString();
                    }

                }
                catch (Exception exc)
                {
                    MessageBox.Show(exc.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void ctl_quantidade_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                salvaProduto();
            }
        }

        private void salvaProduto()
        {
            // Each Enter in the quantity box asks for confirmation before anything is checked or
            // saved.
            if (MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                try
                {
                    string operacao = null;

                    // The three checks run in order (inventory, product, quantity), and each
                    // failure shows a message and returns with focus on the quantity box.
                    if (ctl_inventario_id.Text == "")
                    {
                        MessageBox.Show("Selecione um Inventário !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        ctl_quantidade.Focus();
                        return;
                    }

                    if (txtCodProduto.Text == "")
                    {
                        MessageBox.Show("Selecione um Produto !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        ctl_quantidade.Focus();
                        return;
                    }


                    if (ctl_quantidade.Text == "")
                    {
                        MessageBox.Show("Informe a Quantidade Produto !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        ctl_quantidade.Focus();
                        return;
                    }

                    // An empty cost is saved as zero; the "0,00" text assumes a comma-decimal
                    // culture for the conversion below.
                    if (ctl_preco_custo.Text == "")
                    {
                        ctl_preco_custo.Text = "0,00";
                    }

                    // Lines are always inserted here; changing one means deleting it from the grid
                    // and entering it again.
                    operacao = "incluir";


                    InventarioProduto reg = new InventarioProduto();
                    reg.inventario_id = Convert.ToInt32(ctl_inventario_id.Text);
                    reg.produto_id = Convert.ToInt32(txtCodProduto.Text);
                    // Both decimals are parsed with the current culture, and text that cannot be
                    // parsed throws and is shown by the catch.
                    reg.preco_custo = Convert.ToDecimal(ctl_preco_custo.Text);
                    reg.quantidade = Convert.ToDecimal(this.ctl_quantidade.Text);
                    reg.usuario_cadastro_id = POJOS.ConfigRetaguarda.IdUsuario;

                    // Only a successful insert reloads the grid and totals and clears the entry
                    // fields for the next item.
                    if (bll.SalvarRegistroProduto(reg, operacao, this.Name))
                    {
                        carregaDados(Convert.ToInt32(ctl_inventario_id.Text));
                        limpaProduto();
                    }

                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        private void limpaProduto()
        {
            txtCodProduto.Text = "";
            ctl_ean.Text = "";
            // Besides the product entry fields, this also clears the inventory description box;
            // focus returns to the barcode box for the next scan.
            ctl_nome_inventario.Text = "";
            ctl_preco_custo.Text = "";
            ctl_quantidade.Text = "";
            ctl_nome_produto.Text = "";
            ctl_ean.Focus();
        }

        private void ctl_importar_txt_Click(object sender, EventArgs e)
        {

            // An inventory has to be loaded first, because its id is passed to the import window.
            if (ctl_inventario_id.Text == "")
            {
                MessageBox.Show("Selecione um Inventário !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ctl_quantidade.Focus();
                return;
            }

            FrmImportarInventario frm = new FrmImportarInventario(Convert.ToInt32(this.ctl_inventario_id.Text));
            // The import window is modal, and the grid and totals are reloaded once it closes,
            // whatever happened inside it.
            frm.ShowDialog();
            carregaDados(Convert.ToInt32(this.ctl_inventario_id.Text));
        }

        private void btnImprimir_Click(object sender, EventArgs e)
        {
            ImprimirInventario();
        }



        private void ImprimirInventario()
        {
            BalancoImprime balancoImprime = null;
            ArrayList al = new ArrayList();





            // Reads cells by column name, so the grid's data source has to expose produto_id,
            // ean_principal, nome_produto, nome_unidade_medida, quantidade, preco_custo and total,
            // and each of these cells must hold a value.
            foreach (DataGridViewRow dgvr in gridInventario.Rows)
            {

                object iIdProduto = dgvr.Cells["produto_id"].Value;
                object iEanPrincipal = dgvr.Cells["ean_principal"].Value;
                object iDescricao = dgvr.Cells["nome_produto"].Value;
                object iUnidadeMedida = dgvr.Cells["nome_unidade_medida"].Value;
                object iEstoque = dgvr.Cells["quantidade"].Value;
                object iPrecoCusto = dgvr.Cells["preco_custo"].Value;
                object iTotal = dgvr.Cells["total"].Value;

                int idProduto = Convert.ToInt32(iIdProduto);
                string eanPrincipal = iEanPrincipal.ToString();
                string descricao = iDescricao.ToString();
                string unidadeMedida = iUnidadeMedida.ToString();
                // The decimals pass through their string form and are parsed again with the
                // current culture.
                decimal estoque = Convert.ToDecimal(iEstoque.ToString());
                decimal precoCusto = Convert.ToDecimal(iPrecoCusto.ToString());
                decimal total = Convert.ToDecimal(iTotal.ToString());



                balancoImprime = new BalancoImprime();
                balancoImprime.IdProduto = idProduto;
                balancoImprime.EanPrincipal = eanPrincipal;
                balancoImprime.Descricao = descricao;
                balancoImprime.UnidadeMedida = unidadeMedida;
                balancoImprime.Estoque = estoque;
                balancoImprime.PrecoCusto = precoCusto;
                balancoImprime.Total = total;


                al.Add(balancoImprime);

            }


            // An empty grid produces no report.
            if (al.Count > 0)
            {
                UteisForms.TituloRelatorio = "Inventário";
                // The collected rows are handed to the shared report form, together with the
                // company data and the report file and dataset names.
                RELATORIOS.RelPadrao rel = new RELATORIOS.RelPadrao(UteisEmpresa.DadosEmpresa, al, "rptInventario.rdlc", "DtsInventario", "", "");
                rel.ShowDialog();
            }

        }

        private void ctl_nome_produto_KeyDown(object sender, KeyEventArgs e)
        {
            // F2 always opens the product search; Enter opens it only when there is no code and no
            // barcode and some description has been typed.
            if (e.KeyCode == Keys.F2)
            {
                carregaPesquisaProduto();
            }

            if (e.KeyCode == Keys.Return && txtCodProduto.Text == "" && ctl_ean.Text == "" && ctl_nome_produto.Text != "")
            {
                carregaPesquisaProduto();
            }
        }

        private void carregaPesquisaProduto()
        {
            // Colunas que vão aparecer no modal.
            Hashtable ht_filtros = new Hashtable();
            // Keys are the labels shown in the search window and values are the product columns
            // they filter on.
            ht_filtros.Add("Código", "produto_id");
            ht_filtros.Add("Descrição", "nome_produto");

            // formata Grade
            FormataColunaDataGrid formataColunaDataGrid = null;
            // A local list is used here, hiding the field of the same name, so the search grid's
            // descriptors never mix with the inventory grid's.
            List<FormataColunaDataGrid> al_colunas = new List<FormataColunaDataGrid>();


            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id";
            formataColunaDataGrid.TamanhoColuna = "90";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "X";
            al_colunas.Add(formataColunaDataGrid);


            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "EAN";
            formataColunaDataGrid.TamanhoColuna = "120";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "X";
            al_colunas.Add(formataColunaDataGrid);



            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Descrição";
            formataColunaDataGrid.TamanhoColuna = "400";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);


            string strSQL = " SELECT produto_id , ean_principal, nome_produto FROM produto  (NOLOCK) ";


            // The typed description is passed in as the starting search text.
            FORMSPADRAO.FrmPesquisaPadrao pesquisaPadrao = new FORMSPADRAO.FrmPesquisaPadrao(@"FrmInventarioDetalhe", "detalhe", ht_filtros, ctl_nome_produto.Text, "Código Produto", "produto", al_colunas, strSQL, "Descrição", "nome_produto", 0, "R", "", true);
            pesquisaPadrao.ShowDialog();

            // Whatever code the search window left as the selected code is written back; a
            // non-empty value starts the product lookup through txtCodProduto_TextChanged.
            txtCodProduto.Text = ConfiguracaoSistema.CodigoSelecionado;

            ctl_nome_produto.Focus();
        }

        private void excluirItemToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Nothing happens when no row is current.
            if (gridInventario.CurrentRow == null)
            {
                return;
            }
            // The product id is taken from the first cell, so the first grid column has to hold
            // the product code.
            int idproduto = int.Parse(gridInventario.CurrentRow.Cells[0].Value.ToString());
            excluirProduto(idproduto);
        }

        public void ExportarTxt()
        {

            // The name is inv- followed by the date text with its slashes removed; with the
            // 00/00/0000 mask that leaves eight digits. Substring runs before the try, so the date
            // box must hold at least ten characters.
            string caminho = Application.StartupPath + "\\inv-" + ctl_data_inventario.Text.Substring(0, 10).Replace("/", "") + ".TXT";

            try
            {
                // File.Create overwrites an existing file with the same name in the application
                // folder.
                using (FileStream fs = File.Create(caminho))
                {
                    using (StreamWriter sw = new StreamWriter(fs))
                    {
                        foreach (DataGridViewRow dgvr in gridInventario.Rows)
                        {

                            object iIdProduto = dgvr.Cells["produto_id"].Value;
                            object iEanPrincipal = dgvr.Cells["ean_principal"].Value;
                            object iDescricao = dgvr.Cells["nome_produto"].Value;
                            object iUnidadeMedida = dgvr.Cells["nome_unidade_medida"].Value;
                            object iEstoque = dgvr.Cells["quantidade"].Value;
                            object iPrecoCusto = dgvr.Cells["preco_custo"].Value;
                            object iTotal = dgvr.Cells["total"].Value;

                            int idProduto = Convert.ToInt32(iIdProduto);
                            string eanPrincipal = iEanPrincipal.ToString();
                            string descricao = iDescricao.ToString();
                            string unidadeMedida = iUnidadeMedida.ToString();
                            decimal estoque = Convert.ToDecimal(iEstoque.ToString());
                            decimal precoCusto = Convert.ToDecimal(iPrecoCusto.ToString());
                            decimal total = Convert.ToDecimal(iTotal.ToString());

                            // Each line holds barcode;quantity;cost; with a trailing semicolon,
                            // and the decimals use the current culture's separator. The other
                            // values read above are not written.
                            sw.WriteLine(eanPrincipal + ";" + estoque.ToString() + ";" + precoCusto.ToString() + ";");

                        }

                        sw.Close();
                        sw.Dispose();

                    }
                    // The success message appears only after every row has been written without an
                    // exception.
                    MessageBox.Show("Arquivo exportado com sucesso!\ncaminho: " + caminho, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erro: " + ex.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        private void excluirProduto(int idProduto)
        {
            try
            {
                if (MessageBox.Show("Confirma a exclusão do Produto " + idProduto.ToString() + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    // The delete goes through an Inventario object that carries both the inventory
                    // id and the product id of the line.
                    Inventario registro = new Inventario();
                    registro.inventario_id = Convert.ToInt32(this.ctl_inventario_id.Text);
                    registro.produto_id = idProduto;

                    // Only a successful delete reloads the grid and totals.
                    if (bll.ExcluirRegistroProduto(registro, this.Name))
                    {
                        carregaDados(Convert.ToInt32(this.ctl_inventario_id.Text));
                    }

                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ctl_exportar_Click(object sender, EventArgs e)
        {
            ExportarTxt();
        }
    }
}
