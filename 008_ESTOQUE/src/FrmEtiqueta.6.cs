/*
 * Loads products marked for load (carga_produto = 'S', inativo = 'N') for the current company into
 * gridCarga and turns grid rows, or an existing list, into Etiqueta objects appended to
 * listaEtiqueta. A promotion price above zero replaces each label's selling price, and the label
 * grid is refreshed after every addition. The printer command template for the selected label
 * model and language is looked up and copied into the observation, description-size and line-break
 * controls. For gondola printing, lines are appended to ArquivoTXT through ArquivoGondola, then
 * ImprimeArquivo sends the file to the selected printer and deletes it, so all lines must be
 * written before that call.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Resources;
using DB;
using POJOS;
using DAO;
using BLL;

using UTEIS;
using System.IO.Ports;

using System.IO;

using UTEIS.Impressao;

namespace ESTOQUE
{
    public partial class FrmEtiqueta : Form
    {
        /// <summary>
        /// Appends Linha plus a newline to the file, creating the file first when it does not
        /// exist. Any exception is caught and ignored, so the caller gets no signal when a line was
        /// not written.
        /// </summary>
        private void ArquivoGondola(string Arquivo, string Linha)
        {
            try
            {
                if (!File.Exists(Arquivo))
                {
                    // Reached only when the file is absent, so the new file starts empty and holds
                    // just this line.
                    using (FileStream logFile = File.Create(Arquivo))
                    {
                        using (StreamWriter streamWriter = new StreamWriter(logFile))
                        {
                            streamWriter.WriteLine(Linha);
                            streamWriter.Close();
                            streamWriter.Dispose();
                        }
                    }
                }
                else
                {
                    // AppendText opens the existing file at its end, so earlier lines are kept and
                    // each call adds exactly one line.
                    using (StreamWriter streamWriter = File.AppendText(Arquivo))
                    {
                        streamWriter.WriteLine(Linha);
                        // Update the underlying file.
                        streamWriter.Close();
                        streamWriter.Dispose();
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Passes the printer name typed in ctl_impressora_gondola and ArquivoTXT to
        /// RawPrinterHelper, then deletes the file so the next job starts from an empty file. If
        /// sending throws, the deletion is skipped and the exception reaches the caller.
        /// </summary>
        private void ImprimeArquivo()
        {
            try
            {
                new RawPrinterHelper().SendFileToPrinter(ctl_impressora_gondola.Text, ArquivoTXT);
                ApagaArquivo(ArquivoTXT);
            }
            catch (Exception)
            {

                throw;
            }
        }

        private void ctl_impressao_bobina_Click(object sender, EventArgs e)
        {

        }

        private void ctl_impressao_a4_Click(object sender, EventArgs e)
        {

        }

        #region INIT compilado




        /// <summary>
        /// A missing file is not an error and nothing happens; any failure while deleting is
        /// rethrown to the caller.
        /// </summary>
        private void ApagaArquivo(string Caminho)
        {
            try
            {
                //verifica se existe o arquivo
                if (File.Exists(Caminho))
                {
                    //apaga o arquivo de retorno
                    File.Delete(Caminho);
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion INIT compilado

        private void incluirToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void ctl_ean_principal_TextChanged(object sender, EventArgs e)
        {

        }

        #region carga de produtos

        /// <summary>
        /// Joins each product to its cost row for the current company to get preco_venda. The
        /// section filter is added only when the combo has text and a numeric selected value; for
        /// example, section 12 appends "AND P.secao_id = 12". With no section chosen, products from
        /// every section are listed.
        /// </summary>
        private void CarregaCargaProdutos()
        {
            string select = "SELECT P.produto_id , P.ean_principal , P.nome_produto , C.preco_venda, P.referencia   FROM produto P (NOLOCK) " +
                            " INNER JOIN produto_custo C (NOLOCK)ON(C.produto_id = P.produto_id)  " +
                            " WHERE C.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + " AND P.carga_produto = 'S' and P.inativo = 'N' ";


            if (ctl_secao_id.Text != "" && UteisForms.IsNumeric(ctl_secao_id.SelectedValue.ToString()))
            {
                select += " AND P.secao_id  = " + ctl_secao_id.SelectedValue.ToString();
            }

            try
            {
                using (SqlConnection conexao = new ConexaoSql().Open())
                {
                    // The grid's column names come from the SELECT column names, which
                    // button3_Click reads by name and gridCarga_CellDoubleClick reads by position
                    // 0 to 4.
                    gridCarga.DataSource = UteisForms.getDataTable(select);
                    FormataCargaProdutos();
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// The five entries follow the column order of the SELECT in CarregaCargaProdutos. Flags
        /// use "x" for set and "" for unset: every column has TravarColuna set, and none has a
        /// format or alignment.
        /// </summary>
        private void FormataCargaProdutos()
        {
            FormataColunaDataGrid coluna = null;
            List<FormataColunaDataGrid> listaCampos = new List<FormataColunaDataGrid>();
            listaCampos.Clear();

            //produto
            coluna = new FormataColunaDataGrid();
            coluna.NomeColuna = "Id. Produto";
            coluna.TamanhoColuna = "70";
            coluna.FormatoColuna = "";
            coluna.InvisivelColuna = "";
            coluna.TravarColuna = "x";
            coluna.AlinharColuna = "";
            listaCampos.Add(coluna);

            coluna = new FormataColunaDataGrid();
            coluna.NomeColuna = "EAN";
            coluna.TamanhoColuna = "120";
            coluna.FormatoColuna = "";
            coluna.InvisivelColuna = "";
            coluna.TravarColuna = "x";
            coluna.AlinharColuna = "";
            listaCampos.Add(coluna);

            coluna = new FormataColunaDataGrid();
            coluna.NomeColuna = "Descrição";
            coluna.TamanhoColuna = "350";
            coluna.FormatoColuna = "";
            coluna.InvisivelColuna = "";
            coluna.TravarColuna = "x";
            coluna.AlinharColuna = "";
            listaCampos.Add(coluna);

            coluna = new FormataColunaDataGrid();
            coluna.NomeColuna = "Preço Venda";
            coluna.TamanhoColuna = "100";
            coluna.FormatoColuna = "";
            coluna.InvisivelColuna = "";
            coluna.TravarColuna = "x";
            coluna.AlinharColuna = "";
            listaCampos.Add(coluna);

            // Referencia is the only column with InvisivelColuna set. Its value stays in the row
            // and is still read as Cells[4] on double-click.
            coluna = new FormataColunaDataGrid();
            coluna.NomeColuna = "Referencia";
            coluna.TamanhoColuna = "120";
            coluna.FormatoColuna = "";
            coluna.InvisivelColuna = "x";
            coluna.TravarColuna = "x";
            coluna.AlinharColuna = "";
            listaCampos.Add(coluna);

            UteisForms.formataGrade1(gridCarga, listaCampos);

        }



        #endregion carga de produto

        /// <summary>
        /// After the user confirms, each row of gridCarga becomes one label with quantity 1. The
        /// prompt shows whatever ctl_produto_id held before the loop, not the rows being added. The
        /// package quantity, package discount and wholesale price come from the form controls, so
        /// every label in one run gets the same values.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Confirma a inclusão do Produtos " + ctl_produto_id.Text + " ? "
                    , "A T E N Ç Ã O  !",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
            {

                Etiqueta etiqueta = null;

                foreach (System.Windows.Forms.DataGridViewRow row in gridCarga.Rows)
                {
                    // Cells are read by column name, so renaming a SELECT column in
                    // CarregaCargaProdutos breaks this loop.
                    object produto_id = row.Cells["produto_id"].Value;
                    object ean_principal = row.Cells["ean_principal"].Value;
                    object nome_produto = row.Cells["nome_produto"].Value;
                    object preco_venda = row.Cells["preco_venda"].Value;
                    object referencia = row.Cells["referencia"].Value;

                    string produto_idSTR = produto_id.ToString();
                    string ean_principalSTR = ean_principal.ToString();
                    string referenciaSTR = referencia.ToString();
                    string nome_produtoSTR = nome_produto.ToString();
                    string preco_vendaSTR = preco_venda.ToString();

                    // Parsing uses the current culture, the same culture ToString used on the
                    // previous line, so the grid decimal converts back unchanged.
                    decimal ctlpreco_venda = Convert.ToDecimal(preco_vendaSTR);


                    // Oferta stays 0 when there is no promotion, and the check below treats any
                    // value of 0 or less as no promotion.
                    decimal oferta = 0;
                    //verifica se exise o preco promocional
                    Promocao oferta_existe = UteisNFCe.produtoPromocao(Convert.ToInt32(produto_idSTR));
                    if (oferta_existe != null)
                    {
                        //caminhando o preco ofert1 recebe o preco da promoção
                        oferta = oferta_existe.Preco;
                    }

                    //verifica se o valor da oferta e maior que zero
                    if (oferta > 0)
                    {
                        // The format adds group separators and two decimals. For example, 1234.5
                        // becomes 1,234.50 or 1.234,50 depending on the current culture.
                        // PrecoNormal still gets the unpromoted grid price.
                        preco_vendaSTR = oferta.ToString("##,##0.00");
                    }

                    // Overwritten on every row, so the textbox ends up holding the last row's
                    // product id.
                    ctl_produto_id.Text = produto_idSTR;

                    etiqueta = new Etiqueta();

                    etiqueta.produto_id = Convert.ToInt32(produto_idSTR);
                    etiqueta.ean_principal = ean_principalSTR;
                    etiqueta.referencia = referenciaSTR;
                    etiqueta.nome_produto = nome_produtoSTR;
                    etiqueta.PrecoVenda = preco_vendaSTR;
                    etiqueta.quantidade = 1;
                    etiqueta.PrecoNormal = ctlpreco_venda.ToString();

                    //quantidade
                    etiqueta.QuantidadeDesconto = ctl_quantidade_embalagem.Text;
                    etiqueta.DescontoEmbalagem = ctl_desconto_embalagem.Text;
                    etiqueta.PrecoAtacado = ctl_preco_atacado.Text;

                    // listaEtiqueta is appended to and never cleared here, so confirming twice
                    // adds every product twice.
                    listaEtiqueta.Add(etiqueta);

                    atulizaGradeEtiquetas();
                }
            }
        }

        /// <summary>
        /// Rebuilds labels from an existing list. Each entry's PrecoNormal is the base price and is
        /// checked again for a current promotion. New Etiqueta objects are created with quantity
        /// reset to 1. The package, wholesale and second-price fields come from the current form
        /// controls, not from the entries.
        /// </summary>
        void CarregaLista(List<Etiqueta> _lista)
        {
            Etiqueta e = null;

            foreach (Etiqueta row in _lista)
            {
                string produto_idSTR = row.produto_id.ToString();
                string ean_principalSTR = row.ean_principal.ToString();
                string referenciaSTR = row.referencia.ToString();
                string nome_produtoSTR = row.nome_produto.ToString();
                // Starting from PrecoNormal rather than PrecoVenda means an older promotional
                // price in the entry is not carried over; only a promotion found now applies.
                string preco_vendaSTR = row.PrecoNormal.ToString();

                decimal ctlpreco_venda = Convert.ToDecimal(preco_vendaSTR);


                decimal oferta = 0;
                //verifica se exise o preco promocional
                Promocao oferta_existe = UteisNFCe.produtoPromocao(Convert.ToInt32(produto_idSTR));
                if (oferta_existe != null)
                {
                    //caminhando o preco ofert1 recebe o preco da promoção
                    oferta = oferta_existe.Preco;
                }

                //verifica se o valor da oferta e maior que zero
                if (oferta > 0)
                {
                    preco_vendaSTR = oferta.ToString("##,##0.00");
                }

                ctl_produto_id.Text = produto_idSTR;

                e = new Etiqueta();

                e.produto_id = Convert.ToInt32(produto_idSTR);
                e.ean_principal = ean_principalSTR;
                e.referencia = referenciaSTR;
                e.nome_produto = nome_produtoSTR;
                e.PrecoVenda = preco_vendaSTR;
                e.quantidade = 1;
                e.PrecoNormal = ctlpreco_venda.ToString();

                //quantidade
                e.QuantidadeDesconto = ctl_quantidade_embalagem.Text;
                e.DescontoEmbalagem = ctl_desconto_embalagem.Text;
                e.PrecoAtacado = ctl_preco_atacado.Text;
                e.PrecoVenda2 = ctl_preco_venda2.Text;

                listaEtiqueta.Add(e);

                atulizaGradeEtiquetas();
            }
        }




        /// <summary>
        /// Adds one label for the current row of gridCarga. The promotion check here only rewrites
        /// ctl_preco_venda's text. The label's PrecoVenda is taken from the grid's price cell, and
        /// PrecoNormal is the value ctl_preco_venda held before that rewrite.
        /// </summary>
        private void gridCarga_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {

            ctl_produto_id.Text = gridCarga.CurrentRow.Cells[0].Value.ToString();

            Etiqueta echat = null;

            // ctl_preco_venda must hold a number readable in the current culture. Otherwise
            // Convert.ToDecimal throws and no label is added.
            decimal ctlpreco_venda = Convert.ToDecimal(ctl_preco_venda.Text);


            decimal oferta = 0;
            //verifica se exise o preco promocional
            Promocao oferta_existe = UteisNFCe.produtoPromocao(Convert.ToInt32(ctl_produto_id.Text));
            if (oferta_existe != null)
            {
                //caminhando o preco ofert1 recebe o preco da promoção
                oferta = oferta_existe.Preco;
            }

            //verifica se o valor da oferta e maior que zero
            if (oferta > 0)
            {
                ctl_preco_venda.Text = oferta.ToString("##,##0.00");
            }

            echat = new Etiqueta();

            // Indexes 0 to 4 match the SELECT order: produto_id, ean_principal, nome_produto,
            // preco_venda, referencia.
            echat.produto_id = Convert.ToInt32(gridCarga.CurrentRow.Cells[0].Value.ToString());
            echat.ean_principal = gridCarga.CurrentRow.Cells[1].Value.ToString();
            echat.nome_produto = gridCarga.CurrentRow.Cells[2].Value.ToString();
            echat.PrecoVenda = gridCarga.CurrentRow.Cells[3].Value.ToString();
            echat.referencia = gridCarga.CurrentRow.Cells[4].Value.ToString();
            echat.PrecoNormal = ctlpreco_venda.ToString();
            echat.PrecoVenda2 = ctl_preco_venda2.Text;

            //quantidade
            echat.QuantidadeDesconto = ctl_quantidade_embalagem.Text;
            echat.DescontoEmbalagem = ctl_desconto_embalagem.Text;
            echat.PrecoAtacado = ctl_preco_atacado.Text;

            echat.quantidade = 1;

            listaEtiqueta.Add(echat);

            atulizaGradeEtiquetas();
        }

        /// <summary>
        /// Changing the printer type or print medium reloads the label model list; the two
        /// CheckedChanged handlers below do the same.
        /// </summary>
        private void ctl_impressora_termica_CheckedChanged(object sender, EventArgs e)
        {
            carregaModelosEtiquetas();
        }

        void FrmEtiqueta_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void ctl_impressao_bobina_CheckedChanged(object sender, EventArgs e)
        {
            carregaModelosEtiquetas();
        }

        private void ctl_impressao_a4_CheckedChanged(object sender, EventArgs e)
        {
            carregaModelosEtiquetas();
        }

        /// <summary>
        /// The configuration dialog is modal, so carregaModelosEtiquetas runs only after it closes
        /// and picks up any models edited there.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            FrmEtiquetaConfig frmEC = new FrmEtiquetaConfig(ctl_impressora_gondola.Text);
            frmEC.ShowDialog();
            carregaModelosEtiquetas();
        }

        /// <summary>
        /// Returns early when no model is selected, when the selected value is not an integer, or
        /// when reading the selection throws. ctl_observacao is cleared first, so in those cases it
        /// is left empty. Matching config rows fill the template line, the description size and the
        /// line-break checkbox.
        /// </summary>
        public void LocalizarComando()
        {
            try
            {
                string select = "";
                try
                {
                    ctl_observacao.Text = "";
                    if (ctl_modelo_etiqueta.SelectedValue == null)
                    {
                        ctl_observacao.Text = "";
                        return;
                    }

                    if (!UteisForms.IsInteiro(ctl_modelo_etiqueta.SelectedValue.ToString()))
                    {
                        return;
                    }
                }
                catch (Exception)
                {
                    return;
                }

                // The checks run in the order PPLA, PPLB, EZPL, ZPL, and the last checked one
                // wins. With none checked the language is "", so only rows with an empty linguagem
                // match.
                string ling = "";

                if (ctl_ppla.Checked)
                {
                    ling = "PPLA";
                }

                if (ctl_pplb.Checked)
                {
                    ling = "PPLB";
                }

                if (ctl_EZPL.Checked)
                {
                    ling = "EZPL";
                }

                if (ctl_ZPL.Checked)
                {
                    ling = "ZPL";
                }

                select = "SELECT  etiqueta_config_id, linha , tamanho_descricao, descricao_quebra_linha" +
                    "  FROM etiqueta_config (NOLOCK) " +
                    "   WHERE etiquetas_modelo_id = " + ctl_modelo_etiqueta.SelectedValue?.ToString() +
                    " AND  linguagem = '" + ling + "' ";

                // When no row matches, only ctl_observacao was cleared. ctl_tamanho_descricao and
                // the line-break checkbox keep their previous values.
                using (SqlConnection conexao = new ConexaoSql().Open())
                {
                    EtiquetaConfig ec = new EtiquetaConfigDAO(conexao).LocalizarRegistro(select);
                    if (ec != null)
                    {
                        ctl_observacao.Text = ec.linha;
                        ctl_tamanho_descricao.Text = ec.tamanho_descricao.ToString();
                        // Only the exact value "N" unchecks the box; anything else, including "n"
                        // or an empty value, checks it.
                        if (ec.descricao_quebra_linha == "N")
                        {
                            ctl_descricao_quebra_linha.Checked = false;
                        }
                        else
                        {
                            ctl_descricao_quebra_linha.Checked = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors from the connection or the DAO are shown in a message box instead of
                // escaping the event handler that called this method.
                MessageBox.Show(ex.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Any change of model or language reloads the template, so the fields always reflect the
        /// current model and language pair.
        /// </summary>
        private void ctl_modelo_etiqueta_SelectedIndexChanged(object sender, EventArgs e)
        {
            LocalizarComando();
        }

        private void ctl_ppla_CheckedChanged(object sender, EventArgs e)
        {
            LocalizarComando();
        }

        private void ctl_pplb_CheckedChanged(object sender, EventArgs e)
        {
            LocalizarComando();
        }

        private void ctl_EZPL_CheckedChanged(object sender, EventArgs e)
        {
            LocalizarComando();
        }

        private void ctl_ZPL_CheckedChanged(object sender, EventArgs e)
        {
            LocalizarComando();
        }

        private void btnImportarColetor_Click(object sender, EventArgs e)
        {
            ImportarDadosColetor();
        }

        /// <summary>
        /// Every change of section reruns the product query and rebinds gridCarga.
        /// </summary>
        private void ctl_secao_id_SelectedIndexChanged(object sender, EventArgs e)
        {
            CarregaCargaProdutos();
        }

        private void button6_Click(object sender, EventArgs e)
        {
            // Clearing the selection empties the combo text, so the next product load applies no
            // section filter.
            ctl_secao_id.SelectedIndex = -1;
        }

        /// <summary>
        /// Designer components are released only on an explicit dispose; base.Dispose runs in both
        /// cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
