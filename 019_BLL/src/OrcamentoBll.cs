/*
 * Implements the business operations for quotes (Orcamento): saving headers and items, expanding a
 * kit into priced items, reserving stock and reversing reservations, managing payment
 * installments, and looking up people, products, price tables, stock and payment data. Most
 * read-only lookups open their own ConexaoSql connection, call one DAO and close it. The save,
 * item-delete and reversal methods open a connection and begin a SqlTransaction. They keep the
 * connection, transaction and DAOs in instance fields, which the private save helpers and
 * GeraReservaEstoque read, so those helpers only work while such a method is running. Finished
 * writes usually record an audit entry through AuditoriaDAO and show a MessageBox.
 */
using DAO;
using DB;
using POJOS;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using UTEIS;

namespace BLL
{
    /// <summary>
    /// An instance keeps connection, transaction, DAO and pricing state in fields between calls, so
    /// two operations running on the same instance at once would overwrite each other's state.
    /// </summary>
    public class OrcamentoBll
    {
        #region Atributos

        /// <summary>
        /// Begun by SalvaNota, SalvaNotaKit, ExcluirItem or EstornarReserva. SalvarCabecalho,
        /// SalvarRegistroItem, SalvarRegistroItemKit and GeraReservaEstoque pass it to the DAOs so
        /// their writes join that transaction.
        /// </summary>
        SqlTransaction tran;
        /// <summary>
        /// Reassigned by the using block of each transactional method and disposed when that block
        /// ends, so afterwards it refers to a disposed connection.
        /// </summary>
        SqlConnection conn;
        /// <summary>
        /// Replaced with a new ConexaoSql at the start of each transactional method.
        /// </summary>
        ConexaoSql conexaoSQL = new ConexaoSql();

        /// <summary>
        /// Bound to conn by the transactional methods and reused by SalvarCabecalho; null until one
        /// of those methods has run.
        /// </summary>
        OrcamentoDAO rmOrcamentoDAO = null;
        /// <summary>
        /// Bound to conn by SalvaNota, SalvaNotaKit and ExcluirItem; the item save helpers insert
        /// and update through it inside tran.
        /// </summary>
        OrcamentoItemDAO rmOrcamentoItemDAO = null;
        /// <summary>
        /// Component product loaded by DadosProduto, whose ProdutoCusto prices
        /// SalvarRegistroItemKit reads right after loading it.
        /// </summary>
        Produto rmProduto = null;
        /// <summary>
        /// Stock reservation helper bound to conn. Only SalvaNota and EstornarReserva create it,
        /// and GeraReservaEstoque and the release in SalvarRegistroItem call through it.
        /// </summary>
        UteisEstoque rmUteisEstoque = null;
        PermissaoNFEC rmPemissao = new PermissaoNFEC();

        /// <summary>
        /// Recebe id do ultimo orçamento gravado.
        /// </summary>
        public static int orcamento_id { get; set; }

        /// <summary>
        /// Price column selector from the sale type, filled by CarregaDadosTipoVenda; "1" to "5"
        /// pick a product price column, and an empty value makes kit pricing use the price-table
        /// percentage. It is left as is when the sale type is not found, so it can carry a value
        /// from an earlier call.
        /// </summary>
        string TipoPreco = "";
        /// <summary>
        /// Price table id from the same sale type; SalvarRegistroItemKit passes it to
        /// BuscaTabelaPreco only when TipoPreco is empty. It stays 0 until a sale type is loaded.
        /// </summary>
        int IdTabelPreco = 0;

        #endregion

        #region Metodos

        /// <summary>
        /// Changes only the observation text of an existing quote, on its own connection and
        /// outside any transaction.
        /// </summary>
        public void AtualizarObservacao(string orcamentoId, string observacao)
        {
            using (var _conn = new ConexaoSql().Open())
            {
                var _dao = new OrcamentoDAO(_conn);
                _dao.AtualizarObservacao(orcamentoId, observacao);
            }
        }

        /// <summary>
        /// Retorna boleano se excluir registro.
        /// </summary>
        public bool ExcluirRegistro(Orcamento model, string NomeForm, int IdSupervisor)
        {
            bool _retorno = false;

            try
            {
                using (var _conn = new ConexaoSql().Open())
                {
                    OrcamentoDAO _dao = new OrcamentoDAO(_conn);

                    // The DAO result is returned unchanged. The audit entry and success message
                    // below are written whether it is true or false; only an exception stops them.
                    _retorno = _dao.ExcluirRegistro(model);

                    // Audits under the supervisor id passed in, not the logged-in user; action
                    // code "2" is the code this class uses for every deletion.
                    AuditoriaDAO.InsereRegistro(IdSupervisor, UteisForms.DataServidor(), "Orçamento", "Excluir o registro : " + model.orcamento_id.ToString(), NomeForm, "2", UteisEmpresa.IdEmpresa);

                    MessageBox.Show("Registro : " + model.orcamento_id.ToString() + " excluído com sucesso!",
                        "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return _retorno;
        }//Fim ExcluirRegistro

        /// <summary>
        /// Retorna boleano se excluir registro cabecalho sem os itens
        /// </summary>
        public bool ExcluirRegistroCabecalhoSemItens(Orcamento model, string NomeForm)
        {
            bool _retorno = false;

            try
            {
                using (var _conn = new ConexaoSql().Open())
                {
                    OrcamentoDAO _dao = new OrcamentoDAO(_conn);

                    // Same DAO delete as ExcluirRegistro; the only difference is that the audit
                    // below records ConfigRetaguarda.IdUsuario instead of a supervisor id.
                    _retorno = _dao.ExcluirRegistro(model);

                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Orçamento", "Excluir o registro : " + model.orcamento_id.ToString(), NomeForm, "2", UteisEmpresa.IdEmpresa);

                    MessageBox.Show("Registro : " + model.orcamento_id.ToString() + " excluído com sucesso!",
                        "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return _retorno;
        }//Fim ExcluirRegistroCabecalhoSemItens

        /// <summary>
        /// Localiza o cabeçalho de um registro pelo Id = orçamento_id.
        /// </summary>
        public Orcamento LocalizarRegistro(string Id)
        {
            Orcamento rmOrcamento = null;

            // An empty id returns null without opening a connection. Text that the validation
            // helper rejects also ends with null, because the lookup below is skipped.
            if (Id == "") return rmOrcamento;

            try
            {

                if (UteisForms.ValidaConvertStringTOInt(Id) == true)
                {

                    ConexaoSql _ConexaoSql = new ConexaoSql();
                    using (SqlConnection _conn = _ConexaoSql.Open())
                    {
                        OrcamentoDAO _dao = new OrcamentoDAO(_conn);

                        // int.Parse runs only after the validation helper has accepted Id.
                        rmOrcamento = _dao.LocalizarRegistro(int.Parse(Id));
                        _ConexaoSql.Close();
                    }
                }
            }
            catch (Exception ex)
            {

                throw ex;
            }

            return rmOrcamento;
        }//Fim LocalizarRegistro

        /// <summary>
        /// Grava nota do kit e dê seus itens no orçamento.
        /// </summary>
        public bool SalvaNotaKit(Orcamento model, string _acao, string NomeForm, int IdProdutoKit, string Tipo, decimal Percentual, string Observacao, decimal Quantidade, DateTime? DataValidade, string ReservarEstoque, int IdTipoVenda, decimal QuantidadeAnterior, string ReservarEstoqueAnterior)
        {
            bool _retorno = true;

            try
            {
                conexaoSQL = new ConexaoSql();
                using (conn = conexaoSQL.Open())
                {
                    rmOrcamentoDAO = new OrcamentoDAO(conn);
                    rmOrcamentoItemDAO = new OrcamentoItemDAO(conn);

                    // Header and item writes below share this transaction; none of them is
                    // committed until Commit.
                    tran = conn.BeginTransaction();

                    if (_acao == "Incluir")
                    {
                        // Inserts the header inside tran; SalvarCabecalho also copies the id found
                        // on model into the static orcamento_id.
                        _retorno = SalvarCabecalho(model, "N", NomeForm);

                        if (_retorno == true)
                        {
                            // Expands the kit into items under the id the header insert left on
                            // model.
                            if (SalvarRegistroItemKit(IdProdutoKit, model.orcamento_id, Tipo, Percentual, Observacao, Quantidade, DataValidade, ReservarEstoque, IdTipoVenda, QuantidadeAnterior, ReservarEstoqueAnterior) == false) return false;
                        }
                        else
                        {
                            // Leaves without Commit, so the header written so far is not
                            // committed.
                            return false;
                        }
                    }
                    else
                    {
                        // On any action other than "Incluir", items go to the quote id in the
                        // static orcamento_id, the last header saved by SalvarCabecalho in this
                        // process, not to model.
                        if (SalvarRegistroItemKit(IdProdutoKit, orcamento_id, Tipo, Percentual, Observacao, Quantidade, DataValidade, ReservarEstoque, IdTipoVenda, QuantidadeAnterior, ReservarEstoqueAnterior) == false) return false;
                    }

                    tran.Commit();

                    // Shown only after Commit has succeeded.
                    MessageBox.Show("Operação realizada com sucesso! ",
                                    "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return _retorno;

        }//fim SalvaNotaKit

        /// <summary>
        /// Carrega o Tipo de Venda e Tabela de Preço referente a id passado para o formulario de Orçamento.
        /// </summary>
        private void CarregaDadosTipoVenda(int IdTipoVenda)
        {
            try
            {
                TipoVenda _rmTipovenda = BuscaTipoVenda(IdTipoVenda);

                // The fields change only when a sale type is returned; otherwise TipoPreco and
                // IdTabelPreco keep their previous values.
                if (_rmTipovenda != null)
                {
                    TipoPreco = _rmTipovenda.tipo_preco;
                    IdTabelPreco = _rmTipovenda.tabela_preco_id;
                }
            }
            catch (Exception ex)
            {
                // Errors are shown to the user and swallowed, so kit pricing continues with the
                // previous price fields.
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Salva nota de kit Item do orcamento.
        /// </summary>
        private bool SalvarRegistroItemKit(int IdProdutoKit, int IdOrcamento, string Tipo, decimal Percentual, string Observacao, decimal Quantidade, DateTime? DataValidade, string ReservarEstoque, int IdTipoVenda, decimal QuantidadeAnterior, string ReservarEstoqueAnterior)
        {
            bool _retorno = true;

            try
            {
                conexaoSQL = new ConexaoSql();
                // Opens a new connection into the shared conn field for the kit component query;
                // the item inserts still go through the rmOrcamentoItemDAO and tran created by
                // SalvaNotaKit.
                using (conn = conexaoSQL.Open())
                {

                    ProdutoKitDAO _rmKitDAO = new ProdutoKitDAO(conn);
                    // Lists the components of kit IdProdutoKit for the current company.
                    // produto_id_2 is the component product, and quantidade_kit is multiplied by
                    // the ordered kit quantity below.
                    List<ProdutoKit> _listaProdutoKit = _rmKitDAO.TodosRegistros(" WHERE pc.empresa_id= " + UteisEmpresa.IdEmpresa.ToString() + " and pk.produto_id = " + IdProdutoKit.ToString()).ToList();

                    foreach (ProdutoKit rmKitProduto in _listaProdutoKit)
                    {

                        // Reset for each component so no price or total carries over from the
                        // previous component.
                        decimal _PrecoVenda = 0.00M;
                        decimal _PrecoVendaSugerido = 0.00M;
                        decimal _Total = 0.00M;
                        decimal _Taxa = 0.00M;
                        decimal _TotalFinal = 0.00M;

                        // Loads the component into rmProduto and refreshes TipoPreco and
                        // IdTabelPreco before the price rules below read them.
                        DadosProduto(rmKitProduto.produto_id_2);
                        CarregaDadosTipoVenda(IdTipoVenda);

                        OrcamentoItem rmOrcamentoItem = new OrcamentoItem();

                        rmOrcamentoItem.produto_id = rmKitProduto.produto_id_2;
                        rmOrcamentoItem.orcamento_id = IdOrcamento;
                        rmOrcamentoItem.preco_custo = rmProduto.ProdutoCusto.custo_fornecedor1;
                        // This preco_venda is overwritten further down; only preco_custo keeps the
                        // value set here.
                        rmOrcamentoItem.preco_venda = rmProduto.ProdutoCusto.preco_venda;

                        // With "S" the component uses its own price column chosen by TipoPreco:
                        // "1" to "5" map to preco_venda through preco_venda5 for both list and
                        // sold price. Any other TipoPreco leaves the list price at 0 and the sold
                        // price at preco_venda.
                        if (rmKitProduto.preco_venda_padrao == "S")
                        {
                            _PrecoVendaSugerido = rmProduto.ProdutoCusto.preco_venda;

                            if (TipoPreco == "1")
                            {
                                _PrecoVendaSugerido = rmProduto.ProdutoCusto.preco_venda;
                                _PrecoVenda = rmProduto.ProdutoCusto.preco_venda;
                            }
                            if (TipoPreco == "2")
                            {
                                _PrecoVendaSugerido = rmProduto.ProdutoCusto.preco_venda2;
                                _PrecoVenda = rmProduto.ProdutoCusto.preco_venda2;
                            }
                            if (TipoPreco == "3")
                            {
                                _PrecoVendaSugerido = rmProduto.ProdutoCusto.preco_venda3;
                                _PrecoVenda = rmProduto.ProdutoCusto.preco_venda3;
                            }
                            if (TipoPreco == "4")
                            {
                                _PrecoVendaSugerido = rmProduto.ProdutoCusto.preco_venda4;
                                _PrecoVenda = rmProduto.ProdutoCusto.preco_venda4;
                            }
                            if (TipoPreco == "5")
                            {
                                _PrecoVendaSugerido = rmProduto.ProdutoCusto.preco_venda5;
                                _PrecoVenda = rmProduto.ProdutoCusto.preco_venda5;
                            }
                        }
                        else if (rmKitProduto.preco_venda_padrao == "N")
                        {
                            // With "N" only the sold price is set, to the kit's fixed
                            // preco_venda_kit, and the list price stays 0. Any other flag value
                            // leaves both at 0 unless the empty-TipoPreco rule below applies.
                            _PrecoVendaSugerido = rmKitProduto.preco_venda_kit;
                        }

                        // An empty TipoPreco overrides both prices, whatever the flag, with
                        // preco_venda raised by the price table percentage. Example: preco_venda
                        // 10.00 and a percentage of 20 give 10 + (10 × 20 / 100) = 12.00; a table
                        // that is not found returns 0, giving 10.00.
                        if (TipoPreco == "")
                        {
                            decimal _Percentual = BuscaTabelaPreco(IdTabelPreco);

                            _PrecoVendaSugerido = _PrecoVenda = (rmProduto.ProdutoCusto.preco_venda + ((rmProduto.ProdutoCusto.preco_venda * _Percentual) / 100));
                        }

                        rmOrcamentoItem.preco_venda = _PrecoVenda;
                        rmOrcamentoItem.preco_vendido = _PrecoVendaSugerido;
                        // Amount per kit times kits ordered: 2 kits of a component with
                        // quantidade_kit 3 give 6 units.
                        rmOrcamentoItem.quantidade = Quantidade * rmKitProduto.quantidade_kit;

                        // The gross total uses the sold price; continuing the example, 6 units at
                        // 12.00 give 72.00.
                        _Total = rmOrcamentoItem.quantidade * _PrecoVendaSugerido;

                        // The same Percentual is applied to every component, as an increase or a
                        // discount depending on Tipo.
                        _Taxa = UteisForms.calculaValor(_Total, Percentual);

                        // Tipo "A" adds the computed amount as an increase, and "D" below
                        // subtracts it as a discount. Any other Tipo leaves total_item at 0 and
                        // the increase and discount fields as the new item holds them.
                        if (Tipo == "A")
                        {
                            rmOrcamentoItem.percentual_desconto = 0;
                            rmOrcamentoItem.percentual_acrescimo = Percentual;
                            rmOrcamentoItem.acrescimos = _Taxa;
                            rmOrcamentoItem.descontos = 0;
                            _TotalFinal = _Total + _Taxa;
                        }

                        if (Tipo == "D")
                        {
                            rmOrcamentoItem.percentual_acrescimo = 0;
                            rmOrcamentoItem.percentual_desconto = Percentual;
                            rmOrcamentoItem.acrescimos = 0;
                            rmOrcamentoItem.descontos = _Taxa;
                            _TotalFinal = _Total - _Taxa;
                        }

                        rmOrcamentoItem.total_item = _TotalFinal;
                        rmOrcamentoItem.observacao = Observacao;
                        rmOrcamentoItem.data_validade = DataValidade;
                        rmOrcamentoItem.reservar_estoque = ReservarEstoque;

                        // Each flag set to "S" adds a "+" reservation of the kit quantity passed
                        // in (Quantidade), not of the expanded item quantity, so when both flags
                        // are "S" the reservation is added twice.
                        if (ReservarEstoqueAnterior == "S")
                        {
                            int _localEstoque = Convert.ToInt32(ConfiguracaoSistema.IdLocalEstoqueOrcamento);
                            int _idProduto = rmOrcamentoItem.produto_id;
                            GeraReservaEstoque("+", Quantidade, _idProduto, _localEstoque);
                        }


                        if (ReservarEstoque == "S")
                        {
                            int _localEstoque = Convert.ToInt32(ConfiguracaoSistema.IdLocalEstoqueOrcamento);
                            int _idProduto = rmOrcamentoItem.produto_id;
                            GeraReservaEstoque("+", Quantidade, _idProduto, _localEstoque);
                        }

                        // Inserted inside SalvaNotaKit's transaction through the DAO that method
                        // created.
                        rmOrcamentoItemDAO.InserirRegistro(rmOrcamentoItem, tran);
                    }

                }
            }
            catch (Exception ex)
            {
                _retorno = false;
                throw ex;
            }

            return _retorno;

        }//fim SalvarRegistroItemKit


        /// <summary>
        /// Carrega os dados do produto para o orçamentos kit.
        /// </summary>
        private void DadosProduto(int IdProduto)
        {
            try
            {

                ConexaoSql _ConexaoSql = new ConexaoSql();
                using (SqlConnection _conn = _ConexaoSql.Open())
                {
                    ProdutoDAO _dao = new ProdutoDAO(_conn);
                    // Looks the component up by produto_id for the current company and stores it
                    // in rmProduto.
                    rmProduto = _dao.LocalizarRegistro(IdProduto.ToString(), "produto_id", null, UteisEmpresa.IdEmpresa, false);

                }
                _ConexaoSql.Close();
            }
            catch (Exception ex)
            {
                // Errors are only displayed. rmProduto then keeps whatever the previous lookup
                // stored, or null, and SalvarRegistroItemKit prices the item from that.
                MessageBox.Show("Erro :  " + ex.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }//Fim DadosProduto

        /// <summary>
        /// Grava nota e dê seus itens no orçamento.
        /// </summary>
        public bool SalvaNota(Orcamento model, OrcamentoItem modelItem, string _acao, string _acaoItem, string NomeForm, string ReservarEstoqueAnterior, decimal QuantidadeAnterior)
        {
            bool _retorno = true;
            try
            {
                conexaoSQL = new ConexaoSql();
                using (conn = conexaoSQL.Open())
                {
                    rmOrcamentoDAO = new OrcamentoDAO(conn);
                    rmOrcamentoItemDAO = new OrcamentoItemDAO(conn);
                    // Only this method and EstornarReserva assign rmUteisEstoque, which the
                    // reservation calls in SalvarRegistroItem rely on.
                    rmUteisEstoque = new UteisEstoque(conn);

                    tran = conn.BeginTransaction();

                    if (_acao == "Incluir")
                    {
                        _retorno = SalvarCabecalho(model, "N", NomeForm);

                        if (_retorno == true)
                        {
                            // The new header id is copied to the item before it is saved; on the
                            // other path the caller must already have set modelItem.orcamento_id.
                            modelItem.orcamento_id = model.orcamento_id;

                            if (SalvarRegistroItem(modelItem, _acaoItem, ReservarEstoqueAnterior, QuantidadeAnterior) == false) return false;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (SalvarRegistroItem(modelItem, _acaoItem, ReservarEstoqueAnterior, QuantidadeAnterior) == false) return false;
                    }

                    // Reached only when every step returned true. Unlike SalvaNotaKit, no success
                    // message is shown here.
                    tran.Commit();

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return _retorno;

        }//Fim SalvaNota

        /// <summary>
        /// Retorna boleano se houver erro no processo de registro.
        /// </summary>
        private bool SalvarRegistroItem(OrcamentoItem modelItem, string _acaoItem, string ReservarEstoqueAnterior, decimal QuantidadeAnterior)
        {
            bool _retorno = true;

            // "Incluir" reserves the item's own quantity when reservar_estoque is "S", then
            // inserts the item, all inside the caller's transaction.
            if (_acaoItem == "Incluir")
            {
                #region Alterar Estoque

                if (modelItem.reservar_estoque == "S")
                {
                    int _localEstoque = Convert.ToInt32(ConfiguracaoSistema.IdLocalEstoqueOrcamento);
                    int _idProduto = modelItem.produto_id;
                    GeraReservaEstoque("+", modelItem.quantidade, _idProduto, _localEstoque);
                }

                #endregion


                rmOrcamentoItemDAO.InserirRegistro(modelItem, tran);

                return _retorno;
            }

            // "Alterar" releases the old reservation before making the new one. Example: 5 units
            // previously reserved and 3 now gives "-" 5 then "+" 3, a net change of −2.
            if (_acaoItem == "Alterar")
            {
                #region Alterar Estoque

                if (ReservarEstoqueAnterior == "S")
                {
                    int _localEstoque = Convert.ToInt32(ConfiguracaoSistema.IdLocalEstoqueOrcamento);
                    int _idProduto = modelItem.produto_id;
                    // The release calls rmUteisEstoque directly, which is the same call
                    // GeraReservaEstoque makes.
                    rmUteisEstoque.reservaEstoque("-", QuantidadeAnterior, _idProduto, _localEstoque, tran);
                }

                if (modelItem.reservar_estoque == "S")
                {
                    int _localEstoque = Convert.ToInt32(ConfiguracaoSistema.IdLocalEstoqueOrcamento);
                    int _idProduto = modelItem.produto_id;
                    GeraReservaEstoque("+", modelItem.quantidade, _idProduto, _localEstoque);
                }

                #endregion

                rmOrcamentoItemDAO.AtualizarRegistro(modelItem, tran);
            }

            // An _acaoItem other than the two handled values writes nothing and still returns
            // true.
            return _retorno;

        }//fim SalvarRegistroItem

        /// <summary>
        /// Retorna boleano se houver erro no processo de registro.
        /// </summary>
        private bool SalvarCabecalho(Orcamento model, string StatusOrcamento, string NomeForm)
        {
            bool _retorno = true;

            try
            {

                // The insert joins the caller's transaction. The audit call below receives no
                // transaction argument.
                rmOrcamentoDAO.InserirRegistro(model, tran);
                // model.orcamento_id is read after the insert, so the audit text carries the id
                // the DAO left on the model.
                AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Orçamento", "Inseriu o registro : " + model.orcamento_id.ToString() + " Vendedor : " + model.NomeVendedor, NomeForm, "1", UteisEmpresa.IdEmpresa);

                // Static, so every instance sees this id; SalvaNotaKit reads it when it adds items
                // to an existing quote.
                orcamento_id = model.orcamento_id;
            }
            catch (Exception ex)
            {
                _retorno = false;
                throw ex;
            }

            return _retorno;
        }

        /// <summary>
        /// Carrega informações do orçamento.
        /// </summary>
        public DataTable CarregaOrcamentoItens(int IdOrcamento)
        {
            DataTable dt = null;

            try
            {
                using (SqlConnection _conn = new ConexaoSql().Open())
                {
                    OrcamentoItemDAO _dao = new OrcamentoItemDAO(_conn);
                    // The returned DataTable holds the item rows for the quote and stays usable
                    // after the connection closes.
                    dt = _dao.carragaItens(IdOrcamento);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return dt;
        }

        /// <summary>
        /// Localiza item referente ao orçamento passado.
        /// </summary>
        public OrcamentoItem CarregaItens(int IdOrcamentoItens)
        {
            OrcamentoItem rmOrcamentoItem = null;

            try
            {
                using (SqlConnection _conn = new ConexaoSql().Open())
                {
                    OrcamentoItemDAO _dao = new OrcamentoItemDAO(_conn);

                    // Looks up a single item by the item's own id, not by the quote id.
                    rmOrcamentoItem = _dao.LocalizarRegistro(IdOrcamentoItens);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return rmOrcamentoItem;
        }

        /// <summary>
        /// Retorna boleano se excluir registro item.
        /// </summary>
        public bool ExcluirItem(OrcamentoItem model, string NomeForm, int IdSupervisor)
        {
            bool _retorno = true;
            try
            {
                conexaoSQL = new ConexaoSql();
                using (conn = conexaoSQL.Open())
                {
                    rmOrcamentoDAO = new OrcamentoDAO(conn);
                    rmOrcamentoItemDAO = new OrcamentoItemDAO(conn);

                    // The item delete runs in its own transaction on this method's connection.
                    tran = conn.BeginTransaction();

                    rmOrcamentoItemDAO.ExcluirRegistro(model, tran);

                    // Commit comes before the audit and message, so the item stays deleted even if
                    // the audit write then throws.
                    tran.Commit();

                    // Records the supervisor id supplied, along with the quote and product ids of
                    // the removed item.
                    AuditoriaDAO.InsereRegistro(IdSupervisor, UteisForms.DataServidor(), "Orçamento", "Excluir o registro : " + model.orcamento_id.ToString() + " produto : " + model.produto_id.ToString(), NomeForm, "2", UteisEmpresa.IdEmpresa);

                    MessageBox.Show("Item excluído com sucesso! ",
                    "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return _retorno;

        }//Fim ExcluirItem

        /// <summary>
        /// Carrega Produto do Estoque.
        /// </summary>
        public DataTable CarregaProdutoEstoque(int IdProduto, int idLocalEstoque)
        {
            DataTable dt = null;

            try
            {
                using (SqlConnection _conn = new ConexaoSql().Open())
                {
                    ProdutoEstoqueDAO _dao = new ProdutoEstoqueDAO(_conn);
                    // Stock rows for one product in one stock location.
                    dt = _dao.getDataTable(IdProduto, idLocalEstoque);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return dt;
        }

        /// <summary>
        /// Carrega pessoa cliente ou vendedor.
        /// </summary>
        public Orcamento BuscaPessoa(int IdPessoa, string Tipo)
        {
            Orcamento rmOrcamento = null;

            try
            {
                ConexaoSql _ConexaoSql = new ConexaoSql();
                using (SqlConnection _conn = _ConexaoSql.Open())
                {
                    OrcamentoDAO _dao = new OrcamentoDAO(_conn);

                    // Tipo "C" restricts the search to clients and "V" to sellers with an extra
                    // SQL condition; any other value returns null without querying.
                    if (Tipo == "C")
                    {
                        rmOrcamento = _dao.LocalizarPessoa(IdPessoa, " AND P.Tipo_Cliente = 'S' ");
                    }
                    if (Tipo == "V")
                    {
                        rmOrcamento = _dao.LocalizarPessoa(IdPessoa, " AND P.tipo_vendedor = 'S'  ");
                    }
                    _ConexaoSql.Close();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return rmOrcamento;
        }

        /// <summary>
        /// Carre gaProduto Validade.
        /// </summary>
        public DataTable CarregaProdutoValidade(int IdProduto)
        {
            DataTable dt = null;

            try
            {
                using (SqlConnection _conn = new ConexaoSql().Open())
                {
                    ProdutoValidadeDAO _dao = new ProdutoValidadeDAO(_conn);
                    // Expiry rows are filtered by the current company as well as by the product.
                    dt = _dao.getDataTable(IdProduto, UteisEmpresa.IdEmpresa);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return dt;
        }

        /// <summary>
        /// Carrega informações do produto.
        /// </summary>
        public Produto BuscaProduto(string IdProduto, string Tipo)
        {
            Produto rmOrcamento = null;

            try
            {
                ConexaoSql _ConexaoSql = new ConexaoSql();
                using (SqlConnection _conn = _ConexaoSql.Open())
                {
                    ProdutoDAO _dao = new ProdutoDAO(_conn);

                    // Tipo "C" searches the same text as produto_id and "E" as ean_principal; any
                    // other value returns null without querying.
                    if (Tipo == "C")
                    {
                        rmOrcamento = _dao.LocalizarRegistro(IdProduto, "produto_id", null, UteisEmpresa.IdEmpresa, true);
                    }
                    if (Tipo == "E")
                    {
                        rmOrcamento = _dao.LocalizarRegistro(IdProduto, "ean_principal", null, UteisEmpresa.IdEmpresa, true);
                    }
                    _ConexaoSql.Close();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return rmOrcamento;
        }

        /// <summary>
        /// Retorna a porcentagem referente ao id da tabela de preco.
        /// </summary>
        public decimal BuscaTabelaPreco(int TabelaPreco)
        {
            decimal valor = 0.00M;

            try
            {
                ConexaoSql _ConexaoSql = new ConexaoSql();
                using (SqlConnection _conn = _ConexaoSql.Open())
                {
                    TabelaPrecoDAO _dao = new TabelaPrecoDAO(_conn);
                    TabelaPreco _model = null;

                    _model = _dao.LocalizarRegistro(TabelaPreco);
                    // A table that is not found yields 0, which leaves the base price unchanged
                    // when kit pricing applies it as a percentage.
                    if (_model != null)
                    {
                        valor = _model.percentual;
                    }

                    _ConexaoSql.Close();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return valor;
        }

        /// <summary>
        /// Retorna o máximo de estoque disponível referente a id do produto e id do estoque.
        /// </summary>
        public decimal BuscaEstoque(int IdProduto, int IdLocalEstoque)
        {
            decimal valor = 0.00M;

            try
            {
                ConexaoSql _ConexaoSql = new ConexaoSql();
                using (SqlConnection _conn = _ConexaoSql.Open())
                {
                    ProdutoEstoqueDAO _dao = new ProdutoEstoqueDAO(_conn);
                    ProdutoEstoque _model = null;

                    _model = _dao.LocalizarEstoque(IdProduto, IdLocalEstoque);
                    // A missing stock record yields 0, the same as an empty balance, so callers
                    // cannot tell the two cases apart.
                    if (_model != null)
                    {
                        valor = _model.SALDO;
                    }

                    _ConexaoSql.Close();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return valor;
        }

        /// <summary>
        /// Limpa as parcelas referente ao orçamento.
        /// </summary>
        public void ExcluiOrcamentoPagamento(int IdOrcamento)
        {
            try
            {
                ConexaoSql _ConexaoSql = new ConexaoSql();
                using (SqlConnection _conn = _ConexaoSql.Open())
                {
                    OrcamentoPagamentosDAO _dao = new OrcamentoPagamentosDAO(_conn);
                    OrcamentoPagamentos model = new OrcamentoPagamentos();

                    // Only IdOrcamento is set on the model; it is the key the DAO's delete
                    // receives to clear this quote's installments.
                    model.IdOrcamento = IdOrcamento;
                    _dao.ExcluirRegistro(model);
                    _ConexaoSql.Close();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Carrega parcelas referente ao orçamento.
        /// </summary>
        public DataTable CarregaOrcamentoForma(int IdOrcamento)
        {
            DataTable dt = null;

            try
            {
                using (SqlConnection _conn = new ConexaoSql().Open())
                {
                    OrcamentoPagamentosDAO _dao = new OrcamentoPagamentosDAO(_conn);

                    // Installment rows for the quote, as a disconnected DataTable.
                    dt = _dao.getDataTable(IdOrcamento);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return dt;
        }

        /// <summary>
        /// Insere novo registro de parcelas para o orçamento.
        /// </summary>
        public void SalvaOrcamentoPagamentos(OrcamentoPagamentos model, string NomeForm)
        {
            try
            {
                ConexaoSql _ConexaoSql = new ConexaoSql();
                using (SqlConnection _conn = _ConexaoSql.Open())
                {
                    OrcamentoPagamentosDAO _dao = new OrcamentoPagamentosDAO(_conn);
                    // Runs on its own connection with no transaction. The audit and message use
                    // model.IdOrcamentoPagamentos as it stands after the insert.
                    _dao.InserirRegistro(model);

                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Orçamentos - Pagamentos", "Inseriu o registro : " + model.IdOrcamentoPagamentos.ToString(), NomeForm, "1", UteisEmpresa.IdEmpresa);

                    MessageBox.Show("Orçamentos - Pagamentos : " + model.IdOrcamentoPagamentos.ToString() + " gerada com sucesso!",
                    "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                _ConexaoSql.Close();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Retorna informações da forma de pagamento referente ao id.
        /// </summary>
        public FormaPagamento LocalizarRegistroFormaPagamento(string Id)
        {
            FormaPagamento rmFormaPagamento = null;

            // Same guard as LocalizarRegistro: empty or rejected text returns null without
            // querying.
            if (Id == "") return rmFormaPagamento;

            try
            {

                if (UteisForms.ValidaConvertStringTOInt(Id) == true)
                {

                    ConexaoSql _ConexaoSql = new ConexaoSql();
                    using (SqlConnection _conn = _ConexaoSql.Open())
                    {
                        FormaPagamentoDAO _dao = new FormaPagamentoDAO(_conn);

                        rmFormaPagamento = _dao.LocalizarRegistro(int.Parse(Id));
                        _ConexaoSql.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return rmFormaPagamento;
        }

        /// <summary>
        /// Retorna informações da Condicao de pagamento referente ao id.
        /// </summary>
        public CondicaoPagamento LocalizarRegistroTipoPreco(string Id)
        {
            CondicaoPagamento rmCondicaoPagamento = null;

            // Reads a CondicaoPagamento by id; empty or rejected text returns null, as in
            // LocalizarRegistro.
            if (Id == "") return rmCondicaoPagamento;

            try
            {

                if (UteisForms.ValidaConvertStringTOInt(Id) == true)
                {

                    ConexaoSql _ConexaoSql = new ConexaoSql();
                    using (SqlConnection _conn = _ConexaoSql.Open())
                    {
                        CondicaoPagamentoDAO _dao = new CondicaoPagamentoDAO(_conn);

                        rmCondicaoPagamento = _dao.LocalizarRegistro(int.Parse(Id));
                        _ConexaoSql.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return rmCondicaoPagamento;
        }

        /// <summary>
        /// Estorna reserva para todos os itens do grid.
        /// </summary>
        public bool EstornarReserva(DataGridView gridOrcamentoItem)
        {
            bool _retorno = true;
            // A reversal keeps Tipo "+" and negates the quantity instead: a row with 4 units sends
            // "+" with −4.
            string Tipo = "+";
            int localEstoque = Convert.ToInt32(ConfiguracaoSistema.IdLocalEstoqueOrcamento);

            try
            {
                conexaoSQL = new ConexaoSql();
                using (conn = conexaoSQL.Open())
                {
                    rmOrcamentoDAO = new OrcamentoDAO(conn);
                    rmUteisEstoque = new UteisEstoque(conn);

                    // The reversals of all rows share one transaction committed after the loop, so
                    // an exception on any row leaves none committed.
                    tran = conn.BeginTransaction();

                    foreach (DataGridViewRow row in gridOrcamentoItem.Rows)
                    {
                        object quantidade = row.Cells["quantidade"].Value;
                        object idProduto = row.Cells["produto_id"].Value;

                        #region Alterar Estoque

                        // Rows not flagged "S" are skipped. A null value in this cell, or in
                        // quantidade or produto_id of a flagged row, throws and aborts the whole
                        // reversal.
                        if (row.Cells["reservar_estoque"].Value.ToString() == "S")
                        {
                            decimal _quantidade = Convert.ToDecimal(quantidade.ToString()) * (-1);
                            int _idProduto = Convert.ToInt32(idProduto.ToString());

                            GeraReservaEstoque(Tipo, _quantidade, _idProduto, localEstoque);
                        }

                        #endregion
                    }


                    tran.Commit();

                }
            }
            catch (Exception ex)
            {
                _retorno = false;
                throw ex;
            }

            return _retorno;
        }//Fim EstornarReserva

        /// <summary>
        /// Realiza a reserva dos itens.
        /// </summary>
        public void GeraReservaEstoque(string Tipo, decimal Quantidade, int IdProduto, int IdLocalEstoque)
        {
            try
            {
                // Reads the rmUteisEstoque and tran fields, so it belongs inside SalvaNota or
                // EstornarReserva after they assign both; at any other time it uses whatever those
                // fields hold.
                rmUteisEstoque.reservaEstoque(Tipo, Quantidade, IdProduto, IdLocalEstoque, tran);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }//Fim GeraReservaEstoque

        /// <summary>
        /// Carota informações do tipo de venda referente a id passado.
        /// </summary>
        public TipoVenda BuscaTipoVenda(int IdTipoVenda)
        {
            TipoVenda rmTipoVenda = null;

            try
            {
                ConexaoSql _ConexaoSql = new ConexaoSql();
                using (SqlConnection _conn = _ConexaoSql.Open())
                {
                    TipoVendaDAO _dao = new TipoVendaDAO(_conn);
                    // A null result here makes CarregaDadosTipoVenda keep its previous price
                    // fields.
                    rmTipoVenda = _dao.LocalizarRegistro(IdTipoVenda);
                    _ConexaoSql.Close();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return rmTipoVenda;
        }

        /// <summary>
        /// Localiza Codigo de Barras
        /// </summary>
        public int LocalizaEan(string Ean)
        {
            try
            {
                // Delegates to a static DAO method, so no connection is opened here; the product
                // id it returns is passed back unchanged.
                int _idProduto = ProdutoEanDao.LocalizaEan(Ean);

                return _idProduto;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }//fim LocalizaEan
        #endregion

    } //Fim da classe
}
