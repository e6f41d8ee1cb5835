/*
 * Imports NF-e XML files into this outbound note form and links their items to registered
 * products. A single file is picked through a dialog; a batch import walks a folder tree and saves
 * every file straight away. Each file is loaded into an XmlDocument with external resolution
 * turned off, its full text is kept in xmlImportado, and PreLancamento fills the pre-launch tab
 * from it. Grid items are linked to existing products by id, by EAN or through a search dialog, or
 * registered as new products with tax defaults chosen from their ICMS and COFINS rates. The
 * importarTodos flag and the static FrmPesquisaPadrao.IdProduto are state shared between these
 * steps.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Mail;
using System.Windows.Forms;
using System.Xml;
using BLL;
using FORMSPADRAO;
using Microsoft.VisualBasic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using POJOS;
using UTEIS;
using System.Xml.Linq;
using DAO;

#endregion

namespace ESTOQUE
{
    public partial class FrmNfSaidaImportarXML : Form
    {
        /// <summary>
        /// Sends every .xml file under pasta, subfolders included, through importarXML_todos, which
        /// also saves each note. An empty path does nothing. A null path throws on ToString and
        /// lands in the catch below. The summary and error boxes appear only when importarTodos is
        /// false, and button2_Click sets it to true before calling here.
        /// </summary>
        public void importarPastaXML(string pasta)
        {

            try
            {
                 
                 if(pasta.ToString() != "")
                 {
                     this.Cursor = Cursors.WaitCursor;
                     
                     // AllDirectories makes the search recurse into every subfolder. A missing
                     // folder throws here and goes to the catch, so no file is processed.
                     string[] files = Directory.GetFiles(pasta, "*.xml", SearchOption.AllDirectories);

                     foreach (string filename in files)
                     {
                         FileInfo fi = new FileInfo(filename);
                         // Skips a file that was removed after the listing was taken. Failures
                         // inside a file are caught by importarXML_todos itself, so one bad file
                         // does not stop the loop.
                         if (System.IO.File.Exists(filename) == true)
                         {
                             importarXML_todos(filename);
                         }
                     }
                     this.Cursor = Cursors.Default;

                     // From the batch button this box is suppressed, because importarTodos is
                     // already true.
                     if (!importarTodos)
                     {
                         MessageBox.Show("Notas importadas com sucesso!", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                     }
                 }
            }
            catch (Exception ex)
            {
                if (!importarTodos)
                {
                    MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        /// <summary>
        /// Imports one file chosen by the user and only fills the pre-launch tab; saving is left to
        /// the user. Cancelling the dialog returns with no state changed.
        /// </summary>
        private void importarXML()
        {
            try
            {
                //Faz a Importacao do XML add na tabela
                string arquivo = "";

                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                    arquivo = openFileDialog1.FileName;
                else
                    return;

                XmlDocument xmldoc = new XmlDocument();
                // With no resolver, Load does not fetch external DTDs or entities that the file
                // refers to.
                xmldoc.XmlResolver = null;
                // chaveImportada is derived from the whole chosen path through
                // UteisForms.SoNumeros, not from the XML content. It must be set before Load, so a
                // file that fails to load still leaves it updated.
                chaveImportada = UteisForms.SoNumeros(arquivo).ToString();
                xmldoc.Load(arquivo);
                // The form field xmlImportado is overwritten on every import with the full
                // document text.
                xmlImportado = xmldoc.OuterXml.ToString();

                // PreLancamento must run before the tab switch so the tab opens already filled.
                PreLancamento(xmldoc);
                Dados.SelectedTab = tabPreLancamento;
                this.Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Batch version of importarXML: no dialog, and it does not set chaveImportada, so that
        /// field keeps whatever value an earlier single import left in it. After filling the tab,
        /// it saves the note at once. Any error shows a box for that file whatever importarTodos
        /// holds, and then returns to the folder loop.
        /// </summary>
        private void importarXML_todos(string arquivo)
        {
            try
            {
                //Faz a Importacao do XML add na tabela
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.XmlResolver = null;
                xmldoc.Load(arquivo);
                xmlImportado = xmldoc.OuterXml.ToString();

                PreLancamento(xmldoc);
                Dados.SelectedTab = tabPreLancamento;
                this.Cursor = Cursors.Default;
                // The save handler is called directly with null sender and arguments, so it must
                // not rely on either of them.
                btnSalvar_Click(null, null);

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private void btnCadastrarProdutos_Click(object sender, EventArgs e)
        {
            cadastrarProduto();
        }
        /// <summary>
        /// Builds a complete new product with fixed defaults and saves it through produtoBll in
        /// "novo" mode. It returns produto.produto_id as it stands after SalvarRegistro. On any
        /// exception it shows a message and returns 0, which callers treat as failure.
        /// </summary>
        private int CadastrarProdutoAutomatico(string NomeProduto, string Ean, string Referencia, string Ncm, decimal Aliq_Icms, decimal Aliq_cofins)
        {
            Produto produto = new Produto();
            int retorno = 0;
            int QteProduto = 0;

            try
            {
                // With no barcode, the next id (MAX(produto_id) + 1) becomes the barcode. For
                // example, a highest id of 57 gives "58", which is later padded to
                // "00000000000058".
                if (Ean == "")
                {
                    QteProduto = UteisForms.RetornaQtde("SELECT MAX(produto_id) + 1 AS QUANTIDADE FROM produto (NOLOCK)");
                    Ean = QteProduto.ToString();
                }

                produto.replicar_preco_custo_para_kit = "N";
                produto.categoria_id = 0;
                produto.cod_genero_sped = "";
                produto.cod_tipo_produto_sped = "00";
                produto.unidade_medida_id = 1;
                produto.unidade_medida_ult_compra_id = 0;
                produto.estoque_grade = "N";
                produto.produto_notavel = "N";
                produto.tamanho = "";
                produto.metro_cubico = 0;
                produto.altura = 0;
                produto.largura = 0;
                produto.comprimento = 0;

                // The ICMS rate picks one of two fixed tax profiles. A rate of exactly 0 gets
                // aliquota id 11, CFOPs 1403/5403/5405 and CST 060. Any other value, negative
                // included, gets aliquota id 7, CFOPs 1102/5102/5102 and CST 000.
                if (Aliq_Icms == 0)
                {
                    produto.ProdutoCusto.aliquota_ecf_id = 11;
                    produto.cfop_entrada = "1403";
                    produto.cfop_saida_nfe = "5403";
                    produto.cfop_saida_nfce = "5405";
                    produto.cst_entrada = "060";
                    produto.cst_saida = "060";
                }
                else
                {
                    produto.ProdutoCusto.aliquota_ecf_id = 7;
                    produto.cfop_entrada = "1102";
                    produto.cfop_saida_nfe = "5102";
                    produto.cfop_saida_nfce = "5102";
                    produto.cst_entrada = "000";
                    produto.cst_saida = "000";
                }

                produto.codigo_anp = "";
                produto.fornecedor_id = 0;
                produto.fabricante_id = 0;
                produto.produto_localizacao_id = 0;
                produto.validade_balanca = 0;

                // A positive COFINS rate selects PIS/COFINS type 1; zero or negative selects type
                // 2.
                if (Aliq_cofins > 0)
                {
                    produto.ProdutoCusto.tipo_piscofins_id = 1;
                }
                else
                {
                    produto.ProdutoCusto.tipo_piscofins_id = 2; 
                    //Outras Operações
                }

                produto.secao_id = 0;
                produto.grupo_tributacao_id = 0;

                produto.subgrupo_id = 0;
                produto.enquadramento_ipi = 0;
                produto.tipo_ipi_id = 0;
                produto.tipo_ipi_id = 0;
                produto.enquadramento_ipi = 0;
                produto.quantidade_desconto = 0;
                produto.desconto_por_quantidade = 0;
                produto.ncm_excecao = "";
                produto.desconto_maximo_venda = 0;


                produto.nome_produto = NomeProduto;
                // Left-pads to 14 characters with zeros, so "7891234567895" becomes
                // "07891234567895". Strings already 14 characters or longer are left as they are.
                produto.ean_principal = Ean.PadLeft(14, '0');
                produto.secao_id = 0;
                produto.grupo_id = 0;
                produto.subgrupo_id = 0;
                produto.categoria_id = 0;
                produto.grupo_tributacao_id = 0;
                produto.ncm = Ncm;
                produto.referencia = Referencia;
                produto.cest = "";
                produto.fornecedor_id = 0;
                produto.fabricante_id = 0;
                produto.produto_localizacao_id = 0;
                produto.validade_balanca = 0;

                produto.peso = 0;
                
                

                produto.aliquota_FCP = 0;
                produto.custo_medio = 0;
                produto.pauta_fiscal = 0;
                produto.ProdutoCusto.cod_natureza_receita = "";
                produto.estoque_minimo = 0;
                produto.estoque_ideal = 0;
                produto.observacao = "";

                // The new product is recorded as registered by the user currently logged into the
                // back office.
                produto.usuario_cadastro_id = POJOS.ConfigRetaguarda.IdUsuario;
                produto.inativo = "N";
                produto.permitir_alteracao_pv_pdv = "N";
                produto.permitir_alteracao_descricao_pdv = "N";
                produto.produto_anvisa = "N";
                produto.nao_listar_tabela_preco = "N";
                produto.produto_kit = "N";
                produto.produto_balanca = "N";
                produto.produto_acabado = "N";
                produto.produto_uso = "N";
                produto.brinde = "N";
                produto.ler_peso = "N";
                produto.trunca_arredonda = "A";
                produto.IPPT = "T";
                produto.foto = null;
                produto.Origem = "";
                produto.caminhoFoto = "";

             
                ProdutoCusto produtoCusto = new ProdutoCusto();

                produtoCusto.empresa_id = UteisEmpresa.IdEmpresa;
                produtoCusto.nf_entrada_id = 0;
               


                produtoCusto.qte_emb = 0;

                produtoCusto.custo_fornecedor1 = 0;
                produtoCusto.desconto = 0;
                produtoCusto.quantidade = 0;
                produtoCusto.nf_entrada_id = 0;
                produtoCusto.custo_fornecedor2 = 0;
                produtoCusto.icms_credito = 0;
                produtoCusto.pis_credito = 0;
                produtoCusto.cofins_credito = 0;
                produtoCusto.valor_frete = 0;
                produtoCusto.valor_ipi = 0;
                produtoCusto.despesa_financeira = 0;
                produtoCusto.valor_despesas = 0;
                produtoCusto.valor_seguro = 0;
                produtoCusto.valor_antecipacaoparcial = 0;

                produtoCusto.valor_st = 0 ;
                produtoCusto.valor_bonificacao = 0;
                produtoCusto.custo_liquido = 0;
                // Operating expense, IR and CS come from system configuration strings. A value
                // that cannot be converted throws, and the method returns 0.
                produtoCusto.despesa_operacional = Convert.ToDecimal(POJOS.ConfiguracaoSistema.DespesaOperacional);

                produtoCusto.simples_nacional = 0;
                produtoCusto.icms_debito = 0;
                produtoCusto.ipi_debito = 0;
                produtoCusto.iss_debito = 0;
                produtoCusto.pis_debito = 0;
                produtoCusto.cofins_debito = 0;
                produtoCusto.ir_debito = Convert.ToDecimal(POJOS.ConfiguracaoSistema.IrDebito);
                // The percent sign is replaced by a space before conversion, so "9%" becomes "9 ".
                // Decimal parsing accepts the trailing space and gives 9.
                produtoCusto.cs_debito = Convert.ToDecimal(POJOS.ConfiguracaoSistema.ContribuicaoSocial.Replace('%',' '));
                produtoCusto.comissao_debito = 0;
                produtoCusto.custo_final = 0;
                produtoCusto.margem_lucro1 = 0;
                produtoCusto.margem_lucro2 = 0;
                produtoCusto.markup = 0;
                produtoCusto.preco_venda = 0;
                produtoCusto.preco_venda2 = 0;
                produtoCusto.preco_venda3 = 0;
                produtoCusto.preco_venda4 = 0;
                produtoCusto.preco_venda5 = 0;
       
                produtoCusto.preco_minimo = 0;
                produtoCusto.preco_atacado = 0;
                produtoCusto.mva = 0;
                produtoCusto.reducao_base_calculo = 0;
                produtoCusto.preco_especial = 0;
                produtoCusto.Icms_Credito_Mva = 0;
                produtoCusto.Icms_Debito_Mva = 0;
                produtoCusto.Base_Calculo_St_Mva = 0;
                produtoCusto.Valor_St_Mva = 0;
                produtoCusto.data_compra = null;
               
                // The cost object built above replaces the product's ProdutoCusto before saving.
                produto.ProdutoCusto = produtoCusto;

                ProdutoMedicamento produtoMedicamento = new ProdutoMedicamento();

                produtoMedicamento.laboratorio_id = -1;
                produtoMedicamento.unidade_medida_id = -1;
                produtoMedicamento.substancia_id = -1;
                produtoMedicamento.qte_emb = 0;
                produtoMedicamento.uso_medicamento = 0;

                produtoMedicamento.registro_ms = "";
                produtoMedicamento.classe_terapeutica = "";
                produtoMedicamento.laboratorio_id = 0;
                produtoMedicamento.unidade_medida_id = 0;
                produtoMedicamento.principio_ativo = "";
                produtoMedicamento.substancia_id = 0;
                produtoMedicamento.qte_emb = 0;
                produtoMedicamento.valor_comprimido = 0;
                produtoMedicamento.farmacia_popular = "N";
                produtoMedicamento.uso_medicamento = 0;

                // Medication data is attached with empty or zero values, so the product is saved
                // as a plain item.
                produto.ProdutoMedicamento = produtoMedicamento;

                ProdutoTabelaNutricional TabelaNutricional = new ProdutoTabelaNutricional();

                TabelaNutricional.produto_id = produto.produto_id;
                TabelaNutricional.quantidade = 0;
                TabelaNutricional.valor_energetico = 0;
                TabelaNutricional.unidade_porcao = "-1";
                TabelaNutricional.valor_energetico = 0;
                TabelaNutricional.proteinas = 0;
                TabelaNutricional.carboidratos = 0;

                TabelaNutricional.gorduras_saturadas = 0;
                TabelaNutricional.gorduras_totais = 0;
                TabelaNutricional.gorduras_trans = 0;
                TabelaNutricional.fibra_alimentar = 0;
                TabelaNutricional.sodio = 0;

                // Cleared before the save so the catch can tell whether the save layer stored its
                // own message. If it did, that message is shown alone; otherwise the exception
                // text is appended.
                MsgErroException.MensagemException = "";

                produtoBll.SalvarRegistro(produto, "novo", this, this.Name, false, false, "", true, TabelaNutricional);

                // Read after SalvarRegistro, so the result is whatever id the save left on the
                // object.
                retorno = produto.produto_id;
                

            }
            catch (Exception ex)
            {
                string msgErro = "";
                if (MsgErroException.MensagemException == "")
                    msgErro = ex.Message;

                // The two parts are joined by a newline; only one of them is non-empty at a time.
                MessageBox.Show(MsgErroException.MensagemException + "\n" + msgErro, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return retorno;
        }
        /// <summary>
        /// After the user confirms, registers a product for every grid row whose IdProduto cell is
        /// empty and writes the new id back into column 0 of that row. Every row must have non-null
        /// values in the cells read here and numeric ICMS, COFINS and PIS text. Otherwise ToString
        /// or Convert throws, and this method has no catch.
        /// </summary>
        private void cadastrarProduto()
        {
            if (MessageBox.Show("Deseja cadastrar todos os produtos automaticamente? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // linha follows the foreach position so the same row can be addressed by index
                // when writing the id back.
                int linha = 0;
                foreach (DataGridViewRow row in gridItensNota.Rows)
                {
                    object objId = row.Cells["IdProduto"].Value;
                    object objCodigo = row.Cells["cProd"].Value;
                    object objEan = row.Cells["cEAN"].Value;
                    object objDesc = row.Cells["xProd"].Value;
                    object objNCM = row.Cells["NCM"].Value;
                    object pICMS = row.Cells["ICMSpICMS"].Value;
                    object pCOFINS = row.Cells["pCOFINS"].Value;
                    object vPIS = row.Cells["vPIS"].Value;


                    string id = objId.ToString();
                    string codigo = objCodigo.ToString();
                    string ean = objEan.ToString();
                    string desc = objDesc.ToString();
                    string ncm = objNCM.ToString();
                    decimal ICMS = Convert.ToDecimal(pICMS.ToString());
                    decimal pCOFINS_dec = Convert.ToDecimal(pCOFINS.ToString());
                    decimal vPIS_dec = Convert.ToDecimal(vPIS.ToString());

                    if (id == "")
                    {
                        // Descriptions longer than 300 characters are cut to their first 300
                        // before registration.
                        if (desc.Length > 300)
                        {
                            desc = desc.Substring(0, 300);
                        }

                        // The item code cProd, not cEAN, is passed as the barcode argument, so it
                        // gets zero-padded to 14 characters. The reference is left empty.
                        int idProduto = CadastrarProdutoAutomatico(desc, codigo, "", ncm, ICMS, pCOFINS_dec);

                        // A result of 0 means registration failed and a message was already shown,
                        // so the row stays unlinked.
                        if (idProduto > 0)
                        {
                            //atualiza o grid
                            gridItensNota.Rows[linha].Cells[0].Value = idProduto;
                        }
                    }
                    // Incremented for every row, linked or not, so the index stays in step with
                    // the foreach.
                    linha++;
                }
            }
        }
        /// <summary>
        /// After confirmation, unlinks the current row by blanking its product id in column 0; the
        /// row's other cells keep their values.
        /// </summary>
        private void removerAssociaçãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Deseja realmente remover a associação? ", "Diamante NFC-e", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                string idProduto = gridItensNota.CurrentRow.Cells[0].Value.ToString();

                gridItensNota.CurrentRow.Cells[0].Value = "";
            }
        }
        /// <summary>
        /// A non-empty id, whether typed or written by another step, triggers a lookup that refills
        /// the association fields.
        /// </summary>
        private void ctl_produto_id_TextChanged(object sender, EventArgs e)
        {
            if (ctl_produto_id.Text != "")
                LocalizarRegistro();
        }
        /// <summary>
        /// Clears the description, EAN and static chosen id first, then fills description and EAN
        /// from the product found by id for the current company. If no product is found, the fields
        /// stay empty.
        /// </summary>
        private void LocalizarRegistro()
        {
            try
            {
                string valor = ctl_produto_id.Text;
                Produto produto = null;

                LimparAssociacao();

                produto = produtoBll.LocalizarRegistro(valor,"produto_id", UteisEmpresa.IdEmpresa, false);
                if (produto != null)
                {
                    ctl_descricao.Text = produto.nome_produto;
                    ctl_ean.Text = produto.ean_principal;
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Opens the association tab for the current row and pre-fills the description box from
        /// column 3 as search text. It refuses when column 0 already holds a product id; a null
        /// cell counts as unlinked.
        /// </summary>
        private void AssociaNovoProduto()
        {
            try
            {
                if(gridItensNota.RowCount > 0) 
                {
                    string idProduto = "";
 
                    if(gridItensNota.CurrentRow.Cells[0].Value != null) 
                        idProduto = gridItensNota.CurrentRow.Cells[0].Value.ToString();

                    if (idProduto != "")
                    {
                        MessageBox.Show("Produto já associado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }

                pgNotaEntrada.SelectedTab = tabAssociacao;
                ctl_descricao.Text = gridItensNota.CurrentRow.Cells[3].Value.ToString();
                ctl_descricao.Focus();
            }
            catch (Exception ex)
            {
                gridItensNota.CurrentRow.Cells[0].Value = "";
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Enter in the description box drives the association. With no EAN yet, it opens the
        /// product search. With an EAN but no product id, it asks the user to choose a product.
        /// Otherwise it links the product.
        /// </summary>
        private void ctl_descricao_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (ctl_ean.Text == "")
                {
                    carregaPesquisaProduto();
                    return;
                }

                if (ctl_produto_id.Text == "")
                {
                    MessageBox.Show("Necessário escolher um produto!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // The chosen id goes into the static FrmPesquisaPadrao.IdProduto, which
                // LimparAssociacao resets to 0 afterwards.
                FrmPesquisaPadrao.IdProduto = Convert.ToInt32(ctl_produto_id.Text);

                //verificar o EAN
                string eanTemp = gridItensNota.CurrentRow.Cells[2].Value.ToString();
                string codTemp = gridItensNota.CurrentRow.Cells[1].Value.ToString();

                // Every row with the same EAN (column 2) and code (column 1) as the current row
                // gets the same link. For example, an item repeated on three lines of the note is
                // linked on all three in one step. Column 0 gets the id, column 3 the description,
                // and columns 2 and 7 the chosen EAN.
                for (int cont = 0; cont < gridItensNota.Rows.Count; cont++)
                {
                    if (eanTemp == gridItensNota.Rows[cont].Cells[2].Value.ToString() && codTemp == gridItensNota.Rows[cont].Cells[1].Value.ToString())
                    {
                        gridItensNota.Rows[cont].Cells[0].Value = FrmPesquisaPadrao.IdProduto.ToString();
                        gridItensNota.Rows[cont].Cells[3].Value = ctl_descricao.Text;
                        gridItensNota.Rows[cont].Cells[2].Value = ctl_ean.Text;
                        gridItensNota.Rows[cont].Cells[7].Value = ctl_ean.Text;
                    }
                }

                // Clearing the fields afterwards leaves the association tab ready for the next
                // item.
                LimparAssociacao();
                ctl_produto_id.Clear();
            }
        }
        private void LimparAssociacao()
        {
            ctl_descricao.Clear();
            ctl_ean.Clear();

            FrmPesquisaPadrao.IdProduto = 0;
        }
        /// <summary>
        /// Opens the product search dialog. It is given a caption-to-column map, width and format
        /// settings for four columns, and a base query joining produto with produto_custo on
        /// produto_id to show the sale price. It also receives this form's name and the names of
        /// its tab pages and of ctl_produto_id as strings. Focus then moves to ctl_produto_id.
        /// </summary>
        private void carregaPesquisaProduto()
        {
            Hashtable hs1 = new Hashtable();
            hs1.Add("Código", "produto_id");
            hs1.Add("EAN", "ean_principal");
            hs1.Add("Descrição", "nome_produto");
            hs1.Add("pr.venda", "preco_venda");

            FormataColunaDataGrid pesquisa = null;
            List<FormataColunaDataGrid> colunasFormatacao = new List<FormataColunaDataGrid>();

            //colunasFormatacao
            pesquisa = new FormataColunaDataGrid();
            pesquisa.NomeColuna = "Id";
            pesquisa.TamanhoColuna = "90";
            pesquisa.FormatoColuna = "";
            pesquisa.InvisivelColuna = "";
            pesquisa.TravarColuna = "x";
            pesquisa.AlinharColuna = "X";
            colunasFormatacao.Add(pesquisa);

            pesquisa = new FormataColunaDataGrid();
            pesquisa.NomeColuna = "EAN";
            pesquisa.TamanhoColuna = "120";
            pesquisa.FormatoColuna = "";
            pesquisa.InvisivelColuna = "";
            pesquisa.TravarColuna = "x";
            pesquisa.AlinharColuna = "";
            colunasFormatacao.Add(pesquisa);

            pesquisa = new FormataColunaDataGrid();
            pesquisa.NomeColuna = "Descrição";
            pesquisa.TamanhoColuna = "400";
            pesquisa.FormatoColuna = "";
            pesquisa.InvisivelColuna = "";
            pesquisa.TravarColuna = "x";
            pesquisa.AlinharColuna = "";
            colunasFormatacao.Add(pesquisa);


            pesquisa = new FormataColunaDataGrid();
            pesquisa.NomeColuna = "PrVENDA";
            pesquisa.TamanhoColuna = "120";
            // N2 shows the sale price with two decimal places.
            pesquisa.FormatoColuna = "N2";
            pesquisa.InvisivelColuna = "";
            pesquisa.TravarColuna = "x";
            pesquisa.AlinharColuna = "x";
            colunasFormatacao.Add(pesquisa);

            string sqlWherePadrao = " SELECT a.produto_id , a.ean_principal, a.nome_produto, b.preco_venda " +
                                     " FROM produto  a(NOLOCK) " +
                                     " INNER JOIN produto_custo b on a.produto_id = b.produto_id ";

            // The current description text is passed to the dialog together with "Descrição" and
            // nome_produto.
            var frm = new FrmPesquisaPadraoCompleta("FrmNfSaidaImportarXML", "detalhe", hs1,
                ctl_descricao.Text, "Código Produto", "produto", "Dados", "tabPreLancamento", "pgNotaEntrada",
                  "tabAssociacao", "", "", "ctl_produto_id", "TextBox", colunasFormatacao, sqlWherePadrao, "Descrição",
                  "nome_produto", 0, "R");
            frm.ShowDialog();
             
            ctl_produto_id.Focus();
        }
        private void gridItensNota_DoubleClick(object sender, EventArgs e)
        {
            AssociaNovoProduto();
        }
        private void gridItensNota_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                AssociaNovoProduto();
            }
        }
        /// <summary>
        /// Enter moves focus to the next control in tab order; Shift+Enter moves it back.
        /// </summary>
        private void FrmNfSaidaImportarXML_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                this.SelectNextControl(this.ActiveControl, !e.Shift, true, true, true);
        }
        private void ctl_ean_Leave(object sender, EventArgs e)
        {
            PesquisaEan();
        }
        /// <summary>
        /// Pads the typed EAN to 14 digits and writes it back, so "789123" becomes
        /// "00000000789123". It then looks up a product by ean_principal in the current company. A
        /// match fills the product id and description; no match leaves them as they were.
        /// </summary>
        private void PesquisaEan()
        {
            if (ctl_ean.Text != "")
            {
                ctl_ean.Text = ctl_ean.Text.PadLeft(14, '0');

                try
                {
                    string valor = ctl_ean.Text.PadLeft(14,'0');
                    Produto produto = null;

                    produto = produtoBll.LocalizarRegistro(valor, "ean_principal", UteisEmpresa.IdEmpresa, false);
                    if (produto != null)
                    {
                        ctl_produto_id.Text = produto.produto_id.ToString();
                        ctl_descricao.Text = produto.nome_produto;
                    }

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        
        /// <summary>
        /// Batch import from the xml_temp folder under the application's startup path. It requires
        /// a model to be entered first and asks for confirmation. importarTodos is set before the
        /// import so the folder-level message boxes stay quiet.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            if (txtModelo.Text == "")
            {
                MessageBox.Show("Informe o modelo !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            string pastaXml = Application.StartupPath + "\\xml_temp";

            if (MessageBox.Show("Os arquivos tem que estarem na pasta : " + pastaXml + "\nTem certeza que deseja Importar todos os XMLS da pasta ? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                importarTodos = true;
                importarPastaXML(pastaXml);
            }

        }
        /// <summary>
        /// Releases the designer's component container when disposing, then lets the base form
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
