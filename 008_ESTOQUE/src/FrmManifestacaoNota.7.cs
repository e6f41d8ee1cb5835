/*
 * Registers missing products from the note items grid, pulls distributed notes through the
 * UteisNFeAcbr wrapper and stores them, and redoes, approves, prints and exports manifested notes;
 * it also totals the manifestation grid. New products get default fiscal fields chosen by the
 * item's CST and the company's tax regime. Database work goes through the form fields
 * conexaoSQL_TRAN, conn_TRAN and tran, which each entry handler reassigns, opens and begins on its
 * own. Helpers such as CarregaNotasAcbr and AtualizarSituacao run against whatever transaction the
 * caller has just begun, so they must be called inside that using block and before its Commit.
 * Errors are reported with message boxes rather than rethrown.
 */
#region Bibliotecas

using ACBrConfig;

using DAO;
using DB;

using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using UTEIS;

using DataTable = System.Data.DataTable;
using Image = System.Drawing.Image;

#endregion

namespace ESTOQUE
{
    public partial class FrmManifestacaoNota : Form
    {
        /// <summary>
        /// Cadastro automatico do produto
        /// </summary>        
        private int CadastrarProdutoAutomatico(string NomeProduto, string Ean, string Referencia, string Ncm, decimal Aliq_Icms, decimal Aliq_cofins, string CST)
        {
            // Builds a new product with default fiscal fields, saves it through produtoBll and
            // returns its id. The return stays 0 when the ICMS aliquot lookup for the standard
            // case finds nothing or when anything throws. That is how the grid loop in the menu
            // handler tells success (greater than zero) from failure.
            POJOS.Produto produto = new POJOS.Produto();
            int IdProduto = 0;
            int Codigo = 0;
            try
            {
                // An item with no EAN gets a generated numeric code. The code starts at
                // MAX(produto_id)+1 and climbs until RetornaProdutoId, given the code left-padded
                // to 14 zeros, returns a negative value.
                if (Ean == "")
                {
                    Codigo = UTEIS.UteisForms.RetornaQtde("SELECT MAX(produto_id) + 1 AS QUANTIDADE FROM produto (NOLOCK)");

                    Ean = Codigo.ToString();

                    bool bGerado = false;

                    // Ean is set before Codigo is incremented, so after the loop Ean holds the
                    // accepted code and Codigo is one past it. Example: MAX+1 is 501 and the
                    // lookup of "00000000000501" is negative, so Ean becomes "501" and the loop
                    // ends with Codigo at 502. Had that lookup been non-negative, "502" would be
                    // tried next.
                    while (bGerado == false)
                    {
                        Ean = Codigo.ToString();

                        if (UTEIS.UteisForms.RetornaProdutoId(Ean.PadLeft(14, '0')) < 0)
                            bGerado = true;
                        Codigo++;
                    }
                }

                // Busca dados para o cadastro do produto
                produto.replicar_preco_custo_para_kit = "N";
                produto.gtin_valido = "N";
                produto.produto_kit_insumos = "N";
                produto.baixar_materia_prima_venda = "N";
                produto.tipo_desconto_por_quantidade = "M";
                produto.quantidade_limite_desconto_por_quantidade = 0;
                produto.tamanho = "";
                produto.familia_preco_id = 0;
                produto.categoria_id = 0;

                produto.cod_genero_sped = "";
                produto.cod_tipo_produto_sped = "00";

                produto.unidade_medida_id = 1;
                produto.unidade_medida_ult_compra_id = 0;

                produto.estoque_grade = "N";
                produto.produto_notavel = "N";
                produto.metro_cubico = 0;
                produto.altura = 0;
                produto.largura = 0;
                produto.comprimento = 0;

                // Aliquot id by CST: 010, 060 and 070 map to 11, 040 to 12 and 041 to 13. Any
                // other CST looks up the id for the configured internal ICMS rate, and a result of
                // 0 aborts the registration further below.
                int AliquotaEcf_Id = 0;
                if (CST == "010" || CST == "060" || CST == "070") AliquotaEcf_Id = 11;
                else if (CST == "040") AliquotaEcf_Id = 12;
                else if (CST == "041") AliquotaEcf_Id = 13;
                else
                    AliquotaEcf_Id = UTEIS.UteisForms.RetornaIdAliquotaECF(Convert.ToDecimal(POJOS.ConfiguracaoSistema.aliquota_icms_interna), 0);

                // CFOPs and CSTs follow the same CST split. 010/060/070 get entry 1403 and exit
                // 5405 with CST 060 on both sides. 040 and 041 both get 1102/5102 with CST 040.
                // Anything else gets 1102/5102, entry CST 000 and the note's own CST as the exit
                // CST.
                if (CST == "010" || CST == "060" || CST == "070")
                {
                    produto.cfop_entrada = "1403";
                    produto.cfop_saida_nfe = "5405";
                    produto.cfop_saida_nfce = "5405";
                    produto.cst_entrada = "060";
                    produto.cst_saida = "060";
                }
                else if (CST == "040")
                {
                    produto.cfop_entrada = "1102";
                    produto.cfop_saida_nfe = "5102";
                    produto.cfop_saida_nfce = "5102";
                    produto.cst_entrada = "040";
                    produto.cst_saida = "040";
                }
                else if (CST == "041")
                {
                    produto.cfop_entrada = "1102";
                    produto.cfop_saida_nfe = "5102";
                    produto.cfop_saida_nfce = "5102";
                    produto.cst_entrada = "040";
                    produto.cst_saida = "040";
                }
                else
                {
                    // Only this branch depends on the aliquot lookup. The user is told which rate
                    // to register, and 0 is returned before anything is saved.
                    if (AliquotaEcf_Id == 0)
                    {
                        MessageBox.Show("Erro ao cadastrar produto !\nFavor cadastrar Aliquota de ICMS = " + POJOS.ConfiguracaoSistema.aliquota_icms_interna + "%", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return 0;
                    }

                    produto.cfop_entrada = "1102";
                    produto.cfop_saida_nfe = "5102";
                    produto.cfop_saida_nfce = "5102";
                    produto.cst_entrada = "000";
                    produto.cst_saida = CST;
                }

                produto.codigo_anp = "";

                produto.fornecedor_id = 0;
                produto.fabricante_id = 0;
                produto.produto_localizacao_id = 0;
                produto.validade_balanca = 0;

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

                // The EAN is stored padded to 14 digits, the same form used for the uniqueness
                // check above, so a generated "501" is saved as "00000000000501".
                produto.nome_produto = NomeProduto;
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

                produto.estoque_minimo = 0;
                produto.estoque_ideal = 0;
                produto.observacao = "";
                // The logged-in user from ConfigRetaguarda is recorded as the creator.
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

                produto.cbenef = "";
                produto.cod_ajuste_cbenef = "";
                produto.aliquota_icms_desoneracao = 0;
                produto.motivo_desoneracao = "";

                // The cost record is tied to the active company and carries the aliquot and the
                // PIS/COFINS classification for the new product.
                POJOS.ProdutoCusto produtoCusto = new POJOS.ProdutoCusto();

                produtoCusto.empresa_id = UTEIS.UteisEmpresa.IdEmpresa;

                // A COFINS rate above zero selects PIS/COFINS type 1 with CSTs by TipoEmpresa,
                // while zero or a negative rate selects type 2. In the taxed branch, a TipoEmpresa
                // other than "0", "1" or "2" leaves both CSTs and cod_natureza_receita unset.
                if (Aliq_cofins > 0)
                {
                    produtoCusto.tipo_piscofins_id = 1; // id na tabela piscofins_id 
                    if (POJOS.ConfiguracaoSistema.TipoEmpresa == "0") // lucro real
                    {
                        produtoCusto.cst_pis_cofins_entrada = "70";
                        produtoCusto.cst_pis_cofins_saida = "01";
                        produtoCusto.cod_natureza_receita = "";
                    }
                    else if (POJOS.ConfiguracaoSistema.TipoEmpresa == "1") // lucro presumido
                    {
                        produtoCusto.cst_pis_cofins_entrada = "50";
                        produtoCusto.cst_pis_cofins_saida = "01";
                        produtoCusto.cod_natureza_receita = "";
                    }
                    else if (POJOS.ConfiguracaoSistema.TipoEmpresa == "2") // simples nacional                                                                                     
                    {
                        produtoCusto.cst_pis_cofins_entrada = "70";
                        produtoCusto.cst_pis_cofins_saida = "99";
                        produtoCusto.cod_natureza_receita = "";
                    }
                }
                else // caso o produto seja isenta
                {
                    produtoCusto.tipo_piscofins_id = 2; // id na tabela piscofins_id
                    if (POJOS.ConfiguracaoSistema.TipoEmpresa == "2") // simples nacional                                                                                     
                    {
                        produtoCusto.cst_pis_cofins_entrada = "70";
                        produtoCusto.cst_pis_cofins_saida = "99";
                        produtoCusto.cod_natureza_receita = "";
                    }
                    else // caso sejam de outros produtos (lucro presumido ou real)
                    {
                        produtoCusto.cst_pis_cofins_entrada = "73";
                        produtoCusto.cst_pis_cofins_saida = "06";
                        produtoCusto.cod_natureza_receita = "";
                    }
                }

                produtoCusto.aliquota_ecf_id = AliquotaEcf_Id; // id na tabela aliquota_ecf 
                produtoCusto.nf_entrada_id = 0; // id na tabela nf_entrada 
                produtoCusto.qte_emb = 0;
                produtoCusto.custo_fornecedor1 = 0;
                produtoCusto.desconto = 0;
                produtoCusto.quantidade = 0;
                produtoCusto.nf_entrada_id = 0; // id na tabela nf_entrada 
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
                produtoCusto.valor_st = 0;
                produtoCusto.valor_bonificacao = 0;
                produtoCusto.custo_liquido = 0;
                // These configuration values are converted to decimal; a non-numeric setting
                // throws, lands in the outer catch and makes the method return 0.
                produtoCusto.despesa_operacional = Convert.ToDecimal(POJOS.ConfiguracaoSistema.DespesaOperacional);
                produtoCusto.simples_nacional = POJOS.ConfiguracaoSistema.SimplesNacional;
                produtoCusto.icms_debito = 0;
                produtoCusto.ipi_debito = 0;
                produtoCusto.iss_debito = 0;
                produtoCusto.pis_debito = 0;
                produtoCusto.cofins_debito = 0;
                produtoCusto.ir_debito = Convert.ToDecimal(POJOS.ConfiguracaoSistema.IrDebito);
                // The setting may carry a percent sign, which is replaced by a space.
                // Convert.ToDecimal accepts trailing white space, so "9%" becomes 9.
                produtoCusto.cs_debito = Convert.ToDecimal(POJOS.ConfiguracaoSistema.ContribuicaoSocial.Replace('%', ' '));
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
                produtoCusto.valor_fcp_st = 0;

                // caso seja consultado a base north , grava conforme os dados da north
                if (POJOS.ConfiguracaoSistema.consultar_base_north == "S")
                {
                    try
                    {
                        UTEIS.UteisNorth uteisNorth = new UTEIS.UteisNorth();
                        string cnpj = UTEIS.UteisEmpresa.Cnpj;
                        POJOS.CadastroNorh cadastroNorh = uteisNorth.ConsultaCadastro(cnpj, Ean);
                        if (cadastroNorh != null)
                        {
                            if (Convert.ToInt32(cadastroNorh.ALIQUOTA_ID) != 0)
                                produtoCusto.aliquota_ecf_id = Convert.ToInt32(cadastroNorh.ALIQUOTA_ID);

                            if (Convert.ToInt32(cadastroNorh.PISCOFINS_ID) != 0)
                                produtoCusto.tipo_piscofins_id = Convert.ToInt32(cadastroNorh.PISCOFINS_ID);

                            produto.nome_produto = cadastroNorh.PRODUTO_DESCRICAO;
                            produto.ncm = cadastroNorh.PRODUTO_NCM;
                            produto.cest = cadastroNorh.PRODUTO_CEST;
                            produto.grupo_id = Convert.ToInt32(cadastroNorh.PRODUTO_GRUPO_ID);
                            produto.subgrupo_id = Convert.ToInt32(cadastroNorh.PRODUTO_SUBGRUPO_ID);
                            produto.categoria_id = Convert.ToInt32(cadastroNorh.PRODUTO_CATEGORIA_ID);
                            produto.secao_id = Convert.ToInt32(cadastroNorh.PRODUTO_SECAO_ID);
                            produto.unidade_medida_id = Convert.ToInt32(cadastroNorh.UNIDADE_ID);
                            produto.produto_balanca = cadastroNorh.PRODUTO_BALANCA;
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }


                // The cost record must be attached before SalvarRegistro, which receives only the
                // product object.
                produto.ProdutoCusto = produtoCusto;
                #region ProdutoCusto

                // Each medication field set to -1 is assigned again below, and the later
                // assignments win, so the saved ids are 0.
                POJOS.ProdutoMedicamento produtoMedicamento = new POJOS.ProdutoMedicamento();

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

                #endregion

                produto.ProdutoMedicamento = produtoMedicamento;

                // The nutrition table is passed to the save separately. Its produto_id is copied
                // before the save, so it carries the value the new object has at this point.
                POJOS.ProdutoTabelaNutricional produtoTabelaNutricional = new POJOS.ProdutoTabelaNutricional();

                produtoTabelaNutricional.produto_id = produto.produto_id;
                produtoTabelaNutricional.quantidade = 0;
                produtoTabelaNutricional.valor_energetico = 0;
                produtoTabelaNutricional.unidade_porcao = "-1";
                produtoTabelaNutricional.valor_energetico = 0;
                produtoTabelaNutricional.proteinas = 0;
                produtoTabelaNutricional.carboidratos = 0;
                produtoTabelaNutricional.gorduras_saturadas = 0;
                produtoTabelaNutricional.gorduras_totais = 0;
                produtoTabelaNutricional.gorduras_trans = 0;
                produtoTabelaNutricional.fibra_alimentar = 0;
                produtoTabelaNutricional.sodio = 0;

                // Cleared so the catch can tell whether the DAO layer recorded its own message
                // during the save. When it did, that text is shown and the exception message is
                // left out.
                DAO.MsgErroException.MensagemException = "";
                produtoBll.SalvarRegistro(produto, "novo", this, this.Name, false, false, "", false, produtoTabelaNutricional);
                // The id is read back from produto after the save, so the caller gets whatever id
                // the save leaves on the object.
                IdProduto = produto.produto_id;
            }
            catch (Exception ex)
            {
                string erroMsg = "";
                if (DAO.MsgErroException.MensagemException == "")
                    erroMsg = ex.Message;
                MessageBox.Show(DAO.MsgErroException.MensagemException + "\n" + erroMsg, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return IdProduto;
        }

       

        /// <summary>
        /// After confirmation, registers every item in gridItensNota whose IdProduto cell is empty,
        /// then links the note item to the new product. Linha runs alongside the foreach as the row
        /// index, so the same row can be written back by index.
        /// </summary>
        private void cadastrarProdutoAutomáticoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Deseja cadastrar todos os produtos automaticamente? ", "Salvar informações!",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                int Linha = 0;

                foreach (DataGridViewRow dr in gridItensNota.Rows)
                {
                    object Id = dr.Cells["IdProduto"].Value;
                    object Codigo = dr.Cells["cProd"].Value;
                    object Ean = dr.Cells["cEAN"].Value;
                    object Nome = dr.Cells["xProd"].Value;
                    object Ncm = dr.Cells["NCM"].Value;
                    object CST = dr.Cells["CstIcms"].Value;
                    object ICMS = dr.Cells["ICMSpICMS"].Value;
                    object Cofins = dr.Cells["pCOFINS"].Value;
                    object Pis = dr.Cells["vPIS"].Value;

                    // The cells are turned into strings and decimals; the ICMS, COFINS and PIS
                    // cells must hold text Convert.ToDecimal can parse.
                    string LcIdProduto = Id.ToString();
                    string LcCodigo = Codigo.ToString();
                    string LcEan = Ean.ToString();
                    string LcNome = Nome.ToString();
                    string LcNcm = Ncm.ToString();
                    string LcCST = CST.ToString();
                    decimal cIcms = Convert.ToDecimal(ICMS.ToString());
                    decimal cCofins = Convert.ToDecimal(Cofins.ToString());
                    decimal cPis = Convert.ToDecimal(Pis.ToString());


                    // Rows that already have a product id are skipped, but Linha still advances
                    // below so it stays aligned with the row.
                    if (LcIdProduto == "")
                    {
                        // A non-numeric EAN is cleared, so CadastrarProdutoAutomatico generates a
                        // numeric code instead of storing that text as the barcode.
                        if (!UTEIS.UteisForms.IsNumeric(LcEan))
                            LcEan = "";

                        // Names longer than 300 characters keep only their first 300.
                        if (LcNome.Length > 300)
                            LcNome = LcNome.Substring(0, 300);

                        int IdRetorno = CadastrarProdutoAutomatico(LcNome, LcEan, LcCodigo, LcNcm, cIcms, cCofins, LcCST);
                        // Only a positive id counts as success. The association is saved with the
                        // value in column 1, and the new id goes into column 0. A failed
                        // registration leaves the row unlinked with its id cell still empty.
                        if (IdRetorno > 0)
                        {
                            SalvaAssociacao(IdRetorno, gridItensNota.Rows[Linha].Cells[1].Value.ToString());
                            gridItensNota.Rows[Linha].Cells[0].Value = IdRetorno;
                        }
                    }
                    Linha++;
                }
            }
        }
        /// <summary>
        /// Redoes the manifestation of the selected note. It reads the key from column 1 and the
        /// record id from column 0, deletes that record, then reruns the download handler.
        /// </summary>
        private void downloadToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (gridManifestacao.RowCount > 0)
            {
                string xmlOriginal = gridManifestacao.CurrentRow.Cells[12].Value.ToString();
                string lcChaveNfe = gridManifestacao.CurrentRow.Cells[1].Value.ToString();
                int IdManifestacaoNota = Convert.ToInt32(gridManifestacao.CurrentRow.Cells[0].Value.ToString());

                if (MessageBox.Show("Deseja realmente refazer a Manifestação desta nota? " + lcChaveNfe + " ? ", "Diamante Retaguarda", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    // The key is placed in the box before the download runs; CarregaNotasAcbr, for
                    // example, queries by key whenever this box is not empty.
                    ctl_chave_nfe.Text = lcChaveNfe;

                    // ApagaManifestacao shows its own errors and does not rethrow, so the download
                    // still runs if the delete failed.
                    ApagaManifestacao(IdManifestacaoNota);
                    btnDownload_Click(null, null);
                }
            }
        }

        /// <summary>
        /// Deletes one manifestation row by id in its own ReadCommitted transaction on the shared
        /// connection fields. Commit is reached only when ExcluirRegistro does not throw.
        /// </summary>
        private void ApagaManifestacao(int IdManifestacaoNota)
        {
            conexaoSQL_TRAN = new ConexaoSql();
            try
            {
                using (conn_TRAN = conexaoSQL_TRAN.Open())
                {
                    tran = conn_TRAN.BeginTransaction(IsolationLevel.ReadCommitted);

                    DAO.ManifestacaoNotaDAO manifestacaoNotaDAO = new DAO.ManifestacaoNotaDAO(conn_TRAN);

                    POJOS.ManifestacaoNota item = new POJOS.ManifestacaoNota
                    {
                        manifestacao_nota_id = IdManifestacaoNota
                    };

                    manifestacaoNotaDAO.ExcluirRegistro(item, tran);

                    tran.Commit();
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void visualizarDanfeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Deseja Visualizar o Danfe?", "Diamante Retaguarda", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                VisualizarDanfe();
        }

        /// <summary>
        /// Prints the DANFE from the XML path held in column 14 of the selected row. It does
        /// nothing when the grid is empty or that cell is empty.
        /// </summary>
        private void VisualizarDanfe()
        {
            try
            {
                if (gridManifestacao.RowCount > 0 && gridManifestacao.CurrentRow.Cells[14].Value.ToString() != "")
                {
                    string CaminhoNfeEntrada = gridManifestacao.CurrentRow.Cells[14].Value.ToString();

                    if (CaminhoNfeEntrada.ToString() == "")
                    {
                        MessageBox.Show("Esta nota não possui XML para ser impresso !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    UteisNFeAcbr uteisNFeAcbr = new UteisNFeAcbr();

                    // The logo configuration is switched with false before printing and with true
                    // after it; a failure in between is caught and shown.
                    uteisNFeAcbr.CarregaConfigLogo(false);

                    TransmissaoACBr transmissaoACBr = new TransmissaoACBr();
                    transmissaoACBr.ImprimeDanfeNFe(CaminhoNfeEntrada.ToString(), 1, false);

                    uteisNFeAcbr.CarregaConfigLogo(true);
                }
            }
            catch (Exception er)
            {
                MessageBox.Show("Visualização não efetuada , Motivo :  " + er.Message);
            }
        }

        private void exportarXMLsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Confirmar a Exportação dos XML's ? ", "Diamante Retaguarda", MessageBoxButtons.YesNo,MessageBoxIcon.Exclamation) == DialogResult.Yes)
                ExportarXml();
        }

        /// <summary>
        /// Writes the XML of every row in gridManifestacao into one folder under the configured
        /// export path, one file per note, named by its key.
        /// </summary>
        private void ExportarXml()
        {
            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, LoadXml does not fetch external DTDs or entities referenced by a
            // note's XML.
            xmlDoc.XmlResolver = null;

            // A null or empty export path stops here, before any folder is created.
            if (POJOS.ConfiguracaoSistema.CaminhoExportacaoXml == "" || POJOS.ConfiguracaoSistema.CaminhoExportacaoXml == null)
            {
                MessageBox.Show("Favor configurar o caminho de exportarção!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            try
            {
                if (MessageBox.Show("Confirmar a Exportação dos XML's ? ", "Diamante Retaguarda", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes && gridManifestacao.RowCount > 0)
                {
                    // The folder name is "nfe-entrada_" followed by the ctl_data_inicial text with
                    // slashes removed, appended twice with an underscore between.
                    string caminho = POJOS.ConfiguracaoSistema.CaminhoExportacaoXml + "\\nfe-entrada_" + ctl_data_inicial.Text.Replace("/", "") + "_" + ctl_data_inicial.Text.Replace("/", "");

                    // The base path is created before the dated subfolder inside it.
                    UteisForms.CriarPasta(POJOS.ConfiguracaoSistema.CaminhoExportacaoXml);
                    UteisForms.CriarPasta(caminho);

                    foreach (DataGridViewRow dr in gridManifestacao.Rows)
                    {
                        object xml = dr.Cells["xml_envio"].Value;
                        string lcChaveNfe = dr.Cells["chave_nfe"].Value.ToString();

                        // Rows with an empty xml_envio are skipped. The key cell becomes the file
                        // name, and Save overwrites an existing file with that name.
                        if (xml.ToString() != "")
                        {
                            string Xml_env = xml.ToString();

                            if (Xml_env != "")
                            {
                                string caminhoArquivo = caminho + "\\" + lcChaveNfe + ".xml";
                                // A row whose XML fails to parse throws and ends the loop. Files
                                // already written stay, and the success message is not shown.
                                xmlDoc.LoadXml(Xml_env);
                                xmlDoc.Save(caminhoArquivo);
                            }
                        }
                    }

                    MessageBox.Show("Notas Exportadas com sucesso", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception Er)
            {
                MessageBox.Show("Visualização não efetuada , Motivo :  " + Er.Message);
            }
        }

        /// <summary>
        /// Aprova manualmente a nota que está na manifestação
        /// </summary>
        private void aprovarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Approves the selected note. It clears the associated product list, begins a
            // transaction, lets AtualizarSituacao("A") do the update and commits. It then offers a
            // pre-launch built from the approved XML.
            ListaProdutosAssociados.Clear();
            conexaoSQL_TRAN = new ConexaoSql();
            try
            {
                using (conn_TRAN = conexaoSQL_TRAN.Open())
                {
                    // Cleared before AtualizarSituacao so the check after Commit only sees XML set
                    // during this approval.
                    XmlEnvioAprovado = "";

                    tran = conn_TRAN.BeginTransaction(IsolationLevel.ReadCommitted);

                    // A false result leaves the using block without reaching Commit.
                    if (!AtualizarSituacao("A"))
                    {
                        return;
                    }
                    // Committed before the pre-launch question, so the approval is stored whether
                    // or not the user goes on.
                    tran.Commit();

                    if (XmlEnvioAprovado != "")
                    {
                        if (MessageBox.Show("Deseja fazer o Pré-Lançamento da Nota?", "Diamante Retaguarda", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                        {
                            XmlDocument xDoc = new XmlDocument();
                            xDoc.XmlResolver = null;
                            // The approved XML is parsed here; a parse failure goes to the catch,
                            // where iErro decides which message is shown.
                            xDoc.LoadXml(XmlEnvioAprovado);
                            PreLancamento(xDoc);
                            Dados.SelectedTab = tabPreLancamento;

                            // Cleared after use so a later approval cannot pick up this note's
                            // XML.
                            XmlEnvioAprovado = "";
                        }
                    }
                    else
                    {
                        MessageBox.Show("XML vazio refaça o download do xml !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
            catch (Exception et)
            {
                // When iErro is 0, every failure, database ones included, is reported as a corrupt
                // XML to download again. Other values show the exception text.
                if (iErro == 0)
                    MessageBox.Show("Arquivo XML corrompido. \nfaça o download do XML, novamente.", "A T E N Ç Ã O ", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                else
                    MessageBox.Show(et.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void button2_Click_1(object sender, EventArgs e)
        {
            // The wait screen covers the whole search, and the finally block closes it even when
            // the search throws.
            SplashScreenManager.Show<FrmWait>(false);
            try
            {
                BuscarNotasManifestacaoAcbr(0);
                // The label is refreshed from CarregaUltimoNsu after the search, so it reflects
                // the NSU stored by the insert loop.
                lblUltimoNsu.Text = CarregaUltimoNsu();
            }
            finally
            {
                SplashScreenManager.Close(false);
            }
        }

        #region Manifestação NFE
   
        /// <summary>
        /// Opens the connection and the transaction that CarregaNotasAcbr uses through the tran
        /// field, commits, then refreshes the grid with PesquisaManifestacao. Exceptions from the
        /// insert loop in CarregaNotasAcbr arrive here, skipping both Commit and the refresh.
        /// </summary>
        private void BuscarNotasManifestacaoAcbr(int TipoPesquisa)
        {
            try
            {
                conexaoSQL_TRAN = new ConexaoSql();
                using (conn_TRAN = conexaoSQL_TRAN.Open())
                {
                    tran = conn_TRAN.BeginTransaction(IsolationLevel.ReadCommitted);

                    CarregaNotasAcbr(TipoPesquisa);

                    tran.Commit();
                }
                PesquisaManifestacao();

            }
            catch (Exception er)
            {
                SplashScreenManager.Close(false);
                MessageBox.Show(er.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Queries the distribution service and stores the returned notes. TipoPesquisa 0 continues
        /// from the stored last NSU; any other value uses the NSU typed in clt_nsu, or "0" when
        /// that box is empty. A key in ctl_chave_nfe takes priority over either NSU path.
        /// </summary>
        private void CarregaNotasAcbr(int TipoPesquisa)
        {
            bool bErro = false;
            // The wrapper's static ArrayNotas list is replaced before the query; the insert loop
            // below reads the notes from that list, not from ret.
            UteisNFeAcbr.ArrayNotas = new ArrayList();            

            try
            {
                if (TipoPesquisa == 0)
                    UltimoNsu = CarregaUltimoNsu();
                else
                {
                    if (clt_nsu.Text != "")
                        UltimoNsu = clt_nsu.Text;
                    else
                        UltimoNsu = "0";
                }

                // ArquivoNSU holds the last NSU queried, and its write time records when; together
                // they throttle repeated queries.
                string nsu = UteisForms.LerArquivoTXT(ArquivoNSU);

                // Querying the same NSU again within 60 minutes, by server time, warns and
                // returns. Example: a file written 25 minutes earlier gives TotalMinutes 25 and is
                // blocked, while at 61 the query proceeds. A different NSU passes at once.
                if (UltimoNsu == nsu)
                {
                    if (File.Exists(ArquivoNSU))
                    {
                        string d = File.GetLastWriteTime(ArquivoNSU).ToString();
                        TimeSpan tm = UteisForms.DataServidor() - Convert.ToDateTime(d);

                        // libera pesquisa após 1 hora ...
                        if (tm.TotalMinutes < 60)
                        {
                            MessageBox.Show("Evite consumo indevido !\nEste NSU já foi consulta na base da sefaz há " + tm.TotalMinutes.ToString() + " minutos \nRealize a próxima consulta após completar 60min. !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }

                lblUltimoNsu.Text = UltimoNsu;

                POJOS.DadoNFeRetorno ret = null;

                // A query by key never reaches the NSU file update below.
                if (ctl_chave_nfe.Text != "")
                {
                    UteisNFeAcbr uteisNFeAcbr = new UteisNFeAcbr();

                    UteisForms.ArquivoLog(ArquivoMensagem,"manifestacao_on_load : uNFe.DistribuicaoDFePorChaveNFe chave: " + ctl_chave_nfe.Text);
                    ret = uteisNFeAcbr.DistribuicaoDFePorChaveNFe(ctl_chave_nfe.Text,0);
                }
                else
                {
                    UteisNFeAcbr uteisNFeAcbr = new UteisNFeAcbr();
                    UteisForms.ArquivoLog(ArquivoMensagem, "manifestacao_on_load : uNFe.DistribuicaoDFe : nsu " + UltimoNsu);

                    // A non-zero NSU uses DistribuicaoDFe for TipoPesquisa 0 and
                    // DistribuicaoDFeNSU otherwise; NSU "0" always uses DistribuicaoDFe.
                    if (UltimoNsu != "0")
                    {
                        if (TipoPesquisa == 0)
                            ret = uteisNFeAcbr.DistribuicaoDFe(UltimoNsu, "");
                        else
                            ret = uteisNFeAcbr.DistribuicaoDFeNSU(UltimoNsu);
                    }
                    else
                    {
                        ret = uteisNFeAcbr.DistribuicaoDFe(UltimoNsu, "");
                    }
                    // The file is written right after the call and before the status check, so a
                    // failed query also starts the 60-minute wait.
                    UteisForms.GravaArquivoTxt(ArquivoNSU, UltimoNsu);
                }

                // A null result and any status other than "138" return from the method entirely.
                // That skips the insert loop and the resets at the end, so UltimoNsu and
                // ArrayNotas keep their values.
                if (ret == null)
                {
                    UteisForms.ArquivoLog(ArquivoMensagem,"manifestacao_on_load : ret == null");
                    return;
                }

                if (ret.cStat != "138")
                {
                    SplashScreenManager.Close(false);
                    MessageBox.Show(ret.cStat + " - " + ret.Motivo, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            catch (Exception er)
            {
                // After an exception, bErro skips the insert loop, but the reset lines at the end
                // still run.
                SplashScreenManager.Close(false);
                bErro = true;
                MessageBox.Show(er.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }

            if (!bErro)
            {
                // This loop runs outside the try. An exception from InsereRegistro, AtualizarXml
                // or the NSU conversion therefore propagates to the caller's catch before its
                // Commit.
                foreach (POJOS.ManifestacaoNota manifestacaoNota in UteisNFeAcbr.ArrayNotas)
                {
                    POJOS.ManifestacaoNota manifestacaoNota1 = new POJOS.ManifestacaoNota();

                    manifestacaoNota1.chave_nfe = manifestacaoNota.chave_nfe;
                    manifestacaoNota1.cpfcnpj_emitente = manifestacaoNota.cpfcnpj_emitente;
                    manifestacaoNota1.razao_social = manifestacaoNota.razao_social;
                    manifestacaoNota1.ie = manifestacaoNota.ie;
                    manifestacaoNota1.tipo_operacao = "Entrada";
                    manifestacaoNota1.valor_nf = manifestacaoNota.valor_nf;
                    manifestacaoNota1.data_emissao = manifestacaoNota.data_emissao;
                    manifestacaoNota1.numero_nota = manifestacaoNota.numero_nota;
                    manifestacaoNota1.serie = manifestacaoNota.serie;
                    manifestacaoNota1.usuario_cadastro_id = POJOS.ConfigRetaguarda.IdUsuario;
                    manifestacaoNota1.nsu = manifestacaoNota.nsu;
                    manifestacaoNota1.empresa_id = UteisEmpresa.IdEmpresa;

                    // Notes whose emitter document equals the company's own CNPJ are not stored.
                    if (manifestacaoNota.cpfcnpj_emitente != UteisEmpresa.Cnpj)
                    {
                        InsereRegistro(manifestacaoNota1, tran);
                        UteisForms.ArquivoLog(ArquivoMensagem, "manifestacao_on_load : inseriu chave: " + manifestacaoNota1.chave_nfe);

                        AtualizarXml(manifestacaoNota.XML, manifestacaoNota1.chave_nfe, tran);
                        // lblUltimoNsu is not changed inside the loop, so every note is compared
                        // with the starting NSU. With label 100, notes with NSU 101 and 103 both
                        // call AtualizarUltimoNSU, in list order. An empty NSU is caught by the
                        // first test before any conversion.
                        if (manifestacaoNota.nsu != "" && Convert.ToInt32(lblUltimoNsu.Text) < Convert.ToInt32(manifestacaoNota.nsu))
                        {
                            AtualizarUltimoNSU(manifestacaoNota.nsu, manifestacaoNota1.chave_nfe,tran);
                            UteisForms.ArquivoLog(ArquivoMensagem, "manifestacao_on_load : inseriu AtualizarUltimoNSU: " + manifestacaoNota1.nsu);
                        }
                    }
                }
            }

            // Reset so the next call starts again from CarregaUltimoNsu or the text box.
            UltimoNsu = "";
            UteisNFeAcbr.ArrayNotas = new ArrayList();
        }
        #endregion

        /// <summary>
        /// Reuses the menu handler, which ignores both of its arguments.
        /// </summary>
        private void btnCadastroAutomatico_Click(object sender, EventArgs e)
        {
            cadastrarProdutoAutomáticoToolStripMenuItem_Click(null, null);
        }

        /// <summary>
        /// Routes the button to the import menu handler with null arguments.
        /// </summary>
        private void btnImportarXml_Click(object sender, EventArgs e)
        {
            importarXMLToolStripMenuItem_Click(null, null);
        }

        private void CienciaNotaFiscal(string chaveNota)
        {            
            // Passes 210210, the key and two empty strings to ManifestacaoNota. On a non-null
            // result, it blocks the UI thread for tempo_download_manifestacao milliseconds. A null
            // result returns at once, with only the first log entry written.
            UteisNFeAcbr uteisNFeAcbr = new UteisNFeAcbr();

            UteisForms.ArquivoLog(ArquivoMensagem," Ciencia Nota Fiscal: uNFe.DistribuicaoDFePorChaveNFe chave: " + chaveNota);
            var ret = uteisNFeAcbr.ManifestacaoNota(210210, chaveNota, "", "");

            if (ret != null)
            {
                UteisForms.ArquivoLog(ArquivoMensagem,"Ciencia Nota Fiscal: ciencia da operacao: " + chaveNota);
                Thread.Sleep(Convert.ToInt32(POJOS.ConfiguracaoSistema.tempo_download_manifestacao));

            }
        }

        private void CalculaTotais()
        {
            // Counts the rows of gridManifestacao and sums column 9 into the two labels.
            // Convert.ToDecimal turns a null cell into 0, so an empty value adds nothing.
            var valorTotal = 0m;
            var totalRegistro = 0;

            if (gridManifestacao.Rows.Count > 0)
            {
                for (int i = 0; i < gridManifestacao.Rows.Count; i++)
                {
                    totalRegistro++;
                    valorTotal += Convert.ToDecimal(gridManifestacao.Rows[i].Cells[9].Value);
                }
            }
            // The format groups thousands and forces two decimals, with separators taken from the
            // current culture. 1234.5 shows as "1,234.50" with a comma group separator, and an
            // empty grid shows "0.00" and "0".
            lblValorTotal.Text = valorTotal.ToString("##,###,##0.00");
            lblTotalReg.Text = totalRegistro.ToString();
        }
    }
}
