/*
 * Manages product records for a Windows Forms back office. Most public methods open their own SQL
 * Server connection through ConexaoSql and pass it to one DAO. Write methods check the user's
 * rights with UteisForms.Permissoes, write an audit row through AuditoriaDAO and report results in
 * message boxes. SalvarRegistro is the exception: it opens one connection and transaction and
 * stores them, with several DAOs, in instance fields that the private helpers use, so those
 * helpers only work during a save. New products can be filled in from an external tax web service
 * whose XML reply is parsed into tax rows.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.Linq;
using System.IO.Ports;
using System.Collections.Generic;
using DB;
using DAO;
using POJOS;
using UTEIS;
using System.Collections;

namespace BLL
{
    public class ProdutoBll
    {
        /// <summary>
        /// Connection factory that SalvarRegistro replaces on every call. Methods that declare a
        /// local conexaoSQL hide this field and leave it as it was.
        /// </summary>
        private ConexaoSql conexaoSQL = new ConexaoSql();
        /// <summary>
        /// Connection of the save in progress. SalvarRegistro assigns it in a using block, so after
        /// a save it refers to an already disposed connection.
        /// </summary>
        private SqlConnection conn;
        /// <summary>
        /// Transaction opened by SalvarRegistro. The private helpers that take no transaction
        /// argument read it here, so their writes join the save only while that call is running.
        /// </summary>
        private SqlTransaction tran;
        /// <summary>
        /// DAOs that SalvarRegistro creates on its shared connection.
        /// atualizaCustoProdutoPrecoVenda, atualizaCustoProdutoKit, AtualizarProdutos, Registro0205
        /// and the tax helpers call them with tran, so those helpers depend on a save having set
        /// these fields first.
        /// </summary>
        private ProdutoDAO rmDAO;
        private ProdutoEanDao produtoEanDao;
        private ProdutoEstoqueDAO rmProdutoEstoque;
        private ProdutoTributacaoDAO rmProdutoTributacaoDAO;
        private ProdutoTabelaNutricionalDAO rmProdutoTabelaNutricionalDAO;
        private Registro0205DAO rmRegistro0205DAO;
        /// <summary>
        /// Entry-tax values that ConsultaWebserviceEan parses from the web service reply.
        /// AtualizaProdutoTributacaoEntrada later writes them. Each entrada element replaces the
        /// object, so the last element parsed is the one stored.
        /// </summary>
        private ProdutoTributacaoEntrada rmProdutoTributacaoEntrada;

        public static SqlDataReader Leitor { get; set; }

        public static DataSet teste { get; set; }

        /// <summary>
        /// Deletes a product once the user has the "D" right on NomeForm. The check runs before any
        /// connection opens; on refusal a box is shown and false returned. Otherwise the DAO's
        /// return value becomes the result, an audit row with action code "2" is written, and a
        /// success box names the id and description.
        /// </summary>
        public Boolean ExcluirRegistro(Produto model, string NomeForm)
        {
            Boolean retorno = false;
            try
            {
                if (!UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
                // The local conn and rmDAO hide the fields of the same names, so this delete never
                // takes part in a SalvarRegistro transaction.
                using (var conn = new ConexaoSql().Open())
                {
                    ProdutoDAO rmDAO = new ProdutoDAO(conn);
                    retorno = rmDAO.ExcluirRegistro(model);
                    AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Produto", "Excluir o registro : " + model.produto_id + " com descrição : " + model.nome_produto, NomeForm, "2", UteisEmpresa.IdEmpresa, null);
                    MessageBox.Show("Registro : " + model.produto_id + " com descrição : " + model.nome_produto + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception erro)
            {
                // Errors reach the caller without logging or message here; the same rethrow
                // pattern is used by most public methods below.
                throw erro;
            }
            return retorno;
        }

        /// <summary>
        /// Applies PercentualReajuste to the products selected by _where, a SQL condition text
        /// built by the caller. The configured percentages for price levels 2 to 5 are passed
        /// along, and TipoPreco and PrecoAreajustar are forwarded unchanged. Returns true once both
        /// the DAO call and the audit row have succeeded.
        /// </summary>
        public Boolean ReajustarPrecos(string _where, decimal PercentualReajuste, int TipoPreco, int PrecoAreajustar)
        {
            Boolean retorno = false;
            // The audit row is always attributed to this fixed form name, whichever screen
            // triggered the adjustment.
            string NomeForm = "FrmReajustePrecos";
            try
            {
                using (var conn = new ConexaoSql().Open())
                {
                    ProdutoDAO rmDAO = new ProdutoDAO(conn);
                    rmDAO.ReajustePrecos(_where, PercentualReajuste, TipoPreco, ConfiguracaoSistema.PercentualPrecoVenda2, ConfiguracaoSistema.PercentualPrecoVenda3, ConfiguracaoSistema.PercentualPrecoVenda4, ConfiguracaoSistema.PercentualPrecoVenda5, PrecoAreajustar, null);
                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Reajuste Preços", "REAJUSTE DE PREÇOS ", NomeForm, "2", UteisEmpresa.IdEmpresa, null);
                    retorno = true;
                }
            }
            catch (Exception erro)
            {
                throw erro;
            }
            return retorno;
        }

        /// <summary>
        /// Runs ProdutoDAO.ReajustePrecosGrupoSubGrupoCategoria with Tipo and TipoMargem unchanged,
        /// then audits it under the fixed form name. Returns true when both calls succeed; any
        /// exception reaches the caller.
        /// </summary>
        public Boolean ReajustarPrecosGrupoSubGrupoCategoria(int Tipo, int TipoMargem)
        {
            Boolean retorno = false;
            string NomeForm = "FrmReajustePrecos";
            try
            {
                using (var conn = new ConexaoSql().Open())
                {
                    ProdutoDAO rmDAO = new ProdutoDAO(conn);
                    rmDAO.ReajustePrecosGrupoSubGrupoCategoria(Tipo, TipoMargem);
                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Reprocessa Reajuste Preços", "REAJUSTE DE PREÇOS ", NomeForm, "2", UteisEmpresa.IdEmpresa, null);
                    retorno = true;
                }
            }
            catch (Exception erro)
            {
                throw erro;
            }
            return retorno;
        }

        /// <summary>
        /// Loads one product, where Tipo tells the DAO which field Id is matched against, filtered
        /// by the given company and the ativo flag. Non-empty Ids go to the DAO even when not
        /// numeric, because no numeric check is made here.
        /// </summary>
        public Produto LocalizarRegistro(string Id, string Tipo, int IdEmpresa, bool ativo)
        {
            Produto retorno = null;
            // An empty Id returns null at once without opening a connection.
            if (Id == "")
            {
                return retorno;
            }
            try
            {
                using (var conn = new ConexaoSql().Open())
                {
                    ProdutoDAO rmDAO = new ProdutoDAO(conn);
                    retorno = rmDAO.LocalizarRegistro(Id, Tipo, null, IdEmpresa, ativo);
                }
            }
            catch (Exception erro)
            {
                throw erro;
            }
            return retorno;
        }

        /// <summary>
        /// Loads the nutrition table for the given Id. An empty Id gives null without a query.
        /// </summary>
        public ProdutoTabelaNutricional LocalizarRegistroTabelaNutricional(string Id)
        {
            ProdutoTabelaNutricional retorno = null;
            if (Id == "")
            {
                return retorno;
            }
            try
            {
                using (var conn = new ConexaoSql().Open())
                {
                    ProdutoTabelaNutricionalDAO rmDAO = new ProdutoTabelaNutricionalDAO(conn);
                    retorno = rmDAO.LocalizarRegistro(Id);
                }
            }
            catch (Exception erro)
            {
                throw erro;
            }
            return retorno;
        }

        /// <summary>
        /// Works out the next product code as the DAO's current highest code plus one. If the DAO
        /// returns an empty string, "" is returned instead of a first code.
        /// </summary>
        public String RetornaProximoCodigo()
        {
            String Codigo = "";
            try
            {
                using (var conn = new ConexaoSql().Open())
                {
                    ProdutoDAO rmDAO = new ProdutoDAO(conn);
                    string Codigos = rmDAO.retornaProximoCodigo();
                    if (Codigos != "")
                    {
                        Codigo = (Convert.ToDouble(Codigos) + 1).ToString();
                    }
                }
            }
            catch (Exception erro)
            {
                throw erro;
            }
            return Codigo;
        }

        /// <summary>
        /// Returns the product's stock at the stock location idLocalEstoque, as computed by
        /// ProdutoDAO.ValorEstoque.
        /// </summary>
        public decimal ValorEstoque(int IdProduto, int idLocalEstoque)
        {
            decimal ValorEstoque;
            ValorEstoque = 0;
            try
            {
                using (var conn = new ConexaoSql().Open())
                {
                    ProdutoDAO rmDAO = new ProdutoDAO(conn);
                    ValorEstoque = rmDAO.ValorEstoque(IdProduto, idLocalEstoque);
                }
            }
            catch (Exception erro)
            {
                throw erro;
            }
            return ValorEstoque;
        }

        /// <summary>
        /// Loads an ECF rate record by id on a connection of its own.
        /// </summary>
        public AliquotaEcf LocalizarAliquota(int IdAliquotaEcf)
        {
            AliquotaEcf aliquotaEcf = null;
            try
            {
                // This local ConexaoSql hides the field. Its Close call runs just before the using
                // block disposes the same connection.
                ConexaoSql conexaoSQL = new ConexaoSql();
                using (SqlConnection conn = conexaoSQL.Open())
                {
                    AliquotaEcfDAO aliquotaDAO = new AliquotaEcfDAO(conn);
                    aliquotaEcf = aliquotaDAO.LocalizarRegistro(IdAliquotaEcf);
                    conexaoSQL.Close();
                }
            }
            catch (Exception erro)
            {
                throw erro;
            }
            return aliquotaEcf;
        }

        /// <summary>
        /// Overload for callers that do not need the message text. It discards mensagem and
        /// otherwise behaves like the full overload.
        /// </summary>
        public Boolean SalvarRegistro(Produto model, string _acao, Form Form, string NomeForm, Boolean ExibeMensagem, Boolean AtualizaEan,
            string EanAtual, Boolean InserirEan, ProdutoTabelaNutricional modelTabNutri)
        {
            String mensagem;
            return SalvarRegistro(model, _acao, Form, NomeForm, ExibeMensagem, AtualizaEan, EanAtual, InserirEan, modelTabNutri, out mensagem);
        }

        /// <summary>
        /// Saves a product as an update when _acao is "alterar" and as an insert for any other
        /// value. The save covers EANs, nutrition table, stock rows, prices, kits and, for new
        /// products, tax data. mensagem returns the outcome text for callers that pass
        /// ExibeMensagem false. Returns true only after the branch completes and the transaction
        /// commits. Validation, duplicate, promotion and permission exits return false; any
        /// exception is logged and rethrown.
        /// </summary>
        public Boolean SalvarRegistro(Produto model, string _acao, Form Form, string NomeForm, Boolean ExibeMensagem, Boolean AtualizaEan,
            string EanAtual, Boolean InserirEan, ProdutoTabelaNutricional modelTabNutri, out string mensagem)
        {
            mensagem = string.Empty;
            // ValidaSalvar only rejects a null Form. A call without a form therefore returns false
            // here with mensagem still empty.
            if (!ValidaSalvar(model, Form))
            {
                return false;
            }
            Boolean retorno;
            // The duplicate-name check runs only outside group-edit mode (getAlteraGrupo() not
            // "S") and only when permite_nome_produto_duplicado is "N".
            if (UteisForms.getAlteraGrupo() != "S" && ConfiguracaoSistema.permite_nome_produto_duplicado == "N")
            {
                if (UteisForms.ValidarDuplicidade("produto_id", model.produto_id.ToString(), "nome_produto", "produto", model.nome_produto))
                {
                    mensagem = "Produto : " + model.nome_produto + " já existe!";
                    if (ExibeMensagem)
                    {
                        MessageBox.Show(mensagem, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    return false;
                }
            }
            retorno = false;
            try
            {
                if (_acao == "alterar")
                {
                    // During an update, a product with a quantity discount is refused while it
                    // appears in the promocao or produto_promocao_combo tables. Both lookups run
                    // before the connection opens. They show their box whatever ExibeMensagem says
                    // and leave mensagem empty.
                    if (model.quantidade_desconto > 0)
                    {
                        if (UteisForms.ValidarDuplicidadePromocao(model.produto_id, "promocao", 0) > 0)
                        {
                            MessageBox.Show("Este Produto não pode ter desconto por quantidade \n proque ele já está incluso na Promoção Semanal !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return false;
                        }
                        else if (UteisForms.ValidarDuplicidadePromocao(model.produto_id, "produto_promocao_combo", 0) > 0)
                        {
                            MessageBox.Show("Este Produto não pode ter desconto por quantidade \n proque ele já está incluso na Promoção Combo !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return false;
                        }
                    }
                }
                // From here the connection, the transaction and every DAO are kept in fields, so
                // the private helpers called below can write through tran. All of the DAOs share
                // this one connection.
                conexaoSQL = new ConexaoSql();
                using (conn = conexaoSQL.Open())
                {
                    // Writes made through tran only last once Commit runs at the end. An early
                    // permission return or an exception leaves them uncommitted when the using
                    // block disposes the connection.
                    tran = conn.BeginTransaction();
                    rmDAO = new ProdutoDAO(conn);
                    rmProdutoEstoque = new ProdutoEstoqueDAO(conn);
                    produtoEanDao = new ProdutoEanDao(conn);
                    rmProdutoTributacaoDAO = new ProdutoTributacaoDAO(conn);
                    rmProdutoTabelaNutricionalDAO = new ProdutoTabelaNutricionalDAO(conn);
                    rmRegistro0205DAO = new Registro0205DAO(conn);

                    if (_acao == "alterar")
                    {
                        // An update needs the "A" right for NomeForm. The check runs after the
                        // transaction is opened but before any write.
                        if (!UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            mensagem = "Usuário sem acesso a atualizar dados!";
                            if (ExibeMensagem)
                            {
                                MessageBox.Show(mensagem, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            return false;
                        }
                        // When the principal EAN changed, the old code EanAtual is replaced by
                        // model.ean_principal within the transaction. The change is audited with
                        // both codes.
                        if (AtualizaEan)
                        {
                            produtoEanDao.AtualizarNovoEan(EanAtual, model.ean_principal, tran);

                            AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Produto", "Alterou o ean do produto: " + model.produto_id + " com descrição : " + model.nome_produto + "EAN Atual : " + EanAtual + "  para o EAN :" + model.ean_principal, NomeForm, "1", UteisEmpresa.IdEmpresa, null);
                        }

                        // Nutrition data is skipped in group-edit mode. Otherwise an id above 0
                        // means an existing row is updated, and 0 or less inserts a new row linked
                        // to this product.
                        if (UteisForms.getAlteraGrupo() != "S" && modelTabNutri != null)
                        {
                            modelTabNutri.produto_id = model.produto_id;
                            if (modelTabNutri.produto_tabela_nutricional_id > 0)
                            {
                                rmProdutoTabelaNutricionalDAO.AtualizarRegistro(modelTabNutri, tran);
                            }
                            else
                            {
                                rmProdutoTabelaNutricionalDAO.InserirRegistro(modelTabNutri, tran);
                            }
                        }

                        // Main product update inside the transaction. The price steps that follow
                        // run only outside group-edit mode.
                        rmDAO.AtualizarRegistro(model, tran);
                        if (UteisForms.getAlteraGrupo() != "S")
                        {
                            // The price history record pairs the product's stored previous price
                            // with the new sale price. It records the current user and company and
                            // tags the change with origin "cadastro_produto".
                            ProdutoAlteracaoPreco produtoAlteracaoPreco = new ProdutoAlteracaoPreco();
                            produtoAlteracaoPreco.produto_id = model.produto_id;
                            produtoAlteracaoPreco.preco_anterior = model.ProdutoCusto.preco_anterior;
                            produtoAlteracaoPreco.preco_atual = model.ProdutoCusto.preco_venda;
                            produtoAlteracaoPreco.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;
                            produtoAlteracaoPreco.empresa_id = UteisEmpresa.IdEmpresa;
                            produtoAlteracaoPreco.origem = "cadastro_produto";

                            // Only the five sale prices, product and company are copied into a
                            // fresh cost object. Every other cost field keeps its default before
                            // atualizaCustoProdutoPrecoVenda writes it with the history record.
                            ProdutoCusto modelProdutoCusto = new ProdutoCusto();

                            modelProdutoCusto.preco_venda = model.ProdutoCusto.preco_venda;
                            modelProdutoCusto.produto_id = model.produto_id;
                            modelProdutoCusto.preco_venda2 = model.ProdutoCusto.preco_venda2;
                            modelProdutoCusto.preco_venda3 = model.ProdutoCusto.preco_venda3;
                            modelProdutoCusto.preco_venda4 = model.ProdutoCusto.preco_venda4;
                            modelProdutoCusto.preco_venda5 = model.ProdutoCusto.preco_venda5;
                            modelProdutoCusto.empresa_id = UteisEmpresa.IdEmpresa;
                            // When unificar_precos_todas_lojas is "S", the price change is flagged
                            // for all stores; any other value limits it to the current one.
                            if (ConfiguracaoSistema.unificar_precos_todas_lojas == "S")
                            {
                                modelProdutoCusto.alterar_preco_todas_lojas = true;
                            }
                            else
                            {
                                modelProdutoCusto.alterar_preco_todas_lojas = false;
                            }

                            atualizaCustoProdutoPrecoVenda(modelProdutoCusto, produtoAlteracaoPreco, tran);

                            // A positive familia_preco_id pushes the new sale price, together with
                            // the configured level 2–5 percentages, to the product's price family
                            // for the current company.
                            if (model.familia_preco_id > 0)
                            {
                                rmDAO.AlteracaoPrecoFamilia(model.familia_preco_id, model.ProdutoCusto.preco_venda, ConfiguracaoSistema.PercentualPrecoVenda2, ConfiguracaoSistema.PercentualPrecoVenda3, ConfiguracaoSistema.PercentualPrecoVenda4, ConfiguracaoSistema.PercentualPrecoVenda5, tran, UteisEmpresa.IdEmpresa);
                            }

                            // Recomputes the sale prices of kits related to this product and, when
                            // replicar_preco_custo_para_kit is "S", copies its costs to them. The
                            // cost argument is custo_fornecedor2. Both writes go through the
                            // shared rmDAO and tran.
                            ListaProdutoKit(model.produto_id, model.ProdutoCusto.preco_anterior, model.ProdutoCusto.custo_fornecedor2, model.ProdutoCusto.custo_liquido, model.ProdutoCusto.custo_final, model.replicar_preco_custo_para_kit, tran);

                        }
                        // The audit row and success message are issued before the optional EAN
                        // inserts and the commit. An exception after this point still prevents the
                        // commit and reaches the caller.
                        AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Produto", "Alterou o registro : " + model.produto_id + " com descrição : " + model.nome_produto, NomeForm, "1", UteisEmpresa.IdEmpresa, null);
                        mensagem = "Registro : " + model.produto_id + " com descrição : " + model.nome_produto + " alterado com sucesso!";
                        if (ExibeMensagem)
                        {
                            MessageBox.Show(mensagem, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        if (UteisForms.getAlteraGrupo() != "S")
                        {
                            // InserirEan adds two EAN rows: the principal code and an internal
                            // code made of "#" plus the product id, so product 57 gets "#57". One
                            // ProdutoEan object is reused and changed between the two inserts.
                            // This is skipped in group-edit mode.
                            if (InserirEan == true)
                            {
                                ProdutoEan tabelaEan = new ProdutoEan();
                                tabelaEan.produto_id = model.produto_id;
                                tabelaEan.ean = model.ean_principal;
                                tabelaEan.descricao = model.nome_produto;

                                produtoEanDao.InserirRegistro(tabelaEan, tran);

                                tabelaEan.produto_id = model.produto_id;
                                tabelaEan.ean = "#" + model.produto_id;
                                tabelaEan.descricao = model.nome_produto;

                                produtoEanDao.InserirRegistro(tabelaEan, tran);
                            }
                        }
                        retorno = true;
                    }
                    else
                    {
                        // An insert needs the "I" right for NomeForm. The check runs after the
                        // transaction is opened but before any write.
                        if (!UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            mensagem = "Usuário sem acesso a incluir dados!";
                            if (ExibeMensagem)
                            {
                                MessageBox.Show(mensagem, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            return false;
                        }
                        // Every later step keys on model.produto_id, so it must hold the new
                        // product's id once InserirRegistro returns.
                        rmDAO.InserirRegistro(model, tran);

                        // On insert the nutrition table is inserted whenever one is given, with no
                        // id test and no group-edit check.
                        if (modelTabNutri != null)
                        {
                            modelTabNutri.produto_id = model.produto_id;
                            rmProdutoTabelaNutricionalDAO.InserirRegistro(modelTabNutri, tran);
                        }

                        // The family price push works as in the update branch, using the new
                        // product's sale price.
                        if (model.familia_preco_id > 0)
                        {
                            rmDAO.AlteracaoPrecoFamilia(model.familia_preco_id, model.ProdutoCusto.preco_venda, ConfiguracaoSistema.PercentualPrecoVenda2, ConfiguracaoSistema.PercentualPrecoVenda3, ConfiguracaoSistema.PercentualPrecoVenda4, ConfiguracaoSistema.PercentualPrecoVenda5, tran, UteisEmpresa.IdEmpresa);
                        }

                        // Creates one stock row per stock location. The locations are read on a
                        // separate connection, but the rows are inserted through rmProdutoEstoque
                        // and tran.
                        InsereProdutoEstoque(model.produto_id);

                        // A new product always receives the principal-code and "#"+id EAN rows,
                        // whatever InserirEan says.
                        ProdutoEan tabelaEanInserir = new ProdutoEan();
                        tabelaEanInserir.produto_id = model.produto_id;
                        tabelaEanInserir.ean = model.ean_principal;
                        tabelaEanInserir.descricao = model.nome_produto;

                        produtoEanDao.InserirRegistro(tabelaEanInserir, tran);

                        tabelaEanInserir.produto_id = model.produto_id;
                        tabelaEanInserir.ean = "#" + model.produto_id;
                        tabelaEanInserir.descricao = model.nome_produto;

                        produtoEanDao.InserirRegistro(tabelaEanInserir, tran);


                        // Tax data is fetched only when both the web service client id and token
                        // settings are filled. A tax row with blank codes and zero rates is
                        // inserted first; AtualizaProdutoTributacao later overwrites it by product
                        // id if the lookup succeeds.
                        if (ConfiguracaoSistema.IdClienteFENRETEC != "" && ConfiguracaoSistema.TokenClienteFENRETEC != "")
                        {
                            ProdutoTributacao modelProdutoTrib = new ProdutoTributacao();
                            modelProdutoTrib.produto_id = model.produto_id;
                            modelProdutoTrib.ean = model.ean_principal;
                            modelProdutoTrib.ncm = "";
                            modelProdutoTrib.cest = "";
                            modelProdutoTrib.tipo_piscofins_id = 0;
                            modelProdutoTrib.cod_natureza_receita = "";
                            modelProdutoTrib.cst_pis_cofins_entrada = 0;
                            modelProdutoTrib.cst_pis_cofins_saida = 0;
                            modelProdutoTrib.aliq_pis_entrada = 0;
                            modelProdutoTrib.aliq_pis_saida = 0;
                            modelProdutoTrib.aliq_cofins_entrada = 0;
                            modelProdutoTrib.aliq_cofins_saida = 0;
                            modelProdutoTrib.aliq_icms_saida = 0;
                            modelProdutoTrib.cfop_saida = "";
                            modelProdutoTrib.cbenef = "";
                            modelProdutoTrib.cod_ajuste_cbenef = "";
                            modelProdutoTrib.aliquota_icms_desoneracao = 0;
                            modelProdutoTrib.motivo_desoneracao = "";
                            rmProdutoTributacaoDAO.InserirRegistro(modelProdutoTrib, tran);

                            // Derives the 13-digit code sent to the service. A 13-character EAN is
                            // used as is; one of 14 or more characters drops its first character
                            // and keeps the next 13, so "07891234567895" becomes "7891234567895".
                            // Shorter codes leave it empty.
                            string ean_webService = "";
                            if (model.ean_principal.Length == 13)
                            {
                                ean_webService = model.ean_principal;
                            }
                            if (model.ean_principal.Length >= 14)
                            {
                                ean_webService = model.ean_principal.Substring(1, 13);
                            }

                            // Products saved from FrmManifestacaoNota skip the web service
                            // altogether; their tax row keeps the blank values.
                            if (NomeForm != "FrmManifestacaoNota")
                            {
                                // A code with a valid check digit is looked up. On success the tax
                                // row is marked synchronized with "S". A failed lookup, or an
                                // invalid check digit, sends the product to the service as a new
                                // "NACIONAL" item through ItemInexistente.
                                if (UteisNfe.verificaDigito(ean_webService))
                                {
                                    if (!ConsultaWebserviceEan(ean_webService, model.produto_id)) //carregar tributação do produto
                                    {
                                        ItemInexistente(ean_webService, model.ncm, model.nome_produto, model.produto_id, "NACIONAL");
                                    }
                                    else
                                    {
                                        rmProdutoTributacaoDAO.AtualizarStatusSincronizacao(model.produto_id, "S", tran);
                                    }
                                }
                                else
                                {
                                    ItemInexistente(ean_webService, model.ncm, model.nome_produto, model.produto_id, "NACIONAL");
                                }
                            }
                        }

                        AuditoriaDAO.InsereRegistro(model.usuario_cadastro_id, UteisForms.DataServidor(), "Produto", "Inseriu o registro : " + model.produto_id + " com descrição : " + model.nome_produto, NomeForm, "0", UteisEmpresa.IdEmpresa, null);
                        mensagem = "Registro : " + model.produto_id + " com descrição : " + model.nome_produto + " inserido com sucesso!";
                        if (ExibeMensagem)
                        {
                            MessageBox.Show(mensagem, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        retorno = true;
                    }

                    // The one commit for every write made through tran in either branch. Writes
                    // made on other connections during the save are not covered by it.
                    tran.Commit();
                }

            }
            catch (Exception erro)
            {
                // The error is logged together with the method name before being rethrown, and the
                // commit above is skipped.
                DAO.MsgErroException.GeraMsgException("Metodo : ProdutoBll.SalvarRegistro\n Erro :" + erro.Message);
                throw erro;
            }
            return retorno;
        }

        /// <summary>
        /// Records the product's previous code and description for a period from data_cadastro up
        /// to the server's current date. It writes through rmRegistro0205DAO and tran, so it
        /// depends on SalvarRegistro having set them.
        /// </summary>
        private void Registro0205(int produto_id, string nome_produto, string ean_principal, DateTime? data_cadastro)
        {
            Registro0205 modelRegistro = new Registro0205();
            modelRegistro.produto_id = produto_id;
            modelRegistro.cod_ant_item = ean_principal;
            modelRegistro.desc_ant_item = nome_produto;
            modelRegistro.data_ini = data_cadastro;
            modelRegistro.data_fim = UteisForms.DataServidor();

            rmRegistro0205DAO.InserirRegistro(modelRegistro, tran);
        }

        /// <summary>
        /// Sends a product the tax service does not supply as query-string parameters: code, NCM,
        /// description, internal id and type. The request is a synchronous GET. Any exception is
        /// shown in a message box and not rethrown, so the save that called it goes on and can
        /// still commit.
        /// </summary>
        private void ItemInexistente(string codEan, string ncm, string nome_produto, int produto_id, string Tipo)
        {
            String url = "";
            try
            {
                string resultado = "";
                url = "http://taxadvisor.consultatributaria.com.br/webservice?idCliente=" + ConfiguracaoSistema.IdClienteFENRETEC + "&token=" + ConfiguracaoSistema.TokenClienteFENRETEC + "&ean=" +
                codEan + "&ncm=" + ncm + "&descricaoProduto=" + nome_produto + "&codIn=" + produto_id + "&typeProduct=" + Tipo + "";

                using (System.Net.Http.HttpClient client = new System.Net.Http.HttpClient())
                {
                    BindingSource bs = new BindingSource();
                    // .Result blocks the calling thread until the response arrives. A non-success
                    // status skips reading the body without any message.
                    var response = client.GetAsync(url).Result;
                    if (response.IsSuccessStatusCode)
                    {
                        resultado = response.Content.ReadAsStringAsync().Result;
                        System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                        doc.LoadXml(resultado);
                        if (doc.GetElementsByTagName("Erro").Count > 0)
                        {
                        }
                        if (doc.GetElementsByTagName("Sucesso").Count > 0)
                        {
                        }

                    }
                }
            }
            catch (Exception erro)
            {
                // Shows the inner exception message, when there is one, above the outer message.
                string mensagemInterna = erro.InnerException != null ? erro.InnerException.Message : "";
                MessageBox.Show("Erro ao enviar dados para FENRETEC\n" + mensagemInterna + "\n" + erro.Message + "\nFavor em entrar em contato com o suporte da FENRETEC.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Looks up the id of the product's tax row on its own connection, outside the save
        /// transaction. Returns 0 when no row is found or when the lookup failed; errors are shown
        /// instead of thrown.
        /// </summary>
        private int RetornaIdTributacao(int produtoId)
        {
            int id = 0;
            try
            {
                using (var conn = new ConexaoSql().Open())
                {
                    ProdutoTributacaoDAO rmProdutoTributacaoDAO = new ProdutoTributacaoDAO(conn);
                    ProdutoTributacao modelProdutoTributacao = new ProdutoTributacao();
                    modelProdutoTributacao = rmProdutoTributacaoDAO.LocalizarRegistroIdTributacao(produtoId);

                    if (modelProdutoTributacao != null)
                    {
                        id = modelProdutoTributacao.produto_tributacao_id;
                    }
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            return id;
        }

        /// <summary>
        /// Writes the entry-tax values held in rmProdutoTributacaoEntrada through the save's tax
        /// DAO and transaction.
        /// </summary>
        private void AtualizaProdutoTributacaoEntrada()
        {
            try
            {
                rmProdutoTributacaoDAO.AtualizaProdutoEntradaTributacao(rmProdutoTributacaoEntrada, tran);
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// Writes one state's wholesale and industry ICMS rates for tax row Id within the save's
        /// transaction.
        /// </summary>
        private void AtualizaProdutoTributacaoEstado(int Id, string Estado, decimal AliquotaIndustria, decimal AliquotaAtacado)
        {
            try
            {
                rmProdutoTributacaoDAO.AtualizaProdutoEntradaTributacaoEstado(Id, Estado, AliquotaIndustria, AliquotaAtacado, tran);
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// Normalizes the outgoing ICMS CST and then stores the full tax record for the product
        /// within the save's transaction. ReducaoBaseCalculo is only used by the CST rules and is
        /// not copied into the record. Errors reach the caller.
        /// </summary>
        private void AtualizaProdutoTributacao(int ProdutoId, string Ncm, string Cest, string SituacaoPisCofins, string CstEntradaPisCofins,
            string CstSaidaPisCofins, decimal PisEntrada, decimal CofinsEntrada, decimal PisSaida, decimal CofinsSaida, string CfopSaida,
            decimal IcmsSaida, string NaturezaReceita, string CstSaida, decimal ReducaoBaseCalculo)
        {
            try
            {
                // The first character is replaced with "0", so "160" and "060" both become "060".
                // A CST shorter than three characters, including the empty default from
                // ConsultaWebserviceEan, makes Substring throw.
                CstSaida = "0" + CstSaida.Substring(1, 2);
                if (CstSaida == "060" || CstSaida == "070")
                {
                    IcmsSaida = 0;
                    ReducaoBaseCalculo = 0;
                }
                // A "020" with no base reduction is rewritten as "000". The next rule then clears
                // the reduction, which is already 0.
                if (CstSaida == "020" && ReducaoBaseCalculo == 0)
                {
                    CstSaida = "000";
                }
                // Rules apply in order: "060"/"070" clear ICMS and reduction, then "020" may
                // become "000", and "000" always clears the reduction.
                if (CstSaida == "000")
                {
                    ReducaoBaseCalculo = 0;
                }
                ProdutoTributacao modelProdutoTributacao = new ProdutoTributacao();

                modelProdutoTributacao.produto_id = ProdutoId;
                // Dots are removed, so "2106.90.90" is stored as "21069090".
                modelProdutoTributacao.ncm = Ncm.Replace(".", "");
                modelProdutoTributacao.cest = Cest.Replace(".", "");
                // The PIS/COFINS situation text is turned into a type id on a separate connection.
                // 0 comes back if that lookup fails.
                modelProdutoTributacao.tipo_piscofins_id = RetornaTipoPisCofins(SituacaoPisCofins);
                modelProdutoTributacao.cod_natureza_receita = NaturezaReceita;
                // Convert.ToInt32 parses the PIS/COFINS CST strings, so an empty value throws
                // FormatException.
                modelProdutoTributacao.cst_pis_cofins_entrada = Convert.ToInt32(CstEntradaPisCofins);
                modelProdutoTributacao.cst_pis_cofins_saida = Convert.ToInt32(CstSaidaPisCofins);
                modelProdutoTributacao.aliq_pis_entrada = PisEntrada;
                modelProdutoTributacao.aliq_pis_saida = PisSaida;
                modelProdutoTributacao.aliq_cofins_saida = CofinsSaida;
                modelProdutoTributacao.aliq_cofins_entrada = CofinsEntrada;
                modelProdutoTributacao.aliq_icms_saida = IcmsSaida;
                modelProdutoTributacao.cfop_saida = CfopSaida;
                modelProdutoTributacao.cst_icms_saida = CstSaida;
                // The sync time comes from the database server's clock, not the local machine.
                modelProdutoTributacao.data_hora_sicronizacao = UteisForms.DataServidor();

                rmProdutoTributacaoDAO.AtualizarRegistro(modelProdutoTributacao, tran);
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// Builds the same tax record as AtualizaProdutoTributacao but without CST or reduction
        /// rules. The natureza receita is written empty and no outgoing ICMS CST is set.
        /// </summary>
        private void AtualizaProdutoTributacao___(int ProdutoId, string Ncm, string Cest, string SituacaoPisCofins, string CstEntradaPisCofins,
            string CstSaidaPisCofins, decimal PisEntrada, decimal CofinsEntrada, decimal PisSaida, decimal CofinsSaida, string CfopSaida,
            decimal IcmsSaida)
        {
            try
            {
                ProdutoTributacao modelProdutoTributacao = new ProdutoTributacao();

                modelProdutoTributacao.produto_id = ProdutoId;
                modelProdutoTributacao.ncm = Ncm.Replace(".", "");
                modelProdutoTributacao.cest = Cest.Replace(".", "");
                modelProdutoTributacao.tipo_piscofins_id = RetornaTipoPisCofins(SituacaoPisCofins);
                modelProdutoTributacao.cod_natureza_receita = "";
                modelProdutoTributacao.cst_pis_cofins_entrada = Convert.ToInt32(CstEntradaPisCofins);
                modelProdutoTributacao.cst_pis_cofins_saida = Convert.ToInt32(CstSaidaPisCofins);
                modelProdutoTributacao.aliq_pis_entrada = PisEntrada;
                modelProdutoTributacao.aliq_pis_saida = PisSaida;
                modelProdutoTributacao.aliq_cofins_saida = CofinsSaida;
                modelProdutoTributacao.aliq_cofins_entrada = CofinsEntrada;
                modelProdutoTributacao.aliq_icms_saida = IcmsSaida;
                modelProdutoTributacao.cfop_saida = CfopSaida;
                modelProdutoTributacao.data_hora_sicronizacao = UteisForms.DataServidor();

                rmProdutoTributacaoDAO.AtualizarRegistro(modelProdutoTributacao, tran);
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// Turns a PIS/COFINS situation string into its type id on its own connection. Errors are
        /// shown in a message box and 0 is returned.
        /// </summary>
        private int RetornaTipoPisCofins(string situacaoPisCofins)
        {
            int tipo = 0;
            try
            {
                using (var conn = new ConexaoSql().Open())
                {
                    TipoPisCofinsDAO rmDAO = new TipoPisCofinsDAO(conn);
                    tipo = rmDAO.LocalizarIdTipoPisCofins(situacaoPisCofins);
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            return tipo;
        }

        /// <summary>
        /// Returns the product's net cost for the current company. On error a box is shown and 0
        /// returned, so a failure looks like a zero cost to the caller.
        /// </summary>
        public decimal RetornaCustoLiquido(int idProduto)
        {
            decimal custoLiquido = 0;
            try
            {
                using (var conn = new ConexaoSql().Open())
                {
                    ProdutoDAO rmDAO = new ProdutoDAO(conn);
                    custoLiquido = rmDAO.RetornaCustoLiquido(idProduto, UteisEmpresa.IdEmpresa);
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            return custoLiquido;
        }

        /// <summary>
        /// Returns the product's price record for the current company. It returns null if an error
        /// was shown or the DAO supplied nothing.
        /// </summary>
        public ProdutoCusto RetornaPrecoVenda(int idProduto)
        {
            ProdutoCusto produtoCusto = null;
            try
            {
                using (var conn = new ConexaoSql().Open())
                {
                    ProdutoDAO rmDAO = new ProdutoDAO(conn);
                    produtoCusto = rmDAO.RetornaPrecoVenda(idProduto, UteisEmpresa.IdEmpresa);
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            return produtoCusto;
        }

        /// <summary>
        /// Fetches tax data for an EAN from the web service and writes it to the product's tax rows
        /// through rmProdutoTributacaoDAO and tran. It therefore only works inside SalvarRegistro.
        /// Returns true only for a success reply without an Erro element whose values were all
        /// parsed and written. An Erro element or a bad status returns false silently; exceptions
        /// show a message and return false.
        /// </summary>
        private bool ConsultaWebserviceEan(string Ean, int ProdutoId)
        {
            Boolean retorno = true;
            string NCMWEBSERVICE = "";
            string CESTWEBSERVICE = "";
            string PisCofinsSituacao = "";
            string PisCofinsCstEntrada = "";
            string PisCofinsCstSaida = "";
            string Cfop = "";
            decimal AliquotaIcmsSaidaCheia = 0;
            decimal AliquotaIcmsEntrada = 0;
            decimal redBaseCalc = 0;
            decimal PisSaida = 0;
            decimal CofinsEntrada = 0;
            decimal CofinsSaida = 0;
            string NaturezaReceita = "";
            string CstSaida = "";
            int ProdutoTributacaoId = 0;
            try
            {
                // The tax row id is read on a separate connection before the request. It
                // identifies the row for the per-state updates and for the entry record.
                ProdutoTributacaoId = RetornaIdTributacao(ProdutoId); //buscar Id da tributação

                string resultado = "";
                string url = "http://taxadvisor.consultatributaria.com.br/webservice?idCliente=" + ConfiguracaoSistema.IdClienteFENRETEC + "&token=" + ConfiguracaoSistema.TokenClienteFENRETEC + "&ean=" + Ean;
                using (System.Net.Http.HttpClient client = new System.Net.Http.HttpClient())
                {
                    BindingSource bs = new BindingSource();
                    // Blocks until the response arrives. A non-success status skips all parsing
                    // and returns false.
                    var response = client.GetAsync(url).Result;
                    if (response.IsSuccessStatusCode)
                    {
                        resultado = response.Content.ReadAsStringAsync().Result;
                        System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                        doc.LoadXml(resultado);
                        // An Erro element anywhere in the reply ends the lookup with false, which
                        // makes SalvarRegistro call ItemInexistente.
                        if (doc.GetElementsByTagName("Erro").Count > 0)
                        {
                            return false;
                        }
                        // Only the first segmento under the first tributacoes element is read. If
                        // either is missing, the null reference throws and the outer catch returns
                        // false. GetElementsByTagName searches all descendants, so the lists
                        // include nested matches.
                        System.Xml.XmlNodeList LstProdutoPai = ((System.Xml.XmlElement)doc.GetElementsByTagName("tributacoes")[0]).GetElementsByTagName("segmento");
                        System.Xml.XmlNodeList LstProduto = ((System.Xml.XmlElement)LstProdutoPai[0]).GetElementsByTagName("produto");
                        System.Xml.XmlNodeList LstDetalhes = ((System.Xml.XmlElement)LstProdutoPai[0]).GetElementsByTagName("detalhes");
                        System.Xml.XmlNodeList LstSaida = ((System.Xml.XmlElement)LstProdutoPai[0]).GetElementsByTagName("saida");
                        System.Xml.XmlNodeList LstEntrada = ((System.Xml.XmlElement)LstProdutoPai[0]).GetElementsByTagName("entrada");
                        System.Xml.XmlNodeList LstFederal = ((System.Xml.XmlElement)LstProdutoPai[0]).GetElementsByTagName("federal");
                        foreach (System.Xml.XmlElement LstProdutoItem in LstProduto)
                        {
                            System.Xml.XmlNodeList NomeTributacao = LstProdutoItem.GetElementsByTagName("codigoEan");
                            if (NomeTributacao.Count > 0)
                            {

                            }
                        }
                        // When several detalhes elements carry an ncm, the last one read wins. The
                        // same last-wins rule applies to every value parsed below.
                        foreach (System.Xml.XmlElement LstDetalhesItem in LstDetalhes)
                        {
                            System.Xml.XmlNodeList rmNCM = LstDetalhesItem.GetElementsByTagName("ncm");
                            if (rmNCM.Count > 0)
                            {
                                NCMWEBSERVICE = rmNCM[0].InnerText;
                            }
                        }
                        // Outgoing values: dots are removed from the CFOP, and the full ICMS rate,
                        // CEST, ICMS CST and base reduction are read when present.
                        foreach (System.Xml.XmlElement LstSaidaItem in LstSaida)
                        {
                            System.Xml.XmlNodeList rmCfop = LstSaidaItem.GetElementsByTagName("cfopOut");
                            System.Xml.XmlNodeList rmAliquotaIcmsSaidaCheia = LstSaidaItem.GetElementsByTagName("icmsSaidaCheia");
                            System.Xml.XmlNodeList rmCest = LstSaidaItem.GetElementsByTagName("cest");
                            System.Xml.XmlNodeList rmCstIcms = LstSaidaItem.GetElementsByTagName("icmsCstSaida");
                            System.Xml.XmlNodeList rmbaseReduzida = LstSaidaItem.GetElementsByTagName("baseReduzida");

                            if (rmCfop.Count > 0)
                            {
                                Cfop = rmCfop[0].InnerText.Replace(".", "");
                            }

                            // Decimals arrive with a dot, which is swapped for a comma before
                            // parsing. This assumes a current culture with comma as the decimal
                            // separator: "17.5" becomes "17,5" and parses as 17.5.
                            if (rmAliquotaIcmsSaidaCheia.Count > 0)
                            {
                                AliquotaIcmsSaidaCheia = Convert.ToDecimal(rmAliquotaIcmsSaidaCheia[0].InnerText.Replace('.', ','));
                            }
                            if (rmCest.Count > 0)
                            {
                                CESTWEBSERVICE = rmCest[0].InnerText;
                            }
                            // Empty CST or reduction elements keep the previous value, which
                            // starts as "" and 0.
                            if (rmCstIcms.Count > 0)
                            {
                                if (rmCstIcms[0].InnerText != "")
                                {
                                    CstSaida = rmCstIcms[0].InnerText.Replace(".", "");
                                }
                            }
                            if (rmbaseReduzida.Count > 0)
                            {
                                if (rmbaseReduzida[0].InnerText != "")
                                {
                                    redBaseCalc = Convert.ToDecimal(rmbaseReduzida[0].InnerText.Replace('.', ','));
                                }
                            }
                        }
                        // Each entrada element gets a fresh entry object, so only the last
                        // element's CFOPs and MVAs reach rmProdutoTributacaoEntrada. State rates,
                        // by contrast, are written at once for every element.
                        foreach (System.Xml.XmlElement LstEntradaItem in LstEntrada)
                        {
                            rmProdutoTributacaoEntrada = new ProdutoTributacaoEntrada();
                            System.Xml.XmlNodeList rmCfopInterno = LstEntradaItem.GetElementsByTagName("cfopIn");
                            System.Xml.XmlNodeList rmCfopInterEstadual = LstEntradaItem.GetElementsByTagName("cfopInterEstadual");
                            System.Xml.XmlNodeList rmMvaInterno = LstEntradaItem.GetElementsByTagName("mvaInterno");
                            System.Xml.XmlNodeList rmMvaInterestadual = LstEntradaItem.GetElementsByTagName("mvaExterno");

                            if (rmCfopInterno.Count > 0)
                            {
                                rmProdutoTributacaoEntrada.cfop_interno = rmCfopInterno[0].InnerText.Replace(".", "");
                            }
                            if (rmCfopInterEstadual.Count > 0)
                            {
                                rmProdutoTributacaoEntrada.cfop_interestadual = rmCfopInterEstadual[0].InnerText.Replace(".", "");
                            }
                            if (rmMvaInterno.Count > 0)
                            {
                                rmProdutoTributacaoEntrada.mva_interno = Convert.ToDecimal(rmMvaInterno[0].InnerText.Replace('.', ','));
                            }
                            if (rmMvaInterestadual.Count > 0)
                            {
                                rmProdutoTributacaoEntrada.mva_externo = Convert.ToDecimal(rmMvaInterestadual[0].InnerText.Replace('.', ','));
                            }

                            // For each state, a present icmsAtacado tag triggers a write of that
                            // state's pair of rates. The matching icmsIndustria tag must then
                            // exist too; otherwise the null node throws and the lookup ends with
                            // false.
                            System.Xml.XmlNodeList rmICMSAtacadoAC = LstEntradaItem.GetElementsByTagName("icmsAtacadoAC");
                            System.Xml.XmlNodeList rmICMSIndustriaAC = LstEntradaItem.GetElementsByTagName("icmsIndustriaAC");

                            // The 27 state blocks differ only in the two-letter code. A state
                            // whose wholesale tag is absent gets no write at all, so its stored
                            // rates stay as they were.
                            if (rmICMSAtacadoAC.Count > 0)
                            {
                                AtualizaProdutoTributacaoEstado(ProdutoTributacaoId, "AC", Convert.ToDecimal(rmICMSAtacadoAC[0].InnerText.Replace('.', ',')), Convert.ToDecimal(rmICMSIndustriaAC[0].InnerText.Replace('.', ',')));
                            }

                            System.Xml.XmlNodeList rmICMSAtacadoAL = LstEntradaItem.GetElementsByTagName("icmsAtacadoAL");
                            System.Xml.XmlNodeList rmICMSIndustriaAL = LstEntradaItem.GetElementsByTagName("icmsIndustriaAL");

                            if (rmICMSAtacadoAL.Count > 0)
                            {
                                AtualizaProdutoTributacaoEstado(ProdutoTributacaoId, "AL", Convert.ToDecimal(rmICMSAtacadoAL[0].InnerText.Replace('.', ',')), Convert.ToDecimal(rmICMSIndustriaAL[0].InnerText.Replace('.', ',')));
                            }

                            System.Xml.XmlNodeList rmICMSAtacadoAM = LstEntradaItem.GetElementsByTagName("icmsAtacadoAM");
                            System.Xml.XmlNodeList rmICMSIndustriaAM = LstEntradaItem.GetElementsByTagName("icmsIndustriaAM");

                            if (rmICMSAtacadoAM.Count > 0)
                            {
                                AtualizaProdutoTributacaoEstado(ProdutoTributacaoId, "AM", Convert.ToDecimal(rmICMSAtacadoAM[0].InnerText.Replace('.', ',')), Convert.ToDecimal(rmICMSIndustriaAM[0].InnerText.Replace('.', ',')));
                            }

                            System.Xml.XmlNodeList rmICMSAtacadoAP = LstEntradaItem.GetElementsByTagName("icmsAtacadoAP");
                            System.Xml.XmlNodeList rmICMSIndustriaAP = LstEntradaItem.GetElementsByTagName("icmsIndustriaAP");

                            if (rmICMSAtacadoAP.Count > 0)
                            {
                                AtualizaProdutoTributacaoEstado(ProdutoTributacaoId, "AP", Convert.ToDecimal(rmICMSAtacadoAP[0].InnerText.Replace('.', ',')), Convert.ToDecimal(rmICMSIndustriaAP[0].InnerText.Replace('.', ',')));
                            }

                            System.Xml.XmlNodeList rmICMSAtacadoBA = LstEntradaItem.GetElementsByTagName("icmsAtacadoBA");
                            System.Xml.XmlNodeList rmICMSIndustriaBA = LstEntradaItem.GetElementsByTagName("icmsIndustriaBA");

                            if (rmICMSAtacadoBA.Count > 0)
                            {
                                AtualizaProdutoTributacaoEstado(ProdutoTributacaoId, "BA", Convert.ToDecimal(rmICMSAtacadoBA[0].InnerText.Replace('.', ',')), Convert.ToDecimal(rmICMSIndustriaBA[0].InnerText.Replace('.', ',')));
                            }

                            System.Xml.XmlNodeList rmICMSAtacadoCE = LstEntradaItem.GetElementsByTagName("icmsAtacadoCE");
                            System.Xml.XmlNodeList rmICMSIndustriaCE = LstEntradaItem.GetElementsByTagName("icmsIndustriaCE");

                            if (rmICMSAtacadoCE.Count > 0)
                            {
                                AtualizaProdutoTributacaoEstado(ProdutoTributacaoId, "CE", Convert.ToDecimal(rmICMSAtacadoCE[0].InnerText.Replace('.', ',')), Convert.ToDecimal(rmICMSIndustriaCE[0].InnerText.Replace('.', ',')));
                            }

                            System.Xml.XmlNodeList rmICMSAtacadoDF = LstEntradaItem.GetElementsByTagName("icmsAtacadoDF");
                            System.Xml.XmlNodeList rmICMSIndustriaDF = LstEntradaItem.GetElementsByTagName("icmsIndustriaDF");

                            if (rmICMSAtacadoDF.Count > 0)
                            {
                                AtualizaProdutoTributacaoEstado(ProdutoTributacaoId, "DF", Convert.ToDecimal(rmICMSAtacadoDF[0].InnerText.Replace('.', ',')), Convert.ToDecimal(rmICMSIndustriaDF[0].InnerText.Replace('.', ',')));
                            }

                            System.Xml.XmlNodeList rmICMSAtacadoES = LstEntradaItem.GetElementsByTagName("icmsAtacadoES");
                            System.Xml.XmlNodeList rmICMSIndustriaES = LstEntradaItem.GetElementsByTagName("icmsIndustriaES");

                            if (rmICMSAtacadoES.Count > 0)
                            {
                                AtualizaProdutoTributacaoEstado(ProdutoTributacaoId, "ES", Convert.ToDecimal(rmICMSAtacadoES[0].InnerText.Replace('.', ',')), Convert.ToDecimal(rmICMSIndustriaES[0].InnerText.Replace('.', ',')));
                            }

                            System.Xml.XmlNodeList rmICMSAtacadoGO = LstEntradaItem.GetElementsByTagName("icmsAtacadoGO");
                            System.Xml.XmlNodeList rmICMSIndustriaGO = LstEntradaItem.GetElementsByTagName("icmsIndustriaGO");

                            if (rmICMSAtacadoGO.Count > 0)
                            {
                                AtualizaProdutoTributacaoEstado(ProdutoTributacaoId, "GO", Convert.ToDecimal(rmICMSAtacadoGO[0].InnerText.Replace('.', ',')), Convert.ToDecimal(rmICMSIndustriaGO[0].InnerText.Replace('.', ',')));
                            }

                            System.Xml.XmlNodeList rmICMSAtacadoMA = LstEntradaItem.GetElementsByTagName("icmsAtacadoMA");
                            System.Xml.XmlNodeList rmICMSIndustriaMA = LstEntradaItem.GetElementsByTagName("icmsIndustriaMA");

                            if (rmICMSAtacadoMA.Count > 0)
                            {
                                AtualizaProdutoTributacaoEstado(ProdutoTributacaoId, "MA", Convert.ToDecimal(rmICMSAtacadoMA[0].InnerText.Replace('.', ',')), Convert.ToDecimal(rmICMSIndustriaMA[0].InnerText.Replace('.', ',')));
                            }

                            System.Xml.XmlNodeList rmICMSAtacadoMG = LstEntradaItem.GetElementsByTagName("icmsAtacadoMG");
                            System.Xml.XmlNodeList rmICMSIndustriaMG = LstEntradaItem.GetElementsByTagName("icmsIndustriaMG");

                            if (rmICMSAtacadoMG.Count > 0)
                            {
                                AtualizaProdutoTributacaoEstado(ProdutoTributacaoId, "MG", Convert.ToDecimal(rmICMSAtacadoMG[0].InnerText.Replace('.', ',')), Convert.ToDecimal(rmICMSIndustriaMG[0].InnerText.Replace('.', ',')));
                            }

                            System.Xml.XmlNodeList rmICMSAtacadoMS = LstEntradaItem.GetElementsByTagName("icmsAtacadoMS");
                            System.Xml.XmlNodeList rmICMSIndustriaMS = LstEntradaItem.GetElementsByTagName("icmsIndustriaMS");

                            if (rmICMSAtacadoMS.Count > 0)
                            {
                                AtualizaProdutoTributacaoEstado(ProdutoTributacaoId, "MS", Convert.ToDecimal(rmICMSAtacadoMS[0].InnerText.Replace('.', ',')), Convert.ToDecimal(rmICMSIndustriaMS[0].InnerText.Replace('.', ',')));
                            }

                            System.Xml.XmlNodeList rmICMSAtacadoMT = LstEntradaItem.GetElementsByTagName("icmsAtacadoMT");
                            System.Xml.XmlNodeList rmICMSIndustriaMT = LstEntradaItem.GetElementsByTagName("icmsIndustriaMT");

                            if (rmICMSAtacadoMT.Count > 0)
                            {
                                AtualizaProdutoTributacaoEstado(ProdutoTributacaoId, "MT", Convert.ToDecimal(rmICMSAtacadoMT[0].InnerText.Replace('.', ',')), Convert.ToDecimal(rmICMSIndustriaMT[0].InnerText.Replace('.', ',')));
                            }

                            System.Xml.XmlNodeList rmICMSAtacadoPA = LstEntradaItem.GetElementsByTagName("icmsAtacadoPA");
                            System.Xml.XmlNodeList rmICMSIndustriaPA = LstEntradaItem.GetElementsByTagName("icmsIndustriaPA");

                            if (rmICMSAtacadoPA.Count > 0)
                            {
                                AtualizaProdutoTributacaoEstado(ProdutoTributacaoId, "PA", Convert.ToDecimal(rmICMSAtacadoPA[0].InnerText.Replace('.', ',')), Convert.ToDecimal(rmICMSIndustriaPA[0].InnerText.Replace('.', ',')));
                            }

                            System.Xml.XmlNodeList rmICMSAtacadoPB = LstEntradaItem.GetElementsByTagName("icmsAtacadoPB");
                            System.Xml.XmlNodeList rmICMSIndustriaPB = LstEntradaItem.GetElementsByTagName("icmsIndustriaPB");

                            if (rmICMSAtacadoPB.Count > 0)
                            {
                                AtualizaProdutoTributacaoEstado(ProdutoTributacaoId, "PB", Convert.ToDecimal(rmICMSAtacadoPB[0].InnerText.Replace('.', ',')), Convert.ToDecimal(rmICMSIndustriaPB[0].InnerText.Replace('.', ',')));
                            }

                            System.Xml.XmlNodeList rmICMSAtacadoPE = LstEntradaItem.GetElementsByTagName("icmsAtacadoPE");
                            System.Xml.XmlNodeList rmICMSIndustriaPE = LstEntradaItem.GetElementsByTagName("icmsIndustriaPE");

                            if (rmICMSAtacadoPE.Count > 0)
                            {
                                AtualizaProdutoTributacaoEstado(ProdutoTributacaoId, "PE", Convert.ToDecimal(rmICMSAtacadoPE[0].InnerText.Replace('.', ',')), Convert.ToDecimal(rmICMSIndustriaPE[0].InnerText.Replace('.', ',')));
                            }

                            System.Xml.XmlNodeList rmICMSAtacadoPI = LstEntradaItem.GetElementsByTagName("icmsAtacadoPI");
                            System.Xml.XmlNodeList rmICMSIndustriaPI = LstEntradaItem.GetElementsByTagName("icmsIndustriaPI");

                            if (rmICMSAtacadoPI.Count > 0)
                            {
                                AtualizaProdutoTributacaoEstado(ProdutoTributacaoId, "PI", Convert.ToDecimal(rmICMSAtacadoPI[0].InnerText.Replace('.', ',')), Convert.ToDecimal(rmICMSIndustriaPI[0].InnerText.Replace('.', ',')));
                            }

                            System.Xml.XmlNodeList rmICMSAtacadoPR = LstEntradaItem.GetElementsByTagName("icmsAtacadoPR");
                            System.Xml.XmlNodeList rmICMSIndustriaPR = LstEntradaItem.GetElementsByTagName("icmsIndustriaPR");

                            if (rmICMSAtacadoPR.Count > 0)
                            {
                                AtualizaProdutoTributacaoEstado(ProdutoTributacaoId, "PR", Convert.ToDecimal(rmICMSAtacadoPR[0].InnerText.Replace('.', ',')), Convert.ToDecimal(rmICMSIndustriaPR[0].InnerText.Replace('.', ',')));
                            }

                            System.Xml.XmlNodeList rmICMSAtacadoRJ = LstEntradaItem.GetElementsByTagName("icmsAtacadoRJ");
                            System.Xml.XmlNodeList rmICMSIndustriaRJ = LstEntradaItem.GetElementsByTagName("icmsIndustriaRJ");

                            if (rmICMSAtacadoRJ.Count > 0)
                            {
                                AtualizaProdutoTributacaoEstado(ProdutoTributacaoId, "RJ", Convert.ToDecimal(rmICMSAtacadoRJ[0].InnerText.Replace('.', ',')), Convert.ToDecimal(rmICMSIndustriaRJ[0].InnerText.Replace('.', ',')));
                            }

                            System.Xml.XmlNodeList rmICMSAtacadoRN = LstEntradaItem.GetElementsByTagName("icmsAtacadoRN");
                            System.Xml.XmlNodeList rmICMSIndustriaRN = LstEntradaItem.GetElementsByTagName("icmsIndustriaRN");

                            if (rmICMSAtacadoRN.Count > 0)
                            {
                                AtualizaProdutoTributacaoEstado(ProdutoTributacaoId, "RN", Convert.ToDecimal(rmICMSAtacadoRN[0].InnerText.Replace('.', ',')), Convert.ToDecimal(rmICMSIndustriaRN[0].InnerText.Replace('.', ',')));
                            }

                            System.Xml.XmlNodeList rmICMSAtacadoRO = LstEntradaItem.GetElementsByTagName("icmsAtacadoRO");
                            System.Xml.XmlNodeList rmICMSIndustriaRO = LstEntradaItem.GetElementsByTagName("icmsIndustriaRO");

                            if (rmICMSAtacadoRO.Count > 0)
                            {
                                AtualizaProdutoTributacaoEstado(ProdutoTributacaoId, "RO", Convert.ToDecimal(rmICMSAtacadoRO[0].InnerText.Replace('.', ',')), Convert.ToDecimal(rmICMSIndustriaRO[0].InnerText.Replace('.', ',')));
                            }

                            System.Xml.XmlNodeList rmICMSAtacadoRR = LstEntradaItem.GetElementsByTagName("icmsAtacadoRR");
                            System.Xml.XmlNodeList rmICMSIndustriaRR = LstEntradaItem.GetElementsByTagName("icmsIndustriaRR");

                            if (rmICMSAtacadoRR.Count > 0)
                            {
                                AtualizaProdutoTributacaoEstado(ProdutoTributacaoId, "RR", Convert.ToDecimal(rmICMSAtacadoRR[0].InnerText.Replace('.', ',')), Convert.ToDecimal(rmICMSIndustriaRR[0].InnerText.Replace('.', ',')));
                            }

                            System.Xml.XmlNodeList rmICMSAtacadoRS = LstEntradaItem.GetElementsByTagName("icmsAtacadoRS");
                            System.Xml.XmlNodeList rmICMSIndustriaRS = LstEntradaItem.GetElementsByTagName("icmsIndustriaRS");

                            if (rmICMSAtacadoRS.Count > 0)
                            {
                                AtualizaProdutoTributacaoEstado(ProdutoTributacaoId, "RS", Convert.ToDecimal(rmICMSAtacadoRS[0].InnerText.Replace('.', ',')), Convert.ToDecimal(rmICMSIndustriaRS[0].InnerText.Replace('.', ',')));
                            }

                            System.Xml.XmlNodeList rmICMSAtacadoSC = LstEntradaItem.GetElementsByTagName("icmsAtacadoSC");
                            System.Xml.XmlNodeList rmICMSIndustriaSC = LstEntradaItem.GetElementsByTagName("icmsIndustriaSC");

                            if (rmICMSAtacadoSC.Count > 0)
                            {
                                AtualizaProdutoTributacaoEstado(ProdutoTributacaoId, "SC", Convert.ToDecimal(rmICMSAtacadoSC[0].InnerText.Replace('.', ',')), Convert.ToDecimal(rmICMSIndustriaSC[0].InnerText.Replace('.', ',')));
                            }

                            System.Xml.XmlNodeList rmICMSAtacadoSE = LstEntradaItem.GetElementsByTagName("icmsAtacadoSE");
                            System.Xml.XmlNodeList rmICMSIndustriaSE = LstEntradaItem.GetElementsByTagName("icmsIndustriaSE");

                            if (rmICMSAtacadoSE.Count > 0)
                            {
                                AtualizaProdutoTributacaoEstado(ProdutoTributacaoId, "SE", Convert.ToDecimal(rmICMSAtacadoSE[0].InnerText.Replace('.', ',')), Convert.ToDecimal(rmICMSIndustriaSE[0].InnerText.Replace('.', ',')));
                            }

                            System.Xml.XmlNodeList rmICMSAtacadoSP = LstEntradaItem.GetElementsByTagName("icmsAtacadoSP");
                            System.Xml.XmlNodeList rmICMSIndustriaSP = LstEntradaItem.GetElementsByTagName("icmsIndustriaSP");

                            if (rmICMSAtacadoSP.Count > 0)
                            {
                                AtualizaProdutoTributacaoEstado(ProdutoTributacaoId, "SP", Convert.ToDecimal(rmICMSAtacadoSP[0].InnerText.Replace('.', ',')), Convert.ToDecimal(rmICMSIndustriaSP[0].InnerText.Replace('.', ',')));
                            }

                            System.Xml.XmlNodeList rmICMSAtacadoTO = LstEntradaItem.GetElementsByTagName("icmsAtacadoTO");
                            System.Xml.XmlNodeList rmICMSIndustriaTO = LstEntradaItem.GetElementsByTagName("icmsIndustriaTO");

                            if (rmICMSAtacadoTO.Count > 0)
                            {
                                AtualizaProdutoTributacaoEstado(ProdutoTributacaoId, "TO", Convert.ToDecimal(rmICMSAtacadoTO[0].InnerText.Replace('.', ',')), Convert.ToDecimal(rmICMSIndustriaTO[0].InnerText.Replace('.', ',')));
                            }
                        }
                        // Federal PIS/COFINS values: situation, entry and exit CSTs, the four
                        // rates and the natureza receita.
                        foreach (System.Xml.XmlElement LstFederalItem in LstFederal)
                        {
                            System.Xml.XmlNodeList rmPisCofinsSituacao = LstFederalItem.GetElementsByTagName("piscofinsSituacao");
                            System.Xml.XmlNodeList rmCstEntrada = LstFederalItem.GetElementsByTagName("piscofinsCstEntrada");
                            System.Xml.XmlNodeList rmCstSaida = LstFederalItem.GetElementsByTagName("piscofinsCstSaida");
                            System.Xml.XmlNodeList rmPisEntrada = LstFederalItem.GetElementsByTagName("pisEntrada");
                            System.Xml.XmlNodeList rmCofinsEntrada = LstFederalItem.GetElementsByTagName("cofinsEntrada");
                            System.Xml.XmlNodeList rmPisSaida = LstFederalItem.GetElementsByTagName("pisSaida");
                            System.Xml.XmlNodeList rmCofinsSaida = LstFederalItem.GetElementsByTagName("cofinsSaida");
                            System.Xml.XmlNodeList rmPiscofinsNatRec = LstFederalItem.GetElementsByTagName("piscofinsNatRec");

                            if (rmPisCofinsSituacao.Count > 0)
                            {
                                PisCofinsSituacao = rmPisCofinsSituacao[0].InnerText;
                            }
                            if (rmCstEntrada.Count > 0)
                            {
                                PisCofinsCstEntrada = rmCstEntrada[0].InnerText;
                            }
                            if (rmCstSaida.Count > 0)
                            {
                                PisCofinsCstSaida = rmCstSaida[0].InnerText;
                            }
                            // The pisEntrada value is stored in the variable AliquotaIcmsEntrada.
                            // That variable is what reaches AtualizaProdutoTributacao as
                            // PisEntrada.
                            if (rmPisEntrada.Count > 0)
                            {
                                AliquotaIcmsEntrada = Convert.ToDecimal(rmPisEntrada[0].InnerText.Replace('.', ','));
                            }
                            if (rmCofinsEntrada.Count > 0)
                            {
                                CofinsEntrada = Convert.ToDecimal(rmCofinsEntrada[0].InnerText.Replace('.', ','));
                            }
                            if (rmPisSaida.Count > 0)
                            {
                                PisSaida = Convert.ToDecimal(rmPisSaida[0].InnerText.Replace('.', ','));
                            }
                            if (rmCofinsSaida.Count > 0)
                            {
                                CofinsSaida = Convert.ToDecimal(rmCofinsSaida[0].InnerText.Replace('.', ','));
                            }
                            // An empty piscofinsNatRec sets the value back to "", unlike the CST
                            // fields above, which keep their earlier value.
                            if (rmPiscofinsNatRec.Count > 0)
                            {
                                if (rmPiscofinsNatRec[0].InnerText != "")
                                {
                                    NaturezaReceita = rmPiscofinsNatRec[0].InnerText;
                                }
                                else
                                {
                                    NaturezaReceita = "";
                                }
                            }

                        }
                        // The main tax row is written first, then the entry record tied to the id
                        // read at the start. A failure here is shown and turns the result false
                        // without rethrowing, so SalvarRegistro keeps going and commits what was
                        // written.
                        try
                        {
                            AtualizaProdutoTributacao(ProdutoId, NCMWEBSERVICE, CESTWEBSERVICE, PisCofinsSituacao, PisCofinsCstEntrada, PisCofinsCstSaida, AliquotaIcmsEntrada, CofinsEntrada, PisSaida, CofinsSaida, Cfop, AliquotaIcmsSaidaCheia, NaturezaReceita, CstSaida, redBaseCalc);
                            rmProdutoTributacaoEntrada.produto_tributacao_id = ProdutoTributacaoId;
                            AtualizaProdutoTributacaoEntrada();
                        }
                        catch (System.Exception erro)
                        {
                            retorno = false;
                            MessageBox.Show("Ocorreu um erro durante o fechamento da nota !\n" + erro.Message.ToString(), "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                    }
                    else
                    {
                        retorno = false;
                    }
                }
            }
            catch (Exception erro)
            {
                retorno = false;
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            return retorno;
        }

        /// <summary>
        /// Only checks that a form was supplied; the model is not inspected. Returns false for a
        /// null form and true otherwise.
        /// </summary>
        public Boolean ValidaSalvar(Produto model, Form NomeForm)
        {
            Boolean retorno = true;

            if (NomeForm == null)
            {
                retorno = false;
            }

            return retorno;
        }

        private void InsereProdutoEstoque(int IdProduto)
        {
            LocalEstoqueDAO rmDAO;
            try
            {
                ConexaoSql conexaoSQL = new ConexaoSql();
                using (SqlConnection conn = conexaoSQL.Open())
                {
                    rmDAO = new LocalEstoqueDAO(conn);
                    // The list is fully read with ToList, and the inserts run on the save's
                    // connection, not on this one.
                    List<LocalEstoque> lista = rmDAO.TodosRegistros("").ToList();
                    foreach (LocalEstoque obj in lista)
                    {
                        AtualizarProdutos(obj.local_estoque_id, IdProduto);
                    }
                    conexaoSQL.Close();
                }
            }
            catch (Exception erro)
            {
                DAO.MsgErroException.GeraMsgException("Metodo : ProdutoBll.InsereProdutoEstoque\n Erro :" + erro.Message);
                throw erro;
            }
            finally
            {
                rmDAO = null;
            }
        }

        /// <summary>
        /// Inserts one product/location stock row through rmProdutoEstoque and tran. It depends on
        /// a SalvarRegistro call having set both fields.
        /// </summary>
        private void AtualizarProdutos(int IdLocalEstoque, int IdProduto)
        {
            try
            {
                ProdutoEstoque modelProdutoEstoque = new ProdutoEstoque();
                modelProdutoEstoque.IdLocalEstoque = IdLocalEstoque;
                modelProdutoEstoque.IdProduto = IdProduto;
                rmProdutoEstoque.InserirRegistro(modelProdutoEstoque, tran);
            }
            catch (Exception erro)
            {
                DAO.MsgErroException.GeraMsgException("Metodo : ProdutoBll.AtualizarProdutos\n Erro :" + erro.Message);
                throw erro;
            }
        }

        /// <summary>
        /// Returns the CaminhoFoto value from the parameters loaded by UteisForms.carregaParametro
        /// while a connection is open.
        /// </summary>
        public String carregaCaminhoBanco()
        {
            using (var conn = new ConexaoSql().Open())
            {
                UteisForms uteisForms = new UteisForms(conn);
                Parametro modelParametro = new Parametro();
                modelParametro = UteisForms.carregaParametro();

                return modelParametro.CaminhoFoto;
            }
        }

        /// <summary>
        /// Returns the CST text that ProdutoDAO.getCST gives for an ECF rate id. The value is
        /// returned from inside the using block, so the connection is still disposed.
        /// </summary>
        public String CarregaCst(int IdAliquotaEcf)
        {
            try
            {
                using (var conn = new ConexaoSql().Open())
                {
                    ProdutoDAO rmDAO = new ProdutoDAO(conn);
                    Produto model = new Produto();
                    return (rmDAO.getCST(IdAliquotaEcf));
                }
            }
            catch (Exception erro)
            {
                throw erro;
            }
        }

        /// <summary>
        /// Lists the distinct sizes of the product's grid as strings, in the order the query sorts
        /// them. Returns an empty list when the product has no grid rows; errors are rethrown.
        /// </summary>
        public ArrayList CarregaTamanho(int ProdutoId)
        {
            ArrayList arraTamanho = null;
            try
            {
                using (var conn = new ConexaoSql().Open())
                {
                    ProdutoGradeDAO rmDAO = new ProdutoGradeDAO(conn);
                    arraTamanho = new ArrayList();
                    String strSQL;
                    strSQL = "SELECT tamanho FROM PRODUTO_GRADE (NOLOCK) WHERE produto_id = " + ProdutoId.ToString() +
                        " group by tamanho order by tamanho";
                    arraTamanho.Clear();
                    List<ProdutoGrade> listaTamanho = rmDAO.ListaTamanho(strSQL).ToList();
                    foreach (ProdutoGrade obj in listaTamanho)
                    {
                        arraTamanho.Add(obj.Tamanho.ToString());
                    }
                }
            }
            catch (Exception erro)
            {
                throw erro;
            }
            return arraTamanho;
        }

        /// <summary>
        /// Lists the distinct colour names used in the product's grid, joined through the COR table
        /// and sorted by name. Returns an empty list when there are none.
        /// </summary>
        public ArrayList CarregaCores(int ProdutoId)
        {
            ArrayList arrayCor = null;
            try
            {
                using (var conn = new ConexaoSql().Open())
                {
                    ProdutoGradeDAO rmDAO = new ProdutoGradeDAO(conn);
                    arrayCor = new ArrayList();
                    String strSQL;
                    strSQL = "SELECT b.nome_cor FROM PRODUTO_GRADE a (NOLOCK) INNER JOIN " +
                        " COR b (NOLOCK) ON a.cor_id = b.cor_id WHERE " +
                        " a.produto_id = " + ProdutoId.ToString() + " group by b.nome_cor order by b.nome_cor";
                    List<Cor> listaCores = rmDAO.ListaCores(strSQL).ToList();
                    foreach (Cor obj in listaCores)
                    {
                        arrayCor.Add(obj.nome_cor.ToString());
                    }
                }
            }
            catch (Exception erro)
            {
                throw erro;
            }
            return arrayCor;
        }

        /// <summary>
        /// Returns the ICMS rate that ProdutoDAO.getAliquotaIcms gives for an ECF rate id.
        /// </summary>
        public decimal CarregaAliquotaIcms(int IdAliquotaEcf)
        {
            try
            {
                using (var conn = new ConexaoSql().Open())
                {
                    ProdutoDAO rmDAO = new ProdutoDAO(conn);
                    Produto model = new Produto();
                    return (rmDAO.getAliquotaIcms(IdAliquotaEcf));
                }
            }
            catch (Exception erro)
            {
                throw erro;
            }
        }

        /// <summary>
        /// Returns the reduced ICMS rate that ProdutoDAO.getAliquotaIcmsReduzida gives for an ECF
        /// rate id.
        /// </summary>
        public decimal CarregaAliquotaIcmsReduzida(int IdAliquotaEcf)
        {
            try
            {
                using (var conn = new ConexaoSql().Open())
                {
                    ProdutoDAO rmDAO = new ProdutoDAO(conn);
                    Produto model = new Produto();
                    return (rmDAO.getAliquotaIcmsReduzida(IdAliquotaEcf));
                }
            }
            catch (Exception erro)
            {
                throw erro;
            }
        }

        /// <summary>
        /// Loads the product's validity data for the current company as a DataTable.
        /// </summary>
        public DataTable carregaDadosProdutoValidade(int IdProduto)
        {
            DataTable dtDados = null;
            try
            {
                using (var conn = new ConexaoSql().Open())
                {
                    ProdutoValidadeDAO rmDAO = new ProdutoValidadeDAO(conn);
                    dtDados = rmDAO.getDataTable(IdProduto, UteisEmpresa.IdEmpresa);
                }
            }
            catch (Exception erro)
            {
                throw erro;
            }
            return dtDados;
        }

        /// <summary>
        /// Returns the product's validity quantity as text. IdProduto must be numeric; otherwise
        /// int.Parse throws and the exception reaches the caller.
        /// </summary>
        public String RetornaQtdeValidade(string IdProduto)
        {
            String quantidade = "";
            try
            {
                ConexaoSql conexaoSQL = new ConexaoSql();
                using (SqlConnection conn = conexaoSQL.Open())
                {
                    ProdutoValidadeDAO rmDAO = new ProdutoValidadeDAO(conn);
                    quantidade = rmDAO.retornaQuantidade(int.Parse(IdProduto)).ToString();
                    conexaoSQL.Close();
                }
            }
            catch (Exception erro)
            {
                throw erro;
            }

            return quantidade;
        }

        /// <summary>
        /// Returns the oldest validity record for the product at the given stock location.
        /// IdProduto must be numeric for int.Parse.
        /// </summary>
        public ProdutoValidade RetornaProdutoValidadeMaisAntigo(string IdProduto, int idLocalEstoque)
        {
            ProdutoValidade prodValidade = null;
            try
            {
                using (var conn = new ConexaoSql().Open())
                {
                    ProdutoValidadeDAO rmDAO = new ProdutoValidadeDAO(conn);
                    prodValidade = rmDAO.retornaProdutoValidadeMaisAntigo(int.Parse(IdProduto), idLocalEstoque);
                }
            }
            catch (Exception erro)
            {
                throw erro;
            }

            return prodValidade;
        }

        /// <summary>
        /// Loads a product by produto_id for the current company, passing false for the ativo
        /// argument.
        /// </summary>
        public Produto CarregaProdutosAlteraGrupo(int IdProduto)
        {
            Produto model = null;
            try
            {
                ConexaoSql conexaoSQL = new ConexaoSql();
                using (SqlConnection conn = conexaoSQL.Open())
                {
                    ProdutoDAO rmDAO = new ProdutoDAO(conn);
                    model = rmDAO.LocalizarRegistro(IdProduto.ToString(), "produto_id", null, UteisEmpresa.IdEmpresa, false);
                }
                conexaoSQL.Close();
            }
            catch (Exception erro)
            {
                throw erro;
            }
            return model;
        }

        /// <summary>
        /// Loads the product's price-table rows as a DataTable.
        /// </summary>
        public DataTable carregaDadosTabelaPreco(int IdProduto)
        {
            DataTable dtDados = null;
            try
            {
                using (var conn = new ConexaoSql().Open())
                {
                    ProdutoTabelaPrecoDAO rmDAO = new ProdutoTabelaPrecoDAO(conn);
                    dtDados = rmDAO.getDataTable(IdProduto);
                }
            }
            catch (Exception erro)
            {
                throw erro;
            }
            return dtDados;
        }

        /// <summary>
        /// Loads every EAN row of the product as a DataTable.
        /// </summary>
        public DataTable CarregaDadosProdutoEan(int IdProduto)
        {
            DataTable dtDados = null;
            try
            {
                using (var conn = new ConexaoSql().Open())
                {
                    ProdutoEanDao rmDAO = new ProdutoEanDao(conn);
                    dtDados = rmDAO.getDataTable(IdProduto);
                }
            }
            catch (Exception erro)
            {
                throw erro;
            }
            return dtDados;
        }

        /// <summary>
        /// Lists the product's cost rows across companies. Each row includes quantity as package
        /// size times quantity and a gross margin computed in SQL. With custo_final 10 and
        /// preco_venda 15 the margin is 15*100/10-100 = 50; a custo_final of 0 or less shows 100.
        /// </summary>
        public DataTable CarregaDadosCustosLojas(int IdProduto)
        {
            String strSQL = "SELECT empresa_id, data_compra, (qte_emb * quantidade) as quantidade, nf_entrada_id, " +
            "custo_liquido, custo_final,  case when custo_final > 0 then ((preco_venda *100)/custo_final)-100 else 100 end as margembruta, preco_venda FROM produto_custo(nolock)  where produto_id = " + IdProduto;
            DataTable dtDados = null;
            try
            {
                using (var conn = new ConexaoSql().Open())
                {
                    ProdutoDAO rmDAO = new ProdutoDAO(conn);
                    dtDados = rmDAO.getDataTable(strSQL);
                }
            }
            catch (Exception erro)
            {
                throw erro;
            }
            return dtDados;
        }

        /// <summary>
        /// Loads the products linked to this one as similar, as a DataTable.
        /// </summary>
        public DataTable CarregaDadosProdutoSemelhante(int IdProduto)
        {
            DataTable dtDados = null;
            try
            {
                using (var conn = new ConexaoSql().Open())
                {
                    ProdutoSemelhantesDAO rmDAO = new ProdutoSemelhantesDAO(conn);
                    dtDados = rmDAO.getDataTable(IdProduto);
                }
            }
            catch (Exception erro)
            {
                throw erro;
            }
            return dtDados;
        }

        /// <summary>
        /// Loads stock rows for one company, or for every company when idEmpresa is 0.
        /// </summary>
        public DataTable CarregaDadosProdutoEstoque(int IdProduto, int idEmpresa)
        {
            DataTable dtDados = null;
            try
            {
                using (var conn = new ConexaoSql().Open())
                {
                    ProdutoEstoqueDAO rmDAO = new ProdutoEstoqueDAO(conn);
                    // 0 acts as the "all companies" value and picks getDataTable_TodosEstoques.
                    if (idEmpresa != 0)
                        dtDados = rmDAO.getDataTable(IdProduto, idEmpresa);
                    else
                        dtDados = rmDAO.getDataTable_TodosEstoques(IdProduto);
                }
            }
            catch (Exception erro)
            {
                throw erro;
            }
            return dtDados;
        }

        /// <summary>
        /// Loads the product's kit components for the given company.
        /// </summary>
        public DataTable CarregaDadosProdutoKit(int IdProduto, int IdEmpresa)
        {
            DataTable dtDados = null;
            try
            {
                using (var conn = new ConexaoSql().Open())
                {
                    ProdutoKitDAO rmDAO = new ProdutoKitDAO(conn);
                    dtDados = rmDAO.getDataTable(IdProduto, IdEmpresa);
                }
            }
            catch (Exception erro)
            {
                throw erro;
            }
            return dtDados;
        }

        /// <summary>
        /// Loads the product's ProdutoPartesBoi rows as a DataTable.
        /// </summary>
        public DataTable CarregaDadosProdutoPartesBoi(int IdProduto)
        {
            DataTable dtDados = null;
            try
            {
                using (var conn = new ConexaoSql().Open())
                {
                    ProdutoPartesBoiDAO rmDAO = new ProdutoPartesBoiDAO(conn);
                    dtDados = rmDAO.getDataTable(IdProduto);
                }
            }
            catch (Exception erro)
            {
                throw erro;
            }
            return dtDados;
        }

        /// <summary>
        /// Save pattern shared by the secondary tables below. "alterar" updates after an "A" check;
        /// any other action inserts after an "I" check. Each path ends with an audit row ("1"
        /// update, "0" insert) and a success box. A refused right shows a box and returns false.
        /// These saves are not part of any transaction.
        /// </summary>
        public Boolean SalvarRegistroTabelaPreco(ProdutoTabelaPreco model, string _acao, string NomeForm)
        {
            Boolean retorno = false;
            try
            {
                ConexaoSql conexaoSQL = new ConexaoSql();
                using (SqlConnection conn = conexaoSQL.Open())
                {
                    ProdutoTabelaPrecoDAO rmDAO = new ProdutoTabelaPrecoDAO(conn);
                    if (_acao == "alterar")
                    {
                        if (!UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return false;
                        }
                        rmDAO.AtualizarRegistro(model);
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Produto - Tabela Preço", "Alterou o registro : " + model.produto_id + " tabela de preço : " + model.tabela_preco_id, NomeForm, "1", UteisEmpresa.IdEmpresa, null);
                        MessageBox.Show("Registro : " + model.produto_id + " tabela de preço : " + model.tabela_preco_id + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        retorno = true;
                    }
                    else
                    {
                        if (!UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return false;
                        }
                        rmDAO.InserirRegistro(model);
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Produto - Tabela Preço", "Inseriu o registro : " + model.produto_id + " tabela de preço: " + model.tabela_preco_id, NomeForm, "0", UteisEmpresa.IdEmpresa, null);
                        MessageBox.Show("Registro : " + model.produto_id + " tabela de preço : " + model.tabela_preco_id + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        retorno = true;
                    }
                    conexaoSQL.Close();
                }
            }
            catch (Exception erro)
            {
                throw erro;
            }
            return retorno;
        }

        /// <summary>
        /// Delete pattern shared by the Excluir methods below. The "D" check runs before any
        /// connection opens, then the DAO delete runs, an audit row with code "2" is written and a
        /// success box is shown.
        /// </summary>
        public Boolean ExcluirRegistroTabelaPreco(ProdutoTabelaPreco model, string NomeForm)
        {
            Boolean retorno = false;
            try
            {

                if (!UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
                using (var conn = new ConexaoSql().Open())
                {
                    ProdutoTabelaPrecoDAO rmDAO = new ProdutoTabelaPrecoDAO(conn);
                    retorno = rmDAO.ExcluirRegistro(model);
                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Produto - Tabela de Preço", "Excluir o registro : " + model.produto_tabela_preco_id + " tabela de preço : " + model.tabela_preco_id, NomeForm, "2", UteisEmpresa.IdEmpresa, null);
                    MessageBox.Show("Registro : " + model.produto_tabela_preco_id + " tabela de preço : " + model.tabela_preco_id + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception erro)
            {
                throw erro;
            }
            return retorno;
        }

        /// <summary>
        /// Same delete pattern as the other Excluir methods, but with no audit row and no success
        /// message.
        /// </summary>
        public Boolean ExcluirRegistroCardapioImpressora(CardapioImpressora model, string NomeForm)
        {
            Boolean retorno = false;
            try
            {

                if (!UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
                using (var conn = new ConexaoSql().Open())
                {
                    CardapioImpressoraDAO rmDAO = new CardapioImpressoraDAO(conn);
                    retorno = rmDAO.ExcluirRegistro(model);
                }
            }
            catch (Exception erro)
            {
                throw erro;
            }
            return retorno;
        }

        /// <summary>
        /// Returns null for an empty Id and for one that is not an integer, without any query;
        /// otherwise loads by the parsed id.
        /// </summary>
        public ProdutoTabelaPreco LocalizarRegistroTabelaPreco(string Id)
        {
            ProdutoTabelaPreco retorno = null;
            if (Id == "")
            {
                return retorno;
            }
            try
            {
                // The numeric check comes before int.Parse, so non-numeric input returns null
                // instead of throwing.
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    ConexaoSql conexaoSQL = new ConexaoSql();
                    using (SqlConnection conn = conexaoSQL.Open())
                    {
                        ProdutoTabelaPrecoDAO rmDAO = new ProdutoTabelaPrecoDAO(conn);
                        retorno = rmDAO.LocalizarRegistro(int.Parse(Id));
                        conexaoSQL.Close();
                    }
                }
            }
            catch (Exception erro)
            {
                throw erro;
            }
            return retorno;
        }

        /// <summary>
        /// EAN save following the shared pattern, passing null as the DAO's transaction argument.
        /// The update audit names produto_ean_id, while the insert audit names produto_id.
        /// </summary>
        public Boolean SalvarRegistroProdutoEan(ProdutoEan model, string _acao, string NomeForm)
        {
            Boolean retorno = false;
            try
            {
                ConexaoSql conexaoSQL = new ConexaoSql();
                using (SqlConnection conn = conexaoSQL.Open())
                {
                    ProdutoEanDao rmDAO = new ProdutoEanDao(conn);
                    if (_acao == "alterar")
                    {
                        if (!UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return false;
                        }
                        rmDAO.AtualizarRegistro(model, null);
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Produto - EAN", "Alterou o registro : " + model.produto_ean_id + " com descrição : " + model.descricao, NomeForm, "1", UteisEmpresa.IdEmpresa, null);
                        MessageBox.Show("Registro : " + model.produto_ean_id + " com descrição : " + model.descricao + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        retorno = true;
                    }
                    else
                    {
                        if (!UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return false;
                        }
                        rmDAO.InserirRegistro(model, null);
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Produto - EAN", "Inseriu o registro : " + model.produto_id + " com descrição " + model.descricao, NomeForm, "0", UteisEmpresa.IdEmpresa, null);
                        MessageBox.Show("Registro : " + model.produto_id + " com descrição " + model.descricao + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        retorno = true;
                    }
                    conexaoSQL.Close();
                }
            }
            catch (Exception erro)
            {
                throw erro;
            }
            return retorno;
        }

        /// <summary>
        /// Deletes one EAN row after the "D" check. The audit and the message identify it by
        /// produto_ean_id and description.
        /// </summary>
        public Boolean ExcluirRegistroProdutoEan(ProdutoEan model, string NomeForm)
        {
            Boolean retorno = false;
            try
            {

                if (!UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
                using (var conn = new ConexaoSql().Open())
                {
                    ProdutoEanDao rmDAO = new ProdutoEanDao(conn);
                    retorno = rmDAO.ExcluirRegistro(model);
                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Produto - EAN", "Excluir o registro : " + model.produto_ean_id + " com descrição : " + model.descricao, NomeForm, "2", UteisEmpresa.IdEmpresa, null);
                    MessageBox.Show("Registro : " + model.produto_ean_id + "  com descrição : " + model.descricao + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception erro)
            {
                throw erro;
            }
            return retorno;
        }

        /// <summary>
        /// Ids that pass the numeric check are passed to LocalizarRegistroID as the original
        /// string, with a null transaction argument.
        /// </summary>
        public ProdutoEan LocalizarRegistroProdutoEan(string Id)
        {
            ProdutoEan retorno = null;
            if (Id == "")
            {
                return retorno;
            }
            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    ConexaoSql conexaoSQL = new ConexaoSql();
                    using (SqlConnection conn = conexaoSQL.Open())
                    {
                        ProdutoEanDao rmDAO = new ProdutoEanDao(conn);
                        retorno = rmDAO.LocalizarRegistroID(Id, null);
                        conexaoSQL.Close();
                    }
                }
            }
            catch (Exception erro)
            {
                throw erro;
            }
            return retorno;
        }

        /// <summary>
        /// Resolves an EAN code to a product id through the EAN table helper. Empty input returns 0
        /// without a lookup.
        /// </summary>
        public int LocalizarProdutoEan(string EAN)
        {
            int retorno = 0;
            if (EAN == "")
            {
                return 0;
            }
            try
            {
                retorno = UteisForms.RetornaProdutoId_tabEAN(EAN);
            }
            catch (Exception erro)
            {
                throw erro;
            }
            return retorno;
        }

        /// <summary>
        /// Similar-products save following the shared pattern, audited by record id and second
        /// product id.
        /// </summary>
        public Boolean SalvarRegistroProdutoSemelhante(ProdutoSemelhantes model, string _acao, string NomeForm)
        {
            Boolean retorno = false;
            try
            {
                ConexaoSql conexaoSQL = new ConexaoSql();
                using (SqlConnection conn = conexaoSQL.Open())
                {
                    ProdutoSemelhantesDAO rmDAO = new ProdutoSemelhantesDAO(conn);
                    if (_acao == "alterar")
                    {
                        if (!UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return false;
                        }
                        rmDAO.AtualizarRegistro(model);
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Produto - Semelhantes", "Alterou o registro : " + model.produto_semelhantes_id + " produto  " + model.produto2_id, NomeForm, "1", UteisEmpresa.IdEmpresa, null);
                        MessageBox.Show("Registro : " + model.produto_semelhantes_id + " produto  " + model.produto2_id + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        retorno = true;
                    }
                    else
                    {
                        if (!UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return false;
                        }
                        rmDAO.InserirRegistro(model);
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Produto - Semelhantes", "Inseriu o registro : " + model.produto_semelhantes_id + " produto " + model.produto2_id, NomeForm, "0", UteisEmpresa.IdEmpresa, null);
                        MessageBox.Show("Registro : " + model.produto_semelhantes_id + " produto " + model.produto2_id + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        retorno = true;
                    }
                    conexaoSQL.Close();
                }
            }
            catch (Exception erro)
            {
                throw erro;
            }
            return retorno;
        }

        /// <summary>
        /// Deletes a similar-product link after the "D" check, auditing the record id and second
        /// product id.
        /// </summary>
        public Boolean ExcluirRegistroProdutoSemelhante(ProdutoSemelhantes model, string NomeForm)
        {
            Boolean retorno = false;
            try
            {

                if (!UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
                using (var conn = new ConexaoSql().Open())
                {
                    ProdutoSemelhantesDAO rmDAO = new ProdutoSemelhantesDAO(conn);
                    retorno = rmDAO.ExcluirRegistro(model);
                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Produto - Produtos Semelhantes", "Excluir o registro : " + model.produto_semelhantes_id + " produto : " + model.produto2_id, NomeForm, "2", UteisEmpresa.IdEmpresa, null);
                    MessageBox.Show("Registro : " + model.produto_semelhantes_id + "  produto : " + model.produto2_id + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception erro)
            {
                throw erro;
            }
            return retorno;
        }

        /// <summary>
        /// Finds a similar-product link; empty or non-numeric Ids return null without a query.
        /// </summary>
        public ProdutoSemelhantes LocalizarRegistroProdutoSemelhante(string Id, string TipoPesquisa)
        {
            ProdutoSemelhantes retorno = null;
            if (Id == "")
            {
                return retorno;
            }
            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    ConexaoSql conexaoSQL = new ConexaoSql();
                    using (SqlConnection conn = conexaoSQL.Open())
                    {
                        ProdutoSemelhantesDAO rmDAO = new ProdutoSemelhantesDAO(conn);
                        // TipoPesquisa "1" searches by record id; any other value passes Id as a
                        // string to LocalizarRegistro2.
                        if (TipoPesquisa == "1") //Id
                        {
                            retorno = rmDAO.LocalizarRegistro(int.Parse(Id));
                        }
                        else
                        {
                            retorno = rmDAO.LocalizarRegistro2(Id);
                        }
                        conexaoSQL.Close();
                    }
                }
            }
            catch (Exception erro)
            {
                throw erro;
            }
            return retorno;
        }

        /// <summary>
        /// Validity save: checks the right for the given action and, for inserts, stores the
        /// record.
        /// </summary>
        public Boolean SalvarRegistroProdutoValidade(ProdutoValidade model, string _acao, string NomeForm)
        {
            Boolean retorno = false;
            try
            {
                ConexaoSql conexaoSQL = new ConexaoSql();
                using (SqlConnection conn = conexaoSQL.Open())
                {
                    ProdutoValidadeDAO rmDAO = new ProdutoValidadeDAO(conn);
                    if (_acao == "alterar")
                    {
                        if (!UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return false;
                        }
                    }
                    else
                    {
                        if (!UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return false;
                        }
                        // Inserts with a null transaction argument, then audits the product id and
                        // expiry date.
                        rmDAO.InserirRegistro(model, null);
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Produto - Validade", "Inseriu o registro : " + model.produto_id + " validade " + model.data_validade, NomeForm, "0", UteisEmpresa.IdEmpresa, null);
                        MessageBox.Show("Registro : " + model.produto_id + " validade " + model.data_validade + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        retorno = true;
                    }
                    conexaoSQL.Close();
                }
            }
            catch (Exception erro)
            {
                throw erro;
            }
            return retorno;
        }

        /// <summary>
        /// Kit component save following the shared pattern, audited by kit record id and component
        /// product id.
        /// </summary>
        public Boolean SalvarRegistroProdutoKit(ProdutoKit model, string _acao, string NomeForm)
        {
            Boolean retorno = false;
            try
            {
                ConexaoSql conexaoSQL = new ConexaoSql();
                using (SqlConnection conn = conexaoSQL.Open())
                {
                    ProdutoKitDAO rmDAO = new ProdutoKitDAO(conn);
                    if (_acao == "alterar")
                    {
                        if (!UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return false;
                        }
                        rmDAO.AtualizarRegistro(model);
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Produto - KIT", "Alterou o registro : " + model.produto_kit_id + " produto  " + model.produto_id_2, NomeForm, "1", UteisEmpresa.IdEmpresa, null);
                        MessageBox.Show("Registro : " + model.produto_kit_id + " produto  " + model.produto_id_2 + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        retorno = true;
                    }
                    else
                    {
                        if (!UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return false;
                        }
                        rmDAO.InserirRegistro(model);
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Produto - KIT", "Inseriu o registro : " + model.produto_kit_id + " produto " + model.produto_id_2, NomeForm, "0", UteisEmpresa.IdEmpresa, null);
                        MessageBox.Show("Registro : " + model.produto_kit_id + " produto " + model.produto_id_2 + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        retorno = true;
                    }
                    conexaoSQL.Close();
                }
            }
            catch (Exception erro)
            {
                throw erro;
            }
            return retorno;
        }

        /// <summary>
        /// Deletes one kit component after the "D" check.
        /// </summary>
        public Boolean ExcluirRegistroProdutoKit(ProdutoKit model, string NomeForm)
        {
            Boolean retorno = false;
            try
            {

                if (!UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
                using (var conn = new ConexaoSql().Open())
                {
                    ProdutoKitDAO rmDAO = new ProdutoKitDAO(conn);
                    retorno = rmDAO.ExcluirRegistro(model);
                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Produto - KIT", "Excluir o registro : " + model.produto_kit_id + " produto : " + model.produto_id_2, NomeForm, "2", UteisEmpresa.IdEmpresa, null);
                    MessageBox.Show("Registro : " + model.produto_kit_id + "  produto : " + model.produto_id_2 + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception erro)
            {
                throw erro;
            }
            return retorno;
        }

        /// <summary>
        /// Deletes one technical-sheet row after the "D" check, auditing its id and second product
        /// id.
        /// </summary>
        public Boolean ExcluirRegistroProdutoFichaTecnica(ProdutoFichaTecnica model, string NomeForm)
        {
            Boolean retorno = false;
            try
            {

                if (!UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
                using (var conn = new ConexaoSql().Open())
                {
                    ProdutoFichaTecnicaDAO rmDAO = new ProdutoFichaTecnicaDAO(conn);
                    retorno = rmDAO.ExcluirRegistro(model);
                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Produto - FichaTecnica", "Excluir o registro : " + model.produto_ficha_tecnica_id + " produto : " + model.produto_id_2, NomeForm, "2", UteisEmpresa.IdEmpresa, null);
                    MessageBox.Show("Registro : " + model.produto_ficha_tecnica_id + "  produto : " + model.produto_id_2 + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception erro)
            {
                throw erro;
            }
            return retorno;
        }

        /// <summary>
        /// Finds a kit row by numeric id; empty or non-numeric input returns null.
        /// </summary>
        public ProdutoKit LocalizarRegistroProdutoKit(string Id)
        {
            ProdutoKit retorno = null;
            if (Id == "")
            {
                return retorno;
            }
            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    ConexaoSql conexaoSQL = new ConexaoSql();
                    using (SqlConnection conn = conexaoSQL.Open())
                    {
                        ProdutoKitDAO rmDAO = new ProdutoKitDAO(conn);
                        retorno = rmDAO.LocalizarRegistro(int.Parse(Id));
                        conexaoSQL.Close();
                    }
                }
            }
            catch (Exception erro)
            {
                throw erro;
            }
            return retorno;
        }

        /// <summary>
        /// Save for ProdutoPartesBoi rows following the shared pattern, audited by record id and
        /// Descricao.
        /// </summary>
        public Boolean SalvarRegistroProdutoPartesBoi(ProdutoPartesBoi model, string _acao, string NomeForm)
        {
            Boolean retorno = false;
            try
            {
                ConexaoSql conexaoSQL = new ConexaoSql();
                using (SqlConnection conn = conexaoSQL.Open())
                {
                    ProdutoPartesBoiDAO rmDAO = new ProdutoPartesBoiDAO(conn);
                    if (_acao == "alterar")
                    {
                        if (!UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return false;
                        }
                        rmDAO.AtualizarRegistro(model);
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Produto - Partes do Boi", "Alterou o registro : " + model.produto_partes_boi_id + " produto  " + model.Descricao, NomeForm, "1", UteisEmpresa.IdEmpresa, null);
                        MessageBox.Show("Registro : " + model.produto_partes_boi_id + " produto  " + model.Descricao + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        retorno = true;
                    }
                    else
                    {
                        if (!UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return false;
                        }
                        rmDAO.InserirRegistro(model);
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Produto - Partes do Boi", "Inseriu o registro : " + model.produto_partes_boi_id + " produto " + model.Descricao, NomeForm, "0", UteisEmpresa.IdEmpresa, null);
                        MessageBox.Show("Registro : " + model.produto_partes_boi_id + " produto " + model.Descricao + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        retorno = true;
                    }
                    conexaoSQL.Close();
                }
            }
            catch (Exception erro)
            {
                throw erro;
            }
            return retorno;
        }

        /// <summary>
        /// Deletes one ProdutoPartesBoi row after the "D" check.
        /// </summary>
        public Boolean ExcluirRegistroProdutoPartesBoi(ProdutoPartesBoi model, string NomeForm)
        {
            Boolean retorno = false;
            try
            {

                if (!UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
                using (var conn = new ConexaoSql().Open())
                {
                    ProdutoPartesBoiDAO rmDAO = new ProdutoPartesBoiDAO(conn);
                    retorno = rmDAO.ExcluirRegistro(model);
                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Produto - Partes do Boi", "Excluir o registro : " + model.produto_partes_boi_id + " produto : " + model.Descricao, NomeForm, "2", UteisEmpresa.IdEmpresa, null);
                    MessageBox.Show("Registro : " + model.produto_partes_boi_id + "  produto : " + model.Descricao + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception erro)
            {
                throw erro;
            }
            return retorno;
        }

        /// <summary>
        /// Finds a ProdutoPartesBoi row by numeric id; empty or non-numeric input returns null.
        /// </summary>
        public ProdutoPartesBoi LocalizarRegistroProdutoPartesBoi(string Id)
        {
            ProdutoPartesBoi retorno = null;
            if (Id == "")
            {
                return retorno;
            }
            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    ConexaoSql conexaoSQL = new ConexaoSql();
                    using (SqlConnection conn = conexaoSQL.Open())
                    {
                        ProdutoPartesBoiDAO rmDAO = new ProdutoPartesBoiDAO(conn);
                        retorno = rmDAO.LocalizarRegistro(int.Parse(Id));
                        conexaoSQL.Close();
                    }
                }
            }
            catch (Exception erro)
            {
                throw erro;
            }
            return retorno;
        }

        public void BuscaProduto(string IdProduto, int Tipo)
        {
            try
            {
                ConexaoSql conexaoSQL = new ConexaoSql();
                using (SqlConnection conn = conexaoSQL.Open())
                {
                    ProdutoDAO rmDAO = new ProdutoDAO(conn);
                    Produto modelProduto = null;
                    modelProduto = rmDAO.LocalizarRegistro(IdProduto, "produto_id", null, UteisEmpresa.IdEmpresa, false);
                    if (modelProduto != null)
                    {
                        if (Tipo == 0)
                        {
                            IdProduto = modelProduto.produto_id.ToString();
                        }
                        if (Tipo == 1)
                        {
                            string descricaoProduto = modelProduto.nome_produto;
                        }
                    }
                    conexaoSQL.Close();
                }
            }
            catch (Exception erro)
            {
                throw erro;
            }
        }

        public DataTable LocalizaMovimentacaoEstoque(int empresa_id, int IdLocalEstoque, int IdProduto, DateTime DataInicial, DateTime DataFinal)
        {
            return null;
        }

        /// <summary>
        /// Builds the product's stock movement list with a running balance that starts from the
        /// stock just before DataInicial. On any error the message is shown and null is returned
        /// instead of throwing.
        /// </summary>
        public List<ListaMovimentaEstoque> LocalizaMovimentacaoEstoqueNovo(int empresa_id, int IdLocalEstoque, int IdProduto, DateTime DataInicial, DateTime DataFinal)
        {
            List<ListaMovimentaEstoque> lista = null;
            try
            {
                // The starting balance is read on its own connection before the movements are
                // listed.
                decimal EstoqueRetroativo = RetornaEstoqueRetroativo(IdProduto, empresa_id, IdLocalEstoque, DataInicial);
                using (var conn = new ConexaoSql().Open())
                {
                    ProdutoDAO rmDAO = new ProdutoDAO(conn);
                    lista = new List<ListaMovimentaEstoque>();
                    // Each movement adds its signed quantity to the balance. From 10, movements +5
                    // and -3 give (before 10, after 15) and then (before 15, after 12).
                    foreach (ListaMovimentaEstoque obj in rmDAO.ListaMovimentaEstoque(empresa_id, IdLocalEstoque, IdProduto, DataInicial, DataFinal))
                    {
                        EstoqueRetroativo = EstoqueRetroativo + obj.Quantidade;
                        obj.EstoqueAnterior = EstoqueRetroativo - obj.Quantidade;
                        obj.Estoque_Atual = EstoqueRetroativo;
                        lista.Add(obj);
                    }
                }
            }
            catch (Exception erro)
            {
                // Errors are shown and swallowed, so callers must handle a null list.
                MessageBox.Show(erro.Message);
                return null;
            }
            return lista;
        }

        /// <summary>
        /// Creates grid rows for every colour × size pair: 2 colours and 3 sizes give 6 inserts.
        /// Colours are listed by name and turned into ids one by one. The inserts are not in a
        /// transaction, so a failure keeps the rows already inserted and then rethrows.
        /// </summary>
        public bool GerarGrade(ListBox _listCor, ListBox _listTamanho, string IdProduto)
        {
            Boolean retorno = true;
            int IdCor = 0;
            try
            {
                using (var conn = new ConexaoSql().Open())
                {
                    ProdutoGradeDAO rmProdutoGradeDAO = new ProdutoGradeDAO(conn);
                    // One grid object is reused: IdProduto is set once, and IdCor and Tamanho are
                    // changed before each insert.
                    ProdutoGrade modelProdutoGrade = new ProdutoGrade();
                    modelProdutoGrade.IdProduto = int.Parse(IdProduto);
                    foreach (string IdCorItem in _listCor.Items)
                    {
                        IdCor = rmProdutoGradeDAO.retornaIdCor(IdCorItem);
                        modelProdutoGrade.IdCor = IdCor;
                        foreach (string IdTamanhoItem in _listTamanho.Items)
                        {
                            modelProdutoGrade.Tamanho = IdTamanhoItem;
                            rmProdutoGradeDAO.InserirRegistro(modelProdutoGrade);
                        }
                    }
                }
            }
            catch (Exception erro)
            {
                retorno = false;
                throw erro;
            }
            return retorno;
        }

        /// <summary>
        /// Same cross product as GerarGrade, pairing the colours in the list box with the sizes in
        /// the ArrayList, for example new colours against the product's existing sizes.
        /// </summary>
        public bool AdicionarCorGrade(ListBox _listCor, ArrayList _listTamanho, string IdProduto)
        {
            Boolean retorno = true;
            int IdCor = 0;
            try
            {
                using (var conn = new ConexaoSql().Open())
                {
                    ProdutoGradeDAO rmProdutoGradeDAO = new ProdutoGradeDAO(conn);
                    ProdutoGrade modelProdutoGrade = new ProdutoGrade();
                    modelProdutoGrade.IdProduto = int.Parse(IdProduto);
                    foreach (string IdCorItem in _listCor.Items)
                    {
                        IdCor = rmProdutoGradeDAO.retornaIdCor(IdCorItem);
                        modelProdutoGrade.IdCor = IdCor;
                        foreach (string IdTamanhoItem in _listTamanho)
                        {
                            modelProdutoGrade.Tamanho = IdTamanhoItem;
                            rmProdutoGradeDAO.InserirRegistro(modelProdutoGrade);
                        }
                    }
                }
            }
            catch (Exception erro)
            {
                retorno = false;
                throw erro;
            }
            return retorno;
        }

        /// <summary>
        /// Same cross product as GerarGrade, pairing the colour names in the ArrayList with the
        /// sizes in the list box.
        /// </summary>
        public bool AdicionarTamanhoGrade(ArrayList _listCor, ListBox _listTamanho, string IdProduto)
        {
            Boolean retorno = true;
            int IdCor = 0;
            try
            {
                using (var conn = new ConexaoSql().Open())
                {
                    ProdutoGradeDAO rmProdutoGradeDAO = new ProdutoGradeDAO(conn);
                    ProdutoGrade modelProdutoGrade = new ProdutoGrade();
                    modelProdutoGrade.IdProduto = int.Parse(IdProduto);
                    foreach (string IdCorItem in _listCor)
                    {
                        IdCor = rmProdutoGradeDAO.retornaIdCor(IdCorItem);
                        modelProdutoGrade.IdCor = IdCor;
                        foreach (string IdTamanhoItem in _listTamanho.Items)
                        {
                            modelProdutoGrade.Tamanho = IdTamanhoItem;
                            rmProdutoGradeDAO.InserirRegistro(modelProdutoGrade);
                        }
                    }
                }
            }
            catch (Exception erro)
            {
                retorno = false;
                throw erro;
            }
            return retorno;
        }

        /// <summary>
        /// Deletes one grid row. Returns true unless the DAO throws, in which case the exception is
        /// rethrown.
        /// </summary>
        public bool ExcluirGrade(ProdutoGrade prodGrade)
        {
            Boolean retorno = true;
            try
            {
                using (var conn = new ConexaoSql().Open())
                {
                    ProdutoGradeDAO rmProdutoGradeDAO = new ProdutoGradeDAO(conn);
                    rmProdutoGradeDAO.ExcluirRegistro(prodGrade);
                }
            }
            catch (Exception erro)
            {
                retorno = false;
                throw erro;
            }
            return retorno;
        }

        /// <summary>
        /// Returns the supplier's reference code for the product, as given by
        /// ProdutoDAO.retornaCodigoReferenciaFornecedor.
        /// </summary>
        public String RetornaCodigoReferenciaFornecedor(int codigofornecedor, int produtoId)
        {
            string codigoreferencia = "";
            try
            {
                ConexaoSql conexaoSQL = new ConexaoSql();
                using (SqlConnection conn = conexaoSQL.Open())
                {
                    ProdutoDAO rmDAO = new ProdutoDAO(conn);
                    codigoreferencia = rmDAO.retornaCodigoReferenciaFornecedor(codigofornecedor, produtoId);
                }
            }
            catch (Exception erro)
            {
                throw erro;
            }
            return codigoreferencia;
        }

        /// <summary>
        /// Rebuilds gridProdutoGrade as a colour-by-size matrix of grid quantities. Column 0 holds
        /// the colour and one column follows per size. The sizes come from a first query, the cells
        /// from a second query of colour, size and consolidated quantity. _origem controls
        /// editability and whether real quantities are shown. Returns the same grid instance.
        /// </summary>
        public DataGridView MontaGrade(String IdProduto, DataGridView gridProdutoGrade, string _origem)
        {
            // The shared total is reset here and accumulated only for origins "P" and "V".
            ConfigRetaguarda.QuantidadeTotalGrade = 0;
            // Keeps the placeholder new row, so Rows[0] can be read before any data row has been
            // added. It is switched off at the end.
            gridProdutoGrade.AllowUserToAddRows = true;
            gridProdutoGrade.Rows.Clear();
            gridProdutoGrade.DataSource = null;
            gridProdutoGrade.Columns.Clear();
            gridProdutoGrade.Rows.Clear();
            gridProdutoGrade.Font = new System.Drawing.Font("Tahoma", 9F);
            gridProdutoGrade.AutoGenerateColumns = false;
            gridProdutoGrade.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
            gridProdutoGrade.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            DataGridViewCellStyle columnHeaderStyle;
            columnHeaderStyle = gridProdutoGrade.ColumnHeadersDefaultCellStyle;
            columnHeaderStyle.BackColor = Color.Navy;
            columnHeaderStyle.ForeColor = Color.White;
            columnHeaderStyle.Font = new Font(gridProdutoGrade.Font, FontStyle.Bold);
            gridProdutoGrade.RowsDefaultCellStyle.BackColor = Color.AliceBlue;
            gridProdutoGrade.AlternatingRowsDefaultCellStyle.BackColor = Color.Beige;
            gridProdutoGrade.DefaultCellStyle.Font = new Font("Tahoma", 9F);
            gridProdutoGrade.DefaultCellStyle.ForeColor = Color.Black;
            gridProdutoGrade.DefaultCellStyle.BackColor = Color.Beige;
            gridProdutoGrade.DefaultCellStyle.SelectionForeColor = Color.White;
            gridProdutoGrade.DefaultCellStyle.SelectionBackColor = Color.CornflowerBlue;
            gridProdutoGrade.SelectionMode = DataGridViewSelectionMode.CellSelect;
            gridProdutoGrade.MultiSelect = false;
            gridProdutoGrade.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            string nomeTamanho, strSQL, nomeCor, nomeCorAnterior;
            string Quantidade = "";
            ArrayList arrayTam = new ArrayList();

            // Distinct sizes of the product. There is no ORDER BY, so columns follow the order the
            // server returns.
            String sqlTamanho = "" +
                                " SELECT pg.tamanho " +
                                " FROM produto_grade  pg (NOLOCK) " +
                                "           where pg.produto_id = @produto_id " +
                                "           group by pg.tamanho ";
            try
            {
                using (var conn = new ConexaoSql().Open())
                {
                    SqlCommand comandoTam = new SqlCommand(sqlTamanho, conn);
                    comandoTam.Parameters.Add("@produto_id", SqlDbType.Int).Value = int.Parse(IdProduto);
                    SqlDataReader readerTam = comandoTam.ExecuteReader();

                    if (readerTam.HasRows)
                    {
                        // The read-only COR column takes index 0, and size columns start at index
                        // 1.
                        gridProdutoGrade.Columns.Add("COR", "COR");
                        gridProdutoGrade.Columns[0].Width = 200;
                        gridProdutoGrade.Columns[0].DefaultCellStyle.Format = "";
                        gridProdutoGrade.Columns[0].ReadOnly = true;
                        gridProdutoGrade.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;

                        // arrayTam records the sizes in column order. Its Count sets how many
                        // cells make up one colour's row.
                        int index = 0;
                        while (readerTam.Read())
                        {
                            index++;
                            nomeTamanho = readerTam.GetString(0);
                            gridProdutoGrade.Columns.Add(nomeTamanho, nomeTamanho);
                            arrayTam.Add(nomeTamanho);
                            gridProdutoGrade.Columns[index].Width = 70;
                            gridProdutoGrade.Columns[index].DefaultCellStyle.Format = "";
                            // Origin "P" makes size columns read-only; "V" and any other value
                            // leave them editable.
                            if (_origem == "P")
                                gridProdutoGrade.Columns[index].ReadOnly = true;
                            else if (_origem == "V")
                                gridProdutoGrade.Columns[index].ReadOnly = false;
                            else
                                gridProdutoGrade.Columns[index].ReadOnly = false;

                            gridProdutoGrade.Columns[index].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        }
                    }
                    readerTam.Close();
                }

                // Quantities add up only consolidated grid movements (consolida_estoque 'S'); a
                // combination without movements shows 0. Rows come sorted by colour and then size.
                strSQL = " " +
                " SELECT c.nome_cor , pg.tamanho " +
                " , isnull((select  sum(quantidade) from grade_movimento gv (nolock)  where pg.produto_grade_id = gv.produto_grade_id and gv.consolida_estoque='S'),0)  as quantidade " +
                " FROM  produto_grade pg  (NOLOCK) " +
                " INNER JOIN cor c (NOLOCK) ON (c.cor_id = pg.cor_id)  " +
                " where pg.produto_id =@produto_id ORDER BY c.nome_cor , pg.tamanho ";
                nomeCorAnterior = "";
                ArrayList array = new ArrayList();
                using (var conn = new ConexaoSql().Open())
                {
                    SqlCommand comando = new SqlCommand(strSQL, conn);

                    comando.Parameters.Add("@produto_id", SqlDbType.Int).Value = int.Parse(IdProduto);
                    SqlDataReader reader = comando.ExecuteReader();
                    if (reader.HasRows)
                    {
                        int rowIndex = 0;
                        int indexRow = 0;
                        int index = 1;
                        // rowArray collects one colour's quantities in arrival order. The k-th
                        // record of a colour fills slot k-1 whatever its size, so each colour
                        // needs exactly one record per size, in column order.
                        string[] rowArray = new string[arrayTam.Count];
                        while (reader.Read())
                        {
                            // Before the first Add, Rows[0] is the empty placeholder. After that,
                            // nomeCorAnterior is the colour of the last row added.
                            if (!String.IsNullOrEmpty((string)gridProdutoGrade.Rows[0].Cells[0].Value))
                            {
                                nomeCorAnterior = gridProdutoGrade.Rows[indexRow - 1].Cells[0].Value.ToString();
                            }
                            nomeCor = reader.GetString(0);
                            nomeTamanho = reader.GetString(1);
                            // Real quantities are read only for "P" and "V"; other origins show
                            // "0" in every cell.
                            if (_origem == "P" || _origem == "V")
                            {
                                int quant = reader.GetInt32(2);
                                Quantidade = quant.ToString();

                                ConfigRetaguarda.QuantidadeTotalGrade = ConfigRetaguarda.QuantidadeTotalGrade + Convert.ToDecimal(Quantidade);
                            }
                            else
                                Quantidade = "0";
                            // Looks for this record's size in the size list; on a match the
                            // quantity goes into the slot for the current position.
                            for (int y = 0; y < arrayTam.Count; y++)
                            {
                                if (nomeTamanho == arrayTam[y].ToString())
                                {
                                    rowArray[index - 1] = Quantidade;
                                    if (_origem == "P")
                                        gridProdutoGrade.Columns[y].ReadOnly = true;
                                    else if (_origem == "V")
                                        gridProdutoGrade.Columns[y].ReadOnly = false;
                                    else
                                        gridProdutoGrade.Columns[y].ReadOnly = false;
                                }
                            }
                            // A full set of sizes for a new colour adds a row. With sizes M and P,
                            // records (Azul,M,3) and (Azul,P,5) bring index to 2 and add [Azul, 3,
                            // 5].
                            if (index == arrayTam.Count && (nomeCorAnterior != nomeCor))
                            {
                                rowIndex = 0;
                                // row has 40 cells: the colour plus room for up to 39 sizes.
                                string[] row = new string[40];
                                row[0] = nomeCor;
                                int x = 1;
                                foreach (string item in rowArray)
                                {
                                    row[x] = item;
                                    x++;
                                }
                                gridProdutoGrade.Rows.Add(row);
                                rowIndex++;
                                indexRow++;
                                // index is set to 0 here, and the increment below makes it 1 for
                                // the next colour's first record.
                                index = 0;

                                rowArray = new string[arrayTam.Count];
                                row = new string[1];
                            }
                            index++;
                        }
                    }
                    reader.Close();
                }
            }
            catch (Exception erro)
            {
                throw erro;
            }
            // Turning AllowUserToAddRows off removes the placeholder row once all data rows are in
            // place.
            gridProdutoGrade.AllowUserToAddRows = false;
            return gridProdutoGrade;
        }

        /// <summary>
        /// Finds the grid id for the product, size and colour name, then records a movement of
        /// Valor units for it. If several rows match, the last one read wins; if none match, 0 is
        /// passed on as the grid id. Lookup and insert use separate connections.
        /// </summary>
        public void GravaQtdeGrade(int IdProduto, string Tamanho, string Cor, int Valor, string NomeForm)
        {
            string strSQL = "SELECT pg.produto_grade_id " +
                "   FROM produto_grade PG" +
                "  INNER JOIN cor C on (C.cor_id = pg.cor_id) " +
                "    WHERE PG.produto_id = @produto_id " +
                "    and pg.tamanho = @tamanho " +
                "    and C.nome_cor = @nome_cor ";

            int IdProdutoGrade = 0;
            try
            {
                using (var conn = new ConexaoSql().Open())
                {
                    SqlCommand comando = new SqlCommand(strSQL, conn);
                    comando.Parameters.Add("@produto_id", SqlDbType.Int).Value = IdProduto;
                    comando.Parameters.Add("@tamanho", SqlDbType.NVarChar).Value = Tamanho;
                    comando.Parameters.Add("@nome_cor", SqlDbType.NVarChar).Value = Cor;
                    SqlDataReader leitor = comando.ExecuteReader();
                    // Reads every matching row, keeping only the last id.
                    if (leitor.HasRows)
                    {
                        while (leitor.Read())
                        {
                            IdProdutoGrade = leitor.GetInt32(0);
                        }
                    }
                    leitor.Close();
                }
                // Runs after the lookup's connection is disposed and opens its own connection.
                insereQtdeGrade(IdProdutoGrade, Valor, NomeForm);
            }
            catch (Exception erro)
            {
                throw erro;
            }
        }

        /// <summary>
        /// Inserts a grid movement holding only the grid id and quantity, then audits it with code
        /// "0" under the current user.
        /// </summary>
        private void insereQtdeGrade(int IdProdutoGrade, int Quantidade, string NomeForm)
        {
            String strSQL = "INSERT INTO grade_movimento " +
                        "       (produto_grade_id, " +
                        "        quantidade) " +
                        "        VALUES " +
                        "    (@produto_grade_id, " +
                        "     @quantidade)";
            try
            {
                using (var conn = new ConexaoSql().Open())
                {
                    SqlCommand comando = new SqlCommand(strSQL, conn);
                    comando.CommandType = CommandType.Text;
                    comando.Parameters.Add("@produto_grade_id", SqlDbType.Int).Value = IdProdutoGrade;
                    comando.Parameters.Add("@quantidade", SqlDbType.Int).Value = Quantidade;
                    comando.ExecuteNonQuery();

                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Produto - Grade", "Inseriu o registro : " + IdProdutoGrade + " Quantidade : " + Quantidade, NomeForm, "0", UteisEmpresa.IdEmpresa, null);
                }
            }
            catch (Exception erro)
            {
                throw erro;
            }
        }

        /// <summary>
        /// Returns IbptDAO.ncmValido's verdict for the NCM. An exception is rethrown instead of
        /// turning into false.
        /// </summary>
        public Boolean BuscaNcm(string NCM)
        {
            Boolean retorno = true;
            try
            {
                using (var conn = new ConexaoSql().Open())
                {
                    IbptDAO rmIbptDAO = new IbptDAO(conn);
                    if (!rmIbptDAO.ncmValido(NCM))
                    {
                        retorno = false;
                    }
                }
            }
            catch (Exception erro)
            {
                retorno = false;
                throw erro;
            }
            return retorno;
        }

        /// <summary>
        /// Returns the CEST that UteisProdutos.VerificarCEST gives for an NCM, or "" when it gives
        /// none.
        /// </summary>
        public String BuscaCest(string NCM)
        {
            String retorno = "";
            try
            {
                using (var conn = new ConexaoSql().Open())
                {
                    IbptDAO rmIbptDAO = new IbptDAO(conn);
                    string cest = UteisProdutos.VerificarCEST(NCM);
                    if (cest != "")
                    {
                        retorno = cest;
                    }
                }
            }
            catch (Exception erro)
            {
                throw erro;
            }
            return retorno;
        }

        /// <summary>
        /// Lists consolidated purchase invoice lines of the product between the model's dates, with
        /// supplier and cost columns. The dates are placed in the SQL text as their string form, so
        /// they must be in a format the server reads.
        /// </summary>
        public DataTable CarregaHistoricoCompra(HistoricoCompraVenda model)
        {
            DataTable dtDados = null;
            string strSQL = "SELECT E.data_entrada , " +
                            "      E.nf_entrada_id, P.nome_pessoa, I.preco_custo_fornecedor, I.quantidade, I.quantidade_embalagem, I.preco_custo_liquido, I.quantidade_unitaria, " +
                            " I.ref_fornecedor " +
                            " FROM nf_entrada E (NOLOCK) " +
                            "      INNER JOIN nf_entrada_itens I(NOLOCK) ON(I.nf_entrada_id = E.nf_entrada_id) " +
                            "      INNER JOIN pessoa P(NOLOCK) ON(P.pessoa_id = E.fornecedor_id) " +
                            "  WHERE  E.data_entrada BETWEEN '" + model.data_inicial + "' AND '" + model.data_final + "' AND I.consolida_estoque = 'S' " +
                            "   AND i.produto_id = " + model.produto_id;
            // local_estoque_id -1 means all stock locations; any other value limits the lines to
            // that location.
            if (model.local_estoque_id != -1)
            {
                strSQL = strSQL + " AND  i.local_estoque_id = " + model.local_estoque_id;
            }
            try
            {
                dtDados = UteisForms.getDataTable(strSQL);
            }
            catch (Exception erro)
            {
                throw erro;
            }
            return dtDados;
        }

        /// <summary>
        /// Lists the product's open purchase orders (no delivery date) issued between the model's
        /// dates for the configured entry location. Quantity is multiplied by package size in an
        /// extra column.
        /// </summary>
        public DataTable CarregaPedidoCompra(HistoricoCompraVenda model)
        {
            DataTable dtDados = null;
            string strSQL = "SELECT E.data_emissao , " +
                            "      E.pedido_compra_id, P.nome_pessoa, I.preco_custo_fornecedor, I.quantidade, I.quantidade_embalagem, I.quantidade * I.quantidade_embalagem, E.data_previsao_entrega" +
                            " FROM pedido_compra E (NOLOCK) " +
                            "      INNER JOIN pedido_compra_itens I(NOLOCK) ON(I.pedido_compra_id = E.pedido_compra_id) " +
                            "      INNER JOIN pessoa P(NOLOCK) ON(P.pessoa_id = E.fornecedor_id) " +
                            "  WHERE i.consolida_estoque = 'S' AND  E.data_entrega is  null and  E.data_emissao BETWEEN '" + model.data_inicial + "' AND '" + model.data_final + "' " +
                            "   AND  i.local_estoque_id = " + ConfiguracaoSistema.IdLocalEstoqueEntrada + " AND i.produto_id = " + model.produto_id;
            try
            {
                dtDados = UteisForms.getDataTable(strSQL);
            }
            catch (Exception erro)
            {
                throw erro;
            }
            return dtDados;
        }

        /// <summary>
        /// Lists unconsolidated purchase invoice lines at the configured entry location for
        /// finalized invoices. There is no product or date filter, so every product appears.
        /// </summary>
        public DataTable CarregaHistoricoCompraEstoqueNaoConsolidado()
        {
            DataTable dtDados = null;
            string strSQL = "SELECT E.data_emissao , " +
                            "      E.nf_entrada_id, P.nome_pessoa, I.preco_custo_fornecedor, I.quantidade, I.quantidade_embalagem, I.preco_custo_liquido, I.quantidade_unitaria " +
                            " FROM nf_entrada E (NOLOCK) " +
                            "      INNER JOIN nf_entrada_itens I(NOLOCK) ON(I.nf_entrada_id = E.nf_entrada_id) " +
                            "      INNER JOIN pessoa P(NOLOCK) ON(P.pessoa_id = E.fornecedor_id) " +
                            "  WHERE  E.nf_saida_id =  0  AND I.consolida_estoque = 'N'" +
                            "   AND  i.local_estoque_id = " + ConfiguracaoSistema.IdLocalEstoqueEntrada + " AND E.status_nf_entrada = 'F'";
            try
            {
                dtDados = UteisForms.getDataTable(strSQL);
            }
            catch (Exception erro)
            {
                throw erro;
            }
            return dtDados;
        }

        /// <summary>
        /// Lists the product's sales lines at the configured exit location between the model's
        /// dates. The line total is quantity × price + expenses − discount, so 2 × 10 + 1 − 3 = 18.
        /// The CFOP filter compares as text ('&gt; 5000').
        /// </summary>
        public DataTable CarregaHistoricoVenda(HistoricoCompraVenda model)
        {
            DataTable dtDados = null;
            string strSQL = "SELECT S.data_saida , " +
                            "      S.nf_saida_id, P.nome_pessoa, I.preco_venda, I.quantidade, (((I.quantidade * I.preco_venda) + I.valor_despesas) - I.valor_desconto) as total, " +
                            " I.CFOP, I.consolida_estoque" +
                            "              FROM nf_saida S (NOLOCK) " +
                            "      INNER JOIN nf_saida_itens I (NOLOCK) ON (I.nf_saida_id = S.nf_saida_id) " +
                            "      INNER JOIN pessoa P (NOLOCK) ON (P.pessoa_id = s.pessoa_id) " +
                            " WHERE s.status_sefaz not in(3, 101) and i.cfop > '5000' AND  i.cfop NOT IN('5929') AND  i.local_estoque_id = " + ConfiguracaoSistema.IdLocalEstoqueSaida +
                            " AND  S.data_saida BETWEEN '" + model.data_inicial + "' AND '" + model.data_final + "'" +
                            "  AND i.produto_id = " + model.produto_id;
            try
            {
                dtDados = UteisForms.getDataTable(strSQL);
            }
            catch (Exception erro)
            {
                throw erro;
            }
            return dtDados;
        }

        /// <summary>
        /// Lists the product's consolidated grid movements at the configured exit location between
        /// the model's dates, with colour and size.
        /// </summary>
        public DataTable CarregaMovimentaGrade(HistoricoCompraVenda model)
        {
            DataTable dtDados = null;
            string strSQL = "Select a.data_cadastro, c.nome_cor, b.tamanho, a.nf_entrada_id, a.nf_saida_id, a.quantidade from grade_movimento a (nolock) " +
                            " INNER JOIN produto_grade b(nolock) ON(a.produto_grade_id = b.produto_grade_id) " +
                            " INNER JOIN cor c(nolock) ON(b.cor_id = c.cor_id) " +
                            "  WHERE a.consolida_estoque = 'S' AND  A.local_estoque_id = " + ConfiguracaoSistema.IdLocalEstoqueSaida + " AND " +
                            "  A.data_cadastro BETWEEN '" + model.data_inicial + "' AND '" + model.data_final + "'" +
                                "  AND b.produto_id = " + model.produto_id;
            try
            {
                dtDados = UteisForms.getDataTable(strSQL);
            }
            catch (Exception erro)
            {
                throw erro;
            }
            return dtDados;
        }

        /// <summary>
        /// Lists unconsolidated sales lines of finalized invoices at the configured exit location.
        /// Like its purchase counterpart it has no product or date filter.
        /// </summary>
        public DataTable CarregaHistoricoVendaEstoqueNaoConsolidado()
        {
            DataTable dtDados = null;
            string strSQL = "SELECT S.data_emissao , " +
                            "      S.nf_saida_id, P.nome_pessoa, I.preco_venda, I.quantidade, (((I.quantidade * I.preco_venda) + I.valor_despesas) - I.valor_desconto) as total, " +
                            " I.CFOP, I.consolida_estoque" +
                            "              FROM nf_saida S (NOLOCK) " +
                            "      INNER JOIN nf_saida_itens I (NOLOCK) ON (I.nf_saida_id = S.nf_saida_id) " +
                            "      INNER JOIN pessoa P (NOLOCK) ON (P.pessoa_id = s.pessoa_id) " +
                            " WHERE s.status_sefaz not in(3, 101) and i.cfop > '5000' AND  i.cfop NOT IN('5929', '6929') AND S.status_nf_saida = 'F' AND  i.local_estoque_id = " + ConfiguracaoSistema.IdLocalEstoqueSaida +
                            "  AND I.consolida_estoque = 'N'";
            try
            {
                dtDados = UteisForms.getDataTable(strSQL);
            }
            catch (Exception erro)
            {
                throw erro;
            }
            return dtDados;
        }

        /// <summary>
        /// Finds an IPI type by id; empty or non-numeric input returns null.
        /// </summary>
        public TipoIpi LocalizarRegistroTipoIPI(string Id)
        {
            TipoIpi retorno = null;
            if (Id == "")
            {
                return retorno;
            }
            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    ConexaoSql conexaoSQL = new ConexaoSql();
                    using (SqlConnection conn = conexaoSQL.Open())
                    {
                        TipoIpiDAO rmDAO = new TipoIpiDAO(conn);
                        retorno = rmDAO.LocalizarRegistro(Id);
                        conexaoSQL.Close();
                    }
                }
            }
            catch (Exception erro)
            {
                throw erro;
            }
            return retorno;
        }

        /// <summary>
        /// Finds a PIS/COFINS type by id; empty or non-numeric input returns null.
        /// </summary>
        public TipoPisCofins LocalizarRegistroTipoPisCofins(string Id)
        {
            TipoPisCofins retorno = null;
            if (Id == "")
            {
                return retorno;
            }
            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    using (var conn = new ConexaoSql().Open())
                    {
                        TipoPisCofinsDAO rmDAO = new TipoPisCofinsDAO(conn);
                        retorno = rmDAO.LocalizarRegistro(Id);
                        // For type "1" the stored rates are replaced by the configured PIS and
                        // COFINS rates, and the entry CST name becomes "70" unless TipoEmpresa is
                        // "1".
                        if ((retorno != null) && Id == "1")
                        {
                            if (ConfiguracaoSistema.TipoEmpresa != "1")
                            {
                                retorno.NomeCstEntrada = "70";
                            }
                            retorno.aliq_cofins = ConfiguracaoSistema.AliquotaCofins;
                            retorno.aliq_cofins_credito = Convert.ToDecimal(ConfiguracaoSistema.AliquotaCofinsCredito);
                            retorno.aliq_pis = ConfiguracaoSistema.AliquotaPis;
                            retorno.aliq_pis_credito = Convert.ToDecimal(ConfiguracaoSistema.AliquotaPisCredito);
                        }
                    }
                }
            }
            catch (Exception erro)
            {
                throw erro;
            }
            return retorno;
        }

        /// <summary>
        /// Updates kits related to a product. Products returned by ListarProdutosKit(idProduto,
        /// false) get a recalculated sale price and a history record. If replicar_preco_custo_kit
        /// is "S", those returned with true receive the given costs. Listing uses a separate
        /// connection; writes use the shared rmDAO and _tran, so a save must have set rmDAO first.
        /// </summary>
        public void ListaProdutoKit(int idProduto, decimal PrecoAtual, decimal PrecoCusto, decimal CustoLiquido, decimal CustoFinal, string replicar_preco_custo_kit, SqlTransaction _tran)
        {
            try
            {
                using (var conn = new ConexaoSql().Open())
                {
                    ProdutoDAO rmDAO = new ProdutoDAO(conn);
                    foreach (Produto obj in rmDAO.ListarProdutosKit(idProduto, false))
                    {
                        // Each kit's price is recalculated by the DAO for the current company on
                        // another connection, outside the save transaction.
                        decimal PrecoVenda = CalculaPrecoVendaProdutoKit(obj.produto_id);
                        ProdutoCusto modelProduto = new ProdutoCusto();
                        // CalcularPrecoPrazo returns a new cost object with the derived prices,
                        // replacing the one just created; preco_venda, product and company are set
                        // afterwards.
                        modelProduto = UteisForms.CalcularPrecoPrazo(PrecoVenda);
                        modelProduto.preco_venda = PrecoVenda;
                        modelProduto.produto_id = obj.produto_id;
                        modelProduto.empresa_id = UteisEmpresa.IdEmpresa;

                        if (ConfiguracaoSistema.unificar_precos_todas_lojas == "S")
                            modelProduto.alterar_preco_todas_lojas = true;

                        ProdutoAlteracaoPreco produtoAlteracaoPreco = new ProdutoAlteracaoPreco();

                        produtoAlteracaoPreco.produto_id = obj.produto_id;
                        produtoAlteracaoPreco.preco_anterior = PrecoAtual;
                        produtoAlteracaoPreco.preco_atual = PrecoVenda;
                        produtoAlteracaoPreco.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;
                        produtoAlteracaoPreco.empresa_id = UteisEmpresa.IdEmpresa;
                        produtoAlteracaoPreco.origem = "cadastro produto";

                        atualizaCustoProdutoPrecoVenda(modelProduto, produtoAlteracaoPreco, _tran);
                    }

                    // PrecoCusto fills both supplier cost fields; net and final costs are copied
                    // as given.
                    if (replicar_preco_custo_kit == "S")
                    {
                        foreach (Produto obj in rmDAO.ListarProdutosKit(idProduto, true))
                        {
                            ProdutoCusto modelProduto = new ProdutoCusto();

                            modelProduto.custo_fornecedor1 = PrecoCusto;
                            modelProduto.custo_fornecedor2 = PrecoCusto;
                            modelProduto.custo_liquido = CustoLiquido;
                            modelProduto.custo_final = CustoFinal;
                            modelProduto.produto_id = obj.produto_id;
                            modelProduto.empresa_id = UteisEmpresa.IdEmpresa;
                            if (ConfiguracaoSistema.unificar_precos_todas_lojas == "S")
                                modelProduto.alterar_preco_todas_lojas = true;
                            atualizaCustoProdutoKit(modelProduto, _tran);
                        }
                    }
                }
            }
            catch (Exception erro)
            {
                throw erro;
            }
        }

        /// <summary>
        /// Returns the DAO's computed kit sale price for the current company.
        /// </summary>
        public decimal CalculaPrecoVendaProdutoKit(int idProduto)
        {
            decimal precoVenda;
            precoVenda = 0;
            try
            {
                using (var conn = new ConexaoSql().Open())
                {
                    ProdutoDAO rmDAO = new ProdutoDAO(conn);
                    precoVenda = rmDAO.CalculaPrecoKit(idProduto, UteisEmpresa.IdEmpresa);
                }
            }
            catch (Exception erro)
            {
                throw erro;
            }
            return precoVenda;
        }

        /// <summary>
        /// Writes the price and its history record through the shared rmDAO. It only works after
        /// SalvarRegistro has set that field.
        /// </summary>
        private void atualizaCustoProdutoPrecoVenda(ProdutoCusto model, ProdutoAlteracaoPreco model2, SqlTransaction _tran)
        {
            try
            {
                rmDAO.AtualizarPrecoVenda(model, model2, _tran);
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// Writes kit costs through the shared rmDAO with the given transaction.
        /// </summary>
        private void atualizaCustoProdutoKit(ProdutoCusto model, SqlTransaction _tran)
        {
            try
            {
                rmDAO.AtualizarCustoProdutoKit(model, _tran);
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// Yields monthly quantity totals of the product as SAIDA rows, from finalized sales at the
        /// configured exit location excluding CFOP 5929, and as ENTRADA rows, from consolidated
        /// purchases. Months are returned as Portuguese names.
        /// </summary>
        private IEnumerable<ProdutoGraficoEstatistica> GraficoProdutoEstatistica(HistoricoCompraVenda model)
        {
            string strSQL = " SELECT " +
                            "    YEAR(S.data_saida) AS ano , " +
                            " CASE MONTH(S.data_saida) " +
                                        "             WHEN 1  THEN 'Janeiro' " +
                                        "             WHEN 2  THEN 'Fevereiro' " +
                                        "             WHEN 3  THEN 'Março' " +
                                        "             WHEN 4  THEN 'Abril' " +
                                        "             WHEN 5  THEN 'Maio' " +
                                        "             WHEN 6  THEN 'Junho' " +
                                        "             WHEN 7  THEN 'Julho' " +
                                        "             WHEN 8  THEN 'Agosto' " +
                                        "             WHEN 9  THEN 'Setembro' " +
                                        "             WHEN 10 THEN 'Outubro' " +
                                        "             WHEN 11 THEN 'Novembro' " +
                                        "             WHEN 12 THEN 'Dezembro' " +
                                        "             END AS mes, " +
                                        "             SUM(I.quantidade) AS quantidade , " +
                                        "             'SAIDA' AS tipo " +
                                        " FROM nf_saida S (NOLOCK) " +
                                        " INNER JOIN nf_saida_itens I(NOLOCK) ON(I.nf_saida_id = S.nf_saida_id) " +
                                        " INNER JOIN natureza_operacao N(NOLOCK) ON(N.natureza_operacao_id = S.natureza_operacao_id) " +
                                        " WHERE " +
                                        " S.data_saida BETWEEN '" + model.data_inicial + "' AND '" + model.data_final + "' " +
                                        " AND  i.local_estoque_id = " + ConfiguracaoSistema.IdLocalEstoqueSaida +
                                        " AND I.produto_id = " + model.produto_id +
                                        "  AND  S.STATUS_NF_SAIDA = 'F' " +
                                        "  AND N.tipo = 'S' " +
                                        "  AND I.CFOP NOT IN('5929')" +
                                        " GROUP BY " +
                                        " MONTH(S.data_saida) " +
                                        "  , YEAR(S.data_saida)" +
                                        " " +
                                        " UNION" +
                                        " " +
                                        " SELECT " +
                                        "    YEAR(E.data_entrada) AS ano , " +
                                        " CASE MONTH(E.data_entrada) " +
                                        "             WHEN 1  THEN 'Janeiro' " +
                                        "             WHEN 2  THEN 'Fevereiro' " +
                                        "             WHEN 3  THEN 'Março' " +
                                        "             WHEN 4  THEN 'Abril' " +
                                        "             WHEN 5  THEN 'Maio' " +
                                        "             WHEN 6  THEN 'Junho' " +
                                        "             WHEN 7  THEN 'Julho' " +
                                        "             WHEN 8  THEN 'Agosto' " +
                                        "             WHEN 9  THEN 'Setembro' " +
                                        "             WHEN 10 THEN 'Outubro' " +
                                        "             WHEN 11 THEN 'Novembro' " +
                                        "             WHEN 12 THEN 'Dezembro' " +
                                        "             END AS mes, " +
                                        "             SUM(I.quantidade_unitaria) AS quantidade , " +
                                        "            'ENTRADA' AS tipo " +
                                        " FROM nf_entrada E (NOLOCK) " +
                                        " INNER JOIN nf_entrada_itens I(NOLOCK) ON(I.nf_entrada_id = E.nf_entrada_id) " +
                                        " WHERE " +
                                        " E.data_entrada BETWEEN '" + model.data_inicial + "' AND '" + model.data_final + "' " +
                                        " AND I.consolida_estoque = 'S' AND I.produto_id = " + model.produto_id +
                                        " GROUP BY " +
                                        " MONTH(E.data_entrada) " +
                                        "  , YEAR(E.data_entrada) ";

            // As an iterator, nothing runs until the caller enumerates. The connection and reader
            // stay open for the whole enumeration and are disposed when it ends.
            using (var conn = new ConexaoSql().Open())
            using (var command = conn.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = strSQL;

                using (var reader = command.ExecuteReader())
                    while (reader.Read())
                        yield return new ProdutoGraficoEstatistica
                        {
                            Ano = reader.GetInt32(0),
                            Mes = reader.GetString(1),
                            quantidade = reader.GetDecimal(2),
                            tipo = reader.GetString(3)
                        };
            }
        }

        /// <summary>
        /// Turns the monthly rows into at most twelve chart entries, one per month name that had
        /// sales or purchases, with separate sale and purchase totals. Errors are rethrown.
        /// </summary>
        public ArrayList CarregaDadosGrafico(HistoricoCompraVenda model)
        {
            try
            {
                ProdutoGraficoEstatistica modelGrafico = null;
                decimal janeiro = 0, fevereiro = 0, marco = 0, abril = 0, maio = 0, junho = 0, julho = 0, agosto = 0, setembro = 0, outubro = 0, novembro = 0, dezembro = 0;
                decimal janeirocompra = 0, fevereirocompra = 0, marcocompra = 0, abrilcompra = 0, maiocompra = 0, juhocompra = 0, julhocompra = 0, agostocompra = 0, setembrocompra = 0,
                outubrocompra = 0, novembrocompra = 0, dezembrocompra = 0;
                Int32 janeiroAno = 0, fevereiroAno = 0, marcoAno = 0, abrilAno = 0, maioAno = 0, junhoAno = 0, julhoAno = 0, agostoAno = 0, setembroAno = 0, outubroAno = 0, novembroAno = 0, dezembroAno = 0;
                ArrayList lista = new ArrayList();
                // Enumerating the iterator is what runs the SQL query.
                foreach (ProdutoGraficoEstatistica obj in GraficoProdutoEstatistica(model))
                {
                    // Totals are keyed on month name alone. The same month from two years is added
                    // together, and the year kept is the one on the last row read for it.
                    if (obj.Mes == "Janeiro")
                    {
                        if (obj.tipo == "SAIDA")
                            janeiro = janeiro + obj.quantidade;
                        else
                            janeirocompra = janeirocompra + obj.quantidade;
                        janeiroAno = obj.Ano;
                    }

                    if (obj.Mes == "Fevereiro")
                    {
                        if (obj.tipo == "SAIDA")
                            fevereiro = fevereiro + obj.quantidade;
                        else
                            fevereirocompra = fevereirocompra + obj.quantidade;
                        fevereiroAno = obj.Ano;
                    }

                    if (obj.Mes == "Março")
                    {
                        if (obj.tipo == "SAIDA")
                            marco = marco + obj.quantidade;
                        else
                            marcocompra = marcocompra + obj.quantidade;
                        marcoAno = obj.Ano;
                    }

                    if (obj.Mes == "Abril")
                    {
                        if (obj.tipo == "SAIDA")
                            abril = abril + obj.quantidade;
                        else
                            abrilcompra = abrilcompra + obj.quantidade;
                        abrilAno = obj.Ano;
                    }

                    if (obj.Mes == "Maio")
                    {
                        if (obj.tipo == "SAIDA")
                            maio = maio + obj.quantidade;
                        else
                            maiocompra = maiocompra + obj.quantidade;
                        maioAno = obj.Ano;
                    }

                    if (obj.Mes == "Junho")
                    {
                        if (obj.tipo == "SAIDA")
                            junho = junho + obj.quantidade;
                        else
                            juhocompra = juhocompra + obj.quantidade;
                        junhoAno = obj.Ano;
                    }

                    if (obj.Mes == "Julho")
                    {
                        if (obj.tipo == "SAIDA")
                            julho = julho + obj.quantidade;
                        else
                            julhocompra = julhocompra + obj.quantidade;
                        julhoAno = obj.Ano;
                    }

                    if (obj.Mes == "Agosto")
                    {
                        if (obj.tipo == "SAIDA")
                            agosto = agosto + obj.quantidade;
                        else
                            agostocompra = agostocompra + obj.quantidade;
                        agostoAno = obj.Ano;
                    }

                    if (obj.Mes == "Setembro")
                    {
                        if (obj.tipo == "SAIDA")
                            setembro = setembro + obj.quantidade;
                        else
                            setembrocompra = setembrocompra + obj.quantidade;
                        setembroAno = obj.Ano;
                    }

                    if (obj.Mes == "Outubro")
                    {
                        if (obj.tipo == "SAIDA")
                            outubro = outubro + obj.quantidade;
                        else
                            outubrocompra = outubrocompra + obj.quantidade;
                        outubroAno = obj.Ano;
                    }

                    if (obj.Mes == "Novembro")
                    {
                        if (obj.tipo == "SAIDA")
                            novembro = novembro + obj.quantidade;
                        else
                            novembrocompra = novembrocompra + obj.quantidade;
                        novembroAno = obj.Ano;
                    }

                    if (obj.Mes == "Dezembro")
                    {
                        if (obj.tipo == "SAIDA")
                            dezembro = dezembro + obj.quantidade;
                        else
                            dezembrocompra = dezembrocompra + obj.quantidade;
                        dezembroAno = obj.Ano;
                    }
                }

                // Entries are added in calendar order, only for months with a total above zero,
                // labelled like "Janeiro/" plus the year kept.
                if (janeiro > 0 || janeirocompra > 0)
                {
                    modelGrafico = new ProdutoGraficoEstatistica();
                    modelGrafico.Ano = janeiroAno;
                    modelGrafico.Mes = "Janeiro/" + janeiroAno;
                    modelGrafico.quantidade = 0;
                    modelGrafico.tipo = "";
                    modelGrafico.quantidadeVenda = janeiro;
                    modelGrafico.quantidadeCompra = janeirocompra;
                    lista.Add(modelGrafico);
                }

                if (fevereiro > 0 || fevereirocompra > 0)
                {
                    modelGrafico = new ProdutoGraficoEstatistica();
                    modelGrafico.Ano = fevereiroAno;
                    modelGrafico.Mes = "Fevereiro/" + fevereiroAno;
                    modelGrafico.quantidade = 0;
                    modelGrafico.tipo = "";
                    modelGrafico.quantidadeVenda = fevereiro;
                    modelGrafico.quantidadeCompra = fevereirocompra;
                    lista.Add(modelGrafico);
                }

                if (marco > 0 || marcocompra > 0)
                {
                    modelGrafico = new ProdutoGraficoEstatistica();
                    modelGrafico.Ano = marcoAno;
                    modelGrafico.Mes = "Março/" + marcoAno;
                    modelGrafico.quantidade = 0;
                    modelGrafico.tipo = "";
                    modelGrafico.quantidadeVenda = marco;
                    modelGrafico.quantidadeCompra = marcocompra;
                    lista.Add(modelGrafico);
                }

                if (abril > 0 || abrilcompra > 0)
                {
                    modelGrafico = new ProdutoGraficoEstatistica();
                    modelGrafico.Ano = abrilAno;
                    modelGrafico.Mes = "Abril/" + abrilAno;
                    modelGrafico.quantidade = 0;
                    modelGrafico.tipo = "";
                    modelGrafico.quantidadeVenda = abril;
                    modelGrafico.quantidadeCompra = abrilcompra;
                    lista.Add(modelGrafico);
                }

                if (maio > 0 || maiocompra > 0)
                {
                    modelGrafico = new ProdutoGraficoEstatistica();
                    modelGrafico.Ano = maioAno;
                    modelGrafico.Mes = "Maio/" + maioAno;
                    modelGrafico.quantidade = 0;
                    modelGrafico.tipo = "";
                    modelGrafico.quantidadeVenda = maio;
                    modelGrafico.quantidadeCompra = maiocompra;
                    lista.Add(modelGrafico);
                }

                if (junho > 0 || juhocompra > 0)
                {
                    modelGrafico = new ProdutoGraficoEstatistica();
                    modelGrafico.Ano = junhoAno;
                    modelGrafico.Mes = "Junho/" + junhoAno;
                    modelGrafico.quantidadeVenda = junho;
                    modelGrafico.quantidadeCompra = juhocompra;
                    lista.Add(modelGrafico);
                }

                if (julho > 0 || julhocompra > 0)
                {
                    modelGrafico = new ProdutoGraficoEstatistica();
                    modelGrafico.Ano = julhoAno;
                    modelGrafico.Mes = "Julho/" + julhoAno;
                    modelGrafico.quantidade = 0;
                    modelGrafico.tipo = "";
                    modelGrafico.quantidadeVenda = julho;
                    modelGrafico.quantidadeCompra = julhocompra;
                    lista.Add(modelGrafico);
                }

                if (agosto > 0 || agostocompra > 0)
                {
                    modelGrafico = new ProdutoGraficoEstatistica();
                    modelGrafico.Ano = agostoAno;
                    modelGrafico.Mes = "Agosto/" + agostoAno;
                    modelGrafico.quantidade = 0;
                    modelGrafico.tipo = "";
                    modelGrafico.quantidadeVenda = agosto;
                    modelGrafico.quantidadeCompra = agostocompra;
                    lista.Add(modelGrafico);
                }

                if (setembro > 0 || setembrocompra > 0)
                {
                    modelGrafico = new ProdutoGraficoEstatistica();
                    modelGrafico.Ano = setembroAno;
                    modelGrafico.Mes = "Setembro/" + setembroAno;
                    modelGrafico.quantidade = 0;
                    modelGrafico.tipo = "";
                    modelGrafico.quantidadeVenda = setembro;
                    modelGrafico.quantidadeCompra = setembrocompra;
                    lista.Add(modelGrafico);
                }

                if (outubro > 0 || outubrocompra > 0)
                {
                    modelGrafico = new ProdutoGraficoEstatistica();
                    modelGrafico.Ano = outubroAno;
                    modelGrafico.Mes = "Outubro/" + outubroAno;
                    modelGrafico.quantidade = 0;
                    modelGrafico.tipo = "";
                    modelGrafico.quantidadeVenda = outubro;
                    modelGrafico.quantidadeCompra = outubrocompra;
                    lista.Add(modelGrafico);
                }

                if (novembro > 0 || novembrocompra > 0)
                {
                    modelGrafico = new ProdutoGraficoEstatistica();
                    modelGrafico.Ano = novembroAno;
                    modelGrafico.Mes = "Novembro/" + novembroAno;
                    modelGrafico.quantidade = 0;
                    modelGrafico.tipo = "";
                    modelGrafico.quantidadeVenda = novembro;
                    modelGrafico.quantidadeCompra = novembrocompra;
                    lista.Add(modelGrafico);
                }

                if (dezembro > 0 || dezembrocompra > 0)
                {
                    modelGrafico = new ProdutoGraficoEstatistica();
                    modelGrafico.Ano = dezembroAno;
                    modelGrafico.Mes = "Dezembro/" + dezembroAno;
                    modelGrafico.quantidade = 0;
                    modelGrafico.tipo = "";
                    modelGrafico.quantidadeVenda = dezembro;
                    modelGrafico.quantidadeCompra = dezembrocompra;
                    lista.Add(modelGrafico);
                }

                return lista;
            }
            catch (Exception erro)
            {
                throw erro;
            }
        }

        /// <summary>
        /// Builds per-company and per-location monthly purchase and sale totals for the product.
        /// Each entry is paired with the stock on the month's last day and the company and location
        /// names.
        /// </summary>
        public List<MovimentaEstoqueLojas> CarregaDadosMovimentoEstoqueLojas(HistoricoCompraVenda model)
        {
            try
            {
                MovimentaEstoqueLojas modelGrafico = null;
                List<MovimentaEstoqueLojas> list_geral = new List<MovimentaEstoqueLojas>();
                int j = 0;
                using (var conn = new ConexaoSql().Open())
                {
                    ProdutoDAO rmDAO = new ProdutoDAO(conn);
                    foreach (MovimentaEstoqueLojas obj in rmDAO.ListaComprasVendaPorLojaLocalEstoque(model))
                    {
                        modelGrafico = new MovimentaEstoqueLojas();
                        modelGrafico.Ano = obj.Ano;
                        // Mes is relabelled as "Ano/Mes". The quantity goes into the sale or
                        // purchase field according to tipo, and the other field is set to 0.
                        modelGrafico.Mes = obj.Ano + "/" + obj.Mes;
                        if (obj.tipo == "SAIDA")
                        {
                            modelGrafico.quantidadeVenda = obj.quantidade;
                            modelGrafico.quantidadeCompra = 0;
                        }
                        else
                        {
                            modelGrafico.quantidadeCompra = obj.quantidade;
                            modelGrafico.quantidadeVenda = 0;
                        }

                        modelGrafico.quantidade = obj.quantidade;
                        modelGrafico.tipo = "";
                        modelGrafico.empresa_id = obj.empresa_id;
                        modelGrafico.local_estoque_id = obj.local_estoque_id;
                        // Rebuilds the month's first day as the text "01/Mes/Ano" and parses it
                        // with the current culture, which must read the day first. Mes must be
                        // numeric here.
                        string data = "01/" + obj.Mes + "/" + obj.Ano;
                        string ultimoDiaMesNumero = UltimoDiaMes(Convert.ToDateTime(data)).ToString();
                        // Stock on the month's last day comes from RetornaEstoqueRetroativo.
                        // Together with the two name lookups, each row opens three more
                        // connections.
                        modelGrafico.estoque_mes = RetornaEstoqueRetroativo(model.produto_id, obj.empresa_id, obj.local_estoque_id, Convert.ToDateTime(ultimoDiaMesNumero));
                        modelGrafico.nome_empresa = RetornaNomeEmpresa(obj.empresa_id);
                        modelGrafico.nome_local_estoque = RetornaNomeLocalEstoque(obj.local_estoque_id);

                        list_geral.Add(modelGrafico);
                        j = j + 1;
                    }
                    // Rows with the same label, company and location are merged: a SAIDA 4 row and
                    // an ENTRADA 10 row become one entry with sale 4 and purchase 10. Stock and
                    // names are part of the key and are equal within such a group.
                    var lista = list_geral.GroupBy(c => new
                    {
                        c.Ano,
                        c.Mes,
                        c.empresa_id,
                        c.local_estoque_id,
                        c.estoque_mes,
                        c.nome_empresa,
                        c.nome_local_estoque,

                    })
    .Select(gp => new { Key = gp.Key, quantidadeCompra = gp.Sum(c => c.quantidadeCompra), quantidadeVenda = gp.Sum(c => c.quantidadeVenda) })
    .ToList();
                    MovimentaEstoqueLojas modelGrafico1 = null;
                    List<MovimentaEstoqueLojas> listaAux = new List<MovimentaEstoqueLojas>();
                    // Copies each group into a plain MovimentaEstoqueLojas, leaving quantidade and
                    // tipo unset.
                    foreach (var obj in lista)
                    {
                        modelGrafico1 = new MovimentaEstoqueLojas();
                        modelGrafico1.Ano = obj.Key.Ano;
                        modelGrafico1.Mes = obj.Key.Mes.ToString();
                        modelGrafico1.quantidadeVenda = obj.quantidadeVenda;
                        modelGrafico1.quantidadeCompra = obj.quantidadeCompra;
                        modelGrafico1.empresa_id = obj.Key.empresa_id;
                        modelGrafico1.local_estoque_id = obj.Key.local_estoque_id;
                        modelGrafico1.estoque_mes = obj.Key.estoque_mes;
                        modelGrafico1.nome_empresa = obj.Key.nome_empresa;
                        modelGrafico1.nome_local_estoque = obj.Key.nome_local_estoque;
                        listaAux.Add(modelGrafico1);
                    }
                    return listaAux;
                }
            }
            catch (Exception erro)
            {
                throw erro;
            }
        }

        /// <summary>
        /// Returns the last day of the given date's month using DaysInMonth; a February in a leap
        /// year gives the 29th.
        /// </summary>
        DateTime UltimoDiaMes(DateTime data)
        {
            int ultimoDia = System.DateTime.DaysInMonth(data.Year, data.Month);

            return new System.DateTime(data.Year, data.Month, ultimoDia);
        }

        private Boolean VerficaValorInseridoLista(ArrayList lista, String valor)
        {
            foreach (var item in lista)
            {
                MovimentaEstoqueLojas model_item = (MovimentaEstoqueLojas)item;
            }
            return false;
        }

        /// <summary>
        /// Technical-sheet save following the shared pattern, audited by record id and second
        /// product id.
        /// </summary>
        public Boolean SalvarRegistroFichaTecnica(ProdutoFichaTecnica model, string _acao, string NomeForm)
        {
            Boolean retorno = false;
            try
            {
                ConexaoSql conexaoSQL = new ConexaoSql();
                using (SqlConnection conn = conexaoSQL.Open())
                {
                    ProdutoFichaTecnicaDAO rmDAO = new ProdutoFichaTecnicaDAO(conn);
                    if (_acao == "alterar")
                    {
                        if (!UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return false;
                        }
                        rmDAO.AtualizarRegistro(model);
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Ficha Técnica", "Alterou o registro : " + model.produto_ficha_tecnica_id + " produto  " + model.produto_id_2, NomeForm, "1", UteisEmpresa.IdEmpresa, null);
                        MessageBox.Show("Registro : " + model.produto_ficha_tecnica_id + " produto  " + model.produto_id_2 + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        retorno = true;
                    }
                    else
                    {
                        if (!UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return false;
                        }
                        rmDAO.InserirRegistro(model);
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Ficha Técnica", "Inseriu o registro : " + model.produto_ficha_tecnica_id + " produto " + model.produto_id_2, NomeForm, "0", UteisEmpresa.IdEmpresa, null);
                        MessageBox.Show("Registro : " + model.produto_ficha_tecnica_id + " produto " + model.produto_id_2 + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        retorno = true;
                    }
                    conexaoSQL.Close();
                }
            }
            catch (Exception erro)
            {
                throw erro;
            }
            return retorno;
        }

        /// <summary>
        /// Menu-printer save following the shared pattern but with no audit row and no success
        /// message.
        /// </summary>
        public Boolean SalvarRegistroCardapioImpressora(CardapioImpressora model, string _acao, string NomeForm)
        {
            Boolean retorno = false;
            try
            {
                ConexaoSql conexaoSQL = new ConexaoSql();
                using (SqlConnection conn = conexaoSQL.Open())
                {
                    CardapioImpressoraDAO rmDAO = new CardapioImpressoraDAO(conn);
                    if (_acao == "alterar")
                    {
                        if (!UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return false;
                        }
                        rmDAO.AtualizarRegistro(model);
                        retorno = true;
                    }
                    else
                    {
                        if (!UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return false;
                        }
                        rmDAO.InserirRegistro(model);
                        retorno = true;
                    }
                    conexaoSQL.Close();
                }
            }
            catch (Exception erro)
            {
                throw erro;
            }
            return retorno;
        }

        /// <summary>
        /// Finds a technical-sheet row by numeric id; empty or non-numeric input returns null.
        /// </summary>
        public ProdutoFichaTecnica LocalizarRegistroProdutoFichaTecnica(string Id)
        {
            ProdutoFichaTecnica retorno = null;
            if (Id == "")
            {
                return retorno;
            }
            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    ConexaoSql conexaoSQL = new ConexaoSql();
                    using (SqlConnection conn = conexaoSQL.Open())
                    {
                        ProdutoFichaTecnicaDAO rmDAO = new ProdutoFichaTecnicaDAO(conn);
                        retorno = rmDAO.LocalizarRegistro(int.Parse(Id));
                        conexaoSQL.Close();
                    }
                }
            }
            catch (Exception erro)
            {
                throw erro;
            }
            return retorno;
        }

        /// <summary>
        /// Loads the product's technical sheet for the current company.
        /// </summary>
        public DataTable CarregaDadosProdutoFichaTecnica(int IdProduto)
        {
            DataTable dtDados = null;
            try
            {
                using (var conn = new ConexaoSql().Open())
                {
                    ProdutoFichaTecnicaDAO rmDAO = new ProdutoFichaTecnicaDAO(conn);
                    dtDados = rmDAO.getDataTable(IdProduto, UteisEmpresa.IdEmpresa);
                }
            }
            catch (Exception erro)
            {
                throw erro;
            }
            return dtDados;
        }

        /// <summary>
        /// Returns ProdutoDAO.ValorEstoque for the product, passing the current company id as the
        /// second argument.
        /// </summary>
        public decimal RetornaEstoque(int IdProduto)
        {
            decimal ValorEstoque;
            ValorEstoque = 0;
            try
            {
                using (var conn = new ConexaoSql().Open())
                {
                    ProdutoDAO rmDAO = new ProdutoDAO(conn);
                    ValorEstoque = rmDAO.ValorEstoque(IdProduto, UteisEmpresa.IdEmpresa);
                }
            }
            catch (Exception erro)
            {
                throw erro;
            }
            return ValorEstoque;
        }

        public ArrayList CardapioImpressora(int IdCardapio)
        {
            ArrayList listaItens = new ArrayList();
            try
            {
                using (var conn = new ConexaoSql().Open())
                {
                    CardapioImpressoraDAO rmDAO = new CardapioImpressoraDAO(conn);
                    // The filter is passed as raw SQL text, and the DAO is expected to use the
                    // alias C.
                    List<CardapioImpressora> lstCardapioImpressora = rmDAO.TodosRegistros(" WHERE C.cardapio_id  = " + IdCardapio).ToList();
                    foreach (CardapioImpressora obj in lstCardapioImpressora)
                    {
                        listaItens.Add(obj);
                    }
                }
            }
            catch (Exception erro)
            {
                throw erro;
            }
            return listaItens;
        }

        /// <summary>
        /// Returns the product's stock for one company and location as of the given date, read on a
        /// connection of its own.
        /// </summary>
        private decimal RetornaEstoqueRetroativo(int produto_id, int empresa_id, int local_estoque_id, DateTime data)
        {
            decimal valorEstoque;
            valorEstoque = 0;
            try
            {
                using (var conn = new ConexaoSql().Open())
                {
                    ProdutoDAO rmDAO = new ProdutoDAO(conn);
                    valorEstoque = rmDAO.RetornaEstoqueRetroativoProduto(produto_id, empresa_id, local_estoque_id, data);
                }
            }
            catch (Exception erro)
            {
                throw erro;
            }
            return valorEstoque;
        }

        /// <summary>
        /// Returns the company's name, or "" when EmpresaDAO finds none.
        /// </summary>
        private string RetornaNomeEmpresa(int empresa_id)
        {
            string nome = "";
            Empresa modelEmpresa;
            try
            {
                using (var conn = new ConexaoSql().Open())
                {
                    EmpresaDAO rmEmpresaDAO = new EmpresaDAO(conn);
                    modelEmpresa = rmEmpresaDAO.LocalizarRegistro(empresa_id);
                    if (modelEmpresa != null)
                    {
                        nome = modelEmpresa.nome_empresa;
                    }
                }
            }
            catch (Exception erro)
            {
                throw erro;
            }
            return nome;
        }

        /// <summary>
        /// Recomputes the weighted average cost from the current company's present stock, with no
        /// transaction argument.
        /// </summary>
        public decimal RecalculaCustoMedio(int ProdutoId)
        {
            try
            {
                using (var conn = new ConexaoSql().Open())
                {
                    NfEntradaItensDAO rmDAO = new NfEntradaItensDAO(conn);
                    decimal Estoque = UteisForms.EstoqueAtualPorEmpresa(ProdutoId, UteisEmpresa.IdEmpresa);

                    return rmDAO.CalculaPrecoMedioPonderado(ProdutoId, Estoque, null);
                }

            }
            catch (Exception erro)
            {
                throw erro;
            }
        }

        /// <summary>
        /// Updates the stored average cost of each product in the list, rounded to four places.
        /// Only products whose value changed and whose stock is positive are written, using this
        /// method's connection with no transaction. Items must be Produto instances, or the foreach
        /// cast throws.
        /// </summary>
        public void AtualizaCustoMedioList(ArrayList listaProduto)
        {

            try
            {


                using (var conn = new ConexaoSql().Open())
                {
                    ProdutoDAO rmProdutoDAO = new ProdutoDAO(conn);

                    foreach (Produto modelProduto in listaProduto)
                    {
                        int produto_id = modelProduto.produto_id;
                        decimal Estoque = UteisForms.EstoqueAtualPorEmpresa(produto_id, UteisEmpresa.IdEmpresa);
                        // RecalculaCustoMedio opens another connection and reads the stock again
                        // for every product.
                        decimal precoMedio = UteisForms.ArredonaDecimal(RecalculaCustoMedio(produto_id), 4);
                        // The stored custo_medio is compared with the rounded value, so
                        // differences below four decimal places do not cause a write.
                        if (modelProduto.custo_medio != precoMedio)
                        {
                            if (Estoque > 0)
                            {

                                atualizaCustoMedio(produto_id, precoMedio, conn, null);
                            }
                        }
                    }
                }

            }
            catch (Exception erro)
            {
                throw erro;
            }
        }

        /// <summary>
        /// Writes a new average cost for one product on the caller's connection and transaction;
        /// null is accepted as TRAN by the list update above.
        /// </summary>
        public void atualizaCustoMedio(int IdProduto, decimal CustoMedio, SqlConnection Conn, SqlTransaction TRAN)
        {
            try
            {
                ProdutoDAO rmProdutoDAO = new ProdutoDAO(Conn);
                Produto modelProduto = new Produto();
                modelProduto.produto_id = IdProduto;
                modelProduto.custo_medio = CustoMedio;
                rmProdutoDAO.AtualizaCustoMedio(modelProduto, TRAN);
            }
            catch (Exception erro)
            {
                throw erro;
            }
        }

        /// <summary>
        /// Returns the stock location's name, or "" when LocalEstoqueDAO finds none.
        /// </summary>
        private string RetornaNomeLocalEstoque(int local_estoque_id)
        {
            string nome = "";
            LocalEstoque model;
            try
            {
                using (var conn = new ConexaoSql().Open())
                {
                    LocalEstoqueDAO rmLocalEstoqueDAO = new LocalEstoqueDAO(conn);
                    model = rmLocalEstoqueDAO.LocalizarRegistro(local_estoque_id);
                    if (model != null)
                    {
                        nome = model.nome;
                    }
                }
            }
            catch (Exception erro)
            {
                throw erro;
            }
            return nome;
        }
    }
}
