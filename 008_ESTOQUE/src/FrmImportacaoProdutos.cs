/*
 * Exports product groups and products from the database to semicolon-separated text files under
 * the application's tabelas folder, or reads those files back and inserts or updates each record,
 * depending on which radio button is checked. The Confirm button starts timer1 and
 * backgroundWorker1; DoWork asks for confirmation and then runs either the import path (groups,
 * then products) or the export path (products, then groups). Export loops write progress into the
 * shared Mensagem field, which timer1_Tick copies into the status label, while the import loops
 * set the label text directly. Before each record save, ConexaoSql.DesativarAutoIncrementoPM is
 * set to true; it is set back to false after a completed product import and when the Sair button
 * closes the form.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using System.Windows.Forms;
using BLL;
using DAO;
using DB;
using POJOS;
using UTEIS;

namespace ESTOQUE
{
    public partial class FrmImportacaoProdutos : Form
    {
        /// <summary>
        /// Saves each imported product in CadastrarProdutoAutomatico.
        /// </summary>
        private readonly ProdutoBll produtoBll = new ProdutoBll();
        /// <summary>
        /// Saves each imported group in CadastrarGrupos.
        /// </summary>
        private readonly GrupoBll bll = new GrupoBll();
        /// <summary>
        /// Progress text shared between the export loops, which run on the worker thread, and
        /// timer1_Tick, which shows it; setting it to an empty string blanks the status label on
        /// the next tick.
        /// </summary>
        private string Mensagem = "";
        private readonly AjusteApuracaoBll bllAjusteApuracao = new AjusteApuracaoBll();
        private readonly CreditoPisCofinsBll bllTipoCreditoPisCofins = new CreditoPisCofinsBll();
        private readonly string LogImportacao = Application.StartupPath + @"\LogImportacao.txt";
        /// <summary>
        /// Group file layout: one line per group, holding grupo_id and nome_grupo separated by a
        /// semicolon.
        /// </summary>
        private readonly string ArqGrupo = Application.StartupPath + @"\tabelas\tab_grupo.txt";
        /// <summary>
        /// Product file layout: 24 semicolon-separated fields per line, at indexes 0 to 23, written
        /// by ExportarProdutos and read back by position in ImportaProduto, so the two must keep
        /// the same order.
        /// </summary>
        private readonly string ArqProduto = Application.StartupPath + @"\tabelas\tab_produto.txt";
        public FrmImportacaoProdutos()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Enables the timer before starting the worker so progress appears at once;
        /// RunWorkerCompleted disables it again. A second click while the worker is still busy
        /// makes RunWorkerAsync throw InvalidOperationException, because a BackgroundWorker runs
        /// only one job at a time.
        /// </summary>
        void btnAtualizar_Click(object sender, EventArgs e)
        {
            timer1.Enabled = true;
            backgroundWorker1.RunWorkerAsync();
        }

        /// <summary>
        /// Writes every group returned by GrupoDAO as one line of ArqGrupo. Exceptions are caught
        /// and shown in a message box rather than rethrown, so the worker still reports success to
        /// RunWorkerCompleted.
        /// </summary>
        void ExportarGrupos()
        {
            try
            {
                // Required because GerarTXT appends to a file that already exists; without the
                // delete, a second export would add its lines after the first export's lines.
                ApagaArquivo(ArqGrupo);
               
                var conexao = new ConexaoSql();              

                using (SqlConnection SQL = conexao.Open())
                {
                    var grupoDao = new GrupoDAO(SQL);
                    int i = 0;
                    foreach (var reg in grupoDao.TodosRegistros(""))
                    {
                        // For example, group 5 named Bebidas becomes the line "5;Bebidas".
                        var Linha = reg.grupo_id.ToString()+";"+reg.nome_grupo;

                        GerarTXT(ArqGrupo, Linha);

                        // The counter is zero-based, so the third group, with id 7, shows
                        // "Processando o Grupo - 7   2".
                        Mensagem = "Processando o Grupo - "+reg.grupo_id+"   " + i;
                        i++;

                    }
                    conexao.Close();
                    // Cleared so the next timer tick blanks the status label.
                    Mensagem = "";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Same pattern as ExportarGrupos, applied to products and written to ArqProduto. Failures
        /// are shown in a message box and do not reach RunWorkerCompleted.
        /// </summary>
        void ExportarProdutos()
        {
            try
            {
                ApagaArquivo(ArqProduto);

                var conexao = new ConexaoSql();
                
                using (SqlConnection SQL = conexao.Open())
                {
                    var produtoDao = new ProdutoDAO(SQL);
                    int i = 0;
                    foreach (Produto p in produtoDao.TodosRegistros(""))
                    {
                        // Field order: 0 id, 1 EAN, 2 reference, 3 name, 4 NCM, 5 CEST, 6 to 8
                        // cost-side aliquota, PIS/COFINS type and nature code, 9 and 10 SPED
                        // codes, 11 trunca_arredonda, 12 IPPT, 13 grupo_id, 14 and 15 minimum and
                        // ideal stock, 16 notes, 17 to 21 supplier costs, net cost, final cost and
                        // sale price, 22 and 23 unit ids. Decimals are written with the current
                        // culture by ToString() and parsed with it by Convert.ToDecimal, so the
                        // exporting and importing machines need the same decimal separator.
                        var Linha = p.produto_id.ToString() + ";" 
                            + p.ean_principal + ";" 
                            + p.referencia + ";" 
                            + p.nome_produto + ";" 
                            + p.ncm + ";" 
                            + p.cest + ";" 
                            + p.ProdutoCusto.aliquota_ecf_id.ToString() + ";"
                            + p.ProdutoCusto.tipo_piscofins_id.ToString() + ";"
                            + p.ProdutoCusto.cod_natureza_receita + ";"
                            + p.cod_genero_sped + ";"
                            + p.cod_tipo_produto_sped + ";"
                            + p.trunca_arredonda + ";"
                            + p.IPPT + ";"
                            + p.grupo_id.ToString() + ";"
                            + p.estoque_minimo.ToString() + ";"
                            + p.estoque_ideal.ToString() + ";"
                            + p.observacao + ";"
                            + p.ProdutoCusto.custo_fornecedor1.ToString() + ";"
                            + p.ProdutoCusto.custo_fornecedor2.ToString() + ";"
                            + p.ProdutoCusto.custo_liquido.ToString() + ";"
                            + p.ProdutoCusto.custo_final.ToString() + ";"
                            + p.ProdutoCusto.preco_venda.ToString() + ";"
                            + p.unidade_medida_id.ToString() + ";"
                            + p.unidade_medida_ult_compra_id.ToString();
                                                 

                        GerarTXT(ArqProduto, Linha);

                        // Only a running count is shown here, for example "Processando o Produto -
                        // 0" for the first product.
                        Mensagem = "Processando o Produto - " + i;
                        i++;

                    }
                    conexao.Close();
                    Mensagem = "";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Does nothing when ArqProduto is absent. Each line is parsed into a Produto with a
        /// ProdutoCusto, looked up by EAN to choose between "alterar" and "incluir", and then
        /// passed to CadastrarProdutoAutomatico. Any exception is rethrown, so it ends DoWork and
        /// sets e.Error.
        /// </summary>
        private void ImportaProduto()
        {
            if (File.Exists(ArqProduto))
            {
                try
                {
                    using (var reader = new StreamReader(ArqProduto, Encoding.Default)) //abre o arquivo para importacao
                    {
                        string[] Fields;
                        string EAN;
                        string linha;
                        var i = 0;
                        while ((linha = reader.ReadLine()) != null)
                        {
                            // A line with fewer than 24 fields throws IndexOutOfRangeException at
                            // the first missing index. A non-numeric value in an integer or
                            // decimal field throws FormatException. Either exception stops the
                            // import, and rows saved before it stay saved.
                            Fields = linha.Split(';');

                            var produto_id = Fields[0].ToString();

                            EAN = Fields[1].ToString();

                            // The discount fields take fixed values here because the file does not
                            // carry them.
                            var produto = new Produto
                            {                               
                                tipo_desconto_por_quantidade = "M",
                                quantidade_limite_desconto_por_quantidade = 0,
                                produto_id = Convert.ToInt32(Fields[0].ToString()),
                                ean_principal = Fields[1].ToString(),
                                referencia = Fields[2].ToString(),
                                nome_produto = Fields[3].ToString(),
                                ncm = Fields[4].ToString(),
                                cest = Fields[5].ToString(),
                                cod_genero_sped = Fields[9].ToString(),
                                cod_tipo_produto_sped = Fields[10].ToString(),
                                trunca_arredonda = Fields[11].ToString(),
                                IPPT = Fields[12].ToString(),
                                grupo_id = Convert.ToInt32(Fields[13].ToString()),
                                estoque_minimo = Convert.ToDecimal(Fields[14].ToString()),
                                estoque_ideal = Convert.ToDecimal(Fields[15].ToString()),
                                observacao = Fields[16].ToString()
                            };
                            // empresa_id comes from the current company, so the imported cost data
                            // is attached to the company running the import, not to the one that
                            // exported it.
                            var CusFinal = new ProdutoCusto
                            {
                                aliquota_ecf_id = Convert.ToInt32(Fields[6].ToString()),
                                tipo_piscofins_id = Convert.ToInt32(Fields[7].ToString()),
                                cod_natureza_receita = Fields[8].ToString(),
                                custo_fornecedor1 = Convert.ToDecimal(Fields[17].ToString()),
                                custo_fornecedor2 = Convert.ToDecimal(Fields[18].ToString()),
                                custo_liquido = Convert.ToDecimal(Fields[19].ToString()),
                                custo_final = Convert.ToDecimal(Fields[20].ToString()),
                                preco_venda = Convert.ToDecimal(Fields[21].ToString()),
                                empresa_id = UteisEmpresa.IdEmpresa
                                
                            };
                            produto.ProdutoCusto = CusFinal;    
                            produto.unidade_medida_id = Convert.ToInt32(Fields[22].ToString());
                            produto.unidade_medida_ult_compra_id = Convert.ToInt32(Fields[23].ToString());

                            string acao = "";
                            // Existence is decided by EAN, not by the id in field 0. A result of
                            // 0, which VerificaProduto also returns on any lookup error, leads to
                            // "incluir".
                            if (VerificaProduto(EAN) > 0)
                            {
                                acao = "alterar";
                            }
                            else
                            {
                                acao = "incluir";
                            }
                            
                            // The returned id is ignored. Save errors are shown inside
                            // CadastrarProdutoAutomatico and the loop moves on to the next line.
                            CadastrarProdutoAutomatico(produto, acao);

                            toolStripStatusLabel1.Text = "Importação de Produtos..  " + i;
                            i++;
                        }
                    }

                    // Reached only when every line has been processed; if a line throws, the flag
                    // stays true until btnSair_Click clears it.
                    ConexaoSql.DesativarAutoIncrementoPM = false;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }
        
        /// <summary>
        /// Reads ArqGrupo line by line and saves each group, choosing "alterar" when a group with
        /// the same id already exists and "incluir" otherwise. Does nothing when the file is
        /// absent, and rethrows any exception to DoWork.
        /// </summary>
        void ImportaGrupo()
        {
            if (File.Exists(ArqGrupo))
            {
                try
                {
                    using (var reader = new StreamReader(ArqGrupo, Encoding.Default)) //abre o arquivo para importacao
                    {
                        string[] Fields;
                        string linha;
                        var i = 0;
                        while ((linha = reader.ReadLine()) != null)
                        {
                            Fields = linha.Split(';');

                            var grupo_id = Fields[0].ToString();
                            var grupo = new Grupo
                            {
                                grupo_id = Convert.ToInt32(Fields[0].ToString()),
                                nome_grupo = Fields[1].ToString(),
                            };
                            // Rows with an id of zero or less are skipped without being counted.
                            // For example, "0;Geral" is ignored, and the label counter advances
                            // only for saved rows.
                            if (grupo.grupo_id > 0)
                            {
                                var getExistente = VerificaGrupo(grupo.grupo_id);
                                var acao = "";
                                if (getExistente > 0)
                                {
                                    acao = "alterar";
                                }
                                else
                                {
                                    acao = "incluir";
                                }

                                // The status label is set from the worker thread here, unlike the
                                // export path, which goes through Mensagem and the timer.
                                CadastrarGrupos(grupo, acao);
                                toolStripStatusLabel1.Text = "Importação de Grupos ..  " + i;
                                i++;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Completes a Grupo for saving. Only "alterar" gets the alteration date from the server
        /// and the alteration user. Both actions get the registering user, the current company,
        /// zero margins and "N" for exiber_cardapio, so an update overwrites any margins already
        /// stored.
        /// </summary>
        void CadastrarGrupos(Grupo grupo, string acao)
        {

            switch (acao)
            {
                case "alterar":
                    grupo.data_ultima_alteracao = UteisForms.DataServidor();
                    grupo.usuario_alteracao_id = ConfigRetaguarda.IdUsuario;
                    break;

            }

            grupo.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;
            grupo.empresa_id = UteisEmpresa.IdEmpresa;
            grupo.margem_maxima = 0;
            grupo.margem_minima = 0;
            grupo.margem_padrao = 0;
            grupo.exiber_cardapio = "N";
            
           

            // Clears the shared error text so a message left by an earlier save is not mistaken
            // for one from this save.
            MsgErroException.MensagemException = "";
            // Set to true before every save; ImportaProduto and btnSair_Click are the places that
            // set it back to false.
            ConexaoSql.DesativarAutoIncrementoPM = true;         
            bll.SalvarRegistro(grupo, acao, this, Name);
           
        }

        /// <summary>
        /// Builds a fresh Produto from only part of the parsed row and saves it with the given
        /// action. It returns the product id on success and 0 when anything throws; the error is
        /// shown in a message box instead of being propagated. Several file values are replaced by
        /// fixed values here: trunca_arredonda becomes "A", IPPT becomes "T", custo_final becomes
        /// 0, and cod_tipo_produto_sped ends up as the SPED genre code.
        /// </summary>
        int CadastrarProdutoAutomatico(Produto prod, string acao)
        {
            var codProduto = new Produto();
            int CodigoProudto = 0;
            try
            {
                codProduto.tipo_desconto_por_quantidade = prod.tipo_desconto_por_quantidade;
                codProduto.quantidade_limite_desconto_por_quantidade = prod.quantidade_limite_desconto_por_quantidade;
                codProduto.produto_id = prod.produto_id;
                codProduto.categoria_id = 0;
                codProduto.cod_genero_sped = prod.cod_genero_sped;
                codProduto.cod_tipo_produto_sped = "00";
                codProduto.unidade_medida_id = prod.unidade_medida_id;
                codProduto.unidade_medida_ult_compra_id = prod.unidade_medida_ult_compra_id;
                codProduto.estoque_grade = "N";
                codProduto.metro_cubico = 0;
                codProduto.altura = 0;
                codProduto.largura = 0;
                codProduto.comprimento = 0;
                codProduto.produto_notavel = "N";

                // The fiscal codes are chosen from aliquota_ecf_id. For 11, CFOP entrada 1403,
                // saida NF-e 5403, saida NFC-e 5405 and CST 060 on both sides. For 10 and 12, CFOP
                // 1102/5102/5102 with cst_saida "00". Any other id gets the same CFOPs but
                // cst_saida "000". For example, an id of 3 takes the final else branch.
                if (prod.ProdutoCusto.aliquota_ecf_id == 11)
                {
                    codProduto.cfop_entrada = "1403";
                    codProduto.cfop_saida_nfe = "5403";
                    codProduto.cfop_saida_nfce = "5405";                    
                    codProduto.cst_entrada = "060";
                    codProduto.cst_saida = "060";
                }
                else if (prod.ProdutoCusto.aliquota_ecf_id == 12)
                {
                    codProduto.cfop_entrada = "1102";
                    codProduto.cfop_saida_nfe = "5102";
                    codProduto.cfop_saida_nfce = "5102";                   
                    codProduto.cst_entrada = "000";
                    codProduto.cst_saida = "00";
                }
                else if (prod.ProdutoCusto.aliquota_ecf_id == 10)
                {
                    codProduto.cfop_entrada = "1102";
                    codProduto.cfop_saida_nfe = "5102";
                    codProduto.cfop_saida_nfce = "5102";                    
                    codProduto.cst_entrada = "000";
                    codProduto.cst_saida = "00";                    
                }
                else
                {
                    codProduto.cfop_entrada = "1102";
                    codProduto.cfop_saida_nfe = "5102";
                    codProduto.cfop_saida_nfce = "5102";
                    codProduto.cst_entrada = "000";
                    codProduto.cst_saida = "000";
                }

                codProduto.codigo_anp = "";

                codProduto.fornecedor_id = 0;
                codProduto.fabricante_id = 0;
                codProduto.produto_localizacao_id = 0;
                codProduto.validade_balanca = 0;
                codProduto.secao_id = 0;
                codProduto.grupo_tributacao_id = 0;
                codProduto.subgrupo_id = 0;
                codProduto.enquadramento_ipi = 0;
                codProduto.tipo_ipi_id = 0;
                codProduto.tipo_ipi_id = 0;
                codProduto.enquadramento_ipi = 0;
                codProduto.quantidade_desconto = 0;
                codProduto.desconto_por_quantidade = 0;
                codProduto.ncm_excecao = "";
                codProduto.desconto_maximo_venda = 0;
                codProduto.nome_produto = prod.nome_produto;
                codProduto.ean_principal = prod.ean_principal;
                codProduto.secao_id = 0;
                codProduto.grupo_id = prod.grupo_id;
                codProduto.subgrupo_id = 0;
                codProduto.categoria_id = 0;
                codProduto.grupo_tributacao_id = 0;
                codProduto.ncm = prod.ncm;
                codProduto.cod_genero_sped = prod.cod_genero_sped;
                codProduto.cod_tipo_produto_sped = prod.cod_genero_sped;
                codProduto.referencia = prod.referencia;
                codProduto.cest = prod.cest;
                codProduto.fornecedor_id = 0;
                codProduto.fabricante_id = 0;
                codProduto.produto_localizacao_id = 0;
                codProduto.validade_balanca = 0;
                codProduto.peso = 0;
                codProduto.aliquota_FCP = 0;
                codProduto.custo_medio = 0;
                codProduto.pauta_fiscal = 0;
                codProduto.estoque_minimo = prod.estoque_minimo;
                codProduto.estoque_ideal = prod.estoque_ideal;
                codProduto.observacao = prod.observacao;

                codProduto.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;
                codProduto.inativo = "N";
                codProduto.permitir_alteracao_pv_pdv = "N";
                codProduto.permitir_alteracao_descricao_pdv = "N";
                codProduto.produto_anvisa = "N";
                codProduto.nao_listar_tabela_preco = "N";
                codProduto.produto_kit = "N";
                codProduto.produto_balanca = "N";
                codProduto.produto_acabado = "N";
                codProduto.produto_uso = "N";
                codProduto.brinde = "N";
                codProduto.ler_peso = "N";
                codProduto.trunca_arredonda = "A"; //default arredondar.
                codProduto.IPPT = "T";
                codProduto.foto = null;
                codProduto.Origem = "";
                codProduto.caminhoFoto = "";

                var item = new ProdutoCusto();
                item.empresa_id = UteisEmpresa.IdEmpresa;
                item.cod_natureza_receita = prod.ProdutoCusto.cod_natureza_receita;
                item.tipo_piscofins_id = prod.ProdutoCusto.tipo_piscofins_id;
                item.aliquota_ecf_id = prod.ProdutoCusto.aliquota_ecf_id;
                item.nf_entrada_id = 0;
                item.qte_emb = 0;
                item.custo_fornecedor1 = prod.ProdutoCusto.custo_fornecedor1;
                item.desconto = 0;
                item.quantidade = 0;
                item.nf_entrada_id = 0;
                item.custo_fornecedor2 = prod.ProdutoCusto.custo_fornecedor2;
                item.icms_credito = 0;
                item.pis_credito = 0;
                item.cofins_credito = 0;
                item.valor_frete = 0;
                item.valor_ipi = 0;

                item.despesa_financeira = 0;
                item.valor_despesas = 0;
                item.valor_seguro = 0;
                item.valor_antecipacaoparcial = 0;
                item.valor_st = 0;
                item.valor_bonificacao = 0;
                item.custo_liquido = prod.ProdutoCusto.custo_liquido;
                // The three ConfiguracaoSistema values are converted with the current culture, and
                // a failed conversion jumps to the catch block, so the product is not saved. For
                // ContribuicaoSocial, '%' is first replaced with a space, turning "9%" into "9 ",
                // which Convert.ToDecimal accepts as 9 because trailing white space is allowed.
                item.despesa_operacional = Convert.ToDecimal(ConfiguracaoSistema.DespesaOperacional);
                item.simples_nacional = 0;
                item.icms_debito = 0;
                item.ipi_debito = 0;
                item.iss_debito = 0;
                item.pis_debito = 0;
                item.cofins_debito = 0;
                item.ir_debito = Convert.ToDecimal(ConfiguracaoSistema.IrDebito);
                item.cs_debito = Convert.ToDecimal(ConfiguracaoSistema.ContribuicaoSocial.Replace('%', ' '));
                item.comissao_debito = 0;
                item.custo_final = 0;
                item.margem_lucro1 = 0;
                item.margem_lucro2 = 0;
                item.markup = 0;
                item.preco_venda = prod.ProdutoCusto.preco_venda;
                item.preco_venda2 = 0;
                item.preco_venda3 = 0;
                item.preco_venda4 = 0;
                item.preco_venda5 = 0;
                item.preco_minimo = 0;
                item.preco_atacado = 0;
                item.mva = 0;
                item.reducao_base_calculo = 0;
                item.preco_especial = 0;
                item.Icms_Credito_Mva = 0;
                item.Icms_Debito_Mva = 0;
                item.Base_Calculo_St_Mva = 0;
                item.Valor_St_Mva = 0;
                item.data_compra = null;
                codProduto.ProdutoCusto = item;

                // The final values of this object are the ones assigned last: the ids and qte_emb
                // end as 0 and farmacia_popular as "N".
                var medicamentoDAO = new ProdutoMedicamento();
                medicamentoDAO.laboratorio_id = -1;
                medicamentoDAO.unidade_medida_id = -1;
                medicamentoDAO.substancia_id = -1;
                medicamentoDAO.qte_emb = 0;

                medicamentoDAO.uso_medicamento = 0;
                medicamentoDAO.registro_ms = "";
                medicamentoDAO.classe_terapeutica = "";
                medicamentoDAO.laboratorio_id = 0;
                medicamentoDAO.unidade_medida_id = 0;
                medicamentoDAO.principio_ativo = "";
                medicamentoDAO.substancia_id = 0;
                medicamentoDAO.qte_emb = 0;
                medicamentoDAO.valor_comprimido = 0;
                medicamentoDAO.farmacia_popular = "N";
                medicamentoDAO.uso_medicamento = 0;

                codProduto.ProdutoMedicamento = medicamentoDAO;

                // The nutritional row is passed to SalvarRegistro separately, keyed by the product
                // id read from the file.
                var Nutricional = new ProdutoTabelaNutricional();
                Nutricional.produto_id = codProduto.produto_id;
                Nutricional.quantidade = 0;
                Nutricional.valor_energetico = 0;
                Nutricional.unidade_porcao = "-1";
                Nutricional.valor_energetico = 0;
                Nutricional.proteinas = 0;
                Nutricional.carboidratos = 0;
                Nutricional.gorduras_saturadas = 0;
                Nutricional.gorduras_totais = 0;
                Nutricional.gorduras_trans = 0;
                Nutricional.fibra_alimentar = 0;
                Nutricional.sodio = 0;

                // Cleared before the save so the catch block can tell whether the save layer
                // filled in its own message.
                MsgErroException.MensagemException = "";
                ConexaoSql.DesativarAutoIncrementoPM = true;
                produtoBll.SalvarRegistro(codProduto, acao, this, Name, false, false, "",false, Nutricional);
                // Read after the save from the object passed to SalvarRegistro.
                CodigoProudto = codProduto.produto_id;

            }
            catch (Exception ex)
            {

                // The message box shows MsgErroException.MensagemException when it is set;
                // otherwise it shows the exception's own message.
                string Erro = "";

                if (MsgErroException.MensagemException == "")
                {
                    Erro = ex.Message;
                }

                MessageBox.Show(MsgErroException.MensagemException + "\n" + Erro, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return CodigoProudto;
        }
       
        /// <summary>
        /// Runs on the UI thread after DoWork ends and stops the timer in both branches. e.Error is
        /// set only by exceptions that escape DoWork, which means the import path. "Atualizado com
        /// sucesso" is therefore also shown when the user answers No or when an export error was
        /// caught and shown earlier.
        /// </summary>
        void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                toolStripStatusLabel1.Text = "Aconteceu um erro durante a execução do processo!";
                timer1.Enabled = false;
                return;
            }
            else
            {
                toolStripStatusLabel1.Text = "";
                timer1.Enabled = false;
                MessageBox.Show("Atualizado com sucesso", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Runs on the worker thread. Both radio buttons are in groupBox1, so at most one of the
        /// two branches runs. On import, groups are loaded before products, whose rows carry a
        /// grupo_id.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            if (MessageBox.Show("Confirma a importação dos registros ? ", "Atenção!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                if (ctl_importar.Checked)
                {
                    ImportaGrupo();                    
                    ImportaProduto();
                    // Clears the text that the timer shows, so the label blanks on the next tick.
                    Mensagem = "";
                }

                if (ctl_exportar.Checked)
                {
                    ExportarProdutos();
                    ExportarGrupos();
                    toolStripStatusLabel1.Text = "";
                }
            }


            // Marks the job as cancelled when a cancellation request is pending; the check comes
            // only after all work has finished.
            if (backgroundWorker1.CancellationPending)
            {
                e.Cancel = true;
                return;
            }

        }

        /// <summary>
        /// Opens a new connection for each call, so an import of N products opens N lookup
        /// connections. Returns the id found for the EAN. On any exception it shows the message and
        /// returns 0, which makes the caller choose "incluir".
        /// </summary>
        int VerificaProduto(string EAN)
        {
            int produtoId = 0;
            try
            {
                
                var conSql = new ConexaoSql();

                using (SqlConnection SQL = conSql.Open())
                {
                    var produtoRetorno = new ProdutoDAO(SQL).Retorna_Id_Produto(EAN);                    
                       produtoId = produtoRetorno;
                    
                }

            }
            catch (Exception exce)
            {
                MessageBox.Show(exce.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return produtoId;
        }

        /// <summary>
        /// Returns the id of the group found with this id, or 0 when LocalizarRegistro returns null
        /// or the lookup throws, either of which leads the caller to choose "incluir".
        /// </summary>
        int VerificaGrupo(int idGrupo)
        {
            int grupoId = 0;
            try
            {

                var conSql = new ConexaoSql();

                using (SqlConnection SQL = conSql.Open())
                {
                    var grupoRetorno = new GrupoDAO(SQL).LocalizarRegistro(idGrupo.ToString());
                    if (grupoRetorno != null)
                    {
                        grupoId = grupoRetorno.grupo_id;
                    }
                }

            }
            catch (Exception exce)
            {
                MessageBox.Show(exce.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return grupoId;
        }

        /// <summary>
        /// Deletes the file only if it exists, so a first export with no earlier file goes on
        /// without error. A failed delete is rethrown and then caught by the calling export method.
        /// </summary>
        private void ApagaArquivo(string Caminho)
        {
            try
            {
                if (File.Exists(Caminho))
                {
                    File.Delete(Caminho);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Opens the file for each line: the first call creates it and writes the line, and later
        /// calls append, so exporting N records costs N open and close cycles. Every line ends with
        /// a newline, which ReadLine relies on during import.
        /// </summary>
        void GerarTXT(string Caminho, string linha)
        {
            try
            {

                if (!File.Exists(Caminho))
                {
                    using (var f = File.Create(Caminho))
                    {
                        using (var sw = new StreamWriter(f))
                        {
                            sw.WriteLine(linha);
                        }
                    }
                }
                else
                {
                    using (var sw = File.AppendText(Caminho))
                    {
                        sw.WriteLine(linha);
                        sw.Close();
                        sw.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }


        }

        private void FrmImportacaoProdutos_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// A WinForms Timer ticks on the UI thread, so this is the only place where the export
        /// path's Mensagem reaches the label. No Interval is set, so the default of 100 ms applies.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            toolStripStatusLabel1.Text = Mensagem;
        }

        /// <summary>
        /// The form has ControlBox set to false, so this button is the way the form closes. It
        /// resets the shared flag before disposing the form.
        /// </summary>
        private void btnSair_Click(object sender, EventArgs e)
        {
            ConexaoSql.DesativarAutoIncrementoPM = false;
            Dispose();
        }
    }

}
