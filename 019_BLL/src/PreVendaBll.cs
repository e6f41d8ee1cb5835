/*
 * Holds the business operations for a pre-sale: its header, items, kit items, stock grade rows,
 * payments, stock reservations and the lookups its screens need. Most public methods open their
 * own connection through ConexaoSql, call one DAO and then dispose the connection. The saving
 * paths are different. SalvaNota, SalvaNotaKit, EstornarReserva and ExcluirItem open a connection
 * and begin a transaction, and they keep both in the instance fields conn and tran. The private
 * helpers SalvarCabecalho, SalvarRegistroItem, SalvarProdutoGrade, SalvarRegistroItemKit and
 * GeraReservaEstoque then write through those fields, and the entry point commits only after every
 * helper has returned.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using DAO;
using DB;
using POJOS;
using System.Windows.Forms;
using UTEIS;

namespace BLL
{
    /// <summary>
    /// An instance keeps state between calls: the shared connection and transaction, the DAOs bound
    /// to that connection, and the last product and sale type loaded. Two operations running at
    /// once on one instance would overwrite each other's conn and tran.
    /// </summary>
    public class PreVendaBll
    {
        /// <summary>
        /// Static, so every instance shares it. SalvarCabecalho sets it only when a header is
        /// inserted, so it holds the id of the last pre-sale inserted in the process.
        /// </summary>
        public static int pre_venda_id { get; set; }

        //
        // Summary:
        //     conexao com o Banco de Dados
        ConexaoSql conexaoSQL = new ConexaoSql();

        //
        // Summary:
        //     variavel para realizar a transição com o Banco de Dados
        SqlTransaction tran;

        //
        // Summary:
        //     Variavel para realizar a conexão com o Banco de Dados
        SqlConnection conn;

        //
        // Summary:
        //     classe para realizar acoes com o Banco de Dados
        private SNGPC_MovimentoDAO rmSNGPC_MovimentoDAO;

        //
        // Summary:
        //     classe para realizar acoes com o Banco de Dados
        private PreVendaGradeDAO rmPreVendaGradeDAO;

        //
        // Summary:
        //     classe para realizar acoes com o Banco de Dados
        private PreVendaDAO rmPreVendaDAO;

        //
        // Summary:
        //     classe para realizar acoes com o Banco de Dados
        private PreVendaItemDAO rmPreVendaItemDAO;

        //
        // Summary:
        //     Permissao para emitir NFEC
        private PermissaoNFEC rmPemissao = new PermissaoNFEC();

        //
        // Summary:
        //     Variavel com o Tipo do Preco
        private string TipoPreco = "";

        //
        // Summary:
        //     Variavel de retorno do Item
        private Produto rmProduto;

        //
        // Summary:
        //     Variavel de Retorno com a tabela de preco
        private int IdTabelPreco;

        //
        // Summary:
        //     Variavel de acesso com as funcoes do SQL
        private UteisEstoque rmUteisEstoque;

        //
        // Summary:
        //     Excluir a pre-venda
        //
        // Parameters:
        //   model:
        //     Objeto da pre-venda
        //
        //   NomeForm:
        //     Nome do Form que esta sendo executado
        //
        //   IdSupervison:
        //     int com o Id do Supervison setado
        public bool ExcluirRegistro(PreVenda model, string NomeForm, int IdSupervisor)
        {
            // Deletes the whole pre-sale, then writes an audit row under the supervisor id passed
            // in, so the deletion is credited to whoever authorised it. The delete does not run in
            // a transaction.
            bool lRetorno = false;
            try
            {
                // The audit entry and the confirmation message run whatever value ExcluirRegistro
                // returned, because only an exception stops them.
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    lRetorno = new PreVendaDAO(conn).ExcluirRegistro(model);
                    // gravo na auditoria
                    AuditoriaDAO.InsereRegistro(IdSupervisor, UteisForms.DataServidor(), "Pré-Venda", "Excluir o registro : " + model.pre_venda_id.ToString(), NomeForm, "2", UteisEmpresa.IdEmpresa, null);
                    MessageBox.Show("Registro : " + model.pre_venda_id.ToString() + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return lRetorno;
        }

        //
        // Summary:
        //     Excluir os pagamentos da pre-venda
        //
        // Parameters:
        //   model:
        //     Objeto com o pagamento selecionado
        //
        //   NomeForm:
        //     Nome do Form que esta sendo acessado
        public bool ExcluirPagamentos(PreVendaPagamento model, string NomeForm)
        {
            // Returns false when the logged-in front-desk user lacks the permission, before any
            // connection is opened. Otherwise it returns the DAO's result.
            bool lRetorno = false;
            try
            {
                // The permission is checked against ConfigFrenteCaixa.IdLogin, not
                // ConfigRetaguarda.IdUsuario, which the header-saving paths use.
                if (!UteisForms.VerificarPermissao(POJOS.ConfigFrenteCaixa.IdLogin, "Pré-Venda - Excluir Pagamentos", "PDV")) { return false; }

                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    lRetorno = new PreVendaPagamentoDAO(conn).ExcluirRegistro(model);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return lRetorno;
        }

        //
        // Summary:
        //     Atualiza a nota de saida da Pre-Venda
        //
        // Parameters:
        //   idPrevenda:
        //     Id da Pre-Venda
        //
        //   idNota:
        //     Id da Nota de Saida
        //
        //   tran:
        //     Variavel com a Transacao
        public bool atualiza_nf_saida_id(int idPrevenda, int idNota, SqlTransaction tran)
        {
            // Returns true whenever AtualizarPreVenda does not throw. The caller's transaction is
            // passed straight to the DAO, along with the connection this method opens.
            bool result = false;
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    new PreVendaDAO(conn).AtualizarPreVenda(idPrevenda,idNota, tran);
                    result = true;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return result;
        }

        //
        // Summary:
        //     Excluir o registro
        //
        // Parameters:
        //   model:
        //     Objeto do registro selecionado
        //
        //   NomeForm:
        //     Nome do Form que esta sendo exxecutado
        public bool ExcluirRegistroCabecalhoSemItens(PreVenda model, string NomeForm)
        {
            // Matches ExcluirRegistro, but the audit row is credited to ConfigRetaguarda.IdUsuario
            // instead of a supervisor id.
            bool lRetorno = false;
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    lRetorno = new PreVendaDAO(conn).ExcluirRegistro(model);
                    // gravo na auditoria
                    AuditoriaDAO.InsereRegistro(POJOS.ConfigRetaguarda.IdUsuario, UTEIS.UteisForms.DataServidor(), "Pré-Venda", "Excluir o registro : " + model.pre_venda_id.ToString(), NomeForm, "2", UteisEmpresa.IdEmpresa, null);
                    MessageBox.Show("Registro : " + model.pre_venda_id.ToString() + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return lRetorno;
        }

        //
        // Summary:
        //     Localiza o registro selecionado
        //
        // Parameters:
        //   Id:
        //     ID do registro selecionado
        public PreVenda LocalizarRegistro(string Id)
        {
            // Returns null for an empty id and for any id that UteisForms.ValidaConvertStringTOInt
            // rejects, so callers must handle null and not rely on an exception. For example,
            // "abc" gives null and "15" loads record 15.
            PreVenda model = null;
            if (Id == "")
                return model;
            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    ConexaoSql conexao = new ConexaoSql();
                    using (SqlConnection connection = conexao.Open())
                    {
                        model = new PreVendaDAO(connection).LocalizarRegistro(int.Parse(Id));
                        // The explicit Close runs before the using block disposes the same
                        // connection, so the connection is released either way.
                        conexao.Close();
                    }
                }
                else
                {
                    model = null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return model;
        }

        //
        // Summary:
        //     Salva o cabecalho da Pre-venda
        //
        // Parameters:
        //   model:
        //     Objeto do cabecalho da pre-venda
        //
        //   modelItem:
        //     Objeto dos itens
        //
        //   _acao:
        //     String com a acao
        //
        //   _acaoItem:
        //     String com a acao dos Itens da pre-venda
        //
        //   NomeForm:
        //     Nome do Form
        //
        //   ReservarEstoqueAnterior:
        //     string com a informacao se tem reserva de estoque no item
        //
        //   QuantidadeAnterior:
        //     decimal com a quantidade anterior na atualizacao
        //
        //   listaProdutosGrade:
        //     lista de produtos da Grade
        public bool SalvaNota(PreVenda model, PreVendaItem modelItem, string _acao, string _acaoItem, string NomeForm, string ReservarEstoqueAnterior, decimal QuantidadeAnterior, List<POJOS.GradeMovimento> listaProdutosGrade)
        {
            // The header and the item are saved on one connection inside one transaction, so they
            // are stored together or not at all.
            bool lRetorno = true;
            try
            {
                conexaoSQL = new ConexaoSql();
                using (conn = conexaoSQL.Open())
                {
                    // Every DAO and the stock helper must be built on this same conn, because the
                    // helpers pass the field tran to them, and a SqlTransaction is valid only on
                    // the connection that began it.
                    rmPreVendaDAO = new PreVendaDAO(conn);
                    rmPreVendaItemDAO = new PreVendaItemDAO(conn);
                    rmUteisEstoque = new UteisEstoque(conn);
                    rmPreVendaGradeDAO = new PreVendaGradeDAO(conn);
                    rmSNGPC_MovimentoDAO = new SNGPC_MovimentoDAO(conn);
                    // The transaction has to exist before SalvarCabecalho and SalvarRegistroItem
                    // run, because both read tran from the field.
                    tran = conn.BeginTransaction();
                    lRetorno = SalvarCabecalho(model, "N", NomeForm, _acao);
                    if (lRetorno)
                    {
                        // The item is linked to the header's id after the header is saved. On an
                        // insert, this is the id the header holds once
                        // rmPreVendaDAO.InserirRegistro has run.
                        modelItem.pre_venda_id = model.pre_venda_id;

                        // gera o item da pre-venda e a grade do respectivo item
                        if (!SalvarRegistroItem(modelItem, _acaoItem, ReservarEstoqueAnterior, QuantidadeAnterior, listaProdutosGrade)) { return false; }

                    }
                    else
                    {
                        return false;
                    }


                    // Commit is the last step, so a failure in the header, the item, the grade,
                    // the stock reservation or the SNGPC update leaves nothing written.
                    tran.Commit();
                }
            }
            catch (Exception ex)
            {
                // The error message is raised through MsgErroException before the exception goes
                // up to the caller.
                DAO.MsgErroException.GeraMsgException("Metodo : PrevendaBll.SalvaNota\n Erro :" + ex.Message);
                throw ex;
            }
            return lRetorno;
        }

        //
        // Summary:
        //     Salvar os itens com a grade
        //
        // Parameters:
        //   idNfsaidaItens:
        //     int com o id do Item da pre-venda
        //
        //   idPrevenda:
        //     int com o id da pre-venda
        //
        //   listaProdutosGrade:
        //     List  com a lista dos produtos por grade
        private bool SalvarProdutoGrade(int idNfsaidaItens, int idPrevenda, List<POJOS.GradeMovimento> listaProdutosGrade)
        {
            // A null list returns false before anything is deleted, so the item's existing grade
            // rows are kept. An empty list deletes them all and inserts none, then returns true.
            bool result = false;
            if (listaProdutosGrade == null) return false; 
            try
            {
                // The item's grade rows are deleted and rebuilt, not merged. For an update, the
                // new list must contain every grade line the item should end with, not only the
                // changed ones.
                rmPreVendaGradeDAO.ExcluirRegistro(idNfsaidaItens, tran);
                POJOS.PreVendaGrade prNFSaidaItensGrade =null;
                // One PreVendaGrade row is inserted per GradeMovimento entry, with the same
                // quantity and produto_grade_id. Each row is tied to both the item id and the
                // pre-sale id, inside the shared transaction.
                foreach(POJOS.GradeMovimento prGradeS in listaProdutosGrade)
                {
                    prNFSaidaItensGrade = new POJOS.PreVendaGrade();
                    prNFSaidaItensGrade.pre_venda_item_id = idNfsaidaItens;
                    prNFSaidaItensGrade.quantidade        = prGradeS.quantidade;
                    prNFSaidaItensGrade.produto_grade_id  = prGradeS.produto_grade_id;
                    prNFSaidaItensGrade.pre_venda_id       = idPrevenda;
                    rmPreVendaGradeDAO.InserirRegistro(prNFSaidaItensGrade, tran);
                }
                result = true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return result;
        }

        //
        // Summary:
        //     Salva o registro do Item da Pre-Venda
        //
        // Parameters:
        //   modelItem:
        //     Objeto com o Item da pre-venda
        //
        //   _acaoItem:
        //     string com a acao tomada
        //
        //   ReservarEstoqueAnterior:
        //     string com a informacao se tem estoque reservado
        //
        //   QuantidadeAnterior:
        //     decimal com a quantidade anterior do item
        //
        //   listaProdutosGrade:
        //     lista de produtos com grade
        private bool SalvarRegistroItem(PreVendaItem modelItem, string _acaoItem, string ReservarEstoqueAnterior, decimal QuantidadeAnterior, List<POJOS.GradeMovimento> listaProdutosGrade)
        {
            // Runs inside the transaction begun by SalvaNota. It handles only the actions
            // "Incluir" and "Alterar"; any other string writes nothing and still returns true.
            bool lRetorno = true;
            try
            {
                if (_acaoItem == "Incluir")
                {
                    // When the item asks for a reservation, its quantity is reserved with the "+"
                    // sign. The stock location comes from
                    // ConfiguracaoSistema.IdLocalEstoqueOrcamento.
                    if (modelItem.reservar_estoque == "S")
                    {
                        int _IdLocalEstoque = Convert.ToInt32(ConfiguracaoSistema.IdLocalEstoqueOrcamento);
                        int _IdProdutoEstoque = modelItem.produto_id;
                        //Trata Estoque
                        GeraReservaEstoque("+", modelItem.quantidade, _IdProdutoEstoque, _IdLocalEstoque);
                    }
                    // The item is inserted before the grade rows, and SalvarProdutoGrade reads
                    // modelItem.pre_venda_item_id. For the grade rows to point at the new item,
                    // that id must be filled in on the item when this line runs.
                    rmPreVendaItemDAO.InserirRegistro(modelItem, tran);
                    // The return value of SalvarProdutoGrade is not checked, so a null grade list
                    // does not stop the save.
                    SalvarProdutoGrade(modelItem.pre_venda_item_id, modelItem.pre_venda_id, listaProdutosGrade);
                    // Only new items have their SNGPC movement linked to the pre-sale; the
                    // "Alterar" branch does not call this.
                    AtualizarSNPGMovimento(modelItem,tran);
                    // gravo na auditoria
                    AuditoriaDAO.InsereRegistro(POJOS.ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Pré-Venda", "Inseriu o registro : " + modelItem.pre_venda_id.ToString() + " - Prod." + modelItem.produto_id.ToString() + " - " + modelItem.NomeProduto.ToString(), "FrmPreVendaDetalhe", "1", UteisEmpresa.IdEmpresa, null);
                }
                else if (_acaoItem == "Alterar")
                {
                    //trato a reserva do estoque
                    if (ReservarEstoqueAnterior == "S")
                    {
                        // An update first releases the old reservation, then reserves the new
                        // quantity if needed. For example, if 5 units were reserved and the item
                        // now has 8 with a reservation, the code passes -5 and then +8. If the
                        // reservation was removed, only the -5 runs.
                        int _IdLocalEstoque = Convert.ToInt32(ConfiguracaoSistema.IdLocalEstoqueOrcamento);
                        int _IdProdutoEstoque = modelItem.produto_id;
                        // Calls rmUteisEstoque directly with the shared tran. The "+" path below
                        // goes through GeraReservaEstoque, which uses the same helper and the same
                        // transaction.
                        rmUteisEstoque.reservaEstoque("-", QuantidadeAnterior, _IdProdutoEstoque, _IdLocalEstoque, tran);
                    }

                    if (modelItem.reservar_estoque == "S")
                    {
                        int _IdLocalEstoque = Convert.ToInt32(ConfiguracaoSistema.IdLocalEstoqueOrcamento);
                        int _IdProdutoEstoque = modelItem.produto_id;
                        //Trata Estoque
                        GeraReservaEstoque("+", modelItem.quantidade, _IdProdutoEstoque, _IdLocalEstoque);
                    }


                    rmPreVendaItemDAO.AtualizarRegistro(modelItem, tran);
                    SalvarProdutoGrade(modelItem.pre_venda_item_id, modelItem.pre_venda_id, listaProdutosGrade);
                    // gravo na auditoria
                    AuditoriaDAO.InsereRegistro(POJOS.ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Pré-Venda", "atualizou o registro : " + modelItem.pre_venda_id.ToString() + " - Prod." + modelItem.produto_id.ToString() + " - " + modelItem.NomeProduto.ToString(), "FrmPreVendaDetalhe", "1", UteisEmpresa.IdEmpresa, null);
                }
            }
            catch (Exception ex)
            {
                DAO.MsgErroException.GeraMsgException("Metodo : PreVendaBll.SalvarRegistroItem\n Erro :" + ex.Message);
                // Uses a bare throw, so the original stack trace goes up to SalvaNota, which shows
                // its own message and rethrows again.
                throw;
            }
            return lRetorno;
        }

        //
        // Summary:
        //     metodo para atualizar o Item do SNGPC com a Pre-Venda
        //
        // Parameters:
        //   rmItem:
        //     Objeto do Item
        //
        //   TRAN:
        //     Variavel da Transacao
        private void AtualizarSNPGMovimento(PreVendaItem rmItem, SqlTransaction TRAN)
        {
            // Links the SNGPC movement named by sngpc_movimento_id to the item's pre-sale id.
            // rmSNGPC_MovimentoDAO exists only after SalvaNota has created it, so this can run
            // only on that path.
            rmSNGPC_MovimentoDAO.AtualizarPreVendaID(rmItem.pre_venda_id, rmItem.sngpc_movimento_id, TRAN);
        }

        //
        // Summary:
        //     Salvar o cabecalho da Pre-venda
        //
        // Parameters:
        //   model:
        //     Objeto do cabecalho
        //
        //   StatusPreVenda:
        //     stgring com o status da pre-venda
        //
        //   NomeForm:
        //     Nome do Form
        //
        //   _Acao:
        //     String com a acao tomada
        private bool SalvarCabecalho(PreVenda model, string StatusPreVenda, string NomeForm, string _Acao)
        {
            // Returns true or throws, because the catch sets false and then rethrows. The callers'
            // checks on its result therefore never see false.
            bool lRetorno = true;
            try
            {
                // Only the exact action "Incluir" inserts; every other value, including an empty
                // string, updates an existing header.
                if (_Acao == "Incluir")
                {
                    rmPreVendaDAO.InserirRegistro(model, tran);
                    AuditoriaDAO.InsereRegistro(POJOS.ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Pré-Venda", "Inseriu o registro : " + model.pre_venda_id.ToString(), NomeForm, "1", UteisEmpresa.IdEmpresa, null);
                    // The static pre_venda_id is copied from the model after the insert and audit.
                    // Callers elsewhere can read it even after this instance is gone.
                    pre_venda_id = model.pre_venda_id;
                }
                else
                {
                    rmPreVendaDAO.AtualizarRegistro(model, tran);
                    AuditoriaDAO.InsereRegistro(POJOS.ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Pré-Venda", "Atualizou o registro : " + model.pre_venda_id.ToString(), NomeForm, "1", UteisEmpresa.IdEmpresa, null);
                }
            }
            catch (Exception ex)
            {
                DAO.MsgErroException.GeraMsgException("Metodo : PreVendaBll.SalvarCabecalho\n Erro :" + ex.Message);
                lRetorno = false;
                throw ex;
            }


            return lRetorno;
        }

        //
        // Summary:
        //     atualiza o registro Quando for Concentrador,  Solicitacao Pedido
        //
        // Parameters:
        //   model:
        //     Objeto com o cabecalho
        //
        //   StatusPreVenda:
        //     Status da Pre-Venda
        //
        //   TRAN:
        //     Variavel com a Transacao
        //
        //   _rmDAO:
        //     Variavel com a classe PreVendaDAO
        public bool AtualizaRegistro(PreVenda model, string StatusPreVenda, SqlTransaction TRAN, PreVendaDAO _rmDAO)
        {
            // With no transaction, the update runs on a new connection with a null transaction, so
            // it commits at once. With a transaction, it uses the caller's DAO, which must be
            // bound to the connection that began TRAN.
            try
            {
                if (TRAN == null)
                {
                    using (SqlConnection conn = new ConexaoSql().Open())
                    {
                        new PreVendaDAO(conn).AtualizarRegistro(model, null);
                    }
                }
                else
                {
                    _rmDAO.AtualizarRegistro(model, TRAN);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // Returns true on every path that does not throw.
            return true;
        }

        //
        // Summary:
        //     Carrega os itens da Pre-Venda
        //
        // Parameters:
        //   IdPreVenda:
        //     Id da Pre-Venda
        public DataTable CarregaPreVendaItens(int IdPreVenda)
        {
            // Returns whatever DataTable carragaItens produces; the connection is disposed before
            // the table is returned.
            DataTable _dt = null;
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    _dt = new PreVendaItemDAO(conn).carragaItens(IdPreVenda);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return _dt;
        }

        //
        // Summary:
        //     Busca o cliente ou o vendedor pelo Id
        //
        // Parameters:
        //   IdPessoa:
        //     Id da Pessoa
        //
        //   Tipo:
        //     Tipo que sera  pesquisado
        public PreVenda BuscaPessoa(int IdPessoa, string Tipo)
        {
            // "C" searches only people marked as clients and "V" only people marked as sellers, by
            // adding a fixed SQL filter. Any other type returns null without a query.
            PreVenda _model = null;
            try
            {
                ConexaoSql conexao = new ConexaoSql();
                using (SqlConnection conn = conexao.Open())
                {
                    PreVendaDAO _rmDAO = new PreVendaDAO(conn);
                    if (Tipo == "C")
                    {
                        _model = _rmDAO.LocalizarPessoa(IdPessoa, " AND P.Tipo_Cliente = 'S' ");
                    }
                    if (Tipo == "V")
                    {
                        _model = _rmDAO.LocalizarPessoa(IdPessoa, " AND P.tipo_vendedor = 'S' ");
                    }
                    // This Close comes before the using block disposes the same connection.
                    conexao.Close();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return _model;
        }

        /// <summary>
        /// Localiza Pessoa pelo ID
        /// </summary>
        /// <param name="IdPessoa"> Id da Pessoa </param>
        /// <param name="Tipo">  retorna o tipo informado  </param>
        public Pessoa LocalizarPessoa(int IdPessoa, string Tipo)
        {
            // Only type "C" runs a query; any other type returns null. The id is searched with no
            // client or seller filter.
            Pessoa _model = null;
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    PessoaDAO _rmDAO = new PessoaDAO(conn);
                    if (Tipo == "C")
                    {
                        _model = _rmDAO.LocalizarRegistro(IdPessoa);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return _model;
        }

        //
        // Summary:
        //     Busca o Produto pelo id ou EAN
        //
        // Parameters:
        //   IdProduto:
        //     Codigo o EAN do produto
        //
        //   Tipo:
        //     Tipo do produto a ser pesquisado
        public Produto BuscaProduto(string IdProduto, string Tipo)
        {
            // "C" treats the text as a produto_id and "E" as the main EAN. Both searches are
            // limited to the current company, and any other type returns null.
            Produto _model = null;
            try
            {
                ConexaoSql conexao = new ConexaoSql();
                using (SqlConnection conn = conexao.Open())
                {
                    ProdutoDAO _rmDAO = new ProdutoDAO(conn);
                    if (Tipo == "C")
                    {
                        _model = _rmDAO.LocalizarRegistro(IdProduto, "produto_id", null, UteisEmpresa.IdEmpresa, true);
                    }
                    if (Tipo == "E")
                    {
                        _model = _rmDAO.LocalizarRegistro(IdProduto, "ean_principal", null, UteisEmpresa.IdEmpresa, true);
                    }
                    conexao.Close();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return _model;
        }


        public decimal RetornaPeso(int PreVendaID)
        {
            // Adds up the weight times quantity of every item in the pre-sale. Each line is
            // rounded to three decimals before summing, and ISNULL makes a pre-sale with no items
            // return 0. For example, weights 0.25 and 1.1 with quantities 3 and 2 give 0.750 +
            // 2.200 = 2.950.
            decimal result = 00;
            // The query is built by joining the integer id into the text; the DAO's retornaPeso
            // then runs it.
            string query = @"SELECT ISNULL(SUM(ROUND(b.peso* a.quantidade,3)) ,0)   
                             FROM pre_venda_item(nolock) a inner join produto b(nolock) 
                             on a.produto_id = b.produto_id WHERE a.pre_venda_id = " + PreVendaID;
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    PreVendaDAO _rmDAO = new PreVendaDAO(conn);
                    result  =  _rmDAO.retornaPeso(query);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return result;
        }

        //
        // Summary:
        //     Busca o percentual da de acordo com o tipo de preco
        //
        // Parameters:
        //   TabelaPreco:
        //     Tabela de preco da venda a ser pesquisada
        public decimal BuscaTabelaPreco(int TabelaPreco)
        {
            // Returns the price table's percentage, or 0 when no table is found, so a missing
            // table looks the same as a table with a zero percentage.
            decimal _percentual = 0;
            try
            {
                ConexaoSql conexao = new ConexaoSql();
                using (SqlConnection conn = conexao.Open())
                {
                    TabelaPrecoDAO _rmDAO = new TabelaPrecoDAO(conn);
                    TabelaPreco _model = null;
                    _model = _rmDAO.LocalizarRegistro(TabelaPreco);
                    if (_model != null)
                    {
                        _percentual = _model.percentual;
                    }
                    conexao.Close();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return _percentual;
        }

        //
        // Summary:
        //     Buscar o percentual de acordo com o id do prodduto e tabela de preco
        //
        // Parameters:
        //   IdProduto:
        //     id de produto a ser buscado
        //
        //   TabelaPreco:
        //     tabela de preco do produto
        public decimal BuscaTabelaPrecoProduto(int IdProduto, int TabelaPreco)
        {
            // Same as BuscaTabelaPreco, but the lookup is for one product on the given table; no
            // match gives 0.
            decimal _percentual = 0;
            try
            {
                ConexaoSql conexao = new ConexaoSql();
                using (SqlConnection conn = conexao.Open())
                {
                    TabelaPrecoDAO _rmDAO = new TabelaPrecoDAO(conn);
                    TabelaPreco _model = null;
                    _model = _rmDAO.TabelaPreco(IdProduto, TabelaPreco);
                    if (_model != null)
                    {
                        _percentual = _model.percentual;
                    }
                    conexao.Close();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return _percentual;
        }


        public decimal BuscaEstoque(int IdProduto, int IdLocalEstoque)
        {
            // Returns the SALDO balance for the product at the location, or 0 when no record
            // exists. Errors are shown in a message box and also return 0, unlike the other
            // lookups here, which rethrow.
            decimal _estoqueSaldoAtual = 0;
            try
            {
                ConexaoSql conexao = new ConexaoSql();
                using (SqlConnection conn = conexao.Open())
                {
                    ProdutoEstoqueDAO _rmDAO = new ProdutoEstoqueDAO(conn);
                    ProdutoEstoque _model = null;
                    _model = _rmDAO.LocalizarEstoque(IdProduto, IdLocalEstoque);
                    if (_model != null)
                    {
                        _estoqueSaldoAtual = _model.SALDO;
                    }
                    conexao.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(" Erro :: " + ex.Message);
            }
            return _estoqueSaldoAtual;
        }

        public DataTable CarregaProdutoValidade(int IdProduto)
        {
            // The product's expiry data is loaded for the current company only.
            DataTable _dt = null;
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    _dt = new ProdutoValidadeDAO(conn).getDataTable (IdProduto, UteisEmpresa.IdEmpresa);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return _dt;
        }

        public DataTable CarregaProdutoEstoque(int IdProduto, int idEmpresa)
        {
            // A company id of 0 returns the product's stock at every location instead of one
            // company.
            DataTable _dt = null;
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    ProdutoEstoqueDAO _rm = new ProdutoEstoqueDAO(conn);
                    if (idEmpresa != 0)
                    {
                        _dt = _rm.getDataTable(IdProduto, idEmpresa);
                    }
                    else
                    {
                        _dt = _rm.getDataTable_TodosEstoques(IdProduto);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return _dt;
        }

        public PreVendaItem CarregaItens(int IdPreVendaItens)
        {
            // Loads one item by the item's own id, not by the pre-sale id.
            PreVendaItem _model = null;
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    _model = new PreVendaItemDAO(conn).LocalizarRegistro(IdPreVendaItens);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return _model;
        }

        public bool ExcluirItem(PreVendaItem model, string NomeForm, int IdSupervisor)
        {
            // Only the item delete runs inside the transaction. The audit row and the message come
            // after Commit, so a failure there cannot undo the deletion, though it still reaches
            // the caller as an exception.
            bool lRetorno = true;

            try
            {
                conexaoSQL = new ConexaoSql();
                using (conn = conexaoSQL.Open())
                {
                    // rmPreVendaDAO is created but not used by this method, and no stock
                    // reservation is released here.
                    rmPreVendaDAO = new PreVendaDAO(conn);
                    rmPreVendaItemDAO = new PreVendaItemDAO(conn);

                    tran = conn.BeginTransaction();
                

                    rmPreVendaItemDAO.ExcluirRegistro(model, tran);


                    tran.Commit();
                    // gravo na auditoria
                    AuditoriaDAO.InsereRegistro(IdSupervisor, UteisForms.DataServidor(), "Pré-Venda", "Excluir o registro : " + model.pre_venda_id.ToString() + " produto : " + model.produto_id.ToString() + " - " + model.NomeProduto.ToString(), NomeForm, "2", UteisEmpresa.IdEmpresa, null);
                    MessageBox.Show("Item excluído com sucesso! ", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return lRetorno;
        }

        //
        // Summary:
        //     Buscar o tipo de venda
        //
        // Parameters:
        //   IdTipoVenda:
        //     Id do Tipo de venda
        public TipoVenda BuscaTipoVenda(int IdTipoVenda)
        {
            // Runs on its own connection. SalvarRegistroItemKit calls it through
            // CarregaDadosTipoVenda once for each kit component.
            TipoVenda _model = null;
            try
            {
                ConexaoSql conexao = new ConexaoSql();
                using (SqlConnection conn = conexao.Open())
                {
                    _model = new TipoVendaDAO(conn).LocalizarRegistro(IdTipoVenda);
                    conexao.Close();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return _model;
        }

        //
        // Summary:
        //     Salvar Nota Kit OK
        //
        // Parameters:
        //   model:
        //     modelo do cabecalho
        //
        //   _acao:
        //     acao tomada
        //
        //   NomeForm:
        //     nome do for
        //
        //   IdProdutoKit:
        //     Id do Produto Kit
        //
        //   Tipo:
        //     Tipo de desconto (A-D)
        //
        //   Percentual:
        //     Percentual de desconto
        //
        //   Observacao:
        //     Observacao do item
        //
        //   Quantidade:
        //     Quantidade do produto
        //
        //   DataValidade:
        //     Data de Validade do Item
        //
        //   ReservarEstoque:
        //     Deseja reservar o estoque
        //
        //   Entrega:
        //     Se tem entrega
        //
        //   IdTipoVenda:
        //     Id do Tipo da Venda
        //
        //   QuantidadeAnterior:
        //     quantidade do item anterior
        //
        //   ReservarEstoqueAnterior:
        //     reservar o estoque anterior
        public bool SalvaNotaKit(PreVenda model, string _acao, string NomeForm, int IdProdutoKit, string Tipo, decimal Percentual, string Observacao, decimal Quantidade, DateTime? DataValidade, string ReservarEstoque, int Entrega, int IdTipoVenda, decimal QuantidadeAnterior, string ReservarEstoqueAnterior)
        {
            // Saves the header and then one item per kit component in one transaction. It works
            // like SalvaNota, but it creates no grade or SNGPC DAOs, because kit items write
            // neither.
            bool lRetorno = true;
            try
            {
                conexaoSQL = new ConexaoSql();
                using (conn = conexaoSQL.Open())
                {
                    rmPreVendaDAO = new PreVendaDAO(conn);
                    rmPreVendaItemDAO = new PreVendaItemDAO(conn);
                    rmUteisEstoque = new UteisEstoque(conn);
                    tran = conn.BeginTransaction();
                    lRetorno = SalvarCabecalho(model, "N", NomeForm, _acao);
                    if (lRetorno)
                    {
                        // Passing null for the DAO and the transaction makes SalvarRegistroItemKit
                        // insert through the fields rmPreVendaItemDAO and tran set just above.
                        if (!SalvarRegistroItemKit(IdProdutoKit, model.pre_venda_id, Tipo, Percentual, Observacao, Quantidade, DataValidade, ReservarEstoque, Entrega, IdTipoVenda, QuantidadeAnterior, ReservarEstoqueAnterior,null,null)) { return false; }
                    }
                    else
                    {
                        // Returning here skips Commit, so the header write is rolled back when the
                        // connection is disposed.
                        return false;
                    }


                    tran.Commit();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return lRetorno;
        }

        public bool SalvaNotaKitConcentrador(int _idPrevenda, int IdProdutoKit, string Tipo, decimal Percentual, decimal Quantidade, PreVendaItemDAO _PreVendaItemDAO, SqlTransaction _tran)
        {
            // Adds kit items to an existing pre-sale inside the caller's transaction. No header is
            // written and nothing is committed here; the caller owns the transaction.
            bool lRetorno = true;
            try
            {
                // Fixed values are used: empty note, no expiry date, delivery 2, sale type 0,
                // previous quantity 0, and "N" for both reservation flags, so no stock reservation
                // is made.
                if (!SalvarRegistroItemKit(IdProdutoKit, _idPrevenda, Tipo, Percentual, "", Quantidade, null, "N", 2, 0, 0M, "N",_PreVendaItemDAO,_tran)) { return false; }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return lRetorno;
        }

        private void CarregaDadosTipoVenda(int IdTipoVenda)
        {
            // Fills TipoPreco and IdTabelPreco from the sale type. If no type is found, the values
            // from the previous call are kept.
            try
            {
                TipoVenda _model = BuscaTipoVenda(IdTipoVenda);
                if (_model != null)
                {
                    TipoPreco = _model.tipo_preco;
                    IdTabelPreco = _model.tabela_preco_id;
                }

            }
            catch (Exception ex)
            {
                // Errors are shown in a message box and not rethrown, so the kit loop carries on
                // with whatever values these fields already held.
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //
        // Summary:
        //     Salvar Registro Item Kit
        //
        // Parameters:
        //   IdProdutoKit:
        //     Id do Produto Kit
        //
        //   IdPreVenda:
        //     Id da Pre-Venda por ser salvo item Kit
        //
        //   Tipo:
        //     Tipo de desconto (A-D)
        //
        //   Percentual:
        //     Percentual de desconto
        //
        //   Observacao:
        //     Observacao do item
        //
        //   Quantidade:
        //     Quantidade do produto
        //
        //   DataValidade:
        //     Data de Validade do Item
        //
        //   ReservarEstoque:
        //     Deseja reservar o estoque
        //
        //   Entrega:
        //     Se tem entrega
        //
        //   IdTipoVenda:
        //     Id do Tipo da Venda
        //
        //   QuantidadeAnterior:
        //     quantidade do item anterior
        //
        //   ReservarEstoqueAnterior:
        //     reservar o estoque anterior
        private bool SalvarRegistroItemKit(int IdProdutoKit, int IdPreVenda, string Tipo, decimal Percentual, string Observacao, decimal Quantidade, DateTime? DataValidade, string ReservarEstoque, int Entrega, int IdTipoVenda, decimal QuantidadeAnterior, string ReservarEstoqueAnterior, PreVendaItemDAO _rmPreVendaItemDAO, SqlTransaction _tran)
        {
            // Creates one pre-sale item for each component of the kit. Component rows are read on
            // a separate connection, while the items are inserted through the DAO and transaction
            // chosen at the end of the loop.
            bool lRetorno = true;
            try
            {
                // This reassigns the instance field conn to a new connection just for reading kit
                // components. The DAO used for the inserts keeps the connection it was built with.
                conexaoSQL = new ConexaoSql();
                using (conn = conexaoSQL.Open())
                {
                    ProdutoKitDAO _rmDAOProdutoKit = new ProdutoKitDAO(conn);
                    // Components are filtered by the current company and the kit's product id.
                    // Both values are joined into the WHERE text, and a kit with no components
                    // inserts nothing and returns true.
                    foreach (ProdutoKit _model in _rmDAOProdutoKit.TodosRegistros(" WHERE pc.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + " and pk.produto_id = " + IdProdutoKit.ToString()))
                    {
                        decimal PrecoVenda = 0;
                        decimal TotalItem = 0;
                        decimal _calValor = 0;
                        decimal _percAcresDesc = 0;

                        // These two lookups run for each component, and each opens its own
                        // connection. DadosProduto sets rmProduto, which the cost line below
                        // reads.
                        DadosProduto(_model.produto_id_2);
                        CarregaDadosTipoVenda(IdTipoVenda);

                        PreVendaItem _modelItem = new PreVendaItem();
                        _modelItem.produto_id = _model.produto_id_2;
                        _modelItem.produto_id_kit = IdProdutoKit;
                        _modelItem.quantidade_kit = Quantidade;
                        _modelItem.pre_venda_id = IdPreVenda;

                        // The item's cost is the product's custo_fornecedor1, taken from the
                        // product that DadosProduto just loaded.
                        _modelItem.preco_custo = rmProduto.ProdutoCusto.custo_fornecedor1;

                        // When preco_venda_padrao is "S", the component's normal sale price is
                        // used; otherwise its kit price is used.
                        if (_model.preco_venda_padrao == "S")
                        {
                            _modelItem.preco_vendido = _model.preco_venda_normal;
                            _modelItem.preco_venda = _model.preco_venda_normal;
                            PrecoVenda = _model.preco_venda_normal;
                        }
                        else
                        {
                            _modelItem.preco_vendido = _model.preco_venda_kit;
                            _modelItem.preco_venda = _model.preco_venda_kit;
                            PrecoVenda = _model.preco_venda_kit;
                        }

                        // The item quantity is the kit count times the component's count per kit.
                        // For example, 2 kits of a component used 3 times per kit gives 6.
                        _modelItem.quantidade = Quantidade * _model.quantidade_kit;

                        // The line total is rounded to two decimals before the percentage value is
                        // worked out. For example, 6 units at 10.00 give 60.00.
                        TotalItem = UteisForms.ArredonaDecimal(_modelItem.quantidade * PrecoVenda, 2);
                        // Both the "A" and "D" branches below use this value. A Tipo other than
                        // "A" or "D" leaves the discount and surcharge fields unset, with the
                        // total at TotalItem.
                        _calValor = UteisForms.calculaValor(TotalItem, Percentual);




                        _modelItem.total_item = TotalItem;
                        // "A" records a surcharge. For example, with a total of 60.00 and
                        // calculaValor returning 3.00, acrescimos is 3.00 and _percAcresDesc is
                        // 63.00.
                        if (Tipo == "A")
                        {
                            _modelItem.percentual_desconto = 0;
                            _modelItem.percentual_acrescimo = Percentual;

                            _modelItem.acrescimos = _calValor;
                            _modelItem.descontos = 0;

                            _percAcresDesc = TotalItem + _calValor;
                            // With ativar_conta_corrente_mobile set to "S", the surcharge is
                            // folded into the unit price and the separate amounts are cleared.
                            // Using the example above, 63.00 / 6 gives a price of 10.50. A
                            // quantity of 0 makes this division throw DivideByZeroException.
                            if (ConfiguracaoSistema.ativar_conta_corrente_mobile == "S")
                            {
                                _modelItem.preco_vendido = (_percAcresDesc / _modelItem.quantidade);
                                _modelItem.acrescimos = 0M;
                                _modelItem.descontos = 0M;
                                _modelItem.total_item = TotalItem;
                                _modelItem.preco_venda = _modelItem.preco_vendido;
                            }
                        }
                        // "D" mirrors "A" for a discount. Using 60.00 and 3.00, the discount is
                        // 3.00 and _percAcresDesc is 57.00, which gives a unit price of 9.50 when
                        // the mobile flag is "S".
                        if (Tipo == "D")
                        {
                            _modelItem.percentual_acrescimo = 0;
                            _modelItem.percentual_desconto = Percentual;

                            _modelItem.acrescimos = 0;
                            _modelItem.descontos = _calValor;

                            _percAcresDesc = TotalItem - _calValor;
                            if (ConfiguracaoSistema.ativar_conta_corrente_mobile == "S")
                            {
                                _modelItem.preco_vendido = (_percAcresDesc / _modelItem.quantidade);
                                _modelItem.acrescimos = 0M;
                                _modelItem.descontos = 0M;
                                _modelItem.total_item = TotalItem;
                                _modelItem.preco_venda = _modelItem.preco_vendido;
                            }
                        }



                        _modelItem.observacao = Observacao;
                        _modelItem.data_validade = DataValidade;
                        _modelItem.entrega = Entrega;
                        _modelItem.reservar_estoque = ReservarEstoque;

                        //trato a reserva do estoque
                        if (ReservarEstoqueAnterior == "S")
                        {
                            // GeraReservaEstoque uses the fields rmUteisEstoque and tran. This
                            // works under SalvaNotaKit; SalvaNotaKitConcentrador passes "N" for
                            // both flags, so neither reservation call runs on that path.
                            int _IdLocalEstoque = Convert.ToInt32(ConfiguracaoSistema.IdLocalEstoqueOrcamento);
                            int _IdProdutoEstoque = _modelItem.produto_id;
                            GeraReservaEstoque("+", Quantidade, _IdProdutoEstoque, _IdLocalEstoque);

                        
                        }

                        if (ReservarEstoque == "S")
                        {
                            int _IdLocalEstoque = Convert.ToInt32(ConfiguracaoSistema.IdLocalEstoqueOrcamento);
                            int _IdProdutoEstoque = _modelItem.produto_id;
                            GeraReservaEstoque("+", Quantidade, _IdProdutoEstoque, _IdLocalEstoque);
                        }

                        // A DAO passed in by the caller, as SalvaNotaKitConcentrador does, is used
                        // with the caller's transaction. Otherwise the instance DAO and tran set
                        // by SalvaNotaKit are used.
                        if (_rmPreVendaItemDAO != null)
                        {
                            _rmPreVendaItemDAO.InserirRegistro(_modelItem, _tran);
                        }
                        else
                        {
                            rmPreVendaItemDAO.InserirRegistro(_modelItem, tran);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                lRetorno = false;
                throw ex;
            }
            return lRetorno;
        }

        //
        // Summary:
        //     Buscar o produto para o Item kit
        //
        // Parameters:
        //   IdProduto:
        //     Id do produto
        private void DadosProduto(int IdProduto)
        {
            // Loads the product with the current company. It passes false as the last argument,
            // where BuscaProduto passes true.
            try
            {
                ConexaoSql conexao = new ConexaoSql();
                using (SqlConnection conn = conexao.Open())
                {
                    ProdutoDAO _rmDAO = new ProdutoDAO(conn);
                    rmProduto = _rmDAO.LocalizarRegistro(IdProduto.ToString(), "produto_id", null, UteisEmpresa.IdEmpresa, false);
                }
                conexao.Close();
            }
            catch (Exception ex)
            {
                // A failure is shown in a message box and not rethrown, so rmProduto keeps its
                // previous value and the kit loop goes on.
                MessageBox.Show("Erro :  " + ex.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //
        // Summary:
        //     Estornar a reserva OK
        //
        // Parameters:
        //   gridOrcamentoItem:
        //     grid da pre-venda
        public bool EstornarReserva(DataGridView gridOrcamentoItem)
        {
            // Reverses the reservation of every grid row whose reservar_estoque cell is "S". All
            // the rows are processed in one transaction, so a failure on any row undoes them all.
            bool lRetorno = true;
            string Tipo = "+";
            int _IdLocalEstoque = Convert.ToInt32(ConfiguracaoSistema.IdLocalEstoqueOrcamento);
            try
            {
                conexaoSQL = new ConexaoSql();
                using (conn = conexaoSQL.Open())
                {
                    rmPreVendaDAO = new PreVendaDAO(conn);
                    rmUteisEstoque = new UteisEstoque(conn);
                
                    tran = conn.BeginTransaction();
                    // Each row must have non-null values in its quantidade, produto_id and
                    // reservar_estoque cells, because they are converted with ToString.
                    foreach (DataGridViewRow _drow in gridOrcamentoItem.Rows)
                    {
                        object _qtd_item = _drow.Cells["quantidade"].Value;
                        object _idProduto = _drow.Cells["produto_id"].Value;
                        if (_drow.Cells["reservar_estoque"].Value.ToString() == "S")
                        {
                            // The quantity is negated and sent with the "+" sign. For example, a
                            // row with 4 units is sent as +(-4), which is how this method reverses
                            // the earlier +4.
                            decimal _Quantidade = Convert.ToDecimal(_qtd_item.ToString()) * -1;
                            int _IdProduto = Convert.ToInt32(_idProduto.ToString());
                            GeraReservaEstoque(Tipo, _Quantidade, _IdProduto, _IdLocalEstoque);
                        }
                    }
                    tran.Commit();
                }
            }
            catch (Exception ex)
            {
                lRetorno = false;
                throw  ex;
            }
            return lRetorno;
        }

        public void GeraReservaEstoque(string Tipo, decimal Quantidade, int IdProduto, int IdLocalEstoque)
        {
            // Passes the call on to UteisEstoque.reservaEstoque with the field tran.
            // rmUteisEstoque and tran must already be set by SalvaNota, SalvaNotaKit or
            // EstornarReserva, and the transaction must still be open.
            try
            {
                rmUteisEstoque.reservaEstoque(Tipo, Quantidade, IdProduto, IdLocalEstoque, tran);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        //
        // Summary:
        //     Carregar os Pagamentos
        //
        // Parameters:
        //   IdPreVenda:
        //     id da Pre-Venda
        public ArrayList CarregaPreVendaPagamento(int IdPreVenda)
        {
            // Returns PreVendaPagamento objects in an ArrayList, with each valor reduced by its
            // change. For example, 50.00 paid with 7.00 change is listed as 43.00. This changes
            // the loaded objects, not the stored rows.
            ArrayList mList = new ArrayList();
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    foreach (PreVendaPagamento _model in new PreVendaPagamentoDAO(conn).TodosRegistros(" WHERE E.pre_venda_id  = " + IdPreVenda.ToString(), null))
                    {
                        // Null entries from the DAO are skipped, so the list may be shorter than
                        // the number of rows returned.
                        if (_model != null)
                        {
                            _model.valor = _model.valor - _model.Troco;
                            mList.Add(_model);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return mList;
        }

        //
        // Summary:
        //     Verificar se teve Entrega
        //
        // Parameters:
        //   IdNota:
        //     Id da Pre-Venda
        public bool VerificaEntrega(int IdNota)
        {
            try
            {
                // The result is returned from inside the using block, so the connection is
                // disposed after EntregaDAO has answered.
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    return new EntregaDAO(conn).VerificaEntrega(IdNota);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        
        
        public decimal RetornaQuantidadeLancada(int idProduto)
        {
            try
            {
                // Returns the quantity of the product that
                // PreVendaItemDAO.RetornaQuantidadeLancadaOutrasPreVendas reports. The connection
                // is disposed when the method returns.
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    return new PreVendaItemDAO(conn).RetornaQuantidadeLancadaOutrasPreVendas(idProduto);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }


    }
}
