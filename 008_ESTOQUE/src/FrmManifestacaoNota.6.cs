/*
 * Handlers and helpers for a Windows Forms screen that lists incoming electronic invoices and
 * links their items to registered products. The invoice grid colors each row from status codes in
 * columns 12 and 13. Its column 14 holds the invoice XML, which can be printed through
 * TransmissaoACBr or loaded into the XML tab. In the item grid, column 0 holds the linked product
 * id and column 1 the supplier code sent to SalvaAssociacao and RemoverAssociacao. Linking runs
 * from AssociaNovoProduto through the association tab fields, where setting ctl_produto_id reloads
 * the product, and then through ctl_descricao_KeyDown. The static FrmPesquisaPadrao.IdProduto and
 * the list ListaProdutosAssociados are kept in step with column 0.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using BLL;
using POJOS;
using System.Windows.Forms.VisualStyles;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Drawing.Printing;
using System.Security.Policy;
using FORMSPADRAO;
using Microsoft.VisualBasic;
using System.Drawing;
using ZXing;
using DAO;
using System.Xml.Serialization;
using ACBrConfig;
using System.Net.Sockets;

namespace ESTOQUE
{
    public partial class FrmManifestacaoNota : Form
    {
        /// <summary>
        /// Looks up the M105 record for a CFOP within the open transaction and copies its
        /// PIS/COFINS credit type and calculation base into the form fields. If no record is found,
        /// both fields are set to "", an error is shown and false is returned. If the lookup
        /// throws, the message is shown and the initial true is returned, with the two fields left
        /// as they were.
        /// </summary>
        private bool RegistroM105(string Cfop)
        {
            bool validaRegistroM105 = true;
            try {
                // Uses the form's transactional connection and transaction, so it must run while
                // conn_TRAN and tran are open.
                ValidaRegistroM105DAO ValidaRegistroM105 = new ValidaRegistroM105DAO(conn_TRAN);
                ValidaRegistroM105 registroM105 = null;
                registroM105 = ValidaRegistroM105.LocalizarRegistroCfop(Cfop, tran);

                if (registroM105 != null) {
                    tipo_credito_pis_cofins = registroM105.tipo_credito_pis_cofins;
                    natureza_base_calculo_pis_cofins = registroM105.natureza_base_calculo_pis_cofins;
                    validaRegistroM105 = true;
                } else {
                    tipo_credito_pis_cofins = "";
                    natureza_base_calculo_pis_cofins = "";
                    string mensagem = "CFOP "+Cfop+" (CFOP vinculado a produto gerador de Crédito PIS/COFINS). \nCFOP não localizado na validação do registro M105";
                    MessageBox.Show(mensagem, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    validaRegistroM105 = false;
                }
            } catch (Exception erro) {
                MessageBox.Show(" Erro :: " + erro.Message);
            }
            return validaRegistroM105;
        }

        private void button3_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Opens the product detail screen for the product code in column 0 of the clicked error
        /// row. An empty code only shows a warning.
        /// </summary>
        private void gridErros_DoubleClick(object sender, EventArgs e)
        {
            string CodProduto;
            if (gridErros.RowCount > 0) {
                CodProduto = gridErros.CurrentRow.Cells[0].Value.ToString();
                if (CodProduto == "") {
                    MessageBox.Show("Produto não associado ou não cadastrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                } else {
                    Form objetoFormChamada = null;
                    // The FrmProdutoDetalhe instance is created only to read its Name. The menu
                    // helper receives "ESTOQUE." plus that name, the product code and
                    // "RETAGUARDA".
                    objetoFormChamada = new FrmProdutoDetalhe();
                    UTEIS.MenuSistema.menuPrincipal(("ESTOQUE." + objetoFormChamada.Name), (CodProduto ?? "").ToString(), "RETAGUARDA");
                }
            }
        }

        /*Formata cor da gride de acordo com status da tabela */
        private void gridManifestacao_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            // Repaints the style of every row on each prepaint event, not only the row in e. The
            // checks are independent ifs, so the last matching rule sets the colors. A row that
            // matches no rule keeps the style it already had.
            foreach (DataGridViewRow linha in gridManifestacao.Rows) {
                if (linha.Cells[12].Value.ToString() == "A" && linha.Cells[13].Value.ToString() == "N") {
                    linha.DefaultCellStyle.BackColor = Color.AliceBlue;
                    linha.DefaultCellStyle.ForeColor = Color.Blue;
                }
                // Status "R" gets red text on light yellow whatever column 13 holds. For example,
                // "R" with "S" matches only this rule.
                if (linha.Cells[12].Value.ToString() == "R") {
                    linha.DefaultCellStyle.BackColor = Color.FromArgb(255, 255, 192);
                    linha.DefaultCellStyle.ForeColor = Color.Red;
                }
                if (linha.Cells[12].Value.ToString() == "N" && linha.Cells[13].Value.ToString() == "N") {
                    linha.DefaultCellStyle.BackColor = Color.AliceBlue;
                    linha.DefaultCellStyle.ForeColor = Color.Green;
                }
                if (linha.Cells[12].Value.ToString() == "A" && linha.Cells[13].Value.ToString() == "S") {
                    linha.DefaultCellStyle.BackColor = Color.AliceBlue;
                    linha.DefaultCellStyle.ForeColor = Color.Black;
                }
                if (linha.Cells[12].Value.ToString() == "N" && linha.Cells[13].Value.ToString() == "S") {
                    linha.DefaultCellStyle.BackColor = Color.AliceBlue;
                    linha.DefaultCellStyle.ForeColor = Color.Orange;
                }
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {

        }

        private void button2_Click(object sender, EventArgs e)
        {
        }

        private void btnDownload_Click(object sender, EventArgs e)
        {
        }

        /******************************Retorno do resumo de Nota******************************/
        private bool RetornoResNfe(XmlDocument xmlDocument)
        {
            try
            {
                XmlNodeList nodes = xmlDocument.GetElementsByTagName("resNFe");

                string r = nodes.Item(0).InnerText;

                return false;

            }
            catch (Exception)
            {
                return true;
            }
        }

        private void imprimirDanfeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Deseja imprimir o Danfe?", "Diamante Retaguarda", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes) {
                ImprimeDanfe();
            }
        }

        private void ImprimeDanfe()
        {
            try {
                // Runs only when the grid has rows and the current row's XML in column 14 is
                // non-empty. Otherwise nothing happens and no message is shown.
                if (gridManifestacao.RowCount > 0 && gridManifestacao.CurrentRow.Cells[14].Value.ToString() != "") {
                    string Xml = gridManifestacao.CurrentRow.Cells[14].Value.ToString();
                    if (Xml.ToString() == "") {
                        MessageBox.Show("Esta nota não possui XML para ser impresso !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    } else {
                        TransmissaoACBr ACBrConfig = new TransmissaoACBr();
                        // Passes the raw XML text, 0 and true to the printing helper. Any
                        // exception it raises is reported as a failed print.
                        ACBrConfig.ImprimeDanfeNFe(Xml.ToString(), 0, true);
                    }
                }

            } catch (Exception erro) {
                MessageBox.Show("Impressão não efetuada , Motivo :  " + erro.Message);
            }
        }

        private void lblAprovado_Click(object sender, EventArgs e)
        {

        }

        private void carregaXMLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Column 3 is shown as the invoice number in the prompt. After confirmation, the
            // column 14 XML goes into txtXml and the XML tab is selected.
            if (gridManifestacao.RowCount > 0 && gridManifestacao.CurrentRow.Cells[14].Value.ToString() != "") {
                String Numero = gridManifestacao.CurrentRow.Cells[3].Value.ToString();

                if (MessageBox.Show("Deseja carregar o XML Nota Fiscal " + Numero + " ? ", "Diamante Retaguarda", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes) {
                    txtXml.Text = gridManifestacao.CurrentRow.Cells[14].Value.ToString();
                    Dados.SelectedTab = tabXml;
                }
            }
        }

        private void removerAssociaçãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Column 0 is the linked product id. Empty means no link, so only a warning is
                // shown. A null value throws and is reported by the catch below.
                if (gridItensNota.CurrentRow.Cells[0].Value.ToString() != "")
                {
                    if (MessageBox.Show("Deseja realmente remover a associação? ", "Diamante Retaguarda", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    {
                        string IdProduto = gridItensNota.CurrentRow.Cells[0].Value.ToString();
                        // The id must be numeric, because Convert.ToInt32 throws otherwise. Column
                        // 1 is the code the link was stored under.
                        if (RemoverAssociacao(Convert.ToInt32(gridItensNota.CurrentRow.Cells[0].Value.ToString()), gridItensNota.CurrentRow.Cells[1].Value.ToString()))
                        {
                            // Only after a successful removal are the in-memory list and the grid
                            // updated. The id is dropped from ListaProdutosAssociados, column 0 is
                            // cleared and the description in column 3 is restored from column 46.
                            ListaProdutosAssociados.Remove(IdProduto);
                            gridItensNota.CurrentRow.Cells[0].Value = "";
                            gridItensNota.CurrentRow.Cells[3].Value = gridItensNota.CurrentRow.Cells[46].Value.ToString();
                        }
                        string XEAN = gridItensNota.CurrentRow.Cells[46].Value.ToString();
                    }
                }
                else
                {
                    MessageBox.Show("Produto sem associação! ", "Diamante Retaguarda", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception Erro)
            {
                MessageBox.Show("erro  " + Erro.Message);
                gridItensNota.Refresh();
            }
        }

        private void importarXMLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string caminho = "";

            // Cancelling the dialog leaves the screen unchanged. Load and PreLancamento run
            // outside any try block, so an unreadable file or malformed XML raises out of this
            // handler.
            if (openFileDialog1.ShowDialog() == DialogResult.OK) {
                caminho = openFileDialog1.FileName;
            } else {
                return;
            }
            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.Load(caminho);
            PreLancamento(xmlDocument);
            // The pre-launch tab is shown once PreLancamento has processed the document.
            Dados.SelectedTab = tabPreLancamento;
            this.Cursor = Cursors.Default;
        }

        private void button1_Click_1(object sender, EventArgs e)
        {
            decimal SomaTotalProduto = 0;

            // Sums column 9 of gridItensNota, using the row count of gridManifestacao as the
            // bound.
            for (int i = 0; i < gridManifestacao.Rows.Count; i++) {
                SomaTotalProduto = SomaTotalProduto + Convert.ToDecimal(gridItensNota.Rows[i].Cells[9].Value);
            }
        }

        private void ctl_pendente_Click(object sender, EventArgs e)
        {
            // Each of the four status controls reruns the same search, PesquisaManifestacao.
            PesquisaManifestacao();
        }

        private void ctl_aprovado_Click(object sender, EventArgs e)
        {
            PesquisaManifestacao();
        }

        private void ctl_reprovado_Click(object sender, EventArgs e)
        {
            PesquisaManifestacao();
        }

        private void ctl_lancada_Click(object sender, EventArgs e)
        {
            PesquisaManifestacao();
        }

        private void gridItensNota_DoubleClick(object sender, EventArgs e)
        {
            AssociaNovoProduto();
        }

        /// <summary>
        /// Clears the description, EAN and reference boxes and resets the shared
        /// FrmPesquisaPadrao.IdProduto to 0. ctl_produto_id is not cleared here, so callers clear
        /// it themselves.
        /// </summary>
        private void LimparAssociacao()
        {
            ctl_descricao.Clear();
            ctl_ean.Clear();
            ctl_referencia.Clear();
            FrmPesquisaPadrao.IdProduto = 0;
        }

        /// <summary>
        /// Starts linking the current item row. A row whose column 0 already holds an id is
        /// refused. Otherwise the association tab opens with the item's description from column 3
        /// prefilled as search text.
        /// </summary>
        private void AssociaNovoProduto()
        {
            try {
                if (gridItensNota.RowCount > 0) {
                    string Reg = "";
                    // A null column 0 is treated like an empty one, meaning not linked.
                    if (gridItensNota.CurrentRow.Cells[0].Value != null) {
                        Reg = gridItensNota.CurrentRow.Cells[0].Value.ToString();
                    }
                    if (Reg != "") {
                        MessageBox.Show("Produto já associado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                pgNotaEntrada.SelectedTab = tabAssociacao;
                ctl_descricao.Text = gridItensNota.CurrentRow.Cells[3].Value.ToString();
                ctl_descricao.Focus();
            } catch (Exception Erro) {
                // On any error the row's link column is blanked before the message is shown.
                gridItensNota.CurrentRow.Cells[0].Value = "";
                MessageBox.Show(Erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void PesquisaEan()
        {
            if (ctl_ean.Text != "") {
                // Left-pads the typed code with zeros to 14 characters and writes it back into the
                // box. For example, "12345" becomes "00000000012345", and a 14-character code is
                // unchanged.
                ctl_ean.Text = ctl_ean.Text.PadLeft(14, '0');
                try {
                    string cEan = ctl_ean.Text.PadLeft(14, '0');
                    Produto registroProduto = null;
                    // Searches the ean_principal column for the current company.
                    registroProduto = produtoBll.LocalizarRegistro(cEan, "ean_principal", UTEIS.UteisEmpresa.IdEmpresa, false);
                    if (registroProduto != null) {
                        // Setting ctl_produto_id fires its TextChanged handler, which runs
                        // LocalizarRegistro and reloads description, EAN and reference. If the id
                        // text is unchanged, the event does not fire and only the description
                        // below is set.
                        ctl_produto_id.Text = registroProduto.produto_id.ToString();
                        ctl_descricao.Text = registroProduto.nome_produto;
                    }
                } catch (Exception ex) {
                    MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void ctl_ean_Leave(object sender, EventArgs e)
        {
            PesquisaEan();
        }

        private void ctl_produto_id_TextChanged(object sender, EventArgs e)
        {
            // Clearing the box, as the association code does after each link, does not trigger a
            // lookup.
            if (ctl_produto_id.Text != "") {
                LocalizarRegistro();
            }
        }

        /// <summary>
        /// Reloads the association fields from the product id in ctl_produto_id. LimparAssociacao
        /// runs first, so the EAN and reference boxes stay empty when no product is found.
        /// </summary>
        private void LocalizarRegistro()
        {
            try {
                string cIdProduto = ctl_produto_id.Text;
                Produto registroProduto = null;
                LimparAssociacao();
                // This search is by the produto_id column for the current company.
                registroProduto = produtoBll.LocalizarRegistro(cIdProduto, "produto_id", UTEIS.UteisEmpresa.IdEmpresa, false);
                if (registroProduto != null) {
                    ctl_descricao.Text = registroProduto.nome_produto;
                    ctl_ean.Text = registroProduto.ean_principal;
                    ctl_referencia.Text = registroProduto.referencia;
                }
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ctl_descricao_KeyDown(object sender, KeyEventArgs e)
        {
            // On Enter with no EAN, the product search dialog opens. With an EAN, a product id is
            // required, and the current item row is then linked to that product.
            if (e.KeyCode == Keys.Enter) {
                if (ctl_ean.Text == "") {
                    carregaPesquisaProduto();
                } else {
                    if (ctl_produto_id.Text == "") {
                        MessageBox.Show("Necessário escolher um produto!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    } else {
                        // The chosen id is stored in the shared static before ProdutosAssociados
                        // is called. It is read again for the list, the save and the grid until
                        // LimparAssociacao resets it to 0 below.
                        FrmPesquisaPadrao.IdProduto = Convert.ToInt32(ctl_produto_id.Text);

                        bool Valida = ProdutosAssociados();
                        // When ProdutosAssociados returns false, the row's link column and all
                        // association fields are cleared and nothing is saved.
                        if (Valida == false) {
                            gridItensNota.CurrentRow.Cells[0].Value = "";
                            LimparAssociacao();
                            ctl_produto_id.Clear();
                            return;
                        }
                        ListaProdutosAssociados.Add(FrmPesquisaPadrao.IdProduto.ToString());

                        // Stores the link between the product id and the item's code in column 1.
                        // The boolean result is not checked before the grid is updated.
                        SalvaAssociacao(Convert.ToInt32(FrmPesquisaPadrao.IdProduto.ToString()), gridItensNota.CurrentRow.Cells[1].Value.ToString()) ;
                        string XProduto = gridItensNota.CurrentRow.Cells[2].Value.ToString();
                        string XEAN = gridItensNota.CurrentRow.Cells[1].Value.ToString();
                        string XEAN2 = RetornaCodigoAssociado(FrmPesquisaPadrao.IdProduto.ToString());
                        // The id is written to column 0 and the chosen description to column 3.
                        // The product EAN is written to both columns 2 and 7.
                        gridItensNota.CurrentRow.Cells[0].Value = FrmPesquisaPadrao.IdProduto.ToString();
                        gridItensNota.CurrentRow.Cells[3].Value = ctl_descricao.Text;
                        gridItensNota.CurrentRow.Cells[2].Value = ctl_ean.Text;
                        gridItensNota.CurrentRow.Cells[7].Value = ctl_ean.Text;

                        LimparAssociacao();
                        ctl_produto_id.Clear();
                    }
                }
            }
        }

        private void carregaPesquisaProduto()
        {
            // Maps the captions shown in the search dialog to their query columns.
            Hashtable aux = new Hashtable();
            aux.Add("Código", "produto_id");
            aux.Add("EAN", "ean_principal");
            aux.Add("Descrição", "nome_produto");
            aux.Add("pr.venda", "preco_venda");
            UTEIS.FormataColunaDataGrid formataTamanhoColuna = null;
            // Column layout for the dialog, in query order: Id 90, EAN 120, Descrição 400 and
            // PrVENDA 120 with "N2" two-decimal number format.
            List<UTEIS.FormataColunaDataGrid> lsFormataTamanhoColuna = new List<UTEIS.FormataColunaDataGrid>();
            formataTamanhoColuna = new UTEIS.FormataColunaDataGrid();
            formataTamanhoColuna.NomeColuna = "Id";
            formataTamanhoColuna.TamanhoColuna = "90";
            formataTamanhoColuna.FormatoColuna = "";
            formataTamanhoColuna.InvisivelColuna = "";
            formataTamanhoColuna.TravarColuna = "x";
            formataTamanhoColuna.AlinharColuna = "X";
            lsFormataTamanhoColuna.Add(formataTamanhoColuna);
            formataTamanhoColuna = new UTEIS.FormataColunaDataGrid();
            formataTamanhoColuna.NomeColuna = "EAN";
            formataTamanhoColuna.TamanhoColuna = "120";
            formataTamanhoColuna.FormatoColuna = "";
            formataTamanhoColuna.InvisivelColuna = "";
            formataTamanhoColuna.TravarColuna = "x";
            formataTamanhoColuna.AlinharColuna = "";
            lsFormataTamanhoColuna.Add(formataTamanhoColuna);
            formataTamanhoColuna = new UTEIS.FormataColunaDataGrid();
            formataTamanhoColuna.NomeColuna = "Descrição";
            formataTamanhoColuna.TamanhoColuna = "400";
            formataTamanhoColuna.FormatoColuna = "";
            formataTamanhoColuna.InvisivelColuna = "";
            formataTamanhoColuna.TravarColuna = "x";
            formataTamanhoColuna.AlinharColuna = "";
            lsFormataTamanhoColuna.Add(formataTamanhoColuna);
            formataTamanhoColuna = new UTEIS.FormataColunaDataGrid();
            formataTamanhoColuna.NomeColuna = "PrVENDA";
            formataTamanhoColuna.TamanhoColuna = "120";
            formataTamanhoColuna.FormatoColuna = "N2";
            formataTamanhoColuna.InvisivelColuna = "";
            formataTamanhoColuna.TravarColuna = "x";
            formataTamanhoColuna.AlinharColuna = "x";
            lsFormataTamanhoColuna.Add(formataTamanhoColuna);

            // Lists active products (inativo = 'N') joined to their cost row for the current
            // company, whose id is concatenated into the SQL text. A product with no produto_custo
            // row for that company does not appear.
            string aux2 =
            " SELECT " +
            "a.produto_id , " +
            "a.ean_principal, " +
            "a.nome_produto, " +
            "b.preco_venda  " +
            "FROM " +
            "produto  a(NOLOCK)  " +
            "INNER JOIN produto_custo b on a.produto_id = b.produto_id  " +
            "WHERE " +
            "b.empresa_id = " + UTEIS.UteisEmpresa.IdEmpresa + " and a.inativo = 'N' ";

            // The current description text is the initial search term, and ctl_produto_id is
            // passed as the target control name with type "TextBox". ShowDialog blocks until the
            // search closes, and focus then moves to ctl_produto_id.
            FrmPesquisaPadraoCompleta frmPesquisaPadraoCompleta = new FrmPesquisaPadraoCompleta("FrmManifestacaoNota", "detalhe", aux, ctl_descricao.Text, "Código Produto", "produto", "Dados", "tabPreLancamento", "pgNotaEntrada", "tabAssociacao", "", "", "ctl_produto_id", "TextBox", lsFormataTamanhoColuna, aux2, "Descrição", "nome_produto", 0, "R");
            frmPesquisaPadraoCompleta.ShowDialog();

            ctl_produto_id.Focus();
        }

        private void ctl_referencia_KeyDown(object sender, KeyEventArgs e)
        {
            // The reference search opens only on Enter while the EAN box is empty.
            if (e.KeyCode == Keys.Enter && ctl_ean.Text == "") {
                carregaPesquisaReferencia();
            }
        }

        /// <summary>
        /// Opens the same search dialog by reference, with Id, Referência and Descrição columns.
        /// Search starts from the reference box text, and ctl_produto_id is again the named target.
        /// </summary>
        private void carregaPesquisaReferencia()
        {
            Hashtable aux = new Hashtable();
            aux.Add("Código", "produto_id");
            aux.Add("Referência", "referencia");
            aux.Add("Descrição", "nome_produto");
            UTEIS.FormataColunaDataGrid formataTamanhoColuna = null;
            List<UTEIS.FormataColunaDataGrid> lsFormataTamanhoColuna = new List<UTEIS.FormataColunaDataGrid>();
            formataTamanhoColuna = new UTEIS.FormataColunaDataGrid();
            formataTamanhoColuna.NomeColuna = "Id";
            formataTamanhoColuna.TamanhoColuna = "90";
            formataTamanhoColuna.FormatoColuna = "";
            formataTamanhoColuna.InvisivelColuna = "";
            formataTamanhoColuna.TravarColuna = "";
            formataTamanhoColuna.AlinharColuna = "X";
            lsFormataTamanhoColuna.Add(formataTamanhoColuna);
            formataTamanhoColuna = new UTEIS.FormataColunaDataGrid();
            formataTamanhoColuna.NomeColuna = "Referência";
            formataTamanhoColuna.TamanhoColuna = "200";
            formataTamanhoColuna.FormatoColuna = "";
            formataTamanhoColuna.InvisivelColuna = "";
            formataTamanhoColuna.TravarColuna = "";
            formataTamanhoColuna.AlinharColuna = "";
            lsFormataTamanhoColuna.Add(formataTamanhoColuna);
            formataTamanhoColuna = new UTEIS.FormataColunaDataGrid();
            formataTamanhoColuna.NomeColuna = "Descrição";
            formataTamanhoColuna.TamanhoColuna = "400";
            formataTamanhoColuna.FormatoColuna = "";
            formataTamanhoColuna.InvisivelColuna = "";
            formataTamanhoColuna.TravarColuna = "";
            formataTamanhoColuna.AlinharColuna = "";
            lsFormataTamanhoColuna.Add(formataTamanhoColuna);
            // Unlike the product search, this query has no company or inactive filter. It lists
            // only products with a non-empty reference.
            string aux2 = " SELECT produto_id ,  referencia , nome_produto FROM produto  (NOLOCK) WHERE  referencia <> '' ";
            FrmPesquisaPadraoCompleta frmPesquisaPadraoCompleta = new FrmPesquisaPadraoCompleta("FrmManifestacaoNota", "detalhe", aux, ctl_referencia.Text, "Código Produto", "produto", "Dados", "tabPreLancamento", "pgNotaEntrada", "tabAssociacao", "", "", "ctl_produto_id", "TextBox", lsFormataTamanhoColuna, aux2, "Referência", "referencia", 0, "R");
            frmPesquisaPadraoCompleta.ShowDialog();

            ctl_produto_id.Focus();
        }

        private void gridItensNota_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter on the item grid starts linking, the same as a double click.
            if (e.KeyCode == Keys.Enter) {
                AssociaNovoProduto();
            }
        }
    }
}
