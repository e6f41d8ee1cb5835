/*
 * Copies single records, one table at a time, into the database reached with
 * ConexaoSql.SetarConexao set to "2", and handles stock, item and SPED data for invoices. Each Tab
 * method switches the static setting to "2", opens a connection, asks the table's DAO whether the
 * record's key exists, updates it if found and inserts it otherwise, then sets "1" again.
 * LocalizaTabela reads one record by table name and id over connection "1" and passes it to the
 * matching Tab method. The NFE region posts stock movements for invoice items, copies items and
 * SPED rows under a new invoice id, and creates zeroed cost rows for products that lack one.
 * SetarConexao is static and shared by every method here, so each method sets it before opening a
 * connection and leaves it at a known value afterwards.
 */
using DB;
using System;
using System.Data.SqlClient;
using DAO;
using System.Windows.Forms;


namespace UTEIS
{
    public partial class UteisLocalDB
    {

        #region CADASTROS
        /// <summary>
        /// Upserts a section keyed on secao_id. Errors are logged with the id and then rethrown, so
        /// the caller sees the failure, unlike most Tab methods below.
        /// </summary>
        private static void TabSecao(POJOS.Secao secao)
        {
            try
            {
                // The static setting is read when the connection is opened, so it must be set
                // before Open. Both the success path and the catch put it back to "1" so the next
                // caller starts from a known value.
                ConexaoSql.SetarConexao = "2";
                ConexaoSql conn2 = new ConexaoSql();
                using (SqlConnection conn = conn2.Open())
                {
                    SecaoDAO rm = new SecaoDAO(conn);

                    if (rm.LocalizarRegistro(secao.secao_id) != null) { rm.AtualizarRegistro(secao); }
                    else { rm.InserirRegistro(secao); }
                }
                // The using block has already disposed the SqlConnection that Open returned. Close
                // is then called on the ConexaoSql object that produced it.
                conn2.Close(); 
                ConexaoSql.SetarConexao = "1";
            }
            catch (Exception erro)
            {
                ConexaoSql.SetarConexao = "1";
                UteisForms.ArquivoLog(LogsLocalDbErros, "TabSecao - secao_id:" + secao.secao_id.ToString() + erro.Message.ToString());
                throw erro;
            }
        }

        /// <summary>
        /// Updates only the sale price of an existing product. It opens no connection of its own:
        /// the write goes through the class-level rmProduto_local and tran_local, so it joins
        /// whatever transaction those fields hold when this is called.
        /// </summary>
        private static void TabPrecos(POJOS.Produto prod)
        {
            try
            {
                // A null product returns before the setting is touched, so it stays as the caller
                // left it.
                if (prod == null) { return; };
                ConexaoSql.SetarConexao = "2";
                ProdutoDAO rm = new ProdutoDAO(connLocal);
                // Only produto_id and preco_venda are filled, with preco_venda copied from the
                // product's valor_venda. The other cost fields keep their defaults; for example, a
                // product with valor_venda 12.50 sends only its id and 12.50.
                POJOS.ProdutoCusto objCus = new POJOS.ProdutoCusto();
                objCus.produto_id =  prod.produto_id;
                objCus.preco_venda = prod.valor_venda;
                rmProduto_local.AtualizarPrecoVenda(objCus, null, tran_local);
                ConexaoSql.SetarConexao = "1";
            }
            catch (Exception erro)
            {
                ConexaoSql.SetarConexao = "1";
                UteisForms.ArquivoLog(LogsLocalDbErros, "TabPrecos - Produtoid:" + prod.produto_id.ToString() + erro.Message.ToString());
                throw erro;

            }
        }

        /// <summary>
        /// Upserts a product keyed on produto_id, using LocalizarRegistro_localDB to test whether
        /// it exists. Errors are logged and not rethrown, so a caller such as LocalizaTabela
        /// carries on after a failed product.
        /// </summary>
        private static void TabProdutos(POJOS.Produto prod)
        {
         
            try
            {
                // A null product is skipped quietly. LocalizaTabela relies on this when the
                // product lookup finds nothing.
                if (prod == null) { return; };
                ConexaoSql.SetarConexao = "2";
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    ProdutoDAO rm = new ProdutoDAO(conn);
                    if (rm.LocalizarRegistro_localDB(prod.produto_id, null) != null) { rm.AtualizarRegistro(prod, null); }
                    else { rm.InserirRegistro(prod, null); }
                }
                ConexaoSql.SetarConexao = "1";
            }
            catch (Exception erro)
            {
                ConexaoSql.SetarConexao = "1";
                UteisForms.ArquivoLog(LogsLocalDbErros, "TabProd - Produtoid:" + prod.produto_id.ToString() + erro.Message.ToString());
            }
        }

        /// <summary>
        /// Checks the product against the database reached with setting "1". When the lookup finds
        /// nothing, the product is handed to ExcluiProdutosLocalDB; when it is found, nothing
        /// happens.
        /// </summary>
        private static void ConsultaExclusaoProdutoLocalDb(POJOS.Produto prod)
        {

            try
            {
                if (prod == null) { return; };
                // Unlike the Tab methods, this uses setting "1" for the lookup and also leaves it
                // at "1" afterwards.
                ConexaoSql.SetarConexao = "1";
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    ProdutoDAO rm = new ProdutoDAO(conn);
                    if (rm.LocalizarRegistro_localDB(prod.produto_id, null) == null)
                    {
                        ExcluiProdutosLocalDB(prod);
                    }
                   
                }
                ConexaoSql.SetarConexao = "1";
            }
            catch (Exception erro)
            {
                ConexaoSql.SetarConexao = "1";
                UteisForms.ArquivoLog(LogsLocalDbErros, "TabProd - Produtoid:" + prod.produto_id.ToString() + erro.Message.ToString());
            }
        }

        /// <summary>
        /// Inserts a cost row with no existence check, unlike the other Tab methods. Calling it
        /// twice for the same product issues two inserts, and what happens then is decided by the
        /// DAO and the database.
        /// </summary>
        private static void TabProdutoCusto(POJOS.ProdutoCusto prod)
        {
            try
            {
                if (prod == null) { return; };
                ConexaoSql.SetarConexao = "2";
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    ProdutoDAO rm = new ProdutoDAO(conn);
                    // The null argument is the transaction, so the insert runs on this connection
                    // alone.
                    rm.InserirRegistroProdutoCusto(prod, null);

                }
                ConexaoSql.SetarConexao = "1";
            }
            catch (Exception erro)
            {
                ConexaoSql.SetarConexao = "1";
                UteisForms.ArquivoLog(LogsLocalDbErros, "TabProd - Produtoid:" + prod.produto_id.ToString() + erro.Message.ToString());
            }
        }

        /// <summary>
        /// Upserts a barcode row keyed on the ean value, not on produto_id. Several barcodes of one
        /// product are therefore kept as separate rows.
        /// </summary>
        private static void TabProdutosEan(POJOS.ProdutoEan prod)
        {
            try
            {
                ConexaoSql.SetarConexao = "2";
                ConexaoSql conn2 = new ConexaoSql();
                using (SqlConnection conn = conn2.Open())
                {
                    ProdutoEanDao rm = new ProdutoEanDao(conn);
                    if (rm.LocalizarRegistro(prod.ean, null) != null) { rm.AtualizarRegistro(prod, null); }
                    else { rm.InserirRegistro(prod, null); }

                }
                conn2.Close();
                ConexaoSql.SetarConexao = "1";
            }
            catch (Exception erro)
            {
                ConexaoSql.SetarConexao = "1";
                // The log names the product id even though the lookup used the ean. There is no
                // null guard, so the caller must pass a record.
                UteisForms.ArquivoLog(LogsLocalDbErros, "TabProdEan - Produtoid:" + prod.produto_id.ToString() + erro.Message.ToString());
            }
        }

        /// <summary>
        /// Upserts a promotion keyed on promocao_id. Errors are logged and swallowed. There is no
        /// null guard, so the caller must pass a record.
        /// </summary>
        private static void TabPromocao(POJOS.Promocao prod)
        {
            try
            {
                ConexaoSql.SetarConexao = "2";
                ConexaoSql conn2 = new ConexaoSql();
                using (SqlConnection conn = conn2.Open())
                {
                    PromocaoDAO rm = new PromocaoDAO(conn);
                    if (rm.LocalizarRegistro(prod.promocao_id, null) != null) { rm.AtualizarRegistro(prod); }
                    else { rm.InserirRegistro(prod); }

                }
                conn2.Close();
                ConexaoSql.SetarConexao = "1";
            }
            catch (Exception erro)
            {
                ConexaoSql.SetarConexao = "1";
                UteisForms.ArquivoLog(LogsLocalDbErros, "TabPromocao - id:" + prod.promocao_id.ToString() + erro.Message.ToString());
            }
        }

        /// <summary>
        /// Upserts a product-promotion link keyed on IdProdutoPromocao. Errors are logged and not
        /// rethrown.
        /// </summary>
        private static void TabProdutoPromocao(POJOS.ProdutoPromocao prod)
        {
            try
            {
                ConexaoSql.SetarConexao = "2";
                ConexaoSql conn2 = new ConexaoSql();
                using (SqlConnection conn = conn2.Open())
                {
                    ProdutoPromocaoDAO rm = new ProdutoPromocaoDAO(conn);
                    if (rm.LocalizarRegistro(prod.IdProdutoPromocao, null) != null) { rm.AtualizarRegistro(prod, null); }
                    else { rm.InserirRegistro(prod, null); }

                }
                conn2.Close();
                ConexaoSql.SetarConexao = "1";
            }
            catch (Exception erro)
            {
                ConexaoSql.SetarConexao = "1";
                UteisForms.ArquivoLog(LogsLocalDbErros, "TabPromocaoProduto - id:" + prod.IdProdutoPromocao.ToString() + erro.Message.ToString());
            }
        }

        /// <summary>
        /// Upserts a combo-promotion row keyed on produto_promocao_combo_id. The id written to the
        /// log is the produto_id instead.
        /// </summary>
        private static void TabProdutoPromocaoCombo(POJOS.ProdutoPromocaoCombo prod)
        {
            try
            {
                ConexaoSql.SetarConexao = "2";
                ConexaoSql conn2 = new ConexaoSql();
                using (SqlConnection conn = conn2.Open())
                {
                    ProdutoPromocaoComboDAO rm = new ProdutoPromocaoComboDAO(conn);
                    if (rm.LocalizarRegistro(prod.produto_promocao_combo_id, null) != null) { rm.AtualizarRegistro(prod, null); }
                    else { rm.InserirRegistro(prod, null); }

                }
                conn2.Close();
                ConexaoSql.SetarConexao = "1";
            }
            catch (Exception erro)
            {
                ConexaoSql.SetarConexao = "1";
                UteisForms.ArquivoLog(LogsLocalDbErros, "TabPromocaoCombo - id:" + prod.produto_id.ToString() + erro.Message.ToString());
            }
        }

        /// <summary>
        /// Upserts a kit row keyed on produto_kit_id. The DAO calls here take no transaction
        /// argument, unlike most Tab methods.
        /// </summary>
        private static void TabProdutoKit(POJOS.ProdutoKit prod)
        {
            try
            {
                ConexaoSql.SetarConexao = "2";
                ConexaoSql conn2 = new ConexaoSql();
                using (SqlConnection conn = conn2.Open())
                {
                    ProdutoKitDAO rm = new ProdutoKitDAO(conn);
                    if (rm.LocalizarRegistro(prod.produto_kit_id) != null) { rm.AtualizarRegistro(prod); }
                    else { rm.InserirRegistro(prod); }
                }
                conn2.Close();
                ConexaoSql.SetarConexao = "1";
            }
            catch (Exception erro)
            {
                ConexaoSql.SetarConexao = "1";
                UteisForms.ArquivoLog(LogsLocalDbErros, "TabPromocaoCombo - id:" + prod.produto_id.ToString() + erro.Message.ToString());
            }
        }

        /// <summary>
        /// Upserts a stock location keyed on local_estoque_id. Update is called without a
        /// transaction argument, while Insert gets null.
        /// </summary>
        private static void TabLocalEstoque(POJOS.LocalEstoque prod)
        {
            try
            {
                ConexaoSql.SetarConexao = "2";
                ConexaoSql conn2 = new ConexaoSql();
                using (SqlConnection conn = conn2.Open())
                {
                    LocalEstoqueDAO rm = new LocalEstoqueDAO(conn);
                    if (rm.LocalizarRegistro(prod.local_estoque_id, null) != null) { rm.AtualizarRegistro(prod); }
                    else { rm.InserirRegistro(prod, null); }
                }
                conn2.Close();
                ConexaoSql.SetarConexao = "1";
            }
            catch (Exception erro)
            {
                // Nothing is logged here: the setting is restored and the exception goes back to
                // the caller. From LocalizaTabela it then passes through that method's catch as
                // well.
                ConexaoSql.SetarConexao = "1";
                throw erro;
            }
        }

        /// <summary>
        /// Upserts a product-stock row keyed on IdProdutoEstoque. Like TabLocalEstoque, it restores
        /// the setting and rethrows without logging.
        /// </summary>
        private static void TabProdutoEstoque(POJOS.ProdutoEstoque prod)
        {
            try
            {
                ConexaoSql.SetarConexao = "2";
                ConexaoSql conn2 = new ConexaoSql();
                using (SqlConnection conn = conn2.Open())
                {
                    ProdutoEstoqueDAO rm = new ProdutoEstoqueDAO(conn);
                    if (rm.LocalizarRegistro(prod.IdProdutoEstoque, null) != null) { rm.AtualizarRegistro(prod); }
                    else { rm.InserirRegistro(prod, null); }
                }
                conn2.Close();
                ConexaoSql.SetarConexao = "1";
            }
            catch (Exception erro)
            {
                ConexaoSql.SetarConexao = "1";
                throw erro;
            }
        }

        /// <summary>
        /// Reads one record over connection "1" and pushes it through the Tab method for that
        /// table. Tabela is compared case-sensitively against fixed names, so an unknown or
        /// differently cased name does nothing. The conn2 argument is not used; a separate
        /// connection is opened here.
        /// </summary>
        private static void LocalizaTabela(string Tabela, int ID, string ID2, SqlConnection conn2)
        {
            try
            {
                // The read side always uses "1". Each Tab method called inside switches the static
                // to "2" for its own connection while this one stays open, then resets it to "1".
                ConexaoSql.SetarConexao = "1";
                ConexaoSql conn2negativo = new ConexaoSql();
                using (SqlConnection conn = conn2negativo.Open())
                {

                    // These are independent ifs, not else-ifs. Only one can match because the
                    // names differ, but every remaining comparison still runs after a match.
                    if (Tabela == "empresa")
                    {
                        EmpresaDAO rm = new EmpresaDAO(conn);
                        POJOS.Empresa obtab = new POJOS.Empresa();
                        obtab = rm.LocalizarRegistro(ID);
                        TabEmpresa(obtab);
                    }

                    if (Tabela == "empresa_contabilidade")
                    {
                        EmpresaContabilidadeDAO rm = new EmpresaContabilidadeDAO(conn);
                        POJOS.EmpresaContabilidade obtab = new POJOS.EmpresaContabilidade();
                        obtab = rm.LocalizarRegistro(ID);
                        TabEmpresaContabilidade(obtab);
                    }

                    if (Tabela == "config")
                    {
                        ConfiguracaoSistemaDAO rm = new ConfiguracaoSistemaDAO(conn);
                        POJOS.ConfiguracaoSistema obtab = new POJOS.ConfiguracaoSistema();
                        // Configuration is looked up by the string key ID2 plus the current
                        // company id; the int ID is ignored for this table.
                        obtab = rm.LocalizarRegistro(ID2, UteisEmpresa.IdEmpresa);
                        TabConfig(obtab);
                    }
                    if (Tabela == "banco")
                    {
                        BancoDAO rm = new BancoDAO(conn);
                        POJOS.Banco obtab = new POJOS.Banco();
                        obtab = rm.LocalizarRegistro(ID);
                        TabBanco(obtab);
                    }
                    if (Tabela == "cst_piscofins")
                    {
                        CstPisCofinsDAO rm = new CstPisCofinsDAO(conn);
                        POJOS.CstPisCofins obtab = new POJOS.CstPisCofins();
                        obtab = rm.LocalizarRegistro(ID);
                        TabCST_PisCofins(obtab);
                    }

                    if (Tabela == "natureza_operacao")
                    {
                        NaturezaOperacaoDAO rm = new NaturezaOperacaoDAO(conn);
                        POJOS.NaturezaOperacao obtab = new POJOS.NaturezaOperacao();
                        obtab = rm.LocalizarRegistro(ID);
                        TabNaturezaOperacao(obtab);
                    }

                    if (Tabela == "pessoa")
                    {
                        PessoaDAO rm = new PessoaDAO(conn);
                        POJOS.Pessoa obtab = new POJOS.Pessoa();
                        obtab = rm.LocalizarRegistro(ID);
                        TabPessoa(obtab);
                    }

                    if (Tabela == "login")
                    {
                        LoginDAO rm = new LoginDAO(conn);
                        POJOS.Login obtab = new POJOS.Login();
                        obtab = rm.LocalizarRegistro(ID);
                        TabLogin(obtab);
                    }

                    if (Tabela == "permissoes")
                    {
                        PermissoesDAO rm = new PermissoesDAO(conn);
                        POJOS.Permissoes obtab = new POJOS.Permissoes();
                        obtab = rm.LocalizarRegistro(ID);
                        TabPermissoes(obtab);
                    }

                    if (Tabela == "formapagamento")
                    {
                        FormaPagamentoDAO rm = new FormaPagamentoDAO(conn);
                        POJOS.FormaPagamento obtab = new POJOS.FormaPagamento();
                        // Some DAOs take a second transaction argument; null means no transaction.
                        obtab = rm.LocalizarRegistro(ID, null);
                        TabFormaPagamento(obtab);
                    }

                    if (Tabela == "formapagamento_cartao")
                    {
                        FormaPagamentoCartaoDAO rm = new FormaPagamentoCartaoDAO(conn);
                        POJOS.FormaPagamentoCartao obtab = new POJOS.FormaPagamentoCartao();
                        obtab = rm.LocalizarRegistro(ID);
                        TabFormaPagamentoCartao(obtab);
                    }

                    if (Tabela == "bandeira_cartao")
                    {
                        BandeiraCartaoDAO rm = new BandeiraCartaoDAO(conn);
                        POJOS.BandeiraCartao obtab = new POJOS.BandeiraCartao();
                        obtab = rm.LocalizarRegistro(ID);
                        TabBandeiraCartao(obtab);
                    }

                    if (Tabela == "terminal")
                    {
                        TerminalDAO rm = new TerminalDAO(conn);
                        POJOS.Terminal obtab = new POJOS.Terminal();
                        obtab = rm.LocalizarRegistro(ID);
                        TabTerminal(obtab);
                    }

                    if (Tabela == "terminal_configuracao")
                    {
                        TerminalConfiguracaoDAO rm = new TerminalConfiguracaoDAO(conn);
                        POJOS.TerminalConfiguracao obtab = new POJOS.TerminalConfiguracao();
                        obtab = rm.LocalizarRegistro(ID);
                        TabTerminalConfiguracao(obtab);
                    }

                    if (Tabela == "aliquota_ecf")
                    {
                        AliquotaEcfDAO rm = new AliquotaEcfDAO(conn);
                        POJOS.AliquotaEcf obtab = new POJOS.AliquotaEcf();
                        obtab = rm.LocalizarRegistro(ID);
                        TabAliquota(obtab);
                    }

                    if (Tabela == "unidade_medida")
                    {
                        UnidadeMedidaDAO rm = new UnidadeMedidaDAO(conn);
                        POJOS.UnidadeMedida obtab = new POJOS.UnidadeMedida();
                        obtab = rm.LocalizarRegistro(ID);
                        TabUnidadeMedida(obtab);
                    }
                    if (Tabela == "departamento")
                    {
                        DepartamentoDAO rm = new DepartamentoDAO(conn);
                        POJOS.Departamento obtab = new POJOS.Departamento();
                        obtab = rm.LocalizarRegistro(ID);
                        TabDepartamento(obtab);
                    }
                    if (Tabela == "ibpt")
                    {
                        IbptDAO rm = new IbptDAO(conn);
                        POJOS.Ibpt obtab = new POJOS.Ibpt();
                        obtab = rm.LocalizarRegistro(ID);
                        TabIBPT(obtab);
                    }

                    if (Tabela == "grupo")
                    {
                        GrupoDAO rm = new GrupoDAO(conn);
                        POJOS.Grupo obtab = new POJOS.Grupo();
                        obtab = rm.LocalizarRegistro(ID);
                        TabGrupos(obtab);
                    }

                    if (Tabela == "conta_bancaria")
                    {
                        ContaBancariaDAO rm = new ContaBancariaDAO(conn);
                        POJOS.ContaBancaria obtab = new POJOS.ContaBancaria();
                        obtab = rm.LocalizarRegistro(ID);
                        TabContaBancaria(obtab);
                    }

                    if (Tabela == "tipo_piscofins")
                    {
                        TipoPisCofinsDAO rm = new TipoPisCofinsDAO(conn);
                        POJOS.TipoPisCofins obtab = new POJOS.TipoPisCofins();
                        obtab = rm.LocalizarRegistro(ID);
                        TabTipoPISCOFINS(obtab);
                    }

                    if (Tabela == "produto")
                    {
                        ProdutoDAO rm = new ProdutoDAO(conn);
                        POJOS.Produto obtab = new POJOS.Produto();
                        // Products are looked up by ID converted to text against the produto_id
                        // column for the current company. A miss gives null, which TabProdutos
                        // skips.
                        obtab = rm.LocalizarRegistro(ID.ToString(), "produto_id", null, UteisEmpresa.IdEmpresa, false);
                        TabProdutos(obtab);
                    }

                    if (Tabela == "produto_ean")
                    {
                        ProdutoEanDao rm = new ProdutoEanDao(conn);
                        POJOS.ProdutoEan obtab = new POJOS.ProdutoEan();
                    }

                    if (Tabela == "local_estoque")
                    {
                        LocalEstoqueDAO rm = new LocalEstoqueDAO(conn);
                        POJOS.LocalEstoque obtab = new POJOS.LocalEstoque();
                        obtab = rm.LocalizarRegistro(ID);
                        // TabLocalEstoque rethrows, so a failure here leaves this method through
                        // its catch.
                        TabLocalEstoque(obtab);
                    }

                    if (Tabela == "produto_estoque")
                    {
                        ProdutoEstoqueDAO rm = new ProdutoEstoqueDAO(conn);
                        POJOS.ProdutoEstoque obtab = new POJOS.ProdutoEstoque();
                        obtab = rm.LocalizarRegistro(ID);
                        TabProdutoEstoque(obtab);
                    }

                    if (Tabela == "promocao")
                    {
                        PromocaoDAO rm = new PromocaoDAO(conn);
                        POJOS.Promocao obtab = new POJOS.Promocao();
                        obtab = rm.LocalizarRegistro(ID);
                        TabPromocao(obtab);
                    }

                    if (Tabela == "produto_promocao")
                    {
                        ProdutoPromocaoDAO rm = new ProdutoPromocaoDAO(conn);
                        POJOS.ProdutoPromocao obtab = new POJOS.ProdutoPromocao();
                        obtab = rm.LocalizarRegistro(ID, null);
                        TabProdutoPromocao(obtab);
                    }

                    if (Tabela == "produto_promocao_combo")
                    {
                        ProdutoPromocaoComboDAO rm = new ProdutoPromocaoComboDAO(conn);
                        POJOS.ProdutoPromocaoCombo obtab = new POJOS.ProdutoPromocaoCombo();
                        obtab = rm.LocalizarRegistro(ID, null);
                        TabProdutoPromocaoCombo(obtab);
                    }
                }
                // The connection was already disposed by the using block. The setting is not reset
                // on this path, but every Tab method above leaves it at "1".
                conn2negativo.Close();
            }
            catch (Exception erro)
            {
                // Errors, including those rethrown by TabLocalEstoque and TabProdutoEstoque, are
                // passed to the caller after the setting is reset.
                ConexaoSql.SetarConexao = "1";
                throw erro;
            }
        }
        #endregion

        #region NFE
        //Nota Fiscal
        static private void acertaEstoque(int Operacao, int idNota)
        {
            // Posts stock movements for the items of one invoice, read over connection "1".
            // Operacao is the movement operation id, passed unchanged to every item.
            ConexaoSql.SetarConexao = "1";

            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    NfSaidaItensDAO rNFV = new NfSaidaItensDAO(conn);
                    // The null argument is the transaction, so items are read outside any
                    // transaction.
                    foreach (POJOS.NfSaidaItens o in rNFV.TodosRegistros(idNota, null))
                    {
                        // Only items whose consolida_estoque is "N" are posted. Any other value,
                        // including an empty one, is skipped.
                        if (o.consolida_estoque == "N")
                        {
                            int IdOperacaoEstorno = 0;
                            int IdProduto = o.produto_id;
                            int IdLocalEstoque = o.local_estoque_id;
                            decimal Quantidade = o.quantidade;
                            decimal PrecoVenda = o.preco_venda;
                            decimal QuantidadeAnteior = o.quantidade_anterior;
                            string CFOP = o.cfop;
                            string Historico = "";
                            int IdNfItens = o.nf_saida_itens_id;
                            decimal PrecoCusto = o.valor_custo;
                            DateTime DataMoviment = Convert.ToDateTime(o.data_saida);

                            // For example, terminal 3 and invoice 150 give "Terminal : 3 - NFCE :
                            // 150".
                            Historico = "Terminal : " + POJOS.ConfigFrenteCaixa.IdTerminal.ToString() + " - NFCE : " + idNota.ToString();

                            // An item that already carried a quantity is treated as a quantity
                            // change: quantidade_anterior 2 sets the reversal id to 10, while 0 or
                            // a negative value leaves it at 0.
                            if (QuantidadeAnteior > 0)
                            {
                                IdOperacaoEstorno = 10;//OPERACAO ALTERECAO DE QUANTIDADE     
                            }

                            // atualizaEstoque catches its own errors, so one failed item does not
                            // stop the loop over the others.
                            atualizaEstoque(idNota, IdProduto, IdLocalEstoque, Quantidade, PrecoVenda, Historico, IdNfItens, QuantidadeAnteior, Operacao, IdOperacaoEstorno, CFOP, PrecoCusto, DataMoviment);
                        }
                    }
                }
                // Both this path and the catch leave the setting at "2", not "1".
                ConexaoSql.SetarConexao = "2";
            }
            catch (Exception erro)
            {
                ConexaoSql.SetarConexao = "2";
                UteisForms.ArquivoLog(LogsLocalDbErros, "AceertaEstoque" + erro.Message.ToString());
                throw erro;
            }
        }

        /// <summary>
        /// Builds one stock movement from the arguments and the current company, operator and
        /// class-level transaction, and hands it to rmUteisEstoque. Failures are logged and shown
        /// in a message box but not rethrown.
        /// </summary>
        static private void atualizaEstoque(int idNota, int IdProduto, int IdLocalEstoque,
                      decimal Quantidade, decimal PrecoVenda, string Historico, int IdNfItens,
                      decimal QuantidadeAnterior, int Operacao, int IdOperacaoEstorno, string Cfop, decimal PrecoCusto, DateTime DataMovimento)
        {

            try
            {
                // The class-level rmMovimentaEstoque is replaced with a new object on every call,
                // so no field from a previous item carries over.
                rmMovimentaEstoque = new POJOS.MovimentaEstoque();
                rmMovimentaEstoque.IdEmpresa = UteisEmpresa.IdEmpresa;
                rmMovimentaEstoque.IdLocalEstoque = IdLocalEstoque;
                rmMovimentaEstoque.IdProduto = IdProduto;
                rmMovimentaEstoque.IdOperacaoMovimentaEstoque = Operacao; 
                rmMovimentaEstoque.Quantidade = Quantidade;
                rmMovimentaEstoque.PrecoCusto = PrecoCusto;
                rmMovimentaEstoque.Historico = Historico;
                rmMovimentaEstoque.IdUsuarioCadastro = POJOS.ConfigFrenteCaixa.IdOperador;
                rmMovimentaEstoque.IdNfItens = IdNfItens;
                rmMovimentaEstoque.QuantidadeAnterior = QuantidadeAnterior;
                rmMovimentaEstoque.IdOperacaoEstorno = IdOperacaoEstorno;
                rmMovimentaEstoque.CFOP = Cfop;
                rmMovimentaEstoque.nf_saida_id = idNota;
                rmMovimentaEstoque.data_movimento = DataMovimento; 

                // tran is the class-level transaction, so the movement is written inside whatever
                // transaction that field holds.
                rmUteisEstoque.atualizaEstoque(rmMovimentaEstoque, tran);

                // Operation 6 shows a success message after the write, which appears once for each
                // item posted with that operation.
                if (rmMovimentaEstoque.IdOperacaoMovimentaEstoque == 6)
                {
                    MessageBox.Show("Item Excluído com sucesso!", "Atenção!",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception erro)
            {
                // The error is shown to the operator as well as logged.
                UteisForms.ArquivoLog(LogsLocalDbErros, "AceertaEstoque" + erro.Message.ToString());
                MessageBox.Show(" Erro :: " + erro.Message);
            }
        }

        /// <summary>
        /// Reads the items of invoice idNFsaida over connection "2" and sends each through
        /// TabNFSaidaItens under the id idNFsaidaServidor. It returns false on the first refused
        /// item or on any exception, and true when every item went through or there were none.
        /// </summary>
        public static bool EnviarNFSaidaItens(int idNFsaida, int idNFsaidaServidor)
        {

            // Stays true unless an item is refused or an exception occurs, so an invoice with no
            // items reports success.
            bool enviou = true;
            int Tabela = 0;
            ConexaoSql conn2 = null;
            try
            {
                ConexaoSql.SetarConexao = "2";
                conn2 = new ConexaoSql();
                using (SqlConnection conn = conn2.Open())
                {
                    NfSaidaItensDAO rNFV = new NfSaidaItensDAO(conn);
                    int reg = 0;

                    // Tabela is incremented once, so the progress text always shows table 1.
                    Tabela += 1;
                    // The invoice id is placed directly into the WHERE text the DAO receives.
                    foreach (POJOS.NfSaidaItens obtab in rNFV.TodosRegistros(" WHERE NS.nf_saida_id  = " + idNFsaida.ToString()))
                    {
                        // Only the in-memory copy is given the new invoice id before it is sent;
                        // the item's other fields are sent unchanged.
                        obtab.nf_saida_id = idNFsaidaServidor;
                        // The first refused item stops the loop, so later items are not attempted.
                        if (TabNFSaidaItens(obtab) == false) { enviou = false; break; }
                        // reg is shown before it is incremented, so the first item reports "Reg.:
                        // 0".
                        MensagemProcesando = "Tabela:" + Tabela.ToString() + " -  Processando Tabela NF_SAIDA_ITENS -   Reg.: " + reg.ToString();
                        reg += 1;
                    }
                }
                conn2.Close();
            }
            catch (Exception erro)
            {
                ConexaoSql.SetarConexao = "2";
                UteisForms.ArquivoLog(LogsLocalDbErros, "EnviarNFSaidaItens " + erro.Message.ToString());
                enviou = false;
            }
            return enviou;
        }


        /// <summary>
        /// Sends the SPED rows of invoice idNFsaida that still have sincronizado = 'N', re-keyed to
        /// idNFsaidaServidor. The result rules match EnviarNFSaidaItens.
        /// </summary>
        public static bool EnviarRegistrosSPED(int idNFsaida, int idNFsaidaServidor)
        {

            bool enviou = true;
            int Tabela = 0;
            ConexaoSql conn2 = null;
            try
            {
                ConexaoSql.SetarConexao = "2";
                conn2 = new ConexaoSql();
                using (SqlConnection conn = conn2.Open())
                {
                    RegistroSpedDAO rNFV = new RegistroSpedDAO(conn);
                    int reg = 0;

                    Tabela += 1;
                    // Rows already marked other than 'N' are not selected, so calling this again
                    // skips them.
                    foreach (POJOS.RegistroSped obtab in rNFV.TodosRegistros(" WHERE sincronizado = 'N' AND id_nota  = " + idNFsaida.ToString()))
                    {
                        // id_nota is replaced with the other database's invoice id before sending.
                        obtab.id_nota = idNFsaidaServidor;
                        if (TabRegistroSPED(obtab) == false) { enviou = false; break; }
                        MensagemProcesando = "Tabela:" + Tabela.ToString() + " -  Processando Tabela RegistroSPED -   Reg.: " + reg.ToString();
                        reg += 1;
                    }

                    // Runs after the loop, even when it stopped early. It receives the original
                    // idNFsaida, not the server id, and uses the class-level tran_local.
                    rmRegistroSpedDAO_local.AtualizaSincronizacao(idNFsaida, tran_local);
                }
                conn2.Close();
            }
            catch (Exception erro)
            {
                ConexaoSql.SetarConexao = "2";
                UteisForms.ArquivoLog(LogsLocalDbErros, "EnviarNFSaidaItens " + erro.Message.ToString());
                enviou = false;
            }
            return enviou;
        }

        /// <summary>
        /// Deletes one SPED record over connection "1". It returns false and logs if the delete
        /// throws.
        /// </summary>
        public static bool ExcluirRegistrosSPED(POJOS.RegistroSped obj)
        {

            bool enviou = true;
            try
            {
                ConexaoSql.SetarConexao = "1";
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    RegistroSpedDAO rNFV = new RegistroSpedDAO(conn);
                    rNFV.ExcluirRegistro(obj);
                }


                // Leaves the setting at "2" on both paths.
                ConexaoSql.SetarConexao = "2";
            }
            catch (Exception erro)
            {
                ConexaoSql.SetarConexao = "2";
                UteisForms.ArquivoLog(LogsLocalDbErros, "ExcluirRegisroSped " + erro.Message.ToString());
                enviou = false;
            }
            return enviou;
        }



        /// <summary>
        /// Fetches invoice items by note number, series, model and company over connection "2", and
        /// sends each under idNFsaidaServidor.
        /// </summary>
        public static bool RecurerarItens(int NumeroNota, string serie, string modelo, int EmpresaId, int idNFsaidaServidor)
        {


            int Tabela = 0;
            ConexaoSql conn2 = null;
            try
            {
                ConexaoSql.SetarConexao = "2";
                conn2 = new ConexaoSql();
                using (SqlConnection conn = conn2.Open())
                {
                    NfSaidaItensDAO rNFV = new NfSaidaItensDAO(conn);
                    int reg = 0;

                    Tabela += 1;
                    foreach (POJOS.NfSaidaItens obtab in rNFV.RecuperaItens(NumeroNota, serie, modelo, EmpresaId))
                    {
                        obtab.nf_saida_id = idNFsaidaServidor;
                        // The result of TabNFSaidaItens is ignored, so a refused item does not
                        // stop the loop or change the return value.
                        TabNFSaidaItens(obtab);
                        MensagemProcesando = "Tabela:" + Tabela.ToString() + " -  Processando Tabela NF_SAIDA_ITENS -   Reg.: " + reg.ToString();
                        reg += 1;
                    }
                }
                conn2.Close();
            }
            catch (Exception erro)
            {
                ConexaoSql.SetarConexao = "2";
                UteisForms.ArquivoLog(LogsLocalDbErros, "EnviarNFSaidaItens " + erro.Message.ToString());
                // False is returned only when an exception is thrown; otherwise the result is
                // true, even with no items.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Walks every product ordered by id and makes sure each has a cost row for the current
        /// company. It logs, but does not rethrow, a failure to read the product list.
        /// </summary>
        private static void CorrigirProdutoCusto()
        {
            try
            {

                int reg = 0;
                ConexaoSql.SetarConexao = "2";
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    ProdutoDAO rm = new ProdutoDAO(conn);
                    // Only produto_id and ean_principal are selected; just the id is used below.
                    // NOLOCK reads without waiting on row locks.
                    string SQL = " SELECT produto_id , ean_principal " +
                                 "  FROM produto (NOLOCK) ORDER BY produto_id ";

                    foreach (POJOS.Produto produto in rm.ProdutosCadastrados(SQL))
                    {
                        MensagemProcesando = "Verificando Produto Custo.. " + reg.ToString();
                        // Each check opens its own connection and catches its own errors, so one
                        // failing product does not stop the scan.
                        VerificaProdutoCusto(produto.produto_id);
                        reg += 1;
                    }
                }
            }
            catch (Exception ex)
            {
                // The log uses a fixed routine name shared with VerificaProdutoCusto and
                // InsereProdutoCusto.
                UteisForms.ArquivoLogErros("RotinasInternas", "RepreocessaDataEmissao_XmlRetorno", ex.Message);
            }
        }



        /// <summary>
        /// Looks up the cost row of one product for the current company and inserts a blank one
        /// when none exists.
        /// </summary>
        private static void VerificaProdutoCusto(int IdProduto)
        {
            try
            {
                ConexaoSql.SetarConexao = "2";
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    ProdutoDAO rm = new ProdutoDAO(conn);
                    POJOS.ProdutoCusto objProdutoCusto = new POJOS.ProdutoCusto();
                    // A null result means no cost row exists. InsereProdutoCusto then opens a
                    // second connection while this one is still open.
                    objProdutoCusto = rm.LocalizarProdutoCusto(IdProduto, UteisEmpresa.IdEmpresa);
                    if (objProdutoCusto == null)
                    {
                        InsereProdutoCusto(IdProduto);
                    }
                }
            }
            catch (Exception ex)
            {

                UteisForms.ArquivoLogErros("RotinasInternas", "RepreocessaDataEmissao_XmlRetorno", ex.Message);
            }
        }

        /// <summary>
        /// Inserts a cost row for a product with every amount, margin and tax field set to zero.
        /// </summary>
        private static void InsereProdutoCusto(int IdProduto)
        {
            try
            {
                ConexaoSql.SetarConexao = "2";
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    POJOS.ProdutoCusto objProdutoCusto = new POJOS.ProdutoCusto();
                    objProdutoCusto.produto_id = IdProduto;
                    // No purchase date and nf_entrada_id 0 mark the row as not tied to any
                    // purchase or entry invoice.
                    objProdutoCusto.data_compra = null;
                    objProdutoCusto.qte_emb = 0;
                    objProdutoCusto.quantidade = 0;
                    objProdutoCusto.nf_entrada_id = 0;
                    objProdutoCusto.custo_fornecedor1 = 0;
                    objProdutoCusto.custo_fornecedor2 = 0;
                    objProdutoCusto.desconto = 0;
                    objProdutoCusto.icms_credito = 0;
                    objProdutoCusto.valor_frete = 0;
                    objProdutoCusto.valor_ipi = 0;
                    objProdutoCusto.valor_despesas = 0;
                    objProdutoCusto.valor_seguro = 0;
                    objProdutoCusto.valor_antecipacaoparcial = 0;
                    objProdutoCusto.valor_st = 0;
                    objProdutoCusto.valor_bonificacao = 0;
                    objProdutoCusto.custo_liquido = 0;
                    objProdutoCusto.custo_final = 0;
                    objProdutoCusto.margem_lucro1 = 0;
                    objProdutoCusto.markup = 0;
                    objProdutoCusto.mva = 0;
                    objProdutoCusto.reducao_base_calculo = 0;
                    objProdutoCusto.Icms_Credito_Mva = 0;
                    objProdutoCusto.Icms_Debito_Mva = 0;
                    objProdutoCusto.Valor_St_Mva = 0;
                    objProdutoCusto.despesa_financeira = 0;
                    objProdutoCusto.margem_lucro2 = 0;

                    ProdutoDAO rm = new ProdutoDAO(conn);
                    rm.InserirRegistroProdutoCusto(objProdutoCusto, null);
                }

            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("RotinasInternas", "RepreocessaDataEmissao_XmlRetorno", ex.Message);
            }
        }


        /// <summary>
        /// Sets the static setting from the terminal configuration, so later code opens the
        /// matching connection.
        /// </summary>
        public static void VerificaEstadoConexao()
        {

            // Only the value 1 selects "1"; any other value, including 0, selects "2".
            if (POJOS.ConfigFrenteCaixa.Tipo_ConexaoBanco == 1)
                ConexaoSql.SetarConexao = "1";
            else
                ConexaoSql.SetarConexao = "2";

        }
        #endregion
    }

}
