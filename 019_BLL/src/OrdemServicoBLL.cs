/*
 * Service-order business logic: it checks permissions, opens SQL connections, calls the order,
 * item, product, price-table and stock DAOs, writes audit entries and reports results in Windows
 * Forms message boxes. Saving an order or a kit goes through SalvaNota or SalvaNotaKit. Each opens
 * a connection, stores the DAOs and UteisEstoque in fields, begins a transaction in the tran
 * field, and then calls SalvarCabecalho and the item savers, which read those fields. Stock
 * reservations go through GeraReservaEstoque, so rmUteisEstoque and tran must first be set by one
 * of those entry points or by EstornarReserva. Lookups such as LocalizarRegistro, BuscaProduto and
 * BuscaTabelaPreco open and dispose their own connection.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using DB;
using POJOS;
using DAO;
using UTEIS;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace BLL
{
    public class OrdemServicoBLL
    {
        /// <summary>
        /// Transaction begun by EstornarReserva, SalvaNota, SalvaNotaKit and ExcluirItem.
        /// SalvarCabecalho, SalvarRegistroItem, the kit item insert and GeraReservaEstoque pass it
        /// to the DAOs, so they must run inside one of those calls.
        /// </summary>
        SqlTransaction tran;
        /// <summary>
        /// Connection opened by the same entry points inside a using block; it is disposed when
        /// that block ends, so the field is only usable during that call.
        /// </summary>
        SqlConnection conn;
        private ConexaoSql conexaoSQL = new ConexaoSql();
        /// <summary>
        /// Order and item DAOs created on the field connection by each save or delete call and
        /// reused by the private save helpers.
        /// </summary>
        private OrdemServicoDAO rmOrdemServicoDAO;
        private OrdemServicoItemDAO rmOrdemServicoItemDAO;
        private PermissaoNFEC rmPemissao = new PermissaoNFEC();
        /// <summary>
        /// Last product loaded by DadosProduto; SalvarRegistroItemKit reads it right after each
        /// call to price the current kit component.
        /// </summary>
        private Produto rmProduto;
        /// <summary>
        /// Stock reservation helper bound to the current connection; GeraReservaEstoque and the
        /// Alterar branch of SalvarRegistroItem use it.
        /// </summary>
        private UteisEstoque rmUteisEstoque;

        /// <summary>
        /// Price level and price-table id copied from the sale type by CarregaDadosTipoVenda. In
        /// kit pricing, "1" to "5" pick preco_venda to preco_venda5, and an empty value makes the
        /// price-table percentage apply. Both keep their last values when the sale type is not
        /// found.
        /// </summary>
        private string TipoPreco = "";
        private int IdTabelPreco;

        /// <summary>
        /// Static, so every instance shares it: SalvarCabecalho stores the id of the header it
        /// inserted here, and SalvaNotaKit uses it as the order id when _acao is not "Incluir".
        /// </summary>
        public static int ordem_servico_id {get;set;}
    
        /// <summary>
        /// Deletes a service order after the PDV permission check for "Ordem de Serviço - Excluir";
        /// a denied check returns false without any message. The audit text and message box put
        /// empresa_id in the description slot. Exceptions from the DAO or the audit call are
        /// rethrown to the caller.
        /// </summary>
        public bool ExcluirRegistro(OrdemServico model, string NomeForm)
        {
            bool Excluir = false;
            try
            {
                if (UteisForms.VerificarPermissao(ConfigFrenteCaixa.IdLogin, "Ordem de Serviço - Excluir", "PDV") == false)
                {
                    return false;
                }
                    using (SqlConnection conn = new ConexaoSql().Open())
                    {
                        Excluir = new OrdemServicoDAO(conn).ExcluirRegistro(model);
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "OrdemServico", "Excluir o registro : " + model.ordem_servico_id.ToString() + " com descrição : " + model.empresa_id.ToString(), NomeForm, "2", UteisEmpresa.IdEmpresa);
                        MessageBox.Show("Registro : " + model.ordem_servico_id.ToString() + " com descrição : " + model.empresa_id.ToString() + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    }
            }
            catch (Exception ex)
            {

                throw ex;
            }


            return Excluir;
        }
    
        /// <summary>
        /// Returns null for an empty Id and also when UteisForms.ValidaConvertStringTOInt rejects
        /// it, so no query runs for non-numeric input; otherwise the order is loaded on a
        /// connection that is disposed before returning.
        /// </summary>
        public OrdemServico LocalizarRegistro(string Id)
        {
            OrdemServico rmOrdemServico = null;
            if (Id == "")
            {
                return rmOrdemServico;
            }
            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    using (SqlConnection conn = new ConexaoSql().Open())
                    {
                        rmOrdemServico = new OrdemServicoDAO(conn).LocalizarRegistro(int.Parse(Id));
                    }
                }
            }
            catch (Exception ex)
            {

                throw ex;
            }

            return rmOrdemServico;
        }

        /// <summary>
        /// Reverses the stock reservations of the grid rows. For each row whose reservar_estoque
        /// cell is "S", the quantity is negated and passed with type "+" to GeraReservaEstoque, all
        /// inside one transaction committed after the loop. For example, a row with quantidade 4
        /// sends -4. The quantidade, produto_id and reservar_estoque cells must exist and hold
        /// convertible values, or the conversion throws and the exception is rethrown.
        /// </summary>
        public bool EstornarReserva(DataGridView gridOrcamentoItem)
        {
            bool EstornarReserva = true;
            string TipoEstorno = "+";
            // Every reversal targets the stock location set in
            // ConfiguracaoSistema.IdLocalEstoqueOrcamento.
            int IdLocalEstoque = Convert.ToInt32(ConfiguracaoSistema.IdLocalEstoqueOrcamento);
            try
            {
                conexaoSQL = new ConexaoSql();
                // The connection, DAO and stock helper are stored in fields because
                // GeraReservaEstoque reads rmUteisEstoque and tran from them.
                using (conn = conexaoSQL.Open())
                {
                    rmOrdemServicoDAO = new OrdemServicoDAO(conn);
                    rmUteisEstoque = new UteisEstoque(conn);
                    tran = conn.BeginTransaction();
                    foreach (DataGridViewRow linha in gridOrcamentoItem.Rows)
                    {
                        object Quantidade = linha.Cells["quantidade"].Value;
                        object ProdutoId = linha.Cells["produto_id"].Value;
                        if (linha.Cells["reservar_estoque"].Value.ToString() == "S")
                        {
                            decimal Qtd = Convert.ToDecimal(Quantidade.ToString()) * -1;
                            int IdProduto = Convert.ToInt32(ProdutoId.ToString());

                            GeraReservaEstoque(TipoEstorno, Qtd, IdProduto, IdLocalEstoque);
                        }
                    }
                    tran.Commit();
                }
            }
            catch (Exception ex)
            {

                EstornarReserva = false;
                throw ex;
            }

            return EstornarReserva;
        }

        /// <summary>
        /// Loads a sale type by id on its own connection; CarregaDadosTipoVenda calls it to get the
        /// price level and the price table.
        /// </summary>
        public TipoVenda BuscaTipoVenda(int IdTipoVenda)
        {
            TipoVenda rmTipoVenda = null;
            try
            {
                ConexaoSql conexao = new ConexaoSql();
                using (SqlConnection conn = conexao.Open())
                {
                    rmTipoVenda = new TipoVendaDAO(conn).LocalizarRegistro(IdTipoVenda);
                    conexao.Close();
                }
            }
            catch (Exception ex)
            {

                throw ex;
            }

            return rmTipoVenda;
        }

        /// <summary>
        /// Saves a kit into a service order inside one transaction. With _acao "Incluir" it inserts
        /// the header first and adds the kit's components to that order. Any other action adds them
        /// to the order in the static ordem_servico_id, so an earlier header insert must have set
        /// it. The success message appears only after the commit, and false is returned when the
        /// header or item step reports failure.
        /// </summary>
        public bool SalvaNotaKit(OrdemServico model, string _acao, string NomeForm, int IdProdutoKit, string Tipo, decimal Percentual, string Observacao, decimal Quantidade, DateTime? DataValidade, string ReservarEstoque, int IdTipoVenda, decimal QuantidadeAnterior, string ReservarEstoqueAnterior)
        {
            bool retorno = true;
            try
            {
                conexaoSQL = new ConexaoSql();
                using (conn = conexaoSQL.Open())
                {
                    rmOrdemServicoDAO = new OrdemServicoDAO(conn);
                    rmOrdemServicoItemDAO = new OrdemServicoItemDAO(conn);
                    rmUteisEstoque = new UteisEstoque(conn);
                    tran = conn.BeginTransaction();

                    if (_acao == "Incluir")
                    {
                        // After this call, model.ordem_servico_id is passed as the order id for
                        // the kit items.
                        retorno = SalvarCabecalho(model, "N", NomeForm);
                        if (retorno == true)
                        {
                            if (SalvarRegistroItemKit(IdProdutoKit, model.ordem_servico_id, Tipo, Percentual, Observacao, Quantidade, DataValidade, ReservarEstoque, IdTipoVenda, QuantidadeAnterior, ReservarEstoqueAnterior) == false)
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }

                    }
                    else
                    {
                        if (SalvarRegistroItemKit(IdProdutoKit, ordem_servico_id, Tipo, Percentual, Observacao, Quantidade, DataValidade, ReservarEstoque, IdTipoVenda, QuantidadeAnterior, ReservarEstoqueAnterior) == false)
                        {
                            return false;
                        }
                    }

                    tran.Commit();

                    MessageBox.Show("Operação realizada com sucesso! ", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

            }
            catch (Exception ex)
            {

                throw ex;
            }

            return retorno;
        }

        /// <summary>
        /// Copies tipo_preco and tabela_preco_id from the sale type into TipoPreco and
        /// IdTabelPreco. Errors are shown in a message box and not rethrown, so the fields then
        /// keep their earlier values.
        /// </summary>
        private void CarregaDadosTipoVenda(int IdTipoVenda)
        {
            try
            {
                TipoVenda model = BuscaTipoVenda(IdTipoVenda);
                if (model != null)
                {
                    TipoPreco = model.tipo_preco;
                    IdTabelPreco = model.tabela_preco_id;
                }
            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    
        /// <summary>
        /// Expands a kit into order items. It lists the ProdutoKit rows of IdProdutoKit for the
        /// current company and builds one OrdemServicoItem per component, priced from the component
        /// product and the sale type, with quantity Quantidade times quantidade_kit. Each item is
        /// inserted with the field transaction. Reservation calls are passed Quantidade, the number
        /// of kits.
        /// </summary>
        private bool SalvarRegistroItemKit(int IdProdutoKit, int IdOrcamento, string Tipo, decimal Percentual, string Observacao, decimal Quantidade, DateTime? DataValidade, string ReservarEstoque, int IdTipoVenda, decimal QuantidadeAnterior, string ReservarEstoqueAnterior)
        {
            bool retorno = true;
            try
            {
                conexaoSQL = new ConexaoSql();
                using (conn = conexaoSQL.Open())
                {
                    ProdutoKitDAO rmProdutoKitDAO = new ProdutoKitDAO(conn);
                    List<ProdutoKit> lista = rmProdutoKitDAO.TodosRegistros(" WHERE pc.empresa_id = " + UteisEmpresa.IdEmpresa + "  and pk.produto_id = " + IdProdutoKit).ToList();
                    foreach (var item in lista)
                    {
                        decimal PrecoVendaPadrao = 0;
                        decimal PrecoVendaUnitario = 0;
                        decimal TotalGeral = 0;
                        decimal PrecoTotalDesconto = 0;
                        decimal PrecoTotalAcrescimo = 0;

                        // Both calls refresh shared fields: DadosProduto sets rmProduto for this
                        // component, and CarregaDadosTipoVenda sets TipoPreco and IdTabelPreco,
                        // which the pricing below reads.
                        DadosProduto(item.produto_id_2);
                        CarregaDadosTipoVenda(IdTipoVenda);

                        OrdemServicoItem modelItem = new OrdemServicoItem();

                        modelItem.produto_id = item.produto_id_2;
                        modelItem.ordem_servico_id = IdOrcamento;
                        
                        // Without a product, cost and list price are zero and the item counts as a
                        // part ("P").
                        if (rmProduto != null)
                        {
                            modelItem.preco_custo = rmProduto.ProdutoCusto.custo_fornecedor1;
                            modelItem.preco_venda = rmProduto.ProdutoCusto.preco_venda;
                            // Products whose cod_tipo_produto_sped is "09" are recorded as
                            // services ("S"); all others as parts ("P").
                            if (rmProduto.cod_tipo_produto_sped == "09")
                            {
                                modelItem.peca_servico = "S";
                            }
                            else
                            {
                                modelItem.peca_servico = "P";
                            }
                        }
                        else
                        {
                            modelItem.preco_custo = 0;
                            modelItem.preco_venda = 0;
                            modelItem.peca_servico = "P";
                        }

                        // Components flagged preco_venda_padrao "S" take the product price for the
                        // sale type's level. "N" uses the price stored on the kit row, and
                        // PrecoVendaPadrao then stays 0 unless the table branch below runs.
                        if (item.preco_venda_padrao == "S")
                        {
                            PrecoVendaUnitario = rmProduto.ProdutoCusto.preco_venda;

                            if (TipoPreco == "1")
                            {
                                PrecoVendaUnitario = rmProduto.ProdutoCusto.preco_venda;
                                PrecoVendaPadrao = rmProduto.ProdutoCusto.preco_venda;
                            }
                            if (TipoPreco == "2")
                            {
                                PrecoVendaUnitario = rmProduto.ProdutoCusto.preco_venda2;
                                PrecoVendaPadrao = rmProduto.ProdutoCusto.preco_venda2;
                            }
                            if (TipoPreco == "3")
                            {
                                PrecoVendaUnitario = rmProduto.ProdutoCusto.preco_venda3;
                                PrecoVendaPadrao = rmProduto.ProdutoCusto.preco_venda3;
                            }
                            if (TipoPreco == "4")
                            {
                                PrecoVendaUnitario = rmProduto.ProdutoCusto.preco_venda4;
                                PrecoVendaPadrao = rmProduto.ProdutoCusto.preco_venda4;
                            }
                            if (TipoPreco == "5")
                            {
                                PrecoVendaUnitario = rmProduto.ProdutoCusto.preco_venda5;
                                PrecoVendaPadrao = rmProduto.ProdutoCusto.preco_venda5;
                            }
                        }
                        else if (item.preco_venda_padrao == "N")
                        {
                            PrecoVendaUnitario = item.preco_venda_kit;
                        }

                        // With no price level on the sale type, both prices become the product's
                        // preco_venda raised by the price table's percentage, overriding the
                        // choice above. Example: preco_venda 50 and percentual 10 give 50 + 50 *
                        // 10 / 100 = 55.
                        if (TipoPreco == "")
                        {
                            decimal TabPreco = BuscaTabelaPreco(IdTabelPreco);
                            PrecoVendaUnitario = PrecoVendaPadrao = rmProduto.ProdutoCusto.preco_venda + (rmProduto.ProdutoCusto.preco_venda * TabPreco / 100);
                        }

                        // Overwrites the preco_venda copied from the product above with the level
                        // price.
                        modelItem.preco_venda = PrecoVendaPadrao;
                        modelItem.preco_vendido = PrecoVendaUnitario;
                        // Example: 2 kits with quantidade_kit 3 give quantity 6; at a unit price
                        // of 55, TotalGeral is 330.
                        modelItem.quantidade = Quantidade * item.quantidade_kit;
                        TotalGeral = modelItem.quantidade * PrecoVendaUnitario;

                        // The adjustment amount comes from UteisForms.calculaValor on the gross
                        // total and Percentual. Tipo "A" adds it as a surcharge and leaves the
                        // discount fields at 0; Tipo "D" records it as a discount and subtracts
                        // it. Any other Tipo leaves total_item at 0.
                        PrecoTotalDesconto = UteisForms.calculaValor(TotalGeral, Percentual);

                        if (Tipo == "A")
                        {
                            modelItem.percentual_desconto = 0;
                            modelItem.valor_desconto = 0;
                            PrecoTotalAcrescimo = (TotalGeral + PrecoTotalDesconto);
                        }
                        if (Tipo == "D")
                        {
                            modelItem.percentual_desconto = Percentual;
                            modelItem.valor_desconto = PrecoTotalDesconto;
                            PrecoTotalAcrescimo = (TotalGeral - PrecoTotalDesconto);
                        }

                        modelItem.total_item = PrecoTotalAcrescimo;
                        modelItem.observacao = Observacao;
                        
                        modelItem.reservar_estoque = ReservarEstoque;

                        // Reservations go to the configured quote stock location through
                        // GeraReservaEstoque, which uses the field transaction.
                        if (ReservarEstoqueAnterior == "S")
                        {
                            int IdLocalEstoque = Convert.ToInt32(ConfiguracaoSistema.IdLocalEstoqueOrcamento);
                            int IdProduto = modelItem.produto_id;
                            GeraReservaEstoque("+", Quantidade, IdProduto, IdLocalEstoque);
                        }

                        if (ReservarEstoque == "S")
                        {
                            int IdLocalEstoque = Convert.ToInt32(ConfiguracaoSistema.IdLocalEstoqueOrcamento);
                            int IdProduto = modelItem.produto_id;
                            
                            GeraReservaEstoque("+", Quantidade, IdProduto, IdLocalEstoque);
                        }

                        // Inserted with the field transaction, so the item persists only when the
                        // caller commits.
                        rmOrdemServicoItemDAO.InserirRegistro(modelItem, tran);
                    }

                }
                
            }
            catch (Exception ex)
            {

                retorno = false;
                throw ex;
            }
            
            return retorno;
        }

        /// <summary>
        /// Forwards to UteisEstoque.reservaEstoque with the field transaction. rmUteisEstoque and
        /// tran must have been set earlier in the same entry-point call.
        /// </summary>
        public void GeraReservaEstoque(string Tipo, decimal Quantidade, int IdProduto, int IdLocalEstoque)
        {
            try
            {

              rmUteisEstoque.reservaEstoque(Tipo, Quantidade, IdProduto, IdLocalEstoque, tran);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// Loads the product by produto_id for the current company into rmProduto; the last
        /// argument is false here, while BuscaProduto passes true. Errors are shown and swallowed,
        /// leaving rmProduto with its previous value.
        /// </summary>
        private void DadosProduto(int IdProduto)
        {
            try
            {
                ConexaoSql conexao = new ConexaoSql();
                using (SqlConnection conn = conexao.Open())
                {
                    ProdutoDAO ProdutoDAO = new ProdutoDAO(conn);

                    rmProduto = ProdutoDAO.LocalizarRegistro(IdProduto.ToString(), "produto_id", null, UteisEmpresa.IdEmpresa, false);

                }

                conexao.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erro :  " + ex.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Saves one service-order item inside one transaction. With _acao "Incluir" it inserts the
        /// header first and copies model.ordem_servico_id into the item; otherwise only the item is
        /// saved, so modelItem must already carry its order id. _acaoItem chooses insert or update
        /// in SalvarRegistroItem, while ReservarEstoqueAnterior and QuantidadeAnterior describe the
        /// reservation being replaced.
        /// </summary>
        public bool SalvaNota(OrdemServico model, OrdemServicoItem modelItem, string _acao, string _acaoItem, string NomeForm, string ReservarEstoqueAnterior, decimal QuantidadeAnterior)
        {
            bool retorno = true;
            try
            {
                conexaoSQL = new ConexaoSql();
                using (conn = conexaoSQL.Open())
                {
                    rmOrdemServicoDAO = new OrdemServicoDAO(conn);
                    rmOrdemServicoItemDAO = new OrdemServicoItemDAO(conn);
                    rmUteisEstoque = new UteisEstoque(conn);

                    tran = conn.BeginTransaction();

                    if (_acao == "Incluir")
                    {
                        retorno = SalvarCabecalho(model, "N", NomeForm);
                        if (retorno == true)
                        {
                            modelItem.ordem_servico_id = model.ordem_servico_id;
                            if (SalvarRegistroItem(modelItem, _acaoItem, ReservarEstoqueAnterior, QuantidadeAnterior) == false)
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (SalvarRegistroItem(modelItem, _acaoItem, ReservarEstoqueAnterior, QuantidadeAnterior) == false)
                        {
                            return false;
                        }
                    }

                    tran.Commit();

                }
            }
            catch (Exception ex)
            {

                throw ex;
            }

            return retorno;
        }
        /// <summary>
        /// Adjusts reservations before writing the item. "Incluir" reserves modelItem.quantidade
        /// when reservar_estoque is "S", then inserts. "Alterar" releases the previous reservation
        /// with "-", reserves the new quantity, then updates. Example: 5 reserved before and 3 now
        /// gives -5 then +3, a net -2. Any other _acaoItem does nothing and returns true.
        /// </summary>
        private bool SalvarRegistroItem(OrdemServicoItem modelItem, string _acaoItem, string ReservarEstoqueAnterior, decimal QuantidadeAnterior)
        {
            bool retorno = true;

            if (_acaoItem == "Incluir")
            {
                if (modelItem.reservar_estoque == "S")
                {
                    int IdLocalEstoque = Convert.ToInt32(ConfiguracaoSistema.IdLocalEstoqueOrcamento);
                    int IdProduto = modelItem.produto_id;

                    GeraReservaEstoque("+", modelItem.quantidade, IdProduto, IdLocalEstoque);
                }

                rmOrdemServicoItemDAO.InserirRegistro(modelItem, tran);
            }
            else if (_acaoItem == "Alterar")
            {
                if (ReservarEstoqueAnterior == "S")
                {
                    int IdLocalEstoque = Convert.ToInt32(ConfiguracaoSistema.IdLocalEstoqueOrcamento);
                    int IdProduto = modelItem.produto_id;
                    rmUteisEstoque.reservaEstoque("-", QuantidadeAnterior, IdProduto, IdLocalEstoque, tran);
                }
                if (modelItem.reservar_estoque == "S")
                {
                    int IdLocalEstoque = Convert.ToInt32(ConfiguracaoSistema.IdLocalEstoqueOrcamento);
                    int IdProduto = modelItem.produto_id;

                    GeraReservaEstoque("+", modelItem.quantidade, IdProduto, IdLocalEstoque);
                }
                rmOrdemServicoItemDAO.AtualizarRegistro(modelItem, tran);
            }

            return retorno;
        }
        /// <summary>
        /// Inserts the header with the field transaction, writes an audit entry, and stores the
        /// header id in the static ordem_servico_id for later kit saves.
        /// </summary>
        private bool SalvarCabecalho(OrdemServico model, string StatusOrcamento, string NomeForm)
        {
            bool retorno = true;
            try
            {
                rmOrdemServicoDAO.InserirRegistro(model, tran);
                AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "ordem_servico", "Inseriu o registro : " + model.ordem_servico_id.ToString() + " Vendedor : " + model.nome_cliente, NomeForm, "1", UteisEmpresa.IdEmpresa);
                ordem_servico_id = model.ordem_servico_id;
            }
            catch (Exception ex)
            {

                retorno = false;
                throw ex;
            }

            return retorno;
        }

        /// <summary>
        /// Loads the quote items as a DataTable through OrcamentoItemDAO on its own connection.
        /// </summary>
        public DataTable CarregaOrcamentoItens(int IdOrcamento)
        {
            DataTable rmOrcamentoItems = null;
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    rmOrcamentoItems = new OrcamentoItemDAO(conn).carragaItens(IdOrcamento);
                }
            }
            catch (Exception ex)
            {

                throw ex;
            }

            return rmOrcamentoItems;
        }

        /// <summary>
        /// Loads one service-order item by its id on its own connection.
        /// </summary>
        public OrdemServicoItem CarregaItens(int Id)
        {
            OrdemServicoItem rmOrdemServicoItem = null;
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    rmOrdemServicoItem = new OrdemServicoItemDAO(conn).LocalizarRegistro(Id);
                }
            }
            catch (Exception ex)
            {

                throw ex;
            }

            return rmOrdemServicoItem;
        }

        /// <summary>
        /// Deletes an item after the PDV permission check for "Ordem de Serviço - Excluir Item"; a
        /// denied check returns false without a message. The delete runs in its own transaction,
        /// and the audit entry and message follow the commit.
        /// </summary>
        public bool ExcluirItem(OrdemServicoItem model, string NomeForm)
        {
            bool Excluido = true;
            try
            {
                Excluido = UteisForms.VerificarPermissao(ConfigFrenteCaixa.IdLogin, "Ordem de Serviço - Excluir Item", "PDV");
                if (Excluido == false)
                {
                    return false;
                }
                conexaoSQL = new ConexaoSql();
                using (conn = conexaoSQL.Open())
                {
                    rmOrdemServicoDAO = new OrdemServicoDAO(conn);
                    rmOrdemServicoItemDAO = new OrdemServicoItemDAO(conn);

                    tran = conn.BeginTransaction();
                    rmOrdemServicoItemDAO.ExcluirRegistro(model, tran);
                    tran.Commit();

                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Ordem Serviço", "Excluir o registro : " + model.ordem_servico_item_id.ToString() + " produto : " + model.produto_id.ToString(), NomeForm, "2", UteisEmpresa.IdEmpresa);
                    MessageBox.Show("Item excluído com sucesso! ", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {

                throw ex;
            }

            return Excluido;


        }

        /// <summary>
        /// Returns whatever ProdutoEanDao.LocalizaEan gives for the barcode; exceptions are
        /// rethrown.
        /// </summary>
        public int LocalizaEan(string Ean)
        {
            try
            {
                return ProdutoEanDao.LocalizaEan(Ean);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// Tipo "C" looks up the product by produto_id and "E" by ean_principal, both for the
        /// current company; any other Tipo returns null.
        /// </summary>
        public Produto BuscaProduto(string IdProduto, string Tipo)
        {
            Produto rmProduto = null;
            try
            {
                ConexaoSql conexao = new ConexaoSql();
                using (SqlConnection conn = conexao.Open())
                {
                    ProdutoDAO ProdutoDAO = new ProdutoDAO(conn);

                    if (Tipo == "C")
                    {
                        rmProduto = ProdutoDAO.LocalizarRegistro(IdProduto, "produto_id", null, UteisEmpresa.IdEmpresa, true);

                    }
                    if (Tipo == "E")
                    {
                        rmProduto = ProdutoDAO.LocalizarRegistro(IdProduto, "ean_principal", null, UteisEmpresa.IdEmpresa, true);
                    }

                    conexao.Close();
                }

            }
            catch (Exception ex)
            {

                throw ex;
            }

            return rmProduto;
        }

        /// <summary>
        /// Returns the price table's percentual, or 0 when the table is not found; kit pricing adds
        /// this percentage to preco_venda.
        /// </summary>
        public decimal BuscaTabelaPreco(int TabelaPreco)
        {
            decimal val = 0;
            try
            {
                ConexaoSql conexao = new ConexaoSql();
                using (SqlConnection conn = conexao.Open())
                {
                    TabelaPrecoDAO PrecoDAO = new TabelaPrecoDAO(conn);
                    TabelaPreco rmTabelaPreco = null;
                    rmTabelaPreco = PrecoDAO.LocalizarRegistro(TabelaPreco);

                    if (rmTabelaPreco != null)
                    {
                        val = rmTabelaPreco.percentual;
                    }

                    conexao.Close();
                }

            }
            catch (Exception ex)
            {

                throw ex;
            }

            return val;
        }

        /// <summary>
        /// Returns the SALDO of the product at the given stock location, or 0 when no stock row is
        /// found.
        /// </summary>
        public decimal BuscaEstoque(int IdProduto, int IdLocalEstoque)
        {
            decimal val = 0;
            try
            {
                ConexaoSql conexao = new ConexaoSql();
                using (SqlConnection conn = conexao.Open())
                {
                    ProdutoEstoqueDAO PrecoDAO = new ProdutoEstoqueDAO(conn);
                    ProdutoEstoque rmTabelaPreco = null;
                    rmTabelaPreco = PrecoDAO.LocalizarEstoque(IdProduto, IdLocalEstoque);

                    if (rmTabelaPreco != null)
                    {
                        val = rmTabelaPreco.SALDO;
                    }

                    conexao.Close();
                }

            }
            catch (Exception ex)
            {

                throw ex;
            }

            return val;
        }

        /// <summary>
        /// Loads a person into an OrdemServico, filtering by role: "C" clients, "V" sellers, "T"
        /// technicians; any other Tipo returns null.
        /// </summary>
        public OrdemServico BuscaPessoa(int IdPessoa, string Tipo)
        {
            OrdemServico rmPessoa = null;
            try
            {
                ConexaoSql conexao = new ConexaoSql();
                using (SqlConnection conn = conexao.Open())
                {
                    OrdemServicoDAO OrcamentoDAO = new OrdemServicoDAO(conn);
                    if (Tipo == "C")
                    {
                        rmPessoa = OrcamentoDAO.LocalizarPessoa(IdPessoa, " AND P.Tipo_Cliente = 'S' ");
                    }
                    if (Tipo == "V")
                    {
                        rmPessoa = OrcamentoDAO.LocalizarPessoa(IdPessoa, " AND P.tipo_vendedor = 'S'  ");
                    }
                    if (Tipo == "T")
                    {
                        rmPessoa = OrcamentoDAO.LocalizarPessoa(IdPessoa, " AND P.tipo_tecnico = 'S'  ");
                    }



                    conexao.Close();
                }

            }
            catch (Exception ex)
            {

                throw ex;
            }

            return rmPessoa;
        }
        /// <summary>
        /// Uses the same "C" and "V" role filters as BuscaPessoa but returns address data as a
        /// PreVenda; "T" and other values return null.
        /// </summary>
        public PreVenda BuscaPessoaEndereco(int IdPessoa, string Tipo)
        {
            PreVenda rmPessoa = null;
            try
            {
                ConexaoSql conexao = new ConexaoSql();
                using (SqlConnection conn = conexao.Open())
                {
                    OrdemServicoDAO OrcamentoDAO = new OrdemServicoDAO(conn);
                    if (Tipo == "C")
                    {
                        rmPessoa = OrcamentoDAO.LocalizarPessoaEndereco(IdPessoa, " AND P.Tipo_Cliente = 'S' ");
                    }
                    if (Tipo == "V")
                    {
                        rmPessoa = OrcamentoDAO.LocalizarPessoaEndereco(IdPessoa, " AND P.tipo_vendedor = 'S'  ");
                    }


                    conexao.Close();
                }

            }
            catch (Exception ex)
            {

                throw ex;
            }

            return rmPessoa;
        }

        /// <summary>
        /// Deletes a header like ExcluirRegistro, but with no permission check and with only the id
        /// in the audit text and the message.
        /// </summary>
        public bool ExcluirRegistroCabecalhoSemItens(OrdemServico model, string NomeForm)
        {
            bool Excluir = false;
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    Excluir = new OrdemServicoDAO(conn).ExcluirRegistro(model);
                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Ordem Servico", "Excluir o registro : " + model.ordem_servico_id.ToString(), NomeForm, "2", UteisEmpresa.IdEmpresa);
                    MessageBox.Show("Registro : " + model.ordem_servico_id.ToString() + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);

                }
            }
            catch (Exception ex)
            {

                throw ex;
            }


            return Excluir;
        }

        /// <summary>
        /// Returns false when no form is given or UteisForms.campoObrigatorio rejects it; the model
        /// is not inspected.
        /// </summary>
        public bool ValidaSalvar(OrdemServico model, Form NomeForm)
        {
            if (NomeForm == null)
            {
                return false;
            }
            if (UteisForms.campoObrigatorio(NomeForm) == false)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Does nothing; each connection is already disposed by its using block.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
